/*
 * Lists GST invoices in dataGridView1 from a filtered DataTable, colors each row by payment state,
 * and writes column sums into the grid's last row. The edit and delete handlers pick one invoice
 * in one of two ways, chosen by Program.oGlobal.CurrentRowFlag: either by its checkbox in column 0
 * or by the current row. They then run a chain of grid-color and data-layer checks before opening
 * the edit form or deleting the record. The colors and the "Flag" column set by
 * Set_Color_CalculateTotal are what those checks read later, so coloring must run after every
 * rebind. The form-level fields dt, GvId and intRow carry the bound table, the chosen invoice id
 * and its row index between these methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;
using ABM_6.Forms.Order;
using System.Net.NetworkInformation;
using ABM_6.Reports;
using ABM6_Invoice.Defination;
using System.Linq;
using ClassLibrary1;
using Weldano;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIO1List : Form
    {
        /// <summary>
        /// Applies fixed grid styling: a 40-pixel column 0 (the checkbox column that other methods
        /// read as the selection flag), columns 1 to 4 shown, a 150-pixel column 2, white and pink
        /// alternating rows, blue selection and whole-row selection. Columns are addressed by
        /// index, so a bound table with fewer than five columns throws here and the catch reports
        /// it.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
            
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
              
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                 
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception Ex)
            {
                // Every handler in this class builds the same error text from the form name,
                // method name, exception message and source. It shows that text in a message box,
                // writes it to the exception log and returns without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  "
                            + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                            + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the chosen invoice in frmGInvoiceBELLEVIO1New for editing after a sequence of
        /// guards. Each guard that fails shows a message and returns before the edit form is
        /// created.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  "
                                       + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int Rec_Selected = 0;
                // With CurrentRowFlag "T", the checkboxes in column 0 define the selection and
                // exactly one must be ticked. Any other count clears every checkbox and moves
                // focus back to the current row's checkbox cell.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    Get_Selected_Invoices(ref Rec_Selected, ref GvId);

                    if (Rec_Selected > 1 || Rec_Selected == 0)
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
                    // Without checkbox mode the current row is used. The grid's last row holds the
                    // column totals, so a null current row or the totals row ends the handler
                    // silently.
                    if (dataGridView1.CurrentRow ==
                        null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    // GvId and intRow are form-level and stay set after this handler;
                    // Set_Color_CalculateTotal uses them later to put the cursor back on this
                    // invoice.
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // Column 1 is painted LightYellow only for rows whose IM_Year differs from
                // Program.CurrentYear, so this compare blocks editing invoices of other years. It
                // reads the color, not the year, so it depends on the coloring having run after
                // the last bind.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;

                }                
                // A positive AgentCommId blocks editing. An empty cell cannot be parsed by
                // Convert.ToInt64, so it throws and ends in the catch.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message",
                                                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }               
                
                // When the data layer reports money received against this invoice, the user must
                // confirm, and answering No ends the edit.
                bool IsPaymentDone = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (IsPaymentDone)
                {
                    DialogResult dialogResult1 = MessageBox.Show("Amount Received against this bill." + Environment.NewLine +
                       "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult1 == DialogResult.No)
                    {
                        return;
                    }
                }
                // The same variable is reused for the GST check. When it returns true, the invoice
                // has to be edited from the main invoice list, and no form is opened.
                IsPaymentDone = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (IsPaymentDone)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning",
                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);

                    return;
                }
                string Invoiceno = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + Invoiceno);
                // The edit form gets SaveFlag "Edit", Flag "N" and the id, joins the same MDI
                // parent and is shown, and only then is filled from the database by GvId.
                frmGInvoiceBELLEVIO1New objCreate = new frmGInvoiceBELLEVIO1New();
                objCreate.SaveFlag = "Edit";
                objCreate.Flag = "N";
                objCreate.GvId = Convert.ToInt64(GvId.ToString());
                objCreate.MdiParent = this.MdiParent;
                objCreate.Show();
                objCreate.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  "
                                   + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                             + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                             + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                            + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                            + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Replaces dt with a fresh table that the data layer loads for the given filter (the third
        /// argument is passed as 0), binds it to the grid, and then colors rows and writes totals.
        /// Binding must come first because Set_Color_CalculateTotal reads grid cells and dt
        /// together.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0L);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                this.Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  "
                             + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                             + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Colors every row except the last by payment state and stores a one-letter state in the
        /// "Flag" column, then marks special cases. After that it writes column sums into the last
        /// row and restores the cursor.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops before the last grid row, which receives the totals below instead
                // of a payment color.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 == i)
                    {
                        continue;
                    }

                    // Payment state: PendingAmt of 0 or less, or a Cash invoice, is "C" (green); a
                    // positive RcvdAmount with a nonzero PendingAmt is "P" (blue); anything else
                    // is "F" (pink). For example, PendingAmt 500 with RcvdAmount 200 on a credit
                    // invoice gives "P", while an empty RcvdAmount with PendingAmt 500 gives "F".
                    if (ToNumber(dataGridView1["PendingAmt", i].Value) <= 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1["Flag", i].Value = "C";
                    }

                    else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1["Flag", i].Value = "C";
                    }

                    else if (dataGridView1["RcvdAmount", i].Value != null && dataGridView1["RcvdAmount", i].Value.ToString() != "")
                    {
                        if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 && ToNumber(dataGridView1["PendingAmt", i].Value) != 0)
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

                    // A positive SRAmt paints cells 0 to 7 dark blue with white text, overriding
                    // the row color for those cells only.
                    if (ToNumber(dataGridView1["SRAmt", i].Value) > 0)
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
                        dataGridView1.Rows[i].Cells[1].Style.ForeColor = System.Drawing.Color.White;
                        dataGridView1.Rows[i].Cells[2].Style.ForeColor = System.Drawing.Color.White;
                        dataGridView1.Rows[i].Cells[3].Style.ForeColor = System.Drawing.Color.White;
                        dataGridView1.Rows[i].Cells[4].Style.ForeColor = System.Drawing.Color.White;
                        dataGridView1.Rows[i].Cells[5].Style.ForeColor = System.Drawing.Color.White;
                        dataGridView1.Rows[i].Cells[6].Style.ForeColor = System.Drawing.Color.White;
                        dataGridView1.Rows[i].Cells[7].Style.ForeColor = System.Drawing.Color.White;
                    }
                    // This YellowGreen AgentName cell is what Get_Selected_PaidInvoices checks to
                    // detect agent commission.
                    if (ToNumber(dataGridView1["AgentCommId", i].Value) > 0)
                    {                       
                        this.dataGridView1["AgentName", i].Style.BackColor = System.Drawing.Color.YellowGreen;
                    }
                    // This runs after the dark-blue painting, so for a prior-year row cells 0 to 3
                    // end up LightYellow even when SRAmt is positive. That keeps the LightYellow
                    // check on column 1 in the edit and delete handlers working; placing this
                    // block before the SRAmt block would let such rows pass those checks.
                    if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                    }
                }

                // DataTable.Compute returns DBNull when there are no rows or every value is null,
                // and DBNull prints as an empty string, so a sum is only written when there is
                // something to add. Every column down to SRAmt follows this pattern. The sums are
                // taken over all rows of dt, not only the rows visible in the grid.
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

                dataGridView1.Focus();
                // The totals row gets the program-wide last-row colors, which replace any payment
                // color it might carry.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // With a remembered GvId, the matching dt row is found by IM_Id and its index in
                // dt is used as the grid row index. With GvId 0, the cursor goes to intRow and
                // intRow is reset to -1, so the next call skips this step unless intRow is set
                // again.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] ArrRows = dt.Select("IM_Id = " + GvId.ToString());
                        if (ArrRows.Length > 0)
                        {
                            intRow = dt.Rows.IndexOf(ArrRows[0]);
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
            catch (Exception)
            {
            }


        }

        // An empty or null cell value is read as 0.
        private static double ToNumber(object value)
        {
            string text = value == null ? "" : value.ToString().Trim();
            return text == "" ? 0 : Convert.ToDouble(text);
        }

        /// <summary>
        /// Deletes invoice GvId through the data layer, then removes it from dt locally instead of
        /// reloading. After that it re-sorts the table, rebinds it and recolors.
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

                // The id is matched as a quoted string in the filter, which DataTable converts to
                // the column's type. If no row matches, ArrRows[0] throws and the catch reports
                // it, after the database delete has already run.
                DataRow[] ArrRows = dt.Select("IM_Id='" + GvId + "'");
                int intDelRow = dt.Rows.IndexOf(ArrRows[0]);

                dt.Rows.RemoveAt(intDelRow);


                // Sorting through a DataView by IM_date and then IM_InvoiceNo, and taking ToTable,
                // replaces dt with a new table that is then rebound.
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recoloring, so Set_Color_CalculateTotal takes its intRow
                // path and moves the cursor to the row index the deleted invoice had.
                GvId = 0;
                Set_Color_CalculateTotal();

            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Deletes one chosen invoice. Selection follows the same rules as btnEdit_Click, then a
        /// stricter chain of checks runs and the user is asked to confirm.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  "
                                       + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int Rec_Selected = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    Get_Selected_Invoices(ref Rec_Selected, ref GvId);

                    if (Rec_Selected > 1 || Rec_Selected == 0)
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
                    if (dataGridView1.CurrentRow ==
                        null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // Same prior-year rule as editing: a LightYellow column 1 means the invoice
                // belongs to another year and cannot be deleted here.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;

                }
                // An agent commission blocks deletion outright, and the reason is logged.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {

                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning",
                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);

                    return;

                }
                // A credit invoice with a positive bill amount whose Flag is "C" or "P" (fully or
                // partly paid) cannot be deleted; Cash invoices also get "C" but pass. For
                // example, a credit bill of 1000 with RcvdAmount 400 and PendingAmt 600 has Flag
                // "P" and is blocked, while a cash bill of 1000 is not.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if (dataGridView1["Flag", intRow].Value.ToString() == "C" ||
                        dataGridView1["Flag", intRow].Value.ToString() == "P")
                    {
                        if (dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                        {


                            LogMessage = "User can not delete this record";
                            MessageBox.Show(LogMessage, "Warning",
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);

                            return;
                        }
                    }
                }


                // The data layer's own delete check takes the id as a string; true means deletion
                // is refused.
                bool IsPaymentDone = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (IsPaymentDone)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // As in editing, invoices that the GST check flags must be handled from the main
                // invoice list.
                IsPaymentDone = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (IsPaymentDone)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning",
                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);

                    return;
                }
                string Invoiceno = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // Only Yes calls DELETE_Function; No just writes a log line.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + Invoiceno + " Record",
                                    "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  "
                                + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                "() ~   User selected No to delete the record.");

                        break;

                }
                // GvId is cleared whatever the answer, so a later recolor does not jump back to
                // this invoice.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  "
                                   + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                          + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                          + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Prints through Read_InvoiceData_ToPrintNew with the flag "Invoice". It then unticks
        /// Select All and every row checkbox, so the next print starts with nothing selected.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  "
                              + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                              + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked invoices using the report chosen by PrintFlag ("Invoice", "Challan",
        /// "Packing Slip", "Transport" or "InvoiceList"). Each invoice is first staged through the
        /// data layer's Print or Print_InvoiceList call, and the report is then run with the
        /// machine id as its first parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string InvoiceTypes = "";
                string ReportName = "";
                List<Int64> LstInvoiceId = new List<Int64>();
                System.Windows.Forms.DataGridViewRow dr = new DataGridViewRow();

                dr = dataGridView1.CurrentRow;
                // intRow is set to the current row so that a later recolor can return the cursor
                // there.
                intRow = dr.Index;

                // Only checked rows are collected. A single checked row whose column 5 is null or
                // "reference" cancels the whole print before anything is staged.
                for (int index = 0; index < rowCount; index++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, index].Value) == true)
                    {
                        if (dataGridView1[5, index].Value != null && dataGridView1[5, index].Value.ToString() != "reference")
                        {
                            LstInvoiceId.Add(Int64.Parse(dataGridView1["IM_Id", index].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (LstInvoiceId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Int64 Id = 0, lngTotRecs;
                int Print_count = LstInvoiceId.Count;
                // Delete_rpt_invoice is called with id 0 before any invoice of this print is
                // staged.
                int msg = Program.ObjInvoiceDL.Delete_rpt_invoice(Id);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char ChkAdd = 'T';


                // For "Invoice" prints, the company INI key InvTypeOption under
                // DBSalesGInvoiceList decides where the copy type comes from. "T" asks in
                // frmInvoiceType, whose choice comes back through Program.oGlobal; any other value
                // reads the cmbInvoiceType item, whose Text is the copy type and whose Text2 plus
                // ".rpt" is the report file. Other print flags use "Original".
                InvoiceTypes = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {

                    if (InvoiceTypes.ToString() == "T")
                    {
                        frmInvoiceType ObjfrmInvoiceType = new frmInvoiceType();
                        ObjfrmInvoiceType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        // Both values empty means the dialog returned no choice, so printing stops
                        // there.
                        if (Originaldup == "" && ReportName == "") { return; }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int index = 0; index < Print_count; index++)
                {
                    Id = Convert.ToInt64(LstInvoiceId[index].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);
                    // For challans and packing slips with chkwithRate unticked, Remarks3 is set to
                    // "False" on the invoice object before it is staged, so the data layer
                    // receives that value.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!this.chkwithRate.Checked)
                            objInvoice.Remarks3__IM_Remarks3 = "False";

                    }
                    // ChkAdd becomes 'Y' or 'N' from the address checkbox and is passed with each
                    // staged invoice.
                    if (ChkWithAddress.Checked)
                    { ChkAdd = 'Y'; }
                    else
                    { ChkAdd = 'N'; }

                    if (PrintFlag == "InvoiceList")
                    {
                        lngTotRecs = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, ChkAdd, PrintFlag);
                    }
                    else
                    {
                        lngTotRecs = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, ChkAdd, PrintFlag);
                    }
                }
                if (Print_count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (Print_count != 0)
                {
                    rptViewerCustomer objReport = new rptViewerCustomer();
                    // Non-invoice flags use fixed report files that override ReportName, with
                    // Challan and Packing Slip sharing ChallanNew.rpt. "Invoice" keeps the name
                    // chosen above.
                    if (PrintFlag == "Challan")
                    {
                        objReport.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objReport.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        objReport.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objReport.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        objReport.ReportName = ReportName.ToString();
                    }

                    objReport.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared and the array has ten slots, of which
                    // only the first is filled, with the machine id.
                    objReport.ParameterFieldCount = 3;
                    string[] param = new string[10];
                    param[0] = Program.oGlobal.MacId.ToString();

                    // Without print preview the report goes straight to the printer through the
                    // static call. With preview, the viewer form is shown with the machine id as
                    // its first item.
                    if (!chkPrintPreview.Checked)
                    {

                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, param);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        objReport.item[0] = Program.oGlobal.MacId.ToString();
                        objReport.Show();
                    }
                }

            }


            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                             + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                             + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id values of checked, visible rows as a comma-separated string, and their
        /// count through intSelRecs, which is reset to 0 first. For example, checked visible rows
        /// with ids 12 and 15 give "12,15" and 2; no checked rows give "" and 0; an error returns
        /// null.
        /// </summary>
        public String Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string lstrSelectList = "";
                intSelRecs = 0;
                for (int index = 0; index < rowCount; index++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, index].Value) == true)
                    {
                        Int64 lnginv = 0;

                        if (dataGridView1.Rows[index].Visible == true)
                        {
                            lnginv = Int64.Parse(dataGridView1["IM_Id", index].Value.ToString());
                            lstrSelectList = lstrSelectList + lnginv.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // Drops the trailing comma left by the loop.
                    lstrSelectList = lstrSelectList.Substring(0, lstrSelectList.Length - 1);
                }
                else
                {
                    lstrSelectList = "";
                }
                return lstrSelectList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                           + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices, but also sets Result to true when any selected row is
        /// not marked paid (Flag other than "C") or carries the agent-commission color. Result is
        /// only ever set to true here, so the caller's starting value remains when no row triggers
        /// it.
        /// </summary>
        public String Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string lstrSelectList = "";
                intSelRecs = 0;
                for (int index = 0; index < rowCount; index++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, index].Value) == true)
                    {
                        Int64 lnginv = 0;

                        if (dataGridView1.Rows[index].Visible == true)
                        {
                            // The Flag and color read here come from Set_Color_CalculateTotal, so
                            // they reflect the last recolor rather than the database.
                            if (dataGridView1["Flag", index].Value.ToString() != "C" ||
                                this.dataGridView1["AgentName", index].Style.BackColor == System.Drawing.Color.YellowGreen)
                            {
                                Result = true;
                            }
                            lnginv = Int64.Parse(dataGridView1["IM_Id", index].Value.ToString());
                            lstrSelectList = lstrSelectList + lnginv.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    lstrSelectList = lstrSelectList.Substring(0, lstrSelectList.Length - 1);
                }
                else
                {
                    lstrSelectList = "";
                }
                return lstrSelectList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                           + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  "
                             + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                             + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked invoices with the Transport report. It then unticks Select All and
        /// every row checkbox.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int rowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                              + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                              + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  "
                              + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                              + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
