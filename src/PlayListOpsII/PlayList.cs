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

		/// <summary>
		/// Writes the list as text, one item a line in list order, the PlayListItem fields
		/// separated by tabs in the order they are declared: start time (yyyy-MM-dd HH:mm:ss),
		/// song id, title, performer, category id, category name, duration, end cue, ending,
		/// intro, path and start cue. Numbers use the invariant culture. An existing file is
		/// overwritten. The connection string names the database the items were read from; the
		/// text carries everything the items hold, so it is not written.
		/// </summary>
		public void SaveFile(string path, string connString)
		{
			System.IO.StreamWriter writer = new System.IO.StreamWriter(path, false, System.Text.Encoding.Default);
			try
			{
				System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
				foreach (PlayListItem item in PlayListItems)
				{
					string[] fields = new string[] {
						item.StartTime.ToString("yyyy-MM-dd HH:mm:ss", inv),
						item.SongID.ToString(inv),
						item.Title,
						item.Performer,
						item.CategoryID.ToString(inv),
						item.CategoryName,
						item.Duration.ToString(inv),
						item.EndCue.ToString(inv),
						item.Ending,
						item.Intro.ToString(inv),
						item.PathName,
						item.StartCue.ToString(inv)
					};
					writer.WriteLine(String.Join("\t", fields));
				}
			}
			finally
			{
				writer.Close();
			}
		}
	}
}
