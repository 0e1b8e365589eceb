/*
 * Runs a receipt voucher screen: the user picks a customer and optionally a supplier, sees their
 * pending references in the grid, and enters bank, cash and up to six further account amounts,
 * which are re-summed into the total on each edit. The form is filled once, by the caller through
 * Fill_ControlsWithData or on first activation, and SaveFlag chooses between inserting and
 * updating. Saving runs ValidateNew and a voucher-number check, then Set_DataObject fills
 * ObjReceipt and Set_RefData builds one reference entry. Both go to SaveBRIBERIO together with the
 * bank entries the bank dialog left in ObjreferenceDLst, and printing may follow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Weldano; using ClassLibrary1;
using LorraTor;


using ABM_6.Reports.Master;
using ABM6_Voucher.DataLayer;
using ABM6_reference;
namespace ABM_6.Forms.Voucher
{
    public partial class frmReceiptBRIBERIONew : Form
    {
        /// <summary>
        /// Shared by every catch block and by the success messages in btnSave_Click: the text is
        /// built here, then shown and logged, so it holds whichever message was produced last.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Id of the receipt to work on: Fill_ControlsWithData reads the record for it, the
        /// voucher-number check in btnSave_Click receives it, and the bank dialog gets it in Edit
        /// mode. It stays 0 unless the caller sets it.
        /// </summary>
        public long ReceiptId;
        /// <summary>
        /// Compared by exact string. "New" stamps an entry date, fetches a fresh voucher number and
        /// keeps the form open after saving. "Edit" writes the bank date when Dateflag is "T" and
        /// closes the form after saving. With any other value, neither save branch in btnSave_Click
        /// runs.
        /// </summary>
        public String SaveFlag = "New";

        public frmReceiptBRIBERIONew()
        {
            // Builds the controls, including the binding that ties dtpDate.Value to the date1
            // application setting with updates on each property change, so every later assignment
            // to dtpDate also changes that setting in memory.
            InitializeComponent();
        }

        private void frmReceiptBRIBERIONew_Load(object sender, EventArgs e)
        {
            try
            {
                // The theme and the user's rights are applied as the form loads; the first
                // Activated run applies both again after Clear_Controls has refilled the controls.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private bool blnGridChanged = false;
        /// <summary>
        /// Set to true by Set_DataObject or Set_RefData when copying the controls throws, and
        /// checked by btnSave_Click right after Set_DataObject to skip the save. Set_DataObject
        /// resets it to false at its start, so each save attempt starts clear.
        /// </summary>
        private bool blnSetDataFailed = false;
        /// <summary>
        /// Receipt being built or edited. Fill_ControlsWithData replaces it with the record read
        /// for ReceiptId, and Set_DataObject overwrites its fields from the controls before each
        /// save, so any field not assigned there keeps the value it already held.
        /// </summary>
        ABM6_Voucher.Receipt ObjReceipt = new ABM6_Voucher.Receipt();
        public long CId = 0;
        public long SId = 0;
        /// <summary>
        /// Created by a field initializer, so Program.MyCmp2 and Program.oGlobal must already be
        /// set when the form is constructed; the instance made in FormClosed reads them again at
        /// that point.
        /// </summary>
        ReceiptAgencyDL ObjReceiptAgencyDL = new ReceiptAgencyDL(Program.MyCmp2, Program.oGlobal);

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                frmBankAmt frmBankAmt = new ABM_6.frmBankAmt();
                // Validation stops at the first failing field and leaves focus on it; nothing has
                // been written to the data layer before this point.
                if (!ValidateNew()) { return; }
                // ValidateNew has already rejected an empty box or "0". Typed input is at most
                // five digits because of MaxLength and txtRcptNo_KeyPress, so the value fits an
                // Int32; pasted non-digits would throw here and reach the catch below.
                Int32 VchNO = int.Parse(txtRcptNo.Text.ToString());
                // A false result is treated as the number already being used, and the user is sent
                // back to the number box. ReceiptId is passed along with the number: 0 for a new
                // receipt unless the caller set it.
                bool TnoId = ObjReceiptAgencyDL.Validate_RcptNoBRIBERIO(VchNO, ReceiptId);
                if (TnoId == false) { MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); txtRcptNo.Focus(); return; }

                long Id = 0;
                if (SaveFlag.Equals("New")) 
                {
                    // Copies the controls into ObjReceipt and rebuilds ObjreferenceMLst. If either
                    // step threw, blnSetDataFailed is set and the method returns here without
                    // saving, leaving the fields as the user entered them.
                    Set_DataObject();
                    if (blnSetDataFailed) return;
                    // The id returned here is what Direct_Print_AfterSave later prints when
                    // printing after save is switched on.
                    Id = ObjReceiptAgencyDL.SaveBRIBERIO(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst);
                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // Clearing txtRcptNo fires txtRcptNo_TextChanged, which empties the number
                    // boxes. The next voucher number assigned two lines below fires it again and
                    // rebuilds the "RC-" display number for the next entry.
                    Clear_Fields();
                    dtpDate.Focus();
                    txtRcptNo.Text = Convert.ToInt32(ObjReceiptAgencyDL.GetVchNo("RCPTD")).ToString();
                }
                else if (SaveFlag.Equals("Edit"))
                {
                    // Same copy-and-save steps as New. The differences are the flag passed to
                    // SaveBRIBERIO and, inside Set_DataObject, the bank date write when Dateflag
                    // is "T".
                    Set_DataObject();
                    if (blnSetDataFailed) return;
                    Id = ObjReceiptAgencyDL.SaveBRIBERIO(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage); 
                    Clear_Fields();
                    // Close does not return from this method, so after an edit the bank entry list
                    // is still cleared and the print prompt below can still appear.
                    Close();
                }
         
                

                // The bank entries belong to the voucher just saved. Emptying the list means the
                // next voucher starts with none unless the bank dialog is used again. An exception
                // earlier in this method skips this step, so the entries are kept for another
                // attempt.
                ObjreferenceDLst.Clear();

                        // Printing after a save happens only when this key reads exactly "T"; with
                        // the default "F", focus simply moves to the voucher number box.
                        string PrintAfterSave = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "PrintAfterSave", "F");
                        
                        // Report name without extension. With the default, Direct_Print_AfterSave
                        // looks for Receiptagency.rpt under the report path.
                        string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "PrintFlag", "Receiptagency");
                        if (PrintAfterSave == "T")
                        {
                            DialogResult msg = MessageBox.Show("Do You want to Print Receipt  ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            // Answering No returns early, so on that path the End log line below
                            // is not written.
                            if (msg == DialogResult.No)
                            {
                                alstCustomer.Focus(); return;
                            }
                            Direct_Print_AfterSave(Id, PrintFlag);
                        }
                        else
                        {
                            txtPvoucherNo.Focus();
                        }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks, in this order, the customer text, the bank combo text, the voucher number and
        /// the date test of MyString.Validate_Date_License. Only the first failure is reported, and
        /// focus goes to that control. The cash combo and the amounts are not checked here;
        /// Set_DataObject reports them when they fail to convert.
        /// </summary>
        private bool ValidateNew()
        {
            bool Y = true;
            // A customer counts as chosen when the list shows any text; its SelId is not tested
            // here.
            if (alstCustomer.SelText == "")
            {
                MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                alstCustomer.Focus(); return Y = false;
            }
            else if (cmbBank.Text.ToString() == "")
            {
                MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);  
                cmbBank.Focus(); return Y = false;
            }
            else if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
            {
                MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtRcptNo.Focus(); return Y = false;
            }
            else
            {
                string Err = "";
                // Err is filled by the call and shown unchanged when the date is refused.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref Err))
                {
                    MessageBox.Show(Err, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus(); return Y = false;
                }
            }
            return Y;
        }
        /// <summary>
        /// Prints one saved receipt. The two report-table delete calls run first, then the voucher
        /// with the given id is inserted under type "RCPTD" with flag 'Y'. The report named by
        /// PrintFlag is then sent to the printer or opened in the viewer, keyed by this machine's
        /// id.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, String PrintFlag)
        {
            try
            {
                int k = ObjReceiptAgencyDL.Delete_Rpt_reference();
                ObjReceiptAgencyDL.Delete_Fromrpt_vouchers();
                int rows = dataGridView1.Rows.Count;
                    // Id is the value SaveBRIBERIO returned in btnSave_Click, and it is passed
                    // through unchanged.
                    ObjReceiptAgencyDL.InsertData_In_RPTVoucherForReceipt(Id,"RCPTD",'Y');
                rptViewerCustomer rpt = new rptViewerCustomer();
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ReportName = PrintFlag + ".rpt";
                // Three report parameters are declared, but only the first PrintItem slot, the
                // machine id, is filled; the other nine entries stay null.
                rpt.ParameterFieldCount = 3;
                string[] PrintItem = new string[10];
                PrintItem[0] = Program.oGlobal.MacId.ToString(); 
                // PreviewFlag holds the PrintPriview setting, while PrintFlag keeps the report
                // name, which was also copied into rpt.ReportName. "F" sends the output
                // straight to the printer; any other value, including the default "T", opens the
                // viewer.
                string PreviewFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "PrintPriview", "T").ToString();
                if (PreviewFlag == "F")
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(PrintFlag, Program.oGlobal.RptPath, 3, PrintItem);
                }
                else
                {
                    // The viewer gets the machine id through its own item array rather than
                    // through PrintItem.
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "1.Set_DataObject"
        /// <summary>
        /// Copies the controls into ObjReceipt in a fixed order and then calls Set_RefData. The
        /// first conversion that throws ends the copy at that point, sets blnSetDataFailed and
        /// shows the error. ObjReceipt may then be partly updated, but btnSave_Click does not save
        /// it.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                blnSetDataFailed = false;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The entry date is stamped only for a new receipt, and in Edit mode the loaded
                // value is kept. The modified date, user and year are refreshed on every save.
                if (SaveFlag == "New")
                {
                    ObjReceipt.EntryDate__V_EntryDate = System.DateTime.Now;
                }
                ObjReceipt.ModifiedDate__V_ModifiedDate = System.DateTime.Now;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;


                // A blank hidden id means a new record and is sent as 0. After loading, the id is
                // the one read by ReadBRIBERIO.
                if (txtid.Text == "") ObjReceipt.ID__V_Id = 0; else ObjReceipt.ID__V_Id = Convert.ToInt64(txtid.Text);
                ObjReceipt.Prefix__V_Prefix = txtPVoucherType.Text;
                // The same box text that btnSave_Click parsed and checked for duplicates, parsed
                // again here.
                ObjReceipt.VchNo__V_VchNo = Int32.Parse(txtRcptNo.Text);
                ObjReceipt.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                // The voucher type stored here is "ReceiptD", while the number lookup, the
                // reference entry and printing use "RCPTD".
                ObjReceipt.VoucherType__V_Type = "ReceiptD";
                // Taking the Date part drops the time of day without depending on the culture.
                ObjReceipt.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;
                // Bill remarks travel in Extra1 and are read back from it in
                // Fill_ControlsWithData.
                ObjReceipt.Extra1__V_Extra1 = txtBillRemarks.Text;

                // Both casts need a selected item. An empty bank or cash combo leaves SelectedItem
                // null, and the access throws, which the catch turns into blnSetDataFailed.
                // ValidateNew checks only the bank combo's text.
                ObjReceipt.CashBankAccountId = ((AmisysItem)cmbBank.SelectedItem).Value;
                ObjReceipt.CashAccId = ((AmisysItem)cmbCash.SelectedItem).Value;
                // Account ids come straight from each list's SelId. An unselected list sends 0
                // together with whatever amount its box holds.
                ObjReceipt.CustomerAccountId = alstCustomer.SelId;
                ObjReceipt.Account2Id = alstAccount2.SelId;
                if (txtAmt2.Text != null && txtAmt2.Text.ToString() != "")
                {
                    ObjReceipt.Account2Amt = Convert.ToDouble(txtAmt2.Text.ToString());
                    
                }
                else
                {
                    ObjReceipt.Account2Amt = 0;
                }
                // Amounts 3 to 7, bank and cash fall back to 0 when their box is empty.
                // Non-numeric text throws and lands in the catch, which sets blnSetDataFailed so
                // the caller does not save.
                ObjReceipt.Account3Id = alstAccount3.SelId;
                if (txtAmt3.Text != null && txtAmt3.Text != "")
                {
                    ObjReceipt.Account3Amt = Convert.ToDouble(txtAmt3.Text.ToString());
                }
                else
                {
                    ObjReceipt.Account3Amt = 0;
                }
                ObjReceipt.Account4Id = alstAccount4.SelId;
                if (txtAmt4.Text != null && txtAmt4.Text != "")
                {
                    ObjReceipt.Account4Amt = Convert.ToDouble(txtAmt4.Text.ToString());
                }
                else
                {
                    ObjReceipt.Account4Amt = 0;
                }
                ObjReceipt.Account5Id = alstAccount5.SelId;
                if (txtAmt5.Text != null && txtAmt5.Text != "")
                {
                    ObjReceipt.Account5Amt = Convert.ToDouble(txtAmt5.Text.ToString());
                }
                else
                {
                    ObjReceipt.Account5Amt = 0;
                }
                ObjReceipt.Account6Id = alstAccount6.SelId;
                if (txtAmt6.Text != null && txtAmt6.Text != "")
                {
                    ObjReceipt.Account6Amt = Convert.ToDouble(txtAmt6.Text.ToString());
                }
                else
                {
                    ObjReceipt.Account6Amt = 0;
                }
                ObjReceipt.Account7Id = alstAccount7.SelId;
                if (txtAmt7.Text != null && txtAmt7.Text != "")
                {
                    ObjReceipt.Account7Amt = Convert.ToDouble(txtAmt7.Text.ToString());
                }
                else
                {
                    ObjReceipt.Account7Amt = 0;
                }
                if (txtBankAmt.Text != null && txtBankAmt.Text != "")
                {
                    ObjReceipt.CashBankAmount = Convert.ToDouble(txtBankAmt.Text);
                }
                else { ObjReceipt.CashBankAmount = 0; }
                if (txtCashAmt.Text != null && txtCashAmt.Text != "")
                {
                    ObjReceipt.CashAmt = Convert.ToDouble(txtCashAmt.Text);
                }else {ObjReceipt.CashAmt =0;}
                // Unlike the other amounts, the total is converted without an empty check, so a
                // blank total box throws and stops the save. Its value is normally written by
                // Total_Receipt_Amount.
                ObjReceipt.CustomerAmount = Convert.ToDouble(txtTotalAmount.Text.ToString());
                ObjReceipt.Remarks__V_Remarks = txtRemarks.Text;

                // The bank date is written only when editing a receipt whose loaded bank date was
                // set. Otherwise ObjReceipt keeps the bank date it already held.
                if (SaveFlag == "Edit")
                {
                    if (Dateflag == "T")
                    {
                        ObjReceipt.BankDate__V_BankDate = dtpbankdate.Value.Date;
                    }
                }
                
                // Runs last so the reference entry uses the same number, date and total just
                // copied. Set_RefData catches its own errors, so this method still logs End even
                // when that step fails.
                Set_RefData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "2.Set_RefData"
        /// <summary>
        /// After each Set_RefData call this holds exactly one entry, or none if building the entry
        /// threw after the list was cleared.
        /// </summary>
        private List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        private List<ABM6_reference.referenceT> ObjreferenceTLst = new List<ABM6_reference.referenceT>();
        /// <summary>
        /// Bank entries returned by the bank dialog. They are passed to SaveBRIBERIO and emptied
        /// after a save.
        /// </summary>
        private List<ABM6_reference.referenceD> ObjreferenceDLst = new List<ABM6_reference.referenceD>();
        /// <summary>
        /// Set to "T" by Fill_ControlsWithData when the loaded receipt has a bank date. Nothing in
        /// this form sets it back to "F", so once set it stays "T" for the life of the instance.
        /// </summary>
        public string Dateflag = "F";
        /// <summary>
        /// Builds the receipt's single reference entry: type "RCPTD", ref type "I", sign 'C', Clear
        /// "F" and RefId 0. It is dated and numbered like the voucher, with the customer as the
        /// main account and the supplier as the second. The amount is the form total, for example
        /// 1250.5, and its words come from AmiGridView.CurrencyToWord.
        /// </summary>
        public void Set_RefData()
        {
            try
            {
                ObjreferenceMLst.Clear();
                referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                ObjreferenceM.Type__R_Type = "RCPTD";
                ObjreferenceM.RefId__R_RefId = 0;
                ObjreferenceM.RefType__R_RefType = "I";
                ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                ObjreferenceM.Year__R_Year = Program.CurrentYear;
                ObjreferenceM.UserId__R_UserId = Program.UserId;
                ObjreferenceM.InvoiceNo = "";
                ObjreferenceM.No__R_No = txtRcptNumber.Text.ToString();
                ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                ObjreferenceM.AccId__R_AccId = alstCustomer.SelId;
                ObjreferenceM.Acc2Id__R_Acc2Id = alstSupp.SelId;
                    ObjreferenceM.Amount__R_Amt =Convert.ToDouble(txtTotalAmount.Text.ToString());
                ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                ObjreferenceM.Sign__R_Sign = 'C';
                        ObjreferenceM.Clear__R_Clear = "F";
                        ObjreferenceMLst.Add(ObjreferenceM);
            }
            catch (Exception ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Resets the form for a fresh voucher. Generic control clearing runs first, then the grid,
        /// the bank and cash combos, both party lists, the six captions from the company INI, and
        /// the six account lists with their default picks. Activated and Fill_ControlsWithData call
        /// it; the save path uses Clear_Fields instead.
        /// </summary>
        public void Clear_Controls()
        { 
            try
            {
                Weldano.AmiTheme.ClearFormControls(this); 
                // The grid is rebuilt before the account lists pick their defaults, so the ids
                // Set_DataGridView copies into hidden row 0 are read before the ShowList calls
                // below.
                Set_DataGridView();
                Fill_BankCombo();
                Fill_CashCombo();
                this.alstCustomer.Clear();
                alstSupp.Clear();

                // Each caption defaults to an empty string, so a missing INI key leaves the label
                // blank instead of keeping its designer text.
                lblAccount2.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "Caption2", "");
                lblAccount3.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "Caption3", "");
                lblAccount4.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "Caption4", "");
                lblAccount5.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "Caption5", "");
                lblAccount6.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "Caption6", "");
                lblAccount7.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "Caption7", "");

                // Calling the ShowList handlers directly loads each list's items and picks its
                // default account now, instead of waiting for the user to open the list.
                alstAccount2_ShowList();
                alstAccount3_ShowList();
                alstAccount4_ShowList();
                alstAccount5_ShowList();
                alstAccount6_ShowList();
                alstAccount7_ShowList();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the entry fields after a save without reloading lists or combos. Amounts become
        /// "0" rather than empty, and each assignment fires that box's TextChanged handler. Account
        /// lists 2 to 7, the cash combo, the date and the bill remarks keep their values for the
        /// next voucher.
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
               
                alstSupp.SelId = 0;                
                // Selecting index 0 needs at least one bank account in the combo. With none, it
                // throws and the catch shows the message, so the fields below are not reset.
                cmbBank.SelectedIndex = 0;
                // This also removes the fixed rows built by Set_DataGridView, so the txtCashAmt
                // change just below finds no rows and skips both its grid write and its
                // recalculation.
                dataGridView1.Rows.Clear();

                // txtBankAmt is disabled in the designer, so only code such as this and the bank
                // dialog result can change it.
                txtBankAmt.Text = "0";
                txtCashAmt.Text = "0";
                
                txtAmt3.Text = "0";
                txtAmt2.Text = "0";
                txtAmt4.Text = "0";
                txtAmt5.Text = "0";
                txtAmt6.Text = "0";
                txtAmt7.Text = "0";

                // Set last, so the total reads "0" whatever the recalculations above produced.
                txtTotalAmount.Text = "0";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Gives the customer grid list its popup position and size, the company, the customer
        /// group number and the settings section just before the list is shown.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 370;
                alstCustomer.Y_Axis = gbWork.Location.Y + 150;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills the bank combo with the accounts of the bank group. The first one is selected by
        /// setting Text, which in a DropDownList combo picks the item with matching text. With no
        /// bank accounts the combo stays empty, and saving later fails in Set_DataObject.
        /// </summary>
        public void Fill_BankCombo()
        {
            try
            {
                List<AmisysItem> bankItems = new List<AmisysItem>();
                bankItems = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());
                cmbBank.Items.Clear();
                if (bankItems.Count > 0)
                {
                    for (int i = 0; i < bankItems.Count; i++)
                    {
                        cmbBank.Items.Add(bankItems[i]);
                    }
                    cmbBank.Text = cmbBank.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same steps as Fill_BankCombo but for the cash group, so the first cash account becomes
        /// the default cash account for each freshly filled form.
        /// </summary>
        public void Fill_CashCombo()
        {
            try
            {
                List<AmisysItem> bankItems = new List<AmisysItem>();
                bankItems = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCash.ToString());
                cmbCash.Items.Clear();
                if (bankItems.Count > 0)
                {
                    for (int i = 0; i < bankItems.Count; i++)
                    {
                        cmbCash.Items.Add(bankItems[i]);
                    }
                    cmbCash.Text = cmbCash.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Fill started by the caller for an existing receipt. It sets blnFormFilled first so the
        /// later Activated event skips its own fill, resets the controls, then copies the record
        /// read for ReceiptId into them. Stored values replace the defaults Clear_Controls chose,
        /// but for accounts, bank and cash only where the stored id is above 0.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                blnFormFilled = true;
                this.CancelButton = this.btnCancel;
                // Through the binding this also updates the date1 setting; the stored voucher date
                // replaces it further down.
                dtpDate.Value = DateTime.Now;

                Clear_Controls();

                if(SaveFlag=="New")                    
                {
                    txtRcptNo.Text = Convert.ToInt32(ObjReceiptAgencyDL.GetVchNo("RCPTD")).ToString();
                }  

                txtPVoucherType.Text = "RC";
                txtVType.Text = "Receipt";
                  
                // The record is read whatever SaveFlag is, and the lines below copy it in
                // unconditionally, so in New mode the voucher number fetched above is replaced by
                // the one read here.
                ObjReceipt = ObjReceiptAgencyDL.ReadBRIBERIO(ReceiptId);
               

                ABM6_reference.referenceM ObjReferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);

                // The reference entry is looked up by the receipt's id and type "RCPTD" and
                // supplies the supplier shown below.
                ObjReferenceM = ObjReceiptAgencyDL.referenceName(ObjReceipt.ID__V_Id, "RCPTD");

                txtid.Text = Convert.ToInt64(ObjReceipt.ID__V_Id).ToString();
                txtPvoucherNo.Text = ObjReceipt.VchNo__V_VchNo.ToString();
                // Setting txtRcptNo fires txtRcptNo_TextChanged, which rebuilds txtPvoucherNo and
                // txtRcptNumber. The next line runs after that handler, so the stored voucher
                // number is the one that stays in txtRcptNumber.
                txtRcptNo.Text = Convert.ToInt32(ObjReceipt.VchNo__V_VchNo).ToString();

                txtRcptNumber.Text = ObjReceipt.VoucherNo__V_VoucherNo;
                // The supplier id comes from the reference's Acc2Id, the same field Set_RefData
                // fills from alstSupp.
                alstSupp.SelId = Convert.ToInt32(ObjReferenceM.Acc2Id__R_Acc2Id);
                alstSupp.SelText = ObjReferenceM.Acc1Name;

                dtpDate.Value = Convert.ToDateTime(ObjReceipt.VoucherDate__V_Date.ToString());

                txtBillRemarks.Text = ObjReceipt.Extra1__V_Extra1;

                // Every item is compared and the loop does not stop, so the last match wins. If
                // the stored account is missing from the list, the first bank account chosen by
                // Fill_BankCombo stays selected. The bank amount is shown only when a bank account
                // is stored.
                if (ObjReceipt.CashBankAccountId > 0)
                {
                    for (int i = 0; i < cmbBank.Items.Count; i++)
                    {
                        AmisysItem BankItem = new AmisysItem();
                        BankItem = (AmisysItem)cmbBank.Items[i];
                        if (BankItem.Value == ObjReceipt.CashBankAccountId)
                        {
                            cmbBank.Text = BankItem.Text;
                        }
                    }
                    txtBankAmt.Text = ObjReceipt.CashBankAmount.ToString();
                }
                // Same matching for the cash combo. The cash amount is shown only when a cash
                // account is stored, and otherwise the box keeps its cleared value.
                if (ObjReceipt.CashAccId > 0)
                {
                    for (int i = 0; i < cmbCash.Items.Count; i++)
                    {
                        AmisysItem BankItem = new AmisysItem();
                        BankItem = (AmisysItem)cmbCash.Items[i];
                        if (BankItem.Value == ObjReceipt.CashAccId)
                        {
                            cmbCash.Text = BankItem.Text;
                        }
                    }
                    txtCashAmt.Text = ObjReceipt.CashAmt.ToString();
                }
                // Each account line is restored only when its stored id is above 0; otherwise the
                // default picked by its ShowList stays. Writing each amount fires its TextChanged
                // handler, so the total is recomputed from these amounts rather than taken from
                // the stored CustomerAmount.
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
                if (ObjReceipt.CustomerAccountId > 0)
                {
                    alstCustomer.SelId = Convert.ToInt32(ObjReceipt.CustomerAccountId);
                    alstCustomer.SelText = ObjReceipt.CustomerAccountName;
                }

              
                txtRemarks.Text = ObjReceipt.Remarks__V_Remarks;

                // A DateTime that was never set holds DateTime.MinValue, and its date is compared
                // against that here. Only when the stored bank date differs from it is it shown
                // and Dateflag set to "T". That flag is what later lets an edit write the bank
                // date back.
                if(ObjReceipt.BankDate__V_BankDate.Date != DateTime.MinValue)
                {
                dtpbankdate.Value =ObjReceipt.BankDate__V_BankDate;
                Dateflag = "T";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter becomes a Tab key press, moving entry to the next control. Escape only reassigns
        /// CancelButton, which Activated and Fill_ControlsWithData have already set.
        /// </summary>
        private void frmReceiptBRIBERIONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
                if (e.KeyChar == (char)Keys.Escape)
                {
                    this.CancelButton = this.btnCancel;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private bool blnFormFilled = false;

        /// <summary>
        /// Activated fires each time the form regains focus, not only on first show. Only on the
        /// first activation, and only if Fill_ControlsWithData has not already filled the form, are
        /// the grid, combos and account lists built and, in New mode, a voucher number fetched.
        /// </summary>
        private void frmReceiptBRIBERIONew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The flag is set before any work, so a message box from the catch, which
                // deactivates and reactivates the form, cannot start the fill a second time.
                if (blnFormFilled) return;
                blnFormFilled = true;
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = this.btnCancel;
                dtpDate.Focus();
                dtpDate.Value = DateTime.Now;
                Clear_Controls();
                dtpDate.Focus();
                if (SaveFlag == "New")
                {
                    txtRcptNo.Text = Convert.ToInt32(ObjReceiptAgencyDL.GetVchNo("RCPTD")).ToString();
                }
                txtPVoucherType.Text = "RC";
                txtVType.Text = "Receipt";

                // User rights are applied after the controls have been refilled, and focus then
                // moves to the voucher number box.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                txtRcptNo.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter on the customer list moves on to the next control, the same way the form's own
        /// Enter handling does.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Reloads the grid with pending references for the chosen customer, passing the supplier's
        /// ids as well when one is chosen. Each party is expanded into a comma-separated list of
        /// its detail account ids. While no customer is selected nothing happens, so the grid keeps
        /// its earlier rows.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                if (alstCustomer.SelId > 0)
                {
                    List<ABM6_reference.referenceM> LstreferenceM = new List<ABM6_reference.referenceM>();

                    referenceM ObjReferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    List<ABM6_Account.Account> Lstaccount = new List<ABM6_Account.Account>();
                    Lstaccount = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstCustomer.SelId.ToString());                   
                    string commsids = "";
                    String CommaSeparateAccId = "";
                    int tempcnt19 = 0;
                    // Example: detail accounts 12 and 15 build "12,15,", and the trailing comma is
                    // cut to give "12,15". A party with no detail rows falls back to its own id.
                    for (int icnt19 = 0; icnt19 < Lstaccount.Count; icnt19++)
                    {                        
                        CommaSeparateAccId = CommaSeparateAccId + Lstaccount[icnt19].AccDetails.AccID__AD_AccId + ",";
                        tempcnt19++;
                    }
                    if (tempcnt19 > 0)
                    {
                        CommaSeparateAccId = CommaSeparateAccId.Substring(0, CommaSeparateAccId.Length - 1);
                    }
                    else { CommaSeparateAccId = alstCustomer.SelId.ToString(); }

                    tempcnt19 = 0;
                    // With no supplier chosen, commsids stays an empty string and is passed as it
                    // is.
                    if (alstSupp.SelId != 0)
                    {
                        Lstaccount = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstSupp.SelId.ToString());
                        for (int icnt19 = 0; icnt19 < Lstaccount.Count; icnt19++)
                        {
                            commsids = commsids + Lstaccount[icnt19].AccDetails.AccID__AD_AccId + ",";
                            tempcnt19++;
                        }
                        if (tempcnt19 > 0)
                        {
                            commsids = commsids.Substring(0, commsids.Length - 1);
                        }
                        else { commsids = alstSupp.SelId.ToString(); }
                    }

                    // The "I" argument matches the ref type that Set_RefData gives this receipt's
                    // own entry.
                    LstreferenceM = ObjReferenceM.Read_Pending_Agencyreferences(CommaSeparateAccId, commsids, "I");

                    int recordsnos = LstreferenceM.Count;
                    // The grid is rebuilt first, so earlier reference rows go away and the fixed
                    // rows and hidden id row are written again.
                    Set_DataGridView();
                    for (int icnt19 = 0; icnt19 < recordsnos; icnt19++)
                    {
                        // Each reference goes in just above the current last row, so whatever row
                        // is last stays at the bottom. Example: with four rows, the first
                        // reference is inserted at index 3 and the "Total" row moves to 4; the
                        // next is inserted at 4.
                        int row1 = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(row1, 1);
                        dataGridView1[0, row1].Value = "I";
                        // Columns 0 to 10 get the flag "I", a serial number from 1, the reference
                        // id, type, number, second account id, short date, account name, amount,
                        // amount received and amount pending.
                        dataGridView1[1, row1].Value = icnt19 + 1;
                        dataGridView1[2, row1].Value = LstreferenceM[icnt19].Id__R_Id;
                        dataGridView1[3, row1].Value = LstreferenceM[icnt19].Type__R_Type;
                        dataGridView1[4, row1].Value = LstreferenceM[icnt19].No__R_No;
                        dataGridView1[5, row1].Value = LstreferenceM[icnt19].Acc2Id__R_Acc2Id;
                        dataGridView1[6, row1].Value = LstreferenceM[icnt19].Date__R_Date.ToShortDateString();
                        dataGridView1[7, row1].Value = LstreferenceM[icnt19].AccName;
                        dataGridView1[8, row1].Value = LstreferenceM[icnt19].Amount__R_Amt;
                        dataGridView1[9, row1].Value = LstreferenceM[icnt19].TotalAmountRcvd;
                        dataGridView1[10, row1].Value = LstreferenceM[icnt19].AmountPending;

                        dataGridView1.Rows[row1].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid from the column layout AmiGridView.SetGridViewRcptPymt gives
        /// "ReceiptAgencyNew", then fills the first four rows. Row 0 is hidden and carries the six
        /// selected account ids in columns 13 to 18, while rows 1 to 3 carry labels in column 4.
        /// The layout must provide at least four rows, or these writes throw and the catch reports
        /// it.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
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

                // Copies the current account selections into hidden row 0. Each handler catches
                // its own errors, so a missing column shows a message without stopping the others.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds a row and labels row 0 with field names, writing columns 0 to 12, so the grid must
        /// already have at least thirteen columns.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Replaces all rows with the label row from Set_GridView_Ids plus one row per reference,
        /// with list item i-1 landing in row i. With two references, rows 1 and 2 get serial
        /// numbers 1 and 2 in column 2, then id, RefId, date and amount in columns 3 to 6. An empty
        /// list leaves only the label row.
        /// </summary>
        public void Fill_GridView(ref List<ABM6_reference.referenceM> ObjreferenceLst)
        {
            try
            {
                int TotalInvs = ObjreferenceLst.Count;
                dataGridView1.Rows.Clear();
                Set_GridView_Ids();
                for (int i = 1; i <= TotalInvs; i++)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Every amount box, including the bank amount through txtAmt1_TextChanged, recomputes the
        /// whole total on each change, one keystroke at a time.
        /// </summary>
        private void txtAmt2_TextChanged(object sender, EventArgs e)
        {
            Total_Receipt_Amount();
        }

        private void txtAmt1_TextChanged(object sender, EventArgs e)
        {
            Total_Receipt_Amount();

        }

        private void txtAmt3_TextChanged(object sender, EventArgs e)
        {
            Total_Receipt_Amount();
        }

        private void txtAmt4_TextChanged(object sender, EventArgs e)
        {
            Total_Receipt_Amount();
        }

        private void txtamt5_TextChanged(object sender, EventArgs e)
        {
            Total_Receipt_Amount();
        }

        private void txtamt6_TextChanged(object sender, EventArgs e)
        {
            Total_Receipt_Amount();
        }
        private void txtamt7_TextChanged(object sender, EventArgs e)
        {
            Total_Receipt_Amount();
        }
        public void Total_Receipt_Amount()
        {
            Double Totalamt = 0.0;
            try
            {
                if (txtBankAmt.Text.Length > 0)
                {
                    Totalamt = Totalamt + Convert.ToDouble(txtBankAmt.Text.ToString());
                }
                if (txtCashAmt.Text.Length > 0)
                {
                    Totalamt = Totalamt + Convert.ToDouble(txtCashAmt.Text.ToString());
                }
                if (txtAmt2.Text.Length > 0)
                {
                    Totalamt = Totalamt + Convert.ToDouble(txtAmt2.Text.ToString());
                }
                if (txtAmt3.Text.Length > 0)
                {
                    Totalamt = Totalamt + Convert.ToDouble(txtAmt3.Text.ToString());
                }
                if (txtAmt4.Text.Length > 0)
                {
                    Totalamt = Totalamt + Convert.ToDouble(txtAmt4.Text.ToString());
                }
                if (txtAmt5.Text.Length > 0)
                {
                    Totalamt = Totalamt + Convert.ToDouble(txtAmt5.Text.ToString());
                }
                if (txtAmt6.Text.Length > 0)
                {
                    Totalamt = Totalamt + Convert.ToDouble(txtAmt6.Text.ToString());
                }
                if (txtAmt7.Text.Length > 0)
                {
                    Totalamt = Totalamt + Convert.ToDouble(txtAmt7.Text.ToString());
                }
                txtTotalAmount.Text = Totalamt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region "Account 2 Controls"
        /// <summary>
        /// Positions the popup, loads the accounts of the GrpSales group and preselects the one
        /// whose value equals Program.oGlobal.GoodsReturnAcc. The loop does not stop at a match, so
        /// the last match wins; with no match the list keeps its previous selection.
        /// </summary>
        private void alstAccount2_ShowList()
        {
            try
            {
                alstAccount2.X_Axis = gbWork.Location.X + 360;
                alstAccount2.Y_Axis = gbWork.Location.Y + 135;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stores the selected id as a string in hidden row 0, column 13; accounts 3 to 7 store
        /// theirs as numbers in columns 14 to 18. The grid must have been built by
        /// Set_DataGridView, or the index throws and the catch shows the error.
        /// </summary>
        private void alstAccount2_SelIndexChanged()
        {
            try
            {
                dataGridView1[13, 0].Value = alstAccount2.SelId.ToString();
            }     
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Account 3 Controls"
        /// <summary>
        /// Same steps as account 2, on the GrpSales group, with Program.oGlobal.RateDiffAcc as the
        /// default.
        /// </summary>
        private void alstAccount3_ShowList()
        {
            try
            {
                alstAccount3.X_Axis = gbWork.Location.X + 360;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Account 3's id goes into column 14 of hidden row 0, stored as a number.
        /// </summary>
        private void alstAccount3_SelIndexChanged()
        {
            try
            {
                dataGridView1[14, 0].Value = alstAccount3.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Account 4 Controls"
        /// <summary>
        /// Account 4 loads the GrpInDirectExp group and defaults to Program.oGlobal.chrg4. Accounts
        /// 5 to 7 use the same group with chrg5 to chrg7.
        /// </summary>
        private void alstAccount4_ShowList()
        {
            try
            {
                alstAccount4.X_Axis = gbWork.Location.X + 360;
                alstAccount4.Y_Axis = gbWork.Location.Y + 185;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Account 4's id goes into column 15 of hidden row 0.
        /// </summary>
        private void alstAccount4_SelIndexChanged()
        {
            try
            {
                dataGridView1[15, 0].Value = alstAccount4.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Account 5 Controls"
        /// <summary>
        /// Same steps as account 4, with Program.oGlobal.chrg5 as the default and a popup placed
        /// lower.
        /// </summary>
        private void alstAccount5_ShowList()
        {
            try
            {
                alstAccount5.X_Axis = gbWork.Location.X + 360;
                alstAccount5.Y_Axis = gbWork.Location.Y + 215;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAccount5_SelIndexChanged()
        {
            try
            {
                dataGridView1[16, 0].Value = alstAccount5.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Account 6 Controls"
        /// <summary>
        /// Same steps as account 4, with Program.oGlobal.chrg6 as the default and a slightly
        /// shorter popup height of 315.
        /// </summary>
        private void alstAccount6_ShowList()
        {
            try
            {
                alstAccount6.X_Axis = gbWork.Location.X + 360;
                alstAccount6.Y_Axis = gbWork.Location.Y + 250;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAccount6_SelIndexChanged()
        {
            try
            {
                dataGridView1[17, 0].Value = alstAccount6.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Account 7 Controls"
        /// <summary>
        /// Same steps as account 4, with Program.oGlobal.chrg7 as the default.
        /// </summary>
        private void alstAccount7_ShowList()
        {
            try
            {
                alstAccount7.X_Axis = gbWork.Location.X + 360;
                // Unlike the other lists, account 7 uses a negative vertical offset from gbWork.
                alstAccount7.Y_Axis = gbWork.Location.Y - 80;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAccount7_SelIndexChanged()
        {
            try
            {
                dataGridView1[18, 0].Value = alstAccount7.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }
     

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
               
        /// <summary>
        /// Works on every row from index 3 onward. Columns 11 and 12 are added into column 21, and
        /// that sum times the rate in column 22, divided by 100, goes into column 23. A running sum
        /// of column 17 is written to txtAmt6, which recomputes the receipt total. Example: 100 and
        /// 50 at rate 2 give 150 and 3. Empty or null cells count as 0.
        /// </summary>
        public void TotalComAmt()
        {
            try
            {
                Double AmtB4Com = 0.0; 
                int NoOfRows = dataGridView1.Rows.Count; 
             
                for (int IG = 3; IG < NoOfRows; IG++)
                {
                    Double TotTDSP = 0.0;
                    Double TCom = 0.0;
                    if (dataGridView1[11, IG].Value != null)	
                    {
                        if (dataGridView1[11, IG].Value.ToString() != "")
                        {
                            TotTDSP = TotTDSP + Convert.ToDouble(dataGridView1[11, IG].Value.ToString());
                        }
                    }
                    if (dataGridView1[12, IG].Value != null)	
                    {
                        if (dataGridView1[12, IG].Value.ToString() != "")
                        {
                            TotTDSP = TotTDSP + Convert.ToDouble(dataGridView1[12, IG].Value.ToString());
                        }
                    }
                    if (dataGridView1[17, IG].Value != null)
                    {
                        if (dataGridView1[17, IG].Value.ToString() != "")
                        {
                           AmtB4Com = AmtB4Com + Convert.ToDouble(dataGridView1[17, IG].Value.ToString());
                           txtAmt6.Text = AmtB4Com.ToString();
                        }
                    }
                        dataGridView1[21, IG].Value = TotTDSP;
                    Double CAmt = 0.0;
                    if (dataGridView1[22, IG].Value != null)
                    {
                        if (dataGridView1[22, IG].Value.ToString() != "")
                        {
                            CAmt = Convert.ToDouble(dataGridView1[22, IG].Value.ToString());
                        }
                    }

                    Double CommAmt = 0.0; 
                    CommAmt = (TotTDSP * CAmt) / 100;
                        dataGridView1[23, IG].Value = CommAmt; 
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key filter used by the amount boxes: digits (48 to 57) and backspace (8) always pass,
        /// and the dot (46) passes only while the box has none, so at most one decimal point can be
        /// typed. Every other key, including minus, is swallowed, so typed amounts cannot be
        /// negative. Pasted text does not pass through this filter.
        /// </summary>
        private void txtAmt1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtBankAmt.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    { 
                        e.Handled = true; 
                     }
                         else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    { 
                        e.Handled = true; 
                     }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same one-dot filter, checked against account 2's own box.
        /// </summary>
        private void txtAmt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt2.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    { 
                        e.Handled = true;
                     }
                     else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        
                        e.Handled = true;
                     }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    { 
                        
                        e.Handled = true; }
                    else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        
                        e.Handled = true;
                     }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    { 
                        e.Handled = true;
                     }
                     else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                     }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    { 
                        e.Handled = true; 
                     }
                     else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                     }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        
                        e.Handled = true;
                     }
                     else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    { 
                        e.Handled = true;
                     }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    { 
                        
                        e.Handled = true;
                     }
                     else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    { 
                        e.Handled = true;
                     }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the typed number into txtPvoucherNo and builds the display number as "RC-" plus
        /// what GetVoucherNumber returns for it; an empty box empties the display number too. It
        /// fires on every change, including the assignments made in btnSave_Click, Clear_Fields and
        /// both fill methods.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int RcptNo = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "RC-" + ObjReceiptAgencyDL.GetVoucherNumber(RcptNo);
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        /// <summary>
        /// Same set-up as the customer list, but with the supplier group number and a popup placed
        /// 30 lower.
        /// </summary>
        private void alstSupp_ShowList()
        {
            try
            {
                alstSupp.X_Axis = gbWork.Location.X + 370;
                alstSupp.Y_Axis = gbWork.Location.Y + 180;
                alstSupp.objCmp = Program.MyCmp2;
                alstSupp.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                alstSupp.W_Width = 420;
                alstSupp.H_Height = 350;
                alstSupp.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Choosing a supplier reloads the pending references through the customer handler, which
        /// reads both lists, so once a customer is set the order in which the two are picked does
        /// not change the result.
        /// </summary>
        private void alstSupp_SelIndexChanged()
        {
            try
            {
                alstCustomer_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Only digits and backspace pass, with no dot, so the voucher number stays whole; with
        /// MaxLength 5 it stays at most 99999.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {

                    e.Handled = true;
                }
                else { e.Handled = false; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same one-dot filter as the amount boxes, though any later change to an amount box
        /// overwrites what is typed here.
        /// </summary>
        private void txtTotalAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtTotalAmount.Text.Contains("."))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else { e.Handled = false; }
            }
            else
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Clears the shared selection ids in Program.oGlobal and replaces Program.frmZReceiptNew
        /// with a new instance, so that global next holds a form with SaveFlag "New", ReceiptId 0
        /// and blnFormFilled false.
        /// </summary>
        private void frmReceiptBRIBERIONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZReceiptNew = new frmReceiptBRIBERIONew();
        }
        /// <summary>
        /// Opens the bank dialog modally and hands it the current bank entries when there are any.
        /// In New mode it also gets the current bank amount, and in Edit mode the receipt id; the
        /// type is "RCPTD" either way.
        /// </summary>
        private void btnBank_Click(object sender, EventArgs e)
        {
            try
            {
                frmBankAmt frmBankAmt = new ABM_6.frmBankAmt();
                if (ObjreferenceDLst.Count > 0)
                {
                    frmBankAmt.lstRefD = ObjreferenceDLst;
                }
                if (SaveFlag == "New")
                {
                    frmBankAmt.SaveFlag = "New";
                    if (txtBankAmt.Text.Length > 0)
                    {
                        frmBankAmt.TotalAmt = Convert.ToDouble(txtBankAmt.Text.ToString());
                    }
                }
                else  if (SaveFlag == "Edit")
                {
                    frmBankAmt.SaveFlag = "Edit";
                    frmBankAmt.Id =ReceiptId;
                }
                frmBankAmt.Type = "RCPTD";
                frmBankAmt.ShowDialog();
                
                    // The list the bank dialog returns replaces the form's list, and btnSave later
                    // passes it to SaveBRIBERIO. The bank amount comes from the dialog's TotalAmt
                    // only when the dialog returns at least one entry; an empty list resets the
                    // bank amount to "0".
                    ObjreferenceDLst = frmBankAmt.lstRefD;
                if (frmBankAmt.lstRefD.Count > 0)
                {
                    Double TotalAmt = frmBankAmt.TotalAmt;
                    txtBankAmt.Text = TotalAmt.ToString();
                }
                else
                {
                    txtBankAmt.Text = "0";
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here once its results have been read.
                frmBankAmt.Dispose();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the cash amount into grid column 12, row 1 and recomputes the total, but only
        /// while the grid has rows; with an empty grid, cash edits update neither until the grid is
        /// rebuilt. An empty box writes 0, and text such as "." makes double.Parse throw, which the
        /// catch reports.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same one-dot filter as the other amount boxes, checked against the cash box.
        /// </summary>
        private void txtCashAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtCashAmt.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
