/*
 * Checks ScanForm, which reads the songs of a watched folder into LIBRARY and lists every file it
 * found with its error. Scan builds the form with one-entry lists for a single folder and answers
 * the completion message. AddFolder stores a watched folder and returns its ID, and RowOf finds a
 * grid row by file name; both are also used by other library tests. The first test sees the songs
 * with song info inserted and the bare mp3 listed as 'Nema podataka'. The second sees a song of
 * the wrong category refused, fixed through buttEdit and inserted by buttRescan, then Escape
 * closing the form.
 */
extern alias sysdata;
using System;
using sysdata::System.Data;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ALTALOR.RecAndScan;
using Infragistics.Win.UltraWinGrid;
using Tests.Data;
using Xunit;

namespace Tests.Library
{
	/// <summary>
	/// Dodavanje u bazu / Skeniraj: ScanForm reads a watched folder into LIBRARY.
	/// </summary>
	public class ScanTests
	{
		[Fact]
		public void ScanInsertsTheSongsWithSongInfoAndListsTheOneWithout()
		{
			using (AppDatabase data = new AppDatabase())
			{
				data.AddCategory(1, "Pop");
				int folderID = AddFolder(data, 1, data.Music);
				SongFiles.WriteSong(Path.Combine(data.Music, "prva.mp3"), "Prva", "Ivo", "Pop");
				SongFiles.WriteSong(Path.Combine(data.Music, "druga.mp3"), "Druga", "Ana", "Pop");
				// A bare mp3 with no song info, which the scan lists but does not insert.
				SongFiles.WriteMp3(Path.Combine(data.Music, "treca.mp3"), 40, false, null);

				ScanForm form = Scan(data.Music, "Pop", folderID);

				DataTable songs = data.Select("SELECT Naziv, Autor, KategorijaID, FileName FROM LIBRARY ORDER BY Naziv");
				Assert.Equal(2, songs.Rows.Count);
				// FileName is stored as the name without folder or extension: druga.mp3 becomes
				// druga.
				Assert.Equal(new object[] { "Druga", "Ana", 1, "druga" }, songs.Rows[0].ItemArray);
				Assert.Equal(new object[] { "Prva", "Ivo", 1, "prva" }, songs.Rows[1].ItemArray);

				UltraGrid grid = Gui.Find<UltraGrid>(form, "gridSongListScan");
				Assert.Equal(3, grid.Rows.Count);
				Assert.Equal("Nema podataka", RowOf(grid, "treca.mp3").Cells["Pogreska"].Value);
				// A file that was inserted has an empty error cell, not null.
				Assert.Equal("", RowOf(grid, "prva.mp3").Cells["Pogreska"].Value);
				// The scan sets the folder's LastScanDate.
				Assert.NotEqual(DBNull.Value, data.Value("SELECT LastScanDate FROM DIRECTORIES WHERE DirectoryID = ?", folderID));
				form.Dispose();
			}
		}

		[Fact]
		public void SongOfAnotherCategoryIsInsertedOnceFixedAndRescanned()
		{
			using (AppDatabase data = new AppDatabase())
			{
				data.AddCategory(1, "Pop");
				data.AddCategory(2, "Rock");
				int folderID = AddFolder(data, 1, data.Music);
				SongFiles.WriteSong(Path.Combine(data.Music, "rock.mp3"), "Rock", "Ivo", "Rock");

				ScanForm form = Scan(data.Music, "Pop", folderID);

				// The folder's category is Pop but the song's is Rock, so nothing is inserted.
				Assert.Equal(0, data.Scalar("SELECT COUNT(*) FROM LIBRARY"));
				UltraGrid grid = Gui.Find<UltraGrid>(form, "gridSongListScan");
				Assert.Equal("Kriva kategorija", RowOf(grid, "rock.mp3").Cells["Pogreska"].Value);
				// buttRescan is disabled while no listed row has been fixed.
				Assert.False(Gui.Find<Button>(form, "buttRescan").Enabled);

				// Uredi: the song gets the folder's category, which makes the row fixed.
				Gui.Pick(grid, RowOf(grid, "rock.mp3").Index);
				Gui.Run(delegate { Gui.Click(form, "buttEdit"); }, new string[0], delegate(Form dialog)
				{
					Gui.Find<ComboBox>(dialog, "comboKategorija").Text = "Pop";
					Gui.Click(dialog, "buttSave");
				});
				// The rescan ends with the same completion message as the first scan.
				Dialogs rescan = Gui.Answer("OK", delegate { Gui.Click(form, "buttRescan"); });

				Assert.Equal(new object[] { "Dodavanje u bazu je završeno!" }, rescan.Texts.ToArray());
				// The song keeps its title, Rock, but is stored under category 1, Pop.
				Assert.Equal("Rock", data.Value("SELECT Naziv FROM LIBRARY WHERE KategorijaID = 1"));
				// Escape, sent through the protected OnKeyDown, closes the form and disposes it.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.Escape) });
				Assert.True(form.IsDisposed);
			}
		}

		internal static int AddFolder(AppDatabase data, int categoryID, string folder)
		{
			data.Execute("INSERT INTO DIRECTORIES (KategorijaID, DirectoryName, Recursive) VALUES (?, ?, ?)", categoryID, folder, false);
			// MAX(DirectoryID) is taken as the new row's ID, which holds while folders are added
			// one at a time to a fresh database.
			return data.Scalar("SELECT MAX(DirectoryID) FROM DIRECTORIES");
		}

		/// <summary>
		/// A scan of one never scanned folder, as InsertIntoDatabaseForm starts it; the scan runs
		/// once the window is shown and ends with a message box, which is answered here.
		/// </summary>
		private static ScanForm Scan(string folder, string category, int folderID)
		{
			// Entries at the same index of the five lists describe one folder: path, recursive
			// flag, category name, last scan time and ID.
			ScanForm form = new ScanForm(new ArrayList(new object[] { folder }), new ArrayList(new object[] { false }),
				new ArrayList(new object[] { category }), new ArrayList(new object[] { DateTime.MinValue }), new ArrayList(new object[] { folderID }));
			// Show starts the scan, and DoEvents lets it run until its message box, which
			// Gui.Answer answers.
			Dialogs shown = Gui.Answer("OK", delegate { form.Show(); Application.DoEvents(); });
			Assert.Equal(new object[] { "Dodavanje u bazu je završeno!" }, shown.Texts.ToArray());
			return form;
		}

		internal static UltraGridRow RowOf(UltraGrid grid, string file)
		{
			foreach (UltraGridRow row in grid.Rows)
			{
				if (Path.GetFileName((string)row.Cells["FileName"].Value) == file)
					return row;
			}
			// Throws instead of returning null, so a missing file fails the test with that file's
			// name.
			throw new Exception("no row for " + file);
		}
	}
}
