/*
 * Loads an inventory invoice list into dataGridView1 from the DataTable held in the shared field
 * dt, colours each invoice row by its payment state and writes column sums into the grid's last
 * row. FillGV reloads every row. Update_FillGV refreshes the one invoice named by GvId and
 * DELETE_Function removes it; both re-sort dt by date and invoice number, rebind it, and then call
 * Set_Color_CalculateTotal, so colouring and totals always follow a rebind. The delete and print
 * handlers take the selection from the column 0 check boxes or the current row, keep it in GvId
 * and intRow, and run their checks before calling the data layer. Most methods catch errors, show
 * them in a message box and write them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Windows;
using System.Reflection;
using Weldano;

using ABM6_Invoice.Defination;
using System.Drawing;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELVENOList : Form
    {
        #region General Functions...
        /// <summary>
        /// Reloads the whole list for the given filter. Id is cleared to 0 before the read, while
        /// Update_FillGV sets the same property to GvId when it reads a single invoice back.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                ObjInvoiceFilter.Id = 0;
                // A new table replaces dt, and the data layer fills it through the ref parameter.
                // Update_FillGV and DELETE_Function later edit the rows of this load in place
                // instead of reading the list again.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Inventory_Datatable(ref dt, ObjInvoiceFilter);

                
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Binding has to happen before Set_Color_CalculateTotal, because that method reads
                // and writes grid cells by column name and puts the totals into the grid's last
                // row.
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception e1)
            {
                // The logged text has the form "Err ~ <form name> ~ <method>() : <message> Source
                // : <source>". The same text is shown to the user and then written to the
                // exception log, and the other handlers in this form build it the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes one pass over the invoice rows to fill DueDays and Flag ("C", "P" or "F") and set
        /// the row and cell colours. It then writes the sums from dt into the last grid row and
        /// restores the selection kept in intRow and GvId. A null or non-numeric cell in any column
        /// read here throws, and the catch block then ends the pass, so later rows stay uncoloured
        /// and no totals are written.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops one short of Rows.Count so that the final row, which takes the
                // totals below, is never treated as an invoice. For example, with 5 grid rows,
                // indexes 0 to 3 are coloured and row 4 receives the sums.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        // DueDays is filled only while something is still pending. It counts whole
                        // days from IM_Date to now, and TimeSpan.Days drops the fraction, so an
                        // invoice dated 10 days and 20 hours ago shows 10.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            TimeSpan daydif = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int days = 0;
                            days = daydif.Days;
                            dataGridView1["DueDays", i].Value = days.ToString();
                        }

                        // The branches are tested in order and the first match wins. PendingAmt at
                        // or below zero gives "C" in green, a Cash invoice gives "C", a positive
                        // SRAmt or RcvdAmount gives "P" in blue, and anything else gives "F" in
                        // pink. For example, a credit invoice with PendingAmt 500, SRAmt 0 and
                        // RcvdAmount 200 becomes "P".
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen; //Clear
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen; //Clear
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue; //Partially
                            dataGridView1["Flag", i].Value = "P";
                        }
                        else if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue; //Partially
                            dataGridView1["Flag", i].Value = "P";
                        }
                        else if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue; //Partially
                            dataGridView1["Flag", i].Value = "P";
                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink; // Fresh Invoice 
                            dataGridView1["Flag", i].Value = "F";
                        } if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            // This test runs for every row after the chain above, whatever the
                            // chain chose, so IM_RMClear "T" always overrides the earlier flag
                            // with "C" and a sea-green row.
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen; //Clear
                            dataGridView1["Flag", i].Value = "C";
                        }
                        // Cell styles take precedence over the row's DefaultCellStyle. So a row
                        // with a sales-return amount shows its first eight cells dark blue with
                        // white text, whatever its row colour.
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

                        // Changing Cell Colors for prev year record..
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            // The LightYellow back colour of cell 1 is read again by
                            // btnDelete_Click to refuse a delete, so changing this colour also
                            // changes that rule.
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_StrInvNo", i].Style.BackColor = Color.LightYellow;
                        }


                        double Rcv = 0, Tot = 0;
                        Rcv = Convert.ToDouble(dataGridView1["Rcvdmtrs", i].Value.ToString());
                        Tot = Convert.ToDouble(dataGridView1["IM_Mtrs", i].Value.ToString());

                        // These rules recolour only cell 3. For example, with IM_Mtrs 100,
                        // Rcvdmtrs 100 gives green text and Rcvdmtrs 40 gives black text, both on
                        // sky blue. Rcvdmtrs 0 leaves the cell as it was.
                        if (Rcv >= Tot && Rcv > 0)
                        {
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.LightSkyBlue;
                        }
                        else if (Rcv > 0)
                        {
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.LightSkyBlue;
                        } 
                    }
                }

                //Calculate Total..

                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    // The sums come from dt, not from the grid cells. dt.Compute returns DBNull
                    // when the table has no rows or the column holds only nulls, and DBNull prints
                    // as an empty string, so that case skips writing and the total cell stays as
                    // it was.
                    dataGridView1["IM_GTotalAmt01", (dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }
                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GDiscAmt", (dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }
                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                {
                    dataGridView1["IM_GTaxable", (dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }
                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GCGST", (dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                }
                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GSGST", (dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                }
                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GIGST", (dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                }
                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
                {
                    dataGridView1["IM_GST", (dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(IM_GST)", "");
                }
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt",(dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmount",(dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt",(dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
                {
                    dataGridView1["SRAmt",(dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(SRAmt)", "");
                }
                if (dt.Compute("Sum(IM_PCS)", "") != null && dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                { if (dataGridView1.Columns.Contains("IM_PCS")) { dataGridView1["IM_PCS",(dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(IM_PCS)", ""); } }
                if (dt.Compute("Sum(IM_MTRS)", "") != null && dt.Compute("Sum(IM_MTRS)", "").ToString() != "")
                { if (dataGridView1.Columns.Contains("IM_MTRS")) { dataGridView1["IM_MTRS",(dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(IM_MTRS)", ""); } }
                if (dt.Compute("Sum(Rcvdmtrs)", "") != null && dt.Compute("Sum(Rcvdmtrs)", "").ToString() != "")
                { if (dataGridView1.Columns.Contains("Rcvdmtrs")) { dataGridView1["Rcvdmtrs",(dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(Rcvdmtrs)", ""); } }

                dataGridView1.Focus();

                // The totals row takes its colours from Program-wide settings. They are applied
                // after the sums so that the row stands apart from the invoice colours above.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // This restores the selection after a refill. When an invoice id is known, the row
                // is found again by IM_Id, because re-sorting can move it. Otherwise the saved
                // index is used once and then cleared to -1. A row the refill no longer holds is
                // not restored.
                if (intRow >= 0 && intRow < dataGridView1.Rows.Count)
                {
                    // When GvId is set, intRow keeps the index found in dt instead of being
                    // cleared, so a later refill looks for the same invoice again.
                    if (GvId > 0)
                    {
                        DataRow[] dr = dt.Select("IM_Id = " + GvId.ToString());
                        if (dr.Length > 0)
                        {
                            intRow = dt.Rows.IndexOf(dr[0]);
                            this.dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        }
                    }
                    else
                    {
                        this.dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception e11)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e11.Message + " Source : " + e11.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes one invoice after an edit. The invoice is read through the shared
        /// ObjInvoiceFilter with Id set to GvId, and its old row in dt is swapped for the new copy.
        /// If the read returns no rows, dt is left unchanged but is still re-sorted and rebound.
        /// This method has no catch, so any exception reaches the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtinv = new DataTable();
            ObjInvoiceFilter.Id = GvId;

            Program.ObjInvoiceDL.ReadAll_InvoiceList_Inventory_Datatable(ref dtinv, ObjInvoiceFilter);
            if (dtinv.Rows.Count > 0)
            {
                // GvId must still be present in dt. If it is not, dr1 is empty and dr1[0] throws.
                System.Data.DataRow[] dr1 = dt.Select("IM_Id='" + GvId + "'");
                int rowIndex = dt.Rows.IndexOf(dr1[0]);
                dt.Rows.RemoveAt(rowIndex);
                // ImportRow adds the copy at the end of dt, which is why the sort below is needed
                // to put it back in date order.
                dt.ImportRow(dtinv.Rows[0]);
            }

            DataView dv = new DataView(dt);
            //===================Order By Invoiec Date
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable builds a new table in the sorted order and dt is replaced by it, so the grid
            // must be rebound. For example, an updated invoice imported last moves back among the
            // invoices of its IM_date, ordered by IM_InvoiceNo.
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Deletes invoice GvId in the data layer first and only then removes its row from the
        /// local dt, instead of reloading the list. If the delete call throws, the catch runs
        /// before dt is touched.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice_Inventory(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                System.Data.DataRow[] dr1 = dt.Select("IM_Id='" + GvId + "'");
                int rowIndex = dt.Rows.IndexOf(dr1[0]);
                // As in Update_FillGV, this needs GvId to be in dt. An empty match makes dr1[0]
                // throw after the data-layer delete has already run.
                dt.Rows.RemoveAt(rowIndex);


                DataView dv = new DataView(dt);
                //===================Order By Invoiec Date
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                dataGridView1.DataSource = dt;
                // GvId is cleared before Set_Color_CalculateTotal runs, so selection restore takes
                // the saved-index path and does not search for the deleted invoice.
                GvId = 0;

                Set_Color_CalculateTotal();
            }

            catch (Exception e9)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e9.Message + " Source : " + e9.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region  EventHandlers..
        #region Grid Events...

        /// <summary>
        /// Chooses the invoice to delete in one of two ways. When CurrentRowFlag is "T", exactly
        /// one row must be ticked; otherwise the current row is used. The delete is then refused
        /// for previous-year rows, for rows with any received metres, and for invoices the data
        /// layer rejects. It goes ahead only after the user confirms.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // No ticked row and more than one ticked row are handled alike: every tick is
                    // cleared, focus goes back to the current row, and nothing is deleted.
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
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // In check-box mode this method does not set intRow, so this check and the ones
                // below read whatever row index intRow already holds. The colour is compared by
                // name with the LightYellow that Set_Color_CalculateTotal gives rows whose IM_Year
                // differs from Program.CurrentYear.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                double Rcv = 0;
                // An empty or null Rcvdmtrs counts as 0 and does not block the delete. Any
                // positive value does.
                if (dataGridView1["Rcvdmtrs", intRow].Value != null && dataGridView1["Rcvdmtrs", intRow].Value.ToString() != "")
                    Rcv = Convert.ToDouble(dataGridView1["Rcvdmtrs", intRow].Value.ToString());
                if (Rcv > 0)
                {
                    MessageBox.Show("you Can not Delete This Record.. ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                bool bValidate = false;
                // A true result from either data-layer check means the delete is blocked. The
                // second check sends the user to the invoice list screen for the invoice.
                bValidate = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (bValidate == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                bValidate = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (bValidate == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string strInvoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // Only Yes leads to DELETE_Function. Closing the box any other way deletes nothing
                // and logs nothing.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared whatever the answer was, so a later refill does not try to
                // reselect this invoice.
                GvId = 0;

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception e2)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e2.Message + " Source : " + e2.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked rows as invoices, then unticks every row and the select-all box so
        /// that the next print starts with no selection. Assigning 0 to a check box cell reads back
        /// as false through Convert.ToBoolean.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int rowcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception e5)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e5.Message + " Source : " + e5.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the IM_Id of each ticked row and clears the report table through
        /// Delete_rpt_invoice(0). It then chooses the copy type in Originaldup and the report file,
        /// and passes each invoice to Print or Print_InvoiceList. Finally it either sends the
        /// report straight to the printer or shows it in the viewer, using MacId as the first
        /// report parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                string strRepNo = "", strRepFName = "";
                List<long> lstInvoice = new List<long>();
                DataGridViewRow myrow = new DataGridViewRow();
                myrow = dataGridView1.CurrentRow;
                // The current row index is saved in intRow so that Set_Color_CalculateTotal can
                // restore the selection after a later refill.
                intRow = myrow.Index;

                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // If any ticked row has a null column 5 or the value "reference", the
                        // whole print is abandoned before the report table is cleared or anything
                        // is printed.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lstInvoice.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                int TotRecs = lstInvoice.Count;

                if (lstInvoice.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The report table is cleared only after a non-empty selection has been confirmed,
                // so a cancelled or empty print leaves the earlier report data in place.
                int rptDel = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                char wadd = 'T';

                // An INI value of "T" makes the user pick the copy type in a dialog that writes
                // InvoiceType and ReportName to Program.oGlobal. When both come back empty, that
                // counts as a cancel and nothing is printed.
                strRepNo = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (strRepNo.ToString() == "T")
                    {
                        Invoice.frmInvoiceType objInvoiceType = new Invoice.frmInvoiceType();
                        objInvoiceType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        strRepFName = Program.oGlobal.ReportName;

                        if (Originaldup == "" && strRepFName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without the dialog, the selected combo item supplies the copy type in
                        // Text, and Text2 plus ".rpt" gives the report file name.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        strRepFName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Prints other than invoices always use "Original" as the copy type.
                    Originaldup = "Original";
                }

                for (int i = 0; i < TotRecs; i++)
                {
                    long Id = Convert.ToInt64(lstInvoice[i].ToString());
                    ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);
                    // For a challan or packing slip without the with-rate box ticked, Remarks3 is
                    // set to "False" on the object passed to Print, not on the grid.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            ObjInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // wadd starts as 'T' and becomes 'Y' or 'N' according to the address radio
                    // buttons. It stays 'T' when neither is checked, and the same value goes with
                    // every invoice in the loop.
                    if (OptWithAddress.Checked == true)
                    {
                        wadd = 'Y';
                    }
                    else if (optWithoutAdd.Checked == true)
                    {
                        wadd = 'N';
                    }
                    if (PrintFlag == "InvoiceList")
                    {
                        int counter = Program.ObjInvoiceDL.Print_InvoiceList(ObjInvoice, Originaldup, wadd, PrintFlag);
                    }
                    else
                    {
                        int counter = Program.ObjInvoiceDL.Print(ObjInvoice, Originaldup, wadd, PrintFlag);
                    }
                }



                if (TotRecs == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }



                if (TotRecs != 0)
                {
                    Reports.Master.rptViewerCustomer fCrystalReportViewer = new Reports.Master.rptViewerCustomer();
                    // Challan and packing slip share ChallanNew.rpt, while Transport and
                    // InvoiceList each have their own file. Any other flag uses the strRepFName
                    // chosen above. strRepFName is set as well because the direct-print path reads
                    // it instead of the viewer's ReportName.
                    if (PrintFlag == "Challan")
                    {
                        fCrystalReportViewer.ReportName = "ChallanNew.rpt";
                        strRepFName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        fCrystalReportViewer.ReportName = "Transport.rpt";
                        strRepFName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        fCrystalReportViewer.ReportName = "InvoiceList.rpt";
                        strRepFName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        fCrystalReportViewer.ReportName = "ChallanNew.rpt";
                        strRepFName = "ChallanNew.rpt";
                    }
                    else
                    {
                        fCrystalReportViewer.ReportName = strRepFName.ToString();
                    }
                    fCrystalReportViewer.ReportPath = Program.oGlobal.RptPath;
                    fCrystalReportViewer.ParameterFieldCount = 3;
                    // Only slot 0 is filled, with MacId. The direct-print path passes this array,
                    // and the preview path puts the same value in the viewer's item[0].
                    string[] StrValue = new string[10];
                    StrValue[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRepFName, Program.oGlobal.RptPath, 3, StrValue);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        fCrystalReportViewer.item[0] = Program.oGlobal.MacId.ToString();
                        fCrystalReportViewer.Show();
                    }
                }
            }
            catch (Exception e3)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e3.Message + " Source : " + e3.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Returns the IM_Ids of the ticked, visible rows as a comma-separated string and passes
        /// the count back through intSelRecs. For example, ticked visible rows with ids 12 and 15
        /// give "12,15" and a count of 2. Ticked rows that are hidden are skipped, no selection
        /// gives "" and 0, and an error gives null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                string retInvoices = "";
                intSelRecs = 0;

                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            
                                retInvoices = retInvoices + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // The trailing comma is removed only when at least one id was added, because
                    // Substring on an empty string with length -1 would throw.
                    retInvoices = retInvoices.Substring(0, retInvoices.Length - 1);
                }
                else
                {
                    retInvoices = "";
                }
                return retInvoices;
            }
            catch (Exception e4)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e4.Message + " Source : " + e4.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Works like Get_Selected_Invoices, and also sets Result to true when any selected row is
        /// not flagged "C" or has a YellowGreen AgentName cell. Result is never set to false here,
        /// so the caller's starting value stands when no selected row matches.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;

                string retInvoices = "";
                intSelRecs = 0;

                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            retInvoices = retInvoices + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    retInvoices = retInvoices.Substring(0, retInvoices.Length - 1);
                }
                else
                {
                    retInvoices = "";
                }
                return retInvoices;
            }
            catch (Exception e4)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e4.Message + " Source : " + e4.Source;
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
            catch (Exception e61)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e61.Message + " Source : " + e61.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region Other Events..
        /// <summary>
        /// Prints the ticked rows with the Transport report, then clears every tick and the
        /// select-all box in the same way as the invoice print.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Transport");
                int rowcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception e6)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e6.Message + " Source : " + e6.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filtering reloads the grid through Fill_InviceGridView, the same path the filter list
        /// uses when an entry is picked.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {

                this.Fill_InviceGridView();
            }
            catch (Exception e71)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e71.Message + " Source : " + e71.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the user combo with a placeholder "User" item with id 0 first, then one item
        /// per user in Program.lstUser, and shows the placeholder, so the combo starts with no
        /// specific user chosen.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception e8)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e8.Message + " Source : " + e8.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Changing the filter type clears the list's current pick, so an entry chosen for one
        /// group is not reused for another.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception e10)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e10.Message + " Source : " + e10.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
		}

        /// <summary>
        /// Places the filter list at fixed offsets from gbWork and gives it a fixed size. It sets
        /// GrpNo from the filter text: "Customer" uses the customer group and "Haste" uses the
        /// haste group, while any other text leaves GrpNo as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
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
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception SE)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + SE.Message + " Source : " + SE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an entry in the filter list reloads the grid straight away, with no need to
        /// press the filter button.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                this.Fill_InviceGridView();
            }
            catch (Exception SE)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + SE.Message + " Source : " + SE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {
        }


        #endregion
        #endregion

    }
}
