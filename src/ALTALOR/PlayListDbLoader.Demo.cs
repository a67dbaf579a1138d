/**************************************
 *		PlayListDbLoader				
 *  Učitava playlistu iz baze		
 **************************************/

using System;
using System.Data.OleDb;
using BelveTro.Common;
using PlayListOpsII;

namespace ALTALOR
{
	/// <summary>
	/// Loads playlist from database according to provided filters
	/// </summary>
	public class PlayListDbLoader : BelveTro.Common.DbAccessBase
	{
		protected DateTime _FilterStart;
		/// <summary>
		/// Returns true if start time filter is activated
		/// </summary>
		protected bool StartFilterActive;
		protected DateTime _FilterEnd;
		/// <summary>
		/// Returns true if end time filter is activated
		/// </summary>
		public bool EndFilterActive;
		protected int _FilterSongID;
		/// <summary>
		/// Returns true if song ID filter is activated
		/// </summary>
		public bool SongFilterActive;
		
		public PlayListDbLoader()
		{
			// Deactivate all filters
			ResetFilters();
		}
		

		public PlayList LoadPlayList()
		{
			ConnectionCheck();
			string CommandText;
			
			// At least one filter must be present
			if(!StartFilterActive && !EndFilterActive && !SongFilterActive)
			{
				throw new Exception("Da bi se playlist učitala potrebno je barem neki filter potrefit!");
			}

			// Initialize playlist
			PlayList TempPl = new PlayList();

			// The WHERE clause always gets at least one condition because the check above rejects
			// a call with no active filter.
			CommandText = "SELECT * FROM PlayListQuery WHERE ";
			if(StartFilterActive)	
			{
				// Reads one day earlier than the requested start, so songs that begin before the
				// window but are pushed into it by the stacking step below are still loaded; the
				// exact start bound is applied afterwards.
				CommandText += "SinopsisStart >= " + SQLFormatter.FormatDateTime(_FilterStart-new TimeSpan(1,0,0,0)) + " ";
			}
			if(EndFilterActive)
			{
				if(StartFilterActive)
				{
					CommandText += " AND ";
				}
				CommandText += "SinopsisStart <= "+ SQLFormatter.FormatDateTime(_FilterEnd);
			}
			if(SongFilterActive)
			{
				if(StartFilterActive || EndFilterActive)
				{
					CommandText += " AND ";
				}
				CommandText += "PjesmaID="+_FilterSongID.ToString();
			}
			OleDbCommand cmd = new OleDbCommand(CommandText, _Connection);
			OleDbDataReader dr = cmd.ExecuteReader();
			try
			{
			
			PlayListItem item;
			while(dr.Read())
			{
				item = new PlayListItem();
				item.StartTime		= (DateTime) dr["SinopsisStart"];
				// Empty title, performer and ending become empty strings; other columns are cast
				// directly and throw on a null value.
				if (dr["Naziv"].GetType() == typeof (DBNull))
				{
					item.Title = "";
				}
				else
				{
					item.Title = (string) dr["Naziv"];
				}
				if (dr["Autor"].GetType() == typeof (DBNull))
				{
					item.Performer = "";
				}
				else
				{
					item.Performer = (string) dr["Autor"];
				}
				item.CategoryID		= (int) dr["KategorijaID"];
				item.CategoryName	= (string)dr["CategoryName"];
				// The duration and intro columns are read as double and then narrowed.
				item.Duration		= (float) (double) dr["DuzinaSec"];
				item.EndCue			= (float) dr["EndCue"];
				item.StartCue		= (float) dr["StartCue"];
				if (dr["Zavrsetak"].GetType() == typeof(DBNull))
				{
					item.Ending = "";
				}
				else
				{
					item.Ending = (string) dr["Zavrsetak"];
				}
				item.Intro			= (int) (double) dr["Pocetak"];
				item.PathName		= (string) dr["PathName"];
				item.SongID			= (int) dr["PjesmaID"];
			
				TempPl.PlayListItems.Add(item);
			}

			}
			finally
			{
				dr.Close();
				cmd.Dispose();
			}
						
			// Initialize variables
			DateTime tbeg = new DateTime(1);
			// Sentinel unlikely to equal any stored start time, so the first row always opens a
			// new group.
			DateTime before = new DateTime(1);
			
			// Strech start date if two songs have same start time
			for(int i=0; i<TempPl.PlayListItems.Count; i++)
			{
				item = (PlayListItem) TempPl.PlayListItems[i];
				// If current song start time isn't equal to previous song start time
				if(before!=item.StartTime)
				{
					// Compares against the original start time, not the shifted one, so every row
					// of a group is recognised.
					before = item.StartTime;
					tbeg = item.StartTime;
				}
				// If current song start time is equal to previous song start time
				else
				{
					item.StartTime = tbeg;
				}
				// New tbeg
				tbeg = tbeg.AddSeconds(item.Duration);
			}
			
			PlayList Filtered  = new PlayList();
			
			// Trimming runs after stacking, so the window is tested against the shifted start
			// times; both bounds are inclusive.
			for(int i=0; i<TempPl.PlayListItems.Count; i++)
			{
				PlayListItem item2 = (PlayListItem) TempPl.PlayListItems[i];
				// Song start date must be greater than filter start date
				if(StartFilterActive && item2.StartTime < _FilterStart)
				{
					continue;
				}
				// Song start date must be smaller than filter end date
				if(EndFilterActive && item2.StartTime > _FilterEnd)
				{
					continue;
				}
				Filtered.PlayListItems.Add(item2);
			}

			return Filtered;
		}

		public void ResetFilters()
		{
			StartFilterActive=false;
			EndFilterActive	=false;
			SongFilterActive =false;
		}
		
		/// <summary>
		/// Filter for song selection group by start time
		/// </summary>
		public System.DateTime FilterStart
		{
			get
			{
				// Reading a filter that was never set throws instead of returning a default value.
				if(!StartFilterActive) throw new Exception("Filter za početno vrijeme nije postavljen!");
				return _FilterStart;
			}
			set
			{
				// Setting any filter also activates it; only ResetFilters deactivates them.
				_FilterStart = value;
				StartFilterActive = true;
			}
		}
		/// <summary>
		/// Filter for song selection group by end time
		/// </summary>
		public System.DateTime FilterEnd
		{
			get
			{
				if(!EndFilterActive) throw new Exception("Filter za završno vrijeme nije postavljen!");
				return _FilterEnd;
			}
			set
			{
				_FilterEnd = value;
				EndFilterActive = true;
			}
		}
		/// <summary>
		/// Filter for song selection group by song ID
		/// </summary>
		public int FilterSongID
		{
			get
			{
				if(!SongFilterActive)throw new Exception("Filter za pjesmu nije postavljen!");
				return _FilterSongID;
			}
			set
			{
				_FilterSongID = value;
				SongFilterActive =true;
			}
		}
	}
}
