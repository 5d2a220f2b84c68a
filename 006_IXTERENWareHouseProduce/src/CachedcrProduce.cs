/*
 * Wraps the crProduce report so cached-report machinery can create it on demand. CreateReport
 * builds a fresh crProduce and passes it this component's Site. The properties fix caching on,
 * database logon sharing off and the timeout at CachedReportConstants.DEFAULT_TIMEOUT, and their
 * setters ignore any assignment.
 */
namespace IXTEREN.WareHouse.Produce
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    
    
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedcrProduce : Component, ICachedReport
    {
        
        public CachedcrProduce()
        {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // Assignments are ignored, so IsCacheable always reads true.
            set
            {
                // do nothing
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                // do nothing
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // do nothing as its read only
            }
        }
        
        public virtual ReportDocument CreateReport()
        {
            crProduce report = new crProduce();
            // Passing on this component's Site puts the new report in the same container as its
            // wrapper.
            report.Site = this.Site;
            return report;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // A null key means no customized key is supplied for this request.
            string key = null;
            return key;
        }
    }
}
