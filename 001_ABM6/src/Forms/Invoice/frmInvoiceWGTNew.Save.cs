/*
 * Runs the save path of the invoice form: btnSave_Click checks three dates, the invoice number,
 * the sales account, the item list and the amounts, then saves ObjInvoice through
 * Program.ObjInvoiceDL as a new or edited record, depending on SaveFlag. After a save, the grid is
 * rebuilt, settings in the company INI file decide whether to offer printing, and
 * Direct_Print_AfterSave prepares the report rows and either sends the report to the printer or
 * opens a viewer. FillSetChargesAndTotal writes the stored charge, tax and total values back into
 * a fixed block at the end of dataGridView1, using ReversSetChargesPerc to split each packed
 * percentage string into four grid columns. Each method catches its own exceptions, shows them in
 * a message box and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using LorraTor;
using ABM_6.Reports.Master;
using CrystalDecisions.CrystalReports.Engine;
using Weldano;
using ClassLibrary1;
using System.Reflection;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTNew : Form
    {
        #region Save
        /// <summary>
        /// Each check that fails shows a message, moves focus to the offending control and returns
        /// before anything is saved, so the checks act as a chain of guards. Any exception,
        /// including a non-numeric invoice number or an empty sales selection, goes to the catch at
        /// the end, which shows and logs it instead of letting it escape the event handler.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // intResult keeps the value returned by Save_KNY and is later passed to the print
                // step as the record Id, so it stays 0 when no save branch runs.
                Int64 intResult = 0;
                // "T" means the save did not fail. It becomes "F" on a failed save, and it is
                // overwritten by an INI value before the print decision.
                String strSaveFailedFlag = "T";
                String strClosingLic = "";

                // The same message variable is passed by ref to all three date checks and emptied
                // before each one, so a message from an earlier check is never shown for a later
                // one.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strClosingLic) == false)
                {
                    MessageBox.Show(strClosingLic, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }

                strClosingLic = "";
                if (LorraTor.MyString.Validate_Date_License(dtpOrderDate.Value, ref strClosingLic) == false)
                {
                    MessageBox.Show(strClosingLic, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpOrderDate.Focus();
                    return;
                }

                strClosingLic = "";
                if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strClosingLic) == false)
                {
                    MessageBox.Show(strClosingLic, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> lstInvoices = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws a FormatException on an empty or non-numeric invoice number,
                // which the outer catch reports. The parsed value is reused below to build the
                // "already exists" messages and the incremented number.
                int strIMNO = int.Parse(txtInvNo.Text.ToString());

                // The duplicate test combines prefix, suffix, number and GvId, so the same number
                // under a different prefix or suffix is not reported as a duplicate here.
                bool DupLicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);

                if (DupLicate == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                else
                {
                    // The cast assumes every entry in cmbSales is an AmisysItem. With no
                    // selection, SelectedItem is null and reading Value throws, which the outer
                    // catch reports.
                    Int64 intSalesAcc = ((AmisysItem)cmbSales.SelectedItem).Value;

                    // Choosing the rate-difference or goods-return account is allowed, but only
                    // after the user confirms with Yes. No returns to the sales combo without
                    // saving.
                    if (intSalesAcc == Convert.ToInt64(Program.oGlobal.RateDiffAcc) || intSalesAcc == Convert.ToInt64(Program.oGlobal.GoodsReturnAcc))
                    {
                        DialogResult cmsg = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (cmsg == DialogResult.No)
                        { cmbSales.Focus(); return; }
                    }

                    // The item-count and amount checks below read ObjInvoice, so they see its
                    // state after this call.
                    Set_DataObject();

                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        cmbGroup.Focus(); return;
                    }

                    // For example, a bill amount of 1000 with 1200 received is rejected, while
                    // 1000 received against 1000 billed passes.
                    if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                    {
                        MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The customer check is repeated inside each branch. It runs after
                    // Set_DataObject, so ObjInvoice is already filled even when this check stops
                    // the save.
                    if (SaveFlag == "New")
                    {
                        if (alstcustomerNew.SelText == "")
                        {
                            MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            alstcustomerNew.Focus();
                            return;
                        }

                        ObjInvoice.SaveFlag = "New";
                        ObjInvoice.WhereCondition = "";
                        // An empty WhereCondition goes with the "New" flag, while the edit branch
                        // passes an IM_Id condition instead.
                        intResult = Program.ObjInvoiceDL.Save_KNY(ObjInvoice);
                        // The code treats a result of 9 as the bill number already existing at
                        // save time, for example when another entry took it after the duplicate
                        // check above.
                        if (intResult == 9)
                        {
                            string strMessageComfirmation = "Bill No " + strIMNO.ToString() + "   Already Exists " + Environment.NewLine;

                            strMessageComfirmation = strMessageComfirmation + " Do you want to incerement bill no from " + strIMNO.ToString() + " to " + (strIMNO + 1).ToString() + " ???";
                            DialogResult cmsg = MessageBox.Show(strMessageComfirmation, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            switch (cmsg)
                            {
                                case DialogResult.No:
                                    txtInvNo.Focus();
                                    return;
                                case DialogResult.Yes:
                                    {
                                        // Yes raises the number by one, for example 105 to 106,
                                        // and re-enters btnSave_Click, which repeats every check,
                                        // including the duplicate test, with the new number. The
                                        // return stops this outer call from running the post-save
                                        // steps a second time, and another 9 would ask again one
                                        // number higher.
                                        txtInvNo.Text = (strIMNO + 1).ToString();
                                        btnSave_Click(sender, e);
                                        return;
                                    }
                            }
                        }

                        // Any positive result counts as a successful insert, and the controls are
                        // cleared for the next invoice.
                        if (intResult > 0)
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
                            strSaveFailedFlag = "F";
                        }
                    }
                    else if (SaveFlag == "Edit")
                    {
                        if (alstcustomerNew.SelText == "")
                        {
                            MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            alstcustomerNew.Focus();
                            return;
                        }
                        // ItemId is taken from the loaded record before saving, and the same Id
                        // builds the WhereCondition that limits the update to that row.
                        ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                        ObjInvoice.SaveFlag = "Edit";
                        ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                        intResult = Program.ObjInvoiceDL.Save_KNY(ObjInvoice);
                        // On an edit, a result of 9 only reports the clash and returns, with no
                        // offer to change the number as the new-record branch makes.
                        if (intResult == 9)
                        {
                            string strMessageComfirmation = "Bill No " + strIMNO.ToString() + "   Already Exists " + Environment.NewLine;
                            MessageBox.Show(strMessageComfirmation);
                            txtInvNo.Focus();
                            return;
                        }
                        else
                        {
                            // Success here needs a result greater than 1, so a result of 1 is
                            // reported as "not Updated" and marks the save as failed.
                            if (intResult > 1)
                            {
                                LogMessage = "Record Update Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                                Clear_Controls();
                                // Close does not end this method, so the post-save steps below
                                // still run after the form starts closing.
                                this.Close();
                            }
                            else
                            {
                                LogMessage = "Record is not Updated ";
                                MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                                strSaveFailedFlag = "F";
                            }
                        }
                    }
                }
                // These steps run for both branches and also when the save failed, so the invoice
                // number and grid-changed flag are refreshed either way. The grid is rebuilt only
                // when intResult is positive.
                Get_InvNo();
                blnGridChanged = false;
                if (intResult > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();

                Int64 Id = intResult;
                // The same INI key is read twice with different fallbacks: as the report type
                // (fallback "InvoiceD") and as the on/off switch for the print prompt (fallback
                // "F"). For example, a missing key gives report type "InvoiceD" but flag "F", so
                // no prompt appears. A value of "Invoice" gives flag "Invoice", which is not "F",
                // so the user is asked to print "Invoice".
                string strPrintFlagInvoice = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // A failed save keeps "F" and skips the INI read, so a failed save never leads to
                // printing.
                if (strSaveFailedFlag != "F") strSaveFailedFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (strSaveFailedFlag != "F")
                {
                    DialogResult cmsg = MessageBox.Show("Do You want to Print " + strPrintFlagInvoice, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Declining to print returns early, after closing the form when DirectFlag is
                    // "T", so the end-of-method log line is not written on this path.
                    if (cmsg == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }   
                        alstcustomerNew.Focus();
                        return;
                    }
                    // The save result is used as the record Id for the report rows.
                    Direct_Print_AfterSave(Id, strPrintFlagInvoice);
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                // When DirectFlag is "T", the form closes after printing or after a failed save,
                // as well as on the decline path above.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                if (strSaveFailedFlag == "F")
                {
                    alstcustomerNew.Focus();
                }
               
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Direct_Print_AfterSave
        /// <summary>
        /// Stages report rows for the given Id and then prints or previews one of four report files
        /// chosen by PrintFlag. PrintFlag must be exactly "Challan", "Transport", "Invoice" or
        /// "InvoiceD". Any other value leaves ReportName unassigned and strRptName empty.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {
                // Delete_rpt_invoice(0) runs before the insert, so it comes before the rows for
                // this Id are added.
                int intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strRptName = "";

                // The rows are inserted with the fixed text "Duplicate", an empty string, the
                // PrintFlag and 'Y', before either print path runs.
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, "Duplicate", "", PrintFlag, 'Y');

                rptViewerCustomer objrptViewerCustomer = new rptViewerCustomer();
                if (PrintFlag == "Challan")
                {
                    objrptViewerCustomer.ReportName = "ChallanNew.rpt";
                    strRptName = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    objrptViewerCustomer.ReportName = "Transport.rpt";
                    strRptName = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    objrptViewerCustomer.ReportName = "Invoice.rpt";
                    strRptName = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    objrptViewerCustomer.ReportName = "InvoiceD.rpt";
                    strRptName = "InvoiceD.rpt";
                }
                // Path, parameter count and export flag are set on the viewer object in both
                // cases, but the direct-print call below takes its name, path and count as
                // separate arguments instead.
                objrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                objrptViewerCustomer.ParameterFieldCount = 3;
                // The export flag comes from the "SalesInvoiceList" section, not
                // "SalesInvoiceNew", with "F" as the fallback.
                objrptViewerCustomer.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");

                //For Direct Print After Save

                string[] MyArray = new string[10];
                // Only the first of the ten slots is filled, with the machine Id. This array is
                // what the direct-print call receives as its parameter values.
                MyArray[0] = Program.oGlobal.MacId.ToString();
                string strPPriview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();
                // The on-screen checkbox decides the path: unchecked prints straight to the
                // printer through a static call, and checked opens the viewer.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, MyArray);
                }
                else
                {
                    // The viewer gets the same machine Id in its first item before it is shown.
                    objrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    objrptViewerCustomer.Show();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region ReversSetChargesPerc
        /// <summary>
        /// Splits strPerc into five comma-separated parts and writes them into the given grid row.
        /// The first part goes to column 31, the second is parsed as a number into column 5, the
        /// fourth goes to column 2, and column 34 gets the third part, with the fifth appended
        /// unless the fifth is "#".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = "";
                str = strPerc;
                // Each step cuts off the text before the next comma and keeps the rest. For
                // "A,5,GST,+,#" the steps give "A", then "5", then "GST", then "+", and leave "#".
                // Fewer than four commas makes IndexOf return -1, so Substring throws, and the
                // catch reports it without writing any column.
                string cval = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - (cval.Length + 1));
                string tinyint = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - (tinyint.Length + 1));
                double dPrc = Convert.ToDouble(tinyint);
                string cName = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - (cName.Length + 1));
                string sincr = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - (sincr.Length + 1));
                string sincrs = "";
                sincrs = str;
                dataGridView1[31, intRow].Value = cval;
                dataGridView1[5, intRow].Value = dPrc.ToString();
                dataGridView1[34, intRow].Value = cName;
                dataGridView1[2, intRow].Value = sincr;
                // With the example above, "#" leaves column 34 as "GST". A remainder such as "%"
                // would make it "GST%".
                if (sincrs == "#")
                {
                    dataGridView1[34, intRow].Value = cName;
                }
                else
                {
                    dataGridView1[34, intRow].Value = cName + sincrs;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region FillSetChargesAndTotal
        /// <summary>
        /// Fills the last 33 rows of dataGridView1, counted back from Rows.Count, in a fixed
        /// layout. Row -33 holds total 1. Rows -32 to -28 hold charges 1–5, then row -27 total 2.
        /// Rows -26 to -22 hold taxes 1–5, then row -21 total 3. Rows -20 to -16 hold charges 6–10,
        /// then row -15 total 4. Rows -14 to -10 hold taxes 6–10, then row -9 total 5. Rows -8 to
        /// -4 hold charges 11–15, then row -3 total 6, row -2 the round-off and row -1 the bill
        /// amount.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Column 3 takes descriptions and column 35 takes amounts. With fewer than 33 rows
                // the row index goes negative and the indexer throws, and any exception stops the
                // rows after it from being filled.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors, so a badly formed percentage string
                // leaves that row's percentage columns unset while this method goes on to the
                // amount.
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
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


    }

}
