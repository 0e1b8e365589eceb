/*
 * Turns the ticked, visible rows of dataGridView1 into report runs. Each print routine collects
 * IM_Id values into comma-separated lists, picks a report file either from cmbPrintList or by a
 * fixed name, and hands it to an rptViewer or rptViewerCustomer. There are two paths.
 * Print_InvoiceListNew and Print_InvoiceListWithRefrence pass the ID lists as report parameters.
 * The invoice list and sales register buttons instead call Delete_rpt_invoice(0) and then the
 * Insert_... methods of Program.ObjInvoiceDL, and give the report only MacId as its first item.
 * After printing, the list and register routines untick every row and chkSelectAll, while the
 * other handlers refill the grid on filter changes, open a city picker, or run due-list reports
 * for a customer or agent over amPeriod.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

using IxveRix.Defination;
using ABM6_Invoice.Defination;
using ABM6_Complaint.Defination;
using ABM6_Item.Defination;
using ClassLibrary1;
using System.Reflection;
using System.Web;
using ABM_6.Reports;
using ABM_6.Reports.Master;
using Weldano;
#endregion

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceList1 : Form
    {
        #region "print invoice list"
        /// <summary>
        /// Prints the ticked rows as up to two reports. Normal rows go to the report chosen by
        /// cmbPrintList with the full parameter set. Rows marked "reference" go to a paired report
        /// that gets only three parameters. Each report is shown, emailed to MailId, or saved as
        /// PDF and sent to WhatsAppNo, depending on chkEmail and chkWhatsapp.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            
            try
            {

                // strids collects the non-reference IDs for the main report and strIds1 the
                // reference IDs for the paired report. Each ID is appended with a trailing comma
                // that is trimmed after the loop.
                string strids = "";
                string strIds1 = "";
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;

                int intCount = dataGridView1.Rows.Count - 1;
                int intCount1 = 0;
                int intCount2 = 0;
                // These arrays are filled alongside the strings, with intCount1 and intCount2
                // marking the next free slot in each.
                long[] lngInvoiceIm_Id = new long[intCount];
                long[] lngInvoiceIm_Idref = new long[intCount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the tick box. Convert.ToBoolean treats a null value as false, so
                    // a row whose box was never touched counts as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true) // select   
                    {
                        long IMId = 0;
                        // Ticked rows that a filter has hidden are skipped, so only rows the user
                        // can see are printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {


                            // The null check comes first, so an empty column 5 falls to the
                            // non-reference branch instead of throwing on ToString.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {

                                // IM_Id must hold text that parses as a long. Anything else
                                // throws, and the catch block reports it before any report is
                                // built.
                                IMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds1 += IMId.ToString() + ",";
                                lngInvoiceIm_Idref[intCount2] = IMId;
                                intCount2++;

                            }
                            else
                            {
                                IMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strids += IMId.ToString() + ",";
                                lngInvoiceIm_Id[intCount1] = IMId;
                                intCount1++;
                            }
                        }
                    }
                }

                // With nothing ticked and visible, the warning is shown and the method returns
                // before building any report or clearing the selection.
                if (intCount1 > 0 || intCount2 > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strids.Length > 0)
                {
                    // Removes the trailing comma: ticked IDs 12 and 15 build "12,15," which
                    // becomes "12,15".
                    strids = strids.Substring(0, strids.Length - 1);
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }

                // Each control maps to a single-letter flag. HeaderVisible is "Y" or "N" from
                // ChkWithAddress, PymtDaysFlag is "Y" or "N" from chkWithPymtDays, and OrderBy is
                // "D" only when cmbOrderBy reads exactly "Date", otherwise "N".
                string newaddress = "Y";
                if (ChkWithAddress.Checked)
                {
                    newaddress = "Y";
                }
                else
                {
                    newaddress = "N";
                }
                string strPayment_Days_Flag = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPayment_Days_Flag = "Y";
                }
                else
                {
                    strPayment_Days_Flag = "N";
                }
                string orderby = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    orderby = "D";
                }
                else
                {
                    orderby = "N";
                }

                // The defaults pair rptInvoiceList.rpt with OPReferenceList1.rpt, and each
                // matching cmbPrintList text replaces the main name and sometimes the paired one.
                // Options that set only rptname, such as "OutStanding" or "InvoiceList1", keep
                // OPReferenceList1.rpt for reference rows. Any unlisted text keeps both defaults,
                // and because the comparisons are exact and case-sensitive, "outstanding" falls to
                // the defaults.
                string rptname = "";
                string Refrptname = "";
                rptname = "rptInvoiceList.rpt";
                Refrptname = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptname = "rptCustomerWiseSummary.rpt";
                    Refrptname = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptname = "rptAgentWiseSummary.rpt";
                    Refrptname = "OPAgentWiseSummary1.rpt";

                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    rptname = "rptCustDueList.rpt";
                    Refrptname = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    rptname = "rptTillDateCustomerDueList.rpt";

                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {

                    rptname = "rptCustDueListL.rpt";
                    Refrptname = "OPrptCustomerDueListL.rpt";

                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {

                    rptname = "rptAgentWiseDueList.rpt";
                    Refrptname = "OPrptAgentWiseDueList.rpt";

                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {

                    rptname = "AgentCustSummary1.rpt";
                    Refrptname = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {

                    rptname = "AgentSummary1.rpt";
                    Refrptname = "OPAgentSummary1.rpt";

                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {

                    rptname = "GSTCommissionBillList.rpt";
                    Refrptname = "GSTCommissionBillList.rpt";

                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {

                    rptname = "GSTCommissionBillSummary.rpt";
                    Refrptname = "GSTCommissionBillSummary.rpt";

                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {

                    // "Agent OutStanding Detail" and "OutStandingDetail" both select the same
                    // report file.
                    rptname = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {

                    rptname = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {

                    rptname = "rptOutstandingCust.rpt";

                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {

                    rptname = "rptCustDueListDetail.rpt";

                }
                else if (cmbPrintList.Text == "InvoiceList1")
                {

                    rptname = "rptInvoiceList1.rpt";

                }






                // Header uses ToShortDateString, so its date layout follows the current culture,
                // unlike the Todate parameter below.
                string Hdr = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();

                // This viewer and parameter list serve the main report. The reference report below
                // gets a fresh instance of each, so the two parameter sets stay apart.
                rptViewer frm = new Reports.Master.rptViewer();
                List<AmisysItem> lstParameters = new List<AmisysItem>();
                // The main report runs only when at least one ticked, visible row was not a
                // reference row.
                if (intCount1 > 0)
                {
                    frm.ReportName = rptname;
                    frm.ReportPath = Program.oGlobal.RptPath;
                    // Parameter names must match those defined in the report files. The
                    // non-reference ID list travels under the name "strIds1" even though it is
                    // built in strids.
                    lstParameters.Add(new AmisysItem("HeaderVisible", 0, newaddress, 0));
                    lstParameters.Add(new AmisysItem("strIds1", 0, strids, 0));
                    lstParameters.Add(new AmisysItem("PymtDaysFlag", 0, strPayment_Days_Flag, 0));
                    lstParameters.Add(new AmisysItem("OrderBy", 0, orderby, 0));
                    lstParameters.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    lstParameters.Add(new AmisysItem("Header", 0, Hdr, 0));

                    // Todate is always yyyy-MM-dd with no time part, whatever the current culture.
                    string dt = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    lstParameters.Add(new AmisysItem("Todate", 0, dt.ToString(), 0));
                    // HeaderName is always "CUSTOMER DUE LIST", whichever report cmbPrintList
                    // chose.
                    string strHdln = "CUSTOMER DUE LIST";
                    lstParameters.Add(new AmisysItem("HeaderName", 0, strHdln, 0));
                    string strBankIds = "";
                    // GetIds receives the bank and cash group numbers joined by one comma, and its
                    // result is passed to the report as BankAccIds.
                    strBankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    lstParameters.Add(new AmisysItem("BankAccIds", 0, strBankIds, 0));
                    // The account numbers below come from Program.oGlobal settings and are passed
                    // as strings under the names the report expects.
                    lstParameters.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    lstParameters.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    lstParameters.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    lstParameters.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    lstParameters.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    lstParameters.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    

                    frm.ParameterList = lstParameters;

                    // Email takes precedence when both boxes are ticked, and with neither ticked
                    // the viewer is simply shown. The email and WhatsApp branches call
                    // Load_Function instead of Show.
                    if (chkEmail.Checked)
                    {
                        frm.blnmail = true;
                        frm.ToEmail = MailId;
                        frm.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string fileName12 = "";

                        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                        saveFileDialog1.Title = "Save PDF Files";
                        // If the save dialog is cancelled, nothing is sent. A ".pdf" suffix is
                        // added when the name lacks it, so "inv" becomes "inv.pdf". A name that
                        // already ends in ".pdf" is kept as it is.
                        if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            fileName12 = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling returns from the whole method, so the reference report
                            // and the grid reset further down are skipped as well.
                            return;
                        }
                        frm.FileName = fileName12;
                        frm.blnwhatapp = true;
                        frm.ToNumber = WhatsAppNo;
                        frm.Load_Function();

                        
                    }
                    else
                    {
                        frm.Show();
                    }
                }
                // The reference report runs only when some ticked row had "reference" in column 5.
                // It does not depend on the main report, so one call can produce both.
                if (strIds1.Length > 0)
                {
                    frm = new Reports.Master.rptViewer();
                    frm.ReportName = Refrptname;
                    frm.ReportPath = Program.oGlobal.RptPath;
                    lstParameters = new List<AmisysItem>();
                    // Only the address flag, the reference ID list and the year are passed; the
                    // paired report gets no dates, order or account parameters.
                    lstParameters.Add(new AmisysItem("HeaderVisible", 0, newaddress, 0));
                    lstParameters.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    lstParameters.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                    frm.ParameterList = lstParameters;
                    if (chkEmail.Checked)
                    {
                        frm.blnmail = true;
                        frm.ToEmail = MailId;
                        frm.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string fileName12 = "";

                        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                        saveFileDialog1.Title = "Save PDF Files";
                        // Same save dialog and ".pdf" suffix rule as for the main report.
                        if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            fileName12 = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling here skips the selection reset, though the main report
                            // may already have been shown or sent by then.
                            return;
                        }
                        frm.FileName = fileName12;
                        frm.blnwhatapp = true;
                        frm.ToNumber = WhatsAppNo;
                        frm.Load_Function();


                    }
                    else
                    {
                        frm.Show();
                    }
                }
                // Unticking writes 0 into column 0, which Convert.ToBoolean reads as false on the
                // next run.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>", with the method name read by reflection. It is shown in a message
                // box and written to the exception log, so no exception leaves the handler; every
                // handler below uses the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Prints the ticked rows in a single viewer window. Both ID arrays go to the viewer as
        /// intid and intRefid next to the parameter list. Only three cmbPrintList options are
        /// recognised here, and OrderBy is always "D".
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {

                string strids = "";
                string strIds1 = "";
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;

                int intCount = dataGridView1.Rows.Count - 1;
                int intCount1 = 0;
                int intCount2 = 0;
                long[] lngInvoiceIm_Id = new long[intCount];
                long[] lngInvoiceIm_Idref = new long[intCount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true) // select   
                    {
                        long IMId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {


                            // In this method the reference IDs go into strids and the others into
                            // strIds1, the reverse of Print_InvoiceListNew.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {

                                IMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                lngInvoiceIm_Idref[intCount2] = IMId;
                                strids += IMId.ToString() + ",";
                                intCount2++;

                            }
                            else
                            {
                                IMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                lngInvoiceIm_Id[intCount1] = IMId;
                                strIds1 += IMId.ToString() + ",";
                                intCount1++;
                            }
                        }
                    }
                }

                if (intCount1 > 0 || intCount2 > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty list becomes "0" instead of an empty string, so neither list is ever
                // blank after this point.
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else
                {
                    strIds1 = "0";
                }
                if (strids.Length > 0)
                {
                    strids = strids.Substring(0, strids.Length - 1);
                }
                else
                {
                    strids = "0";
                }
                string newaddress = "Y";
                if (ChkWithAddress.Checked)
                {
                    newaddress = "Y";
                }
                else
                {
                    newaddress = "N";
                }
                string strPayment_Days_Flag = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPayment_Days_Flag = "Y";
                }
                else
                {
                    strPayment_Days_Flag = "N";
                }

                rptViewer frm = new Reports.Master.rptViewer();
                frm.ReportName = "rptInvoiceList.rpt";
                // Any other cmbPrintList text keeps rptInvoiceList.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    frm.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    frm.ReportName = "rptAgentWiseSummary.rpt";
                }
                string Hdr = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                frm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstParameters = new List<AmisysItem>();
                lstParameters.Add(new AmisysItem("HeaderVisible", 0, newaddress, 0));
                // The "strIds1" parameter here carries strids, which in this method holds the
                // reference-row IDs, or "0" when there are none.
                lstParameters.Add(new AmisysItem("strIds1", 0, strids, 0));
                lstParameters.Add(new AmisysItem("PymtDaysFlag", 0, strPayment_Days_Flag, 0));
                lstParameters.Add(new AmisysItem("OrderBy", 0, "D", 0));
                lstParameters.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstParameters.Add(new AmisysItem("Header", 0, Hdr, 0));

                
                frm.ParameterList = lstParameters;
                // The arrays keep their full length; slots past intCount1 and intCount2 keep the
                // default value 0.
                frm.intid = lngInvoiceIm_Id;
                frm.intRefid = lngInvoiceIm_Idref;
                frm.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the invoice list through staging calls on Program.ObjInvoiceDL instead of
        /// parameters. Delete_rpt_invoice(0) runs first. Then reference rows go through
        /// Insert_DataFromReference_In_RptInvoice and the other ticked rows through
        /// Insert_Data_In_RptInvoice, each given a comma-separated ID list. The report then
        /// receives only MacId as its first item.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {

            try
            {
                {
                    int intrecord = dataGridView1.Rows.Count;
                    string str_reportname = "";
                    List<long> strInvoice = new List<long>();
                    DataGridViewRow dgvRow = new DataGridViewRow();
                    dgvRow = dataGridView1.CurrentRow;
                    // CurrentRow must not be null here, or reading Index throws and the handler
                    // ends in the catch block before anything is deleted.
                    intRow = dgvRow.Index;
                    // The delete runs before the selection check, so it happens even when nothing
                    // is ticked and the warning appears.
                    int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    string strInvoice_verify = "";
                    int ids = 0;
                    strInvoice_verify = "";

                    // Reference rows are collected only while chkShowreference is ticked. They are
                    // recognised by the LightYellow back colour of column 1, compared as colour
                    // strings.
                    if (chkShowreference.Checked)
                    {

                        for (int i = 0; i < intrecord; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true) // select   
                            {
                                long IMId = 0;
                                if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                                {
                                    if (dataGridView1.Rows[i].Visible == true)
                                    {

                                        IMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                        strInvoice_verify = strInvoice_verify + IMId.ToString() + ",";

                                        ids = ids + 1;
                                    }
                                }
                            }
                        }
                    }
                    // At this point ids counts only reference rows, so the reference insert runs
                    // only when at least one such row was ticked.
                    if (ids > 0)
                    {
                        strInvoice_verify = strInvoice_verify.Substring(0, strInvoice_verify.Length - 1);
                        Result = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvoice_verify);
                    }
                    else
                    {
                        strInvoice_verify = "";
                    }



                    // The string is cleared but ids is not, so after the second loop ids is the
                    // total over both loops: 2 reference rows and 3 others give 5.
                    strInvoice_verify = "";
                    for (int i = 0; i < intrecord; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true) // select   
                        {
                            long IMId = 0;
                            // Rows whose column 1 is not LightYellow are treated as normal
                            // invoices. With chkShowreference off, yellow rows are left out of
                            // both loops.
                            if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {

                                    IMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                    strInvoice_verify = strInvoice_verify + IMId.ToString() + ",";

                                    ids = ids + 1;
                                }
                            }
                        }
                    }
                    if (strInvoice_verify.Length > 0)
                    {
                        strInvoice_verify = strInvoice_verify.Substring(0, strInvoice_verify.Length - 1);
                        Result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvoice_verify);
                    }
                    else
                    {
                        strInvoice_verify = "";
                    }

                    // This check comes after both insert steps. With nothing ticked, both inserts
                    // are skipped, but the delete above has already run.
                    if (ids <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    ABM_6.Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                    // Only "Cust Due List" selects InvoiceList.rpt; every other cmbPrintList text
                    // prints CustWiseInvoiceList.rpt.
                    if (cmbPrintList.Text == "Cust Due List")
                    {
                        frm.ReportName = "InvoiceList.rpt";
                        str_reportname = "InvoiceList.rpt";
                    }
                    else
                    {
                        frm.ReportName = "CustWiseInvoiceList.rpt";
                        str_reportname = "CustWiseInvoiceList.rpt";
                    }
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;



                    // Only item[0] is set, to MacId; the other nine slots stay null.
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();



                    // Without preview, the static MyDirect_PrintToPrinter sends the report
                    // straight to the printer with the same name, path, count 3 and items. With
                    // preview, the viewer's own item[0] is set and the window is shown.
                    if (chkPrintPreview.Checked == false)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(str_reportname, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frm.item[0] = Program.oGlobal.MacId.ToString();
                        frm.Show();
                    }
                    int strCount = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < strCount; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints SalesRegister.rpt for the ticked invoices. Get_Selected_Invoices returns the ID
        /// list and fills ids. Only when ids is positive does the handler call
        /// Delete_rpt_invoice(0) and then Insert_Data_In_RptInvoice with that list.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {

            try
            {
                {
                    int intrecord = dataGridView1.Rows.Count;
                    string str_reportname = "";
                    string strReportName = "";
                    List<long> strInvoice = new List<long>();
                    DataGridViewRow dgvRow = new DataGridViewRow();
                    dgvRow = dataGridView1.CurrentRow;
                    intRow = dgvRow.Index;

                    
                    string strInvoice_verify = "";
                    int ids = 0;
                    
                    strInvoice_verify = "";

                    // ids is passed by ref and is read straight after as the number of selected
                    // invoices.
                    strInvoice_verify = Get_Selected_Invoices(ref ids);


                    if (ids <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Unlike btnInvoiceList1_Click, the delete here runs only after a non-empty
                    // selection has been confirmed.
                    int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    ABM6_Invoice.Defination.Invoice pObjIvn = new ABM6_Invoice.Defination.Invoice();
                    string sdfdsfds = "";
                    sdfdsfds = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                    Originaldup = "Original";
                   
                        #region print orginal
                        // All selected invoices go through Insert_Data_In_RptInvoice; this handler
                        // has no separate reference path.
                        Result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvoice_verify);
                        ABM_6.Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                        frm.ReportName = "SalesRegister.rpt";
                        strReportName = "SalesRegister.rpt";
                        frm.ReportPath = Program.oGlobal.RptPath;
                        frm.ParameterFieldCount = 3;

                        string[] item = new string[10];
                        item[0] = Program.oGlobal.MacId.ToString();



                        // Direct print versus preview follows chkPrintPreview, as in the invoice
                        // list handler.
                        if (chkPrintPreview.Checked == false)
                        {
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frm.item[0] = Program.oGlobal.MacId.ToString();
                            frm.Show();
                        }
                        #endregion
                  

                    int strCount = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < strCount; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T"; with any other value,
                // changing the selection has no effect.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs CustomerDueList.rpt for one customer or agent over amPeriod. Delete_rpt_invoice(0)
        /// runs first, then Insert_DueData_In_RptInvoiceNew with the id, type and both dates, and
        /// then the viewer opens with MacId as item[0]. The grid's ticks play no part here.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string type = ""; long Id=0;
                int Result =  Program.ObjInvoiceDL.Delete_rpt_invoice(0);
               
                // "Customer" in cmbFilter sends type "C" with alstFilter.SelId; any other text
                // sends "A" with alstagent.SelId.
                if (cmbFilter.Text == "Customer")
                {
                    type = "C";
                    Id = alstFilter.SelId;
                 }
                else
                {
                    type = "A";
                    Id = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, type, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                    frm.ReportName = "CustomerDueList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                // There is no direct-print branch here; the viewer is always shown.
                frm.item[0] = Program.oGlobal.MacId.ToString(); 
                frm.Show();
               


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same staging steps and customer-or-agent choice as btnDueList_Click, differing only in
        /// the report file AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string type = ""; long Id = 0;
                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    type = "C";
                    Id = alstFilter.SelId;
                }
                else
                {
                    type = "A";
                    Id = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, type, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                frm.ReportName = "AgentDueList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the grid on every text change, with no FilterFlag check, so each typed character
        /// triggers a refill.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in txtCity opens the City list as a modal dialog. The chosen item's text
        /// is written into txtCity and a TAB is sent to move focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList oFrmList = new ABM_6.MDI.frmList();
                oFrmList.strKeyCode = "City";
                oFrmList.Text = "City";
                oFrmList.intKeyNo = (Int64)Keywords.City;
                // For letter keys, KeyCode.ToString() is the single capital letter, so pressing C
                // seeds the list with "C"; other keys leave InputText unset.
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)//to consider alphabets entered
                {
                    oFrmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstItemKeyword = new List<ABM6_Item.Keyword>();
                // City keywords are loaded on each key press and copied into AmisysItem entries
                // built from their key value and group number.
                lstItemKeyword = Program.ObjKeywordDL.FillList((Int64)Keywords.City);
                List<AmisysItem> lstAmisys = new List<AmisysItem>();
                for (int i = 0; i < lstItemKeyword.Count; i++)
                {
                    lstAmisys.Add(new AmisysItem(lstItemKeyword[i].KeyValue__Z_KeyValue, lstItemKeyword[i].GrpNo__Z_GrpNo));
                }
                oFrmList.Myitems = lstAmisys;

                // The list window is placed 710 pixels right of gbWork and 30 pixels above it,
                // sized 300 by 350.
                oFrmList.X_Axis = gbWork.Location.X + 710;
                oFrmList.Y_Axis = gbWork.Location.Y - 30;
                oFrmList.W_Width = 300;
                oFrmList.H_Height = 350;


                oFrmList.ShowDialog();
                SelItem = oFrmList.SelItem;

                // Setting Text fires txtCity_TextChanged, which refills the grid before the TAB
                // moves focus.
                txtCity.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delegates to Read_InvoiceData_ToPrintNew with "Invoice", then unticks every row and
        /// chkSelectAll. If that call throws, the rows stay ticked and the error is logged instead.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int strCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < strCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
