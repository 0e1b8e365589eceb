/*
 * Lists invoices in a grid, colours each row by its payment state and writes column totals into
 * the grid's last row. Every loop and handler here treats that last row as a totals row and skips
 * it. FillGV and DELETE_Function both rebind the shared DataTable dt and then call
 * Set_Color_CalculateTotal. That method writes the Flag column and the cell colours, which edit,
 * delete and paid-invoice selection later read back. The edit and delete handlers resolve one
 * invoice into the shared GvId and intRow, run a chain of checks, and only then open the edit form
 * or ask for delete confirmation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using Weldano;
using System.Data;
using System.Drawing;
using System.Reflection;
using ABM_6.Forms.Invoice;
using ABM6_Invoice.Defination;
using ABM_6.Reports.Master;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Invoice;
using ABM_6.Forms.Order;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOList : Form
    {
        /// <summary>
        /// Finds the single invoice to edit and stores its id in GvId. When
        /// Program.oGlobal.CurrentRowFlag is "T", the id comes from the ticked check boxes in
        /// column 0. Otherwise it comes from the current row, which also sets intRow. The checks
        /// that follow then read cells of row intRow.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int RecSelected = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref RecSelected, ref GvId);
                    // Exactly one ticked row is accepted. With zero or several ticks, every row's
                    // tick is cleared, so the user must select again from scratch.
                    if (RecSelected > 1 || RecSelected == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int Count = 0; Count < dataGridView1.Rows.Count; Count++)
                        {
                            dataGridView1[0, Count].Value = 0;
                        }
                        dataGridView1.Focus();
                        // After the ticks are cleared, focus returns to the check column of the
                        // row that was current.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }

                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last row holds the totals written by Set_Color_CalculateTotal, so a
                    // current last row ends the handler with no message.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else { return; }

                }

                // Set_Color_CalculateTotal paints cells 0 to 3 LightYellow on rows whose IM_Year
                // differs from Program.CurrentYear. Comparing cell 1's colour text is how those
                // rows are refused here, so changing that colour in the colouring method changes
                // this rule too.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A positive AgentCommId blocks editing. The conversion parses the cell's text, so
                // an empty cell throws and is reported by the catch below.
                Int64 AgentId = Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString());

                if (AgentId > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                bool Result = false;
                // A true result is reported as an amount already received against the bill. The
                // user can still continue by answering Yes.
                Result = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Result)
                {
                    DialogResult Dialog = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Dialog == DialogResult.No) { return; }
                }
                // A true result from this check ends the edit with no way to continue. The same
                // message is also written to the normal log.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Result)
                {

                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);
                // The edit form gets SaveFlag "Edit", Flag "N" and the id, is attached to this
                // form's MDI parent and shown. Only after that is it filled from GvId.
                frmGInvoiceBELLEVIONew frmInvoice = new frmGInvoiceBELLEVIONew();
                frmInvoice.SaveFlag = "Edit";
                frmInvoice.Flag = "N";
                frmInvoice.GvId = Convert.ToInt64(GvId.ToString());
                frmInvoice.MdiParent = this.MdiParent;
                frmInvoice.Show();
                frmInvoice.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Er)
            {
                // Each handler in this form reports errors the same way: a message box plus the
                // exception log, with the method name taken from reflection.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Replaces the shared dt with a new table filled by ReadAll_InvoiceList_GST for the given
        /// filter, then binds it and recolours. Later Compute and Select calls therefore work on
        /// this latest result.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();

                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                // Binding has to come before Set_Color_CalculateTotal, because that method reads
                // and writes grid cells by column name.
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();

            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Walks every row except the last. For each row it chooses a background colour and a Flag
        /// letter from the payment columns, then layers further marks on top. It then writes column
        /// sums from dt into the last row and restores the current cell. Later steps override
        /// earlier ones: a row with IM_RMClear "T" becomes LightSeaGreen with Flag "C" even if its
        /// pending amount first made it pink.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops one row short because the last row is reserved for the totals.
                for (int RCount = 0; RCount < dataGridView1.Rows.Count - 1; RCount++)
                {
                    if (dataGridView1.Rows.Count - 1 != RCount)
                    {
                        if (ToNumber(dataGridView1["PendingAmt", RCount].Value) == 0)
                        {

                        }

                        // The cases are tested in order. A pending amount at or below zero gives
                        // green and "C". Otherwise a Cash invoice gives green and "C". Otherwise a
                        // positive received amount gives blue and "P", and anything else gives
                        // pink and "F". Example: PendingAmt 500, IM_CashCredit "Credit" and
                        // RcvdAmount 200 give LightBlue and "P". With RcvdAmount 0 the same row
                        // gives LightPink and "F".
                        if (ToNumber(dataGridView1["PendingAmt", RCount].Value) <= 0) // Invoice CLear Full Payment Recd
                        {
                            dataGridView1.Rows[RCount].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", RCount].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", RCount].Value.ToString() == "Cash") // Cash Invoice
                        {
                            dataGridView1.Rows[RCount].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", RCount].Value = "C";
                        }
                        else if (dataGridView1["RcvdAmount", RCount].Value != null && dataGridView1["RcvdAmount", RCount].Value.ToString() != "")
                        {
                            // RcvdAmount is converted from its raw text here rather than through
                            // ToNumber. The enclosing check has already ruled out null and empty
                            // text.
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", RCount].Value.ToString()) > 0 && ToNumber(dataGridView1["PendingAmt", RCount].Value) != 0)
                            {
                                dataGridView1.Rows[RCount].DefaultCellStyle.BackColor = Color.LightBlue; // Invoice little payment recd 
                                dataGridView1["Flag", RCount].Value = "P";
                            }
                            else
                            {
                                dataGridView1.Rows[RCount].DefaultCellStyle.BackColor = Color.LightPink;
                                dataGridView1["Flag", RCount].Value = "F";
                            }

                        }
                        else
                        {
                            dataGridView1.Rows[RCount].DefaultCellStyle.BackColor = Color.LightPink; // Payment Pending Invoices
                            dataGridView1["Flag", RCount].Value = "F";
                        }

                        // The Columns.Contains guard lets result sets without IM_RMClear pass
                        // through unchanged. When the column exists and holds "T", it overrides
                        // both the colour and the Flag.
                        if (dataGridView1.Columns.Contains("IM_RMClear") && dataGridView1["IM_RMClear", RCount].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[RCount].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", RCount].Value = "C";
                        }
                        // A positive SRAmt paints the first eight cells dark blue with white text.
                        // Cell styles take precedence over the row's DefaultCellStyle, so the
                        // payment colour stays visible only in the remaining cells.
                        if (ToNumber(dataGridView1["SRAmt", RCount].Value) > 0) // SR Applied
                        {
                            dataGridView1.Rows[RCount].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RCount].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RCount].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RCount].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RCount].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RCount].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RCount].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RCount].Cells[7].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[RCount].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RCount].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RCount].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RCount].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RCount].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RCount].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RCount].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RCount].Cells[7].Style.ForeColor = Color.White;
                        }

                        // Only the AgentName cell gets the YellowGreen mark.
                        // Get_Selected_PaidInvoices later reads this colour back.
                        if (ToNumber(dataGridView1["AgentCommId", RCount].Value) > 0)
                        {
                            dataGridView1["AgentName", RCount].Style.BackColor = Color.YellowGreen;
                        }
                        // Prior-year rows get LightYellow in cells 0 to 3. btnEdit_Click and
                        // btnDelete_Click test cell 1 for exactly this colour to refuse the row.
                        if (dataGridView1["IM_Year", RCount].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, RCount].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, RCount].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, RCount].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, RCount].Style.BackColor = Color.LightYellow;
                        }
                    }
                }
                // Each total is DataTable.Compute over every row of dt with no filter, and the sum
                // skips null values. If no row has a value, Compute returns DBNull, whose text is
                // empty, so that total cell is left as it was. Example: IM_BillAmt values 100, 250
                // and null total 350.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }

                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }
                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                {
                    dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }
                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                }
                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                }
                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                }
                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
                {
                    dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                }
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
                {
                    dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                }
                // The totals row gets the program-wide colours only after all sums are written
                // into it.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Restores the current cell. With a GvId, the row holding that IM_Id is looked up
                // in dt and its index is used as the grid row. With no GvId, the row at intRow is
                // used and intRow is reset to -1. Both cases rely on the grid rows following dt's
                // row order.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        
                        DataRow[] dr = dt.Select("IM_Id = " + GvId.ToString());
                        if (dr.Length > 0)
                        {
                            intRow = dt.Rows.IndexOf(dr[0]);
                            dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        }
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }

                }

            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // An empty or null cell value is read as 0.
        private static double ToNumber(object value)
        {
            string text = value == null ? "" : value.ToString().Trim();
            return text == "" ? 0 : Convert.ToDouble(text);
        }
        /// <summary>
        /// Deletes invoice GvId through the data layer, then removes the same row from dt instead
        /// of reloading the list. It re-sorts dt by IM_date and IM_InvoiceNo, rebinds the grid and
        /// reruns colouring, so the totals row reflects the removal.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // If no row matches, dr[0] throws and the catch reports it. By that point the
                // data-layer delete has already run.
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                // This local intRow hides the field of the same name, so the field keeps the row
                // index that Set_Color_CalculateTotal uses to restore the current cell.
                int intRow = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(intRow);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                // ToTable builds a new table in sorted order, which then replaces dt. Later
                // Compute and Select calls and the grid's row indexes all see the same order.
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recolouring, so Set_Color_CalculateTotal selects the row
                // at intRow instead of searching for the deleted id.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resolves the target row the same way btnEdit_Click does. It then applies stricter checks
        /// before asking for confirmation, and each refusal is also written to the log.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int RecSelected = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref RecSelected, ref GvId);
                    if (RecSelected > 1 || RecSelected == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int Count = 0; Count < dataGridView1.Rows.Count; Count++)
                        {
                            dataGridView1[0, Count].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }

                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else { return; }

                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                Int64 AgentId = Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString());

                if (AgentId > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // When the bill amount is positive, rows the colouring flagged "C" or "P" are
                // refused unless they are Cash invoices. Example: a credit invoice with RcvdAmount
                // 200 and PendingAmt 300 is "P" and cannot be deleted. A cash invoice flagged "C"
                // goes on to the next checks.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }
                bool Result = false;
                // This check takes the id as text, unlike the IsGST check below. A true result
                // from either check refuses the delete.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Result)
                {

                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // Only Yes runs DELETE_Function. No just logs the choice and leaves dt and the
                // grid untouched.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {

                    case DialogResult.Yes:
                        DELETE_Function();
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared after either answer, so the next action does not reuse this id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int RCount = dataGridView1.Rows.Count;

                // After printing, the select-all box is unchecked and every row's tick is cleared,
                // including the tick on the totals row.
                chkSelectAll.Checked = false;
                for (int Count = 0; Count < RCount; Count++)
                {
                    dataGridView1[0, Count].Value = 0;
                }
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the ids of ticked rows and calls Delete_rpt_invoice(0). It then has the data
        /// layer write print data for each invoice and finally prints, or previews, the report
        /// chosen by PrintFlag. The recognised flags are "Invoice", "Challan", "Challan1",
        /// "Transport", "InvoiceList" and "Packing Slip". Any other flag uses Reportname as it
        /// stands after the copy-type step.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int RCount = dataGridView1.Rows.Count;
                string Option = "";
                string Reportname = "";

                List<long> lstGInvoice = new System.Collections.Generic.List<long>();
                DataGridViewRow SelectedRow = new DataGridViewRow();
                // intRow is taken from the current row. With no current row, reading its Index
                // throws into the catch.
                SelectedRow = this.dataGridView1.CurrentRow;
                intRow = SelectedRow.Index;
                for (int Count = 0; Count < RCount; Count++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, Count].Value) == true)
                    {
                        // A single ticked row whose column 5 is null or holds the text "reference"
                        // stops the whole print, even if the other ticked rows are acceptable.
                        if (dataGridView1[5, Count].Value != null && dataGridView1[5, Count].Value.ToString() != "reference")
                        {

                            lstGInvoice.Add(long.Parse(dataGridView1["IM_Id", Count].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (lstGInvoice.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int Records;
                Records = lstGInvoice.Count;
                int intrecid;
                intrecid = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                char Inv;
                // The InvTypeOption key in the company INI file decides the source of the copy
                // type and report. With "T" they come from a dialog, through
                // Program.oGlobal.InvoiceType and ReportName, and both empty means the dialog was
                // cancelled. With any other value they come from cmbInvoiceType.
                Option = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (Option.ToString() == "T")
                    {
                        frmInvoiceType Invoicetype = new frmInvoiceType();
                        Invoicetype.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        Reportname = Program.oGlobal.ReportName;
                        if (Originaldup == "" && Reportname == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        // The report file name is the selected item's Text2 with ".rpt" appended.
                        Reportname = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Prints other than "Invoice" always use the "Original" copy type.
                    Originaldup = "Original";
                }

                for (int Count = 0; Count < Records; Count++)
                {
                    Int64 GId = Convert.ToInt64(lstGInvoice[Count].ToString());
                    ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(GId);
                    // For Challan and Packing Slip prints without chkwithRate, IM_Remarks3 is set
                    // to "False" on the object just read, before that object is passed to the
                    // print call.
                    if ((PrintFlag == "Challan" || PrintFlag == "Packing Slip") && !chkwithRate.Checked)
                    {
                        ObjInvoice.Remarks3__IM_Remarks3 = "False";
                    }
                    if (ChkWithAddress.Checked)
                    {
                        Inv = 'Y';

                    }
                    else
                    {
                        Inv = 'N';

                    }
                    // "InvoiceList" goes through Print_InvoiceList and every other flag goes
                    // through Print. The ids they return are not used.
                    if (PrintFlag == "InvoiceList")
                    {
                        int Rid = Program.ObjInvoiceDL.Print_InvoiceList(ObjInvoice, Originaldup, Inv, PrintFlag);
                    }
                    else
                    {
                        int Rid = Program.ObjInvoiceDL.Print(ObjInvoice, Originaldup, Inv, PrintFlag);
                    }
                }
                if (Records == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Records != 0)
                {
                    rptViewerCustomer rpt = new rptViewerCustomer();
                    // Each fixed flag sets both rpt.ReportName and Reportname. "Packing Slip"
                    // reuses the Challan report file.
                    if (PrintFlag == "Challan")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        Reportname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Challan1")
                    {
                        rpt.ReportName = "ChallanNew1.rpt";
                        Reportname = "ChallanNew1.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rpt.ReportName = "Transport.rpt";
                        Reportname = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        rpt.ReportName = "InvoiceList.rpt";
                        Reportname = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        Reportname = "ChallanNew.rpt";
                    }
                    else
                    {
                        rpt.ReportName = Reportname.ToString();
                    }
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared, but only the first of the ten array
                    // slots is filled, with Program.oGlobal.MacId.
                    rpt.ParameterFieldCount = 3;


                    string[] ParameterFields;
                    ParameterFields = new string[10];
                    ParameterFields[0] = Program.oGlobal.MacId.ToString();
                    // Without preview, the static MyDirect_PrintToPrinter sends Reportname
                    // straight to the printer. With preview, the viewer gets the same id in
                    // item[0] and is shown without blocking this form.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(Reportname, Program.oGlobal.RptPath, 3, ParameterFields);
                    }


                    else if (chkPrintPreview.Checked == true)
                    {
                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();
                    }
                }


            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the IM_Id values of ticked, visible rows as a comma-separated string and puts
        /// their count in intSelRecs. Ticked rows that are hidden are skipped. Example: visible
        /// ticked ids 12 and 40 give "12,40" and a count of 2. No selection gives "" and 0, and an
        /// error gives null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int RCount = dataGridView1.Rows.Count;
                string GvIdCollection = "";
                intSelRecs = 0;
                for (int Count = 0; Count < RCount; Count++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, Count].Value) == true)
                    {
                        Int64 id = 0;
                        if (dataGridView1.Rows[Count].Visible == true)
                        {
                            id = long.Parse(dataGridView1["IM_Id", Count].Value.ToString());
                            GvIdCollection = GvIdCollection + id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Removes the trailing comma the loop leaves after the last id.
                    GvIdCollection = GvIdCollection.Substring(0, GvIdCollection.Length - 1);
                }
                else
                {
                    GvIdCollection = "";
                }
                return GvIdCollection;
            }
            catch (Exception Er)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Builds the same id list and count as Get_Selected_Invoices. It also sets Result to true
        /// if any selected row is not flagged "C" or carries the YellowGreen agent mark. Result is
        /// never set back to false here, so callers must pass it in as false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int RCount = dataGridView1.Rows.Count;
                string GvIdCollection = "";
                intSelRecs = 0;
                for (int Count = 0; Count < RCount; Count++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, Count].Value) == true)
                    {
                        Int64 id = 0;
                        if (dataGridView1.Rows[Count].Visible == true)
                        {
                            // Depends on the Flag values and the AgentName colour written by
                            // Set_Color_CalculateTotal, so the result is only meaningful after the
                            // grid has been coloured.
                            if (dataGridView1["Flag", Count].Value.ToString() != "C" || dataGridView1["AgentName", Count].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            id = long.Parse(dataGridView1["IM_Id", Count].Value.ToString());
                            GvIdCollection = GvIdCollection + id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    GvIdCollection = GvIdCollection.Substring(0, GvIdCollection.Length - 1);
                }
                else
                {
                    GvIdCollection = "";
                }
                return GvIdCollection;
            }
            catch (Exception Er)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints the Transport report for the ticked rows, then unchecks select-all and
                // clears every tick, as the other print buttons do.
                Read_InvoiceData_ToPrint("Transport");
                int RCount = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int Count = 0; Count < RCount; Count++)
                {
                    dataGridView1[0, Count].Value = 0;
                }
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills CmbUser with a placeholder "User" item valued 0, followed by every entry of
        /// Program.lstUser by name and id. The combo's text is then set from the first item's
        /// ToString, so the placeholder shows.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int uCount = 0; uCount < Program.lstUser.Count; uCount++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[uCount].User__UM_User.ToString(), Program.lstUser[uCount].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception Er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Er.Message + " Source : " + Er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
