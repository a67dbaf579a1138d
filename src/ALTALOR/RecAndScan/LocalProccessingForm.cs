using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Infragistics.Win.UltraWinGrid;
using FireMP3Tools;
using BelveTro.XmlIme;
using BelveTro.FSystem;

namespace ALTALOR.RecAndScan
{
	/// <summary>
	/// Summary description for LocalProccessingForm.
	/// </summary>
	public class LocalProccessingForm : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinGrid.UltraGrid gridSongListLocalProccessing;
		private System.Windows.Forms.Button buttAdd;
		private System.Windows.Forms.Button buttEdit;
		private System.Windows.Forms.Button buttDelete;
		private DataSetLocalProccessing dataSetLocalProccessing;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private System.Windows.Forms.Button buttChangeCategory;
		private System.Windows.Forms.ContextMenu contextMenuLocalProccessing;
		private System.Windows.Forms.MenuItem menuItemOpen;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.MenuItem menuItemChangeCategory;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttSongDetails;
		private System.Windows.Forms.MenuItem menuItemSongDetails;
		private System.Windows.Forms.MenuItem menuItemRename;
		private BelveTro.Common.SimpleAudioPlayer simpleAudioPlayer;
		private System.Windows.Forms.MenuItem menuItemPlay;
		/// <summary>
		/// Records the button of the latest mouse-down on the grid. DoubleClick carries no button
		/// information of its own.
		/// </summary>
		private enum MouseButtonLastClicked {Left, Other};
		private MouseButtonLastClicked _mouseButtonLastClicked;

		public LocalProccessingForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_mouseButtonLastClicked = MouseButtonLastClicked.Other;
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance("Processed", 4205579);
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance("Raw", 4205580);
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance("VBR", 4205581);
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SongListLocalProccessing", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ImeDatoteke");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Trajanje");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Naziv");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Izvodjac");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Album");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Godina");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FileName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Kategorija");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			this.gridSongListLocalProccessing = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.contextMenuLocalProccessing = new System.Windows.Forms.ContextMenu();
			this.menuItemOpen = new System.Windows.Forms.MenuItem();
			this.menuItemSongDetails = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.menuItemChangeCategory = new System.Windows.Forms.MenuItem();
			this.menuItemRename = new System.Windows.Forms.MenuItem();
			this.menuItemPlay = new System.Windows.Forms.MenuItem();
			this.dataSetLocalProccessing = new ALTALOR.RecAndScan.DataSetLocalProccessing();
			this.buttAdd = new System.Windows.Forms.Button();
			this.buttEdit = new System.Windows.Forms.Button();
			this.buttDelete = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.buttChangeCategory = new System.Windows.Forms.Button();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.buttSongDetails = new System.Windows.Forms.Button();
			this.simpleAudioPlayer = new BelveTro.Common.SimpleAudioPlayer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.gridSongListLocalProccessing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSetLocalProccessing)).BeginInit();
			this.SuspendLayout();
			// 
			// gridSongListLocalProccessing
			// 
			this.gridSongListLocalProccessing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.gridSongListLocalProccessing.ContextMenu = this.contextMenuLocalProccessing;
			this.gridSongListLocalProccessing.Cursor = System.Windows.Forms.Cursors.Default;
			this.gridSongListLocalProccessing.DataMember = "SongListLocalProccessing";
			this.gridSongListLocalProccessing.DataSource = this.dataSetLocalProccessing;
			appearance1.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(255)));
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(224)), ((byte)(192)));
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(192)));
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance3.BackColor = System.Drawing.Color.FromArgb(((byte)(128)), ((byte)(64)), ((byte)(0)));
			appearance3.BackColor2 = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(0)));
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance3.ForeColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(192)));
			this.gridSongListLocalProccessing.DisplayLayout.Appearances.Add(appearance1);
			this.gridSongListLocalProccessing.DisplayLayout.Appearances.Add(appearance2);
			this.gridSongListLocalProccessing.DisplayLayout.Appearances.Add(appearance3);
			this.gridSongListLocalProccessing.DisplayLayout.AutoFitColumns = true;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn2.Header.Caption = "Naziv datoteke";
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Width = 119;
			ultraGridColumn3.Header.VisiblePosition = 2;
			ultraGridColumn3.Width = 55;
			ultraGridColumn4.Header.VisiblePosition = 3;
			ultraGridColumn4.Width = 184;
			ultraGridColumn5.Header.Caption = "Izvođač";
			ultraGridColumn5.Header.VisiblePosition = 4;
			ultraGridColumn5.Width = 150;
			ultraGridColumn6.Header.VisiblePosition = 5;
			ultraGridColumn6.Width = 135;
			ultraGridColumn7.Header.VisiblePosition = 6;
			ultraGridColumn7.Width = 44;
			ultraGridColumn8.Header.VisiblePosition = 7;
			ultraGridColumn8.Hidden = true;
			ultraGridColumn9.Header.Caption = "Glavna kategorija";
			ultraGridColumn9.Header.VisiblePosition = 8;
			ultraGridColumn9.Width = 87;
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
			this.gridSongListLocalProccessing.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.gridSongListLocalProccessing.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.gridSongListLocalProccessing.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.gridSongListLocalProccessing.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.gridSongListLocalProccessing.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.gridSongListLocalProccessing.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.gridSongListLocalProccessing.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.gridSongListLocalProccessing.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.gridSongListLocalProccessing.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
			this.gridSongListLocalProccessing.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.gridSongListLocalProccessing.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.gridSongListLocalProccessing.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.gridSongListLocalProccessing.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			appearance4.BackColor = System.Drawing.Color.Blue;
			appearance4.BackColor2 = System.Drawing.Color.Blue;
			this.gridSongListLocalProccessing.DisplayLayout.Override.SelectedRowAppearance = appearance4;
			this.gridSongListLocalProccessing.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.gridSongListLocalProccessing.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.gridSongListLocalProccessing.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
			this.gridSongListLocalProccessing.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.gridSongListLocalProccessing.Location = new System.Drawing.Point(8, 8);
			this.gridSongListLocalProccessing.Name = "gridSongListLocalProccessing";
			this.gridSongListLocalProccessing.Size = new System.Drawing.Size(776, 361);
			this.gridSongListLocalProccessing.TabIndex = 0;
			this.gridSongListLocalProccessing.DoubleClick += new System.EventHandler(this.gridSongListLocalProccessing_DoubleClick);
			this.gridSongListLocalProccessing.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gridSongListLocalProccessing_AfterSelectChange);
			this.gridSongListLocalProccessing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridSongListLocalProccessing_MouseDown);
			this.gridSongListLocalProccessing.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridSongListLocalProccessing_KeyUp);
			// 
			// contextMenuLocalProccessing
			// 
			this.contextMenuLocalProccessing.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										this.menuItemOpen,
																										this.menuItemSongDetails,
																										this.menuItemDelete,
																										this.menuItemChangeCategory,
																										this.menuItemRename,
																										this.menuItemPlay});
			// 
			// menuItemOpen
			// 
			this.menuItemOpen.DefaultItem = true;
			this.menuItemOpen.Enabled = false;
			this.menuItemOpen.Index = 0;
			this.menuItemOpen.Text = "Osnovni podaci";
			this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
			// 
			// menuItemSongDetails
			// 
			this.menuItemSongDetails.Enabled = false;
			this.menuItemSongDetails.Index = 1;
			this.menuItemSongDetails.Text = "Detalji o pjesmi";
			this.menuItemSongDetails.Click += new System.EventHandler(this.menuItemSongDetails_Click);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Enabled = false;
			this.menuItemDelete.Index = 2;
			this.menuItemDelete.Text = "Obrisi s liste";
			this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
			// 
			// menuItemChangeCategory
			// 
			this.menuItemChangeCategory.Enabled = false;
			this.menuItemChangeCategory.Index = 3;
			this.menuItemChangeCategory.Text = "Promjeni kategoriju";
			this.menuItemChangeCategory.Click += new System.EventHandler(this.menuItemChangeCategory_Click);
			// 
			// menuItemRename
			// 
			this.menuItemRename.Enabled = false;
			this.menuItemRename.Index = 4;
			this.menuItemRename.Text = "Preimenuj";
			this.menuItemRename.Click += new System.EventHandler(this.menuItemRename_Click);
			// 
			// menuItemPlay
			// 
			this.menuItemPlay.Index = 5;
			this.menuItemPlay.Text = "Play";
			this.menuItemPlay.Click += new System.EventHandler(this.menuItemPlay_Click);
			// 
			// dataSetLocalProccessing
			// 
			this.dataSetLocalProccessing.DataSetName = "DataSetLocalProccessing";
			this.dataSetLocalProccessing.Locale = new System.Globalization.CultureInfo("hr-HR");
			// 
			// buttAdd
			// 
			this.buttAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttAdd.Location = new System.Drawing.Point(8, 376);
			this.buttAdd.Name = "buttAdd";
			this.buttAdd.Size = new System.Drawing.Size(80, 23);
			this.buttAdd.TabIndex = 4;
			this.buttAdd.Text = "Dodaj pjesme";
			this.buttAdd.Click += new System.EventHandler(this.buttAdd_Click);
			// 
			// buttEdit
			// 
			this.buttEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttEdit.Enabled = false;
			this.buttEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.buttEdit.Location = new System.Drawing.Point(96, 376);
			this.buttEdit.Name = "buttEdit";
			this.buttEdit.Size = new System.Drawing.Size(96, 23);
			this.buttEdit.TabIndex = 5;
			this.buttEdit.Text = "Osnovni podaci";
			this.buttEdit.Click += new System.EventHandler(this.buttEdit_Click);
			// 
			// buttDelete
			// 
			this.buttDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttDelete.Enabled = false;
			this.buttDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttDelete.Location = new System.Drawing.Point(296, 376);
			this.buttDelete.Name = "buttDelete";
			this.buttDelete.Size = new System.Drawing.Size(72, 23);
			this.buttDelete.TabIndex = 6;
			this.buttDelete.Text = "Obriši s liste";
			this.buttDelete.Click += new System.EventHandler(this.buttDelete_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "Sound Files(*.mp3;*.mp2)|*.mp3;*.mp2";
			this.openFileDialog.Multiselect = true;
			this.openFileDialog.Title = "Izaberite pjesme...";
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraLabel1.Location = new System.Drawing.Point(504, 376);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(56, 16);
			this.ultraLabel1.TabIndex = 32;
			this.ultraLabel1.Text = "Legenda";
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance5.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
			appearance5.BackColor2 = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(255)));
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance5.FontData.BoldAsString = "True";
			appearance5.FontData.Name = "Tahoma";
			appearance5.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance5.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel3.Appearance = appearance5;
			this.ultraLabel3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel3.Location = new System.Drawing.Point(560, 387);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(112, 18);
			this.ultraLabel3.TabIndex = 31;
			this.ultraLabel3.Text = "Podaci unešeni";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance6.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(224)), ((byte)(192)));
			appearance6.BackColor2 = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(192)));
			appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance6.FontData.BoldAsString = "True";
			appearance6.FontData.Name = "Tahoma";
			appearance6.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance6.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel2.Appearance = appearance6;
			this.ultraLabel2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel2.Location = new System.Drawing.Point(560, 370);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(112, 18);
			this.ultraLabel2.TabIndex = 30;
			this.ultraLabel2.Text = "Nema podataka";
			// 
			// buttChangeCategory
			// 
			this.buttChangeCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttChangeCategory.Enabled = false;
			this.buttChangeCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttChangeCategory.Location = new System.Drawing.Point(376, 376);
			this.buttChangeCategory.Name = "buttChangeCategory";
			this.buttChangeCategory.Size = new System.Drawing.Size(112, 24);
			this.buttChangeCategory.TabIndex = 33;
			this.buttChangeCategory.Text = "Promijeni kategoriju";
			this.buttChangeCategory.Click += new System.EventHandler(this.buttChangeCategory_Click);
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance7.BackColor = System.Drawing.Color.FromArgb(((byte)(128)), ((byte)(64)), ((byte)(0)));
			appearance7.BackColor2 = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(0)));
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance7.FontData.BoldAsString = "True";
			appearance7.FontData.Name = "Tahoma";
			appearance7.ForeColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(192)));
			appearance7.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel4.Appearance = appearance7;
			this.ultraLabel4.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraLabel4.Location = new System.Drawing.Point(672, 370);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(112, 18);
			this.ultraLabel4.TabIndex = 34;
			this.ultraLabel4.Text = "VBR Encoded";
			// 
			// buttSongDetails
			// 
			this.buttSongDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttSongDetails.Enabled = false;
			this.buttSongDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttSongDetails.Location = new System.Drawing.Point(200, 376);
			this.buttSongDetails.Name = "buttSongDetails";
			this.buttSongDetails.Size = new System.Drawing.Size(88, 23);
			this.buttSongDetails.TabIndex = 35;
			this.buttSongDetails.Text = "Detalji o pjesmi";
			this.buttSongDetails.Click += new System.EventHandler(this.buttSongDetails_Click);
			// 
			// LocalProccessingForm
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(792, 406);
			this.Controls.Add(this.buttSongDetails);
			this.Controls.Add(this.ultraLabel4);
			this.Controls.Add(this.buttChangeCategory);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.ultraLabel3);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.buttDelete);
			this.Controls.Add(this.buttEdit);
			this.Controls.Add(this.buttAdd);
			this.Controls.Add(this.gridSongListLocalProccessing);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "LocalProccessingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Lokalna obrada";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LocalProccessingForm_KeyDown);
			this.Load += new System.EventHandler(this.LocalProccessingForm_Load);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.LocalProccessingForm_DragDrop);
			this.Closed += new System.EventHandler(this.LocalProccessingForm_Closed);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.LocalProccessingForm_DragEnter);
			((System.ComponentModel.ISupportInitialize)(this.gridSongListLocalProccessing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSetLocalProccessing)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void buttAdd_Click(object sender, System.EventArgs e)
		{
			DialogResult dialogResult = new DialogResult();

			dialogResult = openFileDialog.ShowDialog();
			if(dialogResult == DialogResult.OK)
			{
				foreach (string strFileName in openFileDialog.FileNames)
				{
					AddToGrid(strFileName);
				}
			}
		}

		private void buttEdit_Click(object sender, System.EventArgs e)
		{
			Edit();
		}

		private void buttDelete_Click(object sender, System.EventArgs e)
		{
			DeleteFromGrid();
			
		}

		private void gridSongListLocalProccessing_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{		
			// Bit test, so the left button counts even when other buttons are held with it.
			if ((e.Button & (System.Windows.Forms.MouseButtons.Left)) == System.Windows.Forms.MouseButtons.Left)
			{
				_mouseButtonLastClicked = MouseButtonLastClicked.Left;
			}
			else
			{
				_mouseButtonLastClicked = MouseButtonLastClicked.Other;
			}
		}

		private void gridSongListLocalProccessing_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicks that follow a press of any button other than the left one are ignored,
			// so they do not open the editor; nor do they without the "firerec" key that Uredi needs.
			if (_mouseButtonLastClicked != MouseButtonLastClicked.Left || !BelveTro.FSystem.Context.Authorization.HasKey("firerec"))
			{
				return;
			}

			Edit();
		}

		private void gridSongListLocalProccessing_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			InitUIBySelection();
		}

		private void LocalProccessingForm_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only file drops are accepted. Copy is shown because dropped files are only listed
			// here, not moved.
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void LocalProccessingForm_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Each dropped entry may be a file or a folder. ParsePath sorts them out.
			string[] dragedFileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
			foreach(string strPath in dragedFileNames)
			{
				ParsePath(strPath);
			}
		}

		private void gridSongListLocalProccessing_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				DeleteFromGrid();
			}
		}

		private void LocalProccessingForm_Load(object sender, System.EventArgs e)
		{
			InitUIByPermisions();
		}

		private void LocalProccessingForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) 
			{
				this.Close();
			}
			else if (e.KeyCode == Keys.F5) 
			{
				Play();
			}
		}

		private void menuItemOpen_Click(object sender, System.EventArgs e)
		{
			Edit();
		}

		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			DeleteFromGrid();
		}

		private void menuItemChangeCategory_Click(object sender, System.EventArgs e)
		{
			ChangeCategory();
		}

		private void buttChangeCategory_Click(object sender, System.EventArgs e)
		{
			ChangeCategory();
		}

		private void menuItemSongDetails_Click(object sender, System.EventArgs e)
		{
			OpenSongDetails();
		}

		private void buttSongDetails_Click(object sender, System.EventArgs e)
		{
			OpenSongDetails();
		}

		private void menuItemRename_Click(object sender, System.EventArgs e)
		{
			RenameSongs();
		}

		private void menuItemPlay_Click(object sender, System.EventArgs e)
		{
			Play();
		}

		private void LocalProccessingForm_Closed(object sender, System.EventArgs e)
		{
			// Stops playback so the preview does not go on after the window is closed.
			simpleAudioPlayer.Stop();
		}


		#region R_helper_methods

		
		private void DeleteFromGrid()
		{
			int intRowsSelected;

			intRowsSelected = gridSongListLocalProccessing.Selected.Rows.Count;
			// This relies on grid row index equal to table row index, as every helper here does.
			// Rows added by this form are still in the Added state, so Delete removes them and
			// shifts later indexes. Walking the selection from its last entry keeps the earlier
			// indexes valid when the selection is in grid order.
			while (intRowsSelected > 0)
			{
				intRowsSelected--; 
				dataSetLocalProccessing.SongListLocalProccessing[gridSongListLocalProccessing.Selected.Rows[intRowsSelected].Index].Delete();
			}
			InitUIBySelection();
		}

		private void ChangeCategory()
		{
			SelectCategoryForm selectCategroyForm = new SelectCategoryForm();
			DialogResult result = selectCategroyForm.ShowDialog();

			// An empty category is treated as nothing chosen, and no file is touched.
			if (result == DialogResult.OK && selectCategroyForm.strSelectedCategory != "")
			{
				foreach (Infragistics.Win.UltraWinGrid.UltraGridRow ugr in this.gridSongListLocalProccessing.Selected.Rows)
				{
					// A row's Appearance object is its only status flag. Comparison is by
					// reference against the named layout appearances, and VBR rows are never given
					// a sidecar.
					if (ugr.Appearance != this.gridSongListLocalProccessing.DisplayLayout.Appearances["VBR"])
					{
						GenerateImeXmlWithCategoryAlbumYearAndAuthorInformation(this.dataSetLocalProccessing.SongListLocalProccessing[ugr.Index].FileName, selectCategroyForm.strSelectedCategory, selectCategroyForm.strAlbum,  selectCategroyForm.strGodina, selectCategroyForm.strIzvodjac, ugr.Index);
					}
				}
			}
		}
			
		private void GenerateImeXmlWithCategoryAlbumYearAndAuthorInformation(string strFileName, string strCategory, string strAlbum, string strGodina, string strIzvodjac, int index)
		{	
			SongInfo songInfo;

			songInfo = SongInfoLoader.GetSongInfoFromFileName(strFileName);
			songInfo.Category = strCategory;
			// An empty field from the dialog keeps the value loaded from the file.
			if (strAlbum != "")
			{
				songInfo.Album = new albumType();
				songInfo.Album.Title = strAlbum.Trim();
			}
			if (strGodina != "")
			{
				// Convert.ToInt32 throws FormatException on a year that is not numeric. Nothing
				// here catches it, so no sidecar is written.
				songInfo.Year = Convert.ToInt32(strGodina);
			}
			if (strIzvodjac != "")
			{
				songInfo.Author = strIzvodjac.Trim();
			}
			
			SongInfoXmlWriter sixW = new SongInfoXmlWriter();
			sixW.WriteToFile(songInfo, FileNameManipulation.ChangeExtensionToImeXML(strFileName)); 
			ReloadFileInfo(songInfo, index);
		}

		private void AddToGrid(string strFileName)
		{
			DataSetLocalProccessing.SongListLocalProccessingRow rowSongListLocalProccessing;
			SongInfo songInfo;
			DateTime dt;
			FireID3TagReader fID3TGReader;

			// The extension test ignores case and surrounding spaces. Anything else, such as
			// sidecars inside a dropped folder, is skipped without notice.
			if (!strFileName.ToLower().Trim().EndsWith(".mp3") && !strFileName.ToLower().Trim().EndsWith(".mp2"))
				return; 

			// Duplicate check uses exact, case-sensitive string equality, so the same file reached
			// by a path with different casing is listed twice.
			foreach(DataSetLocalProccessing.SongListLocalProccessingRow row in dataSetLocalProccessing.SongListLocalProccessing)
			{
				if (row.FileName == strFileName)
				{
					return;
				}
			}
			songInfo = SongInfoLoader.GetSongInfoFromFileName(strFileName);
			rowSongListLocalProccessing = dataSetLocalProccessing.SongListLocalProccessing.NewSongListLocalProccessingRow();
			// A DateTime tick is 100 ns, so the factor 10000 turns the duration, read as
			// milliseconds, into ticks: 215500 ms becomes 2,155,000,000 ticks and is shown as
			// "03:35.500". "mm" holds only 0-59, so a 61-minute file shows "01:..".
			dt = new DateTime(songInfo.Length.Duration * 10000);

			rowSongListLocalProccessing.ImeDatoteke = FileNameManipulation.GetSongFileNameWithoutExtensionAndPath(strFileName);
			rowSongListLocalProccessing.Trajanje = dt.ToString("mm:ss.fff");
			rowSongListLocalProccessing.Naziv = songInfo.Title;
			rowSongListLocalProccessing.Izvodjac = songInfo.Author;
			if (songInfo.Album != null)
			{
				rowSongListLocalProccessing.Album = songInfo.Album.Title;
			}
			// The year is cast to short for the table column. Values outside the short range wrap.
			rowSongListLocalProccessing.Godina = (short)songInfo.Year;
			rowSongListLocalProccessing.Kategorija = songInfo.Category;
			rowSongListLocalProccessing.FileName = strFileName;
			dataSetLocalProccessing.SongListLocalProccessing.AddSongListLocalProccessingRow(rowSongListLocalProccessing);
					
			//color--------------------------------------------------------------
			fID3TGReader = new FireID3TagReader(strFileName);
			if (fID3TGReader.GetIsVBREncoded())
			{
				// The table is bound to the grid, so the row just added is the last grid row. VBR
				// is tested first and wins over an existing sidecar.
				this.gridSongListLocalProccessing.Rows[this.gridSongListLocalProccessing.Rows.Count - 1].Appearance = this.gridSongListLocalProccessing.DisplayLayout.Appearances["VBR"];
			}
			else if (System.IO.File.Exists(FileNameManipulation.ChangeExtensionToImeXML(strFileName)))
			{
				this.gridSongListLocalProccessing.Rows[this.gridSongListLocalProccessing.Rows.Count - 1].Appearance = this.gridSongListLocalProccessing.DisplayLayout.Appearances["Processed"];
			}
			else
			{
				this.gridSongListLocalProccessing.Rows[this.gridSongListLocalProccessing.Rows.Count - 1].Appearance = this.gridSongListLocalProccessing.DisplayLayout.Appearances["Raw"];
			}
		}

		private void ReloadFileInfo(SongInfo songInfo, int index)
		{
			string strFileName;
			DateTime dt;

			strFileName = dataSetLocalProccessing.SongListLocalProccessing[index].FileName;
			// Same millisecond-to-tick conversion and "mm:ss.fff" display as in AddToGrid.
			dt = new DateTime(songInfo.Length.Duration * 10000);

			dataSetLocalProccessing.SongListLocalProccessing[index].ImeDatoteke = BelveTro.XmlIme.FileNameManipulation.GetSongFileNameWithoutExtensionAndPath(strFileName);
			dataSetLocalProccessing.SongListLocalProccessing[index].Trajanje = dt.ToString("mm:ss.fff");
			dataSetLocalProccessing.SongListLocalProccessing[index].Naziv = songInfo.Title;
			dataSetLocalProccessing.SongListLocalProccessing[index].Izvodjac = songInfo.Author;
			if (songInfo.Album != null)
			{
				dataSetLocalProccessing.SongListLocalProccessing[index].Album = songInfo.Album.Title;
			}
			dataSetLocalProccessing.SongListLocalProccessing[index].Godina = (short)songInfo.Year;
			dataSetLocalProccessing.SongListLocalProccessing[index].Kategorija = songInfo.Category;
			
			// Only Processed or Raw can result here. Callers never pass VBR rows, because
			// ChangeCategory skips them and Edit and OpenSongDetails return early.
			if (System.IO.File.Exists(BelveTro.XmlIme.FileNameManipulation.ChangeExtensionToImeXML(dataSetLocalProccessing.SongListLocalProccessing[index].FileName)))
			{
				this.gridSongListLocalProccessing.Rows[index].Appearance = this.gridSongListLocalProccessing.DisplayLayout.Appearances["Processed"];
			}
			else
			{
				this.gridSongListLocalProccessing.Rows[index].Appearance = this.gridSongListLocalProccessing.DisplayLayout.Appearances["Raw"];
			}
		}

		private void Edit()					 
		{
			int intRow;
			SongInfo songInfo;
			BelveTro.SongInfoForm.SongDetailsForm sdf;

			if (gridSongListLocalProccessing.Selected.Rows.Count == 0)
				return;
			
			// Only the first selected row is edited, even in a multi-row selection.
			intRow = gridSongListLocalProccessing.Selected.Rows[0].Index;						
			if (gridSongListLocalProccessing.Rows[intRow].Appearance == gridSongListLocalProccessing.DisplayLayout.Appearances["VBR"])
			{
				return;
			}

			songInfo = SongInfoLoader.GetSongInfoFromFileName(dataSetLocalProccessing.SongListLocalProccessing[intRow].FileName);
			
			simpleAudioPlayer.Stop();
			sdf = new BelveTro.SongInfoForm.SongDetailsForm(songInfo, BelveTro.FSystem.Context.FireOPS_Database, (int)BelveTro.FSystem.Context.User.UserID, BelveTro.FSystem.Context.User.Name, false);


			if (sdf.ShowDialog() == DialogResult.OK)
			{
				//ime.xml------------------------------------
				BelveTro.XmlIme.SongInfoXmlWriter sixW = new BelveTro.XmlIme.SongInfoXmlWriter();
				// The sidecar goes beside the row's current file name.
				sixW.WriteToFile(sdf.GetSongInfo(), FileNameManipulation.ChangeExtensionToImeXML(dataSetLocalProccessing.SongListLocalProccessing[intRow].FileName)); // Generate name.ime.xml
				ReloadFileInfo(sdf.GetSongInfo(), intRow);
			}
		}


		private void ParsePath(string strPath)
		{
			System.IO.FileInfo fileInfo;

			fileInfo = new System.IO.FileInfo(strPath);
			// A folder is walked recursively through every subfolder. Any other path goes to
			// AddToGrid, which filters it by extension.
			if ((fileInfo.Attributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
			{
				System.IO.DirectoryInfo dirInfo;
		
				dirInfo = new DirectoryInfo(strPath);
				foreach (System.IO.FileSystemInfo isi in dirInfo.GetFileSystemInfos())
				{
					if ((isi.Attributes & System.IO.FileAttributes.Directory) != System.IO.FileAttributes.Directory)
					{
						AddToGrid(isi.FullName);
					}
					else
					{
						ParsePath(isi.FullName);
					}
				}
			}
			else
			{
				AddToGrid(strPath);
			}
		}

		private void OpenSongDetails()
		{
			int intRow;
			SongInfo songInfo;
			BelveTro.XmlIme.SongInfoXmlWriter sixW;
			frmDetaljiPjesma frmDetPjes;

			if (gridSongListLocalProccessing.Selected.Rows.Count == 0)
				return;
			
			intRow = gridSongListLocalProccessing.Selected.Rows[0].Index;						
			if (gridSongListLocalProccessing.Rows[intRow].Appearance == gridSongListLocalProccessing.DisplayLayout.Appearances["VBR"])
			{
				return;
			}

			songInfo = SongInfoLoader.GetSongInfoFromFileName(dataSetLocalProccessing.SongListLocalProccessing[intRow].FileName);
			
			simpleAudioPlayer.Stop();
			frmDetPjes = new frmDetaljiPjesma(-1, songInfo, false);
			frmDetPjes.ShowDialog();
			if (frmDetPjes.GetIsSaved())
			{
				songInfo = frmDetPjes.GetSongInfo();
				
				//ime.xml------------------------------------
				sixW = new BelveTro.XmlIme.SongInfoXmlWriter();
				// Here the sidecar path comes from the Filename returned by the dialog, not from
				// the grid row.
				sixW.WriteToFile(songInfo, FileNameManipulation.ChangeExtensionToImeXML(songInfo.Filename)); // Generate name.ime.xml
				ReloadFileInfo(frmDetPjes.GetSongInfo(), intRow);
			}
		}

		private void RenameSongs()
		{
			string strFileNameExtension;
			string strFileNameWithoutExtensionAndPath;
			string strFilePath;
			string strFileNameNew;
			string strEnd;
			ArrayList arrLst;
			SongInfo songInfo;
			BelveTro.Common.RecursiveDirSearch recSearch;
			BelveTro.XmlIme.SongInfoXmlWriter sixW;

			foreach (Infragistics.Win.UltraWinGrid.UltraGridRow ugr in this.gridSongListLocalProccessing.Selected.Rows)
			{
				strFileNameWithoutExtensionAndPath = BelveTro.XmlIme.FileNameManipulation.GetSongFileNameWithoutExtensionAndPath(dataSetLocalProccessing.SongListLocalProccessing[ugr.Index].FileName);
				strFilePath = Path.GetDirectoryName(dataSetLocalProccessing.SongListLocalProccessing[ugr.Index].FileName);
				// The cut starts at the folder length plus the base-name length plus one for the
				// separator, so the extension keeps its dot. For "C:\a\song.mp3": "C:\a" (4) +
				// "song" (4) + 1 = 9, giving ".mp3".
				strFileNameExtension = dataSetLocalProccessing.SongListLocalProccessing[ugr.Index].FileName.Substring((strFilePath + strFileNameWithoutExtensionAndPath).Length + 1);

				if (!HasGuidFormat(strFileNameWithoutExtensionAndPath))
				{
					// Only rows marked Processed get a new name. Raw and VBR rows keep theirs.
					if (ugr.Appearance != this.gridSongListLocalProccessing.DisplayLayout.Appearances["VBR"] && ugr.Appearance != this.gridSongListLocalProccessing.DisplayLayout.Appearances["Raw"])
					{
						// Format "N" gives 32 hex digits without hyphens. Upper-casing makes the
						// result pass HasGuidFormat, so renaming the same row again does nothing.
						strFileNameNew = Guid.NewGuid().ToString("N").ToUpper();
						recSearch = new BelveTro.Common.RecursiveDirSearch(strFilePath, strFileNameWithoutExtensionAndPath + ".*", true);
						arrLst = recSearch.GetFiles();
						
						//ime.xml------------------------------------
						if (File.Exists(BelveTro.XmlIme.FileNameManipulation.ChangeExtensionToImeXML(dataSetLocalProccessing.SongListLocalProccessing[ugr.Index].FileName)))
						{
							songInfo = BelveTro.XmlIme.SongInfoLoader.GetSongInfoFromFileName(BelveTro.XmlIme.FileNameManipulation.ChangeExtensionToImeXML(dataSetLocalProccessing.SongListLocalProccessing[ugr.Index].FileName));
							songInfo.Filename = Path.Combine(strFilePath, strFileNameNew + strFileNameExtension);
							sixW = new BelveTro.XmlIme.SongInfoXmlWriter();
							sixW.WriteToFile(songInfo, BelveTro.XmlIme.FileNameManipulation.ChangeExtensionToImeXML(dataSetLocalProccessing.SongListLocalProccessing[ugr.Index].FileName)); 
						}
						//--------------------------------------
						foreach(string filepath in arrLst)
						{
							// Same cut for each file that shares the base name, so a sidecar keeps
							// its full tail (".ime.xml") and moves under the new name together
							// with the audio file.
							strEnd = filepath.Substring((strFilePath + strFileNameWithoutExtensionAndPath).Length + 1);
							File.Move(filepath, Path.Combine(strFilePath, strFileNameNew + strEnd));
						}
						dataSetLocalProccessing.SongListLocalProccessing[ugr.Index].FileName = Path.Combine(strFilePath, strFileNameNew + strFileNameExtension);
						dataSetLocalProccessing.SongListLocalProccessing[ugr.Index].ImeDatoteke = strFileNameNew;
					}
				}
			}
			this.gridSongListLocalProccessing.Refresh();
		}
			
		private bool HasGuidFormat(string name)
		{
			// Accepts exactly 32 characters, each 0-9 or A-F. Lowercase hex is rejected, so a name
			// in lowercase hex is renamed again.
			if (name.Length != 32)
				return false;

			foreach (char c in name)
			{
				if ('9' < c || c < '0')
				{
					if ('F' < c || c < 'A')
					{
						return false;
					}
				}
			}
			return true;
		}
	
		
		private void InitUIByPermisions()
		{
			// Without the "firerec" key these controls are hidden. Enabled is still set by
			// InitUIBySelection. buttDelete and menuItemPlay stay visible either way.
			if (BelveTro.FSystem.Context.Authorization.HasKey("firerec"))
			{
				this.buttEdit.Visible = true;
				this.buttChangeCategory.Visible = true;
				this.menuItemChangeCategory.Visible = true;
				this.buttSongDetails.Visible = true;
				this.menuItemOpen.Visible = true;
				this.menuItemDelete.Visible = true;
				this.menuItemSongDetails.Visible = true;
				this.menuItemRename.Visible = true;
			}
			else
			{
				this.buttEdit.Visible = false;
				this.buttChangeCategory.Visible = false;
				this.menuItemChangeCategory.Visible = false;
				this.buttSongDetails.Visible = false;
				this.menuItemOpen.Visible = false;
				this.menuItemDelete.Visible = false;
				this.menuItemSongDetails.Visible = false;
				this.menuItemRename.Visible = false;
			}
		}

		private void InitUIBySelection()
		{
			// An empty selection or an empty grid disables every action, including those the
			// permission check has already hidden.
			if (gridSongListLocalProccessing.Selected.Rows.Count == 0 || gridSongListLocalProccessing.Rows.Count == 0)
			{
				this.buttEdit.Enabled = false;
				this.buttDelete.Enabled = false;
				this.buttChangeCategory.Enabled = false;
				this.buttSongDetails.Enabled = false;
				this.menuItemOpen.Enabled = false;
				this.menuItemDelete.Enabled = false;
				this.menuItemChangeCategory.Enabled = false;
				this.menuItemSongDetails.Enabled = false;
				this.menuItemRename.Enabled = false;
				return;
			}
			
			// Actions stay enabled when at least one selected row is not VBR. The per-row actions
			// then skip VBR rows themselves. Delete is the only action allowed on an all-VBR
			// selection.
			bool bAllVBR = true;
			foreach (Infragistics.Win.UltraWinGrid.UltraGridRow ugr in this.gridSongListLocalProccessing.Selected.Rows)
			{
				if (ugr.Appearance != gridSongListLocalProccessing.DisplayLayout.Appearances["VBR"])
				{
					bAllVBR=false;
				}
			}
			if (bAllVBR == true)
			{
				this.buttEdit.Enabled = false;
				this.buttDelete.Enabled = true;
				this.buttChangeCategory.Enabled = false;
				this.buttSongDetails.Enabled = false;
				this.menuItemOpen.Enabled = false;
				this.menuItemDelete.Enabled = true;
				this.menuItemChangeCategory.Enabled = false;
				this.menuItemSongDetails.Enabled = false;
				this.menuItemRename.Enabled = false;
			}
			else
			{
				this.buttEdit.Enabled = true;
				this.buttDelete.Enabled = true;
				this.buttChangeCategory.Enabled = true;
				this.buttSongDetails.Enabled = true;
				this.menuItemOpen.Enabled = true;
				this.menuItemDelete.Enabled = true;
				this.menuItemChangeCategory.Enabled = true;
				this.menuItemSongDetails.Enabled = true;
				this.menuItemRename.Enabled = true;
			}
		}

		private void Play()
		{
			int intRow;

			// Play works as a toggle. While audio plays, any call stops it whatever is selected,
			// and the menu text follows the state. F5 and the menu item share this path.
			if (simpleAudioPlayer.IsPlaying())
			{
				simpleAudioPlayer.Stop();
				menuItemPlay.Text = "Play";
				return;
			}
			
			if (gridSongListLocalProccessing.Selected.Rows.Count == 0)
				return;

			intRow = gridSongListLocalProccessing.Selected.Rows[0].Index;						
			if (gridSongListLocalProccessing.Rows[intRow].Appearance == gridSongListLocalProccessing.DisplayLayout.Appearances["VBR"])
			{
				return;
			}

			simpleAudioPlayer.Stop();
			simpleAudioPlayer.SetFile(dataSetLocalProccessing.SongListLocalProccessing[intRow].FileName);
			simpleAudioPlayer.Play();
			menuItemPlay.Text = "Stop";
		}
			
		#endregion helper




	}
}
