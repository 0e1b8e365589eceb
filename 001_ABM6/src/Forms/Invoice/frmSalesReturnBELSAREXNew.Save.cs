/*
 * Saves a sales return from the form, prints it, and fills the charge and tax summary rows of the
 * item grid from a loaded invoice. The save handler checks the tax-type account, three dates, the
 * bill number and the item list. It then hands ObjInvoice and ObjreferenceMLst to
 * Save_SalesReturn, either as a new record or as an update keyed on IM_Id. Its return code drives
 * what follows: 9 means the bill number is taken, a positive value clears and rebuilds the grids,
 * and an INI key decides whether printing is offered through Direct_Print_AfterSave.
 * FillSetChargesAndTotal writes the summary rows counted back from the bottom of dataGridView1,
 * calling ReversSetChargesPerc to split each packed percentage string into grid cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;

using System.Reflection;
using ObbeNix;
using ClassLibrary1;
using ABM6_Invoice.Defination;
using ABM6_reference;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnBELSAREXNew : Form
    {
        /// <summary>
        /// Handles the Save button for both SaveFlag modes. Each early exit shows a message and
        /// moves focus to the control to correct. Any exception, including one from a non-numeric
        /// invoice number, ends in the catch block as a logged message box.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // A TaxFree return is refused while cmbSales is empty, and the warning names the
                // Goods Return Account variable as the missing setting.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (cmbSales.Text == "")
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                long lResult = 0;
                // strRefresh starts at "T"; only a failed save or the INI read further down turns
                // it to "F".
                string strRefresh = "T";
                string strMsg;

                //Validate Date
                strMsg = "";
                // The three dates are checked in turn and the first failure stops the save. strMsg
                // is cleared before each call, so text from an earlier check is not shown for a
                // later date.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();

                    return;
                }
                strMsg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();

                    return;
                }
                strMsg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();

                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> ObjInvoiceLst = new List<ABM6_Invoice.Defination.Invoice>();

                // int.Parse throws on an empty or non-numeric invoice number, which jumps to the
                // catch block. BillNo is kept for the duplicate prompts below, where for example
                // 105 is offered as 106.
                Int32 BillNo = int.Parse(txtInvNo.Text.ToString());
                bool IsAvail;
                // The duplicate check combines prefix, suffix and number and also passes GvId. A
                // hit stops here, before Set_DataObject runs.
                IsAvail = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);

                if (IsAvail)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }


                // Set_DataObject runs before the item-count check, so that check sees
                // ObjInvoice.InvoiceItemDetail as it stands after this call.
                Set_DataObject();


                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                // SaveFlag selects insert or update. If it is neither "New" nor "Edit", nothing is
                // saved and lResult stays 0 through the steps below.
                if (SaveFlag == "New")
                {
                    // The customer check comes after the item check and is repeated identically in
                    // the Edit branch.
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstCustomer.Focus();
                        return;
                    }
                    
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // New records go out with an empty WhereCondition, and ObjreferenceMLst is
                    // passed alongside the invoice in both modes.
                    lResult = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice,ObjreferenceMLst);

                    // The code 9 is tested before the generic success test; since 9 is also above
                    // zero, it would otherwise be reported as a saved record.
                    if(lResult == 9)
                    {
                        string str = "Bill No " + BillNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        str = str + " Do you want to incerement bill no from " + BillNo.ToString() + " to " + (BillNo+1).ToString() + " ???";

                        // Both answers return. Yes writes BillNo+1 into txtInvNo and calls this
                        // handler again, so every validation and the duplicate check rerun with
                        // the new number. Another 9 prompts again with the next number, for
                        // example 106 after 105 and then 107.
                        switch (MessageBox.Show(str, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (BillNo+1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                   
                    }

                    // In New mode any positive result counts as saved and clears the controls.
                    // Zero or a negative result leaves the entry on screen and sets strRefresh to
                    // "F", so no print question follows.
                    if (lResult > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strRefresh = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstCustomer.Focus();
                        return;
                    }

                    // ItemId takes the record id before the update, and the same id builds the
                    // update filter: for example, Id__IM_Id 42 gives WhereCondition "IM_Id=42".
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lResult = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);

                    // In Edit mode a 9 is only reported; moving to the next number is not offered.
                    if (lResult == 9)
                    {
                        string str = "Bill No " + BillNo.ToString() + "   Already Exists " + System.Environment.NewLine;

                        MessageBox.Show(str);
                        txtInvNo.Focus();
                        return;
                    }


                    // An update counts as successful only when the result is above 1, while the
                    // New branch accepts anything above 0. A result of exactly 1 is reported as
                    // not updated, yet the grid rebuild further down still runs because it tests
                    // lResult > 0.
                    if (lResult > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        // On a good update the form closes at the end, after the print question.
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strRefresh = "F";
                    }
                }

                // Get_InvNo runs for every outcome that reaches this point, whether or not the
                // save worked.
                Get_InvNo();

                // blnGridChanged is reset regardless of the save result.
                blnGridChanged = false;

                // After a positive result, both grids lose their rows and columns so that
                // Set_DataGridView and then AddColumns rebuild them from an empty state.
                if (lResult > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();

                    Set_DataGridView();
                    AddColumns();
                }


                // Focus returns to the customer list before the print step.
                alstCustomer.Focus();

                // Inv keeps the save result and is passed to Direct_Print_AfterSave as the id of
                // the record to print.
                long Inv = lResult;

                string PrintFlag;

                // PrintFlag names the report layout and defaults to "InvoiceD" when the key is
                // missing. It is also the word shown in the print question.
                PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");

                // After a successful save, strRefresh is read from the same PrintFlag key, this
                // time with a default of "F". A failed save keeps the "F" set above. The print
                // question is skipped when the save failed or the key is missing or set to "F".
                if (strRefresh != "F")
                    strRefresh = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                if (strRefresh != "F")
                {
                    DialogResult result1 = MessageBox.Show("Do You want to Print " + PrintFlag, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result1 == DialogResult.No)
                    {
                        // Answering No skips printing but closes the form in the same cases as the
                        // check below, then returns before reaching that check.
                        if (DirectFlag == "T" || (SaveFlag == "Edit" && lResult > 1))
                            Close();

                        alstCustomer.Focus();
                        return;
                    }
                    else
                    {
                        // Yes prints the saved record with the layout named by PrintFlag, then
                        // flow continues to the close check below.
                        Direct_Print_AfterSave(Inv, PrintFlag);
                    }
                }
                else
                {
                    alstCustomer.Focus();
                }

                // When the form was opened with DirectFlag "T", or after a good update, it closes
                // after a save whether or not anything was printed.
                if(DirectFlag =="T" || (SaveFlag == "Edit" && lResult > 1))
                Close();

                if (strRefresh == "F")
                {
                    alstCustomer.Focus();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message combines the form name, the method name found by reflection, the
                // exception text and its source. It is both shown and written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the report table for one invoice and then either prints it directly or opens the
        /// report viewer. The table is emptied with Delete_rpt_invoice(0) and refilled from invoice
        /// Id, marked "Duplicate", with PrintFlag and 'Y' as the remaining arguments.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string rptname = "";

                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, "Duplicate", "", PrintFlag, 'Y');



                ABM_6.Reports.Master.rptViewerCustomer frmrptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();

                // Only the four PrintFlag values Challan, Transport, Invoice and InvoiceD select a
                // report. Any other value leaves ReportName unset and rptname empty, and the print
                // call below then receives that empty name.
                if (PrintFlag == "Challan")
                {
                    frmrptViewerCustomer.ReportName = "ChallanNew.rpt";
                    rptname = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    frmrptViewerCustomer.ReportName = "Transport.rpt";
                    rptname = "Transport.rpt";

                }
                else if (PrintFlag == "Invoice")
                {
                    frmrptViewerCustomer.ReportName = "Invoice.rpt";
                    rptname = "Invoice.rpt";

                }
                else if (PrintFlag == "InvoiceD")
                {
                    frmrptViewerCustomer.ReportName = "InvoiceD.rpt";
                    rptname = "InvoiceD.rpt";

                }
                frmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                frmrptViewerCustomer.ParameterFieldCount = 3;
                // ExportFlag is read from the SalesInvoiceList section rather than
                // SalesInvoiceNew, and defaults to "F".
                frmrptViewerCustomer.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");

                // Three parameter fields are declared, but the array has ten slots and only
                // item[0] is filled, with the machine id from Program.oGlobal.MacId.
                string[] item = new string[10];

                item[0] = Program.oGlobal.MacId.ToString();

                PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();

                // The preview checkbox chooses the path. When unchecked, the static
                // MyDirect_PrintToPrinter prints with the same report name, path, parameter count
                // and item array. When checked, the viewer's own item[0] is set and the viewer is
                // shown modelessly, so this method returns while it stays open.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, item);
                }
                else
                {
                    frmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    frmrptViewerCustomer.Show();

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
        /// Splits a packed string of the form status,percent,description,variable,suffix and writes
        /// the parts into row intRow. Status goes to column 31, percent to column 5, variable to
        /// column 2 and description to column 34. For example, "A,5,Freight,VAR1,#" yields A, 5,
        /// Freight, VAR1 and suffix "#".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                // With fewer than four commas, IndexOf returns -1 and Substring throws into the
                // catch. No cells are written in that case, because every write comes after the
                // parsing.
                string tmpCharPerc = "";
                string tmpUnity;

                tmpCharPerc = strPerc;

                string tmpStatus = tmpCharPerc.Substring(0, tmpCharPerc.IndexOf(','));

                // Each cut keeps the remaining length minus the field taken minus one comma. For
                // example, 18 characters minus "A" and its comma leaves "5,Freight,VAR1,#", which
                // is 16 characters.
                tmpCharPerc = tmpCharPerc.Substring(tmpCharPerc.IndexOf(',') + 1, tmpCharPerc.Length - tmpStatus.Length - 1);

                string tmpStrPerc = tmpCharPerc.Substring(0, tmpCharPerc.IndexOf(','));
                tmpCharPerc = tmpCharPerc.Substring(tmpCharPerc.IndexOf(',') + 1, tmpCharPerc.Length - tmpStrPerc.Length - 1);

                double tmpPer = Convert.ToDouble(tmpStrPerc);

                string desc = tmpCharPerc.Substring(0, tmpCharPerc.IndexOf(','));

                tmpCharPerc = tmpCharPerc.Substring(tmpCharPerc.IndexOf(',') + 1, tmpCharPerc.Length - desc.Length - 1);

                string strADvariable = tmpCharPerc.Substring(0, tmpCharPerc.IndexOf(','));

                tmpCharPerc = tmpCharPerc.Substring(tmpCharPerc.IndexOf(',') + 1, tmpCharPerc.Length - strADvariable.Length - 1);

                // Everything after the fourth comma becomes the suffix, including any further
                // commas.
                tmpUnity = tmpCharPerc;

                dataGridView1[31, intRow].Value = tmpStatus;
                // The percent is written back through double.ToString, so "5.00" is stored as "5".
                dataGridView1[5, intRow].Value = tmpPer.ToString();
                dataGridView1[34, intRow].Value = desc;
                dataGridView1[2, intRow].Value = strADvariable;


                // A suffix of "#" leaves the bare description in column 34. Any other suffix is
                // appended, so "Freight" with "%" gives "Freight%".
                if (tmpUnity == "#")
                {
                    dataGridView1[34, intRow].Value = desc;
                }
                else
                {
                    dataGridView1[34, intRow].Value = desc + tmpUnity;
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
        /// Fills the summary block from the loaded invoice. The grid needs at least 33 rows,
        /// because the block occupies the last 33 and each row is addressed as Rows.Count minus an
        /// offset. With 40 rows, TotalAmt01 lands in row 7 and the bill amount in row 39. An
        /// exception, such as ToString on a null field, stops at that row and leaves the rows
        /// already written in place.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {

                // The block runs in this order: subtotal, five charges, subtotal, five taxes,
                // subtotal, five charges, subtotal, five taxes, subtotal, five charges, subtotal,
                // round-off, bill amount. Column 3 takes a line's description and column 35 its
                // amount; subtotal rows get only an amount.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Each charge or tax line is written in three steps: the description into column
                // 3, then ReversSetChargesPerc fills columns 31, 5, 34 and 2, then the amount goes
                // into column 35.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The last two rows hold the round-off and the final bill amount, with no
                // description or percent.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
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
