// Stand-in for the Infragistics NetAdvantage WinForms library (namespace Infragistics.Win.Misc):
// the label, button and group box the forms use, built on the Windows Forms Label, Button and
// GroupBox and drawn from their Appearance. Written from the callers in this repository.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public enum GroupBoxBorderStyle
	{
		Etched,
		RectangularDoubleSolid,
		Rounded
	}

	public enum GroupBoxHeaderPosition
	{
		TopLeft,
		TopOutsideBorder
	}

	/// <summary>
	/// A label drawn from its Appearance: back colour or gradient, fore colour, font, an image
	/// (an Image or an index into ImageList) and the text, aligned as the appearance says.
	/// </summary>
	public class UltraLabel : Label
	{
		private Appearance appearance;
		private UIElementBorderStyle borderStyleInner = UIElementBorderStyle.None;
		private UIElementBorderStyle borderStyleOuter = UIElementBorderStyle.None;
		private Size imageSize = Size.Empty;
		private Size padding = Size.Empty;

		public UltraLabel()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.SetAppearance(new Appearance());
				return this.appearance;
			}
			set { this.SetAppearance(value); }
		}

		private void SetAppearance(Appearance value)
		{
			if (this.appearance != null)
				this.appearance.Changed -= new EventHandler(this.AppearanceChanged);
			this.appearance = value;
			if (this.appearance != null)
				this.appearance.Changed += new EventHandler(this.AppearanceChanged);
			this.Invalidate();
		}

		private void AppearanceChanged(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		public UIElementBorderStyle BorderStyleInner
		{
			get { return this.borderStyleInner; }
			set { this.borderStyleInner = value; this.Invalidate(); }
		}

		public UIElementBorderStyle BorderStyleOuter
		{
			get { return this.borderStyleOuter; }
			set { this.borderStyleOuter = value; this.Invalidate(); }
		}

		public Size ImageSize
		{
			get { return this.imageSize; }
			set { this.imageSize = value; this.Invalidate(); }
		}

		/// <summary>
		/// Space kept free inside the border: Width on the left and right, Height above and below.
		/// </summary>
		public new Size Padding
		{
			get { return this.padding; }
			set { this.padding = value; this.Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = this.ClientRectangle;
			AppearanceDrawing.FillBackground(g, r, this.appearance, this.Enabled);
			AppearanceDrawing.DrawBorder(g, r, this.borderStyleOuter, this.appearance == null ? Color.Empty : this.appearance.BorderColor);
			if (this.borderStyleOuter != UIElementBorderStyle.None)
				r.Inflate(-1, -1);
			if (this.borderStyleInner != UIElementBorderStyle.None)
			{
				r.Inflate(-1, -1);
				AppearanceDrawing.DrawBorder(g, r, this.borderStyleInner, this.appearance == null ? Color.Empty : this.appearance.BorderColor);
				r.Inflate(-1, -1);
			}
			r.Inflate(-this.padding.Width, -this.padding.Height);
			Image image = AppearanceDrawing.ResolveImage(this.appearance == null ? null : this.appearance.Image, this.ImageList);
			Color fore = AppearanceDrawing.ForeColorOf(this.appearance);
			if (fore.IsEmpty)
				fore = this.ForeColor;
			Font font = AppearanceDrawing.FontOf(this.Font, this.appearance);
			AppearanceDrawing.DrawContent(g, r, this.appearance, image, this.imageSize, this.Text, font, fore, HAlign.Left, VAlign.Top, this.Enabled);
		}
	}

	/// <summary>
	/// A push button drawn from its Appearance, with the hot-track and pressed appearances while
	/// the mouse is over it or presses it.
	/// </summary>
	public class UltraButton : Button
	{
		private Appearance appearance;
		private Appearance hotTrackAppearance;
		private Appearance pressedAppearance;
		private UIElementButtonStyle? buttonStyle;
		private bool hotTracking;
		private Size imageSize = Size.Empty;
		private Color imageTransparentColor = Color.Empty;
		private bool showFocusRect = true;
		private bool supportThemes = true;
		private bool acceptsFocus = true;
		private bool mouseOver;
		private bool mousePressed;

		public UltraButton()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.Appearance = new Appearance();
				return this.appearance;
			}
			set { this.appearance = this.Swap(this.appearance, value); }
		}

		public Appearance HotTrackAppearance
		{
			get
			{
				if (this.hotTrackAppearance == null)
					this.HotTrackAppearance = new Appearance();
				return this.hotTrackAppearance;
			}
			set { this.hotTrackAppearance = this.Swap(this.hotTrackAppearance, value); }
		}

		public Appearance PressedAppearance
		{
			get
			{
				if (this.pressedAppearance == null)
					this.PressedAppearance = new Appearance();
				return this.pressedAppearance;
			}
			set { this.pressedAppearance = this.Swap(this.pressedAppearance, value); }
		}

		private Appearance Swap(Appearance oldValue, Appearance newValue)
		{
			if (oldValue != null)
				oldValue.Changed -= new EventHandler(this.AppearanceChanged);
			if (newValue != null)
				newValue.Changed += new EventHandler(this.AppearanceChanged);
			this.Invalidate();
			return newValue;
		}

		private void AppearanceChanged(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle.GetValueOrDefault(UIElementButtonStyle.VisualStudio2005Button); }
			set { this.buttonStyle = value; this.Invalidate(); }
		}

		public bool HotTracking
		{
			get { return this.hotTracking; }
			set { this.hotTracking = value; }
		}

		public Size ImageSize
		{
			get { return this.imageSize; }
			set { this.imageSize = value; this.Invalidate(); }
		}

		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set { this.imageTransparentColor = value; this.Invalidate(); }
		}

		public bool ShowFocusRect
		{
			get { return this.showFocusRect; }
			set { this.showFocusRect = value; this.Invalidate(); }
		}

		/// <summary>
		/// Stored, but nothing in this stub's drawing reads it. In Infragistics it chooses whether
		/// the control is drawn with the operating system's themes.
		/// </summary>
		public bool SupportThemes
		{
			get { return this.supportThemes; }
			set { this.supportThemes = value; }
		}

		/// <summary>
		/// False: a click does not take the focus from the control that has it.
		/// </summary>
		public bool AcceptsFocus
		{
			get { return this.acceptsFocus; }
			set
			{
				this.acceptsFocus = value;
				this.SetStyle(ControlStyles.Selectable, value);
				this.TabStop = value;
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			this.mouseOver = true;
			this.Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			this.mouseOver = false;
			this.Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.mousePressed = true;
				this.Invalidate();
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			this.mousePressed = false;
			this.Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = this.ClientRectangle;
			Appearance state = null;
			if (this.mousePressed && this.mouseOver)
				state = this.pressedAppearance;
			else if (this.mouseOver && this.hotTracking)
				state = this.hotTrackAppearance;

			if (!AppearanceDrawing.FillBackground(g, r, state, this.Enabled)
				&& !AppearanceDrawing.FillBackground(g, r, this.appearance, this.Enabled)
				&& this.BackColor != Color.Transparent)
			{
				using (SolidBrush b = new SolidBrush(this.BackColor))
					g.FillRectangle(b, r);
			}

			UIElementButtonStyle style = this.ButtonStyle;
			bool hot = this.mouseOver && this.hotTracking;
			if (style == UIElementButtonStyle.VisualStudio2005Button || style == UIElementButtonStyle.VisualStudio2005ButtonFill)
			{
				if (this.mousePressed && this.mouseOver)
					ControlPaint.DrawBorder3D(g, r, Border3DStyle.SunkenOuter);
				else if (hot || style == UIElementButtonStyle.VisualStudio2005Button)
					AppearanceDrawing.DrawBorder(g, r, UIElementBorderStyle.Solid, this.appearance == null ? Color.Empty : this.appearance.BorderColor);
			}
			else if (style == UIElementButtonStyle.FlatBorderless && (hot || (this.mousePressed && this.mouseOver)))
				AppearanceDrawing.DrawBorder(g, r, UIElementBorderStyle.Solid, Color.Empty);

			object imageValue = AppearanceDrawing.ImageOf(state, this.appearance);
			Image image = AppearanceDrawing.ResolveImage(imageValue, this.ImageList);
			if (image != null && !this.imageTransparentColor.IsEmpty && image is Bitmap)
			{
				Bitmap copy = new Bitmap(image);
				copy.MakeTransparent(this.imageTransparentColor);
				image = copy;
			}
			Color fore = AppearanceDrawing.ForeColorOf(state, this.appearance);
			if (fore.IsEmpty)
				fore = this.ForeColor;
			Font font = AppearanceDrawing.FontOf(this.Font, state, this.appearance);
			Rectangle content = Rectangle.Inflate(r, -2, -2);
			if (this.mousePressed && this.mouseOver)
				content.Offset(1, 1);
			Appearance align = (state != null && (state.HasTextHAlign || state.HasImageHAlign)) ? state : this.appearance;
			AppearanceDrawing.DrawContent(g, content, align, image, this.imageSize, this.Text, font, fore, HAlign.Center, VAlign.Middle, this.Enabled);

			if (this.showFocusRect && this.Focused)
				ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(r, -3, -3));
		}
	}

	/// <summary>
	/// A group box whose content area is drawn from ContentAreaAppearance.
	/// </summary>
	public class UltraGroupBox : GroupBox, ISupportInitialize
	{
		private GroupBoxBorderStyle borderStyle = GroupBoxBorderStyle.Etched;
		private GroupBoxHeaderPosition headerPosition = GroupBoxHeaderPosition.TopLeft;
		private Appearance contentAreaAppearance;
		private bool supportThemes = true;

		public UltraGroupBox()
		{
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public GroupBoxBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; this.Invalidate(); }
		}

		public GroupBoxHeaderPosition HeaderPosition
		{
			get { return this.headerPosition; }
			set { this.headerPosition = value; this.Invalidate(); }
		}

		public Appearance ContentAreaAppearance
		{
			get
			{
				if (this.contentAreaAppearance == null)
					this.contentAreaAppearance = new Appearance();
				return this.contentAreaAppearance;
			}
			set { this.contentAreaAppearance = value; this.Invalidate(); }
		}

		/// <summary>
		/// As on UltraButton, stored but unused in this stub. In Infragistics it turns themed
		/// drawing on or off.
		/// </summary>
		public bool SupportThemes
		{
			get { return this.supportThemes; }
			set { this.supportThemes = value; }
		}

		/// <summary>
		/// Only the content area's background comes from an Appearance; the frame and caption are
		/// drawn by the Windows Forms GroupBox. BorderStyle and HeaderPosition are therefore kept
		/// but change nothing here, unlike Infragistics, which draws the chosen border style and
		/// places the header as HeaderPosition says.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = this.ClientRectangle;
			int top = this.Font.Height / 2;
			AppearanceDrawing.FillBackground(e.Graphics, new Rectangle(r.X, r.Y + top, r.Width, r.Height - top), this.contentAreaAppearance, this.Enabled);
			base.OnPaint(e);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
