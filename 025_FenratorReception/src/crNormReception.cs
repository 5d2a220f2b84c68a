namespace Fenrator.Reception
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Report class for the embedded crNormReception.rpt layout of a normative recipe (_NormReception, dsNormReception), with its sections exposed by position.
    /// </summary>
    public class crNormReception : ReportClass
    {
        
        public crNormReception()
        {
        }
        /// <summary>
        /// The resource name is fixed and the setter ignores assignments, so this class always
        /// loads crNormReception.rpt.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "crNormReception.rpt";
            }
            set
            {
                // Do nothing as setting the resource name of a code-based 
                // report is not supported.
            }
        }
        
        /// <summary>
        /// Section1 to Section5 return ReportDefinition.Sections by index, so reordering sections
        /// in the layout changes what each property returns. They are hidden from the property grid
        /// and from designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
    }
}
