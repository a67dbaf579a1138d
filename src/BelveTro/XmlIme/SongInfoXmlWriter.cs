using System.Xml.Serialization;
using System.IO;

namespace BelveTro.XmlIme
{
    public class SongInfoXmlWriter
    {
        public SongInfoXmlWriter()
        {
        }

        /// <summary>
        /// Writes the XML file and passes every failure on to the caller.
        /// </summary>
        public void WriteToFile(SongInfo si, string strFileName)
        {
            string origFilename = si.Filename;
            try
            {
                // This is the same object, not a copy: Filename is put back after writing, while
                // Length stays cut to LogicalEnd, as SongInfoDbSaver also leaves it.
                SongInfo theSong = si;
                
                // da se odreze dio s pathom ukoliko je i Filename zadan s pathom
                theSong.Filename = FileNameManipulation.GetSongFileNameWithoutExtensionAndPath(theSong.Filename);
                
                if (theSong.Length.Duration + theSong.LogicalStart.Duration > theSong.LogicalEnd.Duration)
                {
                    // ako je ovako dogodi se problem s costima
                    theSong.Length.Duration = theSong.LogicalEnd.Duration - theSong.LogicalStart.Duration;
                }

                XmlSerializer serializer = new XmlSerializer(typeof(SongInfo));
                FileStream FS = new FileStream(strFileName, System.IO.FileMode.Create);
                serializer.Serialize(FS, theSong);
                FS.Close();
            }
            finally
            {
                si.Filename = origFilename;
            }
        }
    }
}
