using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using BelveTro.UI;

namespace BelveTro.ControlPanel
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Layout stays suspended and BeginInit open until every control below is configured.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("CueDevice", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("PreloadTotalBufferSize", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("PreloadFileBufferSize", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ResampleOutFreq", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BufferSize", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ReplaceDirPairs", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OriginalDir");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReplacementDir");
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton3 = new Infragistics.Win.UltraWinEditors.EditorButton();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton4 = new Infragistics.Win.UltraWinEditors.EditorButton();
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand7 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ButtonPic", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand8 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ButtonCategory", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand9 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ButtonType", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton5 = new Infragistics.Win.UltraWinEditors.EditorButton();
			Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton6 = new Infragistics.Win.UltraWinEditors.EditorButton();
			Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand10 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Colors", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.roundedGroupBox5 = new BelveTro.UI.RoundedGroupBox();
			this.labelDevice4 = new System.Windows.Forms.Label();
			this.labelDevice3 = new System.Windows.Forms.Label();
			this.labelDevice2 = new System.Windows.Forms.Label();
			this.labelDevice1 = new System.Windows.Forms.Label();
			this.roundedGroupBox11 = new BelveTro.UI.RoundedGroupBox();
			this.cmbCueDevice = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.dsValues = new BelveTro.ControlPanel.dsValues();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.lblRecycle = new Infragistics.Win.Misc.UltraLabel();
			this.ilOstalo = new System.Windows.Forms.ImageList(this.components);
			this.lblPlayer4 = new Infragistics.Win.Misc.UltraLabel();
			this.ilChannels = new System.Windows.Forms.ImageList(this.components);
			this.lblPlayer3 = new Infragistics.Win.Misc.UltraLabel();
			this.lblPlayer2 = new Infragistics.Win.Misc.UltraLabel();
			this.lblPlayer1 = new Infragistics.Win.Misc.UltraLabel();
			this.lstAudioDevices = new System.Windows.Forms.ListView();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.roundedGroupBox4 = new BelveTro.UI.RoundedGroupBox();
			this.cmbPreloadTotalBufferSize = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.cmbPreloadFileBufferSize = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.numPreloadBuffers = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.roundedGroupBox2 = new BelveTro.UI.RoundedGroupBox();
			this.cmbResampleOutFreq = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.numResampleFIRLength = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.chkResampleActive = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.roundedGroupBox1 = new BelveTro.UI.RoundedGroupBox();
			this.cmbBufferSize = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.numBuffers = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.roundedGroupBox3 = new BelveTro.UI.RoundedGroupBox();
			this.numDefaultFadeOut = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.chkCutListSupport = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.roundedGroupBox7 = new BelveTro.UI.RoundedGroupBox();
			this.txtBelveTroDB = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtPlayListDIr = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel21 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.roundedGroupBox6 = new BelveTro.UI.RoundedGroupBox();
			this.btnAdd = new Infragistics.Win.Misc.UltraButton();
			this.btnRemove = new Infragistics.Win.Misc.UltraButton();
			this.grdParovi = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.dsSettings = new BelveTro.ControlPanel.dsSettings();
			this.txtReplaceInDB = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtReplaceWith = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel30 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel29 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.roundedGroupBox8 = new BelveTro.UI.RoundedGroupBox();
			this.lblButton0 = new Infragistics.Win.Misc.UltraLabel();
			this.ilGumbi = new System.Windows.Forms.ImageList(this.components);
			this.lblButton1 = new Infragistics.Win.Misc.UltraLabel();
			this.cmbButtonPic = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.cmbButtonCategory = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.cmbButtonType = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.txtButtonDir = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.txtStartButtonDir = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblButton5 = new Infragistics.Win.Misc.UltraLabel();
			this.lblButton4 = new Infragistics.Win.Misc.UltraLabel();
			this.lblButton3 = new Infragistics.Win.Misc.UltraLabel();
			this.lblButton2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel18 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel19 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel22 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel20 = new Infragistics.Win.Misc.UltraLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.roundedGroupBox9 = new BelveTro.UI.RoundedGroupBox();
			this.picColor3 = new System.Windows.Forms.PictureBox();
			this.categoryColor3 = new CategoryColor();
			this.picColor4 = new System.Windows.Forms.PictureBox();
			this.categoryColor4 = new CategoryColor();
			this.picColor2 = new System.Windows.Forms.PictureBox();
			this.categoryColor2 = new CategoryColor();
			this.picColor1 = new System.Windows.Forms.PictureBox();
			this.picColor0 = new System.Windows.Forms.PictureBox();
			this.categoryColor1 = new CategoryColor();
			this.categoryColor0 = new CategoryColor();
			this.lstKategorije = new System.Windows.Forms.ListBox();
			this.cmbColorDefault = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.ultraLabel28 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.roundedGroupBox10 = new BelveTro.UI.RoundedGroupBox();
			this.roundedGroupBox15 = new BelveTro.UI.RoundedGroupBox();
			this.txtFileScanLimit = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.chSameChannelPlay = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.chCtrlClickEndChannel = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.roundedGroupBox14 = new BelveTro.UI.RoundedGroupBox();
			this.numHistoryInterval3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.numHistoryInterval2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel32 = new Infragistics.Win.Misc.UltraLabel();
			this.numHistoryInterval1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.roundedGroupBox12 = new BelveTro.UI.RoundedGroupBox();
			this.txtTimeSyncServer = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.roundedGroupBox13 = new BelveTro.UI.RoundedGroupBox();
			this.chkShowSaveButton = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkAutoStart = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkAskPlaylistName = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkFireLibMoveable = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkPlayListAutomatic = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkDIsableShutDown = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.dvButtons = new System.Data.DataView();
			this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.fileBrowser = new System.Windows.Forms.OpenFileDialog();
			this.ilColors = new System.Windows.Forms.ImageList(this.components);
			this.btnOK = new Infragistics.Win.Misc.UltraButton();
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.btnHelp = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabPageControl6.SuspendLayout();
			this.roundedGroupBox5.SuspendLayout();
			this.roundedGroupBox11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbCueDevice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			this.ultraTabPageControl1.SuspendLayout();
			this.roundedGroupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbPreloadTotalBufferSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbPreloadFileBufferSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPreloadBuffers)).BeginInit();
			this.roundedGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbResampleOutFreq)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numResampleFIRLength)).BeginInit();
			this.roundedGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbBufferSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBuffers)).BeginInit();
			this.roundedGroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDefaultFadeOut)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			this.roundedGroupBox7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBelveTroDB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPlayListDIr)).BeginInit();
			this.ultraTabPageControl7.SuspendLayout();
			this.roundedGroupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdParovi)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtReplaceInDB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtReplaceWith)).BeginInit();
			this.ultraTabPageControl3.SuspendLayout();
			this.roundedGroupBox8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonPic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtButtonDir)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStartButtonDir)).BeginInit();
			this.ultraTabPageControl5.SuspendLayout();
			this.roundedGroupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbColorDefault)).BeginInit();
			this.ultraTabPageControl4.SuspendLayout();
			this.roundedGroupBox10.SuspendLayout();
			this.roundedGroupBox15.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFileScanLimit)).BeginInit();
			this.roundedGroupBox14.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numHistoryInterval3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHistoryInterval2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHistoryInterval1)).BeginInit();
			this.roundedGroupBox12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTimeSyncServer)).BeginInit();
			this.roundedGroupBox13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dvButtons)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
			this.ultraTabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl6
			// 
			this.ultraTabPageControl6.Controls.Add(this.roundedGroupBox5);
			this.ultraTabPageControl6.Location = new System.Drawing.Point(1, 23);
			this.ultraTabPageControl6.Name = "ultraTabPageControl6";
			this.ultraTabPageControl6.Size = new System.Drawing.Size(592, 320);
			// 
			// roundedGroupBox5
			// 
			this.roundedGroupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.roundedGroupBox5.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox5.Controls.Add(this.labelDevice4);
			this.roundedGroupBox5.Controls.Add(this.labelDevice3);
			this.roundedGroupBox5.Controls.Add(this.labelDevice2);
			this.roundedGroupBox5.Controls.Add(this.labelDevice1);
			this.roundedGroupBox5.Controls.Add(this.roundedGroupBox11);
			this.roundedGroupBox5.Controls.Add(this.lblRecycle);
			this.roundedGroupBox5.Controls.Add(this.lblPlayer4);
			this.roundedGroupBox5.Controls.Add(this.lblPlayer3);
			this.roundedGroupBox5.Controls.Add(this.lblPlayer2);
			this.roundedGroupBox5.Controls.Add(this.lblPlayer1);
			this.roundedGroupBox5.Controls.Add(this.lstAudioDevices);
			this.roundedGroupBox5.Controls.Add(this.pictureBox8);
			this.roundedGroupBox5.FilletRadius = 8;
			this.roundedGroupBox5.Location = new System.Drawing.Point(8, 8);
			this.roundedGroupBox5.Name = "roundedGroupBox5";
			this.roundedGroupBox5.Size = new System.Drawing.Size(576, 302);
			this.roundedGroupBox5.TabIndex = 5;
			this.roundedGroupBox5.TabStop = false;
			// 
			// labelDevice4
			// 
			this.labelDevice4.Location = new System.Drawing.Point(396, 132);
			this.labelDevice4.Name = "labelDevice4";
			this.labelDevice4.Size = new System.Drawing.Size(120, 36);
			this.labelDevice4.TabIndex = 33;
			this.labelDevice4.Text = "labelDevice4";
			// 
			// labelDevice3
			// 
			this.labelDevice3.Location = new System.Drawing.Point(268, 132);
			this.labelDevice3.Name = "labelDevice3";
			this.labelDevice3.Size = new System.Drawing.Size(120, 36);
			this.labelDevice3.TabIndex = 32;
			this.labelDevice3.Text = "labelDevice3";
			// 
			// labelDevice2
			// 
			this.labelDevice2.Location = new System.Drawing.Point(144, 132);
			this.labelDevice2.Name = "labelDevice2";
			this.labelDevice2.Size = new System.Drawing.Size(120, 36);
			this.labelDevice2.TabIndex = 31;
			this.labelDevice2.Text = "labelDevice2";
			// 
			// labelDevice1
			// 
			this.labelDevice1.Location = new System.Drawing.Point(16, 132);
			this.labelDevice1.Name = "labelDevice1";
			this.labelDevice1.Size = new System.Drawing.Size(120, 36);
			this.labelDevice1.TabIndex = 30;
			this.labelDevice1.Text = "labelDevice1";
			// 
			// roundedGroupBox11
			// 
			this.roundedGroupBox11.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox11.Controls.Add(this.cmbCueDevice);
			this.roundedGroupBox11.Controls.Add(this.ultraLabel5);
			this.roundedGroupBox11.FilletRadius = 8;
			this.roundedGroupBox11.Location = new System.Drawing.Point(8, 176);
			this.roundedGroupBox11.Name = "roundedGroupBox11";
			this.roundedGroupBox11.Size = new System.Drawing.Size(248, 69);
			this.roundedGroupBox11.TabIndex = 19;
			this.roundedGroupBox11.TabStop = false;
			this.roundedGroupBox11.Text = "Preslušavanje";
			// 
			// cmbCueDevice
			// 
			appearance1.TextHAlign = Infragistics.Win.HAlign.Left;
			this.cmbCueDevice.Appearance = appearance1;
			this.cmbCueDevice.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbCueDevice.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbCueDevice.DataMember = "CueDevice";
			this.cmbCueDevice.DataSource = this.dsValues;
			this.cmbCueDevice.DisplayLayout.AutoFitColumns = true;
			ultraGridBand1.AddButtonCaption = "BufferSize";
			ultraGridBand1.ColHeadersVisible = false;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn1.Width = 38;
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Width = 209;
			ultraGridBand1.Columns.AddRange(new object[] {
															 ultraGridColumn1,
															 ultraGridColumn2});
			appearance2.BorderColor = System.Drawing.Color.DarkGray;
			ultraGridBand1.Override.RowAppearance = appearance2;
			this.cmbCueDevice.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.cmbCueDevice.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbCueDevice.DisplayMember = "Text";
			this.cmbCueDevice.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbCueDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.cmbCueDevice.Location = new System.Drawing.Point(8, 36);
			this.cmbCueDevice.Name = "cmbCueDevice";
			this.cmbCueDevice.Size = new System.Drawing.Size(228, 21);
			this.cmbCueDevice.TabIndex = 18;
			this.cmbCueDevice.Tag = "13";
			this.cmbCueDevice.ValueMember = "Value";
			this.cmbCueDevice.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// dsValues
			// 
			this.dsValues.DataSetName = "dsValues";
			this.dsValues.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// ultraLabel5
			// 
			appearance21.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel5.Appearance = appearance21;
			this.ultraLabel5.Location = new System.Drawing.Point(8, 16);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(176, 21);
			this.ultraLabel5.TabIndex = 17;
			this.ultraLabel5.Text = "Audio uredjaj za preslušavanje";
			// 
			// lblRecycle
			// 
			this.lblRecycle.AllowDrop = true;
			this.lblRecycle.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			appearance3.BorderColor = System.Drawing.Color.Red;
			appearance3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			appearance3.Image = 1;
			appearance3.TextHAlign = Infragistics.Win.HAlign.Center;
			this.lblRecycle.Appearance = appearance3;
			this.lblRecycle.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblRecycle.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblRecycle.ImageList = this.ilOstalo;
			this.lblRecycle.ImageSize = new System.Drawing.Size(32, 32);
			this.lblRecycle.Location = new System.Drawing.Point(532, 96);
			this.lblRecycle.Name = "lblRecycle";
			this.lblRecycle.Size = new System.Drawing.Size(32, 32);
			this.lblRecycle.TabIndex = 15;
			this.lblRecycle.Text = "14";
			this.lblRecycle.DragEnter += new System.Windows.Forms.DragEventHandler(this.lblRecycle_DragEnter);
			this.lblRecycle.DragLeave += new System.EventHandler(this.lblRecycle_DragLeave);
			this.lblRecycle.DragDrop += new System.Windows.Forms.DragEventHandler(this.lblRecycle_DragDrop);
			this.lblRecycle.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// ilOstalo
			// 
			this.ilOstalo.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.ilOstalo.ImageSize = new System.Drawing.Size(32, 32);
			this.ilOstalo.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilOstalo.ImageStream")));
			this.ilOstalo.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblPlayer4
			// 
			this.lblPlayer4.AllowDrop = true;
			this.lblPlayer4.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			appearance4.BorderColor = System.Drawing.Color.Lime;
			appearance4.FontData.BoldAsString = "True";
			appearance4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			appearance4.Image = 1;
			appearance4.TextHAlign = Infragistics.Win.HAlign.Left;
			appearance4.TextVAlign = Infragistics.Win.VAlign.Top;
			this.lblPlayer4.Appearance = appearance4;
			this.lblPlayer4.BackColor = System.Drawing.Color.White;
			this.lblPlayer4.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblPlayer4.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblPlayer4.ImageSize = new System.Drawing.Size(101, 86);
			this.lblPlayer4.Location = new System.Drawing.Point(411, 30);
			this.lblPlayer4.Name = "lblPlayer4";
			this.lblPlayer4.Padding = new System.Drawing.Size(0, 4);
			this.lblPlayer4.Size = new System.Drawing.Size(101, 86);
			this.lblPlayer4.TabIndex = 14;
			this.lblPlayer4.Tag = "12";
			this.lblPlayer4.DragEnter += new System.Windows.Forms.DragEventHandler(this.lblPlayer_DragEnter);
			this.lblPlayer4.DragLeave += new System.EventHandler(this.lblPlayer_DragLeave);
			this.lblPlayer4.DragDrop += new System.Windows.Forms.DragEventHandler(this.lblPlayer_DragDrop);
			this.lblPlayer4.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			this.lblPlayer4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblPlayer_MouseDown);
			// 
			// ilChannels
			// 
			this.ilChannels.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.ilChannels.ImageSize = new System.Drawing.Size(101, 86);
			this.ilChannels.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilChannels.ImageStream")));
			this.ilChannels.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblPlayer3
			// 
			this.lblPlayer3.AllowDrop = true;
			this.lblPlayer3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			appearance5.BorderColor = System.Drawing.Color.Lime;
			appearance5.FontData.BoldAsString = "True";
			appearance5.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			appearance5.Image = 1;
			appearance5.TextHAlign = Infragistics.Win.HAlign.Left;
			appearance5.TextVAlign = Infragistics.Win.VAlign.Top;
			this.lblPlayer3.Appearance = appearance5;
			this.lblPlayer3.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblPlayer3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblPlayer3.ImageSize = new System.Drawing.Size(101, 86);
			this.lblPlayer3.Location = new System.Drawing.Point(287, 30);
			this.lblPlayer3.Name = "lblPlayer3";
			this.lblPlayer3.Padding = new System.Drawing.Size(0, 4);
			this.lblPlayer3.Size = new System.Drawing.Size(101, 86);
			this.lblPlayer3.TabIndex = 13;
			this.lblPlayer3.Tag = "12";
			this.lblPlayer3.DragEnter += new System.Windows.Forms.DragEventHandler(this.lblPlayer_DragEnter);
			this.lblPlayer3.DragLeave += new System.EventHandler(this.lblPlayer_DragLeave);
			this.lblPlayer3.DragDrop += new System.Windows.Forms.DragEventHandler(this.lblPlayer_DragDrop);
			this.lblPlayer3.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			this.lblPlayer3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblPlayer_MouseDown);
			// 
			// lblPlayer2
			// 
			this.lblPlayer2.AllowDrop = true;
			this.lblPlayer2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			appearance6.BorderColor = System.Drawing.Color.Lime;
			appearance6.FontData.BoldAsString = "True";
			appearance6.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			appearance6.Image = 1;
			appearance6.TextHAlign = Infragistics.Win.HAlign.Left;
			appearance6.TextVAlign = Infragistics.Win.VAlign.Top;
			this.lblPlayer2.Appearance = appearance6;
			this.lblPlayer2.BackColor = System.Drawing.Color.White;
			this.lblPlayer2.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblPlayer2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblPlayer2.ImageSize = new System.Drawing.Size(101, 86);
			this.lblPlayer2.Location = new System.Drawing.Point(163, 30);
			this.lblPlayer2.Name = "lblPlayer2";
			this.lblPlayer2.Padding = new System.Drawing.Size(0, 4);
			this.lblPlayer2.Size = new System.Drawing.Size(101, 86);
			this.lblPlayer2.TabIndex = 12;
			this.lblPlayer2.Tag = "12";
			this.lblPlayer2.DragEnter += new System.Windows.Forms.DragEventHandler(this.lblPlayer_DragEnter);
			this.lblPlayer2.DragLeave += new System.EventHandler(this.lblPlayer_DragLeave);
			this.lblPlayer2.DragDrop += new System.Windows.Forms.DragEventHandler(this.lblPlayer_DragDrop);
			this.lblPlayer2.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			this.lblPlayer2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblPlayer_MouseDown);
			// 
			// lblPlayer1
			// 
			this.lblPlayer1.AllowDrop = true;
			this.lblPlayer1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			appearance7.BorderColor = System.Drawing.Color.Lime;
			appearance7.FontData.BoldAsString = "True";
			appearance7.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			appearance7.Image = 0;
			appearance7.TextHAlign = Infragistics.Win.HAlign.Left;
			appearance7.TextVAlign = Infragistics.Win.VAlign.Top;
			this.lblPlayer1.Appearance = appearance7;
			this.lblPlayer1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblPlayer1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblPlayer1.ImageSize = new System.Drawing.Size(101, 86);
			this.lblPlayer1.Location = new System.Drawing.Point(39, 30);
			this.lblPlayer1.Name = "lblPlayer1";
			this.lblPlayer1.Size = new System.Drawing.Size(101, 86);
			this.lblPlayer1.TabIndex = 3;
			this.lblPlayer1.Tag = "12";
			this.lblPlayer1.DragEnter += new System.Windows.Forms.DragEventHandler(this.lblPlayer_DragEnter);
			this.lblPlayer1.DragLeave += new System.EventHandler(this.lblPlayer_DragLeave);
			this.lblPlayer1.DragDrop += new System.Windows.Forms.DragEventHandler(this.lblPlayer_DragDrop);
			this.lblPlayer1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			this.lblPlayer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblPlayer_MouseDown);
			// 
			// lstAudioDevices
			// 
			this.lstAudioDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.lstAudioDevices.LargeImageList = this.ilOstalo;
			this.lstAudioDevices.Location = new System.Drawing.Point(264, 180);
			this.lstAudioDevices.Name = "lstAudioDevices";
			this.lstAudioDevices.Size = new System.Drawing.Size(300, 112);
			this.lstAudioDevices.TabIndex = 0;
			this.lstAudioDevices.Tag = "11";
			this.lstAudioDevices.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lstAudioDevices_ItemDrag);
			this.lstAudioDevices.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// pictureBox8
			// 
			this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
			this.pictureBox8.Location = new System.Drawing.Point(8, 12);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(518, 115);
			this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox8.TabIndex = 29;
			this.pictureBox8.TabStop = false;
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.roundedGroupBox4);
			this.ultraTabPageControl1.Controls.Add(this.roundedGroupBox2);
			this.ultraTabPageControl1.Controls.Add(this.roundedGroupBox1);
			this.ultraTabPageControl1.Controls.Add(this.roundedGroupBox3);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(592, 320);
			// 
			// roundedGroupBox4
			// 
			this.roundedGroupBox4.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox4.Controls.Add(this.cmbPreloadTotalBufferSize);
			this.roundedGroupBox4.Controls.Add(this.cmbPreloadFileBufferSize);
			this.roundedGroupBox4.Controls.Add(this.numPreloadBuffers);
			this.roundedGroupBox4.Controls.Add(this.ultraLabel9);
			this.roundedGroupBox4.Controls.Add(this.ultraLabel7);
			this.roundedGroupBox4.Controls.Add(this.ultraLabel8);
			this.roundedGroupBox4.FilletRadius = 8;
			this.roundedGroupBox4.Location = new System.Drawing.Point(8, 92);
			this.roundedGroupBox4.Name = "roundedGroupBox4";
			this.roundedGroupBox4.Size = new System.Drawing.Size(284, 100);
			this.roundedGroupBox4.TabIndex = 2;
			this.roundedGroupBox4.TabStop = false;
			this.roundedGroupBox4.Text = "Bufferi za preload";
			// 
			// cmbPreloadTotalBufferSize
			// 
			appearance8.TextHAlign = Infragistics.Win.HAlign.Left;
			this.cmbPreloadTotalBufferSize.Appearance = appearance8;
			this.cmbPreloadTotalBufferSize.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbPreloadTotalBufferSize.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbPreloadTotalBufferSize.DataMember = "PreloadTotalBufferSize";
			this.cmbPreloadTotalBufferSize.DataSource = this.dsValues;
			this.cmbPreloadTotalBufferSize.DisplayLayout.AutoFitColumns = true;
			ultraGridBand2.AddButtonCaption = "BufferSize";
			ultraGridBand2.ColHeadersVisible = false;
			ultraGridColumn3.Header.VisiblePosition = 0;
			ultraGridColumn3.Hidden = true;
			ultraGridColumn3.Width = 38;
			ultraGridColumn4.Header.VisiblePosition = 1;
			ultraGridColumn4.Width = 101;
			ultraGridBand2.Columns.AddRange(new object[] {
															 ultraGridColumn3,
															 ultraGridColumn4});
			appearance9.BorderColor = System.Drawing.Color.DarkGray;
			ultraGridBand2.Override.RowAppearance = appearance9;
			this.cmbPreloadTotalBufferSize.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
			this.cmbPreloadTotalBufferSize.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbPreloadTotalBufferSize.DisplayMember = "Text";
			this.cmbPreloadTotalBufferSize.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbPreloadTotalBufferSize.Location = new System.Drawing.Point(152, 68);
			this.cmbPreloadTotalBufferSize.Name = "cmbPreloadTotalBufferSize";
			this.cmbPreloadTotalBufferSize.Size = new System.Drawing.Size(120, 21);
			this.cmbPreloadTotalBufferSize.TabIndex = 9;
			this.cmbPreloadTotalBufferSize.Tag = "25";
			this.cmbPreloadTotalBufferSize.ValueMember = "Value";
			this.cmbPreloadTotalBufferSize.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// cmbPreloadFileBufferSize
			// 
			appearance10.TextHAlign = Infragistics.Win.HAlign.Left;
			this.cmbPreloadFileBufferSize.Appearance = appearance10;
			this.cmbPreloadFileBufferSize.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbPreloadFileBufferSize.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbPreloadFileBufferSize.DataMember = "PreloadFileBufferSize";
			this.cmbPreloadFileBufferSize.DataSource = this.dsValues;
			this.cmbPreloadFileBufferSize.DisplayLayout.AutoFitColumns = true;
			ultraGridBand3.ColHeadersVisible = false;
			ultraGridColumn5.Header.VisiblePosition = 0;
			ultraGridColumn5.Hidden = true;
			ultraGridColumn5.Width = 150;
			ultraGridColumn6.Header.VisiblePosition = 1;
			ultraGridColumn6.Width = 101;
			ultraGridBand3.Columns.AddRange(new object[] {
															 ultraGridColumn5,
															 ultraGridColumn6});
			this.cmbPreloadFileBufferSize.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
			appearance11.BorderColor = System.Drawing.Color.DarkGray;
			this.cmbPreloadFileBufferSize.DisplayLayout.Override.RowAppearance = appearance11;
			this.cmbPreloadFileBufferSize.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbPreloadFileBufferSize.DisplayMember = "Text";
			this.cmbPreloadFileBufferSize.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbPreloadFileBufferSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.cmbPreloadFileBufferSize.Location = new System.Drawing.Point(152, 44);
			this.cmbPreloadFileBufferSize.Name = "cmbPreloadFileBufferSize";
			this.cmbPreloadFileBufferSize.Size = new System.Drawing.Size(120, 21);
			this.cmbPreloadFileBufferSize.TabIndex = 8;
			this.cmbPreloadFileBufferSize.Tag = "24";
			this.cmbPreloadFileBufferSize.ValueMember = "Value";
			this.cmbPreloadFileBufferSize.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// numPreloadBuffers
			// 
			appearance12.BackColor = System.Drawing.Color.White;
			appearance12.TextHAlign = Infragistics.Win.HAlign.Left;
			this.numPreloadBuffers.Appearance = appearance12;
			this.numPreloadBuffers.BackColor = System.Drawing.Color.White;
			this.numPreloadBuffers.Location = new System.Drawing.Point(152, 20);
			this.numPreloadBuffers.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.numPreloadBuffers.MaskInput = "nn";
			this.numPreloadBuffers.MaxValue = 10;
			this.numPreloadBuffers.MinValue = 0;
			this.numPreloadBuffers.Name = "numPreloadBuffers";
			this.numPreloadBuffers.PromptChar = ' ';
			this.numPreloadBuffers.Size = new System.Drawing.Size(120, 21);
			this.numPreloadBuffers.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.numPreloadBuffers.TabIndex = 0;
			this.numPreloadBuffers.Tag = "23";
			this.numPreloadBuffers.Value = 2;
			this.numPreloadBuffers.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// ultraLabel9
			// 
			appearance13.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel9.Appearance = appearance13;
			this.ultraLabel9.Location = new System.Drawing.Point(8, 68);
			this.ultraLabel9.Name = "ultraLabel9";
			this.ultraLabel9.Size = new System.Drawing.Size(176, 21);
			this.ultraLabel9.TabIndex = 5;
			this.ultraLabel9.Text = "Ukupna veličina buffera";
			// 
			// ultraLabel7
			// 
			appearance14.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel7.Appearance = appearance14;
			this.ultraLabel7.Location = new System.Drawing.Point(8, 44);
			this.ultraLabel7.Name = "ultraLabel7";
			this.ultraLabel7.Size = new System.Drawing.Size(176, 21);
			this.ultraLabel7.TabIndex = 3;
			this.ultraLabel7.Text = "Veličina buffera za datoteke";
			// 
			// ultraLabel8
			// 
			appearance15.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel8.Appearance = appearance15;
			this.ultraLabel8.Location = new System.Drawing.Point(8, 20);
			this.ultraLabel8.Name = "ultraLabel8";
			this.ultraLabel8.Size = new System.Drawing.Size(176, 21);
			this.ultraLabel8.TabIndex = 1;
			this.ultraLabel8.Text = "Broj buffera";
			// 
			// roundedGroupBox2
			// 
			this.roundedGroupBox2.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox2.Controls.Add(this.cmbResampleOutFreq);
			this.roundedGroupBox2.Controls.Add(this.numResampleFIRLength);
			this.roundedGroupBox2.Controls.Add(this.chkResampleActive);
			this.roundedGroupBox2.Controls.Add(this.ultraLabel3);
			this.roundedGroupBox2.Controls.Add(this.ultraLabel4);
			this.roundedGroupBox2.FilletRadius = 8;
			this.roundedGroupBox2.Location = new System.Drawing.Point(300, 8);
			this.roundedGroupBox2.Name = "roundedGroupBox2";
			this.roundedGroupBox2.Size = new System.Drawing.Size(284, 100);
			this.roundedGroupBox2.TabIndex = 1;
			this.roundedGroupBox2.TabStop = false;
			this.roundedGroupBox2.Text = "Resampliranje";
			// 
			// cmbResampleOutFreq
			// 
			appearance16.TextHAlign = Infragistics.Win.HAlign.Left;
			this.cmbResampleOutFreq.Appearance = appearance16;
			this.cmbResampleOutFreq.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbResampleOutFreq.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbResampleOutFreq.DataMember = "ResampleOutFreq";
			this.cmbResampleOutFreq.DataSource = this.dsValues;
			this.cmbResampleOutFreq.DisplayLayout.AutoFitColumns = true;
			ultraGridBand4.AddButtonCaption = "BufferSize";
			ultraGridBand4.ColHeadersVisible = false;
			ultraGridColumn7.Header.VisiblePosition = 0;
			ultraGridColumn7.Hidden = true;
			ultraGridColumn7.Width = 38;
			ultraGridColumn8.Header.VisiblePosition = 1;
			ultraGridColumn8.Width = 101;
			ultraGridBand4.Columns.AddRange(new object[] {
															 ultraGridColumn7,
															 ultraGridColumn8});
			appearance17.BorderColor = System.Drawing.Color.DarkGray;
			ultraGridBand4.Override.RowAppearance = appearance17;
			this.cmbResampleOutFreq.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
			this.cmbResampleOutFreq.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbResampleOutFreq.DisplayMember = "Text";
			this.cmbResampleOutFreq.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbResampleOutFreq.Location = new System.Drawing.Point(152, 68);
			this.cmbResampleOutFreq.Name = "cmbResampleOutFreq";
			this.cmbResampleOutFreq.Size = new System.Drawing.Size(120, 21);
			this.cmbResampleOutFreq.TabIndex = 11;
			this.cmbResampleOutFreq.Tag = "210";
			this.cmbResampleOutFreq.ValueMember = "Value";
			this.cmbResampleOutFreq.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// numResampleFIRLength
			// 
			appearance18.TextHAlign = Infragistics.Win.HAlign.Left;
			this.numResampleFIRLength.Appearance = appearance18;
			this.numResampleFIRLength.Location = new System.Drawing.Point(152, 44);
			this.numResampleFIRLength.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.numResampleFIRLength.MaskInput = "nn";
			this.numResampleFIRLength.MaxValue = 80;
			this.numResampleFIRLength.MinValue = 20;
			this.numResampleFIRLength.Name = "numResampleFIRLength";
			this.numResampleFIRLength.PromptChar = ' ';
			this.numResampleFIRLength.Size = new System.Drawing.Size(120, 21);
			this.numResampleFIRLength.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.numResampleFIRLength.TabIndex = 5;
			this.numResampleFIRLength.Tag = "29";
			this.numResampleFIRLength.Value = 20;
			this.numResampleFIRLength.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// chkResampleActive
			// 
			this.chkResampleActive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkResampleActive.Location = new System.Drawing.Point(8, 20);
			this.chkResampleActive.Name = "chkResampleActive";
			this.chkResampleActive.Size = new System.Drawing.Size(156, 21);
			this.chkResampleActive.TabIndex = 9;
			this.chkResampleActive.Tag = "28";
			this.chkResampleActive.Text = "Resampliranje aktivno";
			this.chkResampleActive.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// ultraLabel3
			// 
			appearance19.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel3.Appearance = appearance19;
			this.ultraLabel3.Location = new System.Drawing.Point(8, 68);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(176, 21);
			this.ultraLabel3.TabIndex = 7;
			this.ultraLabel3.Text = "Izlazna frekvencija";
			// 
			// ultraLabel4
			// 
			appearance35.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel4.Appearance = appearance35;
			this.ultraLabel4.Location = new System.Drawing.Point(8, 44);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(176, 21);
			this.ultraLabel4.TabIndex = 6;
			this.ultraLabel4.Text = "Dužina filtera (FIR)";
			// 
			// roundedGroupBox1
			// 
			this.roundedGroupBox1.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox1.Controls.Add(this.cmbBufferSize);
			this.roundedGroupBox1.Controls.Add(this.numBuffers);
			this.roundedGroupBox1.Controls.Add(this.ultraLabel2);
			this.roundedGroupBox1.Controls.Add(this.ultraLabel1);
			this.roundedGroupBox1.FilletRadius = 8;
			this.roundedGroupBox1.Location = new System.Drawing.Point(8, 8);
			this.roundedGroupBox1.Name = "roundedGroupBox1";
			this.roundedGroupBox1.Size = new System.Drawing.Size(284, 76);
			this.roundedGroupBox1.TabIndex = 0;
			this.roundedGroupBox1.TabStop = false;
			this.roundedGroupBox1.Text = "Bufferi";
			// 
			// cmbBufferSize
			// 
			this.cmbBufferSize.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbBufferSize.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbBufferSize.DataMember = "BufferSize";
			this.cmbBufferSize.DataSource = this.dsValues;
			this.cmbBufferSize.DisplayLayout.AutoFitColumns = true;
			ultraGridBand5.ColHeadersVisible = false;
			ultraGridColumn9.Header.VisiblePosition = 0;
			ultraGridColumn9.Hidden = true;
			ultraGridColumn9.Width = 38;
			ultraGridColumn10.Header.VisiblePosition = 1;
			ultraGridColumn10.Width = 101;
			ultraGridBand5.Columns.AddRange(new object[] {
															 ultraGridColumn9,
															 ultraGridColumn10});
			appearance20.BorderColor = System.Drawing.Color.DarkGray;
			ultraGridBand5.Override.RowAppearance = appearance20;
			this.cmbBufferSize.DisplayLayout.BandsSerializer.Add(ultraGridBand5);
			this.cmbBufferSize.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbBufferSize.DisplayMember = "Text";
			this.cmbBufferSize.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbBufferSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.cmbBufferSize.Location = new System.Drawing.Point(152, 44);
			this.cmbBufferSize.Name = "cmbBufferSize";
			this.cmbBufferSize.Size = new System.Drawing.Size(120, 21);
			this.cmbBufferSize.TabIndex = 5;
			this.cmbBufferSize.Tag = "22";
			this.cmbBufferSize.ValueMember = "Value";
			this.cmbBufferSize.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// numBuffers
			// 
			appearance22.TextHAlign = Infragistics.Win.HAlign.Left;
			this.numBuffers.Appearance = appearance22;
			this.numBuffers.FormatString = "";
			this.numBuffers.Location = new System.Drawing.Point(152, 20);
			this.numBuffers.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.numBuffers.MaskInput = "nn";
			this.numBuffers.MaxValue = 100;
			this.numBuffers.MinValue = 2;
			this.numBuffers.Name = "numBuffers";
			this.numBuffers.PromptChar = ' ';
			this.numBuffers.Size = new System.Drawing.Size(120, 21);
			this.numBuffers.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.numBuffers.TabIndex = 0;
			this.numBuffers.Tag = "21";
			this.numBuffers.Value = 20;
			this.numBuffers.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// ultraLabel2
			// 
			appearance23.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel2.Appearance = appearance23;
			this.ultraLabel2.Location = new System.Drawing.Point(8, 44);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(176, 21);
			this.ultraLabel2.TabIndex = 3;
			this.ultraLabel2.Text = "Veličina buffera";
			// 
			// ultraLabel1
			// 
			appearance24.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel1.Appearance = appearance24;
			this.ultraLabel1.Location = new System.Drawing.Point(8, 20);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(176, 21);
			this.ultraLabel1.TabIndex = 1;
			this.ultraLabel1.Text = "Broj buffera";
			// 
			// roundedGroupBox3
			// 
			this.roundedGroupBox3.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox3.Controls.Add(this.numDefaultFadeOut);
			this.roundedGroupBox3.Controls.Add(this.ultraLabel6);
			this.roundedGroupBox3.Controls.Add(this.chkCutListSupport);
			this.roundedGroupBox3.FilletRadius = 8;
			this.roundedGroupBox3.Location = new System.Drawing.Point(300, 116);
			this.roundedGroupBox3.Name = "roundedGroupBox3";
			this.roundedGroupBox3.Size = new System.Drawing.Size(284, 76);
			this.roundedGroupBox3.TabIndex = 1;
			this.roundedGroupBox3.TabStop = false;
			this.roundedGroupBox3.Text = "Podrška za napredni način miksanja";
			// 
			// numDefaultFadeOut
			// 
			appearance25.TextHAlign = Infragistics.Win.HAlign.Left;
			this.numDefaultFadeOut.Appearance = appearance25;
			this.numDefaultFadeOut.Location = new System.Drawing.Point(152, 44);
			this.numDefaultFadeOut.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.numDefaultFadeOut.MaskInput = "nnnnn";
			this.numDefaultFadeOut.MaxValue = 20000;
			this.numDefaultFadeOut.MinValue = 0;
			this.numDefaultFadeOut.Name = "numDefaultFadeOut";
			this.numDefaultFadeOut.PromptChar = ' ';
			this.numDefaultFadeOut.Size = new System.Drawing.Size(120, 21);
			this.numDefaultFadeOut.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.numDefaultFadeOut.TabIndex = 13;
			this.numDefaultFadeOut.Tag = "27";
			this.numDefaultFadeOut.Value = 2000;
			this.numDefaultFadeOut.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// ultraLabel6
			// 
			appearance26.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel6.Appearance = appearance26;
			this.ultraLabel6.Location = new System.Drawing.Point(8, 44);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(176, 21);
			this.ultraLabel6.TabIndex = 14;
			this.ultraLabel6.Text = "Predefinirani FadeOut";
			// 
			// chkCutListSupport
			// 
			this.chkCutListSupport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkCutListSupport.Location = new System.Drawing.Point(8, 20);
			this.chkCutListSupport.Name = "chkCutListSupport";
			this.chkCutListSupport.Size = new System.Drawing.Size(156, 20);
			this.chkCutListSupport.TabIndex = 12;
			this.chkCutListSupport.Tag = "26";
			this.chkCutListSupport.Text = "Uključeno";
			this.chkCutListSupport.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.roundedGroupBox7);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(592, 320);
			// 
			// roundedGroupBox7
			// 
			this.roundedGroupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.roundedGroupBox7.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox7.Controls.Add(this.txtBelveTroDB);
			this.roundedGroupBox7.Controls.Add(this.txtPlayListDIr);
			this.roundedGroupBox7.Controls.Add(this.ultraLabel21);
			this.roundedGroupBox7.Controls.Add(this.ultraLabel16);
			this.roundedGroupBox7.FilletRadius = 8;
			this.roundedGroupBox7.Location = new System.Drawing.Point(8, 8);
			this.roundedGroupBox7.Name = "roundedGroupBox7";
			this.roundedGroupBox7.Size = new System.Drawing.Size(576, 72);
			this.roundedGroupBox7.TabIndex = 2;
			this.roundedGroupBox7.TabStop = false;
			this.roundedGroupBox7.Text = "Lokacije";
			// 
			// txtBelveTroDB
			// 
			this.txtBelveTroDB.ButtonsRight.Add(editorButton1);
			this.txtBelveTroDB.Location = new System.Drawing.Point(96, 16);
			this.txtBelveTroDB.Name = "txtBelveTroDB";
			this.txtBelveTroDB.Size = new System.Drawing.Size(464, 21);
			this.txtBelveTroDB.TabIndex = 14;
			this.txtBelveTroDB.Tag = "34";
			this.txtBelveTroDB.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.FileBrowser_EditorButtonClick);
			this.txtBelveTroDB.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// txtPlayListDIr
			// 
			appearance27.BackColor = System.Drawing.Color.White;
			this.txtPlayListDIr.Appearance = appearance27;
			this.txtPlayListDIr.BackColor = System.Drawing.Color.White;
			this.txtPlayListDIr.ButtonsRight.Add(editorButton2);
			this.txtPlayListDIr.Location = new System.Drawing.Point(96, 40);
			this.txtPlayListDIr.Name = "txtPlayListDIr";
			this.txtPlayListDIr.Size = new System.Drawing.Size(464, 21);
			this.txtPlayListDIr.TabIndex = 13;
			this.txtPlayListDIr.Tag = "35";
			this.txtPlayListDIr.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.FolderBrowser_EditorButtonClick);
			this.txtPlayListDIr.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// ultraLabel21
			// 
			appearance28.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel21.Appearance = appearance28;
			this.ultraLabel21.Location = new System.Drawing.Point(4, 40);
			this.ultraLabel21.Name = "ultraLabel21";
			this.ultraLabel21.Size = new System.Drawing.Size(104, 21);
			this.ultraLabel21.TabIndex = 6;
			this.ultraLabel21.Text = "PlayList direktorij";
			// 
			// ultraLabel16
			// 
			appearance29.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel16.Appearance = appearance29;
			this.ultraLabel16.Location = new System.Drawing.Point(4, 16);
			this.ultraLabel16.Name = "ultraLabel16";
			this.ultraLabel16.Size = new System.Drawing.Size(104, 21);
			this.ultraLabel16.TabIndex = 5;
			this.ultraLabel16.Text = "BelveTro baza";
			// 
			// ultraTabPageControl7
			// 
			this.ultraTabPageControl7.Controls.Add(this.roundedGroupBox6);
			this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl7.Name = "ultraTabPageControl7";
			this.ultraTabPageControl7.Size = new System.Drawing.Size(592, 320);
			// 
			// roundedGroupBox6
			// 
			this.roundedGroupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.roundedGroupBox6.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox6.Controls.Add(this.btnAdd);
			this.roundedGroupBox6.Controls.Add(this.btnRemove);
			this.roundedGroupBox6.Controls.Add(this.grdParovi);
			this.roundedGroupBox6.Controls.Add(this.txtReplaceInDB);
			this.roundedGroupBox6.Controls.Add(this.txtReplaceWith);
			this.roundedGroupBox6.Controls.Add(this.ultraLabel30);
			this.roundedGroupBox6.Controls.Add(this.ultraLabel29);
			this.roundedGroupBox6.FilletRadius = 8;
			this.roundedGroupBox6.Location = new System.Drawing.Point(8, 8);
			this.roundedGroupBox6.Name = "roundedGroupBox6";
			this.roundedGroupBox6.Size = new System.Drawing.Size(576, 304);
			this.roundedGroupBox6.TabIndex = 2;
			this.roundedGroupBox6.TabStop = false;
			this.roundedGroupBox6.Text = "Zamjena direktorija";
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(488, 36);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.TabIndex = 24;
			this.btnAdd.Tag = "43";
			this.btnAdd.Text = "Dodaj";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnAdd.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(488, 72);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.TabIndex = 25;
			this.btnRemove.Tag = "44";
			this.btnRemove.Text = "Obriši";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			this.btnRemove.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// grdParovi
			// 
			this.grdParovi.Cursor = System.Windows.Forms.Cursors.Default;
			this.grdParovi.DataMember = "ReplaceDirPairs";
			this.grdParovi.DataSource = this.dsSettings;
			appearance30.BackColor = System.Drawing.Color.White;
			appearance30.BorderColor = System.Drawing.Color.DarkGray;
			this.grdParovi.DisplayLayout.Appearance = appearance30;
			this.grdParovi.DisplayLayout.AutoFitColumns = true;
			ultraGridBand6.AddButtonCaption = "RadioPlaylist";
			ultraGridColumn11.Header.Caption = "Direktorij u bazi...";
			ultraGridColumn11.Header.VisiblePosition = 0;
			ultraGridColumn12.Header.Caption = "...zamijeni sa";
			ultraGridColumn12.Header.VisiblePosition = 1;
			ultraGridBand6.Columns.AddRange(new object[] {
															 ultraGridColumn11,
															 ultraGridColumn12});
			ultraGridBand6.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridBand6.UseRowLayout = true;
			this.grdParovi.DisplayLayout.BandsSerializer.Add(ultraGridBand6);
			this.grdParovi.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
			this.grdParovi.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.grdParovi.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.grdParovi.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.grdParovi.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.grdParovi.Location = new System.Drawing.Point(8, 104);
			this.grdParovi.Name = "grdParovi";
			this.grdParovi.Size = new System.Drawing.Size(556, 188);
			this.grdParovi.TabIndex = 23;
			this.grdParovi.Tag = "45";
			this.grdParovi.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// dsSettings
			// 
			this.dsSettings.DataSetName = "dsSettings";
			this.dsSettings.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// txtReplaceInDB
			// 
			appearance31.BackColor = System.Drawing.Color.White;
			this.txtReplaceInDB.Appearance = appearance31;
			this.txtReplaceInDB.BackColor = System.Drawing.Color.White;
			this.txtReplaceInDB.ButtonsRight.Add(editorButton3);
			this.txtReplaceInDB.Location = new System.Drawing.Point(8, 36);
			this.txtReplaceInDB.Name = "txtReplaceInDB";
			this.txtReplaceInDB.Size = new System.Drawing.Size(468, 21);
			this.txtReplaceInDB.TabIndex = 15;
			this.txtReplaceInDB.Tag = "41";
			this.txtReplaceInDB.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.FolderBrowser_EditorButtonClick);
			this.txtReplaceInDB.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// txtReplaceWith
			// 
			appearance32.BackColor = System.Drawing.Color.White;
			this.txtReplaceWith.Appearance = appearance32;
			this.txtReplaceWith.BackColor = System.Drawing.Color.White;
			this.txtReplaceWith.ButtonsRight.Add(editorButton4);
			this.txtReplaceWith.Location = new System.Drawing.Point(8, 76);
			this.txtReplaceWith.Name = "txtReplaceWith";
			this.txtReplaceWith.Size = new System.Drawing.Size(468, 21);
			this.txtReplaceWith.TabIndex = 14;
			this.txtReplaceWith.Tag = "42";
			this.txtReplaceWith.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.FolderBrowser_EditorButtonClick);
			this.txtReplaceWith.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// ultraLabel30
			// 
			appearance33.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel30.Appearance = appearance33;
			this.ultraLabel30.Location = new System.Drawing.Point(8, 56);
			this.ultraLabel30.Name = "ultraLabel30";
			this.ultraLabel30.Size = new System.Drawing.Size(96, 21);
			this.ultraLabel30.TabIndex = 17;
			this.ultraLabel30.Text = "...zamjeni sa";
			// 
			// ultraLabel29
			// 
			appearance34.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel29.Appearance = appearance34;
			this.ultraLabel29.Location = new System.Drawing.Point(8, 16);
			this.ultraLabel29.Name = "ultraLabel29";
			this.ultraLabel29.Size = new System.Drawing.Size(96, 21);
			this.ultraLabel29.TabIndex = 16;
			this.ultraLabel29.Text = "U bazi...";
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.roundedGroupBox8);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(592, 320);
			// 
			// roundedGroupBox8
			// 
			this.roundedGroupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.roundedGroupBox8.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox8.Controls.Add(this.lblButton0);
			this.roundedGroupBox8.Controls.Add(this.lblButton1);
			this.roundedGroupBox8.Controls.Add(this.cmbButtonPic);
			this.roundedGroupBox8.Controls.Add(this.cmbButtonCategory);
			this.roundedGroupBox8.Controls.Add(this.cmbButtonType);
			this.roundedGroupBox8.Controls.Add(this.txtButtonDir);
			this.roundedGroupBox8.Controls.Add(this.ultraLabel10);
			this.roundedGroupBox8.Controls.Add(this.txtStartButtonDir);
			this.roundedGroupBox8.Controls.Add(this.lblButton5);
			this.roundedGroupBox8.Controls.Add(this.lblButton4);
			this.roundedGroupBox8.Controls.Add(this.lblButton3);
			this.roundedGroupBox8.Controls.Add(this.lblButton2);
			this.roundedGroupBox8.Controls.Add(this.ultraLabel18);
			this.roundedGroupBox8.Controls.Add(this.ultraLabel19);
			this.roundedGroupBox8.Controls.Add(this.ultraLabel22);
			this.roundedGroupBox8.Controls.Add(this.ultraLabel20);
			this.roundedGroupBox8.Controls.Add(this.pictureBox1);
			this.roundedGroupBox8.FilletRadius = 8;
			this.roundedGroupBox8.Location = new System.Drawing.Point(8, 8);
			this.roundedGroupBox8.Name = "roundedGroupBox8";
			this.roundedGroupBox8.Size = new System.Drawing.Size(576, 302);
			this.roundedGroupBox8.TabIndex = 21;
			this.roundedGroupBox8.TabStop = false;
			// 
			// lblButton0
			// 
			this.lblButton0.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			appearance50.BorderColor = System.Drawing.Color.Lime;
			appearance50.Image = 0;
			this.lblButton0.Appearance = appearance50;
			this.lblButton0.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
			this.lblButton0.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
			this.lblButton0.ImageList = this.ilGumbi;
			this.lblButton0.ImageSize = new System.Drawing.Size(88, 84);
			this.lblButton0.Location = new System.Drawing.Point(14, 28);
			this.lblButton0.Name = "lblButton0";
			this.lblButton0.Size = new System.Drawing.Size(88, 84);
			this.lblButton0.TabIndex = 22;
			this.lblButton0.Tag = "51";
			this.lblButton0.Click += new System.EventHandler(this.lblButton_Click);
			this.lblButton0.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// ilGumbi
			// 
			this.ilGumbi.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.ilGumbi.ImageSize = new System.Drawing.Size(88, 84);
			this.ilGumbi.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilGumbi.ImageStream")));
			this.ilGumbi.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblButton1
			// 
			this.lblButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			appearance51.BorderColor = System.Drawing.Color.Lime;
			appearance51.Image = 0;
			this.lblButton1.Appearance = appearance51;
			this.lblButton1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton1.ImageList = this.ilGumbi;
			this.lblButton1.ImageSize = new System.Drawing.Size(88, 84);
			this.lblButton1.Location = new System.Drawing.Point(106, 28);
			this.lblButton1.Name = "lblButton1";
			this.lblButton1.Size = new System.Drawing.Size(88, 84);
			this.lblButton1.TabIndex = 23;
			this.lblButton1.Tag = "51";
			this.lblButton1.Click += new System.EventHandler(this.lblButton_Click);
			this.lblButton1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// cmbButtonPic
			// 
			appearance52.TextHAlign = Infragistics.Win.HAlign.Left;
			this.cmbButtonPic.Appearance = appearance52;
			this.cmbButtonPic.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbButtonPic.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbButtonPic.DataMember = "ButtonPic";
			this.cmbButtonPic.DataSource = this.dsValues;
			this.cmbButtonPic.DisplayLayout.AutoFitColumns = true;
			ultraGridBand7.AddButtonCaption = "BufferSize";
			ultraGridBand7.ColHeadersVisible = false;
			ultraGridColumn13.Header.VisiblePosition = 0;
			ultraGridColumn13.Hidden = true;
			ultraGridColumn13.Width = 38;
			ultraGridColumn14.Header.VisiblePosition = 1;
			ultraGridColumn14.Width = 181;
			ultraGridBand7.Columns.AddRange(new object[] {
															 ultraGridColumn13,
															 ultraGridColumn14});
			appearance53.BorderColor = System.Drawing.Color.DarkGray;
			ultraGridBand7.Override.RowAppearance = appearance53;
			this.cmbButtonPic.DisplayLayout.BandsSerializer.Add(ultraGridBand7);
			this.cmbButtonPic.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbButtonPic.DisplayMember = "Text";
			this.cmbButtonPic.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbButtonPic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.cmbButtonPic.Location = new System.Drawing.Point(304, 60);
			this.cmbButtonPic.Name = "cmbButtonPic";
			this.cmbButtonPic.Size = new System.Drawing.Size(200, 21);
			this.cmbButtonPic.TabIndex = 34;
			this.cmbButtonPic.Tag = "54";
			this.cmbButtonPic.ValueMember = "Value";
			this.cmbButtonPic.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			this.cmbButtonPic.ValueChanged += new System.EventHandler(this.cmbButtonPic_ValueChanged);
			// 
			// cmbButtonCategory
			// 
			appearance54.TextHAlign = Infragistics.Win.HAlign.Left;
			this.cmbButtonCategory.Appearance = appearance54;
			this.cmbButtonCategory.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbButtonCategory.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbButtonCategory.DataMember = "ButtonCategory";
			this.cmbButtonCategory.DataSource = this.dsValues;
			this.cmbButtonCategory.DisplayLayout.AutoFitColumns = true;
			ultraGridBand8.AddButtonCaption = "BufferSize";
			ultraGridBand8.ColHeadersVisible = false;
			ultraGridColumn15.Header.VisiblePosition = 0;
			ultraGridColumn15.Hidden = true;
			ultraGridColumn15.Width = 38;
			ultraGridColumn16.Header.VisiblePosition = 1;
			ultraGridColumn16.Width = 105;
			ultraGridBand8.Columns.AddRange(new object[] {
															 ultraGridColumn15,
															 ultraGridColumn16});
			appearance55.BorderColor = System.Drawing.Color.DarkGray;
			ultraGridBand8.Override.RowAppearance = appearance55;
			this.cmbButtonCategory.DisplayLayout.BandsSerializer.Add(ultraGridBand8);
			this.cmbButtonCategory.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbButtonCategory.DisplayMember = "Text";
			this.cmbButtonCategory.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbButtonCategory.Location = new System.Drawing.Point(304, 36);
			this.cmbButtonCategory.Name = "cmbButtonCategory";
			this.cmbButtonCategory.Size = new System.Drawing.Size(124, 21);
			this.cmbButtonCategory.TabIndex = 32;
			this.cmbButtonCategory.Tag = "53";
			this.cmbButtonCategory.ValueMember = "Value";
			this.cmbButtonCategory.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// cmbButtonType
			// 
			appearance56.TextHAlign = Infragistics.Win.HAlign.Left;
			this.cmbButtonType.Appearance = appearance56;
			this.cmbButtonType.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbButtonType.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbButtonType.DataMember = "ButtonType";
			this.cmbButtonType.DataSource = this.dsValues;
			this.cmbButtonType.DisplayLayout.AutoFitColumns = true;
			ultraGridBand9.AddButtonCaption = "BufferSize";
			ultraGridBand9.ColHeadersVisible = false;
			ultraGridColumn17.Header.VisiblePosition = 0;
			ultraGridColumn17.Hidden = true;
			ultraGridColumn17.Width = 38;
			ultraGridColumn18.Header.VisiblePosition = 1;
			ultraGridColumn18.Width = 105;
			ultraGridBand9.Columns.AddRange(new object[] {
															 ultraGridColumn17,
															 ultraGridColumn18});
			appearance57.BorderColor = System.Drawing.Color.DarkGray;
			ultraGridBand9.Override.RowAppearance = appearance57;
			this.cmbButtonType.DisplayLayout.BandsSerializer.Add(ultraGridBand9);
			this.cmbButtonType.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbButtonType.DisplayMember = "Text";
			this.cmbButtonType.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbButtonType.Location = new System.Drawing.Point(304, 12);
			this.cmbButtonType.Name = "cmbButtonType";
			this.cmbButtonType.Size = new System.Drawing.Size(124, 21);
			this.cmbButtonType.TabIndex = 31;
			this.cmbButtonType.Tag = "52";
			this.cmbButtonType.ValueMember = "Value";
			this.cmbButtonType.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			this.cmbButtonType.ValueChanged += new System.EventHandler(this.cmbButtonType_ValueChanged);
			// 
			// txtButtonDir
			// 
			appearance58.BackColor = System.Drawing.Color.White;
			this.txtButtonDir.Appearance = appearance58;
			this.txtButtonDir.BackColor = System.Drawing.Color.White;
			this.txtButtonDir.ButtonsRight.Add(editorButton5);
			this.txtButtonDir.Location = new System.Drawing.Point(304, 108);
			this.txtButtonDir.Name = "txtButtonDir";
			this.txtButtonDir.Size = new System.Drawing.Size(260, 21);
			this.txtButtonDir.TabIndex = 29;
			this.txtButtonDir.Tag = "56";
			this.txtButtonDir.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.FolderBrowser_EditorButtonClick);
			this.txtButtonDir.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// ultraLabel10
			// 
			appearance59.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel10.Appearance = appearance59;
			this.ultraLabel10.Location = new System.Drawing.Point(212, 108);
			this.ultraLabel10.Name = "ultraLabel10";
			this.ultraLabel10.Size = new System.Drawing.Size(88, 21);
			this.ultraLabel10.TabIndex = 30;
			this.ultraLabel10.Text = "Direktorij";
			// 
			// txtStartButtonDir
			// 
			appearance60.BackColor = System.Drawing.Color.White;
			this.txtStartButtonDir.Appearance = appearance60;
			this.txtStartButtonDir.BackColor = System.Drawing.Color.White;
			this.txtStartButtonDir.ButtonsRight.Add(editorButton6);
			this.txtStartButtonDir.Location = new System.Drawing.Point(304, 84);
			this.txtStartButtonDir.Name = "txtStartButtonDir";
			this.txtStartButtonDir.Size = new System.Drawing.Size(260, 21);
			this.txtStartButtonDir.TabIndex = 16;
			this.txtStartButtonDir.Tag = "55";
			this.txtStartButtonDir.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.FolderBrowser_EditorButtonClick);
			this.txtStartButtonDir.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// lblButton5
			// 
			this.lblButton5.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			appearance61.BorderColor = System.Drawing.Color.Lime;
			appearance61.Image = 0;
			this.lblButton5.Appearance = appearance61;
			this.lblButton5.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton5.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton5.ImageList = this.ilGumbi;
			this.lblButton5.ImageSize = new System.Drawing.Size(88, 84);
			this.lblButton5.Location = new System.Drawing.Point(106, 204);
			this.lblButton5.Name = "lblButton5";
			this.lblButton5.Size = new System.Drawing.Size(88, 84);
			this.lblButton5.TabIndex = 27;
			this.lblButton5.Tag = "51";
			this.lblButton5.Click += new System.EventHandler(this.lblButton_Click);
			this.lblButton5.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// lblButton4
			// 
			this.lblButton4.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			appearance62.BorderColor = System.Drawing.Color.Lime;
			appearance62.Image = 0;
			this.lblButton4.Appearance = appearance62;
			this.lblButton4.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton4.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton4.ImageList = this.ilGumbi;
			this.lblButton4.ImageSize = new System.Drawing.Size(88, 84);
			this.lblButton4.Location = new System.Drawing.Point(14, 204);
			this.lblButton4.Name = "lblButton4";
			this.lblButton4.Size = new System.Drawing.Size(88, 84);
			this.lblButton4.TabIndex = 26;
			this.lblButton4.Tag = "51";
			this.lblButton4.Click += new System.EventHandler(this.lblButton_Click);
			this.lblButton4.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// lblButton3
			// 
			this.lblButton3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			appearance63.BorderColor = System.Drawing.Color.Lime;
			appearance63.Image = 0;
			this.lblButton3.Appearance = appearance63;
			this.lblButton3.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton3.ImageList = this.ilGumbi;
			this.lblButton3.ImageSize = new System.Drawing.Size(88, 84);
			this.lblButton3.Location = new System.Drawing.Point(106, 116);
			this.lblButton3.Name = "lblButton3";
			this.lblButton3.Size = new System.Drawing.Size(88, 84);
			this.lblButton3.TabIndex = 25;
			this.lblButton3.Tag = "51";
			this.lblButton3.Click += new System.EventHandler(this.lblButton_Click);
			this.lblButton3.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// lblButton2
			// 
			this.lblButton2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			appearance64.BorderColor = System.Drawing.Color.Lime;
			appearance64.Image = 0;
			this.lblButton2.Appearance = appearance64;
			this.lblButton2.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton2.ImageList = this.ilGumbi;
			this.lblButton2.ImageSize = new System.Drawing.Size(88, 84);
			this.lblButton2.Location = new System.Drawing.Point(14, 116);
			this.lblButton2.Name = "lblButton2";
			this.lblButton2.Size = new System.Drawing.Size(88, 84);
			this.lblButton2.TabIndex = 24;
			this.lblButton2.Tag = "51";
			this.lblButton2.Click += new System.EventHandler(this.lblButton_Click);
			this.lblButton2.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// ultraLabel18
			// 
			appearance65.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel18.Appearance = appearance65;
			this.ultraLabel18.Location = new System.Drawing.Point(212, 36);
			this.ultraLabel18.Name = "ultraLabel18";
			this.ultraLabel18.Size = new System.Drawing.Size(88, 21);
			this.ultraLabel18.TabIndex = 17;
			this.ultraLabel18.Text = "Kategorija";
			// 
			// ultraLabel19
			// 
			appearance66.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel19.Appearance = appearance66;
			this.ultraLabel19.Location = new System.Drawing.Point(212, 12);
			this.ultraLabel19.Name = "ultraLabel19";
			this.ultraLabel19.Size = new System.Drawing.Size(88, 21);
			this.ultraLabel19.TabIndex = 18;
			this.ultraLabel19.Text = "Vrsta";
			// 
			// ultraLabel22
			// 
			appearance67.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel22.Appearance = appearance67;
			this.ultraLabel22.Location = new System.Drawing.Point(212, 60);
			this.ultraLabel22.Name = "ultraLabel22";
			this.ultraLabel22.Size = new System.Drawing.Size(88, 21);
			this.ultraLabel22.TabIndex = 20;
			this.ultraLabel22.Text = "Sličica";
			// 
			// ultraLabel20
			// 
			appearance68.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel20.Appearance = appearance68;
			this.ultraLabel20.Location = new System.Drawing.Point(212, 84);
			this.ultraLabel20.Name = "ultraLabel20";
			this.ultraLabel20.Size = new System.Drawing.Size(88, 21);
			this.ultraLabel20.TabIndex = 19;
			this.ultraLabel20.Text = "Početni direktorij";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(191, 281);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 28;
			this.pictureBox1.TabStop = false;
			// 
			// ultraTabPageControl5
			// 
			this.ultraTabPageControl5.Controls.Add(this.roundedGroupBox9);
			this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl5.Name = "ultraTabPageControl5";
			this.ultraTabPageControl5.Size = new System.Drawing.Size(592, 320);
			// 
			// roundedGroupBox9
			// 
			this.roundedGroupBox9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.roundedGroupBox9.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox9.Controls.Add(this.picColor3);
			this.roundedGroupBox9.Controls.Add(this.categoryColor3);
			this.roundedGroupBox9.Controls.Add(this.picColor4);
			this.roundedGroupBox9.Controls.Add(this.categoryColor4);
			this.roundedGroupBox9.Controls.Add(this.picColor2);
			this.roundedGroupBox9.Controls.Add(this.categoryColor2);
			this.roundedGroupBox9.Controls.Add(this.picColor1);
			this.roundedGroupBox9.Controls.Add(this.picColor0);
			this.roundedGroupBox9.Controls.Add(this.categoryColor1);
			this.roundedGroupBox9.Controls.Add(this.categoryColor0);
			this.roundedGroupBox9.Controls.Add(this.lstKategorije);
			this.roundedGroupBox9.Controls.Add(this.cmbColorDefault);
			this.roundedGroupBox9.Controls.Add(this.ultraLabel28);
			this.roundedGroupBox9.Controls.Add(this.ultraLabel11);
			this.roundedGroupBox9.FilletRadius = 8;
			this.roundedGroupBox9.Location = new System.Drawing.Point(8, 8);
			this.roundedGroupBox9.Name = "roundedGroupBox9";
			this.roundedGroupBox9.Size = new System.Drawing.Size(576, 302);
			this.roundedGroupBox9.TabIndex = 30;
			this.roundedGroupBox9.TabStop = false;
			// 
			// picColor3
			// 
			this.picColor3.Image = ((System.Drawing.Image)(resources.GetObject("picColor3.Image")));
			this.picColor3.Location = new System.Drawing.Point(292, 160);
			this.picColor3.Name = "picColor3";
			this.picColor3.Size = new System.Drawing.Size(29, 21);
			this.picColor3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picColor3.TabIndex = 48;
			this.picColor3.TabStop = false;
			// 
			// categoryColor3
			// 
			this.categoryColor3.Item = "";
			this.categoryColor3.Items = "";
			this.categoryColor3.Location = new System.Drawing.Point(288, 180);
			this.categoryColor3.Name = "categoryColor3";
			this.categoryColor3.Size = new System.Drawing.Size(140, 116);
			this.categoryColor3.TabIndex = 61;
			this.categoryColor3.OnItemsChanged += new BelveTro.UI.CategoryColor.ItemsChanged(this.categoryColor_OnItemsChanged);
			// 
			// picColor4
			// 
			this.picColor4.Image = ((System.Drawing.Image)(resources.GetObject("picColor4.Image")));
			this.picColor4.Location = new System.Drawing.Point(432, 16);
			this.picColor4.Name = "picColor4";
			this.picColor4.Size = new System.Drawing.Size(29, 21);
			this.picColor4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picColor4.TabIndex = 49;
			this.picColor4.TabStop = false;
			// 
			// categoryColor4
			// 
			this.categoryColor4.Item = "";
			this.categoryColor4.Items = "";
			this.categoryColor4.Location = new System.Drawing.Point(428, 36);
			this.categoryColor4.Name = "categoryColor4";
			this.categoryColor4.Size = new System.Drawing.Size(140, 116);
			this.categoryColor4.TabIndex = 60;
			this.categoryColor4.OnItemsChanged += new BelveTro.UI.CategoryColor.ItemsChanged(this.categoryColor_OnItemsChanged);
			// 
			// picColor2
			// 
			this.picColor2.Image = ((System.Drawing.Image)(resources.GetObject("picColor2.Image")));
			this.picColor2.Location = new System.Drawing.Point(292, 16);
			this.picColor2.Name = "picColor2";
			this.picColor2.Size = new System.Drawing.Size(29, 21);
			this.picColor2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picColor2.TabIndex = 47;
			this.picColor2.TabStop = false;
			// 
			// categoryColor2
			// 
			this.categoryColor2.Item = "";
			this.categoryColor2.Items = "";
			this.categoryColor2.Location = new System.Drawing.Point(288, 36);
			this.categoryColor2.Name = "categoryColor2";
			this.categoryColor2.Size = new System.Drawing.Size(140, 116);
			this.categoryColor2.TabIndex = 59;
			this.categoryColor2.OnItemsChanged += new BelveTro.UI.CategoryColor.ItemsChanged(this.categoryColor_OnItemsChanged);
			// 
			// picColor1
			// 
			this.picColor1.Image = ((System.Drawing.Image)(resources.GetObject("picColor1.Image")));
			this.picColor1.Location = new System.Drawing.Point(152, 160);
			this.picColor1.Name = "picColor1";
			this.picColor1.Size = new System.Drawing.Size(29, 21);
			this.picColor1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picColor1.TabIndex = 46;
			this.picColor1.TabStop = false;
			// 
			// picColor0
			// 
			this.picColor0.Image = ((System.Drawing.Image)(resources.GetObject("picColor0.Image")));
			this.picColor0.Location = new System.Drawing.Point(152, 16);
			this.picColor0.Name = "picColor0";
			this.picColor0.Size = new System.Drawing.Size(29, 21);
			this.picColor0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picColor0.TabIndex = 45;
			this.picColor0.TabStop = false;
			// 
			// categoryColor1
			// 
			this.categoryColor1.Item = "";
			this.categoryColor1.Items = "";
			this.categoryColor1.Location = new System.Drawing.Point(148, 180);
			this.categoryColor1.Name = "categoryColor1";
			this.categoryColor1.Size = new System.Drawing.Size(140, 116);
			this.categoryColor1.TabIndex = 58;
			this.categoryColor1.OnItemsChanged += new BelveTro.UI.CategoryColor.ItemsChanged(this.categoryColor_OnItemsChanged);
			// 
			// categoryColor0
			// 
			this.categoryColor0.Item = "";
			this.categoryColor0.Items = "";
			this.categoryColor0.Location = new System.Drawing.Point(148, 36);
			this.categoryColor0.Name = "categoryColor0";
			this.categoryColor0.Size = new System.Drawing.Size(140, 116);
			this.categoryColor0.TabIndex = 57;
			this.categoryColor0.OnItemsChanged += new BelveTro.UI.CategoryColor.ItemsChanged(this.categoryColor_OnItemsChanged);
			// 
			// lstKategorije
			// 
			this.lstKategorije.AllowDrop = true;
			this.lstKategorije.Location = new System.Drawing.Point(12, 40);
			this.lstKategorije.Name = "lstKategorije";
			this.lstKategorije.Size = new System.Drawing.Size(132, 251);
			this.lstKategorije.TabIndex = 50;
			this.lstKategorije.SelectedIndexChanged += new System.EventHandler(this.lstKategorije_SelectedIndexChanged);
			// 
			// cmbColorDefault
			// 
			appearance69.TextHAlign = Infragistics.Win.HAlign.Left;
			this.cmbColorDefault.Appearance = appearance69;
			this.cmbColorDefault.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbColorDefault.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbColorDefault.DataMember = "Colors";
			this.cmbColorDefault.DataSource = this.dsValues;
			this.cmbColorDefault.DisplayLayout.AutoFitColumns = true;
			ultraGridBand10.AddButtonCaption = "BufferSize";
			ultraGridBand10.ColHeadersVisible = false;
			ultraGridColumn19.Header.VisiblePosition = 0;
			ultraGridColumn19.Hidden = true;
			ultraGridColumn19.Width = 38;
			ultraGridColumn20.Header.VisiblePosition = 1;
			ultraGridColumn20.Width = 113;
			ultraGridBand10.Columns.AddRange(new object[] {
															  ultraGridColumn19,
															  ultraGridColumn20});
			appearance70.BorderColor = System.Drawing.Color.DarkGray;
			ultraGridBand10.Override.RowAppearance = appearance70;
			this.cmbColorDefault.DisplayLayout.BandsSerializer.Add(ultraGridBand10);
			this.cmbColorDefault.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbColorDefault.DisplayMember = "Text";
			this.cmbColorDefault.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbColorDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.cmbColorDefault.Location = new System.Drawing.Point(432, 184);
			this.cmbColorDefault.Name = "cmbColorDefault";
			this.cmbColorDefault.Size = new System.Drawing.Size(132, 21);
			this.cmbColorDefault.TabIndex = 32;
			this.cmbColorDefault.Tag = "61";
			this.cmbColorDefault.ValueMember = "Value";
			this.cmbColorDefault.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// ultraLabel28
			// 
			appearance71.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel28.Appearance = appearance71;
			this.ultraLabel28.Location = new System.Drawing.Point(432, 164);
			this.ultraLabel28.Name = "ultraLabel28";
			this.ultraLabel28.Size = new System.Drawing.Size(116, 21);
			this.ultraLabel28.TabIndex = 29;
			this.ultraLabel28.Text = "Predefinirana boja";
			// 
			// ultraLabel11
			// 
			appearance72.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel11.Appearance = appearance72;
			this.ultraLabel11.Location = new System.Drawing.Point(12, 20);
			this.ultraLabel11.Name = "ultraLabel11";
			this.ultraLabel11.Size = new System.Drawing.Size(104, 21);
			this.ultraLabel11.TabIndex = 56;
			this.ultraLabel11.Text = "Kategorije";
			// 
			// ultraTabPageControl4
			// 
			this.ultraTabPageControl4.Controls.Add(this.roundedGroupBox10);
			this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			this.ultraTabPageControl4.Size = new System.Drawing.Size(592, 320);
			// 
			// roundedGroupBox10
			// 
			this.roundedGroupBox10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.roundedGroupBox10.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox10.Controls.Add(this.roundedGroupBox15);
			this.roundedGroupBox10.Controls.Add(this.roundedGroupBox14);
			this.roundedGroupBox10.Controls.Add(this.roundedGroupBox12);
			this.roundedGroupBox10.Controls.Add(this.roundedGroupBox13);
			this.roundedGroupBox10.FilletRadius = 8;
			this.roundedGroupBox10.Location = new System.Drawing.Point(8, 8);
			this.roundedGroupBox10.Name = "roundedGroupBox10";
			this.roundedGroupBox10.Size = new System.Drawing.Size(576, 302);
			this.roundedGroupBox10.TabIndex = 19;
			this.roundedGroupBox10.TabStop = false;
			// 
			// roundedGroupBox15
			// 
			this.roundedGroupBox15.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox15.Controls.Add(this.txtFileScanLimit);
			this.roundedGroupBox15.Controls.Add(this.chSameChannelPlay);
			this.roundedGroupBox15.Controls.Add(this.label2);
			this.roundedGroupBox15.Controls.Add(this.label1);
			this.roundedGroupBox15.Controls.Add(this.chCtrlClickEndChannel);
			this.roundedGroupBox15.FilletRadius = 8;
			this.roundedGroupBox15.Location = new System.Drawing.Point(16, 172);
			this.roundedGroupBox15.Name = "roundedGroupBox15";
			this.roundedGroupBox15.Size = new System.Drawing.Size(232, 120);
			this.roundedGroupBox15.TabIndex = 24;
			this.roundedGroupBox15.TabStop = false;
			this.roundedGroupBox15.Text = "FireExplorer";
			// 
			// txtFileScanLimit
			// 
			this.txtFileScanLimit.Location = new System.Drawing.Point(128, 20);
			this.txtFileScanLimit.Name = "txtFileScanLimit";
			this.txtFileScanLimit.Size = new System.Drawing.Size(36, 21);
			this.txtFileScanLimit.TabIndex = 25;
			// 
			// chSameChannelPlay
			// 
			this.chSameChannelPlay.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chSameChannelPlay.Location = new System.Drawing.Point(8, 68);
			this.chSameChannelPlay.Name = "chSameChannelPlay";
			this.chSameChannelPlay.Size = new System.Drawing.Size(212, 20);
			this.chSameChannelPlay.TabIndex = 28;
			this.chSameChannelPlay.Tag = "71";
			this.chSameChannelPlay.Text = "Jingle ponovo svira na istom kanalu";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(168, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 20);
			this.label2.TabIndex = 27;
			this.label2.Text = "id-tagova";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(124, 16);
			this.label1.TabIndex = 25;
			this.label1.Text = "Učitavanje maksimalno";
			// 
			// chCtrlClickEndChannel
			// 
			this.chCtrlClickEndChannel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chCtrlClickEndChannel.Location = new System.Drawing.Point(8, 44);
			this.chCtrlClickEndChannel.Name = "chCtrlClickEndChannel";
			this.chCtrlClickEndChannel.Size = new System.Drawing.Size(212, 20);
			this.chCtrlClickEndChannel.TabIndex = 24;
			this.chCtrlClickEndChannel.Tag = "71";
			this.chCtrlClickEndChannel.Text = "Ctrl+Click gasi kanal";
			// 
			// roundedGroupBox14
			// 
			this.roundedGroupBox14.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox14.Controls.Add(this.numHistoryInterval3);
			this.roundedGroupBox14.Controls.Add(this.numHistoryInterval2);
			this.roundedGroupBox14.Controls.Add(this.ultraLabel12);
			this.roundedGroupBox14.Controls.Add(this.ultraLabel13);
			this.roundedGroupBox14.Controls.Add(this.ultraLabel32);
			this.roundedGroupBox14.Controls.Add(this.numHistoryInterval1);
			this.roundedGroupBox14.FilletRadius = 8;
			this.roundedGroupBox14.Location = new System.Drawing.Point(252, 16);
			this.roundedGroupBox14.Name = "roundedGroupBox14";
			this.roundedGroupBox14.Size = new System.Drawing.Size(220, 96);
			this.roundedGroupBox14.TabIndex = 22;
			this.roundedGroupBox14.TabStop = false;
			this.roundedGroupBox14.Text = "History interval";
			// 
			// numHistoryInterval3
			// 
			this.numHistoryInterval3.Location = new System.Drawing.Point(108, 64);
			this.numHistoryInterval3.MaskInput = "nnn";
			this.numHistoryInterval3.MaxValue = 999;
			this.numHistoryInterval3.MinValue = 1;
			this.numHistoryInterval3.Name = "numHistoryInterval3";
			this.numHistoryInterval3.PromptChar = ' ';
			this.numHistoryInterval3.Size = new System.Drawing.Size(100, 21);
			this.numHistoryInterval3.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.numHistoryInterval3.TabIndex = 25;
			this.numHistoryInterval3.Value = 48;
			// 
			// numHistoryInterval2
			// 
			this.numHistoryInterval2.Location = new System.Drawing.Point(108, 40);
			this.numHistoryInterval2.MaskInput = "nnn";
			this.numHistoryInterval2.MaxValue = 999;
			this.numHistoryInterval2.MinValue = 1;
			this.numHistoryInterval2.Name = "numHistoryInterval2";
			this.numHistoryInterval2.PromptChar = ' ';
			this.numHistoryInterval2.Size = new System.Drawing.Size(100, 21);
			this.numHistoryInterval2.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.numHistoryInterval2.TabIndex = 24;
			this.numHistoryInterval2.Value = 12;
			// 
			// ultraLabel12
			// 
			appearance73.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel12.Appearance = appearance73;
			this.ultraLabel12.Location = new System.Drawing.Point(8, 64);
			this.ultraLabel12.Name = "ultraLabel12";
			this.ultraLabel12.Size = new System.Drawing.Size(72, 21);
			this.ultraLabel12.TabIndex = 5;
			this.ultraLabel12.Text = "Interval 3";
			// 
			// ultraLabel13
			// 
			appearance74.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel13.Appearance = appearance74;
			this.ultraLabel13.Location = new System.Drawing.Point(8, 40);
			this.ultraLabel13.Name = "ultraLabel13";
			this.ultraLabel13.Size = new System.Drawing.Size(72, 21);
			this.ultraLabel13.TabIndex = 3;
			this.ultraLabel13.Text = "Interval 2";
			// 
			// ultraLabel32
			// 
			appearance75.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel32.Appearance = appearance75;
			this.ultraLabel32.Location = new System.Drawing.Point(8, 16);
			this.ultraLabel32.Name = "ultraLabel32";
			this.ultraLabel32.Size = new System.Drawing.Size(72, 21);
			this.ultraLabel32.TabIndex = 1;
			this.ultraLabel32.Text = "Interval 1";
			// 
			// numHistoryInterval1
			// 
			this.numHistoryInterval1.Location = new System.Drawing.Point(108, 16);
			this.numHistoryInterval1.MaskInput = "nnn";
			this.numHistoryInterval1.MaxValue = 999;
			this.numHistoryInterval1.MinValue = 1;
			this.numHistoryInterval1.Name = "numHistoryInterval1";
			this.numHistoryInterval1.PromptChar = ' ';
			this.numHistoryInterval1.Size = new System.Drawing.Size(100, 21);
			this.numHistoryInterval1.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.numHistoryInterval1.TabIndex = 23;
			this.numHistoryInterval1.Value = 1;
			// 
			// roundedGroupBox12
			// 
			this.roundedGroupBox12.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox12.Controls.Add(this.txtTimeSyncServer);
			this.roundedGroupBox12.FilletRadius = 8;
			this.roundedGroupBox12.Location = new System.Drawing.Point(252, 116);
			this.roundedGroupBox12.Name = "roundedGroupBox12";
			this.roundedGroupBox12.Size = new System.Drawing.Size(220, 52);
			this.roundedGroupBox12.TabIndex = 20;
			this.roundedGroupBox12.TabStop = false;
			this.roundedGroupBox12.Text = "TimeSync server";
			// 
			// txtTimeSyncServer
			// 
			this.txtTimeSyncServer.Location = new System.Drawing.Point(8, 20);
			this.txtTimeSyncServer.Name = "txtTimeSyncServer";
			this.txtTimeSyncServer.Size = new System.Drawing.Size(200, 21);
			this.txtTimeSyncServer.TabIndex = 7;
			// 
			// roundedGroupBox13
			// 
			this.roundedGroupBox13.BackColor = System.Drawing.Color.White;
			this.roundedGroupBox13.Controls.Add(this.chkShowSaveButton);
			this.roundedGroupBox13.Controls.Add(this.chkAutoStart);
			this.roundedGroupBox13.Controls.Add(this.chkAskPlaylistName);
			this.roundedGroupBox13.Controls.Add(this.chkFireLibMoveable);
			this.roundedGroupBox13.Controls.Add(this.chkPlayListAutomatic);
			this.roundedGroupBox13.Controls.Add(this.chkDIsableShutDown);
			this.roundedGroupBox13.FilletRadius = 8;
			this.roundedGroupBox13.Location = new System.Drawing.Point(12, 16);
			this.roundedGroupBox13.Name = "roundedGroupBox13";
			this.roundedGroupBox13.Size = new System.Drawing.Size(236, 152);
			this.roundedGroupBox13.TabIndex = 21;
			this.roundedGroupBox13.TabStop = false;
			this.roundedGroupBox13.Text = "Ostalo";
			// 
			// chkShowSaveButton
			// 
			this.chkShowSaveButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkShowSaveButton.Location = new System.Drawing.Point(12, 116);
			this.chkShowSaveButton.Name = "chkShowSaveButton";
			this.chkShowSaveButton.Size = new System.Drawing.Size(212, 20);
			this.chkShowSaveButton.TabIndex = 18;
			this.chkShowSaveButton.Tag = "76";
			this.chkShowSaveButton.Text = "Prikaži gumbić Spremi";
			this.chkShowSaveButton.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// chkAutoStart
			// 
			this.chkAutoStart.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkAutoStart.Location = new System.Drawing.Point(12, 36);
			this.chkAutoStart.Name = "chkAutoStart";
			this.chkAutoStart.Size = new System.Drawing.Size(212, 20);
			this.chkAutoStart.TabIndex = 16;
			this.chkAutoStart.Tag = "72";
			this.chkAutoStart.Text = "Auto. pokretanje sviranja";
			this.chkAutoStart.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// chkAskPlaylistName
			// 
			this.chkAskPlaylistName.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkAskPlaylistName.Location = new System.Drawing.Point(12, 16);
			this.chkAskPlaylistName.Name = "chkAskPlaylistName";
			this.chkAskPlaylistName.Size = new System.Drawing.Size(212, 20);
			this.chkAskPlaylistName.TabIndex = 17;
			this.chkAskPlaylistName.Tag = "71";
			this.chkAskPlaylistName.Text = "Pitaj za ime PlayListe";
			this.chkAskPlaylistName.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// chkFireLibMoveable
			// 
			this.chkFireLibMoveable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkFireLibMoveable.Location = new System.Drawing.Point(12, 76);
			this.chkFireLibMoveable.Name = "chkFireLibMoveable";
			this.chkFireLibMoveable.Size = new System.Drawing.Size(212, 20);
			this.chkFireLibMoveable.TabIndex = 14;
			this.chkFireLibMoveable.Tag = "74";
			this.chkFireLibMoveable.Text = "FireLib se može samo micati";
			this.chkFireLibMoveable.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// chkPlayListAutomatic
			// 
			this.chkPlayListAutomatic.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkPlayListAutomatic.Location = new System.Drawing.Point(12, 96);
			this.chkPlayListAutomatic.Name = "chkPlayListAutomatic";
			this.chkPlayListAutomatic.Size = new System.Drawing.Size(212, 20);
			this.chkPlayListAutomatic.TabIndex = 13;
			this.chkPlayListAutomatic.Tag = "75";
			this.chkPlayListAutomatic.Text = "Automatika uključena";
			this.chkPlayListAutomatic.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// chkDIsableShutDown
			// 
			this.chkDIsableShutDown.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkDIsableShutDown.Location = new System.Drawing.Point(12, 56);
			this.chkDIsableShutDown.Name = "chkDIsableShutDown";
			this.chkDIsableShutDown.Size = new System.Drawing.Size(212, 20);
			this.chkDIsableShutDown.TabIndex = 15;
			this.chkDIsableShutDown.Tag = "73";
			this.chkDIsableShutDown.Text = "Onemogući gašenje";
			this.chkDIsableShutDown.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShowHelp);
			// 
			// dvButtons
			// 
			this.dvButtons.RowFilter = "ButtonNo = 1";
			this.dvButtons.Table = this.dsSettings.LibraryButtons;
			// 
			// ultraTabControl1
			// 
			this.ultraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl5);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl6);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl7);
			this.ultraTabControl1.Location = new System.Drawing.Point(8, 8);
			this.ultraTabControl1.Name = "ultraTabControl1";
			this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControl1.Size = new System.Drawing.Size(596, 346);
			this.ultraTabControl1.TabIndex = 0;
			ultraTab1.TabPage = this.ultraTabPageControl6;
			ultraTab1.Tag = "1";
			ultraTab1.Text = "Konfiguracija kanala";
			ultraTab2.TabPage = this.ultraTabPageControl1;
			ultraTab2.Tag = "2";
			ultraTab2.Text = "Audio opcije";
			ultraTab3.TabPage = this.ultraTabPageControl2;
			ultraTab3.Tag = "3";
			ultraTab3.Text = "Lokacije direktorija/datoteka";
			ultraTab4.TabPage = this.ultraTabPageControl7;
			ultraTab4.Tag = "4";
			ultraTab4.Text = "Zamjena direktorija";
			ultraTab5.TabPage = this.ultraTabPageControl3;
			ultraTab5.Tag = "5";
			ultraTab5.Text = "Tipke";
			ultraTab6.TabPage = this.ultraTabPageControl5;
			ultraTab6.Tag = "6";
			ultraTab6.Text = "Boje";
			ultraTab7.TabPage = this.ultraTabPageControl4;
			ultraTab7.Tag = "7";
			ultraTab7.Text = "Ostalo";
			this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
																									   ultraTab1,
																									   ultraTab2,
																									   ultraTab3,
																									   ultraTab4,
																									   ultraTab5,
																									   ultraTab6,
																									   ultraTab7});
			this.ultraTabControl1.Tag = "";
			this.ultraTabControl1.SelectedTabChanging += new Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventHandler(this.ultraTabControl1_SelectedTabChanging);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(592, 320);
			// 
			// ilColors
			// 
			this.ilColors.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.ilColors.ImageSize = new System.Drawing.Size(29, 21);
			this.ilColors.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilColors.ImageStream")));
			this.ilColors.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(448, 360);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Tag = "8";
			this.btnOK.Text = "Prihvati";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(528, 360);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Tag = "9";
			this.btnCancel.Text = "Odustani";
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnHelp.Location = new System.Drawing.Point(368, 360);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.TabIndex = 4;
			this.btnHelp.Tag = "8";
			this.btnHelp.Text = "Pomoć";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(610, 392);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.ultraTabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BelveTro Control Panel";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ultraTabPageControl6.ResumeLayout(false);
			this.roundedGroupBox5.ResumeLayout(false);
			this.roundedGroupBox11.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbCueDevice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			this.ultraTabPageControl1.ResumeLayout(false);
			this.roundedGroupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbPreloadTotalBufferSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbPreloadFileBufferSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPreloadBuffers)).EndInit();
			this.roundedGroupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbResampleOutFreq)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numResampleFIRLength)).EndInit();
			this.roundedGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbBufferSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBuffers)).EndInit();
			this.roundedGroupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numDefaultFadeOut)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			this.roundedGroupBox7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtBelveTroDB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPlayListDIr)).EndInit();
			this.ultraTabPageControl7.ResumeLayout(false);
			this.roundedGroupBox6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdParovi)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtReplaceInDB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtReplaceWith)).EndInit();
			this.ultraTabPageControl3.ResumeLayout(false);
			this.roundedGroupBox8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonPic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtButtonDir)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStartButtonDir)).EndInit();
			this.ultraTabPageControl5.ResumeLayout(false);
			this.roundedGroupBox9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbColorDefault)).EndInit();
			this.ultraTabPageControl4.ResumeLayout(false);
			this.roundedGroupBox10.ResumeLayout(false);
			this.roundedGroupBox15.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtFileScanLimit)).EndInit();
			this.roundedGroupBox14.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numHistoryInterval3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHistoryInterval2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHistoryInterval1)).EndInit();
			this.roundedGroupBox12.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtTimeSyncServer)).EndInit();
			this.roundedGroupBox13.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dvButtons)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
			this.ultraTabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
