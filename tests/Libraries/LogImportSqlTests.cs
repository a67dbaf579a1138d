/*
 * Checks LogImport against SQL Server, giving each test its own log folder and company ID so the
 * rows it reads back are its own. Line writes one log line, and Plays reads a company's plays
 * back, joined with their songs, as one string, so each test can state the whole expected result.
 * The tests cover a first import, skipping and resuming a file, rollback after a failed step, an
 * abort from the progress event, and how ImportDataAdaptersSql hands its transaction to each
 * command.
 */
extern alias sysdata;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using BelveTro;
using LogImporter;
using sysdata::System.Data.Common;
using Xunit;

namespace Tests.Libraries
{
	/// <summary>
	/// The on-air log import in its SQL Server mode: the plays of each channel (Start to the next
	/// Start, Stop or End) go through log_InsertLine and log_NormalizeLog into log_SONGS and
	/// log_PLAYS, each file in a transaction of its own, and the file's size is recorded so that
	/// the next run skips it or reads only what was added. The plays are dated before 2006-02-01
	/// (later ones are left out by LogImport).
	/// </summary>
	public class LogImportSqlTests
	{
		private static string Line(string time, int channel, int status, string title, string performer, string path)
		{
			// The fields are the time, a fixed 100, 200 plus the channel, the status, and the
			// quoted title, performer and path. Channel 1 with status 200 gives
			// "...,100,201,200,\"Prva\",...".
			return time + ",100," + (200 + channel) + "," + status + ",\"" + title + "\",\"" + performer + "\",\"" + path + "\"";
		}

		private static string NewLogFolder(string name)
		{
			string folder = Path.Combine(SqlServerSession.Folder, name);
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// Builds one "title|performer|path|time|duration|path type;" entry per play, in time
		/// order, with an empty path type where PathTypeID is null.
		/// </summary>
		private static string Plays(int companyID)
		{
			StringBuilder s = new StringBuilder();
			SqlCommand cmd = new SqlCommand("SELECT log_SONGS.SongTitle, log_SONGS.Performer, log_SONGS.SongPath, log_PLAYS.PlaybackTime, log_PLAYS.Trajanje, log_SONGS.PathTypeID " +
				"FROM log_PLAYS INNER JOIN log_SONGS ON log_PLAYS.SongID = log_SONGS.SongID WHERE log_PLAYS.CompanyID = @CompanyID ORDER BY log_PLAYS.PlaybackTime", Context.Connection, null);
			cmd.Parameters.AddWithValue("@CompanyID", companyID);
			DbDataReader r = cmd.ExecuteReader();
			while (r.Read())
			{
				s.Append(r.GetString(0) + "|" + r.GetString(1) + "|" + r.GetString(2) + "|" + r.GetDateTime(3).ToString("yyyy-MM-dd HH:mm:ss") + "|"
					+ r.GetInt32(4) + "|" + (r.IsDBNull(5) ? "" : r.GetInt32(5).ToString()) + ";");
			}
			// Closing the reader frees the shared connection for the next command.
			r.Close();
			return s.ToString();
		}

		[Fact]
		public void APlayLogIsImportedIntoThePlaysOfTheCompany()
		{
			SqlServerSession.Open();
			// Registers a path prefix, so the songs under \\server\glazba\ get path type 1 in the
			// expected text, while the jingle on C: gets none.
			SqlServerSession.Execute("INSERT INTO log_PATH_TYPES (PathPrefix, Naziv) VALUES (@p0, 'glazba')", @"\\server\glazba\");
			string folder = NewLogFolder("logovi7");
			string log = Path.Combine(folder, "studio.log");
			// The line "kratka linija" is too short to be a play; it is left out without failing
			// the import.
			File.WriteAllLines(log, new string[] {
				Line("2006-01-15 10:00:00", 1, 200, "Prva", "Grupa A", @"\\server\glazba\prva.mp3"),
				Line("2006-01-15 10:01:00", 2, 200, "Džingl", "", @"C:\dzinglovi\dzingl.wav"),
				"kratka linija",
				Line("2006-01-15 10:02:00", 2, 201, "Džingl", "", @"C:\dzinglovi\dzingl.wav"),
				Line("2006-01-15 10:03:30", 1, 200, "Druga", "Grupa B", @"\\server\glazba\druga.mp3"),
				Line("2006-01-15 10:05:00", 1, 202, "Druga", "Grupa B", @"\\server\glazba\druga.mp3") });
			int size = (int)new FileInfo(log).Length;

			LogImport import = new LogImport(Context.Connection);
			import.LogDirectory = folder;
			import.CompanyID = 7;
			ArrayList progress = new ArrayList();
			import.OnProgresEvent += delegate(LogImport.ProgresEventArgs args) { progress.Add(args.CurrentOperation + ":" + args.Current + "/" + args.Total); };

			// Before the import, GetLogsSize counts the whole new file; after it, the result is 0.
			Assert.Equal(size, import.GetLogsSize());
			Assert.True(import.StartImport(LogImport.ImportMode.ImportPlayEvents));

			// A play lasts, in milliseconds, until the next event on its channel. Prva runs from
			// 10:00:00 to Druga's start at 10:03:30, giving 210000; the jingle runs from 10:01 to
			// 10:02, giving 60000; Druga runs from 10:03:30 to 10:05, giving 90000.
			Assert.Equal(
				@"Prva|Grupa A|\\server\glazba\prva.mp3|2006-01-15 10:00:00|210000|1;" +
				@"Džingl||C:\dzinglovi\dzingl.wav|2006-01-15 10:01:00|60000|;" +
				@"Druga|Grupa B|\\server\glazba\druga.mp3|2006-01-15 10:03:30|90000|1;", Plays(7));
			// No log_PLAYLOG rows are left for the company, and log_IMPORTED_LOGS holds the file's
			// size.
			Assert.Equal(0L, SqlServerSession.Scalar("SELECT COUNT(*) FROM log_PLAYLOG WHERE CompanyID = 7"));
			Assert.Equal((long)size, Convert.ToInt64(SqlServerSession.Scalar("SELECT LogFileSize FROM log_IMPORTED_LOGS WHERE CompanyID = 7")));
			// The last progress report is Normalizing_Log, with current and total both equal to
			// the file size.
			Assert.Equal("Normalizing_Log:" + size + "/" + size, progress[progress.Count - 1]);
			Assert.Equal(0, import.GetLogsSize());
		}

		[Fact]
		public void AnImportedLogIsSkippedUntilItGrowsAndThenOnlyTheNewLinesAreRead()
		{
			SqlServerSession.Open();
			string folder = NewLogFolder("logovi8");
			string log = Path.Combine(folder, "studio.log");
			File.WriteAllLines(log, new string[] {
				Line("2006-01-20 08:00:00", 1, 200, "Jutro", "Zbor", @"C:\glazba\jutro.mp3"),
				Line("2006-01-20 08:04:00", 1, 201, "Jutro", "Zbor", @"C:\glazba\jutro.mp3") });
			LogImport import = new LogImport(Context.Connection);
			import.LogDirectory = folder;
			import.CompanyID = 8;
			Assert.True(import.StartImport(LogImport.ImportMode.ImportPlayEvents));

			LogImport again = new LogImport(Context.Connection);
			again.LogDirectory = folder;
			again.CompanyID = 8;
			// The recorded size matches the file, so a second run finds nothing to read and adds
			// no plays, yet still returns true.
			Assert.Equal(0, again.GetLogsSize());
			Assert.True(again.StartImport(LogImport.ImportMode.ImportPlayEvents));
			// 08:00 to 08:04 gives 240000.
			Assert.Equal(@"Jutro|Zbor|C:\glazba\jutro.mp3|2006-01-20 08:00:00|240000|;", Plays(8));

			File.AppendAllText(log, Line("2006-01-20 09:00:00", 3, 200, "Podne", "Solist", @"C:\glazba\podne.mp3") + "\r\n"
				+ Line("2006-01-20 09:02:30", 3, 202, "Podne", "Solist", @"C:\glazba\podne.mp3") + "\r\n");
			LogImport next = new LogImport(Context.Connection);
			next.LogDirectory = folder;
			next.CompanyID = 8;
			// After the file grows, GetLogsSize reports its whole length, but only the appended
			// channel 3 lines become plays. 09:00 to 09:02:30 gives 150000, and Jutro is not
			// repeated.
			Assert.Equal((int)new FileInfo(log).Length, next.GetLogsSize());
			Assert.True(next.StartImport(LogImport.ImportMode.ImportPlayEvents));

			Assert.Equal(@"Jutro|Zbor|C:\glazba\jutro.mp3|2006-01-20 08:00:00|240000|;" +
				@"Podne|Solist|C:\glazba\podne.mp3|2006-01-20 09:00:00|150000|;", Plays(8));
			// The file keeps a single row in log_IMPORTED_LOGS, updated to the new size.
			Assert.Equal(1L, SqlServerSession.Scalar("SELECT COUNT(*) FROM log_IMPORTED_LOGS WHERE CompanyID = 8"));
			Assert.Equal(new FileInfo(log).Length, Convert.ToInt64(SqlServerSession.Scalar("SELECT LogFileSize FROM log_IMPORTED_LOGS WHERE CompanyID = 8")));
		}

		[Fact]
		public void AFileThatFailsIsRolledBackAndTriedAgainNextTime()
		{
			SqlServerSession.Open();
			string folder = NewLogFolder("logovi9");
			File.WriteAllLines(Path.Combine(folder, "studio.log"), new string[] {
				Line("2006-01-25 12:00:00", 1, 200, "Vijesti", "Urednik", @"C:\vijesti\12.mp3"),
				Line("2006-01-25 12:05:00", 1, 202, "Vijesti", "Urednik", @"C:\vijesti\12.mp3") });
			LogImport import = new LogImport(Context.Connection);
			import.LogDirectory = folder;
			import.CompanyID = 9;

			// Renaming the procedure's entry makes the log_NormalizeLog step fail, so StartImport
			// returns false. The finally block restores the name for the tests that follow.
			SqlServerSession.Execute("UPDATE PROCEDURES SET Name = 'log_NormalizeLog_off' WHERE Name = 'log_NormalizeLog'");
			try
			{
				Assert.False(import.StartImport(LogImport.ImportMode.ImportPlayEvents));
			}
			finally
			{
				SqlServerSession.Execute("UPDATE PROCEDURES SET Name = 'log_NormalizeLog' WHERE Name = 'log_NormalizeLog_off'");
			}
			// The file's transaction was rolled back, so no plays, log_PLAYLOG rows or size record
			// remain. The next run therefore reads the file from the start, and 12:00 to 12:05
			// gives 300000.
			Assert.Equal("", Plays(9));
			Assert.Equal(0L, SqlServerSession.Scalar("SELECT COUNT(*) FROM log_PLAYLOG WHERE CompanyID = 9"));
			Assert.Equal(0L, SqlServerSession.Scalar("SELECT COUNT(*) FROM log_IMPORTED_LOGS WHERE CompanyID = 9"));

			Assert.True(import.StartImport(LogImport.ImportMode.ImportPlayEvents));
			Assert.Equal(@"Vijesti|Urednik|C:\vijesti\12.mp3|2006-01-25 12:00:00|300000|;", Plays(9));
		}

		[Fact]
		public void AnAbortAtTheLastProgressReportKeepsWhatWasImported()
		{
			SqlServerSession.Open();
			string folder = NewLogFolder("logovi10");
			File.WriteAllLines(Path.Combine(folder, "studio.log"), new string[] {
				Line("2006-01-28 18:00:00", 2, 200, "Sport", "Urednik", @"C:\sport\18.mp3"),
				Line("2006-01-28 18:10:00", 2, 201, "Sport", "Urednik", @"C:\sport\18.mp3") });
			LogImport import = new LogImport(Context.Connection);
			import.LogDirectory = folder;
			import.CompanyID = 10;
			import.OnProgresEvent += delegate(LogImport.ProgresEventArgs args)
			{
				// Aborting during the Normalizing_Log report makes StartImport return false, yet
				// the file's play is kept: 18:00 to 18:10 gives 600000.
				if (args.CurrentOperation == LogImport.Operation.Normalizing_Log)
					import.AbortImport();
			};

			Assert.False(import.StartImport(LogImport.ImportMode.ImportPlayEvents));

			Assert.Equal(@"Sport|Urednik|C:\sport\18.mp3|2006-01-28 18:00:00|600000|;", Plays(10));
		}

		[Fact]
		public void TheAdaptersJoinTheTransactionTheyAreGiven()
		{
			SqlServerSession.Open();
			ImportDataAdaptersSql adapters = new ImportDataAdaptersSql(Context.Connection);
			SqlTransaction tran = Context.Connection.BeginTransaction();
			try
			{
				// This one assignment passes the transaction to the line and normalize commands
				// and to all four ImportedLogs commands.
				adapters.Transaction = tran;

				Assert.Same(tran, adapters.InsertLine.Transaction);
				Assert.Same(tran, adapters.NormalizeLog.Transaction);
				Assert.Same(tran, adapters.ImportedLogs.SelectCommand.Transaction);
				Assert.Same(tran, adapters.ImportedLogs.InsertCommand.Transaction);
				Assert.Same(tran, adapters.ImportedLogs.UpdateCommand.Transaction);
				Assert.Same(tran, adapters.ImportedLogs.DeleteCommand.Transaction);
			}
			finally
			{
				tran.Rollback();
			}
		}
	}
}
