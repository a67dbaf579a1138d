using System.Data.OleDb;
using BelveTro.XmlIme;

namespace BelveTro.UI.LibrarySearchForm.AsyncPainters
{
	/// <summary>
	/// Checks whether each song's audio file is on disk and sets OnDiskStatus (the icon index)
	/// of its row: NotScanned until checked, then OnDisk or NotOnDisk.
	/// </summary>
	public class FileExists : IAsyncPainter
	{
		public const int NotScanned = 0;
		public const int OnDisk = 1;
		public const int NotOnDisk = 2;

		private Janus.Windows.GridEX.GridEX _grid;
		private OleDbConnection _database;
		private int _itemToScan = -1;
		/// <summary>
		/// Where the search goes on from; it goes back to the first row in view when the grid
		/// scrolls.
		/// </summary>
		private int _cursor = 0;
		private int _firstRow = -1;

		public FileExists()
		{
		}

		public Janus.Windows.GridEX.GridEX Grid
		{
			get { return _grid; }
			set { _grid = value; }
		}

		public OleDbConnection Database
		{
			get { return _database; }
			set { _database = value; }
		}

		public void Initialize()
		{
			_cursor = 0;
			_firstRow = -1;
		}

		public bool FindNextToScan()
		{
			int count = _grid.RowCount;
			if (_grid.FirstRow != _firstRow)
			{
				_firstRow = _grid.FirstRow;
				_cursor = System.Math.Max(_firstRow, 0);
			}
			for (int n = 0; n < count; n++)
			{
				int i = (_cursor + n) % count;
				if ((int)_grid.GetRow(i).Cells["OnDiskStatus"].Value == NotScanned)
				{
					_cursor = i;
					_itemToScan = i;
					return true;
				}
			}
			return false;
		}

		public int ItemtoScan
		{
			get { return _itemToScan; }
		}

		public void ScanItem(int row)
		{
			int pjesmaID = (int)_grid.GetRow(row).Cells["PjesmaID"].Value;
			if (FileNameManipulation.GetFileNameFromSongID(pjesmaID, _database) == "")
				_grid.GetRow(row).Cells["OnDiskStatus"].Value = NotOnDisk;
			else
				_grid.GetRow(row).Cells["OnDiskStatus"].Value = OnDisk;
		}
	}
}
