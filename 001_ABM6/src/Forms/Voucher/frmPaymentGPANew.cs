/*
 * Records a payment voucher between a supplier and a customer. Choosing a customer loads that
 * party's pending bills into dataGridView1, and bank, cash and up to seven other account amounts
 * are entered. SetAmount_InGrid spreads those amounts over the ticked bills, and Set_DataObject
 * then builds the Payment object and reference lists that SaveWELNEFEN receives. The grid also
 * serves as shared state: hidden row 0 holds the account ids for amount columns 16 to 24, row 1
 * holds the entered amounts, row 2 the on-account amounts, bill rows start at 3, and the last row
 * holds totals. blnGridChanged stops bulk cell writes from triggering recalculation, and
 * CalculateFlag stops a voucher loaded for editing from being redistributed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LorraTor;
using Weldano;
using ABM6_Voucher;
using ABM6_Account;
using ABM6_Voucher.DataLayer;
using ABM6_reference;
using ClassLibrary1;
using IxveRix;

namespace ABM_6.Forms.Voucher
{
    public partial class frmPaymentGPANew : Form
    {
        #region "** Variables and object **"

        /// <summary>
        /// Either "New" or "Edit". It chooses the branch taken by btnSave_Click, btnBank_Click and
        /// btnGrDetails_Click, and whether a fresh voucher number is fetched. With any other value,
        /// btnSave_Click still validates and checks the number but takes neither save branch.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Guard read by dataGridView1_CellValueChanged. While it is false, writing a cell does not
        /// start a grid recalculation. Code that writes many cells sets it to false first and back
        /// to true afterwards, so the recalculation runs at most once rather than once per cell.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set by the first activation or by Fill_ControlsWithData. Once it is true,
        /// frmPaymentGPANew_Activated no longer resets the screen, so a voucher loaded for editing
        /// survives later activations.
        /// </summary>
        bool blnFormInitialized = false;
        /// <summary>
        /// Holds the text of the most recent error built in a catch block, which is shown in a
        /// message box and written to the exception log.
        /// </summary>
        string LogMessage;

        /// <summary>
        /// The voucher being built or edited. Fill_ControlsWithData replaces it with the result of
        /// Read. Set_DataObject fills it before a save, and Set_reference_transactionData reads its
        /// account ids back.
        /// </summary>
        Payment ObjReceipt = new Payment();

        /// <summary>
        /// Id of the voucher being edited. It is passed to Read, to Validate_RcptNo together with
        /// the voucher number, and, in Edit mode, to the bank and GR dialogs.
        /// </summary>
        public long ReceiptId;

        public long CId = 0;
        public long SId = 0;
        /// <summary>
        /// Order id copied onto the voucher and onto every bill reference. It is also passed to the
        /// pending-bill query used when editing. It stays 0 unless the caller sets it.
        /// </summary>
        public long OrderId = 0;
        /// <summary>
        /// Data-access object created together with the form. It supplies voucher numbers, the
        /// duplicate-number check, reading and saving of vouchers, and the report tables used for
        /// printing.
        /// </summary>
        PYMTAgencyDL ObjPYMTAgencyDL = new PYMTAgencyDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Bills paid by this voucher. Set_TransactionData rebuilds it from ticked grid rows that
        /// carry an amount. It is deliberately kept after a New save, because
        /// Direct_Print_AfterSave picks its report data according to whether this list is empty.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        List<referenceT> ObjreferenceTLst = new List<referenceT>();
        /// <summary>
        /// Bank detail lines returned by frmBankAmt. They are passed to SaveWELNEFEN and cleared
        /// after a New save, so the next voucher's bank dialog opens empty.
        /// </summary>
        List<referenceD> ObjreferenceDLst = new List<referenceD>();
        /// <summary>
        /// GR lines returned by the GR dialog. While the list has entries, txtAmt2 is disabled, so
        /// the Acc2 amount can only come from that dialog.
        /// </summary>
        List<referenceD> ObjreferenceGRLst = new List<referenceD>();
        /// <summary>
        /// Set to "T" when the loaded voucher already has a bank date. Set_DataObject writes
        /// BankDate back only in Edit mode and only while this flag is "T".
        /// </summary>
        public string Dateflag = "F";
        /// <summary>
        /// While false, Read_PendingBill and Read_PendingonAccount return without doing anything.
        /// Fill_ControlsWithData clears it while it fills in the supplier and customer, then sets
        /// it again.
        /// </summary>
        public bool CustIndexChange = true;
        /// <summary>
        /// False while Fill_ControlsWithData runs. In that state FillAmtTextfromGrid ticks the bill
        /// rows that already carry paid amounts, and txtAdjustAmt_TextChanged skips
        /// SetAmount_InGrid, so the stored allocations are shown rather than recalculated.
        /// </summary>
        public bool CalculateFlag = true;
        /// <summary>
        /// Set to "T" by Set_TransactionData when a bill row receives a positive amount.
        /// btnSave_Click resets it to "F" after a New save.
        /// </summary>
        public string OnAccFlag = "F";
        /// <summary>
        /// Read from the INI file by Set_DataGridView, defaulting to "+". Any other value makes
        /// Total_Receipt_Amount subtract the Acc9 amount instead of adding it. A value of "-" also
        /// makes SetAmount_InGrid add the Acc9 pool to each bill's pending amount.
        /// </summary>
        public string OthersOperator = "";
        /// <summary>
        /// Read from the INI file by Set_DataGridView, defaulting to "+". Any other value makes
        /// Total_Receipt_Amount subtract the Acc7 amount instead of adding it.
        /// </summary>
        public string InterestOperator = "";
        #endregion
        public frmPaymentGPANew()
        {
            InitializeComponent();
        }

        #region " ** ValidateNew() ** "

        /// <summary>
        /// Checks the supplier text, bank selection, voucher number and licensed date, in that
        /// order. It stops at the first failure, focuses the offending control and returns false.
        /// btnSave_Click calls it after its own id and amount checks.
        /// </summary>
        private bool ValidateNew()
        {
            bool IsValid = true;

            // Tests the picker's text, whereas btnSave_Click tests its SelId. Both checks must
            // pass before a save.
            if (alstSupp.SelText == "")
            {
                MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                alstSupp.Focus();
                return IsValid = false;
            }
            // The bank combo is a drop-down list, so its text is empty only when Fill_BankCombo
            // found no bank accounts or nothing is selected. The message calls this field the
            // payment type.
            if (cmbBank.Text.ToString()=="")
            {
                MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cmbBank.Focus();
                return IsValid = false;
            }
            // Both an empty number and "0" are refused. Because MaxLength is 5 and
            // txtRcptNo_KeyPress accepts only digits, any typed number that gets past this check
            // fits the int.Parse calls that follow.
            if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text=="0")
            {
                MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtRcptNo.Focus();
                return IsValid = false;
            }
            string msg = "";
            // Validate_Date_License puts the reason into msg when it returns false, and that text
            // becomes the message shown.
            if (!MyString.Validate_Date_License(dateTimePicker2.Value, ref msg))
            {
                MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dateTimePicker2.Focus();
                return IsValid = false;
            }
            
            return IsValid;
        }
        #endregion

        #region " ** frmPaymentGPANew_Load ** "

        /// <summary>
        /// Applies the theme and the current user's rights. Clearing and filling the screen is left
        /// to frmPaymentGPANew_Activated for a new voucher and to Fill_ControlsWithData for an
        /// edit.
        /// </summary>
        private void frmPaymentGPANew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name  + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region " ** btnSave_Click() ** "

        /// <summary>
        /// Checks the input, resolves a duplicate voucher number, copies the screen into ObjReceipt
        /// and the reference lists, saves through the data layer, and then either resets for the
        /// next New voucher (printing if configured) or closes after an Edit.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            frmBankAmt FrmBAmt;           

            long RcptId = 0;
            int VchNo;
            bool dupVch = false;
            string Str3;
            string[] Msg3;
            string Msg1,Msg2;

            try
            {
                // A picker can show text while its SelId is still 0, so the ids are checked here.
                // A save with no supplier or customer id is refused.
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
                // Runs only when the total is empty or "0". At least one amount box must then be
                // positive. For example, bank 50 with Acc9 50 subtracted gives a total of 0, but
                // the bank box is positive, so the check passes.
                if (txtTotalAmount.Text == "" || txtTotalAmount.Text == "0")
                {
                    if (!(txtBankAmt.Text.Length > 0 && Convert.ToDouble(txtBankAmt.Text.ToString()) > (double)0)
                        && !(txtCashAmt.Text.Length > 0 && Convert.ToDouble(txtCashAmt.Text.ToString()) > (double)0)
                        && !(txtAmt2.Text.Length > 0 && Convert.ToDouble(txtAmt2.Text.ToString()) > (double)0)
                        && !(txtAmt3.Text.Length > 0 && Convert.ToDouble(txtAmt3.Text.ToString()) > (double)0)
                        && !(txtAmt4.Text.Length > 0 && Convert.ToDouble(txtAmt4.Text.ToString()) > (double)0)
                        && !(txtAmt5.Text.Length > 0 && Convert.ToDouble(txtAmt5.Text.ToString()) > (double)0)
                        && !(txtAmt6.Text.Length > 0 && Convert.ToDouble(txtAmt6.Text.ToString()) > (double)0)
                        && !(txtAmt7.Text.Length > 0 && Convert.ToDouble(txtAmt7.Text.ToString()) > (double)0)
                        && !(txtAmt9.Text.Length > 0 && Convert.ToDouble(txtAmt9.Text.ToString()) > (double)0))
                    {
                        MessageBox.Show("Add vouchers Amount ");
                        txtBankAmt.Focus();
                        return;
                    }
                }

                FrmBAmt = new frmBankAmt();

                if (!ValidateNew())
                {
                    return;
                }

                RcptId = 0;
                // ValidateNew has already refused empty and "0" numbers, so this parse receives
                // digits only.
                VchNo = int.Parse(txtRcptNo.Text.ToString());
              
                // The code treats false as meaning the number is already used. A true result lets
                // the save go ahead with the number as it stands.
                dupVch = ObjPYMTAgencyDL.Validate_RcptNo(VchNo, ReceiptId);

                if (!dupVch)
                {
                    Str3 = "Vch No " + VchNo.ToString() + "   Already Exists " + Environment.NewLine;
                    // Builds the question from pieces, offering to move from VchNo to VchNo + 1.
                    // For example, if 25 is taken, the prompt offers 25 to 26.
                    Msg3 = new string[] { Str3, " Do you want to incerement Vch no from ", VchNo.ToString(), " to ", (VchNo + 1).ToString(), " ???" };
                    Str3 = string.Concat(Msg3);

                    // No hands focus back to the number box and saves nothing. Yes raises the
                    // number by one and runs this whole handler again, which repeats every check.
                    // If 25 and 26 are both taken, the user answers two prompts and the voucher is
                    // saved as 27.
                    switch (MessageBox.Show(Str3, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.No:
                            {
                                txtRcptNo.Focus();
                                return;
                            }
                        case DialogResult.Yes:
                            {
                                // Setting the text fires txtRcptNo_TextChanged, which refreshes
                                // txtPvoucherNo and txtRcptNumber before the repeated save reads
                                // them.
                                txtRcptNo.Text = (VchNo + 1).ToString();

                                btnSave_Click(sender, e);
                                return;
                            }
                    }
                }

                if (SaveFlag == "New")
                {
                    // Must run before SaveWELNEFEN. It fills ObjReceipt from the screen and
                    // rebuilds ObjreferenceMLst from the ticked bill rows, and both are passed to
                    // the save.
                    Set_DataObject();

                    // The returned id of the stored voucher is what Direct_Print_AfterSave later
                    // prints.
                    RcptId = ObjPYMTAgencyDL.SaveWELNEFEN( ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst, ObjreferenceGRLst);

                    MessageBox.Show("Record Saved Successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Empties the boxes and the grid. The grid stays without rows until a customer
                    // is chosen again or Refresh is pressed, which rebuilds it.
                    Clear_Fields();

                    dateTimePicker2.Focus();

                    // Asks the data layer for a voucher number again, so the screen is ready for
                    // the next entry.
                    txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                }
                else if (SaveFlag == "Edit")
                {
                    // The Edit path rebuilds the same data and saves with SaveFlag "Edit", then
                    // closes the form. The print block below runs only for New.
                    Set_DataObject();

                    RcptId = ObjPYMTAgencyDL.SaveWELNEFEN(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst, ObjreferenceGRLst);

                    MessageBox.Show("Record Saved Successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);


                    // Closing raises frmPaymentGPANew_FormClosed, which resets the global
                    // selections and replaces Program.frmZPaymentNew with a fresh form.
                    Close();
                }

                // Only after a New save. The bank and GR lists are cleared so the next voucher's
                // dialogs start empty. ObjreferenceMLst is kept because the print step reads it.
                if (SaveFlag != "Edit")
                {
                    ObjreferenceDLst.Clear();
                    ObjreferenceGRLst.Clear();

                    if (chkPrint.Checked)
                    {
                        // PrintAfterSave defaults to "F" when missing. PrintFlag defaults to
                        // "payment" and is handed to Direct_Print_AfterSave.
                        Msg1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PrintAfterSave", "F");
                        Msg2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PrintFlag", "payment");
                        // Only "T" leads to the print question. Any other value skips printing and
                        // just moves focus to the number box.
                        if (Msg1 == "T")
                        {
                            DialogResult result;
                            result = MessageBox.Show("Do You want to Print Payment  ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.No)
                            {
                                txtRcptNo.Focus();
                                return;
                            }
                            Direct_Print_AfterSave(RcptId, Msg2);
                        }
                        else
                        {
                            txtRcptNo.Focus();
                        }
                    }
                    else
                    {
                        txtRcptNo.Focus();
                    }
                    // Resets the flag that Set_TransactionData raised, ready for the next voucher.
                    OnAccFlag = "F";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region " ** Direct_Print_AfterSave() **"
        /// <summary>
        /// Rebuilds the report tables for voucher Id and opens the report viewer. The caller passes
        /// the id returned by SaveWELNEFEN.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {
                string ReportFile;
                int j;

                // Both report tables are emptied before new rows are inserted for Id.
                j = ObjPYMTAgencyDL.Delete_Rpt_reference();

                ObjPYMTAgencyDL.Delete_Fromrpt_vouchers();


                char result = 'Y';
                // When the voucher settled bills (ObjreferenceMLst is not empty), the report rows
                // are filled as type "PYMT". Otherwise the on-account filler is used with
                // "PAYMENT". Both use the same Id and the 'Y' flag.
                if (ObjreferenceMLst.Count > 0)
                {

                    ObjPYMTAgencyDL.InsertData_rpt_vouchers(Id, "PYMT", result);
                }
                else
                {

                    ObjPYMTAgencyDL.InsertData_rpt_vouchersOnAcc_GPA(Id, "PAYMENT", result);
                }

                // The second assignment wins, so the viewer opens "Paymentagency.Rpt".
                ReportFile = "Payment.rpt";
                ReportFile = "Paymentagency.Rpt";

                ABM_6.Reports.Master.rptViewerCustomer FrmReports;
                FrmReports = new ABM_6.Reports.Master.rptViewerCustomer();
                FrmReports.ReportName = ReportFile.ToString();
                FrmReports.ReportPath = Program.oGlobal.RptPath;
                // The machine id is written as the first report parameter.
                FrmReports.ParameterFieldCount = 3;
                FrmReports.item[0] = Program.oGlobal.MacId.ToString();

                // The viewer opens modelessly, so this method returns while the report is still
                // showing.
                FrmReports.Show();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        #region " ** Set_DataObject() ** "

        /// <summary>
        /// Copies the screen into ObjReceipt ahead of a save. It reads header fields, account ids
        /// and amounts (from the text boxes, or from grid row 1 when a box is empty), and the
        /// on-account split from grid rows 1 and 2. It then calls Set_TransactionData to build the
        /// bill references.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // Taking the date part drops the time of day.
                ObjReceipt.EntryDate__V_EntryDate = dateTimePicker1.Value.Date;
                // The modification time is the moment of saving, including the time of day.
                ObjReceipt.ModifiedDate__V_ModifiedDate = DateTime.Now;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;

                // An empty hidden id box means a voucher with no id yet, so 0 is stored.
                if (txtid.Text == "") ObjReceipt.ID__V_Id = 0; else ObjReceipt.ID__V_Id = Convert.ToInt64(txtid.Text);
                ObjReceipt.Prefix__V_Prefix       = txtPVoucherType.Text;
                // The digits-only number box has already passed ValidateNew, so this parse sees
                // digits.
                ObjReceipt.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjReceipt.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjReceipt.VoucherType__V_Type = txtVType.Text;

                ObjReceipt.VoucherDate__V_Date = dateTimePicker2.Value.Date;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;
                // The combos hold AmisysItem objects added by Fill_BankCombo and Fill_CashCombo,
                // and Value is the account id.
                ObjReceipt.CashBankAccountId = ((AmisysItem)cmbBank.SelectedItem).Value;
                ObjReceipt.CashAccId = ((AmisysItem)cmbCash.SelectedItem).Value;
                // pass  OrderId
                ObjReceipt.OrderId__V_OrderId = OrderId;
                // The supplier and customer ids come straight from the pickers. btnSave_Click has
                // already refused a 0 in either.
                ObjReceipt.SupplierAccountId = alstSupp.SelId;

                ObjReceipt.CustomerAccountId = alstCustomer.SelId;

                // Every extra account follows one rule: id from its picker; amount from its box,
                // otherwise from grid row 1 of its column, otherwise 0. If the amount is positive
                // but no account is picked, the configured charge account is used. Example:
                // txtAmt2 empty, row 1 column 18 holds 150 and SelId is 0, giving an amount of 150
                // booked to chrg2.
                ObjReceipt.Account2Id = alstAccount2.SelId;
                if (txtAmt2.Text != null && txtAmt2.Text.ToString() != "")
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
                // Fallback for Acc2. A positive amount never goes out with account id 0.
                if (ObjReceipt.Account2Id == 0 && ObjReceipt.Account2Amt > 0)
                {
                    ObjReceipt.Account2Id = Program.oGlobal.chrg2;
                }

                // Acc3 reads grid column 19 and falls back to chrg3.
                ObjReceipt.Account3Id = alstAccount3.SelId;
                if (txtAmt3.Text != null && txtAmt3.Text != "")
                {
                    ObjReceipt.Account3Amt = Convert.ToDouble(txtAmt3.Text.ToString());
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
                if (ObjReceipt.Account3Id == 0 && ObjReceipt.Account3Amt > 0)
                {
                    ObjReceipt.Account3Id = Program.oGlobal.chrg3;
                }

                // Acc4 reads grid column 20 and falls back to chrg4.
                ObjReceipt.Account4Id = alstAccount4.SelId;
                if (txtAmt4.Text != null && txtAmt4.Text != "")
                {
                    ObjReceipt.Account4Amt = Convert.ToDouble(txtAmt4.Text.ToString());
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
                if (ObjReceipt.Account4Id == 0 && ObjReceipt.Account4Amt > 0)
                {
                    ObjReceipt.Account4Id = Program.oGlobal.chrg4;
                } 
                
                // Acc5 reads grid column 21 and falls back to chrg5.
                ObjReceipt.Account5Id = alstAccount5.SelId;
                if (txtAmt5.Text != null && txtAmt5.Text != "")
                {
                    ObjReceipt.Account5Amt = Convert.ToDouble(txtAmt5.Text.ToString());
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
                if (ObjReceipt.Account5Id == 0 && ObjReceipt.Account5Amt > 0)
                {
                    ObjReceipt.Account5Id = Program.oGlobal.chrg5;
                }

                // Acc6 reads grid column 22 and falls back to chrg6.
                ObjReceipt.Account6Id = alstAccount6.SelId;
                if (txtAmt6.Text != null && txtAmt6.Text != "")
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
                if (ObjReceipt.Account6Id == 0 && ObjReceipt.Account6Amt > 0)
                {
                    ObjReceipt.Account6Id = Program.oGlobal.chrg6;
                }

                // Acc7 reads grid column 23 and falls back to chrg7.
                ObjReceipt.Account7Id = alstAccount7.SelId;
                if (txtAmt7.Text != null && txtAmt7.Text != "")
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
                if (ObjReceipt.Account7Id == 0 && ObjReceipt.Account7Amt > 0)
                {
                    ObjReceipt.Account7Id = Program.oGlobal.chrg7;
                }

                // Acc9 reads grid column 24 and falls back to chrg9.
                ObjReceipt.Account9Id = alstAccount9.SelId;
                if (txtAmt9.Text != null && txtAmt9.Text != "")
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
                if (ObjReceipt.Account9Id == 0 && ObjReceipt.Account9Amt > 0)
                {
                    ObjReceipt.Account9Id = Program.oGlobal.chrg9;
                }

                // The bank amount is taken from txtBankAmt, which btnBank_Click fills from the
                // bank dialog. Grid column 16 is consulted only when the box is empty.
                if (txtBankAmt.Text != null && txtBankAmt.Text != "")
                {
                    ObjReceipt.CashBankAmount = System.Convert.ToDouble(txtBankAmt.Text);
                }
                else
                {
                    if (dataGridView1[16, 1].Value != null && dataGridView1[16, 1].Value.ToString() != "0" && dataGridView1[16, 1].Value.ToString() != "")
                    {
                        ObjReceipt.CashBankAmount = System.Convert.ToDouble(txtBankAmt.Text);
                    }
                    else
                    {
                        ObjReceipt.CashBankAmount = 0;
                    }
                }

                // The cash amount follows the same pattern, with grid column 17 consulted only
                // when the box is empty.
                if (txtCashAmt.Text != null && txtCashAmt.Text != "")
                {
                    ObjReceipt.CashAmt = System.Convert.ToDouble(txtCashAmt.Text);
                }
                else
                {
                    if (dataGridView1[17, 1].Value != null && dataGridView1[17, 1].Value.ToString() != "0" && dataGridView1[17, 1].Value.ToString() != "")
                    {
                        ObjReceipt.CashAmt = System.Convert.ToDouble(txtCashAmt.Text);
                    }
                    else
                    {
                        ObjReceipt.CashAmt = 0;
                    }
                }
                // The voucher's supplier amount is the total that Total_Receipt_Amount wrote into
                // txtTotalAmount.
                ObjReceipt.SupplierAmount = System.Convert.ToDouble(txtTotalAmount.Text.ToString());
                ObjReceipt.Remarks__V_Remarks = txtRemarks.Text;
                // The Issues box is stored in the voucher's Extra3 field.
                ObjReceipt.Extra3__V_Extra3 = txtIsues.Text.ToString();
                // A bank date is written only when editing a voucher that came with one. New
                // vouchers leave BankDate as the object holds it.
                if (SaveFlag == "Edit")
                {
                    if (Dateflag == "T")
                    {
                        ObjReceipt.BankDate__V_BankDate = dtpbankdate.Value.Date;
                    }
                }
                // The last grid row carries column totals, and its column 26 is taken as the
                // amount set against bills.
                double dblCashAmt = 0;

                if (dataGridView1[26, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[26, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                {
                    dblCashAmt = Convert.ToDouble(dataGridView1[26, dataGridView1.Rows.Count - 1].Value.ToString());
                }
                // Whatever the bills do not absorb counts as on-account. Example: total 2000 with
                // bills taking 1500 leaves 500.
                ObjReceipt.onAccAmt__V_onAccAmt = ObjReceipt.SupplierAmount - dblCashAmt;

                // Both fields are zeroed before summing, so calling this method again does not add
                // onto earlier values.
                ObjReceipt.onAccAmt1__V_onAccAmt1 = 0;
                ObjReceipt.onAccAmt2__V_onAccAmt2 = 0;
               
                // onAccAmt1 is the sum of grid row 2's bank (16) and cash (17) columns. Blank
                // cells are skipped.
                if (dataGridView1[16, 2].Value != null && dataGridView1[16, 2].Value.ToString().Trim() != "")
                {
                    ObjReceipt.onAccAmt1__V_onAccAmt1 = ObjReceipt.onAccAmt1__V_onAccAmt1 + Convert.ToDouble(dataGridView1[16, 2].Value.ToString());
                }
                if (dataGridView1[17, 2].Value != null && dataGridView1[17, 2].Value.ToString().Trim() != "")
                {
                    ObjReceipt.onAccAmt1__V_onAccAmt1 = ObjReceipt.onAccAmt1__V_onAccAmt1 + Convert.ToDouble(dataGridView1[17, 2].Value.ToString());
                }
 
                // onAccAmt2 is the sum of grid row 2's columns 18 to 24, one per extra account.
                // Blank cells are skipped.
                if (dataGridView1[18, 2].Value != null && dataGridView1[18, 2].Value.ToString().Trim() != "")
                {
                    ObjReceipt.onAccAmt2__V_onAccAmt2 = ObjReceipt.onAccAmt2__V_onAccAmt2 + Convert.ToDouble(dataGridView1[18, 2].Value.ToString());
                }
                if (dataGridView1[19, 2].Value != null && dataGridView1[19, 2].Value.ToString().Trim() != "")
                {
                    ObjReceipt.onAccAmt2__V_onAccAmt2 = ObjReceipt.onAccAmt2__V_onAccAmt2 + Convert.ToDouble(dataGridView1[19, 2].Value.ToString());
                }
                if (dataGridView1[20, 2].Value != null && dataGridView1[20, 2].Value.ToString().Trim() != "")
                {
                    ObjReceipt.onAccAmt2__V_onAccAmt2 = ObjReceipt.onAccAmt2__V_onAccAmt2 + Convert.ToDouble(dataGridView1[20, 2].Value.ToString());
                }
                if (dataGridView1[21, 2].Value != null && dataGridView1[21, 2].Value.ToString().Trim() != "")
                {
                    ObjReceipt.onAccAmt2__V_onAccAmt2 = ObjReceipt.onAccAmt2__V_onAccAmt2 + Convert.ToDouble(dataGridView1[21, 2].Value.ToString());
                }
                if (dataGridView1[22, 2].Value != null && dataGridView1[22, 2].Value.ToString().Trim() != "")
                {
                    ObjReceipt.onAccAmt2__V_onAccAmt2 = ObjReceipt.onAccAmt2__V_onAccAmt2 + Convert.ToDouble(dataGridView1[22, 2].Value.ToString());
                }
                if (dataGridView1[23, 2].Value != null && dataGridView1[23, 2].Value.ToString().Trim() != "")
                {
                    ObjReceipt.onAccAmt2__V_onAccAmt2 = ObjReceipt.onAccAmt2__V_onAccAmt2 + Convert.ToDouble(dataGridView1[23, 2].Value.ToString());
                }
                if (dataGridView1[24, 2].Value != null && dataGridView1[24, 2].Value.ToString().Trim() != "")
                {
                    ObjReceipt.onAccAmt2__V_onAccAmt2 = ObjReceipt.onAccAmt2__V_onAccAmt2 + Convert.ToDouble(dataGridView1[24, 2].Value.ToString());
                }
           
                // Runs last because Set_reference_transactionData reads the account ids set above,
                // including any chrg fallback ids.
                Set_TransactionData();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

           

        #endregion

        #region " ** Set_TransactionData() ** "

        /// <summary>
        /// Turns each bill row that has a positive paid amount in column 26 into a referenceM with
        /// a per-account breakdown. It also joins the invoice numbers into the voucher's
        /// AgainInvNo.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Emptied first, so saving twice from the same screen does not duplicate
                // references.
                ObjreferenceMLst.Clear();
                int RowCount = dataGridView1.Rows.Count;
                string str;

                str = "";

                // Bill rows lie between the three header rows (0 to 2) and the final totals row,
                // which this range leaves out.
                for (int i = 3; i < RowCount - 1; i++)
                {
                    double DAmount = 0;
                    if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                    {
                        DAmount = System.Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                    }

                    // Rows with nothing paid (0 or blank) produce no reference.
                    if (DAmount > 0)
                    {
                        // Only rows flagged "I" are taken. Read_PendingBill and
                        // Fill_ControlsWithData flag every bill row they insert this way.
                        if (dataGridView1[0, i].Value.ToString() == "I")
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "PYMT";
                            // Column 2 holds the pending reference's own Id, and column 3 its
                            // type.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = dataGridView1[4, i].Value.ToString();
                            // Invoice numbers are collected with a trailing comma that is trimmed
                            // after the loop. For example, two bills give "INV1,INV2," and then
                            // "INV1,INV2".
                            str = str + ObjreferenceM.InvoiceNo.ToString()+",";
                            // No carries this voucher's display number, not the bill's.
                            ObjreferenceM.No__R_No = txtRcptNumber.Text.ToString();
                            ObjreferenceM.EntryDate__R_EntryDate = dateTimePicker1.Value.Date;
                            ObjreferenceM.Date__R_Date = dateTimePicker2.Value.Date;
                            ObjreferenceM.OrderId__R_OrderId = long.Parse (OrderId.ToString());

                            // Account and agent ids are copied only when their cells are set.
                            // Otherwise the referenceM keeps its own defaults.
                            if (dataGridView1[8, i].Value != null)
                            {
                                ObjreferenceM.AccId__R_AccId = Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                            }

                            // Column 5 is converted without a null check.
                            ObjreferenceM.Acc2Id__R_Acc2Id = Convert.ToInt32(dataGridView1[5, i].Value.ToString());

                            if (dataGridView1[10, i].Value != null)
                            {
                                ObjreferenceM.AgentId__R_AgentId = Convert.ToInt32(dataGridView1[10, i].Value.ToString());
                            }

                            ObjreferenceM.Amount__R_Amt = System.Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                            // Remarks come from column 31, filled at load time or copied from
                            // txtRemarks by txtRemarks_TextChanged.
                            ObjreferenceM.Remarks__R_Remarks = dataGridView1[31, i].Value.ToString();
                            // The amount is also stored in words, using the grid helper.
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");

                            if (ObjreferenceM.Amount__R_Amt > 0)
                            {
                                OnAccFlag = "T";
                            }

                            // Every reference built here is signed 'D'.
                            ObjreferenceM.Sign__R_Sign = Convert.ToChar("D");


                            // Amount already received plus this payment. A bill of 1000 with 400
                            // received, paid 600 here, gives 1000, which equals column 11 and
                            // marks it clear ("T"). Paying 500 gives 900 and marks it "F".
                            double dblEntryType = 0;
                            if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                            {
                                if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                                {
                                    dblEntryType = Convert.ToDouble(dataGridView1[12, i].Value.ToString()) + Convert.ToDouble(dataGridView1[26, i].Value.ToString());

                                }
                            }

                            // When the bill amount cell is null, Clear is left as the object's
                            // default.
                            if (dataGridView1[11, i].Value != null && dataGridView1[26, i].Value != null)
                            {
                                if (Convert.ToDouble(dataGridView1[11, i].Value.ToString()) == dblEntryType)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                           
                            // Adds one referenceT per account that paid part of this bill.
                            Set_reference_transactionData(ref ObjreferenceM, i);

                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }

                }

                // Trims the trailing comma. With no bills the string stays empty and AgainInvNo is
                // saved as "".
                if (str.Length > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                ObjReceipt.AgainInvNo__V_AgainInvNo = str.ToString ();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** Set_reference_transactionData() ** "

        /// <summary>
        /// For bill row i, writes the current account ids into hidden grid row 0 and then adds a
        /// referenceT to ObjreferenceM.ItemDetail for each account column (16 to 24) that has both
        /// an id and a non-zero amount in that row.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                // Turned off so the row 0 writes below do not start a recalculation through
                // dataGridView1_CellValueChanged.
                blnGridChanged = false;

                // The bank and cash ids go into row 0 only when their combos show text.
                if (cmbBank.Text != "")
                {
                    dataGridView1[16, 0].Value = ((AmisysItem)cmbBank.SelectedItem).Value;
                }

                if (cmbCash.Text != "")
                {
                    dataGridView1[17, 0].Value = ((AmisysItem)cmbCash.SelectedItem).Value;
                }

                // These ids come from ObjReceipt, so they include any chrg fallback chosen by
                // Set_DataObject. They overwrite the picker ids placed in row 0 by the
                // SelIndexChanged handlers.
                dataGridView1[18, 0].Value = ObjReceipt.Account2Id;
                dataGridView1[19, 0].Value = ObjReceipt.Account3Id;
                dataGridView1[20, 0].Value = ObjReceipt.Account4Id;
                dataGridView1[21, 0].Value = ObjReceipt.Account5Id;
                dataGridView1[22, 0].Value = ObjReceipt.Account6Id;
                dataGridView1[23, 0].Value = ObjReceipt.Account7Id;
                dataGridView1[24, 0].Value = ObjReceipt.Account9Id;

                // Skips columns whose account id or row amount is missing or 0. Example: bank id
                // 12 in column 16, cash id 15 in column 17, and row i holding 400 and 300 there
                // gives two details, (12, 400) and (15, 300).
                for (int j = 16; j <= 24; j++)
                {
                    if (dataGridView1[j, 0].Value != null && dataGridView1[j, 0].Value.ToString() != "0" && dataGridView1[j, 0].Value.ToString() != "")
                    {
                        if (dataGridView1[j, i].Value != null && dataGridView1[j, i].Value.ToString() != "0" && dataGridView1[j, i].Value.ToString() != "")
                        {
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceT.Type__R_Type = "PYMT";
                            ObjreferenceT.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceT.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                            ObjreferenceT.AccId__R_AccId = Convert.ToInt32(dataGridView1[j, 0].Value.ToString());
                            if (dataGridView1[j, i].Value != null)
                            {
                                ObjreferenceT.Amt__R_Amt = System.Convert.ToDouble(dataGridView1[j, i].Value.ToString());
                            }
                            else
                            {
                                ObjreferenceT.Amt__R_Amt = 0;
                            }
                            ObjreferenceT.Sign__R_Sign = Convert.ToString("D");
                            // The detail is added to the reference passed by ref, which
                            // Set_TransactionData then adds to its list.
                            ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                        }
                    }
                }
                // Recalculation on cell edits is enabled again.
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** Clear_Controls() ** "

        /// <summary>
        /// Resets the whole screen for a new voucher. It rebuilds the grid, refills the combos,
        /// sets every amount to "0", reloads the captions, and preselects each extra account's
        /// configured default.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The theme helper blanks the form's controls before they are repopulated.
                AmiTheme.ClearFormControls(this);
           
                // Must come before the amounts below are set. Their TextChanged handlers write
                // into grid row 1 and only do so while the grid has rows.
                Set_DataGridView();
                // Combos are refilled after clearing, each with its first account selected.
                Fill_BankCombo();
                Fill_CashCombo();

                alstCustomer.Clear();
             

                // Each assignment fires that box's TextChanged handler, which puts 0 into row 1
                // and recomputes the total.
                txtBankAmt.Text = "0";
                txtCashAmt.Text = "0";
                txtAmt2.Text = "0";
                txtAmt3.Text = "0";
                txtAmt4.Text = "0";
                txtAmt5.Text = "0";
                txtAmt6.Text = "0";
                txtAmt7.Text = "0";
                txtAmt9.Text = "0";

                // Caption texts come from the PaymentAgencyNew section of the company INI file. A
                // missing key leaves the label blank.
                lblAccount2.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption2", "");
                lblAccount3.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption3", "");
                lblAccount4.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption4", "");
                lblAccount5.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption5", "");
                lblAccount6.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption6", "");
                lblAccount7.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption7", "");
                lblAccount9.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption9", "");

                // Calling the ShowList handlers directly loads each picker's list and preselects
                // its configured chrg account without the user opening it.
                this.alstAccount2_ShowList();
                this.alstAccount3_ShowList();
                this.alstAccount4_ShowList();
                this.alstAccount5_ShowList();
                this.alstAccount6_ShowList();
                this.alstAccount7_ShowList();
                this.alstAccount9_ShowList();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** Clear_Fields() ** "

        /// <summary>
        /// Clears the screen after a New save. It blanks the ids and numbers, clears the four party
        /// pickers, selects the first bank, empties the grid and zeroes the amounts.
        /// </summary>
        public void Clear_Fields()
        {
            try
            {
                // An empty id makes the next Set_DataObject treat the voucher as id 0.
                txtid.Text = "";                
                // Emptying the number fires txtRcptNo_TextChanged, which also empties
                // txtPvoucherNo and txtRcptNumber.
                txtRcptNo.Text = "";               
                txtRemarks.Text = "";              
                alstCustomer.Clear();
                alstSupp.Clear();
                alstSuppGroup.Clear();
                alstCustomerGroup.Clear();


                // Ids are zeroed explicitly after Clear, so the btnSave_Click id checks fail until
                // new parties are picked.
                alstCustomer.SelId = 0;
                alstSupp.SelId = 0;
                
                alstSuppGroup.SelId = 0;
                alstCustomerGroup.SelId = 0;
                cmbBank.SelectedIndex = 0;
                // The grid is emptied before the amounts are reset. The amount TextChanged
                // handlers then see no rows and skip both the grid write and Total_Receipt_Amount.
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
                // This fires SetAmount_InGrid, which returns at once because the grid has no rows.
                txtTotalAmount.Text = "0";
                // The cash box ends up empty rather than "0", following the earlier "0".
                txtCashAmt.Text = "";
                txtOnAccPayment.Text = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " alstCustomer_ShowList"

        /// <summary>
        /// Places the customer popup relative to gbWork, sizes it at 420 by 350, and limits it to
        /// the customer group of the current company.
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
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion



       

        #region " Fill_BankCombo() "

        /// <summary>
        /// Fills the bank combo with the accounts of the bank group and selects the first one. With
        /// no accounts the combo stays empty, and ValidateNew then blocks the save.
        /// </summary>
        public void Fill_BankCombo()
        {
            try
            {
                List<AmisysItem> Lst = new List<AmisysItem>();

                Lst = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());

                cmbBank.Items.Clear();

                if (Lst.Count > 0)
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        cmbBank.Items.Add(Lst[i]);
                    }
                    // The combo is a drop-down list, so setting Text to an item's text selects
                    // that item.
                    cmbBank.Text = cmbBank.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " Fill_CashCombo() "

        /// <summary>
        /// Same as Fill_BankCombo, but for the cash group and cmbCash. An empty group leaves the
        /// cash combo without a selection.
        /// </summary>
        public void Fill_CashCombo()
        {
            try
            {
                List<AmisysItem> Lst = new List<AmisysItem>();

                Lst = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCash.ToString());

                cmbCash.Items.Clear();

                if (Lst.Count > 0)
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        cmbCash.Items.Add(Lst[i]);
                    }
                    cmbCash.Text = cmbCash.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " Fill_Controls With data() "


        /// <summary>
        /// Loads voucher ReceiptId for editing. It resets the screen, reads the voucher, fills the
        /// header, combos, account pickers and parties, then reloads the supplier's pending bills
        /// and places the stored per-account amounts back into the bill rows.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {

                // Both are lowered for the whole load. CalculateFlag keeps stored allocations from
                // being redistributed, and blnGridChanged keeps cell writes from recalculating.
                CalculateFlag = false;
                blnGridChanged = false;
                Weldano.AmiTheme2016.ApplyTheme(this);
                
                // Esc on the form triggers the cancel button.
                CancelButton = btnCancel;
                dateTimePicker2.Value = System.DateTime.Now;

                // Clear_Controls rebuilds the grid and combos that the values below are written
                // into.
                Clear_Controls();
                // Set before the first activation, so frmPaymentGPANew_Activated will not wipe the
                // loaded voucher.
                blnFormInitialized = true;

                blnGridChanged = false;
                if (SaveFlag == "New")
                {
                    // The fetched number is overwritten further down by the stored VchNo.
                    txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                }


                txtPVoucherType.Text = "PC";
                txtVType.Text = "Payment";

                // ObjReceipt is replaced by the stored voucher.
                ObjReceipt = ObjPYMTAgencyDL.Read(ReceiptId);

                txtid.Text = Convert.ToInt64(ObjReceipt.ID__V_Id).ToString();
                txtPvoucherNo.Text = ObjReceipt.VchNo__V_VchNo.ToString();
                txtRcptNo.Text = Convert.ToInt32(ObjReceipt.VchNo__V_VchNo).ToString();
                txtRcptNumber.Text = ObjReceipt.VoucherNo__V_VoucherNo;

                string Str = "";
                string Msg = "";
                long GrpId = 0;
                long GrpId1 = 0;
                // Looks up the main party name and its group id for the supplier and customer.
                // They fill the two read-only group pickers below.
                Str = Program.ObjAccountDL.Get_MainPartyName(ObjReceipt.SupplierAccountId, ref GrpId);
                Msg = Program.ObjAccountDL.Get_MainPartyName(ObjReceipt.CustomerAccountId, ref GrpId1);

                // Dates pass through ToString and back into DateTime before reaching the pickers.
                dateTimePicker1.Value = Convert.ToDateTime( ObjReceipt.EntryDate__V_EntryDate.ToString());
                dateTimePicker2.Value = Convert.ToDateTime(ObjReceipt.VoucherDate__V_Date.ToString());

                blnGridChanged = false;
                // The bank is selected by finding the combo item whose Value equals the stored
                // account id, then setting Text. The amount is shown only when an account is
                // stored.
                if (ObjReceipt.CashBankAccountId > 0)
                {
                    for (int i = 0; i < cmbBank.Items.Count; i++)
                    {
                        AmisysItem Item = new AmisysItem();
                        Item = (AmisysItem)cmbBank.Items[i];
                        if (Item.Value == ObjReceipt.CashBankAccountId)
                        {
                            cmbBank.Text = Item.Text;

                        }
                    }
                    txtBankAmt.Text = ObjReceipt.CashBankAmount.ToString();
                }
                // The cash combo is matched the same way, by account id.
                if (ObjReceipt.CashAccId > 0)
                {
                    for (int i = 0; i < cmbCash.Items.Count; i++)
                    {
                        AmisysItem Item = new AmisysItem();
                        Item = (AmisysItem)cmbCash.Items[i];
                        if (Item.Value == ObjReceipt.CashAccId)
                        {
                            cmbCash.Text = Item.Text;

                        }
                    }
                    txtCashAmt.Text = ObjReceipt.CashAmt.ToString();
                }
                // Each extra account is shown only when its stored id is positive. Otherwise the
                // default chosen by Clear_Controls stays.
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
                // Lowered while the parties are set, so Read_PendingBill and Read_PendingonAccount
                // do nothing until it is raised again.
                CustIndexChange = false;

                // The groups and customer are filled only inside the supplier branch, so a voucher
                // without a supplier shows no customer either.
                if (ObjReceipt.SupplierAccountId > 0)
                {
                    alstSuppGroup.SelId = Convert.ToInt32(GrpId);
                    alstSuppGroup.SelText = Str;
                    alstSupp.SelId = Convert.ToInt32(ObjReceipt.SupplierAccountId);
                    alstSupp.SelText = ObjReceipt.SupplierAccountName;

                    alstCustomerGroup.SelId = Convert.ToInt32(GrpId1);
                    alstCustomerGroup.SelText = Msg;
                    alstCustomer.SelId = Convert.ToInt32(ObjReceipt.CustomerAccountId);
                    alstCustomer.SelText = ObjReceipt.CustName;
                }

                // Raised again, so later customer changes reload pending bills.
                CustIndexChange = true;
                txtRemarks.Text = ObjReceipt.Remarks__V_Remarks;
                txtIsues.Text = ObjReceipt.Extra3__V_Extra3;

                // An unset bank date is DateTime.MinValue, which the picker would reject.
                if (ObjReceipt.BankDate__V_BankDate.Date != DateTime.MinValue)
                {
                    dtpbankdate.Value= ObjReceipt.BankDate__V_BankDate;
                    Dateflag = "T";
                }
                // Pending bills are reloaded only when a supplier is selected.
                int SuppId = 0;
                SuppId = alstSupp.SelId;
                if (SuppId > 0)
                {
                   
                    List<referenceM> lstRefM;
                    referenceM ObjReferenceM;
                    lstRefM = new List<referenceM>();
                    ObjReferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    List<ABM6_Account.Account> LstAcc = new List<ABM6_Account.Account>();
                    // Builds a comma list of the supplier party's account ids. When a supplier is
                    // selected, the override below replaces it with that single id.
                    LstAcc = Program.ObjAccountDL.ReadAccountDetailByPartyId(SuppId.ToString());
                    string SupplierIdStr = "";
                    int SplIdCount = 0;
                    for (int i = 0; i < LstAcc.Count; i++)
                    {
                        SupplierIdStr = SupplierIdStr + LstAcc[i].AccDetails.AccID__AD_AccId + ",";
                        SplIdCount++;
                    }
                    if (SplIdCount > 0)
                    {
                        SupplierIdStr = SupplierIdStr.Substring(0, SupplierIdStr.Length - 1);
                    }
                    else
                    {
                        SupplierIdStr = SuppId.ToString();
                    }
                    string CustIdStr = "";
                    SplIdCount = 0;

                    // The customer list is built the same way, falling back to the customer's own
                    // id when the party has no accounts.
                    if (alstCustomer.SelId != 0)
                    {

                        LstAcc = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstCustomer.SelId.ToString());

                        for (int i = 0; i < LstAcc.Count; i++)
                        {
                            CustIdStr = CustIdStr + LstAcc[i].AccDetails.AccID__AD_AccId + ",";
                            SplIdCount++;
                        }
                        if (SplIdCount > 0)
                        {
                            CustIdStr = CustIdStr.Substring(0, CustIdStr.Length - 1);
                        }
                        else
                        {
                            CustIdStr = alstCustomer.SelId.ToString();
                        }
                    }
                    // A selected customer narrows the query to that single id.
                    if (alstCustomer.SelId > 0)
                    {
                        CustIdStr = alstCustomer.SelId.ToString();
                    }

                    // The supplier is narrowed the same way.
                    if (alstSupp.SelId > 0)
                    {
                        SupplierIdStr = alstSupp.SelId.ToString();
                    }
                    // The edit-time query returns "I" references for these accounts, given the
                    // voucher id and OrderId.
                    lstRefM = ObjReferenceM.Read_Pending_references_EditAgencyPYMTVMA(SupplierIdStr, "I", ObjReceipt.ID__V_Id, OrderId, CustIdStr);
                    int RowCount;
                    RowCount = lstRefM.Count;

                    // The grid is rebuilt, which also resets row 1 to zeros before the box amounts
                    // are copied back in.
                    Set_DataGridView();
                    blnGridChanged = false;

                    // Row 1 gets each box's amount so the grid calculation starts from the stored
                    // voucher totals.
                    if (txtBankAmt.Text.Length > 0) dataGridView1[16, 1].Value = double.Parse(txtBankAmt.Text); else dataGridView1[16, 1].Value = 0;
                    if (txtCashAmt.Text.Length > 0) dataGridView1[17, 1].Value = double.Parse(txtCashAmt.Text); else dataGridView1[17, 1].Value = 0;
                    if (txtAmt2.Text.Length > 0) dataGridView1[18, 1].Value = double.Parse(txtAmt2.Text); else dataGridView1[18, 1].Value = 0;
                    if (txtAmt3.Text.Length > 0) dataGridView1[19, 1].Value = double.Parse(txtAmt3.Text); else dataGridView1[19, 1].Value = 0;
                    if (txtAmt4.Text.Length > 0) dataGridView1[20, 1].Value = double.Parse(txtAmt4.Text); else dataGridView1[20, 1].Value = 0;
                    if (txtAmt5.Text.Length > 0) dataGridView1[21, 1].Value = double.Parse(txtAmt5.Text); else dataGridView1[21, 1].Value = 0;
                    if (txtAmt6.Text.Length > 0) dataGridView1[22, 1].Value = double.Parse(txtAmt6.Text); else dataGridView1[22, 1].Value = 0;
                    if (txtAmt7.Text.Length > 0) dataGridView1[23, 1].Value = double.Parse(txtAmt7.Text); else dataGridView1[23, 1].Value = 0;
                    if (txtAmt9.Text.Length > 0) dataGridView1[24, 1].Value = double.Parse(txtAmt9.Text); else dataGridView1[24, 1].Value = 0;

                    // Bank and cash ids go into row 0 from the voucher. Columns 18 to 24 of row 0
                    // were filled by Set_DataGridView from the pickers.
                    if (ObjReceipt.CashBankAccountId > 0)
                    {
                        dataGridView1[16, 0].Value = ObjReceipt.CashBankAccountId;
                    }

                    if (ObjReceipt.CashAccId > 0)
                    {
                        dataGridView1[17, 0].Value = ObjReceipt.CashAccId;
                    }

                    // One bill row is inserted per pending reference.
                    for (int i = 0; i < RowCount; i++)
                    {

                        blnGridChanged = false;
                        int Index;

                        // Inserting at Rows.Count - 1 places every bill before the last row, which
                        // stays at the bottom for totals.
                        Index = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(Index, 1);
                        dataGridView1[0, Index].Value = "I";

                        DataGridViewCheckBoxCell dcc = new DataGridViewCheckBoxCell();
                        // Each bill row gets its own checkbox cell in column 1.
                        dataGridView1.Rows[Index].Cells[1] = dcc;
                        // Rows start unticked. FillAmtTextfromGrid ticks those carrying a paid
                        // amount, because CalculateFlag is false.
                        dataGridView1[1, Index].Value = false;
                        dataGridView1[2, Index].Value = lstRefM[i].Id__R_Id;
                        dataGridView1[3, Index].Value = lstRefM[i].Type__R_Type;
                        dataGridView1[4, Index].Value = lstRefM[i].No__R_No;
                        dataGridView1[5, Index].Value = lstRefM[i].Acc2Id__R_Acc2Id;
                        dataGridView1[6, Index].Value = lstRefM[i].Date__R_Date.ToShortDateString();
                        dataGridView1[7, Index].Value = lstRefM[i].Acc1Name;
                        dataGridView1[8, Index].Value = lstRefM[i].AccId__R_AccId;
                        dataGridView1[9, Index].Value = lstRefM[i].AccName;
                        dataGridView1[10, Index].Value = lstRefM[i].AgentId__R_AgentId;
                        dataGridView1[11, Index].Value = lstRefM[i].Amount__R_Amt;
                        dataGridView1[12, Index].Value = lstRefM[i].TotalAmountRcvd;
                        dataGridView1[13, Index].Value = lstRefM[i].AmountPending;
                        dataGridView1[31, Index].Value = lstRefM[i].Remarks__R_Remarks;
                        // Bill rows are painted pink.
                        dataGridView1.Rows[Index].DefaultCellStyle.BackColor = Color.Pink;
                        // Each stored detail is put under the column whose row 0 id matches its
                        // account. Comparing through ToString lets the string id in column 18 and
                        // the integer ids in the other columns match alike. Example: a detail for
                        // account 15, with cash id 15, lands in column 17.
                        for (int J = 0; J < lstRefM[i].ItemDetail.Count; J++)
                        {
                            if (lstRefM[i].ItemDetail[J].AccId__R_AccId.ToString() == (dataGridView1[16, 0].Value.ToString()))
                                dataGridView1[16, Index].Value = lstRefM[i].ItemDetail[J].Amt__R_Amt;
                            else if (lstRefM[i].ItemDetail[J].AccId__R_AccId.ToString() == (dataGridView1[17, 0].Value.ToString()))
                                dataGridView1[17, Index].Value = lstRefM[i].ItemDetail[J].Amt__R_Amt;
                            else if (lstRefM[i].ItemDetail[J].AccId__R_AccId.ToString() == (dataGridView1[18, 0].Value.ToString()))
                                dataGridView1[18, Index].Value = lstRefM[i].ItemDetail[J].Amt__R_Amt;
                            else if (lstRefM[i].ItemDetail[J].AccId__R_AccId.ToString() == (dataGridView1[19, 0].Value.ToString()))
                                dataGridView1[19, Index].Value = lstRefM[i].ItemDetail[J].Amt__R_Amt;
                            else if (lstRefM[i].ItemDetail[J].AccId__R_AccId.ToString() == (dataGridView1[20, 0].Value.ToString()))
                                dataGridView1[20, Index].Value = lstRefM[i].ItemDetail[J].Amt__R_Amt;
                            else if (lstRefM[i].ItemDetail[J].AccId__R_AccId.ToString() == (dataGridView1[21, 0].Value.ToString()))
                                dataGridView1[21, Index].Value = lstRefM[i].ItemDetail[J].Amt__R_Amt;
                            else if (lstRefM[i].ItemDetail[J].AccId__R_AccId.ToString() == (dataGridView1[22, 0].Value.ToString()))
                                dataGridView1[22, Index].Value = lstRefM[i].ItemDetail[J].Amt__R_Amt;
                            else if (lstRefM[i].ItemDetail[J].AccId__R_AccId.ToString() == (dataGridView1[23, 0].Value.ToString()))
                                dataGridView1[23, Index].Value = lstRefM[i].ItemDetail[J].Amt__R_Amt;
                            else if (lstRefM[i].ItemDetail[J].AccId__R_AccId.ToString() == (dataGridView1[24, 0].Value.ToString()))
                                dataGridView1[24, Index].Value = lstRefM[i].ItemDetail[J].Amt__R_Amt;
                        }
                    }
                    string strOthersOperator;

                    strOthersOperator = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "OthersOperator", "+");

                    // Recalculates the grid, then ticks paid rows and totals their pending amounts
                    // into txtAdjustAmt. With CalculateFlag false, that change does not
                    // redistribute.
                    AmiGridView.RcptPymtGridCalculateAgency_New(ref dataGridView1);
                    FillAmtTextfromGrid();
                    // Recalculation and redistribution are enabled again for user edits.
                    blnGridChanged = true;
                    CalculateFlag = true;
                }

                LogMessage = "frmReciptNew ~ Fill_ControlsWithData~   End. ";
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // Same rule as btnGrDetails_Click: GR lines lock manual entry of the Acc2 amount.
                if (ObjreferenceGRLst.Count > 0)
                {
                    txtAmt2.Enabled = false;
                }
                else
                {
                    txtAmt2.Enabled = true;
                }
             
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        #region " btnCancel_Click() "

        /// <summary>
        /// Closing goes through frmPaymentGPANew_FormClosed, which resets global selections.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " Cancel KeyPress "

        /// <summary>
        /// KeyPreview is on, so the form sees Enter before the focused control and turns it into
        /// Tab to move to the next field.
        /// </summary>
        private void frmPaymentGPANew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** frmPaymentGPANew_Activated() ** "

        /// <summary>
        /// Runs every time the form is activated. Only the first activation, unless a voucher was
        /// already loaded for editing, resets the screen to a new entry, clears the supplier, and
        /// fetches a fresh voucher number for a new voucher.
        /// </summary>
        private void frmPaymentGPANew_Activated(object sender, EventArgs e)
        {
            try
            {
                // The theme is reapplied on every activation, not only the first.
                AmiTheme2016.ApplyTheme(this); 
                
                CancelButton = btnCancel;
                if (!blnFormInitialized)
                {
                    blnFormInitialized = true;
                    dateTimePicker2.Focus();
                    dateTimePicker2.Value = DateTime.Now;
                    // Clear_Controls rebuilds the grid and fills defaults before the supplier and
                    // group are blanked below.
                    Clear_Controls();

                    alstSupp.SelText = "";
                    alstSupp.SelId = 0;
                    alstSuppGroup.SelText = "";
                    alstSuppGroup.SelId = 0;

                    dateTimePicker2.Focus();
                    // Only a new voucher gets a freshly fetched number.
                    if (SaveFlag == "New")
                    {
                        txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                    }


                    txtPVoucherType.Text = "PC";
                    txtVType.Text = "Payment";
                }

                // User rights are applied again on every activation.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;

                string Chk;
                // A missing PrintPreview key counts as "T", so the preview box is ticked.
                Chk = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PrintPreview", "T");

                if (Chk == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                txtRcptNo.Focus();
                // Enabled but read-only: the adjust amount is visible, and its value comes only
                // from FillAmtTextfromGrid.
                txtAdjustAmt.Enabled = true;
                txtAdjustAmt.Visible = true;
                txtAdjustAmt.ReadOnly = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** Set_DataGridView() ** "

        /// <summary>
        /// Builds the empty grid layout and its three header rows. It is called before any bill
        /// rows are inserted and again whenever pending bills are reloaded.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                // Rows and columns are both cleared, so SetGridViewRcptPymt can rebuild the layout
                // from the PaymentAgencyNew settings.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewRcptPymt("PaymentAgencyNew", ref dataGridView1);


                #region "COMM_SETGRIDVIEW"
                // Both operators default to "+" when missing. They decide whether Acc9 and Acc7
                // add to or subtract from the total.
                OthersOperator = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "OthersOperator", "+");
                InterestOperator = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "InterestOperator", "+");
                
                // Row 0 stays hidden. It holds the account id for each amount column.
                dataGridView1.Rows[0].Visible = false;

                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "";

                dataGridView1[0, 1].Value = 0;
                
                // Row 1 is labelled "Total On A/c." and holds the entered amounts, row 2 is "On
                // A/c.", and row 3 starts as "Total".
                dataGridView1[4, 1].Value = "Total On A/c.";

                // Row 1's amount columns start at 0, so sums over them never meet an empty cell.
                dataGridView1[16, 1].Value = 0;
                dataGridView1[17, 1].Value = 0;
                dataGridView1[18, 1].Value = 0;
                dataGridView1[19, 1].Value = 0;
                dataGridView1[20, 1].Value = 0;
                dataGridView1[21, 1].Value = 0;
                dataGridView1[22, 1].Value = 0;
                dataGridView1[23, 1].Value = 0;
                dataGridView1[24, 1].Value = 0;
                dataGridView1[25, 1].Value = 0;
          
                dataGridView1[0, 2].Value = 0;
                
                dataGridView1[4, 2].Value = "On A/c.";

                dataGridView1[0, 3].Value = 0;
                
                dataGridView1[4, 3].Value = "Total";

                // Each call writes its picker's account id into row 0, columns 18 to 24. Acc2's id
                // is stored as text.
                alstAccount2_SelIndexChanged();
                alstAccount3_SelIndexChanged();
                alstAccount4_SelIndexChanged();
                alstAccount5_SelIndexChanged();
                alstAccount6_SelIndexChanged();
                alstAccount7_SelIndexChanged();
                alstAccount9_SelIndexChanged();
                // From here on, cell edits trigger recalculation.
                blnGridChanged = true;

                 #endregion

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** Set_GridView_Ids() ** "

        /// <summary>
        /// Adds one row and writes fixed header texts into row 0, used as the first row by
        /// Fill_GridView.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** Fill_GridView() ** "

        /// <summary>
        /// Fills the grid with a plain list of references. Row 0 is the header added by
        /// Set_GridView_Ids, and row i holds list item i - 1 with serial i. For example, three
        /// references give rows 1 to 3 numbered 1 to 3.
        /// </summary>
        public void Fill_GridView(ref List<referenceM> ObjreferenceLst)
        {
            int rowCount;
            try
            {
                rowCount = ObjreferenceLst.Count;

                dataGridView1.Rows.Clear();

                Set_GridView_Ids();

                for (int i = 1; i <= rowCount; i++)
                {

                    dataGridView1.Rows.Add();
                    dataGridView1[2, i].Value = i;
                    dataGridView1[3, i].Value = ObjreferenceLst[i - 1].Id__R_Id;
                    dataGridView1[4, i].Value = ObjreferenceLst[i - 1].RefId__R_RefId;
                    dataGridView1[5, i].Value = ObjreferenceLst[i - 1].Date__R_Date;
                    dataGridView1[6, i].Value = ObjreferenceLst[i - 1].Amount__R_Amt;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** txtAmt2_TextChanged() ** "


        /// <summary>
        /// Mirrors the Acc2 amount into grid row 1, column 18, then recomputes the total. It does
        /// nothing while the grid is empty, such as after Clear_Fields.
        /// </summary>
        private void txtAmt2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt2.Text.Length > 0) dataGridView1[18, 1].Value = Convert.ToDouble(txtAmt2.Text.ToString()); else dataGridView1[18, 1].Value = 0;

                    Total_Receipt_Amount();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** txtAmt1_TextChanged() ** "
        /// <summary>
        /// Mirrors the bank amount into grid row 1, column 16, then recomputes the total. The box
        /// is read-only, so this runs when btnBank_Click or load code sets it.
        /// </summary>
        private void txtAmt1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtBankAmt.Text.Length > 0) dataGridView1[16, 1].Value = double.Parse(txtBankAmt.Text); else dataGridView1[16, 1].Value = 0;

                    Total_Receipt_Amount();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** txtAmt3_TextChanged() **"
        /// <summary>
        /// Mirrors the Acc3 amount into row 1, column 19, then recomputes the total.
        /// </summary>
        private void txtAmt3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt3.Text.Length > 0) dataGridView1[19, 1].Value = Convert.ToDouble(txtAmt3.Text.ToString()); else dataGridView1[19, 1].Value = 0;

                    Total_Receipt_Amount();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** txtAmt4_TextChanged() ** "
        /// <summary>
        /// Mirrors the Acc4 amount into row 1, column 20, then recomputes the total.
        /// </summary>
        private void txtAmt4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt4.Text.Length > 0) dataGridView1[20, 1].Value = Convert.ToDouble(txtAmt4.Text.ToString()); else dataGridView1[20, 1].Value = 0;

                    Total_Receipt_Amount();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** txtamt5_TextChanged() ** "
        /// <summary>
        /// Mirrors the Acc5 amount into row 1, column 21, then recomputes the total.
        /// </summary>
        private void txtamt5_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt5.Text.Length > 0) dataGridView1[21, 1].Value = Convert.ToDouble(txtAmt5.Text.ToString()); else dataGridView1[21, 1].Value = 0;

                    Total_Receipt_Amount();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** txtamt6_TextChanged() ** "
        /// <summary>
        /// Mirrors the Acc6 amount into row 1, column 22, then recomputes the total.
        /// </summary>
        private void txtamt6_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt6.Text.Length > 0) dataGridView1[22, 1].Value = Convert.ToDouble(txtAmt6.Text.ToString()); else dataGridView1[22, 1].Value = 0;

                    Total_Receipt_Amount();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** txtamt7_TextChanged() ** "
        /// <summary>
        /// Mirrors the Acc7 amount into row 1, column 23, then recomputes the total.
        /// </summary>
        private void txtamt7_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt7.Text.Length > 0) dataGridView1[23, 1].Value = Convert.ToDouble(txtAmt7.Text.ToString()); else dataGridView1[23, 1].Value = 0;

                    Total_Receipt_Amount();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** Total_Receipt_Amount() ** "
        /// <summary>
        /// Adds bank, cash and Acc2 to Acc6, then adds or subtracts Acc7 and Acc9 according to
        /// their operators, and writes the result to txtTotalAmount. Example: bank 1000, cash 500,
        /// Acc9 50 with OthersOperator "-" gives 1450.
        /// </summary>
        public void Total_Receipt_Amount()
        {
            double Amt;
            try
            {
                Amt = 0;
                if (txtBankAmt.Text.Length > 0)
                {
                    Amt = Amt + Convert.ToDouble(txtBankAmt.Text.ToString());
                }

                if (txtCashAmt.Text.Length > 0)
                {
                    Amt = Amt + Convert.ToDouble(txtCashAmt.Text.ToString());
                }
                else
                {
                    // Writing "0" into an empty box fires that box's TextChanged handler, which
                    // runs this method again before this call continues. The final total is the
                    // same either way.
                    txtCashAmt.Text = "0";
                }

                if (txtAmt2.Text.Length > 0)
                {
                    Amt = Amt + Convert.ToDouble(txtAmt2.Text.ToString());
                }
                else
                {
                    txtAmt2.Text = "0";
                }

                if (txtAmt3.Text.Length > 0)
                {
                    Amt = Amt + Convert.ToDouble(txtAmt3.Text.ToString());
                }
                else
                {
                    txtAmt3.Text = "0";
                }

                if (txtAmt4.Text.Length > 0)
                {
                    Amt = Amt + Convert.ToDouble(txtAmt4.Text.ToString());
                }
                else
                {
                    txtAmt4.Text = "0";
                }

                if (txtAmt5.Text.Length > 0)
                {
                    Amt = Amt + Convert.ToDouble(txtAmt5.Text.ToString());
                }
                else
                {
                    txtAmt5.Text = "0";
                }

                if (txtAmt6.Text.Length > 0)
                {
                    Amt = Amt + Convert.ToDouble(txtAmt6.Text.ToString());
                }
                else
                {
                    txtAmt6.Text = "0";
                }

                if (txtAmt7.Text.Length > 0)
                {
                    // Any InterestOperator other than "+" subtracts the Acc7 amount.
                    if (InterestOperator == "+")
                    {
                        Amt = Amt + Convert.ToDouble(txtAmt7.Text.ToString());
                    }
                    else
                    {
                        Amt = Amt - Convert.ToDouble(txtAmt7.Text.ToString());
                    }
                }
                else
                {
                    txtAmt7.Text = "0";
                }

                if (txtAmt9.Text.Length > 0)
                {
                    // Any OthersOperator other than "+" subtracts the Acc9 amount.
                    if (OthersOperator == "+")
                    {
                        Amt = Amt + Convert.ToDouble(txtAmt9.Text.ToString());
                    }
                    else
                    {
                        Amt = Amt - Convert.ToDouble(txtAmt9.Text.ToString());
                    }
                }
                else
                {
                    txtAmt9.Text = "0";
                }

                // Writing the total fires txtTotalAmount_TextChanged, which spreads the amounts
                // over the ticked bills.
                txtTotalAmount.Text = Amt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** alstAccount2_ShowList() ** "

        /// <summary>
        /// Positions the Acc2 popup, loads it with the sales group's accounts, and preselects the
        /// configured chrg2 account.
        /// </summary>
        private void alstAccount2_ShowList()
        {
            try
            {
                string Str;
                long Id;
              
                Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Group2", "");

                // A missing INI value reads as 0: no default account.
                Id = long.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Account2", "0").ToString());
                alstAccount2.X_Axis = gbWork.Location.X + 355;
                alstAccount2.Y_Axis = gbWork.Location.Y + 140;
                alstAccount2.W_Width = 300;
                alstAccount2.H_Height = 325;
                // The item list is replaced on every call, so it reflects the accounts stored at
                // that moment.
                alstAccount2.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSales.ToString());
                for (int i = 0; i < alstAccount2.Items.Count; i++)
                {
                    // When no item matches chrg2, the earlier selection is left unchanged.
                    if (alstAccount2.Items[i].Value == Program.oGlobal.chrg2)
                    {
                        alstAccount2.SelectedItem = alstAccount2.Items[i];
                        alstAccount2.SelId = Convert.ToInt32(alstAccount2.Items[i].Value);
                        alstAccount2.SelText = alstAccount2.Items[i].Text;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** alstAccount2_SelIndexChanged() ** "
        /// <summary>
        /// Puts the chosen Acc2 id into hidden row 0, column 18, where Fill_ControlsWithData
        /// matches stored details against it.
        /// </summary>
        private void alstAccount2_SelIndexChanged()
        {
            try
            {
                dataGridView1[18, 0].Value = alstAccount2.SelId.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** alstAccount3_ShowList() ** "

        /// <summary>
        /// Positions the Acc3 popup, loads the sales group's accounts, and preselects chrg3.
        /// </summary>
        private void alstAccount3_ShowList()
        {
            try
            {
                string Str;
                long Id;

                Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Group3", "");
                Id = long.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Account3", "0").ToString());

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
                        alstAccount3.SelId = Convert.ToInt32(alstAccount3.Items[i].Value);
                        alstAccount3.SelText = alstAccount3.Items[i].Text;
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** alstAccount3_SelIndexChanged() ** "
        /// <summary>
        /// Puts the chosen Acc3 id into row 0, column 19.
        /// </summary>
        private void alstAccount3_SelIndexChanged()
        {
            try
            {
                dataGridView1[19, 0].Value = alstAccount3.SelId;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** alstAccount4_ShowList() ** "

        /// <summary>
        /// Positions the Acc4 popup, loads the indirect-expense group's accounts, and preselects
        /// chrg4.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** alstAccount4_SelIndexChanged() ** "
        /// <summary>
        /// Puts the chosen Acc4 id into row 0, column 20.
        /// </summary>
        private void alstAccount4_SelIndexChanged()
        {
            try
            {
                dataGridView1[20, 0].Value = alstAccount4.SelId;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** alstAccount5_ShowList() ** "

        /// <summary>
        /// Positions the Acc5 popup, loads the indirect-expense group, and preselects chrg5.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** alstAccount5_SelIndexChanged() ** "
        /// <summary>
        /// Puts the chosen Acc5 id into row 0, column 21.
        /// </summary>
        private void alstAccount5_SelIndexChanged()
        {
            try
            {
                dataGridView1[21, 0].Value = alstAccount5.SelId;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** alstAccount6_ShowList() ** "

        /// <summary>
        /// Positions the Acc6 popup with a height of 315, loads the indirect-expense group, and
        /// preselects chrg6.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** alstAccount6_SelIndexChanged() ** "
        /// <summary>
        /// Puts the chosen Acc6 id into row 0, column 22.
        /// </summary>
        private void alstAccount6_SelIndexChanged()
        {
            try
            {
                dataGridView1[22, 0].Value = alstAccount6.SelId;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** alstAccount7_ShowList() ** "
        /// <summary>
        /// The Acc7 popup opens 75 pixels above gbWork's top. It loads the indirect-expense group
        /// and preselects chrg7.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** alstAccount7_SelIndexChanged() ** "
        /// <summary>
        /// Puts the chosen Acc7 id into row 0, column 23.
        /// </summary>
        private void alstAccount7_SelIndexChanged()
        {
            try
            {
                dataGridView1[23, 0].Value = alstAccount7.SelId;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** dataGridView1_CellEnter() ** "
        /// <summary>
        /// Switches the whole grid between read-only and editable as the current cell moves. Only
        /// bill rows, and within them columns above 10 other than 31, can be edited.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell CurrCell = dataGridView1.CurrentCell;
                int MaxRow;
                int Colnmindex;
                int Rowindex;

                

                MaxRow = dataGridView1.Rows.Count;
                Colnmindex = CurrCell.ColumnIndex;
                Rowindex = CurrCell.RowIndex;

                // The hidden id row, the two on-account rows and the final totals row are never
                // editable.
                if (Rowindex == 0 || Rowindex == 1 || Rowindex == 2 || Rowindex == MaxRow - 1)
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }
                else if (Colnmindex == 1 || Colnmindex == 31 || Colnmindex  <= 10
                    || Colnmindex == dataGridView1.Columns.Count)
                {
                    // Flag, checkbox, id, name and bill columns (0 to 10) and the remarks column
                    // stay read-only.
                    dataGridView1.ReadOnly = true;
                    return;
                }
                else
                {
                    // The remaining columns of bill rows accept typed amounts.
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** dataGridView1_CellValueChenged() ** "


        /// <summary>
        /// Recalculates the grid after a user edit. The flag is lowered during the work so the
        /// calculation's own cell writes do not call this handler again.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                     blnGridChanged = false;
                    AmiGridView.RcptPymtGridCalculateAgency_New(ref dataGridView1);
                    FillAmtTextfromGrid();
                    blnGridChanged = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** FillAmtTextfromGrid() ** "

        /// <summary>
        /// Sums the pending amount (column 13) of every ticked bill row into txtAdjustAmt. Example:
        /// ticked rows pending 600 and 700 give 1300.
        /// </summary>
        public void FillAmtTextfromGrid()
        {
            try
            {
                double Tot = 0;

                for (int K = dataGridView1.Rows.Count, i = 3; i < K - 1; i++)
                {

                    double Amt = 0;
                 
                    // Used while loading for edit: rows with a paid amount other than "0" are
                    // ticked, so the stored allocation shows as selected.
                    if (!CalculateFlag)
                    {
                        double Amt1 = 0;
                        Amt1 = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        if (dataGridView1[26, i].Value.ToString() != "0")
                        {
                            dataGridView1[1, i].Value = true;
                        }
                    }
               
                    // An unset checkbox value converts to false, so such rows are left out of the
                    // sum.
                    if (Convert.ToBoolean(dataGridView1[1, i].Value))
                    {
                        Amt = Convert.ToDouble(dataGridView1[13, i].Value.ToString());
                        Tot = Tot + Convert.ToDouble(dataGridView1[13, i].Value.ToString());


                    }
                    
                }
                // This fires txtAdjustAmt_TextChanged, which redistributes only while
                // CalculateFlag is true.
                txtAdjustAmt.Text = Tot.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** TotalCommissionAmt() ** "

        /// <summary>
        /// For each row from 3 to the end, puts bank plus cash (columns 16 and 17) into column 28
        /// and that amount times the rate in column 29 over 100 into column 30. It also puts the
        /// running sum of column 22 into txtAmt6. Example: 400 + 100 at 2 gives 500 and 10.
        /// </summary>
        public void TotalCommissionAmt()
        {
            try
            {
                double Tot = 0;

                for (int K = dataGridView1.Rows.Count, i = 3; i < K; i++)
                {
                    double Amt = 0;
                    double CPer = 0;

                    if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                    {
                        Amt = Amt + Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                    }
                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                    {
                        Amt = Amt + Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                    }

                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                    {
                        Tot = Tot + Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                        // Setting txtAmt6 fires its TextChanged handler, which copies the value
                        // into row 1 and recomputes the total.
                        txtAmt6.Text = Tot.ToString();
                    }

                    dataGridView1[28, i].Value = Amt;
                    if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                    {
                        CPer = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                    }

                    double Comm = 0;
                    Comm = (Amt * CPer) / 100;
                    dataGridView1[30, i].Value = Comm;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " txtAmt1_KeyPress "
        /// <summary>
        /// Allows digits, backspace, and one decimal point. For example, once the text is "12.5", a
        /// second '.' is refused while digits are still accepted.
        /// </summary>
        private void txtAmt1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtBankAmt.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " txtAmt2_KeyPress "


        /// <summary>
        /// Same filter for the Acc2 amount: digits, backspace and one point.
        /// </summary>
        private void txtAmt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt2.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " txtAmt3_KeyPress "

        /// <summary>
        /// Same filter for the Acc3 amount.
        /// </summary>
        private void txtAmt3_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt3.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " txtAmt4_KeyPress "
        /// <summary>
        /// Same filter for the Acc4 amount.
        /// </summary>
        private void txtAmt4_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt4.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " txtamt5_KeyPress "
        /// <summary>
        /// Same filter for the Acc5 amount.
        /// </summary>
        private void txtamt5_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt5.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " txtamt6_KeyPress "

        /// <summary>
        /// Same filter for the Acc6 amount.
        /// </summary>
        private void txtamt6_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt6.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " txtamt7_KeyPress "

        /// <summary>
        /// Same filter for the Acc7 amount.
        /// </summary>
        private void txtamt7_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt7.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** cmbCashBank_SelectedIndexChanged() ** "

        /// <summary>
        /// Wired to the bank combo's SelectedIndexChanged event. The bank id is read from the combo
        /// only when saving.
        /// </summary>
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion 
      
        #region " ** txtRcptNo_TextChanged() ** "
        /// <summary>
        /// Mirrors the typed number into txtPvoucherNo and builds the display number as "PC-" plus
        /// what GetVoucherNumber returns for it. An empty box empties both.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();

                if (txtRcptNo.Text != "" )
                {
                    // The box accepts only digits and at most 5 of them, so this conversion gets
                    // an int.
                    int no = Convert.ToInt32(txtRcptNo.Text.ToString());

                    txtRcptNumber.Text = "PC-" + ObjPYMTAgencyDL.GetVoucherNumber(no);

                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** btnBank_Click() ** "

        /// <summary>
        /// Opens the bank detail dialog and takes back its lines and total. txtBankAmt is
        /// read-only, so this dialog is how the bank amount is set.
        /// </summary>
        private void btnBank_Click(object sender, EventArgs e)
        {
            try
            {
                frmBankAmt FrmBankAmtNew;
                FrmBankAmtNew = new frmBankAmt();
                // Lines entered earlier are handed in so the dialog reopens with them.
                if (ObjreferenceDLst.Count > 0)
                {
                    FrmBankAmtNew.lstRefD = ObjreferenceDLst;
                }

                if (SaveFlag == "New")
                {
                    FrmBankAmtNew.SaveFlag = "New";

                    if (txtBankAmt.Text.Length > 0)
                    {
                        FrmBankAmtNew.TotalAmt = Convert.ToDouble(txtBankAmt.Text.ToString());
                    }

                }
                else if (SaveFlag == "Edit")
                {
                    FrmBankAmtNew.SaveFlag = "Edit";
                    // In Edit mode the dialog also gets the voucher id.
                    FrmBankAmtNew.Id = Convert.ToInt64(ReceiptId);
                    if (txtBankAmt.Text != null && txtBankAmt.Text.ToString() != "")
                    {
                        FrmBankAmtNew.TotalAmt = System.Convert.ToDouble(txtBankAmt.Text.ToString());
                    }
                }
                FrmBankAmtNew.Type = "PYMT";
                // Modal, so the list and total below are read only after the dialog closes.
                FrmBankAmtNew.ShowDialog();
                // The returned list always replaces the stored one, and is later passed to
                // SaveWELNEFEN.
                ObjreferenceDLst = FrmBankAmtNew.lstRefD;

                // No lines means no bank amount, so the box is set to "0". Either way its
                // TextChanged handler updates the grid and the total.
                if (FrmBankAmtNew.lstRefD.Count > 0)
                {
                    double Amt1;
                    Amt1 = FrmBankAmtNew.TotalAmt;
                    txtBankAmt.Text = Amt1.ToString();
                }
                else
                {
                    txtBankAmt.Text = "0";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** txtCashAmt_KeyPress() ** "

        /// <summary>
        /// Same digit, backspace and single-point filter for the cash amount.
        /// </summary>
        private void txtCashAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtCashAmt.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** txtCashAmt_TextChanged() ** "
        /// <summary>
        /// Mirrors the cash amount into grid row 1, column 17, then recomputes the total.
        /// </summary>
        private void txtCashAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtCashAmt.Text.Length > 0) dataGridView1[17, 1].Value = double.Parse(txtCashAmt.Text); else dataGridView1[17, 1].Value = 0;

                    Total_Receipt_Amount();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
 
        #region " ** dataGridView1_CellContentClick() ** "

        /// <summary>
        /// Wired to the grid's CellContentClick event. Ticking is handled through value changes
        /// instead.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        #endregion

        #region " ** alstSupp_ShowList() ** "
        /// <summary>
        /// Places the supplier popup relative to gbWork, sizes it at 420 by 350, and limits it to
        /// the supplier group.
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
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** alstSupp_SelIndexChanged() ** "
        /// <summary>
        /// Fills the supplier group picker with the supplier's main party and blanks the customer.
        /// Pending bills are read only once a customer is chosen or Refresh is pressed.
        /// </summary>
        private void alstSupp_SelIndexChanged()
        {
            try
            {

                alstSuppGroup.SelText = "";
                alstSuppGroup.SelId = 0;
                long GrpId = 0;
                alstSuppGroup.SelText = Program.ObjAccountDL.Get_MainPartyName(alstSupp.SelId, ref GrpId);
                // The group id from Get_MainPartyName is what Read_PendingBill and
                // Read_PendingonAccount require to be positive.
                alstSuppGroup.SelId = Convert.ToInt32(GrpId);


                //Customer
                alstCustomer.SelText = "";
                alstCustomer.SelId = 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** Read_PendingBill() ** "

        /// <summary>
        /// Reloads the grid with the pending bills between the chosen supplier and customer. It
        /// runs only while CustIndexChange is true. Without a supplier group it leaves an empty
        /// grid.
        /// </summary>
        public void Read_PendingBill()
        {
            try
            {
                if (CustIndexChange)
                {
                    if (alstSuppGroup.SelId > 0)
                    {
                        List<referenceM> lstRefM;
                        referenceM ObjReferenceM;
                        lstRefM = new List<referenceM>();
                        ObjReferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                        List<ABM6_Account.Account> LstAcc = new List<ABM6_Account.Account>();
                        // Builds a comma list of the supplier party's account ids, falling back to
                        // the supplier's own id when the party has none. Example: a party with
                        // accounts 101 and 102 gives "101,102".
                        LstAcc = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstSuppGroup.SelId.ToString());
                        string SupplierIdStr = "";
                        int SplIdCount = 0;
                        for (int i = 0; i < LstAcc.Count; i++)
                        {
                            SupplierIdStr = SupplierIdStr + LstAcc[i].AccDetails.AccID__AD_AccId + ",";
                            SplIdCount++;
                        }
                        if (SplIdCount > 0)
                        {
                            SupplierIdStr = SupplierIdStr.Substring(0, SupplierIdStr.Length - 1);
                        }
                        else
                        {
                            SupplierIdStr = alstSupp.SelId.ToString();
                        }



                        string CustIdStr = "";
                        SplIdCount = 0;

                        // The customer list is built the same way from the customer group. It
                        // stays empty when no group is set.
                        if (alstCustomerGroup.SelId != 0)
                        {

                            LstAcc = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstCustomerGroup.SelId.ToString());

                            for (int i = 0; i < LstAcc.Count; i++)
                            {
                                CustIdStr = CustIdStr + LstAcc[i].AccDetails.AccID__AD_AccId + ",";
                                SplIdCount++;
                            }
                            if (SplIdCount > 0)
                            {
                                CustIdStr = CustIdStr.Substring(0, CustIdStr.Length - 1);
                            }
                            else
                            {
                                CustIdStr = alstCustomer.SelId.ToString();
                            }
                        }
                        // A selected customer or supplier narrows its list to that single id, so
                        // the query sees just the picked accounts.
                        if (alstCustomer.SelId > 0)
                        {
                            CustIdStr = alstCustomer.SelId.ToString();
                        }

                        if (alstSupp.SelId > 0)
                        {
                            SupplierIdStr = alstSupp.SelId.ToString();
                        }
                        
                        // Fetches the pending references for the customer and supplier id lists.
                        lstRefM = ObjReferenceM.Read_Pending_AgencyreferencesBRIBERIO_08_03_2021(CustIdStr, SupplierIdStr);                    

                        int RowCount = lstRefM.Count;

                        // The grid is rebuilt before inserting, which also sets blnGridChanged to
                        // true.
                        Set_DataGridView();
                        for (int K = RowCount, i = 0; i < K; i++)
                        {
                            // Lowered for each row so filling its cells does not recalculate.
                            blnGridChanged = false;
                            int Index = dataGridView1.Rows.Count - 1;
                            // Each bill goes just above the last row, which stays at the bottom
                            // for totals.
                            dataGridView1.Rows.Insert(Index, 1);
                            dataGridView1[0, Index].Value = "I";

                            DataGridViewCheckBoxCell dcc = new DataGridViewCheckBoxCell();
                            dataGridView1.Rows[Index].Cells[1] = dcc;
                            dataGridView1[1, Index].Value = false;
                            dataGridView1[2, Index].Value = lstRefM[i].Id__R_Id;
                            dataGridView1[3, Index].Value = lstRefM[i].Type__R_Type;
                            dataGridView1[4, Index].Value = lstRefM[i].No__R_No;
                            dataGridView1[5, Index].Value = lstRefM[i].Acc2Id__R_Acc2Id;
                            dataGridView1[6, Index].Value = lstRefM[i].Date__R_Date.ToShortDateString();
                            dataGridView1[7, Index].Value = lstRefM[i].Acc1Name;
                            dataGridView1[8, Index].Value = lstRefM[i].AccId__R_AccId;
                            dataGridView1[9, Index].Value = lstRefM[i].AccName;
                            dataGridView1[10, Index].Value = lstRefM[i].AgentId__R_AgentId;

                            // Raised before the last bill's amount cells are written. Those writes
                            // trigger dataGridView1_CellValueChanged, so the final recalculation
                            // sees every bill in place.
                            if ((RowCount - 1) == i)
                            {
                                blnGridChanged = true;
                            }
                            dataGridView1[11, Index].Value = lstRefM[i].Amount__R_Amt;
                            dataGridView1[12, Index].Value = lstRefM[i].TotalAmountRcvd;
                            dataGridView1[13, Index].Value = lstRefM[i].AmountPending;

                            dataGridView1[31, Index].Value = lstRefM[i].Remarks__R_Remarks;
                            dataGridView1.Rows[Index].DefaultCellStyle.BackColor = Color.Pink;
                        }
                    }
                    else
                    {
                        // With no supplier group the grid is reset to its empty layout.
                        Set_DataGridView();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** Read_PendingonAccount() ** "

        /// <summary>
        /// Shows the supplier's pending on-account payment total in txtOnAccPayment. It builds the
        /// same supplier and customer id lists as Read_PendingBill and runs only while
        /// CustIndexChange is true and a supplier group is set.
        /// </summary>
        public void Read_PendingonAccount()
        {
            try
            {
                if (CustIndexChange)
                {
                    if (alstSuppGroup.SelId > 0)
                    {
                        List<ABM6_Account.Account> LstAcc = new List<ABM6_Account.Account>();
                        LstAcc = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstSuppGroup.SelId.ToString());
                        string SupplierIdStr = "";
                        int SplIdCount = 0;
                        for (int i = 0; i < LstAcc.Count; i++)
                        {
                            SupplierIdStr = SupplierIdStr + LstAcc[i].AccDetails.AccID__AD_AccId + ",";
                            SplIdCount++;
                        }
                        if (SplIdCount > 0)
                        {
                            SupplierIdStr = SupplierIdStr.Substring(0, SupplierIdStr.Length - 1);
                        }
                        else
                        {
                            SupplierIdStr = alstSupp.SelId.ToString();
                        }

                        string CustIdStr = "";
                        SplIdCount = 0;

                        if (alstCustomerGroup.SelId != 0)
                        {

                            LstAcc = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstCustomerGroup.SelId.ToString());

                            for (int i = 0; i < LstAcc.Count; i++)
                            {
                                CustIdStr = CustIdStr + LstAcc[i].AccDetails.AccID__AD_AccId + ",";
                                SplIdCount++;
                            }
                            if (SplIdCount > 0)
                            {
                                CustIdStr = CustIdStr.Substring(0, CustIdStr.Length - 1);
                            }
                            else
                            {
                                CustIdStr = alstCustomer.SelId.ToString();
                            }
                        }
                        if (alstCustomer.SelId > 0)
                        {
                            CustIdStr = alstCustomer.SelId.ToString();
                        }

                        if (alstSupp.SelId > 0)
                        {
                            SupplierIdStr = alstSupp.SelId.ToString();
                        }
                         
                        referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                        double TotAmt = 0;
                        double Bal = 0;
                        // The query is run with type "P" and returns the total that is displayed.
                        TotAmt = ObjreferenceM.Read_Pending_OnAcc_PYMT(CustIdStr, SupplierIdStr, "P",ref Bal);
                        txtOnAccPayment.Text = TotAmt.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** dataGridView1_EditingControlShowing()() "

        /// <summary>
        /// Every editing control except the remarks column gets the shared digit filter. Column 31
        /// accepts free text.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentCell.ColumnIndex == 31)
                {
                }
                else
                {
               
                    e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** alstAccount9_ShowList() ** "

        /// <summary>
        /// The Acc9 popup opens 75 pixels above gbWork's top. It loads the indirect-expense group
        /// and preselects chrg9.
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
                        alstAccount9.SelId = Convert.ToInt32(alstAccount9.Items[i].Value);
                        alstAccount9.SelText = alstAccount9.Items[i].Text;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " ** alstAccount9_SelIndexChanged() ** "
        /// <summary>
        /// Puts the chosen Acc9 id into row 0, column 24.
        /// </summary>
        private void alstAccount9_SelIndexChanged()
        {
            try
            {
                dataGridView1[24, 0].Value = alstAccount9.SelId;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        #region " ** txtAmt9_TextChanged() ** "

        /// <summary>
        /// Mirrors the Acc9 amount into row 1, column 24, then recomputes the total. Errors here
        /// are logged only, without a message box.
        /// </summary>
        private void txtAmt9_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt9.Text.Length > 0) dataGridView1[24, 1].Value = Convert.ToDouble(txtAmt9.Text.ToString()); else dataGridView1[24, 1].Value = 0;

                    Total_Receipt_Amount();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** txtAmt9_KeyPress() ** "

        /// <summary>
        /// Like the other amount filters but also accepts '-', so an Acc9 amount can be typed as
        /// negative.
        /// </summary>
        private void txtAmt9_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt9.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && e.KeyChar != 45)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46) && e.KeyChar != 45)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** chkshow_CheckedChanged() ** "

        /// <summary>
        /// Reruns the supplier selection handler, refreshing the supplier group and blanking the
        /// customer.
        /// </summary>
        private void chkshow_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                alstSupp_SelIndexChanged();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " ** SetAmount_InGrid() ** "

        /// <summary>
        /// Spreads the bank, cash and extra-account amounts over the ticked bills in grid order. It
        /// fills each bill's pending amount from the pools in the fixed order bank, cash, then
        /// columns 18 to 22 and 24, then recalculates the grid. Unticked bill rows get zeros.
        /// </summary>
        public void SetAmount_InGrid()
        {
            try
            {
                double dblBank, dbCash, dblDindirect, dblIndirect, dblOthers, dblRtn, dblLoadExp, dblInterest;

                dblBank = 0;
                dbCash = 0;
                dblDindirect = 0;
                dblIndirect = 0;
                dblOthers = 0;
                dblRtn = 0;
                dblLoadExp = 0;
                dblInterest = 0;

                // Lowered so the many cell writes below do not each start a recalculation.
                blnGridChanged = false;

                int RowCount;
                RowCount = dataGridView1.Rows.Count;

                // Nothing to spread when the grid is empty, for example right after Clear_Fields.
                if (RowCount == 0)
                {
                    return;
                }

                // Bank and cash pools come from the boxes. The other pools come from grid row 1,
                // which the amount boxes mirror.
                if (txtBankAmt.Text != null && txtBankAmt.Text.ToString() != "")
                {
                    dblBank = System.Convert.ToDouble(txtBankAmt.Text.ToString());
                }
                if (txtCashAmt.Text != null && txtCashAmt.Text.ToString() != "")
                {
                    dbCash = System.Convert.ToDouble(txtCashAmt.Text.ToString());
                }

                if (dataGridView1[18, 1].Value != null && dataGridView1[18, 1].Value.ToString() != "")
                {
                    dblDindirect = System.Convert.ToDouble(dataGridView1[18, 1].Value.ToString());
                }
                if (dataGridView1[19, 1].Value != null && dataGridView1[19, 1].Value.ToString() != "")
                {
                    dblIndirect = System.Convert.ToDouble(dataGridView1[19, 1].Value.ToString());
                }
                if (dataGridView1[20, 1].Value != null && dataGridView1[20, 1].Value.ToString() != "")
                {
                    dblOthers = System.Convert.ToDouble(dataGridView1[20, 1].Value.ToString());
                }
                if (dataGridView1[21, 1].Value != null && dataGridView1[21, 1].Value.ToString() != "")
                {
                    dblRtn = System.Convert.ToDouble(dataGridView1[21, 1].Value.ToString());
                }
                if (dataGridView1[22, 1].Value != null && dataGridView1[22, 1].Value.ToString() != "")
                {
                    dblLoadExp = System.Convert.ToDouble(dataGridView1[22, 1].Value.ToString());
                }
                if (dataGridView1[24, 1].Value != null && dataGridView1[24, 1].Value.ToString() != "")
                {
                    dblInterest = System.Convert.ToDouble(dataGridView1[24, 1].Value.ToString());
                }

                // Only bill rows are visited, from row 3 up to but not including the last row.
                for (int K = dataGridView1.Rows.Count, i = 3; i < K - 1; i++)
                {

                    double Amt = 0;

                    // Each ticked row's allocation is cleared before refilling, so earlier splits
                    // never add up. Column 23 (Acc7) is neither cleared nor filled here.
                    if (Convert.ToBoolean(dataGridView1[1, i].Value))
                    {
                        dataGridView1[16, i].Value = 0;
                        dataGridView1[17, i].Value = 0;
                        dataGridView1[18, i].Value = 0;
                        dataGridView1[19, i].Value = 0;
                        dataGridView1[20, i].Value = 0;
                        dataGridView1[21, i].Value = 0;
                        dataGridView1[22, i].Value = 0;
                        dataGridView1[24, i].Value = 0;


                        // The pending amount in column 13 is what the pools must cover.
                        Amt = Convert.ToDouble(dataGridView1[13, i].Value.ToString());
                        // With OthersOperator "-" and a positive Acc9 pool, that pool is added to
                        // the amount this bill can absorb.
                        if (dblInterest > 0)
                        {
                            if (OthersOperator == "-")
                            {
                                Amt = Amt + dblInterest;
                            }
                        }
                        // Pools are used in this order, each reduced by what it gives. Example:
                        // bank 1000 against pending 600 and 700 pays 600, then 400 of the second
                        // bill, and cash pays its remaining 300.
                        Set_Value(ref Amt, ref dblBank, 16, i);
                        Set_Value(ref Amt, ref dbCash, 17, i);
                        Set_Value(ref Amt, ref dblDindirect, 18, i);
                        Set_Value(ref Amt, ref dblIndirect, 19, i);
                        Set_Value(ref Amt, ref dblOthers, 20, i);
                        Set_Value(ref Amt, ref dblRtn, 21, i);
                        Set_Value(ref Amt, ref dblLoadExp, 22, i);
                        Set_Value(ref Amt, ref dblInterest, 24, i);
                    }
                    else
                    {
                        // Unticked rows have all their allocation columns zeroed.
                        dataGridView1[16, i].Value = 0;
                        dataGridView1[17, i].Value = 0;
                        dataGridView1[18, i].Value = 0;
                        dataGridView1[19, i].Value = 0;
                        dataGridView1[20, i].Value = 0;
                        dataGridView1[21, i].Value = 0;
                        dataGridView1[22, i].Value = 0;
                        dataGridView1[24, i].Value = 0;
                    }


                }
                // Recalculates once with the flag lowered, then re-enables edit-driven
                // recalculation.
                blnGridChanged = false;
                AmiGridView.RcptPymtGridCalculateAgency_New(ref dataGridView1);
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion 

        #region " ** Set_Value() ** "
        /// <summary>
        /// Moves as much of the pool dblAmount as the bill's PendingAmt needs into the given cell
        /// and lowers both by that share. Example: pool 500 and pending 300 write 300 and leave the
        /// pool at 200. With no pending amount left, nothing is written.
        /// </summary>
        public void Set_Value(ref double PendingAmt, ref double dblAmount, int ColumnIndex, int RowIndex)
        {
            if (PendingAmt > 0)
            {
                if (dblAmount > PendingAmt)
                {
                    // The pool covers the bill in full: the cell gets the pending amount as text,
                    // and the pool keeps the rest.
                    dataGridView1[ColumnIndex, RowIndex].Value = PendingAmt.ToString();
                    dblAmount = dblAmount - PendingAmt;
                    PendingAmt = 0;
                }
                else
                {
                    // The pool is used up: all of it goes to this bill, and the bill keeps the
                    // shortfall as pending.
                    dataGridView1[ColumnIndex, RowIndex].Value = dblAmount;
                    PendingAmt = PendingAmt - dblAmount;
                    dblAmount = 0;
                }

            }

        }

        #endregion

        #region " txtRcptNo_KeyPress "

        /// <summary>
        /// Accepts digits and backspace only, so txtRcptNo_TextChanged and the save can convert the
        /// number.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Any change of the total redistributes the amounts over the ticked bills.
        /// </summary>
        private void txtTotalAmount_TextChanged(object sender, EventArgs e)
        {
            SetAmount_InGrid();
        }

        /// <summary>
        /// Ticking rows changes the adjust amount. The amounts are redistributed unless a voucher
        /// is being loaded for editing (CalculateFlag false).
        /// </summary>
        private void txtAdjustAmt_TextChanged(object sender, EventArgs e)
        {
            if (CalculateFlag)
            {
                SetAmount_InGrid();
            }
        }

        /// <summary>
        /// Opens the GR detail dialog seeded with earlier lines and the current Acc2 amount. It
        /// takes back the list and total, puts that total into txtAmt2, and locks txtAmt2 while GR
        /// lines exist.
        /// </summary>
        private void btnGrDetails_Click(object sender, EventArgs e)
        {
            frmGRvouchersWELNEFEN FrmGRV;
            FrmGRV = new frmGRvouchersWELNEFEN();

            if (ObjreferenceGRLst.Count > 0)
            {
                FrmGRV.lstRefD = ObjreferenceGRLst;
            }

            if (SaveFlag == "New")
            {
                FrmGRV.SaveFlag = "New";

                if (txtAmt2.Text.Length > 0)
                {
                    FrmGRV.TotalAmt = Convert.ToDouble(txtAmt2.Text.ToString());
                }

            }
            else if (SaveFlag == "Edit")
            {
                FrmGRV.SaveFlag = "Edit";
                // In Edit mode the dialog also gets the voucher id.
                FrmGRV.Id = Convert.ToInt64(ReceiptId);
                if (txtAmt2.Text != null && txtAmt2.Text.ToString() != "")
                {
                    FrmGRV.TotalAmt = System.Convert.ToDouble(txtAmt2.Text.ToString());
                }
            }
            FrmGRV.Type = "GR";
            // Modal, so the list and total are read only after it closes.
            FrmGRV.ShowDialog();
            ObjreferenceGRLst = FrmGRV.lstRefD;

            // No GR lines means no Acc2 amount, so the box is reset to "0".
            if (FrmGRV.lstRefD.Count > 0)
            {
                double Amt1;
                Amt1 = FrmGRV.TotalAmt;               
                txtAmt2.Text = Amt1.ToString();
            }
            else
            {
                txtAmt2.Text = "0";
            }

            if (ObjreferenceGRLst.Count > 0)
            {
                txtAmt2.Enabled = false;
            }
            else
            {
                txtAmt2.Enabled = true;
            }
        }

        /// <summary>
        /// Resets the selections shared through Program.oGlobal and puts a new instance into
        /// Program.frmZPaymentNew, so that field no longer refers to this closed form.
        /// </summary>
        private void frmPaymentGPANew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPaymentNew = new frmPaymentGPANew();
        }

        /// <summary>
        /// Fills the customer group picker with the customer's main party, then reloads the pending
        /// bills and the on-account total for the new pair.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                alstCustomerGroup.SelText = "";
                alstCustomerGroup.SelId = 0;
                 long GrpId = 0;
                alstCustomerGroup.SelText = Program.ObjAccountDL.Get_MainPartyName(alstCustomer.SelId, ref GrpId);
                alstCustomerGroup.SelId = Convert.ToInt32(GrpId);
                Read_PendingBill();
                Read_PendingonAccount();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads pending bills, then copies the box amounts back into grid row 1, because
        /// Set_DataGridView zeroed that row. Finally it recomputes the total.
        /// </summary>
        private void btnReferesh_Click(object sender, EventArgs e)
        {
            try
            {
                Read_PendingBill();
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtBankAmt.Text.Length > 0) dataGridView1[16, 1].Value = double.Parse(txtBankAmt.Text); else dataGridView1[16, 1].Value = 0;
                    if (txtCashAmt.Text.Length > 0) dataGridView1[17, 1].Value = double.Parse(txtCashAmt.Text); else dataGridView1[17, 1].Value = 0;
                    if (txtAmt2.Text.Length > 0) dataGridView1[18, 1].Value = Convert.ToDouble(txtAmt2.Text.ToString()); else dataGridView1[18, 1].Value = 0;
                    if (txtAmt3.Text.Length > 0) dataGridView1[19, 1].Value = Convert.ToDouble(txtAmt3.Text.ToString()); else dataGridView1[19, 1].Value = 0;
                    if (txtAmt4.Text.Length > 0) dataGridView1[20, 1].Value = Convert.ToDouble(txtAmt4.Text.ToString()); else dataGridView1[20, 1].Value = 0;
                    if (txtAmt5.Text.Length > 0) dataGridView1[21, 1].Value = Convert.ToDouble(txtAmt5.Text.ToString()); else dataGridView1[21, 1].Value = 0;
                    if (txtAmt6.Text.Length > 0) dataGridView1[22, 1].Value = Convert.ToDouble(txtAmt6.Text.ToString()); else dataGridView1[22, 1].Value = 0;
                    if (txtAmt9.Text.Length > 0) dataGridView1[24, 1].Value = Convert.ToDouble(txtAmt9.Text.ToString()); else dataGridView1[24, 1].Value = 0;
               
                    Total_Receipt_Amount();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The preview option is shown only while printing is ticked.
        /// </summary>
        private void chkPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPrint.Checked)
            {
                chkPrintPreview.Visible = true;
            }
            else
            {
                chkPrintPreview.Visible = false;
            }
        }

        /// <summary>
        /// Copies the remarks text into column 31 of every ticked bill row, which
        /// Set_TransactionData saves as each reference's remarks. Recalculation is held off during
        /// the copy, and errors are ignored.
        /// </summary>
        private void txtRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int RCount;

                RCount = dataGridView1.Rows.Count;
                blnGridChanged = false;
                for (int i = 3; i < RCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[1, i].Value))
                    {
                        if (dataGridView1[0, i].Value.ToString() == "I")
                        {
                            dataGridView1[31, i].Value =txtRemarks.Text.ToString ();
                        }
                    }
                }
                blnGridChanged = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same digit, backspace and single-point filter for the total box.
        /// </summary>
        private void txtTotalAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtTotalAmount.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has no body, so changing the entry date runs no code here.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the Issues box's TextChanged event and does nothing. The text is read when
        /// Set_DataObject builds the voucher.
        /// </summary>
        private void txtIsues_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
