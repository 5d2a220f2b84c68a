// Stand-in for Crystal Reports' shared types (CrystalDecisions.Shared): the parameter fields a
// job hands to the viewer (name + discrete values), and the types the generated report classes
// name. Written from what the project's code calls.
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public interface IParameterField
    {
    }

    public class ParameterFields
    {
        internal readonly List<ParameterField> List = new List<ParameterField>();

        public void Add(ParameterField field)
        {
            List.Add(field);
        }
    }

    public class ParameterField : IParameterField
    {
        private readonly ParameterValues currentValues = new ParameterValues();

        public string ParameterFieldName { get; set; }

        public ParameterValues CurrentValues { get { return currentValues; } }
    }

    public class ParameterValues
    {
        internal readonly List<ParameterDiscreteValue> List = new List<ParameterDiscreteValue>();

        public void Add(ParameterDiscreteValue value)
        {
            List.Add(value);
        }
    }

    public class ParameterDiscreteValue
    {
        public object Value { get; set; }
    }

    /// <summary>Named only as the owner type of the report toolbox bitmap.</summary>
    public class ExportOptions
    {
    }

    /// <summary>Named only as the parameter type of GetCustomizedCacheKey.</summary>
    public class RequestContext
    {
    }
}
