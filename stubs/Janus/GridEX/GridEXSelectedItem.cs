// Stand-in for the Janus Systems GridEX library (Janus.Windows.GridEX): the selected rows of the grid
// (SelectedItems: Count, [i].GetRow(), Clear, Add(position)), written from the callers.
using System;
using System.Collections;

namespace Janus.Windows.GridEX
{
	public class GridEXSelectedItem
	{
		private GridEX _grid;
		private int _position;

		internal GridEXSelectedItem(GridEX grid, int position)
		{
			_grid = grid;
			_position = position;
		}

		public GridEXRow GetRow()
		{
			return _grid.GetRow(_position);
		}
	}

	public class GridEXSelectedItemCollection
	{
		private GridEX _grid;

		internal GridEXSelectedItemCollection(GridEX grid)
		{
			_grid = grid;
		}

		public int Count
		{
			get { return _grid.SelectedPositions().Count; }
		}

		public GridEXSelectedItem this[int index]
		{
			get { return new GridEXSelectedItem(_grid, (int)_grid.SelectedPositions()[index]); }
		}

		public void Clear()
		{
			_grid.ClearSelection();
		}

		/// <summary>Selects the row at this position and makes it the current row.</summary>
		public void Add(int position)
		{
			_grid.SelectPosition(position);
		}
	}
}
