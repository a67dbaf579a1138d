using System;
using System.Data;
using System.Data.OleDb;
using BelveTro.Common;
namespace ALTALOR.DbAccess
{
	public class TerminskiPlanovi:DbAccessBase
	{
		public TerminskiPlanovi(OleDbConnection connection)
		{
			_Connection = connection;
		}
        
		/// <summary>
		/// Each filter switches on once its setter is called and is never switched off by this
		/// class.
		/// </summary>
		private bool _startDateFilterActive=false;
		private DateTime _startDate;
		public System.DateTime StartDate {
			get {return _startDate;}
			set {
				_startDate = value;
				_startDateFilterActive = true;
			}
		}

		private bool _stopDateFilterActive = false;
		private DateTime _stopDate;
		public System.DateTime StopDate
		{
			get { return _stopDate; }
			set {
				_stopDate = value;
				_stopDateFilterActive = true;
			}
		}
		private bool _emisijaIDfilterActive = false;
		private Int64 _emisijaID;
		public Int64 EmisijaID 
		{
			get 
			{
				return _emisijaID;
			}
			set
			{
				_emisijaID = value;
				_emisijaIDfilterActive = true;
			}
		}
		/// <summary>
		/// When true only slots without a programme list are returned.
		/// </summary>
		private bool _onlyEmptyShows = false;
		public bool OnlyEmptyShows 
		{
			get 
			{
				return _onlyEmptyShows;
			}
			set
			{
				_onlyEmptyShows = value;
			}
		}
		/// <summary>
		/// Returns dataset with elements of termplan.
		/// For each element in termplan it loops through the days from its start date to its end date
		/// and checks if the day is included in the checkbox list of days.
		/// If the show ends before it starts, it wraps into the next day.
		/// For each such showing we check if there is a sinopsis for it.
		/// If there is, then
		///			check its time to determine whether sinopsis is in the past or in the future
		/// Finally the show filter, the empty shows filter and the date filters (on the slot's start) are applied.
		/// </summary>
		/// <returns></returns>
		public TerminiData GetData()
		{
			TerminiData retval = new TerminiData();
			OleDbDataReader dr=null;
			DateTime startDate;
			DateTime stopDate = new DateTime(2002,10,21);
			
			DateTime _StartTime,_StopTime;
			_StartTime = _StopTime = new DateTime(0);

			string zauzetoVremena="00:00:00",nazivEmisije="";
			int brojPjesama=0;

			try
			{
				//instanciranje dataSeta i dataAdaptera
				DataSet dSet = new DataSet();
				// The whole SINOPSIS table is loaded once and searched in memory for every
				// generated slot.
				OleDbDataAdapter dApt = new OleDbDataAdapter("SELECT * FROM SINOPSIS",_Connection);
				dApt.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				dApt.Fill(dSet,"Sinopsis");
				OleDbCommand com = _Connection.CreateCommand();
				com.CommandText = "SELECT * FROM TERMINSKI_PLAN INNER JOIN EMISIJE ON TERMINSKI_PLAN.EmisijaID = EMISIJE.EmisijaID";
				dr=com.ExecuteReader();

				TerminiData.TerminiRow tRow = null;
				while (dr.Read())
				{
					startDate = (DateTime)dr["PocetniDatum"];
					stopDate  = (DateTime)dr["ZavrsniDatum"];
					_StartTime = (DateTime)dr["PocetnoVrijeme"];
					_StopTime = (DateTime)dr["ZavrsnoVrijeme"];
					nazivEmisije = dr["NazivEmisije"].ToString();
					//petlja po svim danima
					for(DateTime day = startDate; day <= stopDate; day =day.AddDays(1) )
					{
						//da li trenutni dan kojeg trebamo staviti jeste na popisu
						if(																		day.DayOfWeek == DayOfWeek.Monday && (bool)dr["Pon"] ||
							(day.DayOfWeek == DayOfWeek.Tuesday && (bool)dr["Ut"]) ||
							(day.DayOfWeek == DayOfWeek.Wednesday && (bool)dr["Sri"]) ||
							(day.DayOfWeek == DayOfWeek.Thursday && (bool)dr["Čet"]) ||
							(day.DayOfWeek == DayOfWeek.Friday && (bool)dr["Pet"]) ||
							(day.DayOfWeek == DayOfWeek.Saturday && (bool)dr["Su"]) ||
							(day.DayOfWeek == DayOfWeek.Sunday && (bool)dr["Ne"]))
						{// pocetno vrijeme i zavrsno vijeme je u istom danu tako da je bitno da je pocetno vrijeme manje od zavrsnog
							bool sinopsis = false;
							// Lookup is by plan item and exact date string, so stored dates must
							// match day.ToString() including a midnight time.
							DataRow[] sinopsisRow = dSet.Tables["sinopsis"].Select("TermPlanID = " + dr["TermPlanStavkaID"].ToString()  + " AND Datum ='" + day.ToString() +"'");
							if(sinopsisRow.Length > 0)//ako je našao neki sinopsis, onda ima tog sinopsisa u bazi :)
							{
								sinopsis = true;
								brojPjesama		= (int)sinopsisRow[0]["BrojPjesamauSin"];
								zauzetoVremena	= sinopsisRow[0]["ZauzetoVremena"].ToString();
							}
							// Only hours and minutes of the stored times are used; seconds are
							// dropped.
							if(_StartTime < _StopTime)
							{
								tRow  = retval.Termini.AddTerminiRow(day.AddHours(_StartTime.Hour).AddMinutes(_StartTime.Minute),day.AddHours(_StopTime.Hour).AddMinutes(_StopTime.Minute),"","",0,"",0,0,0);
							}
								//u drugom slučaju pocetno vrijeme može biti i u noćnom dijelu wraps from day1 to day2
								//Predvide je bilo da svi prijamnici rade 24 sata, ali razlučeno je da ne, tako da bi se wrap desio
								//čak i ako emisija prelazi (npr) 11 pm. i traje do 1:30 drugog dana :)
							else
							{
								// A stop time not after the start time rolls into the next day:
								// 23:00 to 01:30 on the 5th ends at 01:30 on the 6th, and equal
								// times give a 24 hour slot.
								DateTime _stop2 = day.AddDays(1);
								tRow = retval.Termini.AddTerminiRow(day.AddHours(_StartTime.Hour).AddMinutes(_StartTime.Minute),_stop2.AddHours(_StopTime.Hour).AddMinutes(_StopTime.Minute),"","",0,"",0,0,0);
							}
							if(sinopsis)
							{
								// A slot already started counts as past even while it is still on
								// air.
								if(tRow.StartTime <= DateTime.Now)
								{
									tRow.Type = "sinopsisPast";
									tRow.ImeEmisije = nazivEmisije;
									tRow.BrojPjesamaSinopsisa = brojPjesama;
									tRow.ZauzetoVremena = zauzetoVremena;
								}
								else
								{
									tRow.Type = "sinopsisNew";
									tRow.ImeEmisije = nazivEmisije;
									tRow.BrojPjesamaSinopsisa = brojPjesama;
									tRow.ZauzetoVremena = zauzetoVremena;
								}
								// Only the first matching programme list is used when several
								// exist for the same slot.
								tRow.SinopsisID = (int)sinopsisRow[0]["SinopsisID"];
								tRow.TermPlanStavkaID = (int)dr["TermPlanStavkaID"];
								tRow.EmisijaID = (int)dr["TERMINSKI_PLAN.EmisijaID"];
							}
							else 
							{
								tRow.Type="showNew";
								tRow.ImeEmisije = nazivEmisije;
								tRow.TermPlanStavkaID = (int)dr["TermPlanStavkaID"];
								tRow.EmisijaID = (int)dr["TERMINSKI_PLAN.EmisijaID"];
							}
						}
					}
				}
			}
			catch(OleDbException e)
			{
				System.Diagnostics.Trace.Assert(false,e.Message);
				// On a database error retval becomes null, and the Select below then throws.
				retval = null;
			}
			finally
			{
				if(dr!=null)dr.Close();
			}

			string filter="";
			if(_emisijaIDfilterActive)
			{
				// Filters combine with AND; with none set the filter is empty and all rows are
				// kept.
				AddWithAnd(ref filter,"EmisijaID="+_emisijaID.ToString());
			}
			if(_onlyEmptyShows)
			{
				AddWithAnd(ref filter,"Type='showNew'");
			}
			if(_startDateFilterActive)
			{
				AddWithAnd(ref filter,"StartTime >= #" + _startDate.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#");
			}
			if(_stopDateFilterActive)
			{
				AddWithAnd(ref filter,"StartTime <= #" + _stopDate.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#");
			}
			//Sort by dates, everybody should do that...
			TerminiData tDat =new TerminiData();
			// Rows are copied into a fresh set sorted by start time because the loop emits them
			// grouped by plan item.
			CopyDataRows(retval.Termini.Select(filter,"StartTime"),tDat.Termini.Rows);
			return tDat;
		}
	}
}
