// Stand-in for the Janus Systems ExplorerBar library (Janus.Windows.ExplorerBar): a group of the bar (caption,
// expandable, expanded or collapsed, its items) and the bar's group collection (Groups["key"], AddRange),
// written from frmMain's calls. Setting Expanded on a group of a bar raises GroupExpanded or GroupCollapsed.
using System;
using System.Collections;

namespace Janus.Windows.ExplorerBar
{
	public class ExplorerBarGroup
	{
		private string _key = "";
		private string _text = "";
		private bool _expanded = true;
		private bool _expandable = true;
		private bool _visible = true;
		private ExplorerBarItemCollection _items;
		private FormatStyle _formatStyle;
		private FormatStyle _itemsFormatStyle;
		internal ExplorerBar Bar;

		public ExplorerBarGroup()
		{
			_items = new ExplorerBarItemCollection(this);
			_formatStyle = new FormatStyle();
			_formatStyle.Changed += new EventHandler(StyleChanged);
			_itemsFormatStyle = new FormatStyle();
			_itemsFormatStyle.Changed += new EventHandler(StyleChanged);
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

		/// <summary>
		/// An expanded group shows its items. A change on a group of a bar raises the bar's
		/// GroupExpanded or GroupCollapsed.
		/// </summary>
		public bool Expanded
		{
			get { return _expanded; }
			set
			{
				if (_expanded == value)
					return;
				_expanded = value;
				OnChanged();
				if (Bar != null)
					Bar.RaiseExpandedChanged(this);
			}
		}

		/// <summary>Only an expandable group opens and closes by a click on its caption.</summary>
		public bool Expandable
		{
			get { return _expandable; }
			set { _expandable = value; OnChanged(); }
		}

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; OnChanged(); }
		}

		public ExplorerBarItemCollection Items
		{
			get { return _items; }
		}

		/// <summary>The caption's colours.</summary>
		public FormatStyle FormatStyle
		{
			get { return _formatStyle; }
		}

		/// <summary>The colours of the area under the caption that holds the items.</summary>
		public FormatStyle ItemsFormatStyle
		{
			get { return _itemsFormatStyle; }
		}

		private void StyleChanged(object sender, EventArgs e)
		{
			OnChanged();
		}

		internal void OnChanged()
		{
			if (Bar != null)
				Bar.OnContentChanged();
		}
	}

	public class ExplorerBarGroupCollection
	{
		private ArrayList _groups = new ArrayList();
		private ExplorerBar _bar;

		internal ExplorerBarGroupCollection(ExplorerBar bar)
		{
			_bar = bar;
		}

		/// <summary>The group with this key, or null.</summary>
		public ExplorerBarGroup this[string key]
		{
			get
			{
				foreach (ExplorerBarGroup group in _groups)
				{
					if (group.Key == key)
						return group;
				}
				return null;
			}
		}

		public void AddRange(ExplorerBarGroup[] groups)
		{
			foreach (ExplorerBarGroup group in groups)
			{
				group.Bar = _bar;
				_groups.Add(group);
			}
			_bar.OnContentChanged();
		}

		internal int Count
		{
			get { return _groups.Count; }
		}

		internal ExplorerBarGroup this[int index]
		{
			get { return (ExplorerBarGroup)_groups[index]; }
		}
	}
}
