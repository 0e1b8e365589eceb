/*
 * Handles the invoice list screen's grid: filling it from a filter, deleting one invoice, updating
 * an LR number, and sending checked invoices to reports. FillGV and Fill_InviceGridView load rows
 * through Program.ObjInvoiceDL, and FillGV writes column totals into the grid's last row, so the
 * row-picking code skips that row. Column 0 holds the check mark that marks rows for printing and
 * selection. The form fields GvId and intRow carry the chosen invoice id and row index from the
 * click handlers into DELETE_Function and the print routines. Every handler catches its
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Weldano;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice;
using ObbeNix;
using ABM6_Invoice.Defination;
using System.Drawing;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoice1
    {
        #region "Methods"

        /// <summary>
        /// Loads the invoice rows for ObjInvoiceFilter into a new DataTable, binds it, lets
        /// Set_Color_CalculateTotal colour the rows, then overwrites the grid's last row with the
        /// sum of each amount column. For example, IM_BillAmt values 100 and 250 put 350 into the
        /// last row's IM_BillAmt cell.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                // A fresh table on each call, so rows from an earlier filter never mix into the
                // new result.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Datatable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Runs before the sums are written, so the totals assigned below are the values
                // left in the last row.
                Set_Color_CalculateTotal();
                // Over a table with no non-null values in the column, Compute returns DBNull,
                // whose ToString is empty, so this test skips the write and leaves the cell as it
                // is.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null  && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if ( dt.Compute("Sum(IM_NetAmt)", "") != null  && dt.Compute("Sum(IM_NetAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_NetAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_NetAmt)", "");
                }
                if ( dt.Compute("Sum(IM_GrAmt)", "") != null  && dt.Compute("Sum(IM_GrAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if ( dt.Compute("Sum(IM_Chrg1Amt)", "") != null  && dt.Compute("Sum(IM_Chrg1Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg1Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg1Amt)", "");
                }
                if ( dt.Compute("Sum(IM_Chrg2Amt)", "") != null  && dt.Compute("Sum(IM_Chrg2Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg2Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg2Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg3Amt)", "") != null && dt.Compute("Sum(IM_Chrg3Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg3Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg3Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg4Amt)", "") != null && dt.Compute("Sum(IM_Chrg4Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg4Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg4Amt)", "");
                }
                if (dt.Compute("Sum(IM_CommAmt)", "") != null && dt.Compute("Sum(IM_CommAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_CommAmt", dataGridView1.Rows.Count - 1].Value =  dt.Compute("Sum(IM_CommAmt)", "");
                }
                // The last row gets its own back and fore colours so the totals row stands out
                // from the invoice rows.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the invoice whose id is in GvId, so the caller must set GvId first, as
        /// btnDelete_Click does. Afterwards it reloads the grid. If the delete throws, the grid is
        /// not reloaded and the error is only shown and logged.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The second argument is passed as false; its meaning belongs to DeleteInvoice.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // Reloads the grid so the deleted row and the totals row reflect the database.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Picks one invoice, refuses it if its row is coloured LightYellow or if
        /// Validate_InvoiceDelete reports it cannot be deleted, asks for confirmation, then hands
        /// off to DELETE_Function. How the row is picked depends on Program.oGlobal.CurrentRowFlag.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                // With the flag "T" the user marks rows with the column 0 check box, and exactly
                // one must be marked. With any other flag the current grid row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Zero or more than one marked row clears every check box and puts focus back
                    // on the current row's check cell, so the user can choose again.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int iCnt = 0; iCnt < dataGridView1.Rows.Count; iCnt++)
                        {
                            dataGridView1[0, iCnt].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // No current row means nothing to delete; return quietly.
                    if (dataGridView1.CurrentRow == null)
                        return;

                    // The last row holds the totals written by FillGV and has no invoice behind
                    // it, so a current row there returns without doing anything.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else return;
                }

                // intRow is assigned here only in the current-row branch; this test and the
                // invoice number below read it in both branches. Comparing ToString forms matches
                // only a colour set as the named Color.LightYellow.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                bool Result = false;
                // A true result means the invoice is blocked from deletion, the opposite of what
                // the variable name suggests.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                DialogResult dlgResult = MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlgResult)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // Clears the chosen id after either answer, so a later action cannot reuse it. The
                // early returns above leave GvId unchanged.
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
        /// Prints the checked invoices through Read_InvoiceData_ToPrintNew with the "Invoice" flag,
        /// then clears every check mark.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int cnt = dataGridView1.Rows.Count;
                // Setting Checked from code does not raise chkSelectAll's Click handler, so the
                // loop below is what actually clears column 0.
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Collects the IM_Id of every checked row, runs the data layer's print routine for each id
        /// in turn, then opens or prints a Crystal report chosen by PrintFlag. An "IO" value in
        /// column 5 of any checked row stops the whole run before anything is printed.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int Row = dataGridView1.Rows.Count;
                string ReportName = "";
                string RptName = "";
                List<Int64> List_IM_Id = new List<Int64>();

                // The current row is required here: reading Index throws if the grid has no
                // current row, and the catch then reports it.
                DataGridViewRow CurRow = new DataGridViewRow();
                CurRow = dataGridView1.CurrentRow;
                intRow = CurRow.Index;

                for (Int64 intCnt = 0; intCnt < Row; intCnt++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, (int)intCnt].Value))
                    {
                        // This check happens while the rows are still being collected, so a single
                        // "IO" row aborts the run even when other valid rows are also checked.
                        if (dataGridView1[5, (int)intCnt].Value.ToString() != "IO")
                        {
                            List_IM_Id.Add(long.Parse(dataGridView1["IM_Id", (int)intCnt].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    else
                    {
                        // For each unchecked row, GvId is set to the current row's id. It gets the
                        // same value on every pass, and only if at least one row is unchecked.
                        GvId = System.Convert.ToInt64(dataGridView1["IM_Id", CurRow.Index].Value.ToString());
                    }
                }

                Int64 Total_MarkedRows = List_IM_Id.Count;
                // The report staging data is cleared before any invoice is printed, and before the
                // zero-selection check below runs.
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjBasInv = new ABM6_Invoice.Defination.Invoice();
                char WithAddress = 'T';

                // The INI key SalesInvoiceList/InvTypeOption decides whether an "Invoice" print
                // first asks for the invoice type and report. When the key is not "T", Originaldup
                // keeps whatever value it had earlier and RptName stays empty.
                ReportName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                frmInvoiceType ObjInvType;

                if (PrintFlag == "Invoice")
                {
                    if (ReportName.ToString() == "T")
                    {
                        ObjInvType = new frmInvoiceType();
                        ObjInvType.ShowDialog();
                        // The dialog returns its choices through Program.oGlobal.InvoiceType and
                        // Program.oGlobal.ReportName, not through the form object.
                        this.Originaldup = Program.oGlobal.InvoiceType;
                        RptName = Program.oGlobal.ReportName;

                        // If both values are empty the user made no choice, so nothing is printed.
                        if (this.Originaldup == "" && RptName == "")
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints as "Original".
                    this.Originaldup = "Original";
                }

                // Runs once for each checked id, in grid order. With no ids the loop body never
                // runs.
                for (Int64 intCnt = 0; intCnt < Total_MarkedRows; intCnt++)
                {
                    Int64 InvoiceId = System.Convert.ToInt64(List_IM_Id[(int)intCnt].ToString());

                    ObjBasInv = Program.ObjInvoiceDL.Read_InvoiceNew(InvoiceId);

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // For challans and packing slips printed without rates, Remarks3 on the
                        // loaded invoice is set to "False" before it goes to Print.
                        if (!chkwithRate.Checked)
                        {
                            ObjBasInv.Remarks3__IM_Remarks3 = "False";
                        }
                    }

                    // WithAddress is recomputed on each pass from the check box; its initial 'T'
                    // is always replaced before use.
                    if (chkWithAddress.Checked) { WithAddress = 'Y'; }
                    else { WithAddress = 'N'; }

                    if (PrintFlag == "InvoiceList")
                    {
                        result = Program.ObjInvoiceDL.Print_InvoiceList(ObjBasInv, this.Originaldup, WithAddress, PrintFlag);
                    }
                    else
                    {
                        result = Program.ObjInvoiceDL.Print(ObjBasInv, this.Originaldup, WithAddress, PrintFlag);
                    }


                }

                // With no checked rows the loop above did nothing; only the warning is shown, and
                // the report is not opened.
                if (Total_MarkedRows == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Total_MarkedRows != 0)
                {
                    string[] Para = new string[10];
                    ABM_6.Reports.Master.rptViewerCustomer rptPrint = new Reports.Master.rptViewerCustomer();
                    // Maps PrintFlag to a fixed report file. "Packing Slip" reuses the challan
                    // report. "Invoice" falls through to the name chosen in frmInvoiceType.
                    if (PrintFlag == "Challan")
                    {
                        rptPrint.ReportName = "ChallanNew.rpt";
                        RptName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptPrint.ReportName = "Transport.rpt";
                        RptName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        rptPrint.ReportName = "InvoiceList.rpt";
                        RptName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptPrint.ReportName = "ChallanNew.rpt";
                        RptName = "ChallanNew.rpt";
                    }
                    else
                    {
                        rptPrint.ReportName = RptName.ToString();
                    }

                    rptPrint.ReportPath = Program.oGlobal.RptPath.ToString();
                    rptPrint.ParameterFieldCount = 3;

                    // Only the first parameter, the machine id, is filled in, although the field
                    // count is set to 3.
                    Para[0] = Program.oGlobal.MacId.ToString();

                    // When the preview box is unchecked, the report goes straight to the printer
                    // through the static helper; otherwise the viewer form is shown.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, Para);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rptPrint.item[0] = Program.oGlobal.MacId.ToString();
                        rptPrint.Show();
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
        /// Returns the IM_Id values of checked, visible rows as a comma-separated string and puts
        /// their count in intSelRecs. For example, checked ids 12 and 15 give "12,15" with a count
        /// of 2.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;
                string strInvids = "";
                // The count is reset at the start, so the caller's earlier value is discarded.
                intSelRecs = 0;

                for (int i = 0; i < cnt; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 lgPoId = 0;
                        // Checked rows that are hidden, for example by a grid filter, are neither
                        // counted nor included.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lgPoId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvids += lgPoId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                // Drops the trailing comma. With no selection the result is an empty string and
                // the count is 0.
                if (intSelRecs > 0) { strInvids = strInvids.Substring(0, strInvids.Length - 1); }
                else { strInvids = ""; }

                return strInvids;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure it returns null, and intSelRecs keeps whatever count was reached
                // before the exception.
                return null;
            }
        }

        /// <summary>
        /// Same joining as Get_Selected_Invoices, but hidden rows are included. It also flags
        /// whether any checked invoice still has a pending amount or an AgentName cell coloured
        /// Green or YellowGreen.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;
                string strInvids = "";
                intSelRecs = 0;

                for (int i = 0; i < cnt; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 lgPoId = 0;
                        // Result is only ever set to true here, never back to false, so the caller
                        // must pass false in to get a meaningful answer.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0 || ( dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.Green ||  dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.YellowGreen))
                        {
                            Result = true;
                        }

                        lgPoId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strInvids += lgPoId.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                if (intSelRecs > 0) { strInvids = strInvids.Substring(0, strInvids.Length - 1); }
                else { strInvids = ""; }

                return strInvids;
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
        /// Prints transport slips for the checked rows using Transport.rpt with the "Original" copy
        /// type, then clears every check mark.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Reloads the grid with the current filter controls.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "Function"
        /// <summary>
        /// Rebuilds the user combo: a "User" entry with id 0 comes first, followed by every user in
        /// Program.lstUser with its id.
        /// </summary>
        public  void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", (Int64)0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }

                // Shows the id 0 placeholder entry as the starting choice.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Changing the filter type resets the lookup's selected id to 0 and its text to empty.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sets the lookup popup's position from gbContainer's location, offset by 430 and 96,
        /// along with its size, INI section name, company object and customer group number.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbContainer.Location.X + 430;
                alstFilter.Y_Axis = gbContainer.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an entry in the lookup reloads the grid at once.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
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

        /// <summary>
        /// Prints packing slips for the checked rows through Read_InvoiceData_ToPrintNew, then
        /// clears every check mark.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints challans for the checked rows through Read_InvoiceData_ToPrintNew, then clears
        /// every check mark.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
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

        /// <summary>
        /// Checks or unchecks column 0 on every row except the last one, which holds the totals.
        /// With 6 grid rows, rows 0 to 4 are changed.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int iCnt;
                if (chkSelectAll.Checked == true)
                {
                    iCnt = dataGridView1.Rows.Count;
                    for (int i = 0; i < iCnt - 1; i++)
                    {
                        // The value 1 reads as true through Convert.ToBoolean in the selection
                        // routines, and 0 reads as false.
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    iCnt = dataGridView1.Rows.Count;
                    for (int i = 0; i < iCnt - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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
        /// Picks one invoice the same way btnDelete_Click does, opens frmUpdateLRNo in edit mode
        /// for it, then reloads the grid and clears all check marks. Unlike delete, GvId is not
        /// reset afterwards.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int iCnt = 0; iCnt < dataGridView1.Rows.Count; iCnt++)
                        {
                            dataGridView1[0, iCnt].Value = 0;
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
                    // The last row holds the totals, so a current row there does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else return;
                }

                frmUpdateLRNo F1 = new frmUpdateLRNo();
                F1.SaveFlag = "Edit";
                F1.Flag = "N";
                F1.ItemId = System.Convert.ToInt64(GvId.ToString());
                // The form is modal, so the grid reload below runs only after the user closes it,
                // and any saved LR number then appears.
                F1.ShowDialog();
                Fill_InviceGridView();
                chkSelectAll.Checked = false;

                for (int iCnt = 0; iCnt < dataGridView1.Rows.Count; iCnt++)
                {
                    dataGridView1[0, iCnt].Value = 0;
                }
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
                // Enter moves focus to the next control instead of being handled by the lookup.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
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
        /// On each key press in the transport box, opens a modal picker filled with keyword list 12
        /// and writes the chosen entry's text into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // strKeyCode is read from the box but not used afterwards.
                string strKeyCode = txtTransport.Text.ToString();
                AmisysItem selItem;
                ABM_6.MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z. The key's name, such as "T" for
                // Keys.T, seeds the picker's search text; other keys open it with no seed.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> KList = new List<ABM6_Item.Keyword>();
                KList = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < KList.Count; i++)
                {
                    // Each keyword becomes an entry pairing its text with its group number.
                    items.Add(new AmisysItem(KList[i].KeyValue__Z_KeyValue, (long)KList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                frm.X_Axis = gbContainer.Location.X + 225;
                frm.Y_Axis = gbContainer.Location.Y - 5;
                frm.W_Width = 300;
                frm.H_Height = 350;
                // Tells the picker whether it was opened by Enter or by some other key.
                if (e.KeyCode == Keys.Enter) frm.EnterKeyPressed = true; else frm.EnterKeyPressed = false;
                frm.ShowDialog();
                selItem = frm.SelItem;
                // Reads Text from the picker's SelItem; if SelItem is null this throws, and the
                // catch reports it.
                txtTransport.Text = selItem.Text;

                // After a pick, focus moves on to the next control.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter pressed anywhere the form receives the key reloads the grid with the current
        /// filter.
        /// </summary>
        private void frmListInvoice1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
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

        /// <summary>
        /// Runs the "InvoiceList" path: each checked invoice goes through Print_InvoiceList rather
        /// than Print, and then InvoiceList.rpt is shown or printed.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints InvoiceListNew.rpt for the checked, visible rows. It stages all their ids at once
        /// through Insert_Data_In_RptInvoice instead of printing invoice by invoice.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int Row = dataGridView1.Rows.Count;
                string RptName = "";
                List<Int64> List_IM_Id = new List<Int64>();
                DataGridViewRow CurRow = new DataGridViewRow();
                CurRow = dataGridView1.CurrentRow;
                intRow = CurRow.Index;


                string strInvoices = "";

                int TotSelRecs = 0;
                // Selection is checked before the staging data is cleared, so an empty selection
                // leaves earlier staged rows in place.
                strInvoices = Get_Selected_Invoices(ref TotSelRecs);
                if (TotSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Passes the comma-separated id string built by Get_Selected_Invoices, for example
                // "12,15".
                result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvoices);

                string[] Para = new string[10];
                ABM_6.Reports.Master.rptViewerCustomer rptPrint = new Reports.Master.rptViewerCustomer();

                rptPrint.ReportName = "InvoiceListNew.rpt";
                RptName = "InvoiceListNew.rpt";

                rptPrint.ReportPath = Program.oGlobal.RptPath.ToString();
                rptPrint.ParameterFieldCount = 3;

                // As in Read_InvoiceData_ToPrint, only the machine id parameter is filled in.
                Para[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, Para);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptPrint.item[0] = Program.oGlobal.MacId.ToString();
                    rptPrint.Show();
                }

                // Clears select-all and every row's check mark once the report is sent or shown.
                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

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
