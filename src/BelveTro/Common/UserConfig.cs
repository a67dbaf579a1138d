using System.Data;
using System.Data.SqlClient;

namespace BelveTro.Common
{
	/// <summary>
	/// The settings of one user, kept in SQL Server beside the system settings of DbConfig: the
	/// stored procedures [user_GetParam] and [user_SetParam] work on the rows of this user.
	/// </summary>
	public class UserConfig: ConfigBase
	{
		SqlConnection _connection = null;
		int _userID;

		public UserConfig(SqlConnection Connection, int UserID)
		{
			_connection = Connection;
			_userID = UserID;
		}

		/// <summary>
		/// A key the user has not set reads as null.
		/// </summary>
		protected override string ReadValue(string Key)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = _connection;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = "[user_GetParam]";
			cmd.Parameters.Add("@UserID", SqlDbType.Int, 4).Value = _userID;
			cmd.Parameters.Add("@ParamKey", SqlDbType.NVarChar, 255).Value = Key;
			return cmd.ExecuteScalar() as string;
		}

		protected override void WriteValue(string Key, string Value)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = _connection;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = "[user_SetParam]";
			cmd.Parameters.Add("@UserID", SqlDbType.Int, 4).Value = _userID;
			cmd.Parameters.Add("@ParamKey", SqlDbType.NVarChar, 255).Value = Key;
			cmd.Parameters.Add("@ParamValue", SqlDbType.NVarChar, 255).Value = Value;
			cmd.ExecuteNonQuery();
		}
	}
}
