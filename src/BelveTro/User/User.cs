using System;
using System.Data;
using System.Data.SqlClient;

namespace BelveTro.User
{
	/// <summary>
	/// The user of a SQL Server session (BelveTro.Context): logon with name and password, and the
	/// keys (rights) the user holds, by own grant or through a group. The stored procedures
	/// [user_Logon] and [user_HasKey] do the lookups.
	/// </summary>
	public class User
	{
		public enum UserStatus
		{
			NoUser,
			BadPassword,
			UserOK
		}

		private SqlConnection _connection;
		private UserStatus _status = UserStatus.NoUser;
		private int _userID = -1;

		public User(SqlConnection Connection)
		{
			_connection = Connection;
		}

		/// <summary>
		/// NoUser until a logon succeeds or fails on the password.
		/// </summary>
		public UserStatus Status
		{
			get { return _status; }
		}

		/// <summary>
		/// -1 while no user is logged on.
		/// </summary>
		public int UserID
		{
			get { return _userID; }
		}

		/// <summary>
		/// Logs the user on; a failed attempt logs the previous user off. The status tells why it
		/// failed: no such login, or a wrong password.
		/// </summary>
		public bool Logon(string Login, string Password)
		{
			_userID = -1;
			_status = UserStatus.NoUser;

			SqlCommand cmd = new SqlCommand();
			cmd.Connection = _connection;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = "[user_Logon]";
			cmd.Parameters.Add("@Login", SqlDbType.NVarChar, 255).Value = Login;
			cmd.Parameters.Add("@Password", SqlDbType.NVarChar, 255).Value = Password;
			IDataReader reader = cmd.ExecuteReader();
			try
			{
				if(reader.Read())
				{
					if(Convert.ToInt32(reader["PasswordOK"]) == 0)
					{
						_status = UserStatus.BadPassword;
					}
					else
					{
						_userID = Convert.ToInt32(reader["UserID"]);
						_status = UserStatus.UserOK;
					}
				}
			}
			finally
			{
				reader.Close();
			}
			return _status == UserStatus.UserOK;
		}

		/// <summary>
		/// True when the logged-on user holds every one of the keys.
		/// </summary>
		public bool HasKey(string[] Keys)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = _connection;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = "[user_HasKey]";
			cmd.Parameters.Add("@UserID", SqlDbType.Int, 4).Value = _userID;
			SqlParameter key = cmd.Parameters.Add("@Key", SqlDbType.NVarChar, 255);
			foreach(string k in Keys)
			{
				key.Value = k;
				if(Convert.ToInt32(cmd.ExecuteScalar()) == 0)
					return false;
			}
			return true;
		}
	}
}
