/*
 * Runs the print and filter actions of the invoice list form. Most print handlers read the ticked
 * rows of dataGridView1 and join their "IM_Id" values into comma-separated id strings. They then
 * follow one of two routes. In the first, the report table is cleared and refilled through
 * Program.ObjInvoiceDL, and a rptViewerCustomer is given the machine id; it either prints straight
 * to the printer or shows a preview. In the second, Print_InvoiceListNew and
 * Print_InvoiceListWithRefrence pass the ids directly as named parameters to an rptViewer. Column
 * 0 of the grid holds the tick, and most print paths clear it and chkSelectAll afterwards. Every
 * non-empty handler catches its exceptions, shows the message and logs it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Item;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;
using Weldano;
using ABM_6.Properties;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceList : Form
    {
        /// <summary>
        /// Opens the LR number edit dialog for the invoice under the current grid row, then reloads
        /// the grid with Update_FillGV and resets GvId to 0. The invoice id comes from the "IM_Id"
        /// cell only when the current row is not the last row of the grid. On the last row, GvId
        /// keeps the value it already held and that value is passed as ItemId.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                // The new row is replaced at once by CurrentRow, which is null when no cell is
                // current; in that case the handler does nothing.
                row = (DataGridViewRow)dataGridView1.CurrentRow;
                if (row == null)
                {
                    return;
                }
                // intRow is a form field, so it still holds this row's index after the handler
                // returns.
                intRow = row.Index;

                // Rows.Count - 1 is the index of the last row. With 5 rows, for example, only
                // indexes 0 to 3 read an id here and index 4 does not.
                if (intRow !=  (dataGridView1.Rows.Count - 1))
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                Forms.Invoice.frmUpdateLRNo ofrm = new Forms.Invoice.frmUpdateLRNo();
                // The dialog opens in "Edit" mode with Flag "N"; ItemId is GvId converted through
                // its text to Int64.
                ofrm.SaveFlag = "Edit";
                ofrm.Flag = "N";
                ofrm.ItemId = Convert.ToInt64(GvId.ToString());
                // ShowDialog blocks until the dialog closes, so the grid reload below runs only
                // after any change made in the dialog.
                ofrm.ShowDialog();
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception Ex)
            {
                // The message has the form "Err ~ form name ~ method() : exception message Source
                // : source". It is shown in a message box and also written to the exception log;
                // every handler below uses the same pattern.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns Enter in the filter list into a Tab, so focus moves to the next control instead of
        /// the key being handled by the list.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When this handler receives Enter, the grid is reloaded through Fill_InviceGridView.
        /// </summary>
        private void frmGInvoiceList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints through Read_InvoiceData_ToPrint in "InvoiceList" mode, then unticks every row.
        /// The row count is read after the print call returns.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");

                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    // Column 0 is the tick column; a value of 0 reads as false through
                    // Convert.ToBoolean in the selection loops, so the row counts as unticked.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the selected invoices through the report table. Get_Selected_Invoices returns the
        /// id string and sets nSel to the number selected. With no selection the method warns and
        /// stops before the table is touched. Otherwise the table is cleared, refilled from the
        /// ids, and "InvoiceListNew.rpt" is either printed directly or previewed, depending on
        /// chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;

                string selIds2 = "";

                List<Int64> INVIdlist = new List<Int64>();
                DataGridViewRow row = new DataGridViewRow();
                row = (DataGridViewRow)dataGridView1.CurrentRow;
                // A current row is required at this point; with none, the exception is caught and
                // reported by the handler below.
                intRow = row.Index;

                string strIds = "";
                int nSel = 0;
                strIds = Get_Selected_Invoices(ref nSel);
                if (nSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The table is cleared with Delete_rpt_invoice(0) before the selected ids are
                // inserted, so the insert starts from an empty table.
                int n = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                n = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);

                rptViewerCustomer r = new rptViewerCustomer();
                r.ReportName = "InvoiceListNew.rpt";
                selIds2 = "InvoiceListNew.rpt";

                r.ReportPath = Program.oGlobal.RptPath;
                // The parameter count is set to 3, but only the first of the ten slots is filled,
                // and it holds the machine id.
                r.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    // Without preview, the static MyDirect_PrintToPrinter receives the report
                    // name, path, parameter count and local array, and the viewer instance created
                    // above is never shown.
                    rptViewerCustomer.MyDirect_PrintToPrinter(selIds2,Program.oGlobal.RptPath,3,item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    // For preview, the machine id goes into the viewer's own item array, not the
                    // local one.
                    r.item[0] = Program.oGlobal.MacId.ToString();
                    r.Show();
                }

                // Unticking runs after either the direct print or the preview has been started.
                int cnt1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits the ticked, visible rows into two id lists by the text in column 5. Rows whose
        /// column 5 reads "reference" go to selIds2 and all others go to selIds1. One report file
        /// per list is chosen from cmbPrintList.Text. For each non-empty list, a parameter list is
        /// built and an rptViewer is emailed, exported for WhatsApp or shown on screen. The invoice
        /// report is handled before the reference report.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string selIds1 = "";
                string selIds2 = "";

                // The period bounds from amPeriod are used only for the header text; Todate is
                // read again from amPeriod further down.
                DateTime fdate = amPeriod.FromDate;
                DateTime tdate = amPeriod.ToDate;

                int cnt = dataGridView1.Rows.Count - 1;
                int nCount1 = 0;
                int nCount2 = 0;
                // The arrays are filled in selection order; nCount1 and nCount2 hold the number of
                // used slots in each.
                Int64[] INVIdlist = new Int64[cnt];
                Int64[] Refidlist = new Int64[cnt];

                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    // Convert.ToBoolean returns false for a null cell, so rows whose tick was
                    // never set are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        Int64 ItmId = 0;
                        // Rows hidden in the grid are left out even when they are ticked.
                        if (dataGridView1.Rows[k].Visible == true)
                        {
                            // The null check comes first, so a row with a blank column 5 is
                            // treated as an invoice. The comparison is exact and case-sensitive,
                            // so "Reference" would also go to the invoice list.
                            if (dataGridView1[5, k].Value != null && dataGridView1[5, k].Value.ToString() == "reference")
                            {
                                ItmId = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                // Each id is followed by a comma, and the trailing comma is
                                // trimmed later. For example, ids 12 and 15 give "12,15," and then
                                // "12,15".
                                selIds2 = selIds2 + ItmId.ToString() + ",";
                                Refidlist[nCount2] = ItmId;
                                nCount2 = nCount2 + 1;
                            }
                            else
                            {
                                ItmId = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                selIds1 = selIds1 + ItmId.ToString() + ",";
                                INVIdlist[nCount1] = ItmId;
                                nCount1 = nCount1 + 1;
                            }
                        }
                    }
                }

                // Continuing needs only one list to be non-empty. With neither, the warning is
                // shown and nothing is printed or unticked.
                if ((nCount1 > 0) || (nCount2 > 0))
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Trimming runs only on a non-empty string, because Substring(0, -1) would throw.
                if (selIds1.Length > 0)
                {
                    selIds1 = selIds1.Substring(0, selIds1.Length - 1);
                }

                if (selIds2.Length > 0)
                {
                    selIds2 = selIds2.Substring(0, selIds2.Length - 1);
                }

                // strID is "Y" when ChkWithAddress is ticked and "N" otherwise, and it is sent as
                // the HeaderVisible parameter.
                string strID = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strID = "Y";
                }
                else
                {
                    strID = "N";
                }

                // strPymtDays follows chkWithPymtDays in the same way and is sent as PymtDaysFlag.
                string strPymtDays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strPymtDays = "Y";
                }
                else
                {
                    strPymtDays = "N";
                }

                // rptInvoiceList.rpt and OPReferenceList1.rpt are the defaults when
                // cmbPrintList.Text matches none of the exact names below. Each test is a separate
                // if on distinct text, so at most one applies. Several choices set only
                // reportname, and for those the reference report stays OPReferenceList1.rpt. For
                // example, "OutStanding" prints invoices with rptOutstandingCust.rpt and
                // references with OPReferenceList1.rpt.
                string reportname = "";
                reportname = "rptInvoiceList.rpt";

                string CustReportname = "";
                CustReportname = "OPReferenceList1.rpt";

                // OrderBy is always "D" in this method.
                string strOrderBY = "D";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    reportname = "rptCustomerWiseSummary.rpt";
                    CustReportname = "OPCustWiseSummary1.rpt";
                }
                if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    reportname = "rptAgentWiseSummary.rpt";
                    CustReportname = "OPAgentWiseSummary1.rpt";
                }
                if (cmbPrintList.Text == "Cust Due List")
                {
                    reportname = "rptCustDueList.rpt";
                    CustReportname = "OPInvoiceList1.rpt";
                }
                if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    reportname = "rptTillDateCustomerDueList.rpt";
                }
                if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    reportname = "rptCustDueListL.rpt";
                    CustReportname = "OPrptCustomerDueListL.rpt";
                }
                if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    reportname = "rptAgentWiseDueList.rpt";
                    CustReportname = "OPrptAgentWiseDueList.rpt";
                }
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    reportname = "AgentCustSummary1.rpt";
                    CustReportname = "OPAgentCustSummary1.rpt";
                }
                if (cmbPrintList.Text == "Agent Summary")
                {
                    reportname = "AgentSummary1.rpt";
                    CustReportname = "OPAgentSummary1.rpt";
                }
                if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    reportname = "GSTCommissionBillList.rpt";
                    CustReportname = "GSTCommissionBillList.rpt";
                }
                if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    reportname = "GSTCommissionBillSummary.rpt";
                    CustReportname = "GSTCommissionBillSummary.rpt";
                }
                if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    // "Agent OutStanding Detail" and "OutStandingDetail" select the same report
                    // file.
                    reportname = "rptAgentWiseDueDetailList.rpt";
                }
                if (cmbPrintList.Text == "OutStandingDetail")
                {
                    reportname = "rptAgentWiseDueDetailList.rpt";
                }
                if (cmbPrintList.Text == "OutStanding")
                {
                    reportname = "rptOutstandingCust.rpt";
                }
                if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    reportname = "rptCustDueListDetail.rpt";
                }

                // The dates are formatted with the current culture's short date pattern.
                string strHeader = "From :  " + fdate.ToShortDateString() + "   To :  " + tdate.ToShortDateString();

                // This viewer serves only the invoice report; the reference block creates a fresh
                // viewer and a fresh list, so the two parameter sets do not mix.
                rptViewer r = new rptViewer();
                List<AmisysItem> myitem = new List<AmisysItem>();

                if (selIds1.Length > 0)
                {
                    r.ReportName = reportname;
                    r.ReportPath = Program.oGlobal.RptPath;

                    myitem.Add(new AmisysItem("HeaderVisible", 0, strID, 0));
                    // The "strIds1" parameter carries the comma-separated invoice ids. The
                    // reference block sends its own ids under the same name.
                    myitem.Add(new AmisysItem("strIds1", 0, selIds1, 0));
                    myitem.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDays, 0));
                    myitem.Add(new AmisysItem("OrderBy", 0, strOrderBY, 0));
                    myitem.Add(new AmisysItem("CurrentYear", 0,Program.CurrentYear, 0));
                    myitem.Add(new AmisysItem("Header", 0, strHeader, 0));
                    // Todate is sent as text in yyyy-MM-dd form, which does not depend on the
                    // culture, unlike the Header dates.
                    string strToDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    myitem.Add(new AmisysItem("Todate", 0, strToDate.ToString(), 0));
                    string strHeaderName = "CUSTOMER DUE LIST";
                    myitem.Add(new AmisysItem("HeaderName", 0, strHeaderName, 0));
                    string AccIds = "";
                    // GetIds receives the bank and cash group numbers joined by a comma, for
                    // example "3,4", and its result is sent as BankAccIds.
                    AccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    myitem.Add(new AmisysItem("BankAccIds", 0, AccIds, 0));
                    // The remaining account settings from Program.oGlobal are passed as text, one
                    // named parameter each.
                    myitem.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    myitem.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    myitem.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    myitem.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    myitem.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    myitem.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    r.ParameterList = myitem;
                    // chkEmail takes priority over chkWhatsapp, and with neither ticked the report
                    // is shown on screen. Email and WhatsApp both set the delivery flag and
                    // address before calling Load_Function.
                    if (chkEmail.Checked)
                    {
                        r.blnmail = true;
                        r.ToEmail = MailId;
                        
                        r.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string strPdfPath = "";

                        // If the dialog is cancelled nothing is exported and the method returns
                        // without clearing the selection.
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Title = "Save PDF Files";
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is appended unless the chosen name already ends with it.
                            strPdfPath = saveFileDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog.FileName : saveFileDialog.FileName + ".pdf";
                        }
                        else
                        {
                            return;
                        }

                        // The file path, flag and number are all set before Load_Function, which
                        // is called last.
                        r.FileName = strPdfPath;
                        r.blnwhatapp = true;
                        r.ToNumber = WhatsappNo;

                        r.Load_Function();
                    }
                    else
                    {
                        r.Show();
                    }

                
                }

                // The reference report receives only three parameters: HeaderVisible, the
                // reference ids under "strIds1", and CurrentYear.
                if (selIds2.Length > 0)
                {
                    r = new rptViewer();
                    r.ReportName = CustReportname;
                    r.ReportPath = Program.oGlobal.RptPath;
                    myitem = new List<AmisysItem>();

                    myitem.Add(new AmisysItem("HeaderVisible", 0, strID, 0));
                    myitem.Add(new AmisysItem("strIds1", 0, selIds2, 0));
                    myitem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                    r.ParameterList = myitem;
                    if (chkEmail.Checked)
                    {
                        r.blnmail = true;
                        r.ToEmail = MailId;

                        r.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        // Cancelling this dialog returns after the invoice report may already have
                        // been shown or sent, and the rows stay ticked.
                        string strPdfPath = "";

                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Title = "Save PDF Files";
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            strPdfPath = saveFileDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog.FileName : saveFileDialog.FileName + ".pdf";
                        }
                        else
                        {
                            return;
                        }

                        r.FileName = strPdfPath;
                        r.blnwhatapp = true;
                        r.ToNumber = WhatsappNo;

                        r.Load_Function();
                    }
                    else
                    {
                        r.Show();
                    }

                }

                // Clears the selection once the reports have been shown or sent.
                chkSelectAll.Checked = false;
                // The early returns above skip this loop, so the ticks survive a cancelled save
                // dialog.
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same row split as Print_InvoiceListNew but with the names reversed: reference
        /// ids go to SelIds1 and invoice ids to SelIds2. Only SelIds1 is sent as the strIds1
        /// parameter. The invoice ids reach the viewer only through the intid array, and the
        /// reference ids also go through intRefid. A single rptViewer is always shown on screen,
        /// with no email or WhatsApp path.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string SelIds1 = "";
                string SelIds2 = "";

                DateTime fDate = amPeriod.FromDate;
                DateTime tDate = amPeriod.ToDate;

                int n = dataGridView1.Rows.Count - 1;
                int j = 0;
                int j1 = 0;

                // Int64 arrays start filled with zeros, so any slot past index j or j1 stays 0
                // when handed to the viewer.
                Int64[] INVIdlist = new Int64[n];
                Int64[] Refidlist = new Int64[n];

                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        Int64 ItmId = 0;
                        if (dataGridView1.Rows[k].Visible == true)
                        {
                            if (dataGridView1[5, k].Value != null && dataGridView1[5, k].Value.ToString() == "reference")
                            {
                                ItmId = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                Refidlist[j1] = ItmId;
                                SelIds1 = SelIds1 + ItmId.ToString() + ",";
                                j1 = j1 + 1;
                            }
                            else
                            {
                                ItmId = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                INVIdlist[j] = ItmId;
                                SelIds2 = SelIds2 + ItmId.ToString() + ",";
                                j = j + 1;
                            }
                        }
                    }
                }

                if (j > 0 || j1 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty list becomes "0", so the parameter never carries an empty string. For
                // example, with only invoices ticked, SelIds1 becomes "0".
                if (SelIds1.Length > 0)
                {
                    SelIds1 = SelIds1.Substring(0, SelIds1.Length - 1);
                }
                else
                {
                    SelIds1 = "0";
                }

                // SelIds2 is trimmed or set to "0" in the same way, although it is not added to
                // the parameter list.
                if (SelIds2.Length > 0)
                {
                    SelIds2 = SelIds2.Substring(0, SelIds2.Length - 1);
                }
                else
                {
                    SelIds2 = "0";
                }

                string strID = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strID = "Y";
                }
                else
                {
                    strID = "N";
                }

                string strPymtDays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strPymtDays = "Y";
                }
                else
                {
                    strPymtDays = "N";
                }

                rptViewer r = new rptViewer();
                // Only two combo texts change the report here; any other text, including the
                // due-list choices, prints rptInvoiceList.rpt.
                r.ReportName = "rptInvoiceList.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    r.ReportName = "rptCustomerWiseSummary.rpt";
                }
                if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    r.ReportName = "rptAgentWiseSummary.rpt";
                }

                string strHeader = "From :  " + fDate.ToShortDateString() + "   To :  " + tDate.ToShortDateString();
                r.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> myitem = new List<AmisysItem>();
                myitem.Add(new AmisysItem("HeaderVisible", 0, strID, 0));
                // In this method strIds1 carries SelIds1, which holds the reference-row ids.
                myitem.Add(new AmisysItem("strIds1", 0, SelIds1, 0));
                myitem.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDays, 0));
                myitem.Add(new AmisysItem("OrderBy", 0, "D", 0));
                myitem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                myitem.Add(new AmisysItem("Header", 0, strHeader, 0));

                r.ParameterList = myitem;
                // The whole arrays are passed, including any trailing zero slots.
                r.intid = INVIdlist;
                r.intRefid = Refidlist;
                r.Show();

                chkSelectAll.Checked = false;
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the report table in two passes after clearing it. When chkShowreference is ticked,
        /// the first pass takes ticked, visible rows whose column 1 is LightYellow and inserts them
        /// with Insert_DataFromReference_In_RptInvoice. The second pass takes ticked, visible rows
        /// of any other colour and inserts them with Insert_Data_In_RptInvoice. With
        /// chkShowreference unticked, yellow rows are left out entirely. The report is
        /// InvoiceList.rpt for "Cust Due List" and CustWiseInvoiceList.rpt for every other choice.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;

                string selIds1 = "";

                List<Int64> INVIdlist = new List<Int64>();
                DataGridViewRow row = new DataGridViewRow();
                row = (DataGridViewRow)dataGridView1.CurrentRow;
                intRow = row.Index;

                // The table is cleared before the selection is checked, so a click with nothing
                // ticked still empties it.
                int n = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strIds = "";
                int nCount = 0;
                strIds = "";
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            Int64 ItmId = 0;
                            // The test compares the ToString text of the colours, so only a back
                            // colour that prints the same as Color.LightYellow counts as a
                            // reference row.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    ItmId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + ItmId.ToString() + ",";
                                    nCount = nCount + 1;
                                }
                            }
                        }
                    }

                    // The trim and insert run only when this pass found rows, so Substring never
                    // gets a negative length here.
                    if (nCount > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        n = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }

                // strIds is reset for the second pass, but nCount is not, so it still includes the
                // rows from the first pass.
                strIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 ItmId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                ItmId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + ItmId.ToString() + ",";
                                nCount = nCount + 1;
                            }
                        }
                    }
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    n = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }

                // nCount covers both passes, so the warning appears only when neither pass found a
                // row.
                if (!(nCount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                rptViewerCustomer r = new rptViewerCustomer();

                // selIds1 is set to the same file name as the viewer's report, because the direct
                // print call takes the name as a separate argument.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    r.ReportName = "InvoiceList.rpt";
                    selIds1 = "InvoiceList.rpt";
                }
                else
                {
                    r.ReportName = "CustWiseInvoiceList.rpt";
                    selIds1 = "CustWiseInvoiceList.rpt";
                }

                r.ReportPath = Program.oGlobal.RptPath;
                r.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(selIds1, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    r.item[0] = Program.oGlobal.MacId.ToString();
                    r.Show();
                }

                int cnt1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the selected invoices as "SalesRegister.rpt" through the report table, following
        /// the same steps as Print_InvoiceListOld. Before the insert it also reads "InvTypeOption"
        /// from the "DBSalesGInvoiceList" section of the company INI file, with an empty default,
        /// and sets Originaldup.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;

                string selIds1 = "";
                string selIds2 = "";

                List<Int64> INVIdlist = new List<Int64>();
                DataGridViewRow row = new DataGridViewRow();
                row = (DataGridViewRow)dataGridView1.CurrentRow;
                intRow = row.Index;

                string strIds = "";
                int nSel = 0;
                strIds = Get_Selected_Invoices(ref nSel);
                if (nSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int n = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice oInv = new ABM6_Invoice.Defination.Invoice();

                selIds1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // Originaldup is a form field and stays "Original" after this handler returns.
                Originaldup = "Original";
                // The insert runs after the clear made above, as in the other table-based prints.
                n = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);

                rptViewerCustomer r = new rptViewerCustomer();
                r.ReportName = "SalesRegister.rpt";
                selIds2 = "SalesRegister.rpt";

                r.ReportPath = Program.oGlobal.RptPath;
                r.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(selIds2,Program.oGlobal.RptPath,3,item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    r.item[0] = Program.oGlobal.MacId.ToString();
                    r.Show();
                }

                int cnt1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid is reloaded on a sales selection change only while FilterFlag is "T"; any other
        /// value leaves the grid as it is.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a due list for a single customer or agent instead of the ticked rows. A cmbFilter
        /// text of exactly "Customer" uses type "C" with alstFilter.SelId, and any other text uses
        /// type "A" with alstagent.SelId. The report table is cleared, filled with due data for
        /// that id and the amPeriod range, and "CustomerDueList.rpt" is always shown as a preview,
        /// never printed directly.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strType = "";
                Int64 nId = 0;
                int n = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    strType = "C";
                    nId = alstFilter.SelId;
                }
                else
                {
                    strType = "A";
                    nId = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(nId, strType, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer r = new rptViewerCustomer();
                r.ReportName = "CustomerDueList.rpt";
                r.ReportPath = Program.oGlobal.RptPath;
                r.ParameterFieldCount = 3;
                // The machine id is the only parameter value set, in the viewer's first item slot.
                r.item[0] = Program.oGlobal.MacId.ToString();
                r.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on a paid-type change only while FilterFlag is "T", as for the sales
        /// combo.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows exactly the steps of btnDueList and differs only in showing "AgentDueList.rpt".
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string strType = "";
                Int64 nId = 0;
                int n = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    strType = "C";
                    nId = alstFilter.SelId;
                }
                else
                {
                    strType = "A";
                    nId = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(nId, strType, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer r = new rptViewerCustomer();
                r.ReportName = "AgentDueList.rpt";
                r.ReportPath = Program.oGlobal.RptPath;
                r.ParameterFieldCount = 3;
                r.item[0] = Program.oGlobal.MacId.ToString();
                r.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// TextChanged fires on every change, so typing a city reloads the grid once per character.
        /// Setting txtCity.Text in the key handler below also triggers a reload.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key down in the city box opens a modal city picker filled from keyword group 2. The
        /// item chosen there becomes the box text, which reloads the grid through TextChanged, and
        /// then a Tab moves focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                MDI.frmList frmlist = new MDI.frmList();

                frmlist.strKeyCode = "City";
                frmlist.Text = "City";
                frmlist.intKeyNo = 2;

                // KeyValue 65 to 90 are the letter keys A to Z, and KeyCode.ToString gives the
                // letter, for example "A", which pre-fills the picker's input text.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }

                List<Keyword> oBrkList = new List<Keyword>();
                oBrkList = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> myitemsnot = new List<AmisysItem>();
                for (int nRow = 0; nRow < oBrkList.Count; nRow++)
                {
                    // Each keyword becomes a list item built from its key value and group number.
                    myitemsnot.Add(new AmisysItem(oBrkList[nRow].KeyValue__Z_KeyValue, oBrkList[nRow].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = myitemsnot;

                // The picker is placed 710 pixels right of and 30 pixels above the gbWork group
                // box's location, and is sized 300 by 350.
                frmlist.X_Axis = gbWork.Location.X + 710;
                frmlist.Y_Axis = gbWork.Location.Y - 30;

                frmlist.W_Width = 300;
                frmlist.H_Height = 350;

                frmlist.ShowDialog();

                // SelItem is read only after ShowDialog returns.
                SelItem = frmlist.SelItem;
                txtCity.Text = SelItem.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints through Read_InvoiceData_ToPrintNew in "Invoice" mode, then clears chkSelectAll
        /// and unticks every row, reading the row count after the print call.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
