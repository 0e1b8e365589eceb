/*
 * Handles filtering, row selection and report printing for a grid of sales invoices.
 * Fill_InviceGridView reloads the grid after filter changes. Users mark rows through column 0 of
 * the grid. Each print path walks the rows, keeps those that are checked and visible, and joins
 * their IM_Id values into a comma-separated string. Some paths pass that string and Y/N option
 * flags to rptViewer as named parameters. Others clear and refill a staging table through
 * ObjInvoiceDL and give the report only the machine id. Every handler catches its own exceptions,
 * shows the composed message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Weldano;
using ObbeNix;
using ABM6_Item;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceEVRARAList : Form
    {
        /// <summary>
        /// Prepares the alstFilter pop-up before it opens. It is placed 430 pixels right and 96
        /// down from gbWork's corner, sized 420 by 350, and bound to Program.MyCmp2 and the
        /// "UserAccountList12" section. GrpNo picks the account group from cmbFilter's text. For
        /// any text other than Customer, Agent or Haste, GrpNo keeps whatever value it already had.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                // The comparisons are exact and case-sensitive, so the combo items must match
                // these strings literally.
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception ex)
            {
                // The log text joins the form name, the name of the current method found by
                // reflection, the exception message and its source. The text is shown to the user
                // before it is written to the exception log. Every handler in this class ends with
                // the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Choosing an entry in alstFilter reloads the grid at once, so the new account filter
        /// applies without a separate refresh.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void amPeriod_PeriodChanged()
        {
            try
            {
                // While chkshowLastyer is ticked, every period change is set back to "MONTHWISE",
                // so the period stays month-wise as long as that box is checked.
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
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
        /// Sets column 0 of the grid to 1 or 0 to match chkSelectAll.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int TotCols, intRow1;
                if (chkSelectAll.Checked == true)
                {
                    TotCols = dataGridView1.Rows.Count;
                    // The loop stops before the last row. With 5 rows, indexes 0 to 3 are set and
                    // row 4 keeps its value. The print methods below clear column 0 on all rows,
                    // including the last.
                    for (intRow1 = 0; intRow1 < TotCols - 1; intRow1++)
                    {
                        dataGridView1[0, intRow1].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    TotCols = dataGridView1.Rows.Count;
                    for (intRow1 = 0; intRow1 < TotCols - 1; intRow1++)
                    {
                        dataGridView1[0, intRow1].Value = 0;
                    }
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
        /// Opens frmUpdateLRNo in edit mode for the invoice in the current row, then refreshes the
        /// grid through Update_FillGV.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // When the grid has no current row, dr is null and dr.Index throws; the catch
                // block then reports the error and no dialog opens.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // For the last grid row, GvId is not read from the grid, so the dialog gets
                // whatever GvId already held. Because this handler resets GvId to 0 at the end,
                // that value is 0 after any earlier run.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                ABM_6.Forms.Invoice.frmUpdateLRNo frm = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                // Converting through a string leaves the value unchanged; ItemId equals GvId.
                frm.ItemId = System.Convert.ToInt64(GvId.ToString());
                // ShowDialog blocks until the dialog closes, so the grid refresh and the reset run
                // only after the user has finished editing.
                frm.ShowDialog();
                Update_FillGV();
                // Clearing GvId keeps the next call from reusing this invoice id.
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (character 13) is turned into a Tab keystroke, so focus moves to the next
                // control.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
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
        /// Any key pressed down in txtTransport opens the frmList picker over keyword list 12. The
        /// chosen item's text then replaces the box's content.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string filterString = txtTransport.Text.ToString();
                AmisysItem SelItem;
                ABM_6.MDI.frmList fm = new ABM_6.MDI.frmList();
                fm.strKeyCode = "Transport";
                fm.Text = "Transport";
                fm.intKeyNo = 12;
                // KeyValue 65 to 90 covers the letter keys A to Z. Pressing K, for example, gives
                // KeyCode "K", so the picker opens with "K" as its starting input. Any other key
                // opens it with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    fm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> _KeyList = new List<Keyword>();
                // Each keyword from list 12 becomes an AmisysItem built from its key value and its
                // group number.
                _KeyList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> _items2 = new List<AmisysItem>();
                for (int i = 0; i < _KeyList.Count; i++)
                {
                    _items2.Add(new AmisysItem(_KeyList[i].KeyValue__Z_KeyValue, _KeyList[i].GrpNo__Z_GrpNo));
                }
                fm.Myitems = _items2;
                fm.X_Axis = gbWork.Location.X + 225;
                fm.Y_Axis = gbWork.Location.Y - 5;
                fm.W_Width = 300;
                fm.H_Height = 350;
                // Tells the picker whether the Enter key opened it.
                if (e.KeyCode == Keys.Return) fm.EnterKeyPressed = true; else fm.EnterKeyPressed = false;
                fm.ShowDialog();
                SelItem = fm.SelItem;
                // If the picker returns no item, reading SelItem.Text throws, and the catch
                // reports it while txtTransport keeps its old text.
                this.txtTransport.Text = SelItem.Text;
                // After a choice, focus moves on to the next field.
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmGInvoiceEVRARAList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter pressed while the form handles the key reloads the grid with the current
                // filters.
                if (e.KeyChar == 13)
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
        /// <summary>
        /// Prints the checked, visible rows as up to two reports. Ordinary invoices go to the
        /// report chosen in cmbPrintList, with a full parameter set. Rows marked "reference" go to
        /// a matching secondary report with three parameters. Each report is shown on screen, or
        /// sent by mail when chkEmail is ticked. The selection is cleared afterwards.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds1 = "", strIds2 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                // Rows is one less than the grid's row count. It sizes the ids and Refids arrays,
                // which receive the same ids as the strings, in selection order.
                int Rows = dataGridView1.Rows.Count - 1;
                int chkCnt1 = 0, Chkcnt2 = 0;
                long[] ids = new long[Rows];
                long[] Refids = new long[Rows];
                // A row counts only if column 0 converts to true and the row is visible, so
                // checked rows hidden by a filter are left out.
                for (int chkItemCnt = 0; chkItemCnt < dataGridView1.Rows.Count; chkItemCnt++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, chkItemCnt].Value))
                    {
                        long itemId = 0;
                        if (dataGridView1.Rows[chkItemCnt].Visible == true)
                        {
                            // A row goes to the reference list only when column 5 holds exactly
                            // "reference". A null or any other value sends it to the ordinary
                            // list. For example, checked rows 101 and 102 plus a reference row 205
                            // give strIds1 "101,102," and strIds2 "205,".
                            if (dataGridView1[5, chkItemCnt].Value != null && dataGridView1[5, chkItemCnt].Value.ToString() == "reference")
                            {
                                itemId = long.Parse(dataGridView1["IM_Id", chkItemCnt].Value.ToString());
                                strIds2 = strIds2 + itemId.ToString() + ",";
                                Refids[Chkcnt2] = itemId;
                                Chkcnt2++;
                            }
                            else
                            {
                                itemId = long.Parse(dataGridView1["IM_Id", chkItemCnt].Value.ToString());
                                strIds1 = strIds1 + itemId.ToString() + ",";
                                ids[chkCnt1] = itemId;
                                chkCnt1++;
                            }
                        }
                    }
                }
                // The non-short-circuit | gives the same result as || here, because both sides are
                // plain comparisons. With no row selected, a warning is shown and the method
                // returns before any report opens.
                if (chkCnt1 > 0 | Chkcnt2 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma, so "101,102," becomes "101,102". The guard is there
                // because an empty list has no comma to remove.
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                if (strIds2.Length > 0)
                {
                    strIds2 = strIds2.Substring(0, strIds2.Length - 1);
                }
                // The report receives its flags as "Y" or "N" strings. The default set before each
                // if is always overwritten by one of the branches.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                string PaymentDaysVisible = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PaymentDaysVisible = "Y";
                }
                else
                {
                    PaymentDaysVisible = "N";
                }
                // Any order text other than "Date", including an empty one, gives "N".
                string OrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    OrderBy = "D";
                }
                else
                {
                    OrderBy = "N";
                }

                // Each print choice names two reports: strReportName for ordinary invoices and
                // strEVRARAReportName for reference rows. Choices that set only the first keep
                // "OPReferenceList1.rpt" for reference rows. A text not listed here keeps both
                // defaults.
                string strReportName = "";
                string strEVRARAReportName = "";
                strReportName = "rptInvoiceList.rpt";
                strEVRARAReportName = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    strReportName = "rptCustomerWiseSummary.rpt";
                    strEVRARAReportName = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    strReportName = "rptAgentWiseSummary.rpt";
                    strEVRARAReportName = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    strReportName = "rptCustDueList.rpt";
                    strEVRARAReportName = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    strReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    strReportName = "rptCustDueListL.rpt";
                    strEVRARAReportName = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    strReportName = "rptAgentWiseDueList.rpt";
                    strEVRARAReportName = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding1")
                {
                    strReportName = "rptAgentWiseDueList1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    strReportName = "AgentCustSummary1.rpt";
                    strEVRARAReportName = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    strReportName = "AgentSummary1.rpt";
                    strEVRARAReportName = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding All Bill")
                {
                    strReportName = "AgentCommOutStanding.rpt";
                    strEVRARAReportName = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    strReportName = "GSTCommissionBillList.rpt";
                    strEVRARAReportName = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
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
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    strReportName = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "Transport-Haste")
                {
                    strReportName = "rptTransportHaste.rpt";
                }
                else if (cmbPrintList.Text == "Aknowledgement")
                {
                    strReportName = "rptAcknowledgement.rpt";
                }
                else if (cmbPrintList.Text == "Ackn.Receipt")
                {
                    strReportName = "rptInvoiceAckList.rpt";
                }
                else if (cmbPrintList.Text == "BillWise Interest")
                {
                    strReportName = "rptSalesBillWiseInterest.rpt";
                }

                // ToShortDateString follows the current culture, while the Todate parameter below
                // uses the fixed yyyy-MM-dd form.
                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer rptVw = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> myItems2 = new List<AmisysItem>();
                // The ordinary report opens only if at least one non-reference row was selected.
                // Its ids are passed under the parameter name "strIds1".
                if (strIds1.Length > 0)
                {
                    rptVw.ReportName = strReportName;
                    rptVw.ReportPath = Program.oGlobal.RptPath;
                    myItems2.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    myItems2.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    myItems2.Add(new AmisysItem("PymtDaysFlag", 0, PaymentDaysVisible, 0));
                    myItems2.Add(new AmisysItem("OrderBy", 0, OrderBy, 0));

                    string strCmpYear = Program.CurrentYear;
                    myItems2.Add(new AmisysItem("CurrentYear", 0, strCmpYear, 0));
                    myItems2.Add(new AmisysItem("Header", 0, strHeader, 0));

                    // sDate is already a string, so the ToString call on the next line returns the
                    // same text.
                    string sDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    myItems2.Add(new AmisysItem("Todate", 0, sDate.ToString(), 0));
                    string HeaderName = "CUSTOMER DUE LIST";
                    myItems2.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));
                    myItems2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    string BankIds = "";
                    // GetIds receives the bank and cash group numbers joined by a comma; groups 7
                    // and 8, for example, give "7,8". Its result is passed on as BankAccIds.
                    BankIds = Program.ObjAccountDL.GetIds((Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash));
                    myItems2.Add(new AmisysItem("BankAccIds", 0, BankIds, 0));

                    // The account and group ids below come from the global settings and are passed
                    // as text.
                    myItems2.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    myItems2.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    myItems2.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    myItems2.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    myItems2.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    myItems2.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    rptVw.ParameterList = myItems2;
                    // With chkEmail ticked, the viewer is marked for mailing to MailId and
                    // Load_Function runs it instead of opening a window.
                    if (this.chkEmail.Checked == true)
                    {
                        rptVw.blnmail = true;
                        rptVw.ToEmail = MailId;
                        rptVw.Load_Function();
                    }
                    else
                    {
                        rptVw.Show();
                    }
                }
                // The reference report gets a new viewer and a new parameter list, so none of the
                // ordinary report's parameters carry over. Its ids also go under the name
                // "strIds1". When both lists are non-empty, two reports are produced.
                if (strIds2.Length > 0)
                {
                    rptVw = new ABM_6.Reports.Master.rptViewer();
                    rptVw.ReportName = strEVRARAReportName;
                    rptVw.ReportPath = Program.oGlobal.RptPath;
                    myItems2 = new List<AmisysItem>();
                    myItems2.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    myItems2.Add(new AmisysItem("strIds1", 0, strIds2, 0));
                    string strCmpYear = Program.CurrentYear;
                    myItems2.Add(new AmisysItem("CurrentYear", 0, strCmpYear, 0));
                    rptVw.ParameterList = myItems2;

                    if (this.chkEmail.Checked == true)
                    {
                        rptVw.blnmail = true;
                        rptVw.ToEmail = MailId;
                        rptVw.Load_Function();
                    }
                    else
                    {
                        rptVw.Show();
                    }
                }
                // After printing, the select-all box and column 0 of every row are cleared, so the
                // next print starts with nothing selected. This step is skipped when nothing was
                // selected, because that path returns earlier.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Prints one report for the checked, visible rows. The reference ids go in as a string
        /// parameter, and both the reference and ordinary ids go in as arrays. The report is chosen
        /// from three options and always opens on screen.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds1 = "", strIds11 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int Rows = dataGridView1.Rows.Count - 1;
                int chkCnt1 = 0, Chkcnt2 = 0;
                long[] ids = new long[Rows];
                long[] Refids = new long[Rows];
                // Here strIds1 collects the reference rows and strIds11 the ordinary ones, the
                // reverse of Print_InvoiceListNew.
                for (int chkItemCnt = 0; chkItemCnt < dataGridView1.Rows.Count; chkItemCnt++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, chkItemCnt].Value))
                    {
                        long itemId = 0;
                        if (dataGridView1.Rows[chkItemCnt].Visible == true)
                        {
                            if (dataGridView1[5, chkItemCnt].Value != null && dataGridView1[5, chkItemCnt].Value.ToString() == "reference")
                            {
                                itemId = long.Parse(dataGridView1["IM_Id", chkItemCnt].Value.ToString());
                                Refids[Chkcnt2] = itemId;
                                strIds1 = strIds1 + itemId.ToString() + ",";
                                Chkcnt2++;
                            }
                            else
                            {
                                itemId = long.Parse(dataGridView1["IM_Id", chkItemCnt].Value.ToString());
                                ids[chkCnt1] = itemId;
                                strIds11 = strIds11 + itemId.ToString() + ",";
                                chkCnt1++;
                            }
                        }
                    }
                }
                if (chkCnt1 > 0 | Chkcnt2 > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // An empty list becomes "0" instead of "", so the id parameter always carries at
                // least one value. With no reference rows selected, for example, strIds1 is "0".
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else { strIds1 = "0"; }
                if (strIds11.Length > 0)
                {
                    strIds11 = strIds11.Substring(0, strIds11.Length - 1);
                }
                else { strIds11 = "0"; }
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                string PaymentDaysVisible = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PaymentDaysVisible = "Y";
                }
                else
                {
                    PaymentDaysVisible = "N";
                }
                // Only CustomerWiseSummary and AgentWiseSummary change the report. Every other
                // print choice uses rptInvoiceList.rpt.
                ABM_6.Reports.Master.rptViewer rptVw = new ABM_6.Reports.Master.rptViewer();
                rptVw.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptVw.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptVw.ReportName = "rptAgentWiseSummary.rpt";
                }
                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                rptVw.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> myItems2 = new List<AmisysItem>();
                myItems2.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                // Only the reference id string is passed as a named parameter. OrderBy is fixed at
                // "D" whatever cmbOrderBy shows.
                myItems2.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                myItems2.Add(new AmisysItem("PymtDaysFlag", 0, PaymentDaysVisible, 0));
                myItems2.Add(new AmisysItem("OrderBy", 0, "D", 0));

                string strCmpYear = Program.CurrentYear;
                myItems2.Add(new AmisysItem("CurrentYear", 0, strCmpYear, 0));
                myItems2.Add(new AmisysItem("Header", 0, strHeader, 0));
                rptVw.ParameterList = myItems2;
                // Both arrays are passed whole. Slots beyond the selected count keep C#'s default
                // of 0.
                rptVw.intid = ids;
                rptVw.intRefid = Refids;
                // This path ignores chkEmail and always opens the viewer on screen.
                rptVw.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Prints the checked, visible rows through the staging table. The ids are written with
        /// Insert_Data_In_RptInvoice, and the report receives only the machine id. The report is
        /// printed directly or previewed, depending on chkPrintPreview.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                string rpt = "";
                long[] ids = new long[Rows];
                int count, hh;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // intRow is a form field set from the current row. With no current row this
                // throws, and nothing is printed.
                intRow = dr.Index;
                String strIds = "";
                int TotalCount = 0;
                strIds = "";
                long nid = 0;
                strIds = "";
                for (count = 0; count < Rows; count++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, count].Value))
                    {
                        nid = 0;
                        // A row whose column-1 cell has a LightYellow background is skipped even
                        // when checked. The colors are compared by their ToString text, so only
                        // the named color matches; the same color built from ARGB numbers prints
                        // differently and is not skipped.
                        if (dataGridView1[1, count].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[count].Visible == true)
                            {
                                nid = long.Parse(dataGridView1["IM_Id", count].Value.ToString());
                                strIds = strIds + nid.ToString() + ",";
                                TotalCount++;
                            }
                        }
                    }
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // Only the selected invoice ids are copied into the staging table, emptied
                    // first. The report reads them from there rather than from a parameter.
                    hh = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    hh = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }
                // With nothing selected, the staging table is left as it was.
                if (!(TotalCount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer vwrP = new ABM_6.Reports.Master.rptViewerCustomer();
                // Only "Cust Due List" selects InvoiceList.rpt; every other choice uses
                // CustWiseInvoiceList.rpt. The name is also kept in rpt for the direct-print call.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    vwrP.ReportName = "InvoiceList.rpt";
                    rpt = "InvoiceList.rpt";
                }
                else
                {
                    vwrP.ReportName = "CustWiseInvoiceList.rpt";
                    rpt = "CustWiseInvoiceList.rpt";
                }
                vwrP.ReportPath = Program.oGlobal.RptPath;

                // iP has ten slots, but only the first is set, to the machine id. A field count of
                // 3 is passed along with it.
                vwrP.ParameterFieldCount = 3;
                String[] iP = new String[10];
                iP[0] = Program.oGlobal.MacId.ToString();
                // When preview is off, the static MyDirect_PrintToPrinter sends the report
                // straight to the printer and vwrP is never shown. Otherwise the viewer gets the
                // machine id in item[0] and opens.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rpt, Program.oGlobal.RptPath, 3, iP);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    vwrP.item[0] = Program.oGlobal.MacId.ToString();
                    vwrP.Show();
                }
                // Column 0 is cleared on every row so the next print starts with no selection.
                int TotCols = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (count = 0; count < TotCols; count++)
                {
                    dataGridView1[0, count].Value = 0;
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
        /// Prints the checked, visible rows as a customer due list. Reference rows are not
        /// separated out. "Cust Due List" selects rptCustDueList.rpt and every other choice selects
        /// rptCustDueListL.rpt. The report always opens on screen with OrderBy fixed at "D".
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int Rows = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int chkCnt = 0;
                long[] ids = new long[Rows];
                string strIds = "";
                for (int chkItemCnt = 0; chkItemCnt < dataGridView1.Rows.Count; chkItemCnt++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, chkItemCnt].Value))
                    {
                        long itemId = 0;
                        if (dataGridView1.Rows[chkItemCnt].Visible == true)
                        {
                            itemId = long.Parse(dataGridView1["IM_Id", chkItemCnt].Value.ToString());
                            ids[chkCnt] = itemId;
                            strIds = strIds + itemId.ToString() + ",";
                            chkCnt++;
                        }
                    }
                }
                if (chkCnt > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Because chkCnt > 0 is confirmed above, strIds holds at least one id and a
                // trailing comma, so Substring always has a character to drop.
                strIds = strIds.Substring(0, strIds.Length - 1);
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                string PaymentDaysVisible = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PaymentDaysVisible = "Y";
                }
                else
                {
                    PaymentDaysVisible = "N";
                }
                ABM_6.Reports.Master.rptViewer rptVw = new ABM_6.Reports.Master.rptViewer();
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rptVw.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    rptVw.ReportName = "rptCustDueListL.rpt";
                }
                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                rptVw.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> myItems2 = new List<AmisysItem>();
                myItems2.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                myItems2.Add(new AmisysItem("strIds1", 0, strIds, 0));
                myItems2.Add(new AmisysItem("PymtDaysFlag", 0, PaymentDaysVisible, 0));
                myItems2.Add(new AmisysItem("Header", 0, strHeader, 0));
                myItems2.Add(new AmisysItem("OrderBy", 0, "D", 0));
                string HeaderName = "CUSTOMER DUE LIST";
                myItems2.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));
                rptVw.ParameterList = myItems2;

                rptVw.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Prints the sales register for the selected invoices. Get_Selected_Invoices collects the
        /// ids, the staging table is cleared and refilled, and SalesRegister.rpt is printed or
        /// previewed using the machine id.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                string rpt = "";
                string InvTypeOption = "";
                long[] ids = new long[Rows];
                int count, hh;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                String strIds = "";
                int TotalCount = 0;
                // Get_Selected_Invoices returns the joined ids and reports how many rows it took
                // through TotalCount.
                strIds = Get_Selected_Invoices(ref TotalCount);
                if (!(TotalCount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Unlike btnInvoiceList1_Click, the staging table is cleared only after a
                // selection is confirmed. It is then refilled from strIds, in that order, so rows
                // from an earlier print do not mix with the new ones.
                hh = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Inv1 = new ABM6_Invoice.Defination.Invoice();
                // InvTypeOption is read from the company INI file, section "DBSalesGInvoiceList",
                // key "InvTypeOption", with an empty default. The form field Originaldup is set to
                // "Original" on the next line.
                InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                hh = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                ABM_6.Reports.Master.rptViewerCustomer vwrP = new ABM_6.Reports.Master.rptViewerCustomer();
                // The report is always SalesRegister.rpt, whatever cmbPrintList shows.
                vwrP.ReportName = "SalesRegister.rpt";
                rpt = "SalesRegister.rpt";

                vwrP.ReportPath = Program.oGlobal.RptPath;

                vwrP.ParameterFieldCount = 3;
                String[] iP = new String[10];
                iP[0] = Program.oGlobal.MacId.ToString();
                // Same split as the invoice list: direct print when preview is off, otherwise the
                // viewer opens with the machine id in item[0].
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rpt, Program.oGlobal.RptPath, 3, iP);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    vwrP.item[0] = Program.oGlobal.MacId.ToString();
                    vwrP.Show();
                }
                int TotCols = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (count = 0; count < TotCols; count++)
                {
                    dataGridView1[0, count].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid reloads only when FilterFlag is "T"; a change made while it holds any
                // other value leaves the grid as it is.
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

        /// <summary>
        /// Builds the customer due list from the chosen account and the period, not from grid rows.
        /// No selection is needed, and the report always opens on screen.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string FilterFlag1 = "";
                long GrpFilter1 = 0;
                // The staging table is cleared every time, before Insert_DueData_In_RptInvoiceNew
                // refills it.
                int hh = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Any cmbFilter text other than "Customer", including "Agent" and "Haste", is
                // treated as agent. The id then comes from alstagent instead of alstFilter.
                if (cmbFilter.Text == "Customer")
                {
                    FilterFlag1 = "C";
                    GrpFilter1 = alstFilter.SelId;
                }
                else
                {
                    FilterFlag1 = "A";
                    GrpFilter1 = alstagent.SelId;
                }
                // The From and To dates of amPeriod limit the rows written. The report opens
                // whatever count is returned.
                int retcount1 = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(GrpFilter1, FilterFlag1, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer vwrP = new ABM_6.Reports.Master.rptViewerCustomer();
                vwrP.ReportName = "CustomerDueList.rpt";
                vwrP.ReportPath = Program.oGlobal.RptPath;
                vwrP.ParameterFieldCount = 3;
                // Only item[0] is set, to the machine id; no id list goes to this report.
                vwrP.item[0] = Program.oGlobal.MacId.ToString();
                vwrP.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule as cmbSales: the paid-type filter reloads the grid only while
                // FilterFlag is "T".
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
