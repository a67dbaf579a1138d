/*
 * Converts between song audio paths (.mp3 or .mp2), their companion .ime.xml names, and the
 * ServerPath, Directory and FileName parts stored in the LIBRARY table. The string helpers only
 * strip or swap suffixes, while the finders check the disk for an .mp3 before an .mp2.
 * FindSongInDB and GetFileNameFromSongID go opposite ways between a path and a PjesmaID. The first
 * matches the extensionless path against the joined columns; the second reads the columns back and
 * rebuilds a path that must exist on disk.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using BelveTro.Common;

namespace BelveTro.XmlIme
{
	public abstract class FileNameManipulation
	{
		public static string ChangeExtensionToImeXML (string strFileName)
		{
			// Extension tests ignore case and surrounding spaces, so " Song.MP3 " becomes
			// "Song.ime.xml", "a.ime.xml" comes back trimmed, and "track" becomes "track.ime.xml".
			if (strFileName.ToLower().Trim().EndsWith (".mp3") || strFileName.ToLower().Trim().EndsWith (".mp2"))
				return strFileName.Trim().Substring (0, strFileName.Trim().Length-4) + ".ime.xml";
			if (strFileName.ToLower().Trim().EndsWith (".ime.xml") )
				return (strFileName.Trim());
			return strFileName.Trim() + ".ime.xml";
		}

		public static string FindSongFileNameFromFilenameWithoutExtension (string strFileName)
		{
			// The .mp3 file wins when both exist; an empty string means neither is on disk.
			if (File.Exists (strFileName.Trim() + ".mp3"))
				return strFileName.Trim() + ".mp3";
			if (File.Exists (strFileName.Trim() + ".mp2"))
				return strFileName.Trim() + ".mp2";

			return "";
		}
	
		// Building file name from fields in DB
		public static string GetFileNameFromFilenameInDB (string strServerPath, string strDirectory, string strFileName)
		{
			string strPath;

			strPath = "";
			// Parts are joined with the platform separator and empty parts are skipped, so
			// "\\srv\music", "pop", "song" gives "\\srv\music\pop\song" before the disk check. A
			// blank server with a directory leaves a leading separator, and FileName keeps its
			// leading spaces because only its end is trimmed.
			if (strServerPath.Trim() != "")
				strPath = strServerPath.Trim();
			if (strDirectory.Trim() != "")
			{
				strPath += Path.DirectorySeparatorChar;
				strPath += strDirectory.Trim();
			}
			if (strFileName.TrimEnd() != "")
			{
				strPath += Path.DirectorySeparatorChar;
				strPath += strFileName.TrimEnd();
			}

			return FindSongFileNameFromFilenameWithoutExtension(strPath);
		}

		// Building file name from fields in DB
		public static string GetMissingFileFileNameFromFilenameInDB (string strServerPath, string strDirectory, string strFileName)
		{
			string strPath;

			strPath = "";
			// Joins the parts the same way as GetFileNameFromFilenameInDB but skips the disk
			// check, so the path comes back even when no .mp3 or .mp2 file exists.
			if (strServerPath.Trim() != "")
				strPath = strServerPath.Trim();
			if (strDirectory.Trim() != "")
			{
				strPath += Path.DirectorySeparatorChar;
				strPath += strDirectory.Trim();
			}
			if (strFileName.TrimEnd() != "")
			{
				strPath += Path.DirectorySeparatorChar;
				strPath += strFileName.TrimEnd();
			}

			return strPath;
		}

		// Returns backup name to be used
		public static string GetBackupName(string strFileName)
		{
			string strReturn;

			strReturn = "";
			// The last four characters are taken as the extension: "c:\a\song.mp3" gives
			// "c:\a\song.~", then "song.~~" and so on until a name no file uses.
			strReturn = strFileName.Trim().Substring(0, strFileName.Trim().Length - 4) + ".~";
			while (File.Exists(strReturn))
				strReturn += "~";

			return strReturn;
		}

		public static string GetPathAndFilenameFromOneAndExtensionFromOtherFilename (string strFileNamePF, string strFileNameE)
		{
			// Both paths must exist; the result keeps the folder and base name of the first and
			// takes the extension of the second, so "x\song.mp2" and "y\other.MP3" give
			// "x\song.mp3". Any other extension throws.
			if (File.Exists (strFileNamePF) == false || File.Exists (strFileNameE) == false)
				throw new FileNotFoundException("Both files must exist!");

			if (strFileNameE.ToLower().Trim().EndsWith(".mp3"))
				return strFileNamePF.Trim().Substring (0, strFileNamePF.Trim().Length - 4) + ".mp3";
			if (strFileNameE.ToLower().Trim().EndsWith(".mp2"))
				return strFileNamePF.Trim().Substring (0, strFileNamePF.Trim().Length - 4) + ".mp2";

			throw new FileNotFoundException("File doesn't have apropriate extension!");
		}

		public static string GetSongFileNameWithoutExtension (string strFileName)
		{
			// .mp3 and .mp2 lose four characters and .ime.xml loses eight; any other name is only
			// trimmed.
			if (strFileName.ToLower().Trim().EndsWith (".mp3") || strFileName.ToLower().Trim().EndsWith (".mp2"))
				return strFileName.Trim().Substring (0, strFileName.Trim().Length - 4);
			if (strFileName.ToLower().Trim().EndsWith (".ime.xml") )
				return (strFileName.Trim().Substring(0, strFileName.Trim().Length - 8));

			return strFileName.Trim();
		}

		public static string GetSongFileNameWithoutExtensionAndPath(string strFileName)
		{
			// Works on the file name part only, so "C:\Music\song.ime.xml" gives "song", the form
			// the FileName column holds.
			string fileName = Path.GetFileName (strFileName);
			
			if (fileName.ToLower().EndsWith (".mp3") || fileName.ToLower().EndsWith (".mp2"))
				return fileName.Substring (0, fileName.Length - 4);
			if (fileName.ToLower().EndsWith (".ime.xml") )
				return (fileName.Substring(0, fileName.Length - 8));

			return fileName;
		}

		// Finds song in DB
		public static int FindSongInDB (string strFileName, OleDbConnection FireOPS_Database)
		{
			OleDbCommand comm;
			OleDbDataReader reader;
			int iPjesmaID;

			comm = null;
			reader = null;
			// -1 is the not-found result, and it is also returned when either query throws.
			iPjesmaID = -1;
			try
			{
				// The parameter is the path without extension, compared with ServerPath, Directory
				// and FileName joined by separators. With the Windows separator,
				// "C:\Music\Pop\song.mp3" matches a row holding "C:", "Music\Pop" and "song".
				comm = new OleDbCommand("SELECT PjesmaID FROM LIBRARY WHERE ( " +
					" ServerPath + \"" + Path.DirectorySeparatorChar + "\" + Directory + \"" + Path.DirectorySeparatorChar + "\" + FileName )" +
					" = ?;", FireOPS_Database);
				comm.Parameters.Add("?", OleDbType.VarWChar).Value = GetSongFileNameWithoutExtension (strFileName);
				reader = comm.ExecuteReader();
				if (reader.Read())
					iPjesmaID = reader.GetInt32(0);
				else
				{
					// The first reader is closed and its command disposed before the second query
					// runs on the same connection.
					reader.Close();
					reader = null;
					comm.Dispose();
					comm = null;
					// Rows with an empty or NULL Directory need their own query, because the
					// three-part join would put two separators between server and file name. For
					// example, "\\srv\music\song.mp3" matches ServerPath "\\srv\music" with
					// FileName "song".
					comm = new OleDbCommand("SELECT PjesmaID FROM LIBRARY WHERE ( " +
						" ( ServerPath + \"" + Path.DirectorySeparatorChar + "\" + FileName ) " +
						" = ? ) " +
						" AND ( ( Directory = \"\" ) OR ( Directory IS NULL ) )" + ";", FireOPS_Database);
					comm.Parameters.Add("?", OleDbType.VarWChar).Value = GetSongFileNameWithoutExtension (strFileName);
					reader = comm.ExecuteReader();

					if (reader.Read())
						iPjesmaID = reader.GetInt32(0);
				}
			}
			catch
			{
				iPjesmaID = -1;
			}
			finally
			{
				if (reader != null)
					reader.Close();
				if (comm != null)
					comm.Dispose();
			}

			return iPjesmaID;
		}

		public static string GetFileNameFromSongID (int iSongID, OleDbConnection FireOPS_Database)
		{
			OleDbCommand comm = null;
			OleDbDataReader reader = null;
			string strServerPath = "";
			string strDirectory = "";
			string strFileName = "";

			try
			{
				// Failures are only traced. If no row is read, all three parts stay empty and the
				// path is built from them anyway.
				comm = new OleDbCommand("SELECT ServerPath, Directory, FileName FROM LIBRARY WHERE PjesmaID = " +
					iSongID.ToString() + ";", FireOPS_Database);
				reader = comm.ExecuteReader();
				if (reader.Read())
				{
					if (reader.IsDBNull(0) == false)
						strServerPath = reader.GetString(0);
					else
						strServerPath = "";
					if (reader.IsDBNull(1) == false)
						strDirectory = reader.GetString(1);
					else
						strDirectory = "";
					if (reader.IsDBNull (2) == false)
						strFileName = reader.GetString(2);
					else
						strFileName = "";
				}
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine (exc.Message);
			}
			finally 
			{
				if (reader != null)
					reader.Close();
				if (comm != null)
					comm.Dispose();
			}
			// The result is an existing .mp3 or .mp2 path, or empty when neither file is found;
			// Update in SongInfoDbSaver treats empty as a song that does not exist.
			return GetFileNameFromFilenameInDB(strServerPath, strDirectory, strFileName);
		}
	}
}
