/*
 * Exposes one report type through ICachedReport so a report cache can create fresh copies of it;
 * the properties return constant cache settings and ignore anything assigned.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace ALTALOR
{
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedIzradaSinopsisaPoTjednima : System.ComponentModel.Component, ICachedReport
	{
		public CachedIzradaSinopsisaPoTjednima()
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
			// The timeout comes from the shared CachedReportConstants value, so this class keeps
			// no setting of its own.
			get { return CachedReportConstants.DEFAULT_TIMEOUT;}
			set { return;}
		}

		public virtual ReportDocument CreateReport()
		{
			IzradaSinopsisaPoTjednima rpt = new IzradaSinopsisaPoTjednima();
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// No custom key is built; the method always returns null.
			string key = null;

			return key;
		}

	}
	
}
