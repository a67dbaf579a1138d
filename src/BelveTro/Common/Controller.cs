/*
 * Turns a controller's methods marked with ControllerCommandAttribute into command entries that
 * can be run later. GetCommands reflects over the public methods of the controller's runtime type
 * and reads the caption and category from the first matching attribute. It binds each entry to
 * that controller instance and method through SetCommand, which must happen before Activate is
 * called. Activate then calls the method by reflection with no arguments.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;

namespace BelveTro.Common
{
    #region Controller command attribute

    /// <summary>
    /// Command attribute for Controller commands
    /// </summary>
    public class ControllerCommandAttribute : Attribute
    {
        private string _caption;
        private string _category;

        /// <summary>
        /// Caption and category are fixed here; the class offers no setters, so they cannot change
        /// after the attribute is built.
        /// </summary>
        public ControllerCommandAttribute(string Caption, string Category)
            : base()
        {
            _caption = Caption;
            _category = Category;
        }

        public string Caption
        {
            get { return _caption; }
        }

        public string Category
        {
            get { return _category; }
        }
    }

    #endregion

    #region Controller Command info

    public class ControllerCommandInfo
    {
        public string Caption;
        public string Category;
        private IController _controller;
        private MethodInfo _method;

        /// <summary>
        /// Activate the command
        /// </summary>
        public void Activate()
        {
            // An empty argument array is passed, so a marked method must take no parameters.
            // Otherwise reflection throws a parameter count exception when the command is
            // activated.
            _method.Invoke(_controller, new object[0]);
        }

        /// <summary>
        /// Binds the instance that Activate will call the method on; until this is called, Activate
        /// has no method to invoke.
        /// </summary>
        public void SetCommand(IController Controller, MethodInfo Method)
        {
            _controller = Controller;
            _method = Method;
        }
    }

    #endregion

    #region Controller base

    public class ControllerBase
    {
        public static ControllerCommandInfo[] GetCommands(IController Controller)
        {
            Type cType = Controller.GetType();
            ArrayList commands = new ArrayList();
            object[] attrs;
            ControllerCommandInfo cmdInfo;
            ControllerCommandAttribute attr;

            // GetMethods() with no binding flags returns public instance and static methods,
            // including inherited ones. Private marked methods are never found.
            foreach (MethodInfo method in cType.GetMethods())
            {
                // Is a controller command?
                attrs = method.GetCustomAttributes(typeof(ControllerCommandAttribute), false);
                // The lookup passes inherit false, so an override only counts if the attribute is
                // declared on the override itself. Only the first attribute instance found is
                // read.
                if (attrs.Length > 0)
                {
                    // Found it!
                    cmdInfo = new ControllerCommandInfo();
                    attr = attrs[0] as ControllerCommandAttribute;
                    cmdInfo.Caption = attr.Caption;
                    cmdInfo.Category = attr.Category;
                    cmdInfo.SetCommand(Controller, method);
                    commands.Add(cmdInfo);
                }
            }
            // Copies into a typed array sized to the matches, so a controller with no marked
            // methods yields an empty array, not null.
            ControllerCommandInfo[] res = new ControllerCommandInfo[commands.Count];
            commands.CopyTo(res);
            return res;
        }
    }

    #endregion
}
