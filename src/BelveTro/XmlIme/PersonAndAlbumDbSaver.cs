/*
 * Find-or-insert helpers for the OSOBE table, filled from a personType, and the ALBUMA table,
 * filled from an albumType, running on a connection and transaction the caller assigns. Each
 * helper looks for a row whose columns all equal the given fields and returns its ID; otherwise it
 * inserts the fields and returns the ID read back with GetLastID. AddStringValue writes each text
 * value to match the comparison that SQLFormatter.FormatEqNull emits for it.
 */
using System.Data.OleDb;
using BelveTro.Common;

namespace BelveTro.XmlIme
{
	public class PersonDbSaver : DbAccessBase
	{
		public PersonDbSaver()
		{}

		private static string AddStringValue(OleDbCommand comm, string value)
		{
			// When the comparison emitted for the value holds no "=", the literal from
			// FormatStringNull goes into the SQL text and no parameter is added. Otherwise a
			// positional "?" parameter carries the value.
			if (SQLFormatter.FormatEqNull(value).IndexOf("=") < 0)
				return SQLFormatter.FormatStringNull(value);
			comm.Parameters.Add("?", OleDbType.VarWChar).Value = value;
			return "?";
		}

		public int FindOrCreatePerson(personType person)
		{
			OleDbCommand comm;
			OleDbDataReader reader;
			int iID;

			ConnectionCheck();
			comm = new OleDbCommand();
			comm.Connection = _Connection;
			// OleDb parameters bind by position, and the concatenation runs left to right, so the
			// AddStringValue calls add parameters in the same order as their "?" marks: Ime,
			// Prezime, Dodatak.
			comm.CommandText = "SELECT * FROM OSOBE "
				+ "WHERE Ime" + 
				SQLFormatter.FormatEqNull(person.FirstName) + 
				AddStringValue(comm, person.FirstName) +
				" AND Prezime" + 
				SQLFormatter.FormatEqNull(person.LastName) + 
				AddStringValue(comm, person.LastName) +
				" AND Dodatak" + 
				SQLFormatter.FormatEqNull(person.Initials) +
				AddStringValue(comm, person.Initials);
			comm.Transaction = _trans;
			reader = comm.ExecuteReader();

			if (reader.Read())
			{
				iID = LoaderHelper.GetInt32Column(reader, "OsobaID");
				reader.Close();
				comm.Dispose();
			}
			else
			{
				reader.Close();
				comm.Dispose();
				comm.Transaction = _trans;
				comm.Connection = _Connection;

				// The lookup's parameters are dropped so only the three added for the INSERT bind
				// to its marks.
				comm.Parameters.Clear();
				comm.CommandText = "INSERT INTO OSOBE (Ime, Prezime, Dodatak) " +
					"VALUES (" + 
					AddStringValue(comm, person.FirstName) + ", " +
					AddStringValue(comm, person.LastName) + ", " +
					AddStringValue(comm, person.Initials) + 
					")";
				comm.ExecuteNonQuery();
				iID = GetLastID("OSOBE", "OsobaID");
			}

			return iID;
		}
	}

	public class AlbumDbSaver : DbAccessBase
	{
		public AlbumDbSaver()
		{}

		private static string AddStringValue(OleDbCommand comm, string value)
		{
			if (SQLFormatter.FormatEqNull(value).IndexOf("=") < 0)
				return SQLFormatter.FormatStringNull(value);
			comm.Parameters.Add("?", OleDbType.VarWChar).Value = value;
			return "?";
		}

		public int FindOrCreateAlbum(albumType album)
		{
			OleDbCommand comm;
			OleDbDataReader reader;
			int iID;

			ConnectionCheck();
			comm = new OleDbCommand();
			comm.Connection = _Connection;
			// Year is inlined as a number and always compared with "=", so a match needs all three
			// texts and Godina to agree.
			comm.CommandText = "SELECT AlbumID FROM ALBUMA "
				+ "WHERE Naziv" + 
				SQLFormatter.FormatEqNull(album.Title) + 
				AddStringValue(comm, album.Title) +
				" AND Producent" + 
				SQLFormatter.FormatEqNull(album.Producer) + 
				AddStringValue(comm, album.Producer) +
				" AND Izdavac" + 
				SQLFormatter.FormatEqNull(album.Publisher) +
				AddStringValue(comm, album.Publisher) +
				" AND Godina=" + album.Year.ToString();
			comm.Transaction = _trans;
			reader = comm.ExecuteReader();

			if (reader.Read())
			{
				iID = LoaderHelper.GetInt32Column(reader, "AlbumID");
				reader.Close();
				comm.Dispose();
			}
			else
			{
				reader.Close();
				comm.Dispose();
				comm.Transaction = _trans;
				comm.Connection = _Connection;

				// Cleared for the same reason as in FindOrCreatePerson: the INSERT's marks must
				// bind only to the values added here.
				comm.Parameters.Clear();
				comm.CommandText = "INSERT INTO ALBUMA (Naziv, Producent, Izdavac, Godina) " +
					"VALUES (" + 
					AddStringValue(comm, album.Title) + ", " +
					AddStringValue(comm, album.Producer) + ", " +
					AddStringValue(comm, album.Publisher) + ", " +
					album.Year.ToString() +
					")";
				comm.ExecuteNonQuery();
				iID = GetLastID("ALBUMA", "AlbumID");
			}

			return iID;
		}
	}
}
