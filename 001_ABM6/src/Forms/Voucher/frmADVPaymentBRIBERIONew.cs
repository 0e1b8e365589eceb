/*
 * Drives an advance-payment voucher entry screen. On load it either prepares a new voucher, taking
 * the next number from the PYMTAgencyDL data layer and the remaining bank and cash amounts for
 * OrderId, or reloads the saved voucher for OrderId. It then fills a DataGridView with the pending
 * invoice references of the chosen supplier and customer accounts. The grid keeps a hidden row 0
 * of account ids for amount columns 16 to 23, a row 1 that mirrors the bank and cash boxes, label
 * rows, and invoice rows marked "I" inserted just above the last row. On save, ValidateNew and the
 * number check run first. Set_DataObject then copies the controls into ObjReceipt, and
 * Set_TransactionData turns each invoice row into a referenceM before SaveBRIBERIO receives them
 * all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using ABM6_reference;
using Weldano;
using ABM6_Voucher;

using ObbeNix;

namespace ABM_6.Forms.Voucher
{
    public partial class frmADVPaymentBRIBERIONew : Form
    {
        /// <summary>
        /// Shared by every catch block and by the edit-success message in btnSave_Click. Each
        /// writer rebuilds the whole string before showing or logging it, so no earlier text
        /// carries over into a later message.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Passed to frmBankAmt as its Id when SaveFlag is "Edit". Nothing in this form assigns it,
        /// so its value is whatever the caller set before opening the form.
        /// </summary>
        public long ReceiptId;
        /// <summary>
        /// Key for every read in the two fill methods: the pending bank and cash amounts, the saved
        /// voucher in edit mode, and the pending references. It is also copied into the voucher and
        /// into each referenceM on save. It stays 0 unless the caller sets it before Load runs.
        /// </summary>
        public long OrderId = 0;
        /// <summary>
        /// Compared only as the exact strings "New" and "Edit". Load sends any value other than
        /// "New" down the edit fill path. In btnSave_Click any other value matches neither save
        /// branch but still reaches the lines that close the form.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Starts false and is set true at the end of Set_DataGridView, so the cell writes made
        /// while the first grid layout is built do not start a recalculation in
        /// dataGridView1_CellValueChanged. Nothing in this form sets it back to false.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set by the catch blocks of Set_DataObject and Set_TransactionData and reset at the start
        /// of Set_DataObject. btnSave_Click reads it because those methods report their errors
        /// themselves instead of throwing.
        /// </summary>
        bool blnSetDataFailed = false;

        /// <summary>
        /// Voucher object shared by the fill and save paths. In edit mode Fill_ControlsWithDataEdit
        /// replaces it with the record read for OrderId. Set_DataObject overwrites its fields from
        /// the controls just before each save.
        /// </summary>
        public Payment ObjReceipt = new Payment();
        public long CId = 0;
        public long SId = 0;
        /// <summary>
        /// Set to "True" when the form closes through Save or Cancel. Because it is a field, the
        /// caller can still read it after the form has closed.
        /// </summary>
        public string InvoiceFlag = "";
        /// <summary>
        /// Built once per form instance from the program-wide company and global objects. It
        /// supplies voucher numbers, the duplicate-number check, the saved voucher read and the
        /// final save.
        /// </summary>
        ABM6_Voucher.DataLayer.PYMTAgencyDL ObjPYMTAgencyDL = new ABM6_Voucher.DataLayer.PYMTAgencyDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Cleared and refilled by Set_TransactionData on every save attempt, with one referenceM
        /// per invoice row.
        /// </summary>
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        List<ABM6_reference.referenceT> ObjreferenceTLst = new List<ABM6_reference.referenceT>();
        /// <summary>
        /// Holds the bank-type ("B") advance records. The fill methods load it for OrderId,
        /// btnBank_Click replaces it with the dialog's list, and btnSave_Click clears it after
        /// saving.
        /// </summary>
        List<ABM6_reference.referenceD> ObjreferenceDLst = new List<ABM6_reference.referenceD>();
        /// <summary>
        /// These two lists, like the one above them, are only passed to SaveBRIBERIO as they stand.
        /// No method in this form adds items to any of them.
        /// </summary>
        List<ABM6_reference.referenceD> ObjreferenceCLst = new List<ABM6_reference.referenceD>();
        List<ABM6_reference.referenceD> ObjreferenceGRLst = new List<ABM6_reference.referenceD>();
        public frmADVPaymentBRIBERIONew()
        {
            // Only builds the controls. Loading waits for the Load event, so a caller can set
            // SaveFlag, OrderId, ReceiptId or ObjReceipt between construction and showing the
            // form.
            InitializeComponent();
        }

        /// <summary>
        /// Checks four rules in order: supplier chosen, bank selected, voucher number present, then
        /// the date rule. It stops at the first failure with a warning and moves focus, and returns
        /// true only when all four checks pass.
        /// </summary>
        private bool ValidateNew()
        {
            //x' Function       : To Validate Field on Events Like ok Etc.
            //x' Return         : bool
            bool validate = true;

            if (alstSupp.SelText == "")
            {
                MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstCustomer.Focus();
                return validate = false;
            }
            else if (cmbBank.Text.ToString() == "")
            {
                MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbBank.Focus();
                return validate = false;
            }
            else if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
            {
                MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRcptNo.Focus();
                return validate = false;
            }
            else
            {
                // Validate_Date_License receives msg by ref and fills it with the text shown when
                // it rejects the picker date.
                string msg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref msg))
                {
                    MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.dtpDate.Focus();
                    return validate = false;
                }
            }
            return validate;
        }

        public void frmADVPaymentBRIBERIONew_Load(object sender, EventArgs e)
        {
            //' Function       : To Perform Different Load Events
            //' Arguments      : ByVal sender As System.Object, ByVal e As System.EventArgs
            //' Return Value   : Void

            try
            {
                // Start and end entries bracket the load in the log, so a load that stops with an
                // exception shows a start entry with no end entry.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Applies the current user's rights list to this form's controls before any data
                // is loaded.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // With CancelButton set, pressing Esc clicks btnCancel, which closes the form
                // through btnCancel_Click.
                CancelButton = btnCancel;
                if (SaveFlag == "New")
                {

                    // GetVchNo supplies the next voucher number. Assigning it fires
                    // txtRcptNo_TextChanged, which copies the number into txtPvoucherNo and builds
                    // the "PC-" voucher text in txtRcptNumber.
                    txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                    Clear_Controls();
                }
                // Both fill methods set this fixed prefix and type again after their own
                // Clear_Controls call, so these two lines are not the only place they are set.
                txtPVoucherType.Text = "PC";
                txtVType.Text = "Payment";
                // A new voucher shows the remaining advance balances. Any other flag value reloads
                // the saved voucher and its pending references.
                if (SaveFlag == "New")
                {
                    Fill_ControlsWithData();
                }
                else
                {
                    Fill_ControlsWithDataEdit();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // Every method in this form ends with this same pattern. The message and source of
                // the error go into LogMessage, which is shown in a message box and written to the
                // exception log. The exception does not propagate, so the caller carries on as if
                // the call had returned.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform btnSave_Click
            //' Arguments      : ByVal sender As System.Object, ByVal e As System.EventArgs
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                // The log entry includes SaveFlag, so the log shows which save branch ran.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                frmBankAmt frbk_objbank = new frmBankAmt();
                bool Voucherdate, Vouchernect;

                // A failed validation has already shown its own warning and moved focus, so the
                // click just ends here.
                if (this.ValidateNew() != true)
                {
                    return;
                }

                if (Convert.ToDouble(dataGridView1[16, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                }
                if (Convert.ToDouble(dataGridView1[17, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                }
                if (Convert.ToDouble(dataGridView1[18, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                }
                if (Convert.ToDouble(dataGridView1[19, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                }
                if (Convert.ToDouble(dataGridView1[20, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                }
                if (Convert.ToDouble(dataGridView1[21, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                }
                if (Convert.ToDouble(dataGridView1[22, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                }
                if (Convert.ToDouble(dataGridView1[23, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                }

                // Parsed here because Validate_RcptNo takes the number as an int. ValidateNew has
                // already rejected an empty box.
                int iRcptNo = int.Parse(txtRcptNo.Text.ToString());
                // The loaded voucher's id is passed so the check can tell this voucher's own
                // number apart from another voucher's.
                Voucherdate = ObjPYMTAgencyDL.Validate_RcptNo(iRcptNo, ObjReceipt.ID__V_Id);

                Vouchernect = Voucherdate;
                // A false result means the number belongs to another voucher. The save stops with
                // focus on the number box so the user can type a different one.
                if (Vouchernect == false)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return;
                }

                if (SaveFlag == "New")
                {
                    // Set_DataObject copies the form into ObjReceipt and rebuilds the reference
                    // list before SaveBRIBERIO reads both.
                    Set_DataObject();
                    // Both Set_DataObject and Set_TransactionData catch their own errors, so this
                    // flag is the only sign that ObjReceipt or the reference list was left half
                    // built. Returning here keeps the save from running on that partial data.
                    if (blnSetDataFailed) return;
                    // ObjreferenceDLst holds the bank-type records loaded for OrderId, or the list
                    // returned by the bank dialog if it was opened.
                    ObjPYMTAgencyDL.SaveBRIBERIO(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst, ObjreferenceCLst, ObjreferenceGRLst);
                    // Reloads the next free number after the insert. The assignment fires
                    // txtRcptNo_TextChanged again, which refreshes txtRcptNumber.
                    txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                }
                else if (SaveFlag == "Edit")
                {
                    Set_DataObject();
                    if (blnSetDataFailed) return;
                    ObjPYMTAgencyDL.SaveBRIBERIO(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst, ObjreferenceCLst, ObjreferenceGRLst);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // Clear_Fields blanks txtRcptNo, runs the empty-text path of
                    // txtRcptNo_TextChanged, and empties the grid before it resets the amount
                    // boxes. The amount handlers then see zero rows and skip their grid writes.
                    Clear_Fields();
                    Close();
                }

                // Both branches fall through to these lines. An edit reaches them after its own
                // Close call, and a new save reaches its only Close here.
                ObjreferenceDLst.Clear();
                InvoiceFlag = "True";
                Close();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {

            }
        }

        public void Set_DataObject()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform Set_DataObject
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                blnSetDataFailed = false;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (SaveFlag == "New")
                {
                    // EntryDate is stamped only for new vouchers, so an edit keeps the value read
                    // by ReadForAdvance. ModifiedDate is stamped on every save.
                    ObjReceipt.EntryDate__V_EntryDate = DateTime.Now;
                }
                ObjReceipt.ModifiedDate__V_ModifiedDate = DateTime.Now;
                
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;

                // In this form txtid is written only by Fill_ControlsWithDataEdit and blanked by
                // Clear_Fields. A new voucher therefore goes out with Id 0, and an edited one
                // keeps its stored Id.
                if (txtid.Text == "") ObjReceipt.ID__V_Id = 0; else ObjReceipt.ID__V_Id = Convert.ToInt64(txtid.Text);
                ObjReceipt.Prefix__V_Prefix = txtPVoucherType.Text;
                // VchNo is the bare number the user typed. VoucherNo is the composed text that
                // txtRcptNo_TextChanged built or that the edit fill restored.
                ObjReceipt.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjReceipt.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjReceipt.VoucherType__V_Type = txtVType.Text;
                // Taking the date part drops the time of day from the picker
                // value.
                ObjReceipt.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;
                ObjReceipt.OrderId__V_OrderId = OrderId;

                // The casts require both combos to have a selected AmisysItem. An empty bank or
                // cash list throws here, and the catch below reports it.
                ObjReceipt.CashBankAccountId = ((AmisysItem)cmbBank.SelectedItem).Value;
                ObjReceipt.CashAccId = ((AmisysItem)cmbCash.SelectedItem).Value;
                // SelId of the supplier list is stored as the supplier account. ValidateNew has
                // only checked that the supplier text is not empty.
                ObjReceipt.SupplierAccountId = alstSupp.SelId;

                // The bank amount comes from txtBankAmt when it has text. Otherwise it comes from
                // row 1, column 16 of the grid, where the text handler and the edit fill also
                // write it, and "0" or blank there gives 0. For example, a box holding "1500"
                // gives 1500 whatever the grid cell holds.
                if (txtBankAmt.Text != null && txtBankAmt.Text!="")
                {
                    ObjReceipt.CashBankAmount = Convert.ToDouble(txtBankAmt.Text);
                }
                else
                {
                    if (dataGridView1[16, 1].Value != null && dataGridView1[16, 1].Value.ToString() != "0" && dataGridView1[16, 1].Value.ToString() != "")
                    {
                        ObjReceipt.CashBankAmount = Convert.ToDouble(dataGridView1[16, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.CashBankAmount = 0;
                    }
                }

                // Same rule for cash: the txtCashAmt text first, then row 1, column 17 of the
                // grid, and 0 when both are blank or "0".
                if (txtCashAmt.Text != null && txtCashAmt.Text != "")
                {
                    ObjReceipt.CashAmt = Convert.ToDouble(txtCashAmt.Text);
                }
                else
                {
                    if (dataGridView1[17, 1].Value != null && dataGridView1[17, 1].Value.ToString() != "0" && dataGridView1[17, 1].Value.ToString() != "")
                    {
                        ObjReceipt.CashAmt = Convert.ToDouble(dataGridView1[17, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.CashAmt = 0;
                    }
                }
                // The supplier amount is the sum of the two parts. A bank amount of 1500 and a
                // cash amount of 250 give 1750.
                ObjReceipt.SupplierAmount = ObjReceipt.CashBankAmount + ObjReceipt.CashAmt;
                
                ObjReceipt.Remarks__V_Remarks = txtRemarks.Text;
                
                // Runs after the header fields are set because each reference copies
                // txtRcptNumber, dtpDate and txtRemarks. Its errors also set blnSetDataFailed,
                // which btnSave_Click checks.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Set_TransactionData()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform Set_TransactionData
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                // Cleared first, so a second save attempt after a failure does not add the same
                // references twice.
                ObjreferenceMLst.Clear();
                // Rows 0 to 2 are the hidden id row and the label rows, and the last row stays
                // below every inserted invoice row. Only indexes 3 to Count-2 can hold invoices:
                // with six rows, i takes the values 3 and 4.
                for (int i = 3; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // Only rows marked "I" by the fill methods become references. The fixed rows
                    // carry 0 in column 0. A null in column 0 throws here, and the catch marks the
                    // whole build as failed.
                    if (dataGridView1[0, i].Value.ToString() == "I")
                    {
                        ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                        ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                        ObjreferenceM.Type__R_Type = "PYMT";
                        ObjreferenceM.OrderId__R_OrderId = long.Parse(OrderId.ToString());
                        // Column 2 holds the pending reference's Id, column 3 its type, and column
                        // 1 the 1-based serial given when the rows were inserted.
                        ObjreferenceM.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                        ObjreferenceM.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                        ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                        ObjreferenceM.RecId__R_RecId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                        ObjreferenceM.UserId__R_UserId = Program.UserId;
                        ObjreferenceM.Year__R_Year = Program.CurrentYear;

                        // Column 4, the pending reference's number, is stored as InvoiceNo. No
                        // takes this voucher's composed number from txtRcptNumber.
                        ObjreferenceM.InvoiceNo = dataGridView1[4, i].Value.ToString();
                        ObjreferenceM.No__R_No = txtRcptNumber.Text.ToString();
                        ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                        // Columns 8 and 10 may be null, and then AccId and AgentId are left as the
                        // new referenceM set them. Column 5 is converted with no null check.
                        if (dataGridView1[8, i].Value != null)
                        {
                            ObjreferenceM.AccId__R_AccId = Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                        }
                        ObjreferenceM.Acc2Id__R_Acc2Id = Convert.ToInt32(dataGridView1[5, i].Value.ToString());
                        if (dataGridView1[10, i].Value != null)
                        {
                            ObjreferenceM.AgentId__R_AgentId = Convert.ToInt32(dataGridView1[10, i].Value.ToString());
                        }
                        // Column 26 gives the amount of this reference, and CurrencyToWord spells
                        // the same figure out with an empty second argument. A null or non-numeric
                        // cell throws here, and the build is then reported as failed.
                        ObjreferenceM.Amount__R_Amt = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                        ObjreferenceM.Sign__R_Sign = 'D';
                        // TotAmt is the amount already received (column 12) plus this amount
                        // (column 26). For example, 600 received plus 400 now gives 1000. It stays
                        // 0 when either cell is null or empty.
                        double TotAmt = 0;
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                            {
                                TotAmt = Convert.ToDouble(dataGridView1[12, i].Value.ToString()) + Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                            }
                        }
                        
                        // Clear becomes "T" when the invoice amount in column 11 equals TotAmt,
                        // and "F" otherwise. An invoice of 1000 with 600 received and 400 now
                        // gives "T", while 300 now gives 900 and "F". When column 11 or 26 is
                        // null, Clear is not set at all.
                        if (dataGridView1[11, i].Value != null && dataGridView1[26, i].Value != null)
                        {
                            if (Convert.ToDouble(dataGridView1[11, i].Value.ToString()) == TotAmt)
                            {                                
                                ObjreferenceM.Clear__R_Clear = "T";
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }
                        }
                        ObjreferenceM.Remarks__R_Remarks = txtRemarks.Text.ToString();
                        // Adds one referenceT line to this reference's ItemDetail for each account
                        // column that has an account id in row 0 and a non-zero amount in row i.
                        Set_reference_transactionData(ref ObjreferenceM, i);
                        ObjreferenceMLst.Add(ObjreferenceM);
                    }
                }
            }
            catch (Exception Ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform Set_reference_transactionData
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                // Whenever a combo has a selection, its account id is copied into hidden row 0 of
                // columns 16 and 17. The mapping therefore follows the current combo choices
                // before the lines are built. The copy is repeated for each invoice row.
                if (cmbBank.Text != "")
                {
                    dataGridView1[16, 0].Value = ((AmisysItem)cmbBank.SelectedItem).Value;
                }
                if (cmbCash.Text != "")
                {
                    dataGridView1[17, 0].Value = ((AmisysItem)cmbCash.SelectedItem).Value;
                }
                // Columns 16 to 23 are tried in order, and a line is made only when both the row 0
                // id and the row i amount are neither null, "" nor "0". For example, row 0 column
                // 16 = 12 with row i column 16 = 250 gives a line with AccId 12 and Amt 250, while
                // a blank row i column 18 gives no line.
                for (int j = 16; j <= 23; j++)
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
                            // Each line carries the sign "D", as a string, matching the 'D' char
                            // set on the parent referenceM.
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

        public void Clear_Controls()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform Clear_Controls
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                // A generic clear of the form's controls, then a rebuilt grid and reloaded combos.
                // When the bank and cash groups have accounts, each call leaves the first of each
                // selected.
                Weldano.AmiTheme.ClearFormControls(this);
                Set_DataGridView();

                Fill_BankCombo();
                Fill_CashCombo();
                // Both account lists are cleared directly because the generic clear runs on the
                // form's controls and these are custom list controls.
                alstCustomer.Clear();
                alstSupp.Clear();
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_Fields()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform Clear_Fields
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                // Resets the controls for another entry without rebuilding the grid. The grid is
                // left with no rows at all.
                txtid.Text = "";
                // Blanking txtRcptNo fires txtRcptNo_TextChanged, which takes its empty-text path
                // and blanks txtPvoucherNo and txtRcptNumber as well.
                txtRcptNo.Text = "";
                txtRemarks.Text = "";
                alstCustomer.Clear();
                alstSupp.Clear();
                alstCustomer.SelectedItem.Value = 0;
                // Index 0 throws when the bank combo has no items. The catch then skips every
                // reset after this line.
                cmbBank.SelectedIndex = 0;
                // The grid is emptied before the amount boxes are reset, so the amount TextChanged
                // handlers see zero rows and do not write into the grid.
                dataGridView1.Rows.Clear();
                txtBankAmt.Text = "0";
                txtCashAmt.Text = "0";
                txtTotalAmount.Text = "0";
                txtCashAmt.Text = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_ShowList()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform alstCustomer_ShowList
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                // Runs when the customer list asks for its popup. It places the popup at 350,250
                // with a size of 375 by 350, then loads the accounts of the customer group named
                // by Program.oGlobal.GrpCustomer.
                alstCustomer.X_Axis = 350;
                alstCustomer.Y_Axis = 250;
                alstCustomer.W_Width = 375;
                alstCustomer.H_Height = 350;
                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();
                alstCustomer.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCustomer.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_BankCombo()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform Fill_BankCombo
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                // The combo's items are replaced by the accounts of the bank group each time this
                // runs, so repeated calls do not stack duplicates.
                List<Weldano.AmisysItem> lstAccount = new List<Weldano.AmisysItem>();
                lstAccount = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());
                cmbBank.Items.Clear();
                if (lstAccount.Count > 0)
                {
                    for (int i = 0; i < lstAccount.Count; i++)
                    {
                        cmbBank.Items.Add(lstAccount[i]);
                    }
                    // In a DropDownList combo, setting Text to the first item's text selects that
                    // item. An empty group leaves the combo with no items and no selection, which
                    // ValidateNew then rejects.
                    cmbBank.Text = cmbBank.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_CashCombo()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform Fill_CashCombo
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                List<Weldano.AmisysItem> lstAccount = new List<Weldano.AmisysItem>();
                // Same steps as Fill_BankCombo, but for the accounts of the cash group. An empty
                // group leaves cmbCash with no selection.
                lstAccount = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCash.ToString());
                cmbCash.Items.Clear();
                if (lstAccount.Count > 0)
                {
                    for (int i = 0; i < lstAccount.Count; i++)
                    {
                        cmbCash.Items.Add(lstAccount[i]);
                    }
                    cmbCash.Text = cmbCash.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ControlsWithData()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform Fill_ControlsWithData
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                Weldano.AmiTheme.ApplyTheme(this);
                CancelButton = btnCancel;
                // Clear_Controls rebuilds the grid before any amount is written, so the text
                // handlers fired below find row 1 to write into.
                Clear_Controls();
                if (SaveFlag == "New")
                {
                    // Load calls this method only when SaveFlag is "New", so on that path the
                    // number is fetched again after Clear_Controls.
                    txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                }
                txtPVoucherType.Text = "PC";
                txtVType.Text = "Payment";

                // The date comes from ObjReceipt, which is the Payment created with the form
                // unless the caller replaced it.
                dtpDate.Value = ObjReceipt.VoucherDate__V_Date;
                // The supplier is pre-selected only when ObjReceipt already names a supplier id
                // above 0.
                if (ObjReceipt.SupplierAccountId > 0)
                {
                    alstSupp.SelId = Convert.ToInt32(ObjReceipt.SupplierAccountId);
                    alstSupp.SelText = ObjReceipt.SupplierAccountName;
                }

                ABM6_reference.referenceD ObjreferenceD = new ABM6_reference.referenceD(Program.MyCmp2, Program.oGlobal);
                ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                // Loads the bank-type ("B") advance records for OrderId into ObjreferenceDLst.
                // btnBank_Click later hands this list to frmBankAmt.
                ObjreferenceDLst = ObjreferenceD.ReadAllAdvPymt(OrderId, "B");
                // The remaining bank amount is the total "B" advance for OrderId minus what is
                // already referenced under the value 1. A total of 5000 with 3000 referenced shows
                // 2000. Assigning the box fires txtAmt1_TextChanged, which writes row 1, column 16
                // and refreshes the total.
                double TotalAmt = ObjreferenceD.ReadAllAmt(OrderId, "B");
                double TotalRef = ObjreferenceM.ReadAllRefBY_Order(OrderId, 1);
                if (SaveFlag == "New")
                {
                    txtBankAmt.Text = (TotalAmt - TotalRef).ToString();
                }

                // The cash side uses type "C" and the value 8 in the same way. Assigning
                // txtCashAmt fires txtCashAmt_TextChanged, which writes row 1, column 17.
                TotalAmt = ObjreferenceD.ReadAllAmt(OrderId, "C");
                TotalRef = ObjreferenceM.ReadAllRefBY_Order(OrderId, 8);
                if (SaveFlag == "New")
                {
                    txtCashAmt.Text = (TotalAmt - TotalRef).ToString();
                }
                
                txtRemarks.Text = ObjReceipt.Remarks__V_Remarks;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ControlsWithDataEdit()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform Fill_ControlsWithDataEdit
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                Weldano.AmiTheme.ApplyTheme(this);
                CancelButton = btnCancel;
                Clear_Controls();
                txtPVoucherType.Text = "PC";
                txtVType.Text = "Payment";
                if (SaveFlag == "Edit")
                {
                    // On this path ObjReceipt is replaced by the stored voucher for OrderId, and
                    // every field below is read from it.
                    ObjReceipt = ObjPYMTAgencyDL.ReadForAdvance(OrderId);
                    txtPvoucherNo.Text = ObjReceipt.VchNo__V_VchNo.ToString();
                    // Assigning txtRcptNo fires txtRcptNo_TextChanged, which rebuilds
                    // txtPvoucherNo and txtRcptNumber. The next line puts back the stored voucher
                    // number, so the saved text wins.
                    txtRcptNo.Text = Convert.ToInt32(ObjReceipt.VchNo__V_VchNo).ToString();
                    txtRcptNumber.Text = ObjReceipt.VoucherNo__V_VoucherNo;
                    // The picker is set from the stored cheque date, not from VoucherDate.
                    dtpDate.Value = Convert.ToDateTime(ObjReceipt.ChqDate__V_ChqDate.ToString());
                }

                // Filling txtid makes Set_DataObject send the stored Id back, so the save targets
                // the same voucher.
                txtid.Text = Convert.ToInt64(ObjReceipt.ID__V_Id).ToString();
                if (ObjReceipt.SupplierAccountId > 0)
                {
                    alstSupp.SelId = Convert.ToInt32(ObjReceipt.SupplierAccountId);
                    alstSupp.SelText = ObjReceipt.SupplierAccountName;
                }

                // The customer list is pre-selected from the voucher's cash/bank account id and
                // name.
                if (ObjReceipt.CashBankAccountId > 0)
                {
                    alstCustomer.SelId = Convert.ToInt32(ObjReceipt.CashBankAccountId);
                    alstCustomer.SelText = ObjReceipt.CashBankAccountName;
                }
                
                ABM6_reference.referenceD ObjreferenceD = new ABM6_reference.referenceD(Program.MyCmp2, Program.oGlobal);
                ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                ObjreferenceDLst = ObjreferenceD.ReadAllAdvPymt(OrderId, "B");
                double TotalAmt = ObjreferenceD.ReadAllAmt(OrderId, "B");
                double TotalRef = ObjreferenceM.ReadAllRefBY_Order(OrderId, 1);
                // On the Load path SaveFlag is "Edit", so the saved CashBankAmount is shown. The
                // "New" branch would show total minus already referenced, as in
                // Fill_ControlsWithData. Either assignment fires the bank amount handler.
                if (SaveFlag == "New")
                {
                    txtBankAmt.Text = (TotalAmt - TotalRef).ToString();
                }
                else
                {
                    txtBankAmt.Text = ObjReceipt.CashBankAmount.ToString();
                }

                // Same choice for cash. The "C" total and the value 8 are read even when the saved
                // CashAmt is shown instead.
                TotalAmt = ObjreferenceD.ReadAllAmt(OrderId, "C");
                TotalRef = ObjreferenceM.ReadAllRefBY_Order(OrderId, 8);
                if (SaveFlag == "New")
                {
                    txtCashAmt.Text = (TotalAmt - TotalRef).ToString();
                }
                else
                {
                    txtCashAmt.Text = ObjReceipt.CashAmt.ToString();
                }

                txtRemarks.Text = ObjReceipt.Remarks__V_Remarks;

                AmisysItem acc3item = new AmisysItem();
                acc3item = this.alstSupp.SelectedItem;
                int accId = 0;
                accId = this.alstSupp.SelId;
                // Pending references are reloaded only when a supplier is set. With no supplier
                // the grid stays as Clear_Controls left it.
                if (accId > 0)
                {
                    List<ABM6_reference.referenceM> ObjReferenceLst = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjReferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    List<ABM6_Account.Account> lstAccountNoByParty = new List<ABM6_Account.Account>();
                    lstAccountNoByParty = Program.ObjAccountDL.ReadAccountDetailByPartyId(accId.ToString());
                    string AccIds = "";
                    int AccCount = 0;
                    // Joins the supplier party's account ids with commas and trims the last comma.
                    // Ids 4 and 9 give "4,9," and then "4,9", while a party with no accounts gives
                    // "".
                    for (int i = 0; i < lstAccountNoByParty.Count; i++)
                    {
                        AccIds = AccIds + lstAccountNoByParty[i].AccDetails.AccID__AD_AccId + ",";
                        AccCount = AccCount + 1;
                    }
                    if (AccCount > 0)
                    {
                        AccIds = AccIds.Substring(0, AccIds.Length - 1);
                    }
                    
                    // Reads the pending invoice ("I") references for those accounts, also passing
                    // the voucher Id and OrderId.
                    ObjReferenceLst = ObjReferenceM.Read_Pending_references_EditAgencyPYMTSVTAdvPymt(AccIds, "I", ObjReceipt.ID__V_Id, OrderId);
                    int iCount = ObjReferenceLst.Count;

                    // Rebuilding the grid wipes the row 1 values the amount handlers wrote a few
                    // lines earlier, so the next two lines write them back.
                    Set_DataGridView();
                    if (txtBankAmt.Text.Length > 0) dataGridView1[16, 1].Value = double.Parse(txtBankAmt.Text); else dataGridView1[16, 1].Value = 0;
                    if (txtCashAmt.Text.Length > 0) dataGridView1[17, 1].Value = double.Parse(txtCashAmt.Text); else dataGridView1[17, 1].Value = 0;

                    // Row 0 gets the saved bank and cash account ids so the loop below can match
                    // stored detail lines to columns 16 and 17.
                    if (ObjReceipt.CashBankAccountId > 0)
                    {
                        dataGridView1[16, 0].Value = ObjReceipt.CashBankAccountId;
                    }
                    if (ObjReceipt.CashAccId > 0)
                    {
                        dataGridView1[17, 0].Value = ObjReceipt.CashAccId;
                    }

                    for (int iLst = 0; iLst < iCount; iLst++)
                    {
                        // Each reference is inserted just above the last row. If the layout has
                        // rows 0 to 3, the first reference lands at index 3 and pushes the last
                        // row down, and the second lands at index 4.
                        int i = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(i, 1);
                        dataGridView1[0, i].Value = "I";
                        dataGridView1[1, i].Value = iLst + 1;

                        dataGridView1[2, i].Value = ObjReferenceLst[iLst].Id__R_Id;
                        dataGridView1[3, i].Value = ObjReferenceLst[iLst].Type__R_Type;
                        dataGridView1[4, i].Value = ObjReferenceLst[iLst].No__R_No;
                        dataGridView1[5, i].Value = ObjReferenceLst[iLst].Acc2Id__R_Acc2Id;
                        dataGridView1[6, i].Value = ObjReferenceLst[iLst].Date__R_Date.ToShortDateString();
                        dataGridView1[7, i].Value = ObjReferenceLst[iLst].Acc1Name;
                        dataGridView1[8, i].Value = ObjReferenceLst[iLst].AccId__R_AccId;
                        dataGridView1[9, i].Value = ObjReferenceLst[iLst].AccName;
                        dataGridView1[10, i].Value = ObjReferenceLst[iLst].AgentId__R_AgentId;
                        dataGridView1[11, i].Value = ObjReferenceLst[iLst].Amount__R_Amt;
                        dataGridView1[12, i].Value = ObjReferenceLst[iLst].TotalAmountRcvd;
                        dataGridView1[13, i].Value = ObjReferenceLst[iLst].AmountPending;
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Pink;

                        // Each stored detail line goes into the first of columns 16 to 23 whose
                        // row 0 id, as text, equals its AccId. For example, a line for account 12
                        // lands in column 16 when row 0, column 16 holds 12. A line that matches
                        // no column is not shown.
                        for (int j = 0; j < ObjReferenceLst[iLst].ItemDetail.Count; j++)
                        {
                            if (ObjReferenceLst[iLst].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[16, 0].Value.ToString())
                                dataGridView1[16, i].Value = ObjReferenceLst[iLst].ItemDetail[j].Amt__R_Amt;
                            else if (ObjReferenceLst[iLst].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[17, 0].Value.ToString())
                                dataGridView1[17, i].Value = ObjReferenceLst[iLst].ItemDetail[j].Amt__R_Amt;
                            else if (ObjReferenceLst[iLst].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[18, 0].Value.ToString())
                                dataGridView1[18, i].Value = ObjReferenceLst[iLst].ItemDetail[j].Amt__R_Amt;
                            else if (ObjReferenceLst[iLst].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[19, 0].Value.ToString())
                                dataGridView1[19, i].Value = ObjReferenceLst[iLst].ItemDetail[j].Amt__R_Amt;
                            else if (ObjReferenceLst[iLst].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[20, 0].Value.ToString())
                                dataGridView1[20, i].Value = ObjReferenceLst[iLst].ItemDetail[j].Amt__R_Amt;
                            else if (ObjReferenceLst[iLst].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[21, 0].Value.ToString())
                                dataGridView1[21, i].Value = ObjReferenceLst[iLst].ItemDetail[j].Amt__R_Amt;
                            else if (ObjReferenceLst[iLst].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[22, 0].Value.ToString())
                                dataGridView1[22, i].Value = ObjReferenceLst[iLst].ItemDetail[j].Amt__R_Amt;
                            else if (ObjReferenceLst[iLst].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[23, 0].Value.ToString())
                                dataGridView1[23, i].Value = ObjReferenceLst[iLst].ItemDetail[j].Amt__R_Amt;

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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            //' Function       : To Perform btnCancel_Click
            //' Arguments      : ByVal sender As System.Object, ByVal e As System.EventArgs
            //' Return Value   : Void
            try
            {
                // Closes the form without saving, then sets InvoiceFlag, which the caller can read
                // once the form has closed.
                Close();
                InvoiceFlag = "True";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmADVPaymentBRIBERIONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            //' Function       : To Perform Key Press
            //' Arguments      : ByVal sender As System.Object, ByVal e As System.Windows.Forms.KeyPressEventArgs
            //' Return Value   : Void
            try
            {
                // Enter ('\r') is turned into a Tab keystroke, so Enter moves to the next control.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
                // Char 27 is Esc. It only assigns CancelButton again, which Load has already set.
                if (e.KeyChar == Convert.ToChar(27))
                {
                    this.CancelButton = this.btnCancel;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            //' Function       : To Perform Key Press
            //' Arguments      : ByVal sender As System.Object, ByVal e As System.Windows.Forms.KeyPressEventArgs
            //' Return Value   : Void
            try
            {
                // Same Enter-to-Tab step for the customer list control.
                if (e.KeyChar == '\r')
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

        private void alstCustomer_SelIndexChanged()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform alstCustomer_SelIndexChanged
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                // A customer change reruns the supplier handler, so the pending list always
                // reflects both selections. With no supplier chosen, that handler loads nothing.
                alstSupp_SelIndexChanged();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Set_DataGridView()
        {
            //' Function       : To Perform Set_DataGridView
            //' Return Value   : Void
            try
            {
                // Rows and columns are both cleared, so the layout call starts from an empty grid.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                // The layout for "AdvancePaymentAgencyNew" must give at least rows 0 to 3, because
                // the next lines write into them directly.
                AmiGridView.SetGridViewRcptPymt("AdvancePaymentAgencyNew", ref dataGridView1);

                // Row 0 stays hidden because it holds the account ids of the amount columns, not
                // data for the user.
                dataGridView1.Rows[0].Visible = false;

                // Column 0 of the fixed rows is 0, never "I", so Set_TransactionData does not turn
                // them into references.
                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "";

                dataGridView1[0, 1].Value = 0;
                // Row 1 is the "Total On A/c." row, whose columns 16 and 17 carry the bank and
                // cash amounts.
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

                dataGridView1.RowHeadersVisible = false;
                // Set last, so the cell writes above start no recalculation the first time the
                // grid is built. On later rebuilds the flag is already true.
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Set_GridView_Ids()
        {
            //' Function       : To Perform Set_GridView_Ids
            //' Return Value   : Void
            try
            {
                // Adds one row and writes column captions into row 0 of columns 1 to 7, 11 and 12,
                // plus fixed literal values into columns 13, 16 and 17.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_GridView(ref List<ABM6_reference.referenceM> ObjreferenceLst)
        {   //''------------------------------------------------------------------------
            //' Function       : To Perform Fill_GridView
            //' Arguments      : ByRef ObjreferenceLst As List<ABM6_reference.referenceM>
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                // Rebuilds the grid as a plain list: the caption row from Set_GridView_Ids at
                // index 0, then one row per reference at indexes 1 to Count. With three
                // references, rows 1 to 3 get serials 1 to 3 in column 2 and references 0 to 2.
                int iCount = ObjreferenceLst.Count;
                dataGridView1.Rows.Clear();
                Set_GridView_Ids();
                for (int i = 1; i <= iCount; i++)
                {
                    dataGridView1.Rows.Add();

                    dataGridView1[2, i].Value = i;
                    // Columns 3 to 6 take the reference's Id, RefId, date and amount. This layout
                    // differs from the one the fill loops in this form use.
                    dataGridView1[3, i].Value = ObjreferenceLst[i - 1].Id__R_Id;

                    dataGridView1[4, i].Value = ObjreferenceLst[i - 1].RefId__R_RefId;
                    dataGridView1[5, i].Value = ObjreferenceLst[i - 1].Date__R_Date;
                    dataGridView1[6, i].Value = ObjreferenceLst[i - 1].Amount__R_Amt;                    
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count>0)
                {
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Bound to txtBankAmt's TextChanged. It copies the amount into row 1, column 16,
                // where Set_DataObject falls back to it, with empty text giving 0. It then
                // refreshes the total. The row check skips the grid write while the grid is empty,
                // for example after Clear_Fields.
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtBankAmt.Text.Length > 0) dataGridView1[16, 1].Value = double.Parse(txtBankAmt.Text); else dataGridView1[16, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtamt5_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtamt6_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtamt7_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Total_Receipt_Amount()
        {
            try
            {
                // Adds the bank and cash boxes, skipping empty ones. "1500" and "250.5" give
                // 1750.5, and an empty cash box gives 1500.
                double TotAmt = 0;
                if (txtBankAmt.Text.Length > 0)
                {
                    TotAmt = TotAmt + Convert.ToDouble(txtBankAmt.Text.ToString());
                }
                if (txtCashAmt.Text.Length > 0)
                {
                    TotAmt = TotAmt + Convert.ToDouble(txtCashAmt.Text.ToString());
                }
                txtTotalAmount.Text = TotAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount2_ShowList()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform alstAccount2_ShowList
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                string Grp2 = "";
                // Reads the Group2 and Account2 keys from the "AdvancePaymentAgencyNew" section of
                // the company INI file. When Account2 is missing, its default "" fails long.Parse
                // and the catch reports the error.
                Grp2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AdvancePaymentAgencyNew", "Group2", "");
                long Acc2 = long.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AdvancePaymentAgencyNew", "Account2", "").ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount2_SelIndexChanged()
        {
        }

        private void alstAccount3_ShowList()
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount3_SelIndexChanged()
        {
        }

        private void alstAccount4_ShowList()
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount4_SelIndexChanged()
        {
        }

        private void alstAccount5_ShowList()
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount5_SelIndexChanged()
        {
        }

        private void alstAccount6_ShowList()
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount6_SelIndexChanged()
        {
        }

        private void alstAccount7_ShowList()
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount7_SelIndexChanged()
        {
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform dataGridView1_CellEnter
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                // Decides on each cell entry whether the whole grid may be edited. The hidden,
                // label and last rows are read-only, and so are columns 0 to 10 and the last
                // column.
                DataGridViewCell currCell = dataGridView1.CurrentCell;
                int count = dataGridView1.Rows.Count;
                int column = currCell.ColumnIndex;
                int row = currCell.RowIndex;

                // Row checks come first. Any cell in rows 0 to 2 or the last row locks the grid,
                // for example row 1, column 16.
                if (row == 0 || row == 1 || row == 2 || row == (count - 1))
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }

                // For an invoice row, column 12 is editable while column 8 or the last column is
                // not. For example, row 5, column 12 unlocks the grid and row 5, column 8 keeps it
                // locked.
                if (column <= 10 || column == dataGridView1.Columns.Count - 1)
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }

                // ReadOnly is set on the whole grid, not on one cell, so the setting flips each
                // time the current cell moves.
                dataGridView1.ReadOnly = false;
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
            //''------------------------------------------------------------------------
            //' Function       : To Perform dataGridView1_CellValueChanged
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                // Once blnGridChanged is true, every cell change reruns the grid calculation,
                // including changes made by code such as the fill loops and the row 1 writes.
                if (blnGridChanged == true)
                {
                    AmiGridView.RcptPymtGridCalculateBRIBERIO(ref dataGridView1);
                    fillAmtTextfromGrid();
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
            //''------------------------------------------------------------------------
            //' Function       : To Perform fillAmtTextfromGrid
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                double TotBankAmt = 0;
                double TotCashAmt = 0;
                double TotDAmt = 0;
                double TotCAmt = 0;
                double TotCreditAmt = 0;
                double TotDebitAmt = 0;
                // Adds up columns 18 to 23 over the invoice rows, 3 to Count-2, skipping null or
                // empty cells. A non-numeric cell throws, and the catch reports it.
                for (int i = 3; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                    {
                        TotBankAmt += Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                    }
                    if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                    {
                        TotCashAmt += Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                    }
                    if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                    {
                        TotDAmt += Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                    }
                    if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                    {
                        TotCAmt += Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                    }
                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                    {
                        TotCreditAmt += Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                    }
                    if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                    {
                        TotDebitAmt += Convert.ToDouble(dataGridView1[23, i].Value.ToString());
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

        public void TotalComAmt()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform TotalComAmt
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                // Works on every row from 3 to the last. Column 28 becomes the sum of columns 16
                // and 17, and column 30 becomes that sum times the percentage in column 29 divided
                // by 100.
                double CGSTAmt2 = 0;
                for (int i = 3; i < dataGridView1.Rows.Count; i++)
                {
                    double Amt = 0;
                    double ComPer = 0;
                    if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                    {
                        Amt += Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                    }
                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                    {
                        Amt += Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                    }
                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                    {
                        CGSTAmt2 += Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                    }
                    dataGridView1[28, i].Value = Amt;
                    if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                    {
                        ComPer = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                    }
                    double ComAmt = 0;
                    // For example, 400 + 100 gives 500 in column 28, and a rate of 2 in column 29
                    // gives 500 × 2 / 100 = 10 in column 30. A blank rate gives 0.
                    ComAmt = (Amt * ComPer / 100);
                    dataGridView1[30, i].Value = ComAmt;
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
            //''------------------------------------------------------------------------
            //' Function       : To Perform txtAmt1_KeyPress
            //''------------------------------------------------------------------------
            try
            {
                // Allows digits and backspace (char 8), and a '.' only while the box has none.
                // With "12.5" in the box a second '.' is rejected, while with "12" it is accepted.
                if (txtBankAmt.Text.Contains('.'))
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt2_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtAmt3_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtAmt4_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtamt5_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtamt6_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtamt7_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Mirrors the typed number into txtPvoucherNo and builds txtRcptNumber as "PC-"
                // followed by what GetVoucherNumber returns for it. Clearing the box blanks both.
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    // The conversion can read the text because txtRcptNo_KeyPress admits only
                    // digits and the box holds at most five characters.
                    int vchno = Convert.ToInt32(txtRcptNo.Text.ToString());                    
                    txtRcptNumber.Text = "PC-" + ObjPYMTAgencyDL.GetVoucherNumber(vchno);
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
        private void btnBank_Click(object sender, EventArgs e)
        {
            try
            {
                // The designer sets this button hidden. When it is clicked, it opens frmBankAmt to
                // pick the bank-type records and their total.
                frmBankAmt ObjBankAmt = new frmBankAmt();

                // The current list is handed over only when it has items. Otherwise the dialog
                // keeps its own lstRefD.
                if (ObjreferenceDLst.Count > 0)

                    ObjBankAmt.lstRefD = ObjreferenceDLst;
                // A new voucher passes the current bank amount as the dialog's starting total. An
                // edit passes ReceiptId instead.
                if (SaveFlag == "New")
                {
                    ObjBankAmt.SaveFlag = "New";
                    if (txtBankAmt.Text.Length > 0)
                    {
                        ObjBankAmt.TotalAmt = Convert.ToDouble(txtBankAmt.Text.ToString());
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    ObjBankAmt.SaveFlag = "Edit";
                    ObjBankAmt.Id = ReceiptId;
                }

                ObjBankAmt.Type = "B";
                // The dialog is modal, so the lines below run only after it closes.
                ObjBankAmt.ShowDialog();

                // The dialog's list replaces this form's list, so the records chosen there are
                // what SaveBRIBERIO receives.
                ObjreferenceDLst = ObjBankAmt.lstRefD;

                // A non-empty list takes the dialog's TotalAmt, and an empty one sets "0". Either
                // assignment fires txtAmt1_TextChanged, which updates the grid and the total.
                if (ObjBankAmt.lstRefD.Count > 0)
                {
                    double Amt = ObjBankAmt.TotalAmt;
                    txtBankAmt.Text = Amt.ToString();
                }
                else
                {

                    txtBankAmt.Text = "0";
                }
                // Disposed here because a form shown with ShowDialog is not disposed when it
                // closes, and its values have already been read.
                ObjBankAmt.Dispose();

                List<ABM6_reference.referenceD> lstQuoteD= new List<ABM6_reference.referenceD>();

                ABM6_reference.referenceD ObjReferenceD = new ABM6_reference.referenceD(Program.MyCmp2, Program.oGlobal);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtCashAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same keystroke rule as the bank box: digits, backspace and at most one '.'.
                if (txtCashAmt.Text.Contains('.'))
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtCashAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if(dataGridView1.Rows.Count > 0)
                {
                    // Cash counterpart of txtAmt1_TextChanged. It writes row 1, column 17, with
                    // empty text giving 0, then refreshes the total. It skips the grid write when
                    // the grid has no rows.
                    if (txtCashAmt.Text.Length > 0) dataGridView1[17, 1].Value = double.Parse(txtCashAmt.Text); else dataGridView1[17, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void alstSupp_ShowList()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform alstSupp_ShowList
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                // Same popup position and size as the customer list, but it loads the accounts of
                // the supplier group named by Program.oGlobal.GrpSupplier.
                alstSupp.X_Axis = 350;
                alstSupp.Y_Axis = 250;
                alstSupp.W_Width = 375;
                alstSupp.H_Height = 350;
                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();
                alstSupp.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplier.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupp_SelIndexChanged()
        {
            //''------------------------------------------------------------------------
            //' Function       : To Perform alstSupp_SelIndexChanged
            //' Return Value   : Void
            //''------------------------------------------------------------------------
            try
            {
                AmisysItem acc1Item = new AmisysItem();
                AmisysItem acc3item = new AmisysItem();
                acc1Item = alstCustomer.SelectedItem;
                acc3item = this.alstSupp.SelectedItem;
                // Nothing is reloaded when the supplier id is 0 or less. Picking only a customer
                // therefore leaves the grid unchanged.
                long accId = acc3item.Value;
                if (accId > 0)
                {
                    List<ABM6_reference.referenceM> ObjReferenceLst = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjReferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    List<ABM6_Account.Account> lstAccountNoByParty = new List<ABM6_Account.Account>();
                    // Joins the supplier party's account ids with commas and trims the last comma:
                    // ids 4 and 9 give "4,9".
                    lstAccountNoByParty = Program.ObjAccountDL.ReadAccountDetailByPartyId(accId.ToString());
                    string AccIds = "";
                    int AccCount = 0;
                    for (int i = 0; i < lstAccountNoByParty.Count; i++)
                    {
                        AccIds = AccIds + lstAccountNoByParty[i].AccDetails.AccID__AD_AccId + ",";
                        AccCount = AccCount + 1;
                    }
                    if (AccCount > 0)
                    {
                        AccIds = AccIds.Substring(0, AccIds.Length - 1);
                    }
                    string AccIds1 = "";
                    AccCount = 0;
                    // Customer accounts are gathered only when a customer is chosen. Otherwise
                    // AccIds1 stays "" and only supplier accounts are passed.
                    if (acc1Item.Value != 0)
                    {
                        lstAccountNoByParty = Program.ObjAccountDL.ReadAccountDetailByPartyId(acc1Item.Value.ToString());
                        
                        for (int i = 0; i < lstAccountNoByParty.Count; i++)
                        {
                            AccIds1 = AccIds1 + lstAccountNoByParty[i].AccDetails.AccID__AD_AccId + ",";
                            AccCount = AccCount + 1;
                        }
                        if (AccCount > 0)
                        {
                            AccIds1 = AccIds1.Substring(0, AccIds1.Length - 1);
                        }
                    }
                    // The pending-reference read takes the customer account list first and the
                    // supplier account list second.
                    ObjReferenceLst = ObjReferenceM.Read_Pending_AgencyreferencesBRIBERIO_08_03_2021(AccIds1, AccIds);


                    int iCount = ObjReferenceLst.Count;

                    // The grid is rebuilt before the rows are added, so references from an earlier
                    // selection are dropped.
                    Set_DataGridView();
                    for (int iLst = 0; iLst < iCount; iLst++)
                    {
                        // Each reference is inserted just above the last row and tinted pink, the
                        // same layout the edit fill uses. This places it in the 3 to Count-2 range
                        // that Set_TransactionData scans.
                        int i = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(i, 1);
                        dataGridView1[0, i].Value = "I";
                        dataGridView1[1, i].Value = iLst + 1;

                        dataGridView1[2, i].Value = ObjReferenceLst[iLst].Id__R_Id;
                        dataGridView1[3, i].Value = ObjReferenceLst[iLst].Type__R_Type;
                        dataGridView1[4, i].Value = ObjReferenceLst[iLst].No__R_No;
                        dataGridView1[5, i].Value = ObjReferenceLst[iLst].Acc2Id__R_Acc2Id;
                        dataGridView1[6, i].Value = ObjReferenceLst[iLst].Date__R_Date.ToShortDateString();
                        dataGridView1[7, i].Value = ObjReferenceLst[iLst].Acc1Name;
                        dataGridView1[8, i].Value = ObjReferenceLst[iLst].AccId__R_AccId;
                        dataGridView1[9, i].Value = ObjReferenceLst[iLst].AccName;
                        dataGridView1[10, i].Value = ObjReferenceLst[iLst].AgentId__R_AgentId;
                        dataGridView1[11, i].Value = ObjReferenceLst[iLst].Amount__R_Amt;
                        dataGridView1[12, i].Value = ObjReferenceLst[iLst].TotalAmountRcvd;
                        dataGridView1[13, i].Value = ObjReferenceLst[iLst].AmountPending;
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Pink;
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

        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits and backspace pass, with no '.', so the box holds a whole number for
                // the int parsing in the save and text-change paths.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
    }
}
