using System;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using BelveTro.User;

namespace Tests.Songs
{
	/// <summary>
	/// A fresh application database for a song test, opened as FireOps II opens it (the shared
	/// FSystem.Context connection) with a logged-on user, a folder for the song files, and the
	/// rows the song jobs start from: categories, attribute values and songs whose files exist.
	/// </summary>
	internal class SongsData : IDisposable
	{
		public string Folder;
		public string MusicFolder;
		public string DatabasePath;
		public OleDbConnection Connection;
		public int UserID;
		public string UserName = "Urednik";

		public SongsData()
		{
			Folder = Path.Combine(Path.GetTempPath(), "songs-" + Guid.NewGuid().ToString("N"));
			MusicFolder = Path.Combine(Folder, "Glazba");
			Directory.CreateDirectory(MusicFolder);
			DatabasePath = Path.Combine(Folder, "BelveTro.mdb");
			string script = Path.Combine(RepositoryRoot(), Path.Combine("Database", "create-db.sh"));
			Process p = Process.Start(new ProcessStartInfo("bash", "\"" + script + "\" \"" + DatabasePath + "\"") { UseShellExecute = false });
			p.WaitForExit();
			if (p.ExitCode != 0)
				throw new Exception("create-db.sh failed");

			BelveTro.FSystem.Context.FireOPS_Database = null;
			BelveTro.FSystem.Context.OpenAccess2kDatabase(DatabasePath);
			Connection = BelveTro.FSystem.Context.FireOPS_Database;

			Exec("INSERT INTO USERS (Ime, Login, Lozinka) VALUES (?, 'urednik', 'tajna')", UserName);
			clsUser user = new clsUser(DatabasePath);
			user.Logon("urednik", "tajna");
			BelveTro.FSystem.Context.User = user;
			UserID = user.UserID;
		}

		/// <summary>
		/// The repository's root, found from this source file's place (tests/Songs).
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

		public string Text(string sql, params object[] values)
		{
			return Convert.ToString(Command(sql, values).ExecuteScalar());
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
			return AddValue(9, name);
		}

		/// <summary>
		/// A value of a listed attribute (BASE_VALUES); returns its id.
		/// </summary>
		public int AddValue(int attributeID, string text)
		{
			Exec("INSERT INTO BASE_VALUES (AttributeID, TextVal) VALUES (?, ?)", attributeID, text);
			return Scalar("SELECT MAX(BaseValueID) FROM BASE_VALUES");
		}

		/// <summary>
		/// A song of the category whose file (an MP3 of about 10 s) is in the music folder as
		/// songN.mp3; returns the file's path.
		/// </summary>
		public string AddSong(int id, string title, string author, int categoryID, int categoryValue)
		{
			string file = Path.Combine(MusicFolder, "song" + id.ToString() + ".mp3");
			Mp3.Write(file, 383, false, null);
			Exec("INSERT INTO LIBRARY (PjesmaID, Naziv, Autor, KategorijaID, Duzina, DuzinaMsec, Datum, ServerPath, Directory, FileName, Pocetak, Zavrsetak, StartCue, EndCue) VALUES (?, ?, ?, ?, 9, 500, ?, ?, ?, ?, 1.5, 'R', 0.5, 9.5)",
				id, title, author, categoryID, new DateTime(2005, 1, 2), Folder, "Glazba", "song" + id.ToString());
			Exec("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (?, 9, ?)", id, categoryValue);
			return file;
		}

		/// <summary>
		/// A block whose search is the given attribute search string; returns its id.
		/// </summary>
		public int AddBlock(string title, string queryData)
		{
			Exec("INSERT INTO SAVED_QUERIES (Title, QueryData) VALUES (?, ?)", title, queryData);
			return Scalar("SELECT MAX(SavedQueryID) FROM SAVED_QUERIES");
		}
	}

	/// <summary>
	/// Writes small MPEG-1 Layer III files: frames of 417 bytes at 128 kbps, 44100 Hz, joint
	/// stereo (about 26 ms each, silent), optionally with a Xing header in the first frame (a
	/// variable bitrate file) and an ID3v1.1 tag at the end.
	/// </summary>
	internal class Mp3
	{
		public static void Write(string path, int frames, bool xing, string[] id3v1)
		{
			using (FileStream fs = File.Create(path))
			{
				for (int i = 0; i < frames; i++)
				{
					byte[] frame = new byte[417];
					frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0x40;
					if (xing && i == 0)
					{
						Encoding.ASCII.GetBytes("Xing").CopyTo(frame, 36);
						frame[43] = 3;
						BigEndian(frames).CopyTo(frame, 44);
						BigEndian(frames * 417).CopyTo(frame, 48);
					}
					fs.Write(frame, 0, frame.Length);
				}
				if (id3v1 != null)
				{
					// title, artist, album, year, track
					byte[] tag = new byte[128];
					Encoding.ASCII.GetBytes("TAG").CopyTo(tag, 0);
					Encoding.ASCII.GetBytes(id3v1[0]).CopyTo(tag, 3);
					Encoding.ASCII.GetBytes(id3v1[1]).CopyTo(tag, 33);
					Encoding.ASCII.GetBytes(id3v1[2]).CopyTo(tag, 63);
					Encoding.ASCII.GetBytes(id3v1[3]).CopyTo(tag, 93);
					tag[126] = byte.Parse(id3v1[4]);
					tag[127] = 255;
					fs.Write(tag, 0, tag.Length);
				}
			}
		}

		private static byte[] BigEndian(int n)
		{
			return new byte[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n };
		}
	}
}
