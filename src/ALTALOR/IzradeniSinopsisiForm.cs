using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace ALTALOR
{
	/// <summary>
	/// Reports on the sinopsisi made for the days from DatumOd to DatumDo: by time (each
	/// sinopsis in the order of its slot), by weeks (the same, with the Monday of its week) and
	/// by songs (how many times each song was planned). The report gets its data set and the
	/// two dates as its parameters.
	/// </summary>
	public class IzradeniSinopsisiForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateOd;
		private System.Windows.Forms.DateTimePicker dateDo;
		private System.Windows.Forms.RadioButton radioPoVremenu;
		private System.Windows.Forms.RadioButton radioPoTjednima;
		private System.Windows.Forms.RadioButton radioPoPjesmama;
		private System.Windows.Forms.Button buttPrikazi;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		private System.ComponentModel.Container components = null;

		private OleDbConnection _Connection;
		/// <summary>
		/// The report on show; it is disposed when the next one replaces it and with the form.
		/// </summary>
		private ReportDocument _Report = null;

		/// <summary>
		/// Sinopsisi with their slot, show, editor, song count and time taken, for a date range.
		/// </summary>
		private const string SqlSinopsisi = "SELECT SINOPSIS.SinopsisID, SINOPSIS.Datum, TERMINSKI_PLAN.PocetnoVrijeme, TERMINSKI_PLAN.ZavrsnoVrijeme, EMISIJE.NazivEmisije, USERS.Ime AS Urednik, SINOPSIS.BrojPjesamauSin, SINOPSIS.ZauzetoVremena " +
			"FROM ((SINOPSIS INNER JOIN TERMINSKI_PLAN ON SINOPSIS.TermPlanID = TERMINSKI_PLAN.TermPlanStavkaID) INNER JOIN EMISIJE ON TERMINSKI_PLAN.EmisijaID = EMISIJE.EmisijaID) LEFT JOIN USERS ON SINOPSIS.VlasnikID = USERS.UserID " +
			"WHERE SINOPSIS.Datum >= ? AND SINOPSIS.Datum <= ? " +
			"ORDER BY SINOPSIS.Datum, TERMINSKI_PLAN.PocetnoVrijeme";

		/// <summary>
		/// The songs of the sinopsisi of a date range, with the number of times each is planned.
		/// </summary>
		private const string SqlPjesme = "SELECT LIBRARY.PjesmaID, LIBRARY.Autor, LIBRARY.Naziv, COUNT(STAVKA_SINOPSIS.StavkaSinopsisaID) AS BrojPojavljivanja " +
			"FROM (SINOPSIS INNER JOIN STAVKA_SINOPSIS ON SINOPSIS.SinopsisID = STAVKA_SINOPSIS.SinopsisID) INNER JOIN LIBRARY ON STAVKA_SINOPSIS.PlayItemID = LIBRARY.PjesmaID " +
			"WHERE SINOPSIS.Datum >= ? AND SINOPSIS.Datum <= ? " +
			"GROUP BY LIBRARY.PjesmaID, LIBRARY.Autor, LIBRARY.Naziv " +
			"ORDER BY COUNT(STAVKA_SINOPSIS.StavkaSinopsisaID) DESC, LIBRARY.Autor, LIBRARY.Naziv";

		public IzradeniSinopsisiForm(OleDbConnection connection)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_Connection = connection;
			// The range starts on the first day of the current month.
			DateTime danas = DateTime.Today;
			this.dateOd.Value = new DateTime(danas.Year, danas.Month, 1);
			this.dateDo.Value = danas;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (_Report != null)
				{
					_Report.Dispose();
					_Report = null;
				}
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dateOd = new System.Windows.Forms.DateTimePicker();
			this.dateDo = new System.Windows.Forms.DateTimePicker();
			this.radioPoVremenu = new System.Windows.Forms.RadioButton();
			this.radioPoTjednima = new System.Windows.Forms.RadioButton();
			this.radioPoPjesmama = new System.Windows.Forms.RadioButton();
			this.buttPrikazi = new System.Windows.Forms.Button();
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.buttPrikazi,
																				 this.radioPoPjesmama,
																				 this.radioPoTjednima,
																				 this.radioPoVremenu,
																				 this.dateDo,
																				 this.dateOd,
																				 this.label2,
																				 this.label1});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(792, 64);
			this.panel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Datum od:";
			// 
			// dateOd
			// 
			this.dateOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateOd.Location = new System.Drawing.Point(68, 8);
			this.dateOd.Name = "dateOd";
			this.dateOd.Size = new System.Drawing.Size(100, 20);
			this.dateOd.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Datum do:";
			// 
			// dateDo
			// 
			this.dateDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateDo.Location = new System.Drawing.Point(68, 36);
			this.dateDo.Name = "dateDo";
			this.dateDo.Size = new System.Drawing.Size(100, 20);
			this.dateDo.TabIndex = 3;
			// 
			// radioPoVremenu
			// 
			this.radioPoVremenu.Checked = true;
			this.radioPoVremenu.Location = new System.Drawing.Point(188, 8);
			this.radioPoVremenu.Name = "radioPoVremenu";
			this.radioPoVremenu.Size = new System.Drawing.Size(120, 20);
			this.radioPoVremenu.TabIndex = 4;
			this.radioPoVremenu.TabStop = true;
			this.radioPoVremenu.Text = "Po vremenu";
			// 
			// radioPoTjednima
			// 
			this.radioPoTjednima.Location = new System.Drawing.Point(188, 24);
			this.radioPoTjednima.Name = "radioPoTjednima";
			this.radioPoTjednima.Size = new System.Drawing.Size(120, 20);
			this.radioPoTjednima.TabIndex = 5;
			this.radioPoTjednima.Text = "Po tjednima";
			// 
			// radioPoPjesmama
			// 
			this.radioPoPjesmama.Location = new System.Drawing.Point(188, 40);
			this.radioPoPjesmama.Name = "radioPoPjesmama";
			this.radioPoPjesmama.Size = new System.Drawing.Size(120, 20);
			this.radioPoPjesmama.TabIndex = 6;
			this.radioPoPjesmama.Text = "Po pjesmama";
			// 
			// buttPrikazi
			// 
			this.buttPrikazi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttPrikazi.Location = new System.Drawing.Point(324, 8);
			this.buttPrikazi.Name = "buttPrikazi";
			this.buttPrikazi.Size = new System.Drawing.Size(80, 23);
			this.buttPrikazi.TabIndex = 7;
			this.buttPrikazi.Text = "Prikaži";
			this.buttPrikazi.Click += new System.EventHandler(this.buttPrikazi_Click);
			// 
			// crystalReportViewer1
			// 
			this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.crystalReportViewer1.Location = new System.Drawing.Point(0, 64);
			this.crystalReportViewer1.Name = "crystalReportViewer1";
			this.crystalReportViewer1.Size = new System.Drawing.Size(792, 502);
			this.crystalReportViewer1.TabIndex = 1;
			// 
			// IzradeniSinopsisiForm
			// 
			this.AcceptButton = this.buttPrikazi;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.crystalReportViewer1,
																		  this.panel1});
			this.Name = "IzradeniSinopsisiForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Izrada sinopsisa";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills a table named after the report from the query, for the days of the range.
		/// </summary>
		private DataSet UcitajPodatke(string sql, string tableName, DateTime datumOd, DateTime datumDo)
		{
			DataSet ds = new DataSet();
			OleDbDataAdapter da = new OleDbDataAdapter(sql, _Connection);
			da.SelectCommand.Parameters.AddWithValue("DatumOd", datumOd);
			da.SelectCommand.Parameters.AddWithValue("DatumDo", datumDo);
			da.Fill(ds, tableName);
			da.Dispose();
			return ds;
		}

		/// <summary>
		/// Makes the chosen report with its data and date parameters and shows it.
		/// </summary>
		private void buttPrikazi_Click(object sender, System.EventArgs e)
		{
			DateTime datumOd = this.dateOd.Value.Date;
			DateTime datumDo = this.dateDo.Value.Date;
			if (datumOd > datumDo)
			{
				MessageBox.Show("Početni datum je nakon završnog!", "Izrada sinopsisa", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			ICachedReport cached;
			DataSet ds;
			try
			{
				if (this.radioPoPjesmama.Checked)
				{
					cached = new CachedIzradaSinopsisaPoPjesmama();
					ds = UcitajPodatke(SqlPjesme, "IzradaSinopsisaPoPjesmama", datumOd, datumDo);
				}
				else if (this.radioPoTjednima.Checked)
				{
					cached = new CachedIzradaSinopsisaPoTjednima();
					ds = UcitajPodatke(SqlSinopsisi, "IzradaSinopsisaPoTjednima", datumOd, datumDo);
					// Each sinopsis gets the Monday of its week, by which the report groups.
					DataTable t = ds.Tables[0];
					t.Columns.Add("Tjedan", typeof(DateTime));
					foreach (DataRow r in t.Rows)
					{
						DateTime datum = ((DateTime)r["Datum"]).Date;
						r["Tjedan"] = datum.AddDays(-(((int)datum.DayOfWeek + 6) % 7));
					}
				}
				else
				{
					cached = new CachedIzradaSinopsisaPoVremenu();
					ds = UcitajPodatke(SqlSinopsisi, "IzradaSinopsisaPoVremenu", datumOd, datumDo);
				}
			}
			catch (OleDbException ex)
			{
				MessageBox.Show(ex.Message, "Pogreška", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			ReportDocument rep = cached.CreateReport();
			// DatumOd first and DatumDo second, the order of Parameter_DatumOd/Parameter_DatumDo.
			rep.SetParameterValue("DatumOd", datumOd);
			rep.SetParameterValue("DatumDo", datumDo);
			rep.SetDataSource(ds);

			this.crystalReportViewer1.ReportSource = rep;
			if (_Report != null)
				_Report.Dispose();
			_Report = rep;
		}
	}
}
