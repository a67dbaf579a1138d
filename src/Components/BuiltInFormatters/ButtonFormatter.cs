/*
 * Styles command buttons for the ControlPanel theme. FormatManager creates an instance from the
 * class attribute, and FormatControl then overwrites the button's appearance, style, font and
 * hover behaviour with fixed values.
 */
using System.Windows.Forms;
using System.Drawing;
using FormatterInterfaces;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Components.BuiltInFormatters
{
    /// <summary>
    /// FormatManager matches this entry for format type CommandButton on UltraButton and types
    /// derived from it.
    /// </summary>
    [FormatterPlugin("ControlPanel", "CommandButton", typeof(UltraButton))]
    public class ButtonFormatter : IControlFormatter
    {
        public ButtonFormatter()
        {
        }

        /// <summary>
        /// Theme and FormatType are not checked, so every control passed in gets the same styling.
        /// </summary>
        public void FormatControl(object ControlToFormat, string Theme, string FormatType)
        {
            UltraButton Button = ControlToFormat as UltraButton;

            // A new Appearance is built on each call, so each formatted button gets its own
            // appearance object.
            Infragistics.Win.Appearance buttonAppearance = new Infragistics.Win.Appearance();

            // These colours, the style and the font match the sample button on the DesignArea
            // form.
            buttonAppearance.BackColor = Color.FromArgb(65, 88, 131);
            buttonAppearance.BackColor2 = Color.FromArgb(65, 88, 100);
            buttonAppearance.BackGradientStyle = GradientStyle.Rectangular;
            buttonAppearance.ForeColor = Color.FromArgb(255, 255, 192);

            Button.Appearance = buttonAppearance;
            // Unlike the sample button on DesignArea, SupportThemes is turned on here.
            Button.SupportThemes = true;
            Button.ButtonStyle = UIElementButtonStyle.VisualStudio2005Button;
            Button.Font = new Font("Myriad Web", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            Button.HotTracking = true;
            Button.ShowFocusRect = false;
        }
    }
}
