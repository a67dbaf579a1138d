/*
 * Declares a class with no state, whose parameterless constructor does nothing.
 */
namespace PlayListOpsII
{
	public class PlayListPlaceholder
	{
		public PlayListPlaceholder()
		{
		}
	}
}
