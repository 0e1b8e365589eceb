/*
 * Enters or edits one credit-note voucher: a credit account, a debit account, a taxable amount
 * with GST split by HSN code and state, a voucher number, a flag, a reference and remarks. It
 * saves the voucher through CreditNoteDL and can print it afterwards. On first activation the form
 * reads the number format from the company INI, clears itself and fetches the next voucher number;
 * Fill_ControlsWithData instead loads the record named by CreditId. Change handlers form a chain:
 * the taxable amount and percentage boxes drive GST_Fuction, whose writes into the amount boxes
 * drive txtcgstAmt_TextChanged, which keeps total GST and net amount in step. Saving validates,
 * checks the number is free, copies controls into the shared ObjCreditNote through Set_DataObject,
 * then resets the form (New) or closes it (Edit).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM6_Item;
using ObbeNix;
using ClassLibrary1;
using ABM6_reference;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;

namespace ABM_6.Forms.Voucher
{
    public partial class frmCreditNoteNew : Form
    {
        /// <summary>
        /// Set during the first Activated when the INI number format contains a month, year or day
        /// letter; while true, voucher numbers are fetched and checked per month and day of
        /// dtpDate, otherwise month and day are passed as 0.
        /// </summary>
        private bool blnDateWiseNumber = false;
        /// <summary>
        /// Result flag of Set_DataObject: set true on entry and false in its catch, so
        /// btnSave_Click can stop before saving when any control value fails to convert.
        /// </summary>
        private bool blnDataObjectSet = false;
        /// <summary>
        /// Guards Activated so the theme, rights, INI reads and Clear_Fields run only the first
        /// time; a fresh form instance starts with it false again.
        /// </summary>
        private bool blnActivatedOnce = false;

        /// <summary>
        /// Record built by Set_DataObject and handed to Save. The same object is reused across
        /// saves, and Fill_ControlsWithData replaces it with the record it reads, so fields this
        /// form does not write keep their earlier values.
        /// </summary>
        CreditNote ObjCreditNote = new CreditNote();
        /// <summary>
        /// Data layer used for numbering, the duplicate check, reading and saving; created once per
        /// form from Program.MyCmp2 and Program.oGlobal.
        /// </summary>
        CreditNoteDL ObjCreditNoteDL = new CreditNoteDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// "New" saves and resets the form for another entry; "Edit" saves and closes. Any other
        /// value skips both save branches. It also decides whether EntryDate is stamped and whether
        /// Activated clears the form.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Passed to Validate_RcptNo with the number and used by Fill_ControlsWithData to read the
        /// record; it defaults to 0.
        /// </summary>
        public long CreditId;
        /// <summary>
        /// Holds the last message shown or logged; each catch block formats it as Err ~ form ~
        /// method : message Source : source.
        /// </summary>
        private string LogMessage;

        /// <summary>
        /// Passed to every Save call along with the record.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();

        public frmCreditNoteNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks the required fields in order and stops at the first failure, showing a warning
        /// and moving focus to that control. Returns true only when all checks pass; any exception,
        /// such as double.Parse on an empty or non-numeric taxable amount, is shown, logged and
        /// treated as a failure.
        /// </summary>
        private bool ValidateNew()
        {
            try
            {
                bool ret = true;
              
                // A receipt number of exactly "0" is refused as well as an empty box.
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return ret = false;
                }

                if (alstCredit.SelText == "")
                {
                    MessageBox.Show("Please Select Credit", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCredit.Focus();
                    return ret = false;
                }
                if (alstDebit.SelText == "")
                {
                    MessageBox.Show("Please Select Debit", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstDebit.Focus();
                    return ret = false;
                }
                // txtAmt is disabled, so its text comes from txtcgstAmt_TextChanged, Clear_Fields
                // or Fill_ControlsWithData rather than from typing.
                if (txtAmt.Text == "")
                {
                    MessageBox.Show("Enter Account Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtAmt.Focus();
                    return ret = false;
                }
                // The taxable amount, not the net amount, is what must be above zero; 0 is refused
                // here.
                if (double.Parse(txtTaxableAmt.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Amount must be greter then Zero.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtTaxableAmt.Focus();
                    return ret = false;
                }            


                string msg = "";
                // The license date check fills msg with the text to show when the voucher date is
                // refused.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref msg) == false)
                {
                    MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return ret = false;
                }
                return ret;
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
        /// Save flow: validate, reject equal accounts, check the number is free, build the record,
        /// save, report, then offer printing. Each early return leaves the form as it was, so the
        /// user can correct it and press Save again.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
              

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                string PrintFlg = "T";
                long i=0;
                if (ValidateNew() == false)
                {
                    return;
                }

                // Compares the selected account ids, not the shown names.
                if (alstDebit.SelId == alstCredit.SelId)
                {
                    MessageBox.Show("Credit A/C And Debit A/C Can Not be Same", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                #region Duplication Check

                // Month and day stay 0 unless numbering is date-wise; for 15 March with date-wise
                // numbering, Validate_RcptNo receives month 3 and day 15.
                int DayNo = 0;
                int MonthNo = 0;
                if (blnDateWiseNumber)
                {
                    MonthNo = dtpDate.Value.Month;
                    DayNo = dtpDate.Value.Day;
                }
                // With MaxLength 5 the value is at most 99999, so int.Parse cannot overflow; a
                // non-digit value makes it throw into the catch below.
                int Rcptno = int.Parse(txtRcptNo.Text.ToString());

                // A false result is treated as the number already being taken.
                bool blnDup = ObjCreditNoteDL.Validate_RcptNo(Rcptno, CreditId, MonthNo, DayNo);
                if (blnDup == false)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return;
                }

                #endregion




                if (SaveFlag == "New")
                {
                    if (alstDebit.SelId == alstCredit.SelId)
                    {
                        MessageBox.Show("Credit A/C And Debit A/C Can Not be Same", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Set_DataObject reports failure through blnDataObjectSet rather than by
                    // throwing, so the flag must be checked before saving.
                    Set_DataObject();
                    if (blnDataObjectSet == false) return;

                    // Save's return value is kept in i and later passed to Direct_Print_AfterSave
                    // as the voucher id to print.
                    i =ObjCreditNoteDL.Save(ObjCreditNote, SaveFlag,ObjreferenceMLst);
                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // Clear_Fields also fetches the next voucher number, so the form is ready for
                    // the following entry.
                    Clear_Fields();
                    dtpDate.Focus();

                }

                else if (SaveFlag == "Edit")
                {
                    if (alstDebit.SelId == alstCredit.SelId)
                    {
                        MessageBox.Show("Credit A/C And Debit A/C Can Not be Same", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    Set_DataObject();
                    if (blnDataObjectSet == false) return;
                    i = ObjCreditNoteDL.Save(ObjCreditNote, SaveFlag, ObjreferenceMLst);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    // The form closes here but the method continues, so the print prompt below
                    // still appears after an edit.
                    Close();
                }

                // Any PrintFlag value other than "F", which is also the default when the key is
                // missing, leads to the print prompt.
                PrintFlg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "CreditNoteList", "PrintFlag", "F");
                if (PrintFlg != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print CreditNote", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            Direct_Print_AfterSave(i, PrintFlg);
                            break;
                        case DialogResult.No:
                            break;
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        
        /// <summary>
        /// Fills the prefix and type boxes and asks the data layer for the next number, scoped to
        /// the month and day of dtpDate when numbering is date-wise. Writing txtRcptNo fires
        /// txtRcptNo_TextChanged, which already sets txtPvoucherNo and txtRcptNumber; the lines
        /// after it write the same values again. For example, a next number of 12 gives txtRcptNo
        /// "12" and txtRcptNumber "CN-" followed by GetVoucherNumber(12, date).
        /// </summary>
        public void Get_VchNo()
        {
            try
            {
                txtPVoucherType.Text = "CN";
                txtVType.Text = "Credit";
                int DayNo = 0;
                int MonthNo = 0;
                if (blnDateWiseNumber)
                {
                    MonthNo = dtpDate.Value.Month;
                    DayNo = dtpDate.Value.Day;
                }
                txtRcptNo.Text = (Convert.ToInt32(ObjCreditNoteDL.GetVchNo(MonthNo, DayNo))).ToString();
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int no = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "CN-" + ObjCreditNoteDL.GetVoucherNumber(no, dtpDate.Value);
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
        /// Prints the voucher with the given id through Voucher.rpt. Report rows for this machine's
        /// MacId are deleted first, then the voucher is inserted with type CREDIT and flag 'Y', and
        /// the report takes MacId as its first parameter. With Print Preview unchecked it goes
        /// straight to the printer; otherwise the viewer form is shown.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);

                char Flag = 'Y';

                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "CREDIT", Flag);

                string RptName = "Voucher.rpt";

                Reports.Master.rptViewerCustomer frmRptVoucher = new Reports.Master.rptViewerCustomer();
                frmRptVoucher.ReportName = RptName.ToString();
                frmRptVoucher.ReportPath = Program.oGlobal.RptPath;
                frmRptVoucher.ParameterFieldCount = 3;

                // Only the first of the ten slots is filled; three parameters are declared for the
                // report.
                string[] RptArr = new string[10];
                RptArr[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, RptArr);
                }
                else
                {
                    frmRptVoucher.item[0] = Program.oGlobal.MacId.ToString();
                    frmRptVoucher.Show();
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
        /// Copies the controls into ObjCreditNote. EntryDate is stamped only for New, while
        /// ModifiedDate, user and year are set on every call. A conversion failure anywhere leaves
        /// blnDataObjectSet false and the record only partly filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                blnDataObjectSet = true;
                if (SaveFlag == "New")
                {
                    ObjCreditNote.EntryDate__V_EntryDate = DateTime.Now;
                }
                ObjCreditNote.ModifiedDate__V_ModifiedDate = DateTime.Now;
                ObjCreditNote.UserId__V_UserId = Program.UserId;
                ObjCreditNote.Year__V_Year = Program.CurrentYear;



                // An empty hidden id box means a new record with Id 0; Fill_ControlsWithData puts
                // the stored id there for edits.
                if (txtid.Text == "") ObjCreditNote.ID__V_Id = 0; else ObjCreditNote.ID__V_Id = Convert.ToInt64(txtid.Text);
                ObjCreditNote.Prefix__V_Prefix = txtPVoucherType.Text;
                // int.Parse throws on a non-numeric number, which the catch turns into
                // blnDataObjectSet = false.
                ObjCreditNote.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjCreditNote.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjCreditNote.VoucherType__V_Type = txtVType.Text;
                // Taking the date part drops the time of day.
                ObjCreditNote.VoucherDate__V_Date =dtpDate.Value.Date;

                Program.oGlobal.objLog.WriteLog("Vocher Date " + ObjCreditNote.VoucherDate__V_Date.ToString());


                ObjCreditNote.VchFlag__V_VchFlag = txtVchFlag.Text;

                ObjCreditNote.CreditAccountId = alstCredit.SelId;
                ObjCreditNote.DebitAccountId = alstDebit.SelId;
                ObjCreditNote.RefNo__V_RefNo = txtRefNo.Text;

                // Each tax amount is copied only when its box is not empty; an empty box leaves
                // whatever value the record already held.
                if(txtTaxableAmt.Text != "")
                {
                    ObjCreditNote.TaxableAmt__V_TaxableAmt = Convert.ToDouble(txtTaxableAmt.Text);
                }
                if (txtcgstAmt.Text != "")
                {
                    ObjCreditNote.CGSTAmt__V_CGSTAmt = Convert.ToDouble(txtcgstAmt.Text);
                }
                if (txtsgstAmt.Text != "")
                {
                    ObjCreditNote.SGSTAmt__V_SGSTAmt = Convert.ToDouble(txtsgstAmt.Text);
                }
                if (txtigstAmt.Text != "")
                {
                    ObjCreditNote.IGSTAmt__V_IGSTAmt = Convert.ToDouble(txtigstAmt.Text);
                }
                if (txtTotalGST.Text != "")
                {
                    ObjCreditNote.GSTAmt__V_GSTAmt = Convert.ToDouble(txtTotalGST.Text);
                }

                // txtAmt is parsed without an empty check, so an empty box throws and fails the
                // whole set-up.
                ObjCreditNote.CustomerAmount = Convert.ToDouble(txtAmt.Text);
                // CashBankAmount is the customer amount less Account2Amt to Account5Amt, which
                // this form never writes; with those at 0, an amount of 1180 gives 1180.
                ObjCreditNote.CashBankAmount = ObjCreditNote.CustomerAmount - ObjCreditNote.Account2Amt - ObjCreditNote.Account3Amt - ObjCreditNote.Account4Amt - ObjCreditNote.Account5Amt;
                ObjCreditNote.Remarks__V_Remarks = txtRemarks.Text;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                blnDataObjectSet = false;
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Blanks the entry boxes and account pickers, then fetches a fresh voucher number. The HSN
        /// code, GST percentages, GST state code and date are left as they are.
        /// </summary>
        public void Clear_Fields()
        {
            try
            {
                txtid.Text = "";
                txtRcptNo.Text = "";
             
                txtAmt.Text = "";
                // Blanking the taxable amount fires GST_Fuction and txtcgstAmt_TextChanged, which
                // write 0 back into the tax, total and amount boxes. The following lines blank the
                // tax amounts again, and blanking txtTotalGST makes its own handler write 0, so
                // txtTotalGST and txtAmt end showing 0.
                txtTaxableAmt.Text = "";
                txtsgstAmt.Text = "";
                txtigstAmt.Text = "";
                txtcgstAmt.Text = "";
                txtTotalGST.Text = "";
                txtRemarks.Text = "";
                txtVchFlag.Text = "";
                alstCredit.Clear();
                alstDebit.Clear();
                txtVchFlag.Text = "";
                txtRefNo.Text = "";

                Get_VchNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        

        /// <summary>
        /// Applies the theme and user rights; Activated applies them again on its first run.
        /// </summary>
        private void frmCreditNoteNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       /// <summary>
       /// Loads the record for CreditId and shows it. Order matters because of the change handlers:
       /// setting dtpDate can fetch a new number when numbering is date-wise, and setting txtRcptNo
       /// rewrites txtPvoucherNo and txtRcptNumber, so the stored number and voucher number are
       /// written after them.
       /// </summary>
       public void Fill_ControlsWithData()
        {
            try
            {
                ObjCreditNote = ObjCreditNoteDL.Read(CreditId);

                txtid.Text = Convert.ToInt64(ObjCreditNote.ID__V_Id).ToString(); 
                dtpDate.Value = Convert.ToDateTime(ObjCreditNote.VoucherDate__V_Date.ToString()); 

                // When the next line changes txtRcptNo's text, txtRcptNo_TextChanged replaces this
                // value with VchNo.
                txtPvoucherNo.Text=ObjCreditNote.VchNo2__V_VchNo2.ToString();
                txtRcptNo.Text = ObjCreditNote.VchNo__V_VchNo.ToString();
                txtRcptNumber.Text = ObjCreditNote.VoucherNo__V_VoucherNo.ToString();
                alstCredit.SelId = int.Parse(ObjCreditNote.CreditAccountId.ToString());
                alstCredit.SelText = ObjCreditNote.CreditAccountName;
                txtVchFlag.Text = ObjCreditNote.VchFlag__V_VchFlag;
                alstDebit.SelId = int.Parse(ObjCreditNote.DebitAccountId.ToString());
                alstDebit.SelText = ObjCreditNote.DebitAccountName;

                // Setting the taxable amount reruns GST_Fuction from whatever percentages are
                // showing; the stored CGST, SGST, IGST and total written next replace those
                // computed values.
                txtTaxableAmt.Text = ObjCreditNote.TaxableAmt__V_TaxableAmt.ToString();
                txtcgstAmt.Text = ObjCreditNote.CGSTAmt__V_CGSTAmt.ToString();
                txtsgstAmt.Text = ObjCreditNote.SGSTAmt__V_SGSTAmt.ToString();
                txtigstAmt.Text = ObjCreditNote.IGSTAmt__V_IGSTAmt.ToString();
                txtTotalGST.Text = ObjCreditNote.GSTAmt__V_GSTAmt.ToString();
                // Written last, after the tax handlers have recomputed txtAmt as taxable plus GST,
                // so the stored amount is what stays on screen.
                txtAmt.Text = Convert.ToDouble(ObjCreditNote.Amount__V_Amt).ToString();

                txtRemarks.Text = ObjCreditNote.Remarks__V_Remarks;
                txtRefNo.Text = ObjCreditNote.RefNo__V_RefNo;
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

        /// <summary>
        /// Runs each time the credit list opens: it places the popup relative to gbWork and reloads
        /// every account, with empty filters, as name and id pairs.
        /// </summary>
        private void alstCredit_ShowList()
        {
            try
            {
                alstCredit.X_Axis = gbWork.Location.X + 360;
                alstCredit.Y_Axis = gbWork.Location.Y + 180;
                alstCredit.W_Width = 300;
                alstCredit.H_Height = 330;

                List<ABM6_Account.Account> AccList = new List<ABM6_Account.Account>();
                AccList = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<Weldano.AmisysItem> Items = new List<Weldano.AmisysItem>();


                for (int i = 0; i < AccList.Count; i++)
                {
                    Items.Add(new Weldano.AmisysItem(AccList[i].Name__AM_AccName, AccList[i].Id__AM_AccId));
                }
                alstCredit.Items = Items;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as the credit list, with its own position and size.
        /// </summary>
        private void alstDebit_ShowList()
        {
            try
            {
                alstDebit.X_Axis = gbWork.Location.X + 360;
                alstDebit.Y_Axis = gbWork.Location.Y + 215;
                alstDebit.W_Width = 325;
                alstDebit.H_Height = 350;

                List<ABM6_Account.Account> AccList = new List<ABM6_Account.Account>();
                AccList = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<Weldano.AmisysItem> Items = new List<Weldano.AmisysItem>();


                for (int i = 0; i < AccList.Count; i++)
                {
                    Items.Add(new Weldano.AmisysItem(AccList[i].Name__AM_AccName, AccList[i].Id__AM_AccId));
                }
                alstDebit.Items = Items;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Esc makes btnCancel the form's cancel button; Enter is turned into Tab to step to the
        /// next control.
        /// </summary>
        private void frmCreditNoteNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(27))
                {
                    this.CancelButton = btnCancel;
                }

                if (e.KeyChar == Convert.ToChar(13))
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
        /// Allows digits (48 to 57), backspace (8) and one decimal point (46): once the text
        /// contains ".", a second point is refused. With "12.5" typed, '.' is rejected and '7' is
        /// accepted.
        /// </summary>
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (txtAmt.Text.Contains("."))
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmCreditNoteNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivatedOnce) return;
                blnActivatedOnce = true;
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // With CancelButton set, Esc clicks btnCancel, which closes the form.
                this.CancelButton = btnCancel;
                // Activated runs every time the form regains focus, but this set-up only the
                // first time. The date reset to today and Clear_Fields run only in New mode.
                if (SaveFlag == "New")
                    dtpDate.Value = DateTime.Now;
                dtpDate.Focus();

                // The number format comes from the company INI, default "00000"; any M, Y or D
                // letter in either case turns on date-wise numbering. It is read after dtpDate was
                // set above, so that first date change fetches no number, and before Clear_Fields,
                // whose Get_VchNo then uses the right scope.
                string VNumFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");

                if (VNumFormat.Contains("M") == true || VNumFormat.Contains("m") == true
                     || VNumFormat.Contains("Y") == true || VNumFormat.Contains("y") == true
                     || VNumFormat.Contains("D") == true || VNumFormat.Contains("d") == true)
                {
                    blnDateWiseNumber = true;
                }

                if (SaveFlag == "New")
                { 
                    Clear_Fields();
                }

                txtPVoucherType.Text = "CN";
                txtVType.Text = "Credit";
                this.WindowState = FormWindowState.Maximized;
                dtpDate.Focus();
                chkPrintPreview.Visible = true;
                string PrintOpt = "";
                // PrintPreview defaults to "T"; only the exact value "T" checks the box.
                PrintOpt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "CreditNoteList", "PrintPreview", "T");
                if (PrintOpt == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        private void lblHeader_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps txtPvoucherNo equal to the typed number and rebuilds the display number as "CN-"
        /// plus GetVoucherNumber for that number and dtpDate; an empty box empties txtRcptNumber.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int no = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "CN-" + ObjCreditNoteDL.GetVoucherNumber(no, dtpDate.Value);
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
        /// Any key down opens the voucher-flag picker over keyword group 23. A letter key A to Z
        /// (key values 65 to 90) passes its key name as the starting text. The chosen item's text
        /// goes into the box and focus moves on with Tab.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList frlist = new frmList();
                frlist.strKeyCode = "VchFlag";
                frlist.intKeyNo = 23;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frlist.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstkey = new List<Keyword>();

                lstkey = Program.ObjKeywordDL.FillList(23);

               

                List<Weldano.AmisysItem> lstam = new List<Weldano.AmisysItem>();

                for (int i = 0; i < lstkey.Count; i++)
                {
                    // Each item pairs the keyword's value with its group number.
                    lstam.Add(new Weldano.AmisysItem(lstkey[i].KeyValue__Z_KeyValue, lstkey[i].GrpNo__Z_GrpNo));
                }

                frlist.Myitems = lstam;

                frlist.X_Axis = gbWork.Location.X + 350;
                frlist.Y_Axis = gbWork.Location.Y -100;
                frlist.W_Width = 300;
                frlist.H_Height = 350;


                frlist.ShowDialog();

              

                Weldano.AmisysItem acc;
                acc = frlist.SelItem;
                // SelItem is read before Dispose, so the selection is kept after the dialog is
                // released.
                frlist.Dispose();

                txtVchFlag.Text = acc.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPvoucherNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only digits and backspace pass, so the number box takes no decimal point or sign.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the shared selected customer, item, supplier and agent ids and replaces
        /// Program.frmZCreditNoteNew with a new instance, which starts with SaveFlag "New",
        /// CreditId 0 and blnActivatedOnce false.
        /// </summary>
        private void frmCreditNoteNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId =0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId=0;

            Program.frmZCreditNoteNew = new frmCreditNoteNew();
        }

        /// <summary>
        /// Any exception from either call is dropped without a message or log.
        /// </summary>
        private void txtTaxableAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                GST_Fuction();
                // The amount follows the taxable amount even when no GST box changes.
                txtcgstAmt_TextChanged(sender, e);
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Same digit, backspace and single decimal point filter as txtAmt_KeyPress, applied to the
        /// taxable amount.
        /// </summary>
        private void txtTaxableAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtTaxableAmt.Text.Contains("."))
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

        /// <summary>
        /// Same filter, for the CGST amount box.
        /// </summary>
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtcgstAmt.Text.Contains("."))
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

        /// <summary>
        /// Same filter, for the SGST amount box.
        /// </summary>
        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtsgstAmt.Text.Contains("."))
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

        /// <summary>
        /// Same filter, for the IGST amount box.
        /// </summary>
        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtigstAmt.Text.Contains("."))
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

        /// <summary>
        /// Copies the credit account's GST state code into txtGStateCode when an account with id
        /// above 0 is chosen. alstHSNCode_SelIndexChanged reads that box, so the credit account
        /// should be picked before the HSN code for the split to follow it. With no matching row
        /// the previous code stays.
        /// </summary>
        private void alstCredit_SelIndexChanged()
        {
            if (alstCredit.SelId > 0)
            {
                DataTable dtab = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstCredit.SelId, ref dtab);
                if (dtab.Rows.Count > 0)
                {
                    txtGStateCode.Text = dtab.Rows[0]["AD_GStateCode"].ToString(); 
                }
            }
        }

        private void alstCredit_Scroll(object sender, ScrollEventArgs e)
        {

        }

        /// <summary>
        /// Only date-wise numbering needs a new number when the date moves.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            if(blnDateWiseNumber)
            {
                Get_VchNo();
            }
        }

        /// <summary>
        /// Places the HSN popup relative to gbWork and gives the control Program.MyCmp2 before it
        /// shows its list.
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;

            alstHSNCode.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// Picks the GST split for the chosen HSN code. An empty state code, or one equal to
        /// Program.oGlobal.StateCode, counts as within the state and fills CGST and SGST; any other
        /// code fills IGST. For example, company state 24 with account state 24 gives CGST and
        /// SGST, while account state 27 gives IGST. Exceptions are dropped silently.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                if (alstHSNCode.SelId > 0)
                {
                    bool blnInterState = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        blnInterState = false;
                    }

                    DataTable dt1 = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt1, alstHSNCode.SelId);
                    // With several rows, the last one wins. Only one pair of percentage boxes is
                    // filled here, and the other pair is cleared. Each write
                    // fires txtcgstper_TextChanged, which recomputes the amounts.
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        txtGSTPer.Text = dt1.Rows[i]["HM_GSTPerc"].ToString();

                        if (blnInterState == false)
                        {
                            txtcgstper.Text = dt1.Rows[i]["HT_CGST"].ToString();
                            txtsgstper.Text = dt1.Rows[i]["HT_SGST"].ToString();
                            txtIgstPer.Text = "";
                        }
                        else
                        {
                            txtcgstper.Text = "";
                            txtsgstper.Text = "";
                            txtIgstPer.Text = dt1.Rows[i]["HT_IGST"].ToString();
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }

        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }
        /// <summary>
        /// Recomputes each tax amount as taxable × percent / 100, rounded to 2 places with halves
        /// away from zero, and writes the total. Taxable 1000 at CGST 9 and SGST 9 gives 90, 90,
        /// IGST 0, total 180; taxable 12.5 at 9 gives 1.125, shown as 1.13. Each write into an
        /// amount box fires txtcgstAmt_TextChanged, so txtAmt becomes 1180 in the first example.
        /// Empty percentage boxes count as 0; a non-numeric value is shown and logged.
        /// </summary>
        public void GST_Fuction()
        {

            try {

                double txttaxableamt = 0, txtcgstPer = 0, txtcgstamt = 0,
                        sgstPer = 0, sgstAmt = 0,
                        igstPer = 0, igstAmt = 0;
                    double totalgstamt = 0;


                if (txtTaxableAmt.Text != "")
                {
                    txttaxableamt = double.Parse(txtTaxableAmt.Text.ToString());
                }
                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    txtcgstPer = double.Parse(txtcgstper.Text.ToString());
                }

                txtcgstamt = ((txttaxableamt) * (txtcgstPer) / 100);
                txtcgstamt = Math.Round(txtcgstamt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = txtcgstamt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    sgstPer = double.Parse(txtsgstper.Text.ToString());
                }

                sgstAmt = ((txttaxableamt) * (sgstPer) / 100);
                sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = sgstAmt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    igstPer = double.Parse(txtIgstPer.Text.ToString());
                }
                igstAmt = ((txttaxableamt) * (igstPer) / 100);
                igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = igstAmt.ToString();

                // Summed from the rounded parts, so the total matches the amounts shown.
                totalgstamt = txtcgstamt + sgstAmt + igstAmt;
                txtTotalGST.Text = totalgstamt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Shared by all three percentage boxes, so any rate change reruns the full calculation.
        /// </summary>
        private void txtcgstper_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Wired to the CGST, SGST, IGST and total GST boxes. Recomputes total GST from the three
        /// amount boxes and the net amount as taxable plus total, e.g. 1000 + 180 = 1180. Amounts
        /// typed by hand therefore flow into the total and net amount as well.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            double txtcgstamt = 0, sgstAmt = 0, igstAmt = 0,
                txttaxableamt = 0, totalgstamt = 0, netamt = 0;

            if (txtTaxableAmt.Text.ToString().Trim() != "")
            {
                txttaxableamt = double.Parse(txtTaxableAmt.Text.ToString());
            }
            if (txtcgstAmt.Text.ToString().Trim() != "")
            {
                // TryParse leaves 0 for text that is not a number, such as a lone ".".
                double.TryParse(txtcgstAmt.Text.ToString(), out txtcgstamt);
            }
            if (txtsgstAmt.Text.ToString().Trim() != "")
            {
                double.TryParse(txtsgstAmt.Text.ToString(), out sgstAmt);
            }

            if (txtigstAmt.Text.ToString().Trim() != "")
            {
                double.TryParse(txtigstAmt.Text.ToString(), out igstAmt);
            }
            
            totalgstamt = txtcgstamt + sgstAmt + igstAmt;
            // Writing txtTotalGST fires this handler again; the second pass writes the same text,
            // so no further event follows.
            txtTotalGST.Text = totalgstamt.ToString();
            netamt = (txttaxableamt + totalgstamt);
            txtAmt.Text= netamt.ToString();
        }
    }

}
