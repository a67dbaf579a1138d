using System;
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
		public readonly OleDbConnection Connection;

		public TestDatabase()
		{
			_folder = Path.Combine(Path.GetTempPath(), "belvetro-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_folder);
			string database = Path.Combine(_folder, "BelveTro.mdb");

			ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + Path.Combine(DatabaseFolder(), "create-db.sh") + "\" \"" + database + "\"");
			start.UseShellExecute = false;
			start.RedirectStandardError = true;
			Process process = Process.Start(start);
			string errors = process.StandardError.ReadToEnd();
			process.WaitForExit();
			if(process.ExitCode != 0)
				throw new Exception("create-db.sh failed: " + errors);

			Connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + database + ";Mode=Share Deny None");
			Connection.Open();
		}

		/// <summary>
		/// A path in the database's folder.
		/// </summary>
		public string PathOf(string name)
		{
			return Path.Combine(_folder, name);
		}

		public int Execute(string sql)
		{
			return new OleDbCommand(sql, Connection).ExecuteNonQuery();
		}

		public object Scalar(string sql)
		{
			return new OleDbCommand(sql, Connection).ExecuteScalar();
		}

		public void Dispose()
		{
			Connection.Close();
			Directory.Delete(_folder, true);
		}

		/// <summary>
		/// The repository's Database folder, found from this source file's place (tests/Data).
		/// </summary>
		static string DatabaseFolder([CallerFilePath] string source = "")
		{
			return Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(source))), "Database");
		}
	}
}
