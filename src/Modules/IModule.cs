/*
 * Contract for a pluggable module. It supplies a name, an optional main form factory, set-up from
 * init parameters, a popup menu, a controller, and large and small command images.
 */
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;

namespace Modules
{
    public interface IModule
    {
        Form CreateMainForm();

        string ModuleName { get; }

        /// <summary>
        /// Init a module with another module pass token
        /// </summary>
        bool InitModule(ModuleInitParams InitParams);

        bool HasMainForm { get; }

        PopupMenuTool MainMenu { get; }

        ModuleController Controller { get; }

        Image CommandImage { get; }

        Image CommandImageSmall { get; }
    }
}
