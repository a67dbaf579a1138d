using System.Windows.Forms;

namespace BelveTro.Common
{
	/// <summary>
	/// The design-time helper of AsyncGridTemplate (its step 3: "schema fetcherom pokupi shemu i
	/// stavi je u dataset"). The template uses nothing of it but its place on the form, so this is
	/// a plain control.
	/// </summary>
	public class SchemaFetcher : System.Windows.Forms.Control
	{
		public SchemaFetcher()
		{
		}
	}
}
