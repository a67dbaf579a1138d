/*
 * Runs a setup wizard that, in install mode, collects a radio station name, output and cue audio
 * devices and music folders to scan, then writes a config file, database paths, registry settings
 * and demo playlists under the install path; in uninstall mode it removes those folders and the
 * registry key instead. The constructor records the path and mode, and the Load handler picks the
 * branch: uninstall deletes and closes at once, while install fills the typed Settings tables with
 * defaults. Each Next click checks the current tab and moves on in the order radio, audio, scan,
 * skipping the audio tab when only one device is found. The Settings dataset is the shared state:
 * SetDefaults creates its rows, the click handler and GetAudioDevicesSettings fill in choices, and
 * SaveSettingsToRegistry copies it to HKLM\SOFTWARE\BelveTro. The Access database is reached by
 * each helper through its own Jet OLE DB connection built from the install path.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using Microsoft.DirectX.DirectSound;
using System.Diagnostics;
using CP.Windows.Forms;
using System.Data.OleDb;
using PlayListOpsII;

namespace BelveTroDemo
{
	/// <summary>
	/// Summary description for SetupForm.
	/// </summary>
	public class SetupForm : System.Windows.Forms.Form
	{
		private System.Collections.IDictionary installState;
		/// <summary>
		/// Chosen once in the constructor; the Load handler branches on it.
		/// </summary>
		private BelveTroDemo.SetupForm.Mode installMode;
		/// <summary>
		/// Root folder for every path the form builds; DeleteFromDir compares against it to keep
		/// this folder itself from being removed.
		/// </summary>
		private string installPath;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabSetupScreens;
		private Infragistics.Win.Misc.UltraButton btnNext;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabpFinished;
		private System.Windows.Forms.CheckedListBox chklstAudio;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabpAudio;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabpScan;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbCueDevice;
		/// <summary>
		/// Typed dataset whose tables become registry keys; SetDefaults must run before any code
		/// indexes Rows[0] of its tables.
		/// </summary>
		private BelveTroDemo.dsSettings Settings;
		private System.Windows.Forms.ImageList imageList1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabpRadio;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtRadio;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		/// <summary>
		/// Holds the AudioDevice rows bound to the cue combo; rows are added by EnumAudioDevices in
		/// the same order as the checked list.
		/// </summary>
		private dsValues Values;
		/// <summary>
		/// Station name entered on the radio tab; read by SaveConfigFile, so it must be set before
		/// that call.
		/// </summary>
		private string radio;
		/// <summary>
		/// Window whose handle is zero, passed as the owner of the folder browser dialog so it has
		/// no owning form.
		/// </summary>
		private class NullWindow : IWin32Window
		{
			// singleton instance of this class
			private static IWin32Window soleInstance = new NullWindow();
			private NullWindow()
			{
			}
			#region IWin32Window Members
			public IntPtr Handle
			{
				// A zero handle is how this stands in for "no owner window".
				get { return (IntPtr)0; }
			}
			public static IWin32Window Window
			{
				get { return soleInstance; }
			}
			#endregion
		}
		/// <summary>
		/// Only stores the arguments; all setup or removal work starts when the form loads.
		/// </summary>
		public SetupForm(IDictionary State, string Path, Mode Mode)
		{
			InitializeComponent();
			installPath = Path;
			installState = State;
			installMode = Mode;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("AudioDevice", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
			Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BelveTroDemo.SetupForm));
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.tabpAudio = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.cmbCueDevice = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.Values = new BelveTroDemo.dsValues();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.chklstAudio = new System.Windows.Forms.CheckedListBox();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.tabpRadio = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.txtRadio = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.tabpScan = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.tabpFinished = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnNext = new Infragistics.Win.Misc.UltraButton();
			this.tabSetupScreens = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.Settings = new BelveTroDemo.dsSettings();
			this.tabpAudio.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbCueDevice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Values)).BeginInit();
			this.tabpRadio.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRadio)).BeginInit();
			this.tabpScan.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
			this.tabpFinished.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabSetupScreens)).BeginInit();
			this.tabSetupScreens.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Settings)).BeginInit();
			this.SuspendLayout();
			// 
			// tabpAudio
			// 
			this.tabpAudio.Controls.Add(this.cmbCueDevice);
			this.tabpAudio.Controls.Add(this.ultraLabel1);
			this.tabpAudio.Controls.Add(this.chklstAudio);
			this.tabpAudio.Controls.Add(this.ultraLabel4);
			this.tabpAudio.Location = new System.Drawing.Point(-10000, -10000);
			this.tabpAudio.Name = "tabpAudio";
			this.tabpAudio.Size = new System.Drawing.Size(488, 264);
			// 
			// cmbCueDevice
			// 
			appearance8.TextHAlign = Infragistics.Win.HAlign.Center;
			this.cmbCueDevice.Appearance = appearance8;
			this.cmbCueDevice.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbCueDevice.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbCueDevice.DataMember = "AudioDevice";
			this.cmbCueDevice.DataSource = this.Values;
			this.cmbCueDevice.DisplayLayout.AutoFitColumns = true;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Width = 84;
			ultraGridColumn16.Header.VisiblePosition = 1;
			ultraGridColumn16.Width = 141;
			ultraGridBand1.Columns.AddRange(new object[] {
															 ultraGridColumn1,
															 ultraGridColumn16});
			this.cmbCueDevice.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.cmbCueDevice.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbCueDevice.DisplayMember = "Text";
			this.cmbCueDevice.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbCueDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(238)));
			this.cmbCueDevice.Location = new System.Drawing.Point(244, 64);
			this.cmbCueDevice.Name = "cmbCueDevice";
			this.cmbCueDevice.Size = new System.Drawing.Size(244, 21);
			this.cmbCueDevice.TabIndex = 19;
			this.cmbCueDevice.Tag = "13";
			this.cmbCueDevice.ValueMember = "Value";
			this.cmbCueDevice.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.cmbCueDevice_InitializeLayout);
			// 
			// Values
			// 
			this.Values.DataSetName = "Values";
			this.Values.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// ultraLabel1
			// 
			appearance46.TextVAlign = Infragistics.Win.VAlign.Bottom;
			this.ultraLabel1.Appearance = appearance46;
			this.ultraLabel1.Location = new System.Drawing.Point(244, 44);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(176, 21);
			this.ultraLabel1.TabIndex = 18;
			this.ultraLabel1.Text = "Audio uredjaj za preslušavanje";
			// 
			// chklstAudio
			// 
			this.chklstAudio.CheckOnClick = true;
			this.chklstAudio.Location = new System.Drawing.Point(16, 44);
			this.chklstAudio.Name = "chklstAudio";
			this.chklstAudio.Size = new System.Drawing.Size(224, 214);
			this.chklstAudio.TabIndex = 7;
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(238)));
			this.ultraLabel4.Location = new System.Drawing.Point(16, 16);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(472, 23);
			this.ultraLabel4.TabIndex = 6;
			this.ultraLabel4.Text = "Audio uređaji";
			// 
			// tabpRadio
			// 
			this.tabpRadio.Controls.Add(this.txtRadio);
			this.tabpRadio.Controls.Add(this.ultraLabel2);
			this.tabpRadio.Location = new System.Drawing.Point(0, 0);
			this.tabpRadio.Name = "tabpRadio";
			this.tabpRadio.Size = new System.Drawing.Size(488, 264);
			// 
			// txtRadio
			// 
			this.txtRadio.Location = new System.Drawing.Point(16, 44);
			this.txtRadio.Name = "txtRadio";
			this.txtRadio.NullText = "Unesite ime radio stanice..";
			appearance47.ForeColor = System.Drawing.Color.DarkGray;
			this.txtRadio.NullTextAppearance = appearance47;
			this.txtRadio.Size = new System.Drawing.Size(280, 21);
			this.txtRadio.TabIndex = 10;
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(238)));
			this.ultraLabel2.Location = new System.Drawing.Point(16, 16);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(472, 23);
			this.ultraLabel2.TabIndex = 9;
			this.ultraLabel2.Text = "Radio";
			// 
			// tabpScan
			// 
			this.tabpScan.Controls.Add(this.ultraTextEditor1);
			this.tabpScan.Controls.Add(this.ultraLabel5);
			this.tabpScan.Location = new System.Drawing.Point(-10000, -10000);
			this.tabpScan.Name = "tabpScan";
			this.tabpScan.Size = new System.Drawing.Size(488, 264);
			// 
			// ultraTextEditor1
			// 
			editorButton1.Text = "...";
			this.ultraTextEditor1.ButtonsRight.Add(editorButton1);
			this.ultraTextEditor1.Location = new System.Drawing.Point(16, 44);
			this.ultraTextEditor1.Name = "ultraTextEditor1";
			this.ultraTextEditor1.NullText = "Odaberite direktorij s glazbom....";
			appearance48.ForeColor = System.Drawing.Color.DarkGray;
			this.ultraTextEditor1.NullTextAppearance = appearance48;
			this.ultraTextEditor1.Size = new System.Drawing.Size(280, 21);
			this.ultraTextEditor1.TabIndex = 8;
			this.ultraTextEditor1.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ultraTextEditor1_EditorButtonClick);
			// 
			// ultraLabel5
			// 
			this.ultraLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(238)));
			this.ultraLabel5.Location = new System.Drawing.Point(16, 16);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(472, 23);
			this.ultraLabel5.TabIndex = 7;
			this.ultraLabel5.Text = "Lokacije audio datoteka";
			// 
			// tabpFinished
			// 
			this.tabpFinished.Controls.Add(this.ultraLabel7);
			this.tabpFinished.Location = new System.Drawing.Point(-10000, -10000);
			this.tabpFinished.Name = "tabpFinished";
			this.tabpFinished.Size = new System.Drawing.Size(488, 264);
			// 
			// ultraLabel7
			// 
			this.ultraLabel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(238)));
			this.ultraLabel7.Location = new System.Drawing.Point(16, 16);
			this.ultraLabel7.Name = "ultraLabel7";
			this.ultraLabel7.Size = new System.Drawing.Size(472, 23);
			this.ultraLabel7.TabIndex = 7;
			this.ultraLabel7.Text = "Gotovo";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(500, 70);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(400, 348);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(88, 24);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// tabSetupScreens
			// 
			this.tabSetupScreens.BackColor = System.Drawing.SystemColors.Control;
			this.tabSetupScreens.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tabSetupScreens.Controls.Add(this.tabpAudio);
			this.tabSetupScreens.Controls.Add(this.tabpScan);
			this.tabSetupScreens.Controls.Add(this.tabpFinished);
			this.tabSetupScreens.Controls.Add(this.tabpRadio);
			this.tabSetupScreens.Location = new System.Drawing.Point(4, 72);
			this.tabSetupScreens.Name = "tabSetupScreens";
			this.tabSetupScreens.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabSetupScreens.Size = new System.Drawing.Size(488, 264);
			this.tabSetupScreens.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2000;
			this.tabSetupScreens.TabIndex = 4;
			ultraTab1.TabPage = this.tabpRadio;
			ultraTab1.Text = "tab3";
			ultraTab2.TabPage = this.tabpAudio;
			ultraTab2.Text = "tab1";
			ultraTab3.TabPage = this.tabpScan;
			ultraTab3.Text = "tab2";
			ultraTab4.TabPage = this.tabpFinished;
			ultraTab4.Text = "tab4";
			this.tabSetupScreens.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
						ultraTab1,
						ultraTab2,
						ultraTab3,
						ultraTab4});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(488, 264);
			// 
			// Settings
			// 
			this.Settings.DataSetName = "Settings";
			this.Settings.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// SetupForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(498, 382);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.tabSetupScreens);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "SetupForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Advanced Options";
			this.Load += new System.EventHandler(this.DBSetupForm_Load);
			this.tabpAudio.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbCueDevice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Values)).EndInit();
			this.tabpRadio.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtRadio)).EndInit();
			this.tabpScan.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
			this.tabpFinished.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabSetupScreens)).EndInit();
			this.tabSetupScreens.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Settings)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Branches on the mode: uninstall removes files and settings and closes, install prepares
		/// defaults and leaves the wizard open, and any other value just closes.
		/// </summary>
		private void DBSetupForm_Load(object sender, System.EventArgs e)
		{
			if(installMode == Mode.Uninstall)
			{
				// These three folders are removed without a check, so if one is missing
				// Directory.GetDirectories throws and the uninstall stops there.
				DeleteFromDir(Path.Combine(installPath, "OnAir"), true);
				DeleteFromDir(Path.Combine(installPath, "FireOpsII"), true);
				DeleteFromDir(Path.Combine(installPath, "Database"), true);
				if(Directory.Exists(Path.Combine(installPath, "Audio"))) 
				{
					DeleteFromDir(Path.Combine(installPath, "Audio"), true);	
				}
				string RegistryData = "SOFTWARE\\BelveTro\\";
				RegistryKey Reg = Registry.LocalMachine;
				// Removes the whole BelveTro key under HKLM. This needs write access to HKLM, and
				// it throws if the key does not exist.
				Reg.DeleteSubKeyTree(RegistryData);

				// The finished tab is selected just before Close, so the form never waits for
				// input in this mode.
				tabSetupScreens.SelectedTab =  tabpFinished.Tab;
				Close();
			}
			else if(installMode == Mode.Install)
			{
				SetDefaults();
				// Hides the numeric Value column and the headers so the cue drop-down shows only
				// device names.
				cmbCueDevice.DisplayLayout.Bands[0].Columns[0].Hidden = true;
				cmbCueDevice.DisplayLayout.Bands[0].ColHeadersVisible = false;
			}
			else
			{
				Close();
			}
		}
		/// <summary>
		/// Removes a folder depth first: subfolders, then its files, then the folder itself. The
		/// install path is compared as a plain string, so only that exact folder is kept; for
		/// example installPath\OnAir and everything in it is deleted.
		/// </summary>
		private void DeleteFromDir(string Path, bool del_subdirs)
		{
			if (del_subdirs)
			{
				string[] subdirs = Directory.GetDirectories(Path);
				foreach (string s in subdirs)
					DeleteFromDir (s, true);
			}

			string[] files = Directory.GetFiles(Path);
			foreach (string s in files)
				File.Delete (s);
			
			if(installPath != Path)
				Directory.Delete(Path);
		}
		/// <summary>
		/// Drives the wizard; each branch checks the current tab's input, returns early with a
		/// message box when it is missing, and otherwise saves and moves to the next tab or closes.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if(tabSetupScreens.SelectedTab == tabpRadio.Tab)
			{
				if(txtRadio.Text == "")
				{
					MessageBox.Show("Morate upisati ime radio stanice...","Greška",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				else
				{
					radio = txtRadio.Text;
					// Licensing row 0 exists because SetDefaults ran at Load, so this overwrites
					// the value it set there.
					Settings.Licensing.Rows[0]["Customer"] = radio;

					// Order matters: the config file needs radio set above, and EnumAudioDevices
					// fills Values before the device count is tested.
					SaveConfigFile();
					SetDBValues();
					EnumAudioDevices();
					// One remaining device means no choice to make, so its settings are filled in
					// automatically and the audio tab is skipped.
					if(Values.AudioDevice.Rows.Count == 1)
					{
						GetAudioDevicesSettings();
						SaveSettingsToRegistry();
						tabSetupScreens.SelectedTab = tabpScan.Tab;
					}
					else
					{
						tabSetupScreens.SelectedTab = tabpAudio.Tab;
					}
				}			
			}
			else if(tabSetupScreens.SelectedTab == tabpAudio.Tab)
			{
				if(chklstAudio.CheckedItems.Count == 0)
				{
					MessageBox.Show("Morate označiti najmanje jednu izlaznu audio karticu","Greška",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				// Accepts between one and four output devices; the cue device is checked
				// separately.
				if(chklstAudio.CheckedItems.Count > 4)
				{
					MessageBox.Show("Moguće je označiti najviše 4 izlazne audio kartice","Greška",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				if(cmbCueDevice.SelectedRow == null)
				{
					MessageBox.Show("Obavezno je označiti audio karticu za preslušavanje (predslušanje)","Greška",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				else
				{
					GetAudioDevicesSettings();
					SaveSettingsToRegistry();
					tabSetupScreens.SelectedTab = tabpScan.Tab;
				}
			}
			else if(tabSetupScreens.SelectedTab == tabpScan.Tab)
			{
				// An empty folder asks for confirmation with No as default; Yes finishes without
				// scanning, No reopens the folder browser.
				if(ultraTextEditor1.Text == "")
				{
					if(MessageBox.Show("Da li stvarno želite preskočiti traženje pjesama? (nije preporučeno)","Da li ste sigurni?",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						if(Directory.Exists(Path.Combine(installPath, "Audio"))) 
						{
							UpdateLibrary();
							SavePlayList();
						}
						SaveSettingsToRegistry();
						Close();
					}
					else
					{
						// Called with null arguments; the handler ignores both, so this just opens
						// the folder browser.
						ultraTextEditor1_EditorButtonClick(null,null);						
					}
				}
				else
				{
					// Blocks until the external scanner exits, then offers to pick another folder;
					// each new choice replaces the text and is scanned on the next click.
					ScanAudio();
					if(MessageBox.Show("Želite li pretražiti još direktorija?","Pretraživanje",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						ultraTextEditor1_EditorButtonClick(null,null);						
					}
					else
					{
						// The library path and demo playlists are written only when an Audio
						// folder is present under the install path.
						if(Directory.Exists(Path.Combine(installPath, "Audio"))) 
						{
							UpdateLibrary();
							SavePlayList();
						}
						SaveSettingsToRegistry();
						Close();
					}
				}
			}
			else if(tabSetupScreens.SelectedTab == tabpFinished.Tab)
			{
				Close();
			}
		}
		/// <summary>
		/// Loads a playlist from the database for the time window set by FilterStart and FilterEnd
		/// and writes it twice, as the on-air playlist and as DEMO.fps in the Lists folder.
		/// </summary>
		private void SavePlayList()
		{
			string sqlSettings    = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + Path.Combine(installPath, "Database", "BelveTro.mdb") + "\";Mode=Share Deny None";
			OleDbConnection MyConnection = new OleDbConnection(sqlSettings);
			// The connection is opened before the loader gets it and closed at the end only if
			// still open; an exception in between leaves it open.
			MyConnection.Open();


			ALTALOR.PlayListDbLoader DbLoader = new ALTALOR.PlayListDbLoader();
			DbLoader.DbConnection = MyConnection;
			DbLoader.FilterStart = new DateTime(2005,10,30,0,0,0);
			DbLoader.FilterEnd = new DateTime(2005,10,30,5,59,59);
			PlayList aList = DbLoader.LoadPlayList();
			
			// The connection string is passed with each save alongside the file path.
			aList.SaveFile(Path.Combine(this.installPath, "OnAir", "PlayList.fps"),sqlSettings);
			aList.SaveFile(Path.Combine(this.installPath, "OnAir", "Lists", "DEMO.fps") ,sqlSettings);

			if(MyConnection.State == System.Data.ConnectionState.Open)
				MyConnection.Close();
		}

		private void SaveConfigFile()
		{
			StreamWriter My_Stream ;
			// File.CreateText replaces any existing file; the FireOpsII folder must already exist
			// or this throws.
			My_Stream = File.CreateText(Path.Combine(installPath, "FireOpsII", "firebase.cfg"));

			// Writes a single line of the form name;database;lists folder. For example, radio
			// "Radio1" and install path C:\FP give
			// "Radio1;C:\FP\Database\BelveTro.mdb;C:\FP\OnAir\Lists".
			My_Stream.WriteLine(String.Format("{0};{1}{2}Database{2}BelveTro.mdb;{1}{2}OnAir{2}Lists",radio,installPath,Path.DirectorySeparatorChar));

			// Closing flushes the written line to disk.
			My_Stream.Close();
		}
		/// <summary>
		/// Copies every non-empty Settings table except ReplaceDirPairs into its own subkey of
		/// HKLM\SOFTWARE\BelveTro, so it needs write access to HKLM. Repeated calls overwrite the
		/// same values.
		/// </summary>
		private void SaveSettingsToRegistry()
		{
			string RegistryData = "SOFTWARE\\BelveTro\\";
			RegistryKey Reg = Registry.LocalMachine;

			int j;
			foreach(DataTable table in Settings.Tables)
			{
				if(table.TableName != "ReplaceDirPairs" && table.Rows.Count != 0)
				{
					RegistryKey regkey = Reg.CreateSubKey(RegistryData + table.TableName);
					switch(table.TableName)
					{
						case "LibraryButtons":
							// LibraryButtons is stored flat: for rows 0 to 5, each X in a column
							// name becomes the row number, so ButtonXIndex of row 2 is written as
							// Button2Index and FadeoutX as Fadeout2. Fewer than six rows would
							// throw here.
							for(j = 0;j<=5;j++)
							{
								foreach(DataColumn col in table.Columns)
								{
									// Columns without an X, such as ButtonNo, map to the same name
									// every time, so the last row's value is the one left in the
									// key.
									regkey.SetValue(col.ColumnName.Replace("X",j.ToString()),table.Rows[j][col.ColumnName]);
								}									
							}
							break;
						default:
							foreach(DataColumn col in table.Columns)
							{
								// DBNull values are skipped, so a column never set keeps whatever
								// value the key already had.
								if(table.Rows[0][col.ColumnName] != System.DBNull.Value)
								{
									regkey.SetValue(col.ColumnName,table.Rows[0][col.ColumnName]);
								}
							}
							break;
					}
				}
			}
		}
		/// <summary>
		/// Ensures row 0 exists in each single-row table and fills it with fixed defaults; rows
		/// that already exist are overwritten, not replaced.
		/// </summary>
		private void SetDefaults()
		{
			//Audio
			if(Settings.Audio.Rows.Count == 0)
				Settings.Audio.Rows.Add(Settings.Audio.NewAudioRow());

			// 67108864 is 64 × 1024 × 1024 bytes.
			Settings.Audio.Rows[0]["PreloadTotalBufferSize"] = 67108864;
			Settings.Audio.Rows[0]["PreloadFileBufferSize"] = 5177344;
			Settings.Audio.Rows[0]["PreloadConcurrentCount"] = 2;
			Settings.Audio.Rows[0]["BufferCount"] = 3;
			Settings.Audio.Rows[0]["OutputBufferSize"] = 16384;
			Settings.Audio.Rows[0]["Resample"] = 0;
			Settings.Audio.Rows[0]["ResampleFIRLength"] = 80;
			Settings.Audio.Rows[0]["ResampleOutFreq"] = 44100;

			//FileLocations
			if(Settings.FileLocations.Rows.Count == 0)
				Settings.FileLocations.Rows.Add(Settings.FileLocations.NewFileLocationsRow());
			
			Settings.FileLocations.Rows[0]["BelveTroDb"] = Path.Combine(this.installPath, "Database", "BelveTro.mdb");
			Settings.FileLocations.Rows[0]["PlayListDir"] = Path.Combine(this.installPath, "OnAir", "Lists");
			Settings.FileLocations.Rows[0]["JingleDir"] = Path.Combine(this.installPath, "OnAir", "Jingles");
			Settings.FileLocations.Rows[0]["LogDir"] = Path.Combine(this.installPath, "OnAir", "Log");

			//Licensing
			if(Settings.Licensing.Rows.Count == 0)
				Settings.Licensing.Rows.Add(Settings.Licensing.NewLicensingRow());

			// At Load time radio has not been entered yet; the first Next click sets Customer
			// again from the typed name.
			Settings.Licensing.Rows[0]["Customer"] = radio;


			//Others
			if(Settings.Compatibility.Rows.Count == 0)
				Settings.Compatibility.Rows.Add(Settings.Compatibility.NewCompatibilityRow());

			Settings.Compatibility.Rows[0]["PreloadEnabled"] = 0;
			Settings.Compatibility.Rows[0]["FindMusicFile"] = 1;
			Settings.Compatibility.Rows[0]["PrazneKucice"] = 1;

			if(Settings.PlayItemColors.Rows.Count == 0)
				Settings.PlayItemColors.Rows.Add(Settings.PlayItemColors.NewPlayItemColorsRow());

			Settings.PlayItemColors.Rows[0]["Color0Index"] = 11;
			Settings.PlayItemColors.Rows[0]["Color1Index"] = 10;
			Settings.PlayItemColors.Rows[0]["Color2Index"] = 0;
			Settings.PlayItemColors.Rows[0]["Color3Index"] = 12;
			Settings.PlayItemColors.Rows[0]["Color4Index"] = 9;
			Settings.PlayItemColors.Rows[0]["DefaultColor"] = 4;

			if(Settings.SongHistory.Rows.Count == 0)
				Settings.SongHistory.Rows.Add(Settings.SongHistory.NewSongHistoryRow());

			Settings.SongHistory.Rows[0]["SongHistoryInterval0"] = 1;
			Settings.SongHistory.Rows[0]["SongHistoryInterval1"] = 12;
			Settings.SongHistory.Rows[0]["SongHistoryInterval2"] = 24;

			if(Settings.Options.Rows.Count == 0)
				Settings.Options.Rows.Add(Settings.Options.NewOptionsRow());

			Settings.Options.Rows[0]["FileScanLimit"] = 50;
			Settings.Options.Rows[0]["ChannelBlink"] = 3;
			Settings.Options.Rows[0]["TimeSyncServer"] = "localhost";

			// Unlike the other tables, these six rows are added without checking, and
			// SaveSettingsToRegistry reads exactly rows 0 to 5.
			Settings.LibraryButtons.Rows.Add(Settings.LibraryButtons.NewLibraryButtonsRow());
			Settings.LibraryButtons.Rows.Add(Settings.LibraryButtons.NewLibraryButtonsRow());
			Settings.LibraryButtons.Rows.Add(Settings.LibraryButtons.NewLibraryButtonsRow());
			Settings.LibraryButtons.Rows.Add(Settings.LibraryButtons.NewLibraryButtonsRow());
			Settings.LibraryButtons.Rows.Add(Settings.LibraryButtons.NewLibraryButtonsRow());
			Settings.LibraryButtons.Rows.Add(Settings.LibraryButtons.NewLibraryButtonsRow());

			Settings.LibraryButtons.Rows[0]["ButtonXIndex"] = 1;
			Settings.LibraryButtons.Rows[0]["ButtonXCommandType"] = 3;
			Settings.LibraryButtons.Rows[0]["ButtonXCategoryID"] = 9;
			Settings.LibraryButtons.Rows[0]["ButtonXStartDirectory"] = "c:\\";
			Settings.LibraryButtons.Rows[0]["ButtonXDirectory"] = "";
			Settings.LibraryButtons.Rows[0]["ButtonNo"] = 5;
			Settings.LibraryButtons.Rows[0]["FadeoutX"] = 2000;

			Settings.LibraryButtons.Rows[1]["ButtonXIndex"] = 1;
			Settings.LibraryButtons.Rows[1]["ButtonXCommandType"] = 2;
			Settings.LibraryButtons.Rows[1]["ButtonXCategoryID"] = 0;
			Settings.LibraryButtons.Rows[1]["ButtonXStartDirectory"] = "";
			Settings.LibraryButtons.Rows[1]["ButtonXDirectory"] = "";
			Settings.LibraryButtons.Rows[1]["ButtonNo"] = 5;
			Settings.LibraryButtons.Rows[1]["FadeoutX"] = 0;

			Settings.LibraryButtons.Rows[2]["ButtonXIndex"] = 2;
			Settings.LibraryButtons.Rows[2]["ButtonXCommandType"] = 1;
			Settings.LibraryButtons.Rows[2]["ButtonXCategoryID"] = 9;
			Settings.LibraryButtons.Rows[2]["ButtonXStartDirectory"] = "";
			Settings.LibraryButtons.Rows[2]["ButtonXDirectory"] = "";
			Settings.LibraryButtons.Rows[2]["ButtonNo"] = 5;
			Settings.LibraryButtons.Rows[2]["FadeoutX"] = 0;

			Settings.LibraryButtons.Rows[3]["ButtonXIndex"] = 3;
			Settings.LibraryButtons.Rows[3]["ButtonXCommandType"] = 1;
			Settings.LibraryButtons.Rows[3]["ButtonXCategoryID"] = 10;
			Settings.LibraryButtons.Rows[3]["ButtonXStartDirectory"] = "";
			Settings.LibraryButtons.Rows[3]["ButtonXDirectory"] = "";
			Settings.LibraryButtons.Rows[3]["ButtonNo"] = 5;
			Settings.LibraryButtons.Rows[3]["FadeoutX"] = 0;

			Settings.LibraryButtons.Rows[4]["ButtonXIndex"] = 4;
			Settings.LibraryButtons.Rows[4]["ButtonXCommandType"] = 1;
			Settings.LibraryButtons.Rows[4]["ButtonXCategoryID"] = 11;
			Settings.LibraryButtons.Rows[4]["ButtonXStartDirectory"] = "";
			Settings.LibraryButtons.Rows[4]["ButtonXDirectory"] = "";
			Settings.LibraryButtons.Rows[4]["ButtonNo"] = 5;
			Settings.LibraryButtons.Rows[4]["FadeoutX"] = 0;

			Settings.LibraryButtons.Rows[5]["ButtonXIndex"] = 5;
			Settings.LibraryButtons.Rows[5]["ButtonXCommandType"] = 1;
			Settings.LibraryButtons.Rows[5]["ButtonXCategoryID"] = 12;
			Settings.LibraryButtons.Rows[5]["ButtonXStartDirectory"] = "";
			Settings.LibraryButtons.Rows[5]["ButtonXDirectory"] = "";
			Settings.LibraryButtons.Rows[5]["ButtonNo"] = 5;
			Settings.LibraryButtons.Rows[5]["FadeoutX"] = 0;
		}

		/// <summary>
		/// Writes the log folder path into the LogDirectory row of SYSTEM_PARAMETERS; the path
		/// matches LogDir set in SetDefaults.
		/// </summary>
		private void SetDBValues()
		{
			string LogDirAssignment = "UPDATE SYSTEM_PARAMETERS SET ParamValue = ? WHERE ParamKey = \"LogDirectory\"";

			string sqlSettings    = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + Path.Combine(installPath, "Database", "BelveTro.mdb") + "\";Mode=Share Deny None";
			OleDbConnection MyConnection = new OleDbConnection(sqlSettings);
			
			OleDbCommand MyCommand = new OleDbCommand(LogDirAssignment,MyConnection);
			// OLE DB binds ? markers by position, so the parameter name here does not select the
			// placeholder.
			MyCommand.Parameters.AddWithValue("@ParamValue", Path.Combine(installPath, "OnAir", "Log"));
			
			MyConnection.Open();
			MyCommand.ExecuteNonQuery();
			if(MyConnection.State == System.Data.ConnectionState.Open)
				MyConnection.Close();
		}
		/// <summary>
		/// Points the library entry whose Directory is DEMO at the Audio folder under the install
		/// path.
		/// </summary>
		private void UpdateLibrary()
		{
			string LogDirAssignment = "UPDATE LIBRARY SET ServerPath = ? WHERE Directory = \"DEMO\"";

			string sqlSettings    = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + Path.Combine(installPath, "Database", "BelveTro.mdb") + "\";Mode=Share Deny None";
			OleDbConnection MyConnection = new OleDbConnection(sqlSettings);
			
			OleDbCommand MyCommand = new OleDbCommand(LogDirAssignment,MyConnection);
			MyCommand.Parameters.AddWithValue("@ServerPath", Path.Combine(installPath, "Audio"));
			
			MyConnection.Open();
			MyCommand.ExecuteNonQuery();
			if(MyConnection.State == System.Data.ConnectionState.Open)
				MyConnection.Close();
		}
		/// <summary>
		/// Turns the device choices into Device{n}Active and CuerDevice values in Audio row 0. Row
		/// indexes come from chklstAudio, which lists the same devices in the same order as the
		/// combo.
		/// </summary>
		private void GetAudioDevicesSettings()
		{
			//ako je samo jedan device onda na desktopu nece postojati FP audio device tako da ga dodamo programski
			if(this.Values.AudioDevice.Rows.Count == 1)
			{
				// With a single device, its Value is 0, so selecting the first combo row makes
				// CuerDevice 0.
				this.Settings.Audio.Rows[0]["Device0Active"] = 4;
				this.cmbCueDevice.SelectedRow = this.cmbCueDevice.Rows[0];
				this.Settings.Audio.Rows[0]["CuerDevice"] = this.cmbCueDevice.Value;
				return;
			}
			// Saved before the single-choice branch below resets the combo selection, so that
			// reset does not change the stored cue device.
			this.Settings.Audio.Rows[0]["CuerDevice"] = this.cmbCueDevice.Value;
			
			//ako je selektiran samo jedan FP device
			if(this.chklstAudio.CheckedItems.Count == 1)
			{
				// For example, with devices Card A and Card B listed and only Card B checked, the
				// index is 1 and Device1Active is set to 4.
				this.Settings.Audio.Rows[0]["Device" + this.FindAudioDeviceIndex(this.chklstAudio.CheckedItems[0].ToString()) + "Active"] = 4;
				this.cmbCueDevice.SelectedRow = this.cmbCueDevice.Rows[0];
				return;
			}


			for(int i=0;i<this.chklstAudio.CheckedItems.Count;i++)
			{
				// With several outputs checked, each gets 1 instead of 4; entries for unchecked
				// devices are left as they were.
				this.Settings.Audio.Rows[0]["Device" + this.FindAudioDeviceIndex(this.chklstAudio.CheckedItems[i].ToString()) + "Active"] = 1;
			}
		}
		/// <summary>
		/// Returns the position of the first item equal to the given text, as a string; duplicates
		/// resolve to the first match, and a missing item gives null, which turns the column name
		/// into DeviceActive.
		/// </summary>
		private string FindAudioDeviceIndex(string Item)
		{
			int i = 0;
			foreach(string device in this.chklstAudio.Items)
			{
				if(device == Item)
				{
					return i.ToString();
				}
				i++;
			}
			return null;
		}
		public enum Mode
		{
			Install	= 0,
			Uninstall = 1
		}
		/// <summary>
		/// Runs FireScan.exe from the install folder with the chosen folder as a quoted argument
		/// and blocks the UI until it exits; a failure to start is shown in a message box rather
		/// than thrown.
		/// </summary>
		private void ScanAudio()
		{
			System.Diagnostics.Process p = null;
			try
			{
				p = new System.Diagnostics.Process();
				p.StartInfo.WorkingDirectory = this.installPath;
				p.StartInfo.FileName = Path.Combine(this.installPath, "FireScan.exe");
				p.StartInfo.Arguments = "\"" + ultraTextEditor1.Text + "\"";
				p.StartInfo.CreateNoWindow = false;
				p.Start();
				p.WaitForExit();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message + "\n\n" + ex.InnerException,"Greška",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Fills chklstAudio and Values.AudioDevice with every device except one described as
		/// Primary Sound Driver; i only advances for added devices, so Value matches the list
		/// position.
		/// </summary>
		private void EnumAudioDevices()
		{
			int i = 0;
			DevicesCollection colAudio = new DevicesCollection();
			// Stores the count minus one, which equals the number of devices added below only when
			// exactly one entry is the primary driver.
			Settings.Audio.Rows[0]["DevicesCount"] = colAudio.Count - 1;
			foreach(DeviceInformation info in colAudio)
			{
				DeviceDescription thisDepi = new DeviceDescription( info );
				//instanciranje DirectSound Deviceva da ne bi bilo errora kasnije
				if(Guid.Empty == thisDepi.info.DriverGuid)
				{
					// The created devices are not kept; an empty DriverGuid uses the
					// default-device constructor.
					new Device();
				}
				else
				{
					try
					{
						new Device( thisDepi.info.DriverGuid );
					}
					catch
					{
						// If the GUID constructor fails, the default device is tried instead; an
						// exception from this fallback reaches btnNext_Click.
						new Device ();
					}
				}
				if(thisDepi.info.Description != "Primary Sound Driver")
				{
					chklstAudio.Items.Add(thisDepi.info.Description);
					dsValues.AudioDeviceRow NewRow = Values.AudioDevice.NewAudioDeviceRow();
					NewRow.Text = thisDepi.info.Description;
					NewRow.Value = i;
					Values.AudioDevice.Rows.Add(NewRow);
					i++;
				}
			}
		}

		#region Utility classes and structures
		/// <summary>
		/// Wraps a DeviceInformation so its ToString returns the device description.
		/// </summary>
		private struct DeviceDescription
		{
			public DeviceInformation info;
			public override string ToString()
			{
				return info.Description;
			}
			public DeviceDescription( DeviceInformation d )
			{
				info = d;
			}
		}
		#endregion

		private void cmbCueDevice_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{

		}

		/// <summary>
		/// Opens a folder browser and, when a folder is confirmed, puts its path in the text box;
		/// cancelling leaves the text unchanged.
		/// </summary>
		private void ultraTextEditor1_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			CP.Windows.Forms.ShellFolderBrowser MyDialog = new CP.Windows.Forms.ShellFolderBrowser();
			if(MyDialog.ShowDialog(NullWindow.Window) == true)
			{
				ultraTextEditor1.Text = MyDialog.FolderPath;
				try
				{
					// Adds a trailing separator, so C:\Music becomes C:\Music\ while C:\ stays as
					// it is. An empty path makes Substring throw, and the catch leaves the text
					// empty.
					if(ultraTextEditor1.Text.Substring(ultraTextEditor1.Text.Length - 1,1) != Path.DirectorySeparatorChar.ToString())
						ultraTextEditor1.Text += Path.DirectorySeparatorChar;
				}
				catch{}
			}
		}
	}
}
