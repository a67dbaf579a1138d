// Stand-in for the Janus Systems GridEX library (Janus.Windows.GridEX): a column's value list, the pairs of a
// stored value and the text shown for it (FixedMultipleTextAttributeControl fills one for its drop-down list).
using System;
using System.Collections;

namespace Janus.Windows.GridEX
{
	public class GridEXValueListItem
	{
		internal object Value;
		internal string Text;

		public GridEXValueListItem(object value, string text)
		{
			Value = value;
			Text = text;
		}
	}

	public class GridEXValueListItemCollection
	{
		private ArrayList _items = new ArrayList();
		private GridEXColumn _column;

		internal GridEXValueListItemCollection(GridEXColumn column)
		{
			_column = column;
		}

		public void Add(GridEXValueListItem item)
		{
			_items.Add(item);
			_column.OnChanged();
		}

		/// <summary>Puts the items in the order of their text.</summary>
		public void Sort()
		{
			_items.Sort(new TextComparer());
			_column.OnChanged();
		}

		private class TextComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return String.Compare(((GridEXValueListItem)x).Text, ((GridEXValueListItem)y).Text, StringComparison.CurrentCultureIgnoreCase);
			}
		}

		internal int Count
		{
			get { return _items.Count; }
		}

		internal GridEXValueListItem this[int index]
		{
			get { return (GridEXValueListItem)_items[index]; }
		}

		/// <summary>The text shown for a stored value; a value not in the list shows as itself.</summary>
		internal string TextOf(object value)
		{
			if (value == null || value == DBNull.Value)
				return null;
			foreach (GridEXValueListItem item in _items)
			{
				if (GridEXFilterCondition.ValuesEqual(item.Value, value))
					return item.Text;
			}
			return value.ToString();
		}

		/// <summary>The stored value of a text picked in the list; a text not in the list is kept as it is.</summary>
		internal object ValueOf(object text)
		{
			if (text == null)
				return null;
			foreach (GridEXValueListItem item in _items)
			{
				if (item.Text == text.ToString())
					return item.Value;
			}
			return text;
		}
	}
}
