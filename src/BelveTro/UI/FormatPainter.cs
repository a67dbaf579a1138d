/*
 * Restyles every UltraCombo on a form when the form loads. Assigning FormToPaint subscribes to the
 * form's Load event, and the handler walks the form's control tree depth-first, handing each combo
 * to SetStyle.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace BelveTro.UI
{
	/// <summary>
	/// Provides formating style integration to the form
	/// </summary>
	public class FormatPainter : System.ComponentModel.Component
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Form _form=null;


		/// <summary>
		/// This constructor does not call InitializeComponent, so components stays null here;
		/// Dispose checks for that.
		/// </summary>
		public FormatPainter(System.ComponentModel.IContainer container)
		{
			container.Add(this);
		}

		public Form FormToPaint
		{
			get {return _form;}
			// Set this before the form loads, or the handler misses the Load event. Each
			// assignment adds another subscription, and a null value throws.
			set 
			{
				value.Load+=new EventHandler(this.FormatPainter_Load);
				this._form=value;
			}
		}
		public FormatPainter()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			components = new System.ComponentModel.Container();
		}
		#endregion

		private void FormatPainter_Load(object sender, EventArgs e)
		{
			if(sender is Control) PaintRecursively((Control)sender);
		}

		private void PaintRecursively(Control ControlToPaint) 
		{ 
			if (ControlToPaint is Infragistics.Win.UltraWinGrid.UltraCombo) SetStyle((Infragistics.Win.UltraWinGrid.UltraCombo)ControlToPaint);
			foreach (Control c in ControlToPaint.Controls) PaintRecursively(c); 
		}

		/// <summary>
		/// Makes the combo a pick-only drop-down list. Its first band is laid out as a single
		/// borderless row without labels, so the list shows only the display value. The combo needs
		/// at least one band.
		/// </summary>
		public static void SetStyle(Infragistics.Win.UltraWinGrid.UltraCombo Combo)
		{
			Combo.DropDownStyle=UltraComboStyle.DropDownList;
			Combo.DisplayLayout.AutoFitColumns = true;
			Combo.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
			Combo.DisplayLayout.Bands[0].UseRowLayout = true;
			Combo.DisplayLayout.Bands[0].RowLayoutLabelPosition = LabelPosition.None;
			Combo.DisplayLayout.Bands[0].RowLayoutLabelStyle = RowLayoutLabelStyle.WithCellData;
			Combo.DisplayLayout.Bands[0].Override.BorderStyleRow = UIElementBorderStyle.None;
			Combo.DisplayLayout.Bands[0].Override.BorderStyleCell = UIElementBorderStyle.None;
			Combo.DisplayLayout.BorderStyle = UIElementBorderStyle.InsetSoft;

			// Shows only the column whose Key equals DisplayMember, without a sort indicator, and
			// hides every other column.
			foreach(UltraGridColumn col in Combo.DisplayLayout.Bands[0].Columns)
			{
				if(col.Key == Combo.DisplayMember) 
				{
					col.Hidden = false;
					col.SortIndicator = SortIndicator.None;
				}
				else  col.Hidden=true;
			}
		}
	}
}
