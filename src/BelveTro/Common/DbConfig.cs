/*
 * Backs ConfigBase with the database: each read or write runs a stored procedure on the connection
 * given to the constructor, which must already be open.
 */
using System.Data;
using System.Data.SqlClient;

namespace BelveTro.Common
{
	public class DbConfig: ConfigBase
	{
		SqlConnection _connection = null ;

		public DbConfig(SqlConnection Connection)
		{
			_connection = Connection;
		}

		protected override string ReadValue(string Key)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = _connection;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = "[system_GetParam]";
			cmd.Parameters.Add("@ParamKey", SqlDbType.NVarChar, 255).Value = Key;
			// Any non-string scalar, such as DBNull, or no row at all, becomes null, which
			// GetValue treats as a missing key.
			return cmd.ExecuteScalar() as string;
		}

		protected override void WriteValue(string Key, string Value)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = _connection;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = "[system_SetParam]";
			cmd.Parameters.Add("@ParamKey", SqlDbType.NVarChar, 255).Value = Key;
			cmd.Parameters.Add("@ParamValue", SqlDbType.NVarChar, 255).Value = Value;
			cmd.ExecuteNonQuery();
		}

	}
}
