/*
 * Runs a form that records or edits a GST journal voucher: a debit and a credit account, a taxable
 * amount, CGST, SGST and IGST amounts, a round-off and the resulting total. On first activation it
 * reads the company INI for the numbering format and the preview default; for a new voucher it
 * clears the fields and fetches the next number through Get_VchNo. To edit, a caller sets SaveFlag
 * to "Edit" and JournalId, then calls Fill_ControlsWithData, which replaces the shared ObjJournal
 * with the stored record. Editing any tax box recomputes the total GST and the amount. Saving
 * validates, checks the number, copies the controls into ObjJournal through Set_DataObject, saves,
 * clears and can then print.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Weldano;
using ABM_6.MDI;
using System.Linq;


namespace ABM_6.Forms.Voucher
{
    public partial class frmGSTJournalNew : Form
    {
        /// <summary>
        /// Every control, and every event handler in this class, is wired inside
        /// InitializeComponent, so it must run before any other member touches a control.
        /// </summary>
        public frmGSTJournalNew()
        {
            InitializeComponent();
        }

        //variables
        private bool blnDateWiseNumber = false;
        /// <summary>
        /// Only "New" and "Edit" drive behaviour: save, EntryDate stamping, bank-date handling and
        /// clearing on activation all branch on these exact strings.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// The one journal object shared by Set_DataObject, Save and Fill_ControlsWithData; in edit
        /// mode it is replaced by the record that was read, so the later save writes back onto that
        /// instance.
        /// </summary>
        private ABM6_Voucher.Journal ObjJournal = new ABM6_Voucher.Journal();
        private ABM6_Voucher.DataLayer.JournalDL ObjJournalDL = new ABM6_Voucher.DataLayer.JournalDL(Program.MyCmp2,Program.oGlobal);
        /// <summary>
        /// Raised to "T" by Fill_ControlsWithData when the loaded record has a real bank date;
        /// Set_DataObject writes the bank date back only in that case and only in edit mode.
        /// </summary>
        public string Dateflag = "F";
        /// <summary>
        /// A caller sets "T" so that a successful new save closes the form; the save then changes
        /// it to "Save", which the caller can read after the form closes.
        /// </summary>
        public string ReturnFlag = "F";
        private string LogMessage;
        /// <summary>
        /// Set_DataObject reports failure through this flag instead of a return value, so both save
        /// branches test it straight after the call.
        /// </summary>
        private bool blnSetDataFailed = false;
        /// <summary>
        /// Keeps the set-up in the Activated handler to the first activation; a fresh form instance
        /// is created on close, so the next instance starts with it false again.
        /// </summary>
        private bool blnActivatedOnce = false;

        /// <summary>
        /// Id of the voucher being edited; it is read by Fill_ControlsWithData and passed to the
        /// duplicate-number check on save.
        /// </summary>
        public long JournalId;

        //methods
        private bool ValidateNew()
        {
            // Checks run in screen order and stop at the first failure, focusing the offending
            // control so the user lands on it. A number of "0" or an empty number fails, and so
            // does an account picker whose text is still empty.
            try
            {
                bool res = true;
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    // Assigns false and returns it in one step, so the caller sees false.
                    return res = false;
                }
                if (alstDebit.SelText == "")
                {
                    MessageBox.Show("Please Select Debit", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstDebit.Focus();
                    return res = false;
                }
                if (alstCredit.SelText == "")
                {
                    MessageBox.Show("Please Select Credit", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCredit.Focus();
                    return res = false;
                }

                string strError = "";
                // The date test fills strError with its own message, which is shown unchanged when
                // the date is refused.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strError))
                {
                    MessageBox.Show(strError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return res = false;
                }

                return res;
            }
            catch (Exception exc)
            {
                // Any exception counts as a failed validation, so the save stops.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                
                return false;
            }
        }

        /// <summary>
        /// Save order: field validation, amount above zero, number uniqueness, debit not equal to
        /// credit, copying into ObjJournal, saving, clearing, then the optional print prompt. Any
        /// step that fails returns before anything is saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long VchId = 0;
                if (!ValidateNew()) return;

                // An empty amount and a value such as "0.00" are both refused; txtAmt is disabled
                // and filled by the tax recalculation, so the amount normally comes from the
                // taxable amount plus GST plus round-off.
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

                int iDay, iMonth, iRcptNo;
                bool blnRcptNoValid;
                iDay = 0; iMonth = 0;
                // With date-wise numbering the month and day of the voucher date narrow the
                // uniqueness check; otherwise both stay 0.
                if (blnDateWiseNumber)
                {
                    iMonth = dtpDate.Value.Month;
                    iDay = dtpDate.Value.Day;
                }
                // The number box only accepts digits and backspace from the keyboard, and its
                // length is capped at 5 characters, so the parse normally sees a plain integer.
                iRcptNo = int.Parse(txtRcptNo.Text.ToString());
                // JournalId goes in with the number, together with the month and day chosen above;
                // a false result means the number is refused and nothing is saved.
                blnRcptNoValid = ObjJournalDL.Validate_RcptNo(iRcptNo, JournalId, iMonth, iDay);
                if (blnRcptNoValid == false)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus(); return;
                }


                if (SaveFlag == "New")
                {
                    // The same account on both sides is refused; an unselected pair is already
                    // caught by ValidateNew because its text is empty.
                    if (alstDebit.SelId == alstCredit.SelId)
                    {
                        MessageBox.Show("Credit A/C And Debit A/C Can Not be Same", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    Set_DataObject();
                    if (blnSetDataFailed) return;
                    // The id returned here is what the print step uses to pick the voucher.
                    VchId = ObjJournalDL.Save(ObjJournal, SaveFlag);
                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // Clearing also fetches the next voucher number, so the form is ready for
                    // another entry without reopening.
                    Clear_Fields();
                    dtpDate.Focus();
                    // Only a caller that asked for a return gets the form closed after a new save;
                    // otherwise the user keeps entering vouchers.
                    if (ReturnFlag == "T")
                    {
                        ReturnFlag = "Save";
                        Close();
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstDebit.SelId == alstCredit.SelId)
                    {
                        MessageBox.Show("Credit A/C And Debit A/C Can Not be Same", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    Set_DataObject();
                    if (blnSetDataFailed) return;
                    // After an edit the form always closes, because it was opened for one record.
                    VchId = ObjJournalDL.Save(ObjJournal, SaveFlag);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    Close();
                }

                //Print
                string strVoucherPrint = "T";
                // PrintFlag defaults to "F"; any other value, including one that is blank in the
                // file, brings up the print question. The value is handed to the print routine.
                strVoucherPrint = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JournalList", "PrintFlag", "F");
                if(strVoucherPrint != "F")
                {
                    DialogResult result;
                    result = MessageBox.Show("Do you Want To Print Journal", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            // VchId remains 0 when SaveFlag is neither "New" nor "Edit", because
                            // then neither save branch runs.
                            Direct_Print_AfterSave(VchId, strVoucherPrint);
                            break;
                        case DialogResult.No:
                            break;
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " +System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fetches the next free number from the data layer and fills the number, copy and display
        /// boxes. With date-wise numbering the month goes in as the first argument and the day as
        /// the second; otherwise both are 0.
        /// </summary>
        public void Get_VchNo()
        {
            try
            {
                txtPVoucherType.Text = "JN";
                txtVType.Text = "Journal";
                int inum = 0, idate = 0;
                if (blnDateWiseNumber)
                {
                    idate = dtpDate.Value.Month;
                    inum = dtpDate.Value.Day;
                }
                // Assigning this text also fires txtRcptNo_TextChanged, which fills the same two
                // boxes as the lines below.
                txtRcptNo.Text = Convert.ToInt32(ObjJournalDL.GetVchNo(idate, inum)).ToString();
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int chequeno;
                    chequeno = Convert.ToInt32(txtRcptNo.Text.ToString());
                    // For example, number 12 shows as "JN-" followed by whatever GetVoucherNumber
                    // returns for 12 and the selected date.
                    txtRcptNumber.Text = "JN-" + ObjJournalDL.GetVoucherNumber(chequeno, dtpDate.Value);
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the report rows kept under this machine's id, then either prints straight away
        /// or opens a viewer, as chkPrintPreview decides.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {
                // Rows from an earlier print under the same machine id are removed first, so the
                // report shows only the voucher inserted next.
                Program.ObjVoucherDL.Delete_rpt_vouchers((long)Program.oGlobal.MacId);
                char flag = 'Y';
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "JOURNAL", flag);
                string ReportName = "Voucher.rpt";
                ABM_6.Reports.Master.rptViewerCustomer owindow = new ABM_6.Reports.Master.rptViewerCustomer();
                owindow.ReportName = ReportName.ToString();
                owindow.ReportPath = Program.oGlobal.RptPath;
                owindow.ParameterFieldCount = 3;
                // Only the first slot is filled, with the machine id; the report is told to expect
                // three parameters.
                string[] Parameter = new string[10];
                Parameter[0] = Program.oGlobal.MacId.ToString();
                
                // Unchecked preview sends the report straight to the printer; checked opens the
                // viewer window without blocking the form.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, Parameter);
                }
                else
                {
                    owindow.item[0] = Program.oGlobal.MacId.ToString();
                    owindow.Show();
                }


            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every control into ObjJournal. A conversion error, such as a non-numeric amount,
        /// is caught here and sets blnSetDataFailed, which the caller checks before saving.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                blnSetDataFailed = false;

                if (SaveFlag == "New")
                {
                    // Only a new voucher gets its entry time stamped; in edit mode ObjJournal
                    // comes from the stored record, so its original entry date is kept.
                    ObjJournal.EntryDate__V_EntryDate = DateTime.Now;
                }
                ObjJournal.ModifiedDate__V_ModifiedDate = DateTime.Now;
                ObjJournal.UserId__V_UserId = Program.UserId;
                ObjJournal.Year__V_Year = Program.CurrentYear;
                // The hidden txtid is empty for a new voucher, giving id 0, and holds the stored
                // id after Fill_ControlsWithData.
                if (txtid.Text == "")
                    ObjJournal.ID__V_Id = 0;
                else
                    ObjJournal.ID__V_Id = Convert.ToInt64(txtid.Text);
                ObjJournal.VchNo__V_VchNo = Convert.ToInt32(txtRcptNo.Text);
                ObjJournal.VchFlag__V_VchFlag = txtVchFlag.Text;
                ObjJournal.Prefix__V_Prefix = txtPVoucherType.Text;
                ObjJournal.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjJournal.VoucherType__V_Type = txtVType.Text;
                // Taking only the date part drops the time of day.
                ObjJournal.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjJournal.CreditAccountId = alstCredit.SelId;
                ObjJournal.DebitAccountId = alstDebit.SelId;
                if (SaveFlag == "Edit")
                {
                    if (Dateflag == "T")
                    {
                        // Formatting as dd/MM/yyyy and parsing back keeps only the calendar date;
                        // the parse uses the current culture's date order.
                        ObjJournal.BankDate__V_BankDate = DateTime.Parse(dtpbankdate.Value.ToString("dd/MM/yyyy"));
                    }
                }
                ObjJournal.VoucherAmount = Convert.ToDouble(txtAmt.Text);
                ObjJournal.Remarks__V_Remarks = txtRemarks.Text;
                ObjJournal.RefNo__V_RefNo = txtRefNo.Text;
                // A blank tax box leaves the matching property on ObjJournal as it already was
                // instead of setting it to zero.
                if (txtTaxableAmt.Text != "")
                {
                    ObjJournal.TaxableAmt__V_TaxableAmt = Convert.ToDouble(txtTaxableAmt.Text);
                }
                if (txtcgstAmt.Text != "")
                {
                    ObjJournal.CGSTAmt__V_CGSTAmt = Convert.ToDouble(txtcgstAmt.Text);
                }
                if (txtsgstAmt.Text != "")
                {
                    ObjJournal.SGSTAmt__V_SGSTAmt = Convert.ToDouble(txtsgstAmt.Text);
                }
                if (txtigstAmt.Text != "")
                {
                    ObjJournal.IGSTAmt__V_IGSTAmt = Convert.ToDouble(txtigstAmt.Text);
                }
                if (txtTotalGST.Text != "")
                {
                    ObjJournal.GSTAmt__V_GSTAmt = Convert.ToDouble(txtTotalGST.Text);
                }
                if (txtRndOff.Text != "")
                {
                    ObjJournal.RndAmt__V_RndAmt = Convert.ToDouble(txtRndOff.Text);
                }
                ObjJournal.VoucherAmount = Convert.ToDouble(txtAmt.Text);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the input boxes and both account pickers, then fetches a fresh number; the date,
        /// state code and balance boxes keep their values.
        /// </summary>
        public void Clear_Fields()
        {
            try
            {
                txtVchFlag.Text = "";
                txtid.Text = "";
                // Emptying the number fires txtRcptNo_TextChanged, which empties the copy and
                // display boxes; Get_VchNo at the end refills all three.
                txtRcptNo.Text = "";
                txtAmt.Text = "";
                // Each of these tax boxes fires the shared recalculation as it empties, so the
                // total GST and amount boxes end up "0" from blank inputs.
                txtTaxableAmt.Text = "";
                txtsgstAmt.Text = "";
                txtigstAmt.Text = "";
                txtcgstAmt.Text = "";
                txtTotalGST.Text = "";
                txtRndOff.Text = "";
                txtRemarks.Text = "";
                alstCredit.Clear();
                alstDebit.Clear();
                txtRefNo.Text = "";
                Get_VchNo();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and the user-rights settings to the controls; the first activation
        /// applies both again.
        /// </summary>
        private void frmGSTJournalNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " +System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closing goes through FormClosed, which swaps in a new form instance.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
              Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control.
        /// </summary>
        private void frmGSTJournalNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Esc (27) makes btnCancel the form's cancel button, so Esc then closes the form
                // through it.
                if (e.KeyChar == 27) //check key is esc then close 
                    this.CancelButton = btnCancel;
                // Enter (13) becomes Tab, so Enter walks through the fields in tab order.
                if (e.KeyChar == 13) //check key is enter then take SendKeys
                    SendKeys.Send("{TAB}");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the voucher with id JournalId into the controls for editing. JournalId must be set
        /// first, and the assignment order matters because several of these setters fire event
        /// handlers.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                // The loaded object replaces the shared ObjJournal, so Set_DataObject later writes
                // onto the stored record.
                ObjJournal = ObjJournalDL.Read(JournalId);
                txtid.Text = Convert.ToInt64(ObjJournal.ID__V_Id).ToString();
                // Changing the date can fire dtpDate_ValueChanged, which in date-wise mode fetches
                // a new number; the stored number is assigned after this, so it wins.
                dtpDate.Value = Convert.ToDateTime(ObjJournal.VoucherDate__V_Date.ToString());
                txtPvoucherNo.Text = ObjJournal.VchNo2__V_VchNo2.ToString();
                // This fires txtRcptNo_TextChanged, which overwrites the copy box set just above
                // and rebuilds the display number; the next line restores the stored display
                // number.
                txtRcptNo.Text = ObjJournal.VchNo__V_VchNo.ToString();
                txtRcptNumber.Text = ObjJournal.VoucherNo__V_VoucherNo.ToString();
                alstCredit.SelId = int.Parse(ObjJournal.CreditAccountId.ToString());
                alstCredit.SelText = ObjJournal.CreditAccountName;
                alstDebit.SelId = int.Parse(ObjJournal.DebitAccountId.ToString());
                alstDebit.SelText = ObjJournal.DebitAccountName;
                txtVchFlag.Text = ObjJournal.VchFlag__V_VchFlag;
                // The default DateTime, which is year 1 in the short-date form, means no bank date
                // was recorded. The picker is set, and Dateflag raised, only for a real date.
                if (ObjJournal.BankDate__V_BankDate != DateTime.MinValue)
                {
                    dtpbankdate.Value = ObjJournal.BankDate__V_BankDate;
                    Dateflag = "T";
                }
                // Each tax box fires the shared recalculation, so txtTotalGST and txtAmt are
                // recomputed here; the stored amount assigned below then replaces the computed
                // one.
                txtTaxableAmt.Text = ObjJournal.TaxableAmt__V_TaxableAmt.ToString();
                txtcgstAmt.Text = ObjJournal.CGSTAmt__V_CGSTAmt.ToString();
                txtsgstAmt.Text = ObjJournal.SGSTAmt__V_SGSTAmt.ToString();
                txtigstAmt.Text = ObjJournal.IGSTAmt__V_IGSTAmt.ToString();
                txtTotalGST.Text = ObjJournal.GSTAmt__V_GSTAmt.ToString();
                txtRndOff.Text = ObjJournal.RndAmt__V_RndAmt.ToString();  
                txtAmt.Text = Convert.ToDouble(ObjJournal.Amount__V_Amt).ToString();
                txtRemarks.Text = ObjJournal.Remarks__V_Remarks;
                txtRefNo.Text = ObjJournal.RefNo__V_RefNo;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies only the accounts, amount and remarks from the journal it is given; the parameter
        /// hides the ObjJournal field, so the shared object is left as it is.
        /// </summary>
        public void Fill_Controls(ABM6_Voucher.Journal ObjJournal)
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles ShowList for the debit picker: it places the drop-down and fills it with every
        /// account returned for empty filters. The list is rebuilt on each opening.
        /// </summary>
        private void alstJournal_ShowList()
        {
            try
            {
                alstDebit.X_Axis = gbWork.Location.X + 390;
                // With the picker at y 115 the list opens at y 445, while x is 6 + 390 = 396 from
                // gbWork's left edge.
                alstDebit.Y_Axis = alstDebit.Location.Y + 330;
                alstDebit.W_Width = 325;
                alstDebit.H_Height = 350;

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");

                List<AmisysItem> lstItems = new List<AmisysItem>();
                
                for (int i = 0; i < lstAccount.Count; i++)
                {
                    // Each item pairs the account name with its id; the picker's SelId later
                    // carries that id into DebitAccountId.
                    lstItems.Add(new AmisysItem(lstAccount[i].Name__AM_AccName, (long)lstAccount[i].Id__AM_AccId));
                    
                }
                alstDebit.Items = lstItems;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles ShowList for the credit picker and loads the same account list as the debit
        /// picker. Its vertical position comes from gbWork rather than the picker: 44 + 210 = 254.
        /// </summary>
        private void alstCredit_ShowList()
        {
            try
            {
                alstCredit.X_Axis = gbWork.Location.X + 390;
                alstCredit.Y_Axis = gbWork.Location.Y + 210;
                alstCredit.W_Width = 325;
                alstCredit.H_Height = 350;
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");

                List<AmisysItem> lstItems = new List<AmisysItem>();
                for (int i = 0; i < lstAccount.Count; i++)
                {
                    lstItems.Add( new AmisysItem(lstAccount[i].Name__AM_AccName, (long)lstAccount[i].Id__AM_AccId));
                }
                alstCredit.Items = lstItems;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits and backspace (8), and a '.' only while the text has none, so at most one
        /// decimal point can be typed. For example, "12." accepts '5' but refuses a second '.'.
        /// </summary>
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else e.Handled = false;
                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty handler; Enter and Esc are handled in the KeyPress handler instead.
        /// </summary>
        private void frmGSTJournalNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// The set-up runs on the first activation only. For a new voucher it resets the date,
        /// clears the fields and fetches a fresh number.
        /// </summary>
        private void frmGSTJournalNew_Activated(object sender, EventArgs e)
        {
            // The log line is written on every activation, before the first-activation guard
            // returns.
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " +System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivatedOnce) return;
                blnActivatedOnce = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                string strDateWiseNumber;
                // The default "00000" turns date-wise numbering off; any M, Y or D, in either
                // case, turns it on. For example, "MM00000" would number by month and day.
                strDateWiseNumber = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");
                if (strDateWiseNumber.Contains("M") || strDateWiseNumber.Contains("m") || strDateWiseNumber.Contains("Y") || strDateWiseNumber.Contains("y") || strDateWiseNumber.Contains("D") || strDateWiseNumber.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }
                if (SaveFlag == "New")
                {
                    // Setting the date can fire dtpDate_ValueChanged, and in date-wise mode that
                    // fetches a number; Clear_Fields below fetches one again after the date is
                    // set.
                    dtpDate.Value = DateTime.Now;
                }
                dtpDate.Focus();
                if (SaveFlag == "New")
                {
                    Clear_Fields();
                }
                txtVType.Text = "Journal";
                txtPVoucherType.Text = "JN";
                dtpDate.Focus();
                string strPreview = "";
                // The preview default is "T", so the box starts checked unless the INI says
                // otherwise.
                strPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JournalList", "PrintPreview", "T");
                if (strPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                this.WindowState = FormWindowState.Maximized;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " +System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the copy box and the "JN-" display number in step with each change to the number;
        /// an empty number empties both.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int chequeno;
                    // Typing is limited to digits, but a five-digit entry still fits easily in
                    // Int32.
                    chequeno = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "JN-" + ObjJournalDL.GetVoucherNumber(chequeno,dtpDate.Value);
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key in the flag box opens a modal list of keyword group 23 in place of typing; the
        /// chosen item's text becomes the flag and focus moves on.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItemTime;
                ABM_6.MDI.frmList ofrmItems = new ABM_6.MDI.frmList();

                ofrmItems.strKeyCode = "VchFlag";
                ofrmItems.intKeyNo = 23;
                // Key values 65 to 90 are A to Z; for these the key name, such as "B", is passed
                // to the list as its starting text.
                if ((e.KeyValue >= 65 & e.KeyValue <= 90))
                {
                    ofrmItems.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> keydata = new List<ABM6_Item.Keyword>();
                keydata = Program.ObjKeywordDL.FillList(23);
                List<AmisysItem> lstHrs = new List<AmisysItem>();
                for (int i = 0; i < keydata.Count; i++)
                {
                    lstHrs.Add(new AmisysItem(keydata[i].KeyValue__Z_KeyValue, keydata[i].GrpNo__Z_GrpNo));
                }
                ofrmItems.Myitems = lstHrs;
                ofrmItems.X_Axis = gbWork.Location.X + 390;
                ofrmItems.Y_Axis = gbWork.Location.Y - 100;
                ofrmItems.W_Width = 300;
                ofrmItems.H_Height = 350;
                ofrmItems.ShowDialog();
                SelItemTime = ofrmItems.SelItem;
                txtVchFlag.Text = SelItemTime.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only digits and backspace (8) reach the number box; everything else is swallowed.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else e.Handled = false;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the shared selection ids and puts a new instance of this form in
        /// Program.frmZJournalNew, so the next opening starts with SaveFlag "New" and a first
        /// activation.
        /// </summary>
        private void frmGSTJournalNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Clear Properties
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJournalNew = new frmGSTJournalNew();
        }

        /// <summary>
        /// Shows the debit account's closing balance and sign, and its GST state code, read from
        /// the first row for the selected id. A SelId of 0 or below skips the read and shows "0 ".
        /// </summary>
        private void alstDebit_SelIndexChanged()
        {
            String strClosingBalanceSign;
            Double Balance;

            Balance = 0;
            strClosingBalanceSign = "";
            DataTable dt = new DataTable();

            if (alstDebit.SelId > 0)
            {
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstDebit.SelId, ref dt);

                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                    {
                        // For example, a closing value of "1500" with sign text S displays as
                        // "1500 S"; missing columns leave 0 and an empty sign.
                        Balance = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                    }
                    if (dt.Rows[0]["AB_ClosingSign"] != null && dt.Rows[0]["AB_ClosingSign"].ToString() != "")
                    {
                        strClosingBalanceSign = dt.Rows[0]["AB_ClosingSign"].ToString();
                    }
                    // Only the debit side fills the state code; choosing a credit account leaves
                    // it unchanged.
                    txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                }
            }
            txtIncomecClsgBal.Text = Balance.ToString() + " " + strClosingBalanceSign;
        }

        /// <summary>
        /// Does the same balance lookup for the credit account, showing the result in its own box
        /// without touching the state code.
        /// </summary>
        private void alstCredit_SelIndexChanged()
        {
            Double Balance;
            string strClosingBalanceSign;

            strClosingBalanceSign = "";
            Balance = 0;
            DataTable dt = new DataTable();

            if (alstCredit.SelId > 0)
            {
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstCredit.SelId, ref dt);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                    {
                        Balance = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                    }
                    if (dt.Rows[0]["AB_ClosingSign"] != null && dt.Rows[0]["AB_ClosingSign"].ToString() != "")
                    {
                        strClosingBalanceSign = dt.Rows[0]["AB_ClosingSign"].ToString();
                    }
                }
            }
            txtReceiptClsgBal.Text = Balance.ToString() + " " + strClosingBalanceSign;
        }

        /// <summary>
        /// Shared TextChanged handler for the taxable, CGST, SGST, IGST, total GST and round-off
        /// boxes. Blank boxes count as zero; a box holding only "." or "-" makes the parse throw,
        /// and the empty catch then leaves the total and the amount as they were.
        /// </summary>
        private void txtTaxableAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Double cgst, sgst, igst, gst, taxAmt, tax,rndamt;
                cgst = 0; sgst = 0; igst = 0; gst = 0; taxAmt = 0; tax = 0; rndamt = 0;

                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    tax = Double.Parse(txtTaxableAmt.Text.ToString());
                }

                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgst = Double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgst = Double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    igst = Double.Parse(txtigstAmt.Text.ToString());
                }

               
                // For example, taxable 1000 with CGST 90, SGST 90 and IGST blank gives a GST of
                // 180 and a sum of 1180.
                gst = cgst + sgst + igst;
                txtTotalGST.Text = gst.ToString();
                taxAmt = tax + gst;
                if (txtRndOff.Text != "")
                {
                    rndamt = Convert.ToDouble(txtRndOff.Text.ToString());
                }
                // With a round-off of -0.5 the amount becomes 1179.5; the round-off is the only
                // signed input.
                txtAmt.Text = (taxAmt + rndamt).ToString();
            }
            catch (Exception ) 
            {
                
            }
        }

        /// <summary>
        /// Like the other amount filters, except that '-' is allowed whether or not a point is
        /// present, so a negative round-off can be typed.
        /// </summary>
        private void txtRndOff_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtRndOff.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '-'))
                    {
                        e.Handled = true;
                    }
                    else e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '-') && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else e.Handled = false;
                }
             
            }
            catch (Exception )
            {
                
              
            }
        }

        /// <summary>
        /// Accepts digits, backspace, and one '.', as the other amount filters do.
        /// </summary>
        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtsgstAmt.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else e.Handled = false;
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else e.Handled = false;
            }
        }

        /// <summary>
        /// The same one-decimal-point filter, applied to the taxable amount.
        /// </summary>
        private void txtTaxableAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtTaxableAmt.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else e.Handled = false;
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else e.Handled = false;
            }
        }

        /// <summary>
        /// The same one-decimal-point filter, applied to the CGST amount.
        /// </summary>
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtcgstAmt.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else e.Handled = false;
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else e.Handled = false;
            }
        }

        /// <summary>
        /// The same one-decimal-point filter, applied to the IGST amount.
        /// </summary>
        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtigstAmt.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else e.Handled = false;
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else e.Handled = false;
            }
        }

        /// <summary>
        /// In date-wise mode the next number depends on the date, so each date change fetches a new
        /// one; otherwise the number is left as it is.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            if (blnDateWiseNumber)
            {
                Get_VchNo();
            }
        }
    }
}
