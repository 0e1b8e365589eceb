// Stand-in for CrystalDecisions.Shared of the outside Crystal Reports runtime: the export formats
// and options, and the report parameters (fields and their discrete values).
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat,
        Excel,
        ExcelRecord,
        WordForWindows,
        RichText,
        CharacterSeparatedValues
    }

    public enum ExportDestinationType
    {
        DiskFile
    }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class ExportOptions
    {
        public ExportFormatType ExportFormatType { get; set; }

        public ExportDestinationType ExportDestinationType { get; set; }

        public DiskFileDestinationOptions DestinationOptions { get; set; }
    }

    public class ParameterValue
    {
    }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    public class ParameterValues : List<ParameterValue>
    {
        public void AddValue(object value)
        {
            Add(new ParameterDiscreteValue { Value = value });
        }
    }

    public class ParameterField
    {
        public ParameterField()
        {
            CurrentValues = new ParameterValues();
        }

        public string Name { get; set; }

        public ParameterValues CurrentValues { get; set; }
    }

    // The report's parameters, found by position or by name.
    public class ParameterFields : List<ParameterField>
    {
        public ParameterField this[string name]
        {
            get { return Find(p => string.Equals(p.Name, name, System.StringComparison.OrdinalIgnoreCase)); }
        }
    }
}
