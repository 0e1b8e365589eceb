/*
 * Manages a grid of sales-return invoices: it loads them through the invoice data layer, colours
 * each row, fills a totals row and keeps the selected row in view after every refresh. The
 * form-level DataTable dt is the grid's data source and is shared by every method that loads,
 * edits or deletes rows. FillGV, Update_FillGV and DELETE_Function each rebind dt and then call
 * Set_Color_CalculateTotal, which reads the intRow and GvId fields to restore the cursor. The
 * button handlers take the target invoice from the first tick column or from the current row, and
 * they skip the last grid row, which the code treats as the totals row. Printing stages each
 * ticked invoice and then either previews a report or sends it straight to the printer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaList : Form
    {
        /// <summary>
        /// Replaces dt with a fresh table read for the given filter, binds it and recolours it; any
        /// failure is shown to the user and written to the exception log, and the previous binding
        /// is left as it was.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A new table is created on each call, so rows from the earlier filter never carry
                // over.
                dt = new System.Data.DataTable();
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Colouring and totals must follow the binding, because they index grid rows by
                // the same position as dt rows.
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes row colours and column totals from dt and then puts the cursor back on the
        /// remembered row; it relies on dt and the grid rows being in the same order.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // A row is pink when its OnAccAmt is above zero and white otherwise; for example
                // 150.00 gives pink, while 0 or -20 gives white.
                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    // The value is parsed from its string form, so a blank or non-numeric cell
                    // throws; the empty catch at the end then silently stops the rest of the
                    // colouring, totals and cursor restore.
                    if (Convert.ToDouble(dt.Rows[k]["OnAccAmt"].ToString()) > 0)
                    {
                        this.dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    else
                    {
                        this.dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.White;
                    }
                }

                // Compute over an empty or all-null column returns DBNull, whose string is empty,
                // so the total cell is written only when there is a real sum; for example 1000 and
                // 250.5 write 1250.5 into the last row.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    // The sum is written into the grid's last row, so this relies on that row
                    // being the totals row and not an invoice row.
                    this.dataGridView1["IM_GTotalAmt01", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }

                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GDiscAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }


                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GTaxable", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }

                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GCGST", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                }

                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GSGST", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                }

                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GIGST", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                }

                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
                {
                    this.dataGridView1["IM_GST", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                }

                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    this.dataGridView1["IM_BillAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }

                // Set the background and forecolor of the Totals 
                dataGridView1.Focus();
                // The last row's colours come from program-wide settings, which marks it off from
                // the pink or white invoice rows above it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // A negative intRow means no row needs restoring.
                if (intRow >= 0)
                {
                    // When an invoice id is remembered, its row is found by IM_Id, because
                    // re-sorting after an edit can move it; if no row matches, dr[0] throws and
                    // the empty catch swallows it.
                    if (this.GvId > 0)
                    {
                        System.Data.DataRow[] dr = dt.Select("IM_Id = " + this.GvId);
                        this.intRow = dt.Rows.IndexOf(dr[0]);

                        this.dataGridView1.CurrentCell = dataGridView1["IM_Date", this.intRow];
                    }
                    else
                    {
                        // Without a remembered id, the old row index is reused once and then
                        // cleared to -1, so the next refresh does not jump back to it.
                        this.dataGridView1.CurrentCell = dataGridView1["IM_Date", this.intRow];
                        this.intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Refreshes only the invoice in GvId after it has been edited: it reads that one record
        /// again, swaps it into dt, re-sorts and rebinds, so the rest of the list is not read
        /// again.
        /// </summary>
        public void Update_FillGV()
        {
            System.Data.DataTable dt1 = new System.Data.DataTable();
            // EditId is set on the shared filter object and stays set after this call.
            ObjInvoiceFilter.EditId = GvId;
            Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt1, ObjInvoiceFilter);
            // When the re-read returns no row, the old row stays in dt unchanged, and the table is
            // still re-sorted and rebound.
            if (dt1.Rows.Count > 0)
            {
                // Get the rowindex from the datatable and remove the row
                DataRow[] dr = dt.Select("IM_Id='" + this.GvId + "'");
                int i = dt.Rows.IndexOf(dr[0]);
                // ImportRow appends the fresh copy at the end of dt, which is why the table is
                // sorted again below.
                dt.Rows.RemoveAt(i);
                dt.ImportRow(dt1.Rows[0]);
            }

            System.Data.DataView dtView = new DataView(dt);
            // Sorting by date and then invoice number puts the updated row back in its place; for
            // example an invoice dated 3rd with number 12 goes after the 3rd's number 11 and
            // before any invoice dated 4th.
            dtView.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable makes a new sorted table, so dt is replaced and must be bound to the grid
            // again.
            dt = dtView.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Deletes the sales return whose id is in GvId through the data layer, then drops the same
        /// row from dt locally instead of reloading the whole list.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The database delete runs before the local row removal, so if the delete throws,
                // dt and the grid keep the row and only the error is shown.
                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                //Remove the deleted rows from dt also

                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int i = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(i);

                System.Data.DataView dtView = new DataView(dt);
                dtView.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dtView.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recolouring, so Set_Color_CalculateTotal does not try to
                // find the deleted id and instead falls back to the stored row index.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Finds one invoice to delete, checks that deletion is allowed here, asks for confirmation
        /// and then runs DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int SelectedRecords = 0;
                // A CurrentRowFlag of "T" means the target is taken from the tick column, and
                // exactly one row must be ticked; otherwise the current grid row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelectedRecords, ref GvId);
                    // With zero or several ticks, every tick is cleared and focus goes back to the
                    // grid, so the user starts the selection again.
                    if (SelectedRecords > 1 || SelectedRecords == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            this.dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, (int)dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }

                    // The last grid row is the totals row, so choosing it does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = (int)dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // A row whose second cell is light yellow cannot be deleted here; the colours are
                // compared by their string forms.
                if (this.dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // When the data layer reports a GST invoice, deletion is refused on this screen
                // and the user is told to delete it from the invoice list instead.
                bool Flag = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Flag)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string strInvoice_No = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                DialogResult Res = MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvoice_No + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only Yes deletes; No is written to the log, and closing the box any other way
                // does neither.
                switch (Res)
                {
                    case DialogResult.Yes:
                        {
                            DELETE_Function();
                            break;
                        }
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared on every path that reaches this line, so a later action cannot
                // reuse this id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Stages each ticked invoice for printing through the data layer, then picks a report from
        /// PrintFlag and either previews it or prints it straight away.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                // The count includes the totals row, but that row only counts when its tick cell
                // is set.
                int TotalRows1 = dataGridView1.Rows.Count;
                //Get the invoice Type Option if any
                string inifile = "";
                string ReportName = "";

                List<long> lstId = new List<long>();
                DataGridViewRow dg1 = new DataGridViewRow();
                dg1 = this.dataGridView1.CurrentRow;
                // The current row index is saved in intRow, which Set_Color_CalculateTotal later
                // uses to restore the cursor.
                intRow = dg1.Index;

                for (int i = 0; i < TotalRows1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // A ticked row whose sixth cell is empty or reads "reference" stops the
                        // whole print before anything is staged, even when other ticked rows are
                        // valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lstId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }

                if (lstId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int Selected = lstId.Count;
                // Delete_rpt_invoice(0) is called once before any invoice is staged, and its
                // return value is not used.
                int id1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();


                char WithOutAdd = 'T';
                // The InvTypeOption setting in the company INI file decides whether the
                // invoice-type dialog appears for the "Invoice" print; an empty value means it
                // does not appear.
                inifile = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (inifile.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceType objtype = new ABM_6.Forms.Invoice.frmInvoiceType();
                        // The dialog hands back its choice through Program.oGlobal; when both the
                        // type and the report name are empty, the print stops.
                        objtype.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;

                        if (Originaldup == "" && ReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // dont show Invoice Type option
                    }
                }
                else
                {
                    // Every PrintFlag other than "Invoice" is printed as "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i < Selected; i++)
                {
                    // Each invoice is read again from the data layer before staging, so the print
                    // uses stored data rather than grid values.
                    long SelInvoiceId = Convert.ToInt64(lstId[i].ToString());

                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(SelInvoiceId);
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {

                    }
                    // The character is 'Y' when ChkWithAddress is ticked and 'N' when it is not;
                    // the initial 'T' is always replaced before use.
                    if (ChkWithAddress.Checked)
                    {
                        WithOutAdd = 'Y';
                    }
                    else
                    {
                        WithOutAdd = 'N';
                    }

                    // The invoice-list print stages records through Print_InvoiceList, and every
                    // other flag uses Print; both return values are ignored.
                    if (PrintFlag == "InvoiceList")
                    {
                        int ret = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, WithOutAdd, PrintFlag);
                    }
                    else
                    {
                        int ret = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, WithOutAdd, PrintFlag);
                    }


                }

                if (Selected == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (Selected != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer Rpt = new ABM_6.Reports.Master.rptViewerCustomer();

                    // Challan and Packing Slip share ChallanNew.rpt, Transport and InvoiceList
                    // have their own reports, and every other flag uses the report name chosen in
                    // the invoice-type dialog.
                    if (PrintFlag == "Challan")
                    {
                        Rpt.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        Rpt.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        Rpt.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        Rpt.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        Rpt.ReportName = ReportName.ToString();
                    }

                    Rpt.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared, but only the first slot of the
                    // ten-element array is set, and it holds the machine id.
                    Rpt.ParameterFieldCount = 3;

                    string[] MyParameter = new string[10];
                    MyParameter[0] = Program.oGlobal.MacId.ToString();

                    // With preview unticked, the report is printed directly by name and path; with
                    // preview ticked, the viewer is opened with the machine id as its first item.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, MyParameter);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        Rpt.item[0] = Program.oGlobal.MacId.ToString();
                        Rpt.Show();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id values of ticked, visible rows joined by commas and sets intSelRecs to
        /// how many there are; for example ticked ids 12 and 15 give "12,15" and a count of 2.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int TotalRows1 = dataGridView1.Rows.Count;
                string strSelectedIds = "";
                intSelRecs = 0;

                for (int i = 0; i < TotalRows1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ItemId = 0;
                        // Ticked rows that are hidden are skipped, so filtering the grid's
                        // visibility also narrows the selection.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            ItemId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strSelectedIds = strSelectedIds + ItemId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // The trailing comma left by the loop is cut off; with no selections an empty
                    // string is returned, and null is returned only when an error is caught.
                    strSelectedIds = strSelectedIds.Substring(0, strSelectedIds.Length - 1);
                }
                else
                {
                    strSelectedIds = "";
                }
                return strSelectedIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices, and also sets Result to true when any selected row has
        /// a Flag other than "C" or a yellow-green AgentName cell.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int TotalRows1 = dataGridView1.Rows.Count;
                // Generate String of Selected Items from the Grid 
                string strSelectedIds = "";
                intSelRecs = 0;

                for (int i = 0; i < TotalRows1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ItemId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Result is only ever set to true here and never back to false, so the
                            // caller's starting value is kept when no row matches.
                            if (dataGridView1["Flag", i].Value.ToString() != "C"
                                || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }

                            // A row that sets Result is still added to the id list and the count.
                            ItemId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strSelectedIds = strSelectedIds + ItemId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    strSelectedIds = strSelectedIds.Substring(0, strSelectedIds.Length - 1);
                }
                else
                {
                    strSelectedIds = "";
                }
                return strSelectedIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try { }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the Transport report for the ticked invoices and then clears select-all and every
        /// tick cell, the totals row included, whether the print went ahead or stopped.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                int TotalRows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalRows1; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the user combo with a "User" entry with id 0 first and then one entry per
        /// loaded user, and shows that first entry.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the filter type clears the picked id and text, so a customer picked earlier is
        /// not used as an agent or haste filter.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Places the filter pick-list relative to gbWork and chooses which account group it lists
        /// from the filter type.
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

                // A filter text other than Customer, Agent or Haste leaves GrpNo as it was.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While chkshowLastyer is ticked, any period change is turned back to month-wise.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prints packing slips for the ticked invoices and then clears select-all and every tick
        /// cell.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int TotalRows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalRows1; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints challans for the ticked invoices and then clears select-all and every tick cell.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int TotalRows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalRows1; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try { }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ticks or unticks every row except the last, so the totals row is never selected by
        /// select-all.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int TotalRows1 = dataGridView1.Rows.Count;
                    for (int i = 0; i < TotalRows1 - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int TotalRows1 = dataGridView1.Rows.Count;
                    for (int i = 0; i < TotalRows1 - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On the totals row nothing is opened.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            // Opens the LR number editor for the current invoice and then refreshes only that row
            // with Update_FillGV.
            try
            {
                DataGridViewRow dg1 = new DataGridViewRow();
                dg1 = this.dataGridView1.CurrentRow;
                intRow = dg1.Index;
                if (intRow != this.dataGridView1.Rows.Count - 1)
                {
                    // GvId holds this invoice's id so that Update_FillGV re-reads it and
                    // Set_Color_CalculateTotal puts the cursor back on it after sorting.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }

                ABM_6.Forms.Invoice.frmUpdateLRNo objLRNo = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                objLRNo.SaveFlag = "Edit";
                objLRNo.Flag = "N";
                objLRNo.ItemId = Convert.ToInt64(GvId.ToString());
                // The editor is modal, so the refresh runs only after it closes, whether or not
                // anything was saved.
                objLRNo.ShowDialog();

                Update_FillGV();
                // GvId is cleared after the refresh so that later refreshes fall back to the row
                // index.
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter, character 13, is sent on as Tab, which moves focus to the next control.
                if (e.KeyChar == 13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}"); 
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the transport box opens a pick-list of keyword group 12 and puts the
        /// chosen text into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {

                string strData = txtTransport.Text.ToString();

                ABM_6.MDI.frmList srcTransport = new ABM_6.MDI.frmList();

                srcTransport.strKeyCode = "Transport";
                srcTransport.Text = "Transport";
                srcTransport.intKeyNo = 12;


                // Key codes 65 to 90 are the letters A to Z, and the pressed letter becomes the
                // list's starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)  //if Alfa Numeric
                {
                    srcTransport.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstSrc = new List<ABM6_Item.Keyword>();
                List<Weldano.AmisysItem> MyList = new List<Weldano.AmisysItem>();
                lstSrc = Program.ObjKeywordDL.FillList(12);

                for (int i = 0; i < lstSrc.Count; i++)
                {
                    MyList.Add(new Weldano.AmisysItem(lstSrc[i].KeyValue__Z_KeyValue, lstSrc[i].GrpNo__Z_GrpNo));
                }
                srcTransport.Myitems = MyList;

                srcTransport.X_Axis = gbWork.Location.X + 225;
                srcTransport.Y_Axis = gbWork.Location.Y - 5;
                srcTransport.W_Width = 300;
                srcTransport.H_Height = 350;

                // The list is told whether Enter opened it.
                if(e.KeyCode==Keys.Return) srcTransport.EnterKeyPressed=true;
                else srcTransport.EnterKeyPressed=false;

                srcTransport.ShowDialog();

                Weldano.AmisysItem Na = srcTransport.SelItem;
                // The selected item's text replaces the box's text and focus moves on with Tab; if
                // the list leaves SelItem null, this line throws and the catch reports it.
                txtTransport.Text = Na.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");         

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGSRPharmaList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Pressing Enter on the form reruns the grid filter.
                if (e.KeyChar == 13)
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice-list report for the ticked invoices and then clears select-all and
        /// every tick cell.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int TotalRows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalRows1; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
