using System;
using System.Collections;
using System.Reflection;


namespace BelveTro.Common
{
	/// <summary>
	/// Provides supplementary reflection capabilities.
	/// </summary>
	public class Reflections
	{
		public Reflections()
		{
		}
		
		/// <summary>
		/// Returns array of FieldInfo objects that describe public and non-public instance fields of the specified type.
		/// (More complex types such as interfaces can be checked for using this method.)
		/// </summary>
		/// <param name="Parent">Object that is to be inspected.</param>
		/// <param name="TypeToFind">Field type to find.</param>
		/// <returns>FieldInfo objects of the fields that match the given search criteria.</returns>
		public static FieldInfo[] GetFieldsByType(object Parent, System.Type TypeToFind)
		{
			// Only fields declared on the object's own type are found; private fields of base
			// classes are left out.
			BindingFlags bf=BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic ;
			ArrayList	Finfos=new ArrayList();

			// Only exact type matches count: fields of a derived type or one implementing
			// TypeToFind are left out.
			foreach (MemberInfo mi in Parent.GetType().GetMembers(bf))
			{
				FieldInfo Finfo=mi as FieldInfo;
				if (Finfo!=null)
					if (Finfo.FieldType.Equals(TypeToFind))
					{
						Finfos.Add(Finfo);
					}
			}
			
			FieldInfo[] RetVal=new FieldInfo[Finfos.Count];
			Finfos.CopyTo(RetVal);
			return RetVal;
		}
	}
}
