/*
 * Turns the rows ticked in dataGridView1 into printed reports and refreshes the grid when filter
 * controls change. The print methods read each checked, visible row's IM_Id and split the rows
 * into reference and ordinary groups, by the "reference" text in column 5 or by a LightYellow back
 * colour on column 1. The ids then go either into comma-separated report parameters for a
 * rptViewer, or into a staging table through Program.ObjInvoiceDL, which is always cleared with
 * Delete_rpt_invoice before any insert, and that report is opened with only Program.oGlobal.MacId.
 * After a successful print the check column is reset to 0 and chkSelectAll is unticked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ABM6_Item;
using ABM6_Invoice;
using Weldano;
using ObbeNix;
using System.Reflection;
using ABM6_Reports;
using ABM_6.MDI;
using CrystalDecisions.CrystalReports.Engine;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceTMTList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs up to two reports from one selection: ordinary rows go to the report chosen in
        /// cmbPrintList, and reference rows go to its paired reference report. For example, checked
        /// rows with IM_Id 12 (ordinary), 15 (reference) and 18 (ordinary) give strIds "12,18" for
        /// the main report and strIds1 "15" for the second, so both viewers open. Unlike
        /// Print_InvoiceListWithRefrence, an empty group is left empty and its report is skipped
        /// rather than sent "0".
        /// </summary>
        public void Print_InvoiceListNew()//with reference
        {
            try
            {
                string strIds = "";
                string strIds1 = "";


                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;


                int intTotalRow = dataGridView1.Rows.Count - 1;
                int intCount = 0;
                int intCountRef = 0;
                long[] intIds = new long[intTotalRow];
                long[] intIds1 = new long[intTotalRow];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean returns false for a null cell and for the 0 written back
                    // after printing, so unset and cleared rows both count as unchecked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intIds3 = 0;

                        // A checked row that is hidden, for example by a grid filter, is skipped,
                        // so only rows the user can see are printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                          // The null check comes first so an empty column 5 cell does not throw on
                          // ToString; null and any text other than exactly "reference" put the row
                          // in the ordinary group.
                          if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                        {
                         // long.Parse throws if IM_Id is empty or not numeric, which jumps to the
                         // catch block, so no report is produced for the whole selection.
                         intIds3 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                         strIds1 = strIds1 + intIds3.ToString() + ",";
                         intIds1[intCountRef] = intIds3;
                         intCountRef++;
                        }
                        else
                        {
                            intIds3 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + intIds3.ToString() + ",";
                            intIds[intCount] = intIds3;
                            intCount++;
                        }

                        }
                    }
                }

                // The empty if-branch means the method only carries on when at least one checked,
                // visible row was collected in either group.
                if (intCount > 0 || intCountRef>0)
                { }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Removes the trailing comma left by the loop, so "12,18," becomes "12,18"; the
                // length check keeps Substring from running on an empty string.
                if (strIds.Length > 0)
                    strIds = strIds.Substring(0, strIds.Length - 1);

                if (strIds1.Length > 0)
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);


                // The report flags are plain "Y"/"N" strings taken from the check boxes.
                string sHeaderVisible = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    sHeaderVisible = "Y";
                }
                else
                {
                    sHeaderVisible = "N";
                }

                string sPymt = "N";

                if (chkWithPymtDays.Checked == true)
                {
                    sPymt = "Y";
                }
                else
                {
                    sPymt = "N";
                }


                string sOrder = "D";

                // Only the exact text "Date" gives "D"; any other text, including an empty box,
                // gives "N".
                if (cmbOrderBy.Text == "Date")
                {
                    sOrder = "D";
                }
                else
                {
                    sOrder = "N";
                }


                string sReportName = "";
                string sReportName1 = "";

                // These defaults stand whenever cmbPrintList.Text matches no branch below, and the
                // comparisons are exact and case-sensitive. Branches that set only sReportName
                // keep the default "OPReferenceList1.rpt" for the reference rows.
                sReportName = "rptInvoiceList.rpt";
                sReportName1 = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    sReportName = "rptCustomerWiseSummary.rpt";
                    sReportName1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    sReportName = "rptAgentWiseSummary.rpt";
                    sReportName1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    sReportName = "rptCustDueList.rpt";
                    sReportName1 = "OPInvoiceList1.rpt";

                }
                else if (cmbPrintList.Text == "Cust Bill Paid List")
                {

                    sReportName = "rptCustPaidList.rpt";
                }
                else if (cmbPrintList.Text == "Customer Sales Register")
                {
                    sReportName = "rptCustomerWiseInvoiceList.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    sReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {

                    sReportName = "rptCustDueListL.rpt";
                    sReportName1 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {

                    sReportName = "rptAgentWiseDueList.rpt";
                    sReportName1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    sReportName = "AgentCustSummary1.rpt";
                    sReportName1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {

                    sReportName = "AgentSummary1.rpt";
                    sReportName1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding All Bill")
                {

                    sReportName = "AgentCommOutStanding.rpt";
                    sReportName1 = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {

                    sReportName = "GSTCommissionBillList.rpt";
                    sReportName1 = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {

                    sReportName = "GSTCommissionBillSummary.rpt";
                    sReportName1 = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    sReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    sReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    sReportName = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    sReportName = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "InvoiceList1")
                {

                    sReportName = "rptInvoiceList1.rpt";
                }

            // ToShortDateString follows the current culture, so the header text can differ from
            // one machine to another.
            string sHeadeDate = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

            
                // The same variables are reused for the reference report below, where a new viewer
                // and a new parameter list are created so the ordinary report's settings do not
                // carry over.
                ABM_6.Reports.Master.rptViewer ojrpt = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> MyParamCol = new List<AmisysItem>();

                // The ordinary report runs only when at least one ordinary row was selected.
                if (strIds.Length > 0)
                {
                    ojrpt.ReportName = sReportName;
                    ojrpt.ReportPath = Program.oGlobal.RptPath;

                    MyParamCol.Add(new AmisysItem("HeaderVisible", 0, sHeaderVisible, 0));
                    // The parameter is named "strIds1" but carries the ordinary ids; the reference
                    // report below sends its own ids under the same name.
                    MyParamCol.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    MyParamCol.Add(new AmisysItem("PymtDaysFlag", 0, sPymt, 0));
                    MyParamCol.Add(new AmisysItem("OrderBy", 0, sOrder, 0));
                    MyParamCol.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    MyParamCol.Add(new AmisysItem("Header", 0, sHeadeDate, 0));
                    // The custom "yyyy-MM-dd" format gives the same text on every culture, unlike
                    // the header dates above.
                    string strDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    MyParamCol.Add(new AmisysItem("Todate", 0, strDate.ToString(), 0));

                    // The header name is this fixed text whatever report was picked in
                    // cmbPrintList.
                    string ltHeaderName = "CUSTOMER DUE LIST";
                    MyParamCol.Add(new AmisysItem("HeaderName", 0, ltHeaderName, 0));

                    string BankAccIds = "";
                    // The bank and cash group ids are joined with a comma, for example 5 and 6
                    // give "5,6", and the result of GetIds is passed on as BankAccIds.
                    BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString()+","+Program.oGlobal.GrpCash.ToString());
                    MyParamCol.Add(new AmisysItem("BankAccIds", 0, BankAccIds, 0));

                    MyParamCol.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    MyParamCol.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    MyParamCol.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    MyParamCol.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    MyParamCol.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    MyParamCol.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));


                    ojrpt.ParameterList = MyParamCol;

                    // Email takes precedence: when both chkEmail and chkWhatsapp are ticked only
                    // the email branch runs, and when neither is ticked the viewer is simply
                    // shown.
                    if (chkEmail.Checked == true)
                    {
                        ojrpt.blnmail = true;
                        ojrpt.ToEmail = MailId;
                        ojrpt.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {

                        // If the save dialog is cancelled, FilePath stays empty and Load_Function
                        // is still called with that empty FileName.
                        string FilePath = "";
                        SaveFileDialog save = new SaveFileDialog();
                        save.Title = "Save PDF Files";
                        if (save.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is appended whatever name was typed, so choosing "inv" gives
                            // "inv.pdf".
                            FilePath = save.FileName + ".pdf";

                        }
                        ojrpt.FileName = FilePath;
                        ojrpt.blnwhatapp = true;
                        ojrpt.ToNumber = WhatsAppNo;
                        ojrpt.Load_Function();
                    }
                    else
                    {
                        ojrpt.Show();
                    }

                   

                }

                // The reference report gets only three parameters (header flag, ids, current
                // year), not the payment, ordering, date or account parameters of the main report.
                if (strIds1.Length > 0)
                {

                    ojrpt = new ABM_6.Reports.Master.rptViewer();
                    ojrpt.ReportName = sReportName1;
                    ojrpt.ReportPath = Program.oGlobal.RptPath;

                    MyParamCol = new List<AmisysItem>();

                    MyParamCol.Add(new AmisysItem("HeaderVisible", 0, sHeaderVisible, 0));
                    MyParamCol.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    MyParamCol.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ojrpt.ParameterList = MyParamCol;

                    if (chkEmail.Checked == true)
                    {
                        ojrpt.blnmail = true;
                        ojrpt.ToEmail = MailId;
                        ojrpt.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {

                        string FilePath = "";
                        SaveFileDialog save = new SaveFileDialog();
                        save.Title = "Save PDF Files";
                        if (save.ShowDialog() == DialogResult.OK)
                        {
                            FilePath = save.FileName + ".pdf";

                        }
                        ojrpt.FileName = FilePath;
                        ojrpt.blnwhatapp = true;
                        ojrpt.ToNumber = WhatsAppNo;
                        ojrpt.Load_Function();
                    }
                    else
                    {
                        ojrpt.Show();
                    }

                   
                }


                // The reset runs only after both reports were dispatched without an exception, so
                // a failed print leaves the user's ticks in place.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Writing 0 makes Convert.ToBoolean read every row as unchecked on the next
                    // print.
                    dataGridView1[0, i].Value = 0;
                }


            }
            catch (Exception err)
            {
                // LogMessage is a form-level field; the text includes the form name and the
                // running method's name, is shown to the user and is written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Produces a single report that receives both groups at once: here reference rows go into
        /// strIds and intIds1, and ordinary rows into strIds1 and intIds. Only strIds is sent as
        /// the "strIds1" parameter, while both arrays are handed to the viewer through intid and
        /// intRefid. Only three report choices are recognised, OrderBy is fixed to "D", and the
        /// result is always shown on screen with no email or WhatsApp path.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "";
                string strIds1 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intTotalRow = dataGridView1.Rows.Count - 1;
                int intCount = 0;
                int intCountRef = 0;
                // Both arrays have Rows.Count - 1 slots; slots not filled stay 0 and are passed to
                // the viewer together with the filled ones.
                long[] intIds = new long[intTotalRow];
                long[] intIds1 = new long[intTotalRow];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intIds3 = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Same rule as in Print_InvoiceListNew: only the exact text
                            // "reference" in column 5 sends a row to the reference group.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                intIds3 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intIds1[intCountRef] = intIds3;
                                strIds = strIds + intIds3.ToString() + ",";
                                intCountRef++;
                            }
                            else
                            {
                                intIds3 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intIds[intCount] = intIds3;
                                strIds1 = strIds1 + intIds3.ToString() + ",";
                                intCount++;
                            }
                        }
                    }
                }

                if (intCount > 0 || intCountRef > 0)
                { }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty group becomes "0" instead of an empty string, so the report always
                // receives a value; with no reference rows selected, the "strIds1" parameter is
                // "0".
                if (strIds.Length > 0)
                    strIds = strIds.Substring(0, strIds.Length - 1);
                else
                    strIds = "0";

                if (strIds1.Length > 0)
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                else
                    strIds1 = "0";

                string sHeaderVisible = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    sHeaderVisible = "Y";
                }
                else
                {
                    sHeaderVisible = "N";
                }

                string sPymt = "N";

                if (chkWithPymtDays.Checked == true)
                {
                    sPymt = "Y";
                }
                else
                {
                    sPymt = "N";
                }

                ABM_6.Reports.Master.rptViewer ojrpt = new ABM_6.Reports.Master.rptViewer();
                ojrpt.ReportName = "rptInvoiceList.rpt";

                // Any cmbPrintList text other than these two keeps "rptInvoiceList.rpt", even
                // choices that Print_InvoiceListNew maps to other reports.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    ojrpt.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    ojrpt.ReportName = "rptAgentWiseSummary.rpt";
                }

                string sHeadeDate = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                ojrpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> MyParamCol = new List<AmisysItem>();
                MyParamCol.Add(new AmisysItem("HeaderVisible", 0, sHeaderVisible, 0));
                MyParamCol.Add(new AmisysItem("strIds1", 0, strIds, 0));
                MyParamCol.Add(new AmisysItem("PymtDaysFlag", 0, sPymt, 0));
                MyParamCol.Add(new AmisysItem("OrderBy", 0, "D", 0));
                MyParamCol.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                MyParamCol.Add(new AmisysItem("Header", 0, sHeadeDate, 0));
                ojrpt.ParameterList = MyParamCol;
                ojrpt.intid = intIds;
                ojrpt.intRefid = intIds1;

                ojrpt.Show();

                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }


            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints through the rpt_invoice staging table: the table is cleared, reference rows are
        /// inserted when chkShowreference is ticked, ordinary rows are inserted, and then the
        /// report is opened with only the machine id. The clear runs before the selection check, so
        /// pressing the button with nothing ticked still empties the table.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intTotalRow = dataGridView1.Rows.Count;
                string strconn = "";
                List<long> intPageSetting = new List<long>();
                DataGridViewRow dgvr = new DataGridViewRow();

                // If the grid has no current row, CurrentRow is null and reading Index throws,
                // which ends in the catch block before anything is printed; the index is kept in
                // the form field intRow.
                dgvr = dataGridView1.CurrentRow;
                intRow = dgvr.Index;
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                //--- for reference
                string strIds = "";
                int intCount = 0;

                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < intTotalRow; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long r = 0;
                            // In this method a row counts as a reference row when its column 1
                            // cell has a LightYellow back colour; the colours are compared by
                            // their string form, so the cell must carry that named colour.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    r = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + r.ToString() + ",";
                                    intCount++;
                                }
                            }
                        }
                    }
                    // intCount > 0 guarantees a trailing comma exists, so the Substring is safe;
                    // the ids then go to Insert_DataFromReference_In_RptInvoice as one
                    // comma-separated string.
                    if (intCount > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        res = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                // strIds is cleared for the second pass, but intCount is not, so it ends up
                // counting the checked rows from both passes.
                strIds = "";

                for (int i = 0; i < intTotalRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long r = 0;

                        // The second pass takes every checked, visible row without the LightYellow
                        // colour, whether or not chkShowreference is ticked; with it unticked,
                        // checked yellow rows are left out altogether.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                r = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + r.ToString() + ",";
                                intCount++;
                            }
                        }
                    }
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }

                // Because intCount covers both passes, the warning appears only when neither pass
                // found a row, and by then the staging table has already been cleared.
                if (intCount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Reports.Master.rptViewerCustomer oj = new Reports.Master.rptViewerCustomer();

                // Only the exact text "Cust Due List" selects InvoiceList.rpt; every other choice
                // prints CustWiseInvoiceList.rpt, and strconn carries the same file name for the
                // direct-print call.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    oj.ReportName = "InvoiceList.rpt";
                    strconn = "InvoiceList.rpt";
                }
                else
                {
                    oj.ReportName = "CustWiseInvoiceList.rpt";
                    strconn = "CustWiseInvoiceList.rpt";
                }
                   

                oj.ReportPath = Program.oGlobal.RptPath;
                oj.ParameterFieldCount = 3;
                // Only args[0] is filled; the other nine slots stay null although three parameter
                // fields are declared.
                string[] args = new string[10];

                args[0] = Program.oGlobal.MacId.ToString();

                // With preview off the report goes straight to MyDirect_PrintToPrinter with the
                // file name, path, field count 3 and args; with preview on, the viewer is shown
                // with the same MacId in item[0].
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strconn, Program.oGlobal.RptPath, 3, args);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    oj.item[0] = Program.oGlobal.MacId.ToString();
                    oj.Show();
                }

                int intRowCount = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;

                for (int i = 0; i < intRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints SalesRegister.rpt through the staging table. Unlike btnInvoiceList1_Click, the
        /// selection is checked before the table is cleared, so an empty selection leaves
        /// rpt_invoice untouched. Get_Selected_Invoices returns the id string passed to
        /// Insert_Data_In_RptInvoice and reports how many rows it found through intCount.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intTotalRow = dataGridView1.Rows.Count;
                string strconn = "";
                List<long> intPageSetting = new List<long>();
                DataGridViewRow dgvr = new DataGridViewRow();

                // A null CurrentRow makes this line throw into the catch block, so the report
                // needs a current row even though the ids come from the check column.
                dgvr = dataGridView1.CurrentRow;
                intRow = dgvr.Index;
 int intCount = 0;

                string strIds = Get_Selected_Invoices(ref intCount);

                if (intCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                 int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice ojInvoice = new ABM6_Invoice.Defination.Invoice();
                string strTypeOption = "";

                strTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                 // Originaldup is a form field; it is set to "Original" before every sales
                 // register print.
                 Originaldup = "Original";


                // The insert must follow Delete_rpt_invoice, or rows left from an earlier print
                // would also appear in the report.
                res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);

                Reports.Master.rptViewerCustomer oj = new Reports.Master.rptViewerCustomer();
                oj.ReportName = "SalesRegister.rpt";
                strconn = "SalesRegister.rpt";
                oj.ReportPath = Program.oGlobal.RptPath;
                oj.ParameterFieldCount = 3;



 

                string[] args = new string[10];

                 args[0] = Program.oGlobal.MacId.ToString();


                // Same split as btnInvoiceList1_Click: direct print when preview is off, viewer
                // with MacId when it is on.
                if (chkPrintPreview.Checked == false)
                {

                    rptViewerCustomer.MyDirect_PrintToPrinter(strconn, Program.oGlobal.RptPath, 3, args);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    oj.item[0] = Program.oGlobal.MacId.ToString();
                    oj.Show();
                }

                                int intRowCount = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;

                for (int i = 0; i < intRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // The grid is refilled only while FilterFlag is "T"; with any other value a new
                // selection leaves the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds due data for one selected id and shows CustomerDueList.rpt. The second pair of
        /// assignments overrides the first, so Insert_DueData_In_RptInvoiceNew always receives flag
        /// "A" with alstagent.SelId, and the alstFilter selection does not reach the call.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string sFlag = "";
                long lId = 0;
                // The staging table is cleared first so the due data inserted below is all the
                // report reads.
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                sFlag = "C";
                lId = alstFilter.SelId;

                sFlag = "A";
                lId = alstagent.SelId;
                // The period dates go in as DateTime values from amPeriod, not as formatted text.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lId, sFlag, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer oj = new Reports.Master.rptViewerCustomer();
                oj.ReportName = "CustomerDueList.rpt";
                oj.ReportPath = Program.oGlobal.RptPath;
                oj.ParameterFieldCount = 3;
                // The viewer gets only the machine id; which rows it shows depends on the data
                // inserted above.
                oj.item[0] = Program.oGlobal.MacId.ToString();
                oj.Show();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // Same FilterFlag rule as cmbSales_SelectedIndexChanged.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Performs the same clear-and-insert steps as btnDueList_Click, with the same flag "A" and
        /// agent id, but shows AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string sFlag = "";
                long lId = 0;
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                sFlag = "C";
                lId = alstFilter.SelId;

                sFlag = "A";
                lId = alstagent.SelId;
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lId, sFlag, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer oj = new Reports.Master.rptViewerCustomer();
                oj.ReportName = "AgentDueList.rpt";
                oj.ReportPath = Program.oGlobal.RptPath;
                oj.ParameterFieldCount = 3;
                oj.item[0] = Program.oGlobal.MacId.ToString();
                oj.Show();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike the combo handlers this refill has no FilterFlag check, so every change to the
        /// city text, including the one made by txtCity_KeyDown, reloads the grid.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key that reaches KeyDown opens a city picker listing keyword group 2 from
        /// Program.ObjKeywordDL. A letter key (key values 65 to 90, A to Z) seeds the picker's
        /// input with the key name, so pressing C starts it with "C"; other keys open it unseeded.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                Weldano.AmisysItem SelItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<Keyword> ltItemGroup = new List<Keyword>();
                ltItemGroup = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> MyItem = new List<Weldano.AmisysItem>();

                for (int i = 0; i < ltItemGroup.Count; i++)
                {
                    // Each keyword becomes an item holding its key value and group number for the
                    // picker.
                    MyItem.Add(new Weldano.AmisysItem(ltItemGroup[i].KeyValue__Z_KeyValue, ltItemGroup[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = MyItem;
                // The picker is placed relative to gbWork with a fixed 300 by 350 size.
                frm.X_Axis = gbWork.Location.X + 710;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;
                // ShowDialog blocks until the picker closes; its SelItem text is then copied into
                // txtCity, which raises TextChanged and refills the grid when the text differs.
                frm.ShowDialog();
                SelItem = frm.SelItem;
                txtCity.Text = SelItem.Text;
                // The simulated Tab moves focus to the next control, so the user goes on after the
                // choice without pressing Tab.
                SendKeys.Send("{TAB}");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints through Read_InvoiceData_ToPrintNew with "Invoice" and then clears the ticks; if
        /// that call throws, the catch block runs and the ticks stay set.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int intRowCount = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;

                for (int i = 0; i < intRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
