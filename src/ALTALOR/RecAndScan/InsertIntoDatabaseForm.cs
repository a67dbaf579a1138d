using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace ALTALOR.RecAndScan
{
	public class InsertIntoDatabaseForm : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinGrid.UltraGrid gridDirectories;
		private System.Windows.Forms.Button buttAdd;
		private System.Windows.Forms.Button buttEdit;
		private System.Windows.Forms.Button buttErase;
		private System.Windows.Forms.Button buttScan;
		private System.Windows.Forms.Button buttCheckDB;
		private System.Windows.Forms.ContextMenu contextMenuInsertIntoDatabase;
		private System.Windows.Forms.MenuItem menuItemAdd;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemErase;
		private System.Windows.Forms.MenuItem menuItemScan;
		private DataSetDirectories dataSetDirectories;
		private System.Windows.Forms.MenuItem menuItemScanAll;
		private System.Windows.Forms.Button buttScanAll;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public InsertIntoDatabaseForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The dataset and grid are created in InitializeComponent, so they must exist before
			// they are filled here.
			FillDataset();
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
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("AllDirectories", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DirectoryID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Kategorija");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DirectoryName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Recursive");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LastScanDate");
			this.dataSetDirectories = new ALTALOR.RecAndScan.DataSetDirectories();
			this.gridDirectories = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.contextMenuInsertIntoDatabase = new System.Windows.Forms.ContextMenu();
			this.menuItemAdd = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemErase = new System.Windows.Forms.MenuItem();
			this.menuItemScan = new System.Windows.Forms.MenuItem();
			this.menuItemScanAll = new System.Windows.Forms.MenuItem();
			this.buttAdd = new System.Windows.Forms.Button();
			this.buttEdit = new System.Windows.Forms.Button();
			this.buttErase = new System.Windows.Forms.Button();
			this.buttScan = new System.Windows.Forms.Button();
			this.buttCheckDB = new System.Windows.Forms.Button();
			this.buttScanAll = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataSetDirectories)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridDirectories)).BeginInit();
			this.SuspendLayout();
			// 
			// dataSetDirectories
			// 
			this.dataSetDirectories.DataSetName = "DataSetDirectories";
			this.dataSetDirectories.Locale = new System.Globalization.CultureInfo("hr-HR");
			// 
			// gridDirectories
			// 
			this.gridDirectories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.gridDirectories.ContextMenu = this.contextMenuInsertIntoDatabase;
			this.gridDirectories.Cursor = System.Windows.Forms.Cursors.Default;
			this.gridDirectories.DataMember = "AllDirectories";
			this.gridDirectories.DataSource = this.dataSetDirectories;
			this.gridDirectories.DisplayLayout.AutoFitColumns = true;
			ultraGridBand1.AddButtonCaption = "DIRECTORIES";
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Width = 125;
			ultraGridColumn3.Header.Caption = "Mapa";
			ultraGridColumn3.Header.VisiblePosition = 2;
			ultraGridColumn3.Width = 382;
			ultraGridColumn10.Header.Caption = "Rekurzivno";
			ultraGridColumn10.Header.VisiblePosition = 3;
			ultraGridColumn10.Width = 71;
			ultraGridColumn11.Header.Caption = "Datum posljednjeg skeniranja";
			ultraGridColumn11.Header.VisiblePosition = 4;
			ultraGridColumn11.Width = 172;
			ultraGridBand1.Columns.AddRange(new object[] {
															 ultraGridColumn1,
															 ultraGridColumn2,
															 ultraGridColumn3,
															 ultraGridColumn10,
															 ultraGridColumn11});
			this.gridDirectories.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.gridDirectories.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.gridDirectories.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.gridDirectories.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.gridDirectories.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.gridDirectories.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.gridDirectories.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.gridDirectories.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.gridDirectories.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
			this.gridDirectories.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.gridDirectories.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.gridDirectories.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.gridDirectories.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			appearance1.BackColor = System.Drawing.Color.Blue;
			appearance1.BackColor2 = System.Drawing.Color.Blue;
			this.gridDirectories.DisplayLayout.Override.SelectedRowAppearance = appearance1;
			this.gridDirectories.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.gridDirectories.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.gridDirectories.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.gridDirectories.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.gridDirectories.Location = new System.Drawing.Point(8, 40);
			this.gridDirectories.Name = "gridDirectories";
			this.gridDirectories.Size = new System.Drawing.Size(752, 409);
			this.gridDirectories.TabIndex = 0;
			this.gridDirectories.DoubleClick += new System.EventHandler(this.gridDirectories_DoubleClick);
			this.gridDirectories.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gridDirectories_AfterSelectChange);
			this.gridDirectories.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridDirectories_MouseDown);
			this.gridDirectories.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridDirectories_KeyUp);
			// 
			// contextMenuInsertIntoDatabase
			// 
			this.contextMenuInsertIntoDatabase.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										  this.menuItemAdd,
																										  this.menuItemEdit,
																										  this.menuItemErase,
																										  this.menuItemScan,
																										  this.menuItemScanAll});
			// 
			// menuItemAdd
			// 
			this.menuItemAdd.Index = 0;
			this.menuItemAdd.Text = "Dodaj";
			this.menuItemAdd.Click += new System.EventHandler(this.menuItemAdd_Click);
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Enabled = false;
			this.menuItemEdit.Index = 1;
			this.menuItemEdit.Text = "Izmjeni";
			this.menuItemEdit.Click += new System.EventHandler(this.menuItemEdit_Click);
			// 
			// menuItemErase
			// 
			this.menuItemErase.Enabled = false;
			this.menuItemErase.Index = 2;
			this.menuItemErase.Text = "Obrisi";
			this.menuItemErase.Click += new System.EventHandler(this.menuItemErase_Click);
			// 
			// menuItemScan
			// 
			this.menuItemScan.DefaultItem = true;
			this.menuItemScan.Enabled = false;
			this.menuItemScan.Index = 3;
			this.menuItemScan.Text = "Skeniraj";
			this.menuItemScan.Click += new System.EventHandler(this.menuItemScan_Click);
			// 
			// menuItemScanAll
			// 
			this.menuItemScanAll.Enabled = false;
			this.menuItemScanAll.Index = 4;
			this.menuItemScanAll.Text = "Skeniraj sve";
			this.menuItemScanAll.Click += new System.EventHandler(this.menuItemScanAll_Click);
			// 
			// buttAdd
			// 
			this.buttAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttAdd.Location = new System.Drawing.Point(8, 8);
			this.buttAdd.Name = "buttAdd";
			this.buttAdd.Size = new System.Drawing.Size(104, 23);
			this.buttAdd.TabIndex = 8;
			this.buttAdd.Text = "Dodaj mapu";
			this.buttAdd.Click += new System.EventHandler(this.buttAdd_Click);
			// 
			// buttEdit
			// 
			this.buttEdit.Enabled = false;
			this.buttEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.buttEdit.Location = new System.Drawing.Point(120, 8);
			this.buttEdit.Name = "buttEdit";
			this.buttEdit.Size = new System.Drawing.Size(120, 23);
			this.buttEdit.TabIndex = 9;
			this.buttEdit.Text = "Izmijeni mapu";
			this.buttEdit.Click += new System.EventHandler(this.buttEdit_Click);
			// 
			// buttErase
			// 
			this.buttErase.Enabled = false;
			this.buttErase.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttErase.Location = new System.Drawing.Point(248, 8);
			this.buttErase.Name = "buttErase";
			this.buttErase.Size = new System.Drawing.Size(96, 23);
			this.buttErase.TabIndex = 10;
			this.buttErase.Text = "Obriši mapu";
			this.buttErase.Click += new System.EventHandler(this.buttErase_Click);
			// 
			// buttScan
			// 
			this.buttScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttScan.Enabled = false;
			this.buttScan.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttScan.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.buttScan.Location = new System.Drawing.Point(8, 457);
			this.buttScan.Name = "buttScan";
			this.buttScan.Size = new System.Drawing.Size(112, 23);
			this.buttScan.TabIndex = 11;
			this.buttScan.Text = "Skeniraj mapu";
			this.buttScan.Click += new System.EventHandler(this.buttScan_Click);
			// 
			// buttCheckDB
			// 
			this.buttCheckDB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttCheckDB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttCheckDB.Location = new System.Drawing.Point(272, 457);
			this.buttCheckDB.Name = "buttCheckDB";
			this.buttCheckDB.Size = new System.Drawing.Size(88, 23);
			this.buttCheckDB.TabIndex = 12;
			this.buttCheckDB.Text = "Provjera baze";
			this.buttCheckDB.Click += new System.EventHandler(this.buttCheckDB_Click);
			// 
			// buttScanAll
			// 
			this.buttScanAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttScanAll.Enabled = false;
			this.buttScanAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttScanAll.Location = new System.Drawing.Point(128, 457);
			this.buttScanAll.Name = "buttScanAll";
			this.buttScanAll.Size = new System.Drawing.Size(136, 23);
			this.buttScanAll.TabIndex = 13;
			this.buttScanAll.Text = "Skeniraj sve mape";
			this.buttScanAll.Click += new System.EventHandler(this.buttScanAll_Click);
			// 
			// InsertIntoDatabaseForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(768, 486);
			this.Controls.Add(this.buttScanAll);
			this.Controls.Add(this.buttCheckDB);
			this.Controls.Add(this.buttScan);
			this.Controls.Add(this.buttErase);
			this.Controls.Add(this.buttEdit);
			this.Controls.Add(this.buttAdd);
			this.Controls.Add(this.gridDirectories);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "InsertIntoDatabaseForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Dodavanje u bazu";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InsertIntoDatabaseForm_KeyDown);
			this.Load += new System.EventHandler(this.InsertIntoDatabaseForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataSetDirectories)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridDirectories)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

      #region FORM_EVENT_HANDLERS

        private void buttAdd_Click(object sender, System.EventArgs e)
        {
            Add();
        }

        private void buttEdit_Click(object sender, System.EventArgs e)
        {
            Edit();
        }

        private void buttErase_Click(object sender, System.EventArgs e)
        {
            DeleteFromGrid();
        }

        private void buttScanAll_Click(object sender, System.EventArgs e)
        {
            ScanAll();
        }
        
        private void buttScan_Click(object sender, System.EventArgs e)
        {
            Scan();
        }

        private void buttCheckDB_Click(object sender, System.EventArgs e)
        {
            DatabaseCheckForm form = new DatabaseCheckForm();
            form.ShowDialog();
        }

        private void gridDirectories_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            InitUIBySelection();
        }

        private MouseButtonLastClicked _mouseButtonLastClicked = MouseButtonLastClicked.Left;
        private enum MouseButtonLastClicked
        {
            Left,
            Other
        }

        /// <summary>
        /// DoubleClick carries no button information, so the button is recorded here. A double
        /// click with any button other than the left one then does not open the edit dialog.
        /// </summary>
        private void gridDirectories_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
                _mouseButtonLastClicked = MouseButtonLastClicked.Left;
            else
                _mouseButtonLastClicked = MouseButtonLastClicked.Other;
        }

        private void gridDirectories_DoubleClick(object sender, System.EventArgs e)
        {
            // Without the "directory_edit" key the edit controls are hidden, and so is this way in.
            if (_mouseButtonLastClicked != MouseButtonLastClicked.Left || !BelveTro.FSystem.Context.Authorization.HasKey("directory_edit"))
                return;

            Edit();
        }

        private void gridDirectories_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Delete && BelveTro.FSystem.Context.Authorization.HasKey("directory_edit"))
                DeleteFromGrid();
        }

        private void InsertIntoDatabaseForm_Load(object sender, System.EventArgs e)
        {
            InitUIByPermisions();
        }

        /// <summary>
        /// KeyPreview is set on the form, so Escape closes it even while the grid has focus.
        /// </summary>
        private void InsertIntoDatabaseForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                Close();
            }
        }

        private void menuItemAdd_Click(object sender, System.EventArgs e)
        {
            Add();
        }

        private void menuItemEdit_Click(object sender, System.EventArgs e)
        {
            Edit();
        }

        private void menuItemErase_Click(object sender, System.EventArgs e)
        {
            DeleteFromGrid();
        }

        private void menuItemScan_Click(object sender, System.EventArgs e)
        {
            Scan();
        }

        private void menuItemScanAll_Click(object sender, System.EventArgs e)
        {
            ScanAll();
        }

      #endregion FORM_EVENT_HANDLERS

        private void ScanAll()
        {
            ArrayList directories = new ArrayList();
            ArrayList recursives = new ArrayList();
            ArrayList kategorije = new ArrayList();
            ArrayList lastScans = new ArrayList();
            ArrayList ids = new ArrayList();

            // The five lists are parallel: index i in each describes the same folder, and ScanForm
            // receives them in this order.
            foreach (DataSetDirectories.AllDirectoriesRow row in dataSetDirectories.AllDirectories) 
            {
                directories.Add(row.DirectoryName);
                recursives.Add(row.Recursive);
                kategorije.Add(row.Kategorija);

                // Reading a null LastScanDate through the typed row throws, so DateTime.MinValue
                // is passed for a folder with no recorded scan.
                try
                {
                    lastScans.Add(row.LastScanDate);
                }
                catch
                {
                    lastScans.Add(DateTime.MinValue);
                }
                ids.Add(row.DirectoryID);
            }

            ScanForm form = new ScanForm(directories,
                                         recursives,
                                         kategorije,
                                         lastScans,
                                         ids);
            form.ShowDialog();

            // The scan can change LastScanDate, so the tables are reloaded once the dialog closes.
            FillDataset();
        }

        private void Scan()
        {
            if (gridDirectories.Selected.Rows.Count == 0)
                return;

            // The grid is bound to AllDirectories, so the selected row's index is used directly as
            // the index into that table.
            int selectedIndex = gridDirectories.Selected.Rows[0].Index;

            ArrayList directories = new ArrayList();
            ArrayList recursives = new ArrayList();
            ArrayList kategorije = new ArrayList();
            ArrayList lastScans = new ArrayList();
            ArrayList ids = new ArrayList();

            directories.Add(dataSetDirectories.AllDirectories[selectedIndex].DirectoryName);
            recursives.Add(dataSetDirectories.AllDirectories[selectedIndex].Recursive);
            kategorije.Add(dataSetDirectories.AllDirectories[selectedIndex].Kategorija);
            try
            {
                lastScans.Add(dataSetDirectories.AllDirectories[selectedIndex].LastScanDate);
            }
            catch
            {
                lastScans.Add(DateTime.MinValue);
            }
            ids.Add(dataSetDirectories.AllDirectories[selectedIndex].DirectoryID);

            ScanForm form = new ScanForm(directories,
                                         recursives,
                                         kategorije,
                                         lastScans,
                                         ids);
            form.ShowDialog();

            FillDataset();
        }

        private void Add()
        {
            // -1 is passed here, while Edit passes the selected row index.
            DirectoryForm form = new DirectoryForm(dataSetDirectories, -1);
            form.ShowDialog();

            // Adding can create the first row, so the Scan all state is recomputed as well as the
            // selection state.
            InitUIBySelection();
            InitUIByGridContent();
        }

        private void Edit()
        {
            if (gridDirectories.Selected.Rows.Count == 0)
                return;

            int selectedIndex = gridDirectories.Selected.Rows[0].Index;
            DirectoryForm form = new DirectoryForm(dataSetDirectories, selectedIndex);
            form.ShowDialog();
        }

        private void DeleteFromGrid()
        {
            if (gridDirectories.Selected.Rows.Count == 0)
                return;

            int selectedIndex = gridDirectories.Selected.Rows[0].Index;

            DialogResult result = MessageBox.Show("Direktorij se ne brise s diska, nego samo iz baze...", "Izaberite",
                                                  MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                // The DIRECTORIES row is found by the DirectoryID of the grid's AllDirectories row.
                dataSetDirectories.DIRECTORIES.FindByDirectoryID(dataSetDirectories.AllDirectories[selectedIndex].DirectoryID).Delete();
                dataSetDirectories.AllDirectories[selectedIndex].Delete();

                System.Data.OleDb.OleDbDataAdapter dataAdapter = new System.Data.OleDb.OleDbDataAdapter(
                    "SELECT * FROM " + dataSetDirectories.DIRECTORIES.TableName, BelveTro.FSystem.Context.FireOPS_Database);

                System.Data.OleDb.OleDbCommandBuilder commandBuilder = new System.Data.OleDb.OleDbCommandBuilder(dataAdapter);
                // The commandBuilder variable is never read, but creating it attaches it to
                // dataAdapter, and Update needs it to generate the DELETE statement from the
                // SELECT.
                dataAdapter.Update(((DataSetDirectories)dataSetDirectories.GetChanges(System.Data.DataRowState.Deleted)).DIRECTORIES);
                // Only DIRECTORIES is written back, because AllDirectories is a read-only join.
                // AcceptChanges then drops the deleted rows from both tables so they do not linger
                // as Deleted.
                dataSetDirectories.AcceptChanges();

                // DIRECTORIES is reloaded from the database afterwards so it matches what was
                // actually stored.
                dataSetDirectories.DIRECTORIES.BeginLoadData();
                dataSetDirectories.DIRECTORIES.Clear();

                dataAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM " +
                    dataSetDirectories.DIRECTORIES.TableName, BelveTro.FSystem.Context.FireOPS_Database);
                dataAdapter.Fill(dataSetDirectories.DIRECTORIES);

                dataSetDirectories.DIRECTORIES.EndLoadData();
            }

            InitUIByGridContent();
            InitUIBySelection();
        }

        private void FillDataset()
        {
            // BeginLoadData suspends notifications and constraints while the tables are cleared
            // and refilled. EndLoadData turns them back on and can throw if the loaded rows break
            // a constraint.
            dataSetDirectories.KATEGORIJA.BeginLoadData();
            dataSetDirectories.DIRECTORIES.BeginLoadData();
            dataSetDirectories.AllDirectories.BeginLoadData();

            dataSetDirectories.DIRECTORIES.Clear();
            dataSetDirectories.AllDirectories.Clear();
            dataSetDirectories.KATEGORIJA.Clear();

            System.Data.OleDb.OleDbDataAdapter dataAdapter = new System.Data.OleDb.OleDbDataAdapter(
                "SELECT * FROM " + dataSetDirectories.KATEGORIJA.TableName, BelveTro.FSystem.Context.FireOPS_Database);
            dataAdapter.Fill(dataSetDirectories.KATEGORIJA);

            dataAdapter = new System.Data.OleDb.OleDbDataAdapter(
                "SELECT * FROM " + dataSetDirectories.DIRECTORIES.TableName, BelveTro.FSystem.Context.FireOPS_Database);
            dataAdapter.Fill(dataSetDirectories.DIRECTORIES);

            // Because this is an INNER JOIN, a folder whose KategorijaID has no matching
            // KATEGORIJA row is not shown in the grid.
            dataAdapter = new System.Data.OleDb.OleDbDataAdapter(
                "SELECT DIRECTORIES.DirectoryID, KATEGORIJA.Naziv As Kategorija, DIRECTORIES.DirectoryName, DIRECTORIES.Recursive, DIRECTORIES.LastScanDate " +
                "FROM KATEGORIJA INNER JOIN DIRECTORIES ON KATEGORIJA.KategorijaID = DIRECTORIES.KategorijaID",
                BelveTro.FSystem.Context.FireOPS_Database);
            dataAdapter.Fill(dataSetDirectories.AllDirectories);

            dataSetDirectories.KATEGORIJA.EndLoadData();
            dataSetDirectories.DIRECTORIES.EndLoadData();
            dataSetDirectories.AllDirectories.EndLoadData();

            // Row and selection counts change after a reload, so button and menu states are
            // recomputed here.
            InitUIByGridContent();
            InitUIBySelection();
        }

        /// <summary>
        /// This only shows or hides the add, edit and erase controls. Scanning and the database
        /// check stay available to every user.
        /// </summary>
        private void InitUIByPermisions()
        {
            if (BelveTro.FSystem.Context.Authorization.HasKey("directory_edit"))
            {
                buttAdd.Visible = true;
                buttEdit.Visible = true;
                buttErase.Visible = true;

                menuItemAdd.Visible = true;
                menuItemEdit.Visible = true;
                menuItemErase.Visible = true;
            }
            else
            {
                buttAdd.Visible = false;
                buttEdit.Visible = false;
                buttErase.Visible = false;

                menuItemAdd.Visible = false;
                menuItemEdit.Visible = false;
                menuItemErase.Visible = false;
            }
        }

        /// <summary>
        /// Edit, Erase and Scan act on a single selected row, so they are enabled only while one is
        /// selected.
        /// </summary>
        private void InitUIBySelection()
        {
            if (gridDirectories.Selected.Rows.Count == 0)
            {
                buttEdit.Enabled = false;
                buttErase.Enabled = false;
                buttScan.Enabled = false;

                menuItemEdit.Enabled = false;
                menuItemErase.Enabled = false;
                menuItemScan.Enabled = false;
            }
            else
            {
                buttEdit.Enabled = true;
                buttErase.Enabled = true;
                buttScan.Enabled = true;

                menuItemEdit.Enabled = true;
                menuItemErase.Enabled = true;
                menuItemScan.Enabled = true;
            }
        }

        /// <summary>
        /// Scan all needs at least one row in the grid.
        /// </summary>
        private void InitUIByGridContent()
        {
            if (gridDirectories.Rows.Count == 0)
            {
                buttScanAll.Enabled = false;

                menuItemScanAll.Enabled = false;
            }
            else
            {
                buttScanAll.Enabled = true;

                menuItemScanAll.Enabled = true;
            }
        }
	}
}
