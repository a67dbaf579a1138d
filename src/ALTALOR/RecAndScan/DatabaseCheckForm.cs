/*
 * Lists library songs that are not marked with category -1 and whose stored file cannot be found,
 * and lets the user either delete them or mark them with that category. FillDataset loads the
 * LIBRARY table, keeps only songs whose file lookup returns an empty path, and copies each into
 * the SongListDatabaseCheck table that the grid is bound to. Each listed row is styled "Koristen"
 * if STAVKA_SINOPSIS refers to it, otherwise "Slobodan", and the two buttons are enabled from that
 * result. Both button handlers change the database through FSystem.Context.FireOPS_Database and
 * then call FillDataset again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using BelveTro;
using FSystem = BelveTro.FSystem;
using BelveTro.XmlIme;

namespace ALTALOR.RecAndScan
{
	/// <summary>
	/// Summary description for DatabaseCheck.
	/// </summary>
	public class DatabaseCheckForm : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinGrid.UltraGrid gridSongListCheckForDeletion;
		private System.Windows.Forms.Button buttDelete;
		private System.Windows.Forms.Button buttMarkDeleted;
		private DataSetDatabaseCheck dataSetDatabaseCheck;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructor/Destructor

		public DatabaseCheckForm()
		{
			InitializeComponent();

			// Must run after InitializeComponent, because FillDataset writes to the grid rows and
			// the buttons that it creates.
			FillDataset();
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

		#endregion Constructor/Destructor

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance("Koristen", 4161313);
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance("Slobodan", 4161314);
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SongListDatabaseCheck", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PjesmaID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Lokacija");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Naziv");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Izvodjac");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Trajanje");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			this.gridSongListCheckForDeletion = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.dataSetDatabaseCheck = new DataSetDatabaseCheck();
			this.buttDelete = new System.Windows.Forms.Button();
			this.buttMarkDeleted = new System.Windows.Forms.Button();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.gridSongListCheckForDeletion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSetDatabaseCheck)).BeginInit();
			this.SuspendLayout();
			// 
			// gridSongListCheckForDeletion
			// 
			this.gridSongListCheckForDeletion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.gridSongListCheckForDeletion.Cursor = System.Windows.Forms.Cursors.Default;
			this.gridSongListCheckForDeletion.DataMember = "SongListDatabaseCheck";
			this.gridSongListCheckForDeletion.DataSource = this.dataSetDatabaseCheck;
			appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.gridSongListCheckForDeletion.DisplayLayout.Appearances.Add(appearance1);
			this.gridSongListCheckForDeletion.DisplayLayout.Appearances.Add(appearance2);
			this.gridSongListCheckForDeletion.DisplayLayout.AutoFitColumns = true;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Width = 158;
			ultraGridColumn3.Header.VisiblePosition = 2;
			ultraGridColumn3.Width = 240;
			ultraGridColumn4.Header.Caption = "Izvođač";
			ultraGridColumn4.Header.VisiblePosition = 3;
			ultraGridColumn4.Width = 255;
			ultraGridColumn5.Header.VisiblePosition = 4;
			ultraGridColumn5.Width = 121;
			ultraGridBand1.Columns.AddRange(new object[] {
															 ultraGridColumn1,
															 ultraGridColumn2,
															 ultraGridColumn3,
															 ultraGridColumn4,
															 ultraGridColumn5});
			this.gridSongListCheckForDeletion.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.gridSongListCheckForDeletion.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			appearance3.BackColor = System.Drawing.Color.Blue;
			appearance3.BackColor2 = System.Drawing.Color.Blue;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.SelectedRowAppearance = appearance3;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.gridSongListCheckForDeletion.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.gridSongListCheckForDeletion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.gridSongListCheckForDeletion.Location = new System.Drawing.Point(8, 8);
			this.gridSongListCheckForDeletion.Name = "gridSongListCheckForDeletion";
			this.gridSongListCheckForDeletion.Size = new System.Drawing.Size(776, 360);
			this.gridSongListCheckForDeletion.TabIndex = 3;
			// 
			// dataSetDatabaseCheck
			// 
			this.dataSetDatabaseCheck.DataSetName = "DataSetDatabaseCheck";
			this.dataSetDatabaseCheck.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// buttDelete
			// 
			this.buttDelete.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttDelete.Location = new System.Drawing.Point(8, 376);
			this.buttDelete.Name = "buttDelete";
			this.buttDelete.TabIndex = 6;
			this.buttDelete.Text = "Obriši iz baze";
			this.buttDelete.Click += new System.EventHandler(this.buttDelete_Click);
			// 
			// buttMarkDeleted
			// 
			this.buttMarkDeleted.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttMarkDeleted.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttMarkDeleted.Location = new System.Drawing.Point(88, 376);
			this.buttMarkDeleted.Name = "buttMarkDeleted";
			this.buttMarkDeleted.Size = new System.Drawing.Size(112, 23);
			this.buttMarkDeleted.TabIndex = 7;
			this.buttMarkDeleted.Text = "Stavi u \"obrisane\"";
			this.buttMarkDeleted.Click += new System.EventHandler(this.buttMarkDeleted_Click);
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.ultraLabel1.Location = new System.Drawing.Point(496, 376);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(56, 16);
			this.ultraLabel1.TabIndex = 29;
			this.ultraLabel1.Text = "Legenda";
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			appearance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance4.FontData.BoldAsString = "True";
			appearance4.FontData.Name = "Tahoma";
			appearance4.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance4.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel3.Appearance = appearance4;
			this.ultraLabel3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraLabel3.Location = new System.Drawing.Point(672, 376);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(112, 18);
			this.ultraLabel3.TabIndex = 25;
			this.ultraLabel3.Text = "Moze se obrisati";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			appearance5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			appearance5.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance5.FontData.BoldAsString = "True";
			appearance5.FontData.Name = "Tahoma";
			appearance5.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance5.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel2.Appearance = appearance5;
			this.ultraLabel2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraLabel2.Location = new System.Drawing.Point(552, 376);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(112, 18);
			this.ultraLabel2.TabIndex = 24;
			this.ultraLabel2.Text = "U uporabi";
			// 
			// DatabaseCheckForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 406);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.ultraLabel3);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.buttMarkDeleted);
			this.Controls.Add(this.buttDelete);
			this.Controls.Add(this.gridSongListCheckForDeletion);
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "DatabaseCheckForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Provjera baze";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DatabaseCheckForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.gridSongListCheckForDeletion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSetDatabaseCheck)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Component Designer generated code

		#region Control Events

		private void buttDelete_Click(object sender, System.EventArgs e)
		{
			SongInfoDbSaver dbSaver;

			foreach(Infragistics.Win.UltraWinGrid.UltraGridRow row in gridSongListCheckForDeletion.Rows)
			{
				// Only rows that FillDataset styled "Slobodan" are deleted, which are those with
				// no STAVKA_SINOPSIS entry. Rows are chosen by comparing the appearance object,
				// not by a cell value.
				if(row.Appearance == gridSongListCheckForDeletion.DisplayLayout.Appearances["Slobodan"])
				{
					dbSaver = new SongInfoDbSaver(false, (int)FSystem.Context.User.UserID, FSystem.Context.User.Name);
					dbSaver.DbConnection = FSystem.Context.FireOPS_Database;
					dbSaver.Delete((int)row.Cells["PjesmaID"].Value);
				}
			}

			// Reloading rebuilds the list and the button states from the database, so deleted
			// songs leave the grid.
			FillDataset();
		}

		private void buttMarkDeleted_Click(object sender, System.EventArgs e)
		{
			OleDbCommand dbCommand;
			// Every listed row is updated, including "Koristen" rows.
			foreach(Infragistics.Win.UltraWinGrid.UltraGridRow row in gridSongListCheckForDeletion.Rows)
			{
				dbCommand = new OleDbCommand();
				dbCommand.Connection = FSystem.Context.FireOPS_Database;
				// Category -1 is the value that FillDataset's query excludes, so the marked songs
				// drop out of the list on reload.
				dbCommand.CommandText = "UPDATE LIBRARY SET KategorijaID = -1 WHERE pjesmaID = " + ((int)row.Cells["PjesmaID"].Value).ToString();
				dbCommand.ExecuteNonQuery();
			}

			FillDataset();
		}

		private void DatabaseCheckForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		#endregion Control Events

		#region Private Methods

		/// <summary>
		/// Re-enabling depends on the scan, so both buttons start disabled and stay that way when
		/// no song is listed. Any earlier contents of both tables are cleared before reloading.
		/// </summary>
		private void FillDataset()
		{
			string filePath;
			OleDbDataAdapter dataAdapterLibrary;
			DataSetDatabaseCheck.SongListDatabaseCheckRow newRow;
			DateTime cas;
			bool deleteEnabled = false;
			bool markEnabled = false;

			buttDelete.Enabled = false;
			buttMarkDeleted.Enabled = false;

			// load from library table
			dataSetDatabaseCheck.LIBRARY.BeginLoadData();
			dataSetDatabaseCheck.LIBRARY.Clear();
			dataAdapterLibrary = new OleDbDataAdapter("SELECT * FROM " + 
				dataSetDatabaseCheck.LIBRARY.TableName + " WHERE KategorijaID <> -1", 
				FSystem.Context.FireOPS_Database);
			dataAdapterLibrary.Fill(dataSetDatabaseCheck.LIBRARY);
			dataSetDatabaseCheck.LIBRARY.EndLoadData();

			// jedna na jednu
			dataSetDatabaseCheck.SongListDatabaseCheck.BeginLoadData();
			dataSetDatabaseCheck.SongListDatabaseCheck.Clear();
			foreach(DataSetDatabaseCheck.LIBRARYRow rowLibrary in dataSetDatabaseCheck.LIBRARY)
			{
				filePath = FileNameManipulation.GetFileNameFromFilenameInDB(rowLibrary.ServerPath, 
															rowLibrary.Directory, 
															rowLibrary.FileName);
				// A song is listed only when no file path is returned for it, meaning its file was
				// not found.
				if(filePath == "")
				{
					// get path
					filePath = FileNameManipulation.GetMissingFileFileNameFromFilenameInDB(rowLibrary.ServerPath, 
						rowLibrary.Directory, 
						rowLibrary.FileName);
				
					newRow = dataSetDatabaseCheck.SongListDatabaseCheck.NewSongListDatabaseCheckRow();
				
					// Whole seconds and milliseconds are combined into milliseconds, then
					// multiplied by 10000 to get 100 ns ticks. For example, Duzina 185 and
					// DuzinaMsec 250 give 185250 ms, which prints as "03:05.250".
					cas = new DateTime((rowLibrary.Duzina * 1000L + rowLibrary.DuzinaMsec) * 10000L);
				
					newRow.PjesmaID = rowLibrary.PjesmaID;
					newRow.Lokacija = System.IO.Path.GetDirectoryName(filePath);
					newRow.Naziv = rowLibrary.Naziv;
					newRow.Izvodjac = rowLibrary.Autor;
					newRow.Trajanje = cas.ToString("mm:ss.fff");
					dataSetDatabaseCheck.SongListDatabaseCheck.AddSongListDatabaseCheckRow(newRow);
				
					OleDbCommand dbCommand = new OleDbCommand("SELECT PlayItemID FROM STAVKA_SINOPSIS WHERE PlayItemID = "+rowLibrary.PjesmaID.ToString(), FSystem.Context.FireOPS_Database);
					OleDbDataReader dbReader = dbCommand.ExecuteReader();

					// A returned row means the song is referenced in STAVKA_SINOPSIS, so it may
					// only be marked, not deleted.
					if(dbReader.Read())
					{
						// obavezna stavka
						this.gridSongListCheckForDeletion.Rows[this.gridSongListCheckForDeletion.Rows.Count - 1].Appearance = 
							this.gridSongListCheckForDeletion.DisplayLayout.Appearances["Koristen"];
					
						markEnabled = true;
					}
					else
					{
						// The grid is bound to SongListDatabaseCheck, so its last row is the row
						// just added.
						this.gridSongListCheckForDeletion.Rows[this.gridSongListCheckForDeletion.Rows.Count - 1].Appearance = 
							this.gridSongListCheckForDeletion.DisplayLayout.Appearances["Slobodan"];

						deleteEnabled = true;
						markEnabled = true;
					}
					dbReader.Close();
					dbCommand.Dispose();
				}
			}
			dataSetDatabaseCheck.SongListDatabaseCheck.EndLoadData();

			// Delete is enabled if at least one "Slobodan" row was found. Mark is enabled if any
			// row was listed at all.
			if(deleteEnabled)
			{
				buttDelete.Enabled = true;
			}

			if(markEnabled)
			{
				buttMarkDeleted.Enabled = true;
			}
			
			// This message is shown on every load, including the reload after each button click.
			MessageBox.Show("Provjera baze je završena!");
		}

		#endregion Private Methods

	}
}
