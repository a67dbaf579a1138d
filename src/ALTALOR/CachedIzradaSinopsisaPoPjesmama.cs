/*
 * Wraps one report type as a designer component that a Crystal Reports cache can ask for new
 * instances; the cache settings are fixed in the getters, and every setter discards its value.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace ALTALOR
{
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedIzradaSinopsisaPoPjesmama : System.ComponentModel.Component, ICachedReport
	{
		public CachedIzradaSinopsisaPoPjesmama()
		{}

		public virtual bool IsCacheable
		{
			get { return true;}
			set { return;}
		}

		public virtual bool ShareDBLogonInfo
		{
			get { return false;}
			set { return;}
		}


		public virtual System.TimeSpan CacheTimeOut
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT;}
			set { return;}
		}

		public virtual ReportDocument CreateReport()
		{
			IzradaSinopsisaPoPjesmama rpt = new IzradaSinopsisaPoPjesmama();
			// Hands the new report this component's Site, so both share the same container.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			string key = null;

			return key;
		}

	}
	
}
