/*
 * Plain data record for one playable item: descriptive tags, a duration, the kind of source in
 * ItemType, an ID and a path. The AutoDual attribute exposes the class to COM with a dual
 * interface.
 */
namespace BelveTro.Common
{
	/// <summary>
	/// Provides basic PlayItem information.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class PlayItem
	{
		public string Title;
		public string Performer;
		public string Album;
		public string Category;
		public int Year;
		public float Duration;
	
		public PlayItem()
		{
		}

        public enum PlayItemType
        {
            empty = 0,
            ID3 = 1,
            File = 2,
            Database = 3,
            IME = 4,
            IMEXML = 5,
        }

        public PlayItemType ItemType;
		public int PlayItemID;

        public string PathName;

	}
}
