/*
 * Prints invoice, reference, due and register reports for the rows checked in dataGridView1. Most
 * handlers keep only checked, visible rows, read each row's IM_Id and join the ids into a
 * comma-separated string. The rptViewer paths pass that string to the report as a parameter. The
 * rptViewerCustomer paths call Delete_rpt_invoice(0), then an ObjInvoiceDL insert call with the
 * ids, then open the report with MacId as the first item, either as a preview or straight to the
 * printer. Most print handlers end by unchecking every row, and errors in each handler's try block
 * are shown and logged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Net.Mail;
using Weldano;
using ABM_6.Reports.Master;
using Microsoft.Office.Interop;
using Microsoft.Office.Interop.Excel;
using ABM6_Invoice.Defination;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Item;
using Newtonsoft.Json;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderList : System.Windows.Forms.Form
    {

        /// <summary>
        /// Splits the checked, visible rows into reference rows, where column 5 holds "reference",
        /// and invoice rows. It then picks a customer report and a reference report from
        /// cmbPrintList and opens up to two rptViewer windows, one for each non-empty id list. The
        /// ids reach the report only through the "strIds1" parameter.
        /// </summary>
        public void Print_InvoiceListNew()
        {
                try
                {

                    string strIds = "";
                    string strIds1 = "";
                    DateTime dtFrom = amPeriod.FromDate;
                    DateTime dtTo = amPeriod.ToDate;
                    int intRows = dataGridView1.Rows.Count - 1;

                    int intInvTotal = 0;
                    int intRefTotal = 0;

                    // InInvArr and InRefArr get the same ids as strIds and strIds1, in grid order;
                    // intInvTotal and intRefTotal are the next free slot in each array and also
                    // count the picks.
                    long[] InInvArr = new long[intRows];
                    long[] InRefArr = new long[intRows];
                

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {


                        // Convert.ToBoolean reads true or false from the check cell, and also
                        // reads the 0 that the reset loop stores, so reset rows count as
                        // unchecked.
                        if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long intTemp = 0;



                            // Rows hidden by a filter are skipped even when still checked, so only
                            // rows the user can see are printed.
                            if (dataGridView1.Rows[i].Visible == true)
                            {

                                // The null test comes first, so a row with an empty type cell
                                // falls to the invoice branch instead of throwing. The text match
                                // is exact and case-sensitive.
                                if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")  {
                                    intTemp = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    // Each id is followed by a comma, so ids 12 and 40 give
                                    // "12,40,". The trailing comma is cut off after the loop.
                                    strIds1 = strIds1 + intTemp.ToString() + ",";
                                    InRefArr[intRefTotal] = intTemp;
                                        intRefTotal++;
                                

                                }
                                else {
                                    intTemp = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + intTemp.ToString() + ",";
                                InInvArr[intInvTotal] = intTemp;
                                    intInvTotal++;
                                

                            }
                        }
                    
                    }
                     }



                // Both counts are zero only when no checked row was visible. In that case the user
                // is warned and nothing opens; the empty branch just lets the method go on.
                if (intInvTotal > 0 || intRefTotal > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                        
                    

                    if (strIds.Length > 0)
                    {
                        // Cuts the trailing comma, so "12,40," becomes "12,40". An empty list
                        // stays empty, and that later decides whether the invoice report opens at
                        // all.
                        strIds = strIds.Substring(0, strIds.Length - 1);

                    }
                    if (strIds1.Length > 0)
                    {
                        strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                    }
                    // chkheader ends as "Y" or "N" depending on ChkWithAddress and feeds
                    // HeaderVisible for both reports.
                    string chkheader = "Y";
                    if (ChkWithAddress.Checked == true)
                    {
                        chkheader = "Y";
                    }
                    else
                    {
                        chkheader = "N";
                    }
                    // chkpymt goes only to the customer report as PymtDaysFlag; the reference
                    // report gets no such parameter.
                    string chkpymt = "N";
                    if (chkWithPymtDays.Checked == true)
                    {
                        chkpymt = "Y";
                    }
                    else
                    {
                        chkpymt = "N";
                    }
                        string CustomerReport = "";
                        string ReferenceReport = "";

                        // These defaults stay when cmbPrintList shows none of the names tested
                        // below. Each test compares the exact display text.
                        CustomerReport = "rptInvoiceList.rpt";
                        ReferenceReport = "OPReferenceList1.rpt";
                        if (cmbPrintList.Text == "CustomerWiseSummary")
                        {
                            CustomerReport = "rptCustomerWiseSummary.rpt";
                            ReferenceReport = "OPCustWiseSummary1.rpt";
                        }
                        else if (cmbPrintList.Text == "AgentWiseSummary")
                        {
                            CustomerReport = "rptAgentWiseSummary.rpt";
                            ReferenceReport = "OPAgentWiseSummary1.rpt";
                        }
                        else if (cmbPrintList.Text == "Cust Due List")
                        {
                            CustomerReport = "rptCustDueList.rpt";
                            ReferenceReport = "OPInvoiceList1.rpt";
                        }
                        else if (cmbPrintList.Text == "Till Date Cust Due List")
                        {
                            // For this choice, and for each other branch that sets only
                            // CustomerReport, ReferenceReport keeps the default
                            // OPReferenceList1.rpt, so any selected reference rows still print in
                            // that layout.
                            CustomerReport = "rptTillDateCustomerDueList.rpt";
                        }
                        else if (cmbPrintList.Text == "Multiple Invoices")
                        {
                            CustomerReport = "rptMultipleInvoices.rpt";
                        }
                        else if (cmbPrintList.Text == "CustWise Outstanding")
                        {
                            CustomerReport = "rptCustDueListL.rpt";
                            ReferenceReport = "OPrptCustomerDueListL.rpt";

                        }
                        else if (cmbPrintList.Text == "AgentWise OutStanding")
                        {
                            CustomerReport = "rptAgentWiseDueList.rpt";
                            ReferenceReport = "OPrptAgentWiseDueList.rpt";

                        }
                        else if (cmbPrintList.Text == "AgentWise CustList")
                        {
                            CustomerReport = "AgentCustSummary1.rpt";
                            ReferenceReport = "OPAgentCustSummary1.rpt";

                        }
                        else if (cmbPrintList.Text == "Agent Summary")
                        {
                            CustomerReport = "AgentSummary1.rpt";
                            ReferenceReport = "OPAgentSummary1.rpt";
                        }
                        else if (cmbPrintList.Text == "Agent Comm OutStanding")
                        {
                            // Both lists load the same file here, so invoice rows and reference
                            // rows still open it twice, each with its own id list and parameter
                            // set.
                            CustomerReport = "GSTCommissionBillList.rpt";
                            ReferenceReport = "GSTCommissionBillList.rpt";
                        }
                        else if (cmbPrintList.Text == "Agent Comm Summary")
                        {
                             CustomerReport = "GSTCommissionBillSummary.rpt";
                            ReferenceReport = "GSTCommissionBillSummary.rpt";
                        }
                        else if (cmbPrintList.Text == "Agent OutStanding Detail")
                        {
                            // Agent OutStanding Detail and OutStandingDetail load the same report
                            // file.
                            CustomerReport = "rptAgentWiseDueDetailList.rpt";
                        }
                        else if (cmbPrintList.Text == "OutStandingDetail")
                        {
                            CustomerReport = "rptAgentWiseDueDetailList.rpt";
                        }
                        else if (cmbPrintList.Text == "OutStanding")
                        {
                            CustomerReport = "rptOutstandingCust.rpt";
                        }
                        else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                        {
                            CustomerReport = "rptCustDueListDetail.rpt";
                        }


                        // The header uses the current culture's short date format and has the
                        // shape "From :  <from>   To :  <to>", with the fixed spacing kept.
                        string strHeader = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();


                        //  invoice
                        ABM_6.Reports.Master.rptViewer aw = new ABM_6.Reports.Master.rptViewer();

                        // The invoice viewer is configured and opened only when at least one
                        // non-reference row was picked.
                        List<AmisysItem> plist = new List<AmisysItem>();
                        if (strIds.Length > 0)
                        {
                            aw.ReportName = CustomerReport;
                        
                            aw.ReportPath = Program.oGlobal.RptPath;
                            plist = new List<AmisysItem>();
                            plist.Add(new AmisysItem("HeaderVisible", 0, chkheader));
                            // The invoice ids go under the parameter name "strIds1", the same name
                            // the reference report uses for its own list.
                            plist.Add(new AmisysItem("strIds1", 0, strIds));
                            plist.Add(new AmisysItem("PymtDaysFlag", 0, chkpymt));
                            plist.Add(new AmisysItem("OrderBy", 0, "D"));
                            plist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                            plist.Add(new AmisysItem("Header", 0, strHeader));
                            // Todate is sent as a yyyy-MM-dd string, whatever culture formatted
                            // the Header dates.
                            var dteDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                            string Todates = dteDate.ToString();
                            plist.Add(new AmisysItem("Todate", 0, Todates));
                            // HeaderName is the fixed text "CUSTOMER DUE LIST" whichever customer
                            // report was chosen.
                            string strHeader1 = "CUSTOMER DUE LIST";
                            plist.Add(new AmisysItem("HeaderName", 0, strHeader1));
                            var BankIds = "";
                            // GetIds receives the bank group id and the cash group id joined by a
                            // comma, and its result is passed as BankAccIds. The remaining account
                            // ids come straight from Program.oGlobal settings.
                            BankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                            plist.Add(new AmisysItem("BankAccIds", 0, BankIds));
                            plist.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString()));
                            plist.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString()));
                            plist.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString()));
                            plist.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString()));
                            plist.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString()));
                            plist.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString()));
                            aw.ParameterList = plist;

                            // With chkEmail checked, the viewer gets MailId and runs Load_Function
                            // instead of being shown. Without it, the window opens for the user.
                            if (chkEmail.Checked == true)
                            {
                                aw.blnmail = true;
                                aw.ToEmail = MailId;
                                aw.Load_Function();
                            }
                            else
                            {
                                aw.Show();

                            }
                        }
                        // reference
                        if (strIds1.Length > 0)
                        {
                             // A new viewer is created, so when both lists exist the reference
                             // report does not reuse the invoice viewer's report name or
                             // parameters.
                             aw = new ABM_6.Reports.Master.rptViewer();

                        aw.ReportName = ReferenceReport;

                            aw.ReportPath = Program.oGlobal.RptPath;
                            plist = new List<AmisysItem>();
                            plist.Add(new AmisysItem("HeaderVisible", 0, chkheader));
                            // The reference report gets only three parameters: the header flag,
                            // its own id list and the current year.
                            plist.Add(new AmisysItem("strIds1", 0, strIds1));
                            plist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                            aw.ParameterList = plist;

                            if (chkEmail.Checked == true)
                            {
                                aw.blnmail = true;
                                aw.ToEmail = MailId;
                                aw.Load_Function();
                            }
                            else
                            {
                                aw.Show();
                            }

                        }





                    // chkSelectAll is cleared and every row's check cell is set to 0, so the next
                    // print starts with nothing selected. This runs only after both reports were
                    // handed off without an error.
                    this.chkSelectAll.Checked = false;

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;

                    }
                
            }

            catch (Exception e)
            {
                // The message carries the form name, method name, error text and source. It is
                // shown and written to the exception log, and the method then returns without
                // resetting the selection.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message +
					" Source : " + e.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
        }


        //////////// reference 

        public void Print_InvoiceListWithRefrence()
        {
            // Prints through a single rptViewer that gets the id string as a parameter and both id
            // arrays through intid and intRefid. Here reference ids collect in strIds and invoice
            // ids in strIds1, the reverse of Print_InvoiceListNew. Only strIds is sent as the
            // "strIds1" parameter.
            try
            {

                string strIds = "";
                string strIds1 = "";
                
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;
                int intRows = dataGridView1.Rows.Count - 1;
                int intInvTotal = 0;
                int intRefTotal = 0;
                long[] InInvArr = new long[intRows];
                long[] InRefArr = new long[intRows];
                
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    
                    
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intTemp = 0;
                        
                        
                        
                        if (dataGridView1.Rows[i].Visible == true) {

                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference") {
                                intTemp = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                InRefArr[intRefTotal] = intTemp;
                                strIds = strIds + intTemp.ToString() + ",";
                                intRefTotal++;

                            }
                            else {
                                intTemp = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                InInvArr[intInvTotal] = intTemp;
                                strIds1 = strIds1 + intTemp.ToString() + ",";
                                intInvTotal++;

                            }
                        }
                    }
                }

                if (intInvTotal > 0 || intRefTotal > 0) {
                }
                else {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty list becomes "0" here instead of staying empty, so the report always
                // receives a non-empty id string even when only one kind of row was picked.
                if (strIds.Length > 0) {
                    strIds = strIds.Substring(0, strIds.Length - 1);

                }
                else {
                    strIds = "0";
                }
                if (strIds1.Length > 0) {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                }
                else {
                    strIds1 = "0";
                }
                // Same Y/N mapping from ChkWithAddress as in Print_InvoiceListNew.
                string chkheader = "Y";
                if (ChkWithAddress.Checked == true) {
                    chkheader = "Y";
                }
                else {
                    chkheader = "N";
                }
                string chkpymt = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    chkpymt = "Y";
                }
                else
                {
                    chkpymt = "N";
                }
                ABM_6.Reports.Master.rptViewer aw = new ABM_6.Reports.Master.rptViewer();

                // Only three report files are possible on this path; any other cmbPrintList choice
                // falls back to rptInvoiceList.rpt.
                aw.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary") {
                    aw.ReportName = "rptCustomerWiseSummary.rpt";

                }
                else if (cmbPrintList.Text == "AgentWiseSummary") {
                    aw.ReportName = "rptAgentWiseSummary.rpt";


                }
                // The same culture-dependent From/To header text as in Print_InvoiceListNew.
                string strHeader = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();

                aw.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> plist = new List<AmisysItem>();
                plist.Add(new AmisysItem("HeaderVisible", 0, chkheader));
                plist.Add(new AmisysItem("strIds1", 0, strIds));
                plist.Add(new AmisysItem("PymtDaysFlag", 0, chkpymt));
                plist.Add(new AmisysItem("OrderBy", 0, "D"));
                plist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                plist.Add(new AmisysItem("Header", 0, strHeader));
                aw.ParameterList = plist;

                //INVOICELIST

                aw.intid = InInvArr;

                // The arrays are passed at full length, so slots past intInvTotal or intRefTotal
                // hold the default 0. For example, with 10 slots and 3 invoice picks, InInvArr
                // ends with seven zeros.
                aw.intRefid = InRefArr;
                // This path always opens the viewer window; chkEmail is not consulted.
                aw.Show();
                this.chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;

                }
            }

            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message +
					" Source : " + e.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
        }






        #region -------Sales Invoice----
        /// <summary>
        /// Calls the report-table routines in two passes over the grid before opening the report.
        /// When chkShowreference is checked, light-yellow rows go to
        /// Insert_DataFromReference_In_RptInvoice. All other checked, visible rows then go to
        /// Insert_Data_In_RptInvoice. The report opens with MacId as its first item.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intCount = this.dataGridView1.Rows.Count;
                string ReportName = "";
                List<long> lstIds = new List<long>();
                DataGridViewRow dgRow = new DataGridViewRow();
                // If the grid has no current row, dgRow is null and reading Index throws, so the
                // catch block reports it before the delete call runs.
                dgRow = this.dataGridView1.CurrentRow;
                intRow = dgRow.Index;
                // Delete_rpt_invoice(0) runs before both insert calls, so it also runs when the
                // user turns out to have selected nothing.
                int rtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strIds = "";
                int intCountRows = 0;
                strIds = "";
                //if reference rowes selected then include referecne list
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < intCount; i++)
                    {
                        if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                        {
                            long intTemp = 0;
                            // Reference rows are told apart by the back colour of column 1,
                            // compared as colour name strings. Any other colour makes the row
                            // count as an invoice in the second pass.
                            if (this.dataGridView1[1, i].Style.BackColor.ToString()
                                == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (this.dataGridView1.Rows[i].Visible == true)
                                {
                                    intTemp = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + intTemp.ToString() + ",";
                                    intCountRows++;
                                }
                            }
                        }
                    }
                    // The reference insert runs only when this pass found at least one
                    // light-yellow row.
                    if (intCountRows > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        rtn = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }

                // intCountRows is not reset, so it ends as the total of both passes. The check
                // below therefore passes if either pass found a row, for example 2 reference rows
                // and 0 invoice rows.
                strIds = "";
                for (int i = 0; i < intCount; i++)
                {

                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        long intTemp = 0;
                        if (this.dataGridView1[1, i].Style.BackColor.ToString()
                            != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (this.dataGridView1.Rows[i].Visible == true)
                            {
                                intTemp = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + intTemp.ToString() + ",";
                                intCountRows++;
                            }
                        }
                    }
                }
                // The invoice insert runs only when the second pass added at least one id.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    rtn = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }
                // This test comes after the delete and insert calls, so an empty selection still
                // reaches the database before the warning.
                if (intCountRows <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                ABM_6.Reports.Master.rptViewerCustomer aw = new ABM_6.Reports.Master.rptViewerCustomer();



                // Cust Due List prints InvoiceList.rpt; every other cmbPrintList choice prints
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    aw.ReportName = "InvoiceList.rpt";
                    ReportName = "InvoiceList.rpt";
                }
                else
                {
                    aw.ReportName = "CustWiseInvoiceList.rpt";
                    ReportName = "CustWiseInvoiceList.rpt";
                }

                aw.ReportPath = Program.oGlobal.RptPath;
                aw.ParameterFieldCount = 3;
                // Only str[0] is filled; the 10-slot array and the count 3 are handed to
                // MyDirect_PrintToPrinter as they are.
                string[] str = new string[10];
                str[0] = Program.oGlobal.MacId.ToString();


                // With preview off, the static MyDirect_PrintToPrinter prints the file directly
                // and aw is never shown. With preview on, aw opens with the same first item.
                if (!(chkPrintPreview.Checked))
                {


                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, str);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    aw.item[0] = Program.oGlobal.MacId.ToString();
                    aw.Show();
           
                 }
                intCount = this.dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;

                for (int i = 0; i < intCount; i++)
                {
                    this.dataGridView1[0, i].Value = 0;

                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
					" Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}

        }
        #endregion

        /// <summary>
        /// Follows the same delete, insert, then report flow as btnInvoiceList1_Click. The ids come
        /// from Get_Selected_Invoices, and the report is always SalesRegister.rpt.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intCount = this.dataGridView1.Rows.Count;
                string ReportName = "";
                string ReportNames = "";
                List<long> lstIds = new List<long>();
                DataGridViewRow dgRow = new DataGridViewRow();
                dgRow = this.dataGridView1.CurrentRow;
                intRow = dgRow.Index;
                string strIds = "";
                int intCountRows = 0;



                // Get_Selected_Invoices returns the id string and sets intCountRows through ref.
                // The count is tested here, before Delete_rpt_invoice, so an empty selection makes
                // no database call.
                strIds = Get_Selected_Invoices(ref intCountRows);
                if (intCountRows <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int rtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                ABM6_Invoice.Defination.Invoice ob = new ABM6_Invoice.Defination.Invoice();
                ReportName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // Originaldup is a form field, so setting it to "Original" here also changes the
                // value other methods of the form read later.
                Originaldup = "Original";
                rtn = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);


                ABM_6.Reports.Master.rptViewerCustomer aw = new ABM_6.Reports.Master.rptViewerCustomer();



                aw.ReportName = "SalesRegister.rpt";
                ReportNames = "SalesRegister.rpt";
              
                aw.ReportPath = Program.oGlobal.RptPath;
                aw.ParameterFieldCount = 3;
                string[] str = new string[10];
                str[0] = Program.oGlobal.MacId.ToString();


                // Same direct-print or preview choice as btnInvoiceList1_Click, keyed on
                // chkPrintPreview.
                if (!(chkPrintPreview.Checked))
                {


                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportNames, Program.oGlobal.RptPath, 3, str);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    aw.item[0] = Program.oGlobal.MacId.ToString();
                    aw.Show();

                }
                intCount = this.dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;

                for (int i = 0; i < intCount; i++)
                {
                    this.dataGridView1[0, i].Value = 0;

                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
					" Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
        }




        /// <summary>
        /// Refills the grid only while FilterFlag is "T", so changing this combo has no effect
        /// until that flag is set.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
					" Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
        }


        /// <summary>
        /// Prints a due list for one customer or one agent, ignoring the grid's check boxes. If
        /// cmbFilter reads "Customer", it sends alstFilter's selected id with filter "C". Any other
        /// text sends alstagent's selected id with filter "A". The call for the period comes after
        /// Delete_rpt_invoice(0), and the report always opens as a preview.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strFilter = "";
                long AccId = 0;
                int rtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (this.cmbFilter.Text == "Customer")
                {
                    strFilter = "C";
                    AccId = this.alstFilter.SelId;
                }
                else
                {
                    strFilter = "A";
                    AccId = alstagent.SelId;
                }

	            Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccId, strFilter, amPeriod.FromDate, amPeriod.ToDate);

				ABM_6.Reports.Master.rptViewerCustomer aw = new ABM_6.Reports.Master.rptViewerCustomer();

                aw.ReportName = "CustomerDueList.rpt";
                

                aw.ReportPath = Program.oGlobal.RptPath;
                aw.ParameterFieldCount = 3;
                aw.item[0] = Program.oGlobal.MacId.ToString();
				aw.Show();
			}

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
					" Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}

        }

        /// <summary>
        /// Same FilterFlag guard as cmbSales_SelectedIndexChanged.
        /// </summary>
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
					" Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
        }

        /// <summary>
        /// Takes the same data steps as btnDueList_Click and differs only in the report file, so a
        /// Customer filter also prints in the AgentDueList.rpt layout.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {

            try
            {
                string strFilter = "";
                long AccId = 0;
                int rtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (this.cmbFilter.Text == "Customer")
                {
                    strFilter = "C";
                    AccId = this.alstFilter.SelId;
                }
                else
                {
                    strFilter = "A";
                    AccId = alstagent.SelId;
                }

	            Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccId, strFilter, amPeriod.FromDate, amPeriod.ToDate);

				ABM_6.Reports.Master.rptViewerCustomer aw = new ABM_6.Reports.Master.rptViewerCustomer();

                aw.ReportName = "AgentDueList.rpt";

                aw.ReportPath = Program.oGlobal.RptPath;
                aw.ParameterFieldCount = 3;
                aw.item[0] = Program.oGlobal.MacId.ToString();
                aw.Show();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
					" Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike the combo handlers, this refills the grid on every text change without checking
        /// FilterFlag.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
					" Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
        }

        /// <summary>
        /// Any key press opens the keyword picker for group 2. The chosen text is written into
        /// txtCity, which raises TextChanged and refills the grid whenever the text changes. A TAB
        /// is then sent to move focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem aItem;
                ABM_6.MDI.frmList oList = new ABM_6.MDI.frmList();

                oList.strKeyCode = "City";
                oList.Text = "City";
                oList.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z, so only a letter seeds the
                // picker's input. Pressing M, for example, passes "M".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }


                List<Keyword> strKeyWord = new List<Keyword>();
                strKeyWord = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> mylist = new List<AmisysItem>();
                for (int i = 0; i < strKeyWord.Count; i++)
                {
                    // Each keyword becomes a list item built from its KeyValue__Z_KeyValue and
                    // GrpNo__Z_GrpNo values.
                    mylist.Add(new AmisysItem(strKeyWord[i].KeyValue__Z_KeyValue, strKeyWord[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = mylist;
                oList.X_Axis = gbWork.Location.X + 710;
                oList.Y_Axis = gbWork.Location.Y - 30;
                oList.W_Width = 300;
                oList.H_Height = 350;
                oList.ShowDialog();
                aItem = oList.SelItem;
                txtCity.Text = aItem.Text;

                SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
					" Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
        }

        /// <summary>
        /// Clears the selection here after Read_InvoiceData_ToPrintNew returns, including when that
        /// call stopped early without printing.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int intCount = this.dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < intCount; i++)
                {
                    this.dataGridView1[0, i].Value = 0;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
					" Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
        }






        #region

        /// <summary>
        /// Prints the checked rows as Invoice, Challan, Transport or Packing Slip. Each id goes to
        /// InsertData_FromInvoice_ToRptInvoice, once per copy type for invoices. Then there is one
        /// viewer or direct print per report file. Row visibility is not tested here, so checked
        /// rows hidden by a filter are included.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int intCount = this.dataGridView1.Rows.Count;
                string ReportName = "";
                string ReportPath = "";
                List<long> lstIds = new List<long>();
                DataGridViewRow dgRow = new DataGridViewRow();
                dgRow = this.dataGridView1.CurrentRow;
                intRow = dgRow.Index;
                for (int i = 0; i < intCount; i++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        lstIds.Add(long.Parse(this.dataGridView1["IM_Id", i].Value.ToString()));
                       
                    }
                }

                // The count is taken before any database call, so with nothing checked the method
                // returns before Delete_rpt_invoice runs.
                int intCountRows = lstIds.Count;
                if (intCountRows == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }



                int rtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                
                ABM6_Invoice.Defination.Invoice obj = new ABM6_Invoice.Defination.Invoice();
                char ChkRef = 'T';

                // If the INI key InvTypeOption reads "T", invoice printing asks
                // frmInvoiceMultiTypeNew for copy types and report files. Otherwise, one copy type
                // and one file come from cmbInvoiceType: Text is the copy name and Text2 is the
                // file name without ".rpt".
                ReportName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (ReportName.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objInvType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        objInvType.ShowDialog();
                        itemType = objInvType.item;
                        ReportNameInvoice = objInvType.ReportNameInvoice;
                        // An empty itemType from the dialog stops printing, after
                        // Delete_rpt_invoice has already run.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)(cmbInvoiceType.SelectedItem)).Text.ToString();
                        ReportName = ((AmisysItem)(cmbInvoiceType.SelectedItem)).Text2 + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((AmisysItem)(cmbInvoiceType.SelectedItem)).Text2 };
                    }


                }
                else
                {
                    // Every non-invoice print uses the "Original" copy name.
                    Originaldup = "Original";
                }
                for (int i = 0; i < intCountRows; i++)
                {
                    string Rate = "";
                    long intTemp = long.Parse(lstIds[i].ToString());
                    // Rate stays empty unless a Challan or Packing Slip is printed without
                    // chkwithRate; in that case it is "False". Transport and Invoice always pass
                    // an empty Rate.
                    if (PrintFlag == "Challan" || PrintFlag=="Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            Rate = "False";
                        }
                    }
                    // ChkRef is set again for each row, but it depends only on ChkWithAddress, so
                    // every row gets the same Y or N.
                    if (ChkWithAddress.Checked == true )
                    {
                        ChkRef = 'Y';
                    }
                    else
                    {
                        ChkRef = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                            // One insert runs per copy type per invoice. For example, 3 invoices
                            // with two copy types give 6 inserts.
                            for (int j = 0; j < itemType.Length; j++)
                            {
                                Originaldup = itemType[j].ToString();
                                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(intTemp, Originaldup, Rate, PrintFlag,ChkRef);

                            }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(intTemp, Originaldup, Rate, PrintFlag,ChkRef);
                    }
                }

                if (intCountRows != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer aw = new ABM_6.Reports.Master.rptViewerCustomer();
                    aw.ReportPath = Program.oGlobal.RptPath;
                    aw.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
               

                    // The PrintFlag text picks the report. Any value other than Challan, Transport
                    // or Packing Slip takes the invoice branch at the end.
                    if (PrintFlag == "Challan")
                    {
                        aw.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        
                        if (!(chkPrintPreview.Checked))
                        {

                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            aw.item[0] = Program.oGlobal.MacId.ToString();
                            aw.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        aw.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                        if (!(chkPrintPreview.Checked))
                        {

                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            aw.item[0] = Program.oGlobal.MacId.ToString();
                            aw.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        aw.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (!(chkPrintPreview.Checked))
                        {

                            // Packing Slip uses the same ChallanNew.rpt as Challan but passes 2
                            // instead of 3 as the count for the direct printer.
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            aw.item[0] = Program.oGlobal.MacId.ToString();
                            aw.Show();
                        }
                    }
                    else
                    {

                        // Invoice prints open one viewer per entry of ReportNameInvoice and set
                        // item[1] to the copy type at the same index. The two arrays are read pair
                        // by pair, so itemType needs at least as many entries as
                        // ReportNameInvoice.
                        for (int j = 0; ReportNameInvoice.Length > j; j++)
                        {

                            // A new viewer is made for each file, so each preview window keeps its
                            // own report name and items.
                            aw = new rptViewerCustomer();
                            aw.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            aw.ReportPath = Program.oGlobal.RptPath;
                            aw.ParameterFieldCount = 3;
                            if (!(chkPrintPreview.Checked))
                            {
                                // The shared item array is overwritten on each pass, so slot 1
                                // holds only the current copy type when the file is sent to the
                                // printer.
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[j].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                aw.item[0] = Program.oGlobal.MacId.ToString();
                                aw.item[1] = itemType[j].ToString();
                                aw.Show();
                            }
                        }
                    }

                }
            }

            catch (Exception ex)
            {
                // The same show-and-log handling as the other handlers. Inserts that finished
                // before the error stay in place.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
					" Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}

        }

        #endregion



    }
}
