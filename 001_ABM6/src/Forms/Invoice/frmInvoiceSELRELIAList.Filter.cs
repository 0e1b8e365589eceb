/*
 * Drives printing and filtering for the invoice list grid. Print buttons find rows whose column 0
 * check value is true, take the invoice id from column 2, and then do one of two things: pass each
 * invoice to the data layer's Print routines, or load the comma-joined ids into the report table.
 * After that they open a report viewer or send the report straight to the printer. Report-table
 * actions keep a fixed order: Delete_rpt_invoice(0), then the insert, then the report with item[0]
 * set to Program.oGlobal.MacId. Filter controls re-run Fill_InviceGridView, and FillGV_BYBillWise
 * hides rows by the status code in column 29. Each handler catches its own errors, shows them and
 * writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using ABM6_Invoice.Defination;

using Weldano;
using ABM6_Item.Defination;
using ABM_6.Reports.Master;
using ABM_6.MDI;
using ObbeNix;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSELRELIAList : Form
    {
        #region Functions

        #region LoadPendingList

        /// <summary>
        /// Collects the checked rows' invoice ids and picks the copy label (Originaldup) and the
        /// report file from PrintFlag. It sends every selected invoice to the data layer one at a
        /// time, then prints or previews a single report. The flags it tests are "Invoice",
        /// "Challan", "Packing Slip", "InvoiceList" and "Transport"; any other value takes the
        /// generic branches.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int RCount = dataGridView1.Rows.Count;
                string rptName = "";
                List<long> SelectedIndex = new List<long>();
                DataGridViewRow oDataRow = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell, and reading Index then
                // throws into the catch before any row is examined; intRow is a form field, so the
                // index stays available after this method.
                oDataRow = dataGridView1.CurrentRow;
                intRow = oDataRow.Index;

                // Every row is scanned, hidden ones included, so a checked row hidden by the
                // bill-wise filter is still printed here; Convert.ToBoolean turns an empty (null)
                // cell into false and the 1/0 values the select-all code stores into true/false.
                for (int iLoop = 0; iLoop < RCount; iLoop++)
                {
                    bool bCheckStatus = Convert.ToBoolean(dataGridView1[0, iLoop].Value);
                    if (bCheckStatus == true)
                    {
                        // Column 2 carries the invoice id; an empty or non-numeric value there
                        // makes Int64.Parse throw, which ends the whole print in the catch.
                        SelectedIndex.Add(Int64.Parse(dataGridView1[2, iLoop].Value.ToString()));
                    }
                }
                int inx = SelectedIndex.Count;
                if (SelectedIndex.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (SelectedIndex.Count > 0)
                {
                    int res;
                    ABM6_Invoice.Defination.Invoice ooInvoice = new ABM6_Invoice.Defination.Invoice();
                    // The report table is cleared once, before the loop, so every selected
                    // invoice's Print call runs after the clear; doing it per invoice would leave
                    // only the last call after a clear.
                    res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    // Andress starts as 'T' and stays 'T' only when neither address option is
                    // checked; otherwise the loop sets 'Y' or 'N'.
                    char Andress = 'T';
                    // Reads InvTypeOption from the SalesInvoiceList section of the company INI
                    // file, defaulting to an empty string; the value "T" means the user chooses
                    // the invoice type in a dialog instead of from cmbInvoiceType.
                    rptName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                    if (PrintFlag == "Invoice")
                    {
                        if (rptName.ToString() == "T")
                        {
                            // The dialog is modal, so the InvoiceType and ReportName it leaves in
                            // Program.oGlobal are read only after it closes.
                            frmInvoiceType ofrmInvType = new frmInvoiceType();
                            ofrmInvType.ShowDialog();
                            Originaldup = Program.oGlobal.InvoiceType;
                            rptName = Program.oGlobal.ReportName;

                            // Both values empty stops the print, but only after the report table
                            // was already cleared above; one empty value alone does not stop it.
                            if (Originaldup == "" && rptName == "")
                            {
                                return;
                            }
                        }
                        else
                        {
                            // Without the dialog, the selected cmbInvoiceType item supplies the
                            // copy label in Text and the report base name in Text2, with ".rpt"
                            // appended (Text2 "Inv" gives "Inv.rpt"); no selection makes the
                            // cast's member access throw into the catch.
                            Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                            rptName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        }
                    }
                    else
                    {
                        // Every flag other than "Invoice" prints under the "Original" label,
                        // whatever the INI option says.
                        Originaldup = "Original";
                    }

                    for (int Cnt = 0; Cnt < SelectedIndex.Count; Cnt++)
                    {
                        // The string round trip yields the same long that was stored in
                        // SelectedIndex.
                        long ItemId = Convert.ToInt64(SelectedIndex[Cnt].ToString());
                        ooInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(ItemId);
                        // For challans and packing slips printed without rate, Remarks3 on the
                        // loaded invoice object is set to "False" before that object is passed to
                        // Print; with chkwithRate checked the loaded value is left as read.
                        if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                        {
                            if (chkwithRate.Checked == false)
                            {
                                ooInvoice.Remarks3__IM_Remarks3 = "False";
                            }
                        }
                        // The address options are read on each pass but cannot change during the
                        // loop, so every invoice gets the same Andress value.
                        if (OptWithAddress.Checked == true)
                            Andress = 'Y';
                        else if (optWithoutAdd.Checked == true)
                            Andress = 'N';
                        // Only the "InvoiceList" flag goes through Print_InvoiceList; every other
                        // flag, including "Transport" and "Challan", uses Print, which also
                        // receives PrintFlag.
                        if (PrintFlag == "InvoiceList")
                        {
                            res = Program.ObjInvoiceDL.Print_InvoiceList(ooInvoice, Originaldup, Andress, PrintFlag);
                        }
                        else
                        {
                            res = Program.ObjInvoiceDL.Print(ooInvoice, Originaldup, Andress, PrintFlag);
                        }
                    }
                    if (SelectedIndex.Count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (SelectedIndex.Count != 0)
                    {
                        // Picks the report file: "Challan" and "Packing Slip" both use
                        // ChallanNew.rpt, "Transport" uses Transport.rpt and "InvoiceList" uses
                        // InvoiceList.rpt. Any other flag, "Invoice" included, falls to the last
                        // branch and uses rptName as set above.
                        Reports.Master.rptViewerCustomer rate;
                        string[] item;
                        if (PrintFlag == "Challan")
                        {
                            rate = new rptViewerCustomer() { ReportName = "ChallanNew.rpt" };
                            rptName = "ChallanNew.rpt";
                            rate.ReportPath = Program.oGlobal.RptPath;
                            rate.ParameterFieldCount = 3;
                            // The parameter array has ten slots, but only slot 0 (the machine id)
                            // is filled, and three parameter fields are declared.
                            item = new string[10];
                            item[0] = Program.oGlobal.MacId.ToString();
                        }
                        else if (PrintFlag == "Transport")
                        {
                            rate = new rptViewerCustomer() { ReportName = "Transport.rpt" };
                            rptName = "Transport.rpt";
                            rate.ReportPath = Program.oGlobal.RptPath;
                            rate.ParameterFieldCount = 3;
                            item = new string[10];
                            item[0] = Program.oGlobal.MacId.ToString();
                        }
                        else if (PrintFlag == "InvoiceList")
                        {
                            rate = new rptViewerCustomer() { ReportName = "InvoiceList.rpt" };
                            rptName = "InvoiceList.rpt";
                            rate.ReportPath = Program.oGlobal.RptPath;
                            rate.ParameterFieldCount = 3;
                            item = new string[10];
                            item[0] = Program.oGlobal.MacId.ToString();
                        }
                        else if (PrintFlag == "Packing Slip")
                        {
                            rate = new rptViewerCustomer() { ReportName = "ChallanNew.rpt" };
                            rptName = "ChallanNew.rpt";
                            rate.ReportPath = Program.oGlobal.RptPath;
                            rate.ParameterFieldCount = 3;
                            item = new string[10];
                            item[0] = Program.oGlobal.MacId.ToString();
                        }
                        else
                        {
                            // For "Invoice" this is the dialog's or combo's report file; for an
                            // unlisted flag it is still the raw InvTypeOption text read from the
                            // INI file.
                            rate = new Reports.Master.rptViewerCustomer() { ReportName = rptName.ToString() };
                            rate.ReportPath = Program.oGlobal.RptPath;
                            rate.ParameterFieldCount = 3;
                            item = new string[10];

                            item[0] = Program.oGlobal.MacId.ToString();
                        }
                        // Without preview, the static direct-print call gets the file name, path,
                        // count 3 and the local item array, and the viewer object built above is
                        // never shown. With preview, the viewer's own item array receives the
                        // machine id and the viewer opens without blocking.
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rate.item[0] = Program.oGlobal.MacId.ToString();
                            rate.Show();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>"; every handler below builds, shows and logs it the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of the invoice ids in rows that are both checked and
        /// visible, and returns how many it took through intSelRecs. For example, checked visible
        /// rows with ids 5 and 9 give "5,9" and a count of 2. With no match it returns an empty
        /// string and 0, and on an exception it returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int RCount = dataGridView1.Rows.Count;
                string Permit = "";

                // The count is reset first, so whatever the caller passed in is always replaced.
                intSelRecs = 0;

                for (int iLoop = 0; iLoop < RCount; iLoop++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iLoop].Value) == true)
                    {
                        long InvId = 0;

                        // Rows hidden by the bill-wise filter are skipped even when checked, which
                        // differs from Read_InvoiceData_ToPrint, where hidden checked rows are
                        // printed.
                        if (dataGridView1.Rows[iLoop].Visible == true)
                        {
                            InvId = Int64.Parse(dataGridView1[2, iLoop].Value.ToString());
                            Permit = Permit + InvId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // Drops the trailing comma: "5,9," has length 4, and Substring(0, 3) leaves
                    // "5,9".
                    Permit = Permit.Substring(0, Permit.Length - 1);
                }
                else
                {
                    Permit = "";
                }

                return Permit;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Same id list and count as Get_Selected_Invoices, plus a flag in Result. Result becomes
        /// true when any taken row has a column 29 code other than "C" or a green back color on
        /// cell 11. The method never sets Result to false, so the caller must start it at false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int RCount = dataGridView1.Rows.Count;
                string Permit = "";

                intSelRecs = 0;

                for (int iLoop = 0; iLoop < RCount; iLoop++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iLoop].Value) == true)
                    {
                        long InvId = 0;

                        if (dataGridView1.Rows[iLoop].Visible == true)
                        {
                            // A null value in column 29 makes ToString throw, so the method then
                            // logs the error and returns null.
                            if (dataGridView1[29, iLoop].Value.ToString() != "C" || dataGridView1.Rows[iLoop].Cells[11].Style.BackColor == Color.Green)
                            {
                                Result = true;
                            }
                            InvId = Int64.Parse(dataGridView1[2, iLoop].Value.ToString());
                            Permit = Permit + InvId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;

                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    Permit = Permit.Substring(0, Permit.Length - 1);
                }
                else
                {
                    Permit = "";
                }

                return Permit;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
        #endregion



        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints the transport report for the checked rows, then clears every check cell and the
        /// select-all box. The clearing still runs when the print stops early for lack of a
        /// selection, because that return only leaves Read_InvoiceData_ToPrint.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {


                Read_InvoiceData_ToPrint("Transport");


                int RCount = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;

                for (int iLoop = 0; iLoop < RCount; iLoop++)
                {
                    // Storing 0 reads back as false in the Convert.ToBoolean checks, and this loop
                    // covers every row, the last one included.
                    dataGridView1[0, iLoop].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {


                // Rebuilds the grid from the current filter controls.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills CmbUser with a "User" entry carrying id 0, followed by one entry per user in
        /// Program.lstUser using that user's name and id. The box then shows the first entry.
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
                // Items[0] always exists here because the "User" entry is added before the loop,
                // even when lstUser is empty.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // Switching the filter type clears the picker's id and text, so an id chosen for
                // one group is not carried over to the other group.
                alstFilter.SelId = 0;
                alstFilter.SelText = "";


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Places the account picker at gbWork's location offset by 435 and 93, with a size of 420
        /// by 350, and sets the group to read. "Customer" uses GrpCustomer and "Haste" uses
        /// GrpHaste; any other filter text leaves GrpNo as it was.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_SelIndexChanged()
        {
            try
            {

                // Each new selection in the account picker re-runs the grid fill with that
                // account.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While chkshowLastyer is checked, any period change is forced back to "MONTHWISE";
        /// unchecked, the chosen period stands.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            if (chkshowLastyer.Checked)
            {
                amPeriod.Period = "MONTHWISE";
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints packing slips through Read_InvoiceData_ToPrintNew, then clears every check cell
        /// and the select-all box.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            Read_InvoiceData_ToPrintNew("Packing Slip");
            int RCount = dataGridView1.Rows.Count;

            chkSelectAll.Checked = false;

            for (int iLoop = 0; iLoop < RCount; iLoop++)
            {
                dataGridView1[0, iLoop].Value = 0;
            }
        }

        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {

                // Prints challans the same way, then resets the selection, including when the
                // print stops early.
                Read_InvoiceData_ToPrintNew("Challan");


                int RCount = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;

                for (int iLoop = 0; iLoop < RCount; iLoop++)
                {
                    dataGridView1[0, iLoop].Value = 0;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the check value to 1 or 0 on rows 0 through Count - 2, leaving the last row as it
        /// is; with 5 rows, rows 0 to 3 change. Hidden rows are set too, but Get_Selected_Invoices
        /// later ignores them.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int Row;
                if (chkSelectAll.Checked)
                {
                    Row = dataGridView1.Rows.Count;
                    for (int i = 0; i < Row - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    Row = dataGridView1.Rows.Count;
                    for (int i = 0; i < Row - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR number editor in "Edit" mode with Flag "N" for the current row's invoice
        /// id. When it closes, the method refreshes that one row and clears the selection.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oDataRow = new DataGridViewRow();
                oDataRow = dataGridView1.CurrentRow;
                intRow = oDataRow.Index;
                // A current row with an empty or null id cell does nothing, so the editor opens
                // only for a row that has an invoice.
                if (dataGridView1[2, intRow].Value != null && dataGridView1[2, intRow].Value.ToString() != "")
                {

                    GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());

                    frmUpdateLRNo frm = new frmUpdateLRNo();
                    frm.SaveFlag = "Edit";
                    frm.Flag = "N";
                    frm.ItemId = Convert.ToInt64(GvId.ToString());
                    // The editor is modal, so Update_Fill_GridView runs only after the user closes
                    // it and can show the saved change.
                    frm.ShowDialog();

                    Update_Fill_GridView(GvId, intRow);
                    chkSelectAll.Checked = false;

                    int RCount = dataGridView1.Rows.Count;
                    for (int iLoop = 0; iLoop < RCount; iLoop++)
                    {
                        dataGridView1[0, iLoop].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (character 13) is turned into a Tab so that focus moves on to the next
                // control.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key pressed in the transport box opens a list of the keyword entries in group 12,
        /// each pairing KeyValue with GrpNo. The text of the chosen item replaces the box text, and
        /// focus then moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strHsnCode = txtTransport.Text.ToString();


                AmisysItem si;
                frmList ofrmList = new ABM_6.MDI.frmList();
                ofrmList.strKeyCode = "Transport";
                ofrmList.Text = "Transport";

                ofrmList.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z. KeyCode.ToString gives that letter
                // (Keys.T gives "T"), and the list receives it as its starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> ook = new List<ABM6_Item.Keyword>();
                ook = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> aa = new List<AmisysItem>();
                for (int i = 0; i < ook.Count; i++)
                {
                    aa.Add(new AmisysItem(ook[i].KeyValue__Z_KeyValue, ook[i].GrpNo__Z_GrpNo));
                }
                ofrmList.Myitems = aa;
                ofrmList.X_Axis = gbWork.Location.X + 225;
                ofrmList.Y_Axis = gbWork.Location.Y - 5;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;
                // Tells the list whether it was opened by Return rather than by a typed key.
                if (e.KeyCode == Keys.Return) ofrmList.EnterKeyPressed = true; else ofrmList.EnterKeyPressed = false;
                ofrmList.ShowDialog();
                si = ofrmList.SelItem;
                // If the list closes without a selection and SelItem is null, reading Text throws
                // into the catch, and the box text and focus stay as they were.
                txtTransport.Text = si.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceSELRELIAList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter on the form re-runs the grid fill with the current filters.
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {

                // Prints the invoice list through the per-invoice path, then clears every check
                // cell and the select-all box.
                Read_InvoiceData_ToPrint("InvoiceList");
                int RCount = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;

                for (int iLoop = 0; iLoop < RCount; iLoop++)
                {
                    dataGridView1[0, iLoop].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListNew.rpt for the checked visible rows. It clears the report table,
        /// inserts the comma-joined id list and then prints or previews the report, in that order;
        /// after that it resets the selection.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                int RCount = dataGridView1.Rows.Count;
                string rptName = "";
                List<long> SelectedIndex = new List<long>();
                DataGridViewRow oDataRow = new DataGridViewRow();
                oDataRow = dataGridView1.CurrentRow;
                intRow = oDataRow.Index;
                string Permit = "";
                int inx = 0;

                Permit = Get_Selected_Invoices(ref inx);

                // A failed Get_Selected_Invoices has already shown its error and returns null,
                // whatever count it had reached, so nothing is printed.
                if (Permit == null) return;
                if (inx <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int res;
                // The clear must come before the insert so that the report holds only this
                // selection and not rows left by an earlier print.
                res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Permit);
                Reports.Master.rptViewerCustomer oRptFrm = new rptViewerCustomer();
                oRptFrm.ReportName = "InvoiceListNew.rpt";
                rptName = "InvoiceListNew.rpt";
                oRptFrm.ReportPath = Program.oGlobal.RptPath;
                oRptFrm.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    oRptFrm.item[0] = Program.oGlobal.MacId.ToString();
                    oRptFrm.Show();
                }
                int RCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iLoop = 0; iLoop < RCount1; iLoop++)
                {
                    dataGridView1[0, iLoop].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same sequence as Print_InvoiceList, except that the report depends on cmbPrintList.
        /// "Cust Due List" selects InvoiceList.rpt, and any other text selects
        /// CustWiseInvoiceList.rpt.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {

                int RCount = dataGridView1.Rows.Count;
                string rptName = "";
                List<long> SelectedIndex = new List<long>();
                DataGridViewRow oDataRow = new DataGridViewRow();
                oDataRow = dataGridView1.CurrentRow;
                intRow = oDataRow.Index;
                string Permit = "";
                int inx = 0;

                Permit = Get_Selected_Invoices(ref inx);

                if (Permit == null) return;
                if (inx <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int res;
                res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Permit);
                Reports.Master.rptViewerCustomer oRptFrm = new rptViewerCustomer();

                // The match is on the exact text, so any other spelling or an empty box selects
                // the customer-wise report.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    oRptFrm.ReportName = "InvoiceList.rpt";
                    rptName = "InvoiceList.rpt";
                }
                else
                {
                    oRptFrm.ReportName = "CustWiseInvoiceList.rpt";
                    rptName = "CustWiseInvoiceList.rpt";
                }

                oRptFrm.ReportPath = Program.oGlobal.RptPath;
                oRptFrm.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    oRptFrm.item[0] = Program.oGlobal.MacId.ToString();
                    oRptFrm.Show();
                }
                int RCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iLoop = 0; iLoop < RCount1; iLoop++)
                {
                    dataGridView1[0, iLoop].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints SalesRegister.rpt for the checked visible rows through the clear, insert and
        /// report sequence. The report name is fixed, so the INI value read below is replaced
        /// before it is used.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {

                int RCount = dataGridView1.Rows.Count;
                string OrotDup = "";
                string rptName = "";
                List<long> SelectedIndex = new List<long>();
                DataGridViewRow oDataRow = new DataGridViewRow();
                oDataRow = dataGridView1.CurrentRow;
                intRow = oDataRow.Index;
                string Permit = "";
                int inx = 0;

                Permit = Get_Selected_Invoices(ref inx);

                if (Permit == null) return;
                if (inx <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int res;
                res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ooInvoice = new ABM6_Invoice.Defination.Invoice();
                rptName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                // Originaldup is a form field, so this leaves the copy label at "Original" for
                // later use.
                Originaldup = "Original";

                res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Permit);
                Reports.Master.rptViewerCustomer oRptFrm = new rptViewerCustomer();
                oRptFrm.ReportName = "SalesRegister.rpt";
                rptName = "SalesRegister.rpt";
                oRptFrm.ReportPath = Program.oGlobal.RptPath;
                oRptFrm.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    oRptFrm.item[0] = Program.oGlobal.MacId.ToString();
                    oRptFrm.Show();
                }
                int RCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iLoop = 0; iLoop < RCount1; iLoop++)
                {
                    dataGridView1[0, iLoop].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes the grid only while the FilterFlag field is "T"; with any other value a change
        /// in this combo leaves the grid as it is.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the customer due list from the filter controls rather than from checked rows.
        /// With cmbFilter set to "Customer" it uses type "C" and the customer picker's id;
        /// otherwise it uses type "A" and the agent picker's id. The list covers amPeriod's dates,
        /// and the report always opens in the viewer, with no direct-print path.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string FilterType = "";
                long SelectId = 0;


                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    FilterType = "C";
                    // SelId is 0 after a change of filter type, because
                    // cmbFilter_SelectedIndexChanged clears it, and that 0 is passed on as it is.
                    SelectId = alstFilter.SelId;
                }
                else
                {
                    FilterType = "A";
                    SelectId = alstagent.SelId;
                }
                // The report table is filled only after the clear above, so the viewer shows this
                // request's due data alone.
                res = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(SelectId, FilterType, amPeriod.FromDate, amPeriod.ToDate);
                Reports.Master.rptViewerCustomer oRptFrm = new rptViewerCustomer();
                oRptFrm.ReportName = "CustomerDueList.rpt";
                oRptFrm.ReportPath = Program.oGlobal.RptPath;
                oRptFrm.ParameterFieldCount = 3;
                oRptFrm.item[0] = Program.oGlobal.MacId.ToString();
                oRptFrm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like the sales combo, a change in paid type refreshes the grid only while FilterFlag is
        /// "T".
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Shows or hides rows 0 through Count - 2 by the status code in column 29. Only rows that
        /// are visible when the pass reaches them are tested; a row that is already hidden is made
        /// visible again without being tested.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {



                for (int rws = 0; rws < dataGridView1.Rows.Count - 1; rws++)
                {
                    if (dataGridView1.Rows[rws].Visible == true)
                    {
                        // "----All Bills----" leaves every visible row as it is, and any other
                        // text applies one of the rules below.
                        if (cmbPaidType.Text != "----All Bills----")
                        {
                            // "UnPaid Bills" hides rows coded "C": a row with "C" is hidden and a
                            // row with "I" stays visible.
                            if (cmbPaidType.Text == "UnPaid Bills")
                            {
                                if (dataGridView1[29, rws].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[rws].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[rws].Visible = true;
                                }
                            }
                            else if (cmbPaidType.Text == "Paid Bills")
                            {
                                // "Paid Bills" hides rows coded "I"; any other code, "C" included,
                                // stays visible.
                                if (dataGridView1[29, rws].Value.ToString() == "I")
                                {
                                    dataGridView1.Rows[rws].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[rws].Visible = true;
                                }
                            }
                            else
                            {
                                // Any other paid-type text follows the same rule as "UnPaid Bills"
                                // and hides rows coded "C".
                                if (dataGridView1[29, rws].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[rws].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[rws].Visible = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[rws].Visible = true;
                    }
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same steps as the customer due list: clear, insert the due data by filter type, id and
        /// period, then open the viewer. Here the viewer shows AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string FilterType = "";
                long SelectId = 0;


                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // The agent id is used whenever the filter text is not exactly "Customer".
                if (cmbFilter.Text == "Customer")
                {
                    FilterType = "C";
                    SelectId = alstFilter.SelId;
                }
                else
                {
                    FilterType = "A";
                    SelectId = alstagent.SelId;
                }
                // As in the customer due list, the insert follows the clear so that the agent
                // report does not pick up rows from an earlier print.
                res = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(SelectId, FilterType, amPeriod.FromDate, amPeriod.ToDate);
                Reports.Master.rptViewerCustomer oRptFrm = new rptViewerCustomer();
                oRptFrm.ReportName = "AgentDueList.rpt";
                oRptFrm.ReportPath = Program.oGlobal.RptPath;
                oRptFrm.ParameterFieldCount = 3;
                oRptFrm.item[0] = Program.oGlobal.MacId.ToString();
                oRptFrm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }//End partial class 
}//End Namespace
