using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM_6.Reports.Master
{
    /// <summary>
    /// The report viewer the forms hand a report to by parameter name: ReportPath + ReportName is
    /// the .rpt file, ParameterList its parameters (Text the name, Text2 the value), ds a data set
    /// for it, and intid, intRefid and Rptid the invoice, reference and copy-type ids. A parameter
    /// StrQuery (and StrQuery1, StrSql, in any case) holds the SQL the report runs on the company database.
    /// Show opens the report; with DirectPrint "T" it goes to the printer instead. Load_Function
    /// alone mails it (blnmail, ToEmail), sends it on WhatsApp (blnwhatapp, ToNumber, FileName)
    /// or exports it (ExportFlag "T", then UploadFlag "T" uploads it: strAdress, strfileName).
    /// </summary>
    public partial class rptViewer : Form
    {
        string LogMessage;
        private bool ReportShown;

        public string ReportName { get; set; }
        public string ReportPath { get; set; }
        public List<AmisysItem> ParameterList { get; set; }
        public DataSet ds { get; set; }
        public long[] intid { get; set; }
        public long[] intRefid { get; set; }
        public long[] Rptid { get; set; }
        public string DirectPrint { get; set; }
        public bool blnmail { get; set; }
        public string ToEmail { get; set; }
        public bool blnwhatapp { get; set; }
        public string ToNumber { get; set; }
        public string FileName { get; set; }
        public string ExportFlag { get; set; }
        public string UploadFlag { get; set; }
        public string strAdress { get; set; }
        public string strfileName { get; set; }

        public rptViewer()
        {
            InitializeComponent();
            ParameterList = new List<AmisysItem>();
        }

        private void rptViewer_Load(object sender, EventArgs e)
        {
            try
            {
                Load_Function();
                // Printed, mailed, sent or exported: there is nothing to show.
                if (!ReportShown)
                {
                    BeginInvoke(new MethodInvoker(Close));
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the report and mails, sends, exports, prints or shows it, in that order of
        /// the flags set.
        /// </summary>
        public void Load_Function()
        {
            ReportDocument report = Make_Report();
            if (ReportOutput.Send(report, ReportName, blnmail, ToEmail, blnwhatapp, ToNumber, FileName))
            {
                return;
            }
            if (ExportFlag == "T")
            {
                strAdress = ReportOutput.Export(report, ReportName);
                strfileName = System.IO.Path.GetFileName(strAdress);
                if (UploadFlag == "T")
                {
                    strAdress = ReportOutput.Upload(strAdress);
                }
            }
            else if (DirectPrint == "T")
            {
                report.PrintToPrinter(1, false, 0, 0);
            }
            else
            {
                crystalReportViewer1.ReportSource = report;
                this.Text = ReportOutput.Title(ReportName);
                ReportShown = true;
            }
        }

        private ReportDocument Make_Report()
        {
            ReportDocument report = new ReportDocument();
            report.Load(ReportPath + ReportName);
            ReportOutput.Logon(report);

            DataSet data = new DataSet();
            if (ds != null)
            {
                foreach (DataTable table in ds.Tables)
                {
                    data.Tables.Add(table.Copy());
                }
            }
            if (ParameterList != null)
            {
                foreach (AmisysItem parameter in ParameterList)
                {
                    report.SetParameterValue(parameter.Text, parameter.Text2 ?? "");
                    // A query parameter left empty (the customer outstanding has no second
                    // query) gives the report no table.
                    // The screens spell the query parameter in several cases (strQuery, Strsql).
                    if (Array.Exists(new[] { "StrQuery", "StrQuery1", "StrSql" }, n => string.Equals(n, parameter.Text, StringComparison.OrdinalIgnoreCase)) && !string.IsNullOrEmpty(parameter.Text2))
                    {
                        data.Tables.Add(Run_Query(parameter.Text, parameter.Text2));
                    }
                }
            }
            Set_Ids(report, "intid", intid);
            Set_Ids(report, "intRefid", intRefid);
            Set_Ids(report, "Rptid", Rptid);
            if (data.Tables.Count > 0)
            {
                report.SetDataSource(data);
            }
            return report;
        }

        // The rows of the report's own query, read on the company database.
        private static DataTable Run_Query(string Name, string Query)
        {
            DataTable table = new DataTable(Name);
            MySqlConnection cn = Program.MyCmp2.ConnectForReader(0);
            MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);
            da.Fill(table);
            cn.Close();
            return table;
        }

        // An id array goes to the report as one parameter with every id as a value.
        private static void Set_Ids(ReportDocument Report, string Name, long[] Ids)
        {
            if (Ids == null)
            {
                return;
            }
            ParameterField field = new ParameterField();
            field.Name = Name;
            foreach (long id in Ids)
            {
                field.CurrentValues.AddValue(id);
            }
            Report.ParameterFields.Add(field);
        }
    }
}
