/*
 * Hosts the control-panel settings pages. A navigator bar holds grouped items, and each item's Key
 * maps to a form type name. Checking an item builds that form by reflection and shows it in place
 * of the placeholder label. The shared dsSettings and dsValues datasets pass data between pages:
 * when the page changes, the outgoing page's data is copied back into them and they are then
 * merged into the new page. OK writes dsSettings through DataAccess and exits, Close exits without
 * saving, and a changed database path forces a save and exit.
 */
using BelveTro.ControlPanel.Audio;
using BelveTro.ControlPanel.BazaPjesama;
using BelveTro.ControlPanel.Datoteke;
using BelveTro.ControlPanel.FireLogMonitor;
using BelveTro.ControlPanel.Opcije;
using BelveTro.UI;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BelveTro.ControlPanel
{
    public class ControlPanelMainForm : FormTiled
    {
        #region Variable definitions
        private BelveTro.UI.InsideMover insideMover1;
        private Label label1;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar navigator;
        private dsSettings dsSettings;
        private dsValues dsValues;
        private ToolTip toolTip;
        private Components.FormatPainter formatPainter;
        private PictureBox pictureBox1;
        private UltraButton cmdClose;
        private UltraButton cmdPrev;
        private UltraButton cmdNext;
        private UltraButton cmdOK;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The page currently shown. Its data is pulled back into the shared datasets before it is
        /// replaced, and it is closed once the new page is in place.
        /// </summary>
        private Form _lastForm;
        private DataAccess _da;
        /// <summary>
        /// Set in Load from whether the categories could be read from the configured database.
        /// While false, every navigator change after load is cancelled.
        /// </summary>
        private bool _DBValid;
        /// <summary>
        /// Database path as read at load; CheckDatabaseChanged compares the current setting against
        /// it.
        /// </summary>
        private string _DBPath;
        /// <summary>
        /// True until Load succeeds, so the items Load checks itself are neither cancelled nor
        /// treated as a database change.
        /// </summary>
        private bool _init = true;

        /// <summary>
        /// Keys must equal the navigator items' Key strings. The names are resolved with
        /// Type.GetType without an assembly name, so each must be a full type name in this assembly
        /// with a public parameterless constructor.
        /// </summary>
        private KeyToForm[] _keyForms = new KeyToForm[] {
			new KeyToForm("audio.kanali",					"BelveTro.ControlPanel.Audio.KanaliForm"),
			new KeyToForm("audio.precuing",					"BelveTro.ControlPanel.Audio.PrecuingForm"),
			new KeyToForm("audio.bufferi",					"BelveTro.ControlPanel.Audio.BufferiForm"),
			new KeyToForm("audio.resampling",				"BelveTro.ControlPanel.Audio.ResamplingForm"),
			new KeyToForm("audio.naprednomiksanje",			"BelveTro.ControlPanel.Audio.NaprednoMiksanjeForm"),
			new KeyToForm("datoteke.bazapodataka",			"BelveTro.ControlPanel.Datoteke.BazaPodatakaForm"),
            new KeyToForm("datoteke.direktoriji",			"BelveTro.ControlPanel.Datoteke.DirektorijiForm"),
            new KeyToForm("datoteke.zamjenadirektorija",    "BelveTro.ControlPanel.Datoteke.ZamjenaDirektorijaForm"),
			new KeyToForm("bazapjesama.tipke",				"BelveTro.ControlPanel.BazaPjesama.TipkeForm"),
			new KeyToForm("bazapjesama.boje",				"BelveTro.ControlPanel.BazaPjesama.BojeForm"),
			new KeyToForm("bazapjesama.starostpjesme",		"BelveTro.ControlPanel.BazaPjesama.StarostPjesmeForm"),
			new KeyToForm("bazapjesama.pregleddiskova",		"BelveTro.ControlPanel.BazaPjesama.PregledDiskovaForm"),
			new KeyToForm("logmonitor.rds",					"BelveTro.ControlPanel.FireLogMonitor.RdsForm"),
			new KeyToForm("logmonitor.lokacijedirektorija", "BelveTro.ControlPanel.FireLogMonitor.LokacijeDirektorijaForm"),
			new KeyToForm("logmonitor.zamjene",             "BelveTro.ControlPanel.FireLogMonitor.ZamjeneForm"),
			new KeyToForm("logmonitor.web",					"BelveTro.ControlPanel.FireLogMonitor.WebForm"),
			new KeyToForm("firesave.osnovno",				"BelveTro.ControlPanel.FireSave.OsnovnoForm"),
			new KeyToForm("licenciranje.unos",				"BelveTro.ControlPanel.Licenciranje.UnosForm"),
            new KeyToForm("datoteke.historyfolders",        "BelveTro.ControlPanel.Datoteke.HistoryDirektorijiForm"),
			new KeyToForm("opcije.kompatibilnost",			"BelveTro.ControlPanel.Opcije.KompatibilnostForm"),
            new KeyToForm("opcije.timesync",                "BelveTro.ControlPanel.Opcije.TimeSyncForm") };

        #endregion     

        /// <summary>
        /// Pairs a navigator item key with the full name of the form type that serves it.
        /// </summary>
        private struct KeyToForm
        {
            public string Key;
            public string FormType;
            public KeyToForm(string K, string FT)
            {
                Key = K;
                FormType = FT;
            }
        }

        #region Initialisation
        public ControlPanelMainForm()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarContainerControl1_Item1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ControlPanelMainForm));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarContainerControl2_Item1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem6 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem7 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem8 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem9 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarContainerControl3_Item1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem10 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem11 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem12 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarContainerControl5_Item = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem14 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem15 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem16 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem17 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarContainerControl6_Item1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem18 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarContainerControl7_Item1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem19 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarContainerControl8_Item2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem20 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem21 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            this.insideMover1 = new BelveTro.UI.InsideMover(this.components);
            this.navigator = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.label1 = new System.Windows.Forms.Label();
            this.dsSettings = new dsSettings();
            this.dsValues = new dsValues();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.formatPainter = new Components.FormatPainter(this.components);
            this.cmdClose = new Infragistics.Win.Misc.UltraButton();
            this.cmdPrev = new Infragistics.Win.Misc.UltraButton();
            this.cmdNext = new Infragistics.Win.Misc.UltraButton();
            this.cmdOK = new Infragistics.Win.Misc.UltraButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.navigator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
            this.SuspendLayout();
            // 
            // insideMover1
            // 
            this.insideMover1.ControlToMove = this;
            // 
            // navigator
            // 
            this.navigator.AcceptsFocus = Infragistics.Win.DefaultableBoolean.False;
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(147)))), ((int)(((byte)(162)))));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.Transparent;
            appearance1.ForeColor = System.Drawing.Color.White;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.navigator.Appearance = appearance1;
            this.navigator.ColumnSpacing = 0;
            this.navigator.Font = new System.Drawing.Font("Myriad Web", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            ultraExplorerBarContainerControl1_Item1.Expanded = false;
            ultraExplorerBarItem1.Key = "audio.kanali";
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            ultraExplorerBarItem1.Settings.AppearancesLarge.Appearance = appearance2;
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            ultraExplorerBarItem1.Settings.AppearancesLarge.CheckedAppearance = appearance3;
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            ultraExplorerBarItem1.Settings.AppearancesLarge.HotTrackAppearance = appearance4;
            ultraExplorerBarItem1.Text = "Kanali";
            ultraExplorerBarItem2.Key = "audio.precuing";
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            ultraExplorerBarItem2.Settings.AppearancesLarge.Appearance = appearance5;
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            ultraExplorerBarItem2.Settings.AppearancesLarge.CheckedAppearance = appearance6;
            appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
            ultraExplorerBarItem2.Settings.AppearancesLarge.HotTrackAppearance = appearance7;
            ultraExplorerBarItem2.Text = "Precuing";
            ultraExplorerBarItem3.Key = "audio.bufferi";
            appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
            ultraExplorerBarItem3.Settings.AppearancesLarge.Appearance = appearance8;
            appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
            ultraExplorerBarItem3.Settings.AppearancesLarge.CheckedAppearance = appearance9;
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            ultraExplorerBarItem3.Settings.AppearancesLarge.HotTrackAppearance = appearance10;
            ultraExplorerBarItem3.Text = "Bufferi";
            ultraExplorerBarItem4.Checked = true;
            ultraExplorerBarItem4.Key = "audio.resampling";
            appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
            ultraExplorerBarItem4.Settings.AppearancesLarge.Appearance = appearance11;
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            ultraExplorerBarItem4.Settings.AppearancesLarge.CheckedAppearance = appearance12;
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            ultraExplorerBarItem4.Settings.AppearancesLarge.HotTrackAppearance = appearance13;
            ultraExplorerBarItem4.Text = "Resampling";
            ultraExplorerBarItem5.Key = "audio.naprednomiksanje";
            ultraExplorerBarItem5.Text = "Napredno miksanje";
            ultraExplorerBarItem5.Visible = false;
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] ultraExplorerBarContainerControl1_Item1SubItems = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem1,
            ultraExplorerBarItem2,
            ultraExplorerBarItem3,
            ultraExplorerBarItem4,
            ultraExplorerBarItem5};
            ultraExplorerBarContainerControl1_Item1.Items.AddRange(ultraExplorerBarContainerControl1_Item1SubItems);
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            ultraExplorerBarContainerControl1_Item1.Settings.AppearancesLarge.ActiveHeaderAppearance = appearance14;
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            ultraExplorerBarContainerControl1_Item1.Settings.AppearancesLarge.HeaderAppearance = appearance15;
            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            ultraExplorerBarContainerControl1_Item1.Settings.AppearancesLarge.HeaderHotTrackAppearance = appearance16;
            appearance17.BackColor = System.Drawing.Color.Black;
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            appearance17.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance17.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraExplorerBarContainerControl1_Item1.Settings.AppearancesSmall.HeaderAppearance = appearance17;
            appearance18.BackColor = System.Drawing.Color.Black;
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            appearance18.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance18.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraExplorerBarContainerControl1_Item1.Settings.AppearancesSmall.SelectedHeaderAppearance = appearance18;
            ultraExplorerBarContainerControl1_Item1.Settings.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            ultraExplorerBarContainerControl1_Item1.Settings.ItemAreaInnerMargins.Bottom = 0;
            ultraExplorerBarContainerControl1_Item1.Settings.ItemAreaInnerMargins.Left = 0;
            ultraExplorerBarContainerControl1_Item1.Settings.ItemAreaInnerMargins.Right = 0;
            ultraExplorerBarContainerControl1_Item1.Settings.ItemAreaInnerMargins.Top = 0;
            ultraExplorerBarContainerControl1_Item1.Settings.ItemAreaOuterMargins.Bottom = 0;
            ultraExplorerBarContainerControl1_Item1.Settings.ItemAreaOuterMargins.Left = 0;
            ultraExplorerBarContainerControl1_Item1.Settings.ItemAreaOuterMargins.Right = 0;
            ultraExplorerBarContainerControl1_Item1.Settings.ItemAreaOuterMargins.Top = 0;
            ultraExplorerBarContainerControl1_Item1.Text = "Audio";
            ultraExplorerBarContainerControl2_Item1.Expanded = false;
            ultraExplorerBarItem6.Key = "datoteke.bazapodataka";
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            ultraExplorerBarItem6.Settings.AppearancesLarge.Appearance = appearance19;
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            ultraExplorerBarItem6.Settings.AppearancesLarge.CheckedAppearance = appearance20;
            appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
            ultraExplorerBarItem6.Settings.AppearancesLarge.HotTrackAppearance = appearance21;
            ultraExplorerBarItem6.Text = "Baza podataka";
            ultraExplorerBarItem7.Key = "datoteke.direktoriji";
            appearance22.Image = ((object)(resources.GetObject("appearance22.Image")));
            ultraExplorerBarItem7.Settings.AppearancesLarge.Appearance = appearance22;
            appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
            ultraExplorerBarItem7.Settings.AppearancesLarge.CheckedAppearance = appearance23;
            appearance24.Image = ((object)(resources.GetObject("appearance24.Image")));
            ultraExplorerBarItem7.Settings.AppearancesLarge.HotTrackAppearance = appearance24;
            ultraExplorerBarItem7.Text = "Direktoriji";
            ultraExplorerBarItem8.Key = "datoteke.zamjenadirektorija";
            appearance25.Image = ((object)(resources.GetObject("appearance25.Image")));
            ultraExplorerBarItem8.Settings.AppearancesLarge.Appearance = appearance25;
            appearance26.Image = ((object)(resources.GetObject("appearance26.Image")));
            ultraExplorerBarItem8.Settings.AppearancesLarge.CheckedAppearance = appearance26;
            appearance27.Image = ((object)(resources.GetObject("appearance27.Image")));
            ultraExplorerBarItem8.Settings.AppearancesLarge.HotTrackAppearance = appearance27;
            ultraExplorerBarItem8.Text = "Zamjena direktorija";
            ultraExplorerBarItem9.Key = "datoteke.historyfolders";
            appearance28.Image = ((object)(resources.GetObject("appearance28.Image")));
            ultraExplorerBarItem9.Settings.AppearancesLarge.Appearance = appearance28;
            appearance29.Image = ((object)(resources.GetObject("appearance29.Image")));
            ultraExplorerBarItem9.Settings.AppearancesLarge.CheckedAppearance = appearance29;
            appearance30.Image = ((object)(resources.GetObject("appearance30.Image")));
            ultraExplorerBarItem9.Settings.AppearancesLarge.HotTrackAppearance = appearance30;
            ultraExplorerBarItem9.Text = "Glazba i reklame";
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] ultraExplorerBarContainerControl2_Item1SubItems = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem6,
            ultraExplorerBarItem7,
            ultraExplorerBarItem8,
            ultraExplorerBarItem9};
            ultraExplorerBarContainerControl2_Item1.Items.AddRange(ultraExplorerBarContainerControl2_Item1SubItems);
            appearance31.BackColor = System.Drawing.Color.Black;
            appearance31.Image = ((object)(resources.GetObject("appearance31.Image")));
            appearance31.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance31.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraExplorerBarContainerControl2_Item1.Settings.AppearancesSmall.HeaderAppearance = appearance31;
            appearance32.BackColor = System.Drawing.Color.Black;
            appearance32.Image = ((object)(resources.GetObject("appearance32.Image")));
            appearance32.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance32.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraExplorerBarContainerControl2_Item1.Settings.AppearancesSmall.SelectedHeaderAppearance = appearance32;
            ultraExplorerBarContainerControl2_Item1.Settings.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            ultraExplorerBarContainerControl2_Item1.Settings.ItemAreaInnerMargins.Bottom = 0;
            ultraExplorerBarContainerControl2_Item1.Settings.ItemAreaInnerMargins.Left = 0;
            ultraExplorerBarContainerControl2_Item1.Settings.ItemAreaInnerMargins.Right = 0;
            ultraExplorerBarContainerControl2_Item1.Settings.ItemAreaInnerMargins.Top = 0;
            ultraExplorerBarContainerControl2_Item1.Settings.ItemAreaOuterMargins.Bottom = 0;
            ultraExplorerBarContainerControl2_Item1.Settings.ItemAreaOuterMargins.Left = 0;
            ultraExplorerBarContainerControl2_Item1.Settings.ItemAreaOuterMargins.Right = 0;
            ultraExplorerBarContainerControl2_Item1.Settings.ItemAreaOuterMargins.Top = 0;
            ultraExplorerBarContainerControl2_Item1.Text = "Datoteke";
            ultraExplorerBarItem10.Key = "bazapjesama.tipke";
            appearance33.Image = ((object)(resources.GetObject("appearance33.Image")));
            ultraExplorerBarItem10.Settings.AppearancesLarge.Appearance = appearance33;
            appearance34.Image = ((object)(resources.GetObject("appearance34.Image")));
            ultraExplorerBarItem10.Settings.AppearancesLarge.CheckedAppearance = appearance34;
            appearance35.Image = ((object)(resources.GetObject("appearance35.Image")));
            ultraExplorerBarItem10.Settings.AppearancesLarge.HotTrackAppearance = appearance35;
            ultraExplorerBarItem10.Text = "Tipke za pristup";
            ultraExplorerBarItem11.Key = "bazapjesama.boje";
            appearance36.Image = ((object)(resources.GetObject("appearance36.Image")));
            ultraExplorerBarItem11.Settings.AppearancesLarge.Appearance = appearance36;
            appearance37.Image = ((object)(resources.GetObject("appearance37.Image")));
            ultraExplorerBarItem11.Settings.AppearancesLarge.CheckedAppearance = appearance37;
            appearance38.Image = ((object)(resources.GetObject("appearance38.Image")));
            ultraExplorerBarItem11.Settings.AppearancesLarge.HotTrackAppearance = appearance38;
            ultraExplorerBarItem11.Text = "Boje na playlisti";
            ultraExplorerBarItem12.Key = "bazapjesama.starostpjesme";
            appearance39.Image = ((object)(resources.GetObject("appearance39.Image")));
            ultraExplorerBarItem12.Settings.AppearancesLarge.Appearance = appearance39;
            appearance40.Image = ((object)(resources.GetObject("appearance40.Image")));
            ultraExplorerBarItem12.Settings.AppearancesLarge.CheckedAppearance = appearance40;
            appearance41.Image = ((object)(resources.GetObject("appearance41.Image")));
            ultraExplorerBarItem12.Settings.AppearancesLarge.HotTrackAppearance = appearance41;
            ultraExplorerBarItem12.Text = "Starost pjesme";
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] ultraExplorerBarContainerControl3_Item1SubItems = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem10,
            ultraExplorerBarItem11,
            ultraExplorerBarItem12};
            ultraExplorerBarContainerControl3_Item1.Items.AddRange(ultraExplorerBarContainerControl3_Item1SubItems);
            appearance42.BackColor = System.Drawing.Color.Black;
            appearance42.Image = ((object)(resources.GetObject("appearance42.Image")));
            appearance42.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance42.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraExplorerBarContainerControl3_Item1.Settings.AppearancesSmall.HeaderAppearance = appearance42;
            appearance43.BackColor = System.Drawing.Color.Black;
            appearance43.Image = ((object)(resources.GetObject("appearance43.Image")));
            appearance43.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance43.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraExplorerBarContainerControl3_Item1.Settings.AppearancesSmall.SelectedHeaderAppearance = appearance43;
            ultraExplorerBarContainerControl3_Item1.Settings.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            ultraExplorerBarContainerControl3_Item1.Settings.ItemAreaInnerMargins.Bottom = 0;
            ultraExplorerBarContainerControl3_Item1.Settings.ItemAreaInnerMargins.Left = 0;
            ultraExplorerBarContainerControl3_Item1.Settings.ItemAreaInnerMargins.Right = 0;
            ultraExplorerBarContainerControl3_Item1.Settings.ItemAreaInnerMargins.Top = 0;
            ultraExplorerBarContainerControl3_Item1.Settings.ItemAreaOuterMargins.Bottom = 0;
            ultraExplorerBarContainerControl3_Item1.Settings.ItemAreaOuterMargins.Left = 0;
            ultraExplorerBarContainerControl3_Item1.Settings.ItemAreaOuterMargins.Right = 0;
            ultraExplorerBarContainerControl3_Item1.Settings.ItemAreaOuterMargins.Top = 0;
            ultraExplorerBarContainerControl3_Item1.Text = "Baza pjesama";
            ultraExplorerBarItem14.Key = "logmonitor.rds";
            ultraExplorerBarItem14.Text = "RDS";
            ultraExplorerBarItem15.Key = "logmonitor.lokacijedirektorija";
            ultraExplorerBarItem15.Text = "Lokacije direktorija";
            ultraExplorerBarItem16.Key = "logmonitor.zamjene";
            ultraExplorerBarItem16.Text = "Zamjene";
            ultraExplorerBarItem17.Key = "logmonitor.web";
            ultraExplorerBarItem17.Text = "Web lokacije";
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] ultraExplorerBarContainerControl5_ItemSubItems = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem14,
            ultraExplorerBarItem15,
            ultraExplorerBarItem16,
            ultraExplorerBarItem17};
            ultraExplorerBarContainerControl5_Item.Items.AddRange(ultraExplorerBarContainerControl5_ItemSubItems);
            ultraExplorerBarContainerControl5_Item.Text = "RDS & Web";
            ultraExplorerBarContainerControl5_Item.Visible = false;
            ultraExplorerBarItem18.Key = "firesave.osnovno";
            ultraExplorerBarItem18.Text = "Osnovno";
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] ultraExplorerBarContainerControl6_Item1SubItems = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem18};
            ultraExplorerBarContainerControl6_Item1.Items.AddRange(ultraExplorerBarContainerControl6_Item1SubItems);
            ultraExplorerBarContainerControl6_Item1.Text = "Arhiva (FireSave)";
            ultraExplorerBarContainerControl6_Item1.Visible = false;
            ultraExplorerBarItem19.Key = "licenciranje.unos";
            ultraExplorerBarItem19.Text = "Unos licence";
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] ultraExplorerBarContainerControl7_Item1SubItems = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem19};
            ultraExplorerBarContainerControl7_Item1.Items.AddRange(ultraExplorerBarContainerControl7_Item1SubItems);
            ultraExplorerBarContainerControl7_Item1.Settings.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            ultraExplorerBarContainerControl7_Item1.Text = "Licenciranje";
            ultraExplorerBarContainerControl7_Item1.Visible = false;
            ultraExplorerBarItem20.Key = "opcije.kompatibilnost";
            appearance44.Image = ((object)(resources.GetObject("appearance44.Image")));
            ultraExplorerBarItem20.Settings.AppearancesLarge.Appearance = appearance44;
            appearance45.Image = ((object)(resources.GetObject("appearance45.Image")));
            ultraExplorerBarItem20.Settings.AppearancesLarge.CheckedAppearance = appearance45;
            appearance46.Image = ((object)(resources.GetObject("appearance46.Image")));
            ultraExplorerBarItem20.Settings.AppearancesLarge.HotTrackAppearance = appearance46;
            ultraExplorerBarItem20.Text = "Kompatibilnost";
            ultraExplorerBarItem21.Key = "opcije.timesync";
            appearance47.Image = ((object)(resources.GetObject("appearance47.Image")));
            ultraExplorerBarItem21.Settings.AppearancesLarge.Appearance = appearance47;
            appearance48.Image = ((object)(resources.GetObject("appearance48.Image")));
            ultraExplorerBarItem21.Settings.AppearancesLarge.CheckedAppearance = appearance48;
            appearance49.Image = ((object)(resources.GetObject("appearance49.Image")));
            ultraExplorerBarItem21.Settings.AppearancesLarge.HotTrackAppearance = appearance49;
            ultraExplorerBarItem21.Text = "Točno vrijeme";
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] ultraExplorerBarContainerControl8_Item2SubItems = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem20,
            ultraExplorerBarItem21};
            ultraExplorerBarContainerControl8_Item2.Items.AddRange(ultraExplorerBarContainerControl8_Item2SubItems);
            appearance50.BackColor = System.Drawing.Color.Black;
            appearance50.Image = ((object)(resources.GetObject("appearance50.Image")));
            appearance50.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance50.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraExplorerBarContainerControl8_Item2.Settings.AppearancesSmall.HeaderAppearance = appearance50;
            appearance51.BackColor = System.Drawing.Color.Black;
            appearance51.Image = ((object)(resources.GetObject("appearance51.Image")));
            appearance51.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance51.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraExplorerBarContainerControl8_Item2.Settings.AppearancesSmall.SelectedHeaderAppearance = appearance51;
            ultraExplorerBarContainerControl8_Item2.Settings.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            ultraExplorerBarContainerControl8_Item2.Settings.ItemAreaInnerMargins.Bottom = 0;
            ultraExplorerBarContainerControl8_Item2.Settings.ItemAreaInnerMargins.Left = 0;
            ultraExplorerBarContainerControl8_Item2.Settings.ItemAreaInnerMargins.Right = 0;
            ultraExplorerBarContainerControl8_Item2.Settings.ItemAreaInnerMargins.Top = 0;
            ultraExplorerBarContainerControl8_Item2.Settings.ItemAreaOuterMargins.Bottom = 0;
            ultraExplorerBarContainerControl8_Item2.Settings.ItemAreaOuterMargins.Left = 0;
            ultraExplorerBarContainerControl8_Item2.Settings.ItemAreaOuterMargins.Right = 0;
            ultraExplorerBarContainerControl8_Item2.Settings.ItemAreaOuterMargins.Top = 0;
            ultraExplorerBarContainerControl8_Item2.Text = "Opcije";
            this.navigator.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarContainerControl1_Item1,
            ultraExplorerBarContainerControl2_Item1,
            ultraExplorerBarContainerControl3_Item1,
            ultraExplorerBarContainerControl5_Item,
            ultraExplorerBarContainerControl6_Item1,
            ultraExplorerBarContainerControl7_Item1,
            ultraExplorerBarContainerControl8_Item2});
            this.navigator.GroupSettings.HeaderButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ButtonFill;
            this.navigator.GroupSettings.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.navigator.GroupSettings.ItemAreaInnerMargins.Bottom = 0;
            this.navigator.GroupSettings.ItemAreaInnerMargins.Left = 0;
            this.navigator.GroupSettings.ItemAreaInnerMargins.Right = 0;
            this.navigator.GroupSettings.ItemAreaInnerMargins.Top = 0;
            this.navigator.GroupSettings.ItemAreaOuterMargins.Bottom = 0;
            this.navigator.GroupSettings.ItemAreaOuterMargins.Left = 0;
            this.navigator.GroupSettings.ItemAreaOuterMargins.Right = 0;
            this.navigator.GroupSettings.ItemAreaOuterMargins.Top = 0;
            this.navigator.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.OutlookNavigationPaneStyle;
            this.navigator.ImageSizeLarge = new System.Drawing.Size(146, 46);
            this.navigator.ImageSizeSmall = new System.Drawing.Size(145, 27);
            this.navigator.ItemSettings.HotTrackBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.navigator.ItemSettings.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.navigator.ItemSettings.HotTrackStyle = Infragistics.Win.UltraWinExplorerBar.ItemHotTrackStyle.Underline;
            this.navigator.ItemSettings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.TextOnRight;
            this.navigator.Location = new System.Drawing.Point(12, 48);
            this.navigator.Margins.Bottom = 0;
            this.navigator.Margins.Left = 0;
            this.navigator.Margins.Right = 0;
            this.navigator.Margins.Top = 0;
            this.navigator.Name = "navigator";
            this.navigator.Size = new System.Drawing.Size(152, 536);
            this.navigator.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.Office2003;
            this.navigator.SupportThemes = false;
            this.navigator.TabIndex = 2;
            this.navigator.ItemCheckStateChanging += new Infragistics.Win.UltraWinExplorerBar.ItemCheckStateChangingEventHandler(this.navigator_ItemCheckStateChanging);
            this.navigator.ItemCheckStateChanged += new Infragistics.Win.UltraWinExplorerBar.ItemCheckStateChangedEventHandler(this.navigator_ItemCheckStateChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(168, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(622, 536);
            this.label1.TabIndex = 3;
            this.label1.Text = "tu ide forma koja se ucitava";
            // 
            // dsSettings
            // 
            this.dsSettings.DataSetName = "dsSettings";
            this.dsSettings.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dsValues
            // 
            this.dsValues.DataSetName = "dsValues";
            this.dsValues.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdClose
            // 
            this.cmdClose.AcceptsFocus = false;
            appearance52.Image = ((object)(resources.GetObject("appearance52.Image")));
            appearance52.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance52.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdClose.Appearance = appearance52;
            this.cmdClose.BackColor = System.Drawing.Color.Transparent;
            this.cmdClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ButtonFill;
            this.formatPainter.SetFormatType(this.cmdClose, null);
            appearance53.Image = ((object)(resources.GetObject("appearance53.Image")));
            appearance53.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance53.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdClose.HotTrackAppearance = appearance53;
            this.cmdClose.HotTracking = true;
            this.cmdClose.ImageSize = new System.Drawing.Size(49, 29);
            this.cmdClose.Location = new System.Drawing.Point(740, 10);
            this.cmdClose.Name = "cmdClose";
            appearance54.Image = ((object)(resources.GetObject("appearance54.Image")));
            appearance54.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance54.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdClose.PressedAppearance = appearance54;
            this.cmdClose.Size = new System.Drawing.Size(56, 36);
            this.cmdClose.SupportThemes = false;
            this.cmdClose.TabIndex = 9;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdPrev
            // 
            this.cmdPrev.AcceptsFocus = false;
            appearance55.Image = ((object)(resources.GetObject("appearance55.Image")));
            appearance55.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance55.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdPrev.Appearance = appearance55;
            this.cmdPrev.BackColor = System.Drawing.Color.Transparent;
            this.cmdPrev.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ButtonFill;
            this.formatPainter.SetFormatType(this.cmdPrev, null);
            appearance56.Image = ((object)(resources.GetObject("appearance56.Image")));
            appearance56.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance56.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdPrev.HotTrackAppearance = appearance56;
            this.cmdPrev.HotTracking = true;
            this.cmdPrev.ImageSize = new System.Drawing.Size(49, 29);
            this.cmdPrev.Location = new System.Drawing.Point(532, 10);
            this.cmdPrev.Name = "cmdPrev";
            appearance57.Image = ((object)(resources.GetObject("appearance57.Image")));
            appearance57.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance57.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdPrev.PressedAppearance = appearance57;
            this.cmdPrev.Size = new System.Drawing.Size(56, 36);
            this.cmdPrev.SupportThemes = false;
            this.cmdPrev.TabIndex = 10;
            this.cmdPrev.Click += new System.EventHandler(this.cmdPrev_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.AcceptsFocus = false;
            appearance58.Image = ((object)(resources.GetObject("appearance58.Image")));
            appearance58.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance58.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdNext.Appearance = appearance58;
            this.cmdNext.BackColor = System.Drawing.Color.Transparent;
            this.cmdNext.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ButtonFill;
            this.formatPainter.SetFormatType(this.cmdNext, null);
            appearance59.Image = ((object)(resources.GetObject("appearance59.Image")));
            appearance59.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance59.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdNext.HotTrackAppearance = appearance59;
            this.cmdNext.HotTracking = true;
            this.cmdNext.ImageSize = new System.Drawing.Size(49, 29);
            this.cmdNext.Location = new System.Drawing.Point(592, 10);
            this.cmdNext.Name = "cmdNext";
            appearance60.Image = ((object)(resources.GetObject("appearance60.Image")));
            appearance60.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance60.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdNext.PressedAppearance = appearance60;
            this.cmdNext.Size = new System.Drawing.Size(56, 36);
            this.cmdNext.SupportThemes = false;
            this.cmdNext.TabIndex = 11;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.AcceptsFocus = false;
            appearance61.Image = ((object)(resources.GetObject("appearance61.Image")));
            appearance61.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance61.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdOK.Appearance = appearance61;
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ButtonFill;
            this.formatPainter.SetFormatType(this.cmdOK, null);
            appearance62.Image = ((object)(resources.GetObject("appearance62.Image")));
            appearance62.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance62.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdOK.HotTrackAppearance = appearance62;
            this.cmdOK.HotTracking = true;
            this.cmdOK.ImageSize = new System.Drawing.Size(49, 29);
            this.cmdOK.Location = new System.Drawing.Point(668, 10);
            this.cmdOK.Name = "cmdOK";
            appearance63.Image = ((object)(resources.GetObject("appearance63.Image")));
            appearance63.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance63.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdOK.PressedAppearance = appearance63;
            this.cmdOK.Size = new System.Drawing.Size(56, 36);
            this.cmdOK.SupportThemes = false;
            this.cmdOK.TabIndex = 12;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(301, 37);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // ControlPanelMainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundBitmap = ((System.Drawing.Bitmap)(resources.GetObject("$this.BackgroundBitmap")));
            this.BottomBitmap = ((System.Drawing.Bitmap)(resources.GetObject("$this.BottomBitmap")));
            this.BottomLeftBitmap = ((System.Drawing.Bitmap)(resources.GetObject("$this.BottomLeftBitmap")));
            this.BottomRightBitmap = ((System.Drawing.Bitmap)(resources.GetObject("$this.BottomRightBitmap")));
            this.ClientSize = new System.Drawing.Size(804, 600);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdNext);
            this.Controls.Add(this.cmdPrev);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.navigator);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Myriad Web", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.KeyPreview = true;
            this.LeftBitmap = ((System.Drawing.Bitmap)(resources.GetObject("$this.LeftBitmap")));
            this.Name = "ControlPanelMainForm";
            this.RightBitmap = ((System.Drawing.Bitmap)(resources.GetObject("$this.RightBitmap")));
            this.Text = "BelveTro Control Panel";
            this.TopBitmap = ((System.Drawing.Bitmap)(resources.GetObject("$this.TopBitmap")));
            this.TopLeftBitmap = ((System.Drawing.Bitmap)(resources.GetObject("$this.TopLeftBitmap")));
            this.TopRightBitmap = ((System.Drawing.Bitmap)(resources.GetObject("$this.TopRightBitmap")));
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ControlPanelMainForm_KeyDown);
            this.Load += new System.EventHandler(this.ControlPanelMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.navigator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Scans the table in order and creates an instance of the first entry whose key matches
        /// exactly. It returns null when no entry matches or when the created object is not a Form.
        /// </summary>
        private Form FormFromKey(string Key)
        {
            foreach (KeyToForm KF in _keyForms)
            {
                if (Key == KF.Key)
                {
                    Type tmpType = Type.GetType(KF.FormType);
                    return tmpType.GetConstructor(new Type[] { }).Invoke(new object[] { }) as Form;
                }
            }

            return null;
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Handles every check-state change, including the previous item being unchecked. Only the
        /// newly checked item builds a page.
        /// </summary>
        private void navigator_ItemCheckStateChanged(object sender, ItemEventArgs e)
        {
            if (e.Item.Checked)
            {
                Form NewForm = FormFromKey(e.Item.Key);

                if (NewForm != null)
                {
                    // The database page is told whether the loaded database was readable.
                    if (NewForm.GetType() == typeof(BazaPodatakaForm))
                        ((BazaPodatakaForm)NewForm).DBValid = _DBValid;

                    // The old page's edits must reach the shared datasets before the database
                    // check and before the merge below. Otherwise the new page would start from
                    // stale data.
                    UpdateDataOnLastForm();

                    // Can save and exit if the old page changed the database path.
                    CheckDatabaseChanged();

                    ((PanelBaseForm)NewForm).dsSettings.Merge(dsSettings);
                    ((PanelBaseForm)NewForm).dsValues.Merge(dsValues);

                    FormUtils.ReplaceControl(this.label1, NewForm);

                    // The old page is closed only after the new one has taken the placeholder's
                    // place.
                    if (_lastForm != null)
                    {
                        _lastForm.Close();
                        _lastForm = null;
                    }
                    _lastForm = NewForm;
                }
            }
        }


        /// <summary>
        /// Runs the page's UpdateData, then replaces the shared datasets wholesale with the page's
        /// copies, so rows removed on the page are removed here too. Does nothing before the first
        /// page is shown.
        /// </summary>
        private void UpdateDataOnLastForm()
        {
            if (_lastForm != null)
            {
                ((PanelBaseForm)_lastForm).UpdateData();
                
                dsSettings.Clear();
                dsSettings.Merge(((PanelBaseForm)_lastForm).dsSettings);

                dsValues.Clear();
                dsValues.Merge(((PanelBaseForm)_lastForm).dsValues);
            }
        }

        /// <summary>
        /// Reads settings first; if that fails the application exits. The database path is read
        /// from the first FileLocations row.
        /// </summary>
        private void ControlPanelMainForm_Load(object sender, EventArgs e)
        {
            _da = new DataAccess();

            if (_da.LoadSettings(dsSettings))
            {
                _da.FillValues(dsValues);
                if (!_da.LoadCategories(dsValues, dsSettings.FileLocations[0].BelveTroDb))
                {
                    MessageBox.Show("Lokacija baze (datoteka BelveTro.mdb) nije ispravna, ili je baza oštećena.\nMolimo odaberite ispravnu bazu.", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    _DBPath = dsSettings.FileLocations[0].BelveTroDb;
                    _DBValid = false;
                    // Group 1 item 0 is the "datoteke.bazapodataka" page. Because _init is still
                    // true here, the cancel in ItemCheckStateChanging does not block this change.
                    navigator.Groups[1].Selected = true;
                    navigator.Groups[1].Items[0].Checked = true;
                }
                else
                {
                    _DBPath = dsSettings.FileLocations[0].BelveTroDb;
                    _DBValid = true;
                    // Group 0 item 0 is the "audio.kanali" page.
                    navigator.Groups[0].Items[0].Checked = true;
                }

                // Cleared only after the first page is checked. From now on, navigation rules and
                // database-change checks apply.
                _init = false;
            }
            else
                Application.Exit();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Pulls the visible page's edits into dsSettings so they are included in the save.
            UpdateDataOnLastForm();
            _da.SaveSettings(dsSettings);
            Application.Exit();
        }

        private void cmdPrev_Click(object sender, EventArgs e)
        {
            SelectPrevPage();
        }
        private void cmdNext_Click(object sender, EventArgs e)
        {
            SelectNextPage();
        }

        /// <summary>
        /// Walks forward from the checked item, moving into the first item of the next group at a
        /// group's end. Hidden items and items of hidden groups are skipped, and the walk stops at
        /// the last group's last item. Example: from Resampling (Audio index 3), index 4 is hidden,
        /// and since it is the group's last item the walk moves to Datoteke item 0.
        /// </summary>
        private void SelectNextPage()
        {
            UltraExplorerBarItem nextItem = navigator.CheckedItem;
            do
            {
                if (nextItem.Index < nextItem.Group.Items.Count - 1)
                    nextItem = nextItem.Group.Items[nextItem.Index + 1];
                else
                {
                    if (nextItem.Group.Index == navigator.Groups.Count - 1)
                        break;
                    else
                        nextItem = navigator.Groups[nextItem.Group.Index + 1].Items[0];
                }
            }
            while (!nextItem.Visible || !nextItem.Group.Visible);

            // Setting CheckedItem raises the check events, which load the page. Selecting its
            // group brings that group into view.
            if (nextItem != navigator.CheckedItem)
            {
                navigator.CheckedItem = nextItem;
                navigator.SelectedGroup = navigator.CheckedItem.Group;
            }
        }

        /// <summary>
        /// Mirror of SelectNextPage. Example: from Datoteke item 0 the walk goes to Audio's last
        /// item, which is hidden, then back to Resampling.
        /// </summary>
        private void SelectPrevPage()
        {
            UltraExplorerBarItem nextItem = navigator.CheckedItem;
            do
            {
                if (nextItem.Index > 0)
                    nextItem = nextItem.Group.Items[nextItem.Index - 1];
                else
                {
                    if (nextItem.Group.Index == 0)
                        break;
                    else
                    {
                        UltraExplorerBarGroup tmpGrp = navigator.Groups[nextItem.Group.Index - 1];
                        nextItem = tmpGrp.Items[tmpGrp.Items.Count - 1];
                    }
                }
            }
            while (!nextItem.Visible || !nextItem.Group.Visible);

            if (nextItem != navigator.CheckedItem)
            {
                navigator.CheckedItem = nextItem;
                navigator.SelectedGroup = navigator.CheckedItem.Group;
            }
        }


        /// <summary>
        /// KeyPreview is on, so these keys reach the form even while a child control has focus.
        /// Ctrl+Alt+F1 shows the About box modally.
        /// </summary>
        private void ControlPanelMainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.PageDown)
                SelectNextPage();

            if (e.KeyCode == Keys.PageUp)
                SelectPrevPage();

            #region Shortcuts
            if (e.Control && e.Alt && e.KeyCode == Keys.F1)
            {
                AboutForm frmAbout = new AboutForm();
                frmAbout.ShowDialog();
            }
            #endregion
        }

        /// <summary>
        /// While the database is invalid, the current page's data is pulled back and checked for a
        /// new database path, which exits if it changed. The change is then cancelled, so the user
        /// stays on the database page.
        /// </summary>
        private void navigator_ItemCheckStateChanging(object sender, CancelableItemEventArgs e)
        {
            if (_init) return;

            if (!_DBValid)
            {
                UpdateDataOnLastForm();
                CheckDatabaseChanged();
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// A changed path in the first FileLocations row is saved at once and the application
        /// closes, because the new database requires a restart.
        /// </summary>
        private void CheckDatabaseChanged()
        {
            if (_init) return;
            
            if (dsSettings.FileLocations[0].BelveTroDb != _DBPath)
            {
                _da.SaveSettings(dsSettings);
                MessageBox.Show("Lokacija baze (datoteka BelveTro.mdb) se promijenila. Aplikacija se mora ponovo pokrenuti i sad će se ugasiti. ", "Promjena baze", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Application.Exit();
            }
        }
        #endregion
    }
}
