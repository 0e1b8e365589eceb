/*
 * Lists invoices in a grid, colours each row by payment state and lets the user edit, delete or
 * print the chosen invoices. FillGV loads a DataTable through Program.ObjInvoiceDL and binds it to
 * dataGridView1. Set_Color_CalculateTotal then walks the data rows: it writes DueDays, sets a Flag
 * code of C, P or F, paints the rows, and puts column sums into the last grid row. The edit and
 * delete handlers take one invoice either from the checkbox column or from the current row, keep
 * its id in GvId and its index in intRow, and then run a chain of guards. Several of those guards
 * read the colours and Flag values that Set_Color_CalculateTotal wrote, so the grid must be
 * coloured before they run. Printing gathers the checked ids, writes each invoice through the data
 * layer, and then prints directly or opens a report viewer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Drawing;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using ClassLibrary1;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMCFList : Form
    {
        #region SET
        /// <summary>
        /// Sets widths and visibility for the first five columns by index, so it expects the grid
        /// to be bound with at least five columns already. If there are fewer, the index error is
        /// shown and logged instead of thrown. Data rows alternate between white and pink
        /// backgrounds.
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
                // The same error text is built in every handler: the form Name, the running
                // method's name found by reflection, then the exception message and source. The
                // text is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region BUTTON
        /// <summary>
        /// Picks one invoice, stores its id in GvId and its grid index in intRow, and then refuses
        /// the edit if any guard fails. The guards are a previous-year row, a commission id, and a
        /// GST invoice; a payment already received asks for confirmation. If all pass, the edit
        /// form opens loaded with that invoice.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int selCount = 0, i;
                // A global CurrentRowFlag of "T" means the selection comes from the checkbox
                // column, and exactly one box must be ticked. Any other value uses the grid's
                // current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selCount, ref GvId);
                    // Zero or several ticked rows are refused. Every box is cleared and focus
                    // returns to column 0 of the current row, so the user starts the selection
                    // again.
                    if (selCount > 1 || selCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // Writing 0 clears the tick, because Convert.ToBoolean(0) reads as
                            // false in the selection loops.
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
                    // The last grid row is the one Set_Color_CalculateTotal fills with column
                    // sums, so choosing it does nothing.
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;

                }

                // Set_Color_CalculateTotal paints column 1 LightYellow when the row's IM_Year
                // differs from Program.CurrentYear. That colour is the only marker used here to
                // block edits to another year's invoices.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // A positive IM_CommId blocks the edit. It is the same value that turns the
                // AgentName cell YellowGreen.
                if (Convert.ToInt64(dataGridView1["IM_CommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // When Validate_InvoiceEdit returns true, the user is told money has been received
                // but may still go on by answering Yes.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Result)
                {
                    DialogResult drs = MessageBox.Show("Amount Received against this bill."
                        + Environment.NewLine + "  You Want Edit This Record", "Question",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drs == DialogResult.No)
                    {
                        return;
                    }
                }

                // This check runs after the received-amount prompt, so a user who answered Yes can
                // still be stopped here. The message sends them to the GST invoice list instead.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (Result)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string gvInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + gvInvoiceNo);


                // The edit form gets SaveFlag "Edit", Flag "N" and the id, and shares this form's
                // MDI parent. Its controls are filled from the database only after Show has been
                // called.
                frmInvoiceMCFNew frmInvoice = new frmInvoiceMCFNew();
                frmInvoice.SaveFlag = "Edit";
                frmInvoice.Flag = "N";
                frmInvoice.GvId = Convert.ToInt64(GvId.ToString());
                frmInvoice.MdiParent = this.MdiParent;
                frmInvoice.Show();
                frmInvoice.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } //try
        }
        /// <summary>
        /// Closes the form; an error during closing is shown and logged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } //try
        }

        /// <summary>
        /// A fresh DataTable is created on each call and filled by ReadAll_InvoiceList_211116 using
        /// the filter and 0. The colouring pass must run after binding, because it reads and writes
        /// grid cells rather than the table.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref dt, ObjInvoiceFilter, 0);

                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Does three things in one pass: colours each data row by payment state, fills DueDays and
        /// Flag, writes DataTable sums into the last grid row, and then restores the current cell
        /// using GvId or intRow. It relies on dt still being the table bound to the grid.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops one short of the last row, which receives the totals rather than
                // a colour.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if ((dataGridView1.Rows.Count - 1) != i)
                    {
                        try
                        {
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            // Due days are worked out only for rows that still have money pending;
                            // fully paid rows keep their existing DueDays value. For example, an
                            // invoice dated 40 days ago with IM_PymtDays 30 gets 10 when
                            // chkWithPymtDays is ticked. If it were 30 days old or less it would
                            // get 0, and with the box unticked it gets the full 40.
                            TimeSpan TodaysDate = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int numOfDays = 0;
                            if (chkWithPymtDays.Checked)
                            {
                                if (TodaysDate.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    numOfDays = TodaysDate.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                numOfDays = TodaysDate.Days;
                            }
                            dataGridView1["DueDays", i].Value = numOfDays.ToString();
                        }

                        //GREEN
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) == 0)
                        {
                            // The status rules are tried in order and the first match wins. Zero
                            // pending means green with Flag C; Cash means green with C; IM_NetAmt
                            // above 0 means blue with P; IM_GrAmt above 0 means blue with P;
                            // anything else is pink with F.
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            // btnDelete_Click and Get_Selected_PaidInvoices read the Flag codes C,
                            // P and F later to decide what the user may do with a row.
                            dataGridView1["Flag", i].Value = "C";
                        }

                        //GREEN
                        else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }

                        //BLUE
                        else if (Convert.ToDouble(dataGridView1["IM_NetAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", i].Value = "P";
                        }

                        //BLUE
                        else if (Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", i].Value = "P";
                        }

                        //RED
                        else
                        {
                            // This case is reached only when money is pending, the invoice is not
                            // Cash, and both IM_NetAmt and IM_GrAmt are 0 or less.
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "F";
                        }

                        // Runs after the status rules, so an IM_RMClear of "T" replaces whatever
                        // colour and flag they chose with sea green and C.
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        // A positive IM_GrAmt also paints the identifying cells dark blue with
                        // white text. A cell's own Style wins over the row's DefaultCellStyle, so
                        // these cells keep dark blue whatever the row colour is.
                        if (Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_Date"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_LrNo"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_LrDate"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["CustName"].Style.BackColor = Color.DarkBlue;


                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_Date"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_LrNo"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_LrDate"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["CustName"].Style.ForeColor = Color.White;
                        }

                        // The YellowGreen AgentName cell is tested by Get_Selected_PaidInvoices.
                        // btnEdit_Click checks IM_CommId directly instead.
                        if (Convert.ToInt64(dataGridView1["IM_CommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception Ex)
                        {
                            // A failing row, such as one with a null or non-numeric cell, is
                            // logged with its row number and skipped without a message box, so the
                            // other rows still get coloured.
                            LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  Row " + i + " :   " + Ex.Message + " Source : " + Ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                        // This check is outside the per-row try, so an error here goes to the
                        // outer catch and ends the loop. Rows from another year get their first
                        // cells marked LightYellow, which the edit and delete handlers use to
                        // refuse the row.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.BackColor = Color.LightYellow;
                        }
                    }
                }
                // Compute sums the whole DataTable. When there are no rows, or every value is
                // null, it returns DBNull, whose text is empty, so the total cell is left as it
                // is.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg1Amt)", "") != null && dt.Compute("Sum(IM_Chrg1Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg1Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg1Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg2Amt)", "") != null && dt.Compute("Sum(IM_Chrg2Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg2Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg2Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg3Amt)", "") != null && dt.Compute("Sum(IM_Chrg3Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg3Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg3Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg4Amt)", "") != null && dt.Compute("Sum(IM_Chrg4Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg4Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg4Amt)", "");
                }
                if (dt.Compute("Sum(IM_NetAmt)", "") != null && dt.Compute("Sum(IM_NetAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_NetAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_NetAmt)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(IM_GrAmt)", "") != null && dt.Compute("Sum(IM_GrAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", "");
                }


                dataGridView1.Focus();

                // The totals row takes program-wide colours so it stands apart from the coloured
                // data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // After a reload the current cell goes back to the invoice GvId when it is set. If
                // no row has that id, r[0] throws and the outer catch reports it. With GvId at 0,
                // the old index intRow is used instead and intRow is then reset to -1, so the next
                // reload leaves the selection alone.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        //Fetch Row Index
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Expects btnDelete_Click to have set GvId and intRow first. It deletes the invoice in the
        /// database, then removes the matching row from dt locally instead of reloading, re-sorts
        /// by date and invoice number, and rebinds the grid. GvId is set to 0 before recolouring,
        /// so the selection returns to the old row index.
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

                // If no row matches, r[0] throws and the catch reports the error, but the database
                // delete at the top has already run.
                DataRow[] r = dt.Select("IM_Id='" + GvId + "'");
                int insRow = dt.Rows.IndexOf(r[0]);

                dt.Rows.RemoveAt(insRow);

                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";

                // ToTable builds a new table, so dt is replaced, and the totals that follow are
                // summed from the sorted copy.
                dt = dv.ToTable();
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = dt;

                GvId = 0;

                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } //try
        }

        /// <summary>
        /// Selects a row the same way btnEdit_Click does, then refuses the delete for four reasons:
        /// a previous-year row, a non-cash invoice with some payment state, a data-layer objection,
        /// or a GST invoice. Only after those checks does it ask for confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int selCount = 0, i;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selCount, ref GvId);
                    if (selCount > 1 || selCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (i = 0; i < dataGridView1.Rows.Count; i++)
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
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }

                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else return;
                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // A non-cash invoice with a positive bill amount and Flag C or P cannot be
                // deleted, so among credit bills only the F rows pass. For example, a credit bill
                // with nothing pending is flagged C and is refused, while a Cash bill with the
                // same amounts passes.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P")
                        && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }

                // Validate_InvoiceDelete takes the id as a string; a true result blocks the
                // delete.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                //GST INVOICE
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                // This is the same GST test btnEdit_Click uses, here with a shorter message.
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted or Edited";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string gvInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // Yes runs DELETE_Function; No is only logged. A YesNo box returns only those two
                // answers.
                switch (System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Invoice No : " + gvInvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared after either answer, so a later reload places the selection by
                // intRow and never looks for the id of a deleted invoice.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } //try
        }



        /// <summary>
        /// Prints with the "Invoice" flag, then clears Select All and unticks every row, so the
        /// next print starts with nothing selected.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } //try
        }

        /// <summary>
        /// Collects the ticked invoice ids, then picks the copy type and report file, writes each
        /// invoice through the data layer's print routine, and finally prints directly or opens the
        /// viewer. PrintFlag chooses the report and how the invoice data is written.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string Orginalduplicate = "";
                string ReportName = "";
                List<Int64> invid = new List<Int64>();

                DataGridViewRow dr = new DataGridViewRow();
                dr = this.dataGridView1.CurrentRow;
                // intRow takes the current row's index. If there is no current row, reading
                // dr.Index throws and the catch reports it.
                intRow = dr.Index;

                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // One ticked row whose column 5 is null or holds "reference" stops the
                        // whole print with a warning, even when the other ticked rows are valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            invid.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                if (invid.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int CountVal = invid.Count;
                // Delete_rpt_invoice(0) runs before any invoice is written; its return value is
                // replaced by the print calls in the loop.
                int ListResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice inv = new ABM6_Invoice.Defination.Invoice();
                char Wtihheader = 'T';


                // The InvTypeOption key in the DBSalesInvoiceList section of the company INI
                // controls where the copy type comes from. "T" opens frmInvoiceType and reads
                // Program.oGlobal.InvoiceType and ReportName afterwards; if both are empty,
                // nothing is printed.
                Orginalduplicate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (Orginalduplicate.ToString() == "T")
                    {
                        frmInvoiceType frminvType = new frmInvoiceType();
                        frminvType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        if (Originaldup == "" && ReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Otherwise the selected cmbInvoiceType item gives the copy type from Text
                        // and the report file from Text2 plus ".rpt". With nothing selected,
                        // reading Text throws and the catch reports it.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints as the "Original" copy, and the
                    // report file is chosen further down.
                    Originaldup = "Original";
                }






                // Each id is read fresh with Read_InvoiceNew before it is written. The initial 'T'
                // in Wtihheader is always replaced inside this loop by 'Y' or 'N', depending on
                // ChkWithAddress.
                for (int i = 0; i < CountVal; i++)
                {
                    long id = Convert.ToInt64(invid[i].ToString());
                    inv = Program.ObjInvoiceDL.Read_InvoiceNew(id);
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            // For Challan and Packing Slip printed without rates, only the
                            // in-memory invoice has Remarks3 set to "False" before it goes to the
                            // print routine.
                            inv.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    if (ChkWithAddress.Checked)
                    {
                        Wtihheader = 'Y';
                    }
                    else
                    {
                        Wtihheader = 'N';
                    }
                    if (PrintFlag == "InvoiceList")
                    {
                        // "InvoiceList" uses Print_InvoiceList; every other flag uses Print, with
                        // the same arguments.
                        ListResult = Program.ObjInvoiceDL.Print_InvoiceList(inv, Originaldup, Wtihheader, PrintFlag);
                    }
                    else
                    {
                        ListResult = Program.ObjInvoiceDL.Print(inv, Originaldup, Wtihheader, PrintFlag);
                    }
                }

                if (CountVal == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (CountVal != 0)
                {
                    rptViewerCustomer frmRptViewer = new rptViewerCustomer();
                    // Challan and Packing Slip both use ChallanNew.rpt. Transport, Transport-Haste
                    // and InvoiceList have fixed files, and any other flag uses the ReportName
                    // chosen above.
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
                    else if (PrintFlag == "Transport-Haste")
                    {
                        frmRptViewer.ReportName = "TransportHaste.rpt";
                        ReportName = "TransportHaste.rpt";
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
                    frmRptViewer.ParameterFieldCount = 3;
                    // The ten-slot parameter array gets only item[0], the machine id. The viewer
                    // and the direct print are both told there are 3 parameter fields.
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    if (!chkPrintPreview.Checked)
                    {
                        // Without preview the report goes straight to the printer through the
                        // static call. With preview the viewer form is shown without blocking,
                        // with the same machine id.
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        frmRptViewer.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } //try
        }

        /// <summary>
        /// Builds a comma-separated list of IM_Id values from ticked rows that are visible, and
        /// counts them in intSelRecs. For example, ticked rows with ids 12 and 15 give "12,15" and
        /// a count of 2. Ticked rows that are hidden are ignored, and an error returns null after
        /// being shown and logged.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strInvoice = "";
                intSelRecs = 0;

                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long blInv = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            blInv = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvoice = strInvoice + blInv.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Cuts off the trailing comma, which is safe only because at least one id was
                    // added.
                    strInvoice = strInvoice.Substring(0, strInvoice.Length - 1);
                }
                else
                {
                    strInvoice = "";
                }
                return strInvoice;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        //for pending or Advanced
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            // Works like Get_Selected_Invoices, but also sets Result to true when any selected row
            // has a Flag other than C or a YellowGreen AgentName cell. Result is never set back to
            // false here, so the caller must pass it in as false.
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strInvoice = "";
                intSelRecs = 0;

                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long blInv = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The YellowGreen test depends on Set_Color_CalculateTotal having
                            // painted AgentName for rows with a positive IM_CommId.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" ||
                                dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            blInv = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvoice = strInvoice + blInv.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strInvoice = strInvoice.Substring(0, strInvoice.Length - 1);
                }
                else
                {
                    strInvoice = "";
                }
                return strInvoice;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        #region EVENTS
        /// <summary>
        /// The try block is empty, so clicking a cell does nothing.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } //try
        }
        /// <summary>
        /// Takes the print flag directly instead of event arguments, passes it to
        /// Read_InvoiceData_ToPrint, and then clears Select All and every row's tick.
        /// </summary>
        private void btnTransport_Click(string Flag)
        {
            try
            {
                Read_InvoiceData_ToPrint(Flag);
                int intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } //try
        }
        #endregion
        /// <summary>
        /// Reloads through Fill_InviceGridView; any exception that escapes it is shown and logged.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }//class
}//namespace
