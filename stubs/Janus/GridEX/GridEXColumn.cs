// Stand-in for the Janus Systems GridEX library (Janus.Windows.GridEX): a column of the grid's table (Key,
// Caption, Visible, Width, EditType, DataMember, value list) and the column collection, written from the calls
// of frmBaseValues, FixedMultipleTextAttributeControl and LibrarySearchFrm. A column with no DataMember, or one
// the data source does not have, is unbound: its values are set by code (LoadingRow).
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	public class GridEXColumn
	{
		internal enum Kind
		{
			Text,
			CheckBox,
			Image
		}

		private string _key = "";
		private string _caption = "";
		private bool _visible = true;
		private int _width = 100;
		private EditType _editType = EditType.TextBox;
		private string _dataMember = "";
		private bool _hasValueList;
		private GridEXValueListItemCollection _valueList;
		internal GridEXTable Table;

		// Read from a layout string.
		internal Kind ColumnType = Kind.Text;
		internal bool ActAsSelector;
		internal int ImageIndex = -1;
		internal DataGridViewContentAlignment Alignment = DataGridViewContentAlignment.NotSet;
		internal Font CellFont;
		internal Color CellForeColor = Color.Empty;

		public GridEXColumn()
		{
		}

		public string Key
		{
			get { return _key; }
			set { _key = value; OnChanged(); }
		}

		public string Caption
		{
			get { return _caption; }
			set { _caption = value; OnChanged(); }
		}

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; OnChanged(); }
		}

		public int Width
		{
			get { return _width; }
			set { _width = value; OnChanged(); }
		}

		public EditType EditType
		{
			get { return _editType; }
			set { _editType = value; OnChanged(); }
		}

		/// <summary>The name of the data source's column this column shows.</summary>
		public string DataMember
		{
			get { return _dataMember; }
			set { _dataMember = value == null ? "" : value; OnChanged(); }
		}

		/// <summary>A column with a value list shows the text of each value.</summary>
		public bool HasValueList
		{
			get { return _hasValueList; }
			set { _hasValueList = value; OnChanged(); }
		}

		public GridEXValueListItemCollection ValueList
		{
			get
			{
				if (_valueList == null)
					_valueList = new GridEXValueListItemCollection(this);
				return _valueList;
			}
		}

		internal bool ShowsValueList
		{
			get { return _hasValueList && _valueList != null; }
		}

		internal bool IsCheckBox
		{
			get { return ColumnType == Kind.CheckBox || _editType == EditType.CheckBox; }
		}

		internal void OnChanged()
		{
			if (Table != null)
				Table.OnColumnChanged(this);
		}
	}

	public class GridEXColumnCollection
	{
		private ArrayList _columns = new ArrayList();
		private GridEXTable _table;

		internal GridEXColumnCollection(GridEXTable table)
		{
			_table = table;
		}

		public GridEXColumn this[int index]
		{
			get { return (GridEXColumn)_columns[index]; }
		}

		/// <summary>The column with this key, or null.</summary>
		public GridEXColumn this[string key]
		{
			get
			{
				foreach (GridEXColumn column in _columns)
				{
					if (column.Key == key)
						return column;
				}
				return null;
			}
		}

		public int Count
		{
			get { return _columns.Count; }
		}

		public void Add(GridEXColumn column)
		{
			column.Table = _table;
			_columns.Add(column);
			_table.OnColumnAdded(column);
		}

		public void RemoveAt(int index)
		{
			GridEXColumn column = (GridEXColumn)_columns[index];
			_columns.RemoveAt(index);
			column.Table = null;
			_table.OnColumnRemoved(index);
		}

		internal int IndexOf(GridEXColumn column)
		{
			return _columns.IndexOf(column);
		}

		/// <summary>Puts these columns in place of the present ones.</summary>
		internal void Reset(ArrayList columns)
		{
			foreach (GridEXColumn column in _columns)
				column.Table = null;
			_columns = new ArrayList();
			foreach (GridEXColumn column in columns)
			{
				column.Table = _table;
				_columns.Add(column);
			}
		}
	}
}
