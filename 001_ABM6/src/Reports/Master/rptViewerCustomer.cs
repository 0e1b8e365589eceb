using System;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Reports.Master
{
    /// <summary>
    /// The report viewer the forms hand a report to by parameter position: ReportPath +
    /// ReportName is the .rpt file and its first ParameterFieldCount parameters take item[0],
    /// item[1], ... (item[0] is mostly the machine id whose rows the report reads). Show opens
    /// the report; Load_Function alone mails it (blnmail, ToEmail), sends it on WhatsApp
    /// (blnwhatapp, ToNumber, FileName) or exports it (ExportFlag "T"). MyDirect_PrintToPrinter
    /// prints a report straight away.
    /// </summary>
    public partial class rptViewerCustomer : Form
    {
        string LogMessage;
        private bool ReportShown;

        public string ReportName { get; set; }
        public string ReportPath { get; set; }
        public int ParameterFieldCount { get; set; }
        public string[] item = new string[10];
        public bool blnmail { get; set; }
        public string ToEmail { get; set; }
        public bool blnwhatapp { get; set; }
        public string ToNumber { get; set; }
        public string FileName { get; set; }
        public string ExportFlag { get; set; }

        public rptViewerCustomer()
        {
            InitializeComponent();
        }

        private void rptViewerCustomer_Load(object sender, EventArgs e)
        {
            try
            {
                Load_Function();
                // Mailed, sent or exported: there is nothing to show.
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
        /// Builds the report and mails, sends, exports or shows it, in that order of the flags set.
        /// </summary>
        public void Load_Function()
        {
            ReportDocument report = Make_Report(ReportName, ReportPath, ParameterFieldCount, item);
            if (ReportOutput.Send(report, ReportName, blnmail, ToEmail, blnwhatapp, ToNumber, FileName))
            {
                return;
            }
            if (ExportFlag == "T")
            {
                ReportOutput.Export(report, ReportName);
            }
            else
            {
                crystalReportViewer1.ReportSource = report;
                this.Text = ReportOutput.Title(ReportName);
                ReportShown = true;
            }
        }

        /// <summary>
        /// Prints the report with its first ParameterFieldCount parameters from item, without
        /// showing it.
        /// </summary>
        public static void MyDirect_PrintToPrinter(string ReportName, string ReportPath, int ParameterFieldCount, string[] item)
        {
            ReportDocument report = Make_Report(ReportName, ReportPath, ParameterFieldCount, item);
            report.PrintToPrinter(1, false, 0, 0);
        }

        private static ReportDocument Make_Report(string ReportName, string ReportPath, int ParameterFieldCount, string[] item)
        {
            ReportDocument report = new ReportDocument();
            report.Load(ReportPath + ReportName);
            ReportOutput.Logon(report);
            for (int i = 0; i < ParameterFieldCount; i++)
            {
                // Slots the caller left empty go to the report as empty text.
                report.SetParameterValue(i, i < item.Length && item[i] != null ? item[i] : "");
            }
            return report;
        }
    }
}
