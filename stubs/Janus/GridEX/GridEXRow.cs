// Stand-in for the Janus Systems GridEX library (Janus.Windows.GridEX): a row of the grid (a record of its data
// source at a position of the rows shown) and its cells, by column key or index, written from the callers.
// Value reads and writes the record; Text and ImageIndex set in FormattingRow change only what the row shows.
using System;
using System.Collections;
using System.Data;

namespace Janus.Windows.GridEX
{
	public class GridEXRow
	{
		private GridEX _grid;
		private DataRow _dataRow;
		private int _position;
		private GridEXCellCollection _cells;
		// Text and image index set for this showing of the row, by column.
		internal Hashtable Texts = new Hashtable();
		internal Hashtable ImageIndexes = new Hashtable();

		internal GridEXRow(GridEX grid, DataRow dataRow, int position)
		{
			_grid = grid;
			_dataRow = dataRow;
			_position = position;
			_cells = new GridEXCellCollection(this);
		}

		internal GridEX Grid
		{
			get { return _grid; }
		}

		internal DataRow DataRow
		{
			get { return _dataRow; }
		}

		public GridEXCellCollection Cells
		{
			get { return _cells; }
		}

		/// <summary>The row's index among the rows shown.</summary>
		public int Position
		{
			get { return _position; }
		}

		public RowType RowType
		{
			get { return RowType.Record; }
		}

		/// <summary>The state of the row's check box (the column that acts as selector).</summary>
		public bool IsChecked
		{
			get { return _grid.IsRowChecked(_dataRow); }
			set { _grid.SetRowChecked(_dataRow, value); }
		}

		public void BeginEdit()
		{
			_dataRow.BeginEdit();
		}

		public void EndEdit()
		{
			_dataRow.EndEdit();
		}
	}

	public class GridEXCellCollection
	{
		private GridEXRow _row;

		internal GridEXCellCollection(GridEXRow row)
		{
			_row = row;
		}

		public GridEXCell this[int index]
		{
			get { return new GridEXCell(_row, _row.Grid.RootTable.Columns[index]); }
		}

		/// <summary>The cell of the column with this key, or null.</summary>
		public GridEXCell this[string key]
		{
			get
			{
				GridEXColumn column = _row.Grid.RootTable.Columns[key];
				if (column == null)
					return null;
				return new GridEXCell(_row, column);
			}
		}
	}

	public class GridEXCell
	{
		private GridEXRow _row;
		private GridEXColumn _column;

		internal GridEXCell(GridEXRow row, GridEXColumn column)
		{
			_row = row;
			_column = column;
		}

		/// <summary>The record's value (DBNull when it has none).</summary>
		public object Value
		{
			get { return _row.Grid.GetCellValue(_row.DataRow, _column); }
			set { _row.Grid.SetCellValue(_row.DataRow, _column, value); }
		}

		/// <summary>The text shown in the cell.</summary>
		public string Text
		{
			get
			{
				if (_row.Texts.Contains(_column))
					return (string)_row.Texts[_column];
				return _row.Grid.GetCellText(_row.DataRow, _column);
			}
			set { _row.Texts[_column] = value; }
		}

		/// <summary>The index in the grid's ExternalImageList of the image the cell shows.</summary>
		public int ImageIndex
		{
			get
			{
				if (_row.ImageIndexes.Contains(_column))
					return (int)_row.ImageIndexes[_column];
				return _column.ImageIndex;
			}
			set { _row.ImageIndexes[_column] = value; }
		}
	}
}
