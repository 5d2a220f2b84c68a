/*
 * Wraps an embedded Crystal Reports layout so code can reach its sections and parameter fields as
 * typed properties, and supplies a component that hands out fresh copies of the report for
 * caching. ReportClass loads the layout from the resource named by ResourceName. Each accessor
 * reads a fixed position in ReportDefinition.Sections or DataDefinition.ParameterFields, so the
 * order inside the .rpt must match these indices. CachedcrAccountMove implements ICachedReport
 * with fixed cache settings and builds a new crAccountMove on each CreateReport call.
 */
namespace Accounts
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    public class crAccountMove : ReportClass
    {
        /// <summary>
        /// The getter returns a constant and the setter discards any value, so the embedded
        /// resource loaded for this report cannot be changed through this property.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "crAccountMove.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// The section properties pick sections by position, not by name. If the .rpt gains, loses
        /// or reorders sections, these return a different section, or throw once the index passes
        /// the section count.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section1
        {
            get
            {
                return ((ReportDocument) this).ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ((ReportDocument) this).ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// Section9 reads index 2, between Section2 (index 1) and Section3 (index 3), so its number
        /// says nothing about where it sits in the layout.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section9
        {
            get
            {
                return ((ReportDocument) this).ReportDefinition.Sections[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section3
        {
            get
            {
                return ((ReportDocument) this).ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ((ReportDocument) this).ReportDefinition.Sections[4];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section5
        {
            get
            {
                return ((ReportDocument) this).ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// The parameter properties read positions 0 to 7 of ParameterFields in the order they are
        /// declared here, so Parameter_EnterpriceName is the eighth field. Values meant for one
        /// parameter land in another if the .rpt's parameter order differs.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_NumOtch
        {
            get
            {
                return ((ReportDocument) this).DataDefinition.ParameterFields[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_StRemainTov
        {
            get
            {
                return ((ReportDocument) this).DataDefinition.ParameterFields[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_StRemainTar
        {
            get
            {
                return ((ReportDocument) this).DataDefinition.ParameterFields[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_EndRemainTov
        {
            get
            {
                return ((ReportDocument) this).DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_EndRemainTar
        {
            get
            {
                return ((ReportDocument) this).DataDefinition.ParameterFields[4];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_ItogoTov
        {
            get
            {
                return ((ReportDocument) this).DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ItogoTar
        {
            get
            {
                return ((ReportDocument) this).DataDefinition.ParameterFields[6];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_EnterpriceName
        {
            get
            {
                return ((ReportDocument) this).DataDefinition.ParameterFields[7];
            }
        }
    }

    /// <summary>
    /// Lets a report cache obtain crAccountMove instances. Every cache setting is fixed by its
    /// getter, and each setter is empty, so assignments are ignored.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedcrAccountMove : Component, ICachedReport
    {
        /// <summary>
        /// This always reports the report as cacheable, whatever is assigned.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        /// <summary>
        /// This always returns false, and setting it has no effect.
        /// </summary>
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

        /// <summary>
        /// The timeout is always the library's default constant, and the empty setter drops any
        /// other value.
        /// </summary>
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
        /// Each call returns a new report object rather than a shared one. Copying this component's
        /// Site places the report in the same design container as the component.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            crAccountMove move1 = new crAccountMove();
            move1.Site = base.Site;
            return move1;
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
