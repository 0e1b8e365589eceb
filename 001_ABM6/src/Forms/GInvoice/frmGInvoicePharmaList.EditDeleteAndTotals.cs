/*
 * Drives the pharma GST invoice list grid. It loads rows from ReadAll_InvoiceList_GST into the
 * shared DataTable dt, colours each row by its payment state, writes column totals into the last
 * grid row, and serves the edit, delete, print and filter buttons. The handlers record the chosen
 * invoice in the form fields GvId and intRow. DELETE_Function and Update_FillGV change dt in
 * place, re-sort it and call Set_Color_CalculateTotal, which reads those same fields to put the
 * cursor back. Set_Color_CalculateTotal must run after every bind, because the edit, delete and
 * selection checks read the Flag column and the cell colours it writes. Printing collects the
 * ticked rows, clears the staging data, stages each invoice, and then either prints directly or
 * opens a report viewer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports.Master;
using CrystalDecisions.CrystalReports.Engine;
using System.Reflection;
using ABM_6.Forms.Invoice;
using ABM6_Account.Defination;

using CrystalDecisions.CrystalReports;
using ABM_6.Forms.Account;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList : Form
    {
        /// <summary>
        /// Opens the edit form for a single invoice after a series of checks; the first check that
        /// fails shows a message and returns, so the form never opens. The checks run in this
        /// order: the other-year colour, agent commission, received money (which only asks for
        /// confirmation) and the GST rule. GvId and intRow are form fields, so whatever they hold
        /// here is also what Set_Color_CalculateTotal later uses to restore the cursor.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The start entry is always written, but the end entry further down is only
                // written when the edit form is actually opened; an early return leaves only this
                // one.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int RecCount = 0;
                // A CurrentRowFlag of "T" means rows are chosen by the checkbox in column 0, and
                // exactly one must be ticked. Otherwise the highlighted row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // GvId is passed by reference, so the id of the ticked row comes back in the
                    // form field and RecCount receives the number of ticked rows.
                    Get_Selected_Invoices(ref RecCount, ref GvId);

                    if (RecCount > 1 || RecCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Unticks every row, the totals row included, so that after the warning
                        // the user chooses again from a clean grid.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Moves the current cell to the checkbox column of the row that is already
                        // current, so the user can tick the wanted row straight away.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // CurrentRow is null when the grid has no current row, for example before any
                    // data has been bound, so there is nothing to edit.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The highlighted row may be the totals row, which has no invoice behind it,
                    // so the method does nothing in that case.
                    if (!((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // IM_Id is parsed as a long. A value that is not a number throws, and the
                        // catch block below reports it.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Rows from another financial year are marked by LightYellow in cell 1 (set in
                // Set_Color_CalculateTotal), so this colour check is what blocks editing them.
                // Changing that colour there silently lifts this rule.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record."); return;
                }
                // An AgentCommId above zero means agent commission has already been generated for
                // the invoice. Such invoices are locked for edit here and for delete in
                // btnDelete_Click, and Set_Color_CalculateTotal marks them YellowGreen.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A true result means money has been received against the bill, so editing needs
                // explicit confirmation.
                bool blResult = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (blResult == true)
                {
                    DialogResult result = MessageBox.Show("Amount Received against this bill." + Environment.NewLine +
                        "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                // A true result blocks the invoice from both editing and deleting on this screen.
                blResult = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (blResult == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // The string invoice number is read only so that it can be written to the log next
                // to the id.
                string IM_StrInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + IM_StrInvNo);

                // SaveFlag "Edit" together with GvId tells the new form which invoice it is
                // changing; Flag is set to "N" exactly as given.
                frmGInvoicePharmaNew1 frm = new frmGInvoicePharmaNew1();
                frm.SaveFlag = "Edit"; frm.Flag = "N";
                frm.GvId = Convert.ToInt64(GvId.ToString());
                // Sharing this form's MdiParent makes the edit form open as a child of the same
                // main window, not as a separate top-level window.
                frm.MdiParent = this.MdiParent;
                // The form is shown before its controls are filled with the invoice data.
                frm.Show();
                // Loads invoice GvId into the edit form's controls; this form does not wait for
                // that form to close.
                frm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // Every handler in this class uses the same catch pattern: the message is built
                // from the form name, the method name, the exception text and its source, then
                // shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the list form; any failure during closing is reported the same way as elsewhere.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the whole list under ObjInvoiceFilter. It passes 0 as the id, where
        /// Update_FillGV passes a single invoice id. It then binds the new table and recolours it.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A new table is created for every load, so dt never keeps rows from an earlier
                // filter.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Colouring must come after binding, because Set_Color_CalculateTotal works on the
                // grid cells rather than on dt.
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        /// <summary>
        /// Walks every data row to set DueDays, the Flag code and the row colour, the sales-return
        /// cells, the agent marker and the other-year marker. It then writes dt totals into the
        /// last row and restores the cursor. Flag ends up as "C" for cleared, cash or RM-cleared
        /// invoices, "P" for part paid and "F" for unpaid. btnDelete_Click and
        /// Get_Selected_PaidInvoices rely on these codes.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The last grid row holds the column totals written below, so the loop stops
                // before it. Every Rows.Count - 1 in this form refers to that totals row.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (!((dataGridView1.Rows.Count - 1) == i))
                    {
                        // The inner try covers one row only. A bad value, such as a non-numeric
                        // PendingAmt, logs the row index and skips the rest of that row's styling,
                        // and the loop goes on to the next row.
                        try
                        {
                        //Due Days
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            // TimeSpan.Days counts only whole days, so an invoice dated 40 days
                            // and 20 hours ago gives 40.
                            TimeSpan total_days = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int due_days = 0;
                            // With payment days counted, only days past the terms are overdue. For
                            // example, an invoice 40 days old with IM_PymtDays 30 gives 10. If it
                            // is 25 days old it stays 0. Without the checkbox the full 40 is
                            // shown.
                            if (chkWithPymtDays.Checked)
                            {
                                if (total_days.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    due_days = total_days.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                due_days = total_days.Days;
                            }

                            dataGridView1["DueDays", i].Value = due_days.ToString();
                        }

                        // where cash all bills will be in green color
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else
                        {
                            // A cash invoice is shown as cleared even while PendingAmt is above
                            // zero. That is why btnDelete_Click exempts cash invoices from its "C"
                            // rule.
                            if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                                dataGridView1["Flag", i].Value = "C";
                            }
                            else
                            {
                                // Credit invoices with money still owed are split by what has come
                                // in. For example, PendingAmt 500 with RcvdAmount 200 gives blue
                                // and "P", while RcvdAmount 0 or an empty cell gives pink and "F".
                                if (dataGridView1["RcvdAmount", i].Value != null && dataGridView1["RcvdAmount", i].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 && Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                                    {
                                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                        dataGridView1["Flag", i].Value = "P";
                                    }
                                    else
                                    {
                                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                                        dataGridView1["Flag", i].Value = "F";
                                    }
                                }
                                else
                                {
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                                    dataGridView1["Flag", i].Value = "F";
                                }
                            }
                        }
                        // This runs after the payment colouring on purpose, so an IM_RMClear of
                        // "T" overrides any earlier colour and forces Flag to "C".
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }

                        // A sales return against the invoice is shown by painting the first eight
                        // cells dark blue with white text.
                        if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;
                        }

                        // An agent commission id above zero marks the AgentName cell.
                        // Get_Selected_PaidInvoices reads this YellowGreen colour back as a sign
                        // that commission exists.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = System.Drawing.Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }

                        // This check sits outside the per-row try, so the year marker is set even
                        // when the styling above failed for the row. Because it runs last,
                        // LightYellow replaces a dark blue sales-return colour on cells 0 to 3.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }
                    }
                }



                // Compute returns DBNull when the table has no rows, and that converts to "", so
                // the totals cell is left untouched instead of receiving a null.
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

                // The totals row takes its colours from Program-wide settings, so it looks the
                // same in every list that uses them.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // This puts the cursor back on the row that was last edited or deleted. The row is
                // looked up by IM_Id because a re-sort may have moved it.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] foundRows;
                        foundRows = dt.Select("IM_Id = " + GvId.ToString());
                        // The position in dt is used directly as the grid row index for the
                        // current cell.
                        intRow = dt.Rows.IndexOf(foundRows[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// This refreshes a single invoice after an edit: it re-reads only GvId, swaps that row
        /// into the cached table and re-sorts, without reloading the whole list.
        /// </summary>
        public void Update_FillGV()
        {
            // Unlike the other methods here, this one has no try block, so any exception from the
            // read, the lookup or the rebind goes to its caller.
            DataTable dtt = new DataTable();
            // Passing GvId makes the read return just that invoice under the current filter, in
            // place of the full list.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtt, ObjInvoiceFilter, GvId);
            DataRow[] foundRow;
            int index;
            // If the read returns no row, the cached row is left as it was and only the re-sort,
            // rebind and recolour run.
            if (dtt.Rows.Count > 0)
            {
                // The filter quotes the id as text, so the comparison relies on DataTable's
                // conversion to the IM_Id column type.
                foundRow = dt.Select("IM_Id='" + GvId + "'");
                index = dt.Rows.IndexOf(foundRow[0]);
                dt.Rows.RemoveAt(index);
                // ImportRow appends at the end, so the re-sort below is needed to put the row back
                // in date and invoice-number order.
                dt.ImportRow(dtt.Rows[0]);
            }
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable builds a new table in the sorted order and replaces dt. That is why the grid
            // has to be bound again on the next lines.
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            // GvId is still set at this point, so Set_Color_CalculateTotal finds the edited
            // invoice by id and puts the cursor on it.
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Deletes invoice GvId through DeleteInvoice, reports success, and then removes the row
        /// from dt without reloading the list. It is called only after btnDelete_Click has run all
        /// its checks and the user has confirmed.
        /// </summary>
        public void DELETE_Function()
        {

            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The second argument is passed as false exactly as given; this method does not
                // use DeleteInvoice's return value.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);

                // The success message is shown before the local table is updated, so the grid
                // still shows the deleted row while the message box is open.
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // The deleted row is removed from the local table instead of being queried again.
                // The same date and invoice-number sort as Update_FillGV keeps the grid order
                // consistent.
                DataRow[] foundRow;
                foundRow = dt.Select("IM_Id='" + GvId + "'");
                int Index = dt.Rows.IndexOf(foundRow[0]);
                dt.Rows.RemoveAt(Index);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recolouring so that Set_Color_CalculateTotal does not
                // look up the id that was just deleted.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes one invoice after its checks pass, in this order: the other-year colour, the
        /// paid-credit rule, agent commission, Validate_InvoiceDelete, the GST rule, and finally a
        /// yes/no confirmation. It picks the row the same way as btnEdit_Click.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int RecCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref RecCount, ref GvId);

                    if (RecCount > 1 || RecCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                    if (!((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // The LightYellow back colour on cell 1 is the only marker for rows whose IM_Year
                // is not Program.CurrentYear, so deleting those rows is blocked through the colour
                // set in Set_Color_CalculateTotal.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record."); return;
                }

                // A billed credit invoice that is cleared ("C") or part paid ("P") cannot be
                // deleted. Cash invoices are exempt even when flagged "C".
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if (dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P")
                    {
                        if (dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                        {
                            LogMessage = "User can not delete this record";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                    }
                }
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // Validate_InvoiceDelete takes the id as a string. A true result blocks the delete
                // with a general message.
                bool blResult = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (blResult == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                blResult = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (blResult == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string IM_StrInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // Only Yes calls DELETE_Function. Closing the box any other way matches neither
                // case and simply falls through.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + IM_StrInvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared whether or not the user confirmed, so a later refresh does not
                // reselect this invoice.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This fills the report staging data for every ticked invoice and then opens or prints one
        /// report for all of them. PrintFlag chooses the template.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                // The count includes the totals row; the checkbox test below decides which rows
                // are used.
                int selCount = dataGridView1.Rows.Count;
                string InvoiceTypeOption = "", ReportName = "";

                List<long> selInvoice = new List<long>();

                DataGridViewRow drvw = new DataGridViewRow();

                // intRow is set to the current row, so the next Set_Color_CalculateTotal run uses
                // this index when it restores the cursor.
                drvw = dataGridView1.CurrentRow;
                intRow = drvw.Index;

                for (int i = 0; i < selCount; i++)
                {

                    // Convert.ToBoolean turns an empty checkbox value (null) into false, so
                    // unticked rows are skipped without an error.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {

                        // Rows whose column 5 reads "reference" cannot be printed. A single one of
                        // them cancels the whole print run.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            selInvoice.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (selInvoice.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int SelectedRec = selInvoice.Count;

                // The staging data is cleared first so that rows from a previous print do not
                // appear in this report.
                int intret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();

                char invType = 'T';
                // Reads InvTypeOption from the DBSalesGInvoiceList section of the company INI
                // file, with an empty string as the default.
                InvoiceTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // If PrintFlag is "Invoice" and the option is not "T", Originaldup keeps its
                // previous value and ReportName stays empty.
                if (PrintFlag == "Invoice")
                {
                    ///if the Invoice option as true in INI file the it will open the Formit will ask for option and print else not.
                    if (InvoiceTypeOption.ToString() == "T")
                    {
                        frmInvoiceType frm = new frmInvoiceType();
                        frm.ShowDialog();
                        // frmInvoiceType passes its choice back through Program.oGlobal, so both
                        // values are read only after ShowDialog returns.
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;

                        // If both values are empty after the dialog, the user closed it without
                        // choosing, so nothing is printed.
                        if (Originaldup == "" && ReportName == "")
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every printout other than an invoice always uses the "Original" copy label.
                    Originaldup = "Original";
                }
                // Each selected invoice is read in full and staged separately. The report opened
                // afterwards therefore covers all of them at once.
                for (int i = 0; i < SelectedRec; i++)
                {
                    Int64 Inv_Id = Convert.ToInt64(selInvoice[i].ToString());
                    // objInv is replaced for each id, so the rate-hiding change below applies only
                    // to the invoice being staged.
                    objInv = Program.ObjInvoiceDL.Read_InvoiceNew(Inv_Id);

                    if (PrintFlag.Equals("Challan") || PrintFlag.Equals("Packing Slip"))
                    {
                        if (chkwithRate.Checked == false)
                        {
                            // This hides the rates on delivery notes and packing slips. The object
                            // is only used for this print, not saved.
                            objInv.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // The address option is read again for each invoice but does not change during
                    // the loop.
                    if (ChkWithAddress.Checked)
                        invType = 'Y';
                    else
                        invType = 'N';

                    // "InvoiceList" is staged through Print_InvoiceList, and every other PrintFlag
                    // goes through Print, with the copy label and the address flag.
                    if (PrintFlag == "InvoiceList")
                    {
                        intret = Program.ObjInvoiceDL.Print_InvoiceList(objInv, Originaldup, invType, PrintFlag);
                    }
                    else
                    {
                        intret = Program.ObjInvoiceDL.Print(objInv, Originaldup, invType, PrintFlag);
                    }
                }
                if (SelectedRec == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                if (SelectedRec != 0)
                {
                    // Challan and Packing Slip share ChallanNew.rpt. Transport and InvoiceList
                    // each have their own template. Any other flag, such as "Invoice", uses the
                    // ReportName chosen in frmInvoiceType.
                    rptViewerCustomer frmRptViewer = new rptViewerCustomer();

                    if (PrintFlag == "Challan")
                    {
                        frmRptViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmRptViewer.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frmRptViewer.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmRptViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        frmRptViewer.ReportName = ReportName.ToString();
                    }

                    frmRptViewer.ReportPath = Program.oGlobal.RptPath;
                    // Only para[0] is filled; the other nine entries stay null. The direct-print
                    // call is also given a parameter count of 3.
                    frmRptViewer.ParameterFieldCount = 3;
                    string[] para;
                    para = new string[10];
                    // The report receives the machine id as its parameter, which appears to pick
                    // out the rows staged from this workstation.
                    para[0] = Program.oGlobal.MacId.ToString();
                   
                    // Without preview the report goes straight to the printer through the static
                    // call. With preview the viewer form is shown with the machine id in item[0].
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, para);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        frmRptViewer.Show();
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

        /// <summary>
        /// This returns the ids of the ticked, visible rows as a comma list, for example
        /// "12,15,30", and sets the count. It returns an empty string for none and null on error.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                string strGvIds = "";
                intSelRecs = 0;

                int RowCnt = dataGridView1.Rows.Count;
                for (int gi = 0; gi < RowCnt; gi++)
                {
                    // Only rows that are both ticked and visible are counted. For example, ticks
                    // on rows with ids 12 and 15 build "12,15," here, and the trailing comma is
                    // then removed.
                    if (Convert.ToBoolean(dataGridView1[0, gi].Value))
                    {
                        long lintGvId = 0;
                        // Rows hidden from view are left out even if they are still ticked.
                        if (dataGridView1.Rows[gi].Visible == true)
                        {
                            lintGvId = long.Parse(dataGridView1["IM_Id", gi].Value.ToString());
                            strGvIds = strGvIds + lintGvId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // This removes the trailing comma added after the last id.
                    strGvIds = strGvIds.Substring(0, strGvIds.Length - 1);
                }
                else
                {
                    strGvIds = "";
                }
                return strGvIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// This is the same as Get_Selected_Invoices, but it also sets Result to true if any
        /// selected row is not cleared or has agent commission. It never sets Result back to false,
        /// so the caller must start it as false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int RowCnt = dataGridView1.Rows.Count;

                string strGvIds = "";
                intSelRecs = 0;

                for (int gi = 0; gi < RowCnt; gi++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, gi].Value))
                    {
                        long lintGvId = 0;
                        if (dataGridView1.Rows[gi].Visible == true)
                        {
                            // Result is set when a row is not cleared or has the YellowGreen
                            // commission marker. For example, ticked rows with flags C, C and P
                            // set it to true. Rows that are all "C" with no marker leave it
                            // unchanged.
                            if ((dataGridView1["Flag", gi].Value.ToString() != "C") || dataGridView1["AgentName", gi].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            lintGvId = long.Parse(dataGridView1["IM_Id", gi].Value.ToString());
                            strGvIds = strGvIds + lintGvId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strGvIds = strGvIds.Substring(0, strGvIds.Length - 1);
                }
                else
                {
                    strGvIds = "";
                }
                return strGvIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On any error the method returns null in place of a list, and intSelRecs keeps
                // the count it had reached so far.
                return null;
            }

        }
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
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

        /// <summary>
        /// Prints the transport report for the ticked rows, then clears Select All and unticks
        /// every row, the totals row included. The unticking also happens when the print was
        /// cancelled or refused.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int SelectedRecords = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < SelectedRecords; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// The grid is reloaded under the current filter through Fill_InviceGridView; any error it
        /// raises is reported by the catch below.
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
            }
        }
    }
}
