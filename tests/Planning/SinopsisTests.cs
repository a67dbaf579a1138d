/*
 * Exercises frmSinopsis in its New and Update modes, and the copy path through frmIzborTermina and
 * Sinopsisi, on a show of two equal blocks built by MakeShow. Each test assigns _db in its own
 * using block, so MakeShow, Open and NewSinopsis only work inside it. Open sets a one-hour slot
 * and loads the slot or sinopsis data, which must succeed before the form is shown or saved. A new
 * sinopsis is saved with UpdateDatabase and found as the largest SinopsisID. The edit tests follow
 * the main window's protocol: the form reports through OnUpdateChanges or OnClosed, and the
 * handler saves and disposes it.
 */
extern alias sysdata;
using System;
using sysdata::System.Data;
using System.Windows.Forms;
using ALTALOR;
using ALTALOR.DbAccess;
using Tests.Data;
using Xunit;

namespace Tests.Planning
{
	/// <summary>
	/// Izrada, Izmjena and Kopiranje sinopsisa: the programme list of a show's slot.
	/// </summary>
	public class SinopsisTests
	{
		/// <summary>
		/// Set by each test's using statement; the helpers read it, so they are valid only inside
		/// that block.
		/// </summary>
		private AppDatabase _db;
		/// <summary>
		/// Block IDs for Pop and Rock and the show's EmisijaID, filled in by MakeShow.
		/// </summary>
		private int _pop, _rock, _show;

		/// <summary>
		/// A show of two blocks, 50 % each: Pop (four songs of 10 min) and Rock (four of 5 min).
		/// </summary>
		private void MakeShow()
		{
			int popValue = _db.AddCategory(1, "Pop");
			int rockValue = _db.AddCategory(2, "Rock");
			for (int i = 1; i <= 4; i++)
			{
				// Pop songs get IDs 1 to 4 at 600 s, Rock songs 11 to 14 at 300 s.
				_db.AddSong(i, "Pop " + i, "Izvodjac " + i, 1, popValue, "/srv/Glazba/song" + i, 600, 0);
				_db.AddSong(10 + i, "Rock " + i, "Grupa " + i, 2, rockValue, "/srv/Glazba/song" + (10 + i), 300, 0);
			}
			_pop = _db.AddBlock("Pop blok", popValue);
			_rock = _db.AddBlock("Rock blok", rockValue);
			_show = _db.AddShow("Jutarnji program", new int[] { _pop, _rock }, new int[] { 50, 50 });
		}

		/// <summary>
		/// For New the ID is a time plan, for Update a SinopsisID; the slot ends one hour after its
		/// start.
		/// </summary>
		private frmSinopsis Open(long id, frmSinopsis.FormType type, DateTime start)
		{
			frmSinopsis f = new frmSinopsis(id, type);
			f.Pocetak = start;
			f.Zavrsetak = start.AddHours(1);
			Assert.True(f.GetSinopsisRelatedData());
			return f;
		}

		private int NewSinopsis(int plan, DateTime start)
		{
			frmSinopsis f = Open(plan, frmSinopsis.FormType.New, start);
			f.UpdateDatabase();
			f.Dispose();
			// The new sinopsis is taken to be the one with the largest ID.
			return _db.Scalar("SELECT MAX(SinopsisID) FROM SINOPSIS");
		}

		[Fact]
		public void ANewSinopsisFillsEachBlocksShareOfTheSlot()
		{
			using (_db = new AppDatabase())
			{
				MakeShow();
				DateTime monday = AppDatabase.NextWeekday(DayOfWeek.Monday);
				int plan = _db.AddPlan(_show, monday, monday, DayOfWeek.Monday, 10, 0, 11, 0);

				int sinopsis = NewSinopsis(plan, monday.AddHours(10));

				// 30 min for each block: three Pop songs fill it exactly, all four Rock songs fit.
				DataTable s = _db.Select("SELECT * FROM SINOPSIS WHERE SinopsisID = ?", sinopsis);
				Assert.Equal(plan, Convert.ToInt32(s.Rows[0]["TermPlanID"]));
				Assert.Equal(monday, (DateTime)s.Rows[0]["Datum"]);
				Assert.Equal((int)_db.UserID, Convert.ToInt32(s.Rows[0]["VlasnikID"]));
				// 3 + 4 songs; 1800 s + 1200 s = 3000 s, stored as the text 00:50:00.
				Assert.Equal(7, Convert.ToInt32(s.Rows[0]["BrojPjesamauSin"]));
				Assert.Equal("00:50:00", s.Rows[0]["ZauzetoVremena"]);
				DataTable items = _db.Select("SELECT STAVKA_SINOPSIS.BlokID, LIBRARY.KategorijaID FROM STAVKA_SINOPSIS INNER JOIN LIBRARY ON STAVKA_SINOPSIS.PlayItemID = LIBRARY.PjesmaID WHERE SinopsisID = ? ORDER BY StavkaSinopsisaID", sinopsis);
				Assert.Equal(7, items.Rows.Count);
				for (int i = 0; i < 7; i++)
				{
					// Items are stored block by block: the three Pop songs first, then the four
					// Rock songs.
					Assert.Equal(i < 3 ? _pop : _rock, Convert.ToInt32(items.Rows[i]["BlokID"]));
					Assert.Equal(i < 3 ? 1 : 2, Convert.ToInt32(items.Rows[i]["KategorijaID"]));
				}
				// No song is picked twice.
				Assert.Equal(7, _db.Scalar("SELECT COUNT(DISTINCT PlayItemID) FROM STAVKA_SINOPSIS WHERE SinopsisID = ?", sinopsis));
			}
		}

		[Fact]
		public void AnUnknownSlotOrSinopsisCannotBeLoaded()
		{
			using (_db = new AppDatabase())
			{
				MakeShow();
				// 999 matches neither a time plan nor a sinopsis, so loading fails in both modes.
				Assert.False(new frmSinopsis(999, frmSinopsis.FormType.New).GetSinopsisRelatedData());
				Assert.False(new frmSinopsis(999, frmSinopsis.FormType.Update).GetSinopsisRelatedData());
			}
		}

		/// <summary>
		/// As the main window does: the editor is modeless, Spremi reports true and the owner
		/// saves and disposes it.
		/// </summary>
		[Fact]
		public void AnEditedSinopsisIsSavedWhenTheEditorReportsSpremi()
		{
			using (_db = new AppDatabase())
			{
				MakeShow();
				DateTime monday = AppDatabase.NextWeekday(DayOfWeek.Monday);
				int plan = _db.AddPlan(_show, monday, monday, DayOfWeek.Monday, 10, 0, 11, 0);
				int sinopsis = NewSinopsis(plan, monday.AddHours(10));
				DataTable before = _db.Select("SELECT PlayItemID FROM STAVKA_SINOPSIS WHERE SinopsisID = ? ORDER BY StavkaSinopsisaID", sinopsis);

				frmSinopsis f = Open(sinopsis, frmSinopsis.FormType.Update, monday.AddHours(10));
				int reported = 0;
				bool saved = false;
				// The handler does what the main window does: it saves only when told to and
				// disposes the form either way.
				f.OnUpdateChanges += delegate(bool updatedb)
				{
					reported++;
					saved = updatedb;
					if (updatedb)
						f.UpdateDatabase();
					f.Dispose();
				};
				Gui.Show(f);
				Gui.Select(f, "lstSinopsis", 0);
				// Removing the first item is the one change to be saved.
				Gui.Click(f, "buttIzbaci");
				Gui.Click(f, "buttOK");

				Assert.Equal(1, reported);
				Assert.True(saved);
				DataTable after = _db.Select("SELECT PlayItemID FROM STAVKA_SINOPSIS WHERE SinopsisID = ? ORDER BY StavkaSinopsisaID", sinopsis);
				Assert.Equal(6, after.Rows.Count);
				for (int i = 0; i < 6; i++)
					Assert.Equal(before.Rows[i + 1]["PlayItemID"], after.Rows[i]["PlayItemID"]);
				// The song count is updated to match.
				Assert.Equal(6, _db.Scalar("SELECT BrojPjesamauSin FROM SINOPSIS WHERE SinopsisID = ?", sinopsis));
				// Saving an edit changes the existing sinopsis instead of adding another.
				Assert.Equal(1, _db.Scalar("SELECT COUNT(*) FROM SINOPSIS"));
			}
		}

		/// <summary>
		/// The main window lets its editor go only through OnClosed or OnUpdateChanges, and stays
		/// open while the editor does.
		/// </summary>
		[Fact]
		public void ClosingTheEditorAsksOnlyAboutUnsavedChanges()
		{
			using (_db = new AppDatabase())
			{
				MakeShow();
				DateTime monday = AppDatabase.NextWeekday(DayOfWeek.Monday);
				int plan = _db.AddPlan(_show, monday, monday, DayOfWeek.Monday, 10, 0, 11, 0);
				int sinopsis = NewSinopsis(plan, monday.AddHours(10));

				frmSinopsis unchanged = Open(sinopsis, frmSinopsis.FormType.Update, monday.AddHours(10));
				bool closed = false;
				unchanged.OnClosed += delegate { closed = true; };
				unchanged.OnUpdateChanges += delegate { Assert.True(false, "nothing to save"); };
				Gui.Show(unchanged);
				Dialogs none = Gui.Answer("OK", delegate { unchanged.Close(); Application.DoEvents(); });
				// With no changes, no question is asked and only OnClosed is raised.
				Assert.Empty(none.Texts);
				Assert.True(closed);

				frmSinopsis changed = Open(sinopsis, frmSinopsis.FormType.Update, monday.AddHours(10));
				int reported = 0;
				changed.OnUpdateChanges += delegate(bool updatedb) { reported++; Assert.False(updatedb); };
				Gui.Show(changed);
				Gui.Select(changed, "lstSinopsis", 0);
				Gui.Click(changed, "buttIzbaci");
				// Cancel on the unsaved-changes question keeps the editor open and reports
				// nothing.
				Dialogs cancel = Gui.Answer("Cancel", delegate { changed.Close(); Application.DoEvents(); });
				Assert.Single(cancel.Texts);
				Assert.True(changed.Visible);
				Assert.Equal(0, reported);
				// No closes it and reports once with updatedb false, so nothing is written.
				Dialogs no = Gui.Answer("No", delegate { changed.Close(); Application.DoEvents(); });
				Assert.Single(no.Texts);
				Assert.Equal(1, reported);
				// All seven items are still stored.
				Assert.Equal(7, _db.Scalar("SELECT COUNT(*) FROM STAVKA_SINOPSIS WHERE SinopsisID = ?", sinopsis));
			}
		}

		/// <summary>
		/// Kopiranje: the slot picker offers the show's coming slots without a sinopsis, and the
		/// copy takes the picked slot and date and the source's songs in order.
		/// </summary>
		[Fact]
		public void ASinopsisIsCopiedToAFreeComingSlotOfItsShow()
		{
			using (_db = new AppDatabase())
			{
				MakeShow();
				// A weekday other than today's, so that the slots one and two weeks before are past.
				DayOfWeek weekday = DateTime.Today.AddDays(3).DayOfWeek;
				DateTime day = AppDatabase.NextWeekday(weekday);
				// The plan covers this weekday from two weeks before day to two weeks after: five
				// dates, at day − 14, day − 7, day, day + 7 and day + 14.
				int plan = _db.AddPlan(_show, day.AddDays(-14), day.AddDays(14), weekday, 10, 0, 11, 0);
				int other = _db.AddShow("Vecernji program", new int[] { _rock }, new int[] { 100 });
				// The other show's evening slots on the same weekday must not be offered.
				_db.AddPlan(other, day, day.AddDays(14), weekday, 20, 0, 21, 0);
				// The source takes the slot on day, leaving day + 7 and day + 14 free.
				int source = NewSinopsis(plan, day.AddHours(10));

				long emisija = new Sinopsisi(BelveTro.FSystem.Context.FireOPS_Database).EmisijaIDFromSinopsisID(source);
				frmIzborTermina picker = new frmIzborTermina();
				picker.EmisijaID = emisija;
				picker.Connection = BelveTro.FSystem.Context.FireOPS_Database;
				Gui.Show(picker);
				ListView slots = Gui.Find<ListView>(picker, "lstTermini");
				// Not the past two Mondays, not the one with the source, not the other show.
				Assert.Equal(2, slots.Items.Count);
				Gui.Select(picker, "lstTermini", 0);
				Gui.Click(picker, "buttOK");
				TerminiData.TerminiRow target = picker.GetSelected();
				// Index 0 is the nearer free slot, one week after the source.
				Assert.Equal(day.AddDays(7).AddHours(10), target.StartTime);
				Assert.Equal(day.AddDays(7).AddHours(11), target.StopTime);
				picker.Dispose();

				// The copy gets the picked slot's plan item and start date, with the current
				// user's ID passed as the last argument.
				long copy = new Sinopsisi(BelveTro.FSystem.Context.FireOPS_Database).KopirajSinopsis(source, target.TermPlanStavkaID, target.StartTime.Date, _db.UserID);

				DataTable s = _db.Select("SELECT * FROM SINOPSIS WHERE SinopsisID = ?", (int)copy);
				Assert.Equal(plan, Convert.ToInt32(s.Rows[0]["TermPlanID"]));
				Assert.Equal(day.AddDays(7), (DateTime)s.Rows[0]["Datum"]);
				// IskopiranIz links the copy back to its source.
				Assert.Equal(source, Convert.ToInt32(s.Rows[0]["IskopiranIz"]));
				Assert.Equal(7, Convert.ToInt32(s.Rows[0]["BrojPjesamauSin"]));
				DataTable from = _db.Select("SELECT BlokID, PlayItemID FROM STAVKA_SINOPSIS WHERE SinopsisID = ? ORDER BY StavkaSinopsisaID", source);
				DataTable to = _db.Select("SELECT BlokID, PlayItemID FROM STAVKA_SINOPSIS WHERE SinopsisID = ? ORDER BY StavkaSinopsisaID", (int)copy);
				Assert.Equal(from.Rows.Count, to.Rows.Count);
				for (int i = 0; i < from.Rows.Count; i++)
				{
					Assert.Equal(from.Rows[i]["BlokID"], to.Rows[i]["BlokID"]);
					Assert.Equal(from.Rows[i]["PlayItemID"], to.Rows[i]["PlayItemID"]);
				}

				TerminskiPlanovi planovi = new TerminskiPlanovi(BelveTro.FSystem.Context.FireOPS_Database);
				planovi.EmisijaID = emisija;
				planovi.OnlyEmptyShows = true;
				planovi.StartDate = DateTime.Now;
				// With the copy in day + 7, only day + 14 is still an empty coming slot of this
				// show.
				Assert.Equal(1, planovi.GetData().Termini.Rows.Count);
			}
		}
	}
}
