/*
 * Runs a Windows Forms screen that enters a new expense voucher or edits an existing one,
 * depending on SaveFlag. On its first activation the form reads numbering and preview settings
 * from the company INI file and fills the cash/bank payment list. For a new entry it then clears
 * the fields and fetches the next voucher number; for an edit, Fill_ControlsWithData loads the
 * stored record instead. Saving runs ValidateNew, an amount check and a duplicate-number check,
 * then copies the controls into the shared objExpense through Set_DataObject and hands it to
 * ExpenseDL.Save. Afterwards it may print through Direct_Print_AfterSave. Key handlers limit
 * numeric input, turn Enter into Tab, and open keyword pick lists for the bank fields and the
 * voucher flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Linq;
using ObbeNix;
using System.Drawing;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;
using ABM6_Account;
using ABM_6.Reports.Master;
using LorraTor;
using ABM6_Item;
using ABM_6.MDI;
using ClassLibrary1;

namespace ABM_6.Forms.Voucher
{
    public partial class frmExpenseNew : Form
    {
        // Object Creation...

        bool blnDateWiseNumber = false;
        /// <summary>
        /// Set once the Activated handler has done its setup, so that later activations, such as
        /// returning from a pick-list dialog, return at once instead of clearing the entry again.
        /// </summary>
        bool blnActivated = false;
        /// <summary>
        /// Starts false on every Set_DataObject call and turns true only when that method reaches
        /// its end, so an exception inside it makes btnSave_Click skip the save.
        /// </summary>
        bool blnDataObjectSet = false;
        /// <summary>
        /// Id of the record being edited, read by Fill_ControlsWithData. It is also passed to
        /// Validate_RcptNo so the duplicate check can tell the record's own number apart from
        /// another record's.
        /// </summary>
        public long ExpenseId;

        /// <summary>
        /// Either "New" or "Edit". It picks the save branch, whether the entry date is stamped,
        /// whether Activated clears the form, and whether the bank date is written.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// One instance serves the whole form. Fill_ControlsWithData replaces it with the stored
        /// record, and Set_DataObject overwrites its fields before each save, so any field that
        /// method does not set keeps its earlier value.
        /// </summary>
        ABM6_Voucher.Expense objExpense = new ABM6_Voucher.Expense();
        ExpenseDL ObjExpenseDL = new ExpenseDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// "T" only after Fill_ControlsWithData finds a stored bank date; Set_DataObject writes
        /// dtpbankdate back only in edit mode when this is "T".
        /// </summary>
        public  string Dateflag="F";


        // global Declaration...

        string LogMessage;

        /// <summary>
        /// Only builds the controls; all data setup waits for the first Activated event.
        /// </summary>
        public frmExpenseNew()
        {
            InitializeComponent();
        }

        //user defined validation function.
        private bool ValidateNew()
        {
            // Checks run in a fixed order and stop at the first failure, which shows a warning,
            // moves focus to the offending control and returns false.
            try
            {
                bool flag = true;
                string Message = "";

                // An empty box or the single text "0" is rejected, but "00" passes this check.
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return flag = false;
                }
              
                // An empty SelText means no expense account has been picked in the list control.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Expense", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return flag = false;
                }

                // Stays empty when fill_comboPaymentType found no cash or bank accounts, so a save
                // cannot go ahead without a payment account.
                if (cmbPymtType.Text == "")
                {
                    MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbPymtType.Focus();
                    return flag = false;
                }

                // Validate_Date_License fills Message through the ref parameter; that text is
                // shown as it stands when the date is refused.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref Message))
                {
                    MessageBox.Show(Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return flag = false;
                }
                return flag;
            }
            catch (Exception ex)
            {
                // Any exception inside the checks is logged and counts as a failed validation.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes the current SaveFlag to the log, so each save can be traced as an insert
                // or an update.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long prmId = 0;
                // The amount is checked only after ValidateNew passes, and only then is the
                // receipt number parsed, since ValidateNew has already rejected an empty number.
                if (ValidateNew())
                {
                    if (txtAmt.Text.Length > 0)
                    {
                        // Text such as "0" or "0.00" is refused here. Text that does not parse as
                        // a number, such as a lone ".", throws and ends in the catch block at the
                        // bottom.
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

                    // Zero month and day are passed when numbering is not date-wise. With a
                    // date-wise format and a voucher dated 7 March, month is 3 and day is 7, so
                    // the duplicate check looks within that date's number range.
                    int day = 0;
                    int month = 0;
                    if (blnDateWiseNumber)
                    {
                        month = dtpDate.Value.Month;
                        day = dtpDate.Value.Day;
                    }

                    /// Validate duplicate entry code starts here...
                    /// 
                    int RcptNo = int.Parse(txtRcptNo.Text.ToString());
                    // A false result is treated as "number already used", and the save stops with
                    // focus on the number box.
                    bool flag = ObjExpenseDL.Validate_RcptNo(RcptNo, ExpenseId,month,day);
                    if (flag == false)
                    {
                        MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtRcptNo.Focus();
                        return;
                    }


                    if (SaveFlag == "New")
                    {
                        // Set_DataObject reports failure only through blnDataObjectSet, so the
                        // flag must be checked before Save runs.
                        Set_DataObject();
                        if (!blnDataObjectSet) return;
                        // The id returned by Save is kept in prmId so the optional print below can
                        // build the report for this record.
                        prmId = ObjExpenseDL.Save(objExpense, SaveFlag); ;
                        LogMessage = "Record Saved Successfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Clear_Controls also fetches the next voucher number, so the form is
                        // ready for another entry straight away.
                        Clear_Controls();
                        dtpDate.Focus();
                    }
                    else if (SaveFlag == "Edit")
                    {
                        Set_DataObject();
                        if (!blnDataObjectSet) return;
                        // Edit mode saves once, reports, clears and then closes the form instead
                        // of staying open for further entries.
                        prmId = ObjExpenseDL.Save(objExpense, SaveFlag);
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // A fresh ObbeNix is created and cleared here, the same step
                        // Activated takes for a new entry, before the edit form closes.
                        ObbeNix.ObbeNix oListNew = new ObbeNix.ObbeNix();
                        oListNew.Clear();
                        this.Close();
                    }

                    string PrintFlag = "T";

                    // The INI value replaces the "T" set above; a missing key gives "F", and any
                    // value other than "F" brings up the print question.
                    PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ExpenseList", "PrintFlag", "F");

                    if (PrintFlag != "F")
                    {
                        switch (MessageBox.Show("Do you Want To Print Expense", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                // prmId is 0 here if neither save branch ran, and that is the id
                                // handed to the print routine.
                                Direct_Print_AfterSave(prmId, PrintFlag);
                                break;
                            case DialogResult.No:
                                break;
                        }
                    }
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Get_VchNo()
        {
            try
            {
                txtPVoucherType.Text = "E";
                txtVType.Text = "Expense";

                int DD = 0;
                int MM = 0;
                if (blnDateWiseNumber)
                {
                    MM = dtpDate.Value.Month;
                    DD = dtpDate.Value.Day;
                }
                txtRcptNo.Text = Convert.ToInt32(ObjExpenseDL.GetVchNo(MM, DD)).ToString();

                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int RcptNo = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "E-" + ObjExpenseDL.GetVoucherNumber(RcptNo, dtpDate.Value);
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // Report rows for this machine id are deleted before the new ones are inserted, so
                // the report shows only the voucher just saved.
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                Char vchrFlag = 'Y';
                // Fills the report table for the saved id under the "EXPENSE" kind; the report
                // reads those rows by machine id.
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "EXPENSE", vchrFlag);
                string rptname = "Voucher.rpt";
                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = rptname.ToString();
                frm.ReportPath = Program.oGlobal.RptPath;

                //Send 3 Parameter to All Voucher Report....
                frm.ParameterFieldCount = 3;

                //Don't Remove Array Declaration of 10 Size for Voucher Print
                //New Report need more parameter then modify the ArraySize as 20

                string[] MyArray = new string[10];

                // Only slot 0 is filled, with the machine id that selects this machine's report
                // rows.
                MyArray[0] = Program.oGlobal.MacId.ToString();

                // With preview off the report goes straight to the printer through the static
                // method; with it on, the viewer form gets the same machine id and is shown
                // without blocking.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, MyArray);
                }
                else
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Set_DataObject()
        {
            // Reset first, so a failure part-way leaves the flag false even if an earlier call had
            // set it.
            blnDataObjectSet = false;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // The entry date is stamped only for a new record, so an edit keeps the date
                // loaded with it, while the modified date is stamped on every save.
                if (SaveFlag == "New")
                {
                    objExpense.EntryDate__V_EntryDate = DateTime.Now;
                }
                objExpense.ModifiedDate__V_ModifiedDate = DateTime.Now;
                objExpense.UserId__V_UserId = Program.UserId;
                objExpense.Year__V_Year = Program.CurrentYear;

                // An empty hidden id box stores 0, which is what a new record carries;
                // Fill_ControlsWithData puts the stored id there for an edit.
                if (txtid.Text == "")
                    objExpense.ID__V_Id = 0;
                else
                    objExpense.ID__V_Id = Convert.ToInt64(txtid.Text);

                objExpense.Prefix__V_Prefix = txtPVoucherType.Text;
                // txtRcptNo accepts only digits and backspace and has already passed ValidateNew,
                // so the parse normally gets a plain whole number.
                objExpense.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                objExpense.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                objExpense.VoucherType__V_Type = txtVType.Text;
                // Taking the Date part drops the time of day.
                objExpense.VoucherDate__V_Date = dtpDate.Value.Date;
                objExpense.VchFlag__V_VchFlag = txtVchFlag.Text.ToString();

                // The expense account id and name come from the list control's current selection,
                // set by the user or by Fill_ControlsWithData.
                objExpense.ExpenseAccountId = alstCustomer.SelId;
                objExpense.ExpenseAccountName = alstCustomer.SelText;

                // The cast expects an AmisysItem as the selected entry, the kind
                // fill_comboPaymentType adds; a missing selection throws and leaves
                // blnDataObjectSet false.
                AmisysItem CmbItem = (AmisysItem)cmbPymtType.SelectedItem;

                objExpense.CashBankAccountId = Convert.ToInt32(CmbItem.Value);

                // An empty amount box stores 0, though btnSave_Click has already refused an empty
                // amount before this runs.
                if (txtAmt.Text == "")
                {
                    objExpense.ExpenseAmount = 0;
                }
                else
                {
                    objExpense.ExpenseAmount = Convert.ToDouble(txtAmt.Text);
                }

                objExpense.Remarks__V_Remarks = txtRemarks.Text;

                var payTypeId = ((AmisysItem)cmbPymtType.SelectedItem).Value.ToString();

                // Comparing the account id text with the cash account id decides the branch. For
                // cash, the cheque number, drawn-on and branch are blanked and the cheque date is
                // left as it already was on objExpense.
                if (Program.oGlobal.cashAcc.ToString() == payTypeId)
                {
                    objExpense.ChqNo__V_ChqNo = "";
                    objExpense.DrawnOn__V_DrawnOn = "";
                    objExpense.Branch__V_Branch = "";
                }
                else
                {
                    // A blank cheque number box stores an empty cheque number.
                    if (txtchqNo.Text != null && txtchqNo.Text.ToString() != "")
                    {
                        objExpense.ChqNo__V_ChqNo = txtchqNo.Text.ToString();
                    }
                    else
                    {
                        objExpense.ChqNo__V_ChqNo = "";
                    }

                    // Formatting the picker value as dd/MM/yyyy and parsing it back keeps only the
                    // date part of the cheque date.
                    objExpense.ChqDate__V_ChqDate = DateTime.Parse(dtpChqDate.Value.ToString("dd/MM/yyyy"));
                    objExpense.DrawnOn__V_DrawnOn = txtDrawnOn.Text.ToString();
                    objExpense.Branch__V_Branch = txtBranch.Text.ToString();
                }

                // The bank date is written only when editing a record that already had one, so a
                // new voucher never sets it from the hidden picker.
                if (SaveFlag == "Edit")
                {
                    if (Dateflag == "T")
                    {
                        objExpense.BankDate__V_BankDate = DateTime.Parse(dtpbankdate.Value.ToString("dd/MM/yyyy"));
                    }
                }
                objExpense.RefNo__V_RefNo = txtRefNo.Text;
                // Reached only when every assignment above succeeded; btnSave_Click reads this
                // before calling Save.
                blnDataObjectSet = true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the entry fields for the next voucher. The date picker, print preview box and
        /// bank date are not touched.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                txtid.Text = "";
                txtRcptNo.Text = "";
                txtAmt.Text = "";
                txtRemarks.Text = "";
                // Refilling the payment list also puts the selection back on the default payment
                // account.
                fill_comboPaymentType();
                alstCustomer.Clear();
                txtchqNo.Text = "";
                txtBranch.Text = "";
                txtDrawnOn.Text = "";
                txtVchFlag.Text = "";
                txtRefNo.Text = "";
                // Fetched last, after txtRcptNo was emptied, so the new number and its formatted
                // form replace the old ones.
                Get_VchNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fill_comboPaymentType()
        {
            try
            {
                // The list is rebuilt from scratch on every call, so repeated calls do not add
                // duplicate entries.
                cmbPymtType.Items.Clear();
                List<ABM6_Account.Account> acntOBJList = new List<ABM6_Account.Account>();

                // Both group numbers are sent as one comma-separated string, so the list holds
                // cash and bank accounts together.
                acntOBJList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpCash + "," + Program.oGlobal.GrpBank, "", "", "");

                int setDefault = 0;

                if (acntOBJList.Count > 0)
                {
                    for (int i = 0; i < acntOBJList.Count; i++)
                    {
                        cmbPymtType.Items.Add(new AmisysItem(acntOBJList[i].Name__AM_AccName.ToString(), acntOBJList[i].Id__AM_AccId));

                        // The last account whose id equals the default payment account wins. With
                        // no match the first entry is used; with accounts A, B, C and the default
                        // equal to B's id, setDefault ends at 1 and B is selected.
                        if (Program.oGlobal.PaymentDefaultBankAcc == acntOBJList[i].Id__AM_AccId)
                        {
                            setDefault = i;
                        }
                    }

                    // On a drop-down-list combo, setting Text selects the entry with that text,
                    // which also fires cmbPymtType_SelectedIndexChanged and shows or hides the
                    // bank group.
                    cmbPymtType.Text = cmbPymtType.Items[setDefault].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmExpenseNew_Load(object sender, EventArgs e)
        {
            try
            {
                // Applies the theme and user rights on load; Activated applies them again on its
                // first run.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);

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

        /// <summary>
        /// ExpenseId must be set before this runs, since it reads the stored record for that id.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                // The stored record replaces the shared objExpense, so a later Set_DataObject
                // overwrites only the fields it sets and keeps the rest.
                objExpense = ObjExpenseDL.Read(ExpenseId);
                txtid.Text = Convert.ToInt64(objExpense.ID__V_Id).ToString();
                // The date is set before the number fields. If dtpDate_ValueChanged fetches a
                // fresh number for a date-wise format, the stored numbers written next replace it.
                dtpDate.Value = Convert.ToDateTime(objExpense.VoucherDate__V_Date.ToString());
                txtPvoucherNo.Text = objExpense.VchNo__V_VchNo.ToString();
                txtRcptNo.Text = objExpense.VchNo__V_VchNo.ToString();
                txtRcptNumber.Text = objExpense.VoucherNo__V_VoucherNo.ToString();
                alstCustomer.SelId = int.Parse(objExpense.ExpenseAccountId.ToString());
                alstCustomer.SelText=objExpense.ExpenseAccountName;
                // Selects the payment account by its name, which only works if the combo has
                // already been filled.
                cmbPymtType.Text = objExpense.CashBankAccountName;
                txtVchFlag.Text=objExpense.VchFlag__V_VchFlag;
                txtAmt.Text = Convert.ToDouble(objExpense.Amount__V_Amt).ToString();
                txtRemarks.Text = objExpense.Remarks__V_Remarks;

                DateTime dt = objExpense.ChqDate__V_ChqDate;
                // A cheque date equal to the DateTime default is skipped, so the picker keeps its
                // current value instead of showing year 1.
                if (objExpense.ChqDate__V_ChqDate.ToString() != "")
                {
                    if (objExpense.ChqDate__V_ChqDate.ToShortDateString() == "01/01/0001")
                    {
                        // do nothing...
                    }
                    else
                    {
                        dtpChqDate.Value = objExpense.ChqDate__V_ChqDate;
                    }
                }
                txtchqNo.Text = objExpense.ChqNo__V_ChqNo.ToString();
                txtBranch.Text = objExpense.Branch__V_Branch;
                txtDrawnOn.Text = objExpense.DrawnOn__V_DrawnOn;

                // A stored bank date that is not the DateTime default is shown in the hidden
                // picker and sets Dateflag to "T", so Set_DataObject writes it back on save.
                if (objExpense.BankDate__V_BankDate.ToShortDateString() != "01/01/0001") 
                {
                    dtpbankdate.Value = objExpense.BankDate__V_BankDate;
                    Dateflag = "T";
                }
              
                txtRefNo.Text = objExpense.RefNo__V_RefNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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

       private void label4_Click(object sender, EventArgs e)
       {

       }

       private void frmExpenseNew_KeyPress(object sender, KeyPressEventArgs e)
       {
           try
           {
               // Escape (27) assigns btnCancel as the form's cancel button.
               if (e.KeyChar == 27)
               {
                   this.CancelButton = btnCancel;
               }

               // Enter (13) is turned into a Tab so the user moves to the next control.
               if (e.KeyChar == 13)
               {
                   System.Windows.Forms.SendKeys.Send("{TAB}");
               }
           }
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }
            
       private void txtAmt_Leave(object sender, EventArgs e)
       {
           try
           {
               string MyString = txtAmt.Text;

               // Removing spaces from both ends before leaving keeps them out of the amount check
               // and the parse in btnSave_Click.
               MyString = MyString.TrimStart();
               MyString = MyString.TrimEnd();

               txtAmt.Text = MyString;
           }
          
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }  
       }

       private void txtRemarks_Leave(object sender, EventArgs e)
       {
           try
           {
               string MyString = txtRemarks.Text;

               // The remark is saved without spaces at either end.
               MyString = MyString.TrimStart();
               MyString = MyString.TrimEnd();

               txtRemarks.Text = MyString;
           }

           catch (Exception ex)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           } 
       }

       private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
       {
           try
           {
               // Before a dot is present, digits, backspace (8) and one dot (46) are allowed;
               // after that, only digits and backspace. For example, "12" accepts ".", giving
               // "12.", and a second "." is then refused.
               if (txtAmt.Text.Contains('.'))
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
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }

       /// <summary>
       /// Does its work on the first activation only. Unless editing, it resets the date to today,
       /// clears the fields and fetches a new voucher number; it also re-reads the numbering format.
       /// </summary>
       private void frmExpenseNew_Activated(object sender, EventArgs e)
       {
           try
           {
               Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
               // Checked before any setup, so only the first activation does the work.
               if (blnActivated) return;
               blnActivated = true;

               Weldano.AmiTheme2016.ApplyTheme(this);

               Program.oGlobal.UserStatus(this, Program.LstUserRights);

               dtpDate.Focus();
               CancelButton = btnCancel;

               // Setting the date fires dtpDate_ValueChanged. blnDateWiseNumber is not read from
               // the settings yet at that point, and Clear_Controls below fetches the number
               // again once the flag is current.
               if (SaveFlag != "Edit")
                   dtpDate.Value = DateTime.Now;
               dtpDate.Focus();

               // The default "00000" holds no date letters. A format such as "DD/MM/00000"
               // contains D and M, so numbering becomes date-wise and month and day go to the
               // number lookups.
               String strMyEditEnable = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");

               if (strMyEditEnable.Contains("M") || strMyEditEnable.Contains("m") ||
                  strMyEditEnable.Contains("Y") || strMyEditEnable.Contains("y") ||
                  strMyEditEnable.Contains("D") || strMyEditEnable.Contains("d"))
               {
                   blnDateWiseNumber = true;
               }

               // In edit mode the fields are left as they are; the payment list is filled only
               // when still empty, so a payment name already loaded is not wiped.
               if (SaveFlag != "Edit")
                   Clear_Controls();
               else if (cmbPymtType.Items.Count == 0)
                   fill_comboPaymentType();

               if (SaveFlag == "New")
               {
                   // A fresh ObbeNix is created and cleared for a new entry; btnSave_Click takes
                   // the same step before an edited form closes.
                   ObbeNix.ObbeNix oListNew = new ObbeNix.ObbeNix();
                   oListNew.Clear();
               }

               // Set here as well as in Get_VchNo, so edit mode also shows the "E" prefix and the
               // "Expense" type.
               txtPVoucherType.Text = "E";
               txtVType.Text = "Expense";

               WindowState = FormWindowState.Maximized;


               string Pprint = "";

               // A missing key gives "T", so print preview is on by default.
               Pprint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ExpenseList", "PrintPreview", "T");

               if (Pprint == "T")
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

       private void cmbPymtType_SelectedIndexChanged(object sender, EventArgs e)
       {
           try
           {
               // The selected entry must be an AmisysItem; its value is the account id that is
               // compared with the cash account.
               var payTypeId = ((AmisysItem)cmbPymtType.SelectedItem).Value.ToString();

               // The cheque fields are hidden for the cash account and shown for every other
               // account, matching how Set_DataObject blanks or fills them.
               if (Program.oGlobal.cashAcc.ToString() == payTypeId)
               {
                   GrpBank.Visible = false;
               }
               else
               {
                   GrpBank.Visible = true;
               }
           }
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }

       private void txtRcptNo_TextChanged(object sender, EventArgs e)
       {
           try
           {
               // Keeps the read-only mirror box equal to the typed number on every change.
               txtPvoucherNo.Text = txtRcptNo.Text.ToString();

               if (txtRcptNo.Text != "")
               {
                   // Each change asks the data layer to format the number for the chosen date.
                   // Typing "12" gives "E-" followed by whatever GetVoucherNumber returns for 12
                   // and that date; an empty box also empties the formatted number.
                   int RcptNo = Convert.ToInt32(txtRcptNo.Text.ToString());
                   txtRcptNumber.Text = "E-" + ObjExpenseDL.GetVoucherNumber(RcptNo, dtpDate.Value);
               }
               else
               {
                   txtRcptNumber.Text = txtRcptNo.Text.ToString(); ;
               }
           }
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }

       private void txtDrawnOn_KeyDown(object sender, KeyEventArgs e)
       {
           try
           {
               AmisysItem item;
               // Any key press opens a modal pick list of stored keywords for the drawn-on field.
               frmList frmcustom3 = new frmList();
               frmcustom3.strKeyCode = "Drawn On";
               // The key number chooses which keyword list FillList returns and must match the one
               // used when those keywords were stored.
               frmcustom3.intKeyNo = 14;

               // Letter keys (key codes 65 to 90) are passed on as the starting search text, so
               // pressing "S" opens the list with "S" already typed.
               if (e.KeyValue >= 65 && e.KeyValue <= 90)
               {
                   frmcustom3.InputText = e.KeyCode.ToString();
               }

               List<Keyword> koOBJList = new List<Keyword>();

               koOBJList = Program.ObjKeywordDL.FillList(frmcustom3.intKeyNo);

               List<AmisysItem> abs = new List<AmisysItem>();
               for (int i2 = 0; i2 < koOBJList.Count; i2++)
               {
                   // Each keyword becomes a list item with its text and its group number.
                   abs.Add(new AmisysItem(koOBJList[i2].KeyValue__Z_KeyValue, koOBJList[i2].GrpNo__Z_GrpNo));
               }

               frmcustom3.Myitems = abs;

               // The list is placed relative to the work group box, to the right of the field.
               frmcustom3.X_Axis = gbWork.Location.X + 475;
               frmcustom3.Y_Axis = gbWork.Location.Y;
               frmcustom3.W_Width = 250;
               frmcustom3.H_Height = 350;
               frmcustom3.ShowDialog();

               // The chosen item's text replaces the box, and a Tab moves focus to the next field.
               item = frmcustom3.SelItem;
               txtDrawnOn.Text = item.Text;
               SendKeys.Send("{TAB}");
           }
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }

       private void txtBranch_KeyDown(object sender, KeyEventArgs e)
       {
           try
           {
               AmisysItem item;
               // Works like the drawn-on lookup but opens the branch keyword list and places it
               // further to the right.
               frmList frmcustom3 = new frmList();
               frmcustom3.strKeyCode = "Branch";
               frmcustom3.intKeyNo = 13;

               if (e.KeyValue >= 65 && e.KeyValue <= 90)
               {
                   frmcustom3.InputText = e.KeyCode.ToString();
               }

               List<Keyword> koOBJList = new List<Keyword>();

               koOBJList = Program.ObjKeywordDL.FillList(frmcustom3.intKeyNo);

               List<AmisysItem> abs = new List<AmisysItem>();
               for (int i2 = 0; i2 < koOBJList.Count; i2++)
               {
                   abs.Add(new AmisysItem(koOBJList[i2].KeyValue__Z_KeyValue, koOBJList[i2].GrpNo__Z_GrpNo));
               }

               frmcustom3.Myitems = abs;

               frmcustom3.X_Axis = gbWork.Location.X + 600;
               frmcustom3.Y_Axis = gbWork.Location.Y;
               frmcustom3.W_Width = 250;
               frmcustom3.H_Height = 350;
               frmcustom3.ShowDialog();

               item = frmcustom3.SelItem;
               txtBranch.Text = item.Text;
               SendKeys.Send("{TAB}");
           }
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }

       private void txtPvoucherNo_TextChanged(object sender, EventArgs e)
       {

       }

       private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
       {
           try
           {
               AmisysItem item;
               // Works like the bank lookups but opens the voucher-flag keyword list in a wider
               // popup placed higher on the form.
               frmList frmcustom3 = new frmList();
               frmcustom3.strKeyCode = "VchFlag";
               frmcustom3.intKeyNo = 23;

               if (e.KeyValue >= 65 && e.KeyValue <= 90)
               {
                   frmcustom3.InputText = e.KeyCode.ToString();
               }

               List<Keyword> koOBJList = new List<Keyword>();

               koOBJList = Program.ObjKeywordDL.FillList(frmcustom3.intKeyNo);

               List<AmisysItem> abs = new List<AmisysItem>();
               for (int i2 = 0; i2 < koOBJList.Count; i2++)
               {
                   abs.Add(new AmisysItem(koOBJList[i2].KeyValue__Z_KeyValue, koOBJList[i2].GrpNo__Z_GrpNo));
               }

               frmcustom3.Myitems = abs;

               frmcustom3.X_Axis = gbWork.Location.X + 360;
               frmcustom3.Y_Axis = gbWork.Location.Y - 100;
               frmcustom3.W_Width = 300;
               frmcustom3.H_Height = 350;
               frmcustom3.ShowDialog();

               item = frmcustom3.SelItem;
               txtVchFlag.Text = item.Text;
               SendKeys.Send("{TAB}");
           }
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }

       private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
       {
           try
           {
               // Only digits and backspace (8) get through, so the number box never holds letters
               // typed by the user.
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
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           } 
       }

       private void frmExpenseNew_FormClosed(object sender, FormClosedEventArgs e)
       {
           // Closing clears the shared selected customer, item, supplier and agent ids, so the
           // next screen does not start with a leftover selection.
           Program.oGlobal.SelectedCustomerId = 0;
           Program.oGlobal.SelectedItemId = 0;
           Program.oGlobal.SelectedSupplierId = 0;
           Program.oGlobal.SelectedAgentId = 0;

           // A new instance is put in the shared field, since a closed form cannot be shown again,
           // so the next open starts with fresh state.
           Program.frmZExpenseNew = new frmExpenseNew();
       }

       private void alstCustomer_ShowList()
       {

           string GrpNo = "";
           string ShownAll = "";

           // The account group and the show-all flag come from the "ReceiptNew" section of the
           // company INI file; an empty group and "F" are the defaults.
           GrpNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptNew", "AccountName", "");
           ShownAll = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptNew", "ShowInAllvouchers", "F");

           // Sets position, size, company and filters on the list control each time it is about to
           // show its list, placed relative to the work group box.
           alstCustomer.X_Axis = this.gbWork.Location.X + 348;
           alstCustomer.Y_Axis = this.gbWork.Location.Y + 140;
           alstCustomer.objCmp = Program.MyCmp2;
           alstCustomer.GrpNo = GrpNo;
           alstCustomer.ShownAll = ShownAll;
           alstCustomer.W_Width = 420;
           alstCustomer.H_Height = 350;
           alstCustomer.strSectionName = "UserAccountList12";

       }

       private void dtpDate_ValueChanged(object sender, EventArgs e)
       {
           // The number is fetched again only for date-wise numbering, since only then does it
           // depend on the date.
           if (blnDateWiseNumber)
           {
               Get_VchNo();
           }
       }
    }
}
