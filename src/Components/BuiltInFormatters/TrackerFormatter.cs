/*
 * Styles Tracker controls for the ControlPanel theme by copying the four bitmaps and the left and
 * right margins from tracker1 on the design-area form reached through Utils. Changing that form's
 * tracker therefore changes how every tracker formatted afterwards looks.
 */
using System;
using System.Windows.Forms;
using FormatterInterfaces;
using BelveTro.UI.TrackerControl;

namespace Components.BuiltInFormatters
{
    [FormatterPlugin("ControlPanel", "Tracker", typeof(Tracker))]
    public class TrackerFormatter : IControlFormatter
    {
        public TrackerFormatter()
    {
    }

    public void FormatControl(object ControlToFormat, string Theme, string FormatType)
    {
        // Any other theme throws NotImplementedException. FormatType is not checked.
        if (Theme != "ControlPanel")
        {
                throw new System.NotImplementedException("Ovaj formater ne podrzava tu temu");
        }

        if (ControlToFormat is Tracker)
        {
                Tracker tracker = (Tracker)ControlToFormat;
                // Only appearance is copied; the range, step and current value of the target
                // tracker are left as they are.
                tracker.LeftBitmap = Utils.DesignArea.tracker1.LeftBitmap;
                tracker.RightBitmap = Utils.DesignArea.tracker1.RightBitmap;
                tracker.CenterBitmap = Utils.DesignArea.tracker1.CenterBitmap;
                tracker.TrackerBitmap = Utils.DesignArea.tracker1.TrackerBitmap;
                tracker.LeftMargin = Utils.DesignArea.tracker1.LeftMargin;
                tracker.RightMargin = Utils.DesignArea.tracker1.RightMargin;
        }
        else
        {
            throw new System.NotImplementedException("Pogresan tip kontrole");
        }
    }
}
}
