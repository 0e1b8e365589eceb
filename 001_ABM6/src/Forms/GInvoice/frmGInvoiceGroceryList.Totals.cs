/*
 * Lists invoices in a grid bound to the DataTable dt, colours each row by payment state, writes
 * column sums into the grid's last row, and lets the user edit, delete or print invoices. FillGV
 * loads the whole list, while Update_FillGV and DELETE_Function change one row of dt, re-sort it
 * and rebind. Every load path ends with Set_Color_CalculateTotal. The edit and delete handlers
 * depend on that pass, because they read the colours and the Flag values it leaves behind. The
 * fields GvId and intRow hold the selected invoice id and grid row across these methods. When GvId
 * is left non-zero, Set_Color_CalculateTotal moves the cursor back to that invoice after a rebind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGroceryList : Form
    {

        #region [ Button Events ]

        /// <summary>
        /// Resolves one invoice id into GvId, runs the guards in order and opens frmGInvoiceNew on
        /// it. The guards refuse previous-year rows, offer view-only access for agent-commission
        /// rows, ask before editing a bill with money received, and refuse rows that
        /// Validate_InvoiceDelete_IsGST flags. The string str starts as "Edit" and becomes "View"
        /// only through the agent-commission prompt. Every refusal returns without touching the
        /// grid data.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                string str = "Edit";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int k = 0;
                // With CurrentRowFlag "T", the selection count and id come from
                // Get_Selected_Invoices. Otherwise the grid's current row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref k, ref GvId);
                    // Both zero and several selected records are refused. The loop then writes 0
                    // into column 0 of every row, including the totals row, to clear all
                    // selections.
                    if (k > 1 || k == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Focus returns to column 0 of the row the cursor was already on.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row there is nothing to edit, so the handler returns
                    // silently.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }

                    // The last grid row holds the totals written by Set_Color_CalculateTotal and
                    // has no invoice behind it, so it is ignored.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        this.intRow = dataGridView1.CurrentRow.Index;
                        this.GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }


                // Colours are compared through their string forms. Set_Color_CalculateTotal paints
                // cell 1 LightYellow only when the row's IM_Year differs from Program.CurrentYear,
                // so this refuses previous-year invoices.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }


                // An agent commission blocks editing, but answering Yes lets the form open with
                // SaveFlag "View" instead of returning.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    DialogResult rt;
                    rt = MessageBox.Show("You can not edit this Record." + Environment.NewLine + "  Want you view this record ?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (rt)
                    {
                        case DialogResult.No:
                            return;
                        case DialogResult.Yes:
                            str = "View";
                            break;
                    }
                }
                bool Ptfnd;
                // A true result only asks for confirmation. Answering No stops, and any other
                // answer falls through to the next check.
                Ptfnd = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);


                if (Ptfnd == true)
                {
                    DialogResult rt;
                    rt = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (rt)
                    {
                        case DialogResult.No:
                            return;
                        default:
                            break;
                    }

                }
                // This check runs after the view choice above, so a row it flags is refused even
                // when only viewing was requested.
                Ptfnd = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);

                if (Ptfnd == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The invoice number is read only so it can appear in the log entry.
                string strInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvNo);

                frmGInvoiceNew objInvoice;
                objInvoice = new frmGInvoiceNew();
                // SaveFlag, Flag and GvId are set before Show, and the data is filled after Show,
                // in that order.
                objInvoice.SaveFlag = str;
                objInvoice.Flag = "N";
                objInvoice.GvId =Convert.ToInt64(GvId.ToString());
                // The new form shares this form's MDI parent, so it opens as a sibling window
                // rather than a child of this list.
                objInvoice.MdiParent = this.MdiParent;
                objInvoice.Show();
                objInvoice.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any exception in the handler, including a parse error on IM_Id or AgentCommId,
                // is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [ Fill Data GridView ]
        /// <summary>
        /// Replaces dt with a fresh table from ReadAll_InvoiceList_GST, using id 0, and binds it to
        /// the grid. It then recolours the rows and fills the totals. Update_FillGV calls the same
        /// reader with a specific GvId to refresh a single row.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new System.Data.DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Colours each data row by payment state, sets DueDays and Flag, then writes column totals
        /// into the last grid row. A row whose colouring fails is logged and still gets its year
        /// marking; any other error is logged.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops one row short, so the totals row in the last position never
                // receives row colours, DueDays or a Flag.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {

                        try
                        {
                        TimeSpan diff;
                        // DueDays counts overdue days only while money is pending. For example, an
                        // invoice dated 40 days ago with IM_PymtDays 30 gets 10 when
                        // chkWithPymtDays is checked and 40 when it is not. The same invoice at 25
                        // days old gets 0 with the box checked.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            diff = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            Int32 DueDays = 0;
                            if (chkWithPymtDays.Checked)
                            {
                                if (diff.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    DueDays = diff.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            { DueDays = diff.Days; }
                            dataGridView1["DueDays", i].Value = DueDays.ToString();
                        }
                        else
                        {
                            // For a settled invoice with a receipt amount and a non-empty R_Date,
                            // DueDays becomes the days between invoice date and receipt date.
                            // Otherwise the cell keeps its loaded value.
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 && (dataGridView1["R_Date", i].Value != null && dataGridView1["R_Date", i].Value.ToString() != ""))
                            {
                                diff = Convert.ToDateTime(dataGridView1["R_Date", i].Value.ToString()) - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                                dataGridView1["DueDays", i].Value = diff.Days;
                            }
                        }

                        // The first matching branch sets the row colour and Flag. Nothing pending,
                        // or a Cash bill, gives LightGreen and "C". A sales return (SRAmt) or any
                        // received amount gives LightBlue and "P". Everything else gives LightPink
                        // and "F". For example, a credit bill with 500 pending, SRAmt 0 and
                        // RcvdAmount 200 ends up blue with "P".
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
                        else if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", i].Value = "P";
                        }
                        else if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", i].Value = "P";
                        }
                        else if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", i].Value = "P";
                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "F";
                        }
                        // IM_RMClear "T" overrides whatever the chain above chose, giving
                        // LightSeaGreen and Flag "C".
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }

                        // When SRAmt is positive, the first eight cells get their own dark blue
                        // style with white text, which takes precedence over the row's default
                        // colour in those cells.
                        if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue; dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue; dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue; dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue; dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White; dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White; dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White; dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White; dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;
                        }
                        else
                        {
                        }
                        // Only the AgentName cell is marked. The edit and delete handlers test the
                        // same AgentCommId column to refuse changes.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            // The row index goes into the log so a bad value can be traced to its
                            // row, and the loop continues with the next row.
                            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }

                        //for Previous year Invoice or records
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            // The LightYellow on cell 1 is the marker the edit and delete handlers
                            // test. On a sales-return row it replaces the dark blue of cells 0 to
                            // 3, and the text turns black so it stays readable.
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
                // DataTable.Compute sums the column over every row of dt. When there are no
                // non-null values it returns DBNull, whose string form is empty, so the totals
                // cell is left unchanged. Each Compute is evaluated up to three times per column.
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

                // These columns are written only when the grid has them; Compute still throws when
                // the table lacks the column, and the catch at the end logs that and skips every
                // later total.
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


                // Here Compute runs before the grid column check, so dt must contain Pcs, IM_PCS,
                // IM_MTRS and TcsAmt even when the grid lacks them. A missing one throws into the
                // final catch, which also skips the last-row styling and cursor restore below.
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
                if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("TcsAmt"))
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
                }

                dataGridView1.Focus();
                // The totals row gets the program-wide last-row colours, set after all sums are
                // written.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Cursor restore. With a non-zero GvId the matching dt row is looked up by IM_Id
                // and its index is used as the grid row. If no row matches, dr[0] throws and the
                // catch only logs it. With GvId 0 the cursor goes back to intRow, which is then
                // reset to -1 so the next pass leaves the cursor alone.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        System.Data.DataRow[] dr = dt.Select("IM_Id = " + GvId.ToString());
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
        /// Refreshes only invoice GvId. It reads that invoice again through the field
        /// ObjInvoiceFilter and drops the old row from dt. ImportRow then appends the fresh copy at
        /// the end, which is why the table is re-sorted by date and invoice number before
        /// rebinding. When the read returns nothing, dt keeps its old row and is only re-sorted.
        /// This method has no catch of its own, so a missing GvId row in dt throws to the caller.
        /// </summary>
        public void Update_FillGV()
        {
            System.Data.DataTable dtUpdate;
            dtUpdate = new System.Data.DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtUpdate, ObjInvoiceFilter, GvId);
            if (dtUpdate.Rows.Count > 0)
            {
                var foundRows = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(foundRows[0]);
                dt.Rows.RemoveAt(index);
                dt.ImportRow(dtUpdate.Rows[0]);
            }
            System.Data.DataView dv = new System.Data.DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // DataView.ToTable builds a new table, so dt now refers to that new table and the grid
            // must be rebound to it.
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }
        #endregion

        #region [ Delete Functionality ]
        /// <summary>
        /// Deletes invoice GvId through ObjInvoiceDL and confirms to the user. It then removes the
        /// same row from dt locally instead of reloading the list, re-sorts and rebinds. GvId is
        /// set to 0 before Set_Color_CalculateTotal so that method does not look up the deleted id.
        /// The cursor goes to intRow instead, which after the removal points at the following row.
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
                // The local row lookup matches IM_Id as a quoted value. If the row is absent,
                // dr[0] throws after the database delete has already succeeded, and the catch
                // reports it.
                System.Data.DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(index);
                System.Data.DataView dv = new System.Data.DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resolves one invoice the same way as the edit handler, then refuses the delete in this
        /// order: a previous-year row, a credit bill already paid or part-paid, an agent
        /// commission, a Validate_InvoiceDelete hit, and a Validate_InvoiceDelete_IsGST hit. Only
        /// after all of these pass does it ask for confirmation and call DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int k = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref k, ref GvId);
                    if (k > 1 || k == 0)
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

                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        this.intRow = dataGridView1.CurrentRow.Index;
                        this.GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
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

                // The Flag values come from Set_Color_CalculateTotal. For example, a credit bill
                // of 1000 with 200 received carries Flag "P" and is refused, while a Cash bill
                // with Flag "C" passes this check. A bill amount of 0 skips the check entirely.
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


                bool Ptfnd;
                // Unlike the edit path, a true result here refuses outright with no prompt.
                Ptfnd = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Ptfnd == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                Ptfnd = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);

                if (Ptfnd == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string strInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                DialogResult result;
                result = MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared after either answer, so a later rebind does not try to restore
                // the cursor to this invoice.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [ Printing Functionality ]

        /// <summary>
        /// Prints every invoice checked in column 0. It collects their ids, clears the report data
        /// through Delete_rpt_invoice(0), reads each invoice and passes it to Print or
        /// Print_InvoiceList together with the copy type and the address choice. The report name is
        /// then picked from PrintFlag and sent either straight to the printer or to a preview
        /// window, with MacId as the report parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int rCount = dataGridView1.Rows.Count;
                string Original = "";
                string strReportName = "";

                List<Int64> invoiceIds = new List<Int64>();
                DataGridViewRow drow = new DataGridViewRow();

                // The current row index is stored in intRow. If there is no current row, reading
                // Index throws and the catch reports it.
                drow = dataGridView1.CurrentRow;
                intRow = drow.Index;

                for (int i = 0; i < rCount; i++)
                {
                    // Convert.ToBoolean turns null into false, and it turns the 0 written by the
                    // selection-clearing loops into false as well.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // One checked row whose column 5 is null or "reference" cancels the whole
                        // print before anything is sent.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            invoiceIds.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (invoiceIds.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int TotalSelectedInvoice = invoiceIds.Count;
                // Delete_rpt_invoice(0) runs once, before any Print call, so the loop below starts
                // from an emptied set.
                int No = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                char Addr = 'T';
                // The INI key InvTypeOption controls whether an "Invoice" print first asks for the
                // copy type and report through frmInvoiceType.
                Original = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (Original.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceType objInvoicetype;
                        objInvoicetype = new Forms.Invoice.frmInvoiceType();
                        objInvoicetype.ShowDialog();
                        this.Originaldup = Program.oGlobal.InvoiceType;
                        strReportName = Program.oGlobal.ReportName;
                        // Both values empty means the dialog was left without a choice, so
                        // printing stops. At this point Delete_rpt_invoice has already run.
                        if (this.Originaldup == "" && strReportName == "")
                        { return; }
                    }
                    else { }
                }
                else { this.Originaldup = "Original"; }


                for (int i = 0; i < TotalSelectedInvoice; i++)
                {
                    Int64 IM_Id = Convert.ToInt64(invoiceIds[i].ToString());
                    ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(IM_Id);
                    // For Challan and Packing Slip without chkwithRate, Remarks3 on the freshly
                    // read invoice is set to "False" before it is printed.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // Addr is reset on every pass from ChkWithAddress, to 'Y' or 'N', so its
                    // initial 'T' never reaches Print.
                    if (ChkWithAddress.Checked)
                    {
                        Addr = 'Y';
                    }
                    else
                    {
                        Addr = 'N';
                    }
                    int n;
                    // InvoiceList output goes through Print_InvoiceList, and every other flag goes
                    // through Print, both with the same arguments.
                    if (PrintFlag == "InvoiceList")
                    {
                        n = Program.ObjInvoiceDL.Print_InvoiceList(ObjInvoice, this.Originaldup, Addr, PrintFlag);
                    }
                    else
                    {
                        n = Program.ObjInvoiceDL.Print(ObjInvoice, this.Originaldup, Addr, PrintFlag);
                    }


                }
                if (TotalSelectedInvoice == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer RptViewer;
                if (TotalSelectedInvoice != 0)
                {
                    RptViewer = new Reports.Master.rptViewerCustomer();
                    #region [ Transaction ]
                    // Challan and Packing Slip share ChallanNew.rpt. Any flag not listed here,
                    // which includes "Invoice", keeps the report name from the type dialog, or an
                    // empty name if that dialog was not shown.
                    if (PrintFlag == "Challan")
                    {
                        RptViewer.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        RptViewer.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        RptViewer.ReportName = "InvoiceList.rpt";
                        strReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        RptViewer.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }

                    else
                    {
                        RptViewer.ReportName = strReportName.ToString();
                    }
                    RptViewer.ReportPath = Program.oGlobal.RptPath;
                    // MacId is the only parameter value supplied. It goes into para[0] for direct
                    // printing and into item[0] for the preview.
                    RptViewer.ParameterFieldCount = 3;
                    string[] para = new string[10]; para[0] = Program.oGlobal.MacId.ToString(); 
                    if (chkPrintPreview.Checked == false)
                    {
                        // Direct printing uses strReportName and the report path, not the viewer
                        // object, so the viewer is created but not shown on this path.
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, para);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        RptViewer.item[0] = Program.oGlobal.MacId.ToString(); //The Param Values has to be in the same Order in item as it is created
                        RptViewer.Show();
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
