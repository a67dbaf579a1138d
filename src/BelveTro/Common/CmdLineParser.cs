using System;
using System.Collections;


namespace BelveTro.Common
{
	/// <summary>
	/// Implements simple command-line parsing
	/// </summary>
	public class CmdLineParser
	{
		/// <summary>
		/// A hashtable for the parsed items.
		/// 
		/// IMPORTANT: The default value for each parsed key (command-line item) will be matched by type, therefore the values supplied must
		/// be reasonable representatives of the items you need to compare. If you pass true as a value, the command-line item
		/// /itemname:false will be evaluated and the /itemname:false switch will not be nullified, evne though the switch isn't true!
		/// 
		/// The same goes for int and string values. The value has to be castable to a valid boolean.
		/// </summary>
		/// <param name="arguments">Pass in the 'args' string directly from the main class</param>
		/// <param name="parsed">Pass in a hashtable with default values</param>
		/// <returns>Number of values set. Useful to check for command-line switch validity (e.g. return 0 means that switches are invalid)</returns>
		public string SwitchChar = "/";

        /// <summary>
        /// A switch looks like /key=value with the defaults.
        /// </summary>
        public string ValueChar = "=";

		public int Parse(string[] arguments, Hashtable parsed)
		{
			int numparsed=0;

			for (int i=0; i<arguments.Length; i++)
			{
				foreach(string key in parsed.Keys)
				{
                        // Matches the bare switch or the switch with a value; the later loop stops
                        // at the first matching key.
                        if (arguments[i] == SwitchChar + key || arguments[i].StartsWith(SwitchChar + key + ValueChar)) 
					{
						if (arguments[i].StartsWith(SwitchChar + key + ValueChar) == true)
						{
							// The type of the default value chosen by the caller decides how the
							// text is read.
							switch(parsed[key].GetType().ToString())
							{
								case "System.String":
									parsed[key] = 
										arguments[i].Substring(key.Length + 
										SwitchChar.Length + 
										ValueChar.Length).
                                        TrimStart(char.Parse(" ")).
										TrimEnd(char.Parse(" "));
									break;
								case "System.Int32":
									parsed[key] = 
										Int32.Parse(arguments[i].Substring(key.Length + 
										SwitchChar.Length + 
										ValueChar.Length).
                                        TrimStart(char.Parse(" ")).
										TrimEnd(char.Parse(" ")));
									break;
								case "System.Boolean":
                                    // Only "1" gives true; "true" or "yes" gives false.
                                    if (arguments[i].Substring(key.Length + SwitchChar.Length + ValueChar.Length).Equals("1"))
                                    parsed[key] = true;
                                    else
                                    parsed[key] = false;
                                    break;
								default:
									throw new Exception("Invalid type for simple unvalued switch, must be bool!");
							}
						} 
						else if (parsed[key].GetType().ToString() == ((Boolean)true).GetType().ToString())
						{
							parsed[key] = true;
						} 
						else 
						{
							throw new Exception("Invalid type for simple unvalued switch, must be bool!");
						}
						// Counts arguments that matched a key, not distinct keys; a repeated
						// switch counts twice.
						numparsed++;
						break;
					}
				}
			}

			return numparsed;
		}
	}
}
