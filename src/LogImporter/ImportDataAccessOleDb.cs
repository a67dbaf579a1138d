/*
 * Implements the import contract over an OleDb connection, using the commands held by an
 * ImportDataAdaptersOleDb built on the same connection. The imported-files bookkeeping and the
 * song error path do real work. The transaction, play log and normalize methods are empty or
 * return false. WriteErrorLogLine calls GetSongID first, so each error row stores the library id
 * of its song, or -1 when no song matches. Both of those commands open the shared connection when
 * it is closed and leave it open.
 */
using System;
using System.Data;
using System.Data.OleDb;
using BelveTro.Common;

namespace LogImporter
{
	public class ImportDataAccessOleDb : ImportDataAccessBase
	{
		private ImportDataAdaptersOleDb adapters;
		private OleDbConnection _connection;

		public ImportDataAccessOleDb(OleDbConnection Connection) : base (Connection)
		{
			_connection = Connection;
			adapters = new ImportDataAdaptersOleDb(Connection);
		}

		public override void BeginImportTransaction()
		{

		}
		public override void RollbackImportTransaction()
		{
		
		}
		public override void CommitImportTransaction()
		{
		
		}
		
		public override void GetImportedLogs(ImportDS.ImportedLogsDataTable ImportedLogs, int CompanyID)
		{
			adapters.ImportedLogs.SelectCommand.Parameters.Clear();

			// The table is emptied first so that it holds only the rows from this fill, not rows
			// merged with an earlier one.
			ImportedLogs.Clear();
			adapters.ImportedLogs.Fill(ImportedLogs);
		}
		public override void WriteImportLogLine(ImportDS.ImportedLogsDataTable dt, int CompanyID, int LogFileSize, DateTime ImportTime, string LogFileName)
		{
			ImportDS.ImportedLogsRow dr = null;

			// Rows are matched on the file name alone. With two matches, count is 2 and index 1
			// picks the last one. With none, a new row is built and is added only in that case.
			// Update then sends an insert for a new row or an update for a changed one.
			int count = dt.Select("LogFileName = " + SQLFormatter.FormatString2(LogFileName)).Length;

			if (count > 0)
				dr = (ImportDS.ImportedLogsRow) dt.Select("LogFileName = " + SQLFormatter.FormatString2(LogFileName))[count - 1];
			else
				dr = dt.NewImportedLogsRow();

			if (dr != null)
			{
				dr.CompanyID = CompanyID;
				dr.LogFileSize = LogFileSize;
				dr.LogFileName = LogFileName;
				dr.ImportDateTime = ImportTime;

				if (count == 0)
					dt.Rows.Add(dr);

				adapters.ImportedLogs.Update(dt);
			}

			
		}
		/// <summary>
		/// Returns false without writing anything.
		/// </summary>
		public override bool WritePlayLogLine(int CompanyID, string SongTitle, string Performer, string SongPath, DateTime PlaybackTime, int trajanje)
		{
			return false;
		}
		public override void DeletePlayLog (int CompanyID)
		{
			
		}
		public override bool NormalizeLog (int CompanyID)
		{
			return false;
		}
		public override void WriteErrorLogLine (int errorType, string errorDescription, string reportUser, DateTime reportTime, string pathName)
		{
			int songID = GetSongID(pathName);

			// OleDb binds ? placeholders by position, not by name, so the parameters below must be
			// added in the same order as the column list.
			adapters.WriteErrorLine.CommandText  = "INSERT INTO SONG_ERRORS ";
			adapters.WriteErrorLine.CommandText += "(ErrorType, ErrorDescription, SongID, ReportUser, ReportTime) VALUES ";
			adapters.WriteErrorLine.CommandText += "(?, ?, ?, ?, ?)";

			adapters.WriteErrorLine.Parameters.Clear();
			adapters.WriteErrorLine.Parameters.AddWithValue("@ErrorType", errorType);
			// Null strings are sent as DBNull, because a parameter whose value is null is not sent
			// at all.
			adapters.WriteErrorLine.Parameters.AddWithValue("@ErrorDescription", (object)errorDescription ?? DBNull.Value);
			adapters.WriteErrorLine.Parameters.AddWithValue("@SongID", songID);
			adapters.WriteErrorLine.Parameters.AddWithValue("@ReportUser", (object)reportUser ?? DBNull.Value);
			adapters.WriteErrorLine.Parameters.Add("@ReportTime", OleDbType.Date).Value = reportTime;

			if (adapters.WriteErrorLine.Connection.State == ConnectionState.Closed)
				adapters.WriteErrorLine.Connection.Open();
			
			adapters.WriteErrorLine.ExecuteNonQuery();
		}
		public override int GetSongID (string path)
		{
		
			// Compares the path with the library path built two ways. The first is ServerPath,
			// separator, Directory, separator, FileName; the second is ServerPath, separator,
			// FileName. With a backslash separator, a row with ServerPath X, Directory pop and
			// FileName a.mp3 matches X\pop\a.mp3.
			adapters.GetSongID.CommandText = "SELECT PjesmaID FROM LIBRARY WHERE ";
			adapters.GetSongID.CommandText += "(ServerPath + \"" + System.IO.Path.DirectorySeparatorChar + "\" + Directory + \"" + System.IO.Path.DirectorySeparatorChar + "\" + FileName = ?) OR ";
			adapters.GetSongID.CommandText += "(ServerPath + \"" + System.IO.Path.DirectorySeparatorChar + "\" + FileName = ?)";

			adapters.GetSongID.Parameters.Clear();
			// The same path is bound twice because the query has two ? placeholders, one for each
			// form.
			adapters.GetSongID.Parameters.AddWithValue("@FullPath", (object)path ?? DBNull.Value);
			adapters.GetSongID.Parameters.AddWithValue("@ShortPath", (object)path ?? DBNull.Value);
		
			if (adapters.GetSongID.Connection.State == ConnectionState.Closed)
				adapters.GetSongID.Connection.Open();

			// ExecuteScalar gives the first column of the first row. A missing row or a NULL id
			// becomes -1, and a non-null id must be an Int32 for the cast to succeed.
			object o = adapters.GetSongID.ExecuteScalar();

			if (o != null && o != System.DBNull.Value)
				return (int)o;
			else
				return -1;
		}
	}
}
