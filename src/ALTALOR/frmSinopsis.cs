using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using ALTALOR.DbAccess;

namespace ALTALOR
{
	/// <summary>
	/// The sinopsis editor: the programme list (songs in play order) of one slot of a show.
	/// A new sinopsis is built from the show's blocks: each block (a SAVED_QUERIES search) gets
	/// its share (STAVKA_EMISIJE.ZastupljenostBloka, in %) of the slot's length and is filled
	/// with its songs, in random order, as long as they fit. The editor shows the list with its
	/// start times and lets the user remove, move and add songs from the blocks' songs.
	/// UpdateDatabase writes SINOPSIS and its STAVKA_SINOPSIS rows.
	///
	/// The caller sets Pocetak and Zavrsetak, then calls GetSinopsisRelatedData before showing
	/// the form. Shown modally it returns OK or Cancel; shown modeless it reports through
	/// OnUpdateChanges (Spremi/Odustani, or the answer to the save question on closing) or
	/// OnClosed (closed with nothing to save).
	/// </summary>
	public class frmSinopsis : System.Windows.Forms.Form
	{
		public enum FormType { New, Update };

		public delegate void UpdateChanges(bool updatedb);
		public event UpdateChanges OnUpdateChanges;
		public delegate void Closed();
		public event Closed OnClosed;

		private System.Windows.Forms.Panel panelVrh;
		private System.Windows.Forms.Label lblEmisija;
		private System.Windows.Forms.Label lblTermin;
		private System.Windows.Forms.Label lblZauzeto;
		private System.Windows.Forms.ListView lstSinopsis;
		private System.Windows.Forms.ColumnHeader colPocetak;
		private System.Windows.Forms.ColumnHeader colIzvodjac;
		private System.Windows.Forms.ColumnHeader colNaziv;
		private System.Windows.Forms.ColumnHeader colTrajanje;
		private System.Windows.Forms.ColumnHeader colBlok;
		private System.Windows.Forms.Button buttGore;
		private System.Windows.Forms.Button buttDolje;
		private System.Windows.Forms.Button buttIzbaci;
		private System.Windows.Forms.Button buttDodaj;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBlokovi;
		private System.Windows.Forms.ListView lstPjesmeBloka;
		private System.Windows.Forms.ColumnHeader colBlokIzvodjac;
		private System.Windows.Forms.ColumnHeader colBlokNaziv;
		private System.Windows.Forms.ColumnHeader colBlokTrajanje;
		private System.Windows.Forms.Button buttOK;
		private System.Windows.Forms.Button buttCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// One song of the programme list.
		/// </summary>
		private class Stavka
		{
			public int PjesmaID;
			public int BlokID;
			public string Naziv;
			public string Autor;
			public double Trajanje;
		}

		/// <summary>
		/// One block of the show with its share and its songs (the rows of its search).
		/// </summary>
		private class Blok
		{
			public int BlokID;
			public string Naziv;
			public int Zastupljenost;
			public DataTable Pjesme;

			public override string ToString()
			{
				return Naziv + " (" + Zastupljenost.ToString() + "%)";
			}
		}

		private FormType _FormType;
		private long _TermPlanStavkaID = -1;
		private long _SinopsisID = -1;
		private long _EmisijaID = -1;
		private DateTime _Pocetak;
		private DateTime _Zavrsetak;
		private string _NazivEmisije = "";
		private ArrayList _Stavke = new ArrayList();
		private ArrayList _Blokovi = new ArrayList();
		/// <summary>
		/// Set when the list differs from the database, so closing asks about saving.
		/// </summary>
		private bool _Promijenjeno = false;
		/// <summary>
		/// Set once the user chose to save or not (buttons or the question on closing).
		/// </summary>
		private bool _Odluceno = false;
		private bool _Spremi = false;

		/// <summary>
		/// With FormType.New the id is the TermPlanStavkaID of the slot, with FormType.Update the
		/// SinopsisID.
		/// </summary>
		public frmSinopsis(long id, frmSinopsis.FormType t)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_FormType = t;
			if (t == FormType.New)
				_TermPlanStavkaID = id;
			else
				_SinopsisID = id;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelVrh = new System.Windows.Forms.Panel();
			this.lblEmisija = new System.Windows.Forms.Label();
			this.lblTermin = new System.Windows.Forms.Label();
			this.lblZauzeto = new System.Windows.Forms.Label();
			this.lstSinopsis = new System.Windows.Forms.ListView();
			this.colPocetak = new System.Windows.Forms.ColumnHeader();
			this.colIzvodjac = new System.Windows.Forms.ColumnHeader();
			this.colNaziv = new System.Windows.Forms.ColumnHeader();
			this.colTrajanje = new System.Windows.Forms.ColumnHeader();
			this.colBlok = new System.Windows.Forms.ColumnHeader();
			this.buttGore = new System.Windows.Forms.Button();
			this.buttDolje = new System.Windows.Forms.Button();
			this.buttIzbaci = new System.Windows.Forms.Button();
			this.buttDodaj = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBlokovi = new System.Windows.Forms.ComboBox();
			this.lstPjesmeBloka = new System.Windows.Forms.ListView();
			this.colBlokIzvodjac = new System.Windows.Forms.ColumnHeader();
			this.colBlokNaziv = new System.Windows.Forms.ColumnHeader();
			this.colBlokTrajanje = new System.Windows.Forms.ColumnHeader();
			this.buttOK = new System.Windows.Forms.Button();
			this.buttCancel = new System.Windows.Forms.Button();
			this.panelVrh.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelVrh
			// 
			this.panelVrh.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.lblZauzeto,
																				   this.lblTermin,
																				   this.lblEmisija});
			this.panelVrh.Location = new System.Drawing.Point(4, 4);
			this.panelVrh.Name = "panelVrh";
			this.panelVrh.Size = new System.Drawing.Size(852, 56);
			this.panelVrh.TabIndex = 0;
			// 
			// lblEmisija
			// 
			this.lblEmisija.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblEmisija.Location = new System.Drawing.Point(0, 0);
			this.lblEmisija.Name = "lblEmisija";
			this.lblEmisija.Size = new System.Drawing.Size(852, 18);
			this.lblEmisija.TabIndex = 0;
			// 
			// lblTermin
			// 
			this.lblTermin.Location = new System.Drawing.Point(0, 20);
			this.lblTermin.Name = "lblTermin";
			this.lblTermin.Size = new System.Drawing.Size(852, 16);
			this.lblTermin.TabIndex = 1;
			// 
			// lblZauzeto
			// 
			this.lblZauzeto.Location = new System.Drawing.Point(0, 38);
			this.lblZauzeto.Name = "lblZauzeto";
			this.lblZauzeto.Size = new System.Drawing.Size(852, 16);
			this.lblZauzeto.TabIndex = 2;
			// 
			// lstSinopsis
			// 
			this.lstSinopsis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstSinopsis.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.colPocetak,
																						  this.colIzvodjac,
																						  this.colNaziv,
																						  this.colTrajanje,
																						  this.colBlok});
			this.lstSinopsis.FullRowSelect = true;
			this.lstSinopsis.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstSinopsis.HideSelection = false;
			this.lstSinopsis.Location = new System.Drawing.Point(4, 64);
			this.lstSinopsis.Name = "lstSinopsis";
			this.lstSinopsis.Size = new System.Drawing.Size(480, 440);
			this.lstSinopsis.TabIndex = 1;
			this.lstSinopsis.View = System.Windows.Forms.View.Details;
			// 
			// colPocetak
			// 
			this.colPocetak.Text = "Početak";
			this.colPocetak.Width = 60;
			// 
			// colIzvodjac
			// 
			this.colIzvodjac.Text = "Izvođač";
			this.colIzvodjac.Width = 130;
			// 
			// colNaziv
			// 
			this.colNaziv.Text = "Naziv";
			this.colNaziv.Width = 130;
			// 
			// colTrajanje
			// 
			this.colTrajanje.Text = "Trajanje";
			this.colTrajanje.Width = 60;
			// 
			// colBlok
			// 
			this.colBlok.Text = "Blok";
			this.colBlok.Width = 90;
			// 
			// buttGore
			// 
			this.buttGore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttGore.Location = new System.Drawing.Point(488, 64);
			this.buttGore.Name = "buttGore";
			this.buttGore.Size = new System.Drawing.Size(80, 23);
			this.buttGore.TabIndex = 2;
			this.buttGore.Text = "Gore";
			this.buttGore.Click += new System.EventHandler(this.buttGore_Click);
			// 
			// buttDolje
			// 
			this.buttDolje.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttDolje.Location = new System.Drawing.Point(488, 92);
			this.buttDolje.Name = "buttDolje";
			this.buttDolje.Size = new System.Drawing.Size(80, 23);
			this.buttDolje.TabIndex = 3;
			this.buttDolje.Text = "Dolje";
			this.buttDolje.Click += new System.EventHandler(this.buttDolje_Click);
			// 
			// buttIzbaci
			// 
			this.buttIzbaci.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttIzbaci.Location = new System.Drawing.Point(488, 128);
			this.buttIzbaci.Name = "buttIzbaci";
			this.buttIzbaci.Size = new System.Drawing.Size(80, 23);
			this.buttIzbaci.TabIndex = 4;
			this.buttIzbaci.Text = "Izbaci";
			this.buttIzbaci.Click += new System.EventHandler(this.buttIzbaci_Click);
			// 
			// buttDodaj
			// 
			this.buttDodaj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttDodaj.Location = new System.Drawing.Point(488, 164);
			this.buttDodaj.Name = "buttDodaj";
			this.buttDodaj.Size = new System.Drawing.Size(80, 23);
			this.buttDodaj.TabIndex = 5;
			this.buttDodaj.Text = "<< Dodaj";
			this.buttDodaj.Click += new System.EventHandler(this.buttDodaj_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(572, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Blok:";
			// 
			// comboBlokovi
			// 
			this.comboBlokovi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBlokovi.Location = new System.Drawing.Point(616, 62);
			this.comboBlokovi.Name = "comboBlokovi";
			this.comboBlokovi.Size = new System.Drawing.Size(240, 21);
			this.comboBlokovi.TabIndex = 7;
			this.comboBlokovi.SelectedIndexChanged += new System.EventHandler(this.comboBlokovi_SelectedIndexChanged);
			// 
			// lstPjesmeBloka
			// 
			this.lstPjesmeBloka.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstPjesmeBloka.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.colBlokIzvodjac,
																							 this.colBlokNaziv,
																							 this.colBlokTrajanje});
			this.lstPjesmeBloka.FullRowSelect = true;
			this.lstPjesmeBloka.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstPjesmeBloka.HideSelection = false;
			this.lstPjesmeBloka.Location = new System.Drawing.Point(572, 88);
			this.lstPjesmeBloka.Name = "lstPjesmeBloka";
			this.lstPjesmeBloka.Size = new System.Drawing.Size(284, 416);
			this.lstPjesmeBloka.TabIndex = 8;
			this.lstPjesmeBloka.View = System.Windows.Forms.View.Details;
			this.lstPjesmeBloka.DoubleClick += new System.EventHandler(this.buttDodaj_Click);
			// 
			// colBlokIzvodjac
			// 
			this.colBlokIzvodjac.Text = "Izvođač";
			this.colBlokIzvodjac.Width = 100;
			// 
			// colBlokNaziv
			// 
			this.colBlokNaziv.Text = "Naziv";
			this.colBlokNaziv.Width = 110;
			// 
			// colBlokTrajanje
			// 
			this.colBlokTrajanje.Text = "Trajanje";
			this.colBlokTrajanje.Width = 60;
			// 
			// buttOK
			// 
			this.buttOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttOK.Location = new System.Drawing.Point(692, 512);
			this.buttOK.Name = "buttOK";
			this.buttOK.Size = new System.Drawing.Size(80, 23);
			this.buttOK.TabIndex = 9;
			this.buttOK.Text = "Spremi";
			this.buttOK.Click += new System.EventHandler(this.buttOK_Click);
			// 
			// buttCancel
			// 
			this.buttCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttCancel.Location = new System.Drawing.Point(776, 512);
			this.buttCancel.Name = "buttCancel";
			this.buttCancel.Size = new System.Drawing.Size(80, 23);
			this.buttCancel.TabIndex = 10;
			this.buttCancel.Text = "Odustani";
			this.buttCancel.Click += new System.EventHandler(this.buttCancel_Click);
			// 
			// frmSinopsis
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(860, 542);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttCancel,
																		  this.buttOK,
																		  this.lstPjesmeBloka,
																		  this.comboBlokovi,
																		  this.label1,
																		  this.buttDodaj,
																		  this.buttIzbaci,
																		  this.buttDolje,
																		  this.buttGore,
																		  this.lstSinopsis,
																		  this.panelVrh});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmSinopsis";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Sinopsis";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSinopsis_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSinopsis_FormClosed);
			this.panelVrh.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		/// <summary>
		/// Start of the slot.
		/// </summary>
		public DateTime Pocetak
		{
			set
			{
				_Pocetak = value;
			}
		}

		/// <summary>
		/// End of the slot; its length is Zavrsetak - Pocetak.
		/// </summary>
		public DateTime Zavrsetak
		{
			set
			{
				_Zavrsetak = value;
			}
		}
		#endregion

		#region Loading
		/// <summary>
		/// Loads the show, its blocks and their songs, and then either builds the programme list
		/// of the slot (New) or reads the saved one (Update), and shows it. Returns false when
		/// anything of it cannot be read.
		/// </summary>
		public bool GetSinopsisRelatedData()
		{
			OleDbConnection conn = BelveTro.FSystem.Context.FireOPS_Database;
			try
			{
				if (_FormType == FormType.New)
				{
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "SELECT EmisijaID FROM TERMINSKI_PLAN WHERE TermPlanStavkaID = ?";
					cmd.Parameters.AddWithValue("TermPlanStavkaID", (int)_TermPlanStavkaID);
					object emisija = cmd.ExecuteScalar();
					if (emisija == null || emisija == DBNull.Value)
						return false;
					_EmisijaID = Convert.ToInt64(emisija);
				}
				else
				{
					_EmisijaID = new Sinopsisi(conn).EmisijaIDFromSinopsisID(_SinopsisID);
				}

				OleDbCommand cmdEmisija = conn.CreateCommand();
				cmdEmisija.CommandText = "SELECT NazivEmisije FROM EMISIJE WHERE EmisijaID = ?";
				cmdEmisija.Parameters.AddWithValue("EmisijaID", (int)_EmisijaID);
				object naziv = cmdEmisija.ExecuteScalar();
				if (naziv == null)
					return false;
				_NazivEmisije = naziv.ToString();

				UcitajBlokove(conn);
				if (_FormType == FormType.New)
				{
					SloziSinopsis();
					_Promijenjeno = true;
				}
				else
				{
					UcitajStavke(conn);
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				return false;
			}

			this.Text = (_FormType == FormType.New ? "Izrada sinopsisa - " : "Izmjena sinopsisa - ") + _NazivEmisije;
			this.lblEmisija.Text = _NazivEmisije;
			this.lblTermin.Text = "Termin: " + _Pocetak.ToString("dd.MM.yyyy HH:mm") + " - " + _Zavrsetak.ToString("dd.MM.yyyy HH:mm");
			this.comboBlokovi.Items.Clear();
			foreach (Blok b in _Blokovi)
				this.comboBlokovi.Items.Add(b);
			if (this.comboBlokovi.Items.Count > 0)
				this.comboBlokovi.SelectedIndex = 0;
			PrikaziSinopsis();
			return true;
		}

		/// <summary>
		/// The show's blocks with their shares, and the songs each block's search finds. The
		/// search string (QueryData) is turned into SQL by AttribSearch, as in the song panel.
		/// </summary>
		private void UcitajBlokove(OleDbConnection conn)
		{
			_Blokovi.Clear();
			DataTable stavkeEmisije = new DataTable();
			OleDbDataAdapter da = new OleDbDataAdapter("SELECT STAVKA_EMISIJE.BlokID, STAVKA_EMISIJE.ZastupljenostBloka, SAVED_QUERIES.Title, SAVED_QUERIES.QueryData FROM STAVKA_EMISIJE INNER JOIN SAVED_QUERIES ON STAVKA_EMISIJE.BlokID = SAVED_QUERIES.SavedQueryID WHERE STAVKA_EMISIJE.EmisijaID = ?", conn);
			da.SelectCommand.Parameters.AddWithValue("EmisijaID", (int)_EmisijaID);
			da.Fill(stavkeEmisije);
			da.Dispose();

			BelveTro.UI.AttribSearch pretraga = new BelveTro.UI.AttribSearch();
			try
			{
				pretraga.Database = conn;
				foreach (DataRow r in stavkeEmisije.Rows)
				{
					Blok b = new Blok();
					b.BlokID = Convert.ToInt32(r["BlokID"]);
					b.Naziv = r["Title"].ToString();
					b.Zastupljenost = Convert.ToInt32(r["ZastupljenostBloka"]);
					pretraga.SearchParameters = r["QueryData"].ToString();
					b.Pjesme = new DataTable();
					OleDbDataAdapter daPjesme = new OleDbDataAdapter(pretraga.QueryString, conn);
					daPjesme.Fill(b.Pjesme);
					daPjesme.Dispose();
					_Blokovi.Add(b);
				}
			}
			finally
			{
				pretraga.Dispose();
			}
		}

		/// <summary>
		/// The saved programme list, in its order.
		/// </summary>
		private void UcitajStavke(OleDbConnection conn)
		{
			_Stavke.Clear();
			DataTable t = new DataTable();
			OleDbDataAdapter da = new OleDbDataAdapter("SELECT STAVKA_SINOPSIS.BlokID, STAVKA_SINOPSIS.PlayItemID, LIBRARY.Naziv, LIBRARY.Autor, LIBRARY.Duzina, LIBRARY.DuzinaMsec FROM STAVKA_SINOPSIS INNER JOIN LIBRARY ON STAVKA_SINOPSIS.PlayItemID = LIBRARY.PjesmaID WHERE STAVKA_SINOPSIS.SinopsisID = ? ORDER BY STAVKA_SINOPSIS.StavkaSinopsisaID", conn);
			da.SelectCommand.Parameters.AddWithValue("SinopsisID", (int)_SinopsisID);
			da.Fill(t);
			da.Dispose();
			foreach (DataRow r in t.Rows)
			{
				Stavka s = NovaStavka(r, Convert.ToInt32(r["BlokID"]));
				s.PjesmaID = Convert.ToInt32(r["PlayItemID"]);
				_Stavke.Add(s);
			}
		}

		/// <summary>
		/// A list item from a LIBRARY row (Naziv, Autor, Duzina in seconds, DuzinaMsec).
		/// </summary>
		private Stavka NovaStavka(DataRow r, int blokID)
		{
			Stavka s = new Stavka();
			if (r.Table.Columns.Contains("PjesmaID"))
				s.PjesmaID = Convert.ToInt32(r["PjesmaID"]);
			s.BlokID = blokID;
			s.Naziv = r["Naziv"].ToString();
			s.Autor = r["Autor"].ToString();
			s.Trajanje = (r["Duzina"] == DBNull.Value ? 0 : Convert.ToDouble(r["Duzina"]))
				+ (r["DuzinaMsec"] == DBNull.Value ? 0 : Convert.ToDouble(r["DuzinaMsec"]) / 1000.0);
			return s;
		}

		/// <summary>
		/// Builds the programme list block by block, in the show's order. A block with share p%
		/// gets p% of the slot's length and takes its songs in random order, each one that still
		/// fits into what is left of its time; a song is used only once in the list.
		/// </summary>
		private void SloziSinopsis()
		{
			_Stavke.Clear();
			double trajanjeTermina = (_Zavrsetak - _Pocetak).TotalSeconds;
			Hashtable iskoristene = new Hashtable();
			Random rnd = new Random();
			foreach (Blok b in _Blokovi)
			{
				double vrijemeBloka = trajanjeTermina * b.Zastupljenost / 100.0;
				double zauzeto = 0;
				DataRow[] pjesme = new DataRow[b.Pjesme.Rows.Count];
				b.Pjesme.Rows.CopyTo(pjesme, 0);
				for (int i = pjesme.Length - 1; i > 0; i--)
				{
					int j = rnd.Next(i + 1);
					DataRow tmp = pjesme[i];
					pjesme[i] = pjesme[j];
					pjesme[j] = tmp;
				}
				foreach (DataRow r in pjesme)
				{
					Stavka s = NovaStavka(r, b.BlokID);
					if (iskoristene.ContainsKey(s.PjesmaID))
						continue;
					if (zauzeto + s.Trajanje > vrijemeBloka)
						continue;
					zauzeto += s.Trajanje;
					iskoristene[s.PjesmaID] = true;
					_Stavke.Add(s);
				}
			}
		}
		#endregion

		#region Display
		private static string FormatVrijeme(double sekunde)
		{
			TimeSpan ts = TimeSpan.FromSeconds(Math.Round(sekunde));
			return String.Format("{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
		}

		private double UkupnoTrajanje()
		{
			double ukupno = 0;
			foreach (Stavka s in _Stavke)
				ukupno += s.Trajanje;
			return ukupno;
		}

		private string NazivBloka(int blokID)
		{
			foreach (Blok b in _Blokovi)
			{
				if (b.BlokID == blokID)
					return b.Naziv;
			}
			return blokID.ToString();
		}

		/// <summary>
		/// Shows the list with each song's start (the slot's start plus the songs before it) and
		/// the totals, keeping the selection at the given index.
		/// </summary>
		private void PrikaziSinopsis(int odabrani)
		{
			this.lstSinopsis.BeginUpdate();
			this.lstSinopsis.Items.Clear();
			DateTime vrijeme = _Pocetak;
			foreach (Stavka s in _Stavke)
			{
				ListViewItem item = new ListViewItem(new string[] {
																	  vrijeme.ToString("HH:mm:ss"),
																	  s.Autor,
																	  s.Naziv,
																	  FormatVrijeme(s.Trajanje),
																	  NazivBloka(s.BlokID)});
				item.Tag = s;
				this.lstSinopsis.Items.Add(item);
				vrijeme = vrijeme.AddSeconds(s.Trajanje);
			}
			if (odabrani >= 0 && odabrani < this.lstSinopsis.Items.Count)
				this.lstSinopsis.Items[odabrani].Selected = true;
			this.lstSinopsis.EndUpdate();
			this.lblZauzeto.Text = "Zauzeto: " + FormatVrijeme(UkupnoTrajanje()) + " od " + FormatVrijeme((_Zavrsetak - _Pocetak).TotalSeconds) + ", " + _Stavke.Count.ToString() + " pjesama";
		}

		private void PrikaziSinopsis()
		{
			PrikaziSinopsis(-1);
		}

		private void comboBlokovi_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.lstPjesmeBloka.BeginUpdate();
			this.lstPjesmeBloka.Items.Clear();
			Blok b = this.comboBlokovi.SelectedItem as Blok;
			if (b != null)
			{
				foreach (DataRow r in b.Pjesme.Rows)
				{
					Stavka s = NovaStavka(r, b.BlokID);
					ListViewItem item = new ListViewItem(new string[] {s.Autor, s.Naziv, FormatVrijeme(s.Trajanje)});
					item.Tag = s;
					this.lstPjesmeBloka.Items.Add(item);
				}
			}
			this.lstPjesmeBloka.EndUpdate();
		}
		#endregion

		#region Editing
		private void buttGore_Click(object sender, System.EventArgs e)
		{
			if (this.lstSinopsis.SelectedIndices.Count != 1)
				return;
			int i = this.lstSinopsis.SelectedIndices[0];
			if (i == 0)
				return;
			object s = _Stavke[i];
			_Stavke.RemoveAt(i);
			_Stavke.Insert(i - 1, s);
			_Promijenjeno = true;
			PrikaziSinopsis(i - 1);
		}

		private void buttDolje_Click(object sender, System.EventArgs e)
		{
			if (this.lstSinopsis.SelectedIndices.Count != 1)
				return;
			int i = this.lstSinopsis.SelectedIndices[0];
			if (i == _Stavke.Count - 1)
				return;
			object s = _Stavke[i];
			_Stavke.RemoveAt(i);
			_Stavke.Insert(i + 1, s);
			_Promijenjeno = true;
			PrikaziSinopsis(i + 1);
		}

		private void buttIzbaci_Click(object sender, System.EventArgs e)
		{
			if (this.lstSinopsis.SelectedItems.Count == 0)
				return;
			int prvi = this.lstSinopsis.SelectedIndices[0];
			foreach (ListViewItem item in this.lstSinopsis.SelectedItems)
				_Stavke.Remove(item.Tag);
			_Promijenjeno = true;
			PrikaziSinopsis(prvi);
		}

		/// <summary>
		/// Puts the chosen songs of the block after the selected song of the list, or at its end.
		/// A song already in the list is not added again.
		/// </summary>
		private void buttDodaj_Click(object sender, System.EventArgs e)
		{
			if (this.lstPjesmeBloka.SelectedItems.Count == 0)
				return;
			int pozicija = _Stavke.Count;
			if (this.lstSinopsis.SelectedIndices.Count > 0)
				pozicija = this.lstSinopsis.SelectedIndices[this.lstSinopsis.SelectedIndices.Count - 1] + 1;
			foreach (ListViewItem item in this.lstPjesmeBloka.SelectedItems)
			{
				Stavka nova = (Stavka)item.Tag;
				bool vecUSinopsisu = false;
				foreach (Stavka s in _Stavke)
				{
					if (s.PjesmaID == nova.PjesmaID)
					{
						vecUSinopsisu = true;
						break;
					}
				}
				if (vecUSinopsisu)
				{
					MessageBox.Show("Pjesma " + nova.Autor + " - " + nova.Naziv + " je već u sinopsisu", "Pogreška pri dodavanju pjesme", MessageBoxButtons.OK, MessageBoxIcon.Information);
					continue;
				}
				_Stavke.Insert(pozicija, nova);
				pozicija++;
				_Promijenjeno = true;
			}
			PrikaziSinopsis(pozicija - 1);
		}
		#endregion

		#region Closing
		/// <summary>
		/// Spremi: modal, the dialog returns OK; modeless, the form closes and reports true.
		/// </summary>
		private void buttOK_Click(object sender, System.EventArgs e)
		{
			Zavrsi(true);
		}

		private void buttCancel_Click(object sender, System.EventArgs e)
		{
			Zavrsi(false);
		}

		private void Zavrsi(bool spremi)
		{
			_Odluceno = true;
			_Spremi = spremi;
			this.DialogResult = spremi ? DialogResult.OK : DialogResult.Cancel;
			if (!this.Modal)
				this.Close();
		}

		/// <summary>
		/// Closing otherwise (the window's close box, or the main window closing) asks about
		/// unsaved changes; Cancel keeps the editor open.
		/// </summary>
		private void frmSinopsis_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (_Odluceno || !_Promijenjeno)
				return;
			DialogResult odgovor = MessageBox.Show(this, "Želite li spremiti promjene sinopsisa?", "Sinopsis", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (odgovor == DialogResult.Cancel)
			{
				e.Cancel = true;
				return;
			}
			_Odluceno = true;
			_Spremi = (odgovor == DialogResult.Yes);
			this.DialogResult = _Spremi ? DialogResult.OK : DialogResult.Cancel;
		}

		/// <summary>
		/// Reports the outcome to the owner of a modeless editor: OnUpdateChanges with the
		/// choice, or OnClosed when there was nothing to decide.
		/// </summary>
		private void frmSinopsis_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if (_Odluceno)
			{
				if (OnUpdateChanges != null)
					OnUpdateChanges(_Spremi);
			}
			else
			{
				if (OnClosed != null)
					OnClosed();
			}
		}
		#endregion

		#region Database
		/// <summary>
		/// Writes the list in one transaction: a new sinopsis is inserted for the slot's day
		/// (owner the current user), an existing one gets its totals updated and its items
		/// replaced. The items go in list order, so StavkaSinopsisaID keeps the play order. A
		/// database error rolls everything back and is shown.
		/// </summary>
		public void UpdateDatabase()
		{
			OleDbConnection conn = BelveTro.FSystem.Context.FireOPS_Database;
			OleDbTransaction trans = null;
			try
			{
				trans = conn.BeginTransaction();
				OleDbCommand cmd = conn.CreateCommand();
				cmd.Transaction = trans;
				if (_FormType == FormType.New)
				{
					cmd.CommandText = "INSERT INTO SINOPSIS (VlasnikID, TermPlanID, Datum, BrojPjesamauSin, ZauzetoVremena) VALUES (?, ?, ?, ?, ?)";
					cmd.Parameters.AddWithValue("VlasnikID", (int)BelveTro.FSystem.Context.User.UserID);
					cmd.Parameters.AddWithValue("TermPlanID", (int)_TermPlanStavkaID);
					cmd.Parameters.AddWithValue("Datum", _Pocetak.Date);
					cmd.Parameters.AddWithValue("BrojPjesamauSin", _Stavke.Count);
					cmd.Parameters.AddWithValue("ZauzetoVremena", FormatVrijeme(UkupnoTrajanje()));
					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
					cmd.CommandText = "SELECT @@IDENTITY";
					_SinopsisID = Convert.ToInt64(cmd.ExecuteScalar());
				}
				else
				{
					cmd.CommandText = "UPDATE SINOPSIS SET BrojPjesamauSin = ?, ZauzetoVremena = ? WHERE SinopsisID = ?";
					cmd.Parameters.AddWithValue("BrojPjesamauSin", _Stavke.Count);
					cmd.Parameters.AddWithValue("ZauzetoVremena", FormatVrijeme(UkupnoTrajanje()));
					cmd.Parameters.AddWithValue("SinopsisID", (int)_SinopsisID);
					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
					cmd.CommandText = "DELETE FROM STAVKA_SINOPSIS WHERE SinopsisID = ?";
					cmd.Parameters.AddWithValue("SinopsisID", (int)_SinopsisID);
					cmd.ExecuteNonQuery();
				}

				foreach (Stavka s in _Stavke)
				{
					cmd.Parameters.Clear();
					cmd.CommandText = "INSERT INTO STAVKA_SINOPSIS (SinopsisID, BlokID, PlayItemID) VALUES (?, ?, ?)";
					cmd.Parameters.AddWithValue("SinopsisID", (int)_SinopsisID);
					cmd.Parameters.AddWithValue("BlokID", s.BlokID);
					cmd.Parameters.AddWithValue("PlayItemID", s.PjesmaID);
					cmd.ExecuteNonQuery();
				}
				trans.Commit();
				// Once saved, a new sinopsis is the one saving again updates.
				_FormType = FormType.Update;
				_Promijenjeno = false;
			}
			catch (Exception ex)
			{
				if (trans != null)
					trans.Rollback();
				MessageBox.Show(ex.Message, "Pogreška pri spremanju sinopsisa", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
	}
}
