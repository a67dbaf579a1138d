using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelveTro.UI
{
	/// <summary>
	/// Borderless form that paints its own frame: four corner bitmaps, four edge bitmaps tiled
	/// along the sides, and a background tiled in the middle.
	/// </summary>
	public class FormTiled : System.Windows.Forms.Form
	{
		public FormTiled()
		{
			//
			// Required for Windows Form Designer support
			//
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

		#region Windows Form Designer generated code
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// FormTiled
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormTiled";
			this.Text = "Form1";

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Standalone entry point that shows an empty FormTiled.
			Application.Run(new FormTiled());
		}

		private int min(int a, int b)
		{
			if (a >= b)
				return b;
			else
				return a;
		}

		#region BackgroundBitmaps
		Bitmap _Left, _Right, _Top, _TopLeft, _TopRight, _Bottom, _BottomLeft, _BottomRight, _Background;
		
		/// <summary>
		/// Form left side bitmap
		/// </summary>
		[Category("Tiler")]
		public System.Drawing.Bitmap LeftBitmap {
			set { _Left = OriginalSizeBitmap(value); }
			get { return _Left; }
		}

		/// <summary>
		/// Form right side bitmap
		/// </summary>
		[Category("Tiler")]
		public System.Drawing.Bitmap RightBitmap {
			set { _Right = OriginalSizeBitmap(value); }
			get { return _Right; }
		}
		/// <summary>
		/// Form top side bitmap
		/// </summary>
		[Category("Tiler")]
		public System.Drawing.Bitmap TopBitmap {
			set { _Top = OriginalSizeBitmap(value); }
			get { return _Top; }
		}
		/// <summary>
		/// Form top-left corner bitmap
		/// </summary>
		[Category("Tiler")]
		public System.Drawing.Bitmap TopLeftBitmap {
			set { _TopLeft = OriginalSizeBitmap(value); }
			get { return _TopLeft; }
		}
		/// <summary>
		/// Form top-right corner bitmap
		/// </summary>
		[Category("Tiler")]
		public System.Drawing.Bitmap TopRightBitmap {
			set { _TopRight = OriginalSizeBitmap(value); }
			get { return _TopRight; }
		}
		/// <summary>
		/// Form bottom side bitmap
		/// </summary>
		[Category("Tiler")]
		public System.Drawing.Bitmap BottomBitmap {
			set { _Bottom = OriginalSizeBitmap(value); }
			get { return _Bottom; }
		}
		/// <summary>
		/// Form bottom-left corner bitmap
		/// </summary>
		[Category("Tiler")]
		public System.Drawing.Bitmap BottomLeftBitmap {
			set { _BottomLeft = OriginalSizeBitmap(value); }
			get { return _BottomLeft; }
		}
		/// <summary>
		/// Form bottom-right corner bitmap
		/// </summary>
		[Category("Tiler")]
		public System.Drawing.Bitmap BottomRightBitmap {
			set { _BottomRight = OriginalSizeBitmap(value); }
			get { return _BottomRight; }
		}
		/// <summary>
		/// Form background bitmap.
		/// </summary>
		[Category("Tiler")]
		public System.Drawing.Bitmap BackgroundBitmap {
			set { _Background = OriginalSizeBitmap(value); }
			get { return _Background; }
		}

		/// <summary>
		/// Redraws into 32bpp premultiplied ARGB at the screen DPI so that DrawImage(x, y) draws at
		/// pixel size. Without this, a 100 px bitmap saved at 72 DPI would draw about 133 px wide
		/// on a 96 DPI screen. SetResolution also changes the caller's bitmap.
		/// </summary>
		private System.Drawing.Bitmap OriginalSizeBitmap(System.Drawing.Bitmap SizedBitmap) {
			if (SizedBitmap == null)
				return null;
			Bitmap res = new Bitmap(SizedBitmap.Width, SizedBitmap.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
			Graphics g = Graphics.FromImage(res);
			SizedBitmap.SetResolution(g.DpiX, g.DpiY);
			g.DrawImage(SizedBitmap, 0, 0);
			
			return res;
		}

		/// <summary>
		/// Loads a bitmap and returns a new bitmap in the actual pixel-size.
		/// </summary>
		/// <param name="name">The name of the file.</param>
		/// <returns>The new bitmap.</returns>
		public Bitmap LoadWithOriginalSize2(string name) {
			Bitmap B = new Bitmap(name);
			Bitmap R = new Bitmap(B.Width, B.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
			Graphics g = Graphics.FromImage(R);
			B.SetResolution(g.DpiX, g.DpiY);
			g.DrawImage(B, 0, 0);
			
			return R;
		}
		#endregion
		#region Background painting redefine
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			int w, h;
			
			// Only the background is checked. Once it is set, all eight frame bitmaps must be set
			// too, or painting throws.
			if (_Background == null) {
				base.OnPaintBackground(e);
				return;
			}
			
			// Paint middle 
			double CurWidth = _Left.Width;
			// Background tiles start inside the left and top edges and are cropped at the right
			// and bottom edges. For example, with a width of 300, edges of 10 and a 64 px tile,
			// tiles land at 10, 74, 138, 202 and 266, and the last is cropped to 300-266-10 = 24
			// px.
			int LastSide = this.ClientSize.Width - _Right.Width;
			int LastDown = this.ClientSize.Height - _Top.Height;
			while (CurWidth < LastSide) {
				double CurHeight = _Top.Height;
				while (CurHeight < LastDown) {
					w = min(_Background.Width,  this.ClientSize.Width - (int)(CurWidth)   - _Right.Width);
					h = min(_Background.Height, this.ClientSize.Height - (int)(CurHeight) - _Bottom.Height);
					e.Graphics.DrawImage(_Background, (int)CurWidth, (int)CurHeight, new Rectangle(0, 0, w, h), GraphicsUnit.Pixel);
					CurHeight += _Background.Height;
				}
				CurWidth += _Background.Width;
			}

			// Paint the corners
			e.Graphics.DrawImage(_TopLeft, 0, 0);
			e.Graphics.DrawImage(_TopRight, this.ClientSize.Width - _TopRight.Width, 0);
			e.Graphics.DrawImage(_BottomLeft, 0, this.ClientSize.Height - _BottomLeft.Height);
			e.Graphics.DrawImage(_BottomRight, this.ClientSize.Width - _BottomRight.Width, this.ClientSize.Height - _BottomRight.Height);
			
			// Draw the borders
			//// Top
			double X = _TopLeft.Width;
			double Y = 0;
			LastSide = this.ClientSize.Width - _TopRight.Width;
			while (X < LastSide) {
				// The last top tile is cropped so it stops where the top-right corner begins.
				w = min(_Top.Width, LastSide - (int)(X));
				h = _Top.Height;
				e.Graphics.DrawImage(_Top, (int)X, (int)Y, new Rectangle(0, 0, w, h), GraphicsUnit.Pixel);
				X += _Top.Width;
			}
			//// Left
			X = 0;
			Y = _TopLeft.Height;
			LastDown = this.ClientSize.Height - _BottomLeft.Height;
			// The left and right edges run between their top and bottom corners, and the last tile
			// is cropped to fit.
			while (Y < LastDown) {
				w = _Left.Width;
				h = min(_Left.Height, LastDown - (int)(Y));
				e.Graphics.DrawImage(_Left, (int)X, (int)Y, new Rectangle(0, 0, w, h), GraphicsUnit.Pixel);
				Y += _Left.Height;
			}
			//// Right
			X = this.ClientSize.Width - _Right.Width;
			Y = _TopRight.Height;
			LastDown = this.ClientSize.Height - _BottomRight.Height;
			while (Y < LastDown) {
				w = _Right.Width;
				h = min(_Right.Height, LastDown - (int)(Y));
				e.Graphics.DrawImage(_Right, (int)X, (int)Y, new Rectangle(0, 0, w, h), GraphicsUnit.Pixel);
				Y += _Right.Height;
			}
			//// Bottom
			X = _TopLeft.Width;
			Y = this.ClientSize.Height - _Bottom.Height;
			LastSide = this.ClientSize.Width;
			while (X < LastSide) {
				// The loop runs to the full width, but each tile is cropped so nothing is drawn
				// past the start of the right edge.
				w = min(_Bottom.Width, this.ClientSize.Width - (int)(X) - _Right.Width);
				h = _Bottom.Height;
				e.Graphics.DrawImage(_Bottom, (int)X, (int)Y, new Rectangle(0, 0, w, h), GraphicsUnit.Pixel);
				X += _Bottom.Width;
			}
		}
		#endregion
		#region onresize hadling
		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			// Tile positions and corner offsets depend on ClientSize, so the whole form is
			// repainted. Otherwise only newly exposed areas would redraw and the old corners would
			// stay in place.
			this.Invalidate();
		}
		#endregion

		protected override void OnLoad(EventArgs e) {
			base.OnLoad (e);
		}
	}
}
