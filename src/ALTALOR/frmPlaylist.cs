/*
 * Lets the user pick a time range, preview the songs planned in it and export them as a playlist
 * file. UcitajPlaylistu is the one database read used by both the preview and the export. It takes
 * the range straight from the two pickers, so whatever they hold at the moment of the call is what
 * gets loaded. On a load error it shows the message and returns null, and both callers then stop.
 * Export reloads the range instead of using the preview list, so it works without pressing Prikaži
 * first; Enter also triggers it as the accept button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using PlayListOpsII;

namespace ALTALOR
{
	/// <summary>
	/// Exports the songs planned between two moments as a playlist file for the on-air system.
	/// PlayListDbLoader reads them from the database and PlayList.SaveFile writes the file into
	/// the profile's playlist folder (Context.PlayListExportPath). Opened without a range from
	/// "Export playliste", or with the range of one sinopsis from the calendar.
	/// </summary>
	public class frmPlaylist : ALTALOR.frmPopupTemplate
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dateOd;
		private System.Windows.Forms.DateTimePicker dateDo;
		private System.Windows.Forms.TextBox txtDatoteka;
		private System.Windows.Forms.ListView lstPjesme;
		private System.Windows.Forms.ColumnHeader colVrijeme;
		private System.Windows.Forms.ColumnHeader colIzvodjac;
		private System.Windows.Forms.ColumnHeader colNaziv;
		private System.Windows.Forms.ColumnHeader colTrajanje;
		private System.Windows.Forms.Button buttPrikazi;
		private System.Windows.Forms.Button buttIzvezi;
		private System.Windows.Forms.Button buttZatvori;
		private System.ComponentModel.Container components = null;

		public frmPlaylist()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Without a preset range the dialog offers the coming hour.
			DateTime sad = DateTime.Now;
			// Cuts the current time down to the whole hour, so at 14:37:12 the start becomes
			// 14:00:00.
			this.dateOd.Value = new DateTime(sad.Year, sad.Month, sad.Day, sad.Hour, 0, 0);
			// The end is one second before the next hour, 14:59:59 in the example, so it is the
			// last second inside the range.
			this.dateDo.Value = this.dateOd.Value.AddHours(1).AddSeconds(-1);
			this.txtDatoteka.Text = NazivDatoteke(this.dateOd.Value);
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.dateOd = new System.Windows.Forms.DateTimePicker();
			this.dateDo = new System.Windows.Forms.DateTimePicker();
			this.txtDatoteka = new System.Windows.Forms.TextBox();
			this.lstPjesme = new System.Windows.Forms.ListView();
			this.colVrijeme = new System.Windows.Forms.ColumnHeader();
			this.colIzvodjac = new System.Windows.Forms.ColumnHeader();
			this.colNaziv = new System.Windows.Forms.ColumnHeader();
			this.colTrajanje = new System.Windows.Forms.ColumnHeader();
			this.buttPrikazi = new System.Windows.Forms.Button();
			this.buttIzvezi = new System.Windows.Forms.Button();
			this.buttZatvori = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Od:";
			// 
			// dateOd
			// 
			this.dateOd.CustomFormat = "dd.MM.yyyy HH:mm:ss";
			this.dateOd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateOd.Location = new System.Drawing.Point(76, 8);
			this.dateOd.Name = "dateOd";
			this.dateOd.Size = new System.Drawing.Size(160, 20);
			this.dateOd.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Do:";
			// 
			// dateDo
			// 
			this.dateDo.CustomFormat = "dd.MM.yyyy HH:mm:ss";
			this.dateDo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateDo.Location = new System.Drawing.Point(76, 36);
			this.dateDo.Name = "dateDo";
			this.dateDo.Size = new System.Drawing.Size(160, 20);
			this.dateDo.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 68);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Datoteka:";
			// 
			// txtDatoteka
			// 
			this.txtDatoteka.Location = new System.Drawing.Point(76, 64);
			this.txtDatoteka.Name = "txtDatoteka";
			this.txtDatoteka.Size = new System.Drawing.Size(160, 20);
			this.txtDatoteka.TabIndex = 5;
			this.txtDatoteka.Text = "";
			// 
			// buttPrikazi
			// 
			this.buttPrikazi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttPrikazi.Location = new System.Drawing.Point(248, 8);
			this.buttPrikazi.Name = "buttPrikazi";
			this.buttPrikazi.Size = new System.Drawing.Size(80, 23);
			this.buttPrikazi.TabIndex = 6;
			this.buttPrikazi.Text = "Prikaži";
			this.buttPrikazi.Click += new System.EventHandler(this.buttPrikazi_Click);
			// 
			// lstPjesme
			// 
			this.lstPjesme.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstPjesme.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.colVrijeme,
																						this.colIzvodjac,
																						this.colNaziv,
																						this.colTrajanje});
			this.lstPjesme.FullRowSelect = true;
			this.lstPjesme.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstPjesme.Location = new System.Drawing.Point(8, 92);
			this.lstPjesme.Name = "lstPjesme";
			this.lstPjesme.Size = new System.Drawing.Size(408, 240);
			this.lstPjesme.TabIndex = 7;
			this.lstPjesme.View = System.Windows.Forms.View.Details;
			// 
			// colVrijeme
			// 
			this.colVrijeme.Text = "Vrijeme";
			this.colVrijeme.Width = 120;
			// 
			// colIzvodjac
			// 
			this.colIzvodjac.Text = "Izvođač";
			this.colIzvodjac.Width = 110;
			// 
			// colNaziv
			// 
			this.colNaziv.Text = "Naziv";
			this.colNaziv.Width = 110;
			// 
			// colTrajanje
			// 
			this.colTrajanje.Text = "Trajanje";
			this.colTrajanje.Width = 60;
			// 
			// buttIzvezi
			// 
			this.buttIzvezi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttIzvezi.Location = new System.Drawing.Point(252, 340);
			this.buttIzvezi.Name = "buttIzvezi";
			this.buttIzvezi.Size = new System.Drawing.Size(80, 23);
			this.buttIzvezi.TabIndex = 8;
			this.buttIzvezi.Text = "Izvezi";
			this.buttIzvezi.Click += new System.EventHandler(this.buttIzvezi_Click);
			// 
			// buttZatvori
			// 
			this.buttZatvori.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttZatvori.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttZatvori.Location = new System.Drawing.Point(336, 340);
			this.buttZatvori.Name = "buttZatvori";
			this.buttZatvori.Size = new System.Drawing.Size(80, 23);
			this.buttZatvori.TabIndex = 9;
			this.buttZatvori.Text = "Zatvori";
			// 
			// frmPlaylist
			// 
			this.AcceptButton = this.buttIzvezi;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttZatvori;
			this.ClientSize = new System.Drawing.Size(424, 372);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttZatvori,
																		  this.buttIzvezi,
																		  this.lstPjesme,
																		  this.buttPrikazi,
																		  this.txtDatoteka,
																		  this.label3,
																		  this.dateDo,
																		  this.label2,
																		  this.dateOd,
																		  this.label1});
			this.Name = "frmPlaylist";
			this.Text = "Export playliste";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Presets the range and names the file after its start. The calendar passes the slot of
		/// one sinopsis, ending a second before the slot ends.
		/// </summary>
		public void SetExportDateAndTime(DateTime from, DateTime to, int sinopsisID)
		{
			// The pickers must be set before PrikaziPlaylistu runs, because it reads its range
			// from them.
			this.dateOd.Value = from;
			this.dateDo.Value = to;
			this.txtDatoteka.Text = NazivDatoteke(from);
			this.Text = "Export playliste - sinopsis " + sinopsisID.ToString();
			PrikaziPlaylistu();
		}

		/// <summary>
		/// A file name from the start of the range, e.g. 20051030_0600.fps.
		/// </summary>
		private string NazivDatoteke(DateTime od)
		{
			// Uses 24-hour time to the minute and drops the seconds, so two ranges starting in the
			// same minute get the same name.
			return od.ToString("yyyyMMdd_HHmm") + ".fps";
		}

		/// <summary>
		/// Reads the playlist of the chosen range. A database error is shown and gives null.
		/// </summary>
		private PlayList UcitajPlaylistu()
		{
			try
			{
				ALTALOR.PlayListDbLoader loader = new ALTALOR.PlayListDbLoader();
				loader.DbConnection = BelveTro.FSystem.Context.FireOPS_Database;
				loader.FilterStart = this.dateOd.Value;
				loader.FilterEnd = this.dateDo.Value;
				return loader.LoadPlayList();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Pogreška pri učitavanju playliste", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}

		private void PrikaziPlaylistu()
		{
			// The list is cleared before loading, so a failed load leaves it empty instead of
			// showing the previous range's songs.
			this.lstPjesme.Items.Clear();
			PlayList lista = UcitajPlaylistu();
			if (lista == null)
				return;
			foreach (PlayListItem item in lista.PlayListItems)
			{
				ListViewItem lvItem = new ListViewItem(new string[] {
																		item.StartTime.ToString("dd.MM.yyyy HH:mm:ss"),
																		item.Performer,
																		item.Title,
																		TimeSpan.FromSeconds((int)item.Duration).ToString()});
				this.lstPjesme.Items.Add(lvItem);
			}
		}

		private void buttPrikazi_Click(object sender, System.EventArgs e)
		{
			PrikaziPlaylistu();
		}

		/// <summary>
		/// Writes the playlist into the profile's playlist folder and closes the dialog.
		/// </summary>
		private void buttIzvezi_Click(object sender, System.EventArgs e)
		{
			string folder = BelveTro.FSystem.Context.PlayListExportPath;
			// A null, empty or nonexistent folder stops the export before the database is read.
			if (folder == null || folder == "" || !Directory.Exists(folder))
			{
				MessageBox.Show("Mapa za playliste profila (" + folder + ") ne postoji.", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (this.txtDatoteka.Text.Trim() == "")
			{
				MessageBox.Show("Unesite naziv datoteke!", "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The playlist is read again here rather than taken from the list, so the file matches
			// the pickers' current range. On null the error has already been shown.
			PlayList lista = UcitajPlaylistu();
			if (lista == null)
				return;
			// The trimmed name is the same one checked above.
			string path = Path.Combine(folder, this.txtDatoteka.Text.Trim());
			try
			{
				lista.SaveFile(path, BelveTro.FSystem.Context.FireOPS_Database.ConnectionString);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Pogreška pri spremanju playliste", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			MessageBox.Show("Playlista je spremljena u " + path + " (" + lista.PlayListItems.Count.ToString() + " pjesama).", "Export playliste", MessageBoxButtons.OK, MessageBoxIcon.Information);
			// Setting DialogResult closes the dialog, and this happens only after the file is
			// written and the song count shown.
			this.DialogResult = DialogResult.OK;
		}
	}
}
