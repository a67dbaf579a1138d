/*
 * Edits two lists of directory paths, the HistorySongList and HistorySpotList tables of the
 * inherited dsSettings dataset. Each list is shown in a read-only grid, with a text box below it
 * bound to the Path of the current row. BindControls gets a CurrencyManager for each table and
 * binds the text boxes, and the Load handler reads those managers, so BindControls must run first.
 * The Add buttons append an empty row and move the manager and the grid to it. The Remove buttons
 * delete the manager's current row after a Yes/No prompt.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;

using BelveTro.Common;


namespace BelveTro.ControlPanel.Datoteke
{
	public class HistoryDirektorijiForm : PanelBaseForm
	{
		#region Dizajn

		private Infragistics.Win.Misc.UltraLabel ultraLabel29;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraButton btnAddSong;
		private Infragistics.Win.Misc.UltraButton btnRemoveSong;
		private Infragistics.Win.UltraWinGrid.UltraGrid grdSong;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSongPath;
		private Infragistics.Win.Misc.UltraButton btnAddSpot;
		private Infragistics.Win.Misc.UltraButton btnRemoveSpot;
		private Infragistics.Win.UltraWinGrid.UltraGrid grdSpot;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSpotPath;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("HistorySongList", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Path");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("HistorySpotList", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Path");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			this.btnAddSong = new Infragistics.Win.Misc.UltraButton();
			this.btnRemoveSong = new Infragistics.Win.Misc.UltraButton();
			this.grdSong = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.txtSongPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel29 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
			this.btnAddSpot = new Infragistics.Win.Misc.UltraButton();
			this.btnRemoveSpot = new Infragistics.Win.Misc.UltraButton();
			this.grdSpot = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.txtSpotPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdSong)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSongPath)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
			this.ultraGroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdSpot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpotPath)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			appearance69.BackColor = System.Drawing.Color.White;
			this.ultraGroupBox1.ContentAreaAppearance = appearance69;
			this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
			this.ultraGroupBox1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
			this.ultraGroupBox1.Location = new System.Drawing.Point(4, 392);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(616, 144);
			// 
			// btnAddSong
			// 
			this.btnAddSong.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.formatPainter.SetFormatType(this.btnAddSong, "CommandButton");
			this.btnAddSong.Location = new System.Drawing.Point(544, 28);
			this.btnAddSong.Name = "btnAddSong";
			this.btnAddSong.Size = new System.Drawing.Size(72, 24);
			this.btnAddSong.TabIndex = 31;
			this.btnAddSong.Tag = "43";
			this.btnAddSong.Text = "Dodaj";
			this.btnAddSong.Click += new System.EventHandler(this.btnAddSong_Click);
			// 
			// btnRemoveSong
			// 
			this.btnRemoveSong.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.formatPainter.SetFormatType(this.btnRemoveSong, "CommandButton");
			this.btnRemoveSong.Location = new System.Drawing.Point(544, 56);
			this.btnRemoveSong.Name = "btnRemoveSong";
			this.btnRemoveSong.Size = new System.Drawing.Size(72, 24);
			this.btnRemoveSong.TabIndex = 32;
			this.btnRemoveSong.Tag = "44";
			this.btnRemoveSong.Text = "Obriši";
			this.btnRemoveSong.Click += new System.EventHandler(this.btnRemoveSong_Click);
			// 
			// grdSong
			// 
			this.grdSong.Cursor = System.Windows.Forms.Cursors.Default;
			this.grdSong.DataMember = "HistorySongList";
			this.grdSong.DataSource = this.dsSettings;
			appearance1.BackColor = System.Drawing.Color.White;
			appearance1.BorderColor = System.Drawing.Color.DarkGray;
			this.grdSong.DisplayLayout.Appearance = appearance1;
			this.grdSong.DisplayLayout.AutoFitColumns = true;
			ultraGridBand1.AddButtonCaption = "RadioPlaylist";
			ultraGridBand1.ColHeadersVisible = false;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridBand1.Columns.AddRange(new object[] {
															 ultraGridColumn1});
			ultraGridBand1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			ultraGridBand1.UseRowLayout = true;
			this.grdSong.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.grdSong.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.grdSong.DisplayLayout.MaxRowScrollRegions = 1;
			this.grdSong.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.grdSong.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.grdSong.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.grdSong.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.grdSong.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(88)), ((System.Byte)(131)));
			appearance2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.grdSong.DisplayLayout.Override.HeaderAppearance = appearance2;
			this.grdSong.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
			appearance3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grdSong.DisplayLayout.Override.RowAppearance = appearance3;
			this.grdSong.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.grdSong.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			this.grdSong.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdSong.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdSong.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.grdSong.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.grdSong.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.grdSong.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.grdSong.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.grdSong.Location = new System.Drawing.Point(8, 28);
			this.grdSong.Name = "grdSong";
			this.grdSong.Size = new System.Drawing.Size(532, 112);
			this.grdSong.SupportThemes = false;
			this.grdSong.TabIndex = 30;
			this.grdSong.Tag = "45";
			this.grdSong.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.grdSong_AfterSelectChange);
			// 
			// txtSongPath
			// 
			appearance4.BackColor = System.Drawing.Color.White;
			this.txtSongPath.Appearance = appearance4;
			this.txtSongPath.BackColor = System.Drawing.Color.White;
			this.formatPainter.SetFormatType(this.txtSongPath, "DirectoryPicker");
			this.txtSongPath.Location = new System.Drawing.Point(8, 148);
			this.txtSongPath.Name = "txtSongPath";
			this.txtSongPath.Size = new System.Drawing.Size(532, 21);
			this.txtSongPath.TabIndex = 27;
			this.txtSongPath.Tag = "41";
			// 
			// ultraLabel29
			// 
			appearance5.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			appearance5.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel29.Appearance = appearance5;
			this.ultraLabel29.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel29.Location = new System.Drawing.Point(8, 8);
			this.ultraLabel29.Name = "ultraLabel29";
			this.ultraLabel29.Size = new System.Drawing.Size(552, 16);
			this.ultraLabel29.TabIndex = 28;
			this.ultraLabel29.Text = "Lista direktorija s pjesmama";
			// 
			// ultraLabel4
			// 
			appearance6.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.ultraLabel4.Appearance = appearance6;
			this.ultraLabel4.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel4.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel4.Location = new System.Drawing.Point(8, 32);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(596, 32);
			this.ultraLabel4.TabIndex = 4;
			this.ultraLabel4.Text = "Poznato je da BelveTro u bazi podataka drži lokaciju audio datoteka takvom da se " +
				"one mogu čitati sa bilo kojeg računala u mreži, dakle ima mrežne putanje tipa \\\\s" +
				"erver\\share\\direktorij\\pjesma.mp3";
			// 
			// ultraLabel1
			// 
			appearance7.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.ultraLabel1.Appearance = appearance7;
			this.ultraLabel1.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel1.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel1.Location = new System.Drawing.Point(8, 68);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(596, 32);
			this.ultraLabel1.TabIndex = 5;
			this.ultraLabel1.Text = "Ukoliko su te datoteke na BelveTro računalu a poshareane su preko mreže da ih vid" +
				"i svako računalo a i BelveTro, može se napraviti da BelveTro do tih datoteka dol" +
				"azi  bez da do njih ide preko mreže.";
			// 
			// ultraLabel2
			// 
			appearance8.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.ultraLabel2.Appearance = appearance8;
			this.ultraLabel2.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel2.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel2.Location = new System.Drawing.Point(8, 104);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(596, 32);
			this.ultraLabel2.TabIndex = 6;
			this.ultraLabel2.Text = "U lijevu kolonu upisujete originalni direktorij, kako je upisan u bazu podataka, " +
				"a u desnu kolonu kako se taj direktorij može vidjeti sa BelveTro računala.";
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ultraGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.ultraGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
			this.ultraGroupBox2.Controls.Add(this.btnAddSong);
			this.ultraGroupBox2.Controls.Add(this.btnRemoveSong);
			this.ultraGroupBox2.Controls.Add(this.grdSong);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel29);
			this.ultraGroupBox2.Controls.Add(this.txtSongPath);
			this.ultraGroupBox2.Location = new System.Drawing.Point(0, 36);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(624, 176);
			this.ultraGroupBox2.SupportThemes = false;
			this.ultraGroupBox2.TabIndex = 38;
			// 
			// ultraGroupBox3
			// 
			this.ultraGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ultraGroupBox3.BackColor = System.Drawing.Color.Transparent;
			this.ultraGroupBox3.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
			this.ultraGroupBox3.Controls.Add(this.btnAddSpot);
			this.ultraGroupBox3.Controls.Add(this.btnRemoveSpot);
			this.ultraGroupBox3.Controls.Add(this.grdSpot);
			this.ultraGroupBox3.Controls.Add(this.ultraLabel3);
			this.ultraGroupBox3.Controls.Add(this.txtSpotPath);
			this.ultraGroupBox3.Location = new System.Drawing.Point(0, 208);
			this.ultraGroupBox3.Name = "ultraGroupBox3";
			this.ultraGroupBox3.Size = new System.Drawing.Size(624, 180);
			this.ultraGroupBox3.SupportThemes = false;
			this.ultraGroupBox3.TabIndex = 39;
			// 
			// btnAddSpot
			// 
			this.btnAddSpot.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.formatPainter.SetFormatType(this.btnAddSpot, "CommandButton");
			this.btnAddSpot.Location = new System.Drawing.Point(544, 28);
			this.btnAddSpot.Name = "btnAddSpot";
			this.btnAddSpot.Size = new System.Drawing.Size(72, 24);
			this.btnAddSpot.TabIndex = 31;
			this.btnAddSpot.Tag = "43";
			this.btnAddSpot.Text = "Dodaj";
			this.btnAddSpot.Click += new System.EventHandler(this.btnAddSpot_Click);
			// 
			// btnRemoveSpot
			// 
			this.btnRemoveSpot.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.formatPainter.SetFormatType(this.btnRemoveSpot, "CommandButton");
			this.btnRemoveSpot.Location = new System.Drawing.Point(544, 56);
			this.btnRemoveSpot.Name = "btnRemoveSpot";
			this.btnRemoveSpot.Size = new System.Drawing.Size(72, 24);
			this.btnRemoveSpot.TabIndex = 32;
			this.btnRemoveSpot.Tag = "44";
			this.btnRemoveSpot.Text = "Obriši";
			this.btnRemoveSpot.Click += new System.EventHandler(this.btnRemoveSpot_Click);
			// 
			// grdSpot
			// 
			this.grdSpot.Cursor = System.Windows.Forms.Cursors.Default;
			this.grdSpot.DataMember = "HistorySpotList";
			this.grdSpot.DataSource = this.dsSettings;
			appearance9.BackColor = System.Drawing.Color.White;
			appearance9.BorderColor = System.Drawing.Color.DarkGray;
			this.grdSpot.DisplayLayout.Appearance = appearance9;
			this.grdSpot.DisplayLayout.AutoFitColumns = true;
			ultraGridBand2.AddButtonCaption = "RadioPlaylist";
			ultraGridBand2.ColHeadersVisible = false;
			ultraGridColumn2.Header.VisiblePosition = 0;
			ultraGridBand2.Columns.AddRange(new object[] {
															 ultraGridColumn2});
			ultraGridBand2.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			ultraGridBand2.UseRowLayout = true;
			this.grdSpot.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
			this.grdSpot.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.grdSpot.DisplayLayout.MaxRowScrollRegions = 1;
			this.grdSpot.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.grdSpot.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.grdSpot.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.grdSpot.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.grdSpot.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			appearance10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(88)), ((System.Byte)(131)));
			appearance10.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.grdSpot.DisplayLayout.Override.HeaderAppearance = appearance10;
			this.grdSpot.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
			appearance11.BackColor = System.Drawing.Color.White;
			appearance11.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grdSpot.DisplayLayout.Override.RowAppearance = appearance11;
			this.grdSpot.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.grdSpot.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			this.grdSpot.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdSpot.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdSpot.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.grdSpot.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.grdSpot.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.grdSpot.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.grdSpot.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.grdSpot.Location = new System.Drawing.Point(8, 28);
			this.grdSpot.Name = "grdSpot";
			this.grdSpot.Size = new System.Drawing.Size(532, 112);
			this.grdSpot.SupportThemes = false;
			this.grdSpot.TabIndex = 30;
			this.grdSpot.Tag = "45";
			this.grdSpot.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.grdSpot_AfterSelectChange);
			// 
			// ultraLabel3
			// 
			appearance12.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			appearance12.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel3.Appearance = appearance12;
			this.ultraLabel3.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel3.Location = new System.Drawing.Point(8, 8);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(552, 16);
			this.ultraLabel3.TabIndex = 28;
			this.ultraLabel3.Text = "Lista direktorija s reklamama";
			// 
			// txtSpotPath
			// 
			appearance13.BackColor = System.Drawing.Color.White;
			this.txtSpotPath.Appearance = appearance13;
			this.txtSpotPath.BackColor = System.Drawing.Color.White;
			this.formatPainter.SetFormatType(this.txtSpotPath, "DirectoryPicker");
			this.txtSpotPath.Location = new System.Drawing.Point(8, 148);
			this.txtSpotPath.Name = "txtSpotPath";
			this.txtSpotPath.Size = new System.Drawing.Size(532, 21);
			this.txtSpotPath.TabIndex = 27;
			this.txtSpotPath.Tag = "41";
			// 
			// HistoryDirektorijiForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 544);
			this.Controls.Add(this.ultraGroupBox3);
			this.Controls.Add(this.ultraGroupBox2);
			this.Name = "HistoryDirektorijiForm";
			this.Text = "Datoteke - glazba i reklame za History";
			this.Load += new System.EventHandler(this.HistoryDirektorijiForm_Load);
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			this.Controls.SetChildIndex(this.ultraGroupBox2, 0);
			this.Controls.SetChildIndex(this.ultraGroupBox3, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdSong)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSongPath)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
			this.ultraGroupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdSpot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpotPath)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Set in BindControls; moving a manager's Position changes which row's Path the bound text
		/// box edits.
		/// </summary>
		private System.Windows.Forms.CurrencyManager cmSong;
		private System.Windows.Forms.CurrencyManager cmSpot;

		public HistoryDirektorijiForm()
		{
			InitializeComponent();
		}

		public override void BindControls()
		{
			cmSong = (System.Windows.Forms.CurrencyManager)this.BindingContext[this.dsSettings, "HistorySongList"];
			cmSpot = (System.Windows.Forms.CurrencyManager)this.BindingContext[this.dsSettings, "HistorySpotList"];

			this.txtSongPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsSettings, "HistorySongList.Path"));
			this.txtSpotPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsSettings, "HistorySpotList.Path"));
		}

		private void btnAddSong_Click(object sender, System.EventArgs e)
		{
			// Commits any pending text-box edit to the current row before the position moves to
			// the new row.
			cmSong.EndCurrentEdit();
			dsSettings.HistorySongListRow sett = this.dsSettings.HistorySongList.NewHistorySongListRow();
			this.dsSettings.HistorySongList.Rows.Add(sett);
			// The new row is last, so with 3 existing rows Count becomes 4 and Position 3; the
			// grid row at index Count-1 is then made active to match.
			cmSong.Position = this.dsSettings.HistorySongList.Count - 1;
			cmSong.Refresh();
			this.grdSong.ActiveRow = this.grdSong.Rows[this.grdSong.Rows.Count - 1];
			this.grdSong.ActiveRow.Selected = true;
			this.txtSongPath.Enabled = true;
		}

		private void btnAddSpot_Click(object sender, System.EventArgs e)
		{
			// Same steps as the song list, applied to HistorySpotList and grdSpot.
			cmSpot.EndCurrentEdit();
			dsSettings.HistorySpotListRow sett = this.dsSettings.HistorySpotList.NewHistorySpotListRow();
			this.dsSettings.HistorySpotList.Rows.Add(sett);
			cmSpot.Position = this.dsSettings.HistorySpotList.Count - 1;
			cmSpot.Refresh();
			this.grdSpot.ActiveRow = this.grdSpot.Rows[this.grdSpot.Rows.Count - 1];
			this.grdSpot.ActiveRow.Selected = true;
			this.txtSpotPath.Enabled = true;
		}

		private void btnRemoveSong_Click(object sender, System.EventArgs e)
		{
			// An empty list has no current row to remove, so the click does nothing.
			if(cmSong.Count > 0)
			{
				if(MessageBox.Show(
					"Želite li obrisati stavku s liste direktorija pjesama?", "Obrisati",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The path box is disabled after a removal; selecting a grid row enables it
					// again.
					cmSong.RemoveAt(cmSong.Position);
					this.txtSongPath.Enabled = false;
				}
			}
		}

		private void btnRemoveSpot_Click(object sender, System.EventArgs e)
		{
			if(cmSpot.Count > 0)
			{
				if(MessageBox.Show(
					"Želite li obrisati stavku s liste direktorija reklama?", "Obrisati",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					cmSpot.RemoveAt(cmSpot.Position);
					this.txtSpotPath.Enabled = false;
				}
			}
		}

		private void HistoryDirektorijiForm_Load(object sender, System.EventArgs e)
		{
			// Selects the first row so the box shows an existing path; an empty list has nothing
			// to edit, so its box is disabled instead.
			if(cmSong.Count > 0)
			{
				this.grdSong.ActiveRow = this.grdSong.Rows[0];
				this.grdSong.ActiveRow.Selected = true;
			}
			else
			{
				this.txtSongPath.Enabled = false;
			}
			if(cmSpot.Count > 0)
			{
				this.grdSpot.ActiveRow = this.grdSpot.Rows[0];
				this.grdSpot.ActiveRow.Selected = true;
			}
			else
			{
				this.txtSpotPath.Enabled = false;
			}
		}

		/// <summary>
		/// Any selection change re-enables the box, including after it was disabled on load or by a
		/// removal.
		/// </summary>
		private void grdSong_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			this.txtSongPath.Enabled = true;
		}

		private void grdSpot_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			this.txtSpotPath.Enabled = true;
		}
	}
}
