/*
 * Splits a file name of the form "(03) [Album] Artist - Title #ID, 1999.mp3" into track, album,
 * artist, title, ID and year. Each step cuts strTemp just past one delimiter and takes the trimmed
 * text up to the next. A failing step sets its field to empty or 0 and parsing goes on with what
 * remains. For the example this gives 3, "Album", "Artist", "Title", "ID" and 1999.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BelveTro.XmlIme
{
    public class FileNameParser
    {
        private string strTrackNo;
        private int iTrackNo;
        private string strAlbum;
        private string strArtist;
        private string strTitle;
        private string strID;
        private string strYear;
        private int iYear;

        /// <summary>
        /// Set to true once every step has run, even when all fields fell back to empty or zero.
        /// </summary>
        public bool isParsed;

        public int TrackNo
        {
            get { return iTrackNo; }
        }

        public string Album
        {
            get { return strAlbum; }
        }

        public string Artist
        {
            get { return strArtist; }
        }

        public string Title
        {
            get { return strTitle; }
        }

        public string ID
        {
            get { return strID; }
        }

        public int Year
        {
            get { return iYear; }
        }      

        public FileNameParser(string strFileName)
        {
            // Only the directory is dropped, so the extension stays and later ends the year at its
            // '.'.
            string strTemp = Path.GetFileName(strFileName.Trim());
            isParsed = false;
            try //(xtrackno)        
            {
                if (strTemp.StartsWith("("))
                    strTemp = strTemp.Remove(0, 1); // izbacim (
                // Without a ')', IndexOf gives -1 and Substring throws, so the track stays 0 and
                // strTemp keeps the rest of the name.
                strTrackNo = strTemp.Substring(0, strTemp.IndexOf(')')).Trim();
                iTrackNo = Convert.ToInt32(strTrackNo);
                strTemp = strTemp.Remove(0, strTemp.IndexOf(')') + 1); // izbacim track
            }
            catch
            {
                strTrackNo = "";
                iTrackNo = 0;
            }
            try //album
            {
                // A missing '[' gives IndexOf + 1 = 0, so nothing is removed and only a missing
                // ']' makes the album empty.
                strTemp = strTemp.Remove(0, strTemp.IndexOf('[') + 1);
                strAlbum = strTemp.Substring(0, strTemp.IndexOf(']')).Trim();
            }
            catch
            {
                strAlbum = "";
            }
            try //artist
            {
                strTemp = strTemp.Remove(0, strTemp.IndexOf(']') + 1);
                // The artist ends at the first '-', so a hyphen inside the artist cuts it short.
                strArtist = strTemp.Substring(0, strTemp.IndexOf('-')).Trim();
            }
            catch
            {
                strArtist = "";
            }
            try //title
            {
                strTemp = strTemp.Remove(0, strTemp.IndexOf('-') + 1);
                strTitle = strTemp.Substring(0, strTemp.IndexOf('#')).Trim();
            }
            catch
            {
                strTitle = "";
            }
            try //id
            {
                strTemp = strTemp.Remove(0, strTemp.IndexOf('#') + 1);
                strID = strTemp.Substring(0, strTemp.IndexOf(',')).Trim();
            }
            catch
            {
                strID = "";
            }
            try //year
            {
                strTemp = strTemp.Remove(0, strTemp.IndexOf(',') + 1);
                // For " 1999.mp3" this yields "1999", which becomes 1999.
                strYear = strTemp.Substring(0, strTemp.IndexOf('.')).Trim();
                iYear = Convert.ToInt32(strYear);
            }
            catch
            {
                strYear = "";
                iYear = 0;
            }
            isParsed = true;
        }
    }
}
