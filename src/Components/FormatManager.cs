/*
 * Keeps a process-wide list of control formatters and answers which one applies to a control type,
 * theme and format type. Formatters are registered either from a fixed set of built-in classes or
 * by scanning the DLLs in the current directory for types that have a public parameterless
 * constructor and implement IControlFormatter. Each FormatterPluginAttribute on a class becomes
 * one entry holding its own formatter instance. The lookups walk the list in registration order
 * and return the first match. A Load method must run before any query, because the list stays null
 * until then.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;
using Components.BuiltInFormatters;
using FormatterInterfaces;
using Infragistics.Win.UltraWinGrid;

namespace Components
{
    public class FormatManager
    {
        /// <summary>
        /// This list is null until a Load method runs, and each Load call replaces it rather than
        /// appending to it.
        /// </summary>
        private System.Collections.ArrayList _formatters;

        private static FormatManager _registry = null;

        public FormatManager() { }

        /// <summary>
        /// Creates the shared instance lazily on first access. The public constructor still allows
        /// separate instances with their own lists.
        /// </summary>
        public static FormatManager Registry
        {
            get
            {
                if (_registry == null)
                {
                    _registry = new FormatManager();
                }

                return _registry;
            }
        }

        public void LoadFixedModules()
        {
            // Creating a new list also drops any formatters loaded earlier by LoadModules.
            _formatters = new ArrayList();

            this.AddFormatter(typeof(Components.BuiltInFormatters.TextFormatter));
            this.AddFormatter(typeof(Components.BuiltInFormatters.ComboFormatter));
            this.AddFormatter(typeof(Components.BuiltInFormatters.ButtonFormatter));
            this.AddFormatter(typeof(Components.BuiltInFormatters.TrackerFormatter));
        }

        public void LoadModules()
        {
            _formatters = new ArrayList();

            // The relative path resolves against the process's current working directory.
            DirectoryInfo CurrentDirectory = new DirectoryInfo(".\\");
            FileInfo[] GotFiles = CurrentDirectory.GetFiles("*.dll");

            foreach (FileInfo File in GotFiles)
            {
                Type[] FormatterPlugins;

                FormatterPlugins = this.GetTypesFromAssembly(File.FullName, typeof(IControlFormatter));

                foreach (Type PluginType in FormatterPlugins)
                {
                    this.AddFormatter(PluginType);
                }
            }
        }

        private void AddFormatter(Type FormatterType)
        {
            // With inherit set to false, attributes on base classes are ignored, and a type
            // without attributes adds nothing.
            object[] Attributes = FormatterType.GetCustomAttributes(typeof(FormatterPluginAttribute), false);

            // For example, TextFormatter carries two attributes, so it yields two entries and two
            // separate instances.
            foreach (FormatterPluginAttribute SupportInfo in Attributes)
            {
                // This needs a public parameterless constructor. The plugin scan filters for one
                // before types reach this point.
                IControlFormatter FormatterObject = FormatterType.GetConstructor(new Type[0]).Invoke(new object[0]) as IControlFormatter;
                LoadedFormatter Module = new LoadedFormatter();

                Module.Formatter = FormatterObject;
                Module.Theme = SupportInfo.SupportedTheme;
                Module.FormatType = SupportInfo.FormatType;
                Module.SupportedControl = SupportInfo.SupportedControl;

                _formatters.Add(Module);
            }
        }

        private Type[] GetTypesFromAssembly(string AssemblyFile, Type TypeToGet)
        {
            Assembly LoadedDll;
            ArrayList TempArray;
            Type[] ParameterArray;

            TempArray = new ArrayList();
            try
            {
                LoadedDll = Assembly.LoadFile(AssemblyFile);
            }
            catch (BadImageFormatException)
            {
                // Files that are not .NET assemblies raise BadImageFormatException and contribute
                // no types. Other load errors are not caught here.
                return new Type[0];
            }

            Type[] AllTypes;
            try
            {
                AllTypes = LoadedDll.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // If some types fail to load, the ones that did load are still used. The failed
                // slots are null and are skipped below.
                AllTypes = e.Types;
            }

            foreach (Type T in AllTypes)
            {
                if (T != null && T.GetConstructor(new Type[0]) != null)
                {
                    // The interface is matched by its full name rather than by type identity.
                    if (T.GetInterface(TypeToGet.FullName) != null)
                    {
                        TempArray.Add(T);
                    }
                }
            }

            ParameterArray = new Type[TempArray.Count];
            TempArray.CopyTo(ParameterArray);

            return ParameterArray;
        }

        public IControlFormatter GetFormatterForControl(Type ControlToFormat, string Theme, string FormatType)
        {
            foreach (LoadedFormatter Formatter in _formatters)
            {
                // Only strict subclasses match here. With UltraButton registered, a control whose
                // type is exactly UltraButton is not found, unlike in FindFormatter.
                if (ControlToFormat.IsSubclassOf(Formatter.SupportedControl) && Theme == Formatter.Theme && FormatType == Formatter.FormatType)
                {
                    return Formatter.Formatter;
                }
            }

            return null;
        }

        /// <summary>
        /// Lists each distinct theme name in registration order. With only the built-in set loaded,
        /// this is just ControlPanel.
        /// </summary>
        public ArrayList SupportedThemes
        {
            get
            {
                ArrayList themeArray = new ArrayList();

                foreach (LoadedFormatter Formatter in _formatters)
                {
                    if (!themeArray.Contains(Formatter.Theme))
                    {
                        themeArray.Add(Formatter.Theme);
                    }
                }

                return themeArray;
            }
        }

        /// <summary>
        /// Note the argument order: FormatType comes before Theme, the reverse of
        /// GetFormatterForControl. Returns the first match, or null if none matches.
        /// </summary>
        public IControlFormatter FindFormatter(Type ControlToFormat, string FormatType, string Theme)
        {
            foreach (LoadedFormatter Formatter in _formatters)
            {
                if (Formatter.FormatType == FormatType && Formatter.Theme == Theme && CanFormatControl(ControlToFormat, Formatter.SupportedControl))
                {
                    return Formatter.Formatter;
                }
            }

            return null;
        }

        /// <summary>
        /// Theme is ignored, and a format type is added once per matching entry, so duplicates are
        /// possible. For an UltraTextEditor the result holds DirectoryPicker and FilePicker.
        /// </summary>
        public ArrayList GetSupportedFormatTypes(Type ControlToFormat)
        {
            ArrayList FormatTypes = new ArrayList();

            foreach (LoadedFormatter Formatter in _formatters)
            {
                if (CanFormatControl(ControlToFormat, Formatter.SupportedControl))
                {
                    FormatTypes.Add(Formatter.FormatType);
                }
            }

            return FormatTypes;
        }

        /// <summary>
        /// Returns true for the registered type itself or any type derived from it.
        /// </summary>
        private static bool CanFormatControl(Type ControlToFormat, Type supportedControl)
        {
            return ControlToFormat.IsSubclassOf(supportedControl) || ControlToFormat == supportedControl;
        }

        /// <summary>
        /// Holds one registration per attribute; AddFormatter fills in all four fields.
        /// </summary>
        private class LoadedFormatter
        {
            public IControlFormatter Formatter;
            public string Theme;
            public string FormatType;
            public Type SupportedControl;
        }
    }
}
