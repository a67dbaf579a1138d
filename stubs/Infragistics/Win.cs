// Stand-in for the Infragistics NetAdvantage WinForms library (namespace Infragistics.Win): the
// appearance objects, the value-list items and the shared enums that the forms use. Written from
// the callers in this repository; only the members they use.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DefaultableBoolean
	{
		True,
		False
	}

	public enum HAlign
	{
		Left,
		Center
	}

	public enum VAlign
	{
		Top,
		Middle,
		Bottom
	}

	public enum GradientStyle
	{
		Vertical,
		Horizontal,
		BackwardDiagonal,
		Circular,
		RadialCenter,
		Rectangular
	}

	public enum UIElementBorderStyle
	{
		None,
		Solid,
		Dotted,
		Etched,
		InsetSoft,
		RaisedSoft
	}

	public enum UIElementButtonStyle
	{
		Borderless,
		FlatBorderless,
		VisualStudio2005Button,
		VisualStudio2005ButtonFill
	}

	public enum ButtonDisplayStyle
	{
		Always
	}

	public enum TextTrimming
	{
		EllipsisWord
	}

	public enum Alpha
	{
		Transparent
	}

	public enum DropDownStyle
	{
		DropDownList
	}

	/// <summary>
	/// Font settings of an appearance; each one left unset keeps the control's font.
	/// </summary>
	public class FontData
	{
		private DefaultableBoolean? bold;
		private float sizeInPoints;
		private string name;
		internal Appearance owner;
		// The last font given to Apply and the font made from it.
		private Font appliedTo;
		private Font applied;

		public DefaultableBoolean Bold
		{
			get { return this.bold.HasValue ? this.bold.Value : DefaultableBoolean.False; }
			set { this.bold = value; this.Changed(); }
		}

		public string BoldAsString
		{
			get { return this.bold.HasValue ? (this.bold.Value == DefaultableBoolean.True).ToString() : ""; }
			set
			{
				if (value == null || value.Length == 0)
					this.bold = null;
				else
					this.bold = string.Compare(value, "True", true) == 0 ? DefaultableBoolean.True : DefaultableBoolean.False;
				this.Changed();
			}
		}

		public float SizeInPoints
		{
			get { return this.sizeInPoints; }
			set { this.sizeInPoints = value; this.Changed(); }
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = value; this.Changed(); }
		}

		private void Changed()
		{
			this.appliedTo = null;
			this.applied = null;
			if (this.owner != null)
				this.owner.OnChanged();
		}

		/// <summary>
		/// The control's font with these settings applied (made once for the same font and
		/// settings, as every paint asks for it).
		/// </summary>
		internal Font Apply(Font font)
		{
			if (font == null || (!this.bold.HasValue && this.sizeInPoints <= 0 && (this.name == null || this.name.Length == 0)))
				return font;
			if (font == this.appliedTo)
				return this.applied;
			FontStyle style = font.Style;
			if (this.bold.HasValue)
				style = this.bold.Value == DefaultableBoolean.True ? (style | FontStyle.Bold) : (style & ~FontStyle.Bold);
			float size = this.sizeInPoints > 0 ? this.sizeInPoints : font.SizeInPoints;
			string family = (this.name != null && this.name.Length > 0) ? this.name : font.FontFamily.Name;
			this.applied = new Font(family, size, style, GraphicsUnit.Point, font.GdiCharSet);
			this.appliedTo = font;
			return this.applied;
		}
	}

	/// <summary>
	/// A set of visual settings (colours, gradient, image, alignment, font) that a control or an
	/// element of a control is drawn with. One instance may be shared by several controls: a
	/// change to it is seen by every control that holds it.
	/// </summary>
	public class Appearance
	{
		private string key;
		private int id;
		private Color backColor = Color.Empty;
		private Color backColor2 = Color.Empty;
		private Color backColorDisabled = Color.Empty;
		private Color backColorDisabled2 = Color.Empty;
		private Color borderColor = Color.Empty;
		private Color borderColor3DBase = Color.Empty;
		private Color foreColor = Color.Empty;
		private Alpha? backColorAlpha;
		private Alpha? borderAlpha;
		private GradientStyle? backGradientStyle;
		private HAlign? imageHAlign;
		private VAlign? imageVAlign;
		private HAlign? textHAlign;
		private VAlign? textVAlign;
		private TextTrimming? textTrimming;
		private object image;
		private FontData fontData;

		internal event EventHandler Changed;

		public Appearance()
		{
		}

		/// <summary>
		/// A named appearance; the number is what a LinkedAppearance refers to it by.
		/// </summary>
		public Appearance(string key, int id)
		{
			this.key = key;
			this.id = id;
		}

		internal string Key
		{
			get { return this.key; }
		}

		internal int Id
		{
			get { return this.id; }
		}

		internal void OnChanged()
		{
			if (this.Changed != null)
				this.Changed(this, EventArgs.Empty);
		}

		public Color BackColor
		{
			get { return this.backColor; }
			set { this.backColor = value; this.OnChanged(); }
		}

		public Color BackColor2
		{
			get { return this.backColor2; }
			set { this.backColor2 = value; this.OnChanged(); }
		}

		public Color BackColorDisabled
		{
			get { return this.backColorDisabled; }
			set { this.backColorDisabled = value; this.OnChanged(); }
		}

		public Color BackColorDisabled2
		{
			get { return this.backColorDisabled2; }
			set { this.backColorDisabled2 = value; this.OnChanged(); }
		}

		public Alpha BackColorAlpha
		{
			get { return this.backColorAlpha.GetValueOrDefault(); }
			set { this.backColorAlpha = value; this.OnChanged(); }
		}

		public GradientStyle BackGradientStyle
		{
			get { return this.backGradientStyle.GetValueOrDefault(); }
			set { this.backGradientStyle = value; this.OnChanged(); }
		}

		public Color BorderColor
		{
			get { return this.borderColor; }
			set { this.borderColor = value; this.OnChanged(); }
		}

		public Color BorderColor3DBase
		{
			get { return this.borderColor3DBase; }
			set { this.borderColor3DBase = value; this.OnChanged(); }
		}

		public Alpha BorderAlpha
		{
			get { return this.borderAlpha.GetValueOrDefault(); }
			set { this.borderAlpha = value; this.OnChanged(); }
		}

		public Color ForeColor
		{
			get { return this.foreColor; }
			set { this.foreColor = value; this.OnChanged(); }
		}

		public FontData FontData
		{
			get
			{
				if (this.fontData == null)
				{
					this.fontData = new FontData();
					this.fontData.owner = this;
				}
				return this.fontData;
			}
		}

		/// <summary>
		/// An Image, or the index of an image in the control's ImageList.
		/// </summary>
		public object Image
		{
			get { return this.image; }
			set { this.image = value; this.OnChanged(); }
		}

		public HAlign ImageHAlign
		{
			get { return this.imageHAlign.GetValueOrDefault(); }
			set { this.imageHAlign = value; this.OnChanged(); }
		}

		public VAlign ImageVAlign
		{
			get { return this.imageVAlign.GetValueOrDefault(); }
			set { this.imageVAlign = value; this.OnChanged(); }
		}

		public HAlign TextHAlign
		{
			get { return this.textHAlign.GetValueOrDefault(); }
			set { this.textHAlign = value; this.OnChanged(); }
		}

		public VAlign TextVAlign
		{
			get { return this.textVAlign.GetValueOrDefault(); }
			set { this.textVAlign = value; this.OnChanged(); }
		}

		public TextTrimming TextTrimming
		{
			get { return this.textTrimming.GetValueOrDefault(); }
			set { this.textTrimming = value; this.OnChanged(); }
		}

		internal bool HasImageHAlign { get { return this.imageHAlign.HasValue; } }
		internal bool HasImageVAlign { get { return this.imageVAlign.HasValue; } }
		internal bool HasTextHAlign { get { return this.textHAlign.HasValue; } }
		internal bool HasTextVAlign { get { return this.textVAlign.HasValue; } }
		internal bool HasGradient { get { return this.backGradientStyle.HasValue; } }
		internal bool HasTextTrimming { get { return this.textTrimming.HasValue; } }
		internal bool BackTransparent { get { return this.backColorAlpha.HasValue; } }
		internal bool HasFontData { get { return this.fontData != null; } }
	}

	/// <summary>
	/// An appearance that stands for the named appearance with the same number in the control's
	/// (or its calendar's) Appearances collection.
	/// </summary>
	public class LinkedAppearance : Appearance
	{
		private int linkedId;

		public LinkedAppearance(int id)
		{
			this.linkedId = id;
		}

		internal int LinkedId
		{
			get { return this.linkedId; }
		}
	}

	/// <summary>
	/// The named appearances of a control; looked up by key.
	/// </summary>
	public class AppearancesCollection : CollectionBase
	{
		public Appearance this[string key]
		{
			get
			{
				foreach (Appearance a in this.InnerList)
				{
					if (a.Key != null && string.Compare(a.Key, key, true) == 0)
						return a;
				}
				return null;
			}
		}

		public int Add(Appearance appearance)
		{
			return this.InnerList.Add(appearance);
		}

		public void AddRange(Appearance[] appearances)
		{
			foreach (Appearance a in appearances)
				this.InnerList.Add(a);
		}

		internal Appearance FindById(int id)
		{
			foreach (Appearance a in this.InnerList)
			{
				if (a.Id == id && !(a is LinkedAppearance))
					return a;
			}
			return null;
		}
	}

	/// <summary>
	/// One entry of a value list (an option set or a combo editor): the value it stands for,
	/// the text shown and its appearance.
	/// </summary>
	public class ValueListItem
	{
		private object dataValue;
		private string displayText;
		private Appearance appearance;

		public object DataValue
		{
			get { return this.dataValue; }
			set { this.dataValue = value; }
		}

		public string DisplayText
		{
			get { return this.displayText; }
			set { this.displayText = value; }
		}

		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set { this.appearance = value; }
		}

		internal Appearance AppearanceIfSet
		{
			get { return this.appearance; }
		}

		public override string ToString()
		{
			if (this.displayText != null && this.displayText.Length > 0)
				return this.displayText;
			return this.dataValue == null ? "" : this.dataValue.ToString();
		}
	}

	/// <summary>
	/// Drawing shared by the stand-in controls: background, border, image and text from an
	/// appearance, falling back to the control's own colours and font.
	/// </summary>
	internal sealed class AppearanceDrawing
	{
		private AppearanceDrawing()
		{
		}

		/// <summary>
		/// Resolves a LinkedAppearance through the given collections; any other appearance is
		/// returned as it is.
		/// </summary>
		internal static Appearance Resolve(Appearance appearance, params AppearancesCollection[] sources)
		{
			LinkedAppearance linked = appearance as LinkedAppearance;
			if (linked == null)
				return appearance;
			foreach (AppearancesCollection c in sources)
			{
				if (c == null)
					continue;
				Appearance found = c.FindById(linked.LinkedId);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// The first appearance in the list that sets a back colour, else Color.Empty.
		/// </summary>
		internal static Color BackColorOf(params Appearance[] appearances)
		{
			foreach (Appearance a in appearances)
			{
				if (a != null && !a.BackColor.IsEmpty)
					return a.BackColor;
			}
			return Color.Empty;
		}

		internal static Color ForeColorOf(params Appearance[] appearances)
		{
			foreach (Appearance a in appearances)
			{
				if (a != null && !a.ForeColor.IsEmpty)
					return a.ForeColor;
			}
			return Color.Empty;
		}

		internal static object ImageOf(params Appearance[] appearances)
		{
			foreach (Appearance a in appearances)
			{
				if (a != null && a.Image != null)
					return a.Image;
			}
			return null;
		}

		internal static Image ResolveImage(object image, ImageList imageList)
		{
			if (image == null)
				return null;
			Image img = image as Image;
			if (img != null)
				return img;
			if (imageList == null)
				return null;
			int index;
			try
			{
				index = Convert.ToInt32(image);
			}
			catch (FormatException)
			{
				return null;
			}
			catch (InvalidCastException)
			{
				return null;
			}
			if (index < 0 || index >= imageList.Images.Count)
				return null;
			return imageList.Images[index];
		}

		internal static Font FontOf(Font font, params Appearance[] appearances)
		{
			for (int i = appearances.Length - 1; i >= 0; i--)
			{
				if (appearances[i] != null && appearances[i].HasFontData)
					font = appearances[i].FontData.Apply(font);
			}
			return font;
		}

		/// <summary>
		/// Fills the rectangle with the appearance's back colour (and gradient); returns false
		/// when the appearance has no back colour or a transparent one, so nothing was drawn.
		/// </summary>
		internal static bool FillBackground(Graphics g, Rectangle r, Appearance a, bool enabled)
		{
			if (a == null || a.BackTransparent || r.Width <= 0 || r.Height <= 0)
				return false;
			Color c1 = a.BackColor;
			Color c2 = a.BackColor2;
			if (!enabled && !a.BackColorDisabled.IsEmpty)
			{
				c1 = a.BackColorDisabled;
				c2 = a.BackColorDisabled2;
			}
			if (c1.IsEmpty)
				return false;
			if (c2.IsEmpty || !a.HasGradient)
			{
				using (SolidBrush b = new SolidBrush(c1))
					g.FillRectangle(b, r);
				return true;
			}
			FillGradient(g, r, c1, c2, a.BackGradientStyle);
			return true;
		}

		internal static void FillGradient(Graphics g, Rectangle r, Color c1, Color c2, GradientStyle style)
		{
			switch (style)
			{
				case GradientStyle.Circular:
				case GradientStyle.RadialCenter:
				case GradientStyle.Rectangular:
					using (GraphicsPath path = new GraphicsPath())
					{
						if (style == GradientStyle.Rectangular)
							path.AddRectangle(r);
						else
							path.AddEllipse(r.X - r.Width / 4, r.Y - r.Height / 4, r.Width * 3 / 2, r.Height * 3 / 2);
						using (SolidBrush solid = new SolidBrush(c1))
							g.FillRectangle(solid, r);
						using (PathGradientBrush b = new PathGradientBrush(path))
						{
							b.CenterColor = c2;
							b.SurroundColors = new Color[] { c1 };
							g.FillRectangle(b, r);
						}
					}
					break;
				default:
					float angle = style == GradientStyle.Horizontal ? 0f : (style == GradientStyle.BackwardDiagonal ? 135f : 90f);
					Rectangle br = new Rectangle(r.X, r.Y, Math.Max(1, r.Width), Math.Max(1, r.Height));
					using (LinearGradientBrush b = new LinearGradientBrush(br, c1, c2, angle))
						g.FillRectangle(b, r);
					break;
			}
		}

		internal static void DrawBorder(Graphics g, Rectangle r, UIElementBorderStyle style, Color color)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			Rectangle b = new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1);
			switch (style)
			{
				case UIElementBorderStyle.None:
					break;
				case UIElementBorderStyle.Solid:
					using (Pen p = new Pen(color.IsEmpty ? SystemColors.ControlDark : color))
						g.DrawRectangle(p, b);
					break;
				case UIElementBorderStyle.Dotted:
					using (Pen p = new Pen(color.IsEmpty ? SystemColors.ControlDark : color))
					{
						p.DashStyle = DashStyle.Dot;
						g.DrawRectangle(p, b);
					}
					break;
				case UIElementBorderStyle.Etched:
					ControlPaint.DrawBorder3D(g, r, Border3DStyle.Etched);
					break;
				case UIElementBorderStyle.InsetSoft:
					ControlPaint.DrawBorder3D(g, r, Border3DStyle.SunkenOuter);
					break;
				case UIElementBorderStyle.RaisedSoft:
					ControlPaint.DrawBorder3D(g, r, Border3DStyle.RaisedInner);
					break;
			}
		}

		/// <summary>
		/// Draws an image and a text inside the rectangle, each aligned as the appearance says
		/// (defaults given by the caller). The image sits beside the text when both are left-aligned.
		/// </summary>
		internal static void DrawContent(Graphics g, Rectangle r, Appearance a, Image image, Size imageSize,
			string text, Font font, Color foreColor, HAlign defaultH, VAlign defaultV, bool enabled)
		{
			HAlign th = (a != null && a.HasTextHAlign) ? a.TextHAlign : defaultH;
			VAlign tv = (a != null && a.HasTextVAlign) ? a.TextVAlign : defaultV;
			HAlign ih = (a != null && a.HasImageHAlign) ? a.ImageHAlign : (text != null && text.Length > 0 ? HAlign.Left : HAlign.Center);
			VAlign iv = (a != null && a.HasImageVAlign) ? a.ImageVAlign : VAlign.Middle;
			Rectangle textRect = r;
			if (image != null)
			{
				Size s = imageSize.IsEmpty ? image.Size : imageSize;
				s = new Size(Math.Min(s.Width, r.Width), Math.Min(s.Height, r.Height));
				int x = ih == HAlign.Left ? r.X : r.X + (r.Width - s.Width) / 2;
				int y = iv == VAlign.Top ? r.Y : (iv == VAlign.Bottom ? r.Bottom - s.Height : r.Y + (r.Height - s.Height) / 2);
				g.DrawImage(image, new Rectangle(x, y, s.Width, s.Height));
				if (ih == HAlign.Left && th == HAlign.Left)
					textRect = new Rectangle(r.X + s.Width + 2, r.Y, Math.Max(0, r.Width - s.Width - 2), r.Height);
			}
			if (text == null || text.Length == 0 || font == null)
				return;
			TextFormatFlags flags = TextFormatFlags.WordBreak;
			flags |= th == HAlign.Left ? TextFormatFlags.Left : TextFormatFlags.HorizontalCenter;
			flags |= tv == VAlign.Top ? TextFormatFlags.Top : (tv == VAlign.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter);
			if (a != null && a.HasTextTrimming)
				flags |= TextFormatFlags.WordEllipsis;
			Color fore = enabled ? foreColor : SystemColors.GrayText;
			TextRenderer.DrawText(g, text, font, textRect, fore, flags);
		}
	}
}
