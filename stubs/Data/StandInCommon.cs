// Stand-in for the ADO.NET providers System.Data.OleDb (Jet 4.0) and System.Data.SqlClient:
// the work that both share. Each connection holds a Mono.Data.Sqlite connection to a SQLite
// file; commands translate their SQL (SqlTranslator) and bind their parameters to it, readers
// give the values back with the types Jet and SQL Server give.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace StandIn.Data
{
	/// <summary>
	/// The SQL dialect that a connection speaks.
	/// </summary>
	public enum SqlDialect
	{
		Jet,
		SqlServer
	}

	/// <summary>
	/// A connection to a SQLite file that stands for a Jet database or a SQL Server database.
	/// </summary>
	public abstract class StandInConnection: DbConnection
	{
		string _connectionString = "";
		string _file = "";
		SqliteConnection _inner = null;

		protected StandInConnection()
		{
		}

		internal abstract SqlDialect Dialect { get; }

		/// <summary>
		/// The SQLite file that the connection string names (or that the setting names).
		/// </summary>
		protected abstract string ResolveDatabaseFile(string connectionString);

		internal abstract Exception CreateException(string message, Exception inner);

		internal abstract StandInTransaction CreateTransaction(SqliteTransaction inner, IsolationLevel isolationLevel);

		internal SqliteConnection Inner
		{
			get { return _inner; }
		}

		public override string ConnectionString
		{
			get { return _connectionString; }
			set
			{
				if(State != ConnectionState.Closed)
					throw new InvalidOperationException("The connection string can't be changed while the connection is open.");
				_connectionString = (value == null) ? "" : value;
			}
		}

		public override string Database
		{
			// Always empty in this stub, unlike SqlConnection, which gives the name of its current
			// database.
			get { return ""; }
		}

		public override string DataSource
		{
			get { return _file; }
		}

		public override string ServerVersion
		{
			get { return SqliteConnection.SQLiteVersion; }
		}

		public override ConnectionState State
		{
			get { return (_inner == null) ? ConnectionState.Closed : _inner.State; }
		}

		public override void Open()
		{
			if(State != ConnectionState.Closed)
				throw new InvalidOperationException("The connection is already open.");
			_file = ResolveDatabaseFile(_connectionString);
			if(!File.Exists(_file))
				throw CreateException("Could not find file '" + _file + "'.", null);
			SqliteConnection inner = new SqliteConnection("Data Source=" + _file + ";Version=3;Default Timeout=30");
			try
			{
				inner.Open();
			}
			catch(SqliteException e)
			{
				inner.Dispose();
				throw CreateException(e.Message, e);
			}
			_inner = inner;
			OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
		}

		public override void Close()
		{
			if(_inner == null)
				return;
			_inner.Dispose();
			_inner = null;
			OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
		}

		public override void ChangeDatabase(string databaseName)
		{
			// Always throws NotSupportedException here, whereas SqlConnection switches the open
			// connection to the named database.
			throw new NotSupportedException();
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			if(State != ConnectionState.Open)
				throw new InvalidOperationException("BeginTransaction requires an open connection.");
			// The isolation level is only recorded on the transaction and SQLite's transaction
			// starts without it, whereas SqlConnection asks the server for that level.
			return CreateTransaction(_inner.BeginTransaction(), isolationLevel);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
				Close();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The value of a key of a "key=value;..." connection string; a value may be quoted
		/// with " or '. Null when the key is not there.
		/// </summary>
		internal static string GetConnectionStringValue(string connectionString, string key)
		{
			int i = 0;
			string s = connectionString;
			while(i < s.Length)
			{
				while(i < s.Length && (s[i] == ';' || char.IsWhiteSpace(s[i])))
					i++;
				int eq = s.IndexOf('=', i);
				if(eq < 0)
					break;
				string name = s.Substring(i, eq - i).Trim();
				i = eq + 1;
				while(i < s.Length && s[i] == ' ')
					i++;
				string value;
				if(i < s.Length && (s[i] == '"' || s[i] == '\''))
				{
					char quote = s[i];
					int end = s.IndexOf(quote, i + 1);
					if(end < 0)
						end = s.Length;
					value = s.Substring(i + 1, end - i - 1);
					i = end + 1;
					int semi = s.IndexOf(';', Math.Min(i, s.Length));
					i = (semi < 0) ? s.Length : semi + 1;
				}
				else
				{
					int semi = s.IndexOf(';', i);
					if(semi < 0)
						semi = s.Length;
					value = s.Substring(i, semi - i).Trim();
					i = semi + 1;
				}
				if(string.Compare(name, key, true, CultureInfo.InvariantCulture) == 0)
					return value;
			}
			return null;
		}
	}

	/// <summary>
	/// A transaction on the SQLite connection.
	/// </summary>
	public abstract class StandInTransaction: DbTransaction
	{
		StandInConnection _connection;
		SqliteTransaction _inner;
		IsolationLevel _isolationLevel;

		protected StandInTransaction(StandInConnection connection, SqliteTransaction inner, IsolationLevel isolationLevel)
		{
			_connection = connection;
			_inner = inner;
			_isolationLevel = (isolationLevel == IsolationLevel.Unspecified) ? IsolationLevel.ReadCommitted : isolationLevel;
		}

		internal SqliteTransaction Inner
		{
			get { return _inner; }
		}

		protected override DbConnection DbConnection
		{
			get { return _connection; }
		}

		public override IsolationLevel IsolationLevel
		{
			get { return _isolationLevel; }
		}

		public override void Commit()
		{
			if(_connection == null)
				throw new InvalidOperationException("This transaction has completed; it is no longer usable.");
			_inner.Commit();
			_connection = null;
		}

		public override void Rollback()
		{
			if(_connection == null)
				throw new InvalidOperationException("This transaction has completed; it is no longer usable.");
			_inner.Rollback();
			_connection = null;
		}
	}

	/// <summary>
	/// A parameter: its value and the data-adapter information (source column and version).
	/// </summary>
	public abstract class StandInParameter: DbParameter
	{
		string _name = "";
		object _value = null;
		ParameterDirection _direction = ParameterDirection.Input;
		DbType _dbType = DbType.String;
		bool _isNullable = false;
		int _size = 0;
		string _sourceColumn = "";
		DataRowVersion _sourceVersion = DataRowVersion.Current;
		bool _sourceColumnNullMapping = false;

		public override DbType DbType
		{
			get { return _dbType; }
			set { _dbType = value; }
		}

		public override ParameterDirection Direction
		{
			get { return _direction; }
			set { _direction = value; }
		}

		public override bool IsNullable
		{
			get { return _isNullable; }
			set { _isNullable = value; }
		}

		public override string ParameterName
		{
			get { return _name; }
			set { _name = (value == null) ? "" : value; }
		}

		public override int Size
		{
			get { return _size; }
			set { _size = value; }
		}

		public override string SourceColumn
		{
			get { return _sourceColumn; }
			set { _sourceColumn = (value == null) ? "" : value; }
		}

		public override bool SourceColumnNullMapping
		{
			get { return _sourceColumnNullMapping; }
			set { _sourceColumnNullMapping = value; }
		}

		public override DataRowVersion SourceVersion
		{
			get { return _sourceVersion; }
			set { _sourceVersion = value; }
		}

		public override object Value
		{
			get { return _value; }
			// Setting Value leaves DbType unchanged here, unlike SqlParameter and OleDbParameter,
			// which infer DbType from the value; binding in Build uses only the value's own type
			// through ToSqlite.
			set { _value = value; }
		}

		public override void ResetDbType()
		{
			_dbType = DbType.String;
		}
	}

	/// <summary>
	/// The parameters of a command, in the order they were added.
	/// </summary>
	public abstract class StandInParameterCollection: DbParameterCollection
	{
		ArrayList _items = new ArrayList();

		protected abstract Type ParameterType { get; }

		DbParameter Check(object value)
		{
			if(value == null || !ParameterType.IsInstanceOfType(value))
				throw new InvalidCastException("Only " + ParameterType.Name + " objects can be added.");
			return (DbParameter)value;
		}

		public override int Count
		{
			get { return _items.Count; }
		}

		public override object SyncRoot
		{
			get { return _items.SyncRoot; }
		}

		public override int Add(object value)
		{
			// The same parameter object can be added twice, or to two commands, here, whereas
			// SqlClient and OleDb throw ArgumentException for a parameter already held by a
			// collection.
			return _items.Add(Check(value));
		}

		public override void AddRange(Array values)
		{
			foreach(object value in values)
				Add(value);
		}

		public override void Clear()
		{
			_items.Clear();
		}

		public override bool Contains(object value)
		{
			return _items.Contains(value);
		}

		public override bool Contains(string value)
		{
			return IndexOf(value) >= 0;
		}

		public override void CopyTo(Array array, int index)
		{
			_items.CopyTo(array, index);
		}

		public override IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		public override int IndexOf(object value)
		{
			return _items.IndexOf(value);
		}

		public override int IndexOf(string parameterName)
		{
			for(int i = 0; i < _items.Count; i++)
			{
				if(SameName(((DbParameter)_items[i]).ParameterName, parameterName))
					return i;
			}
			return -1;
		}

		public override void Insert(int index, object value)
		{
			_items.Insert(index, Check(value));
		}

		public override void Remove(object value)
		{
			// A parameter that is not in the list is ignored here, whereas SqlParameterCollection
			// and OleDbParameterCollection throw ArgumentException for it.
			_items.Remove(value);
		}

		public override void RemoveAt(int index)
		{
			_items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			int index = IndexOf(parameterName);
			if(index < 0)
				throw new IndexOutOfRangeException("No parameter named " + parameterName + ".");
			_items.RemoveAt(index);
		}

		protected override DbParameter GetParameter(int index)
		{
			return (DbParameter)_items[index];
		}

		protected override DbParameter GetParameter(string parameterName)
		{
			int index = IndexOf(parameterName);
			if(index < 0)
				throw new IndexOutOfRangeException("No parameter named " + parameterName + ".");
			return (DbParameter)_items[index];
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			_items[index] = Check(value);
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			int index = IndexOf(parameterName);
			if(index < 0)
				throw new IndexOutOfRangeException("No parameter named " + parameterName + ".");
			_items[index] = Check(value);
		}

		/// <summary>
		/// Parameter names compare without case and without their '@' prefix.
		/// </summary>
		internal static bool SameName(string a, string b)
		{
			if(a == null || b == null)
				return false;
			return string.Compare(a.TrimStart('@'), b.TrimStart('@'), true, CultureInfo.InvariantCulture) == 0;
		}
	}

	/// <summary>
	/// A command: its SQL is translated to SQLite's and its parameters are bound (by position
	/// for Jet, by name for SQL Server). A stored procedure runs the body kept for it in the
	/// database's PROCEDURES table.
	/// </summary>
	public abstract class StandInCommand: DbCommand
	{
		string _commandText = "";
		CommandType _commandType = CommandType.Text;
		int _commandTimeout = 30;
		StandInConnection _connection = null;
		StandInTransaction _transaction = null;
		UpdateRowSource _updatedRowSource = UpdateRowSource.Both;
		bool _designTimeVisible = true;

		protected abstract StandInParameterCollection StandInParameters { get; }

		internal virtual StandInDataReader CreateReader(SqliteDataReader inner, SqlDialect dialect)
		{
			return new StandInDataReader(inner, dialect);
		}

		public override string CommandText
		{
			get { return _commandText; }
			set { _commandText = (value == null) ? "" : value; }
		}

		public override int CommandTimeout
		{
			get { return _commandTimeout; }
			// Any value is taken here, including a negative one, for which SqlCommand and
			// OleDbCommand throw ArgumentException.
			set { _commandTimeout = value; }
		}

		public override CommandType CommandType
		{
			get { return _commandType; }
			set { _commandType = value; }
		}

		public override bool DesignTimeVisible
		{
			get { return _designTimeVisible; }
			set { _designTimeVisible = value; }
		}

		public override UpdateRowSource UpdatedRowSource
		{
			get { return _updatedRowSource; }
			set { _updatedRowSource = value; }
		}

		protected override DbConnection DbConnection
		{
			get { return _connection; }
			set { _connection = (StandInConnection)value; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return StandInParameters; }
		}

		protected override DbTransaction DbTransaction
		{
			get { return _transaction; }
			set { _transaction = (StandInTransaction)value; }
		}

		/// <summary>
		/// Does nothing in this stub, whereas SqlCommand and OleDbCommand try to stop a command
		/// that is running.
		/// </summary>
		public override void Cancel()
		{
		}

		/// <summary>
		/// Does nothing here, even without an open connection, whereas SqlCommand prepares the
		/// statement on the server and throws InvalidOperationException when the connection is not
		/// open.
		/// </summary>
		public override void Prepare()
		{
		}

		public override int ExecuteNonQuery()
		{
			SqliteCommand command = Build();
			try
			{
				int rows = command.ExecuteNonQuery();
				SetReturnValue();
				return rows;
			}
			catch(SqliteException e)
			{
				throw _connection.CreateException(e.Message, e);
			}
			finally
			{
				command.Dispose();
			}
		}

		public override object ExecuteScalar()
		{
			object result = null;
			DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default);
			try
			{
				if(reader.FieldCount > 0 && reader.Read())
					result = reader.GetValue(0);
			}
			finally
			{
				reader.Close();
			}
			return result;
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			SqliteCommand command = Build();
			try
			{
				SqliteDataReader inner = command.ExecuteReader(behavior);
				SetReturnValue();
				return CreateReader(inner, _connection.Dialect);
			}
			catch(SqliteException e)
			{
				command.Dispose();
				throw _connection.CreateException(e.Message, e);
			}
		}

		/// <summary>
		/// After a procedure, its return value is 0 (success).
		/// </summary>
		void SetReturnValue()
		{
			// Output and InputOutput parameters are never written back here, and a ReturnValue
			// parameter never gets the procedure's own RETURN value, whereas SqlClient fills each
			// of them from the procedure.
			foreach(DbParameter p in StandInParameters)
			{
				if(p.Direction == ParameterDirection.ReturnValue)
					p.Value = 0;
			}
		}

		/// <summary>
		/// The SQLite command with the translated SQL and the bound values.
		/// </summary>
		SqliteCommand Build()
		{
			if(_connection == null)
				throw new InvalidOperationException("The command has no connection.");
			if(_connection.State != ConnectionState.Open)
				throw new InvalidOperationException("The command requires an open connection (the connection's current state is " + _connection.State.ToString() + ").");

			string sql = _commandText;
			SqlDialect dialect = _connection.Dialect;
			if(_commandType == CommandType.StoredProcedure)
			{
				sql = ProcedureBody(_commandText);
				dialect = SqlDialect.SqlServer;
			}

			ArrayList slots;
			string translated = SqlTranslator.Translate(sql, dialect, out slots);
			SqliteCommand command = new SqliteCommand(translated, _connection.Inner);
			// A transaction that has ended is passed over, so the command runs outside it. Nothing
			// here checks that a command on a connection with a pending transaction names that
			// transaction, whereas SqlCommand throws InvalidOperationException in that case.
			if(_transaction != null && _transaction.Connection != null)
				command.Transaction = _transaction.Inner;
			command.CommandTimeout = _commandTimeout;

			ArrayList inputs = new ArrayList();
			foreach(DbParameter p in StandInParameters)
			{
				if(p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput)
					inputs.Add(p);
			}
			for(int i = 0; i < slots.Count; i++)
			{
				string name = (string)slots[i];
				object value = DBNull.Value;
				if(dialect == SqlDialect.Jet)
				{
					// OLE DB binds by position: the i-th placeholder takes the i-th parameter.
					if(i >= inputs.Count)
					{
						command.Dispose();
						throw _connection.CreateException("No value given for one or more required parameters.", null);
					}
					DbParameter p = (DbParameter)inputs[i];
					if(p.Value == null)
					{
						command.Dispose();
						throw _connection.CreateException("Parameter " + (p.ParameterName.Length > 0 ? p.ParameterName : "?_" + (i + 1).ToString()) + " has no default value.", null);
					}
					value = p.Value;
				}
				else
				{
					// A @name that no input parameter matches, or one whose Value is null, binds
					// DBNull here, whereas SQL Server raises an error for an undeclared variable
					// or for a procedure parameter that was not supplied.
					foreach(DbParameter p in inputs)
					{
						if(StandInParameterCollection.SameName(p.ParameterName, name))
						{
							if(p.Value != null)
								value = p.Value;
							break;
						}
					}
				}
				command.Parameters.Add(new SqliteParameter("@p" + i.ToString(), ToSqlite(value)));
			}
			return command;
		}

		/// <summary>
		/// The body of a stored procedure, kept in the table PROCEDURES(Name, Body).
		/// </summary>
		string ProcedureBody(string procedureName)
		{
			string name = procedureName.Trim();
			if(name.ToLower(CultureInfo.InvariantCulture).StartsWith("dbo."))
				name = name.Substring(4);
			name = name.Trim('[', ']');
			SqliteCommand lookup = new SqliteCommand("SELECT Body FROM PROCEDURES WHERE Name = @name COLLATE NOCASE", _connection.Inner);
			lookup.Parameters.Add(new SqliteParameter("@name", name));
			if(_transaction != null && _transaction.Connection != null)
				lookup.Transaction = _transaction.Inner;
			object body;
			try
			{
				body = lookup.ExecuteScalar();
			}
			catch(SqliteException e)
			{
				throw _connection.CreateException(e.Message, e);
			}
			finally
			{
				lookup.Dispose();
			}
			if(body == null || body == DBNull.Value)
				throw _connection.CreateException("Could not find stored procedure '" + name + "'.", null);
			return (string)body;
		}

		/// <summary>
		/// A value as SQLite keeps it: dates as 'yyyy-MM-dd HH:mm:ss' text, Yes/No as 1/0.
		/// </summary>
		internal static object ToSqlite(object value)
		{
			if(value == null || value == DBNull.Value)
				return DBNull.Value;
			if(value is DateTime)
				return FormatDateTime((DateTime)value);
			if(value is bool)
				return ((bool)value) ? 1L : 0L;
			if(value is char)
				return value.ToString();
			if(value is decimal)
				return (double)(decimal)value;
			if(value is float)
				return (double)(float)value;
			if(value is Enum)
				return Convert.ToInt64(value);
			if(value is Guid)
				return value.ToString();
			if(value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint)
				return Convert.ToInt64(value);
			return value;
		}

		internal static string FormatDateTime(DateTime value)
		{
			if(value.Millisecond != 0)
				return value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
			return value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// The rows of a command. Values come back with the types Jet or SQL Server give (there are
	/// no 64-bit integers: a SQLite integer comes back as Int32). In Jet's way, two result
	/// columns of the same name are named "TABLE.Column".
	/// </summary>
	public class StandInDataReader: DbDataReader
	{
		SqliteDataReader _inner;
		SqlDialect _dialect;
		string[] _names;

		internal StandInDataReader(SqliteDataReader inner, SqlDialect dialect)
		{
			_inner = inner;
			_dialect = dialect;
			LoadNames();
		}

		void LoadNames()
		{
			int count = _inner.VisibleFieldCount;
			_names = new string[count];
			bool duplicates = false;
			Hashtable seen = new Hashtable(StringComparer.OrdinalIgnoreCase);
			for(int i = 0; i < count; i++)
			{
				_names[i] = _inner.GetName(i);
				if(seen.ContainsKey(_names[i]))
					duplicates = true;
				else
					seen[_names[i]] = null;
			}
			if(!duplicates || _dialect != SqlDialect.Jet)
				return;
			Hashtable counts = new Hashtable(StringComparer.OrdinalIgnoreCase);
			foreach(string name in _names)
				counts[name] = (counts[name] == null) ? 1 : (int)counts[name] + 1;
			DataTable schema = _inner.GetSchemaTable();
			for(int i = 0; i < count; i++)
			{
				if((int)counts[_names[i]] < 2)
					continue;
				object table = schema.Rows[i]["BaseTableName"];
				if(table != null && table != DBNull.Value && ((string)table).Length > 0)
					_names[i] = (string)table + "." + _names[i];
			}
		}

		public override int Depth
		{
			get { return _inner.Depth; }
		}

		public override int FieldCount
		{
			get { return _names.Length; }
		}

		public override bool HasRows
		{
			get { return _inner.HasRows; }
		}

		public override bool IsClosed
		{
			get { return _inner.IsClosed; }
		}

		public override int RecordsAffected
		{
			get { return _inner.RecordsAffected; }
		}

		public override object this[int ordinal]
		{
			get { return GetValue(ordinal); }
		}

		public override object this[string name]
		{
			get { return GetValue(GetOrdinal(name)); }
		}

		public override void Close()
		{
			_inner.Close();
		}

		public override bool Read()
		{
			return _inner.Read();
		}

		public override bool NextResult()
		{
			bool more = _inner.NextResult();
			if(more)
				LoadNames();
			return more;
		}

		public override string GetName(int ordinal)
		{
			return _names[ordinal];
		}

		public override int GetOrdinal(string name)
		{
			for(int i = 0; i < _names.Length; i++)
			{
				if(string.Compare(_names[i], name, true, CultureInfo.InvariantCulture) == 0)
					return i;
			}
			throw new IndexOutOfRangeException(name);
		}

		public override string GetDataTypeName(int ordinal)
		{
			return _inner.GetDataTypeName(ordinal);
		}

		public override Type GetFieldType(int ordinal)
		{
			Type type = _inner.GetFieldType(ordinal);
			if(type == typeof(long))
				return typeof(int);
			return type;
		}

		/// <summary>
		/// SQLite's integers come back as Int32; a date that an expression gives (SQLite has
		/// no date type, so it is text there) comes back as a DateTime.
		/// </summary>
		public override object GetValue(int ordinal)
		{
			object value = _inner.GetValue(ordinal);
			if(value is long)
				return Convert.ToInt32((long)value);
			string text = value as string;
			if(text != null && text.Length >= 19 && text.Length <= 23 && text[4] == '-' && text[10] == ' ' && text[13] == ':'
				&& string.IsNullOrEmpty(_inner.GetDataTypeName(ordinal)))
			{
				DateTime date;
				if(DateTime.TryParseExact(text, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
					return date;
			}
			return value;
		}

		static readonly string[] DateFormats = new string[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFF" };

		public override int GetValues(object[] values)
		{
			int count = Math.Min(values.Length, _names.Length);
			for(int i = 0; i < count; i++)
				values[i] = GetValue(i);
			return count;
		}

		public override bool IsDBNull(int ordinal)
		{
			return _inner.IsDBNull(ordinal);
		}

		public override bool GetBoolean(int ordinal)
		{
			return (bool)GetValue(ordinal);
		}

		public override byte GetByte(int ordinal)
		{
			return (byte)GetValue(ordinal);
		}

		public override char GetChar(int ordinal)
		{
			return (char)GetValue(ordinal);
		}

		public override DateTime GetDateTime(int ordinal)
		{
			return (DateTime)GetValue(ordinal);
		}

		public override decimal GetDecimal(int ordinal)
		{
			return (decimal)GetValue(ordinal);
		}

		public override double GetDouble(int ordinal)
		{
			return (double)GetValue(ordinal);
		}

		public override float GetFloat(int ordinal)
		{
			return (float)GetValue(ordinal);
		}

		public override Guid GetGuid(int ordinal)
		{
			return (Guid)GetValue(ordinal);
		}

		public override short GetInt16(int ordinal)
		{
			return (short)GetValue(ordinal);
		}

		public override int GetInt32(int ordinal)
		{
			return (int)GetValue(ordinal);
		}

		public override long GetInt64(int ordinal)
		{
			return Convert.ToInt64(GetValue(ordinal));
		}

		public override string GetString(int ordinal)
		{
			return (string)GetValue(ordinal);
		}

		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
		{
			return _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
		}

		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
		{
			return _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
		}

		public override IEnumerator GetEnumerator()
		{
			return new DbEnumerator(this);
		}

		/// <summary>
		/// SQLite's schema with the names and types given here. A column declared COUNTER is
		/// an AutoNumber that a trigger fills (used where the AutoNumber is part of a key of
		/// two columns).
		/// </summary>
		public override DataTable GetSchemaTable()
		{
			DataTable schema = _inner.GetSchemaTable();
			for(int i = 0; i < schema.Rows.Count; i++)
			{
				DataRow row = schema.Rows[i];
				if(i < _names.Length)
					row["ColumnName"] = _names[i];
				if(row["DataType"] as Type == typeof(long))
					row["DataType"] = typeof(int);
				if(schema.Columns.Contains("DataTypeName") && string.Compare(row["DataTypeName"] as string, "COUNTER", true, CultureInfo.InvariantCulture) == 0)
					row["IsAutoIncrement"] = true;
			}
			return schema;
		}
	}
}
