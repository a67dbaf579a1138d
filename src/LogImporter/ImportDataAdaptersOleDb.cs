/*
 * Builds the OleDb commands the log importer uses, then binds all of them to the one connection
 * passed to the constructor. ImportedLogs reads, inserts and updates rows of IMPORTED_LOGS, while
 * WriteErrorLine and GetSongID get no command text or parameters here.
 */
namespace LogImporter
{
	using System.ComponentModel;
	using System.Data.OleDb;

	/// <summary>
	/// The Jet twin of ImportDataAdaptersSql: the imported-logs adapter over IMPORTED_LOGS and the
	/// two commands whose text ImportDataAccessOleDb sets itself, all on the caller's connection.
	/// </summary>
	public class ImportDataAdaptersOleDb : System.ComponentModel.Component
	{
		#region Disposing

		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		/// <summary>
		/// The update command finds its row by the Original version of ImportedLogID, so a key
		/// changed in the DataRow still updates the stored row; the insert command leaves
		/// ImportedLogID to the database.
		/// </summary>
		public System.Data.OleDb.OleDbDataAdapter ImportedLogs;
		public System.Data.OleDb.OleDbCommand WriteErrorLine;
		public System.Data.OleDb.OleDbCommand GetSongID;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructors And Initializers
		public ImportDataAdaptersOleDb(System.Data.OleDb.OleDbConnection Connection)
		{
			// Must run first: it creates the adapter and the commands that the next lines give the
			// connection, which would otherwise be null.
			InitializeComponent();

			this.ImportedLogs.SelectCommand.Connection	= Connection;
			this.ImportedLogs.InsertCommand.Connection	= Connection;
			this.ImportedLogs.UpdateCommand.Connection	= Connection;
			this.WriteErrorLine.Connection				= Connection;
			this.GetSongID.Connection					= Connection;
		}
		#endregion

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
			this.ImportedLogs = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
			this.WriteErrorLine = new System.Data.OleDb.OleDbCommand();
			this.GetSongID = new System.Data.OleDb.OleDbCommand();
			// 
			// ImportedLogs
			// 
			this.ImportedLogs.InsertCommand = this.oleDbInsertCommand1;
			this.ImportedLogs.SelectCommand = this.oleDbSelectCommand1;
			this.ImportedLogs.UpdateCommand = this.oleDbUpdateCommand1;
			// 
			// oleDbSelectCommand1
			// 
			this.oleDbSelectCommand1.CommandText = "SELECT ImportedLogID, LogFileName, ImportDateTime, LogFileSize, CompanyID FROM IMPORTED_LOGS";
			// 
			// oleDbInsertCommand1
			// 
			this.oleDbInsertCommand1.CommandText = "INSERT INTO IMPORTED_LOGS (LogFileName, ImportDateTime, LogFileSize, CompanyID) VALUES (?, ?, ?, ?)";
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("LogFileName", System.Data.OleDb.OleDbType.VarWChar, 255, "LogFileName"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ImportDateTime", System.Data.OleDb.OleDbType.Date, 0, "ImportDateTime"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("LogFileSize", System.Data.OleDb.OleDbType.Integer, 0, "LogFileSize"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("CompanyID", System.Data.OleDb.OleDbType.Integer, 0, "CompanyID"));
			// 
			// oleDbUpdateCommand1
			// 
			this.oleDbUpdateCommand1.CommandText = "UPDATE IMPORTED_LOGS SET LogFileName = ?, ImportDateTime = ?, LogFileSize = ?, CompanyID = ? WHERE ImportedLogID = ?";
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("LogFileName", System.Data.OleDb.OleDbType.VarWChar, 255, "LogFileName"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ImportDateTime", System.Data.OleDb.OleDbType.Date, 0, "ImportDateTime"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("LogFileSize", System.Data.OleDb.OleDbType.Integer, 0, "LogFileSize"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("CompanyID", System.Data.OleDb.OleDbType.Integer, 0, "CompanyID"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_ImportedLogID", System.Data.OleDb.OleDbType.Integer, 0, "ImportedLogID"));
			this.oleDbUpdateCommand1.Parameters["Original_ImportedLogID"].SourceVersion = System.Data.DataRowVersion.Original;
		}

		#endregion
	}
}
