using System.Xml.Serialization;
using System.IO;

namespace BelveTro.XmlIme
{
    public class SongInfoXmlReader
    {
        public SongInfoXmlReader()
        {
        }

        /// <summary>
        /// The file stores Filename without path or extension. It is rebuilt against the XML file's
        /// own directory, so the pair can be moved together.
        /// </summary>
        public SongInfo ReadFromFile(string strFileName)
        {
            
            SongInfo SI;
            XmlSerializer serializer = new XmlSerializer(typeof(SongInfo));
            FileStream FS = new FileStream(strFileName, System.IO.FileMode.Open);
            SI = (SongInfo)serializer.Deserialize(FS);
            FS.Close();
            // da se odreze dio s pathom ukoliko je i Filename zadan s pathom
            SI.Filename = FileNameManipulation.GetSongFileNameWithoutExtensionAndPath(SI.Filename);
            // stavljamo path koji pokazuje da je filename relativni, odnosno da se računa relativno u odnosu na lokaciju primarnog fajla
            SI.Filename = Path.Combine(Path.GetDirectoryName(strFileName), SI.Filename);
            // Applies the same limit as the database saver, so Length plus LogicalStart never
            // exceeds LogicalEnd.
            if (SI.Length.Duration + SI.LogicalStart.Duration > SI.LogicalEnd.Duration)
            {
                // ako je ovako dogodi se problem s costima
                SI.Length.Duration = SI.LogicalEnd.Duration - SI.LogicalStart.Duration;
            }
            return SI;
        }
    }
}
