extern alias sysdata;
using System;
using sysdata::System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace Tests.Data
{
	/// <summary>
	/// A database made from the shipped Database/*.sql by Database/create-db.sh, in a folder of
	/// its own, with an open connection to it. Dispose closes it and removes the folder.
	/// </summary>
	public class TestDatabase: IDisposable
	{
		readonly string _folder;
		public OleDbConnection Connection;

		public TestDatabase() : this(true)
		{
		}

		/// <summary>
		/// The database file is BelveTro.mdb in the folder; open: a connection of its own.
		/// </summary>
		protected TestDatabase(bool open)
		{
			_folder = Path.Combine(Path.GetTempPath(), "belvetro-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_folder);
			Make(PathOf("BelveTro.mdb"), DatabaseFolder());
			if (open)
			{
				Connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + PathOf("BelveTro.mdb") + ";Mode=Share Deny None");
				Connection.Open();
			}
		}

		/// <summary>
		/// A database file made from the .sql files of a folder (create-db.sh).
		/// </summary>
		internal static void Make(string file, string sqlFolder)
		{
			ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + Path.Combine(DatabaseFolder(), "create-db.sh") + "\" \"" + file + "\" \"" + sqlFolder + "\"");
			start.UseShellExecute = false;
			start.RedirectStandardError = true;
			Process process = Process.Start(start);
			string errors = process.StandardError.ReadToEnd();
			process.WaitForExit();
			if(process.ExitCode != 0)
				throw new Exception("create-db.sh failed: " + errors);
		}

		/// <summary>
		/// A path in the database's folder.
		/// </summary>
		public string PathOf(string name)
		{
			return Path.Combine(_folder, name);
		}

		/// <summary>
		/// Runs SQL with positional ? parameters.
		/// </summary>
		public int Execute(string sql, params object[] values)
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

		public virtual void Dispose()
		{
			Connection.Close();
			Directory.Delete(_folder, true);
		}

		/// <summary>
		/// The repository's Database folder.
		/// </summary>
		internal static string DatabaseFolder()
		{
			return Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(ThisFile()))), "Database");
		}

		/// <summary>
		/// This source file's place (tests/Data).
		/// </summary>
		private static string ThisFile([CallerFilePath] string source = "")
		{
			return source;
		}
	}
}
