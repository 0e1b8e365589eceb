/*
 * Saves a sales-return record from this form and refills the charges and tax summary rows of its
 * item grid. btnSave_Click checks three dates and the record number, then calls Set_DataObject to
 * fill the ObjInvoice field from the controls. It passes that object to Save_SalesReturn as an
 * insert or an update, depending on SaveFlag. Afterwards it shows the next number, rebuilds the
 * grids when the save succeeded, and can hand the saved id to Direct_Print_AfterSave.
 * FillSetChargesAndTotal copies ObjInvoice's totals, charges and taxes into the last 33 rows of
 * dataGridView1, and ReversSetChargesPerc splits each percentage string into grid cells.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice;
using ClassLibrary1;
using ABM6_reference;
using ABM_6.Reports.Master;
using LorraTor;
using ABM_6.Forms.Account;
using ABM_6.Forms;


namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnPharmaNew : Form
    {

        #region "Events"
        /// <summary>
        /// Each validation failure shows a message, focuses the control at fault and returns before
        /// anything is written. Any exception, including one from a data call, lands in the catch
        /// at the bottom, which shows and logs an "Err" message.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // result receives the return value of Save_SalesReturn and later doubles as the id
                // for printing. strtag stays "T" unless the save reports failure, in which case
                // "F" suppresses the print prompt.
                Int64 result = 0; String strtag = "T";
                String strValidate = "";
                // Validate_Date_License returns false and fills strValidate with the text to show
                // when the document date fails its check.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strValidate))
                {
                    MessageBox.Show(strValidate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                // The message variable is cleared before each date check so every call starts from
                // the same empty input.
                strValidate = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strValidate))
                {
                    MessageBox.Show(strValidate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                strValidate = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strValidate))
                {
                    MessageBox.Show(strValidate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                // int.Parse throws on empty or non-numeric text in txtInvNo, and the outer catch
                // reports it. A true result means the prefix, suffix and number are already taken,
                // so nothing is saved.
                bool blnbtn = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);

                if (blnbtn)
                {
                    System.Windows.Forms.MessageBox.Show("Record No is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }


                // Set_DataObject must run before the amount check because BillAmt__IM_BillAmt is
                // read from the object it fills. A bill of zero or less stops here.
                Set_DataObject();
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                { MessageBox.Show("You Can Not Save Zero Amount Bill "); return; }

                // Only "New" and "Edit" lead to a save. With any other SaveFlag, result stays 0,
                // the grids are not rebuilt and the record is not written.
                if (SaveFlag == "New")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus(); return;
                    }

                    // An empty WhereCondition goes with the "New" flag, while the edit path sets
                    // an IM_Id clause for the same call.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    result = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    // A new record counts as saved when the returned value is above 0, whereas the
                    // edit path at 96 needs more than 1. A return of 1, for example, is success
                    // here but "not Updated" there.
                    if (result > 0)
                    {
                        LogMessage = "Record Saved Succesfully."; MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage); Clear_Controls();
                    }
                    else
                    { LogMessage = "Record Not Saved."; MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); Program.oGlobal.objLog.WriteLog(LogMessage); strtag = "F"; }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus(); return;
                    }
                    // ItemId is set to the id of the record being edited before the update runs.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    result = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    if (result > 1)
                    {
                        LogMessage = "Record Update Successfully."; MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    { LogMessage = "Record is not Updated "; MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); Program.oGlobal.objLog.WriteLog(LogMessage); strtag = "F"; }
                }

                // This runs whether or not the save succeeded. It fetches the next number for the
                // current prefix, shows it in txtInvNo, and copies the formatted invoice number
                // into the challan number as well.
                int Num = 0;
                Num = Program.ObjInvoiceDL.GetInvNoTypeWise(txtPrefix.Text);
                txtInvNo.Text = Num.ToString();
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Num);
                txtChallanNo.Text = txtInvoiceNo.Text.ToString();

                // The grids are emptied of rows and columns and recreated by AddColumns and
                // Set_DataGridView only after a positive result. After a failed save the entered
                // items stay on screen.
                blnGridChanged = false;
                if (result > 0)
                {
                    dataGridView1.Rows.Clear(); dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear(); DataGridView2.Columns.Clear();
                    AddColumns(); Set_DataGridView();
                }

                // After a successful save strtag is replaced here by the INI print flag, which
                // defaults to "Invoice". So a failed save or an INI value of "F" suppresses the
                // print prompt.
                if (strtag != "F")
                    strtag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnPharmaNew", "PrintFlag", "Invoice");
                if (strtag != "F")
                {
                    // Yes hands the saved id and the INI print flag to Direct_Print_AfterSave. No
                    // skips printing and the method carries on.
                    switch (MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            Direct_Print_AfterSave(result, strtag);
                            break;
                        case DialogResult.No:
                            break;
                    }
                }


                alstCustomer.Focus();
                // After a successful edit, once the print question is answered, this form closes
                // and the list form opens under the same MDI parent.
                if (SaveFlag == "Edit" && result > 1)
                {
                    frmSalesReturnPharmaList ObjfrmInvoiceList = new frmSalesReturnPharmaList(); ObjfrmInvoiceList.MdiParent = this.MdiParent;
                    this.Close();
                    ObjfrmInvoiceList.Show();
                }

                // The "End" log line is written only when no exception occurred along the way.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

     
     
        /// <summary>
        /// Direct_Print_AfterSave clears rpt_invoice and optionally asks for an invoice type. It
        /// then reads record Id back, lets Print fill the report data, and finally either sends
        /// ReportName straight to the printer or shows the viewer, depending on chkPrintPreview.
        /// Exceptions are shown and logged, not rethrown.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, String PrintFlag)
        {
            try
            {
                String strValue = ""; String ReportName = ""; int result = 0;

                //Delete The rpt_invoice before print 
                result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // This local variable hides the form's ObjInvoice field, so printing leaves the
                // field that btnSave_Click filled untouched.
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                Char chkchange = 'T';

              
                // The dialog option comes from the SalesInvoiceList section, not from this form's
                // section, so the setting is read from that shared INI key.
                strValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                //Now Dispaly Report as per option set 
                if (PrintFlag == "Invoice")
                {
                    // Originaldup and ReportName are assigned from the globals only inside this
                    // branch. With PrintFlag "Invoice" and the option not "T", Originaldup keeps
                    // the field's earlier value and ReportName stays empty.
                    if (strValue.ToString() == "T")
                    {
                        frmInvoiceType ObjfrmInvoiceType = new frmInvoiceType();
                        ObjfrmInvoiceType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        // If the dialog leaves both globals empty, printing stops before any data
                        // is read.
                        if (Originaldup == "" && ReportName == "") { return; }
                    }
                }
                else
                {
                    // For any PrintFlag other than "Invoice", the copy label is fixed to
                    // "Original" and ReportName remains empty.
                    Originaldup = "Original";
                }

                //Read Data for print 
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                // chkchange is set to 'Y' before the call, so its initial 'T' never reaches Print.
                chkchange = 'Y';

                // Print receives the record just read, the copy label, the change marker and the
                // flag, and its return value is not checked before the report is shown.
                result = Program.ObjInvoiceDL.Print(ObjInvoice, Originaldup, chkchange, PrintFlag);

                //Now Call Direct Print show the Report
                rptViewerCustomer o = new rptViewerCustomer();

                o.ReportName = ReportName.ToString();
                o.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only str[0] of the ten-slot array is
                // set to MacId, and the other slots stay null.
                o.ParameterFieldCount = 3;
                string[] str = new string[10];
                str[0] = Program.oGlobal.MacId.ToString();

                // The else-if tests the negation of the first condition, so exactly one branch
                // runs. Unchecked prints directly through the static method, while checked sets
                // item[0] and shows the viewer window.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, str);
                }
                else if (chkPrintPreview.Checked)
                {
                    o.item[0] = Program.oGlobal.MacId.ToString();

                    o.Show();
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        #endregion

        #region "Grid Function"

        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = ""; string strCharge = ""; double dblperc = 0.0; string strLeft = ""; string strchargeAbove = ""; string strChargeName = ""; string strRight = "";
                str = strPerc;
                strLeft = str.Substring(0, str.IndexOf(','));
                // The length argument is the remaining text after the cut. For "A,5,B,Tax,#" (11
                // chars) the substring starts at 2 and takes 11 - 1 - 1 = 9 characters, leaving
                // "5,B,Tax,#".
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strLeft.Length - 1);
                strCharge = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strCharge.Length - 1);
                dblperc = Convert.ToDouble(strCharge);
                strchargeAbove = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strchargeAbove.Length - 1);

                strChargeName = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strChargeName.Length - 1);
                strRight = str;

                // The five parts go to columns 31, 5, 39 and 2 of the given row. Column 39 is
                // written first and then overwritten by the branch below.
                dataGridView1[31, intRow].Value = strLeft;
                dataGridView1[5, intRow].Value = dblperc.ToString();
                dataGridView1[39, intRow].Value = strchargeAbove;// formulaText
                dataGridView1[2, intRow].Value = strChargeName;
                // A remainder of "#" leaves only the formula part in column 39. Otherwise the
                // remainder is appended, so "A,5,B,Tax,X" puts "BX" there.
                if (strRight == "#")
                    dataGridView1[39, intRow].Value = strchargeAbove;

                else
                    dataGridView1[39, intRow].Value = strchargeAbove + strRight;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Rows are addressed from the bottom of dataGridView1, so the layout holds however many
        /// item rows sit above it. At least 33 rows must exist. With 40 rows, for example,
        /// TotalAmt01 lands in row 7 and the bill amount in row 39. Column 3 takes descriptions and
        /// column 40 takes amounts.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                //For Set Charges and Total Set
                dataGridView1[40, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Calling ToString on a null description or amount throws, which ends the fill at
                // that row and leaves the rows below it unchanged. The catch then shows and logs
                // the error.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // A malformed percentage string is caught inside ReversSetChargesPerc itself, so
                // that row's split cells stay as they were and the fill continues.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // Second total, placed between the first five charges and the first five taxes.
                dataGridView1[40, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                // The description property is spelled Tax03Des here, unlike the other tax
                // descriptions.
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // Third total, after taxes one to five and before charges six to ten.
                dataGridView1[40, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // Fourth total, after charges six to ten and before taxes six to ten.
                dataGridView1[40, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // The properties for taxes six to ten begin with a lower-case "tax" and are used
                // as they stand.
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // Fifth total, after taxes six to ten and before charges eleven to fifteen.
                dataGridView1[40, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[40, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The last three rows carry the sixth total, the round-off and the final bill
                // amount, each in column 40 only, with no description or percentage.
                dataGridView1[40, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[40, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[40, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }

            catch (Exception ex)
            {
                // Failures are shown to the user and written to the exception log and are not
                // rethrown, so the caller continues normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

    }
}
