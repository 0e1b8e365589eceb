/*
 * Fills and styles an invoice list grid, colours each row by payment state, writes column totals
 * into the grid's last row, and guards the edit, delete and print actions. FillGV loads the form's
 * DataTable dt and binds it to the grid. Update_FillGV and DELETE_Function patch dt after one
 * invoice changes, re-sort it and rebind it. All three then call Set_Color_CalculateTotal, whose
 * cell colours later act as flags: btnEdit_Click and btnDelete_Click refuse a row whose second
 * cell is LightYellow, and btnEdit_Click also refuses a YellowGreen agent cell. The fields GvId
 * and intRow carry the chosen invoice id and grid row between the button handlers and the refresh
 * code.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms ;
using System.Reflection;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpDiscList : Form
    {
        /// <summary>
        /// Sets the with-address box from the company INI file, section DBSalesGInvoiceList, key
        /// WithAddress. Only "T" ticks it and only "F" clears it. Any other value, including the
        /// empty default returned for a missing key, leaves the box as it was. Errors are shown to
        /// the user and written to the exception log, the same pattern the handlers below follow.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string WithAddress_CEkBox = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (WithAddress_CEkBox.ToString() == "T")
                { chkWithAddress.Checked = true; }
                else if (WithAddress_CEkBox.ToString() == "F")
                { chkWithAddress.Checked = false; }
            }
            catch (Exception ex)
            {
                // The message names the form and the running method, read through reflection, so
                // one log line locates the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies a fixed layout and fixed colours to dataGridView1. It indexes columns 0 to 4 by
        /// position, so it must run after a data source with at least five columns is bound.
        /// Otherwise the index error lands in the catch and is shown.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                // Column 0 holds the values that the edit, delete and print handlers reset to 0,
                // so it is kept narrow.
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;


                // These base and alternating colours show only where no row colour is set. The
                // per-row DefaultCellStyle that Set_Color_CalculateTotal assigns takes precedence
                // over both.
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the chosen invoice in frmGInvoiceNew for editing after a series of checks, and
        /// each failed check ends the handler with a message. Program.oGlobal.CurrentRowFlag
        /// decides how the row is picked: with "T" the ticked rows are counted, otherwise the
        /// grid's current row is used.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int linecount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // In tick mode, Get_Selected_Invoices fills linecount and GvId through its ref
                    // arguments.
                    Get_Selected_Invoices(ref linecount, ref GvId);
                    // Anything but exactly one ticked row is refused. Every tick is cleared and
                    // focus returns to the first cell of the current row, so the user starts the
                    // selection again.
                    if (linecount > 1 || linecount == 0)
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
                    // In current-row mode, a missing current row or the last row is ignored
                    // without a message. The last row holds the column totals written by
                    // Set_Color_CalculateTotal.
                    if (dataGridView1.CurrentRow == null)
                    { return; }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    { return; }
                    intRow = dataGridView1.CurrentRow.Index;
                    // IM_Id is parsed from the cell text. The id stays in the GvId field after the
                    // editor opens, and Set_Color_CalculateTotal and Update_FillGV look the row up
                    // by it.
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // In checkbox mode Get_Selected_Invoices has set intRow to the ticked row. The
                // LightYellow prior-year mark is compared through the colour names.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // Color equality compares the known-colour identity as well as the ARGB value, so
                // this matches cells set through Color.YellowGreen, as Set_Color_CalculateTotal
                // sets them.
                if ((this.dataGridView1.Rows[intRow].Cells["AgentName"].Style.BackColor == Color.YellowGreen))
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A true result from Validate_InvoiceEdit means an amount has been received
                // against the bill. Editing is still allowed once the user confirms, and only an
                // answer of No stops here.
                bool status = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (status)
                {
                    DialogResult dlgResult = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult != DialogResult.No)
                    { }
                    else
                        return;
                }
                // A true result from Validate_InvoiceDelete_IsGST sends the user to the main
                // invoice list instead. The same check also guards deletion in btnDelete_Click.
                status = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (status)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // The invoice number is read only for the log line that follows.
                string invoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invoiceNo);
                // The editor opens in Edit mode under the same MDI parent, so this list stays open
                // beside it. It is shown first and then filled with the invoice's data by id.
                frmGInvoiceNew frmNew = new frmGInvoiceNew();
                frmNew.SaveFlag = "Edit";
                frmNew.Flag = "N";
                frmNew.GvId = Convert.ToInt64(GvId.ToString());
                frmNew.MdiParent = this.MdiParent;
                frmNew.Show();
                frmNew.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                   LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                     MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the whole list. A fresh DataTable replaces the field dt and is filled by
        /// ReadAll_InvoiceList_GST_Item with the given filter and 0 as the last argument. It then
        /// becomes the grid's data source, and the grid is coloured and totalled. Later in-place
        /// updates rely on dt being the table the grid shows.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A new table is created rather than cleared, so columns from an earlier load do
                // not linger.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST_Item(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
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
        /// Walks every grid row except the last, sets each row's colour and Flag value from its
        /// payment columns, then writes column sums into the last row and restores the selection.
        /// The last row is left out of the loop because it receives the totals. Colour steps run in
        /// a fixed order and later ones overwrite earlier ones: payment state first, then the
        /// RMClear override, then cell-level marks for sales returns, discounts, agent commission
        /// and prior-year invoices.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {

                // Disccolorlag defaults to "T" when the key is missing, so discount highlighting
                // is on unless the INI sets another value.
                string discolorlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Disccolorlag", "T");
                for (int i = 0; i < (dataGridView1.Rows.Count - 1); i++)
                {
                    if (dataGridView1.Rows.Count - 1 == i)
                    { }
                    else
                    {
                        // Cancellation is read from dt at the same index as the grid row, and only
                        // a non-empty value is converted. A cancelled invoice gets its
                        // IM_EInvoiceIRN cell marked, and only when that column is present.
                        if ((dt.Rows[i]["IM_IsCancel"] != null) && (dt.Rows[i]["IM_IsCancel"].ToString() != ""))
                        {
                            if (Convert.ToBoolean(dt.Rows[i]["IM_IsCancel"].ToString()))
                            {
                                if (dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                                {
                                    dataGridView1.Rows[i].Cells["IM_EInvoiceIRN"].Style.BackColor = Color.MediumVioletRed;
                                    dataGridView1.Rows[i].Cells["IM_EInvoiceIRN"].Style.ForeColor = Color.White;
                                }
                            }
                        }
                        // This inner try covers one row. A bad value in any payment column logs
                        // the row number and moves on to the next row, leaving that row's colours
                        // partly set. The year check after it sits outside this try, so an error
                        // there ends the loop through the outer catch and no totals are written.
                        try
                        {
                        // DueDays is filled only for rows with an amount pending. For example, an
                        // invoice dated 40 days ago with IM_PymtDays 30 gives 10 when
                        // chkWithPymtDays is ticked and 40 when it is clear. With the box ticked,
                        // an invoice only 25 days old gives 0. TimeSpan.Days counts whole days, so
                        // the time of day in DateTime.Now can shift the result by one.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            TimeSpan takendays = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int Pendingdays = 0;
                            if (chkWithPymtDays.Checked)
                            {
                                if (takendays.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    Pendingdays = takendays.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                Pendingdays = takendays.Days;
                            }
                            dataGridView1["DueDays", i].Value = Pendingdays.ToString();
                        }
                        // Payment state is decided by the first match. Nothing pending (zero or
                        // overpaid) or a Cash invoice is light green with Flag C. Some amount
                        // received with a balance left is light blue with Flag P. Nothing
                        // received, or an empty RcvdAmount, is pink with Flag F. For example, a
                        // credit bill with RcvdAmount 500 and PendingAmt 200 gets P.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if ((dataGridView1["RcvdAmount", i].Value != null) && (dataGridView1["RcvdAmount", i].Value.ToString() != ""))
                        {
                            if ((Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0) && Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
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
                        // An RMClear value of "T" overrides whatever payment colour was chosen
                        // above, turning the row sea green with Flag C.
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        // A sales return amount paints the first eight cells dark blue with white
                        // text. These cell styles sit above the row colour, so the payment colour
                        // shows only in the remaining cells. The row needs at least eight columns
                        // for this step.
                        if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue; ;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue; ;
                            dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue; ;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue; ;
                            dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue; ;
                            dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue; ;
                            dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue; ;
                            dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue; ;

                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;
                        }
                        // With the INI flag on, a discount amount above zero marks only the
                        // CustName cell purple.
                        if (discolorlag == "T")
                        {
                            if (Convert.ToDouble(dataGridView1["IM_GDiscAmt", i].Value.ToString()) > 0)
                            {
                                dataGridView1.Rows[i].Cells["CustName"].Style.BackColor = Color.Purple;
                                dataGridView1.Rows[i].Cells["CustName"].Style.ForeColor = Color.White;
                            }
                        }
                        // btnEdit_Click blocks editing when the AgentName cell has this
                        // YellowGreen colour. btnDelete_Click checks AgentCommId directly
                        // instead.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                        // Rows from a year other than Program.CurrentYear get their first four
                        // cells LightYellow, and the edit and delete handlers read cell 1's colour
                        // to refuse such rows. The comparison is on text, so both values must be
                        // written the same way.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }





                    }
                }
                // DataTable.Compute sums the column over every row of dt, regardless of the grid's
                // sort. With no rows, or only null values, it returns DBNull, whose text is empty,
                // so the total cell is left as it was. For example, PendingAmt values of 100, 0
                // and 250 put 350 in the last grid row. A Compute call on a column missing from dt
                // raises an error, which the outer catch logs.
                if (dt.Compute("Sum(IM_PCS)", "") != null)
                {
                    if (dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                        dataGridView1["IM_PCS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PCS)", "");
                }
                if (dt.Compute("Sum(IM_Mtrs)", "") != null)
                {
                    if (dt.Compute("Sum(IM_Mtrs)", "").ToString() != "")
                        dataGridView1["IM_Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Mtrs)", "");
                }
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                        dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }
                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                        dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }

                if (dt.Compute("Sum(IM_GTaxable)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                        dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }
                if (dt.Compute("Sum(IM_GCGST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                        dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                }
                if (dt.Compute("Sum(IM_GSGST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                        dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                }
                if (dt.Compute("Sum(IM_GIGST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                        dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                }
                if (dt.Compute("Sum(IM_GST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GST)", "").ToString() != "")
                        dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                }
                // TcsAmt is written only when the grid has that column, but the sum is computed on
                // dt before that check.
                if (dt.Compute("Sum(TcsAmt)", "") != null)
                {
                    if (dataGridView1.Columns.Contains("TcsAmt"))
                        if (dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                            dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                }

                if (dt.Compute("Sum(IM_BillAmt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                        dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(RcvdAmount)", "") != null)
                {
                    if (dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                        dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                }

                if (dt.Compute("Sum(PendingAmt)", "") != null)
                {
                    if (dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                        dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(SRAmt)", "") != null)
                {
                    if (dt.Compute("Sum(SRAmt)", "").ToString() != "")
                        dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                }
                // These two sums are written only when the grid holds a column of that name.
                if (dataGridView1.Columns.Contains("IM_Pcs"))
                {
                    if (dt.Compute("Sum(IM_Pcs)", "") != null)
                    {
                        if (dt.Compute("Sum(IM_Pcs)", "").ToString() != "")
                            dataGridView1["IM_Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Pcs)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("IM_Mtrs"))
                {
                    if (dt.Compute("Sum(IM_Mtrs)", "") != null)
                    {
                        if (dt.Compute("Sum(IM_Mtrs)", "").ToString() != "")
                            dataGridView1["IM_Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Mtrs)", "");
                    }
                }
                dataGridView1.Focus();
                // The totals row takes the program-wide last-row colours. They are set after the
                // loop, so no payment colour applies to that row.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // This restores the selection after a refresh. When GvId is set, the edited row is
                // found again by its id, because sorting may have moved it.
                if (intRow >= 0)
                {
                    // With GvId 0, as DELETE_Function leaves it, the stored grid index is reused
                    // and then reset to -1, so a later refresh does not move the selection again.
                    // With GvId 57, for example, whichever row now holds IM_Id 57 becomes current.
                    if (GvId > 0)
                    {
                        System.Data.DataRow[] foundRows;
                        foundRows = dt.Select("IM_Id = " + GvId.ToString());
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
                // Unlike the other methods, a failure here is only logged, not shown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes one invoice without reloading the list. The row for GvId is read again with
        /// ReadAll_InvoiceList_GST, the old copy is removed from dt and the new one is appended
        /// with ImportRow. Because ImportRow adds the row at the end, dt is rebuilt from a DataView
        /// sorted by invoice number, then date, and that copy becomes the data source before
        /// colours and totals are redone. If the read returns no rows, dt is only re-sorted and
        /// rebound. There is no try block, so errors reach the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt1 = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt1, ObjInvoiceFilter, GvId);
            if (dt1.Rows.Count > 0)
            {
                System.Data.DataRow[] foundRows;
                foundRows = dt.Select("IM_Id='" + GvId + "'");
                // This local intRow hides the form's field, so the field keeps the selected row
                // index that Set_Color_CalculateTotal may use.
                int intRow = dt.Rows.IndexOf(foundRows[0]);
                dt.Rows.RemoveAt(intRow);
                dt.ImportRow(dt1.Rows[0]);
            }
            DataView dataView = new DataView(dt);
            dataView.Sort = " IM_InvoiceNo Asc, IM_date Asc";
            dt = dataView.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Deletes invoice GvId in the database, then removes its row from dt instead of reloading
        /// the list. The table is re-sorted by date, then invoice number, rebound and recoloured.
        /// If DeleteInvoice throws, dt is left unchanged and the error is shown.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);

                System.Data.DataRow[] foundRows;
                foundRows = dt.Select("IM_Id='" + GvId + "'");
                int intRow = dt.Rows.IndexOf(foundRows[0]);
                dt.Rows.RemoveAt(intRow);
                DataView dataView = new DataView(dt);
                dataView.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dataView.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recolouring so that the selection restore uses the stored
                // row index instead of looking up the deleted id.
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
        /// Deletes the chosen invoice after checks in a fixed order: the prior-year colour, agent
        /// commission, Validate_InvoiceDelete, the GST check shared with editing, and
        /// Validate_InvoiceDelete_IsgeneratedInvioce for a generated e-invoice. A hit on any check
        /// stops with a warning that is also logged. Row selection works as in btnEdit_Click.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int linecount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref linecount, ref GvId);

                    if (linecount > 1 || linecount == 0)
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
                    { return; }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    { return; }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                bool status = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (status)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                status = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (status)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                status = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsgeneratedInvioce(GvId);
                if (status)
                {
                    LogMessage = "User can not delete this record as EInvoice generated " + Environment.NewLine;
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string invoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // Only Yes deletes; the dialog offers just Yes and No.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + invoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;

                }
                // GvId is cleared after either answer, so a later refresh does not look this
                // invoice up by id.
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
        /// Prints through Read_InvoiceData_ToPrintNew with "Invoice" as the argument. It then
        /// clears the select-all box and every row's tick, including the totals row, so the next
        /// action starts with nothing selected.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int n = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < n; i++)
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


    }
}
