using System;
using System.IO;
using System.Windows.Forms;
using ALTALOR;
using PlayListOpsII;
using Tests.Data;
using Xunit;

namespace Tests.Planning
{
	/// <summary>
	/// Prebacivanje u BelveTro / Export playliste: the songs of a sinopsis's slot written to the
	/// profile's playlist folder.
	/// </summary>
	public class PlaylistTests
	{
		/// <summary>
		/// A sinopsis at 10:00 on the day with two songs: 200 s and 180 s long.
		/// </summary>
		private static int MakeSinopsis(AppDatabase db, DateTime day)
		{
			int pop = db.AddCategory(1, "Pop");
			db.AddSong(1, "Prva", "Izvodjac A", 1, pop, "/srv/Glazba/song1", 200, 0);
			db.AddSong(2, "Druga", "Izvodjac B", 1, pop, "/srv/Glazba/song2", 180, 0);
			int block = db.AddBlock("Pop blok", pop);
			int show = db.AddShow("Jutro", new int[] { block }, new int[] { 100 });
			int plan = db.AddPlan(show, day, day, day.DayOfWeek, 10, 0, 11, 0);
			db.Execute("INSERT INTO SINOPSIS (VlasnikID, TermPlanID, Datum, BrojPjesamauSin, ZauzetoVremena) VALUES (?, ?, ?, 2, '00:06:20')", (int)db.UserID, plan, day);
			int sinopsis = db.Scalar("SELECT MAX(SinopsisID) FROM SINOPSIS");
			db.Execute("INSERT INTO STAVKA_SINOPSIS (SinopsisID, BlokID, PlayItemID) VALUES (?, ?, 1)", sinopsis, block);
			db.Execute("INSERT INTO STAVKA_SINOPSIS (SinopsisID, BlokID, PlayItemID) VALUES (?, ?, 2)", sinopsis, block);
			return sinopsis;
		}

		[Fact]
		public void TheSinopsisSlotIsExportedAsAPlaylistFile()
		{
			using (AppDatabase db = new AppDatabase())
			{
				DateTime day = AppDatabase.NextWeekday(DayOfWeek.Tuesday);
				int sinopsis = MakeSinopsis(db, day);

				frmPlaylist f = new frmPlaylist();
				f.SetExportDateAndTime(day.AddHours(10), day.AddHours(11).AddSeconds(-1), sinopsis);
				Gui.Show(f);
				Dialogs boxes = Gui.Answer("OK", delegate { Gui.Click(f, "buttIzvezi"); });
				Assert.Equal(DialogResult.OK, f.DialogResult);
				f.Dispose();

				string file = Path.Combine(db.Folder, day.ToString("yyyyMMdd") + "_1000.fps");
				Assert.Contains(file, boxes.AllText);
				string[] lines = File.ReadAllLines(file);
				Assert.Equal(2, lines.Length);
				string d = day.ToString("yyyy-MM-dd");
				Assert.Equal(d + " 10:00:00\t1\tPrva\tIzvodjac A\t1\tPop\t200\t200\tR\t5\t/srv/Glazba/song1\t0.5", lines[0]);
				// The second song starts when the first ends.
				Assert.StartsWith(d + " 10:03:20\t2\tDruga\tIzvodjac B\t", lines[1]);
			}
		}

		/// <summary>
		/// The range cuts by each song's own start: exporting from 10:03 leaves the first song out.
		/// </summary>
		[Fact]
		public void SongsStartingBeforeTheRangeAreLeftOut()
		{
			using (AppDatabase db = new AppDatabase())
			{
				DateTime day = AppDatabase.NextWeekday(DayOfWeek.Tuesday);
				MakeSinopsis(db, day);

				PlayListDbLoader loader = new PlayListDbLoader();
				loader.DbConnection = BelveTro.FSystem.Context.FireOPS_Database;
				loader.FilterStart = day.AddHours(10).AddMinutes(3);
				loader.FilterEnd = day.AddHours(11);
				PlayList list = loader.LoadPlayList();

				Assert.Equal(1, list.PlayListItems.Count);
				PlayListItem item = (PlayListItem)list.PlayListItems[0];
				Assert.Equal(2, item.SongID);
				Assert.Equal(day.AddHours(10).AddSeconds(200), item.StartTime);
			}
		}
	}
}
