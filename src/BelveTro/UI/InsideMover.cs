/*
 * Lets the user drag a control, usually a borderless form, by pressing anywhere on its surface,
 * and switches a form between normal and maximized on double-click. Assigning ControlToMove hooks
 * four handlers on that control. MouseDown stores the grab point and sets _moving, MouseMove
 * shifts Location while it is set, and MouseUp clears it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace  BelveTro.UI
{
	public class InsideMover : Component
	{
		Control _parent;
		int _lastMouseX, _lastMouseY;
		bool _moving;

		public Control ControlToMove {
			set { 
				_parent = value;
				if (value != null) {
					_parent.MouseDown += new MouseEventHandler(_parent_MouseDown);
					_parent.MouseMove += new MouseEventHandler(_parent_MouseMove);
					_parent.MouseUp   += new MouseEventHandler(_parent_MouseUp);
					_parent.DoubleClick += new EventHandler(_parent_DoubleClick);
				}
			}
			get { return _parent; }
		}

		public InsideMover(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
		
		public InsideMover()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		Container components = null;

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region Automatic moving mechanism
		/// <summary>
		/// Any mouse button starts a drag. The point is in the control's own client coordinates.
		/// </summary>
		private void _parent_MouseDown(object sender, MouseEventArgs e)
		{
			_lastMouseX = e.X;
			_lastMouseY = e.Y;
			_moving = true;
		}

		private void _parent_MouseMove(object sender, MouseEventArgs e)
		{
			// e.X and e.Y are relative to the control, which moves with the cursor, so each step
			// re-anchors the grab point. Grabbed at (10,10) and moved to (15,12), Location shifts
			// by (5,2) and the cursor is again at (10,10).
			if (_moving == true) { 
				Point newPos = _parent.Location;
				newPos.X += e.X - _lastMouseX;
				newPos.Y += e.Y - _lastMouseY;

				_parent.Location = newPos;
			}
		}

		private void _parent_MouseUp(object sender, MouseEventArgs e)
		{
			_moving = false;
		}

		private void _parent_DoubleClick(object sender, EventArgs e)
		{
			// Non-form controls ignore double-clicks.
			if (_parent is Form) {
				Form form = ((Form)_parent);
				if (form.WindowState == FormWindowState.Normal) {
					form.WindowState = FormWindowState.Maximized;
				} else {
					form.WindowState = FormWindowState.Normal;
				}
			}
		}
		#endregion
	}
}
