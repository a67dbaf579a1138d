// Stand-in for the Infragistics NetAdvantage WinForms library (namespaces
// Infragistics.Win.UltraWinEditors and Infragistics.Win.UltraWinMaskedEdit): the text, check,
// numeric and combo editors and the option set, built on the Windows Forms TextBox, CheckBox,
// NumericUpDown, ComboBox and Panel. Written from the callers in this repository.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Holds only Raw in this stub. The library's MaskMode also has modes that keep literals or
	/// prompt characters in the text.
	/// </summary>
	public enum MaskMode
	{
		Raw
	}
}

namespace Infragistics.Win
{
	/// <summary>
	/// The items of an option set or a combo editor.
	/// </summary>
	public class ValueListItemsCollection : CollectionBase
	{
		internal event EventHandler Changed;

		public ValueListItem this[int index]
		{
			get { return (ValueListItem)this.InnerList[index]; }
		}

		public void AddRange(ValueListItem[] items)
		{
			foreach (ValueListItem item in items)
				this.InnerList.Add(item);
			if (this.Changed != null)
				this.Changed(this, EventArgs.Empty);
		}
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

	public class EditorButtonEventArgs : EventArgs
	{
	}

	/// <summary>
	/// A button shown inside the right edge of a text editor; a click raises the editor's
	/// EditorButtonClick.
	/// </summary>
	public class EditorButton
	{
		private string text = "";
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.VisualStudio2005Button;
		internal Button control;

		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value;
				if (this.control != null)
					this.control.Text = value;
			}
		}

		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set
			{
				this.buttonStyle = value;
				if (this.control != null)
					this.control.FlatStyle = value == UIElementButtonStyle.Borderless || value == UIElementButtonStyle.FlatBorderless ? FlatStyle.Flat : FlatStyle.Standard;
			}
		}
	}

	public class EditorButtonsCollection : CollectionBase
	{
		private UltraTextEditor owner;

		internal EditorButtonsCollection(UltraTextEditor owner)
		{
			this.owner = owner;
		}

		public int Add(EditorButton button)
		{
			int index = this.InnerList.Add(button);
			this.owner.AddButton(button);
			return index;
		}
	}

	/// <summary>
	/// A text box with buttons at its right edge, a Value that follows the text, and an
	/// Appearance for its colours and alignment.
	/// </summary>
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		private EditorButtonsCollection buttonsRight;
		private Appearance appearance;
		private Appearance nullTextAppearance;
		private string nullText = "";

		public event EditorButtonEventHandler EditorButtonClick;
		public event EventHandler ValueChanged;

		public UltraTextEditor()
		{
			this.buttonsRight = new EditorButtonsCollection(this);
		}

		public EditorButtonsCollection ButtonsRight
		{
			get { return this.buttonsRight; }
		}

		/// <summary>
		/// The button drawn inside the editor (drawn here: the text box leaves too little height
		/// for the standard button face to show its text).
		/// </summary>
		private class ButtonControl : Button
		{
			private bool pressed;

			// The button takes no focus: a click puts it in the editor (ButtonClicked), whose bound
			// text is then written back when the focus leaves it.
			public ButtonControl()
			{
				this.SetStyle(ControlStyles.Selectable, false);
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				this.pressed = true;
				this.Invalidate();
				base.OnMouseDown(e);
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				this.pressed = false;
				this.Invalidate();
				base.OnMouseUp(e);
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Rectangle r = this.ClientRectangle;
				e.Graphics.FillRectangle(SystemBrushes.Control, r);
				if (this.FlatStyle == FlatStyle.Flat)
					ControlPaint.DrawBorder(e.Graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
				else
					ControlPaint.DrawBorder3D(e.Graphics, r, this.pressed ? Border3DStyle.Sunken : Border3DStyle.Raised);
				if (this.pressed)
					r.Offset(1, 1);
				TextRenderer.DrawText(e.Graphics, this.Text, this.Font, r, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}

		internal void AddButton(EditorButton button)
		{
			Button b = new ButtonControl();
			b.Text = button.Text;
			b.Dock = DockStyle.Right;
			b.Width = Math.Max(20, TextRenderer.MeasureText(button.Text, this.Font).Width + 8);
			b.TabStop = false;
			b.Cursor = Cursors.Default;
			b.FlatStyle = button.ButtonStyle == UIElementButtonStyle.Borderless || button.ButtonStyle == UIElementButtonStyle.FlatBorderless ? FlatStyle.Flat : FlatStyle.Standard;
			b.Click += new EventHandler(this.ButtonClicked);
			button.control = b;
			this.Controls.Add(b);
		}

		private void ButtonClicked(object sender, EventArgs e)
		{
			this.Focus();
			if (this.EditorButtonClick != null)
				this.EditorButtonClick(this, new EditorButtonEventArgs());
		}

		/// <summary>
		/// The editor's value: its text; null or DBNull clears it.
		/// </summary>
		public object Value
		{
			get { return this.Text; }
			set { this.Text = (value == null || value == DBNull.Value) ? "" : value.ToString(); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (this.ValueChanged != null)
				this.ValueChanged(this, EventArgs.Empty);
		}

		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.Appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				if (this.appearance != null)
					this.appearance.Changed -= new EventHandler(this.AppearanceChanged);
				this.appearance = value;
				if (this.appearance != null)
					this.appearance.Changed += new EventHandler(this.AppearanceChanged);
				this.ApplyAppearance();
			}
		}

		private void AppearanceChanged(object sender, EventArgs e)
		{
			this.ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			if (this.appearance == null)
				return;
			if (!this.appearance.BackColor.IsEmpty)
				this.BackColor = this.appearance.BackColor;
			if (!this.appearance.ForeColor.IsEmpty)
				this.ForeColor = this.appearance.ForeColor;
			if (this.appearance.HasTextHAlign)
				this.TextAlign = this.appearance.TextHAlign == HAlign.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
		}

		/// <summary>
		/// NullText and NullTextAppearance are stored but never drawn in this stub. Infragistics
		/// shows NullText in an editor that has no value.
		/// </summary>
		public string NullText
		{
			get { return this.nullText; }
			set { this.nullText = value; }
		}

		public Appearance NullTextAppearance
		{
			get
			{
				if (this.nullTextAppearance == null)
					this.nullTextAppearance = new Appearance();
				return this.nullTextAppearance;
			}
			set { this.nullTextAppearance = value; }
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	public class UltraCheckEditor : CheckBox
	{
	}

	/// <summary>
	/// A numeric up-down editor; MinValue and MaxValue set its range, Appearance its colours and
	/// alignment.
	/// </summary>
	public class UltraNumericEditor : NumericUpDown
	{
		private Appearance appearance;
		private Infragistics.Win.UltraWinMaskedEdit.MaskMode maskDisplayMode;
		private string maskInput = "";
		private char promptChar = '_';
		private string formatString = "";
		private ButtonDisplayStyle spinButtonDisplayStyle;

		public object MinValue
		{
			get { return this.Minimum; }
			set { this.Minimum = Convert.ToDecimal(value); }
		}

		public object MaxValue
		{
			get { return this.Maximum; }
			set { this.Maximum = Convert.ToDecimal(value); }
		}

		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = value;
				if (value == null)
					return;
				if (!value.BackColor.IsEmpty)
					this.BackColor = value.BackColor;
				if (!value.ForeColor.IsEmpty)
					this.ForeColor = value.ForeColor;
				if (value.HasTextHAlign)
					this.TextAlign = value.TextHAlign == HAlign.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
			}
		}

		public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode
		{
			get { return this.maskDisplayMode; }
			set { this.maskDisplayMode = value; }
		}

		/// <summary>
		/// MaskInput, PromptChar and FormatString are stored but not applied in this stub, so
		/// typing is not masked and the value is shown as NumericUpDown formats it. In Infragistics
		/// the mask limits what can be typed and FormatString formats the shown value.
		/// </summary>
		public string MaskInput
		{
			get { return this.maskInput; }
			set { this.maskInput = value; }
		}

		public char PromptChar
		{
			get { return this.promptChar; }
			set { this.promptChar = value; }
		}

		public string FormatString
		{
			get { return this.formatString; }
			set { this.formatString = value; }
		}

		/// <summary>
		/// Stored but ignored here: NumericUpDown always shows its spin buttons, while Infragistics
		/// shows or hides them as this style says.
		/// </summary>
		public ButtonDisplayStyle SpinButtonDisplayStyle
		{
			get { return this.spinButtonDisplayStyle; }
			set { this.spinButtonDisplayStyle = value; }
		}
	}

	/// <summary>
	/// A drop-down list of value-list items, each drawn with its appearance's image and text.
	/// </summary>
	public class UltraComboEditor : ComboBox, ISupportInitialize
	{
		private ValueListItemsCollection items;

		public UltraComboEditor()
		{
			this.items = new ValueListItemsCollection();
			this.items.Changed += new EventHandler(this.ItemsChanged);
			this.DrawMode = DrawMode.OwnerDrawFixed;
		}

		/// <summary>
		/// Always DropDownList in this stub, and the setter ignores its value. The Infragistics
		/// combo editor also has an editable DropDown style.
		/// </summary>
		public new DropDownStyle DropDownStyle
		{
			get { return DropDownStyle.DropDownList; }
			set { base.DropDownStyle = ComboBoxStyle.DropDownList; }
		}

		public new ValueListItemsCollection Items
		{
			get { return this.items; }
		}

		private void ItemsChanged(object sender, EventArgs e)
		{
			base.Items.Clear();
			int height = this.Font.Height;
			foreach (ValueListItem item in this.items)
			{
				base.Items.Add(item);
				Image image = ImageOf(item);
				if (image != null)
					height = Math.Max(height, image.Height);
			}
			this.ItemHeight = height + 2;
		}

		private static Image ImageOf(ValueListItem item)
		{
			Appearance a = item.AppearanceIfSet;
			return a == null ? null : a.Image as Image;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < base.Items.Count)
			{
				ValueListItem item = base.Items[e.Index] as ValueListItem;
				if (item != null)
				{
					Rectangle r = e.Bounds;
					Image image = ImageOf(item);
					if (image != null)
					{
						int y = r.Y + (r.Height - image.Height) / 2;
						e.Graphics.DrawImage(image, r.X + 2, y, image.Width, image.Height);
						r = new Rectangle(r.X + image.Width + 4, r.Y, Math.Max(0, r.Width - image.Width - 4), r.Height);
					}
					TextRenderer.DrawText(e.Graphics, item.ToString(), this.Font, r, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
				}
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>
	/// A row of option buttons, one per value-list item; CheckedIndex is the checked one.
	/// </summary>
	public class UltraOptionSet : Panel, ISupportInitialize
	{
		private ValueListItemsCollection items;
		private int checkedIndex = -1;
		private Appearance itemAppearance;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Solid;
		private bool updating;

		public event EventHandler ValueChanged;

		public UltraOptionSet()
		{
			this.items = new ValueListItemsCollection();
			this.items.Changed += new EventHandler(this.ItemsChanged);
		}

		public ValueListItemsCollection Items
		{
			get { return this.items; }
		}

		public int CheckedIndex
		{
			get { return this.checkedIndex; }
			set
			{
				if (value == this.checkedIndex)
					return;
				this.checkedIndex = value;
				this.updating = true;
				for (int i = 0; i < this.Controls.Count; i++)
					((RadioButton)this.Controls[i]).Checked = i == value;
				this.updating = false;
				if (this.ValueChanged != null)
					this.ValueChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The checked item's text; setting it checks the item with that text.
		/// </summary>
		public override string Text
		{
			get { return this.checkedIndex >= 0 && this.checkedIndex < this.items.Count ? this.items[this.checkedIndex].ToString() : ""; }
			set
			{
				for (int i = 0; i < this.items.Count; i++)
				{
					if (this.items[i].ToString() == value)
					{
						this.CheckedIndex = i;
						return;
					}
				}
			}
		}

		public Appearance ItemAppearance
		{
			get
			{
				if (this.itemAppearance == null)
					this.itemAppearance = new Appearance();
				return this.itemAppearance;
			}
			set { this.itemAppearance = value; this.ItemsChanged(this, EventArgs.Empty); }
		}

		public new UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; this.Invalidate(); }
		}

		private void ItemsChanged(object sender, EventArgs e)
		{
			this.SuspendLayout();
			this.Controls.Clear();
			int x = 2;
			for (int i = 0; i < this.items.Count; i++)
			{
				RadioButton rb = new RadioButton();
				rb.Text = this.items[i].ToString();
				rb.AutoSize = false;
				rb.Size = new Size(TextRenderer.MeasureText(rb.Text, this.Font).Width + 24, this.Font.Height + 4);
				rb.Location = new Point(x, 0);
				rb.Checked = i == this.checkedIndex;
				if (this.itemAppearance != null && !this.itemAppearance.ForeColor.IsEmpty)
					rb.ForeColor = this.itemAppearance.ForeColor;
				if (this.itemAppearance != null && !this.itemAppearance.BackColor.IsEmpty)
					rb.BackColor = this.itemAppearance.BackColor;
				rb.CheckedChanged += new EventHandler(this.RadioChanged);
				this.Controls.Add(rb);
				x += rb.Width + 4;
			}
			this.ResumeLayout();
		}

		private void RadioChanged(object sender, EventArgs e)
		{
			RadioButton rb = (RadioButton)sender;
			if (this.updating || !rb.Checked)
				return;
			this.CheckedIndex = this.Controls.IndexOf(rb);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			AppearanceDrawing.DrawBorder(e.Graphics, this.ClientRectangle, this.borderStyle, Color.Empty);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
