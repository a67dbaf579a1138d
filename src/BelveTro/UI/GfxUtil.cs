/*
 * Static drawing helpers. Two methods load a bitmap from an assembly resource and redraw it at its
 * pixel size. Another composes a nine-part framed background. The last trims text with an ellipsis
 * until it fits a width. DrawTiledBackground builds its image once into a bitmap the caller keeps
 * and passes back by ref. Later calls only copy that bitmap, so the caller must reset it to null
 * to rebuild after a size change.
 */
using System;

namespace BelveTro.UI
{
    /// <summary>
    /// Miscelaneous graphic function.
    /// These functions are not sorted, but currently may be used with MainFOrm
    /// </summary>
    public class GfxUtil
    {
        private static int min(int a, int b)
        {
            return a < b ? a : b;
        }

        /// <summary>
        /// Load image with original size
        /// </summary>
        public static System.Drawing.Bitmap LoadWithOriginalSize(Type type, string name)
        {
            System.Drawing.Bitmap src = new System.Drawing.Bitmap(type, name);
            // The copy is 24-bit RGB, so any alpha channel in the source is not kept.
            System.Drawing.Bitmap res =
                new System.Drawing.Bitmap(src.Width, src.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(res);
            // Setting the source DPI to the target's stops DrawImage from scaling by physical
            // size. For example, a 100-pixel-wide image stored at 72 dpi would otherwise come out
            // about 133 pixels wide on a 96 dpi surface.
            src.SetResolution(g.DpiX, g.DpiY);
            g.DrawImage(src, 0, 0);
            return res;
        }

        /// <summary>
        /// Load an image width original size.
        /// (alpha channel is always present in returned image)
        /// </summary>
        public static System.Drawing.Bitmap LoadWithOriginalSizeAlpha(Type type, string name)
        {
            System.Drawing.Bitmap src = new System.Drawing.Bitmap(type, name);
            // A 32-bit ARGB target keeps the source's transparent pixels, unlike the 24-bit
            // variant.
            System.Drawing.Bitmap res =
                new System.Drawing.Bitmap(src.Width, src.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(res);
            src.SetResolution(g.DpiX, g.DpiY);
            g.DrawImage(src, 0, 0);
            return res;
        }

        /// <summary>
        /// Draws a tiled background
        /// </summary>
        public static void DrawTiledBackground(System.Drawing.Graphics g,               // Buffor
            System.Drawing.Bitmap tl, System.Drawing.Bitmap t, System.Drawing.Bitmap tr, // Top parts
            System.Drawing.Bitmap l, System.Drawing.Bitmap back, System.Drawing.Bitmap r, // Middle parts
            System.Drawing.Bitmap bl, System.Drawing.Bitmap b, System.Drawing.Bitmap br,   // Bottom parts
            int Width, int Height, ref System.Drawing.Bitmap cachedBackground)
        {
            // Precalculate the bitmap
            if (cachedBackground == null)
            {
                // Built only when the cache is null; on later calls the size and part bitmaps are
                // ignored and the stored image is reused.
                cachedBackground = new System.Drawing.Bitmap(Width, Height, g);
                System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(cachedBackground);
                // The interior is tiled first so that the edges and corners drawn afterwards cover
                // its overlap. Each tile is clipped short of the right and bottom edges. For
                // example, with Width 100, l and r 10 wide and back 32 wide, tiles start at x =
                // 10, 42 and 74, and the last is cut to min(32, 100-74-10) = 16 pixels, ending at
                // 90.
                for (int x = l.Width; x < Width; x += back.Width)
                {
                    for (int y = t.Height; y < Height; y += back.Height)
                    {
                        int width = min(back.Width, Width - x - r.Width);
                        int height = min(back.Height, Height - y - b.Height);
                        gr.DrawImage(back, x, y, new System.Drawing.Rectangle(0, 0, width, height),
                            System.Drawing.GraphicsUnit.Pixel);
                    }
                }
                // Left
                int left = 0;
                // The left edge runs from below the top-left corner to above the bottom-left one.
                // With Height 100, both corners 10 high and l 32 high, pieces start at 10, 42 and
                // 74, and the last is cut to 16 pixels.
                for (int y = tl.Height; y < Height - bl.Height; y += l.Height)
                {
                    int width = l.Width;
                    int height = min(l.Height, Height - bl.Height - y);
                    gr.DrawImage(l, left, y, new System.Drawing.Rectangle(0, 0, width, height),
                        System.Drawing.GraphicsUnit.Pixel);
                }
                // Right
                left = Width - r.Width;
                for (int y = tr.Height; y < Height - br.Height; y += r.Height)
                {
                    int width = r.Width;
                    int height = min(r.Height, Height - br.Height - y);
                    gr.DrawImage(r, left, y, new System.Drawing.Rectangle(0, 0, width, height),
                        System.Drawing.GraphicsUnit.Pixel);
                }
                // Top
                int top = 0;
                // The top edge starts after the top-left corner, and each piece is clipped so it
                // stops where the right edge begins.
                for (int x = tl.Width; x < Width; x += t.Width)
                {
                    int width = min(t.Width, Width - r.Width - x);
                    int height = t.Height;
                    gr.DrawImage(t, x, top, new System.Drawing.Rectangle(0, 0, width, height),
                        System.Drawing.GraphicsUnit.Pixel);
                }
                // Bottom
                top = Height - b.Height;
                for (int x = tl.Width; x < Width; x += b.Width)
                {
                    int width = min(b.Width, Width - r.Width - x);
                    int height = b.Height;
                    gr.DrawImage(b, x, top, new System.Drawing.Rectangle(0, 0, width, height),
                        System.Drawing.GraphicsUnit.Pixel);
                }
                // Corners
                gr.DrawImage(tl, 0, 0);
                gr.DrawImage(tr, Width - tr.Width, 0);
                gr.DrawImage(bl, 0, Height - bl.Height);
                gr.DrawImage(br, Width - br.Width, Height - br.Height);
            }
            // Runs on every call, copying either the just-built or the cached image to the origin
            // of g.
            g.DrawImage(cachedBackground, 0, 0);
        }

        /// <summary>
        /// elipsis converter
        /// </summary>
        public static string Elipsis(string text, System.Drawing.Font font, System.Drawing.Graphics g, int maxWidth, bool fromLeft, string elipsisText)
        {
            // Each pass removes one more character from the chosen side of the original text and
            // measures again. For example, "abcdef" with fromLeft and two characters removed
            // becomes elipsisText + "cdef".
            string newText = text;
            System.Drawing.SizeF size = g.MeasureString(newText, font);
            int removeCount = 0;

            // The truncated width is compared with >=, so the loop stops only when the measured
            // width is below maxWidth. An empty text skips the loop and is returned unchanged.
            while (((int)size.Width) >= maxWidth && removeCount < text.Length)
            {
                removeCount++;
                if (fromLeft)
                    newText = elipsisText + text.Substring(removeCount);
                else
                    newText = text.Substring(0, text.Length - removeCount) + elipsisText;
                size = g.MeasureString(newText, font);
            }

            // If we removed every char, then clear the text
            if (removeCount == text.Length && text != "")
                newText = elipsisText;

            // Once every character has been removed, only elipsisText is left, which may itself
            // still be wider than maxWidth.
            return newText;
        }
    }
}
