/*
 * Runs a receipt entry form that records money received from a customer against that customer's
 * pending invoices, split over a bank account, a cash account and six further accounts. Choosing a
 * customer, or a supplier once a customer is set, rebuilds dataGridView1 and inserts one row per
 * pending invoice. The grid's hidden row 0 holds the account id for each amount column from 11 to
 * 18, and row 1 mirrors the amount text boxes. Grid edits rerun the shared calculation and push
 * column sums back into the boxes, whose change handlers write row 1 and refresh the total. On
 * save, btnSave_Click checks the amounts against the grid, Set_DataObject and Set_TransactionData
 * fill the Receipt and reference lists, and ReceiptAgencyDL stores them before an optional print.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ABM6_reference;
using ABM6_Account;
using LorraTor;
using ABM_6.Reports.Master;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher;
using ABM_6.Forms.Account;
namespace ABM_6.Forms.Voucher
{
    public partial class frmReceiptAgencyNew : Form
    {        
        /// <summary>
        /// Chooses the save path in btnSave_Click and Set_DataObject. "New" keeps the form open and
        /// numbers the next receipt, and "Edit" closes the form after saving. It also decides what
        /// Fill_ControlsWithData, frmReceiptAgencyNew_Activated and btnBank_Click do. With any
        /// other value neither save branch runs, but the print prompt after them still appears.
        /// </summary>
        public string SaveFlag = "New"; //New, Edit
        /// <summary>
        /// Gates dataGridView1_CellValueChanged. It is set only at the end of Set_DataGridView and
        /// nothing in this class clears it. So only cell writes made while the very first grid is
        /// being built skip the recalculation, and every later write, by code or by the user,
        /// triggers it.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Makes frmReceiptAgencyNew_Activated clear and number the form only once.
        /// Fill_ControlsWithData sets it too, so a later activation does not wipe a receipt that
        /// was loaded for editing.
        /// </summary>
        bool blnFormInitialized = false;
        /// <summary>
        /// Turned on by the catch blocks of Set_DataObject, Set_TransactionData and
        /// Set_reference_transactionData, and reset at the start of Set_DataObject. Those methods
        /// show their own error and return normally. This flag is therefore the only signal
        /// btnSave_Click has that it must stop before calling Save.
        /// </summary>
        bool blnSetDataFailed = false;
        /// <summary>
        /// Receipt that is filled and saved. Fill_ControlsWithData replaces it with the stored
        /// record, so on an edit any field that Set_DataObject does not assign keeps the value that
        /// was read.
        /// </summary>
        Receipt ObjReceipt = new Receipt();
        public long CId = 0;
        public long SId = 0;

        /// <summary>
        /// Shared message text. Each catch block builds it as form name, method name, exception
        /// message and source, then shows it and writes it to the exception log. The save paths
        /// reuse it for the success message.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Id of the receipt being edited. Fill_ControlsWithData reads this record, btnSave_Click
        /// passes it to Validate_RcptNo with the entered number, and btnBank_Click hands it to
        /// frmBankAmt on edit.
        /// </summary>
        public long ReceiptId;
        /// <summary>
        /// Data layer for numbering, the number check, loading, saving and report-table
        /// preparation, created once per form instance.
        /// </summary>
        ReceiptAgencyDL ObjReceiptAgencyDL = new ReceiptAgencyDL(Program.MyCmp2, Program.oGlobal);
        
        /// <summary>
        /// Reference headers that Set_TransactionData clears and rebuilds on every save attempt,
        /// one per pending-invoice row, and that are passed to Save.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        List<referenceT> ObjreferenceTLst = new List<referenceT>();
        /// <summary>
        /// Bank detail lines that come back from frmBankAmt through btnBank_Click. They are passed
        /// to Save and cleared once the save branches finish, so the next receipt starts with none.
        /// </summary>
        List<referenceD> ObjreferenceDLst = new List<referenceD>();
        /// <summary>
        /// Starts as "F". Fill_ControlsWithData sets it to "T" for a record that has a bank date,
        /// and nothing in this class sets it back.
        /// </summary>
        public string Dateflag = "F";
        public frmReceiptAgencyNew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Checks the header fields in a fixed order: customer, bank, receipt number, then the date
        /// through MyString.Validate_Date_License. It stops at the first failure, shows a message
        /// and moves focus to that control. The amount checks are done separately in btnSave_Click.
        /// </summary>
        bool ValidateNew()
        {
            bool blnResult = true;
            // The test is on the list's displayed text, not on SelId; Clear_Fields empties that
            // text after each save.
            if (alstCustomer.SelText=="")
            {
                MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                alstCustomer.Focus();
                return blnResult = false;
             }

            // cmbBank uses the drop-down-list style, so its text is empty only when no item is
            // selected. For example, this happens when Fill_BankCombo found no accounts in the
            // bank group.
            if (cmbBank.Text.ToString() == "")
            {
                MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cmbBank.Focus();
                return blnResult = false;
            }

            // Rejects an empty box and the literal "0". txtRcptNo holds at most five characters
            // and typed keys are limited to digits, so the value that gets through here is what
            // int.Parse in btnSave_Click receives.
            if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text=="0")
            {
                MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtRcptNo.Focus();
                return blnResult = false;
            }

            // Filled by the validation call with the reason a date is refused, and shown as the
            // message text.
            string strErrorDesc = "";
            if (!MyString.Validate_Date_License(dtpDate.Value, ref strErrorDesc))
            {
                MessageBox.Show(strErrorDesc, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dtpDate.Focus();
                return blnResult = false;
            }
            return blnResult;              
        }
        /// <summary>
        /// Load only applies the theme and the user's rights. Clearing, grid setup and numbering
        /// are left to frmReceiptAgencyNew_Activated or Fill_ControlsWithData.
        /// </summary>
        private void frmReceiptAgencyNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs the whole save in order: header validation, then a check that each amount column 11
        /// to 18 in the grid's last row matches its text box, then the duplicate-number check,
        /// building the objects, the Save call and an optional print. Every failing check shows a
        /// message and returns before anything is written.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // Stays 0 unless a save branch runs; it becomes the stored record's id handed to
                // Direct_Print_AfterSave.
                long Id = 0;
                frmBankAmt frmBnkAmt = new frmBankAmt();
                if (!ValidateNew())
                {
                    return;
                }
                //Check against Grid and each textBoxes
                if (System.Convert.ToDouble(dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    // This check runs only when the last row's column 11 is positive; a zero there
                    // skips the bank check. Both sides are compared as doubles. With a grid value
                    // of 500, an empty txtBankAmt fails, "500.00" passes and "499" fails.
                    if (txtBankAmt.Text.Length > 0)
                    {
                        if (!(System.Convert.ToDouble(txtBankAmt.Text.ToString()) == System.Convert.ToDouble(dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString())))
                        {
                            MessageBox.Show("Bank  Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Bank Amount is not Matching");
                        return;
                    }
                }
                // Same rule for cash: the last row's column 12 against txtCashAmt.
                if (System.Convert.ToDouble(dataGridView1[12, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtCashAmt.Text.Length > 0)
                    {
                        if (!(System.Convert.ToDouble(txtCashAmt.Text.ToString()) == System.Convert.ToDouble(dataGridView1[12, dataGridView1.Rows.Count - 1].Value.ToString())))
                        {
                            MessageBox.Show("Cash Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Cash Amount is not Matching");
                        return;
                    }
                }

                // Columns 13 to 18 pair with txtAmt2 to txtAmt7 in turn. This is the same pairing
                // the TextChanged handlers use when they write row 1 and that fillAmtTextfromGrid
                // uses when it writes the boxes back.
                if (System.Convert.ToDouble(dataGridView1[13, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt2.Text.Length > 0)
                    {
                        if (!(System.Convert.ToDouble(txtAmt2.Text.ToString()) == System.Convert.ToDouble(dataGridView1[13, dataGridView1.Rows.Count - 1].Value.ToString())))
                        {
                            MessageBox.Show("Goods Return Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Goods Return Amount is not Matching");
                        return;
                    }
                }
                if (System.Convert.ToDouble(dataGridView1[14, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt3.Text.Length > 0)
                    {
                        if (!(System.Convert.ToDouble(txtAmt3.Text.ToString()) == System.Convert.ToDouble(dataGridView1[14, dataGridView1.Rows.Count - 1].Value.ToString())))
                        {
                            MessageBox.Show("Rate Diff Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Rate Diff Amount is not Matching");
                        return;
                    }
                }
                if (System.Convert.ToDouble(dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt4.Text.Length > 0)
                    {
                        if (!(System.Convert.ToDouble(txtAmt4.Text.ToString()) == System.Convert.ToDouble(dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString())))
                        {
                            MessageBox.Show("Disc Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Disc Amount is not Matching");
                        return;
                    }
                }
                if (System.Convert.ToDouble(dataGridView1[16, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt5.Text.Length > 0)
                    {
                        if (!(System.Convert.ToDouble(txtAmt5.Text.ToString()) == System.Convert.ToDouble(dataGridView1[16, dataGridView1.Rows.Count - 1].Value.ToString())))
                        {
                            MessageBox.Show("CD Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("CD Amount is not Matching");
                        return;
                    }
                }
                // txtAmt6 is hidden in the designer, yet column 17 is still checked. A positive
                // grid value there passes only when code has filled the box, as
                // fillAmtTextfromGrid and TotalComAmt do.
                if (System.Convert.ToDouble(dataGridView1[17, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt6.Text.Length > 0)
                    {
                        if (!(System.Convert.ToDouble(txtAmt6.Text.ToString()) == System.Convert.ToDouble(dataGridView1[17, dataGridView1.Rows.Count - 1].Value.ToString())))
                        {
                            MessageBox.Show("Brokerage Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Brokerage Amount is not Matching");
                        return;
                    }
                }
                if (System.Convert.ToDouble(dataGridView1[18, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt7.Text.Length > 0)
                    {
                        if (!(System.Convert.ToDouble(txtAmt7.Text.ToString()) == System.Convert.ToDouble(dataGridView1[18, dataGridView1.Rows.Count - 1].Value.ToString())))
                        {
                            MessageBox.Show("interest Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("interest Amount is not Matching");
                        return;
                    }
                }


                // ValidateNew has already refused an empty box and "0", so int.Parse gets the
                // short run of digits the key filter allows.
                int intRcptNo = int.Parse(txtRcptNo.Text.ToString());
                // The data layer decides whether the number is free and receives ReceiptId with
                // it. A false result shows the duplicate message and returns focus to the number
                // box.
                bool valid = ObjReceiptAgencyDL.Validate_RcptNo(intRcptNo, ReceiptId);

              
                if (valid == false)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRcptNo.Focus();
                    return;
                }

                if (SaveFlag == "New")
                {
                    // Must run before Save. It copies the form into ObjReceipt and rebuilds
                    // ObjreferenceMLst through Set_TransactionData, and its own catch already
                    // reported any error.
                    Set_DataObject();
                    if (blnSetDataFailed) return;
                    // Save receives the receipt, the mode, the reference headers and the bank
                    // details from btnBank_Click, and returns the record id used for printing.
                    Id = ObjReceiptAgencyDL.Save(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst);

                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // Clear_Fields empties the grid and amounts. txtRcptNo is then refilled with
                    // the next number, and its TextChanged handler rebuilds the displayed voucher
                    // number for the next receipt.
                    Clear_Fields();
                    dtpDate.Focus();
                    txtRcptNo.Text = Convert.ToInt32(ObjReceiptAgencyDL.GetVchNo("RCPT")).ToString();
                }
                else if (SaveFlag == "Edit")
                {
                    Set_DataObject();
                    if (blnSetDataFailed) return;
                    Id = ObjReceiptAgencyDL.Save(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst);

                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    // Closing raises FormClosed, which stores a fresh form in
                    // Program.frmZReceiptNew. The statements after Close still run, so the print
                    // prompt appears for edits as well.
                    Close();
                }

                // Cleared after either branch so the bank details from this receipt are not
                // offered to frmBankAmt for the next one.
                ObjreferenceDLst.Clear();
               
                string strPrintFlag = "T";
                // The company INI section ReceiptAgencyNew controls the print offer. Any PrintFlag
                // value other than "F" asks the question. "F" is the default argument passed in,
                // and the "T" assigned above is always replaced by what the read returns.
                strPrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "PrintFlag", "F");
                if (strPrintFlag != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print Receipt", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            Direct_Print_AfterSave(Id, strPrintFlag);
                            break;
                        case DialogResult.No:

                            break;
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the report tables for one saved receipt and then prints or previews it. Both
        /// delete calls run first, then rows for this Id are inserted under type "RCPT" with flag
        /// 'Y', and only after that is the report viewer created.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                //First of all , delete existing record from rpt tables.
                int Returnvalue = 0;
                Returnvalue = ObjReceiptAgencyDL.Delete_Rpt_reference();
                ObjReceiptAgencyDL.Delete_Fromrpt_vouchers();
                //Now insert data into Report table
                char IdFlag = 'Y';
                ObjReceiptAgencyDL.InsertData_rpt_vouchers(Id, "RCPT", IdFlag);

                string ReportName = "Receiptagency.Rpt";

                rptViewerCustomer ob = new rptViewerCustomer();

                ob.ReportName = ReportName.ToString();
                ob.ReportPath = Program.oGlobal.RptPath;
                // Three report parameters are declared. Of the ten-element items array, only the
                // first slot is filled, with the machine id.
                ob.ParameterFieldCount = 3;
                string[] items = new string[10];
                items[0] = Program.oGlobal.MacId.ToString();

                // With preview unchecked, the static call sends the report straight to the
                // printer. With it checked, a viewer window opens with the machine id as its first
                // item.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, items);
                }
                else
                {
                    ob.item[0] = Program.oGlobal.MacId.ToString();
                    ob.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Other
        /// <summary>
        /// Copies every form field into ObjReceipt and then builds the reference list. Any
        /// exception during the copy, such as an empty or non-numeric total, or a bank or cash
        /// combo with no selected item, is shown and logged and sets blnSetDataFailed. In that case
        /// Set_TransactionData is not reached.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // Reset first so a failure from an earlier attempt does not block this one.
                blnSetDataFailed = false;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
               
                // EntryDate is stamped only for new receipts, so an edit keeps the value read by
                // Fill_ControlsWithData. ModifiedDate is stamped on every save.
                if (SaveFlag == "New")
                {
                    ObjReceipt.EntryDate__V_EntryDate = DateTime.Now;
                }
                ObjReceipt.ModifiedDate__V_ModifiedDate = DateTime.Now;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;
                

                // An empty hidden id box, as Clear_Fields leaves it, means id 0. Otherwise the id
                // written there by Fill_ControlsWithData is kept.
                if (txtid.Text == "")
                    ObjReceipt.ID__V_Id = 0;
                else
                    ObjReceipt.ID__V_Id = Convert.ToInt64(txtid.Text);
                ObjReceipt.Year__V_Year = Program.CurrentYear;
                ObjReceipt.UserId__V_UserId = Program.UserId;

                ObjReceipt.Prefix__V_Prefix = txtPVoucherType.Text;
                // The plain number and the built voucher number from txtRcptNumber are stored side
                // by side, with the prefix and type taken from their fixed boxes.
                ObjReceipt.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjReceipt.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjReceipt.VoucherType__V_Type = txtVType.Text;

                // Taking the date part drops the time of day.
                ObjReceipt.VoucherDate__V_Date = dtpDate.Value.Date;

                // The combos hold AmisysItem objects, so the selected item is cast to read its
                // account id. With no selection, the cast gives nothing and reading Value throws,
                // which lands in the catch.
                ObjReceipt.CashBankAccountId = ((AmisysItem)cmbBank.SelectedItem).Value;
                ObjReceipt.CashAccId = ((AmisysItem)cmbCash.SelectedItem).Value;

                ObjReceipt.CustomerAccountId = alstCustomer.SelId;

                // Accounts 2 to 7 each take their id from their list. The amount comes from the
                // text box, and only when the box is empty does it fall back to row 1 of the
                // matching grid column. A null, empty or "0" cell gives 0. For example, an empty
                // txtAmt2 with 75 in row 1, column 13 gives Account2Amt 75.
                ObjReceipt.Account2Id = alstAccount2.SelId;
                if (txtAmt2.Text != null && txtAmt2.Text.ToString() != "")
                {
                    ObjReceipt.Account2Amt = Convert.ToDouble(txtAmt2.Text.ToString());
                }
                else
                {
                    if (dataGridView1[13, 1].Value != null && dataGridView1[13, 1].Value.ToString() != "0" && dataGridView1[13, 1].Value.ToString() != "")
                        ObjReceipt.Account2Amt = Convert.ToDouble(dataGridView1[13, 1].Value.ToString());
                    else
                        ObjReceipt.Account2Amt = 0;
                }
                ObjReceipt.Account3Id = alstAccount3.SelId;
                if (txtAmt3.Text != null && txtAmt3.Text != "")
                {
                    ObjReceipt.Account3Amt = Convert.ToDouble(txtAmt3.Text.ToString());

                }
                else
                {
                    if (dataGridView1[14, 1].Value != null && dataGridView1[14, 1].Value.ToString() != "0" && dataGridView1[14, 1].Value.ToString() != "")
                        ObjReceipt.Account3Amt = Convert.ToDouble(dataGridView1[14, 1].Value.ToString());
                    else
                        ObjReceipt.Account3Amt = 0;
                }
                ObjReceipt.Account4Id = alstAccount4.SelId;
                if (txtAmt4.Text != null && txtAmt4.Text != "")
                {
                    ObjReceipt.Account4Amt = Convert.ToDouble(txtAmt4.Text.ToString());

                }
                else
                {
                    if (dataGridView1[15, 1].Value != null && dataGridView1[15, 1].Value.ToString() != "0" && dataGridView1[15, 1].Value.ToString() != "")
                        ObjReceipt.Account4Amt = Convert.ToDouble(dataGridView1[15, 1].Value.ToString());
                    else
                        ObjReceipt.Account4Amt = 0;
                }
                ObjReceipt.Account5Id = alstAccount5.SelId;
                if (txtAmt5.Text != null && txtAmt5.Text != "")
                {
                    ObjReceipt.Account5Amt = Convert.ToDouble(txtAmt5.Text.ToString());

                }
                else
                {
                    if (dataGridView1[16, 1].Value != null && dataGridView1[16, 1].Value.ToString() != "0" && dataGridView1[16, 1].Value.ToString() != "")
                        ObjReceipt.Account5Amt = Convert.ToDouble(dataGridView1[16, 1].Value.ToString());
                    else
                        ObjReceipt.Account5Amt = 0;
                }
                ObjReceipt.Account6Id = alstAccount6.SelId;
                if (txtAmt6.Text != null && txtAmt6.Text != "")
                {
                    ObjReceipt.Account6Amt = Convert.ToDouble(txtAmt6.Text.ToString());

                }
                else
                {
                    if (dataGridView1[17, 1].Value != null && dataGridView1[17, 1].Value.ToString() != "0" && dataGridView1[17, 1].Value.ToString() != "")
                        ObjReceipt.Account6Amt = Convert.ToDouble(dataGridView1[17, 1].Value.ToString());
                    else
                        ObjReceipt.Account6Amt = 0;
                }
                ObjReceipt.Account7Id = alstAccount7.SelId;
                if (txtAmt7.Text != null && txtAmt7.Text != "")
                {
                    ObjReceipt.Account7Amt = Convert.ToDouble(txtAmt7.Text.ToString());

                }
                else
                {
                    if (dataGridView1[18, 1].Value != null && dataGridView1[18, 1].Value.ToString() != "0" && dataGridView1[18, 1].Value.ToString() != "")
                        ObjReceipt.Account7Amt = Convert.ToDouble(dataGridView1[18, 1].Value.ToString());
                    else
                        ObjReceipt.Account7Amt = 0;
                }
                
                // Bank and cash amounts follow the same rule, falling back to grid columns 11 and
                // 12.
                if (txtBankAmt.Text!=null && txtBankAmt.Text!="")
                {
                    ObjReceipt.CashBankAmount = Convert.ToDouble(txtBankAmt.Text);
                }
                else
                {
                    if (dataGridView1[11, 1].Value != null && dataGridView1[11, 1].Value.ToString() != "0" && dataGridView1[11, 1].Value.ToString() != "")
                        ObjReceipt.CashBankAmount = Convert.ToDouble(dataGridView1[11, 1].Value.ToString());
                    else
                        ObjReceipt.CashBankAmount = 0;
                }
                if(txtCashAmt.Text!=null && txtCashAmt.Text!="")
                {
                    ObjReceipt.CashAmt = Convert.ToDouble(txtCashAmt.Text);
                }
                else
                {
                    if (dataGridView1[12, 1].Value != null && dataGridView1[12, 1].Value.ToString() != "0" && dataGridView1[12, 1].Value.ToString() != "")
                        ObjReceipt.CashAmt = Convert.ToDouble(dataGridView1[12, 1].Value.ToString());
                    else
                        ObjReceipt.CashAmt = 0;
                }
                ObjReceipt.CustomerAmount = Convert.ToDouble(txtTotalAmount.Text.ToString());
                ObjReceipt.Remarks__V_Remarks = txtRemarks.Text;
               
                // The bank date is written back only when editing a receipt that was loaded with
                // one. Other saves leave BankDate as ObjReceipt already holds it.
                if (SaveFlag == "Edit")
                {
                    if (Dateflag == "T")
                    {
                        ObjReceipt.BankDate__V_BankDate = dtpbankdate.Value.Date;
                    }
                }

                // Sits inside the try, so if any copy above throws, this call is skipped and
                // btnSave_Click stops on blnSetDataFailed.
                Set_TransactionData();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds ObjreferenceMLst from the grid. It makes one referenceM per invoice row marked
        /// "I", with sign 'C', the selected customer as account, and the amount from column 19.
        /// Set_reference_transactionData then adds that row's split per account.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                //referenceM
                ObjreferenceMLst.Clear();
                // Rows 0 to 2 are the setup rows from Set_DataGridView, and the grid's last row is
                // left out. With 7 rows, the loop visits rows 3, 4 and 5; with only the 4 setup
                // rows, it visits none.
                int GridRowcnt = dataGridView1.Rows.Count;
                for (int i = 3; i < GridRowcnt - 1; i++)
                {
                    // Only rows inserted for pending invoices carry "I" in column 0; the setup
                    // rows hold 0 there.
                    if (dataGridView1[0, i].Value.ToString() == "I")
                    {

                        referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceM.Type__R_Type = "RCPT";
                        ObjreferenceM.Year__R_Year = Program.CurrentYear;
                        ObjreferenceM.UserId__R_UserId = Program.UserId;
                        // Columns 2 to 5 of an invoice row hold the reference id, its type, its
                        // number and its second account id, as written when the row was inserted.
                        ObjreferenceM.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                        ObjreferenceM.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                        ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;

                        // Column 1 is the row's serial, counting 1, 2, 3 in the order the invoices
                        // were inserted.
                        ObjreferenceM.RecId__R_RecId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                        
                        ObjreferenceM.UserId__R_UserId = Program.UserId;
                        ObjreferenceM.Year__R_Year = Program.CurrentYear;
                        ObjreferenceM.InvoiceNo = dataGridView1[4, i].Value.ToString();
                        // Every header takes the receipt's voucher number, date and remarks, so
                        // all references of one receipt share them.
                        ObjreferenceM.No__R_No = txtRcptNumber.Text.ToString();
                        ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                        ObjreferenceM.AccId__R_AccId = alstCustomer.SelId;
                        ObjreferenceM.Acc2Id__R_Acc2Id = Convert.ToInt32(dataGridView1[5, i].Value.ToString());
                        // Column 19 is read as the amount applied to this invoice, and the same
                        // value is also spelled out in words.
                        ObjreferenceM.Amount__R_Amt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                        ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                        ObjreferenceM.Sign__R_Sign = 'C';
                        // An invoice counts as cleared ("T") when its amount in column 8 equals
                        // the earlier received total in column 9 plus this receipt's column 19.
                        // For an invoice of 1000 with 600 received before, 400 now gives 1000 and
                        // "T", while 300 now gives "F". If column 9 or 19 is empty, PymtAmt stays
                        // 0.
                        double PymtAmt = 0;
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                            {
                                PymtAmt = Convert.ToDouble(dataGridView1[9, i].Value.ToString()) + Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                            }

                        }
                        // When column 8 or 19 is null, the clear flag is not assigned and keeps
                        // whatever a new referenceM starts with.
                        if (dataGridView1[8, i].Value != null && dataGridView1[19, i].Value != null)
                        {
                            if (Convert.ToDouble(dataGridView1[8, i].Value.ToString()) == PymtAmt)
                            {
                                ObjreferenceM.Clear__R_Clear = "T";
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }
                        }
                        ObjreferenceM.Remarks__R_Remarks = txtRemarks.Text.ToString();
         

                        // The header is filled in place with its detail lines before it is added
                        // to the list.
                        Set_reference_transactionData(ref ObjreferenceM, i);
                        ObjreferenceMLst.Add(ObjreferenceM);
                    }
                }
            }
            catch (Exception ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Adds one referenceT for each account column from 11 to 18 where hidden row 0 holds an
        /// account id and row i holds a non-zero amount. With row 0, column 13 holding 9 and row i,
        /// column 13 holding 50, a detail for account 9 and amount 50 is added. A column with an
        /// empty or "0" id or amount is skipped.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                // Lists 2 to 7 keep their ids in row 0 through their SelIndexChanged handlers, but
                // bank and cash are written here from the combos on every call. Each write raises
                // CellValueChanged, so the grid calculation reruns.
                if (cmbBank.Text != "")
                {
                    dataGridView1[11, 0].Value = ((AmisysItem)cmbBank.SelectedItem).Value;
                }
                if (cmbCash.Text != "")
                {
                    dataGridView1[12, 0].Value = ((AmisysItem)cmbCash.SelectedItem).Value;
                }
                referenceT ObjreferenceT;
                int AccCol = 0;
                for (int j = 11; j <= 18; j++)
                {
                    // These checks compare text, so a numeric 0 and the string "0" both count as
                    // empty.
                    if (dataGridView1[j, 0].Value != null && dataGridView1[j, 0].Value.ToString() != "0" && dataGridView1[j, 0].Value.ToString() != "")
                    {
                        if (dataGridView1[j, i].Value != null && dataGridView1[j, i].Value.ToString() != "0" && dataGridView1[j, i].Value.ToString() != "")
                        {
                            ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceT.Type__R_Type = "RCPT";
                            // Each detail copies the reference id, type and serial from the same
                            // row as its header.
                            ObjreferenceT.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceT.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                            ObjreferenceT.SrNo__R_SrNo = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                            AccCol = j;
                            ObjreferenceT.AccId__R_AccId = Convert.ToInt32(dataGridView1[AccCol, 0].Value.ToString());
                            if (dataGridView1[AccCol, i].Value != null)
                            {
                                ObjreferenceT.Amt__R_Amt = Convert.ToDouble(dataGridView1[AccCol, i].Value.ToString());
                            }
                            else
                            {
                                ObjreferenceT.Amt__R_Amt = 0;
                            }
                            ObjreferenceT.Sign__R_Sign = "C";
                            ObjreferenceM.ItemDetail.Add(ObjreferenceT);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form for a new entry. It clears the controls, rebuilds the grid, reloads the
        /// bank and cash combos, empties both party lists, reads the captions for accounts 2 to 7
        /// from the company INI, and preselects each account list's default. Set_DataGridView
        /// copies the lists' ids into row 0 before the ShowList calls choose those defaults.
        /// alstCustomer_SelIndexChanged rebuilds the grid later, which copies the ids again.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                Set_DataGridView();
                Fill_BankCombo();
                Fill_CashCombo();
                alstCustomer.Clear();
                alstSupp.Clear(); 
                // The last argument, "", is the default passed for a missing caption, which leaves
                // that label blank.
                lblAccount2.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "Caption2", "");
                lblAccount3.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "Caption3", "");
                lblAccount4.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "Caption4", "");
                lblAccount5.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "Caption5", "");
                lblAccount6.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "Caption6", "");
                lblAccount7.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "Caption7", "");

                // The ShowList handlers are called directly so each list is loaded and its
                // configured account preselected before the user opens it.
                alstAccount2_ShowList();
                alstAccount3_ShowList();
                alstAccount4_ShowList();
                alstAccount5_ShowList();
                alstAccount6_ShowList();
                alstAccount7_ShowList();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the entry after a new save. The grid rows are emptied before the amount boxes are
        /// set to "0". Their TextChanged handlers then find no rows and skip the grid, which is why
        /// txtTotalAmount is set to "0" here directly.
        /// </summary>
        public void Clear_Fields()
        {
            try
            {
                txtid.Text = "";
                // Emptying this box also empties txtPvoucherNo and txtRcptNumber through
                // txtRcptNo_TextChanged.
                txtRcptNo.Text = "";
                txtRemarks.Text = "";
       
                alstCustomer.Clear();
                alstSupp.Clear();
                alstSupp.SelId = 0;
                // Needs at least one bank item. Setting index 0 on an empty combo throws, and the
                // fields after this line keep their old values.
                cmbBank.SelectedIndex = 0;
                dataGridView1.Rows.Clear();
                txtBankAmt.Text = "0";
                txtCashAmt.Text = "0";
                txtAmt3.Text = "0";
                txtAmt2.Text = "0";
                txtAmt4.Text = "0";
                txtAmt5.Text = "0";
                txtAmt6.Text = "0";
                txtAmt7.Text = "0";
                txtTotalAmount.Text = "0";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region MYLIST--------------
        /// <summary>
        /// Sets up the customer pop-up each time it opens: offset 370 and 140 from gbWork's
        /// location, 420 by 350 in size, and drawn from the customer group. With gbWork at (6, 44),
        /// it opens at (376, 184).
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 370;
                alstCustomer.Y_Axis = gbWork.Location.Y + 140;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads cmbBank with the bank group's accounts and selects the first by setting Text,
        /// which a drop-down-list combo matches against its items. With no accounts, the combo
        /// stays empty and ValidateNew later refuses the save.
        /// </summary>
        public void Fill_BankCombo()
        {
            try
            {
                List<AmisysItem> ObjLstUser = new List<AmisysItem>();

                ObjLstUser = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());
                cmbBank.Items.Clear();
                if (ObjLstUser.Count > 0)
                {
                    for (int i = 0; i < ObjLstUser.Count; i++)
                    {
                        cmbBank.Items.Add(ObjLstUser[i]);
                    }
                    cmbBank.Text = cmbBank.Items[0].ToString();
                }                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as Fill_BankCombo for the cash group. ValidateNew does not check this combo, so an
        /// empty one shows up as a failure in Set_DataObject.
        /// </summary>
        public void Fill_CashCombo()
        {
            try
            {
                List<AmisysItem> ObjLstUser = new List<AmisysItem>();

                ObjLstUser = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCash.ToString());
                cmbCash.Items.Clear();
                if (ObjLstUser.Count > 0)
                {
                    for (int i = 0; i < ObjLstUser.Count; i++)
                    {
                        cmbCash.Items.Add(ObjLstUser[i]);
                    }
                    cmbCash.Text = cmbCash.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the receipt ReceiptId into the form. It rebuilds everything through Clear_Controls
        /// and marks the form initialized. It then copies the header, bank and cash, the six
        /// accounts and the customer. When a customer is set, it refills the grid with that
        /// customer's pending invoices and this receipt's stored split per account.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;

                dtpDate.Value = DateTime.Now;
                Clear_Controls();
                blnFormInitialized = true;
                if (SaveFlag == "New")
                {
                    // For a new receipt a number is fetched here, but txtRcptNo is assigned again
                    // from the loaded record a few statements below, so the record's number is
                    // what stays.
                    txtRcptNo.Text = Convert.ToInt32(ObjReceiptAgencyDL.GetVchNo("RCPT")).ToString();
                }
                txtPVoucherType.Text = "RC";
                txtVType.Text = "Receipt";
                // ObjReceipt now holds the stored record, and everything below reads from it.
                ObjReceipt = ObjReceiptAgencyDL.Read(ReceiptId);
                txtid.Text = Convert.ToInt64(ObjReceipt.ID__V_Id).ToString();
                txtPvoucherNo.Text = ObjReceipt.VchNo__V_VchNo.ToString();
                txtRcptNo.Text = Convert.ToInt32(ObjReceipt.VchNo__V_VchNo).ToString();
                
                txtRcptNumber.Text = ObjReceipt.VoucherNo__V_VoucherNo;

                dtpDate.Value = Convert.ToDateTime(ObjReceipt.VoucherDate__V_Date.ToString());
                // Bank and cash amounts are shown only when the record names that account. The
                // loop selects the combo item whose value equals the stored id. With several
                // matches the last one is kept, and with none the first item chosen by
                // Fill_BankCombo stays.
                if (ObjReceipt.CashBankAccountId > 0)
                {
                    for (int i = 0; i < cmbBank.Items.Count; i++)
                    {
                        AmisysItem AT = new AmisysItem();
                        AT = (AmisysItem)cmbBank.Items[i];
                        if (AT.Value == ObjReceipt.CashBankAccountId)
                        {
                            cmbBank.Text = AT.Text;
                        }
                    }                    
                    // Setting txtBankAmt raises txtAmt1_TextChanged, which writes row 1 of the
                    // grid built by Clear_Controls and refreshes the total.
                    txtBankAmt.Text = ObjReceipt.CashBankAmount.ToString();
                }
                if (ObjReceipt.CashAccId > 0)
                {
                    for (int i = 0; i < cmbCash.Items.Count; i++)
                    {
                        AmisysItem AT = new AmisysItem();
                        AT = (AmisysItem)cmbCash.Items[i];
                        if (AT.Value == ObjReceipt.CashAccId)
                        {
                            cmbCash.Text = AT.Text;
                        }
                    }
                    txtCashAmt.Text = ObjReceipt.CashAmt.ToString();
                }
                // Each account list gets its id and name straight from the record, replacing the
                // default its ShowList handler chose. An id of 0 leaves that default in place.
                if (ObjReceipt.Account2Id > 0)
                {
                    alstAccount2.SelId = Convert.ToInt32(ObjReceipt.Account2Id);
                    alstAccount2.SelText = ObjReceipt.Account2Name;
                    txtAmt2.Text = ObjReceipt.Account2Amt.ToString();
                }
                if (ObjReceipt.Account3Id > 0)
                {
                    alstAccount3.SelId = Convert.ToInt32(ObjReceipt.Account3Id);
                    alstAccount3.SelText = ObjReceipt.Account3Name;
                    txtAmt3.Text = ObjReceipt.Account3Amt.ToString();
                }
                if (ObjReceipt.Account4Id > 0)
                {
                    alstAccount4.SelId = Convert.ToInt32(ObjReceipt.Account4Id);
                    alstAccount4.SelText = ObjReceipt.Account4Name;
                    txtAmt4.Text = ObjReceipt.Account4Amt.ToString();
                }
                if (ObjReceipt.Account5Id > 0)
                {
                    alstAccount5.SelId = Convert.ToInt32(ObjReceipt.Account5Id);
                    alstAccount5.SelText = ObjReceipt.Account5Name;
                    txtAmt5.Text = ObjReceipt.Account5Amt.ToString();
                }
                if (ObjReceipt.Account6Id > 0)
                {
                    alstAccount6.SelId = Convert.ToInt32(ObjReceipt.Account6Id);
                    alstAccount6.SelText = ObjReceipt.Account6Name;
                    txtAmt6.Text = ObjReceipt.Account6Amt.ToString();
                }
                if (ObjReceipt.Account7Id > 0)
                {
                    alstAccount7.SelId = Convert.ToInt32(ObjReceipt.Account7Id);
                    alstAccount7.SelText = ObjReceipt.Account7Name;
                    txtAmt7.Text = ObjReceipt.Account7Amt.ToString();
                }
                // The grid refill below depends on this id. With no customer, the grid stays as
                // Clear_Controls built it.
                if (ObjReceipt.CustomerAccountId > 0)
                {
                    alstCustomer.SelId = Convert.ToInt32(ObjReceipt.CustomerAccountId);
                    alstCustomer.SelText = ObjReceipt.CustomerAccountName;
                }
                txtRemarks.Text = ObjReceipt.Remarks__V_Remarks;

                // A bank date of DateTime.MinValue means the record has none. Any other value is
                // taken to mean the record carries a real bank date, and Dateflag "T" makes the
                // edit save send it back.
                if (ObjReceipt.BankDate__V_BankDate.Date != DateTime.MinValue)
                {
                    dtpbankdate.Value = ObjReceipt.BankDate__V_BankDate;
                    Dateflag = "T";
                }

                
                //Grid
                int id = 0;
                id = alstCustomer.SelId;

                // The read passes the customer id, the "I" type and this receipt's id, and the
                // data layer decides which references come back.
                if (id > 0)
                {
                    List<referenceM> ObjreferenceLst = new List<referenceM>();
                    referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);

                    ObjreferenceLst = ObjreferenceM.Read_Pending_references_EditAgencyRCPT(id, "I", ObjReceipt.ID__V_Id);
                    int Count = ObjreferenceLst.Count;

                    // Set_DataGridView rebuilds the grid, so the box amounts are copied into row
                    // 1, columns 11 to 18, once more. An empty box gives 0.
                    Set_DataGridView();
                    if (txtBankAmt.Text.Length > 0)
                        dataGridView1[11, 1].Value = double.Parse(txtBankAmt.Text);
                    else
                        dataGridView1[11, 1].Value = 0;

                    if (txtCashAmt.Text.Length > 0)
                        dataGridView1[12, 1].Value = double.Parse(txtCashAmt.Text);
                    else
                        dataGridView1[12, 1].Value = 0;

                    if (txtAmt2.Text.Length > 0)
                        dataGridView1[13, 1].Value = double.Parse(txtAmt2.Text);
                    else
                        dataGridView1[13, 1].Value = 0;

                    if (txtAmt3.Text.Length > 0)
                        dataGridView1[14, 1].Value = double.Parse(txtAmt3.Text);
                    else
                        dataGridView1[14, 1].Value = 0;

                    if (txtAmt4.Text.Length > 0)
                        dataGridView1[15, 1].Value = double.Parse(txtAmt4.Text);
                    else
                        dataGridView1[15, 1].Value = 0;


                    if (txtAmt5.Text.Length > 0)
                        dataGridView1[16, 1].Value = double.Parse(txtAmt5.Text);
                    else
                        dataGridView1[16, 1].Value = 0;

                    if (txtAmt6.Text.Length > 0)
                        dataGridView1[17, 1].Value = double.Parse(txtAmt6.Text);
                    else
                        dataGridView1[17, 1].Value = 0;

                    if (txtAmt7.Text.Length > 0)
                        dataGridView1[18, 1].Value = double.Parse(txtAmt7.Text);
                    else
                        dataGridView1[18, 1].Value = 0;


                    // Bank and cash ids go into row 0 so the matching below can place stored
                    // amounts. Columns 13 to 18 of row 0 already hold the list ids written by
                    // Set_DataGridView.
                    if (ObjReceipt.CashBankAccountId > 0)
                    {
                        dataGridView1[11, 0].Value = ObjReceipt.CashBankAccountId;
                    }
                    if (ObjReceipt.CashAccId > 0)
                    {
                        dataGridView1[12, 0].Value = ObjReceipt.CashAccId;
                    }

                    
                    // Each invoice is inserted just above the grid's last row, so that row stays
                    // at the bottom and the invoices keep their order, numbered from 1 in column
                    // 1. Every cell written raises CellValueChanged, which reruns the calculation
                    // and resets txtAmt2 to txtAmt7 to the invoice-row sums.
                    for (int i = 0; i < Count; i++)
                    {
                        int j = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(j, 1);
                        dataGridView1[0, j].Value = "I";
                        dataGridView1[1, j].Value = (i + 1);
                        dataGridView1[2, j].Value = ObjreferenceLst[i].Id__R_Id;
                        dataGridView1[3, j].Value = ObjreferenceLst[i].Type__R_Type;
                        dataGridView1[4, j].Value = ObjreferenceLst[i].No__R_No;
                        dataGridView1[5, j].Value = ObjreferenceLst[i].Acc2Id__R_Acc2Id;
                        dataGridView1[6, j].Value = ObjreferenceLst[i].Date__R_Date.ToShortDateString();
                        dataGridView1[7, j].Value = ObjreferenceLst[i].Acc1Name;
                        dataGridView1[8, j].Value = ObjreferenceLst[i].Amount__R_Amt;
                        dataGridView1[9, j].Value = ObjreferenceLst[i].TotalAmountRcvd;
                        dataGridView1[10, j].Value = ObjreferenceLst[i].AmountPending;
                        dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.Pink;
                            // Each stored detail amount goes into the first column from 11 to 18
                            // whose row-0 account id has the same text as the detail's account.
                            // Row 0 may hold numbers or strings, and comparing text makes 9 and
                            // "9" equal. A detail whose account matches no column is not shown.
                            for (int yy = 0; yy < ObjreferenceLst[i].ItemDetail.Count; yy++)
                            {
                                if (ObjreferenceLst[i].ItemDetail[yy].AccId__R_AccId.ToString() == dataGridView1[11, 0].Value.ToString())
                                    dataGridView1[11, j].Value = ObjreferenceLst[i].ItemDetail[yy].Amt__R_Amt;
                                else if (ObjreferenceLst[i].ItemDetail[yy].AccId__R_AccId.ToString() == dataGridView1[12, 0].Value.ToString())
                                    dataGridView1[12, j].Value = ObjreferenceLst[i].ItemDetail[yy].Amt__R_Amt;
                                else if (ObjreferenceLst[i].ItemDetail[yy].AccId__R_AccId.ToString() == dataGridView1[13, 0].Value.ToString())
                                    dataGridView1[13, j].Value = ObjreferenceLst[i].ItemDetail[yy].Amt__R_Amt;
                                else if (ObjreferenceLst[i].ItemDetail[yy].AccId__R_AccId.ToString() == dataGridView1[14, 0].Value.ToString())
                                    dataGridView1[14, j].Value = ObjreferenceLst[i].ItemDetail[yy].Amt__R_Amt;
                                else if (ObjreferenceLst[i].ItemDetail[yy].AccId__R_AccId.ToString() == dataGridView1[15, 0].Value.ToString())
                                    dataGridView1[15, j].Value = ObjreferenceLst[i].ItemDetail[yy].Amt__R_Amt;
                                else if (ObjreferenceLst[i].ItemDetail[yy].AccId__R_AccId.ToString() == dataGridView1[16, 0].Value.ToString())
                                    dataGridView1[16, j].Value = ObjreferenceLst[i].ItemDetail[yy].Amt__R_Amt;
                                else if (ObjreferenceLst[i].ItemDetail[yy].AccId__R_AccId.ToString() == dataGridView1[17, 0].Value.ToString())
                                    dataGridView1[17, j].Value = ObjreferenceLst[i].ItemDetail[yy].Amt__R_Amt;
                                else if (ObjreferenceLst[i].ItemDetail[yy].AccId__R_AccId.ToString() == dataGridView1[18, 0].Value.ToString())
                                    dataGridView1[18, j].Value = ObjreferenceLst[i].ItemDetail[yy].Amt__R_Amt;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        
        #region Form events
        /// <summary>
        /// CancelButton is pointed at btnCancel, so Escape closes the form through this same
        /// handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter moves focus on by sending Tab. Escape only points CancelButton at btnCancel, which
        /// activation has already done.
        /// </summary>
        private void frmReceiptAgencyNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Return))
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
                if (e.KeyChar == (char)(Keys.Escape))
                {
                    this.CancelButton = btnCancel;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This runs on every activation, but only the first one clears the entry and fetches a
        /// fresh receipt number, and not when a receipt was already loaded for editing.
        /// </summary>
        private void frmReceiptAgencyNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;

                if (!blnFormInitialized)
                {
                    blnFormInitialized = true;
                    dtpDate.Focus();
                    dtpDate.Value = DateTime.Now;
                    Clear_Controls();
                    dtpDate.Focus();
                    if (SaveFlag == "New")
                    {
                        txtRcptNo.Text = Convert.ToInt32(ObjReceiptAgencyDL.GetVchNo("RCPT")).ToString();
                    }
                }
                // The prefix and type boxes are rewritten on every activation, not just the first.
                txtPVoucherType.Text = "RC";
                txtVType.Text = "Receipt";

                // The user's rights are applied again on each activation.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                string PrintPreview = "";
                // The checkbox is reset from the INI on every activation, so a change made by hand
                // lasts only until the form is next activated. "T" is the default argument passed
                // in.
                PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "PrintPreview", "T");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter on the customer list moves focus on, like the form-level handler.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Return))
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Reloads the grid with pending invoices for the chosen customer, and for the supplier
        /// when one is set. Each party becomes a comma-separated list of its detail account ids, or
        /// its own id when it has none. Nothing happens while no customer is chosen, so a supplier
        /// picked first takes effect only once a customer is set.
        /// </summary>
        void alstCustomer_SelIndexChanged()
        {
            try
            {
                if (alstCustomer.SelId > 0)
                {
                    List<referenceM> ObjreferenceLst = new List<referenceM>();
                    referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    List<ABM6_Account.Account> ObjAccntDetailLst = new List<ABM6_Account.Account>();

                    //Get AccIds for Receipt
                    ObjAccntDetailLst = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstCustomer.SelId.ToString());
                    // accIds stays "" when no supplier is chosen and is passed to the read that
                    // way.
                    string accIds = "";
                    string accIds1 = "";

                    int count1 = 0;
                    // For detail accounts 12 and 15, the string grows to "12,15," and the
                    // Substring below drops the trailing comma to give "12,15". With no details,
                    // it becomes the customer id itself, for example "7".
                    for (int i = 0; i < ObjAccntDetailLst.Count; i++)
                    {
                        accIds1 = accIds1 + ObjAccntDetailLst[i].AccDetails.AccID__AD_AccId + ",";
                        count1 = count1 + 1;
                    }
                    if (count1 > 0)
                    {
                        accIds1 = accIds1.Substring(0, accIds1.Length - 1);
                    }
                    else
                    {
                        accIds1 = alstCustomer.SelId.ToString();
                    }

                    //Get AccIds for Payment
                    count1 = 0;
                    // count1 was reset just above because the supplier's accounts reuse the same
                    // counter.
                    if (alstSupp.SelId!=0)
                    {
                        ObjAccntDetailLst = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstSupp.SelId.ToString());
                        for (int i = 0; i < ObjAccntDetailLst.Count; i++)
                        {
                            accIds = accIds + ObjAccntDetailLst[i].AccDetails.AccID__AD_AccId + ",";
                            count1 = count1 + 1;
                        }
                        if (count1 > 0)
                        {
                            accIds = accIds.Substring(0, accIds.Length - 1);
                        }
                        else
                        {
                            accIds = alstSupp.SelId.ToString();
                        }
                    }

                    // Both id lists and the "I" type go to the data layer, which returns the
                    // pending references listed below.
                    ObjreferenceLst = ObjreferenceM.Read_Pending_Agencyreferences(accIds1, accIds, "I");

                    int Count = ObjreferenceLst.Count;
                    
                    // Rebuilding the grid drops any amounts typed into earlier invoice rows and
                    // rewrites the list ids in row 0. Bank and cash ids are not written here;
                    // Set_reference_transactionData adds them at save time.
                    Set_DataGridView();
                    for (int i = 0; i < Count; i++)
                    {
                        // Same insertion as in Fill_ControlsWithData, except that column 7 shows
                        // AccName and no stored amounts are placed.
                        int j = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(j, 1);
                        dataGridView1[0, j].Value = "I";
                        dataGridView1[1, j].Value = (i + 1);
                        dataGridView1[2, j].Value = ObjreferenceLst[i].Id__R_Id;
                        dataGridView1[3, j].Value = ObjreferenceLst[i].Type__R_Type;
                        dataGridView1[4, j].Value = ObjreferenceLst[i].No__R_No;
                        dataGridView1[5, j].Value = ObjreferenceLst[i].Acc2Id__R_Acc2Id;
                        dataGridView1[6, j].Value = ObjreferenceLst[i].Date__R_Date.ToShortDateString();
                        dataGridView1[7, j].Value = ObjreferenceLst[i].AccName;
                        dataGridView1[8, j].Value = ObjreferenceLst[i].Amount__R_Amt;
                        dataGridView1[9, j].Value = ObjreferenceLst[i].TotalAmountRcvd;
                        dataGridView1[10, j].Value = ObjreferenceLst[i].AmountPending;
                        dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.Pink;

                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Grid
        /// <summary>
        /// Builds the grid shape the rest of the form relies on. AmiGridView.SetGridViewRcptPymt
        /// supplies the ReceiptAgencyNew layout. Row 0 is hidden and collects account ids, and rows
        /// 1 to 3 get the labels "Total On A/c.", "On A/c." and "Total" in column 4. The six
        /// SelIndexChanged calls then copy each list's current id into row 0, columns 13 to 18.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                // Clearing the columns also removes the designer's Check column.
                // AllowUserToAddRows stays off because the loops here treat Rows.Count - 1 as the
                // last real row, and a new-row placeholder would take that index.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                // The writes below address rows 0 to 3, so the layout must supply at least four
                // rows.
                AmiGridView.SetGridViewRcptPymt("ReceiptAgencyNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;
                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "";
                dataGridView1[0, 1].Value = 0;
                dataGridView1[4, 1].Value = "Total On A/c.";
                dataGridView1[0, 2].Value = 0;
                dataGridView1[4, 2].Value = "On A/c.";
                dataGridView1[0, 3].Value = 0;
                dataGridView1[4, 3].Value = "Total";
                alstAccount2_SelIndexChanged();
                alstAccount3_SelIndexChanged();
                alstAccount4_SelIndexChanged();
                alstAccount5_SelIndexChanged();
                alstAccount6_SelIndexChanged();
                alstAccount7_SelIndexChanged();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Adds a row and writes column names across columns 1 to 12 of row 0. Fill_GridView calls
        /// it right after clearing the rows, so this becomes the first row.
        /// </summary>
        public void Set_GridView_Ids()
        {
            try
            {
                dataGridView1.Rows.Add();
                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "Flag";
                dataGridView1[2, 0].Value = "SrNo";
                dataGridView1[3, 0].Value = "InvoiceId";
                dataGridView1[4, 0].Value = "InvoiceNo";
                dataGridView1[5, 0].Value = "Date";
                dataGridView1[6, 0].Value = "InvAmount";
                dataGridView1[7, 0].Value = "RcvdAmount";
                dataGridView1[8, 0].Value = "PendingAmount";
                dataGridView1[9, 0].Value = "AmtType";
                dataGridView1[10, 0].Value = "11111";
                dataGridView1[11, 0].Value = "22222";
                dataGridView1[12, 0].Value = "33333";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces the grid rows with the label row from Set_GridView_Ids and then one row per
        /// reference. Each row gets a serial from 1 in column 2, followed by the reference id, its
        /// RefId, date and amount in columns 3 to 6. Because items are read at i - 1, a list of
        /// three fills rows 1, 2 and 3 from items 0, 1 and 2.
        /// </summary>
        public void Fill_GridView(ref List<referenceM> ObjreferenceLst)
        {
            try
            {
                int count = ObjreferenceLst.Count;
                dataGridView1.Rows.Clear();
                Set_GridView_Ids();
                for (int i = 1; i <= count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[2, i].Value = i;
                    dataGridView1[3, i].Value = ObjreferenceLst[i - 1].Id__R_Id;
                    dataGridView1[4, i].Value = ObjreferenceLst[i - 1].RefId__R_RefId;
                    dataGridView1[5, i].Value = ObjreferenceLst[i - 1].Date__R_Date;
                    dataGridView1[6, i].Value = ObjreferenceLst[i - 1].Amount__R_Amt;                    
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Extra
        /// <summary>
        /// Mirrors txtAmt2 into row 1, column 13, and recomputes the total, writing 0 for an empty
        /// box. The row check keeps this off the grid once Clear_Fields has emptied it. The write
        /// raises CellValueChanged, so fillAmtTextfromGrid resets txtAmt2 to the sum of column 13
        /// over the invoice rows.
        /// </summary>
        private void txtAmt2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt2.Text.Length > 0)
                        dataGridView1[13, 1].Value =System.Convert.ToDouble(txtAmt2.Text.ToString());
                    else
                        dataGridView1[13, 1].Value = 0;
                    Total_Receipt_Amount();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Handles txtBankAmt: mirrors the bank amount into row 1, column 11, then refreshes the
        /// total. Text the key filter allows but that does not parse, such as a lone ".", throws,
        /// and the catch shows it while the cell keeps its old value.
        /// </summary>
        private void txtAmt1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtBankAmt.Text.Length > 0)
                        dataGridView1[11, 1].Value = double.Parse(txtBankAmt.Text);
                    else
                        dataGridView1[11, 1].Value = 0;
                    Total_Receipt_Amount();
                    
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as txtAmt2_TextChanged for txtAmt3 and column 14.
        /// </summary>
        private void txtAmt3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt3.Text.Length > 0)
                        dataGridView1[14, 1].Value = System.Convert.ToDouble(txtAmt3.Text.ToString());
                    else
                        dataGridView1[14, 1].Value = 0;
                    Total_Receipt_Amount();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as txtAmt2_TextChanged for txtAmt4 and column 15.
        /// </summary>
        private void txtAmt4_TextChanged(object sender, EventArgs e)
        {
            try
            {

                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt4.Text.Length > 0)
                        dataGridView1[15, 1].Value = System.Convert.ToDouble(txtAmt4.Text.ToString());
                    else
                        dataGridView1[15, 1].Value = 0;
                    Total_Receipt_Amount();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as txtAmt2_TextChanged for txtAmt5 and column 16.
        /// </summary>
        private void txtamt5_TextChanged(object sender, EventArgs e)
        {
            try
            {

                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt5.Text.Length > 0)
                        dataGridView1[16, 1].Value = System.Convert.ToDouble(txtAmt5.Text.ToString());
                    else
                        dataGridView1[16, 1].Value = 0;
                    Total_Receipt_Amount();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as txtAmt2_TextChanged for txtAmt6 and column 17.
        /// </summary>
        private void txtamt6_TextChanged(object sender, EventArgs e)
        {
            try
            {

                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt6.Text.Length > 0)
                        dataGridView1[17, 1].Value = System.Convert.ToDouble(txtAmt6.Text.ToString());
                    else
                        dataGridView1[17, 1].Value = 0;
                    Total_Receipt_Amount();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same as txtAmt2_TextChanged for txtAmt7 and column 18.
        /// </summary>
        private void txtamt7_TextChanged(object sender, EventArgs e)
        {
            try
            {

                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt7.Text.Length > 0)
                        dataGridView1[18, 1].Value = System.Convert.ToDouble(txtAmt7.Text.ToString());
                    else
                        dataGridView1[18, 1].Value = 0;
                    Total_Receipt_Amount();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Adds the bank, cash and six account boxes, skipping empty ones, and shows the sum in
        /// txtTotalAmount. For bank 500, cash 200 and txtAmt2 50, with the rest empty, the total is
        /// 750. A box that does not parse throws, and the total keeps its previous text.
        /// </summary>
        public void Total_Receipt_Amount()
        {
            try
            {
                double RcptAmt2 = 0;
                if (txtBankAmt.Text.Length > 0)
                {
                    RcptAmt2 += Convert.ToDouble(txtBankAmt.Text.ToString());
                }
                if (txtCashAmt.Text.Length > 0)
                {
                    RcptAmt2 += Convert.ToDouble(txtCashAmt.Text.ToString());
                }

                if (txtAmt2.Text.Length > 0)
                {
                    RcptAmt2 += Convert.ToDouble(txtAmt2.Text.ToString());
                }

                if (txtAmt3.Text.Length > 0)
                {
                    RcptAmt2 += Convert.ToDouble(txtAmt3.Text.ToString());
                }

                if (txtAmt4.Text.Length > 0)
                {
                    RcptAmt2 += Convert.ToDouble(txtAmt4.Text.ToString());
                }
                if (txtAmt5.Text.Length > 0)
                {
                    RcptAmt2 += Convert.ToDouble(txtAmt5.Text.ToString());
                }
                if (txtAmt6.Text.Length > 0)
                {
                    RcptAmt2 += Convert.ToDouble(txtAmt6.Text.ToString());
                }

                if (txtAmt7.Text.Length > 0)
                {
                    RcptAmt2 += Convert.ToDouble(txtAmt7.Text.ToString());
                }
                txtTotalAmount.Text = RcptAmt2.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the sales group into list 2 and preselects the goods-return account held in
        /// Program.oGlobal. The loop does not stop at a match, so with duplicate ids the last one
        /// wins, and with no match the list keeps its earlier selection. The position 350, 250 and
        /// size 375 by 350 are the same for lists 2 to 7.
        /// </summary>
        private void alstAccount2_ShowList()
        {
            try
            {
                alstAccount2.X_Axis = 350;
                alstAccount2.Y_Axis = 250;
                alstAccount2.W_Width = 375;
                alstAccount2.H_Height = 350;

                alstAccount2.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSales.ToString());
                for (int i = 0; i < alstAccount2.Items.Count; i++)
                {
                    if (alstAccount2.Items[i].Value == Program.oGlobal.GoodsReturnAcc)
                    {
                        alstAccount2.SelectedItem = alstAccount2.Items[i];
                        alstAccount2.SelId = Convert.ToInt32(alstAccount2.Items[i].Value);
                        alstAccount2.SelText = alstAccount2.Items[i].Text;
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps row 0, column 13 in step with list 2. The id is stored as a string here, while
        /// lists 3 to 7 store numbers. Every reader of row 0 compares through ToString, so both
        /// forms work.
        /// </summary>
        private void alstAccount2_SelIndexChanged()
        {
            try
            {
                dataGridView1[13, 0].Value = alstAccount2.SelId.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Like alstAccount2_ShowList over the same sales group, but preselects the rate-difference
        /// account.
        /// </summary>
        private void alstAccount3_ShowList()
        {

            try
            {
                alstAccount3.X_Axis = 350;
                alstAccount3.Y_Axis = 250;
                alstAccount3.W_Width = 375;
                alstAccount3.H_Height = 350;

                alstAccount3.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSales.ToString());
                for (int i = 0; i < alstAccount3.Items.Count; i++)
                {
                    if (alstAccount3.Items[i].Value == Program.oGlobal.RateDiffAcc)
                    {
                        alstAccount3.SelectedItem = alstAccount3.Items[i];
                        alstAccount3.SelId = Convert.ToInt32(alstAccount3.Items[i].Value);
                        alstAccount3.SelText = alstAccount3.Items[i].Text;
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps row 0, column 14 in step with list 3.
        /// </summary>
        private void alstAccount3_SelIndexChanged()
        {
            try
            {
                dataGridView1[14, 0].Value = alstAccount3.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists 4 to 7 all load the indirect-expense group and differ only in the preset they look
        /// for, chrg4 to chrg7 in turn.
        /// </summary>
        private void alstAccount4_ShowList()
        {
            try
            {
                alstAccount4.X_Axis = 350;
                alstAccount4.Y_Axis = 250;
                alstAccount4.W_Width = 375;
                alstAccount4.H_Height = 350;

                alstAccount4.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount4.Items.Count; i++)
                {
                    if (alstAccount4.Items[i].Value == Program.oGlobal.chrg4)
                    {
                        alstAccount4.SelectedItem = alstAccount4.Items[i];
                        alstAccount4.SelId = Convert.ToInt32(alstAccount4.Items[i].Value);
                        alstAccount4.SelText = alstAccount4.Items[i].Text;
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps row 0, column 15 in step with list 4.
        /// </summary>
        private void alstAccount4_SelIndexChanged()
        {
            try
            {
                dataGridView1[15, 0].Value = alstAccount4.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same as alstAccount4_ShowList, preselecting chrg5.
        /// </summary>
        private void alstAccount5_ShowList()
        {
            try
            {
                alstAccount5.X_Axis = 350;
                alstAccount5.Y_Axis = 250;
                alstAccount5.W_Width = 375;
                alstAccount5.H_Height = 350;

                alstAccount5.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount5.Items.Count; i++)
                {
                    if (alstAccount5.Items[i].Value == Program.oGlobal.chrg5)
                    {
                        alstAccount5.SelectedItem = alstAccount5.Items[i];
                        alstAccount5.SelId = Convert.ToInt32(alstAccount5.Items[i].Value);
                        alstAccount5.SelText = alstAccount5.Items[i].Text;
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps row 0, column 16 in step with list 5.
        /// </summary>
        private void alstAccount5_SelIndexChanged()
        {
            try
            {
                dataGridView1[16, 0].Value = alstAccount5.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same as alstAccount4_ShowList, preselecting chrg6; this list is hidden in the designer.
        /// </summary>
        private void alstAccount6_ShowList()
        {
            try
            {
                alstAccount6.X_Axis = 350;
                alstAccount6.Y_Axis = 250;
                alstAccount6.W_Width = 375;
                alstAccount6.H_Height = 350;

                alstAccount6.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount6.Items.Count; i++)
                {
                    if (alstAccount6.Items[i].Value == Program.oGlobal.chrg6)
                    {
                        alstAccount6.SelectedItem = alstAccount6.Items[i];
                        alstAccount6.SelId = Convert.ToInt32(alstAccount6.Items[i].Value);
                        alstAccount6.SelText = alstAccount6.Items[i].Text;
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps row 0, column 17 in step with list 6.
        /// </summary>
        private void alstAccount6_SelIndexChanged()
        {
            try
            {
                dataGridView1[17, 0].Value = alstAccount6.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same as alstAccount4_ShowList, preselecting chrg7.
        /// </summary>
        private void alstAccount7_ShowList()
        {
            try
            {
                alstAccount7.X_Axis = 350;
                alstAccount7.Y_Axis = 250;
                alstAccount7.W_Width = 375;
                alstAccount7.H_Height = 350;

                alstAccount7.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount7.Items.Count; i++)
                {
                    if (alstAccount7.Items[i].Value == Program.oGlobal.chrg7)
                    {
                        alstAccount7.SelectedItem = alstAccount7.Items[i];
                        alstAccount7.SelId = Convert.ToInt32(alstAccount7.Items[i].Value);
                        alstAccount7.SelText = alstAccount7.Items[i].Text;
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps row 0, column 18 in step with list 7.
        /// </summary>
        private void alstAccount7_SelIndexChanged()
        {
            try
            {
                dataGridView1[18, 0].Value = alstAccount7.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets ReadOnly for the whole grid each time a cell is entered. Rows 0 to 2, the last row
        /// and columns 0 to 10 are locked, so only amount columns from 11 on in invoice rows can be
        /// edited. For example, row 4, column 13 is editable, while row 4, column 8 and row 1,
        /// column 13 are not.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int count = dataGridView1.Rows.Count;
                int colIdx = cell.ColumnIndex;
                int rowIdx = cell.RowIndex;
                if (rowIdx == 0 || rowIdx == 1 || rowIdx == 2 || rowIdx == count - 1)
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }
                if (colIdx <= 10 || colIdx == dataGridView1.Columns.Count)
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }

                dataGridView1.ReadOnly = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Every cell change, by the user or by code, reruns AmiGridView.RcptPymtGridCalculate over
        /// the grid and then copies the column sums into txtAmt2 to txtAmt7.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.RcptPymtGridCalculate(ref dataGridView1);
                    fillAmtTextfromGrid();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sums columns 13 to 18 over the invoice rows only, from row 3 up to the row before last,
        /// and writes the sums to txtAmt2 to txtAmt7. Empty cells count as 0. With invoice rows
        /// holding 20 and 30 in column 13, txtAmt2 becomes 50. The bank and cash boxes are
        /// untouched, and each assignment raises that box's TextChanged, which writes row 1.
        /// </summary>
        public void fillAmtTextfromGrid()
        {
            try
            {

                double GAmt2 = 0, GAmt3 = 0, GAmt4 = 0, GAmt5 = 0, GAmt6 = 0, GAmt7 = 0;

                int count = dataGridView1.Rows.Count;
                for (int j = 3; j < count - 1; j++)
                {
                    if (dataGridView1[13, j].Value != null && dataGridView1[13, j].Value.ToString() != "")
                    {
                        GAmt2 = GAmt2 + Convert.ToDouble(dataGridView1[13, j].Value.ToString());
                    }
                    if (dataGridView1[14, j].Value != null && dataGridView1[14, j].Value.ToString() != "")
                    {
                        GAmt3 = GAmt3 + Convert.ToDouble(dataGridView1[14, j].Value.ToString());
                    }
                    if (dataGridView1[15, j].Value != null && dataGridView1[15, j].Value.ToString() != "")
                    {
                        GAmt4 = GAmt4 + Convert.ToDouble(dataGridView1[15, j].Value.ToString());
                    }
                    if (dataGridView1[16, j].Value != null && dataGridView1[16, j].Value.ToString() != "")
                    {
                        GAmt5 = GAmt5 + Convert.ToDouble(dataGridView1[16, j].Value.ToString());
                    }
                    if (dataGridView1[17, j].Value != null && dataGridView1[17, j].Value.ToString() != "")
                    {
                        GAmt6 = GAmt6 + Convert.ToDouble(dataGridView1[17, j].Value.ToString());
                    }
                    if (dataGridView1[18, j].Value != null && dataGridView1[18, j].Value.ToString() != "")
                    {
                        GAmt7 = GAmt7 + Convert.ToDouble(dataGridView1[18, j].Value.ToString());
                    }
                }
                txtAmt2.Text = GAmt2.ToString();
                txtAmt3.Text = GAmt3.ToString();
                txtAmt4.Text = GAmt4.ToString();
                txtAmt5.Text = GAmt5.ToString();
                txtAmt6.Text = GAmt6.ToString();
                txtAmt7.Text = GAmt7.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// For every row from 3 through the last, writes column 11 plus column 12 into column 21,
        /// and that sum times the percentage in column 22, divided by 100, into column 23. Bank 800
        /// and cash 200 at 2 percent give 1000 and 20. It also writes the running sum of column 17
        /// into txtAmt6 after each row that has a value.
        /// </summary>
        public void TotalComAmt()
        {
            try
            {
                double ComAmt = 0;
                int count = dataGridView1.Rows.Count;
                for (int j = 3; j < count; j++)
                {
                    double atramt2 = 0;
                    double BrokaragePer = 0;

                    if (dataGridView1[11, j].Value != null && dataGridView1[11, j].Value.ToString() != "")
                    {
                        atramt2 = atramt2 + Convert.ToDouble(dataGridView1[11, j].Value.ToString());
                    }
                    if (dataGridView1[12, j].Value != null && dataGridView1[12, j].Value.ToString() != "")
                    {
                        atramt2 = atramt2 + Convert.ToDouble(dataGridView1[12, j].Value.ToString());
                    }
                    if (dataGridView1[17, j].Value != null && dataGridView1[17, j].Value.ToString() != "")
                    {
                        ComAmt = ComAmt + Convert.ToDouble(dataGridView1[17, j].Value.ToString());
                        txtAmt6.Text = ComAmt.ToString();
                    }
                    dataGridView1[21, j].Value = atramt2;
                    if (dataGridView1[22, j].Value != null && dataGridView1[22, j].Value.ToString() != "")
                    {
                        BrokaragePer = Convert.ToDouble(dataGridView1[22, j].Value.ToString());
                    }
                    double netCommission = 0;
                    netCommission = (atramt2 * BrokaragePer) / 100;
                    dataGridView1[23, j].Value = netCommission;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region --------Settings------

        //NumericOnly
        private void txtAmt1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Always accepts digits (character codes 48 to 57) and Backspace (8), and accepts '.'
            // only while the box has none yet. With "12.5" in the box, a second '.' is refused;
            // with "125", it is accepted. Any other key is dropped by setting Handled.
            try
            {
                if (txtBankAmt.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        // The Key Pressed is invalid. Ignore? 
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.') //46
                    {
                        // The Key Pressed is invalid. Ignore? 
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //NumericOnly
        private void txtAmt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as txtAmt1_KeyPress, for txtAmt2.
            try
            {
                if (txtAmt2.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        // The Key Pressed is invalid. Ignore?
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        // The Key Pressed is invalid. Ignore?
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //NumericOnly
        private void txtAmt3_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as txtAmt1_KeyPress, for txtAmt3.
            try
            {
                if (txtAmt3.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        // The Key Pressed is invalid. Ignore? 
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.') //46
                    {
                        // The Key Pressed is invalid. Ignore? 
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //NumericOnly
        private void txtAmt4_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as txtAmt1_KeyPress, for txtAmt4.
            try
            {
                if (txtAmt4.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        // The Key Pressed is invalid. Ignore? 
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.') //46
                    {
                        // The Key Pressed is invalid. Ignore? 
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtamt5_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as txtAmt1_KeyPress, for txtAmt5.
            try
            {
                if (txtAmt5.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        // The Key Pressed is invalid. Ignore? 
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.') //46
                    {
                        // The Key Pressed is invalid. Ignore? 
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtamt6_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as txtAmt1_KeyPress, for txtAmt6.
            try
            {
                if (txtAmt6.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        // The Key Pressed is invalid. Ignore? 
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.') //46
                    {
                        // The Key Pressed is invalid. Ignore? 
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtamt7_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as txtAmt1_KeyPress, for txtAmt7.
            try
            {
                if (txtAmt7.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        // The Key Pressed is invalid. Ignore? 
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.') //46
                    {
                        // The Key Pressed is invalid. Ignore? 
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Wired to cmbBank in the designer and empty, so changing the bank does not touch the
        /// grid. Set_reference_transactionData reads the combo at save time.
        /// </summary>
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Keeps the number boxes together. txtPvoucherNo copies the raw number, and txtRcptNumber
        /// becomes "RC-" followed by what GetVoucherNumber returns for it. An empty box empties
        /// both.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();                
                if (txtRcptNo.Text != "")
                {int strRcptNo = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "RC-" + ObjReceiptAgencyDL.GetVoucherNumber(strRcptNo);
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmBankAmt to enter bank details. The current detail list is handed over when it
        /// has entries. A new receipt also passes the bank amount, and an edit passes ReceiptId
        /// instead. txtBankAmt is disabled in the designer, so this dialog is where the bank amount
        /// is entered.
        /// </summary>
        private void btnBank_Click(object sender, EventArgs e)
        {
            try
            {
                frmBankAmt frmBnkAmt = new frmBankAmt();               
                if (ObjreferenceDLst.Count > 0)
                {
                    frmBnkAmt.lstRefD = ObjreferenceDLst;
                }
                if (SaveFlag == "New")
                {
                    frmBnkAmt.SaveFlag = "New";
                    if (txtBankAmt.Text.Length > 0)
                    {
                        frmBnkAmt.TotalAmt = Convert.ToDouble(txtBankAmt.Text.ToString());
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    frmBnkAmt.SaveFlag = "Edit";
                    frmBnkAmt.Id = ReceiptId;
                }
                frmBnkAmt.Type = "RCPT";
                // The dialog's result is not checked, so the list and total are read back however
                // the dialog was closed.
                frmBnkAmt.ShowDialog();
                        ObjreferenceDLst = frmBnkAmt.lstRefD;
                        // A non-empty list sets the bank box to the dialog's total, otherwise to
                        // "0". That text change writes row 1, column 11, and refreshes the total.
                        if (frmBnkAmt.lstRefD.Count > 0)
                        {
                            Double DAmt = frmBnkAmt.TotalAmt;
                            txtBankAmt.Text = DAmt.ToString();
                        }
                        else
                        {
                            txtBankAmt.Text ="0";
                        }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same filter as the other amount boxes. txtCashAmt is enabled in the designer, unlike the
        /// bank box and txtAmt2 to txtAmt7.
        /// </summary>
        private void txtCashAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtCashAmt.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        // The Key Pressed is invalid. Ignore?
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        // The Key Pressed is invalid. Ignore?
                        e.Handled = true;
                    }
                    else
                    {
                        // Key is okay - do nothing
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Mirrors the cash amount into row 1, column 12, then refreshes the total. Like the bank
        /// amount, fillAmtTextfromGrid never overwrites it.
        /// </summary>
        private void txtCashAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtCashAmt.Text.Length > 0)
                        dataGridView1[12, 1].Value = double.Parse(txtCashAmt.Text);
                    else
                        dataGridView1[12, 1].Value = 0;
                    Total_Receipt_Amount();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty; the Check column this handler could serve is removed when Set_DataGridView clears
        /// the columns.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Sets up the supplier pop-up like the customer one, drawn from the supplier group and
        /// offset 340 and 180 from gbWork, which puts it at (346, 224).
        /// </summary>
        private void alstSupp_ShowList()
        {
            try
            {
                alstSupp.X_Axis = gbWork.Location.X + 340;
                alstSupp.Y_Axis = gbWork.Location.Y +180;
                alstSupp.objCmp = Program.MyCmp2;
                alstSupp.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                alstSupp.W_Width = 420;
                alstSupp.H_Height = 350;
                alstSupp.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing a supplier reloads the grid through the customer handler, so both parties'
        /// accounts are read together.
        /// </summary>
        private void alstSupp_SelIndexChanged()
        {
            try
            {
                alstCustomer_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty; cmbCash is read only by Set_DataObject and Set_reference_transactionData.
        /// </summary>
        private void cmbCash_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // A key filter is attached each time an editing control is shown. Grid editing
                // controls are reused, so the handler is detached first to keep it attached once.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Digits and Backspace only, with no decimal point, so the receipt number stays a whole
        /// number for the parses that follow.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    // The Key Pressed is invalid. Ignore? 
                    e.Handled = true;
                }
                else
                {
                    // Key is okay - do nothing
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same decimal filter as the amount boxes, but without a try block. Total_Receipt_Amount
        /// overwrites this box whenever an amount box changes.
        /// </summary>
        private void txtTotalAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtTotalAmount.Text.Contains('.'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    // The Key Pressed is invalid. Ignore? 
                    e.Handled = true;
                }
                else
                {
                    // Key is okay - do nothing
                    e.Handled = false;
                }
            }
            else
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.') //46
                {
                    // The Key Pressed is invalid. Ignore? 
                    e.Handled = true;
                }
                else
                {
                    // Key is okay - do nothing
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// Resets the shared selection ids on Program.oGlobal and stores a new instance in
        /// Program.frmZReceiptNew. That instance starts with SaveFlag "New", blnFormInitialized
        /// false and no grid rows.
        /// </summary>
        private void frmReceiptAgencyNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0; Program.oGlobal.SelectedItemId = 0; Program.oGlobal.SelectedSupplierId = 0; Program.oGlobal.SelectedAgentId = 0;
            Program.frmZReceiptNew = new frmReceiptAgencyNew();
        } 
    }
}
