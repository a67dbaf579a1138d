/*
 * Stores a dsSettings table as delimited text beside the executable, one line per row in column
 * order, so SaveToFile output reads back through LoadFromFile.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace BelveTro.ControlPanel
{
	/// <summary>
	/// Summary description for FileLoaderSaver.
	/// </summary>
	public class FileLoaderSaver
	{
		public FileLoaderSaver()
		{
		}

		public static void LoadFromFile(dsSettings ds, string TableName, string Separator, string FileName)
		{
			// A missing file changes nothing, and loaded rows are added after any rows already in
			// the table.
			if(File.Exists(Path.Combine(Application.StartupPath, FileName)))
			{
				using(StreamReader sr = new StreamReader(Path.Combine(Application.StartupPath, FileName)))
				{
					while(sr.Peek() >= 0)
					{
						string line = sr.ReadLine();

						// char.Parse needs Separator to be exactly one character.
						string[] tmp = line.Split(char.Parse(Separator));

						DataRow dr = ds.Tables[TableName].NewRow();
			
						for(int n = 0; n <= tmp.Length -1; n ++)
						{
							// Fields fill columns by position.
							dr[n] = tmp[n];
						}

						
						ds.Tables[TableName].Rows.Add(dr);
					}
				}
			}
		}

		public static void SaveToFile(dsSettings ds, string TableName, string Separator, string FileName)
		{
			// Overwrites any existing file.
			StreamWriter stw = File.CreateText(Path.Combine(Application.StartupPath, FileName));

			string tmp;

			foreach(DataRow dr in ds.Tables[TableName].Rows)
			{
				tmp = "";

				foreach(DataColumn dc in ds.Tables[TableName].Columns)
				{
					tmp += dr[dc].ToString() + Separator;
				}

				// Trims the trailing separator: values a and b with "," build "a,b," and write
				// "a,b".
				if(tmp.Length > 0)
				{
					stw.WriteLine(tmp.Substring(0, tmp.Length - 1));
				}
			}

			stw.Flush();
			stw.Close();
		}
	}
}
