/*
 * Label whose background is built from nine bitmaps: four corners, four edge tiles and a centre
 * piece. Each paint passes them with the client size to GfxUtil.DrawTiledBackground, along with a
 * cached background bitmap. Resizing clears that cache so the next paint does not reuse an image
 * made for the old size. Text is still drawn by the ordinary Label painting.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelveTro.UI
{
	public class FancyLabel : System.Windows.Forms.Label
	{
		private System.Drawing.Bitmap _topLeft;
		private System.Drawing.Bitmap _top;
		private System.Drawing.Bitmap _topRight;
		private System.Drawing.Bitmap _left;
		private System.Drawing.Bitmap _back;
		private System.Drawing.Bitmap _right;
		private System.Drawing.Bitmap _bottomLeft;
		private System.Drawing.Bitmap _bottom;
		private System.Drawing.Bitmap _bottomRight;

		/// <summary>
		/// Passed by ref to GfxUtil.DrawTiledBackground so the call can store and reuse a
		/// background bitmap between paints; OnResize sets it back to null.
		/// </summary>
		private System.Drawing.Bitmap _cachedBackground;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FancyLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "FancyLabel";
			this.Size = new System.Drawing.Size(324, 128);
		}
		#endregion

		/// <summary>
		/// The nine bitmap properties only store the reference: setting one neither clears
		/// _cachedBackground nor invalidates the control.
		/// </summary>
		[Category("Background bitmaps")]
		public System.Drawing.Bitmap TopLeft { get{ return _topLeft; } set { _topLeft = value; } }

		[Category("Background bitmaps")]
		public System.Drawing.Bitmap TopTile { get{ return _top; } set { _top = value; } }

		[Category("Background bitmaps")]
		public System.Drawing.Bitmap TopRight { get{ return _topRight; } set { _topRight = value; } }

		[Category("Background bitmaps")]
		public System.Drawing.Bitmap LeftTile { get{ return _left; } set { _left = value; } }

		[Category("Background bitmaps")]
		public System.Drawing.Bitmap Back { get{ return _back; } set { _back = value; } }

		[Category("Background bitmaps")]
		public System.Drawing.Bitmap RightTile { get{ return _right; } set { _right = value; } }

		[Category("Background bitmaps")]
		public System.Drawing.Bitmap BottomLeft { get{ return _bottomLeft; } set { _bottomLeft = value; } }

		[Category("Background bitmaps")]
		public System.Drawing.Bitmap BottomTile { get{ return _bottom; } set { _bottom = value; } }

		[Category("Background bitmaps")]
		public System.Drawing.Bitmap BottomRight { get{ return _bottomRight; } set { _bottomRight = value; } }

		/// <summary>
		/// Base is not called, so the standard background fill is fully replaced by the tiled
		/// drawing sized to ClientSize.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			GfxUtil.DrawTiledBackground(pevent.Graphics, _topLeft, _top, _topRight, _left, _back, _right, _bottomLeft, _bottom, _bottomRight, 
				ClientSize.Width, ClientSize.Height, ref _cachedBackground);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			// Clearing here means the next paint passes a null cache rather than one built for the
			// previous size.
			_cachedBackground = null;
		}
		/// <summary>
		/// Only forwards to the base, so caption text keeps the normal Label rendering on top of
		/// the tiled background.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
		}
	}
}
