using System;
using Tests.Data;
using Xunit;

namespace Tests.Users
{
	public class CalendarTests
	{
		/// <summary>
		/// A show planned on Mondays from 1 to 14 March 2005, 22:00 to 01:00, with a programme list
		/// made for the 7th: the calendar gets the two Mondays after midnight-wrap, one of them with
		/// its list and the editor's name.
		/// </summary>
		[Fact]
		public void ReaderGivesEverySlotOfThePlanAndItsProgrammeList()
		{
			using(TestDatabase db = new TestDatabase())
			{
				db.Execute("INSERT INTO EMISIJE (NazivEmisije, OpisEmisije, VlasnikID) VALUES ('Noćni program', '', 1)");
				db.Execute("INSERT INTO TERMINSKI_PLAN (EmisijaID, VlasnikID, PocetniDatum, ZavrsniDatum, PocetnoVrijeme, ZavrsnoVrijeme, Pon) " +
					"VALUES (1, 1, #3/1/2005 0:0:0#, #3/14/2005 0:0:0#, #12/30/1899 22:0:0#, #12/30/1899 1:0:0#, true)");
				db.Execute("INSERT INTO SINOPSIS (VlasnikID, TermPlanID, Datum, BrojPjesamauSin, ZauzetoVremena) VALUES (1, 1, #3/7/2005 0:0:0#, 12, '00:55:00')");

				TerminskiPlanoviReader.EmisijeDS shows = new TerminskiPlanoviReader.EmisijeDS();
				new TerminskiPlanoviReader.TerminskiPlanoviReader(db.Connection).ImportEmisija(shows);

				Assert.Equal(2, shows.EMISIJE.Count);
				TerminskiPlanoviReader.EmisijeDS.EMISIJERow made = shows.EMISIJE[0];
				Assert.Equal(new DateTime(2005, 3, 7, 22, 0, 0), made.Pocetak);
				Assert.Equal(new DateTime(2005, 3, 8, 1, 0, 0), made.Zavrsetak);
				Assert.True(made.SinopsisExist);
				Assert.Equal(12, made.SongsInSinopsis);
				Assert.Equal("Administrator", made.Urednik);
				TerminskiPlanoviReader.EmisijeDS.EMISIJERow free = shows.EMISIJE[1];
				Assert.Equal(new DateTime(2005, 3, 14, 22, 0, 0), free.Pocetak);
				Assert.False(free.SinopsisExist);
				Assert.Equal("Noćni program", free.Naziv);
			}
		}
	}
}
