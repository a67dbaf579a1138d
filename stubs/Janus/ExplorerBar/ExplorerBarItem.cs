// Stand-in for the Janus Systems ExplorerBar library (Janus.Windows.ExplorerBar): an item of a group and the
// group's item collection (Items["key"], AddRange), written from frmMain's calls. The bar draws the items.
using System;
using System.Collections;

namespace Janus.Windows.ExplorerBar
{
	public class ExplorerBarItem
	{
		private string _key = "";
		private string _text = "";
		private int _indent;
		private ItemType _itemType = ItemType.Link;
		private bool _enabled = true;
		private bool _visible = true;
		private FormatStyle _formatStyle;
		internal ExplorerBarGroup Group;

		public ExplorerBarItem()
		{
			_formatStyle = new FormatStyle();
			_formatStyle.Changed += new EventHandler(StyleChanged);
		}

		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; OnChanged(); }
		}

		/// <summary>Extra left margin of the item, in pixels.</summary>
		public int Indent
		{
			get { return _indent; }
			set { _indent = value; OnChanged(); }
		}

		public ItemType ItemType
		{
			get { return _itemType; }
			set { _itemType = value; OnChanged(); }
		}

		/// <summary>A disabled item is drawn grey and raises no ItemClick.</summary>
		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; OnChanged(); }
		}

		/// <summary>A hidden item takes no room in its group.</summary>
		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; OnChanged(); }
		}

		public FormatStyle FormatStyle
		{
			get { return _formatStyle; }
		}

		private void StyleChanged(object sender, EventArgs e)
		{
			OnChanged();
		}

		private void OnChanged()
		{
			if (Group != null)
				Group.OnChanged();
		}
	}

	public class ExplorerBarItemCollection
	{
		private ArrayList _items = new ArrayList();
		private ExplorerBarGroup _group;

		internal ExplorerBarItemCollection(ExplorerBarGroup group)
		{
			_group = group;
		}

		/// <summary>The item with this key, or null.</summary>
		public ExplorerBarItem this[string key]
		{
			get
			{
				foreach (ExplorerBarItem item in _items)
				{
					if (item.Key == key)
						return item;
				}
				return null;
			}
		}

		public void AddRange(ExplorerBarItem[] items)
		{
			foreach (ExplorerBarItem item in items)
			{
				item.Group = _group;
				_items.Add(item);
			}
			_group.OnChanged();
		}

		internal int Count
		{
			get { return _items.Count; }
		}

		internal ExplorerBarItem this[int index]
		{
			get { return (ExplorerBarItem)_items[index]; }
		}
	}
}
