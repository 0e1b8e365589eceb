/*
 * Lists invoices from Program.ObjInvoiceDL in dataGridView1 and lets the user edit or delete one
 * of them. FillGV loads the shared table dt and binds it to the grid. Set_Color_CalculateTotal
 * then colours each row by its payment state, writes the Flag and DueDays cells, and puts the
 * column totals into the last grid row. The edit and delete handlers pick one invoice in one of
 * two ways, depending on Program.oGlobal.CurrentRowFlag: from the ticks in column 0, which
 * dataGridView1_CellClick toggles, or from the current row. They then refuse the action based on
 * the colours and Flag values left by the colouring pass, so that pass must have run first. GvId,
 * intRow and dt are state shared across these methods.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Reflection;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    #region Public Partial Class GInveoiceEVRARAList : Form
    public partial class frmGInvoiceEVRARAList : Form
    {
        //************************ Developer Section SART ***********************

        #region With Address Label CheckBox Section START
        public void With_Address_CheckBox()
        {
            try
            {
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion With Address Label CheckBox Section END


        #region Fill Combo Invoice Type in frmInvoiceList Section START
        /// <summary>
        /// Fills cmbInvoiceType from the DBSalesGInvoiceList section of the company INI file, or
        /// hides the combo and its label when InvTypeOption is "T". Any failure, such as a missing
        /// count, an entry with no comma, or more than ten entries, ends in the catch. The catch
        /// shows and logs the error, leaving whatever items were already added.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string strKey;
                string[] strArray = { "", "", "", "", "", "", "", "", "", "" };
                string strcount, strSORef, strDefault;
                string strAll;
                strAll = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // A "T" option returns before any items are read, so the combo stays hidden and
                // empty.
                if (strAll.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                    return;
                }
                lblInvoiceType.Visible = true;
                cmbInvoiceType.Visible = true;
                // InvoiceTypeCount must parse as an integer and must not exceed ten, the size of
                // strArray; each key read is InvoiceType0 up to InvoiceType(count-1).
                strcount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceTypeCount", "");
                for (int i = 0; i < int.Parse(strcount.ToString()); ++i)
                {
                    strKey = "InvoiceType" + i.ToString();
                    strArray[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", strKey, "");
                    // Each entry is split at its first comma: for "Retail,R", strDefault becomes
                    // "Retail", and the length 8 - 6 - 1 = 1 leaves strArray[i] as "R".
                    strDefault = strArray[i].Substring(0, strArray[i].IndexOf(','));
                    strArray[i] = strArray[i].Substring(strArray[i].IndexOf(',') + 1, strArray[i].Length - strDefault.Length - 1);
                    strSORef = strArray[i];
                    // Items are appended without clearing the list first, so calling this method
                    // again adds every entry a second time.
                    cmbInvoiceType.Items.Add(new AmisysItem(strDefault, 0, strArray[i]));
                }
                // Selects the first configured type; with a count of zero, Items[0] throws and the
                // catch reports it.
                cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Fill Combo Invoice Type in frmInvoiceList Section END

        #region Set GridView Section START
        /// <summary>
        /// Applies fixed styling to dataGridView1 by column position, so the bound table must put
        /// its columns in the expected order. A grid with fewer than five columns throws here and
        /// lands in the catch.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                //[0] Column Settings
                dataGridView1.Columns[0].Width = 40;
                //[1] Column Settings
                dataGridView1.Columns[1].Visible = true;
                //[2] Column Settings
                dataGridView1.Columns[2].Visible = true;
                //[3] Column Settings
                dataGridView1.Columns[3].Visible = true;
                //[4] Column Settings
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                // This white and pink alternation only shows where no row style is set; the row
                // DefaultCellStyle colours set by Set_Color_CalculateTotal take precedence over
                // it.
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Set GridView Section END

        /// <summary>
        /// Opens the chosen invoice in frmGInvoiceNew for editing after a chain of checks, each of
        /// which can stop with a message. The checks are: exactly one selection, not a prior-year
        /// row, no agent commission, confirmation if money was received, and not a GST invoice
        /// handled elsewhere.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRec = 0;
                // With CurrentRowFlag "T", selection comes from the ticks in column 0; otherwise
                // the current row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // intSelRec and GvId are passed by ref to the two-argument selection helper;
                    // only a count of exactly one lets the edit continue.
                    Get_Selected_Invoices(ref intSelRec, ref GvId);
                    if (intSelRec > 1 || intSelRec == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // A wrong tick count clears the tick in every row, so the user starts the
                        // selection again from nothing.
                        for (int intSel = 0; intSel < dataGridView1.Rows.Count; intSel++)
                        {
                            dataGridView1[0, intSel].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow != null)
                    {
                        // The last grid row holds the totals written by Set_Color_CalculateTotal,
                        // so choosing it, or having no current row, returns silently.
                        if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else { return; }
                    }
                    else { return; }
                }
                // Prior-year rows are recognised only by the LightYellow back colour that
                // Set_Color_CalculateTotal gives cell 1, so this check depends on that pass having
                // run.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // An invoice with an agent commission id above zero is locked against editing.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // A true result here still allows the edit, but only if the user answers Yes to
                // the received-amount question.
                bool bResult = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (bResult)
                {
                    DialogResult dResult1 = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dResult1 == DialogResult.No)
                        return;
                }
                // When this check returns true, the invoice cannot be edited from this list, and
                // the message points the user to the main invoice list instead.
                bResult = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (bResult)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo + "");
                // The edit form gets its mode flags and GvId before Show and is filled with the
                // invoice data only after Show; it opens as a child of this form's MDI parent.
                frmGInvoiceNew frmInvoiceNew = new frmGInvoiceNew();
                frmInvoiceNew.SaveFlag = "Edit";
                frmInvoiceNew.Flag = "N";
                frmInvoiceNew.GvId = Convert.ToInt64(GvId.ToString());
                frmInvoiceNew.MdiParent = MdiParent;
                frmInvoiceNew.Show();
                frmInvoiceNew.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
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
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Fill DataGridView1(GridView) Section START
        /// <summary>
        /// Reloads the grid for the given filter: the data layer fills a fresh table, which is
        /// bound and then coloured and totalled.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A new DataTable each call means dt always holds only the latest query, and every
                // later lookup by IM_Id searches that result.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Colouring must follow binding because it reads and writes grid cells by row
                // index that mirror the rows of dt.
                Set_Color_CalculateTotal();
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Fill DataGridView1(GridView) Section END

        #region Set Color and Calculate Total
        /// <summary>
        /// Walks every data row to set its colours and the Flag and DueDays cells, then writes the
        /// column totals into the last grid row and restores the cursor. Errors only go to the
        /// exception log here; no message box is shown, so a refill never interrupts the user.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops one short of the grid's row count, so the last row, which
                // receives the totals, is never coloured as an invoice.
                for (int intRec = 0; intRec < (dataGridView1.Rows.Count - 1); intRec++)
                {
                    if (dataGridView1.Rows.Count - 1 != intRec)
                    {
                        // Only cancelled rows whose IM_IsCancel text converts to true get the
                        // violet IRN cell, and only when the grid shows that column.
                        if (dt.Rows[intRec]["IM_IsCancel"] != null && dt.Rows[intRec]["IM_IsCancel"].ToString() != "")
                        {
                            if (Convert.ToBoolean(dt.Rows[intRec]["IM_IsCancel"].ToString()))
                            {
                                if (dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                                {
                                    dataGridView1.Rows[intRec].Cells["IM_EInvoiceIRN"].Style.BackColor = Color.MediumVioletRed;
                                    dataGridView1.Rows[intRec].Cells["IM_EInvoiceIRN"].Style.ForeColor = Color.White;
                                }
                            }
                        }
                        // This inner try makes a bad value in one row log that row's number and
                        // move on to the next row; the year check below still runs for that row.
                        try
                        {
                        // DueDays is written only while an amount is pending. For an invoice dated
                        // 40 days ago with IM_PymtDays 30, ticking chkWithPymtDays gives 10, and
                        // 20 days ago gives 0; unticked, it gives the full 40.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", intRec].Value.ToString()) != 0)
                        {
                            TimeSpan interval = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", intRec].Value.ToString());
                            int days = 0;
                            if (chkWithPymtDays.Checked)
                            {
                                if (interval.Days > int.Parse(dataGridView1["IM_PymtDays", intRec].Value.ToString()))
                                {
                                    days = interval.Days - int.Parse(dataGridView1["IM_PymtDays", intRec].Value.ToString());
                                }
                            }
                            else
                            {
                                days = interval.Days;
                            }
                            dataGridView1["DueDays", intRec].Value = days.ToString();
                        }
                        // Flag cases, in order: "C" (cleared) if nothing is pending or the sale is
                        // Cash; otherwise "P" or "F" based on RcvdAmount, with "F" also for an
                        // empty received amount. Delete and the paid-selection check read these
                        // letters.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", intRec].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[intRec].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", intRec].Value = "C";
                        }
                        else
                            if (dataGridView1["IM_CashCredit", intRec].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[intRec].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", intRec].Value = "C";
                        }
                        else
                                if (dataGridView1["RcvdAmount", intRec].Value != null
                            && dataGridView1["RcvdAmount", intRec].Value.ToString() != "")
                        {
                            // For example, a credit invoice with 500 pending and 200 received
                            // becomes LightBlue "P", while one with 0 received becomes LightPink
                            // "F".
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", intRec].Value.ToString()) > 0
                                && Convert.ToDouble(dataGridView1["PendingAmt", intRec].Value.ToString()) != 0)
                            {
                                dataGridView1.Rows[intRec].DefaultCellStyle.BackColor = Color.LightBlue;
                                dataGridView1["Flag", intRec].Value = "P";
                            }
                            else
                            {
                                dataGridView1.Rows[intRec].DefaultCellStyle.BackColor = Color.LightPink;
                                dataGridView1["Flag", intRec].Value = "F";
                            }
                        }
                        else
                        {
                            dataGridView1.Rows[intRec].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", intRec].Value = "F";
                        }
                        //Payment Received by Rem and EvraRa clear
                        if (dataGridView1["IM_RMClear", intRec].Value.ToString() == "T")
                        {
                            // Placed after the payment chain so that a row cleared this way ends
                            // as LightSeaGreen "C", overriding whatever that chain chose.
                            dataGridView1.Rows[intRec].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", intRec].Value = "C";
                        }
                        // Sales-return rows get cell-level styles on the first eight cells; cell
                        // styles win over the row colour set above, so those cells stay dark blue
                        // whatever the Flag.
                        if (Convert.ToDouble(dataGridView1["SRAmt", intRec].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[intRec].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intRec].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intRec].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intRec].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intRec].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intRec].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intRec].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intRec].Cells[7].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intRec].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intRec].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intRec].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intRec].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intRec].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intRec].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intRec].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intRec].Cells[7].Style.ForeColor = Color.White;
                        }
                        // The YellowGreen AgentName cell also acts as a marker:
                        // Get_Selected_PaidInvoices tests this exact colour to detect commissioned
                        // rows.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", intRec].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", intRec].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception objErr)
                        {
                            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + intRec + " : " + objErr.Message + " Source : " + objErr.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                        // Rows whose IM_Year differs from Program.CurrentYear have their first
                        // four cells painted LightYellow; cell 1 is the marker the edit and delete
                        // handlers check before refusing.
                        if (dataGridView1["IM_Year", intRec].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, intRec].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, intRec].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, intRec].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, intRec].Style.BackColor = Color.LightYellow;
                        }
                    }
                }
                // Each total is summed over every row in dt, whatever the grid shows. On an empty
                // table Compute returns DBNull, whose text is empty, so the total cell is left
                // untouched.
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
                // TcsAmt is written only when the grid has that column, unlike the totals above,
                // which assume their columns exist.
                if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("TcsAmt"))
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
                }
                dataGridView1.Focus();
                // The last row takes the program-wide totals colours, which also sets it apart
                // from the invoice rows coloured above.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Restores the cursor after a refill: with GvId set, the row is found again by
                // IM_Id since its index may have moved. If no row in dt has that IM_Id,
                // foundRows[0] throws and the catch below logs it, leaving the cursor
                // where it is.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] foundRows;
                        foundRows = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(foundRows[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // Without a GvId, the saved index is used once and then set to -1, so a
                        // later refill leaves the cursor alone unless a handler sets intRow again.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Set Color and Calculate Total

        #region Delete Function Section START
        /// <summary>
        /// Deletes invoice GvId through the data layer and then updates the grid locally, without
        /// querying again: it removes the row from dt, re-sorts, rebinds and recolours. If the
        /// data-layer delete throws, the catch reports it and dt is left unchanged.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The success message is shown as soon as the data-layer call returns, before the
                // local table is updated.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                DataRow[] foundRows;
                // IM_Id is matched as quoted text here; a missing row makes foundRows[0] throw and
                // ends in the catch after the database delete has already happened.
                foundRows = dt.Select("IM_Id='" + GvId + "'");
                int Index = dt.Rows.IndexOf(foundRows[0]);
                dt.Rows.RemoveAt(Index);
                // ToTable returns a new sorted table, which replaces dt, so the grid must be
                // rebound to the new dt.
                DataView dataView_new = new DataView(dt);
                dataView_new.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dataView_new.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Clearing GvId before recolouring makes the cursor restore use the old intRow.
                // For example, deleting the invoice at index 5 leaves the cursor on whatever row
                // now sits at index 5.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Delete Function Section END

        #region BtnDelete Click Function Section START
        /// <summary>
        /// Deletes one invoice after checks similar to those for edit: one selection, not
        /// prior-year, not paid, no agent commission, and allowed by the data layer. Only then does
        /// it ask for confirmation and call DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRec = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRec, ref GvId);
                    if (intSelRec > 1 || intSelRec == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int intSel = 0; intSel < dataGridView1.Rows.Count; intSel++)
                        {
                            dataGridView1[0, intSel].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow != null)
                    {
                        if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // A billed credit invoice flagged "C" or "P" has money against it and is blocked;
                // Cash invoices pass this check even though their Flag is "C".
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // A true result from Validate_InvoiceDelete means the invoice may not be deleted.
                bool bResult = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (bResult)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                bResult = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (bResult)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // Only a Yes answer deletes; No is logged, and any other result does nothing.
                DialogResult result = MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                    default:
                        break;
                }
                // GvId is reset whatever the user answered, so the next action must select an
                // invoice again.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion BtnDelete Click Function Section END

        /// <summary>
        /// Returns the IM_Id values of the ticked, visible rows as one comma-separated string, and
        /// puts their count in intSelRecs. For example, ticked ids 12 and 15 give "12,15" and 2; no
        /// ticks give "" and 0; an error returns null after reporting it.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intRecs;
                intRecs = dataGridView1.Rows.Count;
                string Temp;
                Temp = "";
                intSelRecs = 0;
                for (int intRec = 0; intRec < intRecs; intRec++)
                {
                    // The tick cell holds 1 or 0 from the cell-click handler; Convert.ToBoolean
                    // maps 1 to true, and a null value to false, which leaves that row unselected.
                    if (Convert.ToBoolean(dataGridView1[0, intRec].Value))
                    {
                        // This local GvId hides the form's field of the same name, so collecting
                        // ids never changes the selected invoice.
                        long GvId;
                        GvId = 0;
                        if (dataGridView1.Rows[intRec].Visible)
                        {
                            GvId = long.Parse(dataGridView1["IM_Id", intRec].Value.ToString());
                            Temp = Temp + GvId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Removes the trailing comma that the loop leaves after the last id.
                    Temp = Temp.Substring(0, Temp.Length - 1);
                }
                else
                {
                    Temp = "";
                }
                return Temp;
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds the same comma-separated id list and count as Get_Selected_Invoices. It also sets
        /// Result to true when any ticked, visible row is not flagged "C" or carries the
        /// YellowGreen agent-commission marker. Result is only ever set to true here, so the
        /// caller's initial value stands when every selected row passes.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int intRecs;
                intRecs = dataGridView1.Rows.Count;
                string Temp;
                Temp = "";
                intSelRecs = 0;
                for (int intRec = 0; intRec < intRecs; intRec++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRec].Value))
                    {
                        long GvId;
                        GvId = 0;
                        if (dataGridView1.Rows[intRec].Visible)
                        {
                            // Both tests read values written by Set_Color_CalculateTotal, so they
                            // are only meaningful after that pass has run on the current data.
                            if (dataGridView1["Flag", intRec].Value.ToString() != "C" || dataGridView1["AgentName", intRec].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            GvId = long.Parse(dataGridView1["IM_Id", intRec].Value.ToString());
                            Temp = Temp + GvId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    Temp = Temp.Substring(0, Temp.Length - 1);
                }
                else
                {
                    Temp = "";
                }
                return Temp;
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #region dataGridView1 CellClick
        /// <summary>
        /// Toggles the tick in column 0 of the current row on any cell click, ignoring header
        /// clicks and the totals row.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                    return;
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                // Only the exact text "1" counts as ticked; any other value, including null,
                // becomes 1.
                if (dataGridView1[0, dataGridView1.CurrentRow.Index].Value != null && dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString() == "1")
                {
                    dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 0;
                }
                else
                {
                    dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 1;
                }
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion dataGridView1 CellClick

        #region Button-Filter Section START
        /// <summary>
        /// Filtering is handed to Fill_InviceGridView; any exception from it is shown and logged
        /// here.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Button-Filter Section END
        #region Fill_ComboUser Section START
        /// <summary>
        /// Rebuilds CmbUser with a leading "User" entry of id 0, followed by every user in
        /// Program.lstUser with their id, and selects the leading entry.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int cnt = 0; cnt < Program.lstUser.Count; cnt++)
                    {
                        CmbUser.Items.Add(
                            new AmisysItem(
                                Program.lstUser[cnt].User__UM_User.ToString(),
                                Program.lstUser[cnt].ID__UM_Id
                                ));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Fill_ComboUser Section END

        #region CmbFilter SelectedIndexChanged Section START
        /// <summary>
        /// Changing the filter type clears the id and text chosen in alstFilter, so a value picked
        /// for the previous filter type is not carried over.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception objErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion CmbFilter SelectedIndexChanged Section END

        #region PnlFilter Paint Section START
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        #endregion PnlFilter Paint Section END
    }
    #endregion Public Partial Class GInveoiceEVRARAList : Form
}
