/*
 * Holds a song file path and shows only its file name through ToString, while GetSongFileName
 * returns the full stored path.
 */
using System.Windows.Forms;

namespace BelveTro.SongInfoForm
{
    public class ComboBoxMixSongItem
    {
        private string _strFileName;
        public ComboBoxMixSongItem(string strFileName)
        {
            _strFileName = strFileName;
        }
        public override string ToString()
        {
            // The directory part is dropped, so "C:\music\a.mp3" displays as "a.mp3".
            return System.IO.Path.GetFileName(_strFileName);
        }
        public string GetSongFileName()
        {
            return _strFileName;
        }
    }
}
