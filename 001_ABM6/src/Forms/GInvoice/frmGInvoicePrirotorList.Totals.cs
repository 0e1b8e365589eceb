/*
 * Lets the user edit or delete one invoice row, reloads and restyles the invoice grid, and prints
 * the checked invoices. FillGV, Update_FillGV and DELETE_Function each rebuild the shared
 * DataTable dt, bind it to dataGridView1 and then call Set_Color_CalculateTotal. That method
 * paints each invoice row by payment state, stores a C/P/F code in the Flag column, marks rows
 * from other years in LightYellow and writes column sums into the last grid row. The edit and
 * delete handlers read those colors and Flag codes, so Set_Color_CalculateTotal must run after
 * every rebind. GvId and intRow carry the chosen invoice between the handlers, the refresh and the
 * reselection of the current cell.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.GInvoice
{    
    public partial class frmGInvoicePrirotorList : Form
    {

        #region Button's Click Event Function Region Code

        /// <summary>
        /// Picks one invoice, refuses it on the first failing check, and otherwise opens
        /// frmGInvoicePrirotorNew in edit mode for GvId. The checks run in this order: a
        /// LightYellow marker on cell 1, a positive AgentCommId, a Yes/No prompt when
        /// Validate_InvoiceEdit returns true, and a hard stop when Validate_InvoiceDelete_IsGST
        /// returns true. Each refusal returns before the child form is created.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;

                // When CurrentRowFlag is "T", the target comes from the checkbox column through
                // Get_Selected_Invoices, which is expected to fill both the count and GvId.
                // Otherwise the target is the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Exactly one checked row is accepted. With none or several, every checkbox in
                    // column 0 is reset to 0 so the user starts the selection again, and focus
                    // goes back to column 0 of the current row.
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                    if (dataGridView1.CurrentRow == null) return;

                    // The last grid row holds the column totals written by
                    // Set_Color_CalculateTotal, not an invoice, so choosing it returns silently.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // intRow and GvId are the shared fields that the later checks, the child
                        // form and the next grid refresh read.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                // Colors are compared through their ToString text. Set_Color_CalculateTotal paints
                // cell 1 LightYellow only for rows whose IM_Year differs from Program.CurrentYear,
                // so this blocks editing those rows.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A positive AgentCommId is the same condition that gives the AgentName cell its
                // YellowGreen color in Set_Color_CalculateTotal.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                    return;
                }              


                // A true result only asks for confirmation. Answering Yes lets the edit continue,
                // unlike the IsGST check below, which always stops it.
                Boolean blnValue = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (blnValue)
                {
                    DialogResult result = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                        return;
                }

                // Check IsGST flag. If IsGST is true record can not be edited or deleted
                blnValue = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (blnValue)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string strInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvNo);


                // The edit mode, flag and id are set before Show, and Fill_ControlsWithData runs
                // only after Show. Giving the child the same MdiParent opens it inside the same
                // MDI container as this list.
                frmGInvoicePrirotorNew _childForm = new frmGInvoicePrirotorNew();               
                _childForm.SaveFlag = "Edit";
                _childForm.Flag = "N";
                _childForm.GvId = Convert.ToInt64(GvId.ToString());
                _childForm.MdiParent = this.MdiParent;
                _childForm.Show();
                _childForm.Fill_ControlsWithData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any exception raised in the checks or while opening the form is shown to the
                // user and written to the exception log. No child form is left open by this
                // handler in that case.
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
        /// Replaces dt with a new table read by ReadAll_InvoiceList_GST for the given filter. The
        /// third argument is 0 here, while Update_FillGV passes GvId to read a single invoice.
        /// After binding, Set_Color_CalculateTotal restyles the grid and restores the current cell.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);               

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing; // To set the Rowheader size and Auto Resize with data changes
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
        /// Walks every invoice row to set DueDays, the Flag code and the row colors, then writes dt
        /// column sums into the last grid row and reselects a row. The Flag values C, P and F
        /// written here are what btnDelete_Click tests. The LightYellow cells written here are what
        /// both the edit and delete handlers test.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The last grid row is left out of the loop because it receives the totals further
                // down.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (!(dataGridView1.Rows.Count - 1 == i))
                    {
                        // This inner try covers one row only. A value that fails to convert, such
                        // as an empty PendingAmt, logs the row number and moves on to the year
                        // check and the next row, so one bad row does not stop the styling of the
                        // rest.
                        try
                        {
                        TimeSpan ts;
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            // ts is the time from the invoice date to now. Only its whole-day part
                            // is used below.
                            ts = System.DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            
                            int DueDays = 0;
                            // With payment days on, only days past IM_PymtDays count. For example,
                            // an invoice 40 days old with IM_PymtDays 30 gives DueDays 10, and one
                            // 25 days old keeps 0. With the box off, the same 40-day invoice gives
                            // 40.
                            if (chkWithPymtDays.Checked)
                            {
                                if (ts.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    DueDays = ts.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }                            
                            else
                            {
                                DueDays = ts.Days;
                            }
                            dataGridView1["DueDays", i].Value = DueDays.ToString();
                        }
                        else
                        {
                            // Update the OverDue Days also if Payment is received.
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 && dataGridView1["R_Date", i].Value != null && dataGridView1["R_Date", i].Value.ToString() != "")
                            {
                                ts = Convert.ToDateTime(dataGridView1["R_Date", i].Value.ToString()) - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                                dataGridView1["DueDays", i].Value = ts.Days;
                            }
                        }

                        // The first matching test wins. Nothing pending gives green C. A Cash
                        // invoice gives green C. A positive SRAmt or RcvdAmount gives blue P.
                        // Anything else gives pink F. For example, a credit invoice with
                        // PendingAmt 500, RcvdAmount 200 and SRAmt 0 ends blue with Flag P.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else
                            if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                                dataGridView1["Flag", i].Value = "C";
                            }
                            else
                                if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                                {
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                    dataGridView1["Flag", i].Value = "P";
                                }
                                else
                                    if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0)
                                    {
                                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                        dataGridView1["Flag", i].Value = "P";
                                    }
                                    else
                                        if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                                        {
                                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                            dataGridView1["Flag", i].Value = "P";
                                        }
                                        else
                                        {
                                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                                            dataGridView1["Flag", i].Value = "F";
                                        }

                        // IM_RMClear "T" overrides whatever status was chosen above, forcing
                        // LightSeaGreen and Flag C.
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }

                        // Show return Invoices with Dark Color
                        if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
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
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;
                        }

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

                        // This runs outside the per-row try, so a row still gets its year marker
                        // even when its styling failed. It runs after the return styling, so for
                        // such a row cells 0 to 3 become LightYellow with black text while cells 4
                        // to 7 can stay dark blue.
                        if (dataGridView1["IM_Year", i].Value.ToString() !=Program.CurrentYear)
                        {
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


                // DataTable.Compute sums the column over every row of dt. When the column holds
                // only nulls or dt has no rows, the result is DBNull, whose text is empty, so no
                // total is written. For example, IM_BillAmt values 100, 250 and 50 put 400 in the
                // last grid row. TcsAmt, Pcs, IM_PCS and IM_MTRS are also checked against the grid
                // columns before a value is written.
                if (dt.Compute("Sum(TcsAmt)", "") !=null && dt.Compute("Sum(TcsAmt)", "").ToString() !="")
                {
                    if (dataGridView1.Columns.Contains("TcsAmt"))
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
                }

                if (dt.Compute("Sum(IM_GTotalAmt01)", "") !=null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() !="")
                {
                    dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }

                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }

                if (dt.Compute("Sum(IM_GTaxable)", "") !=null && dt.Compute("Sum(IM_GTaxable)", "").ToString() !="")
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

                // The totals row colors are applied after the loop, so Program's last-row colors
                // are what that row shows.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // To reselect, a positive GvId is looked up by IM_Id in dt, and its dt index is
                // used as the grid row index. With no GvId, the IM_Date cell at the old intRow is
                // selected and intRow is set to -1 so that later refreshes skip reselection.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] dr = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(dr[0]);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes a single invoice after an edit. It reads only invoice GvId, drops its old row
        /// from dt, appends the fresh copy, and re-sorts by date and invoice number, because
        /// ImportRow adds at the end. If the re-read returns no row, dt is only re-sorted. This
        /// method has no try block, so its exceptions reach the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable DT_Added = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref DT_Added, ObjInvoiceFilter, GvId);

            if (DT_Added.Rows.Count > 0)
            {
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int DroppedRowIndex = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(DroppedRowIndex);

                // Import New Row in DataTable
                dt.ImportRow(DT_Added.Rows[0]);

            }
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // DataView.ToTable builds a new table in the view's sort order, and that new table
            // replaces dt before binding.
            dt = dv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing; // To set the Rowheader size and Auto Resize with data changes
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Deletes invoice GvId through DeleteInvoice with false as the second argument, then
        /// mirrors the change locally by removing the row, re-sorting, rebinding and restyling. The
        /// order matters: the deleted id is no longer in dt when reselection runs.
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

                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int DroppedRowIndex = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(DroppedRowIndex);

                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing; // To set the Rowheader size and Auto Resize with data changes
                dataGridView1.DataSource = dt;

                // GvId is cleared before Set_Color_CalculateTotal so that its reselection uses
                // intRow instead of looking up the deleted id, which would find no row. The old
                // intRow then points at the invoice that moved up into the deleted row's place.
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
        /// Chooses the target row the same way as btnEdit_Click, then refuses deletion on the first
        /// failing check. The checks run in this order: the previous-year LightYellow marker, a
        /// paid or partly paid credit invoice, agent commission, Validate_InvoiceDelete, and IsGST.
        /// Only after all of them pass does it ask for confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                    if (dataGridView1.CurrentRow == null) return;

                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // The Flag codes come from Set_Color_CalculateTotal. For example, a credit invoice
                // with IM_BillAmt 1000 and Flag P is refused. A Cash invoice passes this check
                // whatever its Flag, and so does a zero bill amount.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        return;
                    }
                }

                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // Here a true result refuses the deletion outright. The id is passed as text,
                // unlike the long passed to the IsGST check.
                Boolean blnValue = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (blnValue)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // Check IsGST flag. If IsGST is true record can not be edited or deleted
                blnValue = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (blnValue)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string strInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is reset whether the user answered Yes or No, so a later refresh does not
                // reselect this invoice.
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

        #endregion

        #region Invoice Printing and management methods

        /// <summary>
        /// Builds a print run from the checked rows. It collects their IM_Id values, calls
        /// Delete_rpt_invoice(0) once, loads each invoice, passes it to Print or Print_InvoiceList,
        /// and then sends the chosen report to the printer or a preview window. PrintFlag selects
        /// the report: "Invoice", "Challan", "Packing Slip", "Transport" or "InvoiceList".
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int CurrOpenRecCount = dataGridView1.Rows.Count;
                string ss="";
                string PrintReportName = "";
                List<Int64> ListId = new List<Int64>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                

                for (int i = 0; i < CurrOpenRecCount; i++)
                {
                    // Convert.ToBoolean turns a null checkbox value into false, so unchecked and
                    // never-touched rows are both skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // A checked row whose column 5 is null or "reference" aborts the whole run
                        // before any invoice is written, even when the other checked rows are
                        // valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            ListId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                if (ListId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int SelRecCount = ListId.Count;
                // This runs once, before any Print call in the loop below. Its returned count is
                // later overwritten by the print calls.
                int RowsAffected = Program.ObjInvoiceDL.Delete_rpt_invoice(0);                
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                char WithListType = 'T';
                // The InvTypeOption key in section DBSalesGInvoiceList of the company INI file
                // decides whether an invoice print first shows frmInvoiceType. Its choice is read
                // back from Program.oGlobal.InvoiceType and ReportName, and an empty value for
                // both cancels the print.
                ss = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (ss.ToString() == "T")
                    {                        
                        frmInvoiceType typelist = new frmInvoiceType();
                        typelist.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        PrintReportName = Program.oGlobal.ReportName;

                        if (Originaldup == "" && PrintReportName == "")
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every PrintFlag other than "Invoice" prints with the type "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i < SelRecCount; i++)
                {
                    long lngId = Convert.ToInt64(ListId[i].ToString());

                    ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(lngId);
                    // For a challan or packing slip with the rate box unchecked, Remarks3 is set
                    // to "False" on the loaded invoice before it is handed to Print.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            ObjInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }

                    // WithListType becomes Y or N from the address box on every pass, so its
                    // initial value 'T' never reaches a print call.
                    if (ChkWithAddress.Checked)
                    {
                        WithListType = 'Y';
                    }
                    else
                    {
                        WithListType = 'N';
                    }

                    if (PrintFlag == "InvoiceList")
                    {
                        RowsAffected = Program.ObjInvoiceDL.Print_InvoiceList(ObjInvoice, Originaldup, WithListType, PrintFlag);
                    }
                    else
                    {
                        RowsAffected = Program.ObjInvoiceDL.Print(ObjInvoice, Originaldup, WithListType, PrintFlag);
                    }
                }

                if (SelRecCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SelRecCount != 0)
                {
                    // Challan and Packing Slip share ChallanNew.rpt. Any other flag, including
                    // Invoice, uses the report name chosen in frmInvoiceType.
                    rptViewerCustomer frmRpt = new rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        frmRpt.ReportName = "ChallanNew.rpt";
                        PrintReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmRpt.ReportName = "Transport.rpt";
                        PrintReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frmRpt.ReportName = "InvoiceList.rpt";
                        PrintReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmRpt.ReportName = "ChallanNew.rpt";
                        PrintReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        frmRpt.ReportName = PrintReportName.ToString();
                    }

                    frmRpt.ReportPath = Program.oGlobal.RptPath;
                    frmRpt.ParameterFieldCount = 3;
                    // Only the first parameter slot is filled, with the machine id, although the
                    // parameter count passed is 3. Direct printing receives the array, while the
                    // preview receives the same id through frmRpt.item[0].
                    string[] itm = new string[10];
                    itm[0] = Program.oGlobal.MacId.ToString();

                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(PrintReportName, Program.oGlobal.RptPath, 3, itm);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frmRpt.item[0] = Program.oGlobal.MacId.ToString();
                        frmRpt.Show();
                    }
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id values of checked, visible rows as a comma-separated list and counts
        /// them in intSelRecs. For example, checked rows with ids 12 and 15 give "12,15" and 2, and
        /// no checked rows give an empty string and 0. The trailing comma is cut only when at least
        /// one id was added. On an exception it returns null, and intSelRecs keeps the count
        /// reached so far.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int CurrOpenRecCount = dataGridView1.Rows.Count;
                string ss = "";
                intSelRecs = 0;

                for (int i = 0; i < CurrOpenRecCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        // Hidden rows are left out even when their checkbox is set.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ss = ss + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    ss = ss.Substring(0, ss.Length - 1);
                }
                else
                {
                    ss = "";
                }

                return ss;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);                
                return null;
            }
        }
        #endregion


    }
}
