// Stand-in for CrystalDecisions.Windows.Forms.CrystalReportViewer of the outside Crystal Reports
// runtime: a control that shows the ReportDocument set as its ReportSource. With no .rpt layout
// to render, it shows the report's kept tables, one tab and DataGridView each, after a first tab
// listing its parameters and formulas.
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly TabControl tabs = new TabControl();
        private object reportSource;

        public CrystalReportViewer()
        {
            tabs.Dock = DockStyle.Fill;
            Controls.Add(tabs);
        }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                RefreshReport();
            }
        }

        public void RefreshReport()
        {
            tabs.TabPages.Clear();
            // A source other than a ReportDocument, such as the path of an .rpt file, leaves the
            // viewer empty in this stub, while Crystal Reports loads and shows the report at that
            // path.
            ReportDocument report = reportSource as ReportDocument;
            if (report == null)
                return;
            ShowReport(report);
            foreach (ReportDocument sub in report.Subreports.Items)
                ShowReport(sub);
        }

        private void ShowReport(ReportDocument report)
        {
            DataTable fields = new DataTable(report.Title);
            fields.Columns.Add("Name");
            fields.Columns.Add("Value");
            foreach (ParameterField field in report.ParameterFields)
                fields.Rows.Add(field.Name, string.Join(", ", field.CurrentValues.OfType<ParameterDiscreteValue>().Select(v => v.Value)));
            foreach (FormulaFieldDefinition formula in report.DataDefinition.FormulaFields.Items)
                fields.Rows.Add(formula.Name, formula.Text);
            AddTab(report.Title, fields);
            foreach (DataTable table in report.Data.Tables)
                AddTab(table.TableName, table);
        }

        private void AddTab(string title, DataTable table)
        {
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.DataSource = table;
            TabPage page = new TabPage(title);
            page.Controls.Add(grid);
            tabs.TabPages.Add(page);
        }
    }
}
