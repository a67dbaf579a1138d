// Stand-in for the shell folder picker ShellFolderBrowser (CP.Windows.Forms), written from its caller: the demo
// installer's SetupForm creates one, calls ShowDialog with an owner window (one whose handle is zero) and on
// true reads FolderPath. Done with Windows Forms' FolderBrowserDialog.
using System.Windows.Forms;

namespace CP.Windows.Forms
{
	public class ShellFolderBrowser
	{
		private string _folderPath = "";

		public ShellFolderBrowser()
		{
		}

		/// <summary>
		/// The folder chosen in the last dialog that was confirmed.
		/// </summary>
		public string FolderPath
		{
			get { return _folderPath; }
		}

		/// <summary>
		/// Shows the dialog; true when a folder was chosen.
		/// </summary>
		public bool ShowDialog(IWin32Window owner)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			try
			{
				if (dialog.ShowDialog(owner) != DialogResult.OK)
					return false;
				_folderPath = dialog.SelectedPath;
				return true;
			}
			finally
			{
				dialog.Dispose();
			}
		}
	}
}
