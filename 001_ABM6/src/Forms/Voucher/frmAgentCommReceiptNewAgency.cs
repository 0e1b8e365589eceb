/*
 * Records a commission receipt voucher against one customer account. It loads that account's
 * pending references into dataGridView1 and lets the user spread a cash/bank amount and up to four
 * other account amounts across them, then saves the voucher with a list of reference records. The
 * grid keeps account ids in hidden row 0 and the typed amounts in row 1 of columns 11 to 15;
 * reference rows marked "I" sit between row 3 and the last row. The amount boxes write into row 1,
 * and grid edits run AmiGridView.RcptPymtGridCalculate and then push column sums back into txtAmt2
 * to txtAmt5, with the flags blnGridChanged, TFlag and GridFlag deciding when each direction runs.
 * On save, ValidateNew and the grid-total checks come first, then Set_DataObject fills ObjReceipt
 * and Set_TransactionData rebuilds ObjreferenceMLst before ObjReceiptDL.Save_ForComm is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weldano;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;
using ABM6_Account;
using LorraTor;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using ABM6_Reports;
using ABM6_reference;
using ABM6_Item;


namespace ABM_6.Forms.Voucher
{
    public partial class frmAgentCommReceiptNewAgency : Form
    {
        #region Declaration

        /// <summary>
        /// Holds the last error or status text; every catch block rebuilds it and then both shows
        /// it and writes it to the exception log.
        /// </summary>
        private string LogMessage;

        /// <summary>
        /// Passed to Read_ForComm when an existing receipt is loaded, and to Validate_RcptNo_ForCom
        /// together with the typed number when saving.
        /// </summary>
        public Int64 ReceiptId;
        /// <summary>
        /// "New" or "Edit" picks the save branch in btnSave_Click and decides whether
        /// Set_DataObject stamps the entry date; with any other value neither save branch runs.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// While false, dataGridView1_CellValueChanged skips the grid recalculation.
        /// Set_DataGridView, checkamont_InGrid and the tick handling in CellClick set it true, and
        /// txtAmt1_TextChanged clears it, so typing a cash amount does not recalculate the grid
        /// until the box is left.
        /// </summary>
        bool blnGridChanged = false;

        /// <summary>
        /// Replaced by the record read in Fill_ControlsWithData, then filled in place by
        /// Set_DataObject before every save.
        /// </summary>
        private Receipt ObjReceipt = new Receipt();
        /// <summary>
        /// Created once per form with the shared company object and globals; it supplies voucher
        /// numbers, number checks, reads and saves.
        /// </summary>
        private ReceiptDL ObjReceiptDL = new ReceiptDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Cleared and rebuilt by Set_TransactionData on each save, then handed to Save_ForComm
        /// together with ObjReceipt.
        /// </summary>
        private List<referenceM> ObjreferenceMLst = new List<referenceM>();
        private List<referenceT> ObjreferenceTLst = new List<referenceT>();

        /// <summary>
        /// fillAmtTextfromGrid runs after a grid recalculation only while this is "N"; any other
        /// value leaves txtAmt2 to txtAmt5 untouched. Fill_ControlsWithData sets it back to "N"
        /// when it finishes loading.
        /// </summary>
        public string GridFlag = "N";

        /// <summary>
        /// Becomes "T" when a loaded receipt has a bank date; on an Edit save Set_DataObject then
        /// copies dtpbankdate into the voucher.
        /// </summary>
        public string Dateflag = "F";
        /// <summary>
        /// The txtAmt2 to txtAmt5 handlers set this to "F" while they write into grid row 1. The
        /// recalculation triggered by that write then does not copy column sums back into the box
        /// being typed in, which would otherwise overwrite the user's input.
        /// </summary>
        string TFlag = "T";

        /// <summary>
        /// This is set when building the voucher or its reference list fails, so the save is not
        /// run with partial data.
        /// </summary>
        private bool DataObjectFailed = false;

        /// <summary>
        /// This is set after the first activation, so later activations keep the entered data.
        /// </summary>
        private bool blnActivatedOnce = false;

        #endregion Declaration

        #region Constructor

        /// <summary>
        /// Only builds the controls; the grid, combo and default account setup wait for the first
        /// Activated event.
        /// </summary>
        public frmAgentCommReceiptNewAgency()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region ValidateNew
        /// <summary>
        /// Checks customer, payment type, receipt number and licence date in that order. It stops
        /// at the first failure, shows a message, focuses the offending control and returns false.
        /// An exception also yields false, so btnSave_Click never saves after an error here.
        /// </summary>
        private bool ValidateNew()
        {

            try
            {

                bool retValue = true;

                // A customer counts as chosen only when its display text is filled; SelId is not
                // looked at here.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus(); return retValue = false;
                }

                // The combo is a drop-down list, so empty text means no payment type item is
                // selected.
                if (cmbCashBank.Text.ToString() == "")
                {
                    MessageBox.Show("Please Select PaymentType", "Message", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbCashBank.Focus(); return retValue = false;
                }
                // An empty box or the exact text "0" is refused; the key filter on txtRcptNo
                // already keeps the text to digits.
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRcptNo.Focus(); return retValue = false;
                }

                string strLicenceMSG = "";
                // Validate_Date_License fills strLicenceMSG through the ref argument when the
                // voucher date fails, and that text is what the user sees.
                if (!LorraTor.MyString.Validate_Date_License(this.dtpDate.Value, ref strLicenceMSG))
                {
                    MessageBox.Show(strLicenceMSG, "Message", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus(); return retValue = false;
                }
                return retValue;
            }
            catch (Exception ex)
            {
                // Log line layout used by every catch in this form: "Err ~ form name ~ method
                // name() : message Source : source".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }

        }
        #endregion

        #region btnSave_Click
        /// <summary>
        /// Runs the whole save. It validates, checks that each grid column total matches its amount
        /// box, and resolves a number clash. It then builds the data objects and saves as new or
        /// edit, and finally offers printing when the company INI allows it.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // Id returned by Save_ForComm; it stays 0 when neither save branch runs, and is
                // then what the print step receives.
                Int64 result = 0;

                // Nothing below runs when a required field is missing.
                if (!ValidateNew())
                    return;

                // The last grid row holds the totals after recalculation; when its column 12 total
                // is above zero, txtAmt2 must hold exactly the same number. For example a total of
                // 250 with txtAmt2 "200", or with txtAmt2 empty, shows the message and stops. A
                // total of 0 skips the check entirely.
                if (Convert.ToDouble(dataGridView1[12, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt2.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt2.Text.ToString()) == Convert.ToDouble(dataGridView1[12, dataGridView1.Rows.Count - 1].Value.ToString())))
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
                // Same rule for column 13 against txtAmt3.
                if (Convert.ToDouble(dataGridView1[13, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt3.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt3.Text.ToString()) == Convert.ToDouble(dataGridView1[13, dataGridView1.Rows.Count - 1].Value.ToString())))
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
                // Same rule for column 14 against txtAmt4.
                if (Convert.ToDouble(dataGridView1[14, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt4.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt4.Text.ToString()) == Convert.ToDouble(dataGridView1[14, dataGridView1.Rows.Count - 1].Value.ToString())))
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
                // Same rule for column 15 against txtAmt5, with a shorter message text.
                if (Convert.ToDouble(dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt5.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt5.Text.ToString()) == Convert.ToDouble(dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString())))
                        {
                            MessageBox.Show("  Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("  Amount is not Matching");
                        return;
                    }
                }

                // ValidateNew has refused an empty box, and the key filter plus MaxLength 5 keep
                // the text to at most five digits, so int.Parse gets a number up to 99999.
                Int32 SelRcptNo = int.Parse(txtRcptNo.Text.ToString());
                // False means the number is already in use for these vouchers, so the user is
                // asked whether to move to the next one.
                bool validateId = ObjReceiptDL.Validate_RcptNo_ForCom(SelRcptNo, ReceiptId);
                if (!validateId)
                {
                    string msg = "Vch No " + SelRcptNo.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement Vch no from " + SelRcptNo.ToString() + " to " + (SelRcptNo + 1).ToString() + " ???";

                    // Yes adds one and calls this handler again, so validation, the total checks
                    // and this number check all rerun with the new value. For example, if 120 is
                    // taken the retry uses 121, and if that is taken too the question comes again
                    // for 122. No returns with focus in the number box.
                    switch (MessageBox.Show(msg, "Question", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.No:
                            txtRcptNo.Focus(); return;
                        case DialogResult.Yes:
                            txtRcptNo.Text = (SelRcptNo + 1).ToString();
                            btnSave_Click(sender, e);
                            return;
                    }
                }

                if (SaveFlag == "New")
                {
                    // DataObjectFailed is reset at the start of Set_DataObject and set by its
                    // catch or by Set_TransactionData's catch, so a failed build stops here before
                    // anything is saved.
                    Set_DataObject();
                    if (DataObjectFailed) return;
                    result = ObjReceiptDL.Save_ForComm(ObjReceipt, SaveFlag,ObjreferenceMLst);
                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // Clear_Fields empties txtRcptNo; the next line then fills it with a freshly
                    // fetched number, which through txtRcptNo_TextChanged also rebuilds
                    // txtRcptNumber.
                    Clear_Fields();
                    dtpDate.Focus();
                    txtRcptNo.Text = Convert.ToInt32(ObjReceiptDL.GetVchNo_ForComm()).ToString();
                }
                else if (SaveFlag == "Edit")
                {
                    // Edit saves the same way, then clears and closes the form; the print step
                    // after this block still runs with the returned id.
                    Set_DataObject();
                    if (DataObjectFailed) return;
                    result = ObjReceiptDL.Save_ForComm(ObjReceipt, SaveFlag, ObjreferenceMLst);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    this.Close();
                }

                string PrintFlag = "T";
                // The "PrintFlag" key in section "CommReceiptNew" of the company INI decides the
                // prompt, with "F" as the default when the key is missing. Any value other than
                // "F" asks the question, so the initial "T" above is always replaced.
                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "CommReceiptNew", "PrintFlag", "F");

                if (PrintFlag != "F")
                {

                    DialogResult dlgResult = MessageBox.Show("Do you Want To Print Receipt", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dlgResult)
                    {
                        case DialogResult.Yes:
                            // The id returned by Save_ForComm identifies which voucher the report
                            // data is built for.
                            Direct_Print_AfterSave(result, PrintFlag);
                            break;

                        case DialogResult.No:
                            break;
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }
        #endregion

        #region Direct_Print_AfterSave
        /// <summary>
        /// Builds the report data for one saved voucher and prints or previews Receipt.rpt.
        /// Delete_rpt_vouchers runs for this machine id before InsertData_In_RPTVoucher adds the
        /// voucher under "RECEIPT", and the report is then given the machine id as its first
        /// parameter value. chkPrintPreview chooses between sending straight to the printer and
        /// opening the viewer.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {

            try
            {
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                char c = 'Y';
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "RECEIPT", c);

                string repName = "Receipt.rpt";
                rptViewerCustomer TestReport = new rptViewerCustomer();

                TestReport.ReportName = repName.ToString();
                TestReport.ReportPath = Program.oGlobal.RptPath;
                TestReport.ParameterFieldCount = 3;

                // Only the first slot is filled; the parameter count passed alongside is 3.
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                // Unticked sends the report straight to the printer through the static helper;
                // ticked opens the viewer form with the same machine id.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(repName, Program.oGlobal.RptPath, 3, item);
                }
                else
                {
                    TestReport.item[0] = Program.oGlobal.MacId.ToString();
                    TestReport.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region Set_DataObject
        /// <summary>
        /// Copies every form field into ObjReceipt and then calls Set_TransactionData for the
        /// reference list. Any exception sets DataObjectFailed, which makes btnSave_Click skip the
        /// save.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                DataObjectFailed = false;
                //Voucher
                if (SaveFlag == "New")
                {
                    // Only a new voucher gets an entry time; on Edit the value read in
                    // Fill_ControlsWithData is kept, while the modified time below is stamped on
                    // every save.
                    ObjReceipt.EntryDate__V_EntryDate = System.DateTime.Now;
                }
                ObjReceipt.ModifiedDate__V_ModifiedDate = System.DateTime.Now;

                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;

                // An empty hidden id box means a new record with id 0; otherwise the loaded id is
                // sent back so the save targets that voucher.
                if (txtid.Text == "")
                    ObjReceipt.ID__V_Id = 0;
                else
                    ObjReceipt.ID__V_Id = Convert.ToInt64(txtid.Text);
                // Fixed prefix and type for this voucher kind; the same "RCPTC" is used as the
                // type on every reference record built for it.
                ObjReceipt.Prefix__V_Prefix = "RCPTC";
                ObjReceipt.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjReceipt.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjReceipt.VoucherType__V_Type = "ReceiptC";
                // Formatting to "dd/MM/yyyy" and parsing back drops the time of day, so 07/11 at
                // 15:30 is stored as midnight. DateTime.Parse reads the text with the current
                // culture's day and month order.
                ObjReceipt.VoucherDate__V_Date = System.DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));

                AmisysItem selectedItem = (AmisysItem)this.cmbCashBank.SelectedItem;
                // The combo items are AmisysItem objects whose Value is the account id;
                // ValidateNew has already required that the combo shows a payment type.
                this.ObjReceipt.CashBankAccountId = ((AmisysItem)this.cmbCashBank.SelectedItem).Value;

                ObjReceipt.CustomerAccountId = alstCustomer.SelId;
                ObjReceipt.Account2Id = alstAccount2.SelId;
                // The amount comes from txtAmt2 when it has text. Otherwise it falls back to grid
                // row 1 column 12, which txtAmt2_TextChanged keeps in step, and a missing, empty
                // or "0" grid value gives 0.
                if (txtAmt2.Text != null && txtAmt2.Text.ToString() != "")
                {
                    ObjReceipt.Account2Amt = Convert.ToDouble(txtAmt2.Text.ToString());
                }
                else
                {
                    if (dataGridView1[12, 1].Value != null && dataGridView1[12, 1].Value.ToString() != "0" && dataGridView1[12, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account2Amt = Convert.ToDouble(dataGridView1[12, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account2Amt = 0;
                    }
                }

                // Same text-box-first, grid-second rule for account 3 and column 13.
                ObjReceipt.Account3Id = alstAccount3.SelId;
                if (txtAmt3.Text != null && txtAmt3.Text != "")
                {
                    ObjReceipt.Account3Amt = Convert.ToDouble(txtAmt3.Text.ToString());
                }
                else
                {
                    if (dataGridView1[13, 1].Value != null && dataGridView1[13, 1].Value.ToString() != "0" && dataGridView1[13, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account3Amt = Convert.ToDouble(dataGridView1[13, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account3Amt = 0;
                    }
                }

                // Same rule for account 4 and column 14.
                ObjReceipt.Account4Id = alstAccount4.SelId;
                if (txtAmt4.Text != null && txtAmt4.Text != "")
                {
                    ObjReceipt.Account4Amt = Convert.ToDouble(txtAmt4.Text.ToString());
                }
                else
                {
                    if (dataGridView1[14, 1].Value != null && dataGridView1[14, 1].Value.ToString() != "0" && dataGridView1[14, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account4Amt = Convert.ToDouble(dataGridView1[14, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account4Amt = 0;
                    }
                }

                // Same rule for account 5 and column 15.
                ObjReceipt.Account5Id = alstAccount5.SelId;
                if (txtAmt5.Text != null && txtAmt5.Text != "")
                {
                    ObjReceipt.Account5Amt = Convert.ToDouble(txtAmt5.Text.ToString());
                }
                else
                {
                    if (dataGridView1[15, 1].Value != null && dataGridView1[15, 1].Value.ToString() != "0" && dataGridView1[15, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account5Amt = Convert.ToDouble(dataGridView1[15, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account5Amt = 0;
                    }
                }

                ObjReceipt.CashBankAmount = Convert.ToDouble(txtAmt1.Text);
                // The customer amount is the sum of all five amount boxes as last computed by
                // Total_Receipt_Amount.
                ObjReceipt.CustomerAmount = Convert.ToDouble(txtTotalAmount.Text.ToString());


                ObjReceipt.Remarks__V_Remarks = txtRemarks.Text;

                string cc1 = ((AmisysItem)this.cmbCashBank.SelectedItem).Value.ToString();


                // The cash account is compared as text with the selected id. For cash the cheque
                // number, drawn-on and branch fields are stored empty and the cheque date is not
                // set; any other account takes them from the bank group.
                if (Program.oGlobal.cashAcc.ToString() == cc1)
                {
                    ObjReceipt.ChqNo__V_ChqNo = "";
                    ObjReceipt.DrawnOn__V_DrawnOn = "";
                    ObjReceipt.Branch__V_Branch = "";
                }
                else
                {
                    if (txtchqNo.Text != null && txtchqNo.Text.ToString() != "")
                    {
                        ObjReceipt.ChqNo__V_ChqNo = txtchqNo.Text.ToString();
                    }
                    else
                    {
                        ObjReceipt.ChqNo__V_ChqNo = "";
                    }
                    // Date only, through the same format and parse round trip as the voucher date.
                    ObjReceipt.ChqDate__V_ChqDate = System.DateTime.Parse(dtpChqDate.Value.ToString("dd/MM/yyyy"));
                    ObjReceipt.DrawnOn__V_DrawnOn = txtDrawnOn.Text.ToString();
                    ObjReceipt.Branch__V_Branch = txtBranch.Text.ToString();
                }
                // The bank date is written only on an Edit save and only when the loaded receipt
                // already had one (Dateflag "T").
                if (SaveFlag == "Edit")
                {
                    if (Dateflag == "T")
                    {
                        ObjReceipt.BankDate__V_BankDate = System.DateTime.Parse(this.dtpbankdate.Value.ToString("dd/MM/yyyy"));
                    }
                }
                //TransactionFilling
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                DataObjectFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Set_TransactionData
        /// <summary>
        /// Rebuilds ObjreferenceMLst from the grid. Each row marked "I" whose column 19 value is
        /// above zero becomes one referenceM for the selected customer, with sign 'C' and that
        /// value as its amount. Set_reference_transactionData then adds the per-account detail
        /// lines. Any exception sets DataObjectFailed so the save is skipped.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                //Transactions_ItemDetail

                ObjreferenceMLst.Clear();

                int rcount = dataGridView1.Rows.Count;

                // Rows 0 to 2 and the last row are fixed rows; reference rows sit from index 3 up
                // to the row before the last.
                for (int m = 3; m < rcount - 1; m++)
                {
                    // Only rows tagged "I" when the customer's pending references were loaded are
                    // treated as references; the fixed rows carry 0 in column 0.
                    if (dataGridView1[0, m].Value.ToString() == "I")
                    {
                        double amtcheck = 0;

                        if (dataGridView1[19, m].Value != null && dataGridView1[19, m].Value.ToString() != "")
                        {
                            amtcheck = Convert.ToDouble(dataGridView1[19, m].Value.ToString());
                        }

                        // Rows with nothing in column 19, or zero, produce no reference record at
                        // all.
                        if (amtcheck > 0)
                        {
                            referenceM refm = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT reft = new referenceT(Program.MyCmp2, Program.oGlobal);
                            refm.Type__R_Type = "RCPTC";
                            // Column 2 holds the pending reference's id, column 3 its type and
                            // column 4 its number, as written when the rows were filled.
                            refm.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, m].Value.ToString());
                            refm.RefType__R_RefType = dataGridView1[3, m].Value.ToString();
                            refm.MacId__R_MacId = Program.oGlobal.MacId;
                            refm.UserId__R_UserId = Program.UserId;
                            refm.Year__R_Year = Program.CurrentYear;
                            refm.InvoiceNo = dataGridView1[4, m].Value.ToString();
                            refm.No__R_No = txtRcptNumber.Text.ToString();
                            refm.Date__R_Date = System.DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                            refm.AccId__R_AccId = alstCustomer.SelId;
                            refm.Amount__R_Amt = Convert.ToDouble(dataGridView1[19, m].Value.ToString());
                            refm.Sign__R_Sign = 'C';
                            // Column 9 holds the amount already received and column 19 the value
                            // for this receipt; when column 9 is empty the sum stays 0.
                            double totalrcv = 0;
                            if (dataGridView1[9, m].Value != null && dataGridView1[9, m].Value.ToString() != "")
                            {
                                if (dataGridView1[19, m].Value != null && dataGridView1[19, m].Value.ToString() != "")
                                {
                                    totalrcv = Convert.ToDouble(dataGridView1[9, m].Value.ToString()) + Convert.ToDouble(dataGridView1[19, m].Value.ToString());
                                }
                            }
                            // The reference is marked cleared ("T") when the column 8 amount
                            // equals received plus this receipt. For example 1000 with 600
                            // received and 400 now gives "T", while 300 now gives "F". A null
                            // column 8 leaves the flag unset.
                            if (dataGridView1[8, m].Value != null && dataGridView1[19, m].Value != null)
                            {
                                if (Convert.ToDouble(dataGridView1[8, m].Value.ToString()) == totalrcv)
                                {
                                    refm.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    refm.Clear__R_Clear = "F";
                                }
                            }
                            refm.Remarks__R_Remarks = txtRemarks.Text.ToString();

                            // Adds one detail line per account column that has an amount on this
                            // row.
                            Set_reference_transactionData(ref refm, m);

                            ObjreferenceMLst.Add(refm);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DataObjectFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region checkamont_InGrid
        /// <summary>
        /// Runs when the cash amount box is left. If the entered amount is below the total in the
        /// last row's column 11, every reference row is unticked and its column 11 allocation reset
        /// to "0". For example a total of 500 with 300 entered clears all allocations, while 600
        /// entered leaves them. The grid is then recalculated and, when TFlag is "T" and GridFlag
        /// "N", the sums go back into txtAmt2 to txtAmt5.
        /// </summary>
        public void checkamont_InGrid()
        {
            try
            {
                double txtamt = 0, gridtotal = 0;
                // Held false while resetting cells, so each reset cell does not start its own
                // recalculation through CellValueChanged; one recalculation follows instead.
                blnGridChanged = false;
                int count = dataGridView1.Rows.Count;
                // An empty grid, such as after Clear_Fields, leaves everything as it is.
                if (count > 0)
                {
                    if (dataGridView1[11, count - 1].Value != null && dataGridView1[11, count - 1].Value.ToString() != "")
                        gridtotal = Convert.ToDouble(dataGridView1[11, count - 1].Value.ToString());

                    if (txtAmt1.Text != null && txtAmt1.Text.ToString() != "")
                    {
                        txtamt = Convert.ToDouble(txtAmt1.Text.ToString());
                    }
                    // Equal or larger amounts keep the existing allocations.
                    if ((txtamt < gridtotal))
                    {
                        for (int m = 3; m < count - 1; m++)
                        {
                            dataGridView1[1, m].Value = false;
                            dataGridView1[11, m].Value = "0";

                        }
                    }

                    // Set true here so the single recalculation below runs, and so later grid
                    // edits recalculate again.
                    blnGridChanged = true;

                    if (blnGridChanged == true)
                    {
                        AmiGridView.RcptPymtGridCalculate(ref dataGridView1);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Set_reference_transactionData
        /// <summary>
        /// Adds detail lines to one reference record for grid row i. For each column from 11 to 18,
        /// a line is added only when hidden row 0 holds a non-zero account id and row i holds a
        /// non-zero amount. For example row 0 column 12 holding 45 and row i column 12 holding 150
        /// give a line for account 45 with amount 150 and sign "C".
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, Int32 i)
        {
            try
            {
                //ReceiptData For Parties 
                for (int m = 11; m <= 18; m++)
                {
                    // Values are compared as text, so both the string id written by
                    // alstAccount2_SelIndexChanged and the numeric ids of the other columns work;
                    // a numeric 0 prints as "0" and is skipped.
                    if (dataGridView1[m, 0].Value != null && dataGridView1[m, 0].Value.ToString() != "0" && dataGridView1[m, 0].Value.ToString() != "")
                    {
                        if (dataGridView1[m, i].Value != null && dataGridView1[m, i].Value.ToString() != "0" && dataGridView1[m, i].Value.ToString() != "")
                        {
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceT.Type__R_Type = "RCPTC";
                            ObjreferenceT.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceT.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                            // The account id comes from hidden row 0 of the same column, not from
                            // the combo or list controls.
                            ObjreferenceT.AccId__R_AccId = Convert.ToInt32(dataGridView1[m, 0].Value.ToString());

                            if (dataGridView1[m, i].Value != null)
                            {
                                ObjreferenceT.Amt__R_Amt = Convert.ToDouble(dataGridView1[m, i].Value.ToString());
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Clear_Controls
        /// <summary>
        /// Resets the form to a blank voucher: generic control clearing, a rebuilt grid, a refilled
        /// payment combo, no customer, and the four account lists reloaded with their default
        /// accounts. Set_DataGridView runs before the combo is refilled and before the default
        /// accounts are picked. The account ids that end up in hidden row 0 are therefore the ones
        /// present when Set_DataGridView next runs, for example when a customer is chosen.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                Set_DataGridView();
                Fill_CashBankCombo();
                alstCustomer.Clear();

                // Calling the ShowList handlers directly loads each list and preselects its
                // configured default account.
                this.alstAccount2_ShowList();
                this.alstAccount3_ShowList();
                this.alstAccount4_ShowList();
                this.alstAccount5_ShowList();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Clear_Fields
        /// <summary>
        /// Resets the entry fields after a save. The grid rows are removed before the amounts are
        /// set to "0", so the amount TextChanged handlers find no rows and skip their grid writes
        /// and total; that is why the total box is reset explicitly. With the INI key "lastAccSet"
        /// set to "T", the same customer stays and its pending references are reloaded; otherwise
        /// the customer is cleared and the first payment type is selected.
        /// </summary>
        public void Clear_Fields()
        {
            try
            {
                txtid.Text = "";
                txtRcptNo.Text = "";
                txtRemarks.Text = "";
                dataGridView1.Rows.Clear();
                txtAmt1.Text = "0";
                txtAmt3.Text = "0";
                txtAmt2.Text = "0";
                txtAmt4.Text = "0";
                txtAmt5.Text = "0";

                txtchqNo.Text = "";
                txtBranch.Text = "";
                txtDrawnOn.Text = "";
                txtTotalAmount.Text = "0";

                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "CommReceiptNew", "lastAccSet", "F") == "T")
                {
                    // Reuses the selection handler, so the grid is rebuilt with the customer's
                    // current pending references.
                    alstCustomer_SelIndexChanged();
                }
                else
                {
                    alstCustomer.Clear();
                    // Index 0 is the first account returned for the bank and cash groups; setting
                    // it also runs cmbCashBank_SelectedIndexChanged, which shows or hides the bank
                    // group.
                    cmbCashBank.SelectedIndex = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstCustomer_ShowList
        /// <summary>
        /// Positions the customer pick list relative to the work group box and hands it the company
        /// object it needs for its own lookup; the list contents are not set here.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {

                alstCustomer.X_Axis = gbWork.Location.X + 360;
                alstCustomer.Y_Axis = gbWork.Location.Y + 145;
                alstCustomer.objCmp = Program.MyCmp2;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Fill_CashBankCombo
        /// <summary>
        /// Fills the payment type combo with the accounts of the bank and cash groups, passed as
        /// one comma-separated group list. The item whose value equals the configured default
        /// receipt bank account is selected, with the last match winning and the first item used
        /// when none matches. An empty result leaves the combo empty.
        /// </summary>
        public void Fill_CashBankCombo()
        {

            try
            {
                List<AmisysItem> LstCbItem = new List<AmisysItem>();

                LstCbItem = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                int Dindex = 0;

                // Clearing resets the selection, which can raise SelectedIndexChanged; that
                // handler does nothing while the item count is zero.
                cmbCashBank.Items.Clear();

                if (LstCbItem.Count > 0)
                {

                    for (int i = 0; i < LstCbItem.Count; i++)
                    {

                        cmbCashBank.Items.Add(LstCbItem[i]);


                        if (Program.oGlobal.ReceiptDefaultBankAcc == LstCbItem[i].Value)
                        {
                            Dindex = i;
                        }

                    }
                    // Setting Text on a drop-down list selects the matching item, which raises
                    // cmbCashBank_SelectedIndexChanged and updates grid row 0 and the bank group.
                    cmbCashBank.Text = cmbCashBank.Items[Dindex].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region frmreceipt_Load
        /// <summary>
        /// Applies theme and user rights only; the clearing and numbering setup lives in the first
        /// Activated call.
        /// </summary>
        private void frmAgentCommReceiptNewAgency_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region Fill_ControlsWithData
        /// <summary>
        /// Loads the receipt identified by ReceiptId into the form for editing. It clears the
        /// controls, then copies number, date, payment account, the four other accounts with their
        /// amounts, customer and remarks from Read_ForComm. When a customer is present, the grid is
        /// rebuilt with that customer's pending references, including the amounts this receipt
        /// already put on each account. The cheque fields and bank date follow.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {

                AmiTheme2016.ApplyTheme(this);

                this.CancelButton = this.btnCancel;

                this.dtpDate.Value = System.DateTime.Now;

                this.Clear_Controls();

                if ( SaveFlag == "New" )
                {
                    txtRcptNo.Text = Convert.ToInt32( ObjReceiptDL.GetVchNo_ForComm() ).ToString();
                }

                txtPVoucherType.Text = "RC";
                txtVType.Text = "Receipt";

                // Everything below reads from this record, so a receipt that cannot be read stops
                // here in the catch with the form left cleared.
                ObjReceipt = ObjReceiptDL.Read_ForComm( ReceiptId );

                txtid.Text = Convert.ToInt64( ObjReceipt.ID__V_Id ).ToString();
                txtPvoucherNo.Text = ObjReceipt.VchNo__V_VchNo.ToString();
                txtRcptNo.Text = Convert.ToInt32( ObjReceipt.VchNo__V_VchNo ).ToString();
                txtRcptNumber.Text = ObjReceipt.VoucherNo__V_VoucherNo;
                dtpDate.Value = Convert.ToDateTime( ObjReceipt.VoucherDate__V_Date.ToString() );

                int index2;

                // The combo is matched by account id and its text set to the match; the stored
                // cash/bank amount is restored only when an account id is present.
                if (ObjReceipt.CashBankAccountId > 0)
                {
                    for (index2 = 0; index2 < cmbCashBank.Items.Count; index2++)
                    {
                        AmisysItem Item = new AmisysItem();
                        Item = (AmisysItem)cmbCashBank.Items[index2];
                        if (Item.Value == ObjReceipt.CashBankAccountId)
                        {
                            cmbCashBank.Text = Item.Text;
                        }
                    }
                    txtAmt1.Text = ObjReceipt.CashBankAmount.ToString();
                }

                // Each extra account and its amount are restored only when the stored id is above
                // zero; SelId and SelText are set directly instead of through the pick list.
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


                if (ObjReceipt.CustomerAccountId > 0)
                {
                    alstCustomer.SelId = Convert.ToInt32(ObjReceipt.CustomerAccountId);
                    alstCustomer.SelText = ObjReceipt.CustomerAccountName;
                }

                txtRemarks.Text = ObjReceipt.Remarks__V_Remarks;

                int AccId = 0;


                AccId = alstCustomer.SelId;
                

                // Without a customer the grid, the cheque fields and the reference amounts are not
                // loaded.
                if (AccId > 0 )
                {

                    List<referenceM> RefLst = new List<referenceM>();
                    referenceM refm = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Passes the customer id, the "AC" type and this receipt's id, so the pending
                    // list can take this receipt's own allocations into account.
                    RefLst = refm.Read_Pending_references_EditRCPT_ForComm(AccId, "AC", ObjReceipt.ID__V_Id);
                    int Rcount = RefLst.Count;

                    Set_DataGridView();

                    // Row 1 gets the amounts from the boxes just filled. Each write fires
                    // CellValueChanged, which recalculates, and which writes sums back into
                    // txtAmt2 to txtAmt5 only while GridFlag is "N".
                    if (txtAmt1.Text.Length > 0)
                        dataGridView1[11, 1].Value = double.Parse(txtAmt1.Text);
                    else
                        dataGridView1[11, 1].Value = (0);

                    if (txtAmt2.Text.Length > 0)
                        dataGridView1[12, 1].Value = double.Parse(txtAmt2.Text);
                    else
                        dataGridView1[12, 1].Value = (0);

                    if (txtAmt3.Text.Length > 0)
                        dataGridView1[13, 1].Value = double.Parse(txtAmt3.Text);
                    else
                        dataGridView1[13, 1].Value = (0);

                    if (txtAmt4.Text.Length > 0)
                        dataGridView1[14, 1].Value = double.Parse(txtAmt4.Text);
                    else
                        dataGridView1[14, 1].Value = (0);

                    if (txtAmt5.Text.Length > 0)
                        dataGridView1[15, 1].Value = double.Parse(txtAmt5.Text);
                    else
                        dataGridView1[15, 1].Value = (0);

                    if (ObjReceipt.CashBankAccountId > 0)
                    {
                        // Hidden row 0 column 11 takes the stored payment account id, which the
                        // detail matching below compares against.
                        dataGridView1[11, 0].Value = ObjReceipt.CashBankAccountId;
                    }


                    // Each pending reference is inserted above the last grid row, keeping the last
                    // row at the bottom, and filled like a newly selected customer's rows.
                    for (index2 = 0; index2 < Rcount; index2++)
                    {

                        int m = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(m, 1);
                        dataGridView1[0, m].Value = "I";
                        DataGridViewCheckBoxCell cc = new DataGridViewCheckBoxCell();

                        // The inserted row's column 1 cell is replaced with a checkbox cell so the
                        // tick logic in CellClick can read and set it.
                        dataGridView1.Rows[m].Cells[1] = cc;

                        dataGridView1[1, m].Value = false;
                        dataGridView1[2, m].Value = RefLst[index2].Id__R_Id;
                        dataGridView1[3, m].Value = RefLst[index2].Type__R_Type;
                        dataGridView1[4, m].Value = RefLst[index2].No__R_No;
                        dataGridView1[5, m].Value = "";
                        dataGridView1[6, m].Value = RefLst[index2].Date__R_Date.ToShortDateString();
                        dataGridView1[7, m].Value = "";
                        dataGridView1[8, m].Value = RefLst[index2].Amount__R_Amt;
                        dataGridView1[9, m].Value = RefLst[index2].TotalAmountRcvd;
                        dataGridView1[10, m].Value = RefLst[index2].AmountPending;
                        dataGridView1.Rows[m].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;

                        // Each stored detail line is matched to a column by comparing its account
                        // id, as text, with hidden row 0 of columns 11 to 15. For example a line
                        // for account 7 where row 0 column 13 holds 7 puts its amount in column
                        // 13. A match on the payment account column also ticks the row.
                        for (int j = 0; j < RefLst[index2].ItemDetail.Count; j++)
                        {
                            if (RefLst[index2].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[11, 0].Value.ToString())
                            {
                                dataGridView1[11, m].Value = RefLst[index2].ItemDetail[j].Amt__R_Amt;
                                dataGridView1[1, m].Value = true;
                            }
                            else if ( RefLst[index2].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[12, 0].Value.ToString())
                                dataGridView1[12, m].Value = RefLst[index2].ItemDetail[j].Amt__R_Amt;
                            else if ( RefLst[index2].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[13, 0].Value.ToString())
                                dataGridView1[13, m].Value = RefLst[index2].ItemDetail[j].Amt__R_Amt;
                            else if ( RefLst[index2].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[14, 0].Value.ToString())
                                dataGridView1[14, m].Value = RefLst[index2].ItemDetail[j].Amt__R_Amt;
                            else if (RefLst[index2].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[15, 0].Value.ToString())
                                dataGridView1[15, m].Value = RefLst[index2].ItemDetail[j].Amt__R_Amt;
                        }
                    }


                    if (ObjReceipt.ChqDate__V_ChqDate.ToString() != "")
                    {
                        // A cheque date that prints as 01/01/0001, the text of DateTime's default
                        // value in this format, leaves the picker at its current date.
                        if (ObjReceipt.ChqDate__V_ChqDate.ToShortDateString() == "01/01/0001")
                        { 
                        }
                        else
                        {
                            this.dtpChqDate.Value = ObjReceipt.ChqDate__V_ChqDate;
                        }
                    }

                    txtchqNo.Text = ObjReceipt.ChqNo__V_ChqNo.ToString();
                    txtBranch.Text = ObjReceipt.Branch__V_Branch;
                    txtDrawnOn.Text = ObjReceipt.DrawnOn__V_DrawnOn;

                }
                // Turns the write-back from grid recalculation into txtAmt2 to txtAmt5 on again
                // once loading is done.
                GridFlag = "N";

                // A bank date other than the default is shown and flagged, so an Edit save writes
                // it back through Set_DataObject.
                if (ObjReceipt.BankDate__V_BankDate.ToShortDateString() != "01/01/0001")
                {
                    this.dtpbankdate.Value = this.ObjReceipt.BankDate__V_BankDate;
                    this.Dateflag = "T";
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region fillAmtTextfromGrid
        /// <summary>
        /// Sums columns 12 to 15 over the reference rows and writes the four totals into txtAmt2 to
        /// txtAmt5; empty cells count as nothing. For example column 12 values 100 and 50 give
        /// txtAmt2 "150". Column 11 is not summed, so the cash amount keeps what the user typed.
        /// </summary>
        public void fillAmtTextfromGrid()
        {
            try
            {
                double totalAccAmt2 = 0, totalAccAmt3 = 0, totalAccAmt4 = 0, totalAccAmt5 = 0;
                int rcount = dataGridView1.Rows.Count;

                for (int m = 3; m < rcount - 1; m++)
                {
                    
                        if (dataGridView1[12, m].Value != null && dataGridView1[12, m].Value.ToString() != "")
                        {
                            totalAccAmt2 += Convert.ToDouble(dataGridView1[12, m].Value.ToString());
                        }
                        if (dataGridView1[13, m].Value != null && dataGridView1[13, m].Value.ToString() != "")
                        {
                            totalAccAmt3 += Convert.ToDouble(dataGridView1[13, m].Value.ToString());
                        }
                        if (dataGridView1[14, m].Value != null && dataGridView1[14, m].Value.ToString() != "")
                        {
                            totalAccAmt4 += Convert.ToDouble(dataGridView1[14, m].Value.ToString());
                        }
                        if (dataGridView1[15, m].Value != null && dataGridView1[15, m].Value.ToString() != "")
                        {
                            totalAccAmt5 += Convert.ToDouble(dataGridView1[15, m].Value.ToString());
                        }
                    
                }

                // Each write raises that box's TextChanged, which copies the value into grid row 1
                // with TFlag "F", so the recalculation it triggers does not call back into this
                // method.
                this.txtAmt2.Text = totalAccAmt2.ToString();
                this.txtAmt3.Text = totalAccAmt3.ToString();
                this.txtAmt4.Text = totalAccAmt4.ToString();
                this.txtAmt5.Text = totalAccAmt5.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region btnCancel_Click
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region frmreceipt_KeyPress
        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control. Enter is turned into
        /// Tab to move to the next field, and Escape reassigns the cancel button.
        /// </summary>
        private void frmAgentCommReceiptNewAgency_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = this.btnCancel;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region frmreceipt_Activated
        /// <summary>
        /// The setup below runs only on the first activation. It clears the controls, rebuilds
        /// the grid, resets the dates to today, and for a new record fetches a fresh number.
        /// </summary>
        private void frmAgentCommReceiptNewAgency_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start entry is logged on every activation, before the early return; only the
                // first activation reaches the end entry.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // Later activations, for example after a popup or report window closes, return
                // here and keep what the user entered.
                if (blnActivatedOnce) return;
                blnActivatedOnce = true;

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);


                this.CancelButton = this.btnCancel;

                this.dtpDate.Focus();

                this.dtpDate.Value = System.DateTime.Now;

                this.Clear_Controls();

                dtpDate.Focus();

                // Only a new voucher gets the next free number; Fill_ControlsWithData supplies the
                // number when an existing one is loaded.
                if (SaveFlag == "New")
                {
                    txtRcptNo.Text = Convert.ToInt32(ObjReceiptDL.GetVchNo_ForComm()).ToString();
                }

                dtpChqDate.Value = System.DateTime.Now;
                this.dtpDate.Value = System.DateTime.Now;

                txtPVoucherType.Text = "RC";
                txtVType.Text = "Receipt";

                string strprintpreview = "";
                // The "PrintPreview" INI key sets the default of the preview checkbox, and a
                // missing key counts as "T".
                strprintpreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "CommReceiptNew", "PrintPreview", "T");

                if (strprintpreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region alstCustomer_KeyPress
        /// <summary>
        /// Enter moves on to the next field, like the form-level handler.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstCustomer_SelIndexChanged
        /// <summary>
        /// When a customer with an id above zero is chosen, the grid is rebuilt and one pink row is
        /// added per pending reference read for that customer and type "AC". Set_DataGridView
        /// discards the previous rows first, so ticks and allocations from an earlier customer do
        /// not remain. An id of 0 leaves the grid untouched.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                if (alstCustomer.SelId > 0)
                {
                    List<referenceM> RefLst = new List<referenceM>();
                    referenceM refm = new referenceM(Program.MyCmp2, Program.oGlobal);

                    RefLst = refm.Read_Pending_referencesForComm(alstCustomer.SelId, "AC");
                    int Rcount = RefLst.Count;
                    Set_DataGridView();
                    for (int m = 0; m < Rcount; m++)
                    {

                        // Inserting above the last row keeps the last row at the bottom and the
                        // new reference rows between index 3 and it.
                        int i = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(i, 1);
                        dataGridView1[0, i].Value = "I";
                        DataGridViewCheckBoxCell cc = new DataGridViewCheckBoxCell();

                        dataGridView1.Rows[i].Cells[1] = cc;

                        // Rows start unticked with no allocation; the user ticks them in column 1
                        // through CellClick.
                        dataGridView1[1, i].Value = false;
                        dataGridView1[2, i].Value = RefLst[m].Id__R_Id;
                        dataGridView1[3, i].Value = RefLst[m].Type__R_Type;
                        dataGridView1[4, i].Value = RefLst[m].No__R_No;
                        dataGridView1[5, i].Value = "";
                        dataGridView1[6, i].Value = RefLst[m].Date__R_Date.ToShortDateString();
                        dataGridView1[7, i].Value = "";
                        dataGridView1[8, i].Value = RefLst[m].Amount__R_Amt;
                        dataGridView1[9, i].Value = RefLst[m].TotalAmountRcvd;
                        dataGridView1[10, i].Value = RefLst[m].AmountPending;
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;

                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Set_DataGridView
        /// <summary>
        /// Rebuilds the grid from the "CommReceiptNew" layout provided by AmiGridView. Row 0 is
        /// hidden and carries the account id for each amount column. Rows 1 to 3 get their labels
        /// and a 0 tag in column 0, so Set_TransactionData never takes them for reference rows. The
        /// payment account and the four extra account ids are then copied into row 0, and
        /// blnGridChanged is set so later edits recalculate.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                // Columns are cleared as well, so the layout is rebuilt in full each time instead
                // of being added to the old one.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("CommReceiptNew", ref dataGridView1);

                dataGridView1.Rows[0].Visible = false;
                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "";

                dataGridView1[0, 1].Value = 0;
                dataGridView1[4, 1].Value = "Total On A/c.";
                dataGridView1[0, 2].Value = 0;
                dataGridView1[4, 2].Value = "On A/c.";
                dataGridView1[0, 3].Value = 0;
                dataGridView1[4, 3].Value = "Total";

                // With an empty combo, column 11 of row 0 stays unset until a payment type is
                // selected.
                if (this.cmbCashBank.Items.Count > 0)
                {
                    dataGridView1[11, 0].Value = ((AmisysItem)this.cmbCashBank.SelectedItem).Value;
                }
                // Calling the selection handlers copies each list's current SelId into row 0 of
                // columns 12 to 15.
                alstAccount2_SelIndexChanged();
                alstAccount3_SelIndexChanged();
                alstAccount4_SelIndexChanged();
                alstAccount5_SelIndexChanged();

                this.blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        #endregion

        #region txtAmt2_TextChanged
        /// <summary>
        /// Copies the typed amount into grid row 1 column 12, with empty text or a lone "."
        /// counting as 0, and recomputes the total. For example "12." is read as 12. TFlag is "F"
        /// during the write so the recalculation it starts does not overwrite this box.
        /// </summary>
        private void txtAmt2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    TFlag = "F";

                    if (txtAmt2.Text.Length > 0 && txtAmt2.Text != ".")
                    {
                        dataGridView1[12, 1].Value = Convert.ToDouble(txtAmt2.Text.ToString());
                    }
                    else
                    {
                        dataGridView1[12, 1].Value = 0;
                    }

                    TFlag = "T";
                    Total_Receipt_Amount();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtAmt3_TextChanged
        /// <summary>
        /// Same as txtAmt2_TextChanged for column 13.
        /// </summary>
        private void txtAmt3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    TFlag = "F";
                    if (txtAmt3.Text.Length > 0 && txtAmt3.Text != ".")
                        dataGridView1[13, 1].Value = Convert.ToDouble(txtAmt3.Text.ToString());
                    else
                        dataGridView1[13, 1].Value = 0;

                    TFlag = "T";
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtAmt4_TextChanged
        /// <summary>
        /// Same as txtAmt2_TextChanged for column 14.
        /// </summary>
        private void txtAmt4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    TFlag = "F";
                    if (txtAmt4.Text.Length > 0 && txtAmt4.Text != ".")
                        dataGridView1[14, 1].Value = Convert.ToDouble(txtAmt4.Text.ToString());
                    else
                        dataGridView1[14, 1].Value = 0;

                    TFlag = "T";
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtAmt1_TextChanged
        /// <summary>
        /// Copies the cash/bank amount into grid row 1 column 11, with empty text or a lone "."
        /// counting as 0, and recomputes the total. blnGridChanged is cleared first, so this write
        /// and later grid edits skip recalculation until checkamont_InGrid runs when the box is
        /// left.
        /// </summary>
        private void txtAmt1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if ( dataGridView1.Rows.Count > 0 )
                {
                    blnGridChanged = false;

                    if ( txtAmt1.Text.Length > 0 && txtAmt1.Text != "." )
                        dataGridView1[11, 1].Value = double.Parse( txtAmt1.Text );
                    else
                        dataGridView1[11, 1].Value = ( 0 );

                    this.Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Total_Receipt_Amount
        /// <summary>
        /// Adds the five amount boxes into txtTotalAmount, skipping any that are empty or hold only
        /// ".". For example "100", "20", "", "." and "5" give "125".
        /// </summary>
        public void Total_Receipt_Amount()
        {
            try
            {
                double totalAmount = 0;
                if (txtAmt1.Text.Length > 0 && txtAmt1.Text != ".")
                {
                    totalAmount = totalAmount + Convert.ToDouble(txtAmt1.Text.ToString());
                }
                if (txtAmt2.Text.Length > 0 && txtAmt2.Text != ".")
                {
                    totalAmount = totalAmount + Convert.ToDouble(txtAmt2.Text.ToString());
                }
                if (txtAmt3.Text.Length > 0 && txtAmt3.Text != ".")
                {
                    totalAmount = totalAmount + Convert.ToDouble(txtAmt3.Text.ToString());
                }
                if (txtAmt4.Text.Length > 0 && txtAmt4.Text != ".")
                {
                    totalAmount = totalAmount + Convert.ToDouble(txtAmt4.Text.ToString());
                }
                if (txtAmt5.Text.Length > 0 && txtAmt5.Text != ".")
                {
                    totalAmount = totalAmount + Convert.ToDouble(txtAmt5.Text.ToString());
                }
                txtTotalAmount.Text = totalAmount.ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstAccount2_ShowList
        /// <summary>
        /// Positions and sizes the account 2 pick list, loads the accounts of the sales group, and
        /// preselects the configured goods return account. If that account is not in the list, the
        /// earlier selection stays.
        /// </summary>
        private void alstAccount2_ShowList()
        {
            try
            {
                alstAccount2.X_Axis = this.gbWork.Location.X + 360;
                alstAccount2.Y_Axis = this.gbWork.Location.Y + 80;
                alstAccount2.W_Width = 310; ;
                alstAccount2.H_Height = 350;
                alstAccount2.Items = Program.ObjAccountDL.GetAccountListByGroupNo( Program.oGlobal.GrpSales.ToString() );
                for (int j = 0; j < alstAccount2.Items.Count; j++)
                {
                    if (alstAccount2.Items[j].Value == Program.oGlobal.GoodsReturnAcc)
                    {
                        alstAccount2.SelectedItem = alstAccount2.Items[j];
                        alstAccount2.SelId = Convert.ToInt32(alstAccount2.Items[j].Value);
                        alstAccount2.SelText = alstAccount2.Items[j].Text ;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region alstAccount2_SelIndexChanged
        /// <summary>
        /// Stored as text; the code that reads row 0 compares values as text, so this works
        /// alongside the numeric ids of the other columns.
        /// </summary>
        private void alstAccount2_SelIndexChanged()
        {
            try
            {
                dataGridView1[12, 0].Value = alstAccount2.SelId.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstAccount3_ShowList
        /// <summary>
        /// Account 3 list from the sales group, preselecting the configured rate difference
        /// account.
        /// </summary>
        private void alstAccount3_ShowList()
        {
            try
            {

                this.alstAccount3.X_Axis = this.gbWork.Location.X + 360;
                this.alstAccount3.Y_Axis = this.gbWork.Location.Y + 100;
                this.alstAccount3.W_Width = 310; ;
                this.alstAccount3.H_Height = 350;
                this.alstAccount3.Items = Program.ObjAccountDL.GetAccountListByGroupNo( Program.oGlobal.GrpSales.ToString() );
                for (int j = 0; j < alstAccount3.Items.Count; j++)
                {
                    if (alstAccount3.Items[j].Value == Program.oGlobal.RateDiffAcc)
                    {
                        alstAccount3.SelectedItem = alstAccount3.Items[j];
                        alstAccount3.SelId = Convert.ToInt32(alstAccount3.Items[j].Value);
                        alstAccount3.SelText = alstAccount3.Items[j].Text ;

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts the account 3 id into hidden row 0 of column 13.
        /// </summary>
        private void alstAccount3_SelIndexChanged()
        {
            try
            {
                dataGridView1[13, 0].Value = alstAccount3.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstAccount4_ShowList
        /// <summary>
        /// Account 4 list from the indirect expense group, preselecting the configured receipt
        /// discount account.
        /// </summary>
        private void alstAccount4_ShowList()
        {
            try
            {

                this.alstAccount4.X_Axis = this.gbWork.Location.X + 360;
                this.alstAccount4.Y_Axis = this.gbWork.Location.Y + 125;
                this.alstAccount4.W_Width = 310; ;
                this.alstAccount4.H_Height = 350;
                this.alstAccount4.Items = Program.ObjAccountDL.GetAccountListByGroupNo( Program.oGlobal.GrpInDirectExp.ToString() );
                for (int j = 0; j < alstAccount4.Items.Count; j++)
                {
                    if (alstAccount4.Items[j].Value == Program.oGlobal.ReceiptDiscAcc)
                    {
                        alstAccount4.SelectedItem = alstAccount4.Items[j];
                        alstAccount4.SelId = Convert.ToInt32(alstAccount4.Items[j].Value);
                        alstAccount4.SelText = alstAccount4.Items[j].Text ;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts the account 4 id into hidden row 0 of column 14.
        /// </summary>
        private void alstAccount4_SelIndexChanged()
        {
            try
            {
                dataGridView1[14, 0].Value = alstAccount4.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstAccount5_ShowList
        /// <summary>
        /// Account 5 list for group "0", preselecting the configured account 5 id.
        /// </summary>
        private void alstAccount5_ShowList()
        {
            try
            {
                this.alstAccount5.X_Axis = this.gbWork.Location.X + 360;
                this.alstAccount5.Y_Axis = this.gbWork.Location.Y + 125;
                this.alstAccount5.W_Width = 310;
                this.alstAccount5.H_Height = 350;
                this.alstAccount5.Items = Program.ObjAccountDL.GetAccountListByGroupNo( "0" );
                for (int j = 0; j < alstAccount5.Items.Count; j++)
                {
                    if (alstAccount5.Items[j].Value == Program.oGlobal.RcptAcc5Id)
                    {
                        alstAccount5.SelectedItem = alstAccount5.Items[j];
                        alstAccount5.SelId = Convert.ToInt32(alstAccount5.Items[j].Value);
                        alstAccount5.SelText = alstAccount5.Items[j].Text ;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts the account 5 id into hidden row 0 of column 15. It has no catch of its own, so
        /// with no grid rows the error goes to the caller, such as the catch in Set_DataGridView.
        /// </summary>
        private void alstAccount5_SelIndexChanged()
        {
            dataGridView1[15, 0].Value = alstAccount5.SelId;
        }
        #endregion

        #region dataGridView1_CellEnter
        /// <summary>
        /// Switches the whole grid between read-only and editable on every cell entered, since only
        /// some cells may be edited. Rows 0 to 2 and the last row are never editable, and on
        /// reference rows columns 0 to 10 and the last column are locked too. For example row 5
        /// column 12 can be edited, while row 5 column 4 cannot.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cs = dataGridView1.CurrentCell;

                int rcount = dataGridView1.Rows.Count;
                int colm = cs.ColumnIndex;
                int rowm = cs.RowIndex;
                if (rowm == 0 || rowm == 1 || rowm == 2 || rowm == rcount - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    if (colm <= 10 || colm == dataGridView1.Columns.Count - 1)
                    {
                        dataGridView1.ReadOnly = true;
                        return;
                    }

                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region dataGridView1_CellValueChanged
        /// <summary>
        /// Recalculates the grid after any cell change while blnGridChanged is true. The column
        /// sums are then copied into txtAmt2 to txtAmt5 unless an amount box is writing (TFlag "F")
        /// or GridFlag is not "N".
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            try
            {

                if (blnGridChanged == true)
                {
                    AmiGridView.RcptPymtGridCalculate(ref dataGridView1);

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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region txtAmt1_KeyPress
        /// <summary>
        /// Accepts digits and backspace at any time and a "." only while the text has none yet.
        /// Typing "12.5" works, while a second "." is dropped.
        /// </summary>
        private void txtAmt1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt1.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8) //Invalid key press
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.') //Invalid key press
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtAmt2_KeyPress
        /// <summary>
        /// Same digit and single decimal point filter as txtAmt1_KeyPress.
        /// </summary>
        private void txtAmt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {


                if (txtAmt2.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8) //Invalid key press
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.') //Invalid key press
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtAmt3_KeyPress
        /// <summary>
        /// Same digit and single decimal point filter as txtAmt1_KeyPress.
        /// </summary>
        private void txtAmt3_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {


                if (txtAmt3.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8) //Invalid key press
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.') //Invalid key press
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtAmt4_KeyPress
        /// <summary>
        /// Same digit and single decimal point filter as txtAmt1_KeyPress.
        /// </summary>
        private void txtAmt4_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {


                if (txtAmt4.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8) //Invalid key press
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.') //Invalid key press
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtRcptNo_TextChanged

        /// <summary>
        /// Mirrors the typed number into txtPvoucherNo and builds the display number as "RC-" plus
        /// GetVoucherNumber for that number and the current voucher date; empty text empties both.
        /// dtpDate has no change handler, so the display number is rebuilt only when this box
        /// changes.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int No = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = ("RC-" + this.ObjReceiptDL.GetVoucherNumber(No, this.dtpDate.Value));
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        #endregion

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the selected account id in hidden row 0 column 11 when the grid has rows. The
        /// cheque group is hidden for the configured cash account and shown for any other, matching
        /// the blanking rule in Set_DataObject.
        /// </summary>
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbCashBank.Items.Count > 0)
                {
                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1[11, 0].Value = ((AmisysItem)this.cmbCashBank.SelectedItem).Value;
                    }
                    string cc = ((AmisysItem)this.cmbCashBank.SelectedItem).Value.ToString();

                    if (Program.oGlobal.cashAcc.ToString() == cc)
                    {
                        GrpBank.Visible = false;
                    }
                    else
                    {
                        GrpBank.Visible = true;

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region frmreceipt_FormClosed
        /// <summary>
        /// Clears the shared selected customer, item, supplier and agent ids. It also stores a
        /// fresh instance in Program.frmZCommreceiptNew, because a closed form cannot be shown
        /// again.
        /// </summary>
        private void frmAgentCommReceiptNewAgency_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZCommreceiptNew = new frmAgentCommReceiptNewAgency();

        }
        #endregion

        private void txtchqNo_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Any key pressed in the drawn-on box opens a modal pick list built from keyword list 14.
        /// A letter key is passed on as the list's starting text. The chosen text replaces the box
        /// contents and focus moves on with Tab.
        /// </summary>
        private void txtDrawnOn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                AmisysItem SelItem = new AmisysItem();
                frmList FrmPopUp = new frmList();

                FrmPopUp.strKeyCode = "Drawn On";
                FrmPopUp.intKeyNo = 14;
                // Letter keys A to Z only; other keys open the list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FrmPopUp.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstKeyword = new List<Keyword>();

                lstKeyword = Program.ObjKeywordDL.FillList(14);
                List<AmisysItem> lstItem1 = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItem1.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                FrmPopUp.Myitems = lstItem1;
                FrmPopUp.X_Axis = this.txtDrawnOn.Location.X + 390;
                FrmPopUp.Y_Axis = this.txtDrawnOn.Location.Y + 272;
                FrmPopUp.W_Width = 250;
                FrmPopUp.H_Height = 300;

                // ShowDialog blocks until the list closes, so SelItem below holds the user's
                // choice.
                FrmPopUp.ShowDialog();

                SelItem = FrmPopUp.SelItem;
                txtDrawnOn.Text = SelItem.Text;
                FrmPopUp.Dispose();

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Same pick list behaviour as the drawn-on box, using keyword list 13 for the branch.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem = new AmisysItem();
                frmList FrmPopUp = new frmList();

                FrmPopUp.strKeyCode = "Branch";
                FrmPopUp.intKeyNo = 13;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FrmPopUp.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstKeyword = new List<Keyword>();

                lstKeyword = Program.ObjKeywordDL.FillList(13);
                List<AmisysItem> lstItem1 = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItem1.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                FrmPopUp.Myitems = lstItem1;
                FrmPopUp.X_Axis = this.txtBranch.Location.X + 390;
                FrmPopUp.Y_Axis = this.txtBranch.Location.Y + 272;
                FrmPopUp.W_Width = 250;
                FrmPopUp.H_Height = 300;

                FrmPopUp.ShowDialog();

                SelItem = FrmPopUp.SelItem;
                txtBranch.Text = SelItem.Text;
                FrmPopUp.Dispose();

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region dataGridView1_EditingControlShowing
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // A handler is added each time an editing control is shown. The same control may
                // be reused, so any earlier handler is removed first.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region dataGridView1_CellClick
        /// <summary>
        /// Handles ticking column 1 on a reference row, that is below row 2 and not the last row.
        /// If the last row's column 11 total already exceeds the receipt amount in row 1, the
        /// clicked row is unticked, reset and recalculated. Otherwise the tick toggles. Ticking
        /// allocates the smaller of row 2's column 11 value and the row's column 20 value, and
        /// unticking sets 0. For example 300 against 500 allocates 300, and 300 against 200
        /// allocates 200.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string FalgTk = "F";
                if (e.RowIndex > 2 && dataGridView1.Rows.Count - 1 != e.RowIndex)
                {

                    if (e.ColumnIndex == 1)
                    {
                        // Set true so the allocation written below triggers a recalculation
                        // through CellValueChanged.
                        blnGridChanged = true;
                        double TotalRcptAmt = 0, TotalAccAmt1 = 0, PresentAmt = 0, TotalAmt = 0;
                        if (dataGridView1[11, 1].Value != null && dataGridView1[11, 1].Value.ToString() != "")
                        {
                            TotalRcptAmt = double.Parse(dataGridView1[11, 1].Value.ToString());
                        }
                        if (dataGridView1[11, 2].Value != null && dataGridView1[11, 2].Value.ToString() != "")
                        {
                            TotalAccAmt1 = double.Parse(dataGridView1[11, 2].Value.ToString());
                        }
                        if (dataGridView1[20, e.RowIndex].Value != null && dataGridView1[20, e.RowIndex].Value.ToString() != "")
                        {
                            PresentAmt = double.Parse(dataGridView1[20, e.RowIndex].Value.ToString());
                        }
                        if (dataGridView1[11, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                        {
                            TotalAmt = double.Parse(dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString());
                        }

                        if (TotalAmt > TotalRcptAmt)
                        {
                            // Held false across the two resets so they do not each recalculate;
                            // the handler is then called once by hand.
                            blnGridChanged = false;
                            dataGridView1[11, e.RowIndex].Value = "0";
                            dataGridView1[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            dataGridView1_CellValueChanged(sender, e);

                            return;
                        }
                       
                        // A checkbox cell may hold "0"/"1" or false/true, so both forms are tested
                        // before toggling.
                        if (dataGridView1[1, e.RowIndex].Value.ToString() == "0")
                        {

                            // Nothing is left to allocate when row 2 holds 0, so the row stays
                            // unticked.
                            if (TotalAccAmt1 == 0)
                            {
                                return;

                            }
                            dataGridView1[1, e.RowIndex].Value = true;
                            FalgTk = "T";
                        }
                        else if (!(Convert.ToBoolean(dataGridView1[1, e.RowIndex].Value.ToString())))
                        {

                            if (TotalAccAmt1 == 0)
                            {
                                return;

                            }
                            dataGridView1[1, e.RowIndex].Value = true;
                            FalgTk = "T";
                        }
                        else
                        {
                            if (dataGridView1[1, e.RowIndex].Value.ToString() == "1")
                            {
                                dataGridView1[1, e.RowIndex].Value = false;
                                FalgTk = "F";
                            }
                            else if ((Convert.ToBoolean(dataGridView1[1, e.RowIndex].Value.ToString())))
                            {
                                dataGridView1[1, e.RowIndex].Value = false;
                                FalgTk = "F";
                            }
                        }
                        if (FalgTk == "T")
                        {
                            if (TotalAccAmt1 >= PresentAmt)
                            {
                                dataGridView1[11, e.RowIndex].Value = PresentAmt.ToString();
                            }
                            else
                            {
                                dataGridView1[11, e.RowIndex].Value = TotalAccAmt1.ToString();
                            }

                        }
                        else
                        {
                            dataGridView1[11, e.RowIndex].Value = 0;
                        }
                    }
                }
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Leaving the cash amount box is the point where allocations above the new amount are
        /// reset and the grid is recalculated.
        /// </summary>
        private void txtAmt1_Leave(object sender, EventArgs e)
        {
            try
            {
                checkamont_InGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    
        #region dataGridView1_DataError
        /// <summary>
        /// Suppresses only the grid's "wrong type" formatting error, and only for a cell whose
        /// value is null. The test compares the framework's English message text, so it matches
        /// only when that exact text is reported.
        /// </summary>
        private void dataGridView1_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            try
            {
                if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
                {
                    Object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    if (val == null)
                    {
                        e.ThrowException = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtRcptNo_KeyPress
        /// <summary>
        /// Allows only digits and backspace; with MaxLength 5 the number stays within 0 to 99999.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8) //Invalid key press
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
   

        

        #region txtAmt5_TextChanged
        /// <summary>
        /// Same as txtAmt2_TextChanged for column 15.
        /// </summary>
        private void txtAmt5_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    TFlag = "F";
                    if (txtAmt5.Text.Length > 0 && txtAmt5.Text != ".")
                        dataGridView1[15, 1].Value = Convert.ToDouble(txtAmt5.Text.ToString());
                    else
                        dataGridView1[15, 1].Value = 0;

                    TFlag = "T";
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtAmt5_KeyPress
        /// <summary>
        /// Same digit and single decimal point filter as txtAmt1_KeyPress, without a catch block.
        /// </summary>
        private void txtAmt5_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtAmt5.Text.Contains('.'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8) //Invalid key press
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
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.') //Invalid key press
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }
        #endregion
    }
}
