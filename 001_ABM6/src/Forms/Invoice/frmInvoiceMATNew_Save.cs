/*
 * Saves an invoice from this form's controls and then may offer to print it. Two further helpers
 * load the stored charge, tax and total lines back into the item grid. btnSave_Click checks the
 * dates, invoice number, sales account, items and amounts, and calls Set_DataObject to fill the
 * shared ObjInvoice. It then passes ObjInvoice to Program.ObjInvoiceDL.Save_MAT with SaveFlag
 * "New" or "Edit". The save result and the SalesInvoiceNew settings in the company INI decide
 * whether Direct_Print_AfterSave is offered and which report it uses. FillSetChargesAndTotal
 * writes ObjInvoice's totals, charges and taxes into the last 33 grid rows, and calls
 * ReversSetChargesPerc to split each packed percentage string into cells.
 */
using System;


using Weldano;
using ObbeNix;

using System.Collections.Generic;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMATNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs on the save button. Each failed check shows a message, moves focus to the control
        /// involved and returns before anything is saved. Save_MAT runs only after every check
        /// passes. Any exception lands in the catch block at the end, for example int.Parse on a
        /// non-numeric invoice number or reading a null sales selection.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The start entry records the form name, the method name and the current SaveFlag, so
            // the log shows whether a New or an Edit save was attempted.
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   Start.  SaveFlag : " + this.SaveFlag);
            long lngRes = 0;
            // Flag starts as "T". A failed New or Edit save sets it to "F", which the print step
            // below uses to skip the print prompt.
            string Flag = "T";
            string ErrorMessage = "";

            try
            {
                // The three pickers dtpDate, dtpChallanDate and dtpLrDate go through the same
                // Validate_Date_License check in that order. The first failure shows its message
                // and focuses that picker.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref ErrorMessage) == false)
                {
                    System.Windows.Forms.MessageBox.Show(ErrorMessage, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    dtpDate.Focus(); return;
                }
                // ErrorMessage is passed by ref, so it is reset before each call and each check
                // starts from an empty message.
                ErrorMessage = "";
                if (LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref ErrorMessage) == false)
                {
                    System.Windows.Forms.MessageBox.Show(ErrorMessage, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus(); return;
                }
                ErrorMessage = "";
                if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref ErrorMessage) == false)
                {
                    System.Windows.Forms.MessageBox.Show(ErrorMessage, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus(); return;
                }

                List<ABM6_Invoice.Defination.Invoice> objAdd_Invoice = new List<ABM6_Invoice.Defination.Invoice>();

                // The parsed number is kept for the duplicate prompts below, which show it and the
                // next number; for example 125 offers 126. An empty or non-numeric txtInvNo makes
                // int.Parse throw into the catch block.
                int duplicateInvoiceNo = int.Parse(txtInvNo.Text.ToString());

                // This duplicate test runs before saving and passes the prefix, suffix, number and
                // this.GvId. A hit stops the save here. A clash that Save_MAT itself reports comes
                // back as result 9 further down.
                bool IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), this.GvId);
                if (IsDuplicate == true)
                {
                    System.Windows.Forms.MessageBox.Show("Record No is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtInvNo.Focus(); return;
                }
                // The `as` cast gives null when nothing is selected or the item is not an
                // AmisysItem, and reading Value then throws into the catch block.
                long SalesAccId = (cmbSales.SelectedItem as AmisysItem).Value;
                // Picking the rate-difference or goods-return account as the sales account is
                // allowed only after the user answers Yes.
                if (SalesAccId == Program.oGlobal.RateDiffAcc || SalesAccId == Program.oGlobal.GoodsReturnAcc)
                {
                    System.Windows.Forms.DialogResult MyDialogResult1;
                    MyDialogResult1 = System.Windows.Forms.MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (MyDialogResult1 == System.Windows.Forms.DialogResult.No)
                    { cmbSales.Focus(); return; }
                }

                // Set_DataObject fills ObjInvoice from the controls, so the item, bill and
                // received checks below read the values just entered and must come after this
                // call.
                Set_DataObject();

                // An invoice with no item rows is refused outright, and focus returns to the group
                // selector.
                if (((ABM6_Invoice.Defination.Invoice)ObjInvoice).InvoiceItemDetail.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Add New Item First And Then Save", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    cmbGroup.Focus(); return;
                }
                // A zero bill amount needs an explicit Yes. No returns without saving.
                if ( ((ABM6_Invoice.BaseInvoice)ObjInvoice).BillAmt__IM_BillAmt == 0)
                {
                    System.Windows.Forms.DialogResult MyDialogResult1;
                    MyDialogResult1 = System.Windows.Forms.MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (MyDialogResult1 == System.Windows.Forms.DialogResult.No)
                        return;
                }   
                // Saving is blocked when ReceivedAmount exceeds the bill. A bill of 1000 with 1200
                // received is refused, while 1000 received against 1000 passes.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).BillAmt__IM_BillAmt < ((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount)
                {
                    System.Windows.Forms.MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                // SaveFlag selects insert or update. Any other value skips both branches and
                // leaves lngRes at 0 and Flag at "T". Nothing is saved, yet the code below still
                // runs Get_InvNo and may offer printing.
                if (this.SaveFlag == "New")
                {
                    if (this.alstcustomerNew.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        this.alstcustomerNew.Focus(); return;
                    }

                    // A New save sends an empty WhereCondition, while the Edit branch sends one
                    // keyed on IM_Id.
                    ObjInvoice.SaveFlag = this.SaveFlag;
                    ObjInvoice.WhereCondition = "";
                    lngRes = Program.ObjInvoiceDL.Save_MAT((ABM6_Invoice.BaseInvoice)ObjInvoice);
                    // A Save_MAT result of 9 is treated as the bill number already existing. It is
                    // tested before the success check, so this case never reaches the success
                    // message.
                    if (lngRes == 9)
                    {
                        string str = "Bill No " + duplicateInvoiceNo.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement bill no from " + duplicateInvoiceNo.ToString() + " to " + (duplicateInvoiceNo + 1).ToString() + " ???";

                        System.Windows.Forms.DialogResult MyDialogResult;
                        MyDialogResult = System.Windows.Forms.MessageBox.Show(str, "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                        switch (MyDialogResult)
                        {
                            case System.Windows.Forms.DialogResult.No:
                                txtInvNo.Focus();
                                break;
                            case System.Windows.Forms.DialogResult.Yes:
                                // Yes raises the number by one and calls btnSave_Click again, so
                                // every check and prompt runs once more. If that number also
                                // exists the prompt repeats, 125 to 126 to 127, each time as a
                                // nested call.
                                txtInvNo.Text = (duplicateInvoiceNo + 1).ToString();
                                btnSave_Click(sender, e);
                                break;
                        }
                        // Both answers end this call here. On Yes, the nested call has already
                        // done any clearing, printing and closing.
                        return;
                    }
                    // For New, any positive result counts as saved. The controls are cleared and
                    // the form stays open for the next invoice.
                    if (lngRes > 0)
                    {
                        this.LogMessage = "Record Saved Successfully.";
                        System.Windows.Forms.MessageBox.Show(this.LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);

                        Clear_Controls();
                    }
                    else
                    {
                        // A zero or negative result leaves the entries in place, and the grid is
                        // not rebuilt below, so the user can correct the data and save again.
                        this.LogMessage = "Record Not Saved.";
                        System.Windows.Forms.MessageBox.Show(this.LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                        Flag = "F";
                    }
                }
                else if (this.SaveFlag == "Edit")
                {
                    if (this.alstcustomerNew.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        this.alstcustomerNew.Focus(); return;
                    }

                    // GvId is taken from the loaded invoice's Id before saving. The same Id builds
                    // the "IM_Id=<id>" WhereCondition that picks the row to update.
                    this.GvId = Convert.ToInt64(((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = this.SaveFlag;
                    ObjInvoice.WhereCondition = "IM_Id=" + ((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id;
                    lngRes = Program.ObjInvoiceDL.Save_MAT((ABM6_Invoice.BaseInvoice)ObjInvoice);
                    // In Edit, a duplicate number is only reported; no increment is offered.
                    if (lngRes == 9)
                    {
                        string str = "Bill No " + duplicateInvoiceNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        System.Windows.Forms.MessageBox.Show(str);
                        txtInvNo.Focus();
                        return;
                    }
                    // Edit counts as updated only when the result is greater than 1. On success
                    // the form is cleared and closed, and execution still continues through the
                    // lines below.
                    if (lngRes > 1)
                    {
                        this.LogMessage = "Record Update Successfully.";
                        System.Windows.Forms.MessageBox.Show(this.LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);

                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        this.LogMessage = "Record is not Updated ";
                        System.Windows.Forms.MessageBox.Show(this.LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                        Flag = "F";
                    }
                }

                // The grid is marked unchanged after every save attempt that reaches this point,
                // whether it succeeded or not.
                this.blnGridChanged = false;

                // After a positive result, every row and column of the grid is removed and
                // AddColumns rebuilds the layout for a fresh entry.
                if (lngRes > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    this.AddColumns();
                }

                // Get_InvNo runs for every outcome that reaches this point, including a failed
                // save.
                Get_InvNo();

                this.alstcustomerNew.Focus();

                // The save result itself is passed to Direct_Print_AfterSave as the invoice Id to
                // print.
                long id = lngRes;
                // The same PrintFlag key is read twice with different defaults. Here the fallback
                // "InvoiceD" picks the report; below, the fallback "F" means no prompt. With the
                // key absent no printing is offered. With it set to "Challan", the prompt appears
                // and ChallanNew.rpt is used.
                string PrintFlag1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // After a successful save, Flag is taken from the INI setting. An "F" set by a
                // failed save above is kept, so printing is not offered.
                if (Flag != "F")
                    Flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (Flag != "F")
                {
                    System.Windows.Forms.DialogResult MyDialogResult;
                    MyDialogResult = System.Windows.Forms.MessageBox.Show("Do You want to Print Invoice ? ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    // Declining to print closes the form when DirectFlag is "T". It returns in
                    // either case, which skips the end log entry.
                    if (MyDialogResult == System.Windows.Forms.DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        this.alstcustomerNew.Focus();
                        return;
                    }
                    // Yes prints with the report chosen by PrintFlag1.
                    Direct_Print_AfterSave(id, PrintFlag1);
                }
                else
                {
                    this.alstcustomerNew.Focus();
                }

                if (Flag == "F")
                {
                    this.alstcustomerNew.Focus(); 
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   End.");
                // With DirectFlag "T", the form closes on every path that reaches this point.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
            }
            catch (Exception Exc)
            {
                // The error is shown and written to the exception log, not rethrown, so the form
                // stays open with whatever the user entered.
                LogMessage = "Err ~ " +
                             this.Name + " ~  " +
                             System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Exc.Message +
                             " Source : " + Exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the report data for invoice Id and picks a report file from PrintFlag. It then
        /// prints directly or opens a preview, depending on chkPrintPreview. Errors are shown and
        /// logged the same way as in btnSave_Click.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // The report data is cleared first. Then the next call copies invoice Id into it,
                // together with "Duplicate", an empty string, PrintFlag and 'Y'.
                int iRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string RptName = "";

                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, "Duplicate", "", PrintFlag, 'Y');


                ABM_6.Reports.Master.rptViewerCustomer rsc = new ABM_6.Reports.Master.rptViewerCustomer();

                // The PrintFlag values Challan, Transport, Invoice and InvoiceD map to
                // ChallanNew.rpt, Transport.rpt, Invoice.rpt and InvoiceD.rpt. Any other value
                // leaves both report names empty.
                if (PrintFlag == "Challan")
                {
                    rsc.ReportName = "ChallanNew.rpt";
                    RptName = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {

                    rsc.ReportName = "Transport.rpt";
                    RptName = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {

                    rsc.ReportName = "Invoice.rpt";
                    RptName = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    rsc.ReportName = "InvoiceD.rpt";
                    RptName = "InvoiceD.rpt";
                }

                rsc.ReportPath = Program.oGlobal.RptPath;

                // The viewer is set for three parameter fields. Only strParameter[0],
                // Program.oGlobal.MacId, is filled before direct printing.
                rsc.ParameterFieldCount = 3;

                // The export setting is read from the SalesInvoiceList section, with "F" as its
                // default.
                rsc.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");

                string[] strParameter = new string[10];

                strParameter[0] = Program.oGlobal.MacId.ToString();


                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();

                // With preview off, the report goes straight to the printer through the static
                // MyDirect_PrintToPrinter, given RptName, the report path, a count of 3 and the
                // parameters. With preview on, the viewer gets MacId as item[0] and is shown.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, strParameter);
                }
                else
                {
                    rsc.item[0] = Program.oGlobal.MacId.ToString();


                    rsc.Show();
                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " +
                             this.Name + " ~  " +
                             System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Exc.Message +
                             " Source : " + Exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a packed string into four comma-ended parts plus a remainder and writes them into
        /// row intRow. Part 1 goes to column 31, part 2 (parsed as a double) to column 5, part 3 to
        /// column 34 and part 4 to column 2; the remainder is appended to column 34 unless it is
        /// "#". For example, "A,18,X,500,#" gives 31="A", 5="18", 34="X" and 2="500". With "B" as
        /// the last part, column 34 becomes "XB".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string s = strPerc;

                string Tax,Tax01Desc;
                double Tax01Perc;

                // Each step takes the text before the next comma and keeps what follows it. The
                // Substring length s.Length - part.Length - 1 covers everything after that comma,
                // because the comma sits at index part.Length. With fewer than four commas,
                // IndexOf returns -1 and Substring throws; the catch reports it before any cell of
                // the row is written.
                Tax = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - Tax.Length - 1);

                Tax01Desc = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - Tax01Desc.Length - 1);
                Tax01Perc = Convert.ToDouble(Tax01Desc);

                string Tax01Des;
                Tax01Des = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - Tax01Des.Length - 1);

                string Amt, strChargeOn;
                Amt = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - Amt.Length - 1);
                strChargeOn = s;

                dataGridView1[31, intRow].Value = Tax;
                dataGridView1[5, intRow].Value = Tax01Perc.ToString();

                dataGridView1[34, intRow].Value = Tax01Des;
                dataGridView1[2, intRow].Value = Amt;

                // With "#", column 34 keeps only the third part. Any other remainder, including an
                // empty one, is appended to it.
                if (strChargeOn == "#")
                {
                    dataGridView1[34, intRow].Value = Tax01Des;
                }
                else
                {
                    dataGridView1[34, intRow].Value = Tax01Des + strChargeOn;
                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " +
                             this.Name + " ~  " +
                             System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Exc.Message +
                             " Source : " + Exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes ObjInvoice's stored totals, charges and taxes into the last 33 rows of
        /// dataGridView1, counted back from Rows.Count, so the grid must already hold those summary
        /// rows. With fewer than 33 rows an index goes negative and the catch reports it. Column 3
        /// takes the descriptions, column 35 the amounts, and ReversSetChargesPerc fills the other
        /// cells of each charge or tax row.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
               
                // Row layout counted back from Rows.Count: -33 TotalAmt01, -32 to -28
                // Charges01-05, -27 TotalAmt02, -26 to -22 Tax01-05, -21 TotalAmt03, -20 to -16
                // Charges06-10, -15 TotalAmt04, -14 to -10 Tax06-10, -9 TotalAmt05, -8 to -4
                // Charges11-15, -3 TotalAmt06, -2 round-off, -1 bill amount. With 40 rows,
                // TotalAmt01 lands in row 7 and the bill amount in row 39.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TotalAmt01__IM_TotalAmt01.ToString();

                // Each charge or tax row is filled in three steps: description, then the packed
                // percentage string, then the amount. ReversSetChargesPerc writes only columns 31,
                // 5, 34 and 2, so it leaves columns 3 and 35 alone. A null description makes
                // ToString throw, and the rows after it stay unfilled.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges01Desc__IM_Charges01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges03Perc__IM_Charges03Perc); 
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges04Perc__IM_Charges04Perc); 
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges05Amt__IM_Charges05Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges10Amt__IM_Charges10Amt.ToString();
               
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Charges15Amt__IM_Charges15Amt.ToString();

                // The last three rows hold TotalAmt06, the round-off and the final bill amount, so
                // the bill amount always sits in the grid's last row.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " +
                             this.Name + " ~  " +
                             System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Exc.Message +
                             " Source : " + Exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
