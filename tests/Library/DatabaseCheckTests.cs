/*
 * Checks DatabaseCheckForm, which checks LIBRARY against the song files when it opens and lists
 * the songs whose file is missing. From that list it can delete the songs or mark them deleted.
 * AddSongs builds four songs so that each case appears once, and Open answers the completion
 * message the check shows while the form is being constructed. The first test deletes through
 * buttDelete and sees that a song used in STAVKA_SINOPSIS is kept and stays listed. The second
 * marks every listed song deleted through buttMarkDeleted.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ALTALOR.RecAndScan;
using Infragistics.Win.UltraWinGrid;
using Tests.Data;
using Xunit;

namespace Tests.Library
{
	/// <summary>
	/// Dodavanje u bazu / Provjera baze: DatabaseCheckForm lists the songs whose file is gone.
	/// </summary>
	public class DatabaseCheckTests
	{
		/// <summary>
		/// Song 1's file is there; 2 and 3 are gone, 2 is in a programme list; 4 is marked
		/// deleted already.
		/// </summary>
		private static void AddSongs(AppDatabase data)
		{
			int pop = data.AddCategory(1, "Pop");
			// Only prva gets a file on disk, so songs 2 and 3 are the ones reported missing.
			SongFiles.WriteMp3(Path.Combine(data.Music, "prva.mp3"), 40, false, null);
			data.AddSong(1, "Prva", "Ivo", 1, pop, Path.Combine(data.Music, "prva"), 200, 0);
			data.AddSong(2, "Druga", "Ana", 1, pop, Path.Combine(data.Music, "druga"), 185, 250);
			data.AddSong(3, "Treca", "Eva", 1, pop, Path.Combine(data.Music, "treca"), 90, 500);
			data.AddSong(4, "Cetvrta", "Iva", -1, pop, Path.Combine(data.Music, "cetvrta"), 60, 0);
			// Puts song 2 into a programme list, which is what keeps it from being deleted later.
			data.Execute("INSERT INTO STAVKA_SINOPSIS (SinopsisID, BlokID, PlayItemID) VALUES (1, 1, 2)");
		}

		private static DatabaseCheckForm Open()
		{
			DatabaseCheckForm form = null;
			// The check runs while the form is constructed and ends with a message box, so
			// construction happens inside Gui.Answer, which answers OK and collects the text
			// shown.
			Dialogs shown = Gui.Answer("OK", delegate { form = new DatabaseCheckForm(); });
			Assert.Equal(new object[] { "Provjera baze je završena!" }, shown.Texts.ToArray());
			Gui.Show(form);
			return form;
		}

		[Fact]
		public void CheckListsTheMissingSongsAndDeletesThoseNoProgrammeListUses()
		{
			using (AppDatabase data = new AppDatabase())
			{
				AddSongs(data);
				DatabaseCheckForm form = Open();

				UltraGrid grid = Gui.Find<UltraGrid>(form, "gridSongListCheckForDeletion");
				// Songs 2 and 3 are listed; song 1 still has its file and song 4 is already marked
				// deleted.
				Assert.Equal(2, grid.Rows.Count);
				Assert.Equal(2, grid.Rows[0].Cells["PjesmaID"].Value);
				// Song 2 was added with 185 and 250, shown as minutes:seconds.milliseconds: 185 s
				// is 03:05, followed by .250.
				Assert.Equal("03:05.250", grid.Rows[0].Cells["Trajanje"].Value);
				Assert.Equal(data.Music, grid.Rows[0].Cells["Lokacija"].Value);
				Assert.Equal(3, grid.Rows[1].Cells["PjesmaID"].Value);
				Assert.Equal("Treca", grid.Rows[1].Cells["Naziv"].Value);
				Assert.Equal("Eva", grid.Rows[1].Cells["Izvodjac"].Value);
				Assert.Equal("01:30.500", grid.Rows[1].Cells["Trajanje"].Value);

				Gui.Answer("OK", delegate { Gui.Click(form, "buttDelete"); });

				// Of the four songs only song 3 is removed, from both LIBRARY and [VALUES]; song 2
				// stays because a programme list uses it.
				Assert.Equal(3, data.Scalar("SELECT COUNT(*) FROM LIBRARY"));
				Assert.Equal(0, data.Scalar("SELECT COUNT(*) FROM LIBRARY WHERE PjesmaID = 3"));
				Assert.Equal(0, data.Scalar("SELECT COUNT(*) FROM [VALUES] WHERE PjesmaID = 3"));
				// The grid drops the deleted row and keeps song 2, and buttDelete ends up
				// disabled.
				Assert.Equal(1, grid.Rows.Count);
				Assert.Equal(2, grid.Rows[0].Cells["PjesmaID"].Value);
				Assert.False(Gui.Find<Button>(form, "buttDelete").Enabled);
				form.Close();
				form.Dispose();
			}
		}

		[Fact]
		public void StaviUObrisaneMarksEveryListedSongDeleted()
		{
			using (AppDatabase data = new AppDatabase())
			{
				AddSongs(data);
				DatabaseCheckForm form = Open();

				Gui.Answer("OK", delegate { Gui.Click(form, "buttMarkDeleted"); });

				// Marking keeps all four LIBRARY rows, but only song 1 keeps a category other than
				// -1, so songs 2 and 3 now share song 4's -1 and the grid is emptied.
				Assert.Equal(4, data.Scalar("SELECT COUNT(*) FROM LIBRARY"));
				Assert.Equal(1, data.Scalar("SELECT COUNT(*) FROM LIBRARY WHERE KategorijaID <> -1"));
				Assert.Equal(0, Gui.Find<UltraGrid>(form, "gridSongListCheckForDeletion").Rows.Count);
				form.Close();
				form.Dispose();
			}
		}
	}
}
