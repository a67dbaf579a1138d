// Stand-in for the Janus Systems GridEX library (Janus.Windows.GridEX): the design-time layout the designer code
// hands the grid, an XML LayoutString (<GridEXLayoutData><RootTable>…<Columns>…). GridEX reads it.
using System;

namespace Janus.Windows.GridEX
{
	public class GridEXLayout
	{
		private string _layoutString = "";

		public string LayoutString
		{
			get { return _layoutString; }
			set { _layoutString = value; }
		}
	}

	/// <summary>The style of the grid's cell editors; a holder of the setting.</summary>
	public class EditorsControlStyle
	{
		private ButtonAppearance _buttonAppearance;

		public ButtonAppearance ButtonAppearance
		{
			get { return _buttonAppearance; }
			set { _buttonAppearance = value; }
		}
	}
}
