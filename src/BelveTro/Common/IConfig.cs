using System;
using BelveTro.Common;

namespace BelveTro.Common
{
	/// <summary>
	/// Provides access to an application specific BelveTro settings.
	/// </summary>
	public interface IConfig
	{
		/// <summary>
		/// Sets integers
		/// </summary>
		void SetValue(string key, int val);

		/// <summary>
		/// Sets strings
		/// </summary>
		void SetValue(string key, string val);

		/// <summary>
		/// Sets booleans
		/// </summary>
		void SetValue(string key, bool val);


		/// <summary>
		/// Reads value from the configuration file
		/// </summary>
		object GetValue(string Key, Type Type);

		/// <summary>
		/// Provides the access to configuration values through the indexer. Only valid 
		/// string, int and bool values should be passed to the setter (there is no way
		/// to determine what the original config type should be).
		/// </summary>
		object this[string Key, Type Type] {get;}
		/// <summary>
		/// Setter only; ConfigManager throws from it.
		/// </summary>
		object this[string Key] {set;}
	}
}
