/*
 * Draws a skinned, touch-style tree that shows one level of nodes as a horizontal row, with each
 * row node's children stacked in a column beneath it. The current selection is a row index plus a
 * vertical index, where -1 means the row item itself. Keyboard and mouse handlers change these
 * indices, and MoveAndInvalidate then retargets two AcceleratedMover instances. A 25 ms timer
 * steps those movers and repaints until they stop. Descend and Ascend swap the level shown in the
 * row and start a node animation, in which items slide from the positions recorded by the last
 * static paint to their new layout. Painting draws a cached tiled frame first, then the items from
 * bitmaps cached by text, width and type.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;

using System.Windows.Forms;

namespace BelveTro.UI
{
	public class TouchTreeView : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Timers.Timer timer;
		private BelveTro.Common.AcceleratedMover horizontalMover;
		private BelveTro.Common.AcceleratedMover verticalMover;
		/// <summary>
		/// True from StartNodeAnimation until a paint finds no item mover still changing. While it
		/// is set, OnPaint draws items at their animated positions from _itemPosition, and
		/// timer_Elapsed keeps repainting.
		/// </summary>
		private bool _nodesInAnimation = false;
		public TouchTreeView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Subscribe to the top-level collection. _nodes_Inserted also subscribes to each
			// inserted node's own child collection, so insertions at any depth reach this control.
			_nodes = new TouchTreeNodeCollection();
			_nodes.Cleared+=new BelveTro.Common.CollectionWithEvents.CollectionClear(_nodes_Cleared);
			_nodes.Inserted+=new BelveTro.Common.CollectionWithEvents.CollectionChange(_nodes_Inserted);
			_nodes.Removed+=new BelveTro.Common.CollectionWithEvents.CollectionChange(_nodes_Removed);
			// OnPaint covers the whole surface, background included, so Opaque and
			// AllPaintingInWmPaint skip the separate erase, and DoubleBuffer keeps the
			// timer-driven repaints from flickering.
			SetStyle(ControlStyles.UserPaint|ControlStyles.Opaque|ControlStyles.ResizeRedraw|ControlStyles.Selectable|ControlStyles.UserMouse|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer, true);
			_rootNodes=_nodes;
			_rootParentNode=null;
			_borderWidth=2;
			_textColor=Color.White;
			_borderColor=Color.Lime;
			_backgroundColor=Color.Black;
			_nodeWidths=new Hashtable();
			_rootIndexSelected=0;
			// -1 selects the item in the row itself rather than one of its children.
			_verticalIndexSelected=-1;
		}
		/// <summary>
		/// The collection currently laid out as the horizontal row. It is _nodes at the top level,
		/// or some node's Nodes after Descend.
		/// </summary>
		TouchTreeNodeCollection _rootNodes;
		/// <summary>
		/// The node whose Nodes form the current row; null while the row is the top level.
		/// </summary>
		TouchTreeNode _rootParentNode;
		TouchTreeNodeCollection _nodes;
		/// <summary>
		/// Index into _rootNodes of the selected column.
		/// </summary>
		int _rootIndexSelected;
		/// <summary>
		/// Index into the selected column's Nodes, or -1 when the row item is selected.
		/// </summary>
		int _verticalIndexSelected;
		
		//backgrounds
		Bitmap _parentOnLeft;
		Bitmap _parentOnBack;
		Bitmap _parentOnRight;
		Bitmap _parentOffLeft;
		Bitmap _parentOffBack;
		Bitmap _parentOffRight;

		Bitmap _columnOnLeft;
		Bitmap _columnOnBack;
		Bitmap _columnOnRight;
		Bitmap _columnOffLeft;
		Bitmap _columnOffBack;
		Bitmap _columnOffRight;

		Bitmap _selectedLeft;
		Bitmap _selectedBack;
		Bitmap _selectedRight;

		//margin
		int _marginLeft;
		int _marginRight;
		int _marginTop;
		int _marginBottom;

		//"frame" bitmaps
		Bitmap _topLeft;
		Bitmap _top;
		Bitmap _topRight;
		Bitmap _left;
		Bitmap _back;
		Bitmap _right;
		Bitmap _bottomLeft;
		Bitmap _bottom;
		Bitmap _bottomRight;

		//color properties
		System.Drawing.Color _BorderColorVerticalSelected;
		System.Drawing.Color _borderColorChild;
		System.Drawing.Color _textColorChild;
		System.Drawing.Color _backgroundColorTop;
		System.Drawing.Color _backgroundColorBottom;

		/// <summary>
		/// Maps each node to its measured column width in pixels. GetNodeWidth fills it, and
		/// GetRootNodeIndex reads it directly, so hit testing relies on widths measured by an
		/// earlier paint.
		/// </summary>
		Hashtable _nodeWidths;

		int _itemHeight;
		/// <summary>
		/// The composed frame image. It is built on the first paint after creation or after
		/// OnResize clears it, and reused until then.
		/// </summary>
		Bitmap _cachedBackground;
		bool _caching;
		/// <summary>
		/// Rendered item bitmaps keyed by "text;width;type" (or border colour for the brush
		/// variant). Setters that change colours or caching replace the table, because those values
		/// are baked into the stored bitmaps.
		/// </summary>
		Hashtable _itemCache = new Hashtable();
		
		/// <summary>
		/// Maps a node to the NodeGfxData holding its last drawn position and width. Static paints
		/// fill it, and animated paints move items from these entries.
		/// </summary>
		Hashtable _itemPosition = new Hashtable();

		public TouchTreeNode RootParentNode
		{
			get
			{
				return _rootParentNode;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer = new System.Timers.Timer();
			this.horizontalMover = new BelveTro.Common.AcceleratedMover(this.components);
			this.verticalMover = new BelveTro.Common.AcceleratedMover(this.components);
			((System.ComponentModel.ISupportInitialize)(this.timer)).BeginInit();
			// 
			// timer
			// 
			this.timer.Enabled = true;
			this.timer.Interval = 25;
			this.timer.SynchronizingObject = this;
			this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
			// 
			// horizontalMover
			// 
			this.horizontalMover.CurrentPosition = 0;
			this.horizontalMover.TargetPosition = 0;
			// 
			// verticalMover
			// 
			this.verticalMover.CurrentPosition = 0;
			this.verticalMover.TargetPosition = 0;
			// 
			// TouchTreeView
			// 
			this.Name = "TouchTreeView";
			this.Size = new System.Drawing.Size(140, 150);
			((System.ComponentModel.ISupportInitialize)(this.timer)).EndInit();
		}
		#endregion

		public TouchTreeNodeCollection Nodes
		{
			get
			{
				return _nodes;
			}
		}
		/// <summary>
		/// Returns the row node when the vertical index is -1, otherwise the selected child of the
		/// selected column.
		/// </summary>
		public TouchTreeNode SelectedNode
		{
			get
			{
				if(_nodes.Count==0)
				{
					return null;
				}
				if(_verticalIndexSelected==-1)
				{
					return _rootNodes[_rootIndexSelected];
				}
				return _rootNodes[_rootIndexSelected].Nodes[_verticalIndexSelected];
			}
			set
			{
				// A null value is ignored. A node with a parent makes the parent's children the
				// row and selects the node in that row, not as a child under its parent.
				if(value!=null)
				{
					//for rootnode selection
					if(value.Parent==null)
					{
						_rootNodes=_nodes;
						_verticalIndexSelected=-1;
						
						_rootIndexSelected=_nodes.IndexOf(value);
						_rootParentNode=null;
					}
					else//for nondescended selection
					{
						_rootNodes=value.Parent.Nodes;
						_rootParentNode=value.Parent;
						_verticalIndexSelected=-1;
						
						_rootIndexSelected=_rootNodes.IndexOf(value);
					}
					MoveAndInvalidate(true);
				}
			}
		}
		/// <summary>
		/// When the column changes, the vertical index is clamped to the new column's child count.
		/// For example, vertical 4 with a new column of 2 children becomes 1, and a column with no
		/// children gives -1, which selects the row item.
		/// </summary>
		public int RootIndexSelected
		{
			get
			{
				return _rootIndexSelected;
			}
			set
			{
				bool selectionChanged=false;
				if(_rootIndexSelected!=value)
				{
					selectionChanged=true;
					if(_verticalIndexSelected>=_rootNodes[value].Nodes.Count)
					{
						_verticalIndexSelected=_rootNodes[value].Nodes.Count-1;
					}
				}
				_rootIndexSelected=value;
				if(selectionChanged)
				{
					// Any navigation ends a running level animation before retargeting, so stale
					// animated positions are discarded.
					StopItemAnimation();
					MoveAndInvalidate(false);
				}
			}
		}
		public int VerticalIndexSelected
		{
			get
			{
				return _verticalIndexSelected;
			}
			// Only a real change stops the animation and retargets the movers.
			set
			{
				bool selectionChanged=false;
				if(_verticalIndexSelected!=value)
				{
					selectionChanged=true;
				}
				_verticalIndexSelected=value;
				if(selectionChanged)
				{
					StopItemAnimation();
					MoveAndInvalidate(false);
				}
				_verticalIndexSelected=value;
			}
		}

		/// <summary>
		/// Computes where the movers should go: the centre of the selected column horizontally, and
		/// the scroll offset of its children vertically. Passing true (SelectedNode, Descend,
		/// Ascend) assigns InitialPosition instead of TargetPosition. Each mover is stepped once
		/// here, and the code treats a true result as "still moving" and starts the timer so
		/// timer_Elapsed continues the motion.
		/// </summary>
		private void MoveAndInvalidate(bool resetPosition)
		{
			if(resetPosition)
			{
				horizontalMover.InitialPosition=GetSelectedCenterHorizontal();
				verticalMover.InitialPosition=GetVerticalPictureOffset();
			}
			else
			{
				horizontalMover.TargetPosition=GetSelectedCenterHorizontal();
				verticalMover.TargetPosition=GetVerticalPictureOffset();
			}
			bool xMoved=horizontalMover.Move();
			bool yMoved=verticalMover.Move();
			if(xMoved || yMoved)
			{
				timer.Start();
			}
			Invalidate();
		}

		/// <summary>
		/// Wraps around, so moving right from the last node selects node 0.
		/// </summary>
		public void GoRight()
		{
			if(_rootNodes.Count>0)
			{
				if(_rootIndexSelected>=_rootNodes.Count-1)
				{
					RootIndexSelected=0;
				}
				else
				{
					RootIndexSelected=_rootIndexSelected+1;
				}
			}
		}

		/// <summary>
		/// Wraps around, so moving left from node 0 selects the last node.
		/// </summary>
		public void GoLeft()
		{
			if(_rootNodes.Count>0)
			{
				if(_rootIndexSelected<=0)
				{
					RootIndexSelected=_rootNodes.Count-1;
				}
				else
				{
					RootIndexSelected=_rootIndexSelected-1;
				}
			}
		}

		/// <summary>
		/// Steps down the column and wraps from the last child back to the row item (-1). With 3
		/// children: -1 goes to 0 and 2 goes to -1. A column with no children is left unchanged.
		/// </summary>
		public void GoDown()
		{
			if(_rootNodes.Count>0)
			{
				if((_verticalIndexSelected+1)>=_rootNodes[_rootIndexSelected].Nodes.Count)
				{
					if(_rootNodes[_rootIndexSelected].Nodes.Count>0)
					{
						VerticalIndexSelected=-1;
						return;
					}
				}
				else
				{
					VerticalIndexSelected=_verticalIndexSelected+1;
				}
			}
		}

		/// <summary>
		/// Steps up the column and wraps from the row item to the last child. With 3 children: -1
		/// goes to 2 and 0 goes to -1. A column with no children is left unchanged.
		/// </summary>
		public void GoUp()
		{
			if(_rootNodes.Count>0)
			{
				if(_verticalIndexSelected<=-1)
				{
					if(_rootNodes[_rootIndexSelected].Nodes.Count>0)
					{
						VerticalIndexSelected=_rootNodes[_rootIndexSelected].Nodes.Count-1;
						return;
					}
				}
				else
				{
					VerticalIndexSelected=_verticalIndexSelected-1;
				}
			}
		}

		/// <summary>
		/// Acts only when a child is selected. The selected column's node becomes the parent, its
		/// children become the row, and the selected child becomes the selected row item. Widths
		/// are cleared because the row changed. Positions are reset before StartNodeAnimation,
		/// which keeps _itemPosition, so items slide from where the last static paint drew them.
		/// </summary>
		public void Descend()
		{
			if(_rootNodes.Count>0)
			{
				if(_verticalIndexSelected!=-1)
				{
					_rootParentNode=_rootNodes[_rootIndexSelected];
					_rootNodes=_rootNodes[_rootIndexSelected].Nodes;
					_rootIndexSelected=_verticalIndexSelected;
					_verticalIndexSelected=-1;
					InvalidateNodeWidths();
					MoveAndInvalidate(true);
					StartNodeAnimation();
					if(OnRootChanged!=null)
						OnRootChanged();
				}
			}
		}

		/// <summary>
		/// Reverses Descend. The parent's siblings become the row and the parent is selected in it.
		/// The old row index becomes the vertical index, so the same node stays highlighted, now as
		/// a child. For example, with index 2 selected under P, P is selected in the row and
		/// vertical becomes 2.
		/// </summary>
		public void Ascend()
		{
			if(_rootParentNode!=null)
			{
				if(_rootParentNode.Parent==null)
				{
					_rootNodes=_nodes;
				}
				else
				{
					_rootNodes=_rootParentNode.Parent.Nodes;
				}
				int tempRoot=_rootIndexSelected;
				_rootIndexSelected=_rootNodes.IndexOf(_rootParentNode);
				_rootParentNode=_rootParentNode.Parent;
				_verticalIndexSelected=tempRoot;
				InvalidateNodeWidths();
				MoveAndInvalidate(true);
				StartNodeAnimation();
				if(OnRootChanged!=null)
					OnRootChanged();
			}
		}

		/// <summary>
		/// Runs for every insertion in any subscribed collection. It forwards the child-data event,
		/// subscribes to the new node's children so deeper inserts are seen, and then routes the
		/// insert by whether it went into the visible row.
		/// </summary>
		private void _nodes_Inserted(CollectionBase collection, int index, object value)
		{
			(value as TouchTreeNode).OnGetNodeChildData+=OnGetNodeChildData;
			// Virtual is saved, set false while the node's Nodes events are subscribed, and then
			// restored.
			bool virtualProcessed = (value as TouchTreeNode).Virtual;
			(value as TouchTreeNode).Virtual=false;
			(value as TouchTreeNode).Nodes.Cleared+=new BelveTro.Common.CollectionWithEvents.CollectionClear(_nodes_Cleared);
			(value as TouchTreeNode).Nodes.Inserted+=new BelveTro.Common.CollectionWithEvents.CollectionChange(_nodes_Inserted);
			(value as TouchTreeNode).Nodes.Removed+=new BelveTro.Common.CollectionWithEvents.CollectionChange(_nodes_Removed);
			(value as TouchTreeNode).Virtual=virtualProcessed;
			if (collection==_rootNodes)
			{
				InsertRootNode(index, value as TouchTreeNode);
			}
			else
			{
				InsertChildNode(collection as TouchTreeNodeCollection, index, value as TouchTreeNode);
			}
		}

		/// <summary>
		/// Only clearing the visible row resets the selection. Clears in other collections get no
		/// reaction here.
		/// </summary>
		private void _nodes_Cleared(CollectionBase collection)
		{
			if (collection==_rootNodes)
			{
				ClearRootNodes();
			}
		}

		/// <summary>
		/// Only removals from the visible row adjust the selection.
		/// </summary>
		private void _nodes_Removed(CollectionBase collection, int index, object value)
		{
			if (collection==_rootNodes)
			{
				RemoveRootNode(index, (value as TouchTreeNode));
			}
		}

		private void InsertRootNode(int index, TouchTreeNode value)
		{
			MoveAndInvalidate(false);
		}

		/// <summary>
		/// If the collection belongs to a node in the row, that node's cached width is dropped,
		/// because a column is as wide as its widest child text.
		/// </summary>
		private void InsertChildNode(TouchTreeNodeCollection collection, int index, TouchTreeNode value)
		{
			for(int i=0; i<_rootNodes.Count; i++)
			{
				TouchTreeNode n=_rootNodes[i];
				if(n.Nodes==collection)
				{
					InvalidateNodeWidth(n);
					break;
				}
			}
			MoveAndInvalidate(false);
		}

		private void ClearRootNodes()
		{
			_rootIndexSelected=0;
			_verticalIndexSelected=-1;
			MoveAndInvalidate(false);
		}

		/// <summary>
		/// Clamps the selection after a removal. For example, with 3 nodes and index 2 selected,
		/// removing one leaves 2 nodes, so the index becomes 1 and vertical becomes -1. An emptied
		/// row gives index 0. The vertical index is then clamped to the column's child count.
		/// </summary>
		private void RemoveRootNode(int index, TouchTreeNode value)
		{
			if(_rootIndexSelected>=_rootNodes.Count)
			{
				_rootIndexSelected=Math.Max(_rootNodes.Count-1,0);
				_verticalIndexSelected=-1;
			}
			if(_rootNodes.Count>0 && _verticalIndexSelected>=_rootNodes[_rootIndexSelected].Nodes.Count)
			{
				_verticalIndexSelected=_rootNodes[_rootIndexSelected].Nodes.Count-1;
			}
			MoveAndInvalidate(false);
		}

		/// <summary>
		/// Every item is drawn at the height of the selected-item background bitmap, so
		/// SelectedBack must be set before items can be laid out meaningfully.
		/// </summary>
		private void UpdateItemHeight()
		{
			ItemHeight=_selectedBack.Height;
		}

		[Category("Item bitmaps")]
		public Bitmap ParentOnLeft
		{
			get
			{
				return _parentOnLeft;
			}
			set
			{
				_parentOnLeft=value;
			}
		}
		[Category("Item bitmaps")]
		public Bitmap ParentOnBack
		{
			get
			{
				return _parentOnBack;
			}
			set
			{
				_parentOnBack=value;
			}
		}
		[Category("Item bitmaps")]
		public Bitmap ParentOnRight
		{
			get
			{
				return _parentOnRight;
			}
			set
			{
				_parentOnRight=value;
			}
		}
		[Category("Item bitmaps")]
		public Bitmap ParentOffLeft
		{
			get
			{
				return _parentOffLeft;
			}
			set
			{
				_parentOffLeft=value;
			}
		}
		[Category("Item bitmaps")]
		public Bitmap ParentOffBack
		{
			get
			{
				return _parentOffBack;
			}
			set
			{
				_parentOffBack=value;
			}
		}
		[Category("Item bitmaps")]
		public Bitmap ParentOffRight
		{
			get
			{
				return _parentOffRight;
			}
			set
			{
				_parentOffRight=value;
			}
		}
		[Category("Item bitmaps")]
		public Bitmap ColumnOnLeft
		{
			get
			{
				return _columnOnLeft;
			}
			set
			{
				_columnOnLeft=value;
			}
		}
		[Category("Item bitmaps")]
		public Bitmap ColumnOnBack
		{
			get
			{
				return _columnOnBack;
			}
			set
			{
				_columnOnBack=value;
			}
		}
		[Category("Item bitmaps")]
		public Bitmap ColumnOnRight
		{
			get
			{
				return _columnOnRight;
			}
			set
			{
				_columnOnRight=value;
			}
		}
		[Category("Item bitmaps")]
		public Bitmap ColumnOffLeft
		{
			get
			{
				return _columnOffLeft;
			}
			set
			{
				_columnOffLeft=value;
			}
		}
		[Category("Item bitmaps")]
		public Bitmap ColumnOffBack
		{
			get
			{
				return _columnOffBack;
			}
			set
			{
				_columnOffBack=value;
			}
		}
		[Category("Item bitmaps")]
		public Bitmap ColumnOffRight
		{
			get
			{
				return _columnOffRight;
			}
			set
			{
				_columnOffRight=value;
			}
		}
		[Category("Item bitmaps")]
		public Bitmap SelectedLeft
		{
			get
			{
				return _selectedLeft;
			}
			set
			{
				_selectedLeft=value;
			}
		}
		[Category("Item bitmaps")]
		public Bitmap SelectedBack
		{
			get
			{
				return _selectedBack;
			}
			set
			{
				_selectedBack=value;
				// Item height follows this bitmap, and changing it retargets the movers.
				UpdateItemHeight();
			}
		}
		[Category("Item bitmaps")]
		public Bitmap SelectedRight
		{
			get
			{
				return _selectedRight;
			}
			set
			{
				_selectedRight=value;
			}
		}


		[Category("Background bitmaps")]
		public Bitmap TopLeft
		{
			get
			{
				return _topLeft;
			}
			set
			{
				_topLeft=value;
			}
		}
		/// <summary>
		/// Each edge tile setter also sets the matching margin, which insets the area where OnPaint
		/// clips and places items.
		/// </summary>
		[Category("Background bitmaps")]
		public Bitmap TopTile
		{
			get
			{
				return _top;
			}
			set
			{
				_top=value;
				_marginTop=_top.Height;
			}
		}
		[Category("Background bitmaps")]
		public Bitmap TopRight
		{
			get
			{
				return _topRight;
			}
			set
			{
				_topRight=value;
			}
		}
		[Category("Background bitmaps")]
		public Bitmap LeftTile
		{
			get
			{
				return _left;
			}
			set
			{
				_left=value;
				_marginLeft=_left.Width;
			}
		}
		[Category("Background bitmaps")]
		public Bitmap Back
		{
			get
			{
				return _back;
			}
			set
			{
				_back=value;
			}
		}
		[Category("Background bitmaps")]
		public Bitmap RightTile
		{
			get
			{
				return _right;
			}
			set
			{
				_right=value;
				_marginRight=_right.Width;
			}
		}
		[Category("Background bitmaps")]
		public Bitmap BottomLeft
		{
			get
			{
				return _bottomLeft;
			}
			set
			{
				_bottomLeft=value;
			}
		}
		[Category("Background bitmaps")]
		public Bitmap BottomTile
		{
			get
			{
				return _bottom;
			}
			set
			{
				_bottom=value;
				_marginBottom=_bottom.Height;
			}
		}
		[Category("Background bitmaps")]
		public Bitmap BottomRight
		{
			get
			{
				return _bottomRight;
			}
			set
			{
				_bottomRight=value;
			}
		}
		public System.Drawing.Color BorderColorVerticalSelected
		{
			get
			{
				return _BorderColorVerticalSelected;
			}
			set
			{
				_BorderColorVerticalSelected=value;
				// Cached item bitmaps are discarded so they are re-rendered with the new value.
				_itemCache=new Hashtable();
				Invalidate();
			}
		}
		public System.Drawing.Color BorderColorChild
		{
			get
			{
				return _borderColorChild;
			}
			set
			{
				_borderColorChild=value;
				_itemCache=new Hashtable();
				Invalidate();
			}
		}
		public System.Drawing.Color TextColorChild
		{
			get
			{
				return _textColorChild;
			}
			set
			{
				_textColorChild=value;
				_itemCache=new Hashtable();
				Invalidate();
			}
		}
		public System.Drawing.Color BackgroundColorTop
		{
			get
			{
				return _backgroundColorTop;
			}
			set
			{
				_backgroundColorTop=value;
				Invalidate();
			}
		}
		public System.Drawing.Color BackgroundColorBottom
		{
			get
			{
				return _backgroundColorBottom;
			}
			set
			{
				_backgroundColorBottom=value;
				Invalidate();
			}
		}

		private void InvalidateNodeWidths()
		{
			_nodeWidths=new Hashtable();
		}

		private void InvalidateNodeWidth(TouchTreeNode node)
		{
			if(_nodeWidths.Contains(node))
			{
				_nodeWidths.Remove(node);
			}
		}

		/// <summary>
		/// Column width is the widest measured text among the node and its children, plus a border
		/// on each side, and no less than the selected caps together. For example, texts of 40 and
		/// 70 with border 2 give 74; caps of 50+50 raise that to 100. The result is cached until
		/// invalidated.
		/// </summary>
		private int GetNodeWidth(TouchTreeNode node)
		{
			if(_nodeWidths.Contains(node))
			{
				return (int)_nodeWidths[node];
			}
			int result=0;
			Graphics g=Graphics.FromHwnd(this.Handle);
			SizeF s;
			s=g.MeasureString(node.Text, this.Font);
			result=(int)s.Width;
			foreach(TouchTreeNode child in node.Nodes)
			{
				s=g.MeasureString(child.Text, this.Font);
				if(s.Width>result)
				{
					result=(int)s.Width;
				}
			}
			result+=_borderWidth*2;
			if(_selectedLeft!=null && _selectedRight!=null)
			{
				int minwidth=_selectedLeft.Width+_selectedRight.Width;
				if(result<minwidth)
				{
					result=minwidth;
				}
			}
			_nodeWidths[node]=result;
			return result;
		}
		/// <summary>
		/// Sums the widths of the preceding columns and adds half the selected column's width, or
		/// half the control width if the column is wider than the control. For example, widths 80,
		/// 100, 60 with index 2 selected give 180+30=210. Returns -1 when the index lies past the
		/// row.
		/// </summary>
		private int GetSelectedCenterHorizontal()
		{//returns -1 if no root nodes exist
			int result=0;
			for(int i=0;i<_rootNodes.Count;i++)
			{
				TouchTreeNode n=_rootNodes[i];
				int width=GetNodeWidth(n);
				if(i==_rootIndexSelected)
				{
					if(width>Width)
					{
						return result+(Width/2);
					}
					else
					{
						return result+(width/2);
					}
				}
				result+=width;
			}
			return -1;
		}

		/// <summary>
		/// Returns how far the children column is scrolled so the selected child stays near the
		/// middle. With Height 300, margins 10/10 and ItemHeight 20, the visible area is 260. With
		/// 20 children (400 px): child 3 gives 0; child 10 gives 200+10-130=80; child 15 has under
		/// 150 px below it, so it clamps to 400-260=140.
		/// </summary>
		private int GetVerticalPictureOffset()
		{
			if(_rootNodes.Count==0)
			{
				return 0;
			}
			if(_verticalIndexSelected==-1)
			{
				return 0;
			}
			int count=_rootNodes[_rootIndexSelected].Nodes.Count;
			System.Diagnostics.Trace.Assert(count>_verticalIndexSelected,"zlo");
			int visibleElements=(Height-_marginTop-_marginBottom-ItemHeight);
			int itemPos=_verticalIndexSelected*ItemHeight;
			int totalHeight=_rootNodes[_rootIndexSelected].Nodes.Count*ItemHeight;
			if((itemPos+(ItemHeight/2))>(visibleElements/2) && totalHeight>visibleElements)
			{
				bool bottomBlank=((totalHeight-itemPos)<((visibleElements/2)+ItemHeight));
				if(bottomBlank)//bottom is blank
				{
					return totalHeight-visibleElements;
				}
				else//bottom is not blank
				{
					return itemPos+(ItemHeight/2)-(visibleElements/2);
				}
			}
			return 0;
		}

		public int ItemHeight
		{
			get
			{
				return _itemHeight;
			}
			set
			{
				_itemHeight=value;
				MoveAndInvalidate(false);
			}
		}

		private int min(int a, int b)
		{
			if(a>b)
			{
				return b;
			}
			else
			{
				return a;
			}
		}

		/// <summary>
		/// Composes the frame once into _cachedBackground: centre tiles first, then the left and
		/// right edges, the top and bottom edges, and finally the four corners, so corners overlap
		/// the edges. Tiles use min to stop short of the right and bottom borders. Bitmap setters
		/// do not clear the cache; only OnResize does.
		/// </summary>
		private void DrawTiledBackground(Graphics g, Bitmap tl, Bitmap t, Bitmap tr, Bitmap l, Bitmap back, Bitmap r, Bitmap bl, Bitmap b, Bitmap br, int Width, int Height)
		{
			if(_cachedBackground==null)
			{
				_cachedBackground=new Bitmap(Width, Height, g);
				Graphics cg=Graphics.FromImage(_cachedBackground);
				int x;
				int y;
			
				x=l.Width;
				int rwidth=Width;
				int rheight=Height;
				while(x<rwidth)
				{
					y=t.Height;
					while(y<rheight)
					{
						int w=min(back.Width,Width-x-r.Width);
						int h=min(back.Height,Height-y-b.Height);
						cg.DrawImage(back,x,y,new Rectangle(0,0,w,h), GraphicsUnit.Pixel);
						y+=back.Height;
					}
					x+=back.Width;
				}
				x=0;
				y=tl.Height;
				int maxHeight=Height-bl.Height;
				while(y<maxHeight)
				{
					int w=l.Width;
					int h=min(l.Height,maxHeight-y);
					cg.DrawImage(l,x,y,new Rectangle(0,0,w,h), GraphicsUnit.Pixel);
					y+=l.Height;
				}
				x=Width-r.Width;
				y=tr.Height;
				maxHeight=Height-br.Height;
				while(y<maxHeight)
				{
					int w=r.Width;
					int h=min(r.Height,maxHeight-y);
					cg.DrawImage(r,x,y,new Rectangle(0,0,w,h), GraphicsUnit.Pixel);
					y+=r.Height;
				}
			
				x=tl.Width;
				y=0;
				rwidth=Width;
				while(x<rwidth)
				{
					int w=min(t.Width,Width-x-r.Width);
					int h=t.Height;
					cg.DrawImage(t,x,y,new Rectangle(0,0,w,h), GraphicsUnit.Pixel);
					x+=t.Width;
				}
				x=tl.Width;
				y=Height-b.Height;
				rwidth=Width;
				while(x<rwidth)
				{
					int w=min(b.Width,Width-x-r.Width);
					int h=b.Height;
					cg.DrawImage(b,x,y,new Rectangle(0,0,w,h), GraphicsUnit.Pixel);
					x+=b.Width;
				}

				cg.DrawImage(tl,0,0);
				cg.DrawImage(tr,Width-tr.Width,0);
				cg.DrawImage(bl,0,Height-bl.Height);
				cg.DrawImage(br,Width-br.Width,Height-br.Height);
			}
			g.DrawImage(_cachedBackground, 0,0);
		}
		/// <summary>
		/// Draws the frame, then clips to the area inside the margins. Columns are laid out from x
		/// = Width/2 - horizontal position, so the mover's centre lands in the middle. For example,
		/// centre 210 with Width 200 starts at -110, putting column 2 at 70, whose centre is 100.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			Graphics gr=e.Graphics;
			Brush bgBoudningBrush=new SolidBrush(_backgroundColor);
			Brush borderBoudningBrush=new SolidBrush(_borderColor);
			Brush borderSelectedBoudningBrush=new SolidBrush(_borderColorSelected);
			Brush borderChildBoudningBrush=new SolidBrush(_borderColorChild);
			Brush textBoudningBrush=new SolidBrush(_textColor);
			Brush textChildBoudningBrush=new SolidBrush(_textColorChild);
			Brush verticalBorderSelectedBoudningBrush=new SolidBrush(_BorderColorVerticalSelected);
			DrawTiledBackground(e.Graphics, _topLeft, _top, _topRight, _left, _back, _right, _bottomLeft, _bottom, _bottomRight, Width,Height);
			Region clipRegion=gr.Clip;
			RectangleF rc=gr.ClipBounds;
			rc.X+=_marginLeft;
			rc.Width-=_marginRight+_marginLeft;
			rc.Y+=_marginTop;
			rc.Height-=_marginBottom+_marginTop;
			gr.Clip=new Region(rc);
			if(_rootNodes.Count!=0)
			{
				bool busyState=false;
				int x=Width/2-horizontalMover.CurrentPosition;
				for(int i=0;i<_rootNodes.Count;i++)
				{
					TouchTreeNode node=_rootNodes[i];
					int w=GetNodeWidth(node);
					// Animated branch: each item that has a saved NodeGfxData is moved toward its
					// new layout and drawn at the mover's current position and width. An item
					// whose current and target rectangles both miss the clip rectangle has its
					// entry dropped.
					if(_nodesInAnimation)
					{
						if((x+w)>e.ClipRectangle.Left || x<e.ClipRectangle.Right)
						{
							NodeGfxData gfxInfo=_itemPosition[node] as NodeGfxData;
							if(gfxInfo==null)
							{
								DrawItem(gr, node.Text, x, _marginTop, w, ItemHeight, (i==_rootIndexSelected)?ItemType.parentSelected:ItemType.parentUnselected);
							}
							else
							{
								gfxInfo._nodePointMover.TargetPosition=new Point(x,_marginTop);
								gfxInfo._widthMover.TargetPosition=w;
								bool posModified=gfxInfo._nodePointMover.Move();
								bool widthModified=gfxInfo._widthMover.Move();
								DrawItem(gr, node.Text, gfxInfo._nodePointMover.CurrentPosition.X, gfxInfo._nodePointMover.CurrentPosition.Y, gfxInfo._widthMover.CurrentPosition, ItemHeight, (i==_rootIndexSelected)?ItemType.childSelected:ItemType.childUnselected);//child type for column
								if(Rectangle.Intersect(e.ClipRectangle, new Rectangle(gfxInfo._nodePointMover.CurrentPosition, new Size(gfxInfo._widthMover.CurrentPosition, ItemHeight))).IsEmpty)
								{
									if(Rectangle.Intersect(e.ClipRectangle, new Rectangle(gfxInfo._nodePointMover.TargetPosition, new Size(gfxInfo._widthMover.TargetPosition, ItemHeight))).IsEmpty)
									{
										posModified=false;
										_itemPosition.Remove(node);
									}
								}
								busyState=(busyState||posModified||widthModified);
							}
							Region clip=gr.Clip;
							RectangleF clipRectangle=gr.Clip.GetBounds(gr);
							// Raises the top of the clip below the row, so scrolled children never
							// paint over it. With margin 10 and ItemHeight 20, a clip starting at
							// 10 is moved to 30 and made 20 shorter.
							if(clipRectangle.Y<(ItemHeight+_marginTop))
							{
								float topCrop=clipRectangle.Y;
								clipRectangle.Y=ItemHeight+_marginTop;
								clipRectangle.Height-=clipRectangle.Y-topCrop;
							}
							gr.Clip=new Region(clipRectangle);
							//child node
							int yOffset=ItemHeight-verticalMover.CurrentPosition+_marginTop;
							for(int j=0; j<node.Nodes.Count;j++,yOffset+=ItemHeight)
							{
								TouchTreeNode n=node.Nodes[j];
								bool topClipped=((yOffset+ItemHeight)<=e.ClipRectangle.Top);
								bool bottomClipped=(yOffset>=e.ClipRectangle.Bottom);
								if(topClipped && bottomClipped)
								{
									continue;
								}
								bool selected=j==_verticalIndexSelected && i==_rootIndexSelected;
								gfxInfo=_itemPosition[n] as NodeGfxData;
								// A child with no saved position is not drawn this frame. If it is
								// visible, it gets a mover starting at (x,0), so it enters from
								// the top on later frames.
								if(gfxInfo==null)
								{
									if(!Rectangle.Intersect(e.ClipRectangle, new Rectangle(x,yOffset,w,ItemHeight)).IsEmpty)
									{
										gfxInfo=new NodeGfxData();
										gfxInfo._nodePointMover=new BelveTro.Common.PointMover(new Point(x,0));
										gfxInfo._widthMover=new BelveTro.Common.AcceleratedMover(w);
										_itemPosition[n]=gfxInfo;
									}
								}
								else
								{
									gfxInfo._nodePointMover.TargetPosition=new Point(x,yOffset);
									gfxInfo._widthMover.TargetPosition=w;
									bool posModified=gfxInfo._nodePointMover.Move();
									bool widthModified=gfxInfo._widthMover.Move();
									DrawItem(gr, n.Text, gfxInfo._nodePointMover.CurrentPosition.X, gfxInfo._nodePointMover.CurrentPosition.Y, gfxInfo._widthMover.CurrentPosition, ItemHeight, selected?ItemType.childSelected:ItemType.childUnselected);
									if(Rectangle.Intersect(e.ClipRectangle, new Rectangle(gfxInfo._nodePointMover.CurrentPosition, new Size(gfxInfo._widthMover.CurrentPosition, ItemHeight))).IsEmpty)
									{
										if(Rectangle.Intersect(e.ClipRectangle, new Rectangle(gfxInfo._nodePointMover.TargetPosition, new Size(gfxInfo._widthMover.TargetPosition, ItemHeight))).IsEmpty)
										{
											posModified=false;
											_itemPosition.Remove(n);
										}
									}
									busyState=(busyState||posModified||widthModified);
								}
							}
							gr.Clip=clip;
						}
					}
					else
					{
						// Static branch: everything is drawn at its layout position, and a fresh
						// NodeGfxData is recorded for each drawn item, so the next Descend or
						// Ascend animates from these positions.
						if((x+w)>e.ClipRectangle.Left || x<e.ClipRectangle.Right)
						{
							bool rootSelected=(i==_rootIndexSelected && _verticalIndexSelected==-1);
							DrawItem(gr, node.Text, x, _marginTop, w, ItemHeight, rootSelected?ItemType.parentSelected:ItemType.parentUnselected);
							NodeGfxData gfxInfo=new NodeGfxData();
							gfxInfo._nodePointMover=new BelveTro.Common.PointMover(new Point(x,_marginTop));
							gfxInfo._widthMover=new BelveTro.Common.AcceleratedMover(w);
							_itemPosition[node]=gfxInfo;
							//child node
							Region clip=gr.Clip;
							RectangleF clipRectangle=gr.Clip.GetBounds(gr);
							if(clipRectangle.Y<(ItemHeight+_marginTop))
							{
								float topCrop=clipRectangle.Y;
								clipRectangle.Y=ItemHeight+_marginTop;
								clipRectangle.Height-=clipRectangle.Y-topCrop;
							}
							gr.Clip=new Region(clipRectangle);
							int yOffset=ItemHeight-verticalMover.CurrentPosition+_marginTop;
							for(int j=0; j<node.Nodes.Count;j++,yOffset+=ItemHeight)
							{
								TouchTreeNode n=node.Nodes[j];
								bool topClipped=((yOffset+ItemHeight)<=e.ClipRectangle.Top);
								bool bottomClipped=(yOffset>=e.ClipRectangle.Bottom);
								if(topClipped && bottomClipped)
								{
									continue;
								}
								bool selected= j==_verticalIndexSelected && i==_rootIndexSelected;
								DrawItem(gr, n.Text, x, yOffset, w, ItemHeight, (selected)?ItemType.childSelected:ItemType.childUnselected);
								gfxInfo=new NodeGfxData();
								gfxInfo._nodePointMover=new BelveTro.Common.PointMover(new Point(x,yOffset));
								gfxInfo._widthMover=new BelveTro.Common.AcceleratedMover(w);
								_itemPosition[n]=gfxInfo;
							}
							gr.Clip=clip;
						}
					}
					x+=w;
					
				}

				// Once no item mover changed, the animation ends and one more repaint runs through
				// the static branch to refill _itemPosition.
				if(_nodesInAnimation && !busyState)
				{
					StopItemAnimation();
					Invalidate();
				}
				gr.Clip=clipRegion;
			}
			else
			{
				// With no nodes in the row, a centred placeholder is drawn with the brush-based
				// DrawItem at the top edge.
				string s = "<empty>";
				SizeF siz=gr.MeasureString(s,this.Font);
				int w=(int)siz.Width+(_borderWidth*2);
				int x=(Width-w)/2;
				DrawItem(gr, s, textBoudningBrush, x, 0, (int)siz.Width+(2*_borderWidth), ItemHeight, borderBoudningBrush, _borderWidth, bgBoudningBrush, false);
			}
		}

		/// <summary>
		/// Affects only the brush-based DrawItem for child items; toggling it discards cached
		/// bitmaps.
		/// </summary>
		public bool Caching
		{
			get
			{
				return _caching;
			}
			set
			{
				_caching=value;
				_itemCache=new Hashtable();
			}
		}

		/// <summary>
		/// The timer is started so animated frames keep coming; timer_Elapsed repaints for as long
		/// as _nodesInAnimation is set.
		/// </summary>
		private void StartNodeAnimation()
		{
			_nodesInAnimation=true;
			timer.Start();
			
			_itemCache=new Hashtable();
		}

		/// <summary>
		/// Does nothing unless animating. Otherwise it drops every saved position and cached
		/// bitmap.
		/// </summary>
		private void StopItemAnimation()
		{
			if(_nodesInAnimation)
			{
				_nodesInAnimation=false;
				_itemPosition = new Hashtable();
				_itemCache=new Hashtable();
			}
		}
		private enum ItemType
		{
			parentUnselected,
			parentSelected,
			childUnselected,
			childSelected,
			childColumnSelected,
		}
		/// <summary>
		/// Draws a three-part skin chosen by type: the left cap, the back tile repeated between the
		/// caps, and the right cap, with text offset by the border width. With width 100, caps of
		/// 10 and a 30 px tile, tiles go at 10 and 40, and the one at 70 is drawn scaled into the
		/// remaining 20. The three bitmaps for the type must be assigned.
		/// </summary>
		private void DrawItem(Graphics g, string text, int x, int y, int width, int height, ItemType type)
		{
			Bitmap leftSource=null;
			Bitmap backgroundSource=null;
			Bitmap rightSource=null;
			Color textColour=Color.Black;
			bool useItemCache=false;
			switch(type)
			{
				case ItemType.parentUnselected:
					leftSource=_parentOffLeft;
					backgroundSource=_parentOffBack;
					rightSource=_parentOffRight;
					textColour=_textColorChild;
					useItemCache=true;
					break;
				case ItemType.parentSelected:
					leftSource=_parentOnLeft;
					backgroundSource=_parentOnBack;
					rightSource=_parentOnRight;
					textColour=_textColorChild;
					useItemCache=true;
					break;
				case ItemType.childUnselected:
					leftSource=_columnOffLeft;
					backgroundSource=_columnOffBack;
					rightSource=_columnOffRight;
					textColour=_textColorChild;
					useItemCache=true;
					break;
				case ItemType.childSelected:
					leftSource=_selectedLeft;
					backgroundSource=_selectedBack;
					rightSource=_selectedRight;
					textColour=_textColorChild;
					useItemCache=true;
					break;
				case ItemType.childColumnSelected:
					leftSource=_columnOnLeft;
					backgroundSource=_columnOnBack;
					rightSource=_columnOnRight;
					textColour=_textColorChild;
					useItemCache=true;
					break;
			}
			// Matching the bitmap resolution to the target makes the point-based DrawImage calls
			// draw at pixel size instead of scaling by the bitmap's DPI.
			leftSource.SetResolution(g.DpiX,g.DpiY);
			backgroundSource.SetResolution(g.DpiX,g.DpiY);
			rightSource.SetResolution(g.DpiX,g.DpiY);
			if(useItemCache)
			{
				// The key holds text, width and type but not height or colour; the colour setters
				// clear the cache instead.
				string tempIndex=text+";"+width.ToString()+";"+type.ToString();
				if(!_itemCache.Contains(tempIndex))
				{
					Bitmap tempBitmap=new Bitmap(width,height, g);
					Graphics tempDC=Graphics.FromImage(tempBitmap);
					tempDC.DrawImage(leftSource,0,0);
					int offset=leftSource.Width;
					while(offset<(width-rightSource.Width))
					{
						if((offset+backgroundSource.Width)<(width-rightSource.Width))
						{
							tempDC.DrawImage(backgroundSource,offset,0);
						}
						else
						{
							tempDC.DrawImage(backgroundSource,offset,0,width-rightSource.Width-offset, backgroundSource.Height);
						}
						offset+=backgroundSource.Width;
					}
					tempDC.DrawImage(rightSource,width-rightSource.Width,0);
					tempDC.DrawString(text, this.Font, new SolidBrush(textColour), _borderWidth,_borderWidth);
					_itemCache[tempIndex]=tempBitmap;
				}
				g.DrawImage(_itemCache[tempIndex] as Bitmap, x,y);
			}
			else
			{
				g.DrawImage(leftSource,x,y);
				int offset=leftSource.Width;
				while(offset<(width-rightSource.Width))
				{
					if((offset+backgroundSource.Width)<(width-rightSource.Width))
					{
						g.DrawImage(backgroundSource,x+offset,y);
					}
					else
					{
						g.DrawImage(backgroundSource,x+offset,y,width-rightSource.Width-offset, backgroundSource.Height);
					}
					offset+=backgroundSource.Width;
				}
				g.DrawImage(rightSource,x+width-rightSource.Width,y);
				g.DrawString(text, this.Font, new SolidBrush(textColour),x+_borderWidth,y+_borderWidth);
			}
		}

		/// <summary>
		/// Fills the whole rectangle with the border brush, fills an inner rectangle inset by
		/// borderWidth with the background, then draws the text. The result is cached by text,
		/// width and border colour only when child and Caching are both set.
		/// </summary>
		private void DrawItem(Graphics g, string text, Brush textBrush, int x, int y, int width, int height, Brush borderBrush, int borderWidth, Brush background, bool child)
		{
			if(child && _caching)
			{
				string tempIndex=text+";"+width.ToString()+";"+((SolidBrush)borderBrush).Color.ToString();
				if(!_itemCache.Contains(tempIndex))
				{
					Bitmap tempBitmap=new Bitmap(width,height, g);
					Graphics tempDC=Graphics.FromImage(tempBitmap);
					tempDC.FillRectangle(borderBrush,0,0,width,height);
					tempDC.FillRectangle(background,borderWidth,borderWidth,width-borderWidth*2, height-borderWidth*2);
					tempDC.DrawString(text, this.Font, textBrush,_borderWidth,_borderWidth);
					_itemCache[tempIndex]=tempBitmap;
				}
				g.DrawImage(_itemCache[tempIndex] as Bitmap,x,y);
			}
			else
			{
				g.FillRectangle(borderBrush,x,y,width,height);
				g.FillRectangle(background,x+borderWidth,y+borderWidth,width-borderWidth*2, height-borderWidth*2);
				g.DrawString(text, this.Font, textBrush,x+_borderWidth,y+_borderWidth);
			}
		}

		int _borderWidth;
		Color _backgroundColor;
		Color _borderColorSelected;
		Color _borderColor;
		Color _textColor;
	
	public int BorderWidth
	{
		get
		{
			return _borderWidth;
		}
		set
		{
			_borderWidth=value;
			MoveAndInvalidate(false);
		}
	}

	public Color BackgroundColor
	{
		get
		{
			return _backgroundColor;
		}
		set
		{
			_backgroundColor=value;
			Invalidate();
			_itemCache=new Hashtable();
		}
	}

	public Color BorderColorSelected
	{
		get
		{
			return _borderColorSelected;
		}
		set
		{
			_borderColorSelected=value;
			Invalidate();
			_itemCache=new Hashtable();
		}
	}

	public Color BorderColor
	{
		get
		{
			return _borderColor;
		}
		set
		{
			_borderColor=value;
			Invalidate();
			_itemCache=new Hashtable();
		}
	}

	/// <summary>
	/// SynchronizingObject is the control, so this runs on the UI thread. It steps both movers each
	/// tick and stops the timer once neither moves and no node animation is running.
	/// </summary>
	private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
	{
		bool horizChanged=horizontalMover.Move();
		bool vertChanged=verticalMover.Move();
		if(horizChanged||vertChanged || _nodesInAnimation)
		{
			Invalidate();
		}
		else
		{
			timer.Stop();
		}
	}

	public Color TextColor
	{
		get
		{
			return _textColor;
		}
		set
		{
			_textColor=value;
			Invalidate();
			_itemCache=new Hashtable();
		}
	}
	/// <summary>
	/// Walks the row with the same layout as OnPaint and reports the node whose span contains X.
	/// Widths come straight from _nodeWidths, so every row node must have been measured already.
	/// </summary>
	private bool GetRootNodeIndex(int X, out int index, out TouchTreeNode node)
	{
		int x=Width/2-horizontalMover.CurrentPosition;
		bool found=false;
		TouchTreeNode oNode=null;
		int i=0;
		for(;i<_rootNodes.Count && !found;i++)
		{
			oNode=_rootNodes[i];
			int width=(int)_nodeWidths[oNode];
			if(X>=x && X<x+width)
			{
				found=true;
			}
			x+=width;
		}
		if(found)
		{
			index=i;
			node=oNode;
			return true;
		}
		index=-1;
		node=null;
		return false;
	}
	/// <summary>
	/// The band from the top margin to one item height below it hits the row. Below that, the
	/// column under X is found and the child row is (Y - marginTop + scroll - ItemHeight) /
	/// ItemHeight. For example, margin 10, ItemHeight 20, scroll 80 and Y 55 give 105/20 = child 5.
	/// </summary>
	private bool GetNodeFromCoords(Point coordinates, out TouchTreeNodeCollection holdingCollection, out TouchTreeNode node)
	{
		if(_rootNodes.Count>0)
		{
			Graphics g=Graphics.FromHwnd(Handle);
			SizeF s=g.MeasureString(_rootNodes[0].Text, this.Font);
			int itemsHeight=(int)s.Height;
			if(coordinates.Y>=_marginTop && coordinates.Y<(ItemHeight+_marginTop))
			{
				int x;
				TouchTreeNode rootNode;
				if(GetRootNodeIndex(coordinates.X, out x, out rootNode))
				{
					node=rootNode;
					holdingCollection=_rootNodes;
					return true;
				}
				node=null;
				holdingCollection=null;
				return false;
			}
			else
			{
				int x;
				TouchTreeNode rootNode;
				if(GetRootNodeIndex(coordinates.X, out x, out rootNode))
				{
					int y=(coordinates.Y-_marginTop+verticalMover.CurrentPosition-ItemHeight)/ItemHeight;
					if(y>=0 && y<rootNode.Nodes.Count)
					{
						node=rootNode.Nodes[y];
						holdingCollection=rootNode.Nodes;
						return true;
					}
				}
			}
		}
		else
		{
			holdingCollection=null;
			node=null;
			return false;
		}
		holdingCollection=null;
		node=null;
		return false;
	}

	protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
	{
		TouchTreeNode node;
		TouchTreeNodeCollection collection;
		if(GetNodeFromCoords(new Point(e.X,e.Y), out collection, out node))
		{
			// The column is set before the vertical index, so the clamp inside RootIndexSelected
			// runs first and the explicit vertical value then wins.
			if(collection==_rootNodes)
			{
				RootIndexSelected=_rootNodes.IndexOf(node);
				VerticalIndexSelected=-1;
			}
			else
			{
				foreach(TouchTreeNode n in _rootNodes)
				{
					if(collection==n.Nodes)
					{
						RootIndexSelected=_rootNodes.IndexOf(n);
						VerticalIndexSelected=collection.IndexOf(node);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Attached to every node as it is inserted.
	/// </summary>
	public event TouchTreeNode.GetNodeChildData OnGetNodeChildData;

	/// <summary>
	/// Arrows navigate, Return descends and Back ascends; each of these is marked handled.
	/// </summary>
	protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
	{
		switch(e.KeyCode)
		{
			case System.Windows.Forms.Keys.Left:
				GoLeft();
				e.Handled=true;
				break;
			case System.Windows.Forms.Keys.Right:
				GoRight();
				e.Handled=true;
				break;
			case System.Windows.Forms.Keys.Up:
				GoUp();
				e.Handled=true;
				break;
			case System.Windows.Forms.Keys.Down:
				GoDown();
				e.Handled=true;
				break;
			case System.Windows.Forms.Keys.Return:
				Descend();
				e.Handled=true;
				break;
			case System.Windows.Forms.Keys.Back:
				Ascend();
				e.Handled=true;
				break;
		}
		base.OnKeyDown (e);
	}

	public delegate void RootChanged();
	public event RootChanged OnRootChanged;

	/// <summary>
	/// Claims these keys as input so WinForms delivers them to OnKeyDown instead of using them for
	/// dialog navigation.
	/// </summary>
	protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
	{
		switch (keyData)
		{
			case System.Windows.Forms.Keys.Up:
			case System.Windows.Forms.Keys.Down:
			case System.Windows.Forms.Keys.Left:
			case System.Windows.Forms.Keys.Right:
			case System.Windows.Forms.Keys.Return:
			case System.Windows.Forms.Keys.Back:
				return true;
		}
		return base.IsInputKey (keyData);
	}
	/// <summary>
	/// Drops the composed frame so the next paint rebuilds it at the new size; ResizeRedraw
	/// triggers that paint.
	/// </summary>
	protected override void OnResize(System.EventArgs e)
	{
		_cachedBackground=null;
		base.OnResize (e);
	}

	/// <summary>
	/// Animated drawing state for one node: its position and its width, each driven by its own
	/// mover.
	/// </summary>
	private class NodeGfxData
	{
		public BelveTro.Common.PointMover _nodePointMover;
		public BelveTro.Common.AcceleratedMover _widthMover;
	}

}
}
