/*
 * Appends one line per call to the file at the static LogPath, prefixed with the local time; while
 * LogPath is null, calls do nothing.
 */
using System;
using System.IO;


namespace BelveTro.Common
{
	public class DebugLogWriterClass
	{
		public DebugLogWriterClass()
		{
		}

		public static string LogPath=null;
		
		public static void WriteDebugLog(string Text)
		{
            if (LogPath!=null)
               {
                StreamWriter debugstream=File.AppendText(LogPath);
                debugstream.WriteLine(System.DateTime.Now.ToString()+": "+Text);
                debugstream.Close();
            }

		}
	}

}
