/*
 * Drives the demo installer through Gui against a DemoFolder install folder and an
 * InstallRegistry. The install tests start DemoInstall as a host would and queue steps that
 * Gui.Run does on the SetupForm wizard while Install waits on it. Afterwards they check
 * firebase.cfg, the registry, the database rows and the playlist files. The other tests open
 * SetupForm directly, move it to a page and press Next, checking the message each refused page
 * shows and what is stored. TypeStation, Next and PassTheAudioPage all have the Gui.Step shape, so
 * they can be queued as steps.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BelveTroDemo;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Tests.Data;
using Xunit;

namespace Tests.Demo
{
	/// <summary>
	/// The demo installer: DemoInstall started as an installer host starts it, and its
	/// wizard SetupForm.
	/// </summary>
	public class DemoInstallTests
	{
		/// <summary>
		/// The name is captured in the returned step, so it can be queued with the other steps.
		/// </summary>
		private static Gui.Step TypeStation(string name)
		{
			return delegate(Form form) { Gui.Find<TextBox>(form, "txtRadio").Text = name; };
		}

		/// <summary>
		/// Used both as a queued step and as the body of Gui.Run actions, so any message box the
		/// click opens gets answered.
		/// </summary>
		private static void Next(Form form)
		{
			Gui.Find<Button>(form, "btnNext").PerformClick();
		}

		/// <summary>
		/// With several sound cards the audio page comes: the first card for output and
		/// preview. With one card the wizard skips it.
		/// </summary>
		private static void PassTheAudioPage(Form form)
		{
			// The step is queued in either case; when the wizard is not on the audio page (a
			// single card), it does nothing and the next Next acts on the page that is shown.
			UltraTabControl tabs = Gui.Find<UltraTabControl>(form, "tabSetupScreens");
			if (tabs.SelectedTab != Gui.Find<UltraTabPageControl>(form, "tabpAudio").Tab)
				return;
			// The first card becomes the only output, and card 0 is chosen for preview.
			Gui.Find<CheckedListBox>(form, "chklstAudio").SetItemChecked(0, true);
			Gui.Find<UltraCombo>(form, "cmbCueDevice").Value = 0;
			Next(form);
		}

		[Fact]
		public void InstallWritesTheCfgTheRegistryAndTheDatabaseValues()
		{
			using (InstallRegistry registry = new InstallRegistry())
			using (DemoFolder folder = new DemoFolder(true))
			{
				// Host gives the installer a Context whose assemblypath lies in the install
				// folder.
				DemoInstall installer = folder.Host();
				// Station name, then the sound cards, then no music folder: skipping the scan
				// is confirmed.
				Dialogs wizard = Gui.Run(delegate { installer.Install(new Hashtable()); }, new string[] { "Yes" },
					TypeStation("Radio Test"), Next, PassTheAudioPage, Next);
				// Only the confirmation to skip the scan, answered "Yes", was shown.
				Assert.Equal(1, wizard.Texts.Count);

				string database = folder.Database;
				string lists = Path.Combine(folder.Folder, "OnAir", "Lists");
				// firebase.cfg holds one line: station name, database path and Lists folder,
				// separated by ';'.
				Assert.Equal("Radio Test;" + database + ";" + lists + Environment.NewLine,
					File.ReadAllText(Path.Combine(folder.Folder, "FireOpsII", "firebase.cfg")));

				Assert.Equal("Radio Test", registry.Value("Licensing", "Customer"));
				Assert.Equal(database, registry.Value("FileLocations", "BelveTroDb"));
				Assert.Equal(lists, registry.Value("FileLocations", "PlayListDir"));
				Assert.Equal(Path.Combine(folder.Folder, "OnAir", "Log"), registry.Value("FileLocations", "LogDir"));
				// With card 0 the only output, all four players use it.
				Assert.Equal(4, registry.Value("Audio", "Device0Active"));
				Assert.Equal(0, registry.Value("Audio", "CuerDevice"));
				// These values are asserted although the wizard asked nothing about them.
				Assert.Equal(16384, registry.Value("Audio", "OutputBufferSize"));
				Assert.Equal("11", registry.Value("PlayItemColors", "Color0Index"));
				Assert.Equal(3, registry.Value("LibraryButtons", "Button0CommandType"));
				Assert.Equal(2000, registry.Value("LibraryButtons", "FadeOut0"));
				Assert.Equal(12, registry.Value("LibraryButtons", "Button5CategoryID"));

				// The install stores the Log folder in the database as well.
				Assert.Equal(Path.Combine(folder.Folder, "OnAir", "Log"), folder.Scalar("SELECT ParamValue FROM SYSTEM_PARAMETERS WHERE ParamKey = ?", "LogDirectory"));
				// Song 1, in library folder DEMO, is pointed at the new Audio folder; song 2, in
				// OTHER, keeps its C:\Other.
				Assert.Equal(Path.Combine(folder.Folder, "Audio"), folder.Scalar("SELECT ServerPath FROM LIBRARY WHERE PjesmaID = 1"));
				Assert.Equal(@"C:\Other", folder.Scalar("SELECT ServerPath FROM LIBRARY WHERE PjesmaID = 2"));

				// The demo playlist: the songs planned from 00:00 to 05:59:59 on 30 Oct 2005.
				foreach (string file in new string[] { Path.Combine(folder.Folder, "OnAir", "PlayList.fps"), Path.Combine(lists, "DEMO.fps") })
				{
					// Each playlist holds one line: the song's planned start, 1, title and author;
					// the rest of the line is not checked.
					string[] lines = File.ReadAllLines(file);
					Assert.Equal(1, lines.Length);
					Assert.StartsWith("2005-10-30 01:00:00\t1\tDemo pjesma\tDemo izvodjac\t", lines[0]);
				}
			}
		}

		[Fact]
		public void UninstallRemovesTheInstallFoldersAndTheRegistryTree()
		{
			using (InstallRegistry registry = new InstallRegistry())
			using (DemoFolder folder = new DemoFolder(true))
			{
				// A file is put in each folder, so uninstall must remove folders that are not
				// empty.
				File.WriteAllText(Path.Combine(folder.Folder, "OnAir", "Lists", "DEMO.fps"), "");
				File.WriteAllText(Path.Combine(folder.Folder, "FireOpsII", "firebase.cfg"), "");
				File.WriteAllText(Path.Combine(folder.Folder, "Audio", "song1.mp3"), "");
				File.WriteAllText(Path.Combine(folder.Folder, "FireScan.exe"), "");
				Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\BelveTro\Audio").SetValue("Device0Active", 4);

				// No answers are given; any message box would get "OK".
				Gui.Run(delegate { folder.Host().Uninstall(new Hashtable()); }, new string[0]);

				// The Audio key created above is no longer seen as written.
				Assert.False(registry.Written);
				Assert.False(Directory.Exists(Path.Combine(folder.Folder, "OnAir")));
				Assert.False(Directory.Exists(Path.Combine(folder.Folder, "FireOpsII")));
				Assert.False(Directory.Exists(Path.Combine(folder.Folder, "Database")));
				Assert.False(Directory.Exists(Path.Combine(folder.Folder, "Audio")));
				// The setup's own files are the setup's to remove.
				Assert.True(File.Exists(Path.Combine(folder.Folder, "FireScan.exe")));
			}
		}

		[Fact]
		public void AStationNameIsRequired()
		{
			using (InstallRegistry registry = new InstallRegistry())
			using (DemoFolder folder = new DemoFolder(false))
			{
				DemoInstall installer = folder.Host();
				bool stayed = false;
				// The first step presses Next with no station name; once that message box is
				// answered "OK", the second step records the page the wizard is on and closes the
				// form so that Install returns.
				Dialogs wizard = Gui.Run(delegate { installer.Install(new Hashtable()); }, new string[] { "OK" },
					Next,
					delegate(Form form)
					{
						stayed = Gui.Find<UltraTabControl>(form, "tabSetupScreens").SelectedTab == Gui.Find<UltraTabPageControl>(form, "tabpRadio").Tab;
						form.Close();
					});
				// The missing name is the only message shown.
				Assert.Equal("Morate upisati ime radio stanice...", wizard.AllText);
				Assert.True(stayed);
				// After the refused install, nothing is written: no cfg, no registry values, and
				// LogDirectory is still empty.
				Assert.False(File.Exists(Path.Combine(folder.Folder, "FireOpsII", "firebase.cfg")));
				Assert.False(registry.Written);
				Assert.Equal("", folder.Scalar("SELECT ParamValue FROM SYSTEM_PARAMETERS WHERE ParamKey = ?", "LogDirectory"));
			}
		}

		/// <summary>
		/// The wizard on its audio page with three sound cards listed, as EnumAudioDevices lists
		/// them (the card's place in the list is its number).
		/// </summary>
		private static SetupForm AudioPage(string folder, int cards)
		{
			// The wizard is built directly in Install mode, with no installer host.
			SetupForm form = new SetupForm(new Hashtable(), folder, SetupForm.Mode.Install);
			Gui.Show(form);
			// The private dataset Values is reached by reflection so that device rows can be added
			// as they would be when the cards are listed.
			dsValues values = (dsValues)typeof(SetupForm).GetField("Values", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			// Card i is added both to the visible list and to the AudioDevice table as number i,
			// so a list index equals a device number.
			for (int i = 0; i < cards; i++)
			{
				Gui.Find<CheckedListBox>(form, "chklstAudio").Items.Add("Card " + i);
				values.AudioDevice.AddAudioDeviceRow(i, "Card " + i);
			}
			// The wizard is moved straight to the audio page; DoEvents lets the tab change take
			// effect.
			Gui.Find<UltraTabControl>(form, "tabSetupScreens").SelectedTab = Gui.Find<UltraTabPageControl>(form, "tabpAudio").Tab;
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// DeviceNActive is how many of the four players use card N; CuerDevice the card for
		/// preview.
		/// </summary>
		[Theory]
		[InlineData(new int[] { 2 }, 1, new int[] { 0, 0, 4 })]
		[InlineData(new int[] { 0, 2 }, 2, new int[] { 1, 0, 1 })]
		public void TheCheckedOutputsAndTheCueCardAreStored(int[] outputs, int cue, int[] players)
		{
			// In the first case card 2 is the only output, so all four players use it: {0, 0, 4}.
			// In the second, cards 0 and 2 get one each: {1, 0, 1}.
			using (InstallRegistry registry = new InstallRegistry())
			using (DemoFolder folder = new DemoFolder(false))
			{
				SetupForm form = AudioPage(folder.Folder, 3);
				foreach (int card in outputs)
					Gui.Find<CheckedListBox>(form, "chklstAudio").SetItemChecked(card, true);
				Gui.Find<UltraCombo>(form, "cmbCueDevice").Value = cue;
				// No answers are given, and the empty Texts shows that no message box came.
				Dialogs wizard = Gui.Run(delegate { Next(form); }, new string[0]);
				Assert.Empty(wizard.Texts);
				// The audio page was accepted, so the wizard has moved on to the scan page.
				Assert.Equal(Gui.Find<UltraTabPageControl>(form, "tabpScan").Tab, Gui.Find<UltraTabControl>(form, "tabSetupScreens").SelectedTab);
				form.Close();

				for (int card = 0; card < 3; card++)
					Assert.Equal(players[card], registry.Value("Audio", "Device" + card + "Active") ?? 0);
				Assert.Equal(cue, registry.Value("Audio", "CuerDevice"));
			}
		}

		[Fact]
		public void TheAudioPageWantsOneToFourOutputsAndACueCard()
		{
			using (InstallRegistry registry = new InstallRegistry())
			using (DemoFolder folder = new DemoFolder(false))
			{
				SetupForm form = AudioPage(folder.Folder, 5);
				CheckedListBox list = Gui.Find<CheckedListBox>(form, "chklstAudio");
				UltraCombo cue = Gui.Find<UltraCombo>(form, "cmbCueDevice");

				// With no card checked, Next is refused.
				Dialogs none = Gui.Run(delegate { Next(form); }, new string[] { "OK" });
				Assert.Equal("Morate označiti najmanje jednu izlaznu audio karticu", none.AllText);

				// All five cards are checked, one more than the four allowed, and a cue card is
				// chosen so that only the count is wrong.
				for (int card = 0; card < 5; card++)
					list.SetItemChecked(card, true);
				cue.Value = 0;
				Dialogs five = Gui.Run(delegate { Next(form); }, new string[] { "OK" });
				Assert.Equal("Moguće je označiti najviše 4 izlazne audio kartice", five.AllText);

				// Four outputs are now within range, but with no cue card chosen, Next is still
				// refused.
				list.SetItemChecked(4, false);
				cue.Value = null;
				Dialogs noCue = Gui.Run(delegate { Next(form); }, new string[] { "OK" });
				Assert.Equal("Obavezno je označiti audio karticu za preslušavanje (predslušanje)", noCue.AllText);

				// After each refusal the wizard stays on the audio page, and nothing is stored.
				Assert.Equal(Gui.Find<UltraTabPageControl>(form, "tabpAudio").Tab, Gui.Find<UltraTabControl>(form, "tabSetupScreens").SelectedTab);
				form.Close();
				Assert.False(registry.Written);
			}
		}

		/// <summary>
		/// The music folder (as the folder picker leaves it, with a trailing separator) reaches
		/// FireScan.exe as one argument, spaces and all. Without an Audio folder the library and
		/// the demo playlists are left alone.
		/// </summary>
		[Fact]
		public void TheMusicFolderReachesFireScanWhole()
		{
			using (InstallRegistry registry = new InstallRegistry())
			using (DemoFolder folder = new DemoFolder(false))
			{
				// The path returned is the file where the fake FireScan.exe writes its arguments.
				string args = folder.PutFireScan();
				// The folder name has a space and ends in a separator, so a split or trimmed
				// argument would show in the args file.
				string music = Path.Combine(folder.Folder, "My Music") + Path.DirectorySeparatorChar;
				SetupForm form = new SetupForm(new Hashtable(), folder.Folder, SetupForm.Mode.Install);
				Gui.Show(form);
				Gui.Find<UltraTabControl>(form, "tabSetupScreens").SelectedTab = Gui.Find<UltraTabPageControl>(form, "tabpScan").Tab;
				// ultraTextEditor1 is the scan page's text box for the music folder.
				Gui.Find<TextBox>(form, "ultraTextEditor1").Text = music;

				// No more folders to scan.
				Dialogs wizard = Gui.Run(delegate { Next(form); }, new string[] { "No" });
				// Answering "No" ends the wizard, and its form is hidden.
				Assert.Equal("Želite li pretražiti još direktorija?", wizard.AllText);
				Assert.False(form.Visible);

				// FireScan got exactly one argument, the whole folder path.
				Assert.Equal(new string[] { music }, File.ReadAllLines(args));
				Assert.True(registry.Written);
				// This DemoFolder has no Audio folder, so ServerPath keeps C:\Demo and no
				// PlayList.fps is written.
				Assert.Equal(@"C:\Demo", folder.Scalar("SELECT ServerPath FROM LIBRARY WHERE PjesmaID = 1"));
				Assert.False(File.Exists(Path.Combine(folder.Folder, "OnAir", "PlayList.fps")));
			}
		}
	}
}
