/*
 * Holds InitModule arguments; ModuleManager leaves ParentForm null.
 */
using System.Windows.Forms;

namespace Modules
{
	public class ModuleInitParams
	{
		public ModuleInitParams()
		{
		}

		public delegate void OnCompanyChanged(int CompanyID);

		public Form ParentForm;
	}
}
