/*
 * Declares a Windows Forms settings window built from Infragistics editors, combos, grids and
 * tabs, plus several RoundedGroupBox and CategoryColor controls. The constructor creates and wires
 * every control through InitializeComponent, and Dispose releases the component container before
 * handing off to the base Form. The class also binds the HtmlHelp entry point of hhctrl.ocx and
 * defines the command codes and compiled help file name to pass to it. A few plain fields (drag
 * source, last tab, cancel flag, a device table and a CurrencyManager) hold state shared across
 * the form's members.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinEditors;
using System.Collections;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace BelveTro.ControlPanel
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The control fields from here on are only declared; each stays null until
		/// InitializeComponent runs in the constructor, so no code may read them before
		/// construction finishes.
		/// </summary>
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox1;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox2;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox5;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox7;
		private Infragistics.Win.Misc.UltraLabel ultraLabel16;
		private Infragistics.Win.Misc.UltraLabel ultraLabel21;
		private Infragistics.Win.Misc.UltraLabel ultraLabel18;
		private Infragistics.Win.Misc.UltraLabel ultraLabel19;
		private Infragistics.Win.Misc.UltraLabel ultraLabel20;
		private Infragistics.Win.Misc.UltraLabel ultraLabel22;
		private Infragistics.Win.Misc.UltraLabel ultraLabel28;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox8;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox9;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox10;
		private System.Windows.Forms.ImageList ilGumbi;
		private System.Windows.Forms.ImageList ilOstalo;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ListView lstAudioDevices;
		private Infragistics.Win.Misc.UltraLabel lblPlayer3;
		private Infragistics.Win.Misc.UltraLabel lblPlayer1;
		private Infragistics.Win.Misc.UltraLabel lblRecycle;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numPreloadBuffers;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkResampleActive;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numResampleFIRLength;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numBuffers;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numDefaultFadeOut;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkCutListSupport;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBelveTroDB;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPlayListDIr;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private System.Windows.Forms.OpenFileDialog fileBrowser;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtStartButtonDir;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtButtonDir;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		/// <summary>
		/// The field has the same name as its type, so inside this class the simple name dsValues
		/// can mean either the field or the type, and C# resolves it by context.
		/// </summary>
		private dsValues dsValues;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbPreloadFileBufferSize;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbPreloadTotalBufferSize;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbResampleOutFreq;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbButtonType;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbButtonCategory;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbColorDefault;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowSaveButton;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAutoStart;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAskPlaylistName;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkFireLibMoveable;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkPlayListAutomatic;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDIsableShutDown;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbButtonPic;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbBufferSize;
		private System.Windows.Forms.ImageList ilColors;
		private Infragistics.Win.Misc.UltraButton btnOK;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		/// <summary>
		/// As with dsValues, the field name matches its type name, and C# resolves the simple name
		/// by context.
		/// </summary>
		private dsSettings dsSettings;
		private System.Data.DataView dvButtons;
		private Infragistics.Win.Misc.UltraLabel lblButton5;
		private Infragistics.Win.Misc.UltraLabel lblButton4;
		private Infragistics.Win.Misc.UltraLabel lblButton3;
		private Infragistics.Win.Misc.UltraLabel lblButton2;
		private Infragistics.Win.Misc.UltraLabel lblButton1;
		private Infragistics.Win.Misc.UltraLabel lblButton0;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbCueDevice;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox11;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox6;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtReplaceInDB;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtReplaceWith;
		private Infragistics.Win.Misc.UltraLabel ultraLabel30;
		private Infragistics.Win.Misc.UltraLabel ultraLabel29;
		private Infragistics.Win.UltraWinGrid.UltraGrid grdParovi;
		private Infragistics.Win.Misc.UltraButton btnAdd;
		private Infragistics.Win.Misc.UltraButton btnRemove;
		private Infragistics.Win.Misc.UltraButton btnHelp;
		private System.Windows.Forms.PictureBox pictureBox8;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox12;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox13;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox14;
		private Infragistics.Win.Misc.UltraLabel ultraLabel12;
		private Infragistics.Win.Misc.UltraLabel ultraLabel13;
		private Infragistics.Win.Misc.UltraLabel ultraLabel32;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numHistoryInterval3;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numHistoryInterval2;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numHistoryInterval1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTimeSyncServer;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		private System.Windows.Forms.ListBox lstKategorije;
		private System.Windows.Forms.PictureBox picColor4;
		private System.Windows.Forms.PictureBox picColor3;
		private System.Windows.Forms.PictureBox picColor2;
		private System.Windows.Forms.PictureBox picColor1;
		private System.Windows.Forms.PictureBox picColor0;
		private BelveTro.UI.CategoryColor categoryColor4;
		private BelveTro.UI.CategoryColor categoryColor0;
		private BelveTro.UI.CategoryColor categoryColor1;
		private BelveTro.UI.CategoryColor categoryColor2;
		private BelveTro.UI.CategoryColor categoryColor3;
		private System.Windows.Forms.Label labelDevice1;
		private System.Windows.Forms.Label labelDevice2;
		private System.Windows.Forms.Label labelDevice4;
		private System.Windows.Forms.Label labelDevice3;
		private System.Windows.Forms.ImageList ilChannels;
		private Infragistics.Win.Misc.UltraLabel lblPlayer2;
		private Infragistics.Win.Misc.UltraLabel lblPlayer4;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chCtrlClickEndChannel;
		private BelveTro.UI.RoundedGroupBox roundedGroupBox15;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtFileScanLimit;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chSameChannelPlay;
		/// <summary>
		/// Non-visual components registered in this container are released together in Dispose; a
		/// component kept outside it is not released there.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// These are the HTML Help command codes passed as the command argument of HtmlHelp: 0xF
		/// asks for a topic by context id, given in the data argument, and 0x1 opens the table of
		/// contents.
		/// </summary>
		public const int HH_HELP_CONTEXT = 0xF;
		public const int HH_DISPLAY_TOC = 0x1;
		/// <summary>
		/// A bare file name with no directory, so where the file is found depends on how the help
		/// call resolves relative paths.
		/// </summary>
		public const string HelpFile = "FPCP_Help.chm";
		private Infragistics.Win.Misc.UltraLabel activeButton;
		/// <summary>
		/// The library is loaded on the first call, not at startup, so a missing hhctrl.ocx shows
		/// up as a DllNotFoundException only when help is first requested. With no CharSet given,
		/// the string is marshaled as ANSI and the runtime also tries the A-suffixed export name.
		/// </summary>
		[DllImport("hhctrl.ocx")]
		private static extern bool HtmlHelp(IntPtr handle, string file, int command, int data);
		/// <summary>
		/// Starts null and is never assigned in the declarations here, so any use must come after
		/// it is set.
		/// </summary>
		private System.Windows.Forms.CurrencyManager cmReplaceDirPairs;
		/// <summary>
		/// Starts null, while lasttab below starts as an empty string, so code that compares either
		/// must allow for its own starting value.
		/// </summary>
		string dragSender;
        string lasttab = "";
		/// <summary>
		/// Starts false for each new form.
		/// </summary>
		bool cancel = false;

        /// <summary>
        /// A non-generic Hashtable, so keys and values are object and need casts when read. Reading
        /// a missing key returns null instead of throwing, Add with an existing key throws
        /// ArgumentException, and assigning through the indexer overwrites the old entry.
        /// </summary>
        private Hashtable assignedDevices = new Hashtable();

        /// <summary>
        /// InitializeComponent must stay the first call, because every control field is null until
        /// it runs; any setup code that touches controls belongs after it.
        /// </summary>
        public MainForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

		/// <summary>
		/// disposing is true when called through Dispose() and false when called from the
		/// finalizer. Managed components may only be released in the first case, because during
		/// finalization they may already have been collected.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The null test keeps a form whose container was never created from throwing a
			// NullReferenceException here.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// Runs outside the if, so the base Form releases its own window and resources on both
			// the disposing and finalizer paths.
			base.Dispose( disposing );
		}
	}
}
