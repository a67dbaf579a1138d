/*
 * A dialog that edits one show record and its list of blocks, held in a single DataSet. On Load,
 * GetEmisijaFromDatabase fills three tables (the show, its items and all saved queries), builds
 * the two list views and, if no show row exists, adds a new one. The user moves blocks between the
 * lists and types a song count per block. OK validates the input and writes the name, the
 * description and each block's percentage share into the DataSet. UpdateDatabase then saves the
 * show table and then the item tables in one transaction, so the new show's identity reaches its
 * items before they are inserted.
 */
#region

using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using BelveTro.Common;
using FSystem = BelveTro.FSystem;

#endregion

namespace ALTALOR
{
	/// <summary>
	///  forma koja omogucava definiranje nove emisije
	/// </summary>
	public class frmEmisija2 : frmPopupTemplate
	{
		#region Fields
		private Label label1;
		private Panel panel1;
		private Label label2;
		private Panel panel2;
		private Label label4;
		private Label label7;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader3;
		private Label label3;
		private TextBox txtNazivEmisije;
		private Button buttCancel;
		private Button buttOK;
		private TextBox txtOpisEmisije;
		private Button buttUbaci;
		private Button buttIzbaci;
		private TextBox txtZastupljenostBloka;
		private ListView lstBlokoviUEmisiji;
		/// <summary>
		/// Holds the tables "Emisije", "Stavka_emisije" and "Saved_queries"; it is replaced on each
		/// call to GetEmisijaFromDatabase.
		/// </summary>
		private DataSet _dsEmisija;
		private OleDbDataAdapter _emisijaAdapter;
		private OleDbDataAdapter _stavkeEmisijeAdapter;
		private OleDbDataAdapter _sviBlokoviAdapter;
		private OleDbCommandBuilder _emisijaCB;
		private OleDbCommandBuilder _stavkeCB;
		/// <summary>
		/// Set by UpdateDatabase and also read by OnEmisijeRowUpdated, so the identity query runs
		/// inside the same transaction as the insert.
		/// </summary>
		private OleDbTransaction _myTrans;
		private long _EmisijaID;
		private ListView lstSviBlokovi;
		private ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label5;

		/// <summary>
		/// Set by the TextChanged handlers and exposed through the properties at the end of the
		/// class.
		/// </summary>
		private Boolean _NazivEmisijePromijenjen = false;
		private Boolean _OpisEmisijePromijenjen = false;

		/// <summary>
		///  Obavezna varijabla dizajnera.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Konstruk.tori
		public frmEmisija2(long EmisijaID)
		{
			//
			// Windows Form Designer podrska
			//
			InitializeComponent();
			// An ID that matches a show row loads that show; otherwise the load adds a new show
			// row.
			_EmisijaID = EmisijaID;
		}

		public frmEmisija2()
		{
			InitializeComponent();
			// No row has EmisijaID -1, so the load query returns nothing and the form starts a new
			// show.
			_EmisijaID = -1;
		}

		/// <summary>
		///  Ciscenje svih koristenih resursa
		/// </summary>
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

		#region Windows Form Designer generirani kod
		/// <summary>
		///  Potrebna metoda za Designer podrsku - ne mijenjajte 
		///  sadrzaj ove metode u editoru koda
		/// </summary>
		private void InitializeComponent()
		{
			label1 = new Label();
			txtNazivEmisije = new TextBox();
			panel1 = new Panel();
			lstSviBlokovi = new ListView();
			columnHeader2 = new ColumnHeader();
			label2 = new Label();
			panel2 = new Panel();
			lstBlokoviUEmisiji = new ListView();
			columnHeader1 = new ColumnHeader();
			columnHeader3 = new ColumnHeader();
			label4 = new Label();
			buttCancel = new Button();
			buttOK = new Button();
			txtOpisEmisije = new TextBox();
			label7 = new Label();
			buttUbaci = new Button();
			buttIzbaci = new Button();
			label3 = new Label();
			txtZastupljenostBloka = new TextBox();
			label5 = new Label();
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			SuspendLayout();
			// 
			// label1
			// 
			label1.FlatStyle = FlatStyle.System;
			label1.Location = new Point(8, 8);
			label1.Name = "label1";
			label1.Size = new Size(76, 16);
			label1.TabIndex = 0;
			label1.Text = "Naziv emisije:";
			// 
			// txtNazivEmisije
			// 
			txtNazivEmisije.Location = new Point(84, 4);
			txtNazivEmisije.Name = "txtNazivEmisije";
			txtNazivEmisije.Size = new Size(240, 20);
			txtNazivEmisije.TabIndex = 1;
			txtNazivEmisije.Text = "";
			txtNazivEmisije.TextChanged += new EventHandler(txtNazivEmisije_TextChanged);
			// 
			// panel1
			// 
			panel1.BorderStyle = BorderStyle.FixedSingle;
			panel1.Controls.Add(lstSviBlokovi);
			panel1.Controls.Add(label2);
			panel1.Location = new Point(8, 32);
			panel1.Name = "panel1";
			panel1.Size = new Size(152, 240);
			panel1.TabIndex = 3;
			// 
			// lstSviBlokovi
			// 
			lstSviBlokovi.BorderStyle = BorderStyle.None;
			lstSviBlokovi.Columns.AddRange(new ColumnHeader[] { columnHeader2 });
			lstSviBlokovi.FullRowSelect = true;
			lstSviBlokovi.HeaderStyle = ColumnHeaderStyle.None;
			lstSviBlokovi.HideSelection = false;
			lstSviBlokovi.Location = new Point(0, 16);
			lstSviBlokovi.Name = "lstSviBlokovi";
			lstSviBlokovi.Size = new Size(152, 224);
			lstSviBlokovi.Sorting = SortOrder.Ascending;
			lstSviBlokovi.TabIndex = 1;
			lstSviBlokovi.View = View.Details;
			lstSviBlokovi.SelectedIndexChanged += new EventHandler(lstSviBlokovi_SelectedIndexChanged);
			// 
			// columnHeader2
			// 
			columnHeader2.Text = "Naziv bloka";
			columnHeader2.Width = 150;
			// 
			// label2
			// 
			label2.BackColor = SystemColors.Highlight;
			label2.Dock = DockStyle.Top;
			label2.ForeColor = SystemColors.HighlightText;
			label2.Location = new Point(0, 0);
			label2.Name = "label2";
			label2.Size = new Size(150, 16);
			label2.TabIndex = 0;
			label2.Text = "Definirani blokovi";
			// 
			// panel2
			// 
			panel2.BorderStyle = BorderStyle.FixedSingle;
			panel2.Controls.Add(lstBlokoviUEmisiji);
			panel2.Controls.Add(label4);
			panel2.Location = new Point(168, 32);
			panel2.Name = "panel2";
			panel2.Size = new Size(236, 124);
			panel2.TabIndex = 4;
			// 
			// lstBlokoviUEmisiji
			// 
			lstBlokoviUEmisiji.BorderStyle = BorderStyle.None;
			lstBlokoviUEmisiji.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader3 });
			lstBlokoviUEmisiji.Dock = DockStyle.Top;
			lstBlokoviUEmisiji.FullRowSelect = true;
			lstBlokoviUEmisiji.HeaderStyle = ColumnHeaderStyle.None;
			lstBlokoviUEmisiji.HideSelection = false;
			lstBlokoviUEmisiji.Location = new Point(0, 16);
			lstBlokoviUEmisiji.Name = "lstBlokoviUEmisiji";
			lstBlokoviUEmisiji.Size = new Size(234, 104);
			lstBlokoviUEmisiji.TabIndex = 2;
			lstBlokoviUEmisiji.View = View.Details;
			lstBlokoviUEmisiji.SelectedIndexChanged += new EventHandler(lstBlokoviUEmisiji_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			columnHeader1.Text = "Naziv bloka";
			columnHeader1.Width = 152;
			// 
			// columnHeader3
			// 
			columnHeader3.Text = "Zastupljenost";
			columnHeader3.Width = 80;
			// 
			// label4
			// 
			label4.BackColor = SystemColors.Highlight;
			label4.Dock = DockStyle.Top;
			label4.ForeColor = SystemColors.HighlightText;
			label4.Location = new Point(0, 0);
			label4.Name = "label4";
			label4.Size = new Size(234, 16);
			label4.TabIndex = 1;
			label4.Text = "Blokovi u emisiji";
			// 
			// buttCancel
			// 
			buttCancel.DialogResult = DialogResult.Cancel;
			buttCancel.FlatStyle = FlatStyle.System;
			buttCancel.Location = new Point(328, 304);
			buttCancel.Name = "buttCancel";
			buttCancel.TabIndex = 21;
			buttCancel.Text = "Obustavi";
			buttCancel.Click += new EventHandler(buttCancel_Click);
			// 
			// buttOK
			// 
			buttOK.FlatStyle = FlatStyle.System;
			buttOK.Location = new Point(248, 304);
			buttOK.Name = "buttOK";
			buttOK.TabIndex = 20;
			buttOK.Text = "OK";
			buttOK.Click += new EventHandler(buttOK_Click);
			// 
			// txtOpisEmisije
			// 
			txtOpisEmisije.Location = new Point(168, 228);
			txtOpisEmisije.Multiline = true;
			txtOpisEmisije.Name = "txtOpisEmisije";
			txtOpisEmisije.Size = new Size(236, 68);
			txtOpisEmisije.TabIndex = 24;
			txtOpisEmisije.Text = "";
			txtOpisEmisije.TextChanged += new EventHandler(txtOpisEmisije_TextChanged);
			// 
			// label7
			// 
			label7.FlatStyle = FlatStyle.System;
			label7.Location = new Point(168, 208);
			label7.Name = "label7";
			label7.Size = new Size(100, 16);
			label7.TabIndex = 23;
			label7.Text = "Opis emisije";
			// 
			// buttUbaci
			// 
			buttUbaci.Enabled = false;
			buttUbaci.FlatStyle = FlatStyle.System;
			buttUbaci.Location = new Point(8, 271);
			buttUbaci.Name = "buttUbaci";
			buttUbaci.Size = new Size(152, 23);
			buttUbaci.TabIndex = 25;
			buttUbaci.Text = "Ubaci u emisiju";
			buttUbaci.Click += new EventHandler(buttUbaci_Click);
			// 
			// buttIzbaci
			// 
			buttIzbaci.Enabled = false;
			buttIzbaci.FlatStyle = FlatStyle.System;
			buttIzbaci.Location = new Point(168, 155);
			buttIzbaci.Name = "buttIzbaci";
			buttIzbaci.Size = new Size(236, 23);
			buttIzbaci.TabIndex = 26;
			buttIzbaci.Text = "Izbaci iz emisije";
			buttIzbaci.Click += new EventHandler(buttIzbaci_Click);
			// 
			// label3
			// 
			label3.FlatStyle = FlatStyle.System;
			label3.Location = new Point(168, 184);
			label3.Name = "label3";
			label3.Size = new Size(64, 20);
			label3.TabIndex = 27;
			label3.Text = "Broj pjesama:";
			// 
			// txtZastupljenostBloka
			// 
			txtZastupljenostBloka.Enabled = false;
			txtZastupljenostBloka.Location = new Point(236, 181);
			txtZastupljenostBloka.MaxLength = 3;
			txtZastupljenostBloka.Name = "txtZastupljenostBloka";
			txtZastupljenostBloka.Size = new Size(36, 20);
			txtZastupljenostBloka.TabIndex = 28;
			txtZastupljenostBloka.Text = "";
			txtZastupljenostBloka.KeyPress += new KeyPressEventHandler(txtZastupljenostBloka_KeyPress);
			txtZastupljenostBloka.TextChanged += new EventHandler(txtZastupljenostBloka_TextChanged);
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new Point(276, 184);
			label5.Name = "label5";
			label5.Size = new Size(44, 16);
			label5.TabIndex = 29;
			label5.Text = "komada";
			// 
			// frmEmisija2
			// 
			AcceptButton = buttOK;
			AutoScaleBaseSize = new Size(5, 13);
			CancelButton = buttCancel;
			ClientSize = new Size(414, 336);
			Controls.Add(label5);
			Controls.Add(txtZastupljenostBloka);
			Controls.Add(label3);
			Controls.Add(buttIzbaci);
			Controls.Add(buttUbaci);
			Controls.Add(txtOpisEmisije);
			Controls.Add(label7);
			Controls.Add(buttCancel);
			Controls.Add(buttOK);
			Controls.Add(panel2);
			Controls.Add(panel1);
			Controls.Add(txtNazivEmisije);
			Controls.Add(label1);
			Name = "frmEmisija2";
			Text = "Definiranje emisije";
			Load += frmEmisija_Load;
			panel1.ResumeLayout(false);
			panel2.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion

		#region Methods

		private void Form3_Load(object sender, EventArgs e)
		{
		}

		private void label5_Click(object sender, EventArgs e)
		{
		}

		private void frmEmisija_Load(object sender, EventArgs e)
		{
			// Stretches the single column to the full list width, because that list's header is
			// hidden.
			columnHeader2.Width = lstSviBlokovi.Width;
			GetEmisijaFromDatabase();
		}

		public void UpdateDatabase()
		{
			try
			{
				// All eight commands are bound to this transaction; any adapter command left
				// without it would run outside the transaction. The show table is updated first so
				// that OnEmisijeRowUpdated can copy a newly inserted show's ID into every item row
				// before those rows are inserted.
				_myTrans = FSystem.Context.FireOPS_Database.BeginTransaction();
				_emisijaCB.GetDeleteCommand().Transaction = _myTrans;
				_emisijaCB.GetInsertCommand().Transaction = _myTrans;
				_emisijaCB.GetUpdateCommand().Transaction = _myTrans;
				_emisijaAdapter.SelectCommand.Transaction = _myTrans;
				_emisijaAdapter.Update(_dsEmisija.Tables["Emisije"]);

				_stavkeCB.GetDeleteCommand().Transaction = _myTrans;
				_stavkeCB.GetInsertCommand().Transaction = _myTrans;
				_stavkeCB.GetUpdateCommand().Transaction = _myTrans;
				_stavkeEmisijeAdapter.SelectCommand.Transaction = _myTrans;
				_stavkeEmisijeAdapter.Update(_dsEmisija, "Stavka_emisije");

				_myTrans.Commit();
			}
			catch (OleDbException eOleDB)
			{
				// Both catches undo the whole save, so neither the show nor its items are partly
				// written. The message shown is usually the text set by the RowUpdated handlers.
				_myTrans.Rollback();
				MessageBox.Show(eOleDB.Message, "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception eGeneral)
			{
				_myTrans.Rollback();
				MessageBox.Show(eGeneral.Message, "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		///  Event handler kojim se providaju greske pri update stavki emisije
		/// </summary>
		protected void OnStavkaEmisijeRowUpdated(object sender, OleDbRowUpdatedEventArgs args)
		{
			// When Status is ErrorsOccurred, the adapter throws the exception in args.Errors.
			// Replacing it puts this message into the catch in UpdateDatabase.
			if (args.Status == UpdateStatus.ErrorsOccurred)
			{
				if (args.StatementType == StatementType.Insert)
					args.Errors = new Exception("Neuspjelo dodavanje stavke. Obustava transakcije!");

				else if (args.StatementType == StatementType.Update)
					args.Errors = new Exception("Neuspjelo ažuriranje stavke. Obustava transakcije!");

				else
					args.Errors = new Exception("Neuspjelo brisanje stavke. Obustava transakcije!");
			}
		}

		/// <summary> 
		///  Event handler kojim se prate greske pri azuriranju emisija
		/// </summary>
		protected void OnEmisijeRowUpdated(object sender, OleDbRowUpdatedEventArgs args)
		{
			// The same error rewrite as for items, with the show name from the failed row.
			if (args.Status == UpdateStatus.ErrorsOccurred)
			{
				if (args.StatementType == StatementType.Insert)
					args.Errors = new Exception("Neuspjelo dodavanje emisije " + args.Row["NazivEmisije"] + "!");

				else if (args.StatementType == StatementType.Update)
					args.Errors = new Exception("Neuspjelo ažuriranje emisije " + args.Row["NazivEmisije"] + "!");

				else
					args.Errors = new Exception("Neuspjelo brisanje emisije " + args.Row["NazivEmisije"] + "!");

				return;
			}

			// 'update' je prosao, treba procitati koji je to id dodjeljen novo kreiranom retku
			int EID	= 0;
			// @@IDENTITY is read on the same connection and transaction straight after the INSERT,
			// so it returns the key that insert generated.
			OleDbCommand	SeekID = new OleDbCommand("SELECT @@IDENTITY", FSystem.Context.FireOPS_Database); 
			SeekID.Transaction = _myTrans;
			
			if (args.StatementType == StatementType.Insert)			// novi zapis
			{
				// The cast needs the scalar to be a boxed Int32; any other type throws
				// InvalidCastException.
				EID = (int)SeekID.ExecuteScalar();   
				args.Row["EmisijaID"] = EID;								// dohvati id novog zapisa i smjesti ga u red

				// Every item row gets the new ID, replacing the -1 those rows carried for a new
				// show.
				foreach (DataRow DR in _dsEmisija.Tables["Stavka_emisije"].Rows)
					DR["EmisijaID"] = EID;

			}		//kraj insert
		}

		/// <summary>
		///  Dohvati definiciju emisije iz baze ili postojecu emisiju za promjenu   
		/// </summary>
		private void GetEmisijaFromDatabase()
		{
			_dsEmisija = new DataSet();
			try
			{
				// _EmisijaID is a long, so the concatenated SQL holds only a number.
				_emisijaAdapter = new OleDbDataAdapter("SELECT * FROM EMISIJE WHERE EmisijaID=" + _EmisijaID, FSystem.Context.FireOPS_Database);
				_emisijaAdapter.RowUpdated += new OleDbRowUpdatedEventHandler(OnEmisijeRowUpdated);

				_stavkeEmisijeAdapter = new OleDbDataAdapter("SELECT * FROM STAVKA_EMISIJE WHERE EmisijaID=" + _EmisijaID, FSystem.Context.FireOPS_Database);
				_stavkeEmisijeAdapter.RowUpdated += new OleDbRowUpdatedEventHandler(OnStavkaEmisijeRowUpdated);

				_sviBlokoviAdapter = new OleDbDataAdapter("SELECT * FROM SAVED_QUERIES", FSystem.Context.FireOPS_Database);


				// AddWithKey loads the primary keys. Rows.Find on "Saved_queries" and
				// "Stavka_emisije" depends on those keys.
				_emisijaAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				_stavkeEmisijeAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				_sviBlokoviAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

				_emisijaCB = new OleDbCommandBuilder(_emisijaAdapter);
				_stavkeCB = new OleDbCommandBuilder(_stavkeEmisijeAdapter);

				// Builds the commands while the select schema is available. UpdateDatabase later
				// fetches all three command types from the builders.
				_emisijaCB.GetInsertCommand();
				_stavkeCB.GetInsertCommand();

				_emisijaAdapter.Fill(_dsEmisija, "Emisije");
				_stavkeEmisijeAdapter.Fill(_dsEmisija, "Stavka_Emisije");
				_sviBlokoviAdapter.Fill(_dsEmisija, "Saved_queries");

				ListViewItem aliViewItem = null;

				//	ucitaj sve definirane blokove u listu za ubacivanje
				lstSviBlokovi.Items.Clear();

				foreach (DataRow drSavedQuery in _dsEmisija.Tables["Saved_queries"].Rows)
				{
					// A second, hidden subitem carries SavedQueryID, because the list shows only
					// one column. buttUbaci_Click reads it as SubItems[1].
					ListViewItem.ListViewSubItem[] aivisubItems = new ListViewItem.ListViewSubItem[]
							{new ListViewItem.ListViewSubItem(null,(string)drSavedQuery["Title"]), new ListViewItem.ListViewSubItem(null,drSavedQuery["SavedQueryID"].ToString())};
					aliViewItem = new ListViewItem(aivisubItems, -1);
					lstSviBlokovi.Items.Add(aliViewItem);
				}



				// With no matching row, a new show row owned by the current user is added, so
				// later code can always use Rows[0]. If more than one row is returned, neither
				// branch runs.
				if (_dsEmisija.Tables["Emisije"].Rows.Count == 0)
				{
					// nova emisija
					txtNazivEmisije.Text	= "";
					txtOpisEmisije.Text		= "";
					lstBlokoviUEmisiji.Items.Clear();

					DataRow _Emisija = _dsEmisija.Tables["Emisije"].NewRow();
					_Emisija["NazivEmisije"] = txtNazivEmisije.Text;
					_Emisija["OpisEmisije"] = txtOpisEmisije.Text;
					_Emisija["VlasnikID"] = FSystem.Context.User.UserID;

					_dsEmisija.Tables["Emisije"].Rows.Add(_Emisija);

				}
					//	emisija postoji u bazi
				else if (_dsEmisija.Tables["Emisije"].Rows.Count == 1)
				{
					txtNazivEmisije.Text	= _dsEmisija.Tables["Emisije"].Rows[0]["NazivEmisije"].ToString();
					txtOpisEmisije.Text		= _dsEmisija.Tables["Emisije"].Rows[0]["OpisEmisije"].ToString();

				    //nnormiraj % zastupljenosti na LCD

					ArrayList ali = new ArrayList();
				    // The unbox to byte requires the column to come back as a byte; any other type
				    // throws.
				    foreach (DataRow dr in _dsEmisija.Tables["Stavka_emisije"].Rows)
						ali.Add((int)(byte)dr["ZastupljenostBloka"]);
				    // Divides each stored share by the value SimpleMath.LCD returns for the whole
				    // list, and shows the quotients as counts.
				    int lcd = SimpleMath.LCD(ali);
				    for (int i = 0; i < ali.Count; i++)
					    ali[i] = (int) ali[i]/lcd;

					//ispuni listview s blokovima u emisiji
					lstBlokoviUEmisiji.Items.Clear();
					// j walks ali in the same row order as this loop, so each block gets its own
					// count.
					int j = 0;
					foreach (DataRow dR in _dsEmisija.Tables["Stavka_emisije"].Rows)
					{
						string naziv = null;

						long blokID = int.Parse(dR["BlokID"].ToString());
						// A missing block is reported and shown under a placeholder name, so the
						// item stays in the list.
						DataRow drBlok = _dsEmisija.Tables["Saved_queries"].Rows.Find(blokID);

						if (drBlok != null)
						{
							naziv = drBlok["Title"].ToString();
						}
						else
						{
							MessageBox.Show("Blok s ID-om " + blokID + " ne postoji u bazi! Integritet baze je narušen", "Nepostojeći blok", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							naziv = "NEPOSTOJEĆI BLOK";
						}

						// The subitems are name, count and block ID. The ID is hidden because the
						// list has only two columns; buttOK_Click matches rows through it.
						ListViewItem.ListViewSubItem[] ivisubItems = new ListViewItem.ListViewSubItem[]
								{new ListViewItem.ListViewSubItem(null,naziv,SystemColors.WindowText, SystemColors.Window, new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte) (0xEE)))), 
								 new ListViewItem.ListViewSubItem(null,ali[j++].ToString()),
								 new ListViewItem.ListViewSubItem(null,blokID.ToString())};

						aliViewItem = new ListViewItem(ivisubItems, -1);
						lstBlokoviUEmisiji.Items.Add(aliViewItem);
					}
				}
			}
			catch (OleDbException ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void lstSviBlokovi_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Selecting in this list turns off the remove button, so add and remove are driven by
			// the list just used.
			buttIzbaci.Enabled = false;

			if (lstSviBlokovi.SelectedItems.Count > 0)
			{
				// Any of the three show rights lets the user add blocks.
				if(FSystem.Context.Authorization.AddShows || FSystem.Context.Authorization.ModifyAllShows || FSystem.Context.Authorization.ModifyShows)
					buttUbaci.Enabled = true;
				else buttUbaci.Enabled = false;
			}
			else
			{
				buttUbaci.Enabled = false;
			}
		}

		private void txtNazivEmisije_TextChanged(object sender, EventArgs e)
		{
			// This also runs when the load puts a saved name into the box, so the flag is set for
			// existing shows even without an edit.
			_NazivEmisijePromijenjen = true;

			// The row is written only when exactly one show row exists, which is always the case
			// after a load that succeeds.
			if (_dsEmisija.Tables["Emisije"].Rows.Count == 1)
				_dsEmisija.Tables["Emisije"].Rows[0]["NazivEmisije"] = txtNazivEmisije.Text;
		}

		private void txtOpisEmisije_TextChanged(object sender, EventArgs e)
		{
			_OpisEmisijePromijenjen = true;

			if (_dsEmisija.Tables["Emisije"].Rows.Count == 1)
				_dsEmisija.Tables["Emisije"].Rows[0]["OpisEmisije"] = txtOpisEmisije.Text;
		}

		private void lstBlokoviUEmisiji_SelectedIndexChanged(object sender, EventArgs e)
		{
			buttUbaci.Enabled = false;

			if (lstBlokoviUEmisiji.SelectedItems.Count > 0)
			{
				if (lstBlokoviUEmisiji.SelectedItems.Count == 1)
				{
					if(FSystem.Context.Authorization.AddShows || FSystem.Context.Authorization.ModifyAllShows || FSystem.Context.Authorization.ModifyShows)
						txtZastupljenostBloka.Enabled = true;
					else txtZastupljenostBloka.Enabled = false;
					// Copies the count into the edit box; this triggers
					// txtZastupljenostBloka_TextChanged, which writes the same text back.
					txtZastupljenostBloka.Text = lstBlokoviUEmisiji.SelectedItems[0].SubItems[1].Text;
				}
				else
					txtZastupljenostBloka.Enabled = false;
						

				// The remove button needs one of the same rights, but any number of items may be
				// selected.
				if(FSystem.Context.Authorization.AddShows || FSystem.Context.Authorization.ModifyAllShows || FSystem.Context.Authorization.ModifyShows)
					buttIzbaci.Enabled = true;
				else buttIzbaci.Enabled = false;
			}
			else
			{
				buttIzbaci.Enabled = false;
				txtZastupljenostBloka.Enabled = false;
			}
		}

		private void buttUbaci_Click(object sender, EventArgs e)
		{
			ListViewItem liviewItem = null;

			foreach (ListViewItem item in lstSviBlokovi.SelectedItems)
			{
				String naziv, ID;
				naziv		= item.SubItems[0].Text;
				ID			= item.SubItems[1].Text;

				// A new block starts with a count of "0". OK rejects the save only when every
				// count is zero.
				ListViewItem.ListViewSubItem[] ivisubItems = new ListViewItem.ListViewSubItem[]
								{new ListViewItem.ListViewSubItem(null,naziv), 
								 new ListViewItem.ListViewSubItem(null,"0"), // defaultna zastupljenost bloka
								new ListViewItem.ListViewSubItem(null,ID.ToString())};
				liviewItem = new ListViewItem(ivisubItems, -1);

				//provjeri da blok vec nije ubacen
				Boolean postoji = false;
				foreach (ListViewItem item1 in lstBlokoviUEmisiji.Items)
				{
					// A block counts as present only when both its name and its ID match. The loop
					// stops at the first match.
					if (item1.SubItems[0].Text == liviewItem.SubItems[0].Text && item1.SubItems[2].Text == liviewItem.SubItems[2].Text)
					{
						postoji = true;
						break;
					}
				}

				if (postoji)
					MessageBox.Show("Blok " + naziv + " (ID: " + ID.ToString() + ") je već ubačen u emisiju", "Pogreška pri ubacivanju bloka", MessageBoxButtons.OK, MessageBoxIcon.Information);
				else // ako nije dodaj ga
					lstBlokoviUEmisiji.Items.Add(liviewItem);
			}

		}

		/// <summary>
		///  iz liste blokova u emisiji uklanja items koji je selektiran ali ga ne unistava u bazi
		/// </summary>
		private void buttIzbaci_Click(object sender, EventArgs e)
		{
			try
			{
				// Only the list changes here. buttOK_Click deletes the matching item rows, and
				// UpdateDatabase removes them from the database.
				foreach (ListViewItem selItem in lstBlokoviUEmisiji.SelectedItems)
					lstBlokoviUEmisiji.Items.Remove(selItem);
			}

			catch (OleDbException ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		///  update modela i povratak pozivajucoj formi
		/// </summary>
		private void buttOK_Click(object sender, EventArgs e)
		{
			//	nedostaju podaci
			if (txtNazivEmisije.Text == "")
			{
				MessageBox.Show("Unesite naziv emisije!", "Neispravna definicija emisije", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (txtOpisEmisije.Text == "")
			{
				MessageBox.Show("Unesite opis emisije!", "Neispravna definicija emisije", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
				
			// The sum is the base for each block's percentage share. An empty box counts as 0, and
			// the item's text is set to "0".
			int	sumaPjesama = 0;
			// zbroji sve zastupljenosti, ovo je za normiranje
			foreach(ListViewItem aliveItem in lstBlokoviUEmisiji.Items)
			{
				if (aliveItem.SubItems[1].Text == "")
					aliveItem.SubItems[1].Text = "0";
				sumaPjesama += int.Parse(aliveItem.SubItems[1].Text);
			}

			// An empty block list is allowed; a non-empty list whose counts are all zero is not,
			// which also keeps the later division from dividing by zero.
			if (sumaPjesama == 0 && lstBlokoviUEmisiji.Items.Count > 0)
			{
				MessageBox.Show("Unesite broj pjesama za blokove u emisiji!", "Neispravna definicija emisije", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// It is set only after validation, so failed checks keep the dialog open. On a modal
			// form it closes the dialog after this handler returns.
			this.DialogResult = DialogResult.OK;

			//	update emisije u bazi
			try
			{
				_dsEmisija.Tables["Emisije"].Rows[0]["NazivEmisije"] = txtNazivEmisije.Text;
				_dsEmisija.Tables["Emisije"].Rows[0]["OpisEmisije"] = txtOpisEmisije.Text;

				//	update za stavke emisije
				//	iz tablice stavki obrisi one koji nisu u ListViewItems
				bool item_postoji = false;

				// Each item row whose BlokID no longer appears among the list's hidden IDs is
				// marked for deletion.
				for (int i = 0; i < _dsEmisija.Tables["Stavka_emisije"].Rows.Count; i++)
				{

					item_postoji = false;

					DataRow _stavkaEmisije = _dsEmisija.Tables["Stavka_emisije"].Rows[i];
					foreach (ListViewItem item in lstBlokoviUEmisiji.Items)
					{
						if (item.SubItems[2].Text.Equals(_stavkaEmisije["BlokID"].ToString()))
						{
							item_postoji = true;

							break;
						}
					}

					if (!item_postoji)
						_stavkaEmisije.Delete();
																					  
				}

				//ubacivanje/azuriranje
				long _BlokID;
				foreach(ListViewItem aliveItem in lstBlokoviUEmisiji.Items)
				{
					_BlokID = int.Parse(aliveItem.SubItems[2].Text);
					// Find with two values needs the item table's key to be exactly (EmisijaID,
					// BlokID) in that order.
					DataRow _stavkaEmisije = _dsEmisija.Tables["Stavka_emisije"].Rows.Find(new object[] { _EmisijaID, _BlokID });

					// ako postoji => azuriraj
					if (_stavkaEmisije != null)
					{
						// Each count becomes its share of the total, using integer division that
						// rounds down. For example, counts 3, 1 and 1 give a total of 5, so the
						// shares are 60, 20 and 20. Counts 1, 1 and 1 give 33 each, which sums to
						// 99. sumaPjesama is never zero here when the list has items, because the check
						// above returns first.
						_stavkaEmisije["ZastupljenostBloka"] = int.Parse(aliveItem.SubItems[1].Text)*100/sumaPjesama;
					}
						// ako ne postoji => ubaci
					else
					{
						_stavkaEmisije = _dsEmisija.Tables["Stavka_emisije"].NewRow();
						_stavkaEmisije["BlokID"] = _BlokID;
						_stavkaEmisije["EmisijaID"] = _EmisijaID;
						// The same rounded-down percentage as in the update branch, for blocks
						// added in this session.
						_stavkaEmisije["ZastupljenostBloka"] = int.Parse(aliveItem.SubItems[1].Text) *100/sumaPjesama;

						_dsEmisija.Tables["Stavka_emisije"].Rows.Add(_stavkaEmisije);
					}
				}
			}
			catch (OleDbException ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void txtZastupljenostBloka_TextChanged(object sender, EventArgs e)
		{
			// Only a single selection receives the typed count; with several selected the box is
			// disabled.
			if (lstBlokoviUEmisiji.SelectedItems.Count == 1)
				lstBlokoviUEmisiji.SelectedItems[0].SubItems[1].Text = txtZastupljenostBloka.Text;
		}

		private void txtZastupljenostBloka_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Digits and control keys such as Backspace get through. With MaxLength 3, typed
			// counts run from 0 to 999.
			if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
				e.Handled = true;
		}

		private void buttCancel_Click(object sender, EventArgs e)
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// The caller reads these after the dialog closes, to get the entered texts and to know
		/// whether either box raised TextChanged.
		/// </summary>
		public String NazivEmisije
		{
			get { return txtNazivEmisije.Text; }
		}

		public Boolean NazivEmisijePromijenjen
		{
			get { return _NazivEmisijePromijenjen; }
		}

		public String OpisEmisije
		{
			get { return txtOpisEmisije.Text; }
		}

		public Boolean OpisEmisijePromijenjen
		{
			get { return _OpisEmisijePromijenjen; }
		}
		#endregion

	}
}
