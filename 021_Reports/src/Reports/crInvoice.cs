/*
 * Wraps the invoice layout as a typed Crystal report: the base ReportClass loads the layout named
 * by ResourceName, and each SectionN property returns one section of the loaded definition by
 * fixed position. The numbers in the property names do not follow section order, so go by the
 * index each property reads, not by its name.
 */
namespace Reports
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    public class crInvoice : ReportClass
    {
        public crInvoice()
        {
        }

        /// <summary>
        /// Always returns the same embedded layout name; the setter discards any value, so
        /// assigning it cannot point an instance at another layout.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "crInvoice.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// The attributes hide each section property from the property grid and keep it out of
        /// designer serialization.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section10
        {
            get
            {
                return base.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return base.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section7
        {
            get
            {
                // Section7 reads the first section, index 0, while Section1 reads index 1 and
                // Section10 index 6. Adding or reordering sections in the layout shifts what every
                // one of these properties returns.
                return base.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section8
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section9
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }
    }
}
