/*
 * Builds report requests from the invoices ticked in the form's grid, and handles some of the
 * form's filter, lookup and key events as well as SMS sending. Each print method walks
 * dataGridView1 and keeps the rows whose first cell is ticked and which are visible. It reads
 * their IM_Id values into comma-joined id lists, picks report file names from cmbPrintList.Text,
 * and hands a list of named AmisysItem parameters to a report viewer. In the first two print
 * methods, rows whose sixth column reads "reference" go into a separate list that is reported
 * separately. After a print, chkSelectAll and the tick column are cleared; sendSMS instead reads
 * invoice and account data for the ticked ids and sends one message per mobile number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ABM6_Account;
using ABM6_Item;
using ABM_6.MDI;
using ABM6_Invoice.Defination;
using ABM_6.Reports.Master;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList : Form
    {
        #region - Function -

        /// <summary>
        /// Prints the ticked invoices with the report picked in cmbPrintList, running up to two
        /// reports: one for ordinary rows and one for rows marked "reference". Each report goes to
        /// the mail path, to a saved PDF for the WhatsApp path, or to an on-screen viewer,
        /// depending on which checkbox is set. When neither list receives an id, a warning is shown
        /// and nothing is printed.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            #region Try
            try
            {
               
                string strIds = "";
                string strIdsRef = "";
                DateTime FromDate;
                DateTime ToDate;
                FromDate = amPeriod.FromDate;
                ToDate = amPeriod.ToDate;
                // n is one less than the grid row count, so each id array has one slot fewer than
                // there are rows. The arrays are only filled in this method; the reports below use
                // the joined strings.
                int n = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                int cntRef = 0;
                long[] intid = new long[n];
                long[] intRefid = new long[n];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean returns false for a null cell, so unticked and
                    // never-touched rows are skipped alike. The visibility test also drops rows
                    // hidden by a filter even when they are ticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Column index 5 decides the split: a cell text of exactly "reference"
                            // (case-sensitive) sends the id to the reference list, and anything
                            // else, including an empty cell, sends it to the ordinary list.
                            // Example: ticked visible rows with IM_Id 12 marked "reference" and 7
                            // and 9 unmarked give strIdsRef "12," and strIds "7,9,".
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                // Reading Value.ToString() on an empty IM_Id cell, or parsing a
                                // value that is not a whole number, throws; the catch at the end
                                // then shows and logs the error, and no report is produced.
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                strIdsRef += id.ToString() + ",";
                                intRefid[cntRef] = id;
                                cntRef++;
                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds += id.ToString() + ",";
                                intid[cnt] = id;
                                cnt++;
                            }
                        }
                    }
                }
                // The then-block is empty, so only the else part matters: it runs when neither
                // list collected any row.
                if (cnt > 0 || cntRef>0) { }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma so "7,9," becomes "7,9". An empty list stays empty, and
                // its report section below is skipped.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                if (strIdsRef.Length > 0)
                {
                    strIdsRef = strIdsRef.Substring(0, strIdsRef.Length - 1);
                }

                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise, and it is
                // passed to both reports.
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                string PymtDaysFlag = "N";

                string ReportNm = "";
                string ReportRef = "";

                // Defaults used when cmbPrintList.Text matches none of the exact, case-sensitive
                // texts below. Branches that set only ReportNm, such as "Till Date Cust Due List",
                // "OutStanding" or "TransportList", leave ReportRef at "OPReferenceList1.rpt".
                ReportNm = "rptInvoiceList.rpt";
                ReportRef = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    ReportNm = "rptCustomerWiseSummary.rpt";
                    ReportRef = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    ReportNm = "rptAgentWiseSummary.rpt";
                    ReportRef = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    ReportNm = "rptCustDueList.rpt";
                    ReportRef = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    ReportNm = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    ReportNm = "rptCustDueListL.rpt";
                    ReportRef = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    ReportNm = "rptAgentWiseDueList.rpt";
                    ReportRef = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ReportNm = "AgentCustSummary1.rpt";
                    ReportRef = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    ReportNm = "AgentSummary1.rpt";
                    ReportRef = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    // "Agent OutStanding Detail" and "OutStandingDetail" both resolve to this same
                    // ordinary report file.
                    ReportNm = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    ReportNm = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    ReportNm = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "TransportList")
                {
                    ReportNm = "TransportList.rpt";
                }
               
                // The heading uses the current culture's short date format for both ends of the
                // amPeriod range.
                string Heading = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                #region CustomerView
                // This viewer instance serves only the ordinary report; the reference section
                // below replaces it with a new instance.
                ABM_6.Reports.Master.rptViewer objReport = new ABM_6.Reports.Master.rptViewer();
                if (strIds.Length > 0)
                {
                    objReport.ReportName = ReportNm;
                    objReport.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> oitems = new List<AmisysItem>();

                    // The ordinary report receives ten named parameters. Only HeaderVisible,
                    // strIds1 and CurrentYear are also given to the reference report.
                    oitems.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible));
                    oitems.Add(new AmisysItem("strIds1", 0, strIds));
                    oitems.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag));
                    oitems.Add(new AmisysItem("OrderBy", 0, "D"));
                    oitems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                    oitems.Add(new AmisysItem("Header", 0, Heading));
                    // Todate is written in the fixed yyyy-MM-dd form, unlike the culture-dependent
                    // Header text.
                    string ToDate1 = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    oitems.Add(new AmisysItem("Todate", 0, ToDate1.ToString()));

                    // HeaderName is fixed to this title, whatever report cmbPrintList selected.
                    string HeaderName = "CUSTOMER DUE LIST";
                    oitems.Add(new AmisysItem("HeaderName", 0, HeaderName));

                    string BankAccIds = "";
                    // Joins the bank and cash group numbers as "bank,cash" and passes the ids
                    // returned by the account layer on as BankAccIds; CommIds carries the
                    // commission account id.
                    BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    oitems.Add(new AmisysItem("BankAccIds", 0, BankAccIds.ToString()));
                    oitems.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString()));

                    objReport.ParameterList = oitems;
                    // Delivery is picked in order: the mail path when chkEmail is ticked,
                    // otherwise the WhatsApp path when chkWhatsapp is ticked, otherwise the viewer
                    // is shown. If both boxes are ticked, only the mail path runs. MailId and
                    // WhatsAppNo are read from form members as they stand at this point.
                    if (chkEmail.Checked == true)
                    {
                        objReport.blnmail = true;
                        objReport.ToEmail = MailId;
                        objReport.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string leFileName1 = "";
                        SaveFileDialog SD1;
                        SD1 = new SaveFileDialog();
                        SD1.Title = "Save PDF Files";
                        // If the dialog is cancelled, nothing is sent. When it is accepted, ".pdf" is
                        // appended unless the name already ends with it.
                        if (SD1.ShowDialog() == DialogResult.OK)
                        {
                            leFileName1 = SD1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SD1.FileName : SD1.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling returns from the whole method, so the reference report
                            // and the clearing of ticks further down are skipped as well.
                            return;
                        }
                        objReport.FileName = leFileName1;
                        objReport.blnwhatapp = true;
                        objReport.ToNumber = WhatsAppNo;
                        objReport.Load_Function();
                    }
                    else
                    {
                        objReport.Show();
                    }
                }
                #endregion

                #region referenceview
                // This block runs independently of the one above, so a selection with both kinds
                // of rows produces two reports, both delivered the same way.
                if (strIdsRef.Length > 0)
                {
                    objReport = new ABM_6.Reports.Master.rptViewer();
                    objReport.ReportName = ReportRef;
                    objReport.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> oitems = new List<AmisysItem>();

                    oitems.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible));
                    // strIds1 carries the reference ids here, so the reference report sees only
                    // rows marked "reference".
                    oitems.Add(new AmisysItem("strIds1", 0, strIdsRef));
                    oitems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                    objReport.ParameterList = oitems;
                    if (chkEmail.Checked == true)
                    {
                        objReport.blnmail = true;
                        objReport.ToEmail = MailId;
                        objReport.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string leFileName1 = "";
                        SaveFileDialog SD1;
                        SD1 = new SaveFileDialog();
                        SD1.Title = "Save PDF Files";
                        if (SD1.ShowDialog() == DialogResult.OK)
                        {
                            leFileName1 = SD1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SD1.FileName : SD1.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling here also ends the method before the ticks are cleared,
                            // even though the ordinary report has already been handled.
                            return;
                        }
                        objReport.FileName = leFileName1;
                        objReport.blnwhatapp = true;
                        objReport.ToNumber = WhatsAppNo;
                        objReport.Load_Function();
                    }
                    else
                    {
                        objReport.Show();
                    }
                }
                // Resets the selection after a print by unticking chkSelectAll and writing 0 into
                // the tick cell of every row, hidden rows included.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                #endregion
            }
            catch (Exception Ex)
            {
                // Any exception in the method ends up here: a message with the form name, method
                // name, error text and source is shown and written to the exception log. The ticks
                // stay as they were.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Shows a single report for all ticked rows and chooses only among the default invoice
        /// list and the two summary reports. Both id arrays are passed to the viewer through intid
        /// and intRefid, so it receives the ordinary and reference ids separately. This method has
        /// no mail or WhatsApp path; the viewer is always shown.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            #region Try
            try
            {
                string strIds = "";
                string strIdsRef = "";
                DateTime FromDate;
                DateTime ToDate;
                FromDate = amPeriod.FromDate;
                ToDate = amPeriod.ToDate;
                int n = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                int cntRef = 0;
                long[] intid = new long[n];
                long[] intRefid = new long[n];
                long id;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                intRefid[cntRef] = id;
                                strIdsRef += id.ToString() + ",";
                                cntRef++;
                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intid[cnt] = id;
                                strIds += id.ToString() + ",";
                                cnt++;
                            }
                        }
                    }
                }
                if (cnt > 0 || cntRef>0) { }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // An empty list becomes "0" rather than an empty string, so each list always holds
                // at least one id.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "0";
                }

                if (strIdsRef.Length > 0)
                {
                    strIdsRef = strIdsRef.Substring(0, strIdsRef.Length - 1);
                }
                else
                {
                    strIdsRef = "0";
                }
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                string PymtDaysFlag = "N";

                ABM_6.Reports.Master.rptViewer objReport = new ABM_6.Reports.Master.rptViewer();

                // Any cmbPrintList text other than the two summary names falls back to
                // rptInvoiceList.rpt.
                objReport.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    objReport.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    objReport.ReportName = "rptAgentWiseSummary.rpt";
                }

                
                string Heading = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                objReport.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> oitems = new List<AmisysItem>();

                oitems.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible));
                // strIds1 is filled from the reference list here; the ordinary ids reach the
                // viewer only through the intid array set below.
                oitems.Add(new AmisysItem("strIds1", 0, strIdsRef));
               
                oitems.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag));
                oitems.Add(new AmisysItem("OrderBy", 0, "D"));
                oitems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                oitems.Add(new AmisysItem("Header", 0, Heading));


                objReport.ParameterList = oitems;
                // The arrays keep their full length, and their unused trailing slots stay 0. Only
                // the first cnt and cntRef entries hold ids.
                objReport.intid = intid;
                objReport.intRefid = intRefid;
                objReport.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Single-list variant for the due-list reports: every ticked visible row goes into one id
        /// list whatever column 5 holds. The report is rptCustDueList.rpt only when cmbPrintList
        /// reads exactly "Cust Due List", and rptCustDueListL.rpt for any other text.
        /// </summary>
        private void Print_CustDueList()
        {
            #region Try
            try
            {
                int n = dataGridView1.Rows.Count - 1;
                DateTime FromDate;
                DateTime ToDate;
                FromDate = amPeriod.FromDate;
                ToDate = amPeriod.ToDate;
                int cnt = 0;
                long[] intid = new long[n];
                string intprocessIds = "";
                long id;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            intid[cnt] = id;
                            intprocessIds += id.ToString() + ",";
                            cnt++;
                        }
                    }
                }
                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // cnt is at least 1 here, so the string ends in a comma and the trim always has
                // something to remove.
                intprocessIds = intprocessIds.Substring(0, intprocessIds.Length - 1);
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                string PymtDaysFlag = "N";
              
                ABM_6.Reports.Master.rptViewer objReport = new ABM_6.Reports.Master.rptViewer();

                if (cmbPrintList.Text == "Cust Due List") {
                    objReport.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    objReport.ReportName = "rptCustDueListL.rpt";
                }
               
                string Heading = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                objReport.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> oitems = new List<AmisysItem>();

                oitems.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible));
                oitems.Add(new AmisysItem("strIds1", 0, intprocessIds));
                oitems.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag));
                oitems.Add(new AmisysItem("Header", 0, Heading));
                // Unlike Print_InvoiceListNew, no CurrentYear, Todate, bank or commission
                // parameters are passed here.
                oitems.Add(new AmisysItem("OrderBy", 0, "D"));

                string HeaderName = "CUSTOMER DUE LIST";
                oitems.Add(new AmisysItem("HeaderName", 0, HeaderName));

                objReport.ParameterList = oitems;

                objReport.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        #endregion

        #region - Events -
        /// <summary>
        /// Opens the sales register report for the ticked invoices. The steps run in a fixed order:
        /// the selection is checked, Delete_rpt_invoice(0) is called, Insert_Data_In_RptInvoice
        /// receives the selected ids, and only then is the viewer shown, so the report reads
        /// whatever those two calls left behind.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            #region Try
            try
            {
                int n = dataGridView1.Rows.Count;

                string InvTypeOption = "";
               
                List<long> Ids = new List<long>();

                DataGridViewRow SelectedRow = new DataGridViewRow();

                // The current row's index is saved in intRow. With no current row, SelectedRow is
                // null, and the Index read throws into the catch below.
                SelectedRow = dataGridView1.CurrentRow;
                intRow = SelectedRow.Index;

                string invIds = "";
                int cnt = 0;
                // Get_Selected_Invoices returns the id string and sets cnt through the ref
                // argument. A count of zero stops the method before any data call is made.
                invIds = Get_Selected_Invoices(ref cnt);
                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                long Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice tempinv = new ABM6_Invoice.Defination.Invoice();

                // The INI key is read from the DBSalesInvoiceList section of the company file,
                // with an empty string as the default.
                InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";

                Result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(invIds);

                rptViewerCustomer objReport = new rptViewerCustomer();

                objReport.ReportName = "SalesRegister.rpt";
                objReport.ReportPath = Program.oGlobal.RptPath;
                objReport.ParameterFieldCount = 3;

                string[] parameter = new string[10];
                parameter[0] = Program.oGlobal.MacId.ToString();

                // The machine id is the only value handed to the report, through item[0].
                objReport.item[0] = Program.oGlobal.MacId.ToString();

                objReport.Show();
                int n1 = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                // Same selection reset as in the print methods, using the row count taken after
                // the viewer is shown.
                for (int r = 0; r < n1; r++)
                {
                    dataGridView1[0, r].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region Try
            try
            {
                // The grid is refilled only while FilterFlag is "T", so combo changes made while
                // it holds any other value leave the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Same guard as cmbSales: the paid-type filter reloads the grid only while FilterFlag is
        /// "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region Try
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// On any key press in txtCity, opens a City picker filled from keyword group 2 and writes
        /// the chosen text back into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            #region Try
            try
            {
                Weldano.AmisysItem g;
                frmList f = new frmList();

                f.strKeyCode = "City";
                f.Text = "City";
                f.intKeyNo = 2;

                // Key values 65 to 90 are the letter keys A to Z. A pressed letter becomes the
                // picker's starting text; for example, pressing B passes "B". Other keys open the
                // picker with no starting text.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    f.InputText = ((Keys)e.KeyCode).ToString();
                }

                List<ABM6_Item.Keyword> FillItems = new List<ABM6_Item.Keyword>();
                FillItems = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> FillItems1 = new List<AmisysItem>();
                for (int i = 0; i < FillItems.Count; i++)
                {
                    // Each keyword becomes an AmisysItem made from its key value text and its
                    // group number.
                    FillItems1.Add(new AmisysItem(FillItems[i].KeyValue__Z_KeyValue, FillItems[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = FillItems1;

                // The picker is placed relative to gbWork, 710 pixels to the right and 30 pixels
                // up, and is sized 300 by 350.
                f.X_Axis = gbWork.Location.X + 710;
                f.Y_Axis = gbWork.Location.Y - 30;
                f.W_Width = 300;
                f.H_Height = 350;
                f.ShowDialog();
                g = f.SelItem;
                txtCity.Text = g.Text;
                // Sending TAB moves focus on to the next control once the city is filled.
                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region Try
            try
            {
                // Passes the box by ref so the shared check can inspect its current text before
                // the key is added.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region Try
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Lets through only digits 0 to 9 (char codes 48 to 57) and backspace (8). A decimal point
        /// (46) is accepted only while the text does not yet contain one. Setting Handled to true
        /// drops the key. Example: with "12.5", typing "." is dropped, while with "12" it is
        /// accepted. The check looks only at the key and the existing text, so pasted text is not
        /// filtered here.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            #region Try
            try
            {
                if (t.Text.Contains("."))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        #endregion

        /// <summary>
        /// Sends an SMS for each invoice found for the ticked rows. It returns true when it stops
        /// early (nothing ticked, no number, or an error) and false after working through every
        /// invoice. Unlike the print methods, it does not check row visibility. A strFlag of "A"
        /// reads agent accounts and any other value reads customer accounts; with "S" each invoice
        /// goes only to the self mobile number, and with other flags it goes to every filled mobile
        /// field of its account.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            #region Try
            try
            {
                bool Result = false;
                int n = dataGridView1.Rows.Count;
                string intprocessIds = "";
                int cnt = 0;
                long id;
                for (int i = 0; i < n; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id = 0;
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intprocessIds += id.ToString() + ",";
                        cnt++;
                    }
                }
                if (cnt > 0)
                    intprocessIds = intprocessIds.Substring(0, intprocessIds.Length - 1);
                else
                {
                    intprocessIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> Account = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> inv = new List<ABM6_Invoice.Defination.Invoice>();

                if (intprocessIds != "")
                {
                    if (strFlag == "A")
                    {
                        // The read fills Account through its ref argument. The loop below pairs
                        // inv[i] with Account[i] by index, so both lists must come back in the
                        // same order and with at least as many accounts as invoices.
                        inv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Account, intprocessIds);
                    }
                    else
                    {
                        inv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Account, intprocessIds);
                    }
                    for (int i = 0; i < inv.Count; i++)
                    {
                        // number starts as the self mobile number. For flags other than "S", the
                        // first filled mobile replaces it and later ones are appended, only to
                        // test that some number exists. If no mobile field is filled, number keeps
                        // the self number, so the check below stops the loop only when that is
                        // empty too.
                        string number = Program.oGlobal.SelfMobileNo;
                        if (strFlag != "S")
                        {
                            if (Account[i].AccDetails.CtMob1__AD_CtMob1 != null && Account[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            { number = Account[i].AccDetails.CtMob1__AD_CtMob1.ToString(); }
                            if (Account[i].AccDetails.CtMob2__AD_CtMob2 != null && Account[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            { number += Account[i].AccDetails.CtMob2__AD_CtMob2.ToString(); }
                            if (Account[i].AccDetails.CtMob3__AD_CtMob3 != null && Account[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            { number += Account[i].AccDetails.CtMob3__AD_CtMob3.ToString(); }
                            if (Account[i].AccDetails.CtMob4__AD_CtMob4 != null && Account[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            { number += Account[i].AccDetails.CtMob4__AD_CtMob4.ToString(); }
                            if (Account[i].AccDetails.CtMob5__AD_CtMob5 != null && Account[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            { number += Account[i].AccDetails.CtMob5__AD_CtMob5.ToString(); }
                        }
                        if (number == "")
                        {
                            MessageBox.Show("Enter Number First");
                            Result = true;
                            // Returning here leaves the remaining invoices unsent, although
                            // earlier invoices in the loop may already have been sent.
                            return true;
                        }

                        // Collects the invoice's prefix, numbers, dates, LR details, amount,
                        // transport, customer and agent names, which are passed along with each
                        // Send_Message call.
                        SmsVariable v = new SmsVariable();
                        v.Prefix = inv[i].Prefix__IM_Prefix;
                        v.InvNo = inv[i].InvNo__IM_InvNo;
                        v.InvoiceNo = inv[i].InvoiceNumber__IM_InvoiceNo;
                        v.InvDate = inv[i].Date__IM_Date;
                        v.LrNo = inv[i].LRNo__IM_LRNo;
                        v.LrDate = inv[i].LRDate__IM_LRDate;
                        v.Amount = inv[i].BillAmt__IM_BillAmt;
                        v.TransportName = inv[i].TransportName__IM_Transport;
                        v.CustName = inv[i].CustName;
                        v.AgentName = inv[i].AgentName;

                        // Each filled mobile field gets its own Send_Message call with the same
                        // text and invoice, so an account with three numbers gets three messages.
                        // With "S", a single message goes to the self number.
                        if (strFlag != "S")
                        {
                            if (Account[i].AccDetails.CtMob1__AD_CtMob1 != null && Account[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            { number = Account[i].AccDetails.CtMob1__AD_CtMob1.ToString(); Send_Message(SMSDesc, number, inv[i].InvNo__IM_InvNo.ToString(), v); }

                            if (Account[i].AccDetails.CtMob2__AD_CtMob2 != null && Account[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            { number = Account[i].AccDetails.CtMob2__AD_CtMob2.ToString(); Send_Message(SMSDesc, number, inv[i].InvNo__IM_InvNo.ToString(), v); }

                            if (Account[i].AccDetails.CtMob3__AD_CtMob3 != null && Account[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            { number = Account[i].AccDetails.CtMob3__AD_CtMob3.ToString(); Send_Message(SMSDesc, number, inv[i].InvNo__IM_InvNo.ToString(), v); }

                            if (Account[i].AccDetails.CtMob4__AD_CtMob4 != null && Account[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            { number = Account[i].AccDetails.CtMob4__AD_CtMob4.ToString(); Send_Message(SMSDesc, number, inv[i].InvNo__IM_InvNo.ToString(), v); }

                            if (Account[i].AccDetails.CtMob5__AD_CtMob5 != null && Account[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            { number = Account[i].AccDetails.CtMob5__AD_CtMob5.ToString(); Send_Message(SMSDesc, number, inv[i].InvNo__IM_InvNo.ToString(), v); }
                        }
                        else
                            Send_Message(SMSDesc, number, inv[i].InvNo__IM_InvNo.ToString(), v);
                    }
                }
                // Reached only after every invoice has been handled, so Result is still false
                // here.
                return Result;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Errors also return true, after being shown and logged the same way as in the
                // print methods.
                return true;
            }
            #endregion
        }

    }
}
