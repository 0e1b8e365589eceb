/*
 * Lists invoices in a grid for the dress order list form, colours each row by payment state, adds
 * a totals row, and handles deleting, printing and filtering them. FillGV loads the shared table
 * dt from the invoice data layer and binds it, then Set_Color_CalculateTotal writes due days, a
 * Flag letter and cell colours into each row and sums the money columns into the last grid row.
 * Later steps read those colours and flags back: btnDelete_Click refuses rows painted as
 * previous-year or flagged as paid, and Get_Selected_PaidInvoices checks the agent colour. The
 * fields GvId and intRow carry the chosen invoice id and row index from selection through deletion
 * to the reselection at the end of the colour pass. Checkbox column 0 marks rows for printing or
 * selection, and the print and select handlers reset it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressOrderList : System.Windows.Forms.Form
    {
        #region Events
        /// <summary>
        /// Closes the form; any exception during close is reported through the same
        /// message-box-and-log pattern used by every handler here.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex1)
            {
                // Builds the error text as "Err ~ form name ~ method name() : message Source :
                // source", shows it to the user and writes the same text to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Replaces dt with a fresh table on every call, so any earlier row removals or sorting are
        /// discarded, and rebinds the grid before recolouring.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new System.Data.DataTable();

                // Fills dt by reference from the data layer using the given filter and a third
                // argument of 0.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GARREREL(ref dt, ObjInvoiceFilter, 0);
                this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = dt;
                // Must run after binding, because it reads and writes grid cells and expects the
                // last grid row to be free for totals.
                Set_Color_CalculateTotal();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks every grid row except the last, which is kept as the totals row, and derives due
        /// days, a Flag of C, P or F and the row colours from the bound columns. It then writes
        /// column sums from dt into that last row and restores the current cell from GvId or
        /// intRow. Any exception ends the pass silently with no message or log, so a row with an
        /// unparsable value leaves later rows uncoloured.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        // Due days are only recomputed for invoices with money still pending;
                        // settled rows keep whatever DueDays value came from the data.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {

                            // Whole days between the invoice date and now; for example an invoice
                            // dated 40 days ago gives DueDays.Days of 40.
                            TimeSpan DueDays = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int chkDueDays = 0;

                            // With payment days counted, only the days past the allowed period are
                            // shown: 40 elapsed days and IM_PymtDays of 30 give 10, while 20
                            // elapsed days against 30 allowed leave chkDueDays at 0. Unchecked,
                            // the full 40 is shown.
                            if (chkWithPymtDays.Checked)
                            {
                                if (DueDays.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    chkDueDays = DueDays.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                chkDueDays = DueDays.Days;
                            }
                            dataGridView1["DueDays", i].Value = chkDueDays.ToString();
                        }

                        // Flag rules in order: nothing pending, or a Cash invoice, is C (light
                        // green); a credit invoice with some amount received and a balance left is
                        // P (light blue); otherwise, including an empty or missing RcvdAmount, it
                        // is F (light pink). btnDelete_Click and Get_Selected_PaidInvoices depend
                        // on these letters.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["RcvdAmount", i].Value != null)
                        {
                            if (dataGridView1["RcvdAmount", i].Value.ToString() != "")
                            {
                                // The pending check repeats here, so a credit row with a positive
                                // receipt but zero pending would already have been caught as C
                                // above and never reaches this branch.
                                if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 && Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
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
                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "F";
                        }

                        // A row marked IM_RMClear "T" overrides the earlier result and becomes C
                        // in sea green; the Contains check lets the same code run when the table
                        // has no such column.
                        if (dataGridView1.Columns.Contains("IM_RMClear") && dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        // Rows with a sales return amount get their first eight cells in dark blue
                        // with white text, so the grid must have at least eight columns.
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

                        // A positive AgentCommId marks the AgentName cell yellow-green;
                        // Get_Selected_PaidInvoices later tests this exact colour to detect
                        // generated agent commission.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }

                        // Invoices from a year other than Program.CurrentYear get their first four
                        // cells light yellow; btnDelete_Click compares cell 1 against this colour
                        // to block deleting them.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }
                    }

                }

                // Compute returns DBNull when there are no rows or only null values, and its
                // ToString is empty, so the total cell is then left as it was. Each sum is taken
                // over dt, not over the visible grid rows.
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

                // The last row gets the shared totals colours from Program after all other styling
                // so that it stands apart from invoice rows.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Reselection only runs when a row index was recorded. With a known id the row is
                // looked up in dt by IM_Id, which relies on the grid showing dt rows in the same
                // order; without an id the stored index is reused once and then cleared to -1.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                        {
                            // Select with an id that is no longer in dt returns an empty array, so
                            // Arr[0] throws and the catch below ends the pass quietly.
                            System.Data.DataRow[] Arr = dt.Select("IM_Id = " + GvId.ToString());
                            intRow = dt.Rows.IndexOf(Arr[0]);
                            this.dataGridView1.CurrentCell = this.dataGridView1["IM_Date", intRow];
                        }
                        else
                        {
                            this.dataGridView1.CurrentCell = this.dataGridView1["IM_Date", intRow];
                            intRow = -1;
                        }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes invoice GvId through the data layer and then updates the local table instead of
        /// reloading. The row with that IM_Id is removed from dt, the rest are re-sorted by date
        /// and invoice number into a new table, and the grid is rebound. GvId is cleared before
        /// recolouring so the reselection step falls back to intRow and lands on whatever row now
        /// holds the deleted row's index.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The second argument passed to DeleteInvoice is false; the success message and
                // row removal follow only if this call does not throw.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The id is quoted here as a string, while Set_Color_CalculateTotal compares it
                // unquoted; DataTable filter expressions convert between the two when comparing
                // with the column.
                System.Data.DataRow[] Arr = dt.Select("IM_Id='" + GvId + "'");
                int intrr = dt.Rows.IndexOf(Arr[0]);
                dt.Rows.RemoveAt(intrr);

                System.Data.DataView dv = new System.Data.DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                // ToTable copies the sorted view into a new DataTable, so dt now refers to a
                // different object than the one FillGV created.
                dt = dv.ToTable();

                this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = dt;
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Chooses the invoice to delete, then applies a chain of refusals before asking for
        /// confirmation. When Program.oGlobal.CurrentRowFlag is "T", exactly one ticked row must be
        /// selected; otherwise the current row is used, unless it is the totals row. The checks
        /// follow in order: previous-year rows, then billed credit rows flagged C or P, then rows
        /// with agent commission, then the data layer's two validation calls. GvId is cleared at
        /// the end whether or not anything was deleted.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int Iq = 0;
                    Get_Selected_Invoices(ref Iq, ref GvId);
                    // Zero or several ticked rows are rejected; every checkbox is reset to 0 and
                    // focus returns to column 0 of the current row so the user can pick again.
                    if (Iq > 1 || Iq == 0)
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
                    else
                    {
                        // The last grid row holds totals, so it is ignored as a delete target;
                        // only real rows set intRow and GvId.
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // Colours are compared through their string forms; a match means the row was
                // painted light yellow for a year other than the current one.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // A billed invoice that is fully or partly paid cannot be deleted unless it is a
                // Cash invoice; Cash rows are always flagged C, so this exception lets them
                // through.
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


                // A true result from either validation call blocks the delete; the second one
                // directs the user to the GST invoice list instead.
                bool ToBeMailed = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (ToBeMailed == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                ToBeMailed = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (ToBeMailed == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvoiceNoToBeDeleted = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                // Only Yes runs DELETE_Function; No is logged, and closing the box any other way
                // does nothing.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNoToBeDeleted + " Record", "Confirmation Delete",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            DELETE_Function();
                        }
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;

                    default:
                        break;
                }
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints the ticked invoices as "Invoice", then untick every row, including the totals
        /// row, and clear the select-all box so the next print starts with nothing selected.
        /// </summary>
        private void btnPrint_Click1(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int totalRecs = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < totalRecs; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Gathers the ids of ticked rows, asks the data layer to prepare print data for each, then
        /// prints directly or opens a preview. PrintFlag picks both the data layer call and the
        /// report file: "Challan" and "Packing Slip" use ChallanNew.rpt, "Transport" and
        /// "InvoiceList" use their own reports, and "Invoice" uses the report chosen by the user.
        /// Any ticked row whose column 5 is empty or reads "reference" cancels the whole print
        /// before any data is prepared.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int totalRecs = dataGridView1.Rows.Count;
                string ReportName = "";

                System.Collections.Generic.List<long> lstInvoiceId = new System.Collections.Generic.List<long>();
                System.Windows.Forms.DataGridViewRow drOld = new System.Windows.Forms.DataGridViewRow();
                // Records the current row index in intRow; this throws if the grid has no current
                // row.
                drOld = dataGridView1.CurrentRow;
                intRow = drOld.Index;

                for (int i = 0; i < totalRecs; i++)
                {
                    // Column 0 holds 0 or 1 as set by the select handlers, and Convert.ToBoolean
                    // turns 1 into true and 0 into false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lstInvoiceId.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                if ((lstInvoiceId.Count == 0))
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int Recs = lstInvoiceId.Count;
                // Runs once with an argument of 0 before any Print call in the loop, ahead of the
                // per-invoice print data.
                int Flag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();


                char chkAdd = 'T';

                // The company INI setting DBSalesInvoiceList/InvTypeOption decides how the invoice
                // type is picked: "T" shows the frmInvoiceType dialog, while any other value,
                // including a missing key read as empty, takes it from cmbInvoiceType.
                string InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (InvTypeOption.ToString() == "T")
                    {
                        frmInvoiceType frm = new frmInvoiceType();
                        frm.ShowDialog();
                        // The dialog reports its choice through Program.oGlobal; when both the
                        // type and the report name come back empty the print is abandoned.
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        if (Originaldup == "" && ReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((Weldano.AmisysItem)this.cmbInvoiceType.SelectedItem).Text.ToString();
                        // Text is the copy label stored in Originaldup, and Text2 with ".rpt"
                        // added is the report file, for example Text2 of "InvoiceA" gives
                        // "InvoiceA.rpt".
                        ReportName = ((Weldano.AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Prints other than "Invoice" always use the copy label "Original".
                    Originaldup = "Original";
                }
                for (int i = 0; i < Recs; i++)
                {
                    Int64 RecId = Convert.ToInt64(lstInvoiceId[i].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(RecId);
                    // For challans and packing slips printed without rates, Remarks3 on the loaded
                    // invoice is overwritten with "False" before printing; the flag is passed to
                    // the data layer inside that invoice object rather than as an argument.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                        if (chkwithRate.Checked == false)
                            objInvoice.Remarks3__IM_Remarks3 = "False";
                    // chkAdd starts as 'T' but is always set to 'Y' or 'N' from the address
                    // checkbox before the first print call.
                    if (ChkWithAddress.Checked == true)
                    {
                        chkAdd = 'Y';
                    }
                    else
                    {
                        chkAdd = 'N';
                    }
                    if (PrintFlag == "InvoiceList")
                    {
                        Flag = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, chkAdd, PrintFlag);
                    }
                    else
                    {
                        Flag = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, chkAdd, PrintFlag);
                    }
                }

                if ((Recs == 0))
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Recs != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer frmRptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();

                    if (PrintFlag == "Challan")
                    {

                        frmRptViewerCustomer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {

                        frmRptViewerCustomer.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {

                        frmRptViewerCustomer.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {

                        frmRptViewerCustomer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // For "Invoice" prints the report name chosen earlier is used unchanged,
                        // so it must already include the .rpt extension.
                        frmRptViewerCustomer.ReportName = ReportName.ToString();
                    }

                    frmRptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    // The report is given three parameters, but only the first slot, the machine
                    // id from Program.oGlobal.MacId, is filled; the other array entries stay null.
                    frmRptViewerCustomer.ParameterFieldCount = 3;
                    string[] rpt = new string[10];
                    rpt[0] = Program.oGlobal.MacId.ToString();

                    // With preview off the report goes straight to the printer; with preview on
                    // the viewer form is shown modeless with the machine id as its first item.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, rpt);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frmRptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                        frmRptViewerCustomer.Show();
                    }
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id values of ticked, visible rows as a comma-separated string and sets
        /// intSelRecs to their count; for example ticked ids 12 and 57 give "12,57" and a count of
        /// 2. No ticked rows give an empty string and 0. On an exception it returns null, after
        /// intSelRecs may already be partly counted.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int totalRecs = dataGridView1.Rows.Count;
                string reqIds = "";
                intSelRecs = 0;

                for (int i = 0; i < totalRecs; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 intInvoiceId = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intInvoiceId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            reqIds = reqIds + intInvoiceId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma added after the last id.
                    reqIds = reqIds.Substring(0, reqIds.Length - 1);
                }
                else
                {
                    reqIds = "";
                }

                return reqIds;
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Works like Get_Selected_Invoices but also sets Result to true when any selected row is
        /// not flagged C or has the yellow-green agent commission marking. Result is only ever set
        /// to true here, never reset, so callers must pass it in as false to learn whether every
        /// selected invoice is fully paid and free of agent commission.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int totalRecs = dataGridView1.Rows.Count;
                string reqIds = "";
                intSelRecs = 0;

                for (int i = 0; i < totalRecs; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 intInvoiceId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Depends on the Flag letters and the AgentName colour written by
                            // Set_Color_CalculateTotal, so it gives correct answers only after
                            // that pass has run on the current data.
                            if ((dataGridView1["Flag", i].Value.ToString() != "C") || (dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen))
                            {
                                Result = true;
                            }
                            intInvoiceId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            reqIds = reqIds + intInvoiceId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    reqIds = reqIds.Substring(0, reqIds.Length - 1);
                }
                else
                {
                    reqIds = "";
                }

                return reqIds;
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        private void dataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints ticked invoices as a transport report and then clears every tick, matching the
        /// other print buttons.
        /// </summary>
        private void btnTransport_Click(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int totalRecs = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < totalRecs; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, System.EventArgs e)
        {
            try
            {

                Fill_InviceGridView();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the user combo with a placeholder "User" entry with id 0 first, followed by one
        /// entry per user in Program.lstUser, and shows the placeholder as the current text.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();

                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i <= Program.lstUser.Count - 1; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));

                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Changing the filter type clears the previous pick in the filter list, since an id chosen
        /// for one group would be meaningless for another.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// Sets the filter popup's position relative to gbWork, its 420 by 350 size, its settings
        /// section and its account group. The group comes from cmbFilter: Customer, Agent or Haste
        /// map to their group numbers in Program.oGlobal, and any other text leaves GrpNo as it
        /// was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = (gbWork.Location.X + 430);
                alstFilter.Y_Axis = (gbWork.Location.Y + 96);
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";

                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();

                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing an entry in the filter list refills the invoice grid at once, as the Filter
        /// button does.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When last-year display is ticked, every period change is forced back to month-wise.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Prints ticked invoices as a packing slip, which shares the ChallanNew.rpt report with
        /// challans, then clears every tick.
        /// </summary>
        private void btnPackingSlip_Click(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int totalRecs = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < totalRecs; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints ticked invoices as a challan and then clears every tick.
        /// </summary>
        private void btnChalln_Click(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int totalRecs = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < totalRecs; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void txtInvoiceNo_Leave(object sender, System.EventArgs e)
        {
            try
            {
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Sets column 0 to 1 or 0 on every row except the last, so the totals row can never be
        /// ticked by select-all.
        /// </summary>
        private void chkSelectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                int totalRecs;
                if (chkSelectAll.Checked == true)
                {
                    totalRecs = dataGridView1.Rows.Count;
                    for (int i = 0; i < totalRecs - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    totalRecs = dataGridView1.Rows.Count;
                    for (int i = 0; i < totalRecs - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }

            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Events
    }
}
