using System;
using System.Collections;


namespace PlayListOpsII
{
	public class PlayListItem
	{
		public DateTime StartTime; 
		public int SongID;
		public string Title;
		public string Performer;
		public int CategoryID;
		public string CategoryName;
		public float Duration;
		public float EndCue;
		public string Ending;
		public int Intro;
		public string PathName;
		public float StartCue;
	}

	public class PlayList
	{
		/// <summary>
		/// Untyped ArrayList, so items come back as object and need a cast to PlayListItem; list
		/// order is the playback order.
		/// </summary>
		public System.Collections.ArrayList PlayListItems; 
		public PlayList()
		{
			// Created here so the list is never null.
			PlayListItems = new System.Collections.ArrayList();
		}
	}
}
