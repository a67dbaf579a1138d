/*
 * Plain field holders that LineParser.ParseLine fills: SongData for a play event, SongErrorData
 * for a reported song error.
 */
using System;
namespace LogImporter
{
	/// <summary>
	/// Summary description for LogLinesDataStructures.
	/// </summary>
	public class SongData
	{
		public string title;
		public string performer;
		public string pathName;
		public DateTime playbackTime;
		/// <summary>
		/// Holds the channel code from the log line minus 200.
		/// </summary>
		public Int32 channel;
		public EventType playEvent;
		public SongData() {}
	}

	public class SongErrorData
	{
		public SongErrorType errorType;
		public string reportUser;
		public string pathName; 
		public DateTime reportTime;
		public string errorDescription;
		public SongErrorData() {}
	}

}
