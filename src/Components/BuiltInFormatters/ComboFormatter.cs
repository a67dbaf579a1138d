/*
 * Styles drop-down combos for the ControlPanel theme as a list-only picker. The white appearance
 * from Utils is reused for the editor area, the grid layout and the cells, with cell and row
 * borders and row selectors switched off.
 */
using System.Windows.Forms;
using FormatterInterfaces;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Components.BuiltInFormatters
{
    /// <summary>
    /// FormatManager matches this entry for format type SimpleCombo on UltraCombo and types derived
    /// from it.
    /// </summary>
    [FormatterPlugin("ControlPanel", "SimpleCombo", typeof(UltraCombo))]
    public class ComboFormatter : IControlFormatter
    {
        public ComboFormatter()
        {
        }

        /// <summary>
        /// Theme and FormatType are ignored, so any combo passed in is styled the same way.
        /// </summary>
        public void FormatControl(object ControlToFormat, string Theme, string FormatType)
        {
            UltraCombo Combo = ControlToFormat as UltraCombo;

            Combo.Appearance = Utils.WhiteAppearance;

            Combo.DisplayLayout.Appearance = Utils.WhiteAppearance;
            Combo.DisplayLayout.AutoFitColumns = true;
            Combo.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.None;
            Combo.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.None;
            Combo.DisplayLayout.Override.CellAppearance = Utils.WhiteAppearance;
            Combo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            
            // DropDownList limits the value to list items, so the user cannot type free text.
            Combo.DropDownStyle = UltraComboStyle.DropDownList;
            Combo.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
            Combo.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;

        }
    }
}
