/*
 * Edits a list of directory pairs in the ReplaceDirPairs table of dsSettings, each pairing a
 * directory as stored in the database with a replacement directory. BindControls takes the table's
 * CurrencyManager and binds the two text editors to the current row, so the grid and the editors
 * share one position. Add appends an empty row and moves to it, and Remove deletes the current row
 * after a Yes/No prompt. The editors are disabled when no row is current and enabled again when
 * one is selected. Load reads cmReplaceDirPairs, which only BindControls assigns.
 */
namespace BelveTro.ControlPanel.Datoteke
{
	#region Using Directives

	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Microsoft.DirectX.DirectSound;
	using Microsoft.Win32;
	
	using Infragistics.Win;
	using Infragistics.Win.UltraWinExplorerBar;
	using Infragistics.Win.UltraWinTabControl;


	#endregion

	public class ZamjenaDirektorijaForm : PanelBaseForm 
	{
		#region Controls Declaration

			private Infragistics.Win.Misc.UltraButton btnAdd;
			private Infragistics.Win.Misc.UltraButton btnRemove;
			private Infragistics.Win.UltraWinGrid.UltraGrid grdParovi;
			private Infragistics.Win.UltraWinEditors.UltraTextEditor txtReplaceInDB;
			private Infragistics.Win.UltraWinEditors.UltraTextEditor txtReplaceWith;
			private Infragistics.Win.Misc.UltraLabel ultraLabel30;
			private Infragistics.Win.Misc.UltraLabel ultraLabel29;
			private Infragistics.Win.Misc.UltraLabel ultraLabel4;
			private Infragistics.Win.Misc.UltraLabel ultraLabel1;
			private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		
			/// <summary>
			/// Assigned in BindControls; its Position is the row that the add, remove and load
			/// handlers act on.
			/// </summary>
			private CurrencyManager cmReplaceDirPairs;
		#endregion

		#region Other Members

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructor

		public ZamjenaDirektorijaForm()
		{
			InitializeComponent();
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinGrid.UltraGridBand band1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ReplaceDirPairs", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OriginalDir");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReplacementDir");
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			this.btnAdd = new Infragistics.Win.Misc.UltraButton();
			this.btnRemove = new Infragistics.Win.Misc.UltraButton();
			this.grdParovi = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.txtReplaceInDB = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtReplaceWith = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel30 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel29 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdParovi)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtReplaceInDB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtReplaceWith)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			appearance47.BackColor = System.Drawing.Color.White;
			this.ultraGroupBox1.ContentAreaAppearance = appearance47;
			this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
			this.ultraGroupBox1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeft;
			this.ultraGroupBox1.Location = new System.Drawing.Point(4, 392);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(616, 144);
			// 
			// btnAdd
			// 
			this.btnAdd.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.formatPainter.SetFormatType(this.btnAdd, "CommandButton");
			this.btnAdd.Location = new System.Drawing.Point(12, 36);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 24);
			this.btnAdd.TabIndex = 31;
			this.btnAdd.Tag = "43";
			this.btnAdd.Text = "Dodaj";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.formatPainter.SetFormatType(this.btnRemove, "CommandButton");
			this.btnRemove.Location = new System.Drawing.Point(92, 36);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(75, 24);
			this.btnRemove.TabIndex = 32;
			this.btnRemove.Tag = "44";
			this.btnRemove.Text = "Obriši";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// grdParovi
			// 
			this.grdParovi.Cursor = System.Windows.Forms.Cursors.Default;
			this.grdParovi.DataMember = "ReplaceDirPairs";
			this.grdParovi.DataSource = this.dsSettings;
			appearance23.BackColor = System.Drawing.Color.White;
			appearance23.BorderColor = System.Drawing.Color.DarkGray;
			this.grdParovi.DisplayLayout.Appearance = appearance23;
			this.grdParovi.DisplayLayout.AutoFitColumns = true;
			band1.AddButtonCaption = "RadioPlaylist";
			ultraGridColumn1.Header.Caption = "Direktorij u bazi...";
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn2.Header.Caption = "...zamijeni sa";
			ultraGridColumn2.Header.VisiblePosition = 1;
			band1.Columns.AddRange(new object[] {
													ultraGridColumn1,
													ultraGridColumn2});
			band1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			band1.UseRowLayout = true;
			this.grdParovi.DisplayLayout.BandsSerializer.Add(band1);
			this.grdParovi.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.grdParovi.DisplayLayout.MaxRowScrollRegions = 1;
			this.grdParovi.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.grdParovi.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.grdParovi.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.grdParovi.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.grdParovi.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			appearance7.BackColor = System.Drawing.Color.White;
			appearance7.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grdParovi.DisplayLayout.Override.HeaderAppearance = appearance7;
			this.grdParovi.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
			appearance26.BackColor = System.Drawing.Color.White;
			appearance26.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.grdParovi.DisplayLayout.Override.RowAppearance = appearance26;
			this.grdParovi.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.grdParovi.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			this.grdParovi.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdParovi.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdParovi.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.grdParovi.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Deferred;
			this.grdParovi.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.grdParovi.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.grdParovi.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.grdParovi.Location = new System.Drawing.Point(12, 68);
			this.grdParovi.Name = "grdParovi";
			this.grdParovi.Size = new System.Drawing.Size(600, 216);
			this.grdParovi.SupportThemes = false;
			this.grdParovi.TabIndex = 30;
			this.grdParovi.Tag = "45";
			this.grdParovi.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.grdParovi_AfterSelectChange);
			// 
			// txtReplaceInDB
			// 
			appearance3.BackColor = System.Drawing.Color.White;
			this.txtReplaceInDB.Appearance = appearance3;
			this.txtReplaceInDB.BackColor = System.Drawing.Color.White;
			this.formatPainter.SetFormatType(this.txtReplaceInDB, "DirectoryPicker");
			this.txtReplaceInDB.Location = new System.Drawing.Point(12, 308);
			this.txtReplaceInDB.Name = "txtReplaceInDB";
			this.txtReplaceInDB.Size = new System.Drawing.Size(600, 21);
			this.txtReplaceInDB.TabIndex = 27;
			this.txtReplaceInDB.Tag = "41";
			// 
			// txtReplaceWith
			// 
			appearance20.BackColor = System.Drawing.Color.White;
			this.txtReplaceWith.Appearance = appearance20;
			this.txtReplaceWith.BackColor = System.Drawing.Color.White;
			this.formatPainter.SetFormatType(this.txtReplaceWith, "DirectoryPicker");
			this.txtReplaceWith.Location = new System.Drawing.Point(12, 356);
			this.txtReplaceWith.Name = "txtReplaceWith";
			this.txtReplaceWith.Size = new System.Drawing.Size(600, 21);
			this.txtReplaceWith.TabIndex = 26;
			this.txtReplaceWith.Tag = "42";
			// 
			// ultraLabel30
			// 
			appearance16.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			appearance16.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel30.Appearance = appearance16;
			this.ultraLabel30.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel30.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel30.Location = new System.Drawing.Point(12, 336);
			this.ultraLabel30.Name = "ultraLabel30";
			this.ultraLabel30.Size = new System.Drawing.Size(96, 21);
			this.ultraLabel30.TabIndex = 29;
			this.ultraLabel30.Text = "...zamijeni sa";
			// 
			// ultraLabel29
			// 
			appearance24.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			appearance24.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel29.Appearance = appearance24;
			this.ultraLabel29.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel29.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel29.Location = new System.Drawing.Point(12, 288);
			this.ultraLabel29.Name = "ultraLabel29";
			this.ultraLabel29.Size = new System.Drawing.Size(96, 21);
			this.ultraLabel29.TabIndex = 28;
			this.ultraLabel29.Text = "U bazi...";
			// 
			// ultraLabel4
			// 
			appearance29.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.ultraLabel4.Appearance = appearance29;
			this.ultraLabel4.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel4.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel4.Location = new System.Drawing.Point(8, 32);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(596, 32);
			this.ultraLabel4.TabIndex = 4;
			this.ultraLabel4.Text = "Poznato je da BelveTro u bazi podataka drži lokaciju audio datoteka takvom da se " +
				"one mogu čitati sa bilo kojeg računala u mreži, dakle ima mrežne putanje tipa \\\\" +
				"server\\share\\direktorij\\pjesma.mp3";
			// 
			// ultraLabel1
			// 
			appearance1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.ultraLabel1.Appearance = appearance1;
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
			appearance2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.ultraLabel2.Appearance = appearance2;
			this.ultraLabel2.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel2.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ultraLabel2.Location = new System.Drawing.Point(8, 104);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(596, 32);
			this.ultraLabel2.TabIndex = 6;
			this.ultraLabel2.Text = "U lijevu kolonu upisujete originalni direktorij, kako je upisan u bazu podataka, " +
				"a u desnu kolonu kako se taj direktorij može vidjeti sa BelveTro računala.";
			// 
			// ZamjenaDirektorijaForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 544);
			this.Controls.Add(this.txtReplaceInDB);
			this.Controls.Add(this.txtReplaceWith);
			this.Controls.Add(this.ultraLabel30);
			this.Controls.Add(this.ultraLabel29);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.grdParovi);
			this.Name = "ZamjenaDirektorijaForm";
			this.Text = "Datoteke - Zamjena direktorija";
			this.Load += new System.EventHandler(this.ZamjenaDirektorijaForm_Load);
			this.Controls.SetChildIndex(this.grdParovi, 0);
			this.Controls.SetChildIndex(this.btnRemove, 0);
			this.Controls.SetChildIndex(this.btnAdd, 0);
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			this.Controls.SetChildIndex(this.ultraLabel29, 0);
			this.Controls.SetChildIndex(this.ultraLabel30, 0);
			this.Controls.SetChildIndex(this.txtReplaceWith, 0);
			this.Controls.SetChildIndex(this.txtReplaceInDB, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdParovi)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtReplaceInDB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtReplaceWith)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Base class method overrides

		public override void BindControls()
		{
			// Uses the same source and member as grdParovi's DataSource and DataMember, so this
			// manager's position is the grid's current row.
			this.cmReplaceDirPairs = (CurrencyManager)this.BindingContext[this.dsSettings, "ReplaceDirPairs"];

			// The "ReplaceDirPairs.OriginalDir" path follows the manager above, so typing here
			// edits the current row.
			this.txtReplaceInDB.DataBindings.Add(new Binding("Text", this.dsSettings, "ReplaceDirPairs.OriginalDir"));
			this.txtReplaceWith.DataBindings.Add(new Binding("Text", this.dsSettings, "ReplaceDirPairs.ReplacementDir"));
		}

		#endregion

		#region Events

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Snimimo aktualni red
            this.cmReplaceDirPairs.EndCurrentEdit();

            // Uzimamo novi datarow, dodajemo ga i pozicioniramo na njega
            dsSettings.ReplaceDirPairsRow newRow = this.dsSettings.ReplaceDirPairs.NewReplaceDirPairsRow();
            this.dsSettings.ReplaceDirPairs.Rows.Add(newRow);
            // The new row is added last, so Count - 1 is its index; with 3 existing rows the count
            // becomes 4 and the position 3.
            this.cmReplaceDirPairs.Position = this.dsSettings.ReplaceDirPairs.Count - 1;

            // Osiguramo da je sve u grid-u azurirano
            this.cmReplaceDirPairs.Refresh();
            // Postavljamo aktivni row u UltraGridu na aktivnu poziciju u CurrencyManager-u. 
            grdParovi.ActiveRow = grdParovi.Rows[grdParovi.Rows.Count - 1];
            grdParovi.ActiveRow.Selected = true;

            // Needed because Remove, or Load on an empty table, leaves both editors disabled.
            this.txtReplaceInDB.Enabled = true;
            this.txtReplaceWith.Enabled = true;
        }

		private void btnRemove_Click(object sender, EventArgs e)
		{
            // The Count check comes first, so an empty list shows no prompt and RemoveAt is never
            // called.
            if (this.cmReplaceDirPairs.Count > 0
                && MessageBox.Show("Želite li obrisati stavku u zamjeni direktorija?",
                "Obrisati", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
                this.cmReplaceDirPairs.RemoveAt(this.cmReplaceDirPairs.Position);
                // Once the row is gone, the editors stay disabled until the grid's selection
                // changes or Add runs.
                this.txtReplaceInDB.Enabled = false;
                this.txtReplaceWith.Enabled = false;
			}
		}

        private void ZamjenaDirektorijaForm_Load(object sender, EventArgs e)
        {
            // Selects the first row when rows exist; otherwise disables the editors, since there
            // is no row to bind them to.
            if (cmReplaceDirPairs.Count > 0)
            {
                // Postavljamo aktivni row u UltraGridu na prvi red.
                grdParovi.ActiveRow = grdParovi.Rows[0];
                grdParovi.ActiveRow.Selected = true;
            }
            else
            {
                this.txtReplaceInDB.Enabled = false;
                this.txtReplaceWith.Enabled = false;
            }
        }

        private void grdParovi_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            // Runs on any selection change, so choosing a row enables the editors again after a
            // removal.
            this.txtReplaceInDB.Enabled = true;
            this.txtReplaceWith.Enabled = true;
        }

		#endregion

	}
}
