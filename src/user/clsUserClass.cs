/*
 * Keeps users, groups and rights in OleDb tables. Each public method builds a parameterized SQL
 * text, runs it through Select or Execute, and returns results as VBA Collections of two-element
 * object arrays. Connection must be called before anything else, because Command opens a single
 * shared connection on first use and keeps it. Logon records the current user's ID, login, name
 * and status, and the "my" methods and ChangePassword work from that state. Link and Unlink turn
 * names into IDs and never write a duplicate pair.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VBA;

namespace user
{
	/// <summary>
	/// The user store: users, their groups (roles), keys (rights), deny keys and attributes, kept in
	/// tables of the application's database. Every parameter is passed by reference and every list
	/// comes back as a Collection of [name, description] arrays, as clsUser expects.
	/// </summary>
	public class clsUserClass
	{
		private string _connectionString = null;
		/// <summary>
		/// Created on first use by GetConnection and reused by every command afterwards; nothing in
		/// this class closes it.
		/// </summary>
		private OleDbConnection _connection = null;

		// The logged-on user; the status is 0 until Logon is called, then 1 OK, 2 bad password,
		// 3 no such user.
		private int _userID = -1;
		private string _login = "";
		private string _name = "";
		private short _status = 0;

		public clsUserClass()
		{
		}

		#region Connection and logon

		public void Connection(ref string connectionString)
		{
			// Only stores the string. Once the connection exists, a new string has no effect on
			// it.
			_connectionString = connectionString;
		}

		/// <summary>
		/// Called before every command: it creates the connection once and reopens it whenever its
		/// state is not Open.
		/// </summary>
		public void GetConnection()
		{
			if(_connection == null)
				_connection = new OleDbConnection(_connectionString);
			if(_connection.State != ConnectionState.Open)
				_connection.Open();
		}

		public bool Logon(ref string login, ref string password)
		{
			// The previous user is cleared first, so a failed logon leaves nobody logged on.
			_userID = -1;
			_login = "";
			_name = "";
			DataTable user = Select("SELECT UserID, Ime, Lozinka FROM USERS WHERE Login = ?", login);
			if(user.Rows.Count == 0)
			{
				_status = 3;
				return false;
			}
			// The password is compared in code with string.Equals, which is ordinal and
			// case-sensitive. A NULL Lozinka becomes "" through ToString.
			if(!password.Equals(user.Rows[0]["Lozinka"].ToString()))
			{
				_status = 2;
				return false;
			}
			_userID = Convert.ToInt32(user.Rows[0]["UserID"]);
			_login = login;
			_name = user.Rows[0]["Ime"].ToString();
			_status = 1;
			return true;
		}

		public short GetStatus()
		{
			return _status;
		}

		public short GetUserID()
		{
			return (short)_userID;
		}

		public string GetUsername()
		{
			return _name;
		}

		public string GetUserLogin()
		{
			return _login;
		}

		#endregion

		#region Keys

		/// <summary>
		/// Only the user's own keys and group keys are searched; deny keys are not consulted.
		/// Matching is exact and case-sensitive.
		/// </summary>
		public bool HasKey(ref string key)
		{
			return Contains(GetAllOfMyKeys(), key);
		}

		public bool GroupHasKey(ref string group, ref string key)
		{
			return Contains(GetGroupKeys(ref group), key);
		}

		public Collection GetAllKeys()
		{
			return Pairs("SELECT Naziv, Opis FROM KLJUCEVI ORDER BY Naziv");
		}

		public Collection GetUserKeys(ref string login)
		{
			return Pairs("SELECT KLJUCEVI.Naziv, KLJUCEVI.Opis FROM (KORISNIK_KLJUCEVI INNER JOIN KLJUCEVI ON KORISNIK_KLJUCEVI.KljucID = KLJUCEVI.KljucID) " +
				"INNER JOIN USERS ON KORISNIK_KLJUCEVI.UserID = USERS.UserID WHERE USERS.Login = ?", login);
		}

		public Collection GetDenyUserKeys(ref string login)
		{
			return Pairs("SELECT KLJUCEVI.Naziv, KLJUCEVI.Opis FROM (KORISNIK_ZABRANE INNER JOIN KLJUCEVI ON KORISNIK_ZABRANE.KljucID = KLJUCEVI.KljucID) " +
				"INNER JOIN USERS ON KORISNIK_ZABRANE.UserID = USERS.UserID WHERE USERS.Login = ?", login);
		}

		public Collection GetGroupKeys(ref string group)
		{
			return Pairs("SELECT KLJUCEVI.Naziv, KLJUCEVI.Opis FROM (GRUPA_KLJUCEVI INNER JOIN KLJUCEVI ON GRUPA_KLJUCEVI.KljucID = KLJUCEVI.KljucID) " +
				"INNER JOIN GRUPE ON GRUPA_KLJUCEVI.GrupaID = GRUPE.GrupaID WHERE GRUPE.Naziv = ?", group);
		}

		/// <summary>
		/// The keys that come to the user through the groups the user is in.
		/// </summary>
		public Collection GetUserGroupKeys(ref string login)
		{
			// DISTINCT drops repeats when two of the user's groups grant the same key.
			return Pairs("SELECT DISTINCT KLJUCEVI.Naziv, KLJUCEVI.Opis FROM ((GRUPA_KLJUCEVI INNER JOIN KLJUCEVI ON GRUPA_KLJUCEVI.KljucID = KLJUCEVI.KljucID) " +
				"INNER JOIN KORISNIK_GRUPE ON GRUPA_KLJUCEVI.GrupaID = KORISNIK_GRUPE.GrupaID) " +
				"INNER JOIN USERS ON KORISNIK_GRUPE.UserID = USERS.UserID WHERE USERS.Login = ?", login);
		}

		/// <summary>
		/// The user's own keys and the keys of the user's groups; deny keys are a list of their own.
		/// </summary>
		public Collection GetAllUserKeys(ref string login)
		{
			// The cast relies on Pairs returning a CollectionClass that can take more pairs. Own
			// keys come first, and group keys are added only when their name is missing; for
			// example, own {A} and groups {A, B} give {A, B}.
			CollectionClass all = (CollectionClass)GetUserKeys(ref login);
			foreach(object[] pair in GetUserGroupKeys(ref login))
			{
				if(!Contains(all, (string)pair[0]))
					all.Add(pair);
			}
			return all;
		}

		public Collection GetAllOfMyKeys()
		{
			// Uses the login stored by the last successful Logon.
			return GetAllUserKeys(ref _login);
		}

		public Collection GetMyDenyKeys()
		{
			return GetDenyUserKeys(ref _login);
		}

		public bool AddUserKey(ref string login, ref string key)
		{
			// UserIDOf and IDOf give -1 for unknown names, which Link turns into false without
			// writing.
			return Link("KORISNIK_KLJUCEVI", "UserID", UserIDOf(login), "KljucID", IDOf("KLJUCEVI", "KljucID", key));
		}

		public bool RemoveUserKey(ref string login, ref string key)
		{
			return Unlink("KORISNIK_KLJUCEVI", "UserID", UserIDOf(login), "KljucID", IDOf("KLJUCEVI", "KljucID", key));
		}

		public bool AddDenyUserKey(ref string login, ref string key)
		{
			return Link("KORISNIK_ZABRANE", "UserID", UserIDOf(login), "KljucID", IDOf("KLJUCEVI", "KljucID", key));
		}

		public bool RemoveDenyUserKey(ref string login, ref string key)
		{
			return Unlink("KORISNIK_ZABRANE", "UserID", UserIDOf(login), "KljucID", IDOf("KLJUCEVI", "KljucID", key));
		}

		#endregion

		#region Groups

		public Collection GetAllGroups()
		{
			return Pairs("SELECT Naziv, Opis FROM GRUPE ORDER BY Naziv");
		}

		public Collection GetUserGroups(ref string login)
		{
			return Pairs("SELECT GRUPE.Naziv, GRUPE.Opis FROM (KORISNIK_GRUPE INNER JOIN GRUPE ON KORISNIK_GRUPE.GrupaID = GRUPE.GrupaID) " +
				"INNER JOIN USERS ON KORISNIK_GRUPE.UserID = USERS.UserID WHERE USERS.Login = ?", login);
		}

		public bool AddUserGroup(ref string login, ref string group)
		{
			return Link("KORISNIK_GRUPE", "UserID", UserIDOf(login), "GrupaID", IDOf("GRUPE", "GrupaID", group));
		}

		public bool RemoveUserGroup(ref string login, ref string group)
		{
			return Unlink("KORISNIK_GRUPE", "UserID", UserIDOf(login), "GrupaID", IDOf("GRUPE", "GrupaID", group));
		}

		#endregion

		#region Users

		public Collection GetAllUsers()
		{
			return Pairs("SELECT Login, Ime FROM USERS ORDER BY Login");
		}

		/// <summary>
		/// Adds the user and puts it into the group, when a group of that name exists. False when
		/// the login is taken.
		/// </summary>
		public bool AddUser(ref string name, ref string login, ref string password, ref string group)
		{
			// UserIDOf returning anything but -1 means the login is already taken.
			if(login == null || login.Length == 0 || UserIDOf(login) != -1)
				return false;
			// A null password is stored as an empty string, and a null name goes in as DBNull
			// through Command.
			Execute("INSERT INTO USERS (Ime, Login, Lozinka) VALUES (?, ?, ?)", name, login, password == null ? "" : password);
			// An unknown or null group is skipped; the user is still added and true is returned.
			if(group != null && IDOf("GRUPE", "GrupaID", group) != -1)
				AddUserGroup(ref login, ref group);
			return true;
		}

		public bool RemoveUser(ref string login)
		{
			int id = UserIDOf(login);
			if(id == -1)
				return false;
			// Link rows are removed before the user row, so no KORISNIK_* row is left pointing at
			// the deleted user; only the final delete decides the result.
			Execute("DELETE FROM KORISNIK_GRUPE WHERE UserID = ?", id);
			Execute("DELETE FROM KORISNIK_KLJUCEVI WHERE UserID = ?", id);
			Execute("DELETE FROM KORISNIK_ZABRANE WHERE UserID = ?", id);
			Execute("DELETE FROM KORISNIK_ATRIBUTI WHERE UserID = ?", id);
			return Execute("DELETE FROM USERS WHERE UserID = ?", id) == 1;
		}

		public bool ChangeUserPassword(ref string login, ref string password)
		{
			if(password == null)
				return false;
			// True only when exactly one row matched the login.
			return Execute("UPDATE USERS SET Lozinka = ? WHERE Login = ?", password, login) == 1;
		}

		/// <summary>
		/// Changes the logged-on user's password; false when the old password is wrong.
		/// </summary>
		public bool ChangePassword(ref string oldPassword, ref string password)
		{
			// Requires a successful Logon (status 1). The old password is checked by the WHERE
			// clause, so a wrong one updates no row and gives false.
			if(_status != 1 || password == null)
				return false;
			return Execute("UPDATE USERS SET Lozinka = ? WHERE UserID = ? AND Lozinka = ?", password, _userID, oldPassword) == 1;
		}

		public string GetUserAttrib(ref string login, ref string attribute)
		{
			DataTable value = Select("SELECT KORISNIK_ATRIBUTI.Vrijednost FROM KORISNIK_ATRIBUTI INNER JOIN USERS ON KORISNIK_ATRIBUTI.UserID = USERS.UserID " +
				"WHERE USERS.Login = ? AND KORISNIK_ATRIBUTI.Naziv = ?", login, attribute);
			// A missing row and a stored NULL both give null.
			if(value.Rows.Count == 0 || value.Rows[0][0] == DBNull.Value)
				return null;
			return value.Rows[0][0].ToString();
		}

		public bool SetUserAttrib(ref string login, ref string attribute, ref string value)
		{
			int id = UserIDOf(login);
			if(id == -1)
				return false;
			// The value is replaced rather than updated: the old row is deleted, and a null value
			// leaves the attribute removed.
			Execute("DELETE FROM KORISNIK_ATRIBUTI WHERE UserID = ? AND Naziv = ?", id, attribute);
			if(value != null)
				Execute("INSERT INTO KORISNIK_ATRIBUTI (UserID, Naziv, Vrijednost) VALUES (?, ?, ?)", id, attribute, value);
			return true;
		}

		#endregion

		#region Database helpers

		private int UserIDOf(string login)
		{
			return IDOf("USERS", "UserID", "Login", login);
		}

		private int IDOf(string table, string idColumn, string name)
		{
			return IDOf(table, idColumn, "Naziv", name);
		}

		private int IDOf(string table, string idColumn, string nameColumn, string name)
		{
			// Only the looked-up value is a parameter; table and column names go into the SQL text
			// as given. The first matching row decides the ID.
			DataTable found = Select("SELECT " + idColumn + " FROM " + table + " WHERE " + nameColumn + " = ?", name);
			return found.Rows.Count == 0 ? -1 : Convert.ToInt32(found.Rows[0][0]);
		}

		/// <summary>
		/// Adds a pair to a link table; false when either side is unknown or the pair is there.
		/// </summary>
		private bool Link(string table, string column1, int id1, string column2, int id2)
		{
			// -1 from IDOf marks an unknown name on either side.
			if(id1 == -1 || id2 == -1)
				return false;
			string where = " WHERE " + column1 + " = ? AND " + column2 + " = ?";
			// Checks for an existing pair first, so repeated calls add no duplicate row.
			if(Select("SELECT " + column1 + " FROM " + table + where, id1, id2).Rows.Count > 0)
				return false;
			Execute("INSERT INTO " + table + " (" + column1 + ", " + column2 + ") VALUES (?, ?)", id1, id2);
			return true;
		}

		private bool Unlink(string table, string column1, int id1, string column2, int id2)
		{
			if(id1 == -1 || id2 == -1)
				return false;
			// True when at least one row was removed.
			return Execute("DELETE FROM " + table + " WHERE " + column1 + " = ? AND " + column2 + " = ?", id1, id2) > 0;
		}

		private static bool Contains(Collection list, string name)
		{
			foreach(object[] pair in list)
			{
				// Compares the string with the object element, so the match is exact and
				// case-sensitive.
				if(name.Equals(pair[0]))
					return true;
			}
			return false;
		}

		private Collection Pairs(string sql, params object[] values)
		{
			CollectionClass list = new CollectionClass();
			foreach(DataRow row in Select(sql, values).Rows)
				list.Add(new object[] { row[0].ToString(), row[1] == DBNull.Value ? "" : row[1].ToString() });
			return list;
		}

		private DataTable Select(string sql, params object[] values)
		{
			DataTable result = new DataTable();
			// Command has already opened the shared connection, and Fill leaves an already open
			// connection open.
			OleDbDataAdapter adapter = new OleDbDataAdapter(Command(sql, values));
			adapter.Fill(result);
			return result;
		}

		private int Execute(string sql, params object[] values)
		{
			OleDbCommand command = Command(sql, values);
			int rows = command.ExecuteNonQuery();
			// Only the command is disposed; the connection stays open for the next call.
			command.Dispose();
			return rows;
		}

		private OleDbCommand Command(string sql, object[] values)
		{
			GetConnection();
			OleDbCommand command = new OleDbCommand(sql, _connection);
			foreach(object value in values)
				command.Parameters.AddWithValue("?", value == null ? DBNull.Value : value);
			return command;
		}

		#endregion
	}
}
