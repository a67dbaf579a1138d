using System.Data.OleDb;

namespace BelveTro.UI.LibrarySearchForm.AsyncPainters
{
	/// <summary>
	/// What the painters share: the grid and the connection they work on, and the search for the
	/// next row still to fill. The search goes on from the row last found, goes back to the first
	/// row in view when the grid scrolls, and wraps round to the rows above it.
	/// </summary>
	public abstract class GridRowPainter : IAsyncPainter
	{
		protected Janus.Windows.GridEX.GridEX _grid;
		protected OleDbConnection _database;
		private int _itemToScan = -1;
		private int _cursor = 0;
		private int _firstRow = -1;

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

		public virtual void Initialize()
		{
			_cursor = 0;
			_firstRow = -1;
		}

		/// <summary>
		/// Whether the row at this grid position is filled already.
		/// </summary>
		protected abstract bool IsFilled(int row);

		public virtual bool FindNextToScan()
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
				if (!IsFilled(i))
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

		public abstract void ScanItem(int row);
	}
}
