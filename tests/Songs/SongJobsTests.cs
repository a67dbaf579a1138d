/*
 * Drives song jobs from the main window frmMain, from frmBaseValues and from PlayerForm, each
 * against a new AppDatabase. The tests then check database tables, .ime.xml song info files and
 * files on disk. Private controls and events are reached by reflection. Field reads non-public
 * fields, Command raises the command bar's ItemClick and Menu clicks the song panel's context
 * menu. CheckSong and PickSong imitate mouse clicks on the search grid. Dialogs that a job opens
 * are handled by the callbacks passed to Gui.Run, in the order they appear. One test compiles a
 * separate program and runs it under mono.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelveTro.SongInfoForm;
using BelveTro.UI;
using BelveTro.XmlIme;
using Janus.Windows.ExplorerBar;
using Janus.Windows.GridEX;
using Tests.Data;
using Xunit;

namespace Tests.Songs
{
	/// <summary>
	/// The song jobs of FireOps II, driven as a user drives them from the main window's command
	/// bar and song panel.
	/// </summary>
	public class SongJobsTests
	{
		/// <summary>
		/// Reads a non-public instance field of the object's runtime type. Private fields declared
		/// on base types are not found. A misspelled name gives a null FieldInfo, so GetValue
		/// throws, and a wrong T throws on the cast.
		/// </summary>
		internal static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// FireOps II's main window as frmMain.Main makes it for the logged-on user (AppDatabase
		/// logs admin on), with Baza pjesama expanded: the song panel, listing the songs of the
		/// first block.
		/// </summary>
		internal static ALTALOR.frmMain MainWindow()
		{
			// The window is shown first so that its controls exist before the grpBaza group is
			// expanded. DoEvents then runs the messages the expansion queued before the grid is
			// read.
			ALTALOR.frmMain main = new ALTALOR.frmMain();
			Gui.Show(main);
			Field<ExplorerBar>(main, "commands").Groups["grpBaza"].Expanded = true;
			Application.DoEvents();
			return main;
		}

		private static GridEX Songs(ALTALOR.frmMain main)
		{
			// The song grid belongs to the LibrarySearchFrm held in _LibrarySearch, not to the
			// main window.
			return Gui.Find<GridEX>(Field<LibrarySearchFrm>(main, "_LibrarySearch"), "gridRezultati");
		}

		/// <summary>
		/// A click on a command of the command bar (its ItemClick).
		/// </summary>
		internal static void Command(ALTALOR.frmMain main, string group, string key)
		{
			ExplorerBar commands = Field<ExplorerBar>(main, "commands");
			// ItemClick is read as the event's backing delegate field, so every attached handler
			// is called directly. If no handler is attached the field is null and the call throws.
			ItemEventHandler click = (ItemEventHandler)typeof(ExplorerBar).GetField("ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(commands);
			click(commands, new ItemEventArgs(commands.Groups[group].Items[key]));
		}

		/// <summary>
		/// A click on an item of the song panel's context menu.
		/// </summary>
		private static void Menu(ALTALOR.frmMain main, string text)
		{
			// Searches only the top-level items of contextMenu2 and clicks every item whose text
			// matches.
			foreach (MenuItem item in Field<ContextMenu>(main, "contextMenu2").MenuItems)
				if (item.Text == text)
					item.PerformClick();
		}

		internal static SongInfo Load(AppDatabase d, int id)
		{
			// Loads the song's info by ID over the test database's own connection.
			SongInfoDbLoader loader = new SongInfoDbLoader();
			loader.DbConnection = d.Connection;
			return loader.LoadByID(id);
		}

		/// <summary>
		/// A click on the check box of the row showing this song.
		/// </summary>
		private static void CheckSong(GridEX grid, int songID)
		{
			// Finds the row by PjesmaID and adds it to the selection. It then raises a cell click
			// on the Selected column followed by a mouse up, as a real click sends both. The
			// coordinates 5, 5 fall inside the cell.
			for (int i = 0; i < grid.RowCount; i++)
			{
				if ((int)grid.GetRow(i).Cells["PjesmaID"].Value == songID)
				{
					grid.SelectedItems.Add(i);
					int column = grid.Columns["Selected"].Index;
					// GridEX is used as a DataGridView (PickSong assigns it to one), so the
					// protected OnCellMouseClick is reached by reflection.
					typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid,
						new object[] { new DataGridViewCellMouseEventArgs(column, i, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
					typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid,
						new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
					// DoEvents lets the marking handlers run before the next mark or read.
					Application.DoEvents();
					return;
				}
			}
			// A song missing from the grid fails the test here instead of leaving nothing marked.
			throw new Exception("song " + songID + " is not in the grid");
		}

		/// <summary>
		/// A click on the row showing this song, which makes it the current song.
		/// </summary>
		private static void PickSong(GridEX grid, int songID)
		{
			// Through the DataGridView variable the base CurrentCell and indexer are used. For the
			// matching row, the first visible column's cell becomes current, because a hidden cell
			// cannot be made current. Unlike CheckSong, a missing song leaves the current cell
			// unchanged.
			DataGridView view = grid;
			for (int i = 0; i < grid.RowCount; i++)
			{
				if ((int)grid.GetRow(i).Cells["PjesmaID"].Value != songID)
					continue;
				foreach (DataGridViewColumn c in view.Columns)
				{
					if (c.Visible)
					{
						view.CurrentCell = view[c.Index, i];
						break;
					}
				}
			}
			Application.DoEvents();
		}

		[Fact]
		public void SearchPanelShowsTheBlockSongsAndGivesTheMarkedOnesInMarkingOrder()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				int rock = d.AddCategory(2, "Rock");
				d.AddSongWithFile(1, "Prva", "A", 1, pop);
				d.AddSongWithFile(2, "Druga", "B", 2, rock);
				d.AddSongWithFile(3, "Treca", "C", 1, pop);
				d.AddSongWithFile(4, "Cetvrta", "D", 1, pop);
				d.AddBlock("Pop blok", "9:" + pop);

				ALTALOR.frmMain main = MainWindow();
				LibrarySearchFrm f = Field<LibrarySearchFrm>(main, "_LibrarySearch");
				GridEX grid = Songs(main);

				// Only the three Pop songs are listed; Druga, the one Rock song, is left out.
				Assert.Equal(3, grid.RowCount);
				Assert.Equal("3", Gui.Find<Label>(f, "lblPronadjenih").Text);
				// The songs are marked 4 first, then 1, so marking order can be told apart from ID
				// order and grid order.
				CheckSong(grid, 4);
				CheckSong(grid, 1);
				// Waits and pumps messages once more before the marked list and its count label
				// are read.
				Thread.Sleep(200);
				Application.DoEvents();

				// GetSelectedIDList gives the IDs in marking order, 4 then 1. lblKomada counts the
				// marked songs.
				Assert.Equal(new object[] { 4, 1 }, f.GetSelectedIDList().ToArray());
				Assert.Equal("2", Gui.Find<Label>(f, "lblKomada").Text);
				main.Close();
			}
		}

		[Fact]
		public void ChosenAttributeColumnsShowTheValuesOfEachSong()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				int da = d.AddValue(4, "Da");
				d.AddSongWithFile(1, "Prva", "A", 1, pop);
				d.AddSongWithFile(2, "Druga", "B", 1, pop);
				// Song 1 gets an enumerated value for attribute 4 and song 2 an integer 128 for
				// attribute 1. The assertion below reads these back as the Govor and Tempo
				// columns.
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (1, 4, ?)", da);
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, IntVal) VALUES (2, 1, 128)");
				d.AddBlock("Pop blok", pop);
				ALTALOR.frmMain main = MainWindow();
				GridEX grid = Songs(main);

				// Kolone: Govor and Tempo.
				Gui.Run(delegate { Gui.Click(main, "btnKolone"); }, new string[0], delegate(Form f)
				{
					CheckedListBox columns = Gui.Find<CheckedListBox>(f, "lbKolone");
					columns.SetItemChecked(columns.Items.IndexOf("Govor"), true);
					columns.SetItemChecked(columns.Items.IndexOf("Tempo"), true);
					Gui.Click(f, "cmdOK");
				});
				// Polls for up to 10 s, pumping messages, until song 2's Tempo cell reads 128,
				// since the values may not be there at once. The loop ends either way, and the
				// assertion decides the result.
				DateTime end = DateTime.Now.AddSeconds(10);
				while (grid.GetRow(1).Cells["Tempo"].Value as string != "128" && DateTime.Now < end)
				{
					Thread.Sleep(50);
					Application.DoEvents();
				}
				main.Close();

				// Cells are placed in PjesmaID order, whatever the row order. Song 1 fills slots 0
				// and 1 and song 2 fills slots 2 and 3, so the expected values are Da, empty,
				// empty, 128.
				string[] shown = new string[4];
				for (int i = 0; i < 2; i++)
				{
					int song = (int)grid.GetRow(i).Cells["PjesmaID"].Value - 1;
					shown[song * 2] = grid.GetRow(i).Cells["Govor"].Value as string;
					shown[song * 2 + 1] = grid.GetRow(i).Cells["Tempo"].Value as string;
				}
				Assert.Equal(new string[] { "Da", "", "", "128" }, shown);
			}
		}

		[Fact]
		public void SongDetailsAreSavedToTheDatabaseAndTheXmlFile()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				int da = d.AddValue(4, "Da");
				d.AddValue(4, "Ne");
				string file = d.AddSongWithFile(1, "Prva", "A", 1, pop);
				d.AddBlock("Pop blok", pop);
				ALTALOR.frmMain main = MainWindow();
				// Making song 1 current is what buttSongView opens the details for.
				PickSong(Songs(main), 1);

				// Detalji o pjesmi.
				Gui.Run(delegate { Command(main, "grpBaza", "buttSongView"); }, new string[0], delegate(Form f)
				{
					Gui.Find<TextBox>(f, "nazivPjesme").Text = "Nova";
					Gui.Find<AtributControl.SimpleNumericAttributeControl>(f, "tempo").Value = 128;
					Gui.Find<ComboBox>(Gui.Find<AtributControl.FixedTextAttributeControl>(f, "govor"), "comboBox").SelectedItem = "Da";
					Gui.Click(f, "spremi");
				});
				main.Close();

				Assert.Equal("Nova", d.Value("SELECT Naziv FROM LIBRARY WHERE PjesmaID = 1"));
				Assert.Equal(128, d.Scalar("SELECT IntVal FROM [VALUES] WHERE PjesmaID = 1 AND AttributeID = 1"));
				Assert.Equal(da, d.Scalar("SELECT EnumVal FROM [VALUES] WHERE PjesmaID = 1 AND AttributeID = 4"));
				// Logged as a change of details (0).
				Assert.Equal(0, d.Scalar("SELECT ActionType FROM CHANGES_LOG WHERE SongID = 1"));
				// The song info file sits beside the song file, with the .ime.xml extension.
				SongInfo xml = new SongInfoXmlReader().ReadFromFile(FileNameManipulation.ChangeExtensionToImeXML(file));
				Assert.Equal("Nova", xml.Title);
			}
		}

		[Fact]
		public void RenamedAttributeValueIsSavedAndTheSongsUsingItGetNewXmlFiles()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				int da = d.AddValue(4, "Da");
				string file = d.AddSongWithFile(1, "Prva", "A", 1, pop);
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (1, 4, ?)", da);

				ALTALOR.frmBaseValues f = new ALTALOR.frmBaseValues();
				// Rename returns the dialogs shown while saving; none is expected.
				Assert.Empty(Rename(f, "Govor", "Da", "Govori").Texts);

				Assert.Equal("Govori", d.Value("SELECT TextVal FROM BASE_VALUES WHERE BaseValueID = ?", da));
				Assert.Equal(0, d.Scalar("SELECT COUNT(*) FROM CHANGED_SONGS_LIST"));
				// Attribute 4 is found by its ID among the song info's attribute values. Its text
				// must be the new name.
				SongInfo xml = new SongInfoXmlReader().ReadFromFile(FileNameManipulation.ChangeExtensionToImeXML(file));
				SimpleTextAttribute govor = null;
				foreach (AttributeBase a in xml.AttributeValues)
					if (a.ID == 4)
						govor = (SimpleTextAttribute)a;
				Assert.Equal("Govori", govor.Value);
				f.Dispose();
			}
		}

		/// <summary>
		/// In the base values window: the attribute picked, the new name typed over the value,
		/// then Spremi.
		/// </summary>
		private static Dialogs Rename(ALTALOR.frmBaseValues f, string attribute, string value, string name)
		{
			// Picking the attribute fills gridLista. Every row whose TextVal equals the value is
			// edited in place, then buttSpremi is clicked and any message is answered OK. If no
			// row matches, only the save runs.
			Gui.Show(f);
			Gui.Find<ComboBox>(f, "comboBox").SelectedItem = attribute;
			Application.DoEvents();
			GridEX grid = Gui.Find<GridEX>(f, "gridLista");
			for (int i = 0; i < grid.RowCount; i++)
			{
				if ((string)grid.GetRow(i).Cells["TextVal"].Value != value)
					continue;
				// BeginEdit(true) selects the cell text so the editing control's text can be
				// replaced, and EndEdit commits it to the cell.
				grid.CurrentCell = grid[grid.Columns["TextVal"].Index, i];
				grid.BeginEdit(true);
				grid.EditingControl.Text = name;
				grid.EndEdit();
			}
			Application.DoEvents();
			return Gui.Answer("OK", delegate { Gui.Click(f, "buttSpremi"); });
		}

		[Fact]
		public void ARenamedCategoryValueThatNamesNoCategoryReachesItsSongs()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				int ljeto = d.AddValue(9, "Ljeto");
				string file = d.AddSongWithFile(1, "Prva", "A", 1, pop);
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (1, 9, ?)", ljeto);

				ALTALOR.frmBaseValues f = new ALTALOR.frmBaseValues();
				// Ljeto is a value of attribute 9, listed under Kategorije, but no category
				// carries that name.
				Assert.Empty(Rename(f, "Kategorije", "Ljeto", "Zima").Texts);

				Assert.Equal("Zima", d.Value("SELECT TextVal FROM BASE_VALUES WHERE BaseValueID = ?", ljeto));
				SongInfo xml = new SongInfoXmlReader().ReadFromFile(FileNameManipulation.ChangeExtensionToImeXML(file));
				ComplexTextAttribute kategorije = null;
				foreach (AttributeBase a in xml.AttributeValues)
					if (a.ID == 9)
						kategorije = (ComplexTextAttribute)a;
				// Attribute 9 is a ComplexTextAttribute that holds a list of values, so the test
				// checks membership rather than equality.
				Assert.Contains("Zima", kategorije.Values.ToArray());
				f.Dispose();
			}
		}

		[Fact]
		public void BasicDataAreSavedAsAChangeOfMarkers()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				d.AddSongWithFile(1, "Prva", "A", 1, pop);
				d.AddBlock("Pop blok", pop);
				ALTALOR.frmMain main = MainWindow();
				PickSong(Songs(main), 1);

				Dialogs shown = Gui.Run(delegate { Menu(main, "Osnovni podaci"); }, new string[] { "Yes" }, delegate(Form f)
				{
					Gui.Find<TextBox>(f, "txtNaziv").Text = "Nova";
					Gui.Find<TextBox>(f, "txtTrackNo").Text = "5";
					Gui.Click(f, "buttSave");
				});
				main.Close();
				// Saving asks nothing.
				Assert.Empty(shown.Texts);

				Assert.Equal("Nova", d.Value("SELECT Naziv FROM LIBRARY WHERE PjesmaID = 1"));
				// The track number is stored in LIBRARY_EX, not LIBRARY.
				Assert.Equal(5, d.Scalar("SELECT TrackNo FROM LIBRARY_EX WHERE PjesmaID = 1"));
				// Logged as a change of markers (2).
				Assert.Equal(2, d.Scalar("SELECT ActionType FROM CHANGES_LOG WHERE SongID = 1"));
			}
		}

		/// <summary>
		/// ExternalPlayer starts FireSimple.exe beside the program, so the job runs in a program of
		/// its own made in the test's folder, where FireSimple.exe is: it plays song args[1] of the
		/// database args[0] as frmMain's Na player does.
		/// </summary>
		private const string NaPlayerProgram =
			"class NaPlayer { [System.STAThread] static int Main(string[] args) {" +
			" System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(\"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\" + args[0]);" +
			" conn.Open();" +
			" return BelveTro.UI.PlayerForm.Play(conn, int.Parse(args[1])) ? 0 : 1; } }";

		[Fact]
		public void NaPlayerHandsTheSongToFireSimple()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				string file = d.AddSongWithFile(1, "Prva", "Izvodjac", 1, pop);
				string bin = AppDomain.CurrentDomain.BaseDirectory;
				string program = Path.Combine(bin, "NaPlayer.exe");
				string log = Path.Combine(bin, "FireSimple.log");
				// The log is deleted first, so a log left over cannot pass the test; the poll
				// below waits for a new one.
				File.Delete(log);
				System.CodeDom.Compiler.CompilerParameters options = new System.CodeDom.Compiler.CompilerParameters(
					new string[] { typeof(PlayerForm).Assembly.Location, "System.dll", "System.Windows.Forms.dll" }, program);
				options.GenerateExecutable = true;
				// System.Data under an alias, so that OleDb means ALTALOR's stand-in.
				options.CompilerOptions = "-r:sysdata=System.Data.dll";
				// Compiles NaPlayerProgram to NaPlayer.exe in the test's base directory and
				// references PlayerForm's assembly.
				System.CodeDom.Compiler.CompilerResults made = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, NaPlayerProgram);
				// Only errors are collected, not warnings, so the assertion shows all of them in
				// one message.
				string errors = "";
				foreach (System.CodeDom.Compiler.CompilerError e in made.Errors)
					if (!e.IsWarning)
						errors += e.ToString() + " ";
				Assert.Equal("", errors);

				// Runs under mono with the database path as args[0] and song 1 as args[1]. Both
				// paths are quoted so a space does not split an argument.
				System.Diagnostics.Process run = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + program + "\" \"" + d.DatabasePath + "\" 1") { UseShellExecute = false });
				run.WaitForExit();

				// Exit code 0 means PlayerForm.Play returned true.
				Assert.Equal(0, run.ExitCode);
				// The log may appear only after NaPlayer exits. The test polls for up to 20 s,
				// then waits 200 ms more before reading it.
				DateTime end = DateTime.Now.AddSeconds(20);
				while (!File.Exists(log) && DateTime.Now < end)
					Thread.Sleep(100);
				Thread.Sleep(200);
				// FireSimple got the song's path (with the separators the database gives), title and performer.
				string[] heard = File.ReadAllText(log).TrimEnd().Split('\t');
				// The log line holds path, title and performer separated by tabs. Only the path is
				// normalized; title and performer must match exactly.
				Assert.Equal(new string[] { file, "Prva", "Izvodjac" }, new string[] { Path.GetFullPath(heard[0]), heard[1], heard[2] });
			}
		}

		[Fact]
		public void ASongSetInThePlayerWindowPlays()
		{
			using (AppDatabase d = new AppDatabase())
			{
				string file = d.AddSongWithFile(1, "Prva", "Izvodjac", 1, d.AddCategory(1, "Pop"));
				PlayerForm player = new PlayerForm();
				Gui.Show(player);
				player.SetSong(file, "Prva", "Izvodjac");
				// OnClick is protected, so reflection raises cmdPlay's Click.
				typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Gui.Find<Control>(player, "cmdPlay"), new object[] { EventArgs.Empty });
				// While the song plays, the tracker runs over its length, about 10 s.
				ProgressBar tracker = Gui.Find<ProgressBar>(player, "tracker");
				// Pumps messages for up to 5 s until the tracker's Maximum reaches 9000. It must
				// then lie between 9000 and 11000, that is 10000 ± 1000 around the song's length.
				DateTime end = DateTime.Now.AddSeconds(5);
				while (tracker.Maximum < 9000 && DateTime.Now < end)
					Application.DoEvents();
				Assert.InRange(tracker.Maximum, 9000, 11000);
				player.Close();
				player.Dispose();
			}
		}

		[Fact]
		public void AReplacedFileIsTheSongsFileFromThenOn()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				string old = d.AddSongWithFile(1, "Prva", "A", 1, pop);
				string chosen = Path.Combine(d.Folder, "novo.mp2");
				SongFiles.WriteMp3(chosen, 200, false, null);

				d.AddBlock("Pop blok", pop);
				ALTALOR.frmMain main = MainWindow();
				PickSong(Songs(main), 1);
				// Presetting FileName on the window's openFileDialog makes the dialog that
				// Zamijeni opens offer the chosen file, which the Open press accepts.
				Field<OpenFileDialog>(main, "openFileDialog").FileName = chosen;

				// Zamijeni: the chosen file, then the song's details saved.
				Gui.Run(delegate { Menu(main, "Zamijeni"); }, new string[0],
					delegate(Form open) { Dialogs.Press(open, "Open"); },
					delegate(Form details) { Gui.Click(details, "buttSave"); });
				main.Close();

				// The song's old file is kept under its backup name.
				Assert.True(File.Exists(Path.ChangeExtension(old, ".~")));
				// The song's file keeps the old folder and base name but takes the chosen file's
				// .mp2 extension.
				Assert.Equal(Path.ChangeExtension(old, ".mp2"), Path.GetFullPath(FileNameManipulation.GetFileNameFromSongID(1, d.Connection)));
				// The song info keeps the old base name.
				Assert.True(File.Exists(Path.ChangeExtension(old, ".ime.xml")));
			}
		}

		[Fact]
		public void MultiCategorySetsTheChosenValueOnEverySelectedSong()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				int da = d.AddValue(4, "Da");
				d.AddSongWithFile(1, "Prva", "A", 1, pop);
				d.AddSongWithFile(2, "Druga", "B", 1, pop);
				string file3 = d.AddSongWithFile(3, "Treca", "C", 1, pop);

				d.AddBlock("Pop blok", pop);
				ALTALOR.frmMain main = MainWindow();
				// Songs 1 and 3 are marked and song 2 is not, so the value must land only on the
				// marked songs.
				CheckSong(Songs(main), 1);
				CheckSong(Songs(main), 3);

				// In the wizard, Govor is picked and Next pressed, Da is picked and Next pressed
				// twice more. Messages are pumped, then Cancel closes the wizard.
				Gui.Run(delegate { Menu(main, "MultiCategory"); }, new string[0], delegate(Form f)
				{
					ComboBox combo = Field<ComboBox>(f, "comboBox");
					Button next = Field<Button>(f, "buttonNext");
					// Next waits for an attribute.
					Assert.False(next.Enabled);
					foreach (object item in combo.Items)
						if (item.ToString() == "Govor")
							combo.SelectedItem = item;
					next.PerformClick();
					foreach (object item in combo.Items)
						if (item.ToString() == "Da")
							combo.SelectedItem = item;
					next.PerformClick();
					next.PerformClick();
					Application.DoEvents();
					Field<Button>(f, "buttonCancel").PerformClick();
				});
				main.Close();

				Assert.Equal(da, d.Scalar("SELECT EnumVal FROM [VALUES] WHERE PjesmaID = 1 AND AttributeID = 4"));
				Assert.Equal(da, d.Scalar("SELECT EnumVal FROM [VALUES] WHERE PjesmaID = 3 AND AttributeID = 4"));
				// Unmarked song 2 gets no row for attribute 4.
				Assert.Equal(0, d.Scalar("SELECT COUNT(*) FROM [VALUES] WHERE PjesmaID = 2 AND AttributeID = 4"));
				Assert.True(File.Exists(FileNameManipulation.ChangeExtensionToImeXML(file3)));
			}
		}

		[Fact]
		public void MultiCategoryRemovesTheTextPickedInTheSortedGrid()
		{
			using (AppDatabase d = new AppDatabase())
			{
				int pop = d.AddCategory(1, "Pop");
				// Beta is stored before Alfa, so unsorted Beta is first and sorted Alfa is first.
				// Both become attribute 3 values of song 1.
				int beta = d.AddValue(3, "Beta");
				int alfa = d.AddValue(3, "Alfa");
				d.AddSongWithFile(1, "Prva", "A", 1, pop);
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (1, 3, ?)", beta);
				d.Execute("INSERT INTO [VALUES] (PjesmaID, AttributeID, EnumVal) VALUES (1, 3, ?)", alfa);

				d.AddBlock("Pop blok", pop);
				ALTALOR.frmMain main = MainWindow();
				CheckSong(Songs(main), 1);

				// After Asocijacije is picked, the grid is sorted and row 0 picked, then Delete is
				// pressed. Because sorting changes the display order, the deleted text must be the
				// picked Alfa, not Beta, which was first before sorting.
				Gui.Run(delegate { Menu(main, "MultiCategory"); }, new string[0], delegate(Form f)
				{
					ComboBox combo = Field<ComboBox>(f, "comboBox");
					Button next = Field<Button>(f, "buttonNext");
					foreach (object item in combo.Items)
						if (item.ToString() == "Asocijacije")
							combo.SelectedItem = item;
					next.PerformClick();
					Infragistics.Win.UltraWinGrid.UltraGrid grid = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(f, "ultraGrid");
					Assert.Equal("Beta", grid.Rows[0].Cells["Text"].Value);
					// A click on the Tekst header sorts the grid: Alfa comes first.
					DataGridView view = grid;
					view.Sort(view.Columns["Text"], System.ComponentModel.ListSortDirection.Ascending);
					Gui.Pick(grid, 0);
					Assert.Equal("Alfa", grid.Selected.Rows[0].Cells["Text"].Value);
					typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
					next.PerformClick();
					next.PerformClick();
					Application.DoEvents();
					Field<Button>(f, "buttonCancel").PerformClick();
				});
				main.Close();

				// Beta is the attribute 3 value left on song 1.
				Assert.Equal(beta, d.Scalar("SELECT EnumVal FROM [VALUES] WHERE PjesmaID = 1 AND AttributeID = 3"));
			}
		}
	}
}
