/*
 * Runs the invoice list form's filter, selection and printing handlers. The grid dataGridView1 is
 * shared state: column 0 holds each row's selection flag (1 or 0), the "IM_Id" column holds the
 * record id, and column 5 marks reference rows with "reference". Print handlers read the checked,
 * visible rows into comma-separated id strings, or call Get_Selected_Invoices or
 * Delete_rpt_invoice/Insert_Data_In_RptInvoice first, then open or print a report, and finally
 * clear every selection flag. Filter controls (alstFilter, amPeriod, cmbSales, cmbPaidType,
 * txtCity) trigger Fill_InviceGridView to reload the grid. Every handler catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Utilites;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;

using Weldano;
using ClassLibrary1;
using ABM_6.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOList : Form
    {
        /// <summary>
        /// Changing the filter type drops the current account pick so that an id chosen under the
        /// old filter type is not used under the new one.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // SelId 0 and an empty SelText leave alstFilter with no account selected; this
                // handler does not reload the grid.
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                // The log text is built from the form name, the running method's name (found
                // through reflection), the exception message and its source. It is shown to the
                // user first and then written to the exception log, so the log entry is only
                // written after the message box closes.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Sets the position, size and data source of the alstFilter popup before its list is
        /// shown; it only assigns properties and loads no data itself.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // Places the popup relative to the gbWork group box, offset 430 to the right and
                // 96 down, so it moves with that box.
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                // The section name and the customer group number from Program.oGlobal set what
                // alstFilter lists, here accounts of the customer group.
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an account in alstFilter reloads the grid straight away through
        /// Fill_InviceGridView.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hands printing to Read_InvoiceData_ToPrintNew with the "Packing Slip" mode, then clears
        /// every row's selection flag.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception thrown by the print call skips the clearing steps below, so the
                // rows stay checked.
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int intRecId = dataGridView1.Rows.Count;
                // Setting Checked in code does not raise the Click event that chkSelectAll_Click
                // handles, so the loop below clears the rows itself.
                chkSelectAll.Checked = false;
                // This loop runs to Rows.Count, so it also resets the last grid row, unlike the
                // select-all handler.
                for (int i = 0; i < intRecId; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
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
        /// Same steps as the packing slip button, but passes the "Challan" mode to
        /// Read_InvoiceData_ToPrintNew.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int intRecId = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRecId; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }



        private void amPeriod_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Sets column 0 to 1 or 0 on rows to match the select-all box; the else-if test is the
        /// plain opposite of the first test, so exactly one branch runs.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int intRecId;
                if (chkSelectAll.Checked)
                {
                    intRecId = dataGridView1.Rows.Count;
                    // The loop stops at Rows.Count - 1, so the last grid row keeps its flag; with
                    // 5 rows, indexes 0 to 3 are changed and row 4 is not.
                    for (int i = 0; i < intRecId - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    intRecId = dataGridView1.Rows.Count;
                    for (int i = 0; i < intRecId - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Makes Enter in the account list act like Tab.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    // SendKeys sends a Tab keystroke, which moves focus to the next control in tab
                    // order.
                    SendKeys.Send("{TAB}");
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
        /// Enter pressed while the form handles keys reloads the grid with the current filter
        /// values.
        /// </summary>
        private void frmGInvoiceBELLEVIOList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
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
        }

        /// <summary>
        /// Unlike the packing slip and challan buttons, this calls Read_InvoiceData_ToPrint rather
        /// than the ...New variant, passing "InvoiceList", and then clears all selections.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int intRecId = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRecId; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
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
        /// Prints the selected invoices through the InvoiceListNew.rpt report. The report rows come
        /// from the rpt_invoice table, which is emptied and refilled with the selected ids before
        /// the report runs.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int iCnt = dataGridView1.Rows.Count;
                string strIds = "";
                List<Int64> strInt = new List<Int64>();
                DataGridViewRow rows = new DataGridViewRow();
                // CurrentRow.Index is saved in the intRow field; if the grid has no current row,
                // reading Index throws and the catch below reports it, so nothing prints.
                rows = dataGridView1.CurrentRow;
                intRow = rows.Index;
                string Strdd = "";
                int inRecCnt = 0;
                // Get_Selected_Invoices returns the id string and sets inRecCnt through ref; the
                // print path runs only when that count is above zero.
                Strdd = Get_Selected_Invoices(ref inRecCnt);
                if (inRecCnt > 0)
                {
                    // The table is cleared before the insert, so the report shows only this
                    // selection and no rows from an earlier print.
                    int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    intRes = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Strdd);
                    Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                    rpt.ReportName = "InvoiceListNew.rpt";
                    strIds = "InvoiceListNew.rpt";
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    rpt.ParameterFieldCount = 3;
                    string[] strArr1;
                    // Only element 0 of this 10-slot array is filled, with the MacId value; it is
                    // passed along with a parameter count of 3.
                    strArr1 = new string[10];
                    strArr1[0] = Program.oGlobal.MacId.ToString();
                    // With preview off the report goes straight to the printer through the static
                    // MyDirect_PrintToPrinter, which takes the report file name in strIds. With
                    // preview on, the viewer gets the same MacId in item[0] and is shown.
                    if (chkPrintPreview.Checked == false)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds, Program.oGlobal.RptPath, 3, strArr1);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();
                    }

                    int cnt = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < cnt; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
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
        /// Builds two id lists from the checked, visible grid rows: ordinary invoices into strIds
        /// and rows marked "reference" into strId. It picks a main report and a matching reference
        /// report from the cmbPrintList text, and opens one viewer for each list that has ids,
        /// either shown on screen or sent by email. Afterwards all selections are cleared.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                string strId = "";
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;
                // Both arrays get one slot fewer than the grid has rows; with 10 rows each holds
                // 10 entries. Each selected row goes into one array or the other, and the counters
                // track how many slots are used.
                int No_of_Rows = dataGridView1.Rows.Count - 1;
                int inRecCnt = 0, inRecCnt1 = 0;

                long[] Sales_Invoices = new long[No_of_Rows];
                long[] Ref_Invoices = new long[No_of_Rows];

                // A row counts only when column 0 converts to true and the row is visible, so rows
                // hidden by filtering are skipped even if they are still checked.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean turns a null cell into false and the 0 or 1 values set by
                    // this form into false or true.
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long Autono = 0;

                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            // Column 5 holding exactly "reference" sends the row to the reference
                            // list; a null value or any other text sends it to the invoice list. A
                            // non-numeric IM_Id makes Int64.Parse throw, which ends the whole
                            // print through the catch.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                Autono = Int64.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                strId = strId + Autono.ToString() + ",";
                                Ref_Invoices[inRecCnt1] = Autono;
                                inRecCnt1++;
                            }
                            else
                            {
                                Autono = Int64.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Autono.ToString() + ",";
                                Sales_Invoices[inRecCnt] = Autono;
                                inRecCnt++;
                            }
                        }
                    }
                }
                // Stops with a message when no row was taken into either list; otherwise it goes
                // on with at least one non-empty list.
                if (inRecCnt > 0 || inRecCnt1 > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Drops the trailing comma left by the loop, for example "12,15," becomes "12,15".
                // An empty list stays empty, which later skips its report.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);

                }
                if (strId.Length > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);

                }
                // "Y" when ChkWithAddress is checked, otherwise "N"; the value is passed to both
                // reports as HeaderVisible.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                string ReportName = "";
                string ReportName1 = "";

                // These defaults apply when cmbPrintList.Text matches none of the options below.
                // The text must match exactly, including case and spaces.
                ReportName = "rptInvoiceList.rpt";
                ReportName1 = "OPReferenceList1.rpt";
                // Some options change only the main report and keep the default reference report.
                // For example, "Till Date Cust Due List" gives rptTillDateCustomerDueList.rpt with
                // OPReferenceList1.rpt. "Agent OutStanding Detail" and "OutStandingDetail" select
                // the same main report.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    ReportName = "rptCustomerWiseSummary.rpt";
                    ReportName1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    ReportName = "rptAgentWiseSummary.rpt";
                    ReportName1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    ReportName = "rptCustDueList.rpt";
                    ReportName1 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    ReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    ReportName = "rptCustDueListL.rpt";
                    ReportName1 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    ReportName = "rptAgentWiseDueList.rpt";
                    ReportName1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ReportName = "AgentCustSummary1.rpt";
                    ReportName1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    ReportName = "AgentSummary1.rpt";
                    ReportName1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "InvoiceItemList")
                {
                    ReportName = "rptInvoiceItemList.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    ReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    ReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    ReportName = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    ReportName = "rptCustDueListDetail.rpt";
                }



                // The period header uses ToShortDateString, so its date format follows the current
                // culture.
                string Header = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                Reports.Master.rptViewer rptViewer = new Reports.Master.rptViewer();

                // The main report opens only when strIds is not empty, as the reference report
                // below.
                if (strIds.Length > 0)
                {
                    rptViewer.ReportName = ReportName;

                    rptViewer.ReportPath = Program.oGlobal.RptPath;

                    // Every parameter is sent in this list; the main report gets the id list as
                    // strIds1 plus the period, the flags and the account ids below.
                    List<AmisysItem> Items = new List<AmisysItem>();
                    Items.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    Items.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    Items.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                    Items.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    Items.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    Items.Add(new AmisysItem("Header", 0, Header, 0));
                    // Todate is formatted as yyyy-MM-dd, so its text does not depend on the
                    // culture, unlike the Header dates.
                    string Todate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    Items.Add(new AmisysItem("Todate", 0, Todate.ToString(), 0));
                    string CustHeader = "CUSTOMER DUE LIST";
                    Items.Add(new AmisysItem("HeaderName", 0, CustHeader, 0));

                    string Banks = "";
                    // GetIds gets the bank group number and the cash group number joined by a
                    // comma, and its result is passed to the report as BankAccIds.
                    Banks = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    Items.Add(new AmisysItem("BankAccIds", 0, Banks, 0));
                    Items.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    Items.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    Items.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    Items.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    Items.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    Items.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    rptViewer.ParameterList = Items;

                    // With email checked, the viewer gets the MailId address and Load_Function is
                    // called instead of showing the window.
                    if (chkEmail.Checked)
                    {
                        rptViewer.blnmail = true;
                        rptViewer.ToEmail = MailId;
                        rptViewer.Load_Function();
                    }
                    else
                    {
                        rptViewer.Show();
                    }
                }
                // The reference report runs on its own when reference ids exist, even if the main
                // report was skipped because strIds was empty.
                if (strId.Length > 0)
                {
                    // A new viewer is created so the main report's viewer keeps its own report
                    // name and parameters.
                    rptViewer = new Reports.Master.rptViewer();
                    rptViewer.ReportName = ReportName1;

                    rptViewer.ReportPath = Program.oGlobal.RptPath;

                    // The reference report gets only three parameters: HeaderVisible, its own id
                    // list as strIds1, and CurrentYear.
                    List<AmisysItem> Items1 = new List<AmisysItem>();
                    Items1.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    Items1.Add(new AmisysItem("strIds1", 0, strId, 0));
                    Items1.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    rptViewer.ParameterList = Items1;

                    if (chkEmail.Checked)
                    {
                        rptViewer.blnmail = true;
                        rptViewer.ToEmail = MailId;
                        rptViewer.Load_Function();
                    }
                    else
                    {
                        rptViewer.Show();
                    }
                }



                // Selections are cleared only after both reports were handled; an exception
                // earlier leaves the rows checked.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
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
        /// Opens a single viewer that gets both id arrays. Unlike Print_InvoiceListNew, the strings
        /// here are filled the other way round: reference rows go into strIds, which is passed as
        /// strIds1, and ordinary invoice rows go into strId.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "";
                string strId = "";
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;
                int No_of_Rows = dataGridView1.Rows.Count - 1;
                int inRecCnt = 0, inRecCnt1 = 0;

                long[] Sales_Invoices = new long[No_of_Rows];
                long[] Ref_Invoices = new long[No_of_Rows];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long Autono = 0;

                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            // Same test as in Print_InvoiceListNew: a row whose column 5 is
                            // "reference" is a reference row, and every other checked, visible row
                            // is an ordinary invoice.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                Autono = Int64.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                Ref_Invoices[inRecCnt1] = Autono;
                                strIds = strIds + Autono.ToString() + ",";
                                inRecCnt1++;
                            }
                            else
                            {
                                Autono = Int64.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                Sales_Invoices[inRecCnt] = Autono;
                                strId = strId + Autono.ToString() + ",";
                                inRecCnt++;
                            }
                        }
                    }
                }
                if (inRecCnt > 0 || inRecCnt1 > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // An empty list becomes "0" here rather than staying empty, so strIds1 always
                // carries a value.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "0";
                }
                if (strId.Length > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                }
                else
                {
                    strId = "0";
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
                // Only three report choices exist here: the default rptInvoiceList.rpt and the two
                // summary reports. Any other cmbPrintList text keeps the default.
                Reports.Master.rptViewer rptViewer = new Reports.Master.rptViewer();
                rptViewer.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptViewer.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptViewer.ReportName = "rptAgentWiseSummary.rpt";
                }

                string Header = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                rptViewer.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> Items = new List<AmisysItem>();
                Items.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                Items.Add(new AmisysItem("strIds1", 0, strIds, 0));
                Items.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                Items.Add(new AmisysItem("OrderBy", 0, "D", 0));
                Items.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                Items.Add(new AmisysItem("Header", 0, Header, 0));
                rptViewer.ParameterList = Items;
                // The viewer gets the full arrays, not just the filled part; unused slots keep
                // their default value of 0.
                rptViewer.intid = Sales_Invoices;
                rptViewer.intRefid = Ref_Invoices;
                rptViewer.Show();


                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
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
        /// Prints checked, visible rows through the rpt_invoice table, skipping rows whose column 1
        /// cell has a LightYellow background. It picks between two report files by the print list
        /// choice.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int iCnt = dataGridView1.Rows.Count;
                string strIds = "";
                List<Int64> strInt = new List<Int64>();
                DataGridViewRow rows = new DataGridViewRow();
                rows = dataGridView1.CurrentRow;
                intRow = rows.Index;
                // The table is cleared before the selection is read, so it is emptied even when
                // nothing is selected and the method then only shows the message.
                int cnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                String Strdd = "";
                int inRecCnt = 0;
                Strdd = "";
                inRecCnt = 0;

                for (int i = 0; i < iCnt; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long Autono = 0;
                        // The colours are compared by their ToString text, so only a background
                        // set to LightYellow itself matches; a different colour with the same RGB
                        // values gives a different text and does not.
                        if (this.dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (this.dataGridView1.Rows[i].Visible == true)
                            {
                                Autono = Int64.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Autono.ToString() + ",";
                                inRecCnt++;
                            }
                        }
                    }
                }
                // Rows are inserted only when at least one id was collected, after the trailing
                // comma is removed.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    cnt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }
                if (inRecCnt > 0)
                {
                    Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                    // "Cust Due List" uses InvoiceList.rpt and every other choice uses
                    // CustWiseInvoiceList.rpt.
                    if (cmbPrintList.Text == "Cust Due List")
                    {
                        rpt.ReportName = "InvoiceList.rpt";
                        // strIds is reused from here on to hold the report file name passed to
                        // MyDirect_PrintToPrinter.
                        strIds = "InvoiceList.rpt";
                    }
                    else
                    {
                        rpt.ReportName = "CustWiseInvoiceList.rpt";
                        strIds = "CustWiseInvoiceList.rpt";
                    }
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    // From here the printing steps match Print_InvoiceListOld: MacId in slot 0 and
                    // a parameter count of 3, then print or preview depending on chkPrintPreview.
                    rpt.ParameterFieldCount = 3;
                    string[] strArr1;
                    strArr1 = new string[10];
                    strArr1[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds, Program.oGlobal.RptPath, 3, strArr1);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();
                    }
                    int iCnt1 = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < iCnt1; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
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
        /// Prints the SalesRegister.rpt report for the invoices chosen by Get_Selected_Invoices,
        /// filling rpt_invoice the same way as Print_InvoiceListOld.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int iCnt = dataGridView1.Rows.Count;
                string strIds = "";
                string strPrint;
                List<Int64> strInt = new List<Int64>();
                DataGridViewRow rows = new DataGridViewRow();
                rows = dataGridView1.CurrentRow;
                intRow = rows.Index;
                string Strdd = "";
                int inRecCnt = 0;
                // The clearing and inserting steps run only when the ref count from
                // Get_Selected_Invoices is above zero; with none selected, rpt_invoice is not
                // touched.
                Strdd = Get_Selected_Invoices(ref inRecCnt);
                if (inRecCnt > 0)
                {
                    int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    ABM6_Invoice.Defination.Invoice oInv = new ABM6_Invoice.Defination.Invoice();
                    // Reads the InvTypeOption key of the DBSalesGInvoiceList section of the
                    // company INI file, with an empty string as the default; the value is kept in
                    // strPrint.
                    strPrint = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                    // Sets the form field Originaldup to "Original" before the report is prepared.
                    Originaldup = "Original";
                    intRes = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Strdd);
                    Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                    rpt.ReportName = "SalesRegister.rpt";
                    strIds = "SalesRegister.rpt";
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    rpt.ParameterFieldCount = 3;
                    string[] strArr1;
                    strArr1 = new string[10];
                    strArr1[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds, Program.oGlobal.RptPath, 3, strArr1);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();
                    }
                    int intRecId = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < intRecId; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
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
        /// The sales filter reloads the grid only while FilterFlag is "T", so changing the value in
        /// code while the flag is anything else does not reload it.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds and shows CustomerDueList.rpt for the account picked in alstFilter and the
        /// amPeriod range; it does not use the grid selection and never prints directly.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string typeval = "";
                Int64 AccId = 0;
                // rpt_invoice is cleared first so the due rows inserted next are the only rows in
                // it.
                int cnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                typeval = "C";
                // With no account picked, SelId is 0 and that 0 is passed as the account id.
                AccId = alstFilter.SelId;
                // The type value "C" and the period start and end dates go to
                // Insert_DueData_In_RptInvoiceNew.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccId, typeval, amPeriod.FromDate, amPeriod.ToDate);
                Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                rpt.ReportName = "CustomerDueList.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same data steps as btnDueList_Click, including type "C", but shows AgentDueList.rpt
        /// instead.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string typeval = "";
                Int64 AccId = 0;
                int cnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                typeval = "C";
                AccId = alstFilter.SelId;
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccId, typeval, amPeriod.FromDate, amPeriod.ToDate);
                Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                rpt.ReportName = "AgentDueList.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();

                rpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every text change, so every keystroke in the city box, reloads the grid through
        /// Fill_InviceGridView.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }
}
