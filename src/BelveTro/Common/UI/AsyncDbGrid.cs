/*
 * Declares what a browse grid's layout must supply: the query text, an UltraGridLayout, and names
 * for the ID, sort and usage-count columns. It also has an internal record for a column's key,
 * caption and checked state, and an empty UltraGrid subclass.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using Infragistics.Win.UltraWinGrid;

namespace BelveTro.Common.UI
{
    #region Helper classes

    internal struct ColumnsPicker
    {
        public string Key;
        public string Caption;
        public bool checkState;
    }

    /// <summary>
    /// Prototype of a grid layout
    /// </summary>
    public interface IAsyncGridLayout
    {
        string Query
        {
            get;
        }
        UltraGridLayout GridLayout
        {
            get;
        }
        string IDColumn
        {
            get;
        }
        string SortColumn
        {
            get;
        }
        string SortColumns
        {
            get;
        }
        string UsageCountColumn
        {
            get;
        }
    }

    #endregion

    /// <summary>
    /// The browse grid that an IController formats (IController.FormatGrid).
    /// </summary>
    public class AsyncDbGrid : UltraGrid
    {
    }
}
