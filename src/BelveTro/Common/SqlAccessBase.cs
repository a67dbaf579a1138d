using System;
using System.Data.SqlClient;
using System.Reflection;

namespace BelveTro.Common
{
	/// <summary>
	/// Base of the SQL Server data-access classes: the connection they work on.
	/// </summary>
	public class SqlAccessBase
	{
		protected SqlConnection _Connection;

		public SqlAccessBase(SqlConnection Connection)
		{
			_Connection = Connection;
		}

		/// <summary>
		/// Puts every SqlCommand field of the component (a designer-built set of commands and
		/// adapters) into the transaction, so that they all run in it.
		/// </summary>
		public static void SetTransactionForAllChilds(object Component, SqlTransaction Transaction)
		{
			foreach(FieldInfo field in Reflections.GetFieldsByType(Component, typeof(SqlCommand)))
			{
				SqlCommand command = (SqlCommand)field.GetValue(Component);
				if(command != null)
					command.Transaction = Transaction;
			}
		}
	}
}
