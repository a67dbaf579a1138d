/*
 * A horizontal slider control drawn from four bitmaps: a left cap, a tiled center strip, a right
 * cap and a thumb. The constructor copies the designer's hidden picture box images into private
 * bitmaps, and each bitmap setter replaces one image, resizes Height and repaints. Value is
 * clamped to the minimum–maximum range on assignment and on each captured mouse move, and
 * OnValueChanged is raised every time, even when the clamped value is unchanged. OnPaint draws the
 * background and then the thumb, whose position maps linearly onto the width between the two
 * margins.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace BelveTro.UI.TrackerControl
{
    /// <summary>
    /// The designer uses OnValueChanged as the default event, so double-clicking the control in the
    /// designer wires that event.
    /// </summary>
    [DefaultEvent("OnValueChanged")]
    public class Tracker : UserControl
    {
        #region private members

        private Bitmap _left;
        private Bitmap _center;
        private Bitmap _right;
        private Bitmap _track;
        private PictureBox picLeft;
        private PictureBox picCenter;
        private PictureBox picRight;
        private PictureBox picTracker;
        private int _min;
        private int _max;
        private int _step;
        private int _value;
        /// <summary>
        /// The margins narrow only the range that values map onto. The background bitmaps still
        /// span the full width.
        /// </summary>
        private int _leftMargin = 0;
        private int _rightMargin = 0;

        #endregion

        public delegate void ValueChanged(int value);

        #region constructor
        public Tracker()
        {
            // This must run first, because the hidden picture boxes it creates supply the default
            // images copied below.
            InitializeComponent();
            // The control draws everything itself in OnPaint, and double buffering keeps redraws
            // during a drag from flickering.
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            _left = OriginalSizeBitmap((Bitmap)this.picLeft.Image);
            _right = OriginalSizeBitmap((Bitmap)this.picRight.Image);
            _center = OriginalSizeBitmap((Bitmap)this.picCenter.Image);
            _track = OriginalSizeBitmap((Bitmap)this.picTracker.Image);
            _min = 0;
            _max = 100;
            _step = 5;
            _value = 20;
            Refresh();
        }
        #endregion

        #region properties

        public Bitmap LeftBitmap
        {
            set
            {
                _left = OriginalSizeBitmap(value);
                // Height follows whichever bitmap was set last, so bitmaps of different heights
                // leave the last one's height in effect.
                Height = _left.Height;
                Refresh();
            }
            get
            {
                return _left;
            }
        }
        public Bitmap RightBitmap
        {
            set
            {
                _right = OriginalSizeBitmap(value);
                Height = _right.Height;
                Refresh();
            }
            get
            {
                return _right;
            }
        }
        public Bitmap CenterBitmap
        {
            set
            {
                _center = OriginalSizeBitmap(value);
                Height = _center.Height;
                Refresh();
            }
            get
            {
                return _center;
            }
        }
        public Bitmap TrackerBitmap
        {
            set
            {
                _track = OriginalSizeBitmap(value);
                Height = _track.Height;
                Refresh();
            }
            get
            {
                return _track;
            }

        }
        public int MinimumValue
        {
            set
            {
                // When the minimum equals the maximum, ParametersValid fails and OnPaint fills the
                // control with magenta instead of drawing the slider.
                _min = value;
                Refresh();
            }
            get
            {
                return _min;
            }
        }
        public int MaximumValue
        {
            set
            {
                _max = value;
                Refresh();
            }
            get
            {
                return _max;
            }
        }
        public int Step
        {
            set
            {
                _step = value;
                Refresh();
            }
            get
            {
                return _step;
            }
        }
        [System.ComponentModel.Bindable(true)] 
        public int Value
        {
            set
            {
                // The value is clamped but not snapped to Step, because snapping happens only for
                // mouse input in CalculateValue.
                _value = value;
                FixValue();
                NotifyValueChanged();
                Refresh();
            }
            get
            {
                return _value;
            }
        }
        public event ValueChanged OnValueChanged;
        public int LeftMargin
        {
            set
            {
                _leftMargin = value;
                Refresh();
            }
            get
            {
                return _leftMargin;
            }
        }
        public int RightMargin
        {
            set
            {
                _rightMargin = value;
                Refresh();
            }
            get
            {
                return _rightMargin;
            }
        }
        #endregion


        #region overriden methods

        protected override void OnPaint(PaintEventArgs e)
        {
            if (ParametersValid())
            {
                PaintBackground(e.Graphics);
                PaintTracker(e.Graphics);
            }
            else
            {
                // A magenta fill marks a missing bitmap or an empty range rather than throwing
                // during paint.
                e.Graphics.FillRectangle(Brushes.Magenta, 0, 0, Width, Height);
            }
        }
        protected override void OnResize(EventArgs e)
        {
            Refresh();
            base.OnResize(e);
        }

        /// <summary>
        /// This runs only while the mouse is captured, which in practice means dragging with a
        /// button held down.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (Capture)
            {
                _value = CalculateValue(ToControl(e.X));
                FixValue();
                NotifyValueChanged();
                Refresh();
            }
        }
        #endregion

        #region private methods

        private void FixValue()
        {
            if (_value < _min) _value = _min;
            else if (_value > _max) _value = _max;
        }

        private void NotifyValueChanged()
        {
            if (OnValueChanged != null) OnValueChanged(_value);
        }

        private void PaintBackground(Graphics G)
        {
            G.DrawImage(_left, 0, 0);
            G.DrawImage(_right, Width - _right.Width, 0);

            // The center bitmap is tiled between the caps, and the last tile is cropped. For
            // example, with a width of 448, caps of 17 and a center of 14, tiles start at 17, 31
            // and so on, and the tile at 423 is cut to 8 pixels so it ends at 431.
            int x = _left.Width;
            while (x < Width - _right.Width)
            {
                int width = Math.Min(_center.Width, Width - _right.Width - x);
                G.DrawImage(_center, x, 0, new Rectangle(0, 0, width, _center.Height), GraphicsUnit.Pixel);
                x += _center.Width;

            }
        }

        private void PaintTracker(Graphics G)
        {
            int iPosition = CalculateTrackerPosition();

            // The thumb is centered on the computed position, using integer half its width.
            G.DrawImage(_track, iPosition - _track.Width / 2, 0);
        }

        private Bitmap OriginalSizeBitmap(Bitmap SizedBitmap)
        {
            if (SizedBitmap == null) return null;

            // The image is redrawn onto a fresh 24-bit bitmap after setting the source resolution
            // to match, so the copy keeps its pixel size regardless of the source DPI. This also
            // changes the resolution of the bitmap the caller passed in.
            Bitmap newBitmap = new Bitmap(SizedBitmap.Width, SizedBitmap.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            Graphics graph = Graphics.FromImage(newBitmap);

            SizedBitmap.SetResolution(graph.DpiX, graph.DpiY);

            graph.DrawImage(SizedBitmap, 0, 0);

            return newBitmap;
        }

        private bool ParametersValid()
        {
            if (_left == null || _right == null || _center == null || _track == null)
                return false;
            if (_min == _max)
                return false;
            return true;
        }

        private int CalculateTrackerPosition()
        {

        // The long multiplication keeps the product from overflowing int. For example, with min 0,
        // max 100, value 20, width 448 and no margins, the result is 20*448/100 = 89.
        return (int)(((LeftMargin) + ((long)(_value - _min) * (long)(this.Width - LeftMargin-RightMargin) / 
                  (_max - _min))));
        }

        private int CalculateValue(int X)
        {
            // This is the inverse of CalculateTrackerPosition, followed by rounding to the nearest
            // multiple of Step counted from min. For example, with X 100, width 448, no margins,
            // min 10, max 110 and step 5, the mapping gives 22+10 = 32. Subtracting (10-2) gives
            // 24, dividing and multiplying by 5 gives 20, and adding 10 gives 30.
            int iValue = (int)(((long)(X-LeftMargin) * (long)(_max - _min) / (this.Width-LeftMargin-RightMargin) + _min));
            iValue -= ((_min - _step / 2));
            iValue /= _step;
            iValue *= _step;
            iValue += _min;

            return iValue;
        }

        private int ToControl(int X)
        {
            // The mouse X is returned unchanged, since mouse events already arrive in control
            // coordinates.
            return X - 0;
        }
        #endregion


        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The picture boxes are never shown. They only carry the default images loaded from the
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BelveTro.UI.TrackerControl.Tracker));
            this.picLeft = new System.Windows.Forms.PictureBox();
            this.picCenter = new System.Windows.Forms.PictureBox();
            this.picRight = new System.Windows.Forms.PictureBox();
            this.picTracker = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // picLeft
            // 
            this.picLeft.Image = ((System.Drawing.Image)(resources.GetObject("picLeft.Image")));
            this.picLeft.Location = new System.Drawing.Point(0, 0);
            this.picLeft.Name = "picLeft";
            this.picLeft.Size = new System.Drawing.Size(17, 20);
            this.picLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLeft.TabIndex = 0;
            this.picLeft.TabStop = false;
            this.picLeft.Visible = false;
            // 
            // picCenter
            // 
            this.picCenter.Image = ((System.Drawing.Image)(resources.GetObject("picCenter.Image")));
            this.picCenter.Location = new System.Drawing.Point(20, 0);
            this.picCenter.Name = "picCenter";
            this.picCenter.Size = new System.Drawing.Size(14, 20);
            this.picCenter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picCenter.TabIndex = 1;
            this.picCenter.TabStop = false;
            this.picCenter.Visible = false;
            // 
            // picRight
            // 
            this.picRight.Image = ((System.Drawing.Image)(resources.GetObject("picRight.Image")));
            this.picRight.Location = new System.Drawing.Point(44, 0);
            this.picRight.Name = "picRight";
            this.picRight.Size = new System.Drawing.Size(17, 20);
            this.picRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picRight.TabIndex = 2;
            this.picRight.TabStop = false;
            this.picRight.Visible = false;
            // 
            // picTracker
            // 
            this.picTracker.Image = ((System.Drawing.Image)(resources.GetObject("picTracker.Image")));
            this.picTracker.Location = new System.Drawing.Point(36, 0);
            this.picTracker.Name = "picTracker";
            this.picTracker.Size = new System.Drawing.Size(6, 20);
            this.picTracker.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picTracker.TabIndex = 3;
            this.picTracker.TabStop = false;
            this.picTracker.Visible = false;
            // 
            // Tracker
            // 
            this.Controls.Add(this.picTracker);
            this.Controls.Add(this.picRight);
            this.Controls.Add(this.picCenter);
            this.Controls.Add(this.picLeft);
            this.Name = "Tracker";
            this.Size = new System.Drawing.Size(448, 20);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
