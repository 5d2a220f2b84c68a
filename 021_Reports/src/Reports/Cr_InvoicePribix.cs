/*
 * Wraps the report definition stored as "crInvoiceSubReport1.rpt" in a typed report class and
 * pairs it with a cacheable factory component. The report class fixes the resource name and
 * reaches each report section by its position in the definition. The cached component tells the
 * caching layer the report may be cached, that database logon info is not shared and that the
 * library's default timeout applies, and it builds a fresh report on each request.
 */
namespace Reports {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Summary description for crInvoiceSubReport1.
    /// </summary>
    public class crInvoiceSubReport1 : ReportClass
    {
        public crInvoiceSubReport1() {}
        
        /// <summary>
        /// The getter always names the same embedded definition; the setter ignores any assigned
        /// value, so the name cannot be changed.
        /// </summary>
        public override string ResourceName {
            get {
                return "crInvoiceSubReport1.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Section numbers and positions match here: Section1 through Section5 read positions 0
        /// through 4 of ReportDefinition.Sections. The attributes keep these sections out of the
        /// property grid and out of designer serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section1 {
            get {
                return ((Section)(this.ReportDefinition.Sections[0]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section2 {
            get {
                return ((Section)(this.ReportDefinition.Sections[1]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get {
                return ((Section)(this.ReportDefinition.Sections[2]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 {
            get {
                return ((Section)(this.ReportDefinition.Sections[3]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5 {
            get {
                return ((Section)(this.ReportDefinition.Sections[4]));
            }
        }
    }
    
    
    /// <summary>
    /// Summary description for CachedcrInvoiceSubReport1.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedcrInvoiceSubReport1 : Component, ICachedReport
    {
        public CachedcrInvoiceSubReport1() {}
        
        /// <summary>
        /// Always reports true; the setter discards assignments, so caching cannot be switched off
        /// through this property.
        /// </summary>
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

        /// <summary>
        /// Always false, so each cached report keeps its own database logon info.
        /// </summary>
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

        /// <summary>
        /// Each call builds a new report and hands it this component's Site, placing it in the same
        /// container.
        /// </summary>
        public virtual ReportDocument CreateReport() {
        
        			crInvoiceSubReport1 rpt = new crInvoiceSubReport1();
        			rpt.Site = this.Site;
        			return rpt;
                
        }
        
        /// <summary>
        /// Returning null supplies no request-specific cache key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
