/*
 * Drives a sales-return invoice grid: it shades rows, fills a bottom totals row, deletes one
 * invoice, refreshes one invoice after its LR number is edited, prints the ticked invoices through
 * report files, and feeds the user, filter and transport pickers. The grid is bound to the form's
 * table dt. Update_FillGV and DELETE_Function change dt, re-sort it by date and then invoice
 * number, rebind it, and finish with Set_Color_CalculateTotal, which treats the grid's last row as
 * the totals row. GvId and intRow carry the chosen invoice id and grid row from the click handlers
 * into these helpers, and GvId is set back to 0 after each delete or edit. Column 0 holds the tick
 * marks used to pick rows for printing and deleting. Most handlers catch exceptions, show the text
 * in a message box and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using ABM6_Invoice.Defination;
using ABM_6.Forms.Invoice;
using ABM_6.Reports;
using ABM_6.Reports.Master;
using ABM6_Reports.Defination;
using AmisysPeriodL;
using ClassLibrary1;
using System.Reflection;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRBarcodeList : Form
    {
        private ComboBox cmbFilter;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private TextBox txtTransport;
        private CheckBox chkPrintPreview;
        private CheckBox chkSelectAll;
        private ComboBox CmbUser;
        private CheckBox chkshowLastyer;
        /// <summary>
        /// Account picker for the filter. Its group number follows the filter combo, and its
        /// selection is cleared whenever the filter type changes.
        /// </summary>
        private ObbeNixGrid alstFilter;
        private CheckBox ChkWithAddress;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        /// <summary>
        /// IM_Id of the invoice being deleted or edited, with 0 meaning none.
        /// Set_Color_CalculateTotal uses a non-zero value to find that invoice's row again after a
        /// re-sort.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Grid row index saved before a refresh so the current cell can be restored. A value below
        /// 0 skips the restore, and the no-id restore path sets it to -1.
        /// </summary>
        public int intRow;
        public string InvoiceType;
        /// <summary>
        /// Copy kind passed to every print call. Non-"Invoice" print flags force "Original". For
        /// "Invoice" it comes from the invoice-type dialog when that option is on, and otherwise
        /// keeps whatever value it held before.
        /// </summary>
        public string Originaldup;
        /// <summary>
        /// Shared text buffer: each message built here is both shown to the user and written to the
        /// log.
        /// </summary>
        private string LogMessage;

        /// <summary>
        /// Shades each data row pink when its OnAccAmt is above zero and white otherwise, writes
        /// the column sums into the grid's last row, styles that row, and puts the current cell
        /// back on the saved invoice or row. Grid row i is assumed to show dt row i. Any exception
        /// ends the remaining steps silently through the empty catch.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (Convert.ToDouble(dt.Rows[i]["OnAccAmt"].ToString()) > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }
                // Sum over an empty table or an all-null column yields DBNull, whose text is
                // empty, so the inner test leaves the totals cell unchanged in that case. For
                // example, taxable values 100.50 and 200 put 300.50 into the last row's
                // IM_GTaxable cell. The same two checks repeat for each summed column below.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                    {
                        dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                    }
                }
                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                    {
                        dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                    }
                }
                if (dt.Compute("Sum(IM_GTaxable)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                    {
                        dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                    }
                }
                if (dt.Compute("Sum(IM_GCGST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                    {
                        dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                    }
                }
                if (dt.Compute("Sum(IM_GSGST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                    {
                        dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                    }
                }
                if (dt.Compute("Sum(IM_GIGST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                    {
                        dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                    }
                }
                if (dt.Compute("Sum(IM_GST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GST)", "").ToString() != "")
                    {
                        dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                    }
                }
                if (dt.Compute("Sum(IM_BillAmt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                    {
                        dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                    }
                }
                dataGridView1.Focus();

                // The totals row takes its colours from program-wide settings, painted after the
                // loop so it does not keep the white or pink given to data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // The restore only runs when a row position was saved before the refresh.
                if (intRow >= 0)
                {
                    // With an id known, the row is found again by IM_Id because the re-sort can
                    // move it. For example, an invoice saved at row 4 that lands at index 2 after
                    // sorting gives intRow 2, and the current cell moves there.
                    if (GvId > 0)
                    {
                        DataRow[] drow = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(drow[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // Without an id the saved index is reused as is, and intRow is then
                        // cleared to -1 so later refreshes skip the restore.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Re-reads the single invoice GvId from the sales-return list, replaces its row in dt,
        /// then re-sorts, rebinds and recolours. GvId must be set first. When the read returns no
        /// rows, the table is only re-sorted and rebound.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt1;
            dt1 = new DataTable();
            // The reader receives the invoice id through the filter's EditId, and only the first
            // returned row is used below.
            ObjInvoiceFilter.EditId = GvId;
            Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt1, ObjInvoiceFilter);
            if (dt1.Rows.Count > 0)
            {
                var dri = dt.Select("IM_Id='" + GvId + "'");
                var rowIndex = dt.Rows.IndexOf(dri[0]);

                // The old row is removed before the fresh copy is imported. ImportRow appends at
                // the end, so the sort below is what puts the row back in date order.
                dt.Rows.RemoveAt(rowIndex);
                dt.ImportRow(dt1.Rows[0]);
            }
            var dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable builds a new table in view order, so dt now refers to a different table than
            // before, and that new table is what gets bound.
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Deletes the sales-return invoice GvId in the data layer, confirms and logs, drops its
        /// row from dt, re-sorts and rebinds. GvId is set to 0 before Set_Color_CalculateTotal, so
        /// the cell restore uses the saved intRow index. If the data-layer call throws, the local
        /// table is left untouched and the error is reported.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is located by IM_Id after the database delete has already run. An id
                // missing from dt makes dri[0] throw into the catch below.
                var dri = dt.Select("IM_Id='" + GvId + "'");
                var rowIndex = dt.Rows.IndexOf(dri[0]);
                dt.Rows.RemoveAt(rowIndex);
                var dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works out which invoice to delete, either from the single ticked row or from the current
        /// row depending on Program.oGlobal.CurrentRowFlag. It then refuses LightYellow-marked rows
        /// and GST invoices, asks for confirmation and calls DELETE_Function. GvId is set back to 0
        /// whichever answer is given.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Flag "T" means tick-box selection: exactly one ticked row must supply GvId.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int intSelRecs = 0;
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // With none or several ticked, every tick is cleared, including the totals
                    // row's, and focus returns to column 0 of the current row.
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
                    if (dataGridView1.CurrentRow != null)
                    {
                        // In current-row mode the last grid row is the totals row, which has no
                        // invoice, so selecting it does nothing.
                        if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                // A column-1 cell coloured LightYellow blocks deletion. The colours are compared
                // through their string forms.
                if (this.dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // GST invoices cannot be deleted from this list. The message points the user to
                // the invoice list form instead.
                bool IsGST = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (IsGST)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string documentNo = this.dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // The confirmation names the invoice number read from the grid row at intRow.
                DialogResult Result = MessageBox.Show("Are You sure want to delete This Invoice No : " + documentNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (Result)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the IM_Id of every ticked row and hands each invoice to the data layer's Print
        /// or Print_InvoiceList with the copy kind and address flag. It then chooses a report file
        /// by PrintFlag and either sends it straight to the printer or opens a preview. The machine
        /// id is the report parameter in both cases.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                string Sql = "";
                string ReportPath = "";
                List<long> RecId = new List<long>();

                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                // The current row's index is stored in intRow. With no current row, the Index read
                // throws and the catch reports it.
                intRow = currentRow.Index;

                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // A ticked row whose column 5 is empty or reads "reference" stops the
                        // whole print, including the other ticked rows. At that point nothing has
                        // been printed yet.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            RecId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (RecId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int cnt = RecId.Count;
                int flag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                // Starting value only: inside the loop it becomes 'Y' or 'N' from the With Address
                // checkbox before each print call.
                char chkWithAdd = 'T';

                // The company INI option InvTypeOption in section DBSalesRGInvoiceList, when "T",
                // makes "Invoice" prints ask for the copy kind and report through frmInvoiceType.
                // The dialog returns both through Program.oGlobal.
                Sql = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (Sql.ToString() == "T")
                    {
                        frmInvoiceType oh = new frmInvoiceType();
                        oh.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportPath = Program.oGlobal.ReportName;

                        // Both values empty is taken as no choice, so the method returns before
                        // any invoice reaches the print calls.
                        if (Originaldup == "" && ReportPath == "")
                        {
                            return;
                        }
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < cnt; i++)
                {
                    long Id = Convert.ToInt64(RecId[i].ToString());
                    oInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);

                    if (ChkWithAddress.Checked)
                    {
                        chkWithAdd = 'Y';
                    }
                    else
                    {
                        chkWithAdd = 'N';
                    }

                    int flag1 = 0;

                    // The "InvoiceList" flag uses Print_InvoiceList, and every other flag goes
                    // through Print, each with the same invoice, copy kind, address flag and print
                    // flag.
                    if (PrintFlag == "InvoiceList")
                    {
                        flag1 = Program.ObjInvoiceDL.Print_InvoiceList(oInvoice, Originaldup, chkWithAdd, PrintFlag);
                    }
                    else
                    {
                        flag1 = Program.ObjInvoiceDL.Print(oInvoice, Originaldup, chkWithAdd, PrintFlag);
                    }
                }

                if (cnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (cnt != 0)
                {
                    rptViewerCustomer objFrm = new rptViewerCustomer();
                    // Report file by flag: "Challan" and "Packing Slip" both map to
                    // ChallanNew.rpt, "Transport" to Transport.rpt and "InvoiceList" to
                    // InvoiceList.rpt. Any other flag uses the report name from the invoice-type
                    // dialog.
                    if (PrintFlag == "Challan")
                    {
                        objFrm.ReportName = "ChallanNew.rpt";
                        ReportPath = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objFrm.ReportName = "Transport.rpt";
                        ReportPath = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        objFrm.ReportName = "InvoiceList.rpt";
                        ReportPath = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objFrm.ReportName = "ChallanNew.rpt";
                        ReportPath = "ChallanNew.rpt";
                    }
                    else
                    {
                        objFrm.ReportName = ReportPath.ToString();
                    }

                    objFrm.ReportPath = Program.oGlobal.RptPath;

                    objFrm.ParameterFieldCount = 3;
                    // Only slot 0 is filled, with the machine id. The preview path sets the same
                    // value through the viewer's item array.
                    string[] mysArray = new string[10];
                    mysArray[0] = Program.oGlobal.MacId.ToString();

                    // Unticked preview prints directly with three parameter fields. Ticked preview
                    // opens the viewer form without blocking this form.
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportPath, Program.oGlobal.RptPath, 3, mysArray);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        objFrm.item[0] = Program.oGlobal.MacId.ToString();
                        objFrm.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id values of the ticked, visible rows joined by commas and sets
        /// intSelRecs to how many there are. For example, ticked rows with ids 12 and 40 give
        /// "12,40" and a count of 2. Ticked rows that are hidden are not counted. It returns an
        /// empty string when none are ticked and null after an exception.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                string Recs = "";
                intSelRecs = 0;
                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long RecId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            RecId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Recs = Recs + RecId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Removes the trailing comma left by the loop; this runs only when at least
                    // one id was added, so the string is never empty here.
                    Recs = Recs.Substring(0, Recs.Length - 1);
                }
                else
                {
                    Recs = "";
                }
                return Recs;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Same selection and result as Get_Selected_Invoices. In addition, Result is set to true
        /// when any counted row's Flag is not "C" or its AgentName cell is coloured YellowGreen.
        /// Result is never set to false here, so the caller's starting value stands unless a row
        /// triggers it.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                string Recs = "";
                intSelRecs = 0;
                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long RecId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            RecId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Recs = Recs + RecId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    Recs = Recs.Substring(0, Recs.Length - 1);
                }
                else
                {
                    Recs = "";
                }
                return Recs;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the transport report for the ticked rows, then unticks Select All and clears
        /// every row's tick, including the totals row. The clearing also runs when the print
        /// returned early.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int Rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid from the current filter settings.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the user combo with item 0, "User" with value 0, followed by each entry of
        /// Program.lstUser, and shows item 0, so every rebuild starts on that first item.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the picker's id and text so a selection made under the previous filter type is
        /// not carried over.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Places the picker relative to the gbWork group box at a fixed 420 by 350 size and points
        /// it at the UserAccountList12 settings section. The account group follows the filter text:
        /// "Customer", "Agent" or "Haste". Any other text leaves the group number as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = this.gbWork.Location.X + 430;
                alstFilter.Y_Axis = this.gbWork.Location.Y + 96;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing an account in the picker reloads the grid straight away.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While the last-year box is ticked, any period change is overridden back to "MONTHWISE".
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prints packing slips for the ticked rows through the New print routine, then unticks
        /// Select All and clears every row's tick.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int Rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints challans for the ticked rows through the New print routine, then unticks Select
        /// All and clears every row's tick.
        /// </summary>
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ticks or unticks rows to match Select All. The loop stops one short of the end, so the
        /// totals row is never ticked here.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int Rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < Rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int Rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < Rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR number editor in Edit mode for the current row's invoice, waits for it to
        /// close, then refreshes that one invoice. Update_FillGV runs with GvId still set and
        /// intRow saved, so the current cell follows the edited invoice even if the re-sort moved
        /// it, and GvId is cleared only afterwards.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;

                // The totals row has no invoice behind it, so nothing is edited.
                if (!(intRow == dataGridView1.Rows.Count - 1))
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }

                frmUpdateLRNo objFrm = new frmUpdateLRNo();
                objFrm.SaveFlag = "Edit";
                objFrm.Flag = "N";
                objFrm.ItemId = Convert.ToInt64(GvId.ToString());
                objFrm.ShowDialog();

                Update_FillGV();
                GvId = 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                   + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter (character 13) in the picker is turned into a Tab press so focus moves to the next
        /// control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                   + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key in the transport box opens a modal list of keyword group 12 entries. A letter
        /// key, key values 65 to 90 meaning A to Z, is passed as the starting search text, and
        /// Enter is flagged to the list. After the list closes, the chosen item's text fills the
        /// box and a Tab moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string searchText = txtTransport.Text.ToString();
                AmisysItem SelectedItems;
                ABM_6.MDI.frmList o = new ABM_6.MDI.frmList();
                o.strKeyCode = "Transport";
                o.Text = "Transport";
                o.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    o.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> FillItems = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    // Each list item shows the keyword value and carries the keyword's group
                    // number as its value.
                    FillItems.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                o.Myitems = FillItems;
                o.X_Axis = this.gbWork.Location.X + 225;
                o.Y_Axis = this.gbWork.Location.Y - 5;
                o.W_Width = 300;
                o.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    o.EnterKeyPressed = true;
                else
                    o.EnterKeyPressed = false;
                o.ShowDialog();

                SelectedItems = o.SelItem;
                txtTransport.Text = SelectedItems.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                   + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Pressing Enter anywhere on the form reloads the grid from the current filter settings.
        /// </summary>
        private void frmGRBarcodeList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                   + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice-list report for the ticked rows, then unticks Select All and clears
        /// every row's tick.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int Rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name
                                + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
