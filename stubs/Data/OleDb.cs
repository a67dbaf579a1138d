// Stand-in for System.Data.OleDb (the Jet 4.0 provider): the classes the code uses, over a
// SQLite file through Mono.Data.Sqlite (see StandInCommon.cs and SqlTranslator.cs).
// A Jet "Data Source" (or an ODBC "DBQ") names the SQLite file that stands for the .mdb.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;
using StandIn.Data;

namespace System.Data.OleDb
{
	/// <summary>
	/// The parameter types the code names.
	/// </summary>
	public enum OleDbType
	{
		/// <summary>
		/// The members here take the values 0 to 4 in order. In System.Data.OleDb each member
		/// carries its OLE DB type code, so casting one of these to or from int gives other numbers
		/// than the real enumeration.
		/// </summary>
		BigInt,
		Date,
		Integer,
		VarChar,
		VarWChar
	}

	public sealed class OleDbException: DbException
	{
		internal OleDbException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}

	public sealed class OleDbConnection: StandInConnection
	{
		public OleDbConnection()
		{
		}

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		internal override SqlDialect Dialect
		{
			get { return SqlDialect.Jet; }
		}

		/// <summary>
		/// The file named by "Data Source" (Jet) or "DBQ" (the Access ODBC driver).
		/// </summary>
		protected override string ResolveDatabaseFile(string connectionString)
		{
			string file = GetConnectionStringValue(connectionString, "Data Source");
			if(file == null)
				file = GetConnectionStringValue(connectionString, "DBQ");
			if(file == null || file.Length == 0)
				throw new InvalidOperationException("The connection string names no database file.");
			return file;
		}

		internal override Exception CreateException(string message, Exception inner)
		{
			return new OleDbException(message, inner);
		}

		internal override StandInTransaction CreateTransaction(SqliteTransaction inner, IsolationLevel isolationLevel)
		{
			return new OleDbTransaction(this, inner, isolationLevel);
		}

		protected override DbCommand CreateDbCommand()
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = this;
			return command;
		}

		public new OleDbCommand CreateCommand()
		{
			return (OleDbCommand)base.CreateCommand();
		}

		public new OleDbTransaction BeginTransaction()
		{
			return (OleDbTransaction)base.BeginTransaction();
		}
	}

	public sealed class OleDbTransaction: StandInTransaction
	{
		internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner, IsolationLevel isolationLevel)
			: base(connection, inner, isolationLevel)
		{
		}
	}

	/// <summary>
	/// A parameter. Its type, precision and scale are not kept: the value is bound as it is.
	/// </summary>
	public sealed class OleDbParameter: StandInParameter
	{
		public OleDbParameter()
		{
		}

		public OleDbParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}

		public OleDbParameter(string name, OleDbType dataType)
		{
			ParameterName = name;
		}

		public OleDbParameter(string name, OleDbType dataType, int size)
			: this(name, dataType)
		{
			Size = size;
		}

		public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn)
			: this(name, dataType, size)
		{
			SourceColumn = srcColumn;
		}

		public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction, bool isNullable,
			byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value)
			: this(parameterName, dbType, size, srcColumn)
		{
			Direction = direction;
			IsNullable = isNullable;
			SourceVersion = srcVersion;
			Value = value;
		}
	}

	public sealed class OleDbParameterCollection: StandInParameterCollection
	{
		internal OleDbParameterCollection()
		{
		}

		protected override Type ParameterType
		{
			get { return typeof(OleDbParameter); }
		}

		public new OleDbParameter this[string parameterName]
		{
			get { return (OleDbParameter)GetParameter(parameterName); }
		}

		public OleDbParameter Add(OleDbParameter value)
		{
			base.Add(value);
			return value;
		}

		public OleDbParameter Add(string parameterName, OleDbType oleDbType)
		{
			return Add(new OleDbParameter(parameterName, oleDbType));
		}

		public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size)
		{
			return Add(new OleDbParameter(parameterName, oleDbType, size));
		}

		public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size, string sourceColumn)
		{
			return Add(new OleDbParameter(parameterName, oleDbType, size, sourceColumn));
		}

		public OleDbParameter AddWithValue(string parameterName, object value)
		{
			return Add(new OleDbParameter(parameterName, value));
		}
	}

	public sealed class OleDbCommand: StandInCommand
	{
		OleDbParameterCollection _parameters = new OleDbParameterCollection();

		public OleDbCommand()
		{
		}

		public OleDbCommand(string cmdText)
		{
			CommandText = cmdText;
		}

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			CommandText = cmdText;
			Connection = connection;
		}

		public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction)
		{
			CommandText = cmdText;
			Connection = connection;
			Transaction = transaction;
		}

		protected override StandInParameterCollection StandInParameters
		{
			get { return _parameters; }
		}

		internal override StandInDataReader CreateReader(SqliteDataReader inner, SqlDialect dialect)
		{
			return new OleDbDataReader(inner, dialect);
		}

		public new OleDbConnection Connection
		{
			get { return (OleDbConnection)base.Connection; }
			set { base.Connection = value; }
		}

		public new OleDbParameterCollection Parameters
		{
			get { return _parameters; }
		}

		public new OleDbTransaction Transaction
		{
			get { return (OleDbTransaction)base.Transaction; }
			set { base.Transaction = value; }
		}

		protected override DbParameter CreateDbParameter()
		{
			return new OleDbParameter();
		}

		public new OleDbDataReader ExecuteReader()
		{
			return (OleDbDataReader)base.ExecuteReader();
		}
	}

	public sealed class OleDbDataReader: StandInDataReader
	{
		internal OleDbDataReader(SqliteDataReader inner, SqlDialect dialect)
			: base(inner, dialect)
		{
		}
	}

	public delegate void OleDbRowUpdatedEventHandler(object sender, OleDbRowUpdatedEventArgs e);

	public delegate void OleDbRowUpdatingEventHandler(object sender, OleDbRowUpdatingEventArgs e);

	public sealed class OleDbRowUpdatedEventArgs: RowUpdatedEventArgs
	{
		public OleDbRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
			: base(dataRow, command, statementType, tableMapping)
		{
		}
	}

	public sealed class OleDbRowUpdatingEventArgs: RowUpdatingEventArgs
	{
		public OleDbRowUpdatingEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
			: base(dataRow, command, statementType, tableMapping)
		{
		}
	}

	public sealed class OleDbDataAdapter: DbDataAdapter
	{
		public event OleDbRowUpdatedEventHandler RowUpdated;
		public event OleDbRowUpdatingEventHandler RowUpdating;

		public OleDbDataAdapter()
		{
		}

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			SelectCommand = selectCommand;
		}

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
		}

		public new OleDbCommand SelectCommand
		{
			get { return (OleDbCommand)base.SelectCommand; }
			set { base.SelectCommand = value; }
		}

		public new OleDbCommand InsertCommand
		{
			get { return (OleDbCommand)base.InsertCommand; }
			set { base.InsertCommand = value; }
		}

		public new OleDbCommand UpdateCommand
		{
			get { return (OleDbCommand)base.UpdateCommand; }
			set { base.UpdateCommand = value; }
		}

		public new OleDbCommand DeleteCommand
		{
			get { return (OleDbCommand)base.DeleteCommand; }
			set { base.DeleteCommand = value; }
		}

		protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
		{
			return new OleDbRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
		}

		protected override RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
		{
			return new OleDbRowUpdatingEventArgs(dataRow, command, statementType, tableMapping);
		}

		protected override void OnRowUpdated(RowUpdatedEventArgs value)
		{
			if(RowUpdated != null)
				RowUpdated(this, (OleDbRowUpdatedEventArgs)value);
		}

		protected override void OnRowUpdating(RowUpdatingEventArgs value)
		{
			if(RowUpdating != null)
				RowUpdating(this, (OleDbRowUpdatingEventArgs)value);
		}
	}

	/// <summary>
	/// Makes the INSERT, UPDATE and DELETE of a data adapter from its SELECT (the base class
	/// does the work from the reader's schema).
	/// </summary>
	public sealed class OleDbCommandBuilder: DbCommandBuilder
	{
		public OleDbCommandBuilder(OleDbDataAdapter adapter)
		{
			QuotePrefix = "[";
			QuoteSuffix = "]";
			DataAdapter = adapter;
		}

		public new OleDbCommand GetInsertCommand()
		{
			return (OleDbCommand)base.GetInsertCommand();
		}

		public new OleDbCommand GetUpdateCommand()
		{
			return (OleDbCommand)base.GetUpdateCommand();
		}

		public new OleDbCommand GetDeleteCommand()
		{
			return (OleDbCommand)base.GetDeleteCommand();
		}

		/// <summary>
		/// This stub leaves each generated parameter as the base class made it. The real
		/// OleDbCommandBuilder sets the parameter's OleDbType, precision and scale here from the
		/// column's schema row.
		/// </summary>
		protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
		{
		}

		protected override string GetParameterName(int parameterOrdinal)
		{
			return "p" + parameterOrdinal.ToString();
		}

		protected override string GetParameterName(string parameterName)
		{
			return parameterName;
		}

		protected override string GetParameterPlaceholder(int parameterOrdinal)
		{
			return "?";
		}

		protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
		{
			if(adapter == base.DataAdapter)
				((OleDbDataAdapter)adapter).RowUpdating -= new OleDbRowUpdatingEventHandler(OnRowUpdating);
			else
				((OleDbDataAdapter)adapter).RowUpdating += new OleDbRowUpdatingEventHandler(OnRowUpdating);
		}

		void OnRowUpdating(object sender, OleDbRowUpdatingEventArgs e)
		{
			RowUpdatingHandler(e);
		}
	}
}
