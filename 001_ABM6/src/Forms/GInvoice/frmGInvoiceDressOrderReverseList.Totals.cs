/*
 * Shows an invoice list in dataGridView1 from the shared DataTable dt, colours each row by payment
 * and lock state, and writes column sums into the grid's last row. FillGV loads dt and
 * Update_FillGV and DELETE_Function patch it, and each of them rebinds the grid and then calls
 * Set_Color_CalculateTotal. That method sets the Flag cell, and btnDelete_Click reads Flag, so
 * colouring must run after every rebind. The edit and delete handlers take one invoice into the
 * fields GvId and intRow and check the year lock, agent commission and data-layer rules before
 * opening the editor or deleting. Fill_InvoiceType fills the invoice-type combo from the company
 * INI file.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderReverseList : Form
    {
        /// <summary>
        /// Reads the company INI section "DBSalesGInvoiceList". InvTypeOption "T" hides the
        /// invoice-type label and combo. Any other value, including a missing key (default ""),
        /// shows them and loads one combo item per "InvoiceTypeN" key, from 0 up to the count in
        /// "InvoiceTypeCount".
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                // Holds the INI key name that stores the number of invoice-type entries.
                String INIDataPath = "InvoiceTypeCount";
                String KeyPath = "InvoiceType";
                // Has ten slots, so the configured count must be at most ten for the loop below to
                // store every entry.
                String[] result1 = new string[10];
                string itemString, a;

                string ConfigInvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // Only the exact string "T" hides the controls.
                if (ConfigInvTypeOption.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    this.cmbInvoiceType.Visible = false;
                }
                else
                {

                    lblInvoiceType.Visible = true;
                    this.cmbInvoiceType.Visible = true;

                    //Fill Combo Box Details From INI file
                    string SIZEDaTA = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", INIDataPath, "");
                    this.cmbInvoiceType.Items.Clear();
                    // The count string is parsed on every pass. An empty or non-numeric count
                    // throws, and the catch below reports it before any item is added.
                    for (int x = 0; x < Int32.Parse(SIZEDaTA.ToString()); x++)
                    {
                        KeyPath = "InvoiceType" + x.ToString();
                        result1[x] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", KeyPath, "");
                        // Each entry must contain a comma. IndexOf returns -1 without one, and
                        // Substring then throws. Only the first comma splits, so later commas stay
                        // in the second part.
                        itemString = result1[x].Substring(0, result1[x].IndexOf(','));
                        // Keeps the text after the first comma: length minus label length minus
                        // one. For "Retail,R", the label is "Retail" (6 chars), and 8 - 6 - 1 = 1
                        // gives "R".
                        result1[x] = result1[x].Substring(result1[x].IndexOf(',') + 1, result1[x].Length - itemString.Length - 1);
                        a = result1[x];
                        // The label becomes the first constructor argument and the text after the
                        // comma the third.
                        this.cmbInvoiceType.Items.Add(new AmisysItem(itemString, 0, result1[x], 0));
                    }

                    // Selects the first entry. With a count of zero, Items[0] throws and ends in
                    // the catch.
                    this.cmbInvoiceType.Text = this.cmbInvoiceType.Items[0].ToString();
                }

            }
            catch (Exception Ex)
            {
                // Builds "Err ~ form ~ method() : message Source : source", shows it in a message
                // box and writes it to the exception log. Most handlers in this form follow this
                // pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Styles the grid. It indexes columns 0 to 4 directly, so the bound data must give at
        /// least five columns or the catch reports the error.
        /// </summary>
        public void SetGv()
        {
            try
            {
                this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                this.dataGridView1.Columns[0].Width = 40;
                this.dataGridView1.Columns[1].Visible = true;
                this.dataGridView1.Columns[2].Visible = true;
                this.dataGridView1.Columns[3].Visible = true;
                this.dataGridView1.Columns[4].Visible = true;
                this.dataGridView1.Columns[2].Width = 150;

                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                // Every other row is pink unless Set_Color_CalculateTotal later gives the row its
                // own colour.
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;

                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Finds one invoice, refuses it if any lock applies, and otherwise opens
        /// frmGInvoiceSSCOrderNew in edit mode for it. The check order matters: grid-based locks
        /// come first, then the data-layer checks, with the user prompt before the GST block.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   Start.");
                int selects = 0; int k = 0;
                // With CurrentRowFlag "T", the invoice comes from Get_Selected_Invoices, which
                // reports a selection count and an id through ref. Exactly one selection is
                // required.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selects, ref GvId);
                    if (selects > 1 || selects == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // On a wrong selection count, every row's first cell, the totals row
                        // included, is set back to 0 before returning.
                        for (k = 0; k < this.dataGridView1.Rows.Count; k++)
                        {
                            this.dataGridView1[0, k].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Puts focus back on the first cell of the current row. This needs
                        // CurrentRow to be non-null.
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
                    else if (!(this.dataGridView1.Rows.Count - 1 == this.dataGridView1.CurrentRow.Index))
                    {
                        this.intRow = this.dataGridView1.CurrentRow.Index;
                        // GvId comes from the row's IM_Id cell. The same value later drives the
                        // data-layer checks, the editor and the reselect step.
                        this.GvId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Set_Color_CalculateTotal paints columns 0 to 3 LightYellow when IM_Year differs
                // from Program.CurrentYear, so this colour works as the other-year lock. Named
                // colours are compared by their string form, so a row coloured any other way
                // passes.
                if (this.dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A positive AgentCommId marks an invoice with agent commission, and such invoices
                // cannot be edited. The same test colours the AgentName cell in the list.
                if (Convert.ToInt64(this.dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)//Agent Comm
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A true result means an amount has been received against the invoice. Unlike the
                // other checks, this one only warns: answering Yes continues to the GST check.
                bool rst = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (rst)
                {
                    DialogResult result = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
                

                // A true result blocks both edit and delete here and sends the user to the other
                // invoice list.
                rst = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (rst)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + System.Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvoiceNo = this.dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvoiceNo);

                // SaveFlag, Flag and EditId are set before Show. Fill_ControlsWithData runs after
                // Show, so the editor is already open when its controls receive the invoice data.
                frmGInvoiceSSCOrderNew frmGInvoiceEdit = new frmGInvoiceSSCOrderNew();
                
                frmGInvoiceEdit.SaveFlag = "Edit";
                frmGInvoiceEdit.Flag = "N";
                frmGInvoiceEdit.EditId = Convert.ToInt64(GvId.ToString());
                frmGInvoiceEdit.MdiParent = this.MdiParent;
                frmGInvoiceEdit.Show();
                frmGInvoiceEdit.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Closes the form. Exceptions from closing are reported with the usual pattern.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Loads the full list for the filter into a fresh dt, binds it, and colours and totals it.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // Replaces the shared table. Update_FillGV and DELETE_Function later edit this
                // same instance and re-sort it.
                dt = new DataTable();
                // The last argument is 0 here. Update_FillGV passes GvId instead to fetch just one
                // record.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = dt;

                // Must run after binding, because it reads the grid cells and dt rows by the same
                // index and writes the totals into the grid.
                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// For each data row, sets the due days, the row colour and the Flag cell (C, P or F),
        /// along with cancel, return, agent and year marks. It then writes dt column sums into the
        /// grid's last row, colours that row, and reselects the invoice held in GvId or intRow.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            #region Set_Color_CalculateTotal
            try
            {
                
                
                #region Color
                int RowCount = 0; ;
                // The loop stops before the last grid row, which receives the totals. It reads
                // dt.Rows[RowCount] next to grid row RowCount, so it expects both to be in the
                // same order.
                for (RowCount = 0; RowCount < this.dataGridView1.Rows.Count - 1; RowCount++)
                {
                    
                    
                    if (this.dataGridView1.Rows.Count - 1 == RowCount || this.dataGridView1.Rows.Count == 0)
                    {
                        continue;
                    }

                    // A DBNull value passes the null test, but its string form is "", so empty
                    // cancel flags are skipped. A true flag paints the IM_EInvoiceIRN cell, if
                    // that column exists.
                    if (this.dt.Rows[RowCount]["IM_IsCancel"] != null && this.dt.Rows[RowCount]["IM_IsCancel"].ToString()!="")
                    {
                        if (Convert.ToBoolean(this.dt.Rows[RowCount]["IM_IsCancel"].ToString()) == true)
                        {
                            if (this.dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                            {
                                this.dataGridView1.Rows[RowCount].Cells["IM_EInvoiceIRN"].Style.BackColor = Color.MediumVioletRed;
                                this.dataGridView1.Rows[RowCount].Cells["IM_EInvoiceIRN"].Style.ForeColor = Color.White;
                            }
                            
                        }
                    }

                    // Errors in one row are caught per row, so the year check below and the next
                    // rows still run.
                    try
                    {
                    if (Convert.ToDouble(dataGridView1["PendingAmt", RowCount].Value.ToString()) != 0)
                    {
                        // Age of the invoice in whole days. It is computed only for rows with a
                        // non-zero pending amount.
                        TimeSpan timeDiff = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", RowCount].Value.ToString());
                        int days = 0;
                        #region Payment Days wise
                        // With chkWithPymtDays checked, only days past the payment term count. At
                        // 45 days old with IM_PymtDays 30, days is 15; at 20 days old it stays 0.
                        // Unchecked, 45 days old gives 45.
                        if (chkWithPymtDays.Checked == true)
                        {
                            if (timeDiff.Days > Int32.Parse(dataGridView1["IM_PymtDays", RowCount].Value.ToString()))
                            {
                                days = timeDiff.Days - Int32.Parse(dataGridView1["IM_PymtDays", RowCount].Value.ToString());
                            }
                        }
                        else
                        {
                            days = timeDiff.Days;
                        }
                        #endregion
                        // DueDays is written only when PendingAmt is non-zero. Other rows keep
                        // whatever the column already held.
                        dataGridView1["DueDays", RowCount].Value = days.ToString();
                    }

                    // Flag "C" (settled) is set for a pending amount of zero or less and for Cash
                    // invoices. btnDelete_Click reads this Flag when deciding what may be deleted.
                    if (Convert.ToDouble(dataGridView1["PendingAmt", RowCount].Value.ToString()) <= 0)
                    {
                        this.dataGridView1.Rows[RowCount].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1["Flag", RowCount].Value = "C";
                    }
                    else if (dataGridView1["IM_CashCredit", RowCount].Value.ToString() == "Cash")
                    {
                        this.dataGridView1.Rows[RowCount].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1["Flag", RowCount].Value = "C";
                    }
                    else
                    {
                        // This branch is reached only with a positive pending amount. Any positive
                        // received amount makes the invoice partly paid ("P"); none makes it "F".
                        if (dataGridView1["RcvdAmount", RowCount].Value != null && dataGridView1["RcvdAmount", RowCount].Value.ToString() != "" &&
                            Convert.ToDouble(dataGridView1["RcvdAmount", RowCount].Value.ToString()) > 0 &&
                            Convert.ToDouble(dataGridView1["PendingAmt", RowCount].Value.ToString()) != 0)
                        {
                            this.dataGridView1.Rows[RowCount].DefaultCellStyle.BackColor = Color.LightBlue; 
                            dataGridView1["Flag", RowCount].Value = "P";
                        }
                        else
                        {
                            this.dataGridView1.Rows[RowCount].DefaultCellStyle.BackColor = Color.LightPink; 
                            dataGridView1["Flag", RowCount].Value = "F";
                        }
                    }

                    // IM_RMClear "T" overrides the colour and the Flag chosen above, setting "C"
                    // even when an amount is still pending.
                    if (dataGridView1["IM_RMClear", RowCount].Value.ToString() == "T")
                    {
                        this.dataGridView1.Rows[RowCount].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                        dataGridView1["Flag", RowCount].Value = "C";
                    }
                    //SR Returned invoice Color
                    if (Convert.ToDouble(dataGridView1["SRAmt", RowCount].Value.ToString()) > 0)
                    {
                        // A positive SRAmt paints cells 0 to 7 dark blue with white text, so the
                        // grid needs at least eight columns. These are cell styles, so they take
                        // precedence over the row colour set above.
                        this.dataGridView1.Rows[RowCount].Cells[0].Style.BackColor = Color.DarkBlue;
                        this.dataGridView1.Rows[RowCount].Cells[1].Style.BackColor = Color.DarkBlue;
                        this.dataGridView1.Rows[RowCount].Cells[2].Style.BackColor = Color.DarkBlue;
                        this.dataGridView1.Rows[RowCount].Cells[3].Style.BackColor = Color.DarkBlue;
                        this.dataGridView1.Rows[RowCount].Cells[4].Style.BackColor = Color.DarkBlue;
                        this.dataGridView1.Rows[RowCount].Cells[5].Style.BackColor = Color.DarkBlue;
                        this.dataGridView1.Rows[RowCount].Cells[6].Style.BackColor = Color.DarkBlue;
                        this.dataGridView1.Rows[RowCount].Cells[7].Style.BackColor = Color.DarkBlue;

                        this.dataGridView1.Rows[RowCount].Cells[0].Style.ForeColor = Color.White;
                        this.dataGridView1.Rows[RowCount].Cells[1].Style.ForeColor = Color.White;
                        this.dataGridView1.Rows[RowCount].Cells[2].Style.ForeColor = Color.White;
                        this.dataGridView1.Rows[RowCount].Cells[3].Style.ForeColor = Color.White;
                        this.dataGridView1.Rows[RowCount].Cells[4].Style.ForeColor = Color.White;
                        this.dataGridView1.Rows[RowCount].Cells[5].Style.ForeColor = Color.White;
                        this.dataGridView1.Rows[RowCount].Cells[6].Style.ForeColor = Color.White;
                        this.dataGridView1.Rows[RowCount].Cells[7].Style.ForeColor = Color.White;
                    }

                    //Agent Commission
                    if (Convert.ToInt64(dataGridView1["AgentCommId", RowCount].Value.ToString()) > 0)//Agent Comm
                    {
                        // Only the AgentName cell is marked. Edit and delete test the same
                        // AgentCommId value themselves.
                        dataGridView1["AgentName", RowCount].Style.BackColor = Color.YellowGreen;
                    }
                    }
                    catch (Exception ex)
                    {
                        // The error is only logged, with the row number, and not shown to the
                        // user. The rest of that row's colouring is skipped.
                        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :  Row " + RowCount + " : " + ex.Message + " Source : " + ex.Source;
                        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    }

                    

                    // Runs after the return colouring, so on a returned invoice from another year,
                    // cells 0 to 3 end up LightYellow. That colour on column 1 is what blocks edit
                    // and delete.
                    if (dataGridView1["IM_Year", RowCount].Value.ToString() != Program.CurrentYear)
                    {
                        dataGridView1[0, RowCount].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, RowCount].Style.BackColor = Color.LightYellow;
                        dataGridView1[2, RowCount].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, RowCount].Style.BackColor = Color.LightYellow;
                    }
                }
                #endregion Color

                #region Calculate Total

                // Compute over no rows, or only null values, returns DBNull, whose string is "",
                // so no total is written. Each sum goes into the grid's last row.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GTotalAmt01", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GTotalAmt01)", "");
                }

                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GDiscAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GDiscAmt)", "");
                }

                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GTaxable", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GTaxable)", "");
                }

                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GCGST", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GCGST)", "");
                }

                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GSGST", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GSGST)", "");
                }

                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GIGST", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GIGST)", "");
                }

                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GST", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GST)", "");
                }
                


                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    this.dataGridView1["IM_BillAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_BillAmt)", "");
                }
                // Some totals are guarded by a grid column check, and the rest need the column in
                // both dt and the grid. A missing column throws into the outer catch, which skips
                // the remaining totals, the last-row colours and the reselect.
                if (dataGridView1.Columns.Contains("BankCashAmt"))
                {
                    if (dt.Compute("Sum(BankCashAmt)", "") != null && dt.Compute("Sum(BankCashAmt)", "").ToString() != "")
                    {
                        this.dataGridView1["BankCashAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(BankCashAmt)", "");
                    }
                }
                

                if (dataGridView1.Columns.Contains("GRAmt"))
                {
                    if (dt.Compute("Sum(GRAmt)", "") != null && dt.Compute("Sum(GRAmt)", "").ToString() != "")
                    {
                        this.dataGridView1["GRAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(GRAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("RDAmt"))
                {
                    if (dt.Compute("Sum(RDAmt)", "") != null && dt.Compute("Sum(RDAmt)", "").ToString() != "")
                    {
                        this.dataGridView1["RDAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(RDAmt)", "");
                    }
                }
                
                if (dataGridView1.Columns.Contains("DiscAmt"))
                {
                    if (dt.Compute("Sum(DiscAmt)", "") != null && dt.Compute("Sum(DiscAmt)", "").ToString() != "")
                    {
                        this.dataGridView1["DiscAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(DiscAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("RcvdAmount"))
                {
                    if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                    {
                        this.dataGridView1["RcvdAmount", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(RcvdAmount)", "");
                    }
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    this.dataGridView1["PendingAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
                {
                    this.dataGridView1["SRAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(SRAmt)", "");
                }
                if (dataGridView1.Columns.Contains("IM_NoofBale"))
                {
                    if (dt.Compute("Sum(IM_NoofBale)", "") != null && dt.Compute("Sum(IM_NoofBale)", "").ToString() != "")
                    {
                        this.dataGridView1["IM_NoofBale", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_NoofBale)", "");
                    }
                }

                // Here the sum is computed before the grid check, so dt itself must have the Pcs
                // column. The same holds for IM_PCS, IM_MTRS and TcsAmt.
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    if (this.dataGridView1.Columns.Contains("Pcs"))
                    {
                        this.dataGridView1["Pcs", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(Pcs)", "");
                    }
                }
                if (dt.Compute("Sum(IM_PCS)", "") != null && dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                {
                    if (this.dataGridView1.Columns.Contains("IM_PCS"))
                    {
                        this.dataGridView1["IM_PCS", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_PCS)", "");
                    }
                }

                if (dt.Compute("Sum(IM_MTRS)", "") != null && dt.Compute("Sum(IM_MTRS)", "").ToString() != "")
                {
                    if (this.dataGridView1.Columns.Contains("IM_MTRS"))
                    {
                        this.dataGridView1["IM_MTRS", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_MTRS)", "");
                    }
                }

                // Rcvd is the one total checked in both dt and the grid before summing.
                if (dataGridView1.Columns.Contains("Rcvd") && dt.Columns.Contains("Rcvd"))
                {
                    if (dt.Compute("Sum(Rcvd)", "") != null && dt.Compute("Sum(Rcvd)", "").ToString() != "")
                    {
                        this.dataGridView1["Rcvd", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(Rcvd)", "");
                    }
                }
                if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                {
                    if (this.dataGridView1.Columns.Contains("TcsAmt"))
                    {
                        this.dataGridView1["TcsAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(TcsAmt)", "");
                    }
                }
                #endregion Calc Total
                this.dataGridView1.Focus();

                // The totals row gets the colours from Program settings, which replace any
                // alternating pink.
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Reselects after a reload. A kept GvId is located by IM_Id in the re-sorted dt.
                // Otherwise the stored intRow index is used, and intRow must then be within the
                // grid's rows.
                if (intRow >= 0)//After Bill Settlement
                {
                    if (GvId > 0)
                    {
                        // This expects the kept id to still be in dt. Rows[0] throws when it is
                        // not, and the catch below logs that.
                        DataRow[] Rows = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(Rows[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // After DELETE_Function sets GvId to 0, this selects the old index of the
                        // deleted row. If row 3 was deleted, the cursor lands on the invoice that
                        // moved up into row 3. intRow is then reset to -1, so later reloads skip
                        // reselection.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion Set_Color_CalculateTotal
            
            
        }
        /// <summary>
        /// Refreshes a single invoice without reloading the whole list. It fetches just GvId, swaps
        /// that row in dt, re-sorts, rebinds and recolours. It has no catch, so errors reach the
        /// caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt1 = new DataTable();
            //Fill Edit and Agent Comm User Only New record For Query Performance
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt1, ObjInvoiceFilter, GvId);
            // If the fetch returns no row, dt keeps its old row but is still re-sorted and
            // rebound.
            if (dt1.Rows.Count > 0)
            {
                // The old row must exist in dt, because Rows[0] throws otherwise.
                DataRow[] Rows = dt.Select("IM_Id='" + GvId + "'");
                int IndexOfRow = dt.Rows.IndexOf(Rows[0]);
                dt.Rows.RemoveAt(IndexOfRow);

                // ImportRow appends the new copy at the end of dt. The sort below moves it back to
                // its date and invoice-number position.
                dt.ImportRow(dt1.Rows[0]);
            }

            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable builds a new sorted table, and dt is replaced by it. Rebinding the grid is
            // what makes the grid show it.
            dt = dv.ToTable();
            
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            // Recolouring is needed after every rebind, because the colours, Flag values and
            // totals belong to the grid rows just replaced.
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Deletes invoice GvId through the data layer, confirms the deletion, then removes that
        /// row from dt locally instead of reloading the list. The table is re-sorted and rebound,
        /// and the colours and totals are rebuilt. It reports its own errors, so btnDelete_Click
        /// carries on after a failure.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                {
                    Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                    // The id is written to the log before the delete call, so the log keeps it
                    // even if the call throws.
                    Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                    
                    LogMessage = "Record Deleted Successfully.";
                    MessageBox.Show(LogMessage,"Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    
                    // The row must still be in dt, because Rows[0] throws if the filter matches
                    // nothing.
                    DataRow[] Rows = dt.Select("IM_Id='" + GvId + "'");
                    int IndexOfRow = dt.Rows.IndexOf(Rows[0]);
                    dt.Rows.RemoveAt(IndexOfRow);

                    DataView dv = new DataView(dt);
                    dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                    // Same date-then-invoice-number order as Update_FillGV. ToTable replaces dt
                    // with a new table.
                    dt = dv.ToTable();

                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dt;

                    // Clearing GvId before recolouring makes the reselect step use intRow, because
                    // the deleted id can no longer be found in dt.
                    GvId = 0;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

    /// <summary>
    /// Finds one invoice the same way btnEdit_Click does, refuses it if any lock applies, asks for
    /// confirmation and then calls DELETE_Function.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   Start.");
                int selects = 0; int k = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selects, ref GvId);
                    if (selects > 1 || selects == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (k = 0; k < this.dataGridView1.Rows.Count; k++)
                        {
                            this.dataGridView1[0, k].Value = 0;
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
                    else if (!(this.dataGridView1.Rows.Count - 1 == this.dataGridView1.CurrentRow.Index))
                    {
                        this.intRow = this.dataGridView1.CurrentRow.Index;
                        this.GvId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // The same LightYellow other-year lock as in editing, read from column 1.
                if (this.dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A positive bill amount with Flag "C" or "P" and a non-Cash type is refused. So
                // settled or partly paid credit invoices cannot be deleted, while Cash invoices
                // and unpaid ("F") invoices go on to the next checks.
                if (Convert.ToDouble(this.dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if (this.dataGridView1["Flag", intRow].Value.ToString() == "C" || this.dataGridView1["Flag", intRow].Value.ToString() == "P")
                    {
                        if (this.dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                        {
                            LogMessage = "User can not delete this record";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                    }
                }

                // An invoice with agent commission cannot be deleted.
                if (Convert.ToInt64(this.dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // A true result from either data-layer check refuses deletion with the same
                // message. This check takes the id as a string.
                bool rst = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (rst)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                rst = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (rst)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvoiceNo = this.dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                // The prompt names the invoice by its IM_StrInvNo text. Only Yes deletes.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared whether or not the record was deleted, so a later reload does
                // not reselect it.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Calls Read_InvoiceData_ToPrintNew with "Invoice". Afterwards it unchecks chkSelectAll
        /// and sets the first cell of every grid row, the totals row included, back to 0.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int x = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (var y = 0; y < x; y++)
                {
                    this.dataGridView1[0, y].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
    }
}
