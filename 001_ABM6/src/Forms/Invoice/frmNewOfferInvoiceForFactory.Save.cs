/*
 * Saves a factory offer invoice from this form, offers to print it, and copies stored charge and
 * tax values back into the grid's fixed summary rows. btnSave_Click checks three dates and the
 * invoice number, fills ObjInvoice through Set_DataObject, refuses a bill amount of zero or less,
 * then inserts or updates depending on SaveFlag. After a successful save it rebuilds the grid and
 * can call Direct_Print_AfterSave. That method refills the rpt_invoice staging table for the saved
 * Id and either prints straight to the printer or opens a preview. FillSetChargesAndTotal writes
 * into the last 33 grid rows and uses ReversSetChargesPerc to split each packed percentage string
 * across several columns.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using System.Windows.Forms;
using System.Collections.Generic;

using ClassLibrary1;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM_6.Reports.Master;

using ABM6_Account.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewOfferInvoiceForFactory : Form
    {
        #region Save
        private void btnSave_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Start and end log lines bracket the method, but the End line is written only on
                // the paths that reach the bottom; early returns and the No answer to the print
                // prompt skip it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Holds the value returned by Save_FactoryForInvoice. Above 0 means the save
                // worked, and the same value is later passed as the Id of the invoice to print.
                Int64 lngOutValue = 0;
                // Stays "T" unless a save reports failure. Only "T" leads to the print prompt.
                string lstrFlag = "T";

                #region Validate
                // Each date picker goes through the same license date check in turn. The message
                // comes back through the ref argument, and the first failing picker gets focus
                // before the method returns.
                string strValidate = "";
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strValidate) == false)
                {
                    MessageBox.Show(strValidate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                // Reset before each check so every call starts with an empty message.
                strValidate = "";
                if (LorraTor.MyString.Validate_Date_License(dtpOrderDate.Value, ref strValidate) == false)
                {
                    MessageBox.Show(strValidate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }
                strValidate = "";
                if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strValidate) == false)
                {
                    MessageBox.Show(strValidate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                #endregion



                List<ABM6_Invoice.Defination.Invoice> InvNo = new List<ABM6_Invoice.Defination.Invoice>();
                // The duplicate check uses prefix, suffix, number and GvId together. int.Parse
                // throws a FormatException on empty or non-numeric text, which the outer catch
                // turns into an error message box.
                bool Exists = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId); ;
                if (Exists == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject has to run first because the amount check below reads
                // ObjInvoice.BillAmt__IM_BillAmt, which it fills. A bill of zero or less stops the
                // save with no database call.
                Set_DataObject();
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // SaveFlag chooses between an insert ("New") and an update ("Edit"). Both branches
                // repeat the customer check before they call the same Save_FactoryForInvoice
                // method.
                if (SaveFlag == "New")
                {
                    #region Validations
                    // An empty SelText means no customer has been picked, so nothing is saved.
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    #endregion
                    ObjInvoice.SaveFlag = "New";
                    // A new record needs no WHERE condition; the edit branch supplies one instead.
                    ObjInvoice.WhereCondition = "";
                    lngOutValue = Program.ObjInvoiceDL.Save_FactoryForInvoice(ObjInvoice);
                    if (lngOutValue > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // After a successful new save the form stays open with cleared controls,
                        // ready for the next invoice.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        lstrFlag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    #region Validations
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    #endregion
                    // ItemId takes the Id of the invoice being edited before the update is sent.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The condition is built from the invoice Id; an Id of 57 gives "IM_Id=57".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngOutValue = Program.ObjInvoiceDL.Save_FactoryForInvoice(ObjInvoice);
                    // For an edit, as for a new record, a return value above 0 counts as success.
                    // On success the form closes straight after clearing.
                    if (lngOutValue > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        lstrFlag = "F";
                    }
                }

                // The grid-changed flag is reset whatever the outcome of the save.
                blnGridChanged = false;
                // On success both rows and columns are removed, so AddColumns rebuilds the grid
                // from an empty state and the lines of the saved invoice are gone.
                if (lngOutValue > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }



                // Copy of the save result handed to the print routine as the invoice Id.
                Int64 lngValue = lngOutValue;


                // The print type is read from the company INI file, section SalesInvoiceNew, key
                // PrintFlag. Its value also appears in the prompt text and chooses the report in
                // Direct_Print_AfterSave.
                string PrintFlag = Convert.ToString(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "Invoice"));
                // The prompt appears only while lstrFlag is still "T", so a failed save never
                // offers printing.
                if (lstrFlag == "T")
                {
                    DialogResult drslt = MessageBox.Show("Do You want to Print " + PrintFlag, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (drslt == System.Windows.Forms.DialogResult.Yes)
                    {
                        Direct_Print_AfterSave(lngValue, PrintFlag);
                    }
                    else
                    {
                        // On No the form closes when DirectFlag is "T"; otherwise focus goes back
                        // to the customer list and the method returns early.
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstCustomer.Focus();
                        return;
                    }
                }
                // Reached after printing, or after a failed save; DirectFlag "T" closes the form
                // in either case.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any exception in the save path ends up here. The message joins form name, method
                // name, exception message and source, is shown to the user and written to the
                // exception log. Nothing is rethrown, so the form stays open with its entered
                // data.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Direct_Print_AfterSave
        /// <summary>
        /// This Sub Used For Print After Save
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            // The staging table is cleared and filled before the report runs, because the report
            // reads its rows from rpt_invoice.
            try
            {
                #region Delete rpt_invoice Table
                // Called with 0 to empty rpt_invoice so rows from an earlier print do not mix with
                // this invoice.
                int intRetValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                #endregion
                #region Insert Record In rpt_invoice
                string RptNameFlag = "";
                // Copies the saved invoice with this Id into rpt_invoice, marked "Original" and
                // tagged with the same PrintFlag that picks the report below.
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoiceForFactory(Id, "Original", "", PrintFlag, 'Y', "DOLLER");
                rptViewerCustomer objrptViewerCustomer = new rptViewerCustomer();
                // "Invoice" and "InvoiceD" both map to OfferInvoice.rpt. Any other value leaves
                // ReportName unset and RptNameFlag empty.
                if (PrintFlag == "Challan")
                {
                    objrptViewerCustomer.ReportName = "ChallanNew.rpt";
                    RptNameFlag = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    objrptViewerCustomer.ReportName = "Transport.rpt";
                    RptNameFlag = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    objrptViewerCustomer.ReportName = "OfferInvoice.rpt";
                    RptNameFlag = "OfferInvoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    objrptViewerCustomer.ReportName = "OfferInvoice.rpt";
                    RptNameFlag = "OfferInvoice.rpt";
                }
                #endregion
                #region Report Parameters
                objrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only index 0 of the ten-slot array gets
                // a value, the machine id. The other slots stay null.
                objrptViewerCustomer.ParameterFieldCount = 3;
                string[] arrobjrptViewerCustomer = new string[10];
                arrobjrptViewerCustomer[0] = Program.oGlobal.MacId.ToString();
                #endregion
                #region Call Print Method
                // With preview unchecked the static direct-print method gets the report name,
                // path, parameter count and array. With preview checked the viewer gets the
                // machine id in item[0] and is shown instead.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(RptNameFlag, Program.oGlobal.RptPath, 3, arrobjrptViewerCustomer);
                }
                else if (chkPrintPreview.Checked)
                {
                    objrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    objrptViewerCustomer.Show();
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Printing errors are shown and logged here and do not reach btnSave_Click. The
                // invoice stays saved even if printing fails.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ReversSetChargesPerc
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            // strPerc is expected as five comma-separated parts: description, percentage, effect,
            // round, round flag. Tracing "Freight,5,+,R,#": the first comma sits at index 7, so
            // the description is "Freight" and the rest becomes Substring(8, 15 - 7 - 1) =
            // "5,+,R,#". The same cut then yields "5", "+", "R" and finally "#".
            try
            {
                string value;
                string strDescription;
                double Percentage;
                string strEffect;
                string strRound;
                string strRoundFlag;

                // Every cut works on the remaining text. Each Substring length is the remaining
                // length minus the piece taken minus one for its comma.
                value = strPerc;
                strDescription = value.Substring(0, value.IndexOf(','));
                value = value.Substring(value.IndexOf(',') + 1, value.Length - strDescription.Length - 1);

                string strPercentage;
                strPercentage = value.Substring(0, value.IndexOf(','));
                value = value.Substring(value.IndexOf(',') + 1, value.Length - strPercentage.Length - 1);
                Percentage = Convert.ToDouble(strPercentage);

                // With fewer than four commas, IndexOf returns -1 and Substring(0, -1) throws.
                // Because all parsing finishes before any cell is written, a malformed or null
                // string leaves the row untouched.
                strEffect = value.Substring(0, value.IndexOf(','));
                value = value.Substring(value.IndexOf(',') + 1, value.Length - strEffect.Length - 1);

                strRound = value.Substring(0, value.IndexOf(','));
                value = value.Substring(value.IndexOf(',') + 1, value.Length - strRound.Length - 1);
                strRoundFlag = value;

                // Grid columns used: 31 description, 5 percentage, 34 effect, 2 round.
                dataGridView1[31, intRow].Value = strDescription;
                dataGridView1[5, intRow].Value = Percentage.ToString();
                dataGridView1[34, intRow].Value = strEffect;
                dataGridView1[2, intRow].Value = strRound;
                // A round flag of "#" means no suffix. Any other flag is appended to the effect,
                // so effect "+" with flag "X" shows "+X" in column 34.
                if (strRoundFlag == "#")
                {
                    dataGridView1[34, intRow].Value = strEffect;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strEffect + strRoundFlag;
                }
            }
            catch (Exception ex)
            {
                // Errors are caught here, so FillSetChargesAndTotal carries on with the next row
                // after a bad percentage string.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region FillSetChargesAndTotal
        private void FillSetChargesAndTotal()
        {
            // Every row index is counted back from the grid's row count, so the grid must end with
            // at least 33 summary rows. With 40 rows, Count - 33 is row 7 and Count - 1 is row 39.
            // With fewer than 33 rows the index is negative, the first write throws, and the catch
            // reports it.
            try
            {
                // Layout from the bottom: TotalAmt01, charges 1 to 5, TotalAmt02, taxes 1 to 5,
                // TotalAmt03, charges 6 to 10, TotalAmt04, taxes 6 to 10, TotalAmt05, charges 11
                // to 15, TotalAmt06, round-off, bill amount. Totals go only into column 35.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                #region Set Charges
                // Each charge or tax row gets its description in column 3, its percentage parts
                // split by ReversSetChargesPerc, and its amount in column 35.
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
                #endregion
                // Subtotal row between the first charges block and the first tax block.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                #region Set Tax Grid
                // First tax block, rows Count - 26 to Count - 22, filled in the same three-step
                // pattern as the charges.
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
                #endregion

                // Subtotal row after the first tax block.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                #region Set Charges
                // Second charges block, rows Count - 20 to Count - 16.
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
                #endregion
                // Subtotal row after the second charges block.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                #region Set Tax Grid
                // Second tax block, rows Count - 14 to Count - 10.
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
                #endregion

                // Subtotal row after the second tax block.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                #region Set Charges
                // Third charges block, rows Count - 8 to Count - 4.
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
                #endregion

                // The last three rows hold the final subtotal, the round-off and the bill amount.
                // An exception part way through leaves earlier rows written and later rows
                // unchanged.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Only exceptions raised in this method are logged here; ReversSetChargesPerc
                // reports its own errors.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
