/*
 * Validates a lump-sum invoice form, saves it through Program.ObjInvoiceDL.Save as a new or edited
 * record, then optionally prints a delivery challan, and can also write a saved invoice's charge,
 * tax and total fields back into the grid. btnSave_Click checks the three dates, the sales
 * account, the item count and the amounts, calls Set_DataObject to fill ObjInvoice, and picks the
 * "New" or "Edit" path from SaveFlag. The counter returned by Save drives the messages, the grid
 * rebuild, the next invoice number and the print prompt that leads to Direct_Print_AfterSave.
 * FillSetChargesAndTotal places each value in the last 33 grid rows by offset from the row count,
 * and uses ReversSetChargesPerc to unpack each comma-packed percentage string into columns 31, 5,
 * 34 and 2. The handlers share form state: SaveFlag, GvId, ObjInvoice, LogMessage, DirectFlag and
 * blnGridChanged.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using LorraTor;
using ABM_6.Reports.Master;
using ClassLibrary1;
using ABM6_Item;
using ABM6_Item.Defination;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceLump : System.Windows.Forms.Form
    { 

        #region Events code
        /// <summary>
        /// Every early return before the Save call leaves the database untouched, so the cheap
        /// checks all come before Set_DataObject and the save itself.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The start entry records SaveFlag, so the log shows whether the New path, the
                // Edit path or neither was taken.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // Stays 0 when SaveFlag is neither "New" nor "Edit"; then the grid is not rebuilt,
                // but the number refresh and the print prompt below still run.
                long lngCounterValue = 0;

                // "T" until a save fails and sets it to "F"; if it is still not "F" later, it is
                // replaced by the INI print setting, and it decides whether the print question is
                // shown.
                string SetFlag = "T";

                string sh = "";
                // Each of the three pickers goes through the same check, with sh cleared first so
                // the message shown belongs to that date; the first failure focuses its picker and
                // stops the save.
                if (MyString.Validate_Date_License(dtpDate.Value, ref sh) == false)
                {
                    MessageBox.Show(sh, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                sh = "";
                if (MyString.Validate_Date_License(dtpChallanDate.Value, ref sh) == false)
                {
                    MessageBox.Show(sh, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                sh = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref sh) == false)
                {
                    MessageBox.Show(sh, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> lstInv = new List<ABM6_Invoice.Defination.Invoice>();

                // int.Parse throws on empty or non-numeric text, and the catch block at the end
                // then shows and logs the exception message instead of saving.
                int intInvNo = int.Parse(txtInvNo.Text.ToString());

                bool blnDuplicateStatus = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);

                // The cast expects the combo's selected item to be an AmisysItem; its Value is
                // compared with the two account ids held in Program.oGlobal.
                long lngSaleId = ((AmisysItem)cmbSales.SelectedItem).Value;

                // Choosing either of those two accounts is allowed only after the user answers
                // Yes; No puts focus back on the sales combo.
                if (lngSaleId == Program.oGlobal.RateDiffAcc || lngSaleId == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult dlg = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg == DialogResult.No)
                    {
                        cmbSales.Focus();
                        return;
                    }
                }

                // The item-count and amount checks that follow read ObjInvoice, so they are placed
                // after this call.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill amount is not rejected; it only needs a Yes, and No returns without
                // a message.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dlg = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg == DialogResult.No)
                    { return; }
                }

                // Only a received amount strictly above the bill blocks the save; an equal amount
                // passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SaveFlag == "New")
                {
                    #region Save
                    // The customer check runs after ObjInvoice is built, so on this return the
                    // object already holds the form's values but nothing has been saved.
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    // A new record gets an empty WhereCondition; the Edit path fills it with the
                    // record key instead.
                    ObjInvoice.WhereCondition = "";

                    // The return value is read three ways: 9 means the bill number already exists,
                    // any other positive value means success, and 0 or less means failure.
                    lngCounterValue = Program.ObjInvoiceDL.Save(ObjInvoice);
                    if (lngCounterValue == 9)
                    {
                        string strMsg = "Bill No " + intInvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        strMsg = strMsg + " Do you want to incerement bill no from " + intInvNo.ToString() + " to " + (intInvNo + 1).ToString() + " ???";
                        // For invoice number 120 the prompt offers 120 to 121; Yes writes 121 into
                        // the box and reruns the whole handler, so every validation and
                        // confirmation is asked again.
                        switch (MessageBox.Show(strMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                txtInvNo.Text = (intInvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;

                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                        }
                    }
                    else if (lngCounterValue > 0)
                    {
                        LogMessage = "Record Saved Successfully.";

                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        // The form is cleared only after a successful save, ready for the next
                        // invoice.
                        Clear_Controls();



                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Marking the failure keeps the print question from appearing later in
                        // this call.
                        SetFlag = "F";

                    }
                    #endregion
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // GvId takes the id of the record being edited before the update is sent.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    // For an invoice whose Id__IM_Id is 42 the condition becomes "IM_Id=42",
                    // limiting the update to that row.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    lngCounterValue = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // Unlike the New path, a duplicate number while editing offers no increment;
                    // the user must change the number by hand.
                    if (lngCounterValue == 9)
                    {
                        string strMsg = "Bill No " + intInvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (lngCounterValue > 0)
                    {

                        LogMessage = "Record Update Successfully.";

                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();


                        // Close does not end this method, so the grid reset, number refresh and
                        // print prompt below still run after the form starts closing.
                        this.Close();

                    }
                    else
                    {

                        LogMessage = "Record is not Updated ";

                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        SetFlag = "F";

                    }
                }
                // The grid-changed marker is cleared on every outcome that reaches here, including
                // a failed save.
                blnGridChanged = false;
                // Both rows and columns are cleared, so AddColumns rebuilds the grid layout from
                // nothing; this happens only when the counter is positive.
                if (lngCounterValue > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                // The next invoice number is fetched even after a failed save.
                Get_InvNo();
                alstcustomerNew.Focus();

                // The save counter is what Direct_Print_AfterSave receives as the record id for
                // the report.
                long CounterVal = lngCounterValue;
                // The same INI key is read twice with different defaults: here the default is
                // "InvoiceD", and the result is used in the prompt text and passed to the print
                // method.
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD"); ;


                // Here the default is "F", so when the key is missing PrintFlag becomes "InvoiceD"
                // but SetFlag becomes "F" and no print question is asked.
                if (SetFlag != "F")
                    SetFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                // The print question appears unless the save failed or the INI value is exactly "F".
                if (SetFlag != "F")
                {
                    // Answering No returns early, closing the form first when DirectFlag is "T",
                    // so the end log entry is not written on that path.
                    DialogResult dlg = MessageBox.Show("Do You want to Print " + PrintFlag, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    // Yes prints using the counter from the save together with the INI print
                    // value.
                    Direct_Print_AfterSave(CounterVal, PrintFlag);

                }
                else
                {
                    alstcustomerNew.Focus();
                }

                if (SetFlag == "F")
                {
                    alstcustomerNew.Focus();
                }

                // The end entry is written only on paths that reach this point without an earlier
                // return.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");

                // When the form was opened with DirectFlag "T", it closes once the save and print
                // flow finishes.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
            }

            catch (Exception ex)
            {
                // Any exception in the handler, including a parse failure or a failed cast, is
                // shown to the user and written to the exception log; nothing is rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Opens the challan report viewer for one record. Id is sent as the "strIds1" report
        /// parameter, and the print-preview checkbox decides between showing a preview and printing
        /// directly.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                string ans = "Y";
                rptViewer ShowReport = new rptViewer();
                ShowReport.ReportName = "DeliveryChallanReport.Rpt";
                ShowReport.ReportPath = Program.oGlobal.RptPath;
                // The ChallanList/MaxCounter1 INI value, "15" when missing, is passed to the
                // report as "DMFactor".
                string CalSize = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "15");

                // DirectPrint is set only when preview is unchecked; otherwise it keeps the
                // viewer's own default.
                if (chkPrintPreview.Checked == false)
                {
                    ShowReport.DirectPrint = "T";
                }


                List<AmisysItem> lstParam = new List<AmisysItem>();

                lstParam.Add(new AmisysItem("HeaderVisible", 0, ans));
                lstParam.Add(new AmisysItem("FooterName", 0, Program.CmpName));

                lstParam.Add(new AmisysItem("DMFactor", 0, CalSize));
                lstParam.Add(new AmisysItem("Header", 0, "Challan"));
                lstParam.Add(new AmisysItem("strIds1", 0, Id.ToString()));
                // The parameter list is assigned before Show, so the viewer has all five values
                // when it opens.
                ShowReport.ParameterList = lstParam;
                ShowReport.Show();

            }
            catch (Exception ex)
            {
                // Report failures are shown and logged here and are not passed back to
                // btnSave_Click.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        #region ChargesTaxes

        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strPerce = "";
                strPerce = strPerc;
                string Currency = strPerce.Substring(0, strPerce.IndexOf(','));
                strPerce = strPerce.Substring(strPerce.IndexOf(',') + 1, strPerce.Length - Currency.Length - 1);
                string amt = strPerce.Substring(0, strPerce.IndexOf(','));
                strPerce = strPerce.Substring(strPerce.IndexOf(',') + 1, strPerce.Length - amt.Length - 1);
                // The percentage goes through double and back to text, so "5.0" reaches the grid
                // as "5".
                double Double_Charges02Perc = Convert.ToDouble(amt);
                string AC_Id = strPerce.Substring(0, strPerce.IndexOf(','));
                strPerce = strPerce.Substring(strPerce.IndexOf(',') + 1, strPerce.Length - AC_Id.Length - 1);

                string Charges02Coal;
                string GSTType = strPerce.Substring(0, strPerce.IndexOf(','));
                strPerce = strPerce.Substring(strPerce.IndexOf(',') + 1, strPerce.Length - GSTType.Length - 1);
                Charges02Coal = strPerce;

                // The four parts fill columns 31 (currency), 5 (percent), 34 (account) and 2 (GST
                // type) of the given row.
                dataGridView1[31, intRow].Value = Currency;
                dataGridView1[5, intRow].Value = Double_Charges02Perc.ToString();
                dataGridView1[34, intRow].Value = AC_Id;
                dataGridView1[2, intRow].Value = GSTType;

                // Column 34 is written again here: a tail of "#" leaves the plain account id,
                // while any other tail is appended to it, so "12" with tail "X" becomes "12X".
                if (Charges02Coal == "#")
                {
                    dataGridView1[34, intRow].Value = AC_Id;
                }
                else
                {
                    dataGridView1[34, intRow].Value = AC_Id + Charges02Coal;
                }

            }
            catch (Exception ex)
            {
                // A malformed string only affects its own row, but the error is shown and logged
                // on every call that fails.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        /// <summary>
        /// Writes the saved invoice's summary into the bottom 33 grid rows, addressed as Rows.Count
        /// minus an offset: 33 is total 1, 32 to 28 charges 1 to 5, 27 total 2, 26 to 22 taxes 1 to
        /// 5, 21 total 3, 20 to 16 charges 6 to 10, 15 total 4, 14 to 10 taxes 6 to 10, 9 total 5,
        /// 8 to 4 charges 11 to 15, 3 total 6, 2 round-off and 1 the bill amount. With 40 rows,
        /// total 1 goes to row 7 and the bill amount to row 39.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // A grid with fewer than 33 rows gives a negative row index and throws on the first
            // write; the catch shows it, and no summary row is filled.
            try
            {
                // Total Amount
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                //Charges
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge or tax row gets its description in column 3, its unpacked percentage
                // string in columns 31, 5, 34 and 2, and its amount in column 35.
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

                // Total Amount
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Tax 
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                // The tax blocks use the same three writes per row as the charge blocks; only the
                // source fields differ.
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
                // Only tax 5 skips the parse when its percentage string is empty. For every other
                // row an empty string makes ReversSetChargesPerc fail, though that failure is
                // caught inside it and filling goes on.
                if (ObjInvoice.Tax05Perc__IM_Tax05Perc != "")
                {
                    ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                }
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // Total Amount
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();



                // Charges
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                // The second charge block starts six rows below the first, because total 2, the
                // five tax rows and total 3 sit between them.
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

                // Total Amount
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();



                //Tax 
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                // The second tax block mirrors the first, five rows between two totals.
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

                // Total Amount
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();



                //Charges
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                // The last charge block is followed by total 6, the round-off and the bill amount,
                // which fill the final three rows.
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


                //total
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The round-off sits one row above the bill amount, so the last grid row always
                // holds the final payable figure.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                // An exception raised in this method itself, not one caught inside
                // ReversSetChargesPerc, stops the fill, so rows further down keep their earlier
                // values.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
