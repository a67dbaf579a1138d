/*
 * Drives LocalProccessingForm by raising its DragDrop event with a folder path, then checks the
 * song grid and the files on disk. The first test marks two songs and renames them through the
 * grid's context menu. It then reads back the .ime.xml song info with SongInfoXmlReader. The
 * second test checks that with the firerec right denied, a double click opens no editor.
 * DropFolder and Sorted are the helpers the tests share.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ALTALOR.RecAndScan;
using BelveTro.XmlIme;
using Infragistics.Win.UltraWinGrid;
using Tests.Data;
using Xunit;

namespace Tests.Library
{
	/// <summary>
	/// Lokalna obrada: LocalProccessingForm prepares song files before they are scanned in.
	/// </summary>
	public class LocalProcessingTests
	{
		[Fact]
		public void RenameGivesAProcessedSongAGuidNameTogetherWithItsSongInfo()
		{
			using (AppDatabase data = new AppDatabase())
			{
				// One song is written with its song info in a subfolder, and one bare MP3 is
				// written at the top. Rename must treat the two differently, and the subfolder
				// shows that the drop reads nested folders.
				string sub = Path.Combine(data.Music, "novo");
				Directory.CreateDirectory(sub);
				SongFiles.WriteSong(Path.Combine(sub, "prva.mp3"), "Prva", "Ivo", "Pop");
				SongFiles.WriteMp3(Path.Combine(data.Music, "druga.mp3"), 40, false, null);

				LocalProccessingForm form = new LocalProccessingForm();
				Gui.Show(form);
				// The folder is dropped on the window; its subfolders are read too.
				DropFolder(form, data.Music);
				UltraGrid grid = Gui.Find<UltraGrid>(form, "gridSongListLocalProccessing");
				Assert.Equal(2, grid.Rows.Count);
				// Rows are found by file name, so no grid order is assumed.
				int processed = ScanTests.RowOf(grid, "prva.mp3").Index;
				int raw = ScanTests.RowOf(grid, "druga.mp3").Index;
				Assert.Equal("Prva", grid.Rows[processed].Cells["Naziv"].Value);

				// Both songs are selected: Pick makes the processed one current and the raw one is
				// added. A single Preimenuj click then acts on both rows.
				Gui.Pick(grid, processed);
				grid.Rows[raw].Selected = true;
				foreach (MenuItem item in grid.ContextMenu.MenuItems)
				{
					// The context menu item is found by its visible text. Only top-level items are
					// searched.
					if (item.Text == "Preimenuj")
						item.PerformClick();
				}

				string renamed = (string)grid.Rows[processed].Cells["FileName"].Value;
				string name = Path.GetFileNameWithoutExtension(renamed);
				Assert.Equal(sub, Path.GetDirectoryName(renamed));
				// The new name must be exactly 32 uppercase hex digits, with no dashes or braces.
				Assert.Matches("^[0-9A-F]{32}$", name);
				Assert.Equal(name, grid.Rows[processed].Cells["ImeDatoteke"].Value);
				// Only the renamed MP3 and its song info remain in the subfolder; prva.mp3 is
				// gone.
				Assert.Equal(new string[] { name + ".ime.xml", name + ".mp3" }, Sorted(Directory.GetFiles(sub)));
				SongInfo song = new SongInfoXmlReader().ReadFromFile(Path.Combine(sub, name + ".ime.xml"));
				// The song info's Filename is the new path without any extension.
				Assert.Equal(Path.Combine(sub, name), song.Filename);
				Assert.Equal("Prva", song.Title);
				// A song without its song info keeps its name.
				Assert.Equal(Path.Combine(data.Music, "druga.mp3"), grid.Rows[raw].Cells["FileName"].Value);
				Assert.Equal(new string[] { "druga.mp3" }, Sorted(Directory.GetFiles(data.Music)));
				form.Close();
				form.Dispose();
			}
		}

		[Fact]
		public void WithoutTheFirerecRightADoubleClickOpensNoEditor()
		{
			using (AppDatabase data = new AppDatabase())
			{
				SongFiles.WriteSong(Path.Combine(data.Music, "prva.mp3"), "Prva", "Ivo", "Pop");
				// The firerec right is denied before the form is created.
				data.Deny("firerec");
				LocalProccessingForm form = new LocalProccessingForm();
				Gui.Show(form);
				DropFolder(form, data.Music);
				UltraGrid grid = Gui.Find<UltraGrid>(form, "gridSongListLocalProccessing");
				Gui.Pick(grid, 0);

				// An editor that opened would wait for a step that is not there, and fail the run.
				Gui.Run(delegate
				{
					// OnDoubleClick is protected, so reflection raises the grid's DoubleClick.
					typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
				}, new string[0]);
				form.Close();
				form.Dispose();
			}
		}

		/// <summary>
		/// Raises the form's DragDrop with a FileDrop data object that holds a single folder path.
		/// Key state and coordinates are zero, and Copy is both the allowed and the chosen effect.
		/// </summary>
		private static void DropFolder(LocalProccessingForm form, string folder)
		{
			MethodInfo onDragDrop = typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance);
			onDragDrop.Invoke(form, new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { folder }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
		}

		/// <summary>
		/// Reduces the paths to file names and sorts them ordinally, so the expected arrays depend
		/// neither on the order Directory.GetFiles returns nor on culture. For example,
		/// name.ime.xml sorts before name.mp3 because 'i' comes before 'm'.
		/// </summary>
		private static string[] Sorted(string[] paths)
		{
			string[] names = new string[paths.Length];
			for (int i = 0; i < paths.Length; i++)
				names[i] = Path.GetFileName(paths[i]);
			Array.Sort(names, StringComparer.Ordinal);
			return names;
		}
	}
}
