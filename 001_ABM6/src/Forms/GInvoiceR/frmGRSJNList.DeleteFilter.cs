/*
 * Handles delete, refresh, print and filter actions for a grid bound to the DataTable dt, whose
 * last row is used as a totals row. Deleting a return, or editing its transport receipt number,
 * changes dt first by removing or replacing the row with that IM_Id. dt is then rebuilt sorted by
 * date and invoice number, the grid is rebound, and Set_Color_CalculateTotal recolors rows,
 * refills the totals and restores the cursor. The shared fields GvId and intRow are set by the
 * handlers before this work, and GvId is reset to 0 afterwards. Printing collects the rows checked
 * in column 0, passes each invoice to the data layer and then shows or prints a report, and every
 * print button clears all checkboxes afterwards. Most methods catch exceptions, write them to
 * Program.oGlobal.objLog and also show them in a message box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ABM6_Invoice.Defination;
using ABM_6.Reports.Master;
using ClassLibrary1;
using ABM6_Item;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRSJNList : Form
    {
        /// <summary>
        /// Colors each data row by its OnAccAmt, writes column sums into the grid's last row and
        /// then moves the cursor back. It relies on grid row i matching dt row i, as it does when
        /// the grid is bound to dt without resorting.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {

            try
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (Convert.ToDouble(dt.Rows[i]["OnAccAmt"].ToString()) > 0)
                    {
                        this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    else
                    {
                        this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }


                // Compute returns DBNull when dt has no rows or the column holds only nulls, and
                // DBNull prints as an empty string, so in that case the totals cell is left
                // untouched. The same test is repeated for each summed column below.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    // Each sum is written by column name into row Rows.Count - 1, the row every
                    // other method here treats as the totals row.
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

                dataGridView1.Focus();

                // The totals row takes its colors from the program-wide settings rather than from
                // the OnAccAmt rule.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // intRow is -1 when there is no position to restore. With GvId set, the row is
                // found again by IM_Id, because re-sorting dt may have moved it. With GvId 0 the
                // old index is reused, so after deleting row 3 the cursor lands on the row that
                // moved up into position 3, and intRow is then cleared.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        // Select returns an empty array if the id is no longer in dt. row[0] then
                        // throws, and the catch below logs it, so the totals are kept
                        // but the cursor does not move.
                        DataRow[] row = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(row[0]);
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
                // Errors here are only logged and not shown, so a failed recolor or total leaves
                // the user with no message.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Re-reads the one return whose IM_Id is GvId, replaces its row in dt, re-sorts and
        /// rebinds. GvId must still be set when this runs. There is no catch here, so errors go to
        /// the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtInv = new DataTable();
            ObjInvoiceFilter.EditId = GvId;
            // The filter carries GvId as EditId for this read, and dtInv is filled through the ref
            // parameter.
            Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dtInv, ObjInvoiceFilter);
            // When the read returns nothing, dt keeps its old row and is only re-sorted and
            // rebound.
            if (dtInv.Rows.Count > 0)
            {
                DataRow[] row = dt.Select("IM_Id='" + GvId + "'");
                int intR = dt.Rows.IndexOf(row[0]);
                dt.Rows.RemoveAt(intR);
                // ImportRow appends the fresh row at the end of dt, so it is the sort below that
                // puts it back in date and invoice-number order.
                dt.ImportRow(dtInv.Rows[0]);
            }
            DataView dataView = new DataView(dt);
            dataView.Sort = " IM_date Asc, IM_InvoiceNo Asc";

            // ToTable builds a new DataTable in the view's order and dt now points to it, which is
            // why the grid is rebound to dt on the next lines.
            dt = dataView.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Deletes the return GvId in the data layer, then removes it from dt, re-sorts, rebinds
        /// and refreshes the totals. The caller must set GvId and intRow first.
        /// </summary>
        public void DELETE_Function()
        {

            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // If the data layer throws, nothing is removed from dt and the error is shown by
                // the catch.
                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);

                LogMessage = "Record Deleted Successfully.";
                // The success message appears as soon as the data layer returns and before dt is
                // updated, so an error in the steps below is shown after it.
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Program.oGlobal.objLog.WriteLog(LogMessage);

                //To Remove the Deleted record on Correspond Gridview row 
                DataRow[] row = dt.Select("IM_Id='" + GvId + "'");
                int intR = dt.Rows.IndexOf(row[0]);
                dt.Rows.RemoveAt(intR);

                //-----Start: to sort the list--------
                DataView dataView = new DataView(dt);
                dataView.Sort = " IM_date Asc, IM_InvoiceNo Asc";

                dt = dataView.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                //--------End---------
                GvId = 0;

                // GvId was cleared just before, so Set_Color_CalculateTotal takes its intRow
                // branch and puts the cursor on the row now at the deleted row's index.
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks the return to delete either from the checkboxes or from the current row, depending
        /// on Program.oGlobal.CurrentRowFlag. It then runs the lock and GST checks, asks for
        /// confirmation and calls DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int Count = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // In checkbox mode the selected count and id come back through the ref
                    // arguments, and exactly one checked row is required.
                    Get_Selected_Invoices(ref Count, ref GvId);

                    // Zero or several checked rows are rejected. Every checkbox, including the
                    // totals row's, is cleared and focus returns to the first column of the
                    // current row.
                    if (Count > 1 || Count == 0)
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
                        return;
                    // The last grid row is the totals row and cannot be deleted, so the handler
                    // returns without a message.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }


                // Rows whose second cell is painted light yellow cannot be deleted. Color.ToString
                // of a named color gives its name in brackets, so only a cell styled with the
                // named Color.LightYellow matches, not one built from the same ARGB value.
                if (dataGridView1[1,intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
               //-------------------------GST Changes--------------------
                bool IsGST;
                // The data layer decides whether this return is a GST invoice, and such records
                // are sent to the invoice list screen instead.
                IsGST = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (IsGST)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                //-------------------------End GST Changes--------------------
                string strInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // Yes runs the delete, and No is only logged.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }

                // GvId is reset whatever the answer, so a later refresh or delete does not act on
                // this id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the checked rows and sends each invoice to the data layer's print routine with
        /// the chosen copy type and address option. It then shows or prints the report named for
        /// PrintFlag, passing the machine id as the report's first parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string fileName = "";
                string strRptName = "";
                List<long> optList = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                // intRow is taken from the current row, and a null CurrentRow throws here and ends
                // in the catch.
                intRow = Row.Index;

                for (int i = 0; i < RowCount; i++)
                {
                    // Column 0 is the checkbox. Convert.ToBoolean turns the 1 or 0 written by the
                    // select-all and clearing loops into true or false, and a null cell into
                    // false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // A single checked row whose column 5 is empty or reads reference cancels
                        // the whole print, even if the other checked rows are valid.
                        if (dataGridView1[5,i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")

                        {
                            optList.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                if (optList.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int sNo = optList.Count;
                int intsql;
                // Delete_rpt_invoice(0) is called once, before any invoice is sent to Print or
                // Print_InvoiceList, and its result is only stored.
                intsql = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                char WithAddress = 'T';
                // The INI key InvTypeOption in section DBSalesRGInvoiceList, with an empty
                // default, decides whether the invoice-type dialog is shown for invoice prints.
                fileName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                // For Invoice prints with the option not set to T, Originaldup keeps the value it
                // last held and strRptName stays empty. Every other flag prints as Original.
                if (PrintFlag == "Invoice")
                {
                    if (fileName.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceType objfrmInvoiceType = new ABM_6.Forms.Invoice.frmInvoiceType();
                        // The dialog reports its choice through Program.oGlobal.InvoiceType and
                        // ReportName, and both being empty is taken as a cancel.
                        objfrmInvoiceType.ShowDialog();
                            Originaldup = Program.oGlobal.InvoiceType;
                            strRptName = Program.oGlobal.ReportName;
                        if (Originaldup == "" && strRptName == "")
                        {
                            return;
                        }
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int i = 0; i < sNo; i++)
                {
                    long InvoiceMasterId1 = Convert.ToInt64(optList[i].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(InvoiceMasterId1);
                    // The address option is read for each invoice, so all invoices in one run get
                    // the same Y or N. The initial T is always replaced, since at least one id is
                    // in the list by now.
                    if (ChkWithAddress.Checked)
                    {
                        WithAddress = 'Y';
                    }
                    else
                    {
                        WithAddress = 'N';
                    }
                    // InvoiceList goes to its own data-layer routine, while all other flags,
                    // Challan and Packing Slip included, use Print with the flag passed along.
                    if (PrintFlag == "InvoiceList")
                    {
                        intsql = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, WithAddress, PrintFlag);
                    }
                    else
                    {
                        intsql = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, WithAddress, PrintFlag);
                    }
                }
                if (sNo == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (sNo != 0)
                {
                    rptViewerCustomer objreport = new rptViewerCustomer();
                    // Challan and Packing Slip share ChallanNew.rpt, and any other flag, such as
                    // Invoice, uses the report name taken from the type dialog.
                    if (PrintFlag == "Challan")
                    {
                        objreport.ReportName = "ChallanNew.rpt";
                        strRptName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objreport.ReportName = "Transport.rpt";
                        strRptName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        objreport.ReportName = "InvoiceList.rpt";
                        strRptName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objreport.ReportName = "ChallanNew.rpt";
                        strRptName = "ChallanNew.rpt";
                    }
                    else
                    {
                        objreport.ReportName = strRptName.ToString();
                    }

                    objreport.ReportPath = Program.oGlobal.RptPath;
                    // Three report parameters are declared. item[0] carries the machine id, and
                    // the other slots of the ten-element array stay null.
                    objreport.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    // Without preview the report goes straight to the printer. With preview the
                    // viewer form is shown modelessly, so this method returns while the viewer is
                    // still open.
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        objreport.item[0] = Program.oGlobal.MacId.ToString();
                        objreport.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of the IM_Id values of checked, visible rows and returns
        /// the count through intSelRecs. For checked ids 12 and 15 the loop builds 12,15, with a
        /// trailing comma, which is then cut to give 12,15 and a count of 2. With none checked it
        /// returns an empty string, and on error it returns null with the count left at what it had
        /// reached.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string strInvQuery = "";
                long intMasterId = 0;
                intSelRecs = 0;

                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Rows hidden in the grid are skipped even when they are checked.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            intMasterId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvQuery = strInvQuery + intMasterId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    strInvQuery = strInvQuery.Substring(0, strInvQuery.Length - 1);
                }
                else
                {
                    strInvQuery = "";
                }

                return strInvQuery;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds the same list and count as Get_Selected_Invoices. It also sets Result to true
        /// when any selected row has a Flag other than C or an AgentName cell colored YellowGreen.
        /// Result is only ever set to true here, so the caller must pass it in as false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string strInvQuery = "";
                long intMasterId = 0;
                intSelRecs = 0;

                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The == on Color also compares whether the color is a named one, so
                            // only a cell styled with the named Color.YellowGreen counts. A null
                            // Flag cell throws, and the method then returns null.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }

                            intMasterId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvQuery = strInvQuery + intMasterId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    strInvQuery = strInvQuery.Substring(0, strInvQuery.Length - 1);
                }
                else
                {
                    strInvQuery = "";
                }

                return strInvQuery;
            }
            catch (Exception ex)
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints transport slips for the checked rows, then clears every checkbox, including the
        /// totals row's.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                //--- to UnCheck All ---------
                int i = 0;

                int rcount = dataGridView1.Rows.Count;
                // Setting Checked from code raises CheckedChanged, not Click, so
                // chkSelectAll_Click does not run here and the loop below does the clearing.
                chkSelectAll.Checked = false;
                for (i = 0; i < rcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                //----------end---------------
            }
            catch (Exception ex)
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
                // Reloading goes through Fill_InviceGridView, the same path used by Enter on the
                // form and by a pick in the filter list.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills CmbUser with a first entry User carrying id 0, then each user in Program.lstUser
        /// with its id, and shows the first entry.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the filter category clears the previous pick, so an id chosen under one
                // category is not carried into another.
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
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
        /// Places the filter list relative to gbWork and picks its group from the category in
        /// cmbFilter: Customer, Agent or Haste. Any other text leaves GrpNo as it was.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // A pick in the filter list reloads the grid at once.
                Fill_InviceGridView();
            }
            catch (Exception ex)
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
                // While the last-year option is checked, any period change is forced back to
                // MONTHWISE.
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }


        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                // Packing slips go through Read_InvoiceData_ToPrintNew rather than
                // Read_InvoiceData_ToPrint, and the checkbox clearing afterwards is the same.
                Read_InvoiceData_ToPrintNew("Packing Slip");

                //--- to UnCheck All ---------
                int i = 0;

                int rcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (i = 0; i < rcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                //----------end---------------
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                // Works like the packing slip button, using the Challan flag.
                Read_InvoiceData_ToPrintNew("Challan");

                //--- to UnCheck All ---------
                int i = 0;

                int rcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (i = 0; i < rcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                //----------end---------------
            }
            catch (Exception ex)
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {

                int RowCount;
                int i;

                // Checks or clears column 0 on every row except the last, which is the totals row.
                // The values 1 and 0 are read back as true and false by Convert.ToBoolean in the
                // selection methods.
                if (chkSelectAll.Checked)
                {
                    RowCount = dataGridView1.Rows.Count;
                    for (i = 0; i < RowCount - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    RowCount = dataGridView1.Rows.Count;
                    for (i = 0; i < RowCount - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transport receipt number editor for the current return, then refreshes only
        /// that row. On the totals row nothing is done.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {

                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                // A null CurrentRow throws on Index and is caught below.
                intRow = Row.Index;
                 if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // The editor is opened modally with SaveFlag Edit, Flag N and the return's id.
                ABM_6.Forms.Invoice.frmUpdateLRNo objfrmUpdateLRNo = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                objfrmUpdateLRNo.SaveFlag = "Edit";
                objfrmUpdateLRNo.Flag = "N";
                objfrmUpdateLRNo.ItemId = Convert.ToInt64(GvId.ToString());
                objfrmUpdateLRNo.ShowDialog();

                // Update_FillGV runs whatever the editor did and reads GvId, so GvId is reset only
                // after it.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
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
                // Enter in the filter list moves focus to the next control.
                if (e.KeyChar == '\r')
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key opens the transport list dialog, filled from keyword group 12, and writes the
        /// chosen text into txtTransport.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string text = txtTransport.Text.ToString();
                AmisysItem item;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z, so pressing B passes B as the
                // dialog's starting text.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> objpro = new List<ABM6_Item.Keyword>();
                objpro = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> pro = new List<AmisysItem>();
                for (int i = 0; i < objpro.Count; i++)
                {
                    // Each keyword supplies its KeyValue as the item text and its GrpNo as the
                    // item value.
                    pro.Add(new AmisysItem(objpro[i].KeyValue__Z_KeyValue, objpro[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = pro;
                frm.X_Axis = this.gbWork.Location.X + 225;
                frm.Y_Axis = this.gbWork.Location.Y - 5;
                frm.W_Width = 300;
                frm.H_Height = 350;

                // The dialog is told whether Enter opened it.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;


                frm.ShowDialog();
                item = frm.SelItem;
                // The dialog is disposed once its selection has been read. If SelItem is null, the
                // next line throws on Text and ends in the catch.
                frm.Dispose();
                txtTransport.Text = item.Text;
                // TAB moves on once the transport text has been filled in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGRSJNList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter pressed on the form reloads the grid, the same as the filter button.
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints the invoice list report for the checked rows and then clears every
                // checkbox.
                Read_InvoiceData_ToPrint("InvoiceList");

                //--- to UnCheck All ---------
                int i = 0;

                int rcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (i = 0; i < rcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                //----------end---------------
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
