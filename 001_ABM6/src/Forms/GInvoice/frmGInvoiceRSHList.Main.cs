// The rest of frmGInvoiceRSHList that none of its pieces holds (the row colours and totals after a
// load, the delete, the user combo, the filter handlers, the ticked-invoice list and the invoice-list
// print), as its twin lists frmGInvoiceList and frmGInvoiceDressList have them. The colours and
// totals read the columns its own data layer call ReadAll_InvoiceList_RSH returns (PendAmt,
// RcvdAmt, SRAmt), as the twin frmGInvoiceZENVATECList1 does for the same columns.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHList : Form
    {
        /// <summary>
        /// Colours each invoice row by payment state (C green, P blue, F pink), sets the Flag and
        /// DueDays cells where the layout has them, locks rows of another year (cells 0 to 3 light
        /// yellow, which btnEdit_Click and btnDelete_Click read) and writes the column sums into
        /// the last grid row.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops before the last grid row because that row holds the column totals
                // written further down.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // Rows with no bound DataRowView give null and are skipped, so only rows
                    // backed by the data source are coloured.
                    DataRowView drv = dataGridView1.Rows[i].DataBoundItem as DataRowView;
                    if (drv == null)
                    {
                        continue;
                    }
                    // A DBNull amount counts as 0. For example, a row whose PendAmt is DBNull
                    // takes the green branch below as fully settled.
                    double PendAmt = drv["PendAmt"] == DBNull.Value ? 0 : Convert.ToDouble(drv["PendAmt"]);
                    double RcvdAmt = drv["RcvdAmt"] == DBNull.Value ? 0 : Convert.ToDouble(drv["RcvdAmt"]);
                    double SRAmt = drv["SRAmt"] == DBNull.Value ? 0 : Convert.ToDouble(drv["SRAmt"]);
                    string Flag;

                    // DueDays is written only while something is still pending, and only if the
                    // current layout has that column. TimeSpan.Days counts whole days, so an
                    // invoice dated ten and a half days ago shows "10".
                    if (PendAmt != 0 && dataGridView1.Columns.Contains("DueDays"))
                    {
                        TimeSpan ts = DateTime.Now - Convert.ToDateTime(drv["IM_Date"]);
                        dataGridView1["DueDays", i].Value = ts.Days.ToString();
                    }
                    // The order of the tests decides the flag. No pending amount, or a Cash
                    // invoice, is always C, whatever was received. For example, PendAmt 500 with
                    // RcvdAmt 200 on a credit invoice falls through to P. A zero or negative
                    // PendAmt is C.
                    if (PendAmt <= 0 || drv["IM_CashCredit"].ToString() == "Cash")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        Flag = "C";
                    }
                    else if (RcvdAmt > 0 || SRAmt > 0)
                    {
                        // Something is still pending, but part of it has been received or returned
                        // through SRAmt.
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        Flag = "P";
                    }
                    else
                    {
                        // An amount is pending and nothing has been received or returned against
                        // it.
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        Flag = "F";
                    }
                    // The row colour is set whatever the layout is, but the Flag text is written
                    // only where the grid has a Flag column.
                    if (dataGridView1.Columns.Contains("Flag"))
                    {
                        dataGridView1["Flag", i].Value = Flag;
                    }

                    // The year is compared as text against Program.CurrentYear. Cell styles
                    // override the row colour, so the first cells of an other-year row show light
                    // yellow on top of the payment colour. btnDelete_Click tests cell 1, so the
                    // locked range must keep including it.
                    if (drv["IM_Year"].ToString() != Program.CurrentYear)
                    {
                        for (int c = 0; c < 4 && c < dataGridView1.Columns.Count; c++)
                        {
                            dataGridView1[c, i].Style.BackColor = Color.LightYellow;
                        }
                    }
                }

                // LastRow is -1 when the grid has no rows, which is why the sums and the last-row
                // colouring check it first.
                int LastRow = dataGridView1.Rows.Count - 1;
                // Each name is skipped unless both dt and the grid have that column, so one list
                // serves every layout of this screen.
                string[] SumCols = { "IM_GTotalAmt01", "IM_GDiscAmt", "IM_GTaxable", "IM_GCGST", "IM_GSGST", "IM_GIGST", "IM_GST", "IM_BillAmt", "RcvdAmt", "SRAmt", "PendAmt", "Mtrs", "IM_CommAmt" };
                for (int c = 0; c < SumCols.Length; c++)
                {
                    if (LastRow < 0 || !dt.Columns.Contains(SumCols[c]) || !dataGridView1.Columns.Contains(SumCols[c]))
                    {
                        continue;
                    }
                    // With an empty filter, DataTable.Compute sums every row of dt. For example,
                    // PendAmt values 500 and 300 give 800 in the totals row. When the column holds
                    // only nulls, Sum returns DBNull, whose text is empty, so the cell is left
                    // untouched.
                    object Sum = dt.Compute("Sum(" + SumCols[c] + ")", "");
                    if (Sum != null && Sum.ToString() != "")
                    {
                        dataGridView1[SumCols[c], LastRow].Value = Sum;
                    }
                }

                if (LastRow >= 0)
                {
                    // The totals row gets the program-wide last-row colours, set apart from the
                    // payment colours of the rows above it.
                    dataGridView1.Rows[LastRow].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[LastRow].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                }
            }
            catch (Exception ex)
            {
                // Errors here are only written to the exception log; no message box is shown.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes invoice GvId through the data layer and reloads the list.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                // The id is logged before the data-layer call, so a failed delete still leaves the
                // id in the log.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The id and row index are cleared before the reload, so nothing afterwards points
                // at a row that may have gone from the new grid.
                GvId = 0;
                intRow = -1;
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                // A failure is both shown and logged, and the grid is not reloaded in that case.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // This holds the number of ticked rows when selection is by ticks.
                int SelectedRow = 0;
                // With CurrentRowFlag "T" the ticks in column 0 choose the invoice; otherwise the
                // grid's current row does.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // This overload fills in both the ticked-row count and GvId.
                    Get_Selected_Invoices(ref SelectedRow, ref GvId);
                    // Exactly one ticked row is required. With none or several, every tick is
                    // cleared, the totals row included, and nothing is deleted.
                    if (SelectedRow > 1 || SelectedRow == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        return;
                    }
                }
                else
                {
                    // With no current row there is nothing to delete.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last row is the totals row and cannot be deleted.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        // intRow is kept for the locked-year colour check and for reading the
                        // invoice number for the confirmation.
                        intRow = dataGridView1.CurrentRow.Index;
                        // IM_Id is parsed as a long. A value that is not a number throws and ends
                        // in the catch below.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Rows of another year are locked (Set_Color_CalculateTotal colours them).
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    // Comparing the colours' text matches a cell that Set_Color_CalculateTotal
                    // painted LightYellow.
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // The code treats true as "blocked": the user is told and the method stops before
                // any confirmation. The id is passed as text here but as a long to the GST check
                // below.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // A true result from this second check also blocks the delete, and the message
                // sends the user to the other invoice list.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Result)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The invoice number is read only to name the invoice in the confirmation prompt.
                string InvoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // Only a Yes answer reaches DELETE_Function, which deletes and reloads.
                if (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DELETE_Function();
                }
                // GvId is cleared whether or not the user confirmed, so a cancelled delete leaves
                // no id behind.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids of the ticked, visible rows joined by commas (for example "12,15") and
        /// sets intSelRecs to their count; an empty string when none is ticked.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                string strLastInvoices = "";
                intSelRecs = 0;
                // Every row is scanned, the totals row included. Hidden rows are skipped, so ticks
                // on rows a filter has hidden are not returned.
                for (int SelectedRow = 0; SelectedRow < dataGridView1.Rows.Count; SelectedRow++)
                {
                    // Convert.ToBoolean reads the 1 or 0 that chkSelectAll_Click writes as true or
                    // false.
                    if (Convert.ToBoolean(dataGridView1[0, SelectedRow].Value) == true && dataGridView1.Rows[SelectedRow].Visible == true)
                    {
                        // The id goes through long.Parse before it is appended, so the list holds
                        // plain numbers followed by a comma.
                        strLastInvoices = strLastInvoices + long.Parse(dataGridView1["IM_Id", SelectedRow].Value.ToString()) + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                if (intSelRecs > 0)
                {
                    // The trailing comma is removed. For example, "12,15," becomes "12,15". With
                    // nothing ticked, the empty string is returned unchanged.
                    strLastInvoices = strLastInvoices.Substring(0, strLastInvoices.Length - 1);
                }
                return strLastInvoices;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an error the result is null, not the empty string returned when nothing is
                // ticked.
                return null;
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // The Filter button only reloads the grid, which reads the filter controls.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboUser()
        {
            try
            {
                // The items are cleared first, so calling this again does not duplicate users.
                CmbUser.Items.Clear();
                // Item 0 is the "no user" choice, read as id 0 by Fill_InviceGridView.
                CmbUser.Items.Add(new AmisysItem("User", 0));
                for (int i = 0; i < Program.lstUser.Count; i++)
                {
                    // Each entry of Program.lstUser adds one item, carrying the user name as text
                    // and the user id.
                    CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                }
                // Item 0, the "User" entry, is chosen by its text.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The customer filter list shows the customer group (the agent and quality have their own
        /// lists on this screen).
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The list pops up at a fixed offset from the gbWork group box, 430 to the right
                // and 96 down.
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.strSectionName = "UserAccountList12";
                // The group number is passed as text to the list control.
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // A new choice in the customer list reloads the grid with that filter.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ticks or unticks column 0 on every row except the last (the totals row).
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // The count minus one leaves the totals row unticked.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // 1 and 0 are written rather than true and false; Get_Selected_Invoices
                    // converts them back.
                    dataGridView1[0, i].Value = chkSelectAll.Checked ? 1 : 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key opens the transport names (keyword group 12) and puts the chosen one in the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // A new list form is built on each key press and shown as a dialog.
                frmList ofrmList = new frmList();
                ofrmList.strKeyCode = "Transport";
                ofrmList.Text = "Transport";
                ofrmList.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z. The pressed letter, such as "B",
                // is handed to the list as its starting text.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }
                // The transport names are read fresh from keyword group 12 each time the list
                // opens.
                List<ABM6_Item.Keyword> lstrecords = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myItems = new List<AmisysItem>();
                for (int i = 0; i < lstrecords.Count; i++)
                {
                    // Each item shows the keyword value and carries its group number, cast to
                    // long.
                    myItems.Add(new AmisysItem(lstrecords[i].KeyValue__Z_KeyValue, (long)lstrecords[i].GrpNo__Z_GrpNo));
                }
                ofrmList.Myitems = myItems;
                ofrmList.X_Axis = gbWork.Location.X + 225;
                ofrmList.Y_Axis = gbWork.Location.Y - 5;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;
                // The list is told whether Enter opened it.
                ofrmList.EnterKeyPressed = e.KeyCode == Keys.Return;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen.
                ofrmList.ShowDialog();
                txtTransport.Text = ofrmList.SelItem.Text;
                // The TAB moves focus on from the transport box once it is filled.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceRSHList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter anywhere on the form reruns the filter.
                if (e.KeyChar == '\r')
                {
                    // The same reload as the Filter button.
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices in the list report the print choice names (rptInvoiceList.rpt
        /// unless a summary or due list is chosen).
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                int intSelRows = 0;
                // selIds is the comma list, such as "12,15", and intSelRows is its count.
                string selIds = Get_Selected_Invoices(ref intSelRows);
                // With no ticked rows, no report opens.
                if (intSelRows == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Each test below is separate and matches the combo text exactly. A text that
                // matches none of them keeps this default report.
                string reportname = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary") { reportname = "rptCustomerWiseSummary.rpt"; }
                if (cmbPrintList.Text == "AgentWiseSummary") { reportname = "rptAgentWiseSummary.rpt"; }
                if (cmbPrintList.Text == "Cust Due List") { reportname = "rptCustDueList.rpt"; }
                if (cmbPrintList.Text == "Till Date Cust Due List") { reportname = "rptTillDateCustomerDueList.rpt"; }
                if (cmbPrintList.Text == "AgentWise OutStanding") { reportname = "rptAgentWiseDueList.rpt"; }
                if (cmbPrintList.Text == "AgentWise CustList") { reportname = "AgentCustSummary1.rpt"; }
                if (cmbPrintList.Text == "Agent Summary") { reportname = "AgentSummary1.rpt"; }
                if (cmbPrintList.Text == "Agent Comm OutStanding") { reportname = "GSTCommissionBillList.rpt"; }
                if (cmbPrintList.Text == "Agent Comm Summary") { reportname = "GSTCommissionBillSummary.rpt"; }
                if (cmbPrintList.Text == "Agent OutStanding Detail") { reportname = "rptAgentWiseDueDetailList.rpt"; }

                // The header uses the short date format of the current culture, taken from the
                // period control.
                string strHeader = "From :  " + amisysPeriodL1.FromDate.ToShortDateString() + "   To :  " + amisysPeriodL1.ToDate.ToShortDateString();
                rptViewer r = new rptViewer();
                r.ReportName = reportname;
                r.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> myitem = new List<AmisysItem>();
                // Each parameter is a name and a text value read by the report; HeaderVisible is Y
                // or N from the address check box.
                myitem.Add(new AmisysItem("HeaderVisible", 0, ChkWithAddress.Checked ? "Y" : "N", 0));
                // The ticked invoice ids go to the report as a single comma list.
                myitem.Add(new AmisysItem("strIds1", 0, selIds, 0));
                myitem.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                myitem.Add(new AmisysItem("OrderBy", 0, "D", 0));
                myitem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                myitem.Add(new AmisysItem("Header", 0, strHeader, 0));
                // Todate uses the fixed yyyy-MM-dd form, unlike the display header above.
                myitem.Add(new AmisysItem("Todate", 0, amisysPeriodL1.ToDate.ToString("yyyy-MM-dd"), 0));
                myitem.Add(new AmisysItem("HeaderName", 0, "CUSTOMER DUE LIST", 0));
                // The bank and cash group numbers are joined with a comma, and the account ids of
                // those groups are passed on.
                myitem.Add(new AmisysItem("BankAccIds", 0, Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString()), 0));
                myitem.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                r.ParameterList = myitem;
                // The viewer opens without blocking, so the ticks are cleared right after it
                // appears.
                r.Show();

                // The select-all box and every tick in column 0 are reset, the totals row
                // included.
                chkSelectAll.Checked = false;
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // A failure here, in the report build included, is shown and logged.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
