/*
 * Loads a GST invoice list into dataGridView1 and colours each row by payment state, and also
 * handles edit, delete, print and selection. FillGV fills the DataTable dt and binds it.
 * Set_Color_CalculateTotal then walks the data rows, writes DueDays, a Flag code ("C", "P" or "F")
 * and cell colours, and puts column sums into the grid's last row. The edit, delete and selection
 * methods later read those Flag values and colours, so Set_Color_CalculateTotal must have run on
 * the current binding first. The fields GvId and intRow carry the chosen invoice id and row index
 * between the button handlers, DELETE_Function and the cursor restore at the end of
 * Set_Color_CalculateTotal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{
	public partial class frmGInvoiceMDSList : Form
	{
        #region Edit Function
        /// <summary>
        /// Opens one invoice in frmGInvoiceNew for editing after a chain of guards, each of which
        /// shows a message and returns early. The guards are: exactly one target, not a
        /// previous-year row, no agent commission, a Yes answer if money was already received, and
        /// a failed IsGST check. The target id goes into the GvId field. In the current-row path
        /// the index also goes into intRow, and the later checks read the grid at intRow.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");                
                int selCount = 0;                                
                // When CurrentRowFlag is "T" the target comes from the ticked rows; any other
                // value uses the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // selCount and GvId are both passed by reference so the call can set the count
                    // of ticked rows and the chosen id.
                    Get_Selected_Invoices(ref  selCount, ref GvId);
                    if (selCount > 1 || selCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // With zero or several ticks, column 0 of every row, the last row
                        // included, is reset to 0 so the user starts the selection again.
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
                    // The grid's last row holds the column totals written by
                    // Set_Color_CalculateTotal, so a current row there is not an invoice and the
                    // handler returns.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = (long.Parse(dataGridView1["IM_Id", intRow].Value.ToString()));
                    }
                    else
                    {
                        return;
                    }
                }
                //  Select nonEditable Record
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    // Set_Color_CalculateTotal paints columns 0 to 3 LightYellow for rows whose
                    // IM_Year differs from Program.CurrentYear, so this colour test on column 1
                    // blocks editing of previous-year invoices. The colours are compared by their
                    // ToString text.
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // REstricted Agent Comm  Voucher
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {                   
                    // A positive AgentCommId marks a row with agent commission, which
                    // Set_Color_CalculateTotal also shows by colouring its AgentName cell
                    // YellowGreen.
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Check for Amount Received Against this bill
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Result == true)
                {
                    // A true result from Validate_InvoiceEdit only asks for confirmation. Yes
                    // carries on to the remaining checks; No stops here.
                    DialogResult Response = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Response == DialogResult.No)
                        return;
                }

                // Check for Is_Gst Record :
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Result==true)
                {
                    // A true result from Validate_InvoiceDelete_IsGST blocks the edit outright.
                    // The same check and message guard btnDelete_Click.
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // Read INvoice Invoice No ...
                string strNewInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strNewInvNo);

                #region Edit \ New Invoice
                // The edit form gets SaveFlag "Edit", Flag "N" and the id, and it shares this
                // form's MDI parent.
                frmGInvoiceNew Form = new frmGInvoiceNew();
                Form.SaveFlag = "Edit";
                Form.Flag = "N";
                Form.GvId = Convert.ToInt64(GvId.ToString());
                Form.MdiParent = this.MdiParent;
                Form.Show();
                // Fill_ControlsWithData is called only after Show, once SaveFlag, Flag and GvId
                // are already set on the new form.
                Form.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure in the guards or while opening the form is shown to the user and
                // written to the exception log. No edit form is opened unless Show was reached.
                LogMessage ="Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Cancel Function
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Closing is the only action. The try block just routes any close-time exception
                // to the message box and log.
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Form Functions
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // Each call starts from a new DataTable, so rows from an earlier filter never mix
                // with the new result.
                dt = new System.Data.DataTable();
                 // The filter object and 0 go to ReadAll_InvoiceList_GST, which fills dt through
                 // the ref parameter.
                 Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // dt becomes the grid's source. Set_Color_CalculateTotal then indexes dt.Rows and
                // grid rows by the same number, so this binding must be the one just filled.
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decorates every data row and then fills the totals row. For each row it writes DueDays
        /// and Flag and sets cell colours, with errors caught per row so one bad row does not stop
        /// the rest. After the loop it writes column sums of dt into the last grid row, styles that
        /// row, and moves the cursor back to the remembered invoice.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The bound stops one short of the row count, so the last grid row, which receives
                // the totals, is never coloured as an invoice.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        // Cancel
                        if (dt.Rows[i]["IM_IsCancel"] != null && dt.Rows[i]["IM_IsCancel"].ToString() != "")
                        {
                            // IM_IsCancel is read from dt.Rows[i], not from the grid, which
                            // assumes grid row i still shows dt row i. Only the IM_EInvoiceIRN
                            // cell is marked, and only when that column exists.
                            if (Convert.ToBoolean(dt.Rows[i]["IM_IsCancel"].ToString()) == true)
                            {
                                if (dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                                {
                                    dataGridView1.Rows[i].Cells["IM_EInvoiceIRN"].Style.BackColor = Color.MediumVioletRed;
                                    dataGridView1.Rows[i].Cells["IM_EInvoiceIRN"].Style.ForeColor = Color.White;
                                }
                            }
                        }

                        // This inner try covers DueDays, Flag and most colours for one row. A
                        // parse failure here is logged with the row number and the loop moves on,
                        // though the year colouring below still runs for that row.
                        try
                        {
                        // Calcultate Days After Due Date
                        if (!(Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) == 0))
                        {
                            // DueDays is computed only while PendingAmt is not zero, and it uses
                            // whole days elapsed since IM_Date.
                            TimeSpan diffrenceInDays = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int days = 0;
                            // With chkWithPymtDays ticked, only days past the payment terms count.
                            // With IM_PymtDays 30, an invoice 40 days old gives 10 and one 20 days
                            // old gives 0. Unticked, the same invoice gives 40.
                            if (chkWithPymtDays.Checked)
                            {
                                if (diffrenceInDays.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    days = diffrenceInDays.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                days = diffrenceInDays.Days;
                            }
                            dataGridView1["DueDays", i].Value = days.ToString();
                        }                                 
                        
                        // Color For Cash & Credit
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0)
                        {
                            // The branches below are tried in order. Nothing pending gives
                            // LightGreen and "C". A Cash bill also gives "C". A credit bill with a
                            // positive RcvdAmount gives LightBlue and "P". Otherwise the row gets
                            // LightPink and "F". Other handlers read "C" and "P" to refuse
                            // deletion.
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
                            // This branch is reached only with PendingAmt above zero. A bill of
                            // 1000 with 400 received is "P", while one with 0 or an empty received
                            // amount is "F".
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

                        // Claered By Bank
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            // A bank clearance flag of "T" overrides whatever the payment branches
                            // chose, setting LightSeaGreen and "C".
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }


                        // Color For SR
                        if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                        {
                            // A positive SRAmt marks the first eight cells DarkBlue with white
                            // text. Cell styles take precedence over the row's default colour set
                            // above.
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

                        // Color For Agent Comm....    Inside Agent Name
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            // This YellowGreen colour on AgentName is the marker
                            // Get_Selected_PaidInvoices tests for agent commission.
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            // Errors are only logged here with the row index, so the user sees no
                            // message and the remaining rows are still processed.
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }

                        // Color for previous Year record
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            // This colouring runs outside the inner try and after the SR
                            // colouring, so previous-year rows show LightYellow in cells 0 to 3
                            // even over DarkBlue. Edit and delete test cell 1 for this colour.
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            
                        }
                    }
                }          
           
                // Set Total---------------
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    // Compute with an empty filter sums the column over every row of dt. With no
                    // rows or only nulls it returns DBNull, whose ToString is empty, so the cell
                    // is left as it was. The same test guards each sum below, and each result goes
                    // into the grid's last row.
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
                if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                {
                    // TcsAmt is the only total that also needs a grid column of that name before
                    // it is written.
                    if (dataGridView1.Columns.Contains("TcsAmt"))
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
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
                // The totals row is styled from Program.GridViewLastRorBackColor and
                // GridViewLastRorForeColor after the sums are written.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // intRow is -1 when there is no position to restore. With GvId above zero the row
                // is found again by IM_Id, so the cursor follows the invoice even if its index in
                // dt changed.
                if (intRow >= 0)
                {
                    if (GvId>0)
                    {
                        // Assumes the id is still in dt; if it was removed, SpotRows is empty and
                        // the index throws, which the catch below logs, so the cursor
                        // stays where the grid left it.
                        System.Data.DataRow[] SpotRows = dt.Select("IM_Id = " + GvId);
                        this.intRow = dt.Rows.IndexOf(SpotRows[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // With GvId zero, as after DELETE_Function, the stored index is used once
                        // and then cleared to -1. The cursor then lands on whatever row now
                        // occupies the removed invoice's old slot.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        this.intRow = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one only logs errors without a message box,
                // because it runs as part of loading and deleting.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Deletes the invoice GvId through ObjInvoiceDL, then updates the grid without reloading
        /// from the data layer. It removes the row from dt, rebuilds dt sorted by IM_date then
        /// IM_InvoiceNo, rebinds it and recolours the rows.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice(GvId,false);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // The row is looked up by IM_Id and removed from the local table, so the grid
                // drops the deleted invoice without running the filter again.
                System.Data.DataRow SpotRow_01 = dt.Select("IM_Id='" + GvId + "'")[0];
                int Index_01 = dt.Rows.IndexOf(SpotRow_01);
                dt.Rows.RemoveAt(Index_01);

                System.Data.DataView dView = new System.Data.DataView(dt);
                dView.Sort = " IM_date Asc" + ", " + "IM_InvoiceNo Asc";
                // ToTable returns a new table in the sorted order. Assigning it back to dt keeps
                // dt and the grid in the same row order, which Set_Color_CalculateTotal relies on
                // when it reads dt.Rows[i].
                dt = dView.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                // GvId is cleared before recolouring so the cursor restore uses intRow rather than
                // searching for the removed id.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Deletes one invoice after guards similar to btnEdit_Click, each of which shows a message
        /// and returns. It also refuses paid or part-paid credit bills and rows failing
        /// Validate_InvoiceDelete, and it asks for a final confirmation that names the invoice
        /// number.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int selCount = 0;               
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref  selCount, ref GvId);
                    if (selCount > 1 || selCount == 0)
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
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = (long.Parse(dataGridView1["IM_Id", intRow].Value.ToString()));
                    }
                    else
                    {
                        return;
                    }
                }

                //  Select nonEditable Record
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                //Check If Invoice Paid then can not delete
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    // Flag comes from Set_Color_CalculateTotal. A credit bill of 1000 with 400
                    // received and 600 pending carries "P" and is refused. A Cash bill passes
                    // whatever its flag, as does any bill with IM_BillAmt of zero or less.
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }

                // REstricted Agent Comm  Voucher
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    // Agent commission blocks deletion here, just as it blocks editing.
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                //check forc Bill CancelDetails
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                // Validate_InvoiceDelete takes the id as text. A true result blocks the delete.
                if (Result == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // Check for Is_Gst Record :
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Result == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // Read Invoice No ...
                string strNewInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                #region Delete Function
                // Only Yes deletes. DELETE_Function handles and reports its own errors, so control
                // always returns here.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strNewInvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared after either answer, so a later action cannot reuse this
                // invoice's id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Print
        /// <summary>
        /// Prints the ticked invoices. It collects their ids, clears the rpt_invoice data through
        /// Delete_rpt_invoice(0), and picks the copy label and, for "Invoice", the report file.
        /// Each invoice is then read and passed to Print or Print_InvoiceList, and the report is
        /// sent to the printer or shown in rptViewerCustomer. PrintFlag chooses the report:
        /// "Invoice", "Challan", "Packing Slip", "Transport" or "InvoiceList".
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int Total_Records = dataGridView1.Rows.Count;
                string InvTypeOption = "";
                string strReportName = "";
                List<long> IdArray = new List<long>();

                System.Windows.Forms.DataGridViewRow SelectedRow = new DataGridViewRow();
                // intRow takes the current row's index here, which the next
                // Set_Color_CalculateTotal call uses when GvId is zero.
                SelectedRow = dataGridView1.CurrentRow;
                intRow = SelectedRow.Index;

                for (int i = 0; i < Total_Records; i++)
                {
                    // Convert.ToBoolean gives false for a null value and for the 0 that the clear
                    // loops write. Unlike Get_Selected_Invoices, hidden rows are not skipped, and
                    // the last grid row is scanned too.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        
                        // One ticked row whose column 5 is null or holds "reference" stops the
                        // whole print before anything is cleared or printed.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            IdArray.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (IdArray.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Records To Print...
                int counter = IdArray.Count;


                // Make delete all Rows from  rpt_invoice 
                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // WithAddress starts as 'T' but is overwritten with 'Y' or 'N' on every pass of
                // the print loop, which always runs at least once here.
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char WithAddress = 'T';

                // InvTypeOption is read from the company INI, section "DBSalesGInvoiceList",
                // defaulting to empty. Only "T" brings up the invoice-type dialog.
                InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                
                #region Invioce Print
                if (PrintFlag == "Invoice")
                {
                    if (InvTypeOption.ToString() == "T")
                    {
                        //Key COmbination so call ShowDialog()
                        ABM_6.Forms.Invoice.frmInvoiceType frmInvType = new ABM_6.Forms.Invoice.frmInvoiceType();
                        // ShowDialog blocks until frmInvoiceType closes. Its choice is read back
                        // from Program.oGlobal.InvoiceType and ReportName, and when both are empty
                        // nothing is printed.
                        frmInvType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        strReportName = Program.oGlobal.ReportName;
                        if (Originaldup == "" && strReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without the dialog, the copy label is the selected cmbInvoiceType item's
                        // Text and the report file is its Text2 with ".rpt" appended.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        strReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every non-invoice print uses the label "Original". Its report name is fixed
                    // further down by PrintFlag.
                    Originaldup = "Original";
                }
                #endregion

                

                // Each id is read again through Read_InvoiceNew, so the print uses stored data
                // rather than grid values.
                for (int i = 0; i < counter; i++)
                {
                    long SelectId = Convert.ToInt64(IdArray[i].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(SelectId);

                    //show Rate--- in Challan
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // With chkwithRate unticked, Challan and Packing Slip prints set Remarks3
                        // to "False" on the invoice object read for this print only.
                        if (!chkwithRate.Checked)
                        {
                            ((ABM6_Invoice.BaseInvoice)objInvoice).Remarks3__IM_Remarks3 = "False";
                        }
                    }

                    // Print With Or Without  Address...
                    if (ChkWithAddress.Checked)
                    {
                        WithAddress = 'Y';
                    }
                    else
                    {
                        WithAddress = 'N';
                    }
                    // InvoiceList prints go through Print_InvoiceList. Every other PrintFlag goes
                    // through Print.
                    if (PrintFlag == "InvoiceList")
                    {
                        Result = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, WithAddress, PrintFlag);
                    }
                    else
                    {
                        Result = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, WithAddress, PrintFlag);
                    }
                }

                if (counter == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (counter != 0)
                {
                    Reports.Master.rptViewerCustomer f = new Reports.Master.rptViewerCustomer();
                    // strReportName is set along with f.ReportName for the fixed reports because
                    // direct printing takes its name from strReportName, not from f. For "Invoice"
                    // it already holds the name chosen above.
                    if (PrintFlag == "Challan")
                    {
                        f.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        f.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        f.ReportName = "InvoiceList.rpt";
                        strReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        f.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        f.ReportName = strReportName.ToString();
                    }

                    f.ReportPath = Program.oGlobal.RptPath;
                    f.ParameterFieldCount = 3;
                    // Only the first of ten slots is filled, with Program.oGlobal.MacId, while the
                    // parameter count given to the viewer is 3.
                    string[] item2 = new string[10];
                    item2[0] = Program.oGlobal.MacId.ToString();
                    // With preview off, the report goes straight to the printer through the static
                    // MyDirect_PrintToPrinter and f is never shown. With preview on, MacId goes
                    // into f.item[0] and the viewer opens.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, item2);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        f.item[0] = Program.oGlobal.MacId.ToString();
                        f.Show();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Get Selected Invoice Function
        /// <summary>
        /// Returns the IM_Id values of ticked, visible rows as a comma list and sets intSelRecs to
        /// how many there are. For example, ids 12 and 15 give "12,15" with a count of 2. With
        /// nothing ticked it returns "" and 0. After an error it returns null once the message has
        /// been shown.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int Total_Records = dataGridView1.Rows.Count;
                string vReferenceDetail = "";
                intSelRecs = 0;

                for (int i = 0; i < Total_Records; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long SelectId = 0;
                        //Working For Visible Rows
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            SelectId = (long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                            vReferenceDetail = vReferenceDetail + SelectId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // Each id was added with a trailing comma, so the last character is dropped
                    // only when at least one id was added.
                    vReferenceDetail = vReferenceDetail.Substring(0, vReferenceDetail.Length - 1);
                }
                else
                {
                    vReferenceDetail = "";
                }


                return vReferenceDetail;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region Get Selected Paid Invoice
        /// <summary>
        /// Works like Get_Selected_Invoices, but also sets Result to true when any selected row is
        /// not flagged "C" or carries agent commission. Result is only ever set to true here, so
        /// the caller must pass it in as false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs,ref bool Result)
        {
            try
            {
                int Total_Records = dataGridView1.Rows.Count;
                string vReferenceDetail = "";
                intSelRecs = 0;

                for (int i = 0; i < Total_Records; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long SelectId = 0;
                        //Working For Visible Rows
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Both Flag and the YellowGreen AgentName colour come from
                            // Set_Color_CalculateTotal, so this test is only meaningful after that
                            // method has run on the current binding.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            SelectId = (long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                            vReferenceDetail = vReferenceDetail + SelectId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    vReferenceDetail = vReferenceDetail.Substring(0, vReferenceDetail.Length - 1);
                }
                else
                {
                    vReferenceDetail = "";
                }


                return vReferenceDetail;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        private void dataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Transport
        /// <summary>
        /// Prints the ticked invoices with the Transport report, then unticks chkSelectAll and
        /// writes 0 into column 0 of every row. The reset also happens when the print stopped
        /// early, because Read_InvoiceData_ToPrint catches its own errors and returns normally.
        /// </summary>
        private void btnTransport_Click(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                int Total_Records = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Total_Records; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Filter Function
        /// <summary>
        /// Hands the work to Fill_InviceGridView. Any exception that call lets through is shown and
        /// logged here.
        /// </summary>
        private void btnFilter_Click(object sender, System.EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
