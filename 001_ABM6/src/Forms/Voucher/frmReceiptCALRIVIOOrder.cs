/*
 * Runs a receipt entry form that takes one payment from a client against that client's pending
 * orders and saves it as an RCPTO voucher. The cash or bank amount and four extra amounts typed
 * into text boxes are mirrored into fixed grid rows. Picking a client loads one grid row per
 * pending order so the payment can be allocated. blnGridChanged and TFlag decide when grid edits
 * trigger AmiGridView.RcptPymtGridCalculateCALRIVIO and when column sums are copied back into the
 * text boxes. Saving runs ValidateNew, then Set_DataObject, which calls Set_TransactionData and
 * Set_reference_transactionData to build the voucher and its reference records before
 * Save_Receipt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using IxveRix.DataLayer;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_reference;
using ABM6_Voucher;
using System.Reflection;

namespace ABM_6.Forms.Voucher
{
    public partial class frmReceiptCALRIVIOOrder : Form
    {
        /// <summary>
        /// Zero while entering a new receipt; otherwise the id of the voucher being edited. It is
        /// passed to Validate_RcptNo, Read_PendingOrderCALRIVIO_RCPT and the read in
        /// Fill_ControlsWithData, and when above zero FillGV_New also reloads the stored per-order
        /// amounts.
        /// </summary>
        public long EditId = 0;
        /// <summary>
        /// Holds the last formatted message; every catch block builds it from the form name, the
        /// method name, the exception message and its source before showing and logging it.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// This class only ever assigns N to it, in FillGV_New; while it is N, each recalculation
        /// goes on to copy grid column sums back into txtAmt2 to txtAmt5.
        /// </summary>
        public string GridFlag = "N";
        /// <summary>
        /// Normally T. The txtAmt2 to txtAmt5 TextChanged handlers set it to F while they write
        /// into grid row 1, so the recalculation that write triggers does not call
        /// fillAmtTextfromGrid and overwrite the box being typed in.
        /// </summary>
        string TFlag = "T";
        /// <summary>
        /// Compared with New and Edit in btnSave_Click and with View in Fill_ControlsWithData. View
        /// disables the work area and the Save button; any other value makes Save skip the database
        /// call but still clear the form.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Voucher data layer on the company connection Program.MyCmp2. It supplies the next
        /// number, the number check, the read of a saved receipt and Save_Receipt.
        /// </summary>
        readonly AdvanceVoucherDL objAVoucherDL = new AdvanceVoucherDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// One voucher object reused across saves. Fill_ControlsWithData stores the record ids into
        /// it, Set_DataObject overwrites the entry fields, and Set_TransactionData adds order
        /// details taken from the grid.
        /// </summary>
        readonly vouchersAdvance ObjAvouchers = new vouchersAdvance();
        /// <summary>
        /// Gate for dataGridView1_CellValueChanged: while false, cell writes do not start a
        /// recalculation. Code that fills many cells sets it false first and true at the end, so
        /// the grid is recalculated once rather than once per cell.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Order data layer, used for the pending-order list and for the stored per-order amounts
        /// of an edited receipt.
        /// </summary>
        readonly OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Rebuilt by Set_TransactionData on each save, with one referenceM per order row whose
        /// Total is positive, and passed to Save_Receipt.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        List<referenceT> ObjreferenceTLst = new List<referenceT>();
        public string Dateflag = "F";
        Filter ObjInvoiceFilter = new Filter();
        #region Function

        public frmReceiptCALRIVIOOrder()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Checks the header in order and stops at the first failure, showing a message and
        /// focusing that control. The checks are: client chosen, payment type present, receipt
        /// number not empty and not 0, total not 0, date accepted by
        /// MyString.Validate_Date_License, and total not below the last row's BankAmt. Returns
        /// false on any failure or exception.
        /// </summary>
        bool ValidateNew()
        {
            try
            {
                bool blnResult = true;
                if (alstcustomerNew.SelId == 0)
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return blnResult = false;
                }
                if (cmbPymtType.Text.ToString() == "")
                {
                    MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbPymtType.Focus();
                    return blnResult = false;
                }

                // Only an empty box or the exact text 0 is refused here; the number itself is
                // parsed later in btnSave_Click and Set_DataObject.
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRcptNo.Focus();
                    return blnResult = false;
                }
                if (txtAmt.Text == null && txtAmt.Text.ToString() == "")
                {
                    txtAmt.Text = "0";
                }
                // This compares text, so only an exact 0 is caught here. Other zero forms such as
                // 0.00 reach btnSave_Click, whose numeric test refuses amounts of zero or less.
                if (txtAmt.Text == "0")
                {
                    MessageBox.Show("First add any Amount and then Save.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtAmt.Focus();
                    return blnResult = false;
                }
                string strResult = "";
                // The date check fills strResult with the message to show when it refuses the
                // date.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strResult))
                {
                    MessageBox.Show(strResult, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return blnResult = false;
                }
                if (!(txtAmt.Text.Length < 0))
                {
                    if (txtAmt.Text == "")
                    {
                        txtAmt.Text = "0";
                    }
                    var TAMT = Convert.ToDouble(txtAmt.Text.ToString());
                    // Writing 0 into a blank cell fires dataGridView1_CellValueChanged, which
                    // recalculates the grid if blnGridChanged is true at that moment.
                    if (dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value == null || dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value.ToString() == "")
                    {
                        dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    }
                    // Example: a txtAmt of 1000 against a last-row BankAmt of 1200 refuses the
                    // save, while 1200 against 1200 passes.
                    if (TAMT < Convert.ToDouble(dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value.ToString()))
                    {
                        MessageBox.Show("You can Not Save This Record Your Bank Amount Is Not Equal with AdjustAmt", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtAmt.Focus();
                        return blnResult = false;
                    }
                }
                return blnResult;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// Validates, checks every amount and account pairing, confirms the receipt number is free,
        /// builds the objects and saves. An Edit save closes the form; after either kind of save,
        /// Clear_Controls resets the form for the next entry.
        /// </summary>
        void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                Int64 Result = 0;
                if (!ValidateNew())
                {
                    return;
                }
                // txtAmt is the sum of all five amounts and txtAmt1 is the cash or bank part. Both
                // must be greater than zero, so a receipt made only of commission, TDS or charges
                // is refused. Text that is not a number throws and lands in the catch.
                if (txtAmt.Text.Length > 0)
                {
                    if (Convert.ToDouble(txtAmt.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Amount must be greater than zero...");
                        txtAmt.Focus();
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Amount must be greater than zero...");
                    txtAmt.Focus();
                    return;
                }
                if (txtAmt1.Text.Length > 0)
                {
                    if (Convert.ToDouble(txtAmt1.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Amount must be greater than zero...");
                        txtAmt1.Focus();
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Amount must be greater than zero...");
                    txtAmt1.Focus();
                    return;
                }
                // Each extra amount that is not blank and not the text 0 needs its account. The
                // account boxes start with company defaults from Clear_Controls, so this only
                // stops the save when that account's SelId is 0.
                if (txtAmt2.Text.ToString() != "" && txtAmt2.Text.ToString() != "0")
                {
                    if (alstAccount2.SelId == 0)
                    {
                        MessageBox.Show("Select any Account  ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); alstAccount2.Focus();
                        return;
                    }
                }
                if (txtAmt3.Text.ToString() != "" && txtAmt3.Text.ToString() != "0")
                {
                    if (alstAccount3.SelId == 0)
                    {
                        MessageBox.Show("Select any Account  ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); alstAccount3.Focus();
                        return;
                    }
                }
                if (txtAmt4.Text.ToString() != "" && txtAmt4.Text.ToString() != "0")
                {
                    if (alstAccount4.SelId == 0)
                    {
                        MessageBox.Show("Select any Account . ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); alstAccount4.Focus();
                        return;
                    }
                }
                if (txtAmt5.Text.ToString() != "" && txtAmt5.Text.ToString() != "0")
                {
                    if (alstAccount5.SelId == 0)
                    {
                        MessageBox.Show("Select any Account . ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); alstAccount5.Focus();
                        return;
                    }
                }
                // txtRcptNo accepts only digits and has MaxLength 5, so the parse fits an int.
                // EditId is passed with the number and the RCPTO type, and a false result is
                // treated as the number already being used.
                var intVchNo = int.Parse(txtRcptNo.Text.ToString());
                bool check = objAVoucherDL.Validate_RcptNo(intVchNo, EditId, "RCPTO");
                if (!check)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); txtRcptNo.Focus(); return;
                }
                // Must run before either save: it fills ObjAvouchers and rebuilds
                // ObjreferenceMLst, which Save_Receipt receives as its third argument.
                Set_DataObject();
                if (SaveFlag == "New")
                {
                    ObjAvouchers.SaveFlag = SaveFlag;
                    Result = objAVoucherDL.Save_Receipt(ObjAvouchers, SaveFlag, ObjreferenceMLst);
                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
                else if (SaveFlag == "Edit")
                {
                    ObjAvouchers.SaveFlag = SaveFlag;
                    // The update targets the row whose V_Id was stored into ObjAvouchers by
                    // Fill_ControlsWithData.
                    ObjAvouchers.WhereCondition = "  V_Id=" + ObjAvouchers.ID__V_Id;
                    Result = objAVoucherDL.Save_Receipt(ObjAvouchers, SaveFlag, ObjreferenceMLst);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // Close runs before Clear_Controls below, so the reset also runs on the form
                    // that is closing.
                    this.Close();
                }
                Clear_Controls();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints a voucher through report rows keyed on this machine's MacId. The old rows for the
        /// MacId are deleted first, then rows for voucher Id are inserted with type EXPENSE and
        /// flag Y. Voucher.rpt is then shown from the report path, with the MacId as its first
        /// item.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                char cashBank = 'Y';
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "EXPENSE", cashBank);
                string ReportName = "Voucher.rpt";
                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = ReportName.ToString();
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                string[] values = new string[10];
                values[0] = Program.oGlobal.MacId.ToString();
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the form into ObjAvouchers as an RCPTO voucher of entry type RECEIPT, then calls
        /// Set_TransactionData for the order details. Errors are caught, shown and logged here
        /// rather than passed to btnSave_Click.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjAvouchers.UserId__V_UserId = Program.UserId;
                ObjAvouchers.Year__V_Year = Program.CurrentYear;
                ObjAvouchers.EntryType__V_EntryType = "RECEIPT";
                ObjAvouchers.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjAvouchers.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjAvouchers.VoucherType__V_Type = "RCPTO";
                // Formatting as dd/MM/yyyy and parsing back keeps only the calendar date and drops
                // the time; the parse follows the current culture's date order.
                ObjAvouchers.VoucherDate__V_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                ObjAvouchers.AccountId__V_AccId = alstcustomerNew.SelId;
                ObjAvouchers.Amount__V_Amt = Convert.ToDouble(txtAmt.Text);
                ObjAvouchers.Remarks__V_Remarks = txtRemarks.Text;
                ObjAvouchers.Prefix__V_Prefix = cmbType.Text;

                // Cheque number, drawn-on and branch are blanked first. The cheque number stays
                // blank unless one is entered, while drawn-on and branch are then copied as they
                // are, even for a cash account whose cheque group is hidden.
                ObjAvouchers.ChqNo__V_ChqNo = ""; ObjAvouchers.DrawnOn__V_DrawnOn = ""; ObjAvouchers.Branch__V_Branch = "";
                if (txtchqNo.Text != null && txtchqNo.Text.ToString() != "") 
                {
                    ObjAvouchers.ChqNo__V_ChqNo = txtchqNo.Text.ToString(); 
                }
                // The cheque date is always taken from the picker, which Clear_Controls sets to
                // today.
                ObjAvouchers.ChqDate__V_ChqDate = DateTime.Parse(dtpChqDate.Value.ToString("dd/MM/yyyy"));
                ObjAvouchers.DrawnOn__V_DrawnOn = txtDrawnOn.Text.ToString();
                ObjAvouchers.Branch__V_Branch = txtBranch.Text.ToString();

                // A RECEIPT has no suffix. The only other type, ADVANCE, takes the advance type
                // text, which is the single item added by Fill_ComboTypeOfAdvance.
                if (cmbType.Text == "RECEIPT")
                {
                    ObjAvouchers.Suffix__V_Suffix = "";
                }
                else
                {
                    ObjAvouchers.Suffix__V_Suffix = cmbTypeOfAdvance.Text.ToString();
                }

                // Despite the variable name, this is the account id of the selected cash or bank
                // item, stored as the voucher's second account.
                Int64 BankAmt = ((AmisysItem)cmbPymtType.SelectedItem).Value;
                ObjAvouchers.Account2Id__V_Acc2Id = BankAmt;
                // CashBankAmount is left as it was when txtAmt1 is blank; btnSave_Click already
                // refuses a blank txtAmt1 before this runs.
                if (txtAmt1.Text != null && txtAmt1.Text.ToString() != "")
                {
                    ObjAvouchers.CashBankAmount = Convert.ToDouble(txtAmt1.Text.ToString());
                }
                // For each extra account the typed amount is used. When its box is blank, the
                // value in grid row 1 is used instead; the TextChanged handlers keep that Total On
                // A/c. row in step. The amount is 0 when that cell is blank or 0.
                ObjAvouchers.Account2Id = alstAccount2.SelId;
                if (txtAmt2.Text != null && txtAmt2.Text.ToString() != "")
                {
                    ObjAvouchers.Account2Amt = Convert.ToDouble(txtAmt2.Text.ToString());
                }
                else
                {
                    if (dataGridView1["Acc2Acc", 0].Value != null && dataGridView1["Acc2Acc", 1].Value.ToString() != "0" && dataGridView1["Acc2Acc", 1].Value.ToString() != "")
                    {
                        ObjAvouchers.Account2Amt = Convert.ToDouble(dataGridView1["Acc2Acc", 1].Value.ToString());
                    }
                    else
                    {
                        ObjAvouchers.Account2Amt = 0;
                    }
                }
                ObjAvouchers.Account3Id = alstAccount3.SelId;
                if (txtAmt3.Text != null && txtAmt3.Text != "")
                {
                    ObjAvouchers.Account3Amt = Convert.ToDouble(txtAmt3.Text.ToString()); 
                }
                else
                {
                    if (dataGridView1["Acc3Acc", 1].Value != null && dataGridView1["Acc3Acc", 1].Value.ToString() != "0" && dataGridView1["Acc3Acc", 1].Value.ToString() != "")
                    {
                        ObjAvouchers.Account3Amt = Convert.ToDouble(dataGridView1["Acc3Acc", 1].Value.ToString());
                    }
                    else
                    {
                        ObjAvouchers.Account3Amt = 0;
                    }
                }
                ObjAvouchers.Account4Id = alstAccount4.SelId;
                if (txtAmt4.Text != null && txtAmt4.Text != "")
                {
                    ObjAvouchers.Account4Amt = Convert.ToDouble(txtAmt4.Text.ToString()); 
                }
                else
                {
                    if (dataGridView1["Acc4Acc", 1].Value != null && dataGridView1["Acc4Acc", 1].Value.ToString() != "0" && dataGridView1["Acc4Acc", 1].Value.ToString() != "")
                    {
                        ObjAvouchers.Account4Amt = Convert.ToDouble(dataGridView1["Acc4Acc", 1].Value.ToString());
                    }
                    else
                    {
                        ObjAvouchers.Account4Amt = 0;
                    }
                }
                ObjAvouchers.Account5Id = alstAccount5.SelId;
                if (txtAmt5.Text != null && txtAmt5.Text != "")
                {
                    ObjAvouchers.Account5Amt = Convert.ToDouble(txtAmt5.Text.ToString()); 
                }
                else
                {
                    if (dataGridView1["Acc5Acc", 1].Value != null && dataGridView1["Acc5Acc", 1].Value.ToString() != "0" && dataGridView1["Acc5Acc", 1].Value.ToString() != "")
                    {
                        ObjAvouchers.Account5Amt = Convert.ToDouble(dataGridView1["Acc5Acc", 1].Value.ToString());
                    }
                    else
                    {
                        ObjAvouchers.Account5Amt = 0;
                    }
                }

                // The checkbox starts ticked in the designer, so T is stored unless the user
                // clears it.
                if (chkAgainNumber.Checked)
                {
                    ObjAvouchers.IsAgainBill__V_IsAgainBill = "T";
                }
                else
                {
                    ObjAvouchers.IsAgainBill__V_IsAgainBill = "F";
                }
                // ObjAvouchers is reused, so this is reset to 0 to keep a receipt with no
                // qualifying order rows from carrying the previous save's order id.
                // Set_TransactionData then sets it from each qualifying row.
                ObjAvouchers.OrderId__V_OrderId = 0;
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds ObjreferenceMLst from the order rows, which are the rows whose column 0 holds
        /// I. Each such row with a positive Total becomes one credit referenceM tied to the order
        /// id in column 2. Set_reference_transactionData adds that row's account lines to it.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Cleared first so a repeated save does not carry rows from an earlier attempt.
                ObjreferenceMLst.Clear();
                var totalData = dataGridView1.Rows.Count;
                // Starting at 3 skips the three fixed rows, and stopping before Count - 1 skips
                // the add-row at the end.
                for (int i = 3; i < totalData - 1; i++)
                {
                    if (dataGridView1[0, i].Value != null && dataGridView1[0, i].Value.ToString() == "I")
                    {
                        double TotAmt = 0;
                        if (dataGridView1["Total", i].Value != null && dataGridView1["Total", i].Value.ToString() != "")
                        {
                            TotAmt = Convert.ToDouble(dataGridView1["Total", i].Value.ToString());
                        }

                        // Rows with a blank, zero or negative Total produce no reference record.
                        if (TotAmt > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "RCPTO";
                            // Column 2 holds the order id; a blank value makes Convert.ToInt64
                            // throw, and the catch then ends the rebuild with the list only partly
                            // filled.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = "O";
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                            ObjreferenceM.No__R_No = txtRcptNumber.Text.ToString();
                            ObjreferenceM.Date__R_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                            ObjreferenceM.AccId__R_AccId = alstcustomerNew.SelId;
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(dataGridView1["Total", i].Value.ToString());
                            ObjreferenceM.Flag__R_Flag = cmbType.Text.ToString();
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'C';
                            // Clear becomes T when column 23 equals column 24 plus this row's
                            // Total, and F otherwise. Example: column 23 = 5000, column 24 = 3000
                            // and Total = 2000 give 5000 and T; a Total of 1500 gives 4500 and F.
                            // A blank column 24 leaves Tot at 0.
                            double Tot = 0;
                            if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                            {
                                if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                                {
                                    Tot = Convert.ToDouble(dataGridView1[24, i].Value.ToString()) + Convert.ToDouble(dataGridView1["Total", i].Value.ToString());
                                }
                            }

                            // If column 23 or Total is null, Clear keeps whatever referenceM
                            // starts with.
                            if (dataGridView1[23, i].Value != null && dataGridView1["Total", i].Value != null)
                            {
                                if (Convert.ToDouble(dataGridView1[23, i].Value.ToString()) == Tot)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                } 
                            }
                            // Route, vehicle, agent and order id are voucher-level fields that
                            // each qualifying row overwrites, so the voucher ends up with the
                            // values of the last such row in grid order.
                            if (dataGridView1["IM_From", i].Value != null && dataGridView1["IM_From", i].Value != null)
                            {
                                ObjAvouchers.From__V_From = dataGridView1["IM_From", i].Value.ToString();
                            }
                            if (dataGridView1["IM_DeliveryAt", i].Value != null && dataGridView1["IM_DeliveryAt", i].Value != null)
                            {
                                ObjAvouchers.To__V_To = dataGridView1["IM_DeliveryAt", i].Value.ToString();
                            }
                            if (dataGridView1["IM_TransportId", i].Value != null && dataGridView1["IM_TransportId", i].Value != null)
                            {
                                ObjAvouchers.vehicleId__V_vehicleId = long.Parse(dataGridView1["IM_TransportId", i].Value.ToString());
                            }
                            if (dataGridView1["IM_AgentId", i].Value != null && dataGridView1["IM_AgentId", i].Value != null)
                            {
                                ObjAvouchers.AgentId__V_AgentId = long.Parse(dataGridView1["IM_AgentId", i].Value.ToString());
                            }
                            if (dataGridView1["IM_Id", i].Value != null && dataGridView1["IM_Id", i].Value != null)
                            {
                                ObjAvouchers.OrderId__V_OrderId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            }
                            ObjreferenceM.Remarks__R_Remarks = txtRemarks.Text.ToString();
                            // The row index is passed along so the account lines are read from the
                            // same order row.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds one debit referenceT for each amount column of row i, scanning from BankAmt up to
        /// the column before Total. A column counts only when hidden row 0 holds a nonzero account
        /// id for it and row i holds a nonzero amount. Example: row 0 BankAmt = 12 and row 5
        /// BankAmt = 500 add a line for account 12 with 500, while an Acc3Acc of 0 in row 5 adds
        /// nothing.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                // The scan relies on the column order set by SetGridViewList: every column between
                // BankAmt and Total is treated as an amount column keyed by its row 0 value.
                int start = dataGridView1.Columns["BankAmt"].Index;
                int last = dataGridView1.Columns["Total"].Index - 1;
                for (int j = start; j <= last; j++)
                {
                    if (dataGridView1[j, 0].Value != null && dataGridView1[j, 0].Value.ToString() != "0" && dataGridView1[j, 0].Value.ToString() != "")
                    {
                        if (dataGridView1[j, i].Value != null && dataGridView1[j, i].Value.ToString() != "0" && dataGridView1[j, i].Value.ToString() != "")
                        {
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceT.Type__R_Type = "RCPTO";
                            ObjreferenceT.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            // RefType comes from IM_Prefix, which FillGV_New sets to O on every
                            // order row.
                            ObjreferenceT.RefType__R_RefType = dataGridView1["IM_Prefix", i].Value.ToString();
                            ObjreferenceT.AccId__R_AccId = Convert.ToInt32(dataGridView1[j, 0].Value.ToString());
                            if (dataGridView1[j, i].Value != null)
                            {
                                ObjreferenceT.Amt__R_Amt = Convert.ToDouble(dataGridView1[j, i].Value.ToString());
                            }
                            else
                            {
                                ObjreferenceT.Amt__R_Amt = 0;
                            }
                            // Sets the parent's Flag to the receipt type again for each line;
                            // Set_TransactionData has already set the same value.
                            ObjreferenceM.Flag__R_Flag = cmbType.Text.ToString();
                            ObjreferenceT.Sign__R_Sign = "D";
                            ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the advance type list with its single fixed entry and selects it. The combo itself
        /// stays hidden.
        /// </summary>
        public void Fill_ComboTypeOfAdvance()
        {
            cmbTypeOfAdvance.Items.Clear();
            cmbTypeOfAdvance.Items.Add("7.CLIENT ADVANCE");
            cmbTypeOfAdvance.Text = cmbTypeOfAdvance.Items[0].ToString();
        }
        /// <summary>
        /// Resets the form for a new receipt: controls cleared, dates set to now, next RCPTO
        /// number, empty grid, no client, reloaded payment list, type RECEIPT, and the four extra
        /// accounts taken from company settings. Called after each save and on every activation.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // Turned off first so the many cell writes made while clearing and rebuilding do
                // not each start a recalculation.
                blnGridChanged = false;
                AmiTheme2016.ClearFormControls(this);
                dtpChqDate.Value = DateTime.Now;
                dtpDate.Value = DateTime.Now;
                dtpDate.Focus();
                // Setting the next number fires txtRcptNo_TextChanged, which fills txtRcptNumber.
                txtRcptNo.Text = (Convert.ToInt32(objAVoucherDL.GetVchNo("RCPTO"))).ToString();
                // The grid is rebuilt before the payment combo is filled. The SelectedIndexChanged
                // that Fill_CashBankCombo triggers therefore finds row 0 to write the bank account
                // id into.
                AddColumns();
                alstcustomerNew.SelId = 0; alstcustomerNew.SelText = ""; alstcustomerNew.Clear();
                Fill_CashBankCombo();
                cmbType.Items.Clear();
                cmbType.Items.Add("RECEIPT"); cmbType.Items.Add("ADVANCE");
                // Selecting RECEIPT fires cmbType_SelectedIndexChanged, which rebuilds the grid
                // again through alstcustomerNew_SelIndexChanged. The client was cleared above, so
                // no orders are loaded.
                cmbType.Text = cmbType.Items[0].ToString(); cmbType.Focus();
                // Each default account id is turned into the int SelId through a ToString and
                // int.Parse round trip, and its display name is looked up with ReadAllForSetting.
                alstAccount2.SelId = int.Parse(Program.oGlobal.PymtAcc5Id.ToString());
                alstAccount2.SelText = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.PymtAcc5Id);
                alstAccount3.SelId = int.Parse(Program.oGlobal.PymtAcc6Id.ToString());
                alstAccount3.SelText = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.PymtAcc6Id);
                alstAccount4.SelId = int.Parse(Program.oGlobal.PaymentDiscAcc.ToString());
                alstAccount4.SelText = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.PaymentDiscAcc);
                alstAccount5.SelId = int.Parse(Program.oGlobal.PymtAccOthersId.ToString());
                alstAccount5.SelText = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.PymtAccOthersId);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads every account in the bank and cash groups, whose group numbers are joined with a
        /// comma, into cmbPymtType. It selects the company's default receipt bank account, or the
        /// first item when that account is not listed. An empty result leaves the combo empty,
        /// which ValidateNew later reports as a missing payment type.
        /// </summary>
        public void Fill_CashBankCombo()
        {
            try
            {
                List<AmisysItem> lstCmbLocation = new List<AmisysItem>();
                lstCmbLocation = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                cmbPymtType.Items.Clear();
                int index = 0;
                if (lstCmbLocation.Count > 0)
                {
                    for (int i = 0; i < lstCmbLocation.Count; i++)
                    {
                        cmbPymtType.Items.Add(lstCmbLocation[i]);
                        if (Program.oGlobal.ReceiptDefaultBankAcc == lstCmbLocation[i].Value)
                        {
                            index = i;
                        }
                    }
                    // Setting Text on this drop-down list selects the item with that text, which
                    // fires cmbPymtType_SelectedIndexChanged.
                    cmbPymtType.Text = cmbPymtType.Items[index].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Frm Events
        /// <summary>
        /// Applies the theme and the current user's rights; Activated repeats both.
        /// </summary>
        private void frmReceiptCALRIVIOOrder_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads voucher EditId into the form for edit or view, using only the first returned row;
        /// with no row, the Rows[0] access throws and the catch shows the error. Setting cmbType,
        /// txtRcptNo and the amount boxes fires their change handlers. Those rebuild the grid, look
        /// up the voucher number, and refresh grid row 1 and the total.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                DataTable dtVouchers = new DataTable();
                Filter ObjInvoiceFilter = new Filter();
                ObjInvoiceFilter.EditId = EditId;
                objAVoucherDL.ReadALL_Receipt(ObjInvoiceFilter, ref dtVouchers);
                // MacId, V_Id and RecId are kept on ObjAvouchers for the later update, whose
                // WhereCondition uses V_Id.
                ObjAvouchers.MacId__V_MacId = int.Parse(dtVouchers.Rows[0]["V_MacId"].ToString());
                ObjAvouchers.ID__V_Id = long.Parse(dtVouchers.Rows[0]["V_Id"].ToString());
                ObjAvouchers.RecordId__V_RecId = long.Parse(dtVouchers.Rows[0]["V_RecId"].ToString());
                cmbType.Text = dtVouchers.Rows[0]["V_Prefix"].ToString();
                txtRcptNo.Text = dtVouchers.Rows[0]["V_VchNo"].ToString();
                txtRcptNumber.Text = dtVouchers.Rows[0]["V_VoucherNo"].ToString();
                dtpDate.Value = Convert.ToDateTime(dtVouchers.Rows[0]["V_Date"].ToString());
                alstcustomerNew.SelId = Convert.ToInt32(dtVouchers.Rows[0]["V_AccId"].ToString());
                if (dtVouchers.Rows[0]["AccName"] != null)
                {
                    alstcustomerNew.SelText = dtVouchers.Rows[0]["AccName"].ToString();
                }
                if (dtVouchers.Rows[0]["Acc2Name"] != null)
                {
                    // The payment account is restored by its name, which selects the item with
                    // that text in cmbPymtType.
                    cmbPymtType.Text = dtVouchers.Rows[0]["Acc2Name"].ToString();
                }
                // Each stored amount has a sign column, and C is shown by prefixing a minus.
                // Example: a BankAMt of 250 with BankSign C shows -250 in txtAmt1, and 250 with
                // any other sign.
                if (dtVouchers.Rows[0]["BankAMt"] != null && dtVouchers.Rows[0]["BankAMt"].ToString() != "")
                {
                    if (dtVouchers.Rows[0]["BankSign"].ToString() == "C")
                    {
                        txtAmt1.Text = "-" + dtVouchers.Rows[0]["BankAMt"].ToString();
                    }
                    else
                    {
                        txtAmt1.Text = dtVouchers.Rows[0]["BankAMt"].ToString();
                    }
                }
                if (dtVouchers.Rows[0]["CommAMt"] != null && dtVouchers.Rows[0]["CommAMt"].ToString() != "")
                {
                    if (dtVouchers.Rows[0]["CommSign"].ToString() == "C")
                    {
                        txtAmt2.Text = "-" + dtVouchers.Rows[0]["CommAMt"].ToString();
                    }
                    else
                    {
                        txtAmt2.Text = dtVouchers.Rows[0]["CommAMt"].ToString();
                    }
                }
                if (dtVouchers.Rows[0]["TdsAMt"] != null && dtVouchers.Rows[0]["TdsAMt"].ToString() != "")
                {
                    if (dtVouchers.Rows[0]["TdsSign"].ToString() == "C")
                    {
                        txtAmt3.Text = "-" + dtVouchers.Rows[0]["TdsAMt"].ToString();
                    }
                    else
                    {
                        txtAmt3.Text = dtVouchers.Rows[0]["TdsAMt"].ToString();
                    }
                }
                if (dtVouchers.Rows[0]["BankC"] != null && dtVouchers.Rows[0]["BankC"].ToString() != "")
                {
                    if (dtVouchers.Rows[0]["BankCSign"].ToString() == "C")
                    {
                        txtAmt4.Text = "-" + dtVouchers.Rows[0]["BankC"].ToString();
                    }
                    else
                    {
                        txtAmt4.Text = dtVouchers.Rows[0]["BankC"].ToString();
                    }
                }
                if (dtVouchers.Rows[0]["Others"] != null && dtVouchers.Rows[0]["Others"].ToString() != "")
                {
                    if (dtVouchers.Rows[0]["OthersSign"].ToString() == "C")
                    {
                        txtAmt5.Text = "-" + dtVouchers.Rows[0]["Others"].ToString();
                    }
                    else
                    {
                        txtAmt5.Text = dtVouchers.Rows[0]["Others"].ToString();
                    }
                }
                // Set after the five parts, so the stored voucher amount replaces the sum
                // Total_Receipt_Amount wrote while those boxes changed.
                txtAmt.Text = dtVouchers.Rows[0]["V_Amt"].ToString();
                txtRemarks.Text = dtVouchers.Rows[0]["V_Remarks"].ToString();
                txtchqNo.Text = dtVouchers.Rows[0]["V_ChqNo"].ToString();
                if (txtchqNo.Text != "")
                {
                    // The cheque date is restored only when a cheque number exists and the stored
                    // text is not 01/01/0001; otherwise the picker keeps its current value.
                    if (dtVouchers.Rows[0]["V_ChqDate"] != null && dtVouchers.Rows[0]["V_ChqDate"].ToString() != "01/01/0001")
                        dtpChqDate.Value = Convert.ToDateTime(dtVouchers.Rows[0]["V_ChqDate"].ToString());
                }
                txtBranch.Text = dtVouchers.Rows[0]["V_Branch"].ToString();
                txtDrawnOn.Text = dtVouchers.Rows[0]["V_DrawnOn"].ToString();
                if (dtVouchers.Rows[0]["V_IsAgainBill"].ToString() == "T")
                {
                    chkAgainNumber.Checked = true;
                }
                else
                {
                    chkAgainNumber.Checked = false;
                }

                // A RECEIPT has no suffix to restore; any other type shows the stored V_Suffix in
                // the advance combo.
                if (cmbType.Text == "RECEIPT")
                {
                }
                else
                {
                    cmbTypeOfAdvance.Text = dtVouchers.Rows[0]["V_Suffix"].ToString();
                }
                // View keeps the data but disables the whole work group and Save; any other
                // SaveFlag enables both.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }
                // Recalculates with change handling still off, then turns it on so later cell
                // edits recalculate.
                AmiGridView.RcptPymtGridCalculateCALRIVIO(ref dataGridView1);
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Closing runs frmReceiptCALRIVIOOrder_FormClosed, which resets the shared selections and
        /// replaces the global form instance.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label4_Click(object sender, EventArgs e)
        {

        }
        private void frmReceiptCALRIVIOOrder_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Escape (char 27) closes the form, and Enter is turned into a Tab so focus moves
                // to the next control.
                if (e.KeyChar == 27)
                {
                    this.Close();
                }
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmt_Leave(object sender, EventArgs e)
        {
            try
            {
                // Leaving the total box re-checks the order allocations against txtAmt1.
                checkamont_InGrid();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                // Trims white space from both ends of the remark when focus leaves the box.
                String S = txtRemarks.Text;
                S = S.TrimStart();
                S = S.TrimEnd();
                txtRemarks.Text = S;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allows digits, backspace and one decimal point; once the text holds a dot,
                // another is refused, so after 12.5 only digits and backspace pass. No minus sign
                // is accepted here, unlike in the part amounts.
                if (txtAmt.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs every time the form becomes active, not only the first time. Each run re-applies
        /// theme and rights, maximises the form and calls Clear_Controls, which resets the fields,
        /// the grid and the next receipt number.
        /// </summary>
        private void frmReceiptCALRIVIOOrder_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                dtpDate.Focus();
                // Setting CancelButton makes the Escape key click btnCancel.
                this.CancelButton = btnCancel;
                dtpDate.Value = DateTime.Now;
                dtpDate.Focus();
                this.WindowState = FormWindowState.Maximized;
                Clear_Controls();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stores the chosen account id in hidden row 0 of BankAmt, where the bank column's
        /// reference lines and edit matching read it. It also shows the cheque group only for a
        /// non-cash account. Example: choosing the account whose id equals Program.oGlobal.cashAcc
        /// hides GrpBank, and any other account shows it.
        /// </summary>
        private void cmbPymtType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    dataGridView1["BankAmt", 0].Value = ((AmisysItem)cmbPymtType.SelectedItem).Value;
                }
                // Hidden first so the group also stays hidden when the list is empty.
                GrpBank.Visible = false;
                if (cmbPymtType.Items.Count > 0)
                {
                    Int64 BankAmt = ((AmisysItem)cmbPymtType.SelectedItem).Value;
                    if (Program.oGlobal.cashAcc.ToString() == BankAmt.ToString())
                    {
                        GrpBank.Visible = false;
                    }
                    else
                    {
                        GrpBank.Visible = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid empty from the ReceiptCALRIVIONew layout and inserts three fixed rows
        /// above the add-row that AllowUserToAddRows keeps at the end. Row 0 is hidden and holds
        /// the account id for each amount column. Row 1, labelled Total On A/c., holds the amounts
        /// copied from the text boxes, and row 2 is labelled On A/c. Order rows are later inserted
        /// from index 3, just above the last row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Kept false so the writes below do not recalculate; it is left false here, and
                // the caller turns it back on.
                blnGridChanged = false;
                dataGridView1.Columns.Clear();
                // This overrides the CellSelect mode set in the designer.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("ReceiptCALRIVIONew", ref dataGridView1, "F");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
                // After this insert the grid has four rows: the fixed rows 0, 1 and 2 and the
                // add-row at 3, which is the last row every loop stops before.
                dataGridView1.Rows.Insert(0, 3);
                dataGridView1.Rows[0].Visible = false;
                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "";
                dataGridView1[0, 1].Value = 0;
                dataGridView1["IM_Date", 1].Value = "Total On A/c.";
                dataGridView1[0, 2].Value = 0;
                dataGridView1["IM_Date", 2].Value = "On A/c.";
                if (cmbPymtType.Items.Count > 0)
                {
                    dataGridView1["BankAmt", 0].Value = ((AmisysItem)cmbPymtType.SelectedItem).Value;
                }
                // The add-row gets the footer colours; its BankAmt cell is the one ValidateNew,
                // dataGridView1_CellClick and checkamont_InGrid compare against.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps txtRcptNumber in step by asking the data layer for the voucher number of
                // the typed value, and empties it when the box is empty. MaxLength 5 and the
                // digit-only key filter keep the text within int range.
                if (txtRcptNo.Text != "")
                {
                    int vchNo = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = objAVoucherDL.GetVoucherNumber(vchNo);
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDrawnOn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Any key pressed in the box opens the keyword picker instead of typing into the
                // box. A letter key A to Z (key values 65 to 90) is passed as the picker's
                // starting text. The chosen item's text then replaces the box, and a Tab moves
                // focus on.
                AmisysItem item;
                ABM_6.MDI.frmList mylist = new ABM_6.MDI.frmList();
                mylist.strKeyCode = "Drawn On";
                // intKeyNo and the FillList argument carry the same group number and must be
                // changed together.
                mylist.intKeyNo = 14;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    mylist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstCmbLocation = new List<ABM6_Item.Keyword>();
                lstCmbLocation = Program.ObjKeywordDL.FillList(14);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < lstCmbLocation.Count; i++)
                {
                    myitems.Add(new AmisysItem(lstCmbLocation[i].KeyValue__Z_KeyValue, lstCmbLocation[i].GrpNo__Z_GrpNo));
                }
                mylist.Myitems = myitems;
                // The picker opens 475 pixels right of the work group's left edge, level with its
                // top.
                mylist.X_Axis = gbWork.Location.X + 475;
                mylist.Y_Axis = gbWork.Location.Y;
                mylist.W_Width = 250;
                mylist.H_Height = 350;
                mylist.ShowDialog();
                item = mylist.SelItem;
                txtDrawnOn.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same picker flow as txtDrawnOn_KeyDown, but for keyword group 13 and placed 600
                // pixels right of the work group.
                AmisysItem item;
                ABM_6.MDI.frmList mylist = new ABM_6.MDI.frmList();
                mylist.strKeyCode = "Branch";
                mylist.intKeyNo = 13;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    mylist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstCmbLocation = new List<ABM6_Item.Keyword>();
                lstCmbLocation = Program.ObjKeywordDL.FillList(13);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < lstCmbLocation.Count; i++)
                {
                    myitems.Add(new AmisysItem(lstCmbLocation[i].KeyValue__Z_KeyValue, lstCmbLocation[i].GrpNo__Z_GrpNo));
                }
                mylist.Myitems = myitems;
                mylist.X_Axis = gbWork.Location.X + 600;
                mylist.Y_Axis = gbWork.Location.Y;
                mylist.W_Width = 250;
                mylist.H_Height = 350;
                mylist.ShowDialog();
                item = mylist.SelItem;
                txtBranch.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits and backspace reach the receipt number box; every other key is
                // swallowed.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmReceiptCALRIVIOOrder_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the shared customer, item, supplier and agent selections. It also puts a new
            // instance into Program.frmZReceiptNew, because a closed non-modal form is disposed
            // and cannot be shown again.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZReceiptNew = new frmReceiptCALRIVIOOrder();
        }
        private void cmbTypeOfAdvance_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Fills the grid for the chosen client. The text box amounts go into row 1, the account
        /// ids into hidden row 0, and each pending order for this client and receipt type becomes a
        /// row above the last row. For an edited receipt, each order's stored amounts are put back
        /// into their columns. The grid is then recalculated and, with TFlag T, column sums are
        /// copied back into txtAmt2 to txtAmt5.
        /// </summary>
        public void FillGV_New()
        {
            try
            {
                if (alstcustomerNew.SelId > 0)
                {
                    blnGridChanged = false;
                    // double.Parse would throw on a lone minus; txtAmt1_TextChanged turns that
                    // into -0 beforehand.
                    if (txtAmt1.Text.Length > 0) dataGridView1["BankAmt", 1].Value = double.Parse(txtAmt1.Text); else dataGridView1["BankAmt", 1].Value = 0;
                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["BankAmt", 0].Value = ((AmisysItem)cmbPymtType.SelectedItem).Value;
                    }
                    if (txtAmt2.Text.Length > 0) dataGridView1["Acc2Acc", 1].Value = double.Parse(txtAmt2.Text); else dataGridView1["Acc2Acc", 1].Value = 0;
                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["Acc2Acc", 0].Value = alstAccount2.SelId;
                    }
                    if (txtAmt3.Text.Length > 0) dataGridView1["Acc3Acc", 1].Value = double.Parse(txtAmt3.Text); else dataGridView1["Acc3Acc", 1].Value = 0;
                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["Acc3Acc", 0].Value = alstAccount3.SelId;
                    }
                    if (txtAmt4.Text.Length > 0) dataGridView1["Acc4Acc", 1].Value = double.Parse(txtAmt4.Text); else dataGridView1["Acc4Acc", 1].Value = 0;
                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["Acc4Acc", 0].Value = alstAccount4.SelId;
                    }
                    if (txtAmt5.Text.Length > 0) dataGridView1["Acc5Acc", 1].Value = double.Parse(txtAmt5.Text); else dataGridView1["Acc5Acc", 1].Value = 0;
                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["Acc5Acc", 0].Value = alstAccount5.SelId;
                    }
                    DataTable dt = new DataTable();
                    // EditId and cmbType.Text are passed with the client, which is why
                    // cmbType_SelectedIndexChanged reloads the list when the type changes.
                    ObjOrderDL.Read_PendingOrderCALRIVIO_RCPT(ref dt, alstcustomerNew.SelId, EditId, cmbType.Text);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each order is inserted at the current last index, pushing the add-row
                        // down, so orders keep the query's order from index 3 on.
                        int lastNO = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(lastNO, 1);
                        dataGridView1[0, lastNO].Value = "I";
                        // Column 1 becomes an unticked checkbox cell, which
                        // dataGridView1_CellClick toggles to allocate the bank amount.
                        DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                        dataGridView1.Rows[lastNO].Cells[1] = cell;
                        dataGridView1[1, lastNO].Value = false;
                        dataGridView1["IM_Id", lastNO].Value = dt.Rows[i]["IM_Id"].ToString();
                        dataGridView1["IM_Prefix", lastNO].Value = "O";
                        dataGridView1["IM_InvoiceNo", lastNO].Value = (dt.Rows[i]["IM_InvoiceNo"].ToString());
                        dataGridView1["IM_Date", lastNO].Value = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString().ToString()).ToShortDateString();
                        dataGridView1["IM_OrderNo", lastNO].Value = (dt.Rows[i]["IM_OrderNo"].ToString());
                        dataGridView1["InvNo", lastNO].Value = (dt.Rows[i]["InvoiceNo"].ToString());
                        dataGridView1["PInvNo", lastNO].Value = (dt.Rows[i]["CustRefNo"].ToString());
                        dataGridView1["IM_OrderDate", lastNO].Value = (dt.Rows[i]["IM_OrderDate"].ToString());
                        dataGridView1["IM_TransportId", lastNO].Value = (dt.Rows[i]["IM_TransportId"].ToString());
                        dataGridView1["IM_AgentId", lastNO].Value = (dt.Rows[i]["IM_AgentId"].ToString());
                        dataGridView1["TrailorNo", lastNO].Value = (dt.Rows[i]["TrailorNo"].ToString());
                        dataGridView1["IM_Note1", lastNO].Value = (dt.Rows[i]["IM_Note1"].ToString());
                        dataGridView1["IM_Note2", lastNO].Value = (dt.Rows[i]["IM_Note2"].ToString());
                        dataGridView1["IM_CustId", lastNO].Value = (dt.Rows[i]["IM_CustId"].ToString());
                        dataGridView1["CustName", lastNO].Value = (dt.Rows[i]["CustName"].ToString());
                        dataGridView1["AgentName", lastNO].Value = (dt.Rows[i]["AgentName"].ToString());
                        dataGridView1["IM_Note3", lastNO].Value = (dt.Rows[i]["IM_Note3"].ToString());
                        dataGridView1["IM_From", lastNO].Value = (dt.Rows[i]["IM_From"].ToString());
                        dataGridView1["IM_DeliveryAt", lastNO].Value = (dt.Rows[i]["IM_DeliveryAt"].ToString());
                        dataGridView1["IM_TotalAmt01", lastNO].Value = (dt.Rows[i]["IM_TotalAmt01"].ToString());
                        dataGridView1["IM_TotalAmt02", lastNO].Value = (dt.Rows[i]["IM_TotalAmt02"].ToString());
                        dataGridView1["IM_TotalAmt03", lastNO].Value = (dt.Rows[i]["IM_TotalAmt03"].ToString());
                        dataGridView1["IM_TotalAmt04", lastNO].Value = (dt.Rows[i]["IM_TotalAmt04"].ToString());
                        dataGridView1["IM_TotalAmt05", lastNO].Value = (dt.Rows[i]["IM_TotalAmt05"].ToString());
                        dataGridView1["IM_Charges01Amt", lastNO].Value = (dt.Rows[i]["IM_Charges01Amt"].ToString());
                        dataGridView1["IM_Charges03Amt", lastNO].Value = (dt.Rows[i]["IM_Charges03Amt"].ToString());
                        dataGridView1["RcvdAmt", lastNO].Value = (dt.Rows[i]["RcvdAmt"].ToString());
                        double dbBalAmt = 0;
                        double dbrcvdAmt = 0;
                        // Pending is IM_Charges03Amt minus RcvdAmt, with a blank RcvdAmt read as
                        // 0. Example: 5000 and 3000 give 2000, and 5000 with a blank gives 5000. A
                        // blank IM_Charges03Amt throws and stops the fill.
                        dbBalAmt = Convert.ToDouble(dt.Rows[i]["IM_Charges03Amt"].ToString());
                        if (dt.Rows[i]["RcvdAmt"] != null && dt.Rows[i]["RcvdAmt"].ToString() != "")
                        {
                            dbrcvdAmt = Convert.ToDouble(dt.Rows[i]["RcvdAmt"].ToString());
                        }
                        dataGridView1["Pending", lastNO].Value = (dbBalAmt - dbrcvdAmt);
                        var IMid = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                        // For an edit, each stored transaction of this receipt and order is
                        // matched by account id against hidden row 0. The first column whose id
                        // matches takes the amount, so if two columns share an account only the
                        // first is filled. A C sign stores text with a leading minus, for example
                        // -250, and a debit on the bank column also ticks the row.
                        if (EditId > 0)
                        {
                            DataTable dtEditPymt = new DataTable();
                            ObjOrderDL.Read_Transction_PYMT(EditId, "RCPTO", IMid, "O", ref dtEditPymt);
                            for (int iTrans = 0; iTrans < dtEditPymt.Rows.Count; iTrans++)
                            {
                                if (dtEditPymt.Rows[iTrans]["R_AccId"].ToString() == dataGridView1["BankAmt", 0].Value.ToString())
                                {
                                    if (dtEditPymt.Rows[iTrans]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["BankAmt", lastNO].Value = "-" + Convert.ToDouble(dtEditPymt.Rows[iTrans]["R_Amt"].ToString());
                                    }
                                    else
                                    {
                                        dataGridView1["BankAmt", lastNO].Value = Convert.ToDouble(dtEditPymt.Rows[iTrans]["R_Amt"].ToString());
                                        dataGridView1[1, lastNO].Value = true;
                                    }
                                }
                                else if (dtEditPymt.Rows[iTrans]["R_AccId"].ToString() == dataGridView1["Acc2Acc", 0].Value.ToString())
                                {
                                    if (dtEditPymt.Rows[iTrans]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["Acc2Acc", lastNO].Value = "-" + Convert.ToDouble(dtEditPymt.Rows[iTrans]["R_Amt"].ToString());
                                    }
                                    else
                                    {
                                        dataGridView1["Acc2Acc", lastNO].Value = Convert.ToDouble(dtEditPymt.Rows[iTrans]["R_Amt"].ToString());
                                    }
                                }
                                else if (dtEditPymt.Rows[iTrans]["R_AccId"].ToString() == dataGridView1["Acc3Acc", 0].Value.ToString())
                                {
                                    if (dtEditPymt.Rows[iTrans]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["Acc3Acc", lastNO].Value = "-" + Convert.ToDouble(dtEditPymt.Rows[iTrans]["R_Amt"].ToString());
                                    }
                                    else
                                    {
                                        dataGridView1["Acc3Acc", lastNO].Value = Convert.ToDouble(dtEditPymt.Rows[iTrans]["R_Amt"].ToString());
                                    }
                                }
                                else if (dtEditPymt.Rows[iTrans]["R_AccId"].ToString() == dataGridView1["Acc4Acc", 0].Value.ToString())
                                {
                                    if (dtEditPymt.Rows[iTrans]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["Acc4Acc", lastNO].Value = "-" + Convert.ToDouble(dtEditPymt.Rows[iTrans]["R_Amt"].ToString());
                                    }
                                    else
                                    {
                                        dataGridView1["Acc4Acc", lastNO].Value = Convert.ToDouble(dtEditPymt.Rows[iTrans]["R_Amt"].ToString());
                                    }
                                }
                                else if (dtEditPymt.Rows[iTrans]["R_AccId"].ToString() == dataGridView1["Acc5Acc", 0].Value.ToString())
                                {
                                    if (dtEditPymt.Rows[iTrans]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["Acc5Acc", lastNO].Value = "-" + Convert.ToDouble(dtEditPymt.Rows[iTrans]["R_Amt"].ToString());
                                    }
                                    else
                                    {
                                        dataGridView1["Acc5Acc", lastNO].Value = Convert.ToDouble(dtEditPymt.Rows[iTrans]["R_Amt"].ToString());
                                    }
                                }
                            }
                        }
                    }
                }
                // This runs even when no client is selected, in which case only the fixed rows
                // take part.
                GridFlag = "N";
                AmiGridView.RcptPymtGridCalculateCALRIVIO(ref dataGridView1);
                if (TFlag == "T")
                {
                    if (GridFlag == "N")
                    {
                        fillAmtTextfromGrid();
                    }
                }
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstcustomerNew_ShowList()
        {
            // Places the client list popup relative to the work group and points it at the company
            // connection before it opens.
            alstcustomerNew.X_Axis = gbWork.Location.X + 127;
            alstcustomerNew.Y_Axis = gbWork.Location.Y + 250;
            alstcustomerNew.objCmp = Program.MyCmp2;
        }
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // Any client change rebuilds the grid from scratch. Orders load only for a real
                // client, so clearing the client leaves only the fixed rows.
                AddColumns();
                if (alstcustomerNew.SelId > 0)
                {
                    FillGV_New();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The advance combo stays hidden for both types; ADVANCE only fills it so
                // Set_DataObject has a suffix. The grid is rebuilt because the pending-order query
                // takes the receipt type.
                if (cmbType.Text == "RECEIPT")
                {
                    cmbTypeOfAdvance.Visible = false;
                }
                else
                {
                    cmbTypeOfAdvance.Visible = false;
                    Fill_ComboTypeOfAdvance();
                }
                alstcustomerNew_SelIndexChanged();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // While blnGridChanged is true, recalculates on every cell change and then, unless
                // a part box is being typed into, copies column sums back into txtAmt2 to txtAmt5.
                // Those copies go through the TextChanged handlers, which set TFlag to F, so the
                // chain stops after one round.
                if (blnGridChanged)
                {
                    AmiGridView.RcptPymtGridCalculateCALRIVIO(ref dataGridView1);
                    if (TFlag == "T")
                    {
                        if (GridFlag == "N")
                        {
                            fillAmtTextfromGrid();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The grid is read-only except when the current cell is in BankAmt or Acc2Acc to
                // Acc5Acc on any row other than the last.
                dataGridView1.ReadOnly = true;
                if (dataGridView1.CurrentRow.Index != (dataGridView1.Rows.Count - 1))
                {
                    if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToString() == "BankAmt" || dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToString() == "Acc2Acc" || dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToString() == "Acc3Acc" || dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToString() == "Acc4Acc" || dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToString() == "Acc5Acc")
                    {
                        dataGridView1.ReadOnly = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Each editing control that appears gets the AmiGridView.CheckKeyDigitForRCPT key
            // filter, so typed amounts are checked as they are entered.
            e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
        }
        private void txtAmt_TextChanged(object sender, EventArgs e)
        {
        }
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Handles a click on an order row's checkbox (column 1, rows from 3 up to the one
                // before the last) by toggling it and setting that row's BankAmt. Ticking does
                // nothing while row 2's BankAmt is 0; otherwise it fills the smaller of NetAmt and
                // that value. Unticking sets 0. If the last row's BankAmt already exceeds row 1's,
                // the row is cleared instead.
                string Result = "F";
                if (e.RowIndex > 2 && (dataGridView1.Rows.Count - 1) != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        // Turned on so the BankAmt and checkbox writes below recalculate the grid
                        // through dataGridView1_CellValueChanged.
                        blnGridChanged = true;
                        double BankAmt002 = 0, BankAmt003 = 0, NetAmt = 0, BankAmt1 = 0;
                        if (dataGridView1["BankAmt", 1].Value != null && dataGridView1["BankAmt", 1].Value.ToString() != "")
                        {
                            BankAmt002 = double.Parse(dataGridView1["BankAmt", 1].Value.ToString());
                        }
                        if (dataGridView1["BankAmt", 2].Value != null && dataGridView1["BankAmt", 2].Value.ToString() != "")
                        {
                            BankAmt003 = double.Parse(dataGridView1["BankAmt", 2].Value.ToString());
                        }
                        if (dataGridView1["NetAmt", e.RowIndex].Value != null && dataGridView1["NetAmt", e.RowIndex].Value.ToString() != "")
                        {
                            NetAmt = double.Parse(dataGridView1["NetAmt", e.RowIndex].Value.ToString());
                        }
                        if (dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value != null && dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value.ToString() != "")
                        {
                            BankAmt1 = double.Parse(dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value.ToString());
                        }
                        // Example: row 1 holds 1000 and the last row 1200. This row is then reset
                        // to 0 and unticked with change handling off, and one explicit
                        // recalculation follows.
                        if (BankAmt1 > BankAmt002)
                        {
                            blnGridChanged = false;
                            dataGridView1["BankAmt", e.RowIndex].Value = "0";
                            dataGridView1[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            dataGridView1_CellValueChanged(sender, e);
                            return;
                        }
                        // The value is checked for 0 first because Convert.ToBoolean only parses
                        // the words True and False.
                        if (dataGridView1[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (BankAmt003 == 0)
                            {
                                return;
                            }
                            dataGridView1[1, e.RowIndex].Value = true;
                            Result = "T";
                        }
                        else
                        {
                            if (Convert.ToBoolean(dataGridView1[1, e.RowIndex].Value.ToString()) == false)
                            {
                                if (BankAmt003 == 0)
                                {
                                    return;
                                }
                                dataGridView1[1, e.RowIndex].Value = true;
                                Result = "T";
                            }
                            else
                            {
                                if (dataGridView1[1, e.RowIndex].Value.ToString() == "1")
                                {
                                    dataGridView1[1, e.RowIndex].Value = false;
                                    Result = "F";
                                }
                                else if (Convert.ToBoolean(dataGridView1[1, e.RowIndex].Value.ToString()) == true)
                                {
                                    dataGridView1[1, e.RowIndex].Value = false;
                                    Result = "F";
                                }
                            }
                        }
                        if (Result == "T")
                        {
                            // Example: a row 2 BankAmt of 800 with a NetAmt of 1200 sets 800,
                            // while 1500 against 1200 sets 1200.
                            if (BankAmt003 >= NetAmt)
                            {
                                dataGridView1["BankAmt", e.RowIndex].Value = NetAmt.ToString();
                            }
                            else
                            {
                                dataGridView1["BankAmt", e.RowIndex].Value = BankAmt003.ToString();
                            }
                        }
                        else
                        {
                            dataGridView1["BankAmt", e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAccount3_ShowList()
        {
            try
            {
                // Sets the TDS list's position, connection, account groups and ShownAll flag
                // before it opens. The flag is read from PaymentNew ShowInAllvouchers in the
                // company INI file, with T passed as the default. Errors here are only logged,
                // with no message box.
                alstAccount3.X_Axis = gbWork.Location.X + 127;
                alstAccount3.Y_Axis = gbWork.Location.Y + 250;
                alstAccount3.objCmp = Program.MyCmp2;
                alstAccount3.GrpNo = Program.oGlobal.GrpPurchase.ToString() + "," + Program.oGlobal.GrpInDirectExp + "," + Program.oGlobal.GrpTdsGroup + Program.oGlobal.grpIndirectInc;
                string sValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentNew", "ShowInAllvouchers", "T");
                alstAccount3.ShownAll = sValue;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAccount3_SelIndexChanged()
        {
            // Writes the chosen account id into hidden row 0 of Acc3Acc, the id that
            // Set_reference_transactionData and FillGV_New's edit matching read for that column.
            dataGridView1["Acc3Acc", 0].Value = alstAccount3.SelId;
        }
        private void alstAccount2_SelIndexChanged()
        {
            // Same as alstAccount3_SelIndexChanged, for the commission column Acc2Acc.
            dataGridView1["Acc2Acc", 0].Value = alstAccount2.SelId;
        }
        private void alstAccount2_ShowList()
        {
            try
            {
                // Same setup as alstAccount3_ShowList, for the commission account list.
                alstAccount2.X_Axis = gbWork.Location.X + 127;
                alstAccount2.Y_Axis = gbWork.Location.Y + 250;
                alstAccount2.objCmp = Program.MyCmp2;
                alstAccount2.GrpNo = Program.oGlobal.GrpPurchase.ToString() + "," + Program.oGlobal.GrpInDirectExp + "," + Program.oGlobal.GrpTdsGroup + Program.oGlobal.grpIndirectInc;
                string sValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentNew", "ShowInAllvouchers", "T");
                alstAccount2.ShownAll = sValue;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAccount4_SelIndexChanged()
        {
            // Same as alstAccount3_SelIndexChanged, for the bank charge column Acc4Acc.
            dataGridView1["Acc4Acc", 0].Value = alstAccount4.SelId;
        }
        private void alstAccount4_ShowList()
        {
            try
            {
                // Same setup as alstAccount3_ShowList, for the bank charge account list.
                alstAccount4.X_Axis = gbWork.Location.X + 127;
                alstAccount4.Y_Axis = gbWork.Location.Y + 250;
                alstAccount4.objCmp = Program.MyCmp2;
                alstAccount4.GrpNo = Program.oGlobal.GrpPurchase.ToString() + "," + Program.oGlobal.GrpInDirectExp + "," + Program.oGlobal.GrpTdsGroup + Program.oGlobal.grpIndirectInc;
                string sValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentNew", "ShowInAllvouchers", "T");
                alstAccount4.ShownAll = sValue;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAccount5_SelIndexChanged()
        {
            // Same as alstAccount3_SelIndexChanged, for the other charge column Acc5Acc.
            dataGridView1["Acc5Acc", 0].Value = alstAccount5.SelId;
        }
        private void alstAccount5_ShowList()
        {
            // Same setup as alstAccount3_ShowList, for the other charge account list, but with no
            // try block, so an error is not caught in this method.
            alstAccount5.X_Axis = gbWork.Location.X + 127;
            alstAccount5.Y_Axis = gbWork.Location.Y + 250;
            alstAccount5.objCmp = Program.MyCmp2;
            alstAccount5.GrpNo = Program.oGlobal.GrpPurchase.ToString() + "," + Program.oGlobal.GrpInDirectExp + "," + Program.oGlobal.GrpTdsGroup + Program.oGlobal.grpIndirectInc;
            string sValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentNew", "ShowInAllvouchers", "T");
            alstAccount5.ShownAll = sValue;
        }
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Filters keys for an amount that may be negative and fractional. Digits and
                // backspace always pass, a dot only while the text has none, and a minus only
                // while it has none. Example: after -12, a dot passes and another minus is
                // refused; after -12.5 only digits and backspace remain. The checks count
                // characters and ignore where the caret sits.
                if (t.Text.Contains('.') && t.Text.Contains('-'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if (t.Text.Contains('-'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '-'))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '.') && (e.KeyChar != '-'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmt1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // All five part boxes share this filter; txtAmt uses its own filter, which accepts no
            // minus.
            KeyPressValidation(ref txtAmt1, e);
        }
        private void txtAmt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtAmt2, e);
        }
        private void txtAmt3_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtAmt3, e);
        }
        private void txtAmt4_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtAmt4, e);
        }
        private void txtAmt5_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtAmt5, e);
        }
        private void txtAmt1_TextChanged(object sender, EventArgs e)
        {

            // Mirrors txtAmt1 into the BankAmt cell of row 1 and refreshes txtAmt. blnGridChanged
            // is switched off and left off, so this write does not recalculate; leaving the box
            // runs checkamont_InGrid, which turns it back on and recalculates.
            if (dataGridView1.Rows.Count > 0)
            {
                blnGridChanged = false;
                if (txtAmt1.Text.Length > 0)
                {
                    // A lone minus becomes -0 so it parses; setting Text re-enters this handler
                    // with -0 before the outer call continues.
                    if (txtAmt1.Text == "-")
                    {
                        txtAmt1.Text = "-0";
                    }
                    dataGridView1["BankAmt", 1].Value = double.Parse(txtAmt1.Text);
                }
                else
                    dataGridView1["BankAmt", 1].Value = 0;
            }
            Total_Receipt_Amount();

        }
        private void txtAmt2_TextChanged(object sender, EventArgs e)
        {

            // Same as txtAmt1_TextChanged but for Acc2Acc. Recalculation stays on, and TFlag is
            // held at F during the write, so the grid recalculates without copying sums back into
            // the box being typed in.
            if (dataGridView1.Rows.Count > 0)
            {
                TFlag = "F";
                if (txtAmt2.Text.Length > 0)
                {
                    if (txtAmt2.Text == "-")
                    {
                        txtAmt2.Text = "-0";
                    }
                    dataGridView1["Acc2Acc", 1].Value = Convert.ToDouble(txtAmt2.Text.ToString());
                }
                else
                {
                    dataGridView1["Acc2Acc", 1].Value = 0;
                }
                TFlag = "T";
            }
            Total_Receipt_Amount();

        }
        private void txtAmt3_TextChanged(object sender, EventArgs e)
        {

            // Same flow as txtAmt2_TextChanged, for the TDS amount and column Acc3Acc.
            if (dataGridView1.Rows.Count > 0)
            {
                TFlag = "F";
                if (txtAmt3.Text.Length > 0)
                {
                    if (txtAmt3.Text == "-")
                    {
                        txtAmt3.Text = "-0";
                    }
                    dataGridView1["Acc3Acc", 1].Value = Convert.ToDouble(txtAmt3.Text.ToString());
                }
                else
                    dataGridView1["Acc3Acc", 1].Value = 0;
                TFlag = "T";
            }
            Total_Receipt_Amount();

        }
        private void txtAmt4_TextChanged(object sender, EventArgs e)
        {

            // Same flow as txtAmt2_TextChanged, for the bank charge and column Acc4Acc.
            if (dataGridView1.Rows.Count > 0)
            {
                TFlag = "F";
                if (txtAmt4.Text.Length > 0)
                {
                    if (txtAmt4.Text == "-")
                    {
                        txtAmt4.Text = "-0";
                    }
                    dataGridView1["Acc4Acc", 1].Value = Convert.ToDouble(txtAmt4.Text.ToString());
                }
                else
                    dataGridView1["Acc4Acc", 1].Value = 0;
                TFlag = "T";
            }
            Total_Receipt_Amount();

        }
        private void txtAmt5_TextChanged(object sender, EventArgs e)
        {

            // Same flow as txtAmt2_TextChanged, for the other charge and column Acc5Acc.
            if (dataGridView1.Rows.Count > 0)
            {
                TFlag = "F";
                if (txtAmt5.Text.Length > 0)
                {
                    if (txtAmt5.Text == "-")
                    {
                        txtAmt5.Text = "-0";
                    }
                    dataGridView1["Acc5Acc", 1].Value = Convert.ToDouble(txtAmt5.Text.ToString());
                }
                else
                    dataGridView1["Acc5Acc", 1].Value = 0;
                TFlag = "T";
            }
            Total_Receipt_Amount();

        }
        public void Total_Receipt_Amount()
        {
            try
            {
                // Sets txtAmt to the sum of the five parts, skipping blank boxes, so negative
                // parts subtract. Example: 1000, 50, -20, blank and 10 give 1040. Text that is not
                // a number, such as a lone dot, throws; the catch shows the error and txtAmt keeps
                // its old value.
                double dbAmt = 0;
                if (txtAmt1.Text.Length > 0)
                {
                    dbAmt += Convert.ToDouble(txtAmt1.Text.ToString());
                }
                if (txtAmt2.Text.Length > 0)
                {
                    dbAmt += Convert.ToDouble(txtAmt2.Text.ToString());
                }
                if (txtAmt3.Text.Length > 0)
                {
                    dbAmt += Convert.ToDouble(txtAmt3.Text.ToString());
                }
                if (txtAmt4.Text.Length > 0)
                {
                    dbAmt += Convert.ToDouble(txtAmt4.Text.ToString());
                }
                if (txtAmt5.Text.Length > 0)
                {
                    dbAmt += Convert.ToDouble(txtAmt5.Text.ToString());
                }
                txtAmt.Text = dbAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmt1_Leave(object sender, EventArgs e)
        {
            // Leaving the cash or bank amount re-checks the allocations against it.
            checkamont_InGrid();
        }
        public void checkamont_InGrid()
        {
            try
            {
                // Compares txtAmt1 with the last row's BankAmt; when txtAmt1 is smaller, every
                // order row is unticked and its BankAmt set to 0 with change handling off. It then
                // turns change handling on, recalculates and copies column sums to the part boxes.
                // Example: a last row of 1500 with a txtAmt1 of 1000 clears all rows, while 1500
                // with 1500 keeps them.
                Double BankAMt1 = 0, BankAmt = 0;
                blnGridChanged = false;
                var iTotRow = dataGridView1.Rows.Count; ;
                if (iTotRow > 0)
                {
                    if (dataGridView1["BankAmt", iTotRow - 1].Value != null && dataGridView1["BankAmt", iTotRow - 1].Value.ToString() != "")
                        BankAmt = Convert.ToDouble(dataGridView1["BankAmt", iTotRow - 1].Value.ToString());
                    if (txtAmt1.Text != null && txtAmt1.Text.ToString() != "")
                    {
                        BankAMt1 = Convert.ToDouble(txtAmt1.Text.ToString());
                    }
                    if (BankAMt1 < BankAmt)
                    {
                        for (int i = 3; i < iTotRow - 1; i++)
                        {
                            dataGridView1[1, i].Value = false;
                            dataGridView1["BankAmt", i].Value = "0";
                        }
                    }
                    blnGridChanged = true;
                    if (blnGridChanged)
                    {
                        AmiGridView.RcptPymtGridCalculateCALRIVIO(ref dataGridView1);
                        if (TFlag == "T")
                        {
                            if (GridFlag == "N")
                            {
                                fillAmtTextfromGrid();
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void fillAmtTextfromGrid()
        {
            try
            {
                // Sums Acc2Acc to Acc5Acc over the order rows and writes each sum into txtAmt2 to
                // txtAmt5. Blank cells count as 0, and text such as -250 parses as negative. Each
                // assignment fires that box's TextChanged, which writes row 1 and refreshes
                // txtAmt. Example: Acc2Acc values of 100 and 50 set txtAmt2 to 150.
                Double Amt2 = 0, Amt3 = 0, Amt4 = 0, Amt5 = 0;
                var iTotRow = dataGridView1.Rows.Count;
                for (int i = 3; i < iTotRow - 1; i++)
                {
                    if (dataGridView1["Acc2Acc", i].Value != null && dataGridView1["Acc2Acc", i].Value.ToString() != "")
                    {
                        Amt2 += Convert.ToDouble(dataGridView1["Acc2Acc", i].Value.ToString());
                    }

                    if (dataGridView1["Acc3Acc", i].Value != null && dataGridView1["Acc3Acc", i].Value.ToString() != "")
                    {
                        Amt3 += Convert.ToDouble(dataGridView1["Acc3Acc", i].Value.ToString());
                    }

                    if (dataGridView1["Acc4Acc", i].Value != null && dataGridView1["Acc4Acc", i].Value.ToString() != "")
                    {
                        Amt4 += Convert.ToDouble(dataGridView1["Acc4Acc", i].Value.ToString());
                    }

                    if (dataGridView1["Acc5Acc", i].Value != null && dataGridView1["Acc5Acc", i].Value.ToString() != "")
                    {
                        Amt5 += Convert.ToDouble(dataGridView1["Acc5Acc", i].Value.ToString());
                    }
                }

                txtAmt2.Text = Amt2.ToString();
                txtAmt3.Text = Amt3.ToString();
                txtAmt4.Text = Amt4.ToString();
                txtAmt5.Text = Amt5.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
