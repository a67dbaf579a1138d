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
	/// Terminski planovi: a show's time plans, refused when they clash with another plan.
	/// </summary>
	public class TimePlanTests
	{
		/// <summary>
		/// Opens the editor on the show and adds a plan for Mondays from one date to another,
		/// from one time to another, then presses OK; true when the editor accepted it (OK set),
		/// and then its changes are written as the main window writes them.
		/// </summary>
		private static bool AddMondayPlan(string show, DateTime first, DateTime last, int fromHour, int fromMinute, int toHour, int toMinute, Dialogs[] shown)
		{
			frmTerminski f = new frmTerminski();
			Gui.Show(f);
			ComboBox shows = Gui.Find<ComboBox>(f, "comboEmisije");
			for (int i = 0; i < shows.Items.Count; i++)
			{
				if (shows.Items[i].ToString() == show)
					shows.SelectedIndex = i;
			}
			Gui.Click(f, "buttDodajNovi");
			Gui.Find<DateTimePicker>(f, "datePrviDan").Value = first;
			Gui.Find<DateTimePicker>(f, "dateZadnjiDan").Value = last;
			Gui.Find<DateTimePicker>(f, "timeVrijemePocetka").Value = new DateTime(2002, 1, 1, fromHour, fromMinute, 0);
			Gui.Find<DateTimePicker>(f, "timeVrijemeZavrsetka").Value = new DateTime(2002, 1, 1, toHour, toMinute, 0);
			Gui.Find<CheckBox>(f, "checkPon").Checked = true;
			shown[0] = Gui.Answer("OK", delegate { Gui.MouseDown(f, "buttOK"); });
			bool accepted = Gui.Find<Button>(f, "buttOK").DialogResult == DialogResult.OK;
			if (accepted)
				f.UpdateDatabase();
			f.Dispose();
			return accepted;
		}

		private static int MakeShows(AppDatabase db)
		{
			int pop = db.AddCategory(1, "Pop");
			int block = db.AddBlock("Pop", pop);
			int morning = db.AddShow("Jutro", new int[] { block }, new int[] { 100 });
			db.AddShow("Kviz", new int[] { block }, new int[] { 100 });
			return morning;
		}

		[Fact]
		public void ANewPlanIsSavedWithItsDaysAndTimes()
		{
			using (AppDatabase db = new AppDatabase())
			{
				MakeShows(db);
				Dialogs[] shown = new Dialogs[1];
				DateTime first = DateTime.Today.AddDays(1);
				Assert.True(AddMondayPlan("Kviz", first, first.AddDays(30), 21, 30, 22, 45, shown));
				Assert.Empty(shown[0].Texts);

				DataTable t = db.Select("SELECT * FROM TERMINSKI_PLAN");
				Assert.Equal(1, t.Rows.Count);
				DataRow r = t.Rows[0];
				Assert.Equal(first, (DateTime)r["PocetniDatum"]);
				Assert.Equal(first.AddDays(30), (DateTime)r["ZavrsniDatum"]);
				Assert.Equal(new DateTime(2002, 1, 1, 21, 30, 0), (DateTime)r["PocetnoVrijeme"]);
				Assert.Equal(new DateTime(2002, 1, 1, 22, 45, 0), (DateTime)r["ZavrsnoVrijeme"]);
				Assert.True((bool)r["Pon"]);
				Assert.False((bool)r["Ut"]);
				Assert.Equal((int)db.UserID, Convert.ToInt32(r["VlasnikID"]));
			}
		}

		/// <summary>
		/// A plan picked in the list shows its first and last day in the date boxes, to be read
		/// and edited there.
		/// </summary>
		[Fact]
		public void APickedPlanShowsItsDatesInTheDateBoxes()
		{
			using (AppDatabase db = new AppDatabase())
			{
				int morning = MakeShows(db);
				DateTime monday = AppDatabase.NextWeekday(DayOfWeek.Monday);
				db.AddPlan(morning, monday, monday.AddDays(14), DayOfWeek.Monday, 10, 0, 11, 0);

				frmTerminski f = new frmTerminski();
				Gui.Show(f);
				Gui.Find<ComboBox>(f, "comboEmisije").SelectedIndex = 0;
				Gui.Select(f, "listPlanovi", 0);
				Assert.Equal(monday.ToShortDateString(), Gui.Find<DateTimePicker>(f, "datePrviDan").Text);
				Assert.Equal(monday.AddDays(14).ToShortDateString(), Gui.Find<DateTimePicker>(f, "dateZadnjiDan").Text);
				f.Dispose();
			}
		}

		/// <summary>
		/// A deleted plan takes the sinopsisi made for it, and their songs, with it, as the
		/// editor's question says.
		/// </summary>
		[Fact]
		public void ADeletedPlanTakesItsSinopsisiWithIt()
		{
			using (AppDatabase db = new AppDatabase())
			{
				int morning = MakeShows(db);
				DateTime monday = AppDatabase.NextWeekday(DayOfWeek.Monday);
				int plan = db.AddPlan(morning, monday, monday.AddDays(7), DayOfWeek.Monday, 10, 0, 11, 0);
				db.Execute("INSERT INTO SINOPSIS (VlasnikID, TermPlanID, Datum, BrojPjesamauSin, ZauzetoVremena) VALUES (?, ?, ?, 0, '00:00:00')", (int)db.UserID, plan, monday);
				db.Execute("INSERT INTO STAVKA_SINOPSIS (SinopsisID, BlokID, PlayItemID) SELECT MAX(SinopsisID), 1, 1 FROM SINOPSIS");

				frmTerminski f = new frmTerminski();
				Gui.Show(f);
				Gui.Find<ComboBox>(f, "comboEmisije").SelectedIndex = 0;
				Gui.Select(f, "listPlanovi", 0);
				Dialogs asked = Gui.Answer("Yes", delegate { Gui.Click(f, "buttObrisi"); });
				Assert.Single(asked.Texts);
				Gui.MouseDown(f, "buttOK");
				Assert.Equal(DialogResult.OK, Gui.Find<Button>(f, "buttOK").DialogResult);
				f.UpdateDatabase();
				f.Dispose();

				Assert.Equal(0, db.Scalar("SELECT COUNT(*) FROM TERMINSKI_PLAN"));
				Assert.Equal(0, db.Scalar("SELECT COUNT(*) FROM SINOPSIS"));
				Assert.Equal(0, db.Scalar("SELECT COUNT(*) FROM STAVKA_SINOPSIS"));
			}
		}

		/// <summary>
		/// A plan that overlaps a longer plan on the same weekday is refused even though it does
		/// not lie wholly inside it; one that only touches its end time is accepted.
		/// </summary>
		[Fact]
		public void APlanOverlappingAnotherPlanIsRefused()
		{
			using (AppDatabase db = new AppDatabase())
			{
				int morning = MakeShows(db);
				DateTime first = DateTime.Today.AddDays(1);
				db.AddPlan(morning, first, first.AddDays(300), DayOfWeek.Monday, 10, 0, 11, 0);
				Dialogs[] shown = new Dialogs[1];

				Assert.False(AddMondayPlan("Kviz", first.AddDays(60), first.AddDays(400), 10, 30, 11, 30, shown));
				Assert.Contains("Konfliktna situacija", (string[])shown[0].Captions.ToArray(typeof(string)));
				Assert.Equal(1, db.Scalar("SELECT COUNT(*) FROM TERMINSKI_PLAN"));

				Assert.True(AddMondayPlan("Kviz", first.AddDays(60), first.AddDays(400), 11, 0, 12, 0, shown));
				Assert.Empty(shown[0].Texts);
				Assert.Equal(2, db.Scalar("SELECT COUNT(*) FROM TERMINSKI_PLAN"));
			}
		}

		[Fact]
		public void WithoutTheRightsToAddOrModifyPlansAShowOffersNoNewPlan()
		{
			using (AppDatabase db = new AppDatabase())
			{
				MakeShows(db);
				db.Deny("termplan_add");
				db.Deny("termplan_modify");
				db.Deny("termplan_modify_any");
				frmTerminski f = new frmTerminski();
				Gui.Show(f);
				Gui.Find<ComboBox>(f, "comboEmisije").SelectedIndex = 0;
				Assert.False(Gui.Find<Button>(f, "buttDodajNovi").Enabled);
				f.Dispose();
			}
		}
	}
}
