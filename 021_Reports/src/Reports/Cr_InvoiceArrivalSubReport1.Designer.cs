namespace Reports {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Summary description for crInvoiceArrivalSubReport1.
    /// </summary>
    public class crInvoiceArrivalSubReport1 : ReportClass
    {
        public crInvoiceArrivalSubReport1() {}
        
        public override string ResourceName {
            get {
                return "crInvoiceArrivalSubReport1.rpt";
            }
            set {
                // do nothing
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 {
            get {
                return ((Section)(this.ReportDefinition.Sections[0]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get {
                return ((Section)(this.ReportDefinition.Sections[1]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section3 {
            get {
                return ((Section)(this.ReportDefinition.Sections[2]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section4 {
            get {
                return ((Section)(this.ReportDefinition.Sections[3]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5 {
            get {
                return ((Section)(this.ReportDefinition.Sections[4]));
            }
        }
    }
    
    
    /// <summary>
    /// Summary description for CachedcrInvoiceArrivalSubReport1.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedcrInvoiceArrivalSubReport1 : Component, ICachedReport
    {
        public CachedcrInvoiceArrivalSubReport1() {}
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
                // do nothing
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                // do nothing
            }
        }

        public virtual ReportDocument CreateReport() {
        
        			crInvoiceArrivalSubReport1 rpt = new crInvoiceArrivalSubReport1();
        			rpt.Site = this.Site;
        			return rpt;
                
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
