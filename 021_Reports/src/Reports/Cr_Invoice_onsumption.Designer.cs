namespace Reports {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Summary description for crInvoiceTransport.
    /// </summary>
    public class crInvoiceTransport : ReportClass
    {
        public crInvoiceTransport() {}
        
        public override string ResourceName {
            get {
                return "crInvoiceTransport.rpt";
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
        public Section Section8 {
            get {
                return ((Section)(this.ReportDefinition.Sections[1]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section12 {
            get {
                return ((Section)(this.ReportDefinition.Sections[2]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section16 {
            get {
                return ((Section)(this.ReportDefinition.Sections[3]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section2 {
            get {
                return ((Section)(this.ReportDefinition.Sections[4]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get {
                return ((Section)(this.ReportDefinition.Sections[5]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section10 {
            get {
                return ((Section)(this.ReportDefinition.Sections[6]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section6 {
            get {
                return ((Section)(this.ReportDefinition.Sections[7]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section18 {
            get {
                return ((Section)(this.ReportDefinition.Sections[8]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section7 {
            get {
                return ((Section)(this.ReportDefinition.Sections[9]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5 {
            get {
                return ((Section)(this.ReportDefinition.Sections[10]));
            }
        }
    }
    
    
    /// <summary>
    /// Summary description for CachedcrInvoiceTransport.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedcrInvoiceTransport : Component, ICachedReport
    {
        public CachedcrInvoiceTransport() {}
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        
        			crInvoiceTransport rpt = new crInvoiceTransport();
        			rpt.Site = this.Site;
        			return rpt;
                
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
