/*
 * Lazily builds and caches one shared DesignArea, two text appearances and one font, each held in
 * a static field and created on its property's first read. Later reads return that same instance,
 * so a change made through any caller, such as setting a color on BlueAppearance, shows up
 * wherever it is used.
 */
using Infragistics.Win;
using System.Drawing;


namespace Components.BuiltInFormatters
{
    public class Utils
    {
        /// <summary>
        /// Each field stays null until its property is first read, then keeps that instance for the
        /// life of the process.
        /// </summary>
        static Infragistics.Win.Appearance _blueAppearance;
        static Infragistics.Win.Appearance _whiteAppearance;
        static Font _myriad10Font;
        static DesignArea _designArea;

        #region DesignArea
        public static DesignArea DesignArea
        {
            get
            {
                if (_designArea == null)
                {
                    _designArea = new DesignArea();
                }
                return _designArea;
            }
        }
        #endregion

        #region BlueAppearance
        public static Appearance BlueAppearance
        {
            get
            {
                if (_blueAppearance == null)
                {
                    // Built only once, so the colors set here reach every later reader through the
                    // same returned object.
                    _blueAppearance = new Appearance();
                    _blueAppearance.BackColor = System.Drawing.Color.FromArgb(65, 88, 131);
                    _blueAppearance.ForeColor = System.Drawing.Color.White;
                    _blueAppearance.TextHAlign = HAlign.Left;
                }
                return _blueAppearance;
            }
        }
        #endregion

        #region WhiteAppearance
        public static Appearance WhiteAppearance
        {
            get
            {
                if (_whiteAppearance == null)
                {
                    _whiteAppearance = new Appearance();
                    _whiteAppearance.BackColor = System.Drawing.Color.White;
                    _whiteAppearance.ForeColor = System.Drawing.Color.Black;
                    _whiteAppearance.TextHAlign = HAlign.Left;
                }
                return _whiteAppearance;
            }
        }
        #endregion

        #region Myriad10Font
        public static Font Myriad10Font
        {
            get
            {
                if (_myriad10Font == null)
                {
                    // Sized in points, so 10F stays 10 points whatever the screen DPI.
                    _myriad10Font = new Font("Myriad Web", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
                }
                return _myriad10Font;
            }
        }
        #endregion
    }
}
