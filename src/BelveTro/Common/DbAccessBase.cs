using System;
using System.Data;
using System.Data.OleDb;

namespace BelveTro.Common
{
	/// <summary>
	/// Base of the Jet data-access classes: the connection they work on and the transaction
	/// they share. A transaction handed in from outside (Transaction) is neither committed nor
	/// rolled back by the class itself.
	/// </summary>
	public class DbAccessBase
	{
		protected OleDbConnection _Connection;
		protected OleDbTransaction _trans;
		protected bool _outerTransaction;

		public DbAccessBase()
		{}

		public OleDbConnection DbConnection
		{
			get { return _Connection; }
			set { _Connection = value; }
		}

		public OleDbTransaction Transaction
		{
			get { return _trans; }
			set
			{
				_trans = value;
				_outerTransaction = (value != null);
			}
		}

		/// <summary>
		/// Throws when no connection was given and opens one that is closed.
		/// </summary>
		protected void ConnectionCheck()
		{
			if(_Connection == null)
				throw new Exception("Veza s bazom podataka nije zadana.");
			if(_Connection.State != ConnectionState.Open)
				_Connection.Open();
		}

		/// <summary>
		/// The highest id of the table, read inside the current transaction, so that it is the
		/// row just inserted on this connection.
		/// </summary>
		protected int GetLastID(string table, string idColumn)
		{
			OleDbCommand comm = new OleDbCommand("SELECT MAX(" + idColumn + ") FROM " + table, _Connection, _trans);
			object result = comm.ExecuteScalar();
			comm.Dispose();
			return (result == null || result == DBNull.Value) ? 0 : Convert.ToInt32(result);
		}

		/// <summary>
		/// Joins a condition to a filter expression with AND.
		/// </summary>
		protected void AddWithAnd(ref string filter, string condition)
		{
			if(filter == null || filter.Length == 0)
				filter = condition;
			else
				filter = filter + " AND " + condition;
		}

		/// <summary>
		/// Copies the values of the rows into new rows of the destination collection.
		/// </summary>
		protected void CopyDataRows(DataRow[] source, DataRowCollection destination)
		{
			foreach(DataRow row in source)
				destination.Add(row.ItemArray);
		}
	}
}
