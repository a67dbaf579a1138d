/*
 * GroupBox that draws its own rounded frame with a gap at the top for the caption. OnPaint does
 * not call the base, so the standard frame is never drawn. Instead it draws the same rounded
 * rectangle four times at one-pixel offsets, three in a light colour and the last in a dark
 * colour, to give an etched edge. It then writes the caption just right of the top-left corner.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelveTro.UI
{
	public class RoundedGroupBox : System.Windows.Forms.GroupBox
	{
		/// <summary>
		/// Corner radius in pixels, 8 by default; each corner arc fits in a square 2 * radius wide.
		/// </summary>
		private int _filletRadius;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RoundedGroupBox()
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
			this.Size = new System.Drawing.Size(212, 160);
			_filletRadius = 8;
		}
		#endregion

		[Category("Appearance"), Description("Radijus zaobljenosti na rubu kontrole")]
		public int FilletRadius { get{ return _filletRadius; } set{ _filletRadius = value; } }

		protected override void OnPaint(PaintEventArgs e)
		{
			SizeF captionSize = e.Graphics.MeasureString(Text, Font);

			Rectangle rc = new Rectangle(new Point(0, 0), Size);
			// The integer cast happens before the division, so a caption 13.4 high gives 13 / 2 +
			// 1 = 7; the top edge then runs through the middle of the text.
			rc.Y += (int)captionSize.Height / 2 + 1;
			rc.Height -= (int)captionSize.Height / 2 + 1;
			rc.Size -= new System.Drawing.Size(1, 1);
			// Traced offsets: light frames at (1, 8), (0, 8) and (1, 7), then the dark one at (0,
			// 7). The light lines therefore show one pixel to the right of and below the dark one.
			rc.Location += new System.Drawing.Size(1, 1);

			Pen pen = new Pen(Color.FromKnownColor(KnownColor.ControlLightLight), 1);
			DrawRoundedRectangle(e.Graphics, pen, rc, _filletRadius, (int)captionSize.Width + 1);

			rc.Location -= new System.Drawing.Size(1, 0);
			DrawRoundedRectangle(e.Graphics, pen, rc, _filletRadius, (int)captionSize.Width + 1);

			rc.Location += new System.Drawing.Size(1, -1);
			DrawRoundedRectangle(e.Graphics, pen, rc, _filletRadius, (int)captionSize.Width + 1);

			pen = new Pen(Color.FromKnownColor(KnownColor.ControlDark), 1);
			rc.Location -= new System.Drawing.Size(1, 0);
			DrawRoundedRectangle(e.Graphics, pen, rc, _filletRadius, (int)captionSize.Width + 1);

			// The x position radius + 1 places the text inside the gap left in the top line.
			e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), _filletRadius + 1, 0);
		}

		/// <summary>
		/// The top line starts at Left + r + space, leaving a gap of space pixels after the
		/// top-left arc. The right and bottom lines use Right - 1 and Bottom - 1 so they stay
		/// inside rect.
		/// </summary>
		private void DrawRoundedRectangle(Graphics g, Pen pen, Rectangle rect, int r, int space)
		{
			g.DrawArc(pen, rect.Left, rect.Top, r * 2, r * 2, 180, 90);
			g.DrawArc(pen, rect.Right - r * 2 - 1, rect.Top, r * 2, r * 2, 270, 90);
			g.DrawArc(pen, rect.Right - r * 2 - 1, rect.Bottom - r * 2 - 1, r * 2, r * 2, 0, 90);
			g.DrawArc(pen, rect.Left, rect.Bottom - r * 2 - 1, r * 2, r * 2, 90, 90);

			g.DrawLine(pen, rect.Left, rect.Top + r, rect.Left, rect.Bottom - r);
			g.DrawLine(pen, rect.Right - 1, rect.Top + r, rect.Right - 1, rect.Bottom - r);

			g.DrawLine(pen, rect.Left + r + space, rect.Top, rect.Right - r, rect.Top);
			g.DrawLine(pen, rect.Left + r, rect.Bottom - 1, rect.Right - r, rect.Bottom - 1);
		}
	}
}
