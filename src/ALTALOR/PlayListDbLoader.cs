/*
 * Builds a playlist from the PlayListQuery view over OleDb, filtered by any mix of start time, end
 * time and song ID. Filters are enabled by assigning the FilterStart, FilterEnd and FilterSongID
 * properties, whose getters throw until set, and ResetFilters disables all of them. LoadPlayList
 * runs a SQL query with a widened start bound, then recomputes start times for items that share
 * the same recorded start, and finally applies the exact time window to those recomputed times.
 */
using System;
using System.Data.OleDb;
using BelveTro.Common;
using PlayListOpsII;

namespace ALTALOR
{
	/// <summary>
	/// implementation for instant playlist DB loader.
	/// </summary>
	public class PlayListDbLoader : DbAccessBase
	{
		/// <summary>
		/// Each filter value is meaningful only while its matching Active flag is true; the flags
		/// are what the loader checks.
		/// </summary>
		protected DateTime _FilterStart = new DateTime();
		protected bool StartFilterActive;
		protected DateTime _FilterEnd = new DateTime();
		public bool EndFilterActive;
		protected int _FilterSongID;
		public bool SongFilterActive;


		/// <summary>
		/// constructor, disables all filters
		/// </summary>
		public PlayListDbLoader()
		{
			this.ResetFilters();
		}

		/// <summary>
		/// loads Playlist from DB according to filter data
		/// visits every PlayListItem and creates PlayList object
		/// </summary>
		/// <returns>PlayList object</returns>
		public PlayList LoadPlayList()
		{
			this.ConnectionCheck();

			// At least one filter is required; this also guarantees the WHERE clause is never left
			// empty.
			if(!StartFilterActive
				&& !EndFilterActive
				&& !SongFilterActive
				)
			{
				throw new Exception("Da bi se playlist učitala potrebno je barem neki filter potrefit!");
			}

			PlayList CurrentlyBuildingPlayList = new PlayList();
			//
			// Construct query
			//
			string CommandText = "SELECT * FROM PlayListQuery WHERE ";

			if(this.StartFilterActive)
			{
				// The start bound is moved back one day because items can get a later effective
				// start below; for a start filter at noon, rows from noon the previous day are
				// read and trimmed after recomputation.
				CommandText = CommandText	+ "SinopsisStart >= " +
					BelveTro.Common.SQLFormatter.FormatDateTime(_FilterStart.Subtract(new TimeSpan(1,0,0,0))) + " ";
			}
			if(this.EndFilterActive)
			{
				if(this.StartFilterActive)
				{
					CommandText += " AND ";
				}
				// The end bound applies to the stored start time; the stricter check on recomputed
				// times follows later.
				CommandText	= CommandText + "SinopsisStart <= "
					+ BelveTro.Common.SQLFormatter.FormatDateTime(_FilterEnd);
			}
			if(SongFilterActive)
			{
				// AND is inserted only when an earlier condition exists, keeping the SQL well
				// formed for every filter combination.
				if(this.StartFilterActive || this.EndFilterActive){CommandText+=" AND ";};
				CommandText	= CommandText + "PjesmaID=" + _FilterSongID.ToString();
			}
			

			OleDbCommand cmd = new OleDbCommand(CommandText, _Connection);
			// The SELECT has no ORDER BY, so the timing pass below follows whatever order the
			// query returns.
			OleDbDataReader reader = cmd.ExecuteReader();
			try
			{

			while (reader.Read()) 
			{
				PlayListItem tmpPlayListItem = new PlayListItem();
				
				// StartTime, KategorijaID, CategoryName, DuzinaSec, EndCue, StartCue, Pocetak,
				// PathName and PjesmaID are cast directly, so a null in any of them throws, while
				// Naziv, Autor and Zavrsetak become empty strings.
				tmpPlayListItem.StartTime = (DateTime)reader["SinopsisStart"];
				
				if(reader["Naziv"].GetType() == typeof(System.DBNull))
				{
					tmpPlayListItem.Title = "";
				}
				else
				{
					tmpPlayListItem.Title = (string)reader["Naziv"];
				}

				if(reader["Autor"].GetType() == typeof(System.DBNull))
				{
					tmpPlayListItem.Performer = "";
				}
				else
				{
					tmpPlayListItem.Performer = (string)reader["Autor"];
				}

				tmpPlayListItem.CategoryID = (int)reader["KategorijaID"];
				tmpPlayListItem.CategoryName = (string)reader["CategoryName"];
				tmpPlayListItem.Duration = (float)((double)reader["DuzinaSec"]);
				tmpPlayListItem.EndCue = (float)reader["EndCue"];
				tmpPlayListItem.StartCue = (float)reader["StartCue"];

				if(reader["Zavrsetak"].GetType() == typeof(System.DBNull))
				{
					tmpPlayListItem.Ending = "";
				}
				else
				{
					tmpPlayListItem.Ending = (string)reader["Zavrsetak"];
				}

				// Pocetak is read as a double and truncated toward zero, so 2.9 becomes 2.
				tmpPlayListItem.Intro = (int)((double)reader["Pocetak"]);
				tmpPlayListItem.PathName = (string)reader["PathName"];
				tmpPlayListItem.SongID = (int)reader["PjesmaID"];
				CurrentlyBuildingPlayList.PlayListItems.Add(tmpPlayListItem);
			}

			}
			finally
			{
				// Runs even when a cast throws mid-loop, closing the reader and disposing the
				// command.
				reader.Close();

				cmd.Dispose();
			}

			//
			// set playlist time acording to duration of
			// each playlist item
			//

			DateTime runningTime = new DateTime(1);
			// Starting both at tick 1 makes the first item's real start differ, so it begins a new
			// group.
			DateTime lastStartTime = new DateTime(1);

			for(int i=0;i<CurrentlyBuildingPlayList.PlayListItems.Count;i++)
			{
				PlayListItem tmpPlayListItem = (PlayListItem)CurrentlyBuildingPlayList.PlayListItems[i];
				// Items sharing a start time are laid end to end: three items at 20:00 lasting
				// 180, 200 and 240 seconds start at 20:00:00, 20:03:00 and 20:06:20.
				if(lastStartTime != tmpPlayListItem.StartTime)
                    {
                    lastStartTime = tmpPlayListItem.StartTime;
                    runningTime = tmpPlayListItem.StartTime;
                    }
				else
				{
					tmpPlayListItem.StartTime = runningTime;
				}
				runningTime = runningTime.AddSeconds(tmpPlayListItem.Duration);
			}

			PlayList CondensedPlayList = new PlayList();
			// filter more precisely
			//

			for(int i=0;i<CurrentlyBuildingPlayList.PlayListItems.Count;i++)
			{
				PlayListItem Item = (PlayListItem)CurrentlyBuildingPlayList.PlayListItems[i];
				// Only the time filters are repeated here, on the recomputed times; the song
				// filter was already applied in SQL.
				if(StartFilterActive)
				{
					if(Item.StartTime<_FilterStart)
					{
						// start time filter active and this item does not pass the condition
						continue;
					}
				}
				if(EndFilterActive)
				{
					if(Item.StartTime>_FilterEnd)
					{
						// end time filter active and this item does not pass the condition
						continue;
					}
				}
				CondensedPlayList.PlayListItems.Add(Item);
			}

			return CondensedPlayList;
			}

		/// <summary>
		/// disable all filters
		/// </summary>
		public void ResetFilters()
		{
			// Only the flags are cleared; old filter values remain but are ignored and unreadable
			// through the getters.
			this.StartFilterActive = false;
			this.EndFilterActive = false;
			this.SongFilterActive = false;

		}

		public DateTime FilterStart
		{
			get
			{
				// Reading an unset filter throws rather than returning a default date.
				if(!this.StartFilterActive)
				{
					throw new Exception("Filter za početno vrijeme nije postavljen!");
				}
				return _FilterStart;
			}
			set
			{
				_FilterStart = value;
				// Assigning a value is the only way to enable this filter.
				this.StartFilterActive = true;
			}
		}

		public DateTime FilterEnd
		{
			get
			{
				if(!this.EndFilterActive)
				{
					throw new Exception("Filter za završno vrijeme nije postavljen!");
				}
				return _FilterEnd;
			}
			set
			{
				_FilterEnd = value;
				this.EndFilterActive = true;
			}
		}

		public int FilterSongID
		{
			get
			{
				// Reading the song ID throws until a value has been assigned.
				if(!this.SongFilterActive)
				{
					throw new Exception("Filter za pjesmu nije postavljen!");
				}
				return _FilterSongID;
			}
			set
			{
				_FilterSongID = value;
				this.SongFilterActive = true;
			}
		}

	}
}
