/*
 * Converts the raw strings of a key/value store into typed values: subclasses supply only
 * ReadValue and WriteValue, and GetValue, the indexers and the IConfig setters convert on top of
 * them.
 */
using System;
using System.Data.SqlClient;

namespace BelveTro.Common
{
	public abstract class ConfigBase : IConfig
	{
		#region abstract methods
		protected abstract string ReadValue(string Key);
		protected abstract void WriteValue(string Key, string Value);
		#endregion

		#region IConfig Members

		public object GetValue(string Key, Type ParamType)
		{
			string data = ReadValue(Key);
			// A missing value yields null for every type except Boolean, which falls through so it
			// can default to false.
			if(data == null && ParamType != typeof(System.Boolean))
			{
				return null;
			}

			if(ParamType == typeof(System.String))
			{
				return data;
			}

			if(ParamType == typeof(System.Int32))
			{
				return int.Parse(data);
			}

			if(ParamType == typeof(System.Boolean))
			{
				if(data == null)
					return false;

				return Boolean.Parse(data);
			}

			throw(new Exception("taj tip treba dokodirati"));
		}

		void IConfig.SetValue(string Key, bool Val)
		{
			// Writes "True" or "False", which Boolean.Parse in GetValue reads back.
			WriteValue(Key, Val.ToString());
		}

		void IConfig.SetValue(string Key, string Val)
		{
			WriteValue(Key, Val);
		}

		void IConfig.SetValue(string Key, int Val)
		{
			WriteValue(Key, Val.ToString());
		}

		public object this[string Key, Type Type]
		{
			get
			{
				return GetValue(Key, Type);
			}
		}

		public object this[string Key]
		{
			set
			{
				WriteValue(Key, (string)(value));
			}
		}

		#endregion
	}
}
