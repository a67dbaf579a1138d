using System;
using System.IO;
using BelveTro.User;
using Context = BelveTro.FSystem.Context;

namespace Tests.Data
{
	/// <summary>
	/// A fresh application database (TestDatabase) opened as FireOps II opens it: the shared
	/// FSystem.Context connection, with the seeded user admin, who holds every right, logged on,
	/// the database's folder as the profile's playlist folder and a folder glazba for song files;
	/// and the rows the jobs start from: categories, attribute values, songs, blocks, shows and
	/// time plans.
	/// </summary>
	internal class AppDatabase : TestDatabase
	{
		public readonly string Folder;
		public readonly string Music;
		public readonly string DatabasePath;
		public readonly short UserID;
		public readonly string UserName;

		public AppDatabase() : base(false)
		{
			DatabasePath = PathOf("BelveTro.mdb");
			Folder = Path.GetDirectoryName(DatabasePath);
			Music = PathOf("glazba");
			Directory.CreateDirectory(Music);

			Context.FireOPS_Database = null;
			Context.OpenAccess2kDatabase(DatabasePath);
			Connection = Context.FireOPS_Database;
			clsUser user = new clsUser(DatabasePath);
			user.Logon("admin", "admin");
			Context.User = user;
			Context.Authorization = new clsAuthorization(user);
			UserID = user.UserID;
			UserName = user.Name;
			Context.PlayListExportPath = Folder;
		}

		public override void Dispose()
		{
			base.Dispose();
			Context.FireOPS_Database = null;
		}

		/// <summary>
		/// The logged-on admin is denied the right (KORISNIK_ZABRANE), and the rights are read again.
		/// </summary>
		public void Deny(string key)
		{
			Execute("INSERT INTO KORISNIK_ZABRANE (UserID, KljucID) SELECT ?, KljucID FROM KLJUCEVI WHERE Naziv = ?", (int)UserID, key);
			Context.Authorization.InitKeys();
		}

		/// <summary>
		/// A category (KATEGORIJA and its value of attribute 9, Kategorije); returns the value's id.
		/// </summary>
		public int AddCategory(int id, string name)
		{
			Execute("INSERT INTO KATEGORIJA (KategorijaID, Naziv) VALUES (?, ?)", id, name);
			Execute("INSERT INTO BASE_VALUES (AttributeID, TextVal, IntVal) VALUES (9, ?, ?)", name, id);
			return Scalar("SELECT MAX(BaseValueID) FROM BASE_VALUES");
		}

		/// <summary>
		/// A value of a listed attribute (BASE_VALUES); returns its id.
		/// </summary>
		public int AddValue(int attributeID, string text)
		{
			Execute("INSERT INTO BASE_VALUES (AttributeID, TextVal) VALUES (?, ?)", attributeID, text);
			return Scalar("SELECT MAX(BaseValueID) FROM BASE_VALUES");
		}

		/// <summary>
		/// A song of the category (LIBRARY, and its category value in [VALUES]) whose file is
		/// file (a path without extension), kept as SongInfoDbSaver keeps it: ServerPath the
		/// root without its separator, Directory the rest. Vocals from 5.5 s, cues at 0.5 s and
		/// at its end, ending R.
		/// </summary>
		public void AddSong(int id, string title, string author, int categoryID, int categoryValue, string file, int seconds, int msec)
		{
			string root = Path.GetPathRoot(file);
			string folder = Path.GetDirectoryName(file);
			Execute("INSERT INTO LIBRARY (PjesmaID, Naziv, Autor, KategorijaID, Duzina, DuzinaMsec, Datum, ServerPath, Directory, FileName, Pocetak, Zavrsetak, StartCue, EndCue) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, 5.5, 'R', 0.5, ?)",
				id, title, author, categoryID, seconds, msec, new DateTime(2005, 10, 1), root.TrimEnd(Path.DirectorySeparatorChar),
				folder.Substring(root.Length), Path.GetFileName(file), seconds + msec / 1000.0);
			Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (?, 9, ?)", id, categoryValue);
		}

		/// <summary>
		/// A song of the category whose file, an MP3 of about 10 s (9.5 s to play), is
		/// glazba/songN.mp3; returns the file's path.
		/// </summary>
		public string AddSongWithFile(int id, string title, string author, int categoryID, int categoryValue)
		{
			string file = Path.Combine(Music, "song" + id.ToString());
			SongFiles.WriteMp3(file + ".mp3", 383, false, null);
			AddSong(id, title, author, categoryID, categoryValue, file, 9, 500);
			return file + ".mp3";
		}

		/// <summary>
		/// A block whose search is the given attribute search string; returns its id.
		/// </summary>
		public int AddBlock(string title, string queryData)
		{
			Execute("INSERT INTO SAVED_QUERIES (Title, QueryData) VALUES (?, ?)", title, queryData);
			return Scalar("SELECT MAX(SavedQueryID) FROM SAVED_QUERIES");
		}

		/// <summary>
		/// A block whose search picks the songs of one category value.
		/// </summary>
		public int AddBlock(string title, int categoryValue)
		{
			return AddBlock(title, "9:" + categoryValue.ToString());
		}

		/// <summary>
		/// A show made of blocks with their shares: blocks[i] gets shares[i] %.
		/// </summary>
		public int AddShow(string name, int[] blocks, int[] shares)
		{
			Execute("INSERT INTO EMISIJE (NazivEmisije, OpisEmisije, VlasnikID) VALUES (?, ?, ?)", name, "Opis " + name, (int)UserID);
			int id = Scalar("SELECT MAX(EmisijaID) FROM EMISIJE");
			for (int i = 0; i < blocks.Length; i++)
				Execute("INSERT INTO STAVKA_EMISIJE (EmisijaID, BlokID, ZastupljenostBloka) VALUES (?, ?, ?)", id, blocks[i], shares[i]);
			return id;
		}

		/// <summary>
		/// A time plan of the show on one weekday between two dates, from one time to another
		/// (times on 1 Jan 2002, as the time-plan editor keeps them).
		/// </summary>
		public int AddPlan(int showID, DateTime firstDay, DateTime lastDay, DayOfWeek day, int fromHour, int fromMinute, int toHour, int toMinute)
		{
			Execute("INSERT INTO TERMINSKI_PLAN (EmisijaID, VlasnikID, PocetniDatum, ZavrsniDatum, PocetnoVrijeme, ZavrsnoVrijeme, Pon, Ut, Sri, Čet, Pet, Su, Ne) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
				showID, (int)UserID, firstDay, lastDay, new DateTime(2002, 1, 1, fromHour, fromMinute, 0), new DateTime(2002, 1, 1, toHour, toMinute, 0),
				day == DayOfWeek.Monday, day == DayOfWeek.Tuesday, day == DayOfWeek.Wednesday, day == DayOfWeek.Thursday,
				day == DayOfWeek.Friday, day == DayOfWeek.Saturday, day == DayOfWeek.Sunday);
			return Scalar("SELECT MAX(TermPlanStavkaID) FROM TERMINSKI_PLAN");
		}

		/// <summary>
		/// The next given weekday after today (so its slots lie in the future).
		/// </summary>
		public static DateTime NextWeekday(DayOfWeek day)
		{
			DateTime d = DateTime.Today.AddDays(1);
			while (d.DayOfWeek != day)
				d = d.AddDays(1);
			return d;
		}
	}
}
