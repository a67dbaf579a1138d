/*
 * Drives InsertIntoDatabaseForm against a new AppDatabase in each test, then checks both the
 * DIRECTORIES table and the rows of gridDirectories. Each test first stores its categories and
 * folders, then shows the form. It acts on the form through a button click, a dialog callback or
 * the grid's key and mouse handlers called by reflection. Each test closes and disposes the form
 * before the using block disposes the database.
 */
extern alias sysdata;
using System;
using System.Reflection;
using sysdata::System.Data;
using System.Windows.Forms;
using ALTALOR.RecAndScan;
using Infragistics.Win.UltraWinGrid;
using Tests.Data;
using Xunit;

namespace Tests.Library
{
	/// <summary>
	/// Dodavanje u bazu: the watched folders of InsertIntoDatabaseForm (DIRECTORIES).
	/// </summary>
	public class DirectoryTests
	{
		[Fact]
		public void AddedFolderIsStoredAndListedWithItsCategory()
		{
			using (AppDatabase data = new AppDatabase())
			{
				data.AddCategory(1, "Pop");
				data.AddCategory(2, "Rock");
				InsertIntoDatabaseForm form = new InsertIntoDatabaseForm();
				Gui.Show(form);

				// Clicking buttAdd opens a dialog, which is handed to the callback, and no answers
				// are given. The callback picks combo index 1, which is Rock with ID 2. The stored
				// KategorijaID of 2 then shows that the category's ID is saved, not its position
				// in the combo.
				Gui.Run(delegate { Gui.Click(form, "buttAdd"); }, new string[0], delegate(Form dialog)
				{
					Assert.IsType<DirectoryForm>(dialog);
					Gui.Find<ComboBox>(dialog, "comboKategorija").SelectedIndex = 1;
					Gui.Find<TextBox>(dialog, "txtMapa").Text = data.Music;
					Gui.Find<CheckBox>(dialog, "checkRecursive").Checked = true;
					Gui.Click(dialog, "buttOK");
				});

				// DirectoryID is read only so that the grid row can be matched to the stored row.
				DataTable folders = data.Select("SELECT DirectoryID, KategorijaID, DirectoryName, Recursive FROM DIRECTORIES");
				Assert.Equal(1, folders.Rows.Count);
				object[] folder = folders.Rows[0].ItemArray;
				// Category, path and recursive flag are compared as one array, so a failing
				// assertion shows all three values together.
				Assert.Equal(new object[] { 2, data.Music, true }, new object[] { folder[1], folder[2], folder[3] });
				UltraGrid grid = Gui.Find<UltraGrid>(form, "gridDirectories");
				Assert.Equal(1, grid.Rows.Count);
				Assert.Equal(folder[0], grid.Rows[0].Cells["DirectoryID"].Value);
				// The grid shows the category's name for the stored KategorijaID: 2 becomes Rock.
				Assert.Equal("Rock", grid.Rows[0].Cells["Kategorija"].Value);
				// Once a folder is listed, buttScanAll is expected to be enabled.
				Assert.True(Gui.Find<Button>(form, "buttScanAll").Enabled);
				form.Close();
				form.Dispose();
			}
		}

		[Fact]
		public void DeleteRemovesTheChosenFolderWhenAnEarlierOneIsNotListed()
		{
			using (AppDatabase data = new AppDatabase())
			{
				data.AddCategory(1, "Pop");
				// The first folder's category is gone, so the grid lists only the second.
				ScanTests.AddFolder(data, 5, "/glazba/stara");
				int listed = ScanTests.AddFolder(data, 1, data.Music);
				InsertIntoDatabaseForm form = new InsertIntoDatabaseForm();
				Gui.Show(form);
				UltraGrid grid = Gui.Find<UltraGrid>(form, "gridDirectories");
				Assert.Equal(1, grid.Rows.Count);
				// The only grid row is the second stored folder. Deleting it checks that the form
				// deletes by the row's own DirectoryID, not by the row's position among the stored
				// folders.
				Gui.Pick(grid, 0);

				// The delete confirmation is answered Yes.
				Gui.Answer("Yes", delegate { Gui.Click(form, "buttErase"); });

				DataTable folders = data.Select("SELECT DirectoryName FROM DIRECTORIES");
				Assert.Equal(1, folders.Rows.Count);
				// The first, unlisted folder must survive the delete.
				Assert.Equal("/glazba/stara", folders.Rows[0][0]);
				form.Close();
				form.Dispose();
			}
		}

		[Fact]
		public void WithoutTheDirectoryEditRightNeitherDeleteNorDoubleClickChangesAFolder()
		{
			using (AppDatabase data = new AppDatabase())
			{
				data.AddCategory(1, "Pop");
				ScanTests.AddFolder(data, 1, data.Music);
				// The directory_edit right is denied before the form is created.
				data.Deny("directory_edit");
				InsertIntoDatabaseForm form = new InsertIntoDatabaseForm();
				Gui.Show(form);
				UltraGrid grid = Gui.Find<UltraGrid>(form, "gridDirectories");
				Gui.Pick(grid, 0);

				// Neither asks a question nor opens the folder's editor.
				Assert.Empty(Gui.Answer("Yes", delegate
				{
					// OnKeyUp and OnDoubleClick are protected members of Control, so reflection is
					// used to raise the grid's KeyUp with the Delete key and its DoubleClick, the
					// same events a user would send.
					typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
					typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
				}).Texts);
				// The folder is still stored.
				Assert.Equal(1, data.Scalar("SELECT COUNT(*) FROM DIRECTORIES"));
				form.Close();
				form.Dispose();
			}
		}
	}
}
