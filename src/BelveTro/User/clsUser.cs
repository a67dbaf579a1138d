/*
 * Wraps a COM user-management object that keeps users, groups, keys and deny keys in an Access
 * database. The constructor opens the connection, and every other member forwards to one COM call,
 * turning a COMException into false or null. For collection results, each element is an array that
 * is converted into a StringDictionary or StringCollection. All key-returning methods drop the one
 * pair whose key is "Admin" with its fixed description, so that pair never reaches callers.
 */
using System;
using System.Collections.Specialized;
using VBA;
using user;
using System.Runtime.InteropServices;

namespace BelveTro.User
{
	//COM Object callable class
	public class clsUser
	{
		/// <summary>
		/// The values equal the short codes the COM object returns, which Status maps one to one.
		/// </summary>
		public enum UserStatus {
		 	Undefined  = 0,
			UserOK    = 1,
			BadPassword = 2,
			NoUser = 3,};

		//Private member, that is a connection to an COM object 
		private user.clsUserClass  u1 ;
		
		//Default constructor, initializing all requeired members
		public clsUser(string DatabasePath)
		{
			// -1 marks the ID as not yet read; UserID loads it on first use.
			_userID = -1;
			// Builds an ODBC connection string for the Access driver, with the given file path
			// appended as is.
			string dbFile = @"DRIVER={Microsoft Access Driver (*.mdb)};DBQ="+DatabasePath;
			u1 = new user.clsUserClass();

			// The COM methods take every argument by reference, which is why locals such as dbFile
			// are passed with ref.
			u1.Connection(ref dbFile);
			u1.GetConnection();
		}
		/// <summary>
		/// Once read, this value is never reset, not even by Logon.
		/// </summary>
		private Int16 _userID;
		/// <summary>
		/// Returns name of the user
		/// </summary>
		public string Name
		{
			get
			{
				return u1.GetUsername();
			}
		}
		/// <summary>
		/// Returns login name of user
		/// </summary>
		public string Login
		{
			get
			{
				return u1.GetUserLogin();
			}
		}
		/// <summary>
		/// User Id from db
		/// </summary>
		public Int16 UserID
		{
			get
			{
				// If GetUserID itself returns -1, nothing is cached, and the COM object is asked
				// again on every read.
				if(_userID == -1)
				_userID = u1.GetUserID();
				return _userID;
			}
		}

		/// <summary>
		/// Returns user status
		/// </summary>
		public UserStatus Status 
		{
			get
			{
				// Codes 0 to 3 map to the enum members of the same value. Any other code falls
				// through the switch and yields Undefined.
				short p = u1.GetStatus();
				UserStatus val = UserStatus.Undefined;
				switch(p) 
				{
					case 0:
						val = UserStatus.Undefined;
						break;
					case 1:
						val = UserStatus.UserOK;
						break;		
					case 2:
						val = UserStatus.BadPassword;
						break;
					case 3:
						val = UserStatus.NoUser;
						break;
				}
				return val;
			}
		}
		/// <summary>
		/// Logs on user, 
		/// </summary>
		public bool Logon(string login, string password)
		{
			bool ret = false;
			// GetConnection runs before each logon attempt, outside the try, so its COMException
			// propagates. A COMException from Logon itself just counts as a failed logon.
			u1.GetConnection();			
			try
			{
				ret =u1.Logon(ref login, ref password);
			}
			catch(COMException e)
			{
				// The message is read but not kept, here and in every later catch block, so the
				// caller learns only that the call failed.
				e.Message.ToString();
				ret = false;
			}
			return ret;
		}



		#region Authorization and user keys
		//Authorization and user keys

		public bool HasKey(string key)
		{
			bool ret = false;
			try
			{
				ret = u1.HasKey(ref key);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				ret = false;
			}
			return ret;
		}
		public bool ChangeUserPassword(string login, string password)
		{
			bool ret = false;
			try
			{
				ret = u1.ChangeUserPassword(ref login, ref password);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				ret = false;
			}
			return ret;
		}
		public bool ChangePassword(string oldpassword, string password)
		{
			bool ret = false;
			try
			{
				ret = u1.ChangePassword(ref oldpassword, ref password);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				ret = false;
			}
			return ret;
		}
		public bool GroupHasKey(string group, string key)
		{
			bool ret = false;
			try
			{
				ret = u1.GroupHasKey(ref group, ref key);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Returns null when the COM call fails, but an empty dictionary when it succeeds with no
		/// users, so callers can tell the two apart.
		/// </summary>
		public StringDictionary GetAllUsers()
		{
			StringDictionary ret = null;
			Collection col = null;
			string key,value;
			try
			{
				col = (Collection)u1.GetAllUsers();
			}
			catch(COMException e)
			{
				e.Message.ToString();
				col = null;
			}

			if(col!=null)
			{
				ret = new StringDictionary();
				// Item 0 becomes the key and item 1 the value. StringDictionary lowercases keys,
				// so two entries that differ only in case collapse, and the later one wins.
				foreach(Array a in (_Collection)col)
				{
					key = a.GetValue(0).ToString();
					value = a.GetValue(1).ToString();
					ret[key] = value;
				}
			}
			return ret;
		}
		public StringDictionary GetAllKeys()
		{
			StringDictionary ret = null;
			Collection col=null;
			string key,value;
			try
			{
				col = (Collection)u1.GetAllKeys();
			}
			catch(COMException e)
			{
				e.Message.ToString();
				col = null;
			}

			if(col!=null)
			{
				ret = new StringDictionary();
				foreach(Array a in (_Collection)col)
				{
					key = a.GetValue(0).ToString();
					value = a.GetValue(1).ToString();
					// Only a pair matching both the key "Admin" and that exact value is left out.
					// For example, ("Admin", "x") is kept.
					if(!key.Equals("Admin") || !value.Equals("pristup administraciji"))
						ret[key] = value;
				}
			}
			return ret;
		}
		public StringDictionary GetAllUserKeys(string login)
		{
			StringDictionary ret = null;
			Collection col=null;
			string key,value;
			try
			{
				col = (Collection)u1.GetAllUserKeys(ref login);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				col = null;
			}

			if(col!=null)
			{
				ret = new StringDictionary();
				foreach(Array a in (_Collection)col)
				{
					key = a.GetValue(0).ToString();
					value = a.GetValue(1).ToString();
					if(!key.Equals("Admin") || !value.Equals("pristup administraciji"))
						ret[key] = value;
				}
			}
			return ret;
		}
		/// <summary>
		/// clsAuthorization.InitKeys reads this as the allowed key set.
		/// </summary>
		public StringDictionary GetMyAllKeys()
		{
			StringDictionary ret = null;
			Collection col = null;
			string key,value;
			try
			{
				col = (Collection)u1.GetAllOfMyKeys();
			}
			catch(COMException e)
			{
				e.Message.ToString();
				col = null;
			}

			if(col!=null)
			{
				ret = new StringDictionary();
				foreach(Array a in (_Collection)col)
				{
					key = a.GetValue(0).ToString();
					value = a.GetValue(1).ToString();
					if(!key.Equals("Admin") || !value.Equals("pristup administraciji"))
					ret[key] = value;
				}
			}
			return ret;
		}
		public StringDictionary GetUserKeys(string login)
		{
			StringDictionary ret = null;
			Collection col;
			string key,value;
			try
			{
				col = (Collection)u1.GetUserKeys(ref login);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				col = null;
			}

			if(col!=null)
			{
				ret = new StringDictionary();
				foreach(Array a in (_Collection)col)
				{
					key = a.GetValue(0).ToString();
					value = a.GetValue(1).ToString();
					if(!key.Equals("Admin") || !value.Equals("pristup administraciji"))
					ret[key] = value;
				}
			}
			return ret;
		}
		public StringDictionary GetGroupKeys(string group)
		{
			StringDictionary ret = null;
			Collection col;
			string key,value;
			try
			{
				col = (Collection)u1.GetGroupKeys(ref group);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				col = null;
			}

			if(col!=null)
			{
				ret = new StringDictionary();
				foreach(Array a in (_Collection)col)
				{
					key = a.GetValue(0).ToString();
					value = a.GetValue(1).ToString();
					if(!key.Equals("Admin") || !value.Equals("pristup administraciji"))
					ret[key] = value;
				}
			}
			return ret;
		}
		public StringDictionary GetDenyUserKeys(string login)
		{
			StringDictionary ret = null;
			Collection col;
			string key,value;
			try
			{
				col = (Collection)u1.GetDenyUserKeys(ref login);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				col = null;
			}

			if(col!=null)
			{
				ret = new StringDictionary();
				foreach(Array a in (_Collection)col)
				{
					key = a.GetValue(0).ToString();
					value = a.GetValue(1).ToString();
					if(!key.Equals("Admin") || !value.Equals("pristup administraciji"))
					ret[key] = value;
				}
			}
			return ret;
		}
		/// <summary>
		/// If this returns null, clsAuthorization.Check denies every key, because it requires both
		/// dictionaries to be non-null.
		/// </summary>
		public StringDictionary GetAllOfMyDenyKeys()
		{
			StringDictionary ret = null;
			Collection col;
			string key,value;
			try
			{
				col = (Collection)u1.GetMyDenyKeys();
			}
			catch(COMException e)
			{
				e.Message.ToString();
				col = null;
			}

			if(col!=null)
			{
				ret = new StringDictionary();
				foreach(Array a in (_Collection)col)
				{
					key = a.GetValue(0).ToString();
					value = a.GetValue(1).ToString();
					if(!key.Equals("Admin") || !value.Equals("pristup administraciji"))
					ret[key] = value;
				}
			}
			return ret;
		}
		public StringDictionary GetUserGroupsKeys(string login)
		{
			StringDictionary ret = null;
			Collection col;
			string key,value;
			try
			{
				col = (Collection)u1.GetUserGroupKeys(ref login);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				col =  null;
			}

			if(col!=null)
			{
				ret = new StringDictionary();
				foreach(Array a in (_Collection)col)
				{
					key = a.GetValue(0).ToString();
					value = a.GetValue(1).ToString();
					if(!key.Equals("Admin") || !value.Equals("pristup administraciji"))
					ret[key] = value;
				}
			}
			return ret;
		}
		/// <summary>
		/// Only item 0 of each element is kept, giving group names in the collection's order.
		/// </summary>
		public StringCollection GetAllGroups()
		{
			StringCollection ret = null;
			Collection col;
			try
			{
				col = (Collection)u1.GetAllGroups();
			}
			catch(COMException e)
			{
				e.Message.ToString();
				col = null;
			}

			if(col!=null)
			{
				ret = new StringCollection();
				foreach(Array a in (_Collection)col)
				{
					ret.Add(a.GetValue(0).ToString());
				}
			}
			return ret;
		}
		public string GetMainRole(string user)
		{
			string ret = null;
			// The main role is stored as this user attribute, and SetMainRole writes the same
			// attribute, so the two strings must stay equal.
			string attrib = "Glavna uloga";
			try
			{
				ret = u1.GetUserAttrib(ref user,ref attrib);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				ret = null;
			}
			return ret;
		}
		public bool HasAdditionalRoles(string user)
		{
			bool ret = false;
			Collection col;
			try
			{
				col = (Collection)u1.GetUserGroups(ref user);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				col = null;
			}
			// True only for more than one group. A failed call or a single group gives false.
			if(col!=null && col.Count() > 1) ret = true;
			return ret;
		}
		public StringCollection GetUserGroups(string user)
		{
			StringCollection ret = null;
			Collection col;
			try
			{
				col = (Collection)u1.GetUserGroups(ref user);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				col = null;
			}

			if(col!=null)
			{
				ret = new StringCollection();
				foreach(Array a in (_Collection)col)
				{
					ret.Add(a.GetValue(0).ToString());
				}
			}
			return ret;
		}
		public bool AddUserGroup(string user, string group)
		{
			bool ret = false;
			try
			{
				ret = u1.AddUserGroup(ref user, ref group);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				ret = false;
			}
			return ret;
		}
		public bool AddUserKey(string user, string key)
		{
			bool ret = false;
			string adminKey = "Admin";

			try
			{
				ret = u1.AddUserKey(ref user, ref key);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				ret = false;
				return ret;
			}
			// Adding any key whose name starts with "user" also grants the "Admin" key. The result
			// of that second call is ignored; only its COMException turns the return value false,
			// even though the first key was already added.
			if(key.StartsWith("user"))
			{
				try
				{
					u1.AddUserKey(ref user,ref adminKey);
				}
				catch(COMException e)
				{
					e.Message.ToString();
					ret = false;
				}
			}
			return ret;
		}
		/// <summary>
		/// In clsAuthorization.Check a deny key outweighs a granted one, since a key passes only
		/// when it is absent from the deny set.
		/// </summary>
		public bool AddDenyUserKey(string user, string key)
		{
			bool ret = false;
			try
			{
				ret = u1.AddDenyUserKey(ref user, ref key);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				ret = false;
			}
			return ret;
		}
		public bool RemoveUserGroup(string user, string group)
		{
			bool ret = false;
			try
			{
				ret = u1.RemoveUserGroup(ref user, ref group);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				ret = false;
			}
			return ret;
		}
		public bool RemoveUserKey(string user, string key)
		{
			bool ret = false;
			try
			{
				ret = u1.RemoveUserKey(ref user, ref key);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				ret = false;
			}
			return ret;
		}
		public bool RemoveDenyUserKey(string user, string key)
		{
			bool ret = false;
			try
			{
				ret = u1.RemoveDenyUserKey(ref user, ref key);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				ret = false;
			}
			return ret;
		}
		public bool SetMainRole(string user, string role)
		{
			string attrib = "Glavna uloga";
			try
			{
				// Unlike the other wrappers, the COM result is returned directly from inside the
				// try.
				return u1.SetUserAttrib(ref user, ref attrib, ref role);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				return false;
			}
		}

		#endregion

		#region Add/Delete user
		//Add/Delete user

		public bool AddUser(string login, string ime, string password,string grupa)
		{
			bool ret = false;
			// An empty group name is replaced by the placeholder "niti jedna". A null group throws
			// NullReferenceException here, outside the try.
			if(grupa.Length == 0)
				grupa = "niti jedna";
			try
			{
				// The COM call takes the name before the login, unlike this method's parameter
				// order.
				ret = u1.AddUser(ref ime, ref login, ref password, ref grupa);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				ret = false;
			}
			return ret;
		}
		public bool RemoveUser(string login)
		{
			bool ret = false;
			try
			{
				ret = u1.RemoveUser(ref login);
			}
			catch(COMException e)
			{
				e.Message.ToString();
				ret = false;
			}
			return ret;
		}
		#endregion
	}	
}
