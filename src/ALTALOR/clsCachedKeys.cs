/*
 * Loads every group's key dictionary once, at construction, from the user context, and merges them
 * into one key set per user. GetAllKeys takes the main role's keys first. It then adds keys from
 * the additional roles only where they are still missing. So for a duplicate key, the main role
 * wins, then the earliest additional role.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace ALTALOR
{
	public class clsCachedGroup
	{
		private string _groupName;
		private StringDictionary _groupKeys;

		public clsCachedGroup()
		{
			_groupKeys = null;
		}

		public StringDictionary GroupKeys
		{
			get 
			{
				return _groupKeys;
			}
			set
			{
				_groupKeys = value;
			}
		}
		public string Name 
		{
			get 
			{
				return _groupName;
			}
			set
			{
				_groupName = value;
			}
		}
	}

	public class clsCachedGroups
	{
		/// <summary>
		/// Maps each group name to its clsCachedGroup and is filled only in the constructor.
		/// </summary>
		Hashtable _allGroups;
		
		public clsCachedGroups()
		{
			StringCollection AllGroups = BelveTro.FSystem.Context.User.GetAllGroups();
			_allGroups = new Hashtable();

			clsCachedGroup cg;
			foreach(String group in AllGroups)
			{
				cg = new clsCachedGroup();
				cg.GroupKeys = BelveTro.FSystem.Context.User.GetGroupKeys(group);
				cg.Name = group;
				_allGroups[group] = cg;
			}
		}
		public Hashtable AllGroups
		{
			get
			{
				return _allGroups;
			}
		}
		public clsCachedGroup GetGroup(string group)
		{
			// Returns null for an unknown group name, which the callers below check before reading
			// GroupKeys.
			return (clsCachedGroup)_allGroups[group];
		}
		public StringDictionary GetAllKeys(clsCachedUser us)
		{
			StringDictionary allKeys = null;
			// allKeys is created only when the user has a main role or HasAdditionalRole is true;
			// otherwise it starts as null.
			if(us.MainRole!=null)
			{
				allKeys = new StringDictionary();
				clsCachedGroup mainGroup = GetGroup(us.MainRole);
				if(mainGroup != null && mainGroup.GroupKeys != null)
				foreach(string key in mainGroup.GroupKeys.Keys)
				{
					allKeys[key] = mainGroup.GroupKeys[key];
				}
			}
			if(us.HasAdditionalRole && allKeys == null) allKeys = new StringDictionary();

			StringDictionary sd;
			foreach(string group in us.AdditionalRoles)
			{
				clsCachedGroup addGroup = GetGroup(group);
				if(addGroup == null || addGroup.GroupKeys == null) continue;
				sd = addGroup.GroupKeys;
				// For example, if the main role maps block_view to "x" and an additional role maps
				// it to "y", the merged set keeps "x".
				foreach(string key in sd.Keys)
					if(!allKeys.ContainsKey(key))
						allKeys[key] = sd[key];
			}
			return allKeys;
		}
	} 
}
