/*
 * Finds *.log files in a directory that are new or whose size differs from the last recorded
 * import, then loads them into the database through a SQL or OleDb data-access object. Play-event
 * logs are turned into play records by pairing each start on a channel with the next start, stop
 * or end on that channel. Error logs are written line by line. Each file is imported in its own
 * transaction, and progress is reported through OnProgresEvent, whose handler can stop the run by
 * calling AbortImport. LogDirectory and CompanyID are read by both GetLogsSize and StartImport, so
 * they should be set first.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;

namespace LogImporter
{

	public class LogImport
	{
		public enum Operation
		{
			Importing_Log,
			Normalizing_Log
		}

		/// <summary>
		/// Current and Total are byte counts: bytes already read across the queued files, against
		/// the queued files' full sizes.
		/// </summary>
		public struct ProgresEventArgs
		{
			public Operation	CurrentOperation;
			public int			Current;
			public int			Total;
			public string		LogName;
			public int			CompanyID;
		}

		public delegate void ProgresEvents(ProgresEventArgs args);

		public enum DBMode
		{
			SqlMode,
			OleMode
		};

		public enum ImportMode
		{
			ImportPlayEvents,
			ImportErrors
		}
		/// <summary>
		/// Chosen by the constructor overload; every database read, write and transaction call in
		/// this class goes through it.
		/// </summary>
		ImportDataAccessBase _importDataAccess;

		private string _LogDirectory;
		int _companyID=-1;
		/// <summary>
		/// Bytes of the files already finished in this run, whether they succeeded or failed;
		/// progress adds the current file's position to this.
		/// </summary>
		int _prevFilesSize;
		/// <summary>
		/// Sum of the full sizes of the files queued by StartImport.
		/// </summary>
		int _totalLogsSize;
		bool _cancel;

		System.Collections.ArrayList logFiles = new System.Collections.ArrayList();
		/// <summary>
		/// Time of the last progress event, used to limit events to one per second.
		/// </summary>
		DateTime lastTime;

		/// <summary>
		/// Holds the imported-log records; both GetLogsSize and StartImport refresh it from the
		/// database before comparing files.
		/// </summary>
		ImportDS dsImport = new ImportDS();

		public event ProgresEvents OnProgresEvent;


		public LogImport(SqlConnection conn)
		{
			_importDataAccess = new ImportDataAccessSQL(conn);
		}

		public LogImport(OleDbConnection conn)
		{
			_importDataAccess = new ImportDataAccessOleDb(conn);
		}

		/// <summary>
		/// Builds a DataTable.Select expression and doubles single quotes so a name with an
		/// apostrophe stays valid, e.g. O'Neil.log becomes LogFileName = 'O''Neil.log'.
		/// </summary>
		private static string LogFileNameFilter(string logFileName)
		{
			return "LogFileName = '" + logFileName.Replace("'", "''") + "'";
		}

		/// <summary>
		/// Uses the same selection rule as StartImport, so it predicts the Total that an import
		/// will report; returns 0 if the directory is missing or unset.
		/// </summary>
		public int GetLogsSize()
		{
			int totalLogSize=0;
			if (!Directory.Exists(_LogDirectory)) 
				return 0;
			_importDataAccess.GetImportedLogs(dsImport.ImportedLogs,_companyID);
			foreach (string file in Directory.GetFiles(_LogDirectory, "*.log"))
			{
				FileInfo fileInfo = new FileInfo(file);
				// Keeps only the part after the last backslash, matching the form in which names
				// are recorded.
				string logFileName = file.Substring(file.LastIndexOf('\\') + 1);
				if (dsImport.ImportedLogs.Select(LogFileNameFilter(logFileName)).Length == 0)
				{
					totalLogSize += (int)fileInfo.Length;
				}
				else
				{
					// When a name was imported more than once, the last matching row holds the
					// size to compare against.
					int rowcount = dsImport.ImportedLogs.Select(LogFileNameFilter(logFileName)).Length;
					ImportDS.ImportedLogsRow importedLogRow =
						(ImportDS.ImportedLogsRow)dsImport.ImportedLogs.Select(LogFileNameFilter(logFileName))[rowcount-1];
					// A file counts at its full size if it has grown or changed, even though only
					// the new part will be read.
					if (importedLogRow.LogFileSize != (int)fileInfo.Length)
					{
						totalLogSize += (int)fileInfo.Length;
					}
				}
			}
			return totalLogSize;
		}

		/// <summary>
		/// Reads characters 2 to 15 as yyyyMMddHHmmss, e.g. "ab20060115123045.log" gives 15 Jan
		/// 2006 12:30:45; a short or non-numeric name throws.
		/// </summary>
		private DateTime GetLogDate(string LogFileName)
		{
			int year = int.Parse(LogFileName.Substring(2,4));
			int month = int.Parse(LogFileName.Substring(6,2));
			int day = int.Parse(LogFileName.Substring(8,2));
			int hour = int.Parse(LogFileName.Substring(10,2));
			int minute = int.Parse(LogFileName.Substring(12,2));
			int second = int.Parse(LogFileName.Substring(14,2));
			return new DateTime(year,month,day,hour,minute,second);
		}
		
		public bool StartImport(ImportMode mode)
		{
			if (!Directory.Exists(_LogDirectory)) return false;
			_cancel = false;
			_prevFilesSize = 0;
			_totalLogsSize = 0;
			logFiles.Clear();
			lastTime = System.DateTime.Now;
			_importDataAccess.GetImportedLogs(dsImport.ImportedLogs,_companyID);
			
			foreach (string logfile in Directory.GetFiles(_LogDirectory,"*.log"))
			{
				FileInfo fileInfo = new FileInfo(logfile);
				string logFileName = logfile.Substring(logfile.LastIndexOf('\\')+1);
				if (dsImport.ImportedLogs.Select(LogFileNameFilter(logFileName)).Length == 0) 
				{
					logFiles.Add(new LogFile(logfile,0));
					_totalLogsSize += (int)fileInfo.Length;
				}
				else
				{
					int rowcount = dsImport.ImportedLogs.Select(LogFileNameFilter(logFileName)).Length;
					ImportDS.ImportedLogsRow importedLogRow = 
						(ImportDS.ImportedLogsRow)dsImport.ImportedLogs.Select(LogFileNameFilter(logFileName))[rowcount-1];
					if (importedLogRow.LogFileSize != (int)fileInfo.Length)
					{
						// The recorded size becomes the byte offset to resume from, so only lines
						// added since the last import are read.
						logFiles.Add(new LogFile(logfile,importedLogRow.LogFileSize));
						_totalLogsSize += (int)fileInfo.Length;
					}
				}
			}

			bool importFailed = false;
			foreach (LogFile logfile in logFiles)
			{
				// One transaction per file: a failure rolls back only this file's work, and files
				// committed earlier in the run stay committed.
				_importDataAccess.BeginImportTransaction();

				FileStream fs = null;
				try
				{
					fs = new FileStream(logfile.FileName,FileMode.Open,FileAccess.Read,FileShare.Read);
					// Open starts keyed by channel. It is created fresh for each file, so a start
					// with no later event in the same file is never written.
					System.Collections.Hashtable playingList = new System.Collections.Hashtable();
					StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
					if (logfile.StartPosition>0)
						sr.BaseStream.Position = logfile.StartPosition;
					if (sr != null)
					{
						while (sr.Peek() != -1)
						{
							if (mode == ImportMode.ImportPlayEvents)
							{
								SongData sdata = new SongData();
								string s = sr.ReadLine();
								sdata = (SongData)LineParser.ParseLine(s,mode);
								if (sdata != null)
								{
									DateTime minTime = new DateTime(2006,2,1,0,0,0,0);
									// Events timed after this fixed cutoff are discarded.
									if (sdata.playbackTime > minTime)
									{
										sdata = null;
									}
								}
								if (sdata != null)
								{
									int playbackTime = 0;
									if (sdata.playEvent == EventType.Start)
									{
										// If the channel already has an open start, that song ends
										// now: its duration is the gap between the two starts,
										// e.g. 10:00:00 and 10:03:30 give 210000 ms.
										foreach (System.Collections.DictionaryEntry p in playingList)
										{
											if ((int)p.Key == sdata.channel) 
											{
												SongData prevdata = (SongData)p.Value;
												TimeSpan timeSpan = sdata.playbackTime.Subtract(prevdata.playbackTime);
												playbackTime = (int)timeSpan.TotalMilliseconds;
												playingList.Remove(p.Key);
												if (_importDataAccess.WritePlayLogLine(_companyID,
													prevdata.title,prevdata.performer,prevdata.pathName,prevdata.playbackTime,playbackTime))
												{
													// The break is needed because the Hashtable was just
													// changed, and continuing its enumeration would
													// throw.
													break;
												}
												else
												{
													// A failed write aborts the whole run and skips the
													// remaining files.
													_importDataAccess.RollbackImportTransaction();
													fs.Close();
													return false;
												}
											}
										}
										playingList.Add(sdata.channel,sdata);
									}
									else if ((sdata.playEvent == EventType.Stop) || (sdata.playEvent == EventType.End))
									{
										// Stop and End only close the channel's open song; they
										// open nothing new.
										foreach (System.Collections.DictionaryEntry p in playingList)
										{
											if ((int)p.Key == sdata.channel)
											{
												SongData prevdata = (SongData)p.Value;
												TimeSpan timeSpan = sdata.playbackTime.Subtract(prevdata.playbackTime);
												playbackTime = (int)timeSpan.TotalMilliseconds;
												playingList.Remove(p.Key);
												if (_importDataAccess.WritePlayLogLine(_companyID,
													prevdata.title,prevdata.performer,prevdata.pathName,prevdata.playbackTime,playbackTime))
												{
													break;
												}
												else
												{
													_importDataAccess.RollbackImportTransaction();
													fs.Close();
													return false;
												}
											}
										}
									}
								}
							}
							else if (mode == ImportMode.ImportErrors)
							{
								SongErrorData sdata = new SongErrorData();
								string s = sr.ReadLine();
								sdata = (SongErrorData)LineParser.ParseLine(s,mode);
								if (sdata != null)
								{
									// The result of this write is not checked.
									_importDataAccess.WriteErrorLogLine((int)sdata.errorType,
										sdata.errorDescription,sdata.reportUser,sdata.reportTime,sdata.pathName);
								}
							}
							// Checked after every line, but an event is raised only when at least
							// 1000 ms have passed since the last one.
							double timeSpanLastGui = (System.DateTime.Now - lastTime).TotalMilliseconds;
							if (OnProgresEvent != null && timeSpanLastGui >= 1000)
							{
								lastTime = System.DateTime.Now;
								ProgresEventArgs args = new ProgresEventArgs();
								args.CurrentOperation = Operation.Importing_Log;
								// StreamReader reads ahead in blocks, so the stream position can
								// be past the last line parsed and the count is approximate.
								args.Current = _prevFilesSize + (int)sr.BaseStream.Position;
								args.Total = _totalLogsSize;
								args.LogName = logfile.FileName ;
								args.CompanyID = _companyID ;
								OnProgresEvent(args);
								// Cancellation is seen only here, so AbortImport takes effect at
								// the next progress event, and never if there is no handler.
								if (_cancel) 
								{
									_importDataAccess.RollbackImportTransaction();
									fs.Close();
									_cancel = false;
									return false;
								}
							}
						}
					}
					fs.Close();
					FileInfo fileInfo = new FileInfo(logfile.FileName);
					_importDataAccess.NormalizeLog(_companyID);
					string logFileName = logfile.FileName.Substring(logfile.FileName.LastIndexOf('\\')+1);
					// Records the file's full size, so the next run skips the file or resumes from
					// this offset.
					_importDataAccess.WriteImportLogLine(dsImport.ImportedLogs,_companyID,(int)fileInfo.Length,DateTime.Now,logFileName);
					_prevFilesSize += (int)fileInfo.Length;
					_importDataAccess.DeletePlayLog(_companyID);

					if (_importDataAccess.dbMode == DBMode.SqlMode)
					{
					// In SQL mode the path-type update joins the same transaction, so it commits
					// or rolls back together with the file.
					ImportDataAdaptersSql dataadapterssql = new ImportDataAdaptersSql(BelveTro.Context.Connection);
					dataadapterssql.Transaction = ((ImportDataAccessSQL)_importDataAccess).Transaction;
					dataadapterssql.UpdatePathTypes(_companyID);	
					}

					_importDataAccess.CommitImportTransaction();
				}
				catch (System.Exception)
				{
					// Any exception rolls back only this file; its size still counts as done so
					// progress keeps advancing, and the loop goes on to the next file.
					if (fs != null) fs.Close();
					FileInfo fileInfo = new FileInfo(logfile.FileName);
					_prevFilesSize += (int)fileInfo.Length;
					_importDataAccess.DeletePlayLog(_companyID);
					_importDataAccess.RollbackImportTransaction();
					importFailed = true;
				}
			}
			if (OnProgresEvent!=null) 
			{
				ProgresEventArgs args = new ProgresEventArgs();
				args.CurrentOperation = Operation.Normalizing_Log;
				// The final event reports completion with Current equal to Total.
				args.Current = _totalLogsSize;
				args.Total = _totalLogsSize;
				args.LogName = "";
				args.CompanyID = _companyID;
				OnProgresEvent(args);
				if (_cancel) 
				{
					_importDataAccess.RollbackImportTransaction();
					_cancel = false;
					return false;
				}
			}
			// True only when no file threw; an early return false above means a write failure or a
			// cancel.
			return !importFailed;
		}	

		/// <summary>
		/// Sets the flag that StartImport polls; it is cleared when a cancel is acted on.
		/// </summary>
		public void AbortImport()
		{
			_cancel = true;
		}

		public string LogDirectory
		{
			set { _LogDirectory = value; }
			get { return _LogDirectory; }
		}

		public int CompanyID
		{
			get {return _companyID;}
			set	{_companyID = value;}
		}

		class LogFile
		{
			public string FileName;
			/// <summary>
			/// Byte offset where reading starts: 0 for a new file, otherwise the size recorded at
			/// the last import.
			/// </summary>
			public int StartPosition;

			public LogFile(string filename, int startposition)
			{
				FileName = filename;
				StartPosition = startposition;
			}
		}
	}
}
