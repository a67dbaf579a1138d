/*
 * Defines the in-memory song record, shaped for XmlSerializer, with its people, album, durations,
 * change-log entry and typed attributes, and the loaders that fill it from the database.
 * SongInfoDbLoader.LoadByID first reads the LIBRARY row and its category. It then reads the
 * optional LIBRARY_EX row, using PersonDbLoader and AlbumDbLoader for the IDs it holds, then each
 * attribute through LoadAttribute, and finally the newest CHANGES_LOG entry. Durations are held in
 * milliseconds and rebuilt from the seconds columns SongInfoDbSaver writes, so the two conversions
 * must stay inverse.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Xml.Serialization;
using BelveTro.Common;

namespace BelveTro.XmlIme
{
	/// <summary>
	/// A time span held as whole milliseconds in Duration.
	/// </summary>
	public class durationType
	{
		public durationType()
		{
		}

		public durationType(double sec)
		{
			// Seconds are truncated toward zero, so 2.9999 gives 2999 ms. Float arguments, as the
			// loader passes for the cues, also select this seconds overload.
			Duration = (int)(sec * 1000);
		}

		public durationType(int msec)
		{
			Duration = msec;
		}

		public double AsSeconds
		{
			get
			{
				// Dividing by 1000.0 keeps the fraction, so 1500 gives 1.5.
				return Duration / 1000.0;
			}
		}

		public int Duration;
	}

	public class personType
	{
		public personType()
		{
		}

		/// <summary>
		/// XmlAttribute writes ID as an attribute of the element rather than as a child element.
		/// </summary>
		[XmlAttribute]
		public int ID;
		public string FirstName;
		public string LastName;
		public string Initials;
	}

	public class logChangesEntryType
	{
		public logChangesEntryType() 
		{
		}

		[XmlAttribute]
		public int UserID;
		public string UserName;
		public DateTime DateTimeChanged;
		/// <summary>
		/// Stored by SongInfoDbSaver as a number from 0 to 3 and mapped back on load.
		/// </summary>
		public LogChangesEntryActionType ActionType;
	}

	public abstract class AttributeBase
	{
		protected AttributeBase()
		{
		}

		[XmlAttribute]
		public int ID;
		public string AttributeName;
		/// <summary>
		/// Each subclass returns its own fixed attributeType value.
		/// </summary>
		abstract public attributeType Type{ get;}
	}

	public class SimpleNumericAttribute : AttributeBase
	{
		public SimpleNumericAttribute()
		{
		}
		public int Value;
		override public attributeType Type
		{
			get
			{
				return attributeType.simpleNumeric;
			}
		}
	}

	public class SimpleTextAttribute : AttributeBase
	{
		public SimpleTextAttribute()
		{
		}
		public string Value;
		override public attributeType Type
		{
			get
			{
				return attributeType.simpleText;
			}
		}
	}
	public class ComplexTextAttribute : AttributeBase
	{
		public ComplexTextAttribute()
		{
			// Created empty so values can be added right away; each element is expected to be a
			// string, as the XmlArrayItem type and SaveAtributesToDb assume.
			Values = new ArrayList();
		}
		override public attributeType Type
		{
			get
			{
				return attributeType.complexText;
			}
		}
		[System.Xml.Serialization.XmlArrayItemAttribute(typeof(System.String))]
		public ArrayList Values;
	}

	public class albumType
	{
		public albumType()
		{
		}

		[XmlAttribute]
		public int ID;
		public string Title;
		public string Producer;
		public string Publisher;
		public int Year;
	}

	public class SongInfo
	{
		public SongInfo()
		{
			// Created empty so attributes can be added without a null check.
			AttributeValues = new ArrayList();
		}

		[XmlAttribute]
		public int ID;
		public string Title;
		public string Author;
		public string Category;
		public DateTime DateRecorded;
		public string Filename;
		public char Ending;
		public durationType LogicalStart;
		public durationType LogicalEnd;
		public durationType Length;
		public durationType ToVocals;
		public personType LyricsAuthor;
		public personType MusicAuthor;
		public personType Arranger;
		public albumType Album;
		/// <summary>
		/// Year and TrackNo live in LIBRARY_EX. TrackNo -1 is the value the saver treats as unset
		/// and the loader gives a NULL column.
		/// </summary>
		public int Year;
		public int TrackNo;
		public logChangesEntryType ChangeEntry;
		/// <summary>
		/// Listing the three concrete types lets XmlSerializer write and read the elements of the
		/// untyped ArrayList.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute(typeof(SimpleNumericAttribute))]
		[System.Xml.Serialization.XmlArrayItemAttribute(typeof(SimpleTextAttribute))]
		[System.Xml.Serialization.XmlArrayItemAttribute(typeof(ComplexTextAttribute))]
		public ArrayList AttributeValues;
	}

	public class PersonDbLoader : DbAccessBase
	{
		public PersonDbLoader()
		{}
	
		public personType LoadByID(int ID)
		{
			personType person;
			OleDbCommand comm;
			OleDbDataReader reader;

			ConnectionCheck();
			// ID 0 is what SongInfoDbSaver stores for no person, so it returns null without a
			// query; an ID with no row also gives null.
			if (ID == 0)
				return null;
			person = new personType();

			comm = new OleDbCommand("SELECT * FROM OSOBE WHERE OsobaID = " + ID.ToString(), _Connection);
			reader = comm.ExecuteReader();
			if (reader.Read() == false)
			{
				reader.Close();
				comm.Dispose();
				return null;
			}
			person.ID = ID;
			person.FirstName = LoaderHelper.GetStringColumn(reader, "Ime");
			person.LastName = LoaderHelper.GetStringColumn(reader, "Prezime");
			person.Initials = LoaderHelper.GetStringColumn(reader, "Dodatak");

			reader.Close();
			comm.Dispose();

			return person;
		}
	}

	public class AlbumDbLoader : DbAccessBase
	{
		public AlbumDbLoader()
		{}

		public albumType LoadByID(int ID)
		{
			albumType album;
			OleDbCommand comm;
			OleDbDataReader reader;

			ConnectionCheck();
			// Same rule as PersonDbLoader: 0 or an unknown ID gives null.
			if (ID == 0)
				return null;
			album = new albumType();

			comm = new OleDbCommand("SELECT * FROM ALBUMA WHERE AlbumID = " + ID.ToString(), _Connection);
			reader = comm.ExecuteReader();
			if (reader.Read() == false)
			{
				reader.Close();
				comm.Dispose();
				return null;
			}
			album.ID = ID;
			album.Title = LoaderHelper.GetStringColumn(reader, "Naziv");
			album.Producer = LoaderHelper.GetStringColumn(reader, "Producent");
			album.Publisher = LoaderHelper.GetStringColumn(reader, "Izdavac");
			// Godina is read as a 16-bit integer.
			album.Year = reader.GetInt16(reader.GetOrdinal("Godina"));

			reader.Close();
			comm.Dispose();

			return album;
		}
	}

	public class SongInfoDbLoader : DbAccessBase
	{
		public SongInfoDbLoader()
		{}

		/***
		 * Loads song info for ID
		 * */
		public SongInfo LoadByID(int ID)
		{
			SongInfo info = new SongInfo();
			OleDbCommand comm;
			OleDbDataReader reader;
			string strServerPath;
			string strDirectory;
			string strFileName;

			ConnectionCheck();
			// The LEFT JOIN keeps a song whose KategorijaID has no category row; Kategorija is
			// then read from a NULL column.
			comm = new OleDbCommand("SELECT LIBRARY.*, KATEGORIJA.Naziv AS Kategorija " +
				"FROM LIBRARY LEFT JOIN KATEGORIJA ON LIBRARY.KategorijaID = KATEGORIJA.KategorijaID " +
				"WHERE PjesmaID = " + ID.ToString(), _Connection);
			reader = comm.ExecuteReader();
			// An unknown ID throws instead of returning null.
			if (reader.Read() == false)
			{
				reader.Close();
				comm.Dispose();
				throw new Exception("No records - wrong ID or song deleted (Category=-1) (" + ID.ToString() + ")");
			}
			info.ID = ID;
			info.Title = LoaderHelper.GetStringColumn(reader, "Naziv");
			info.Author = LoaderHelper.GetStringColumn(reader, "Autor");
			info.Category = LoaderHelper.GetStringColumn(reader, "Kategorija");
			// This reverses the saver's arithmetic: Duzina 183, DuzinaMsec 456 and StartCue 5.0
			// give 183000 + 456 - 5000 = 178456 ms. The cast selects the milliseconds constructor.
			info.Length = new durationType((int)(reader.GetInt16(reader.GetOrdinal("Duzina"))*1000 +
				reader.GetInt16(reader.GetOrdinal("DuzinaMsec")) - reader.GetFloat(reader.GetOrdinal("StartCue"))*1000));
			info.DateRecorded = reader.GetDateTime(reader.GetOrdinal("Datum"));
			if (reader.IsDBNull(reader.GetOrdinal("ServerPath")) == false)
				strServerPath = reader.GetString(reader.GetOrdinal("ServerPath"));
			else
				strServerPath = "";
			if (reader.IsDBNull(reader.GetOrdinal("Directory")) == false)
				strDirectory = reader.GetString(reader.GetOrdinal("Directory"));
			else
				strDirectory = "";
			if (reader.IsDBNull(reader.GetOrdinal("FileName")) == false)
				strFileName = reader.GetString(reader.GetOrdinal("FileName"));
			else
				strFileName = "";
			// The stored parts are joined and checked on disk before the extension is stripped, so
			// Filename is empty when neither the .mp3 nor the .mp2 exists.
			info.Filename = FileNameManipulation.GetSongFileNameWithoutExtension(
				FileNameManipulation.GetFileNameFromFilenameInDB (strServerPath, strDirectory, strFileName));
			// ToVocals is Pocetak minus StartCue, in milliseconds: 12.5 and 5.0 give 7500.
			info.ToVocals = new durationType((int)((reader.GetDouble(reader.GetOrdinal("Pocetak")) -
				reader.GetFloat(reader.GetOrdinal("StartCue"))) * 1000));
			string strEnding = LoaderHelper.GetStringColumn(reader, "Zavrsetak");
			// An empty Zavrsetak becomes a space, not the 'C' the saver writes for a zero Ending.
			if (strEnding == "")
				info.Ending = (char)0x20;
			else
				info.Ending = strEnding[0];
			info.LogicalStart = new durationType(reader.GetFloat(reader.GetOrdinal("StartCue")));
			info.LogicalEnd = new durationType(reader.GetFloat(reader.GetOrdinal("EndCue")));
			// Same clamp as in SongInfoDbSaver, so after loading, Length plus LogicalStart never
			// exceeds LogicalEnd.
			if (info.Length.Duration + info.LogicalStart.Duration > info.LogicalEnd.Duration)
				info.Length.Duration = info.LogicalEnd.Duration-info.LogicalStart.Duration;

			reader.Close();
			comm.Dispose();

			// Now load additional info if any
			comm = new OleDbCommand("SELECT * FROM LIBRARY_EX WHERE PjesmaID = " + ID.ToString(), _Connection);
			reader = comm.ExecuteReader();
			// With no LIBRARY_EX row, the people and album stay null and Year and TrackNo keep 0.
			if (reader.Read())
			{
				PersonDbLoader loader = new PersonDbLoader();
				loader.DbConnection = _Connection;
				AlbumDbLoader loaderAl = new AlbumDbLoader();
				loaderAl.DbConnection = _Connection;
				int iAutorTekstaID, iAutorGlazbeID;
				int iAranzerID, iAlbumID;

				iAutorTekstaID = LoaderHelper.GetInt32Column(reader, "AutorTekstaID");
				iAutorGlazbeID = LoaderHelper.GetInt32Column(reader, "AutorGlazbeID");
				iAranzerID = LoaderHelper.GetInt32Column(reader, "AranzerID");
				iAlbumID = LoaderHelper.GetInt32Column(reader, "AlbumID");
				info.Year = reader.GetInt16(reader.GetOrdinal("Godina"));
				if (reader.IsDBNull(reader.GetOrdinal("TrackNo")) == false)
					info.TrackNo = reader.GetInt32(reader.GetOrdinal("TrackNo"));
				else
					info.TrackNo = -1;
				// The reader is closed before the nested loaders query the same connection.
				reader.Close();
				comm.Dispose();

				info.Album = loaderAl.LoadByID(iAlbumID);
				info.LyricsAuthor = loader.LoadByID(iAutorTekstaID);
				info.MusicAuthor = loader.LoadByID(iAutorGlazbeID);
				info.Arranger = loader.LoadByID(iAranzerID);
			}
			else
			{
				reader.Close();
				comm.Dispose();
			}

			// Collect all additional attributes
			comm = new OleDbCommand("SELECT DISTINCT PjesmaID, VALUES.AttributeID, Name " +
				"FROM [VALUES] INNER JOIN ATTRIBUTES ON VALUES.AttributeID  = ATTRIBUTES.AttributeID " +
				"WHERE PjesmaID = " + ID.ToString(), _Connection);
			reader = comm.ExecuteReader();
			// Keyed by Name, so two attribute IDs with the same name would make Add throw.
			// Hashtable order is not insertion order, so AttributeValues may come back in any
			// order.
			Hashtable hashAttributes = new Hashtable(10);
			while (reader.Read())
			{
				hashAttributes.Add(reader.GetString(reader.GetOrdinal("Name")), reader.GetInt32(reader.GetOrdinal("AttributeID")));
			}
			reader.Close();

			foreach (string strKey in hashAttributes.Keys)
				info.AttributeValues.Add(LoadAttribute(ID, (int)hashAttributes[strKey]));

			// The command is reused for the change-log query and disposed afterwards.
			LoadLogChangesEntry(comm, ref info);
			comm.Dispose();

			return info;
		}

		public AttributeBase LoadAttribute(int PjesmaID, int AttributeID)
		{
			OleDbCommand comm;
			OleDbDataReader reader;
			AttributeBase retAttrib = null;

			// The LEFT JOIN to BASE_VALUES turns EnumVal into its text, and a multi-valued
			// attribute yields one row per value.
			comm = new OleDbCommand("SELECT VALUES.PjesmaID,  " +
				"VALUES.AttributeID, VALUES.TextVal, VALUES.IntVal, ATTRIBUTES.Name,  " +
				"ATTRIBUTES.Fixed, ATTRIBUTES.Multiple, BASE_VALUES.TextVal,  " +
				"BASE_VALUES.IntVal, ATTRIBUTE_TYPE.AttrTypeID " +
				"FROM  " +
				"( ( ATTRIBUTE_TYPE RIGHT JOIN ATTRIBUTES ON  " +
				"ATTRIBUTE_TYPE.AttrTypeID = ATTRIBUTES.AttrTypeID )  " +
				"RIGHT JOIN [VALUES] ON ATTRIBUTES.AttributeID =  " +
				"VALUES.AttributeID ) LEFT JOIN BASE_VALUES ON  " +
				"( VALUES.EnumVal = BASE_VALUES.BaseValueID ) AND  " +
				"( VALUES.AttributeID = BASE_VALUES.AttributeID ) " +
				"WHERE  " +
				"PjesmaID = " + PjesmaID.ToString() +
				" AND VALUES.AttributeID = " + AttributeID.ToString(),
				_Connection);
			reader = comm.ExecuteReader();
			// No row for the song and attribute pair throws.
			if (reader.Read() == false)
					throw new Exception("Expected attribute for PjesmaID = " + PjesmaID.ToString()
						+ " and AttributeID = " + AttributeID.ToString());
			// Type 0 with neither Fixed nor Multiple becomes a SimpleNumericAttribute. Other types
			// with Fixed and not Multiple become a SimpleTextAttribute, and with both a
			// ComplexTextAttribute. Any other combination leaves retAttrib null and ends in the
			// exception below.
			if (reader.GetByte(reader.GetOrdinal("AttrTypeID")) == 0) // Numeric
			{
				if (reader.GetBoolean(reader.GetOrdinal("Fixed")) == false
					&& reader.GetBoolean(reader.GetOrdinal("Multiple")) == false)
				{
					SimpleNumericAttribute attrib = new SimpleNumericAttribute();
					attrib.AttributeName = reader.GetString(reader.GetOrdinal("Name"));
					attrib.Value = LoaderHelper.GetInt32Column(reader, "VALUES.IntVal");
					retAttrib = attrib;
				}
			}
			else
			{
				if (reader.GetBoolean(reader.GetOrdinal("Fixed")) == true
					&& reader.GetBoolean(reader.GetOrdinal("Multiple")) == false)
				{
					SimpleTextAttribute attrib = new SimpleTextAttribute();
					attrib.AttributeName = reader.GetString(reader.GetOrdinal("Name"));
					attrib.Value = LoaderHelper.GetStringColumn(reader, "BASE_VALUES.TextVal");
					retAttrib = attrib;
				}
				else
					if (reader.GetBoolean(reader.GetOrdinal("Fixed")) == true
					&& reader.GetBoolean(reader.GetOrdinal("Multiple")) == true)
				{
					ComplexTextAttribute attrib = new ComplexTextAttribute ();
					attrib.AttributeName = reader.GetString(reader.GetOrdinal("Name"));
					attrib.Values.Add(LoaderHelper.GetStringColumn(reader, "BASE_VALUES.TextVal"));
					// The first row's text is already added; the loop collects the rest.
					while (reader.Read())
						attrib.Values.Add(LoaderHelper.GetStringColumn(reader, "BASE_VALUES.TextVal"));
					retAttrib = attrib;
				}
			}
			reader.Close();
			comm.Dispose();

			if (retAttrib == null)
				throw new Exception("Unknown attribute type for PjesmaID = " + PjesmaID.ToString()
					+ " and AttributeID = " + AttributeID.ToString());

			// ID receives the AttributeID, not a [VALUES] row ID.
			retAttrib.ID = AttributeID;
			return retAttrib;
		}

		/***
		 * Loads last change entry of the song
		 * */
		private void LoadLogChangesEntry(OleDbCommand comm, ref SongInfo songInfo)
		{
			// Load all of the changes
			comm.CommandText = 
				"SELECT CHANGES_LOG.UserID, CHANGES_LOG.DateTimeChanged, CHANGES_LOG.ActionType, USERS.Ime " +
				"FROM CHANGES_LOG LEFT JOIN USERS ON ( USERS.UserID = CHANGES_LOG.UserID ) " +
				"WHERE CHANGES_LOG.SongID = " + songInfo.ID.ToString() + " " +
				"ORDER BY CHANGES_LOG.DateTimeChanged DESC";
			// Rows come newest first and only the first is read, so ChangeEntry gets the latest
			// entry, or stays as it was when the song has none.
			OleDbDataReader reader = comm.ExecuteReader();
			if (reader.Read())
			{
				// Last edit
				if (songInfo.ChangeEntry == null)
					songInfo.ChangeEntry = new logChangesEntryType();
				// Ordinals follow the SELECT list: 0 UserID, 1 DateTimeChanged, 2 ActionType, 3
				// USERS.Ime, which is NULL when no user row matches.
				songInfo.ChangeEntry.UserID = reader.GetInt32(0);
				// Can be NULL
				if (reader.IsDBNull(3))
					songInfo.ChangeEntry.UserName = "";
				else
					songInfo.ChangeEntry.UserName = reader.GetString(3);
				songInfo.ChangeEntry.DateTimeChanged = reader.GetDateTime(1);
				// Reverses the codes SaveLogChangesEntry writes; an unknown code reads as Details.
				switch (reader.GetByte(2))
				{
					case 0: // Details
						songInfo.ChangeEntry.ActionType = LogChangesEntryActionType.Details;
						break;
					case 1: // Initial
						songInfo.ChangeEntry.ActionType = LogChangesEntryActionType.Initial;
						break;
					case 2: // Markers
						songInfo.ChangeEntry.ActionType = LogChangesEntryActionType.Markers;
						break;
					case 3: // Scan
						songInfo.ChangeEntry.ActionType = LogChangesEntryActionType.Scan;
						break;
					default:
						songInfo.ChangeEntry.ActionType = LogChangesEntryActionType.Details;
						break;
				}
			}
			reader.Close();
		}
	}
}
