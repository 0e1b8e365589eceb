/*
 * Lists ZENVATEC invoices in a grid, colours each row by its payment state, writes column totals
 * into the grid's last row, and lets the user edit or delete one invoice. FillGV loads a fresh
 * DataTable into dt, binds it, and then calls Set_Color_CalculateTotal, which must run after
 * binding because it reads and writes grid cells. The colours set there are read back later: the
 * edit and delete handlers refuse rows whose cell 1 is LightYellow, and the delete handler reads
 * the Flag column ("C", "P" or "F"). Several methods share GvId and intRow to pass the chosen
 * invoice between handlers and to restore the current row after a reload.
 */
using Weldano;
using ObbeNix;
using CrystalDecisions.Shared;
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECList : Form
    {
        #region [ Event ]
        /// <summary>
        /// Picks one invoice, runs several checks on it, and opens the edit form. In checkbox mode
        /// (CurrentRowFlag "T"), exactly one ticked row is required; otherwise the current row is
        /// used. The checks run in order: the cell-1 colour, then the tax type, then the data-layer
        /// check for amounts already received.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int intSelRecs = 0;
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Zero or several ticked rows both fail, and every tick is then cleared so the
                    // user starts the selection again.
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                    // The grid's last row holds the totals, so choosing it returns without doing
                    // anything. Only data rows set intRow and GvId.
                    if (dataGridView1.CurrentRow == null) return;
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Set_Color_CalculateTotal paints cell 1 LightYellow for rows whose IM_Year is not
                // Program.CurrentYear. Comparing the ToString forms, for example "Color
                // [LightYellow]" against "Color [LightYellow]", matches such a row and blocks the
                // edit.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // The value is compared as text, so a tax type id of 10 is refused whatever
                // numeric type the column holds.
                if (dataGridView1["IM_TaxTypeId", intRow].Value.ToString() == "10")
                {
                    MessageBox.Show("You can not edit this Record. This Bill Is GST Bill");
                    return;
                }
                // A true result only asks for confirmation; answering No cancels the edit, and Yes
                // carries on.
                bool isAmntReceived = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (isAmntReceived)
                {
                    DialogResult dr = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }
                }
                string IN_InvNo = dataGridView1["InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + IN_InvNo);
                // The edit form gets its mode and id before Show, and its controls are filled from
                // GvId only after it is shown.
                frmInvoiceZENVATECNew ObjInvoiceNew = new frmInvoiceZENVATECNew();
                ObjInvoiceNew.SaveFlag = "Edit";
                ObjInvoiceNew.Flag = "N";
                ObjInvoiceNew.GvId = Convert.ToInt64(GvId.ToString());
                ObjInvoiceNew.MdiParent = this.MdiParent;
                ObjInvoiceNew.Show();
                ObjInvoiceNew.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every handler in this form reports errors the same way: the form name, method
                // name, message and source are shown in a message box and written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close active form
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Each call replaces dt with a new table filled by the data layer for the given filter.
        /// Binding that table and then colouring it means the totals row and the row reselection
        /// always reflect the latest read.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            // Read Invoice list and Fill Data in Invoice GridView
            try
            {
                this.dt = new System.Data.DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_ZENVATEC(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs one pass over every grid row except the last one and sets due days, the row colour
        /// and the Flag value. It then writes column sums from dt into the last row and moves the
        /// current cell back to the invoice in GvId or to row intRow. Any exception ends the pass
        /// without a message.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        // DueDays is filled only while an amount is still pending. For example, an
                        // IM_Date 10 days and a few hours ago gives span.Days = 10, because the
                        // partial day is dropped.
                        if (Convert.ToDouble(dataGridView1["PendAmt", i].Value.ToString()) != 0)
                        {
                            TimeSpan span = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int _days = 0;
                            _days = span.Days;
                            dataGridView1["DueDays", i].Value = _days.ToString();
                        }
                        // Rows are classed by these checks in order, and the first one that
                        // matches wins. Nothing pending, or a Cash bill, gives green with Flag
                        // "C". Some amount received with an amount still pending gives blue with
                        // "P". A received amount that is not positive gives pink with "F". An
                        // empty received amount with a positive sales return gives blue with "P",
                        // and with no sales-return value either the row is pink with "F".
                        if (Convert.ToDouble(dataGridView1["PendAmt", i].Value.ToString()) == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["RcvdAmt", i].Value != null && dataGridView1["RcvdAmt", i].Value.ToString() != "")
                        {
                            if ((Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString()) > 0) && (Convert.ToDouble(dataGridView1["PendAmt", i].Value.ToString()) != 0))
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
                        else if (dataGridView1["SRAmt", i].Value != null && dataGridView1["SRAmt", i].Value.ToString() != "")
                        {
                            if ((Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0) && (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) != 0))
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                dataGridView1["Flag", i].Value = "P";
                            }
                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "F";
                        }
                        // A non-empty AD_TaxForm marks its three form cells LightYellow. They turn
                        // DarkGreen instead when IM_RcvdForm is "T".
                        if (dataGridView1["AD_TaxForm", i].Value.ToString().Length > 0)
                        {
                            dataGridView1["AD_TaxForm", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_FormNo", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_FormDate", i].Style.BackColor = Color.LightYellow;
                            if (dataGridView1["IM_RcvdForm", i].Value.ToString() == "T")
                            {
                                dataGridView1["AD_TaxForm", i].Style.BackColor = Color.DarkGreen;
                                dataGridView1["IM_FormNo", i].Style.BackColor = Color.DarkGreen;
                                dataGridView1["IM_FormDate", i].Style.BackColor = Color.DarkGreen;
                            }
                        }
                        // Rows from a year other than Program.CurrentYear get LightYellow in cells
                        // 0 to 3. The edit and delete handlers later test cell 1 for this colour.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }
                    }
                    // This check runs for every row in the loop, whatever its payment class. It
                    // overrides the colours of the key columns for rows with a positive sales
                    // return.
                    if (dataGridView1["SRAmt", i].Value != null && dataGridView1["SRAmt", i].Value.ToString() != "")
                    {
                        if ((Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0) && (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) != 0))
                        {
                            // Sales Return Apply Dark Blue background and white text
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            // Cell 1 keeps its LightYellow so that the year check in the edit and
                            // delete handlers still finds it on sales-return rows.
                            if (dataGridView1.Rows[i].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["InvoiceNo"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_Date"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["CustName"].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            if (dataGridView1.Rows[i].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["InvoiceNo"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_Date"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["CustName"].Style.ForeColor = Color.White;

                        }
                    }
                    // An empty CommId or an id of zero leaves the amount cells as they are. Only a
                    // positive id applies the commission colours.
                    if (dataGridView1["CommId", i].Value != null && dataGridView1["CommId", i].Value.ToString() != "")
                    {
                        if (Convert.ToInt64(dataGridView1["CommId", i].Value.ToString()) > 0)
                        {
                            // Commission Apply Dark Green background and white text
                            dataGridView1.Rows[i].Cells["IM_BillAmt"].Style.BackColor = Color.DarkGreen;
                            dataGridView1.Rows[i].Cells["RcvdAmt"].Style.BackColor = Color.DarkGreen;

                            dataGridView1.Rows[i].Cells["IM_BillAmt"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["RcvdAmt"].Style.ForeColor = Color.White;
                        }
                    }
                }
                // DataTable.Compute returns DBNull when there are no rows or every value is null.
                // Its ToString is "", so that sum is skipped and the totals cell keeps its value.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(IM_TotalAmt01)", "") != null && dt.Compute("Sum(IM_TotalAmt01)", "").ToString() != "")
                {
                    dataGridView1["IM_TotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_TotalAmt01)", "");
                }
                if (dt.Compute("Sum(RcvdAmt)", "") != null && dt.Compute("Sum(RcvdAmt)", "").ToString() != "")

                {
                    dataGridView1["RcvdAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmt)", "");
                }
                if (dt.Compute("Sum(PendAmt)", "") != null && dt.Compute("Sum(PendAmt)", "").ToString() != "")
                {
                    dataGridView1["PendAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendAmt)", "");
                }
                if (dt.Compute("Sum(Mtrs)", "") != null && dt.Compute("Sum(Mtrs)", "").ToString() != "")
                {
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Mtrs)", "");
                }
                if (dt.Compute("Sum(Mtrs)", "") != null && dt.Compute("Sum(Mtrs)", "").ToString() != "")
                {
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Mtrs)", "");
                }
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }

                dataGridView1.Focus();

                // The last grid row is the totals row. It gets the program-wide totals colours
                // after the per-row pass, which never touches it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Move Current Row GridView1
                if (intRow >= 0)
                {
                    // With a known GvId, the row is found again by IM_Id in dt. The index comes
                    // from dt, so it matches the grid row only while the grid shows dt's rows in
                    // their stored order.
                    if (GvId > 0)
                    {
                        System.Data.DataRow[] rows = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(rows[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // With no GvId, the cursor returns to the saved row index once, and intRow
                        // is then reset to -1 so later reloads skip this step.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            { }
        }
        #region[ Delete Function ]
        /// <summary>
        /// Deletes the invoice in GvId through the data layer, confirms the deletion, and reloads
        /// the list.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.Delete_ZENVATEC(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // GvId is cleared before the reload, so Set_Color_CalculateTotal does not try to
                // reselect the id that was just removed.
                GvId = 0;
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Deletion uses the same selection rules as editing, followed by its own checks. It
        /// refuses rows from another year, refuses non-cash bills with a positive amount whose Flag
        /// is "C" or "P", and refuses rows the data layer rejects. Only then does it ask for
        /// confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int intSelRecs = 0;
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                    if (dataGridView1.CurrentRow == null) return;
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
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
                // Bill amounts of zero or less skip the Flag test entirely. Cash bills pass it
                // whatever their Flag.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" ||
                        dataGridView1["Flag", intRow].Value.ToString() == "P") &&
                        dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }
                // A true result from the data-layer check always blocks the deletion, with no way
                // for the user to override it.
                bool isAmntReceived = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (isAmntReceived)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string IN_InvNo = dataGridView1["InvoiceNo", intRow].Value.ToString();
                DialogResult dr = MessageBox.Show("Are You sure want to delete This Invoice No : " + IN_InvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared whether the user answered Yes or No, so later actions start with
                // no invoice chosen.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds a comma-separated list of the IM_Id values of ticked, visible rows and counts
        /// them in intSelRecs. For example, ticked rows with ids 5 and 9 give "5,9" with intSelRecs
        /// = 2, and no ticked rows give "" with 0. An error returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int dgrows = dataGridView1.Rows.Count;
                String strReturn = "";
                intSelRecs = 0;
                for (int row = 0; row < dgrows; row++)
                {
                    // Convert.ToBoolean treats the 1 and 0 written by select-all as true and
                    // false, and treats an empty cell as false.
                    if (Convert.ToBoolean(dataGridView1[0, row].Value) == true)
                    {
                        Int64 Id = 0;
                        if (dataGridView1.Rows[row].Visible)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                            strReturn = strReturn + Id.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                // Removes the trailing comma left by the loop, which appends one after every id.
                if (intSelRecs > 0) { strReturn = strReturn.Substring(0, strReturn.Length - 1); }
                else { strReturn = ""; }
                return strReturn;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region [ Fill ComboFilter ]
        /// <summary>
        /// Rebuilds the user combo with a first "User" entry of id 0, then one entry for each user
        /// in Program.lstUser. It selects that first entry, so the combo opens with no particular
        /// user chosen.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [ObbeNix]
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the filter type clears the pick in alstFilter, so a choice made under
                // the previous filter does not carry over.
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Sets the list popup's position as fixed offsets from gbWork's location, sets its size to
        /// 420 by 350, and sets its company object, section name and customer group number.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = this.gbWork.Location.X + 430;
                alstFilter.Y_Axis = this.gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // A new pick in the list popup reloads the invoice list straight away.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticks or clears column 0 on every row except the last, which leaves the totals row
        /// unchanged.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int row;
                if (chkSelectAll.Checked == true)
                {
                    row = this.dataGridView1.Rows.Count;
                    for (int i = 0; i < row - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    row = dataGridView1.Rows.Count;
                    for (int i = 0; i < row - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (character 13) is turned into Tab, so it moves focus to the next control.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When dgFocusFlag is set, Space (character 32) toggles the tick in column 0 of the
        /// current row. Enter reloads the list.
        /// </summary>
        private void frmInvoiceZENVATECList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 32)
                {
                    if (dgFocusFlag == true)
                    {
                        int i = dataGridView1.CurrentRow.Index;
                        // A cell holding 0 or 1 is first turned into false or true, and that value
                        // is then flipped. For example, "1" becomes true and then false, and "0"
                        // becomes false and then true. An empty cell becomes ticked.
                        if (dataGridView1[0, i].Value != null)
                        {
                            if (dataGridView1[0, i].Value.ToString() == "0")
                            {
                                this.dataGridView1[0, i].Value = false;
                            }
                            if (dataGridView1[0, i].Value.ToString() == "1")
                            {
                                this.dataGridView1[0, i].Value = true;
                            }
                            if (Convert.ToBoolean(dataGridView1[0, i].Value.ToString()) == true)
                            {
                                this.dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                this.dataGridView1[0, i].Value = true;
                            }
                        }
                        else
                        {
                            this.dataGridView1[0, i].Value = true;
                        }
                    }
                }
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
