/*
 * Turns the invoices ticked in column 0 of dataGridView1 into printed or previewed reports. Some
 * methods clear the rpt_invoice staging data through Program.ObjInvoiceDL, refill it from grid
 * cells or from a comma-separated id list, and then open a rptViewerCustomer report or send it
 * straight to the printer with the machine id as the key. Others build comma-separated id strings
 * and pass them, with other values, as named AmisysItem parameters to a rptViewer. Rows count only
 * when ticked and visible, reference rows are split into their own lists, and each print method
 * that runs to the end clears Select All and every tick.
 */
using ExpandableGridView;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using System.Media;


namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoice : System.Windows.Forms.Form
    {

        /// <summary>
        /// Print the Invoice List
        /// </summary>
        public void Print_InvoiceList()
        {
            // Builds one rpt_invoice object per ticked, visible row from fixed grid column
            // positions, stores the batch through Program.ObjInvoiceDL, and then prints or
            // previews a rptViewerCustomer report keyed by machine id. The column indexes (2 for
            // Id, 3 for invoice number, 26 for the received amount and so on) must match the grid
            // layout; moving a column shifts data into the wrong field or makes a conversion
            // throw, which the catch block reports.
            try
            {
                int TotRows = this.dataGridView1.Rows.Count;
                string strId = "";
                List<long> ids = new List<long>();
                List<ABM6_Quote.Defination.rpt_invoice> lstinvoice = new List<ABM6_Quote.Defination.rpt_invoice>();
                int j = 0;
                int intdel;
                // Clears the staging rows before the new batch is inserted so that rows from an
                // earlier print are no longer in the table; the returned count is not used.
                intdel = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the selection check box; Convert.ToBoolean returns false for a
                    // null cell, so rows whose box was never touched are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        // Rows hidden by a filter are left out even when still ticked, so the list
                        // matches what the user can see.
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            // j counts the rows actually added; it decides below whether anything
                            // was selected.
                            j = j + 1;
                            ABM6_Quote.Defination.rpt_invoice objinvoice = new ABM6_Quote.Defination.rpt_invoice();
                            // Each optional cell follows the same pattern: a null or empty cell
                            // leaves the property at its default, and anything else is converted.
                            // A text that cannot be converted, such as free text in a date column,
                            // throws and ends the whole print in the catch block.
                            if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                            {
                                objinvoice.Id__IM_Id = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            }
                            // Stamps each row with this machine's id and the user id so that rows
                            // staged from different workstations can be told apart; the same
                            // machine id is what the report receives below.
                            objinvoice.MacId__IM_MacId = Program.oGlobal.MacId;
                            // "I" is written as the type of every row built here.
                            objinvoice.Type__IM_Type = "I";
                            objinvoice.UserId__IM_UserId = Program.UserId;
                            string recId = objinvoice.Id__IM_Id.ToString();
                            // Keeps the last five characters of the Id as the record id; for
                            // example, Id 2024000731 gives "00731" and then 731 after int.Parse.
                            // An Id with fewer than five digits makes Substring throw
                            // ArgumentOutOfRangeException, which ends the method in the catch
                            // block.
                            recId = recId.Substring(recId.Length - 5);
                            objinvoice.RecordId__IM_RecId = int.Parse(recId.ToString());
                            if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                            {
                                objinvoice.InvoiceNumber__IM_InvoiceNo = dataGridView1[3, i].Value.ToString();

                            }
                            if (dataGridView1[4, i].Value != null && dataGridView1[4, i].Value.ToString() != "")
                            {
                                objinvoice.Date__IM_Date = Convert.ToDateTime(dataGridView1[4, i].Value.ToString());
                            }
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                            {
                                // Column 5 holding the text "reference" marks a reference row;
                                // that marker is not copied as an LR number, so LRNo stays at its
                                // default for such rows.
                                if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                                {
                                    objinvoice.LRNo__IM_LRNo = dataGridView1[5, i].Value.ToString();
                                }
                            }
                            if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                            {
                                objinvoice.LRDate__IM_LRDate = Convert.ToDateTime(dataGridView1[6, i].Value.ToString());
                            }
                            if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                            {
                                // The customer id must be a plain integer text; a value such as
                                // "12.0" makes int.Parse throw.
                                objinvoice.CustomerId__IM_CustId = int.Parse(dataGridView1[7, i].Value.ToString());
                            }
                            if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                            {
                                objinvoice.CustomerName__IM_CustName = dataGridView1[8, i].Value.ToString();
                            }
                            if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                            {
                                objinvoice.City__IM_City = dataGridView1[9, i].Value.ToString();
                            }
                            if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                            {
                                objinvoice.AgentName__IM_AgentName = dataGridView1[11, i].Value.ToString();
                            }
                            if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                            {
                                objinvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                            }
                            if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                            {
                                objinvoice.HasteName__IM_HasteName = dataGridView1[13, i].Value.ToString();
                            }
                            if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                            {
                                objinvoice.ChallanNo__IM_ChallanNo = dataGridView1[14, i].Value.ToString();
                            }
                            if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                            {
                                objinvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dataGridView1[15, i].Value.ToString());
                            }
                            if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                            {
                                objinvoice.TransportName__IM_Transport = dataGridView1[16, i].Value.ToString();
                            }
                            if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                            {
                                objinvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                            }
                            if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                            {
                                objinvoice.CashCredit__IM_CashCredit = dataGridView1[18, i].Value.ToString();
                            }
                            if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                            {
                                objinvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                            }
                            if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                            {
                                objinvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                            }
                            if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                            {
                                objinvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                            }
                            if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                            {
                                objinvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                            }
                            if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                            {
                                // Column 26 feeds both Rate and ReceivedAmount, so the two
                                // properties carry the same value for rows built here.
                                objinvoice.Rate__IT_Rate = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                                objinvoice.ReceivedAmount = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                            }
                            if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                            {
                                // Column 28 is read as the pending amount. Columns 1, 10, 23 to
                                // 25, 27 and 29 are not read by this method.
                                objinvoice.PendingAmount = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }
                            if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                            {
                                objinvoice.BaleNo__IM_BaleNo = dataGridView1[30, i].Value.ToString();
                            }
                            if (dataGridView1[31, i].Value != null && dataGridView1[31, i].Value.ToString() != "")
                            {
                                objinvoice.NoOfBale__IM_NoOfBale = dataGridView1[31, i].Value.ToString();
                            }
                            if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                            {
                                objinvoice.DeliveryAt__IM_DeliveryAt = dataGridView1[32, i].Value.ToString();
                            }
                            if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                            {
                                objinvoice.Remarks1__IM_Remarks1 = dataGridView1[33, i].Value.ToString();
                            }
                            if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                            {
                                objinvoice.Remarks2__IM_Remarks2 = dataGridView1[34, i].Value.ToString();
                            }
                            if (dataGridView1[35, i].Value != null && dataGridView1[35, i].Value.ToString() != "")
                            {
                                objinvoice.RcvdChallan__IM_RcvdChallan = dataGridView1[35, i].Value.ToString();
                            }
                            if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                            {
                                // Payment days must be an integer text; any fraction makes
                                // int.Parse throw.
                                objinvoice.PymtDays__IM_PymtDays = int.Parse(dataGridView1[36, i].Value.ToString());
                            }
                            // The With Address box is stored on each row as a 'Y' or 'N' char, so
                            // the flag travels with the staged data rather than as a report
                            // parameter.
                            if (ChkWithAddress.Checked)
                            {
                                objinvoice.Visible__IM_Visible = 'Y';
                            }
                            else
                            {
                                objinvoice.Visible__IM_Visible = 'N';
                            }

                            lstinvoice.Add(objinvoice);
                        }
                    }
                }
                // With no ticked, visible row, a warning is shown and nothing is inserted or
                // printed. The staging table has already been cleared at this point.
                if (j > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // The whole batch is inserted in one call after the loop, so a conversion error in
                // any row means nothing from this print is stored.
                Program.ObjInvoiceDL.inset_data_into_rpt_invoice(lstinvoice);
                ABM_6.Reports.Master.rptViewerCustomer objReport = new Reports.Master.rptViewerCustomer();
                // InvoiceListNew.rpt is the default; only the two summary choices of cmbPrintList
                // change the file, and every other choice prints the plain list.
                objReport.ReportName = "InvoiceListNew.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    objReport.ReportName = "CustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    objReport.ReportName = "AgentWiseSummary.rpt";
                }
                objReport.ReportPath = Program.oGlobal.RptPath;


                // The viewer is told there are three parameters, but only strv[0], the machine id,
                // is filled; the other slots of the ten-element array stay null.
                objReport.ParameterFieldCount = 3;
                string[] strv = new string[10];
                strv[0] = Program.oGlobal.MacId.ToString();
                // With Print Preview unticked, the static MyDirect_PrintToPrinter sends the report
                // straight to the printer without opening a window; with it ticked, the viewer
                // form is shown with the machine id as its first item.
                if (!this.chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(objReport.ReportName, Program.oGlobal.RptPath, 3, strv);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    objReport.item[0] = Program.oGlobal.MacId.ToString();
                    objReport.Show();
                }
                // Clearing Select All and then setting each tick to 0 resets the grid for the next
                // selection; 0 reads back as false through Convert.ToBoolean.
                int count = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }

            catch (Exception ex)
            {
                // Builds "Err ~ form ~ method() : message Source : source", shows it to the user
                // and writes the same text to the exception log. The method then returns normally,
                // so callers get no sign that the print failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Print the Invoice List
        /// </summary>
        public void Print_InvoiceListNew()
        {
            // Stages nothing itself: it collects the Id column of ticked, visible rows into two
            // comma-separated strings, one for reference rows and one for invoices, and opens up
            // to two rptViewer windows. Each window receives its ids as the strIds1 parameter.
            try
            {
                string strId = "";
                string strRefId = "";
                DateTime FD;
                DateTime TD;
                FD = amPeriod.FromDate;
                TD = amPeriod.ToDate;
                int TotRows = this.dataGridView1.Rows.Count - 1;
                int i, j;
                long k;
                i = 0;
                j = 0;
                long[] ids = new long[TotRows];
                long[] ids1 = new long[TotRows];
                for (int p = 0; p < this.dataGridView1.Rows.Count; ++p)
                {
                    if (Convert.ToBoolean(dataGridView1[0, p].Value) == true)
                    {
                        k = 0;
                        if (this.dataGridView1.Rows[p].Visible == true)
                        {
                            // A row is a reference when column 5 holds exactly "reference". The
                            // string comparison is ordinal and case-sensitive, so "Reference"
                            // counts as an invoice.
                            if (dataGridView1[5, p].Value != null && dataGridView1[5, p].Value.ToString() == "reference")
                            {
                                // long.Parse on column 2 needs a numeric Id on every ticked,
                                // visible row. A null cell makes ToString throw
                                // NullReferenceException and an empty one makes Parse throw, and
                                // both end in the catch block.
                                k = long.Parse(dataGridView1[2, p].Value.ToString());
                                // Ids are appended with a trailing comma; for example, 15 and 22
                                // give "15,22,", which is trimmed below to "15,22".
                                strRefId = strRefId + k.ToString() + ",";
                                ids1[j] = k;
                                j = j + 1;
                            }
                            else
                            {
                                k = long.Parse(dataGridView1[2, p].Value.ToString());
                                strId = strId + k.ToString() + ",";
                                ids[i] = k;
                                i = i + 1;
                            }
                        }
                    }
                }
                // Either list being non-empty is enough to continue; with both empty the user is
                // warned and no report opens.
                if (i > 0 || j > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma. An empty string stays empty, and that keeps its report
                // from opening further down.
                if (strId.Length > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                }
                if (strRefId.Length > 0)
                {
                    strRefId = strRefId.Substring(0, strRefId.Length - 1);
                }
                // "Y" and "N" are strings here, not the char flag of Print_InvoiceList, because
                // they are passed as report parameters.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                string pymtdayFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    pymtdayFlag = "Y";
                }
                else
                {
                    pymtdayFlag = "N";
                }
                string strReportName = "";
                string strReportName1 = "";
                // strReportName is used for the invoice ids and strReportName1 for the reference
                // ids. Choices that set only strReportName, such as "Till Date Cust Due List" or
                // "OutStanding", keep OPReferenceList1.rpt for reference rows. An unlisted choice
                // falls back to InvoiceListNew1.rpt and OPReferenceList1.rpt.
                strReportName = "InvoiceListNew1.rpt";
                strReportName1 = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    strReportName = "rptCustomerWiseSummary.rpt";
                    strReportName1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    strReportName = "rptAgentWiseSummary.rpt";
                    strReportName1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    strReportName = "rptCustDueList.rpt";
                    strReportName1 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    strReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    strReportName = "rptCustDueListL.rpt";
                    strReportName1 = "OPrptCustomerDueListL.rpt";               
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    strReportName = "rptAgentWiseDueList.rpt";
                    strReportName1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    strReportName = "AgentCustSummary1.rpt";
                    strReportName1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    strReportName = "AgentSummary1.rpt";
                    strReportName1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    // For the two commission choices, the same file serves both invoice and
                    // reference ids, and each window gets its own parameter list.
                    strReportName = "AgentCommOutStanding.rpt";
                    strReportName1 = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    strReportName = "CommissionBillSummary.rpt";
                    strReportName1 = "CommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    // "Agent OutStanding Detail" and "OutStandingDetail" open the same report file
                    // for invoices.
                    strReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    strReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    strReportName = "rptOutstandingCust.rpt";
                }


                string Header;


                // ToShortDateString follows the current culture, so this header text changes with
                // regional settings; the Todate parameter below uses a fixed format instead.
                Header = "From :  " + FD.ToShortDateString() + "   To :  " + TD.ToShortDateString();
                Reports.Master.rptViewer objReport = new Reports.Master.rptViewer();


                List<AmisysItem> PL = new List<AmisysItem>();
                // The invoice report gets the full parameter set. The reference report below
                // receives only HeaderVisible, strIds1 and CurrentYear.
                if (strId.Length > 0)
                {
                    objReport.ReportName = strReportName;
                    objReport.ReportPath = Program.oGlobal.RptPath;
                    PL.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    PL.Add(new AmisysItem("strIds1", 0, strId, 0));
                    PL.Add(new AmisysItem("PymtDaysFlag", 0, pymtdayFlag, 0));
                    // OrderBy is fixed to "D" for each invoice report opened here.
                    PL.Add(new AmisysItem("OrderBy", 0, "D", 0));

                    PL.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    PL.Add(new AmisysItem("Header", 0, Header, 0));

                    // yyyy-MM-dd gives a culture-independent date such as 2024-03-31; calling
                    // ToString on the resulting string on the next line returns the same text.
                    string Todate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    PL.Add(new AmisysItem("Todate", 0, Todate.ToString(), 0));

                    // The header name is "CUSTOMER DUE LIST" whichever report was chosen.
                    string StrHeadername = "CUSTOMER DUE LIST";
                    PL.Add(new AmisysItem("HeaderName", 0, StrHeadername, 0));

                    string BankAccIds = "";
                    // Passes the bank and cash group ids joined by a comma (for example, 12 and 13
                    // become "12,13") and forwards whatever text GetIds returns as BankAccIds.
                    BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + ',' + Program.oGlobal.GrpCash.ToString());
                       PL.Add(new AmisysItem("BankAccIds", 0, BankAccIds, 0));

                    // These account and group ids are read from Program.oGlobal at print time, so
                    // a changed setting applies to the next print without reopening the form.
                    PL.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    PL.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    PL.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    PL.Add(new AmisysItem("DiscId", 0,Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    PL.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    PL.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    objReport.ParameterList = PL;
                    // The reference branch below replaces objReport and PL with new instances, so
                    // this first window keeps its own viewer and parameter list.
                    objReport.Show();
                }
                if (strRefId.Length > 0)
                {
                    objReport = new Reports.Master.rptViewer();
                    objReport.ReportName = strReportName1;
                    objReport.ReportPath = Program.oGlobal.RptPath;
                    PL = new List<AmisysItem>();
                    PL.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    PL.Add(new AmisysItem("strIds1", 0, strRefId, 0));
                    PL.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    objReport.ParameterList = PL;
                    objReport.Show();
                }
                // The ticks are cleared only after both windows are opened. If the first Show
                // throws, the ticks stay and the second report is not opened.
                chkSelectAll.Checked = false;
                for (int p = 0; p < this.dataGridView1.Rows.Count; ++p)
                {
                    dataGridView1[0, p].Value = 0;
                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Opens one rptViewer that receives both the invoice ids and the reference ids, as the
        /// comma strings StrInvoiceId and StrReferenceId and as the long arrays intid and intRefid.
        /// Rows are split as in Print_InvoiceListNew, by column 5 holding "reference". Only the two
        /// summary choices of cmbPrintList change the report file from InvoiceListNew1.rpt.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strId = "";
                string strRefId = "";
                DateTime FD;
                DateTime TD;
                FD = amPeriod.FromDate;
                TD = amPeriod.ToDate;
                int TotRows = this.dataGridView1.Rows.Count - 1;
                int i, j;
                long k;
                i = 0;
                j = 0;
                // Each array has one slot per grid row minus one. After the loop, slots past the
                // selected count stay 0, and the arrays are handed to the viewer at their full
                // length.
                long[] ids = new long[TotRows];
                long[] ids1 = new long[TotRows];
                for (int p = 0; p < this.dataGridView1.Rows.Count; ++p)
                {
                    if (Convert.ToBoolean(dataGridView1[0, p].Value) == true)
                    {
                        k = 0;
                        if (this.dataGridView1.Rows[p].Visible == true)
                        {
                            if (dataGridView1[5, p].Value != null && dataGridView1[5, p].Value.ToString() == "reference")
                            {
                                k = long.Parse(dataGridView1[2, p].Value.ToString());
                                ids1[j] = k;
                                strRefId = strRefId + k.ToString() + ",";
                                j = j + 1;
                            }
                            else
                            {
                                k = long.Parse(dataGridView1[2, p].Value.ToString());
                                ids[i] = k;
                                strId = strId + k.ToString() + ",";
                                i = i + 1;
                            }
                        }
                    }
                }
                if (i > 0 || j > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strId.Length > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                }
                else
                {
                    // With no invoice rows selected, the parameter is "0" rather than an empty
                    // text; for example, ticking only reference 40 sends StrInvoiceId "0" and
                    // StrReferenceId "40".
                    strId = "0";
                }
                if (strRefId.Length > 0)
                {
                    strRefId = strRefId.Substring(0, strRefId.Length - 1);
                }
                else
                {
                    strRefId = "0";
                }
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                ABM_6.Reports.Master.rptViewer objReport = new Reports.Master.rptViewer();
                objReport.ReportName = "InvoiceListNew1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    objReport.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    objReport.ReportName = "rptAgentWiseSummary.rpt";
                }


                string Header;

                Header = "From :  " + FD.ToShortDateString() + "   To :  " + TD.ToShortDateString();
                objReport.ReportPath = Program.oGlobal.RptPath;

                // This report gets four parameters: no period header, payment-days flag or account
                // ids are passed.
                List<AmisysItem> PL = new List<AmisysItem>();
                PL.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                PL.Add(new AmisysItem("StrInvoiceId", 0, strId, 0));
                PL.Add(new AmisysItem("StrReferenceId", 0, strRefId, 0));
                PL.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                objReport.ParameterList = PL;
                objReport.intid = ids;
                objReport.intRefid = ids1;
                objReport.Show();
                chkSelectAll.Checked = false;
                for (int p = 0; p < this.dataGridView1.Rows.Count; ++p)
                {
                    dataGridView1[0, p].Value = 0;
                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints the sales invoice list of the selected records.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            // Stages invoices for a rptViewerCustomer report through the data layer instead of
            // building objects in memory. The table is cleared; reference rows, marked by a
            // LightYellow back colour in column 1, are inserted from the reference source when
            // Show Reference is ticked; and all other ticked, visible rows are inserted as
            // invoices. The report chosen by cmbPrintList then prints keyed by machine id.
            try
            {
                int TotRows = this.dataGridView1.Rows.Count;
                string strId = "";
                string FormType = "";
                List<long> ids = new List<long>();
                DataGridViewRow TmpRow = new DataGridViewRow();
                // Clearing first is needed because the two inserts below only add rows; without
                // it, rows from a previous print would still be in the table.
                int intdel = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strId1 = "";
                int i = 0;
                long id = 0;
                strId1 = "";
                if (chkShowreference.Checked == true)
                {
                    for (int k = 0; k < TotRows; k++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                        {
                            id = 0;
                            // Reference rows are recognised by comparing the colour's ToString
                            // text. A colour with the same ARGB value that is not the named
                            // Color.LightYellow gives a different text and is treated as an
                            // invoice row.
                            if (dataGridView1[1, k].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (this.dataGridView1.Rows[k].Visible == true)
                                {
                                    id = long.Parse(dataGridView1[2, k].Value.ToString());
                                    strId1 = strId1 + id.ToString() + ",";

                                    i = i + 1;
                                }
                            }
                        }
                    }
                    // When references are selected, the trailing comma is removed and the list,
                    // for example "7,9", goes to Insert_DataFromReference_In_RptInvoice. With Show
                    // Reference unticked, reference rows are ignored altogether.
                    if (i > 0)
                    {
                        strId1 = strId1.Substring(0, strId1.Length - 1);
                        intdel = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strId1);
                    }
                    else
                    {
                        strId1 = "";
                    }
                }
                // i is not reset here, so it counts references and invoices together, and the
                // check below passes if either kind was selected.
                strId1 = "";
                for (int k = 0; k < TotRows; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                    {
                        id = 0;
                        if (dataGridView1[1, k].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (this.dataGridView1.Rows[k].Visible == true)
                            {
                                id = long.Parse(dataGridView1[2, k].Value.ToString());
                                strId1 = strId1 + id.ToString() + ",";
                                i = i + 1;
                            }
                        }
                    }
                }
                // Invoices go in through Insert_Data_In_RptInvoice with the same comma-list
                // format; an empty list skips the call.
                if (strId1.Length > 0)
                {
                    strId1 = strId1.Substring(0, strId1.Length - 1);
                    intdel = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strId1);
                }
                else
                {
                    strId1 = "";
                }
                // i is zero only when neither insert ran, so the warning path leaves the staging
                // table empty after the clear above.
                if (i > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer objReport = new Reports.Master.rptViewerCustomer();
                // FormType carries the same file name as ReportName because the direct-print call
                // takes the name as an argument. Any choice other than the two named ones prints
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    objReport.ReportName = "InvoiceList.rpt";
                    FormType = "InvoiceList.rpt";
                }
                else if (cmbPrintList.Text == "Cust DueList AgentWise")
                {
                    objReport.ReportName = "CustDueListAgentWise.rpt";
                    FormType = "CustDueListAgentWise.rpt";
                }
                else
                {
                    objReport.ReportName = "CustWiseInvoiceList.rpt";
                    FormType = "CustWiseInvoiceList.rpt";
                }
                objReport.ReportPath = Program.oGlobal.RptPath;
                objReport.ParameterFieldCount = 3;
                string[] strv = new string[10];
                strv[0] = Program.oGlobal.MacId.ToString();
                if (!this.chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(FormType, Program.oGlobal.RptPath, 3, strv);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objReport.item[0] = Program.oGlobal.MacId.ToString();
                    objReport.Show();
                }
                int count = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (i = 0; i < count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the customer due list for every ticked, visible row without separating
        /// references: the ids go as strIds1 to a rptViewer. The "Cust Due List" choice uses
        /// rptCustDueList.rpt and any other choice uses rptCustDueListL.rpt.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int TotRows = this.dataGridView1.Rows.Count - 1;
                DateTime FD;
                DateTime TD;
                FD = amPeriod.FromDate;
                TD = amPeriod.ToDate;
                int i;
                i = 0;
                long[] ids = new long[TotRows];

                string strid = "";
                long k;
                // Unlike the other rptViewer methods, there is no reference split; the Id of each
                // ticked, visible row goes into the one list.
                for (int p = 0; p < this.dataGridView1.Rows.Count; p++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, p].Value))
                    {
                        k = 0;
                        if (dataGridView1.Rows[p].Visible == true)
                        {
                            k = long.Parse(dataGridView1[2, p].Value.ToString());
                            ids[i] = k;
                            strid = strid + k.ToString() + ",";
                            i = i + 1;
                        }
                    }
                }
                if (i > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The trailing comma can be cut without a length check because the return above
                // ensures at least one id was appended.
                strid = strid.Substring(0, strid.Length - 1);
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                    HeaderVisible = "Y";
                else
                    HeaderVisible = "N";

                string pymtdayFlag = "N";
                if (chkWithPymtDays.Checked)
                    pymtdayFlag = "Y";
                else
                    pymtdayFlag = "N";

                ABM_6.Reports.Master.rptViewer objReport = new Reports.Master.rptViewer();
                if (cmbPrintList.Text == "Cust Due List")
                {
                    objReport.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    objReport.ReportName = "rptCustDueListL.rpt";
                }
                string Header;
                Header = "From :  " + FD.ToShortDateString() + "   To :  " + TD.ToShortDateString();
                objReport.ReportPath = Program.oGlobal.RptPath;

                // The parameters match the invoice branch of Print_InvoiceListNew, except that
                // CurrentYear, Todate and the account and group ids are not passed.
                List<AmisysItem> PL = new List<AmisysItem>();
                PL.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                PL.Add(new AmisysItem("strIds1", 0, strid, 0));
                PL.Add(new AmisysItem("PymtDaysFlag", 0, pymtdayFlag, 0));
                PL.Add(new AmisysItem("Header", 0, Header, 0));
                PL.Add(new AmisysItem("OrderBy", 0, "D", 0));
                string StrHeadername = "CUSTOMER DUE LIST";
                PL.Add(new AmisysItem("HeaderName", 0, StrHeadername, 0));
                objReport.ParameterList = PL;
                objReport.Show();

                chkSelectAll.Checked = false;
                for (int k1 = 0; k1 < this.dataGridView1.Rows.Count; k1++)
                {
                    dataGridView1[0, k1].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints SalesRegister.rpt for the selected invoices. Get_Selected_Invoices returns the id
        /// text and sets i through ref. The staging table is cleared and refilled only after the
        /// selection check, so the warning path leaves earlier staged rows in place.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int TotRows = this.dataGridView1.Rows.Count;
                string strId = "";
                string FormType = "";
                List<long> ids = new List<long>();
                DataGridViewRow TmpRow = new DataGridViewRow();
                // Needs a current row, whose index is stored in the form field intRow. With no
                // current row, TmpRow is null and reading Index throws, which the catch block
                // reports.
                TmpRow = dataGridView1.CurrentRow;
                intRow = TmpRow.Index;
                string strId1 = "";
                int i = 0;
                strId1 = Get_Selected_Invoices(ref i);
                if (i > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int intdel = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                // Reads key InvTypeOption of section SalesInvoiceList from the company ini file,
                // with an empty text as the default.
                strId = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                // Sets the form field Originaldup to "Original" before the report is produced.
                Originaldup = "Original";
                intdel = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strId1);

                ABM_6.Reports.Master.rptViewerCustomer objReport = new Reports.Master.rptViewerCustomer();
                objReport.ReportName = "SalesRegister.rpt";
                FormType = "SalesRegister.rpt";
                objReport.ReportPath = Program.oGlobal.RptPath;
                objReport.ParameterFieldCount = 3;
                string[] strv = new string[10];
                strv[0] = Program.oGlobal.MacId.ToString();
                // Uses the same print-or-preview switch as the other rptViewerCustomer prints,
                // with the machine id as the only filled value.
                if (!this.chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(FormType, Program.oGlobal.RptPath, 3, strv);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    objReport.item[0] = Program.oGlobal.MacId.ToString();
                    objReport.Show();
                }
                int count = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (i = 0; i < count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the invoice grid when the sales selection changes, but only while FilterFlag is
        /// "T"; while the flag holds any other value, changes leave the grid as it is.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
