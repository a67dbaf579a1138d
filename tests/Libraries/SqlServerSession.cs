using System;
using System.IO;
using Mono.Data.Sqlite;

namespace Tests.Libraries
{
	/// <summary>
	/// The SQL Server session of the library code (BelveTro.Context), opened once for the test run
	/// as a program opens it: a database made from Database/sqlserver (named in
	/// BELVETRO_SQLSERVER_DB for the SqlClient stand-in), a configuration file whose "database" key
	/// holds the connection string, and the application role. Context keeps its connection and
	/// user in static fields, so every test shares this one session. The application role
	/// procedure of this database records what it is given (in APPROLE_LOG), so the tests can see
	/// that Context set it.
	/// </summary>
	internal static class SqlServerSession
	{
		public const string AppRole = "fireapp";
		public const string AppRolePassword = "tajna";

		private static string _folder;
		private static string _file;

		public static string Folder
		{
			get { Open(); return _folder; }
		}

		public static void Open()
		{
			if (_file != null)
				return;
			string folder = Path.Combine(Path.GetTempPath(), "belvetro-sqlserver-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, "FireStat.db");

			Tests.Data.TestDatabase.Make(file, Path.Combine(Tests.Data.TestDatabase.DatabaseFolder(), "sqlserver"));
			_folder = folder;
			_file = file;
			AppDomain.CurrentDomain.ProcessExit += delegate { try { Directory.Delete(folder, true); } catch (Exception) { } };

			Execute("CREATE TABLE APPROLE_LOG (RoleName TEXT, Password TEXT)");
			Execute("UPDATE PROCEDURES SET Body = 'INSERT INTO APPROLE_LOG (RoleName, Password) VALUES (@rolename, @password)' WHERE Name = 'sp_setapprole'");

			Environment.SetEnvironmentVariable(System.Data.SqlClient.SqlConnection.DatabaseSetting, file);
			string config = Path.Combine(folder, "BelveTro.cfg");
			File.WriteAllText(config, "'postavke programa\ndatabase=workstation id=STUDIO;data source=dbserver;initial catalog=FireStat;integrated security=SSPI\n");
			BelveTro.Context.ConfigFileName = config;
			BelveTro.Context.DbAppRole = AppRole;
			BelveTro.Context.DbAppRolePassword = AppRolePassword;
			BelveTro.Context.ApplicationName = "FireStat";
			// The first read opens the connection.
			System.Data.SqlClient.SqlConnection connection = BelveTro.Context.Connection;
		}

		/// <summary>
		/// Runs SQLite's SQL on the database file directly (beside the program's connection).
		/// </summary>
		public static int Execute(string sql, params object[] values)
		{
			SqliteConnection c = Raw();
			try
			{
				return Command(c, sql, values).ExecuteNonQuery();
			}
			finally
			{
				c.Close();
			}
		}

		public static object Scalar(string sql, params object[] values)
		{
			SqliteConnection c = Raw();
			try
			{
				return Command(c, sql, values).ExecuteScalar();
			}
			finally
			{
				c.Close();
			}
		}

		/// <summary>
		/// A user with a password and the keys given to the user; returns the UserID.
		/// </summary>
		public static int AddUser(string login, string password, params string[] keys)
		{
			Open();
			Execute("INSERT INTO USERS (Ime, Login, Lozinka) VALUES (@p0, @p0, @p1)", login, password);
			int userID = Convert.ToInt32(Scalar("SELECT UserID FROM USERS WHERE Login = @p0", login));
			foreach (string key in keys)
			{
				Execute("INSERT OR IGNORE INTO KLJUCEVI (Naziv, Opis) VALUES (@p0, @p0)", key);
				Execute("INSERT INTO KORISNIK_KLJUCEVI (UserID, KljucID) SELECT @p0, KljucID FROM KLJUCEVI WHERE Naziv = @p1", userID, key);
			}
			return userID;
		}

		private static SqliteConnection Raw()
		{
			if (_file == null)
				Open();
			SqliteConnection c = new SqliteConnection("Data Source=" + _file + ";Version=3;Default Timeout=30");
			c.Open();
			return c;
		}

		private static SqliteCommand Command(SqliteConnection c, string sql, object[] values)
		{
			SqliteCommand cmd = new SqliteCommand(sql, c);
			for (int i = 0; i < values.Length; i++)
				cmd.Parameters.Add(new SqliteParameter("@p" + i, values[i]));
			return cmd;
		}
	}
}
