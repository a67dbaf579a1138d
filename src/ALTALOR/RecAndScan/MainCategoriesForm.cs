/*
 * Loads every KATEGORIJA row into an editable grid and colours each row "Koristen" when LIBRARY
 * references its KategorijaID, or "Slobodan" when it does not; only "Slobodan" rows can be erased.
 * Grid selection and activation events enable or disable the erase button from that colour. On OK,
 * renamed categories are checked against BASE_VALUES entries with AttributeID 9; a rejected rename
 * stops the save and keeps the form open. Otherwise the table changes are written, the matching
 * BASE_VALUES texts are renamed, affected songs are queued in CHANGED_SONGS_LIST, and
 * UpdateSongXMLForm is shown. All queries use the shared FireOPS_Database connection.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using BelveTro.Common;

namespace ALTALOR.RecAndScan
{
	/// <summary>
	/// Form za definiranje glavnih kategorija
	/// </summary>
	public class MainCategoriesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttErase;
		private System.Windows.Forms.Button buttExit;
		private Infragistics.Win.UltraWinGrid.UltraGrid gridCategories;
		private System.Windows.Forms.Button buttOK;
		private DataSetCategories dataSetCategories;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		/// <summary>
		/// Set by buttOK_Click when a rename is rejected; MainCategoriesForm_Closing then cancels
		/// one close and clears the flag, so the close that follows the OK click does not discard
		/// the user's edits.
		/// </summary>
		private bool bErrorOnSave;
		private System.ComponentModel.Container components = null;

		public MainCategoriesForm()
		{
			InitializeComponent();
			bErrorOnSave=false;
			// Must run after InitializeComponent, because FillDataset colours rows through
			// gridCategories.Rows, which exist only once the grid is bound to the data set.
			FillDataset();
		}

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

		#region Designer Generated Code
		

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance("Koristen", 4224704);
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance("Slobodan", 4224705);
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("KATEGORIJA", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn51 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KategorijaID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn52 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Naziv");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			this.gridCategories = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.dataSetCategories = new ALTALOR.RecAndScan.DataSetCategories();
			this.buttErase = new System.Windows.Forms.Button();
			this.buttExit = new System.Windows.Forms.Button();
			this.buttOK = new System.Windows.Forms.Button();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.gridCategories)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSetCategories)).BeginInit();
			this.SuspendLayout();
			// 
			// gridCategories
			// 
			this.gridCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.gridCategories.Cursor = System.Windows.Forms.Cursors.Default;
			this.gridCategories.DataMember = "KATEGORIJA";
			this.gridCategories.DataSource = this.dataSetCategories;
			appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.gridCategories.DisplayLayout.Appearances.AddRange(new Infragistics.Win.Appearance[] {
																								   appearance2,
																								   appearance3});
			this.gridCategories.DisplayLayout.AutoFitColumns = true;
			ultraGridColumn51.Header.VisiblePosition = 0;
			ultraGridColumn51.Hidden = true;
			ultraGridColumn52.Header.VisiblePosition = 1;
			ultraGridColumn52.Width = 291;
			ultraGridBand4.Columns.AddRange(new object[] {
															 ultraGridColumn51,
															 ultraGridColumn52});
			this.gridCategories.DisplayLayout.BandsSerializer.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridBand[] {
																														 ultraGridBand4});
			appearance6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			appearance6.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.gridCategories.DisplayLayout.Override.ActiveCellAppearance = appearance6;
			this.gridCategories.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnTopWithTabRepeat;
			this.gridCategories.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.gridCategories.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.gridCategories.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.gridCategories.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.gridCategories.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			this.gridCategories.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			this.gridCategories.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			appearance5.BackColor = System.Drawing.Color.Blue;
			appearance5.BackColor2 = System.Drawing.Color.Blue;
			this.gridCategories.DisplayLayout.Override.SelectedRowAppearance = appearance5;
			this.gridCategories.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.gridCategories.Location = new System.Drawing.Point(8, 8);
			this.gridCategories.Name = "gridCategories";
			this.gridCategories.Size = new System.Drawing.Size(312, 360);
			this.gridCategories.TabIndex = 0;
			this.gridCategories.AfterRowActivate += new System.EventHandler(this.gridCategories_AfterRowActivate);
			this.gridCategories.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gridCategories_AfterSelectChange);
			this.gridCategories.AfterRowInsert += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.gridCategories_AfterRowInsert);
			// 
			// dataSetCategories
			// 
			this.dataSetCategories.DataSetName = "DataSetCategories";
			this.dataSetCategories.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// buttErase
			// 
			this.buttErase.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttErase.Enabled = false;
			this.buttErase.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttErase.Location = new System.Drawing.Point(8, 400);
			this.buttErase.Name = "buttErase";
			this.buttErase.TabIndex = 9;
			this.buttErase.Text = "Obriši";
			this.buttErase.Click += new System.EventHandler(this.buttErase_Click);
			// 
			// buttExit
			// 
			this.buttExit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttExit.Location = new System.Drawing.Point(248, 400);
			this.buttExit.Name = "buttExit";
			this.buttExit.TabIndex = 10;
			this.buttExit.Text = "Izlaz";
			this.buttExit.Click += new System.EventHandler(this.buttExit_Click);
			// 
			// buttOK
			// 
			this.buttOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttOK.Location = new System.Drawing.Point(168, 400);
			this.buttOK.Name = "buttOK";
			this.buttOK.TabIndex = 11;
			this.buttOK.Text = "Prihvati";
			this.buttOK.Click += new System.EventHandler(this.buttOK_Click);
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.ultraLabel1.Location = new System.Drawing.Point(32, 376);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(56, 16);
			this.ultraLabel1.TabIndex = 35;
			this.ultraLabel1.Text = "Legenda";
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			appearance40.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			appearance40.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance40.FontData.BoldAsString = "True";
			appearance40.FontData.Name = "Tahoma";
			appearance40.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance40.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel3.Appearance = appearance40;
			this.ultraLabel3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraLabel3.Location = new System.Drawing.Point(208, 376);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(112, 18);
			this.ultraLabel3.TabIndex = 34;
			this.ultraLabel3.Text = "Može se brisati";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			appearance41.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			appearance41.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			appearance41.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance41.FontData.BoldAsString = "True";
			appearance41.FontData.Name = "Tahoma";
			appearance41.TextHAlign = Infragistics.Win.HAlign.Center;
			appearance41.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel2.Appearance = appearance41;
			this.ultraLabel2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraLabel2.Location = new System.Drawing.Point(88, 376);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(112, 18);
			this.ultraLabel2.TabIndex = 33;
			this.ultraLabel2.Text = "Ne može se brisati";
			// 
			// MainCategoriesForm
			// 
			this.AcceptButton = this.buttOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttExit;
			this.ClientSize = new System.Drawing.Size(328, 430);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.ultraLabel3);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.buttOK);
			this.Controls.Add(this.buttExit);
			this.Controls.Add(this.buttErase);
			this.Controls.Add(this.gridCategories);
			this.MinimizeBox = false;
			this.Name = "MainCategoriesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Glavne kategorije";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainCategoriesForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.gridCategories)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSetCategories)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void buttExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void buttOK_Click(object sender, System.EventArgs e)
		{
			// GetChanges returns null when no row was added, changed or deleted; in that case only
			// AcceptChanges and Close run.
			DataSetCategories DataSetTemp = (DataSetCategories)dataSetCategories.GetChanges();

			if (DataSetTemp!=null)
			{
				OleDbDataAdapter oledbDataAdapter=null;
				OleDbCommandBuilder oledbCommandBuilder=null;
				OleDbCommand oledbCommand=null;
				OleDbDataReader oledbReader=null;

				string strIDList	= "";
				ArrayList arrSongIDs = new ArrayList();
				ArrayList arrValues = new ArrayList();
				int i,beg;

				// Iterates the full table rather than DataSetTemp so that each row's Original
				// version is available; only Modified rows are checked, and added rows are not
				// compared with BASE_VALUES.
				foreach (DataSetCategories.KATEGORIJARow row in dataSetCategories.KATEGORIJA.Rows)
				{
					// ne smije se istilo ime postojati u BASE_VALUES
					if (row.RowState == System.Data.DataRowState.Modified)
					{
						// Any result other than -1 counts as a clash, including -999 from a failed
						// query. The rejection restores the original name and returns before
						// anything is written, so none of the pending changes are saved.
						if ((beg = FindBaseValueInCategories(row.Naziv)) != -1)
						{
							if (row["Naziv", System.Data.DataRowVersion.Original].ToString() != row.Naziv)
							{
								MessageBox.Show("Vrijednost '" + row.Naziv + "' vec postoji u tablici atributa i ne moze se ponovno iskoristiti...");
								row.Naziv = row["Naziv", System.Data.DataRowVersion.Original].ToString();
								bErrorOnSave = true;
								return;
							}
						}
						// izmijenjen naziv kategorije
						if ((beg = FindBaseValueInCategories(row["Naziv", System.Data.DataRowVersion.Original].ToString())) != -1)
						{
							// IDs are collected for categories whose old name is a BASE_VALUES
							// entry; IDs 12 and 40 give strIDList "12, 40" for the IN clause,
							// while arrSongIDs and arrValues pair each ID with its new name by
							// index.
							if (strIDList != "")
								strIDList += ", ";
							
							strIDList += beg;

							arrSongIDs.Add(beg);
							arrValues.Add(row.Naziv);
						}
					}
				}

				// update dataseta
				oledbDataAdapter= new OleDbDataAdapter("SELECT * FROM " + dataSetCategories.KATEGORIJA.TableName, BelveTro.FSystem.Context.FireOPS_Database);
				oledbCommandBuilder= new OleDbCommandBuilder(oledbDataAdapter);
				// The command builder derives the INSERT, UPDATE and DELETE commands from the
				// SELECT *, so it must be attached before Update writes the change subset.
				oledbDataAdapter.Update(DataSetTemp.KATEGORIJA);
				oledbCommandBuilder.Dispose();
				oledbDataAdapter.Dispose();

				// update imena u BASE_VALUES tablici
				for(i=0; i<arrSongIDs.Count; i++)
				{
					// Here arrSongIDs still holds base value IDs; it is refilled with song IDs
					// further down.
					oledbCommand=new OleDbCommand("UPDATE BASE_VALUES SET TextVal = " + SQLFormatter.FormatString((string)(arrValues[i])) + " WHERE BaseValueID = " + (int)(arrSongIDs[i]) + ";", BelveTro.FSystem.Context.FireOPS_Database);					
					oledbCommand.ExecuteNonQuery();
					oledbCommand.Dispose();
				}

				// pozvi UpdateSongXmlForm - svim tom izmijenjenim pjesmama promijeni kategoriju...
				if (strIDList != "")
				{
					// Songs whose VALUES.EnumVal is one of the renamed base value IDs; the IDs are
					// stored as strings so they can be concatenated into the queries below.
					oledbCommand = new OleDbCommand("SELECT PjesmaID FROM [VALUES] WHERE EnumVal IN ( " + strIDList + " );", BelveTro.FSystem.Context.FireOPS_Database);
					oledbReader = oledbCommand.ExecuteReader();
					arrSongIDs = new ArrayList();
					while (oledbReader.Read())
					{
						arrSongIDs.Add(oledbReader.GetInt32(0).ToString());
					}
					oledbReader.Close();
					oledbCommand.Dispose();
				}
				else
					arrSongIDs = new ArrayList();
		
				// A song is inserted with the current time only if CHANGED_SONGS_LIST does not
				// already contain it, so a song returned twice by the reader is queued once.
				foreach(string cmd in arrSongIDs)
				{
					oledbCommand = new OleDbCommand("SELECT PjesmaID FROM CHANGED_SONGS_LIST WHERE PjesmaID = " + cmd + ";", BelveTro.FSystem.Context.FireOPS_Database);
					oledbReader = oledbCommand.ExecuteReader();
					if (oledbReader.Read())
					{
						oledbReader.Close();
						oledbCommand.Dispose();
					}
					else
					{
						oledbReader.Close();
						oledbCommand.Dispose();

						oledbCommand = new OleDbCommand("INSERT INTO CHANGED_SONGS_LIST VALUES ( " + cmd + ", " + SQLFormatter.FormatDateTime(DateTime.Now) + " );", BelveTro.FSystem.Context.FireOPS_Database);
						oledbCommand.ExecuteNonQuery();
						oledbCommand.Dispose();
					}
				}
				BelveTro.UpdateSongXMLForm.UpdateSongXMLForm frmTemp;
				frmTemp = new BelveTro.UpdateSongXMLForm.UpdateSongXMLForm(BelveTro.FSystem.Context.FireOPS_Database);
				// Shown modally whenever there were pending changes, even if no song was queued.
				frmTemp.ShowDialog();
			}

			// Resets every row state so the saved edits are not reported again by GetChanges.
			dataSetCategories.AcceptChanges();
			this.Close();
		}

		private void buttErase_Click(object sender, System.EventArgs e)
		{
			int selectedIndex=-1;

			if (gridCategories.ActiveRow!=null)
				selectedIndex=gridCategories.ActiveRow.Index;
			else
				if (gridCategories.ActiveCell!=null)
					selectedIndex=gridCategories.ActiveCell.Row.Index;
			
			// Ne postoji nista za brisanje -> return
			if (selectedIndex==-1)
				return;

			// Pomocu Selected.Rows ne moze se determinisati da li je stisnut [del] u gridu
			if (gridCategories.Rows[selectedIndex].Appearance==gridCategories.DisplayLayout.Appearances["Koristen"])
				return;
			
			// Rows coloured "Koristen" have already been refused above, even if the button state
			// was stale. The deletion reaches the database only when OK is pressed.
			gridCategories.Rows[selectedIndex].Delete(false);
		}


		private void gridCategories_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			InitUIBySelection();
		}

		/// <summary>
		/// U novododanom redu boja se mijenja na "Slobodan"
		/// </summary>		
		private void gridCategories_AfterRowInsert(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
		{		
			// New rows are not referenced by LIBRARY yet, so they are marked erasable.
			e.Row.Appearance=gridCategories.DisplayLayout.Appearances["Slobodan"];
		}

		private void gridCategories_AfterRowActivate(object sender, System.EventArgs e)
		{
			InitUIBySelection();
		}

		private void MainCategoriesForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (bErrorOnSave)
			{
				e.Cancel=true;
				bErrorOnSave=false;
			}
		}

		private void FillDataset()
		{
			dataSetCategories.KATEGORIJA.BeginLoadData();
			dataSetCategories.KATEGORIJA.Clear();

			OleDbCommand oledbCommand;
			OleDbDataReader oledbReader;

			OleDbDataAdapter oledbDataAdapter=new OleDbDataAdapter("SELECT * FROM " + dataSetCategories.KATEGORIJA.TableName, BelveTro.FSystem.Context.FireOPS_Database);
			oledbDataAdapter.Fill(dataSetCategories.KATEGORIJA);

			dataSetCategories.KATEGORIJA.EndLoadData();

			int i=0;
			// Counter i assumes the grid rows are in the same order as the table rows. LIBRARY is
			// queried once per category.
			foreach(DataSetCategories.KATEGORIJARow kat in dataSetCategories.KATEGORIJA)
			{
				oledbCommand = new OleDbCommand("SELECT KategorijaID FROM LIBRARY WHERE KategorijaID = " + kat.KategorijaID.ToString(), BelveTro.FSystem.Context.FireOPS_Database);
				oledbReader = oledbCommand.ExecuteReader();
				if (oledbReader.Read())
				{
					gridCategories.Rows[i].Appearance=gridCategories.DisplayLayout.Appearances["Koristen"];
				}
				else
				{
					gridCategories.Rows[i].Appearance=gridCategories.DisplayLayout.Appearances["Slobodan"];
				}
				oledbReader.Close();
				oledbCommand.Dispose();
				i++;
			}



		}

		#region Other Functions
		// obradjeni UI s obzirom na selekciju u gridu
		private void InitUIBySelection()
		{
			int selectedIndex;
			// Prefers the first selected row, then the active row; with neither, the button is
			// left as it was.
			if (gridCategories.Selected.Rows.Count==0)
				if (gridCategories.ActiveRow!=null)
					selectedIndex=gridCategories.ActiveRow.Index;
				else
					return;
			else
				selectedIndex=gridCategories.Selected.Rows[0].Index;
			
			if (gridCategories.Rows[selectedIndex].Appearance==gridCategories.DisplayLayout.Appearances["Koristen"])
			{	buttErase.Enabled=false;
				return;
			}
			
			if (gridCategories.Rows[selectedIndex].Appearance==gridCategories.DisplayLayout.Appearances["Slobodan"])
			{	buttErase.Enabled=true;
				return;
			}

			// Rows with neither legend appearance cannot be erased.
			buttErase.Enabled=false;
		}
		#endregion

		private int FindBaseValueInCategories(string BaseValue)
		{
			OleDbCommand oledbCommand;
			OleDbDataReader oledbReader=null;
			
			// Returns the BaseValueID of the first match, -1 when nothing matches, and -999 when
			// the query throws.
			oledbCommand=new OleDbCommand("SELECT AttributeID, TextVal, BaseValueID FROM BASE_VALUES WHERE TextVal = " + SQLFormatter.FormatString(BaseValue) + " AND AttributeID = " + 9, BelveTro.FSystem.Context.FireOPS_Database);					
			try
			{				
				oledbReader = oledbCommand.ExecuteReader();
				int difficultyBaseID=-1;
				if (oledbReader.Read())
				{
					difficultyBaseID=LoaderHelper.GetInt32Column(oledbReader, "BaseValueID");
					oledbReader.Close();
					oledbCommand.Dispose();
					return difficultyBaseID;
				}
				else
				{
					oledbReader.Close();
					oledbCommand.Dispose();
					return -1;
				}

			}
			catch(System.Exception)
			{
				if (oledbReader!=null)
					oledbReader.Close();
				oledbCommand.Dispose();
				return -999;
			}		
			
		}
	}
}
