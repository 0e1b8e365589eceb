/*
 * Handles entering a new journal voucher or editing an existing one, where one amount moves
 * between a debit account and a credit account. On first activation the form works out whether
 * numbering depends on the date, then fetches the next voucher number for a new entry. The two
 * account pickers load every account when opened and show the chosen account's closing balance
 * beside it. Save runs the checks, copies the controls into the shared ObjJournal through
 * Set_DataObject and saves it through ObjJournalDL. A saved new entry clears the form for the next
 * one, a saved edit closes the form, and either may be printed. Edit mode expects SaveFlag "Edit"
 * and a JournalId loaded through Fill_ControlsWithData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ABM_6.MDI;
using ABM6_Voucher.DataLayer;
using ABM6_Account;
using LorraTor;
using System.Linq;
using ObbeNix;
using ABM6_Voucher;
using ABM6_Item;
using ABM_6.Reports.Master;
namespace ABM_6.Forms.Voucher
{
    public partial class frmJournalNew : Form
    {
        //Save Flag
        public string SaveFlag = "New";
        /// <summary>
        /// Id of the voucher being edited. Fill_ControlsWithData reads this record, and
        /// Validate_RcptNo is given it along with the voucher number.
        /// </summary>
        public long JournalId;
        /// <summary>
        /// Shared by the fill, build and save steps. After Fill_ControlsWithData it holds the
        /// stored record, so any property that Set_DataObject does not assign keeps its read value
        /// when saved.
        /// </summary>
        private Journal ObjJournal = new Journal();
        /// <summary>
        /// Every data call on the form goes through this one instance.
        /// </summary>
        private JournalDL ObjJournalDL = new JournalDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// True when the company's voucher number format holds a day, month or year letter. Set
        /// only in the Activated handler, and it decides whether month and day are passed to the
        /// numbering and duplicate checks.
        /// </summary>
        private bool blnDateWiseNumber = false;
        /// <summary>
        /// Limits the Activated set-up to the first activation, because Activated fires again each
        /// time the form regains focus.
        /// </summary>
        private bool blnActivatedOnce = false;
        string LogMessage;
        /// <summary>
        /// Both use "T" and "F". Dateflag "T" means a real bank date was loaded, so an edit writes
        /// it back. ReturnFlag "T" makes a successful new save close the form, leaving the flag as
        /// "Save".
        /// </summary>
        public string Dateflag = "F"; public string ReturnFlag = "F";
        public frmJournalNew()
        {

            InitializeComponent();
        }

        /// <summary>
        /// Checks run in order: voucher number, debit account, credit account, then the date
        /// licence check. The first failure shows a warning, focuses the control at fault and
        /// returns false. An exception also gives false.
        /// </summary>
        private bool ValidateNew()
        {
            try
            {
                bool flag = true;
                // An empty box or the exact text "0" is refused. The KeyPress filter lets only
                // digits into this box, and MaxLength 5 keeps the value at most 99999.
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return flag = false;
                }


                if (alstDebit.SelText == "")
                {
                    MessageBox.Show("Please Select Debit", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstDebit.Focus();
                    return flag = false;
                }
                if (alstCredit.SelText == "")
                {
                    MessageBox.Show("Please Select Credit", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCredit.Focus();
                    return flag = false;
                }
                string errmsg = "";

                // The helper fills errmsg through the ref parameter when it refuses the date, and
                // that text is what the user sees.
                if (MyString.Validate_Date_License(dtpDate.Value, ref errmsg) == false)
                {
                    MessageBox.Show(errmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return flag = false;
                }



                return flag;
            }
            catch (Exception ex)
            {
                // Example of the logged text: "Err ~ frmJournalNew ~  ValidateNew()  :   <message>
                // Source : <source>". Every catch block in this form builds the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        //Save Form
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Stays 0 if neither the New path nor the Edit path saves, and that 0 is what the
            // print step then receives.
            long Id = 0;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                if (ValidateNew() == false)
                {
                    return;
                }
                // The amount box accepts only digits and one dot, so its text converts to a
                // number. A lone "." does not convert, and the catch block below reports that
                // failure.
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
                // Stay zero unless numbering is date-wise, so the duplicate check then covers the
                // number alone. For example, 14/08 under date-wise numbering passes month 8 and
                // day 14.
                int day = 0;
                int month = 0;
                if (blnDateWiseNumber == true)
                {
                    month = dtpDate.Value.Month;
                    day = dtpDate.Value.Day;
                }
                int rcptno = int.Parse(txtRcptNo.Text.ToString());
                // A false result means the number is already taken, and the save stops here.
                bool Flag = ObjJournalDL.Validate_RcptNo(rcptno, JournalId, month, day);
                if (Flag == false)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return;
                }
                if (SaveFlag == "New")
                {
                    // Both pickers list the same accounts, so comparing their selected ids is what
                    // stops an entry from debiting and crediting one account.
                    if (alstDebit.SelId == alstCredit.SelId)
                    {
                        MessageBox.Show("Credit A/C And Debit A/C Can Not be Same", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                        return;
                    }
                    //InsertData In Code........
                    Set_DataObject();
                    // The returned id is kept so the optional print step can find the saved
                    // voucher.
                    Id = ObjJournalDL.Save(ObjJournal, SaveFlag);

                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // Clearing ends in Get_VchNo, so the next number is ready for another entry.
                    // The date is left as it was.
                    Clear_Fields();
                    dtpDate.Focus();
                    // Set by whoever opened the form when they want it to close after one new
                    // save.
                    if (ReturnFlag == "T")
                    {
                        ReturnFlag = "Save";
                        this.Close();
                    }

                }
                else if (SaveFlag == "Edit")
                {

                    if (alstDebit.SelId == alstCredit.SelId)
                    {
                        MessageBox.Show("Credit A/C And Debit A/C Can Not be Same", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                        return;
                    }
                    //UpdateData In Code........
                    Set_DataObject();
                    Id = ObjJournalDL.Save(ObjJournal, SaveFlag);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    // The form closes after an update, but the print prompt below still runs,
                    // using the Id returned by Save.
                    this.Close();

                }
                string printflag = "T";
                // The default "F" means no prompt is shown. Any other stored value lets the user
                // choose to print.
                printflag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JournalList", "PrintFlag", "F");
                if (printflag != "F")
                {
                    var result = MessageBox.Show("Do you Want To Print Journal", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            Direct_Print_AfterSave(Id, printflag);
                            break;
                        case DialogResult.No:
                            break;

                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } 
        /// <summary>
        /// Sets the JN prefix and type text, then asks the data layer for the next number, passing
        /// the date's month and day only under date-wise numbering. For example, if the next number
        /// is 12, both number boxes show 12 and the full number is "JN-" followed by
        /// GetVoucherNumber(12, date).
        /// </summary>
        public void Get_VchNo()
        {
            try
            {
                txtPVoucherType.Text = "JN";
                txtVType.Text = "Journal";
                int day = 0;
                int month = 0;
                if (blnDateWiseNumber == true)
                {
                    month = dtpDate.Value.Month;
                    day = dtpDate.Value.Day;
                }

                // Setting this text also raises txtRcptNo_TextChanged, which fills the same two
                // boxes in the same way before the lines below run.
                txtRcptNo.Text = Convert.ToInt32(ObjJournalDL.GetVchNo(month, day)).ToString();
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int VNo = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "JN-" + ObjJournalDL.GetVoucherNumber(VNo, dtpDate.Value);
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
        /// Rebuilds this machine's report rows for the saved voucher, then either sends Voucher.rpt
        /// straight to the printer or opens it in the viewer, following the Print Preview box.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // Removes this machine's earlier rows first, so the report holds only the voucher
                // inserted next.
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                char LogoFlag = 'Y';
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "JOURNAL", LogoFlag);
                string ReportName = "Voucher.rpt";
                rptViewerCustomer oCForm1 = new rptViewerCustomer();
                oCForm1.ReportName = ReportName.ToString();
                oCForm1.ReportPath = Program.oGlobal.RptPath;
                oCForm1.ParameterFieldCount = 3;

                // Only the first slot is filled, with the machine id, although the report is given
                // a parameter count of 3.
                string[] param = new string[10];
                param[0] = Program.oGlobal.MacId.ToString();
                // Unchecked means a direct print with no window. Checked opens the viewer with the
                // same machine id as its first item.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, param);
                }
                else
                {
                    oCForm1.item[0] = Program.oGlobal.MacId.ToString();
                    oCForm1.Show();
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
        /// Copies every editable control into ObjJournal just before ObjJournalDL.Save. User, year
        /// and modified time are stamped each time, while the entry time is stamped only for a new
        /// voucher.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjJournal.UserId__V_UserId = Program.UserId;
                ObjJournal.Year__V_Year = Program.CurrentYear;

                // A new voucher has an empty hidden id box and is sent as id 0. An edit carries
                // the id that Fill_ControlsWithData loaded.
                if (txtid.Text == "")
                    ObjJournal.ID__V_Id = 0;
                else
                    ObjJournal.ID__V_Id = Convert.ToInt64(txtid.Text);

                if (SaveFlag == "New")
                {
                    ObjJournal.EntryDate__V_EntryDate = DateTime.Now;
                }
                ObjJournal.ModifiedDate__V_ModifiedDate = System.DateTime.Now;
                ObjJournal.VchNo__V_VchNo = Convert.ToInt32(txtRcptNo.Text);
                ObjJournal.VchFlag__V_VchFlag = (txtVchFlag.Text);
                ObjJournal.Prefix__V_Prefix = txtPVoucherType.Text;
                ObjJournal.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjJournal.VoucherType__V_Type = txtVType.Text;
                // Taking the date part drops the time of day, leaving only the calendar date. For
                // example, 05/03/2024 14:20 is stored as 05/03/2024 00:00.
                ObjJournal.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjJournal.CreditAccountId = alstCredit.SelId; ;
                ObjJournal.DebitAccountId = alstDebit.SelId;
                
                // The bank date is written only when editing a voucher that already had one.
                // Otherwise the hidden picker's value never reaches the object.
                if (SaveFlag == "Edit")
                {
                    if (Dateflag == "T")
                    {
                        ObjJournal.BankDate__V_BankDate = dtpbankdate.Value.Date;
                    }
                }
                // Safe to convert because btnSave_Click has already checked that this text holds a
                // number above zero.
                ObjJournal.VoucherAmount = Convert.ToDouble(txtAmt.Text);
                ObjJournal.Remarks__V_Remarks = txtRemarks.Text;
                ObjJournal.RefNo__V_RefNo = txtRefNo.Text;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties the inputs and both account pickers, then fetches a fresh voucher number.
        /// Clearing the number box first raises TextChanged, which empties the formatted number
        /// until Get_VchNo refills it.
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
                alstCredit.Clear();
                alstDebit.Clear();
                txtRefNo.Text = "";
                Get_VchNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the theme and user rights only. Numbering, the date and the print preview
        /// setting are set up later, in the Activated handler.
        /// </summary>
        private void frmJournalNew_Load(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

                // Applies the user's rights to the form's controls. The Activated handler repeats
                // this on the form's first activation.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees every key before the focused control does.
        /// </summary>
        private void frmJournalNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Escape (27) makes Cancel the form's cancel button, so Escape closes the form.
                if (e.KeyChar == 27)
                {
                    this.CancelButton = btnCancel;
                }
                // Enter (13) is turned into Tab, so Enter moves the focus to the next field in tab
                // order.
                if (e.KeyChar == 13)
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
        /// Loads the record for JournalId and shows it in the controls, replacing ObjJournal with
        /// the record that was read. Any read failure is reported and leaves the controls as they
        /// were.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                ObjJournal = ObjJournalDL.Read(JournalId);

                txtid.Text = Convert.ToInt64(ObjJournal.ID__V_Id).ToString();
                // The date is set before the number boxes. If ValueChanged fetches a new number
                // under date-wise numbering, the stored numbers written next replace it.
                dtpDate.Value = Convert.ToDateTime(ObjJournal.VoucherDate__V_Date.ToString());
                txtPvoucherNo.Text = ObjJournal.VchNo2__V_VchNo2.ToString();
                // Setting this raises TextChanged, which rewrites txtPvoucherNo and txtRcptNumber.
                // The next line then puts back the stored full voucher number.
                txtRcptNo.Text = ObjJournal.VchNo__V_VchNo.ToString();
                txtRcptNumber.Text = ObjJournal.VoucherNo__V_VoucherNo.ToString();
                alstCredit.SelId = int.Parse(ObjJournal.CreditAccountId.ToString());
                alstCredit.SelText = ObjJournal.CreditAccountName;
                alstDebit.SelId = int.Parse(ObjJournal.DebitAccountId.ToString());
                alstDebit.SelText = ObjJournal.DebitAccountName;
                txtVchFlag.Text = ObjJournal.VchFlag__V_VchFlag;
                // An unset BankDate has the default DateTime value. Only a real bank date sets
                // Dateflag, so only then is it saved again on edit.
                if (ObjJournal.BankDate__V_BankDate.Date != DateTime.MinValue)
                {
                    dtpbankdate.Value = ObjJournal.BankDate__V_BankDate;
                    Dateflag = "T";
                }
                txtAmt.Text = Convert.ToDouble(ObjJournal.Amount__V_Amt).ToString();
                txtRemarks.Text = ObjJournal.Remarks__V_Remarks;
                txtRefNo.Text = ObjJournal.RefNo__V_RefNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies only the accounts, amount and remark from the given journal. The number, date,
        /// reference and the form's own ObjJournal stay unchanged, because the parameter hides that
        /// field.
        /// </summary>
        public void Fill_Controls(Journal ObjJournal)
        {
            try
            {
                alstCredit.SelId = int.Parse(ObjJournal.CreditAccountId.ToString());
                alstCredit.SelText = ObjJournal.CreditAccountName;
                alstDebit.SelId = int.Parse(ObjJournal.DebitAccountId.ToString());
                alstDebit.SelText = ObjJournal.DebitAccountName;
                txtAmt.Text = Convert.ToDouble(ObjJournal.Amount__V_Amt).ToString();
                txtRemarks.Text = ObjJournal.Remarks__V_Remarks;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Raised when the debit picker opens. It places the popup list, then loads every account
        /// as name and id pairs, so SelId becomes the chosen account's id.
        /// </summary>
        private void alstJournal_ShowList()
        {
            try
            {
                // With the designer layout (group box at 6,44 and picker at Y 216), the list opens
                // at X 396, Y 546, with a size of 325 by 350.
                alstDebit.X_Axis = this.gbWork.Location.X + 390;
                alstDebit.Y_Axis = this.alstDebit.Location.Y + 330;
                alstDebit.W_Width = 325;
                alstDebit.H_Height = 350;
                List<ABM6_Account.Account> ObjList = new List<ABM6_Account.Account>();

                // Empty arguments are passed for every filter, and the result fills the list. The
                // credit picker loads the same call.
                ObjList = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<AmisysItem> aItems = new List<AmisysItem>();
                for (int i = 0; i < ObjList.Count; i++)
                {
                    aItems.Add(new AmisysItem(ObjList[i].Name__AM_AccName, ObjList[i].Id__AM_AccId));
                }
                alstDebit.Items = aItems;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same as the debit handler, but with the list's Y taken from the group box: 44 + 210 =
        /// 254 with the designer layout.
        /// </summary>
        private void alstCredit_ShowList()
        {
            try
            {
                alstCredit.X_Axis = this.gbWork.Location.X + 390;
                alstCredit.Y_Axis = this.gbWork.Location.Y + 210;
                alstCredit.W_Width = 325;
                alstCredit.H_Height = 350;
                List<ABM6_Account.Account> ObjList = new List<ABM6_Account.Account>();
                ObjList = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<AmisysItem> aItems = new List<AmisysItem>();
                for (int i = 0; i < ObjList.Count; i++)
                {
                    aItems.Add(new AmisysItem(ObjList[i].Name__AM_AccName, ObjList[i].Id__AM_AccId));
                }
                alstCredit.Items = aItems;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through only digits (48 to 57), backspace (8) and a single dot (46). For example,
        /// with "12.5" in the box, a second "." is blocked but "0" is allowed.
        /// </summary>
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once the text contains a dot, a dot is no longer accepted.
                if (txtAmt.Text.Contains('.') == true)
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmJournalNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Runs its set-up only on the first activation. The log line above the guard is still
        /// written every time.
        /// </summary>
        private void frmJournalNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivatedOnce) return;
                blnActivatedOnce = true;
                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                string Numberflag = "";
                // Any day, month or year letter, in either case, turns on date-wise numbering. The
                // default "00000" holds none, so it leaves numbering plain.
                Numberflag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");
                if (Numberflag.Contains("M") == true || Numberflag.Contains("m") == true || Numberflag.Contains("Y") == true || Numberflag.Contains("y") == true || Numberflag.Contains("D") == true || Numberflag.Contains("d") == true)
                {
                    blnDateWiseNumber = true;
                }
                this.CancelButton = btnCancel;
                // A new voucher starts on today's date. With date-wise numbering this raises
                // ValueChanged, which fetches a new number.
                if (SaveFlag == "New")
                {
                    dtpDate.Value = DateTime.Now;
                }
                dtpDate.Focus();
                // For a new voucher this clears the inputs and calls Get_VchNo, so the number
                // matches the date just set, whether or not ValueChanged already fetched one.
                if (SaveFlag == "New")
                {
                    Clear_Fields();
                }
                txtVType.Text = "Journal";
                txtPVoucherType.Text = "JN";
                dtpDate.Focus();
                string printpreview = "";
                // Print Preview starts checked unless the company setting holds a value other than
                // "T".
                printpreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JournalList", "PrintPreview", "T");
                if (printpreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                this.WindowState = FormWindowState.Maximized;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the two number displays in step with the typed number. For example, typing 7 shows
        /// 7 in txtPvoucherNo and "JN-" plus GetVoucherNumber(7, date) in txtRcptNumber. Emptying
        /// the box empties both.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int VNo = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "JN-" + ObjJournalDL.GetVoucherNumber(VNo, dtpDate.Value);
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
        /// Any key pressed in the flag box opens a modal list of keyword group 23 instead of
        /// typing. The chosen item's text goes into the box, and the focus moves on.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem aitem;
                frmList oForm1 = new frmList();
                oForm1.strKeyCode = "VchFlag";
                oForm1.intKeyNo = 23;
                // Only letter keys A to Z (65 to 90) pass their key name on as the list's starting
                // text. Other keys open the list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oForm1.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ObjList = new List<ABM6_Item.Keyword>();
                // Each keyword adds its value as the shown text and its group number as the item's
                // id.
                ObjList = Program.ObjKeywordDL.FillList(23);
                List<AmisysItem> aItems = new List<AmisysItem>();
                for (int i = 0; i < ObjList.Count; i++)
                {
                    aItems.Add(new AmisysItem(ObjList[i].KeyValue__Z_KeyValue, ObjList[i].GrpNo__Z_GrpNo));
                }
                oForm1.Myitems = aItems;
                oForm1.X_Axis = gbWork.Location.X + 390;
                oForm1.Y_Axis = gbWork.Location.Y - 100; ;
                oForm1.W_Width = 300;
                oForm1.H_Height = 350;
                // Blocks until the list closes, and SelItem is read only after that.
                oForm1.ShowDialog();
                aitem = oForm1.SelItem;
                txtVchFlag.Text = aitem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits and backspace only, so int.Parse at save time gets digit-only text.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the selected ids shared through Program.oGlobal to 0. Program.frmZJournalNew is
        /// then replaced by a fresh instance, so the next open starts with SaveFlag "New" and
        /// blnActivatedOnce false.
        /// </summary>
        private void frmJournalNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJournalNew = new frmJournalNew();
        }

        /// <summary>
        /// Shows the closing balance and its sign for the selected debit account. When SelId is 0
        /// or no row is found, the box shows "0 " (zero and a space).
        /// </summary>
        private void alstDebit_SelIndexChanged()
        {
            try
            {

                DataTable dt = new DataTable();
                double clsgbal = 0; string clsgbalFlag = "";
               
                if (alstDebit.SelId > 0)
                {
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstDebit.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        // A null column value in a DataRow comes back as DBNull, and its text is
                        // "", so the empty-string test is what skips a missing value.
                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            clsgbal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dt.Rows[0]["AB_ClosingSign"] != null && dt.Rows[0]["AB_ClosingSign"].ToString() != "")
                        {
                            clsgbalFlag = dt.Rows[0]["AB_ClosingSign"].ToString();
                        }

                    }
                }
                // For example, a closing value of 2500.5 with sign text S is shown as "2500.5 S".
                this.txtIncomecClsgBal.Text = clsgbal.ToString() + " " + clsgbalFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Same lookup as the debit handler, but the result goes into the box beside the credit
        /// picker. Any exception here is dropped without a message.
        /// </summary>
        private void alstCredit_SelIndexChanged()
        {
            try
            {
                DataTable dt = new DataTable();
                double clsgbal = 0; string clsgbalFlag = "";

                if (alstCredit.SelId > 0)
                {
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstCredit.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            clsgbal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dt.Rows[0]["AB_ClosingSign"] != null && dt.Rows[0]["AB_ClosingSign"].ToString() != "")
                        {
                            clsgbalFlag = dt.Rows[0]["AB_ClosingSign"].ToString();
                        }

                    }
                }
                this.txtReceiptClsgBal.Text = clsgbal.ToString() + " " + clsgbalFlag;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Under date-wise numbering, each date change fetches the number for the new day. With
        /// plain numbering the number, and the full number built from the date, stay as they are.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            if (blnDateWiseNumber == true)
            {
                Get_VchNo();
            }
        }
    }
}
