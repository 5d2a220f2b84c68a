namespace Reports {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Summary description for crMovingRawMaterialByName.
    /// </summary>
    public class crMovingRawMaterialByName : ReportClass
    {
        public crMovingRawMaterialByName() {}
        
        public override string ResourceName {
            get {
                return "crMovingRawMaterialByName.rpt";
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
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section8 {
            get {
                return ((Section)(this.ReportDefinition.Sections[2]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section6 {
            get {
                return ((Section)(this.ReportDefinition.Sections[3]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get {
                return ((Section)(this.ReportDefinition.Sections[4]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section7 {
            get {
                return ((Section)(this.ReportDefinition.Sections[5]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section9 {
            get {
                return ((Section)(this.ReportDefinition.Sections[6]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 {
            get {
                return ((Section)(this.ReportDefinition.Sections[7]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5 {
            get {
                return ((Section)(this.ReportDefinition.Sections[8]));
            }
        }
    }
    
    
    /// <summary>
    /// Summary description for CachedcrMovingRawMaterialByName.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedcrMovingRawMaterialByName : Component, ICachedReport
    {
        public CachedcrMovingRawMaterialByName() {}
        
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
        
        			crMovingRawMaterialByName rpt = new crMovingRawMaterialByName();
        			rpt.Site = this.Site;
        			return rpt;
                
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
