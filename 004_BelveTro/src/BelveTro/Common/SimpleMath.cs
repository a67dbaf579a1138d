namespace BelveTro.Common
{
	/// <summary>
	/// Implements useful math functions
	/// </summary>
	public class SimpleMath
	{
		/// <summary>
		/// Holds no members.
		/// </summary>
		public SimpleMath()
		{
		}

	}
}
