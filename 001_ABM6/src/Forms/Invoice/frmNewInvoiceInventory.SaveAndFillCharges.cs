/*
 * Saves an inventory invoice, optionally prints it afterwards, and writes stored charge, tax and
 * total values back into the bottom rows of the item grid. btnSave_Click validates the dates, the
 * customer and the invoice number, builds ObjInvoice through Set_DataObject, and calls
 * Save_Inventory in "New" or "Edit" mode. A result of 9 is treated as an invoice-number collision,
 * and any other positive result as success. The same INI key then decides whether to offer
 * printing through Direct_Print_AfterSave, which fills a report table and either prints directly
 * or opens a viewer. FillSetChargesAndTotal writes the invoice's amounts into the last 33 grid
 * rows by offset from Rows.Count, and uses ReversSetChargesPerc to split each packed percentage
 * string into four cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using ClassLibrary1;
using ExpandableGridView;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using LorraTor;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceInventory : Form
    {
        /// <summary>
        /// Runs the checks in a fixed order and returns at the first failure with a warning and
        /// focus on the offending control, so nothing is saved unless every earlier check passed.
        /// The save branch is chosen by the form's SaveFlag string; a value other than "New" or
        /// "Edit" skips both branches and leaves saveResult at 0.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            // Any exception in the whole save path, including a parse failure of the invoice
            // number, ends here, is shown to the user and goes to the exception log; no partial
            // rollback is done in this method.
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Holds the value returned by Save_Inventory; it is later passed to printing as
                // the invoice Id, so it must stay 0 when no save happened.
                long saveResult = 0;
                string strFlag = "T";
                string strMessage = "";
                // Each date control is checked only while it is both visible and enabled, so
                // hidden or locked dates are never validated against the license.
                if (dtpDate.Visible && dtpDate.Enabled)
                {
                    if (!MyString.Validate_Date_License(dtpDate.Value, ref strMessage))
                    {
                        MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpDate.Focus();
                        return;
                    }
                }
                if (dtpChallanDate.Visible && dtpChallanDate.Enabled)
                {
                    // strMessage is passed by ref, so it is cleared before each call and every
                    // check starts from an empty message.
                    strMessage = "";
                    if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strMessage))
                    {
                        MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpChallanDate.Focus();
                        return;
                    }
                }
                if (dtpLrDate.Visible && dtpLrDate.Enabled)
                {
                    strMessage = "";
                    if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strMessage))
                    {
                        MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }
                // A customer is required; an empty SelText on the customer list blocks saving
                // before any database call.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> ListInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // The original number is kept for the collision prompt below. int.Parse throws on
                // empty or non-numeric text, which lands in the outer catch.
                int oldInvoiceNo = int.Parse(txtInvNo.Text.ToString());
                // The uniqueness check uses prefix, suffix and number together, with GvId passed
                // as well, so the same number under another prefix or suffix does not count as a
                // duplicate.
                bool isDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_Suffix(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId,0);
                if (isDuplicate == true)
                {
                    MessageBox.Show("Invoice No  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;

                }
                // ObjInvoice is read immediately after this call, so the item-count and amount
                // checks below rely on it having been filled from the form first.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // Only a received amount strictly greater than the bill amount is rejected; equal
                // amounts are allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;

                    }
                    ObjInvoice.SaveFlag = SaveFlag;
                    // An empty WhereCondition marks an insert. The Edit branch sets it to the row
                    // filter instead.
                    ObjInvoice.WhereCondition = "";
                    saveResult = Program.ObjInvoiceDL.Save_Inventory(ObjInvoice);
                    // A result of 9 must be tested before the "> 0" success test, because 9 is
                    // also positive. Choosing Yes bumps the number, for example 105 to 106, and
                    // calls this handler again. All validation, including the duplicate check,
                    // repeats, and if 106 also collides the prompt appears again. The return
                    // afterwards stops the outer call from continuing with the stale result 9.
                    if (saveResult == 9)
                    {
                        string strshow = "Bill No " + oldInvoiceNo.ToString() + "   Already Exists " + Environment.NewLine;
                        strshow = strshow + " Do you want to incerement bill no from " + oldInvoiceNo.ToString() + " to " + (oldInvoiceNo + 1).ToString() + " ???";
                        DialogResult d = MessageBox.Show(strshow, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (d)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();  
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (oldInvoiceNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // On a successful insert the form is cleared for the next invoice, but it
                    // stays open unless DirectFlag closes it later.
                    if (saveResult > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Marks the failed insert in strFlag; execution still falls through to the
                        // shared post-save steps below.
                        strFlag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;

                    }
                    // The Id of the invoice being edited is copied to ItemId before the update
                    // call.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = SaveFlag;
                    // Restricts the update to the edited invoice; for example Id 42 gives the
                    // condition "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    saveResult = Program.ObjInvoiceDL.Save_Inventory(ObjInvoice);
                    // In edit mode a collision is only reported; unlike a new invoice, the number
                    // is not incremented and the user must change it by hand.
                    if (saveResult == 9)
                    {

                        string strshow = "Bill No " + oldInvoiceNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strshow);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (saveResult > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close does not end this method, so after a successful update execution
                        // continues into the invoice-number refresh and print logic below.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strFlag = "F";
                    }
                }
                // Reached after every save attempt that did not return early, whether it succeeded
                // or failed.
                Get_InvNo();
                blnGridChanged = false;
                // The grid is rebuilt only after a successful save: rows and columns are both
                // cleared and AddColumns recreates the layout, so a failed save keeps the user's
                // lines for correction.
                if (saveResult > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();
                // The save result is used as the invoice Id for the print step.
                long id = saveResult;
                string strPrint = "InvoiceD";
                // Both reads use the same "PrintFlag" key. When the key is missing, strPrint
                // becomes "InvoiceD" and strFlag becomes "F", so no print prompt appears. When the
                // key holds "Invoice", both become "Invoice", the prompt appears and the Invoice
                // report is used.
                strPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", strPrint);
                strFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                // Whether the user is asked to print depends only on the INI value read above, not
                // on saveResult.
                if (strFlag != "F")
                {
                    DialogResult res = MessageBox.Show("Do You want to Print " + strPrint," ",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                    if (res == DialogResult.No)
                    {
                        // With DirectFlag "T" the form closes when printing is declined. Otherwise
                        // focus returns to the customer list.
                        if (DirectFlag == "T")
                        {
                            Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    Direct_Print_AfterSave(id, strPrint);
                }
                else
                {
                    cmbSales.Focus(); 
                }
                // Reached after printing, or when no print prompt was shown; DirectFlag "T" closes
                // the form in both cases.
                if (DirectFlag == "T")
                {
                    Close();
                }
                if (strFlag == "F")
                {
                    cmbSales.Focus();
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Same error format as the other handlers in this form: form name, method name,
                // message and source, shown and written to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the report table for one invoice and prints it. Delete_rpt_invoice(0) clears
        /// the table first, so the rows inserted next are the only ones the report reads. The rows
        /// are copied from invoice Id with the "Duplicate" label and the chosen print flag.
        /// PrintFlag selects one of four report files; any other value leaves str empty and
        /// ReportName unset.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int del = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string str = "";
                // The insert must come after the delete and before the viewer or printer runs,
                // since both read the table filled here.
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice_Inventory(Id, "Duplicate", "", PrintFlag, 'Y');
                rptViewerCustomer frm = new rptViewerCustomer();
                if (PrintFlag == "Challan")
                {
                    frm.ReportName = "ChallanNew.rpt";
                    str = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    frm.ReportName = "Transport.rpt";
                    str = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    frm.ReportName = "Invoice.rpt";
                    str = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    frm.ReportName = "InvoiceD.rpt";
                    str = "InvoiceD.rpt";
                }
                frm.ReportPath = Program.oGlobal.RptPath;
                // The report takes three parameters, but only the first slot of the ten-element
                // array is filled, with the machine id.
                frm.ParameterFieldCount = 3;
                frm.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();
                // The form's preview checkbox decides the output. Unchecked, the report goes
                // straight to the printer through the static helper, which is given the report
                // file name, path, parameter count and array. Checked, a viewer window opens with
                // the same first parameter.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(str, Program.oGlobal.RptPath, 3, item);
                }
                else
                {
                    
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    // Show is modeless, so this method returns while the viewer is still open.
                    frm.Show(); 
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Splits a packed string of five comma-separated fields into grid cells of one row. For
        /// example, "X,5.5,Y,12,#" gives AcPercFlag "X", ChargesPerc "5.5", ChargesFlagAddLess "Y"
        /// and Acid "12", and the final "#" leaves ChargesFlagAddLess unchanged. All parsing
        /// finishes before any cell is written, so a malformed string changes nothing in the row.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strCharges = "";
                strCharges = strPerc;
                string strchargesPerc = strCharges.Substring(0, strCharges.IndexOf(','));
                // Length minus the removed field minus one for the comma equals everything after
                // the first comma, so each step drops exactly one leading field.
                strCharges = strCharges.Substring(strCharges.IndexOf(',') + 1, strCharges.Length - strchargesPerc.Length - 1);

                string strcharges = strCharges.Substring(0, strCharges.IndexOf(','));
                double charges = System.Convert.ToDouble(strcharges); 
                strCharges = strCharges.Substring(strCharges.IndexOf(',') + 1, strCharges.Length - strcharges.Length - 1);

                string strAcId = strCharges.Substring(0, strCharges.IndexOf(','));
                strCharges = strCharges.Substring(strCharges.IndexOf(',') + 1, strCharges.Length - strAcId.Length - 1);

                string strChargesFlag;
                // With fewer than four commas, IndexOf returns -1 at some step and Substring
                // throws ArgumentOutOfRangeException before any cell is written.
                string strAccountId = strCharges.Substring(0, strCharges.IndexOf(','));
                strCharges = strCharges.Substring(strCharges.IndexOf(',') + 1, strCharges.Length - strAccountId.Length - 1);
                strChargesFlag = strCharges;

                dataGridView1[(int)GvInvoiceEditOrder.AcPercFlag, intRow].Value = strchargesPerc;
                dataGridView1[(int)GvInvoiceEditOrder.ChargesPerc, intRow].Value = charges.ToString();
                dataGridView1[(int)GvInvoiceEditOrder.ChargesFlagAddLess, intRow].Value = strAcId;
                dataGridView1[(int)GvInvoiceEditOrder.Acid, intRow].Value = strAccountId;
                // A final field of "#" means no suffix. Any other final field is appended to the
                // third field; for example "Y" with "Z" gives "YZ".
                if (strChargesFlag == "#")
                {
                    dataGridView1[(int)GvInvoiceEditOrder.ChargesFlagAddLess, intRow].Value = strAcId; 
                }
                else
                {
                    dataGridView1[(int)GvInvoiceEditOrder.ChargesFlagAddLess, intRow].Value = strAcId + strChargesFlag; 
                }

            }
            catch (Exception ex)
            {
                // Errors are caught here, so a bad string for one row does not stop the caller
                // from filling the following rows.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the invoice's totals, charges and taxes into a fixed block of 33 rows at the end
        /// of the grid, addressed from the bottom. From offset 33 to offset 1 the order is:
        /// TotalAmt01, charges 1 to 5, TotalAmt02, taxes 1 to 5, TotalAmt03, charges 6 to 10,
        /// TotalAmt04, taxes 6 to 10, TotalAmt05, charges 11 to 15, TotalAmt06, round off, and bill
        /// amount. With 40 rows, TotalAmt01 goes to row 7 and the bill amount to row 39.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The grid must already hold at least 33 rows. Otherwise the negative row index
                // throws, the catch below reports it, and cells written before the failure stay
                // filled.
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                //Charge 01 ..
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge row is written as description, then the four cells parsed from the
                // packed percentage, then the amount. Parse errors are caught inside
                // ReversSetChargesPerc, so the amount is still written.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                //Charge 02
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                //Charge 03
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                //Charge 04
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                //Charge05
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                //Total Amt2
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                //Tax01
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                // Tax rows use the same three-step pattern as charge rows. Total rows only receive
                // an Amount value.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                //Tax02
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                //Tax03
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                //Tax04
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                //Tax05
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                //Total3
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                //Charges06
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                // The second charge block, six to ten, sits between TotalAmt03 and TotalAmt04,
                // twenty to sixteen rows from the end.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                //Charges07
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                //Charges08
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                //Charges09
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                //Charges10
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                //Total4
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                //tax06
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                // The second tax block, six to ten, runs from offset 14 to offset 10.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc );
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                //tax07
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                //tax08
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                //tax09
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                //tax010
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                //total5
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                //Charge11
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                // The last charge block, eleven to fifteen, runs from offset 8 to offset 4. It is
                // followed by TotalAmt06, round off and bill amount in the final three rows.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                //Charges12
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                //Charges13
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                //Charges14
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                //Charges15
                dataGridView1[(int)GvInvoiceEditOrder.AcName, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                //Total6 
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                //Round Off
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                //Bill Amt
                dataGridView1[(int)GvInvoiceEditOrder.Amount, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                
            }
            catch (Exception ex)
            {
                // A null description or amount makes ToString throw. That ends the fill at that
                // row and reports it here, and rows below it keep their previous values.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
