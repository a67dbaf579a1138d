extern alias cp;

using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using cp::BelveTro.ControlPanel;
using cp::BelveTro.ControlPanel.Audio;
using cp::BelveTro.ControlPanel.BazaPjesama;
using cp::BelveTro.ControlPanel.Datoteke;
using cp::BelveTro.ControlPanel.Opcije;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using CategoryColor = cp::BelveTro.UI.CategoryColor;

namespace Tests.ControlPanel
{
	/// <summary>
	/// The Control Panel's pages: an edit on a page is saved to the registry or a .cfg file
	/// by OK and read back on the next start.
	/// </summary>
	public class ControlPanelTests
	{
		/// <summary>
		/// A named control of the page; focused first, as a user clicks into it.
		/// </summary>
		private static T Find<T>(Control parent, string name) where T : Control
		{
			T found = Gui.Find<T>(parent, name);
			found.Focus();
			return found;
		}

		/// <summary>
		/// One edit a page: the control set as a user sets it, what the settings hold after the
		/// next start, and what the registry holds (a bool as 1 or 0).
		/// </summary>
		[Theory]
		[InlineData(typeof(PrecuingForm), "cmbCueDevice", "SelectedIndex", 0, "Audio", "CuerDevice", 0, 0)]
		[InlineData(typeof(BufferiForm), "cmbPreloadTotalBufferSize", "Text", "10 M", "Audio", "PreloadTotalBufferSize", 10240000, 10240000)]
		[InlineData(typeof(ResamplingForm), "chkResample", "Checked", true, "Audio", "Resample", true, 1)]
		[InlineData(typeof(BazaPodatakaForm), "txtBelveTroDB", "Text", "/srv/BelveTro.mdb", "FileLocations", "BelveTroDb", "/srv/BelveTro.mdb", "/srv/BelveTro.mdb")]
		[InlineData(typeof(StarostPjesmeForm), "numHistoryInterval3", "Value", 48, "SongHistory", "SongHistoryInterval2", 48, 48)]
		[InlineData(typeof(KompatibilnostForm), "chkPreloadEnabled", "Checked", true, "Compatibility", "PreloadEnabled", 1, 1)]
		[InlineData(typeof(TimeSyncForm), "ultraTextEditor1", "Text", "time.example", "Options", "TimeSyncServer", "time.example", "time.example")]
		public void AnEditOnAPageIsSavedAndReadBack(Type pageType, string control, string property, object value, string table, string column, object loaded, object registry)
		{
			// The cue device is one this computer does not have, so choosing the first is a change.
			using (ControlPanelSession session = new ControlPanelSession(delegate(dsSettings s) { s.Audio.Rows[0]["CuerDevice"] = 5; }))
			{
				PanelBaseForm page = session.Open((PanelBaseForm)Activator.CreateInstance(pageType));
				Control c = Find<Control>(page, control);
				PropertyInfo p = c.GetType().GetProperty(property);
				p.SetValue(c, Convert.ChangeType(value, p.PropertyType), null);

				session.Save(page);

				Assert.Equal(loaded, session.Settings.Tables[table].Rows[0][column]);
				Assert.Equal(registry, session.Registry(table, column));
			}
		}

		[Fact]
		public void KanaliGivesEachPlayerADeviceAndCountsThePlayersOfEachDevice()
		{
			using (ControlPanelSession session = new ControlPanelSession(delegate(dsSettings s)
			{
				s.Audio.Rows[0]["Device0Active"] = 3;
				// Device 9 is not on this computer.
				s.Audio.Rows[0]["Device9Active"] = 1;
			}))
			{
				KanaliForm page = session.Open(new KanaliForm());
				// Item 0 is no device, item 1 device 0.
				Assert.Equal(1, Find<ComboBox>(page, "cmbPlayer1").SelectedIndex);
				Assert.Equal(1, Find<ComboBox>(page, "cmbPlayer3").SelectedIndex);
				Assert.Equal(0, Find<ComboBox>(page, "cmbPlayer4").SelectedIndex);
				Assert.Equal(page.dsValues.CueDevice.Count + 1, Find<ComboBox>(page, "cmbPlayer1").Items.Count);

				Find<ComboBox>(page, "cmbPlayer2").SelectedIndex = 0;
				session.Save(page);

				Assert.Equal(2, session.Settings.Audio.Rows[0]["Device0Active"]);
				// The player with the missing device keeps it.
				Assert.Equal(1, session.Settings.Audio.Rows[0]["Device9Active"]);
			}
		}

		[Fact]
		public void BojeMovesACategoryFromOneColourToAnother()
		{
			using (ControlPanelSession session = new ControlPanelSession(delegate(dsSettings s) { s.PlayItemColors[0].Color0Index = "1"; }))
			{
				BojeForm page = session.Open(new BojeForm());
				ListBox free = Find<ListBox>(page, "lstKategorije");
				Assert.Equal(new object[] { "Rock", "Jazz" }, new ArrayList(free.Items).ToArray());
				CategoryColor yellow = Find<CategoryColor>(page, "categoryColor0");
				CategoryColor cyan = Find<CategoryColor>(page, "categoryColor5");
				Assert.Equal("Pop", yellow.Items);

				Find<ListBox>(yellow, "lstItems").SelectedItem = "Pop";
				Gui.Click(yellow, "btnReturn");
				Assert.Contains("Pop", new ArrayList(free.Items).ToArray());
				free.SelectedItem = "Pop";
				Gui.Click(cyan, "btnAdd");
				// A category sits under one colour or in the free list, never both.
				Assert.DoesNotContain("Pop", new ArrayList(free.Items).ToArray());
				session.Save(page);

				Assert.Equal("", session.Settings.PlayItemColors[0].Color0Index);
				Assert.Equal("1", session.Settings.PlayItemColors[0].Color5Index);
			}
		}

		[Fact]
		public void TipkeEditsTheChosenButtonOnly()
		{
			using (ControlPanelSession session = new ControlPanelSession(delegate(dsSettings s) { }))
			{
				TipkeForm page = session.Open(new TipkeForm());
				UltraLabel button2 = Find<UltraLabel>(page, "lblButton2");
				typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button2, new object[] { EventArgs.Empty });
				Find<UltraCombo>(page, "cmbButtonType").Value = 1;
				Find<UltraCombo>(page, "cmbButtonCategory").Value = 3;
				session.Save(page);

				// LibraryButtons keeps six rows; X in a column name is the button number.
				Assert.Equal(1, session.Registry("LibraryButtons", "Button2CommandType"));
				Assert.Equal(3, session.Registry("LibraryButtons", "Button2CategoryID"));
				Assert.Equal(0, session.Registry("LibraryButtons", "Button0CommandType"));
				Assert.Equal(1, session.Settings.LibraryButtons.Rows[2]["ButtonXCommandType"]);
			}
		}

		/// <summary>
		/// A folder typed into a picker field stays the page's edit when its "..." button is
		/// clicked (the mouse's button-down, then button-up) and the folder dialog is cancelled.
		/// </summary>
		[Fact]
		public void ATypedFolderIsSavedAfterTheFolderDialogIsCancelled()
		{
			using (ControlPanelSession session = new ControlPanelSession(delegate(dsSettings s) { }))
			{
				DirektorijiForm page = session.Open(new DirektorijiForm());
				UltraTextEditor editor = Find<UltraTextEditor>(page, "txtPlayListDir");
				editor.Text = "/srv/Lists";
				Button picker = (Button)editor.Controls[0];
				MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
				Gui.Run(delegate
				{
					wndProc.Invoke(picker, new object[] { Message.Create(picker.Handle, 0x0201, (IntPtr)1, (IntPtr)0x00050005) });
					wndProc.Invoke(picker, new object[] { Message.Create(picker.Handle, 0x0202, IntPtr.Zero, (IntPtr)0x00050005) });
				}, new string[0], delegate(Form dialog) { dialog.DialogResult = DialogResult.Cancel; });
				session.Save(page);

				Assert.Equal("/srv/Lists", session.Registry("FileLocations", "PlayListDir"));
			}
		}

		/// <summary>
		/// PageDown walks the main form through every visible page and PageUp walks back: the
		/// key goes, as a keyboard gives it, to the control that has the focus.
		/// </summary>
		[Fact]
		public void PageDownAndPageUpWalkThroughThePages()
		{
			using (ControlPanelSession session = new ControlPanelSession(delegate(dsSettings s) { }))
			using (ControlPanelMainForm main = new ControlPanelMainForm())
			{
				Gui.Show(main);
				Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar navigator = (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar)typeof(ControlPanelMainForm).GetField("navigator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
				ArrayList keys = new ArrayList();
				for (int i = 0; i < 12; i++)
				{
					PressKey(main, Keys.PageDown);
					keys.Add(navigator.CheckedItem.Key);
				}
				for (int i = 0; i < 12; i++)
					PressKey(main, Keys.PageUp);

				Assert.Equal(new string[] { "audio.precuing", "audio.bufferi", "audio.resampling", "datoteke.bazapodataka", "datoteke.direktoriji",
					"datoteke.zamjenadirektorija", "datoteke.historyfolders", "bazapjesama.tipke", "bazapjesama.boje", "bazapjesama.starostpjesme",
					"opcije.kompatibilnost", "opcije.timesync" }, (string[])keys.ToArray(typeof(string)));
				Assert.Equal("audio.kanali", navigator.CheckedItem.Key);
			}
		}

		private static void PressKey(Form form, Keys key)
		{
			Control focused = Focused(form);
			if (focused == null)
				throw new Exception("no control has the focus");
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			wndProc.Invoke(focused, new object[] { Message.Create(focused.Handle, 0x0100, (IntPtr)(int)key, IntPtr.Zero) });
			Application.DoEvents();
		}

		private static Control Focused(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				if (c.Focused)
					return c;
				Control inner = Focused(c);
				if (inner != null)
					return inner;
			}
			return null;
		}

		[Fact]
		public void ZamjenaDirektorijaKeepsThePairsInFilesubstitutionsCfg()
		{
			using (ControlPanelSession session = new ControlPanelSession(delegate(dsSettings s) { }))
			{
				ZamjenaDirektorijaForm page = session.Open(new ZamjenaDirektorijaForm());
				Gui.Click(page, "btnAdd");
				Find<UltraTextEditor>(page, "txtReplaceInDB").Text = "//server/music";
				Find<UltraTextEditor>(page, "txtReplaceWith").Text = "/srv/music";
				session.Save(page);

				Assert.Equal("//server/music;/srv/music" + Environment.NewLine, File.ReadAllText(ControlPanelSession.CfgPath("filesubstitutions.cfg")));
				Assert.Equal(1, session.Settings.ReplaceDirPairs.Count);
				Assert.Equal("/srv/music", session.Settings.ReplaceDirPairs[0].ReplacementDir);
			}
		}

		[Fact]
		public void HistoryDirektorijiKeepsTheFolderListsInTheirCfg()
		{
			using (ControlPanelSession session = new ControlPanelSession(delegate(dsSettings s) { }))
			{
				HistoryDirektorijiForm page = session.Open(new HistoryDirektorijiForm());
				Gui.Click(page, "btnAddSpot");
				Find<UltraTextEditor>(page, "txtSpotPath").Text = "/srv/spots";
				session.Save(page);

				Assert.Equal("/srv/spots" + Environment.NewLine, File.ReadAllText(ControlPanelSession.CfgPath("spotlist.cfg")));
				Assert.Equal("", File.ReadAllText(ControlPanelSession.CfgPath("songlist.cfg")));
				Assert.Equal("/srv/spots", session.Settings.HistorySpotList[0].Path);
			}
		}

		/// <summary>
		/// The categories come from the database file the settings name; a missing file leaves
		/// them untouched (the main form then shows the database page).
		/// </summary>
		[Fact]
		public void CategoriesComeFromTheDatabaseFileOnly()
		{
			using (ControlPanelSession session = new ControlPanelSession(delegate(dsSettings s) { }))
			{
				Assert.Equal(4, session.Values.ButtonCategory.Count);
				Assert.Equal("Ne koristi se", session.Values.ButtonCategory[0].Text);
				Assert.Equal("Jazz", session.Values.ButtonCategory[3].Text);

				dsValues values = new dsValues();
				Assert.False(new DataAccess().LoadCategories(values, session.Database.PathOf("none.mdb")));
				Assert.Equal(0, values.ButtonCategory.Count);
			}
		}

		/// <summary>
		/// Without the registry keys the Control Panel says BelveTro never ran and loads nothing.
		/// </summary>
		[Fact]
		public void SettingsDoNotLoadWithoutTheRegistryKeys()
		{
			using (ControlPanelSession session = new ControlPanelSession(delegate(dsSettings s) { }))
			{
				Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\BelveTro\SongHistory");
				bool loaded = true;
				Dialogs shown = Gui.Answer("OK", delegate { loaded = new DataAccess().LoadSettings(new dsSettings()); });

				Assert.False(loaded);
				Assert.Contains("nikad nije bio pokrenut", (string)Assert.Single(shown.Texts));
			}
		}
	}
}
