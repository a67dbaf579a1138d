/*
 * A settings page for six access buttons, each shown as a label carrying an image from ilGumbi.
 * Clicking a label commits pending edits and refilters dvButtons to that button's row, so every
 * bound combo and editor edits that one row. The command-type combo picks which tab page of
 * controlHolder is shown. BindControls reads rows 0 to 5 of LibraryButtons, so it needs those rows
 * loaded first, and UpdateData commits the edit still open on the shown row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace BelveTro.ControlPanel.BazaPjesama
{
	public class TipkeForm : BelveTro.ControlPanel.PanelBaseForm
	{
		private System.Windows.Forms.ImageList ilGumbi;
		private Infragistics.Win.Misc.UltraLabel lblButton0;
		private Infragistics.Win.Misc.UltraLabel lblButton1;
		private Infragistics.Win.Misc.UltraLabel lblButton5;
		private Infragistics.Win.Misc.UltraLabel lblButton4;
		private Infragistics.Win.Misc.UltraLabel lblButton3;
		private Infragistics.Win.Misc.UltraLabel lblButton2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbButtonPic;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbButtonCategory;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbButtonType;
		private Infragistics.Win.Misc.UltraLabel ultraLabel18;
		private Infragistics.Win.Misc.UltraLabel ultraLabel19;
		private Infragistics.Win.Misc.UltraLabel ultraLabel22;
		private Infragistics.Win.Misc.UltraLabel ultraLabel20;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtStartButtonDir;
		/// <summary>
		/// View over LibraryButtons filtered to a single ButtonNo; all bindings go through it, so
		/// the filter alone decides which button's row the controls edit.
		/// </summary>
		private System.Data.DataView dvButtons;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor1;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl controlHolder;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl pageFireLib;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl pageFireExplorer;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl pageDirektan;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl pageHistory;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbButtonCategory2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		/// <summary>
		/// Label clicked last, set by lblButton_Click and read by cmbButtonPic_ValueChanged; it
		/// stays null until the first click.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel activeButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public TipkeForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ButtonCategory", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ButtonCategory", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ButtonPic", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn180 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance8181 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ButtonType", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn221 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance3221 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TipkeForm));
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pageFireLib = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.cmbButtonCategory = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.ultraLabel18 = new Infragistics.Win.Misc.UltraLabel();
			this.pageFireExplorer = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.cmbButtonCategory2 = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel20 = new Infragistics.Win.Misc.UltraLabel();
			this.txtStartButtonDir = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.pageDirektan = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pageHistory = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.cmbButtonPic = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.cmbButtonType = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.ilGumbi = new System.Windows.Forms.ImageList(this.components);
			this.lblButton0 = new Infragistics.Win.Misc.UltraLabel();
			this.lblButton1 = new Infragistics.Win.Misc.UltraLabel();
			this.lblButton5 = new Infragistics.Win.Misc.UltraLabel();
			this.lblButton4 = new Infragistics.Win.Misc.UltraLabel();
			this.lblButton3 = new Infragistics.Win.Misc.UltraLabel();
			this.lblButton2 = new Infragistics.Win.Misc.UltraLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ultraLabel19 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel22 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.controlHolder = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.dvButtons = new System.Data.DataView();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			this.pageFireLib.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonCategory)).BeginInit();
			this.pageFireExplorer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonCategory2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStartButtonDir)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonPic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.controlHolder)).BeginInit();
			this.controlHolder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dvButtons)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			appearance15.BackColor = System.Drawing.Color.White;
			this.ultraGroupBox1.ContentAreaAppearance = appearance15;
			this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
			this.ultraGroupBox1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
			this.ultraGroupBox1.Location = new System.Drawing.Point(4, 468);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(616, 68);
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(412, 220);
			// 
			// pageFireLib
			// 
			this.pageFireLib.Controls.Add(this.cmbButtonCategory);
			this.pageFireLib.Controls.Add(this.ultraLabel18);
			this.pageFireLib.Location = new System.Drawing.Point(-10000, -10000);
			this.pageFireLib.Name = "pageFireLib";
			this.pageFireLib.Size = new System.Drawing.Size(412, 220);
			// 
			// cmbButtonCategory
			// 
			appearance2.TextHAlign = Infragistics.Win.HAlign.Left;
			this.cmbButtonCategory.Appearance = appearance2;
			this.cmbButtonCategory.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbButtonCategory.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbButtonCategory.DataMember = "ButtonCategory";
			this.cmbButtonCategory.DataSource = this.dsValues;
			this.cmbButtonCategory.DisplayLayout.AutoFitColumns = true;
			ultraGridBand1.AddButtonCaption = "BufferSize";
			ultraGridBand1.ColHeadersVisible = false;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn1.Width = 38;
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Width = 181;
			ultraGridBand1.Columns.AddRange(new object[] {
															 ultraGridColumn1,
															 ultraGridColumn2});
			appearance10.BorderColor = System.Drawing.Color.DarkGray;
			ultraGridBand1.Override.RowAppearance = appearance10;
			this.cmbButtonCategory.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.cmbButtonCategory.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbButtonCategory.DisplayMember = "Text";
			this.cmbButtonCategory.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbButtonCategory.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.formatPainter.SetFormatType(this.cmbButtonCategory, "SimpleCombo");
			this.cmbButtonCategory.Location = new System.Drawing.Point(8, 28);
			this.cmbButtonCategory.Name = "cmbButtonCategory";
			this.cmbButtonCategory.Size = new System.Drawing.Size(200, 24);
			this.cmbButtonCategory.TabIndex = 44;
			this.cmbButtonCategory.Tag = "53";
			this.cmbButtonCategory.ValueMember = "Value";
			// 
			// ultraLabel18
			// 
			appearance14.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			appearance14.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel18.Appearance = appearance14;
			this.ultraLabel18.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel18.Location = new System.Drawing.Point(8, 4);
			this.ultraLabel18.Name = "ultraLabel18";
			this.ultraLabel18.Size = new System.Drawing.Size(192, 21);
			this.ultraLabel18.TabIndex = 37;
			this.ultraLabel18.Text = "Kategorija koja se prva otvara";
			// 
			// pageFireExplorer
			// 
			this.pageFireExplorer.Controls.Add(this.ultraLabel4);
			this.pageFireExplorer.Controls.Add(this.cmbButtonCategory2);
			this.pageFireExplorer.Controls.Add(this.ultraLabel3);
			this.pageFireExplorer.Controls.Add(this.ultraLabel2);
			this.pageFireExplorer.Controls.Add(this.ultraTextEditor1);
			this.pageFireExplorer.Controls.Add(this.ultraLabel20);
			this.pageFireExplorer.Controls.Add(this.txtStartButtonDir);
			this.pageFireExplorer.Location = new System.Drawing.Point(0, 0);
			this.pageFireExplorer.Name = "pageFireExplorer";
			this.pageFireExplorer.Size = new System.Drawing.Size(412, 220);
			// 
			// ultraLabel4
			// 
			appearance6.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.ultraLabel4.Appearance = appearance6;
			this.ultraLabel4.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel4.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel4.Location = new System.Drawing.Point(64, 144);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(76, 18);
			this.ultraLabel4.TabIndex = 52;
			this.ultraLabel4.Text = "milisekundi";
			// 
			// cmbButtonCategory2
			// 
			appearance18.TextHAlign = Infragistics.Win.HAlign.Left;
			this.cmbButtonCategory2.Appearance = appearance18;
			this.cmbButtonCategory2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbButtonCategory2.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbButtonCategory2.DataMember = "ButtonCategory";
			this.cmbButtonCategory2.DataSource = this.dsValues;
			this.cmbButtonCategory2.DisplayLayout.AutoFitColumns = true;
			ultraGridBand3.AddButtonCaption = "BufferSize";
			ultraGridBand3.ColHeadersVisible = false;
			ultraGridColumn3.Header.VisiblePosition = 0;
			ultraGridColumn3.Hidden = true;
			ultraGridColumn3.Width = 38;
			ultraGridColumn4.Header.VisiblePosition = 1;
			ultraGridColumn4.Width = 181;
			ultraGridBand3.Columns.AddRange(new object[] {
															 ultraGridColumn3,
															 ultraGridColumn4});
			appearance11.BorderColor = System.Drawing.Color.DarkGray;
			ultraGridBand3.Override.RowAppearance = appearance11;
			this.cmbButtonCategory2.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
			this.cmbButtonCategory2.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbButtonCategory2.DisplayMember = "Text";
			this.cmbButtonCategory2.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbButtonCategory2.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.formatPainter.SetFormatType(this.cmbButtonCategory2, "SimpleCombo");
			this.cmbButtonCategory2.Location = new System.Drawing.Point(8, 28);
			this.cmbButtonCategory2.Name = "cmbButtonCategory2";
			this.cmbButtonCategory2.Size = new System.Drawing.Size(200, 24);
			this.cmbButtonCategory2.TabIndex = 51;
			this.cmbButtonCategory2.Tag = "53";
			this.cmbButtonCategory2.ValueMember = "Value";
			// 
			// ultraLabel3
			// 
			appearance4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			appearance4.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel3.Appearance = appearance4;
			this.ultraLabel3.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel3.Location = new System.Drawing.Point(8, 4);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(252, 21);
			this.ultraLabel3.TabIndex = 50;
			this.ultraLabel3.Text = "Kategorija u koju će se datoteka staviti";
			// 
			// ultraLabel2
			// 
			appearance8.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			appearance8.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel2.Appearance = appearance8;
			this.ultraLabel2.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel2.Location = new System.Drawing.Point(8, 120);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(128, 16);
			this.ultraLabel2.TabIndex = 48;
			this.ultraLabel2.Text = "Fade out";
			// 
			// ultraTextEditor1
			// 
			this.ultraTextEditor1.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.formatPainter.SetFormatType(this.ultraTextEditor1, null);
			this.ultraTextEditor1.Location = new System.Drawing.Point(8, 140);
			this.ultraTextEditor1.Name = "ultraTextEditor1";
			this.ultraTextEditor1.Size = new System.Drawing.Size(52, 24);
			this.ultraTextEditor1.TabIndex = 49;
			this.ultraTextEditor1.Text = "5500";
			// 
			// ultraLabel20
			// 
			appearance13.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			appearance13.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel20.Appearance = appearance13;
			this.ultraLabel20.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel20.Location = new System.Drawing.Point(8, 64);
			this.ultraLabel20.Name = "ultraLabel20";
			this.ultraLabel20.Size = new System.Drawing.Size(112, 16);
			this.ultraLabel20.TabIndex = 39;
			this.ultraLabel20.Text = "Direktorij";
			// 
			// txtStartButtonDir
			// 
			this.txtStartButtonDir.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.formatPainter.SetFormatType(this.txtStartButtonDir, "DirectoryPicker");
			this.txtStartButtonDir.Location = new System.Drawing.Point(8, 84);
			this.txtStartButtonDir.Name = "txtStartButtonDir";
			this.txtStartButtonDir.Size = new System.Drawing.Size(304, 24);
			this.txtStartButtonDir.TabIndex = 46;
			// 
			// pageDirektan
			// 
			this.pageDirektan.Location = new System.Drawing.Point(-10000, -10000);
			this.pageDirektan.Name = "pageDirektan";
			this.pageDirektan.Size = new System.Drawing.Size(412, 220);
			// 
			// pageHistory
			// 
			this.pageHistory.Location = new System.Drawing.Point(-10000, -10000);
			this.pageHistory.Name = "pageHistory";
			this.pageHistory.Size = new System.Drawing.Size(412, 220);
			// 
			// cmbButtonPic
			// 
			appearance8181.TextHAlign = Infragistics.Win.HAlign.Left;
			this.cmbButtonPic.Appearance = appearance8181;
			this.cmbButtonPic.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbButtonPic.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbButtonPic.DataMember = "ButtonPic";
			this.cmbButtonPic.DataSource = this.dsValues;
			this.cmbButtonPic.DisplayLayout.AutoFitColumns = true;
			ultraGridBand4.AddButtonCaption = "BufferSize";
			ultraGridBand4.ColHeadersVisible = false;
			ultraGridColumn180.Header.VisiblePosition = 0;
			ultraGridColumn180.Hidden = true;
			ultraGridColumn180.Width = 38;
			ultraGridColumn5.Header.VisiblePosition = 1;
			ultraGridColumn5.Width = 181;
			ultraGridBand4.Columns.AddRange(new object[] {
															 ultraGridColumn180,
															 ultraGridColumn5});
			appearance12.BorderColor = System.Drawing.Color.DarkGray;
			ultraGridBand4.Override.RowAppearance = appearance12;
			this.cmbButtonPic.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
			this.cmbButtonPic.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbButtonPic.DisplayMember = "Text";
			this.cmbButtonPic.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbButtonPic.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.formatPainter.SetFormatType(this.cmbButtonPic, "SimpleCombo");
			this.cmbButtonPic.Location = new System.Drawing.Point(300, 44);
			this.cmbButtonPic.Name = "cmbButtonPic";
			this.cmbButtonPic.Size = new System.Drawing.Size(200, 24);
			this.cmbButtonPic.TabIndex = 45;
			this.cmbButtonPic.Tag = "54";
			this.cmbButtonPic.ValueMember = "Value";
			this.cmbButtonPic.ValueChanged += new System.EventHandler(this.cmbButtonPic_ValueChanged);
			// 
			// cmbButtonType
			// 
			appearance17.TextHAlign = Infragistics.Win.HAlign.Left;
			this.cmbButtonType.Appearance = appearance17;
			this.cmbButtonType.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbButtonType.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbButtonType.DataMember = "ButtonType";
			this.cmbButtonType.DataSource = this.dsValues;
			appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(88)), ((System.Byte)(131)));
			appearance1.ForeColor = System.Drawing.Color.White;
			this.cmbButtonType.DisplayLayout.Appearance = appearance1;
			this.cmbButtonType.DisplayLayout.AutoFitColumns = true;
			ultraGridBand6.AddButtonCaption = "BufferSize";
			ultraGridBand6.ColHeadersVisible = false;
			ultraGridColumn221.Header.VisiblePosition = 0;
			ultraGridColumn221.Hidden = true;
			ultraGridColumn221.Width = 38;
			ultraGridColumn6.Header.VisiblePosition = 1;
			ultraGridColumn6.Width = 181;
			ultraGridBand6.Columns.AddRange(new object[] {
															 ultraGridColumn221,
															 ultraGridColumn6});
			appearance3.BorderColor = System.Drawing.Color.DarkGray;
			ultraGridBand6.Override.RowAppearance = appearance3;
			this.cmbButtonType.DisplayLayout.BandsSerializer.Add(ultraGridBand6);
			this.cmbButtonType.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.cmbButtonType.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			appearance55.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(88)), ((System.Byte)(131)));
			appearance55.ForeColor = System.Drawing.Color.White;
			this.cmbButtonType.DisplayLayout.Override.CellAppearance = appearance55;
			this.cmbButtonType.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbButtonType.DisplayMember = "Text";
			this.cmbButtonType.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.cmbButtonType.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.formatPainter.SetFormatType(this.cmbButtonType, "SimpleCombo");
			this.cmbButtonType.Location = new System.Drawing.Point(300, 16);
			this.cmbButtonType.Name = "cmbButtonType";
			this.cmbButtonType.Size = new System.Drawing.Size(200, 24);
			this.cmbButtonType.TabIndex = 43;
			this.cmbButtonType.Tag = "52";
			this.cmbButtonType.ValueMember = "Value";
			this.cmbButtonType.ValueChanged += new System.EventHandler(this.cmbButtonType_ValueChanged);
			// 
			// ilGumbi
			// 
			this.ilGumbi.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.ilGumbi.ImageSize = new System.Drawing.Size(88, 84);
			this.ilGumbi.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilGumbi.ImageStream")));
			this.ilGumbi.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblButton0
			// 
			appearance3221.BorderColor = System.Drawing.Color.Lime;
			appearance3221.Image = 0;
			this.lblButton0.Appearance = appearance3221;
			this.lblButton0.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
			this.lblButton0.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
			this.lblButton0.ImageList = this.ilGumbi;
			this.lblButton0.ImageSize = new System.Drawing.Size(88, 84);
			this.lblButton0.Location = new System.Drawing.Point(14, 28);
			this.lblButton0.Name = "lblButton0";
			this.lblButton0.Size = new System.Drawing.Size(88, 84);
			this.lblButton0.TabIndex = 29;
			this.lblButton0.Tag = "51";
			this.lblButton0.Click += new System.EventHandler(this.lblButton_Click);
			// 
			// lblButton1
			// 
			appearance32.BorderColor = System.Drawing.Color.Lime;
			appearance32.Image = 0;
			this.lblButton1.Appearance = appearance32;
			this.lblButton1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton1.ImageList = this.ilGumbi;
			this.lblButton1.ImageSize = new System.Drawing.Size(88, 84);
			this.lblButton1.Location = new System.Drawing.Point(106, 28);
			this.lblButton1.Name = "lblButton1";
			this.lblButton1.Size = new System.Drawing.Size(88, 84);
			this.lblButton1.TabIndex = 30;
			this.lblButton1.Tag = "51";
			this.lblButton1.Click += new System.EventHandler(this.lblButton_Click);
			// 
			// lblButton5
			// 
			appearance9.BorderColor = System.Drawing.Color.Lime;
			appearance9.Image = 0;
			this.lblButton5.Appearance = appearance9;
			this.lblButton5.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton5.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton5.ImageList = this.ilGumbi;
			this.lblButton5.ImageSize = new System.Drawing.Size(88, 84);
			this.lblButton5.Location = new System.Drawing.Point(106, 204);
			this.lblButton5.Name = "lblButton5";
			this.lblButton5.Size = new System.Drawing.Size(88, 84);
			this.lblButton5.TabIndex = 34;
			this.lblButton5.Tag = "51";
			this.lblButton5.Click += new System.EventHandler(this.lblButton_Click);
			// 
			// lblButton4
			// 
			appearance7.BorderColor = System.Drawing.Color.Lime;
			appearance7.Image = 0;
			this.lblButton4.Appearance = appearance7;
			this.lblButton4.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton4.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton4.ImageList = this.ilGumbi;
			this.lblButton4.ImageSize = new System.Drawing.Size(88, 84);
			this.lblButton4.Location = new System.Drawing.Point(14, 204);
			this.lblButton4.Name = "lblButton4";
			this.lblButton4.Size = new System.Drawing.Size(88, 84);
			this.lblButton4.TabIndex = 33;
			this.lblButton4.Tag = "51";
			this.lblButton4.Click += new System.EventHandler(this.lblButton_Click);
			// 
			// lblButton3
			// 
			appearance5.BorderColor = System.Drawing.Color.Lime;
			appearance5.Image = 0;
			this.lblButton3.Appearance = appearance5;
			this.lblButton3.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton3.ImageList = this.ilGumbi;
			this.lblButton3.ImageSize = new System.Drawing.Size(88, 84);
			this.lblButton3.Location = new System.Drawing.Point(106, 116);
			this.lblButton3.Name = "lblButton3";
			this.lblButton3.Size = new System.Drawing.Size(88, 84);
			this.lblButton3.TabIndex = 32;
			this.lblButton3.Tag = "51";
			this.lblButton3.Click += new System.EventHandler(this.lblButton_Click);
			// 
			// lblButton2
			// 
			appearance16.BorderColor = System.Drawing.Color.Lime;
			appearance16.Image = 0;
			this.lblButton2.Appearance = appearance16;
			this.lblButton2.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.lblButton2.ImageList = this.ilGumbi;
			this.lblButton2.ImageSize = new System.Drawing.Size(88, 84);
			this.lblButton2.Location = new System.Drawing.Point(14, 116);
			this.lblButton2.Name = "lblButton2";
			this.lblButton2.Size = new System.Drawing.Size(88, 84);
			this.lblButton2.TabIndex = 31;
			this.lblButton2.Tag = "51";
			this.lblButton2.Click += new System.EventHandler(this.lblButton_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(191, 281);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 35;
			this.pictureBox1.TabStop = false;
			// 
			// ultraLabel19
			// 
			appearance19.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			appearance19.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel19.Appearance = appearance19;
			this.ultraLabel19.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel19.Location = new System.Drawing.Point(208, 16);
			this.ultraLabel19.Name = "ultraLabel19";
			this.ultraLabel19.Size = new System.Drawing.Size(88, 21);
			this.ultraLabel19.TabIndex = 38;
			this.ultraLabel19.Text = "Vrsta";
			// 
			// ultraLabel22
			// 
			appearance34.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			appearance34.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel22.Appearance = appearance34;
			this.ultraLabel22.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel22.Location = new System.Drawing.Point(208, 44);
			this.ultraLabel22.Name = "ultraLabel22";
			this.ultraLabel22.Size = new System.Drawing.Size(88, 21);
			this.ultraLabel22.TabIndex = 40;
			this.ultraLabel22.Text = "Sličica";
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.ultraGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.ultraGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
			this.ultraGroupBox2.Controls.Add(this.controlHolder);
			this.ultraGroupBox2.Controls.Add(this.lblButton0);
			this.ultraGroupBox2.Controls.Add(this.lblButton1);
			this.ultraGroupBox2.Controls.Add(this.lblButton5);
			this.ultraGroupBox2.Controls.Add(this.lblButton4);
			this.ultraGroupBox2.Controls.Add(this.lblButton3);
			this.ultraGroupBox2.Controls.Add(this.lblButton2);
			this.ultraGroupBox2.Controls.Add(this.pictureBox1);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel19);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel22);
			this.ultraGroupBox2.Controls.Add(this.cmbButtonPic);
			this.ultraGroupBox2.Controls.Add(this.cmbButtonType);
			this.ultraGroupBox2.Location = new System.Drawing.Point(0, 36);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(624, 304);
			this.ultraGroupBox2.SupportThemes = false;
			this.ultraGroupBox2.TabIndex = 46;
			// 
			// controlHolder
			// 
			this.controlHolder.Controls.Add(this.ultraTabSharedControlsPage1);
			this.controlHolder.Controls.Add(this.pageFireLib);
			this.controlHolder.Controls.Add(this.pageFireExplorer);
			this.controlHolder.Controls.Add(this.pageDirektan);
			this.controlHolder.Controls.Add(this.pageHistory);
			this.controlHolder.Controls.Add(this.ultraTabPageControl1);
			this.controlHolder.Location = new System.Drawing.Point(204, 72);
			this.controlHolder.Name = "controlHolder";
			this.controlHolder.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.controlHolder.Size = new System.Drawing.Size(412, 220);
			this.controlHolder.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
			this.controlHolder.TabIndex = 50;
			ultraTab1.Key = "Prazna";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "Prazna";
			ultraTab2.Key = "FireLib";
			ultraTab2.TabPage = this.pageFireLib;
			ultraTab2.Text = "FireLib";
			ultraTab3.Key = "FireExplorer";
			ultraTab3.TabPage = this.pageFireExplorer;
			ultraTab3.Text = "FireExplorer";
			ultraTab4.Key = "Direktan";
			ultraTab4.TabPage = this.pageDirektan;
			ultraTab4.Text = "Direktan";
			ultraTab5.Key = "History";
			ultraTab5.TabPage = this.pageHistory;
			ultraTab5.Text = "History";
			this.controlHolder.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
																									ultraTab1,
																									ultraTab2,
																									ultraTab3,
																									ultraTab4,
																									ultraTab5});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(412, 220);
			// 
			// ultraLabel1
			// 
			appearance20.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.ultraLabel1.Appearance = appearance20;
			this.ultraLabel1.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel1.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel1.Location = new System.Drawing.Point(8, 32);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(592, 32);
			this.ultraLabel1.TabIndex = 2;
			this.ultraLabel1.Text = "Kliknite na tipku da bi tu tipku odabrali za konfiguriranje.  Nakon toga, odaberit" +
				"e vrstu naredbe koja se izvršava pritiskom na tu tipku, i ostale parametre te na" +
				"redbe.";
			// 
			// dvButtons
			// 
			this.dvButtons.RowFilter = "ButtonNo = 1";
			this.dvButtons.Table = this.dsSettings.LibraryButtons;
			// 
			// TipkeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 544);
			this.Controls.Add(this.ultraGroupBox2);
			this.Name = "TipkeForm";
			this.Text = "Baza pjesama - Tipke za pristup";
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			this.Controls.SetChildIndex(this.ultraGroupBox2, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			this.pageFireLib.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonCategory)).EndInit();
			this.pageFireExplorer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonCategory2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStartButtonDir)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonPic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbButtonType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.controlHolder)).EndInit();
			this.controlHolder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dvButtons)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public override void BindControls()
		{
			// Row i of the picture combo gets image i, so rows and images are matched by position
			// and the list needs at least as many images as the combo has rows.
			for(int i=0; i < this.cmbButtonPic.Rows.Count; i++)
			{
				this.cmbButtonPic.Rows[i].Appearance.Image = this.ilGumbi.Images[i];
			}

			for(int i=0; i<=5; i++)
			{
				// ButtonXIndex holds an image index as text; table row i is taken to belong to
				// label i, so the table needs at least six rows.
				this.FindButton(i).Appearance.Image = int.Parse(this.dsSettings.LibraryButtons.Rows[i]["ButtonXIndex"].ToString());
			}

			// Selecting button 0 before the bindings are added sets activeButton and the filter
			// ("ButtonNo = 0"), so the bindings attach to that row.
			this.lblButton_Click(this.lblButton0, null);
			
			// bind combos
			this.cmbButtonPic.DataBindings.Add(new Binding("Value", this.dvButtons, "ButtonXIndex"));
			// Both category combos bind the same column, so the FireLib and FireExplorer pages
			// show and edit one shared category value.
			this.cmbButtonCategory.DataBindings.Add(new Binding("Value", this.dvButtons, "ButtonXCategoryID"));
			this.cmbButtonCategory2.DataBindings.Add(new Binding("Value", this.dvButtons, "ButtonXCategoryID"));
			this.cmbButtonType.DataBindings.Add(new Binding("Value", this.dvButtons, "ButtonXCommandType"));

			// bind text controls
			txtStartButtonDir.DataBindings.Add(new Binding("Value", this.dvButtons, "ButtonXStartDirectory"));
			ultraTextEditor1.DataBindings.Add(new Binding("Value", this.dvButtons, "FadeOutX"));
		}

		/// <summary>
		/// Maps an index to its label; any id outside 0 to 5 returns null, so callers must stay in
		/// that range.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel FindButton(int id)
		{
			switch(id)
			{
				case 0: return lblButton0;
				case 1: return lblButton1;
				case 2: return lblButton2;
				case 3: return lblButton3;
				case 4: return lblButton4;
				case 5: return lblButton5;
				default: return null;
			}
		}


		private void lblButton_Click(object sender, System.EventArgs e)
		{
			CurrencyManager cm = (CurrencyManager)this.BindingContext[this.dvButtons];
			// Commits edits for the previous button's row before the filter moves, otherwise
			// values typed for it could land on the next row or be lost.
			cm.EndCurrentEdit();
			lblButton0.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			lblButton0.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			lblButton1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			lblButton1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			lblButton2.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			lblButton2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			lblButton3.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			lblButton3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			lblButton4.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			lblButton4.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			lblButton5.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			lblButton5.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;

			Infragistics.Win.Misc.UltraLabel lbl = (Infragistics.Win.Misc.UltraLabel)sender;
			lbl.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
			lbl.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
			activeButton = (Infragistics.Win.Misc.UltraLabel)sender;
			// Takes the last character of the label's name as the button number, e.g. "lblButton3"
			// gives "3" and the filter "ButtonNo = 3"; this works only for single-digit suffixes.
			string num = activeButton.Name.Substring(activeButton.Name.Length-1,1);
			this.dvButtons.RowFilter = "ButtonNo = " + num;
		}

		private void cmbButtonType_ValueChanged(object sender, System.EventArgs e)
		{
			// The value is parsed from its text, so a null or non-numeric value throws here.
			int val = int.Parse(cmbButtonType.Value.ToString());
			this.EnableButtonFields(val);
		}

		private void cmbButtonPic_ValueChanged(object sender, System.EventArgs e)
		{
			// The selected row's hidden Value cell is an image index, shown on the active label so
			// the preview changes at once.
			this.activeButton.Appearance.Image = 
				this.cmbButtonPic.SelectedRow.Cells["Value"].Value;
		}

		private void EnableButtonFields(int item)
		{
			// Type numbers do not follow tab order: 2 opens Direktan and 3 opens FireExplorer; any
			// other value leaves the current tab in place.
			switch(item)
			{
				case 0: this.controlHolder.SelectedTab = this.controlHolder.Tabs["Prazna"]; break;
				case 1: this.controlHolder.SelectedTab = this.controlHolder.Tabs["FireLib"]; break;
				case 2: this.controlHolder.SelectedTab = this.controlHolder.Tabs["Direktan"]; break;
				case 3: this.controlHolder.SelectedTab = this.controlHolder.Tabs["FireExplorer"]; break;
				case 4: this.controlHolder.SelectedTab = this.controlHolder.Tabs["History"]; break;
			}
		}

		public override void UpdateData()
		{
			base.UpdateData ();

			// force change to push
			CurrencyManager cm = (CurrencyManager)this.BindingContext[this.dvButtons];
			// Pushes the value still being edited in a bound control into the shown row, so it is
			// saved along with the rest.
			cm.EndCurrentEdit();
		}
	}
}
