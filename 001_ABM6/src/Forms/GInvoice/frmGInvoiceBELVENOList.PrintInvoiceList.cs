/*
 * Builds report and SMS output from the rows a user has ticked in dataGridView1. The print methods
 * scan the grid for rows whose first column is ticked and which are visible, join their IM_Id
 * values into a comma-separated list, and pick a .rpt file from the text of cmbPrintList. They
 * pass that list and company settings from Program.oGlobal to an rptViewer as named parameters,
 * and chkEmail decides whether the viewer is shown or mailed to MailId. The SMS methods turn each
 * selected invoice into text by replacing @-tags in a template, then either write it to a CSV file
 * or hand it to Send_Message. Each non-empty method catches its own exceptions, shows them and
 * writes them to the exception log.
 */
using ABM_6.Reports.Master;
using ABM6_Account;
using ABM6_Invoice.Defination;
using Weldano;
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELVENOList : Form
    {
        #region Open ...

        /// <summary>
        /// Opens the e-way bill or e-invoice report for ids supplied by the caller instead of ids
        /// read from the grid. StrRefIds is passed through unchanged as strIds1, so the caller must
        /// already have joined the ids.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            string ReportName;
            rptViewer oView;
            List<AmisysItem> oParaItem;
            string Place;
            #region
            try
            {

                // rptEwaybill.rpt is the default, kept for any cmbPrintList text other than the
                // two exact strings tested below.
                ReportName = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    ReportName = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    ReportName = "rptEInvoicebill.rpt";
                }
                oView = new rptViewer();
                oParaItem = new List<AmisysItem>();
                oView.ReportName = ReportName;
                oView.ReportPath = Program.oGlobal.RptPath;
                // Place is joined as City,State-Pincode; for example city A, state B and pincode
                // 123456 give "A,B-123456".
                Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

                // Each AmisysItem pairs a parameter name with its string value; the two numeric
                // arguments are 0 in every call in this file.
                oParaItem.Add(new AmisysItem("strIds1", 0, StrRefIds.ToString(), 0));
                oParaItem.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                oParaItem.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                oParaItem.Add(new AmisysItem("Place", 0, Place, 0));
                oView.ParameterList = oParaItem;
                // With chkEmail ticked the viewer is flagged for mail, given MailId as the
                // recipient and driven through Load_Function; Show is not called on this branch.
                if (chkEmail.Checked)
                {
                    oView.blnmail = true;
                    oView.ToEmail = MailId;
                    oView.Load_Function();
                }
                else
                {
                    oView.Show();
                }

            }
            catch (Exception ex)
            {
                // The message has the shape "Err ~ <form name> ~ <method>() : <error> Source :
                // <source>". It is shown to the user and written to the exception log, and the
                // method then ends normally instead of rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        /// <summary>
        /// Prints the selected grid rows as up to two reports: an invoice report for ordinary rows
        /// and a reference report for rows marked "reference". Both are opened when the selection
        /// holds both kinds.
        /// </summary>
        public void Print_InvoiceListNew()
        {

            try
            {

                #region
                string StrRefIds = "";
                string StrInvoiceIds = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int RowCount = dataGridView1.Rows.Count - 1;
                int i;
                int j = 0;
                int k = 0;
                long Id = 0;

                long[] lngRefIds = new long[RowCount];
                long[] lngInvIds = new long[RowCount];

                // A row counts only when its column-0 cell converts to true and the row is
                // visible; Convert.ToBoolean returns false for a null cell, so never-ticked rows
                // are skipped.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A column-5 value of exactly "reference" sends the row to the
                            // reference list; a null cell or any other text sends it to the
                            // invoice list. Both paths parse IM_Id as a long, so a non-numeric id
                            // throws and ends in the catch block.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                // Ids are appended with a trailing comma; for example rows with
                                // IM_Id 12 and 15 build "12,15," until the comma is trimmed below.
                                StrRefIds = StrRefIds + Id.ToString() + ",";
                                lngRefIds[k] = Id;
                                k++;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                StrInvoiceIds = StrInvoiceIds + Id.ToString() + ",";
                                lngInvIds[j] = Id;
                                j++;
                            }
                        }
                    }
                }


                // When neither list received an id, the user is warned and the method returns
                // before any viewer is created or any tick is cleared.
                if (j > 0 || k > 0)
                {

                    //We are here to send the list to print ...
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the trailing comma, turning "12,15," into "12,15"; the length check keeps
                // an empty list from calling Substring with -1.
                if (StrInvoiceIds.Length > 0)
                {
                    StrInvoiceIds = StrInvoiceIds.Substring(0, StrInvoiceIds.Length - 1);
                }
                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                string shrtHdrVisible = "Y";


                // HeaderVisible is "Y" only when OptWithAddress is checked, otherwise "N".
                if (OptWithAddress.Checked == true)
                {
                    shrtHdrVisible = "Y";
                }
                else
                {
                    shrtHdrVisible = "N";
                }
                string shrtOrderBy = "D";
                string shrtReportName = "";
                string ReportName = "";

                // shrtReportName is the invoice report and ReportName the reference report. A
                // cmbPrintList text not listed keeps both defaults, and options that set only
                // shrtReportName leave the reference report at OPReferenceList1.rpt.
                shrtReportName = "rptInvoiceList.rpt";
                ReportName = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    shrtReportName = "rptCustomerWiseSummary.rpt";
                    ReportName = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    shrtReportName = "rptAgentWiseSummary.rpt";
                    ReportName = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    shrtReportName = "rptCustDueList.rpt";
                    ReportName = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    shrtReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    shrtReportName = "rptCustDueListL.rpt";
                    ReportName = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    shrtReportName = "rptAgentWiseDueList.rpt";
                    ReportName = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    shrtReportName = "AgentCustSummary1.rpt";
                    ReportName = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    shrtReportName = "AgentSummary1.rpt";
                    ReportName = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    shrtReportName = "GSTCommissionBillList.rpt";
                    ReportName = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    shrtReportName = "GSTCommissionBillSummary.rpt";
                    ReportName = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    shrtReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    shrtReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    shrtReportName = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    shrtReportName = "rptCustDueListDetail.rpt";
                }

                // ToShortDateString follows the current culture, so the header text changes with
                // the machine's date format.
                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                rptViewer oView = new rptViewer();
                List<AmisysItem> oParaItem = new List<AmisysItem>();
                // The invoice report runs only when at least one invoice id was collected and
                // receives the full parameter set; the reference report below gets only three
                // parameters.
                if (StrInvoiceIds.Length > 0)
                {
                    oView.ReportName = shrtReportName;
                    oView.ReportPath = Program.oGlobal.RptPath;

                    oParaItem.Add(new AmisysItem("HeaderVisible", 0, shrtHdrVisible, 0));
                    oParaItem.Add(new AmisysItem("strIds1", 0, StrInvoiceIds, 0));
                    oParaItem.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                    oParaItem.Add(new AmisysItem("OrderBy", 0, shrtOrderBy, 0));
                    oParaItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    oParaItem.Add(new AmisysItem("Header", 0, strHeader, 0));
                    // Todate is also sent as yyyy-MM-dd, a fixed format independent of culture,
                    // alongside the culture-formatted Header string.
                    string Todate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    oParaItem.Add(new AmisysItem("Todate", 0, Todate.ToString(), 0));
                    string HeaderName = "CUSTOMER DUE LIST";
                    oParaItem.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));
                    string BankAccIds = "";
                    // GetIds is given the bank and cash group ids joined by a comma; for example
                    // groups 5 and 6 are passed as "5,6", and the returned string goes to the
                    // report as BankAccIds.
                    BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    oParaItem.Add(new AmisysItem("BankAccIds", 0, BankAccIds, 0));
                    // The remaining ids are single account settings from Program.oGlobal, each
                    // converted to its string form.
                    oParaItem.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    oParaItem.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    oParaItem.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    oParaItem.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    oParaItem.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    oParaItem.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    oView.ParameterList = oParaItem;
                    if (chkEmail.Checked)
                    {
                        oView.blnmail = true;
                        oView.ToEmail = MailId;
                        oView.Load_Function();
                    }
                    else
                    {
                        oView.Show();
                    }

                }

                // A new viewer and parameter list are built here, so the reference report does not
                // inherit the invoice report's parameters or name.
                if (StrRefIds.Length > 0)
                {

                    oView = new rptViewer();
                    oView.ReportName = ReportName;
                    oView.ReportPath = Program.oGlobal.RptPath;
                    oParaItem = new List<AmisysItem>();
                    oParaItem.Add(new AmisysItem("HeaderVisible", 0, shrtHdrVisible, 0));
                    oParaItem.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    oParaItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    oView.ParameterList = oParaItem;
                    if (chkEmail.Checked)
                    {
                        oView.blnmail = true;
                        oView.ToEmail = MailId;
                        oView.Load_Function();
                    }
                    else
                    {
                        oView.Show();
                    }

                }

                // After both reports the select-all box and every row tick are cleared. Writing 0
                // into column 0 reads back as false through Convert.ToBoolean on the next scan.
                chkSelectAll.Checked = false;

                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



           

        }
        /// <summary>
        /// Prints one GST or TCS summary for all ticked, visible rows. Unlike Print_InvoiceListNew
        /// it does not split out reference rows, so their ids go into the same strIds1 list.
        /// </summary>
        public void Print_GSTSummary()
        {

            try
            {
                #region
                string StrInvoiceIds = "";
                int RowCount = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int j = 0;
                int i;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {

                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            StrInvoiceIds = StrInvoiceIds + Id.ToString() + ",";
                            j++;

                        }
                    }

                }
                // An empty selection warns and returns before a viewer is built.
                if (j > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Trims the trailing comma from the joined ids, as in the other print methods.
                if (StrInvoiceIds.Length > 0)
                {
                    StrInvoiceIds = StrInvoiceIds.Substring(0, StrInvoiceIds.Length - 1);
                }
                // HeaderVisible is always "Y" here; OptWithAddress is not consulted.
                string shrtHdrVisible = "Y";

                rptViewer oView = new rptViewer();

                // The report file is chosen by an exact match on the cmbPrintList text.
                if (cmbPrintList.Text == "GST Summary")
                {
                    oView.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    oView.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    oView.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    oView.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    oView.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    oView.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    oView.ReportName = "rptSalesGSTSummary1.rpt";
                }

                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                oView.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> oParaItem = new List<AmisysItem>();
                oParaItem.Add(new AmisysItem("HeaderVisible", 0, shrtHdrVisible, 0));
                oParaItem.Add(new AmisysItem("strIds1", 0, StrInvoiceIds, 0));
                oParaItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                oParaItem.Add(new AmisysItem("Header", 0, strHeader, 0));
                // FromDate and ToDate are also sent on their own as culture-formatted short dates,
                // besides the combined Header string.
                oParaItem.Add(new AmisysItem("FromDate", 0, FromDate.ToShortDateString(), 0));
                oParaItem.Add(new AmisysItem("ToDate", 0, ToDate.ToShortDateString(), 0));

                // SubHeader carries the cmbRegisterd selection, or an empty string when "--ALL--"
                // is chosen.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    oParaItem.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    oParaItem.Add(new AmisysItem("SubHeader", 0, "", 0));
                }
                oView.ParameterList = oParaItem;
                if (chkEmail.Checked)
                {
                    oView.blnmail = true;
                    oView.ToEmail = MailId;
                    oView.Load_Function();
                }
                else
                {
                    oView.Show();
                }



                // Clears the select-all box and every row tick after the report is handed off.
                chkSelectAll.Checked = false;

                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the invoice detail list for ticked, visible rows and refuses to run at all when a
        /// reference row is among them.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            #region
            try
            {
                string StrRefIds = "";
                int RowCount = dataGridView1.Rows.Count - 1;
                // This first pass checks for reference rows before collecting anything. The first
                // ticked, visible reference row it finds produces a warning and returns, so
                // nothing is printed.
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                string StrInvoiceIds = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int j = 0;
                long[] lngInvIds = new long[RowCount];
                // The second pass collects every ticked, visible row's IM_Id into the comma-joined
                // list.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            StrInvoiceIds = StrInvoiceIds + Id.ToString() + ",";
                            lngInvIds[j] = Id;
                            j++;
                        }
                    }
                }


                // Returns with a warning when no row was collected.
                if (j > 0)
                {

                    //We are here to send the list to print ...
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (StrInvoiceIds.Length > 0)
                {
                    StrInvoiceIds = StrInvoiceIds.Substring(0, StrInvoiceIds.Length - 1);
                }
                string shrtHdrVisible = "Y";
                string Paydays = "N";

                // This report always opens through Show; chkEmail is not consulted in this method.
                rptViewer oView = new rptViewer();
                oView.ReportName = "rptInvoiceDetailsList.rpt";
                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                oView.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> oParaItem = new List<AmisysItem>();
                oParaItem.Add(new AmisysItem("HeaderVisible", 0, shrtHdrVisible, 0));
                oParaItem.Add(new AmisysItem("strIds1", 0, StrInvoiceIds, 0));
                oParaItem.Add(new AmisysItem("PymtDaysFlag", 0, Paydays, 0));
                oParaItem.Add(new AmisysItem("OrderBy", 0, "D", 0));
                oParaItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                oParaItem.Add(new AmisysItem("Header", 0, strHeader, 0));
                oView.ParameterList = oParaItem;
                oView.Show();

                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes one CSV file per selected invoice into the SMS folder. Each file holds the
        /// customer's mobile number and a message built from a template.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            #region
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string StrInvoiceIds = "";
                int j = 0;

                // Unlike the print methods, this scan ignores row visibility, so ticked rows
                // hidden by a filter are included too.
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        StrInvoiceIds = StrInvoiceIds + Id.ToString() + ",";
                        j++;
                    }
                }
                // With nothing ticked the id string stays empty, no file is written and no success
                // message appears.
                if (j > 0)
                {
                    StrInvoiceIds = StrInvoiceIds.Substring(0, StrInvoiceIds.Length - 1);
                }
                else
                {
                    StrInvoiceIds = "";
                }

                List<ABM6_Account.Account> oAccList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oInvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                if (StrInvoiceIds != "")
                {
                    // The data layer returns the invoices and fills oAccList through the ref
                    // argument. oAccList[i] is read alongside oInvoiceList[i], so the two lists
                    // must line up one account per invoice in the same order.
                    oInvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oAccList,StrInvoiceIds);
                    for (int i = 0; i < oInvoiceList.Count; i++)
                    {
                        // The built-in template is passed to INIRead as the fallback for key SMS1
                        // in the SMS section of the company INI file.
                        string strSMS = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string shtrVal = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", strSMS);
                        // Each line starts with the account's Mobile1 value and a comma, so the
                        // CSV line holds the number in its first field and the message after it.
                        string SMSTxt = oAccList[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool blnFlag = shtrVal.Contains("@");
                        // Each pass copies the literal text before the next @ and then handles one
                        // tag at the front of the remainder. For the default template, "Your bill
                        // no " is copied and "@Invno" becomes the invoice number plus a space. The
                        // remainder keeps its own leading space, so " dated " follows, and so on
                        // until only "@Cmpname" is left.
                        while (blnFlag)
                        {
                            string Desc = "";
                            int intVal = shtrVal.IndexOf("@");
                            Desc = shtrVal.Substring(0, intVal);
                            SMSTxt = SMSTxt + Desc;
                            shtrVal = shtrVal.Substring(intVal);
                            // The remainder now starts with @, so IndexOf(" ") is either a
                            // positive index ending the tag or -1 when the tag runs to the end.
                            int intEndVal = shtrVal.IndexOf(" ");

                            if (intEndVal > 0)
                            {
                                Desc = shtrVal.Substring(0, intEndVal);
                                if (Desc == "@Invno")
                                {
                                    SMSTxt = SMSTxt + oInvoiceList[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    shtrVal = shtrVal.Substring(intEndVal);
                                }
                                else if (Desc == "@Invdate")
                                {
                                    SMSTxt = SMSTxt + oInvoiceList[i].Date__IM_Date.ToShortDateString() + " ";
                                    shtrVal = shtrVal.Substring(intEndVal);
                                }
                                else if (Desc == "@invamt")
                                {
                                    SMSTxt = SMSTxt + oInvoiceList[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    shtrVal = shtrVal.Substring(intEndVal);
                                }
                                // @Cmpname is replaced only when it is the whole remaining text,
                                // which means it must be the template's last word. Placed
                                // elsewhere, it falls to the literal-copy step below.
                                if (shtrVal == "@Cmpname")
                                {
                                    shtrVal = "";
                                    SMSTxt = SMSTxt + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (shtrVal == "@Cmpname")
                                {
                                    shtrVal = "";
                                    SMSTxt = SMSTxt + Program.CmpName.ToString();
                                }
                            }
                            // A tag still at the front here was not recognised. It is copied
                            // literally up to the next space or the end, so each pass consumes
                            // text and the loop cannot keep finding the same @.
                            if (shtrVal.StartsWith("@"))
                            {
                                int TagEnd = intEndVal > 0 ? intEndVal : shtrVal.Length;
                                SMSTxt = SMSTxt + shtrVal.Substring(0, TagEnd);
                                shtrVal = shtrVal.Substring(TagEnd);
                            }
                            blnFlag = shtrVal.Contains("@");
                        }
                        // Appends whatever follows the last tag, or nothing when @Cmpname ended
                        // the template.
                        SMSTxt = SMSTxt + shtrVal;
                        string StrFilePath = System.AppDomain.CurrentDomain.BaseDirectory;
                        // Creates the SMS folder under the application base directory, with Outbox
                        // beneath it, when SMS does not exist yet.
                        if (!Directory.Exists(StrFilePath + "\\SMS"))
                        {
                            Directory.CreateDirectory(StrFilePath + "\\SMS");
                            if (!Directory.Exists(StrFilePath + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(StrFilePath + "\\SMS\\Outbox");
                            }
                        }
                        // strRefId is the current date as year, two-digit month and two-digit day,
                        // then an underscore and two-digit hour, minute and second. The file name
                        // becomes CmpCode_strRefId_InvNo.csv.
                        string strRefId = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        string strFilePath = StrFilePath + "SMS\\" + Program.CmpCode.ToString() + "_" + strRefId + "_" + oInvoiceList[i].InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create replaces an existing file of the same name. Two runs in
                        // the same second for the same company and invoice number therefore leave
                        // only the later text.
                        FileStream oFslogs = new FileStream(strFilePath, FileMode.Create, FileAccess.Write);
                        StreamWriter sw = new StreamWriter(oFslogs);
                        sw.WriteLine(SMSTxt);
                        sw.Close();

                    }
                    // The success message appears once, after all files are written.
                    MessageBox.Show("Success......");
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Lets only the digits 0 to 9 and Backspace through to txtPaymentDays; setting Handled to
        /// true discards every other typed character.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != Convert.ToChar(Keys.Back))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
        }
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            #region
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        /// <summary>
        /// Refills the grid through Fill_InviceGridView only while FilterFlag is "T"; with any
        /// other value, changing the combo leaves the grid as it is.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Sends one dispatch message per selected invoice through Send_Message, filling transport,
        /// LR number and LR date tags from SMSDesc. It returns true when it stops early (no
        /// selection, a missing mobile or an error) and false after every invoice has been sent.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            #region
            try
            {
                bool blnFlag = false;
                

                // Like btnSendSMS_Click, this scan includes ticked rows regardless of visibility.
                int RowCount = dataGridView1.Rows.Count;
                string StrInvoiceIds = "";
                int j = 0;

                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        StrInvoiceIds = StrInvoiceIds + Id.ToString() + ",";
                        j++;
                    }
                }
                if (j > 0)
                {
                    StrInvoiceIds = StrInvoiceIds.Substring(0, StrInvoiceIds.Length - 1);
                }
                else
                {
                    // Nothing ticked gives an information message and returns true without reading
                    // any invoice.
                    StrInvoiceIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                
                List<ABM6_Account.Account> oAccList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oInvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                

                
                if (StrInvoiceIds != "")
                {
                    //for customer wise Dispatch LR NO.
                  
                    oInvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oAccList, StrInvoiceIds);
                    for (int i = 0; i < oInvoiceList.Count; i++)
                    {
                        string strSMS = SMSDesc;
                        string stmt = "";
                        string strmobile = "";

                        // The number comes from the contact mobile field CtMob1; a null or empty
                        // value leaves strmobile empty.
                        if (oAccList[i].AccDetails.CtMob1__AD_CtMob1 != null && oAccList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strmobile = "" + oAccList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        // The first invoice whose customer has no contact mobile stops the run
                        // with true. Messages for earlier invoices in the list have already gone
                        // to Send_Message.
                        if (strmobile == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            blnFlag = true;
                            return blnFlag;
                        }
                        bool blnFlag1 = strSMS.Contains("@");
                        // Tags here include their trailing period. For "Sent by @trana LR @L.R.No.
                        // on @LRDate. @Cmpname.", "@trana" becomes the transport name and
                        // "@L.R.No." the LR number plus ". ". "@LRDate." becomes the date as
                        // dd-MM-yy plus ". ", and the leftover " @Cmpname." becomes " ~ " and the
                        // company name.
                        while (blnFlag1)
                        {
                            string Desc = "";
                            int intVal = strSMS.IndexOf("@");
                            Desc = strSMS.Substring(0, intVal);
                            stmt = stmt + Desc;
                            strSMS = strSMS.Substring(intVal);
                            int intEndVal = strSMS.IndexOf(" ");

                            if (intEndVal > 0)
                            {
                                Desc = strSMS.Substring(0, intEndVal);
                                if (Desc == "@trana")
                                {
                                    stmt = stmt + oInvoiceList[i].TransportName__IM_Transport.ToString() + " ";
                                    strSMS = strSMS.Substring(intEndVal);
                                }
                                else if (Desc == "@L.R.No.")
                                {
                                    stmt = stmt + oInvoiceList[i].LRNo__IM_LRNo.ToString() + ". ";
                                    strSMS = strSMS.Substring(intEndVal);
                                }
                                else if (Desc == "@LRDate.")
                                {
                                    stmt = stmt + oInvoiceList[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    strSMS = strSMS.Substring(intEndVal);
                                }
                                // The leading space matters: this match only succeeds right after
                                // a tag was replaced, when the remainder is exactly " @Cmpname.".
                                if (strSMS == " @Cmpname.")
                                {
                                    strSMS = "";
                                    stmt = stmt + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // Reached when the template ends in a bare "@Cmpname." that was
                                // not preceded by a replaced tag in the same pass.
                                if (strSMS == "@Cmpname.")
                                {
                                    strSMS = "";
                                    stmt = stmt + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // An unrecognised tag is copied literally up to the next space or the
                            // end, so the loop always moves forward.
                            if (strSMS.StartsWith("@"))
                            {
                                int TagEnd = intEndVal > 0 ? intEndVal : strSMS.Length;
                                stmt = stmt + strSMS.Substring(0, TagEnd);
                                strSMS = strSMS.Substring(TagEnd);
                            }
                            blnFlag1 = strSMS.Contains("@");
                        }
                        // The finished text goes to Send_Message with the contact mobile and the
                        // invoice's InvNo, one call per invoice.
                        stmt = stmt + strSMS;
                        //Send Message
                        Send_Message(stmt, strmobile, oInvoiceList[i].InvNo__IM_InvNo.ToString());
                    }
                }
                // False here means every selected invoice was processed without an early stop.
                return blnFlag;

                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception also returns true, after the error has been shown and logged.
                return true;
            }
        }
    }
}
