/*
 * Loads an invoice list into a grid, colours each row by payment state, writes column sums into
 * the grid's last row, and handles editing and deleting from that list. FillGV reads the list into
 * the form-level table dt, binds it and calls Set_Color_CalculateTotal. Update_FillGV and
 * DELETE_Function each change one row of dt, re-sort it by date and invoice number, rebind and
 * call the same routine, so colours, flags and totals are rebuilt after each rebind. The edit and
 * delete handlers share the fields GvId and intRow with those methods: they pick one invoice, run
 * checks that can each stop the action, then open the edit form or call DELETE_Function. GET_Date
 * supplies from/to dates for filtering.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscList : Form
    {
        /// <summary>
        /// Returns the period picker's dates through the ref arguments. Only when chkshowLastyer is
        /// ticked and the company INI Year value is not 1 are they replaced by a range running from
        /// 1 April of the year that opens the Year1 setting to 31 March of a year taken from
        /// Program.CurrentYear.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked == true)
            {
                // A non-numeric Year value makes int.Parse throw, and this method has no catch, so
                // the exception reaches the caller.
                int A = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (A == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string v1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string v2 = Program.CurrentYear;

                    // Takes the first four characters of Year1 and the four characters starting at
                    // index 5 of CurrentYear; shorter strings (under 4 and under 9 characters)
                    // make Substring throw ArgumentOutOfRangeException.
                    v1 = v1.Substring(0, 4);
                    v2 = v2.Substring(5, 4);

                    // Example: if v1 becomes Y1 and v2 becomes Y2, the range is Y1-04-01 to
                    // Y2-03-31; Convert.ToDateTime parses this text with the current culture.
                    dtF = Convert.ToDateTime(v1 + "-04-01");
                    dtT = Convert.ToDateTime(v2 + "-03-31");
                }
            }
        }
        /// <summary>
        /// Rebuilds the grid's columns from the saved layout before any data is bound.
        /// AutoGenerateColumns is off, so the grid shows only the columns that layout defines and
        /// ignores other columns of dt.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The layout name DBSalesGInvoiceList is the same INI section that
                // With_Address_CheckBox reads.
                Weldano.AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref this.dataGridView1, "T");
                this.dataGridView1.AllowUserToDeleteRows = false;
                this.dataGridView1.AutoGenerateColumns = false;
                // Allowing added rows gives the grid a trailing new row. Set_Color_CalculateTotal
                // writes the totals into that row, and the edit and delete handlers refuse it as a
                // target.
                this.dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                // Message layout is form name, method name, exception message and source; it is
                // shown and then written to the exception log. Most catches in this file repeat
                // this, but those in Set_Color_CalculateTotal only log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage.ToString());
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets ChkWithAddress from the WithAddress key. Only the exact values "T" and "F" change
        /// it; any other value, an empty one included, leaves the box as it was.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string dr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (dr.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (dr.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage.ToString());
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picks one invoice, then runs checks in this order: previous-year row, agent commission,
        /// Validate_InvoiceEdit, Validate_InvoiceDelete_IsGST and e-invoice IRN. Any of them can
        /// stop the edit. An agent-commission row can only be opened read-only with SaveFlag
        /// "View". An invoice that passes opens in frmGInvoiceDressDiscNew.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                string strSaveFlag = "Edit";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelCount = 0;
                int j;
                // With CurrentRowFlag "T", the invoice comes from Get_Selected_Invoices through
                // its ref count and id. Anything but exactly one selection resets column 0 to 0 in
                // every row, totals row included, and returns.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelCount, ref this.GvId);
                    if (intSelCount > 1 || intSelCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (j = 0; j < this.dataGridView1.Rows.Count; j++)
                        {
                            this.dataGridView1[0, j].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        // Puts focus back on column 0 of the current row; this needs CurrentRow
                        // not to be null.
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last row holds the totals, not an invoice, so a current cell there makes
                    // the click do nothing.
                    if (this.dataGridView1.Rows.Count - 1 == this.dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    // GvId is kept in a field because Set_Color_CalculateTotal, Update_FillGV and
                    // DELETE_Function all read it to find the invoice's row in dt.
                    this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                }
                // Previous-year rows are recognised only by the LightYellow back colour that
                // Set_Color_CalculateTotal gives cell 1. Changing that colour there also changes
                // this rule and the matching one in btnDelete_Click.
                if (this.dataGridView1[1, this.intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }                
                // A positive AgentCommId blocks editing. Answering Yes still opens the invoice,
                // but with SaveFlag "View" instead of "Edit".
                if (Convert.ToInt64(this.dataGridView1["AgentCommId", this.intRow].Value.ToString()) > 0)
                {
                    if (MessageBox.Show("You can not edit this Record." + Environment.NewLine + "  Want you view this record ?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    { return; }
                    else
                    {
                        strSaveFlag = "View";
                    }
                }
                // A true result only asks a question: No cancels, and Yes continues to the next
                // check.
                bool IsAmountReceived = Program.ObjInvoiceDL.Validate_InvoiceEdit(this.GvId);
                if (IsAmountReceived == true)
                {
                    if (MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { return; }
                }

                // A true result here stops the action outright and points the user to the other
                // invoice list. This holds even after a downgrade to View.
                IsAmountReceived = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(this.GvId);
                if (IsAmountReceived == true)
                {                    
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";

                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    
                    return;
                }

                // DBNull in IM_EInvoiceIRN turns into an empty string and skips the warning. A
                // length above 1 counts as an IRN being present, so a one-character value does not
                // trigger the question.
                string E_Inv_IRN = dataGridView1["IM_EInvoiceIRN", intRow].Value.ToString();
                if (E_Inv_IRN.Length > 1)
                {
                    LogMessage = "E-Invoice for this bill is generated..." + Environment.NewLine;
                    LogMessage = LogMessage + "IRN No : " + E_Inv_IRN.ToString() + Environment.NewLine;
                    LogMessage = LogMessage + " Are you sure you want to Edit this Invoice ?" + Environment.NewLine;

                    if (MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { return; }
                }                

                string strInvNo = this.dataGridView1["IM_StrInvNo", this.intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + this.GvId.ToString() + " and  InvNo : " + strInvNo);


                // The form is shown first, and only then does Fill_ControlsWithData load invoice
                // GvId into it. MdiParent places it inside the same MDI parent as this list.
                frmGInvoiceDressDiscNew f = new frmGInvoiceDressDiscNew();
                f.SaveFlag = strSaveFlag;
                f.Flag = "N";
                f.GvId = Convert.ToInt64(this.GvId.ToString());
                f.MdiParent = this.MdiParent;
                f.Show();
                f.Fill_ControlsWithData(this.GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage.ToString());
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }    
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage.ToString());
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces dt with a new table that ReadAll_InvoiceList_GST fills for the given filter,
        /// passing 0 as the last argument where Update_FillGV passes GvId. It then binds the table
        /// and recomputes colours and totals.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {               

                // A new table is created here, so the previous rows are dropped.
                // Set_Color_CalculateTotal reads dt by row index and must see the same table the
                // grid is bound to.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Binding has to come before Set_Color_CalculateTotal, which writes DueDays, Flag
                // and colours into the bound grid cells.
                this.dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();                               

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage.ToString());
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Colours each invoice row, sets DueDays and the C/P/F Flag, writes column sums into the
        /// last grid row, and then restores the current row. The loop stops before the last row
        /// because that row holds the totals. A row whose colouring fails is logged and still gets
        /// its year marking; any other error is logged.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The grid row index intLp1 is also used as the row index into dt. This holds only
                // while the grid shows dt's rows in their own order, without a user sort applied.
                for (int intLp1 = 0; intLp1 < this.dataGridView1.Rows.Count - 1; intLp1++)
                {
                    if (this.dataGridView1.Rows.Count - 1 != intLp1)
                    {

                        try
                        {
                        TimeSpan ts;
                        // For unpaid rows (PendingAmt not 0), DueDays is the number of days since
                        // IM_Date. With chkWithPymtDays ticked, IM_PymtDays is subtracted and the
                        // result stays at 0 or above. Example: a 40-day-old invoice with 30
                        // payment days gives 10, and with 45 payment days gives 0.
                        if (Convert.ToDouble(this.dataGridView1["PendingAmt", intLp1].Value.ToString()) != 0)
                        {
                            ts = DateTime.Now - Convert.ToDateTime(this.dataGridView1["IM_Date", intLp1].Value.ToString());
                            int DueDays = 0;

                            if (chkWithPymtDays.Checked == true)
                            {
                                if (ts.Days > int.Parse(this.dataGridView1["IM_PymtDays", intLp1].Value.ToString()))
                                {
                                    DueDays = ts.Days - int.Parse(this.dataGridView1["IM_PymtDays", intLp1].Value.ToString());
                                }
                            }
                            else
                            { DueDays = ts.Days; }
                            this.dataGridView1["DueDays", intLp1].Value = DueDays.ToString();
                        }
                        else
                        {
                            // A settled row with a positive RcvdAmount and a non-empty R_Date gets
                            // DueDays as the days from invoice to receipt instead. Example:
                            // receipt 15 days after the invoice gives 15. Other settled rows keep
                            // whatever DueDays came with dt.
                            if (Convert.ToDouble(this.dataGridView1["RcvdAmount", intLp1].Value.ToString()) > 0 && this.dataGridView1["R_Date", intLp1].Value != null && this.dataGridView1["R_Date", intLp1].Value.ToString() != "")
                            {
                                ts = Convert.ToDateTime(this.dataGridView1["R_Date", intLp1].Value.ToString()) - Convert.ToDateTime(this.dataGridView1["IM_Date", intLp1].Value.ToString());
                                this.dataGridView1["DueDays", intLp1].Value = ts.Days;
                            }
                        }

                        // The first matching rule sets the row colour and Flag. PendingAmt at or
                        // below 0, or a Cash invoice, gives C and LightGreen. A positive SRAmt or
                        // RcvdAmount gives P and LightBlue. Anything else gives F and LightPink.
                        // btnDelete_Click later reads this Flag.
                        if (Convert.ToDouble(this.dataGridView1["PendingAmt", intLp1].Value.ToString()) <= 0)
                        {
                            this.dataGridView1.Rows[intLp1].DefaultCellStyle.BackColor = Color.LightGreen;
                            this.dataGridView1["Flag", intLp1].Value = "C";
                        }
                        else if (this.dataGridView1["IM_CashCredit", intLp1].Value.ToString() == "Cash")
                        {
                            this.dataGridView1.Rows[intLp1].DefaultCellStyle.BackColor = Color.LightGreen;
                            this.dataGridView1["Flag", intLp1].Value = "C";
                        }
                        else if (Convert.ToDouble(this.dataGridView1["SRAmt", intLp1].Value.ToString()) > 0)
                        {
                            this.dataGridView1.Rows[intLp1].DefaultCellStyle.BackColor = Color.LightBlue;
                            this.dataGridView1["Flag", intLp1].Value = "P";
                        }
                        else if (Convert.ToDouble(this.dataGridView1["RcvdAmount", intLp1].Value.ToString()) > 0)
                        {
                            this.dataGridView1.Rows[intLp1].DefaultCellStyle.BackColor = Color.LightBlue;
                            this.dataGridView1["Flag", intLp1].Value = "P";
                        }
                        else if (Convert.ToDouble(this.dataGridView1["SRAmt", intLp1].Value.ToString()) > 0)
                        {
                            this.dataGridView1.Rows[intLp1].DefaultCellStyle.BackColor = Color.LightBlue;
                            this.dataGridView1["Flag", intLp1].Value = "P";
                        }
                        else
                        {
                            this.dataGridView1.Rows[intLp1].DefaultCellStyle.BackColor = Color.LightPink;
                            this.dataGridView1["Flag", intLp1].Value = "F";
                        }

                        // IM_RMClear "T" overrides the result above with C and LightSeaGreen, so
                        // this step must stay after the rules.
                        if (this.dataGridView1["IM_RMClear", intLp1].Value.ToString() == "T")
                        {
                            this.dataGridView1.Rows[intLp1].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            this.dataGridView1["Flag", intLp1].Value = "C";
                        }

                        // A positive SRAmt also paints cells 0 to 7 dark blue with white text.
                        // Cell styles take precedence over the row default set above, so these
                        // cells keep this look.
                        if (Convert.ToDouble(this.dataGridView1["SRAmt", intLp1].Value.ToString()) > 0)
                        {
                            this.dataGridView1.Rows[intLp1].Cells[0].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[intLp1].Cells[1].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[intLp1].Cells[2].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[intLp1].Cells[3].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[intLp1].Cells[4].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[intLp1].Cells[5].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[intLp1].Cells[6].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[intLp1].Cells[7].Style.BackColor = Color.DarkBlue;

                            this.dataGridView1.Rows[intLp1].Cells[0].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[intLp1].Cells[1].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[intLp1].Cells[2].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[intLp1].Cells[3].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[intLp1].Cells[4].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[intLp1].Cells[5].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[intLp1].Cells[6].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[intLp1].Cells[7].Style.ForeColor = Color.White;
                        }

                        // Marks agent-commission rows in the AgentName cell only. The edit and
                        // delete handlers test AgentCommId itself, not this colour.
                        if (Convert.ToInt64(this.dataGridView1["AgentCommId", intLp1].Value.ToString()) > 0)
                        {
                            this.dataGridView1["AgentName", intLp1].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            // No message box is shown here, and one bad row does not stop the
                            // loop. Besides the year marking, the cancel check below still runs
                            // for this row.
                            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + intLp1 + " : " + ex.Message.ToString() + " Source : " + ex.Source.ToString();
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }

                        // Rows whose IM_Year differs from Program.CurrentYear get LightYellow on
                        // cells 0 to 3, which the handlers use to refuse edits and deletes. This
                        // code is outside the inner try, so an exception here goes to the outer
                        // catch and skips all later rows and the totals.
                        if (this.dataGridView1["IM_Year", intLp1].Value.ToString() != Program.CurrentYear)
                        {
                            this.dataGridView1[0, intLp1].Style.BackColor = Color.LightYellow;
                            this.dataGridView1[1, intLp1].Style.BackColor = Color.LightYellow;
                            this.dataGridView1[2, intLp1].Style.BackColor = Color.LightYellow;
                            this.dataGridView1[3, intLp1].Style.BackColor = Color.LightYellow;
                            this.dataGridView1.Rows[intLp1].Cells[0].Style.ForeColor = Color.Black;
                            this.dataGridView1.Rows[intLp1].Cells[1].Style.ForeColor = Color.Black;
                            this.dataGridView1.Rows[intLp1].Cells[2].Style.ForeColor = Color.Black;
                            this.dataGridView1.Rows[intLp1].Cells[3].Style.ForeColor = Color.Black;                           
                        }
                        // IM_IsCancel is read from dt, not the grid, so it need not be a visible
                        // column. An empty or DBNull value is skipped, and a non-boolean string
                        // makes Convert.ToBoolean throw to the outer catch.
                        if (dt.Rows[intLp1]["IM_IsCancel"] != null)
                        {
                            if (dt.Rows[intLp1]["IM_IsCancel"].ToString() != "")
                            {
                                if (Convert.ToBoolean(dt.Rows[intLp1]["IM_IsCancel"].ToString()) == true)
                                {                                    
                                    // Cancelled rows are painted MediumVioletRed only when the
                                    // layout includes an IM_EInvoiceIRN column. This replaces the
                                    // earlier row default, but cell-level colours set above still
                                    // show.
                                    if (this.dataGridView1.Columns.Contains("IM_EInvoiceIRN")==true)
                                    {
                                        this.dataGridView1.Rows[intLp1].DefaultCellStyle.BackColor = Color.MediumVioletRed;
                                        this.dataGridView1.Rows[intLp1].DefaultCellStyle.ForeColor = Color.White;                                                                          
                                    }
                                    
                                }                                
                            }
                        }
                    }
                }

                // Each sum covers every row of dt. It is written only when not empty: Compute
                // returns DBNull when no rows or values exist, and DBNull prints as an empty
                // string, so that total cell is left alone. Example: amounts of 100 and 250 put
                // 350 in the last row. Columns written without a Contains check must exist in both
                // dt and the grid, or the outer catch skips the remaining totals.
                if(dt.Compute("Sum(IM_GTotalAmt01)", "")!=null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() !="")
                {
                    this.dataGridView1["IM_GTotalAmt01", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }
                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GDiscAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }
                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GTaxable", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }
                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GCGST", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                }
                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GSGST", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                }
                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GIGST", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                }
                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GST", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                }
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    this.dataGridView1["IM_BillAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }

                // Optional columns are summed only when the grid layout contains them, and dt must
                // then also have the column.
                if (dataGridView1.Columns.Contains("BankCashAmt") == true)
                {
                    if (dt.Compute("Sum(BankCashAmt)", "") != null && dt.Compute("Sum(BankCashAmt)", "").ToString() != "")
                    {
                        this.dataGridView1["BankCashAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(BankCashAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("GRAmt") == true)
                {
                    if (dt.Compute("Sum(GRAmt)", "") != null && dt.Compute("Sum(GRAmt)", "").ToString() != "")
                    {
                        this.dataGridView1["GRAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(GRAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("RDAmt") == true)
                {
                    if (dt.Compute("Sum(RDAmt)", "") != null && dt.Compute("Sum(RDAmt)", "").ToString() != "")
                    {
                        this.dataGridView1["RDAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RDAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("DiscAmt") == true)
                {
                    if (dt.Compute("Sum(DiscAmt)", "") != null && dt.Compute("Sum(DiscAmt)", "").ToString() != "")
                    {
                        this.dataGridView1["DiscAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(DiscAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("RcvdAmount") == true)
                {
                    if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                    {
                        this.dataGridView1["RcvdAmount", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                    }
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    this.dataGridView1["PendingAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
                {
                    this.dataGridView1["SRAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                }
                // Here Compute runs before the grid check, so dt must have the summed column even
                // when the layout omits it, because Compute throws on an unknown column name. The
                // same holds for IM_PCS and IM_MTRS below.
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                   if(dataGridView1.Columns.Contains("Pcs"))
                    { this.dataGridView1["Pcs", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", ""); }
                }
                if (dt.Compute("Sum(IM_PCS)", "") != null && dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_PCS") == true)
                    { this.dataGridView1["IM_PCS", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PCS)", ""); }
                }
                if (dt.Compute("Sum(IM_MTRS)", "") != null && dt.Compute("Sum(IM_MTRS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_MTRS") == true)
                    { this.dataGridView1["IM_MTRS", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_MTRS)", ""); }
                }
                if (dataGridView1.Columns.Contains("TcsAmt") == true)
                {
                    if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                    {
                        this.dataGridView1["TcsAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
                }
                dataGridView1.Focus();
                // The totals row gets the program-wide last-row colours after all sums are
                // written.
                dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Restores the selection. With a GvId, the row is looked up in dt by id, since a
                // re-sort may have moved it. With no GvId, the stored intRow is used and then
                // reset to -1. A negative intRow leaves the current cell unchanged.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        // Assumes the id is still in dt. If it is missing, NRows[0] throws and the
                        // outer catch logs it.
                        DataRow[] NRows = dt.Select("IM_Id = " + this.GvId.ToString());
                        intRow = dt.Rows.IndexOf(NRows[0]);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source.ToString();
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads only invoice GvId with the stored ObjInvoiceFilter and swaps its row in dt for
        /// the fresh one. It then re-sorts by IM_date and IM_InvoiceNo, rebinds and recomputes. If
        /// the reload returns no row, dt only gets re-sorted. There is no catch, so a GvId not
        /// found in dt makes NRows[0] throw to the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt1 = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt1, ObjInvoiceFilter, GvId);
            DataRow[] NRows;
            int Index;
            if (dt1.Rows.Count > 0)
            {
                NRows = dt.Select("IM_Id='" + this.GvId + "'");
                Index = dt.Rows.IndexOf(NRows[0]);
                dt.Rows.RemoveAt(Index);
                // ImportRow appends the fresh row at the end of dt, which is why the table is
                // re-sorted next.
                dt.ImportRow(dt1.Rows[0]);
            }
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable builds a new table, so dt now refers to a different object whose row
            // positions follow the sort. The selection step in Set_Color_CalculateTotal finds GvId
            // again by id for this reason.
            dt = dv.ToTable();
            this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            this.dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
            
        }
        /// <summary>
        /// Deletes invoice GvId through DeleteInvoice with false as its second argument and reports
        /// success. It then removes the row from dt, re-sorts, rebinds and recomputes. An exception
        /// after the DeleteInvoice call is shown and logged, and the grid is left unrefreshed.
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

                DataRow[] NRows = dt.Select("IM_Id='" + this.GvId + "'");
                int Index = dt.Rows.IndexOf(NRows[0]);
                dt.Rows.RemoveAt(Index);

                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = dt;
                // GvId is cleared before the recompute, so Set_Color_CalculateTotal selects by the
                // old intRow. The selection then lands on whatever row now sits at the deleted
                // row's index, and intRow is reset to -1.
                this.GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage.ToString());
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Uses the same selection step as btnEdit_Click, then refuses the delete in these cases: a
        /// previous-year row, a non-cash bill with positive IM_BillAmt and Flag C or P, a positive
        /// AgentCommId, or a true result from Validate_InvoiceDelete or
        /// Validate_InvoiceDelete_IsGST. An IRN only asks for confirmation. The delete happens only
        /// after a final Yes.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelCount = 0; int j;
                if (Program.oGlobal.CurrentRowFlag == "T")
                { 
                    Get_Selected_Invoices(ref intSelCount, ref this.GvId);
                    if (intSelCount > 1 || intSelCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (j = 0; j < this.dataGridView1.Rows.Count; j++)
                        {
                            this.dataGridView1[0, j].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (this.dataGridView1.Rows.Count - 1 == this.dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                }
                
                if (this.dataGridView1[1, this.intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // Example: a credit bill of 500 with Flag P is refused. The same bill marked Cash,
                // or one with Flag F, passes this check. A bill amount of 0 skips the check
                // entirely.
                if (Convert.ToDouble(this.dataGridView1["IM_BillAmt", this.intRow].Value.ToString()) > 0)
                {
                    if ((this.dataGridView1["Flag", this.intRow].Value.ToString() == "C" ||
                        this.dataGridView1["Flag", this.intRow].Value.ToString() == "P") && dataGridView1["IM_CashCredit", this.intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";

                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        return;
                    }
                   

                }
                if (Convert.ToInt64(this.dataGridView1["AgentCommId", this.intRow].Value.ToString()) > 0)
                {                   
                    LogMessage = "User can not delete this record ... Agent Commission Generated";

                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);

                    return;
                }
                
                string E_Inv_IRN = dataGridView1["IM_EInvoiceIRN", intRow].Value.ToString();
                if (E_Inv_IRN.Length > 1)
                {
                    LogMessage = "E-Invoice for this bill is generated..." + Environment.NewLine;
                    LogMessage = LogMessage + "IRN No : " + E_Inv_IRN.ToString() + Environment.NewLine;
                    LogMessage = LogMessage + "Are you sure you want to Delete this Invoice ?" + Environment.NewLine;

                    if (MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { return; }
                }

                // A true result blocks the delete with no option to continue, unlike
                // Validate_InvoiceEdit in btnEdit_Click.
                bool IsAmountReceived = Program.ObjInvoiceDL.Validate_InvoiceDelete(this.GvId.ToString());
                if (IsAmountReceived == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";                    

                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    
                    return;
                }
                IsAmountReceived = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(this.GvId);
                if (IsAmountReceived == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";

                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);

                    return;
                }

                string strInvNo = this.dataGridView1["IM_StrInvNo", this.intRow].Value.ToString();
                // Only Yes deletes and No is logged; any other result does nothing.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is reset whatever the answer, so after No the next recompute selects by
                // intRow instead of by this id.
                this.GvId = 0;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage.ToString());
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
