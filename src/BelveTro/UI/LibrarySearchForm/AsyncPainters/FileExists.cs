using BelveTro.XmlIme;

namespace BelveTro.UI.LibrarySearchForm.AsyncPainters
{
	/// <summary>
	/// Checks whether each song's audio file is on disk and sets OnDiskStatus (the icon index)
	/// of its row: NotScanned until checked, then OnDisk or NotOnDisk.
	/// </summary>
	public class FileExists : GridRowPainter
	{
		public const int NotScanned = 0;
		public const int OnDisk = 1;
		public const int NotOnDisk = 2;

		public FileExists()
		{
		}

		protected override bool IsFilled(int row)
		{
			return (int)_grid.GetRow(row).Cells["OnDiskStatus"].Value != NotScanned;
		}

		public override void ScanItem(int row)
		{
			int pjesmaID = (int)_grid.GetRow(row).Cells["PjesmaID"].Value;
			if (FileNameManipulation.GetFileNameFromSongID(pjesmaID, _database) == "")
				_grid.GetRow(row).Cells["OnDiskStatus"].Value = NotOnDisk;
			else
				_grid.GetRow(row).Cells["OnDiskStatus"].Value = OnDisk;
		}
	}
}
