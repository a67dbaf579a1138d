using System.Data;
using System.Windows.Forms;

namespace BelveTro.Common
{
    #region IController

    /// <summary>
    /// This interface defines all functionalities that controller must support
    /// </summary>
    public interface IController
    {
        /// <summary>
        /// Browse for given dataset
        /// </summary>
        bool Choose(ref int ObjectID, DataSet Data);

        /// <summary>
        /// Open dialog in add mode
        /// </summary>
        bool Add(out int ObjectID, DataSet Data);

        /// <summary>
        /// Open dialog in edit mode
        /// </summary>
        bool Edit(int ObjectID, DataSet Data);

        /// <summary>
        /// Delete an object
        /// </summary>
        bool Delete(int ObjectID, DataSet Data);

        /// <summary>
        /// Open dialog in add mode
        /// </summary>
        bool Add(out int ObjectID);

        /// <summary>
        /// Open dialog in edit mode
        /// </summary>
        bool Edit(int ObjectID);

        /// <summary>
        /// Delete an object
        /// </summary>
        bool Delete(int ObjectID);

        /// <summary>
        /// Returns the controller browse name
        /// </summary>
        string BrowseName
        {
            get;
        }

        /// <summary>
        /// Grid layout information
        /// </summary>
        UI.IAsyncGridLayout GridLayout
        {
            get;
        }

        /// <summary>
        /// Format the grid
        /// </summary>
        void FormatGrid(UI.AsyncDbGrid Grid);

        /// <summary>
        /// Host
        /// </summary>
        IHost Host
        {
            get;
            set;
        }
    }

    #endregion

    #region IHost

    /// <summary>
    /// This interface defines all functionalities of a host that controller requires 
    /// </summary>
    public interface IHost
    {
        /// <summary>
        /// Main form
        /// </summary>
        Form Form
        {
            get;
        }

        /// <summary>
        /// Selected object
        /// </summary>
        int SelectedObjectID
        {
            // ID of the row currently selected in the host's browser.
            get;
        }

        /// <summary>
        /// Refresh the browser
        /// </summary>
        void RefreshBrowser();
    }

    #endregion
}
