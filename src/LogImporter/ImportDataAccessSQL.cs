/*
 * Implements the import contract for SQL Server through the stored-procedure commands held by an
 * ImportDataAdaptersSql on the same connection. A caller calls BeginImportTransaction, then the
 * write methods, then either CommitImportTransaction or RollbackImportTransaction. Commands run on
 * a connection with an open local transaction must carry that transaction, so Begin attaches it to
 * the imported-logs adapter, NormalizeLog and InsertLine, and DeletePlayLog passes the current
 * transaction to the command it creates. The error-log methods do nothing here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BelveTro.Common;

namespace LogImporter
{
	public class ImportDataAccessSQL : ImportDataAccessBase
	{
		private ImportDataAdaptersSql adapters;
		private SqlConnection _connection;
		/// <summary>
		/// Holds the open transaction, or null when none is open; Commit and Rollback reset it to
		/// null.
		/// </summary>
		private SqlTransaction sqlTran;

		#region Constructors
		public ImportDataAccessSQL(SqlConnection Connection) : base (Connection)
		{
			_connection = Connection;
			adapters = new ImportDataAdaptersSql(Connection);
		}
		#endregion

		public override void BeginImportTransaction()
		{
			// The connection must already be open, or BeginTransaction throws.
			sqlTran = sqlDBConn.BeginTransaction();

			adapters.ImportedLogs.SelectCommand.Transaction			= sqlTran;
			adapters.ImportedLogs.InsertCommand.Transaction			= sqlTran;
			adapters.ImportedLogs.DeleteCommand.Transaction			= sqlTran;
			adapters.ImportedLogs.UpdateCommand.Transaction			= sqlTran;

			adapters.NormalizeLog.Transaction						= sqlTran;
			adapters.InsertLine.Transaction							= sqlTran;
		}

		public override void RollbackImportTransaction()
		{
			// Nothing to roll back when no transaction is open (none was started, or it has been
			// committed or rolled back already).
			if (sqlTran == null)
				return;

			sqlTran.Rollback();
			sqlTran = null;
		}

		public override void CommitImportTransaction()
		{
			// Must follow BeginImportTransaction, since sqlTran is null otherwise. After clearing
			// the field, a later Rollback returns at once.
			sqlTran.Commit();
			sqlTran = null;
		}
		
		
		#region ImportedLog BusinessMethodss
		/// <summary>
		/// This method uses the log_SelectImportedLogs stored proc and fills up an ImportDS.ImportedLogsDataTable
		/// </summary>
		/// <param name="ImportedLogs"></param>
		/// <param name="CompanyID"></param>
		public override void GetImportedLogs(ImportDS.ImportedLogsDataTable ImportedLogs, int CompanyID)
		{
			// Clearing also drops the @RETURN_VALUE parameter built for the command, so only
			// @CompanyID is sent.
			adapters.ImportedLogs.SelectCommand.Parameters.Clear();
			adapters.ImportedLogs.SelectCommand.Parameters.Add ("@CompanyID",CompanyID);

			ImportedLogs.Clear();
			adapters.ImportedLogs.Fill(ImportedLogs);
		}

		public override void WriteImportLogLine(ImportDS.ImportedLogsDataTable dt, int CompanyID, int LogFileSize, DateTime ImportTime, string LogFileName)
		{
			ImportDS.ImportedLogsRow dr = null;

			// Unlike the OleDb version, the filter matches company and file name together; for
			// CompanyID 7 it reads "CompanyID = 7 AND LogFileName = " followed by the formatted
			// name. The last matching row is updated, and a new row is added only when none match.
			int count = dt.Select("CompanyID = " + CompanyID.ToString() + " AND LogFileName = " + SQLFormatter.FormatString2(LogFileName)).Length;

			if (count > 0)
				dr = (ImportDS.ImportedLogsRow) dt.Select("CompanyID = " + CompanyID.ToString() + " AND LogFileName = " + SQLFormatter.FormatString2(LogFileName))[count-1];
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

		public override bool WritePlayLogLine(int CompanyID, string SongTitle, string Performer, string SongPath, DateTime PlaybackTime, int trajanje)
		{
			// All six parameters are rebuilt on each call, so values from the previous line never
			// carry over.
			adapters.InsertLine.Parameters.Clear();
			adapters.InsertLine.Parameters.Add ("@CompanyID", CompanyID);
			adapters.InsertLine.Parameters.Add ("@SongTitle", SongTitle);
			adapters.InsertLine.Parameters.Add ("@Performer", Performer);
			adapters.InsertLine.Parameters.Add ("@SongPath", SongPath);
			adapters.InsertLine.Parameters.Add ("@PlaybackTime", PlaybackTime);
			adapters.InsertLine.Parameters.Add ("@Trajanje", trajanje);

			// Whatever nonzero count the procedure reports, including -1, counts as success; only
			// 0 gives false.
			if (adapters.InsertLine.ExecuteNonQuery() == 0)
				return false;
			else
				return true;
		}
		/// <summary>
		/// Brise playlog za odredjenog CompanyID-a
		/// </summary>
		/// <param name="CompanyID"></param>
		public override void DeletePlayLog (int CompanyID)
		{
			// A new command per call; when no transaction is open, sqlTran is null and the delete
			// runs on its own.
			System.Data.SqlClient.SqlCommand deleteCommand = new SqlCommand("DELETE FROM log_PLAYLOG WHERE CompanyID = @CompanyID", this.sqlDBConn, this.sqlTran);
			deleteCommand.Parameters.AddWithValue("@CompanyID", CompanyID);
			deleteCommand.ExecuteNonQuery();
		}

		public override bool NormalizeLog (int CompanyID)
		{
			adapters.NormalizeLog.Parameters.Clear();
			adapters.NormalizeLog.Parameters.Add ("@CompanyID", CompanyID);
			// The timeout is in seconds, so the procedure may run for up to ten minutes before the
			// call throws.
			adapters.NormalizeLog.CommandTimeout = 600;
		
			if (adapters.NormalizeLog.ExecuteNonQuery() == 0)
				return false;
			else
				return true;
		}

		#endregion

		#region FANCY ERROR Methods

		public override void WriteErrorLogLine  (int errorType, string errorDescription, string reportUser, DateTime reportTime, string pathName)
		{
		}

		public override int GetSongID (string path)
		{
			// Always returns -1, the same value the OleDb version gives when no song matches.
			return -1;
		}

		#endregion
		/// <summary>
		/// The transaction currently open, or null between Commit/Rollback and the next Begin.
		/// </summary>
		public SqlTransaction Transaction
		{
			get
			{
				return this.sqlTran;
			}
		}
	}
}
