/*
 * Supplies a cacheable factory for one report type: CreateReport builds a new instance on each
 * call, while the cache properties report fixed values.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace ALTALOR
{
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedIzradaSinopsisaPoVremenu : System.ComponentModel.Component, ICachedReport
	{
		public CachedIzradaSinopsisaPoVremenu()
		{}

		public virtual bool IsCacheable
		{
			get { return true;}
			set { return;}
		}

		public virtual bool ShareDBLogonInfo
		{
			// Database logon info is reported as not shared, and assignments are ignored.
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
			// Each call returns a separate report object; nothing is kept between calls.
			IzradaSinopsisaPoVremenu rpt = new IzradaSinopsisaPoVremenu();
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
