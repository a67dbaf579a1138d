// Stand-in for the shared types of Crystal Reports for .NET (CrystalDecisions.Shared), written from its callers:
// the typed reports return their parameter fields as IParameterField; the Cached* components name ExportOptions
// in their ToolboxBitmap attribute (with "report.bmp", which no one loads here) and take a RequestContext in
// GetCustomizedCacheKey. None of their members is called.
namespace CrystalDecisions.Shared
{
	public interface IParameterField
	{
	}

	public class ExportOptions
	{
		public ExportOptions()
		{
		}
	}

	public class RequestContext
	{
		public RequestContext()
		{
		}
	}
}
