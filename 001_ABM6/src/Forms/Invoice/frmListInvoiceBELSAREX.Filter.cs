/*
 * Filters, selects and prints the invoices shown in dataGridView1. Rows are ticked in column 0 and
 * identified by the invoice id in column 2, and the selection helpers turn the visible ticked rows
 * into either a list of ids or a comma-separated id string. The print handlers call
 * Delete_rpt_invoice(0) on Program.ObjInvoiceDL and then pass report data either one invoice at a
 * time (Print or Print_InvoiceList) or in a single call with the id string
 * (Insert_Data_In_RptInvoice). They then send a named .rpt file straight to the printer or open
 * rptViewerCustomer, depending on chkPrintPreview. Filter controls reload the grid through
 * Fill_InviceGridView, and most print buttons finish by clearing every tick and chkSelectAll.
 * State moves between handlers through form fields such as intRow, GvId, Originaldup and
 * LogMessage.
 */
using ABM6_Invoice.Defination;
using ABM6_Utilites;
using Weldano;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceBELSAREX : System.Windows.Forms.Form
    {

        /// <summary>
        /// Prints each ticked, visible invoice separately for the given PrintFlag ("Invoice",
        /// "Transport", "InvoiceList", "Challan" or "Packing Slip"). It gathers the ids, picks the
        /// copy type and report file, hands every invoice to the data layer, and then prints or
        /// previews one report.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intRowPos;
                int intRows = dataGridView1.Rows.Count;
                string strPrintSql = "";
                string Rptname = "";
                System.Collections.Generic.List<Int64> lstInvoiceIds = new System.Collections.Generic.List<Int64>();
                DataGridViewRow objgvRow = new DataGridViewRow();
                objgvRow = dataGridView1.CurrentRow;
                // Stores the current row index in the form field intRow. If the grid has no
                // current row, objgvRow is null, so this line throws and the catch block below
                // reports the error.
                intRow = objgvRow.Index;
                // Column 0 holds the tick box and column 2 holds the invoice id. Like
                // Get_Selected_Invoices, this loop skips ticked rows that are hidden.
                for (intRowPos = 0; intRowPos < intRows; intRowPos++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, intRowPos].Value) == true && dataGridView1.Rows[intRowPos].Visible == true)
                    {
                        lstInvoiceIds.Add(Int64.Parse(dataGridView1[2, intRowPos].Value.ToString()));
                    }
                }

                // cntIntegerId is fixed here and also bounds the print loop below, so the loop
                // handles exactly the ids collected above.
                int cntIntegerId = lstInvoiceIds.Count;
                if (lstInvoiceIds.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Runs once, only after the empty-selection check has passed, and before any
                // invoice is passed to Print or Print_InvoiceList.
                int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Invoice = new ABM6_Invoice.Defination.Invoice();
                // 'T' is the default transport-address mode. The radio buttons in the loop replace
                // it with 'Y' or 'N' only when one of them is checked.
                Char TranType = 'T';

                // The company INI value [SalesInvoiceList] InvTypeOption decides where the copy
                // type and report name come from. "T" means a dialog; any other value, including a
                // missing key read as "", means cmbInvoiceType.
                strPrintSql = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // In dialog mode, frmInvoiceType reports its choice through
                    // Program.oGlobal.InvoiceType and Program.oGlobal.ReportName. Both values are
                    // read after ShowDialog returns.
                    if (strPrintSql.ToString() == "T")
                    {
                        frmInvoiceType objInv = new frmInvoiceType();
                        objInv.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        Rptname = Program.oGlobal.ReportName;
                        // Printing stops only when both values are empty; if either one holds a
                        // value, it goes on.
                        if ((Originaldup == "") && Rptname == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // In combo mode, the item's Text becomes the copy type, and Text2 plus
                        // ".rpt" becomes the report file. For example, Text2 "TaxInv" gives
                        // "TaxInv.rpt". The cast throws if nothing is selected.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        Rptname = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                    Originaldup = "Original";
                // Each selected invoice is loaded again by id, so any edits made after the grid
                // was filled are printed.
                for (intRowPos = 0; intRowPos < cntIntegerId; intRowPos++)
                {
                    Int64 lngId = System.Convert.ToInt64(lstInvoiceIds[intRowPos].ToString());
                    Invoice = Program.ObjInvoiceDL.Read_InvoiceNew(lngId);
                    // For challans and packing slips printed without rates, Remarks3 is
                    // overwritten on the loaded invoice object with the string "False". This is
                    // how the no-rate choice reaches the data layer along with the invoice.
                    if (PrintFlag=="Challan" || PrintFlag=="Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                            Invoice.Remarks3__IM_Remarks3 = "False";
                    }
                    // TranType is set inside the loop, but the same radio state applies to every
                    // invoice in this run.
                    if (OptWithAddress.Checked == true)
                    {
                        TranType = 'Y';
                    }
                    else if (optWithoutAdd.Checked == true)
                    {
                        TranType = 'N';
                    }
                    // "InvoiceList" goes through Print_InvoiceList, and every other flag goes
                    // through Print. Both receive the same copy type, TranType and flag.
                    if (PrintFlag == "InvoiceList")
                    {
                        intRes = Program.ObjInvoiceDL.Print_InvoiceList(Invoice, Originaldup, TranType, PrintFlag);
                    }
                    else
                    intRes = Program.ObjInvoiceDL.Print(Invoice, Originaldup, TranType, PrintFlag);
                }
                if(cntIntegerId == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (cntIntegerId != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                    // Fixed report files override the chosen name for Challan, Transport,
                    // InvoiceList and Packing Slip; Challan and Packing Slip share ChallanNew.rpt.
                    // Rptname is set along with ReportName because direct printing uses Rptname.
                    if (PrintFlag == "Challan")
                    {
                        rptViewer.ReportName = "ChallanNew.rpt";
                        Rptname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptViewer.ReportName = "Transport.rpt";
                        Rptname = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        rptViewer.ReportName = "InvoiceList.rpt";
                        Rptname = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptViewer.ReportName = "ChallanNew.rpt";
                        Rptname = "ChallanNew.rpt";
                    }
                    else
                    {
                        // For "Invoice", the report comes from the dialog or the combo choice made
                        // above.
                        rptViewer.ReportName = Rptname.ToString();
                    }
                    rptViewer.ReportPath = Program.oGlobal.RptPath;
                    // The array has ten slots, but only slot 0 is filled, with
                    // Program.oGlobal.MacId. The report is told to expect 3 parameter fields.
                    rptViewer.ParameterFieldCount = 3;
                    string[] PrintParameter = new string[10];
                    PrintParameter[0] = Program.oGlobal.MacId.ToString(); ;
                    // When preview is off, the report is sent straight to the printer through the
                    // static MyDirect_PrintToPrinter and the viewer form is never shown. When
                    // preview is on, the MacId goes into the viewer's item[0] before Show.
                    if (!(chkPrintPreview.Checked))
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Rptname, Program.oGlobal.RptPath, 3, PrintParameter);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        rptViewer.Show();
                    }
                }
            }
            catch (System.Exception excep)
            {
                // Gives, for example, "Err ~ frmListInvoiceBELSAREX ~  Read_InvoiceData_ToPrint()
                // :   <message> Source : <source>". The same text is shown to the user and written
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the ids of ticked, visible rows as a comma-separated string and writes how many
        /// there are to intSelRecs. The string feeds Insert_Data_In_RptInvoice in the list and
        /// register reports.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int cntIntRow = dataGridView1.Rows.Count;
                string InvoiceSelIds = "";
                // The count is reset before the loop, so the caller's starting value has no effect
                // on the result.
                intSelRecs = 0;
                for (int intRow = 0; intRow < cntIntRow; intRow++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, intRow].Value) == true)
                    {
                        long Id = 0;
                        // Hidden rows are skipped even when ticked, so ticks on rows that a filter
                        // has hidden are not printed.
                        if (dataGridView1.Rows[intRow].Visible == true)
                        {
                            Id = long.Parse(dataGridView1[2, intRow].Value.ToString());
                            InvoiceSelIds = InvoiceSelIds + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                // Removes the trailing comma. For example, ids 5 and 9 build "5,9," and return
                // "5,9". With no selection the result is "".
                if (intSelRecs > 0)
                    InvoiceSelIds = InvoiceSelIds.Substring(0, InvoiceSelIds.Length - 1);
                else
                    InvoiceSelIds = "";
                return InvoiceSelIds;
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an exception, null is returned, and intSelRecs keeps whatever count was
                // reached before the failure.
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices and also reports through Result whether any selected
        /// row is not fully settled.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int cntIntRow = dataGridView1.Rows.Count;
                string InvoiceSelIds = "";
                intSelRecs = 0;
                for (int intRow = 0; intRow < cntIntRow; intRow++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, intRow].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[intRow].Visible == true)
                        {
                            // Result becomes true when column 29 holds anything other than "C", or
                            // when cell 11 is painted green. It is only ever set to true here, so
                            // the caller must pass it in as false.
                            if (dataGridView1[29, intRow].Value.ToString() != "C" || dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                                Result = true;

                            Id = long.Parse(dataGridView1[2, intRow].Value.ToString());
                            InvoiceSelIds = InvoiceSelIds + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                    InvoiceSelIds = InvoiceSelIds.Substring(0, InvoiceSelIds.Length - 1);
                else
                    InvoiceSelIds = "";
                return InvoiceSelIds;
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        private void dataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the transport report for the ticked invoices, then clears all ticks and the
        /// select-all box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                // Read_InvoiceData_ToPrint catches its own exceptions, so clearing runs even after
                // it fails or returns early.
                int cntIntRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intRow = 0; intRow < cntIntRow; intRow++)
                {
                    dataGridView1[0, intRow].Value = 0;
                }
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
              }
            catch (Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the user combo from Program.lstUser and leaves the placeholder showing.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // The placeholder "User" has id 0, so a selected id of 0 can be told apart from
                // any real user taken from lstUser.
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int intRow = 0; intRow < Program.lstUser.Count; intRow++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[intRow].User__UM_User.ToString(), Program.lstUser[intRow].ID__UM_Id));
                    }
                }
                // Selects the placeholder by setting Text to the first item's string form.
                CmbUser.Text = CmbUser.Items[0].ToString();

            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the list picker's chosen id and text when the filter type changes. This keeps an
        /// account chosen under the previous type, such as a customer, from being used under the
        /// new one.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Sets the position, size, data source and section of the account picker each time it
        /// opens. The account group depends on the filter type.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 435;
                alstFilter.Y_Axis = gbWork.Location.Y + 93;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                // Only "Customer" and "Haste" set GrpNo; any other filter text leaves the previous
                // group in place.
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an account reloads the grid at once with the new filter.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While chkshowLastyer is ticked, any period change is forced back to "MONTHWISE".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            if (chkshowLastyer.Checked == true)
            {
                amPeriod.Period = "MONTHWISE";
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Packing slips go through Read_InvoiceData_ToPrintNew with the "Packing Slip" flag, and
        /// all ticks are cleared afterwards. This handler has no try block, so an exception here is
        /// not caught in this method.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            Read_InvoiceData_ToPrintNew("Packing Slip");
            int cntIntRow = dataGridView1.Rows.Count;
            chkSelectAll.Checked = false;
            for (int intRow = 0; intRow < cntIntRow; intRow++)
            {
                dataGridView1[0, intRow].Value = 0;
            }
        }
        
        
        /// <summary>
        /// Challans go through Read_InvoiceData_ToPrintNew with the "Challan" flag. Ticks are
        /// cleared in the same way as for the other print buttons.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int cntIntRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intRow = 0; intRow < cntIntRow; intRow++)
                {
                  dataGridView1[0, intRow].Value = 0;
                }

            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or unticks all rows except the last one, following the select-all box. The loop
        /// stops at Count - 1, which matches btnUpdateLRNo_Click treating the last row as having
        /// nothing to edit.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int cntIntRow = dataGridView1.Rows.Count;
                    for (int intRow = 0; intRow < cntIntRow - 1; intRow++)
                    {
                        dataGridView1[0, intRow].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int cntIntRow = dataGridView1.Rows.Count;
                    for (int intRow = 0; intRow < cntIntRow - 1; intRow++)
                    {
                        dataGridView1[0, intRow].Value = 0;
                    }
                }
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the LR number editor for one invoice, then refreshes that grid row and clears the
        /// ticks.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                int selrecs = 0;
                int intRowPos;
                // The global CurrentRowFlag chooses the source of the invoice. "T" means exactly
                // one ticked row; any other value means the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selrecs, ref GvId);
                    // Zero or several ticks are both refused. The ticks are cleared and focus goes
                    // back to the tick column of the current row, so the user can pick again.
                    if (selrecs > 1 || selrecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (intRowPos = 0; intRowPos < dataGridView1.Rows.Count; intRowPos++)
                        {
                            dataGridView1[0, intRowPos].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // In current-row mode, nothing happens when there is no current row or when it
                    // is the last row.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // The editor opens in "Edit" mode with the chosen id. ShowDialog blocks, so the
                // row refresh below runs only after the editor is closed.
                ABM_6.Forms.Invoice.frmUpdateLRNo ObjForm = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                ObjForm.SaveFlag = "Edit";
                ObjForm.Flag = "N"; 
                ObjForm.ItemId = System.Convert.ToInt64(GvId.ToString());
                ObjForm.ShowDialog();
                // Refreshes only the edited row, using the id and row index that were set above.
                // In the CurrentRowFlag "T" branch, Get_Selected_Invoices set intRow to the
                // ticked row.
                Update_Fill_GridView(GvId, intRow);
                chkSelectAll.Checked = false;
                for (intRowPos = 0; intRowPos < dataGridView1.Rows.Count; intRowPos++)
                {
                    dataGridView1[0, intRowPos].Value = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the account picker is turned into Tab, which moves focus to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == ((char)13))
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key press in the transport box opens a picker filled from keyword group 12. The
        /// chosen text is put in the box, and focus moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str = txtTransport.Text.ToString();
                AmisysItem objitem;

                ABM_6.MDI.frmList ob = new ABM_6.MDI.frmList();
                ob.strKeyCode = "Transport";
                ob.Text = "Transport";
                ob.intKeyNo = 12;
                // Letter keys A to Z (KeyValue 65 to 90) seed the picker's search with the key
                // name; for example, pressing T passes "T". Other keys open it with no search
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90) ob.InputText = e.KeyCode.ToString();
                List<ABM6_Item.Keyword> lstprintsetting = new List<ABM6_Item.Keyword>();
                lstprintsetting = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < lstprintsetting.Count; i++)
                {
                    // Each keyword becomes a picker item, with KeyValue as its text and GrpNo as
                    // its id.
                    myitems.Add(new AmisysItem(lstprintsetting[i].KeyValue__Z_KeyValue, (long)lstprintsetting[i].GrpNo__Z_GrpNo));
                }
                ob.Myitems = myitems;
                ob.X_Axis = gbWork.Location.X + 225;
                ob.Y_Axis = gbWork.Location.Y - 5;
                ob.W_Width = 300;
                ob.H_Height = 350;
                // The picker is told whether Enter opened it, so it can handle that case
                // differently from a typed letter.
                if (e.KeyCode == Keys.Return) ob.EnterKeyPressed = true; else ob.EnterKeyPressed = false;

                ob.ShowDialog();

                // SelItem is read before Dispose, because the form's state should not be used
                // after it is disposed.
                objitem = ob.SelItem;
                ob.Dispose();

                txtTransport.Text = objitem.Text;
                
                // Moving focus with Tab means the next key press goes to the next control and does
                // not open the picker again.
                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter anywhere that reaches the form's KeyPress reloads the grid with the current
        /// filters.
        /// </summary>
        private void frmListInvoiceBELSAREX_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == ((char)13))
                {
                    Fill_InviceGridView();
                }
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the invoice list report by handing each ticked invoice to Print_InvoiceList, then
        /// clears the ticks.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int cntIntRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intRow = 0; intRow < cntIntRow; intRow++)
                {
                    dataGridView1[0, intRow].Value = 0;
                }
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListNew.rpt for the ticked invoices. Unlike Read_InvoiceData_ToPrint, it
        /// passes all the ids to the data layer at once as a comma-separated string.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string Rptname = "";
                System.Collections.Generic.List<long> lstInvoiceIds = new System.Collections.Generic.List<long>();

                DataGridViewRow objgvRow = new DataGridViewRow();
                objgvRow = dataGridView1.CurrentRow;
                intRow = objgvRow.Index;

                string InvoiceIds = "";
                int intSelRecs = 0;
                // The count, not the returned string, decides whether anything was selected.
                InvoiceIds = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Delete_rpt_invoice(0) is called before Insert_Data_In_RptInvoice, and this order
                // is kept in each bulk report on this form.
                intRes = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvoiceIds);


                ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                rptViewer.ReportName = "InvoiceListNew.rpt";
                Rptname = "InvoiceListNew.rpt";
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                rptViewer.ParameterFieldCount = 3;
                string[] PrintParameter = new string[10];
                PrintParameter[0] = Program.oGlobal.MacId.ToString(); ;
                if (!(chkPrintPreview.Checked))
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Rptname, Program.oGlobal.RptPath, 3, PrintParameter);
                }
                else if (chkPrintPreview.Checked)
                {
                    rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewer.Show();
                }
                int cntIntRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intRow1 = 0; intRow1 < cntIntRow; intRow1++)
                {
                    dataGridView1[0, intRow1].Value = 0;
                }
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same flow as Print_InvoiceList, except that cmbPrintList chooses the report file.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string Rptname = "";
                System.Collections.Generic.List<long> lstInvoiceIds = new System.Collections.Generic.List<long>();

                DataGridViewRow objgvRow = new DataGridViewRow();
                objgvRow = dataGridView1.CurrentRow;
                intRow = objgvRow.Index;

                string InvoiceIds = "";
                int intSelRecs = 0;
                InvoiceIds = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intRes = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvoiceIds);


                ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                // "Cust Due List" selects InvoiceList.rpt; any other text, including an empty one,
                // selects CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                rptViewer.ReportName = "InvoiceList.rpt";
                Rptname = "InvoiceList.rpt";
                }
                else
                {
                    rptViewer.ReportName = "CustWiseInvoiceList.rpt";
                    Rptname = "CustWiseInvoiceList.rpt";
                }
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                rptViewer.ParameterFieldCount = 3;
                string[] PrintParameter = new string[10];
                PrintParameter[0] = Program.oGlobal.MacId.ToString(); ;
                if (!(chkPrintPreview.Checked))
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Rptname, Program.oGlobal.RptPath, 3, PrintParameter);
                }
                else if (chkPrintPreview.Checked)
                {
                    rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewer.Show();
                }
                int cntIntRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intRow1 = 0; intRow1 < cntIntRow; intRow1++)
                {
                    dataGridView1[0, intRow1].Value = 0;
                }
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints SalesRegister.rpt for the ticked invoices, using the same bulk-insert flow as the
        /// list reports.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strPrintSql = "";
                string Rptname = "";
                System.Collections.Generic.List<long> lstInvoiceIds = new System.Collections.Generic.List<long>();

                DataGridViewRow objgvRow = new DataGridViewRow();
                objgvRow = dataGridView1.CurrentRow;
                intRow = objgvRow.Index;

                string InvoiceIds = "";
                int intSelRecs = 0;
                InvoiceIds = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Invoice = new ABM6_Invoice.Defination.Invoice();

                strPrintSql = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                // Sets the shared Originaldup field to "Original", and the value stays set after
                // this handler ends.
                Originaldup = "Original";
                
                intRes = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvoiceIds);
   
                ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                rptViewer.ReportName = "SalesRegister.rpt";
                Rptname = "SalesRegister.rpt";
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                rptViewer.ParameterFieldCount = 3;
                string[] PrintParameter = new string[10];
                PrintParameter[0] = Program.oGlobal.MacId.ToString(); ;
                if (!(chkPrintPreview.Checked))
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Rptname, Program.oGlobal.RptPath, 3, PrintParameter);
                }
                else if (chkPrintPreview.Checked)
                {
                    rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewer.Show();
                }
                int cntIntRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intRow1 = 0; intRow1 < cntIntRow; intRow1++)
                {
                    dataGridView1[0, intRow1].Value = 0;
                }

            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The grid reloads on a sales filter change only while FilterFlag is "T". With any other
        /// value, the change does not refresh the grid.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the customer due list from the filter controls rather than from the ticks, and
        /// always opens it in the viewer, whatever chkPrintPreview says.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string txtFilter = "";
                Int64 lngFiilterId = 0;
                int Rptcnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // A "Customer" filter sends type "C" with the account picker's id. Any other
                // filter text sends type "A" with the agent picker's id.
                if (cmbFilter.Text == "Customer")
                {
                    txtFilter = "C";
                    lngFiilterId = alstFilter.SelId;
                }
                else
                {
                    txtFilter = "A";
                    lngFiilterId = alstagent.SelId;
                }
                // The date range comes from amPeriod, so the due list follows the period selector
                // rather than the grid contents.
                Rptcnt = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngFiilterId,txtFilter, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                rptViewer.ReportName = "CustomerDueList.rpt";
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                rptViewer.ParameterFieldCount = 3;
                rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                rptViewer.Show();
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picking an agent reloads the grid at once.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the agent picker in the same way as alstFilter_ShowList, always with the agent
        /// account group and a slightly different offset.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like the sales combo, a paid-type change reloads the grid only while FilterFlag is "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (System.Exception excep)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excep.Message + " Source : " + excep.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
