using System;
using System.Data.OleDb;
using BelveTro.Common;

namespace ALTALOR.SongErrorReporting
{
	/// <summary>
	/// Data access of SongErrorsForm: the stored log folder, the song shown beside each error and
	/// the adapter whose select text the form sets before each fill.
	/// </summary>
	public class SongErrorsDataAccess
	{
		private OleDbConnection _connection;
		private OleDbDataAdapter _songErrors;

		public SongErrorsDataAccess(OleDbConnection connection)
		{
			_connection = connection;
			_songErrors = new OleDbDataAdapter(new OleDbCommand("", connection));
		}

		public OleDbDataAdapter SongErrors
		{
			get
			{
				return _songErrors;
			}
		}

		/// <summary>
		/// The folder SongErrorsForm saved under "LogDirectory"; empty when none was saved yet.
		/// </summary>
		public string GetLogDirectory()
		{
			DbConfigJet dc = new DbConfigJet(_connection);
			object logDirectory = dc.GetValue("LogDirectory", typeof(string));
			if (logDirectory == null)
				return "";
			return (string)logDirectory;
		}

		/// <summary>
		/// "Autor - Naziv" of the song, or an empty string when the ID is not in LIBRARY (an error
		/// whose path matched no song is stored with SongID -1).
		/// </summary>
		public string GetSongByID(int songID)
		{
			OleDbCommand cmd = new OleDbCommand("SELECT Autor, Naziv FROM LIBRARY WHERE PjesmaID = ?", _connection);
			cmd.Parameters.AddWithValue("@PjesmaID", songID);
			OleDbDataReader dr = cmd.ExecuteReader();
			string song = "";
			if (dr.Read())
				song = LoaderHelper.GetStringColumn(dr, "Autor") + " - " + LoaderHelper.GetStringColumn(dr, "Naziv");
			dr.Close();
			cmd.Dispose();
			return song;
		}
	}
}
