using System;
using System.Collections;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using BelveTro.User;
using BelveTro.XmlIme;

namespace Tests.Library
{
	/// <summary>
	/// A fresh application database opened as FireOps II opens it (the shared FSystem.Context
	/// connection) with a logged-on user who holds the library rights, a folder for song files,
	/// and the songs, categories and files the library upkeep jobs start from.
	/// </summary>
	internal class LibraryData : IDisposable
	{
		public string Folder;
		public string Music;
		public string DatabasePath;
		public OleDbConnection Connection;
		public short UserID;

		private static readonly string[] Rights = new string[] { "firerec", "directory_edit", "local_edit", "category_edit", "database_insert" };

		public LibraryData()
		{
			Folder = Path.Combine(Path.GetTempPath(), "library-" + Guid.NewGuid().ToString("N"));
			Music = Path.Combine(Folder, "glazba");
			Directory.CreateDirectory(Music);
			DatabasePath = Path.Combine(Folder, "BelveTro.mdb");
			string script = Path.Combine(RepositoryRoot(), Path.Combine("Database", "create-db.sh"));
			Process p = Process.Start(new ProcessStartInfo("bash", "\"" + script + "\" \"" + DatabasePath + "\"") { UseShellExecute = false });
			p.WaitForExit();
			if (p.ExitCode != 0)
				throw new Exception("create-db.sh failed");

			BelveTro.FSystem.Context.FireOPS_Database = null;
			BelveTro.FSystem.Context.OpenAccess2kDatabase(DatabasePath);
			Connection = BelveTro.FSystem.Context.FireOPS_Database;

			Exec("INSERT INTO USERS (Ime, Login, Lozinka) VALUES ('Urednik', 'urednik', 'tajna')");
			foreach (string right in Rights)
			{
				if (Scalar("SELECT COUNT(*) FROM KLJUCEVI WHERE Naziv = ?", right) == 0)
					Exec("INSERT INTO KLJUCEVI (Naziv, Opis) VALUES (?, ?)", right, right);
				Exec("INSERT INTO KORISNIK_KLJUCEVI (UserID, KljucID) SELECT USERS.UserID, KLJUCEVI.KljucID FROM USERS, KLJUCEVI WHERE USERS.Login = 'urednik' AND KLJUCEVI.Naziv = ?", right);
			}
			clsUser user = new clsUser(DatabasePath);
			user.Logon("urednik", "tajna");
			BelveTro.FSystem.Context.User = user;
			BelveTro.FSystem.Context.Authorization = new clsAuthorization(user);
			UserID = user.UserID;
		}

		/// <summary>
		/// The repository, found from this source file's place (tests/Library).
		/// </summary>
		private static string RepositoryRoot([CallerFilePath] string source = "")
		{
			return Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(source)));
		}

		public void Dispose()
		{
			Connection.Close();
			BelveTro.FSystem.Context.FireOPS_Database = null;
			try { Directory.Delete(Folder, true); } catch (IOException) { }
		}

		public int Exec(string sql, params object[] values)
		{
			return Command(sql, values).ExecuteNonQuery();
		}

		public int Scalar(string sql, params object[] values)
		{
			return Convert.ToInt32(Command(sql, values).ExecuteScalar());
		}

		public object Value(string sql, params object[] values)
		{
			return Command(sql, values).ExecuteScalar();
		}

		/// <summary>
		/// The rows of a query, each as the array of its values.
		/// </summary>
		public ArrayList Select(string sql, params object[] values)
		{
			ArrayList rows = new ArrayList();
			OleDbDataReader reader = Command(sql, values).ExecuteReader();
			while (reader.Read())
			{
				object[] row = new object[reader.FieldCount];
				reader.GetValues(row);
				rows.Add(row);
			}
			reader.Close();
			return rows;
		}

		private OleDbCommand Command(string sql, object[] values)
		{
			OleDbCommand cmd = new OleDbCommand(sql, Connection);
			foreach (object v in values)
				cmd.Parameters.AddWithValue("?", v);
			return cmd;
		}

		/// <summary>
		/// A category (KATEGORIJA and its value of attribute 9, Kategorije); returns the value's id.
		/// </summary>
		public int AddCategory(int id, string name)
		{
			Exec("INSERT INTO KATEGORIJA (KategorijaID, Naziv) VALUES (?, ?)", id, name);
			Exec("INSERT INTO BASE_VALUES (AttributeID, TextVal) VALUES (9, ?)", name);
			return Scalar("SELECT MAX(BaseValueID) FROM BASE_VALUES");
		}

		/// <summary>
		/// A LIBRARY row (with its category value in [VALUES]) whose file is folder\name.mp3.
		/// </summary>
		public void AddSong(int id, string title, string author, int categoryID, int categoryValue, string folder, string name, int seconds, int msec)
		{
			Exec("INSERT INTO LIBRARY (PjesmaID, Naziv, Autor, KategorijaID, Duzina, DuzinaMsec, Datum, ServerPath, Directory, FileName, Pocetak, Zavrsetak, StartCue, EndCue) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, 0, 'C', 0, ?)",
				id, title, author, categoryID, seconds, msec, new DateTime(2005, 10, 1), Path.GetPathRoot(folder), folder.Substring(Path.GetPathRoot(folder).Length), name, (float)seconds);
			Exec("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (?, 9, ?)", id, categoryValue);
		}

		/// <summary>
		/// A constant bitrate MPEG-1 Layer III file (128 kbps, 44.1 kHz) of about a second,
		/// without tags.
		/// </summary>
		public static void WriteMp3(string path)
		{
			byte[] frame = new byte[417];
			frame[0] = 0xFF;
			frame[1] = 0xFB;
			frame[2] = 0x90;
			frame[3] = 0x64;
			using (FileStream fs = new FileStream(path, FileMode.Create))
			{
				for (int i = 0; i < 40; i++)
					fs.Write(frame, 0, frame.Length);
			}
		}

		/// <summary>
		/// An .mp3 with its .ime.xml sidecar: title, author and category, 1 s long.
		/// </summary>
		public static void WriteSong(string path, string title, string author, string category)
		{
			WriteMp3(path);
			SongInfo song = new SongInfo();
			song.Title = title;
			song.Author = author;
			song.Category = category;
			song.DateRecorded = new DateTime(2005, 10, 1);
			song.Filename = path;
			song.LogicalStart = new durationType(0);
			song.ToVocals = new durationType(0);
			song.Length = new durationType(1000);
			song.LogicalEnd = new durationType(1000);
			song.TrackNo = -1;
			new SongInfoXmlWriter().WriteToFile(song, FileNameManipulation.ChangeExtensionToImeXML(path));
		}
	}
}
