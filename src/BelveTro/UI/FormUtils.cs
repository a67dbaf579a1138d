using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.UI
{
	/// <summary>
	/// Implements utility functions that operate on forms and controls
	/// </summary>
	public class FormUtils
	{
		public FormUtils()
		{
		}

		/// <summary>
		/// Replaces given control by given form.
		/// </summary>
		/// <param name="ToReplace">Control to replace. Must be placed on the parent control (the parent control of the given control will be used).</param>
		/// <param name="ReplaceWith">Form that will be placed to replace given control.</param>
		public static void ReplaceControl(Control ToReplace, Form ReplaceWith)
		{
			//resize and place form into given control's area
			ReplaceWith.TopLevel=false;
			ReplaceWith.FormBorderStyle=FormBorderStyle.None;
			// The form is shown before it is moved into the parent; TopLevel must already be
			// false, or Controls.Add throws.
			ReplaceWith.Show();
			ReplaceWith.Anchor=ToReplace.Anchor;
			ReplaceWith.Dock=ToReplace.Dock;
			ReplaceWith.Font=ToReplace.Font;
			ReplaceWith.Size=ToReplace.Size;
			ReplaceWith.Location=ToReplace.Location;
			// ToReplace must have a parent; the form becomes its sibling at the same position and
			// size.
			ToReplace.Parent.Controls.Add(ReplaceWith);

			//hide replaced form
			ToReplace.Visible=false;
		}
	}
}
