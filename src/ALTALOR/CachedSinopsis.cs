/*
 * Registers one report as an ICachedReport component, giving a cache fixed settings and a factory
 * that returns a new report bound to this component's Site.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace ALTALOR
{
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedSinopsis : System.ComponentModel.Component, ICachedReport
	{
		public CachedSinopsis()
		{}

		public virtual bool IsCacheable
		{
			get { return true;}
			// The empty setter makes IsCacheable effectively read-only: it stays true.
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
			Sinopsis rpt = new Sinopsis();
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// Returns null whatever the request holds.
			string key = null;

			return key;
		}

	}
	
}
