/*
 * Draws a two-channel level meter from skin images laid over a background image. Each image setter
 * stores a 24-bpp copy from OriginalSizeImage and calls UpdateSize, which fits the control to the
 * background. The value and position setters only request a repaint. OnPaint draws nothing custom
 * until Back is set; then it draws the bottom part of each "on" image in proportion to its value,
 * and a thin strip of each peak image at a stepped height.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace FenteLor
{
	/// <summary>
	/// Summary description for VuMeterControl.
	/// </summary>
	public partial class VuMeterControl : System.Windows.Forms.UserControl
	{
		public VuMeterControl()
		{
			components = null;
			// Starts at 1 because OnPaint divides by the peak height, so it must stay nonzero.
			_peakHeight = 1;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Double buffering with user painting keeps the frequent Invalidate calls from value
			// changes from flickering.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.Name = "VuMeterControl";
			this.Size = new System.Drawing.Size(68, 248);
		}
		#endregion

		/// <summary>
		/// Bitmaps are redrawn onto a new 24-bpp bitmap of the same pixel size, so any alpha
		/// channel is dropped. Matching the source DPI to the target makes DrawImage copy one pixel
		/// per pixel instead of scaling. This also changes the caller's bitmap resolution.
		/// Non-bitmap images and null pass through unchanged.
		/// </summary>
		Image OriginalSizeImage(Image Original)
		{
			Bitmap Orig = Original as Bitmap;
			
			if (Orig != null)
			{
				 /* Force 24-bpp RGB pixels. */
				Bitmap Copy = new Bitmap (Orig.Width, Orig.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

				Graphics G = Graphics.FromImage (Copy);

				Orig.SetResolution (G.DpiX, G.DpiY);

				G.DrawImage (Orig, 0, 0);

				return Copy;
			}

			return Original;
		}

		public Image Back
		{
			set { _back = OriginalSizeImage(value); UpdateSize(); }
			get { return _back; }
		}

		public Image LeftOn
		{
			set { _leftOn = OriginalSizeImage(value); UpdateSize(); }
			get { return _leftOn; }
		}

		public Image RightOn
		{
			set { _rightOn = OriginalSizeImage(value); UpdateSize(); }
			get { return _rightOn; }
		}

		public Image LeftPeak
		{
			set { _leftPeak = OriginalSizeImage(value); UpdateSize(); }
			get { return _leftPeak;  }
		}

		public Image RightPeak
		{
			set { _rightPeak = OriginalSizeImage(value); UpdateSize(); }
			get { return _rightPeak; }
		}

		public float LeftValue
		{
			set { _leftValue = value; UpdateNow(); }
			get { return _leftValue; }
		}

		public int LeftX
		{
			set { _leftX = value; UpdateNow(); }
			get { return _leftX; }
		}

		public int LeftY
		{
			set { _leftY = value; UpdateNow(); }
			get { return _leftY; }
		}

		public float RightValue
		{
			set { _rightValue = value; UpdateNow(); }
			get { return _rightValue; }
		}

		public int RightX
		{
			set { _rightX = value; UpdateNow(); }
			get { return _rightX; }
		}

		public int RightY
		{
			set { _rightY = value; UpdateNow(); }
			get { return _rightY; }
		}

		public int PeakHeight
		{
			set { _peakHeight = value; UpdateNow(); }
			get { return _peakHeight; }
		}

		public float LeftPeakValue
		{
			set { _leftPeakValue = value; UpdateNow(); }
			get { return _leftPeakValue; }
		}

		public float RightPeakValue
		{
			set { _rightPeakValue = value; UpdateNow(); }
			get { return _rightPeakValue; }
		}

		void UpdateSize()
		{
			if (_back == null)
			{
				Size = new Size (20, 100);
			}
			else
			{
				// OnResize calls back here, so any resize, including one by a parent, snaps the
				// control back to the background size.
				Size = new Size (_back.Width, _back.Height);
				UpdateNow();
			}
		}

		void UpdateNow()
		{
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			
			if (_back != null)
			{
				g.DrawImageUnscaled (_back, 0, 0);

				if (_leftOn != null)
				{
					// The value is a fraction of the image height. For example, height 200 and
					// value 0.25 give 50, and the bottom 50 rows are copied unscaled to the
					// matching rows, so the bar grows upward. Values are not clamped.
					int height = (int)(_leftOn.Height * _leftValue);
					g.DrawImage (_leftOn, new Rectangle (_leftX, _leftY + _leftOn.Height - height, _leftOn.Width, height), 0, _leftOn.Height - height, _leftOn.Width, height, GraphicsUnit.Pixel);
				}

				if (_rightOn != null)
				{
					int height = (int)(_rightOn.Height * _rightValue);
					g.DrawImage (_rightOn, new Rectangle (_rightX, _rightY + _rightOn.Height - height, _rightOn.Width, height), 0, _rightOn.Height - height, _rightOn.Width, height, GraphicsUnit.Pixel);
				}

				if (_leftPeak != null)
				{
					// The pixel height is rounded up to a multiple of the peak height. For
					// example, height 200, value 0.51 and peak height 4 give (int)(102+3)=105,
					// then 105/4=26, then 26*4=104. A strip one step tall is then drawn from that
					// row.
					int height = ((int)(_leftPeak.Height * _leftPeakValue + _peakHeight - 1) / _peakHeight) * _peakHeight;
					g.DrawImage (_leftPeak, new Rectangle (_leftX, _leftY + _leftPeak.Height - height, _leftPeak.Width, _peakHeight), 0, _leftPeak.Height - height, _leftPeak.Width, _peakHeight, GraphicsUnit.Pixel);
				}

				if (_rightPeak != null)
				{
					int height = ((int)(_rightPeak.Height * _rightPeakValue + _peakHeight - 1) / _peakHeight) * _peakHeight;
					g.DrawImage (_rightPeak, new Rectangle (_rightX, _rightY + _rightPeak.Height - height, _rightPeak.Width, _peakHeight), 0, _rightPeak.Height - height, _rightPeak.Width, _peakHeight, GraphicsUnit.Pixel);
				}
			}
			else
				base.OnPaint (e);
		}

		protected override void OnResize(EventArgs e)
		{
			UpdateSize();
		}
	}
}
