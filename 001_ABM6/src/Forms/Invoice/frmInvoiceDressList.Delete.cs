/*
 * Handles the delete, print and filter actions of an invoice list grid. FillGV loads invoices into
 * the shared DataTable dt and binds it to dataGridView1, and Set_Color_CalculateTotal then colours
 * rows, fills DueDays and Flag, and writes column totals into the last row. Deleting reads the
 * chosen row into the shared fields intRow and GvId, checks cell colours, Flag and cash/credit
 * plus two data-layer validations, and asks for confirmation. DELETE_Function then removes the
 * invoice, rebuilds dt sorted by date and invoice number, and recolours. Printing collects IM_Id
 * values from rows ticked in column 0 and hands each invoice to the data layer before a report is
 * printed or previewed. Because the delete checks read the Flag values and colours that
 * Set_Color_CalculateTotal writes, it must run after every rebind.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using ABM6_Invoice.Defination;
using ABM_6.Reports;
using ABM_6.Reports.Master;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Closes the form; any exception from closing is shown and written to the exception log.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {


            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                // Every handler in this form builds its error text the same way, "Err ~ form ~
                // method() : message Source : source", so log lines can be traced back to the
                // failing handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Reloads the grid for the given filter and recolours it; this is the entry point that
        /// fills the shared table dt.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {

            try
            {

                // A fresh table is made on each load so that rows from an earlier filter never
                // carry over into the new list.
                dt = new DataTable();
                // The table is passed by reference, so the data layer fills the same dt instance
                // that is then bound and summed below.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                // Binding replaces the grid rows, which drops all earlier per-row colours and Flag
                // values, so the next line has to rebuild them.
                dataGridView1.DataSource = dt;

                // Colours, DueDays, Flag and totals all come from the freshly bound rows; without
                // this call the delete guards would read empty Flag cells.
                Set_Color_CalculateTotal();



            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Recolours every invoice row, fills DueDays and Flag, writes the column totals into the
        /// last grid row and then restores the selection. The last grid row is the totals row, so
        /// the loop stops one row short of it and never colours or flags it. Any exception is
        /// caught and written to the exception log, so a bad cell value ends the colouring at that
        /// row and skips the totals after it.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                TimeSpan dt2;
                // The bound is Rows.Count - 1, so the final grid row, which receives the totals
                // below, is left out.
                for (int i = 0; i < this.dataGridView1.Rows.Count - 1; i++)
                {
                    if (this.dataGridView1.Rows.Count - 1 != i)
                    {
                        // DueDays is only computed for invoices with an outstanding balance; fully
                        // paid rows keep whatever value the column already has.
                        if (System.Convert.ToDouble(this.dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            // The age is whole days from IM_Date to now; for example, an invoice
                            // dated 40 days ago gives dt2.Days = 40.
                            dt2 = System.DateTime.Now - System.Convert.ToDateTime(this.dataGridView1["IM_Date", i].Value.ToString());
                            int Num = 0;
                            // With the payment-days box ticked, only days past the allowed term
                            // count. With IM_PymtDays = 30, an invoice 40 days old gives Num = 10,
                            // and one 25 days old stays at 0. Unticked, the same 40-day invoice
                            // gives 40.
                            if (chkWithPymtDays.Checked)
                            {
                                if (dt2.Days > int.Parse(this.dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    Num = dt2.Days - int.Parse(this.dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                Num = dt2.Days;
                            }
                            this.dataGridView1["DueDays", i].Value = Num.ToString();

                        }
                        // Flag and row colour are chosen by the first test that matches, in this
                        // order. A zero pending amount or a Cash invoice gives green and C. A
                        // positive IM_NetAmt, or else a positive IM_GrAmt, gives blue and P.
                        // Anything else gives pink and F.
                        if (System.Convert.ToDouble(this.dataGridView1["PendingAmt", i].Value.ToString()) == 0)
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            this.dataGridView1["Flag", i].Value = "C";
                        }
                        else if (this.dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            this.dataGridView1["Flag", i].Value = "C";
                        }
                        else if (System.Convert.ToDouble(this.dataGridView1["IM_NetAmt", i].Value.ToString()) > 0)
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                            this.dataGridView1["Flag", i].Value = "P";
                        }
                        else if (System.Convert.ToDouble(this.dataGridView1["IM_GrAmt", i].Value.ToString()) > 0)
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                            this.dataGridView1["Flag", i].Value = "P";
                        }
                        else
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                            this.dataGridView1["Flag", i].Value = "F";
                        }

                        // This test runs after the chain above, so an IM_RMClear value of T
                        // overrides any earlier result with sea green and C, even for a row that
                        // was flagged F.
                        if (this.dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightSeaGreen;
                            this.dataGridView1["Flag", i].Value = "C";
                        }


                        // Rows with a positive IM_GrAmt get dark blue, white-text identity cells
                        // (the first two columns, id, number, dates and customer) on top of the
                        // row colour chosen above.
                        if (System.Convert.ToDouble(this.dataGridView1["IM_GrAmt", i].Value.ToString()) > 0)
                        {
                            this.dataGridView1.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = System.Drawing.Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.BackColor = System.Drawing.Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells["IM_Date"].Style.BackColor = System.Drawing.Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells["IM_LrNo"].Style.BackColor = System.Drawing.Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells["IM_LrDate"].Style.BackColor = System.Drawing.Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells["CustName"].Style.BackColor = System.Drawing.Color.DarkBlue;

                            this.dataGridView1.Rows[i].Cells[0].Style.ForeColor = System.Drawing.Color.White;
                            this.dataGridView1.Rows[i].Cells[1].Style.ForeColor = System.Drawing.Color.White;
                            this.dataGridView1.Rows[i].Cells["IM_Id"].Style.ForeColor = System.Drawing.Color.White;
                            this.dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.ForeColor = System.Drawing.Color.White;
                            this.dataGridView1.Rows[i].Cells["IM_Date"].Style.ForeColor = System.Drawing.Color.White;
                            this.dataGridView1.Rows[i].Cells["IM_LrNo"].Style.ForeColor = System.Drawing.Color.White;
                            this.dataGridView1.Rows[i].Cells["IM_LrDate"].Style.ForeColor = System.Drawing.Color.White;
                            this.dataGridView1.Rows[i].Cells["CustName"].Style.ForeColor = System.Drawing.Color.White;

                        }
                        // Rows with an IM_CommId above zero mark the AgentName cell yellow-green.
                        // Get_Selected_PaidInvoices later tests this exact colour, so both places
                        // must change together.
                        if (System.Convert.ToInt64(this.dataGridView1["IM_CommId", i].Value.ToString()) > 0)
                        {
                            this.dataGridView1["AgentName", i].Style.BackColor = System.Drawing.Color.YellowGreen;
                        }

                        // Rows whose IM_Year differs from Program.CurrentYear get light yellow in
                        // the first identity cells. This runs after the dark-blue block, so it
                        // overrides it on those cells. btnDelete refuses any row whose column 1
                        // has this colour.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            this.dataGridView1.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.LightYellow;
                            this.dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.LightYellow;
                            this.dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = System.Drawing.Color.LightYellow;
                            this.dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.BackColor = System.Drawing.Color.LightYellow;
                        }

                    }

                }
                // Each total is summed over every row of dt and written into the same column of
                // the last grid row. A sum that is null or converts to an empty string leaves that
                // total cell untouched.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null)
                    if (dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                        dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");

                if (dt.Compute("Sum(IM_Chrg1Amt)", "") != null)
                    if (dt.Compute("Sum(IM_Chrg1Amt)", "").ToString() != "")
                        dataGridView1["IM_Chrg1Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg1Amt)", "");

                if (dt.Compute("Sum(IM_Chrg2Amt)", "") != null)
                    if (dt.Compute("Sum(IM_Chrg2Amt)", "").ToString() != "")
                        dataGridView1["IM_Chrg2Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg2Amt)", "");

                if (dt.Compute("Sum(IM_Chrg3Amt)", "") != null)
                    if (dt.Compute("Sum(IM_Chrg3Amt)", "").ToString() != "")
                        dataGridView1["IM_Chrg3Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg3Amt)", "");

                if (dt.Compute("Sum(IM_Chrg4Amt)", "") != null)
                    if (dt.Compute("Sum(IM_Chrg4Amt)", "").ToString() != "")
                        dataGridView1["IM_Chrg4Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg4Amt)", "");

                if (dt.Compute("Sum(IM_NetAmt)", "") != null)
                    if (dt.Compute("Sum(IM_NetAmt)", "").ToString() != "")
                        dataGridView1["IM_NetAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_NetAmt)", "");

                if (dt.Compute("Sum(PendingAmt)", "") != null)
                    if (dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                        dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");

                if (dt.Compute("Sum(IM_GrAmt)", "") != null)
                    if (dt.Compute("Sum(IM_GrAmt)", "").ToString() != "")
                        dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", "");

                // Focus moves to the grid before the selection is restored below, so the restored
                // cell is the active one.
                dataGridView1.Focus();

                // The totals row takes its colours from the program-wide settings, which keeps it
                // distinct from the coloured invoice rows above it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;


                // The selection is only restored when a row index was remembered; a negative
                // intRow leaves the current cell wherever binding put it.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] DRow;
                        // When an invoice id is remembered, its row is looked up in dt by IM_Id
                        // and the grid row with the same index is selected. If no row matches,
                        // DRow[0] throws and the catch only writes the log.
                        DRow = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(DRow[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // Without a remembered id the old row index is reused once, then cleared
                        // to -1 so a later recolour does not jump back to it.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }


            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Deletes the invoice held in GvId through the data layer and then removes it from the
        /// grid without querying the database again. Callers must set GvId first and have already
        /// run the delete checks.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The data layer delete runs before the success message; if it throws, the catch
                // shows the error and the in-memory table is left unchanged.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Program.oGlobal.objLog.WriteLog(LogMessage);


                DataRow[] DeletionRow = null;
                // The id is matched as a quoted literal against IM_Id, and the first match is
                // removed from dt by its index.
                DeletionRow = dt.Select("IM_Id='" + GvId + "'");
                int Index = dt.Rows.IndexOf(DeletionRow[0]);
                dt.Rows.RemoveAt(Index);

                // After the removal the rows are re-sorted by date, then invoice number, and
                // ToTable gives a new table, so dt now points at that sorted copy.
                DataView dataView = new DataView(dt);
                dataView.Sort = " IM_date Asc, IM_InvoiceNo Asc";

                dt = dataView.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Rebinding to the new table resets the grid rows, which is why colours and totals
                // are rebuilt just below.
                dataGridView1.DataSource = dt;

                // GvId is cleared before recolouring so Set_Color_CalculateTotal restores the
                // selection by row index rather than by looking up the id that was just deleted.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Runs the delete checks in order and stops at the first one that fails. The steps are:
        /// pick the row, reject other-year rows, reject billed credit rows flagged C or P, and run
        /// the two data-layer validations. Only then does it ask for confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int MultiSelect = 0;

                // With the program-wide CurrentRowFlag set to T the target comes from the ticked
                // checkboxes; otherwise it comes from the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    // Both arguments are passed by reference, so the call can set the count of
                    // ticked rows and the id to delete.
                    Get_Selected_Invoices(ref MultiSelect, ref GvId);
                    // Exactly one ticked row is required. Zero or several show a warning, clear
                    // every tick in column 0 and move focus back to the current row's checkbox
                    // cell.
                    if (MultiSelect > 1 || MultiSelect == 0)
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
                    // With no current row there is nothing to delete, so the handler returns
                    // silently.
                    if (dataGridView1.CurrentRow == null)
                        return;

                    // The last grid row holds the totals, so choosing it does nothing. Any other
                    // row stores its index in intRow and its IM_Id in GvId for the later steps and
                    // for DELETE_Function.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }


                // This compares the colour of column 1 with light yellow, the colour
                // Set_Color_CalculateTotal gives rows outside Program.CurrentYear, so such
                // invoices cannot be deleted here.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A billed invoice (IM_BillAmt above zero) flagged C or P is refused unless it is
                // Cash. For example, a credit invoice flagged P is blocked, while a Cash one,
                // which is always flagged C, continues.
                if (System.Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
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

                bool Result;
                // A true result from the data layer means the delete is refused; false lets the
                // checks continue.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // The second validation also refuses on true, and its message sends the user to
                // the GST invoice list for such records.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (Result == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }




                string InvoiceNo;
                // The invoice number is read from the grid only to show it in the confirmation
                // prompt.
                InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                // Only Yes performs the delete. No is logged, and closing the box any other way
                // falls through without action.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }

                // GvId is cleared after the confirmation so a later action cannot pick up this
                // invoice by mistake.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Prints the ticked invoices through Read_InvoiceData_ToPrintNew with the flag "Invoice",
        /// then clears Select All and every row tick.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int totalrows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < totalrows; i++)
                {
                    // Setting column 0 to 0 unticks the row, because the print and selection
                    // methods treat the cell as Convert.ToBoolean of its value, and 0 converts to
                    // false.
                    dataGridView1[0, i].Value = 0;

                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Collects the ids of the ticked rows, sends each invoice to the data layer's print
        /// routine, then picks a report by PrintFlag and either prints it directly or shows it in
        /// the viewer.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int totalrows = dataGridView1.Rows.Count;
                string tss = "";
                string ReportName = "";
                List<long> lstInId = new List<long>();

                DataGridViewRow Curr_GrdVw_CurrRow = new DataGridViewRow();
                Curr_GrdVw_CurrRow = dataGridView1.CurrentRow;
                // The current row's index is stored in intRow, so the next
                // Set_Color_CalculateTotal run can restore the selection to it.
                intRow = Curr_GrdVw_CurrRow.Index;

                // Every grid row is scanned, so a tick on the totals row would also be read.
                for (int j = 0; j < totalrows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        // A ticked row is refused when column 5 is null or holds the text
                        // "reference". One such row stops the whole print before anything is sent.
                        if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "reference")
                            lstInId.Add(long.Parse(dataGridView1["IM_Id", j].Value.ToString()));
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                // With no ticked rows the user is warned and nothing is printed.
                if (lstInId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }
                int f7 = lstInId.Count;

                // This data-layer call runs once before the per-invoice print loop, with the
                // argument 0.
                int xx = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                ABM6_Invoice.Defination.Invoice ObjInvoice1 = new ABM6_Invoice.Defination.Invoice();
                char WithAdress = 'T';



                // The company INI key InvTypeOption under DBSalesInvoiceList decides where the
                // invoice type and report come from: T means a dialog, any other value means the
                // combo box.
                tss = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (tss.ToString() == "T")  //take it in form
                    {
                        frmInvoiceType frm = new frmInvoiceType();
                        // The dialog is modal, and its choice is read afterwards from
                        // Program.oGlobal.InvoiceType and ReportName.
                        frm.ShowDialog();

                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        // Both values empty is taken as the dialog being abandoned, so printing
                        // stops before any invoice is sent.
                        if (Originaldup == "" && ReportName == "")
                        {
                            return;
                        }
                    }
                    else //take it in cmb
                    {
                        // From the combo, Text gives the copy type and Text2 plus ".rpt" gives the
                        // report file name; with no selection the cast fails and the catch reports
                        // it.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }


                }
                else { Originaldup = "Original"; }
                // Each selected id is read again in full through the data layer and printed on its
                // own, so n ticks give n print calls.
                for (int i = 0; i < f7; i++)
                {
                    long ID;
                    ID = Convert.ToInt64(lstInId[i].ToString());
                    ObjInvoice1 = Program.ObjInvoiceDL.Read_InvoiceNew(ID);
                    // For challans and packing slips printed without the rate box ticked, Remarks3
                    // is set to "False" on the read invoice before it is printed.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                            ObjInvoice1.Remarks3__IM_Remarks3 = "False";
                    }



                    // The address choice is Y or N from ChkWithAddress, set again on every pass,
                    // so the initial T is never used.
                    if (ChkWithAddress.Checked)
                    {
                        WithAdress = 'Y';
                    }
                    else
                    {
                        WithAdress = 'N';
                    }

                    // The InvoiceList flag uses its own print routine; every other flag goes
                    // through Print with the same arguments.
                    if (PrintFlag == "InvoiceList")
                    {
                        xx = Program.ObjInvoiceDL.Print_InvoiceList(ObjInvoice1, Originaldup, WithAdress, PrintFlag);
                    }
                    else
                        xx = Program.ObjInvoiceDL.Print(ObjInvoice1, Originaldup, WithAdress, PrintFlag);
                }

                if (f7 == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (f7 != 0)
                {
                    #region protected
                    rptViewerCustomer Objrpt = new rptViewerCustomer();


                    // Challan and Packing Slip share ChallanNew.rpt. Transport and InvoiceList use
                    // their own files. Any other flag keeps the report name chosen earlier from
                    // the dialog or combo.
                    if (PrintFlag == "Challan") { Objrpt.ReportName = "ChallanNew.rpt"; ReportName = "ChallanNew.rpt"; }
                    else if (PrintFlag == "Transport") { Objrpt.ReportName = "Transport.rpt"; ReportName = "Transport.rpt"; }
                    else if (PrintFlag == "InvoiceList") { Objrpt.ReportName = "InvoiceList.rpt"; ReportName = "InvoiceList.rpt"; }
                    else if (PrintFlag == "Packing Slip") { Objrpt.ReportName = "ChallanNew.rpt"; ReportName = "ChallanNew.rpt"; }
                    else { Objrpt.ReportName = ReportName.ToString(); }

                    Objrpt.ReportPath = Program.oGlobal.RptPath;
                    // The report is given three parameter fields, and only the first array slot is
                    // filled, with the machine id.
                    Objrpt.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    // With print preview unticked the report goes straight to the printer; ticked,
                    // it opens in the viewer window with the same machine id.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        Objrpt.item[0] = Program.oGlobal.MacId.ToString();
                        Objrpt.Show();
                    }


                    #endregion
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds a comma-separated list of IM_Id values from rows that are both ticked and
        /// visible, and counts them. For example, ticked visible rows with ids 12 and 40 give
        /// "12,40" and a count of 2.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int totalrows = 0;
                totalrows = dataGridView1.Rows.Count;
                string ss = "";
                // The count is reset on entry, so the caller's earlier value never adds to the
                // result.
                intSelRecs = 0;

                for (int j = 0; j < totalrows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long ss1 = 0;
                        // Hidden rows are skipped even when ticked, so rows filtered out of view
                        // are never returned.
                        if (dataGridView1.Rows[j].Visible)
                        {

                            ss1 = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            ss = ss + ss1.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                // The trailing comma is cut off only when at least one id was added; with none,
                // the result is an empty string.
                if (intSelRecs > 0)
                    ss = ss.Substring(0, ss.Length - 1);
                else
                    ss = "";

                return ss;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On any exception the caller gets null instead of a string, while the count keeps
                // the value it had reached.
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices, and also sets Result to true when any selected row is
        /// not flagged C or has a yellow-green AgentName cell. It never sets Result to false, so
        /// the caller's starting value is kept when no row matches.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int totalrows = 0;
                totalrows = dataGridView1.Rows.Count;
                string ss = "";
                intSelRecs = 0;

                for (int j = 0; j < totalrows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long ss1 = 0;
                        if (dataGridView1.Rows[j].Visible)
                        {
                            // The yellow-green test reads the cell colour that
                            // Set_Color_CalculateTotal gives rows with an IM_CommId above zero, so
                            // it only works after the grid has been coloured.
                            if (dataGridView1["Flag", j].Value.ToString() != "C" || dataGridView1["AgentName", j].Style.BackColor == System.Drawing.Color.YellowGreen)
                            {
                                Result = true;
                            }
                            ss1 = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            ss = ss + ss1.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                    ss = ss.Substring(0, ss.Length - 1);
                else
                    ss = "";

                return ss;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices with the Transport flag through Read_InvoiceData_ToPrint,
        /// then clears Select All and every row tick.
        /// </summary>
        private void btnTransport_Click(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                int totalrows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < totalrows; i++)
                {
                    dataGridView1[0, i].Value = 0;

                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid with the current filter settings when the filter button is pressed.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the user combo with a leading "User" entry with id 0, followed by one entry per
        /// loaded user with that user's id, then shows the first entry.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // The entry with id 0 comes first, so an empty user list still leaves the combo
                // with an item to show.
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the filter type clears the list control's selection, so an id picked under the
        /// old type is not used for the new one.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }




        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }



        /// <summary>
        /// Places and sizes the filter pick list relative to the gbWork group box and picks the
        /// account group from the filter type. Customer, Agent and Haste each map to their
        /// program-wide group; any other text leaves GrpNo unchanged.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The offsets of 430 and 96 from gbWork's position, and the 420 by 350 size, fix
                // where the pop-up list appears.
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an entry in the filter list reloads the grid at once.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While the show-last-year box is ticked, any period change is forced back to MONTHWISE.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }




        /// <summary>
        /// Prints packing slips for the ticked invoices through Read_InvoiceData_ToPrintNew, then
        /// clears Select All and every row tick.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");

                int totalrows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < totalrows; i++)
                {
                    dataGridView1[0, i].Value = 0;

                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints challans for the ticked invoices through Read_InvoiceData_ToPrintNew, then clears
        /// Select All and every row tick.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");

                int totalrows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < totalrows; i++)
                {
                    dataGridView1[0, i].Value = 0;

                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }


    }
}
