// Stand-in for System.Data.SqlClient (SQL Server): the classes the code uses, over a SQLite file
// through Mono.Data.Sqlite (see StandInCommon.cs). No server is reached: whatever the connection
// string says, the database is the SQLite file named by the environment variable
// BELVETRO_SQLSERVER_DB (made with Database/create-db.sh from Database/sqlserver). A stored
// procedure runs the body kept for it in that file's PROCEDURES table, its @parameters bound by
// name.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;
using StandIn.Data;

namespace System.Data.SqlClient
{
	public sealed class SqlConnection: StandInConnection
	{
		/// <summary>
		/// The environment variable that names the SQLite file standing for the SQL Server
		/// database.
		/// </summary>
		public const string DatabaseSetting = "BELVETRO_SQLSERVER_DB";

		public SqlConnection()
		{
		}

		internal override SqlDialect Dialect
		{
			get { return SqlDialect.SqlServer; }
		}

		protected override string ResolveDatabaseFile(string connectionString)
		{
			string file = Environment.GetEnvironmentVariable(DatabaseSetting);
			if(file == null || file.Length == 0)
				throw new InvalidOperationException("No SQL Server here: set " + DatabaseSetting + " to the database file made from Database/sqlserver.");
			return file;
		}

		/// <summary>
		/// This stub raises errors as InvalidOperationException. SqlClient throws SqlException
		/// instead, so a catch block for SqlException will not see these errors here.
		/// </summary>
		internal override Exception CreateException(string message, Exception inner)
		{
			return new InvalidOperationException(message, inner);
		}

		internal override StandInTransaction CreateTransaction(SqliteTransaction inner, IsolationLevel isolationLevel)
		{
			return new SqlTransaction(this, inner, isolationLevel);
		}

		protected override DbCommand CreateDbCommand()
		{
			SqlCommand command = new SqlCommand();
			command.Connection = this;
			return command;
		}

		public new SqlTransaction BeginTransaction()
		{
			return (SqlTransaction)base.BeginTransaction();
		}
	}

	public sealed class SqlTransaction: StandInTransaction
	{
		internal SqlTransaction(SqlConnection connection, SqliteTransaction inner, IsolationLevel isolationLevel)
			: base(connection, inner, isolationLevel)
		{
		}
	}

	/// <summary>
	/// A parameter. Its type, precision and scale are not kept: the value is bound as it is.
	/// </summary>
	public sealed class SqlParameter: StandInParameter
	{
		public SqlParameter()
		{
		}

		public SqlParameter(string parameterName, object value)
		{
			ParameterName = parameterName;
			Value = value;
		}

		public SqlParameter(string parameterName, SqlDbType dbType, int size)
		{
			ParameterName = parameterName;
			Size = size;
		}

		public SqlParameter(string parameterName, SqlDbType dbType, int size, string sourceColumn)
			: this(parameterName, dbType, size)
		{
			SourceColumn = sourceColumn;
		}

		public SqlParameter(string parameterName, SqlDbType dbType, int size, ParameterDirection direction, bool isNullable,
			byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
			: this(parameterName, dbType, size, sourceColumn)
		{
			Direction = direction;
			IsNullable = isNullable;
			SourceVersion = sourceVersion;
			Value = value;
		}
	}

	public sealed class SqlParameterCollection: StandInParameterCollection
	{
		internal SqlParameterCollection()
		{
		}

		protected override Type ParameterType
		{
			get { return typeof(SqlParameter); }
		}

		public new SqlParameter this[string parameterName]
		{
			get { return (SqlParameter)GetParameter(parameterName); }
		}

		public SqlParameter Add(SqlParameter value)
		{
			base.Add(value);
			return value;
		}

		public SqlParameter Add(string parameterName, object value)
		{
			return Add(new SqlParameter(parameterName, value));
		}

		public SqlParameter Add(string parameterName, SqlDbType sqlDbType, int size)
		{
			return Add(new SqlParameter(parameterName, sqlDbType, size));
		}

		public SqlParameter AddWithValue(string parameterName, object value)
		{
			return Add(new SqlParameter(parameterName, value));
		}
	}

	public sealed class SqlCommand: StandInCommand
	{
		SqlParameterCollection _parameters = new SqlParameterCollection();

		public SqlCommand()
		{
		}

		public SqlCommand(string cmdText, SqlConnection connection, SqlTransaction transaction)
		{
			CommandText = cmdText;
			Connection = connection;
			Transaction = transaction;
		}

		protected override StandInParameterCollection StandInParameters
		{
			get { return _parameters; }
		}

		protected override DbParameter CreateDbParameter()
		{
			return new SqlParameter();
		}

		public new SqlConnection Connection
		{
			get { return (SqlConnection)base.Connection; }
			set { base.Connection = value; }
		}

		public new SqlParameterCollection Parameters
		{
			get { return _parameters; }
		}

		public new SqlTransaction Transaction
		{
			get { return (SqlTransaction)base.Transaction; }
			set { base.Transaction = value; }
		}
	}

	public delegate void SqlRowUpdatedEventHandler(object sender, SqlRowUpdatedEventArgs e);

	public sealed class SqlRowUpdatedEventArgs: RowUpdatedEventArgs
	{
		public SqlRowUpdatedEventArgs(DataRow row, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
			: base(row, command, statementType, tableMapping)
		{
		}
	}

	public sealed class SqlDataAdapter: DbDataAdapter
	{
		public event SqlRowUpdatedEventHandler RowUpdated;

		public SqlDataAdapter()
		{
		}

		public new SqlCommand SelectCommand
		{
			get { return (SqlCommand)base.SelectCommand; }
			set { base.SelectCommand = value; }
		}

		public new SqlCommand InsertCommand
		{
			get { return (SqlCommand)base.InsertCommand; }
			set { base.InsertCommand = value; }
		}

		public new SqlCommand UpdateCommand
		{
			get { return (SqlCommand)base.UpdateCommand; }
			set { base.UpdateCommand = value; }
		}

		public new SqlCommand DeleteCommand
		{
			get { return (SqlCommand)base.DeleteCommand; }
			set { base.DeleteCommand = value; }
		}

		protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
		{
			return new SqlRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
		}

		protected override void OnRowUpdated(RowUpdatedEventArgs value)
		{
			if(RowUpdated != null)
				RowUpdated(this, (SqlRowUpdatedEventArgs)value);
		}
	}
}
