// Stand-in for the Janus Systems GridEX library (Janus.Windows.GridEX): the grid's table (RootTable and
// CurrentTable) with its columns, its sort keys and its filter condition, written from the callers. A change of
// the sort keys or the filter reorders or refilters the rows the grid shows.
using System;
using System.Collections;

namespace Janus.Windows.GridEX
{
	public class GridEXTable
	{
		private GridEX _grid;
		private GridEXColumnCollection _columns;
		private GridEXSortKeyCollection _sortKeys;
		private GridEXFilterCondition _filterCondition;

		internal GridEXTable(GridEX grid)
		{
			_grid = grid;
			_columns = new GridEXColumnCollection(this);
			_sortKeys = new GridEXSortKeyCollection(this);
		}

		public GridEXColumnCollection Columns
		{
			get { return _columns; }
		}

		public GridEXSortKeyCollection SortKeys
		{
			get { return _sortKeys; }
		}

		/// <summary>Only rows that meet this condition are shown; null shows all.</summary>
		public GridEXFilterCondition FilterCondition
		{
			get { return _filterCondition; }
			set
			{
				_filterCondition = value;
				_grid.OnViewSettingsChanged();
			}
		}

		internal void ClearSettings()
		{
			_sortKeys.ClearKeys();
			_filterCondition = null;
		}

		internal void OnColumnChanged(GridEXColumn column)
		{
			_grid.OnColumnChanged(column);
		}

		internal void OnColumnAdded(GridEXColumn column)
		{
			_grid.OnColumnAdded(column);
		}

		internal void OnColumnRemoved(int index)
		{
			_grid.OnColumnRemoved(index);
		}

		internal void OnSortKeysChanged()
		{
			_grid.OnSortKeysChanged();
		}
	}

	public class GridEXSortKey
	{
		private GridEXColumn _column;
		internal SortOrder Order;

		public GridEXSortKey(GridEXColumn column, SortOrder sortOrder)
		{
			_column = column;
			Order = sortOrder;
		}

		public GridEXColumn Column
		{
			get { return _column; }
		}
	}

	public class GridEXSortKeyCollection
	{
		private ArrayList _keys = new ArrayList();
		private GridEXTable _table;

		internal GridEXSortKeyCollection(GridEXTable table)
		{
			_table = table;
		}

		public GridEXSortKey this[int index]
		{
			get { return (GridEXSortKey)_keys[index]; }
		}

		public int Count
		{
			get { return _keys.Count; }
		}

		public void Add(GridEXSortKey key)
		{
			_keys.Add(key);
			_table.OnSortKeysChanged();
		}

		public void Clear()
		{
			_keys.Clear();
			_table.OnSortKeysChanged();
		}

		internal void ClearKeys()
		{
			_keys.Clear();
		}
	}
}
