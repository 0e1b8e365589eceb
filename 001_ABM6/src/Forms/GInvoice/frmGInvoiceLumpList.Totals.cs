/*
 * Handles the buttons of the lump invoice list form and keeps its grid in step with the invoice
 * data. FillGV, Update_FillGV and DELETE_Function each load or change the DataTable held in dt,
 * bind it to dataGridView1 and then call Set_Color_CalculateTotal. That method colours the invoice
 * rows, writes column sums into the grid's last row, which serves as the totals row, and restores
 * the current cell. btnEdit_Click and btnDelete_Click pick one invoice in the same way: through
 * the checkbox column when Program.oGlobal.CurrentRowFlag is "T", otherwise through the current
 * row. Both set the shared fields GvId and intRow before running checks through
 * Program.ObjInvoiceDL. Set_Color_CalculateTotal reads those same fields afterwards, so they must
 * hold the intended values before it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

using Weldano;
using ClassLibrary1;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;
using ABM6_Invoice.Defination;
using System.Linq;




namespace ABM_6.Forms.GInvoice
{

    public partial class frmGInvoiceLumpList : Form
    {

        //
        // Control Events Start from here...
        //

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The matching End entry at the bottom is written only when the edit form is
                // opened, so an early return leaves only this Start entry in the log.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // One or More Invoice Selection
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int SelectedCount = 0;
                    // SelectedCount and GvId are both passed by reference, so the count tested
                    // below and the id used for editing come from this call.
                    Get_Selected_Invoices(ref SelectedCount, ref GvId);
                    // Zero or several ticked rows are refused. Every checkbox, including the one
                    // on the totals row, is reset to 0, and focus returns to the checkbox cell of
                    // the current row.
                    if (SelectedCount > 1 || SelectedCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int item = 0; item < dataGridView1.Rows.Count; item++)
                        {
                            dataGridView1[0, item].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                // Single Invoice record Selection for Edit or delete
                else
                {
                    if (dataGridView1.CurrentRow == null) // if no record...
                    {
                        return;
                    }
                    else
                    {
                        // The last grid row holds the totals written by Set_Color_CalculateTotal,
                        // so choosing it does nothing. Any other row sets intRow and reads GvId
                        // from its IM_Id cell.
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else // if last row
                        {
                            return;
                        }
                    }
                }

                // Set_Color_CalculateTotal paints cells 0 to 3 LightYellow when IM_Year differs
                // from Program.CurrentYear, so this test on cell 1 blocks editing of invoices from
                // earlier years. The colours are compared by their ToString text.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                if (dataGridView1.Rows[intRow].Cells["AgentName"].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                bool vRet = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId); // true when amount received against this bill
                if (vRet)
                {
                    DialogResult drout = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // A bill with money received can still be edited. Only No returns; any other
                    // answer falls through to the GST check.
                    switch (drout)
                    {
                        case DialogResult.No:
                            return;
                        default:
                            break;
                    }
                }

                // When Validate_InvoiceDelete_IsGST returns true, the invoice is refused here. The
                // message is both shown and written to the log, and the same check guards
                // deletion.
                vRet = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (vRet)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + System.Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                // The invoice number is read only for the log entry that records which bill is
                // opened for editing.
                string strInoNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInoNo);

                // The edit form gets SaveFlag "Edit", Flag "N" and the id, and is shown before
                // Fill_ControlsWithData runs, so its controls are filled after the window appears.
                frmGInvoiceLumpNew frm = new frmGInvoiceLumpNew();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                // Converting GvId to text and back gives the same long value it already held.
                frm.GvId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // On failure the message, with the method name and exception source, is shown to
                // the user and written to the exception log. The handler then ends without
                // rethrowing, and the other handlers here follow the same pattern.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            { Close(); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A fresh table replaces dt, so any rows that were removed or imported locally
                // before are dropped along with the old table.
                dt = new DataTable();

                // The whole list for the given filter is read, always passing 0 as the last
                // argument, before binding and recolouring.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST_Item(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Colours each invoice row by payment state and flags, fills DueDays and Flag, then writes
        /// the column sums into the last grid row. Later checks override earlier ones: the payment
        /// colour, then RMA clearing, then per-cell overlays for returns, discounts, agent
        /// commission and past years. A row whose colouring fails is logged and still gets its year
        /// marking; any other exception is logged.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The Disccolorlag key in the company INI file switches the discount highlight on
                // CustName. It defaults to "T" when absent, and only the exact value "T" turns it
                // on.
                string strUsevalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Disccolorlag", "T");
                // The loop stops one row short of the grid's row count, so the last row, which
                // receives the totals, is never coloured as an invoice. Inside the loop the check
                // on the next line is therefore always true.
                for (int Srow = 0; Srow < dataGridView1.Rows.Count - 1; Srow++)
                {
                    if (dataGridView1.Rows.Count - 1 != Srow)
                    {
                        // dt.Rows and the grid rows are read with the same Srow, which relies on
                        // the grid showing dt in its own order. A null or empty IM_IsCancel counts
                        // as not cancelled. A cancelled invoice marks only its IM_EInvoiceIRN
                        // cell, and only when that column exists.
                        if (dt.Rows[Srow]["IM_IsCancel"] != null && dt.Rows[Srow]["IM_IsCancel"].ToString() != "")
                        {
                            if (Convert.ToBoolean(dt.Rows[Srow]["IM_IsCancel"].ToString()))
                            {
                                if (dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                                {
                                    dataGridView1.Rows[Srow].Cells["IM_EInvoiceIRN"].Style.BackColor = Color.MediumVioletRed;
                                    dataGridView1.Rows[Srow].Cells["IM_EInvoiceIRN"].Style.ForeColor = Color.White;
                                }
                            }
                        }
                        // This inner try keeps one bad row, such as a non-numeric cell, from
                        // stopping the loop. The remaining steps for that row are skipped, but the
                        // year marking after the catch still runs.
                        try
                        {
                        // 
                        //  if pending amt not zero then due days
                        //
                        if (Convert.ToDouble(dataGridView1["PendingAmt", Srow].Value.ToString()) != 0.0)
                        {
                            // Due days count whole days from IM_Date to now. With chkWithPymtDays
                            // checked, IM_PymtDays is subtracted and the result cannot go below 0.
                            // A bill dated 40 days ago with 30 payment days shows 10, and with 45
                            // payment days it shows 0; unchecked, it shows 40. Rows with nothing
                            // pending keep whatever DueDays already held.
                            TimeSpan ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", Srow].Value.ToString());
                            var days = 0;
                            if (chkWithPymtDays.Checked)
                            {
                                if (ts.Days > int.Parse(dataGridView1["IM_PymtDays", Srow].Value.ToString()))
                                {
                                    days = ts.Days - int.Parse(dataGridView1["IM_PymtDays", Srow].Value.ToString());
                                }
                            }
                            else
                            {
                                days = ts.Days;
                            }
                            dataGridView1["DueDays", Srow].Value = days.ToString();
                        }


                        //
                        // Set Color To Grid Records
                        //
                        if (Convert.ToDouble(dataGridView1["PendingAmt", Srow].Value.ToString()) <= 0.0)
                        {
                            dataGridView1.Rows[Srow].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", Srow].Value = "C";
                        }
                        else
                        {
                            if (dataGridView1["IM_CashCredit", Srow].Value.ToString() == "Cash")
                            {
                                dataGridView1.Rows[Srow].DefaultCellStyle.BackColor = Color.LightGreen;
                                dataGridView1["Flag", Srow].Value = "C";
                            }
                            else
                            {
                                if (dataGridView1["RcvdAmount", Srow].Value != null && dataGridView1["RcvdAmount", Srow].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dataGridView1["RcvdAmount", Srow].Value.ToString()) > 0.0 && Convert.ToDouble(dataGridView1["PendingAmt", Srow].Value.ToString()) != 0.0)
                                    {
                                        dataGridView1.Rows[Srow].DefaultCellStyle.BackColor = Color.LightBlue;
                                        dataGridView1["Flag", Srow].Value = "P";
                                    }
                                    else
                                    {
                                        dataGridView1.Rows[Srow].DefaultCellStyle.BackColor = Color.LightPink;
                                        dataGridView1["Flag", Srow].Value = "F";
                                    }
                                }
                                else
                                {
                                    dataGridView1.Rows[Srow].DefaultCellStyle.BackColor = Color.LightPink;
                                    dataGridView1["Flag", Srow].Value = "F";
                                }
                            }
                        }

                        //
                        //  when amount clear against RMA 
                        // 
                        if (dataGridView1["IM_RMClear", Srow].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[Srow].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", Srow].Value = "C";
                        }


                        //
                        //  Set Sales Return Record background Color
                        //
                        if (Convert.ToDouble(dataGridView1["SRAmt", Srow].Value.ToString()) > 0.0)
                        {
                            dataGridView1.Rows[Srow].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[Srow].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[Srow].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[Srow].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[Srow].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[Srow].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[Srow].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[Srow].Cells[7].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[Srow].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[Srow].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[Srow].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[Srow].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[Srow].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[Srow].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[Srow].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[Srow].Cells[7].Style.ForeColor = Color.White;
                        }

                        //
                        //  Set Amount Discount Record background Color
                        //
                        if (strUsevalue == "T")
                        {
                            // The discount mark is applied only when the INI switch read before
                            // the loop is "T" and the discount amount is above zero.
                            if (Convert.ToDouble(dataGridView1["IM_GDiscAmt", Srow].Value.ToString()) > 0.0)
                            {
                                dataGridView1.Rows[Srow].Cells["CustName"].Style.BackColor = Color.Purple;
                                dataGridView1.Rows[Srow].Cells["CustName"].Style.ForeColor = Color.White;
                            }
                        }

                        //
                        //  Set Agent Commission record background Color
                        //
                        if (Convert.ToInt64(dataGridView1["AgentCommId", Srow].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", Srow].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            // Row errors are only logged, with the row index. They are not shown
                            // to the user.
                            LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :  Row " + Srow + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }

                        //
                        //  Set Locking Color for previous Years...
                        //
                        if (dataGridView1["IM_Year", Srow].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, Srow].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, Srow].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, Srow].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, Srow].Style.BackColor = Color.LightYellow;
                        }
                    } //Last Row(ie. Total Row) checking condition completed 
                }

                //
                //  Totals in the last row
                //


                if (dt.Compute("Sum(IM_PCS)", "") != null && dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                {
                    dataGridView1["IM_PCS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PCS)", "");
                }

                if (dt.Compute("Sum(IM_Mtrs)", "") != null && dt.Compute("Sum(IM_Mtrs)", "").ToString() != "")
                {
                    dataGridView1["IM_Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Mtrs)", "");
                }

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

                // TcsAmt is written only when the grid has that column.
                if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                {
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

                //
                // New Change For ALL Info Format
                //
                if (dataGridView1.Columns.Contains("IM_Pcs"))
                {
                    if (dt.Compute("Sum(IM_Pcs)", "") != null && dt.Compute("Sum(IM_Pcs)", "").ToString() != "")
                    {
                        dataGridView1["IM_Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Pcs)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("IM_Mtrs"))
                {
                    if (dt.Compute("Sum(IM_Mtrs)", "") != null && dt.Compute("Sum(IM_Mtrs)", "").ToString() != "")
                    {
                        dataGridView1["IM_Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Mtrs)", "");
                    }
                }


                dataGridView1.Focus();
                // The totals row is styled after the loop, so its colours come from Program
                // settings and not from any invoice rule.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor; ;


                //
                // Set Current Row in Grid View
                //
                if (intRow >= 0)
                {
                    if (GvId > 0) // for Delete Record
                    {
                        // IndexOf turns the matched DataRow back into its position in dt, which is
                        // also its grid row index.
                        DataRow[] row = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(row[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else   // for Add Record
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //
        // When Record is Updated(Call when go back from Edit Screen)
        //
        public void Update_FillGV()
        {
            // Only the invoice GvId, read with the form's ObjInvoiceFilter, is loaded into a
            // separate table.
            DataTable dt1 = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt1, ObjInvoiceFilter, GvId);
            // When the invoice is found, the old row with the same IM_Id is removed from dt and
            // the fresh copy is imported, which places it at the end. The sort below puts it back
            // in order. When it is not found, dt is only re-sorted.
            if (dt1.Rows.Count > 0) // when Update Record
            {
                DataRow[] row = dt.Select("IM_Id='" + GvId + "'");
                int intRow = dt.Rows.IndexOf(row[0]);
                dt.Rows.RemoveAt(intRow);
                dt.ImportRow(dt1.Rows[0]);
            }

            //DataView Class Sorting DataTable....
            DataView dvInv = new DataView(dt);
            // Sorting by IM_InvoiceNo and then IM_date and copying with ToTable produces a new dt
            // in that order. The index lookups in Set_Color_CalculateTotal then match the grid
            // rows.
            dvInv.Sort = " IM_InvoiceNo Asc, IM_date Asc";
            dt = dvInv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            // Set_Color_CalculateTotal finds the GvId row again to restore the current cell on the
            // updated invoice.
            Set_Color_CalculateTotal();
        }


        //
        // Common Function To DELETE This Record completely...
        //
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                // The database delete comes first. The same row is then removed from dt locally,
                // without reloading the list from the database.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);

                DataRow[] row = dt.Select("IM_Id='" + GvId + "'");
                // This local intRow shadows the field, so the field still holds the row chosen in
                // btnDelete_Click.
                int intRow = dt.Rows.IndexOf(row[0]);
                dt.Rows.RemoveAt(intRow);

                DataView dvInv = new DataView(dt);
                // The remaining rows are re-sorted by IM_date and then IM_InvoiceNo, copied to a
                // new dt and bound again.
                dvInv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dvInv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recolouring so Set_Color_CalculateTotal does not look up
                // the deleted IM_Id. It takes its GvId 0 path instead and selects the row at the
                // intRow field.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //
        //  For Delete This Invoice/Sales Bill 
        //
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // One or More Invoice Selection
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int SelectedCount = 0;
                    Get_Selected_Invoices(ref SelectedCount, ref GvId);
                    if (SelectedCount > 1 || SelectedCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int item = 0; item < dataGridView1.Rows.Count; item++)
                        {
                            dataGridView1[0, item].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                // Single Invoice record Selection for Edit or delete
                else
                {
                    if (dataGridView1.CurrentRow == null) // if no record...
                    {
                        return;
                    }
                    else
                    {
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else // if last row
                        {
                            return;
                        }
                    }
                }

                // This is the same earlier-year colour check used by editing.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // Deletion reads AgentCommId directly, and any value above 0 blocks it. The value
                // is parsed as a long, so an empty cell throws and ends in the catch below.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                bool vRet = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString()); // true when this bill may not be deleted
                if (vRet)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The GST check comes after the general delete check, and the EInvoice check comes
                // last. Each refusal is shown, logged and ends the handler.
                vRet = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (vRet)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + System.Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                vRet = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsgeneratedInvioce(GvId);
                if (vRet)
                {
                    LogMessage = "User can not delete this record as EInvoice generated " + System.Environment.NewLine;
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                // The invoice number is shown in the confirmation box so the user sees which bill
                // will be removed.
                string strInoNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                DialogResult drout = MessageBox.Show("Are You sure want to delete This Invoice No : " + strInoNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (drout)
                {
                    // Only Yes calls DELETE_Function; No just logs the choice.
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is reset after either answer so the next action does not start with a
                // leftover id.
                GvId = 0;

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //
        //   To print Selected Invoices
        //
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                // After printing, Select All and every row checkbox, including the totals row, are
                // unticked.
                Read_InvoiceData_ToPrintNew("Invoice");
                int intSelRecs = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intSelRecs; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intSelRecs = dataGridView1.Rows.Count;
                string RptName = "";
                List<Int64> P = new List<Int64>();
                DataGridViewRow Gr = new DataGridViewRow();
                // intRow is set from the current row. If there is no current row, Gr.Index throws
                // and the outer catch reports it.
                Gr = dataGridView1.CurrentRow;
                intRow = Gr.Index;
                // Every ticked row adds its IM_Id to P. A ticked row whose column 5 holds "IO"
                // stops the print with a message before anything is cleared. Each unticked row
                // sets GvId to the current row's id.
                for (int i = 0; i < intSelRecs; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    { // Print Selected Invoices
                        if (dataGridView1[5, i].Value.ToString() != "IO")
                        {
                            P.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    else
                    {
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", Gr.Index].Value.ToString());
                    }
                }


                // Clear All records in Temprory Table (rpt_Invoice)
                int intTrn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char chrShowAddress = 'T';

                // When the INI key InvTypeOption is "T", invoice printing first shows
                // frmInvoiceType and takes the copy label and report name from Program.oGlobal. It
                // stops if both come back empty. Without the option, RptName stays empty and
                // Originaldup keeps its earlier value.
                string StrInvTitleOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (StrInvTitleOption.ToString() == "T")
                    {
                        frmInvoiceType obj = new frmInvoiceType();
                        obj.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        RptName = Program.oGlobal.ReportName;

                        if (Originaldup == "" && RptName == "") { return; }
                    }
                    else
                    {

                    }
                }
                else // CHALLAN AND TRANSPORT
                {
                    // Every print kind other than Invoice uses the Original copy label.
                    Originaldup = "Original";
                }

                for (int Srow = 0; Srow < P.Count; Srow++)
                {
                    Int64 xInvoiceUnkNo = Convert.ToInt64(P[Srow].ToString());

                    // Each invoice is read in full and written to the report table.
                    // Print_InvoiceList is used for the InvoiceList kind and Print for all others.
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(xInvoiceUnkNo);

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // For Challan and Packing Slip without chkwithRate, Remarks3 on the object
                        // just read is set to the text "False" before it is printed.
                        if (chkwithRate.Checked == false)
                        {
                            objInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }

                    //
                    //   Show Cusomer Address
                    //

                    if (chkWithAddress.Checked == true)
                    {
                        // The address choice is made again for each invoice, but it depends only
                        // on chkWithAddress.
                        chrShowAddress = 'Y';
                    }
                    else
                    {
                        chrShowAddress = 'N';
                    }


                    if (PrintFlag == "InvoiceList")
                    {
                        intTrn = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, chrShowAddress, PrintFlag);
                    }
                    else
                    {
                        intTrn = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, chrShowAddress, PrintFlag);
                    }

                }



                // When nothing is selected, the report table has still been emptied before this
                // message appears.
                if (P.Count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                //
                // Show Crystal Report 
                //
                if (P.Count != 0)
                {
                    rptViewerCustomer objR = new rptViewerCustomer();
                    // The report file follows PrintFlag. Packing Slip uses the same challan
                    // report, and Invoice uses the name chosen in frmInvoiceType.
                    if (PrintFlag == "Challan")
                    {
                        objR.ReportName = "ChallanNew.rpt";
                        RptName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objR.ReportName = "Transport.rpt";
                        RptName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        objR.ReportName = "InvoiceList.rpt";
                        RptName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objR.ReportName = "ChallanNew.rpt";
                        RptName = "ChallanNew.rpt";
                    }
                    else
                    {
                        objR.ReportName = RptName.ToString();
                    }
                    objR.ReportPath = Program.oGlobal.RptPath;
                    objR.ParameterFieldCount = 3;
                    // Of the ten parameter slots, only the first is filled, with
                    // Program.oGlobal.MacId.
                    string[] strPrnArr = new string[10];
                    strPrnArr[0] = Program.oGlobal.MacId.ToString();

                    //  Preview Invoice or Direct Print
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, strPrnArr);
                    }
                    else   //  If chkPrintPreview is true this block will execute
                    {
                        if (chkPrintPreview.Checked == true)
                        {
                            objR.item[0] = Program.oGlobal.MacId.ToString();
                            objR.Show();
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        //
        //  Misc. Functions to get Selected Invoices and Print ...
        //
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                // Builds a comma-separated list of IM_Id values from rows that are both ticked and
                // visible, and counts them in intSelRecs. For example, ticked visible ids 12 and
                // 15 give "12,15" with a count of 2. Ticked hidden rows are neither listed nor
                // counted.
                int intRecCount = dataGridView1.Rows.Count;
                string Unkids = "";
                intSelRecs = 0;
                for (int Srow = 0; Srow < intRecCount; Srow++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, Srow].Value))
                    { // Selected Invoices
                        long xInvoiceUnkNo = 0;
                        if (dataGridView1.Rows[Srow].Visible)
                        {
                            xInvoiceUnkNo = long.Parse(dataGridView1["IM_Id", Srow].Value.ToString());
                            Unkids = Unkids + xInvoiceUnkNo.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                // The trailing comma is cut only when at least one id was added. Otherwise an
                // empty string is returned.
                if (intSelRecs > 0)
                {
                    Unkids = Unkids.Substring(0, Unkids.Length - 1);
                }
                else
                {
                    Unkids = "";
                }

                return Unkids;
            }
            catch (Exception ex)
            {
                // On failure the error is shown and logged, and null is returned. intSelRecs keeps
                // the count reached before the failure.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


    }

}
