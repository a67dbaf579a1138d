namespace BelveTro.UI
{
	/// <summary>
	/// One marked song and its place in the marking order (1 = marked first).
	/// </summary>
	public class SongOrderItem
	{
		public int SongID;
		public int OrderNo;

		public SongOrderItem(int songID, int orderNo)
		{
			SongID = songID;
			OrderNo = orderNo;
		}
	}
}
