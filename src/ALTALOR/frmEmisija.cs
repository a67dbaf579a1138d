/*
 * Edits one record of the EMISIJE table together with its STAVKA_EMISIJE rows in a popup dialog;
 * each of those rows pairs a block from SAVED_QUERIES with a percentage share. On load, three
 * OleDb adapters fill one DataSet, and two list views show all defined blocks and the blocks in
 * the record; a block's ID travels in a list subitem that no column displays. Name and description
 * edits go straight into the record's DataSet row. Block membership and shares stay in the list
 * views until OK validates them and reconciles the item rows with the list. UpdateDatabase then
 * writes the record and its items inside one transaction, record first, so the RowUpdated handler
 * can copy a newly generated identity into the item rows before they are inserted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace ALTALOR
{
	public class frmEmisija : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Label label3;

		/// <summary>
		/// Set by the TextChanged handlers and exposed through NazivEmisijePromijenjen and
		/// OpisEmisijePromijenjen. Loading a stored record also sets them, because assigning a
		/// different Text raises TextChanged.
		/// </summary>
		private bool _NazivEmisijePromijenjen = false;
		private bool _OpisEmisijePromijenjen = false;

		private System.Windows.Forms.TextBox txtNazivEmisije;
		private System.Windows.Forms.Button buttCancel;
		private System.Windows.Forms.Button buttOK;
		private System.Windows.Forms.TextBox txtOpisEmisije;
		private System.Windows.Forms.Button buttUbaci;
		private System.Windows.Forms.Button buttIzbaci;
		private System.Windows.Forms.TextBox txtZastupljenostBloka;
		private System.Windows.Forms.ListView lstBlokoviUEmisiji;
		/// <summary>
		/// Holds the tables Emisije, Stavka_emisije and Saved_queries. GetEmisijaFromDatabase
		/// creates it anew, and most handlers read it, so they rely on the Load event having run.
		/// </summary>
		private System.Data.DataSet _dsEmisija;	
		/// <summary>
		/// The first two adapters carry command builders and RowUpdated handlers for saving; the
		/// third only fills the block list.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter _emisijaAdapter,
			_stavkeEmisijeAdapter,
			_sviBlokoviAdapter;
		private System.Data.OleDb.OleDbCommandBuilder _emisijaCB, _stavkeCB;
		/// <summary>
		/// Shared between UpdateDatabase and OnEmisijeRowUpdated so the identity query runs inside
		/// the same transaction as the inserts.
		/// </summary>
		private System.Data.OleDb.OleDbTransaction _myTrans;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Holds -1 when the form is opened for a new record. The value is pasted into both select
		/// queries and is used as the EmisijaID of newly added item rows.
		/// </summary>
		private long _EmisijaID;
		private System.Windows.Forms.ListView lstSviBlokovi;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label5;

		#region "Konstruktori i destruktori"
		/// <summary>
		/// Only stores the ID; the record is read when the Load event runs.
		/// </summary>
		public frmEmisija(long EmisijaID)
		{
			InitializeComponent();
			this._EmisijaID = EmisijaID;
		}
		
		/// <summary>
		/// Uses ID -1 for a new record. When the select returns no record row,
		/// GetEmisijaFromDatabase builds a blank one.
		/// </summary>
		public frmEmisija()
		{
			InitializeComponent();
			this._EmisijaID = -1;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region "Windows Form Designer generated code"
		/// <summary>
		/// Wires the form's Load, text, key, list and button handlers. Ubaci, Izbaci and the share
		/// box start disabled and are enabled by the selection handlers, and the share box accepts
		/// at most three characters.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtNazivEmisije = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lstSviBlokovi = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.label2 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lstBlokoviUEmisiji = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.label4 = new System.Windows.Forms.Label();
			this.buttCancel = new System.Windows.Forms.Button();
			this.buttOK = new System.Windows.Forms.Button();
			this.txtOpisEmisije = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.buttUbaci = new System.Windows.Forms.Button();
			this.buttIzbaci = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtZastupljenostBloka = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(76, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Naziv emisije:";
			// 
			// txtNazivEmisije
			// 
			this.txtNazivEmisije.Location = new System.Drawing.Point(84, 4);
			this.txtNazivEmisije.Name = "txtNazivEmisije";
			this.txtNazivEmisije.Size = new System.Drawing.Size(240, 20);
			this.txtNazivEmisije.TabIndex = 1;
			this.txtNazivEmisije.Text = "";
			this.txtNazivEmisije.TextChanged += new System.EventHandler(this.txtNazivEmisije_TextChanged);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lstSviBlokovi,
																				 this.label2});
			this.panel1.Location = new System.Drawing.Point(8, 32);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(152, 240);
			this.panel1.TabIndex = 3;
			// 
			// lstSviBlokovi
			// 
			this.lstSviBlokovi.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstSviBlokovi.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader2});
			this.lstSviBlokovi.FullRowSelect = true;
			this.lstSviBlokovi.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstSviBlokovi.HideSelection = false;
			this.lstSviBlokovi.Location = new System.Drawing.Point(0, 16);
			this.lstSviBlokovi.Name = "lstSviBlokovi";
			this.lstSviBlokovi.Size = new System.Drawing.Size(152, 224);
			this.lstSviBlokovi.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstSviBlokovi.TabIndex = 1;
			this.lstSviBlokovi.View = System.Windows.Forms.View.Details;
			this.lstSviBlokovi.SelectedIndexChanged += new System.EventHandler(this.lstSviBlokovi_SelectedIndexChanged);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Naziv bloka";
			this.columnHeader2.Width = 150;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.SystemColors.Highlight;
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(150, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Definirani blokovi";
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lstBlokoviUEmisiji,
																				 this.label4});
			this.panel2.Location = new System.Drawing.Point(168, 32);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(236, 124);
			this.panel2.TabIndex = 4;
			// 
			// lstBlokoviUEmisiji
			// 
			this.lstBlokoviUEmisiji.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstBlokoviUEmisiji.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								  this.columnHeader1,
																								  this.columnHeader3});
			this.lstBlokoviUEmisiji.Dock = System.Windows.Forms.DockStyle.Top;
			this.lstBlokoviUEmisiji.FullRowSelect = true;
			this.lstBlokoviUEmisiji.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstBlokoviUEmisiji.HideSelection = false;
			this.lstBlokoviUEmisiji.Location = new System.Drawing.Point(0, 16);
			this.lstBlokoviUEmisiji.Name = "lstBlokoviUEmisiji";
			this.lstBlokoviUEmisiji.Size = new System.Drawing.Size(234, 104);
			this.lstBlokoviUEmisiji.TabIndex = 2;
			this.lstBlokoviUEmisiji.View = System.Windows.Forms.View.Details;
			this.lstBlokoviUEmisiji.SelectedIndexChanged += new System.EventHandler(this.lstBlokoviUEmisiji_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Naziv bloka";
			this.columnHeader1.Width = 152;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Zastupljenost";
			this.columnHeader3.Width = 80;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.SystemColors.Highlight;
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(234, 16);
			this.label4.TabIndex = 1;
			this.label4.Text = "Blokovi u emisiji";
			// 
			// buttCancel
			// 
			this.buttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttCancel.Location = new System.Drawing.Point(328, 304);
			this.buttCancel.Name = "buttCancel";
			this.buttCancel.TabIndex = 21;
			this.buttCancel.Text = "Obustavi";
			this.buttCancel.Click += new System.EventHandler(this.buttCancel_Click);
			// 
			// buttOK
			// 
			this.buttOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttOK.Location = new System.Drawing.Point(248, 304);
			this.buttOK.Name = "buttOK";
			this.buttOK.TabIndex = 20;
			this.buttOK.Text = "OK";
			this.buttOK.Click += new System.EventHandler(this.buttOK_Click);
			// 
			// txtOpisEmisije
			// 
			this.txtOpisEmisije.Location = new System.Drawing.Point(168, 228);
			this.txtOpisEmisije.Multiline = true;
			this.txtOpisEmisije.Name = "txtOpisEmisije";
			this.txtOpisEmisije.Size = new System.Drawing.Size(236, 68);
			this.txtOpisEmisije.TabIndex = 24;
			this.txtOpisEmisije.Text = "";
			this.txtOpisEmisije.TextChanged += new System.EventHandler(this.txtOpisEmisije_TextChanged);
			// 
			// label7
			// 
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label7.Location = new System.Drawing.Point(168, 208);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 16);
			this.label7.TabIndex = 23;
			this.label7.Text = "Opis emisije";
			// 
			// buttUbaci
			// 
			this.buttUbaci.Enabled = false;
			this.buttUbaci.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttUbaci.Location = new System.Drawing.Point(8, 271);
			this.buttUbaci.Name = "buttUbaci";
			this.buttUbaci.Size = new System.Drawing.Size(152, 23);
			this.buttUbaci.TabIndex = 25;
			this.buttUbaci.Text = "Ubaci u emisiju";
			this.buttUbaci.Click += new System.EventHandler(this.buttUbaci_Click);
			// 
			// buttIzbaci
			// 
			this.buttIzbaci.Enabled = false;
			this.buttIzbaci.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttIzbaci.Location = new System.Drawing.Point(168, 155);
			this.buttIzbaci.Name = "buttIzbaci";
			this.buttIzbaci.Size = new System.Drawing.Size(236, 23);
			this.buttIzbaci.TabIndex = 26;
			this.buttIzbaci.Text = "Izbaci iz emisije";
			this.buttIzbaci.Click += new System.EventHandler(this.buttIzbaci_Click);
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(168, 184);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 20);
			this.label3.TabIndex = 27;
			this.label3.Text = "Zastupljenost bloka:";
			// 
			// txtZastupljenostBloka
			// 
			this.txtZastupljenostBloka.Enabled = false;
			this.txtZastupljenostBloka.Location = new System.Drawing.Point(280, 181);
			this.txtZastupljenostBloka.MaxLength = 3;
			this.txtZastupljenostBloka.Name = "txtZastupljenostBloka";
			this.txtZastupljenostBloka.Size = new System.Drawing.Size(24, 20);
			this.txtZastupljenostBloka.TabIndex = 28;
			this.txtZastupljenostBloka.Text = "";
			this.txtZastupljenostBloka.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZastupljenostBloka_KeyPress);
			this.txtZastupljenostBloka.TextChanged += new System.EventHandler(this.txtZastupljenostBloka_TextChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(306, 184);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(14, 13);
			this.label5.TabIndex = 29;
			this.label5.Text = "%";
			// 
			// frmEmisija
			// 
			this.AcceptButton = this.buttOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttCancel;
			this.ClientSize = new System.Drawing.Size(414, 336);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label5,
																		  this.txtZastupljenostBloka,
																		  this.label3,
																		  this.buttIzbaci,
																		  this.buttUbaci,
																		  this.txtOpisEmisije,
																		  this.label7,
																		  this.buttCancel,
																		  this.buttOK,
																		  this.panel2,
																		  this.panel1,
																		  this.txtNazivEmisije,
																		  this.label1});
			this.Name = "frmEmisija";
			this.Text = "Definiranje emisije";
			this.Load += new System.EventHandler(this.frmEmisija_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void Form3_Load(object sender, System.EventArgs e)
		{
		
		}

		private void label5_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Widening the single column to the list's width lets the block title fill the row.
		/// </summary>
		private void frmEmisija_Load(object sender, System.EventArgs e)
		{	
			// Postavi listView na cijelu sirinu labele
			this.columnHeader2.Width = this.lstSviBlokovi.Width;

			// Punjenje emisijskog DataSeta iz baze podataka
			GetEmisijaFromDatabase();
		}

		#region "OnRowUpdated event handlers"
		// Dodajemo kontrolu nad dogadajima kada ce se azurirati baza podataka (update funkcija)
		// prema datasetu
		public void UpdateDatabase()
		{
			//define OleDbTransaction object for updates

			try
			{
				// OleDb requires every command run on a connection with a pending transaction to
				// have that transaction assigned, so each generated command and the select command
				// get it explicitly.
				_myTrans = BelveTro.FSystem.Context.FireOPS_Database.BeginTransaction();

				_emisijaCB.GetDeleteCommand().Transaction = _myTrans;
				_emisijaCB.GetInsertCommand().Transaction = _myTrans;
				_emisijaCB.GetUpdateCommand().Transaction = _myTrans;
				_emisijaAdapter.SelectCommand.Transaction = _myTrans;
				// The record is saved before its items. For a new record, OnEmisijeRowUpdated
				// writes the generated ID into the item rows at this point, before the items
				// adapter inserts them below.
				_emisijaAdapter.Update(_dsEmisija.Tables["Emisije"]);
			
				_stavkeCB.GetDeleteCommand().Transaction = _myTrans;
				_stavkeCB.GetInsertCommand().Transaction = _myTrans;
				_stavkeCB.GetUpdateCommand().Transaction = _myTrans;
				_stavkeEmisijeAdapter.SelectCommand.Transaction = _myTrans;
				// Item inserts, updates and deletes run in the same transaction, so a failure here
				// also undoes the record change above.
				_stavkeEmisijeAdapter.Update(_dsEmisija,"Stavka_emisije");
				_myTrans.Commit();
			}
			catch (System.Data.OleDb.OleDbException ex)
			{  
				// Rollback all changes.
				_myTrans.Rollback();
				System.Windows.Forms.MessageBox.Show(ex.Message,"Pogreška",MessageBoxButtons.OK,MessageBoxIcon.Error); 
			}
			catch (Exception ex)
			{
				// Rollback all changes.
				_myTrans.Rollback();
				System.Windows.Forms.MessageBox.Show(ex.Message,"Pogreška",MessageBoxButtons.OK,MessageBoxIcon.Error); 
			}
		}
	
		/// <summary>
		/// Replaces the error of a failed item row with a message naming the kind of statement. The
		/// status stays ErrorsOccurred, so the adapter raises this exception and UpdateDatabase
		/// rolls the whole transaction back.
		/// </summary>
		protected void OnStavkaEmisijeRowUpdated(object sender, OleDbRowUpdatedEventArgs args)
		{
			if (args.Status == System.Data.UpdateStatus.ErrorsOccurred)  
			{
				if (args.StatementType == StatementType.Insert)
                    //cancel insert emisije
                    args.Errors = new Exception("Neuspjelo dodavanje stavke. Obustava transakcije!");
				else if (args.StatementType == StatementType.Update)
					//cancel update emisije
					args.Errors = new Exception("Neuspjelo ažuriranje stavke. Obustava transakcije!");
				else 
					//cancel delete emisije
					args.Errors = new Exception("Neuspjelo brisanje stavke. Obustava transakcije!");
			}
		}

		/// <summary>
		/// Gives a failed record row a message that names it by NazivEmisije; on success, the else
		/// branch handles the identity of a new row.
		/// </summary>
		protected void OnEmisijeRowUpdated(object sender, OleDbRowUpdatedEventArgs args)
		{
			if (args.Status == System.Data.UpdateStatus.ErrorsOccurred)  
			{
				if (args.StatementType == StatementType.Insert)
					//cancel insert emisije
					args.Errors=new Exception("Neuspjelo dodavanje emisije " + args.Row["NazivEmisije"] + "!");
				else if (args.StatementType == StatementType.Update)
					//cancel update emisije
					args.Errors = new Exception("Neuspjelo ažuriranje emisije " + args.Row["NazivEmisije"] + "!");
				else 
					//cancel delete emisije
					args.Errors=new Exception("Neuspjelo brisanje emisije " + args.Row["NazivEmisije"] + "!");
			}
			else
			{
				// SELECT @@IDENTITY on the same connection and transaction returns the last
				// identity generated there, which is the insert just executed. The command is
				// created for each successful row but executed only for inserts.
				int newID = 0;
				//Define a command string to retrieve the latest Identity value.
				OleDbCommand myCommand = new OleDbCommand("SELECT @@IDENTITY",BelveTro.FSystem.Context.FireOPS_Database);
				//Associate the commnad with the transaction.
				myCommand.Transaction=_myTrans;

				if (args.StatementType == StatementType.Insert)  //gdje se dodaje nova emisija
				{
					//Retrieve the latest identity value from the database.
					newID = (int)myCommand.ExecuteScalar();

					//Set the value of the ParentId field in the newly added row to the latest 
					//identity value from the database.
					args.Row["EmisijaID"] = newID;

					// Moramo azurirati sve stavke te emisije
					foreach (System.Data.DataRow stavkaEmisije in _dsEmisija.Tables["Stavka_emisije"].Rows)
					{
						// Every item row in the table gets the new key. For example, if the new
						// record is inserted with identity 57, item rows added with EmisijaID -1
						// become rows with 57.
						stavkaEmisije["EmisijaID"] = newID;
					}
				}
			}
		}
		#endregion

		#region "Popunjavanje DataSeta emisijom"
		/// <summary>
		/// Rebuilds the DataSet and both lists from the database, then either starts a blank record
		/// or shows the stored one. An OleDbException is shown in a message box and leaves whatever
		/// was filled before it.
		/// </summary>
		private void GetEmisijaFromDatabase()
		{
			_dsEmisija = new System.Data.DataSet();

			try
			{
				// Select komande
                _emisijaAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM EMISIJE WHERE EmisijaID=" + _EmisijaID.ToString(), BelveTro.FSystem.Context.FireOPS_Database);
				_emisijaAdapter.RowUpdated += new OleDbRowUpdatedEventHandler(this.OnEmisijeRowUpdated);

                _stavkeEmisijeAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM STAVKA_EMISIJE WHERE EmisijaID=" + _EmisijaID.ToString(), BelveTro.FSystem.Context.FireOPS_Database);
                _stavkeEmisijeAdapter.RowUpdated += new OleDbRowUpdatedEventHandler(this.OnStavkaEmisijeRowUpdated);

                _sviBlokoviAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM SAVED_QUERIES", BelveTro.FSystem.Context.FireOPS_Database);
				//Tabela blokova je bez UpdateHandlera (samo za citanje)
			
				_emisijaAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				// AddWithKey loads primary keys, which Rows.Find needs. Saved_queries is searched
				// by its single key, and Stavka_emisije by a key passed as EmisijaID then BlokID,
				// so that table's key columns must be in that order.
				_stavkeEmisijeAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				_sviBlokoviAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
			
				// Create the commands for _emisijaCB
				_emisijaCB = new System.Data.OleDb.OleDbCommandBuilder(_emisijaAdapter);
				_stavkeCB = new System.Data.OleDb.OleDbCommandBuilder(_stavkeEmisijeAdapter);
				_emisijaCB.GetInsertCommand();
				_stavkeCB.GetInsertCommand();

				_emisijaAdapter.Fill(_dsEmisija,"Emisije");
				_stavkeEmisijeAdapter.Fill(_dsEmisija, "Stavka_Emisije");
				_sviBlokoviAdapter.Fill(_dsEmisija, "Saved_queries");
				
				// Popunjavanje listView kontrole sa svim blokovima u bazi
				System.Windows.Forms.ListViewItem tmpItem = null;
				this.lstSviBlokovi.Items.Clear();
				foreach (System.Data.DataRow blokRow in this._dsEmisija.Tables["Saved_queries"].Rows)
				{
					// The ID goes into a second subitem. The list has one column, so the ID is
					// hidden, but buttUbaci_Click reads it back as SubItems[1].
					System.Windows.Forms.ListViewItem.ListViewSubItem[] subitems = {
									new System.Windows.Forms.ListViewItem.ListViewSubItem(null, (string)blokRow["Title"]),
									new System.Windows.Forms.ListViewItem.ListViewSubItem(null,blokRow["SavedQueryID"].ToString())
													   };

					tmpItem = new System.Windows.Forms.ListViewItem(subitems,-1); 
					this.lstSviBlokovi.Items.Add(tmpItem);
				}
				
				// No stored row means a new record. A blank row owned by the current user is added
				// so the TextChanged handlers, which write only when exactly one row exists, have
				// a row to update.
				if (_dsEmisija.Tables["Emisije"].Rows.Count == 0)
				{
					//nova emisija
					txtNazivEmisije.Text = "";
					txtOpisEmisije.Text = "";
					lstBlokoviUEmisiji.Items.Clear();

					System.Data.DataRow noviEmisijaRow = _dsEmisija.Tables["Emisije"].NewRow();
					noviEmisijaRow["NazivEmisije"] = txtNazivEmisije.Text;
					noviEmisijaRow["OpisEmisije"] = txtOpisEmisije.Text;
					noviEmisijaRow["VlasnikID"] = BelveTro.FSystem.Context.User.UserID;
					this._dsEmisija.Tables["Emisije"].Rows.Add(noviEmisijaRow);
				}
				else if (this._dsEmisija.Tables["Emisije"].Rows.Count == 1)
				{	
					//dodati emisiju podacima o emisiji
					txtNazivEmisije.Text = this._dsEmisija.Tables["Emisije"].Rows[0]["NazivEmisije"].ToString();
					txtOpisEmisije.Text = this._dsEmisija.Tables["Emisije"].Rows[0]["OpisEmisije"].ToString();
					this.lstBlokoviUEmisiji.Items.Clear();
				
					//dohvatiti podatke o blokovima koji su u emisiji
					foreach (System.Data.DataRow stavkaEmisijeRow in this._dsEmisija.Tables["Stavka_emisije"].Rows)
					{
						string nazivBloka = null;
						// Each item's block is looked up by key. A missing block gives a warning
						// and a placeholder title, but the item is still listed with its ID so it
						// stays part of the record.
						long blokID = int.Parse(stavkaEmisijeRow["BlokID"].ToString());
						System.Data.DataRow blokRow = _dsEmisija.Tables["Saved_queries"].Rows.Find(blokID);
						if (blokRow != null)
						{
							nazivBloka = blokRow["Title"].ToString();
						}
						else
						{
							System.Windows.Forms.MessageBox.Show("Blok s ID-om " + blokID.ToString() + " ne postoji u bazi! Integritet baze je narušen",
								"Nepostojeći blok", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							nazivBloka = "NEPOSTOJEĆI BLOK";
						}

						// Subitems are title, share and block ID. The ID sits in a third subitem
						// that no column shows, and buttOK_Click matches list items to item rows
						// through it.
						System.Windows.Forms.ListViewItem.ListViewSubItem[] subitems = {
									new System.Windows.Forms.ListViewItem.ListViewSubItem(null,nazivBloka, System.Drawing.SystemColors.WindowText,
									System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)))),
									new System.Windows.Forms.ListViewItem.ListViewSubItem(null,stavkaEmisijeRow["ZastupljenostBloka"].ToString()),
									new System.Windows.Forms.ListViewItem.ListViewSubItem(null,blokID.ToString())
														   };

						tmpItem = new System.Windows.Forms.ListViewItem(subitems,-1); 
						this.lstBlokoviUEmisiji.Items.Add(tmpItem);
					}//end foreach
				
				}//end if
			}
			catch (System.Data.OleDb.OleDbException ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
		#endregion

		#region "EventHandlers"
		/// <summary>
		/// Choosing from all blocks turns off Izbaci. Ubaci is enabled only with a selection and at
		/// least one of the three show permissions.
		/// </summary>
		private void lstSviBlokovi_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			buttIzbaci.Enabled = false;

			if (this.lstSviBlokovi.SelectedItems.Count > 0)
			{
				if (BelveTro.FSystem.Context.Authorization.AddShows || BelveTro.FSystem.Context.Authorization.ModifyAllShows || BelveTro.FSystem.Context.Authorization.ModifyShows)
					buttUbaci.Enabled = true;
				else
					buttUbaci.Enabled = false;
			}
			else
			{
				buttUbaci.Enabled = false;
			}
		}

		private void txtNazivEmisije_TextChanged(object sender, System.EventArgs e)
		{
			this._NazivEmisijePromijenjen = true;
			// Writes only when exactly one record row exists, which GetEmisijaFromDatabase ensures
			// for a new record.
			if (this._dsEmisija.Tables["Emisije"].Rows.Count == 1)
				this._dsEmisija.Tables["Emisije"].Rows[0]["NazivEmisije"] = this.txtNazivEmisije.Text;
		}

		private void txtOpisEmisije_TextChanged(object sender, System.EventArgs e)
		{
			this._OpisEmisijePromijenjen = true;
			if (this._dsEmisija.Tables["Emisije"].Rows.Count == 1)
				this._dsEmisija.Tables["Emisije"].Rows[0]["OpisEmisije"] = this.txtOpisEmisije.Text;
		}

		/// <summary>
		/// The share box is enabled only for a single selection with permission, and it shows that
		/// item's share. Izbaci needs any selection plus permission. Ubaci is turned off so the
		/// buttons follow whichever list was last used.
		/// </summary>
		private void lstBlokoviUEmisiji_SelectedIndexChanged(object sender, System.EventArgs e)
		{	//ispuni zastupljenost bloka i omoguci/onemoguci buttone
			this.buttUbaci.Enabled = false;

			//Ispravi zastupljenostBloka
			if (this.lstBlokoviUEmisiji.SelectedItems.Count > 0)
			{
				if (lstBlokoviUEmisiji.SelectedItems.Count == 1)
				{
					if (BelveTro.FSystem.Context.Authorization.AddShows || BelveTro.FSystem.Context.Authorization.ModifyAllShows || BelveTro.FSystem.Context.Authorization.ModifyShows)
						this.txtZastupljenostBloka.Enabled = true;
					else
						this.txtZastupljenostBloka.Enabled = false;

					this.txtZastupljenostBloka.Text = this.lstBlokoviUEmisiji.SelectedItems[0].SubItems[1].Text;
				}
				else
				{
					this.txtZastupljenostBloka.Enabled = false;
				}

				if (BelveTro.FSystem.Context.Authorization.AddShows || BelveTro.FSystem.Context.Authorization.ModifyAllShows || BelveTro.FSystem.Context.Authorization.ModifyShows)
					 this.buttIzbaci.Enabled = true;
				else
					this.buttIzbaci.Enabled = false;
			}
			else
			{
				this.buttIzbaci.Enabled = false;
				txtZastupljenostBloka.Enabled = false;
			}
		}

		/// <summary>
		/// Each selected block is copied with share "0", so the OK check fails until shares are
		/// entered that total 100. A block already listed, matched by both title and ID, is
		/// reported and skipped.
		/// </summary>
		private void buttUbaci_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListViewItem tmpItem = null;
			foreach (System.Windows.Forms.ListViewItem lvItem in lstSviBlokovi.SelectedItems)
			{
				string nazivBloka = lvItem.SubItems[0].Text;
				string blokID = lvItem.SubItems[1].Text;

				System.Windows.Forms.ListViewItem.ListViewSubItem[] subitems = {
												new System.Windows.Forms.ListViewItem.ListViewSubItem(null,nazivBloka),
												new System.Windows.Forms.ListViewItem.ListViewSubItem(null,"0"),
												new System.Windows.Forms.ListViewItem.ListViewSubItem(null,blokID.ToString())
													   };

				tmpItem = new System.Windows.Forms.ListViewItem(subitems, -1); 

				//svaki blok moze biti u emisiji samo jednom
				//provjeri je li blok ubacen u emisiju u ListViewu
				bool blokVecUbacenUEmisiju = false;
				foreach (System.Windows.Forms.ListViewItem item in lstBlokoviUEmisiji.Items)
				{
					if ( (item.SubItems[0].Text == tmpItem.SubItems[0].Text) && (item.SubItems[2].Text == tmpItem.SubItems[2].Text))
					{
						blokVecUbacenUEmisiju = true;
						break;
					}
				}

				if (blokVecUbacenUEmisiju)
				{

					System.Windows.Forms.MessageBox.Show("Blok " + nazivBloka + " (ID: " + blokID.ToString() + ") je već ubačen u emisiju",
						"Pogreška pri ubacivanju bloka",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				else
				{
					// Ako je sve ok - ubaci blok u emisiju
					this.lstBlokoviUEmisiji.Items.Add(tmpItem);
				}
			}
		}

		/// <summary>
		/// Removal changes only the list; the matching item rows are deleted from the DataSet when
		/// OK reconciles them.
		/// </summary>
		private void buttIzbaci_Click(object sender, System.EventArgs e)
		{
			try
			{
				foreach (System.Windows.Forms.ListViewItem blokItem in lstBlokoviUEmisiji.SelectedItems)
				{
					this.lstBlokoviUEmisiji.Items.Remove(blokItem);
				}
			}
			catch (System.Data.OleDb.OleDbException ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Checks name, description and shares, and returns with the dialog still open on the first
		/// failure. When all pass, it sets DialogResult to OK and brings the DataSet in line with
		/// the list, leaving the database write to UpdateDatabase.
		/// </summary>
		private void buttOK_Click(object sender, System.EventArgs e)
		{
			// Neki od provjera
			if (this.NazivEmisije == "")
			{
				// ispisi upozorenje ne postojanje naziva
				System.Windows.Forms.MessageBox.Show("Unesite naziv emisije!","Neispravna definicija emisije",MessageBoxButtons.OK,MessageBoxIcon.Error); 
				return;
			}
			if (this.OpisEmisije == "")
			{
				// ispisi upozorenje ne postojanje opisa
				System.Windows.Forms.MessageBox.Show("Unesite opis emisije!","Neispravna definicija emisije",MessageBoxButtons.OK,MessageBoxIcon.Error); 
				return;
			}

			// Suma zastupljenosti blokova u emisiji mora biti 100
			int sumaZastupljenosti = 0;
			foreach (System.Windows.Forms.ListViewItem lvItem in this.lstBlokoviUEmisiji.Items)
			{
				// Shares are read back from the list text. For example, 40 + 35 + 25 = 100 passes,
				// while 50 + 40 = 90 is rejected. A cleared share box leaves an empty share.
				if (lvItem.SubItems[1].Text == "")
				{
					System.Windows.Forms.MessageBox.Show("Unesite zastupljenost bloka " + lvItem.SubItems[0].Text + "!","Neispravna definicija emisije",MessageBoxButtons.OK,MessageBoxIcon.Error); 
					return;
				}
				sumaZastupljenosti += int.Parse(lvItem.SubItems[1].Text.ToString());
			}
			if (sumaZastupljenosti != 100)
			{
				// ispisi upozorenje o sumi zastupljenosti
				System.Windows.Forms.MessageBox.Show("Suma zastupljenosti blokova u emisiji nije 100%!","Neispravna definicija emisije",MessageBoxButtons.OK,MessageBoxIcon.Error); 
				return;
			}


			// Setting DialogResult on a modal form closes it after this handler returns, so the
			// DataSet edits below still run first.
			base.DialogResult = DialogResult.OK;			

			try
			{
				//Ispravi emisijski DataSet
				_dsEmisija.Tables["Emisije"].Rows[0]["NazivEmisije"] = (this.txtNazivEmisije.Text);
				_dsEmisija.Tables["Emisije"].Rows[0]["OpisEmisije"] = (this.txtOpisEmisije.Text);

				//Brisi one stavke koje nisu u listView-u Blokovi u emisiji
				bool blokPostojiUListView = false;
				// Pass one deletes item rows whose BlokID no list item carries. For example, with
				// rows for blocks 3 and 5 and list items 5 and 8, row 3 is deleted here, then pass
				// two updates row 5 and adds row 8.
				for (int i=0 ; i < _dsEmisija.Tables["Stavka_emisije"].Rows.Count ; i++)
				{
					blokPostojiUListView = false;
					System.Data.DataRow stavkaEmisijeRow = _dsEmisija.Tables["Stavka_emisije"].Rows[i];
				
					foreach (System.Windows.Forms.ListViewItem lvItem in lstBlokoviUEmisiji.Items)
					{
						if (lvItem.SubItems[2].Text.Equals(stavkaEmisijeRow["BlokID"].ToString()))
						{ //stavka postoji
							blokPostojiUListView = true;
							break;
						}
					}

					if (!blokPostojiUListView)
						stavkaEmisijeRow.Delete();
				}//end for

				//Unesi izmjene i dodatne blokove u _dsEmisija
				foreach (System.Windows.Forms.ListViewItem lvItem in this.lstBlokoviUEmisiji.Items)
				{
					//Dohvati stavku emisije s _EmisijaID i blokID
					long blokID = int.Parse(lvItem.SubItems[2].Text); //blok ID
					// Find uses the key (EmisijaID, BlokID). For a new record _EmisijaID is -1, so
					// no stored row matches and every listed block becomes a new row.
					System.Data.DataRow stavkaEmisijeRow = this._dsEmisija.Tables["Stavka_emisije"].Rows.Find(new object[] {_EmisijaID, blokID});

					if (stavkaEmisijeRow != null) //ako stavka postoji
					{	
						//Postavi novu zastupljenostBloka
						stavkaEmisijeRow["ZastupljenostBloka"] = byte.Parse(lvItem.SubItems[1].Text);
					}
					else
					{	//dodaj stavku u Emisijski DataSet
						stavkaEmisijeRow = this._dsEmisija.Tables["Stavka_emisije"].NewRow();
						stavkaEmisijeRow["BlokID"] = blokID;
						// Holds -1 for a new record; OnEmisijeRowUpdated replaces it with the
						// generated ID during UpdateDatabase.
						stavkaEmisijeRow["EmisijaID"] = this._EmisijaID;
						stavkaEmisijeRow["ZastupljenostBloka"] = byte.Parse(lvItem.SubItems[1].Text);
						this._dsEmisija.Tables["Stavka_emisije"].Rows.Add(stavkaEmisijeRow);
					}
				}//end for
			}
			catch (System.Data.OleDb.OleDbException ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// The typed share is written into the selected item's list text, which is where
		/// buttOK_Click reads shares from. With several items selected, nothing is copied.
		/// </summary>
		private void txtZastupljenostBloka_TextChanged(object sender, System.EventArgs e)
		{			
			if (this.lstBlokoviUEmisiji.SelectedItems.Count == 1)
			{
				//postoji jedan blok u listview-u
				lstBlokoviUEmisiji.SelectedItems[0].SubItems[1].Text = this.txtZastupljenostBloka.Text;
			}
		}

		/// <summary>
		/// Only digits and control keys such as Backspace get through, so together with MaxLength 3
		/// a typed share is at most three digits.
		/// </summary>
		private void txtZastupljenostBloka_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
				e.Handled = true;
		}

		/// <summary>
		/// The form is closed by the button's DialogResult of Cancel, set in InitializeComponent;
		/// this handler adds nothing.
		/// </summary>
		private void buttCancel_Click(object sender, System.EventArgs e)
		{
		
		}
		#endregion

		#region "Properties"
		/// <summary>
		/// Reads the text box live, so it reflects any unsaved edit; buttOK_Click uses it for the
		/// empty-name check.
		/// </summary>
		public string NazivEmisije
		{
			get
			{
				return this.txtNazivEmisije.Text;
			}
		}

		/// <summary>
		/// True once the name box has raised TextChanged.
		/// </summary>
		public bool NazivEmisijePromijenjen
		{
			get
			{
				return this._NazivEmisijePromijenjen;
			}
		}

		public string OpisEmisije
		{
			get
			{
				return this.txtOpisEmisije.Text;
			}
		}

		public bool OpisEmisijePromijenjen
		{
			get
			{
				return this._OpisEmisijePromijenjen;
			}
		}

		#endregion
	}//end frmEmisija
}
