/*
 * Holds the SQL Server commands for the importer as designer-built fields. Each command runs a
 * stored procedure: one adapter that selects, inserts, updates and deletes imported-log rows, plus
 * commands to insert a play line, normalize a company's log, and update path types.
 * InitializeComponent builds them against a designer connection, and the connection constructor
 * then repoints every command at the caller's connection. ImportDataAccessSQL reads the public
 * fields directly and sets their transactions.
 */
namespace LogImporter
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.Common;
	using System.Data.OleDb;
	using BelveTro.Common;

	/// <summary>
	/// Summary description for ImportDataAdaptersSql.
	/// </summary>
	public class ImportDataAdaptersSql : System.ComponentModel.Component
	{
		#region Disposing

		/// <summary>
		/// Replaced by the caller's connection in the connection constructor; otherwise it stays
		/// the one InitializeComponent creates.
		/// </summary>
		private System.Data.SqlClient.SqlConnection sqlDBConn;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		public System.Data.SqlClient.SqlDataAdapter ImportedLogs;
		public System.Data.SqlClient.SqlCommand InsertLine;
		public System.Data.SqlClient.SqlCommand NormalizeLog;
		private System.Data.SqlClient.SqlCommand updatePathTypes;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructors And Initializers
		/// <summary>
		/// This constructor leaves every command on the connection created in InitializeComponent.
		/// </summary>
		public ImportDataAdaptersSql(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public ImportDataAdaptersSql(System.Data.SqlClient.SqlConnection Connection)
		{
			// Must run first: it creates the commands with the designer connection, and the
			// assignments below overwrite that connection on each command.
			InitializeComponent();
			
			this.sqlDBConn						= Connection;
			this.ImportedLogs.SelectCommand.Connection		= Connection;
			this.ImportedLogs.InsertCommand.Connection		= Connection;
			this.ImportedLogs.DeleteCommand.Connection		= Connection;
			this.ImportedLogs.UpdateCommand.Connection		= Connection;
			this.NormalizeLog.Connection					= Connection;
			this.InsertLine.Connection						= Connection;
			this.updatePathTypes.Connection					= Connection;
		}

		#endregion

		public System.Data.SqlClient.SqlTransaction Transaction
		{
			set
			{
				// Write-only; the value is passed to the shared helper along with this component.
				BelveTro.Common.SqlAccessBase.SetTransactionForAllChilds(this, value);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) 
				{ 
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.sqlDBConn = new System.Data.SqlClient.SqlConnection();
			this.ImportedLogs = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.InsertLine = new System.Data.SqlClient.SqlCommand();
			this.NormalizeLog = new System.Data.SqlClient.SqlCommand();
			this.updatePathTypes = new System.Data.SqlClient.SqlCommand();
			// 
			// sqlDBConn
			// 
			this.sqlDBConn.ConnectionString = @"workstation id=""WORKSTATION01"";packet size=4096;integrated security=SSPI;data source=""dbserver.example"";persist security info=False;initial catalog=FireStat";
			// 
			// ImportedLogs
			// 
			this.ImportedLogs.DeleteCommand = this.sqlDeleteCommand1;
			this.ImportedLogs.InsertCommand = this.sqlInsertCommand1;
			this.ImportedLogs.SelectCommand = this.sqlSelectCommand1;
			this.ImportedLogs.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																								   new System.Data.Common.DataTableMapping("Table", "log_IMPORTED_LOGS", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                                        new System.Data.Common.DataColumnMapping("ImportedLogID", "ImportedLogID"),
                                                                                                                                                                                        new System.Data.Common.DataColumnMapping("LogFileName", "LogFileName"),
                                                                                                                                                                                        new System.Data.Common.DataColumnMapping("ImportDateTime", "ImportDateTime"),
                                                                                                                                                                                        new System.Data.Common.DataColumnMapping("LogFileSize", "LogFileSize"),
                                                                                                                                                                                        new System.Data.Common.DataColumnMapping("CompanyID", "CompanyID")})});
			this.ImportedLogs.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "[log_DeleteImportedLogs]";
			this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlDeleteCommand1.Connection = this.sqlDBConn;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ImportedLogID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ImportedLogID", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_CompanyID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CompanyID", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ImportDateTime", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ImportDateTime", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_LogFileName", System.Data.SqlDbType.NVarChar, 511, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "LogFileName", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_LogFileSize", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "LogFileSize", System.Data.DataRowVersion.Original, null));
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "[log_InsertImportedLogs]";
			this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlInsertCommand1.Connection = this.sqlDBConn;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LogFileName", System.Data.SqlDbType.NVarChar, 511, "LogFileName"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ImportDateTime", System.Data.SqlDbType.DateTime, 8, "ImportDateTime"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LogFileSize", System.Data.SqlDbType.Int, 4, "LogFileSize"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CompanyID", System.Data.SqlDbType.Int, 4, "CompanyID"));
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "[log_SelectImportedLogs]";
			this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand1.Connection = this.sqlDBConn;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "[log_UpdateImportedLogs]";
			this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlUpdateCommand1.Connection = this.sqlDBConn;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LogFileName", System.Data.SqlDbType.NVarChar, 511, "LogFileName"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ImportDateTime", System.Data.SqlDbType.DateTime, 8, "ImportDateTime"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LogFileSize", System.Data.SqlDbType.Int, 4, "LogFileSize"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CompanyID", System.Data.SqlDbType.Int, 4, "CompanyID"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ImportedLogID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ImportedLogID", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_CompanyID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CompanyID", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ImportDateTime", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ImportDateTime", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_LogFileName", System.Data.SqlDbType.NVarChar, 511, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "LogFileName", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_LogFileSize", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "LogFileSize", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ImportedLogID", System.Data.SqlDbType.Int, 4, "ImportedLogID"));
			// 
			// InsertLine
			// 
			this.InsertLine.CommandText = "dbo.[log_InsertLine]";
			this.InsertLine.CommandType = System.Data.CommandType.StoredProcedure;
			this.InsertLine.Connection = this.sqlDBConn;
			this.InsertLine.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.InsertLine.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CompanyID", System.Data.SqlDbType.Int, 4));
			this.InsertLine.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SongTitle", System.Data.SqlDbType.NVarChar, 255));
			this.InsertLine.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Performer", System.Data.SqlDbType.NVarChar, 255));
			this.InsertLine.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SongPath", System.Data.SqlDbType.NVarChar, 511));
			this.InsertLine.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PlaybackTime", System.Data.SqlDbType.DateTime, 8));
			// 
			// NormalizeLog
			// 
			this.NormalizeLog.CommandText = "dbo.[log_NormalizeLog]";
			this.NormalizeLog.CommandType = System.Data.CommandType.StoredProcedure;
			this.NormalizeLog.Connection = this.sqlDBConn;
			this.NormalizeLog.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.NormalizeLog.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CompanyID", System.Data.SqlDbType.Int, 4));
			// 
			// updatePathTypes
			// 
			this.updatePathTypes.CommandText = "dbo.[log_UpdatePathTypes]";
			this.updatePathTypes.CommandType = System.Data.CommandType.StoredProcedure;
			this.updatePathTypes.Connection = this.sqlDBConn;
			this.updatePathTypes.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.updatePathTypes.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CompanyID", System.Data.SqlDbType.Int, 4));
		}

		#endregion

		public void UpdatePathTypes(int CompanyID)
		{
			updatePathTypes.Parameters["@CompanyID"].Value = CompanyID;
			updatePathTypes.ExecuteNonQuery();
		}

	}
}
