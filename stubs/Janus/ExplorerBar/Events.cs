// Stand-in for the Janus Systems ExplorerBar library (Janus.Windows.ExplorerBar): the event arguments and
// handlers of ItemClick, GroupExpanded and GroupCollapsed, written from frmMain's handlers.
using System;

namespace Janus.Windows.ExplorerBar
{
	public delegate void ItemEventHandler(object sender, ItemEventArgs e);

	public class ItemEventArgs : EventArgs
	{
		private ExplorerBarItem _item;

		public ItemEventArgs(ExplorerBarItem item)
		{
			_item = item;
		}

		public ExplorerBarItem Item
		{
			get { return _item; }
		}
	}

	public delegate void GroupEventHandler(object sender, GroupEventArgs e);

	public class GroupEventArgs : EventArgs
	{
		private ExplorerBarGroup _group;

		public GroupEventArgs(ExplorerBarGroup group)
		{
			_group = group;
		}

		public ExplorerBarGroup Group
		{
			get { return _group; }
		}
	}
}
