using System.Data.OleDb;

namespace BelveTro.UI.LibrarySearchForm.AsyncPainters
{
	/// <summary>
	/// Fills in, one grid row at a time, what the search query does not give. The search form
	/// asks for the next row (FindNextToScan, starting with the rows in view), then has it
	/// filled (ScanItem(ItemtoScan)), on each timer tick until no row is left.
	/// </summary>
	public interface IAsyncPainter
	{
		OleDbConnection Database
		{
			get;
			set;
		}

		/// <summary>
		/// Starts again with every row unfilled.
		/// </summary>
		void Initialize();

		/// <summary>
		/// Finds a row still to fill, from the first row in view on, and keeps it in ItemtoScan;
		/// false when every row is filled.
		/// </summary>
		bool FindNextToScan();

		int ItemtoScan
		{
			get;
		}

		/// <summary>
		/// Fills the row at this grid position.
		/// </summary>
		void ScanItem(int row);
	}
}
