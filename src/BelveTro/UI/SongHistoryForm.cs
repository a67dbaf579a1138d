/*
 * Shows one song's planning history. When the form loads, it asks the database through OleDb for
 * every sinopsis that holds the song, together with the slot's start time and the programme name,
 * and lists them. Below the list it reports the latest date before DatumPocetka and how many days
 * earlier that was. The caller must set Database, PjesmaID, Title, Performer and DatumPocetka
 * before showing the form, because Load reads them only once.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace BelveTro.UI
{
	/// <summary>
	/// Info o pjesmi: the sinopsisi the song is planned in, newest first, and how long before
	/// DatumPocetka it was last planned.
	/// </summary>
	public class SongHistoryForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelPjesma;
		private System.Windows.Forms.ListView listSinopsisi;
		private System.Windows.Forms.ColumnHeader columnDatum;
		private System.Windows.Forms.ColumnHeader columnVrijeme;
		private System.Windows.Forms.ColumnHeader columnEmisija;
		private System.Windows.Forms.Label labelZadnje;
		private System.Windows.Forms.Button cmdZatvori;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Must already be open when the form loads, since ExecuteReader is called on it without
		/// opening it.
		/// </summary>
		public OleDbConnection Database;
		public int PjesmaID;
		public string Title;
		public string Performer;
		/// <summary>
		/// Only its date part takes part in the comparison and in the day count.
		/// </summary>
		public DateTime DatumPocetka;

		public SongHistoryForm()
		{
			InitializeComponent();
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelPjesma = new System.Windows.Forms.Label();
			this.listSinopsisi = new System.Windows.Forms.ListView();
			this.columnDatum = new System.Windows.Forms.ColumnHeader();
			this.columnVrijeme = new System.Windows.Forms.ColumnHeader();
			this.columnEmisija = new System.Windows.Forms.ColumnHeader();
			this.labelZadnje = new System.Windows.Forms.Label();
			this.cmdZatvori = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPjesma
			// 
			this.labelPjesma.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelPjesma.Location = new System.Drawing.Point(8, 8);
			this.labelPjesma.Name = "labelPjesma";
			this.labelPjesma.Size = new System.Drawing.Size(344, 16);
			this.labelPjesma.TabIndex = 0;
			// 
			// listSinopsisi
			// 
			this.listSinopsisi.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnDatum,
																							this.columnVrijeme,
																							this.columnEmisija});
			this.listSinopsisi.FullRowSelect = true;
			this.listSinopsisi.Location = new System.Drawing.Point(8, 28);
			this.listSinopsisi.Name = "listSinopsisi";
			this.listSinopsisi.Size = new System.Drawing.Size(344, 200);
			this.listSinopsisi.TabIndex = 1;
			this.listSinopsisi.View = System.Windows.Forms.View.Details;
			// 
			// columnDatum
			// 
			this.columnDatum.Text = "Datum";
			this.columnDatum.Width = 80;
			// 
			// columnVrijeme
			// 
			this.columnVrijeme.Text = "Vrijeme";
			this.columnVrijeme.Width = 56;
			// 
			// columnEmisija
			// 
			this.columnEmisija.Text = "Emisija";
			this.columnEmisija.Width = 200;
			// 
			// labelZadnje
			// 
			this.labelZadnje.Location = new System.Drawing.Point(8, 236);
			this.labelZadnje.Name = "labelZadnje";
			this.labelZadnje.Size = new System.Drawing.Size(264, 32);
			this.labelZadnje.TabIndex = 2;
			// 
			// cmdZatvori
			// 
			this.cmdZatvori.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdZatvori.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdZatvori.Location = new System.Drawing.Point(276, 236);
			this.cmdZatvori.Name = "cmdZatvori";
			this.cmdZatvori.TabIndex = 3;
			this.cmdZatvori.Text = "Zatvori";
			this.cmdZatvori.Click += new System.EventHandler(this.cmdZatvori_Click);
			// 
			// SongHistoryForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdZatvori;
			this.ClientSize = new System.Drawing.Size(360, 276);
			this.Controls.Add(this.cmdZatvori);
			this.Controls.Add(this.labelZadnje);
			this.Controls.Add(this.listSinopsisi);
			this.Controls.Add(this.labelPjesma);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SongHistoryForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Info o pjesmi";
			this.Load += new System.EventHandler(this.SongHistoryForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void SongHistoryForm_Load(object sender, System.EventArgs e)
		{
			labelPjesma.Text = Title + " - " + Performer;

			OleDbCommand cmd = new OleDbCommand(
				"SELECT SINOPSIS.Datum, TERMINSKI_PLAN.PocetnoVrijeme, EMISIJE.NazivEmisije " +
				"FROM ((STAVKA_SINOPSIS INNER JOIN SINOPSIS ON STAVKA_SINOPSIS.SinopsisID = SINOPSIS.SinopsisID) " +
				"INNER JOIN TERMINSKI_PLAN ON SINOPSIS.TermPlanID = TERMINSKI_PLAN.TermPlanStavkaID) " +
				"INNER JOIN EMISIJE ON TERMINSKI_PLAN.EmisijaID = EMISIJE.EmisijaID " +
				"WHERE STAVKA_SINOPSIS.PlayItemID = ? " +
				"ORDER BY SINOPSIS.Datum DESC", Database);
			// OleDb binds parameters by position, so the name is only a label; this value fills
			// the single ? in the WHERE clause.
			cmd.Parameters.AddWithValue("@PlayItemID", PjesmaID);
			OleDbDataReader reader = cmd.ExecuteReader();
			// The rows come newest first, so the first one before the start date is the last one.
			bool zadnjeNadjeno = false;
			while (reader.Read())
			{
				DateTime datum = reader.GetDateTime(0);
				ListViewItem item = new ListViewItem(datum.ToString("dd.MM.yyyy"));
				item.SubItems.Add(reader.GetDateTime(1).ToString("HH:mm"));
				item.SubItems.Add(reader.GetString(2));
				listSinopsisi.Items.Add(item);
				// Dates are compared without their times. With DatumPocetka 10.03, a sinopsis
				// dated 10.03 does not count and one dated 07.03 gives "3 dana ranije". Later rows
				// still go into the list.
				if (!zadnjeNadjeno && datum.Date < DatumPocetka.Date)
				{
					zadnjeNadjeno = true;
					labelZadnje.Text = "Zadnji put prije " + DatumPocetka.ToString("dd.MM.yyyy") + ": " +
						datum.ToString("dd.MM.yyyy") + " (" + (DatumPocetka.Date - datum.Date).Days.ToString() + " dana ranije)";
				}
			}
			reader.Close();
			cmd.Dispose();
			// Reached when no row is dated before DatumPocetka, including when the song has no
			// rows at all.
			if (!zadnjeNadjeno)
				labelZadnje.Text = "Nije planirana prije " + DatumPocetka.ToString("dd.MM.yyyy") + ".";
		}

		private void cmdZatvori_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
