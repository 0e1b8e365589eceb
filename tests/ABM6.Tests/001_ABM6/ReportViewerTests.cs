/*
 * Drives the report viewer forms without a user. Each test sets a viewer's report name, path and
 * inputs, then either shows the viewer and inspects the Crystal Reports document and the tables
 * bound beneath it, or calls Load_Function directly and checks the files written under Outbox. The
 * constructor runs before every test, setting the company and emptying Outbox, so a test that
 * reads Outbox sees only its own files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.Reports.Master;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    public class ReportViewerTests
    {
        /// <summary>
        /// The tests look for the viewer's mail, WhatsApp message and upload in the Mail, WhatsApp
        /// and Upload subfolders of this folder beside the test binaries.
        /// </summary>
        private static readonly string Outbox = AppDomain.CurrentDomain.BaseDirectory + "Outbox";

        public ReportViewerTests()
        {
            Program.Set_Company(TestDb.Name, "2024-2025");
            // The recursive delete keeps the Single calls on the subfolders from picking up a file
            // left by an earlier test.
            if (Directory.Exists(Outbox))
                Directory.Delete(Outbox, true);
        }

        private static object Value(ReportDocument report, string name)
        {
            // Only the first current value is read, cast to a discrete value, so this suits
            // single-valued parameters; the intid check reads all values instead.
            return ((ParameterDiscreteValue)report.ParameterFields[name].CurrentValues[0]).Value;
        }

        // The tables the viewer shows, one grid each.
        private static List<DataTable> Tables(Control control)
        {
            // Walks the control tree depth first. It adds any grid bound directly to a DataTable,
            // then searches inside every child, grids included, so tables nested at any depth are
            // collected.
            List<DataTable> tables = new List<DataTable>();
            foreach (Control child in control.Controls)
            {
                DataGridView grid = child as DataGridView;
                if (grid != null && grid.DataSource is DataTable)
                    tables.Add((DataTable)grid.DataSource);
                tables.AddRange(Tables(child));
            }
            return tables;
        }

        [Fact]
        public void Viewer_shows_the_report_with_the_data_set_parameters_ids_and_the_rows_of_its_query()
        {
            // Clearing and then inserting the 977 row leaves exactly one row for the StrQuery
            // select, which the Single check on that table needs.
            TestDb.Exec("delete from rpt_invoice where IM_MacId = 977");
            TestDb.Exec("insert into rpt_invoice (IM_MacId) values (977)");
            DataSet ds = new DataSet();
            DataTable lines = ds.Tables.Add("Lines");
            lines.Columns.Add("Item");
            lines.Rows.Add("Shirt");

            rptViewer viewer = new rptViewer();
            viewer.ReportName = "rptSalesGSTSummary.rpt";
            viewer.ReportPath = Program.oGlobal.RptPath;
            viewer.ds = ds;
            // In each item the first string names the parameter and the second gives its value, as
            // the Header check shows; the StrQuery item carries SQL, and its result is expected as
            // a table named StrQuery.
            viewer.ParameterList = new List<AmisysItem>
            {
                new AmisysItem("Header", 0, "April", 0),
                new AmisysItem("StrQuery", 0, "select IM_MacId from rpt_invoice where IM_MacId = 977", 0)
            };
            // The two ids go to the multi-valued intid parameter, which is checked as 5 and then
            // 7, in that order.
            viewer.intid = new long[] { 5, 7 };
            viewer.Show();
            try
            {
                CrystalReportViewer crv = viewer.Controls.OfType<CrystalReportViewer>().Single();
                ReportDocument report = (ReportDocument)crv.ReportSource;
                Assert.Equal(Program.oGlobal.RptPath + "rptSalesGSTSummary.rpt", report.FileName);
                Assert.Equal("April", Value(report, "Header"));
                // The expected values are written as longs, because a boxed 5 and a boxed 5L do
                // not compare equal.
                Assert.Equal(new object[] { 5L, 7L }, report.ParameterFields["intid"].CurrentValues.Cast<ParameterDiscreteValue>().Select(v => v.Value));
                List<DataTable> tables = Tables(crv);
                Assert.Equal("Shirt", tables.Single(t => t.TableName == "Lines").Rows[0]["Item"]);
                // The value is converted to decimal so the check holds whatever numeric type the
                // driver returns for IM_MacId.
                Assert.Equal(977m, Convert.ToDecimal(tables.Single(t => t.TableName == "StrQuery").Rows.Cast<DataRow>().Single()["IM_MacId"]));
            }
            finally
            {
                viewer.Close();
            }
        }

        [Fact]
        public void Viewer_by_position_shows_the_report_with_the_items_as_its_first_parameters()
        {
            rptViewerCustomer viewer = new rptViewerCustomer();
            viewer.ReportName = "ItemLedger.rpt";
            viewer.ReportPath = Program.oGlobal.RptPath;
            // Only the first of the three positional items is set, and the check expects the other
            // two to reach the report as empty strings.
            viewer.ParameterFieldCount = 3;
            viewer.item[0] = "977";
            viewer.Show();
            try
            {
                ReportDocument report = (ReportDocument)viewer.Controls.OfType<CrystalReportViewer>().Single().ReportSource;
                Assert.Equal(new object[] { "977", "", "" }, report.ParameterFields.Select(p => ((ParameterDiscreteValue)p.CurrentValues[0]).Value));
            }
            finally
            {
                viewer.Close();
            }
        }

        [Fact]
        public void Mail_keeps_the_message_with_the_report_as_pdf_in_the_outbox()
        {
            Program.oGlobal.FromEmailId = "accounts@example.com";
            rptViewer viewer = new rptViewer();
            viewer.ReportName = "rptStockStatement.rpt";
            viewer.ReportPath = Program.oGlobal.RptPath;
            viewer.ParameterList = new List<AmisysItem> { new AmisysItem("Header", 0, "Stock", 0) };
            viewer.blnmail = true;
            viewer.ToEmail = "buyer@example.com";
            // Load_Function is called without Show, so the export and the mail are produced with
            // no form on screen.
            viewer.Load_Function();

            // Single fails unless the Mail folder holds exactly one file, and the emptied Outbox
            // makes that hold.
            string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(Outbox, "Mail")).Single());
            Assert.Contains("To: buyer@example.com", mail);
            Assert.Contains("Subject: rptStockStatement", mail);
            Assert.Contains("filename=rptStockStatement", mail);
        }

        [Fact]
        public void WhatsApp_writes_the_pdf_to_the_file_asked_for_and_keeps_the_message_for_the_number()
        {
            string file = Path.Combine(Path.GetTempPath(), "bill977.pdf");
            // File.Delete does not throw when the file is absent, and removing the file first
            // stops a PDF from an earlier run from passing the check.
            File.Delete(file);
            rptViewer viewer = new rptViewer();
            viewer.ReportName = "Invoice.rpt";
            viewer.ReportPath = Program.oGlobal.RptPath;
            viewer.FileName = file;
            viewer.blnwhatapp = true;
            viewer.ToNumber = "9800000977";
            viewer.Load_Function();

            // A PDF file begins with %PDF, so this shows that the export went to the path set in
            // FileName.
            Assert.StartsWith("%PDF", File.ReadAllText(file));
            string message = File.ReadAllText(Directory.GetFiles(Path.Combine(Outbox, "WhatsApp"), "*.txt").Single());
            Assert.Contains("To: 9800000977", message);
            // The message names the file by its name alone, without the temp folder.
            Assert.Contains("File: bill977.pdf", message);
        }

        [Fact]
        public void Export_then_upload_gives_the_file_name_and_the_address_it_is_served_at()
        {
            rptViewer viewer = new rptViewer();
            viewer.ReportName = "Invoice.rpt";
            viewer.ReportPath = Program.oGlobal.RptPath;
            viewer.ExportFlag = "T";
            viewer.UploadFlag = "T";
            viewer.Load_Function();

            Assert.StartsWith("Invoice_", viewer.strfileName);
            // The served address is the upload base followed by the exported file's name, and a
            // file with that same name must exist in Outbox's Upload folder.
            Assert.Equal("http://127.0.0.1/upload/" + viewer.strfileName, viewer.strAdress);
            Assert.True(File.Exists(Path.Combine(Outbox, "Upload", viewer.strfileName)));
        }
    }
}
