using System.Data.OleDb;

namespace BelveTro.Common
{
	/// <summary>
	/// The Jet twin of DbConfig: the settings kept in SYSTEM_PARAMETERS(ParamKey, ParamValue).
	/// </summary>
	public class DbConfigJet: ConfigBase
	{
		OleDbConnection _connection = null;

		public DbConfigJet(OleDbConnection Connection)
		{
			_connection = Connection;
		}

		/// <summary>
		/// A missing key or a NULL value reads as null.
		/// </summary>
		protected override string ReadValue(string Key)
		{
			OleDbCommand cmd = new OleDbCommand("SELECT ParamValue FROM SYSTEM_PARAMETERS WHERE ParamKey = ?", _connection);
			cmd.Parameters.Add("@ParamKey", OleDbType.VarWChar, 255).Value = Key;
			return cmd.ExecuteScalar() as string;
		}

		/// <summary>
		/// Updates the key, or adds it when it is not there yet.
		/// </summary>
		protected override void WriteValue(string Key, string Value)
		{
			OleDbCommand cmd = new OleDbCommand("UPDATE SYSTEM_PARAMETERS SET ParamValue = ? WHERE ParamKey = ?", _connection);
			cmd.Parameters.Add("@ParamValue", OleDbType.VarWChar, 255).Value = Value;
			cmd.Parameters.Add("@ParamKey", OleDbType.VarWChar, 255).Value = Key;
			if(cmd.ExecuteNonQuery() == 0)
			{
				cmd.CommandText = "INSERT INTO SYSTEM_PARAMETERS (ParamValue, ParamKey) VALUES (?, ?)";
				cmd.ExecuteNonQuery();
			}
		}
	}
}
