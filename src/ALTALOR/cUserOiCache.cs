using System;
using System.Collections;
using System.Collections.Specialized;
using BelveTro.FSystem;
using System.Text;

namespace ALTALOR
{
	public class clsCachedUser:ICloneable
	{ 
		private string _name;		//Pun naziv (Ime i prezime)
		private string _login;		//Korisnicko ime
		private string _MainRole;	//Primarna rola korisnika
		private string _Password;	//Lozinka korisnika

		private StringCollection _AdditionalRoles;	//Dodatne role
		private StringCollection _AdditionalRights;	//Dodatna prava koje se ne nalaze u
													//pravima role korisnika
		private StringCollection _ExplicitDenys;	//Eksplicitno odjeljena prava. Odjeljena je samo ako nisu
													//dodana u dodatna prava

		private bool _UserUpdated;
		
		//Referenca na cache grupe
		//
		private clsCachedGroups _cachedGroups;

		//Konstuktor
		//
		public clsCachedUser()
		{		
			_AdditionalRoles = new StringCollection();
			_AdditionalRights = new StringCollection();
			_ExplicitDenys = new StringCollection();

			_MainRole = null;
			_UserUpdated = false;
			_cachedGroups = null;
			_Password = null;
		}
		
		//Kreiranje kopije objekta
		public Object Clone()
		{
			// The StringBuilder copies give new string instances. The group cache is shared, not
			// copied.
			clsCachedUser retVal = new clsCachedUser();

			//Kloniranje svojstava
			string s = new StringBuilder(_login).ToString();
			retVal.Login = s;
			
			s = new StringBuilder(_MainRole).ToString();
			retVal.MainRole = s;
			
			s = new StringBuilder(_name).ToString();
			retVal.Name = s;

			s = new StringBuilder(_Password).ToString();
			retVal.Password = s;

			retVal.CachedGroups = _cachedGroups;

			foreach(string addRole in _AdditionalRoles)
			{
				s = new StringBuilder(addRole).ToString();
				retVal.AddAdditionalRole(s);
			}

			foreach(string additRight in _AdditionalRights)
			{
				s = new StringBuilder(additRight).ToString();
				retVal.AddAdditionalRight(s);
			}

			foreach(string explicitDeny in _ExplicitDenys)
			{
				s = new StringBuilder(explicitDeny).ToString();
				retVal.AddExplicitDeny(s);
			}

			return retVal;
		}

	

		//Ucitavanje prava korisnika
		//
		public void Load(string login, string name)
		{
			this.Login = login;
			this.Name = name;
			// The main role must be set before the groups are read, so that the main role is
			// skipped when collecting extra roles.
			this.MainRole = Context.User.GetMainRole(login);

			StringCollection groups = Context.User.GetUserGroups(login); 
			foreach(string group in groups)
			{
				if(!group.Equals(MainRole))
				{
					AddAdditionalRole(group);
				}
			} //kraj foreach(string group in groups)
			
			StringDictionary keys = Context.User.GetUserKeys(login);
			foreach(string key in keys.Keys)
			{
				AddAdditionalRight(key); 
			} //kraj foreach(string key in keys)
			
			StringDictionary denys = Context.User.GetDenyUserKeys(login);
			foreach(string denyKey in denys.Keys)
			{
				AddExplicitDeny(denyKey); 
			} //kraj foreach(string denyKey in denys)

			this.CachedGroups = _cachedGroups;
		} 

		#region Properties
		//Vlasnost refernece na grupu parenta
		//
		public clsCachedGroups CachedGroups
		{
			set
			{
				_cachedGroups = value;
			}
		} //kraj vlasnosti

		#endregion

		#region Dodavanje i Brisanje
	
		//Dodavanje dodatne role u cache
		//
		public void AddAdditionalRole(string group)
		{	
			// Adding a role removes any extra rights that the group already grants, so a right is
			// not held twice. Duplicates in the role list are not checked.
			_AdditionalRoles.Add(group);

			StringDictionary keys;
			// The shared group cache is used when it is present. Otherwise the group keys are read
			// straight from the store.
			if(_cachedGroups != null)
				keys = _cachedGroups.GetGroup(group).GroupKeys;
			else
				keys = Context.User.GetGroupKeys(group);
			foreach(string key in keys.Keys)
			{
				if(_AdditionalRights.Contains(key))
				{
					RemoveAdditionalRight(key);
					
				} //kraj if(_AdditionalRights.Contains(key))
			} //kraj foreach(string key in keys.Keys)
			
			_UserUpdated = true;
		}  //AddAdditionalRole
		
	

		//Brisanje dodatne role u cache
		//
		public void RemoveAdditionalRole(string group)
		{	
			// Denials of keys that came from the removed group are cleared along with it.
			_AdditionalRoles.Remove(group);

			StringDictionary keys;
			if(_cachedGroups != null)
				keys = _cachedGroups.GetGroup(group).GroupKeys;
			else
				keys = Context.User.GetGroupKeys(group);
			foreach(string key in keys.Keys)
			{
				//Ukoliko se odjeljeno pravo nalazi u pravima koje dolaze iz grupe
				//Onda ga izbrisati sa liste odjeljenih prava
				//
				if(_ExplicitDenys.Contains(key))
				{
					RemoveExplicitDeny(key);
				}
			}
		
			_UserUpdated = true;
		} //RemoveAdditionalRole
	

		//AddExplicitDeny
		//
		public void AddExplicitDeny(string key)
		{
			_ExplicitDenys.Add(key);
			_UserUpdated = true;
		}//kraj AddExplicitDeny


		//RemoveExplicitDeny
		//
		public void RemoveExplicitDeny(string key)
		{
			_ExplicitDenys.Remove(key);
			_UserUpdated = true;
		}//kraj RemoveExplicitDeny


		//AddAdditionalRight
		//
		public void AddAdditionalRight(string key)
		{
			_AdditionalRights.Add(key);
			_UserUpdated = true;
		}  //kraj AddAdditionalRight


		//RemoveAdditionalRight
		//
		public void RemoveAdditionalRight(string key)
		{
			_AdditionalRights.Remove(key);
			_UserUpdated = true;
		}  //kraj RemoveAdditionalRight
		#endregion

		#region Properties
		public string MainRole
		{
			get
			{
				return _MainRole;
			}
			set
			{
				//Ako je vec postavljena primarna grupa onda postupiti na slijedeci nacin
				//1. Ako je u kolekciji dodatnih grupa - ukloniti tu grupu
				//2. Ukloniti odjeljena prava koja dolaze iz stare primarne grupe
				//3. Ukloniti dodatna prava koja dolaze iz nove primarne grupe
				//4. postaviti primarnu grupu na novu vrijednost
				//
				if(this.MainRole != null)
				{
					// Setting the same main role again returns early and leaves the updated flag
					// unchanged.
					if(this._MainRole.Equals(value))
						return;

					//korak 1
					if(_AdditionalRoles.Contains(value))
						RemoveAdditionalRole(value);
				
					//korak 2
					StringDictionary keys;
					// Denials that came from the old main role's keys are dropped, since that role
					// no longer grants them.
					if(_cachedGroups != null)
						keys = _cachedGroups.GetGroup(_MainRole).GroupKeys;
					else
						keys = Context.User.GetGroupKeys(_MainRole);
					foreach(string keyValuePair in keys.Keys)
					{
						if(_ExplicitDenys.Contains(keyValuePair))
							RemoveExplicitDeny(keyValuePair);
					}
				
					//korak 3
					if(_cachedGroups != null)
						keys = _cachedGroups.GetGroup(value).GroupKeys;
					else
						keys = Context.User.GetGroupKeys(value);
					foreach(string keyValuePair in keys.Keys)
					{
						if(_AdditionalRights.Contains(keyValuePair))
							RemoveAdditionalRight(keyValuePair);
					}
				}


				//korak 4
				//
				_MainRole = value;
				_UserUpdated = true;
			}
		}

		public string Name
		{ 
			get
			{
				return _name;
			}
			set
			{
				_name = value;
				_UserUpdated = true;
			} 
		}

		public string Password
		{
			get{ return _Password; }
			set
			{
				_Password = value;
				_UserUpdated = true;
			}
		}

		public string Login
		{
			get
			{
				return _login;
			}
			set
			{
				_login = value;
				_UserUpdated = true;
			}
		}

		public bool HasAdditionalRole
		{
			get
			{
				if(_AdditionalRoles != null && _AdditionalRoles.Count > 0)
					return true;
				return false;
			}
		}

		public bool HasAdditionalRights
		{
			get
			{
				if(_AdditionalRights != null && _AdditionalRights.Count > 0)
					return true;
				return false;
			}
		}
	
		public bool HasExplicitDenys
		{
			get
			{
				if(_ExplicitDenys != null && _ExplicitDenys.Count > 0)
					return true;
				return false;
			}
		}

		public StringCollection AdditionalRoles
		{
			get
			{
				return _AdditionalRoles;
			}
		}

		public StringCollection AdditionalRights
		{
			get
			{
				return _AdditionalRights;
			}
		}
	
		public StringCollection ExplicitDensy
		{
			get
			{
				return _ExplicitDenys;
			}
		}


	#endregion
	} //kraj klase clsCachedUser




	//
	//Klasa koja predstavlja cache za sve postojece korisnike
	//
	public class clsCachedUsers
	{
		//Hashtable koji sadrzi sve objekte iz cachea
		//
		Hashtable _allUsers;
		Hashtable _allDefaultUsers;
		clsCachedGroups _cachedGroups;
		
		//Konstuktor
		//
		public clsCachedUsers(clsCachedGroups cg)
		{
			_cachedGroups = cg;
			_allUsers = new Hashtable();
			_allDefaultUsers = new Hashtable();

			StringDictionary users = Context.User.GetAllUsers();
			
			// Each user is loaded once and cloned into a separate default table. Update compares
			// the two tables, so this snapshot must not share collections with the live user.
			foreach(string login in users.Keys)
			{
				clsCachedUser cachedUser = new clsCachedUser();
				cachedUser.Load(login, users[login]);
				//Default user
				_allUsers[login] = cachedUser;
				
				//Klonirati ga u lokalni cache defaulta
				//
				clsCachedUser cachedUserClone = (clsCachedUser)cachedUser.Clone();
				string s = new StringBuilder(login).ToString();
				_allDefaultUsers[s] = cachedUserClone;
			}
		}

		//AddUser
		//
		public void AddUser(clsCachedUser user)
		{
			// The user is linked to the shared group cache so that later role changes read group
			// keys from it and not from the store.
			user.CachedGroups = _cachedGroups;
			_allUsers[user.Login] = user;
		} 


		//RemoveUser
		//
		public void RemoveUser(string login)
		{
			// This removes the user only from the live table. The store is changed only when
			// Update sees that the login is missing.
			_allUsers.Remove(login);
		}

		//GetUser
		//
		public clsCachedUser GetUser(string login)
		{
			return (clsCachedUser)_allUsers[login];
		}

		//Update
		//
		public void Update()
		{
			// Every cached login is handled in one pass. Logins that are also in the default
			// snapshot get only their differences written; the rest are created in full.
			// Afterwards, logins that are in the snapshot but no longer in the cache are removed
			// from the store.
			foreach(string newUser in _allUsers.Keys)
			{
					//If user already exists then update attributes
					//
					if(_allDefaultUsers.ContainsKey(newUser))
					{
						clsCachedUser cu =(clsCachedUser)_allUsers[newUser]; 
						clsCachedUser cuDef =(clsCachedUser)_allDefaultUsers[newUser]; 
						
						// A password is written whenever one is set, even if it is unchanged. A
						// failure shows a message and the loop goes on, so the remaining changes
						// are still written.
						if(cu.Password != null)
						{
							if(!Context.User.ChangeUserPassword(cu.Login, cu.Password))
							{
								string msg = "Neuspjela promjena lozinke za korisnika " + cu.Login;
								System.Windows.Forms.MessageBox.Show(msg);
							}
						}
						
						// The main role is compared by reference, not by value. The old main role
						// is removed as a group and the new one is added.
						if(cu.MainRole != cuDef.MainRole)
						{
							Context.User.SetMainRole(cu.Login, cu.MainRole);
							
							//Brisati default vrijednost mainRol-e I dodati novu
							//
							Context.User.RemoveUserGroup(cu.Login, cuDef.MainRole);
							Context.User.AddUserGroup(cu.Login, cu.MainRole);
						}

						// The added and removed sets are computed against the snapshot in both
						// directions. A role that is in both lists causes no call.
						foreach(string addRole in cu.AdditionalRoles)
						{
							if(!cuDef.AdditionalRoles.Contains(addRole))
								Context.User.AddUserGroup(cu.Login, addRole);
						}
						
						foreach(string addRole in cuDef.AdditionalRoles)
						{
							if(!cu.AdditionalRoles.Contains(addRole) && addRole != cu.MainRole)
								Context.User.RemoveUserGroup(cu.Login, addRole);
						}

						foreach(string addRight in cu.AdditionalRights)
						{
							if(!cuDef.AdditionalRights.Contains(addRight))
								Context.User.AddUserKey(cu.Login, addRight);
						}
						
						foreach(string addRight in cuDef.AdditionalRights)
						{
							if(!cu.AdditionalRights.Contains(addRight))
								Context.User.RemoveUserKey(cu.Login, addRight);
						}

						foreach(string denyRight in cu.ExplicitDensy)
						{
							if(!cuDef.ExplicitDensy.Contains(denyRight))
								Context.User.AddDenyUserKey(cu.Login, denyRight);
						}
						
						foreach(string denyRight in cuDef.ExplicitDensy)
						{
							if(!cu.ExplicitDensy.Contains(denyRight))
								Context.User.RemoveDenyUserKey(cu.Login, denyRight);
						}

						// This skips the creation path below, which is only for logins that are
						// not in the snapshot.
						continue;
					}


					//ukoliko ne postoji korisnik kreirati ga
					//
					clsCachedUser newUsr = (clsCachedUser)_allUsers[newUser];
				
					Context.User.AddUser(
										newUsr.Login, 
										newUsr.Name, 
										newUsr.Password, 
										newUsr.MainRole
										);
					
					Context.User.SetMainRole(newUsr.Login, newUsr.MainRole);

					foreach(string addRole in newUsr.AdditionalRoles)
					{
						Context.User.AddUserGroup(newUsr.Login, addRole);
					}

					foreach(string addRight in newUsr.AdditionalRights)
					{
						Context.User.AddUserKey(newUsr.Login, addRight);
					}
					
					foreach(string denyRight in newUsr.ExplicitDensy)
					{
						Context.User.AddDenyUserKey(newUsr.Login, denyRight);
					}

			}
			//Remove unused users from default intef
			//
			foreach(string usrLogin in _allDefaultUsers.Keys)
			{
				// The snapshot is never refreshed after Update, so a second call compares against
				// the same defaults as the first.
				if(!_allUsers.ContainsKey(usrLogin))
					Context.User.RemoveUser(usrLogin);
			}
		} //kraj Update

		public Hashtable Users
		{
			get
			{
				return _allUsers;
			}
		}
	} //kraj klase clsCachedUsers
} //namespace ALTALOR
