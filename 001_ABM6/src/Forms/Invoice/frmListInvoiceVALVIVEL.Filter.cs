/*
 * Event handlers and helpers for an invoice list form: deleting one chosen invoice, editing its LR
 * number, filtering the grid, and printing reports for the rows ticked in checkbox column 0. Each
 * row's invoice ID is read from column 2 and its invoice number from column 3. Print paths first
 * clear the report table with Delete_rpt_invoice(0) and then fill it, either invoice by invoice or
 * from a comma-separated ID list. chkPrintPreview then decides between printing directly and
 * opening rptViewerCustomer, with MacId as the first parameter. The handlers share the form fields
 * GvId, intRow, Originaldup and LogMessage, and errors are caught in each handler, shown in a
 * message box and written to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM_6.Forms.Account;
using ABM6_Item;
using ClassLibrary1;
using ABM_6.Reports.Master;
using Weldano;
using ABM_6.Reports;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceVALVIVEL : Form
    {
        /// <summary>
        /// Deletes one invoice after three checks: the row must not be marked locked, the data
        /// layer must allow the delete, and the user must confirm. The row is chosen in one of two
        /// ways. When CurrentRowFlag is "T", exactly one ticked row is required. Otherwise the
        /// grid's current row is used.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelected = 0;
                int intS;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // In checkbox mode the ticked-row count comes back through intSelected and the
                    // chosen ID through GvId; this branch does not set intRow, so the later column
                    // reads use intRow as it already stands.
                    Get_Selected_Invoices(ref intSelected, ref GvId);
                    // Zero or several ticks both count as an invalid choice, so every tick is
                    // cleared and focus goes back to the grid before leaving.
                    if (intSelected > 1 || intSelected == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (intS = 0; intS < dataGridView1.Rows.Count; intS++)
                        {
                            dataGridView1[0, intS].Value = 0;
                        }
                        dataGridView1.Focus(); dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    { return; }
                    // The grid's final row is never used as a delete target; with three rows
                    // (indexes 0 to 2), a current index of 2 returns here.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    { return; }
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 holds the numeric invoice ID; a non-numeric or null cell throws
                        // here and ends in the catch block.
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                }
                // A light-yellow back colour on column 1 marks a row that may not be deleted; the
                // colours are compared through their string forms.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // A true result from the data layer means the invoice is blocked from deletion, so
                // the flow stops before the confirmation prompt.
                Boolean Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string invoiceNo = dataGridView1[3, intRow].Value.ToString();
                // The confirmation names the invoice number from column 3, while the delete itself
                // works from GvId.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + invoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is reset on both the Yes and the No path, so a later action cannot reuse
                // this ID by mistake.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message records the form name, the method name from reflection, the
                // exception message and its source; it is shown to the user and also written to
                // the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices as "Invoice" documents and then unticks select-all and every
        /// row, so the next print starts with nothing chosen.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int ROWCOUNT = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int I = 0; I < ROWCOUNT; I++)
                {
                    dataGridView1[0, I].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices in the layout named by PrintFlag. It collects the IDs from
        /// column 2, clears the report table and settles on the Original/Duplicate label. Then it
        /// hands each invoice to the data layer's print call and finally prints or previews the
        /// matching .rpt file.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int I, intClmNo;
                int ROWCOUNT = dataGridView1.Rows.Count;
                string strInvoiceType = "", InvReportName = "";
                List<long> InvoiceNos = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                // With no current row, reading Index throws and the catch block reports it; the
                // index is stored in the shared intRow field.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                intClmNo = 2;
                for (I = 0; I < ROWCOUNT; I++)
                {
                    // Unlike Get_Selected_Invoices, this loop does not check row visibility, so a
                    // ticked hidden row is still printed.
                    if (Convert.ToBoolean(dataGridView1[0, I].Value))
                    {
                        InvoiceNos.Add(Int64.Parse(dataGridView1[intClmNo, I].Value.ToString()));
                    }
                }
                int SelInvoices = InvoiceNos.Count;
                if (InvoiceNos.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The report table is emptied before any invoice is added, so rows from an earlier
                // print do not mix into this one.
                int retval = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Inv = new ABM6_Invoice.Defination.Invoice();
                char chkchar = 'T';
                // InvTypeOption from the company INI file decides where the copy type comes from.
                // A value of "T" asks the user through a dialog, and any other value uses the
                // cmbInvoiceType combo box.
                strInvoiceType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strInvoiceType.ToString() == "T")
                    {
                        frmInvoiceType frmType = new frmInvoiceType();
                        frmType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        InvReportName = Program.oGlobal.ReportName;

                        // The dialog reports its choice through Program.oGlobal; when both the
                        // type and the report name come back empty, the print is dropped.
                        if (Originaldup == "" && InvReportName == "")
                        { return; }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        // Text2 of the chosen item is the report's base name; for example, Text2
                        // "TaxInvoice" gives "TaxInvoice.rpt".
                        InvReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every flag except "Invoice" always prints as "Original".
                    Originaldup = "Original";
                }
                for (I = 0; I < SelInvoices; I++)
                {
                    Int64 result;
                    result = Convert.ToInt64(InvoiceNos[I].ToString());
                    // Each invoice is loaded again from the data layer by ID before printing, so
                    // edits not yet in the grid are still picked up.
                    Inv = Program.ObjInvoiceDL.Read_InvoiceNew(result);
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // Challan and packing slip prints without rates are signalled by setting
                        // Remarks3 on the loaded invoice to the text "False".
                        if (chkwithRate.Checked == false)
                        {
                            Inv.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // The address option is passed on as 'Y' or 'N'; it is re-evaluated for each
                    // invoice but depends only on the checkbox.
                    if (chkWithAddress.Checked == true)
                    { chkchar = 'Y'; }
                    else
                    { chkchar = 'N'; }
                    // The "InvoiceList" flag uses a separate data-layer call; every other flag
                    // goes through Print.
                    if (PrintFlag == "InvoiceList")
                        retval = Program.ObjInvoiceDL.Print_InvoiceList(Inv, Originaldup, chkchar, PrintFlag);
                    else
                        retval = Program.ObjInvoiceDL.Print(Inv, Originaldup, chkchar, PrintFlag);
                }
                if (SelInvoices == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (SelInvoices != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer Repo = new ABM_6.Reports.Master.rptViewerCustomer();
                    // Fixed layouts apply to Challan, Transport, InvoiceList and Packing Slip.
                    // Packing Slip shares ChallanNew.rpt with Challan, and any other flag uses the
                    // name chosen earlier.
                    if (PrintFlag == "Challan")
                    {
                        Repo.ReportName = "ChallanNew.rpt";
                        InvReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        Repo.ReportName = "Transport.rpt";
                        InvReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        Repo.ReportName = "InvoiceList.rpt";
                        InvReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        Repo.ReportName = "ChallanNew.rpt";
                        InvReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        Repo.ReportName = InvReportName.ToString();
                    }
                    Repo.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared, yet only item[0] is filled, with the
                    // machine ID, before the report runs.
                    Repo.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // An unticked preview box sends the report straight to the printer through the
                    // static helper; a ticked one opens the viewer window instead.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(InvReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        Repo.item[0] = Program.oGlobal.MacId.ToString();
                        Repo.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IDs of the rows that are both ticked and visible, as a comma-separated
        /// string, and puts their count in intSelRecs. For example, rows with IDs 12 and 40 give
        /// "12,40" and a count of 2. With none selected, the result is an empty string and a count
        /// of 0.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int ROWCOUNT = dataGridView1.Rows.Count;
                string strSelMemNos = "";
                // The count is reset at the start, so a caller's earlier value never carries into
                // the result.
                intSelRecs = 0;
                for (int I = 0; I < ROWCOUNT; I++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                    {
                        Int64 invNo = 0;
                        if (dataGridView1.Rows[I].Visible == true)
                        {
                            invNo = Int64.Parse(dataGridView1[2, I].Value.ToString());
                            strSelMemNos = strSelMemNos + invNo.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Cuts the trailing comma left by the loop, so "12,40," becomes "12,40".
                    strSelMemNos = strSelMemNos.Substring(0, strSelMemNos.Length - 1);
                }
                else
                {
                    strSelMemNos = "";
                }
                return strSelMemNos;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                // On failure the method returns null, and intSelRecs keeps whatever count had
                // built up before the exception.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices, and also sets Result to true when any selected row
        /// fails the settled test. A row fails when column 29 is not "C" or when cell 11 is
        /// coloured green.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int ROWCOUNT = dataGridView1.Rows.Count;
                string strSelMemNos = "";
                intSelRecs = 0;
                for (int I = 0; I < ROWCOUNT; I++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                    {
                        Int64 invNo = 0;
                        if (dataGridView1.Rows[I].Visible == true)
                        {
                            // Result is only ever set to true here and never reset to false, so
                            // the caller must pass in false to get a meaningful answer.
                            if (dataGridView1[29, I].Value.ToString() != "C" || dataGridView1.Rows[I].Cells[11].Style.BackColor == Color.Green)
                            {
                                Result = true;
                            }
                            invNo = Int64.Parse(dataGridView1[2, I].Value.ToString());
                            strSelMemNos = strSelMemNos + invNo.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strSelMemNos = strSelMemNos.Substring(0, strSelMemNos.Length - 1);
                }
                else
                {
                    strSelMemNos = "";
                }
                return strSelMemNos;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices with the Transport layout through Read_InvoiceData_ToPrint,
        /// then clears every tick.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int ROWCOUNT = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int I = 0; I < ROWCOUNT; I++)
                {
                    dataGridView1[0, I].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid with the current filter values.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the user combo box with the placeholder "User" (ID 0) followed by each entry of
        /// Program.lstUser, then shows the placeholder.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int I = 0; I < Program.lstUser.Count; I++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[I].User__UM_User.ToString(),
                                Program.lstUser[I].ID__UM_Id));
                    }
                }
                // Index 0 always exists because the placeholder is added before the user loop,
                // even when lstUser is empty.
                this.CmbUser.Text = this.CmbUser.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Changing the filter type clears the list control's chosen ID and text, so a selection
        /// made under the old type is not applied to the new one.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sets up the filter list popup. It is placed relative to the gbWork group box and sized
        /// 420 by 350. Its account group depends on the filter type.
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
                // Only "Customer" and "Haste" choose a group; any other filter text leaves GrpNo
                // as it was before.
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an entry in the filter list reloads the grid at once.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While the last-year option is ticked, any change of period is forced back to
        /// "MONTHWISE".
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
        /// Prints packing slips for the ticked invoices, then clears every tick.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int ROWCOUNT = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int I = 0; I < ROWCOUNT; I++)
                {
                    dataGridView1[0, I].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints challans for the ticked invoices, then clears every tick.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int ROWCOUNT = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int I = 0; I < ROWCOUNT; I++)
                {
                    dataGridView1[0, I].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or unticks column 0 to match the select-all box; like the delete check, it leaves
        /// out the grid's final row (the loop stops at Count - 1).
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int ROWCOUNT, I;
                if (chkSelectAll.Checked == true)
                {
                    ROWCOUNT = dataGridView1.Rows.Count;
                    for (I = 0; I < ROWCOUNT - 1; I++)
                    {
                        dataGridView1[0, I].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    ROWCOUNT = dataGridView1.Rows.Count;
                    for (I = 0; I < ROWCOUNT - 1; I++)
                    {
                        dataGridView1[0, I].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR number editor for one invoice, chosen by the same rules as btnDelete_Click,
        /// then refreshes that row and clears every tick.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelected = 0;
                int intS;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelected, ref GvId);
                    if (intSelected > 1 || intSelected == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (intS = 0; intS < dataGridView1.Rows.Count; intS++)
                        {
                            dataGridView1[0, intS].Value = 0;
                        }
                        dataGridView1.Focus(); dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    { return; }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    { return; }
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                }
                frmUpdateLRNo frmChallan = new frmUpdateLRNo();
                frmChallan.SaveFlag = "Edit";
                frmChallan.Flag = "N";
                // The editor gets the chosen invoice ID in Edit mode with Flag "N"; because
                // ShowDialog blocks, the row refresh below runs only after the editor closes.
                frmChallan.ItemId = Convert.ToInt64(GvId.ToString());

                frmChallan.ShowDialog();
                // Only the edited row is reloaded, using the shared intRow, so the rest of the
                // grid keeps its state.
                Update_Fill_GridView(GvId, intRow);
                chkSelectAll.Checked = false;
                for (intS = 0; intS < dataGridView1.Rows.Count; intS++)
                {
                    dataGridView1[0, intS].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the filter list acts like Tab and moves focus to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the transport box opens a picker filled from keyword group 12, and
        /// the chosen entry's text is copied into the box before focus moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string TransportName = txtTransport.Text.ToString();
                AmisysItem MyAccount;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z; the key's name becomes the picker's
                // starting text, so pressing K starts the search with "K".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }


                List<Keyword> MyItemGrp = new List<Keyword>();
                MyItemGrp = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int I = 0; I < MyItemGrp.Count; I++)
                {
                    // Each keyword becomes a picker item, with its value as the text and its group
                    // number as the ID.
                    MyItems.Add(new AmisysItem(MyItemGrp[I].KeyValue__Z_KeyValue, MyItemGrp[I].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MyItems;

                frm.X_Axis = gbWork.Location.X + 225;
                frm.Y_Axis = gbWork.Location.Y - 5;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                // When the picker closes without a choice and SelItem is null, reading Text throws
                // and the catch block reports it.
                MyAccount = frm.SelItem;
                txtTransport.Text = MyAccount.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter anywhere on the form reloads the grid with the current filters.
        /// </summary>
        private void frmListInvoiceVALVIVEL_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices with the InvoiceList layout through the per-invoice print
        /// path, then clears every tick.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int ROWCOUNT = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int I = 0; I < ROWCOUNT; I++)
                {
                    dataGridView1[0, I].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListNew.rpt for the ticked, visible rows by bulk-loading their
        /// comma-separated IDs into the report table, instead of printing invoice by invoice.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                int ROWCOUNT = dataGridView1.Rows.Count;
                string strSelMemNos = "";
                List<long> InvoiceNos = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string strInvNos = "";
                int intSelRecs = 0;
                strInvNos = Get_Selected_Invoices(ref intSelRecs);

                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The table is cleared and then filled in that order; the insert receives the full
                // ID string, such as "12,40", in a single call.
                int retval = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                retval = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvNos);

                ABM_6.Reports.Master.rptViewerCustomer Repo = new ABM_6.Reports.Master.rptViewerCustomer();

                Repo.ReportName = "InvoiceListNew.rpt";
                // strSelMemNos is reused here to hold the report file name for direct printing.
                strSelMemNos = "InvoiceListNew.rpt";
                Repo.ReportPath = Program.oGlobal.RptPath;
                Repo.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strSelMemNos, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    Repo.item[0] = Program.oGlobal.MacId.ToString();

                    Repo.Show();
                }

                // Ticks are cleared only after a print attempt; the early return for an empty
                // selection skips this.
                int ROWCOUNT1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int J = 0; J < ROWCOUNT1; J++)
                {
                    dataGridView1[0, J].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a due list for the ticked, visible rows. The report depends on cmbPrintList:
        /// "Cust Due List" gives InvoiceList.rpt, and any other text gives
        /// CurrentCustomerDueList.rpt.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int ROWCOUNT = dataGridView1.Rows.Count;
                string InvReportName = "";
                List<long> InvoiceNos = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string strInvNos = "";
                int intSelRecs = 0;
                strInvNos = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int retval = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                retval = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvNos);

                ABM_6.Reports.Master.rptViewerCustomer Repo = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "Cust Due List")
                {
                    Repo.ReportName = "InvoiceList.rpt";
                    InvReportName = "InvoiceList.rpt";
                }
                else
                {
                    Repo.ReportName = "CurrentCustomerDueList.rpt";
                    InvReportName = "CurrentCustomerDueList.rpt";
                }
                Repo.ReportPath = Program.oGlobal.RptPath;
                Repo.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(InvReportName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    Repo.item[0] = Program.oGlobal.MacId.ToString();

                    Repo.Show();
                }

                int ROWCOUNT1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int J = 0; J < ROWCOUNT1; J++)
                {
                    dataGridView1[0, J].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints SalesRegister.rpt for the ticked, visible rows, using the same
        /// clear-then-bulk-insert steps as Print_InvoiceList.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int ROWCOUNT = dataGridView1.Rows.Count;
                string strSelMemNos = "";
                string strInvoiceType = "";
                List<long> InvoiceNos = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string strInvNos = "";
                int intSelRecs = 0;
                strInvNos = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int retval = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Inv = new ABM6_Invoice.Defination.Invoice();
                strInvoiceType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                // The shared Originaldup field is set to "Original" here, so later code reading it
                // sees this value.
                Originaldup = "Original";
                retval = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvNos);
                ABM_6.Reports.Master.rptViewerCustomer Repo = new ABM_6.Reports.Master.rptViewerCustomer();

                Repo.ReportName = "SalesRegister.rpt";
                strSelMemNos = "SalesRegister.rpt";

                Repo.ReportPath = Program.oGlobal.RptPath;
                Repo.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strSelMemNos, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    Repo.item[0] = Program.oGlobal.MacId.ToString();

                    Repo.Show();
                }

                int ROWCOUNT1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int J = 0; J < ROWCOUNT1; J++)
                {
                    dataGridView1[0, J].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }

}
