using System;
using System.Collections;

namespace BelveTro.UI
{
	/// <summary>
	/// One entry of a TouchTreeView: its text, the node it hangs under (null at the top level) and
	/// its children. A Virtual node has its children filled on demand: the first time its Nodes are
	/// read, Virtual is cleared and OnGetNodeChildData is raised so a handler can add them.
	/// </summary>
	public class TouchTreeNode
	{
		public delegate void GetNodeChildData(TouchTreeNode node);
		public event GetNodeChildData OnGetNodeChildData;

		private string _text;
		private bool _virtual;
		internal TouchTreeNode _parent;
		private TouchTreeNodeCollection _nodes;

		public TouchTreeNode(string text)
		{
			_text = text;
			_nodes = new TouchTreeNodeCollection(this);
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		public TouchTreeNode Parent
		{
			get { return _parent; }
		}

		public bool Virtual
		{
			get { return _virtual; }
			set { _virtual = value; }
		}

		public TouchTreeNodeCollection Nodes
		{
			get
			{
				if(_virtual)
				{
					// Cleared first, so that the handler can fill Nodes without asking again.
					_virtual = false;
					if(OnGetNodeChildData != null)
						OnGetNodeChildData(this);
				}
				return _nodes;
			}
		}
	}

	/// <summary>
	/// The children of a node, or the top-level nodes of a TouchTreeView. A node added here gets
	/// the collection's owner as its Parent.
	/// </summary>
	public class TouchTreeNodeCollection : BelveTro.Common.CollectionWithEvents
	{
		private TouchTreeNode _owner;

		public TouchTreeNodeCollection()
		{
		}

		internal TouchTreeNodeCollection(TouchTreeNode owner)
		{
			_owner = owner;
		}

		public TouchTreeNode this[int index]
		{
			get { return (TouchTreeNode)List[index]; }
		}

		public int Add(TouchTreeNode node)
		{
			return List.Add(node);
		}

		public int IndexOf(TouchTreeNode node)
		{
			return List.IndexOf(node);
		}

		protected override void OnInsert(int index, object value)
		{
			base.OnInsert(index, value);
			((TouchTreeNode)value)._parent = _owner;
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((TouchTreeNode)value)._parent = null;
			base.OnRemoveComplete(index, value);
		}

		protected override void OnClear()
		{
			foreach(TouchTreeNode node in InnerList)
				node._parent = null;
			base.OnClear();
		}
	}
}
