/*
 * Lists GST invoices in a grid, colours each row by payment state, writes column totals into the
 * last grid row, and handles the edit, delete, print and filter buttons. FillGV loads the shared
 * DataTable dt through Program.ObjInvoiceDL and binds it. Update_FillGV and DELETE_Function
 * instead patch dt in place, re-sort it and rebind it. Each of these ends in
 * Set_Color_CalculateTotal, whose Flag values and cell colours the edit and delete handlers later
 * read back as rules. The fields GvId and intRow carry the selected invoice id and row index
 * between the handlers and the re-selection step, and the last grid row holds totals rather than
 * an invoice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;


using Weldano;



using ABM6_Invoice.Defination;

using ABM_6.Reports.Master;





namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALRALINList : Form
    {
        /// <summary>
        /// Picks one invoice, either from the tick column when CurrentRowFlag is "T" or from the
        /// current row, then applies refusals in order: prior-year row, agent commission, a
        /// confirmation when Validate_InvoiceEdit is true, and a hard stop when
        /// Validate_InvoiceDelete_IsGST is true. Only after all of these pass does it open
        /// frmGInvoiceVALRALINNew in edit mode.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;

                // In tick mode exactly one ticked row is accepted; any other count clears every
                // tick and stops.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Clears column 0 on every row, including the totals row, so the user
                        // restarts the selection from nothing.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }

                        dataGridView1.Focus();
                        // Moves focus to column 0 of the current row so the user can tick again
                        // straight away.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // In current-row mode nothing happens when there is no current row or when the
                    // current row is the last (totals) row.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    else if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) // last row.
                    {
                        return;
                    }
                    // intRow is set only in this branch; in tick mode the checks below read the
                    // row index already held in intRow.
                    intRow = dataGridView1.CurrentRow.Index;
                    // IM_Id is parsed as a long; an empty or non-numeric cell throws and ends in
                    // the catch below.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }


                // Set_Color_CalculateTotal paints cell 1 LightYellow when IM_Year differs from
                // Program.CurrentYear, so this refuses invoices from another year; the colours are
                // compared through their string forms.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // An AgentName cell coloured YellowGreen, the mark of a generated agent
                // commission, blocks editing; the colour is the only marker checked here.
                if (dataGridView1.Rows[intRow].Cells["AgentName"].Style.BackColor == Color.YellowGreen)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A true result means money was received; the user may still go on with Yes, and
                // No cancels the edit.
                bool result = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (result)
                {
                    DialogResult dr = MessageBox.Show("Amount Received against this bill."+Environment.NewLine+"  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                       return;
                }

                // A true result ends the edit outright and sends the user to the other invoice
                // list, whatever was answered above.
                result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (result)
                {

                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }



                // The invoice number is read from intRow and written to the log together with the
                // id.
                string InvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);
                // The new form gets the Edit flag and the id in both ItemId and GvId, shares this
                // list's MdiParent, and is filled with the record only after Show.
                frmGInvoiceVALRALINNew objInvoice = new frmGInvoiceVALRALINNew();
                objInvoice.SaveFlag = "Edit";
                objInvoice.Flag = "N";
                objInvoice.ItemId = Convert.ToInt64(GvId.ToString());
                objInvoice.GvId = Convert.ToInt64(GvId.ToString());
                objInvoice.MdiParent = this.MdiParent;
                objInvoice.Show();
                objInvoice.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and written to the exception log; nothing is
                // rethrown.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the list; a failure while closing is shown and logged rather than thrown.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Replaces dt with a fresh read for the given filter, passing 0 as the id argument where
        /// Update_FillGV passes the selected id, then binds and recolours.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A new table is built so that rows and totals from the previous filter do not
                // carry over.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Binding must come before Set_Color_CalculateTotal, because that method reads and
                // writes grid cells by row index.
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();
                
             }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
         }


        /// <summary>
        /// Walks every grid row except the last, setting DueDays, Flag and colours. It then writes
        /// column sums from dt into the last row, styles that row, and restores the current cell
        /// from GvId or intRow.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The bound Rows.Count - 1 leaves out the last row, which receives the totals
                // below.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {

                        // A bad value in one row is logged with its row number and the loop goes
                        // on; the year check after this catch still runs for that row.
                        try
                        {
                        // DueDays is written only when PendingAmt is nonzero; rows with nothing
                        // pending keep their existing DueDays value.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            // Example: an invoice dated 40 days ago with IM_PymtDays 30 gives 10
                            // due days when chkWithPymtDays is ticked, and 40 when it is not; with
                            // IM_PymtDays 45 and the box ticked it gives 0.
                            TimeSpan ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int duedays = 0;
                            if (chkWithPymtDays.Checked)
                            {
                                // The test is strictly greater, so an invoice at exactly its
                                // payment days shows 0.
                                if (ts.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                { duedays = ts.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()); }
                            }
                            else
                            {
                                duedays = ts.Days;
                            }
                            dataGridView1["DueDays", i].Value = duedays.ToString();
                        }
                        
                        #region Set Colors
                        // Flag order: zero or negative PendingAmt, or a Cash invoice, gives C
                        // (light green). A positive RcvdAmount with an amount pending gives P
                        // (light blue), and everything else gives F (light pink). The checks after
                        // this chain can override the result.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0) //C
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                         else if(dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["RcvdAmount", i].Value != null && dataGridView1["RcvdAmount", i].Value.ToString() != "")
                        {
                            // Example: RcvdAmount 500 with PendingAmt 200 gives P; RcvdAmount 0
                            // with PendingAmt 200 gives F.
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 && Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0) //P
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                dataGridView1["Flag", i].Value = "P";
                            }
                            else //fully Pending
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                                dataGridView1["Flag", i].Value = "F";
                            }
                        }
                        else //fully Pending
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "F";
                        }
                        // IM_RMClear "T" overrides whatever was set above with C and
                        // LightSeaGreen, so btnDelete_Click also refuses such rows.
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }

                        // A positive SRAmt paints the first eight cells dark blue with white text;
                        // cell styles take precedence over the row DefaultCellStyle, so these
                        // cells keep this look whatever the row colour.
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

                        // AgentCommId above 0 marks the AgentName cell YellowGreen, which is the
                        // colour btnEdit_Click tests to block editing.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }

                        #endregion Set Colors
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }


                        #region check Invoice is belong to Current year or Not 
                        
                        //check Invoice is belong to Current year or Not 

                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            // Prior-year invoices get LightYellow on columns 0 and 1, IM_Id and
                            // IM_StrInvNo; the edit and delete handlers test cell 1 for this
                            // colour.
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_StrInvNo", i].Style.BackColor = Color.LightYellow;
                        }
                        #endregion check Invoice is belong to Current year or Not 
                    }
                }

                // Each total sums the column over every row of dt with an empty filter. A column
                // holding only DBNull sums to DBNull, whose string is empty, so the totals cell is
                // left as it was.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    // The sum goes into the last grid row, which the loop above left uncoloured
                    // and unflagged.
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


                 this.dataGridView1.Focus();
                // The totals row takes its colours from Program settings, applied after the loop
                // so row colouring never overwrites them.
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;



                // When intRow is not negative, the current cell is restored: with a positive GvId
                // the matching dt row is found by IM_Id, and otherwise the saved intRow is used
                // and then reset to -1.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {

                        // The row's position in dt is used as the grid row index. If no row
                        // matches, indexing r[0] throws, and the outer catch logs the error.
                        DataRow[] r = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(r[0]);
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
                // Errors in this method are only logged; no message is shown.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Re-reads only the invoice GvId, swaps its row in dt for the fresh one, re-sorts, rebinds
        /// and recolours. It has no try/catch, so failures reach the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtUpdate = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtUpdate, ObjInvoiceFilter, GvId);

            // If the re-read returns no rows, dt keeps its old row but is still re-sorted and
            // rebound.
            if (dtUpdate.Rows.Count > 0)
            {
                // The old row is removed before the import so the id appears once. ImportRow
                // appends at the end, which is why the sort below is needed.
                DataRow[] r = dt.Select("IM_Id='" + GvId + "'");
                int intSRRow = dt.Rows.IndexOf(r[0]);
                dt.Rows.RemoveAt(intSRRow);
                dt.ImportRow(dtUpdate.Rows[0]);
            }

            // The sort by date and then invoice number puts the appended row back in place;
            // ToTable builds a new table, so dt then refers to that new object.
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;

            Set_Color_CalculateTotal();
        }


        /// <summary>
        /// Deletes the invoice GvId through DeleteInvoice and reports success. It then removes the
        /// row from dt locally instead of re-reading the list, re-sorts, rebinds, and recolours
        /// with GvId cleared.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The success message follows whenever DeleteInvoice returns without throwing.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);


                // The local row is found by IM_Id; if it is missing, r[0] throws and the catch
                // shows the error after the success message.
                DataRow[] r = dt.Select("IM_Id='" + GvId + "'");
                int intSRRow = dt.Rows.IndexOf(r[0]);
                dt.Rows.RemoveAt(intSRRow);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                // Clearing GvId before recolouring makes Set_Color_CalculateTotal take the intRow
                // branch instead of searching for the deleted id.
                GvId = 0;
                Set_Color_CalculateTotal();
             }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Uses the same selection rules as btnEdit_Click, then refuses prior-year rows, Flag C
        /// rows, rows with an agent commission, and invoices where Validate_InvoiceDelete or
        /// Validate_InvoiceDelete_IsGST is true. Only after a Yes confirmation does it call
        /// DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    if (intSelRecs > 1 || intSelRecs == 0)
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
                        return;
                    else if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) // last row.
                    {
                        return;
                    }

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // Flag C is set by Set_Color_CalculateTotal for rows with nothing pending, Cash
                // invoices and rows with IM_RMClear "T", so none of these can be deleted.
                if (dataGridView1["Flag", intRow].Value.ToString() == "C")
                {
                    LogMessage = "User can not delete this record";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                


                // Here the AgentCommId value is tested directly, not the AgentName colour that
                // btnEdit_Click tests.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                // Validate_InvoiceDelete takes the id as a string, unlike the other validation
                // calls.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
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
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                // The confirmation names the invoice by IM_StrInvNo from intRow.
                DialogResult dr = MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // A YesNo box returns only Yes or No, so these two cases cover every answer.
                switch (dr)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared on both answers, so a later refresh does not try to reselect
                // this invoice.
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
        /// Collects the ids of ticked rows, empties the report table, loads each invoice and writes
        /// it through Print or Print_InvoiceList, then prints directly or opens a preview.
        /// PrintFlag values tested are "Invoice", "Challan", "Packing Slip", "Transport" and
        /// "InvoiceList".
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int RecordCount = dataGridView1.Rows.Count;
                string strINIRead = "";
                string Printrpt = "";
                List<long> InvoiceIdCollection = new List<long>();
                // find current row index
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                // With no current row, reading Index throws and the catch reports the error before
                // anything is printed.
                intRow = currentRow.Index;
                for (int i = 0; i < RecordCount; i++)
                {
                    // One ticked row whose column 5 is null or "reference" cancels the whole
                    // batch, even if the other ticked rows are valid.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            InvoiceIdCollection.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                if (InvoiceIdCollection.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int count1 = InvoiceIdCollection.Count;

                // The report table is cleared before any invoice is written, so the report shows
                // only this batch.
                int retValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0); //Delete THE Entries from Rpt Table
                
                ABM6_Invoice.Defination.Invoice objBaseInvoice = new ABM6_Invoice.Defination.Invoice();

                char iInclAdd = 'T';
                // When the company INI key DBSalesGInvoiceList/InvTypeOption is "T", invoice
                // printing asks for the type in a dialog; otherwise the type comes from
                // cmbInvoiceType.
                strINIRead = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", ""); 

                if (PrintFlag == "Invoice")
                {
                    if (strINIRead.ToString() == "T")
                    {
                        Invoice.frmInvoiceType objInvoiceType = new Invoice.frmInvoiceType();
                        objInvoiceType.ShowDialog();
                        // The dialog hands back its choice through Program.oGlobal.InvoiceType and
                        // ReportName; printing stops only when both are empty.
                        Originaldup = Program.oGlobal.InvoiceType;
                        Printrpt = Program.oGlobal.ReportName;



                        if (Originaldup == "" && Printrpt == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The combo item's Text is used as the copy label and its Text2 plus
                        // ".rpt" as the report file name.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        Printrpt = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every print except "Invoice" uses the label "Original".
                    Originaldup = "Original";
                }
                long InvoiceIds = 0;

                for (int i = 0; i < count1; i++)
                {
                    InvoiceIds = Convert.ToInt64(InvoiceIdCollection[i].ToString());
                    objBaseInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(InvoiceIds);

                    // For Challan and Packing Slip with chkwithRate unticked, Remarks3 on the
                    // loaded invoice is set to "False" before it is written.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        { ((ABM6_Invoice.BaseInvoice)objBaseInvoice).Remarks3__IM_Remarks3 = "False"; }
                    }
                    // chkWithAddress decides between 'Y' and 'N' on every pass, so the initial 'T'
                    // is never passed on.
                    if (chkWithAddress.Checked)
                        iInclAdd = 'Y';
                    else
                        iInclAdd = 'N';



                    // InvoiceList rows go through Print_InvoiceList and all others through Print;
                    // retValue is overwritten on each pass.
                    if (PrintFlag == "InvoiceList")
                    {
                        retValue = Program.ObjInvoiceDL.Print_InvoiceList(objBaseInvoice, Originaldup, iInclAdd, PrintFlag);
                    }
                    else
                    {
                        retValue = Program.ObjInvoiceDL.Print(objBaseInvoice, Originaldup, iInclAdd, PrintFlag);
                    }



                }

                if (count1 == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (count1 != 0)
                {

                    rptViewerCustomer objForm = new rptViewerCustomer();

                    // Challan, Transport, InvoiceList and Packing Slip use fixed report files,
                    // with Packing Slip sharing ChallanNew.rpt; any other flag uses the Printrpt
                    // chosen above.
                    if (PrintFlag == "Challan")
                    {
                        objForm.ReportName = "ChallanNew.rpt";
                        Printrpt = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objForm.ReportName = "Transport.rpt";
                        Printrpt = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        objForm.ReportName = "InvoiceList.rpt";
                        Printrpt = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objForm.ReportName = "ChallanNew.rpt";
                        Printrpt = "ChallanNew.rpt";
                    }
                    else
                    {
                        objForm.ReportName = Printrpt.ToString();
                    }

                    objForm.ReportPath = Program.oGlobal.RptPath;
                    objForm.ParameterFieldCount = 3;

                    string[] parameterfield = new string[10];
                    // Program.oGlobal.MacId goes into the first parameter slot for the direct
                    // print and into item[0] for the preview.
                    parameterfield[0] = Program.oGlobal.MacId.ToString();

                    // With preview unticked, the static MyDirect_PrintToPrinter prints straight
                    // away; with it ticked, the viewer form is shown.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(Printrpt, Program.oGlobal.RptPath, 3, parameterfield);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        objForm.item[0] = Program.oGlobal.MacId.ToString();
                        objForm.Show();
                    }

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
        /// Returns the IM_Id values of ticked, visible rows as a comma-separated string and sets
        /// intSelRecs to their count. For example, ticked ids 12 and 15 give "12,15" and 2, and no
        /// ticks give "" and 0; on an error it returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {

            try
            {
                int RecordCount = dataGridView1.Rows.Count;
                string strRetVal = "";
                intSelRecs = 0;
                for (int i = 0; i < RecordCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        // Hidden rows are skipped even when ticked.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strRetVal = strRetVal + id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // Drops the trailing comma left by the loop.
                    strRetVal = strRetVal.Substring(0, strRetVal.Length - 1);
                }
                else
                {
                    strRetVal = "";
                }
                return strRetVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds the same id string and count as Get_Selected_Invoices, and also sets Result to
        /// true when any counted row has a Flag other than C or a Green AgentName cell. Result is
        /// never set to false here, so the caller's starting value stands otherwise.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {

            try
            {
                int RecordCount = dataGridView1.Rows.Count;
                string strRetVal = "";
                intSelRecs = 0;
                for (int i = 0; i < RecordCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The test uses the Flag written by Set_Color_CalculateTotal, so it
                            // reflects the grid state at the last recolouring.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.Green)
                            {
                                Result = true;
                            }
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strRetVal = strRetVal + id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    strRetVal = strRetVal.Substring(0, strRetVal.Length - 1);
                }
                else
                {
                    strRetVal = "";
                }
                return strRetVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }




        /// <summary>
        /// The handler body is empty; clicking a cell does nothing beyond the grid's own behaviour.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        /// <summary>
        /// Prints the Transport report for the ticked rows, then unticks Select All and clears
        /// every tick, including the totals row. The ticks are cleared even when printing stopped
        /// early.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int con = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i <= con - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Refreshes the grid through Fill_InviceGridView; failures are shown and logged.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
