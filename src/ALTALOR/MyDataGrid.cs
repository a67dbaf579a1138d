using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace ALTALOR
{
	/// <summary>
	/// When F3 / Ins is pressed, suppress event processing.
	/// </summary>
	public class MyDataGrid:System.Windows.Forms.DataGrid
	{
		public MyDataGrid()
		{
		}

		/// <summary>
		/// F3 and Insert skip the grid's dialog-key handling and return false; other keys go to the
		/// base.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			const Keys F3 = Keys.F3;
			const Keys Ins = Keys.Insert;
			switch(keyData)
			{
				case F3:
				case Ins:
					return false;
				default:
					return base.ProcessDialogKey(keyData);
			}
		}


	}
}
