/*
 * Manages the LR entry list grid and its filter, delete, update, print and report controls. The
 * grid is bound to the shared table dt, and its last row is a totals row that holds no record. Any
 * method that changes dt re-sorts it by date and invoice number, rebinds the grid and then calls
 * Set_Color_CalculateTotal, which colours each row by status, refills the totals row and restores
 * the selection. The fields GvId (the record id in use) and intRow (the grid row in use) are
 * shared between these steps and are reset after each operation. The filter controls and Enter
 * reload the grid through Fill_InviceGridView, and printing sends the ids of ticked rows to a
 * report viewer as a comma-separated list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Weldano;
using ObbeNix;
using ABM6_Challan;
using ABM_6.MDI;
using ABM_6.Forms.Invoice;
using ABM6_Invoice;
using IxveRix;
using ABM6_Item;

namespace ABM_6.Forms.Transaction
{
    public partial class frmLREntryList : Form
    {

        #region GridView Colored

        /// <summary>
        /// Recolours every record row and writes column sums from dt into the last grid row, so it
        /// must run after each rebind, because a rebind drops per-cell styles. It also places the
        /// current cell using intRow and GvId.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            // The empty catch below means one failure, such as a null cell value or a column
            // missing from the grid or from dt, silently ends the method and leaves the later
            // totals, the totals-row colours and the reselection undone.
            try
            {
                // The bound Rows.Count - 1 leaves out the last grid row, which receives the totals
                // further down.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (!(dataGridView1.Rows.Count - 1 == i))
                    {
                        // Each row starts as pending, with Flag "F" and a pink background. The
                        // checks that follow override this in order, so a later rule wins wherever
                        // two rules touch the same cell.
                        dataGridView1["Flag", i].Value = "F";
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;

                        // if IM_Cleared = T then Green color
                        if (dataGridView1["IM_Cleared", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }

                        //if IM_RMClear = T then dark blue color
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            // Dark blue with white text covers only cells 0 to 7, and the row
                            // default colour set above stays on the rest of the row.
                            dataGridView1["Flag", i].Value = "C";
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

                        //if IM_Year <> Currentyear then Yellow color
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            // The year rule runs last, so cells 0 to 3 of a row that is both
                            // RM-cleared and from another year show yellow with black text, while
                            // cells 4 to 7 stay dark blue. btnDelete_Click reads this yellow from
                            // cell 1 to block deletion.
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.Black;
                        }
                    }
                }

                //Total Calculation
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

                // This and the following Contains guards cover columns that the grid may not show.
                // A sum for a column that is missing from dt still throws inside Compute.
                if (dataGridView1.Columns.Contains("BankCashAmt"))
                {
                    if (dt.Compute("Sum(BankCashAmt)", "") != null && dt.Compute("Sum(BankCashAmt)", "").ToString() != "")
                    {
                        dataGridView1["BankCashAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(BankCashAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("GRAmt"))
                {
                    if (dt.Compute("Sum(GRAmt)", "") != null && dt.Compute("Sum(GRAmt)", "").ToString() != "")
                    {
                        dataGridView1["GRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(GRAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("RDAmt"))
                {

                    if (dt.Compute("Sum(RDAmt)", "") != null && dt.Compute("Sum(RDAmt)", "").ToString() != "")
                    {
                        dataGridView1["RDAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RDAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("DiscAmt"))
                {

                    if (dt.Compute("Sum(DiscAmt)", "") != null && dt.Compute("Sum(DiscAmt)", "").ToString() != "")
                    {
                        dataGridView1["DiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(DiscAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("RcvdAmount"))
                {

                    if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                    {
                        dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                    }
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
                {
                    dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                }
                if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("TcsAmt"))
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
                }
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("Pcs"))
                    {
                        dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                    }
                }
                if (dt.Compute("Sum(IM_PCS)", "") != null && dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_PCS"))
                    {
                        dataGridView1["IM_PCS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PCS)", "");
                    }
                }
                if (dt.Compute("Sum(IM_MTRS)", "") != null && dt.Compute("Sum(IM_MTRS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_MTRS"))
                    {
                        dataGridView1["IM_MTRS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_MTRS)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("TcsAmt"))
                {
                    if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
                }

                // The totals row takes its colours from program-wide settings, which keeps it
                // apart from the record colouring.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // The selection is restored only when intRow is above 0, so a saved row 0 is not
                // reselected.
                if (intRow > 0)
                {
                    // When GvId is set, the row is found by its id, because re-sorting may have
                    // moved the record. The grid index equals the dt index because dt is the
                    // DataSource.
                    if (GvId > 0)
                    {
                        DataRow[] FoundRows;
                        FoundRows = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(FoundRows[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // Without an id, the old row index is reused and then cleared. After a
                        // delete, index 3 now points at the record that was at index 4.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Reloads the one record GvId from the data layer, replaces its row in dt, and rebuilds
        /// the grid. GvId must still be set when this runs so that Set_Color_CalculateTotal can
        /// reselect the record.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtUpdate = new DataTable();
            // The fetch uses the current ObjInvoiceFilter, so a record that no longer matches the
            // filter returns no rows, and its old row stays in dt unchanged.
            ObjChallanDL.ReadAll_ChallanList_LR(ref dtUpdate, ObjInvoiceFilter, GvId, "", "");

            if (dtUpdate.Rows.Count > 0)
            {
                DataRow[] FoundRows;
                // This expects the id to be present in dt. If it is not, FoundRows[0] throws, and
                // nothing here catches it, so the caller's handler reports the error.
                FoundRows = dt.Select("IM_Id='" + GvId.ToString() + "'");
                int i = dt.Rows.IndexOf(FoundRows[0]);
                dt.Rows.RemoveAt(i);
                // ImportRow appends the fresh copy at the end of dt. The sort below moves it back
                // to its place by date and invoice number.
                dt.ImportRow(dtUpdate.Rows[0]);
            }

            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable returns a new sorted table, so dt is replaced and the grid must be rebound
            // to the new instance.
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Deletes record GvId in the data layer, then removes it from dt locally instead of
        /// reloading the whole list. If the delete call throws, the catch reports the error and dt
        /// is left as it was.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                ObjChallanDL.DeleteChallan_LR(GvId);

                LogMessage = "Record Deleted Successfully.";

                // The success message is shown before the grid is updated, so the deleted row
                // stays visible until the dialog is closed.
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                //this is for dt
                DataRow[] FoundRows;
                // The row is looked up by IM_Id because intRow may differ from the dt index. A
                // missing id throws here and is reported by the catch below.
                FoundRows = dt.Select("IM_Id='" + GvId.ToString() + "'");
                int i = dt.Rows.IndexOf(FoundRows[0]);
                dt.Rows.RemoveAt(i);


                //this is for Update dt
                DataView dv = new DataView(dt);
                // The deletion does not change the order, but ToTable still produces the new dt
                // instance that is rebound.
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recolouring so that Set_Color_CalculateTotal takes its
                // index branch and selects the row that now sits at the deleted row's position.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region GridView button event

        /// <summary>
        /// Resolves one record id, either from the ticked check boxes or from the current row, and
        /// then applies three gates in turn: prior-year colour, the data-layer delete check and a
        /// Yes/No confirmation. Only after all three does it call DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int selIds = 0;
                // A CurrentRowFlag of "T" switches selection to the check-box column (column 0).
                // Any other value uses the highlighted row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selIds, ref GvId);
                    // Anything other than exactly one ticked row aborts the delete. All ticks,
                    // including the one on the totals row, are cleared, and focus returns to
                    // column 0 of the current row.
                    if (selIds > 1 || selIds == 0)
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
                    // With no current row, or with the totals row selected, there is no record to
                    // delete.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                // Prior-year rows are recognised only by the yellow colour set in
                // Set_Color_CalculateTotal, not by IM_Year. In the check-box path, intRow is
                // the ticked row, which Get_Selected_Invoices has set.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }


                // A true result blocks the delete. The warning text says "Edited", but it is shown
                // on this delete path.
                bool blnResult = ObjChallanDL.Validate_challanDelete_LR(GvId);
                if (blnResult)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string StrInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // The dialog offers only Yes and No, so the two cases cover every result.
                switch (MessageBox.Show("Are You sure want to delete This LR No : " + StrInvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is reset whether or not the user confirmed, so a later update or refresh
                // does not reuse this id.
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
        /// Reruns the grid fill with the current filter values.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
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

        #region Filter Controle

        /// <summary>
        /// Rebuilds the user filter list with a "User" entry of id 0 first, followed by one item
        /// per entry in Program.lstUser, each carrying the user name and id.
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
                // The combo is set by text to the first item, which selects the id-0 "User" entry.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid whenever this filter's selection changes. Unlike the combo handlers, it
        /// does not check FilterFlag.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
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
        /// Ticks or unticks column 0 on every record row. The Rows.Count - 1 bound leaves the
        /// totals row alone.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int i;
                if (chkSelectAll.Checked)
                {
                    int intTotRows = dataGridView1.Rows.Count;
                    for (i = 0; i < intTotRows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int intTotRows = dataGridView1.Rows.Count;
                    for (i = 0; i < intTotRows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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

        /// <summary>
        /// Opens the LR number editor for the current record and then refreshes that one row from
        /// the data layer.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                // The new DataGridViewRow is replaced at once by CurrentRow. If there is no
                // current row, Index throws and the catch reports it.
                DataGridViewRow myrow = new DataGridViewRow();
                myrow = dataGridView1.CurrentRow;
                intRow = myrow.Index;

                // On the totals row there is no receipt, so the editor is not opened.
                if (!(intRow == dataGridView1.Rows.Count - 1))
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                    return;
                // The editor runs modally, so Update_FillGV only runs after it has closed, and it
                // runs whether or not anything was saved.
                frmUpdateLRNo objfrmUpdateLRNo = new frmUpdateLRNo();

                objfrmUpdateLRNo.SaveFlag = "Edit";
                objfrmUpdateLRNo.Flag = "N";
                objfrmUpdateLRNo.ItemId = Convert.ToInt64(GvId.ToString());
                objfrmUpdateLRNo.ShowDialog();
                // GvId is cleared only after Update_FillGV, which needs the id to replace and
                // reselect the row.
                Update_FillGV(); GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter moves focus to the next control, the same as pressing Tab.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(13))
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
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
        /// Every key pressed in the transport box opens a modal picker of the transport keywords,
        /// and the chosen item's text is written back into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string scr = txtTransport.Text.ToString();

                Weldano.AmisysItem strSelItem;

                frmList frmList = new frmList();
                frmList.strKeyCode = "Transport";
                frmList.Text = "Transport";
                frmList.intKeyNo = 12;
                // Only key codes 65 to 90, the letters A to Z, are passed on as starting text. For
                // example, pressing K gives KeyCode "K". Other keys open the list with no starting
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstKeyword = new List<Keyword>();

                // The same group number 12 is set as intKeyNo and is used to load the keyword
                // list.
                lstKeyword = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> myList = new List<AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    // Each keyword becomes an item whose text is its value and whose id is its
                    // group number.
                    myList.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, (long)lstKeyword[i].GrpNo__Z_GrpNo));
                }

                frmList.Myitems = myList;

                // The picker is placed relative to the gbWork group box, at 225 pixels right and 5
                // pixels up, with a fixed size of 300 by 350.
                frmList.X_Axis = this.gbWork.Location.X + 225;
                frmList.Y_Axis = this.gbWork.Location.Y - 5;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmList.EnterKeyPressed = true;
                else
                    frmList.EnterKeyPressed = false;

                frmList.ShowDialog();

                strSelItem = frmList.SelItem;

                // If the picker closes without a selection, SelItem is read here, and a null item
                // throws into the catch, so the box keeps its old text.
                txtTransport.Text = strSelItem.Text;

                // After a pick, Tab moves focus to the next field.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter anywhere that reaches the form's KeyPress reloads the grid with the current
        /// filters.
        /// </summary>
        private void frmLREntryList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(13))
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

        /// <summary>
        /// Clears the tick in column 0 on every row, including the totals row, and unticks
        /// select-all. It does not reload or print anything.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                int intTotRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intTotRows; i++)
                {
                    dataGridView1[0, i].Value = 0;

                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Returns false only when email sending is ticked and either the sender address or the
        /// sender password is empty. In both cases it shows the same setup hint first.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked)
                {
                    string str1 = "";
                    str1 = "Please configure email" + Environment.NewLine;
                    str1 += " Menu : Setting -> SMS and E-Mail Setting ";
                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(str1, " Message",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Warning);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(str1, " Message",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                        return false;
                    }
                }
                // With email unticked, no mail setting is checked.
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception also returns true, so an error in this check does not stop the
                // caller.
                return true;
            }
        }

        /// <summary>
        /// Collects the ids of ticked rows and opens or emails the report chosen in cmbPrintList,
        /// with the period, year and company name as parameters.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                DateTime fromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int rCount = 0;
                // Convert.ToBoolean turns the 1 and 0 written by the select-all handlers into true
                // and false. A row counts only if it is both ticked and visible, so ticked rows
                // hidden by filtering are left out.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";
                            rCount++;
                        }
                    }
                }
                if (rCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // The trailing comma is removed. For example, ticked ids 12, 15 and 20 build
                // "12,15,20,", which becomes "12,15,20".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                string headerflag = "Y";
                // The with-address tick is passed to the report as "Y" or "N" in HeaderVisible.
                if (ChkWithAddress.Checked)
                {
                    headerflag = "Y";
                }
                else
                {
                    headerflag = "N";
                }
                string InvoiceRptName = "";
                InvoiceRptName = "rptInvoiceList.rpt";

                // Only the exact texts "Challan" and "LRList" pick other report files. Any other
                // text keeps the invoice list report.
                if (cmbPrintList.Text == "Challan")
                {
                    InvoiceRptName = "rptLRReport.rpt";
                }
                else if (cmbPrintList.Text == "LRList")
                {
                    InvoiceRptName = "rptLrTransportList1.rpt";
                }

                // The Header parameter shows the period in the short date format of the current
                // culture, while Todate below is sent in the fixed yyyy-MM-dd format.
                string str = "From :  " + fromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();
                List<Weldano.AmisysItem> PItemList = new List<AmisysItem>();
                if (strIds.Length > 0)
                {
                    rpt.ReportName = InvoiceRptName;
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    PItemList.Add(new AmisysItem("HeaderVisible", 0, headerflag, 0));
                    PItemList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    PItemList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    PItemList.Add(new AmisysItem("Header", 0, str, 0));
                    string strTodate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    PItemList.Add(new AmisysItem("Todate", 0, strTodate.ToString(), 0));
                    PItemList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    rpt.ParameterList = PItemList;

                    // When email is ticked, the viewer is given the recipient MailId and
                    // Load_Function is called instead of Show.
                    if (chkEmail.Checked)
                    {
                        rpt.blnmail = true;
                        rpt.ToEmail = MailId;
                        rpt.Load_Function();
                    }
                    else
                    {
                        rpt.Show();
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

        /// <summary>
        /// Reloads on a selection change only while FilterFlag is "T". With any other value,
        /// changing the selection leaves the grid as it is.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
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

        /// <summary>
        /// Calls Delete_rpt_invoice(0) before opening the customer due list. The result is not
        /// checked, so the report opens even if that call fails to remove anything.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                int intResult = ObjChallanDL.Delete_rpt_invoice(0);
                ABM_6.Reports.Master.rptViewerCustomer rptBillByItem = new ABM_6.Reports.Master.rptViewerCustomer();
                rptBillByItem.ReportName = "CustomerDueList.rpt";
                rptBillByItem.ReportPath = Program.oGlobal.RptPath;
                rptBillByItem.ParameterFieldCount = 3;
                // Only the first of the three parameter slots is filled here, with the machine id
                // from the global settings.
                rptBillByItem.item[0] = Program.oGlobal.MacId.ToString();
                rptBillByItem.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads on a selection change only while FilterFlag is "T", the same gate as cmbSales.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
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

        /// <summary>
        /// Works like btnDueList_Click but opens the agent due list. The bill-to id that is read is
        /// not passed to the viewer, which receives only the machine id.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                long buyId = 0;
                int intResult = ObjChallanDL.Delete_rpt_invoice(0);
                buyId = alstBillTo.SelId;
                ABM_6.Reports.Master.rptViewerCustomer rptBillByItem = new ABM_6.Reports.Master.rptViewerCustomer();
                rptBillByItem.ReportName = "AgentDueList.rpt";
                rptBillByItem.ReportPath = Program.oGlobal.RptPath;
                rptBillByItem.ParameterFieldCount = 3;
                rptBillByItem.item[0] = Program.oGlobal.MacId.ToString();
                rptBillByItem.Show();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid on every text change, so each keystroke in the city box runs a full
        /// fill, and there is no FilterFlag gate.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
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
