using System.Collections.Specialized;
using System.Data.OleDb;

namespace BelveTro.User
{
	/// <summary>
	/// clsAuthorization provides easy checking of key access
	/// It checks for keys of user and then checks if user is deny with one of the keys.
	/// So Deny keys are stronger then allowance keys of the user
	/// </summary>
	public class clsAuthorization
	{
		/// <summary>
		/// The user object must stay alive for InitKeys to be callable again later.
		/// </summary>
		private clsUser _user;
		private StringDictionary _Keys = null;
		private StringDictionary _DenyKeys = null;
		/// <summary>
		/// One of the constructors.
		/// Gets user info from clsUser object passed, places all keys of the user in constructor
		/// </summary>
		public clsAuthorization(clsUser user)
		{
			_user = user;
			InitKeys();
		}

		/// <summary>
		/// Initialize Keys, extracts all keys from user object and loads it into clsAuthorization object
		/// </summary>
		public void InitKeys()
		{
			// Both sets are snapshots taken here; changes to the user's keys are not seen until
			// InitKeys is called again.
			_Keys = _user.GetMyAllKeys();
			_DenyKeys = _user.GetAllOfMyDenyKeys();
		}
		/// <summary>
		/// Here is the brains, it takes string with key name and determines whether user has that key
		/// and is not denied this access
		/// </summary>
		private bool Check(string key)
		{
			// Either dictionary is null when the user component threw or returned no collection,
			// so every check fails closed until InitKeys succeeds.
			if (_Keys == null || _DenyKeys == null)
				return false;

			//pretrazi kljucne i deny kljucne da vidis jel nemas to sto si trazio
			if (_Keys.ContainsKey(key) && !_DenyKeys.ContainsKey(key))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Public entry for keys with no named property below; same allow-then-deny rule as Check.
		/// </summary>
		public bool HasKey(string Key) //It is exactly the same as check, but it is not private :)
		{
			return Check(Key);
		}

		#region Blah blah properties
		//Blah blah properties

		public bool ViewBlocks
		{
			get
			{
				// Each property maps one fixed key name; a key present in both the allow and deny
				// sets reads as false.
				return Check("block_view");
			}
		}
		public bool AddBlocks
		{
			get
			{
				return Check("block_add");
			}
		}
		public bool DeleteBlocks
		{
			get
			{
				return Check("block_delete");
			}
		}
		public bool ModifyBlocks
		{
			get
			{
				return Check("block_modify");
			}
		}
		public bool ViewAllBlocks
		{
			get
			{
				// The "_any" keys are separate entries, so holding "block_view" does not imply
				// "block_view_any" or the reverse.
				return Check("block_view_any");
			}
		}
		public bool DeleteAllBlocks
		{
			get
			{
				return Check("block_delete_any");
			}
		}
		public bool ModifyAllBlocks
		{
			get
			{
				return Check("block_modify_any");
			}
		}
		public bool ViewUsers
		{
			get
			{
				return Check("user_view");
			}
		}
		public bool AddUsers
		{
			get
			{
				return Check("user_add");
			}
		}
		public bool DeleteUsers
		{
			get
			{
				return Check("user_delete");
			}
		}
		public bool ModifyUsers
		{
			get
			{
				return Check("user_modify");
			}
		}
		public bool ViewShows
		{
			get
			{
				return Check("show_view");
			}
		}
		public bool AddShows
		{
			get
			{
				return Check("show_add");
			}
		}
		public bool DeleteShows
		{
			get
			{
				return Check("show_delete");
			}
		}
		public bool ModifyShows
		{
			get
			{
				return Check("show_modify");
			}
		}
		public bool ViewAllShows
		{
			get
			{
				return Check("show_view_any");
			}
		}
		public bool DeleteAllShows
		{
			get
			{
				return Check("show_delete_any");
			}
		}
		public bool ModifyAllShows
		{
			get
			{
				return Check("show_modify_any");
			}
		}
		public bool ViewTermplans
		{
			get
			{
				return Check("termplan_view");
			}
		}
		public bool AddTermplans
		{
			get
			{
				return Check("termplan_add");
			}
		}
		public bool DeleteTermplans
		{
			get
			{
				return Check("termplan_delete");
			}
		}
		public bool ModifyTermplans
		{
			get
			{
				return Check("termplan_modify");
			}
		}
		public bool ViewAllTermplans
		{
			get
			{
				return Check("termplan_view_any");
			}
		}
		public bool DeleteAllTermplans
		{
			get
			{
				return Check("termplan_delete_any");
			}
		}
		public bool ModifyAllTermPlans
		{
			get
			{
				return Check("termplan_modify_any");
			}
		}
		public bool ViewSinopsis
		{
			get
			{
				return Check("sinopsis_view");
			}
		}
		public bool AddSinopsis
		{
			get
			{
				return Check("sinopsis_add");
			}
		}
		public bool DeleteSinopsis
		{
			get
			{
				return Check("sinopsis_delete");
			}
		}
		public bool ModifySinopsis
		{
			get
			{
				return Check("sinopsis_modify");
			}
		}
		public bool ExportSinopsis
		{
			get
			{
				return Check("sinopsis_export");
			}
		}
		public bool ViewAllSinopsis
		{
			get
			{
				return Check("sinopsis_view_any");
			}
		}
		public bool DeleteAllSinopsis
		{
			get
			{
				return Check("sinopsis_delete_any");
			}
		}
		public bool ModifyAllSinopsis
		{
			get
			{
				return Check("sinopsis_modify_any");
			}
		}
		public bool ExportAllSinopsis
		{
			get
			{
				return Check("sinopsis_export_any");
			}
		}
		public bool CopySinopsis
		{
			get
			{
				// Copy has no "_any" variant, unlike view, delete, modify and export.
				return Check("sinopsis_copy");
			}
		}
		#endregion
	}
}
