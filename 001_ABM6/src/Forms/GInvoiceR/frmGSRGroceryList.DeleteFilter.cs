/*
 * Drives a sales-return invoice list form. Records are loaded from the invoice data layer into the
 * shared DataTable dt and bound to dataGridView1. Rows are colored by payment and delivery state,
 * and column sums are written into the grid's last row, which the code treats as a totals row.
 * Delete, LR-number update and print actions share state: GvId holds the IM_Id being acted on and
 * intRow the grid row to reselect, and the delete and LR-number flows clear GvId after use. Each
 * path that changes dt rebinds it and then calls Set_Color_CalculateTotal, which must run after
 * binding because it indexes grid rows by dt row position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using Weldano;
using System.Drawing;
using System.Data;
using AmisysPeriodL;
using ClassLibrary1;
using ABM_6.MDI;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRGroceryList : Form
    {
        #region FILL_GV
        /// <summary>
        /// Replaces dt with a fresh table filled by the data layer for the given filter, binds it,
        /// then recolors and totals the grid. A new DataTable is created on each call, so rows from
        /// an earlier filter never remain mixed in. On an exception the error is shown and logged.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();

                // The data layer fills dt through the ref parameter, and the filter object decides
                // which sales returns come back.
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt, ObjInvoiceFilter);

                dataGridView1.RowHeadersWidthSizeMode =
                   DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                // Binding has to come before Set_Color_CalculateTotal, which reads
                // dataGridView1.Rows by the same index as dt.Rows.
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();  //Set Grid view colors and total

            }
            catch (Exception Ex)
            {
                // The message names the form and the running method through reflection; every
                // catch in this form builds it the same way, shows it and writes it to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Colors each data row, writes column sums into the last grid row, then restores the
        /// selected cell. It assumes grid row i shows dt row i, so it only fits right after dt is
        /// bound with no grid-side sorting. Any exception is caught and dropped without a message,
        /// so a failure part way leaves earlier rows colored and later steps undone.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop covers dt rows only, and the final grid row receives the sums further
                // down. For example, if the grid shows rows 0 to 3 for three returns, rows 0 to 2
                // are colored here and row 3 gets the totals.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (Convert.ToDouble(dt.Rows[i]["OnAccAmt"].ToString()) > 0)
                    {
                        // The Columns.Contains test short-circuits, so IM_RMClear is only read
                        // from dt when the grid has that column; without it every positive
                        // on-account row is pink.
                        if (dataGridView1.Columns.Contains("IM_RMClear") && dt.Rows[i]["IM_RMClear"].ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;  //back main light key colour
                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;  //back main light key colour
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;  //back main light key colour
                    }

                    // This runs after the payment coloring, so a delivery-paid flag of "T"
                    // overrides pink or white with light blue.
                    if (dataGridView1["IM_DeliveryPaidFlag", i].Value != null && dataGridView1["IM_DeliveryPaidFlag", i].Value.ToString() == "T")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                }

                // DataTable.Compute returns DBNull when the column has no non-null values, and
                // DBNull prints as an empty string, so this test leaves the total cell untouched
                // in that case. Each amount column below follows the same pattern and writes
                // without checking that the grid has the column.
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
                // Quantity sums are written only when the grid also shows the column, unlike the
                // amount columns above.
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

                dataGridView1.Focus();
                // The totals row takes the application-wide last-row colors once all sums are in
                // place.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // When GvId holds an id, the row with that IM_Id is looked up in the current dt,
                // so the cursor follows the record even after a re-sort moved it. Otherwise the
                // saved intRow index is used once and then cleared to -1. A negative intRow skips
                // reselection.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        // Select returns an empty array when no row matches, and drr[0] then
                        // throws into the silent catch. DELETE_Function clears GvId before calling
                        // here, so the removed id is never looked up.
                        DataRow[] drr = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(drr[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Refreshes only the record in GvId. It asks the data layer for that single invoice
        /// through EditId on the shared filter, swaps the old dt row for the new one, then re-sorts
        /// and rebinds. It has no catch of its own, so errors reach the caller. If the data layer
        /// returns no row, dt is only re-sorted.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dttemp = new DataTable();
            // EditId stays set on the shared ObjInvoiceFilter after this method returns, so later
            // reads with the same filter object still carry it.
            ObjInvoiceFilter.EditId = GvId;

            Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dttemp, ObjInvoiceFilter);

            if (dttemp.Rows.Count > 0)
            {
                // The old row is removed and the fresh one appended; only the first returned row
                // is imported, and drFoundRows[0] throws if GvId is not in dt.
                var drFoundRows = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(drFoundRows[0]);
                dt.Rows.RemoveAt(index);
                dt.ImportRow(dttemp.Rows[0]);
            }
            // ImportRow appends at the end, so sorting by date and then invoice number puts the
            // refreshed row back in order. ToTable builds a new table and dt is reassigned to it,
            // so references to the previous dt no longer follow the grid.
            DataView view = new DataView(dt);
            view.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = view.ToTable();


            dataGridView1.RowHeadersWidthSizeMode =
           DataGridViewRowHeadersWidthSizeMode.EnableResizing;

            dataGridView1.DataSource = dt;

            Set_Color_CalculateTotal();  //Set Grid view colors and total
        }

        /// <summary>
        /// Deletes the invoice in GvId through the data layer, then updates the local dt instead of
        /// reloading. The row is removed, the rest re-sorted and rebound, and the grid recolored
        /// and totaled. The local removal runs only if the delete call returns without throwing, so
        /// on failure the grid still shows the record.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);  // record will be deleted

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // If the id is not in dt the empty Select result throws here, and the catch
                // reports an error although the data-layer delete has already run.
                var drFoundRows = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(drFoundRows[0]);
                dt.Rows.RemoveAt(index);

                DataView view1 = new DataView(dt);
                view1.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = view1.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                dataGridView1.DataSource = dt;

                // GvId is cleared before recoloring so reselection falls back to intRow. After the
                // removal, that index holds the row that followed the deleted one.
                GvId = 0;
                Set_Color_CalculateTotal();  //Set Grid view colors and total
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion FILL_GV

        #region BTN_DELETE_CLICK
        /// <summary>
        /// Validates and confirms the deletion of a single sales return, then calls
        /// DELETE_Function. The record comes from ticked checkboxes or from the current row,
        /// depending on Program.oGlobal.CurrentRowFlag. Each guard returns early with a message,
        /// and GvId is reset to 0 at the end only when the flow reaches the confirmation step.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            #region TRY
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   " + "Start.");

                int intSelRecs = 0;

                // With CurrentRowFlag "T" exactly one row must be ticked. Zero ticks, or more than
                // one, show a warning, untick every row, totals row included, and return focus to
                // column 0 of the current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int r = 0; r < dataGridView1.Rows.Count; r++)
                        {
                            dataGridView1[0, r].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index]; return;
                    }
                }
                else
                {
                    // Otherwise the current row is used unless it is the last grid row, which
                    // holds totals and has no invoice behind it.
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // IM_Id is parsed from the grid cell, so the delete acts on the database
                        // id and not on the row position.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                // A light-yellow background on column 1 of the row marks a record that cannot be
                // deleted; the two colors are compared as their text forms.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                #region validate_deletion_invoice
                // Two data-layer checks can block the deletion: the GST check on the invoice and
                // the payment check for type "SR". A true result from either stops both edit and
                // delete here.
                bool result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);

                if (result == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Record here... " + Environment.NewLine;
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                result = Program.ObjInvoiceDL.IsValidate_DeletePayment(GvId, "SR");

                if (result == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Record here... " + Environment.NewLine;
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                #endregion validate_deletion_invoice

                string strPO = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                // The confirmation shows the grid's invoice number. Only Yes deletes; No just logs
                // the choice.
                DialogResult dlgResult = MessageBox.Show("Are You sure want to delete This Invoice No : " + strPO + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (dlgResult)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   " + "User selected No to delete the record.");
                        break;
                }

                // GvId is cleared after either answer so a later action does not pick up this id.
                GvId = 0;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   " + "End.");
            }
            #endregion TRY

            #region CATCH
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH
        }
        #endregion BTN_DELETE_CLICK

        #region PRINT
        /// <summary>
        /// Prints the ticked invoices in the layout named by PrintFlag. Each ticked row's IM_Id is
        /// collected, and every invoice is read and handed to a data-layer print routine. Then a
        /// report is sent to the printer or shown in a viewer. A ticked row whose column 5 is empty
        /// or holds "reference" stops the whole print before anything is sent. Flags without a
        /// fixed report use TechInvoiceNo, which only the invoice-type dialog sets.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;
                string Rprflag = "";
                string TechInvoiceNo = "";

                List<Int64> ObjArray = new List<Int64>();

                DataGridViewRow oDataGridViewRow = new DataGridViewRow();
                // The current row is remembered in intRow; a null CurrentRow throws here and is
                // reported by the catch.
                oDataGridViewRow = dataGridView1.CurrentRow;
                intRow = oDataGridViewRow.Index;

                for (int r = 0; r < iRowCount; r++)
                {
                    // Column 0 is the tick column. Convert.ToBoolean reads the 1 and 0 written by
                    // chkSelectAll_Click as true and false.
                    if (Convert.ToBoolean(dataGridView1[0, r].Value) == true)
                    {
                        if (dataGridView1[5, r].Value != null && dataGridView1[5, r].Value.ToString() != "reference")
                        {
                            ObjArray.Add(long.Parse(dataGridView1["IM_Id", r].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message"
                  , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }
                }
                if (ObjArray.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int iNoOfRecords = ObjArray.Count;
                int iRetVal;
                // Delete_rpt_invoice is called with 0 once, before any invoice of this run reaches
                // the print routines.
                int iVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objrpt = new ABM6_Invoice.Defination.Invoice();


                char Flag = 'T';
                // The company INI value InvTypeOption in section DBSalesRGInvoiceList decides the
                // dialog; only "T" shows it, and only for PrintFlag "Invoice".
                Rprflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (Rprflag.ToString() == "T")
                    {
                        // The dialog reports its choice through Program.oGlobal.InvoiceType and
                        // ReportName. When both are empty nothing is printed.
                        var oDialog = new frmInvoiceType();
                        oDialog.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        TechInvoiceNo = Program.oGlobal.ReportName;
                        if (Originaldup == "" && TechInvoiceNo == "")
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints as "Original".
                    Originaldup = "Original";
                }

                for (int r = 0; r < iNoOfRecords; r++)
                {
                    long InvoiceId = Convert.ToInt64(ObjArray[r].ToString());
                    objrpt = Program.ObjInvoiceDL.Read_InvoiceNew(InvoiceId);

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                    }

                    // ChkWithAddress becomes the character flag for the print routines: 'Y' when
                    // ticked, 'N' otherwise.
                    if (ChkWithAddress.Checked == true)
                    {
                        Flag = 'Y';
                    }
                    else
                    {
                        Flag = 'N';
                    }
                    // "InvoiceList" goes through Print_InvoiceList, and every other flag goes
                    // through Print with the same arguments.
                    if (PrintFlag == "InvoiceList")
                    {
                        iRetVal = Program.ObjInvoiceDL.Print_InvoiceList(objrpt, Originaldup, Flag, PrintFlag);
                    }
                    else
                    {
                        iRetVal = Program.ObjInvoiceDL.Print(objrpt, Originaldup, Flag, PrintFlag);
                    }
                }
                if (iNoOfRecords == 0)
                {

                    MessageBox.Show("Please Select Any Invoice To Print ", "Message"
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (iNoOfRecords != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer oReport = new ABM_6.Reports.Master.rptViewerCustomer();
                    // Challan and Packing Slip share ChallanNew.rpt; Transport and InvoiceList
                    // have their own files. The name is also copied into TechInvoiceNo because the
                    // direct-print call takes that variable and not oReport.ReportName.
                    if (PrintFlag == "Challan")
                    {
                        oReport.ReportName = "ChallanNew.rpt";
                        TechInvoiceNo = "ChallanNew.rpt";
                    }

                    else if (PrintFlag == "Transport")
                    {
                        oReport.ReportName = "Transport.rpt";
                        TechInvoiceNo = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        oReport.ReportName = "InvoiceList.rpt";
                        TechInvoiceNo = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        oReport.ReportName = "ChallanNew.rpt";
                        TechInvoiceNo = "ChallanNew.rpt";
                    }
                    else
                    {
                        oReport.ReportName = TechInvoiceNo.ToString();
                    }
                    oReport.ReportPath = Program.oGlobal.RptPath;
                    oReport.ParameterFieldCount = 3;

                    // Only the first of the ten slots is filled, with the machine id, while three
                    // parameters are declared.
                    string[] str = new string[10];
                    str[0] = Program.oGlobal.MacId.ToString();

                    // With preview off the report goes straight to the printer through the static
                    // helper; with preview on the viewer form opens and gets the machine id
                    // through item[0].
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(TechInvoiceNo, Program.oGlobal.RptPath, 3, str);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        oReport.item[0] = Program.oGlobal.MacId.ToString();
                        oReport.Show();
                    }
                }
            }
            #region CATCH
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH       
        }

        #endregion PRINT

        #region GET_SELECTED_INVOICES
        /// <summary>
        /// Builds a comma-separated list of the IM_Id values of ticked rows and returns their count
        /// through intSelRecs. Hidden rows are skipped even when ticked. For example, ticked
        /// visible rows with ids 14 and 20 give "14,20" and a count of 2, and no ticks give "" and
        /// 0. On an exception it shows and logs the error, returns null, and leaves intSelRecs at
        /// the count reached so far.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;
                string ObjInvoices = "";

                intSelRecs = 0;

                for (int r = 0; r < iRowCount; r++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, r].Value) == true)
                    {
                        long ObjId = 0;

                        if (dataGridView1.Rows[r].Visible == true)
                        {
                            ObjId = long.Parse(dataGridView1["IM_Id", r].Value.ToString());
                            ObjInvoices = ObjInvoices + ObjId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Removes the trailing comma left by the loop. The guard keeps Substring from
                    // running on an empty string.
                    ObjInvoices = ObjInvoices.Substring(0, ObjInvoices.Length - 1);
                }
                else
                {
                    ObjInvoices = "";
                }
                return ObjInvoices;
            }
            #region  CATCH
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            #endregion CATCH
        }

        /// <summary>
        /// Works like Get_Selected_Invoices and also sets Result to true when any ticked visible
        /// row has a Flag other than "C", or has Flag "C" with a yellow-green AgentName cell.
        /// Result is never set to false here, so the caller must pass it in as false to read it as
        /// a yes-or-no answer.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;
                string ObjInvoices = "";

                intSelRecs = 0;

                for (int r = 0; r < iRowCount; r++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, r].Value) == true)
                    {
                        long ObjId = 0;

                        if (dataGridView1.Rows[r].Visible == true)
                        {
                            // Flag is read with ToString directly, so a null cell value throws and
                            // the method returns null through the catch.
                            if (dataGridView1["Flag", r].Value.ToString() != "C")
                            {
                                Result = true;
                            }
                            else if (dataGridView1["AgentName", r].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }

                            ObjId = long.Parse(dataGridView1["IM_Id", r].Value.ToString());
                            ObjInvoices = ObjInvoices + ObjId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    ObjInvoices = ObjInvoices.Substring(0, ObjInvoices.Length - 1);
                }
                else
                {
                    ObjInvoices = "";
                }
                return ObjInvoices;
            }
            #region  CATCH
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            #endregion CATCH
        }

        #endregion GET_SELECTED_INVOICES

        #region CLICK
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            #region TRY
            try
            {
            }
            #endregion TRY

            #region CATCH

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH
        }

        /// <summary>
        /// Prints the Transport report for the ticked rows, then clears select-all and the tick on
        /// every row, totals row included. Setting Checked in code does not raise the Click event,
        /// so chkSelectAll_Click does not run again.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            #region TRY
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                int iRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int r = 0; r < iRowCount; r++)
                {
                    dataGridView1[0, r].Value = 0;
                }
            }
            #endregion TRY

            #region CATCH
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {

                // Errors from the reload are shown and logged here.
                Fill_InviceGridView();

            }
            #region CATCH
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH
        }

        /// <summary>
        /// Fills CmbUser with a placeholder item "User" that has id 0, followed by every entry of
        /// Program.lstUser. The combo then shows the placeholder.
        /// </summary>
        public void Fill_ComboUser()
        {
            #region TRY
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
                //Added seleted Item
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            #endregion TRY

            #region CATCH

            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH
        }
        /// <summary>
        /// Clears the popup list's selected id and text when the filter category changes, so a
        /// party picked under one category does not carry over to another.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region TRY
            try
            {
                alstFilter.SelId= 0;
                alstFilter.SelText = "";
            }
            #endregion TRY

            #region CATCH

            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH
        }
        #endregion CLICK

        #region PAINT
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Places the popup list relative to gbWork and picks the account group to list from
        /// cmbFilter: Customer, Agent or Haste. Any other text leaves GrpNo as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            #region TRY
            try
            {
                // The offsets are fixed pixel distances from gbWork, so the popup moves with that
                // group box.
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

            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion TRY
        }

        private void alstFilter_SelIndexChanged()
        {
            #region TRY
            try
            {
                // A choice in the popup list reloads the grid at once.
                Fill_InviceGridView();

            }

            #endregion TRY

            #region CATCH

            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH
        }
        #endregion PAINT

        #region PERIOD
        private void amPeriod_PeriodChanged()
        {
            #region TRY
            try
            {
                // While chkshowLastyer is ticked, any period change is set back to MONTHWISE.
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }

            #endregion TRY

            #region CATCH

            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH
        }
        #endregion PERIOD

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            #region TRY
            try
            {
                // Same flow as btnTransport_Click, but printing goes through
                // Read_InvoiceData_ToPrintNew with "Packing Slip".
                Read_InvoiceData_ToPrintNew("Packing Slip");

                int iRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int r = 0; r < iRowCount; r++)
                {
                    dataGridView1[0, r].Value = 0;
                }
            }  
            #endregion TRY

            #region CATCH
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH
        }

        private void btnChalln_Click(object sender, EventArgs e)
        {
            #region TRY
            try
            {

                // Same flow as btnTransport_Click, printing "Challan" through
                // Read_InvoiceData_ToPrintNew.
                Read_InvoiceData_ToPrintNew("Challan");

                int iRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int r = 0; r < iRowCount; r++)
                {
                    dataGridView1[0, r].Value = 0;
                }
            }
            #endregion TRY

            #region CATCH
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            #region TRY
            try
            {
            }
            #endregion TRY
            #region CATCH
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH

        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or unticks every row except the last, which is the totals row and must stay
        /// unselected. The values 1 and 0 written here are read back as true and false by
        /// Convert.ToBoolean in the selection methods.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                  if (chkSelectAll.Checked)
               {
                   int iRowCount = dataGridView1.Rows.Count;

                   for (int r = 0; r < iRowCount - 1; r++)
                   {
                       dataGridView1[0, r].Value = 1;

                   }
               }
               else if(chkSelectAll.Checked==false)
               {
                   int iRowCount = dataGridView1.Rows.Count;

                   for (int r = 0; r < iRowCount - 1; r++)
                   {
                       dataGridView1[0, r].Value = 0;

                   }
               }
            }
            #region CATCH
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH
        }

        /// <summary>
        /// Opens the LR-number editor for the current row's record, then refreshes just that row
        /// with Update_FillGV. When the current row is the totals row, GvId is not read from it and
        /// keeps its previous value. The editor is modal, so the refresh runs only after it closes.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            #region TRY
            try
            {
                DataGridViewRow oDataGridViewRow = new DataGridViewRow();
                oDataGridViewRow = dataGridView1.CurrentRow;
                intRow = oDataGridViewRow.Index;

                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                frmUpdateLRNo frmMDI = new frmUpdateLRNo();
                // The editor gets edit mode, flag "N" and the invoice id through ItemId.
                frmMDI.SaveFlag = "Edit";
                frmMDI.Flag = "N";
                frmMDI.ItemId = Convert.ToInt64(GvId.ToString());
                frmMDI.ShowDialog();
                // Update_FillGV reads GvId, so GvId is cleared only after the refresh.
                Update_FillGV();
                GvId = 0;
            }
            #endregion TRY
            #region CATCH
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }  
            #endregion CATCH
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region TRY
            try
            {
                // Enter in the popup list becomes Tab, so focus moves on to the next control.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            #endregion TRY

            #region CATCH
	        catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion CATCH
        }

        /// <summary>
        /// Any key in the transport box opens a modal pick list built from keyword group 12. A
        /// letter key (key values 65 to 90, A to Z) is passed in as the starting text, and Enter is
        /// flagged separately. When the list closes, the chosen item's text replaces the box
        /// content and Tab moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            #region TRY
            try
            {
                string strVal = txtTransport.Text.ToString();
                AmisysItem ObjWeldanoItem;

                ABM_6.MDI.frmList frmMDI1 = new ABM_6.MDI.frmList();
                frmMDI1.strKeyCode = "Transport";
                frmMDI1.Text = "Transport";
                frmMDI1.intKeyNo = 12;

                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    frmMDI1.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lstMyitems = new List<AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    // Each keyword becomes an item with its key value as the text and its group
                    // number as the value.
                    lstMyitems.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                frmMDI1.Myitems = lstMyitems;
                frmMDI1.X_Axis = gbWork.Location.X + 225;
                frmMDI1.Y_Axis = gbWork.Location.Y - 5;
                frmMDI1.W_Width = 300;
                frmMDI1.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frmMDI1.EnterKeyPressed = true;
                else
                    frmMDI1.EnterKeyPressed = false;

                frmMDI1.ShowDialog();
                ObjWeldanoItem = frmMDI1.SelItem; // loading Selecting value
                txtTransport.Text = ObjWeldanoItem.Text;

                SendKeys.Send("{TAB}");
            }
            #endregion TRY

            #region ERROR_HANDELLING
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion ERROR_HANDELLING
        }
    }
}
