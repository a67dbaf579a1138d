using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;

using BelveTro.Common;

namespace BelveTro.UI
{
	public class PlayListCtrl : ListBox
	{
		#region Member definitions
		private System.ComponentModel.Container components = null;

		private Bitmap _rbr;
		private Bitmap _spacer;
		private Bitmap _trajanje;

		// akumulira prethodne stavke da se izbjegne flickering
		private Hashtable _oldItems;
		#endregion

		#region Constructors
		public PlayListCtrl() : base()
		{
			InitializeComponent();
			_rbr = LoadWithOriginalSize("list-rbr.bmp");
			_rbr.MakeTransparent(System.Drawing.Color.Fuchsia);
			_spacer = LoadWithOriginalSize("list-spacer.bmp");
			_spacer.MakeTransparent(System.Drawing.Color.Fuchsia);
			_trajanje = LoadWithOriginalSize("list-trajanje.bmp");
			_trajanje.MakeTransparent(System.Drawing.Color.Fuchsia);
			// OwnerDrawFixed makes the ListBox call OnDrawItem for every row and use one height
			// for all rows, taken from ItemHeight.
			this.DrawMode = DrawMode.OwnerDrawFixed;
			_oldItems = new Hashtable();
		}

		/// <summary>
		/// Setting the source resolution to the target's DPI makes DrawImage copy pixel for pixel
		/// instead of scaling by the file's stored DPI. The result is 24bpp with no alpha, so the
		/// caller applies Fuchsia transparency afterwards.
		/// </summary>
		private Bitmap LoadWithOriginalSize(string name)
		{
			// load image to get its dimension in pixels
			Bitmap image = new Bitmap(typeof(PlayListCtrl), name);
			Bitmap result = new Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			Graphics g2 = Graphics.FromImage(result);
			image.SetResolution(g2.DpiX, g2.DpiY);
			g2.DrawImage(image, 0, 0);

			return result;
		}

		#endregion

		#region Dispose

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

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Draw item
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// nismo na kraju?
			if (e.Index >= this.Items.Count || e.Index < 0)
			{
				return;
			}

			PlayListPlayItem item = (PlayListPlayItem)this.Items[e.Index];

			// draw background
			if ((e.State & DrawItemState.Selected) != 0)
			{
				// selected item
				e.DrawBackground();
			}
			else
			{
				// regular item
				e.Graphics.FillRectangle(
					new SolidBrush(item.ItemColor),
					e.Bounds);
			}

			// draw redni broj (tamni dio)
			e.Graphics.DrawImage(
				this._rbr,
				e.Bounds.Left,
				e.Bounds.Top + 1);

			// draw redni broj
			e.Graphics.DrawString(
				String.Format("{0:d3}",item.Rbr),
				this.Font,
				new SolidBrush(Color.White),
				e.Bounds.Left + 2,
				e.Bounds.Top + 8);

			// draw spacer
			e.Graphics.DrawImage(
				this._spacer,
				e.Bounds.Left + 73,
				e.Bounds.Top + 1);

			// draw start time
			string ofAir = String.Format(
				"{0:d2}:{1:d2}:{2:d2}",
				item.StartTime.Hour,
				item.StartTime.Minute,
				item.StartTime.Second
				);
			e.Graphics.DrawString(
				ofAir,
				this.Font,
				new SolidBrush(Color.Black),
				e.Bounds.Left + 28,
				e.Bounds.Top + 8);

			// draw title
			e.Graphics.DrawString(
				item.Title,
				this.Font,
				new SolidBrush(Color.Black),
				e.Bounds.Left + 80,
				e.Bounds.Top +1);

			// draw performer
			e.Graphics.DrawString(
				item.Performer,
				this.Font,
				new SolidBrush(Color.Black),
				e.Bounds.Left + 80,
				e.Bounds.Top + 15);

			// Items must be PlayListPlayItem. Length is passed as a float to the shared duration
			// formatter.
			string lenStr = Formatter.FormatDuration(item.Length);

			// draw trajanje (svijetlozeleni dio)
			e.Graphics.DrawImage(
				this._trajanje,
				e.Bounds.Right - this._trajanje.Width,
				e.Bounds.Top + 1);

			// draw length
			e.Graphics.DrawString(
				lenStr,
				this.Font,
				new SolidBrush(Color.Black),
				e.Bounds.Right - 5 -  e.Graphics.MeasureString(lenStr, this.Font).Width,
				e.Bounds.Top + 8);

			// draw focus frame
			e.DrawFocusRectangle();
		}

		/// <summary>
		/// All three bitmaps are drawn at Top + 1, so the +2 leaves one pixel above and one below
		/// each row.
		/// </summary>
		public override int ItemHeight
		{
			get
			{
				// visina item-a je postavljena na sliku kako bi se izbjegla distorzija
				return this._rbr.Height + 2;
			}
		}

		#endregion

		#region Resizing and scrolling

		protected override void OnResize(EventArgs e)
		{
			// Rows are laid out from the control's width, so a resize repaints everything.
			base.OnResize (e);
			// just invalidate so that the next paint would handle everything
			this.Invalidate();
		}

		#region Scrolling

		protected int BottomIndex
		{
			get
			{
				// zbog float-ovanja zadnjeg itema, stvarna velicina mozda nije precizna
				return this.TopIndex + (this.Height / this.ItemHeight) - 1;
			}
		}

		public void EnsureVisible(int index)
		{
			// if it is above the first visible element, scroll to it
			if (index < this.TopIndex)
			{
				this.TopIndex = index;
			}

			// if it is below the last visible element, scroll to it
			if (index > this.BottomIndex)
			{
				// position ourself to see last item at bottom position
				int position = this.TopIndex + (index - this.BottomIndex);

				// this new top item cannot be above the first element
				if (position < 0)
					position = 0;

				this.TopIndex = position;
			}
		}
		#endregion

		/// <summary>
		/// A snapshot of a play item together with the draw state and bounds it was painted with.
		/// </summary>
		class SavedItem : PlayListPlayItem
		{
			public SavedItem(PlayListPlayItem playItem)
			{
				this.PjesmaID = playItem.PjesmaID;
				this.BlokID = playItem.BlokID;
				this.Rbr = playItem.Rbr;
				this.StartTime = playItem.StartTime;
				this.Title = playItem.Title;
				this.Performer = playItem.Performer;
				this.Length = playItem.Length;
				this.ItemColor = playItem.ItemColor;
				this.StavkaSinopsisaID = playItem.StavkaSinopsisaID;
			}

			public DrawItemState state;
			public Rectangle rectangle;

			/// <summary>
			/// Two snapshots are equal only when every copied field, the draw state and the
			/// rectangle all match.
			/// </summary>
			public override bool Equals(Object obj)
			{
				if(obj == null)
				{
					return false;
				}

				return this.PjesmaID == ((SavedItem)obj).PjesmaID &&
					this.BlokID == ((SavedItem)obj).BlokID &&
					this.Rbr == ((SavedItem)obj).Rbr &&
					this.StartTime == ((SavedItem)obj).StartTime &&
					this.Title == ((SavedItem)obj).Title &&
					this.Performer == ((SavedItem)obj).Performer &&
					this.Length == ((SavedItem)obj).Length &&
					this.ItemColor == ((SavedItem)obj).ItemColor &&
					this.StavkaSinopsisaID == ((SavedItem)obj).StavkaSinopsisaID &&
					this.state == ((SavedItem)obj).state &&
					this.rectangle == ((SavedItem)obj).rectangle;
			}
		}
		#endregion

	}

	public class PlayListPlayItem
	{
		public int PjesmaID;
		public int BlokID;
		public int Rbr;
		public DateTime StartTime;
		public string Title;
		public string Performer;
		public float Length;
		public Color ItemColor;
		public int StavkaSinopsisaID;
	}
}
