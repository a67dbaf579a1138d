/*
 * Scans the chosen folders for mp3 and mp2 files and, for each file, reads its song info and its
 * companion .imexml file, inserts or updates the song in the database, and lists files that were
 * new, changed or had problems in a grid whose row colour shows the outcome. The constructor
 * stores several lists that run in parallel by folder index, then StartScan queues Scan on the
 * window's thread once the window exists. Scan first counts every file so the progress bar has a
 * total, then processes the files one by one, calling Application.DoEvents so the Stop button can
 * set bStopScan between files. After the scan, the row colour (its Appearance) is the only record
 * of each row's status: Edit and InitUIBySelection read it back to decide which rows may be
 * edited. Edit writes the corrected data to the .imexml file, and ReloadFileInfo recolours the
 * row.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Threading;
using System.Data.OleDb;
using BelveTro.XmlIme;
using BelveTro.Common;
using BelveTro.SongInfoForm;
using FireMP3Tools;
using BelveTro.FSystem;
using System.Windows.Forms.Design;

namespace ALTALOR.RecAndScan
{
	/// <summary>
	/// Form that runs the scan and shows its results; it reads the database connection and the
	/// current user from Context.
	/// </summary>
	public class ScanForm : System.Windows.Forms.Form
	{
		#region WinForms controls
		private System.Windows.Forms.Button buttEdit;
		private System.Windows.Forms.Button buttRescan;
		private Infragistics.Win.UltraWinGrid.UltraGrid gridSongListScan;
		private DataSetScan dataSetScan;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		#endregion

		#region Scan thread arguments

		/// <summary>
		/// Parallel lists indexed by folder position: folder paths, bool recursive flags, category
		/// strings, DateTime last-scan times and int directory IDs. Each list must have at least as
		/// many entries as _scanFolders.
		/// </summary>
		private ArrayList _scanFolders;
        private ArrayList _recursiveFolders;
        private ArrayList _folderCategory;
        /// <summary>
        /// Holds DateTime.MinValue for a folder never scanned; UpdateLastScanDate overwrites an
        /// entry, so a Rescan in the same form skips files unchanged since then.
        /// </summary>
        private ArrayList _dateTimeLastScan;
		#endregion
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBarScanStatus;
		private System.Windows.Forms.Button buttCancel;
		private System.Collections.ArrayList _iDirecroryID;
		/// <summary>
		/// Set only by the Stop button and reset at the start of Scan; Scan checks it between
		/// folders and between files.
		/// </summary>
		private bool bStopScan = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// At this point the window handle usually does not exist yet, so StartScan defers the scan
        /// to the Load event.
        /// </summary>
        public ScanForm(ArrayList folders, ArrayList recursive, ArrayList categories, ArrayList scanDates, ArrayList dirID)
		{
			InitializeComponent();
			_scanFolders		= folders;
			_recursiveFolders	= recursive;
			_folderCategory		= categories;
			_dateTimeLastScan	= scanDates;
			_iDirecroryID		= dirID;

			StartScan();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {

            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SongListScan", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PjesmaID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Lokacija");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Naziv");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Izvodjac");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Trajanje");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Kategorija");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Pogreska");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FileName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ZadanaKategorija");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance("Novi", 4272485);
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance("Promjenjen", 4272486);
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance("Popravljen", 4272487);
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance("Greška", 4272488);
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance("VBR", 4272489);
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			this.gridSongListScan = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.dataSetScan = new DataSetScan();
			this.buttEdit = new System.Windows.Forms.Button();
			this.buttRescan = new System.Windows.Forms.Button();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraProgressBarScanStatus = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.buttCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.gridSongListScan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSetScan)).BeginInit();
			this.SuspendLayout();
			// 
			// gridSongListScan
			// 
			this.gridSongListScan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridSongListScan.Cursor = System.Windows.Forms.Cursors.Default;
			this.gridSongListScan.DataMember = "SongListScan";
			this.gridSongListScan.DataSource = this.dataSetScan;
			appearance1.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(192, 255, 255);
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
			appearance2.BackColor2 = System.Drawing.Color.White;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance3.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
			appearance3.BackColor2 = System.Drawing.Color.FromArgb(255, 255, 192);
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance4.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
			appearance4.BackColor2 = System.Drawing.Color.FromArgb(255, 224, 192);
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance5.BackColor = System.Drawing.Color.FromArgb(128, 64, 0);
			appearance5.BackColor2 = System.Drawing.Color.FromArgb(192, 192, 0);
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance5.ForeColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.gridSongListScan.DisplayLayout.Appearances.Add(appearance1);
			this.gridSongListScan.DisplayLayout.Appearances.Add(appearance2);
			this.gridSongListScan.DisplayLayout.Appearances.Add(appearance3);
			this.gridSongListScan.DisplayLayout.Appearances.Add(appearance4);
			this.gridSongListScan.DisplayLayout.Appearances.Add(appearance5);
			this.gridSongListScan.DisplayLayout.AutoFitColumns = true;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Width = 117;
			ultraGridColumn3.Header.VisiblePosition = 2;
			ultraGridColumn3.Width = 191;
			ultraGridColumn4.Header.Caption = "Izvođač";
			ultraGridColumn4.Header.VisiblePosition = 3;
			ultraGridColumn4.Width = 104;
			ultraGridColumn5.Header.VisiblePosition = 4;
			ultraGridColumn5.Width = 53;
			ultraGridColumn6.Header.VisiblePosition = 5;
			ultraGridColumn6.Width = 62;
			ultraGridColumn7.Header.Caption = "Pogreška";
			ultraGridColumn7.Header.VisiblePosition = 7;
			ultraGridColumn7.Width = 133;
			ultraGridColumn8.Header.VisiblePosition = 8;
			ultraGridColumn8.Hidden = true;
			ultraGridColumn9.Header.Caption = "Zadana Kategorija";
			ultraGridColumn9.Header.VisiblePosition = 6;
			ultraGridColumn9.Width = 114;
			ultraGridBand1.Columns.AddRange(new object[] {
															 ultraGridColumn1,
															 ultraGridColumn2,
															 ultraGridColumn3,
															 ultraGridColumn4,
															 ultraGridColumn5,
															 ultraGridColumn6,
															 ultraGridColumn7,
															 ultraGridColumn8,
															 ultraGridColumn9});
			this.gridSongListScan.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.gridSongListScan.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.gridSongListScan.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.gridSongListScan.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.gridSongListScan.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.gridSongListScan.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.gridSongListScan.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.gridSongListScan.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.gridSongListScan.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
			this.gridSongListScan.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.gridSongListScan.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.gridSongListScan.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.gridSongListScan.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			appearance11.BackColor = System.Drawing.Color.Blue;
			appearance11.BackColor2 = System.Drawing.Color.Blue;
			this.gridSongListScan.DisplayLayout.Override.SelectedRowAppearance = appearance11;
			this.gridSongListScan.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.gridSongListScan.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.gridSongListScan.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.gridSongListScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.gridSongListScan.Location = new System.Drawing.Point(8, 8);
			this.gridSongListScan.Name = "gridSongListScan";
			this.gridSongListScan.Size = new System.Drawing.Size(776, 360);
			this.gridSongListScan.TabIndex = 7;
			this.gridSongListScan.DoubleClick += new System.EventHandler(this.gridSongListScan_DoubleClick);
			this.gridSongListScan.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gridSongListScan_AfterSelectChange);
			this.gridSongListScan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridSongListScan_MouseDown);
			// 
			// dataSetScan
			// 
			this.dataSetScan.DataSetName = "DataSetScan";
			this.dataSetScan.Locale = new System.Globalization.CultureInfo("hr-HR");
			// 
			// buttEdit
			// 
			this.buttEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttEdit.Enabled = false;
			this.buttEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttEdit.Location = new System.Drawing.Point(8, 376);
			this.buttEdit.Name = "buttEdit";
			this.buttEdit.Size = new System.Drawing.Size(96, 23);
			this.buttEdit.TabIndex = 13;
			this.buttEdit.Text = "Upiši podatke";
			this.buttEdit.Click += new System.EventHandler(this.buttEdit_Click);
			// 
			// buttRescan
			// 
			this.buttRescan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttRescan.Enabled = false;
			this.buttRescan.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttRescan.Location = new System.Drawing.Point(112, 376);
			this.buttRescan.Name = "buttRescan";
			this.buttRescan.TabIndex = 14;
			this.buttRescan.Text = "Rescan";
			this.buttRescan.Click += new System.EventHandler(this.buttRescan_Click);
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraLabel1.Location = new System.Drawing.Point(392, 376);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(56, 16);
			this.ultraLabel1.TabIndex = 32;
			this.ultraLabel1.Text = "Legenda";
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance7.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
			appearance7.BackColor2 = System.Drawing.Color.FromArgb(255, 224, 192);
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance7.FontData.BoldAsString = "True";
			appearance7.FontData.Name = "Tahoma";
			appearance7.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel3.Appearance = appearance7;
			this.ultraLabel3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel3.Location = new System.Drawing.Point(560, 386);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(112, 18);
			this.ultraLabel3.TabIndex = 31;
			this.ultraLabel3.Text = "Pogreška";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance8.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
			appearance8.BackColor2 = System.Drawing.Color.FromArgb(255, 255, 192);
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance8.FontData.BoldAsString = "True";
			appearance8.FontData.Name = "Tahoma";
			appearance8.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance8.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel2.Appearance = appearance8;
			this.ultraLabel2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel2.Location = new System.Drawing.Point(560, 369);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(112, 18);
			this.ultraLabel2.TabIndex = 30;
			this.ultraLabel2.Text = "Popravljen";
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance9.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
			appearance9.BackColor2 = System.Drawing.Color.White;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance9.FontData.BoldAsString = "True";
			appearance9.FontData.Name = "Tahoma";
			appearance9.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance9.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel4.Appearance = appearance9;
			this.ultraLabel4.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel4.Location = new System.Drawing.Point(448, 386);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(112, 18);
			this.ultraLabel4.TabIndex = 34;
			this.ultraLabel4.Text = "Promijenjen";
			// 
			// ultraLabel5
			// 
			this.ultraLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance10.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			appearance10.BackColor2 = System.Drawing.Color.FromArgb(192, 255, 255);
			appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance10.FontData.BoldAsString = "True";
			appearance10.FontData.Name = "Tahoma";
			appearance10.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance10.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel5.Appearance = appearance10;
			this.ultraLabel5.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel5.Location = new System.Drawing.Point(448, 369);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(112, 18);
			this.ultraLabel5.TabIndex = 33;
			this.ultraLabel5.Text = "Novi";
			// 
			// ultraLabel6
			// 
			this.ultraLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance6.BackColor = System.Drawing.Color.FromArgb(128, 64, 0);
			appearance6.BackColor2 = System.Drawing.Color.FromArgb(192, 192, 0);
			appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance6.FontData.BoldAsString = "True";
			appearance6.FontData.Name = "Tahoma";
			appearance6.ForeColor = System.Drawing.Color.FromArgb(255, 255, 192);
			appearance6.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance6.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel6.Appearance = appearance6;
			this.ultraLabel6.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel6.Location = new System.Drawing.Point(672, 369);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(112, 18);
			this.ultraLabel6.TabIndex = 35;
			this.ultraLabel6.Text = "VBR Encoded";
			// 
			// ultraProgressBarScanStatus
			// 
			this.ultraProgressBarScanStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.ultraProgressBarScanStatus.Location = new System.Drawing.Point(8, 344);
			this.ultraProgressBarScanStatus.Name = "ultraProgressBarScanStatus";
			this.ultraProgressBarScanStatus.Size = new System.Drawing.Size(776, 24);
			this.ultraProgressBarScanStatus.SupportThemes = false;
			this.ultraProgressBarScanStatus.TabIndex = 36;
			this.ultraProgressBarScanStatus.Text = "[Formatted]";
			this.ultraProgressBarScanStatus.Visible = false;
			// 
			// buttCancel
			// 
			this.buttCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttCancel.Enabled = false;
			this.buttCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttCancel.Location = new System.Drawing.Point(200, 376);
			this.buttCancel.Name = "buttCancel";
			this.buttCancel.TabIndex = 38;
			this.buttCancel.Text = "Stop";
			this.buttCancel.Click += new System.EventHandler(this.buttCancel_Click);
			// 
			// ScanForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 406);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttCancel,
																		  this.ultraLabel6,
																		  this.ultraLabel4,
																		  this.ultraLabel5,
																		  this.ultraLabel1,
																		  this.ultraLabel3,
																		  this.ultraLabel2,
																		  this.buttRescan,
																		  this.buttEdit,
																		  this.gridSongListScan,
																		  this.ultraProgressBarScanStatus});
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "ScanForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Skeniranje popis";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ScanForm_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ScanForm_Closing);
			this.Load += new System.EventHandler(this.ScanForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridSongListScan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSetScan)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region UI Event handlers
		private void buttEdit_Click(object sender, System.EventArgs e)
		{
			Edit();
		}
		
		private void buttRescan_Click(object sender, System.EventArgs e)
		{
			StartScan();
		}
		
		private	void gridSongListScan_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			InitUIBySelection();
		}

		private enum MouseButtonLastClicked
		{
			Left,
			Other,
		}
		/// <summary>
		/// Records the button of the last MouseDown so that a double-click opens Edit only when it
		/// is made with the left button.
		/// </summary>
		MouseButtonLastClicked	_mouseButtonLastClicked;

		private void gridSongListScan_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left)
				_mouseButtonLastClicked=MouseButtonLastClicked.Left;
			else
				_mouseButtonLastClicked=MouseButtonLastClicked.Other;
		}

		private void gridSongListScan_DoubleClick(object sender, System.EventArgs e)
		{
			if(_mouseButtonLastClicked!=MouseButtonLastClicked.Left)
				return;

			Edit();
		}

		private void ScanForm_Load(object sender, System.EventArgs e)
		{
			InitUIByPermisions();
		}
		#endregion

		#region File scan

		/// <summary>
		/// Scan changes the window's controls, so it runs on the window's own thread, its loop
		/// letting the window work; from the constructor it starts once the window is there.
		/// </summary>
		private	void StartScan()
		{
			// BeginInvoke queues Scan to run after the current message is handled. Without a
			// handle, the scan is attached to Load. That handler is added after the designer's
			// ScanForm_Load, so the permission setup runs first; by then the handle exists and the
			// scan is queued.
			if(IsHandleCreated)
				BeginInvoke(new MethodInvoker(Scan));
			else
				Load += delegate { StartScan(); };
		}

		private	void Scan()
		{
			// Smanjivanje forme/korna-a ako treba
			gridSongListScan.Height -= 24;
			// The grid loses 24 pixels so the progress bar, at y 344 with height 24, no longer
			// covers the bottom of the grid, which ends at y 368.
			ultraProgressBarScanStatus.Visible = true;
			buttRescan.Enabled = false;
			buttEdit.Enabled = false;
			buttCancel.Enabled = true;
			// The grid is disabled because DoEvents would otherwise let the user select or edit
			// rows while they are still being added.
			gridSongListScan.Enabled = false;
			bStopScan = false;

			// Clearing the dataset makes grid row indexes start from 0 again, so they match the
			// dataset rows used by Edit.
			dataSetScan.Clear();

			System.Collections.ArrayList	filesInDirs = new System.Collections.ArrayList();
			System.Collections.ArrayList	filesInDir;
			int	fileCount = 0;
			int	folderIndex = 0;

			// 1.
			// Get file list, and total count
			foreach(string folder in _scanFolders)
			{
				filesInDir = new System.Collections.ArrayList();
				try
				{
                    // The third argument is the negation of that folder's recursive flag. If a
                    // search throws, the files already collected are kept.
                    BelveTro.Common.RecursiveDirSearch dir = new BelveTro.Common.RecursiveDirSearch(folder, @"*.mp3", !(bool)_recursiveFolders[folderIndex]);
                    filesInDir.AddRange(dir.GetFiles());

                    dir = new BelveTro.Common.RecursiveDirSearch(folder, @"*.mp2", !(bool)_recursiveFolders[folderIndex]);
                    filesInDir.AddRange(dir.GetFiles());
				}
				catch
				{
					
				}

				fileCount += filesInDir.Count;
				// The list is added even when a search failed, so filesInDirs[j] stays aligned
				// with folder j. If Stop breaks this loop early, the list is shorter, but the stop
				// check at the top of phase 2 prevents indexing past its end.
				filesInDirs.Add(filesInDir);
				folderIndex++;

				if(bStopScan)
					break;
			}

			// When fileCount is 0, no file loop body runs, so the percentage division below never
			// divides by zero.
			ultraProgressBarScanStatus.Maximum = fileCount;
			ultraProgressBarScanStatus.Value = 0;
			// 2.
			// Scan the files, start with folders
			for(int j = 0; j < _scanFolders.Count; j++)
			{
				if(bStopScan)
					break;

				// Scan the files in the folder
				foreach(string file in (System.Collections.ArrayList)filesInDirs[j])
				{
					if(bStopScan)
						break;

					AddSong(file, (string)_folderCategory[j], (DateTime)_dateTimeLastScan[j]);
					ultraProgressBarScanStatus.Value++;
					string outputText = ultraProgressBarScanStatus.Value.ToString() + " / " + fileCount.ToString() + "   ( ";
					// Integer percentage, for example file 37 of 150 gives 3700 / 150 = 24, shown
					// as "37 / 150   ( 24% )".
					outputText += (ultraProgressBarScanStatus.Value * 100) / fileCount;
					outputText += "% )";
					ultraProgressBarScanStatus.Text = outputText;

					// Processes pending messages, such as the Stop click and repaints; this is the
					// only way bStopScan can change during the loop.
					Application.DoEvents();
				}

				// The date is stored only for folders that were fully scanned. A folder that was
				// stopped keeps its old date, so its files are checked again next time.
				if(!bStopScan)
					UpdateLastScanDate(j);
			}

			gridSongListScan.Enabled = true;
			buttCancel.Enabled = false;

			// Rescan becomes available after a cancelled scan. Otherwise it stays disabled until
			// ReloadFileInfo marks a row as fixed.
			if(bStopScan) // if cancelled
				buttRescan.Enabled = true;	
			
			ultraProgressBarScanStatus.Visible = false;
			gridSongListScan.Height += 24;

            // Ispis da je skeniranje gotovo
            MessageBox.Show("Dodavanje u bazu je završeno!");
		}

		/// <summary>
		/// Reads data from .imexml file and inserts or updates database. Also adds data to dataset for grid.
		/// </summary>
		/// <param name="strFileName">  Path to mp3 file  </param>
		private	void AddSong(string strFileName, string category, DateTime dateTimeLastScan)
		{
			// Compares the trimmed, lower-cased name, so ".MP3" is accepted too.
			if(!strFileName.ToLower().Trim().EndsWith(".mp3") && !strFileName.ToLower().Trim().EndsWith(".mp2"))
				return;

			DataSetScan.SongListScanRow dirRow;
			int	dbSongID;
			DateTime dt;

			// The status is decided in this order: VBR encoding, then presence of the .imexml
			// file, then a category match against the folder's category, then a database lookup
			// that chooses update or insert.
			RowStatuses result = RowStatuses.None;

			// File open, try to get song info
			SongInfo songInfo = SongInfoLoader.GetSongInfoFromFileName(strFileName);

			// Is VBR encoded?
			FireMP3Tools.FireID3TagReader Id3TagReader = new FireMP3Tools.FireID3TagReader(strFileName);
			// VBR-encoded files get no database work; their row keeps ID -1.
			if(Id3TagReader.GetIsVBREncoded())
			{
				dbSongID = -1;
				result = RowStatuses.VBREncoded;
			}
				// Does .imexml file exist?
			else if(System.IO.File.Exists(FileNameManipulation.ChangeExtensionToImeXML(strFileName)))
			{
				// Is category valid?
				if(songInfo.Category != category)
				{
					dbSongID = -1;
					result = RowStatuses.ErrorWrongCategory;
				}
				else
				{
				// Is song in DB?
					dbSongID = FileNameManipulation.FindSongInDB(songInfo.Filename, Context.FireOPS_Database);
					if(dbSongID != -1)
					{
						// Has it been changed?
						// If not, don't update
						if(IsFileChanged(strFileName, dateTimeLastScan))
						{
							songInfo.ID = dbSongID;
							// Update
							if(UpdateToDB(songInfo))
								result = RowStatuses.Changed;
							else
								result = RowStatuses.ErrorBadData;
						}
						else // No need for update
							return;
					}
					else
					{ 
						// Insert
						dbSongID = InsertIntoDB(songInfo);
						// InsertIntoDB uses -1 both for a failed save and for a song that was
						// never found, so any failure becomes ErrorBadData.
						if(dbSongID != -1)
							result = RowStatuses.New;
						else
							result = RowStatuses.ErrorBadData;
					}
				}
			}
			else
			{
				// No database info, only scan result
				dbSongID = -1;
				result = RowStatuses.ErrorNotProcessed;
			}

			// Add row to grid
			dirRow = dataSetScan.SongListScan.NewSongListScanRow();

			// Duration is multiplied by 10,000, the number of ticks in a millisecond. For example,
			// 185250 gives 3 min 5.25 s, formatted as "03:05.250".
			dt = new DateTime(songInfo.Length.Duration*10000L);

			dirRow.PjesmaID		= dbSongID;
			dirRow.Lokacija		= System.IO.Path.GetDirectoryName(strFileName);
			dirRow.Naziv		= songInfo.Title;
			dirRow.Izvodjac		= songInfo.Author;

			dirRow.Trajanje		= dt.ToString("mm:ss.fff");
			dirRow.Kategorija	= songInfo.Category;
			// Only the three error statuses get message text; every other status leaves the
			// Pogreska cell empty.
			switch(result)
			{
				case RowStatuses.New:
					dirRow.Pogreska = "";
					break;
				case RowStatuses.Changed:
					dirRow.Pogreska = "";
					break;
				case RowStatuses.Fixed:
					dirRow.Pogreska = "";
					break;
				case RowStatuses.ErrorWrongCategory:
					dirRow.Pogreska = "Kriva kategorija";
					break;
				case RowStatuses.ErrorNotProcessed:
					dirRow.Pogreska = "Nema podataka";
					break;
				case RowStatuses.ErrorBadData:
					dirRow.Pogreska = "Nedovoljno podataka";
					break;
				case RowStatuses.VBREncoded:
					dirRow.Pogreska = "";
					break;
				default:
					dirRow.Pogreska = "";
					break;
			}
			dirRow.FileName		= strFileName;
			dirRow.ZadanaKategorija = category;
			
			gridSongListScan.BeginUpdate();
			dataSetScan.SongListScan.AddSongListScanRow(dirRow);
			gridSongListScan.EndUpdate();

			// The new row is appended to the table, and the row at the last grid index is the one
			// that gets coloured.
			ColorGridRow(gridSongListScan.Rows.Count - 1, result);
		}

		/// <summary>
		/// Opens .imexml edit form
		/// </summary>
		private	void Edit()
		{  
			// Check for selection
			if(gridSongListScan.Selected.Rows.Count == 0)
				return;

			// The same index is used for the grid row and the dataset row, which relies on both
			// being in the same order.
			int	index = gridSongListScan.Selected.Rows[0].Index;

			// Check permissions
			if(gridSongListScan.Rows[index].Appearance == gridSongListScan.DisplayLayout.Appearances["VBR"]) // File not edibable
				return;

			// Only rows coloured Popravljen or Greška pass; this comparison checks for the same
			// Appearance object from the layout's collection.
			if(gridSongListScan.Rows[index].Appearance != gridSongListScan.DisplayLayout.Appearances["Popravljen"] &&
				gridSongListScan.Rows[index].Appearance != gridSongListScan.DisplayLayout.Appearances["Greška"]) // File not edibable
				return;

			// File open, try to get song info
			SongInfo songInfo = SongInfoLoader.GetSongInfoFromFileName(dataSetScan.SongListScan[index].FileName);
			
			// Open edit window if .imexml file is succesefully opened
			SongDetailsForm songDetailsForm = new SongDetailsForm(
				songInfo, Context.FireOPS_Database, (int)Context.User.UserID, Context.User.Name, false);

			// Only the .imexml file is written here. The database is not touched until a Rescan
			// processes the file again.
			if(songDetailsForm.ShowDialog() == DialogResult.OK)
			{
				// Get info from form, write to .imexml
				SongInfoXmlWriter xmlWriter = new SongInfoXmlWriter();
				xmlWriter.WriteToFile(songDetailsForm.GetSongInfo(), FileNameManipulation.ChangeExtensionToImeXML(dataSetScan.SongListScan[index].FileName));

				// Reload info from forma to grid
				ReloadFileInfo(songDetailsForm.GetSongInfo(), index);
			}
		}

		/// <summary>
		/// None is never coloured. ColorGridRow handles each of the other values.
		/// </summary>
		enum RowStatuses
		{
			None			   = 0,
			New				   = 1,
			Changed			   = 2,
			Fixed			   = 3,
			ErrorWrongCategory = 4,
			ErrorNotProcessed  = 5,
			ErrorBadData	   = 6,
			VBREncoded		   = 7,
		}

		/// <summary>
		/// Any status without a case, which is only None, leaves the row's Appearance unchanged.
		/// </summary>
		private	void ColorGridRow(int row, RowStatuses status)
		{
			switch(status)
			{
				case RowStatuses.New:
					gridSongListScan.Rows[row].Appearance = gridSongListScan.DisplayLayout.Appearances["Novi"];
					break;
				case RowStatuses.Changed:
					gridSongListScan.Rows[row].Appearance = gridSongListScan.DisplayLayout.Appearances["Promjenjen"];
					break;
				case RowStatuses.Fixed:
					gridSongListScan.Rows[row].Appearance = gridSongListScan.DisplayLayout.Appearances["Popravljen"];
					break;
				case RowStatuses.ErrorNotProcessed:
					gridSongListScan.Rows[row].Appearance = gridSongListScan.DisplayLayout.Appearances["Greška"];
					break;
				case RowStatuses.ErrorWrongCategory:
					gridSongListScan.Rows[row].Appearance = gridSongListScan.DisplayLayout.Appearances["Greška"];
					break;
				case RowStatuses.ErrorBadData:
					gridSongListScan.Rows[row].Appearance = gridSongListScan.DisplayLayout.Appearances["Greška"];
					break;
				case RowStatuses.VBREncoded:
					gridSongListScan.Rows[row].Appearance = gridSongListScan.DisplayLayout.Appearances["VBR"];
					break;
			}
		}

		/// <summary>
		/// Called after info form is closed. Reloads the grid row from the edited song info.
		/// </summary>
		/// <param name="songInfo"></param>
		/// <param name="index"></param>
		private	void ReloadFileInfo(SongInfo songInfo, int index)
		{
			// Is .imexml file presnet
			int dbSongID;
			RowStatuses result = RowStatuses.None;

			// If the .imexml file is missing, the row is left exactly as it was.
			if(System.IO.File.Exists(FileNameManipulation.ChangeExtensionToImeXML(dataSetScan.SongListScan[index].FileName)))
			{
				// Is category valid?
				if(songInfo.Category != dataSetScan.SongListScan[index].ZadanaKategorija)
				{
					dbSongID = -1;
					result = RowStatuses.ErrorWrongCategory;
				}
				else
				{
					// Is song in DB?
					dbSongID = FileNameManipulation.FindSongInDB(dataSetScan.SongListScan[index].FileName, Context.FireOPS_Database);
					
					// A fixed row enables Rescan so the corrected data can be written to the
					// database.
					result = RowStatuses.Fixed;
					buttRescan.Enabled = true;
				}

				// Set data in grid
				DateTime dt = new DateTime(songInfo.Length.Duration*10000L);

				gridSongListScan.BeginUpdate();

				dataSetScan.SongListScan[index].PjesmaID	= dbSongID;
				dataSetScan.SongListScan[index].Lokacija	= System.IO.Path.GetDirectoryName(dataSetScan.SongListScan[index].FileName);
				dataSetScan.SongListScan[index].Naziv		= songInfo.Title;
				dataSetScan.SongListScan[index].Izvodjac	= songInfo.Author;
				dataSetScan.SongListScan[index].Trajanje	= dt.ToString("mm:ss.fff");
				dataSetScan.SongListScan[index].Kategorija	= songInfo.Category;

				switch(result)
				{
					case RowStatuses.New:
						dataSetScan.SongListScan[index].Pogreska = "";
						break;
					case RowStatuses.Changed:
						dataSetScan.SongListScan[index].Pogreska = "";
						break;
					case RowStatuses.Fixed:
						dataSetScan.SongListScan[index].Pogreska = "";
						break;
					case RowStatuses.ErrorWrongCategory:
						dataSetScan.SongListScan[index].Pogreska = "Kriva kategorija";
						break;
					case RowStatuses.ErrorNotProcessed:
						dataSetScan.SongListScan[index].Pogreska = "Nema podataka";
						break;
					default:
						dataSetScan.SongListScan[index].Pogreska = "";
						break;
				}
				dataSetScan.SongListScan[index].FileName = dataSetScan.SongListScan[index].FileName;

				gridSongListScan.EndUpdate();

				// Set color
				ColorGridRow(index, result);
			}
		}

		/// <summary>
		/// Updates data, if any, to database
		/// </summary>
		/// <param name="songInfo">  Accepts new song data  </param>
		/// <returns>  True if succesefull, false if not </returns>
		private	bool UpdateToDB(SongInfo songInfo)
		{
			// Any exception from the saver becomes false, which AddSong reports as ErrorBadData.
			try
			{
				SongInfoDbSaver songSaver = new SongInfoDbSaver(false, (int)Context.User.UserID, Context.User.Name);
				songSaver.DbConnection = Context.FireOPS_Database;
				songSaver.Update(songInfo);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Inserts data to database
		/// </summary>
		/// <param name="songInfo">  song data to be inserted in database  </param>
		/// <returns>  id of song in database </returns>
		private	int InsertIntoDB(SongInfo songInfo)
		{
			try
			{
				SongInfoDbSaver songSaver = new SongInfoDbSaver(false, (int)Context.User.UserID, Context.User.Name);
				songSaver.DbConnection = Context.FireOPS_Database;
				songSaver.Save(songInfo);
				// The new song ID is read from the saver after Save returns.
				return songSaver.SongID;
			}
			catch
			{
				return -1;
			}
		}
		
		/// <summary>
		/// Checks if file has been changed since last scan
		/// </summary>
		/// <param name="strFileName">  file name to be checked  </param>
		/// <returns>  true if new, false if not </returns>
		private	bool IsFileChanged(string strFileName, DateTime dateTimeLastScan)
		{
			// If folder has never been scanned, all files are new
			if(dateTimeLastScan == DateTime.MinValue)
				return true;

			// Compares the last write time of the .imexml file, not the mp3, with the folder's
			// last scan time. A file written exactly at that time counts as unchanged.
			if(System.IO.File.GetLastWriteTime(FileNameManipulation.ChangeExtensionToImeXML(strFileName)) > dateTimeLastScan)
				return true;

			return false;
		}

		/// <summary>
		/// Update last scan date for selected folder in db and in intenal array
		/// </summary>
		/// <param name="index">  Folder Index  </param>
		private	void UpdateLastScanDate(int index)
		{
			OleDbCommand comm;

			// Get time
			DateTime dateTimeNow = DateTime.Now;

			comm = new OleDbCommand();
			comm.Connection = Context.FireOPS_Database;
			// The date is formatted through SQLFormatter and the directory ID is cast to int
			// before being added to the SQL text.
			comm.CommandText = "UPDATE DIRECTORIES SET LastScanDate = " + SQLFormatter.FormatDateTime(dateTimeNow) + 
				" WHERE DirectoryID = " + ((int)_iDirecroryID[index]).ToString();
				
			comm.ExecuteNonQuery();

			// Uses the same timestamp that was sent to the database, taken after the folder's
			// files had been processed.
			_dateTimeLastScan[index] = dateTimeNow;
		}
		#endregion

		
		private	void InitUIByPermisions()
		{
			// The edit button is shown only to users whose authorization has the "firerec" key.
			if(Context.Authorization.HasKey("firerec"))
			{
				buttEdit.Visible = true;
			}
			else
			{
				buttEdit.Visible = false;
			}
		}

		private	void InitUIBySelection()
		{
			if(gridSongListScan.Selected.Rows.Count == 0)
			{
				buttEdit.Enabled = false;
				return;
			}

			int	index = gridSongListScan.Selected.Rows[0].Index;
			// Check permissions			
			if(gridSongListScan.Rows[index].Appearance == gridSongListScan.DisplayLayout.Appearances["Popravljen"] ||
				gridSongListScan.Rows[index].Appearance == gridSongListScan.DisplayLayout.Appearances["Greška"])
			{
				buttEdit.Enabled = true;
				return;
			}

			buttEdit.Enabled = false;	
		}

		private void ScanForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape asks the form to close, but ScanForm_Closing refuses while a scan is running.
			if(e.KeyCode == Keys.Escape)
				Close();
		}

		private void buttCancel_Click(object sender, System.EventArgs e)
		{
			bStopScan = true;
		}

		private void ScanForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The visible progress bar serves as the "scan running" flag. Closing is refused
			// during a scan because Scan keeps using the form's controls between DoEvents calls.
			if(ultraProgressBarScanStatus.Visible == true)
				e.Cancel = true;
		}
	}
}
