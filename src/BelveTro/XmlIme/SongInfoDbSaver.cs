/*
 * Writes a SongInfo into the LIBRARY, LIBRARY_EX, [VALUES], BASE_VALUES, KATEGORIJA and
 * CHANGES_LOG tables, as a new song (Save) or over an existing one (Update); Delete removes a
 * song's rows. Save and Update resolve the category, clamp the length to the cues and write the
 * LIBRARY row with positional parameters. They then replace the attribute rows, insert or update
 * the extra row through PersonDbSaver and AlbumDbSaver, and add change-log entries. The _songID
 * field set at the start is what the helper writers insert as PjesmaID. Unless the caller supplies
 * an outer transaction, Save and Update each open their own and commit or roll it back.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.Data;

namespace BelveTro.XmlIme
{
    public class SongInfoDbSaver : BelveTro.Common.DbAccessBase
    {
        /// <summary>
        /// When true, an unknown category is inserted; when false, it makes Save and Update throw
        /// NoCategoryException.
        /// </summary>
        private bool _createCategory;
        /// <summary>
        /// Set by Save or Update before the helper writers run; they use it, through SongID, as the
        /// PjesmaID of every row they add.
        /// </summary>
        private int _songID;
        /// <summary>
        /// _UserID and _UserName are written onto the second, Scan, change-log entry that Save
        /// adds.
        /// </summary>
        private int _UserID;
        private string _UserName;

        public int SongID
        {
            get { return _songID; }
        }

        public SongInfoDbSaver(bool createCategory, int userID, string UserName)
            : base()
        {
            _createCategory = createCategory;
            _UserID = userID;
            _UserName = UserName;
        }

        public void Delete(int SongID)
        {
            // Delete has no transaction of its own and runs under whatever _trans holds.
            ConnectionCheck();

            // Dependent [VALUES] and LIBRARY_EX rows go first, then the LIBRARY row, so no child
            // rows are left pointing at a removed song.
            OleDbCommand comm = new OleDbCommand("DELETE * FROM [VALUES] WHERE PjesmaID=" + SongID.ToString(), _Connection, _trans);
            comm.ExecuteNonQuery();
            comm.CommandText = "DELETE * FROM LIBRARY_EX WHERE PjesmaID=" + SongID.ToString();
            comm.ExecuteNonQuery();
            comm.CommandText = "DELETE * FROM LIBRARY WHERE PjesmaID=" + SongID.ToString();
            comm.ExecuteNonQuery();
            comm.Dispose();
        }

        public void Update(SongInfo songInfo)
        {
            ConnectionCheck();

            // SongID must hold this value before SaveAtributesToDb and SaveToLibraryEx run, since
            // they insert with it.
            _songID = songInfo.ID;
            // Existence is tested by rebuilding the stored path and checking the disk, so a row
            // whose audio file is gone also counts as missing.
            if (FileNameManipulation.GetFileNameFromSongID(songInfo.ID, _Connection) == "")
            {
                throw new SongInfoNotExistsException("ID pjesme " + songInfo.ID.ToString() + " ne postoji u bazi");
            }

            // With an outer transaction the caller owns begin, commit and rollback; here the
            // method only joins it.
            if (!_outerTransaction)
            {
                _trans = _Connection.BeginTransaction();
            }
            OleDbCommand comm = new OleDbCommand();
            comm.Connection = _Connection;
            comm.Transaction = _trans;
            try
            {
                char ending;
                int kategorijaID;

                if (!_createCategory)
                {
                    // Without _createCategory, a missing category throws NoCategoryException
                    // before any LIBRARY write, and the catch below rolls back a transaction this
                    // method began.
                    kategorijaID = FindCategory(songInfo.Category);
                }
                else
                {
                    kategorijaID = FindOrCreateCategory(songInfo.Category);
                }

                // A zero Ending char is stored as 'C'.
                if (songInfo.Ending == 0)
                    ending = 'C';
                else
                    ending = songInfo.Ending;

                // Clamp example: Length 180000 ms, LogicalStart 5000 and LogicalEnd 183000 sum to
                // 185000, which exceeds 183000, so Length becomes 178000. The change is written
                // back into the caller's SongInfo.
                if (songInfo.Length.Duration + songInfo.LogicalStart.Duration > songInfo.LogicalEnd.Duration)
                {
                    // ako je ovako dogodi se problem s costima
                    songInfo.Length.Duration = songInfo.LogicalEnd.Duration - songInfo.LogicalStart.Duration;
                }

                // Duzina holds whole seconds and DuzinaMsec the remainder of Length plus
                // LogicalStart: 178456 + 5000 = 183456 ms gives 183 and 456. Pocetak is ToVocals
                // plus LogicalStart, and StartCue and EndCue are the cues, all in seconds.
                comm.CommandText =
                "UPDATE LIBRARY SET " +
                    "Naziv = ?" +
                    ", Autor = ?" +
                    ", KategorijaID = " + kategorijaID.ToString() +
                    ", Duzina = " + ((songInfo.Length.Duration + songInfo.LogicalStart.Duration)/1000).ToString() +
                    ", Datum = " + BelveTro.Common.SQLFormatter.FormatDateTime(songInfo.DateRecorded) +
                    ", ServerPath = ?" +
                    ", Directory = ?" +
                    ", FileName = ?" +
                    ", Pocetak = " + BelveTro.Common.SQLFormatter.FormatDouble(songInfo.ToVocals.AsSeconds + songInfo.LogicalStart.AsSeconds) +
                    ", Zavrsetak = ?" +
                    ", StartCue = " + BelveTro.Common.SQLFormatter.FormatDouble(songInfo.LogicalStart.AsSeconds) +
                    ", EndCue = " + BelveTro.Common.SQLFormatter.FormatDouble(songInfo.LogicalEnd.AsSeconds) +

                    ", DuzinaMsec = " + ((songInfo.Length.Duration + songInfo.LogicalStart.Duration) % 1000).ToString() +
                " WHERE pjesmaID = " + songInfo.ID.ToString();
                // The six values must be added in the order of the "?" marks: Naziv, Autor,
                // ServerPath, Directory, FileName, Zavrsetak.
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("?", DbString(songInfo.Title));
                comm.Parameters.AddWithValue("?", DbString(songInfo.Author));
                // For "C:\Music\Pop\song.mp3" this stores ServerPath "C:", Directory "Music\Pop"
                // and FileName "song".
                comm.Parameters.AddWithValue("?", DbString(GetServer(songInfo.Filename)));
                comm.Parameters.AddWithValue("?", DbString(GetDirectory(songInfo.Filename)));
                comm.Parameters.AddWithValue("?", DbString(FileNameManipulation.GetSongFileNameWithoutExtensionAndPath(songInfo.Filename)));
                comm.Parameters.AddWithValue("?", ending.ToString());
                comm.ExecuteNonQuery();
                // Cleared so the helper writers, which reuse this command, start with no leftover
                // parameters.
                comm.Parameters.Clear();

                SaveAtributesToDb(songInfo, comm);
                SaveToLibraryEx(songInfo, comm);

                // Update logs only when the caller supplied a change entry; Save always logs.
                if (songInfo.ChangeEntry != null)
                {
                    SaveLogChangesEntry(songInfo, comm);
                }
                if (!_outerTransaction)
                {
                    // The commit comes only after every table is written, so a failure in any
                    // helper also undoes the LIBRARY change when the transaction is this method's
                    // own.
                    _trans.Commit();
                }
            }
            catch (Exception e)
            {
                // Rollback happens only for a transaction this method began; an outer one is left
                // to the caller, and the exception is passed on either way.
                if (!_outerTransaction)
                {
                    _trans.Rollback();
                }
                throw e;
            }
            finally
            {
                comm.Dispose();
            }
        }

        public void Save(SongInfo songInfo)
        {
            ConnectionCheck();

            // Duplicate check by path: any LIBRARY row matching the file name blocks the insert
            // with SongInfoExistsException.
            _songID = FileNameManipulation.FindSongInDB(songInfo.Filename, _Connection);
            if (_songID != -1)
            {
                throw new SongInfoExistsException("Pjesma postoji pod tim filename-om (" + songInfo.Filename + ")");
            }

            if (!_outerTransaction)
            {
                _trans = _Connection.BeginTransaction();
            }
            OleDbCommand comm = new OleDbCommand();
            comm.Connection = _Connection;
            comm.Transaction = _trans;
            try
            {
                char ending;
                int kategorijaID;
                int length;
                
                if (!_createCategory)
                {
                    kategorijaID = FindCategory(songInfo.Category);
                }
                else
                {
                    kategorijaID = FindOrCreateCategory(songInfo.Category);
                }

                // The new ID is one above the highest PjesmaID, read inside the transaction, or 1
                // when LIBRARY is empty. It is also written back into songInfo.ID.
                _songID = GetMaxSongID() + 1;
                songInfo.ID = _songID;

                if (songInfo.Ending == 0)
                    ending = 'C';
                else
                    ending = songInfo.Ending;

                if (songInfo.Length.Duration + songInfo.LogicalStart.Duration > songInfo.LogicalEnd.Duration)
                {
                    // dogada se kad je media player duzinu uzeo za 1 sec manju, a markeri
                    // stavljeni oko 15 sec od kraja i netko stavi zavrsni na dopusteni maximum
                    // onda se dogodi da je zbroj duzine i pozicije pocetnog cue-a manji od pozicije
                    // krajnjeg cue-a, sto uzrokuje probleme s costima
                    songInfo.Length.Duration = songInfo.LogicalEnd.Duration - songInfo.LogicalStart.Duration;
                }

                // length is the same sum that gives Duzina, and length % 1000 fills DuzinaMsec.
                length = (songInfo.Length.Duration + songInfo.LogicalStart.Duration);

                comm.CommandText =
                    "INSERT INTO LIBRARY " +
                        "( PjesmaID, Naziv, Autor, KategorijaID, Duzina, Datum, ServerPath, Directory, FileName, Pocetak, Zavrsetak, " +
                                "StartCue, EndCue, DuzinaMsec ) " +
                    "VALUES ( " +
                        SongID.ToString() + ", " +
                        "?, " +
                        "?, " +
                        kategorijaID.ToString() + ", " +
                        ((songInfo.Length.Duration + songInfo.LogicalStart.Duration)/1000).ToString() + ", " +
                        BelveTro.Common.SQLFormatter.FormatDateTime(songInfo.DateRecorded) +", " +
                        "?, " +
                        "?, " +
                        "?, " +
                        BelveTro.Common.SQLFormatter.FormatDouble(songInfo.ToVocals.AsSeconds + songInfo.LogicalStart.AsSeconds)  + ", " +
                        "?, " +
                        BelveTro.Common.SQLFormatter.FormatDouble(songInfo.LogicalStart.AsSeconds) + ", " +
                        BelveTro.Common.SQLFormatter.FormatDouble(songInfo.LogicalEnd.AsSeconds) + ", " +
                        (length%1000).ToString() + " )";
                // PjesmaID, KategorijaID and the numbers are inlined; the six parameters bind to
                // the marks in column order, as in Update.
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("?", DbString(songInfo.Title));
                comm.Parameters.AddWithValue("?", DbString(songInfo.Author));
                comm.Parameters.AddWithValue("?", DbString(GetServer(songInfo.Filename)));
                comm.Parameters.AddWithValue("?", DbString(GetDirectory(songInfo.Filename)));
                comm.Parameters.AddWithValue("?", DbString(FileNameManipulation.GetSongFileNameWithoutExtensionAndPath(songInfo.Filename)));
                comm.Parameters.AddWithValue("?", ending.ToString());

                comm.ExecuteNonQuery();
                comm.Parameters.Clear();

                SaveAtributesToDb(songInfo, comm);
                SaveToLibraryEx(songInfo, comm);

                // A newly created entry has UserID 0, a null UserName and a default
                // DateTimeChanged. Both entries share that DateTimeChanged: an Initial one for the
                // user already in ChangeEntry, then a Scan one for this saver's user.
                if (songInfo.ChangeEntry == null)
                {
                    songInfo.ChangeEntry = new logChangesEntryType();
                }
                songInfo.ChangeEntry.ActionType = LogChangesEntryActionType.Initial;
                SaveLogChangesEntry(songInfo, comm);
                // ChangeEntry still holds the Scan values after Save returns.
                songInfo.ChangeEntry.ActionType = LogChangesEntryActionType.Scan;
                songInfo.ChangeEntry.UserID = _UserID;
                songInfo.ChangeEntry.UserName = _UserName;
                SaveLogChangesEntry(songInfo, comm);
                
                if (!_outerTransaction)
                {
                    _trans.Commit();
                }
            }
            catch (Exception e)
            {
                if (!_outerTransaction)
                {
                    _trans.Rollback();
                }
                throw e;
            }
            finally
            {
                comm.Dispose();
            }
        }

        private static object DbString(string value)
        {
            // A null string becomes DBNull.Value, so the parameter writes SQL NULL.
            return (object)value ?? DBNull.Value;
        }

        private void SaveAtributesToDb(SongInfo songInfo, OleDbCommand comm)
        {
            // All existing attribute rows of the song are deleted first, so the stored set becomes
            // exactly songInfo.AttributeValues.
            comm.CommandText = "DELETE FROM [VALUES] WHERE pjesmaID = " + songInfo.ID.ToString();
            comm.ExecuteNonQuery();
            foreach (AttributeBase a in songInfo.AttributeValues)
            {
                // The exact type comparison means a subclass of these three types falls through to
                // the exception.
                if (a.GetType() == typeof(ComplexTextAttribute))
                {
                    // Unknown attribute names throw NoAttributeException; attributes are never
                    // created here, only their text values in BASE_VALUES.
                    int attributeID = FindAttribute(a.AttributeName);
                    foreach (string s in ((ComplexTextAttribute)a).Values)
                    {
                        // Each string of a complex attribute gets its own [VALUES] row with the
                        // same AttributeID, holding the BASE_VALUES ID in EnumVal.
                        int ValueID = FindOrCreateBaseValue(attributeID, s);
                        comm.CommandText = "INSERT INTO [VALUES] ( PjesmaID, AttributeID, EnumVal ) VALUES ( " +
                                    SongID + ", " + attributeID.ToString() +
                                    ", " + ValueID.ToString() +  " ) ";
                        comm.ExecuteNonQuery();
                    }
                }
                else if (a.GetType() == typeof(SimpleTextAttribute))
                {
                    int attributeID = FindAttribute(a.AttributeName);
                    int ValueID = FindOrCreateBaseValue(attributeID, ((SimpleTextAttribute)a).Value);
                    comm.CommandText = "INSERT INTO [VALUES] ( PjesmaID, AttributeID, EnumVal ) VALUES ( " +
                                SongID + ", " + attributeID.ToString() +
                                ", " + ValueID.ToString() +  " ) ";
                    comm.ExecuteNonQuery();
                }
                else if (a.GetType() == typeof(SimpleNumericAttribute))
                {
                    // Numeric values go straight into IntVal, with no BASE_VALUES row.
                    int attributeID = FindAttribute(a.AttributeName);
                    comm.CommandText = "INSERT INTO [VALUES] ( PjesmaID, AttributeID, IntVal ) VALUES ( " +
                                SongID + ", " + attributeID.ToString() +
                                ", " + ((SimpleNumericAttribute)a).Value.ToString() + " ) ";
                    comm.ExecuteNonQuery();
                }
                else
                {
                    // HORROR - there is no type
                    throw new Exception("Nepostojeci tip atributa!");
                }
            }
        }

        private void SaveToLibraryEx(SongInfo songInfo, OleDbCommand comm)
        {
            OleDbDataReader reader;

            // Zero stands for a missing person or album; PersonDbLoader and AlbumDbLoader turn it
            // back into null.
            int LyricsAuthorID = 0;
            int MusicAuthorID = 0;
            int ArrangerID = 0;
            int AlbumID = 0;
            // The extra row is touched only when some extra field is set. A default SongInfo has
            // TrackNo 0, not -1, so it passes this test. When nothing is set, an existing
            // LIBRARY_EX row is left unchanged.
            if (songInfo.Album != null || songInfo.LyricsAuthor != null || songInfo.MusicAuthor != null ||
                songInfo.Arranger != null || songInfo.Year != 0 || songInfo.TrackNo != -1)
            {
                // Both savers get this connection and transaction, so the people and album they
                // insert commit or roll back with the song.
                PersonDbSaver pds = new PersonDbSaver();
                pds.DbConnection = _Connection;
                pds.Transaction = _trans;
                AlbumDbSaver ads = new AlbumDbSaver();
                ads.DbConnection = _Connection;
                ads.Transaction = _trans;
                if (songInfo.LyricsAuthor != null)
                {
                    LyricsAuthorID = pds.FindOrCreatePerson(songInfo.LyricsAuthor);
                }
                if (songInfo.MusicAuthor != null)
                {
                    MusicAuthorID = pds.FindOrCreatePerson(songInfo.MusicAuthor);
                }
                if (songInfo.Arranger != null)
                {
                    ArrangerID = pds.FindOrCreatePerson(songInfo.Arranger);
                }
                if (songInfo.Album != null)
                {
                    AlbumID = ads.FindOrCreateAlbum(songInfo.Album);
                }

                // An existing row is updated; otherwise one is inserted with the same columns.
                comm.CommandText = "SELECT PjesmaID FROM LIBRARY_EX WHERE PjesmaID = " + songInfo.ID;
                reader = comm.ExecuteReader();
                if (reader.Read()) //pjesma postoji
                {
                    // The reader is closed before the same command is reused for the write.
                    reader.Close();

                    comm.CommandText =
                        "UPDATE LIBRARY_EX SET " +
                            "PjesmaID = " + SongID.ToString() +
                            ", AutorTekstaID = " + LyricsAuthorID.ToString() +
                            ", AutorGlazbeID = " + MusicAuthorID.ToString() +
                            ", AranzerID = " + ArrangerID.ToString() +
                            ", AlbumID = " + AlbumID.ToString() +
                            ", Godina = " + songInfo.Year.ToString() + 
                            ", TrackNo = " + songInfo.TrackNo.ToString() +
                        " WHERE PjesmaID = " + songInfo.ID +
                        "";
                }
                else //pjesma ne postoji
                {
                    reader.Close();

                    comm.CommandText =
                    "INSERT INTO LIBRARY_EX ( " +
                        "PjesmaID, AutorTekstaID, AutorGlazbeID, AranzerID, AlbumID, Godina, TrackNo " +
                    ")  VALUES ( " + 
                        SongID.ToString() + ", " +
                        LyricsAuthorID.ToString() + ", " +
                        MusicAuthorID.ToString() + ", " +
                        ArrangerID.ToString() + ", " +
                        AlbumID.ToString() + ", " +
                        songInfo.Year.ToString() + ", " +
                        songInfo.TrackNo.ToString() +
                    " ) ";
                }
                // One statement runs for either branch; the IDs, Year and TrackNo are inlined as
                // numbers.
                comm.ExecuteNonQuery();
            }
        }

        private void SaveLogChangesEntry(SongInfo songInfo, OleDbCommand comm)
        {
            string LogEntry;
            OleDbDataReader LogDataReader;
            bool UserError = false;

            // An entry is written only when a USERS row with this UserID exists and its Ime equals
            // ChangeEntry.UserName, or Ime is NULL and the name is empty. For example, stored Ime
            // "editor" with UserName "editor" is logged, but with "other" it is not.
            comm.CommandText = "SELECT UserID, Ime FROM USERS WHERE UserID = " + songInfo.ChangeEntry.UserID.ToString();
            LogDataReader = comm.ExecuteReader();
            if (LogDataReader.Read())
            {
                if (!LogDataReader.IsDBNull(1))
                {
                    if (LogDataReader.GetString(1) == songInfo.ChangeEntry.UserName)
                    {
                        UserError = true;
                    }
                }
                else
                {
                    if (songInfo.ChangeEntry.UserName == "")
                    {
                        UserError = true;
                    }
                }
            }
            LogDataReader.Close();

            // When UserError is false, nothing is logged and no exception is raised.
            if (!UserError)
            {
                return;
            }

            // SongID in the log is songInfo.ID, and DateTimeChanged is whatever the entry already
            // holds.
            LogEntry =
                    "INSERT INTO CHANGES_LOG " +
                        "( UserID, SongID, DateTimeChanged, ActionType )  " +
                    "VALUES ( " +
                        songInfo.ChangeEntry.UserID.ToString() + ", " +
                        songInfo.ID + ", " +
                        BelveTro.Common.SQLFormatter.FormatDateTime(songInfo.ChangeEntry.DateTimeChanged) + ", ";

            // ActionType codes: Details 0, Initial 1, Markers 2, Scan 3, anything else 0.
            // LoadLogChangesEntry maps them back the same way.
            switch (songInfo.ChangeEntry.ActionType)
            {
                case LogChangesEntryActionType.Details:
                    LogEntry += "0 )";
                    break;
                case LogChangesEntryActionType.Initial:
                    LogEntry += "1 )";
                    break;
                case LogChangesEntryActionType.Markers:
                    LogEntry += "2 )";
                    break;
                case LogChangesEntryActionType.Scan:
                    LogEntry += "3 )";
                    break;
                default:
                    LogEntry += "0 )";
                    break;
            }

            comm.CommandText = LogEntry;
            comm.ExecuteNonQuery();
        }

        private int FindCategory(string Category)
        {
            OleDbCommand comm =
                new OleDbCommand("SELECT * FROM KATEGORIJA WHERE Naziv=?", _Connection);
            // A null category is looked up as an empty name; if names repeat, only the first row
            // read is used.
            comm.Parameters.AddWithValue("?", (object)Category ?? "");
            comm.Transaction = _trans;
            OleDbDataReader reader = comm.ExecuteReader();
            if (reader.Read())
            {
                int result = BelveTro.Common.LoaderHelper.GetInt32Column(reader, "KategorijaID");
                reader.Close();
                comm.Dispose();
                return result;
            }
            else
            {
                reader.Close();
                comm.Dispose();
                throw new NoCategoryException("Ne postoji kategorija s imenom \"" + Category + "\"", Category);
            }
        }
        
        private int FindOrCreateCategory(string Category)
        {
            int result;
            try
            {
                // FindCategory's exception is the signal to insert; every other exception
                // propagates.
                result = FindCategory(Category);
            }
            catch (NoCategoryException)
            {
                // New category IDs are one above the highest KategorijaID, so the first one in an
                // empty table is 1; the insert runs inside the current transaction.
                result = GetMaxCategoryID() + 1;
                OleDbCommand comm =
                    new OleDbCommand("INSERT INTO KATEGORIJA (KategorijaID, Naziv) VALUES (" +
                        result.ToString() + ", ?)", _Connection, _trans);
                comm.Parameters.AddWithValue("?", (object)Category ?? "");
                comm.ExecuteNonQuery();
            }
            return result;
        }

        private int GetMaxID(string table, string column)
        {
            // Only the largest value is read, and an empty table yields 0. table and column are
            // the fixed names passed by GetMaxSongID and GetMaxCategoryID.
            OleDbCommand comm =
                new OleDbCommand("SELECT TOP 1 " + column + " FROM " + table + " ORDER BY " + column + " DESC", _Connection);
            comm.Transaction = _trans;
            OleDbDataReader reader = comm.ExecuteReader();
            int result;
            
            if (reader.Read())
            {
                result = BelveTro.Common.LoaderHelper.GetInt32Column(reader, column);
            }
            else
            {
                result = 0;
            }
            reader.Close();
            comm.Dispose();
            return result;
        }

        private int GetMaxSongID()
        {
            return GetMaxID("LIBRARY", "PjesmaID");
        }
        
        private int GetMaxCategoryID()
        {
            return GetMaxID("KATEGORIJA", "KategorijaID");
        }

        private string GetDirectory(string fileName)
        {
            // "C:\Music\Pop\song.mp3" gives "Music\Pop"; "\\srv\share\a\b\song.mp3" drops the
            // "\\srv\share" root and its separator to give "a\b".
            string name = System.IO.Path.GetDirectoryName(fileName);

            if (name.Substring(0, 2) == @"\\")
            {
                // A file directly in the share, such as "\\srv\share\song.mp3", has a directory no
                // longer than the root and yields "".
                if (System.IO.Path.GetPathRoot(fileName).Length + 1 > name.Length)
                {
                    name = "";
                }
                else
                {
                    name = name.Substring(System.IO.Path.GetPathRoot(fileName).Length + 1);
                }
            }

            // Drive-letter and slash-rooted directories lose their root, as "C:\" is removed from
            // "C:\Music\Pop".
            if ((name.Length > 2 && name.Substring(1, 2) == @":\") || name.StartsWith("/"))
            {
                name = name.Substring(System.IO.Path.GetPathRoot(fileName).Length);
            }

            return name;
        }

        private string GetServer(string fileName)
        {
            // The loop strips every trailing slash and backslash from the root, so "C:\" gives
            // "C:", and a relative path, whose root is empty, gives "".
            string name = System.IO.Path.GetPathRoot(fileName);

            while (name.EndsWith(@"\") || name.EndsWith("/"))
            {
                name = name.Substring(0, name.Length - 1);
            }
            
            return name;
        }

        private int FindAttribute(string AttributeName)
        {
            OleDbCommand comm =
                new OleDbCommand("SELECT AttributeID, Name FROM ATTRIBUTES WHERE Name=?", _Connection);
            // Unknown names throw NoAttributeException rather than creating the attribute.
            comm.Parameters.AddWithValue("?", DbString(AttributeName));
            comm.Transaction = _trans;
            OleDbDataReader reader = comm.ExecuteReader();
            if (reader.Read())
            {
                int result = BelveTro.Common.LoaderHelper.GetInt32Column(reader, "AttributeID");
                reader.Close();
                comm.Dispose();
                return result;
            }
            else
            {
                reader.Close();
                comm.Dispose();
                throw new NoAttributeException("Ne postoji atribut s nazivom \"" + AttributeName + "\"", AttributeName);
            }
        }

        private int FindOrCreateBaseValue(int AttributeID, string BaseValue)
        {
            // Text values are shared per attribute: the same TextVal under the same AttributeID
            // reuses one BaseValueID.
            OleDbCommand comm = new OleDbCommand("SELECT AttributeID, TextVal, BaseValueID FROM BASE_VALUES WHERE " + "TextVal = ? AND AttributeID = " + AttributeID.ToString(), _Connection);
            comm.Parameters.AddWithValue("?", DbString(BaseValue));
            comm.Transaction = _trans;
            OleDbDataReader reader = comm.ExecuteReader();
            if (reader.Read())
            {
                int result = BelveTro.Common.LoaderHelper.GetInt32Column(reader, "BaseValueID");
                reader.Close();
                comm.Dispose();
                return result;
            }
            else
            {
                reader.Close();
                comm.Dispose();
                comm.Transaction = _trans;
                comm.Connection = _Connection;
                // The insert leaves out BaseValueID, and the new value is read back with
                // GetLastID.
                comm.CommandText = "INSERT INTO BASE_VALUES ( AttributeID, TextVal )  VALUES ( " + AttributeID.ToString() + ", ? ) ";
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("?", DbString(BaseValue));
                comm.ExecuteNonQuery();
                return GetLastID("BASE_VALUES", "BaseValueID");
            }
        }
    }
}
