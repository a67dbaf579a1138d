/*
 * Keeps the category list box and the five category color controls in step. Selecting a category
 * sends its text, or an empty string when nothing is selected, to every color control. A color
 * control reporting an added or removed category updates the list. OK gathers the color
 * categories.
 */
namespace BelveTro.ControlPanel
{
	using System;
	using System.Windows.Forms;
	using Infragistics.Win.UltraWinTabControl;

	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Event Handlers

		private void lstKategorije_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string selectedKategorija = "";
			if (lstKategorije.SelectedItem != null)
			{
				selectedKategorija = lstKategorije.SelectedItem.ToString();
			}
			categoryColor0.Item = selectedKategorija;
			categoryColor1.Item = selectedKategorija;
			categoryColor2.Item = selectedKategorija;
			categoryColor3.Item = selectedKategorija;
			categoryColor4.Item = selectedKategorija;
		}
	
		private void categoryColor_OnItemsChanged(string item, BelveTro.UI.CategoryColor.Action action)
		{
			// Any action other than CategoryRemoved is treated as an addition.
			if (action == BelveTro.UI.CategoryColor.Action.CategoryRemoved)
			{
				lstKategorije.Items.Remove(item);
			}
			else
			{
				lstKategorije.Items.Add(item);
			}
		}

		#endregion


	
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			GetColorCategories();
		}
	}
}
