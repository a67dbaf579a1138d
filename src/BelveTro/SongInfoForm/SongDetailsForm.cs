/*
 * Edits one song's metadata and its four playback markers (cue in, intro, eom, cue out) in a modal
 * WinForms dialog backed by an OleDb connection. The constructor resolves the audio file, and
 * InitUI fills the combos from the database and config and turns stored durations into absolute
 * millisecond marker positions; Load then refuses missing or VBR files. While the song plays, a 9
 * ms one-shot timer on the UI thread redraws the position bar, level meters and flags, and starts
 * the selected mix song once playback passes eom. A marker is picked with F9–F12 or its label,
 * then moved by arrow keys or a Ctrl+left click on the position bar, each move clamped against its
 * neighbours. Snimi writes fields and markers back into the song info in relative form, and
 * closing stops both players and, when the file was found, stores the mix song list.
 */
namespace BelveTro.SongInfoForm
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.OleDb;
	using BelveTro.Common;
	using BelveTro.XmlIme;
	using Infragistics.Win.Misc;
	using FireMP3Tools;

	public class SongDetailsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttSave;
		private System.Windows.Forms.Button buttCancel;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TextBox txtNaziv;
		private System.Windows.Forms.TextBox txtIzvodjac;
		private System.Windows.Forms.TextBox txtAlbum;
		private System.Windows.Forms.DateTimePicker dateDatum;
		private System.Windows.Forms.ComboBox comboKategorija;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label	lblPlay;
		private BelveTro.Common.SimpleAudioPlayer simpleAudioPlayer;
		private System.Timers.Timer timerSongTimer;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressSongPosition;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressLeftChannel;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressRightChannel;
		private Infragistics.Win.Misc.UltraLabel lblCueIn;
		private Infragistics.Win.Misc.UltraLabel lblIntro;
		private Infragistics.Win.Misc.UltraLabel lblCueOut;
		private Infragistics.Win.Misc.UltraLabel lblSetIntro;
		private Infragistics.Win.Misc.UltraLabel lblSetEom;
		private Infragistics.Win.Misc.UltraLabel lblSetCueOut;
		private Infragistics.Win.Misc.UltraLabel lblSetCueIn;
		private Infragistics.Win.Misc.UltraButton cmdPlay;
		private Infragistics.Win.Misc.UltraLabel lblTime;
		private System.Windows.Forms.Label lblVocalFlag;
		private Infragistics.Win.Misc.UltraLabel lblEom;
		private System.Windows.Forms.Label lblEomFlag;
		private System.Windows.Forms.TextBox txtGodina;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.Label lblFrequency;
		private System.Windows.Forms.Label lblChannelMode;
		private System.Windows.Forms.Label lblBitrate;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor comboMixingMode;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button buttAdd;
		private System.Windows.Forms.Button buttChange;
		private System.Windows.Forms.Button buttErase;
		private System.Windows.Forms.ComboBox comboMixSongs;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private BelveTro.Common.SimpleAudioPlayer simpleAudioPlayerForMix;
		/// <summary>
		/// Mirrors whether Ctrl was held at the last key event; KeyDown and KeyUp both refresh it,
		/// and a left click on the position bar uses it to choose between moving the active marker
		/// and seeking.
		/// </summary>
		private bool _isCtrlPressed;
		private BelveTro.XmlIme.SongInfo _songInfo;
		/// <summary>
		/// Marker positions are absolute milliseconds from the file start, displayed through
		/// DateTime ticks (1 ms is 10000 ticks); the marker editing methods clamp each move so that
		/// cue in, intro, eom and cue out stay in that order.
		/// </summary>
		private int _iPosCueIn;
		private int _iPosIntro;
		private int _iPosEom;
		private int _iPosCueOut;
		// ovaj enum oznacava markere koji se mogu pomijerati tasterima
		// ili na rezervni vremenski indikator presjeka pjesme.
		private enum Markers
		{
			None,
			CueIn,
			Intro,
			Eom,
			CueOut
		};
		/// <summary>
		/// Marker that the arrow keys, Ctrl+click and Play act on; with None the arrows move
		/// nothing and Play starts from zero.
		/// </summary>
		private Markers _ActiveMarker;
		/// <summary>
		/// Full path found from the song's extension-less name; when it is empty the constructor
		/// skips InitUI and the Closed handler skips saving the mix list.
		/// </summary>
		private string _strFileName;
		private OleDbConnection _connection;
		private System.Windows.Forms.TextBox txtMarkerFocus;
		private System.Timers.Timer timerMixSongTimer;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtTrackNo;
		/// <summary>
		/// One-shot guard so the mix song starts only once per pass over eom; EomStatusChanged
		/// recomputes it after every seek or eom move, re-arming it when playback is moved back
		/// before eom.
		/// </summary>
		private bool _bEomPassed;
		private int _UserID;
		private FenteLor.VuMeterControl vuMeterControl1;
		/// <summary>
		/// Decaying peak levels for the VU meter, in the player's raw energy units where 32768 is
		/// full scale.
		/// </summary>
		private int _peakLeft = 0;
		private int _peakRight = 0;
		private string _UserName;
		/// <summary>
		/// Set only by Snimi so the Closing handler lets the dialog close without asking; Closed
		/// clears it again.
		/// </summary>
		private bool isSaved;

		public SongDetailsForm(BelveTro.XmlIme.SongInfo si, OleDbConnection conn, int UserID, string UserName, bool isInDb)
		{
			InitializeComponent();

			_ActiveMarker = Markers.None;
			_isCtrlPressed = false;
			_connection = conn;
			_songInfo = si;
			_bEomPassed = false;
			_UserID = UserID; 
			_UserName = UserName;
			_strFileName = FileNameManipulation.FindSongFileNameFromFilenameWithoutExtension(_songInfo.Filename);
			// With no file found the form is left without categories, mix songs or marker values;
			// the Load handler then reports the error and cancels the dialog.
			if(_strFileName == "")
				return;
			
			simpleAudioPlayer.SetFile(_strFileName);
			InitUI();

			// The category combo is disabled for songs already in the database, so Snimi writes
			// back the category text that was loaded.
			if(isInDb)
			{
				comboKategorija.Enabled = false;
			}

			isSaved = false;
		}

		#region Windows Form Desiner Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SongDetailsForm));
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			this.panel1 = new System.Windows.Forms.Panel();
			this.vuMeterControl1 = new FenteLor.VuMeterControl();
			this.label13 = new System.Windows.Forms.Label();
			this.txtTrackNo = new System.Windows.Forms.TextBox();
			this.buttErase = new System.Windows.Forms.Button();
			this.buttChange = new System.Windows.Forms.Button();
			this.buttAdd = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.comboMixSongs = new System.Windows.Forms.ComboBox();
			this.comboMixingMode = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.label11 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lblBitrate = new System.Windows.Forms.Label();
			this.lblChannelMode = new System.Windows.Forms.Label();
			this.lblFrequency = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.txtGodina = new System.Windows.Forms.TextBox();
			this.lblTime = new Infragistics.Win.Misc.UltraLabel();
			this.cmdPlay = new Infragistics.Win.Misc.UltraButton();
			this.lblSetCueOut = new Infragistics.Win.Misc.UltraLabel();
			this.lblSetEom = new Infragistics.Win.Misc.UltraLabel();
			this.lblSetIntro = new Infragistics.Win.Misc.UltraLabel();
			this.lblSetCueIn = new Infragistics.Win.Misc.UltraLabel();
			this.lblCueOut = new Infragistics.Win.Misc.UltraLabel();
			this.lblEom = new Infragistics.Win.Misc.UltraLabel();
			this.lblIntro = new Infragistics.Win.Misc.UltraLabel();
			this.lblCueIn = new Infragistics.Win.Misc.UltraLabel();
			this.lblEomFlag = new System.Windows.Forms.Label();
			this.lblVocalFlag = new System.Windows.Forms.Label();
			this.lblPlay = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.comboKategorija = new System.Windows.Forms.ComboBox();
			this.dateDatum = new System.Windows.Forms.DateTimePicker();
			this.txtAlbum = new System.Windows.Forms.TextBox();
			this.txtIzvodjac = new System.Windows.Forms.TextBox();
			this.txtNaziv = new System.Windows.Forms.TextBox();
			this.progressSongPosition = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.progressRightChannel = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.progressLeftChannel = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.buttSave = new System.Windows.Forms.Button();
			this.buttCancel = new System.Windows.Forms.Button();
			this.simpleAudioPlayer = new BelveTro.Common.SimpleAudioPlayer(this.components);
			this.timerSongTimer = new System.Timers.Timer();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.simpleAudioPlayerForMix = new BelveTro.Common.SimpleAudioPlayer(this.components);
			this.txtMarkerFocus = new System.Windows.Forms.TextBox();
			this.timerMixSongTimer = new System.Timers.Timer();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboMixingMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timerSongTimer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timerMixSongTimer)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel1.Controls.Add(this.vuMeterControl1);
			this.panel1.Controls.Add(this.label13);
			this.panel1.Controls.Add(this.txtTrackNo);
			this.panel1.Controls.Add(this.buttErase);
			this.panel1.Controls.Add(this.buttChange);
			this.panel1.Controls.Add(this.buttAdd);
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.comboMixSongs);
			this.panel1.Controls.Add(this.comboMixingMode);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.lblBitrate);
			this.panel1.Controls.Add(this.lblChannelMode);
			this.panel1.Controls.Add(this.lblFrequency);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.txtFileName);
			this.panel1.Controls.Add(this.txtGodina);
			this.panel1.Controls.Add(this.lblTime);
			this.panel1.Controls.Add(this.cmdPlay);
			this.panel1.Controls.Add(this.lblSetCueOut);
			this.panel1.Controls.Add(this.lblSetEom);
			this.panel1.Controls.Add(this.lblSetIntro);
			this.panel1.Controls.Add(this.lblSetCueIn);
			this.panel1.Controls.Add(this.lblCueOut);
			this.panel1.Controls.Add(this.lblEom);
			this.panel1.Controls.Add(this.lblIntro);
			this.panel1.Controls.Add(this.lblCueIn);
			this.panel1.Controls.Add(this.lblEomFlag);
			this.panel1.Controls.Add(this.lblVocalFlag);
			this.panel1.Controls.Add(this.lblPlay);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.comboKategorija);
			this.panel1.Controls.Add(this.dateDatum);
			this.panel1.Controls.Add(this.txtAlbum);
			this.panel1.Controls.Add(this.txtIzvodjac);
			this.panel1.Controls.Add(this.txtNaziv);
			this.panel1.Controls.Add(this.progressSongPosition);
			this.panel1.Controls.Add(this.progressRightChannel);
			this.panel1.Controls.Add(this.progressLeftChannel);
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(624, 328);
			this.panel1.TabIndex = 34;
			// 
			// vuMeterControl1
			// 
			this.vuMeterControl1.Back = ((System.Drawing.Image)(resources.GetObject("vuMeterControl1.Back")));
			this.vuMeterControl1.LeftOn = ((System.Drawing.Image)(resources.GetObject("vuMeterControl1.LeftOn")));
			this.vuMeterControl1.LeftPeak = ((System.Drawing.Image)(resources.GetObject("vuMeterControl1.LeftPeak")));
			this.vuMeterControl1.LeftPeakValue = 0F;
			this.vuMeterControl1.LeftValue = 0.5F;
			this.vuMeterControl1.LeftX = 4;
			this.vuMeterControl1.LeftY = 17;
			this.vuMeterControl1.Location = new System.Drawing.Point(544, 8);
			this.vuMeterControl1.Name = "vuMeterControl1";
			this.vuMeterControl1.PeakHeight = 4;
			this.vuMeterControl1.RightOn = ((System.Drawing.Image)(resources.GetObject("vuMeterControl1.RightOn")));
			this.vuMeterControl1.RightPeak = ((System.Drawing.Image)(resources.GetObject("vuMeterControl1.RightPeak")));
			this.vuMeterControl1.RightPeakValue = 0F;
			this.vuMeterControl1.RightValue = 0.5F;
			this.vuMeterControl1.RightX = 26;
			this.vuMeterControl1.RightY = 17;
			this.vuMeterControl1.Size = new System.Drawing.Size(66, 168);
			this.vuMeterControl1.TabIndex = 102;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(16, 112);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(88, 23);
			this.label13.TabIndex = 83;
			this.label13.Text = "Track#:";
			// 
			// txtTrackNo
			// 
			this.txtTrackNo.Location = new System.Drawing.Point(104, 104);
			this.txtTrackNo.Name = "txtTrackNo";
			this.txtTrackNo.Size = new System.Drawing.Size(72, 21);
			this.txtTrackNo.TabIndex = 4;
			this.txtTrackNo.Text = "";
			this.txtTrackNo.Leave += new System.EventHandler(this.txtTrackNo_Leave);
			// 
			// buttErase
			// 
			this.buttErase.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttErase.Location = new System.Drawing.Point(544, 200);
			this.buttErase.Name = "buttErase";
			this.buttErase.Size = new System.Drawing.Size(64, 24);
			this.buttErase.TabIndex = 12;
			this.buttErase.Text = "Obriši";
			this.buttErase.Click += new System.EventHandler(this.buttErase_Click);
			// 
			// buttChange
			// 
			this.buttChange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttChange.Location = new System.Drawing.Point(464, 200);
			this.buttChange.Name = "buttChange";
			this.buttChange.Size = new System.Drawing.Size(64, 24);
			this.buttChange.TabIndex = 11;
			this.buttChange.Text = "Promijeni";
			this.buttChange.Click += new System.EventHandler(this.buttChange_Click);
			// 
			// buttAdd
			// 
			this.buttAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttAdd.Location = new System.Drawing.Point(384, 200);
			this.buttAdd.Name = "buttAdd";
			this.buttAdd.Size = new System.Drawing.Size(64, 24);
			this.buttAdd.TabIndex = 10;
			this.buttAdd.Text = "Dodaj";
			this.buttAdd.Click += new System.EventHandler(this.buttAdd_Click);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(352, 184);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(32, 23);
			this.label12.TabIndex = 78;
			this.label12.Text = "Mix:";
			// 
			// comboMixSongs
			// 
			this.comboMixSongs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMixSongs.Location = new System.Drawing.Point(384, 176);
			this.comboMixSongs.Name = "comboMixSongs";
			this.comboMixSongs.Size = new System.Drawing.Size(224, 21);
			this.comboMixSongs.TabIndex = 9;
			this.comboMixSongs.SelectedIndexChanged += new System.EventHandler(this.comboMixSongs_SelectedIndexChanged);
			// 
			// comboMixingMode
			// 
			this.comboMixingMode.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.comboMixingMode.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			appearance1.Image = ((System.Drawing.Image)(resources.GetObject("appearance1.Image")));
			valueListItem1.Appearance = appearance1;
			valueListItem1.DataValue = "";
			valueListItem1.DisplayText = "";
			appearance2.Image = ((System.Drawing.Image)(resources.GetObject("appearance2.Image")));
			valueListItem2.Appearance = appearance2;
			valueListItem2.DataValue = "";
			valueListItem2.DisplayText = "";
			appearance3.Image = ((System.Drawing.Image)(resources.GetObject("appearance3.Image")));
			valueListItem3.Appearance = appearance3;
			valueListItem3.DataValue = "";
			valueListItem3.DisplayText = "";
			appearance4.Image = ((System.Drawing.Image)(resources.GetObject("appearance4.Image")));
			valueListItem4.Appearance = appearance4;
			valueListItem4.DataValue = "";
			valueListItem4.DisplayText = "";
			this.comboMixingMode.Items.AddRange(new Infragistics.Win.ValueListItem[] {
																						 valueListItem1,
																						 valueListItem2,
																						 valueListItem3,
																						 valueListItem4});
			this.comboMixingMode.Location = new System.Drawing.Point(184, 176);
			this.comboMixingMode.Name = "comboMixingMode";
			this.comboMixingMode.Size = new System.Drawing.Size(128, 50);
			this.comboMixingMode.TabIndex = 8;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(96, 208);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(88, 23);
			this.label11.TabIndex = 75;
			this.label11.Text = "Način miksanja:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(192, 304);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 23);
			this.label8.TabIndex = 74;
			this.label8.Text = "Bitrate:";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(192, 288);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 23);
			this.label9.TabIndex = 73;
			this.label9.Text = "ChannelMode:";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(192, 272);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 23);
			this.label10.TabIndex = 72;
			this.label10.Text = "Frequency:";
			// 
			// lblBitrate
			// 
			this.lblBitrate.Location = new System.Drawing.Point(272, 304);
			this.lblBitrate.Name = "lblBitrate";
			this.lblBitrate.Size = new System.Drawing.Size(80, 23);
			this.lblBitrate.TabIndex = 71;
			this.lblBitrate.Text = "Bitrate";
			// 
			// lblChannelMode
			// 
			this.lblChannelMode.Location = new System.Drawing.Point(272, 288);
			this.lblChannelMode.Name = "lblChannelMode";
			this.lblChannelMode.Size = new System.Drawing.Size(80, 23);
			this.lblChannelMode.TabIndex = 69;
			this.lblChannelMode.Text = "ChannelMode";
			// 
			// lblFrequency
			// 
			this.lblFrequency.Location = new System.Drawing.Point(272, 272);
			this.lblFrequency.Name = "lblFrequency";
			this.lblFrequency.Size = new System.Drawing.Size(80, 23);
			this.lblFrequency.TabIndex = 67;
			this.lblFrequency.Text = "Frequency";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 23);
			this.label7.TabIndex = 66;
			this.label7.Text = "FileName:";
			// 
			// txtFileName
			// 
			this.txtFileName.Location = new System.Drawing.Point(104, 8);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.ReadOnly = true;
			this.txtFileName.Size = new System.Drawing.Size(440, 21);
			this.txtFileName.TabIndex = 100;
			this.txtFileName.TabStop = false;
			this.txtFileName.Text = "";
			// 
			// txtGodina
			// 
			this.txtGodina.Location = new System.Drawing.Point(104, 176);
			this.txtGodina.Name = "txtGodina";
			this.txtGodina.Size = new System.Drawing.Size(72, 21);
			this.txtGodina.TabIndex = 7;
			this.txtGodina.Text = "";
			this.txtGodina.Leave += new System.EventHandler(this.txtGodina_Leave);
			// 
			// lblTime
			// 
			appearance5.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance5.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblTime.Appearance = appearance5;
			this.lblTime.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lblTime.Font = new System.Drawing.Font("Lucida Console", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblTime.Location = new System.Drawing.Point(360, 72);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(184, 32);
			this.lblTime.TabIndex = 63;
			this.lblTime.Text = "00:00.000";
			// 
			// cmdPlay
			// 
			this.cmdPlay.AcceptsFocus = false;
			this.cmdPlay.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.cmdPlay.Location = new System.Drawing.Point(360, 112);
			this.cmdPlay.Name = "cmdPlay";
			this.cmdPlay.Size = new System.Drawing.Size(176, 56);
			this.cmdPlay.TabIndex = 36;
			this.cmdPlay.TabStop = false;
			this.cmdPlay.Text = "Play (F5)";
			this.cmdPlay.Click += new System.EventHandler(this.cmdPlay_Click);
			// 
			// lblSetCueOut
			// 
			appearance6.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance6.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblSetCueOut.Appearance = appearance6;
			this.lblSetCueOut.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lblSetCueOut.Location = new System.Drawing.Point(528, 272);
			this.lblSetCueOut.Name = "lblSetCueOut";
			this.lblSetCueOut.Size = new System.Drawing.Size(80, 23);
			this.lblSetCueOut.TabIndex = 61;
			this.lblSetCueOut.Text = "cue out (F12)";
			this.lblSetCueOut.Click += new System.EventHandler(this.lblSetCueOut_Click);
			// 
			// lblSetEom
			// 
			appearance7.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblSetEom.Appearance = appearance7;
			this.lblSetEom.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lblSetEom.Location = new System.Drawing.Point(448, 272);
			this.lblSetEom.Name = "lblSetEom";
			this.lblSetEom.Size = new System.Drawing.Size(80, 23);
			this.lblSetEom.TabIndex = 60;
			this.lblSetEom.Text = "eom (F11)";
			this.lblSetEom.Click += new System.EventHandler(this.lblSetEom_Click);
			// 
			// lblSetIntro
			// 
			appearance8.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance8.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblSetIntro.Appearance = appearance8;
			this.lblSetIntro.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lblSetIntro.Location = new System.Drawing.Point(96, 272);
			this.lblSetIntro.Name = "lblSetIntro";
			this.lblSetIntro.Size = new System.Drawing.Size(80, 23);
			this.lblSetIntro.TabIndex = 59;
			this.lblSetIntro.Text = "intro (F10)";
			this.lblSetIntro.Click += new System.EventHandler(this.lblSetIntro_Click);
			// 
			// lblSetCueIn
			// 
			appearance9.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance9.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblSetCueIn.Appearance = appearance9;
			this.lblSetCueIn.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lblSetCueIn.Location = new System.Drawing.Point(16, 272);
			this.lblSetCueIn.Name = "lblSetCueIn";
			this.lblSetCueIn.Size = new System.Drawing.Size(80, 23);
			this.lblSetCueIn.TabIndex = 58;
			this.lblSetCueIn.Text = "cue in (F9)";
			this.lblSetCueIn.Click += new System.EventHandler(this.lblSetCueIn_Click);
			// 
			// lblCueOut
			// 
			appearance10.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance10.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblCueOut.Appearance = appearance10;
			this.lblCueOut.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblCueOut.Location = new System.Drawing.Point(528, 296);
			this.lblCueOut.Name = "lblCueOut";
			this.lblCueOut.Size = new System.Drawing.Size(80, 20);
			this.lblCueOut.TabIndex = 57;
			this.lblCueOut.Text = "00:00.000";
			// 
			// lblEom
			// 
			appearance11.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance11.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblEom.Appearance = appearance11;
			this.lblEom.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblEom.Location = new System.Drawing.Point(448, 296);
			this.lblEom.Name = "lblEom";
			this.lblEom.Size = new System.Drawing.Size(80, 20);
			this.lblEom.TabIndex = 56;
			this.lblEom.Text = "00:00.000";
			// 
			// lblIntro
			// 
			appearance12.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance12.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblIntro.Appearance = appearance12;
			this.lblIntro.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblIntro.Location = new System.Drawing.Point(96, 296);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(80, 20);
			this.lblIntro.TabIndex = 55;
			this.lblIntro.Text = "00:00.000";
			// 
			// lblCueIn
			// 
			appearance13.BackColor = System.Drawing.Color.White;
			appearance13.BackColor2 = System.Drawing.Color.LightGray;
			appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
			appearance13.BorderColor3DBase = System.Drawing.Color.LightGray;
			appearance13.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance13.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblCueIn.Appearance = appearance13;
			this.lblCueIn.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.lblCueIn.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblCueIn.Location = new System.Drawing.Point(16, 296);
			this.lblCueIn.Name = "lblCueIn";
			this.lblCueIn.Size = new System.Drawing.Size(80, 20);
			this.lblCueIn.TabIndex = 54;
			this.lblCueIn.Text = "00:00.000";
			// 
			// lblEomFlag
			// 
			this.lblEomFlag.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblEomFlag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblEomFlag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblEomFlag.Location = new System.Drawing.Point(488, 40);
			this.lblEomFlag.Name = "lblEomFlag";
			this.lblEomFlag.Size = new System.Drawing.Size(56, 24);
			this.lblEomFlag.TabIndex = 44;
			this.lblEomFlag.Text = "eom";
			this.lblEomFlag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVocalFlag
			// 
			this.lblVocalFlag.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblVocalFlag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblVocalFlag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblVocalFlag.Location = new System.Drawing.Point(424, 40);
			this.lblVocalFlag.Name = "lblVocalFlag";
			this.lblVocalFlag.Size = new System.Drawing.Size(56, 24);
			this.lblVocalFlag.TabIndex = 43;
			this.lblVocalFlag.Text = "vocal";
			this.lblVocalFlag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPlay
			// 
			this.lblPlay.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblPlay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPlay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblPlay.Location = new System.Drawing.Point(360, 40);
			this.lblPlay.Name = "lblPlay";
			this.lblPlay.Size = new System.Drawing.Size(56, 24);
			this.lblPlay.TabIndex = 42;
			this.lblPlay.Text = "play";
			this.lblPlay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 184);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 23);
			this.label6.TabIndex = 41;
			this.label6.Text = "Godina:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 160);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 23);
			this.label5.TabIndex = 40;
			this.label5.Text = "Gl. kategorija:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 136);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 23);
			this.label4.TabIndex = 39;
			this.label4.Text = "Datum:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 23);
			this.label3.TabIndex = 38;
			this.label3.Text = "Album:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 23);
			this.label2.TabIndex = 37;
			this.label2.Text = "Izvođač:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 23);
			this.label1.TabIndex = 36;
			this.label1.Text = "Naziv:";
			// 
			// comboKategorija
			// 
			this.comboKategorija.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboKategorija.Location = new System.Drawing.Point(104, 152);
			this.comboKategorija.Name = "comboKategorija";
			this.comboKategorija.Size = new System.Drawing.Size(208, 21);
			this.comboKategorija.TabIndex = 6;
			// 
			// dateDatum
			// 
			this.dateDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateDatum.Location = new System.Drawing.Point(104, 128);
			this.dateDatum.Name = "dateDatum";
			this.dateDatum.Size = new System.Drawing.Size(120, 21);
			this.dateDatum.TabIndex = 5;
			// 
			// txtAlbum
			// 
			this.txtAlbum.Location = new System.Drawing.Point(104, 80);
			this.txtAlbum.Name = "txtAlbum";
			this.txtAlbum.Size = new System.Drawing.Size(208, 21);
			this.txtAlbum.TabIndex = 3;
			this.txtAlbum.Text = "";
			// 
			// txtIzvodjac
			// 
			this.txtIzvodjac.Location = new System.Drawing.Point(104, 56);
			this.txtIzvodjac.Name = "txtIzvodjac";
			this.txtIzvodjac.Size = new System.Drawing.Size(208, 21);
			this.txtIzvodjac.TabIndex = 2;
			this.txtIzvodjac.Text = "";
			// 
			// txtNaziv
			// 
			this.txtNaziv.Location = new System.Drawing.Point(104, 32);
			this.txtNaziv.Name = "txtNaziv";
			this.txtNaziv.Size = new System.Drawing.Size(208, 21);
			this.txtNaziv.TabIndex = 1;
			this.txtNaziv.Text = "";
			// 
			// progressSongPosition
			// 
			this.progressSongPosition.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.progressSongPosition.Location = new System.Drawing.Point(16, 232);
			this.progressSongPosition.Maximum = 2000;
			this.progressSongPosition.Name = "progressSongPosition";
			this.progressSongPosition.SegmentWidth = 1;
			this.progressSongPosition.Size = new System.Drawing.Size(596, 23);
			this.progressSongPosition.Step = 1;
			this.progressSongPosition.SupportThemes = false;
			this.progressSongPosition.TabIndex = 101;
			this.progressSongPosition.Text = "00:00.000";
			this.progressSongPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.progressSongPosition_MouseUp);
			// 
			// progressRightChannel
			// 
			this.progressRightChannel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			appearance14.BackColor = System.Drawing.Color.Red;
			appearance14.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.progressRightChannel.FillAppearance = appearance14;
			this.progressRightChannel.Location = new System.Drawing.Point(584, 16);
			this.progressRightChannel.Name = "progressRightChannel";
			this.progressRightChannel.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.progressRightChannel.Size = new System.Drawing.Size(20, 148);
			this.progressRightChannel.SupportThemes = false;
			this.progressRightChannel.TabIndex = 22;
			this.progressRightChannel.Text = "[Formatted]";
			this.progressRightChannel.TextVisible = false;
			// 
			// progressLeftChannel
			// 
			this.progressLeftChannel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			appearance15.BackColor = System.Drawing.Color.Red;
			appearance15.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.progressLeftChannel.FillAppearance = appearance15;
			this.progressLeftChannel.Location = new System.Drawing.Point(560, 16);
			this.progressLeftChannel.Name = "progressLeftChannel";
			this.progressLeftChannel.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.progressLeftChannel.Size = new System.Drawing.Size(20, 148);
			this.progressLeftChannel.SupportThemes = false;
			this.progressLeftChannel.TabIndex = 21;
			this.progressLeftChannel.Text = "[Formatted]";
			this.progressLeftChannel.TextVisible = false;
			// 
			// buttSave
			// 
			this.buttSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttSave.Location = new System.Drawing.Point(480, 344);
			this.buttSave.Name = "buttSave";
			this.buttSave.TabIndex = 13;
			this.buttSave.Text = "Snimi";
			this.buttSave.Click += new System.EventHandler(this.buttSave_Click);
			// 
			// buttCancel
			// 
			this.buttCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttCancel.Location = new System.Drawing.Point(560, 344);
			this.buttCancel.Name = "buttCancel";
			this.buttCancel.TabIndex = 14;
			this.buttCancel.Text = "Odustani";
			this.buttCancel.Click += new System.EventHandler(this.buttCancel_Click);
			// 
			// timerSongTimer
			// 
			this.timerSongTimer.AutoReset = false;
			this.timerSongTimer.Interval = 9;
			this.timerSongTimer.SynchronizingObject = this;
			this.timerSongTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.timerSongTimer_Elapsed);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "Sound Files(*.mp3;*.mp2)|*.mp3;*.mp2";
			this.openFileDialog.Title = "Izaberite pjesmu...";
			// 
			// txtMarkerFocus
			// 
			this.txtMarkerFocus.Location = new System.Drawing.Point(560, 392);
			this.txtMarkerFocus.Name = "txtMarkerFocus";
			this.txtMarkerFocus.Size = new System.Drawing.Size(72, 21);
			this.txtMarkerFocus.TabIndex = 39;
			this.txtMarkerFocus.Text = "";
			this.txtMarkerFocus.Leave += new System.EventHandler(this.txtMarkerFocus_Leave);
			// 
			// timerMixSongTimer
			// 
			this.timerMixSongTimer.AutoReset = false;
			this.timerMixSongTimer.Enabled = true;
			this.timerMixSongTimer.Interval = 1000;
			this.timerMixSongTimer.SynchronizingObject = this;
			this.timerMixSongTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.timerMixSongTimer_Elapsed);
			// 
			// SongDetailsForm
			// 
			this.AcceptButton = this.buttSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(642, 376);
			this.Controls.Add(this.txtMarkerFocus);
			this.Controls.Add(this.buttCancel);
			this.Controls.Add(this.buttSave);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SongDetailsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Detalji pjesme";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SongDetailsForm_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SongDetailsForm_Closing);
			this.Load += new System.EventHandler(this.SongDetailsForm_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SongDetailsForm_KeyUp);
			this.Closed += new System.EventHandler(this.SongDetailsForm_Closed);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboMixingMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timerSongTimer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timerMixSongTimer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		private void buttCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void buttSave_Click(object sender, System.EventArgs e)
		{
			// prebaci info nazad u pjesmu
			_songInfo.Title = txtNaziv.Text.Trim();
			_songInfo.Author = txtIzvodjac.Text.Trim();
			_songInfo.Album = new albumType();
			_songInfo.Album.Title = txtAlbum.Text.Trim();
			// A year that is not a whole number, such as an empty box or a value too large for
			// int, is stored as 0, which skips the year attribute below; txtGodina_Leave has
			// already removed non-digits.
			try
			{
				_songInfo.Year = Convert.ToInt32(txtGodina.Text);
			}
			catch
			{
				_songInfo.Year = 0;
			}
			// godina
			if(_songInfo.Year > 0)
			{
				// Attribute 5 holds the year as a SimpleNumericAttribute; the first matching entry
				// is updated in place, otherwise a new one is appended with its name read from the
				// ATTRIBUTES table.
				bool flag = false;
				foreach(AttributeBase tipAtributa in _songInfo.AttributeValues)
				{
					if(tipAtributa.GetType() == typeof(SimpleNumericAttribute)) 
						if(tipAtributa.ID == 5)
						{
							if (((SimpleNumericAttribute)tipAtributa).Value != _songInfo.Year)
								((SimpleNumericAttribute)tipAtributa).Value = _songInfo.Year;
							flag = true;
							break;
						}
				}
				if(!flag)
				{ 
					SimpleNumericAttribute temp = new SimpleNumericAttribute();
					temp.ID = 5; 
					temp.AttributeName = FindAttributeName(temp.ID);
					temp.Value = _songInfo.Year;
					_songInfo.AttributeValues.Add(temp);
				}				
			}

			// An empty or non-numeric track number becomes -1, which InitUI and IsDataChanged both
			// treat as a blank box.
			try
			{
				_songInfo.TrackNo = Convert.ToInt32(txtTrackNo.Text);
			}
			catch
			{
				_songInfo.TrackNo = -1;
			}

			_songInfo.DateRecorded = dateDatum.Value;
			_songInfo.Category = comboKategorija.Text.Trim();
			// kategorija
			if(_songInfo.Category != "")
			{
				// Attribute 9 is a multi-value text attribute of categories; the category is
				// appended to the first ID 9 entry unless already present, and a new entry is
				// created only when none exists. Example: Values {"Pop"} with category "Rock"
				// becomes {"Pop","Rock"}; with "Pop" it stays unchanged.
				bool flag = false;
				foreach(AttributeBase tipAtributa in _songInfo.AttributeValues)
				{
					if(tipAtributa.GetType() == typeof(ComplexTextAttribute)) 
						if(tipAtributa.ID == 9)
						{
							foreach(string text in ((ComplexTextAttribute)tipAtributa).Values)
								if(text == _songInfo.Category)
									flag = true;
							if(flag)
								break;
							((ComplexTextAttribute)tipAtributa).Values.Add(_songInfo.Category);
							flag = true;
							break;
						}
				}
				if(!flag)
				{ 
					ComplexTextAttribute temp = new ComplexTextAttribute();
					temp.ID = 9; 
					temp.AttributeName = FindAttributeName(temp.ID);
					temp.Values.Add(_songInfo.Category);
					_songInfo.AttributeValues.Add(temp);
				}				
			}
			// Markers are saved relative to cue in except cue out: CueIn 2000, Intro 15000, Eom
			// 180000 and CueOut 185000 store LogicalStart 2000, ToVocals 13000, Length 178000 and
			// LogicalEnd 185000; InitUI adds cue in back when loading.
			_songInfo.LogicalStart = new durationType(_iPosCueIn);
			_songInfo.ToVocals = new durationType(_iPosIntro - _iPosCueIn);
			_songInfo.LogicalEnd = new durationType(_iPosCueOut);
			_songInfo.Length = new durationType(_iPosEom - _iPosCueIn); 			
			_songInfo.Ending = GetMixingModeValueFromCombo();
			UpdateLogChangesEntry();
			isSaved = true;
			// isSaved must be set before the dialog closes so the Closing handler does not ask
			// about unsaved data; the button itself sets no DialogResult, as that would close the
			// dialog (and ask) before this handler runs.
			this.DialogResult = DialogResult.OK;
		}

		private string FindAttributeName(int AttributeID)
		{
			string text;
			
			// OleDb binds the ? placeholder by position, so the parameter name only labels it; the
			// first row's Name is returned, and an unknown attribute ID yields an empty string.
			OleDbCommand command = new OleDbCommand( "SELECT Name " + "FROM ATTRIBUTES WHERE AttributeID = ?", _connection );
			command.Parameters.Add("@AttributeID", OleDbType.Integer).Value = AttributeID;
			OleDbDataReader reader = command.ExecuteReader();
			if(reader.Read())
			{
				text = LoaderHelper.GetStringColumn(reader, "Name");
				reader.Close();
				command.Dispose();
				return text;
			}
			reader.Close();
			command.Dispose();
			return "";
		}

		private void cmdPlay_Click(object sender, System.EventArgs e)
		{
			Play();
		}

		private void timerSongTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			int left,right,position;
			DateTime prikaz; 
			// The timer is one-shot (AutoReset false) with the form as SynchronizingObject, so
			// this runs on the UI thread and is rescheduled at the end only while the song still
			// plays.
			int iPos = simpleAudioPlayer.GetPosition();

			// Skloni play marker
			if(iPos > _iPosCueOut)
			{
				// Passing cue out stops the player, and the next check then resets the play, vocal
				// and eom labels through Stop.
				simpleAudioPlayer.Stop();
			}
			if(!simpleAudioPlayer.IsPlaying())
			{
				this.Stop();
			}

			// Drawing continues after a stop so the final position is shown; the bar value is
			// iPos·2000/length, so 50000 ms into a 200000 ms song gives 500.
			int length = simpleAudioPlayer.GetLength();
			// Example: iPos 65432 ms gives 654320000 ticks, shown as 01:05.432 by the mm:ss.fff
			// format.
			prikaz = new DateTime((long)iPos*10000);
			left = 0;
			right = 0;

			// pozicija progressa na ekranu
			position = (int)((double)iPos*(double)progressSongPosition.Maximum/(double)length);
			if(position > simpleAudioPlayer.GetLength()-1)
				position = simpleAudioPlayer.GetLength()-1;
			if(position < 0)
				position = 0;
			progressSongPosition.Value = position;
			progressSongPosition.Text = prikaz.ToString("mm:ss.fff");
			lblTime.Text = progressSongPosition.Text;

			// progresim za nivoe
			simpleAudioPlayer.GetEnergy(ref left, ref right);
			// Energy comes on a 0–32768 scale and is mapped to percent for the channel bars, e.g.
			// 16384 gives 50.
			progressLeftChannel.Value = (int)((double)left*100/32768);
			progressRightChannel.Value = (int)((double)right*100/32768);
			SetVuMeter(left,right);

			// ugasi i ukljuci on/off markere ako treba
			if(iPos > _iPosIntro)
				lblVocalFlag.BackColor = Color.LightBlue;
			
			// Passing eom lights the eom flag and, when a real mix song (index above the blank
			// entry) is selected, starts it once; _bEomPassed blocks repeats on later ticks.
			if(iPos > _iPosEom)
			{
				if(comboMixSongs.SelectedIndex > 0 && !_bEomPassed)
				{
					PlayMixSong();
					_bEomPassed = true;
				}
				lblEomFlag.BackColor = Color.LightBlue;
			}
	
			// ako pjesma i dalje svira ponovo pokreni player
			if(simpleAudioPlayer.IsPlaying())
			{
				timerSongTimer.Start();
			}
		}

		private void SetVuMeter(int Left, int Right)
		{
			// Each call first lets the held peaks fall by 100 units, never below zero, then raises
			// them to the current level; a peak of 20000 followed by silence reaches zero after
			// 200 calls, about 1.8 s at the nominal 9 ms interval.
			_peakLeft = _peakLeft - 100;
			if(_peakLeft < 0)
				_peakLeft = 0;
			_peakRight= _peakRight - 100;
			if(_peakRight < 0)
				_peakRight = 0;

			if(Left > _peakLeft)
				_peakLeft = Left;
			if(Right > _peakRight)
				_peakRight = Right;
			
			// Current levels and held peaks are handed to the meter as fractions of full scale.
			vuMeterControl1.LeftValue = ((float)Left/32768);
			vuMeterControl1.RightValue = ((float)Right/32768);
			vuMeterControl1.LeftPeakValue = ((float)_peakLeft/32768);
			vuMeterControl1.RightPeakValue = ((float)_peakRight/32768);
		}

		private void progressSongPosition_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DateTime prikaz;
			int pozicija,iPos;

			// pomjeranje markera
			if(e.Button == MouseButtons.Left && _isCtrlPressed)
			{
				// pozicioniranje indikatora markera
				pozicija = (int)((double)e.X*(double)progressSongPosition.Maximum/progressSongPosition.Width);
				// The click x is mapped first to the bar's 0–2000 range and then to milliseconds:
				// on the 596 px bar, x 298 gives 1000 and so half the song length.
				iPos = (int)((double)pozicija*(double)simpleAudioPlayer.GetLength()/(double)progressSongPosition.Maximum);
				// Each case clamps against the neighbouring markers; with no active marker nothing
				// moves, but the flags are still reset below.
				switch(_ActiveMarker)
				{
					case Markers.CueIn: 
						// cue in ne smije bit veci od ostalih markera
						if(iPos < 0)
							iPos = 0;
						// Moving cue in past intro drags intro along, capped at eom, so intro
						// never falls behind cue in.
						if(iPos > _iPosIntro)
						{
							if(iPos > _iPosEom)
								iPos = _iPosEom;
							_iPosIntro = iPos;
							prikaz = new DateTime((long)_iPosIntro*10000);
							lblIntro.Text = prikaz.ToString("mm:ss.fff");
						}
						_iPosCueIn = iPos;
						prikaz = new DateTime((long)_iPosCueIn*10000);
						lblCueIn.Text = prikaz.ToString("mm:ss.fff");
						break;
					case Markers.Intro: 
						if(iPos < _iPosCueIn)
							iPos = _iPosCueIn;
						if(iPos > _iPosEom)
							iPos = _iPosEom;
						_iPosIntro = iPos;
						prikaz = new DateTime((long)_iPosIntro*10000);
						lblIntro.Text = prikaz.ToString("mm:ss.fff");
						break;
					case Markers.Eom: 
						if(iPos < _iPosIntro)
							iPos = _iPosIntro;
						if(iPos > _iPosCueOut)
							iPos = _iPosCueOut;
						_iPosEom = iPos;
						// Moving eom stops any mix song and recomputes whether playback is already
						// past the new eom.
						this.simpleAudioPlayerForMix.Stop();
						this.EomStatusChanged();
						prikaz = new DateTime((long)_iPosEom*10000);
						lblEom.Text = prikaz.ToString("mm:ss.fff");
						break;
					case Markers.CueOut: 
						if(iPos < _iPosEom)
						{
							// ako se pomjeri ispod eoma pomjeri i eom u isti
							// polozaj
							if(iPos < _iPosIntro)
								iPos = _iPosIntro;
							_iPosEom = iPos;
							this.simpleAudioPlayerForMix.Stop();
							this.EomStatusChanged();
							prikaz = new DateTime((long)_iPosEom*10000);
							lblEom.Text = prikaz.ToString("mm:ss.fff");
						}
						// cue out ne smije bit veci od duzine pjesme
						if(iPos > simpleAudioPlayer.GetLength()-1)
							iPos = simpleAudioPlayer.GetLength()-1;
						_iPosCueOut = iPos;
						prikaz = new DateTime((long)_iPosCueOut*10000);
						lblCueOut.Text = prikaz.ToString("mm:ss.fff");
						break;
				}
			}
			// ili pomjeranje pozicije pjesme
			else if(e.Button == MouseButtons.Left)
			{
				// A plain click seeks only while the song plays; on a stopped player it does
				// nothing.
				if(!simpleAudioPlayer.IsPlaying())
					return;
				// pozicioniranje pjesme
				pozicija = (int)((double)e.X*(double)progressSongPosition.Maximum/progressSongPosition.Width);
				iPos = (int)((double)pozicija*(double)simpleAudioPlayer.GetLength()/(double)progressSongPosition.Maximum);
				if(iPos > simpleAudioPlayer.GetLength()-1)
					iPos = simpleAudioPlayer.GetLength()-1;
				if(iPos < 0)
					iPos = 0;
				SeekToPos(iPos);

			}
			else
				return;
			// After a marker move or seek both flags are cleared; the timer relights them when
			// playback passes intro or eom again.
			lblVocalFlag.BackColor = SystemColors.ControlLightLight;
			lblEomFlag.BackColor = SystemColors.ControlLightLight;
		}

		private void lblSetCueIn_Click(object sender, System.EventArgs e)
		{
			this.ActivateCueInLabel();
		}

		private void lblSetIntro_Click(object sender, System.EventArgs e)
		{
			this.ActivateIntroLabel();		
		}

		private void lblSetEom_Click(object sender, System.EventArgs e)
		{
			this.ActivateEomLabel();		
		}

		private void lblSetCueOut_Click(object sender, System.EventArgs e)
		{
			this.ActivateCueOutLabel();		
		}

		private void txtGodina_Leave(object sender, System.EventArgs e)
		{
			txtGodina.Text = GetNumberStringFromString(txtGodina.Text); 	
		}

		/// <summary>
		/// Both players stop before the form goes away. When the song file was found, the mix song
		/// list is saved to the database whether the dialog was saved or cancelled.
		/// </summary>
		private void SongDetailsForm_Closed(object sender, System.EventArgs e)
		{
			this.simpleAudioPlayerForMix.Stop();
			this.simpleAudioPlayer.Stop();
			if(_strFileName != "")
				this.SaveMixSongsToDB();
			isSaved = false;
		}
		
		private void SongDetailsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(isSaved)
				return;
			// Only an edit that differs from the song info triggers the question; answering No
			// cancels the close and keeps the dialog open.
			if(!this.IsDataChanged())
				return;
			if(MessageBox.Show("Da li ste sigurni da želite izaći bez snimanja?","Pitanje",MessageBoxButtons.YesNo) == DialogResult.No) 
				e.Cancel = true; 
		}

		private void SongDetailsForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Releasing Ctrl itself reports e.Control false and clears the flag, while releasing
			// another key with Ctrl still held keeps it set.
			if(e.Control)
				this._isCtrlPressed = true;
			else
				this._isCtrlPressed = false;
		}

		private void SongDetailsForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Set for F5 and for every arrow step that moves a marker, so the vocal and eom flags
			// are cleared at the end.
			bool playPressed = false;
			
			// abort
			if(e.KeyCode == Keys.Escape)
			{
				// KeyPreview lets the form see keys before the focused control; Esc first stops
				// playback, and only Esc on a stopped player closes the form.
				e.Handled = true; 
				if(simpleAudioPlayer.IsPlaying())
					Stop(); 
				else
					this.Close();
			}


			if(e.KeyCode == Keys.F9)
			{
				e.Handled = true; 
				ActivateCueInLabel();
			}
			else if(e.KeyCode == Keys.F10)
			{
				e.Handled = true; 
				ActivateIntroLabel();
			}
			else if(e.KeyCode == Keys.F11)
			{
				e.Handled = true; 
				ActivateEomLabel();
			}
			else if(e.KeyCode == Keys.F12)
			{
				e.Handled = true; 
				ActivateCueOutLabel();
			}
			// play pressed
			else if(e.KeyCode == Keys.F5)
			{
				e.Handled = true; 
				Play();
				playPressed = true;
			}
			// markeri pomjeranja
			else
			{
				// Arrow keys move the active marker by 50 ms, or 500 ms with Ctrl held; other
				// keys, or no active marker, change nothing.
				switch(_ActiveMarker)
				{
					case Markers.CueIn:
						// puno pomjeranje markera
						if(e.Control)
						{
							if(e.KeyCode == Keys.Left)
							{
								DecrementCueIn(500);
								e.Handled = true;
								playPressed = true;
							}
							else if(e.KeyCode == Keys.Right)
							{
								IncrementCueIn(500);
								e.Handled = true;
								playPressed = true;
							}
						}
						// malo pomjeranje
						else
						{
							if(e.KeyCode == Keys.Left)
							{
								DecrementCueIn(50);
								e.Handled = true;
								playPressed = true;
							}
							else if(e.KeyCode == Keys.Right)
							{
								IncrementCueIn(50);
								e.Handled = true;
								playPressed = true;
							}
						}
						break;
					case Markers.Intro:
						// puno pomjeranje markera
						if(e.Control)
						{
							if(e.KeyCode == Keys.Left)
							{
								DecrementIntro(500);
								e.Handled = true;
								playPressed = true;
							}
							else if(e.KeyCode == Keys.Right)
							{
								IncrementIntro(500);
								e.Handled = true;
								playPressed = true;
							}
						}
						// malo pomjeranje
						else
						{
							if(e.KeyCode == Keys.Left)
							{
								DecrementIntro(50);
								e.Handled = true;
								playPressed = true;
							}
							else if(e.KeyCode == Keys.Right)
							{
								IncrementIntro(50);
								e.Handled = true;
								playPressed = true;
							}
						}
						break;
					case Markers.Eom:
						// puno pomjeranje markera
						if(e.Control)
						{
							if(e.KeyCode == Keys.Left)
							{
								DecrementEom(500);
								e.Handled = true;
								playPressed = true;
							}
							else if(e.KeyCode == Keys.Right)
							{
								IncrementEom(500);
								e.Handled = true;
								playPressed = true;
							}
						}
						// malo pomjeranje
						else
						{
							if(e.KeyCode == Keys.Left)
							{
								DecrementEom(50);
								e.Handled = true;
								playPressed = true;
							}
							else if(e.KeyCode == Keys.Right)
							{
								IncrementEom(50);
								e.Handled = true;
								playPressed = true;
							}
						}
						break;
					case Markers.CueOut:
						// puno pomjeranje markera
						if(e.Control)
						{
							if(e.KeyCode == Keys.Left)
							{
								DecrementCueOut(500);
								e.Handled = true;
								playPressed = true;
							}
							else if(e.KeyCode == Keys.Right)
							{
								IncrementCueOut(500);
								e.Handled = true;
								playPressed = true;
							}
						}
						// malo pomjeranje
						else
						{
							if(e.KeyCode == Keys.Left)
							{
								DecrementCueOut(50);
								e.Handled = true;
								playPressed = true;
							}
							else if(e.KeyCode == Keys.Right)
							{
								IncrementCueOut(50);
								e.Handled = true;
								playPressed = true;
							}
						}
						break;
				}
			}

			// azuriraj ctrl dugme
			if(e.Control)
				_isCtrlPressed = true;
			else
				_isCtrlPressed = false;

			// vocal flag i eom flag ako je pritsnut play
			if(playPressed)
			{
				lblVocalFlag.BackColor = SystemColors.ControlLightLight;
				lblEomFlag.BackColor = SystemColors.ControlLightLight;
			}
		
		}

		private void SongDetailsForm_Load(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modally shown form closes it, so a missing or VBR file
			// ends the dialog before any editing.
			if(_strFileName == "")
			{
				MessageBox.Show(this,"Datoteka ne postoji...","Error",MessageBoxButtons.OK);
				this.DialogResult = DialogResult.Cancel; 
				return;
			}

			// Frequency, channel mode and bitrate are read from the file's header and shown as
			// text only.
			FireID3TagReader Reader = new FireID3TagReader(_strFileName);
			if(Reader.GetIsVBREncoded())
			{
				MessageBox.Show(this,"VBR encoded pjesme se ne mogu obrađivati...","Error",MessageBoxButtons.OK);
				this.DialogResult = DialogResult.Cancel; 
				return;
			}
			
			lblFrequency.Text = Reader.GetFrequency();
			lblChannelMode.Text = Reader.GetChannelMode();
			lblBitrate.Text = Reader.GetBitrate();

			// kopiraj stil iz jednog u drugi
			CopyLabelStyle(this.lblCueIn, this.lblIntro);
			// The intro, eom and cue out time labels take cue in's border styles and appearance so
			// all four look alike.
			CopyLabelStyle(this.lblCueIn, this.lblEom);
			CopyLabelStyle(this.lblCueIn, this.lblCueOut);
		}

		private void buttAdd_Click(object sender, System.EventArgs e)
		{
			// Six items means the blank entry plus five songs, matching the five MixSong keys
			// saved on close.
			if(comboMixSongs.Items.Count == 6)
				return;

			if(openFileDialog.ShowDialog() == DialogResult.OK)
				if(System.IO.File.Exists(openFileDialog.FileName))
				{
					// The added song becomes the selection, which loads it into the mix player
					// through SelectedIndexChanged.
					ComboBoxMixSongItem cbmsItem = new ComboBoxMixSongItem(openFileDialog.FileName);
					comboMixSongs.Items.Add(cbmsItem);
					comboMixSongs.SelectedIndex = comboMixSongs.Items.Count-1;
				}
		}

		private void buttChange_Click(object sender, System.EventArgs e)
		{
			// izmijeni ako je item selektiran a ne blank pocetak
			if(comboMixSongs.SelectedIndex < 1)
				return;

			if(openFileDialog.ShowDialog() == DialogResult.OK)
				if(System.IO.File.Exists(openFileDialog.FileName))
				{
					ComboBoxMixSongItem cbmsItem = new ComboBoxMixSongItem(openFileDialog.FileName);
					comboMixSongs.Items[comboMixSongs.SelectedIndex] = cbmsItem;
				}
		}

		private void buttErase_Click(object sender, System.EventArgs e)
		{
			// ukloni ako je item selektiran a ne blank pocetak
			if(comboMixSongs.SelectedIndex < 1)
				return;
			// ukloni 
			comboMixSongs.Items.RemoveAt(comboMixSongs.SelectedIndex);
			// postavi na pocetak
			comboMixSongs.SelectedIndex = 0;
		}

		private void comboMixSongs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Every selection change stops the mix preview and loads the new file; the blank first
			// entry loads an empty name.
			if(simpleAudioPlayerForMix.IsPlaying())
				simpleAudioPlayerForMix.Stop();
		
			if(comboMixSongs.SelectedIndex > 0)
				simpleAudioPlayerForMix.SetFile(((ComboBoxMixSongItem)comboMixSongs.Items[comboMixSongs.SelectedIndex]).GetSongFileName());
			else
				simpleAudioPlayerForMix.SetFile("");
		}

		private void txtMarkerFocus_Leave(object sender, System.EventArgs e)
		{
			// Leaving the focus box ends marker editing, so arrow keys stop moving markers once
			// focus goes elsewhere.
			switch(_ActiveMarker)
			{
				case Markers.CueIn:
					this.DeactivateCueInLabel(); 
					break;
				case Markers.Intro:
					this.DeactivateIntroLabel(); 
					break;
				case Markers.Eom:
					this.DeactivateEomLabel(); 
					break;
				case Markers.CueOut:
					this.DeactivateCueOutLabel(); 
					break;
			}
		}

		private void timerMixSongTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{			
			// This one-shot 1 s timer, enabled at start, stops the mix song once it has played
			// past 10000 ms and reschedules itself only while it still plays.
			int iPos = this.simpleAudioPlayerForMix.GetPosition();

			if(iPos > 10000)
				simpleAudioPlayerForMix.Stop();

			if(!simpleAudioPlayerForMix.IsPlaying())
			{
				this.simpleAudioPlayerForMix.Stop();
			}

			// ako pjesma i dalje svira ponovo pokreni tajmer
			if(simpleAudioPlayerForMix.IsPlaying())
			{
				timerMixSongTimer.Start();
			}
		}

		
		private void txtTrackNo_Leave(object sender, System.EventArgs e)
		{
			txtTrackNo.Text = GetNumberStringFromString(txtTrackNo.Text);		
		}

		/// <summary>
		/// puni prozor stvarima sa pjesme
		/// </summary>
		private void InitUI()
		{
			// dodaj kategoriju u combo
			OleDbCommand command = new OleDbCommand("SELECT Naziv " + "FROM KATEGORIJA", _connection );
			// Fills the category combo from the first column of every KATEGORIJA row.
			OleDbDataReader reader = command.ExecuteReader();
			while( reader.Read() )
			{
				comboKategorija.Items.Add( reader.GetString(0) );
			}
			reader.Close();

			ComboBoxMixSongItem cbmsItem;
			
			// dodaj dummy item u combo
			cbmsItem = new ComboBoxMixSongItem("");
			// Index 0 is a blank entry, so throughout the form index 0 means no mix song.
			comboMixSongs.Items.Add(cbmsItem);
			
			// dodaj mix pjesme u combo
			DbConfigJet cfg = new BelveTro.Common.DbConfigJet(this._connection);
			// Up to five mix songs come from config keys MixSong1 to MixSong5; blank, null or no
			// longer existing paths are skipped, so the list can be shorter and is later saved
			// back without them.
			string mixSong = (string)cfg.GetValue("MixSong1",typeof(string));
			if(mixSong != "" && mixSong != null)
				if(System.IO.File.Exists(mixSong))
				{
					cbmsItem = new ComboBoxMixSongItem(mixSong);
					comboMixSongs.Items.Add(cbmsItem);
				}
			mixSong = (string)cfg.GetValue("MixSong2",typeof(string));
			if(mixSong != "" && mixSong != null)
				if(System.IO.File.Exists(mixSong))
				{
					cbmsItem = new ComboBoxMixSongItem(mixSong);
					comboMixSongs.Items.Add(cbmsItem);
				}
			mixSong = (string)cfg.GetValue("MixSong3",typeof(string));
			if(mixSong != "" && mixSong != null)
				if(System.IO.File.Exists(mixSong))
				{
					cbmsItem = new ComboBoxMixSongItem(mixSong);
					comboMixSongs.Items.Add(cbmsItem);
				}
			mixSong = (string)cfg.GetValue("MixSong4",typeof(string));
			if(mixSong != "" && mixSong != null)
				if(System.IO.File.Exists(mixSong))
				{
					cbmsItem = new ComboBoxMixSongItem(mixSong);
					comboMixSongs.Items.Add(cbmsItem);
				}
			mixSong = (string)cfg.GetValue("MixSong5",typeof(string));
			if(mixSong != "" && mixSong != null)
				if(System.IO.File.Exists(mixSong))
				{
					cbmsItem = new ComboBoxMixSongItem(mixSong);
					comboMixSongs.Items.Add(cbmsItem);
				}
			
			// cueIn
			if(_songInfo.LogicalStart == null) _songInfo.LogicalStart = new durationType(0);			
			// Missing durations are replaced by zero before use, and the song info keeps these new
			// objects, which IsDataChanged later compares.
			_iPosCueIn = _songInfo.LogicalStart.Duration;
			DateTime prikaz = new DateTime((long)_iPosCueIn*10000);
			lblCueIn.Text = prikaz.ToString("mm:ss.fff");

			// intro
			if(_songInfo.ToVocals == null) _songInfo.ToVocals = new durationType(0);	
			// Stored durations other than cue out are relative to cue in, so intro is cue in plus
			// ToVocals, e.g. 2000 + 13000 = 15000 ms.
			_iPosIntro = _songInfo.ToVocals.Duration + _iPosCueIn;
			prikaz = new DateTime((long)_iPosIntro*10000);
			lblIntro.Text = prikaz.ToString("mm:ss.fff");

			// eom
			if(_songInfo.Length == null) _songInfo.Length = new durationType(0);
			if(_songInfo.LogicalEnd == null) _songInfo.LogicalEnd = new durationType(0);
			// A song with neither length nor cue out gets the whole file length for both, placing
			// eom and cue out at the end of the file.
			if(_songInfo.Length.Duration == 0 && _songInfo.LogicalEnd.Duration == 0)
			{
				_songInfo.Length = new durationType(simpleAudioPlayer.GetLength());
				_songInfo.LogicalEnd = new durationType(simpleAudioPlayer.GetLength());
			}
			// Eom is likewise cue in plus Length, while cue out below is already stored as an
			// absolute time.
			_iPosEom = _songInfo.Length.Duration + _iPosCueIn;
			prikaz = new DateTime((long)_iPosEom*10000);
			lblEom.Text = prikaz.ToString("mm:ss.fff");

			// cueOut
			_iPosCueOut = _songInfo.LogicalEnd.Duration;
			prikaz = new DateTime((long)_iPosCueOut*10000);
			lblCueOut.Text = prikaz.ToString("mm:ss.fff");

			// file name
			txtFileName.Text = _strFileName;
			// naziv
			txtNaziv.Text = _songInfo.Title;
			// izvodjac
			txtIzvodjac.Text = _songInfo.Author;
			// album
			if(_songInfo.Album != null) 
				txtAlbum.Text = _songInfo.Album.Title;
			else
				txtAlbum.Text = "";
			// datum
			dateDatum.Value = _songInfo.DateRecorded;
			// godina
			txtGodina.Text = _songInfo.Year.ToString();
			// trackNo
			if(_songInfo.TrackNo >= 0)
				txtTrackNo.Text = _songInfo.TrackNo.ToString();
			else
				txtTrackNo.Text = "";
			// kategorija			
			comboKategorija.Text = _songInfo.Category;
			SetComboMixingModeValue(_songInfo.Ending);
		}

		/// <summary>
		/// pokreni pjesmu
		/// </summary>
		private void Play()
		{
			// reset
			this.simpleAudioPlayerForMix.Stop();
			// Both players stop before restarting so a mix preview never overlaps the song.
			this.simpleAudioPlayer.Stop();
			lblPlay.BackColor = Color.LightBlue; 
			lblVocalFlag.BackColor = SystemColors.ControlLightLight;
			lblEomFlag.BackColor = SystemColors.ControlLightLight;

			// pokreni pjesmu
			this.simpleAudioPlayer.Play();

			// ako se nalazi cue, preskoci ispred par sekundi
			switch(_ActiveMarker)
			{
				// Playback starts 3 s before intro, eom or cue out to hear the lead-in, at cue in
				// itself, or at zero with no marker; SeekToPos turns a negative start such as
				// intro 2000 − 3000 into 0.
				case Markers.None: 
					this.SeekToPos(0); 
					break;
				case Markers.CueIn: 
					this.SeekToPos(this._iPosCueIn); 
					break;
				case Markers.Intro: 
					this.SeekToPos(this._iPosIntro - 3000); 
					break;
				case Markers.Eom: 
					this.SeekToPos(this._iPosEom - 3000); 
					break;
				case Markers.CueOut: 
					this.SeekToPos(this._iPosCueOut - 3000); 
					break;
				default: 
					this.SeekToPos(this._iPosCueOut - 3000); 
					break;
			}

			// osvjezi ukupan iznos
			timerSongTimer.Start();
		}

		/// <summary>
		/// zaustavlja pjesmu i resetuje player
		/// </summary>
		private void Stop()
		{
			// stopiraj
			this.simpleAudioPlayer.Stop();
			// skloni boju play-a
			lblPlay.BackColor = SystemColors.ControlLightLight;
			lblVocalFlag.BackColor = SystemColors.ControlLightLight;
			lblEomFlag.BackColor = SystemColors.ControlLightLight;
		}
		
		/// <summary>
		/// pozicionira pjesmu
		/// </summary>
		private void SeekToPos(int pos)
		{
			int iPos = pos;
			if(iPos <= 0)
				iPos = 0;
			simpleAudioPlayer.Seek(iPos);			
			// Each seek re-evaluates the eom guard, so jumping before eom lets the mix song fire
			// again and jumping past it suppresses it.
			this.EomStatusChanged();
		}

		/// <summary>
		/// azurisra stanje poslije okidanja eoma
		/// </summary>
		private void EomStatusChanged()
		{
			// Stops the mix preview so a moved position or marker never leaves it playing, then
			// compares the player's current position with eom.
			if(simpleAudioPlayerForMix.IsPlaying())
				simpleAudioPlayerForMix.Stop();
			// azuriram eom passed
			if(this.simpleAudioPlayer.GetPosition() > this._iPosEom)
				this._bEomPassed = true;
			else
				this._bEomPassed = false;
			
		}

		/// <summary>
		/// Oduzmi neku vrijednost od pozicije cueIn-a
		/// azurira prikaz cue-a
		/// </summary>
		private void DecrementCueIn(int amount)
		{
			// Only a floor at zero is needed, since moving cue in earlier cannot pass the other
			// markers.
			int iPos = _iPosCueIn - amount;
			if(iPos < 0)
				iPos = 0;
			_iPosCueIn = iPos;
			DateTime prikaz = new DateTime((long)_iPosCueIn*10000);
			lblCueIn.Text = prikaz.ToString("mm:ss.fff");
		}

		/// <summary>
		/// dodaj neku vrijednost od pozicije cueIn-a
		/// azurira prikaz cue-a
		/// </summary>
		private void IncrementCueIn(int amount)
		{
			int iPos = _iPosCueIn + amount;
			// cue in ne smije bit veci od ostalih markera
			if(iPos > this._iPosIntro)
			{
				// Example: CueIn 1000, Intro 1020, Eom 1030 and a step of 50 give 1050, capped to
				// 1030, so cue in and intro both end at 1030.
				if(iPos > this._iPosEom)
					iPos = this._iPosEom;
				this._iPosIntro = iPos;
				DateTime prikaz1 = new DateTime((long)_iPosIntro*10000);
				lblIntro.Text = prikaz1.ToString("mm:ss.fff");
			}
			_iPosCueIn = iPos;
			DateTime prikaz = new DateTime((long)_iPosCueIn*10000);
			lblCueIn.Text = prikaz.ToString("mm:ss.fff");
		}

		/// <summary>
		/// Oduzmi neku vrijednost od pozicije intro-a
		/// azurira prikaz intro-a
		/// </summary>
		private void DecrementIntro(int amount)
		{
			int iPos = _iPosIntro - amount;
			// intro ne smije bit manji od cueIn
			if(iPos < _iPosCueIn)
				iPos = _iPosCueIn;
			_iPosIntro = iPos;
			DateTime prikaz = new DateTime((long)_iPosIntro*10000);
			lblIntro.Text = prikaz.ToString("mm:ss.fff");
		}

		/// <summary>
		/// dodaj neku vrijednost na poziciju introa
		/// azurira prikaz intro-a
		/// </summary>
		private void IncrementIntro(int amount)
		{
			int iPos = _iPosIntro + amount;
			// intro ne smije bit veci od eom
			if(iPos > _iPosEom)
				iPos = _iPosEom;
			_iPosIntro = iPos;
			DateTime prikaz = new DateTime((long)_iPosIntro*10000);
			lblIntro.Text = prikaz.ToString("mm:ss.fff");
		}

		/// <summary>
		/// Oduzmi neku vrijednost od pozicije eoma
		/// azurira prikaz eoma
		/// </summary>
		private void DecrementEom(int amount)
		{
			int iPos = _iPosEom - amount;
			// eom ne smije bit manji od intro
			if(iPos < _iPosIntro)
				iPos = _iPosIntro;
			_iPosEom = iPos;
			this.simpleAudioPlayerForMix.Stop();
			this.EomStatusChanged();
			DateTime prikaz = new DateTime((long)_iPosEom*10000);
			lblEom.Text = prikaz.ToString("mm:ss.fff");
		}

		/// <summary>
		/// dodaj neku vrijednost na poziciju eoma
		/// azurira prikaz eoma
		/// </summary>
		private void IncrementEom(int amount)
		{
			int iPos = _iPosEom + amount;
			// eom ne smije bit veci od cueOut
			if(iPos > _iPosCueOut)
				iPos = _iPosCueOut;
			_iPosEom = iPos;
			this.simpleAudioPlayerForMix.Stop();
			this.EomStatusChanged();
			DateTime prikaz = new DateTime((long)_iPosEom*10000);
			lblEom.Text = prikaz.ToString("mm:ss.fff");
		}

		/// <summary>
		/// Oduzmi neku vrijednost od pozicije cueOuta
		/// azurira prikaz cueOuta
		/// </summary>
		private void DecrementCueOut(int amount)
		{
			int iPos = _iPosCueOut - amount;
			// ako se pomjeri ispod eoma pomjeri i eom u isti polozaj
			if(iPos < _iPosEom)
			{
				// Example: CueOut 5000, Eom 4980, Intro 4960 and a step of 50 give 4950, raised to
				// 4960, so eom and cue out both land on 4960.
				if(iPos < _iPosIntro)
					iPos = _iPosIntro;
				_iPosEom = iPos;
				this.simpleAudioPlayerForMix.Stop();
				this.EomStatusChanged();
				DateTime prikaz1 = new DateTime((long)_iPosEom*10000);
				lblEom.Text = prikaz1.ToString("mm:ss.fff");
			}
			_iPosCueOut = iPos;
			DateTime prikaz = new DateTime((long)_iPosCueOut*10000);
			lblCueOut.Text = prikaz.ToString("mm:ss.fff");
		}

		/// <summary>
		/// dodaj neku vrijednost na poziciju cueOuta
		/// azurira prikaz cueOuta
		/// </summary>
		private void IncrementCueOut(int amount)
		{
			int iPos = _iPosCueOut + amount;
			// cue out ne smije bit veci od duzine pjesme
			if(iPos > simpleAudioPlayer.GetLength()-1)
				iPos = simpleAudioPlayer.GetLength()-1;
			// The last valid position is one millisecond before the player's length.
			_iPosCueOut = iPos;
			DateTime prikaz = new DateTime((long)_iPosCueOut*10000);
			lblCueOut.Text = prikaz.ToString("mm:ss.fff");
		}

		/// <summary>
		/// Kopira stil prvog labela u stil drugog
		/// </summary>
		private void CopyLabelStyle(UltraLabel Source, UltraLabel Destination)
		{
			Destination.BorderStyleOuter = Source.BorderStyleOuter;
			Destination.BorderStyleInner = Source.BorderStyleInner;
			Destination.Appearance = Source.Appearance;
		}

		private void ActivateCueInLabel()
		{
			lblSetCueIn.BackColor = Color.LightCoral;
			lblSetIntro.BackColor = SystemColors.ControlLight;
			lblSetEom.BackColor = SystemColors.ControlLight;
			lblSetCueOut.BackColor = SystemColors.ControlLight;
			_ActiveMarker = Markers.CueIn;
			// Focus moves to the text box placed below the 376 px client area, out of sight;
			// leaving it later calls the matching Deactivate method.
			txtMarkerFocus.Focus();
		}

		private void ActivateIntroLabel()
		{
			lblSetIntro.BackColor = Color.LightCoral;
			lblSetCueIn.BackColor = SystemColors.ControlLight;
			lblSetEom.BackColor = SystemColors.ControlLight;
			lblSetCueOut.BackColor = SystemColors.ControlLight;
			_ActiveMarker = Markers.Intro;
			txtMarkerFocus.Focus();
		}

		private void ActivateEomLabel()
		{
			lblSetEom.BackColor = Color.LightCoral;
			lblSetIntro.BackColor = SystemColors.ControlLight;
			lblSetCueIn.BackColor = SystemColors.ControlLight;
			lblSetCueOut.BackColor = SystemColors.ControlLight;
			_ActiveMarker = Markers.Eom;
			txtMarkerFocus.Focus();
		}

		private void ActivateCueOutLabel()
		{
			lblSetCueOut.BackColor = Color.LightCoral;
			lblSetIntro.BackColor = SystemColors.ControlLight;
			lblSetEom.BackColor = SystemColors.ControlLight;
			lblSetCueIn.BackColor = SystemColors.ControlLight;
			_ActiveMarker = Markers.CueOut;
			txtMarkerFocus.Focus();
		}

		/// <summary>
		/// Each Deactivate method clears all four highlights and the active marker alike.
		/// </summary>
		private void DeactivateCueInLabel()
		{
			lblSetCueIn.BackColor = SystemColors.ControlLight;
			lblSetIntro.BackColor = SystemColors.ControlLight;
			lblSetEom.BackColor = SystemColors.ControlLight;
			lblSetCueOut.BackColor = SystemColors.ControlLight;
			_ActiveMarker = Markers.None;
			// Focus goes to Snimi only when the focus box still has it, so a Leave caused by
			// clicking another control keeps that control focused.
			if(txtMarkerFocus.Focused)
				buttSave.Focus();
		}

		private void DeactivateIntroLabel()
		{
			lblSetCueIn.BackColor = SystemColors.ControlLight;
			lblSetIntro.BackColor = SystemColors.ControlLight;
			lblSetEom.BackColor = SystemColors.ControlLight;
			lblSetCueOut.BackColor = SystemColors.ControlLight;
			_ActiveMarker = Markers.None;
			if(txtMarkerFocus.Focused)
				buttSave.Focus();
		}

		private void DeactivateEomLabel()
		{
			lblSetCueIn.BackColor = SystemColors.ControlLight;
			lblSetIntro.BackColor = SystemColors.ControlLight;
			lblSetEom.BackColor = SystemColors.ControlLight;
			lblSetCueOut.BackColor = SystemColors.ControlLight;
			_ActiveMarker = Markers.None;
			if(txtMarkerFocus.Focused)
				buttSave.Focus();
		}

		private void DeactivateCueOutLabel()
		{
			lblSetCueIn.BackColor = SystemColors.ControlLight;
			lblSetIntro.BackColor = SystemColors.ControlLight;
			lblSetEom.BackColor = SystemColors.ControlLight;
			lblSetCueOut.BackColor = SystemColors.ControlLight;
			_ActiveMarker = Markers.None;
			if(txtMarkerFocus.Focused)
				buttSave.Focus();
		}

		/// <summary>
		/// Postavlja combo na nacin miksanja pjesme
		/// </summary>
		private void SetComboMixingModeValue(char ending)
		{
			// Ending codes R, O, M and C map case-insensitively to items 0 to 3; any other code
			// selects item 0, so Snimi then saves it as R.
			switch(ending)
			{
				case 'R':
				case 'r': 
					comboMixingMode.SelectedItem = comboMixingMode.Items[0];
					break;
				case 'O':
				case 'o': 
					comboMixingMode.SelectedItem = comboMixingMode.Items[1];
					break;
				case 'M':
				case 'm': 
					comboMixingMode.SelectedItem = comboMixingMode.Items[2];
					break;
				case 'C':
				case 'c': 
					comboMixingMode.SelectedItem = comboMixingMode.Items[3];
					break;
				default:
					comboMixingMode.SelectedItem = comboMixingMode.Items[0];
					break;
			}
		}

		private char GetMixingModeValueFromCombo()
		{
			// The item order must stay R, O, M, C to match SetComboMixingModeValue; with no
			// selection (-1) the result is C.
			switch(comboMixingMode.SelectedIndex)
			{
				case 0:
					return 'R';
				case 1:
					return 'O';
				case 2:
					return 'M';
				case 3:
					return 'C';
				default:
					return 'C';
			}			
		}

		/// <summary>
		/// Snima mix pjesme u bazu
		/// </summary>
		private void SaveMixSongsToDB()
		{
			// sacuvaj mix pjesme
			DbConfigJet cfg;
			string name = "MixSong";
			cfg = new BelveTro.Common.DbConfigJet(this._connection);
			
			// Keys MixSong1 to MixSong5 take combo items 1 to 5, and slots past the end of the
			// list are written as empty strings, so an erased song is cleared from config too;
			// with the blank entry plus two songs, MixSong3 to MixSong5 become "".
			for(int i=1;i<6;i++)
			{
				string mixSong;
				mixSong = "";
				if(comboMixSongs.Items.Count > (i))
					mixSong = ((ComboBoxMixSongItem)(comboMixSongs.Items[(i)])).GetSongFileName();
				cfg[name + i.ToString()] = mixSong;		
			}
		}

		/// <summary>
		/// pokreni pjesmu
		/// </summary>
		private void PlayMixSong()
		{
			// pokreni pjesmu
			this.simpleAudioPlayerForMix.Play();

			// osvjezi ukupan iznos
			timerMixSongTimer.Start();
		}

		/// <summary>
		/// Trazi broj u stringu i vraca ga
		/// </summary>
		private string GetNumberStringFromString(string strOrig)
		{
			string strNew = strOrig;
			// i advances only past kept digits, since Remove shifts the next character into slot
			// i; "19a8 " becomes "198".
			for(int i=0;i<strNew.Length;)
				if((strNew[i]<'0' || strNew[i]>'9'))
					strNew = strNew.Remove(i,1);
				else
					i++;
			return strNew;
		}

		/// <summary>
		/// Updejtuje log changes entry unutar _songInfo
		/// </summary>
		private void UpdateLogChangesEntry()
		{
			// Stamps the editing user and the current time as a Markers action, creating the entry
			// if there is none.
			if(_songInfo.ChangeEntry == null) _songInfo.ChangeEntry = new logChangesEntryType();
			_songInfo.ChangeEntry.UserID = this._UserID;
			_songInfo.ChangeEntry.UserName = _UserName;
			_songInfo.ChangeEntry.DateTimeChanged = DateTime.Now;
			_songInfo.ChangeEntry.ActionType = LogChangesEntryActionType.Markers;
		}

		/// <summary>
		/// provjerava postoji li promjena u podacima
		/// </summary>
		private bool IsDataChanged()
		{
			try
			{
				// Any exception thrown during these comparisons counts as a change, so closing
				// then asks before leaving.
				if(ReturnTrueIfNotTheSameAndCountNullAsEmptyString(_songInfo.Title, txtNaziv.Text)) return true;
				if(ReturnTrueIfNotTheSameAndCountNullAsEmptyString(_songInfo.Author, txtIzvodjac.Text)) return true;
				if(_songInfo.Album == null && txtAlbum.Text.Trim() != "") return true;
				if(_songInfo.Album != null && ReturnTrueIfNotTheSameAndCountNullAsEmptyString(_songInfo.Album.Title, txtAlbum.Text)) return true;
				// Year compares as text, so a loaded 0 shown as "0" matches, but clearing the box
				// counts as a change.
				if(_songInfo.Year.ToString() != txtGodina.Text.Trim()) return true;
				if((_songInfo.TrackNo >= 0 ? _songInfo.TrackNo.ToString() : "") != txtTrackNo.Text.Trim()) return true;
				if(_songInfo.DateRecorded != dateDatum.Value) return true;
				if(ReturnTrueIfNotTheSameAndCountNullAsEmptyString(_songInfo.Category, comboKategorija.Text)) return true;
				// Markers are compared in the same relative form Snimi writes, so moving cue in
				// alone also changes ToVocals and Length.
				if(_songInfo.LogicalStart.Duration != this._iPosCueIn) return true;
				if(_songInfo.ToVocals.Duration != this._iPosIntro - this._iPosCueIn) return true;
				if(_songInfo.LogicalEnd.Duration != this._iPosCueOut) return true;
				if(_songInfo.Length.Duration != this._iPosEom - this._iPosCueIn) return true;
				if(_songInfo.Ending != GetMixingModeValueFromCombo()) return true;
			}
			catch
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// vraca true ako je pronadjena nejednakost, u nekim slucajevima sa null se gleda kao sa ""
		/// </summary>
		private bool ReturnTrueIfNotTheSameAndCountNullAsEmptyString(string str1, string str2)
		{
			// Both sides are trimmed, and null on one side equals a blank other side: (null, "  ")
			// and ("Pop ", "Pop") both count as unchanged.
			if(str1 == null && str2 == null) return false;
			if(str1 == null && str2.Trim() == "") return false;
			if(str1.Trim() == "" && str2 == null) return false;
			if(str1.Trim() == str2.Trim()) return false;
			return true;
		}

		public BelveTro.XmlIme.SongInfo GetSongInfo()
		{
			// Returns the song info this form edited, holding Snimi's values once it has run.
			return _songInfo;
		}
		
	}
}
