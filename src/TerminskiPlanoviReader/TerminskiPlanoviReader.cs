/*
 * Appends one EMISIJE row for each slot returned by TerminskiPlanovi.GetData. It first loads a map
 * from sinopsis ID to its owner's name, so each row gets its editor without one query per slot.
 * The connection must already be open, and existing rows of ds are kept.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using ALTALOR;
using ALTALOR.DbAccess;

namespace TerminskiPlanoviReader
{
	/// <summary>
	/// Fills the calendar's EmisijeDS: every slot of the time plans, as DbAccess.TerminskiPlanovi
	/// expands them, with its programme list when one is made and the list's editor.
	/// </summary>
	public class TerminskiPlanoviReader
	{
		private OleDbConnection _connection;

		public TerminskiPlanoviReader(OleDbConnection connection)
		{
			_connection = connection;
		}

		public void ImportEmisija(EmisijeDS ds)
		{
			TerminiData termini = new TerminskiPlanovi(_connection).GetData();

			// Keys are boxed int SinopsisID values and values are the owner's Ime; a repeated ID
			// overwrites the earlier entry.
			Hashtable urednici = new Hashtable();
			OleDbCommand cmd = new OleDbCommand("SELECT SINOPSIS.SinopsisID, USERS.Ime FROM SINOPSIS INNER JOIN USERS ON SINOPSIS.VlasnikID = USERS.UserID", _connection);
			OleDbDataReader reader = cmd.ExecuteReader();
			while(reader.Read())
				urednici[Convert.ToInt32(reader["SinopsisID"])] = reader["Ime"].ToString();
			reader.Close();

			foreach(TerminiData.TerminiRow termin in termini.Termini.Rows)
			{
				EmisijeDS.EMISIJERow row = ds.EMISIJE.NewEMISIJERow();
				row.Pocetak = termin.StartTime;
				row.Zavrsetak = termin.StopTime;
				row.Naziv = termin.ImeEmisije;
				// A slot of type showNew has no programme list yet; any other type counts as
				// having one.
				row.SinopsisExist = termin.Type != "showNew";
				row.SongsInSinopsis = termin.BrojPjesamaSinopsisa;
				row.TimeOccupied = termin.ZauzetoVremena;
				row.SinopsisID = termin.SinopsisID;
				row.TermPlanStavkaID = termin.TermPlanStavkaID;
				row.EmisijaID = termin.EmisijaID;
				row.Urednik = (string)urednici[termin.SinopsisID];
				ds.EMISIJE.AddEMISIJERow(row);
			}
		}
	}
}
