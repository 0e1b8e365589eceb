/*
 * Saves the sales invoice being edited on this form, then optionally prints it, and can write a
 * stored invoice's charge and tax footer back into the item grid. btnSave_Click runs a chain of
 * checks that can stop at any step: licence dates, a duplicate invoice number, the sales account,
 * item count, bill amount and customer. It then calls Set_DataObject and hands ObjInvoice to
 * Program.ObjInvoiceDL.Save in New or Edit mode. A positive result resets the grid and invoice
 * number and, if the company INI allows it, leads to Direct_Print_AfterSave. That method stages
 * report rows and either prints directly or opens a viewer. FillSetChargesAndTotal fills the last
 * 33 grid rows and calls ReversSetChargesPerc to split each stored percentage string across
 * several cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM_6;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoice : Form
    {
        /// <summary>
        /// Button handler for both new and edited invoices; SaveFlag picks the mode. It can call
        /// itself once for each time the user accepts a bill-number increment. Any exception thrown
        /// in the body is reported by the catch at the end, not passed to the caller.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Holds the value returned by Save. It stays 0 when no save is attempted, so the
            // post-save steps below can tell a real save from none.
            long saveResult = 0;
            // Becomes "F" after a failed save, which keeps the print prompt from appearing even if
            // the INI enables printing.
            string strPrintFlag = "T";
            // Set to "T" only after a successful edit; the form then closes at either exit point
            // below.
            string strCloseFlag = "";
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + this.SaveFlag);
                string Msg = "";

                // Each of the three date pickers goes through the same licence-date check in turn.
                // The first one that fails shows Validate_Date_License's message, takes focus and
                // ends the save.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref Msg))
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.dtpDate.Focus();
                    return;
                }
                Msg = "";
                if (!MyString.Validate_Date_License(dtpOrderDate.Value, ref Msg))
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.dtpOrderDate.Focus();
                    return;
                }
                Msg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref Msg))
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.dtpLrDate.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> invoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws a FormatException on an empty or non-numeric invoice number.
                // The outer catch shows and logs it, so nothing is saved.
                int invNo = int.Parse(this.txtInvNo.Text.ToString());
                // The duplicate check uses prefix, suffix and number together. GvId is passed in,
                // so during an edit the invoice's own record can be told apart from a different
                // invoice with the same number.
                if (Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(this.txtPrefix.Text, this.txtSuffix.Text, int.Parse(this.txtInvNo.Text.ToString()), this.GvId))
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtInvNo.Focus();
                }
                else
                {
                    // Assumes cmbSales has a selected AmisysItem; with no selection the cast fails
                    // and the outer catch reports it.
                    long salesAccId = ((AmisysItem)this.cmbSales.SelectedItem).Value;
                    // Choosing the rate-difference or goods-return account instead of a sales
                    // account needs confirmation. Answering No returns focus to the combo without
                    // saving.
                    if ((salesAccId == Program.oGlobal.RateDiffAcc || salesAccId == Program.oGlobal.GoodsReturnAcc) && MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        this.cmbSales.Focus();
                    }
                    else
                    {
                        // ObjInvoice is read only after Set_DataObject runs. The item count, bill
                        // amount and received amount checked below all come from the object as it
                        // stands after this call.
                        this.Set_DataObject();
                        if (this.ObjInvoice.InvoiceItemDetail.Count == 0)
                        {
                            MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.cmbGroup.Focus();
                        }
                        else
                        {
                            // A zero bill amount is allowed only after the user agrees. Answering
                            // No leaves the method without a message.
                            if (this.ObjInvoice.BillAmt__IM_BillAmt == 0.0 && MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                return;
                            // Example: bill 1000 with received 1200 is rejected here. Bill 1000
                            // with received 1000 passes.
                            if (this.ObjInvoice.BillAmt__IM_BillAmt < this.ObjInvoice.ReceivedAmount)
                            {
                                MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            else if (this.SaveFlag == "New")
                            {
                                // An empty customer selection stops the save in both the New and
                                // Edit branches.
                                if (this.alstcustomerNew.SelText == "")
                                {
                                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    this.alstcustomerNew.Focus();
                                    return;
                                }
                                else
                                {
                                    ((AmiData)this.ObjInvoice).SaveFlag = "New";
                                    ((AmiData)this.ObjInvoice).WhereCondition = "";
                                    // New records go to Save with an empty WhereCondition. A
                                    // result of 9 is handled as a bill-number clash and any other
                                    // positive value as success.
                                    saveResult = Program.ObjInvoiceDL.Save(this.ObjInvoice);
                                    if (saveResult == 9L)
                                    {
                                        // Example: invNo 105 gives a prompt offering to move from
                                        // 105 to 106.
                                        string strMsg = "Bill No " + invNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + invNo.ToString() + " to " + (invNo + 1).ToString() + " ???";
                                        if (MessageBox.Show(strMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            this.txtInvNo.Text = (invNo + 1).ToString();
                                            // Re-enters the whole handler with the incremented
                                            // number. All date, duplicate and amount checks run
                                            // again, and the nested call does its own save,
                                            // printing and closing, so this call returns at once.
                                            this.btnSave_Click(sender, e);
                                            return;
                                        }
                                        this.txtInvNo.Focus();
                                        return;
                                    }
                                    if (saveResult > 0L)
                                    {
                                        this.LogMessage = "Record Saved Successfully.";
                                        MessageBox.Show(this.LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                                        // After a successful new save the entry controls are
                                        // cleared so the next invoice can be typed in.
                                        this.Clear_Controls();
                                    }
                                    else
                                    {
                                        this.LogMessage = "Record Not Saved.";
                                        MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                                        // Blocks the print prompt below, because there is no saved
                                        // invoice to print.
                                        strPrintFlag = "F";
                                    }
                                }
                            }
                            else if (this.SaveFlag == "Edit")
                            {
                                if (this.alstcustomerNew.SelText == "")
                                {
                                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    this.alstcustomerNew.Focus();
                                    return;
                                }
                                else
                                {
                                    // Keeps GvId set to the edited invoice's id. The
                                    // WhereCondition on the next lines targets that same IM_Id
                                    // row.
                                    this.GvId = System.Convert.ToInt64(this.ObjInvoice.Id__IM_Id.ToString());
                                    ((AmiData)this.ObjInvoice).SaveFlag = "Edit";
                                    ((AmiData)this.ObjInvoice).WhereCondition = "IM_Id=" + (object)this.ObjInvoice.Id__IM_Id;
                                    saveResult = Program.ObjInvoiceDL.Save(this.ObjInvoice);
                                    if (saveResult == 9L)
                                    {
                                        // In Edit mode a clash only reports the number. Unlike the
                                        // New branch, no increment is offered.
                                        string strMsg = "Bill No " + invNo.ToString() + "   Already Exists " + Environment.NewLine;
                                        MessageBox.Show(strMsg);
                                        this.txtInvNo.Focus();
                                        return;
                                    }
                                    // During an edit, a positive result (the invoice id) counts as
                                    // updated. In that case the form closes itself once the print
                                    // prompt below is answered.
                                    if (saveResult > 0L)
                                    {
                                        this.LogMessage = "Record Update Successfully.";
                                        MessageBox.Show(this.LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                                        this.Clear_Controls();
                                        strCloseFlag = "T";
                                    }
                                    else
                                    {
                                        this.LogMessage = "Record is not Updated ";
                                        MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                                        // A failed update also blocks printing, so the print
                                        // prompt below is skipped.
                                        strPrintFlag = "F";
                                    }
                                }
                            }

                            // This point is reached after any branch that did not return,
                            // including a failed save. When SaveFlag is neither "New" nor "Edit",
                            // no save happens, saveResult stays 0 and these steps still run.
                            this.blnGridChanged = false;
                            if (saveResult > 0L)
                            {
                                // Only after a successful save are the grid's rows and columns
                                // thrown away and the columns rebuilt by AddColumns. A failed save
                                // leaves the user's rows in place so they can retry.
                                this.dataGridView1.Rows.Clear();
                                this.dataGridView1.Columns.Clear();
                                this.AddColumns();
                            }
                            // Get_InvNo runs whether or not the save worked, and so may change
                            // txtInvNo for the next entry.
                            this.Get_InvNo();
                            this.alstcustomerNew.Focus();
                            // Per the Edit-branch comment above, a positive result is the invoice
                            // id. It is the id handed to the printing step.
                            long newId = saveResult;
                            // RptFlag and strPrintFlag below both read the same PrintFlag key but
                            // have different defaults. If the key is missing, RptFlag is
                            // "InvoiceD" while strPrintFlag is "F", so no prompt appears. If the
                            // key holds "Invoice", the prompt appears and Invoice.rpt is used.
                            string RptFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                            // A value of "F" from a failed save is kept. Otherwise the INI setting
                            // decides, and any value other than "F" turns the prompt on.
                            strPrintFlag = strPrintFlag == "F" ? "F" : ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                            if (strPrintFlag != "F")
                            {
                                if (MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    // When DirectFlag is T, or after an edit was saved, the form
                                    // closes after the save, both here and at the end of the method.
                                    if (this.DirectFlag == "T" || strCloseFlag == "T")
                                        this.Close();
                                    // Declining to print ends here, so the end-of-method log line
                                    // below is not written on this path.
                                    this.alstcustomerNew.Focus();
                                    return;
                                }
                                else
                                    this.Direct_Print_AfterSave(newId, RptFlag);
                            }
                            else
                                this.alstcustomerNew.Focus();
                            if (strPrintFlag == "F")
                                this.alstcustomerNew.Focus();

                            // Marks the normal end in the log. The early returns above skip it.
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                            // Matches the close check in the decline-to-print branch, so
                            // direct-mode forms and saved edits close however printing went.
                            if (this.DirectFlag == "T" || strCloseFlag == "T")
                                this.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every handler here builds the same message from the form name, the method name,
                // the exception message and its source. The message is shown and also sent to the
                // exception log.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints or previews one saved invoice. PrintFlag picks the report layout. Report rows are
        /// rebuilt for Id before either path, and the printout is selected by the machine id in
        /// param[0].
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // The report table is cleared before the insert below, so old rows are removed
                // first and only this invoice's newly inserted rows are read by the report.
                Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                string ReportName = "";
                // Copies the invoice's data into the report table with the "Duplicate" label, the
                // PrintFlag layout and the 'Y' option.
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, "Duplicate", "", PrintFlag, 'Y');
                ABM_6.Reports.Master.rptViewerCustomer rptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                // Maps the four known PrintFlag values to report files. Any other value leaves
                // ReportName empty and the viewer's ReportName unset.
                if (PrintFlag == "Challan")
                {
                    rptViewerCustomer.ReportName = "ChallanNew.rpt";
                    ReportName = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    rptViewerCustomer.ReportName = "Transport.rpt";
                    ReportName = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    rptViewerCustomer.ReportName = "Invoice.rpt";
                    ReportName = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    rptViewerCustomer.ReportName = "InvoiceD.rpt";
                    ReportName = "InvoiceD.rpt";
                }
                rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                // Both paths pass 3 as the parameter count, although param has room for ten
                // entries and only entry 0 is filled.
                rptViewerCustomer.ParameterFieldCount = 3;
                // Export permission comes from the invoice-list section of the INI, with "F" as
                // the default.
                rptViewerCustomer.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                string[] param = new string[10];
                param[0] = Program.oGlobal.MacId.ToString();
                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();
                // With preview unchecked, the report goes straight to the printer through the
                // static helper. With preview checked, the viewer is shown with the same machine
                // id as its first item.
                if (!this.chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, param);
                }
                else
                {
                    rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewerCustomer.Show();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Splits one stored percentage string into five comma-separated parts and writes them into
        /// row intRow. Part 1 goes to column 31, the numeric part 2 to column 5, part 3 to column
        /// 34 and part 4 to column 2. The fifth part is added to part 3 unless it is "#".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strRest = strPerc;
                // With fewer than four commas, IndexOf returns -1 and Substring throws. The catch
                // below then reports the error, and the cells already written keep their values.
                string strPart1 = strRest.Substring(0, strRest.IndexOf(','));
                // The length argument is whatever remains after the part just taken and its comma.
                // For "A,12.5,B,C,#", taking "A" leaves "12.5,B,C,#".
                strRest = strRest.Substring(strRest.IndexOf(',') + 1, strRest.Length - strPart1.Length - 1);
                string strPart2 = strRest.Substring(0, strRest.IndexOf(','));
                strRest = strRest.Substring(strRest.IndexOf(',') + 1, strRest.Length - strPart2.Length - 1);
                double dblPerc = System.Convert.ToDouble(strPart2);
                string strPart3 = strRest.Substring(0, strRest.IndexOf(','));
                strRest = strRest.Substring(strRest.IndexOf(',') + 1, strRest.Length - strPart3.Length - 1);
                string strPart4 = strRest.Substring(0, strRest.IndexOf(','));
                strRest = strRest.Substring(strRest.IndexOf(',') + 1, strRest.Length - strPart4.Length - 1);
                string strLast = strRest;
                this.dataGridView1[31, intRow].Value = (object)strPart1;
                this.dataGridView1[5, intRow].Value = (object)dblPerc.ToString();
                this.dataGridView1[34, intRow].Value = (object)strPart3;
                this.dataGridView1[2, intRow].Value = (object)strPart4;
                // Trace for "A,12.5,B,C,#": column 34 stays "B". For "A,12.5,B,C,X", column 34
                // becomes "BX".
                if (strLast == "#")
                    this.dataGridView1[34, intRow].Value = (object)strPart3;
                else
                    this.dataGridView1[34, intRow].Value = (object)(strPart3 + strLast);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Places are counted from the bottom of the grid, so the last 33 rows form a fixed footer.
        /// It holds six subtotals, fifteen charge rows and ten tax rows in blocks of five, then a
        /// round-off row and the bill amount in the last row.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Row Count-33 takes TotalAmt01. Column 35 holds amounts and column 3 holds
                // descriptions throughout. With fewer than 33 rows, the index here is negative and
                // the catch reports it.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value = (object)this.ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = (object)this.ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge and tax row gets its description first. ReversSetChargesPerc then
                // fills the percentage cells, and the amount is written last into column 35 of the
                // same row.
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, this.ObjInvoice.Charges01Perc__IM_Charges01Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value = (object)this.ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = (object)this.ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, this.ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value = (object)this.ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = (object)this.ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, this.ObjInvoice.Charges03Perc__IM_Charges03Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value = (object)this.ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = (object)this.ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, this.ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value = (object)this.ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = (object)this.ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, this.ObjInvoice.Charges05Perc__IM_Charges05Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value = (object)this.ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // Row Count-27 takes subtotal 2, between charges 1–5 and taxes 1–5.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = (object)this.ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = (object)this.ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, this.ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value = (object)this.ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = (object)this.ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, this.ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value = (object)this.ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = (object)this.ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, this.ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value = (object)this.ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = (object)this.ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, this.ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = (object)this.ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = (object)this.ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, this.ObjInvoice.Tax05Perc__IM_Tax05Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = (object)this.ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // Row Count-21 takes subtotal 3, before charges 6–10.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = (object)this.ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = (object)this.ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, this.ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value = (object)this.ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = (object)this.ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, this.ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value = (object)this.ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = (object)this.ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, this.ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value = (object)this.ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = (object)this.ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, this.ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value = (object)this.ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = (object)this.ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, this.ObjInvoice.Charges10Perc__IM_Charges10Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value = (object)this.ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                // Row Count-15 takes subtotal 4, before taxes 6–10.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = (object)this.ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = (object)this.ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, this.ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = (object)this.ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = (object)this.ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, this.ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = (object)this.ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = (object)this.ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, this.ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = (object)this.ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = (object)this.ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, this.ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = (object)this.ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = (object)this.ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, this.ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = (object)this.ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // Row Count-9 takes subtotal 5, before charges 11–15.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = (object)this.ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = (object)this.ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, this.ObjInvoice.Charges11Perc__IM_Charges11Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = (object)this.ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = (object)this.ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, this.ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = (object)this.ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = (object)this.ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, this.ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = (object)this.ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = (object)this.ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, this.ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = (object)this.ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = (object)this.ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, this.ObjInvoice.Charges15Perc__IM_Charges15Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = (object)this.ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                // The last three rows hold subtotal 6, the round-off and the final bill amount,
                // from top to bottom.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = (object)this.ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = (object)this.ObjInvoice.RoundOff__IM_RndOff.ToString();
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = (object)this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Because one try block covers the whole footer, the first failure stops filling
                // the rows below it. Rows already filled keep their new values.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
