// Stand-in for the Infragistics NetAdvantage WinForms library (namespace
// Infragistics.Win.UltraWinGrid): the grid, built on the Windows Forms DataGridView, and the
// multi-column combo, built on the ComboBox, with the layout, band, column, row and cell objects
// and the events the forms use. Written from the callers in this repository.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public enum AllowAddNew
	{
		No,
		TemplateOnTopWithTabRepeat
	}

	public enum AllowColMoving
	{
		NotAllowed
	}

	public enum AllowColSizing
	{
		Free
	}

	public enum AllowColSwapping
	{
		NotAllowed
	}

	public enum AllowGroupMoving
	{
		NotAllowed
	}

	public enum AllowGroupSwapping
	{
		NotAllowed
	}

	public enum CellClickAction
	{
		RowSelect,
		EditAndSelectText
	}

	public enum ColumnAutoSizeMode
	{
		AllRowsInBand
	}

	public enum ColumnSizingArea
	{
		EntireColumn
	}

	public enum FixedHeaderIndicator
	{
		Button
	}

	public enum HeaderClickAction
	{
		Select,
		SortMulti,
		ExternalSortSingle
	}

	public enum LabelPosition
	{
		None
	}

	public enum RowConnectorStyle
	{
		Solid
	}

	public enum RowLayoutSizing
	{
		Both
	}

	public enum RowLayoutLabelStyle
	{
		WithCellData
	}

	public enum RowSizing
	{
		Fixed,
		Free
	}

	public enum ScrollBounds
	{
		ScrollToFill,
		ScrollToLastItem
	}

	public enum ScrollStyle
	{
		Immediate,
		Deferred
	}

	public enum SelectType
	{
		None,
		Single,
		Extended
	}

	public enum SortIndicator
	{
		None
	}

	public enum TabNavigation
	{
		NextControl
	}

	public enum ViewStyle
	{
		SingleBand
	}

	public enum UltraComboStyle
	{
		DropDownList
	}

	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

	public class AfterSelectChangeEventArgs : EventArgs
	{
		private Type type;

		internal AfterSelectChangeEventArgs(Type type)
		{
			this.type = type;
		}

		/// <summary>
		/// The kind of object whose selection changed (rows: typeof(UltraGridRow)).
		/// </summary>
		public Type Type
		{
			get { return this.type; }
		}
	}

	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

	public class InitializeRowEventArgs : EventArgs
	{
		private UltraGridRow row;

		internal InitializeRowEventArgs(UltraGridRow row)
		{
			this.row = row;
		}

		public UltraGridRow Row
		{
			get { return this.row; }
		}
	}

	public delegate void RowEventHandler(object sender, RowEventArgs e);

	public class RowEventArgs : EventArgs
	{
		private UltraGridRow row;

		internal RowEventArgs(UltraGridRow row)
		{
			this.row = row;
		}

		public UltraGridRow Row
		{
			get { return this.row; }
		}
	}

	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

	public class InitializeLayoutEventArgs : EventArgs
	{
		internal InitializeLayoutEventArgs()
		{
		}
	}

	/// <summary>
	/// Settings that a band, or the whole layout, gives its rows, cells and headers. A band's
	/// setting wins over the layout's; one left unset takes the layout's or the default.
	/// </summary>
	public class UltraGridOverride
	{
		internal UltraGridLayout layout;
		internal Appearance activeCellAppearance;
		internal Appearance cellAppearance;
		internal Appearance headerAppearance;
		internal Appearance rowAppearance;
		internal Appearance selectedRowAppearance;
		internal AllowAddNew? allowAddNew;
		internal AllowColMoving? allowColMoving;
		internal AllowColSizing? allowColSizing;
		internal AllowColSwapping? allowColSwapping;
		internal DefaultableBoolean? allowDelete;
		internal AllowGroupMoving? allowGroupMoving;
		internal AllowGroupSwapping? allowGroupSwapping;
		internal DefaultableBoolean? allowRowFiltering;
		internal RowLayoutSizing? allowRowLayoutCellSizing;
		internal RowLayoutSizing? allowRowLayoutLabelSizing;
		internal DefaultableBoolean? allowUpdate;
		internal UIElementBorderStyle? borderStyleCell;
		internal UIElementBorderStyle? borderStyleHeader;
		internal UIElementBorderStyle? borderStyleRow;
		internal CellClickAction? cellClickAction;
		internal ColumnAutoSizeMode? columnAutoSizeMode;
		internal ColumnSizingArea? columnSizingArea;
		internal int defaultRowHeight;
		internal HeaderClickAction? headerClickAction;
		internal string nullText;
		internal DefaultableBoolean? rowSelectors;
		internal RowSizing? rowSizing;
		internal SelectType? selectTypeCell;
		internal SelectType? selectTypeCol;
		internal SelectType? selectTypeGroupByRow;
		internal SelectType? selectTypeRow;

		private void Changed()
		{
			if (this.layout != null)
				this.layout.OnChanged();
		}

		private Appearance Lazy(ref Appearance a)
		{
			if (a == null)
				a = new Appearance();
			return a;
		}

		public Appearance ActiveCellAppearance
		{
			get { return this.Lazy(ref this.activeCellAppearance); }
			set { this.activeCellAppearance = value; this.Changed(); }
		}

		public Appearance CellAppearance
		{
			get { return this.Lazy(ref this.cellAppearance); }
			set { this.cellAppearance = value; this.Changed(); }
		}

		public Appearance HeaderAppearance
		{
			get { return this.Lazy(ref this.headerAppearance); }
			set { this.headerAppearance = value; this.Changed(); }
		}

		public Appearance RowAppearance
		{
			get { return this.Lazy(ref this.rowAppearance); }
			set { this.rowAppearance = value; this.Changed(); }
		}

		public Appearance SelectedRowAppearance
		{
			get { return this.Lazy(ref this.selectedRowAppearance); }
			set { this.selectedRowAppearance = value; this.Changed(); }
		}

		public AllowAddNew AllowAddNew
		{
			get { return this.allowAddNew.GetValueOrDefault(); }
			set { this.allowAddNew = value; this.Changed(); }
		}

		public AllowColMoving AllowColMoving
		{
			get { return this.allowColMoving.GetValueOrDefault(); }
			set { this.allowColMoving = value; this.Changed(); }
		}

		public AllowColSizing AllowColSizing
		{
			get { return this.allowColSizing.GetValueOrDefault(); }
			set { this.allowColSizing = value; this.Changed(); }
		}

		public AllowColSwapping AllowColSwapping
		{
			get { return this.allowColSwapping.GetValueOrDefault(); }
			set { this.allowColSwapping = value; this.Changed(); }
		}

		public DefaultableBoolean AllowDelete
		{
			get { return this.allowDelete.GetValueOrDefault(DefaultableBoolean.True); }
			set { this.allowDelete = value; this.Changed(); }
		}

		public AllowGroupMoving AllowGroupMoving
		{
			get { return this.allowGroupMoving.GetValueOrDefault(); }
			set { this.allowGroupMoving = value; this.Changed(); }
		}

		public AllowGroupSwapping AllowGroupSwapping
		{
			get { return this.allowGroupSwapping.GetValueOrDefault(); }
			set { this.allowGroupSwapping = value; this.Changed(); }
		}

		public DefaultableBoolean AllowRowFiltering
		{
			get { return this.allowRowFiltering.GetValueOrDefault(DefaultableBoolean.False); }
			set { this.allowRowFiltering = value; this.Changed(); }
		}

		public RowLayoutSizing AllowRowLayoutCellSizing
		{
			get { return this.allowRowLayoutCellSizing.GetValueOrDefault(); }
			set { this.allowRowLayoutCellSizing = value; this.Changed(); }
		}

		public RowLayoutSizing AllowRowLayoutLabelSizing
		{
			get { return this.allowRowLayoutLabelSizing.GetValueOrDefault(); }
			set { this.allowRowLayoutLabelSizing = value; this.Changed(); }
		}

		public DefaultableBoolean AllowUpdate
		{
			get { return this.allowUpdate.GetValueOrDefault(DefaultableBoolean.True); }
			set { this.allowUpdate = value; this.Changed(); }
		}

		public UIElementBorderStyle BorderStyleCell
		{
			get { return this.borderStyleCell.GetValueOrDefault(UIElementBorderStyle.Solid); }
			set { this.borderStyleCell = value; this.Changed(); }
		}

		public UIElementBorderStyle BorderStyleHeader
		{
			get { return this.borderStyleHeader.GetValueOrDefault(UIElementBorderStyle.Solid); }
			set { this.borderStyleHeader = value; this.Changed(); }
		}

		public UIElementBorderStyle BorderStyleRow
		{
			get { return this.borderStyleRow.GetValueOrDefault(UIElementBorderStyle.Solid); }
			set { this.borderStyleRow = value; this.Changed(); }
		}

		public CellClickAction CellClickAction
		{
			get { return this.cellClickAction.GetValueOrDefault(CellClickAction.EditAndSelectText); }
			set { this.cellClickAction = value; this.Changed(); }
		}

		public ColumnAutoSizeMode ColumnAutoSizeMode
		{
			get { return this.columnAutoSizeMode.GetValueOrDefault(); }
			set { this.columnAutoSizeMode = value; this.Changed(); }
		}

		public ColumnSizingArea ColumnSizingArea
		{
			get { return this.columnSizingArea.GetValueOrDefault(); }
			set { this.columnSizingArea = value; this.Changed(); }
		}

		public int DefaultRowHeight
		{
			get { return this.defaultRowHeight; }
			set { this.defaultRowHeight = value; this.Changed(); }
		}

		public HeaderClickAction HeaderClickAction
		{
			get { return this.headerClickAction.GetValueOrDefault(HeaderClickAction.Select); }
			set { this.headerClickAction = value; this.Changed(); }
		}

		public string NullText
		{
			get { return this.nullText == null ? "" : this.nullText; }
			set { this.nullText = value; this.Changed(); }
		}

		public DefaultableBoolean RowSelectors
		{
			get { return this.rowSelectors.GetValueOrDefault(DefaultableBoolean.True); }
			set { this.rowSelectors = value; this.Changed(); }
		}

		public RowSizing RowSizing
		{
			get { return this.rowSizing.GetValueOrDefault(RowSizing.Free); }
			set { this.rowSizing = value; this.Changed(); }
		}

		public SelectType SelectTypeCell
		{
			get { return this.selectTypeCell.GetValueOrDefault(SelectType.Extended); }
			set { this.selectTypeCell = value; this.Changed(); }
		}

		public SelectType SelectTypeCol
		{
			get { return this.selectTypeCol.GetValueOrDefault(SelectType.Extended); }
			set { this.selectTypeCol = value; this.Changed(); }
		}

		public SelectType SelectTypeGroupByRow
		{
			get { return this.selectTypeGroupByRow.GetValueOrDefault(SelectType.Extended); }
			set { this.selectTypeGroupByRow = value; this.Changed(); }
		}

		public SelectType SelectTypeRow
		{
			get { return this.selectTypeRow.GetValueOrDefault(SelectType.Extended); }
			set { this.selectTypeRow = value; this.Changed(); }
		}
	}

	public class AddNewBox
	{
		private UIElementButtonStyle buttonStyle;
		private string prompt = "";

		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set { this.buttonStyle = value; }
		}

		public string Prompt
		{
			get { return this.prompt; }
			set { this.prompt = value; }
		}
	}

	public class GroupByBox
	{
		private bool hidden = true;
		private string prompt = "";

		public bool Hidden
		{
			get { return this.hidden; }
			set { this.hidden = value; }
		}

		public string Prompt
		{
			get { return this.prompt; }
			set { this.prompt = value; }
		}
	}

	/// <summary>
	/// The bands of a layout; the designer adds them through BandsSerializer, the code reads
	/// Bands[0].
	/// </summary>
	public class BandsCollection : CollectionBase
	{
		private UltraGridLayout layout;

		internal BandsCollection(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		public UltraGridBand this[int index]
		{
			get { return (UltraGridBand)this.InnerList[index]; }
		}

		public int Add(UltraGridBand band)
		{
			this.RemoveMadeBands();
			band.layout = this.layout;
			int i = this.InnerList.Add(band);
			this.layout.OnChanged();
			return i;
		}

		public void AddRange(UltraGridBand[] bands)
		{
			this.RemoveMadeBands();
			foreach (UltraGridBand band in bands)
			{
				band.layout = this.layout;
				this.InnerList.Add(band);
			}
			this.layout.OnChanged();
		}

		/// <summary>
		/// Adds the band made from the data source when none was given.
		/// </summary>
		internal void AddMade(UltraGridBand band)
		{
			band.layout = this.layout;
			band.made = true;
			this.InnerList.Add(band);
		}

		/// <summary>
		/// A band given by the designer replaces one made from the data source before it.
		/// </summary>
		private void RemoveMadeBands()
		{
			for (int i = this.InnerList.Count - 1; i >= 0; i--)
			{
				if (((UltraGridBand)this.InnerList[i]).made)
					this.InnerList.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// The layout of a grid or combo: its bands, the overrides for all bands, the named
	/// appearances rows can be given, and whole-grid settings.
	/// </summary>
	public class UltraGridLayout
	{
		private BandsCollection bands;
		private UltraGridOverride overrideSettings;
		private AppearancesCollection appearances = new AppearancesCollection();
		private Appearance appearance;
		private AddNewBox addNewBox = new AddNewBox();
		private GroupByBox groupByBox = new GroupByBox();
		private bool autoFitColumns;
		private UIElementBorderStyle? borderStyle;
		private int maxColScrollRegions;
		private int maxRowScrollRegions;
		private RowConnectorStyle rowConnectorStyle;
		private ScrollBounds scrollBounds;
		private ScrollStyle scrollStyle;
		private TabNavigation tabNavigation;
		private ViewStyle viewStyle;
		internal event EventHandler Changed;

		internal UltraGridLayout()
		{
			this.bands = new BandsCollection(this);
			this.overrideSettings = new UltraGridOverride();
			this.overrideSettings.layout = this;
		}

		internal void OnChanged()
		{
			if (this.Changed != null)
				this.Changed(this, EventArgs.Empty);
		}

		public BandsCollection Bands
		{
			get { return this.bands; }
		}

		public BandsCollection BandsSerializer
		{
			get { return this.bands; }
		}

		public UltraGridOverride Override
		{
			get { return this.overrideSettings; }
		}

		public AppearancesCollection Appearances
		{
			get { return this.appearances; }
		}

		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set { this.appearance = value; this.OnChanged(); }
		}

		internal Appearance AppearanceIfSet
		{
			get { return this.appearance; }
		}

		public AddNewBox AddNewBox
		{
			get { return this.addNewBox; }
		}

		public GroupByBox GroupByBox
		{
			get { return this.groupByBox; }
		}

		public bool AutoFitColumns
		{
			get { return this.autoFitColumns; }
			set { this.autoFitColumns = value; this.OnChanged(); }
		}

		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle.GetValueOrDefault(UIElementBorderStyle.Solid); }
			set { this.borderStyle = value; this.OnChanged(); }
		}

		internal bool HasBorderStyle
		{
			get { return this.borderStyle.HasValue; }
		}

		/// <summary>
		/// This stub only stores these two values, because it has no scroll regions. Infragistics
		/// lets the user split the grid into at most this many column or row scroll regions.
		/// </summary>
		public int MaxColScrollRegions
		{
			get { return this.maxColScrollRegions; }
			set { this.maxColScrollRegions = value; }
		}

		public int MaxRowScrollRegions
		{
			get { return this.maxRowScrollRegions; }
			set { this.maxRowScrollRegions = value; }
		}

		public RowConnectorStyle RowConnectorStyle
		{
			get { return this.rowConnectorStyle; }
			set { this.rowConnectorStyle = value; }
		}

		public ScrollBounds ScrollBounds
		{
			get { return this.scrollBounds; }
			set { this.scrollBounds = value; }
		}

		public ScrollStyle ScrollStyle
		{
			get { return this.scrollStyle; }
			set { this.scrollStyle = value; }
		}

		public TabNavigation TabNavigation
		{
			get { return this.tabNavigation; }
			set { this.tabNavigation = value; }
		}

		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set { this.viewStyle = value; }
		}

		internal UltraGridBand FirstBand
		{
			get { return this.bands.Count > 0 ? this.bands[0] : null; }
		}
	}

	public class CardSettings
	{
		private bool allowLabelSizing = true;
		private bool allowSizing = true;
		private bool autoFit;

		public bool AllowLabelSizing
		{
			get { return this.allowLabelSizing; }
			set { this.allowLabelSizing = value; }
		}

		public bool AllowSizing
		{
			get { return this.allowSizing; }
			set { this.allowSizing = value; }
		}

		public bool AutoFit
		{
			get { return this.autoFit; }
			set { this.autoFit = value; }
		}
	}

	public class BandHeader
	{
		private FixedHeaderIndicator fixedHeaderIndicator;

		public FixedHeaderIndicator FixedHeaderIndicator
		{
			get { return this.fixedHeaderIndicator; }
			set { this.fixedHeaderIndicator = value; }
		}
	}

	/// <summary>
	/// The columns of a band, looked up by key without regard to case.
	/// </summary>
	public class ColumnsCollection : CollectionBase
	{
		private UltraGridBand band;

		internal ColumnsCollection(UltraGridBand band)
		{
			this.band = band;
		}

		public UltraGridColumn this[int index]
		{
			get { return (UltraGridColumn)this.InnerList[index]; }
		}

		public UltraGridColumn this[string key]
		{
			get
			{
				UltraGridColumn c = this.Find(key);
				if (c == null)
					throw new ArgumentException("Key not found: " + key, "key");
				return c;
			}
		}

		internal UltraGridColumn Find(string key)
		{
			foreach (UltraGridColumn c in this.InnerList)
			{
				if (string.Compare(c.Key, key, true) == 0)
					return c;
			}
			return null;
		}

		public void AddRange(object[] columns)
		{
			foreach (UltraGridColumn c in columns)
			{
				c.band = this.band;
				this.InnerList.Add(c);
			}
			this.band.OnChanged();
		}

		internal void AddQuietly(UltraGridColumn column)
		{
			column.band = this.band;
			this.InnerList.Add(column);
		}
	}

	/// <summary>
	/// A band: the columns and settings of one table of the data source.
	/// </summary>
	public class UltraGridBand
	{
		private ColumnsCollection columns;
		private UltraGridOverride overrideSettings;
		private CardSettings cardSettings = new CardSettings();
		private BandHeader header = new BandHeader();
		private bool colHeadersVisible = true;
		private bool groupHeadersVisible = true;
		private bool useRowLayout;
		private string addButtonCaption = "";
		private LabelPosition? rowLayoutLabelPosition;
		private RowLayoutLabelStyle rowLayoutLabelStyle;
		internal UltraGridLayout layout;
		internal bool made;

		/// <summary>
		/// The key and parent index are ignored in this stub, and the band has no Key. Infragistics
		/// keeps them as the band's Key and the index of its parent band, with -1 for the root
		/// band.
		/// </summary>
		public UltraGridBand(string key, int parentIndex)
		{
			this.columns = new ColumnsCollection(this);
			this.overrideSettings = new UltraGridOverride();
		}

		internal void OnChanged()
		{
			if (this.layout != null)
				this.layout.OnChanged();
		}

		public ColumnsCollection Columns
		{
			get { return this.columns; }
		}

		public UltraGridOverride Override
		{
			get
			{
				this.overrideSettings.layout = this.layout;
				return this.overrideSettings;
			}
		}

		internal UltraGridOverride OverrideSettings
		{
			get { return this.overrideSettings; }
		}

		public CardSettings CardSettings
		{
			get { return this.cardSettings; }
		}

		public BandHeader Header
		{
			get { return this.header; }
		}

		public bool ColHeadersVisible
		{
			get { return this.colHeadersVisible; }
			set { this.colHeadersVisible = value; this.OnChanged(); }
		}

		public bool GroupHeadersVisible
		{
			get { return this.groupHeadersVisible; }
			set { this.groupHeadersVisible = value; }
		}

		public bool UseRowLayout
		{
			get { return this.useRowLayout; }
			set { this.useRowLayout = value; this.OnChanged(); }
		}

		/// <summary>
		/// This stub only stores the caption. Infragistics shows it on the band's button in the
		/// add-new box.
		/// </summary>
		public string AddButtonCaption
		{
			get { return this.addButtonCaption; }
			set { this.addButtonCaption = value; }
		}

		public LabelPosition RowLayoutLabelPosition
		{
			get { return this.rowLayoutLabelPosition.GetValueOrDefault(); }
			set { this.rowLayoutLabelPosition = value; this.OnChanged(); }
		}

		internal bool HasRowLayoutLabelPosition
		{
			get { return this.rowLayoutLabelPosition.HasValue; }
		}

		public RowLayoutLabelStyle RowLayoutLabelStyle
		{
			get { return this.rowLayoutLabelStyle; }
			set { this.rowLayoutLabelStyle = value; }
		}
	}

	public class ColumnHeader
	{
		internal UltraGridColumn column;
		private string caption;
		private int visiblePosition = -1;

		public string Caption
		{
			get { return this.caption == null ? this.column.Key : this.caption; }
			set { this.caption = value; this.column.OnChanged(); }
		}

		public int VisiblePosition
		{
			get { return this.visiblePosition; }
			set { this.visiblePosition = value; this.column.OnChanged(); }
		}
	}

	/// <summary>
	/// Where a column sits when its band uses the row layout: the columns are shown in the order
	/// of OriginX.
	/// </summary>
	public class RowLayoutColumnInfo
	{
		internal UltraGridColumn column;
		private LabelPosition? labelPosition;
		private int originX = -1;
		private int originY = -1;
		private int spanX = 2;
		private int spanY = 2;
		private Size preferredCellSize = Size.Empty;

		public LabelPosition LabelPosition
		{
			get { return this.labelPosition.GetValueOrDefault(); }
			set { this.labelPosition = value; this.column.OnChanged(); }
		}

		internal bool HasLabelPosition
		{
			get { return this.labelPosition.HasValue; }
		}

		public int OriginX
		{
			get { return this.originX; }
			set { this.originX = value; this.column.OnChanged(); }
		}

		/// <summary>
		/// OriginY, SpanX and SpanY are stored but never read in this stub, which shows the columns
		/// in one line ordered by OriginX. Infragistics places each cell on a two-dimensional grid
		/// by its origin and spans.
		/// </summary>
		public int OriginY
		{
			get { return this.originY; }
			set { this.originY = value; }
		}

		public int SpanX
		{
			get { return this.spanX; }
			set { this.spanX = value; }
		}

		public int SpanY
		{
			get { return this.spanY; }
			set { this.spanY = value; }
		}

		public Size PreferredCellSize
		{
			get { return this.preferredCellSize; }
			set { this.preferredCellSize = value; this.column.OnChanged(); }
		}
	}

	/// <summary>
	/// A column of a band: bound to the data property of the same key (any case), or unbound,
	/// holding per-row values the code sets.
	/// </summary>
	public class UltraGridColumn
	{
		private string key;
		private ColumnHeader header;
		private RowLayoutColumnInfo rowLayoutColumnInfo;
		private bool hidden;
		private int width;
		private int minWidth;
		private int maxWidth;
		private SortIndicator sortIndicator;
		internal UltraGridBand band;

		public UltraGridColumn(string key)
		{
			this.key = key;
			this.header = new ColumnHeader();
			this.header.column = this;
			this.rowLayoutColumnInfo = new RowLayoutColumnInfo();
			this.rowLayoutColumnInfo.column = this;
		}

		public UltraGridColumn(string key, int index) : this(key)
		{
		}

		internal void OnChanged()
		{
			if (this.band != null)
				this.band.OnChanged();
		}

		public string Key
		{
			get { return this.key; }
		}

		public ColumnHeader Header
		{
			get { return this.header; }
		}

		public RowLayoutColumnInfo RowLayoutColumnInfo
		{
			get { return this.rowLayoutColumnInfo; }
		}

		public bool Hidden
		{
			get { return this.hidden; }
			set { this.hidden = value; this.OnChanged(); }
		}

		public int Width
		{
			get { return this.width; }
			set { this.width = value; this.OnChanged(); }
		}

		public int MinWidth
		{
			get { return this.minWidth; }
			set { this.minWidth = value; this.OnChanged(); }
		}

		/// <summary>
		/// This stub stores the value but never applies it, so a column can be widened past it.
		/// Infragistics keeps the column no wider than MaxWidth.
		/// </summary>
		public int MaxWidth
		{
			get { return this.maxWidth; }
			set { this.maxWidth = value; }
		}

		public SortIndicator SortIndicator
		{
			get { return this.sortIndicator; }
			set { this.sortIndicator = value; }
		}
	}

	/// <summary>
	/// A cell: the value of one column in one row.
	/// </summary>
	public class UltraGridCell
	{
		private UltraGridRow row;
		private string key;

		internal UltraGridCell(UltraGridRow row, string key)
		{
			this.row = row;
			this.key = key;
		}

		public UltraGridRow Row
		{
			get { return this.row; }
		}

		public object Value
		{
			get { return this.row.GetValue(this.key); }
			set { this.row.SetValue(this.key, value); }
		}

		public string Text
		{
			get
			{
				object v = this.Value;
				if (v == null || v == DBNull.Value)
					return "";
				return v.ToString();
			}
		}
	}

	public class CellsCollection
	{
		private UltraGridRow row;

		internal CellsCollection(UltraGridRow row)
		{
			this.row = row;
		}

		public UltraGridCell this[string key]
		{
			get { return new UltraGridCell(this.row, key); }
		}

		/// <summary>
		/// The cell of the band's column at this index.
		/// </summary>
		public UltraGridCell this[int index]
		{
			get { return new UltraGridCell(this.row, this.row.source.Band.Columns[index].Key); }
		}
	}

	/// <summary>
	/// A row: one item of the data source, with its appearance and its unbound cell values.
	/// </summary>
	public class UltraGridRow
	{
		internal RowSource source;
		internal object key;
		private Hashtable unbound;
		private Appearance appearance;
		private CellsCollection cells;

		internal UltraGridRow(RowSource source, object key)
		{
			this.source = source;
			this.key = key;
			this.cells = new CellsCollection(this);
		}

		public int Index
		{
			get { return this.source.IndexOf(this); }
		}

		/// <summary>
		/// The data source's item that the row shows (a DataRowView for a table's view).
		/// </summary>
		public object ListObject
		{
			get
			{
				int index = this.Index;
				return index < 0 ? null : this.source.List[index];
			}
		}

		public CellsCollection Cells
		{
			get { return this.cells; }
		}

		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.Appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				if (this.appearance != null)
					this.appearance.Changed -= new EventHandler(this.AppearanceChanged);
				this.appearance = value;
				if (this.appearance != null)
					this.appearance.Changed += new EventHandler(this.AppearanceChanged);
				this.source.OnRowAppearanceChanged(this);
			}
		}

		internal Appearance AppearanceIfSet
		{
			get { return this.appearance; }
		}

		private void AppearanceChanged(object sender, EventArgs e)
		{
			this.source.OnRowAppearanceChanged(this);
		}

		public bool Selected
		{
			get { return this.source.IsSelected(this); }
			set { this.source.SetSelected(this, value); }
		}

		/// <summary>
		/// Deletes the row's item from the data source (no prompt is shown either way).
		/// </summary>
		public void Delete(bool displayPrompt)
		{
			int index = this.Index;
			if (index < 0)
				return;
			IList list = this.source.List;
			DataRowView drv = list[index] as DataRowView;
			if (drv != null)
				drv.Delete();
			else
				list.RemoveAt(index);
		}

		internal object GetValue(string column)
		{
			DataRow dr = this.key as DataRow;
			if (dr != null)
			{
				int i = dr.Table.Columns.IndexOf(column);
				if (i >= 0)
				{
					if (dr.RowState == DataRowState.Deleted)
						return dr[i, DataRowVersion.Original];
					if (dr.RowState == DataRowState.Detached && !dr.HasVersion(DataRowVersion.Default))
						return DBNull.Value;
					return dr[i];
				}
			}
			else
			{
				PropertyDescriptor pd = TypeDescriptor.GetProperties(this.key).Find(column, true);
				if (pd != null)
					return pd.GetValue(this.key);
			}
			UltraGridColumn c = this.source.Band == null ? null : this.source.Band.Columns.Find(column);
			if (c == null)
				throw new ArgumentException("Key not found: " + column, "key");
			if (this.unbound == null)
				return null;
			return this.unbound[c.Key.ToLower()];
		}

		internal void SetValue(string column, object value)
		{
			DataRow dr = this.key as DataRow;
			if (dr != null)
			{
				int i = dr.Table.Columns.IndexOf(column);
				if (i >= 0)
				{
					dr[i] = value == null ? DBNull.Value : value;
					return;
				}
			}
			else
			{
				PropertyDescriptor pd = TypeDescriptor.GetProperties(this.key).Find(column, true);
				if (pd != null)
				{
					pd.SetValue(this.key, value);
					return;
				}
			}
			UltraGridColumn c = this.source.Band == null ? null : this.source.Band.Columns.Find(column);
			if (c == null)
				throw new ArgumentException("Key not found: " + column, "key");
			if (this.unbound == null)
				this.unbound = new Hashtable();
			this.unbound[c.Key.ToLower()] = value;
			this.source.OnRowAppearanceChanged(this);
		}
	}

	public class RowsCollection : IEnumerable
	{
		private RowSource source;

		internal RowsCollection(RowSource source)
		{
			this.source = source;
		}

		public int Count
		{
			get { return this.source.Count; }
		}

		public UltraGridRow this[int index]
		{
			get { return this.source.RowAt(index); }
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList all = new ArrayList();
			for (int i = 0; i < this.source.Count; i++)
				all.Add(this.source.RowAt(i));
			return all.GetEnumerator();
		}
	}

	public class SelectedRowsCollection : IEnumerable
	{
		private UltraGrid grid;

		internal SelectedRowsCollection(UltraGrid grid)
		{
			this.grid = grid;
		}

		public int Count
		{
			get { return this.grid.SelectedRowList().Count; }
		}

		public UltraGridRow this[int index]
		{
			get { return (UltraGridRow)this.grid.SelectedRowList()[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return this.grid.SelectedRowList().GetEnumerator();
		}
	}

	/// <summary>
	/// What is selected in a grid.
	/// </summary>
	public class Selected
	{
		private SelectedRowsCollection rows;

		internal Selected(UltraGrid grid)
		{
			this.rows = new SelectedRowsCollection(grid);
		}

		public SelectedRowsCollection Rows
		{
			get { return this.rows; }
		}
	}

	/// <summary>
	/// The rows of a grid or combo: the items of the data source's list (a DataView for a
	/// table), each with one UltraGridRow kept for as long as its data row lives, so that an
	/// appearance or unbound value given to a row stays with it.
	/// </summary>
	internal class RowSource
	{
		internal delegate void RowHandler(UltraGridRow row);

		private IList list;
		private Hashtable rows = new Hashtable();
		private UltraGridLayout layout;
		private bool initializing;
		internal RowHandler RowInitialized;
		internal RowHandler RowAppearanceChanged;
		internal EventHandler ListChanged;
		internal UltraGrid grid;

		internal RowSource(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		internal IList List
		{
			get { return this.list; }
		}

		internal int Count
		{
			get { return this.list == null ? 0 : this.list.Count; }
		}

		internal UltraGridBand Band
		{
			get { return this.layout.FirstBand; }
		}

		/// <summary>
		/// The list a data source and member stand for: a table's view for a DataSet and table
		/// name, a DataTable's default view, or the list itself.
		/// </summary>
		internal static IList Resolve(object dataSource, string dataMember, BindingContext context)
		{
			if (dataSource == null)
				return null;
			if (context != null)
			{
				try
				{
					return ((CurrencyManager)context[dataSource, dataMember == null ? "" : dataMember]).List;
				}
				catch (ArgumentException)
				{
					return null;
				}
			}
			DataSet ds = dataSource as DataSet;
			if (ds != null)
			{
				if (dataMember == null || dataMember.Length == 0 || !ds.Tables.Contains(dataMember))
					return null;
				return ds.Tables[dataMember].DefaultView;
			}
			DataTable dt = dataSource as DataTable;
			if (dt != null)
				return dt.DefaultView;
			IListSource ls = dataSource as IListSource;
			if (ls != null)
				return ls.GetList();
			return dataSource as IList;
		}

		internal static object KeyOf(object item)
		{
			DataRowView drv = item as DataRowView;
			return drv != null ? drv.Row : item;
		}

		internal void SetList(IList newList)
		{
			if (object.ReferenceEquals(newList, this.list))
				return;
			IBindingList old = this.list as IBindingList;
			if (old != null)
				old.ListChanged -= new ListChangedEventHandler(this.OnListChanged);
			this.list = newList;
			IBindingList bl = this.list as IBindingList;
			if (bl != null)
				bl.ListChanged += new ListChangedEventHandler(this.OnListChanged);
			this.Reset();
		}

		/// <summary>
		/// The item properties of the list: the table's columns for a view.
		/// </summary>
		internal PropertyDescriptorCollection Properties
		{
			get
			{
				ITypedList typed = this.list as ITypedList;
				if (typed != null)
					return typed.GetItemProperties(null);
				if (this.list != null && this.list.Count > 0 && this.list[0] != null)
					return TypeDescriptor.GetProperties(this.list[0]);
				return null;
			}
		}

		/// <summary>
		/// Makes sure band 0 exists and has a column for every property of the list.
		/// </summary>
		internal void EnsureBand()
		{
			PropertyDescriptorCollection props = this.Properties;
			if (props == null)
				return;
			UltraGridBand band = this.layout.FirstBand;
			if (band == null)
			{
				band = new UltraGridBand("", -1);
				this.layout.Bands.AddMade(band);
			}
			foreach (PropertyDescriptor pd in props)
			{
				if (typeof(IList).IsAssignableFrom(pd.PropertyType))
					continue;
				if (band.Columns.Find(pd.Name) == null)
					band.Columns.AddQuietly(new UltraGridColumn(pd.Name));
			}
		}

		internal UltraGridRow RowAt(int index)
		{
			if (this.list == null || index < 0 || index >= this.list.Count)
				throw new ArgumentOutOfRangeException("index");
			object key = KeyOf(this.list[index]);
			UltraGridRow row = (UltraGridRow)this.rows[key];
			if (row == null)
			{
				row = new UltraGridRow(this, key);
				this.rows[key] = row;
				this.Initialize(row);
			}
			return row;
		}

		/// <summary>
		/// The row for a list index when it already exists, else null (nothing is created).
		/// </summary>
		internal UltraGridRow ExistingRowAt(int index)
		{
			if (this.list == null || index < 0 || index >= this.list.Count)
				return null;
			return (UltraGridRow)this.rows[KeyOf(this.list[index])];
		}

		internal int IndexOf(UltraGridRow row)
		{
			if (this.list == null)
				return -1;
			for (int i = 0; i < this.list.Count; i++)
			{
				if (object.Equals(KeyOf(this.list[i]), row.key))
					return i;
			}
			return -1;
		}

		private void Initialize(UltraGridRow row)
		{
			if (this.initializing || this.RowInitialized == null)
				return;
			this.initializing = true;
			try
			{
				this.RowInitialized(row);
			}
			finally
			{
				this.initializing = false;
			}
		}

		internal void OnRowAppearanceChanged(UltraGridRow row)
		{
			if (this.RowAppearanceChanged != null)
				this.RowAppearanceChanged(row);
		}

		internal bool IsSelected(UltraGridRow row)
		{
			return this.grid != null && this.grid.IsRowSelected(row);
		}

		internal void SetSelected(UltraGridRow row, bool value)
		{
			if (this.grid != null)
				this.grid.SetRowSelected(row, value);
		}

		/// <summary>
		/// Drops the rows whose data rows are gone and creates (and initializes) the rows of new
		/// items.
		/// </summary>
		internal void Reset()
		{
			if (this.list == null)
			{
				this.rows.Clear();
				if (this.ListChanged != null)
					this.ListChanged(this, EventArgs.Empty);
				return;
			}
			Hashtable keep = new Hashtable();
			ArrayList fresh = new ArrayList();
			for (int i = 0; i < this.list.Count; i++)
			{
				object key = KeyOf(this.list[i]);
				UltraGridRow row = (UltraGridRow)this.rows[key];
				if (row == null)
				{
					row = new UltraGridRow(this, key);
					fresh.Add(row);
				}
				keep[key] = row;
			}
			this.rows = keep;
			foreach (UltraGridRow row in fresh)
				this.Initialize(row);
			if (this.ListChanged != null)
				this.ListChanged(this, EventArgs.Empty);
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			switch (e.ListChangedType)
			{
				case ListChangedType.ItemAdded:
					if (e.NewIndex >= 0 && e.NewIndex < this.list.Count)
						this.RowAt(e.NewIndex);
					break;
				case ListChangedType.ItemChanged:
					if (e.NewIndex >= 0 && e.NewIndex < this.list.Count)
					{
						UltraGridRow row = this.ExistingRowAt(e.NewIndex);
						if (row == null)
							this.RowAt(e.NewIndex);
						else
							this.Initialize(row);
					}
					break;
				case ListChangedType.Reset:
				case ListChangedType.ItemDeleted:
					this.Reset();
					return;
				default:
					break;
			}
			if (this.ListChanged != null)
				this.ListChanged(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A data grid over the DataGridView: it shows the rows of DataSource/DataMember with the
	/// columns of band 0 (hidden, caption, width and order as the band says; columns the data
	/// lacks are unbound), applies the layout's settings and appearances, and raises
	/// InitializeRow, AfterSelectChange, AfterRowActivate and AfterRowInsert.
	/// </summary>
	public class UltraGrid : DataGridView
	{
		private UltraGridLayout displayLayout;
		private RowSource source;
		private RowsCollection rows;
		private Selected selected;
		private bool supportThemes = true;
		private int lastActiveIndex = -1;
		private int userAction;
		private bool syncing;
		private bool addingRow;
		private bool resetPending;

		public event AfterSelectChangeEventHandler AfterSelectChange;
		public event EventHandler AfterRowActivate;
		public event RowEventHandler AfterRowInsert;
		public event InitializeRowEventHandler InitializeRow;

		public UltraGrid()
		{
			this.displayLayout = new UltraGridLayout();
			this.displayLayout.Changed += new EventHandler(this.LayoutChanged);
			this.source = new RowSource(this.displayLayout);
			this.source.grid = this;
			this.source.RowInitialized = new RowSource.RowHandler(this.OnRowInitialized);
			this.source.RowAppearanceChanged = new RowSource.RowHandler(this.OnRowAppearanceChanged);
			this.source.ListChanged = new EventHandler(this.SourceListChanged);
			this.rows = new RowsCollection(this.source);
			this.selected = new Selected(this);
			this.AutoGenerateColumns = false;
			this.AllowUserToAddRows = false;
			this.AllowUserToOrderColumns = false;
			this.BackgroundColor = SystemColors.Window;
			this.EnableHeadersVisualStyles = false;
			this.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
			this.ApplySettings();
		}

		public UltraGridLayout DisplayLayout
		{
			get { return this.displayLayout; }
		}

		public new RowsCollection Rows
		{
			get { return this.rows; }
		}

		public Selected Selected
		{
			get { return this.selected; }
		}

		/// <summary>
		/// This stub only stores the value. Infragistics draws the grid with the system's visual
		/// styles when it is true.
		/// </summary>
		public bool SupportThemes
		{
			get { return this.supportThemes; }
			set { this.supportThemes = value; }
		}

		/// <summary>
		/// The row of the current cell; setting it moves the current cell (and the data
		/// source's position) to that row.
		/// </summary>
		public UltraGridRow ActiveRow
		{
			get
			{
				int i = this.CurrentCellAddress.Y;
				if (i < 0 || i >= this.source.Count)
					return null;
				return this.source.RowAt(i);
			}
			set
			{
				if (value == null)
				{
					this.CurrentCell = null;
					return;
				}
				int index = value.Index;
				if (index < 0)
					return;
				if (index < base.Rows.Count)
				{
					foreach (DataGridViewColumn c in base.Columns)
					{
						if (c.Visible)
						{
							this.CurrentCell = base.Rows[index].Cells[c.Index];
							return;
						}
					}
				}
				if (this.BindingContext != null && this.DataSource != null)
					this.BindingContext[this.DataSource, this.DataMember].Position = index;
			}
		}

		public UltraGridCell ActiveCell
		{
			get
			{
				DataGridViewCell cell = this.CurrentCell;
				if (cell == null || cell.RowIndex < 0 || cell.RowIndex >= this.source.Count)
					return null;
				UltraGridColumn c = base.Columns[cell.ColumnIndex].Tag as UltraGridColumn;
				if (c == null)
					return null;
				return this.source.RowAt(cell.RowIndex).Cells[c.Key];
			}
		}

		public void BeginUpdate()
		{
			this.SuspendLayout();
		}

		public void EndUpdate()
		{
			this.ResumeLayout();
			this.Invalidate();
		}

		internal ArrayList SelectedRowList()
		{
			ArrayList list = new ArrayList();
			int count = Math.Min(base.Rows.Count, this.source.Count);
			for (int i = 0; i < count; i++)
			{
				if (base.Rows[i].Selected)
					list.Add(this.source.RowAt(i));
			}
			return list;
		}

		internal bool IsRowSelected(UltraGridRow row)
		{
			int i = row.Index;
			return i >= 0 && i < base.Rows.Count && base.Rows[i].Selected;
		}

		internal void SetRowSelected(UltraGridRow row, bool value)
		{
			int i = row.Index;
			if (i >= 0 && i < base.Rows.Count)
			{
				this.userAction++;
				try
				{
					if (value && !this.MultiSelect)
						this.ClearSelection();
					base.Rows[i].Selected = value;
				}
				finally
				{
					this.userAction--;
				}
			}
		}

		/// <summary>
		/// Rows and cells are selected only by the user or by code that selects them: moving the
		/// current row (new data, ActiveRow) selects nothing.
		/// </summary>
		protected override void SetSelectedRowCore(int rowIndex, bool selected)
		{
			if (selected && this.userAction == 0)
				return;
			base.SetSelectedRowCore(rowIndex, selected);
		}

		protected override void SetSelectedCellCore(int columnIndex, int rowIndex, bool selected)
		{
			if (selected && this.userAction == 0)
				return;
			base.SetSelectedCellCore(columnIndex, rowIndex, selected);
		}

		private void OnRowInitialized(UltraGridRow row)
		{
			if (this.InitializeRow != null)
				this.InitializeRow(this, new InitializeRowEventArgs(row));
		}

		private void OnRowAppearanceChanged(UltraGridRow row)
		{
			int i = row.Index;
			if (i >= 0 && i < base.Rows.Count)
				this.InvalidateRow(i);
		}

		private void SourceListChanged(object sender, EventArgs e)
		{
			if (this.displayLayout.FirstBand == null || this.ColumnsOutOfDate())
				this.SyncColumns();
			// Mono's DataGridView adds a second row for a new item when the item is ended: the rows
			// are made again from the list.
			if (!this.resetPending && this.IsHandleCreated && base.Rows.Count > this.source.Count + (this.AllowUserToAddRows ? 1 : 0))
			{
				this.resetPending = true;
				this.BeginInvoke(new MethodInvoker(this.ResetRowsFromList));
			}
		}

		private void ResetRowsFromList()
		{
			this.resetPending = false;
			if (this.DataSource != null && this.BindingContext != null)
				((CurrencyManager)this.BindingContext[this.DataSource, this.DataMember]).Refresh();
		}

		private bool ColumnsOutOfDate()
		{
			PropertyDescriptorCollection props = this.source.Properties;
			if (props == null)
				return false;
			foreach (PropertyDescriptor pd in props)
			{
				if (!typeof(IList).IsAssignableFrom(pd.PropertyType) && this.displayLayout.FirstBand.Columns.Find(pd.Name) == null)
					return true;
			}
			return false;
		}

		private void Rebind()
		{
			this.source.SetList(RowSource.Resolve(this.DataSource, this.DataMember, this.BindingContext));
			this.SyncColumns();
		}

		protected override void OnDataSourceChanged(EventArgs e)
		{
			base.OnDataSourceChanged(e);
			this.Rebind();
		}

		protected override void OnDataMemberChanged(EventArgs e)
		{
			base.OnDataMemberChanged(e);
			this.Rebind();
		}

		protected override void OnBindingContextChanged(EventArgs e)
		{
			base.OnBindingContextChanged(e);
			this.Rebind();
		}

		private void LayoutChanged(object sender, EventArgs e)
		{
			this.SyncColumns();
		}

		/// <summary>
		/// Builds the DataGridView's columns from band 0 and applies the layout's settings.
		/// </summary>
		private void SyncColumns()
		{
			if (this.syncing)
				return;
			this.syncing = true;
			try
			{
				this.source.EnsureBand();
				UltraGridBand band = this.displayLayout.FirstBand;
				PropertyDescriptorCollection props = this.source.Properties;
				ArrayList wanted = new ArrayList();
				if (band != null)
				{
					foreach (UltraGridColumn c in band.Columns)
						wanted.Add(c);
				}
				bool rowLayout = band != null && band.UseRowLayout;
				ArrayList order = new ArrayList(wanted);
				order.Sort(new ColumnOrder(rowLayout));
				// The columns are added in display order (DisplayIndex is not relied on).
				bool inOrder = base.Columns.Count == order.Count;
				for (int i = 0; inOrder && i < order.Count; i++)
					inOrder = base.Columns[i].Tag == order[i];
				if (!inOrder)
				{
					base.Columns.Clear();
					foreach (UltraGridColumn c in order)
					{
						PropertyDescriptor pd = props == null ? null : props.Find(c.Key, true);
						DataGridViewColumn dc;
						if (pd != null && pd.PropertyType == typeof(bool))
							dc = new DataGridViewCheckBoxColumn();
						else
							dc = new DataGridViewTextBoxColumn();
						dc.Name = c.Key;
						dc.Tag = c;
						dc.DataPropertyName = pd == null ? "" : pd.Name;
						base.Columns.Add(dc);
					}
				}
				bool anyLabel = false;
				foreach (UltraGridColumn c in wanted)
				{
					PropertyDescriptor pd = props == null ? null : props.Find(c.Key, true);
					DataGridViewColumn dc = this.FindColumn(c);
					string property = pd == null ? "" : pd.Name;
					if (dc.DataPropertyName != property)
						dc.DataPropertyName = property;
					dc.HeaderText = c.Header.Caption;
					dc.Visible = !c.Hidden;
					int width = c.Width;
					if (rowLayout && c.RowLayoutColumnInfo.PreferredCellSize.Width > 0)
						width = c.RowLayoutColumnInfo.PreferredCellSize.Width;
					if (c.MinWidth > 0)
						dc.MinimumWidth = c.MinWidth;
					if (width > 0)
					{
						dc.Width = width;
						dc.FillWeight = width;
					}
					if (pd == null)
						dc.ReadOnly = true;
					dc.SortMode = this.Resolve(band).HeaderClickAction == HeaderClickAction.SortMulti ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
					if (!c.Hidden && !(rowLayout && (c.RowLayoutColumnInfo.HasLabelPosition || band.HasRowLayoutLabelPosition)))
						anyLabel = true;
				}
				this.ApplySettings();
				if (band != null)
					this.ColumnHeadersVisible = band.ColHeadersVisible && (anyLabel || wanted.Count == 0);
			}
			finally
			{
				this.syncing = false;
			}
		}

		private DataGridViewColumn FindColumn(UltraGridColumn c)
		{
			foreach (DataGridViewColumn dc in base.Columns)
			{
				if (dc.Tag == c)
					return dc;
			}
			return null;
		}

		/// <summary>
		/// Orders columns by VisiblePosition, or by OriginX when the band uses the row layout.
		/// </summary>
		private class ColumnOrder : IComparer
		{
			private bool rowLayout;

			internal ColumnOrder(bool rowLayout)
			{
				this.rowLayout = rowLayout;
			}

			private int Position(UltraGridColumn c)
			{
				if (this.rowLayout && c.RowLayoutColumnInfo.OriginX >= 0)
					return c.RowLayoutColumnInfo.OriginX;
				return c.Header.VisiblePosition;
			}

			public int Compare(object x, object y)
			{
				UltraGridColumn a = (UltraGridColumn)x;
				UltraGridColumn b = (UltraGridColumn)y;
				int pa = this.Position(a);
				int pb = this.Position(b);
				if (pa < 0 && pb >= 0)
					return 1;
				if (pb < 0 && pa >= 0)
					return -1;
				if (pa != pb)
					return pa.CompareTo(pb);
				return ((IList)a.band.Columns).IndexOf(a).CompareTo(((IList)b.band.Columns).IndexOf(b));
			}
		}

		/// <summary>
		/// The settings in force for a band: its own override where set, else the layout's.
		/// </summary>
		private UltraGridOverride Resolve(UltraGridBand band)
		{
			UltraGridOverride l = this.displayLayout.Override;
			if (band == null)
				return l;
			UltraGridOverride b = band.OverrideSettings;
			UltraGridOverride r = new UltraGridOverride();
			r.allowAddNew = b.allowAddNew.HasValue ? b.allowAddNew : l.allowAddNew;
			r.allowDelete = b.allowDelete.HasValue ? b.allowDelete : l.allowDelete;
			r.allowUpdate = b.allowUpdate.HasValue ? b.allowUpdate : l.allowUpdate;
			r.allowColSizing = b.allowColSizing.HasValue ? b.allowColSizing : l.allowColSizing;
			r.cellClickAction = b.cellClickAction.HasValue ? b.cellClickAction : l.cellClickAction;
			r.headerClickAction = b.headerClickAction.HasValue ? b.headerClickAction : l.headerClickAction;
			r.rowSelectors = b.rowSelectors.HasValue ? b.rowSelectors : l.rowSelectors;
			r.rowSizing = b.rowSizing.HasValue ? b.rowSizing : l.rowSizing;
			r.selectTypeRow = b.selectTypeRow.HasValue ? b.selectTypeRow : l.selectTypeRow;
			r.defaultRowHeight = b.defaultRowHeight > 0 ? b.defaultRowHeight : l.defaultRowHeight;
			r.nullText = b.nullText != null ? b.nullText : l.nullText;
			r.cellAppearance = b.cellAppearance != null ? b.cellAppearance : l.cellAppearance;
			r.rowAppearance = b.rowAppearance != null ? b.rowAppearance : l.rowAppearance;
			r.headerAppearance = b.headerAppearance != null ? b.headerAppearance : l.headerAppearance;
			r.selectedRowAppearance = b.selectedRowAppearance != null ? b.selectedRowAppearance : l.selectedRowAppearance;
			return r;
		}

		private void ApplySettings()
		{
			UltraGridOverride o = this.Resolve(this.displayLayout.FirstBand);
			this.RowHeadersVisible = o.RowSelectors == DefaultableBoolean.True;
			bool addNew = o.allowAddNew.HasValue && o.AllowAddNew == AllowAddNew.TemplateOnTopWithTabRepeat;
			if (this.AllowUserToAddRows != addNew)
				this.AllowUserToAddRows = addNew;
			this.AllowUserToDeleteRows = o.AllowDelete == DefaultableBoolean.True;
			this.ReadOnly = o.AllowUpdate == DefaultableBoolean.False;
			this.AllowUserToResizeColumns = !o.allowColSizing.HasValue || o.AllowColSizing == AllowColSizing.Free;
			this.AllowUserToResizeRows = o.RowSizing == RowSizing.Free;
			DataGridViewSelectionMode mode = o.CellClickAction == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
			if (this.SelectionMode != mode)
				this.SelectionMode = mode;
			this.MultiSelect = o.SelectTypeRow == SelectType.Extended;
			if (o.DefaultRowHeight > 0)
				this.RowTemplate.Height = o.DefaultRowHeight;
			if (o.nullText != null)
				this.DefaultCellStyle.NullValue = o.nullText;
			this.AutoSizeColumnsMode = this.displayLayout.AutoFitColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			if (this.displayLayout.HasBorderStyle)
				this.BorderStyle = this.displayLayout.BorderStyle == UIElementBorderStyle.None ? BorderStyle.None : BorderStyle.FixedSingle;
			Appearance layoutAppearance = this.displayLayout.AppearanceIfSet;
			if (layoutAppearance != null && !layoutAppearance.BackColor.IsEmpty)
				this.BackgroundColor = layoutAppearance.BackColor;
			Appearance header = o.headerAppearance;
			if (header != null)
			{
				if (!header.BackColor.IsEmpty)
					this.ColumnHeadersDefaultCellStyle.BackColor = header.BackColor;
				if (!header.ForeColor.IsEmpty)
					this.ColumnHeadersDefaultCellStyle.ForeColor = header.ForeColor;
			}
			Appearance sel = o.selectedRowAppearance;
			if (sel != null)
			{
				if (!sel.BackColor.IsEmpty)
					this.DefaultCellStyle.SelectionBackColor = sel.BackColor;
				if (!sel.ForeColor.IsEmpty)
					this.DefaultCellStyle.SelectionForeColor = sel.ForeColor;
			}
		}

		/// <summary>
		/// Gives each cell its row's appearance (else the band's or layout's cell and row
		/// appearance) and the value of an unbound column.
		/// </summary>
		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex >= 0 && e.RowIndex < this.source.Count && e.ColumnIndex >= 0)
			{
				UltraGridRow row = this.source.RowAt(e.RowIndex);
				DataGridViewColumn dc = base.Columns[e.ColumnIndex];
				UltraGridColumn c = dc.Tag as UltraGridColumn;
				if (c != null && dc.DataPropertyName.Length == 0)
				{
					object v = row.GetValue(c.Key);
					e.Value = v == null ? "" : v.ToString();
					e.FormattingApplied = true;
				}
				UltraGridOverride o = this.Resolve(this.displayLayout.FirstBand);
				Appearance rowAppearance = row.AppearanceIfSet;
				Appearance layoutAppearance = this.displayLayout.AppearanceIfSet;
				Color back = AppearanceDrawing.BackColorOf(rowAppearance, o.cellAppearance, o.rowAppearance, layoutAppearance);
				if (!back.IsEmpty)
					e.CellStyle.BackColor = back;
				Color fore = AppearanceDrawing.ForeColorOf(rowAppearance, o.cellAppearance, o.rowAppearance, layoutAppearance);
				if (!fore.IsEmpty)
					e.CellStyle.ForeColor = fore;
				Appearance align = o.cellAppearance;
				if (align != null && align.HasTextHAlign)
					e.CellStyle.Alignment = align.TextHAlign == HAlign.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
				Font font = AppearanceDrawing.FontOf(e.CellStyle.Font != null ? e.CellStyle.Font : this.Font, rowAppearance, o.cellAppearance);
				if (font != null && font != this.Font)
					e.CellStyle.Font = font;
			}
			base.OnCellFormatting(e);
		}

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged(e);
			int i = this.CurrentCellAddress.Y;
			if (i != this.lastActiveIndex)
			{
				this.lastActiveIndex = i;
				if (i >= 0 && this.AfterRowActivate != null)
					this.AfterRowActivate(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Mono's DataGridView adds a data item (twice, and not where the edit goes) as soon as the
		/// current cell enters the new row; here the item is added when an edit begins there, the
		/// edit moves to the item's row and AfterRowInsert is raised for it.
		/// </summary>
		protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
		{
		}

		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			if (this.addingRow || e.RowIndex < this.source.Count || this.DataSource == null)
			{
				base.OnCellBeginEdit(e);
				return;
			}
			e.Cancel = true;
			int i;
			this.addingRow = true;
			try
			{
				((CurrencyManager)this.BindingContext[this.DataSource, this.DataMember]).AddNew();
				i = this.source.Count - 1;
				this.CurrentCell = base.Rows[i].Cells[e.ColumnIndex];
				this.BeginEdit(true);
			}
			finally
			{
				this.addingRow = false;
			}
			if (this.AfterRowInsert != null)
				this.AfterRowInsert(this, new RowEventArgs(this.source.RowAt(i)));
		}

		/// <summary>
		/// Leaving the grid ends the edit and the row, as the grid's update on lost focus does.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			if (this.DataSource != null && this.BindingContext != null && this.EndEdit())
				((CurrencyManager)this.BindingContext[this.DataSource, this.DataMember]).EndCurrentEdit();
		}

		/// <summary>
		/// Raises AfterSelectChange when a mouse or keyboard action of the user changed which
		/// rows are selected (a change made by code or by new data raises nothing).
		/// </summary>
		private ArrayList BeginUserAction()
		{
			this.userAction++;
			return this.userAction == 1 ? this.SelectedRowList() : null;
		}

		private void EndUserAction(ArrayList before)
		{
			this.userAction--;
			if (before == null)
				return;
			ArrayList after = this.SelectedRowList();
			bool same = before.Count == after.Count;
			for (int i = 0; same && i < before.Count; i++)
				same = before[i] == after[i];
			if (!same && this.AfterSelectChange != null)
				this.AfterSelectChange(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// The grid takes the focus when it is clicked; Mono's DataGridView does not.
			this.Focus();
			ArrayList before = this.BeginUserAction();
			try
			{
				// Mono's DataGridView drops the whole selection on a Ctrl+click: the row is added to
				// the selection, or taken from it, instead.
				HitTestInfo hit = this.HitTest(e.X, e.Y);
				if (e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Control) == Keys.Control && this.MultiSelect
					&& this.SelectionMode == DataGridViewSelectionMode.FullRowSelect && hit.RowIndex >= 0 && hit.ColumnIndex >= 0)
					base.Rows[hit.RowIndex].Selected = !base.Rows[hit.RowIndex].Selected;
				else
					base.OnMouseDown(e);
			}
			finally
			{
				this.EndUserAction(before);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			ArrayList before = this.BeginUserAction();
			try
			{
				base.OnMouseUp(e);
			}
			finally
			{
				this.EndUserAction(before);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.None)
			{
				base.OnMouseMove(e);
				return;
			}
			ArrayList before = this.BeginUserAction();
			try
			{
				base.OnMouseMove(e);
			}
			finally
			{
				this.EndUserAction(before);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			ArrayList before = this.BeginUserAction();
			try
			{
				base.OnKeyDown(e);
			}
			finally
			{
				this.EndUserAction(before);
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			ArrayList before = this.BeginUserAction();
			try
			{
				return base.ProcessDialogKey(keyData);
			}
			finally
			{
				this.EndUserAction(before);
			}
		}

		protected override bool ProcessDataGridViewKey(KeyEventArgs e)
		{
			ArrayList before = this.BeginUserAction();
			try
			{
				return base.ProcessDataGridViewKey(e);
			}
			finally
			{
				this.EndUserAction(before);
			}
		}
	}

	/// <summary>
	/// A drop-down over the ComboBox listing the rows of DataSource/DataMember: DisplayMember is
	/// the text shown, ValueMember the Value; a row's Appearance.Image is drawn beside its text.
	/// </summary>
	public class UltraCombo : ComboBox, ISupportInitialize
	{
		private object dataSource;
		private string dataMember = "";
		private UltraGridLayout displayLayout;
		private RowSource source;
		private RowsCollection rows;
		private Appearance appearance;
		private CharacterCasing characterCasing = CharacterCasing.Normal;
		private bool filling;
		private object lastValue;

		public event EventHandler ValueChanged;
		public event InitializeLayoutEventHandler InitializeLayout;

		/// <summary>
		/// One entry of the list: a row, shown by its DisplayMember value.
		/// </summary>
		private class Item
		{
			internal UltraGridRow Row;
			internal UltraCombo Owner;

			public override string ToString()
			{
				return this.Owner.DisplayText(this.Row);
			}
		}

		public UltraCombo()
		{
			this.displayLayout = new UltraGridLayout();
			this.source = new RowSource(this.displayLayout);
			this.source.ListChanged = new EventHandler(this.SourceListChanged);
			this.source.RowAppearanceChanged = new RowSource.RowHandler(this.RowAppearanceChanged);
			this.rows = new RowsCollection(this.source);
			this.DrawMode = DrawMode.OwnerDrawFixed;
		}

		/// <summary>
		/// A combo whose form the key has closed (the Control Panel's PageUp/PageDown) takes it no
		/// further, as a destroyed window gets no keys.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (this.IsDisposed)
				return;
			base.OnKeyDown(e);
		}

		public new object DataSource
		{
			get { return this.dataSource; }
			set { this.dataSource = value; this.Rebind(); }
		}

		public string DataMember
		{
			get { return this.dataMember; }
			set { this.dataMember = value == null ? "" : value; this.Rebind(); }
		}

		public UltraGridLayout DisplayLayout
		{
			get { return this.displayLayout; }
		}

		public RowsCollection Rows
		{
			get { return this.rows; }
		}

		public new UltraComboStyle DropDownStyle
		{
			get { return UltraComboStyle.DropDownList; }
			set { base.DropDownStyle = ComboBoxStyle.DropDownList; }
		}

		public CharacterCasing CharacterCasing
		{
			get { return this.characterCasing; }
			set { this.characterCasing = value; }
		}

		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = value;
				if (value != null && !value.BackColor.IsEmpty)
					this.BackColor = value.BackColor;
				if (value != null && !value.ForeColor.IsEmpty)
					this.ForeColor = value.ForeColor;
				this.Invalidate();
			}
		}

		public UltraGridRow SelectedRow
		{
			get
			{
				Item item = this.SelectedItem as Item;
				return item == null ? null : item.Row;
			}
			set
			{
				for (int i = 0; i < this.Items.Count; i++)
				{
					if (((Item)this.Items[i]).Row == value)
					{
						this.SelectedIndex = i;
						return;
					}
				}
				this.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// The ValueMember cell of the selected row; setting it selects the row holding that
		/// value (null or DBNull selects none).
		/// </summary>
		public object Value
		{
			get { return this.ValueOf(this.SelectedRow); }
			set
			{
				if (value == null || value == DBNull.Value)
				{
					this.SelectedIndex = -1;
					return;
				}
				for (int i = 0; i < this.Items.Count; i++)
				{
					object v = this.ValueOf(((Item)this.Items[i]).Row);
					if (object.Equals(v, value) || (v != null && v.ToString() == value.ToString()))
					{
						this.SelectedIndex = i;
						return;
					}
				}
				this.SelectedIndex = -1;
			}
		}

		private object ValueOf(UltraGridRow row)
		{
			if (row == null)
				return null;
			string member = this.ValueMember.Length > 0 ? this.ValueMember : this.DisplayMember;
			if (member.Length == 0)
				return row.key;
			return row.GetValue(member);
		}

		internal string DisplayText(UltraGridRow row)
		{
			object v = this.DisplayMember.Length > 0 ? row.GetValue(this.DisplayMember) : row.key;
			return v == null || v == DBNull.Value ? "" : v.ToString();
		}

		private void Rebind()
		{
			this.source.SetList(RowSource.Resolve(this.dataSource, this.dataMember, null));
			this.source.EnsureBand();
			if (this.InitializeLayout != null)
				this.InitializeLayout(this, new InitializeLayoutEventArgs());
			this.Fill();
		}

		private void SourceListChanged(object sender, EventArgs e)
		{
			if (this.displayLayout.FirstBand == null)
				this.source.EnsureBand();
			this.Fill();
		}

		/// <summary>
		/// Refills the list from the rows, keeping the selected row.
		/// </summary>
		private void Fill()
		{
			UltraGridRow selectedRow = this.SelectedRow;
			this.filling = true;
			try
			{
				this.BeginUpdate();
				this.Items.Clear();
				int select = -1;
				for (int i = 0; i < this.source.Count; i++)
				{
					Item item = new Item();
					item.Row = this.source.RowAt(i);
					item.Owner = this;
					this.Items.Add(item);
					if (item.Row == selectedRow)
						select = i;
				}
				this.SelectedIndex = select;
				this.EndUpdate();
			}
			finally
			{
				this.filling = false;
			}
			this.MeasureItems();
			this.RaiseIfValueChanged();
		}

		private void RowAppearanceChanged(UltraGridRow row)
		{
			this.MeasureItems();
			this.Invalidate();
		}

		private void MeasureItems()
		{
			int height = this.Font.Height;
			for (int i = 0; i < this.source.Count; i++)
			{
				UltraGridRow row = this.source.ExistingRowAt(i);
				Appearance a = row == null ? null : row.AppearanceIfSet;
				Image image = a == null ? null : a.Image as Image;
				if (image != null)
					height = Math.Max(height, image.Height);
			}
			if (this.ItemHeight != height + 2)
				this.ItemHeight = height + 2;
		}

		protected override void OnDisplayMemberChanged(EventArgs e)
		{
			base.OnDisplayMemberChanged(e);
			this.Fill();
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (!this.filling)
				this.RaiseIfValueChanged();
		}

		private void RaiseIfValueChanged()
		{
			object v = this.Value;
			if (object.Equals(v, this.lastValue))
				return;
			this.lastValue = v;
			if (this.ValueChanged != null)
				this.ValueChanged(this, EventArgs.Empty);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < this.Items.Count)
			{
				Item item = (Item)this.Items[e.Index];
				Rectangle r = e.Bounds;
				Appearance a = item.Row.AppearanceIfSet;
				Image image = a == null ? null : a.Image as Image;
				if (image != null)
				{
					int h = Math.Min(image.Height, r.Height);
					int w = image.Width * h / Math.Max(1, image.Height);
					e.Graphics.DrawImage(image, r.X + 2, r.Y + (r.Height - h) / 2, w, h);
					r = new Rectangle(r.X + w + 4, r.Y, Math.Max(0, r.Width - w - 4), r.Height);
				}
				TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
				if (this.appearance != null && this.appearance.HasTextHAlign && this.appearance.TextHAlign == HAlign.Center && image == null)
					flags |= TextFormatFlags.HorizontalCenter;
				TextRenderer.DrawText(e.Graphics, item.ToString(), this.Font, r, e.ForeColor, flags);
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
