/*
 * Shows a filterable list of sales invoices. The filter controls are copied into the shared
 * ObjInvoiceFilter object and handed to FillGV. Edit, view and delete then act on one row of
 * dataGridView1. SetTotal writes column sums into the grid's last row, and the tick handlers and
 * the current-row lookups skip that row as the totals row. Row choice follows
 * Program.oGlobal.CurrentRowFlag: with "T" it uses ticked rows through Get_Selected_Invoices, and
 * otherwise it uses the current row, whose invoice id is read from column 2 into GvId.
 * DELETE_Function takes no arguments and reads the GvId and intRow fields, so it depends on
 * btnDelete_Click having just chosen the row. Combo and list handlers rerun the filter only while
 * FilterFlag is "T", while the city and transport boxes rerun it on every text change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ABM6_Invoice;
using LorraTor;
using ABM6_Item;
using ABM_6.MDI;
using ABM6_Account;
using ABM6_Reports;
using System.Drawing.Printing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesInvoiceList : Form
    {
        /// <summary>
        /// Copies each filter control into ObjInvoiceFilter and then calls FillGV. A few fields are
        /// assigned only on some paths and otherwise keep the value left by the previous run,
        /// because the filter object outlives each call.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // "User" is the placeholder item that Fill_ComboUser puts first with value 0. Any
                // other text is taken as a real user, and the selected item's Value becomes the
                // user id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                // No1 and No2 are set to 0 on every run that gets this far; nothing in this method
                // gives them another value.
                ObjInvoiceFilter.No1 = 0;
                ObjInvoiceFilter.No2 = 0;
                // The period dates go into the filter and also into strSDate and strEDate as
                // yyyy-MM-dd strings, so those two fields follow the latest run.
                DateTime dtfrmp = amPeriod.FromDate;
                strSDate = dtfrmp.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtfrmp;
                DateTime dttop = amPeriod.ToDate;
                strEDate = dttop.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dttop;
                // A day count overrides the period end: ToDate becomes the due-date picker value
                // minus that many days, so 30 puts ToDate 30 days before the picker date.
                // Non-numeric text makes Int32.Parse throw, which lands in the catch and skips
                // FillGV.
                if (txtdays.Text != "")
                {
                    Int32 sdate = Int32.Parse(txtdays.Text.ToString());
                    DateTime dtInputDate = dtpDueDate.Value;
                    ObjInvoiceFilter.ToDate = dtInputDate.AddDays(-(sdate));
                }
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                // Display text is mapped to the short code the filter carries; any text other than
                // the two sale types leaves CashCredit empty.
                if (cmbcash.Text == "Cash Sale")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbcash.Text == "Credit Sale")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }
                // Only the Due Bills choice sets Flag "D" and reads the due-date picker's text
                // into DueDate; on other choices DueDate keeps its earlier value.
                if (cmbQty.Text == "Due Bills")
                {
                    ObjInvoiceFilter.Flag = "D";
                    ObjInvoiceFilter.DueDate = System.Convert.ToDateTime(dtpDueDate.Text);
                }
                else
                {
                    ObjInvoiceFilter.Flag = "";
                }
                // A customer id is taken only when the list shows text and has a non-zero SelId.
                // Empty text resets CustId to 0, but text with a zero SelId assigns nothing, so
                // the id from the previous run stays in the filter.
                if (alstCustomer.SelText != "")
                {
                    if (alstCustomer.SelId != 0)
                    {
                        ObjInvoiceFilter.CustId = alstCustomer.SelId;
                    }
                }
                else
                {
                    ObjInvoiceFilter.CustId = 0;
                }
                // Same rule as the customer list, applied to the agent id.
                if (alstAgent.SelText != "")
                {
                    if (alstAgent.SelId != 0)
                    {
                        ObjInvoiceFilter.AgentId = alstAgent.SelId;
                    }
                }
                else
                {
                    ObjInvoiceFilter.AgentId = 0;
                }
                // Same rule again, applied to HasteId.
                if (alstHaste.SelText != "")
                {
                    if (alstHaste.SelId != 0)
                    {
                        ObjInvoiceFilter.HasteId = alstHaste.SelId;
                    }
                }
                else
                {
                    ObjInvoiceFilter.HasteId = 0;
                }
                // The invoice box holds either one number or a range written start-dash-end. A
                // side left blank stays "0".
                string chStart = "0", chEnd = "0";
                if (txtInvNo.Text.ToString() != "")
                {
                    string inv = txtInvNo.Text.ToString();
                    // For "120-45" the dash is at index 3, so chStart is "120" and chEnd is "45",
                    // and the swap below gives 45 to 120. For "-50" the start stays "0". For "50-"
                    // the end stays "0", and the swap turns it into 0 to 50.
                    if (inv.Contains("-"))
                    {
                        Int32 l = inv.Length;
                        Int32 Pos1 = inv.IndexOf("-");

                        if (Pos1 > 0)
                        {
                            chStart = inv.Substring(0, Pos1);
                        }
                        if (l != Pos1 + 1)
                        {
                            chEnd = inv.Substring(Pos1 + 1);
                        }
                        string strTemp = "";
                        // The swap keeps the start no higher than the end, so a range typed in
                        // either order selects the same invoices.
                        if (Int64.Parse(chStart) > Int32.Parse(chEnd))
                        {
                            strTemp = chStart;
                            chStart = chEnd;
                            chEnd = strTemp;
                        }
                        // InvoiceNo keeps the raw text, while each end is passed through
                        // Program.ObjInvoiceDL.GetInvoiceNumber, and the results are stored in
                        // strStartNum and strEndNum.
                        ObjInvoiceFilter.InvoiceNo = txtInvNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(chStart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(chEnd));
                    }
                    else
                    {
                        // A single number becomes a range whose start and end are the same value,
                        // so "77" fills both ends from 77.
                        chStart = txtInvNo.Text;
                        chEnd = txtInvNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(chStart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(chEnd));
                    }
                }
                else
                {
                    // With the box empty only InvoiceNo is cleared; strStartNum and strEndNum keep
                    // whatever an earlier run stored.
                    string inv = "";
                    ObjInvoiceFilter.InvoiceNo = inv;
                }
                // Customer reference, LR and order numbers are copied as typed, and empty text is
                // stored as an empty string.
                if (txtCustGpNo.Text.ToString() != "")
                {
                    ObjInvoiceFilter.CustRefNo = txtCustGpNo.Text;
                }
                else
                {
                    string inv = "";
                    ObjInvoiceFilter.CustRefNo = inv;
                }
                if (TxtLRno.Text.ToString() != "")
                {
                    ObjInvoiceFilter.LRNo = TxtLRno.Text;
                }
                else
                {
                    string inv = "";
                    ObjInvoiceFilter.LRNo = inv;
                }
                if (txtOrderno.Text.ToString() != "")
                {
                    ObjInvoiceFilter.OrderNo = txtOrderno.Text;
                }
                else
                {
                    string inv = "";
                    ObjInvoiceFilter.OrderNo = inv;
                }
                // "---All---" is the first item that fill_comboSales adds, with value 0. Any other
                // text uses the selected item's Value as the sales account id.
                if (cmbSales.Text == "---All---")
                {
                    ObjInvoiceFilter.SalesId = 0;
                }
                else
                {
                    ObjInvoiceFilter.SalesId = ((AmisysItem)cmbSales.SelectedItem).Value;
                }
                // Lower amount bound. When both boxes hold text, a lone "." in either box gives
                // -1, and a From above To stops the method before FillGV. When only From is filled
                // it is converted on its own. An empty From gives -1.
                if ((txtAmountFrom.Text.Length > 0) && (txtAmountTo.Text.Length > 0))
                {
                    if ((txtAmountFrom.Text == ".") || (txtAmountTo.Text == "."))
                    {
                        ObjInvoiceFilter.AmountFrom = -(1);
                    }
                    else
                    {
                        // When From is greater than To, a warning is shown and focus moves to the
                        // From box. The filter does not run.
                        if (System.Convert.ToDouble(txtAmountFrom.Text.ToString()) > System.Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -(1);
                    }
                }
                if ((txtAmountFrom.Text.Length > 0) && (txtAmountTo.Text.Length > 0))
                {
                    if ((txtAmountFrom.Text == ".") || (txtAmountTo.Text == "."))
                    {
                        ObjInvoiceFilter.AmountTo = -(1);
                    }
                    else
                    {
                        if (System.Convert.ToDouble(txtAmountTo.Text.ToString()) < System.Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = System.Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = System.Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -(1);
                    }
                }
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }
                // DateWise and AmiMonthId carry the period control's month name and month id
                // alongside the explicit From and To dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                // If select-all was ticked, unticking it here fires chkSelectAll_CheckedChanged.
                // That clears column 0 on the rows the new fill replaces.
                chkSelectAll.Checked = false;
                // Challan status text maps to "Y" or "N"; any other text, such as an all choice,
                // stores an empty string.
                if (cmbyesno.Text=="Received Challan")
                {
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if(cmbyesno.Text=="Not Received")
                {
                    ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else
	            {
                    ObjInvoiceFilter.ChallanRcvd = "";
                }
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                // A failure anywhere above, including a parse error from the text boxes, is shown
                // to the user and written to the exception log, and FillGV is not reached.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return ;
            }
        }
        /// <summary>
        /// Toggles the tick in column 0 of the current cell's row between 1 and 0 on a click in any
        /// column. It reads dataGridView1.CurrentCell rather than the event's row index. It returns
        /// on the last row, which holds the totals from SetTotal. A null cell value is left
        /// untouched, so a row toggles only once its check cell holds a value.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                // Rows.Count includes the totals row, so that row's index is Count - 1.
                int iRow = dataGridView1.Rows.Count;
                int iColumn = cell.ColumnIndex;
                int SelectedRowIndex = cell.RowIndex;
                if (SelectedRowIndex == iRow - 1)
                {
                    return;
                }
                if (dataGridView1[0, cell.RowIndex].Value != null)
                {
                    if (dataGridView1[0, cell.RowIndex].Value.ToString() == "1") // Check box number
                    {
                        dataGridView1[0, cell.RowIndex].Value = 0;// Check box number	
                    }
                    else
                    {
                        dataGridView1[0, cell.RowIndex].Value = 1;// Check box number	
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return ;
            }
        }
        /// <summary>
        /// Sets column 0 to 1 on every row when ticked and to 0 when unticked. The loop stops
        /// before the last row, so the totals row never gets a tick, and an empty grid runs no
        /// iterations.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int iRow = dataGridView1.Rows.Count;
                    for (int i = 0; i < iRow - 1; i++)
                    {

                        dataGridView1[0, i].Value = 1;

                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int iRow = dataGridView1.Rows.Count;
                    for (int i = 0; i < iRow - 1; i++)
                    {

                        dataGridView1[0, i].Value = 0;

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return ;
            }
        }
        /// <summary>
        /// Opens the chosen invoice in frmSalesInvoiceNew for editing, after three gates. Exactly
        /// one row must be chosen. Column 1 of that row must not be LightYellow. A positive amount
        /// in column 21 with post flag "T" or "P" in column 37 needs a Yes from the user.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int Totalselrows = 0;

                // In ticked-row mode Get_Selected_Invoices receives Totalselrows and GvId by ref.
                // Any count other than one sets column 0 to 0 on every row, including the totals
                // row, and returns focus to the grid.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Totalselrows, ref GvId);

                    if (Totalselrows > 1 || Totalselrows == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Focus lands on the column 0 cell of the grid's current row.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // In current-row mode, no current row or the totals row ends the click
                    // silently. Any other row sets intRow and parses the invoice id from column 2
                    // into GvId.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // The test compares the string forms of the two colors, so only a background set
                // to LightYellow itself blocks editing.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You Can Not Edit This Record.");
                    return;
                }

                // Column 21 is the same amount column that SetTotal sums. A null or empty cell
                // counts as 0, so such a row never reaches the question below.
                double dAmount = 0;
                string sPostFlag = dataGridView1[37, intRow].Value.ToString();
                if (dataGridView1[21, intRow].Value != null && dataGridView1[21, intRow].Value.ToString() != "")
                {
                    dAmount = System.Convert.ToDouble(dataGridView1[21, intRow].Value.ToString());
                }
                // Column 12's challan number goes into Editchalanno and on to the edit form; a
                // null or empty cell gives an empty string.
                if (dataGridView1[12, intRow].Value != null && dataGridView1[12, intRow].Value.ToString() != "")
                {
                    Editchalanno = dataGridView1[12, intRow].Value.ToString();
                }
                else
                {
                    Editchalanno = "";
                }

                // Example: amount 1500 with post flag "P" asks first and returns on No. Amount
                // 1500 with any other flag, or amount 0 with "T", opens the form without asking.
                if (dAmount > 0)
                {
                    if (sPostFlag == "T" || sPostFlag == "P")
                    {
                        DialogResult result = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == System.Windows.Forms.DialogResult.No)
                            return;
                    }
                }

                string invno=dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invno);
                // The edit form becomes an MDI child of this form's parent. SaveFlag is set to
                // "Edit" on both forms, and ItemId, InvoiceId and GvId on the new form all get the
                // same invoice id.
                frmSalesInvoiceNew frm = new frmSalesInvoiceNew();
                SaveFlag = "Edit";
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.EditFlag = "F";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                frm.InvoiceId = GvId;
                frm.editdirectChallanNo = Editchalanno;
                frm.GvId = GvId;
                frm.MdiParent = this.MdiParent;
                frm.Show();
            
                // The invoice data is loaded by Fill_ControlsWithData after Show has been called
                // on the form.
                frm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return ;
            }
        }

        /// <summary>
        /// Sums columns 21, 26, 22 and 24 over every row except the last and writes the four sums
        /// as text into the same columns of the last row. Null or empty cells are skipped, so
        /// column 21 values 100 and 250.5 plus one empty cell give 350.5. A non-numeric cell, or a
        /// grid with no rows where the last-row index is -1, throws into the catch and writes no
        /// totals.
        /// </summary>
        public void SetTotal()
        {
            try
            {
                Int32 iRow = dataGridView1.Rows.Count;
                double dtotInAmt = 0;
                double dtotSundryAmount = 0;
                double dtotTaxAmt = 0;
                double dtotBillAmount = 0;
                for (int i = 0; i < iRow - 1; i++)
                {
                    if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        dtotInAmt = dtotInAmt + System.Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                    if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                        dtotSundryAmount = dtotSundryAmount + (double.Parse(dataGridView1[26, i].Value.ToString()));
                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                        dtotTaxAmt = dtotTaxAmt + (double.Parse(dataGridView1[22, i].Value.ToString()));
                    if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        dtotBillAmount = dtotBillAmount + (double.Parse(dataGridView1[24, i].Value.ToString()));

                }
                
                dataGridView1[21, iRow - 1].Value = dtotInAmt.ToString();
                dataGridView1[26, iRow - 1].Value = dtotSundryAmount.ToString();
                dataGridView1[22, iRow - 1].Value = dtotTaxAmt.ToString();
                dataGridView1[24, iRow - 1].Value = dtotBillAmount.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return ;
            }
        }
        /// <summary>
        /// Picks one row the same way as btnEdit_Click, but without the LightYellow and amount
        /// checks, and opens frmSalesInvoiceNew with SaveFlag "View" as an MDI child.
        /// </summary>
        private void btnview_Click(object sender, EventArgs e)
        {
            try
            {
                int Totalselrows = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Totalselrows, ref GvId);

                    if (Totalselrows > 1 || Totalselrows == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                if (dataGridView1[12, intRow].Value != null && dataGridView1[12, intRow].Value.ToString() != "")
                {
                    Editchalanno = dataGridView1[12, intRow].Value.ToString();
                }
                else
                {
                    Editchalanno = "";
                }
                frmSalesInvoiceNew frm = new frmSalesInvoiceNew();
                frm.SaveFlag = "View";
                frm.Flag = "N";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                frm.editdirectChallanNo = Editchalanno;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                // A challan number containing a comma loads the form through
                // Fill_ControlsWithDataForDirectInvoice. Any other value, empty included, loads it
                // through Fill_ControlsWithData. Example: "12,15" takes the first path and "12"
                // the second.
                if (Editchalanno.Contains(","))
                {
                    frm.Fill_ControlsWithDataForDirectInvoice(GvId);
                }
                else
                {
                    frm.Fill_ControlsWithData(GvId);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return ;
            }
        }

        /// <summary>
        /// Uses the same row choice and LightYellow check as btnEdit_Click. Here a positive column
        /// 21 amount with post flag "T" or "P" blocks the delete outright instead of asking. Other
        /// rows need a Yes in the confirmation before DELETE_Function runs.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int Totalselrows = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Totalselrows, ref GvId);

                    if (Totalselrows > 1 || Totalselrows == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You Can Not Delete This Record.");
                    return;
                }

                double dAmount = 0;
                string sPostFlag = dataGridView1[37, intRow].Value.ToString();
                if (dataGridView1[21, intRow].Value != null && dataGridView1[21, intRow].Value.ToString() != "")
                {
                    dAmount = System.Convert.ToDouble(dataGridView1[21, intRow].Value.ToString());
                }
                if (dAmount > 0)
                {
                    if (sPostFlag == "T" || sPostFlag == "P")
                    {
                        LogMessage = "Sorry... This Record Can Not Be Deleted.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }

                // Only Yes reaches DELETE_Function; No just closes the dialog and logs the end of
                // the handler.
                switch (MessageBox.Show("Are You sure want to delete this Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:

                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return ;
            }
        }

        /// <summary>
        /// Deletes invoice GvId through Program.ObjInvoiceDL. It then removes grid row intRow
        /// directly instead of running the filter again, and calls SetTotal so the totals row drops
        /// that row's amounts. Example: totals of 350.5 become 250.5 after removing a row of 100.
        /// If the delete call throws, the message, row removal and total update are all skipped.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice_ForSoltemex(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // RemoveAt works by index, so intRow has to point at the deleted invoice's row;
                // whatever row sits at that index is the one dropped.
                dataGridView1.Rows.RemoveAt(intRow);
                SetTotal();
                amPeriod.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return ;
            }
        }

        /// <summary>
        /// Runs the filter directly, without the FilterFlag check that the combo handlers apply.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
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
                return ;
            }
        }
        /// <summary>
        /// Rebuilds the user combo. It puts the "User" item with value 0 first, then one item per
        /// entry in Program.lstUser holding its name and id, and selects "User".
        /// Fill_InviceGridView reads that exact text as no user filter.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return ;
            }
        }

        /// <summary>
        /// Reruns the filter on every change of the city text with no FilterFlag check, so each
        /// keystroke queries again.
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
                return ;
            }
        }
        /// <summary>
        /// Loads the accounts of group Program.oGlobal.GrpSales into cmbSales after a "---All---"
        /// item with value 0, and selects that first item. Fill_InviceGridView tests for that exact
        /// text.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                string strAcc = Program.oGlobal.SalesAcc.ToString();
                Int64 AccNo = System.Convert.ToInt64(strAcc.ToString());
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                cmbSales.Items.Clear();
                cmbSales.Items.Add(new AmisysItem("---All---", 0));
                if (lstAccount.Count > 0)
                {
                    // The loop covers every account in the list.
                    for (int i = 0; i < lstAccount.Count; i++)
                    {
                        cmbSales.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId));
                    }
                }
                cmbSales.Text = cmbSales.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return ;
            }
        }
        /// <summary>
        /// Reruns the filter only while FilterFlag is "T". With any other value a new sales account
        /// choice takes effect only on the next filter run.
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
                return ;
            }
        }
        /// <summary>
        /// Lets through digits and backspace (character 8), plus a dash only while the text has
        /// none yet, so typing leaves at most one range separator. Example: with "12-" in the box a
        /// second "-" is swallowed, while with "12" it is accepted. Only keystrokes pass through
        /// this handler.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvNo.Text.ToString().Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true; ;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)'-' && e.KeyChar != 8)
                    {
                        e.Handled = true; ;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return ;
            }
        }

        /// <summary>
        /// Clears the print choice combo, fills it with eleven fixed report names and selects the
        /// first, "Invoice". Clearing first means repeated calls do not duplicate items.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("Transport Slip");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return ;
            }
        }

        /// <summary>
        /// Same FilterFlag gate as the sales combo, applied to the quantity choice that decides Due
        /// Bills filtering.
        /// </summary>
        private void cmbQty_SelectedIndexChanged(object sender, EventArgs e)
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
                return ;
            }
        }

        /// <summary>
        /// Same FilterFlag gate, applied to the cash or credit choice.
        /// </summary>
        private void cmbcash_SelectedIndexChanged(object sender, EventArgs e)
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
                return ;
            }
        }

        /// <summary>
        /// Same FilterFlag gate, applied to a change of customer selection.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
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
                return ;
            }
        }
        /// <summary>
        /// Any key in the transport box opens frmList as a modal picker over keyword list 12. Each
        /// keyword from Program.ObjKeywordDL.FillList(12) becomes one item, with its text and group
        /// number. A letter key A to Z (key values 65 to 90) is passed as the picker's starting
        /// text, and Enter sets EnterKeyPressed.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str = txtTransport.Text.ToString();
                AmisysItem amisysItem;
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstHead = new List<Keyword>();
                lstHead = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstItems = new List<AmisysItem>();
                for (int i = 0; i < lstHead.Count; i++)
                {
                    lstItems.Add(new AmisysItem(lstHead[i].KeyValue__Z_KeyValue, lstHead[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = lstItems;
                // The picker is placed relative to the gbWork group box and sized 300 by 350.
                frm.X_Axis = gbWork.Location.X + 250;
                frm.Y_Axis = gbWork.Location.Y - 10; ;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                // The picked text replaces the box text, which fires txtTransport_TextChanged and
                // reruns the filter; the Tab then moves focus on. If SelItem comes back null,
                // reading its Text throws into the catch.
                amisysItem = frm.SelItem;
                txtTransport.Text = amisysItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return ;
            }

        }

        /// <summary>
        /// Reruns the filter on every text change with no FilterFlag check, including the change
        /// made by the transport picker.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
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
                return ;
            }
        }
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

    }
}
