// Stand-in for the Janus Systems GridEX library (Janus.Windows.GridEX): the event arguments and handlers of the
// grid events its callers wire (CellValueChanged, ColumnHeaderClick, FormattingRow, LoadingRow, DropDownHide).
using System;

namespace Janus.Windows.GridEX
{
	public delegate void ColumnActionEventHandler(object sender, ColumnActionEventArgs e);

	public class ColumnActionEventArgs : EventArgs
	{
		private GridEXColumn _column;

		public ColumnActionEventArgs(GridEXColumn column)
		{
			_column = column;
		}

		public GridEXColumn Column
		{
			get { return _column; }
		}
	}

	public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);

	public class RowLoadEventArgs : EventArgs
	{
		private GridEXRow _row;

		public RowLoadEventArgs(GridEXRow row)
		{
			_row = row;
		}

		public GridEXRow Row
		{
			get { return _row; }
		}
	}

	public delegate void DropDownHideEventHandler(object sender, DropDownHideEventArgs e);

	public class DropDownHideEventArgs : EventArgs
	{
	}
}
