/*
 * Builds a SongInfo for a song file. When a companion XML file exists, at the path from
 * FileNameManipulation.ChangeExtensionToImeXML, SongInfoXmlReader reads it. If that file is absent
 * or reading throws, GetSongInfoWithoutXml fills the data from the audio file itself. For .mp3
 * that means the file's length plus its ID3v1 tag, or FileNameParser when there is no tag; for
 * .mp2 only FileNameParser is used.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace BelveTro.XmlIme
{
    public class SongInfoLoader
    {
        public SongInfoLoader()
        {
        }

        public static SongInfo GetSongInfoFromFileName(string strFileName)
        {
            SongInfo SI;
            if (System.IO.File.Exists(FileNameManipulation.ChangeExtensionToImeXML(strFileName)))
            {
                SongInfoXmlReader xmlReader = new SongInfoXmlReader();
                try
                {
                    SI = xmlReader.ReadFromFile(FileNameManipulation.ChangeExtensionToImeXML(strFileName));
                }
                catch
                {
                    // Any exception while reading, such as malformed XML, falls back to file-based
                    // data and is not passed on.
                    SI = GetSongInfoWithoutXml(strFileName);
                }
            }
            else
            {
                SI = GetSongInfoWithoutXml(strFileName);
            }
            return SI;
        }

        public static SongInfo GetSongInfoWithoutXml(string strFileName)
        {
            SongInfo SI = new SongInfo();
            // A missing file gives a SongInfo with only its default field values.
            if (!System.IO.File.Exists(strFileName)) return SI;
            // The extension test ignores case and surrounding spaces, so "SONG.MP3 " matches.
            if (strFileName.ToLower().Trim().EndsWith(".mp3"))
            {
                FireMP3Tools.FireID3TagReader reader = new FireMP3Tools.FireID3TagReader(strFileName);

                // The logical range covers the whole track: start 0 and end equal to Length, e.g.
                // 215000 for both when the reader reports 215000.
                SI.LogicalStart = new durationType(0);
                SI.ToVocals = new durationType(0);
                SI.Length = new durationType((int)reader.GetLengthInMSec());
                SI.LogicalEnd = new durationType((int)reader.GetLengthInMSec());
                // Tag fields take precedence; the file name is parsed only when there is no ID3v1
                // tag.
                if (reader.HasID3v1())
                {
                    SI.Title = reader.GetID3v1SongName();
                    SI.Author = reader.GetID3v1ArtistName();
                    SI.Album = new albumType();
                    SI.Album.Title = reader.GetID3v1AlbumName();
                    SI.Year = reader.GetID3v1Year();
                    SI.TrackNo = reader.GetID3v1TrackNo();
                }
                else
                {
                    FileNameParser FNP = new FileNameParser(strFileName);
                    // isParsed is true whenever FileNameParser returns, so parts missing from the
                    // name come through as "" and 0.
                    if (FNP.isParsed)
                    {
                        SI.Title = FNP.Title;
                        SI.Author = FNP.Artist;
                        SI.Album = new albumType();
                        SI.Album.Title = FNP.Album;
                        SI.Year = FNP.Year;
                        SI.TrackNo = FNP.TrackNo;
                    }
                }
                SI.Filename = FileNameManipulation.GetSongFileNameWithoutExtension(strFileName);
                // DateRecorded is the file's last write time, not a date read from the tag.
                SI.DateRecorded = System.IO.File.GetLastWriteTime(strFileName);
            }
            else if (strFileName.ToLower().Trim().EndsWith(".mp2"))
            {
                // No length is read for .mp2, so all four durations are zero and only the name
                // supplies text fields.
                SI.LogicalStart = new durationType(0);
                SI.ToVocals = new durationType(0);
                SI.Length = new durationType(0);
                SI.LogicalEnd = new durationType(0);
                FileNameParser FNP = new FileNameParser(strFileName);
                if (FNP.isParsed)
                {
                    SI.Title = FNP.Title;
                    SI.Author = FNP.Artist;
                    SI.Album = new albumType();
                    SI.Album.Title = FNP.Album;
                    SI.Year = FNP.Year;
                    SI.TrackNo = FNP.TrackNo;
                }
                SI.Filename = FileNameManipulation.GetSongFileNameWithoutExtension(strFileName);
                SI.DateRecorded = System.IO.File.GetLastWriteTime(strFileName);
            }
            // Files with any other extension come back with default values only.
            return SI;
        }
    }
}
