/*
 * Builds sinopsisi of one show directly in the tables and checks the reports IzradeniSinopsisiForm
 * shows for a date range: in time order, grouped by week and counted by song. Report picks the
 * radio button, sets both date pickers, clicks show and takes the table bound to the form's grid,
 * so each call replaces the previous result. The last test fills dsSinopsis as the main window
 * does, timing each detail row from the slot start, and checks the report viewer's tabs.
 */
extern alias sysdata;
using System;
using sysdata::System.Data;
using System.Windows.Forms;
using ALTALOR;
using Tests.Data;
using Xunit;

namespace Tests.Planning
{
	/// <summary>
	/// Ispis sinopsisa and Izvještaji / Izrada sinopsisa: the reports shown in the viewer.
	/// </summary>
	public class ReportTests
	{
		private static int Sinopsis(AppDatabase db, int plan, DateTime day, int[] songs, int block)
		{
			// ZauzetoVremena is fixed text and BrojPjesamauSin is the array length; the new ID is
			// read back as the largest SinopsisID, which holds while rows are added one at a time.
			db.Execute("INSERT INTO SINOPSIS (VlasnikID, TermPlanID, Datum, BrojPjesamauSin, ZauzetoVremena) VALUES (?, ?, ?, ?, '00:10:00')", (int)db.UserID, plan, day, songs.Length);
			int sinopsis = db.Scalar("SELECT MAX(SinopsisID) FROM SINOPSIS");
			foreach (int song in songs)
				db.Execute("INSERT INTO STAVKA_SINOPSIS (SinopsisID, BlokID, PlayItemID) VALUES (?, ?, ?)", sinopsis, block, song);
			return sinopsis;
		}

		/// <summary>
		/// Sinopsisi of one show on 1, 3 and 20 March 2006 (a Wednesday, a Friday, a Monday).
		/// </summary>
		private static void MakeSinopsisi(AppDatabase db)
		{
			int pop = db.AddCategory(1, "Pop");
			db.AddSong(1, "Prva", "A", 1, pop, "/srv/Glazba/song1", 200, 0);
			db.AddSong(2, "Druga", "B", 1, pop, "/srv/Glazba/song2", 200, 0);
			int block = db.AddBlock("Pop", pop);
			int show = db.AddShow("Jutro", new int[] { block }, new int[] { 100 });
			// The plan runs on Mondays in March, but the sinopsisi below are also dated on other
			// weekdays, and the reports select them by their own date.
			int plan = db.AddPlan(show, new DateTime(2006, 3, 1), new DateTime(2006, 3, 31), DayOfWeek.Monday, 8, 0, 9, 0);
			Sinopsis(db, plan, new DateTime(2006, 3, 1), new int[] { 1, 2 }, block);
			Sinopsis(db, plan, new DateTime(2006, 3, 3), new int[] { 2 }, block);
			Sinopsis(db, plan, new DateTime(2006, 3, 20), new int[] { 1 }, block);
		}

		/// <summary>
		/// Shows the report for the range and gives the table the viewer shows.
		/// </summary>
		private static DataTable Report(IzradeniSinopsisiForm f, string radio, DateTime od, DateTime datumDo)
		{
			Gui.Find<RadioButton>(f, radio).Checked = true;
			Gui.Find<DateTimePicker>(f, "dateOd").Value = od;
			Gui.Find<DateTimePicker>(f, "dateDo").Value = datumDo;
			Gui.Click(f, "buttPrikazi");
			DataGridView grid = Gui.FindType<DataGridView>(f);
			return (DataTable)grid.DataSource;
		}

		[Fact]
		public void SinopsisiMadeInTheRangeAreReportedInTimeOrder()
		{
			using (AppDatabase db = new AppDatabase())
			{
				MakeSinopsisi(db);
				IzradeniSinopsisiForm f = new IzradeniSinopsisiForm(BelveTro.FSystem.Context.FireOPS_Database);
				Gui.Show(f);

				// 1 to 3 March takes the first two sinopsisi and leaves out 20 March.
				DataTable t = Report(f, "radioPoVremenu", new DateTime(2006, 3, 1), new DateTime(2006, 3, 3));
				Assert.Equal(2, t.Rows.Count);
				Assert.Equal(new DateTime(2006, 3, 1), (DateTime)t.Rows[0]["Datum"]);
				Assert.Equal(new DateTime(2006, 3, 3), (DateTime)t.Rows[1]["Datum"]);
				Assert.Equal("Jutro", t.Rows[0]["NazivEmisije"]);
				Assert.Equal("Administrator", t.Rows[0]["Urednik"]);

				DataTable weeks = Report(f, "radioPoTjednima", new DateTime(2006, 3, 1), new DateTime(2006, 3, 31));
				Assert.Equal(3, weeks.Rows.Count);
				// Weeks are keyed by their Monday: 1 March (a Wednesday) and 3 March (a Friday)
				// both fall in the week of 27 February.
				Assert.Equal(new DateTime(2006, 2, 27), (DateTime)weeks.Rows[0]["Tjedan"]);
				Assert.Equal(new DateTime(2006, 2, 27), (DateTime)weeks.Rows[1]["Tjedan"]);
				Assert.Equal(new DateTime(2006, 3, 20), (DateTime)weeks.Rows[2]["Tjedan"]);
				f.Dispose();
			}
		}

		[Fact]
		public void SongsAreCountedOverTheSinopsisiOfTheRange()
		{
			using (AppDatabase db = new AppDatabase())
			{
				MakeSinopsisi(db);
				IzradeniSinopsisiForm f = new IzradeniSinopsisiForm(BelveTro.FSystem.Context.FireOPS_Database);
				Gui.Show(f);

				// 1 to 10 March covers the sinopsisi of 1 and 3 March: song 2 is in both and song
				// 1 only in the first, so song 2 leads with 2 and song 1 follows with 1.
				DataTable t = Report(f, "radioPoPjesmama", new DateTime(2006, 3, 1), new DateTime(2006, 3, 10));
				Assert.Equal(2, t.Rows.Count);
				Assert.Equal(2, Convert.ToInt32(t.Rows[0]["PjesmaID"]));
				Assert.Equal(2, Convert.ToInt32(t.Rows[0]["BrojPojavljivanja"]));
				Assert.Equal(1, Convert.ToInt32(t.Rows[1]["BrojPojavljivanja"]));
				f.Dispose();
			}
		}

		/// <summary>
		/// Ispis sinopsisa, as the main window loads it: the master and detail rows of the saved
		/// queries, the songs timed one after another, shown by the Sinopsis report.
		/// </summary>
		[Fact]
		public void APrintedSinopsisShowsItsSongsTimedFromTheSlotStart()
		{
			using (AppDatabase db = new AppDatabase())
			{
				MakeSinopsisi(db);
				dsSinopsis ds = new dsSinopsis();
				ds.rptSinopsisMaster.Load(db.Select("SELECT * FROM rptSinopsisMaster WHERE SinopsisID = ?", 1).CreateDataReader());
				ds.rptSinopsisDetail.Load(db.Select("SELECT * FROM rptSinopsisDetail WHERE SinopsisID = ?", 1).CreateDataReader());
				// Each detail row starts where the previous one ends; with two 200 s songs, the
				// second starts 200 s after the first.
				DateTime cumtime = ds.rptSinopsisMaster[0].PocetnoVrijeme;
				foreach (dsSinopsis.rptSinopsisDetailRow dr in ds.rptSinopsisDetail.Rows)
				{
					dr.PocetnoVrijeme = cumtime;
					cumtime = cumtime.AddSeconds(dr.DuzinaSec);
				}

				Sinopsis rep = new Sinopsis();
				rep.SetDataSource(ds);
				frmReportViewer viewer = new frmReportViewer();
				viewer.Report = rep;
				Gui.Show(viewer);

				TabControl tabs = Gui.FindType<TabControl>(viewer);
				Assert.Equal(2, tabs.TabPages.Count);
				DataTable detail = (DataTable)((DataGridView)tabs.TabPages[1].Controls[0]).DataSource;
				Assert.Equal(2, detail.Rows.Count);
				// 8:00 plus 200 s gives 8:03:20; the date part comes from the master row's start.
				Assert.Equal(new DateTime(2002, 1, 1, 8, 3, 20), (DateTime)detail.Rows[1]["PocetnoVrijeme"]);
				viewer.Dispose();
				rep.Dispose();
			}
		}
	}
}
