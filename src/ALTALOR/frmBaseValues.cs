/*
 * Edits the text values of fixed attributes of type 1. All of BASE_VALUES is loaded into one grid,
 * which is filtered to the attribute chosen in the combo box. Load sets up both data sets and the
 * adapter commands, then selects the first attribute, which applies the first filter. Grid add,
 * update and delete events set _changed. Saving, switching attribute or leaving either writes the
 * edits through UpdateXMLFiles or drops them, and then RefreshGrid reloads from the database. A
 * save also queues songs that use a modified value into CHANGED_SONGS_LIST and opens a song XML
 * update dialog.
 */
namespace ALTALOR
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	/// <summary>
	/// Forma za izmjenu baznih vrijednosti atributa.
	/// </summary>
	public class frmBaseValues : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox comboBox;
		private System.Windows.Forms.Label labelOpis;
		private System.Windows.Forms.Button buttOdbaci;
		/// <summary>
		/// ATTRIBUTES rows are kept in combo box order, so Rows[comboBox.SelectedIndex] gives the
		/// chosen attribute's ID in column 0 and its description in column 2.
		/// </summary>
		private System.Data.DataSet _attribDataSet;
		/// <summary>
		/// Holds every BASE_VALUES row in a single "values" table, while the grid only filters it.
		/// Pending edits for all attributes live here until they are saved or refetched.
		/// </summary>
		private System.Data.DataSet _valueDataSet;
		/// <summary>
		/// Load, refresh and save all use this adapter. OleDb binds parameters by position, so each
		/// command's parameter order must match its ? markers.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter _valueAdapter;
		/// <summary>
		/// Grid edit and delete events set this, and save, discard and the prompt clear it. It
		/// gates the save button and the prompts on attribute switch and exit.
		/// </summary>
		private bool _changed;

		private Janus.Windows.GridEX.GridEX gridLista;
		private System.Windows.Forms.Button buttSpremi;
		private System.Windows.Forms.Button buttIzlaz;
		private System.Windows.Forms.Button buttObriši;

		private System.ComponentModel.Container components = null;

		public frmBaseValues()
		{
			InitializeComponent();
			_changed = false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form kod
		private void InitializeComponent()
		{
			this.comboBox = new System.Windows.Forms.ComboBox();
			this.labelOpis = new System.Windows.Forms.Label();
			this.gridLista = new Janus.Windows.GridEX.GridEX();
			this.buttOdbaci = new System.Windows.Forms.Button();
			this.buttSpremi = new System.Windows.Forms.Button();
			this.buttIzlaz = new System.Windows.Forms.Button();
			this.buttObriši = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.gridLista)).BeginInit();
			this.SuspendLayout();
			// 
			// comboBox
			// 
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox.Location = new System.Drawing.Point(8, 8);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(208, 21);
			this.comboBox.TabIndex = 0;
			this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// labelOpis
			// 
			this.labelOpis.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelOpis.Location = new System.Drawing.Point(8, 40);
			this.labelOpis.Name = "labelOpis";
			this.labelOpis.Size = new System.Drawing.Size(208, 72);
			this.labelOpis.TabIndex = 1;
			// 
			// gridLista
			// 
			this.gridLista.Location = new System.Drawing.Point(8, 120);
			this.gridLista.Name = "gridLista";
			this.gridLista.Size = new System.Drawing.Size(208, 232);
			this.gridLista.TabIndex = 2;
			this.gridLista.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.NextCellWithinRow;
			this.gridLista.RecordsDeleted += new System.EventHandler(this.gridLista_RecordsDeleted);
			this.gridLista.RecordAdded += new System.EventHandler(this.gridLista_RecordAdded);
			this.gridLista.DeletingRecords += new System.ComponentModel.CancelEventHandler(this.gridLista_DeletingRecords);
			this.gridLista.RecordUpdated += new System.EventHandler(this.gridLista_RecordUpdated);
			// 
			// buttOdbaci
			// 
			this.buttOdbaci.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttOdbaci.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttOdbaci.Location = new System.Drawing.Point(115, 360);
			this.buttOdbaci.Name = "buttOdbaci";
			this.buttOdbaci.Size = new System.Drawing.Size(48, 32);
			this.buttOdbaci.TabIndex = 5;
			this.buttOdbaci.Text = "Poništi";
			this.buttOdbaci.Click += new System.EventHandler(this.buttOdbaci_Click);
			// 
			// buttSpremi
			// 
			this.buttSpremi.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttSpremi.Location = new System.Drawing.Point(9, 360);
			this.buttSpremi.Name = "buttSpremi";
			this.buttSpremi.Size = new System.Drawing.Size(48, 32);
			this.buttSpremi.TabIndex = 3;
			this.buttSpremi.Text = "Spremi";
			this.buttSpremi.Click += new System.EventHandler(this.buttSpremi_Click);
			// 
			// buttIzlaz
			// 
			this.buttIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttIzlaz.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttIzlaz.Location = new System.Drawing.Point(168, 360);
			this.buttIzlaz.Name = "buttIzlaz";
			this.buttIzlaz.Size = new System.Drawing.Size(48, 32);
			this.buttIzlaz.TabIndex = 6;
			this.buttIzlaz.Text = "Izlaz";
			this.buttIzlaz.Click += new System.EventHandler(this.buttIzlaz_Click);
			// 
			// buttObriši
			// 
			this.buttObriši.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttObriši.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttObriši.Location = new System.Drawing.Point(62, 360);
			this.buttObriši.Name = "buttObriši";
			this.buttObriši.Size = new System.Drawing.Size(48, 32);
			this.buttObriši.TabIndex = 4;
			this.buttObriši.Text = "Obriši";
			this.buttObriši.Click += new System.EventHandler(this.buttObriši_Click);
			// 
			// frmBaseValues
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttIzlaz;
			this.ClientSize = new System.Drawing.Size(226, 400);
			this.Controls.Add(this.buttObriši);
			this.Controls.Add(this.buttIzlaz);
			this.Controls.Add(this.buttSpremi);
			this.Controls.Add(this.buttOdbaci);
			this.Controls.Add(this.gridLista);
			this.Controls.Add(this.labelOpis);
			this.Controls.Add(this.comboBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBaseValues";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Izmjena atributa";
			this.Load += new System.EventHandler(this.frmBaseValues_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridLista)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmBaseValues_Load(object sender, System.EventArgs e)
		{
			// povuci iz BASE_VALUES
			_valueDataSet = new DataSet();
			// Loads the rows of every attribute, not only the selected one.
			_valueAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT BaseValueID,AttributeID,TextVal,IntVal FROM BASE_VALUES", BelveTro.FSystem.Context.FireOPS_Database);
			_valueAdapter.Fill(_valueDataSet, "values");
			// napiši dodaj-komandu
			System.Data.OleDb.OleDbCommand insertCommand = new System.Data.OleDb.OleDbCommand("INSERT INTO BASE_VALUES (AttributeID,TextVal) VALUES (@AttributeID, @TextVal)", BelveTro.FSystem.Context.FireOPS_Database);
			// The insert sends only AttributeID and TextVal, so the BaseValueID written into the
			// grid row by gridLista_RecordAdded is not part of it.
			insertCommand.Parameters.Add("@AttributeID", System.Data.OleDb.OleDbType.BigInt, 5, "AttributeID");
			insertCommand.Parameters.Add("@TextVal", System.Data.OleDb.OleDbType.VarChar, 100, "TextVal");
			_valueAdapter.InsertCommand = insertCommand;
			// azuriraj-komanda
			System.Data.OleDb.OleDbCommand updateCommand = new System.Data.OleDb.OleDbCommand("UPDATE BASE_VALUES SET  TextVal = ? WHERE BaseValueID = ?", BelveTro.FSystem.Context.FireOPS_Database);
			// TextVal comes before BaseValueID to match the two ? markers in SET and then WHERE.
			updateCommand.Parameters.Add("@TextVal", System.Data.OleDb.OleDbType.VarChar, 100, "TextVal");
			updateCommand.Parameters.Add("@BaseValueID", System.Data.OleDb.OleDbType.BigInt, 5, "BaseValueID");
			_valueAdapter.UpdateCommand = updateCommand;
			// napiši brisi-komandu
			System.Data.OleDb.OleDbCommand deleteCommand = new System.Data.OleDb.OleDbCommand("DELETE FROM BASE_VALUES  WHERE BaseValueID = ? ", BelveTro.FSystem.Context.FireOPS_Database);
			deleteCommand.Parameters.Add("@BaseValueID", System.Data.OleDb.OleDbType.BigInt, 5, "BaseValueID");
			_valueAdapter.DeleteCommand = deleteCommand;
			// povuci sve Fixed atribute i napuni combo box
			_attribDataSet = new DataSet();
			// The column order AttributeID, Name, Description is what the index lookups elsewhere
			// in the form rely on.
			System.Data.OleDb.OleDbDataAdapter attribAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT AttributeID,Name,Description FROM ATTRIBUTES WHERE Fixed = true AND AttrTypeID = 1", BelveTro.FSystem.Context.FireOPS_Database);
			attribAdapter.Fill(_attribDataSet);

			comboBox.Items.Clear();
			// Names are added in row order so that the combo index equals the DataTable row index.
			foreach (DataRow a in _attribDataSet.Tables[0].Rows)
			{ comboBox.Items.Add(a[1].ToString()); }

			gridLista.SetDataBinding(_valueDataSet, "values");
			gridLista.RetrieveStructure();
			gridLista.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
			gridLista.GroupByBoxVisible = false;
			// Hides BaseValueID, AttributeID and IntVal, leaving only TextVal (column 2) visible.
			// The indices follow the column order of the SELECT.
			gridLista.RootTable.Columns[0].Visible = false;
			gridLista.RootTable.Columns[1].Visible = false;
			gridLista.RootTable.Columns[3].Visible = false;
			gridLista.ColumnAutoResize = true;
			gridLista.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			gridLista.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			gridLista.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			// Sorting by BaseValueID ascending keeps newly added rows, which get the highest ID,
			// at the bottom.
			gridLista.RootTable.SortKeys.Add(new Janus.Windows.GridEX.GridEXSortKey(gridLista.RootTable.Columns[0], Janus.Windows.GridEX.SortOrder.Ascending));
			// Setting the index fires comboBox_SelectedIndexChanged, which applies the filter.
			// This needs at least one attribute row, because index 0 on an empty list throws.
			comboBox.SelectedIndex=0;
		}

		private void buttOdbaci_Click(object sender, System.EventArgs e)
		{
			// RefreshGrid clears the data set before refilling it, so all pending edits are
			// dropped.
			RefreshGrid();
			_changed = false;
		}

		private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Pending edits are saved or dropped before the filter moves, and both paths refetch
			// the grid.
			if (_changed) pitajZaPromjene();
			string opis =  _attribDataSet.Tables[0].Rows[comboBox.SelectedIndex][2].ToString();
			this.labelOpis.Text = opis;

			// Rows of other attributes are hidden but stay in the data set, so their pending edits
			// survive the switch.
			gridLista.RootTable.FilterCondition =
				new Janus.Windows.GridEX.GridEXFilterCondition(gridLista.RootTable.Columns[1],
				Janus.Windows.GridEX.ConditionOperator.Equal, _attribDataSet.Tables[0].Rows[comboBox.SelectedIndex][0]);
		}

		// vrati najveću ID vrijednost
		private int GetLastBaseValueID()
		{
			// Reads the highest BaseValueID stored in the database, so unsaved new rows are not
			// counted. An empty table returns 0, which makes the first new ID 1.
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("SELECT TOP 1 BaseValueID FROM BASE_VALUES ORDER BY BaseValueID DESC",  BelveTro.FSystem.Context.FireOPS_Database);
			System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
			if (!reader.Read()) { reader.Close();return 0; }
			int ret = reader.GetInt32(0);
			reader.Close();
			return ret;
		}
		
		// RecordAdded - postavi ID i vezu na atribut 
		private void gridLista_RecordAdded(object sender, System.EventArgs e)
		{
			// nađi novododani record
			for (int i=0;i<gridLista.RowCount;i++)
			{
				// A new row is recognised by its empty BaseValueID cell. The first such row gets
				// the next ID (a stored maximum of 41 gives 42), the selected attribute's ID and
				// an IntVal of 0.
				if (gridLista.GetRow(i).Cells[0].Value.ToString().Length==0)
				{
					gridLista.GetRow(i).BeginEdit();
					gridLista.GetRow(i).Cells[0].Value = GetLastBaseValueID()+1;
					gridLista.GetRow(i).Cells[1].Value = (int)_attribDataSet.Tables[0].Rows[comboBox.SelectedIndex][0];
					gridLista.GetRow(i).Cells[3].Value = 0;
					gridLista.GetRow(i).EndEdit();
					break;
				}
			}

			// provjeri da ne postoji duplikat-atribut
			System.Collections.Hashtable ht = new Hashtable();
			bool found = false;
			// The key is AttributeID followed by TextVal, so "3" and "Rock" give "3Rock". A later
			// row with a key already seen is reported and deleted, and the cursor goes back to the
			// first row.
			for (int i=0;i<gridLista.RowCount;i++)
			{
				if (!ht.Contains(gridLista.GetRow(i).Cells[1].Value.ToString()+gridLista.GetRow(i).Cells[2].Value.ToString()))
				{
					ht.Add(gridLista.GetRow(i).Cells[1].Value.ToString()+gridLista.GetRow(i).Cells[2].Value.ToString(), gridLista.GetRow(i).Cells[2].Value.ToString());
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(comboBox.Text+" \"" + gridLista.GetRow(i).Cells[2].Value.ToString() + "\" već postoji.");
					gridLista.MoveTo(gridLista.GetRow(i));
					gridLista.Delete();
					gridLista.MoveFirst();
					found = true;
				}
			}
			
			// Rejecting a duplicate leaves _changed as it was.
			if (!found)
				_changed=true;
		}

		private void gridLista_RecordsDeleted(object sender, System.EventArgs e)
		{
			_changed=true;
		}

		private void gridLista_RecordUpdated(object sender, System.EventArgs e)
		{
			_changed=true;
		}

		private void buttSpremi_Click(object sender, System.EventArgs e)
		{
			// With no pending edits nothing is written and the update dialog is not shown.
			if (!this._changed)
			{
				return;
			}

			spremiPromjene();
		}

		private void spremiPromjene()
		{
			try 
			{
				UpdateXMLFiles();
			}
			catch (System.Data.OleDb.OleDbException)
			{
				MessageBox.Show("Nije moguće provesti spremanje u bazu.\nNeka od obrisanih vrijednosti se koristi.", "Greška");
			}
			// Refetching runs even after a failed save, so edits that were not written are
			// dropped.
			RefreshGrid();
			_changed=false;
		}

		private void pitajZaPromjene()
		{
			// Answering No drops the edits, because both answers end with a refetch.
			DialogResult r = MessageBox.Show("Želite li spremiti promjene?","Promjene",MessageBoxButtons.YesNo);
			if (r==DialogResult.Yes)
			{
				spremiPromjene();
			}
			RefreshGrid();
			_changed=false;
		}

		private void buttIzlaz_Click(object sender, System.EventArgs e)
		{
			if (_changed)
				pitajZaPromjene();
			// Any prompt has already been answered before the form closes.
			this.Close();

		}

		private void RefreshGrid()
		{
			// Clearing first stops Fill from merging fresh rows into stale ones. After the refetch
			// the first row is selected if there is one.
			_valueDataSet.Clear();
			_valueAdapter.Fill(_valueDataSet, "values");
			gridLista.Refetch();
			gridLista.SelectedItems.Clear();
			if (gridLista.RowCount>0)
			{
				gridLista.SelectedItems.Add(0);
			}
		}

		private void buttObriši_Click(object sender, System.EventArgs e)
		{
			gridLista.Delete();
		}

		private void gridLista_DeletingRecords(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A negative Row means there is no current row, so there is nothing to check.
			if (gridLista.Row<0) return;
			// The current row's BaseValueID is looked up as an EnumVal in [VALUES]. A match
			// cancels the deletion, and otherwise the deletion counts as a change.
			if (IsBaseValueValueUsed(Convert.ToInt32(gridLista.GetRow(gridLista.Row).Cells[0].Value)))
			{
				e.Cancel=true;
				System.Windows.Forms.MessageBox.Show("Nije moguće obrisati ovaj atribut jer je u upotrebi.","Greška");
			}
			else _changed = true;
		}

		private bool IsBaseValueValueUsed(int id)
		{
			// Stays -1 when no row is found or the query throws, and either case returns false,
			// which allows the deletion.
			int retVal = -1;
			System.Data.OleDb.OleDbCommand command = null;
			System.Data.OleDb.OleDbDataReader reader = null;
			try 
			{
				command = new System.Data.OleDb.OleDbCommand(@"SELECT EnumVal FROM [VALUES] WHERE EnumVal = " + id + ";"
					,BelveTro.FSystem.Context.FireOPS_Database);
				reader = command.ExecuteReader();
				if (reader.Read()) 
				{ 
					retVal = 1;
				}
			}
			catch
			{
				retVal = -1;
			}
			finally
			{
				if (reader!=null)
					reader.Close();
				if (command!=null)
					command.Dispose();
			}
			if (retVal==1) return true; else return false;
		}

		// provjeri da ni odbacene vrijednosti nisu u uporabi
		// update BAZE:
		// sve promjene
		// update vrijednosti u song_db!!!!
		private void UpdateXMLFiles ()
		{
			// Collects the BaseValueIDs of modified rows, such as "4, 7", for the IN clause after
			// saving. Added and deleted rows are not collected.
			string sADABase = "";
			foreach (DataRow row in _valueDataSet.Tables["values"].Rows)
			{
				if (row.RowState == DataRowState.Modified)
				{
					// For AttributeID 9 the original TextVal is looked up by name in KATEGORIJA.
					// On a match the edit is reverted, so Update writes the old text back, and the
					// row is left out of the list.
					if (row["AttributeID"].ToString() == "9") // kategorije
					{
						System.Data.OleDb.OleDbCommand cmdKat = new System.Data.OleDb.OleDbCommand(
							@"SELECT KategorijaID FROM KATEGORIJA WHERE Naziv = ?;", BelveTro.FSystem.Context.FireOPS_Database);
						cmdKat.Parameters.AddWithValue("@Naziv", row["TextVal", System.Data.DataRowVersion.Original].ToString());
						System.Data.OleDb.OleDbDataReader readerKat = cmdKat.ExecuteReader();
						bool jeKategorija = readerKat.Read();
						if (jeKategorija) 
						{
							row["TextVal"] = row["TextVal", System.Data.DataRowVersion.Original].ToString(); // poništavanje promjene
						}
						readerKat.Close();
						cmdKat.Dispose();

						if (jeKategorija)
							MessageBox.Show("Vrijednost '" + row["TextVal"] + "' je vezana sa glavnim kategorijama i ne smije se mjenjati...");
						else
						{
							if (sADABase != "") sADABase += ", ";
							sADABase += row["BaseValueID"].ToString();
						}
					}
					else
					{
						if (sADABase != "") sADABase += ", ";
						sADABase += row["BaseValueID"].ToString();
					}
				}
			}
			// Writes pending inserts, updates and deletes for all attributes. It must run after
			// the loop, because Update resets the RowState values the loop reads.
			_valueAdapter.Update(_valueDataSet, "values");

			// dohvati sve pjesme koje su koristile te stare vrijednosti
			System.Data.OleDb.OleDbCommand command;
			System.Data.OleDb.OleDbDataReader reader;
			ArrayList pjesmeIDs;
			// With no modified rows the song query is skipped and the list stays empty.
			if (sADABase != "")
			{
				command = new System.Data.OleDb.OleDbCommand(
					@"SELECT PjesmaID FROM [VALUES] WHERE EnumVal IN ( " + sADABase + " );",
					BelveTro.FSystem.Context.FireOPS_Database);
				reader = command.ExecuteReader();

				// dohvati pjesmaIDs
				pjesmeIDs = new ArrayList();
				while (reader.Read()) 
					pjesmeIDs.Add(reader.GetInt32(0).ToString());
				reader.Close();
				command.Dispose();
			}
			else pjesmeIDs = new ArrayList();
			
			// dodaj u CHANGED_SONGS_LIST
			foreach (string s in pjesmeIDs)
			{
				// Songs already in CHANGED_SONGS_LIST are skipped, and the others are inserted
				// with the current time.
				command = new System.Data.OleDb.OleDbCommand(
					@"SELECT PjesmaID FROM CHANGED_SONGS_LIST WHERE PjesmaID = " + s + ";",
					BelveTro.FSystem.Context.FireOPS_Database);
				reader = command.ExecuteReader();
				
				if (reader.Read())
				{
					reader.Close();
					command.Dispose();
					continue;
				}
				
				reader.Close(); 
				command.Dispose();
				command = new System.Data.OleDb.OleDbCommand(
					@"INSERT INTO CHANGED_SONGS_LIST VALUES ( " + s + ", " + BelveTro.Common.SQLFormatter.FormatDateTime(DateTime.Now)+ " );",
					BelveTro.FSystem.Context.FireOPS_Database);
				command.ExecuteNonQuery();
				command.Dispose();
			}
			
			// update svih XML-ova koji su potrebni
			BelveTro.UpdateSongXMLForm.UpdateSongXMLForm f = new BelveTro.UpdateSongXMLForm.UpdateSongXMLForm(BelveTro.FSystem.Context.FireOPS_Database);
			f.ShowDialog();
		}

	}
}
