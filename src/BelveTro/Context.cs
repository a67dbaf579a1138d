/*
 * Keeps process-wide state in static fields: one shared SqlConnection, the logged-on user, and the
 * configuration sources built on that connection. ConfigFileName, DbAppRole and DbAppRolePassword
 * must be set before Connection is first read. At that point the getter opens the database from
 * the file's "database" entry and activates the application role. The InitFromConnectionString
 * methods instead install a connection directly. User, UserConfig and SystemConfig all go through
 * that connection, and LogonUser repeats the login dialog until the user is accepted or the dialog
 * is cancelled.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using BelveTro.Common;

namespace BelveTro
{
	/// <summary>
	/// Summary description for Context.
	/// </summary>
	public class Context : System.ComponentModel.Component
	{
		/// <summary>
		/// These fields are read outside locks by the lazy getters; _databaseOpened lets Connection
		/// skip the lock once opening has finished.
		/// </summary>
		static private volatile SqlConnection _database = null;
		static private volatile bool _databaseOpened = false;
		static private volatile BelveTro.User.User _user = null;
		private System.ComponentModel.Container components = null;

		static private ConfigManager _machineConfig = null;
		static private DbConfig _systemConfig = null;
		static private string _configFileName;
		static private string _dbAppRole;
		static private string _dbAppRolePassword;
		static private string _applicationName;

		public Context(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public Context()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		static public BelveTro.User.User User
		{ 
			get
			{
				if(_user == null)
				{
					// Double-checked lock: the second null test stops two threads that both saw
					// null from each constructing a User.
					lock(typeof(BelveTro.User.User))
					{
						if(_user == null)
						{
							_user = new BelveTro.User.User(Connection);
						}					
					}
				}
				return _user;
			}
		}

		static public System.Data.SqlClient.SqlConnection Connection
		{
			get
			{
				if(!_databaseOpened)
				{
					lock(typeof(System.Data.SqlClient.SqlConnection))
					{
						// Tests _database rather than the flag, so a connection installed by
						// InitFromConnectionString, which never sets the flag, is returned as is.
						if(_database == null)
						{
							// Assigned before OpenDatabase runs, so the Connection reads inside
							// OpenDatabase and SetAppRole, which re-enter this lock on the same
							// thread, get this object instead of creating another.
							_database = new System.Data.SqlClient.SqlConnection();
							OpenDatabase();
							_databaseOpened = true;
						}					
					}
				}
				return _database;
			}
		}

		static public string ConfigFileName
		{
			get
			{
				return _configFileName;
			}
			set
			{
				_configFileName = value;
			}
		}

		static public string DbAppRole
		{
			get
			{
				return _dbAppRole;
			}
			set
			{
				_dbAppRole = value;
			}
		}

		static public string DbAppRolePassword
		{
			get
			{
				return _dbAppRolePassword;
			}
			set
			{
				_dbAppRolePassword = value;
			}
		}

		static public string ApplicationName
		{
			get
			{
				return _applicationName;
			}
			set
			{
				_applicationName = value;
			}
		}


		static public bool LogonUser()		//vraca true ako je ulogirao korisnika, false ako je odustao od logiranja
		{
			string Login = "";
			BelveTro.Common.LoginForm login;
			do
			{
				login = new LoginForm();
				login.Text =  _applicationName + " - Prijava korisnika";
				// Prefills the name field: after a bad password it holds the name just typed,
				// otherwise the last kept value, which starts out empty.
				login.txtLogin.Text = Login;

				// Any result other than OK, such as closing the dialog, abandons login and returns
				// false.
				if(login.ShowDialog() != DialogResult.OK)
				{
					return false;
				}

				User.Logon(login.txtLogin.Text, login.txtPassword.Text);

				// Each failed status shows an error and the loop shows a fresh form; only UserOK
				// ends the loop, and the method then returns true.
				switch (User.Status)
				{
					case BelveTro.User.User.UserStatus.NoUser:
						MessageBox.Show("U sustavu ne postoji to korisničko ime.", "Pogreška u prijavi", MessageBoxButtons.OK, MessageBoxIcon.Error);
						break;
					case BelveTro.User.User.UserStatus.BadPassword:
						MessageBox.Show("Lozinka koju ste unijeli nije ispravna.  Pokušajte ponovo.", "Pogreška u prijavi", MessageBoxButtons.OK, MessageBoxIcon.Error);
						Login = login.txtLogin.Text;
						break;
					case BelveTro.User.User.UserStatus.UserOK:
						break;
				}

			} while(User.Status != BelveTro.User.User.UserStatus.UserOK);
			return true;
		}

		static private void SetAppRole(string AppName, string Password)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = Connection;
			cmd.CommandType = CommandType.StoredProcedure;
			// SQL Server's built-in procedure that activates an application role for this
			// connection's session, so later commands run with that role's permissions.
			cmd.CommandText = "sp_setapprole";
			cmd.Parameters.Add("@rolename", AppName);
			cmd.Parameters.Add("@password", Password);

			cmd.ExecuteNonQuery();

		}



		static private void OpenDatabase()
		{			
			if(_configFileName == "")
			{
				throw (new Exception("Kod context objekta, nije postavljen ConfigFileName"));
			}

			BelveTro.Common.ConfigManager config = new ConfigManager(_configFileName);

			// Any failure while reading the setting, opening the connection or setting the role is
			// rethrown as one connection error, with the original as the inner exception. The
			// trace handler is attached only on success.
			try
			{
				Connection.ConnectionString = (string)config.GetValue("database", typeof(string));
				Connection.Open();

				SetAppRole(_dbAppRole, _dbAppRolePassword);
			}

			catch(Exception e)
			{
				throw (new Exception("Ne mogu se spojiti na bazu podataka, ili baza podataka nije definirana", e));
			}

			Connection.StateChange += new StateChangeEventHandler(Connection_StateChange);
		}


		static public BelveTro.Common.IConfig MachineConfig
		{
			get
			{
				return _machineConfig;
			}
		}

		static public BelveTro.Common.IConfig UserConfig
		{
			get
			{
				// Builds a new UserConfig on every read, keyed to the current user's UserID.
				return new UserConfig(_database, User.UserID);
			}
		}

		static public BelveTro.Common.IConfig SystemConfig
		{
			get
			{
				// Created once and cached; reading it may open the shared connection.
				if(_systemConfig == null)
				{
					_systemConfig = new DbConfig(Connection);
				}

				return _systemConfig;
			}
		}


		static private void Connection_StateChange(object sender, StateChangeEventArgs e)
		{
			Trace.WriteLine(e.OriginalState.ToString() + "->" + e.CurrentState.ToString());
		}


		static public SqlConnection InitFromConnectionString(string ConnectionString, string DBAppRole, string DBAppPassword)
		{
			try
			{
				// Replaces the shared connection; SetAppRole and the handler line below reach it
				// through Connection, which returns _database whenever it is not null.
				_database = new System.Data.SqlClient.SqlConnection();
				_database.ConnectionString = ConnectionString;
				_database.Open();
				SetAppRole(DBAppRole, DBAppPassword);				
			}

			catch(Exception e)
			{
				Trace.Write("(InitFromConnectionString)Ne mogu se spojiti na bazu podataka, ili baza podataka nije definirana - ex:" + e.Message
							+ "\r\ninner:" + e.InnerException + "\r\n");
				Trace.Flush();
				// If the message contains "General network error", the exception is only traced,
				// and the method still attaches the handler and returns the connection in whatever
				// state it reached.
				if(e.Message.IndexOf("General network error") == -1)
				{
					throw (new Exception("(InitFromConnectionString)Ne mogu se spojiti na bazu podataka, ili baza podataka nije definirana", e));
				}
			}

			Connection.StateChange += new StateChangeEventHandler(Connection_StateChange);
			return _database;
		}

		static public SqlConnection InitFromConnectionStringWOappRole(string ConnectionString)
		{
			try
			{
				_database = new System.Data.SqlClient.SqlConnection();
				_database.ConnectionString = ConnectionString;
				_database.Open();
			}

			catch(Exception e)
			{
				Trace.Write("(InitFromConnectionString)Ne mogu se spojiti na bazu podataka, ili baza podataka nije definirana - ex:" + e.Message
					+ "\r\ninner:" + e.InnerException + "\r\n");
				Trace.Flush();
				if(e.Message.IndexOf("General network error") == -1)
				{
					throw (new Exception("(InitFromConnectionString)Ne mogu se spojiti na bazu podataka, ili baza podataka nije definirana", e));
				}
			}

			Connection.StateChange += new StateChangeEventHandler(Connection_StateChange);
			return _database;
		}
    
    }
}
