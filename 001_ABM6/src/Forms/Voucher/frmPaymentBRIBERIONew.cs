/*
 * Enters and edits an agency payment voucher made of a supplier, an optional customer, a bank
 * and/or cash amount, up to seven adjustment accounts with amounts, and a grid of the pending
 * bills being paid. Picking a supplier or customer reads the pending bills and rebuilds the grid.
 * Typing into an amount box copies its value into grid row 1 and recomputes the total, while
 * editing a bill cell recalculates the grid and sums bill columns back into the adjustment boxes.
 * On save, ValidateNew and the grid-total checks run first, then Set_DataObject copies the screen
 * into ObjReceipt and Set_TransactionData turns bill rows into reference records, all passed to
 * SaveBRIBERIO. Hidden grid row 0 holds the account id behind each money column 16 to 24, which
 * ties bill amounts to accounts when references are built or read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Voucher;
using ABM6_Account;
using ABM6_Voucher.DataLayer;
using ObbeNix;
namespace ABM_6.Forms.Voucher
{
    public partial class frmPaymentBRIBERIONew : Form
    {
        #region Initialize Variables

        /// <summary>
        /// Text of the last error or status message; every catch block builds it from the form
        /// name, the method name, the exception message and its source, then shows it in a message
        /// box and writes it to the exception log.
        /// </summary>
        String LogMessage;
        /// <summary>
        /// Either "New" or "Edit". It picks the insert or update branch in btnSave_Click, decides
        /// whether Set_DataObject stamps EntryDate and BankDate, whether a fresh voucher number is
        /// fetched on activation, and what btnBank_Click passes to the bank dialog.
        /// </summary>
        public String SaveFlag = "New";
        /// <summary>
        /// Gate for dataGridView1_CellValueChanged: while false, cell writes do not start the grid
        /// recalculation. The row-filling loops set it false while writing the identity columns of
        /// a bill row and true again before the amount columns, so only the amount cells start a
        /// recalculation.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set once the controls have been reset, either by Fill_ControlsWithData or by the first
        /// Activated event, so that later activations of the form do not wipe what is already on
        /// screen.
        /// </summary>
        bool blnFormInitialized = false;
        /// <summary>
        /// Id of the voucher being edited. Fill_ControlsWithData reads the voucher by it,
        /// Validate_RcptNo receives it with the voucher number in btnSave_Click, and btnBank_Click
        /// hands it to the bank dialog in edit mode.
        /// </summary>
        public long ReceiptId;
        /// <summary>
        /// Voucher header object. Fill_ControlsWithData replaces it with the stored voucher, and
        /// Set_DataObject overwrites its fields from the screen right before each save.
        /// </summary>
        Payment ObjReceipt = new Payment();
        public long CId = 0;
        public long SId = 0;
        /// <summary>
        /// Copied into the voucher header and into every reference record built from the grid, and
        /// passed to the edit-mode read of pending references.
        /// </summary>
        public long OrderId = 0;
        /// <summary>
        /// Data layer for this voucher type, used here for the next voucher number, the voucher
        /// number text, the duplicate check, the save, the read of a stored voucher and the report
        /// tables filled before printing.
        /// </summary>
        PYMTAgencyDL ObjPYMTAgencyDL = new PYMTAgencyDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Bill references built by Set_TransactionData from the grid rows; the list is cleared and
        /// refilled on each save and passed to SaveBRIBERIO.
        /// </summary>
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        List<ABM6_reference.referenceT> ObjreferenceTLst = new List<ABM6_reference.referenceT>();
        /// <summary>
        /// Bank detail lines returned by the bank dialog in btnBank_Click; they are passed to
        /// SaveBRIBERIO and cleared after each save, and handed back to the dialog when it is
        /// reopened.
        /// </summary>
        List<ABM6_reference.referenceD> ObjreferenceDLst = new List<ABM6_reference.referenceD>();
        /// <summary>
        /// Passed to SaveBRIBERIO together with the other reference lists.
        /// </summary>
        List<ABM6_reference.referenceD> ObjreferenceCLst = new List<ABM6_reference.referenceD>();
        List<ABM6_reference.referenceD> ObjreferenceGRLst = new List<ABM6_reference.referenceD>();
        /// <summary>
        /// Becomes "T" when the stored voucher has a bank date; only then, and only in edit mode,
        /// does Set_DataObject copy dtpbankdate into the header.
        /// </summary>
        public String Dateflag = "F";
        /// <summary>
        /// While false, alstSupp_SelIndexChanged returns without touching the grid.
        /// Fill_ControlsWithData clears it around restoring the stored supplier and sets it back to
        /// true afterwards.
        /// </summary>
        public Boolean CustIndexChange = true;
        /// <summary>
        /// Set to "T" by Set_TransactionData when a bill row gets a positive amount, read by
        /// Direct_Print_AfterSave to choose which report data to insert, and set back to "F" at the
        /// end of btnSave_Click.
        /// </summary>
        public String OnAccFlag = "F";
        #endregion

        #region Constructor Call
        public frmPaymentBRIBERIONew()
        {
            InitializeComponent();
        }
        #endregion

        #region Validate Controls
        /// <summary>
        /// Checks the header in a fixed order and stops at the first failure, showing a warning
        /// and, for most checks, moving focus to the control concerned; it returns true only when
        /// every check passes. The order is: supplier chosen, bank text present, voucher number
        /// non-empty and not "0", date accepted by the license check, and finally at least one of
        /// cash or bank holding a positive amount.
        /// </summary>
        bool ValidateNew()
        {
            bool blnFlag = true;

            if (alstSupp.SelText == "")
            {
                MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstSupp.Focus(); return blnFlag = false;
            }
            else if (cmbBank.Text.ToString() == "")
            {
                MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbBank.Focus(); return blnFlag = false;
            }
            else if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
            {
                // An empty box or a plain "0" is rejected here; other values can only hold digits
                // because of txtRcptNo_KeyPress.
                MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRcptNo.Focus(); return blnFlag = false;
            }

            // Validate_Date_License fills s with the text to show when it rejects the date, so the
            // warning below shows its reason.
            String s = "";
            if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref s) == false)
            {
                MessageBox.Show(s, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtpDate.Focus(); return blnFlag = false;
            }
            else if (txtBankAmt.Text.Length == 0 && txtCashAmt.Text.Length == 0)
            {
                // Both amount boxes empty means there is nothing to pay, so the voucher is
                // rejected without focusing any control.
                MessageBox.Show("Enter Any Amount.. Cash Or Bank ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return blnFlag = false;
            }
            else
            {

                if (txtCashAmt.Text.Length > 0 || txtBankAmt.Text.Length > 0)
                {
                    // Amt1 is the bank amount and Amt2 the cash amount, and an empty box counts as
                    // 0. Example: bank "0" and cash "" give 0 and 0, so the voucher is rejected,
                    // while bank "0" and cash "250" give 0 and 250 and pass.
                    double Amt1 = 0;
                    double Amt2 = 0;
                    if (txtCashAmt.Text.ToString() != "")
                    {
                        Amt2 = Convert.ToDouble(txtCashAmt.Text.ToString());
                    }
                    if (txtBankAmt.Text.ToString() != "")
                    {
                        Amt1 = Convert.ToDouble(txtBankAmt.Text.ToString());
                    }
                    if (Amt1 <= 0 && Amt2 <= 0)
                    {
                        MessageBox.Show("Enter Any Amount.. Cash Or Bank ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return blnFlag = false;
                    }
                }

                return blnFlag;
            }
        }
        #endregion

        #region Form Events
        /// <summary>
        /// On load only the form log, the theme and the user rights are applied; resetting the
        /// controls waits for the first Activated event or for Fill_ControlsWithData.
        /// </summary>
        private void frmPaymentBRIBERIONew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);//To change theme to 2016
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Save pipeline: validate the header, compare each adjustment box with the matching total
        /// in the grid's last row, check that the voucher number is free, then copy the screen into
        /// ObjReceipt and save. A new voucher clears the form and fetches the next number; an
        /// edited one clears and closes the form. Whether a print prompt follows depends on the
        /// PrintAfterSave INI key. Any failure along the way is caught, shown and logged.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                frmBankAmt obj = new frmBankAmt();

                if (!ValidateNew()) { return; }

                long id = 0;

                // The last grid row carries the column totals, and columns 18 to 24 belong to
                // Acc2, Acc3, Acc4, Acc5, Acc6, Acc7 and Acc9. A check runs only when that total
                // is positive: the box must then be filled and equal to it once both are parsed as
                // double. Example: total 150 with txtAmt2 "150.00" passes, total 150 with an empty
                // box fails, and a zero total skips the check whatever the box holds.
                if (Convert.ToDouble(dataGridView1[18, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt2.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt2.Text.ToString()) == Convert.ToDouble(dataGridView1[18, dataGridView1.Rows.Count - 1].Value.ToString())))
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
                // Same check for the column 19 total against txtAmt3.
                if (Convert.ToDouble(dataGridView1[19, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt3.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt3.Text.ToString()) == Convert.ToDouble(dataGridView1[19, dataGridView1.Rows.Count - 1].Value.ToString())))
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
                // Same check for the column 20 total against txtAmt4.
                if (Convert.ToDouble(dataGridView1[20, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt4.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt4.Text.ToString()) == Convert.ToDouble(dataGridView1[20, dataGridView1.Rows.Count - 1].Value.ToString())))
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
                // Same check for the column 21 total against txtAmt5.
                if (Convert.ToDouble(dataGridView1[21, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt5.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt5.Text.ToString()) == Convert.ToDouble(dataGridView1[21, dataGridView1.Rows.Count - 1].Value.ToString())))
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
                // Same check for the column 22 total against txtAmt6.
                if (Convert.ToDouble(dataGridView1[22, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt6.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt6.Text.ToString()) == Convert.ToDouble(dataGridView1[22, dataGridView1.Rows.Count - 1].Value.ToString())))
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
                // Same check for the column 23 total against txtAmt7.
                if (Convert.ToDouble(dataGridView1[23, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt7.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt7.Text.ToString()) == Convert.ToDouble(dataGridView1[23, dataGridView1.Rows.Count - 1].Value.ToString())))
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
                // Same check for the column 24 total against txtAmt9.
                if (Convert.ToDouble(dataGridView1[24, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt9.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt9.Text.ToString()) == Convert.ToDouble(dataGridView1[24, dataGridView1.Rows.Count - 1].Value.ToString())))
                        {
                            MessageBox.Show(" Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(" Amount is not Matching");
                        return;
                    }
                }

                // txtRcptNo holds at most five digits, through the digits-only key filter and the
                // designer's MaxLength of 5, so Int32.Parse stays in range. Validate_RcptNo gets
                // both the number and ReceiptId, and a false result is treated as a number already
                // used by another voucher.
                Int32 sno = Int32.Parse(txtRcptNo.Text.ToString());
                Boolean bln = ObjPYMTAgencyDL.Validate_RcptNo(sno, ReceiptId);
                if (bln == false)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus(); return;
                }

                // Set_DataObject is called right before SaveBRIBERIO so the object holds what is on
                // screen at the moment of saving.
                if (SaveFlag == "New")
                {
                    
                    Set_DataObject();

                    id = ObjPYMTAgencyDL.SaveBRIBERIO(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst, ObjreferenceCLst, ObjreferenceGRLst);

                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);

                    Clear_Fields();
                    dtpDate.Focus();
                    // The next number is read after the save has gone through. Setting txtRcptNo
                    // also refreshes txtPvoucherNo and txtRcptNumber through
                    // txtRcptNo_TextChanged.
                    txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                }
                else if (SaveFlag == "Edit")
                {
                    Set_DataObject();

                    id = ObjPYMTAgencyDL.SaveBRIBERIO(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst, ObjreferenceCLst, ObjreferenceGRLst);

                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    // An edit closes the form after the update; the code below, including the
                    // print prompt, still runs afterwards.
                    Close();
                }
                // The bank detail lines belonged to the voucher just saved, so they are dropped
                // before the next entry can open the bank dialog.
                ObjreferenceDLst.Clear();

                // PrintAfterSave defaults to "F", meaning no prompt, and PrintFlag, the report
                // file name without ".rpt", defaults to "payment"; both come from the company INI
                // section PaymentAgencyNew.
                String strPrintAfterSave = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PrintAfterSave", "F");
                String PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PrintFlag", "payment");
                // Only the exact value "T" turns the prompt on; answering No returns early with
                // focus on the customer lookup.
                if (strPrintAfterSave == "T")
                {
                    DialogResult result1 = MessageBox.Show("Do You want to Print Payment  ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        alstCustomer.Focus();
                        return;
                    }
                    // id is the value returned by SaveBRIBERIO, so printing works on the row just
                    // saved.
                    Direct_Print_AfterSave(id, PrintFlag); //To Print After Save 
                }
                else
                {
                    // Without a print prompt, focus goes back to the voucher number for the next
                    // entry.
                    txtRcptNo.Focus();
                }
                OnAccFlag = "F";
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
                catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the report tables for one voucher and then prints or previews it. The report
        /// reference and voucher tables are emptied first and then filled for Id: when OnAccFlag is
        /// "T" the fill uses InsertData_rpt_vouchers with "PYMT", otherwise
        /// InsertData_rpt_vouchersOnAcc with "PAYMENT". The report file is PrintFlag plus ".rpt" in
        /// the configured report path, with the machine id as its first parameter value.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, String PrintFlag)
        {
            try
            {
                Int32 rcnt = ObjPYMTAgencyDL.Delete_Rpt_reference();
                ObjPYMTAgencyDL.Delete_Fromrpt_vouchers();
                if (OnAccFlag == "T")
                {
                    ObjPYMTAgencyDL.InsertData_rpt_vouchers(Id, "PYMT", 'Y');
                }
                else
                {
                    ObjPYMTAgencyDL.InsertData_rpt_vouchersOnAcc(Id, "PAYMENT", 'Y');
                }

                ABM_6.Reports.Master.rptViewerCustomer TT = new ABM_6.Reports.Master.rptViewerCustomer();

                TT.ReportPath = Program.oGlobal.RptPath;
                TT.ReportName = PrintFlag + ".rpt";
                TT.ParameterFieldCount = 3;
                String[] item = new String[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // With preview unchecked the report goes straight to the printer through the
                // static helper; otherwise the viewer window is shown with the machine id in its
                // first item.
                if (chkPrintPreview.Checked == false)
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(PrintFlag, Program.oGlobal.RptPath, 3, item);
                else
                {
                    TT.item[0] = Program.oGlobal.MacId.ToString();
                    TT.Show();
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion

        #region Set DataObject
        /// <summary>
        /// Copies the screen into ObjReceipt and then calls Set_TransactionData to rebuild the bill
        /// references, so that both ObjReceipt and ObjreferenceMLst reflect the screen when
        /// btnSave_Click saves them. Any exception is shown and logged here and is not passed on to
        /// the caller.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (SaveFlag == "New")
                {
                    // EntryDate is stamped only for a new voucher, while ModifiedDate is stamped
                    // on every save, new or edit.
                    ObjReceipt.EntryDate__V_EntryDate = System.DateTime.Now;
                }
                ObjReceipt.ModifiedDate__V_ModifiedDate = System.DateTime.Now;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;

                // An empty txtid means no stored voucher is loaded and gives id 0.
                if (txtid.Text == "") ObjReceipt.ID__V_Id = 0;
                else ObjReceipt.ID__V_Id = Convert.ToInt64(txtid.Text);

                ObjReceipt.Prefix__V_Prefix = txtPVoucherType.Text;
                ObjReceipt.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjReceipt.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjReceipt.VoucherType__V_Type = txtVType.Text;
                // Taking the date part drops the time of day.
                ObjReceipt.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;
                // Both combos need a selected item; the cast reads the account id behind the text
                // shown in each.
                ObjReceipt.CashBankAccountId = ((Weldano.AmisysItem)cmbBank.SelectedItem).Value;
                ObjReceipt.CashAccId = ((Weldano.AmisysItem)cmbCash.SelectedItem).Value;
                ObjReceipt.OrderId__V_OrderId = OrderId;
                ObjReceipt.SupplierAccountId = alstSupp.SelId;
                ObjReceipt.Account2Id = alstAccount2.SelId;
                // Each adjustment amount comes from its box, else from grid row 1 when that cell
                // is non-empty and not "0", else 0. Row 1 is written by the box's TextChanged
                // handler, so both sources normally agree. Example: txtAmt2 empty and row 1 column
                // 18 holding 75 give Account2Amt 75; both empty give 0.
                if (txtAmt2.Text != null && txtAmt2.Text.ToString() != "")
                {
                    ObjReceipt.Account2Amt = Convert.ToDouble(txtAmt2.Text.ToString());
                }
                else
                {
                    if (dataGridView1[18, 1].Value != null && dataGridView1[18, 1].Value.ToString() != "0" && dataGridView1[18, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account2Amt = Convert.ToDouble(dataGridView1[18, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account2Amt = 0;
                    }
                }
                // Acc3 follows the same order of sources, with row 1 column 19 as its grid cell.
                ObjReceipt.Account3Id = alstAccount3.SelId;
                if (txtAmt3.Text != null && txtAmt3.Text != "")
                {
                    ObjReceipt.Account3Amt = Convert.ToDouble(txtAmt3.Text.ToString());
                }
                else
                {
                    if (dataGridView1[19, 1].Value != null && dataGridView1[19, 1].Value.ToString() != "0" && dataGridView1[19, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account3Amt = Convert.ToDouble(dataGridView1[19, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account3Amt = 0;
                    }
                }
                // Acc4 uses row 1 column 20 as its grid cell.
                ObjReceipt.Account4Id = alstAccount4.SelId;
                if (txtAmt4.Text != null && txtAmt4.Text != "")
                {
                    ObjReceipt.Account4Amt = Convert.ToDouble(txtAmt4.Text.ToString());
                }
                else
                {
                    if (dataGridView1[20, 1].Value != null && dataGridView1[20, 1].Value.ToString() != "0" && dataGridView1[20, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account4Amt = Convert.ToDouble(dataGridView1[20, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account4Amt = 0;
                    }
                }
                // Acc5 uses row 1 column 21 as its grid cell.
                ObjReceipt.Account5Id = alstAccount5.SelId;
                if (txtAmt5.Text != null && txtAmt5.Text != "")
                {
                    ObjReceipt.Account5Amt = Convert.ToDouble(txtAmt5.Text.ToString());
                }
                else
                {
                    if (dataGridView1[21, 1].Value != null && dataGridView1[21, 1].Value.ToString() != "0" && dataGridView1[21, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account5Amt = Convert.ToDouble(dataGridView1[21, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account5Amt = 0;
                    }
                }
                // Acc6 uses row 1 column 22 as its grid cell.
                ObjReceipt.Account6Id = alstAccount6.SelId;
                if (txtAmt6.Text != null && txtAmt6.Text != "")
                {
                    ObjReceipt.Account6Amt = Convert.ToDouble(txtAmt6.Text.ToString());
                }
                else
                {
                    if (dataGridView1[22, 1].Value != null && dataGridView1[22, 1].Value.ToString() != "0" && dataGridView1[22, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account6Amt = Convert.ToDouble(dataGridView1[22, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account6Amt = 0;
                    }
                }
                // Acc7 uses row 1 column 23 as its grid cell.
                ObjReceipt.Account7Id = alstAccount7.SelId;
                if (txtAmt7.Text != null && txtAmt7.Text != "")
                {
                    ObjReceipt.Account7Amt = Convert.ToDouble(txtAmt7.Text.ToString());
                }
                else
                {
                    if (dataGridView1[23, 1].Value != null && dataGridView1[23, 1].Value.ToString() != "0" && dataGridView1[23, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account7Amt = Convert.ToDouble(dataGridView1[23, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account7Amt = 0;
                    }
                }
                // Acc9 uses row 1 column 24 as its grid cell.
                ObjReceipt.Account9Id = alstAccount9.SelId;
                if (txtAmt9.Text != null && txtAmt9.Text != "")
                {
                    ObjReceipt.Account9Amt = Convert.ToDouble(txtAmt9.Text.ToString());
                }
                else
                {
                    if (dataGridView1[24, 1].Value != null && dataGridView1[24, 1].Value.ToString() != "0" && dataGridView1[24, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account9Amt = Convert.ToDouble(dataGridView1[24, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account9Amt = 0;
                    }
                }
                // The bank amount is taken from txtBankAmt; an empty box together with a zero or
                // empty row 1 column 16 cell gives 0.
                if (txtBankAmt.Text != null && txtBankAmt.Text != "")
                {
                    ObjReceipt.CashBankAmount = Convert.ToDouble(txtBankAmt.Text);
                }
                else
                {
                    if (dataGridView1[16, 1].Value != null && dataGridView1[16, 1].Value.ToString() != "0" && dataGridView1[16, 1].Value.ToString() != "")
                    {
                        ObjReceipt.CashBankAmount = Convert.ToDouble(txtBankAmt.Text);
                    }
                    else
                    {
                        ObjReceipt.CashBankAmount = 0;
                    }
                }
                // The cash amount is taken from txtCashAmt; an empty box together with a zero or
                // empty row 1 column 17 cell gives 0.
                if (txtCashAmt.Text != null && txtCashAmt.Text != "")
                {
                    ObjReceipt.CashAmt = Convert.ToDouble(txtCashAmt.Text);
                }
                else
                {
                    if (dataGridView1[17, 1].Value != null && dataGridView1[17, 1].Value.ToString() != "0" && dataGridView1[17, 1].Value.ToString() != "")
                    {
                        ObjReceipt.CashAmt = Convert.ToDouble(txtCashAmt.Text);
                    }
                    else
                    {
                        ObjReceipt.CashAmt = 0;
                    }
                }
                // SupplierAmount is the total computed by Total_Receipt_Amount from all amount
                // boxes.
                ObjReceipt.SupplierAmount = Convert.ToDouble(txtTotalAmount.Text.ToString());
                ObjReceipt.Remarks__V_Remarks = txtRemarks.Text;
                // The bank date is written only when editing a voucher that already had one, as
                // recorded by Dateflag in Fill_ControlsWithData.
                if (SaveFlag == "Edit")
                {
                    if (Dateflag == "T")
                    {
                        ObjReceipt.BankDate__V_BankDate = dtpbankdate.Value.Date;
                    }
                }

                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns each bill row of the grid into a referenceM record with its per-account detail
        /// lines. Rows 0 to 2, which hold the hidden ids and the two on-account rows, and the last
        /// row are skipped; of the rest, only rows with a positive amount in column 26 and "I" in
        /// column 0 are kept. The list is cleared first, so repeated saves do not add up records.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();
                int cntrow = dataGridView1.Rows.Count;
                // The loop covers index 3 up to Rows.Count - 2, the bill rows inserted above the
                // last row.
                for (int i = 3; i < cntrow - 1; i++)
                {
                    double amt1 = 0;

                    if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                    {
                        amt1 = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                    }
                    if (amt1 > 0)
                    {
                        // Column 0 is "I" on rows inserted from the pending-bill reads, while the
                        // label rows hold 0 there.
                        if (dataGridView1[0, i].Value.ToString() == "I")
                        {
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "PYMT";
                            // Grid columns read here: 1 serial, 2 reference id, 3 reference type,
                            // 4 bill number, 5 second account, 8 account, 10 agent, 11 bill
                            // amount, 12 amount already received and 26 amount paid now.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = dataGridView1[3, i].Value.ToString();

                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            ObjreferenceM.RecId__R_RecId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = dataGridView1[4, i].Value.ToString();
                            ObjreferenceM.No__R_No = txtRcptNumber.Text.ToString();
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;

                            ObjreferenceM.OrderId__R_OrderId = long.Parse(OrderId.ToString());

                            // Account and agent ids are set only when their cells hold a value;
                            // otherwise the record keeps the default referenceM gives them.
                            if (dataGridView1[8, i].Value != null)
                            {
                                ObjreferenceM.AccId__R_AccId = Convert.ToInt32(dataGridView1[8, i].Value.ToString()); 
                            }
                            
                            ObjreferenceM.Acc2Id__R_Acc2Id = Convert.ToInt32(dataGridView1[5, i].Value.ToString());

                            if (dataGridView1[10, i].Value != null)
                            {
                                ObjreferenceM.AgentId__R_AgentId = Convert.ToInt32(dataGridView1[10, i].Value.ToString());
                            } 

                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                            // The same cell value was checked positive above, so rows reaching
                            // here get the amount in words and raise OnAccFlag.
                            if (ObjreferenceM.Amount__R_Amt > 0)
                            {
                                ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                                OnAccFlag = "T";
                            }
                            ObjreferenceM.Sign__R_Sign = 'D';

                            // A bill is marked cleared ("T") when its amount equals the amount
                            // already received plus this payment, else "F". Example: bill 1000,
                            // received 600 and paying 400 give 1000 = 1000, so "T"; paying 300
                            // gives 900, so "F". If column 12 is empty, sum stays 0 and only a
                            // bill amount of 0 would count as cleared.
                            double sum = 0;
                            if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                            {
                                if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                                {
                                    sum = Convert.ToDouble(dataGridView1[12, i].Value.ToString()) + Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                                }
                            }
                            
                            if (dataGridView1[11, i].Value != null && dataGridView1[26, i].Value != null)
                            {
                                if (Convert.ToDouble(dataGridView1[11, i].Value.ToString()) == sum)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            ObjreferenceM.Remarks__R_Remarks = txtRemarks.Text.ToString();

                            // The per-account detail lines for this row are added before the
                            // record joins the list.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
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
        /// Builds the detail lines of one bill row. It first writes the selected bank and cash
        /// account ids into hidden row 0, columns 16 and 17, then for each money column 16 to 24
        /// adds a referenceT when both the row 0 account id and the bill row's cell are non-empty
        /// and not "0". Example: row 0 column 21 holds account 57 and the bill row has 12.5 there,
        /// giving a line for account 57 with amount 12.5 and sign "D"; a column with no account id
        /// in row 0 is skipped even when the bill has an amount.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {

                // Row 0 is rewritten on each call, so a bank or cash account changed after the
                // grid was built is the one used.
                if (cmbBank.Text != "")
                {
                    dataGridView1[16, 0].Value = ((Weldano.AmisysItem)cmbBank.SelectedItem).Value;
                }

                if (cmbCash.Text != "")
                {
                    dataGridView1[17, 0].Value = ((Weldano.AmisysItem)cmbCash.SelectedItem).Value;
                }

                for (int j = 16; j <= 24; j++)
                {
                    if (dataGridView1[j, 0].Value != null && dataGridView1[j, 0].Value.ToString() != "0" && dataGridView1[j, 0].Value.ToString() != "")
                    {
                        if (dataGridView1[j, i].Value != null && dataGridView1[j, i].Value.ToString() != "0" && dataGridView1[j, i].Value.ToString() != "")
                        {
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceT.Type__R_Type = "PYMT";
                            ObjreferenceT.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceT.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                            ObjreferenceT.SrNo__R_SrNo = Convert.ToInt32(dataGridView1[1, i].Value.ToString());

                            ObjreferenceT.AccId__R_AccId = Convert.ToInt32(dataGridView1[j, 0].Value.ToString());
                            if (dataGridView1[j, i].Value != null)
                            {
                                ObjreferenceT.Amt__R_Amt = Convert.ToDouble(dataGridView1[j, i].Value.ToString());
                            }
                            else
                            {
                                ObjreferenceT.Amt__R_Amt = 0;
                            }

                            ObjreferenceT.Sign__R_Sign = "D";
                            ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Clear FormControls /Fill with Data
        /// <summary>
        /// Resets the whole form for a new entry: clears controls, rebuilds the grid, reloads the
        /// bank and cash combos, empties both party lookups, reads the account captions from the
        /// INI file and reloads each adjustment list with its default account. Set_DataGridView
        /// runs before the ShowList calls, so the account ids it copies into hidden row 0 are those
        /// the lists hold at that moment.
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
                // Captions come from keys Caption2 to Caption7 and Caption9 of section
                // PaymentAgencyNew; a missing key leaves the label empty.
                lblAccount2.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption2", "");
                lblAccount3.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption3", "");
                lblAccount4.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption4", "");
                lblAccount5.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption5", "");
                lblAccount6.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption6", "");
                lblAccount7.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption7", "");
                lblAccount9.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption9", "");
                // Each ShowList call loads its list and preselects the account configured for it.
                alstAccount2_ShowList();
                alstAccount3_ShowList();
                alstAccount4_ShowList();
                alstAccount5_ShowList();
                alstAccount6_ShowList();
                alstAccount7_ShowList();
                alstAccount9_ShowList();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the entered values after a save while keeping the loaded lists: header fields,
        /// both parties, the first bank account, the grid rows and the amount boxes. The grid is
        /// cleared before the boxes are set, so their TextChanged handlers see Rows.Count 0 and
        /// skip both the grid write and the total; txtTotalAmount is therefore set here directly.
        /// </summary>
        public void Clear_Fields()
        {
            try
            {
                txtid.Text = "";
                txtRcptNo.Text = "";
                txtRemarks.Text = "";
                 alstCustomer.Clear();
                 alstSupp.Clear();
                 alstCustomer.SelId = 0;
               
                 // Index 0 picks the first bank account, as Fill_BankCombo does.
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
               txtCashAmt.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the customer lookup popup: its position relative to gbWork, the company, the
        /// customer group, its size and the INI section name it uses.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 370;
                alstCustomer.Y_Axis = gbWork.Location.Y + 180;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the accounts of the bank group into cmbBank and shows the first one; an empty
        /// list leaves the combo without items.
        /// </summary>
        public void Fill_BankCombo()
        {
            try
            {
                List<Weldano.AmisysItem> itmBankLst = new List<Weldano.AmisysItem>();
                itmBankLst = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());
                cmbBank.Items.Clear();
                if (itmBankLst.Count > 0)
                {
                    for (int i = 0; i < itmBankLst.Count; i++)
                    {
                        cmbBank.Items.Add(itmBankLst[i]);
                    }
                    // Setting Text to the first item's text selects that item in this drop-down
                    // list.
                    cmbBank.Text = cmbBank.Items[0].ToString();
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
        /// Same as Fill_BankCombo, for the cash group into cmbCash.
        /// </summary>
        public void Fill_CashCombo()
        {
            try
            {
                List<Weldano.AmisysItem> itmCashLst = new List<Weldano.AmisysItem>();
                itmCashLst = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCash.ToString());
                cmbCash.Items.Clear();
                if (itmCashLst.Count > 0)
                {
                    for (int i = 0; i < itmCashLst.Count; i++)
                    {
                        cmbCash.Items.Add(itmCashLst[i]);
                    }
                    cmbCash.Text = cmbCash.Items[0].ToString();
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
        /// Loads a stored voucher for editing, or prepares a new one, and marks the form
        /// initialized so that the Activated handler does not reset it again. It resets the
        /// controls, reads ObjReceipt by ReceiptId, copies the header, bank, cash, adjustment
        /// accounts and supplier into the controls, then reads the supplier's pending bills for
        /// this voucher and rebuilds the grid with their amounts spread into the account columns.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);//To change theme to 2016
                CancelButton = btnCancel; //Enable Escape button
                // This value is overwritten below by the stored voucher date.
                dtpDate.Value = DateTime.Now;
                Clear_Controls();
                blnFormInitialized = true;
                if (SaveFlag == "New")
                {
                    // This number is overwritten below by the stored VchNo once ObjReceipt is
                    // read.
                    txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                }
                txtPVoucherType.Text = "PC";
                txtVType.Text = "Payment";
                ObjReceipt = ObjPYMTAgencyDL.Read(ReceiptId);

                txtid.Text = ObjReceipt.ID__V_Id.ToString();
                txtPvoucherNo.Text = ObjReceipt.VchNo__V_VchNo.ToString();
                txtRcptNo.Text = Convert.ToInt32(ObjReceipt.VchNo__V_VchNo).ToString();
                txtRcptNumber.Text = ObjReceipt.VoucherNo__V_VoucherNo;
                dtpDate.Value = Convert.ToDateTime(ObjReceipt.VoucherDate__V_Date.ToString());


                // Bank, cash and each adjustment account are restored only when the stored id is
                // positive; otherwise the defaults set by Clear_Controls stay. Setting each amount
                // box fires its TextChanged handler, which writes grid row 1 and recomputes the
                // total.
                if (ObjReceipt.CashBankAccountId > 0)
                {
                    // The loop does not stop at a match, so the last combo item with that id is
                    // the one shown.
                    for (int i = 0; i < cmbBank.Items.Count; i++)
                    {
                        Weldano.AmisysItem itm = new Weldano.AmisysItem();
                        itm = (Weldano.AmisysItem)cmbBank.Items[i];
                        if (itm.Value == ObjReceipt.CashBankAccountId)
                        {
                            cmbBank.Text = itm.Text;
                        }
                    }
                    txtBankAmt.Text = ObjReceipt.CashBankAmount.ToString();
                }

                if (ObjReceipt.CashAccId > 0)
                {
                    // Same lookup for the stored cash account in cmbCash.
                    for (int i = 0; i < cmbCash.Items.Count; i++)
                    {
                        Weldano.AmisysItem itm = new Weldano.AmisysItem();
                        itm = (Weldano.AmisysItem)cmbCash.Items[i];
                        if (itm.Value == ObjReceipt.CashAccId)
                        {
                            cmbCash.Text = itm.Text;
                        }
                    }
                    txtCashAmt.Text = ObjReceipt.CashAmt.ToString();
                }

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
                if (ObjReceipt.Account9Id > 0)
                {
                    alstAccount9.SelId = Convert.ToInt32(ObjReceipt.Account9Id);
                    alstAccount9.SelText = ObjReceipt.Account9Name;
                    txtAmt9.Text = ObjReceipt.Account9Amt.ToString();
                }

                // Restoring the supplier must not start the rebuild in alstSupp_SelIndexChanged,
                // because this method rebuilds the grid itself below with the edit-mode read.
                CustIndexChange = false;

                if (ObjReceipt.SupplierAccountId > 0)
                {
                    alstSupp.SelId = Convert.ToInt32(ObjReceipt.SupplierAccountId);
                    alstSupp.SelText = ObjReceipt.SupplierAccountName;
                }

                CustIndexChange = true;

                txtRemarks.Text = ObjReceipt.Remarks__V_Remarks;
                // A stored bank date equal to DateTime.MinValue means none was set; then
                // dtpbankdate and Dateflag are left as they are.
                if (ObjReceipt.BankDate__V_BankDate.Date != DateTime.MinValue)
                {
                    dtpbankdate.Value = ObjReceipt.BankDate__V_BankDate;
                    Dateflag = "T";
                }

                // Pending bills are read only when a supplier is set on the voucher.
                Int32 CustId = 0;
                CustId = alstSupp.SelId;
                if (CustId > 0)
                {
                    // This local list is separate from the ObjreferenceMLst field that
                    // Set_TransactionData fills.
                    List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    List<ABM6_Account.Account> obj1List = new List<ABM6_Account.Account>();
                    obj1List = Program.ObjAccountDL.ReadAccountDetailByPartyId(CustId.ToString());
                    String AccId = "";
                    // Builds a comma list of the party's account ids. Example: detail accounts 12
                    // and 15 give "12,15," and then "12,15" after the last comma is cut; with no
                    // detail rows the party id itself is used.
                    int cnt1 = 0;
                    for (int i = 0; i < obj1List.Count; i++)
                    {
                        AccId = AccId + obj1List[i].AccDetails.AccID__AD_AccId + ",";
                        cnt1 = cnt1 + 1;
                    }
                    if (cnt1 > 0)
                    {
                        AccId = AccId.Substring(0, AccId.Length - 1);
                    }
                    else
                    {
                        AccId = CustId.ToString();
                    }
                   
                    // The edit-mode read gets the supplier accounts, type "I", "PYMT", the voucher
                    // id and OrderId, unlike the new-entry read in alstSupp_SelIndexChanged.
                    ObjreferenceMLst = ObjreferenceM.Read_Pending_references_EditAgencyPYMTSVT(AccId,"", "I", "PYMT", ObjReceipt.ID__V_Id,OrderId);
                    int rowcnt = ObjreferenceMLst.Count;
                    // Set_DataGridView rebuilds the grid and wipes the row 1 values the
                    // TextChanged handlers wrote above, so they are copied in again from the
                    // boxes.
                    Set_DataGridView();
                    if (txtBankAmt.Text.Length > 0)
                        dataGridView1[16, 1].Value = double.Parse(txtBankAmt.Text);
                    else
                        dataGridView1[16, 1].Value = 0;

                    if (txtCashAmt.Text.Length > 0)
                        dataGridView1[17, 1].Value = double.Parse(txtCashAmt.Text);
                    else
                        dataGridView1[17, 1].Value = 0;

                    if (txtAmt2.Text.Length > 0)
                        dataGridView1[18, 1].Value = double.Parse(txtAmt2.Text);
                    else
                        dataGridView1[18, 1].Value = 0;

                    if (txtAmt3.Text.Length > 0)
                        dataGridView1[19, 1].Value = double.Parse(txtAmt3.Text);
                    else
                        dataGridView1[19, 1].Value = 0;

                    if (txtAmt4.Text.Length > 0)
                        dataGridView1[20, 1].Value = double.Parse(txtAmt4.Text);
                    else
                        dataGridView1[20, 1].Value = 0;

                    if (txtAmt5.Text.Length > 0)
                        dataGridView1[21, 1].Value = double.Parse(txtAmt5.Text);
                    else
                        dataGridView1[21, 1].Value = 0;

                    if (txtAmt6.Text.Length > 0)
                        dataGridView1[22, 1].Value = double.Parse(txtAmt6.Text);
                    else
                        dataGridView1[22, 1].Value = 0;

                    if (txtAmt7.Text.Length > 0)
                        dataGridView1[23, 1].Value = double.Parse(txtAmt7.Text);
                    else
                        dataGridView1[23, 1].Value = 0;

                    if (txtAmt9.Text.Length > 0)
                        dataGridView1[24, 1].Value = double.Parse(txtAmt9.Text);
                    else
                        dataGridView1[24, 1].Value = 0;

                    // Hidden row 0 needs the stored bank and cash account ids so that the matching
                    // below can place detail amounts in columns 16 and 17.
                    if (ObjReceipt.CashBankAccountId > 0)
                    {
                        dataGridView1[16, 0].Value = ObjReceipt.CashBankAccountId;
                    }

                    if (ObjReceipt.CashAccId > 0)
                    {
                        dataGridView1[17, 0].Value = ObjReceipt.CashAccId;
                    }


                    // Each bill row is inserted just above the current last row, so the last row
                    // stays last. With only the four rows set up by Set_DataGridView, the first
                    // bill goes to index 3 and pushes the "Total" row down.
                    for (int i = 0; i < rowcnt; i++)
                    {
                        // Identity columns 0 to 10 are written with the recalculation gate closed;
                        // the gate opens before the amount columns 11 to 13.
                        blnGridChanged = false;
                        int inscnt = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(inscnt, 1);
                        dataGridView1[0, inscnt].Value = "I";
                        dataGridView1[1, inscnt].Value = i + 1;
                        dataGridView1[2, inscnt].Value = ObjreferenceMLst[i].Id__R_Id;
                        dataGridView1[3, inscnt].Value = ObjreferenceMLst[i].Type__R_Type;
                        dataGridView1[4, inscnt].Value = ObjreferenceMLst[i].No__R_No;
                        dataGridView1[5, inscnt].Value = ObjreferenceMLst[i].Acc2Id__R_Acc2Id;
                        dataGridView1[6, inscnt].Value = ObjreferenceMLst[i].Date__R_Date.ToShortDateString();
                        dataGridView1[7, inscnt].Value = ObjreferenceMLst[i].Acc1Name;
                        dataGridView1[8, inscnt].Value = ObjreferenceMLst[i].AccId__R_AccId;
                        dataGridView1[9, inscnt].Value = ObjreferenceMLst[i].AccName;
                        dataGridView1[10, inscnt].Value = ObjreferenceMLst[i].AgentId__R_AgentId;
                        blnGridChanged = true;
                        dataGridView1[11, inscnt].Value = ObjreferenceMLst[i].Amount__R_Amt;
                        dataGridView1[12, inscnt].Value = ObjreferenceMLst[i].TotalAmountRcvd;
                        dataGridView1[13, inscnt].Value = ObjreferenceMLst[i].AmountPending;
                        dataGridView1.Rows[inscnt].DefaultCellStyle.BackColor = Color.Pink;

                        // Each stored detail line goes into the first of columns 16 to 24 whose
                        // hidden row 0 account id equals its account id, and a line matching none
                        // is not shown. Example: a line for account 57 lands in column 21 when row
                        // 0 column 21 holds 57.
                        for (int j = 0; j < ObjreferenceMLst[i].ItemDetail.Count; j++)
                        {
                            if (ObjreferenceMLst[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[16, 0].Value.ToString())
                                

                            dataGridView1[16, inscnt].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                            else if (ObjreferenceMLst[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[17, 0].Value.ToString())
                                dataGridView1[17, inscnt].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                            else if (ObjreferenceMLst[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[18, 0].Value.ToString())
                                dataGridView1[18, inscnt].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                            else if (ObjreferenceMLst[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[19, 0].Value.ToString())
                                dataGridView1[19, inscnt].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                            else if (ObjreferenceMLst[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[20, 0].Value.ToString())
                                dataGridView1[20, inscnt].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                            else if (ObjreferenceMLst[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[21, 0].Value.ToString())
                                dataGridView1[21, inscnt].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                            else if (ObjreferenceMLst[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[22, 0].Value.ToString())
                                dataGridView1[22, inscnt].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                            else if (ObjreferenceMLst[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[23, 0].Value.ToString())
                                dataGridView1[23, inscnt].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                            else if (ObjreferenceMLst[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[24, 0].Value.ToString())
                                dataGridView1[24, inscnt].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on in the designer, so Enter pressed in any control reaches this handler
        /// and moves focus to the next control.
        /// </summary>
        private void frmPaymentBRIBERIONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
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
        /// Runs on every activation of the form, but only the first one resets the controls and
        /// gets a fresh voucher number for a new entry, and not when a voucher was already loaded
        /// for editing. It reads the PrintPreview default from the INI file ("T" unless set
        /// otherwise).
        /// </summary>
        private void frmPaymentBRIBERIONew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);//To change theme to 2016
                CancelButton = btnCancel; //Enable Escape button
                if (!blnFormInitialized)
                {
                    blnFormInitialized = true;
                    dtpDate.Focus();
                    dtpDate.Value = DateTime.Now;
                    Clear_Controls();
                    dtpDate.Focus();
                    if (SaveFlag == "New")
                    {
                        txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                    }
                }
                txtPVoucherType.Text = "PC";
                txtVType.Text = "Payment";
                // User rights are applied again on each activation, not only on load.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                CancelButton = btnCancel; //Enable Escape button
                String strPrintPreview = "";
                strPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PrintPreview", "T");
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                // Focus ends on the voucher number after every activation.
                txtRcptNo.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the customer lookup moves on to the next control, as elsewhere on the form.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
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
        /// Changing the customer reloads the pending bills through the supplier handler, which
        /// filters by both parties.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                alstSupp_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Amount Calculations
        /// <summary>
        /// Rebuilds the grid from scratch. Columns and rows come from the shared layout for
        /// "PaymentAgencyNew"; row 0 is hidden; rows 1 to 3 get the labels "Total On A/c.", "On
        /// A/c." and "Total" in column 4; and each adjustment list's SelIndexChanged handler copies
        /// its account id into row 0. The method leaves blnGridChanged true.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewRcptPymt("PaymentAgencyNew", ref dataGridView1);
                // Row 0 is not for display: it stores the account id behind each money column.
                dataGridView1.Rows[0].Visible = false;

                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "";
                dataGridView1[0, 1].Value = 0;
                dataGridView1[4, 1].Value = "Total On A/c.";
                
                dataGridView1[0, 2].Value = 0;
                dataGridView1[4, 2].Value = "On A/c.";

                dataGridView1[0, 3].Value = 0;
                dataGridView1[4, 3].Value = "Total";

                // These calls fill row 0 columns 18 to 24 with the currently selected adjustment
                // account ids.
                alstAccount2_SelIndexChanged();
                alstAccount3_SelIndexChanged();
                alstAccount4_SelIndexChanged();
                alstAccount5_SelIndexChanged();
                alstAccount6_SelIndexChanged();
                alstAccount7_SelIndexChanged();
                alstAccount9_SelIndexChanged();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds one row and writes label strings into its columns 0 to 7 and 11 to 17, addressing
        /// it as row index 0.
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
                
                dataGridView1[11, 0].Value = "PendingAmount";
                dataGridView1[12, 0].Value = "AmtType";
                dataGridView1[13, 0].Value = "11111";
                dataGridView1[16, 0].Value = "22222";
                dataGridView1[17, 0].Value = "33333";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the grid, adds the label row through Set_GridView_Ids, then adds one row per
        /// reference with its serial, id, reference id, date and amount. Row i holds list element i
        /// - 1 because row 0 is taken by the label row. Example: three references fill rows 1 to 3.
        /// </summary>
        public void Fill_GridView(ref List<ABM6_reference.referenceM> ObjreferenceLst)
        {
            try
            {
                int r = ObjreferenceLst.Count;
                dataGridView1.Rows.Clear();
                Set_GridView_Ids();

                for (int i = 1; i <= r; i++)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies txtAmt2 into grid row 1, column 18, or 0 when empty, and recomputes the total.
        /// The Rows.Count guard skips both while the grid has no rows, as after Clear_Fields.
        /// </summary>
        private void txtAmt2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt2.Text.Length > 0)
                        dataGridView1[18, 1].Value = Convert.ToDouble(txtAmt2.Text.ToString());
                    else
                        dataGridView1[18, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Bank amount goes to row 1, column 16. txtBankAmt is read-only, so its text changes
        /// through btnBank_Click or when a voucher is loaded.
        /// </summary>
        private void txtAmt1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtBankAmt.Text.Length > 0)
                        dataGridView1[16, 1].Value = double.Parse(txtBankAmt.Text);
                    else
                        dataGridView1[16, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Copies txtAmt3 into row 1, column 19, and recomputes the total.
        /// </summary>
        private void txtAmt3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt3.Text.Length > 0)
                        dataGridView1[19, 1].Value = Convert.ToDouble(txtAmt3.Text.ToString());
                    else
                        dataGridView1[19, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Copies txtAmt4 into row 1, column 20, and recomputes the total.
        /// </summary>
        private void txtAmt4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt4.Text.Length > 0)
                        dataGridView1[20, 1].Value = Convert.ToDouble(txtAmt4.Text.ToString());
                    else
                        dataGridView1[20, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Copies txtAmt5 into row 1, column 21, and recomputes the total.
        /// </summary>
        private void txtamt5_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt5.Text.Length > 0)
                        dataGridView1[21, 1].Value = Convert.ToDouble(txtAmt5.Text.ToString());
                    else
                        dataGridView1[21, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Copies txtAmt6 into row 1, column 22, and recomputes the total.
        /// </summary>
        private void txtamt6_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt6.Text.Length > 0)
                        dataGridView1[22, 1].Value = Convert.ToDouble(txtAmt6.Text.ToString());
                    else
                        dataGridView1[22, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Copies txtAmt7 into row 1, column 23, and recomputes the total.
        /// </summary>
        private void txtamt7_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt7.Text.Length > 0)
                        dataGridView1[23, 1].Value = Convert.ToDouble(txtAmt7.Text.ToString());
                    else
                        dataGridView1[23, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Adds the bank, cash and Acc2 to Acc7 amounts, then adds or subtracts Acc9 depending on
        /// the OthersOperator INI key, where "+" is the default and any other value subtracts, and
        /// shows the result in txtTotalAmount. Empty boxes add nothing. Example: bank 1000, cash
        /// 200, Acc2 50 and Acc9 30 with operator "-" give 1220.
        /// </summary>
        public void Total_Receipt_Amount()
        {
            try
            {
                double sum = 0;
                if (txtBankAmt.Text.Length > 0)
                {
                    sum += Convert.ToDouble(txtBankAmt.Text.ToString());
                }
                if (txtCashAmt.Text.Length > 0)
                {
                    sum += Convert.ToDouble(txtCashAmt.Text.ToString());
                }
                if (txtAmt2.Text.Length > 0)
                {
                    sum += Convert.ToDouble(txtAmt2.Text.ToString());
                }
                if (txtAmt3.Text.Length > 0)
                {
                    sum += Convert.ToDouble(txtAmt3.Text.ToString());
                }
                if (txtAmt4.Text.Length > 0)
                {
                    sum += Convert.ToDouble(txtAmt4.Text.ToString());
                }
                if (txtAmt5.Text.Length > 0)
                {
                    sum += Convert.ToDouble(txtAmt5.Text.ToString());
                }
                if (txtAmt6.Text.Length > 0)
                {
                    sum += Convert.ToDouble(txtAmt6.Text.ToString());
                }
                if (txtAmt7.Text.Length > 0)
                {
                    sum += Convert.ToDouble(txtAmt7.Text.ToString());
                }
                if (txtAmt9.Text.Length > 0)
                {
                    String Operatortype = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "OthersOperator", "+");
                    if(Operatortype=="+")
                    {
                        sum += Convert.ToDouble(txtAmt9.Text.ToString());
                    }
                    else
                    {
                        sum -= Convert.ToDouble(txtAmt9.Text.ToString());
                    }
                }

                txtTotalAmount.Text = sum.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Account

        /// <summary>
        /// Positions the Acc2 popup, loads the accounts of the sales group and preselects the one
        /// whose id equals the configured goods-return account. The loop does not break, so with
        /// several matches the last one wins; with none, the current selection stays. Account2 from
        /// the INI file must parse as a long, or the catch shows an error before the list is
        /// loaded.
        /// </summary>
        private void alstAccount2_ShowList()
        {
            try
            {
                String GroupNo = "";
                GroupNo = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Group2", "");
                long acc2 = long.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Account2", "0").ToString());
                alstAccount2.X_Axis = gbWork.Location.X + 355;
                alstAccount2.Y_Axis = gbWork.Location.Y + 140;
                alstAccount2.W_Width = 300;
                alstAccount2.H_Height = 325;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the Acc2 account id in hidden row 0, column 18, as text, while the other lists
        /// store numbers; code that compares row 0 ids calls ToString first, so both forms match.
        /// </summary>
        private void alstAccount2_SelIndexChanged()
        {
            try
            {
                dataGridView1[18, 0].Value = alstAccount2.SelId.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as the Acc2 list, but preselects the rate-difference account from the sales group;
        /// Account3 must parse as a long.
        /// </summary>
        private void alstAccount3_ShowList()
        {
            try
            {
                String GroupNo = "";
                GroupNo = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Group3", "");
                    long acc3 = long.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Account3", "0").ToString());
                    alstAccount3.X_Axis = gbWork.Location.X + 355;
                    alstAccount3.Y_Axis = gbWork.Location.Y + 165;
                    alstAccount3.W_Width = 300;
                    alstAccount3.H_Height = 325;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the Acc3 account id in hidden row 0, column 19.
        /// </summary>
        private void alstAccount3_SelIndexChanged()
        {
            try
            {
                dataGridView1[19, 0].Value = alstAccount3.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Acc4 list: positions the popup, loads the indirect-expense group and preselects the
        /// account equal to chrg4, the last match winning.
        /// </summary>
        private void alstAccount4_ShowList()
        {
            try
            {
                    alstAccount4.X_Axis = gbWork.Location.X + 355;
                    alstAccount4.Y_Axis = gbWork.Location.Y + 190;
                    alstAccount4.W_Width = 300;
                    alstAccount4.H_Height = 325;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the Acc4 account id in hidden row 0, column 20.
        /// </summary>
        private void alstAccount4_SelIndexChanged()
        {
            try
            {
                dataGridView1[20, 0].Value = alstAccount4.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Acc5 list: indirect-expense group, preselecting the account equal to chrg5.
        /// </summary>
        private void alstAccount5_ShowList()
        {
            try
            {
                    alstAccount5.X_Axis = gbWork.Location.X + 355;
                    alstAccount5.Y_Axis = gbWork.Location.Y + 220;
                    alstAccount5.W_Width = 300;
                    alstAccount5.H_Height = 325;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the Acc5 account id in hidden row 0, column 21.
        /// </summary>
        private void alstAccount5_SelIndexChanged()
        {
            try
            {
                dataGridView1[21, 0].Value = alstAccount5.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Acc6 list: indirect-expense group, preselecting the account equal to chrg6, with a popup
        /// height of 315.
        /// </summary>
        private void alstAccount6_ShowList()
        {
            try
            {
                    alstAccount6.X_Axis = gbWork.Location.X + 355;
                    alstAccount6.Y_Axis = gbWork.Location.Y + 245;
                    alstAccount6.W_Width = 300;
                    alstAccount6.H_Height = 315;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the Acc6 account id in hidden row 0, column 22.
        /// </summary>
        private void alstAccount6_SelIndexChanged()
        {
            try
            {
                dataGridView1[22, 0].Value = alstAccount6.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Acc7 list: indirect-expense group, preselecting chrg7; its popup opens above gbWork
        /// because of the negative Y offset.
        /// </summary>
        private void alstAccount7_ShowList()
        {
            try
            {
                    alstAccount7.X_Axis = gbWork.Location.X + 355;
                    alstAccount7.Y_Axis = gbWork.Location.Y - 75;
                    alstAccount7.W_Width = 300;
                    alstAccount7.H_Height = 325;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the Acc7 account id in hidden row 0, column 23.
        /// </summary>
        private void alstAccount7_SelIndexChanged()
        {
            try
            {
                dataGridView1[23, 0].Value = alstAccount7.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region GridView_Events
        /// <summary>
        /// Makes the whole grid read-only while the current cell is in row 0, 1, 2 or the last row,
        /// or in columns 0 to 10, and editable otherwise, so only amount columns of bill rows take
        /// typing. The setting applies to the entire grid and is decided again on each cell
        /// entered.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rcnt = dataGridView1.Rows.Count;
                int ccnt = cell.ColumnIndex;
                int cellno = cell.RowIndex;

                if (cellno == 0 || cellno == 1 || cellno == 2 || cellno == rcnt - 1)
                {
                    dataGridView1.ReadOnly = true; return;
                }
                if (ccnt <= 10 || ccnt == dataGridView1.Columns.Count)
                {
                    dataGridView1.ReadOnly = true; return;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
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
        /// With the gate open, each cell change reruns the shared agency calculation over the grid
        /// and then sums the bill columns back into the adjustment boxes.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculateAgency(ref dataGridView1);
                    fillAmtTextfromGrid();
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
        /// Sums columns 18 to 24 over the bill rows, index 3 up to the one before last, into
        /// txtAmt2 to txtAmt9, skipping empty cells. Each box's TextChanged handler then writes its
        /// sum into row 1 and recomputes the total. Example: two bills with 20 and 30 in column 18
        /// give txtAmt2 "50".
        /// </summary>
        public void fillAmtTextfromGrid()
        {
            try
            {
                double Acc2Amt = 0.00;
                double Acc3Amt = 0.00;
                double Acc4Amt = 0.00;
                double Acc5Amt = 0.00;
                double Acc6Amt = 0.00;
                double Acc7Amt = 0.00;
                double Acc9Amt = 0.00;

                int cnt = dataGridView1.Rows.Count;
                for (int i = 3; i < cnt - 1; i++)
                {
                    if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                    {
                        Acc2Amt = Acc2Amt + Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                    }
                    if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                    {
                        Acc3Amt = Acc3Amt + Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                    }
                    if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                    {
                        Acc4Amt = Acc4Amt + Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                    }
                    if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                    {
                        Acc5Amt = Acc5Amt + Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                    }
                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                    {
                        Acc6Amt = Acc6Amt + Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                    }
                    if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                    {
                        Acc7Amt = Acc7Amt + Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                    }
                    if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                    {
                        Acc9Amt = Acc9Amt + Convert.ToDouble(dataGridView1[24, i].Value.ToString());
                    }
                }

                txtAmt2.Text = Acc2Amt.ToString();
                txtAmt3.Text = Acc3Amt.ToString();
                txtAmt4.Text = Acc4Amt.ToString();
                txtAmt5.Text = Acc5Amt.ToString();
                txtAmt6.Text = Acc6Amt.ToString();
                txtAmt7.Text = Acc7Amt.ToString();
                txtAmt9.Text = Acc9Amt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For each row from index 3 through the last, column 28 gets bank plus cash from columns
        /// 16 and 17, and column 30 the commission, column 28 times the percentage in column 29
        /// divided by 100; column 22 is summed into txtAmt6 as rows pass. Example: 4000 bank, 1000
        /// cash and 2 percent give 5000 and 100. Unlike the other loops, this one includes the last
        /// row.
        /// </summary>
        public void TotalComAmt()
        {
            try
            {
                double Acc6Amt = 0.00;
                int cnt = dataGridView1.Rows.Count;
                for (int i = 3; i < cnt; i++)
                {
                    double CashBankAcc = 0;
                    double Comamt = 0;
                    if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                    {
                        CashBankAcc = CashBankAcc + Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                    }
                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                    {
                        CashBankAcc = CashBankAcc + Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                    }
                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                    {
                        Acc6Amt = Acc6Amt + Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                        txtAmt6.Text = Acc6Amt.ToString();
                    }

                    dataGridView1[28, i].Value = CashBankAcc;

                    double comper = 0;
                    if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                    {
                        comper = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                    }

                    double comAmt = 0;
                    comAmt = (CashBankAcc * comper / 100);
                    dataGridView1[30, i].Value = comAmt;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Amount filter for the bank box: digits and backspace pass, and a period passes only
        /// while the text has none. Example: with "12" a period is accepted, with "12.5" a second
        /// one is rejected.
        /// </summary>
        private void txtAmt1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtBankAmt.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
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
        /// Same digit, backspace and single-period filter for txtAmt2.
        /// </summary>
        private void txtAmt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt2.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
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
        /// Same single-period amount filter for txtAmt3.
        /// </summary>
        private void txtAmt3_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt3.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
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
        /// Same single-period amount filter for txtAmt4.
        /// </summary>
        private void txtAmt4_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt4.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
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
        /// Same single-period amount filter for txtAmt5.
        /// </summary>
        private void txtamt5_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt5.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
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
        /// Same single-period amount filter for txtAmt6.
        /// </summary>
        private void txtamt6_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt6.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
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
        /// Same single-period amount filter for txtAmt7.
        /// </summary>
        private void txtamt7_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt7.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Sets up the supplier lookup popup like the customer one, but for the supplier group and
        /// a little higher on screen.
        /// </summary>
        private void alstSupp_ShowList()
        {
            try
            {
                alstSupp.X_Axis = gbWork.Location.X + 370;
                alstSupp.Y_Axis = gbWork.Location.Y + 150;
                alstSupp.objCmp = Program.MyCmp2;
                alstSupp.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                alstSupp.W_Width = 420;
                alstSupp.H_Height = 350;
                alstSupp.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the pending bills when a supplier is chosen, unless CustIndexChange is false or
        /// no supplier is selected. The supplier and customer party ids are each expanded into
        /// comma lists of their account ids, and with no customer the customer list stays empty.
        /// The read result replaces the grid, one pink row per bill, with no amounts placed in the
        /// account columns.
        /// </summary>
        private void alstSupp_SelIndexChanged()
        {
            try
            {
                if (CustIndexChange)
                {

                    if (alstSupp.SelId > 0)
                    {
                         List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
                        ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                        List<ABM6_Account.Account> objSCList = new List<ABM6_Account.Account>();
                        objSCList = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstSupp.SelId.ToString());
                        String SCAccId = "";
                        int cnt = 0;
                        // Example: supplier detail accounts 8 and 9 give "8,9" after the last
                        // comma is cut; no detail rows give the supplier id itself.
                        for (int i = 0; i < objSCList.Count; i++)
                        {
                            SCAccId = SCAccId + objSCList[i].AccDetails.AccID__AD_AccId + ",";
                            cnt = cnt + 1;
                        }
                        if (cnt > 0)
                        {
                            SCAccId = SCAccId.Substring(0, SCAccId.Length - 1);
                        }
                        else
                        {
                            SCAccId = alstSupp.SelId.ToString();
                        }
                        
                        String custAccID = "";
 			// The count restarts so the customer list is trimmed by its own count and falls back
 			// to the customer id only when it has no detail rows.
 			cnt = 0;
                        if (alstCustomer.SelId != 0)
                        {
                            objSCList = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstCustomer.SelId.ToString());
                            for (int i = 0; i < objSCList.Count; i++)
                            {
                                custAccID = custAccID + objSCList[i].AccDetails.AccID__AD_AccId + ",";
                                cnt = cnt + 1;
                            }
                            if (cnt > 0)
                            {
                                custAccID = custAccID.Substring(0, custAccID.Length - 1);
                            }
                            else
                            {
                                custAccID = alstCustomer.SelId.ToString();
                            }

                        }
                        ObjreferenceMLst = ObjreferenceM.Read_Pending_AgencyreferencesBRIBERIO_08_03_2021(custAccID, SCAccId);
                        int rowcnt = ObjreferenceMLst.Count;
                        // Rebuilding the grid drops any amounts typed against the bills of the
                        // previous party.
                        Set_DataGridView();

                        // Rows go in above the last row, with the gate closed for the identity
                        // columns, as in Fill_ControlsWithData.
                        for (int i = 0; i < rowcnt; i++)
                        {
                            blnGridChanged = false;
                            int inscnt = dataGridView1.Rows.Count - 1;
                            dataGridView1.Rows.Insert(inscnt, 1);
                            dataGridView1[0, inscnt].Value = "I";
                            dataGridView1[1, inscnt].Value = i + 1;
                            dataGridView1[2, inscnt].Value = ObjreferenceMLst[i].Id__R_Id;
                            dataGridView1[3, inscnt].Value = ObjreferenceMLst[i].Type__R_Type;
                            dataGridView1[4, inscnt].Value = ObjreferenceMLst[i].No__R_No;
                            dataGridView1[5, inscnt].Value = ObjreferenceMLst[i].Acc2Id__R_Acc2Id;
                            dataGridView1[6, inscnt].Value = ObjreferenceMLst[i].Date__R_Date.ToShortDateString();
                            dataGridView1[7, inscnt].Value = ObjreferenceMLst[i].Acc1Name;
                            dataGridView1[8, inscnt].Value = ObjreferenceMLst[i].AccId__R_AccId;
                            dataGridView1[9, inscnt].Value = ObjreferenceMLst[i].AccName;
                            dataGridView1[10, inscnt].Value = ObjreferenceMLst[i].AgentId__R_AgentId;
                            blnGridChanged = true;
                            dataGridView1[11, inscnt].Value = ObjreferenceMLst[i].Amount__R_Amt;
                            dataGridView1[12, inscnt].Value = ObjreferenceMLst[i].TotalAmountRcvd;
                            dataGridView1[13, inscnt].Value = ObjreferenceMLst[i].AmountPending;
                            dataGridView1.Rows[inscnt].DefaultCellStyle.BackColor = Color.Pink; 
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void alstSupp_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each editing control gets the shared digit check on its KeyPress, so amounts typed into
        /// grid cells are filtered as they are keyed.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForRCPT);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The voucher number takes digits and backspace only, with no period.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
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
        /// Keeps the two derived boxes in step: txtPvoucherNo mirrors the number, and txtRcptNumber
        /// becomes "PC-" followed by GetVoucherNumber for it, or empty when the number is cleared.
        /// The digit filter and five-character limit keep Convert.ToInt32 in range.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int vhno = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "PC-" + ObjPYMTAgencyDL.GetVoucherNumber(vhno);
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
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
        /// Opens the bank detail dialog modally with the current lines, the mode, the bank amount
        /// and, when editing, the voucher id. On return its lines replace ObjreferenceDLst and its
        /// total becomes the bank amount, or "0" when it returns no lines; txtBankAmt is read-only,
        /// so this dialog is where the bank amount is entered.
        /// </summary>
        private void btnBank_Click(object sender, EventArgs e)
        {
            try
            {
                frmBankAmt obj = new frmBankAmt();
                if (ObjreferenceDLst.Count > 0)
                {
                    obj.lstRefD = ObjreferenceDLst;
                }
                if (SaveFlag == "New")
                {
                    obj.SaveFlag = "New";
                    if (txtBankAmt.Text.Length > 0)
                    {
                        obj.TotalAmt = Convert.ToDouble(txtBankAmt.Text.ToString());
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    obj.SaveFlag = "Edit";
                    obj.Id = ReceiptId;
                    if (txtBankAmt.Text != null && txtBankAmt.Text.ToString() != "")
                    {
                        obj.TotalAmt = Convert.ToDouble(txtBankAmt.Text.ToString());
                    }
                }
                obj.Type = "PYMT";
                obj.ShowDialog();
                ObjreferenceDLst = obj.lstRefD;
                if (obj.lstRefD.Count > 0)
                {
                    double Amt = obj.TotalAmt;
                    txtBankAmt.Text = Amt.ToString();
                }
                else
                {
                    txtBankAmt.Text = "0";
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
        /// Same single-period amount filter for the cash box.
        /// </summary>
        private void txtCashAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtCashAmt.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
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
        /// Copies the cash amount into row 1, column 17, or 0 when empty, and recomputes the total.
        /// </summary>
        private void txtCashAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtCashAmt.Text.Length > 0)
                        dataGridView1[17, 1].Value = double.Parse(txtCashAmt.Text);
                    else
                        dataGridView1[17, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Clears the globally selected customer, item, supplier and agent ids and replaces
        /// Program.frmZPaymentNew with a new instance, so the next opening starts with a fresh form
        /// whose first activation resets it.
        /// </summary>
        private void frmPaymentBRIBERIONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPaymentNew = new frmPaymentBRIBERIONew();
        }

        /// <summary>
        /// Acc9 list: indirect-expense group, preselecting the account equal to chrg9. It has no
        /// try/catch, so errors go to the caller; Clear_Controls catches them.
        /// </summary>
        private void alstAccount9_ShowList()
        {
            alstAccount9.X_Axis = gbWork.Location.X + 355;
            alstAccount9.Y_Axis = gbWork.Location.Y - 75;
            alstAccount9.W_Width = 300;
            alstAccount9.H_Height = 325;
            alstAccount9.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
            for (int i = 0; i < alstAccount9.Items.Count; i++)
            {
                if (alstAccount9.Items[i].Value == Program.oGlobal.chrg9)
                {
                    alstAccount9.SelectedItem = alstAccount9.Items[i];
                    alstAccount9.SelId = Convert.ToInt32(alstAccount9.Items[i].Value);
                    alstAccount9.SelText = alstAccount9.Items[i].Text;
                }
            }
        }

        /// <summary>
        /// Puts the selected account name into the header of column 24, then its id into hidden row
        /// 0, column 24.
        /// </summary>
        private void alstAccount9_SelIndexChanged()
        {
            try
            {
                dataGridView1.Columns[24].HeaderText = alstAccount9.SelText;
                dataGridView1[24, 0].Value = alstAccount9.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies txtAmt9 into row 1, column 24, or 0 when empty, and recomputes the total, where
        /// Acc9 may be added or subtracted.
        /// </summary>
        private void txtAmt9_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt9.Text.Length > 0)
                        dataGridView1[24, 1].Value = Convert.ToDouble(txtAmt9.Text.ToString());
                    else
                        dataGridView1[24, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Same single-period amount filter for txtAmt9.
        /// </summary>
        private void txtAmt9_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt9.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
