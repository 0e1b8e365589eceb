/*
 * Lists returns held in the DataTable dt, shown in dataGridView1, whose last grid row is used as a
 * totals row, and handles deleting one return, refreshing one return and printing the checked
 * ones. Set_Color_CalculateTotal runs after each rebind: it colours rows, writes the column sums
 * into the last grid row and puts the cursor back using the shared GvId and intRow. Deleting runs
 * btnDelete_Click (choose one row, run the checks, confirm), then DELETE_Function (delete through
 * Program.ObjInvoiceDL, drop the row from dt, re-sort, rebind). Printing gathers the IM_Id of
 * checked rows, writes each return through the data layer, then prints directly or opens a report
 * viewer. Each handler catches its own exceptions, logs them through Program.oGlobal.objLog and
 * mostly shows them in a message box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Collections.Generic;

using Weldano;

using ABM_6.MDI;

using AmisysPeriodL;

using ABM6_Invoice;
using ABM6_Invoice.Defination;

using ABM6_Voucher;

using ABM_6.Reports.Master;



namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRMGMList : Form
    {
        /// <summary>
        /// Grid row i is assumed to match dt row i, so this must run only after dt has been bound
        /// to dataGridView1 as it stands. If the grid has no rows, the index Rows.Count - 1 is -1,
        /// the first write to the last row throws, and the catch only logs the error without a
        /// message box.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                int Rcount;
                // The loop count comes from dt, not from the grid, so the extra totals row at the
                // end of the grid is not reached by the pink/white colouring.
                Rcount = dt.Rows.Count;

                for (int i = 0; i < Rcount; i++)
                {
                    // Returns with an OnAccAmt above zero are shown in light pink. The value is
                    // parsed through its text; an empty or DBNull cell counts as not above zero.
                    string strOnAccAmt = dt.Rows[i]["OnAccAmt"].ToString();
                    if (strOnAccAmt != "" && Convert.ToDouble(strOnAccAmt) > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }
                // Compute returns DBNull when every value in the column is null or dt is empty,
                // and DBNull prints as "", so the test then skips the write and the total cell
                // keeps its old value. Compute runs up to three times per column here, and the
                // same pattern repeats for each amount column below.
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

                // The totals row colours are set after the loop, so they win over any pink or
                // white the loop gave that row.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // intRow of -1 means there is no position to restore. With GvId set, the row is
                // found by id. Otherwise the saved position is used once and then cleared.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] results;
                        // The current row is found again by IM_Id, because sorting and re-binding
                        // change row positions. If the id is no longer in dt, results is empty and
                        // the cursor is left where it is.
                        results = dt.Select("IM_Id = " + GvId.ToString());
                        if (results.Length > 0)
                        {
                            intRow = dt.Rows.IndexOf(results[0]);
                            this.dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        }
                    }
                    else
                    {
                        // This is a position taken before the rebind. After a delete it points at
                        // the row that moved up into the gap. For example, deleting row 4 of 10
                        // puts the cursor on the old row 5. If the position is past the end, the
                        // lookup throws and is logged.
                        this.dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception er)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads only the return with id GvId, so GvId must be set before the call. The filter's
        /// EditId is set to GvId so the list query returns just that record, and if it comes back,
        /// the old row in dt is swapped for the new one. There is no try block here, so exceptions
        /// reach the caller's handler.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable temp = new DataTable();
            ObjInvoiceFilter.EditId = GvId;
            Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref temp, ObjInvoiceFilter);
            if (temp.Rows.Count > 0)
            {
                DataRow[] results;
                results = dt.Select("IM_Id='" + GvId + "'");
                // If GvId is not in dt, results is empty and results[0] throws.
                int i = dt.Rows.IndexOf(results[0]);
                dt.Rows.RemoveAt(i);
                // ImportRow adds the fresh row at the end of dt. The sort below puts it back in
                // date and number order.
                dt.ImportRow(temp.Rows[0]);
            }
            DataView dv1 = new DataView(dt);
            dv1.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable makes a new table, so dt is replaced and must be bound to the grid again
            // before the totals are redrawn.
            dt = dv1.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// The database delete comes first. The row is then removed from dt in memory, with no
        /// reload of the whole list. The table is re-sorted and rebound, and GvId is cleared before
        /// the totals run so the cursor goes back by position and not by the deleted id.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                // If this throws, nothing below runs: dt keeps the row, and the error is shown and
                // logged.
                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);

                this.LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Program.oGlobal.objLog.WriteLog(LogMessage);
                DataRow[] results;

                // If the row is missing from dt, results[0] throws after the database delete has
                // already happened, and the catch reports the error.
                results = dt.Select("IM_Id='" + GvId + "'");
                int i = dt.Rows.IndexOf(results[0]);
                dt.Rows.RemoveAt(i);
                DataView dv1 = new DataView(dt);
                dv1.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv1.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception e)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// CurrentRowFlag picks how the row is chosen. With "T", the checkbox selection is used and
        /// must contain exactly one row. Otherwise the current grid row is used, as long as it is
        /// not the totals row. Then come a colour check, a GST check and a Yes/No confirmation
        /// before DELETE_Function runs.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int recs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // recs and GvId are passed by reference. Any count other than one stops the
                    // delete below.
                    Get_Selected_Invoices(ref recs, ref this.GvId);
                    if (recs > 1 || recs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Every checkbox is cleared, the totals row too, so the user starts the
                        // selection again.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }

                        dataGridView1.Focus();
                        // If there is no current row, CurrentRow is null here and the exception is
                        // caught and shown.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        this.intRow = dataGridView1.CurrentRow.Index;
                        // intRow is saved here so that Set_Color_CalculateTotal can put the cursor
                        // back near this row after the delete.
                        this.GvId = Int64.Parse(dataGridView1["IM_Id", this.intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Rows whose column 1 has a LightYellow back colour cannot be deleted from this
                // list. The colours are compared by their ToString text, and the cell checked is
                // the one at intRow.
                if (dataGridView1[1, this.intRow].Style.BackColor.ToString() == Color.LightYellow.ToString()) 
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

              // A true result blocks the delete and sends the user to the invoice list, and the
              // refusal is written to the log.
              bool flag = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
               if (flag)             {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                    return;
                }


                string message_No;
                // The invoice number is read from the grid only to name the record in the
                // confirmation prompt.
                message_No = dataGridView1["IM_InvoiceNo", this.intRow].Value.ToString();

                // Only Yes and No are offered, so these two cases cover every answer. No deletes
                // nothing and only writes a log line.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + message_No + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        this.DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }

                // GvId is cleared on both answers, so a later refresh does not look up a stale id.
                GvId = 0;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception error)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// PrintFlag picks both the data-layer call and the report file. The values handled are
        /// "Invoice", "InvoiceList", "Challan", "Transport" and "Packing Slip". Checked rows are
        /// collected first, and one unprintable checked row cancels the whole print.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)//From List
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                string InvType;

                string Reportname = "";
                List<Int64> intInvoices = new List<Int64>();

                //get current row
                DataGridViewRow cr = new DataGridViewRow();
                // If there is no current row, cr is null and reading Index throws, which the catch
                // reports.
                cr = dataGridView1.CurrentRow;
                intRow = cr.Index;

                for (int i = 0; i < Rows; i++)
                {
                    // Column 0 is the checkbox column. The 1 and 0 values written by chkSelectAll
                    // and the button handlers become true and false here, and a null cell counts
                    // as not checked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // A checked row is unprintable when column 5, read by position, is null or
                        // holds the text "reference".
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intInvoices.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                if (intInvoices.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int count;
                count = intInvoices.Count;
                // Called once per print request, before any return is written. Its result is only
                // stored in NoOfRows.
                int NoOfRows = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM_6.Reports.Master.rptViewerCustomer objrv = default(ABM_6.Reports.Master.rptViewerCustomer);
                ABM6_Invoice.Defination.Invoice Invoice = new ABM6_Invoice.Defination.Invoice();

                char CheckAddressFlag = 'T';

                // The INI option decides whether printing with "Invoice" first asks for the
                // invoice type. The default "" means the dialog is not shown.
                InvType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (InvType.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceType frmInvTypeobj = new ABM_6.Forms.Invoice.frmInvoiceType();

                        frmInvTypeobj.ShowDialog();
                        // frmInvoiceType returns its choice through Program.oGlobal. If both the
                        // type and the report name are empty, the print is cancelled. Without the
                        // dialog, Originaldup keeps whatever value it already had.
                        Originaldup = Program.oGlobal.InvoiceType;
                        Reportname = Program.oGlobal.ReportName;

                        if (Originaldup == "" && Reportname == "")
                        {
                            return;
                        }

                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints with the type "Original".
                    Originaldup = "Original";

                }

                // Each selected id is read into a full Invoice object and written with the current
                // type and address flag. "InvoiceList" uses Print_InvoiceList, and every other
                // flag uses Print. The 'T' first given to CheckAddressFlag is replaced on each
                // pass by 'Y' or 'N' from ChkWithAddress.
                for (int i = 0; i < count; i++)
                {
                    long InvoiceId = Convert.ToInt64(intInvoices[i].ToString());
                    Invoice = Program.ObjInvoiceDL.Read_InvoiceNew(InvoiceId);

                    if (ChkWithAddress.Checked)
                    {
                        CheckAddressFlag = 'Y';
                    }
                    else
                    {
                        CheckAddressFlag = 'N';
                    }
                    if (PrintFlag == "InvoiceList")
                    {
                        int Result = Program.ObjInvoiceDL.Print_InvoiceList(Invoice, this.Originaldup, CheckAddressFlag, PrintFlag);
                    }
                    else
                    {
                        int Result = Program.ObjInvoiceDL.Print(Invoice, this.Originaldup, CheckAddressFlag, PrintFlag);
                    }

                }

                if (count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (count != 0)
                {
                    objrv = new ABM_6.Reports.Master.rptViewerCustomer();

                    // Challan and Packing Slip share ChallanNew.rpt. Any other flag, such as
                    // "Invoice", uses the report name that frmInvoiceType gave back.
                    if (PrintFlag == "Challan")
                    {
                        objrv.ReportName = "ChallanNew.rpt";
                        Reportname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objrv.ReportName = "Transport.rpt";
                        Reportname = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        objrv.ReportName = "InvoiceList.rpt";
                        Reportname = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objrv.ReportName = "ChallanNew.rpt";
                        Reportname = "ChallanNew.rpt";
                    }
                    else
                    {
                        objrv.ReportName = Reportname.ToString();
                    }

                    objrv.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared and the direct print call also passes 3,
                    // but only element 0 of the ten-slot array is filled, with
                    // Program.oGlobal.MacId.
                    objrv.ParameterFieldCount = 3;
                    string[] ParametersToSend = new string[10];
                    ParametersToSend[0] = Program.oGlobal.MacId.ToString();

                    // Unchecked preview sends the report straight to the printer through the
                    // static call. Checked preview opens the viewer with the same MacId value in
                    // item[0].
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname, Program.oGlobal.RptPath, 3, ParametersToSend);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        objrv.item[0] = Program.oGlobal.MacId.ToString();
                        objrv.Show();
                    }

                }

            }
            catch (Exception e)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Get the selected invoices from the grid
        /// </summary>
        /// <paramref name="intSelRecs">output parameter</paramref>
        /// <returns>comma seprated invoice ids</returns>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                // Only rows that are both checked and visible are counted, so rows hidden in the
                // grid are left out even if their box is ticked. If an error occurs, null is
                // returned after the message and log.
                int Rows = dataGridView1.Rows.Count;
                string strInvoices = "";
                intSelRecs = 0;

                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 IM_Id = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            IM_Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvoices += IM_Id.ToString() + ",";
                            intSelRecs++;
                        }

                    }
                }

                if (intSelRecs > 0)
                {
                    // The trailing comma is cut off. For example, checked visible rows with IM_Id
                    // 17 and 42 give "17,42" with intSelRecs set to 2. With no rows it returns ""
                    // and 0.
                    strInvoices = strInvoices.Substring(0, strInvoices.Length - 1);
                }
                else
                {
                    strInvoices = "";
                }

                return strInvoices;
            }
            catch (Exception e)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); return null; }
        }
        /// <summary>
        /// Get the  already paid invoices from the grid which select by user
        /// </summary>
        /// <paramref name="intSelRecs">out put  paramiter</paramref>
        /// <returns>comma seprated invoice ids</returns>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                // The string and count are built the same way as in Get_Selected_Invoices. Result
                // is only ever set to true here, so the caller's starting value stands when no
                // counted row matches.
                int Rows = dataGridView1.Rows.Count;
                string strInvoices = "";
                intSelRecs = 0;

                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 InvoiceId = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {

                            // A row sets Result when its Flag is anything but "C", or when its
                            // AgentName cell is coloured YellowGreen. For example, a row with Flag
                            // "C" and a white AgentName cell leaves Result unchanged. A null Flag
                            // cell throws here.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            InvoiceId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvoices += InvoiceId.ToString() + ",";
                            intSelRecs++;
                        }

                    }
                }

                if (intSelRecs > 0)
                {
                    strInvoices = strInvoices.Substring(0, strInvoices.Length - 1);
                }
                else
                {
                    strInvoices = "";
                }

                return strInvoices;
            }
            catch (Exception e)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); return null;
            }
        }
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

            }
            catch (Exception ex) { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// ex ~ btnTransport_Click
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // After printing, the select-all box and every row checkbox are cleared. Setting
                // Checked from code does not raise the Click event that chkSelectAll_Click
                // handles, so the rows are cleared here one by one.
                Read_InvoiceData_ToPrint("Transport");

                int Rows = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Enter on the form and a new choice in alstFilter also run Fill_InviceGridView.
                Fill_InviceGridView();
            }
            catch (Exception exp)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        public void Fill_ComboUser()
        {
            try
            {
                // The first item is the placeholder "User" with id 0, followed by one item per
                // entry in Program.lstUser with its ID__UM_Id. The text is set to the placeholder,
                // so an empty user list still leaves one item.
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
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the filter type clears the account chosen in alstFilter, so an id
                // picked for one type is not carried into another.
                alstFilter.SelId = 0; alstFilter.SelText = "";
            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        private void alstFilter_ShowList()
        {
            try
            {
                // The list pops up at a fixed offset from gbWork. Its account group follows
                // cmbFilter: Customer, Agent or Haste. Any other text leaves GrpNo as it was.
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
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }
        private void amPeriod_PeriodChanged()
        {
            try
            {
                // While chkshowLastyer is ticked, each period change is forced back to
                // "MONTHWISE".
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }


            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        private void alstFilter_Load(object sender, EventArgs e)
        {

        }
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                // Packing slip and challan print through Read_InvoiceData_ToPrintNew, while
                // Transport and InvoiceList go through Read_InvoiceData_ToPrint. The clearing of
                // the selection afterwards is the same.
                Read_InvoiceData_ToPrintNew("Packing Slip");

                int Rows = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");

                int Rows = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int Rows;
                // Both loops stop at Rows - 1, so the totals row is never ticked. For example,
                // with 11 grid rows only rows 0 to 9 are changed.
                if (chkSelectAll.Checked == true)
                {
                    Rows = dataGridView1.Rows.Count;

                    for (int i = 0; i < Rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    Rows = dataGridView1.Rows.Count;

                    for (int i = 0; i < Rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                //get current row
                DataGridViewRow cr = new DataGridViewRow();
                cr = dataGridView1.CurrentRow;
                intRow = cr.Index;
                // The totals row holds no return, so nothing is opened for it.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    this.GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }

                ABM_6.Forms.Invoice.frmUpdateLRNo frmInvobj = new ABM_6.Forms.Invoice.frmUpdateLRNo();

                frmInvobj.SaveFlag = "Edit";
                frmInvobj.Flag = "N";
                frmInvobj.ItemId = Convert.ToInt64(this.GvId.ToString());

                frmInvobj.ShowDialog();
                // GvId is still set while Update_FillGV runs, so that return's row is reloaded and
                // Set_Color_CalculateTotal puts the cursor back on it by id. GvId is cleared only
                // afterwards.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the filter list is turned into Tab so focus moves on to the next
                // control.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// user can select to transportName according to the textbox.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strPlaceOfSupply = txtTransport.Text.ToString();
                AmisysItem SelItem;

                // Any key pressed in the box opens the transport picker. A letter key A to Z
                // (KeyValue 65 to 90) is passed in as the picker's starting text, and Return sets
                // EnterKeyPressed. The same key number 12 is given to intKeyNo and to FillList.
                frmList frmobj = new frmList();
                frmobj.strKeyCode = "Transport";
                frmobj.Text = "Transport";
                frmobj.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmobj.InputText = ((System.Windows.Forms.Keys)(e.KeyCode)).ToString();
                }
                List<ABM6_Item.Keyword> MyList = new List<ABM6_Item.Keyword>();
                MyList = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> mitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < MyList.Count; i++)
                {
                    mitems.Add(new Weldano.AmisysItem(MyList[i].KeyValue__Z_KeyValue, (Int64)MyList[i].GrpNo__Z_GrpNo));
                }

                frmobj.Myitems = mitems; //ref form for picker
                frmobj.X_Axis = gbWork.Location.X + 225;
                frmobj.Y_Axis = gbWork.Location.Y - 5;
                frmobj.W_Width = 300;
                frmobj.H_Height = 350;
                if (e.KeyCode == Keys.Return) frmobj.EnterKeyPressed = true; else frmobj.EnterKeyPressed = false;
                frmobj.ShowDialog();
                // If the picker returns no item, SelItem is null and reading Text throws, which
                // the catch reports. On a pick, the text is copied into the box and Tab moves
                // focus on.
                SelItem = frmobj.SelItem;
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        private void frmGSRMGMList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The form gets Enter from its child controls only when KeyPreview is on. Enter
                // then refreshes the grid as the Filter button does.
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints the checked returns through the list report, then clears the select-all
                // box and every row checkbox, as the other print buttons do.
                Read_InvoiceData_ToPrint("InvoiceList");

                int Rows = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception er)
            { this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
    }
}
