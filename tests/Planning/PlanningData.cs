extern alias sysdata;
using System;
using sysdata::System.Data;
using System.Data.OleDb;
using System.IO;
using BelveTro.User;
using Tests.Data;

namespace Tests.Planning
{
	/// <summary>
	/// A fresh application database (TestDatabase) opened as FireOps II opens it, the shared
	/// FSystem.Context connection, with the seeded user admin, who holds every right, logged on,
	/// the database's folder as the profile's playlist folder, and the rows the planning jobs
	/// start from: songs with a category attribute, blocks, shows and time plans.
	/// </summary>
	internal class PlanningData : IDisposable
	{
		public TestDatabase Database;
		public string Folder;
		public OleDbConnection Connection;
		public short UserID;

		public PlanningData()
		{
			Database = new TestDatabase();
			string path = Database.PathOf("BelveTro.mdb");
			Folder = Path.GetDirectoryName(path);
			Connection = Database.Connection;
			BelveTro.FSystem.Context.FireOPS_Database = Connection;
			clsUser user = new clsUser(path);
			user.Logon("admin", "admin");
			BelveTro.FSystem.Context.User = user;
			BelveTro.FSystem.Context.Authorization = new clsAuthorization(user);
			UserID = user.UserID;
			BelveTro.FSystem.Context.PlayListExportPath = Folder;
		}

		public void Dispose()
		{
			BelveTro.FSystem.Context.FireOPS_Database = null;
			Database.Dispose();
		}

		public int Exec(string sql, params object[] values)
		{
			return Command(sql, values).ExecuteNonQuery();
		}

		public int Scalar(string sql, params object[] values)
		{
			return Convert.ToInt32(Command(sql, values).ExecuteScalar());
		}

		public DataTable Select(string sql, params object[] values)
		{
			DataTable t = new DataTable();
			new OleDbDataAdapter(Command(sql, values)).Fill(t);
			return t;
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
			Exec("INSERT INTO BASE_VALUES (AttributeID, TextVal, IntVal) VALUES (9, ?, ?)", name, id);
			return Scalar("SELECT MAX(BaseValueID) FROM BASE_VALUES");
		}

		/// <summary>
		/// A song of the category, lasting the given seconds.
		/// </summary>
		public void AddSong(int id, string title, string author, int categoryID, int categoryValue, int seconds)
		{
			Exec("INSERT INTO LIBRARY (PjesmaID, Naziv, Autor, KategorijaID, Duzina, DuzinaMsec, ServerPath, Directory, FileName, Pocetak, Zavrsetak, StartCue, EndCue) VALUES (?, ?, ?, ?, ?, 0, '', 'srv/Glazba', ?, 5.5, 'F', 0.5, ?)",
				id, title, author, categoryID, seconds, "song" + id.ToString(), (double)seconds);
			Exec("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (?, 9, ?)", id, categoryValue);
		}

		/// <summary>
		/// A block whose search picks the songs of one category value.
		/// </summary>
		public int AddBlock(string title, int categoryValue)
		{
			Exec("INSERT INTO SAVED_QUERIES (Title, QueryData) VALUES (?, ?)", title, "9:" + categoryValue.ToString());
			return Scalar("SELECT MAX(SavedQueryID) FROM SAVED_QUERIES");
		}

		/// <summary>
		/// A show made of blocks with their shares: blocks[i] gets shares[i] %.
		/// </summary>
		public int AddShow(string name, int[] blocks, int[] shares)
		{
			Exec("INSERT INTO EMISIJE (NazivEmisije, OpisEmisije, VlasnikID) VALUES (?, ?, ?)", name, "Opis " + name, (int)UserID);
			int id = Scalar("SELECT MAX(EmisijaID) FROM EMISIJE");
			for (int i = 0; i < blocks.Length; i++)
				Exec("INSERT INTO STAVKA_EMISIJE (EmisijaID, BlokID, ZastupljenostBloka) VALUES (?, ?, ?)", id, blocks[i], shares[i]);
			return id;
		}

		/// <summary>
		/// A time plan of the show on one weekday between two dates, from one time to another
		/// (times on 1 Jan 2002, as the time-plan editor keeps them).
		/// </summary>
		public int AddPlan(int showID, DateTime firstDay, DateTime lastDay, DayOfWeek day, int fromHour, int fromMinute, int toHour, int toMinute)
		{
			Exec("INSERT INTO TERMINSKI_PLAN (EmisijaID, VlasnikID, PocetniDatum, ZavrsniDatum, PocetnoVrijeme, ZavrsnoVrijeme, Pon, Ut, Sri, Čet, Pet, Su, Ne) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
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
