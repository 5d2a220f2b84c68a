/*
 * Wraps the invoice heading layout as a typed Crystal report whose base class loads the layout
 * named by ResourceName. Its five section properties read the loaded definition by position, with
 * SectionN returning index N−1.
 */
namespace Reports
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    public class crInvoiceTrHeading : ReportClass
    {
        public crInvoiceTrHeading()
        {
        }

        /// <summary>
        /// Fixed layout name; assignments are ignored, so every instance loads the same heading
        /// layout.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "crInvoiceTrHeading.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Section1 reads index 0, and Section5 reads index 4, so the layout must hold at least
        /// five sections for every property to reach a section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }
    }
}
