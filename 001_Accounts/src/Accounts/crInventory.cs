/*
 * Wraps the embedded crInventory.rpt layout, exposing its seven sections and one parameter field
 * as typed properties. A companion component implements ICachedReport and creates fresh report
 * instances. Every accessor reads a fixed index in ReportDefinition.Sections or
 * DataDefinition.ParameterFields, so the .rpt must keep that order. The cache settings are
 * constants with setters that do nothing.
 */
namespace Accounts
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    public class crInventory : ReportClass
    {
        /// <summary>
        /// The empty setter means the resource name always stays crInventory.rpt.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "crInventory.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Sections are fetched by position 0 through 6 in declaration order. Reordering sections
        /// in the layout silently changes what each property returns.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return ((ReportDocument) this).ReportDefinition.Sections[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section2
        {
            get
            {
                return ((ReportDocument) this).ReportDefinition.Sections[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section3
        {
            get
            {
                return ((ReportDocument) this).ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// DetailSection2 and DetailSection3 sit at indices 3 and 4, between Section3 and Section4.
        /// Their names do not reflect their positions.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section DetailSection2
        {
            get
            {
                return ((ReportDocument) this).ReportDefinition.Sections[3];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section DetailSection3
        {
            get
            {
                return ((ReportDocument) this).ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ((ReportDocument) this).ReportDefinition.Sections[5];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section5
        {
            get
            {
                return ((ReportDocument) this).ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// This is the only parameter accessor, and it reads the first field (index 0). A layout
        /// whose first parameter is a different one would receive this value instead.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_NameSkl
        {
            get
            {
                return ((ReportDocument) this).DataDefinition.ParameterFields[0];
            }
        }
    }

    /// <summary>
    /// Supplies crInventory instances to a report cache. IsCacheable is always true,
    /// ShareDBLogonInfo is always false, and the timeout is the library default, with all setters
    /// ignored.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedcrInventory : Component, ICachedReport
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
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
            }
        }

        /// <summary>
        /// Each call builds a new report and gives it this component's Site, so callers never share
        /// an instance.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            crInventory inventory1 = new crInventory();
            inventory1.Site = base.Site;
            return inventory1;
        }

        /// <summary>
        /// This returns null for every request, so no custom cache key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
