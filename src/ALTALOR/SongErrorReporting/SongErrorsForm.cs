/*
 * Shows song error records in a grid, imports new errors from a log directory, and lets the user
 * act on the selected error: play the song, edit its details or basic data, delete it, replace its
 * audio file, or mark the error resolved. FillGrid is the shared refresh path. It rewrites the
 * select text on the da adapter from the filter option, refills the typed dataset, then trims it
 * to the chosen Top count; most data-changing actions call it afterwards. InitializeRow fills the
 * computed Error and Song columns and colours each row. Selection changes highlight the action
 * that fits the error type, and double-click runs that same action. The log directory is read on
 * Load and written back on Closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Data.OleDb;
using BelveTro.Common;
using BelveTro.FSystem;
using FSystem = BelveTro.FSystem;
using BelveTro.XmlIme;
using LogImporter;



using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinProgressBar;


namespace ALTALOR.SongErrorReporting
{
	/// <summary>
	/// Forma za pretrazivanje liste gresaka prilikom importa log-eva
	/// </summary>
	public class SongErrorsForm : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
		private Infragistics.Win.Misc.UltraButton btnImport;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar pbrImport;
		private SongErrorsDS dsSongErrors;
		private Infragistics.Win.Misc.UltraButton btnPlay;
		private Infragistics.Win.Misc.UltraButton btnDetalji;
		private Infragistics.Win.Misc.UltraButton btnObrisi;
		private Infragistics.Win.Misc.UltraButton btnMarkeri;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem cmnuPlay;
		private System.Windows.Forms.MenuItem cmnuDetalji;
		private System.Windows.Forms.MenuItem cmnuMarkeri;
		private System.Windows.Forms.MenuItem cmnuObrisi;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLogDir;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private Infragistics.Win.Misc.UltraButton btnComplete;
		private Infragistics.Win.Misc.UltraButton buttZamjeni;
		private System.Windows.Forms.MenuItem cmnuZamjeni;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet ultraOptionSetFilter;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxTop;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// One data access object per form, bound to the shared database connection. FillGrid
		/// overwrites its SongErrors select text before every fill, and InitializeRow calls
		/// GetSongByID on it for each row.
		/// </summary>
		SongErrorsDataAccess da = new SongErrorsDataAccess(FSystem.Context.FireOPS_Database);
			
		/// <summary>
		/// Konstruktor
		/// </summary>
		public SongErrorsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Index 3 is "Sve", so no row limit applies by default. InitializeComponent has
			// already attached SelectedIndexChanged, so this assignment can run FillGrid before
			// Load runs it again.
			comboBoxTop.SelectedIndex = 3;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, not when called from the
			// finalizer.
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SONG_ERRORS", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SongErrorID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ErrorType");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ErrorDescription");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SongID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReportUser");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReportTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResolveUserID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResolveTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResolveUserName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Error", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Song", 1);
			Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
			Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.cmnuPlay = new System.Windows.Forms.MenuItem();
			this.cmnuDetalji = new System.Windows.Forms.MenuItem();
			this.cmnuMarkeri = new System.Windows.Forms.MenuItem();
			this.cmnuObrisi = new System.Windows.Forms.MenuItem();
			this.cmnuZamjeni = new System.Windows.Forms.MenuItem();
			this.dsSongErrors = new ALTALOR.SongErrorReporting.SongErrorsDS();
			this.btnImport = new Infragistics.Win.Misc.UltraButton();
			this.pbrImport = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.btnPlay = new Infragistics.Win.Misc.UltraButton();
			this.btnDetalji = new Infragistics.Win.Misc.UltraButton();
			this.btnObrisi = new Infragistics.Win.Misc.UltraButton();
			this.btnMarkeri = new Infragistics.Win.Misc.UltraButton();
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.txtLogDir = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.btnComplete = new Infragistics.Win.Misc.UltraButton();
			this.buttZamjeni = new Infragistics.Win.Misc.UltraButton();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.ultraOptionSetFilter = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxTop = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSongErrors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLogDir)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraOptionSetFilter)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraGrid1
			// 
			this.ultraGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ultraGrid1.ContextMenu = this.contextMenu1;
			this.ultraGrid1.Cursor = System.Windows.Forms.Cursors.Default;
			this.ultraGrid1.DataMember = "SONG_ERRORS";
			this.ultraGrid1.DataSource = this.dsSongErrors;
			this.ultraGrid1.DisplayLayout.AutoFitColumns = true;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn1.Width = 70;
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Hidden = true;
			ultraGridColumn2.Width = 113;
			ultraGridColumn3.Header.Caption = "Opis";
			ultraGridColumn3.Header.VisiblePosition = 2;
			ultraGridColumn3.RowLayoutColumnInfo.OriginX = 4;
			ultraGridColumn3.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn3.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(134, 0);
			ultraGridColumn3.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn3.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn3.Width = 146;
			ultraGridColumn4.Header.VisiblePosition = 3;
			ultraGridColumn4.Hidden = true;
			ultraGridColumn4.Width = 68;
			ultraGridColumn5.Header.Caption = "Prijavitelj";
			ultraGridColumn5.Header.VisiblePosition = 4;
			ultraGridColumn5.RowLayoutColumnInfo.OriginX = 6;
			ultraGridColumn5.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn5.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn5.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn6.Header.Caption = "Prijavljeno";
			ultraGridColumn6.Header.VisiblePosition = 5;
			ultraGridColumn6.RowLayoutColumnInfo.OriginX = 8;
			ultraGridColumn6.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn6.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(100, 0);
			ultraGridColumn6.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn6.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn6.Width = 129;
			ultraGridColumn7.Header.Caption = "Riješio";
			ultraGridColumn7.Header.VisiblePosition = 6;
			ultraGridColumn7.Hidden = true;
			ultraGridColumn7.RowLayoutColumnInfo.OriginX = 10;
			ultraGridColumn7.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn7.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn7.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn7.Width = 107;
			ultraGridColumn8.Header.Caption = "Riješeno";
			ultraGridColumn8.Header.VisiblePosition = 7;
			ultraGridColumn8.RowLayoutColumnInfo.OriginX = 12;
			ultraGridColumn8.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn8.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(100, 0);
			ultraGridColumn8.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn8.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn8.Width = 160;
			ultraGridColumn9.Header.Caption = "Riješio";
			ultraGridColumn9.Header.VisiblePosition = 8;
			ultraGridColumn9.RowLayoutColumnInfo.OriginX = 10;
			ultraGridColumn9.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn9.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn9.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn10.Header.Caption = "Pogreška";
			ultraGridColumn10.Header.VisiblePosition = 9;
			ultraGridColumn10.RowLayoutColumnInfo.OriginX = 2;
			ultraGridColumn10.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn10.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(80, 0);
			ultraGridColumn10.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn10.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn10.Width = 69;
			ultraGridColumn11.Header.Caption = "Pjesma";
			ultraGridColumn11.Header.VisiblePosition = 10;
			ultraGridColumn11.RowLayoutColumnInfo.OriginX = 0;
			ultraGridColumn11.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn11.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(136, 0);
			ultraGridColumn11.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn11.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn11.Width = 94;
			ultraGridBand1.Columns.AddRange(new object[] {
															 ultraGridColumn1,
															 ultraGridColumn2,
															 ultraGridColumn3,
															 ultraGridColumn4,
															 ultraGridColumn5,
															 ultraGridColumn6,
															 ultraGridColumn7,
															 ultraGridColumn8,
															 ultraGridColumn9,
															 ultraGridColumn10,
															 ultraGridColumn11});
			ultraGridBand1.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			appearance53.BorderColor = System.Drawing.Color.White;
			ultraGridBand1.Override.CellAppearance = appearance53;
			ultraGridBand1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridBand1.UseRowLayout = true;
			this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.ultraGrid1.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.ultraGrid1.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Free;
			this.ultraGrid1.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.EntireColumn;
			this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Free;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraGrid1.Location = new System.Drawing.Point(12, 56);
			this.ultraGrid1.Name = "ultraGrid1";
			this.ultraGrid1.Size = new System.Drawing.Size(756, 364);
			this.ultraGrid1.TabIndex = 0;
			this.ultraGrid1.DoubleClick += new System.EventHandler(this.ultraGrid1_DoubleClick);
			this.ultraGrid1.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGrid1_AfterSelectChange);
			this.ultraGrid1.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGrid1_InitializeRow);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.cmnuPlay,
																						 this.cmnuDetalji,
																						 this.cmnuMarkeri,
																						 this.cmnuObrisi,
																						 this.cmnuZamjeni});
			// 
			// cmnuPlay
			// 
			this.cmnuPlay.Index = 0;
			this.cmnuPlay.Text = "Play";
			this.cmnuPlay.Click += new System.EventHandler(this.cmnuPlay_Click);
			// 
			// cmnuDetalji
			// 
			this.cmnuDetalji.Index = 1;
			this.cmnuDetalji.Text = "Detalji o pjesmi";
			this.cmnuDetalji.Click += new System.EventHandler(this.cmnuDetalji_Click);
			// 
			// cmnuMarkeri
			// 
			this.cmnuMarkeri.Index = 2;
			this.cmnuMarkeri.Text = "Osnovni podaci";
			this.cmnuMarkeri.Click += new System.EventHandler(this.cmnuMarkeri_Click);
			// 
			// cmnuObrisi
			// 
			this.cmnuObrisi.Index = 3;
			this.cmnuObrisi.Text = "Obriši";
			this.cmnuObrisi.Click += new System.EventHandler(this.cmnuObrisi_Click);
			// 
			// cmnuZamjeni
			// 
			this.cmnuZamjeni.Index = 4;
			this.cmnuZamjeni.Text = "Zamijeni";
			this.cmnuZamjeni.Click += new System.EventHandler(this.buttZamjeni_Click);
			// 
			// dsSongErrors
			// 
			this.dsSongErrors.DataSetName = "dsSongErrors";
			this.dsSongErrors.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// btnImport
			// 
			this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnImport.Location = new System.Drawing.Point(776, 16);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(96, 23);
			this.btnImport.TabIndex = 1;
			this.btnImport.Text = "Import";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// pbrImport
			// 
			this.pbrImport.AccessibleDescription = "";
			this.pbrImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pbrImport.Location = new System.Drawing.Point(12, 428);
			this.pbrImport.Name = "pbrImport";
			this.pbrImport.Size = new System.Drawing.Size(756, 23);
			this.pbrImport.SupportThemes = false;
			this.pbrImport.TabIndex = 2;
			this.pbrImport.Text = "[Formatted]";
			// 
			// btnPlay
			// 
			this.btnPlay.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnPlay.Location = new System.Drawing.Point(776, 52);
			this.btnPlay.Name = "btnPlay";
			this.btnPlay.Size = new System.Drawing.Size(96, 23);
			this.btnPlay.TabIndex = 3;
			this.btnPlay.Text = "Play";
			this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
			// 
			// btnDetalji
			// 
			this.btnDetalji.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnDetalji.Location = new System.Drawing.Point(776, 100);
			this.btnDetalji.Name = "btnDetalji";
			this.btnDetalji.Size = new System.Drawing.Size(96, 23);
			this.btnDetalji.TabIndex = 4;
			this.btnDetalji.Text = "Detalji o pjesmi";
			this.btnDetalji.Click += new System.EventHandler(this.btnDetalji_Click);
			// 
			// btnObrisi
			// 
			this.btnObrisi.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnObrisi.Location = new System.Drawing.Point(776, 124);
			this.btnObrisi.Name = "btnObrisi";
			this.btnObrisi.Size = new System.Drawing.Size(96, 23);
			this.btnObrisi.TabIndex = 6;
			this.btnObrisi.Text = "Obriši";
			this.btnObrisi.Click += new System.EventHandler(this.btnObrisi_Click);
			// 
			// btnMarkeri
			// 
			this.btnMarkeri.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnMarkeri.Location = new System.Drawing.Point(776, 76);
			this.btnMarkeri.Name = "btnMarkeri";
			this.btnMarkeri.Size = new System.Drawing.Size(96, 23);
			this.btnMarkeri.TabIndex = 5;
			this.btnMarkeri.Text = "Osnovni podaci";
			this.btnMarkeri.Click += new System.EventHandler(this.btnMarkeri_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(780, 428);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Zatvori";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// txtLogDir
			// 
			editorButton1.Text = "...";
			this.txtLogDir.ButtonsRight.Add(editorButton1);
			this.txtLogDir.Location = new System.Drawing.Point(12, 28);
			this.txtLogDir.Name = "txtLogDir";
			this.txtLogDir.Size = new System.Drawing.Size(412, 21);
			this.txtLogDir.TabIndex = 8;
			this.txtLogDir.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtLogDir_EditorButtonClick);
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(12, 12);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.TabIndex = 9;
			this.ultraLabel1.Text = "Log direktorij";
			// 
			// btnComplete
			// 
			this.btnComplete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnComplete.Location = new System.Drawing.Point(780, 396);
			this.btnComplete.Name = "btnComplete";
			this.btnComplete.Size = new System.Drawing.Size(92, 23);
			this.btnComplete.TabIndex = 10;
			this.btnComplete.Text = "Riješeno";
			this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
			// 
			// buttZamjeni
			// 
			this.buttZamjeni.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.buttZamjeni.Location = new System.Drawing.Point(776, 148);
			this.buttZamjeni.Name = "buttZamjeni";
			this.buttZamjeni.Size = new System.Drawing.Size(96, 23);
			this.buttZamjeni.TabIndex = 11;
			this.buttZamjeni.Text = "Zamijeni";
			this.buttZamjeni.Click += new System.EventHandler(this.buttZamjeni_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "Sound Files(*.mp3;*.mp2)|*.mp3;*.mp2";
			this.openFileDialog.Title = "Izaberite pjesmu...";
			// 
			// ultraOptionSetFilter
			// 
			this.ultraOptionSetFilter.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraOptionSetFilter.CheckedIndex = 0;
			this.ultraOptionSetFilter.ItemAppearance = appearance60;
			valueListItem1.DataValue = "ValueListItem1";
			valueListItem1.DisplayText = "Neriješeni";
			valueListItem2.DataValue = "ValueListItem0";
			valueListItem2.DisplayText = "Riješeni";
			valueListItem3.DataValue = "ValueListItem2";
			valueListItem3.DisplayText = "Svi";
			this.ultraOptionSetFilter.Items.AddRange(new Infragistics.Win.ValueListItem[] {
																							  valueListItem1,
																							  valueListItem2,
																							  valueListItem3});
			this.ultraOptionSetFilter.Location = new System.Drawing.Point(564, 32);
			this.ultraOptionSetFilter.Name = "ultraOptionSetFilter";
			this.ultraOptionSetFilter.Size = new System.Drawing.Size(204, 20);
			this.ultraOptionSetFilter.TabIndex = 12;
			this.ultraOptionSetFilter.Text = "Neriješeni";
			this.ultraOptionSetFilter.ValueChanged += new System.EventHandler(this.ultraOptionSetFilter_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(564, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "Filter :";
			// 
			// comboBoxTop
			// 
			this.comboBoxTop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTop.Items.AddRange(new object[] {
															 "10",
															 "50",
															 "100",
															 "Sve"});
			this.comboBoxTop.Location = new System.Drawing.Point(436, 28);
			this.comboBoxTop.Name = "comboBoxTop";
			this.comboBoxTop.Size = new System.Drawing.Size(121, 21);
			this.comboBoxTop.TabIndex = 14;
			this.comboBoxTop.SelectedIndexChanged += new System.EventHandler(this.comboBoxTop_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(436, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 16);
			this.label2.TabIndex = 15;
			this.label2.Text = "Top :";
			// 
			// SongErrorsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(884, 462);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBoxTop);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ultraOptionSetFilter);
			this.Controls.Add(this.buttZamjeni);
			this.Controls.Add(this.btnComplete);
			this.Controls.Add(this.txtLogDir);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnObrisi);
			this.Controls.Add(this.btnMarkeri);
			this.Controls.Add(this.btnDetalji);
			this.Controls.Add(this.btnPlay);
			this.Controls.Add(this.pbrImport);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.ultraGrid1);
			this.MinimumSize = new System.Drawing.Size(892, 496);
			this.Name = "SongErrorsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Pregled pogrešaka";
			this.Load += new System.EventHandler(this.SongErrorsForm_Load);
			this.Closed += new System.EventHandler(this.SongErrorsForm_Closed);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSongErrors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLogDir)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraOptionSetFilter)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Dogadjaji vezani uz formu
		/// <summary>
		/// The log directory must be set before the first fill so that the Import button has a path
		/// to use.
		/// </summary>
		private void SongErrorsForm_Load(object sender, System.EventArgs e)
		{
			txtLogDir.Text = da.GetLogDirectory();
			FillGrid();
		}
		private void ultraGrid1_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
		{
			// Error shows the SongErrorType name of the stored integer. Song costs one database
			// lookup per initialized row, and the cast requires SongID to be a non-null int.
			e.Row.Cells["Error"].Value = ((SongErrorType)e.Row.Cells["ErrorType"].Value).ToString();
			e.Row.Cells["Song"].Value = da.GetSongByID((int)e.Row.Cells["SongID"].Value);

			// A null ResolveTime means the error is unresolved, shown in salmon; resolved rows are
			// shown in green.
			if (e.Row.Cells["ResolveTime"].Value == DBNull.Value)
				e.Row.Appearance.BackColor = Color.LightSalmon;
			else e.Row.Appearance.BackColor = Color.PaleGreen;
		}
		/// <summary>
		/// For each known error type, exactly one button is bolded and the matching context menu
		/// item becomes the default. For example, a Markeri error bolds btnMarkeri and makes
		/// cmnuMarkeri the default. An ErrorType value outside these five cases leaves the previous
		/// highlighting in place.
		/// </summary>
		private void ultraGrid1_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{	// Potrebno je promijeniti istaknuti button (I shemu kad se klikne na datoteku)
			// Cell selections and empty selections fall to the else branch. Parsing the ToString
			// text accepts the value whatever numeric type the cell holds.
			if (e.Type == typeof(UltraGridRow) && ultraGrid1.Selected.Rows.Count > 0)
				switch (int.Parse(ultraGrid1.Selected.Rows[0].Cells["ErrorType"].Value.ToString()))
				{
					case (int)SongErrorType.Ostalo: // Prazna datoteka
						btnPlay.Appearance.FontData.Bold = DefaultableBoolean.True;
						btnDetalji.Appearance.FontData.Bold =
							btnMarkeri.Appearance.FontData.Bold = 
							btnObrisi.Appearance.FontData.Bold =
							buttZamjeni.Appearance.FontData.Bold = DefaultableBoolean.False;
						cmnuDetalji.DefaultItem = cmnuMarkeri.DefaultItem = cmnuObrisi.DefaultItem = cmnuZamjeni.DefaultItem = false;
						cmnuPlay.DefaultItem = true;
						break;
					case (int)SongErrorType.Modulacija: // Pokvarena datoteka
						btnPlay.Appearance.FontData.Bold =
							btnDetalji.Appearance.FontData.Bold =
							btnMarkeri.Appearance.FontData.Bold =
							btnObrisi.Appearance.FontData.Bold = DefaultableBoolean.False;
						buttZamjeni.Appearance.FontData.Bold = DefaultableBoolean.True;
						cmnuPlay.DefaultItem = cmnuDetalji.DefaultItem = cmnuMarkeri.DefaultItem = cmnuObrisi.DefaultItem = false;
						cmnuZamjeni.DefaultItem = true;
						break;
					case (int)SongErrorType.Markeri: // Datoteka je bez markera
						btnPlay.Appearance.FontData.Bold =
							btnDetalji.Appearance.FontData.Bold =
							btnObrisi.Appearance.FontData.Bold =
							buttZamjeni.Appearance.FontData.Bold = DefaultableBoolean.False;
						btnMarkeri.Appearance.FontData.Bold = DefaultableBoolean.True;
						cmnuPlay.DefaultItem = cmnuDetalji.DefaultItem = cmnuObrisi.DefaultItem = cmnuZamjeni.DefaultItem =false;
						cmnuMarkeri.DefaultItem = true;
						break;
					case (int)SongErrorType.Podaci: // Datoteka je bez .ime.xml
						btnPlay.Appearance.FontData.Bold =
							btnMarkeri.Appearance.FontData.Bold =
							btnObrisi.Appearance.FontData.Bold =
							buttZamjeni.Appearance.FontData.Bold = DefaultableBoolean.False;
						btnDetalji.Appearance.FontData.Bold = DefaultableBoolean.True;
						cmnuPlay.DefaultItem = cmnuMarkeri.DefaultItem = cmnuObrisi.DefaultItem = cmnuZamjeni.DefaultItem = false;
						cmnuDetalji.DefaultItem = true;
						break;
					case (int)SongErrorType.Duplikat: // Datoteka ne postoji
						btnPlay.Appearance.FontData.Bold =
							btnDetalji.Appearance.FontData.Bold =
							btnMarkeri.Appearance.FontData.Bold =
							buttZamjeni.Appearance.FontData.Bold = DefaultableBoolean.False;
						btnObrisi.Appearance.FontData.Bold = DefaultableBoolean.True;
						cmnuPlay.DefaultItem = cmnuDetalji.DefaultItem = cmnuMarkeri.DefaultItem = cmnuZamjeni.DefaultItem = false;
						cmnuObrisi.DefaultItem = true;
						break;
				}
			else
			{
				// With no selected row, all highlighting and default menu items are cleared.
				btnPlay.Appearance.FontData.Bold =
					btnDetalji.Appearance.FontData.Bold =
					btnMarkeri.Appearance.FontData.Bold =
					btnObrisi.Appearance.FontData.Bold =
					buttZamjeni.Appearance.FontData.Bold = DefaultableBoolean.False;
				cmnuPlay.DefaultItem = cmnuDetalji.DefaultItem = cmnuMarkeri.DefaultItem = cmnuObrisi.DefaultItem =  cmnuZamjeni.DefaultItem = false;
			}
		}
		/// <summary>
		/// Runs the same handler that AfterSelectChange highlights for the row's type. Passing null
		/// sender and args is fine because none of those handlers reads them. Nothing happens
		/// unless exactly one row is selected.
		/// </summary>
		private void ultraGrid1_DoubleClick(object sender, System.EventArgs e)
		{
			if (ultraGrid1.Selected.Rows.Count == 1)
				switch (int.Parse(ultraGrid1.Selected.Rows[0].Cells["ErrorType"].Value.ToString()))
				{
					case (int)SongErrorType.Ostalo: // Prazna datoteka
						btnPlay_Click(null,null);
						break;
					case (int)SongErrorType.Modulacija: // Pokvarena datoteka
						buttZamjeni_Click(null,null);
						break;
					case (int)SongErrorType.Markeri: // Datoteka je bez markera
						btnMarkeri_Click(null,null);
						break;
					case (int)SongErrorType.Podaci: // Datoteka je bez .ime.xml
						btnDetalji_Click(null,null);
						break;
					case (int)SongErrorType.Duplikat: // Datoteka je obrisana
						btnObrisi_Click(null,null);
						break;
				}
		}
		#endregion

		#region Dogadjaji vezani uz import
		/// <summary>
		/// Vezano uz On Progress event iz LogImporter-a.
		/// Azurira progress bar importa.
		/// </summary>
		/// <param name="args">Argument u eventu</param>
		private void logImport_OnProgresEvent(LogImport.ProgresEventArgs args)
		{
			// Maximum is taken from Total before Value is set from Current. DoEvents lets the bar
			// repaint, because the import runs synchronously on the UI thread.
			pbrImport.Maximum = args.Total;
			pbrImport.Value = args.Current;
			Application.DoEvents();
		}
		private void btnImport_Click(object sender, System.EventArgs e)
		{
			// The progress handler is attached before the directory check, so when the path is
			// empty or does not exist, the importer is simply dropped.
			LogImport log = new LogImport(FSystem.Context.FireOPS_Database);
			log.OnProgresEvent += new LogImport.ProgresEvents(logImport_OnProgresEvent);
			if (txtLogDir.Text == "" || !Directory.Exists(txtLogDir.Text))
			{
				MessageBox.Show("Log direktorij nije dobro definiran!","Greška",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			
			log.LogDirectory = txtLogDir.Text;
			// Blocks until the import finishes; the grid is refilled afterwards so that newly
			// reported errors appear.
			log.StartImport(LogImport.ImportMode.ImportErrors);

			FillGrid();
		}
		#endregion

		#region Dogadjaji vezani uz gumbe
		/// <summary>
		///  Play
		/// </summary>
		private void btnPlay_Click(object sender, System.EventArgs e)
		{
			// Only the first selected row is used.
			if (ultraGrid1.Selected.Rows.Count == 0) return;
			BelveTro.UI.PlayerForm.Play(FSystem.Context.FireOPS_Database, (int)ultraGrid1.Selected.Rows[0].Cells["SongID"].Value);
		}
		/// <summary>
		/// Show detalji
		/// </summary>
		private void btnDetalji_Click(object sender, System.EventArgs e)
		{
			int selectedRow;
			// The selected row's Index is used to look up ultraGrid1.Rows, that is, among the
			// top-level rows of the single band.
			if (ultraGrid1.Selected.Rows.Count > 0)
				selectedRow = ultraGrid1.Selected.Rows[0].Index;
			else return;

			int sid = (int)ultraGrid1.Rows[selectedRow].Cells["SongID"].Value;
			SongInfo si;
			SongInfoDbLoader sd = new SongInfoDbLoader();
			sd.DbConnection = FSystem.Context.FireOPS_Database;
			// If the song cannot be loaded, the handler returns silently without showing the
			// dialog.
			try {si = sd.LoadByID(sid);}
			catch {return;}

			frmDetaljiPjesma detPjesme = new frmDetaljiPjesma(sid, si, true);
			detPjesme.ShowDialog();
			// Only a saved edit writes to the database under the current user's ID and name. It
			// also rewrites the .ime.xml file beside the song and refreshes the grid; otherwise
			// nothing changes.
			if (detPjesme.GetIsSaved())
			{
				si = detPjesme.GetSongInfo();
				SongInfoDbSaver saver = new SongInfoDbSaver(false, (int)FSystem.Context.User.UserID, FSystem.Context.User.Name);
				saver.DbConnection = FSystem.Context.FireOPS_Database;
				saver.Update(si);
				SongInfoXmlWriter sxml = new SongInfoXmlWriter();
				sxml.WriteToFile(si,FileNameManipulation.ChangeExtensionToImeXML(si.Filename));

				FillGrid();
			}
		}
		/// <summary>
		/// Show markeri
		/// </summary>
		private void btnMarkeri_Click(object sender, System.EventArgs e)
		{
			if (ultraGrid1.Selected.Rows.Count == 0) return;
			// Requires the "firerec" authorization key; without it a message is shown and nothing
			// is loaded.
			if (!FSystem.Context.Authorization.HasKey("firerec"))
			{
				MessageBox.Show("Morate imati pridjeljena prava za ovu operaciju!");
				return;
			}
			
			SongInfo si;
			SongInfoDbLoader sd = new SongInfoDbLoader();
			sd.DbConnection = FSystem.Context.FireOPS_Database;
			try {si = sd.LoadByID((int)ultraGrid1.Selected.Rows[0].Cells["SOngID"].Value);}
			catch {return;}

			BelveTro.SongInfoForm.SongDetailsForm frm = new BelveTro.SongInfoForm.SongDetailsForm(si, FSystem.Context.FireOPS_Database, (int)FSystem.Context.User.UserID, FSystem.Context.User.Name, true);
			// On OK, the edited info is saved to the database and to the .ime.xml file. The grid
			// is refreshed whether or not the dialog was confirmed.
			if (frm.ShowDialog() == DialogResult.OK)
			{
				si = frm.GetSongInfo();
				SongInfoDbSaver saver = new SongInfoDbSaver(false, (int)FSystem.Context.User.UserID, FSystem.Context.User.Name);
				saver.DbConnection = FSystem.Context.FireOPS_Database;
				saver.Update(si);
				SongInfoXmlWriter sxml = new SongInfoXmlWriter();
				sxml.WriteToFile(si,FileNameManipulation.ChangeExtensionToImeXML(si.Filename));
			}
			FillGrid();
		}
		/// <summary>
		/// Delete
		/// </summary>
		private void btnObrisi_Click(object sender, System.EventArgs e)
		{
			// Acts only on exactly one unresolved row, and only after the user confirms.
			if (ultraGrid1.Selected.Rows.Count != 1) return;
			if (!ultraGrid1.Selected.Rows[0].Cells["ResolveTime"].Value.Equals(DBNull.Value)) return;
			if (MessageBox.Show("Jeste li sigurni da zelite obrisati pjesmu?","Pitanje",MessageBoxButtons.YesNo) == DialogResult.No) return;

			// Ukloni pjesmu iz knjižnice
			OleDbCommand cmd = new OleDbCommand("SELECT PlayItemID FROM STAVKA_SINOPSIS WHERE PlayItemID = ?",FSystem.Context.FireOPS_Database);
			cmd.Parameters.AddWithValue("@PlayItemID", ultraGrid1.Selected.Rows[0].Cells["SongID"].Value);
			// The reader is closed and the command disposed before the next command runs on the
			// same connection. exists is true when the song ID appears as a PlayItemID in
			// STAVKA_SINOPSIS.
			OleDbDataReader dr = cmd.ExecuteReader();
			bool exists = dr.Read();
			dr.Close();
			cmd.Dispose();
			// A song found there is not deleted; its LIBRARY category is set to -1 instead. Any
			// other song is deleted through SongInfoDbSaver.
			if (exists)
			{
				OleDbCommand cmnd = new OleDbCommand();
				cmnd.Connection = FSystem.Context.FireOPS_Database;
				cmnd.CommandText = "UPDATE LIBRARY SET KategorijaID = -1 WHERE pjesmaID = ?";
				cmnd.Parameters.AddWithValue("@pjesmaID", ultraGrid1.Selected.Rows[0].Cells["SongID"].Value);
				cmnd.ExecuteNonQuery();
				cmnd.Dispose();
			}
			else
			{
				SongInfoDbSaver db = new SongInfoDbSaver(false, (int)FSystem.Context.User.UserID, FSystem.Context.User.Name);
				db.DbConnection = FSystem.Context.FireOPS_Database;
				db.Delete(int.Parse(ultraGrid1.Selected.Rows[0].Cells["SongID"].Value.ToString()));
			}
			
			FillGrid();
		}
		#endregion

		#region Dogadjaji vezani uz context menu
		private void cmnuPlay_Click(object sender, System.EventArgs e)
		{
			btnPlay_Click(null,null);
		}
		private void cmnuDetalji_Click(object sender, System.EventArgs e)
		{
			btnDetalji_Click(null,null);
		}
		private void cmnuMarkeri_Click(object sender, System.EventArgs e)
		{
			btnMarkeri_Click(null,null);
		}
		private void cmnuObrisi_Click(object sender, System.EventArgs e)
		{
			btnObrisi_Click(null,null);
		}
		#endregion

		#region Dogadjaji vezani uz gumbe
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private void txtLogDir_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			if (folderBrowser.ShowDialog() == DialogResult.OK)
				txtLogDir.Text = folderBrowser.SelectedPath;
		}
		/// <summary>
		/// Obiljezi gresku kao riješenu
		/// </summary>
		private void btnComplete_Click(object sender, System.EventArgs e)
		{
			// Only an unresolved error can be marked. The timestamp is formatted into the SQL
			// text, while the user and error IDs go in as OleDb positional parameters. Those are
			// matched by order, so the AddWithValue calls must stay in the same order as the
			// question marks.
			if (ultraGrid1.Selected.Rows.Count == 1)
			{
				if (!ultraGrid1.Selected.Rows[0].Cells["ResolveTime"].Value.Equals(DBNull.Value)) return;
				OleDbCommand cmnd = new OleDbCommand();
				cmnd.Connection = FSystem.Context.FireOPS_Database;
				cmnd.CommandText = "UPDATE SONG_ERRORS SET ResolveTime = " + SQLFormatter.FormatDateTime(DateTime.Now)
					+ ", ResolveUserID = ? WHERE SongErrorID = ?";
				cmnd.Parameters.AddWithValue("@ResolveUserID", FSystem.Context.User.UserID);
				cmnd.Parameters.AddWithValue("@SongErrorID", ultraGrid1.Selected.Rows[0].Cells["SongErrorID"].Value);
				cmnd.ExecuteNonQuery();
				cmnd.Dispose();
			}
			// Runs even when the selection count is not one. The early return for an already
			// resolved row skips it.
			FillGrid();
		}
		#endregion

		/// <summary>
		/// Zamijeni datoteku
		/// </summary>
		private void buttZamjeni_Click(object sender, System.EventArgs e)
		{
			// Replacing a file needs exactly one unresolved row and the "zamjena_pjesama" key.
			if (ultraGrid1.Selected.Rows.Count != 1) return;
			if (!ultraGrid1.Selected.Rows[0].Cells["ResolveTime"].Value.Equals(DBNull.Value)) return;
			if (!FSystem.Context.Authorization.HasKey("zamjena_pjesama"))
			{
				MessageBox.Show("Morate imati pridjeljena prava za ovu operaciju!");
				return;
			}

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string sourceFile = openFileDialog.FileName;
				// If either the chosen file or the song's current file does not exist, the handler
				// ends silently.
				if (File.Exists(sourceFile))
				{
					string dbPathFile = FileNameManipulation.GetFileNameFromSongID((int)ultraGrid1.Selected.Rows[0].Cells["SOngID"].Value,FSystem.Context.FireOPS_Database);
					if (File.Exists(dbPathFile))
					{
						// The target keeps the current file's folder and name but takes the
						// extension of the chosen file, so picking an .mp2 for an .mp3 song
						// changes the extension.
						string targetFile = FileNameManipulation.GetPathAndFilenameFromOneAndExtensionFromOtherFilename(dbPathFile,sourceFile);
						string newFileNameWithTime;
						try
						{
							// The current file is moved to a backup name first. If the move fails,
							// the handler stops before anything is copied, and the original file
							// stays in place.
							newFileNameWithTime = FileNameManipulation.GetBackupName(dbPathFile);
							File.Move(dbPathFile,newFileNameWithTime);
						}
						catch
						{
							MessageBox.Show("Kopiranje datoteke nije uspjelo.\n\rProvjerite imate li potrebna korisnička prava za pristup pjesmama na serveru.","Error",MessageBoxButtons.OK);
							return;
						}
						// Copy overwrites any file already at the target path. On failure the
						// original is already at its backup name, and the message is shown.
						try {File.Copy(sourceFile,targetFile,true);}
						catch
						{
							MessageBox.Show("Kopiranje datoteke nije uspjelo.\n\rProvjerite imate li potrebna korisnička prava za pristup pjesmama na serveru.","Error",MessageBoxButtons.OK);
							return;
						}


						SongInfo si;
						SongInfoDbLoader sd = new SongInfoDbLoader();
						sd.DbConnection = FSystem.Context.FireOPS_Database;
						si = sd.LoadByID((int)ultraGrid1.Selected.Rows[0].Cells["SOngID"].Value);

						BelveTro.SongInfoForm.SongDetailsForm frm = new BelveTro.SongInfoForm.SongDetailsForm(si, FSystem.Context.FireOPS_Database, (int)FSystem.Context.User.UserID, FSystem.Context.User.Name, true);
						// The details form opens so the user can update the data for the new file.
						// On OK, the data is saved to the database and to .ime.xml; the grid is
						// refreshed either way.
						if (frm.ShowDialog() == DialogResult.OK)
						{
							si = frm.GetSongInfo();
							SongInfoDbSaver saver = new SongInfoDbSaver(false, (int)FSystem.Context.User.UserID, FSystem.Context.User.Name);
							saver.DbConnection = FSystem.Context.FireOPS_Database;
							saver.Update(si);
							SongInfoXmlWriter sxml = new SongInfoXmlWriter();
							sxml.WriteToFile(si,FileNameManipulation.ChangeExtensionToImeXML(si.Filename));
						}
						FillGrid();
					}
				}
			}
		}

		#region Pomocne metode
		/// <summary>
		/// The current text box value is stored under the "LogDirectory" key through DbConfigJet
		/// when the form closes.
		/// </summary>
		private void SongErrorsForm_Closed(object sender, System.EventArgs e)
		{
			DbConfigJet dc;
			dc = new DbConfigJet(FSystem.Context.FireOPS_Database);
			dc["LogDirectory"] = txtLogDir.Text;
		}
		/// <summary>
		/// Punjenje grida
		/// </summary>
		private void FillGrid()
		{
			// CheckedIndex 0 lists unresolved errors, with a single space as ResolveUserName so
			// the column still exists. Index 1 lists resolved errors through an inner join, so a
			// resolved error whose ResolveUserID has no USERS row is left out. Index 2 and any
			// other value list all errors through a left join, with a space where no user name is
			// found. Every query sorts newest report first.
			switch (ultraOptionSetFilter.CheckedIndex)
			{
				case 0: // Nerjesene
					this.da.SongErrors.SelectCommand.CommandText = "SELECT ErrorDescription, ErrorType, ReportTime, ReportUser, ResolveTime, ResolveUserID, SongErrorID, SongID, ' ' AS ResolveUserName FROM SONG_ERRORS WHERE ResolveTime IS NULL ORDER BY ReportTime DESC";
					break;
				case 1: // Rjesene
					this.da.SongErrors.SelectCommand.CommandText = "SELECT ErrorDescription, ErrorType, ReportTime, ReportUser, ResolveTime, ResolveUserID, SongErrorID, SongID, USERS.Ime AS ResolveUserName FROM SONG_ERRORS INNER JOIN USERS ON SONG_ERRORS.ResolveUserID = USERS.UserID WHERE ResolveTime IS NOT NULL ORDER BY ReportTime DESC";
					break;
				case 2: // Sve
					this.da.SongErrors.SelectCommand.CommandText = "SELECT ErrorDescription, ErrorType, ReportTime, ReportUser, ResolveTime, ResolveUserID, SongErrorID, SongID, IIf(IsNull(USERS.Ime), \" \", USERS.Ime) AS ResolveUserName FROM SONG_ERRORS LEFT JOIN USERS ON SONG_ERRORS.ResolveUserID = USERS.UserID ORDER BY ReportTime DESC";
					break;
				default: // Sve
					this.da.SongErrors.SelectCommand.CommandText = "SELECT ErrorDescription, ErrorType, ReportTime, ReportUser, ResolveTime, ResolveUserID, SongErrorID, SongID, IIf(IsNull(USERS.Ime), \" \", USERS.Ime) AS ResolveUserName FROM SONG_ERRORS LEFT JOIN USERS ON SONG_ERRORS.ResolveUserID = USERS.UserID ORDER BY ReportTime DESC";
					break;
			}
			// Clearing first keeps rows from a previous fill from staying alongside the new
			// result.
			dsSongErrors.SONG_ERRORS.Clear();
			this.da.SongErrors.Fill(dsSongErrors.SONG_ERRORS);

			// The Top limit is applied on the client after all matching rows are fetched.
			// RemoveAt(10) repeatedly drops the eleventh row until ten remain; for example, 57
			// fetched rows take 47 removals. Index 3, "Sve", keeps every row.
			if (comboBoxTop.SelectedIndex == 0)
			{
				while (dsSongErrors.SONG_ERRORS.Rows.Count > 10)
					dsSongErrors.SONG_ERRORS.Rows.RemoveAt(10);
			}
			else if (comboBoxTop.SelectedIndex == 1)
			{
				while (dsSongErrors.SONG_ERRORS.Rows.Count > 50)
					dsSongErrors.SONG_ERRORS.Rows.RemoveAt(50);
			}

			if (comboBoxTop.SelectedIndex == 2)
			{
				while (dsSongErrors.SONG_ERRORS.Rows.Count > 100)
					dsSongErrors.SONG_ERRORS.Rows.RemoveAt(100);
			}

		}
		#endregion
		/// <summary>
		/// Switching the filter refetches from the database with the new query.
		/// </summary>
		private void ultraOptionSetFilter_ValueChanged(object sender, System.EventArgs e)
		{
			FillGrid();
		}
		/// <summary>
		/// A new Top choice refetches and trims again rather than trimming the rows already shown.
		/// </summary>
		private void comboBoxTop_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FillGrid();
		}
	}
}
