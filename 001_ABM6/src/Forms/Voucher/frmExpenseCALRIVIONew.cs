/*
 * Runs a single-screen entry form that creates or edits one expense voucher and optionally prints
 * it. The first Activated event does the one-time setup: it reads the company INI to choose
 * between plain and date-wise voucher numbering, clears the form and fetches the next number
 * through Get_VchNo. Save runs ValidateNew, then a duplicate-number check, then Set_DataObject
 * copies the controls into objExpense for ObjExpenseDL.Save. Edit mode instead loads objExpense
 * through Fill_ControlsWithData for ExpenseId. The flags blnDateWiseNumber, blnDataObjectSet and
 * Dateflag carry state between these steps, so the order in which they are set matters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using System.Data;
using ObbeNix;
using ClassLibrary1;
using TeldeRia;


namespace ABM_6.Forms.Voucher
{
    public partial class frmExpenseCALRIVIONew : Form
    {
        /// <summary>
        /// Set once in the first Activated event when the VNumberFormate setting contains a M, Y or
        /// D letter in either case. While true, numbering and duplicate checks pass the voucher
        /// date's month and day to the data layer; while false they pass 0 and 0. For example, the
        /// default "00000" leaves it false.
        /// </summary>
        bool blnDateWiseNumber = false;
        /// <summary>
        /// Guards the first-time setup in the Activated handler, so switching back to this window
        /// later does not clear a half-typed voucher or fetch a new number.
        /// </summary>
        bool blnActivated = false;
        /// <summary>
        /// Set false at the start of Set_DataObject and true only when it finishes without an
        /// exception. btnSave_Click checks it, so a failed copy into objExpense never reaches Save.
        /// </summary>
        bool blnDataObjectSet = false;

        /// <summary>
        /// Container that the Dispose override in the designer half of this class releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region"Global Variable"
        /// <summary>
        /// Key of the voucher being edited. Fill_ControlsWithData reads this record, and
        /// Validate_RcptNo receives it along with the number being checked.
        /// </summary>
        public long ExpenseId;
        /// <summary>
        /// Either "New" or "Edit". It decides whether Activated clears the form, whether
        /// Set_DataObject stamps an entry date and reads a bank date, and what btnSave_Click does
        /// after saving.
        /// </summary>
        public string SaveFlag = "New";
     
        #endregion
        public frmExpenseCALRIVIONew()
        {
            InitializeComponent();
        }
        #region "Global Variable"
        /// <summary>
        /// Working voucher object. Fill_ControlsWithData replaces it with the stored record, and
        /// Set_DataObject overwrites its fields before each save. Fields not set there keep the
        /// values read from the record.
        /// </summary>
        private ABM6_Voucher.Expense objExpense = new ABM6_Voucher.Expense();
        /// <summary>
        /// Data layer for expense vouchers, built with the program-wide company and global objects.
        /// It supplies numbering, the duplicate check, reading and saving.
        /// </summary>
        private ABM6_Voucher.DataLayer.ExpenseDL ObjExpenseDL = new ABM6_Voucher.DataLayer.ExpenseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// "T" only after Fill_ControlsWithData finds a stored bank date. Set_DataObject then
        /// writes dtpbankdate back into the record on an edit.
        /// </summary>
        public string Dateflag = "F";
        /// <summary>
        /// Shared buffer for the most recent log or error text. Each handler's catch block builds
        /// the same "Err ~ form ~ method() : message Source : source" line in it, shows it and
        /// writes it to the exception log.
        /// </summary>
        private string LogMessage; 
        #endregion

        #region "Validate"
        /// <summary>
        /// Checks the required fields in screen order and stops at the first failure: receipt
        /// number, expense account, payment type, the trailer when the expense is repairing
        /// charges, and finally the voucher date. Each failure shows a warning, focuses the
        /// offending control and returns false. An exception also returns false, so a crash inside
        /// validation never lets a save go through.
        /// </summary>
        private bool ValidateNew()
        {
            try
            {
                bool functionReturnValue = false;
                functionReturnValue = true;
                // The box accepts only digits, up to five of them, so this check rejects an empty
                // box and the single value "0".
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    functionReturnValue = false;
                    return functionReturnValue;
                }
                if (alstExpense.SelText == "")
                {
                    MessageBox.Show("Please Select Expense", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstExpense.Focus();
                    functionReturnValue = false;
                    return functionReturnValue;
                }

                if (cmbPymtType.Text == "")
                {
                    MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbPymtType.Focus();
                    functionReturnValue = false;
                    return functionReturnValue;

                }
                // Uses a case-insensitive name match. "Repairing Charges" or "REPAIRING CHARGES"
                // both demand a trailer, while any other expense name skips this check.
                if(alstExpense.SelText.ToLower() == "repairing charges")
                {
                    if (alstvehicleNo.SelId == 0)
                    {
                        MessageBox.Show("Please Select Trailor", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstvehicleNo.Focus();
                        functionReturnValue = false;
                        return functionReturnValue;
                    }
                }
               
                string strMessage = "";
                // The helper fills strMessage through the ref parameter when it rejects the date.
                // That text is what the user sees here.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strMessage))
                {
                    MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return false;
                }
              
                return functionReturnValue;
            }
            catch (Exception ex)
            {
                // The catch logs the message and returns false, so btnSave_Click treats an
                // exception here the same as failed validation.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
            
        } 
        #endregion

        /// <summary>
        /// Save pipeline: validate the fields, require an amount above zero, reject a voucher
        /// number the data layer reports as taken, copy the controls into objExpense and save.
        /// After saving, a new voucher clears the form for the next entry, while an edit closes the
        /// form. When the company INI enables printing, the user is then asked whether to print the
        /// saved voucher.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
           {
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
            long SavedExpenseId = 0;


            if (!ValidateNew())
            {
                return;
            }
            // The empty case and the zero-or-negative case show the same message. For example,
            // "0.00" converts to 0 and is rejected.
            if (txtAmt.Text.Length > 0)
            {
                if(Convert.ToDouble(txtAmt.Text.ToString()) <= 0)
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
            int intSettDate = 0;
            int intSettMonth = 0;
            // These month and day values must match the ones Get_VchNo used. A number is then
            // checked inside the same date bucket it was issued in, and in plain numbering both
            // values stay 0.
            if (blnDateWiseNumber == true)
            {
                intSettMonth = dtpDate.Value.Month;
                intSettDate = dtpDate.Value.Day;
            }
            int intRcptNumber = int.Parse(txtRcptNo.Text.ToString());
            // Returns false when the number is already used. ExpenseId is passed along, and it
            // stays 0 for a new voucher.
            bool blnResult = ObjExpenseDL.Validate_RcptNo(intRcptNumber, ExpenseId, intSettMonth,intSettDate);

            if (blnResult == false)
            {
                MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRcptNo.Focus();
                return;
            }
           
                // The new-voucher branch. Clear_Controls afterwards resets the screen and, through
                // Get_VchNo, fetches the next voucher number.
                if ((SaveFlag == "New"))
                {
                    Set_DataObject();
                    // Set_DataObject has already shown its own error in this case, so the method
                    // returns without saving and without any further message.
                    if (!blnDataObjectSet) return;
                    SavedExpenseId = ObjExpenseDL.Save(objExpense, SaveFlag);

                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Controls();
                    dtpDate.Focus();
                }
                else if ((SaveFlag == "Edit"))
                {
                    Set_DataObject();
                    if (!blnDataObjectSet) return;
                    SavedExpenseId = ObjExpenseDL.Save(objExpense, SaveFlag);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Controls();

                    ObbeNix.ObbeNix drp = new ObbeNix.ObbeNix();
                    drp.Clear();
                    // The form closes right after an edit is saved. The print prompt below still
                    // runs, because execution continues after Close returns.
                    Close();
                }
                   
                    string azPrint = "T";
                    // Reads the ExpenseList PrintFlag setting, falling back to "F" when it is
                    // missing. Any value other than "F" enables the print question.
                    azPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ExpenseList", "PrintFlag", "F");
                    if (azPrint != "F")
                    {
                        switch (MessageBox.Show("Do you Want To Print Expense", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.Yes:
                                // Passes the key returned by Save, which stays 0 if neither the
                                // New nor the Edit branch ran.
                                Direct_Print_AfterSave(SavedExpenseId, azPrint);
                                break;
                            case System.Windows.Forms.DialogResult.No:
                                break;
                            default:
                                break;

                        }
                    }

                   
                    

                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
               
               
           }
           catch (Exception Ex)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

           }
        }

        /// <summary>
        /// Prepares the report rows for one voucher and prints them. Rows stored for this machine's
        /// id are deleted first, then rows for voucher Id are inserted under the "EXPENSE" kind.
        /// Voucher.rpt then goes straight to the printer, or opens in the viewer when Print Preview
        /// is ticked. Only the first report parameter, the machine id, is filled.
        /// </summary>
        public void Direct_Print_AfterSave(long Id,string PrintFlag)
        {
            try
            {
                // Clearing this machine's earlier rows first means the report shows only the
                // voucher inserted next.
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                char item1 = 'Y';
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "EXPENSE", item1);
                string strRptName = "Voucher.rpt";
                rptViewerCustomer fpopCustomerRpt = new rptViewerCustomer();
                fpopCustomerRpt.ReportName = strRptName.ToString();
                fpopCustomerRpt.ReportPath = Program.oGlobal.RptPath;
                fpopCustomerRpt.ParameterFieldCount = 3;
                string[] itempara = new string[10];
                itempara[0] = Program.oGlobal.MacId.ToString();
                // An unticked Print Preview sends the report straight to the printer through the
                // static helper. A ticked box shows the viewer form without blocking this form.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, itempara);
                }
                else
                {
                    fpopCustomerRpt.item[0] = Program.oGlobal.MacId.ToString();
                    fpopCustomerRpt.Show();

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
        /// Copies every screen field into objExpense for ObjExpenseDL.Save. Voucher number parts,
        /// date, accounts, amount, remarks, cheque details, trailer and reference number are all
        /// copied. The cheque fields are blanked for the cash account and copied from the bank
        /// group for any other account. blnDataObjectSet reports success back to the caller.
        /// </summary>
        public void Set_DataObject()
        {
            // Reset before anything else. If an exception below skips the final line, the caller
            // still sees false and does not save.
            blnDataObjectSet = false;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                objExpense.UserId__V_UserId = Program.UserId;
                objExpense.Year__V_Year = Program.CurrentYear;
                // Only a new voucher gets an entry date stamped here. An edit keeps the entry date
                // read into objExpense by Fill_ControlsWithData, while ModifiedDate is refreshed
                // for both.
                if (SaveFlag == "New")
                {
                    objExpense.EntryDate__V_EntryDate = System.DateTime.Now;
                    
                }

                objExpense.ModifiedDate__V_ModifiedDate = System.DateTime.Now;
                // An empty hidden id box stores 0, as it is for a new voucher. An edit stores the
                // id put there by Fill_ControlsWithData.
                if (txtid.Text == "")
                    objExpense.ID__V_Id = 0;
                else
                    objExpense.ID__V_Id = Convert.ToInt64(txtid.Text);
                objExpense.Prefix__V_Prefix = txtPVoucherType.Text;
                objExpense.VchNo__V_VchNo = Int32.Parse(txtRcptNo.Text);
                objExpense.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                objExpense.VoucherType__V_Type = txtVType.Text;
                // Taking the Date part drops the time of day; for 05/03/2024 14:20 the stored
                // value is 05/03/2024 00:00.
                objExpense.VoucherDate__V_Date = dtpDate.Value.Date;
                objExpense.VchFlag__V_VchFlag = txtVchFlag.Text.ToString();
                objExpense.ExpenseAccountId = alstExpense.SelId;
                objExpense.ExpenseAccountName = alstExpense.SelText;
                // Combo items are AmisysItem pairs built by fill_comboPaymentType, and their Value
                // is the account id. With no selected item this cast yields null, and the next
                // line's exception lands in the catch.
                Weldano.AmisysItem SelPayItem = (Weldano.AmisysItem)cmbPymtType.SelectedItem;
                long CashId = Convert.ToInt32(SelPayItem.Value);
                objExpense.CashBankAccountId = CashId;
                if (txtAmt.Text == "")
                {
                    objExpense.ExpenseAmount = 0;
                }
                else
                {
                    objExpense.ExpenseAmount = Convert.ToDouble(txtAmt.Text);
                }


                objExpense.Remarks__V_Remarks = txtRemarks.Text;
                string sel1 = ((Weldano.AmisysItem)cmbPymtType.SelectedItem).Value.ToString();
                // Matches the test in cmbPymtType_SelectedIndexChanged. When the cash account is
                // chosen, the hidden bank fields are stored empty rather than keeping stale text.
                if (Program.oGlobal.cashAcc.ToString() == sel1)
                {
                    objExpense.ChqNo__V_ChqNo = "";
                    objExpense.DrawnOn__V_DrawnOn = "";
                    objExpense.Branch__V_Branch = "";

                }
                else
                {
                    // An empty cheque number stores an empty cheque number.
                    if (txtchqNo.Text != null && txtchqNo.Text.ToString() != "")
                    {
                        objExpense.ChqNo__V_ChqNo = txtchqNo.Text.ToString();
                    }
                    else
                    {
                        objExpense.ChqNo__V_ChqNo = "";
                    }
                    // Rebuilding the value from its dd/MM/yyyy text keeps the cheque date only to
                    // the day.
                    objExpense.ChqDate__V_ChqDate = DateTime.Parse(dtpChqDate.Value.ToString("dd/MM/yyyy"));
                    objExpense.DrawnOn__V_DrawnOn = txtDrawnOn.Text.ToString();
                    objExpense.Branch__V_Branch = txtBranch.Text.ToString();
                }
                objExpense.vehicleId__V_vehicleId = alstvehicleNo.SelId;

                // The bank date is written back only on an edit whose loaded record already had
                // one.
                if (SaveFlag == "Edit")
                {
                    if (Dateflag == "T")
                    {
                        objExpense.BankDate__V_BankDate = DateTime.Parse(dtpbankdate.Value.ToString("dd/MM/yyyy"));
                    }
                }
                objExpense.RefNo__V_RefNo = txtRefNo.Text;
                // Reached only when every assignment above succeeded.
                blnDataObjectSet = true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a fresh voucher. A generic clear runs first, then each field is
        /// reset explicitly and the payment accounts are reloaded. Finally Get_VchNo fetches the
        /// next number for today's date.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The theme helper's generic clear runs first. The explicit resets below then set
                // the exact empty values this form relies on, such as SelId 0 on both list
                // pickers.
                Weldano.AmiTheme2016.ClearFormControls(this);

                txtid.Text = "";
                txtRcptNo.Text = "";

                txtAmt.Text = "";
             
                txtRemarks.Text = "";
                // Filled here as its twin frmExpenseNew does: on the first activation the combo is still empty.
                fill_comboPaymentType();
                alstExpense.Clear();
                alstExpense.SelId = 0;
                alstExpense.SelText = "";
                txtchqNo.Text = "";
                txtBranch.Text = "";
                txtDrawnOn.Text = "";
                txtVchFlag.Text = "";
                txtRefNo.Text = "";
                alstvehicleNo.Clear();
                alstvehicleNo.SelId = 0;
                alstvehicleNo.SelText = "";
                // With date-wise numbering on, setting dtpDate raises dtpDate_ValueChanged, which
                // already renumbers. The closing Get_VchNo call covers plain numbering, where that
                // event does nothing.
                dtpbankdate.Value = System.DateTime.Now;
                dtpChqDate.Value = System.DateTime.Now;
                dtpDate.Value = System.DateTime.Now;
                Get_VchNo();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the payment-type combo with every account in the cash and bank groups and
        /// selects the first one. Each item pairs the account name with its id. When no account is
        /// found the combo stays empty, and ValidateNew later refuses the save.
        /// </summary>
        public void fill_comboPaymentType()
        {
            try
            {
                cmbPymtType.Items.Clear();
                List<ABM6_Account.Account> LstItem = new List<ABM6_Account.Account>();
                // The two group numbers are joined with a comma into one filter string. Group
                // numbers 4 and 5, for example, pass "4,5".
                LstItem = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpCash + "," + Program.oGlobal.GrpBank, "", "", "");
                if ((LstItem.Count > 0))
                {
                    int i;
                    for ( i = 0; i < LstItem.Count; i++)
                    {
                        cmbPymtType.Items.Add(new Weldano.AmisysItem(LstItem[i].Name__AM_AccName.ToString(), LstItem[i].Id__AM_AccId));
                    }
                    // On a drop-down list, setting Text selects the matching item. That raises
                    // SelectedIndexChanged, which shows or hides the bank group for the first
                    // account.
                    cmbPymtType.Text = cmbPymtType.Items[0].ToString();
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
        /// Applies the theme and the current user's rights when the form loads. The Activated
        /// handler repeats both steps on its first run.
        /// </summary>
        private void frmExpenseCALRIVIONew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "Fill_ControlsWithData"
        /// <summary>
        /// Loads the record for ExpenseId into objExpense and shows it on screen for editing. The
        /// date is set before the receipt number, so the stored number is what ends up in the box.
        /// A stored bank date sets Dateflag to "T", which lets Set_DataObject save the bank date
        /// again.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                objExpense = ObjExpenseDL.Read(ExpenseId);
                txtid.Text = Convert.ToInt64(objExpense.ID__V_Id).ToString();
                // With date-wise numbering, this assignment can trigger Get_VchNo and put a fresh
                // number in txtRcptNo. The next two lines then restore the stored one.
                dtpDate.Value = Convert.ToDateTime(objExpense.VoucherDate__V_Date.ToString());
                txtPvoucherNo.Text = objExpense.VchNo__V_VchNo.ToString();
                // Setting this box raises txtRcptNo_TextChanged, which rebuilds txtRcptNumber from
                // the number and date. The following line then replaces it with the stored voucher
                // number.
                txtRcptNo.Text = objExpense.VchNo__V_VchNo.ToString();
                txtRcptNumber.Text = objExpense.VoucherNo__V_VoucherNo.ToString();
                alstExpense.SelId = int.Parse(objExpense.ExpenseAccountId.ToString());
                alstExpense.SelText = objExpense.ExpenseAccountName;
                // Selects the payment account by its display name, not by its id.
                cmbPymtType.Text = objExpense.CashBankAccountName;
                txtVchFlag.Text = objExpense.VchFlag__V_VchFlag;
                txtAmt.Text = Convert.ToDouble(objExpense.Amount__V_Amt).ToString();
                txtRemarks.Text = objExpense.Remarks__V_Remarks;
                var _with1 = objExpense;
                if (_with1.ChqDate__V_ChqDate.ToString() != "")
                {
                    // A default DateTime prints as year 1, which a DateTimePicker cannot hold.
                    // Such a date is skipped, and the picker keeps its current value.
                    if (_with1.ChqDate__V_ChqDate.ToShortDateString() == "01/01/0001")
                    {
                    }
                    else
                    {
                        dtpChqDate.Value = _with1.ChqDate__V_ChqDate;
                    }
                }
                txtchqNo.Text = objExpense.ChqNo__V_ChqNo.ToString();
               txtBranch.Text = objExpense.Branch__V_Branch;
                txtDrawnOn.Text = objExpense.DrawnOn__V_DrawnOn;
                // Uses the same default-date test. Only a real bank date is copied into the picker
                // and marks Dateflag for saving.
                if (objExpense.BankDate__V_BankDate.ToShortDateString() != "01/01/0001")
                {
                    dtpbankdate.Value = objExpense.BankDate__V_BankDate;
                    Dateflag = "T";
                }
                txtRefNo.Text = objExpense.RefNo__V_RefNo;
                alstvehicleNo.SelId = objExpense.vehicleId__V_vehicleId;
                alstvehicleNo.SelText = objExpense.TrailorNo;
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Escape (27) makes btnCancel the form's cancel button, and Enter (13) is turned into a
        /// Tab so the cursor moves to the next field.
        /// </summary>
        private void frmExpenseCALRIVIONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    this.CancelButton = btnCancel;
                }
                if ((e.KeyChar == 13))
                {
                    SendKeys.Send("{TAB}");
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
        /// Removes spaces at both ends when the user leaves the amount box, so the number is parsed
        /// without padding on save.
        /// </summary>
        private void txtAmt_Leave(object sender, EventArgs e)
        {
            try
            {
                string azValue = txtAmt.Text;
                azValue = azValue.TrimStart();
                azValue = azValue.TrimEnd();
                txtAmt.Text = azValue;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string azValue = txtRemarks.Text;
                azValue = azValue.TrimStart();
                azValue = azValue.TrimEnd();
                txtRemarks.Text = azValue;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the expense-account picker each time its list opens. All accounts in the direct
        /// and indirect expense groups are offered, shown by name with the account id as the value.
        /// The popup is placed 360 and 170 pixels from gbWork's position.
        /// </summary>
        private void alstExpense_ShowList()
        {
            try
            {
                alstExpense.X_Axis = gbWork.Location.X + 360;
                alstExpense.Y_Axis = gbWork.Location.Y + 170;
                alstExpense.W_Width = 300;
                alstExpense.H_Height = 350;

                List<ABM6_Account.Account> LstItem = new List<ABM6_Account.Account>();
                LstItem = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpDirectExp + "," + Program.oGlobal.GrpInDirectExp, "", "", "");
                List<AmisysItem> LstInItems = new List<AmisysItem>();
                for (int i = 0; i <= LstItem.Count - 1; i++)
                {
                    LstInItems.Add(new AmisysItem(LstItem[i].Name__AM_AccName, LstItem[i].Id__AM_AccId));
                }
                alstExpense.Items = LstInItems;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstExpense_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets the amount box take only digits, Backspace (8) and a single decimal point. A '.' is
        /// accepted only while the text has none yet.
        /// </summary>
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once a point is present, a second '.' is rejected. For "12.5", typing '.' is
                // blocked while typing '0' gives "12.50".
                if (txtAmt.Text.Contains("."))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Performs the one-time setup on the first activation only. Theme and rights are applied,
        /// then the numbering mode is read from the INI file. For a new voucher the date is set to
        /// today and the form is cleared and numbered. Finally the voucher prefix, the payment
        /// accounts and the print-preview default are set.
        /// </summary>
        private void frmExpenseCALRIVIONew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Later activations, such as returning from the picker dialogs, exit here without
                // touching the entered data.
                if (blnActivated) return;
                blnActivated = true;
                 AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                dtpDate.Focus();
                // Must run before the date is set and before Clear_Controls. Both of those lead to
                // Get_VchNo, which reads blnDateWiseNumber. The setting falls back to "00000",
                // which turns date-wise numbering off.
                string strVNuFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");
                if (strVNuFormat.Contains("M") || strVNuFormat.Contains("m") || strVNuFormat.Contains("Y") || strVNuFormat.Contains("y") || strVNuFormat.Contains("D") || strVNuFormat.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }
                CancelButton = btnCancel;
                // An edit keeps the date loaded from the record. Every other mode starts on
                // today's date.
                if (SaveFlag != "Edit")
                    dtpDate.Value = System.DateTime.Now;
                dtpDate.Focus();
                if (SaveFlag == "New")
                {
                    // Only the first activation clears and renumbers a new entry.
                    Clear_Controls();
                    ObbeNix.ObbeNix alstclear = new ObbeNix.ObbeNix();
                    alstclear.Clear();
                }


                // The fixed prefix "E" and type "Expense" are what Set_DataObject stores as the
                // voucher prefix and type.
                txtPVoucherType.Text = "E";
                txtVType.Text = "Expense";
                fill_comboPaymentType();
                WindowState = FormWindowState.Maximized;
                string strPrintPreview = "";
                // When ExpenseList PrintPreview is missing it falls back to "T", so preview is
                // ticked unless the INI sets another value.
                strPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ExpenseList", "PrintPreview", "T");
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the prefix, the next serial number and the full voucher number. With date-wise
        /// numbering, the serial comes from the data layer for dtpDate's month and day, so 5 March
        /// asks GetVchNo(3, 5). Otherwise it asks GetVchNo(0, 0). The full number is "E-" followed
        /// by what GetVoucherNumber builds from the serial and the date.
        /// </summary>
        public void Get_VchNo()
        {
            try
            {
                txtPVoucherType.Text = "E";
                txtVType.Text = "Expense";
                int intSettDate = 0;
                int intSettMonth = 0;
                if (blnDateWiseNumber == true)
                {
                    intSettMonth = dtpDate.Value.Month;
                    intSettDate = dtpDate.Value.Day;
                }
                // Assigning txtRcptNo raises txtRcptNo_TextChanged, which already fills
                // txtPvoucherNo and txtRcptNumber. The lines below set the same values again.
                txtRcptNo.Text = Convert.ToInt32(ObjExpenseDL.GetVchNo(intSettMonth, intSettDate)).ToString();
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int intvalue = Convert.ToInt32(txtRcptNo.Text.ToString());
                    // Uses the same formula as txtRcptNo_TextChanged. Keep the two in step, or the
                    // shown voucher number will differ depending on which path filled it.
                    txtRcptNumber.Text = "E-" + ObjExpenseDL.GetVoucherNumber(intvalue, dtpDate.Value);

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

        /// <summary>
        /// Hides the cheque group when the selected account's id equals the configured cash
        /// account, and shows it for any bank account. Set_DataObject applies the same test to
        /// decide whether cheque fields are saved.
        /// </summary>
        private void cmbPymtType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string _currentItem = ((AmisysItem)cmbPymtType.SelectedItem).Value.ToString();



                if (Program.oGlobal.cashAcc.ToString() == _currentItem)
                {
                    GrpBank.Visible = false;
                }
                else
                {
                    GrpBank.Visible = true;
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
        /// Keeps the read-only number boxes in step as the user types a receipt number. Typing 42,
        /// for example, puts 42 in txtPvoucherNo and "E-" plus GetVoucherNumber(42, date) in
        /// txtRcptNumber. Clearing the box empties both.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int intvalue = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "E-" + ObjExpenseDL.GetVoucherNumber(intvalue, dtpDate.Value);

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

        /// <summary>
        /// Any key pressed in Drawn On opens a modal keyword list of group 14, placed beside the
        /// cheque fields. The chosen entry's text is then copied into the box and focus moves on
        /// with a Tab.
        /// </summary>
        private void txtDrawnOn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList Others = new frmList();
                Others.strKeyCode = "Drawn On";
                Others.intKeyNo = 14;
                // Key values 65 to 90 are the letter keys A to Z. The letter pressed, "K" for
                // example, seeds the list's search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Others.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> LstKeywords = new List<ABM6_Item.Keyword>();
                LstKeywords = Program.ObjKeywordDL.FillList(14);
                List<AmisysItem> LstItems = new List<AmisysItem>();
                for (int i = 0; i <= LstKeywords.Count - 1; i++)
                {
                    LstItems.Add(new AmisysItem(LstKeywords[i].KeyValue__Z_KeyValue, LstKeywords[i].GrpNo__Z_GrpNo));
                }
                Others.Myitems = LstItems;
                Others.X_Axis = gbWork.Location.X + 475;
                Others.Y_Axis = gbWork.Location.Y;
                Others.W_Width = 250;
                Others.H_Height = 350;
                // Reads SelItem after the dialog closes. If the list returns no item, the Text
                // access throws and the catch reports it.
                Others.ShowDialog();
                AmisysItem item = Others.SelItem;
                txtDrawnOn.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same keyword-list pattern as Drawn On, but reads keyword group 13 and places
        /// the list further right.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList Others = new frmList();
                Others.strKeyCode = "Branch";
                Others.intKeyNo = 13;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Others.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> LstKeywords = new List<ABM6_Item.Keyword>();
                LstKeywords = Program.ObjKeywordDL.FillList(13);
                List<AmisysItem> LstItems = new List<AmisysItem>();
                for (int i = 0; i <= LstKeywords.Count - 1; i++)
                {
                    LstItems.Add(new AmisysItem(LstKeywords[i].KeyValue__Z_KeyValue, LstKeywords[i].GrpNo__Z_GrpNo));
                }
                Others.Myitems = LstItems;
                Others.X_Axis = gbWork.Location.X + 600;
                Others.Y_Axis = gbWork.Location.Y;
                Others.W_Width = 250;
                Others.H_Height = 350;
                Others.ShowDialog();
                AmisysItem item = Others.SelItem;
                txtBranch.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPvoucherNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picks the expense type from keyword group 23. The list opens 100 pixels above gbWork's
        /// top, and the chosen text fills the box.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList Others = new frmList();
                Others.strKeyCode = "VchFlag";
                Others.intKeyNo = 23;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Others.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> LstKeywords = new List<ABM6_Item.Keyword>();
                LstKeywords = Program.ObjKeywordDL.FillList(23);
                List<AmisysItem> LstItems = new List<AmisysItem>();
                for (int i = 0; i <= LstKeywords.Count - 1; i++)
                {
                    LstItems.Add(new AmisysItem(LstKeywords[i].KeyValue__Z_KeyValue, LstKeywords[i].GrpNo__Z_GrpNo));
                }
                Others.Myitems = LstItems;
                Others.X_Axis = gbWork.Location.X + 360;
                Others.Y_Axis = gbWork.Location.Y - 100;
                Others.W_Width = 300;
                Others.H_Height = 350;
                Others.ShowDialog();
                AmisysItem item = Others.SelItem;
                txtVchFlag.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only digits and Backspace (8). Together with the five-character limit, receipt
        /// numbers range from 0 to 99999.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads every vehicle each time the trailer list opens, shown by V_No with V_Id as the
        /// value. The first row is preselected. When the table is empty a warning appears and Save
        /// is disabled, and nothing in this class enables it again.
        /// </summary>
        private void alstvehicleNo_ShowList()
        {
            alstvehicleNo.X_Axis = gbWork.Left + gbMain.Left + alstvehicleNo.Location.X;
            alstvehicleNo.Y_Axis = alstvehicleNo.Location.Y;
            alstvehicleNo.W_Width = alstvehicleNo.Width;
            alstvehicleNo.H_Height = 200;
            DataTable dt = new DataTable();
            Program.ObjAccountDL.ReadAll_vehicle(ref dt, 0);
            alstvehicleNo.FilterFlag = "V";
            alstvehicleNo.DisplayMember = "V_No";
            alstvehicleNo.ValueMember = "V_Id";
            alstvehicleNo.dt = dt;
            // An empty vehicle table leaves SelId at its previous value, so a repairing-charges
            // voucher still cannot pass ValidateNew without an earlier selection.
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("Create Group First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstvehicleNo.Focus();
                btnSave.Enabled = false;
            }
            else
            {
                alstvehicleNo.SelId = long.Parse(dt.Rows[0]["V_Id"].ToString());
                alstvehicleNo.SelText = dt.Rows[0]["V_No"].ToString();
            }
        }

        /// <summary>
        /// On close, resets the program-wide selected customer, item, supplier and agent ids to 0.
        /// It also replaces the shared form instance with a new one, which starts in "New" mode
        /// with blnActivated false.
        /// </summary>
        private void frmExpenseCALRIVIONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZExpenseNew = new frmExpenseCALRIVIONew();
        }

        /// <summary>
        /// With date-wise numbering, each date change fetches a new number for that month and day.
        /// For example, moving from 5 March to 6 March renumbers from GetVchNo(3, 6), replacing any
        /// number the user typed.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            if (this.blnDateWiseNumber == true)
            {
                Get_VchNo();
            }
        }
    }
}
