/*
 * Records payment vouchers against an account's pending orders or references, listed in a grid,
 * from a cash/bank amount plus up to four extra amounts. The grid is shared state: hidden row 0
 * holds each amount column's account id, row 1 mirrors the typed amounts, invoice rows start at
 * index 3, and the last row's BankAmt is read as the total. Changes to the account, the type or
 * the repairing box rebuild the grid; blnGridChanged and TFlag keep the cell and text handlers
 * from feeding each other. Saving runs ValidateNew, then Set_DataObject, which builds one
 * reference record per paid row, then Save_Payment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Voucher
{
    public partial class frmPaymentCALRIVIOOrder : Form
    {
        /// <summary>
        /// Id of the voucher being edited, or 0 for a new one. When it is above 0, FillGV_reference
        /// and FillGV_New also read the lines already saved for each pending row, so those amounts
        /// reappear in the grid. Fill_ControlsWithData loads the voucher with this id, and
        /// btnSave_Click passes it to Validate_RcptNo along with the typed number.
        /// </summary>
        public Int64 EditId;
        /// <summary>
        /// Shared buffer for the last log or error text. Every catch block builds it as "Err ~ form
        /// ~ method() : message Source : source" before it shows the text and writes it to the
        /// exception log.
        /// </summary>
        private String LogMessage;
        /// <summary>
        /// Second gate on fillAmtTextfromGrid. The grid handlers copy the column sums back into
        /// txtAmt2 to txtAmt5 only while this holds "N", and both FillGV methods set it to "N"
        /// before they recalculate.
        /// </summary>
        public String GridFlag = "N";
        /// <summary>
        /// Set to "F" by the txtAmt2 to txtAmt5 TextChanged handlers while they write into grid row
        /// 1, and then back to "T". While it is "F" the recalculation paths skip
        /// fillAmtTextfromGrid, which would otherwise overwrite the box being typed into with the
        /// column sum and raise its TextChanged again.
        /// </summary>
        String TFlag = "T";
        /// <summary>
        /// Mode string read by btnSave_Click and Fill_ControlsWithData. "New" inserts and keeps the
        /// form open for the next entry, "Edit" updates the record by V_Id and closes the form, and
        /// "View" disables the work area and the Save button.
        /// </summary>
        public String SaveFlag = "New";

        /// <summary>
        /// Voucher data layer used here for the next sequence number (GetVchNo), the display number
        /// (GetVoucherNumber), the number check, reading a saved payment and Save_Payment.
        /// </summary>
        ABM6_Voucher.DataLayer.AdvanceVoucherDL objAVoucherDL = new ABM6_Voucher.DataLayer.AdvanceVoucherDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// One voucher object reused for every save while the form is open. Set_DataObject
        /// overwrites its fields from the controls before each save, and Fill_ControlsWithData
        /// stores on it the record ids that an edit needs.
        /// </summary>
        ABM6_Voucher.vouchersAdvance ObjAvouchers = new ABM6_Voucher.vouchersAdvance();
        /// <summary>
        /// Gate for dataGridView1_CellValueChanged: a cell change reruns the grid calculation only
        /// while this is true. Code that writes many cells in a row (AddColumns, both FillGV
        /// methods, checkamont_InGrid, Clear_Controls) sets it false first, so the calculation runs
        /// once at the end rather than once per cell.
        /// </summary>
        Boolean blnGridChanged = false;
        /// <summary>
        /// Order data layer: reads the pending orders for the selected account and, when editing,
        /// the lines already saved for a payment against one order or reference.
        /// </summary>
        private IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Rebuilt by Set_TransactionData on every save, with one entry per grid row whose Total is
        /// above zero. It is passed to Save_Payment together with the voucher object.
        /// </summary>
        private List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        private List<ABM6_reference.referenceT> ObjreferenceTLst = new List<ABM6_reference.referenceT>();
        public String Dateflag = "F";
        ABM6_Voucher.Defination.Filter ObjInvoiceFilter = new ABM6_Voucher.Defination.Filter();

        /// <summary>
        /// Only builds the controls; the entry state is set later by Clear_Controls, which runs on
        /// each activation.
        /// </summary>
        public frmPaymentCALRIVIOOrder()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Checks the header fields in a fixed order and stops at the first failure, showing a
        /// warning and moving focus to that control: account, payment type, voucher number, a total
        /// of "0", the voucher date, and finally the total against the grid's allocated amount. Any
        /// exception raised along the way, such as a total that does not convert to a number, is
        /// logged and shown, and counts as a failure, so btnSave_Click never saves after an error
        /// here.
        /// </summary>
        private bool ValidateNew()
        {

            try
            {
                Boolean retVal = true;

                if (alstcustomerNew.SelId == 0)
                {

                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus(); return retVal = false;
                }
                if (cmbPymtType.Text.ToString() == "")
                {
                    MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbPymtType.Focus(); return retVal = false;
                }
                // An empty number or exactly "0" is refused here. Other characters cannot reach
                // the box by typing, because txtRcptNo_KeyPress lets through only digits and
                // Backspace.
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus(); return retVal = false;
                }
                if (txtAmt.Text == null && txtAmt.Text.ToString() == "")
                {
                    txtAmt.Text = "0";
                }
                if (txtAmt.Text == "0")
                {
                    MessageBox.Show("First add any Amount and then Save.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAmt.Focus(); return retVal = false;
                }
                String strVoucherError = "";

                // Validate_Date_License fills strVoucherError through the ref parameter when it
                // rejects the date, and that text is shown to the user unchanged.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strVoucherError) == false)
                {
                    MessageBox.Show(strVoucherError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus(); return retVal = false;

                }

                if (!(txtAmt.Text.Length < 0))
                {
                    //Validation For Adjust Amount and Payment Amount
                    if (txtAmt.Text == "")
                    {
                        txtAmt.Text = "0";
                    }
                    // Compares the voucher total with the BankAmt value of the grid's last row. A
                    // null or empty cell there is first set to 0, so the conversion below cannot
                    // fail on it. Example: a total of 970 against 1000 in that cell fails, while
                    // 1000 against 970 passes; the check stops only a total that is smaller than
                    // the allocation.
                    double totalAmt = System.Convert.ToDouble(txtAmt.Text.ToString());
                    if (dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value == null || dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value.ToString() == "")
                    {
                        dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value = 0;
                    }
                    if (totalAmt < System.Convert.ToDouble(dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value.ToString()))
                    {
                        MessageBox.Show("You can Not Save This Record Your Bank Amount Is Not Equal with AdjustAmt", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtAmt.Focus(); return retVal = false;
                    }

                }
                return retVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// Runs the whole save. First ValidateNew, then positive-amount checks on the total and on
        /// the cash/bank amount, then an account check for each non-zero extra amount, then the
        /// voucher-number check; only after all of them do Set_DataObject and Save_Payment run.
        /// Each failed check returns before anything is written. A new voucher keeps the form open,
        /// and Clear_Controls prepares the next entry with a fresh number; an edit closes the form
        /// after the update.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                "() ~   Start.  SaveFlag : " + SaveFlag);

                Int64 retVal = 0;

                if (ValidateNew() == false)
                    return;


                // The total must be strictly positive. ValidateNew has already refused a total of
                // exactly "0", but negative extra amounts can still make it negative: 100 typed as
                // cash/bank with -150 as Comm gives a total of -50, which is stopped here.
                if (txtAmt.Text.Length > 0)
                {
                    if (System.Convert.ToDouble(txtAmt.Text.ToString()) <= 0)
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

                // The cash/bank amount alone must also be above zero, so a voucher made only of
                // extra charges cannot be saved even when its total is positive.
                if (txtAmt1.Text.Length > 0)
                {
                    if (System.Convert.ToDouble(txtAmt1.Text.ToString()) <= 0)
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

                // A non-zero amount in any of the four extra lines needs an account, because
                // Set_reference_transactionData takes each column's account from hidden row 0 and
                // skips columns whose account id is 0. Only empty text and the exact text "0"
                // count as no amount, so "0.00" still requires an account.
                if (txtAmt2.Text.ToString() != "" && txtAmt2.Text.ToString() != "0")
                {
                    if (alstAccount2.SelId == 0)
                    {
                        MessageBox.Show("Select any Account  ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstAccount2.Focus(); return;
                    }
                }
                if (txtAmt3.Text.ToString() != "" && txtAmt3.Text.ToString() != "0")
                {
                    if (alstAccount3.SelId == 0)
                    {
                        MessageBox.Show("Select any Account  ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstAccount3.Focus(); return;
                    }
                }
                if (txtAmt4.Text.ToString() != "" && txtAmt4.Text.ToString() != "0")
                {
                    if (alstAccount4.SelId == 0)
                    {
                        MessageBox.Show("Select any Account . ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstAccount4.Focus(); return;
                    }
                }
                if (txtAmt5.Text.ToString() != "" && txtAmt5.Text.ToString() != "0")
                {
                    if (alstAccount5.SelId == 0)
                    {
                        MessageBox.Show("Select any Account . ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstAccount5.Focus(); return;
                    }
                }
                // Typed input is limited to digits and to five characters by txtRcptNo, so a typed
                // number always fits in Int32.
                Int32 Rcptno = Int32.Parse(txtRcptNo.Text.ToString());

                // Validate_RcptNo is asked about this number for type "PYMTO" together with
                // EditId. A false result is reported as a number that already exists and stops the
                // save.
                Boolean GenericReturn = objAVoucherDL.Validate_RcptNo(Rcptno, EditId, "PYMTO");
                if (GenericReturn == false)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus(); return;
                }
                // Copies the controls and the selected grid rows into ObjAvouchers and
                // ObjreferenceMLst. It has to run after every check above and before Save_Payment,
                // which receives both.
                Set_DataObject();
                if (SaveFlag == "New")
                {
                    ObjAvouchers.SaveFlag = SaveFlag;
                    retVal = objAVoucherDL.Save_Payment(ObjAvouchers, SaveFlag, ObjreferenceMLst);
                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);

                }
                else if (SaveFlag == "Edit")
                {
                    ObjAvouchers.SaveFlag = SaveFlag;
                    // An edit updates only the record whose V_Id Fill_ControlsWithData loaded into
                    // ObjAvouchers when the voucher was opened.
                    ObjAvouchers.WhereCondition = "  V_Id=" + ObjAvouchers.ID__V_Id;
                    retVal = objAVoucherDL.Save_Payment(ObjAvouchers, SaveFlag, ObjreferenceMLst);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Close();
                }
                // Resets the form for the next voucher, including a new number from GetVchNo.
                Clear_Controls();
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
        /// Prepares and shows the voucher report for one saved voucher. It first deletes the report
        /// rows stored for this machine id, then inserts the voucher's rows under type "EXPENSE"
        /// with print flag 'Y', and finally opens the report viewer on Voucher.rpt from the
        /// configured report path, with three parameter fields and the machine id as the first
        /// item. The viewer is opened with Show, so this method returns while the report is still
        /// open.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, String PrintFlag)
        {
            try
            {
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                Char Prtflag = 'Y';
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "EXPENSE", Prtflag);
                string FileName = "Voucher.rpt";
                ABM_6.Reports.Master.rptViewerCustomer frm = new ABM_6.Reports.Master.rptViewerCustomer();
                frm.ReportName = FileName.ToString();
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                string[] values = new string[10];
                values[0] = Program.oGlobal.MacId.ToString();
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills ObjAvouchers from the controls before a save: the header fields, the cheque
        /// details, the cash/bank account from cmbPymtType, the four extra accounts with their
        /// amounts and the bill-clear flag, and then calls Set_TransactionData to build the per-row
        /// reference records. OrderId is reset to 0 just before that call because
        /// Set_TransactionData sets it, together with From, To, vehicle, agent and Extra3, from
        /// each row it keeps; with several paid rows the last one in grid order wins.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjAvouchers.UserId__V_UserId = Program.UserId;
                ObjAvouchers.Year__V_Year = Program.CurrentYear;
                ObjAvouchers.EntryType__V_EntryType = "PAYMENT";
                ObjAvouchers.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjAvouchers.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjAvouchers.VoucherType__V_Type = "PYMTO";
                // Formatting as dd/MM/yyyy and parsing the text back drops the time of day that
                // DateTimePicker.Value carries.
                ObjAvouchers.VoucherDate__V_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                ObjAvouchers.AccountId__V_AccId = alstcustomerNew.SelId;
                ObjAvouchers.Amount__V_Amt = Convert.ToDouble(txtAmt.Text);
                ObjAvouchers.Remarks__V_Remarks = txtRemarks.Text;
                ObjAvouchers.Prefix__V_Prefix = cmbType.Text;

                // The cheque number starts empty and is filled only when one was typed. Drawn-on
                // and branch are copied from their boxes whatever they hold, even for a cash
                // payment, where the bank group is hidden.
                ObjAvouchers.ChqNo__V_ChqNo = "";
                ObjAvouchers.DrawnOn__V_DrawnOn = "";
                ObjAvouchers.Branch__V_Branch = "";

                if (txtchqNo.Text != null && txtchqNo.Text.ToString() != "")
                {
                    ObjAvouchers.ChqNo__V_ChqNo = txtchqNo.Text.ToString();
                }
                ObjAvouchers.ChqDate__V_ChqDate = DateTime.Parse(dtpChqDate.Value.ToString("dd/MM/yyyy"));
                ObjAvouchers.DrawnOn__V_DrawnOn = txtDrawnOn.Text.ToString();
                ObjAvouchers.Branch__V_Branch = txtBranch.Text.ToString();
                // A PAYMENT voucher is stored with an empty suffix; any other type stores the
                // selected advance-type text as its suffix.
                if (cmbType.Text == "PAYMENT")
                {
                    ObjAvouchers.Suffix__V_Suffix = "";
                }
                else
                {
                    ObjAvouchers.Suffix__V_Suffix = cmbTypeOfAdvance.Text.ToString();
                }

                // cmbPymtType holds AmisysItem entries added by Fill_CashBankCombo, so the cast
                // yields the id of the chosen cash, bank or card account, which is saved as the
                // second account of the voucher.
                Int64 cashcode = ((AmisysItem)cmbPymtType.SelectedItem).Value;
                ObjAvouchers.Account2Id__V_Acc2Id = cashcode;
                if (txtAmt1.Text != null && txtAmt1.Text.ToString() != "")
                {
                    ObjAvouchers.CashBankAmount = System.Convert.ToDouble(txtAmt1.Text.ToString());
                }

                // Each extra account id is copied from its picker. Its amount comes from the text
                // box when that box has text, otherwise from grid row 1, which the box's
                // TextChanged handler keeps in step with the same value.
                ObjAvouchers.Account2Id = alstAccount2.SelId;
                if (txtAmt2.Text != null && txtAmt2.Text.ToString() != "")
                {
                    ObjAvouchers.Account2Amt = System.Convert.ToDouble(txtAmt2.Text.ToString());
                }
                else
                {
                    if (dataGridView1["Acc2Acc", 0].Value != null && dataGridView1["Acc2Acc", 1].Value.ToString() != "0" && dataGridView1["Acc2Acc", 1].Value.ToString() != "")
                    {
                        ObjAvouchers.Account2Amt = System.Convert.ToDouble(dataGridView1["Acc2Acc", 1].Value.ToString());
                    }
                    else
                    {
                        ObjAvouchers.Account2Amt = 0;
                    }
                }
                ObjAvouchers.Account3Id = alstAccount3.SelId;
                if (txtAmt3.Text != null && txtAmt3.Text != "")
                {
                    ObjAvouchers.Account3Amt = System.Convert.ToDouble(txtAmt3.Text.ToString());
                }
                else
                {
                    if (dataGridView1["Acc3Acc", 1].Value != null && dataGridView1["Acc3Acc", 1].Value.ToString() != "0" && dataGridView1["Acc3Acc", 1].Value.ToString() != "")
                    {
                        ObjAvouchers.Account3Amt = System.Convert.ToDouble(dataGridView1["Acc3Acc", 1].Value.ToString());
                    }
                    else
                    {
                        ObjAvouchers.Account3Amt = 0;
                    }
                }
                ObjAvouchers.Account4Id = alstAccount4.SelId;
                if (txtAmt4.Text != null && txtAmt4.Text != "")
                {
                    ObjAvouchers.Account4Amt = System.Convert.ToDouble(txtAmt4.Text.ToString());
                }
                else
                {
                    if (dataGridView1["Acc4Acc", 1].Value != null && dataGridView1["Acc4Acc", 1].Value.ToString() != "0" && dataGridView1["Acc4Acc", 1].Value.ToString() != "")
                    {
                        ObjAvouchers.Account4Amt = System.Convert.ToDouble(dataGridView1["Acc4Acc", 1].Value.ToString());
                    }
                    else
                    {
                        ObjAvouchers.Account4Amt = 0;
                    }
                }
                ObjAvouchers.Account5Id = alstAccount5.SelId;
                if (txtAmt5.Text != null && txtAmt5.Text != "")
                {
                    ObjAvouchers.Account5Amt = System.Convert.ToDouble(txtAmt5.Text.ToString());
                }
                else
                {
                    if (dataGridView1["Acc5Acc", 1].Value != null && dataGridView1["Acc5Acc", 1].Value.ToString() != "0" && dataGridView1["Acc5Acc", 1].Value.ToString() != "")
                    {
                        ObjAvouchers.Account5Amt = System.Convert.ToDouble(dataGridView1["Acc5Acc", 1].Value.ToString());
                    }
                    else
                    {
                        ObjAvouchers.Account5Amt = 0;
                    }
                }
                // chkAgainNumber gives "T" or "F", and chkRepairing, tested afterwards, overrides
                // either value with "R".
                if (chkAgainNumber.Checked)
                {
                    ObjAvouchers.IsAgainBill__V_IsAgainBill = "T";
                }
                else
                {
                    ObjAvouchers.IsAgainBill__V_IsAgainBill = "F";

                }
                if (chkRepairing.Checked)
                {
                    ObjAvouchers.IsAgainBill__V_IsAgainBill = "R";
                }
                ObjAvouchers.OrderId__V_OrderId = 0;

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
        /// Turns the paid grid rows into reference records for the save. It scans from row 3 up to,
        /// but not including, the last row, which leaves out the hidden account row, the two
        /// on-account rows and the trailing add-row, and it keeps only rows marked "I" in column 0
        /// whose Total is above zero. The list is cleared first, so each save sends only the rows
        /// paid now. Each record gets the row's id and prefix, the voucher number, date and
        /// account, the Total with its amount in words, sign 'D' and a clear flag.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();

                int rowsCount = dataGridView1.Rows.Count;
                {
                    for (int i = 3; i < rowsCount - 1; i++)
                    {
                        if (dataGridView1[0, i].Value != null && dataGridView1[0, i].Value.ToString() == "I")
                        {
                            double AdvRcAmt = 0;
                            if (dataGridView1["Total", i].Value != null && dataGridView1["Total", i].Value.ToString() != "")
                            {
                                AdvRcAmt = System.Convert.ToDouble(dataGridView1["Total", i].Value.ToString());
                            }
                            // Rows with a zero, negative or empty Total are left out completely,
                            // including any detail lines they would have had.
                            if (AdvRcAmt > 0)
                            {
                                ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                                ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                                ObjreferenceM.Type__R_Type = "PYMTO";
                                // Column 2 supplies the reference id and must hold a whole number.
                                // Otherwise Convert.ToInt64 throws, the catch reports it, and the
                                // rows after this one are not processed.
                                ObjreferenceM.RefId__R_RefId = System.Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                                ObjreferenceM.RefType__R_RefType = dataGridView1["IM_Prefix", i].Value.ToString();
                                ObjAvouchers.Extra3__V_Extra3 = ObjreferenceM.RefType__R_RefType;
                                ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                                ObjreferenceM.UserId__R_UserId = Program.UserId;
                                ObjreferenceM.Year__R_Year = Program.CurrentYear;
                                ObjreferenceM.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();

                                ObjreferenceM.No__R_No = txtRcptNumber.Text.ToString();
                                ObjreferenceM.Date__R_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));

                                ObjreferenceM.AccId__R_AccId = alstcustomerNew.SelId;

                                ObjreferenceM.Amount__R_Amt = System.Convert.ToDouble(dataGridView1["Total", i].Value.ToString());
                                ObjreferenceM.Flag__R_Flag = cmbType.Text.ToString();

                                ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                                ObjreferenceM.Sign__R_Sign = 'D';
                                // Clear flag: ExistAmt is the value in column 24 plus this row's
                                // Total, and the record is marked "T" when column 23 equals that
                                // sum, "F" otherwise. Example: column 24 holds 200 and Total is
                                // 300, so ExistAmt is 500; 500 in column 23 gives "T", 800 gives
                                // "F". When column 24 is empty ExistAmt stays 0, so only a 0 in
                                // column 23 gives "T".
                                double ExistAmt = 0;
                                if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                                {
                                    if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                                    {
                                        ExistAmt = System.Convert.ToDouble(dataGridView1[24, i].Value.ToString()) + System.Convert.ToDouble(dataGridView1["Total", i].Value.ToString());
                                    }
                                }
                                if (dataGridView1[23, i].Value != null && dataGridView1["Total", i].Value != null)
                                {
                                    if (System.Convert.ToDouble(dataGridView1[23, i].Value.ToString()) == ExistAmt)
                                    {
                                        ObjreferenceM.Clear__R_Clear = "T";
                                    }
                                    else
                                    {
                                        ObjreferenceM.Clear__R_Clear = "F";
                                    }
                                }
                                // These voucher-level fields are overwritten by every row that is
                                // kept, so the values saved are those of the last paid row in grid
                                // order.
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
                                    ObjAvouchers.vehicleId__V_vehicleId = Int64.Parse(dataGridView1["IM_TransportId", i].Value.ToString());
                                }
                                if (dataGridView1["IM_AgentId", i].Value != null && dataGridView1["IM_AgentId", i].Value != null)
                                {
                                    ObjAvouchers.AgentId__V_AgentId = Int64.Parse(dataGridView1["IM_AgentId", i].Value.ToString());
                                }
                                if (dataGridView1["IM_Id", i].Value != null && dataGridView1["IM_Id", i].Value != null)
                                {
                                    ObjAvouchers.OrderId__V_OrderId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                }

                                ObjreferenceM.Remarks__R_Remarks = txtRemarks.Text.ToString();
                                // Adds this row's detail lines to the record before the record
                                // goes into the list.
                                Set_reference_transactionData(ref ObjreferenceM, i);

                                ObjreferenceMLst.Add(ObjreferenceM);
                            }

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
        /// Adds one referenceT detail to ObjreferenceM for each paid amount column of grid row i.
        /// It walks the columns from BankAmt up to, but not including, Total, in whatever order the
        /// loaded layout places them, and takes a column only when hidden row 0 holds a non-zero
        /// account id for it and row i holds a non-zero, non-empty amount. Example: row 0 has 12
        /// under BankAmt and 0 under a charge column, and row i has 500 and 25 there; only one
        /// detail is added, with account 12, amount 500 and sign "D".
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                int a = dataGridView1.Columns["BankAmt"].Index;
                for (int k = a; k <= dataGridView1.Columns["Total"].Index - 1; k++)
                {
                    if (dataGridView1[k, 0].Value != null && dataGridView1[k, 0].Value.ToString() != "0" && dataGridView1[k, 0].Value.ToString() != "")
                    {
                        if (dataGridView1[k, i].Value != null && dataGridView1[k, i].Value.ToString() != "0" && dataGridView1[k, i].Value.ToString() != "")
                        {
                            ABM6_reference.referenceT Obj = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                            Obj.Type__R_Type = "PYMTO";
                            Obj.RefId__R_RefId = System.Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            Obj.RefType__R_RefType = dataGridView1["IM_Prefix", i].Value.ToString();
                            Obj.AccId__R_AccId = Convert.ToInt32(dataGridView1[k, 0].Value.ToString());
                            if (dataGridView1[k, i].Value != null)
                            {
                                Obj.Amt__R_Amt = System.Convert.ToDouble(dataGridView1[k, i].Value.ToString());
                            }
                            else
                            {
                                Obj.Amt__R_Amt = 0;
                            }
                            ObjreferenceM.Flag__R_Flag = cmbType.Text.ToString();
                            Obj.Sign__R_Sign = "D";
                            ObjreferenceM.ItemDetail.Add(Obj);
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
        /// Loads the two advance types and selects the first. cmbPymtType_SelectedIndexChanged
        /// selects these entries by their exact text, so the strings here and there have to match
        /// for that selection to take effect in a drop-down list.
        /// </summary>
        public void Fill_ComboTypeOfAdvance()
        {
            cmbTypeOfAdvance.Items.Clear();
            cmbTypeOfAdvance.Items.Add("1.OFFICE CASH");
            cmbTypeOfAdvance.Items.Add("5.CASH DEPOSIT IN BANK");
            cmbTypeOfAdvance.Text = cmbTypeOfAdvance.Items[0].ToString();
        }
        /// <summary>
        /// Resets the form for a new voucher. blnGridChanged is lowered first so the cell writes
        /// caused by the reset do not rerun the grid calculation. Setting txtRcptNo raises its
        /// TextChanged, which fills txtRcptNumber from the new number. Setting cmbType raises its
        /// SelectedIndexChanged, which, with the account cleared to 0, calls
        /// alstcustomerNew_SelIndexChanged and rebuilds an empty grid through AddColumns("").
        /// Finally the four extra-account pickers are preset to the accounts held in the global
        /// settings, with their names looked up for display.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                blnGridChanged = false;
                AmiTheme2016.ClearFormControls(this);

                dtpChqDate.Value = DateTime.Now;
                dtpDate.Value = DateTime.Now;
                dtpDate.Focus();

                // GetVchNo supplies the next sequence number for type "PYMTO"; this text write
                // also refreshes the display number through txtRcptNo_TextChanged.
                txtRcptNo.Text = System.Convert.ToInt32((objAVoucherDL.GetVchNo("PYMTO"))).ToString();

                alstcustomerNew.SelId = 0;
                alstcustomerNew.SelText = "";
                alstcustomerNew.Clear();

                // Refilling cmbPymtType selects the default account. Its SelectedIndexChanged
                // writes that account into hidden row 0 of the grid as it is at that moment and
                // shows or hides the cheque group; AddColumns writes the same account again into
                // the grid it rebuilds.
                Fill_CashBankCombo();
                cmbType.Items.Clear();
                cmbType.Items.Add("PAYMENT");
                cmbType.Items.Add("ADVANCE");
                cmbType.Text = cmbType.Items[0].ToString();
                chkRepairing.Checked = false;
                cmbType.Focus();


                alstAccount2.SelId = int.Parse(Program.oGlobal.PymtAcc5Id.ToString());
                alstAccount2.SelText = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.PymtAcc5Id);

                alstAccount3.SelId = int.Parse(Program.oGlobal.PymtAcc6Id.ToString());
                alstAccount3.SelText = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.PymtAcc6Id);

                alstAccount4.SelId = int.Parse(Program.oGlobal.PaymentDiscAcc.ToString());
                alstAccount4.SelText = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.PaymentDiscAcc);

                alstAccount5.SelId = int.Parse(Program.oGlobal.PymtAccOthersId.ToString());
                alstAccount5.SelText = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.PymtAccOthersId);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads every account of the bank, cash and card groups, passed together as one
        /// comma-separated group list, and selects the one whose value equals
        /// PaymentDefaultBankAcc. With no match the first entry is selected, and if several match
        /// the last one wins. Example: three accounts with the default in second place give itemno
        /// 1. With an empty list the combo stays empty and nothing is selected.
        /// </summary>
        public void Fill_CashBankCombo()
        {
            try
            {
                List<AmisysItem> AmiItem = new List<AmisysItem>();

                AmiItem = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString() + "," + Program.oGlobal.GrpCard);
                cmbPymtType.Items.Clear();
                int itemno = 0;
                if (AmiItem.Count > 0)
                {
                    for (int i = 0; i < AmiItem.Count; i++)
                    {
                        cmbPymtType.Items.Add(AmiItem[i]);
                        if (Program.oGlobal.PaymentDefaultBankAcc == AmiItem[i].Value)
                        {
                            itemno = i;
                        }
                    }

                    // Setting Text on this drop-down list selects the item whose text matches and
                    // raises SelectedIndexChanged.
                    cmbPymtType.Text = cmbPymtType.Items[itemno].ToString();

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
        /// Applies the theme and the user's rights when the form first loads; the Activated handler
        /// repeats both and also resets the entry.
        /// </summary>
        private void frmPaymentCALRIVIOOrder_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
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
        /// Loads the voucher with id EditId into the controls for editing or viewing. Only the
        /// first returned row is read; with no row the index access throws and the catch reports
        /// it. Amounts whose sign column is "D" are shown with a leading minus, so a debit of 50
        /// appears as -50 and lowers the total. Each amount write raises that box's TextChanged,
        /// which copies the value into grid row 1 and recomputes txtAmt; txtAmt is then set from
        /// V_Amt, replacing that sum.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {

                DataTable DtblPYMT = new DataTable();
                ABM6_Voucher.Defination.Filter ObjFilter = new ABM6_Voucher.Defination.Filter();
                ObjFilter.EditId = EditId;
                objAVoucherDL.ReadALL_Payment(ObjFilter, ref DtblPYMT);
                // These record ids are kept on ObjAvouchers because an edit save builds its update
                // condition from V_Id.
                ObjAvouchers.MacId__V_MacId = Int32.Parse(DtblPYMT.Rows[0]["V_MacId"].ToString());
                ObjAvouchers.ID__V_Id = Int64.Parse(DtblPYMT.Rows[0]["V_Id"].ToString());
                ObjAvouchers.RecordId__V_RecId = Int64.Parse(DtblPYMT.Rows[0]["V_RecId"].ToString());

                // Order matters here: setting cmbType raises its SelectedIndexChanged, which
                // rebuilds the grid for the account selected at that moment, and the account is
                // set only afterwards.
                cmbType.Text = DtblPYMT.Rows[0]["V_Prefix"].ToString();
                txtRcptNo.Text = DtblPYMT.Rows[0]["V_VchNo"].ToString();
                txtRcptNumber.Text = DtblPYMT.Rows[0]["V_VoucherNo"].ToString();
                dtpDate.Value = Convert.ToDateTime(DtblPYMT.Rows[0]["V_Date"].ToString());
                alstcustomerNew.SelId = Convert.ToInt32(DtblPYMT.Rows[0]["V_AccId"].ToString());
                if (DtblPYMT.Rows[0]["AccName"] != null)
                {
                    alstcustomerNew.SelText = DtblPYMT.Rows[0]["AccName"].ToString();
                }
                if (DtblPYMT.Rows[0]["Acc2Name"] != null)
                {
                    cmbPymtType.Text = DtblPYMT.Rows[0]["Acc2Name"].ToString();
                }
                if (DtblPYMT.Rows[0]["BankAMt"] != null && DtblPYMT.Rows[0]["BankAMt"].ToString() != "")
                {
                    if (DtblPYMT.Rows[0]["BankSign"].ToString() == "D")
                    {
                        txtAmt1.Text = "-" + DtblPYMT.Rows[0]["BankAMt"].ToString();
                    }
                    else
                    {
                        txtAmt1.Text = DtblPYMT.Rows[0]["BankAMt"].ToString();

                    }
                }

                if (DtblPYMT.Rows[0]["CommAMt"] != null && DtblPYMT.Rows[0]["CommAMt"].ToString() != "")
                {
                    if (DtblPYMT.Rows[0]["CommSign"].ToString() == "D")
                    {
                        txtAmt2.Text = "-" + DtblPYMT.Rows[0]["CommAMt"].ToString();
                    }
                    else
                    {
                        txtAmt2.Text = DtblPYMT.Rows[0]["CommAMt"].ToString();
                    }

                }
                if (DtblPYMT.Rows[0]["TdsAMt"] != null && DtblPYMT.Rows[0]["TdsAMt"].ToString() != "")
                {
                    if (DtblPYMT.Rows[0]["TdsSign"].ToString() == "D")
                    {
                        txtAmt3.Text = "-" + DtblPYMT.Rows[0]["TdsAMt"].ToString();
                    }
                    else
                    {
                        txtAmt3.Text = DtblPYMT.Rows[0]["TdsAMt"].ToString();
                    }

                }
                if (DtblPYMT.Rows[0]["BankC"] != null && DtblPYMT.Rows[0]["BankC"].ToString() != "")
                {
                    if (DtblPYMT.Rows[0]["BankCSign"].ToString() == "D")
                    {
                        txtAmt4.Text = "-" + DtblPYMT.Rows[0]["BankC"].ToString();
                    }
                    else
                    {
                        txtAmt4.Text = DtblPYMT.Rows[0]["BankC"].ToString();
                    }

                }
                if (DtblPYMT.Rows[0]["Others"] != null && DtblPYMT.Rows[0]["Others"].ToString() != "")
                {
                    if (DtblPYMT.Rows[0]["OthersCSign"].ToString() == "D")
                    {
                        txtAmt5.Text = "-" + DtblPYMT.Rows[0]["Others"].ToString();
                    }
                    else
                    {
                        txtAmt5.Text = DtblPYMT.Rows[0]["Others"].ToString();
                    }

                }

                txtAmt.Text = DtblPYMT.Rows[0]["V_Amt"].ToString();
                txtRemarks.Text = DtblPYMT.Rows[0]["V_Remarks"].ToString();
                txtchqNo.Text = DtblPYMT.Rows[0]["V_ChqNo"].ToString();
                if (txtchqNo.Text != "")
                {
                    if (DtblPYMT.Rows[0]["V_ChqDate"] != null && DtblPYMT.Rows[0]["V_ChqDate"].ToString() != "01/01/0001")
                    {
                        dtpChqDate.Value = Convert.ToDateTime(DtblPYMT.Rows[0]["V_ChqDate"].ToString());
                    }
                }
                txtBranch.Text = DtblPYMT.Rows[0]["V_Branch"].ToString();
                txtDrawnOn.Text = DtblPYMT.Rows[0]["V_DrawnOn"].ToString();
                if (DtblPYMT.Rows[0]["V_IsAgainBill"].ToString() == "T")
                {
                    chkAgainNumber.Checked = true;
                }
                else
                {
                    chkAgainNumber.Checked = false;

                }
                chkRepairing.Checked = false;
                // The repairing box is first cleared and then ticked when V_referenceType is "T".
                // Any change of its state raises CheckedChanged, which rebuilds the grid for the
                // account selected by then.
                if (DtblPYMT.Rows[0]["V_referenceType"].ToString() == "T")
                {
                    chkRepairing.Checked = true;
                }
               
                if (cmbType.Text == "PAYMENT")
                {

                }
                else
                {
                    cmbTypeOfAdvance.Text = DtblPYMT.Rows[0]["V_Suffix"].ToString();
                }



                // View mode disables the work area and the Save button and leaves Close usable;
                // any other mode enables both again.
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
                // The grid is recalculated before blnGridChanged is raised, so later cell edits
                // recalculate again one at a time.
                AmiGridView.RcptPymtGridCalculateCALRIVIO(ref this.dataGridView1);
                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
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

        private void label4_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Escape (27) closes the form, and Enter (13) is sent on as Tab so that Enter moves to the
        /// next control. The form receives the key presses of its child controls only when
        /// KeyPreview is enabled.
        /// </summary>
        private void frmPaymentCALRIVIOOrder_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((char)e.KeyChar == (char)27))
                {
                    this.Close();
                }
                if (((char)e.KeyChar == (char)13))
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
        /// Trims leading and trailing white space when focus leaves the total box; TrimStart
        /// followed by TrimEnd gives the same result as Trim.
        /// </summary>
        private void txtAmt_Leave(object sender, EventArgs e)
        {
            try
            {
                String a1 = txtAmt.Text;
                a1 = a1.TrimStart();
                a1 = a1.TrimEnd();
                txtAmt.Text = a1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Trims leading and trailing white space from the remarks when focus leaves the box,
        /// before the text is saved on the voucher and on every reference record.
        /// </summary>
        private void txtRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                String a1 = txtRemarks.Text;
                a1 = a1.TrimStart();
                a1 = a1.TrimEnd();
                txtRemarks.Text = a1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through digits and Backspace, plus a single decimal point: a '.' is refused once
        /// the text already contains one. A minus sign is always refused, so this box takes only
        /// non-negative input, unlike txtAmt1 to txtAmt5, which use KeyPressValidation. Control
        /// characters other than Backspace arrive here as well and are refused too.
        /// </summary>
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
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
        /// Activated is raised each time the form becomes the active window, not only when it first
        /// appears. Every activation therefore reapplies the theme and the user's rights, maximizes
        /// the form and calls Clear_Controls, which resets all entry and the grid and fetches a new
        /// voucher number. CancelButton is pointed at btnCancel so that Escape also closes the form
        /// through that button.
        /// </summary>
        private void frmPaymentCALRIVIOOrder_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                dtpDate.Focus();
                CancelButton = btnCancel;
                dtpDate.Value = DateTime.Now;
                dtpDate.Focus();
                WindowState = FormWindowState.Maximized;
                Clear_Controls();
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
        /// Keeps the grid and the cheque group in step with the chosen cash/bank account. The
        /// account id goes into hidden row 0 under BankAmt, where Set_reference_transactionData and
        /// the edit mapping look it up. When the account equals the configured cash account, the
        /// cheque group is hidden and the advance type becomes office cash; any other account shows
        /// the cheque group and selects the bank-deposit type.
        /// </summary>
        private void cmbPymtType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    dataGridView1["BankAmt", 0].Value = ((AmisysItem)cmbPymtType.SelectedItem).Value;
                }
                GrpBank.Visible = false;
                if (cmbPymtType.Items.Count > 0)
                {
                    Int64 accCode = ((AmisysItem)cmbPymtType.SelectedItem).Value;
                    if ((Program.oGlobal.cashAcc.ToString()) == accCode.ToString())
                    {
                        GrpBank.Visible = false;
                        cmbTypeOfAdvance.Text = "1.OFFICE CASH";

                    }
                    else
                    {
                        GrpBank.Visible = true;
                        cmbTypeOfAdvance.Text = "5.CASH DEPOSIT IN BANK";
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
        /// Rebuilds the grid from scratch for a layout: "O" loads the PaymentCALRIVIONew layout,
        /// and any other flag, the empty one included, loads PaymentRRKTNew. It then inserts three
        /// fixed rows ahead of the trailing add-row. Row 0 is hidden and holds the account id
        /// behind each amount column; row 1, labelled 'Total On A/c.', receives the typed amounts;
        /// row 2 is labelled 'On A/c.'. blnGridChanged is lowered here and stays down until a
        /// FillGV method or another handler raises it.
        /// </summary>
        public void AddColumns(String strFlag)
        {
            blnGridChanged = false;
            dataGridView1.Columns.Clear();
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            if (strFlag == "O")
            {
                AmiGridView.SetGridViewList("PaymentCALRIVIONew", ref this.dataGridView1, "F");

            }
            else
            {
                AmiGridView.SetGridViewList("PaymentRRKTNew", ref this.dataGridView1, "F");
            }
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AutoGenerateColumns = false;
            // AllowUserToAddRows keeps a trailing new row that the rest of the code treats as the
            // end marker: the row loops stop before Rows.Count - 1, and the allocated total is
            // read from that row's BankAmt cell.
            dataGridView1.AllowUserToAddRows = true;

            // Inserting at index 0 puts the three fixed rows in front of the add-row, so their
            // indices are 0, 1 and 2 and the invoice rows added later start at 3.
            dataGridView1.Rows.Insert(0, 3);
            dataGridView1.Rows[0].Visible = false;

            dataGridView1[0, 0].Value = 0;
            dataGridView1[1, 0].Value = "";

            dataGridView1[0, 1].Value = 0;
            dataGridView1["IM_Date", 1].Value = "Total On A/c.";

            dataGridView1[0, 2].Value = 0;
            dataGridView1["IM_Date", 2].Value = "On A/c.";


            // The current cash/bank account is written into row 0 here, because the combo's change
            // handler runs only when its selection changes.
            if (cmbPymtType.Items.Count > 0)
            {
                dataGridView1["BankAmt", 0].Value = ((AmisysItem)cmbPymtType.SelectedItem).Value;
            }
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
        }
        /// <summary>
        /// Derives the display voucher number from the typed sequence number through
        /// GetVoucherNumber on every change, and clears it when the box is cleared. txtRcptNumber
        /// is disabled for the user, and its text is what the save stores as the voucher number and
        /// as the number of each reference record.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtRcptNo.Text != "")
                {
                    Int32 intVchNo = System.Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = (objAVoucherDL.GetVoucherNumber(intVchNo));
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
        /// Any key pressed in the box opens the keyword picker for list 14 ('Drawn On'), and a
        /// letter key from A to Z is handed over as the initial input. The picker's items are built
        /// from the keyword values and group numbers, the picker is positioned relative to the work
        /// area and shown modally, and the text of its selected item replaces the box before Tab
        /// moves focus on.
        /// </summary>
        private void txtDrawnOn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem itm;
                var f = new MDI.frmList();
                f.strKeyCode = "Drawn On";
                f.intKeyNo = 14;
                if ((Keys)e.KeyValue >= Keys.A && (Keys)e.KeyValue <= Keys.Z)
                {
                    f.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>();
                Lst = Program.ObjKeywordDL.FillList(14);
                List<AmisysItem> MyLItem = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    MyLItem.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = MyLItem;
                f.X_Axis = gbWork.Location.X + 475;
                f.Y_Axis = gbWork.Location.Y;
                f.W_Width = 250;
                f.H_Height = 350;
                f.ShowDialog();
                itm = f.SelItem;
                txtDrawnOn.Text = itm.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same picker flow as txtDrawnOn_KeyDown, for keyword list 13 ('Branch'), positioned
        /// further to the right.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem itm;
                var f = new MDI.frmList();
                f.strKeyCode = "Branch";
                f.intKeyNo = 13;
                if ((Keys)e.KeyValue >= Keys.A && (Keys)e.KeyValue <= Keys.Z)
                {
                    f.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>();
                Lst = Program.ObjKeywordDL.FillList(13);
                List<AmisysItem> MyLItem = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    MyLItem.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = MyLItem;
                f.X_Axis = gbWork.Location.X + 600;
                f.Y_Axis = gbWork.Location.Y;
                f.W_Width = 250;
                f.H_Height = 350;
                f.ShowDialog();
                itm = f.SelItem;
                txtBranch.Text = itm.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through only digits and Backspace, so the text stays a non-negative whole number
        /// that txtRcptNo_TextChanged and btnSave_Click can convert.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
        /// Clears the globally selected customer, item, supplier and agent ids, and replaces
        /// Program.frmZPaymentNew with a new instance, because a form that has been shown with Show
        /// and then closed is disposed and cannot be shown again.
        /// </summary>
        private void frmPaymentCALRIVIOOrder_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPaymentNew = new frmPaymentCALRIVIOOrder();
        }
        private void cmbTypeOfAdvance_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Fills a grid built with the reference layout for the selected account. It first writes
        /// the five typed amounts into row 1 and the five account ids into hidden row 0, then
        /// appends one row per pending reference from Read_Pending_references_CALRIVIO, each marked
        /// "I" in column 0 with an unticked check box in column 1. When editing, the lines saved
        /// before for each reference are placed back under their columns. It ends by recalculating
        /// and raising blnGridChanged; with no account selected only that last step runs.
        /// </summary>
        public void FillGV_reference()
        {
            try
            {
                if (alstcustomerNew.SelId > 0)
                {

                    blnGridChanged = false;
                    // Rows 0 and 1 have to exist already; AddColumns creates them, and
                    // alstcustomerNew_SelIndexChanged always runs it before this method.
                    if (txtAmt1.Text.Length > 0)
                        dataGridView1["BankAmt", 1].Value = double.Parse(txtAmt1.Text);
                    else
                        dataGridView1["BankAmt", 1].Value = 0;

                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["BankAmt", 0].Value = ((AmisysItem)cmbPymtType.SelectedItem).Value;
                    }

                    if (txtAmt2.Text.Length > 0)
                        dataGridView1["Acc2Acc", 1].Value = double.Parse(txtAmt2.Text);
                    else
                        dataGridView1["Acc2Acc", 1].Value = 0;

                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["Acc2Acc", 0].Value = alstAccount2.SelId;
                    }

                    if (txtAmt3.Text.Length > 0)
                        dataGridView1["Acc3Acc", 1].Value = double.Parse(txtAmt3.Text);
                    else
                        dataGridView1["Acc3Acc", 1].Value = 0;

                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["Acc3Acc", 0].Value = alstAccount3.SelId;
                    }

                    if (txtAmt4.Text.Length > 0)
                        dataGridView1["Acc4Acc", 1].Value = double.Parse(txtAmt4.Text);
                    else
                        dataGridView1["Acc4Acc", 1].Value = 0;
                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["Acc4Acc", 0].Value = alstAccount4.SelId;
                    }

                    if (txtAmt5.Text.Length > 0)
                        dataGridView1["Acc5Acc", 1].Value = double.Parse(txtAmt5.Text);
                    else
                        dataGridView1["Acc5Acc", 1].Value = 0;
                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["Acc5Acc", 0].Value = alstAccount5.SelId;
                    }



                    ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    DataTable dtblInvoice = new DataTable();
                    ObjreferenceM.Read_Pending_references_CALRIVIO(ref dtblInvoice, alstcustomerNew.SelId, EditId, "D");
                    for (int i = 0; i < dtblInvoice.Rows.Count; i++)
                    {
                        // Each new row is inserted at the add-row's index, which pushes the
                        // add-row down, so the pending rows appear in the order they were returned
                        // and the add-row stays last.
                        int rowIndex = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(rowIndex, 1);

                        dataGridView1[0, rowIndex].Value = "I";
                        // Column 1 is replaced by a check box cell only on these rows, so the
                        // fixed rows keep plain cells there; dataGridView1_CellClick toggles this
                        // box.
                        DataGridViewCheckBoxCell checkBoxCell = new DataGridViewCheckBoxCell();
                        dataGridView1.Rows[rowIndex].Cells[1] = checkBoxCell;
                        dataGridView1[1, rowIndex].Value = false;
                        dataGridView1["IM_Id", rowIndex].Value = dtblInvoice.Rows[i]["R_Id"].ToString();
                        dataGridView1["IM_Prefix", rowIndex].Value = dtblInvoice.Rows[i]["R_Type"].ToString();
                        dataGridView1["IM_InvoiceNo", rowIndex].Value = dtblInvoice.Rows[i]["R_No"].ToString();
                        dataGridView1["IM_Date", rowIndex].Value = Convert.ToDateTime(dtblInvoice.Rows[i]["R_Date"].ToString().ToString()).ToShortDateString();

                        dataGridView1["IM_OrderNo", rowIndex].Value = dtblInvoice.Rows[i]["R_No"].ToString();
                        dataGridView1["IM_OrderDate", rowIndex].Value = dtblInvoice.Rows[i]["R_Date"].ToString(); ;

                        dataGridView1["IM_BillAmt", rowIndex].Value = dtblInvoice.Rows[i]["R_Amt"].ToString();
                        dataGridView1["RcvdAmt", rowIndex].Value = dtblInvoice.Rows[i]["RcvdAmt"].ToString();
                        dataGridView1["Pending", rowIndex].Value = dtblInvoice.Rows[i]["Pending"].ToString();



                        Int64 invID = Convert.ToInt64(dtblInvoice.Rows[i]["R_Id"].ToString());
                        String Prefix = dtblInvoice.Rows[i]["R_Type"].ToString();
                        // When editing, each saved line is matched by account id against hidden
                        // row 0, and the first matching column among BankAmt, Acc2Acc, Acc3Acc,
                        // Acc4Acc and Acc5Acc receives the amount. Example: a line for account 12
                        // with sign "D" and amount 500, where row 0 holds 12 under BankAmt, puts
                        // 500 there and ticks the row. Sign "C" stores the amount as text with a
                        // leading minus, such as "-500", and does not tick.
                        if (EditId > 0)
                        {
                            DataTable dtblReference = new DataTable();
                            ObjOrderDL.Read_Transction_PYMT(EditId, "PYMTO", invID, Prefix, ref dtblReference);
                            for (int j = 0; j < dtblReference.Rows.Count; j++)
                            {
                                if (dtblReference.Rows[j]["R_AccId"].ToString() == dataGridView1["BankAmt", 0].Value.ToString())
                                {
                                    if (dtblReference.Rows[j]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["BankAmt", rowIndex].Value = "-" + Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                    else
                                    {
                                        dataGridView1["BankAmt", rowIndex].Value = Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());
                                        dataGridView1[1, rowIndex].Value = true;

                                    }
                                }
                                else if (dtblReference.Rows[j]["R_AccId"].ToString() == dataGridView1["Acc2Acc", 0].Value.ToString())
                                {
                                    if (dtblReference.Rows[j]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["Acc2Acc", rowIndex].Value = "-" + Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                    else
                                    {
                                        dataGridView1["Acc2Acc", rowIndex].Value = Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                }
                                else if (dtblReference.Rows[j]["R_AccId"].ToString() == dataGridView1["Acc3Acc", 0].Value.ToString())
                                {
                                    if (dtblReference.Rows[j]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["Acc3Acc", rowIndex].Value = "-" + Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                    else
                                    {
                                        dataGridView1["Acc3Acc", rowIndex].Value = Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                }
                                else if (dtblReference.Rows[j]["R_AccId"].ToString() == dataGridView1["Acc4Acc", 0].Value.ToString())
                                {
                                    if (dtblReference.Rows[j]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["Acc4Acc", rowIndex].Value = "-" + Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                    else
                                    {
                                        dataGridView1["Acc4Acc", rowIndex].Value = Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                }
                                else if (dtblReference.Rows[j]["R_AccId"].ToString() == dataGridView1["Acc5Acc", 0].Value.ToString())
                                {
                                    if (dtblReference.Rows[j]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["Acc5Acc", rowIndex].Value = "-" + Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                    else
                                    {
                                        dataGridView1["Acc5Acc", rowIndex].Value = Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                }
                            }
                        }
                    }
                }
                GridFlag = "N";
                AmiGridView.RcptPymtGridCalculateCALRIVIO(ref this.dataGridView1);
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
        /// Same flow as FillGV_reference for the order layout. Row 1 and hidden row 0 get the typed
        /// amounts and the account ids, then one row is appended per pending order returned by
        /// Read_PendingOrderCALRIVIO_PYMT for this account and voucher type, carrying the order's
        /// details, taxes, charges, bill, received and pending amounts. Saved lines are restored
        /// when editing. After the recalculation it also copies the column sums of the invoice rows
        /// back into txtAmt2 to txtAmt5 through fillAmtTextfromGrid, a step FillGV_reference leaves
        /// out.
        /// </summary>
        public void FillGV_New()
        {
            try
            {
                if (alstcustomerNew.SelId > 0)
                {

                    blnGridChanged = false;
                    if (txtAmt1.Text.Length > 0)
                        dataGridView1["BankAmt", 1].Value = double.Parse(txtAmt1.Text);
                    else
                        dataGridView1["BankAmt", 1].Value = 0;

                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["BankAmt", 0].Value = ((AmisysItem)cmbPymtType.SelectedItem).Value;
                    }

                    if (txtAmt2.Text.Length > 0)
                        dataGridView1["Acc2Acc", 1].Value = double.Parse(txtAmt2.Text);
                    else
                        dataGridView1["Acc2Acc", 1].Value = 0;

                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["Acc2Acc", 0].Value = alstAccount2.SelId;
                    }

                    if (txtAmt3.Text.Length > 0)
                        dataGridView1["Acc3Acc", 1].Value = double.Parse(txtAmt3.Text);
                    else
                        dataGridView1["Acc3Acc", 1].Value = 0;

                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["Acc3Acc", 0].Value = alstAccount3.SelId;
                    }

                    if (txtAmt4.Text.Length > 0)
                        dataGridView1["Acc4Acc", 1].Value = double.Parse(txtAmt4.Text);
                    else
                        dataGridView1["Acc4Acc", 1].Value = 0;
                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["Acc4Acc", 0].Value = alstAccount4.SelId;
                    }

                    if (txtAmt5.Text.Length > 0)
                        dataGridView1["Acc5Acc", 1].Value = double.Parse(txtAmt5.Text);
                    else
                        dataGridView1["Acc5Acc", 1].Value = 0;
                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1["Acc5Acc", 0].Value = alstAccount5.SelId;
                    }



                    DataTable DtblDetail = new DataTable();
                    ObjOrderDL.Read_PendingOrderCALRIVIO_PYMT(ref DtblDetail, alstcustomerNew.SelId, EditId, cmbType.Text);
                    for (int i = 0; i < DtblDetail.Rows.Count; i++)
                    {
                        int rowIndex = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(rowIndex, 1);

                        dataGridView1[0, rowIndex].Value = "I";
                        DataGridViewCheckBoxCell checkBoxCell = new DataGridViewCheckBoxCell();
                        dataGridView1.Rows[rowIndex].Cells[1] = checkBoxCell;
                        dataGridView1[1, rowIndex].Value = false;
                        dataGridView1["IM_Id", rowIndex].Value = DtblDetail.Rows[i]["IM_Id"].ToString();
                        // These rows always get prefix "O", and the edit lookup below asks for the
                        // same "O", so saved lines are found under that prefix.
                        dataGridView1["IM_Prefix", rowIndex].Value = "O";
                        dataGridView1["IM_InvoiceNo", rowIndex].Value = DtblDetail.Rows[i]["IM_InvoiceNo"].ToString();
                        dataGridView1["IM_Date", rowIndex].Value = Convert.ToDateTime(DtblDetail.Rows[i]["IM_Date"].ToString()).ToShortDateString();

                        dataGridView1["InvNo", rowIndex].Value = DtblDetail.Rows[i]["InvoiceNo"].ToString();
                        dataGridView1["PInvNo", rowIndex].Value = DtblDetail.Rows[i]["CustRefNo"].ToString();
                        dataGridView1["IM_OrderNo", rowIndex].Value = DtblDetail.Rows[i]["IM_OrderNo"].ToString();
                        dataGridView1["IM_OrderDate", rowIndex].Value = Convert.ToDateTime(DtblDetail.Rows[i]["IM_OrderDate"].ToString()).ToShortDateString();

                        dataGridView1["IM_TransportId", rowIndex].Value = DtblDetail.Rows[i]["IM_TransportId"].ToString();
                        dataGridView1["IM_AgentId", rowIndex].Value = DtblDetail.Rows[i]["IM_AgentId"].ToString();
                        dataGridView1["TrailorNo", rowIndex].Value = DtblDetail.Rows[i]["TrailorNo"].ToString();
                        dataGridView1["IM_Note1", rowIndex].Value = DtblDetail.Rows[i]["IM_Note1"].ToString();
                        dataGridView1["IM_Note2", rowIndex].Value = DtblDetail.Rows[i]["IM_Note2"].ToString();
                        dataGridView1["IM_CustId", rowIndex].Value = DtblDetail.Rows[i]["IM_CustId"].ToString();
                        dataGridView1["CustName", rowIndex].Value = DtblDetail.Rows[i]["CustName"].ToString();
                        dataGridView1["AgentName", rowIndex].Value = DtblDetail.Rows[i]["AgentName"].ToString();
                        dataGridView1["IM_Note3", rowIndex].Value = DtblDetail.Rows[i]["IM_Note3"].ToString();
                        dataGridView1["IM_From", rowIndex].Value = DtblDetail.Rows[i]["IM_From"].ToString();
                        dataGridView1["IM_DeliveryAt", rowIndex].Value = DtblDetail.Rows[i]["IM_DeliveryAt"].ToString();
                        dataGridView1["IM_Tax07Amt", rowIndex].Value = DtblDetail.Rows[i]["IM_Tax07Amt"].ToString();
                        dataGridView1["IM_Tax08Amt", rowIndex].Value = DtblDetail.Rows[i]["IM_Tax08Amt"].ToString();
                        dataGridView1["IM_Tax10Amt", rowIndex].Value = DtblDetail.Rows[i]["IM_Tax10Amt"].ToString();
                        dataGridView1["IM_Charges14Amt", rowIndex].Value = DtblDetail.Rows[i]["IM_Charges14Amt"].ToString();
                        dataGridView1["IM_TotalAmt06", rowIndex].Value = DtblDetail.Rows[i]["IM_TotalAmt06"].ToString();
                        dataGridView1["IM_Charges02Amt", rowIndex].Value = DtblDetail.Rows[i]["IM_Charges02Amt"].ToString();
                        dataGridView1["IM_BillAmt", rowIndex].Value = DtblDetail.Rows[i]["IM_BillAmt"].ToString();
                        dataGridView1["RcvdAmt", rowIndex].Value = DtblDetail.Rows[i]["RcvdAmt"].ToString();
                        dataGridView1["Pending", rowIndex].Value = DtblDetail.Rows[i]["Pending"].ToString();

                        Int64 invID = Convert.ToInt64(DtblDetail.Rows[i]["IM_Id"].ToString());
                        if (EditId > 0)
                        {
                            DataTable dtblReference = new DataTable();
                            ObjOrderDL.Read_Transction_PYMT(EditId, "PYMTO", invID, "O", ref dtblReference);
                            for (int j = 0; j < dtblReference.Rows.Count; j++)
                            {
                                if (dtblReference.Rows[j]["R_AccId"].ToString() == dataGridView1["BankAmt", 0].Value.ToString())
                                {
                                    if (dtblReference.Rows[j]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["BankAmt", rowIndex].Value = "-" + Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                    else
                                    {
                                        dataGridView1["BankAmt", rowIndex].Value = Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());
                                        dataGridView1[1, rowIndex].Value = true;

                                    }
                                }
                                else if (dtblReference.Rows[j]["R_AccId"].ToString() == dataGridView1["Acc2Acc", 0].Value.ToString())
                                {
                                    if (dtblReference.Rows[j]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["Acc2Acc", rowIndex].Value = "-" + Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                    else
                                    {
                                        dataGridView1["Acc2Acc", rowIndex].Value = Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                }
                                else if (dtblReference.Rows[j]["R_AccId"].ToString() == dataGridView1["Acc3Acc", 0].Value.ToString())
                                {
                                    if (dtblReference.Rows[j]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["Acc3Acc", rowIndex].Value = "-" + Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                    else
                                    {
                                        dataGridView1["Acc3Acc", rowIndex].Value = Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                }
                                else if (dtblReference.Rows[j]["R_AccId"].ToString() == dataGridView1["Acc4Acc", 0].Value.ToString())
                                {
                                    if (dtblReference.Rows[j]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["Acc4Acc", rowIndex].Value = "-" + Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                    else
                                    {
                                        dataGridView1["Acc4Acc", rowIndex].Value = Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                }
                                else if (dtblReference.Rows[j]["R_AccId"].ToString() == dataGridView1["Acc5Acc", 0].Value.ToString())
                                {
                                    if (dtblReference.Rows[j]["R_Sign"].ToString() == "C")
                                    {
                                        dataGridView1["Acc5Acc", rowIndex].Value = "-" + Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                    else
                                    {
                                        dataGridView1["Acc5Acc", rowIndex].Value = Convert.ToDouble(dtblReference.Rows[j]["R_Amt"].ToString());

                                    }
                                }
                            }
                        }
                    }
                }
                GridFlag = "N";
                AmiGridView.RcptPymtGridCalculateCALRIVIO(ref this.dataGridView1);
                if (TFlag == "T")
                {
                    if (GridFlag == "N")
                    {
                        // fillAmtTextfromGrid writes txtAmt2 to txtAmt5, and each write raises
                        // that box's TextChanged, which puts the sum into row 1 and recomputes the
                        // voucher total.
                        fillAmtTextfromGrid();
                    }
                }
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
        /// Runs when focus leaves the cash/bank amount. If that amount is smaller than the BankAmt
        /// total in the last row, every invoice row is unticked and its BankAmt set to "0", so the
        /// allocation starts over; either way the grid is then recalculated and the extra amounts
        /// are refreshed from it. Example: 800 entered against 1000 allocated clears all rows,
        /// while 1200 against 1000 leaves them. blnGridChanged is down during the clearing and
        /// raised for the single recalculation.
        /// </summary>
        public void checkamont_InGrid()
        {
            try
            {
                double txtvalue = 0;
                double maxvalue = 0;

                blnGridChanged = false;
                int rowsCount = dataGridView1.Rows.Count;
                if (rowsCount > 0)
                {
                    if (dataGridView1["BankAmt", rowsCount - 1].Value != null && dataGridView1["BankAmt", rowsCount - 1].Value.ToString() != "")
                        maxvalue = System.Convert.ToDouble(dataGridView1["BankAmt", rowsCount - 1].Value.ToString());
                    if (txtAmt1.Text != null && txtAmt1.Text.ToString() != "")
                    {
                        txtvalue = System.Convert.ToDouble(txtAmt1.Text.ToString());
                    }
                    if (txtvalue < maxvalue)
                    {
                        for (int i = 3; i < rowsCount - 1; i++)
                        {
                            dataGridView1[1, i].Value = false;
                            dataGridView1["BankAmt", i].Value = "0";
                        }
                    }
                    blnGridChanged = true;
                    if (blnGridChanged)
                    {
                        AmiGridView.RcptPymtGridCalculateCALRIVIO(ref this.dataGridView1);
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the account picker just before it opens: its position relative to the work
        /// area, the company connection, the account groups it may list, and the ShowInAllvouchers
        /// value read from the PaymentNew section of the company INI file.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            alstcustomerNew.X_Axis = gbWork.Location.X + 127;
            alstcustomerNew.Y_Axis = gbWork.Location.Y + 250;
            alstcustomerNew.objCmp = Program.MyCmp2;
            alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpAgent + ","
                                                    + Program.oGlobal.GrpSupplier + Program.oGlobal.GrpCard;
            String a = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentNew", "ShowInAllvouchers", "T");
            alstcustomerNew.ShownAll = a;
        }
        /// <summary>
        /// Central rebuild of the grid, called when the account changes and also from
        /// cmbType_SelectedIndexChanged and chkRepairing_CheckedChanged. With an account selected
        /// it reads that account's record: accounts in the petrol pump group, or any account while
        /// Bill Clear Repairing is ticked, get the reference layout and FillGV_reference, and all
        /// others get the order layout and FillGV_New. With no account selected the grid is rebuilt
        /// empty. If the account read returns no row, the grid is left as it was.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable GdTbl = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref GdTbl);
                    if (GdTbl.Rows.Count > 0)
                    {
                        String GrpNo = GdTbl.Rows[0]["AM_GrpNo"].ToString();
                        if (GrpNo == Program.oGlobal.GrpPetrolPump.ToString() || chkRepairing.Checked)
                        {
                            AddColumns("R");
                            FillGV_reference();

                        }
                        else
                        {

                            AddColumns("O");
                            FillGV_New();
                        }
                    }
                }
                else
                {
                    AddColumns("");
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
        /// The voucher type is passed to the pending-order query in FillGV_New, so every change of
        /// type rebuilds the grid through alstcustomerNew_SelIndexChanged; a type other than
        /// PAYMENT also reloads the advance-type list first.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbType.Text == "PAYMENT")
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reruns the grid calculation after a cell change while blnGridChanged is up. Then, unless
        /// a txtAmt2 to txtAmt5 handler is in the middle of its write (TFlag "F"), it copies the
        /// grid sums back into those boxes.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.RcptPymtGridCalculateCALRIVIO(ref this.dataGridView1);
                    if (TFlag == "T")
                    {
                        if (GridFlag == "N")
                        {
                            fillAmtTextfromGrid();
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
        /// Sums the Acc2Acc to Acc5Acc columns over the invoice rows only, from row 3 up to but not
        /// including the trailing row, so row 1's copy of the typed amounts is not counted twice,
        /// and writes each sum into its text box. Empty cells count as 0. Example: Acc2Acc holds
        /// 10, an empty cell and 15 in three invoice rows, so txtAmt2 becomes 25. Each write raises
        /// that box's TextChanged, which stores the sum in row 1 and recomputes the total.
        /// </summary>
        public void fillAmtTextfromGrid()
        {
            try
            {
                double Acc2Amount = 0;
                double Acc3Amount = 0;
                double Acc4Amount = 0;
                double Acc5Amount = 0;
                int rowsCount = dataGridView1.Rows.Count;
                {
                    for (int i = 3; i < rowsCount - 1; i++)
                    {
                        if (dataGridView1["Acc2Acc", i].Value != null && dataGridView1["Acc2Acc", i].Value.ToString() != "")
                        {
                            Acc2Amount = Acc2Amount + System.Convert.ToDouble(dataGridView1["Acc2Acc", i].Value.ToString());
                        }
                        if (dataGridView1["Acc3Acc", i].Value != null && dataGridView1["Acc3Acc", i].Value.ToString() != "")
                        {
                            Acc3Amount = Acc3Amount + System.Convert.ToDouble(dataGridView1["Acc3Acc", i].Value.ToString());
                        }
                        if (dataGridView1["Acc4Acc", i].Value != null && dataGridView1["Acc4Acc", i].Value.ToString() != "")
                        {
                            Acc4Amount = Acc4Amount + System.Convert.ToDouble(dataGridView1["Acc4Acc", i].Value.ToString());
                        }
                        if (dataGridView1["Acc5Acc", i].Value != null && dataGridView1["Acc5Acc", i].Value.ToString() != "")
                        {
                            Acc5Amount = Acc5Amount + System.Convert.ToDouble(dataGridView1["Acc5Acc", i].Value.ToString());
                        }
                    }
                }
                txtAmt2.Text = Acc2Amount.ToString();
                txtAmt3.Text = Acc3Amount.ToString();
                txtAmt4.Text = Acc4Amount.ToString();
                txtAmt5.Text = Acc5Amount.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Makes the grid editable only while the current cell lies in one of the five amount
        /// columns, on any row except the trailing add-row; entering any other cell puts it back to
        /// read-only. ReadOnly is reset for the whole grid on each cell entry, so the choice is
        /// made before editing of that cell can begin.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            {
                try
                {
                    dataGridView1.ReadOnly = true;
                    if (dataGridView1.CurrentRow.Index != dataGridView1.Rows.Count - 1)
                    {
                        if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToString() == "BankAmt" || dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToString() == "Acc2Acc" || dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToString() == "Acc3Acc" || dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToString() == "Acc4Acc" || dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToString() == "Acc5Acc")
                        {
                            dataGridView1.ReadOnly = false;
                            return;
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
        /// <summary>
        /// Each time a cell editor is shown, its key presses are also routed through
        /// AmiGridView.CheckKeyDigitForRCPT.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress +=
                new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
        }
        private void txtAmt_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Handles a click on the check box column of an invoice row, ignoring the fixed rows 0 to
        /// 2, the trailing add-row and every other column. It reads four amounts: row 1's BankAmt
        /// (the typed cash/bank amount), row 2's BankAmt, the row's NetAmt and the last row's
        /// BankAmt total, then either clears the row, ticks it and fills its BankAmt, or unticks it
        /// and zeroes it. blnGridChanged is raised at the start, so each of these cell writes
        /// triggers a recalculation through CellValueChanged.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                String LineSelectFlag = "F";
                if (e.RowIndex > 2)
                {
                    if (dataGridView1.Rows.Count - 1 != e.RowIndex)
                    {
                        if (e.ColumnIndex == 1)
                        {
                            blnGridChanged = true;
                            double OnAccAmt = 0;
                            double BankAmt = 0;
                            double NetAmt = 0;
                            double MaxAmt = 0;

                            if (dataGridView1["BankAmt", 1].Value != null && dataGridView1["BankAmt", 1].Value.ToString() != "")
                            {
                                OnAccAmt = double.Parse(dataGridView1["BankAmt", 1].Value.ToString());
                            }
                            if (dataGridView1["BankAmt", 2].Value != null && dataGridView1["BankAmt", 2].Value.ToString() != "")
                            {
                                BankAmt = double.Parse(dataGridView1["BankAmt", 2].Value.ToString());
                            }
                            if (dataGridView1["NetAmt", e.RowIndex].Value != null && dataGridView1["NetAmt", e.RowIndex].Value.ToString() != "")
                            {
                                NetAmt = double.Parse(dataGridView1["NetAmt", e.RowIndex].Value.ToString());
                            }
                            if (dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value != null && dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value.ToString() != "")
                            {
                                MaxAmt = double.Parse(dataGridView1["BankAmt", dataGridView1.Rows.Count - 1].Value.ToString());
                            }

                            // When the allocated total already exceeds the typed cash/bank amount,
                            // the clicked row is cleared instead of toggled: its BankAmt becomes
                            // "0" and its box is unticked with recalculation held off, and then
                            // one recalculation runs through a direct call to the change handler.
                            // Example: 1000 allocated against 800 typed clears the row whatever
                            // state it was in.
                            if (MaxAmt > OnAccAmt)
                            {
                                blnGridChanged = false;
                                dataGridView1["BankAmt", e.RowIndex].Value = "0";
                                dataGridView1[1, e.RowIndex].Value = false;
                                blnGridChanged = true;
                                dataGridView1_CellValueChanged(sender, e);

                                return;
                            }
                            // An unticked box can read "0" or false, depending on how it was set;
                            // either way the row is ticked only when row 2's BankAmt is non-zero,
                            // and otherwise the click changes nothing. A ticked box, reading "1"
                            // or true, is unticked.
                            if (dataGridView1[1, e.RowIndex].Value.ToString() == "0")
                            {
                                if (BankAmt == 0)
                                {
                                    return;
                                }
                                dataGridView1[1, e.RowIndex].Value = true;
                                LineSelectFlag = "T";

                            }
                            else if (!Convert.ToBoolean(dataGridView1[1, e.RowIndex].Value.ToString()))
                            {
                                if (BankAmt == 0)
                                {
                                    return;
                                }
                                dataGridView1[1, e.RowIndex].Value = true;
                                LineSelectFlag = "T";
                            }
                            else
                            {
                                if (dataGridView1[1, e.RowIndex].Value.ToString() == "1")
                                {
                                    dataGridView1[1, e.RowIndex].Value = false;
                                    LineSelectFlag = "F";
                                }
                                else if (Convert.ToBoolean(dataGridView1[1, e.RowIndex].Value.ToString()))
                                {
                                    dataGridView1[1, e.RowIndex].Value = false;
                                    LineSelectFlag = "F";
                                }
                            }

                            // A newly ticked row gets the smaller of row 2's BankAmt and its own
                            // NetAmt: with 300 available and a NetAmt of 450 it gets 300, and with
                            // 600 available it gets 450. An unticked row gets 0.
                            if (LineSelectFlag == "T")
                            {
                                if (BankAmt >= NetAmt)
                                {
                                    dataGridView1["BankAmt", e.RowIndex].Value = NetAmt.ToString();
                                }
                                else
                                {
                                    dataGridView1["BankAmt", e.RowIndex].Value = BankAmt.ToString();
                                }
                            }
                            else
                            {
                                dataGridView1["BankAmt", e.RowIndex].Value = 0;
                            }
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
        /// Copies the cash/bank amount into row 1's BankAmt and recomputes the voucher total.
        /// blnGridChanged is lowered before the write so CellValueChanged does not recalculate on
        /// every keystroke; it stays down until checkamont_InGrid, run when focus leaves the box,
        /// recalculates and raises it again. A lone "-" becomes "-0" so that it parses, and that
        /// assignment raises this handler once more with "-0".
        /// </summary>
        private void txtAmt1_TextChanged(object sender, EventArgs e)
        {

            if (dataGridView1.Rows.Count > 0)
            {
                blnGridChanged = false;
                if (txtAmt1.Text.Length > 0)
                {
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
        /// <summary>
        /// Copies the Comm amount into row 1's Acc2Acc and recomputes the total. TFlag is "F"
        /// during the write, so the resulting CellValueChanged does not call fillAmtTextfromGrid,
        /// which would replace this box's text with the column sum while the user types.
        /// blnGridChanged is left as it is, so the grid still recalculates when it is up.
        /// </summary>
        private void txtAmt2_TextChanged(object sender, EventArgs e)
        {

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
        /// <summary>
        /// Same pattern as txtAmt2_TextChanged for the TDS amount, kept in row 1 under Acc3Acc.
        /// </summary>
        private void txtAmt3_TextChanged(object sender, EventArgs e)
        {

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
        /// <summary>
        /// Sets the voucher total in txtAmt to the sum of the cash/bank amount and the four extra
        /// amounts, skipping empty boxes. Negative extra amounts reduce it: 1000, -50, 20, an empty
        /// box and 0 give 970. Text that does not convert, such as ".", makes the catch report an
        /// error, and txtAmt keeps its previous value. It runs after every change of any of the
        /// five boxes.
        /// </summary>
        public void Total_Receipt_Amount()
        {
            try
            {
                double ResultAmt = 0; ;
                if (txtAmt1.Text.Length > 0)
                {

                    ResultAmt = ResultAmt + Convert.ToDouble(txtAmt1.Text.ToString());
                }
                if (txtAmt2.Text.Length > 0)
                {
                    ResultAmt = ResultAmt + Convert.ToDouble(txtAmt2.Text.ToString());

                }
                if (txtAmt3.Text.Length > 0)
                {
                    ResultAmt = ResultAmt + Convert.ToDouble(txtAmt3.Text.ToString());

                }
                if (txtAmt4.Text.Length > 0)
                {
                    ResultAmt = ResultAmt + Convert.ToDouble(txtAmt4.Text.ToString());

                }
                if (txtAmt5.Text.Length > 0)
                {
                    ResultAmt = ResultAmt + Convert.ToDouble(txtAmt5.Text.ToString());

                }
                txtAmt.Text = ResultAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the TDS account picker before it opens: its position relative to the work area,
        /// the company connection, the group list built from the purchase, indirect expense, TDS
        /// and indirect income settings, and the ShowInAllvouchers value. Errors here are written
        /// to the log but not shown.
        /// </summary>
        private void alstAccount3_ShowList()
        {
            try
            {
                alstAccount3.X_Axis = gbWork.Location.X + 127;
                alstAccount3.Y_Axis = gbWork.Location.Y + 250;
                alstAccount3.objCmp = Program.MyCmp2;
                alstAccount3.GrpNo = Program.oGlobal.GrpPurchase.ToString() + "," + Program.oGlobal.GrpInDirectExp + "," +
                                                        Program.oGlobal.GrpTdsGroup + Program.oGlobal.grpIndirectInc;
                String a = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentNew", "ShowInAllvouchers", "T");
                alstAccount3.ShownAll = a;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stores the chosen TDS account in hidden row 0 under Acc3Acc, where
        /// Set_reference_transactionData reads the account for that column and the edit mapping
        /// matches saved lines against it.
        /// </summary>
        private void alstAccount3_SelIndexChanged()
        {
            dataGridView1["Acc3Acc", 0].Value = alstAccount3.SelId;
        }
        /// <summary>
        /// Stores the chosen Comm account in hidden row 0 under Acc2Acc, used the same way as the
        /// other extra accounts.
        /// </summary>
        private void alstAccount2_SelIndexChanged()
        {
            dataGridView1["Acc2Acc", 0].Value = alstAccount2.SelId;
        }
        /// <summary>
        /// Same preparation as alstAccount3_ShowList, for the Comm picker.
        /// </summary>
        private void alstAccount2_ShowList()
        {
            try
            {
                alstAccount2.X_Axis = gbWork.Location.X + 127;
                alstAccount2.Y_Axis = gbWork.Location.Y + 250;
                alstAccount2.objCmp = Program.MyCmp2;
                alstAccount2.GrpNo = Program.oGlobal.GrpPurchase.ToString() + "," + Program.oGlobal.GrpInDirectExp + "," +
                                                                    Program.oGlobal.GrpTdsGroup + Program.oGlobal.grpIndirectInc;
                String a = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentNew", "ShowInAllvouchers", "T");
                alstAccount2.ShownAll = a;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Leaving the cash/bank box runs checkamont_InGrid, which clears the allocations if the
        /// amount fell below them and runs the recalculation that txtAmt1_TextChanged held back.
        /// </summary>
        private void txtAmt1_Leave(object sender, EventArgs e)
        {
            checkamont_InGrid();
        }
        private void txtAmt1_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtAmt1, e);
        }
        /// <summary>
        /// Key filter shared by txtAmt1 to txtAmt5. Digits and Backspace always pass, a '.' passes
        /// only while the text has none, and a '-' passes only while the text has none. Example:
        /// with "-12" in the box a '.' is accepted and a '-' refused; with "3.5" a '-' is accepted
        /// and a '.' refused. Any other character is refused.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.') && t.Text.Contains('-'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '-')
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.' && e.KeyChar != '-')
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
        /// <summary>
        /// Same pattern as txtAmt2_TextChanged for the Bank Charge amount, kept in row 1 under
        /// Acc4Acc.
        /// </summary>
        private void txtAmt4_TextChanged(object sender, EventArgs e)
        {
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
        /// <summary>
        /// Same pattern as txtAmt2_TextChanged for the Other Charge amount, kept in row 1 under
        /// Acc5Acc.
        /// </summary>
        private void txtAmt5_TextChanged(object sender, EventArgs e)
        {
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
        /// <summary>
        /// Stores the chosen Bank Charge account in hidden row 0 under Acc4Acc, used the same way
        /// as the other extra accounts.
        /// </summary>
        private void alstAccount4_SelIndexChanged()
        {
            dataGridView1["Acc4Acc", 0].Value = alstAccount4.SelId;
        }
        /// <summary>
        /// Same preparation as alstAccount3_ShowList, for the Bank Charge picker.
        /// </summary>
        private void alstAccount4_ShowList()
        {
            try
            {
                alstAccount4.X_Axis = gbWork.Location.X + 127;
                alstAccount4.Y_Axis = gbWork.Location.Y + 250;
                alstAccount4.objCmp = Program.MyCmp2;
                alstAccount4.GrpNo = Program.oGlobal.GrpPurchase.ToString() + "," + Program.oGlobal.GrpInDirectExp + "," +
                                                        Program.oGlobal.GrpTdsGroup + Program.oGlobal.grpIndirectInc;
                String a = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentNew", "ShowInAllvouchers", "T");
                alstAccount4.ShownAll = a;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stores the chosen Other Charge account in hidden row 0 under Acc5Acc, used the same way
        /// as the other extra accounts.
        /// </summary>
        private void alstAccount5_SelIndexChanged()
        {
            dataGridView1["Acc5Acc", 0].Value = alstAccount5.SelId;
        }
        /// <summary>
        /// Same preparation as the other extra-account pickers, for the Other Charge picker; this
        /// one has no catch of its own.
        /// </summary>
        private void alstAccount5_ShowList()
        {
            alstAccount5.X_Axis = gbWork.Location.X + 127;
            alstAccount5.Y_Axis = gbWork.Location.Y + 250;
            alstAccount5.objCmp = Program.MyCmp2;
            alstAccount5.GrpNo = Program.oGlobal.GrpPurchase.ToString() + "," + Program.oGlobal.GrpInDirectExp + "," +
                                                    Program.oGlobal.GrpTdsGroup + Program.oGlobal.grpIndirectInc;
            String a = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentNew", "ShowInAllvouchers", "T");
            alstAccount5.ShownAll = a;
        }

        /// <summary>
        /// Ticking or unticking Bill Clear Repairing rebuilds the grid, because a ticked box forces
        /// the reference layout for any account.
        /// </summary>
        private void chkRepairing_CheckedChanged(object sender, EventArgs e)
        {
            alstcustomerNew_SelIndexChanged();
        }
    }
}
