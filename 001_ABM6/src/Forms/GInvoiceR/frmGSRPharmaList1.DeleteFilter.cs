/*
 * Lists sales-return invoices in a grid bound to the shared table dt, and lets the user delete
 * one, edit its LR number, print the checked ones, or refill the list through the filter controls.
 * Every change to dt follows the same order: change the table, re-sort it by IM_date then
 * IM_InvoiceNo, bind the new table to the grid, then call Set_Color_CalculateTotal. That last call
 * colours the rows, writes column sums into the grid's last row and moves the cursor back. GvId
 * and intRow pass the affected invoice id and grid index between the handlers and that cursor
 * logic, so callers set them first and reset them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaList1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Colours each data row and writes the column totals into the grid's last row, which this
        /// code uses as a totals row. It then puts the current cell back on the affected row. Any
        /// exception is caught and dropped with no message, so the pass simply stops where the
        /// failure happened.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // Index i of dt is used directly as index i of the grid, so the grid must show
                // dt's rows in dt's own order, as it does right after binding.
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

                // Compute returns DBNull when there are no rows or the column is all null, and
                // DBNull prints as an empty string, so in that case the totals cell keeps its old
                // value. For example, IM_GTotalAmt01 values 100.50 and 200 put 300.50 into the
                // last row.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    dataGridView1["IM_GTotalAmt01", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }
                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GDiscAmt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }
                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                {
                    dataGridView1["IM_GTaxable", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }
                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GCGST", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_GCGST)", "");
                }
                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GSGST", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_GSGST)", "");
                }
                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GIGST", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_GIGST)", "");
                }
                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
                {
                    dataGridView1["IM_GST", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_GST)", "");
                }
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                dataGridView1.Focus();

                // The totals row takes its colours from program-wide settings, which sets it apart
                // from the pink and white data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // A negative intRow means no row needs the cursor restored, so the current cell is
                // left alone.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {

                        // After a re-sort an invoice can move, so when GvId is set its row is
                        // found again by IM_Id. For example, an invoice whose date change moves it
                        // from index 2 to index 5 gets the cursor at 5. If no row matches, dr[0]
                        // throws and the silent catch leaves the cursor where it was.
                        DataRow[] dr = dt.Select("IM_Id = " + GvId);
                        intRow = dt.Rows.IndexOf(dr[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];

                    }
                    else
                    {
                        // With no id, the saved index is used as it stands and then cleared to -1,
                        // so a later refresh does not move the cursor again. After a delete this
                        // lands on the row that moved up into the deleted row's place.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }


            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Reloads the single invoice GvId from the database and swaps it into dt, so one edited
        /// record is refreshed without refilling the whole list. GvId must still hold the edited id
        /// when this runs. The method has no try block of its own, so a missing row raises the
        /// error to the caller's handler.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt2 = new DataTable();
            // EditId on the filter is set to GvId before the read, and only the first row that
            // comes back is used as the fresh copy of that invoice.
            ObjInvoiceFilter.EditId = GvId;

            Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt2, ObjInvoiceFilter);
            // If the read returns nothing, dt keeps its old row but is still re-sorted and
            // rebound.
            if (dt2.Rows.Count > 0)
            {
                // The lookup by IM_Id must find the row. If it does not, dr[0] throws before
                // anything is removed.
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int i = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(i);
                // ImportRow appends the fresh row at the end of dt, which is why the table is
                // re-sorted next.
                dt.ImportRow(dt2.Rows[0]);
            }
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable builds a new table, and dt is pointed at it, so only the new table is bound
            // to the grid from here on.
            dt = dv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;

            // Rebinding replaces the grid rows and their styles, so the colours and totals are
            // applied again. Because GvId is still set, the cursor goes to the refreshed invoice
            // by its id.
            Set_Color_CalculateTotal();

        }

        /// <summary>
        /// Deletes invoice GvId in the database, removes it from dt, re-sorts and rebinds the grid,
        /// then refreshes colours and totals. GvId must be set and present in dt before the call.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The database delete comes first. If it throws, dt is untouched and the catch
                // shows the error, so the grid never loses a row the database still holds.
                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);
                LogMessage = "Record Deleted Successfully.";


                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // The row is removed locally rather than reloading the whole list. If the id is
                // not in dt, the database row is already gone but the grid keeps showing it, and
                // the catch shows the error.
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int i = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(i);

                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before Set_Color_CalculateTotal, so it takes the index branch.
                // Deleting the row at index 3 leaves the cursor on the row that was at index 4.
                GvId = 0;

                Set_Color_CalculateTotal();

            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Works out which invoice to delete, refuses protected ones, asks for confirmation and
        /// hands off to DELETE_Function. When CurrentRowFlag is "T", the checked rows are the
        /// selection; otherwise the current grid row is.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                #region DELETE RECORD DATA
                int intSelRecs = 0;


                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    // This two-argument form fills in the count of checked rows and GvId.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    // Exactly one checked record is accepted. Zero or several clear every checkbox
                    // and return without deleting.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Focus goes back to the first column of the current row, so the user can
                        // start checking rows again.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // In current-row mode, having no current row means there is nothing to delete.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }

                    /// New Row cannot be updated.
                    if (!((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index))
                    {
                        // The last grid row is the totals row, so choosing it returns without
                        // deleting.
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // A LightYellow back colour in column 1 marks a row this screen will not delete.
                // The colours are compared through their string forms.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // Invoices this check flags can only be changed or deleted from the invoice list
                // named in the message, so deletion stops here.
                bool FlagIsGST = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);

                if (FlagIsGST)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                // The Yes/No box offers only these two results. Only Yes deletes, and No is just
                // logged.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + (InvoiceNo) + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }

                #endregion
                // GvId is cleared after either answer. The early returns above skip this line, so
                // after a refusal GvId keeps the id read in this handler.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");



            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Prints every checked invoice, and PrintFlag picks the report and print routine. The
        /// checked rows are checked first, then each invoice is read and passed to the print
        /// routine, and finally a report is either sent straight to the printer or shown in a
        /// viewer.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                string itStateData = "";
                string itStateReport = "";
                List<long> ListGvId = new List<long>();
                DataGridViewRow dr1 = new DataGridViewRow();
                dr1 = dataGridView1.CurrentRow;

                // intRow is taken from the current row. With no current row, dr1 is null and the
                // catch reports the error before anything prints.
                intRow = dr1.Index;


                for (int i = 0; i < Rows; i++)
                {
                    // If any checked row has a null column 5 or the Enums.Origin.reference value
                    // there, the whole print stops with a warning, even if other checked rows were
                    // valid.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != Enums.Origin.reference.ToString())
                        {
                            ListGvId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                if (ListGvId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                int Count = ListGvId.Count;
                // This runs once with 0 before the print loop, and its return value is not used.
                int Rptdeletestatus = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice powInvoice = new ABM6_Invoice.Defination.Invoice();

                char Printstatus = 'T';


                // The InvTypeOption key in section DBSalesRGInvoiceList of the company INI file
                // decides whether the invoice-type dialog appears. Its default is an empty string,
                // which skips the dialog.
                itStateData = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (itStateData.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceType fmInvoiceType = new ABM_6.Forms.Invoice.frmInvoiceType();
                        fmInvoiceType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        itStateReport = Program.oGlobal.ReportName;

                        // The dialog leaves its choice in Program.oGlobal. Printing is cancelled
                        // only when both the invoice type and the report name come back empty.
                        if (Originaldup == "" && itStateReport == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                    }



                }
                else
                {
                    // Every print other than "Invoice" uses "Original" as the type.
                    Originaldup = "Original";
                }


                for (int i = 0; i < Count; i++)
                {

                    long gvIdPrint = Convert.ToInt64(ListGvId[i].ToString());
                    // Each selected id is read into a full invoice object, one at a time, before
                    // it is printed.
                    powInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(gvIdPrint);

                    #region AmisysProcedure 0001 Printing

                    if (PrintFlag == Enums.InvoicePrint.Challan.ToString() || PrintFlag == "Packing Slip")
                    {

                    }
                    #endregion

                    if (ChkWithAddress.Checked)
                    {
                        // The print status character is 'Y' when the with-address box is checked
                        // and 'N' otherwise, and the same value goes to every invoice in this run.
                        Printstatus = 'Y';
                    }
                    else
                    {
                        Printstatus = 'N';
                    }
                    // The invoice-list print has its own routine, and all other flags go through
                    // Print. Neither return value is used.
                    if (PrintFlag == "InvoiceList")
                    {
                        int Printstatus1 = Program.ObjInvoiceDL.Print_InvoiceList(powInvoice, Originaldup, Printstatus, PrintFlag);
                    }
                    else
                    {
                        int Printstatus1 = Program.ObjInvoiceDL.Print(powInvoice, Originaldup, Printstatus, PrintFlag);
                    }



                }

                if (Count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Count != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer frmrptCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                    // Challan and Packing Slip both use ChallanNew.rpt, while Transport and
                    // InvoiceList have their own reports. Any other flag uses the report name
                    // chosen in the type dialog, which stays empty when the dialog was not shown.
                    if (PrintFlag == Enums.InvoicePrint.Challan.ToString())
                    {
                        frmrptCustomer.ReportName = "ChallanNew.rpt";
                        itStateReport = "ChallanNew.rpt";

                    }
                    else if (PrintFlag == Enums.InvoicePrint.Transport.ToString())
                    {
                        frmrptCustomer.ReportName = "Transport.rpt";
                        itStateReport = "Transport.rpt";
                    }
                    else if (PrintFlag == Enums.InvoicePrint.InvoiceList.ToString())
                    {
                        frmrptCustomer.ReportName = "InvoiceList.rpt";
                        itStateReport = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmrptCustomer.ReportName = "ChallanNew.rpt";
                        itStateReport = "ChallanNew.rpt";
                    }
                    else
                    {
                        frmrptCustomer.ReportName = itStateReport.ToString();
                    }


                    frmrptCustomer.ReportPath = Program.oGlobal.RptPath;
                    // The viewer is told to expect three parameters, but only the first slot of
                    // the ten-element array is filled, with the machine id.
                    frmrptCustomer.ParameterFieldCount = 3;
                    string[] p1 = new string[10];
                    p1[0] = Program.oGlobal.MacId.ToString();

                    // When print preview is off, the report goes straight to the printer. When it
                    // is on, the viewer form is shown with the machine id as its first item.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(itStateReport, Program.oGlobal.RptPath, 3, p1);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frmrptCustomer.item[0] = Program.oGlobal.MacId.ToString();
                        frmrptCustomer.Show();
                    }

                }


            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }

        }

        /// <summary>
        /// Builds a comma-separated list of IM_Id values from the checked, visible rows and returns
        /// the count through intSelRecs. For example, checked ids 12 and 15 give "12,15" and a
        /// count of 2.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                string gXVoucherIds = "";
                intSelRecs = 0;

                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long xId = 0;

                        // A checked row that is hidden is neither counted nor listed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            xId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            gXVoucherIds = gXVoucherIds + xId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // The trailing comma is removed only when at least one id was added, so an
                    // empty selection returns an empty string.
                    gXVoucherIds = gXVoucherIds.Substring(0, (gXVoucherIds.Length - 1));
                }
                else
                {
                    gXVoucherIds = "";
                }



                return gXVoucherIds;
            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An error returns null instead of an empty string, so a caller can tell a failure
                // from an empty selection.
                return null;

                #endregion
            }
        }

        /// <summary>
        /// Does the same as Get_Selected_Invoices, and also reports through Result whether any
        /// counted row matches the condition below.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                string gXVoucherIds = "";
                intSelRecs = 0;

                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long xId = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Result becomes true when a row's Flag is anything other than "C", or
                            // its AgentName cell is YellowGreen. It is never set back to false
                            // here, so the caller must set it to false before the call.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)

                            {
                                Result = true;
                            }

                            xId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            gXVoucherIds = gXVoucherIds + xId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    gXVoucherIds = gXVoucherIds.Substring(0, (gXVoucherIds.Length - 1));
                }
                else
                {
                    gXVoucherIds = "";
                }

                return gXVoucherIds;
            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;

                #endregion
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Prints the checked invoices with the Transport report, then unchecks "select all" and
        /// every row's checkbox.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {

                Read_InvoiceData_ToPrint(Enums.InvoicePrint.Transport.ToString());



                int Rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    // This loop clears all grid rows, the totals row included.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Refills the grid from the current filter settings.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Fills the user combo with a placeholder "User" item with id 0, followed by one item per
        /// entry in Program.lstUser, holding that user's name and id.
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
                // The combo shows the placeholder after filling, whatever was selected before.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Changing the filter type clears the filter list's selected id and text, so a choice from
        /// the previous group is not kept.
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
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Places the filter popup relative to gbWork and picks its account group from the filter
        /// combo. For "Customer", "Agent" or "Haste" the matching global group number is used. Any
        /// other text leaves GrpNo as it was.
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
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
        /// <summary>
        /// Choosing an entry in the filter list refills the grid at once.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }


        /// <summary>
        /// While the last-year box is checked, any period change is forced to "MONTHWISE".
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
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }

        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints the checked invoices as a packing slip through Read_InvoiceData_ToPrintNew, then
        /// clears every selection checkbox.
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
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Prints the checked invoices as a challan through Read_InvoiceData_ToPrintNew, then
        /// clears every selection checkbox.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {

                Read_InvoiceData_ToPrintNew(Enums.InvoicePrint.Challan.ToString());



                int Rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {

            try
            {

            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// "Select all" sets or clears column 0 in every row except the last, so the totals row is
        /// never checked.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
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
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Opens the LR-number edit dialog for the current invoice, then refreshes just that row.
        /// The totals row is rejected.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr1 = new DataGridViewRow();
                dr1 = dataGridView1.CurrentRow;
                intRow = dr1.Index;
                /// New Row cannot be updated.
                if (!(intRow == dataGridView1.Rows.Count - 1))
                {

                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // The dialog is opened in "Edit" mode with Flag "N", and the invoice id goes in as
                // ItemId.
                ABM_6.Forms.Invoice.frmUpdateLRNo Form1 = new ABM_6.Forms.Invoice.frmUpdateLRNo()
                 {
                     SaveFlag = "Edit",
                     Flag = "N",
                     ItemId = Convert.ToInt64(GvId.ToString()),

                 };

                Form1.ShowDialog();
                // Update_FillGV reads GvId, so the id is cleared only after the refresh. Because
                // intRow is set, the refresh also puts the cursor back on the edited invoice by
                // its id.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Enter in the filter list is turned into a Tab, so focus moves to the next control.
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
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Any key in the transport box opens a pick list built from keyword group 12. The chosen
        /// text is copied into the box and focus moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Defination = txtTransport.Text.ToString();
                // The switch has only a default case, so the same path runs whatever the box
                // holds.
                switch (Defination)
                {
                    default:

                        Weldano.AmisysItem xItem = new Weldano.AmisysItem();
                        MDI.frmList Form1 = new MDI.frmList();
                        Form1.strKeyCode = "Transport";
                        Form1.Text = "Transport";
                        Form1.intKeyNo = 12;

                        // Key values 65 to 90 are the letter keys. For these the key name is
                        // passed as the list's starting text, so typing "A" opens the list with
                        // "A".
                        if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                        {
                            Form1.InputText = e.KeyCode.ToString();
                        }
                        List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                        lstKeyword = Program.ObjKeywordDL.FillList(12);

                        List<Weldano.AmisysItem> xItems = new List<Weldano.AmisysItem>();
                        for (int i = 0; i < lstKeyword.Count; i++)
                        {
                            xItems.Add(new Weldano.AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                        }
                        Form1.Myitems = xItems;


                        Form1.X_Axis = gbWork.Location.X + 225;
                        Form1.Y_Axis = gbWork.Location.Y - 5;
                        Form1.W_Width = 300;
                        Form1.H_Height = 350;
                        // The list is told whether it was opened by the Enter key.
                        if (e.KeyCode == Keys.Return) Form1.EnterKeyPressed = true;
                        else Form1.EnterKeyPressed = false;
                        Form1.ShowDialog();
                        // The dialog's selected item is read straight after it closes. If SelItem
                        // is null, reading its Text throws and the catch shows the error.
                        xItem = Form1.SelItem;

                        txtTransport.Text = xItem.Text;

                        SendKeys.Send("{TAB}");
                        break;

                }
            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                #endregion
            }
        }

        /// <summary>
        /// Enter pressed on the form refills the grid from the current filter.
        /// </summary>
        private void frmGSRPharmaList1_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                #endregion
            }
        }

        /// <summary>
        /// Prints the checked invoices with the InvoiceList report, then clears "select all" and
        /// every row's checkbox.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint(Enums.InvoicePrint.InvoiceList.ToString());

                int Rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                #region Message
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }
    }
}
