using System;
using System.Data.OleDb;

namespace BelveTro.Common
{
	/// <summary>
	/// Reads a column of the current row by name; NULL reads as "" or 0.
	/// </summary>
	public class LoaderHelper
	{
		public static string GetStringColumn(OleDbDataReader reader, string column)
		{
			object value = reader[column];
			return (value == DBNull.Value) ? "" : value.ToString();
		}

		public static int GetInt32Column(OleDbDataReader reader, string column)
		{
			object value = reader[column];
			return (value == DBNull.Value) ? 0 : Convert.ToInt32(value);
		}
	}
}
