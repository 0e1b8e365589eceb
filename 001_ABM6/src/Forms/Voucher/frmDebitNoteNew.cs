/*
 * Windows form for entering or editing one debit-note voucher: a debit and a credit account, a
 * taxable amount with CGST and SGST or IGST worked out from a chosen HSN code, and the resulting
 * total. On first activation it reads the number format and print-preview settings from the
 * company INI file. In "New" mode it then clears the fields and asks DebitNoteDL for the next
 * voucher number. Edits to the taxable amount, the rate boxes or the tax amount boxes run through
 * GST_Fuction and txtcgstAmt_TextChanged, which keep the total GST and the amount in step. Saving
 * validates the fields, checks that the number is free, copies the controls into the shared
 * ObjDebit through Set_DataObject, hands it to DebitNoteDL.Save and can then print. Closing the
 * form resets selection ids in Program.oGlobal and stores a fresh instance in
 * Program.frmZDebditNoteNew.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM_6.MDI;
using LorraTor;
using ABM6_reference;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher;

namespace ABM_6.Forms.Voucher
{
    public class frmDebitNoteNew : Form
    {
        /// <summary>
        /// Id of the record to load and edit. Fill_ControlsWithData reads it, and btnSave_Click
        /// passes it to Validate_RcptNo together with the number. It stays 0 unless a caller sets
        /// it.
        /// </summary>
        public Int64 DebitId;
        /// <summary>
        /// Either "New" or "Edit". It picks the save branch, whether EntryDate is stamped, and
        /// whether first activation clears the fields. Any other value skips both save branches but
        /// still reaches the print prompt.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// The record object filled by Set_DataObject and passed to Save. Fill_ControlsWithData
        /// replaces it with the record it reads, so properties this form never sets (such as
        /// Account2Amt to Account5Amt) keep the loaded values. The instance is reused across
        /// successive saves in New mode.
        /// </summary>
        ABM6_Voucher.DebitNote ObjDebit = new ABM6_Voucher.DebitNote();
        private string LogMessage;
        /// <summary>
        /// Built while the form is being constructed, so Program.MyCmp2 and Program.oGlobal must
        /// already be set before any instance is created, including the one made in
        /// frmDebitNoteNew_FormClosed.
        /// </summary>
        DebitNoteDL ObjDebitNoteDL = new DebitNoteDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Set in frmDebitNoteNew_Activated when the number format setting contains M, Y or D in
        /// either case. When true, the month and day of dtpDate go to GetVchNo and Validate_RcptNo,
        /// and a date change fetches a new number. Otherwise both are passed as 0.
        /// </summary>
        bool blnDateWiseNumber = false;
        /// <summary>
        /// Set_DataObject clears this first and sets it only after every assignment has succeeded.
        /// This lets btnSave_Click skip Save when a conversion failed inside that method's own
        /// catch.
        /// </summary>
        bool blnDataObjectSet = false;
        /// <summary>
        /// Lets frmDebitNoteNew_Activated run its set-up once per instance. Later activations, such
        /// as returning from a pick-list dialog, return at once.
        /// </summary>
        bool blnFirstActivation = true;
        /// <summary>
        /// Passed to ObjDebitNoteDL.Save on every save. This form adds nothing to it.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        List<referenceT> ObjreferenceTLst = new List<referenceT>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtReceiptClsgBal;
        private System.Windows.Forms.TextBox txtIncomecClsgBal;
        /// <summary>
        /// txtRcptNo holds the editable number (digits only, at most 5). txtPvoucherNo mirrors it,
        /// txtPVoucherType holds the "DN" prefix, and txtRcptNumber holds "DN-" plus the formatted
        /// number that is saved as VoucherNo.
        /// </summary>
        private System.Windows.Forms.TextBox txtRcptNo;
        private System.Windows.Forms.TextBox txtPVoucherType;
        private System.Windows.Forms.TextBox txtRcptNumber;
        private System.Windows.Forms.TextBox txtPvoucherNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtVType;
        /// <summary>
        /// Disabled. txtcgstAmt_TextChanged fills it with the taxable amount plus total GST, and
        /// Set_DataObject saves it as CustomerAmount.
        /// </summary>
        private System.Windows.Forms.TextBox txtAmt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Hidden box with the record id. It is empty in New mode, which Set_DataObject turns into
        /// Id 0.
        /// </summary>
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.GroupBox gbMain;
        /// <summary>
        /// Lookup controls whose SelId and SelText hold the chosen account. Their ShowList handlers
        /// fill Items each time the list is raised.
        /// </summary>
        private ObbeNix.ObbeNix alstCredit;
        private ObbeNix.ObbeNix alstDebit;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtVchFlag;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRefNo;
        private System.Windows.Forms.TextBox txtTotalGST;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtigstAmt;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtsgstAmt;
        private System.Windows.Forms.TextBox txtcgstAmt;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtTaxableAmt;
        /// <summary>
        /// Filled from the debit account's AD_GStateCode. alstHSNCode_SelIndexChanged compares it
        /// with the company's state code to choose between split tax and IGST.
        /// </summary>
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtGSTPer;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.Label label32;
        /// <summary>
        /// Hidden, disabled rate boxes filled from the HSN rows. Each one's TextChanged runs
        /// GST_Fuction.
        /// </summary>
        private System.Windows.Forms.TextBox txtIgstPer;
        private System.Windows.Forms.TextBox txtsgstper;
        private System.Windows.Forms.TextBox txtcgstper;

        public frmDebitNoteNew()
        {
            // Only builds and wires the controls. The date, voucher number and INI settings are
            // applied on first activation.
            InitializeComponent();
        }

        /// <summary>
        /// Runs the checks in order. The first failure shows a message, focuses the offending
        /// control and returns false. An empty or non-numeric taxable amount makes double.Parse
        /// throw, and the catch then reports the error and also returns false.
        /// </summary>
        private bool ValidateNew()
        {
            try
            {
                bool flag = true;
                // Rejects an empty box and the exact text "0". The uniqueness check against stored
                // vouchers happens later, in btnSave_Click.
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRcptNo.Focus();
                    return flag = false;
                }
                // The account checks look at SelText, so an account counts as chosen once its name
                // is shown.
                if (alstDebit.SelText == "")
                {
                    MessageBox.Show("Please Select Debit", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstDebit.Focus();
                    return flag = false;
                }
                if (alstCredit.SelText == "")
                {
                    MessageBox.Show("Please Select Credit", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCredit.Focus();
                    return flag = false;
                }
                // txtAmt is disabled and only filled by txtcgstAmt_TextChanged. After Clear_Fields
                // it stays empty until a taxable amount or a tax box is changed.
                if (txtAmt.Text == "")
                {
                    MessageBox.Show("Enter Account Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtAmt.Focus();
                    return flag = false;
                }
                // The taxable amount, not the total amount, must be above zero. For example, 0
                // with 18 GST typed by hand still fails here.
                if (double.Parse(txtTaxableAmt.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Amount must be greter then Zero.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtTaxableAmt.Focus();
                    return flag = false;
                }
                string stMess = "";
                // Validate_Date_License fills stMess with the text to show when it rejects the
                // date.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref stMess))
                {
                    MessageBox.Show(stMess, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return flag = false;
                }
                return flag;
            }
            catch (Exception ex)
            {
                // Any exception counts as failed validation, so saving stops.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// Save path: validate, check the number is free, reject the same account on both sides,
        /// copy the controls into ObjDebit, save, clear for the next entry, then offer to print. In
        /// Edit mode the print prompt still follows the Close call, because Close does not leave
        /// this method.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Id stays 0 unless Save runs, and it is the record id handed to
            // Direct_Print_AfterSave.
            long Id = 0; int MonthWiseNumber, DateWiseNumber, VchNo; bool flag;
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                if (ValidateNew() == false) { return; }

                // Both parts are 0 unless numbering is date-wise. For example, a date of 15 March
                // gives MonthWiseNumber 3 and DateWiseNumber 15, so the number is checked within
                // that day.
                DateWiseNumber = 0; MonthWiseNumber = 0;
                if (blnDateWiseNumber)
                {
                    MonthWiseNumber = dtpDate.Value.Month;
                    DateWiseNumber = dtpDate.Value.Day;
                }
                // ValidateNew has already rejected an empty box, and MaxLength 5 keeps the value
                // within int range. Pasted non-digit text throws here and is reported by the catch
                // below.
                VchNo = int.Parse(txtRcptNo.Text.ToString());
                // A false result means another voucher already holds this number for the same
                // month and day parts.
                flag = ObjDebitNoteDL.Validate_RcptNo(VchNo, this.DebitId, MonthWiseNumber, DateWiseNumber);
                if (!flag)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRcptNo.Focus();
                    return;
                }
                if (SaveFlag == "New")
                {
                    // Compares account ids, not names, so two accounts that merely share a name
                    // pass.
                    if (alstDebit.SelId == alstCredit.SelId)
                    {
                        MessageBox.Show("Credit A/C And Debit A/C Can Not be Same", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    Set_DataObject();
                    // Set_DataObject catches its own errors, so failure only shows up through this
                    // flag.
                    if (!blnDataObjectSet) { return; }
                    Id = ObjDebitNoteDL.Save(ObjDebit, SaveFlag, ObjreferenceMLst);
                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // Clear_Fields ends with Get_VchNo, so the next number is already on screen
                    // for the next entry.
                    Clear_Fields();
                    dtpDate.Focus();

                }
                else if (SaveFlag == "Edit")
                {
                    if (alstDebit.SelId == alstCredit.SelId)
                    {
                        MessageBox.Show("Credit A/C And Debit A/C Can Not be Same", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    Set_DataObject();
                    if (!blnDataObjectSet) { return; }
                    // Save receives the "Edit" flag and the id taken from txtid, which
                    // Fill_ControlsWithData filled.
                    Id = ObjDebitNoteDL.Save(ObjDebit, SaveFlag, ObjreferenceMLst);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    this.Close();
                }
                string stPrintFlag = "T";
                // The initial "T" is always overwritten. A missing key gives "F", which skips the
                // prompt, and any other value offers printing.
                stPrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DebitNoteList", "PrintFlag", "F");
                if (stPrintFlag != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print DebitNote", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            Direct_Print_AfterSave(Id, stPrintFlag);
                            break;
                        case DialogResult.No:
                            break;
                    }
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // Any failure, including one inside Save, ends here, so no success message is
                // shown.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the prefix and type, asks GetVchNo for the next number (with month and day parts
        /// only when numbering is date-wise) and builds the display number. Clear_Fields and date
        /// changes in date-wise mode call it.
        /// </summary>
        public void Get_VchNo()
        {
            try
            {
                txtPVoucherType.Text = "DN";
                txtVType.Text = "Debit";

                int DateWiseNumber = 0, MonthWiseNumber = 0;
                if (blnDateWiseNumber)
                {
                    MonthWiseNumber = dtpDate.Value.Month;
                    DateWiseNumber = dtpDate.Value.Day;
                }
                // Setting txtRcptNo raises txtRcptNo_TextChanged, which already fills
                // txtPvoucherNo and txtRcptNumber. The lines below then set the same values again.
                txtRcptNo.Text = Convert.ToInt32(ObjDebitNoteDL.GetVchNo(MonthWiseNumber, DateWiseNumber)).ToString();
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int VNumber = Convert.ToInt32(txtRcptNo.Text.ToString());
                    // The display number is "DN-" followed by whatever GetVoucherNumber formats
                    // from the number and the voucher date, so it can change with the date.
                    txtRcptNumber.Text = "DN-" + ObjDebitNoteDL.GetVoucherNumber(VNumber, dtpDate.Value);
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
        /// Stages the saved voucher in the report table, then either sends Voucher.rpt straight to
        /// the printer or opens a preview, depending on chkPrintPreview.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // Clears rows staged earlier under this machine id before staging the saved debit
                // note with the 'Y' flag. The same machine id is the report's first parameter.
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                char ToBePrinted = 'Y';
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "DEBIT", ToBePrinted);
                var Reportid = "Voucher.rpt";
                // With preview unchecked, the static direct-print call receives the report name,
                // path, parameter count 3 and the item array. Only item[0], the machine id, is
                // filled.
                if (chkPrintPreview.Checked == false)
                {
                    var rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                    rpt.ReportName = Reportid.ToString();
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    rpt.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportid, Program.oGlobal.RptPath, 3, item); // Direct Print
                }
                else
                {
                    // The preview path fills the viewer's own item array, and Show opens it
                    // without blocking this form.
                    var rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                    rpt.ReportName = Reportid.ToString();
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    rpt.ParameterFieldCount = 3;
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();   //print Preview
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
        /// Copies the controls into ObjDebit for Save. Tax amounts are copied only from non-empty
        /// boxes, so an empty box leaves the object's earlier value in place.
        /// </summary>
        public void Set_DataObject()
        {
            // Cleared first, so an exception at any assignment below leaves the flag false and
            // btnSave_Click skips Save.
            blnDataObjectSet = false;
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjDebit.UserId__V_UserId = Program.UserId;
                ObjDebit.Year__V_Year = Program.CurrentYear;
                if (this.SaveFlag == "New")
                {
                    // EntryDate is stamped only for new records, so an edit keeps the date loaded
                    // by Read. ModifiedDate changes on every save.
                    ObjDebit.EntryDate__V_EntryDate = System.DateTime.Now;
                }
                ObjDebit.ModifiedDate__V_ModifiedDate = System.DateTime.Now;
                if (txtid.Text == "") { ObjDebit.ID__V_Id = 0; } else { ObjDebit.ID__V_Id = Convert.ToInt64(txtid.Text); }
                ObjDebit.Prefix__V_Prefix = txtPVoucherType.Text;
                // int.Parse throws on empty or non-digit text. The catch below reports it, and the
                // flag stays false.
                ObjDebit.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjDebit.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjDebit.VoucherType__V_Type = txtVType.Text;
                // Taking the date part drops the time of day, so only the calendar date is
                // stored.
                ObjDebit.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjDebit.VchFlag__V_VchFlag = txtVchFlag.Text;
                ObjDebit.CreditAccountId = alstCredit.SelId;
                ObjDebit.DebitAccountId = alstDebit.SelId;
                if (txtTaxableAmt.Text != "")
                {
                    ObjDebit.TaxableAmt__V_TaxableAmt = Convert.ToDouble(txtTaxableAmt.Text);
                }
                if (txtcgstAmt.Text != "")
                {
                    ObjDebit.CGSTAmt__V_CGSTAmt = Convert.ToDouble(txtcgstAmt.Text);
                }
                if (txtsgstAmt.Text != "")
                {
                    ObjDebit.SGSTAmt__V_SGSTAmt = Convert.ToDouble(txtsgstAmt.Text);
                }
                if (txtigstAmt.Text != "")
                {
                    ObjDebit.IGSTAmt__V_IGSTAmt = Convert.ToDouble(txtigstAmt.Text);
                }
                if (txtTotalGST.Text != "")
                {
                    ObjDebit.GSTAmt__V_GSTAmt = Convert.ToDouble(txtTotalGST.Text);
                }
                ObjDebit.CustomerAmount = Convert.ToDouble(txtAmt.Text);
                // The cash/bank side is the amount less the other account amounts, none of which
                // this form sets. For example, an amount of 1180 with those at 0 gives 1180.
                ObjDebit.CashBankAmount = ObjDebit.CustomerAmount - ObjDebit.Account2Amt - ObjDebit.Account3Amt - ObjDebit.Account4Amt - ObjDebit.Account5Amt;
                ObjDebit.Remarks__V_Remarks = txtRemarks.Text;
                ObjDebit.RefNo__V_RefNo =txtRefNo.Text;
                // Reached only when every assignment above has succeeded.
                blnDataObjectSet = true;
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
        /// Empties the entry boxes and both account lookups, then fetches a new number. The rate
        /// boxes, GST percent, state code and HSN selection are left as they are, so the next entry
        /// starts with the previous HSN rates.
        /// </summary>
        public void Clear_Fields()
        {
            try
            {
                txtid.Text = "";
                txtRcptNo.Text = "";
                // Clearing the taxable box runs GST_Fuction, which writes "0" into the tax boxes.
                // The following lines then blank them again, but clearing txtTotalGST makes
                // txtcgstAmt_TextChanged write "0" back. txtAmt has no such handler and ends
                // empty.
                txtTaxableAmt.Text = "";
                txtsgstAmt.Text = "";
                txtigstAmt.Text = "";
                txtcgstAmt.Text = "";
                txtTotalGST.Text = "";
                txtAmt.Text = "";
                txtRemarks.Text = "";
                alstCredit.Clear();
                alstDebit.Clear();
                txtVchFlag.Text = "";
                txtRefNo.Text = "";
                // Runs after the boxes are cleared, so txtRcptNo_TextChanged rebuilds the display
                // number from the fresh value.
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
        /// Applies the theme and user rights when the form loads. The first activation applies both
        /// again after the size and state are final.
        /// </summary>
        private void frmDebitNoteNew_Load(object sender, EventArgs e)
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
        /// DebitId must be set before the call. The order matters: the date is set before the
        /// number, so a date-wise Get_VchNo raised by the date change is overwritten by the stored
        /// number. The tax amounts come after the taxable amount, so they replace what GST_Fuction
        /// computed.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                ObjDebit = ObjDebitNoteDL.Read(DebitId);
                txtid.Text = Convert.ToInt64(ObjDebit.ID__V_Id).ToString();
                dtpDate.Value = Convert.ToDateTime(ObjDebit.VoucherDate__V_Date.ToString());
                txtPvoucherNo.Text = ObjDebit.VchNo2__V_VchNo2.ToString();
                // Setting the number rebuilds txtRcptNumber through txtRcptNo_TextChanged, and the
                // next line then replaces it with the stored display number.
                txtRcptNo.Text = ObjDebit.VchNo__V_VchNo.ToString();
                txtRcptNumber.Text = ObjDebit.VoucherNo__V_VoucherNo.ToString();
                alstCredit.SelId = int.Parse(ObjDebit.CreditAccountId.ToString());
                alstCredit.SelText = ObjDebit.CreditAccountName;
                txtVchFlag.Text = ObjDebit.VchFlag__V_VchFlag;
                alstDebit.SelId = int.Parse(ObjDebit.DebitAccountId.ToString());
                alstDebit.SelText = ObjDebit.DebitAccountName;
                // This raises GST_Fuction using whatever rate boxes hold now, since this method
                // does not load rates. The stored tax amounts below then overwrite those results.
                txtTaxableAmt.Text = ObjDebit.TaxableAmt__V_TaxableAmt.ToString();
                txtcgstAmt.Text = ObjDebit.CGSTAmt__V_CGSTAmt.ToString();
                txtsgstAmt.Text = ObjDebit.SGSTAmt__V_SGSTAmt.ToString();
                txtigstAmt.Text = ObjDebit.IGSTAmt__V_IGSTAmt.ToString();
                txtTotalGST.Text = ObjDebit.GSTAmt__V_GSTAmt.ToString();
                // Set last, after the tax box handlers have recomputed it, so the stored amount is
                // what is shown. Set_DataObject saves this box as CustomerAmount.
                txtAmt.Text = Convert.ToDouble(ObjDebit.Amount__V_Amt).ToString();
                txtRemarks.Text = ObjDebit.Remarks__V_Remarks;
                txtRefNo.Text = ObjDebit.RefNo__V_RefNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the pop-up relative to gbWork and reloads every account on each ShowList, with
        /// all four filters of ReadAllAccountByGroupNo empty. The item text is the account name and
        /// the id is the account id, which becomes SelId.
        /// </summary>
        private void alstCredit_ShowList()
        {
            try
            {
                alstCredit.X_Axis = gbWork.Location.X + 360;
                alstCredit.Y_Axis = gbWork.Location.Y + 550;
                alstCredit.W_Width = 300;
                alstCredit.H_Height = 325;
                List<ABM6_Account.Account> belist = new List<ABM6_Account.Account>();
                belist = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<AmisysItem> Items = new List<AmisysItem>();

                for (int i = 0; i < belist.Count; i++)
                {
                    Items.Add(new AmisysItem(belist[i].Name__AM_AccName, belist[i].Id__AM_AccId));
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
        /// Same as alstCredit_ShowList apart from a pop-up placed 40 pixels higher.
        /// </summary>
        private void alstDebit_ShowList()
        {
            try
            {
                alstDebit.X_Axis = gbWork.Location.X + 360;
                alstDebit.Y_Axis = gbWork.Location.Y + 510;
                alstDebit.W_Width = 300;
                alstDebit.H_Height = 325;
                List<ABM6_Account.Account> belist = new List<ABM6_Account.Account>();
                belist = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<AmisysItem> Items = new List<AmisysItem>();

                for (int i = 0; i < belist.Count; i++)
                {
                    Items.Add(new AmisysItem(belist[i].Name__AM_AccName, belist[i].Id__AM_AccId));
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace and a single decimal point. Once the text holds a '.', a second
        /// one is refused, so "12.5" followed by '.' is blocked. A minus sign is never accepted.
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
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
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

        private void frmDebitNoteNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // 27 is Escape. Setting CancelButton makes the form treat Escape as a click on
                // btnCancel.
                if (e.KeyChar == 27)
                {
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == 13)
                {
                    // 13 is Enter, which is turned into Tab so that Enter moves to the next
                    // control in tab order.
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
        /// Only the first activation does the set-up. In "New" mode it resets the date to today,
        /// clears the fields and takes a new number.
        /// </summary>
        private void frmDebitNoteNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Only the first activation continues, so returning from the VchFlag pick list or
                // a message box does not clear the entry.
                if (!blnFirstActivation) return;
                blnFirstActivation = false;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Changing the date can raise dtpDate_ValueChanged. blnDateWiseNumber is still
                // false at that point, because it is set below.
                if (SaveFlag == "New")
                {
                    dtpDate.Value = DateTime.Now;
                }
                dtpDate.Focus();
                string stWhoIns = "";
                // When the key is missing, the default contains none of the letters M, Y or D, so
                // numbering stays plain and the month and day parts are passed as 0.
                stWhoIns = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");
                if ((stWhoIns.Contains("M")) || (stWhoIns.Contains("m")) || (stWhoIns.Contains("Y")) || (stWhoIns.Contains("y")) || (stWhoIns.Contains("D")) || (stWhoIns.Contains("d")))
                {
                    blnDateWiseNumber = true;
                }
                // Makes Escape act as a click on btnCancel, which closes the form.
                CancelButton = btnCancel;
                if (SaveFlag == "New")
                {
                    // Runs after blnDateWiseNumber is set, so the first number fetched already
                    // uses the date-wise parts.
                    Clear_Fields();
                }
                txtPVoucherType.Text = "DN";
                txtVType.Text = "Debit";
                WindowState = FormWindowState.Maximized;
                dtpDate.Focus();

                string _Print;
                _Print = "";
                // Only the exact value "T", which is also the default, ticks preview. Any other
                // value prints directly after saving.
                _Print = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DebitNoteList", "PrintPreview", "T");
                if (_Print == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on every change, including each keystroke, and calls GetVoucherNumber each time.
        /// Non-digit text (for example, pasted text) throws in Convert.ToInt32 and is reported by
        /// the catch.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int VNumber = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "DN-" + ObjDebitNoteDL.GetVoucherNumber(VNumber, dtpDate.Value);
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
        /// Every KeyDown in the box opens a modal pick list of keyword group 23. A letter key (key
        /// codes 65 to 90, A to Z) is passed in as the starting search text. The chosen item's text
        /// replaces the box, and Tab moves focus on.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem UpdItem;
                frmList ObjfrmList = new frmList();
                ObjfrmList.strKeyCode = "VchFlag";
                ObjfrmList.intKeyNo = 23;
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> _Tran = new List<ABM6_Item.Keyword>();
                _Tran = Program.ObjKeywordDL.FillList(23);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < _Tran.Count; i++)
                {
                    // Each item shows the keyword text and uses the keyword's group number as its
                    // id.
                    items.Add(new AmisysItem(_Tran[i].KeyValue__Z_KeyValue, _Tran[i].GrpNo__Z_GrpNo));
                }
                ObjfrmList.Myitems = items;
                ObjfrmList.X_Axis = gbWork.Location.X + 360;
                ObjfrmList.Y_Axis = gbWork.Location.Y - 100;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;
                ObjfrmList.ShowDialog();
                UpdItem = ObjfrmList.SelItem;
                // SelItem is read before Dispose, so the choice is kept after the dialog is
                // released.
                ObjfrmList.Dispose();
                txtVchFlag.Text = UpdItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtVchFlag_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allows only digits and backspace, so typing alone cannot put a '.' or a sign
                // into the number.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
        /// Resets shared selection ids to 0 and stores a new instance in Program.frmZDebditNoteNew.
        /// The next opening then starts with SaveFlag "New", DebitId 0 and a first activation still
        /// pending.
        /// </summary>
        private void frmDebitNoteNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZDebditNoteNew = new frmDebitNoteNew();
        }

        /// <summary>
        /// Recomputes the tax amounts from the rates, then the totals. For example, 1000 at 9 and 9
        /// percent gives 90 and 90, a total GST of 180 and an amount of 1180. Errors here are
        /// swallowed without a message.
        /// </summary>
        private void txtTaxableAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                GST_Fuction();
                // The amount follows the taxable amount even when no GST box changes.
                txtcgstAmt_TextChanged(sender, e);
               
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same filter as txtAmt_KeyPress: digits, backspace and at most one decimal point.
        /// </summary>
        private void txtTaxableAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtTaxableAmt.Text.Contains('.'))
            {

                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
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
        /// The CGST, SGST and IGST amount boxes use the same one-decimal-point digit filter, so a
        /// hand-entered tax amount cannot be negative.
        /// </summary>
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtcgstAmt.Text.Contains('.'))
            {

                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtsgstAmt.Text.Contains('.'))
            {

                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtigstAmt.Text.Contains('.'))
            {

                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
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
        /// Only a chosen account (SelId above 0) changes the state code. The new code affects
        /// CGST/SGST against IGST only when an HSN code is selected again, and rates already filled
        /// stay as they are.
        /// </summary>
        private void alstDebit_SelIndexChanged()
        {
            if (alstDebit.SelId > 0)
            {
                DataTable _DataAccount = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstDebit.SelId, ref _DataAccount);
                if (_DataAccount.Rows.Count > 0)
                {
                    // Takes the first row only. An account with no row leaves the previous state
                    // code in place.
                    txtGStateCode.Text = _DataAccount.Rows[0]["AD_GStateCode"].ToString();
                }

            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // With plain numbering a date change keeps the number. With date-wise numbering it
            // fetches a new one, which also replaces the number of a record being edited.
            if (blnDateWiseNumber == true)
            {
                Get_VchNo();
            }
        }

        /// <summary>
        /// Places the HSN pop-up relative to gbWork and gives the control Program.MyCmp2 as its
        /// objCmp.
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
        /// A blank state code, or one equal to the company's own, gives CGST+SGST. Any other state
        /// gives IGST. The rate boxes of the other kind are cleared. With several rows, the last
        /// row's rates win.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // A SelId of 0 leaves the rate boxes unchanged.
                if (alstHSNCode.SelId > 0)
                {
                    // flg true means the debit account is in another state, so the IGST rate is
                    // used.
                    bool flg = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        flg = false;
                    }
                    DataTable dt = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each rate box assignment raises txtcgstper_TextChanged, so the tax
                        // amounts are recomputed as soon as the rates arrive.
                        this.txtGSTPer.Text = dt.Rows[i]["HM_GSTPerc"].ToString();
                        if (!flg)
                        {
                            this.txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                            this.txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                            this.txtIgstPer.Text = "";
                        }
                        else
                        {
                            this.txtcgstper.Text = "";
                            this.txtsgstper.Text = "";
                            this.txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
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
            // Sets the shared Program.FormTypeFlag to "HC" whenever the HSN lookup gets focus. The
            // value stays set after focus leaves.
            Program.FormTypeFlag = "HC";
        }

        /// <summary>
        /// Each tax is taxable times rate divided by 100, rounded to 2 decimals with exact halves
        /// going away from zero. A blank rate counts as 0. For example, 1000 at CGST 9, SGST 9 and
        /// no IGST gives 90, 90, 0 and a total of 180. Every box written here raises
        /// txtcgstAmt_TextChanged, which recomputes txtAmt.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double taxableamt = 0;
                double cgstamt = 0, cgstper = 0, sgstamt = 0, sgstper = 0, igstamt = 0, igstper = 0;
                if (txtTaxableAmt.Text != "")
                {
                    taxableamt = double.Parse(txtTaxableAmt.Text.ToString());
                }

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    // A non-numeric rate makes double.Parse throw. The catch reports it, and tax
                    // boxes already written keep their new values.
                    cgstper = double.Parse(txtcgstper.Text.ToString());
                }
                cgstamt = taxableamt * cgstper / 100;
                cgstamt = Math.Round(cgstamt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = cgstamt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    sgstper = double.Parse(txtsgstper.Text.ToString());
                }
                sgstamt = taxableamt * sgstper / 100;
                sgstamt = Math.Round(sgstamt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = sgstamt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    igstper = double.Parse(txtIgstPer.Text.ToString());
                }
                igstamt = taxableamt * igstper / 100;
                igstamt = Math.Round(igstamt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = igstamt.ToString();
                double totaltax = cgstamt + sgstamt + igstamt;
                // Writing the total raises txtcgstAmt_TextChanged once more, which writes the same
                // sum.
                txtTotalGST.Text = totaltax.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Wired to all three rate boxes: CGST, SGST and IGST.
        /// </summary>
        private void txtcgstper_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Wired to the CGST, SGST and IGST amount boxes and to txtTotalGST. Unparsable text counts
        /// as 0 through TryParse. Total GST is the sum of the three amounts, and the amount is
        /// taxable plus that total; for example, 1000 with 90 and 90 gives 180 and 1180.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            double cgstamt = 0, sgstamt = 0, igstamt = 0, totaltax = 0, taxableamt = 0;
            if (txtTaxableAmt.Text.ToString().Trim() != "")
            {
                double.TryParse(txtTaxableAmt.Text.ToString(), out taxableamt);
            }

            if (txtcgstAmt.Text.ToString().Trim() != "")
            {
                double.TryParse(txtcgstAmt.Text.ToString(), out cgstamt);
            }

            if (txtsgstAmt.Text.ToString().Trim() != "")
            {
                double.TryParse(txtsgstAmt.Text.ToString(), out sgstamt);

            }

            if (txtigstAmt.Text.ToString().Trim() != "")
            {
                double.TryParse(txtigstAmt.Text.ToString(), out igstamt);

            }

            totaltax = cgstamt + sgstamt + igstamt;
            // Writing txtTotalGST raises this handler again. The second pass writes the same text,
            // and a TextBox raises TextChanged only when the text actually changes, so the repeat
            // stops there.
            txtTotalGST.Text = totaltax.ToString();
            totaltax = taxableamt + totaltax;
            txtAmt.Text = totaltax.ToString();
           
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires their events. The three rate boxes share
        /// txtcgstper_TextChanged, and the three tax amount boxes plus txtTotalGST share
        /// txtcgstAmt_TextChanged. The IGST rate box sits hidden at the same spot as the IGST
        /// amount box.
        /// </summary>
        private void InitializeComponent()
        {
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtReceiptClsgBal = new System.Windows.Forms.TextBox();
            this.txtIncomecClsgBal = new System.Windows.Forms.TextBox();
            this.txtRcptNo = new System.Windows.Forms.TextBox();
            this.txtPVoucherType = new System.Windows.Forms.TextBox();
            this.txtRcptNumber = new System.Windows.Forms.TextBox();
            this.txtPvoucherNo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtVType = new System.Windows.Forms.TextBox();
            this.txtAmt = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtid = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.txtIgstPer = new System.Windows.Forms.TextBox();
            this.txtsgstper = new System.Windows.Forms.TextBox();
            this.txtcgstper = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtGSTPer = new System.Windows.Forms.TextBox();
            this.alstHSNCode = new ObbeNix.ObbeNixHSN();
            this.label32 = new System.Windows.Forms.Label();
            this.txtGStateCode = new System.Windows.Forms.TextBox();
            this.txtTotalGST = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtigstAmt = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.txtsgstAmt = new System.Windows.Forms.TextBox();
            this.txtcgstAmt = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtTaxableAmt = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRefNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtVchFlag = new System.Windows.Forms.TextBox();
            this.alstCredit = new ObbeNix.ObbeNix();
            this.alstDebit = new ObbeNix.ObbeNix();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork.SuspendLayout();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();

            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(400, 103);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(295, 24);
            this.dtpDate.TabIndex = 0;
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);

            this.txtRemarks.Location = new System.Drawing.Point(400, 365);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(295, 23);
            this.txtRemarks.TabIndex = 14;

            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(340, 365);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "Remark:";

            this.txtReceiptClsgBal.Location = new System.Drawing.Point(704, 161);
            this.txtReceiptClsgBal.Name = "txtReceiptClsgBal";
            this.txtReceiptClsgBal.Size = new System.Drawing.Size(98, 24);
            this.txtReceiptClsgBal.TabIndex = 4;
            this.txtReceiptClsgBal.Visible = false;

            this.txtIncomecClsgBal.Location = new System.Drawing.Point(704, 132);
            this.txtIncomecClsgBal.Name = "txtIncomecClsgBal";
            this.txtIncomecClsgBal.Size = new System.Drawing.Size(98, 24);
            this.txtIncomecClsgBal.TabIndex = 2;
            this.txtIncomecClsgBal.Visible = false;

            this.txtRcptNo.Location = new System.Drawing.Point(489, 74);
            this.txtRcptNo.MaxLength = 5;
            this.txtRcptNo.Name = "txtRcptNo";
            this.txtRcptNo.Size = new System.Drawing.Size(55, 24);
            this.txtRcptNo.TabIndex = 1;
            this.txtRcptNo.TextChanged += new System.EventHandler(this.txtRcptNo_TextChanged);
            this.txtRcptNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRcptNo_KeyPress);

            this.txtPVoucherType.Enabled = false;
            this.txtPVoucherType.Location = new System.Drawing.Point(457, 74);
            this.txtPVoucherType.Name = "txtPVoucherType";
            this.txtPVoucherType.Size = new System.Drawing.Size(30, 24);
            this.txtPVoucherType.TabIndex = 1;

            this.txtRcptNumber.Enabled = false;
            this.txtRcptNumber.Location = new System.Drawing.Point(546, 74);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new System.Drawing.Size(82, 24);
            this.txtRcptNumber.TabIndex = 3;

            this.txtPvoucherNo.Enabled = false;
            this.txtPvoucherNo.Location = new System.Drawing.Point(400, 74);
            this.txtPvoucherNo.Name = "txtPvoucherNo";
            this.txtPvoucherNo.Size = new System.Drawing.Size(55, 24);
            this.txtPvoucherNo.TabIndex = 0;

            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(254, 77);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(143, 17);
            this.label11.TabIndex = 18;
            this.label11.Text = "Voucher/Job Work No:";

            this.txtVType.Enabled = false;
            this.txtVType.Location = new System.Drawing.Point(630, 74);
            this.txtVType.Name = "txtVType";
            this.txtVType.Size = new System.Drawing.Size(65, 24);
            this.txtVType.TabIndex = 4;

            this.txtAmt.Enabled = false;
            this.txtAmt.Location = new System.Drawing.Point(584, 274);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new System.Drawing.Size(111, 24);
            this.txtAmt.TabIndex = 11;
            this.txtAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt_KeyPress);

            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(357, 103);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "Date:";

            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(522, 274);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 17);
            this.label9.TabIndex = 11;
            this.label9.Text = "Amount:";

            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(301, 132);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Debit Account:";

            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(298, 161);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Credit Account:";

            this.txtid.Location = new System.Drawing.Point(100, 23);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 24);
            this.txtid.TabIndex = 1;
            this.txtid.Visible = false;

            this.gbWork.Controls.Add(this.txtIgstPer);
            this.gbWork.Controls.Add(this.txtsgstper);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.txtcgstper);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.txtGSTPer);
            this.gbWork.Controls.Add(this.alstHSNCode);
            this.gbWork.Controls.Add(this.label32);
            this.gbWork.Controls.Add(this.txtGStateCode);
            this.gbWork.Controls.Add(this.txtTotalGST);
            this.gbWork.Controls.Add(this.label12);
            this.gbWork.Controls.Add(this.label30);
            this.gbWork.Controls.Add(this.txtigstAmt);
            this.gbWork.Controls.Add(this.label46);
            this.gbWork.Controls.Add(this.label45);
            this.gbWork.Controls.Add(this.txtsgstAmt);
            this.gbWork.Controls.Add(this.txtcgstAmt);
            this.gbWork.Controls.Add(this.label37);
            this.gbWork.Controls.Add(this.txtTaxableAmt);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.txtRefNo);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.txtVchFlag);
            this.gbWork.Controls.Add(this.alstCredit);
            this.gbWork.Controls.Add(this.alstDebit);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtReceiptClsgBal);
            this.gbWork.Controls.Add(this.txtIncomecClsgBal);
            this.gbWork.Controls.Add(this.txtRcptNo);
            this.gbWork.Controls.Add(this.txtPVoucherType);
            this.gbWork.Controls.Add(this.txtRcptNumber);
            this.gbWork.Controls.Add(this.txtVType);
            this.gbWork.Controls.Add(this.txtPvoucherNo);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.txtAmt);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            this.gbWork.Text = "Add item";

            this.txtIgstPer.Enabled = false;
            this.txtIgstPer.Location = new System.Drawing.Point(400, 244);
            this.txtIgstPer.MaxLength = 8;
            this.txtIgstPer.Name = "txtIgstPer";
            this.txtIgstPer.Size = new System.Drawing.Size(47, 24);
            this.txtIgstPer.TabIndex = 64;
            this.txtIgstPer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtIgstPer.Visible = false;
            this.txtIgstPer.TextChanged += new System.EventHandler(this.txtcgstper_TextChanged);

            this.txtsgstper.Enabled = false;
            this.txtsgstper.Location = new System.Drawing.Point(584, 216);
            this.txtsgstper.MaxLength = 8;
            this.txtsgstper.Name = "txtsgstper";
            this.txtsgstper.Size = new System.Drawing.Size(47, 24);
            this.txtsgstper.TabIndex = 63;
            this.txtsgstper.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtsgstper.Visible = false;
            this.txtsgstper.TextChanged += new System.EventHandler(this.txtcgstper_TextChanged);

            this.txtcgstper.Enabled = false;
            this.txtcgstper.Location = new System.Drawing.Point(400, 216);
            this.txtcgstper.MaxLength = 8;
            this.txtcgstper.Name = "txtcgstper";
            this.txtcgstper.Size = new System.Drawing.Size(47, 24);
            this.txtcgstper.TabIndex = 62;
            this.txtcgstper.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtcgstper.Visible = false;
            this.txtcgstper.TextChanged += new System.EventHandler(this.txtcgstper_TextChanged);

            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(728, 222);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 17);
            this.label6.TabIndex = 61;
            this.label6.Text = "GST Per:";

            this.txtGSTPer.Enabled = false;
            this.txtGSTPer.Location = new System.Drawing.Point(788, 219);
            this.txtGSTPer.MaxLength = 8;
            this.txtGSTPer.Name = "txtGSTPer";
            this.txtGSTPer.Size = new System.Drawing.Size(79, 24);
            this.txtGSTPer.TabIndex = 60;
            this.txtGSTPer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.alstHSNCode.Location = new System.Drawing.Point(788, 191);
            this.alstHSNCode.Name = "alstHSNCode";
            this.alstHSNCode.SelId = 0L;
            this.alstHSNCode.SelText = "";
            this.alstHSNCode.Size = new System.Drawing.Size(79, 22);
            this.alstHSNCode.TabIndex = 6;
            this.alstHSNCode.SelIndexChanged += new ObbeNix.ObbeNixHSN.SelItemListHandler(this.alstHSNCode_SelIndexChanged);
            this.alstHSNCode.ShowList += new ObbeNix.ObbeNixHSN.ShowListHandler(this.alstHSNCode_ShowList);
            this.alstHSNCode.Enter += new System.EventHandler(this.alstHSNCode_Enter);

            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label32.ForeColor = System.Drawing.Color.Purple;
            this.label32.Location = new System.Drawing.Point(715, 194);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(70, 17);
            this.label32.TabIndex = 0;
            this.label32.Text = "HSN Code:";

            this.txtGStateCode.Enabled = false;
            this.txtGStateCode.Location = new System.Drawing.Point(818, 161);
            this.txtGStateCode.Name = "txtGStateCode";
            this.txtGStateCode.Size = new System.Drawing.Size(49, 24);
            this.txtGStateCode.TabIndex = 53;

            this.txtTotalGST.Enabled = false;
            this.txtTotalGST.Location = new System.Drawing.Point(584, 244);
            this.txtTotalGST.MaxLength = 8;
            this.txtTotalGST.Name = "txtTotalGST";
            this.txtTotalGST.Size = new System.Drawing.Size(111, 24);
            this.txtTotalGST.TabIndex = 10;
            this.txtTotalGST.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalGST.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);

            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(516, 248);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(66, 17);
            this.label12.TabIndex = 47;
            this.label12.Text = "Total GST:";

            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(331, 248);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(66, 17);
            this.label30.TabIndex = 45;
            this.label30.Text = "IGST Amt:";

            this.txtigstAmt.Location = new System.Drawing.Point(400, 244);
            this.txtigstAmt.MaxLength = 8;
            this.txtigstAmt.Name = "txtigstAmt";
            this.txtigstAmt.Size = new System.Drawing.Size(111, 24);
            this.txtigstAmt.TabIndex = 9;
            this.txtigstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtigstAmt.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);

            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(514, 220);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(69, 17);
            this.label46.TabIndex = 43;
            this.label46.Text = "SGST Amt:";

            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(328, 220);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(69, 17);
            this.label45.TabIndex = 41;
            this.label45.Text = "CGST Amt:";

            this.txtsgstAmt.Location = new System.Drawing.Point(584, 216);
            this.txtsgstAmt.MaxLength = 8;
            this.txtsgstAmt.Name = "txtsgstAmt";
            this.txtsgstAmt.Size = new System.Drawing.Size(111, 24);
            this.txtsgstAmt.TabIndex = 8;
            this.txtsgstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtsgstAmt.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);

            this.txtcgstAmt.Location = new System.Drawing.Point(400, 216);
            this.txtcgstAmt.MaxLength = 8;
            this.txtcgstAmt.Name = "txtcgstAmt";
            this.txtcgstAmt.Size = new System.Drawing.Size(111, 24);
            this.txtcgstAmt.TabIndex = 7;
            this.txtcgstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtcgstAmt.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);

            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(476, 192);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(107, 17);
            this.label37.TabIndex = 39;
            this.label37.Text = "Taxable Amount:";

            this.txtTaxableAmt.Location = new System.Drawing.Point(584, 188);
            this.txtTaxableAmt.MaxLength = 8;
            this.txtTaxableAmt.Name = "txtTaxableAmt";
            this.txtTaxableAmt.Size = new System.Drawing.Size(111, 24);
            this.txtTaxableAmt.TabIndex = 5;
            this.txtTaxableAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTaxableAmt.TextChanged += new System.EventHandler(this.txtTaxableAmt_TextChanged);
            this.txtTaxableAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTaxableAmt_KeyPress);

            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(306, 305);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(91, 17);
            this.label4.TabIndex = 38;
            this.label4.Text = "reference No :";

            this.txtRefNo.Location = new System.Drawing.Point(400, 305);
            this.txtRefNo.Multiline = true;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Size = new System.Drawing.Size(295, 23);
            this.txtRefNo.TabIndex = 12;

            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(304, 336);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 17);
            this.label7.TabIndex = 36;
            this.label7.Text = "vouchers Flag:";

            this.txtVchFlag.Location = new System.Drawing.Point(400, 334);
            this.txtVchFlag.Multiline = true;
            this.txtVchFlag.Name = "txtVchFlag";
            this.txtVchFlag.Size = new System.Drawing.Size(295, 23);
            this.txtVchFlag.TabIndex = 13;
            this.txtVchFlag.TextChanged += new System.EventHandler(this.txtVchFlag_TextChanged);
            this.txtVchFlag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVchFlag_KeyDown);

            this.alstCredit.Location = new System.Drawing.Point(400, 157);
            this.alstCredit.Name = "alstCredit";
            this.alstCredit.SelId = 0;
            this.alstCredit.SelText = "";
            this.alstCredit.SelText2 = "";
            this.alstCredit.ShowDefault = false;
            this.alstCredit.Size = new System.Drawing.Size(295, 34);
            this.alstCredit.TabIndex = 3;
            this.alstCredit.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstCredit_ShowList);

            this.alstDebit.Location = new System.Drawing.Point(400, 128);
            this.alstDebit.Name = "alstDebit";
            this.alstDebit.SelId = 0;
            this.alstDebit.SelText = "";
            this.alstDebit.SelText2 = "";
            this.alstDebit.ShowDefault = false;
            this.alstDebit.Size = new System.Drawing.Size(295, 37);
            this.alstDebit.TabIndex = 2;
            this.alstDebit.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstDebit_SelIndexChanged);
            this.alstDebit.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstDebit_ShowList);

            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 4;
            this.gbMain.TabStop = false;
            this.gbMain.Enter += new System.EventHandler(this.gbMain_Enter);

            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 20;

            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(318, 14);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 9;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;

            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(529, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(429, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 35);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);

            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 14);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 19;

            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(382, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(248, 45);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "DEBIT NOTE NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.Name = "frmDebitNoteNew";
            this.Text = "frmDebitNoteNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmDebitNoteNew_Load);
            this.Activated += new System.EventHandler(this.frmDebitNoteNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDebitNoteNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmDebitNoteNew_KeyPress);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
