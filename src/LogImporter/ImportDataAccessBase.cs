/*
 * Defines the database contract the log importer works through, with one implementation per
 * connection type. Each constructor stores its connection and records the matching mode in dbMode,
 * so callers can tell which connection field is live. Subclasses supply the transaction calls, the
 * record of imported log files, the play log writes, and the song error lookups.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace LogImporter
{
	public abstract class ImportDataAccessBase
	{
		/// <summary>
		/// Only the connection that matches dbMode is assigned; the other connection field stays
		/// null for the life of the instance.
		/// </summary>
		public LogImport.DBMode dbMode;
		public SqlConnection sqlDBConn;
		public OleDbConnection oleDBConn;

		public ImportDataAccessBase(System.Data.SqlClient.SqlConnection Conn)
		{
			this.sqlDBConn = Conn;
			this.dbMode = LogImport.DBMode.SqlMode;
		}
		public ImportDataAccessBase(OleDbConnection Conn)
		{
			this.oleDBConn = Conn;
			this.dbMode = LogImport.DBMode.OleMode;

		}
		
		public abstract void BeginImportTransaction();
		public abstract void RollbackImportTransaction();
		public abstract void CommitImportTransaction();

		public abstract void GetImportedLogs(ImportDS.ImportedLogsDataTable ImportedLogs, int CompanyID);
		public abstract void WriteImportLogLine (ImportDS.ImportedLogsDataTable dt, int CompanyID, int LogFileSize, DateTime ImportTime, string LogFileName);

		public abstract bool WritePlayLogLine ( int CompanyID, string SongTitle, string Performer, string SongPath, DateTime PlaybackTime, int trajanje);
		public abstract void DeletePlayLog (int CompanyID);
		public abstract bool NormalizeLog (int CompanyID);

		public abstract void WriteErrorLogLine (int errorType, string errorDescription, string reportUser, DateTime reportTime, string pathName);
		public abstract int GetSongID (string path);

	}
}
