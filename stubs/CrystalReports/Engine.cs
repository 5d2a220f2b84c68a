// Stand-in for Crystal Reports' engine (CrystalDecisions.CrystalReports.Engine): a report keeps
// the data it is given (a DataSet or a DataTable) for the viewer to show; no layout is loaded or
// drawn. Sections and parameter field definitions, which the generated report classes reach by
// position, are made on first access. Written from what the project's report classes and jobs call.
using System.Collections.Generic;
using System.ComponentModel;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        private readonly ReportDefinition reportDefinition = new ReportDefinition();
        private readonly DataDefinition dataDefinition = new DataDefinition();

        /// <summary>What SetDataSource was given: a DataSet or a DataTable.</summary>
        internal object DataSource;

        public ReportDefinition ReportDefinition { get { return reportDefinition; } }

        public DataDefinition DataDefinition { get { return dataDefinition; } }

        public void SetDataSource(object dataSource)
        {
            DataSource = dataSource;
        }
    }

    /// <summary>Base of the generated report classes; ResourceName names the report's layout file.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
    }

    public class ReportDefinition
    {
        private readonly Sections sections = new Sections();

        public Sections Sections { get { return sections; } }
    }

    public class Sections
    {
        private readonly List<Section> list = new List<Section>();

        public Section this[int index]
        {
            get
            {
                while (list.Count <= index) list.Add(new Section());
                return list[index];
            }
        }
    }

    public class Section
    {
    }

    public class DataDefinition
    {
        private readonly ParameterFieldDefinitions parameterFields = new ParameterFieldDefinitions();

        public ParameterFieldDefinitions ParameterFields { get { return parameterFields; } }
    }

    public class ParameterFieldDefinitions
    {
        private readonly List<ParameterFieldDefinition> list = new List<ParameterFieldDefinition>();

        public ParameterFieldDefinition this[int index]
        {
            get
            {
                while (list.Count <= index) list.Add(new ParameterFieldDefinition());
                return list[index];
            }
        }
    }

    public class ParameterFieldDefinition : IParameterField
    {
    }
}
