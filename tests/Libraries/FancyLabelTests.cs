using System;
using System.Drawing;
using System.Windows.Forms;
using BelveTro.UI;
using Xunit;

namespace Tests.Libraries
{
	/// <summary>
	/// FancyLabel: a label on a background of nine bitmaps, corners, tiled edges and a tiled
	/// middle (GfxUtil.DrawTiledBackground), built once for the label's size.
	/// </summary>
	public class FancyLabelTests
	{
		private class Painter : Control
		{
			public void PaintBackground(Control c, Graphics g, Rectangle clip)
			{
				InvokePaintBackground(c, new PaintEventArgs(g, clip));
			}
		}

		private static Bitmap Tile(int size, Color color)
		{
			Bitmap b = new Bitmap(size, size);
			using (Graphics g = Graphics.FromImage(b))
				g.Clear(color);
			return b;
		}

		[Fact]
		public void TheBackgroundCoversTheWholeLabelEvenWhenFirstPaintedInPart()
		{
			FancyLabel label = new FancyLabel();
			label.Size = new Size(100, 60);
			label.TopLeft = label.TopRight = label.BottomLeft = label.BottomRight = Tile(6, Color.Red);
			label.TopTile = label.BottomTile = label.LeftTile = label.RightTile = Tile(6, Color.Lime);
			label.Back = Tile(10, Color.Blue);

			Bitmap screen = new Bitmap(100, 60);
			using (Graphics g = Graphics.FromImage(screen))
			{
				Painter painter = new Painter();
				// A part uncovered first (say by a window moved off its corner), then the whole.
				painter.PaintBackground(label, g, new Rectangle(0, 0, 20, 15));
				painter.PaintBackground(label, g, new Rectangle(0, 0, 100, 60));
			}

			Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(0, 0).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(99, 59).ToArgb());
			Assert.Equal(Color.Lime.ToArgb(), screen.GetPixel(50, 2).ToArgb());
			Assert.Equal(Color.Lime.ToArgb(), screen.GetPixel(97, 30).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), screen.GetPixel(50, 30).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), screen.GetPixel(90, 50).ToArgb());
		}
	}
}
