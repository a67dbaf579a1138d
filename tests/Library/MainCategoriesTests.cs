/*
 * Checks MainCategoriesForm, which edits the KATEGORIJA table and saves on buttOK. A rename is
 * checked in three places: KATEGORIJA, the BASE_VALUES row whose ID AddCategory returned, and the
 * category written into each song's .ime.xml. A song whose XML cannot be written is put into
 * CHANGED_SONGS_LIST instead. Further tests add a category through the grid's new row, refuse a
 * rename to another category's name with a message and a rolled-back cell, and delete only a
 * category that no song uses.
 */
extern alias sysdata;
using System;
using sysdata::System.Data;
using System.IO;
using ALTALOR.RecAndScan;
using BelveTro.XmlIme;
using Infragistics.Win.UltraWinGrid;
using Tests.Data;
using Xunit;

namespace Tests.Library
{
	/// <summary>
	/// Glavne kategorije: MainCategoriesForm edits KATEGORIJA; a rename reaches the category's
	/// value of attribute 9 and the .ime.xml of its songs.
	/// </summary>
	public class MainCategoriesTests
	{
		[Fact]
		public void RenameReachesTheAttributeValueAndTheSongsXml()
		{
			using (AppDatabase data = new AppDatabase())
			{
				int pop = data.AddCategory(1, "Pop");
				data.AddCategory(2, "Rock");
				string song = Path.Combine(data.Music, "prva.mp3");
				// The mp3 gets an .ime.xml with category Pop, which the rename later rewrites.
				SongFiles.WriteSong(song, "Prva", "Ivo", "Pop");
				data.AddSong(1, "Prva", "Ivo", 1, pop, Path.Combine(data.Music, "prva"), 1, 0);

				MainCategoriesForm form = new MainCategoriesForm();
				Gui.Show(form);
				UltraGrid grid = Gui.Find<UltraGrid>(form, "gridCategories");
				Assert.Equal("Pop", grid.Rows[0].Cells["Naziv"].Value);
				grid.Rows[0].Cells["Naziv"].Value = "Pop rock";
				// buttOK saves the edited grid.
				Gui.Click(form, "buttOK");

				Assert.Equal("Pop rock", data.Value("SELECT Naziv FROM KATEGORIJA WHERE KategorijaID = 1"));
				Assert.Equal("Rock", data.Value("SELECT Naziv FROM KATEGORIJA WHERE KategorijaID = 2"));
				Assert.Equal("Pop rock", data.Value("SELECT TextVal FROM BASE_VALUES WHERE BaseValueID = ?", pop));
				// An empty CHANGED_SONGS_LIST shows that the XML was written directly rather than
				// left for later.
				Assert.Equal(0, data.Scalar("SELECT COUNT(*) FROM CHANGED_SONGS_LIST"));
				SongInfo written = new SongInfoXmlReader().ReadFromFile(FileNameManipulation.ChangeExtensionToImeXML(song));
				// Only the category changes; the title written by WriteSong stays.
				Assert.Equal("Pop rock", written.Category);
				Assert.Equal("Prva", written.Title);
				form.Dispose();
			}
		}

		[Fact]
		public void ASongWhoseXmlCannotBeWrittenStaysListedForUpdate()
		{
			using (AppDatabase data = new AppDatabase())
			{
				int pop = data.AddCategory(1, "Pop");
				// AddSongWithFile returns the song's file path, which is used below to find where
				// its XML would go.
				string song = data.AddSongWithFile(1, "Prva", "Ivo", 1, pop);
				// A folder where the song's XML file would go.
				Directory.CreateDirectory(FileNameManipulation.ChangeExtensionToImeXML(song));

				MainCategoriesForm form = new MainCategoriesForm();
				Gui.Show(form);
				Gui.Find<UltraGrid>(form, "gridCategories").Rows[0].Cells["Naziv"].Value = "Pop rock";
				Gui.Click(form, "buttOK");

				Assert.Equal("Pop rock", data.Value("SELECT Naziv FROM KATEGORIJA WHERE KategorijaID = 1"));
				// The category is still renamed, and the song whose XML could not be written is
				// recorded by its PjesmaID for a later update.
				Assert.Equal(1, data.Scalar("SELECT COUNT(*) FROM CHANGED_SONGS_LIST WHERE PjesmaID = 1"));
				form.Dispose();
			}
		}

		[Fact]
		public void ACategoryTypedInTheNewRowIsAdded()
		{
			using (AppDatabase data = new AppDatabase())
			{
				data.AddCategory(1, "Pop");

				MainCategoriesForm form = new MainCategoriesForm();
				Gui.Show(form);
				UltraGrid grid = Gui.Find<UltraGrid>(form, "gridCategories");
				// As the user types a name in the grid's new row and goes on to OK.
				int naziv = 0;
				// The grid is cast to DataGridView so the column bound to Naziv is found by its
				// DataPropertyName rather than by position.
				while (((System.Windows.Forms.DataGridView)grid).Columns[naziv].DataPropertyName != "Naziv")
					naziv++;
				// Row 1 is the new row below the single existing category.
				grid.CurrentCell = grid[naziv, 1];
				grid.BeginEdit(true);
				grid.EditingControl.Text = "Jazz";
				grid.EndEdit();
				// OnLeave is protected, so it is raised through reflection to end the grid's
				// editing before buttOK is clicked.
				typeof(System.Windows.Forms.Control).GetMethod("OnLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
				Gui.Click(form, "buttOK");

				DataTable categories = data.Select("SELECT Naziv FROM KATEGORIJA ORDER BY KategorijaID");
				Assert.Equal(2, categories.Rows.Count);
				// Ordered by ID, Jazz comes after Pop, so it received the higher ID.
				Assert.Equal("Jazz", categories.Rows[1][0]);
				form.Dispose();
			}
		}

		[Fact]
		public void RenameToAnotherCategorysValueIsRefused()
		{
			using (AppDatabase data = new AppDatabase())
			{
				int pop = data.AddCategory(1, "Pop");
				data.AddCategory(2, "Rock");

				MainCategoriesForm form = new MainCategoriesForm();
				Gui.Show(form);
				UltraGrid grid = Gui.Find<UltraGrid>(form, "gridCategories");
				// Renames Pop to the name of the existing Rock category.
				grid.Rows[0].Cells["Naziv"].Value = "Rock";
				Dialogs shown = Gui.Answer("OK", delegate { Gui.Click(form, "buttOK"); });

				// One message names the clash, and the cell, KATEGORIJA and BASE_VALUES all keep
				// Pop.
				Assert.Equal(1, shown.Texts.Count);
				Assert.Contains("'Rock' vec postoji", (string)shown.Texts[0]);
				Assert.Equal("Pop", grid.Rows[0].Cells["Naziv"].Value);
				Assert.Equal("Pop", data.Value("SELECT Naziv FROM KATEGORIJA WHERE KategorijaID = 1"));
				Assert.Equal("Pop", data.Value("SELECT TextVal FROM BASE_VALUES WHERE BaseValueID = ?", pop));
				form.Close();
				form.Dispose();
			}
		}

		[Fact]
		public void OnlyACategoryNoSongUsesCanBeDeleted()
		{
			using (AppDatabase data = new AppDatabase())
			{
				int pop = data.AddCategory(1, "Pop");
				data.AddCategory(2, "Rock");
				data.AddSong(1, "Prva", "Ivo", 1, pop, Path.Combine(data.Music, "prva"), 1, 0);

				MainCategoriesForm form = new MainCategoriesForm();
				Gui.Show(form);
				UltraGrid grid = Gui.Find<UltraGrid>(form, "gridCategories");
				Gui.Pick(grid, 0);
				// Pop is used by song 1, so erasing row 0 leaves both categories in the form's
				// data set.
				Gui.Click(form, "buttErase");
				// Select() with no arguments leaves out rows marked deleted, so a count of 2 means
				// nothing was removed.
				Assert.Equal(2, ((DataSetCategories)grid.DataSource).KATEGORIJA.Select().Length);
				Gui.Pick(grid, 1);
				// Rock has no songs, so it is removed, and OK then saves the deletion.
				Gui.Click(form, "buttErase");
				Gui.Click(form, "buttOK");

				DataTable categories = data.Select("SELECT KategorijaID, Naziv FROM KATEGORIJA");
				Assert.Equal(1, categories.Rows.Count);
				// Only Pop, with ID 1, remains.
				Assert.Equal(new object[] { 1, "Pop" }, categories.Rows[0].ItemArray);
				form.Dispose();
			}
		}
	}
}
