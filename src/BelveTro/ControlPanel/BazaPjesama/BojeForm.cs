/*
 * Lets the user assign song categories to six colour groups and pick a default colour for
 * categories left unassigned, as a settings page built on PanelBaseForm. BindControls gives the
 * default-colour combo its swatches, binds it to PlayItemColors.DefaultColor and loads the groups.
 * Each group is filled by turning a stored comma-separated ID string into a "|"-joined name list,
 * and each name placed in a group is removed from the unassigned list. UpdateData writes each
 * group's names back as IDs into the first PlayItemColors row. The list and the six groups share
 * state through the selection handler and the OnItemsChanged event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelveTro.ControlPanel.BazaPjesama
{
	public class BojeForm : PanelBaseForm
	{
		private System.Windows.Forms.PictureBox picColor3;
		private System.Windows.Forms.PictureBox picColor4;
		private System.Windows.Forms.PictureBox picColor2;
		private System.Windows.Forms.PictureBox picColor1;
		private System.Windows.Forms.PictureBox picColor0;
		/// <summary>
		/// Holds category names not yet assigned to any colour group. Loading adds names to it and
		/// removes them, and so does OnItemsChanged.
		/// </summary>
		private System.Windows.Forms.ListBox lstKategorije;
		/// <summary>
		/// Bound to PlayItemColors.DefaultColor; its rows get swatch images from ilColors by
		/// position.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraCombo cmbColorDefault;
		private Infragistics.Win.Misc.UltraLabel ultraLabel28;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		/// <summary>
		/// One of six colour groups; its Items string is a "|"-joined list of category names.
		/// </summary>
		private BelveTro.UI.CategoryColor categoryColor0;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private BelveTro.UI.CategoryColor categoryColor1;
		private System.Windows.Forms.Panel panel3;
		private BelveTro.UI.CategoryColor categoryColor2;
		private System.Windows.Forms.Panel panel4;
		private BelveTro.UI.CategoryColor categoryColor3;
		private System.Windows.Forms.Panel panel5;
		private BelveTro.UI.CategoryColor categoryColor4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		/// <summary>
		/// Swatch images, indexed to match the rows of cmbColorDefault.
		/// </summary>
		private System.Windows.Forms.ImageList ilColors;
		private System.Windows.Forms.Panel panel6;
		private BelveTro.UI.CategoryColor categoryColor5;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.IContainer components = null;

		public BojeForm()
		{
        	InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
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
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BojeForm));
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Colors", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			this.picColor3 = new System.Windows.Forms.PictureBox();
			this.picColor4 = new System.Windows.Forms.PictureBox();
			this.picColor2 = new System.Windows.Forms.PictureBox();
			this.picColor1 = new System.Windows.Forms.PictureBox();
			this.picColor0 = new System.Windows.Forms.PictureBox();
			this.lstKategorije = new System.Windows.Forms.ListBox();
			this.cmbColorDefault = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.ultraLabel28 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
			this.categoryColor0 = new BelveTro.UI.CategoryColor();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.categoryColor1 = new BelveTro.UI.CategoryColor();
			this.panel3 = new System.Windows.Forms.Panel();
			this.categoryColor2 = new BelveTro.UI.CategoryColor();
			this.panel4 = new System.Windows.Forms.Panel();
			this.categoryColor3 = new BelveTro.UI.CategoryColor();
			this.panel5 = new System.Windows.Forms.Panel();
			this.categoryColor4 = new BelveTro.UI.CategoryColor();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ilColors = new System.Windows.Forms.ImageList(this.components);
			this.panel6 = new System.Windows.Forms.Panel();
			this.categoryColor5 = new BelveTro.UI.CategoryColor();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbColorDefault)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel6.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			appearance11.BackColor = System.Drawing.Color.White;
			this.ultraGroupBox1.ContentAreaAppearance = appearance11;
			this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
			this.ultraGroupBox1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
			this.ultraGroupBox1.Location = new System.Drawing.Point(4, 416);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(616, 120);
			// 
			// picColor3
			// 
			this.picColor3.Image = ((System.Drawing.Image)(resources.GetObject("picColor3.Image")));
			this.picColor3.Location = new System.Drawing.Point(4, 4);
			this.picColor3.Name = "picColor3";
			this.picColor3.Size = new System.Drawing.Size(29, 21);
			this.picColor3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picColor3.TabIndex = 67;
			this.picColor3.TabStop = false;
			// 
			// picColor4
			// 
			this.picColor4.Image = ((System.Drawing.Image)(resources.GetObject("picColor4.Image")));
			this.picColor4.Location = new System.Drawing.Point(4, 4);
			this.picColor4.Name = "picColor4";
			this.picColor4.Size = new System.Drawing.Size(29, 21);
			this.picColor4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picColor4.TabIndex = 68;
			this.picColor4.TabStop = false;
			// 
			// picColor2
			// 
			this.picColor2.Image = ((System.Drawing.Image)(resources.GetObject("picColor2.Image")));
			this.picColor2.Location = new System.Drawing.Point(4, 4);
			this.picColor2.Name = "picColor2";
			this.picColor2.Size = new System.Drawing.Size(29, 21);
			this.picColor2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picColor2.TabIndex = 66;
			this.picColor2.TabStop = false;
			// 
			// picColor1
			// 
			this.picColor1.Image = ((System.Drawing.Image)(resources.GetObject("picColor1.Image")));
			this.picColor1.Location = new System.Drawing.Point(4, 4);
			this.picColor1.Name = "picColor1";
			this.picColor1.Size = new System.Drawing.Size(29, 21);
			this.picColor1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picColor1.TabIndex = 65;
			this.picColor1.TabStop = false;
			// 
			// picColor0
			// 
			this.picColor0.Image = ((System.Drawing.Image)(resources.GetObject("picColor0.Image")));
			this.picColor0.Location = new System.Drawing.Point(4, 4);
			this.picColor0.Name = "picColor0";
			this.picColor0.Size = new System.Drawing.Size(29, 21);
			this.picColor0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picColor0.TabIndex = 64;
			this.picColor0.TabStop = false;
			// 
			// lstKategorije
			// 
			this.lstKategorije.AllowDrop = true;
			this.lstKategorije.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstKategorije.Location = new System.Drawing.Point(12, 68);
			this.lstKategorije.Name = "lstKategorije";
			this.lstKategorije.Size = new System.Drawing.Size(132, 236);
			this.lstKategorije.TabIndex = 69;
			this.lstKategorije.SelectedIndexChanged += new System.EventHandler(this.lstKategorije_SelectedIndexChanged);
			// 
			// cmbColorDefault
			// 
			appearance12.TextHAlign = Infragistics.Win.HAlign.Left;
			this.cmbColorDefault.Appearance = appearance12;
			this.cmbColorDefault.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cmbColorDefault.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbColorDefault.DataMember = "Colors";
			this.cmbColorDefault.DataSource = this.dsValues;
			this.cmbColorDefault.DisplayLayout.AutoFitColumns = true;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn1.Width = 38;
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Width = 113;
			ultraGridBand1.AddButtonCaption = "BufferSize";
			ultraGridBand1.Columns.AddRange(new object[] {
															 ultraGridColumn1,
															 ultraGridColumn2});
			ultraGridBand1.ColHeadersVisible = false;
			appearance13.BorderColor = System.Drawing.Color.DarkGray;
			ultraGridBand1.Override.RowAppearance = appearance13;
			this.cmbColorDefault.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.cmbColorDefault.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cmbColorDefault.DisplayMember = "Text";
			this.cmbColorDefault.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.formatPainter.SetFormatType(this.cmbColorDefault, "SimpleCombo");
			this.cmbColorDefault.Location = new System.Drawing.Point(12, 360);
			this.cmbColorDefault.Name = "cmbColorDefault";
			this.cmbColorDefault.Size = new System.Drawing.Size(132, 21);
			this.cmbColorDefault.TabIndex = 63;
			this.cmbColorDefault.Tag = "61";
			this.cmbColorDefault.ValueMember = "Value";
			// 
			// ultraLabel28
			// 
			appearance14.ForeColor = System.Drawing.Color.FromArgb(35, 56, 95);
			appearance14.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel28.Appearance = appearance14;
			this.ultraLabel28.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel28.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel28.Location = new System.Drawing.Point(12, 312);
			this.ultraLabel28.Name = "ultraLabel28";
			this.ultraLabel28.Size = new System.Drawing.Size(116, 48);
			this.ultraLabel28.TabIndex = 62;
			this.ultraLabel28.Text = "Boja za nedodijeljene kategorije";
			// 
			// ultraLabel11
			// 
			appearance15.ForeColor = System.Drawing.Color.FromArgb(35, 56, 95);
			appearance15.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel11.Appearance = appearance15;
			this.ultraLabel11.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel11.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel11.Location = new System.Drawing.Point(12, 44);
			this.ultraLabel11.Name = "ultraLabel11";
			this.ultraLabel11.Size = new System.Drawing.Size(104, 21);
			this.ultraLabel11.TabIndex = 70;
			this.ultraLabel11.Text = "Kategorije";
			// 
			// categoryColor0
			// 
			this.categoryColor0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.categoryColor0.BackColor = System.Drawing.Color.White;
			this.categoryColor0.Item = "";
			this.categoryColor0.Items = "";
			this.categoryColor0.Location = new System.Drawing.Point(0, 28);
			this.categoryColor0.Name = "categoryColor0";
			this.categoryColor0.Size = new System.Drawing.Size(132, 148);
			this.categoryColor0.TabIndex = 71;
			this.categoryColor0.OnItemsChanged += new BelveTro.UI.CategoryColor.ItemsChanged(this.categoryColor_OnItemsChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.categoryColor0);
			this.panel1.Controls.Add(this.picColor0);
			this.panel1.Location = new System.Drawing.Point(152, 44);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(136, 180);
			this.panel1.TabIndex = 76;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.categoryColor1);
			this.panel2.Controls.Add(this.picColor1);
			this.panel2.Location = new System.Drawing.Point(296, 44);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(136, 180);
			this.panel2.TabIndex = 77;
			// 
			// categoryColor1
			// 
			this.categoryColor1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.categoryColor1.BackColor = System.Drawing.Color.White;
			this.categoryColor1.Item = "";
			this.categoryColor1.Items = "";
			this.categoryColor1.Location = new System.Drawing.Point(0, 28);
			this.categoryColor1.Name = "categoryColor1";
			this.categoryColor1.Size = new System.Drawing.Size(132, 148);
			this.categoryColor1.TabIndex = 71;
			this.categoryColor1.OnItemsChanged += new BelveTro.UI.CategoryColor.ItemsChanged(this.categoryColor_OnItemsChanged);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.categoryColor2);
			this.panel3.Controls.Add(this.picColor2);
			this.panel3.Location = new System.Drawing.Point(440, 44);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(136, 180);
			this.panel3.TabIndex = 78;
			// 
			// categoryColor2
			// 
			this.categoryColor2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.categoryColor2.BackColor = System.Drawing.Color.White;
			this.categoryColor2.Item = "";
			this.categoryColor2.Items = "";
			this.categoryColor2.Location = new System.Drawing.Point(0, 28);
			this.categoryColor2.Name = "categoryColor2";
			this.categoryColor2.Size = new System.Drawing.Size(132, 148);
			this.categoryColor2.TabIndex = 71;
			this.categoryColor2.OnItemsChanged += new BelveTro.UI.CategoryColor.ItemsChanged(this.categoryColor_OnItemsChanged);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.categoryColor3);
			this.panel4.Controls.Add(this.picColor3);
			this.panel4.Location = new System.Drawing.Point(152, 232);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(136, 180);
			this.panel4.TabIndex = 79;
			// 
			// categoryColor3
			// 
			this.categoryColor3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.categoryColor3.BackColor = System.Drawing.Color.White;
			this.categoryColor3.Item = "";
			this.categoryColor3.Items = "";
			this.categoryColor3.Location = new System.Drawing.Point(0, 28);
			this.categoryColor3.Name = "categoryColor3";
			this.categoryColor3.Size = new System.Drawing.Size(132, 148);
			this.categoryColor3.TabIndex = 71;
			this.categoryColor3.OnItemsChanged += new BelveTro.UI.CategoryColor.ItemsChanged(this.categoryColor_OnItemsChanged);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.White;
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel5.Controls.Add(this.categoryColor4);
			this.panel5.Controls.Add(this.picColor4);
			this.panel5.Location = new System.Drawing.Point(296, 232);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(136, 180);
			this.panel5.TabIndex = 80;
			// 
			// categoryColor4
			// 
			this.categoryColor4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.categoryColor4.BackColor = System.Drawing.Color.White;
			this.categoryColor4.Item = "";
			this.categoryColor4.Items = "";
			this.categoryColor4.Location = new System.Drawing.Point(0, 28);
			this.categoryColor4.Name = "categoryColor4";
			this.categoryColor4.Size = new System.Drawing.Size(132, 148);
			this.categoryColor4.TabIndex = 71;
			this.categoryColor4.OnItemsChanged += new BelveTro.UI.CategoryColor.ItemsChanged(this.categoryColor_OnItemsChanged);
			// 
			// ultraLabel1
			// 
			appearance16.ForeColor = System.Drawing.Color.FromArgb(35, 56, 95);
			this.ultraLabel1.Appearance = appearance16;
			this.ultraLabel1.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel1.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel1.Location = new System.Drawing.Point(8, 32);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(592, 32);
			this.ultraLabel1.TabIndex = 3;
			this.ultraLabel1.Text = "Kategorije iz baze podataka pjesama i ostalih audio zapisa možete prikazati na pl" +
				"aylisti na različite načine.";
			// 
			// ultraLabel2
			// 
			appearance17.ForeColor = System.Drawing.Color.FromArgb(35, 56, 95);
			this.ultraLabel2.Appearance = appearance17;
			this.ultraLabel2.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel2.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel2.Location = new System.Drawing.Point(8, 64);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(592, 20);
			this.ultraLabel2.TabIndex = 4;
			this.ultraLabel2.Text = "Odaberite boju prikaza raznih zapisa na ovom ekranu.";
			// 
			// ultraLabel3
			// 
			appearance18.ForeColor = System.Drawing.Color.FromArgb(35, 56, 95);
			this.ultraLabel3.Appearance = appearance18;
			this.ultraLabel3.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel3.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel3.Location = new System.Drawing.Point(8, 84);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(592, 32);
			this.ultraLabel3.TabIndex = 5;
			this.ultraLabel3.Text = "Kategorije koje niste dodijelili nijednoj boji imati će boju koju odaberete u ned" +
				"odijeljenim kategorijama.";
			// 
			// ilColors
			// 
			this.ilColors.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.ilColors.ImageSize = new System.Drawing.Size(29, 21);
			this.ilColors.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilColors.ImageStream")));
			this.ilColors.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.White;
			this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel6.Controls.Add(this.categoryColor5);
			this.panel6.Controls.Add(this.pictureBox1);
			this.panel6.Location = new System.Drawing.Point(440, 232);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(136, 180);
			this.panel6.TabIndex = 81;
			// 
			// categoryColor5
			// 
			this.categoryColor5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.categoryColor5.BackColor = System.Drawing.Color.White;
			this.categoryColor5.Item = "";
			this.categoryColor5.Items = "";
			this.categoryColor5.Location = new System.Drawing.Point(0, 28);
			this.categoryColor5.Name = "categoryColor5";
			this.categoryColor5.Size = new System.Drawing.Size(132, 148);
			this.categoryColor5.TabIndex = 71;
			this.categoryColor5.OnItemsChanged += new BelveTro.UI.CategoryColor.ItemsChanged(this.categoryColor_OnItemsChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(4, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(29, 21);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 67;
			this.pictureBox1.TabStop = false;
			// 
			// BojeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 544);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lstKategorije);
			this.Controls.Add(this.cmbColorDefault);
			this.Controls.Add(this.ultraLabel28);
			this.Controls.Add(this.ultraLabel11);
			this.Name = "BojeForm";
			this.Text = "Baza pjesama - Boje na playlisti";
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			this.Controls.SetChildIndex(this.ultraLabel11, 0);
			this.Controls.SetChildIndex(this.ultraLabel28, 0);
			this.Controls.SetChildIndex(this.cmbColorDefault, 0);
			this.Controls.SetChildIndex(this.lstKategorije, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.panel2, 0);
			this.Controls.SetChildIndex(this.panel3, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.panel5, 0);
			this.Controls.SetChildIndex(this.panel6, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbColorDefault)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Bind/Update Data
		public override void BindControls()
		{

			// Row i gets image i, so ilColors must hold at least as many images as the combo has
			// rows, in the same order.
			for ( int i=0; i<this.cmbColorDefault.Rows.Count; i++ )
			{
				this.cmbColorDefault.Rows[i].Appearance.Image = this.ilColors.Images[i];
			}

			this.cmbColorDefault.DataBindings.Add(new Binding("Value", this.dsSettings,"PlayItemColors.DefaultColor"));
			// Runs after the binding so the groups are loaded from the current settings row.
			this.LoadColorCategories();

		}

		public override void UpdateData()
		{
			base.UpdateData ();
			// Base update runs first, then the group names are stored back as ID strings in
			// PlayItemColors row 0.
			this.GetColorCategories();
		}
		#endregion

		#region ListBox Events
		private void lstKategorije_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string item="";
			// With no selection, every group gets an empty Item.
			if ( this.lstKategorije.SelectedItem!=null )
				item = this.lstKategorije.SelectedItem.ToString();

			this.categoryColor0.Item = item;
			this.categoryColor1.Item = item;
			this.categoryColor2.Item = item;
			this.categoryColor3.Item = item;
			this.categoryColor4.Item = item;
			this.categoryColor5.Item = item;

   	   }
		#endregion

		#region ColorCategory Events
		private void categoryColor_OnItemsChanged(string item, BelveTro.UI.CategoryColor.Action action)
		{
			// CategoryRemoved takes the name out of the unassigned list; any other action puts it
			// back in.
			if ( action == BelveTro.UI.CategoryColor.Action.CategoryRemoved )
			{
				this.lstKategorije.Items.Remove ( item );
			}
			else
			{
				// vrati u listu
				this.lstKategorije.Items.Add ( item );
			}
		}
		#endregion

		#region Helper Methods


		#region data   SetData/GetData
		private void LoadColorCategories()
		{
			// dodaj kategorije
			foreach ( dsValues.ButtonCategoryRow row in this.dsValues.ButtonCategory.Rows)
			{
				// Only rows with Value above zero become selectable categories.
				if ( row.Value > 0 )
					this.lstKategorije.Items.Add ( row.Text );
			}

			// Assumes PlayItemColors has at least one row; each ColorNIndex column feeds the
			// matching group.
			this.categoryColor0.Items = this.GetCategoryItems ( ((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color0Index );
			this.categoryColor1.Items = this.GetCategoryItems ( ((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color1Index );
			this.categoryColor2.Items = this.GetCategoryItems ( ((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color2Index );
			this.categoryColor3.Items = this.GetCategoryItems ( ((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color3Index );
			this.categoryColor4.Items = this.GetCategoryItems ( ((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color4Index );
			this.categoryColor5.Items = this.GetCategoryItems ( ((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color5Index );
		}

		private void GetColorCategories()
		{
			((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color0Index = this.GetColorCategoryIDs ( this.categoryColor0.Items );
			((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color1Index = this.GetColorCategoryIDs ( this.categoryColor1.Items );
			((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color2Index = this.GetColorCategoryIDs ( this.categoryColor2.Items );
			((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color3Index = this.GetColorCategoryIDs ( this.categoryColor3.Items );
			((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color4Index = this.GetColorCategoryIDs ( this.categoryColor4.Items );	
			((dsSettings.PlayItemColorsRow)this.dsSettings.PlayItemColors.Rows[0]).Color5Index = this.GetColorCategoryIDs ( this.categoryColor5.Items );
		}
		#endregion


		#region get category items
		/// <summary>
		/// Turns comma-separated IDs into "|"-joined names and removes each name from the
		/// unassigned list. For example "3,,7" skips the empty piece and gives "NameOf3|NameOf7". A
		/// null string or a non-numeric piece makes the catch return "".
		/// </summary>
		private string GetCategoryItems( string data )
		{
			string item="";
			string result="";
				
			try
			{
				foreach ( string i in data.Split(',') )
				{
					if ( i!="" )
					{
						item = GetCategoryByID ( int.Parse(i) );

						if (result.Length==0 )
							result += item;
						else
							result += "|" + item;

						// makni ga iz liste
						this.lstKategorije.Items.Remove ( item );
					}
				}
			}
			catch
			{
				// Names already removed from the list before the exception stay removed.
				return "";
			}

			return result;
		}
		#endregion
		#region get category by id
		/// <summary>
		/// Returns the Text of the first row whose Value matches. If no row matches, it returns a
		/// fixed placeholder text instead.
		/// </summary>
		private string GetCategoryByID ( int id )
		{
			foreach ( dsValues.ButtonCategoryRow row in this.dsValues.ButtonCategory.Rows)
			{
				if ( row.Value == id )
					return row.Text;
			}

			return "Kategorija ne postoji";
		}
		#endregion

		#region get color category IDs
		/// <summary>
		/// Reverses GetCategoryItems: for example "Pop|Rock" becomes "2,5" if those rows have
		/// Values 2 and 5. Empty pieces are skipped, and an empty input gives "".
		/// </summary>
		private string GetColorCategoryIDs ( string data )
		{
			string[] vals = data.Split('|');
			string ret ="";

			foreach ( string collection in vals )
			{
				if ( collection!="" )
                    ret +=  (ret.Length!=0?",":"") + GetCategoryIDByName ( collection ).ToString();
			}

			return ret;
		}
		#endregion
		#region get category id based on name
		/// <summary>
		/// First row with matching Text wins; an unmatched name, such as the placeholder text,
		/// yields 0.
		/// </summary>
		private int GetCategoryIDByName( string category )
		{
			foreach ( dsValues.ButtonCategoryRow row in this.dsValues.ButtonCategory.Rows)
			{
				if ( row.Text == category )
					return row.Value;
			}

			return 0;
		}
		#endregion
		#endregion

	}

}
