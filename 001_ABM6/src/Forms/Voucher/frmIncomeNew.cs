/*
 * Runs a Windows form that enters or edits one income voucher: an income account, a cash, bank or
 * card receipt account, an amount, and cheque details for non-cash receipts. Each time the form is
 * activated it rebuilds the receipt-type list, resets or keeps the date, reads the company INI to
 * decide whether numbers are date-wise, and for a new voucher clears the fields, which fetches the
 * next number. Saving runs ValidateNew, an amount check and a duplicate-number check through
 * IncomeDL, copies the fields into ObjIncome with Set_DataObject, saves, and may print. The fields
 * SaveFlag, IncomeId, Dateflag, blnDateWiseNumber and ObjIncome carry state between these steps.
 * On close, shared selection ids are reset and Program.frmZIncomesNew is replaced with a fresh
 * form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM_6.MDI;
using ABM6_Voucher;
using ClassLibrary1;
using ABM6_Account;
using System.Reflection;
using System.Linq;

namespace ABM_6.Forms.Voucher
{
    public partial class frmIncomeNew : Form
    {
        #region "Public Property"
        /// <summary>
        /// Id of the voucher being edited. Fill_ControlsWithData passes it to Read, and
        /// btnSave_Click passes it to Validate_RcptNo with the receipt number. It stays 0 unless a
        /// caller sets it.
        /// </summary>
        public long IncomeId = 0;
        /// <summary>
        /// SaveFlag chooses the branch in btnSave_Click, Set_DataObject and Activated; only "New"
        /// and "Edit" are tested. Fill_ControlsWithData sets Dateflag to "T" when the record has a
        /// real bank date, and only then, in Edit mode, does Set_DataObject write BankDate.
        /// </summary>
        public string SaveFlag = "New", Dateflag = "F";
        /// <summary>
        /// Shared text buffer for both the success messages and the error text built in every
        /// catch, in the form "Err ~ form ~ method()  :   message Source : source".
        /// </summary>
        string LogMessage;


        #endregion
        #region "Private property"
        /// <summary>
        /// Activated sets this to true when the voucher-number format contains a date letter. While
        /// it is true, GetVchNo and Validate_RcptNo get dtpDate's month and day, and
        /// dtpDate_ValueChanged fetches a new number. Otherwise both values are 0.
        /// </summary>
        bool blnDateWiseNumber = false;
        /// <summary>
        /// Filled by Set_DataObject before each save and replaced by Read in Fill_ControlsWithData.
        /// Set_DataObject assigns no ChqDate for a cash receipt and no BankDate outside Edit, so
        /// those keep whatever this object already held.
        /// </summary>
        ABM6_Voucher.Income ObjIncome = new ABM6_Voucher.Income();
        /// <summary>
        /// Built by the field initializer when the form is constructed, so Program.MyCmp2 and
        /// Program.oGlobal must already be set up by then.
        /// </summary>
        ABM6_Voucher.DataLayer.IncomeDL ObjIncomeDL = new ABM6_Voucher.DataLayer.IncomeDL(Program.MyCmp2, Program.oGlobal);
        #endregion

        public frmIncomeNew()
        {
            // The designer binds dtpDate.Value to Settings.Default.date1 with OnPropertyChanged,
            // so every date change here is also written to that setting.
            InitializeComponent();
        }

        /// <summary>
        /// Checks, in order, the receipt number, the income account, the receipt type and the
        /// licence date. The first failure shows a warning, focuses the control and returns false.
        /// Any exception is shown, logged and also returns false.
        /// </summary>
        private bool ValidateNew()
        {
            try
            {


                #region Validation
                bool blnTrue = true;
                // Typing is limited to digits and backspace, and MaxLength is 5, so a number that
                // passes here fits the int.Parse in btnSave_Click and Set_DataObject.
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return blnTrue = false;
                }

                // An empty SelText means no account has been picked; Clear_Fields empties it
                // through alstIncome.Clear().
                if (alstIncome.SelText == "")
                {
                    MessageBox.Show("Please Select Income", "Message", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                    alstIncome.Focus();
                    return blnTrue = false;
                }

                // If no item is selected, SelectedItem is null and ToString throws. The catch
                // below then returns false.
                if (cmbReceiptType.SelectedItem.ToString() == "")
                {
                    MessageBox.Show("Please Select Receipt Type", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbReceiptType.Focus();
                    return blnTrue = false;
                }

                string retMessage = "";
                // Validate_Date_License reports its reason through retMessage, which is shown
                // unchanged.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref retMessage))
                {
                    MessageBox.Show(retMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return blnTrue = false;
                }

                #endregion

                // This is the only path that returns true.
                return blnTrue;
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Runs ValidateNew, then the amount check, then the duplicate-number check, and only then
        /// saves. Any failure before the save returns without touching the database.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) //------------------save button-------------
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long id = 0;
                if (!ValidateNew())
                {
                    return;
                }

                // ValidateNew has already rejected empty text and "0"; a parse failure would land
                // in the catch below.
                int intRcptNo = int.Parse(txtRcptNo.Text.ToString());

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

                // Uses the same month/day rule as Get_VchNo, so the duplicate check follows the
                // same numbering scheme as the suggested number.
                int intDateWiseDay = 0, intDateWiseMonth = 0;
                if (blnDateWiseNumber)
                {
                    intDateWiseMonth = dtpDate.Value.Month;
                    intDateWiseDay = dtpDate.Value.Day;
                }
                bool bln_val = ObjIncomeDL.Validate_RcptNo(intRcptNo, IncomeId, intDateWiseMonth, intDateWiseDay);

                // A false result means this number is already taken, so the user is sent back to
                // the number box.
                if (bln_val == false)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return;
                }

                // A new voucher stays open: Clear_Fields empties the form and fetches the next
                // number. An edit clears the fields and closes the form, which fires FormClosed.
                // In both cases the code below still offers to print, using the id returned by
                // Save.
                if (SaveFlag == "New")
                {
                    Set_DataObject();
                    id = ObjIncomeDL.Save(ObjIncome, SaveFlag);

                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    dtpDate.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    Set_DataObject();
                    id = ObjIncomeDL.Save(ObjIncome, SaveFlag);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    Close();
                }
                // The starting "T" is always overwritten. INIRead returns "F" when the PrintFlag
                // key is absent.
                string Printflag = "T";

                Printflag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "IncomeList", "PrintFlag", "F");

                // Because && stops early, the question is asked only when the INI value is
                // something other than "F".
                if (Printflag != "F" && (MessageBox.Show("Do you Want To Print Income", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                {
                    Direct_Print_AfterSave(id, Printflag);
                }


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }

            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the prefix "I" and the type "Income", then fetches the next number from IncomeDL.
        /// Assigning txtRcptNo.Text raises txtRcptNo_TextChanged, which fills txtPvoucherNo and
        /// txtRcptNumber; the lines after it set the same two boxes again.
        /// </summary>
        public void Get_VchNo()
        {
            try
            {
                txtPVoucherType.Text = "I";
                txtVType.Text = "Income";

                int intDateWiseDay = 0, intDateWiseMonth = 0;
                if (blnDateWiseNumber)
                {
                    intDateWiseMonth = dtpDate.Value.Month;
                    intDateWiseDay = dtpDate.Value.Day;
                }


                // The result of GetVchNo is converted to int and back to text, so leading zeros
                // are dropped, e.g. "00012" is shown as "12".
                txtRcptNo.Text = Convert.ToInt32(ObjIncomeDL.GetVchNo(intDateWiseMonth, intDateWiseDay)).ToString();
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int intno = Convert.ToInt32(txtRcptNo.Text.ToString());
                    // The displayed voucher number is "I-" followed by whatever GetVoucherNumber
                    // builds from the number and the voucher date.
                    txtRcptNumber.Text = "I-" + ObjIncomeDL.GetVoucherNumber(intno, dtpDate.Value);
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delete_rpt_vouchers runs first with this machine's MacId. InsertData_In_RPTVoucher then
        /// adds voucher Id under "INCOME" with the flag 'Y'. After that, Voucher.rpt is printed
        /// directly or shown in a viewer.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                char blnIsIncome = 'Y';
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "INCOME", blnIsIncome);
                string strRptName;
                strRptName = "Voucher.rpt";

                Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                frm.ReportName = strRptName.ToString();
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                // Ten slots are allocated, but only slot 0 is filled, with the MacId, and three
                // parameters are declared for the report.
                string[] strvar = new string[10];
                strvar[0] = Program.oGlobal.MacId.ToString();
                // chkPrintPreview comes from the INI key IncomeList/PrintPreview in Activated.
                // When it is unchecked, the report goes straight to the printer; when it is
                // checked, the viewer is shown without blocking, with MacId as its first item.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, strvar);
                }
                else
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }

            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the form fields into ObjIncome before saving. Any exception is shown and logged
        /// here and then passed on, so btnSave_Click does not save a partly filled ObjIncome.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Each save is stamped with the logged-in user and the current year.
                ObjIncome.UserId__V_UserId = Program.UserId;
                ObjIncome.Year__V_Year = Program.CurrentYear;

                // EntryDate is set only for a new voucher, so an edit keeps the value that Read
                // loaded. ModifiedDate is set on every save.
                if (SaveFlag == "New")
                {
                    ObjIncome.EntryDate__V_EntryDate = DateTime.Now;
                }
                ObjIncome.ModifiedDate__V_ModifiedDate = DateTime.Now;

                // Clear_Fields empties txtid, so a new voucher goes out with id 0. For an edit,
                // Fill_ControlsWithData puts the stored id here.
                if (txtid.Text == "")
                    ObjIncome.ID__V_Id = 0;
                else
                    ObjIncome.ID__V_Id = Convert.ToInt64(txtid.Text);

                ObjIncome.VchFlag__V_VchFlag = txtVchFlag.Text;
                ObjIncome.Prefix__V_Prefix = txtPVoucherType.Text;
                ObjIncome.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjIncome.VoucherNo__V_VoucherNo = txtRcptNumber.Text;

                ObjIncome.VoucherType__V_Type = txtVType.Text;
                // Taking the date part drops the time of day.
                ObjIncome.VoucherDate__V_Date = dtpDate.Value.Date;
                // The account id comes from whatever the income picker last selected, not from its
                // text.
                ObjIncome.IncomeAccountId = this.alstIncome.SelId;
                // fill_comboReceiptType adds only AmisysItem entries, and the Value of each is the
                // account id. The cast throws if nothing is selected.
                Weldano.AmisysItem cmbitem = (Weldano.AmisysItem)this.cmbReceiptType.SelectedItem;
                ObjIncome.CashBankAccountId = Convert.ToInt32(cmbitem.Value);
                ObjIncome.IncomeAmount = Convert.ToDouble(txtAmt.Text);
                ObjIncome.Remarks__V_Remarks = txtRemarks.Text;

                string strReceiptType = ((Weldano.AmisysItem)cmbReceiptType.SelectedItem).Value.ToString();
                // This is the same cash-account test that cmbReceiptType_SelectedIndexChanged uses
                // to hide the cheque group. For cash, the cheque text fields are blanked and
                // ChqDate is left as it was.
                if ((Program.oGlobal.cashAcc.ToString() == strReceiptType))
                {
                    ObjIncome.ChqNo__V_ChqNo = "";
                    ObjIncome.DrawnOn__V_DrawnOn = "";
                    ObjIncome.Branch__V_Branch = "";
                }
                else
                {
                    // An empty cheque number clears ChqNo.
                    if (txtchqNo.Text != null && txtchqNo.Text.ToString() != "")
                    {
                        ObjIncome.ChqNo__V_ChqNo = txtchqNo.Text.ToString();
                    }
                    else
                    {
                        ObjIncome.ChqNo__V_ChqNo = "";
                    }

                    // The date is parsed from the picker's displayed dd/MM/yyyy text with the
                    // current culture, not read from Value. The time of day is therefore not
                    // carried over.
                    ObjIncome.ChqDate__V_ChqDate = DateTime.Parse(dtpChqDate.Text);
                    ObjIncome.DrawnOn__V_DrawnOn = txtDrawnOn.Text.ToString();
                    ObjIncome.Branch__V_Branch = txtBranch.Text.ToString();
                }

                if (SaveFlag == "Edit")
                {
                    if (Dateflag == "T")
                    {
                        // The date is written out as "dd/MM/yyyy" and parsed back, which drops the
                        // time. In a day-first culture, 7 Nov 2011 15:30 becomes "07/11/2011" and
                        // then midnight on 7 Nov.
                        ObjIncome.BankDate__V_BankDate = DateTime.Parse(dtpbankdate.Value.ToString("dd/MM/yyyy"));
                    }
                }
                ObjIncome.RefNo__V_RefNo = txtRefNo.Text;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Rethrowing with throw; keeps the original stack trace for btnSave_Click's catch.
                throw;
            }
        }

        /// <summary>
        /// Empties the entry fields, resets the receipt type to the first list item and fetches a
        /// fresh number. Clearing txtRcptNo raises TextChanged, which clears txtRcptNumber before
        /// Get_VchNo fills it again.
        /// </summary>
        public void Clear_Fields()
        {
            try
            {
                txtVchFlag.Text = "";
                txtid.Text = "";
                txtRcptNo.Text = "";
                txtAmt.Text = "";
                txtRemarks.Text = "";
                alstIncome.Clear();
                txtchqNo.Text = "";
                txtBranch.Text = "";
                txtDrawnOn.Text = "";
                // Index 0 is the first account in the list, not the default bank account that
                // fill_comboReceiptType selects. Setting it raises SelectedIndexChanged, which
                // shows or hides the cheque group. On an empty list it throws into the catch.
                cmbReceiptType.SelectedIndex = 0;
                txtRefNo.Text = "";
                Get_VchNo();
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the receipt list from the cash, bank and card account groups, joined as one
        /// comma-separated string of group numbers. Each entry is an AmisysItem with the account
        /// name and account id. It then selects Program.oGlobal.ReceiptDefaultBankAcc if it is in
        /// the list, otherwise the first entry.
        /// </summary>
        public void fill_comboReceiptType()
        {
            try
            {
                cmbReceiptType.Items.Clear();
                List<ABM6_Account.Account> objColl = new List<ABM6_Account.Account>();
                objColl = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpCash + "," + Program.oGlobal.GrpBank + "," + Program.oGlobal.GrpCard, "", "", "");
                int i = 0;
                int intCurrPos = 0;
                if (objColl.Count > 0)
                {
                    for (i = 0; i <= objColl.Count - 1; i++)
                    {
                        this.cmbReceiptType.Items.Add(new AmisysItem(objColl[i].Name__AM_AccName.ToString(), objColl[i].Id__AM_AccId));
                        // If more than one entry has the default id, the last match wins because
                        // the loop keeps overwriting intCurrPos. If none match, intCurrPos stays
                        // 0.
                        if (Program.oGlobal.ReceiptDefaultBankAcc == objColl[i].Id__AM_AccId)
                        {
                            intCurrPos = i;
                        }
                    }
                    // The entry is selected by its text; a DropDownList selects the matching item.
                    // For example, with [Cash (1), Bank A (5)] and a default of 5, intCurrPos is 1
                    // and "Bank A" is selected. An empty list skips this step and leaves nothing
                    // selected.
                    this.cmbReceiptType.Text = cmbReceiptType.Items[intCurrPos].ToString();
                }
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmIncomeNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Activated applies the theme and the user rights again each time the form gets
                // focus.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }

        #region Event Handler
        /// <summary>
        /// Loads voucher IncomeId into the form for editing. Activated later refills the receipt
        /// type list and keeps the loaded date and receipt account.
        /// </summary>
        public void Fill_ControlsWithData()//-------------for modify
        {
            try
            {
                // Replaces ObjIncome with the stored record, so later saves start from its values.
                ObjIncome = ObjIncomeDL.Read(IncomeId);

                txtid.Text = Convert.ToInt64(ObjIncome.ID__V_Id).ToString();
                // The date is set before the number fields. When numbering is date-wise,
                // ValueChanged runs Get_VchNo here, and the lines below then put back the record's
                // own number.
                dtpDate.Value = Convert.ToDateTime(ObjIncome.VoucherDate__V_Date.ToString());

                txtPvoucherNo.Text = ObjIncome.VchNo__V_VchNo.ToString();

                // Setting the text raises TextChanged, which rebuilds txtRcptNumber. The next line
                // then overwrites it with the stored voucher number, so the stored value wins.
                txtRcptNo.Text = ObjIncome.VchNo__V_VchNo.ToString();
                txtRcptNumber.Text = ObjIncome.VoucherNo__V_VoucherNo.ToString();
                alstIncome.SelId=int.Parse( ObjIncome.IncomeAccountId.ToString());
                alstIncome.SelText = ObjIncome.IncomeAccountName;
                // The receipt type is picked by account name and needs the list to be filled
                // already; Activated refills it and puts the name back.
                cmbReceiptType.Text = ObjIncome.CashBankAccountName;
                txtAmt.Text = Convert.ToDouble(ObjIncome.Amount__V_Amt).ToString();
                txtRemarks.Text = ObjIncome.Remarks__V_Remarks;
                txtVchFlag.Text = ObjIncome.VchFlag__V_VchFlag;

                if (ObjIncome.ChqDate__V_ChqDate.ToString() != "")
                {
                    // The default DateTime, whose short-date text compares equal to "01/01/0001",
                    // marks a missing cheque date. The picker is left alone for it, because a
                    // DateTimePicker rejects values before its MinDate of 1753.
                    if ((ObjIncome.ChqDate__V_ChqDate.ToShortDateString() == "01/01/0001"))
                    {
                    }

                    else
                    {
                        dtpChqDate.Value = ObjIncome.ChqDate__V_ChqDate;
                    }
                }

                txtchqNo.Text = ObjIncome.ChqNo__V_ChqNo.ToString();
                txtBranch.Text = ObjIncome.Branch__V_Branch;
                txtDrawnOn.Text = ObjIncome.DrawnOn__V_DrawnOn;
                // Uses the same default-date test for the bank date. Setting Dateflag to "T" makes
                // Set_DataObject write the bank date back on an edit.
                if (ObjIncome.BankDate__V_BankDate.ToShortDateString() != "01/01/0001")
                {
                    dtpbankdate.Value = ObjIncome.BankDate__V_BankDate;
                    Dateflag = "T";
                }
                dtpDate.Focus();
                txtRefNo.Text = ObjIncome.RefNo__V_RefNo;
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing the form fires frmIncomeNew_FormClosed, which replaces the shared form
                // instance.
                Close();
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region Leave Event

        private void txtAmt_Leave(object sender, EventArgs e)
        {
            try
            {
                // Removes leading and trailing whitespace, the same as Trim, so the saved amount
                // text has no padding.
                String AmtFormat = txtAmt.Text;
                AmtFormat = AmtFormat.TrimStart();
                AmtFormat = AmtFormat.TrimEnd();
                txtAmt.Text = AmtFormat;

            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                // Trims the remark the same way before it is stored in Remarks.
                string strRemark = txtRemarks.Text;
                strRemark = strRemark.TrimStart();
                strRemark = strRemark.TrimEnd();
                txtRemarks.Text = strRemark;
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Event handler
        /// <summary>
        /// Positions the picker's popup relative to gbWork, 370 to the right and 480 down, sized
        /// 300 by 350. The accounts in the direct and indirect income groups are reloaded each time
        /// the list is shown, so accounts added elsewhere appear without reopening the form.
        /// </summary>
        void alstIncome_ShowList()
        {
            try
            {
                alstIncome.X_Axis = (int)(this.gbWork.Location.X + 370);
                alstIncome.Y_Axis = (int)(this.gbWork.Location.Y + 480);
                alstIncome.W_Width = 300;
                alstIncome.H_Height = 350;

                List<ABM6_Account.Account> objColl = new List<ABM6_Account.Account>();
               objColl = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.grpdirectInc.ToString() + "," + Program.oGlobal.grpIndirectInc.ToString(), "", "", "");
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < objColl.Count; i++)
                {
                    Myitems.Add(new AmisysItem(objColl[i].Name__AM_AccName, objColl[i].Id__AM_AccId));
                }
                alstIncome.Items = Myitems;
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        private void frmIncomeNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 27 is Esc, which makes btnCancel the form's cancel button.
                if (e.KeyChar == (char)27)
                    this.CancelButton = btnCancel;
                // Enter is turned into Tab, so Enter moves to the next control.
                if (e.KeyChar == '\r')
                    SendKeys.Send("{TAB}");
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Digits (48–57) and backspace (8) are always accepted. A '.' is accepted only while the
        /// text has no dot yet. For example, typing '.' after "12" is allowed, but after "12.5" it
        /// is blocked.
        /// </summary>
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (txtAmt.Text.Contains("."))
                {
                    if (((e.KeyChar < 48 || e.KeyChar > 57) & e.KeyChar != 8))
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
                    if (((e.KeyChar < 48 || e.KeyChar > 57) & e.KeyChar != 8 & e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form gets focus, not only the first time, so returning to the form
        /// refills the list and, for a new voucher, resets the date and clears the fields.
        /// </summary>
        private void frmIncomeNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // The current receipt name and date are saved first, because fill_comboReceiptType
                // clears the list and the date is reset below.
                string strReceiptName = cmbReceiptType.Text;
                DateTime dtVoucherDate = dtpDate.Value;
                fill_comboReceiptType();
                if (SaveFlag == "Edit")
                    cmbReceiptType.Text = strReceiptName == "" ? ObjIncome.CashBankAccountName : strReceiptName;
                // Setting the date raises ValueChanged. For a new voucher the date becomes now; an
                // edit keeps its date.
                dtpDate.Value = SaveFlag == "Edit" ? dtVoucherDate : DateTime.Now;
                dtpDate.Focus();
                // A format is date-wise when it has any of M, Y or D in either case. For example,
                // "DDMM000" is date-wise, while the default "00000" is not.
                string strVouNo = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");
                if (strVouNo.Contains("M") || strVouNo.Contains("m") || strVouNo.Contains("Y") || strVouNo.Contains("y") || strVouNo.Contains("D") || strVouNo.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }
                // Clear_Fields runs after blnDateWiseNumber is set, so the number it fetches uses
                // the right month/day rule.
                if (SaveFlag == "New")
                {
                    Clear_Fields();
                }

                // Sets the prefix and type again for the Edit path, where Clear_Fields, and so
                // Get_VchNo, did not run.
                txtPVoucherType.Text = "I";
                txtVType.Text = "Income";
                this.WindowState = FormWindowState.Maximized;
                dtpDate.Focus();
                // The preview box follows the INI key IncomeList/PrintPreview. Any value but "T"
                // unchecks it, and a missing key counts as "T".
                string strPreviewFlg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "IncomeList", "PrintPreview", "T");
                if (strPreviewFlg == "T")
                {
                    chkPrintPreview.Checked = true; ;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every change, including those made by code, and calls IncomeDL for each
        /// non-empty value to rebuild the "I-" number from the current date.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();

                if (txtRcptNo.Text != "")
                {
                    int intno = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "I-" + ObjIncomeDL.GetVoucherNumber(intno, dtpDate.Value);
                }
                else
                {
                    // An empty receipt number empties txtRcptNumber too.
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
            }
            catch (Exception w)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void cmbReceiptType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Throws into the catch if SelectedItem is null, for example when Clear_Fields
                // clears the list.
                string strReceiptType = ((AmisysItem)cmbReceiptType.SelectedItem).Value.ToString();
                // The cheque group is hidden only for the cash account; bank and card accounts
                // show it.
                if (Program.oGlobal.cashAcc.ToString() == strReceiptType)
                {
                    GrpBank.Visible = false;
                }
                else
                {
                    GrpBank.Visible = true;
                }
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key press, not only a letter, opens a modal list of keyword group 14. A letter key
        /// (KeyValue 65–90) becomes the starting filter text, e.g. pressing B gives "B". The picked
        /// entry's text fills the box and Tab moves on. If nothing is picked, SelItem may be null,
        /// and the catch handles the resulting exception.
        /// </summary>
        private void txtDrawnOn_KeyDown(object sender, KeyEventArgs e)
        {
            Weldano.AmisysItem selItem;
            try
            {
                frmList ObjFrmKeywordlist = new frmList();
                ObjFrmKeywordlist.strKeyCode = "Drawn On";
                ObjFrmKeywordlist.intKeyNo = 14;
                if ((e.KeyValue) >= 65 && (e.KeyValue) <= 90)
                {
                    ObjFrmKeywordlist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> objcoll = new List<ABM6_Item.Keyword>();
                objcoll = Program.ObjKeywordDL.FillList(14);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < objcoll.Count; i++)
                {
                    // Each entry shows the keyword text and carries GrpNo as its value; only the
                    // text is kept here.
                    Myitems.Add(new AmisysItem(objcoll[i].KeyValue__Z_KeyValue, objcoll[i].GrpNo__Z_GrpNo));
                }
                ObjFrmKeywordlist.Myitems = Myitems;
                ObjFrmKeywordlist.X_Axis = (int)(this.gbWork.Location.X + 463);
                ObjFrmKeywordlist.Y_Axis = (int)(this.gbWork.Location.Y - 20);

                ObjFrmKeywordlist.W_Width = 300;
                ObjFrmKeywordlist.H_Height = 350;

                ObjFrmKeywordlist.ShowDialog();
                selItem = ObjFrmKeywordlist.SelItem;
                txtDrawnOn.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like txtDrawnOn_KeyDown but uses keyword group 13 and places the popup 585 to the
        /// right of gbWork.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            Weldano.AmisysItem selItem;
            try
            {
                frmList ObjFrmKeywordlist = new frmList();
                ObjFrmKeywordlist.strKeyCode = "Branch";
                ObjFrmKeywordlist.intKeyNo = 13;
                if ((e.KeyValue) >= 65 && (e.KeyValue) <= 90)
                {
                    ObjFrmKeywordlist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> objcoll = new List<ABM6_Item.Keyword>();
                objcoll = Program.ObjKeywordDL.FillList(13);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < objcoll.Count; i++)
                {
                    Myitems.Add(new AmisysItem(objcoll[i].KeyValue__Z_KeyValue, objcoll[i].GrpNo__Z_GrpNo));
                }
                ObjFrmKeywordlist.Myitems = Myitems;
                ObjFrmKeywordlist.X_Axis = (int)(this.gbWork.Location.X + 585);
                ObjFrmKeywordlist.Y_Axis = (int)(this.gbWork.Location.Y - 20);

                ObjFrmKeywordlist.W_Width = 300;
                ObjFrmKeywordlist.H_Height = 350;

                ObjFrmKeywordlist.ShowDialog();
                selItem = ObjFrmKeywordlist.SelItem;
                txtBranch.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like txtDrawnOn_KeyDown but uses keyword group 23 and places the popup 122 above
        /// gbWork.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            Weldano.AmisysItem selItem;
            try
            {
                frmList ObjFrmKeywordlist = new frmList();
                ObjFrmKeywordlist.strKeyCode = "VchFlag";
                ObjFrmKeywordlist.intKeyNo = 23;
                if ((e.KeyValue) >= 65 && (e.KeyValue) <= 90)
                {
                    ObjFrmKeywordlist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> objcoll = new List<ABM6_Item.Keyword>();
                objcoll = Program.ObjKeywordDL.FillList(23);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < objcoll.Count; i++)
                {
                    Myitems.Add(new AmisysItem(objcoll[i].KeyValue__Z_KeyValue, objcoll[i].GrpNo__Z_GrpNo));
                }
                ObjFrmKeywordlist.Myitems = Myitems;
                ObjFrmKeywordlist.X_Axis = (int)(this.gbWork.Location.X + 370);
                ObjFrmKeywordlist.Y_Axis = (int)(this.gbWork.Location.Y - 122);

                ObjFrmKeywordlist.W_Width = 300;
                ObjFrmKeywordlist.H_Height = 350;

                ObjFrmKeywordlist.ShowDialog();
                selItem = ObjFrmKeywordlist.SelItem;
                txtVchFlag.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception w)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Accepts only digits (48–57) and backspace (8); any other key is dropped.
                if (((e.KeyChar < 48 || e.KeyChar > 57) & e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception w) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + w.Message + " Source : " + w.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void frmIncomeNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resets the selection ids held on the shared Program.oGlobal object when the form
            // closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A fresh instance is stored, so the next opening starts with SaveFlag "New", IncomeId
            // 0 and a new IncomeDL.
            Program.frmZIncomesNew = new ABM_6.Forms.Voucher.frmIncomeNew();
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // Fetches a new number only under date-wise numbering. This also fires when code sets
            // the date in Activated and Fill_ControlsWithData.
            if (blnDateWiseNumber)
            {
                Get_VchNo();
            }
        }

    }

}
