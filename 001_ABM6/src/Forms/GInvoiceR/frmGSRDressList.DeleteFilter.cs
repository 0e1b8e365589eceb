/*
 * Lists sales return invoices in a grid and lets the user delete one, refresh one after an edit,
 * or print the checked ones. FillGV, Update_FillGV and DELETE_Function each leave the form's dt
 * table bound to dataGridView1 and then call Set_Color_CalculateTotal, which colours rows by
 * status, writes column sums into the grid's last row and moves the current cell back to the
 * chosen invoice. The fields GvId and intRow carry the chosen invoice id and row index from the
 * click handlers into those rebuild steps and the reselection, and are cleared afterwards. Row
 * selection is read from the check column at index 0, and several handlers skip the last grid row
 * because it holds the totals. Most methods show exceptions in a message box and write them to the
 * exception log; Set_Color_CalculateTotal discards them and Update_FillGV lets them reach its
 * caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
using Weldano;
using System.Collections.Generic;
using ClassLibrary1;
using System.Reflection;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRDressList : Form
    {
        /// <summary>
        /// Replaces the grid contents with the sales return list for the given filter. The same
        /// filter object is later reused by Update_FillGV with EditId set, so this is the full-list
        /// load and that is the single-row reload.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A new table is created on each call so rows from an earlier filter cannot
                // remain; dt is the form-level table that the colouring, update and delete paths
                // all read and replace.
                dt = new DataTable();
                // The data layer fills the table through the ref argument; the grid is bound only
                // after the fill, so it never shows a partly loaded table.
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Colouring and totals depend on dt and the grid rows lining up by index, which
                // holds right after binding.
                Set_Color_CalculateTotal();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    
        /// <summary>
        /// Walks dt and the grid side by side by row index, so row i of the table must be row i of
        /// the grid. Later colour steps overwrite earlier ones, which sets the precedence:
        /// cancelled beats everything, then the e-invoice cancel colour, then delivery paid, then
        /// the on-account check. Example: OnAccAmt 150 with IM_RMClear "F" starts pink,
        /// IM_DeliveryPaidFlag "T" turns it light blue, and filled IM_EInvoiceAckNo and
        /// IM_EInvoiceIRN then make cell 3 cyan.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                int intRowNo = 0;
                for (intRowNo = 0; intRowNo < dt.Rows.Count; intRowNo++)
                {
                    // Each row needs a numeric OnAccAmt; a value that does not convert throws, and
                    // the empty catch at the end then skips the remaining rows, the totals and the
                    // reselection.
                    if (System.Convert.ToDouble(dt.Rows[intRowNo]["OnAccAmt"].ToString()) > 0)
                    {

                        // IM_RMClear is tested only when the grid has that column, so a positive
                        // on-account amount turns pink unless the row is marked "T" there.
                        if (dataGridView1.Columns.Contains("IM_RMClear") && dt.Rows[intRowNo]["IM_RMClear"].ToString() == "T")
                        {
                            dataGridView1.Rows[intRowNo].DefaultCellStyle.BackColor = Color.White;
                        }
                        else
                        {
                            dataGridView1.Rows[intRowNo].DefaultCellStyle.BackColor = Color.LightPink;
                        }
                        
                    }
                    else
                    {
                        dataGridView1.Rows[intRowNo].DefaultCellStyle.BackColor = Color.White;
                    }

                    // This flag is read from the grid cell rather than from dt, and the null check
                    // keeps a missing value from throwing on ToString.
                    if (dataGridView1["IM_DeliveryPaidFlag", intRowNo].Value != null && dataGridView1["IM_DeliveryPaidFlag", intRowNo].Value.ToString() == "T")
                    {
                        dataGridView1.Rows[intRowNo].DefaultCellStyle.BackColor = Color.LightBlue;
                    }

                    // A DBNull value becomes an empty string through ToString, so only a non-empty
                    // value reaches the "Y" test.
                    if (dt.Rows[intRowNo]["IM_Cancelled"] != null && dt.Rows[intRowNo]["IM_Cancelled"].ToString() != "")
                    {
                        if (dt.Rows[intRowNo]["IM_Cancelled"].ToString() == "Y")
                        {
                            dataGridView1.Rows[intRowNo].DefaultCellStyle.BackColor = Color.SaddleBrown;
                            dataGridView1.Rows[intRowNo].DefaultCellStyle.ForeColor = Color.White;
                            // Skips the rest of this row, so a cancelled row keeps the brown
                            // colour and never gets the violet or cyan marks below.
                            continue;
                        }
                    }
                    if (dt.Rows[intRowNo]["IM_IsCancel"] != null && dt.Rows[intRowNo]["IM_IsCancel"].ToString() != "")
                    {
                        // The value must read as a boolean string such as "True" or "False"; any
                        // other non-empty text throws and ends the method through the empty catch.
                        if (System.Convert.ToBoolean(dt.Rows[intRowNo]["IM_IsCancel"].ToString()))
                        {
                            // The violet colour is applied only when the grid has the
                            // IM_EInvoiceIRN column; otherwise a cancelled e-invoice keeps the
                            // colour chosen above.
                            if (dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                            {
                                dataGridView1.Rows[intRowNo].DefaultCellStyle.BackColor = Color.MediumVioletRed;
                                dataGridView1.Rows[intRowNo].DefaultCellStyle.ForeColor = Color.White;
                            }
                        }
                    }
                    if (dt.Rows[intRowNo]["IM_EInvoiceAckNo"].ToString().Length > 0 && dt.Rows[intRowNo]["IM_EInvoiceIRN"].ToString().Length > 0)
                    {
                        // Only the cell at index 3 is marked, not the whole row, so the row colour
                        // chosen above still shows in the other cells.
                        dataGridView1.Rows[intRowNo].Cells[3].Style.BackColor = Color.Cyan;
                    }
                }

                // Compute returns DBNull when there are no rows or every value is null, and DBNull
                // prints as an empty string, so that case leaves the totals cell untouched.
                // Example: IM_GTotalAmt01 values 100, 250 and 50 put 400 into the last grid row.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    // The sum is written into the grid's last row, which is not one of dt's rows,
                    // so the totals show without becoming data in the table.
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
                    dataGridView1["IM_BillAmt", (dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                // IM_PCS and IM_MTRS are written only when the grid has those columns; the earlier
                // sums assume their columns exist.
                if (dt.Compute("Sum(IM_PCS)", "") != null && dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_PCS"))
                    {
                        dataGridView1["IM_PCS", (dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(IM_PCS)", "");
                    }
                }
                if (dt.Compute("Sum(IM_MTRS)", "") != null && dt.Compute("Sum(IM_MTRS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_MTRS"))
                    {
                        dataGridView1["IM_MTRS", (dataGridView1.Rows.Count) - 1].Value = dt.Compute("Sum(IM_MTRS)", "");
                    }
                }

                dataGridView1.Focus();
                // The totals row gets the application-wide colours so it stands apart from the
                // invoice rows coloured above.
                dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Restores the cursor after a rebuild. A positive GvId means select that invoice
                // by id wherever the sort put it; otherwise intRow is used as a plain row index
                // and then set to -1 so it is applied only once.
                if (intRow >= 0)
                    {
                        if (GvId > 0)
                        {
                            DataRow[] foundRows;
                            // If no row has this id, foundRows is empty, indexing it throws, and
                            // the empty catch leaves the current cell where binding put it.
                            foundRows = dt.Select("IM_Id = " + (GvId).ToString());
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
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Reloads only the invoice in GvId and swaps it into dt, avoiding a full reload of the
        /// list. GvId must still be set when this runs, since it is used both to fetch the record
        /// and, through Set_Color_CalculateTotal, to reselect it; btnUpdateLRNo_Click clears it
        /// only after this returns. There is no catch here, so a failure reaches the caller's
        /// handler.
        /// </summary>
        public void Update_FillGV()
        {                    
                DataTable dt1 = new DataTable();
                // Setting EditId narrows the same filter to the one edited invoice; only the first
                // returned row is used.
                ObjInvoiceFilter.EditId = GvId;
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt1, ObjInvoiceFilter);
                DataRow[] foundRows;
                int Index=0;
                // When the reload returns nothing, dt is left as it was but is still sorted and
                // rebound below.
                if (dt1.Rows.Count > 0)
                {
                    foundRows = dt.Select("IM_Id='" + GvId + "'");
                    Index = dt.Rows.IndexOf(foundRows[0]);
                    // The old row is removed and the fresh copy is added at the end of the table,
                    // which is why the sort below is needed to put it back in place.
                    dt.Rows.RemoveAt(Index);
                    dt.ImportRow(dt1.Rows[0]);
                }
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                // ToTable produces a new table in the sorted order, so dt refers to a different
                // object and the grid must be rebound to it.
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
                //ASCEND ORDER BY DATE AND INVOICENO IN GRIDVIEW
            

            
        }

        /// <summary>
        /// Deletes the invoice in GvId from the database first, then removes its row from dt
        /// locally instead of reloading the list. GvId is cleared before the colouring pass so the
        /// reselection falls back to intRow; after deleting row 4, the cursor lands on index 4,
        /// which now holds the row that followed.
        /// </summary>
        public void DELETE_Function()
            {
            try
            {
                // The id is logged before the delete call, so the log records which invoice was
                // attempted even if the call throws.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                DataRow[] foundRows;
                // The local removal runs only after the database delete and the success message;
                // if this lookup finds nothing, the catch reports the exception although the
                // database delete has already run.
                foundRows = dt.Select("IM_Id='" + GvId + "'");
                int Index = dt.Rows.IndexOf(foundRows[0]);
                dt.Rows.RemoveAt(Index);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                // Sorting through a view rebuilds dt in date and invoice number order, the same
                // order Update_FillGV uses.
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Chooses the invoice to delete in one of two ways, depending on the global
        /// CurrentRowFlag: exactly one checked row, or the current row. It then runs three refusal
        /// checks and asks for confirmation before calling DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                // With the flag "T", the check column decides; a selection of zero or more than
                // one is rejected.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // On a rejected selection every check box is cleared, including the totals
                        // row, so the user starts the selection again.
                        for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                        {
                            dataGridView1[0, intRow].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // In current-row mode, no current row or the totals row as current row means
                    // there is nothing to delete.
                    if (dataGridView1.CurrentRow == null) return;
                    if (!(((dataGridView1.Rows.Count) - 1) == dataGridView1.CurrentRow.Index))
                    {
                        // intRow is the form field, so DELETE_Function later uses it to put the
                        // cursor back at this index.
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = System.Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    { return; }
                }
                

                // Colours are compared by their string form; a row whose second cell has a
                // LightYellow background cannot be deleted.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                { MessageBox.Show("You can not delete this Record."); return; }
                // Two data-layer checks on the id follow; either returning true stops the delete
                // with the same warning, and nothing is removed.
                Boolean IsGSTIN = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (IsGSTIN)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Record here... " + System.Environment.NewLine;
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The "SR" argument is passed as the record type for this check.
                IsGSTIN = Program.ObjInvoiceDL.IsValidate_DeletePayment(GvId, "SR");
                if (IsGSTIN)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Record here... " + System.Environment.NewLine;
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                    // The invoice number is read only to show it in the confirmation text.
                    string strWoNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                    switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strWoNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            DELETE_Function();
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                    // GvId is cleared whether the user chose Yes or No, so a later action cannot
                    // reuse this id by accident.
                    GvId = 0;
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        /// <summary>
        /// Collects the ids of all checked rows, sends each invoice to the data layer's print
        /// routine, then shows or prints one report chosen by PrintFlag. Any checked row whose
        /// column 5 is null or reads "reference" stops the whole print before anything is sent. The
        /// report is opened with the machine id as its first parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intRowsCount = dataGridView1.Rows.Count;
                string chk = "";
                string strReportName = ""; string strSubReport = "";
                System.Collections.Generic.List<Int64> List = new System.Collections.Generic.List<Int64>();
                DataGridViewRow selectRow = new DataGridViewRow();
                // The current row is read before the loop, so a grid with no current row throws
                // here and the catch reports it.
                selectRow = dataGridView1.CurrentRow;
                intRow = selectRow.Index;
                for (int I = 0; I < intRowsCount; I++)
                {
                    // A check cell value that Convert.ToBoolean cannot read throws and ends the
                    // method through the catch.
                    if (System.Convert.ToBoolean(dataGridView1[0, I].Value))
                    {
                        if (dataGridView1[5, I].Value != null && dataGridView1[5, I].Value.ToString() != "reference")
                        {
                            List.Add(System.Int64.Parse(dataGridView1["IM_Id", I].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (List.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Int64 Id = 0;
                int Noofinvoices = List.Count;
                // Called once with id 0 before any invoice is processed.
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(Id);
                ABM6_Invoice.Defination.Invoice cInv_Name = new ABM6_Invoice.Defination.Invoice();
                char IsIgnoreStmp='T';
                // The company INI setting decides whether an invoice print first asks for an
                // invoice type; only the exact value "T" turns that on.
                chk = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (chk.ToString() == "T")
                    {

                        Forms.Invoice.frmInvoiceType Invtype = new Forms.Invoice.frmInvoiceType();
                        // The dialog is modal and hands its choice back through Program.oGlobal;
                        // empty values for both the type and the report name stop the print.
                        Invtype.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        strReportName = Program.oGlobal.ReportName;
                        
                        if (Originaldup == "" && strReportName == "")
                        { return; }
                    }
                }
                else
                {
                    // Flags other than "Invoice" always print as "Original". With "Invoice" and
                    // the INI value not "T", Originaldup keeps its previous value and
                    // strReportName stays empty.
                    Originaldup = "Original";
                }
                // Each id is read in full and passed to Print_InvoiceList for "InvoiceList" and to
                // Print for every other flag; result is overwritten on each pass.
                for (int J = 0; J < Noofinvoices; J++)
                {
                     Id = Convert.ToInt64(List[J].ToString());
                    cInv_Name = Program.ObjInvoiceDL.Read_InvoiceNew(Id);

                    // The address checkbox is read on every pass, replacing the initial 'T' with
                    // 'Y' or 'N'.
                    if (ChkWithAddress.Checked)
                    {
                        IsIgnoreStmp = 'Y';
                    }
                    else
                    {
                        IsIgnoreStmp = 'N';
                    }
                    if (PrintFlag == "InvoiceList")
                    {
                        result = Program.ObjInvoiceDL.Print_InvoiceList(cInv_Name, Originaldup, IsIgnoreStmp, PrintFlag);
                    }
                    else
                        result = Program.ObjInvoiceDL.Print(cInv_Name, Originaldup, IsIgnoreStmp, PrintFlag);
                }
                
                
                if (Noofinvoices == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Noofinvoices != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer repViewr = new Reports.Master.rptViewerCustomer();
                    // Challan and Packing Slip both use ChallanNew.rpt; any other flag uses the
                    // report name chosen in the invoice type dialog.
                    if (PrintFlag == "Challan")
                    {
                        repViewr.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        repViewr.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        repViewr.ReportName = "InvoiceList.rpt";
                        strReportName = "InvoiceList.rpt";
                    }

                    else if (PrintFlag == "Packing Slip")
                    {
                        repViewr.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else
                        repViewr.ReportName = strReportName.ToString();
                    repViewr.ReportPath = Program.oGlobal.RptPath;
                    repViewr.ParameterFieldCount = 3;
                    // Only the first slot is filled, with the machine id; the viewer is told to
                    // expect three parameters.
                    string[] arraypass = new string[10];
                    arraypass[0] = Program.oGlobal.MacId.ToString();
                    // Without preview the report goes straight to the printer through the static
                    // call; with preview the viewer form is shown instead.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, arraypass);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        repViewr.item[0] = Program.oGlobal.MacId.ToString();
                        repViewr.Show();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids of the checked, visible rows as one comma-separated string and the count
        /// through intSelRecs. Example: checked rows with ids 101 and 107 give "101,107" and a
        /// count of 2. Hidden rows are skipped even when checked.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intRowsCount = dataGridView1.Rows.Count;
                string strSelIds = "";
                intSelRecs = 0;
                for (int I = 0; I < intRowsCount; I++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, I].Value))
                    {
                        Int64 Id = 0;
                        if (dataGridView1.Rows[I].Visible == true)
                        {
                            Id = System.Int64.Parse(dataGridView1["IM_Id", I].Value.ToString());
                            strSelIds = strSelIds + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma left by the loop; with no selection the string is
                    // empty instead.
                    strSelIds = strSelIds.Substring(0, strSelIds.Length - 1);
                }
                else
                {
                    strSelIds = "";
                }
                return strSelIds;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure the caller gets null, and intSelRecs holds whatever was counted
                // before the exception.
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices and also sets Result when any selected row has a Flag
        /// other than "C" or an AgentName cell coloured YellowGreen. Result is only ever set to
        /// true here, so the caller must set its starting value.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref Boolean Result)
        {
            try
            {
                int intRowsCount = dataGridView1.Rows.Count;
                string strSelIds = "";
                intSelRecs = 0;
                for (int I = 0; I < intRowsCount; I++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, I].Value))
                    {
                        Int64 Id = 0;
                        if (dataGridView1.Rows[I].Visible == true)
                        {
                            // This line needs the grid to have Flag and AgentName columns and a
                            // non-null Flag value; otherwise it throws and the method returns
                            // null.
                            if (dataGridView1["Flag", I].Value.ToString() != "C" || (dataGridView1["AgentName", I].Style.BackColor == Color.YellowGreen))
                            {
                                Result = true;
                            }

                            Id = System.Int64.Parse(dataGridView1["IM_Id", I].Value.ToString());
                            strSelIds = strSelIds + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strSelIds = strSelIds.Substring(0, strSelIds.Length - 1);
                }
                else
                {
                    strSelIds = "";
                }
                return strSelIds;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints transport copies of the checked invoices, then clears every check box, including
        /// the totals row, and the select-all box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int intRowsCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intRow = 0; intRow < intRowsCount; intRow++)
                {
                    dataGridView1[0, intRow].Value = 0;

                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {               
                    // Filtering reloads the list through Fill_InviceGridView rather than through
                    // FillGV directly.
                    Fill_InviceGridView();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        /// <summary>
        /// Index 0 always holds the "User" item with id 0, followed by one item per entry in
        /// Program.lstUser; the combo text is reset to that first item on each call.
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
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the filter type clears the list's selected id and text, so a choice made under
        /// the previous type is not carried into the next search.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
               
                    alstFilter.SelId = 0;
                    alstFilter.SelText = "";
                
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Places the lookup list at a fixed offset from gbWork's position and picks the account
        /// group from the filter type. For a filter text other than Customer, Agent or Haste, GrpNo
        /// keeps its previous value.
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
                { alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString(); }
                else if (cmbFilter.Text.ToString() == "Agent")
                { alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString(); }
                else if (cmbFilter.Text.ToString() == "Haste")
                { alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString(); }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // Picking an entry in the lookup list reloads the grid at once, with no separate
                // filter click.
                Fill_InviceGridView();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {
            try
            {
                // While the last-year checkbox is ticked, any change of period is switched back to
                // MONTHWISE.
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Prints packing slips for the checked invoices through Read_InvoiceData_ToPrintNew, then
        /// clears all check boxes and the select-all box.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int intRowsCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intRow = 0; intRow < intRowsCount; intRow++)
                {
                    dataGridView1[0, intRow].Value = 0;

                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same pattern as the packing slip button, with the "Challan" flag.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int intRowsCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intRow = 0; intRow < intRowsCount; intRow++)
                {
                    dataGridView1[0, intRow].Value = 0;

                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

       


        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
                
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Both loops stop at Count - 1, so the totals row is never checked or unchecked here.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int intRowsCount = dataGridView1.Rows.Count;

                    for (int intRow = 0; intRow < intRowsCount - 1; intRow++)
                    {
                        dataGridView1[0, intRow].Value = 1;

                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int intRowsCount = dataGridView1.Rows.Count;

                    for (int intRow = 0; intRow < intRowsCount - 1; intRow++)
                    {
                        dataGridView1[0, intRow].Value = 0;

                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transport receipt editor for the current invoice, then refreshes only that
        /// row. The totals row has no invoice behind it, so nothing is edited there.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow updRow = new DataGridViewRow();
                updRow = dataGridView1.CurrentRow;
                intRow = updRow.Index;
                // The last row is the totals row and has no IM_Id, so nothing is opened for it.
                if (!(intRow == (dataGridView1.Rows.Count) - 1))
                {
                    GvId = System.Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }

                Forms.Invoice.frmUpdateLRNo Obj = new Forms.Invoice.frmUpdateLRNo();
                // The editor is opened in edit mode for this invoice id; the "N" flag is passed as
                // is.
                Obj.SaveFlag = "Edit";
                Obj.Flag = "N";
                Obj.ItemId = Convert.ToInt64(GvId.ToString());
                Obj.ShowDialog();
                // Runs after the modal editor closes, whether or not anything was saved, so the
                // row is always reloaded from the database.
                Update_FillGV();
                GvId = 0;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } 

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter is turned into a Tab keystroke, so pressing Enter in the lookup list moves
                // focus to the next control.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

    }
}
