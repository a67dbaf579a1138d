// Stand-in for the report cache contract of Crystal Reports for .NET (CrystalDecisions.ReportSource), written
// from its callers: the Cached* components implement ICachedReport (IsCacheable, ShareDBLogonInfo, CacheTimeOut,
// CreateReport, GetCustomizedCacheKey) and return CachedReportConstants.DEFAULT_TIMEOUT as their time-out.
// Nothing here keeps a cache; the time-out is only handed back.
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.ReportSource
{
	public interface ICachedReport
	{
		bool IsCacheable { get; set; }

		bool ShareDBLogonInfo { get; set; }

		TimeSpan CacheTimeOut { get; set; }

		ReportDocument CreateReport();

		string GetCustomizedCacheKey(RequestContext request);
	}

	public class CachedReportConstants
	{
		public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromMinutes(10);

		private CachedReportConstants()
		{
		}
	}
}
