using System;
using System.Windows.Forms;
using ObbeNix;
using ABM6_reference;
using System.Collections.Generic;
using Weldano;
using ClassLibrary1;
using LorraTor;
using System.Windows.Forms.DataVisualization.Charting;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using MySql.Data.MySqlClient;
using Microsoft.VisualBasic;
namespace ABM_6.Forms.Voucher
{
    public partial class frmPaymentWELNEFENNew1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the last error or progress text built by a catch block or by Fill_ControlsWithData
        /// just before it is shown or written to the log. Every handler overwrites it, so it only
        /// ever reflects the latest message.
        /// </summary>
        private string LogMessage = null;
        /// <summary>
        /// Id of the voucher being edited. Fill_ControlsWithData reads the payment with it,
        /// btnSave_Click passes it to Validate_RcptNo alongside the typed number, and btnBank_Click
        /// hands it to frmBankAmt in Edit mode.
        /// </summary>
        public long ReceiptId;
        /// <summary>
        /// Re-entry guard for grid recalculation: dataGridView1_CellValueChanged recalculates only
        /// while it is true and drops it for the duration. Cell writes made by the calculation, by
        /// fillAmtTextfromGrid and by the amount boxes' TextChanged handlers then do not start
        /// another pass. Code that fills many cells lowers it first and raises it when done.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set by the first activation or by Fill_ControlsWithData. Once true,
        /// frmPaymentWELNEFENNew1_Activated no longer resets the grid, the pickers or the voucher
        /// number.
        /// </summary>
        private bool blnFormInitialized = false;
        /// <summary>
        /// Set_TransactionData's catch block also sets this, so a failure while building the bill
        /// references stops the save just as a failure in the header fields does.
        /// </summary>
        private bool blnSetDataFailed = false;

        /// <summary>
        /// Either "New" or "Edit". It decides whether EntryDate is stamped, whether BankDate is
        /// written, what mode frmBankAmt is told, and whether a save is followed by a fresh number
        /// or by closing the form. Any other value makes btnSave_Click skip both save branches and
        /// go straight to the print step.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Filled by Set_DataObject before each save and replaced by the object
        /// ObjPYMTAgencyDL.Read returns in Fill_ControlsWithData. The same instance is reused
        /// across saves, so a field that Set_DataObject does not write on a given path, such as
        /// BankDate outside Edit mode, keeps its last value.
        /// </summary>
        private ABM6_Voucher.Payment ObjReceipt = new ABM6_Voucher.Payment();
        public long CId = 0;
        public long SId = 0;
        /// <summary>
        /// Copied into the payment header and into every reference row, and passed to the edit-time
        /// pending-bill read. This form never assigns it, so it holds whatever value it had at
        /// construction or was given from outside.
        /// </summary>
        public long OrderId = 0;
        /// <summary>
        /// Data layer for numbering, reading, validating, saving and print staging of these
        /// vouchers, built once per form instance from the program-wide company and global objects.
        /// </summary>
        private ABM6_Voucher.DataLayer.PYMTAgencyDL ObjPYMTAgencyDL = new ABM6_Voucher.DataLayer.PYMTAgencyDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// One entry per bill row that received an amount, rebuilt from scratch by
        /// Set_TransactionData on each save; each entry carries its per-account splits in
        /// ItemDetail.
        /// </summary>
        private List<referenceM> ObjreferenceMLst = new List<referenceM>();
        private List<referenceT> ObjreferenceTLst = new List<referenceT>();
        /// <summary>
        /// Bank detail lines edited in frmBankAmt. btnBank_Click hands the current list to the
        /// dialog and takes back whatever the dialog holds when it closes; btnSave_Click passes it
        /// to SaveBRIBERIO and empties it afterwards.
        /// </summary>
        private List<referenceD> ObjreferenceDLst = new List<referenceD>();
        private List<referenceD> ObjreferenceCLst = new List<referenceD>();
        private List<referenceD> ObjreferenceGRLst = new List<referenceD>();
        /// <summary>
        /// While false, Read_PendingBill does nothing. Fill_ControlsWithData lowers it while it
        /// sets the supplier and customer pickers, so loading a voucher cannot have the grid
        /// replaced by a fresh pending-bill list.
        /// </summary>
        public bool CustIndexChange = true;
        /// <summary>
        /// Becomes "T" in Set_TransactionData as soon as any bill row gets a positive amount.
        /// Direct_Print_AfterSave uses it to choose which voucher rows to stage for the report, and
        /// btnSave_Click puts it back to "F" when it finishes.
        /// </summary>
        public string OnAccFlag = "F";
        /// <summary>
        /// Read from the INI by Set_DataGridView. "+" adds txtAmt9 into the total in
        /// Total_Receipt_Amount; any other value, including this empty start value, subtracts it.
        /// </summary>
        public string OthersOperator = "";
        /// <summary>
        /// Read from the INI by Set_DataGridView. "+" adds txtAmt7 into the total in
        /// Total_Receipt_Amount; any other value, including this empty start value, subtracts it.
        /// </summary>
        public string InterestOperator = "";

        public frmPaymentWELNEFENNew1()
        {
            // Only builds the controls; the grid, combos, account lists and voucher number are set
            // up later by the first activation or by Fill_ControlsWithData.
            InitializeComponent();
        }

        #region Validate
        /// <summary>
        /// The checks run in order and stop at the first failure, which shows a warning and moves
        /// focus to the control concerned: supplier text, bank combo text, voucher number, then the
        /// voucher date through MyString.Validate_Date_License. The cash combo is not checked here.
        /// </summary>
        private bool ValidateNew()
        {
            bool result = true;

            if (alstSupp.SelText == "")
            {
                MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstSupp.Focus();
                return result = false;
            }
            else if (cmbBank.Text.ToString() == "")
            {
                MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbBank.Focus();
                return result = false;
            }

            else if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
            {
                // txtRcptNo_KeyPress lets only digits and backspace through and the designer
                // limits the box to five characters, so after this test the int.Parse calls in
                // btnSave_Click and Set_DataObject see a non-empty string of at most five digits.
                MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRcptNo.Focus();
                return result = false;
            }
            else
            {
                string msg = "";
                // Validate_Date_License fills msg by reference and only its text is shown, so the
                // reason given for a rejected date comes entirely from that helper.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref msg))
                {
                    MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return result = false;
                }
            }
            return result;
        }
        #endregion

        #region All Events
        /// <summary>
        /// Only logs, applies the theme and applies user rights. Data setup waits for
        /// frmPaymentWELNEFENNew1_Activated, which WinForms raises after Load.
        /// </summary>
        private void frmPaymentWELNEFENNew1_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // UserStatus receives the form and the program's rights list; Activated calls it
                // again on every activation, so rights are reapplied after switching away and
                // back.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region click
        /// <summary>
        /// Order matters: picker ids, ValidateNew, the seven Total-row checks and the
        /// duplicate-number check all run before Set_DataObject touches ObjReceipt, so a rejected
        /// save leaves ObjReceipt and the reference lists as they were.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Both party pickers need a non-zero id. A customer is required here even though
                // Read_PendingBill can list bills with a supplier alone.
                if (alstSupp.SelId == 0)
                {
                    MessageBox.Show("Please Select Supplier Here ");
                    alstSupp.Focus();
                    return;
                }

                if (alstCustomer.SelId == 0)
                {
                    MessageBox.Show("Please Select Customer Here ");
                    alstCustomer.Focus();
                    return;
                }
                frmBankAmt frm = new frmBankAmt();
                if (!ValidateNew())
                {
                    return;
                }
                // Id receives SaveBRIBERIO's return value and is later handed to
                // Direct_Print_AfterSave; it stays 0 when SaveFlag is neither New nor Edit. The
                // checks below index the last grid row, so the grid must hold its fixed rows: on a
                // grid emptied by Clear_Fields the row index is -1 and the catch reports the
                // error.
                Int64 Id = 0;
                // The last grid row is the Total row, filled in by
                // RcptPymtGridCalculateAgency_WELNEFEN. Each adjustment column allocated over the bills
                // must equal the amount typed for that account. For example, a column 18 total of
                // 250 needs txtAmt2 = 250, or the save stops. The pairs are 18/txtAmt2,
                // 19/txtAmt3, 20/txtAmt4, 21/txtAmt5, 22/txtAmt6, 23/txtAmt7 and 24/txtAmt9.
                if (System.Convert.ToDouble(dataGridView1[18, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    // Only a positive column total is checked; a total of 0 lets any txtAmt2 value
                    // through. Within the check an empty box counts as a mismatch rather than as
                    // zero.
                    if (txtAmt2.Text.Length > 0)
                    {
                        // Both sides are parsed to double, so "250" and "250.00" match; the
                        // comparison is exact, with no tolerance for rounding.
                        if (System.Convert.ToDouble(txtAmt2.Text.ToString()) != System.Convert.ToDouble(dataGridView1[18, dataGridView1.Rows.Count - 1].Value.ToString()))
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
                // Column 19 against txtAmt3, same rules as column 18.
                if (System.Convert.ToDouble(dataGridView1[19, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt3.Text.Length > 0)
                    {
                        if (System.Convert.ToDouble(txtAmt3.Text.ToString()) != System.Convert.ToDouble(dataGridView1[19, dataGridView1.Rows.Count - 1].Value.ToString()))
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
                // Column 20 against txtAmt4, same rules.
                if (System.Convert.ToDouble(dataGridView1[20, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt4.Text.Length > 0)
                    {
                        if (System.Convert.ToDouble(txtAmt4.Text.ToString()) != System.Convert.ToDouble(dataGridView1[20, dataGridView1.Rows.Count - 1].Value.ToString()))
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
                // Column 21 against txtAmt5, same rules.
                if (System.Convert.ToDouble(dataGridView1[21, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt5.Text.Length > 0)
                    {
                        if (System.Convert.ToDouble(txtAmt5.Text.ToString()) != System.Convert.ToDouble(dataGridView1[21, dataGridView1.Rows.Count - 1].Value.ToString()))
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
                // Column 22 against txtAmt6, same rules.
                if (System.Convert.ToDouble(dataGridView1[22, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt6.Text.Length > 0)
                    {
                        if (System.Convert.ToDouble(txtAmt6.Text.ToString()) != System.Convert.ToDouble(dataGridView1[22, dataGridView1.Rows.Count - 1].Value.ToString()))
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
                // Column 23 against txtAmt7, same rules.
                if (System.Convert.ToDouble(dataGridView1[23, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt7.Text.Length > 0)
                    {
                        if (System.Convert.ToDouble(txtAmt7.Text.ToString()) != System.Convert.ToDouble(dataGridView1[23, dataGridView1.Rows.Count - 1].Value.ToString()))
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
                // Column 24 against txtAmt9; its message names no account.
                if (System.Convert.ToDouble(dataGridView1[24, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt9.Text.Length > 0)
                    {
                        if (System.Convert.ToDouble(txtAmt9.Text.ToString()) != System.Convert.ToDouble(dataGridView1[24, dataGridView1.Rows.Count - 1].Value.ToString()))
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
                // This parse cannot see an empty box, because ValidateNew already rejected it, and
                // the box holds at most five digits, which fits an int.
                int vchno = int.Parse(txtRcptNo.Text.ToString());
                // A false result means the number is already in use, as the warning below says;
                // the check runs again on every save, including edits, with ReceiptId passed
                // along.
                bool flag = ObjPYMTAgencyDL.Validate_RcptNo(vchno, ReceiptId);
                if (!flag)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return;
                }
                if (SaveFlag == "New")
                {
                   
                    // Rebuilds ObjReceipt and, through Set_TransactionData, ObjreferenceMLst from
                    // the current controls and grid.
                    Set_DataObject();
                    if (blnSetDataFailed) return;
                    // One call saves the header together with the reference lists and returns the
                    // Id later used for printing.
                    Id = ObjPYMTAgencyDL.SaveBRIBERIO(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst, ObjreferenceCLst, ObjreferenceGRLst);
                    MessageBox.Show("Record Saved Successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Clear_Fields empties the boxes and the grid, then a fresh number is fetched
                    // so the form is ready for the next voucher.
                    Clear_Fields();
                    dtpDate.Focus();
                    txtRcptNo.Text = System.Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                }
                else if (SaveFlag == "Edit")
                {
                    Set_DataObject();
                    if (blnSetDataFailed) return;
                    Id = ObjPYMTAgencyDL.SaveBRIBERIO(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst, ObjreferenceCLst, ObjreferenceGRLst);
                    MessageBox.Show("Record Saved Successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Clear_Fields();
                    // Close does not end this method, so the print prompt below still follows an
                    // edit save while the form is closing.
                    Close();
                }
                // Emptied after every save so the next voucher's bank dialog starts without the
                // previous lines.
                ObjreferenceDLst.Clear();
                // PrintAfterSave defaults to "F" and PrintFlag, the report's base file name, to
                // "payment" when the PaymentAgencyNew section lacks them.
                string PrintAfterSave = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PrintAfterSave", "F");
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PrintFlag", "payment");
                if (PrintAfterSave == "T")
                {
                    DialogResult dg = MessageBox.Show("Do You want to Print Payment  ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Answering No returns early, so OnAccFlag is reset here as well as at the end
                    // of the method.
                    if (dg == DialogResult.No)
                    {
                        txtRcptNo.Focus();
                        OnAccFlag = "F";
                        return;
                    }
                    // Direct_Print_AfterSave reads OnAccFlag, which still holds the value
                    // Set_TransactionData left, so the reset below has to wait until printing is
                    // done.
                    Direct_Print_AfterSave(Id, PrintFlag);
                }
                else
                {
                    txtRcptNo.Focus();
                }
                OnAccFlag = "F";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the report staging data, stages the saved voucher under the current machine id,
        /// then either prints PrintFlag + ".rpt" straight to the printer or opens it in the viewer,
        /// depending on chkPrintPreview.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {
                int i = ObjPYMTAgencyDL.Delete_Rpt_reference();
                ObjPYMTAgencyDL.Delete_Fromrpt_vouchers();
                // "T" means at least one bill got an amount, and the voucher is staged with type
                // PYMT; otherwise the on-account staging call is used with PAYMENT.
                if (OnAccFlag == "T")
                {
                    ObjPYMTAgencyDL.InsertData_rpt_vouchers(Id, "PYMT", 'Y');
                }
                else
                {
                    ObjPYMTAgencyDL.InsertData_rpt_vouchersOnAcc(Id, "PAYMENT", 'Y');
                }
                ABM_6.Reports.Master.rptViewerCustomer MyReport1 = new ABM_6.Reports.Master.rptViewerCustomer();
                MyReport1.ReportPath = Program.oGlobal.RptPath;
                MyReport1.ReportName = PrintFlag + ".rpt";
                // Three parameter fields are declared; of the ten-slot array only index 0, the
                // machine id, is filled before it reaches the direct print call.
                MyReport1.ParameterFieldCount = 3;
                string[] paraVal = new string[10];
                paraVal[0] = Program.oGlobal.MacId.ToString();
                // Unticked preview sends the report straight to the printer through the static
                // helper; ticked opens MyReport1 with item[0] set to the machine id.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(PrintFlag, Program.oGlobal.RptPath, 3, paraVal);
                }
                else
                {
                    MyReport1.item[0] = Program.oGlobal.MacId.ToString();
                    MyReport1.Show();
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
        /// Copies the header fields into ObjReceipt and then rebuilds the bill-wise lists.
        /// Exceptions are shown and logged, and blnSetDataFailed keeps btnSave_Click from going on
        /// to SaveBRIBERIO if this fails partway.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // Reset first, so a failure from an earlier call does not block this one.
                blnSetDataFailed = false;
                if (SaveFlag == "New")
                {
                    // EntryDate is stamped only for new vouchers; an edit keeps the value that
                    // came with the object Fill_ControlsWithData read.
                    ObjReceipt.EntryDate__V_EntryDate = System.DateTime.Now;
                }
                ObjReceipt.ModifiedDate__V_ModifiedDate = System.DateTime.Now;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;
                // txtid is empty for a new voucher, giving Id 0; Fill_ControlsWithData writes the
                // loaded voucher's Id here.
                if (txtid.Text == "")
                    ObjReceipt.ID__V_Id = 0;
                else
                    ObjReceipt.ID__V_Id = System.Convert.ToInt64(txtid.Text);
                ObjReceipt.Prefix__V_Prefix = txtPVoucherType.Text;
                // VchNo is the typed number, VoucherNo the display number that
                // txtRcptNo_TextChanged built for it.
                ObjReceipt.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjReceipt.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjReceipt.VoucherType__V_Type = txtVType.Text;
                // Taking the date part drops the time part.
                ObjReceipt.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;
                // Both combos must have a selected item: casting a null SelectedItem throws, the
                // catch sets blnSetDataFailed and the save stops. ValidateNew checks only the bank
                // combo's text.
                ObjReceipt.CashBankAccountId = ((AmisysItem)cmbBank.SelectedItem).Value;
                ObjReceipt.CashAccId = ((AmisysItem)cmbCash.SelectedItem).Value;
                ObjReceipt.OrderId__V_OrderId = OrderId;
                ObjReceipt.SupplierAccountId = (long)alstSupp.SelId;
                ObjReceipt.CustomerAccountId = (long)alstCustomer.SelId;
                // Each adjustment account follows the same rule: the box value when it has text,
                // otherwise row 1 of its grid column when that holds something other than null,
                // empty or "0", otherwise 0. For example, txtAmt2 "120" gives Account2Amt 120
                // whatever row 1 column 18 holds.
                ObjReceipt.Account2Id = (long)alstAccount2.SelId;
                if (this.txtAmt2.Text != null && txtAmt2.Text.ToString() != "")
                {
                    ObjReceipt.Account2Amt = System.Convert.ToDouble(txtAmt2.Text.ToString());
                }
                else
                {
                    if (dataGridView1[18, 1].Value != null && dataGridView1[18, 1].Value.ToString() != "0" && dataGridView1[18, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account2Amt = System.Convert.ToDouble(dataGridView1[18, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account2Amt = 0;
                    }
                }
                // Account 3 uses column 19 as its fallback.
                ObjReceipt.Account3Id = (long)alstAccount3.SelId;
                if (this.txtAmt3.Text != null && txtAmt3.Text != "")
                {
                    ObjReceipt.Account3Amt = System.Convert.ToDouble(txtAmt3.Text.ToString());
                }
                else
                {
                    if (dataGridView1[19, 1].Value != null && dataGridView1[19, 1].Value.ToString() != "0" && dataGridView1[19, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account3Amt = System.Convert.ToDouble(dataGridView1[19, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account3Amt = 0;
                    }
                }
                // Account 4 uses column 20 as its fallback.
                ObjReceipt.Account4Id = (long)alstAccount4.SelId;
                if (this.txtAmt4.Text != null && txtAmt4.Text != "")
                {
                    ObjReceipt.Account4Amt = System.Convert.ToDouble(txtAmt4.Text.ToString());
                }
                else
                {
                    if (dataGridView1[20, 1].Value != null && dataGridView1[20, 1].Value.ToString() != "0" && dataGridView1[20, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account4Amt = System.Convert.ToDouble(dataGridView1[20, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account4Amt = 0;
                    }
                }

                // Account 5 uses column 21 as its fallback.
                ObjReceipt.Account5Id = (long)alstAccount5.SelId;
                if (this.txtAmt5.Text != null && txtAmt5.Text != "")
                {
                    ObjReceipt.Account5Amt = System.Convert.ToDouble(txtAmt5.Text.ToString());
                }
                else
                {
                    if (dataGridView1[21, 1].Value != null && dataGridView1[21, 1].Value.ToString() != "0" && dataGridView1[21, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account5Amt = System.Convert.ToDouble(dataGridView1[21, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account5Amt = 0;
                    }
                }

                // Account 6 uses column 22 as its fallback.
                ObjReceipt.Account6Id = (long)alstAccount6.SelId;
                if (this.txtAmt6.Text != null && txtAmt6.Text != "")
                {
                    ObjReceipt.Account6Amt = System.Convert.ToDouble(txtAmt6.Text.ToString());
                }
                else
                {
                    if (dataGridView1[22, 1].Value != null && dataGridView1[22, 1].Value.ToString() != "0" && dataGridView1[22, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account6Amt = System.Convert.ToDouble(dataGridView1[22, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account6Amt = 0;
                    }
                }

                // Account 7 uses column 23 as its fallback.
                ObjReceipt.Account7Id = (long)alstAccount7.SelId;
                if (this.txtAmt7.Text != null && txtAmt7.Text != "")
                {
                    ObjReceipt.Account7Amt = System.Convert.ToDouble(txtAmt7.Text.ToString());
                }
                else
                {
                    if (dataGridView1[23, 1].Value != null && dataGridView1[23, 1].Value.ToString() != "0" && dataGridView1[23, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account7Amt = System.Convert.ToDouble(dataGridView1[23, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account7Amt = 0;
                    }
                }
                // Account 9 uses column 24 as its fallback.
                ObjReceipt.Account9Id = (long)alstAccount9.SelId;
                if (this.txtAmt9.Text != null && txtAmt9.Text != "")
                {
                    ObjReceipt.Account9Amt = System.Convert.ToDouble(txtAmt9.Text.ToString());
                }
                else
                {
                    if (dataGridView1[24, 1].Value != null && dataGridView1[24, 1].Value.ToString() != "0" && dataGridView1[24, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account9Amt = System.Convert.ToDouble(dataGridView1[24, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account9Amt = 0;
                    }
                }

                // Bank and cash follow the same rule, falling back to row 1 of columns 16 and 17.
                if (this.txtBankAmt.Text != null && txtBankAmt.Text != "")
                {
                    ObjReceipt.CashBankAmount = System.Convert.ToDouble(txtBankAmt.Text);
                }
                else
                {
                    if (dataGridView1[16, 1].Value != null && dataGridView1[16, 1].Value.ToString() != "0" && dataGridView1[16, 1].Value.ToString() != "")
                    {
                        ObjReceipt.CashBankAmount = System.Convert.ToDouble(dataGridView1[16, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.CashBankAmount = 0;
                    }
                }
                if (this.txtCashAmt.Text != null && txtCashAmt.Text != "")
                {
                    ObjReceipt.CashAmt = System.Convert.ToDouble(txtCashAmt.Text);
                }
                else
                {
                    if (dataGridView1[17, 1].Value != null && dataGridView1[17, 1].Value.ToString() != "0" && dataGridView1[17, 1].Value.ToString() != "")
                    {
                        ObjReceipt.CashAmt = System.Convert.ToDouble(dataGridView1[17, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.CashAmt = 0;
                    }
                }
                ObjReceipt.SupplierAmount = System.Convert.ToDouble(txtTotalAmount.Text.ToString());

                ObjReceipt.Remarks__V_Remarks = txtRemarks.Text;
                // The issues box is stored in the Extra3 field.
                ObjReceipt.Extra3__V_Extra3 = txtIsues.Text.ToString();

                if (SaveFlag == "Edit")
                {
                    // BankDate is written only when editing a voucher that was loaded with a bank
                    // date; in every other case ObjReceipt keeps whatever bank date it already
                    // had.
                    if (Dateflag == "T")
                    {
                        ObjReceipt.BankDate__V_BankDate = dtpbankdate.Value.Date;
                    }
                }

                // Builds ObjreferenceMLst from the bill rows. It reads the controls and grid
                // directly rather than the ObjReceipt fields set above.
                Set_TransactionData();

            }
            catch (Exception ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Turns each bill row with a positive column 26 amount into a referenceM of type PYMT with
        /// sign D, and has Set_reference_transactionData add that row's per-account splits.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Cleared first, so a second save attempt after a failure does not duplicate
                // entries.
                ObjreferenceMLst.Clear();
                int RowCount = dataGridView1.Rows.Count;
                // Rows 0 to 2 are fixed rows and the last row is the Total, so only indexes 3 to
                // Count-2 are bills. With 7 rows, i runs 3, 4 and 5.
                for (int i = 3; i < RowCount - 1; i++)
                {
                    double Tot = 0;
                    // Column 26 becomes the reference amount; empty or non-positive values skip
                    // the row.
                    if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                    {
                        Tot = System.Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                    }

                    if (Tot > 0)
                    {
                        // Only rows marked "I" when Read_PendingBill or Fill_ControlsWithData
                        // inserted them become references; fixed rows carry 0 here.
                        if (dataGridView1[0, i].Value.ToString() == "I")
                        {
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "PYMT";
                            // Column 2 holds the pending reference's Id and column 3 its type, as
                            // those loaders inserted them.
                            ObjreferenceM.RefId__R_RefId = System.Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = dataGridView1[4, i].Value.ToString();
                            ObjreferenceM.No__R_No = txtRcptNumber.Text.ToString();
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.OrderId__R_OrderId = System.Convert.ToInt64(OrderId.ToString());
                            // Account and agent ids are copied only from non-null cells; Acc2Id in
                            // column 5 is read without that test.
                            if (dataGridView1[8, i].Value != null)
                            {
                                ObjreferenceM.AccId__R_AccId = System.Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                            }
                            ObjreferenceM.Acc2Id__R_Acc2Id = System.Convert.ToInt32(dataGridView1[5, i].Value.ToString());
                            if (dataGridView1[10, i].Value != null)
                            {
                                ObjreferenceM.AgentId__R_AgentId = System.Convert.ToInt32(dataGridView1[10, i].Value.ToString());
                            }
                            ObjreferenceM.Amount__R_Amt = System.Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                            // The amount is also stored in words, converted by
                            // AmiGridView.CurrencyToWord.
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            // Any bill with a positive amount marks the voucher for PYMT staging
                            // in Direct_Print_AfterSave.
                            if (ObjreferenceM.Amount__R_Amt > 0)
                            {
                                OnAccFlag = "T";
                            }
                            ObjreferenceM.Sign__R_Sign = 'D';
                            // subtot is the amount already received plus this payment. For a bill
                            // of 1000 with 600 in column 12 and 400 in column 26, subtot is 1000,
                            // equal to column 11, so Clear becomes "T"; with 300 in column 26 it
                            // would be "F". If column 12 is empty, subtot stays 0 and the bill
                            // counts as cleared only when its amount is 0.
                            double subtot = 0;
                            if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                            {
                                if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                                {
                                    subtot = System.Convert.ToDouble(dataGridView1[12, i].Value.ToString()) + System.Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                                }
                            }

                            // When column 11 or column 26 is null, Clear is left as referenceM set
                            // it.
                            if (dataGridView1[11, i].Value != null && dataGridView1[26, i].Value != null)
                            {
                                if (System.Convert.ToDouble(dataGridView1[11, i].Value.ToString()) == subtot)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            ObjreferenceM.Remarks__R_Remarks = txtRemarks.Text.ToString();
                            // Passed by ref, but only the object's ItemDetail list is added to.
                            Set_reference_transactionData(ref ObjreferenceM, i);

                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds one referenceT per payment column, 16 to 24, where both the account id in row 0 and
        /// the bill row's amount are present and not "0".
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                // Row 0 columns 16 and 17 are refreshed from the combos on every call, so the bank
                // and cash account ids follow the current selections even if they changed after
                // the grid was built.
                if (cmbBank.Text != "")
                {
                    dataGridView1[16, 0].Value = ((AmisysItem)cmbBank.SelectedItem).Value;
                }
                if (cmbCash.Text != "")
                {
                    dataGridView1[17, 0].Value = ((AmisysItem)cmbCash.SelectedItem).Value;
                }
                // Columns 16 and 17 are bank and cash, 18 to 24 the adjustment accounts 2 to 7 and
                // 9. Example: row 0 column 19 holding 57 and the bill's column 19 holding 120 adds
                // a referenceT with AccId 57 and Amt 120.
                for (int j = 16; j <= 24; j++)
                {
                    if (dataGridView1[j, 0].Value != null && dataGridView1[j, 0].Value.ToString() != "0" && dataGridView1[j, 0].Value.ToString() != "")
                    {
                        if (dataGridView1[j, i].Value != null && dataGridView1[j, i].Value.ToString() != "0" && dataGridView1[j, i].Value.ToString() != "")
                        {
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceT.Type__R_Type = "PYMT";
                            ObjreferenceT.RefId__R_RefId = System.Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceT.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                            // The id is parsed as Int32, so row 0 must hold a whole number in this
                            // column.
                            ObjreferenceT.AccId__R_AccId = System.Convert.ToInt32(dataGridView1[j, 0].Value.ToString());
                            if (dataGridView1[j, i].Value != null)
                            {
                                ObjreferenceT.Amt__R_Amt = System.Convert.ToDouble(dataGridView1[j, i].Value.ToString());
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form for a new voucher: blanks controls through the theme helper, rebuilds
        /// the grid's fixed rows, reloads both combos, clears the party pickers, sets the account
        /// captions from the INI and reloads each account list with its default selection.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
               
                // Set_DataGridView copies the account pickers' current SelIds into row 0; the
                // ShowList calls below run afterwards and can change those selections.
                Set_DataGridView();
                Fill_BankCombo();
                Fill_CashCombo();

                alstCustomer.Clear();
                alstSupp.Clear();

                // Captions for accounts 2 to 7 and 9 come from the PaymentAgencyNew section and
                // are empty when a key is missing.
                lblAccount2.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption2", "");
                lblAccount3.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption3", "");
                lblAccount4.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption4", "");
                lblAccount5.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption5", "");
                lblAccount6.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption6", "");
                lblAccount7.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption7", "");
                lblAccount9.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption9", "");
                // Called directly, not through the picker, to load each list and preselect the
                // configured default account before the user opens it.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the entry fields after a save. Unlike Clear_Controls it does not rebuild the
        /// grid, which is left with no rows until Read_PendingBill or Fill_ControlsWithData calls
        /// Set_DataGridView.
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
                // The customer's SelId is zeroed explicitly after Clear.
                alstCustomer.SelId = 0;

                // Needs at least one bank account in the combo; on an empty combo this throws, the
                // catch reports it and the fields below are not cleared.
                cmbBank.SelectedIndex = 0;
                // Rows are cleared before the amount boxes are set, so their TextChanged handlers
                // find no rows and skip both the grid write and Total_Receipt_Amount, leaving
                // txtTotalAmount to the explicit "0" below.
                dataGridView1.Rows.Clear();
                txtBankAmt.Text = "0";
                txtCashAmt.Text = "0";
                txtAmt3.Text = "0";
                txtAmt2.Text = "0";
                txtAmt4.Text = "0";
                txtAmt5.Text = "0";
                txtAmt6.Text = "0";
                txtAmt7.Text = "0";
                txtAmt9.Text = "0";
                txtTotalAmount.Text = "0";
                // Cash ends empty rather than "0"; Total_Receipt_Amount treats empty as zero, and
                // Set_DataObject falls back to row 1 of column 17.
                txtCashAmt.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Configures the customer picker's popup before it opens: position relative to gbWork,
        /// company, customer group number, size, and the section name it is given.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the bank group's accounts as AmisysItem entries and selects the first one. An
        /// empty list leaves the combo empty, which ValidateNew then reports at save time.
        /// </summary>
        public void Fill_BankCombo()
        {
            try
            {
                List<AmisysItem> lst = new List<AmisysItem>();
                lst = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());

                cmbBank.Items.Clear();
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        cmbBank.Items.Add(lst[i]);
                    }
                    // In a DropDownList combo, setting Text to an item's text selects that item.
                    cmbBank.Text = cmbBank.Items[0].ToString();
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
        /// Same as Fill_BankCombo for the cash group. With no cash accounts the combo has no
        /// selection and Set_DataObject's cast fails, stopping the save.
        /// </summary>
        public void Fill_CashCombo()
        {
            try
            {
                List<AmisysItem> lst = new List<AmisysItem>();
                lst = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCash.ToString());

                cmbCash.Items.Clear();
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        cmbCash.Items.Add(lst[i]);
                    }
                    cmbCash.Text = cmbCash.Items[0].ToString();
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
        /// Loads voucher ReceiptId for editing: resets everything through Clear_Controls, copies
        /// the header, accounts and amounts, sets the pickers with CustIndexChange lowered, then
        /// rebuilds the grid from the voucher's references and recalculates once.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                blnGridChanged = false;

                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = this.btnCancel;

                // Set before Clear_Controls; the voucher date read below overwrites it.
                dtpDate.Value = System.DateTime.Now;
                Clear_Controls();
                // Marks the form as initialized so the first Activated event leaves the loaded
                // data alone.
                blnFormInitialized = true;
                blnGridChanged = false;

                if (SaveFlag == "New")
                {
                    // Read below runs whatever SaveFlag holds, and txtRcptNo is then overwritten
                    // with the read object's VchNo.
                    txtRcptNo.Text = System.Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();

                }
                //Common for all
                txtPVoucherType.Text = "PC";
                txtVType.Text = "Payment";

                // Read Object in Payment
                ObjReceipt = ObjPYMTAgencyDL.Read(ReceiptId);


                // Writing txtRcptNo fires txtRcptNo_TextChanged, which rebuilds txtRcptNumber; the
                // next line then overwrites it with the stored VoucherNo.
                txtid.Text = System.Convert.ToInt64(ObjReceipt.ID__V_Id).ToString();
                txtPvoucherNo.Text = ObjReceipt.VchNo__V_VchNo.ToString();
                txtRcptNo.Text = System.Convert.ToInt32(ObjReceipt.VchNo__V_VchNo).ToString();
                txtRcptNumber.Text = ObjReceipt.VoucherNo__V_VoucherNo;
                dtpDate.Value = System.Convert.ToDateTime(ObjReceipt.VoucherDate__V_Date.ToString());
                blnGridChanged = false;
                // Finds the combo item by account id and selects it by text; with no match the
                // first item chosen by Fill_BankCombo stays. Setting txtBankAmt fires
                // txtAmt1_TextChanged, which also runs checkamont_InGrid on the grid
                // Clear_Controls built.
                if (ObjReceipt.CashBankAccountId > 0)
                {
                    for (int i = 0; i < cmbBank.Items.Count; i++)
                    {
                        AmisysItem ObjWeldanoItm = new AmisysItem();
                        ObjWeldanoItm = (AmisysItem)cmbBank.Items[i];
                        if (ObjWeldanoItm.Value == ObjReceipt.CashBankAccountId)
                        {
                            cmbBank.Text = ObjWeldanoItm.Text;
                        }
                    }
                    txtBankAmt.Text = ObjReceipt.CashBankAmount.ToString();

                }
                // Cash is matched the same way against cmbCash.
                if (ObjReceipt.CashAccId > 0)
                {
                    for (int i = 0; i < cmbCash.Items.Count; i++)
                    {
                        AmisysItem ObjWeldanoItm = new AmisysItem();
                        ObjWeldanoItm = (AmisysItem)cmbCash.Items[i];
                        if (ObjWeldanoItm.Value == ObjReceipt.CashAccId)
                        {
                            cmbCash.Text = ObjWeldanoItm.Text;
                        }
                    }
                    txtCashAmt.Text = ObjReceipt.CashAmt.ToString();
                }
                // Account fields are restored only for non-zero ids; otherwise the defaults
                // preselected by the ShowList calls stay. Each amount write fires its TextChanged
                // handler, which writes row 1 of the current grid; those values are written again
                // after the grid is rebuilt below.
                if (ObjReceipt.Account2Id > 0)
                {
                    alstAccount2.SelId = System.Convert.ToInt32(ObjReceipt.Account2Id);
                    alstAccount2.SelText = ObjReceipt.Account2Name;
                    txtAmt2.Text = ObjReceipt.Account2Amt.ToString();
                }
                if (ObjReceipt.Account3Id > 0)
                {
                    alstAccount3.SelId = System.Convert.ToInt32(ObjReceipt.Account3Id);
                    alstAccount3.SelText = ObjReceipt.Account3Name;
                    txtAmt3.Text = ObjReceipt.Account3Amt.ToString();
                }
                if (ObjReceipt.Account4Id > 0)
                {
                    alstAccount4.SelId = System.Convert.ToInt32(ObjReceipt.Account4Id);
                    alstAccount4.SelText = ObjReceipt.Account4Name;
                    txtAmt4.Text = ObjReceipt.Account4Amt.ToString();

                }
                if (ObjReceipt.Account5Id > 0)
                {
                    alstAccount5.SelId = System.Convert.ToInt32(ObjReceipt.Account5Id);
                    alstAccount5.SelText = ObjReceipt.Account5Name;
                    txtAmt5.Text = ObjReceipt.Account5Amt.ToString();

                }
                if (ObjReceipt.Account6Id > 0)
                {
                    alstAccount6.SelId = System.Convert.ToInt32(ObjReceipt.Account6Id);
                    alstAccount6.SelText = ObjReceipt.Account6Name;
                    txtAmt6.Text = ObjReceipt.Account6Amt.ToString();
                }
                if (ObjReceipt.Account7Id > 0)
                {
                    alstAccount7.SelId = System.Convert.ToInt32(ObjReceipt.Account7Id);
                    alstAccount7.SelText = ObjReceipt.Account7Name;
                    txtAmt7.Text = ObjReceipt.Account7Amt.ToString();
                }
                if (ObjReceipt.Account9Id > 0)
                {
                    alstAccount9.SelId = System.Convert.ToInt32(ObjReceipt.Account9Id);
                    alstAccount9.SelText = ObjReceipt.Account9Name;
                    txtAmt9.Text = ObjReceipt.Account9Amt.ToString();
                }
                // Lowered so that a selection change raised while the pickers are set cannot reach
                // Read_PendingBill and replace the grid.
                CustIndexChange = false;
                if (ObjReceipt.SupplierAccountId > 0)
                {
                    alstSupp.SelId = System.Convert.ToInt32(ObjReceipt.SupplierAccountId);
                    alstSupp.SelText = ObjReceipt.SupplierAccountName;
                    // The customer is restored only together with a supplier.
                    alstCustomer.SelId = System.Convert.ToInt32(ObjReceipt.CustomerAccountId);
                    alstCustomer.SelText = ObjReceipt.CustName;
                }

                CustIndexChange = true;
                txtRemarks.Text = ObjReceipt.Remarks__V_Remarks;
                txtIsues.Text = ObjReceipt.Extra3__V_Extra3;


                // An unset bank date comes back as DateTime.MinValue.
                if (ObjReceipt.BankDate__V_BankDate.Date != DateTime.MinValue)
                {
                    dtpbankdate.Value = ObjReceipt.BankDate__V_BankDate;
                    // "T" lets Set_DataObject write the bank date back when this voucher is saved
                    // again.
                    Dateflag = "T";
                }

                // The grid is rebuilt from stored references only when a supplier was loaded.
                int suppid = 0;
                suppid = alstSupp.SelId;

                if (suppid > 0)
                {
                    List<referenceM> lstreferenceM = new List<referenceM>();
                    referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                    string FilterReferenceIds = "";
                    int SelectedAccount = 0;
                    // With chkshow ticked the supplier's detail accounts are not read, so the
                    // filter falls back to the supplier id alone.
                    if (!(chkshow.Checked))
                    {
                        lstAccount = Program.ObjAccountDL.ReadAccountDetailByPartyId(suppid.ToString());
                    }
                    FilterReferenceIds = "";
                    SelectedAccount = 0;
                    // Builds a comma list of detail account ids: ids 11 and 12 give "11,12" once
                    // the trailing comma is cut. With no detail accounts the supplier id is used
                    // on its own.
                    for (int i = 0; i < lstAccount.Count; i++)
                    {
                        FilterReferenceIds += lstAccount[i].AccDetails.AccID__AD_AccId + ",";
                        SelectedAccount += 1;
                    }

                    if (SelectedAccount > 0)
                    {
                        FilterReferenceIds = FilterReferenceIds.Substring(0, FilterReferenceIds.Length - 1);
                    }
                    else
                    {
                        FilterReferenceIds = suppid.ToString();
                    }
                    string FilterReferenceIdscustomer = "";
                    SelectedAccount = 0;
                    // The customer filter stays an empty string when no customer is set; otherwise
                    // it is built the same way from the customer's detail accounts.
                    if (alstCustomer.SelId  != 0)
                    {
                        lstAccount = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstCustomer.SelId.ToString());
                        for (int i = 0; i < lstAccount.Count; i++)
                        {
                            FilterReferenceIdscustomer += lstAccount[i].AccDetails.AccID__AD_AccId + ",";
                            SelectedAccount += 1;
                        }

                        if (SelectedAccount > 0)
                        {
                            FilterReferenceIdscustomer = FilterReferenceIdscustomer.Substring(0, FilterReferenceIdscustomer.Length - 1);
                        }
                        else
                        {
                            FilterReferenceIdscustomer = alstCustomer.SelId.ToString();
                        }
                    }
                    // The edit read takes the supplier filter first, then type I, the voucher Id,
                    // OrderId and the customer filter last, the reverse order of the two filters
                    // in Read_PendingBill.
                    lstreferenceM = ObjreferenceM.Read_Pending_references_EditAgencyPYMTVMA(FilterReferenceIds, "I", ObjReceipt.ID__V_Id, OrderId, FilterReferenceIdscustomer);
                    int rcount = lstreferenceM.Count;

                    // Set_DataGridView also copies the restored account SelIds into row 0 columns
                    // 18 to 24 and leaves blnGridChanged true, so the flag is lowered again before
                    // any cell is filled.
                    Set_DataGridView();
                    blnGridChanged = false;

                    // The box amounts go into row 1 again because the rebuild discarded what the
                    // TextChanged handlers wrote earlier.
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
                    // Row 0 columns 16 and 17 get the voucher's bank and cash ids so the detail
                    // matching below can find those columns.
                    if (ObjReceipt.CashBankAccountId > 0)
                    {
                        dataGridView1[16, 0].Value = ObjReceipt.CashBankAccountId;
                    }
                    if (ObjReceipt.CashAccId > 0)
                    {
                        dataGridView1[17, 0].Value = ObjReceipt.CashAccId;
                    }
                    // Each bill is inserted just above the last row, which keeps the Total row
                    // last; when the grid starts with rows 0 to 3 only, the first bill lands at
                    // index 3.
                    for (int i = 0; i < rcount; i++)
                    {
                        blnGridChanged = false;

                        int newRowNdx = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(newRowNdx, 1);
                        dataGridView1[0, newRowNdx].Value = "I";

                        // Column 1 gets a fresh check box cell set to false, so
                        // dataGridView1_CellClick finds a non-null value on every bill row.
                        System.Windows.Forms.DataGridViewCheckBoxCell checkboxSelection = new System.Windows.Forms.DataGridViewCheckBoxCell();
                        dataGridView1.Rows[newRowNdx].Cells[1] = checkboxSelection;
                        dataGridView1[1, newRowNdx].Value = false;

                        dataGridView1[2, newRowNdx].Value = lstreferenceM[i].Id__R_Id;
                        dataGridView1[3, newRowNdx].Value = lstreferenceM[i].Type__R_Type;
                        dataGridView1[4, newRowNdx].Value = lstreferenceM[i].No__R_No;
                        dataGridView1[5, newRowNdx].Value = lstreferenceM[i].Acc2Id__R_Acc2Id;
                        dataGridView1[6, newRowNdx].Value = lstreferenceM[i].Date__R_Date.ToShortDateString();
                        dataGridView1[7, newRowNdx].Value = lstreferenceM[i].Acc1Name;
                        dataGridView1[8, newRowNdx].Value = lstreferenceM[i].AccId__R_AccId;
                        dataGridView1[9, newRowNdx].Value = lstreferenceM[i].AccName;
                        dataGridView1[10, newRowNdx].Value = lstreferenceM[i].AgentId__R_AgentId;
                        dataGridView1[11, newRowNdx].Value = lstreferenceM[i].Amount__R_Amt;
                        dataGridView1[12, newRowNdx].Value = lstreferenceM[i].TotalAmountRcvd;
                        dataGridView1[13, newRowNdx].Value = lstreferenceM[i].AmountPending;
                        dataGridView1.Rows[newRowNdx].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;

                        // Each stored detail line goes into the column whose row 0 account id
                        // equals its AccId, testing bank, cash, then columns 18 to 24; the first
                        // match wins and a detail matching no column is not shown. Every row 0
                        // cell in this chain must be non-null, or ToString throws and the catch
                        // reports it.
                        for (int j = 0; j < lstreferenceM[i].ItemDetail.Count; j++)
                        {
                            if (lstreferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[16, 0].Value.ToString())
                                dataGridView1[16, newRowNdx].Value = lstreferenceM[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstreferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[17, 0].Value.ToString())
                                dataGridView1[17, newRowNdx].Value = lstreferenceM[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstreferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[18, 0].Value.ToString())
                                dataGridView1[18, newRowNdx].Value = lstreferenceM[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstreferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[19, 0].Value.ToString())
                                dataGridView1[19, newRowNdx].Value = lstreferenceM[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstreferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[20, 0].Value.ToString())
                                dataGridView1[20, newRowNdx].Value = lstreferenceM[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstreferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[21, 0].Value.ToString())
                                dataGridView1[21, newRowNdx].Value = lstreferenceM[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstreferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[22, 0].Value.ToString())
                                dataGridView1[22, newRowNdx].Value = lstreferenceM[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstreferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[23, 0].Value.ToString())
                                dataGridView1[23, newRowNdx].Value = lstreferenceM[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstreferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[24, 0].Value.ToString())
                                dataGridView1[24, newRowNdx].Value = lstreferenceM[i].ItemDetail[j].Amt__R_Amt;
                        }
                    }
                    string OthersOperator = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "OthersOperator", "+");
                    // One recalculation for the whole loaded grid, run while blnGridChanged is
                    // still false; fillAmtTextfromGrid then copies the column sums into the amount
                    // boxes.
                    AmiGridView.RcptPymtGridCalculateAgency_WELNEFEN(ref dataGridView1);
                    fillAmtTextfromGrid();
                    // Raised only now, so later user edits recalculate.
                    blnGridChanged = true;
                }

                LogMessage = "frmReciptNew ~ Fill_ControlsWithData~   End. ";
                Program.oGlobal.objLog.WriteLog(LogMessage);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Closing raises frmPaymentWELNEFENNew1_FormClosed, which resets the global selections and
        /// swaps in a new form instance.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region KeyPress
        /// <summary>
        /// KeyPreview is on in the designer, so Enter pressed in any child control reaches this
        /// handler first and is turned into a Tab that moves to the next control.
        /// </summary>
        private void frmPaymentWELNEFENNew1_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Activated
        /// <summary>
        /// Runs on every activation. Only the first one, and not when a voucher was already loaded
        /// for editing, resets the grid, the pickers and, for new vouchers, the voucher number.
        /// </summary>
        private void frmPaymentWELNEFENNew1_Activated(object sender, EventArgs e)
        {
            try
            {
                // Theme and CancelButton are reapplied on every activation, not only the first.
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = this.btnCancel;

                if (!blnFormInitialized)
                {
                    blnFormInitialized = true;
                    dtpDate.Focus();
                    dtpDate.Value = System.DateTime.Now;
                    Clear_Controls();
                    dtpDate.Focus();
                    if (SaveFlag == "New")
                    {
                        txtRcptNo.Text = System.Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();

                    }
                }
                //Common for all
                txtPVoucherType.Text = "PC";
                txtVType.Text = "Payment";

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                string PrintPreview = "";
                // PrintPreview defaults to "T", so preview is ticked unless the INI says
                // otherwise; a user's untick lasts only until the next activation.
                PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PrintPreview", "T");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // Both chkshow settings default to "F". Setting Checked raises CheckedChanged only
                // when the value changes, which runs alstSupp_SelIndexChanged and clears the
                // customer pick.
                string VisibleChkbox = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "VisibleChkbox", "F");
                string Statusofchkbox = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Statusofchkbox", "F");
                if (VisibleChkbox == "T")
                {
                    chkshow.Visible = true;
                }
                else
                {
                    chkshow.Visible = false;
                }
                if (Statusofchkbox == "T")
                {
                    chkshow.Checked = true;
                }
                else
                {
                    chkshow.Checked = false;
                }
                // Focus goes to the voucher number on every activation, after the date was focused
                // above on the first one.
                txtRcptNo.Focus();
                // txtAdjustAmt, filled by fillAmtTextfromGrid from column 11 of the last row, is
                // shown but cannot be edited.
                txtAdjustAmt.Enabled = true;
                txtAdjustAmt.Visible = true;
                txtAdjustAmt.ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstCustomer

        /// <summary>
        /// Same Enter-to-Tab translation as the form-level handler, attached to the customer picker
        /// itself.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Every customer pick reloads the pending bills, subject to the CustIndexChange test
        /// inside Read_PendingBill.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Read_PendingBill();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Grid
        /// <summary>
        /// Rebuilds the grid from scratch: columns from AmiGridView.SetGridViewRcptPymt for the
        /// PaymentAgencyNew layout, both operators from the INI, labels for the fixed rows, then
        /// the adjustment account ids into row 0.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {

                // Rows and columns both go, so any bill rows and amounts are lost; callers that
                // need amounts in row 1 write them again afterwards.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("PaymentAgencyNew", ref dataGridView1);
                // Reloaded on every rebuild, so an INI change takes effect the next time the grid
                // is built; both default to "+".
                OthersOperator = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "OthersOperator", "+");
                InterestOperator = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "InterestOperator", "+");
                // Row 0 is hidden; it carries the account ids for columns 16 to 24 used when
                // references are built and when stored details are matched to columns.
                dataGridView1.Rows[0].Visible = false;
                // 0 in column 0 marks rows 0 to 3 as fixed rows, unlike bill rows marked "I".
                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "";

                dataGridView1[0, 1].Value = 0;
                dataGridView1[4, 1].Value = "Total On A/c.";

                dataGridView1[0, 2].Value = 0;
                dataGridView1[4, 2].Value = "On A/c.";

                dataGridView1[0, 3].Value = 0;
                dataGridView1[4, 3].Value = "Total";

                // Copies the pickers' current SelIds into row 0 columns 18 to 24; alstAccount2
                // stores text and the others the int, and every reader goes through ToString, so
                // both forms compare alike.
                alstAccount2_SelIndexChanged();
                alstAccount3_SelIndexChanged();
                alstAccount4_SelIndexChanged();
                alstAccount5_SelIndexChanged();
                alstAccount6_SelIndexChanged();
                alstAccount7_SelIndexChanged();
                alstAccount9_SelIndexChanged();
                // Left true so the next user edit recalculates; code that fills many cells lowers
                // it again.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds a row and writes text labels into row 0 for a column layout different from the one
        /// Read_PendingBill uses; Fill_GridView calls it right after clearing the rows.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the grid, writes the label row, then adds one row per reference: grid row i takes
        /// list item i-1, so row 1 shows item 0 with serial number 1 in column 2.
        /// </summary>
        public void Fill_GridView(ref List<referenceM> ObjreferenceLst)
        {
            try
            {
                int rcount = ObjreferenceLst.Count;
                dataGridView1.Rows.Clear();
                Set_GridView_Ids();
                for (int i = 1; i <= rcount; i++)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// "T" once Fill_ControlsWithData loads a voucher with a bank date; only then, and only in
        /// Edit mode, does Set_DataObject write BankDate.
        /// </summary>
        public string Dateflag = "F";
        #region All Events

        /// <summary>
        /// Mirrors txtAmt2 into row 1 column 18 and refreshes the total. The Rows.Count test skips
        /// both while the grid is empty, for example right after Clear_Fields.
        /// </summary>
        private void txtAmt2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt2.Text.Length > 0)
                        dataGridView1[18, 1].Value = System.Convert.ToDouble(txtAmt2.Text.ToString());
                    else
                        dataGridView1[18, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Handles txtBankAmt despite its name: mirrors it into row 1 column 16, refreshes the
        /// total, then runs checkamont_InGrid, which can untick bills when the bank amount falls
        /// below the Total row's column 16.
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
                // Runs even when the grid is empty; checkamont_InGrid returns at once in that
                // case.
                checkamont_InGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Mirrors txtAmt3 into row 1 column 19 under the same empty-grid guard.
        /// </summary>
        private void txtAmt3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt3.Text.Length > 0)
                        dataGridView1[19, 1].Value = System.Convert.ToDouble(txtAmt3.Text.ToString());
                    else
                        dataGridView1[19, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Mirrors txtAmt4 into row 1 column 20 under the same empty-grid guard.
        /// </summary>
        private void txtAmt4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt4.Text.Length > 0)
                        dataGridView1[20, 1].Value = System.Convert.ToDouble(txtAmt4.Text.ToString());
                    else
                        dataGridView1[20, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Mirrors txtAmt5 into row 1 column 21 under the same empty-grid guard.
        /// </summary>
        private void txtamt5_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt5.Text.Length > 0)
                        dataGridView1[21, 1].Value = System.Convert.ToDouble(txtAmt5.Text.ToString());
                    else
                        dataGridView1[21, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Mirrors txtAmt6 into row 1 column 22 under the same empty-grid guard.
        /// </summary>
        private void txtamt6_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt6.Text.Length > 0)
                        dataGridView1[22, 1].Value = System.Convert.ToDouble(txtAmt6.Text.ToString());
                    else
                        dataGridView1[22, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Mirrors txtAmt7 into row 1 column 23 under the same empty-grid guard.
        /// </summary>
        private void txtamt7_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt7.Text.Length > 0)
                        dataGridView1[23, 1].Value = System.Convert.ToDouble(txtAmt7.Text.ToString());
                    else
                        dataGridView1[23, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Adds bank, cash and accounts 2 to 6; accounts 7 and 9 are added or subtracted according
        /// to InterestOperator and OthersOperator. Example: bank 1000, cash 200, txtAmt2 50 and
        /// txtAmt7 30 with InterestOperator "-" give 1000 + 200 + 50 - 30 = 1220.
        /// </summary>
        public void Total_Receipt_Amount()
        {
            try
            {
                double TotalAmt = 0;
                if (txtBankAmt.Text.Length > 0)
                {
                    TotalAmt += System.Convert.ToDouble(txtBankAmt.Text.ToString());
                }
                if (txtCashAmt.Text.Length > 0)
                {
                    TotalAmt += System.Convert.ToDouble(txtCashAmt.Text.ToString());
                }
                if (txtAmt2.Text.Length > 0)
                {
                    TotalAmt += System.Convert.ToDouble(txtAmt2.Text.ToString());
                }
                if (txtAmt3.Text.Length > 0)
                {
                    TotalAmt += System.Convert.ToDouble(txtAmt3.Text.ToString());
                }
                if (txtAmt4.Text.Length > 0)
                {
                    TotalAmt += System.Convert.ToDouble(txtAmt4.Text.ToString());
                }
                if (txtAmt5.Text.Length > 0)
                {
                    TotalAmt += System.Convert.ToDouble(txtAmt5.Text.ToString());
                }
                if (txtAmt6.Text.Length > 0)
                {
                    TotalAmt += System.Convert.ToDouble(txtAmt6.Text.ToString());
                }
                if (txtAmt7.Text.Length > 0)
                {
                    // Until Set_DataGridView has read the INI, both operators are empty strings
                    // and take the subtracting branch.
                    if (InterestOperator == "+")
                    {
                        TotalAmt += System.Convert.ToDouble(txtAmt7.Text.ToString());
                    }
                    else
                    {
                        TotalAmt -= System.Convert.ToDouble(txtAmt7.Text.ToString());
                    }
                }
                if (txtAmt9.Text.Length > 0)
                {
                    if (OthersOperator == "+")
                    {
                        TotalAmt += System.Convert.ToDouble(txtAmt9.Text.ToString());
                    }
                    else
                    {
                        TotalAmt -= System.Convert.ToDouble(txtAmt9.Text.ToString());
                    }
                }

                // Written with default double formatting, so 1220.5 shows as "1220.5" and 1220 as
                // "1220", with no fixed decimals.
                txtTotalAmount.Text = TotalAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions and sizes the popup, loads the GrpSales group's accounts and preselects the
        /// one whose Value equals Program.oGlobal.chrg2. With no match the current selection stays;
        /// with several matches the last one wins.
        /// </summary>
        private void alstAccount2_ShowList()
        {
            try
            {
                string AccName = "";
                AccName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Group2", "");
                // The Account2 key must hold a number: with the empty default, long.Parse throws,
                // the catch reports it and Items is never loaded.
                long AccId = long.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Account2", "").ToString());
                alstAccount2.X_Axis = gbWork.Location.X + 355;
                alstAccount2.Y_Axis = gbWork.Location.Y + 140;
                alstAccount2.W_Width = 300;
                alstAccount2.H_Height = 325;
                alstAccount2.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSales.ToString());
                for (int i = 0; i < alstAccount2.Items.Count; i++)
                {
                    if (alstAccount2.Items[i].Value == Program.oGlobal.chrg2)
                    {
                        alstAccount2.SelectedItem = alstAccount2.Items[i];
                        alstAccount2.SelId = System.Convert.ToInt32(alstAccount2.Items[i].Value);
                        alstAccount2.SelText = alstAccount2.Items[i].Text;
                    }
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
        /// Row 0 column 18 gets account 2's id, stored as text here while the other pickers store
        /// the int.
        /// </summary>
        private void alstAccount2_SelIndexChanged()
        {
            try
            {
                dataGridView1[18, 0].Value = alstAccount2.SelId.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as alstAccount2_ShowList for account 3: GrpSales list, default chrg3, and the
        /// Account3 key must parse as a long or the list is not loaded.
        /// </summary>
        private void alstAccount3_ShowList()
        {
            try
            {
                string AccName = "";
                AccName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Group3", "");
                long AccId = long.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Account3", "").ToString());
                alstAccount3.X_Axis = gbWork.Location.X + 355;
                alstAccount3.Y_Axis = gbWork.Location.Y + 165;
                alstAccount3.W_Width = 300;
                alstAccount3.H_Height = 325;
                alstAccount3.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSales.ToString());
                for (int i = 0; i < alstAccount3.Items.Count; i++)
                {
                    if (alstAccount3.Items[i].Value == Program.oGlobal.chrg3)
                    {
                        alstAccount3.SelectedItem = alstAccount3.Items[i];
                        alstAccount3.SelId = System.Convert.ToInt32(alstAccount3.Items[i].Value);
                        alstAccount3.SelText = alstAccount3.Items[i].Text;
                    }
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
        /// Row 0 column 19 gets account 3's id.
        /// </summary>
        private void alstAccount3_SelIndexChanged()
        {
            try
            {
                dataGridView1[19, 0].Value = alstAccount3.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Account 4 lists the GrpInDirectExp group and preselects chrg4; unlike accounts 2 and 3
        /// it reads no INI keys, so a missing key cannot stop the list loading.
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
                        alstAccount4.SelId = System.Convert.ToInt32(alstAccount4.Items[i].Value);
                        alstAccount4.SelText = alstAccount4.Items[i].Text;
                    }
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
        /// Row 0 column 20 gets account 4's id.
        /// </summary>
        private void alstAccount4_SelIndexChanged()
        {
            try
            {
                dataGridView1[20, 0].Value = alstAccount4.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Account 5 lists the GrpInDirectExp group and preselects chrg5.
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
                        alstAccount5.SelId = System.Convert.ToInt32(alstAccount5.Items[i].Value);
                        alstAccount5.SelText = alstAccount5.Items[i].Text;
                    }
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
        /// Row 0 column 21 gets account 5's id.
        /// </summary>
        private void alstAccount5_SelIndexChanged()
        {
            try
            {
                dataGridView1[21, 0].Value = alstAccount5.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Account 6 lists the GrpInDirectExp group and preselects chrg6, with a slightly shorter
        /// popup.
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
                        alstAccount6.SelId = System.Convert.ToInt32(alstAccount6.Items[i].Value);
                        alstAccount6.SelText = alstAccount6.Items[i].Text;
                    }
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
        /// Row 0 column 22 gets account 6's id.
        /// </summary>
        private void alstAccount6_SelIndexChanged()
        {
            try
            {
                dataGridView1[22, 0].Value = alstAccount6.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Account 7 lists the GrpInDirectExp group and preselects chrg7; its popup's Y_Axis is 75
        /// above gbWork's top, unlike the accounts 2 to 6, which open below it.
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
                        alstAccount7.SelId = System.Convert.ToInt32(alstAccount7.Items[i].Value);
                        alstAccount7.SelText = alstAccount7.Items[i].Text;
                    }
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
        /// Row 0 column 23 gets account 7's id.
        /// </summary>
        private void alstAccount7_SelIndexChanged()
        {
            try
            {
                dataGridView1[23, 0].Value = alstAccount7.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region datagridEvents

        /// <summary>
        /// Sets the whole grid's ReadOnly on each cell entry: rows 0 to 2 and the last row are
        /// locked, and on bill rows columns 0 to 10 are locked while columns from 11 on can be
        /// edited.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int col = currentCell.ColumnIndex;
                int row = currentCell.RowIndex;

                if (row == 0 || row == 1 || row == 2 || row == rows - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    if (col <= 10 || col == (dataGridView1.Columns.Count))
                        dataGridView1.ReadOnly = true;
                    else
                        dataGridView1.ReadOnly = false;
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
        /// Recalculates after any cell change unless blnGridChanged is false; the flag is dropped
        /// around the calculation because its own cell writes raise this event again.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    blnGridChanged = false;
                    AmiGridView.RcptPymtGridCalculateAgency_WELNEFEN(ref dataGridView1);
                    fillAmtTextfromGrid();
                    blnGridChanged = true;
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
        /// Sums columns 18 to 24 over the bill rows into txtAmt2 to txtAmt9 and copies the last
        /// row's column 11 into txtAdjustAmt. Example: two bills with 100 and 150 in column 18 set
        /// txtAmt2 to "250". Each write fires that box's TextChanged handler, which updates row 1
        /// and the total, so callers keep blnGridChanged false around this call.
        /// </summary>
        public void fillAmtTextfromGrid()
        {
            try
            {
                double Amount2 = 0;
                double Amount3 = 0;
                double Amount4 = 0;
                double Amount5 = 0;
                double Amount6 = 0;
                double Amount7 = 0;
                double Amount9 = 0;
                int RowCount = dataGridView1.Rows.Count;
                // Skips the fixed rows 0 to 2 and the last row; empty cells add nothing.
                for (int i = 3; i < RowCount - 1; i++)
                {
                    #region  column 2, 3 and 4
                    if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                    {
                        Amount2 = Amount2 + System.Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                    }
                    if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                    {
                        Amount3 = Amount3 + System.Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                    }
                    if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                    {
                        Amount4 = Amount4 + System.Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                    }
                    if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                    {
                        Amount5 = Amount5 + System.Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                    }
                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                    {
                        Amount6 = Amount6 + System.Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                    }
                    if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                    {
                        Amount7 = Amount7 + System.Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                    }
                    if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                    {
                        Amount9 = Amount9 + System.Convert.ToDouble(dataGridView1[24, i].Value.ToString());
                    }
                    #endregion
                }

                txtAmt2.Text = Amount2.ToString();
                txtAmt3.Text = Amount3.ToString();
                txtAmt4.Text = Amount4.ToString();
                txtAmt5.Text = Amount5.ToString();
                txtAmt6.Text = Amount6.ToString();
                txtAmt7.Text = Amount7.ToString();
                txtAmt9.Text = Amount9.ToString();
                // The last row must have a non-null column 11, or ToString throws and the catch
                // reports it after the boxes above were already written.
                txtAdjustAmt.Text = dataGridView1[11, RowCount - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// For each bill row, puts bank plus cash (columns 16 and 17) into column 28 and that sum
        /// times the column 29 percentage into column 30, and keeps txtAmt6 at the running sum of
        /// column 22. Example: 400 and 100 with 2 in column 29 give 500 in column 28 and 500 × 2 /
        /// 100 = 10 in column 30.
        /// </summary>
        public void TotalComAmt()
        {
            try
            {

                double Amt = 0;
                int RowCount = dataGridView1.Rows.Count;
                // This range leaves out the last (Total) row, like the other bill loops.
                for (int i = 3; i < RowCount - 1; i++)
                {
                    double TQty = 0;
                    if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                    {
                        TQty = TQty + System.Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                    }

                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                    {
                        TQty = TQty + System.Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                    }

                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                    {
                        Amt = Amt + System.Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                        // Updated inside the loop, so txtAmt6 ends with the sum over the rows
                        // whose column 22 is non-empty, and is left untouched when none are.
                        txtAmt6.Text = Amt.ToString();
                    }
                    dataGridView1[28, i].Value = TQty;
                    double WebAmt = 0;
                    if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                    {
                        WebAmt = System.Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                    }
                    double CreditAmt = 0;
                    CreditAmt = (TQty * WebAmt) / 100;
                    dataGridView1[30, i].Value = CreditAmt;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region All KeyPress

        /// <summary>
        /// Lets through digits, backspace (char 8) and one decimal point: once the text contains
        /// ".", a further "." is blocked. Other control characters, such as the one Ctrl+V sends,
        /// are blocked too.
        /// </summary>
        private void txtAmt1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtBankAmt.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same digit and single-point filter as txtAmt1_KeyPress. The designer disables txtAmt2 to
        /// txtAmt9, so these filters take effect only while a box is enabled.
        /// </summary>
        private void txtAmt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt2.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmt3_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt3.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmt4_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt4.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtamt5_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt5.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtamt6_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt6.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtamt7_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt7.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Wired to cmbBank but empty, so a bank change does not touch the grid;
        /// Set_reference_transactionData picks up the selected bank id at save time.
        /// </summary>
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Mirrors the typed number into txtPvoucherNo and builds the display number as "PC-"
        /// followed by GetVoucherNumber's text; clearing the box clears txtRcptNumber too.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    // Convert.ToInt32 receives only digits here, at most five, because of
                    // txtRcptNo_KeyPress and the designer's length limit.
                    int vchno = System.Convert.ToInt32(txtRcptNo.Text.ToString());

                    txtRcptNumber.Text = "PC-" + ObjPYMTAgencyDL.GetVoucherNumber(vchno);
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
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
        /// Opens frmBankAmt modally with the current bank lines, the mode, type PYMT and the bank
        /// total, then takes back its list and total; Edit mode also passes ReceiptId.
        /// </summary>
        private void btnBank_Click(object sender, EventArgs e)
        {
            try
            {
                frmBankAmt frmpaymenttempcashbank = new frmBankAmt();
                // The existing list is passed only when it has entries; otherwise the dialog keeps
                // its own.
                if (ObjreferenceDLst.Count > 0)
                {
                    frmpaymenttempcashbank.lstRefD = ObjreferenceDLst;
                }
                if (SaveFlag == "New")
                {
                    frmpaymenttempcashbank.SaveFlag = "New";
                    if (txtBankAmt.Text.Length > 0)
                    {
                        frmpaymenttempcashbank.TotalAmt = System.Convert.ToDouble(txtBankAmt.Text.ToString());
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    frmpaymenttempcashbank.SaveFlag = "Edit";
                    frmpaymenttempcashbank.Id = ReceiptId;
                    if (this.txtBankAmt.Text != null && txtBankAmt.Text.ToString() != "")
                    {
                        frmpaymenttempcashbank.TotalAmt = System.Convert.ToDouble(txtBankAmt.Text.ToString());
                    }
                }
                frmpaymenttempcashbank.Type = "PYMT";
                // The dialog's result is not read; whatever lstRefD holds when it closes becomes
                // ObjreferenceDLst.
                frmpaymenttempcashbank.ShowDialog();
                ObjreferenceDLst = frmpaymenttempcashbank.lstRefD;
                // A non-empty list sets txtBankAmt to the dialog's total and an empty one to "0".
                // When the text actually changes, txtAmt1_TextChanged then updates row 1, the
                // total and the bank allocation check.
                if (frmpaymenttempcashbank.lstRefD.Count > 0)
                {
                    double TAmt = frmpaymenttempcashbank.TotalAmt;
                    txtBankAmt.Text = TAmt.ToString();
                }
                else
                {
                    txtBankAmt.Text = "0";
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
        /// Same digit and single-point filter as the other amount boxes; txtCashAmt is the only
        /// amount box enabled for typing.
        /// </summary>
        private void txtCashAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtCashAmt.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Mirrors cash into row 1 column 17 and refreshes the total. Unlike the bank box, the
        /// allocation check runs only when the box loses focus, through txtCashAmt_Leave.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        #region alstsupplier

        /// <summary>
        /// Configures the supplier picker's popup before it opens: position relative to gbWork,
        /// company, supplier group number, size and the section name it is given.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the customer picker whenever the supplier changes, so a customer has to be picked
        /// again, and that pick reloads the bills for the new supplier through Read_PendingBill.
        /// </summary>
        private void alstSupp_SelIndexChanged()
        {
            try
            {
                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion



        #region pendingbill
        /// <summary>
        /// Rebuilds the grid with the supplier's pending bills, narrowed to the customer's accounts
        /// when a customer is set: builds comma-separated account filters, reads the references,
        /// resets the grid and inserts one pink row per bill above the Total row. Does nothing
        /// while CustIndexChange is false; with no supplier it only resets the grid.
        /// </summary>
        public void Read_PendingBill()
        {
            try
            {
               
                if (CustIndexChange)
                {
                    if (alstSupp.SelId > 0)
                    {
                        List<referenceM> lstreferenceM = new List<referenceM>();
                        referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                        List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                        string FilterReferenceIds = "";
                        int SelectedAccount = 0;
                        // With chkshow ticked the detail accounts are not read, so the filter is
                        // the supplier id alone.
                        if (!(chkshow.Checked))
                        {
                            lstAccount = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstSupp.SelId.ToString());
                        }

                        for (int i = 0; i < lstAccount.Count; i++)
                        {
                            FilterReferenceIds += lstAccount[i].AccDetails.AccID__AD_AccId + ",";
                            SelectedAccount += 1;
                        }

                        if (SelectedAccount > 0)
                        {
                            // Cuts the trailing comma: "11,12," becomes "11,12".
                            FilterReferenceIds = FilterReferenceIds.Substring(0, FilterReferenceIds.Length - 1);
                        }
                        else
                        {
                            FilterReferenceIds = alstSupp.SelId.ToString();
                        }
                        string FilterReferenceIdscustomer = "";
                        SelectedAccount = 0;
                        if (alstCustomer.SelId != 0)
                        {
                            lstAccount = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstCustomer.SelId.ToString());
                            for (int i = 0; i < lstAccount.Count; i++)
                            {
                                FilterReferenceIdscustomer += lstAccount[i].AccDetails.AccID__AD_AccId + ",";
                                SelectedAccount += 1;
                            }

                            if (SelectedAccount > 0)
                            {
                                FilterReferenceIdscustomer = FilterReferenceIdscustomer.Substring(0, FilterReferenceIdscustomer.Length - 1);
                            }
                            else
                            {
                                FilterReferenceIdscustomer = alstCustomer.SelId.ToString();
                            }
                        }
                        // The customer filter goes first and the supplier filter second; with no
                        // customer the first argument is an empty string.
                        lstreferenceM = ObjreferenceM.Read_Pending_AgencyreferencesBRIBERIO_08_03_2021(FilterReferenceIdscustomer, FilterReferenceIds);
                        int rcount = lstreferenceM.Count;
                        Set_DataGridView();

                        for (int i = 0; i < rcount; i++)
                        {
                            // Lowered for each row so the cell writes below do not recalculate row
                            // by row.
                            blnGridChanged = false;
                            int newRowNdx = dataGridView1.Rows.Count - 1;
                            dataGridView1.Rows.Insert(newRowNdx, 1);
                            dataGridView1[0, newRowNdx].Value = "I";

                            System.Windows.Forms.DataGridViewCheckBoxCell checkboxSelection = new System.Windows.Forms.DataGridViewCheckBoxCell();
                            dataGridView1.Rows[newRowNdx].Cells[1] = checkboxSelection;
                            dataGridView1[1, newRowNdx].Value = false;

                            dataGridView1[2, newRowNdx].Value = lstreferenceM[i].Id__R_Id;
                            dataGridView1[3, newRowNdx].Value = lstreferenceM[i].Type__R_Type;
                            dataGridView1[4, newRowNdx].Value = lstreferenceM[i].No__R_No;
                            dataGridView1[5, newRowNdx].Value = lstreferenceM[i].Acc2Id__R_Acc2Id;
                            dataGridView1[6, newRowNdx].Value = lstreferenceM[i].Date__R_Date.ToShortDateString();
                            dataGridView1[7, newRowNdx].Value = lstreferenceM[i].Acc1Name;
                            dataGridView1[8, newRowNdx].Value = lstreferenceM[i].AccId__R_AccId;
                            dataGridView1[9, newRowNdx].Value = lstreferenceM[i].AccName;
                            dataGridView1[10, newRowNdx].Value = lstreferenceM[i].AgentId__R_AgentId;
                            // Raised just before the last bill's amount columns are written, so
                            // those writes run one recalculation through
                            // dataGridView1_CellValueChanged for the whole list. With no bills the
                            // flag stays true from Set_DataGridView.
                            if (rcount - 1 == i)
                            {
                                blnGridChanged = true;
                            }
                            dataGridView1[11, newRowNdx].Value = lstreferenceM[i].Amount__R_Amt;
                            dataGridView1[12, newRowNdx].Value = lstreferenceM[i].TotalAmountRcvd;
                            dataGridView1[13, newRowNdx].Value = lstreferenceM[i].AmountPending;

                            dataGridView1.Rows[newRowNdx].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                        }
                    }
                    else
                    {
                        Set_DataGridView();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void label2_Click(object sender, EventArgs e)
        {

        }
        private void alstSupp_Load(object sender, EventArgs e)
        {

        }
        #region selectedBillgrid
        /// <summary>
        /// Every cell editor the grid shows gets AmiGridView.CheckKeyDigitForRCPT as its key
        /// filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The KeyPress handler is detached and attached again each time an editor is shown.
                // The grid reuses editing controls, so this keeps one handler on the same control.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Account 9 lists the GrpInDirectExp group and preselects chrg9; like account 7, its popup
        /// opens 75 above gbWork's top.
        /// </summary>
        private void alstAccount9_ShowList()
        {
            try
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
                        alstAccount9.SelId = System.Convert.ToInt32(alstAccount9.Items[i].Value);
                        alstAccount9.SelText = alstAccount9.Items[i].Text;
                    }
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
        /// Row 0 column 24 gets account 9's id.
        /// </summary>
        private void alstAccount9_SelIndexChanged()
        {
            try
            {
                dataGridView1[24, 0].Value = alstAccount9.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Mirrors txtAmt9 into row 1 column 24 under the same empty-grid guard.
        /// </summary>
        private void txtAmt9_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt9.Text.Length > 0)
                        dataGridView1[24, 1].Value = System.Convert.ToDouble(txtAmt9.Text.ToString());
                    else
                        dataGridView1[24, 1].Value = 0;
                    Total_Receipt_Amount();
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
        /// Same digit and single-point filter as the other amount boxes.
        /// </summary>
        private void txtAmt9_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt9.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggling the filter only clears the customer; the bill list is rebuilt with the new
        /// setting when a customer is picked again.
        /// </summary>
        private void chkshow_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                alstSupp_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles clicks on the check box in column 1 of a bill row: ticking fills the row's
        /// columns 16 and 17 from the amounts in row 2, each capped at the row's column 27 value,
        /// and unticking zeroes them. Clicks on other columns, the fixed rows or the last row do
        /// nothing. Unlike the other handlers it has no try block.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string datacheck = "F";
            if (e.RowIndex > 2)
            {
                if (dataGridView1.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        // Raised so each cell write below runs dataGridView1_CellValueChanged and
                        // recalculates.
                        blnGridChanged = true;
                        double Cashamt = 0;
                        double Bankamt = 0;
                        double Cashgridamt = 0;
                        double Bankgridamt = 0;
                        double puramt = 0;
                        // Row 1 holds the box amounts for column 16 (bank) and column 17 (cash);
                        // row 2, the "On A/c." row, is read further down.
                        if (dataGridView1[16, 1].Value != null && dataGridView1[16, 1].Value.ToString() != "")
                        {
                            Cashamt = double.Parse(dataGridView1[16, 1].Value.ToString());
                        }
                        if (dataGridView1[17, 1].Value != null && dataGridView1[17, 1].Value.ToString() != "")
                        {
                            Bankamt = double.Parse(dataGridView1[17, 1].Value.ToString());
                        }
                        if (dataGridView1[16, 2].Value != null && dataGridView1[16, 2].Value.ToString() != "")
                        {
                            Cashgridamt = double.Parse(dataGridView1[16, 2].Value.ToString());
                        }
                        if (dataGridView1[17, 2].Value != null && dataGridView1[17, 2].Value.ToString() != "")
                        {
                            Bankgridamt = double.Parse(dataGridView1[17, 2].Value.ToString());
                        }
                        // Column 27 of the clicked row is the cap, puramt, for what the row can
                        // take in each column.
                        if (dataGridView1[27, e.RowIndex].Value != null && dataGridView1[27, e.RowIndex].Value.ToString() != "")
                        {
                            puramt = double.Parse(dataGridView1[27, e.RowIndex].Value.ToString());
                        }
                        // Ticking needs puramt to be no more than both row 1 amounts. For example,
                        // puramt 300 with 250 in row 1 column 16 zeroes this row's column 16,
                        // unticks it and recalculates, whatever the box showed before the click.
                        if (puramt > Cashamt)
                        {
                            blnGridChanged = false;
                            dataGridView1[16, e.RowIndex].Value = "0";
                            dataGridView1[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            // Called directly with the flag raised to force a recalculation after
                            // the reset.
                            dataGridView1_CellValueChanged(sender, e);
                            return;
                        }
                        else if (puramt > Bankamt)
                        {
                            blnGridChanged = false;
                            dataGridView1[17, e.RowIndex].Value = "0";
                            dataGridView1[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            dataGridView1_CellValueChanged(sender, e);
                            return;
                        }
                        else
                        {
                            // The check cell's value can be the string "0" or "1" or a bool, so
                            // both forms are tested: an unticked value ticks, a ticked one
                            // unticks.
                            if (dataGridView1[1, e.RowIndex].Value.ToString() == "0")
                            {
                                // With nothing in row 2 for either column the click is ignored and
                                // the box stays unticked.
                                if (Cashgridamt == 0 && Bankgridamt == 0)
                                {
                                    return;
                                }
                                else
                                {
                                    dataGridView1[1, e.RowIndex].Value = true;
                                    datacheck = "T";
                                }
                            }
                            else if (System.Convert.ToBoolean(dataGridView1[1, e.RowIndex].Value.ToString()) == false)
                            {
                                if (Cashgridamt == 0 && Bankgridamt == 0)
                                {
                                    return;
                                }
                                else
                                {
                                    dataGridView1[1, e.RowIndex].Value = true;
                                    datacheck = "T";
                                }
                            }
                            else
                            {
                                if (dataGridView1[1, e.RowIndex].Value.ToString() == "1")
                                {
                                    dataGridView1[1, e.RowIndex].Value = false;
                                    datacheck = "F";
                                }
                                else if (System.Convert.ToBoolean(dataGridView1[1, e.RowIndex].Value.ToString()) == true)
                                {
                                    dataGridView1[1, e.RowIndex].Value = false;
                                    datacheck = "F";
                                }
                            }
                        }
                        // Each column takes the smaller of puramt and its row 2 amount: with
                        // puramt 300 and 200 in row 2 column 16, the row gets 200 there, and with
                        // 400 in row 2 column 17 it gets 300 there.
                        if (datacheck == "T")
                        {
                            if (Cashgridamt >= puramt)
                            {
                                dataGridView1[16, e.RowIndex].Value = puramt.ToString();
                            }
                            else
                            {
                                dataGridView1[16, e.RowIndex].Value = Cashgridamt.ToString();
                            }
                            // Reads the same cell again, so puramt keeps the value it had above.
                            if (dataGridView1[27, e.RowIndex].Value != null && dataGridView1[27, e.RowIndex].Value.ToString() != "")
                            {
                                puramt = double.Parse(dataGridView1[27, e.RowIndex].Value.ToString());
                            }
                            if (Bankgridamt >= puramt)
                            {
                                dataGridView1[17, e.RowIndex].Value = puramt.ToString();
                            }
                            else
                            {
                                dataGridView1[17, e.RowIndex].Value = Bankgridamt.ToString();
                            }
                        }
                        else
                        {
                            // Unticking zeroes both of this row's columns.
                            dataGridView1[16, e.RowIndex].Value = 0;
                            dataGridView1[17, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the cash allocation check when the cash box loses focus.
        /// </summary>
        private void txtCashAmt_Leave(object sender, EventArgs e)
        {
            checkamont_InGrid();
        }
        /// <summary>
        /// When a box amount has dropped below the last row's figure for its column, unticks and
        /// zeroes that column on every bill row, then recalculates and refreshes the boxes.
        /// Example: txtBankAmt 500 against 700 in column 16 of the last row zeroes column 16 on
        /// each bill row; the cash column is checked on its own.
        /// </summary>
        public void checkamont_InGrid()
        {
            try
            {
                double BankGridSum = 0;
                double CashGridSum = 0;
                double txtBank = 0;
                double txtCash = 0;
                // Lowered so the zeroing writes below do not each start a recalculation.
                blnGridChanged = false;
                int newRowNdx = dataGridView1.Rows.Count;
                if (newRowNdx == 0)
                {
                    return;
                }
                if (dataGridView1[16, newRowNdx - 1].Value != null && dataGridView1[16, newRowNdx - 1].Value.ToString() != "")
                {
                    BankGridSum = System.Convert.ToDouble(dataGridView1[16, newRowNdx - 1].Value.ToString());
                }
                if (dataGridView1[17, newRowNdx - 1].Value != null && dataGridView1[17, newRowNdx - 1].Value.ToString() != "")
                {
                    CashGridSum = System.Convert.ToDouble(dataGridView1[17, newRowNdx - 1].Value.ToString());
                }
                if (this.txtBankAmt.Text != null && txtBankAmt.Text.ToString() != "")
                {
                    txtBank = System.Convert.ToDouble(txtBankAmt.Text.ToString());
                }
                if (this.txtCashAmt.Text != null && txtCashAmt.Text.ToString() != "")
                {
                    txtCash = System.Convert.ToDouble(txtCashAmt.Text.ToString());
                }
                // The bank box is compared with the Total row's column 16 total, and the cash box
                // with column 17.
                if (txtBank < BankGridSum)
                    {
                        // All bill rows are reset, not only enough of them to fit the new amount,
                        // and each row is unticked even though only one column is zeroed.
                        for (int i = 3; i < newRowNdx - 1; i++)
                        {
                            dataGridView1[1, i].Value = false;
                            dataGridView1[16, i].Value = "0";
                        }
                    }
                if (txtCash < CashGridSum)
                {
                    for (int i = 3; i < newRowNdx - 1; i++)
                    {
                        dataGridView1[1, i].Value = false;
                        dataGridView1[17, i].Value = "0";
                    }
                }
                blnGridChanged = true;
                if (blnGridChanged)
                {
                    blnGridChanged = false;
                    AmiGridView.RcptPymtGridCalculateAgency_WELNEFEN(ref dataGridView1);
                    fillAmtTextfromGrid();
                    blnGridChanged = true;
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
        /// Only digits and backspace; no decimal point, because the number is parsed as an int.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 )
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids and replaces
        /// Program.frmZPaymentNew with a new instance, so later code using that field gets a form
        /// with fresh field values instead of this closed one.
        /// </summary>
        private void frmPaymentWELNEFENNew1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPaymentNew = new frmPaymentWELNEFENNew1();
        }
    }
}
