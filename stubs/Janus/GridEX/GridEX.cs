// Stand-in for the Janus Systems GridEX library (Janus.Windows.GridEX): the grid of frmBaseValues,
// FixedMultipleTextAttributeControl and LibrarySearchFrm, written from their calls. A DataGridView in virtual
// mode over a DataTable (SetDataBinding or DataSource): its columns are those of RootTable (from the design-time
// layout string, RetrieveStructure or code), the rows it shows are the table's records that meet the
// FilterCondition, in the order of the SortKeys. It edits the records (a value list column as a drop-down list,
// a check box column), adds a record from its new-record row when AllowAddNew is True, deletes the current one
// and raises the events its callers wire.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Janus.Windows.GridEX
{
	/// <summary>
	/// Janus GridEX is a control of its own and does not derive from DataGridView, whereas this
	/// class inherits every public DataGridView member. A caller can therefore reach members here,
	/// such as Rows, Columns, CurrentCell and SelectedRows, that the Janus grid has no such base
	/// for.
	/// </summary>
	public class GridEX : DataGridView, ISupportInitialize
	{
		private object _dataSource;
		private string _dataMember = "";
		private DataTable _table;
		private GridEXTable _rootTable;
		private GridEXLayout _designTimeLayout;
		private GridEXSelectedItemCollection _selectedItems;
		private EditorsControlStyle _editorsControlStyle = new EditorsControlStyle();

		// The records shown, in order (DataRow). A record with no place here is filtered out.
		private ArrayList _view = new ArrayList();
		private bool _viewDirty;
		private bool _syncPosted;
		// The loaded records (LoadingRow raised): DataRow -> Hashtable of unbound values by column key.
		private Hashtable _loaded = new Hashtable();
		// Above zero while the grid itself changes the table.
		private int _selfChange;
		private bool _initializing;
		private bool _inCurrentCellChanged;
		private GridEXRow _formatRow;
		private ComboBox _editingCombo;

		private InheritableBoolean _allowAddNew = InheritableBoolean.Default;
		private InheritableBoolean _allowDelete = InheritableBoolean.Default;
		private InheritableBoolean _allowEdit = InheritableBoolean.Default;
		private InheritableBoolean _columnHeaders = InheritableBoolean.Default;
		private InheritableBoolean _rowHeaders = InheritableBoolean.Default;
		private bool _autoEdit;
		private bool _automaticSort = true;
		private bool _columnAutoResize;
		private bool _groupByBoxVisible = true;
		private bool _acceptsEscape = true;
		private EnterKeyBehavior _enterKeyBehavior;
		private ImageList _externalImageList;
		private string _filterRowInfoText = "";
		private FocusStyle _focusStyle;
		private GridLines _gridLines = GridLines.Default;
		private HideSelection _hideSelection;
		private TabKeyBehavior _tabKeyBehavior = TabKeyBehavior.NextCellWithinRow;

		public event EventHandler RecordAdded;
		public event EventHandler RecordUpdated;
		public event EventHandler RecordsDeleted;
		public event CancelEventHandler DeletingRecords;
		public event ColumnActionEventHandler ColumnHeaderClick;
		public new event ColumnActionEventHandler CellValueChanged;
		public event EventHandler SortKeysChanged;
		public event DropDownHideEventHandler DropDownHide;
		public new event EventHandler Scroll;
		public event RowLoadEventHandler FormattingRow;
		public event RowLoadEventHandler LoadingRow;

		public GridEX()
		{
			_rootTable = new GridEXTable(this);
			_selectedItems = new GridEXSelectedItemCollection(this);
			VirtualMode = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			MultiSelect = false;
			BackgroundColor = SystemColors.Window;
			RowHeadersWidth = 24;
			ApplySettings();
		}

		#region Data source

		public new object DataSource
		{
			get { return _dataSource; }
			set { SetDataBinding(value, ""); }
		}

		/// <summary>Binds a DataTable, or the table dataMember of a DataSet.</summary>
		public void SetDataBinding(object dataSource, string dataMember)
		{
			_dataSource = dataSource;
			_dataMember = dataMember == null ? "" : dataMember;
			DataTable table = null;
			if (dataSource is DataSet)
			{
				DataSet dataSet = (DataSet)dataSource;
				if (_dataMember.Length > 0)
					table = dataSet.Tables[_dataMember];
				else if (dataSet.Tables.Count > 0)
					table = dataSet.Tables[0];
			}
			else if (dataSource is DataTable)
			{
				table = (DataTable)dataSource;
			}
			AttachTable(table);
			Refetch();
		}

		private void AttachTable(DataTable table)
		{
			if (_table != null)
			{
				_table.RowChanged -= new DataRowChangeEventHandler(TableRowChanged);
				_table.RowDeleted -= new DataRowChangeEventHandler(TableRowDeleted);
				_table.TableCleared -= new DataTableClearEventHandler(TableCleared);
			}
			_table = table;
			if (_table != null)
			{
				_table.RowChanged += new DataRowChangeEventHandler(TableRowChanged);
				_table.RowDeleted += new DataRowChangeEventHandler(TableRowDeleted);
				_table.TableCleared += new DataTableClearEventHandler(TableCleared);
			}
		}

		/// <summary>Makes a column of RootTable for each column of the data source, in place of the present ones.</summary>
		public void RetrieveStructure()
		{
			ArrayList columns = new ArrayList();
			if (_table != null)
			{
				foreach (DataColumn dataColumn in _table.Columns)
				{
					GridEXColumn column = new GridEXColumn();
					column.Key = dataColumn.ColumnName;
					column.Caption = dataColumn.ColumnName;
					column.DataMember = dataColumn.ColumnName;
					if (dataColumn.DataType == typeof(bool))
						column.ColumnType = GridEXColumn.Kind.CheckBox;
					columns.Add(column);
				}
			}
			_rootTable.ClearSettings();
			_rootTable.Columns.Reset(columns);
			RebuildColumns();
			Refetch();
		}

		/// <summary>Reads the records of the data source again.</summary>
		public void Refetch()
		{
			_loaded.Clear();
			RebuildView();
		}

		private void TableRowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (_selfChange > 0)
				return;
			if (e.Row.RowState == DataRowState.Deleted || e.Row.RowState == DataRowState.Detached)
			{
				RemoveFromView(e.Row);
				return;
			}
			if (e.Action == DataRowAction.Add || !_loaded.Contains(e.Row))
			{
				// A new record: shown once the rows are listed again.
				MarkViewDirty();
			}
			else
			{
				LoadRow(e.Row, true, -1);
				Invalidate();
			}
		}

		private void TableRowDeleted(object sender, DataRowChangeEventArgs e)
		{
			if (_selfChange > 0)
				return;
			RemoveFromView(e.Row);
		}

		private void TableCleared(object sender, DataTableClearEventArgs e)
		{
			_loaded.Clear();
			_view.Clear();
			SyncRowCount();
			Invalidate();
		}

		private void RemoveFromView(DataRow row)
		{
			int index = _view.IndexOf(row);
			if (index < 0)
				return;
			_view.RemoveAt(index);
			_loaded.Remove(row);
			SyncRowCount();
			Invalidate();
		}

		#endregion

		#region Settings

		public GridEXTable RootTable
		{
			get { return _rootTable; }
		}

		public GridEXTable CurrentTable
		{
			// This stub always returns the root table. Janus GridEX, which can show child tables
			// under the root, gives here the table of the current row, and that may be a child
			// table.
			get { return _rootTable; }
		}

		/// <summary>The layout (columns and table settings) the designer gives, as a LayoutString.</summary>
		public GridEXLayout DesignTimeLayout
		{
			get { return _designTimeLayout; }
			set
			{
				_designTimeLayout = value;
				if (value != null)
					LoadLayout(value.LayoutString);
			}
		}

		/// <summary>True shows a new-record row at the end, where a new record is typed.</summary>
		public InheritableBoolean AllowAddNew
		{
			get { return _allowAddNew; }
			set { _allowAddNew = value; ApplySettings(); }
		}

		/// <summary>True lets the Delete key delete the current record.</summary>
		public InheritableBoolean AllowDelete
		{
			get { return _allowDelete; }
			set { _allowDelete = value; }
		}

		/// <summary>False makes every cell read-only.</summary>
		public InheritableBoolean AllowEdit
		{
			get { return _allowEdit; }
			set { _allowEdit = value; RebuildColumns(); }
		}

		public InheritableBoolean ColumnHeaders
		{
			get { return _columnHeaders; }
			set { _columnHeaders = value; ApplySettings(); }
		}

		public InheritableBoolean RowHeaders
		{
			get { return _rowHeaders; }
			set { _rowHeaders = value; ApplySettings(); }
		}

		/// <summary>True starts editing a cell as soon as it becomes current.</summary>
		public bool AutoEdit
		{
			get { return _autoEdit; }
			set { _autoEdit = value; ApplySettings(); }
		}

		/// <summary>True sorts by a column when its header is clicked.</summary>
		public bool AutomaticSort
		{
			get { return _automaticSort; }
			set { _automaticSort = value; }
		}

		/// <summary>True shares the grid's width among the visible columns in the ratio of their widths.</summary>
		public bool ColumnAutoResize
		{
			get { return _columnAutoResize; }
			set { _columnAutoResize = value; ApplySettings(); }
		}

		public TabKeyBehavior TabKeyBehavior
		{
			get { return _tabKeyBehavior; }
			set { _tabKeyBehavior = value; ApplySettings(); }
		}

		public GridLines GridLines
		{
			get { return _gridLines; }
			set { _gridLines = value; ApplySettings(); }
		}

		/// <summary>The images of image columns, by the cells' ImageIndex.</summary>
		public ImageList ExternalImageList
		{
			get { return _externalImageList; }
			set { _externalImageList = value; Invalidate(); }
		}

		// Settings kept as they are set: nothing in the DataGridView answers to them.
		public bool GroupByBoxVisible
		{
			// While this is true, Janus GridEX shows a box above the column headers, where rows
			// are grouped by dragging a header into it. This stub draws no such box and never
			// groups rows.
			get { return _groupByBoxVisible; }
			set { _groupByBoxVisible = value; }
		}

		public bool AcceptsEscape
		{
			get { return _acceptsEscape; }
			set { _acceptsEscape = value; }
		}

		public EditorsControlStyle EditorsControlStyle
		{
			get { return _editorsControlStyle; }
		}

		public EnterKeyBehavior EnterKeyBehavior
		{
			get { return _enterKeyBehavior; }
			set { _enterKeyBehavior = value; }
		}

		public string FilterRowInfoText
		{
			get { return _filterRowInfoText; }
			set { _filterRowInfoText = value; }
		}

		public FocusStyle FocusStyle
		{
			get { return _focusStyle; }
			set { _focusStyle = value; }
		}

		public HideSelection HideSelection
		{
			get { return _hideSelection; }
			set { _hideSelection = value; }
		}

		private bool AddNewAllowed
		{
			get { return _allowAddNew == InheritableBoolean.True; }
		}

		private void ApplySettings()
		{
			ColumnHeadersVisible = _columnHeaders != InheritableBoolean.False;
			RowHeadersVisible = _rowHeaders == InheritableBoolean.True;
			EditMode = _autoEdit ? DataGridViewEditMode.EditOnEnter : DataGridViewEditMode.EditOnKeystrokeOrF2;
			StandardTab = _tabKeyBehavior == TabKeyBehavior.NextControl;
			CellBorderStyle = _gridLines == GridLines.Horizontal ? DataGridViewCellBorderStyle.SingleHorizontal : DataGridViewCellBorderStyle.Single;
			AutoSizeColumnsMode = _columnAutoResize ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			SyncRowCount();
		}

		void ISupportInitialize.BeginInit()
		{
			_initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			_initializing = false;
			RebuildColumns();
			ApplySettings();
			RebuildView();
		}

		#endregion

		#region Layout string

		private void LoadLayout(string layoutString)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(layoutString);
			XmlNode table = document.SelectSingleNode("/GridEXLayoutData/RootTable");
			if (table == null)
				return;
			// Of the root table's own settings, only AllowAddNew, AllowDelete, AllowEdit,
			// ColumnHeaders and RowHeight are read here, followed by the columns. Janus GridEX
			// applies the whole layout, whereas this stub ignores every other setting in the
			// string.
			XmlNode node = table.SelectSingleNode("AllowAddNew");
			if (node != null)
				_allowAddNew = ParseInheritable(node.InnerText);
			node = table.SelectSingleNode("AllowDelete");
			if (node != null)
				_allowDelete = ParseInheritable(node.InnerText);
			node = table.SelectSingleNode("AllowEdit");
			if (node != null)
				_allowEdit = ParseInheritable(node.InnerText);
			node = table.SelectSingleNode("ColumnHeaders");
			if (node != null)
				_columnHeaders = ParseInheritable(node.InnerText);
			node = table.SelectSingleNode("RowHeight");
			if (node != null)
				RowTemplate.Height = Int32.Parse(node.InnerText);

			SortedList byPosition = new SortedList();
			XmlNode columns = table.SelectSingleNode("Columns");
			if (columns != null)
			{
				foreach (XmlNode columnNode in columns.ChildNodes)
				{
					if (columnNode.NodeType != XmlNodeType.Element)
						continue;
					GridEXColumn column = ReadLayoutColumn(columnNode);
					XmlNode position = columnNode.SelectSingleNode("Position");
					int key = position != null ? Int32.Parse(position.InnerText) : byPosition.Count;
					while (byPosition.ContainsKey(key))
						key++;
					byPosition.Add(key, column);
				}
			}
			_rootTable.ClearSettings();
			_rootTable.Columns.Reset(new ArrayList(byPosition.Values));
			RebuildColumns();
			ApplySettings();
			RebuildView();
		}

		private static InheritableBoolean ParseInheritable(string text)
		{
			if (text == "True")
				return InheritableBoolean.True;
			if (text == "False")
				return InheritableBoolean.False;
			return InheritableBoolean.Default;
		}

		private static string ChildText(XmlNode node, string name)
		{
			XmlNode child = node.SelectSingleNode(name);
			return child == null ? null : child.InnerText;
		}

		private static GridEXColumn ReadLayoutColumn(XmlNode node)
		{
			// Only the column settings read below (Key or ID, Caption, DataMember, Bound, Visible,
			// Width, EditType, ColumnType, ActAsSelector, ImageIndex, HasValueList, TextAlignment
			// and the cell font and fore colour) are taken from the layout. Janus GridEX applies
			// the rest of a column's settings as well, while this stub drops them.
			GridEXColumn column = new GridEXColumn();
			string text = ChildText(node, "Key");
			if (text == null && node.Attributes["ID"] != null)
				text = node.Attributes["ID"].Value;
			column.Key = text == null ? "" : text;
			text = ChildText(node, "Caption");
			if (text != null)
				column.Caption = text;
			text = ChildText(node, "DataMember");
			if (text != null)
				column.DataMember = text;
			text = ChildText(node, "Bound");
			if (text == "False")
				column.DataMember = "";
			text = ChildText(node, "Visible");
			if (text == "False")
				column.Visible = false;
			text = ChildText(node, "Width");
			if (text != null)
				column.Width = Int32.Parse(text);
			text = ChildText(node, "EditType");
			if (text != null && Enum.IsDefined(typeof(EditType), text))
				column.EditType = (EditType)Enum.Parse(typeof(EditType), text);
			text = ChildText(node, "ColumnType");
			if (text == "CheckBox")
				column.ColumnType = GridEXColumn.Kind.CheckBox;
			else if (text == "Image")
				column.ColumnType = GridEXColumn.Kind.Image;
			column.ActAsSelector = ChildText(node, "ActAsSelector") == "True";
			text = ChildText(node, "ImageIndex");
			if (text != null)
				column.ImageIndex = Int32.Parse(text);
			column.HasValueList = ChildText(node, "HasValueList") == "True";
			text = ChildText(node, "TextAlignment");
			if (text == "Center")
				column.Alignment = DataGridViewContentAlignment.MiddleCenter;
			else if (text == "Far")
				column.Alignment = DataGridViewContentAlignment.MiddleRight;
			text = ChildText(node, "CellStyle/Font");
			if (text != null)
			{
				try
				{
					column.CellFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(text);
				}
				catch (Exception)
				{
				}
			}
			text = ChildText(node, "CellStyle/ForeColor");
			if (text != null)
			{
				try
				{
					column.CellForeColor = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(text);
				}
				catch (Exception)
				{
				}
			}
			return column;
		}

		#endregion

		#region Columns

		private GridEXColumn ColumnAt(int index)
		{
			if (index < 0 || index >= Columns.Count)
				return null;
			return Columns[index].Tag as GridEXColumn;
		}

		private DataGridViewColumn MakeColumn(GridEXColumn column)
		{
			DataGridViewColumn result;
			if (column.IsCheckBox)
			{
				result = new DataGridViewCheckBoxColumn();
			}
			else if (column.ColumnType == GridEXColumn.Kind.Image)
			{
				DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
				imageColumn.DefaultCellStyle.NullValue = null;
				result = imageColumn;
			}
			else if (column.EditType == EditType.DropDownList)
			{
				DataGridViewComboBoxColumn comboColumn = new DataGridViewComboBoxColumn();
				if (column.ShowsValueList)
				{
					for (int i = 0; i < column.ValueList.Count; i++)
						comboColumn.Items.Add(column.ValueList[i].Text);
				}
				result = comboColumn;
			}
			else
			{
				result = new DataGridViewTextBoxColumn();
			}
			result.Tag = column;
			result.Name = column.Key;
			result.HeaderText = column.Caption;
			result.Visible = column.Visible;
			result.Width = Math.Max(column.Width, 5);
			result.FillWeight = Math.Max(column.Width, 1);
			// The grid toggles a check box itself (ToggleCheck), so the DataGridView never edits one.
			result.ReadOnly = column.IsCheckBox || column.EditType == EditType.NoEdit || _allowEdit == InheritableBoolean.False;
			result.SortMode = DataGridViewColumnSortMode.Programmatic;
			if (column.Alignment != DataGridViewContentAlignment.NotSet)
				result.DefaultCellStyle.Alignment = column.Alignment;
			if (column.CellFont != null)
			{
				result.DefaultCellStyle.Font = column.CellFont;
				// Mono's text cell draws no text where its font does not fit the row: the rows are
				// made high enough for it.
				if (result is DataGridViewTextBoxColumn && RowTemplate.Height < column.CellFont.Height + 5)
					RowTemplate.Height = column.CellFont.Height + 5;
			}
			if (!column.CellForeColor.IsEmpty)
				result.DefaultCellStyle.ForeColor = column.CellForeColor;
			return result;
		}

		private void RebuildColumns()
		{
			if (_initializing)
				return;
			if (IsCurrentCellInEditMode)
				CancelEdit();
			Columns.Clear();
			for (int i = 0; i < _rootTable.Columns.Count; i++)
				Columns.Add(MakeColumn(_rootTable.Columns[i]));
			SyncRowCount();
			UpdateSortGlyphs();
		}

		internal void OnColumnChanged(GridEXColumn column)
		{
			if (_initializing)
				return;
			int index = _rootTable.Columns.IndexOf(column);
			if (index < 0 || index >= Columns.Count)
				return;
			if (IsCurrentCellInEditMode)
				CancelEdit();
			bool wasCurrent = CurrentCell != null && CurrentCell.ColumnIndex == index;
			int row = CurrentCell != null ? CurrentCell.RowIndex : -1;
			Columns.RemoveAt(index);
			Columns.Insert(index, MakeColumn(column));
			if (Columns.Count == 1)
				SyncRowCount();
			if (wasCurrent && column.Visible && row >= 0 && row < base.RowCount)
				CurrentCell = this[index, row];
			UpdateSortGlyphs();
		}

		internal void OnColumnAdded(GridEXColumn column)
		{
			if (_initializing)
				return;
			Columns.Add(MakeColumn(column));
			if (Columns.Count == 1)
				SyncRowCount();
		}

		internal void OnColumnRemoved(int index)
		{
			if (_initializing || index >= Columns.Count)
				return;
			if (IsCurrentCellInEditMode)
				CancelEdit();
			Columns.RemoveAt(index);
		}

		private void UpdateSortGlyphs()
		{
			foreach (DataGridViewColumn dataGridViewColumn in Columns)
			{
				System.Windows.Forms.SortOrder glyph = System.Windows.Forms.SortOrder.None;
				for (int i = 0; i < _rootTable.SortKeys.Count; i++)
				{
					if (_rootTable.SortKeys[i].Column == dataGridViewColumn.Tag)
					{
						glyph = _rootTable.SortKeys[i].Order == global::Janus.Windows.GridEX.SortOrder.Descending ? System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.Ascending;
						break;
					}
				}
				dataGridViewColumn.HeaderCell.SortGlyphDirection = glyph;
			}
		}

		#endregion

		#region Rows shown

		private void MarkViewDirty()
		{
			_viewDirty = true;
			if (!_syncPosted && IsHandleCreated)
			{
				_syncPosted = true;
				BeginInvoke(new MethodInvoker(PostedSync));
			}
		}

		private void PostedSync()
		{
			_syncPosted = false;
			EnsureView();
		}

		private void EnsureView()
		{
			if (_viewDirty)
				RebuildView();
		}

		internal void OnViewSettingsChanged()
		{
			RebuildView();
		}

		internal void OnSortKeysChanged()
		{
			RebuildView();
			if (SortKeysChanged != null)
				SortKeysChanged(this, EventArgs.Empty);
		}

		/// <summary>Lists the records that meet the filter, sorted, and keeps the current record current.</summary>
		private void RebuildView()
		{
			_viewDirty = false;
			if (_initializing)
				return;
			DataRow current = CurrentDataRow;
			ArrayList rows = new ArrayList();
			Hashtable order = new Hashtable();
			if (_table != null)
			{
				foreach (DataRow row in _table.Rows)
				{
					if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
						continue;
					order[row] = order.Count;
					LoadRow(row, false, -1);
					if (_rootTable.FilterCondition != null && !_rootTable.FilterCondition.Matches(this, row))
						continue;
					rows.Add(row);
				}
			}
			if (_rootTable.SortKeys.Count > 0)
				rows.Sort(new RowComparer(this, order));
			_view = rows;
			if (IsCurrentCellInEditMode)
				CancelEdit();
			SyncRowCount();
			UpdateSortGlyphs();
			if (current != null)
			{
				int index = _view.IndexOf(current);
				if (index >= 0)
					SetCurrent(index, -1);
			}
			Invalidate();
		}

		private class RowComparer : IComparer
		{
			private GridEX _grid;
			private Hashtable _order;

			public RowComparer(GridEX grid, Hashtable order)
			{
				_grid = grid;
				_order = order;
			}

			public int Compare(object x, object y)
			{
				DataRow a = (DataRow)x;
				DataRow b = (DataRow)y;
				GridEXSortKeyCollection keys = _grid.RootTable.SortKeys;
				for (int i = 0; i < keys.Count; i++)
				{
					int result = CompareValues(_grid.GetCellValue(a, keys[i].Column), _grid.GetCellValue(b, keys[i].Column));
					if (keys[i].Order == global::Janus.Windows.GridEX.SortOrder.Descending)
						result = -result;
					if (result != 0)
						return result;
				}
				return ((int)_order[a]).CompareTo((int)_order[b]);
			}

			private static int CompareValues(object a, object b)
			{
				bool aNull = a == null || a == DBNull.Value;
				bool bNull = b == null || b == DBNull.Value;
				if (aNull || bNull)
					return aNull == bNull ? 0 : (aNull ? -1 : 1);
				if (a is string && b is string)
					return String.Compare((string)a, (string)b, StringComparison.CurrentCultureIgnoreCase);
				if (a.GetType() == b.GetType() && a is IComparable)
					return ((IComparable)a).CompareTo(b);
				try
				{
					return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
				}
				catch (Exception)
				{
					return String.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
				}
			}
		}

		/// <summary>One DataGridView row for each record shown, and one for the new-record row.</summary>
		private void SyncRowCount()
		{
			int wanted = 0;
			if (_table != null && Columns.Count > 0)
				wanted = _view.Count + (AddNewAllowed ? 1 : 0);
			if (base.RowCount == wanted)
				return;
			// Under Mono, dropping many rows one by one is slow; clearing and adding back is not.
			if (wanted < base.RowCount - 1)
				Rows.Clear();
			base.RowCount = wanted;
		}

		/// <summary>Raises LoadingRow for a record not loaded yet, or again when forced.</summary>
		private void LoadRow(DataRow row, bool force, int position)
		{
			if (_loaded.Contains(row) && !force)
				return;
			if (!_loaded.Contains(row))
				_loaded[row] = new Hashtable();
			if (LoadingRow != null)
				LoadingRow(this, new RowLoadEventArgs(new GridEXRow(this, row, position)));
		}

		internal object GetCellValue(DataRow row, GridEXColumn column)
		{
			if (row == null || column == null || row.RowState == DataRowState.Deleted)
				return DBNull.Value;
			string member = column.DataMember;
			if (member.Length > 0 && row.Table.Columns.Contains(member))
			{
				try
				{
					return row[member];
				}
				catch (RowNotInTableException)
				{
					// A record cleared from its table since it was shown.
					return DBNull.Value;
				}
			}
			Hashtable values = (Hashtable)_loaded[row];
			if (values != null && values.Contains(column.Key))
				return values[column.Key];
			return DBNull.Value;
		}

		internal void SetCellValue(DataRow row, GridEXColumn column, object value)
		{
			if (value == null)
				value = DBNull.Value;
			string member = column.DataMember;
			if (member.Length > 0 && row.Table.Columns.Contains(member))
			{
				row[member] = value;
			}
			else
			{
				Hashtable values = (Hashtable)_loaded[row];
				if (values == null)
				{
					values = new Hashtable();
					_loaded[row] = values;
				}
				values[column.Key] = value;
				Invalidate();
			}
		}

		internal string GetCellText(DataRow row, GridEXColumn column)
		{
			object value = GetCellValue(row, column);
			if (column.ShowsValueList)
			{
				string text = column.ValueList.TextOf(value);
				return text == null ? "" : text;
			}
			return value == DBNull.Value ? "" : value.ToString();
		}

		private GridEXColumn SelectorColumn
		{
			get
			{
				for (int i = 0; i < _rootTable.Columns.Count; i++)
				{
					if (_rootTable.Columns[i].ActAsSelector)
						return _rootTable.Columns[i];
				}
				return null;
			}
		}

		internal bool IsRowChecked(DataRow row)
		{
			GridEXColumn selector = SelectorColumn;
			if (selector == null)
				return false;
			object value = GetCellValue(row, selector);
			return value is bool && (bool)value;
		}

		internal void SetRowChecked(DataRow row, bool value)
		{
			GridEXColumn selector = SelectorColumn;
			if (selector != null)
				SetCellValue(row, selector, value);
		}

		private DataRow CurrentDataRow
		{
			get
			{
				if (CurrentCell == null || CurrentCell.RowIndex < 0 || CurrentCell.RowIndex >= _view.Count)
					return null;
				return (DataRow)_view[CurrentCell.RowIndex];
			}
		}

		#endregion

		#region Rows and cells for the callers

		/// <summary>The number of rows shown (the new-record row not counted).</summary>
		public new int RowCount
		{
			get
			{
				EnsureView();
				return _view.Count;
			}
		}

		/// <summary>The position of the current row, or -1 when no record is current.</summary>
		public int Row
		{
			get
			{
				EnsureView();
				if (CurrentDataRow == null)
					return -1;
				return CurrentCell.RowIndex;
			}
		}

		/// <summary>The row at this position, or null.</summary>
		public GridEXRow GetRow(int position)
		{
			EnsureView();
			if (position < 0 || position >= _view.Count)
				return null;
			return new GridEXRow(this, (DataRow)_view[position], position);
		}

		public GridEXRow[] GetRows()
		{
			EnsureView();
			GridEXRow[] rows = new GridEXRow[_view.Count];
			for (int i = 0; i < _view.Count; i++)
				rows[i] = new GridEXRow(this, (DataRow)_view[i], i);
			return rows;
		}

		/// <summary>The rows shown whose check box is checked.</summary>
		public GridEXRow[] GetCheckedRows()
		{
			EnsureView();
			ArrayList rows = new ArrayList();
			for (int i = 0; i < _view.Count; i++)
			{
				if (IsRowChecked((DataRow)_view[i]))
					rows.Add(new GridEXRow(this, (DataRow)_view[i], i));
			}
			return (GridEXRow[])rows.ToArray(typeof(GridEXRow));
		}

		/// <summary>Clears the check box of every record.</summary>
		public void UnCheckAllRecords()
		{
			GridEXColumn selector = SelectorColumn;
			if (_table == null || selector == null)
				return;
			foreach (DataRow row in _table.Rows)
			{
				if (row.RowState != DataRowState.Deleted && IsRowChecked(row))
					SetCellValue(row, selector, false);
			}
		}

		/// <summary>The value of this column in the current row.</summary>
		public object GetValue(int column)
		{
			GridEXRow row = GetRow(Row);
			if (row == null)
				return DBNull.Value;
			return row.Cells[column].Value;
		}

		public GridEXSelectedItemCollection SelectedItems
		{
			get { return _selectedItems; }
		}

		internal ArrayList SelectedPositions()
		{
			EnsureView();
			ArrayList positions = new ArrayList();
			foreach (DataGridViewRow row in SelectedRows)
			{
				if (row.Index >= 0 && row.Index < _view.Count)
					positions.Add(row.Index);
			}
			positions.Sort();
			return positions;
		}

		internal void SelectPosition(int position)
		{
			EnsureView();
			if (position < 0 || position >= _view.Count)
				return;
			SetCurrent(position, -1);
			Rows[position].Selected = true;
		}

		/// <summary>The first row in view, or -1 when there is none.</summary>
		public int FirstRow
		{
			get
			{
				EnsureView();
				if (_view.Count == 0)
					return -1;
				return FirstDisplayedScrollingRowIndex;
			}
			set
			{
				EnsureView();
				if (value >= 0 && value < base.RowCount)
					FirstDisplayedScrollingRowIndex = value;
			}
		}

		/// <summary>The column of the current cell.</summary>
		public GridEXColumn CurrentColumn
		{
			get
			{
				if (CurrentCell == null)
					return null;
				return ColumnAt(CurrentCell.ColumnIndex);
			}
			set
			{
				int index = _rootTable.Columns.IndexOf(value);
				if (index < 0 || CurrentCell == null)
					return;
				int row = CurrentCell.RowIndex;
				if (_inCurrentCellChanged)
				{
					BeginInvoke(new MethodInvoker(delegate { SetCurrent(row, index); }));
					return;
				}
				SetCurrent(row, index);
			}
		}

		private void SetCurrent(int row, int column)
		{
			if (row < 0 || row >= base.RowCount)
				return;
			if (column < 0 || column >= Columns.Count || !Columns[column].Visible)
			{
				column = CurrentCell != null ? CurrentCell.ColumnIndex : -1;
				if (column < 0 || !Columns[column].Visible)
				{
					DataGridViewColumn first = Columns.GetFirstColumn(DataGridViewElementStates.Visible);
					if (first == null)
						return;
					column = first.Index;
				}
			}
			if (CurrentCell != null && CurrentCell.RowIndex == row && CurrentCell.ColumnIndex == column)
				return;
			if (IsCurrentCellInEditMode)
				EndEdit();
			CurrentCell = this[column, row];
		}

		public void MoveTo(GridEXRow row)
		{
			EnsureView();
			int index = _view.IndexOf(row.DataRow);
			if (index >= 0)
				SetCurrent(index, -1);
		}

		public void MoveFirst()
		{
			EnsureView();
			if (_view.Count > 0)
				SetCurrent(0, -1);
		}

		/// <summary>Makes the new-record row current.</summary>
		public void MoveToNewRecord()
		{
			EnsureView();
			if (!AddNewAllowed)
				return;
			// Ending an edit of the new-record row adds its record; the new-record row then moves down.
			if (IsCurrentCellInEditMode)
				EndEdit();
			SyncRowCount();
			SetCurrent(_view.Count, -1);
		}

		/// <summary>Moves to the next row after startRow (-1: from the first) that meets the condition.</summary>
		public bool Find(GridEXFilterCondition condition, int startRow, int direction)
		{
			EnsureView();
			int step = direction < 0 ? -1 : 1;
			int i = startRow < 0 ? (step > 0 ? 0 : _view.Count - 1) : startRow + step;
			for (; i >= 0 && i < _view.Count; i += step)
			{
				if (condition.Matches(this, (DataRow)_view[i]))
				{
					SetCurrent(i, -1);
					return true;
				}
			}
			return false;
		}

		/// <summary>Deletes the current record, unless a DeletingRecords handler cancels.</summary>
		public void Delete()
		{
			int position = Row;
			if (position < 0)
				return;
			if (IsCurrentCellInEditMode)
				CancelEdit();
			CancelEventArgs cancel = new CancelEventArgs();
			if (DeletingRecords != null)
				DeletingRecords(this, cancel);
			if (cancel.Cancel)
				return;
			DataRow row = (DataRow)_view[position];
			_selfChange++;
			try
			{
				row.Delete();
			}
			finally
			{
				_selfChange--;
			}
			_view.RemoveAt(position);
			_loaded.Remove(row);
			SyncRowCount();
			Invalidate();
			if (RecordsDeleted != null)
				RecordsDeleted(this, EventArgs.Empty);
		}

		#endregion

		#region DataGridView virtual mode

		protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
		{
			base.OnCellValueNeeded(e);
			GridEXColumn column = ColumnAt(e.ColumnIndex);
			if (column == null)
				return;
			if (e.RowIndex < 0 || e.RowIndex >= _view.Count)
			{
				e.Value = column.IsCheckBox ? (object)false : null;
				return;
			}
			DataRow row = (DataRow)_view[e.RowIndex];
			if (column.ColumnType == GridEXColumn.Kind.Image)
			{
				e.Value = null;
				return;
			}
			object value = GetCellValue(row, column);
			if (column.IsCheckBox)
				e.Value = value is bool ? value : false;
			else if (column.ShowsValueList)
				e.Value = column.ValueList.TextOf(value);
			else
				e.Value = value == DBNull.Value ? null : value;
		}

		protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
		{
			// Each painting of a row raises FormattingRow once, before its cells are formatted.
			_formatRow = null;
			base.OnRowPrePaint(e);
		}

		private GridEXRow FormattedRow(int position)
		{
			DataRow row = (DataRow)_view[position];
			if (_formatRow == null || _formatRow.DataRow != row)
			{
				_formatRow = new GridEXRow(this, row, position);
				if (FormattingRow != null)
					FormattingRow(this, new RowLoadEventArgs(_formatRow));
			}
			return _formatRow;
		}

		private static readonly Image NoImage = new Bitmap(1, 1);

		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			GridEXColumn column = ColumnAt(e.ColumnIndex);
			if (column != null && e.RowIndex >= 0 && e.RowIndex < _view.Count)
			{
				GridEXRow row = FormattedRow(e.RowIndex);
				GridEXCell cell = row.Cells[_rootTable.Columns.IndexOf(column)];
				if (column.ColumnType == GridEXColumn.Kind.Image)
				{
					int index = cell.ImageIndex;
					// No image: an empty one, as Mono's image cell draws a "missing" glyph for null.
					Image image = NoImage;
					if (_externalImageList != null && index >= 0 && index < _externalImageList.Images.Count)
						image = _externalImageList.Images[index];
					e.Value = image;
					e.FormattingApplied = true;
				}
				else if (row.Texts.Contains(column))
				{
					e.Value = row.Texts[column];
					e.FormattingApplied = true;
				}
			}
			base.OnCellFormatting(e);
		}

		protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
		{
			base.OnRowPostPaint(e);
			if (RowHeadersVisible && AddNewAllowed && e.RowIndex == _view.Count && (CurrentCell == null || CurrentCell.RowIndex != e.RowIndex))
			{
				Rectangle header = new Rectangle(e.RowBounds.X, e.RowBounds.Y, RowHeadersWidth, e.RowBounds.Height);
				TextRenderer.DrawText(e.Graphics, "*", Font, header, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}

		protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
		{
			base.OnCellMouseClick(e);
			if (e.Button == MouseButtons.Left)
				ToggleCheck(e.RowIndex, e.ColumnIndex);
		}

		/// <summary>A click on a check box of a record, or Space on it, checks or clears it at once.</summary>
		private void ToggleCheck(int position, int columnIndex)
		{
			GridEXColumn column = ColumnAt(columnIndex);
			if (column == null || !column.IsCheckBox || column.EditType == EditType.NoEdit || _allowEdit == InheritableBoolean.False)
				return;
			if (position < 0 || position >= _view.Count)
				return;
			DataRow row = (DataRow)_view[position];
			object value = GetCellValue(row, column);
			bool check = !(value is bool && (bool)value);
			_selfChange++;
			try
			{
				SetCellValue(row, column, check);
			}
			finally
			{
				_selfChange--;
			}
			LoadRow(row, true, position);
			InvalidateRow(position);
			Post(delegate
			{
				if (CellValueChanged != null)
					CellValueChanged(this, new ColumnActionEventArgs(column));
				if (RecordUpdated != null)
					RecordUpdated(this, EventArgs.Empty);
			});
		}

		protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
		{
			base.OnCellValuePushed(e);
			GridEXColumn column = ColumnAt(e.ColumnIndex);
			if (column == null || _table == null || e.RowIndex < 0)
				return;
			object value = e.Value;
			if (column.ShowsValueList)
				value = column.ValueList.ValueOf(value);
			try
			{
				value = ToColumnType(column, value);
			}
			catch (Exception)
			{
				// A text that is not a value of the column's type leaves the record as it was.
				return;
			}
			// Leaving a cell hands its value back even when it was not changed: that changes nothing,
			// and an empty new-record row adds no record.
			if (e.RowIndex >= _view.Count)
			{
				if (IsEmpty(value))
					return;
			}
			else
			{
				object old = GetCellValue((DataRow)_view[e.RowIndex], column);
				if (IsEmpty(old) ? IsEmpty(value) : old.Equals(value))
					return;
			}
			bool added = false;
			DataRow row;
			_selfChange++;
			try
			{
				if (e.RowIndex >= _view.Count)
				{
					row = _table.NewRow();
					SetCellValue(row, column, value);
					_table.Rows.Add(row);
					_view.Add(row);
					added = true;
				}
				else
				{
					row = (DataRow)_view[e.RowIndex];
					SetCellValue(row, column, value);
				}
			}
			finally
			{
				_selfChange--;
			}
			LoadRow(row, true, e.RowIndex);
			Post(delegate
			{
				if (CellValueChanged != null)
					CellValueChanged(this, new ColumnActionEventArgs(column));
				if (added)
				{
					SyncRowCount();
					Invalidate();
					if (RecordAdded != null)
						RecordAdded(this, EventArgs.Empty);
				}
				else if (RecordUpdated != null)
				{
					RecordUpdated(this, EventArgs.Empty);
				}
			});
		}

		private static bool IsEmpty(object value)
		{
			return value == null || value == DBNull.Value || (value is string && ((string)value).Length == 0);
		}

		/// <summary>An edited value in the type of the record's column; an empty text is no value.</summary>
		private object ToColumnType(GridEXColumn column, object value)
		{
			if (value == null || _table == null || column.DataMember.Length == 0 || !_table.Columns.Contains(column.DataMember))
				return value;
			Type type = _table.Columns[column.DataMember].DataType;
			if (value.GetType() == type)
				return value;
			if (value is string && ((string)value).Length == 0)
				return DBNull.Value;
			return Convert.ChangeType(value, type);
		}

		protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
		{
			// A value the cell cannot take (a text not in a drop-down list, a number that does not parse)
			// leaves the record as it was.
			e.ThrowException = false;
			base.OnDataError(false, e);
		}

		protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
		{
			base.OnEditingControlShowing(e);
			if (_editingCombo != null)
			{
				_editingCombo.SelectionChangeCommitted -= new EventHandler(EditingComboSelectionChangeCommitted);
				_editingCombo.DropDownClosed -= new EventHandler(EditingComboDropDownClosed);
			}
			_editingCombo = e.Control as ComboBox;
			if (_editingCombo != null)
			{
				_editingCombo.SelectionChangeCommitted += new EventHandler(EditingComboSelectionChangeCommitted);
				_editingCombo.DropDownClosed += new EventHandler(EditingComboDropDownClosed);
			}
		}

		private void EditingComboSelectionChangeCommitted(object sender, EventArgs e)
		{
			// A pick in a drop-down list takes effect at once.
			NotifyCurrentCellDirty(true);
			CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		private void EditingComboDropDownClosed(object sender, EventArgs e)
		{
			Post(delegate
			{
				if (DropDownHide != null)
					DropDownHide(this, new DropDownHideEventArgs());
			});
		}

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			_inCurrentCellChanged = true;
			try
			{
				base.OnCurrentCellChanged(e);
			}
			finally
			{
				_inCurrentCellChanged = false;
			}
		}

		protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
		{
			base.OnColumnHeaderMouseClick(e);
			GridEXColumn column = ColumnAt(e.ColumnIndex);
			if (e.Button != MouseButtons.Left || column == null)
				return;
			if (ColumnHeaderClick != null)
				ColumnHeaderClick(this, new ColumnActionEventArgs(column));
			if (_automaticSort)
			{
				global::Janus.Windows.GridEX.SortOrder order = global::Janus.Windows.GridEX.SortOrder.Ascending;
				if (_rootTable.SortKeys.Count > 0 && _rootTable.SortKeys[0].Column == column && _rootTable.SortKeys[0].Order == global::Janus.Windows.GridEX.SortOrder.Ascending)
					order = global::Janus.Windows.GridEX.SortOrder.Descending;
				_rootTable.SortKeys.ClearKeys();
				_rootTable.SortKeys.Add(new GridEXSortKey(column, order));
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && _allowDelete == InheritableBoolean.True && !IsCurrentCellInEditMode)
			{
				Delete();
				e.Handled = true;
				return;
			}
			if (e.KeyCode == Keys.Space && CurrentCell != null && ColumnAt(CurrentCell.ColumnIndex) != null && ColumnAt(CurrentCell.ColumnIndex).IsCheckBox)
			{
				ToggleCheck(CurrentCell.RowIndex, CurrentCell.ColumnIndex);
				e.Handled = true;
				return;
			}
			base.OnKeyDown(e);
		}

		protected override void OnScroll(ScrollEventArgs e)
		{
			base.OnScroll(e);
			if (Scroll != null)
				Scroll(this, EventArgs.Empty);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			EnsureView();
		}

		/// <summary>Runs after the DataGridView has finished the edit or event in hand.</summary>
		private void Post(MethodInvoker method)
		{
			if (IsHandleCreated && !IsDisposed)
				BeginInvoke(method);
			else
				method();
		}

		#endregion
	}
}
