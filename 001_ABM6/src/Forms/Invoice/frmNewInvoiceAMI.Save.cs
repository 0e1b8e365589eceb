/*
 * Validates and saves the invoice being edited on this form, and can print it straight away. It
 * also draws the charge, tax and total rows onto the invoice grid. btnSave_Click runs a fixed
 * chain of checks, fills ObjInvoice through Set_DataObject and passes it to
 * Program.ObjInvoiceDL.Save. It then resets the form and, depending on company INI settings, calls
 * Direct_Print_AfterSave with the id that Save returned. FillSetChargesAndTotal writes
 * ObjInvoice's charge, tax and total values into a block of rows at the bottom of dataGridView1,
 * and uses ReversSetChargesPerc to split each packed percentage string into grid cells.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Invoice.Defination;
using LorraTor;
using ClassLibrary1;
using ABM6_Reference;
using ABM6_Utilites;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceAMI : Form
    {
        /// <summary>
        /// Checks run in a fixed order: three dates, invoice number, sales account, item count,
        /// received amount, then customer. Each failing check shows a message, focuses the
        /// offending control and returns before anything is saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Holds the result of Save and stays 0 when no save call is made; the grid reset and
            // the print step both read it.
            long BookId = 0;
            // Starts as T and becomes F only when a save or update fails, which later suppresses
            // the print prompt.
            string SaveType = "T";
            // Set to T only after a successful edit, so the form closes once the print step is
            // done.
            string strCloseFlag = "";
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                String MyMsg = "";
                // Each of the three date pickers goes through Validate_Date_License in turn; only
                // the first failure's message is shown.
                if (MyString.Validate_Date_License(dtpDate.Value, ref MyMsg) == false)
                {
                    MessageBox.Show(MyMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                MyMsg = "";
                if (MyString.Validate_Date_License(dtpOrderDate.Value, ref MyMsg) == false)
                {
                    MessageBox.Show(MyMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }

                MyMsg = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref MyMsg) == false)
                {
                    MessageBox.Show(MyMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> objInv = new List<ABM6_Invoice.Defination.Invoice>();

                // int.Parse throws on empty or non-numeric text, and that exception ends up in the
                // catch at the bottom. SINo is kept for the renumbering prompt below.
                int SINo = int.Parse(txtInvNo.Text.ToString());
                // Checks for a duplicate before saving, using the prefix, suffix and number
                // together with GvId as they stand.
                bool blnDup = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (blnDup == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Empty text counts as no account chosen; non-empty text is taken to mean
                // SelectedItem holds a Weldano.AmisysItem.
                if (cmbSales.Text != null && cmbSales.Text.ToString() != "")
                {
                    Weldano.AmisysItem objItem = (Weldano.AmisysItem)cmbSales.SelectedItem;
                    long IntId = objItem.Value;

                    // Choosing either of these two global accounts does not block the save; the
                    // user is asked to confirm it.
                    if (IntId == Program.oGlobal.RateDiffAcc || IntId == Program.oGlobal.GoodsReturnAcc)
                    {
                        DialogResult dg = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dg == DialogResult.No)
                        {
                            cmbSales.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("First Select ant Sales Accont");
                    cmbSales.Focus();
                    return;
                }

                // Must run before the checks below, because they read ObjInvoice's item details
                // and amounts.
                Set_DataObject();

                // An invoice with zero item lines is refused.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // Only a received amount strictly greater than the bill amount blocks the save;
                // equal amounts pass.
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

                    // A new record is saved with an empty WhereCondition, whereas the Edit branch
                    // targets a single IM_Id.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    BookId = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // A Save result of 9 is handled as the bill number already being taken, even
                    // though the duplicate check above passed. Both dialog answers return, so a 9
                    // never reaches the success test below.
                    if (BookId == 9)
                    {
                        string MsgToShow = "";
                        MsgToShow = "Bill No " + SINo.ToString() + "   Already Exists " + Environment.NewLine;

                        DialogResult dg = MessageBox.Show(MsgToShow + " Do you want to incerement bill no from " + SINo.ToString() + " to " + (SINo + 1).ToString() + " ???",
                            "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dg)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (SINo + 1).ToString();
                                // Re-enters the whole handler with the next number, so every check
                                // runs again. For example, if 105 is taken the number becomes 106,
                                // and if 106 is also taken the prompt offers 107. The outer call
                                // returns at once, so its remaining steps do not run twice.
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // Any positive result other than 9 counts as saved; the controls are cleared
                    // for the next invoice.
                    if (BookId > 0)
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
                        // Marking the save as failed rules out the print prompt further down.
                        SaveType = "F";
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

                    // ItemId is taken from the loaded record's id before the update is attempted.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    // Limits the update to the loaded record; for example, an id of 42 gives
                    // "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    BookId = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // In edit mode a taken number is only reported; unlike a new save, no
                    // renumbering is offered.
                    if (BookId == 9)
                    {
                        string MsgToShow1 = "";
                        MsgToShow1 = "Bill No " + SINo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(MsgToShow1);
                        txtInvNo.Focus();
                        return;
                    }

                    // Edit uses a threshold of 1, so a result of 1 or below is reported as not
                    // updated.
                    if (BookId > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        strCloseFlag = "T";
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        SaveType = "F";
                    }
                }
                // Runs after every attempt that gets this far, whether or not the save succeeded.
                Get_InvNo();
                blnGridChanged = false;
                // The grid is rebuilt only for a positive result, so after a failed save the
                // entered rows stay on screen for another try.
                if (BookId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                alstcustomerNew.Focus();

                long Id = BookId;
                // Par chooses which report to print and defaults to InvoiceD. The same INI key is
                // read again below with a default of F to decide whether to prompt at all.
                string Par = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");

                // SaveType is read again here from the same INI key, with a default of F. Whether
                // the print prompt appears depends on this INI value, and a failed save never
                // prompts. A missing key means no prompt.
                if (SaveType != "F")
                    SaveType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (SaveType != "F")
                {
                    // Answering No skips printing. If the form is due to close it closes here and
                    // returns, so the End log line is not written on that path.
                    DialogResult dg = MessageBox.Show("Do You want to Print " + Par, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dg == DialogResult.No)
                    {
                        if (DirectFlag == "T" || strCloseFlag == "T") { Close(); }
                        alstcustomerNew.Focus();
                        return;
                    }
                    // Prints the record whose id Save returned, using the report chosen by Par.
                    Direct_Print_AfterSave(Id, Par);
                }

                // The form closes after a direct-entry session (DirectFlag T) or after a
                // successful edit; otherwise it stays open for the next invoice.
                if (DirectFlag == "T" || strCloseFlag == "T")
                {
                    Close();
                }
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every exception in the handler, including number-parse errors, lands here. It is
                // shown and logged, nothing is rethrown and the form stays open.
                LogMessage = "Err ~ " + Name + " ~  "
                                                             + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                                                             + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the report staging data for one invoice, picks a report file from PrintFlag,
        /// and then prints directly or opens a viewer depending on chkPrintPreview.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // Clears the staging table before the insert below; the returned count is not
                // checked.
                int retInt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string ReportName = "";
                // Copies the saved invoice into the staging table, passing "Duplicate", an empty
                // string, the print flag and 'Y' as given.
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, "Duplicate", "", PrintFlag, 'Y');
                ABM_6.Reports.Master.rptViewerCustomer Viewer = new ABM_6.Reports.Master.rptViewerCustomer();
                // Each of the four known flags maps to the .rpt file of the same name. Any other
                // value leaves ReportName empty and Viewer.ReportName unset.
                if (PrintFlag == "Challan") { Viewer.ReportName = "ChallanNew.rpt"; ReportName = "ChallanNew.rpt"; }
                else if (PrintFlag == "Transport") { Viewer.ReportName = "Transport.rpt"; ReportName = "Transport.rpt"; }
                else if (PrintFlag == "Invoice") { Viewer.ReportName = "Invoice.rpt"; ReportName = "Invoice.rpt"; }
                else if (PrintFlag == "InvoiceD") { Viewer.ReportName = "InvoiceD.rpt"; ReportName = "InvoiceD.rpt"; }
                Viewer.ReportPath = Program.oGlobal.RptPath;
                // Three report parameters are declared, but only param[0] (the machine id) is
                // filled; the array has room for ten.
                Viewer.ParameterFieldCount = 3;
                String[] param = new String[10];
                param[0] = Program.oGlobal.MacId.ToString();
                PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();
                // When unchecked, the report goes to the printer through the static method and the
                // Viewer created above is never shown. When checked, the viewer opens with the
                // machine id as its first item.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, param);
                }
                else
                {
                    Viewer.item[0] = Program.oGlobal.MacId.ToString();
                    Viewer.Show();
                }
            }
            catch (Exception ex)
            {
                // Failures while preparing or printing the report are shown and logged here and
                // never reach btnSave_Click.
                LogMessage = "Err ~ " + Name + " ~  "
                                                                   + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                                                                   + " Source : "
                                                                   + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // Convert Percentage From DB
        // Data For Two Grid Column 2= InvoiceChargesMaster.CH_Description and 5=im_charges01perc
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            // The input holds five comma-separated fields: title, amount, percent, description and
            // sign.
            try
            {
                string str = "";

                str = strPerc;
                // For "GST,12.5,5,Freight,%" the steps yield GST, then 12.5, then 5, then Freight,
                // and the remainder "%" becomes strSign.
                string strTitle = str.Substring(0, str.IndexOf(','));
                // Because IndexOf(',') equals the extracted field's length, this length is exactly
                // what remains after the comma. For example, "GST,12.5,5,Freight,%" minus "GST,"
                // leaves 16 characters.
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strTitle.Length - 1);
                string strAmt = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strAmt.Length - 1);
                // Uses the current culture, and text that is not a number throws before any cell
                // is written.
                double dblAmt = Convert.ToDouble(strAmt);
                string strPer = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strPer.Length - 1);
                string strDesc = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strDesc.Length - 1);
                string strSign = str;

                // The title goes to column 31, the amount (re-formatted as a double, so "12.50"
                // becomes "12.5") to column 5, the percent to column 34 and the description to
                // column 2.
                dataGridView1[31, intRow].Value = strTitle;
                dataGridView1[5, intRow].Value = dblAmt.ToString();
                // Column 34 is written again just below; this first value survives only when the
                // sign is "#".
                dataGridView1[34, intRow].Value = strPer;
                dataGridView1[2, intRow].Value = strDesc;

                // "#" means no suffix. Any other sign is appended, so percent 5 with sign "%"
                // shows as "5%".
                if (strSign == "#")
                {
                    dataGridView1[34, intRow].Value = strPer;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPer + strSign;
                }
            }
            catch (Exception ex)
            {
                // A string with fewer than four commas makes Substring receive -1 and throw during
                // parsing, so that row is left untouched. Because the error is caught here,
                // FillSetChargesAndTotal moves on to the next row after showing the message.
                LogMessage = "Err ~ " + Name + " ~  "
                                                  + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                                                  + " Source : "
                                                  + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        // Fill Charges, Taxes, Their Totals, Round Off And Bill Amount On Grid
        private void FillSetChargesAndTotal()
        {
            // Rows are addressed from the bottom, and the summary block is the last 33 rows. With
            // 40 rows, for example, it starts at index 7, so adding item rows above does not move
            // it. A grid with fewer than 33 rows gives a negative index, which throws into the
            // catch below.
            try
            {
                //Charges 01 To 05 and its Total
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // For each charge row, column 3 gets the description, ReversSetChargesPerc fills
                // columns 2, 5, 31 and 34 from the packed string, and column 35 gets the amount.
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

                //Total For Charges 01 To 05
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                //Tax 01  To Tax05
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                // Tax rows use the same three-step pattern as the charge rows, starting 26 rows
                // from the bottom.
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

                //Total For Tax 01 To 05
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                //Charges 06 To 10
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                // Charges 6 to 10 fill rows 20 to 16 from the bottom, following the same pattern.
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

                //Total For Charges 06 To 10
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                //Tax 06  To Tax10

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                // Taxes 6 to 10 occupy rows 14 to 10 from the bottom.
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

                //Total For Tax 06 To 10
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                //Charges 11 To 15
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                // Charges 11 to 15 occupy rows 8 to 4 from the bottom. After their total, the last
                // two rows hold the round-off and the bill amount.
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

                //Total For Charges 11 To 15
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                //Round Off
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                //Bill Amount
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // A null property throws on ToString and lands here, so the rows after it are not
                // filled while the rows before it keep their new values.
                LogMessage = "Err ~ " + Name + " ~  "
                                                               + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                                                               + " Source : "
                                                               + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
