/*
 * Binds the listArrivedAvrPriseRep.rpt layout to a typed report class and adds a cacheable
 * component that creates it. The report class exposes the layout's seven sections and four
 * parameter fields by position. The parameters, in order, are startDate, endDate, Enterprise and
 * warehouse, the same names that fGoodsAvrPriceReport supplies. The cached wrapper reports itself
 * as cacheable with the library's default timeout, does not share database logon details and gives
 * no custom cache key.
 */
using System;
using System.ComponentModel;

namespace Storeroom
{
    /// <summary>
    /// Typed handle on the embedded report; fGoodsAvrPriceReport creates a new one for each preview
    /// and sets its data source.
    /// </summary>
    public class listArrivedAvrPriseRep : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public listArrivedAvrPriseRep()
        {
        }

        /// <summary>
        /// The setter discards its value, so the report always loads from this fixed resource name.
        /// </summary>
        public override string ResourceName
        {
            get { return "listArrivedAvrPriseRep.rpt"; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get { return ReportDefinition.Sections[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get { return ReportDefinition.Sections[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section6
        {
            // Section names do not follow position: Section6 is the third section and Section3 the
            // fourth. Choose a section by the index in its getter, not by the number in its name.
            get { return ReportDefinition.Sections[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get { return ReportDefinition.Sections[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section7
        {
            get { return ReportDefinition.Sections[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get { return ReportDefinition.Sections[5]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get { return ReportDefinition.Sections[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_startDate
        {
            // Each parameter property reads by position. If the layout's parameters were
            // reordered, each property would return a different field.
            get { return DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_endDate
        {
            get { return DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Enterprise
        {
            get { return DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_warehouse
        {
            get { return DataDefinition.ParameterFields[3]; }
        }
    }

    /// <summary>
    /// Component that report viewers can use to create this report and cache it.
    /// </summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedlistArrivedAvrPriseRep : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedlistArrivedAvrPriseRep()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Fixed at true; any assignment is ignored.
                return true;
            }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Fixed at false, so database logon details are not shared; any assignment is
                // ignored.
                return false;
            }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Always returns the library's default timeout; the setter discards its value.
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set { }
        }

        /// <summary>
        /// Creates a fresh report and gives it this component's site, so it belongs to the same
        /// container.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            listArrivedAvrPriseRep rptH = new listArrivedAvrPriseRep();
            rptH.Site = this.Site;
            return rptH;
        }

        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
        {
            // Always returns null, so there is no custom key for any request.
            string key = null;
            return key;
        }
    }
}
