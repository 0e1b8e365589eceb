/*
 * Saves a purchase return invoice and loads its stored charges, taxes and totals back into the
 * grid. btnSave_Click checks the three dates, the customer and the invoice number, fills
 * ObjInvoice through Set_DataObject, and passes it to ObjPurchaseDL.Save_PurchaseInventory_Return
 * as a new record or as an update chosen by SaveFlag. A return code of 9 means the bill number is
 * taken, and any positive code means success. FillSetChargesAndTotal writes ObjInvoice's charge,
 * tax, subtotal, round-off and bill amounts into the last 33 grid rows, counted from the end. For
 * each charge and tax row it calls ReversSetChargesPerc, which splits a five-part comma-separated
 * string into grid cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;
using System.Reflection;
using ClassLibrary1;
using CrystalDecisions.Shared;
using System.Web.Script.Serialization;
using ABM6_Item;
using ABM6_Account;
using ABM6_Challan;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnInventoryNew : Form
    {
        #region "frmPurchaseReturnInventoryNew Events..."

        /// <summary>
        /// Each failed check shows a warning, moves focus to the control involved and returns
        /// before anything is saved. Any exception, such as a non-numeric invoice number, is caught
        /// at the bottom, shown and written to the exception log.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Early returns skip the matching End entry, so a Start entry without an End means
                // the handler stopped at a check or threw.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                long result = 0;
                bool bRet;


                string ErrMsg = "";
                // Validate_Date_License reports failure through its return value and hands back
                // the text to show in ErrMsg by reference.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref ErrMsg))
                {
                    MessageBox.Show(ErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }


                // ErrMsg is reset before each date check so that text left by an earlier call
                // cannot appear in a later warning.
                ErrMsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpOrderDate.Value, ref ErrMsg))
                {
                    MessageBox.Show(ErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }


                ErrMsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref ErrMsg))
                {
                    MessageBox.Show(ErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }



                // This customer check runs again inside both the New and Edit branches, so a blank
                // selection is refused here before any data work starts.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }


                List<ABM6_Invoice.Defination.Purchase> Inventory = new List<ABM6_Invoice.Defination.Purchase>();
                // int.Parse throws on empty or non-numeric text. The outer catch then reports it
                // as an error instead of a validation warning. The parsed number is kept for the
                // renumbering prompt below.
                int intBillNo = int.Parse(txtInvNo.Text.ToString());

                // The duplicate test covers the prefix, number and suffix together, along with
                // GvId. A match stops the save before Set_DataObject runs.
                bRet = ObjPurchaseDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (bRet)
                {
                    MessageBox.Show("Invoice No  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // The item count and amount checks that follow read ObjInvoice, so it has to be
                // filled from the form first.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // Only a received amount strictly larger than the bill is refused. With a bill of
                // 1000, a received amount of 1200 is blocked and 1000 is accepted.
                if ((ObjInvoice.BillAmt__IM_BillAmt) < (ObjInvoice.ReceivedAmount))
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only "New" and "Edit" reach the data layer. With any other SaveFlag, result
                // stays 0 and the code falls through to Get_InvNo and the focus changes without
                // saving.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition goes with SaveFlag "New", while the Edit branch sets
                    // a condition naming the record's IM_Id.
                    ObjInvoice.WhereCondition = "";
                    result = ObjPurchaseDL.Save_PurchaseInventory_Return(ObjInvoice);

                    // A code of 9 means the bill number was taken when the data layer saved. For
                    // bill 105 the prompt offers 106. Yes writes 106 into txtInvNo and runs the
                    // whole handler again, so every check and the duplicate test repeat, and the
                    // prompt can come back if 106 is also taken. Both answers return, so the
                    // success test below never sees a 9.
                    if (result == 9)
                    {
                        String Msg = "Bill No " + intBillNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + intBillNo.ToString() + " to " + (intBillNo + 1) .ToString()+ " ???";

                        switch (MessageBox.Show(Msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (intBillNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }


                    // Any positive result counts as saved. Zero or a negative result shows the
                    // warning and leaves the form filled so the user can retry.
                    if (result > 0)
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

                    // ItemId takes the record id of the invoice being edited, read from ObjInvoice
                    // after Set_DataObject.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update targets one row by its id. An Id__IM_Id of 42 gives the condition
                    // "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    result = ObjPurchaseDL.Save_PurchaseInventory_Return(ObjInvoice);

                    // Unlike a new save, a duplicate bill number on edit is only reported. No
                    // renumbering is offered, and the user must change the number by hand.
                    if (result == 9)
                    {
                        String Msg = "Bill No " + intBillNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(Msg);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (result > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // A successful update closes the form after clearing it. A successful new
                        // save keeps the form open for the next entry.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

                // Get_InvNo runs after every attempt that reaches here, whether it succeeded or
                // failed with a code other than 9.
                Get_InvNo();

                blnGridChanged = false;
                // The grid is rebuilt only after a positive result. Rows and columns are both
                // cleared, and AddColumns recreates the column layout, so a failed save keeps the
                // entered lines.
                if (result > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();

                }
                alstcustomerNew.Focus();
                long id = result;

                string SetFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "PrintFlag", "InvoiceD");


                // When DirectFlag is "T" the form closes after any attempt that gets this far,
                // whatever the result.
                if (DirectFlag == "T")
                {
                    Close();
                }
                cmbSales.Focus();


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error text joins the form name, method name, exception message and source.
                // The same string is shown and then logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        private void ReversSetChargesPerc(int intRow, String strPerc)
        {
            try
            {
                String strMass = "";
                String strChargeId = "";
                String strAmt = "";
                String strAcId = "";
                String strSilterCh = "";
                double dAmt = 0.0;
                String strratePer = "";
                String strRateValue = "";

                // Each step cuts the text before the first comma as the next field, then keeps
                // only what follows that comma. The length Length - field.Length - 1 is exactly
                // the rest after the comma. "A,12.5,B,C,D" gives A, then 12.5, then B, then C,
                // leaving D as the final part.
                strMass = strPerc;
                strChargeId = strMass.Substring(0, strMass.IndexOf(","));
                strMass = strMass.Substring(strMass.IndexOf(",") + 1, strMass.Length - strChargeId.Length - 1);

                strAmt = strMass.Substring(0, strMass.IndexOf(","));
                strMass = strMass.Substring(strMass.IndexOf(",") + 1, strMass.Length - strAmt.Length - 1);
                dAmt = Convert.ToDouble(strAmt);

                strAcId = strMass.Substring(0, strMass.IndexOf(","));
                strMass = strMass.Substring(strMass.IndexOf(",") + 1, strMass.Length - strAcId.Length - 1);

                strSilterCh = strMass.Substring(0, strMass.IndexOf(","));
                strMass = strMass.Substring(strMass.IndexOf(",") + 1, strMass.Length - strSilterCh.Length - 1);

                // The fourth part becomes the rate value, and whatever is left after the fourth
                // comma is the rate suffix. Any further commas stay inside that suffix.
                strRateValue = strSilterCh;
                strratePer = strMass;

                // Tracing "A,12.5,B,C,D": column 31 gets A, column 5 gets 12.5, column 2 gets C,
                // and column 34 ends up as "BD".
                dataGridView1[31, intRow].Value = strChargeId;
                dataGridView1[5, intRow].Value = dAmt.ToString();
                dataGridView1[34, intRow].Value = strAcId;
                dataGridView1[2, intRow].Value = strRateValue;
                // A suffix of "#" leaves column 34 as the bare account id. Any other suffix is
                // appended, so B with % becomes "B%". Column 34 is written once before this test
                // and then overwritten by it.
                if (strratePer == "#")
                {
                    dataGridView1[34, intRow].Value = strAcId;
                }
                else
                    dataGridView1[34, intRow].Value = strAcId + strratePer;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rows are addressed from the end of the grid, so the last 33 rows must be the fixed
        /// charge, tax and total block. Column 3 holds descriptions and column 35 holds amounts. A
        /// grid with fewer than 33 rows gives a negative index, which throws and is caught below. A
        /// null description makes ToString throw, which stops the remaining rows from being filled.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {

                // Subtotal rows get only an amount in column 35. The subtotals sit at RowCount-33,
                // -27, -21, -15, -9 and -3, and each one precedes a block of five charge or tax
                // rows.
                dataGridView1[35, dataGridView1.RowCount - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Charges 01 to 05 take RowCount-32 to -28. For each row the description is
                // written first, then ReversSetChargesPerc fills the id, rate and account cells
                // and column 5, then column 35 receives the stored amount.
                dataGridView1[3, dataGridView1.RowCount - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.RowCount - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.RowCount - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.RowCount - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.RowCount - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.RowCount - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // The second subtotal sits at RowCount-27, just above taxes 01 to 05 at
                // RowCount-26 to -22.
                dataGridView1[35, dataGridView1.RowCount - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.RowCount - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.RowCount - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.RowCount - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.RowCount - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.RowCount - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.RowCount - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // The third subtotal is at RowCount-21, followed by charges 06 to 10 at
                // RowCount-20 to -16.
                dataGridView1[35, dataGridView1.RowCount - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, dataGridView1.RowCount - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.RowCount - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.RowCount - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.RowCount - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.RowCount - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.RowCount - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // The fourth subtotal is at RowCount-15, followed by taxes 06 to 10 at RowCount-14
                // to -10.
                dataGridView1[35, dataGridView1.RowCount - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[3, dataGridView1.RowCount - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.RowCount - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.RowCount - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.RowCount - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.RowCount - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.RowCount - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // The fifth subtotal is at RowCount-9, followed by charges 11 to 15 at RowCount-8
                // to -4.
                dataGridView1[35, dataGridView1.RowCount - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.RowCount - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.RowCount - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.RowCount - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.RowCount - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.RowCount - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.RowCount - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.RowCount - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.RowCount - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The sixth subtotal at RowCount-3 closes the last charge block.
                dataGridView1[35, dataGridView1.RowCount - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The last two rows hold the round-off and the final bill amount. With 40 rows
                // these are rows 38 and 39.
                dataGridView1[35, dataGridView1.RowCount - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.RowCount - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The failing field is not recorded. Any rows written before the exception keep
                // their new values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion "frmPurchaseReturnInventoryNew Events..."

    }
}
