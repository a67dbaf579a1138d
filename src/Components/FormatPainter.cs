/*
 * Acts as a Windows Forms extender provider that adds a FormatType property to controls and
 * applies the matching formatter when that property is set. Both constructors reload the built-in
 * formatters into the shared FormatManager registry, so creating a painter resets that registry.
 * The chosen type for each control is kept in a hashtable keyed by the control. The theme comes
 * from a lazily created static Settings object. In design mode a new value is only validated and
 * stored; at run time the matching formatter is also run, but only when the value actually
 * changes.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using FormatterInterfaces;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win;

namespace Components
{
    /// <summary>
    /// The designer pairs this property with GetFormatType and SetFormatType by name.
    /// </summary>
    [ProvideProperty("FormatType", typeof(Control))]
    public class FormatPainter : System.ComponentModel.Component, IExtenderProvider
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Maps each control to its format type string; a control with no type set has no entry.
        /// </summary>
        private System.Collections.Hashtable _formatTypes = new System.Collections.Hashtable();

        /// <summary>
        /// This field is static, so every painter shares the same settings and theme.
        /// </summary>
        private static Components.Settings _formatSettings = null;

        public FormatPainter(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();

            FormatManager.Registry.LoadFixedModules();
        }

        public FormatPainter()
        {
            InitializeComponent();
            FormatManager.Registry.LoadFixedModules();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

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

        public bool CanExtend(object extendee)
        {
            // Theme is not considered here, so a control is offered the property if a formatter
            // exists for its type under any theme.
            ArrayList foundFormatters = FormatManager.Registry.GetSupportedFormatTypes(extendee.GetType());

            if (foundFormatters.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        [Category("Format painter"), Description("Tip kontrole za formatiranje.")]
        public string GetFormatType(object ControlToFormat)
        {
            // Returns null for controls that were never set or were cleared.
            if (_formatTypes.Contains(ControlToFormat))
            {
                return _formatTypes[ControlToFormat].ToString();
            }
            return null;
        }

        public static Settings FormatSettings
        {
            get
            {
                if (_formatSettings == null)
                {
                    _formatSettings = new Settings();
                }

                return _formatSettings;
            }
        }

        public void SetFormatType(object ControlToFormat, string FormatType)
        {
            // Passing null only forgets the entry; formatting already applied to the control stays
            // in place.
            if (FormatType == null)
            {
                _formatTypes.Remove(ControlToFormat);
                return;
            }

            if (base.DesignMode)
            {
                // Using design mode, format types are limited only to those
                // of the control. This does not prevent the format from being 
                // changed at run-time.

                ArrayList allowedFormatTypes = FormatManager.Registry.GetSupportedFormatTypes(ControlToFormat.GetType());

                // Theme is ignored here as well, so a format type registered only under another
                // theme still passes validation.
                if (allowedFormatTypes.Contains(FormatType))
                {
                    _formatTypes[ControlToFormat] = FormatType;
                    return;
                }
                else
                {
                    string messageText;

                    // The message lists every allowed type, one per line, or states that the
                    // control supports none.
                    if (allowedFormatTypes.Count > 0)
                    {
                        messageText = "Format nije jedan od mogucih za taj tip kontrole.\r\n\r\n";
                        messageText += "Podrzani tipovi su:\r\n";

                        string[] aamflArray = new string[allowedFormatTypes.Count];
                        allowedFormatTypes.CopyTo(aamflArray);
                        messageText += string.Join("\r\n", aamflArray);
                        messageText += "\r\n";
                    }
                    else
                    {
                        messageText = "Kontrola ne podrzava nijedan format pod trenutno odredjenom temom.";
                    }

                    throw new ArgumentOutOfRangeException("FormatType", messageText);
                }
            }
            else
            {
                IControlFormatter formatter;

                // The formatter is looked up before the change check, using the theme from
                // FormatSettings.
                formatter = FormatManager.Registry.FindFormatter(ControlToFormat.GetType(), FormatType, FormatSettings.ThemeName);

                // Setting the same value again does nothing. For example, setting DirectoryPicker
                // twice calls FormatControl once. The new value is stored before formatting, so it
                // stays recorded even if FormatControl throws.
                if ((string)_formatTypes[ControlToFormat] != FormatType)
                {
                    _formatTypes[ControlToFormat] = FormatType;
                    formatter.FormatControl(ControlToFormat, FormatSettings.ThemeName, FormatType);
                }
            }
        }
    }
}
