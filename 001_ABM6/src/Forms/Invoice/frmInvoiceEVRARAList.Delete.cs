/*
 * Drives the invoice list grid: colouring, totals, single-invoice deletion, row selection and the
 * filter and lookup handlers. Set_Color_CalculateTotal walks every grid row except the last, which
 * serves as the totals row. For each row it fills due days, sets a Flag of C, P or F, and applies
 * row and cell colours, then writes column sums from dt into that last row. btnDelete_Click uses
 * those Flag values and colours to decide whether an invoice may be removed, asks the data layer,
 * confirms with the user, and then calls DELETE_Function to delete, re-sort, rebind and recolour.
 * The form fields dt, GvId, intRow and LogMessage are shared across these methods, and column 0
 * holds the check value that the click, select-all and Get_Selected_* methods read and write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM_6.MDI;
using Weldano;
using ABM6_Item;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceEVRARAList : Form
    {
        /// <summary>
        /// The loop stops one row short of the end because the last grid row receives the footer
        /// totals computed below. Due days are counted from IM_Date to now. With chkWithPymtDays
        /// checked, only days beyond IM_PymtDays count and the value never goes below 0: a
        /// 40-day-old invoice with 30 payment days shows 10, and a 20-day-old one shows 0.
        /// Unchecked, the same invoice shows 40.
        /// </summary>
        public void Set_Color_CalculateTotal()   // This function make backcolor of gridview acc to paid/unpaid
        {
            // Any exception, such as a non-numeric amount or a missing column, ends the remaining
            // rows, the totals and the repositioning without any message.
            try
            {
                for (int i = 0; i < (dataGridView1.Rows.Count - 1); i++)
                {
                    if ((dataGridView1.Rows.Count - 1) == i)
                        break;
                    // DueDays is written only for rows with a nonzero pending amount, so fully
                    // paid rows keep whatever DueDays value was bound from the data.
                    if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                    {
                        System.TimeSpan t1;
                        t1 = System.DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        int a = 0;
                        if (chkWithPymtDays.Checked)
                        {
                            if (t1.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                            {
                                a = t1.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                            }
                        }
                        else
                            a = t1.Days;
                        dataGridView1["DueDays", i].Value = a.ToString();
                    }
                    //Set Backcolor Of Grid row for Paid or Not Paid
                    if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) == 0)
                    {
                        // The first matching case wins, in this order: zero pending or a Cash
                        // invoice gives C in light green, a positive net amount or a positive GR
                        // amount gives P in light blue, and anything else gives F in light pink.
                        // btnDelete_Click and Get_Selected_PaidInvoices read the Flag set here.
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1["Flag", i].Value = "C";
                    }
                    else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1["Flag", i].Value = "C";
                    }
                    else if (Convert.ToDouble(dataGridView1["IM_NetAmt", i].Value.ToString()) > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        dataGridView1["Flag", i].Value = "P";
                    }
                    else if (Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value.ToString()) > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        dataGridView1["Flag", i].Value = "P";
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        dataGridView1["Flag", i].Value = "F";
                    }
                    // RM clear "T" is tested after the chain above, so it overrides whatever
                    // colour and flag that chain chose and always ends as C in light sea green.
                    if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                        dataGridView1["Flag", i].Value = "C";
                    }
                    // A positive GR amount marks the two leading columns and the identity columns
                    // dark blue with white text. These are cell-level styles, so they show over
                    // the row colour set above.
                    if (Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value.ToString()) > 0)
                    {
                        dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue; dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells["IM_Date"].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells["IM_LrNo"].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells["IM_LrDate"].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells["CustName"].Style.BackColor = Color.DarkBlue;
                        // White Color
                        dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White; dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells["IM_Id"].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells["IM_Date"].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells["IM_LrNo"].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells["IM_LrDate"].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells["CustName"].Style.ForeColor = Color.White;
                    }
                    // The YellowGreen AgentName colour is also a marker, because
                    // Get_Selected_PaidInvoices compares against exactly this colour.
                    // Convert.ToInt64 on a non-numeric IM_CommId throws and ends processing
                    // through the silent catch.
                    if (Convert.ToInt64(dataGridView1["IM_CommId", i].Value.ToString()) > 0)
                    {
                        dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                    }
                    // This runs after the dark-blue block, so on a prior-year row it replaces the
                    // dark back colour of these four cells while their white text stays.
                    // btnDelete_Click refuses deletion when column 1 has this LightYellow back
                    // colour, so the colour itself carries the prior-year rule.
                    if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                    {
                        dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.LightYellow; dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.LightYellow;
                        dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.LightYellow;
                        dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.BackColor = Color.LightYellow;
                    }

                }

                //Set Total In Footer
                //Total No of Bill Amt
                if (dt.Compute("Sum(IM_BillAmt)", "") != null)
                {
                    // Compute returns DBNull when the table has no rows or only null values, and
                    // DBNull's ToString is empty, so this check skips writing a blank total. The
                    // same sum is computed up to three times per column. The result goes into the
                    // last grid row, which the loop above left untouched.
                    if ((dt.Compute("Sum(IM_BillAmt)", "")).ToString() != "")
                    {
                        dataGridView1["IM_BillAmt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_BillAmt)", "");
                    }
                }

                //Total No of Charg1Amt Amt
                if (dt.Compute("Sum(IM_Chrg1Amt)", "") != null)
                {
                    // Same pattern as the bill total: an empty result from Compute leaves the
                    // footer cell unchanged.
                    if ((dt.Compute("Sum(IM_Chrg1Amt)", "")).ToString() != "")
                    {
                        dataGridView1["IM_Chrg1Amt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_Chrg1Amt)", "");
                    }
                }

                //Total No of Charg2Amt Amt
                if (dt.Compute("Sum(IM_Chrg2Amt)", "") != null)
                {
                    if ((dt.Compute("Sum(IM_Chrg2Amt)", "")).ToString() != "")
                    {
                        dataGridView1["IM_Chrg2Amt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_Chrg2Amt)", "");
                    }
                }

                //Total No of Charg3Amt Amt
                if (dt.Compute("Sum(IM_Chrg3Amt)", "") != null)
                {
                    if ((dt.Compute("Sum(IM_Chrg3Amt)", "")).ToString() != "")
                    {
                        dataGridView1["IM_Chrg3Amt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_Chrg3Amt)", "");
                    }
                }
                //Total No of Charg4Amt Amt
                if (dt.Compute("Sum(IM_Chrg4Amt)", "") != null)
                {
                    if ((dt.Compute("Sum(IM_Chrg4Amt)", "")).ToString() != "")
                    {
                        // Sums are taken over the whole of dt, not only the visible grid rows.
                        dataGridView1["IM_Chrg4Amt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_Chrg4Amt)", "");
                    }
                }
                //Total No of Net Amt
                if (dt.Compute("Sum(IM_NetAmt)", "") != null)
                {
                    if ((dt.Compute("Sum(IM_NetAmt)", "")).ToString() != "")
                    {
                        dataGridView1["IM_NetAmt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_NetAmt)", "");
                    }
                }
                //Total No of Pending Bill Amt
                if (dt.Compute("Sum(PendingAmt)", "") != null)
                {
                    if ((dt.Compute("Sum(PendingAmt)", "")).ToString() != "")
                    {
                        // The pending total uses the same PendingAmt column that drove the Flag
                        // and colour choices above.
                        dataGridView1["PendingAmt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(PendingAmt)", "");
                    }
                }
                //Total No of GR Amt
                if (dt.Compute("Sum(IM_GrAmt)", "") != null)
                {
                    if ((dt.Compute("Sum(IM_GrAmt)", "")).ToString() != "")
                    {
                        dataGridView1["IM_GrAmt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_GrAmt)", "");
                    }
                }
                dataGridView1.Focus();
                // These footer colours go into the totals row's DefaultCellStyle, so cell-level
                // colours set earlier on that row would still show over them.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                //If User Came From Search Then Current Cell Move To Searched Record Row
                if (intRow >= 0)
                {
                    // With a saved GvId, the row is found again by IM_Id in dt and the current
                    // cell moves there. This assumes grid row order matches dt row order. If the
                    // id is no longer in dt, Dr1[0] throws and the silent catch skips the move.
                    if (GvId > 0)    //Current Cell Will Be On Edited Row     
                    {
                        DataRow[] Dr1 = dt.Select("IM_Id = " + GvId);
                        intRow = dt.Rows.IndexOf(Dr1[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else           //Current Cell Will go on Init Position
                    {
                        // Without an id, the cursor returns to the saved row index. intRow is then
                        // reset to -1 so later recolouring calls do not jump again.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];       //to move on serched row  record after editing and saving record.  
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The record is deleted through the data layer before dt is touched, so if DeleteInvoice
        /// throws, dt and the grid stay as they were and only the error message appears. GvId must
        /// hold an IM_Id that is present in dt.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The id is quoted in the filter and DataTable.Select converts it for the
                // comparison. If no row matches, Dr1[0] throws and the catch below reports it,
                // after the database delete has already happened.
                DataRow[] Dr1 = dt.Select("IM_Id='" + GvId + "'");
                int Selindex = dt.Rows.IndexOf(Dr1[0]);
                dt.Rows.RemoveAt(Selindex);
                // Sorting through a DataView and calling ToTable produces a new table ordered by
                // date and then invoice number. dt now refers to that table, which is why the grid
                // is rebound to it on the next lines.
                DataView dataView = new DataView(dt);
                dataView.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dataView.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recolouring so that Set_Color_CalculateTotal takes the
                // saved-index branch instead of searching dt for the id that was just removed.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The checks run in order and any one can stop the delete: single selection, prior-year
        /// colour, paid or partly paid credit invoice, then two data-layer validations. Only after
        /// all of them pass is the user asked to confirm.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // When CurrentRowFlag is "T", the invoice is chosen by the check column. SelRecs
                // and GvId are filled by reference, and exactly one checked row is required.
                // Otherwise every check is cleared and the method returns.
                int SelRecs = 0; // Sel and Show Record In Grid
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelRecs, ref GvId);
                    if (SelRecs > 1 || SelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // CurrentRow must be non-null here. If it is null, the exception lands in
                        // the catch below and is shown as an error.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index]; //set focus in the valid quntity field on current row
                        return;
                    }
                }
                else
                {
                    // In current-row mode, nothing happens when no row is current or the current
                    // row is the totals row. Otherwise intRow and GvId come from the current row.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // The prior-year marker set in Set_Color_CalculateTotal is detected by comparing
                // colour names as strings on column 1.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A row with a positive bill amount and Flag C or P is refused unless it is a Cash
                // invoice. For example, a credit invoice with bill 1000 and pending 0 is flagged C
                // and refused, while the same invoice marked Cash continues to the next checks.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if (((dataGridView1["Flag", intRow].Value.ToString() == "C") || (dataGridView1["Flag", intRow].Value.ToString() == "P")) && (dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash"))
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }
                // A true result from either validation blocks the delete. The first call takes the
                // id as a string and the second takes it as a long.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted or Edited";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // Only Yes calls DELETE_Function. No is logged, and any other dialog result does
                // nothing.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared on both the Yes and No paths so a stale id is not reused by
                // later actions.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// All rows are scanned, including the totals row. A row counts when Convert.ToBoolean of
        /// its column-0 value is true: 1 is true, while 0 and null are false. Hidden rows are
        /// skipped. Checked visible rows with IDs 5, 9 and 12 return "5,9,12" with intSelRecs 3.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)   //For All Selected Records in Grid
        {
            try
            {
                int TotalRows = dataGridView1.Rows.Count;
                string s = "";
                intSelRecs = 0;
                for (int i = 0; i < TotalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long vId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            vId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            s = s + vId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Removes the trailing comma. This runs only when at least one id was
                    // appended, so an empty string is never cut.
                    s = s.Substring(0, s.Length - 1);
                }
                else
                {
                    s = "";
                }
                return s;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure null is returned, and intSelRecs may hold a partial count, so callers
                // need to handle both.
                return null;
            }
        }
        /// <summary>
        /// Builds the same comma list as Get_Selected_Invoices. It also sets Result to true when
        /// any selected visible row is not Flag C or has the YellowGreen agent highlight. Result is
        /// never set back to false here, so the caller must start it as false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)   //For All Selected Records in Grid
        {
            try
            {
                int TotalRows = dataGridView1.Rows.Count;
                string s = "";
                intSelRecs = 0;
                for (int i = 0; i < TotalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long vId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if ((dataGridView1["Flag", i].Value.ToString() != "C") || (dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen))
                            {
                                Result = true;
                            }
                            vId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            s = s + vId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    s = s.Substring(0, s.Length - 1);
                }
                else
                {
                    s = "";
                }
                return s;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Clicking any cell of a data row toggles the check value in column 0 of the current row.
        /// A value whose text is "1" becomes 0, and any other value, including null, becomes 1.
        /// Header clicks and the totals row are ignored.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                    return;
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    return;
                if (dataGridView1[0, dataGridView1.CurrentRow.Index].Value != null)
                {
                    if (dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString() == "1")
                    {
                        dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 1;
                    }
                }
                else
                {
                    dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 1;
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
        /// Filtering rebuilds the grid from the current filter controls.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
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

        /// <summary>
        /// The first item is a "User" placeholder with id 0, and the combo text is set to it, so no
        /// specific user is chosen until the user picks one.
        /// </summary>
        public void Fill_ComboUser()  //Fill Users In Combo
        {
            try
            {
                //Combo For User
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), (long)Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the filter type clears the list's previous selection, so an id picked for one
        /// type is not applied to another.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// The list is placed at a fixed offset from gbWork's position. GrpNo follows the filter
        /// type Customer, Agent or Haste. For any other text, GrpNo keeps its previous value.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                //List For Filter
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an entry in the filter list refills the grid immediately.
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

        /// <summary>
        /// While chkshowLastyer is checked, every period change is forced back to MONTHWISE.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked)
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
        /// Both branches stop before the last row, so the totals row never gets a check value. The
        /// else-if covers exactly the unchecked case.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount; int i;
                if (chkSelectAll.Checked)
                {
                    RowCount = dataGridView1.Rows.Count;
                    for (i = 0; i < (RowCount - 1); i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!(chkSelectAll.Checked))
                {
                    RowCount = dataGridView1.Rows.Count;
                    for (i = 0; i < (RowCount - 1); i++)
                    {
                        dataGridView1[0, i].Value = 0;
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
        /// intRow is taken from the current row so that the refresh can return to it. On the totals
        /// row GvId is not set from the grid and keeps its existing value, which is passed to the
        /// dialog as ItemId.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow DGR = new DataGridViewRow();  //to set currentrow index for locate
                DGR = dataGridView1.CurrentRow;
                intRow = DGR.Index;
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString()); //set global Id to Selected Id for find row 
                }
                frmUpdateLRNo frmU = new frmUpdateLRNo();
                frmU.SaveFlag = "Edit";
                frmU.Flag = "N";
                frmU.ItemId = Convert.ToInt64(GvId);
                frmU.ShowDialog();

                // The grid is refreshed after the modal dialog closes, and GvId is then cleared.
                Update_FillGV();          // Method use to refresh gridview after edit or new entry in user control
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
                // Enter (character 13) moves focus to the next control instead of confirming the
                // list.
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
        /// Every key press opens the transport picker. Letter keys A to Z (key values 65 to 90) are
        /// passed as the initial search text, and Return is passed on through EnterKeyPressed. The
        /// picker is filled from keyword group 12. The chosen item's text goes into the box, and
        /// focus then moves on with Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string description = txtTransport.Text.ToString();
                AmisysItem selItem;
                frmList ofrmlist = new frmList();
                ofrmlist.strKeyCode = "Transport";
                ofrmlist.Text = "Transport";
                ofrmlist.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90) ofrmlist.InputText = e.KeyCode.ToString(); 
                List<ABM6_Item.Keyword> KeyVal = new List<ABM6_Item.Keyword>();
                KeyVal = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> li = new List<AmisysItem>();
                for (int i = 0; i < KeyVal.Count; i++)
                {
                    li.Add(new AmisysItem(KeyVal[i].KeyValue__Z_KeyValue, (long)KeyVal[i].GrpNo__Z_GrpNo));
                }
                ofrmlist.Myitems = li;
                ofrmlist.X_Axis = gbWork.Location.X + 225;
                ofrmlist.Y_Axis = gbWork.Location.Y - 5;
                ofrmlist.W_Width = 300;
                ofrmlist.H_Height = 350;
                if (e.KeyCode == Keys.Return) ofrmlist.EnterKeyPressed = true; else ofrmlist.EnterKeyPressed = false;
                ofrmlist.ShowDialog();
                selItem = ofrmlist.SelItem;
                txtTransport.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Enter on the form reloads the grid with the current filters.
        /// </summary>
        private void frmInvoiceEVRARAList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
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
    }
}
