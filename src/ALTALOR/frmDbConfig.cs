/*
 * Edits a list of profiles, each made of a name, a database file path and a playlist folder, kept
 * as semicolon-separated lines in firebase.cfg in the startup folder. The constructor loads the
 * file into one DataTable, which both the grid and the three bound text editors show, so the
 * editors display the grid's current row. Add appends one blank row at a time, tracked in
 * newDataRow. Delete removes the selected row by its hidden auto-increment key. Save checks that
 * no field is empty, rewrites the whole file and closes; any other close asks for confirmation
 * first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Text;
namespace ALTALOR
{
	public partial class frmDbConfig : System.Windows.Forms.Form
	{
        /// <summary>
        /// Set to true only by a successful save, just before Close, so the Closing handler lets
        /// that close through without asking.
        /// </summary>
        private bool isSaved;

        #region Window controls
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label3;
		private System.Data.DataTable dataTable1;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn3;
        private System.Data.DataSet dataSet;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtRadio;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBaza;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPlaylists;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdConf;
        private System.Windows.Forms.FolderBrowserDialog openFolder;
        private System.Windows.Forms.OpenFileDialog openFile;
		private Infragistics.Win.Misc.UltraButton cmdSave;
		private Infragistics.Win.Misc.UltraButton cmdExit;
		private Infragistics.Win.Misc.UltraButton cmdAdd;
		private Infragistics.Win.Misc.UltraButton cmdDelete;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Column4 is the hidden auto-increment int column; it gives each row a value that
		/// cmdDelete_Click uses as the lookup key.
		/// </summary>
		private System.Data.DataColumn dataColumn4;
		#endregion

		public frmDbConfig()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
            isSaved = false;

            // Lines with fewer than three fields are skipped, and fields after the third are
            // ignored, so "R1;C:\a.mdb;C:\pl;x" loads as ("R1", "C:\a.mdb", "C:\pl"). Any read
            // error, including a missing file, is swallowed and leaves the rows read so far.
            System.IO.StreamReader sr = null;
            try
            {
                sr = new System.IO.StreamReader(System.IO.Path.Combine(_StartUpPath, "firebase.cfg"), System.Text.Encoding.Default);
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] param = line.Split(';');
                    if (param.GetLength(0) > 2)
                    {
                        System.Data.DataRow dr = dataSet.Tables["table"].NewRow();
                        // DataRow lookup by column name falls back to a case-insensitive match, so
                        // "column1" finds the column named "Column1".
                        dr["column1"] = param[0];
                        dr["column2"] = param[1];
                        dr["column3"] = param[2];

                        dataSet.Tables["table"].Rows.Add(dr);
                    }
                }
                sr.Close();
            }
            catch
            {
            }
            // Marks the loaded rows as unchanged. Rows added later are then the only pending
            // changes.
            dataSet.AcceptChanges();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDbConfig));
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("table", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Column1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Column2");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Column3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Column4");
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.grdConf = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.dataSet = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.txtRadio = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtBaza = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtPlaylists = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            this.cmdDelete = new Infragistics.Win.Misc.UltraButton();
            this.cmdAdd = new Infragistics.Win.Misc.UltraButton();
            this.openFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.cmdExit = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdConf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRadio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaza)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlaylists)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Naziv profila:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Baza pjesama:";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Playlists:";
            // 
            // grdConf
            // 
            this.grdConf.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdConf.DataMember = "table";
            this.grdConf.DataSource = this.dataSet;
            this.grdConf.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.grdConf.DisplayLayout.AddNewBox.Prompt = "Dodaj ...";
            this.grdConf.DisplayLayout.AutoFitColumns = true;
            ultraGridBand1.CardSettings.AllowLabelSizing = false;
            ultraGridBand1.CardSettings.AllowSizing = false;
            ultraGridBand1.CardSettings.AutoFit = true;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.MaxWidth = 150;
            ultraGridColumn1.MinWidth = 50;
            ultraGridColumn1.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn1.Width = 131;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.MaxWidth = 150;
            ultraGridColumn2.MinWidth = 50;
            ultraGridColumn2.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn2.Width = 150;
            ultraGridColumn3.Header.Caption = "Playlists";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.MaxWidth = 150;
            ultraGridColumn3.MinWidth = 50;
            ultraGridColumn3.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.None;
            ultraGridColumn3.Width = 150;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
            ultraGridBand1.GroupHeadersVisible = false;
            ultraGridBand1.Header.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.Button;
            ultraGridBand1.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            ultraGridBand1.Override.AllowRowLayoutLabelSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            ultraGridBand1.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridBand1.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            ultraGridBand1.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand1.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand1.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand1.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            ultraGridBand1.UseRowLayout = true;
            this.grdConf.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grdConf.DisplayLayout.GroupByBox.Hidden = true;
            this.grdConf.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            this.grdConf.DisplayLayout.MaxColScrollRegions = 1;
            this.grdConf.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdConf.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdConf.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdConf.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
            this.grdConf.DisplayLayout.Override.AllowGroupSwapping = Infragistics.Win.UltraWinGrid.AllowGroupSwapping.NotAllowed;
            this.grdConf.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdConf.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdConf.DisplayLayout.Override.DefaultRowHeight = 24;
            this.grdConf.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.grdConf.DisplayLayout.Override.NullText = "";
            this.grdConf.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdConf.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.grdConf.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdConf.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdConf.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdConf.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdConf.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            this.grdConf.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdConf.Location = new System.Drawing.Point(8, 80);
            this.grdConf.Name = "grdConf";
            this.grdConf.Size = new System.Drawing.Size(548, 280);
            this.grdConf.TabIndex = 3;
            this.grdConf.Text = "Spremljeni profili";
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "konfiguracije";
            this.dataSet.Locale = new System.Globalization.CultureInfo("hr-HR");
            this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4});
            this.dataTable1.TableName = "table";
            // 
            // dataColumn1
            // 
            this.dataColumn1.AllowDBNull = false;
            this.dataColumn1.Caption = "Naziv radija";
            this.dataColumn1.ColumnName = "Column1";
            this.dataColumn1.DefaultValue = "";
            // 
            // dataColumn2
            // 
            this.dataColumn2.AllowDBNull = false;
            this.dataColumn2.Caption = "Baza podataka";
            this.dataColumn2.ColumnName = "Column2";
            this.dataColumn2.DefaultValue = "";
            // 
            // dataColumn3
            // 
            this.dataColumn3.AllowDBNull = false;
            this.dataColumn3.Caption = "playlists";
            this.dataColumn3.ColumnName = "Column3";
            this.dataColumn3.DefaultValue = "";
            // 
            // dataColumn4
            // 
            this.dataColumn4.AutoIncrement = true;
            this.dataColumn4.ColumnName = "Column4";
            this.dataColumn4.DataType = typeof(int);
            // 
            // txtRadio
            // 
            this.txtRadio.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dataSet, "table.Column1"));
            this.txtRadio.Location = new System.Drawing.Point(92, 4);
            this.txtRadio.Name = "txtRadio";
            this.txtRadio.Size = new System.Drawing.Size(296, 21);
            this.txtRadio.TabIndex = 0;
            // 
            // txtBaza
            // 
            editorButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            editorButton1.Text = "...";
            this.txtBaza.ButtonsRight.Add(editorButton1);
            this.txtBaza.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dataSet, "table.Column2"));
            this.txtBaza.Location = new System.Drawing.Point(92, 28);
            this.txtBaza.Name = "txtBaza";
            this.txtBaza.ReadOnly = true;
            this.txtBaza.Size = new System.Drawing.Size(296, 21);
            this.txtBaza.TabIndex = 1;
            this.txtBaza.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtBaza_EditorButtonClick);
            // 
            // txtPlaylists
            // 
            editorButton2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            editorButton2.Text = "...";
            this.txtPlaylists.ButtonsRight.Add(editorButton2);
            this.txtPlaylists.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dataSet, "table.Column3"));
            this.txtPlaylists.Location = new System.Drawing.Point(92, 52);
            this.txtPlaylists.Name = "txtPlaylists";
            this.txtPlaylists.ReadOnly = true;
            this.txtPlaylists.Size = new System.Drawing.Size(296, 21);
            this.txtPlaylists.TabIndex = 2;
            this.txtPlaylists.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtPlaylists_EditorButtonClick);
            // 
            // cmdSave
            // 
            appearance1.Image = 1;
            this.cmdSave.Appearance = appearance1;
            this.cmdSave.ImageList = this.imageList1;
            this.cmdSave.Location = new System.Drawing.Point(396, 368);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(75, 26);
            this.cmdSave.TabIndex = 4;
            this.cmdSave.Text = "Spremi";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdDelete
            // 
            appearance2.Image = 0;
            this.cmdDelete.Appearance = appearance2;
            this.cmdDelete.ImageList = this.imageList1;
            this.cmdDelete.Location = new System.Drawing.Point(480, 48);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(75, 26);
            this.cmdDelete.TabIndex = 6;
            this.cmdDelete.Text = "Obriši";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdAdd
            // 
            appearance3.Image = 2;
            this.cmdAdd.Appearance = appearance3;
            this.cmdAdd.ImageList = this.imageList1;
            this.cmdAdd.Location = new System.Drawing.Point(400, 48);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(75, 26);
            this.cmdAdd.TabIndex = 5;
            this.cmdAdd.Text = "Dodaj";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdExit
            // 
            appearance4.Image = 2;
            this.cmdExit.Appearance = appearance4;
            this.cmdExit.Location = new System.Drawing.Point(480, 368);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(75, 26);
            this.cmdExit.TabIndex = 7;
            this.cmdExit.Text = "Izlaz";
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // frmDbConfig
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(562, 400);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.txtPlaylists);
            this.Controls.Add(this.txtBaza);
            this.Controls.Add(this.txtRadio);
            this.Controls.Add(this.grdConf);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDbConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Konfiguracija profila";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDbConfig_Closing);
            this.Load += new System.EventHandler(this.frmDbConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdConf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRadio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaza)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlaylists)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

        public void SelectedIndexChanged()
        {
        }

        private void frmDbConfig_Load(object sender, System.EventArgs e)
        {
        }

		private void cmdSave_Click(object sender, System.EventArgs e)
		{
            // Only the row added through cmdAdd is checked here; SaveConf checks every row again
            // before writing.
            if (newDataRow != null)
            {
                if (string.Equals(newDataRow["column1"].ToString(), "") ||
                    string.Equals(newDataRow["column2"].ToString(), "") ||
                    string.Equals(newDataRow["column3"].ToString(), ""))
                {
                    MessageBox.Show("Sve rubrike moraju biti popunjene.", "Pozor!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Commits the pending new row and clears the marker, so Add can create another
                // row.
                dataSet.AcceptChanges();
                newDataRow = null;
            }

            if (!SaveConf())
                return;

			grdConf.Refresh();
            isSaved = true;
            this.Close();
		}

        /// <summary>
        /// Builds every output line before touching the file, so an empty field aborts the save and
        /// leaves the old file as it was. Each row becomes "name;database;playlists" in table
        /// order, the format the constructor reads back. The same Encoding.Default is used for
        /// reading and writing.
        /// </summary>
        private bool SaveConf()
        {
            int i = 0;
            string[] parametri = new string[dataSet.Tables["table"].Rows.Count];
            foreach (System.Data.DataRow dr in dataSet.Tables["table"].Rows)
            {
                if (string.Equals(dr["column1"].ToString(), "") ||
                    string.Equals(dr["column2"].ToString(), "") ||
                    string.Equals(dr["column3"].ToString(), ""))
                {
                    MessageBox.Show("Sve rubrike moraju biti popunjene.", "Pozor!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                parametri[i] = dr["column1"].ToString() + ";" + dr["column2"].ToString() + ";" + dr["column3"].ToString();
                i++;
            }

            System.IO.StreamWriter sw = null;
            try
            {
                // Opening the writer with append set to false overwrites the file. Any exception
                // while deleting or opening is shown and reported as a failed save.
                if (System.IO.File.Exists(System.IO.Path.Combine(_StartUpPath, "firebase.cfg")))
                    System.IO.File.Delete(System.IO.Path.Combine(_StartUpPath, "firebase.cfg"));
                sw = new System.IO.StreamWriter(System.IO.Path.Combine(_StartUpPath, "firebase.cfg"), false, System.Text.Encoding.Default);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
            foreach (string param in parametri)
                sw.WriteLine(param);
            sw.Flush();
            sw.Close();
            return true;
        }

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
            // Only one unsaved new row can exist at a time; further clicks do nothing until it is
            // saved or deleted. The new row starts with "" in the three text columns, taken from
            // their DefaultValue, and gets the next Column4 value.
            if (newDataRow == null)
            {
                newDataRow = dataSet.Tables["table"].NewRow();
                dataSet.Tables["table"].Rows.Add(newDataRow);
                // Making the appended grid row active moves the shared position, so the bound
                // editors show the blank row.
                grdConf.ActiveRow = grdConf.Rows[(grdConf.Rows.Count - 1)];
                return;
            }

            return;
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
            if (grdConf.Selected.Rows.Count == 0)
				return;

            // Column4 is set as the primary key here so that Rows.Find can look up the selected
            // row by the text of its hidden fourth cell.
            dataSet.Tables["table"].PrimaryKey = new System.Data.DataColumn[]{ dataSet.Tables["table"].Columns["column4"] };
            System.Data.DataRow dr = dataSet.Tables["table"].Rows.Find(grdConf.Selected.Rows[0].Cells[3].Text);

            dr.Delete();
            newDataRow = null;
            // AcceptChanges right after Delete removes the row from the table. It also commits any
            // other pending edits.
            dataSet.AcceptChanges();
		}

		private void txtBaza_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			// txtBaza is read-only, so this dialog is the only way to set the database path, and
			// only .mdb files are offered.
			openFile.Filter = "*.mdb|*.mdb";
			openFile.Title = "Odaberite bazu podataka";
			if( openFile.ShowDialog() == DialogResult.OK )
				txtBaza.Text = openFile.FileName;
		}

		private void txtPlaylists_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			openFolder.Description = "Odaberite playlist direktorij";
			if( openFolder.ShowDialog() == DialogResult.OK )
				txtPlaylists.Text = openFolder.SelectedPath;
		}
		
		private void cmdExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        private void frmDbConfig_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Resetting the flag means a later close of the same form asks again.
            if (isSaved)
            {
                isSaved = false;
                return;
            }
            isSaved = false;

            // Answering No cancels the close; Yes lets the form close without saving.
            if (MessageBox.Show("Da li ste sigurni da želite zatvoriti prozor bez snimanja promjena?", 
                                        "Pitanje?", 
                                        MessageBoxButtons.YesNo, 
                                        MessageBoxIcon.Question, 
                                        MessageBoxDefaultButton.Button1)
                                            == DialogResult.No)
                e.Cancel = true;
        }

	}
}
