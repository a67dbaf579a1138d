/*
 * Declares a single parameterless callback, SelectedIndexChanged, for implementers to provide.
 */
namespace ALTALOR
{
	public interface ctlListOwner
	{
		void SelectedIndexChanged();

	}
}
