/*
 * Declares on a formatter class which theme, format type and control type that class handles.
 * AllowMultiple lets one class declare several combinations, and FormatManager turns each one into
 * a separate registry entry with its own formatter instance.
 */
using System;

namespace FormatterInterfaces
{
    /// <summary>
    /// Definise atribut koji specificira na kojim temama, i za koje kontrole, i za koje formate
    /// klasa implementira IControlFormatter interfejs.
    /// </summary>

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class FormatterPluginAttribute : System.Attribute
    {
        private readonly string _supportedTheme;

        private readonly string _formatType;

        /// <summary>
        /// FormatManager matches this type and its subclasses, except in GetFormatterForControl,
        /// which matches subclasses only.
        /// </summary>
        private readonly Type _supportedControl;

        public string SupportedTheme
        {
            get
            {
                return this._supportedTheme;
            }
        }

        public string FormatType
        {
            get
            {
                return _formatType;
            }
        }

        public Type SupportedControl
        {
            get
            {
                return this._supportedControl;
            }
        }

        /// <summary>
        /// The values are fixed at construction. Lookups compare them with ==, which is
        /// case-sensitive, so the spelling must match the theme and format names callers pass.
        /// </summary>
        public FormatterPluginAttribute(string SupportedTheme, string FormatType, Type SupportedControl)
        {
            this._supportedTheme = SupportedTheme;
            this._formatType = FormatType;
            this._supportedControl = SupportedControl;
        }
    }
}
