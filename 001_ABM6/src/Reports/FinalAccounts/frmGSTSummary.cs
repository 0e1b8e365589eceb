/*
 * Lets the user pick a GST return format and period, then writes that return into Excel workbooks
 * or CSV files under a per-company folder, or fills report tables and opens a report viewer, with
 * optional e-mailing of the result. Load fills the format list and defaults, and
 * cmbInvType_SelectedIndexChanged shows or hides options for the chosen entry. btnExport_Click
 * routes on the CSV/Excel radio to ExportInCsv or ExportInExcel, which pick a builder by exact
 * comparison of cmbInvType.Text. Those labels must match the strings added in Load character for
 * character. Every catch block reports through the shared LogMessage field and Program.oGlobal's
 * logger.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Weldano;

using ABM_6.Reports.Master;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
        /// <summary>
        /// Both data-layer objects are built when the form is constructed, from Program.MyCmp2 and
        /// Program.oGlobal as they are at that moment; txtUpdateGST_Click later replaces
        /// Program.oGlobal without rebuilding these fields.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// btnPrint_Click uses this object to clear and refill the GST report rows for this
        /// machine's MacId before a report is opened.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Shared by every catch block, which writes the text shown to the user and sent to the
        /// exception log as "Err ~ &lt;type&gt; ~ &lt;method&gt;() : &lt;message&gt; Source :
        /// &lt;source&gt;".
        /// </summary>
        private string LogMessage;
        public frmGSTSummary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form is first shown: fills the format list, sets period defaults,
        /// reads the HSN option from the company INI and sets the default output folder.
        /// </summary>
        private void frmGSTSummary_Load(object sender, EventArgs e)
        {
            try
            {
                // The Start entry is written before any setup and the End entry only after setup
                // succeeds, so a log with Start but no End points to an exception in this method.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                // The GST number box starts with the value held in the global settings;
                // txtUpdateGST_Click writes an edited value back to the INI file.
                txtAccountName.Text = Program.oGlobal.GSTNo;
                cmbInvType.Items.Clear();
                // The order of these items matters: index 0 becomes the default selection below,
                // and each label is compared verbatim in the selection, export and print handlers.
                cmbInvType.Items.Add("GSTR - 1 (Version V2.1)");
                // The dashed entries are plain selectable items. No branch in
                // cmbInvType_SelectedIndexChanged or the export methods matches them, so choosing
                // one only runs the common reset at the top of that handler, and Export then does
                // nothing.
                cmbInvType.Items.Add("--------------)");
                cmbInvType.Items.Add("GSTR - 1 (Version V_1.8)");
                cmbInvType.Items.Add("GSTR - 2 (Version V_1.8)");
                cmbInvType.Items.Add("--------------)");
                cmbInvType.Items.Add("GSTR - 1 (Version V_1.7)");
                cmbInvType.Items.Add("GSTR - 2 (Version V_1.7)");
                cmbInvType.Items.Add("--------------)");
                cmbInvType.Items.Add("GSTR - 1 (GST Offline Tool V_1.5 ~ Feb. 10)");
                cmbInvType.Items.Add("GSTR - 2 (GST Offline Tool V_1.5 ~ Feb. 10)");
                cmbInvType.Items.Add("--------------)");
                cmbInvType.Items.Add("GSTR - 1 (GST Offline Tool V_1.3 ~ Oct. 17)");
                cmbInvType.Items.Add("GSTR - 2 (GST Offline Tool V_1.3 ~ Oct. 17)");
                cmbInvType.Items.Add("--------------)");
                cmbInvType.Items.Add("GSTR - 2A");
                cmbInvType.Items.Add("GSTR3B V_3.0");
                cmbInvType.Items.Add("GST Payable Summary (3B)");
                cmbInvType.Items.Add("GST Summary");
                // Setting Text to an existing item selects it, which raises SelectedIndexChanged,
                // so the option controls start out configured for the first format.
                cmbInvType.Text = cmbInvType.Items[0].ToString();
                // The period control starts in month-wise mode with every month selected; exports
                // read its FromDate and ToDate.
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                // The "GSTSummaryHSN" key in the "Common" section defaults to "T" when it is
                // absent, so the HSN grouping box is ticked unless the INI stores some other
                // value; any other value leaves the designer default, which is unticked.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "GSTSummaryHSN", "T") == "T")
                {
                    chkGroupbyHSN.Checked = true;
                }
                // The trailing backslash matters because export paths are built by plain string
                // concatenation. For example, base directory "C:\App\" and company code "001" give
                // "C:\App\GST_Reports\001\", and exports then append "<Month>_<yy>\<format
                // label>\".
                txtBackupLoc.Text = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\" + Program.CmpCode + "\\";
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent selections held in global state. It also
        /// replaces the program-wide form reference with a new instance, so the next opening starts
        /// from a freshly constructed form that runs Load again.
        /// </summary>
        private void frmGSTSummary_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGSTSummary = new frmGSTSummary();
        }

        /// <summary>
        /// Checks the mail settings only when "Send Email To CA ?" is ticked. Both the sender
        /// address and the sender password must be non-empty strings; either one being empty shows
        /// the same configuration hint and returns false, and every export and print path then
        /// stops before doing any work. When the box is unticked, the method returns true at once.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked)
                {
                    string message = "";
                    message = "Please configure email" + Environment.NewLine;
                    message += " Menu : Setting -> SMS and E-Mail Setting ";
                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(message, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(message, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        } 

        /// <summary>
        /// Close raises FormClosed, which resets the global selections and the form reference.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves the typed GST number into the "Global" section of the company INI under "GSTNo".
        /// It then rebuilds Program.oGlobal and reloads it from Program.dtSetting so later reads of
        /// the global settings see the new number. The test is against the empty string only, so a
        /// value of spaces is still written.
        /// </summary>
        private void txtUpdateGST_Click(object sender, EventArgs e)
        {
            if (txtAccountName.Text != "")
            {
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Global", "GSTNo", txtAccountName.Text.ToString());
                // The old global object is discarded here. Anything holding a reference to it,
                // such as the data-layer fields created with this form, is not updated by this
                // step.
                Program.oGlobal = new LorraTor.ABM6_Global();
                Program.oGlobal.Z_setvalue(Program.dtSetting);
                MessageBox.Show("Done");
            }
            else
            {
                MessageBox.Show("Add GST No");
                txtAccountName.Focus();
            }
        }

        /// <summary>
        /// First resets the shared state: the CSV radio is made visible and selected, the
        /// export-mode group is shown, and the JSON button is hidden. Then exactly one branch,
        /// chosen by exact text, adjusts the rest. Text that matches no branch, such as a separator
        /// row, keeps the reset and leaves every other control as the previous selection left it.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            rdexcel1.Visible = true;
            // With rdexcel1 selected, btnExport_Click goes to ExportInCsv. The 3B and 2A branches
            // below hide this radio and select rdexcel2 instead, which sends the export to
            // ExportInExcel.
            rdexcel1.Checked = true;
            groupBox1.Visible = true;
            btnjson.Visible = false;
            if (cmbInvType.Text == "GSTR1" )
            {
                btnExport.Visible = true;
                btnPrint.Visible = false;
                // panel1 (voucher-prefix boxes) and panel2 (Sales-Purchase / Sales Return radios)
                // sit at the same position, so each branch shows at most one of them.
                panel1.Visible = true;
                panel2.Visible = false;
                // The GSTR-1 branches show both prefix boxes; the GSTR-2 branches hide them.
                // Invoice_b2b_Excel_OCT_17 reads chkPrefix when it forms invoice numbers.
                chkPrefix.Visible = true;
                chkSrPrefix.Visible = true;
            }
            else if (cmbInvType.Text == "GSTR2")
            {
                btnExport.Visible = true;
                btnPrint.Visible = false;
                panel1.Visible = true;
                panel2.Visible = false;
                chkPrefix.Visible = false;
                chkSrPrefix.Visible = false;
            }
            else if (cmbInvType.Text == "GSTR - 1 (GST Offline Tool V_1.3 ~ Oct. 17)")
            {
                btnExport.Visible = true;
                btnPrint.Visible = false;
                panel1.Visible = true;
                panel2.Visible = false;
                chkPrefix.Visible = true;
                chkSrPrefix.Visible = true;
            }
            else if (cmbInvType.Text == "GSTR - 2 (GST Offline Tool V_1.3 ~ Oct. 17)")
            {
                btnExport.Visible = true;
                btnPrint.Visible = false;
                panel1.Visible = true;
                panel2.Visible = false;
                chkPrefix.Visible = false;
                chkSrPrefix.Visible = false;
            }
            else if  (cmbInvType.Text == "GSTR - 1 (GST Offline Tool V_1.5 ~ Feb. 10)" )
            {
                btnExport.Visible = true;
                btnPrint.Visible = false;
                panel1.Visible = true;
                panel2.Visible = false;
                chkPrefix.Visible = true;
                chkSrPrefix.Visible = true;
            }
           else if ( cmbInvType.Text == "GSTR - 2 (GST Offline Tool V_1.5 ~ Feb. 10)")
           {
               btnExport.Visible = true;
               btnPrint.Visible = false;
               panel1.Visible = true;
               panel2.Visible = false;
               chkPrefix.Visible = false;
               chkSrPrefix.Visible = false;
           }
            else if (cmbInvType.Text == "GSTR - 1 (Version V_1.7)" ||cmbInvType.Text == "GSTR - 1 (Version V_1.7)")
            {
                btnExport.Visible = true;
                btnPrint.Visible = false;
                panel1.Visible = true;
                panel2.Visible = false;
                chkPrefix.Visible = true;
                chkSrPrefix.Visible = true;
            }
            else if (cmbInvType.Text == "GSTR - 2 (Version V_1.7)")
            {
                btnExport.Visible = true;
                btnPrint.Visible = false;
                panel1.Visible = true;
                panel2.Visible = false;
                chkPrefix.Visible = false;
                chkSrPrefix.Visible = false;
            }
            else  if (cmbInvType.Text == "GSTR - 1 (Version V_1.8)")
            {
                btnExport.Visible = true;
                // The JSON button's Click is wired in the designer to btnExport_Click, so it
                // follows the same CSV/Excel routing as the Export button.
                btnjson.Visible = true;
                btnPrint.Visible = false;
                panel1.Visible = true;
                panel2.Visible = false;
                chkPrefix.Visible = true;
                chkSrPrefix.Visible = true;
                // chkB2CL and chkb2cl1 sit almost on top of each other. This branch shows the
                // first and the next branch shows the second, so only one is visible for these two
                // formats.
                chkB2CL.Visible = true;
                chkb2cl1.Visible = false;
            }
            else if (cmbInvType.Text == "GSTR - 1 (Version V2.1)")
            {
                btnExport.Visible = true;
                btnjson.Visible = true;
                btnPrint.Visible = false;
                panel1.Visible = true;
                panel2.Visible = false;
                chkPrefix.Visible = true;
                chkSrPrefix.Visible = true;
                chkB2CL.Visible = false;
                chkb2cl1.Visible = true;
            }
            else if (cmbInvType.Text == "GSTR - 2 (Version V_1.8)")
            {
                btnExport.Visible = true;
                btnPrint.Visible = false;
                panel1.Visible = true;
                panel2.Visible = false;
                chkPrefix.Visible = false;
                chkSrPrefix.Visible = false;
            }
            else if (cmbInvType.Text == "GSTR3B V_3.0" || cmbInvType.Text == "GSTR3B V_4.0" )
            {
                // For 3B the CSV choice is hidden and Excel is forced. Print is also offered, and
                // panel2's Sales-Purchase radio is read by btnPrint_Click.
                btnExport.Visible = true;
                rdexcel1.Visible = false;
                rdexcel2.Checked = true;
                panel1.Visible = false;
                panel2.Visible = true;
                chkPrefix.Visible = false;
                chkSrPrefix.Visible = false;
                btnPrint.Visible = true;
            }
            else if (cmbInvType.Text == "GSTR - 2A")
            {
                // GSTR-2A is Excel-only, with no prefix or Sales/Return options.
                btnExport.Visible = true;
                rdexcel2.Checked = true;
                rdexcel1.Visible = false;                
                btnPrint.Visible = false;
                panel1.Visible = false;
                panel2.Visible = false;
                chkPrefix.Visible = false;
                chkSrPrefix.Visible = false;
            }
            else if(cmbInvType.Text =="GST Payable Summary (3B)")
            {
                // This report is print-only. The export-mode group and Export button are hidden,
                // and panel2's radio picks which of two report files btnPrint_Click opens.
                btnExport.Visible = false;
                groupBox1.Visible = false;
                btnPrint.Visible = true;
                panel1.Visible = false;
                panel2.Visible = true;
                chkPrefix.Visible = false;
                chkSrPrefix.Visible = false;
            }
            else if (cmbInvType.Text == "GST Summary")
            {
                // Print-only, with no option panel; btnPrint_Click passes only the period and year
                // to the report.
                btnExport.Visible = false;
                groupBox1.Visible = false;
                btnPrint.Visible = true;
                panel1.Visible = false;
                panel2.Visible = false;
                chkPrefix.Visible = false;
                chkSrPrefix.Visible = false;
            }
        }

        /// <summary>
        /// Hands the output folder path to the shell so it opens in a file window. A folder that
        /// has not been created yet, because nothing has been exported, gives a "Folder not Found"
        /// message instead.
        /// </summary>
        private void pbOpen_Click(object sender, EventArgs e)
        {
            if (System.IO.Directory.Exists(txtBackupLoc.Text) == false)
            {
                MessageBox.Show("Folder not Found");
                return;
            }
            System.Diagnostics.Process.Start(txtBackupLoc.Text);
        }
        #region CODE FOR EXPORT IN EXCEL

        private void BtnExportExcel_Click(object sender, EventArgs e)
        {
        }
        #endregion
        private void btncsv_Click(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Handles the three print formats. The mail check runs first, and any other selected text
        /// does nothing. For both 3B formats, this machine's report rows are deleted and then
        /// filled for the chosen period before the viewer opens. The MacId passed to the report is
        /// the same id whose rows were just cleared and refilled. With e-mail ticked, the viewer's
        /// Load_Function is called in place of Show.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Validate_Mail())
                {
                    return;
                }
                if (cmbInvType.Text == "GSTR3B V_3.0"  || cmbInvType.Text =="GSTR3B V_4.0" )
                {
                    int i = 0;
                    // The delete must come before the insert call. Otherwise rows from an earlier
                    // run under the same MacId would sit beside the new ones.
                    i = ObjLedgerDL.Delete_rpt_gst((long)Program.oGlobal.MacId);
                    ABM6_Reports.Defination.rptGST ObjRptGST = new ABM6_Reports.Defination.rptGST();
                    if (rdsp.Checked == true)
                    {
                        ObjRptGST = ObjLedgerDL.Insert_Data_In_Rpt_GST3B_Excel_F2_111018(amPeriod.FromDate, amPeriod.ToDate);
                    }
                    else
                    {
                        ObjRptGST = ObjLedgerDL.Insert_Data_In_Rpt_GST3B_Excel_F2_111018(amPeriod.FromDate, amPeriod.ToDate);
                    }
                    rptViewer ObjrptView = new rptViewer();
                    ObjrptView.ReportName = "GSTR3B.rpt";
                    ObjrptView.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> ObjParameters = new List<AmisysItem>();
                    // Each parameter carries a name and a string value. FromDate and ToDate use
                    // the current culture's short date format here, unlike the GST Summary branch
                    // below.
                    ObjParameters.Add(new AmisysItem("MacId", 0, Program.oGlobal.MacId.ToString(), 0));
                    ObjParameters.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ObjParameters.Add(new AmisysItem("FromDate", 0, amPeriod.FromDate.ToShortDateString(), 0));
                    ObjParameters.Add(new AmisysItem("ToDate", 0, amPeriod.ToDate.ToShortDateString(), 0));
                    ObjrptView.ParameterList = ObjParameters;
                    if (chkEmail.Checked == true)
                    {
                        // In mail mode the viewer is never shown. The success message appears once
                        // Load_Function returns without throwing.
                        ObjrptView.blnmail = true;
                        ObjrptView.ToEmail = txtToMail.Text.ToString();
                        ObjrptView.Load_Function();
                        MessageBox.Show("Successfully sent mail");
                    }
                    else
                    {
                        ObjrptView.Show();
                    }
                }
                else if (cmbInvType.Text == "GST Payable Summary (3B)")
                {
                    int i = 0;
                    i = ObjLedgerDL.Delete_rpt_gst((long)Program.oGlobal.MacId);
                    ABM6_Reports.Defination.rptGST ObjRptGST = new ABM6_Reports.Defination.rptGST();
                    ObjRptGST = ObjLedgerDL.Insert_Data_In_Rpt_GST3B_111018(amPeriod.FromDate, amPeriod.ToDate);
                    rptViewer ObjrptView = new rptViewer();
                    // Only the report file name depends on the radio: "GSTRSummaryF1_3B.rpt" for
                    // Sales-Purchase and "GSTRSummaryF2_3B.rpt" otherwise. The same data fill is
                    // used for both.
                    if (rdsp.Checked == true)
                    {
                        ObjrptView.ReportName = "GSTRSummaryF1_3B.rpt";
                    }
                    else
                    {
                        ObjrptView.ReportName = "GSTRSummaryF2_3B.rpt";
                    }
                    ObjrptView.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> ObjParameters = new List<AmisysItem>();
                    ObjParameters.Add(new AmisysItem("MacId", 0, Program.oGlobal.MacId.ToString(), 0));
                    ObjParameters.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ObjParameters.Add(new AmisysItem("FromDate", 0, amPeriod.FromDate.ToShortDateString(), 0));
                    ObjParameters.Add(new AmisysItem("ToDate", 0, amPeriod.ToDate.ToShortDateString(), 0));
                    ObjrptView.ParameterList = ObjParameters;
                    if (chkEmail.Checked == true)
                    {
                        ObjrptView.blnmail = true;
                        ObjrptView.ToEmail = txtToMail.Text.ToString();
                        ObjrptView.Load_Function();
                        MessageBox.Show("Successfully sent mail");
                    }
                    else
                    {
                        ObjrptView.Show();
                    }
                }
                else if (cmbInvType.Text == "GST Summary")
                {
                    // This report fills no table first. It gets only a header flag, the current
                    // year and the period.
                    rptViewer ObjrptView = new rptViewer();
                    ObjrptView.ReportName = "rptGSTSummary.rpt";
                    ObjrptView.ReportPath = Program.oGlobal.RptPath;
                    // Dates are formatted as year-month-day with four-digit year and two-digit
                    // month and day, independent of the user's short date setting.
                    string f = amPeriod.FromDate.ToString("yyyy-MM-dd");
                    string t = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    List<AmisysItem> ObjParameters = new List<AmisysItem>();
                    ObjParameters.Add(new AmisysItem("HeaderVisible", 0, "Y", 0));
                    ObjParameters.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ObjParameters.Add(new AmisysItem("FromDate", 0, f, 0));
                    ObjParameters.Add(new AmisysItem("ToDate", 0, t, 0));
                    ObjrptView.ParameterList = ObjParameters;
                    if (chkEmail.Checked == true)
                    {
                        ObjrptView.blnmail = true;
                        ObjrptView.ToEmail = txtToMail.Text.ToString();
                        ObjrptView.Load_Function();
                        MessageBox.Show("Successfully sent mail");
                    }
                    else
                    {
                        ObjrptView.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The only branch point between the two export families is the rdexcel1 radio, which
        /// cmbInvType_SelectedIndexChanged sets for each format.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (rdexcel1.Checked)
            {
                ExportInCsv();
            }
            else
            {
                ExportInExcel();
            }
        }

        /// <summary>
        /// Validates mail, then requires an output folder, then calls the CSV builder that matches
        /// the exact label. Labels with no CSV branch, such as 2A and 3B, fall through and nothing
        /// is written; the selection handler normally moves those to Excel.
        /// </summary>
        public void ExportInCsv()
        {
            if (!Validate_Mail())
            {
                return;
            }
            // txtBackupLoc is hidden on the form, so its value normally comes only from Load. It
            // is empty only if something clears it.
            if (txtBackupLoc.Text == "")
            {
                MessageBox.Show("Select Path First For Save Excel File");
                return;
            }
            else if (cmbInvType.Text == "GSTR - 1 (GST Offline Tool V_1.3 ~ Oct. 17)")
            {
                GSTR1_ForCSV_OCT_17();
            }
            else if (cmbInvType.Text == "GSTR - 2 (GST Offline Tool V_1.3 ~ Oct. 17)")
            {
                GSTR2_ForCSV_OCT_17();
            }
            else if (cmbInvType.Text == "GSTR - 1 (GST Offline Tool V_1.5 ~ Feb. 10)" )
            {
                GSTR1_ForCSV_Feb_18();
            }
            else if (cmbInvType.Text == "GSTR - 2 (GST Offline Tool V_1.5 ~ Feb. 10)")
            {
                GSTR2_ForCSV_Feb_18();
            }
            else if (cmbInvType.Text == "GSTR - 1 (Version V_1.7)")
            {
                GSTR1_ForCSV_oct_20();
            }
            else if (cmbInvType.Text == "GSTR - 2 (Version V_1.7)")
            {
                GSTR2_ForCSV_Oct_20();
            }
            else if (cmbInvType.Text == "GSTR - 1 (Version V_1.8)" )
            {
                GSTR1_ForCSV_jun_21();
            }
            else if (cmbInvType.Text == "GSTR - 1 (Version V2.1)")
            {
                GSTR1_ForCSV_jun_25();
            }
            else if (cmbInvType.Text == "GSTR - 2 (Version V_1.8)")
            {
                GSTR2_ForCSV_jun_21();
            }
        }

        /// <summary>
        /// Same guards as ExportInCsv, followed by dispatch to the Excel builders. Several GSTR-2
        /// labels share GSTR2_ForExcel_OCT_17, while each GSTR-1 label has its own builder.
        /// </summary>
        public void ExportInExcel()
        {
            if (!Validate_Mail())
            {
                return;
            }
            if (txtBackupLoc.Text == "")
            {
                MessageBox.Show("Select Path First For Save Excel File");
                return;
            }
            else if (cmbInvType.Text == "GSTR - 1 (GST Offline Tool V_1.3 ~ Oct. 17)")
            {
                GSTR1_ForExcel_OCT_17();
            }
            else if (cmbInvType.Text == "GSTR - 2 (GST Offline Tool V_1.3 ~ Oct. 17)")
            {
                GSTR2_ForExcel_OCT_17();
            }
            else if (cmbInvType.Text == "GSTR - 1 (GST Offline Tool V_1.5 ~ Feb. 10)")
            {
                GSTR1_ForExcel_Feb_18();
            }
            else if (cmbInvType.Text == "GSTR - 2 (GST Offline Tool V_1.5 ~ Feb. 10)")
            {
                GSTR2_ForExcel_OCT_17();
            }
            else if (cmbInvType.Text == "GSTR - 1 (Version V_1.7)")
            {
                GSTR1_ForExcel_OCT_20();
            }
            else if (cmbInvType.Text == "GSTR - 2 (Version V_1.7)")
            {
                GSTR2_ForExcel_OCT_17();
            }
            else if (cmbInvType.Text == "GSTR - 1 (Version V_1.8)")
            {
                GSTR1_ForExcel_jun_21();
            }
            else if (cmbInvType.Text == "GSTR - 1 (Version V2.1)")
            {
                GSTR1_ForExcel_jun_25();
            }
            else if (cmbInvType.Text == "GSTR - 2 (Version V_1.8)")
            {
                GSTR2_ForExcel_OCT_17();
            }
            else if (cmbInvType.Text == "GSTR - 2A")
            {
                GSTR2A();
            }
            else if (cmbInvType.Text == "GSTR3B V_3.0" || cmbInvType.Text == "GSTR3B V_4.0" )
            {
                GSTR3B_JAN_18_Excel();
            }
        }

        /// <summary>
        /// Builds a GSTR-1 workbook for the chosen period. It copies a template into a month
        /// folder, opens the copy in Excel, has each sheet filler write and save its rows, closes
        /// the workbooks, and optionally zips the folder and mails it. Excel is started before the
        /// try block, so the finally block can always quit that instance.
        /// </summary>
        public void GSTR1_ForExcel_OCT_17()
        {
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
            Microsoft.Office.Interop.Excel.Workbooks objworkbooks = excelApp.Workbooks;
            Microsoft.Office.Interop.Excel.Workbook EXE_File;
            object myTypeMissing = System.Reflection.Missing.Value;
            try
            {
                Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
                DateTime fromdate = amPeriod.FromDate;
                DateTime Todate = amPeriod.ToDate;
                // Month name and two-digit year come from FromDate using the current culture. For
                // example, a FromDate in March gives "March" and "25" for that year, so the folder
                // becomes "<root>March_25\<format label>\".
                string MonthName=fromdate.ToString("MMMM");
                string Year = fromdate.ToString("yy");
                // The full combo label becomes a folder name, so labels must use only characters
                // valid in Windows paths.
                string fileRoot = txtBackupLoc.Text.ToString() + MonthName +"_"+ Year + "\\" + cmbInvType.Text.ToString() + "\\";
                if (!System.IO.Directory.Exists(fileRoot))
                {
                    System.IO.Directory.CreateDirectory(fileRoot);
                }
                string SourceTemplateName = "";
                // ExportInExcel calls this method only for the label tested here. For any other
                // text, SourceTemplateName stays empty and File.Copy throws into the catch below.
                if (cmbInvType.Text == "GSTR - 1 (GST Offline Tool V_1.3 ~ Oct. 17)")
                {
                    SourceTemplateName = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\GSTR1\\GSTR1.xlsx";
                }

                string FileName = "GSTR-1_" + txtAccountName.Text.ToString() + "_" + MonthName + "_" + Year + ".xlsx";
                string FinalFileName = fileRoot + FileName;
                // File.Copy without the overwrite flag throws when the target exists. Deleting
                // first means each export starts from a fresh copy of the template and replaces
                // the previous output for that month.
                if (System.IO.File.Exists(FinalFileName) == true)
                {
                    System.IO.File.Delete(FinalFileName);
                    System.IO.File.Copy(SourceTemplateName, FinalFileName);
                }
                else
                {
                    System.IO.File.Copy(SourceTemplateName, FinalFileName);
                }
                string fileTarget = cmbInvType.Text.ToString();
                string orderBy = "";
                // "D" asks the data layer to sort by date and "N" by invoice number. The number
                // option is the designer default, and both radios are hidden on the form.
                if (rbtnOrderBydate.Checked == true)
                {
                    orderBy = "D";
                }
                else
                {
                    orderBy = "N";
                }
                ObjInvoiceFilter.OrderByFlag = orderBy;
                ObjInvoiceFilter.FromDate = fromdate;
                ObjInvoiceFilter.ToDate = Todate;
                // FileName now holds the same full path as FinalFileName, and the copied template
                // is what gets opened.
                FileName = fileRoot + FileName;
                // Missing.Value fills every optional Open argument, so Excel's own defaults apply
                // to each.
                EXE_File = objworkbooks.Open(FileName, myTypeMissing, myTypeMissing, myTypeMissing, myTypeMissing, myTypeMissing, myTypeMissing, myTypeMissing, myTypeMissing, myTypeMissing, myTypeMissing, myTypeMissing, myTypeMissing, myTypeMissing, myTypeMissing);

                // Each filler takes the shared workbook and filter. Invoice_b2b_Excel_OCT_17
                // catches and logs its own errors, so a failure there does not stop the later
                // sheets from being filled.
                Invoice_b2b_Excel_OCT_17(ref EXE_File, ObjInvoiceFilter);
                Invoice_b2cl_Excel_OCT_17(ref EXE_File, ObjInvoiceFilter);
                Invoice_b2cs_Excel_OCT_17(ref EXE_File, ObjInvoiceFilter);
                Invoice_hsn_Excel_OCT_17(ref EXE_File, ObjInvoiceFilter);
                Invoice_cdnr_Excel_OCT_17(ref EXE_File, ObjInvoiceFilter);
                Invoice_cdnur_Excel_OCT_17(ref EXE_File, ObjInvoiceFilter);
                // Closing the Workbooks collection closes every workbook open in this Excel
                // instance, including the one just filled.
                objworkbooks.Close();
                if (chkEmail.Checked == true)
                {
                    ICSharpCode.SharpZipLib.Zip.FastZip f = new ICSharpCode.SharpZipLib.Zip.FastZip();
                    // Dropping the trailing backslash turns the format folder into a path. The zip
                    // is created beside that folder with ".zip" appended, and the true argument
                    // includes subfolders.
                    fileTarget = fileRoot.Substring(0, fileRoot.Length - 1);
                    f.CreateZip(fileTarget + ".zip", fileTarget, true, "");
                    Send_Email(fileTarget + ".zip", txtToMail.Text.ToString(), "GSTR-1 Excel");
                }
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Turning alerts off first keeps Quit from stopping on a save prompt. This block
                // runs whether the export succeeded or failed.
                excelApp.DisplayAlerts = false;
                excelApp.Quit();
            }
        }

        /// <summary>
        /// Fills the "b2b" sheet with one row per invoice returned for the period, with InvType and
        /// OtherRefNo both set to "I" on the shared filter. Cell indexes are relative to the first
        /// cell of the sheet's used range, and rows start at 5. The workbook is saved once after
        /// the last row.
        /// </summary>
        public void Invoice_b2b_Excel_OCT_17(ref Microsoft.Office.Interop.Excel.Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet Worksheet = (Microsoft.Office.Interop.Excel.Worksheet)myExcelWorkbook.Worksheets["b2b"];
                Microsoft.Office.Interop.Excel.Range range = Worksheet.UsedRange;
                System.Data.DataTable dt = new System.Data.DataTable();
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_B2b_cdnr_110918(ref dt, ObjInvoiceFilter);
                // k is the output row. It starts at 5, and rows above it are left as the template
                // has them.
                Int64 k = 5;
                String GSTIN, InvoiceNo, GSTStateName, ReverseCharge, Inv_Type;
                DateTime InvDate;
                double InvValue , TaxRate, TaxableValue, CessAmt;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Every field is reset for each row so a value from the previous invoice
                    // cannot carry over when a column is empty.
                    GSTIN = "";
                    ReverseCharge = "N";
                    Inv_Type = "Regular";
                    GSTStateName = "";
                    InvoiceNo = "";
                    InvValue = 0;
                    TaxRate = 0;
                    TaxableValue = 0;
                    CessAmt = 0;
                    InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    InvDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    InvValue = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    TaxableValue = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                    // With the prefix box ticked, the invoice number becomes prefix, hyphen and
                    // number. For example, prefix "SI" and number "102" give "SI-102".
                    if (chkPrefix.Checked == true)
                    {
                        InvoiceNo = dt.Rows[i]["IM_Prefix"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString();
                    }
                    else
                    {
                        InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    }
                    // A DataRow indexer returns DBNull rather than null for a database null, and
                    // DBNull.ToString() is an empty string. So the empty-string test is what keeps
                    // a missing rate at 0.
                    if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                    {
                        TaxRate = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                    }

                    if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                    {
                        GSTIN = dt.Rows[i]["AD_CGSTNo"].ToString();
                    }
                    if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                    {
                        // The place of supply is written as code, hyphen and state name. For
                        // example, code "10" with name "StateName" gives "10-StateName".
                        GSTStateName = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                    }
                    // An empty IM_Remarks3 keeps the defaults "Regular" and reverse charge "N".
                    // "Registered" maps to "Regular" with "N". Any other non-empty value writes a
                    // blank invoice type with reverse charge "Y".
                    if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                    {
                        Inv_Type = dt.Rows[i]["IM_Remarks3"].ToString();
                        if (Inv_Type == "Registered")
                        {
                            Inv_Type = "Regular";
                        }
                        else
                        {
                            Inv_Type = "";
                        }
                        if (Inv_Type == "Regular")
                        {
                            ReverseCharge = "N";
                        }
                        else
                        {
                            ReverseCharge = "Y";
                        }
                    }
                    if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                    {
                        CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                    }

                    // The column layout is 1 GSTIN, 2 invoice number, 3 date, 4 invoice value, 5
                    // place of supply, 6 reverse charge, 7 invoice type, 9 rate, 10 taxable value
                    // and 11 cess. Column 8 is not written, so whatever the template holds there
                    // stays.
                    range.Cells[k, 1] = GSTIN.ToString();
                    range.Cells[k, 2] = InvoiceNo.ToString();
                    // The "MMM" month abbreviation follows the current culture, so the date text
                    // depends on the machine's language settings.
                    range.Cells[k, 3] = InvDate.ToString("dd-MMM-yyyy");
                    range.Cells[k, 4] = Convert.ToDouble(InvValue);
                    range.Cells[k, 5] = GSTStateName.ToString();
                    range.Cells[k, 6] = ReverseCharge.ToString();
                    range.Cells[k, 7] = Inv_Type.ToString();
                   
                    range.Cells[k, 9] = Convert.ToDouble(TaxRate);
                    range.Cells[k, 10] = Convert.ToDouble(TaxableValue);
                    range.Cells[k, 11] = Convert.ToDouble(CessAmt);
                    k++;
                }
                // A single save after the loop writes every row to the copied file. An exception
                // before this point leaves the written cells unsaved by this method.
                myExcelWorkbook.Save();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
