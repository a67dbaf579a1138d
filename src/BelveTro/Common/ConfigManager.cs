/*
 * Reads and writes a plain-text settings file of key=value lines. Empty lines, lines starting with
 * an apostrophe and lines without '=' are not settings. Every read opens and scans the file from
 * the start. Every write rewrites the whole file through a temporary copy, so nothing is cached
 * between calls.
 */
using System;
using System.IO;

namespace BelveTro.Common
{
	/// <summary>
	/// Manages BelveTro's application configuration object
	/// </summary>
	public class ConfigManager : IConfig
	{
		/// <summary>
		/// Path of the settings file; it is opened on every call, so it must exist before any read
		/// or write.
		/// </summary>
		string _fileName;

		public ConfigManager(string fileName)
		{
			_fileName=fileName;
		}

		/// <summary>
		/// Reads value from the configuration file using given value type
		/// </summary>
		/// <param name="key">Configuration value key</param>
		/// <param name="type">Configuration value type</param>
		/// <returns>Configuration value</returns>
		public object GetValue(string key, Type type)
		{
			StreamReader sr=new StreamReader(_fileName);
			string line;

			object val=null;
			
			while ((line=sr.ReadLine())!=null)
			{
				if (line.Length>0 && line[0]!='\'' && line.IndexOf('=')!=-1)
				{
					// The key is everything before the first '=' and is compared exactly, so
					// "Volume =7" has key "Volume " and does not match "Volume". The value may
					// itself contain '='.
					string keyname=line.Substring(0,line.IndexOf('='));

					// The first matching line wins, because each branch below breaks out of the
					// scan.
					if (key==keyname)
					{
						if (type==typeof(string))
						{
							val=line.Substring(line.IndexOf('=')+1);
							break;
						}
						else if (type==typeof(int))
						{
							string tmpstr=line.Substring(line.IndexOf('=')+1);
							val=Int32.Parse(tmpstr);
							break;
						}
						else if (type==typeof(bool))
						{
							string tmpstr=line.Substring(line.IndexOf('=')+1);
							// Boolean.Parse accepts True or False in any letter case, which
							// matches what SetValue(bool) writes through ToString.
							val=Boolean.Parse(tmpstr);
							break;
						}
						else
						{
							throw new Exception("taj tip treba dokodirati");
						}
					}
				}
			}
			sr.Close();

			// An unknown key throws instead of returning null. An empty string value is "" and not
			// null, so it is still returned.
			if (val==null)
			{
				throw new Exception("parametar \""+key+"\" ne postoji");
			}

			return val;
		}

		/// <summary>
		/// Writes value to the configuration file (replaces existing value if any)
		/// </summary>
		/// <param name="key">Configuration value key</param>
		/// <param name="val">Configuration value (only int value is allowed)</param>
		public void SetValue(string key, int val)
		{
			KeyReplace(key, key+"="+val.ToString());

		}

		/// <summary>
		/// Copies the file line by line into name.tmp and replaces every line whose key matches. If
		/// no line matched, replaceLine is appended at the end. The temporary file then takes the
		/// place of the original.
		/// </summary>
		private void KeyReplace(string key,string replaceLine) 
		{
			StreamReader sr=new StreamReader(_fileName);
			StreamWriter sw=new StreamWriter(_fileName+".tmp",false);

			string line;
			bool replaced=false;

			while ((line=sr.ReadLine())!=null)
			{
				if (line.Length==0 || line[0]=='\'') sw.WriteLine(line);
				else if (line.IndexOf('=')==-1) sw.WriteLine(line);
				else 
				{
					string keyname=line.Substring(0,line.IndexOf('='));

					if (key==keyname)
					{
						sw.WriteLine(replaceLine);
						replaced=true;
					}
					else 
					{
						sw.WriteLine(line);
					}
				}
			}
			sr.Close();

			if (!replaced) 
			{
				sw.WriteLine(replaceLine);
			}

			sw.Close();

			File.Delete(_fileName);
			File.Move(_fileName+".tmp",_fileName);			
		}
		public void SetValue(string key, string val)
		{
			KeyReplace(key, key+"="+val.ToString());
		}
		public void SetValue(string key, bool val)
		{
			KeyReplace(key, key+"="+val.ToString());
		}
		public object this[string Key, Type Type]
		{
			get {return GetValue(Key,Type);}
		}

		public object this[string Key]
		{
			set {throw new NotImplementedException("postavljanje parametra preko indeksa nije podrzano");}
		}
	}
}
