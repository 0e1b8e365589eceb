// Stand-in for CrystalDecisions.CrystalReports.Engine of the outside Crystal Reports runtime. The
// .rpt layouts are not here and nothing renders them: a ReportDocument keeps what it is handed
// (the .rpt file it loads, its data tables, parameter values, formula texts, subreports, database
// logon and printer name), writes that to a file on export, sends it to the printer through
// System.Drawing.Printing, and shows it in CrystalReportViewer.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        private readonly DataSet data = new DataSet("Report");
        private readonly ParameterFields parameterFields = new ParameterFields();

        public ReportDocument()
        {
            DataDefinition = new DataDefinition();
            Subreports = new Subreports();
            PrintOptions = new PrintOptions();
        }

        // The .rpt file given to Load (for a subreport, its name).
        public string FileName { get; internal set; }

        public DataDefinition DataDefinition { get; private set; }

        public Subreports Subreports { get; private set; }

        public PrintOptions PrintOptions { get; private set; }

        public ParameterFields ParameterFields
        {
            get { return parameterFields; }
        }

        internal DataSet Data
        {
            get { return data; }
        }

        internal string LogOnUser { get; private set; }

        internal string LogOnServer { get; private set; }

        internal string LogOnDatabase { get; private set; }

        internal string Title
        {
            get { return string.IsNullOrEmpty(FileName) ? "Report" : Path.GetFileNameWithoutExtension(FileName.Replace('\\', '/')); }
        }

        public void Load(string filename)
        {
            FileName = filename;
        }

        // Keeps a copy of every table of the data set.
        public void SetDataSource(DataSet dataSet)
        {
            data.Tables.Clear();
            foreach (DataTable table in dataSet.Tables)
                data.Tables.Add(table.Copy());
        }

        public void SetDataSource(DataTable dataTable)
        {
            data.Tables.Clear();
            DataTable copy = dataTable.Copy();
            if (copy.TableName.Length == 0)
                copy.TableName = "Table";
            data.Tables.Add(copy);
        }

        public void SetParameterValue(string name, object value)
        {
            ParameterField field = parameterFields[name];
            if (field == null)
            {
                field = new ParameterField { Name = name };
                parameterFields.Add(field);
            }
            SetValue(field, value);
        }

        // By position: fields not named before are called Parameter1, Parameter2, ...
        public void SetParameterValue(int index, object value)
        {
            while (parameterFields.Count <= index)
                parameterFields.Add(new ParameterField { Name = "Parameter" + (parameterFields.Count + 1) });
            SetValue(parameterFields[index], value);
        }

        private static void SetValue(ParameterField field, object value)
        {
            field.CurrentValues.Clear();
            field.CurrentValues.AddValue(value);
        }

        // The database the report would read; kept, no connection is made.
        public void SetDatabaseLogon(string user, string password)
        {
            LogOnUser = user;
        }

        public void SetDatabaseLogon(string user, string password, string server, string database)
        {
            LogOnUser = user;
            LogOnServer = server;
            LogOnDatabase = database;
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            ReportOutput.Export(this, formatType, fileName);
        }

        public void Export(ExportOptions options)
        {
            ExportToDisk(options.ExportFormatType, options.DestinationOptions.DiskFileName);
        }

        // startPageN and endPageN of 0 print every page.
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            ReportOutput.Print(this, nCopies, collated, startPageN, endPageN);
        }

        public void Close()
        {
        }

        public void Dispose()
        {
            Close();
            data.Dispose();
        }
    }

    public class PrintOptions
    {
        // Empty means the default printer.
        public string PrinterName { get; set; }
    }

    public class DataDefinition
    {
        public DataDefinition()
        {
            FormulaFields = new FormulaFieldDefinitions();
        }

        public FormulaFieldDefinitions FormulaFields { get; private set; }
    }

    public class FormulaFieldDefinition
    {
        internal FormulaFieldDefinition(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public string Text { get; set; }
    }

    // The formulas of a report by name; a name not met before is added with no text.
    public class FormulaFieldDefinitions
    {
        private readonly List<FormulaFieldDefinition> list = new List<FormulaFieldDefinition>();

        internal List<FormulaFieldDefinition> Items
        {
            get { return list; }
        }

        public FormulaFieldDefinition this[string name]
        {
            get
            {
                FormulaFieldDefinition field = list.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                if (field == null)
                {
                    field = new FormulaFieldDefinition(name);
                    list.Add(field);
                }
                return field;
            }
        }
    }

    // The subreports of a report by name; each is a ReportDocument of its own, made when first named.
    public class Subreports
    {
        private readonly List<ReportDocument> list = new List<ReportDocument>();

        internal List<ReportDocument> Items
        {
            get { return list; }
        }

        public ReportDocument this[string name]
        {
            get
            {
                ReportDocument report = list.Find(r => string.Equals(r.FileName, name, StringComparison.OrdinalIgnoreCase));
                if (report == null)
                {
                    report = new ReportDocument();
                    report.FileName = name;
                    list.Add(report);
                }
                return report;
            }
        }
    }
}
