/*
 * Drives SongErrorsForm against a fresh AppDatabase and checks the SONG_ERRORS and IMPORTED_LOGS
 * rows it leaves and what its grid shows. The import tests write log files with WriteLog, put the
 * folder into the text box, click import and read the tables back. The resolve test skips the
 * import: it inserts errors directly and walks the three filter views.
 */
extern alias sysdata;
using System;
using sysdata::System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ALTALOR.SongErrorReporting;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Tests.Data;
using Xunit;

namespace Tests.Library
{
	/// <summary>
	/// Pregled pogrešaka: SongErrorsForm imports the on-air logs' error reports (LogImport in
	/// its Jet mode) and works through them. Log lines are dated before 1 February 2006.
	/// </summary>
	public class SongErrorsTests
	{
		// The on-air program's line: time, function, channel (500: an error report), status (the
		// error type), "reporting user","description","path".
		// The path is the song's file as the library keeps it on this machine, without extension.
		private const string MarkersLine = "2006-01-15 10:00:00,100,500,502,\"Ivo\",\"Nema markera\",\"/srv/glazba/pop/prva\"";
		/// <summary>
		/// Status 503 with a path that no library song matches, so the import is expected to store
		/// SongID -1 for it.
		/// </summary>
		private const string DataLine = "2006-01-15 11:30:00,100,500,503,\"Ana\",\"Krivi izvodjac\",\"/srv/glazba/nepoznata\"";
		/// <summary>
		/// Channel 201, not 500, so this line is expected to stay out of SONG_ERRORS: three lines
		/// give two rows.
		/// </summary>
		private const string PlayLine = "2006-01-15 10:00:05,100,201,200,\"Prva\",\"Ivo\",\"/srv/glazba/pop/prva\"";

		[Fact]
		public void ImportListsTheReportedErrorsWithTheirSongs()
		{
			using (AppDatabase data = new AppDatabase())
			{
				data.AddCategory(1, "Pop");
				// Directory 'srv/glazba/pop' and FileName 'prva' together match the path in
				// MarkersLine, and the assertions below expect that report to resolve to SongID 7.
				data.Execute("INSERT INTO LIBRARY (PjesmaID, Naziv, Autor, KategorijaID, ServerPath, Directory, FileName) VALUES (7, 'Prva', 'Ivo', 1, '', 'srv/glazba/pop', 'prva')");
				string logs = Path.Combine(data.Folder, "logovi");
				Directory.CreateDirectory(logs);
				WriteLog(Path.Combine(logs, "on20060115.log"), MarkersLine, PlayLine, DataLine);

				SongErrorsForm form = new SongErrorsForm();
				Gui.Show(form);
				Gui.Find<UltraTextEditor>(form, "txtLogDir").Text = logs;
				Gui.Click(form, "btnImport");

				DataTable errors = data.Select("SELECT ErrorType, ErrorDescription, SongID, ReportUser, ReportTime FROM SONG_ERRORS ORDER BY ReportTime");
				Assert.Equal(2, errors.Rows.Count);
				Assert.Equal(new object[] { 502, "Nema markera", 7, "Ivo", new DateTime(2006, 1, 15, 10, 0, 0) }, errors.Rows[0].ItemArray);
				// Status becomes ErrorType, the quoted user and description fill ReportUser and
				// ErrorDescription, and the line's time becomes ReportTime.
				Assert.Equal(new object[] { 503, "Krivi izvodjac", -1, "Ana", new DateTime(2006, 1, 15, 11, 30, 0) }, errors.Rows[1].ItemArray);

				// Neriješeni, newest first, with the error's name and the song.
				UltraGrid grid = Gui.Find<UltraGrid>(form, "ultraGrid1");
				Assert.Equal(2, grid.Rows.Count);
				// Row 0 is the 11:30 report with status 503; its SongID -1 leaves the Song cell
				// empty.
				Assert.Equal("Podaci", grid.Rows[0].Cells["Error"].Value);
				Assert.Equal("", grid.Rows[0].Cells["Song"].Value);
				Assert.Equal("Markeri", grid.Rows[1].Cells["Error"].Value);
				// The Song cell joins Autor and Naziv of library row 7.
				Assert.Equal("Ivo - Prva", grid.Rows[1].Cells["Song"].Value);

				// The folder is kept for the next time.
				form.Close();
				form.Dispose();
				// A fresh instance shows the folder was stored outside the first form, not only
				// left in its box.
				form = new SongErrorsForm();
				Gui.Show(form);
				Assert.Equal(logs, Gui.Find<UltraTextEditor>(form, "txtLogDir").Text);
				form.Close();
				form.Dispose();
			}
		}

		[Fact]
		public void ImportSkipsAnUnchangedLogAndReadsOnlyWhatAGrownLogAdded()
		{
			using (AppDatabase data = new AppDatabase())
			{
				string logs = Path.Combine(data.Folder, "logovi");
				Directory.CreateDirectory(logs);
				string log = Path.Combine(logs, "on20060115.log");
				// A single error line, so the repeated import below has something it could import
				// twice.
				WriteLog(log, MarkersLine);

				SongErrorsForm form = new SongErrorsForm();
				Gui.Show(form);
				Gui.Find<UltraTextEditor>(form, "txtLogDir").Text = logs;
				Gui.Click(form, "btnImport");
				Gui.Click(form, "btnImport");
				// The second click on the unchanged file adds nothing.
				Assert.Equal(1, data.Scalar("SELECT COUNT(*) FROM SONG_ERRORS"));

				// Same encoding and line ending as WriteLog, so the file only grows and its
				// earlier bytes stay as they were.
				File.AppendAllText(log, DataLine + "\r\n", Encoding.Default);
				Gui.Click(form, "btnImport");

				DataTable errors = data.Select("SELECT ErrorType FROM SONG_ERRORS ORDER BY SongErrorID");
				Assert.Equal(2, errors.Rows.Count);
				// Only the appended 503 line is new; reading the whole file again would have
				// duplicated the 502 row and given three rows.
				Assert.Equal(503, errors.Rows[1][0]);
				// The recorded size equals the file's byte length after the last import.
				Assert.Equal((int)new FileInfo(log).Length, data.Scalar("SELECT LogFileSize FROM IMPORTED_LOGS"));
				form.Close();
				form.Dispose();
			}
		}

		[Fact]
		public void ResolvedErrorMovesToRijeseniWithTheUserWhoResolvedIt()
		{
			using (AppDatabase data = new AppDatabase())
			{
				data.Execute("INSERT INTO SONG_ERRORS (ErrorType, ErrorDescription, SongID, ReportUser, ReportTime) VALUES (501, 'Krcanje', -1, 'Ivo', ?)", new DateTime(2006, 1, 10));
				data.Execute("INSERT INTO SONG_ERRORS (ErrorType, ErrorDescription, SongID, ReportUser, ReportTime) VALUES (502, 'Bez markera', -1, 'Ivo', ?)", new DateTime(2006, 1, 11));

				SongErrorsForm form = new SongErrorsForm();
				Gui.Show(form);
				UltraGrid grid = Gui.Find<UltraGrid>(form, "ultraGrid1");
				Assert.Equal(2, grid.Rows.Count);
				// Rows come newest first, so index 1 is the 10 January 'Krcanje' error that gets
				// resolved.
				Gui.Pick(grid, 1);
				Gui.Click(form, "btnComplete");

				Assert.Equal(1, grid.Rows.Count);
				Assert.Equal("Bez markera", grid.Rows[0].Cells["ErrorDescription"].Value);
				UltraOptionSet filter = Gui.Find<UltraOptionSet>(form, "ultraOptionSetFilter");
				// Index 1 shows resolved errors and index 2 all of them; DoEvents lets the grid
				// refill before its rows are counted.
				filter.CheckedIndex = 1;
				Application.DoEvents();
				Assert.Equal(1, grid.Rows.Count);
				Assert.Equal("Krcanje", grid.Rows[0].Cells["ErrorDescription"].Value);
				Assert.Equal(data.UserName, grid.Rows[0].Cells["ResolveUserName"].Value);
				filter.CheckedIndex = 2;
				Application.DoEvents();
				Assert.Equal(2, grid.Rows.Count);
				// The resolver is stored as the logged-in user's ID, the same user whose name the
				// resolved view showed.
				Assert.Equal((int)data.UserID, data.Scalar("SELECT ResolveUserID FROM SONG_ERRORS WHERE ErrorType = 501"));
				form.Close();
				form.Dispose();
			}
		}

		private static void WriteLog(string path, params string[] lines)
		{
			// Lines are joined with CRLF and end with one, so a later append starts on a new line.
			File.WriteAllText(path, String.Join("\r\n", lines) + "\r\n", Encoding.Default);
		}
	}
}
