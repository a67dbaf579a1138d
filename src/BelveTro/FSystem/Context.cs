/*
 * Holds process-wide static state: one shared OleDbConnection, a few configured paths, and the
 * User and Authorization objects reached through Context.User. Two openers build Jet OLE DB
 * connection strings for older and newer Access files, and QuoteSQL and QuoteWithNullSQL turn text
 * into SQL string literals.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace BelveTro.FSystem
{
	public class Context
	{

		public Context()
		{
		}

		/// <summary>
		/// Every caller shares this one connection, and the openers create it only when it is still
		/// null.
		/// </summary>
		static OleDbConnection _Database=null;
		public static OleDbConnection FireOPS_Database
		{
			get
			{
				return _Database;
			}
			set
			{
				_Database=value;
			}
		}

		static string _BlocksExe=null;
		public static string BlocksExe
		{
			get
			{
				return _BlocksExe;
			}
			set
			{
				_BlocksExe=value;
			}
		}

		static string _BelveTro_Database=null;
		public static string BelveTro_Database
		{
			get
			{
				return _BelveTro_Database;
			}
			set
			{
				_BelveTro_Database=value;
			}
		}

		static string _PlayListExportPath=null;
		public static string PlayListExportPath
		{
			get
			{
				return _PlayListExportPath;
			}
			set
			{
				_PlayListExportPath=value;
			}
		}

		/// <summary>
		/// Both start as null and must be assigned before code such as clsCachedUser calls
		/// Context.User.
		/// </summary>
		public static BelveTro.User.clsUser User = null;
		public static BelveTro.User.clsAuthorization Authorization = null;

    
		public static void OpenAccess97Database(string DatabasePath)
		{    
			if(_Database==null)_Database=new OleDbConnection();

			//Otvorena baza se ne moze ponovo otvoriti
			if(_Database.State == ConnectionState.Open)
				throw new Exception("Jednom otvorena baza se ne moze otvoriti ponovo");
      
			string cstr="Provider=Microsoft.Jet.OLEDB.3.51;";
			cstr+="Password=\"\";";
			cstr+="User ID=admin;";
			cstr+="Data Source="; cstr+=DatabasePath; cstr+=";";
			// Share Deny None lets other processes open the same file while this connection is
			// open.
			cstr+="Mode=Share Deny None;";
			cstr+="Extended Properties=\"\";";
      

			_Database.ConnectionString=cstr;
      
			try
			{
				_Database.Open();
			}
			catch(Exception e)
			{
				// The original exception is kept only as message text, not as an inner exception.
				throw new Exception("Ne mogu otvoriti bazu "+DatabasePath+".\nOriginalna greska "+e.Message);
			}

		}//OpenAccess97database

	
		public static void OpenAccess2kDatabase(string DatabasePath)
		{  
			if(_Database==null)_Database=new OleDbConnection();

			//Otvorena baza se ne moze ponovo otvoriti
			if(_Database.State == ConnectionState.Open)
				throw new Exception("Jednom otvorena baza se ne moze otvoriti ponovo");
      
			string cstr="Provider=Microsoft.Jet.OLEDB.4.0;";
			cstr+="Password=\"\";";
			cstr+="User ID=admin;";
			cstr+="Data Source="; cstr+=DatabasePath; cstr+=";";
			cstr+="Mode=Share Deny None;";
			cstr+="Extended Properties=\"\";";
      

			_Database.ConnectionString=cstr;
      
			try
			{
				_Database.Open();
			}
			catch(Exception e)
			{
				throw new Exception("Ne mogu otvoriti bazu "+DatabasePath+".\nOriginalna greska: "+e.Message);
			}

		}//OpenAccess2kDatabase


		public static string QuoteSQL(string str)
		{
			// Doubling each quote escapes it inside a SQL literal, so it's becomes it''s.
			return str.Replace("'", "''");
		}

		public static string QuoteWithNullSQL(string str)
		{
			// Null gives the bare SQL null, and a'b gives 'a''b' with quotes around it.
			if(str == null)
				return "null";
			return "'"+QuoteSQL(str)+"'";
		}

	}//class Context
}//namespace BelveTro.FSystem
