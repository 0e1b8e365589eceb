/*
 * Enters and edits one debit note voucher. The user picks a debit account, a credit account and an
 * HSN code and types a taxable amount, and the form works out CGST, SGST or IGST, a round-off and
 * the final amount in txtAmt. Choosing the debit account rebuilds dataGridView1 with that
 * account's pending references, and the user allocates against them by ticking rows while
 * AmiGridView.RcptPymtGridCalculate keeps the totals in step. On save, validation and the
 * voucher-number check run first; then Set_DataObject copies the controls into ObjDebitNote and
 * builds ObjreferenceMLst from the grid, and both go to DebitNoteDL.Save. The blnGridChanged flag
 * stops grid writes made by code from recursing, and blnSetDataFailed carries failures out of the
 * Set_ methods. DebitNoteNew_Activated does the one-time setup that numbering and defaults rely
 * on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Voucher;
using ABM6_Account;
using ABM6_reference;
using ClassLibrary1;
using ABM6_Voucher.DataLayer;
using Weldano;
using ABM6_Item;
using Microsoft.Office.Interop.Excel;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using DataTable = System.Data.DataTable;

namespace ABM_6.Forms.Voucher
{
    public partial class DebitNoteNew : Form
    {

        /// <summary>
        /// Set once in DebitNoteNew_Activated when the configured voucher number format contains a
        /// day, month or year letter. When true, the current month and day go to GetVchNo and
        /// Validate_RcptNo; otherwise both get 0.
        /// </summary>
        bool blnDateWiseNumber = false;
        /// <summary>
        /// The branches below act on "New" or "Edit". "New" stamps EntryDate and clears the form
        /// after saving, and it is also the mode in which Activated sets today's date. "Edit"
        /// saves, clears and closes the form. Any other value skips both save branches in
        /// btnSave_Click.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// The voucher being built. Set_DataObject overwrites its fields on each save, and
        /// Fill_ControlsWithData replaces it with the record read for DebitId.
        /// </summary>
        DebitNote ObjDebitNote = new DebitNote();
        /// <summary>
        /// Data layer for numbering, duplicate checks, reading and saving. It is built once per
        /// form instance from the program's company and global objects.
        /// </summary>
        DebitNoteDL ObjDebitNoteDL = new DebitNoteDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Reference entries passed with the voucher to Save. Set_TransactionData clears and
        /// refills this list from the grid, and Set_Reference_Cust may append one more entry.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        List<referenceT> ObjreferenceTLst = new List<referenceT>();

        /// <summary>
        /// Gate for CellValueChanged: a cell edit triggers a full grid recalculation only while
        /// this is true. Code that writes many cells sets it false first and restores it
        /// afterwards. That way the recalculation does not run once per write, and it does not call
        /// itself through its own cell writes.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Makes DebitNoteNew_Activated do its setup only the first time the form becomes active.
        /// </summary>
        bool blnActivated = false;
        /// <summary>
        /// Reset at the start of Set_DataObject and set true by the catch of any Set_ method. The
        /// Set_ methods swallow their exceptions, so this flag is how btnSave_Click knows to stop
        /// before calling Save.
        /// </summary>
        bool blnSetDataFailed = false;
        /// <summary>
        /// When true, a debit account change looks up the account's GST state code, checks it and
        /// loads the pending references. When false, only the state code is refreshed.
        /// </summary>
        public bool CustIndexChange = true;
        /// <summary>
        /// Id of the voucher being edited. Fill_ControlsWithData reads this record, and
        /// btnSave_Click passes it to Validate_RcptNo together with the typed number.
        /// </summary>
        public long DebitId;
        /// <summary>
        /// Shared buffer for the success and error texts that are shown and written to the log.
        /// </summary>
        string LogMessage;

        public DebitNoteNew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Checks the header fields in order and stops at the first failure, showing a warning and
        /// moving focus to the failing control. It returns true only when the number, both
        /// accounts, a positive amount and a date accepted by Validate_Date_License are all
        /// present. An exception, such as parsing an amount that is just ".", is shown and logged,
        /// and the method returns false.
        /// </summary>
        private bool ValidateNew()
        {
            try
            {
                bool myreturn = true;
                // txtRcptNo accepts only digits, so the cases rejected here are empty text and the
                // literal "0". Other all-zero text such as "00" passes this check and goes on to
                // int.Parse and the duplicate check in btnSave_Click.
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return myreturn = false;
                }

                // An empty SelText means no account was picked. The SelId values are compared
                // later, in btnSave_Click.
                if (alstDebit.SelText == "")
                {
                    MessageBox.Show("Please Select Debit", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstDebit.Focus();
                    return myreturn = false;
                }

                if (alstCredit.SelText == "")
                {
                    MessageBox.Show("Please Select Credit", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCredit.Focus();
                    return myreturn = false;
                }

                if (txtAmt.Text == "")
                {
                    MessageBox.Show("Enter Account Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAmt.Focus();
                    return myreturn = false;
                }

                // The text is known to be non-empty here. A parse failure goes to the catch, and
                // zero or a negative amount is refused.
                if (Double.Parse(txtAmt.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Amount must be greter then Zero.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAmt.Focus();
                    return myreturn = false;
                }

                // When Validate_Date_License rejects the date it fills strMessage through the ref
                // argument, and that text is what the user sees.
                string strMessage = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strMessage))
                {
                    MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return myreturn = false;
                }

                return myreturn;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// Runs the whole save in order: validation, the voucher-number check, building the data
        /// object and references, the DebitNoteDL.Save call, the success message, and then an
        /// optional print. Every early return leaves the form as it is, so the user can correct it
        /// and try again.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long lngRetId = 0;
                // ValidateNew runs before int.Parse below, so at that point txtRcptNo is known to
                // be non-empty and to contain only digits.
                if (!ValidateNew()) return;


                int intDay = 0;
                int intMonth = 0;
                // With date-wise numbering, the selected month and day are sent with the number.
                // Otherwise both stay 0, the same values Get_VchNo sends to GetVchNo.
                if (blnDateWiseNumber)
                {
                    intMonth = dtpDate.Value.Month;
                    intDay = dtpDate.Value.Day;
                }
                int rcpno = int.Parse(txtRcptNo.Text.ToString());
                // A false result means the number is rejected as already existing; DebitId is sent
                // together with the number.
                bool mydo = ObjDebitNoteDL.Validate_RcptNo(rcpno, DebitId, intMonth, intDay);
                if (mydo == false)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return;
                }

                if (SaveFlag == "New")
                {
                    // An identical account on both sides is refused before any object is built.
                    // The comparison is by SelId, not by displayed name.
                    if (alstDebit.SelId == alstCredit.SelId)
                    {
                        MessageBox.Show("Credit A/C And Debit A/C Can Not be Same", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Set_DataObject catches its own errors, so this flag is the only sign that
                    // the object or the reference list is incomplete and must not be saved.
                    Set_DataObject();
                    if (blnSetDataFailed) return;

                    // The returned id is kept for Direct_Print_AfterSave further down.
                    lngRetId = ObjDebitNoteDL.Save(ObjDebitNote, SaveFlag, ObjreferenceMLst);

                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);

                    // Clear_Fields ends with Get_VchNo, so the form is left ready for the next
                    // voucher with a fresh number.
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

                    // Same sequence as the New branch. Only the SaveFlag passed to Save and what
                    // happens after the save differ.
                    Set_DataObject();
                    if (blnSetDataFailed) return;

                    lngRetId = ObjDebitNoteDL.Save(ObjDebitNote, SaveFlag, ObjreferenceMLst);

                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);

                    // Close() does not return from this method, so the print prompt below still
                    // runs after an edit, using the id returned by Save.
                    Clear_Fields();
                    Close();
                }

                // The INI value replaces the initial "T". With the default "F" the print question
                // is never asked, and any other value is passed on to Direct_Print_AfterSave.
                string PrintFlag = "T";
                PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DebitNoteList", "PrintFlag", "F");
                if (PrintFlag != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print DebitNote", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            Direct_Print_AfterSave(lngRetId, PrintFlag);
                            break;
                        case System.Windows.Forms.DialogResult.No:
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
        /// Fills in the voucher prefix and type, asks the data layer for the next number, and
        /// builds the display number as "DN-" plus what GetVoucherNumber returns for that number
        /// and the picked date. Called from Clear_Fields and, with date-wise numbering, whenever
        /// the date changes.
        /// </summary>
        public void Get_VchNo()
        {
            try
            {
                txtPVoucherType.Text = "DN";
                txtVType.Text = "Debit";
                int intDay = 0;
                int intMonth = 0;
                if (blnDateWiseNumber)
                {
                    intMonth = dtpDate.Value.Month;
                    intDay = dtpDate.Value.Day;
                }
                // Setting txtRcptNo raises txtRcptNo_TextChanged, which already fills
                // txtPvoucherNo and txtRcptNumber the same way. The lines below repeat that work
                // with the same result.
                txtRcptNo.Text = (Convert.ToInt32(ObjDebitNoteDL.GetVchNo(intMonth, intDay))).ToString();
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int intVchNo = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "DN-" + ObjDebitNoteDL.GetVoucherNumber(intVchNo, dtpDate.Value);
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
        /// Prepares the report data for one saved voucher, then either sends it straight to the
        /// printer or opens a preview, depending on chkPrintPreview.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // Report rows are kept per machine id. This machine's old rows are removed before
                // the saved voucher is inserted under the "DEBIT" type, and the report gets the
                // machine id as its first parameter.
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "DEBIT", 'Y');

                string FormName = "Voucher.rpt";
                ABM_6.Reports.Master.rptViewerCustomer frmrpt = new ABM_6.Reports.Master.rptViewerCustomer();
                frmrpt.ReportName = FormName.ToString();
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                frmrpt.ParameterFieldCount = 3;
                // Only the first slot is filled, with the machine id.
                String[] ParameterFieldName = new String[10];
                ParameterFieldName[0] = Program.oGlobal.MacId.ToString();

                // Unchecked prints without showing anything. Checked shows the viewer form, which
                // gets the machine id through its item array instead.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(FormName, Program.oGlobal.RptPath, 3, ParameterFieldName);
                }
                else
                {
                    frmrpt.item[0] = (Program.oGlobal.MacId.ToString());
                    frmrpt.Show();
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
        /// Copies the header controls into ObjDebitNote, sets the GST and round-off ledger accounts
        /// from the global settings, works out the cash/bank amount, and then builds the reference
        /// list from the grid. The order at the end matters. Set_TransactionData clears
        /// ObjreferenceMLst before refilling it, so Set_Reference_Cust must run after it; otherwise
        /// its entry would be lost.
        /// </summary>
        public void Set_DataObject()
        {
            blnSetDataFailed = false;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                //Base............................

                if (SaveFlag == "New")
                {
                    // The entry date is stamped only for new vouchers, while the modified date is
                    // refreshed on every save.
                    ObjDebitNote.EntryDate__V_EntryDate = DateTime.Now;
                }
                ObjDebitNote.ModifiedDate__V_ModifiedDate = DateTime.Now;
                ObjDebitNote.UserId__V_UserId = Program.UserId;
                ObjDebitNote.Year__V_Year = Program.CurrentYear;
                // An empty hidden id means a new record and is saved as 0. In edit mode,
                // Fill_ControlsWithData puts the existing id here.
                if (txtid.Text == "")
                    ObjDebitNote.ID__V_Id = 0;
                else
                    ObjDebitNote.ID__V_Id = Convert.ToInt64(txtid.Text);

                ObjDebitNote.Prefix__V_Prefix = txtPVoucherType.Text;
                ObjDebitNote.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjDebitNote.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjDebitNote.VoucherType__V_Type = txtVType.Text;
                // Taking the date part drops the time of day.
                ObjDebitNote.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjDebitNote.VchFlag__V_VchFlag = txtVchFlag.Text;
                ObjDebitNote.RefNo__V_RefNo = txtRefNo.Text;

                // Each amount is copied only when its box has text. An empty box leaves whatever
                // value the property already had on ObjDebitNote.
                if (txtTaxableAmt.Text != "")
                {
                    ObjDebitNote.TaxableAmt__V_TaxableAmt = Convert.ToDouble(txtTaxableAmt.Text);
                }
                if (txtcgstAmt.Text != "")
                {
                    ObjDebitNote.CGSTAmt__V_CGSTAmt = Convert.ToDouble(txtcgstAmt.Text);
                }
                if (txtsgstAmt.Text != "")
                {
                    ObjDebitNote.SGSTAmt__V_SGSTAmt = Convert.ToDouble(txtsgstAmt.Text);
                }
                if (txtigstAmt.Text != "")
                {
                    ObjDebitNote.IGSTAmt__V_IGSTAmt = Convert.ToDouble(txtigstAmt.Text);
                }
                if (txtTotalGST.Text != "")
                {
                    ObjDebitNote.GSTAmt__V_GSTAmt = Convert.ToDouble(txtTotalGST.Text);
                }
                if (txtRoundOff.Text != "")
                {
                    ObjDebitNote.RndAmt__V_RndAmt = Convert.ToDouble(txtRoundOff.Text);
                }

                // The debit and credit accounts come from the two pickers. Accounts 2 to 5 are the
                // CGST, SGST, IGST and round-off ledgers from the global settings, paired below
                // with their amounts.
                ObjDebitNote.DebitAccountId = alstDebit.SelId;

                ObjDebitNote.Account2Id = Program.oGlobal.CGSTAcc;
                ObjDebitNote.Account3Id = Program.oGlobal.SGSTAcc;
                ObjDebitNote.Account4Id = Program.oGlobal.IGSTAcc;
                ObjDebitNote.Account5Id = Program.oGlobal.RoundOffSales;

                ObjDebitNote.CreditAccountId = alstCredit.SelId;
                ObjDebitNote.CashBankAmount = ObjDebitNote.TaxableAmt__V_TaxableAmt;
                ObjDebitNote.Account2Amt = ObjDebitNote.CGSTAmt__V_CGSTAmt;
                ObjDebitNote.Account3Amt = ObjDebitNote.SGSTAmt__V_SGSTAmt;
                ObjDebitNote.Account4Amt = ObjDebitNote.IGSTAmt__V_IGSTAmt;
                ObjDebitNote.Account5Amt = ObjDebitNote.RndAmt__V_RndAmt;
                // txtAmt holds the rounded grand total, the taxable amount plus GST, and it
                // becomes the customer amount of the entry.
                ObjDebitNote.CustomerAmount = Convert.ToDouble(txtAmt.Text);
                // The checkbox is saved as "T" or "F", and Fill_ControlsWithData reads the same
                // flag back.
                if (chkCretereference.Checked)
                {
                    ObjDebitNote.ReferenceFlag__V_ReferenceFlag = "T";
                }
                else
                {
                    ObjDebitNote.ReferenceFlag__V_ReferenceFlag = "F";
                }
                ObjDebitNote.Remarks__V_Remarks = txtRemarks.Text;

                // The HSN picker's id is a long and is narrowed to int for the data object.
                ObjDebitNote.HSNId__V_HSNId = (int)alstHSNCode.SelId;
                if (txtGSTPer.Text.Trim() != "")
                {
                    ObjDebitNote.GSTRate__V_GSTRate = Convert.ToDouble(txtGSTPer.Text.ToString());
                }

                // The cash/bank side is what remains of the total after the tax and round-off
                // lines. For example, an amount of 1181 with CGST 90.09, SGST 90.09, IGST 0 and a
                // round-off of -0.18 gives 1181 - 90.09 - 90.09 - 0 + 0.18 = 1001, which is the
                // taxable amount.
                ObjDebitNote.CashBankAmount = ObjDebitNote.CustomerAmount - ObjDebitNote.Account2Amt - ObjDebitNote.Account3Amt - ObjDebitNote.Account4Amt - ObjDebitNote.Account5Amt;

                Set_TransactionData();

                if (chkCretereference.Checked)
                {
                    Set_Reference_Cust();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Appends one extra reference of type "Z" with RefId 0 for the debit account. It carries
        /// the voucher amount minus the amount already allocated in the grid. Called only from
        /// Set_DataObject when chkCretereference is ticked, after Set_TransactionData has rebuilt
        /// the list.
        /// </summary>
        public void Set_Reference_Cust()
        {
            try
            {
                
                referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                ObjreferenceM.Type__R_Type = "DN";
                ObjreferenceM.RefId__R_RefId = 0;
                ObjreferenceM.RefType__R_RefType = "Z";
                ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                ObjreferenceM.UserId__R_UserId = Program.UserId;
                ObjreferenceM.Year__R_Year = Program.CurrentYear;
                ObjreferenceM.No__R_No = txtRcptNumber.Text;
                ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                ObjreferenceM.AccId__R_AccId = alstDebit.SelId;
                double OldAmt = 0;
                double NewAmt = 0;
                NewAmt = Convert.ToDouble(txtAmt.Text);
                // Column 11 of the last row is the value Cell_Click also compares with the voucher
                // amount, and here it is taken off the new amount. For example, an amount of 1181
                // with 300 in that cell gives a reference of 881. A null or empty cell counts as
                // 0.
                if (dataGridView1[11, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                {
                    OldAmt = Convert.ToDouble(dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString());
                }
                ObjreferenceM.Amount__R_Amt = (NewAmt) - (OldAmt);
                // The amount in words is derived from the difference just computed, so it matches
                // the stored amount.
                ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                ObjreferenceM.Sign__R_Sign = 'D';
                ObjreferenceM.Clear__R_Clear = "F";
                ObjreferenceM.ManualClear__R_ManualClear = "F";
                ObjreferenceMLst.Add(ObjreferenceM);

            }
            catch (Exception ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds ObjreferenceMLst with one entry for each grid row marked "P" whose column 19
        /// amount is above zero. Each entry copies the document id, type and number from its row
        /// and uses the voucher's number, date, debit account and remarks. It is flagged as cleared
        /// when the document's full amount is reached, and Set_reference_transactionData then
        /// attaches its per-account details.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                referenceM ObjreferenceM;
                referenceT ObjreferenceT;
                // Clearing first means a repeated save attempt on the same form does not send
                // entries built by an earlier call.
                ObjreferenceMLst.Clear();
                int intCount = dataGridView1.Rows.Count;
                // Rows 0 to 2 are fixed rows, and the last row is never a pending row because
                // pending rows are inserted in front of it. The "P" check below also skips
                // anything else, since the fixed rows hold 0 in column 0.
                for (int i = 3; i < intCount - 1; i++)
                {
                    if (dataGridView1[0, i].Value.ToString() == "P")
                    {
                        double amt = 0;
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            amt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                        }
                        // Rows with nothing allocated, whether empty or zero, produce no
                        // reference.
                        if (amt > 0)
                        {
                            ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "DN";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = dataGridView1[4, i].Value.ToString();
                            ObjreferenceM.No__R_No = txtRcptNumber.Text.ToString();
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstDebit.SelId;
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            // Adds this allocation to the amount already received in column 9.
                            // When the sum equals the document total in column 6, the reference is
                            // marked cleared. For example, a total of 1000 with 700 received and
                            // 300 allocated gives 1000 and "T", while allocating 200 gives 900 and
                            // "F". An empty column 9 leaves the sum at 0.
                            double f561_pending = 0;
                            if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                            {
                                if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                                {
                                    f561_pending = Convert.ToDouble(dataGridView1[9, i].Value.ToString()) + Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                                }
                            }
                            // When column 6 is null, the Clear flag is not set here at all and
                            // keeps whatever value the new referenceM starts with.
                            if (dataGridView1[6, i].Value != null && dataGridView1[19, i].Value != null)
                            {
                                if (Convert.ToDouble(dataGridView1[6, i].Value.ToString()) == f561_pending)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }                       
                            // The order id is copied only when the row carries one.
                            if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                            {
                                ObjreferenceM.OrderId__R_OrderId = Convert.ToInt64(dataGridView1[24, i].Value.ToString());
                            }
                            ObjreferenceM.Remarks__R_Remarks = txtRemarks.Text.ToString();
                            // Passed by ref, so the details are added to the same object that is
                            // then put into the list.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                  }
            }
            catch (Exception ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds a referenceT detail to ObjreferenceM for each of grid columns 11 to 18 where the
        /// hidden row 0 holds an account id and row i holds a non-zero amount. Every detail is
        /// signed "D" and carries the document id and type from row i.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                referenceT ObjreferenceT;
                
                for (int j = 11; j <= 18; j++)
                {
                    // Row 0 is the hidden row whose cells in these columns hold account ids.
                    // Column 11's id is the credit account, put there by
                    // alstCredit_SelIndexChanged or Fill_ControlsWithData. A column with no id in
                    // row 0 is skipped for every row.
                    if (dataGridView1[j, 0].Value != null && dataGridView1[j, 0].Value.ToString() != "0" && dataGridView1[j, 0].Value.ToString() != "")
                    {
                        if (dataGridView1[j, i].Value != null && dataGridView1[j, i].Value.ToString() != "0" && dataGridView1[j, i].Value.ToString() != "")
                        {
                            ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceT.Type__R_Type = "DN";
                            ObjreferenceT.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceT.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                            ObjreferenceT.AccId__R_AccId = Convert.ToInt32(dataGridView1[j, 0].Value.ToString());
                            if (dataGridView1[j, i].Value != null)
                            {
                                ObjreferenceT.Amt__R_Amt = Convert.ToDouble(dataGridView1[j, i].Value.ToString());
                            }
                            else
                            {
                                ObjreferenceT.Amt__R_Amt = 0;
                            }
                            ObjreferenceT.Sign__R_Sign = "D";
                            // The manual-clear flag is taken from column 23 as a single character.
                            // char.Parse throws for longer text, and the catch turns that into
                            // blnSetDataFailed.
                            if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                            {
                                ObjreferenceT.ManualClear = char.Parse(dataGridView1[23, i].Value.ToString());
                            }
                            ObjreferenceM.ItemDetail.Add(ObjreferenceT);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empties the amount, tax, remark, flag and reference boxes and the account and HSN
        /// pickers, then gets the next number through Get_VchNo. Emptying the amount boxes raises
        /// their TextChanged handlers, which recompute GST and write into the grid. blnGridChanged
        /// stays false meanwhile, so those grid writes do not start recalculations.
        /// </summary>
        public void Clear_Fields()
        {
            try
            {
                blnGridChanged = false;
                txtid.Text = "";
                txtRcptNo.Text = "";
                txtTaxableAmt.Text = "";
                txtsgstAmt.Text = "";
                txtigstAmt.Text = "";
                txtcgstAmt.Text = "";
                txtTotalGST.Text = "";
                alstHSNCode.Clear();
                txtGSTPer.Text = "";
                txtGStateCode.Text = "";
                txtAmt.Text = "";
                txtRemarks.Text = "";
               
                alstCredit.Clear();
                alstDebit.Clear();
                txtVchFlag.Text = "";
                txtRefNo.Text = "";
                
                Get_VchNo();

                blnGridChanged = true;

                chkCretereference.Checked = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the theme and the user's rights when the form loads. DebitNoteNew_Activated
        /// applies both again on its first run.
        /// </summary>
        private void DebitNoteNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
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

        /// <summary>
        /// Loads voucher DebitId into the controls for editing, then rebuilds the grid with the
        /// debit account's pending references and puts back the amounts this voucher allocated.
        /// DebitId must be set before this is called.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
             
                ObjDebitNote = ObjDebitNoteDL.Read(DebitId);

                txtid.Text = Convert.ToInt64(ObjDebitNote.ID__V_Id).ToString();
                dtpDate.Value = Convert.ToDateTime(ObjDebitNote.VoucherDate__V_Date.ToString());
                txtPvoucherNo.Text = ObjDebitNote.VchNo2__V_VchNo2.ToString();
                txtRcptNo.Text = ObjDebitNote.VchNo__V_VchNo.ToString();
                txtRcptNumber.Text = ObjDebitNote.VoucherNo__V_VoucherNo.ToString();
                // Both the id and the display text are set on each picker, so it shows the saved
                // account.
                alstCredit.SelId = int.Parse(ObjDebitNote.CreditAccountId.ToString());
                alstCredit.SelText = ObjDebitNote.CreditAccountName;
                txtVchFlag.Text = ObjDebitNote.VchFlag__V_VchFlag;
                alstDebit.SelId = int.Parse(ObjDebitNote.DebitAccountId.ToString());
                alstDebit.SelText = ObjDebitNote.DebitAccountName;

                txtTaxableAmt.Text = ObjDebitNote.TaxableAmt__V_TaxableAmt.ToString();
                txtcgstAmt.Text = ObjDebitNote.CGSTAmt__V_CGSTAmt.ToString();
                txtsgstAmt.Text = ObjDebitNote.SGSTAmt__V_SGSTAmt.ToString();
                txtigstAmt.Text = ObjDebitNote.IGSTAmt__V_IGSTAmt.ToString();
                txtTotalGST.Text = ObjDebitNote.GSTAmt__V_GSTAmt.ToString();
                txtRoundOff.Text = ObjDebitNote.RndAmt__V_RndAmt.ToString();

                // The stored amount goes into txtAmt, whose change handler also copies it into
                // grid row 1 once the grid has rows.
                txtAmt.Text = (Convert.ToDouble(ObjDebitNote.Amount__V_Amt)).ToString();
                txtRemarks.Text = ObjDebitNote.Remarks__V_Remarks;
                txtRefNo.Text = ObjDebitNote.RefNo__V_RefNo;
                txtGSTPer.Text = ObjDebitNote.GSTRate__V_GSTRate.ToString();
                alstHSNCode.SelId = ObjDebitNote.HSNId__V_HSNId;
                alstHSNCode.SelText = ObjDebitNote.HSNName;

                if (ObjDebitNote.ReferenceFlag__V_ReferenceFlag == "T")
                {
                    chkCretereference.Checked = true;
                }
                else
                {
                    chkCretereference.Checked = false;
                }

                // Set back to true, so a later debit account change does the full state-code check
                // and reference load.
                CustIndexChange = true;

                int intCustId = 0;
                intCustId = alstDebit.SelId;
                // Without a debit account the grid is not rebuilt, and only blnGridChanged is set
                // to true below.
                if (intCustId > 0)
                {
                    List<referenceM> lstPendingReferences = new List<referenceM>();
                    referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // The edit variant also takes this voucher's id and the "DN" type, unlike the
                    // read used for a new voucher in alstDebit_SelIndexChanged.
                    lstPendingReferences = ObjreferenceM.Read_Pending_references_RCPTPYMT_Edit_July_18(intCustId, "P", ObjDebitNote.ID__V_Id, "", "DN");
                    int intCount = lstPendingReferences.Count;
                    // Set_DataGridView rebuilds the grid and, through alstCredit_SelIndexChanged,
                    // puts the current credit account into row 0. The lines below then set the
                    // amount and the credit id again from the loaded record.
                    Set_DataGridView();
                    if (txtAmt.Text.Length > 0)
                        dataGridView1[11, 1].Value = Double.Parse(txtAmt.Text);
                    else
                        dataGridView1[11, 1].Value = 0;
                    if (ObjDebitNote.CreditAccountId > 0)
                    {
                        dataGridView1[11, 0].Value = ObjDebitNote.CreditAccountId;
                    }

                    // Turned off so the many cell writes in the loop do not each trigger
                    // CellValueChanged. The single RcptPymtGridCalculate after the loop does the
                    // totals, and the flag is restored at the end.
                    blnGridChanged = false;
                    for (int i = 0; i < intCount; i++)
                    {
                        int intLRow = dataGridView1.Rows.Count - 1;
                        // Each pending row goes in just before the last row, so the fixed rows at
                        // the top and the last row keep their places however many rows are added.
                        dataGridView1.Rows.Insert(intLRow, 1);
                        dataGridView1[0, intLRow].Value = "P";
                        // Column 1 gets a new checkbox cell on every pending row, starting
                        // unticked.
                        DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                        dataGridView1.Rows[intLRow].Cells[1] = cell;
                        dataGridView1[1, intLRow].Value = false;

                        dataGridView1[2, intLRow].Value = lstPendingReferences[i].Id__R_Id;
                        dataGridView1[3, intLRow].Value = lstPendingReferences[i].Type__R_Type;
                        dataGridView1[4, intLRow].Value = lstPendingReferences[i].No__R_No;
                        dataGridView1[5, intLRow].Value = lstPendingReferences[i].Date__R_Date.ToShortDateString();
                        dataGridView1[6, intLRow].Value = lstPendingReferences[i].Amount__R_Amt;
                        dataGridView1[7, intLRow].Value = lstPendingReferences[i].RcptAmt;
                        dataGridView1[8, intLRow].Value = lstPendingReferences[i].SrAmt;
                        dataGridView1[9, intLRow].Value = lstPendingReferences[i].TotalAmountRcvd;
                        dataGridView1[10, intLRow].Value = lstPendingReferences[i].AmountPending;


                        dataGridView1[21, intLRow].Value = lstPendingReferences[i].AgentId__R_AgentId;
                        dataGridView1[22, intLRow].Value = lstPendingReferences[i].AgentName;
                        dataGridView1[23, intLRow].Value = lstPendingReferences[i].ManualClear__R_ManualClear;
                        dataGridView1[24, intLRow].Value = lstPendingReferences[i].OrderId__R_OrderId;

                        dataGridView1.Rows[intLRow].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                        // Each saved detail is matched by its account id against the hidden row 0.
                        // A match on column 11, the credit account, puts that amount in column 11
                        // and ticks the row. A match on columns 12 to 16 shows the amount there,
                        // negated and as text when its sign is "D". A detail whose account is in
                        // none of these columns is ignored.
                        for (int k = 0; k < lstPendingReferences[i].ItemDetail.Count; k++)
                        {
                            if (lstPendingReferences[i].ItemDetail[k].AccId__R_AccId.ToString() == dataGridView1[11, 0].Value.ToString())
                            {
                                dataGridView1[11, intLRow].Value = lstPendingReferences[i].ItemDetail[k].Amt__R_Amt;
                                dataGridView1[1, intLRow].Value = true;
                            }
                            else if (lstPendingReferences[i].ItemDetail[k].AccId__R_AccId.ToString() == dataGridView1[12, 0].Value.ToString())
                            {
                                if (lstPendingReferences[i].ItemDetail[k].Sign__R_Sign == "D")
                                {
                                    dataGridView1[12, intLRow].Value = ((-1) * lstPendingReferences[i].ItemDetail[k].Amt__R_Amt).ToString();
                                }
                                else
                                {
                                    dataGridView1[12, intLRow].Value = lstPendingReferences[i].ItemDetail[k].Amt__R_Amt;
                                }
                            }
                            else if (lstPendingReferences[i].ItemDetail[k].AccId__R_AccId.ToString() == dataGridView1[13, 0].Value.ToString())
                            {
                                if (lstPendingReferences[i].ItemDetail[k].Sign__R_Sign == "D")
                                {
                                    dataGridView1[13, intLRow].Value = ((-1) * lstPendingReferences[i].ItemDetail[k].Amt__R_Amt).ToString();
                                }
                                else
                                {
                                    dataGridView1[13, intLRow].Value = lstPendingReferences[i].ItemDetail[k].Amt__R_Amt;
                                }
                            }
                            else if (lstPendingReferences[i].ItemDetail[k].AccId__R_AccId.ToString() == dataGridView1[14, 0].Value.ToString())
                            {
                                if (lstPendingReferences[i].ItemDetail[k].Sign__R_Sign == "D")
                                {
                                    dataGridView1[14, intLRow].Value = ((-1) * lstPendingReferences[i].ItemDetail[k].Amt__R_Amt).ToString();
                                }
                                else
                                {
                                    dataGridView1[14, intLRow].Value = lstPendingReferences[i].ItemDetail[k].Amt__R_Amt;
                                }
                            }
                            else if (lstPendingReferences[i].ItemDetail[k].AccId__R_AccId.ToString() == dataGridView1[15, 0].Value.ToString())
                            {
                                if (lstPendingReferences[i].ItemDetail[k].Sign__R_Sign == "D")
                                {
                                    dataGridView1[15, intLRow].Value = ((-1) * lstPendingReferences[i].ItemDetail[k].Amt__R_Amt).ToString();
                                }
                                else
                                {
                                    dataGridView1[15, intLRow].Value = lstPendingReferences[i].ItemDetail[k].Amt__R_Amt;
                                }
                            }
                            else if (lstPendingReferences[i].ItemDetail[k].AccId__R_AccId.ToString() == dataGridView1[16, 0].Value.ToString())
                            {
                                if (lstPendingReferences[i].ItemDetail[k].Sign__R_Sign == "D")
                                {
                                    dataGridView1[16, intLRow].Value = ((-1) * lstPendingReferences[i].ItemDetail[k].Amt__R_Amt).ToString();
                                }
                                else
                                {
                                    dataGridView1[16, intLRow].Value = lstPendingReferences[i].ItemDetail[k].Amt__R_Amt;
                                }
                            }
                        }
                    }
                    // Runs once, with all rows in place, so the totals reflect the restored
                    // allocations.
                    AmiGridView.RcptPymtGridCalculate(ref dataGridView1);
                }
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions the credit account popup relative to gbWork and gives it every account as name
        /// and id pairs. The accounts are read with empty filters each time the list opens.
        /// </summary>
        private void alstCredit_ShowList()
        {
            try
            {
                alstCredit.X_Axis = gbWork.Location.X + 360;
                alstCredit.Y_Axis = gbWork.Location.Y + 550;
                alstCredit.W_Width = 300;
                alstCredit.H_Height = 325;

                List<ABM6_Account.Account> Lst = new List<ABM6_Account.Account>();
                Lst = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<AmisysItem> listItems = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    listItems.Add(new AmisysItem(Lst[i].Name__AM_AccName, Lst[i].Id__AM_AccId));
                }
                alstCredit.Items = listItems;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like the credit list but sits 40 pixels higher, matching the debit picker's place
        /// one row above the credit picker.
        /// </summary>
        private void alstDebit_ShowList()
        {
            try
            {
                alstDebit.X_Axis = gbWork.Location.X + 360;
                alstDebit.Y_Axis = gbWork.Location.Y + 510;
                alstDebit.W_Width = 300;
                alstDebit.H_Height = 325;

                List<ABM6_Account.Account> Lst = new List<ABM6_Account.Account>();
                Lst = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<AmisysItem> listItems = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    listItems.Add(new AmisysItem(Lst[i].Name__AM_AccName, Lst[i].Id__AM_AccId));
                }
                alstDebit.Items = listItems;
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
        /// Lets through digits (character codes 48 to 57) and backspace (8), plus one decimal point
        /// (46) while the text has none yet. For example, with "12.5" in the box, a second "." is
        /// refused. Pasted text is not filtered by this handler.
        /// </summary>
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((txtAmt.Text.Contains('.')))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46))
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
        /// <summary>
        /// Enter is turned into a Tab, so the user can move through the fields with Enter. Escape
        /// makes btnCancel the form's cancel button, which Activated also sets.
        /// </summary>
        private void DebitNoteNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Escape))
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == '\r')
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
        /// Does the one-time setup on the first activation: theme and rights, the date and focus,
        /// the numbering mode from the company INI, clearing a new voucher, and the defaults for
        /// print preview and the reference checkbox.
        /// </summary>
        private void DebitNoteNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivated) return;
                blnActivated = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Only the first activation gets here, and only in New mode is the date set to
                // today and a new voucher cleared, so what was entered or loaded is kept.
                if (SaveFlag == "New")
                {
                    dtpDate.Value = System.DateTime.Now;
                }
                dtpDate.Focus();
                string VNumberFormate = "";
                // The default "00000" has no date letters, so numbering stays plain unless the
                // format contains M, Y or D in either case.
                VNumberFormate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");

                // blnDateWiseNumber is set before Clear_Fields, so the Get_VchNo call inside
                // Clear_Fields already passes the date parts.
                if ((VNumberFormate.Contains('M')) || (VNumberFormate.Contains('m')) || (VNumberFormate.Contains('Y')) || (VNumberFormate.Contains('y')) || (VNumberFormate.Contains('D')) || (VNumberFormate.Contains('d')))
                {
                    blnDateWiseNumber = true;
                }

                this.CancelButton = btnCancel;
                if (SaveFlag == "New")
                {
                    Clear_Fields();
                }
                // Prefix and type are set again here because in edit mode Clear_Fields, and with
                // it Get_VchNo, is not called.
                txtPVoucherType.Text = "DN";
                txtVType.Text = "Debit";
                this.WindowState = FormWindowState.Maximized;

                dtpDate.Focus();

                String strTaxInvoicelPrintFlag = "";
                // Preview is on when the key is missing; only the exact value "T" ticks the box.
                strTaxInvoicelPrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DebitNoteList", "PrintPreview", "T");
                if (strTaxInvoicelPrintFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // The create-reference checkbox is shown only when this setting is "T", which is
                // also the default. A hidden box can still be ticked by Fill_ControlsWithData.
                String PRReferenceFalg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "PRReferenceFalg", "T");
                if (PRReferenceFalg == "T")
                {
                    chkCretereference.Visible = true;
                }
                else
                {
                    chkCretereference.Visible = false;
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

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the plain number and the formatted "DN-" number in step with what is typed. The
        /// formatted part comes from GetVoucherNumber for the number and the picked date, and empty
        /// text empties the formatted number too.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int intVchNo = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "DN-" + ObjDebitNoteDL.GetVoucherNumber(intVchNo, dtpDate.Value);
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
        /// Any key pressed in the voucher flag box opens a list dialog of the keywords read with
        /// FillList(23). A letter key A to Z (key values 65 to 90) is passed in as the starting
        /// text. The chosen item's text becomes the flag, and focus moves on.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                frmlist.strKeyCode = "VchFlag";
                frmlist.intKeyNo = 23;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }

                List<Keyword> LstKeyword = new List<Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(23);
                List<AmisysItem> listItems = new List<AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    listItems.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = listItems;
                frmlist.X_Axis = gbWork.Location.X + 360;
                frmlist.Y_Axis = gbWork.Location.Y + -100;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                // ShowDialog blocks until the list closes, and the selection is read before the
                // dialog is disposed.
                frmlist.ShowDialog();
                SelItem = frmlist.SelItem;
                frmlist.Dispose();
                txtVchFlag.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtVchFlag_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The number box takes only digits and backspace, so no sign or decimal point can be
        /// typed.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
         /// Resets the globally shared selection ids and puts a fresh instance in
         /// Program.frmZDebditNoteNew, so the next opening starts with new state rather than this
         /// closed form.
         /// </summary>
         private void DebitNoteNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId =0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZDebditNoteNew = new DebitNoteNew();
        }

        /// <summary>
        /// Only date-wise numbering depends on the date, so only then is a new number fetched. On
        /// the first activation the date is set before the numbering mode is read, so that change
        /// fetches nothing, and Clear_Fields gets the number afterwards.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            if (blnDateWiseNumber)
            {
                Get_VchNo();
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch with the column layout AmiGridView supplies for this
        /// form, then labels the fixed rows. Row 0 is hidden and holds account ids, row 1 carries
        /// the voucher amount in column 11, and rows 2 and 3 are labelled as the on-account and
        /// total rows. The credit account id is then put back into row 0, and blnGridChanged is
        /// left true so later edits recalculate.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("DebitNoteNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;
                // Column 0 holds 0 on the fixed rows, so Set_TransactionData, which looks for "P",
                // never treats them as references.
                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "";
                dataGridView1[0, 1].Value = 0;
                dataGridView1[4, 1].Value = "Total On A/c.";
                dataGridView1[0, 2].Value = 0;
                dataGridView1[4, 2].Value = "On A/c.";
                dataGridView1[0, 3].Value = 0;
                dataGridView1[4, 3].Value = "Total";
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt.Text.Length > 0)
                        dataGridView1[11, 1].Value = Double.Parse(txtAmt.Text);
                    else
                        dataGridView1[11, 1].Value = 0;
                }
                alstCredit_SelIndexChanged();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            Cell_Click(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Switches the whole grid between read-only and editable each time a cell is entered. Only
        /// columns 11 up to the second-to-last column of pending rows can be edited. Rows 0 to 2,
        /// the last row, columns 0 to 10 and the last column stay locked.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell;
                cell = dataGridView1.CurrentCell;
                int intCount = dataGridView1.Rows.Count;


                int intCIndex = cell.ColumnIndex;
                int intRIndex = cell.RowIndex;
                switch (intRIndex)
                {
                    case 0:
                    case 1:
                    case 2:
                    // The pattern case catches the last row, whose index depends on how many
                    // pending rows were inserted.
                    case int n when n == intCount - 1:
                        dataGridView1.ReadOnly = true;
                        return;
                }
                if (intCIndex <= 10 || intCIndex == dataGridView1.Columns.Count - 1)
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            CellValueChanged();
        }

        /// <summary>
        /// For pending rows in columns 12 to 18, the tooltip shows what percent the cell is of the
        /// document total in column 6. Elsewhere the tooltip is the cell's own text. For example,
        /// 50 against a total of 2000 shows "2.5 %". Errors, such as a null cell value, are
        /// silently ignored.
        /// </summary>
        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > 2 && e.ColumnIndex >= 12 && e.ColumnIndex <= 18)
                {
                    dataGridView1[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                    Double DRTotalAmt = 0;
                    Double DRCrRndAmt = 0;
                    if (dataGridView1[6, e.RowIndex].Value != null && dataGridView1[6, e.RowIndex].Value.ToString() != "")
                    {
                        DRTotalAmt = Convert.ToDouble(dataGridView1[6, e.RowIndex].Value.ToString());
                    }

                    if (dataGridView1[e.ColumnIndex, e.RowIndex].Value != null && dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString() != "")
                    {
                        DRCrRndAmt = Convert.ToDouble(dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
                    }
                    dataGridView1[e.ColumnIndex, e.RowIndex].ToolTipText = Math.Round((100 * DRCrRndAmt / DRTotalAmt), 2).ToString() + " %";
                }
                else
                {
                    dataGridView1[e.ColumnIndex, e.RowIndex].ToolTipText = dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Suppresses the grid's error only for the wrong-type formatting error on a cell whose
        /// value is null. Every other data error keeps the default behaviour.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
                {
                    object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    if (value == null)
                    {
                        e.ThrowException = false;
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

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // A key handler is added every time an editing control is shown. Any earlier one
                // is removed first, so a reused control keeps only one.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the grid totals after a cell change. The flag is off during the call
        /// because RcptPymtGridCalculate writes cells itself, which would otherwise raise this
        /// event again from inside.
        /// </summary>
        public void CellValueChanged()
        {
            try
            {
                if (blnGridChanged)
                {
                    blnGridChanged = false;
                    AmiGridView.RcptPymtGridCalculate(ref dataGridView1);
                    blnGridChanged = true;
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
        /// Handles clicks on the tick column of pending rows. Ticking fills column 11 with the
        /// smaller of the row 2 amount and the row's column 20 amount, and unticking sets it to 0.
        /// The row is reset instead when column 11 of the last row already exceeds column 11 of row
        /// 1. A row cannot be ticked while row 2 holds 0.
        /// </summary>
        public void Cell_Click(int intRIndex, int intCIndex)
        {
            try
            {
                string blnSelected = "F";
                if (intRIndex > 2 && dataGridView1.Rows.Count - 1 != intRIndex)
                {
                    if (intCIndex == 1)
                    {
                        // Setting the flag here means each column 11 write below triggers a
                        // recalculation of the totals.
                        blnGridChanged = true;
                        Double OldAmt = 0;
                        Double NewAmt = 0;
                        Double TotalAmt = 0;
                        Double RCNEWAmt = 0;
                        if (dataGridView1[11, 1].Value != null && dataGridView1[11, 1].Value.ToString() != "")
                        {
                            OldAmt = Double.Parse(dataGridView1[11, 1].Value.ToString());
                        }
                        if (dataGridView1[11, 2].Value != null && dataGridView1[11, 2].Value.ToString() != "")
                        {
                            NewAmt = Double.Parse(dataGridView1[11, 2].Value.ToString());
                        }
                        if (dataGridView1[20, intRIndex].Value != null && dataGridView1[20, intRIndex].Value.ToString() != "")
                        {
                            TotalAmt = Double.Parse(dataGridView1[20, intRIndex].Value.ToString());
                        }
                        if (dataGridView1[11, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                        {
                            RCNEWAmt = Double.Parse(dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString());
                        }

                        // Already over-allocated: the clicked row is cleared and unticked with the
                        // flag off, then one recalculation runs explicitly.
                        if (RCNEWAmt > OldAmt)
                        {
                            blnGridChanged = false;
                            dataGridView1[11, intRIndex].Value = "0";
                            dataGridView1[1, intRIndex].Value = false;
                            blnGridChanged = true;
                            CellValueChanged();
                            return;
                        }

                        // The tick cell can hold "0" or "1" as well as a boolean, so both forms
                        // are checked below. An unticked row cannot be ticked while the row 2
                        // amount is 0.
                        if (dataGridView1[1, intRIndex].Value.ToString() == "0" && NewAmt == 0)
                        {
                            return;
                        }

                        if (dataGridView1[1, intRIndex].Value.ToString() == "0")
                        {
                            dataGridView1[1, intRIndex].Value = true;
                            blnSelected = "T";
                        }
                        else if (Convert.ToBoolean(dataGridView1[1, intRIndex].Value.ToString()) == false)
                        {
                            if (NewAmt == 0)
                            {
                                return;
                            }
                            dataGridView1[1, intRIndex].Value = true;
                            blnSelected = "T";
                        }
                        else
                        {
                            if (dataGridView1[1, intRIndex].Value.ToString() == "1")
                            {
                                dataGridView1[1, intRIndex].Value = false;
                                blnSelected = "F";
                            }
                            else if (Convert.ToBoolean(dataGridView1[1, intRIndex].Value.ToString()) == true)
                            {
                                dataGridView1[1, intRIndex].Value = false;
                                blnSelected = "F";
                            }
                        }

                        if (blnSelected == "T")
                        {
                            // The allocation is capped at the row's column 20 amount. For example,
                            // with 500 in row 2 and 300 in column 20 the row gets 300; with 200 in
                            // row 2 it gets 200.
                            if (NewAmt >= TotalAmt)
                            {
                                dataGridView1[11, intRIndex].Value = TotalAmt.ToString();
                            }
                            else
                            {
                                dataGridView1[11, intRIndex].Value = NewAmt.ToString();
                            }

                        }
                        else
                        {
                            dataGridView1[11, intRIndex].Value = 0;
                        }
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

        /// <summary>
        /// Runs on every debit account change. It rebuilds an empty grid and clears the HSN choice.
        /// When CustIndexChange is true, it also reads the account's GST state code and loads the
        /// account's pending references as pink "P" rows. Save is disabled while the account has no
        /// state code; that code is what alstHSNCode_SelIndexChanged compares with the company's
        /// state to choose IGST.
        /// </summary>
        private void alstDebit_SelIndexChanged()
        {
            try
            {
                Set_DataGridView();
                // Clearing the HSN choice means the GST rates are picked again for the new
                // account's state.
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                if (CustIndexChange)
                {
                    if (alstDebit.SelId > 0)
                    {
                        DataTable dt = new DataTable();
                         // The GST state code is taken from the first row of the account's
                         // details.
                         Program.ObjAccountDL.ReadAccountNew_DataTable(alstDebit.SelId, ref dt);

                        if (dt.Rows.Count > 0)
                        {
                            txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                        }
                        if(txtGStateCode.Text =="")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnSave.Enabled = false;
                            alstDebit.Focus();
                            return;
                        }
                        btnSave.Enabled = true;

                        List<referenceM> lstPendingReferences = new List<referenceM>();
                        referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                        // The read used for a new voucher. Unlike Fill_ControlsWithData it puts
                        // back no allocations, so every row starts unticked with empty allocation
                        // columns.
                        lstPendingReferences = ObjreferenceM.Read_Pending_references_RCPTPYMT_New_July_18(alstDebit.SelId, "P", "", "C");
                        int intCount = lstPendingReferences.Count;




                        // Rows are inserted just before the last row, as in Fill_ControlsWithData,
                        // so the fixed rows and the last row keep their places.
                        for (int i = 0; i < intCount; i++)
                        {
                            int intLRow = dataGridView1.Rows.Count - 1;
                            dataGridView1.Rows.Insert(intLRow, 1);
                            dataGridView1[0, intLRow].Value = "P";
                            DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                            dataGridView1.Rows[intLRow].Cells[1] = cell;
                            dataGridView1[1, intLRow].Value = false;
                            dataGridView1[2, intLRow].Value = lstPendingReferences[i].Id__R_Id;
                            dataGridView1[3, intLRow].Value = lstPendingReferences[i].Type__R_Type;
                            dataGridView1[4, intLRow].Value = lstPendingReferences[i].No__R_No;
                            dataGridView1[5, intLRow].Value = lstPendingReferences[i].Date__R_Date.ToShortDateString();
                            dataGridView1[6, intLRow].Value = lstPendingReferences[i].Amount__R_Amt;
                            dataGridView1[7, intLRow].Value = lstPendingReferences[i].RcptAmt;
                            dataGridView1[8, intLRow].Value = lstPendingReferences[i].SrAmt;
                            dataGridView1[9, intLRow].Value = lstPendingReferences[i].TotalAmountRcvd;
                            dataGridView1[10, intLRow].Value = lstPendingReferences[i].AmountPending;
                            dataGridView1.Rows[intLRow].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                            dataGridView1[21, intLRow].Value = lstPendingReferences[i].AgentId__R_AgentId;
                            dataGridView1[22, intLRow].Value = lstPendingReferences[i].AgentName;
                        }
                    }
                }
                else
                {
                    // With CustIndexChange false, only the state code is refreshed and the grid
                    // stays empty.
                    if (alstDebit.SelId > 0)
                    {
                        DataTable dt = new DataTable();
                        Program.ObjAccountDL.ReadAccountNew_DataTable(alstCredit.SelId, ref dt);
                        if (dt.Rows.Count > 0)
                        {
                            txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                        }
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

        /// <summary>
        /// Stores the credit account id in hidden row 0, column 11. Set_reference_transactionData
        /// uses it as the account for column 11 amounts, and Fill_ControlsWithData matches saved
        /// details against it. A picker id of 0 writes nothing.
        /// </summary>
        private void alstCredit_SelIndexChanged()
        {
            if (alstCredit.SelId > 0)
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    dataGridView1[11, 0].Value = alstCredit.SelId;
                }
            }
        }

        private void txtAmt_TextChanged(object sender, EventArgs e)
        {

            // Until Set_DataGridView has built the grid there are no rows, and the amount stays
            // only in the box.
            if (dataGridView1.Rows.Count > 0)
            {
                if (Double.TryParse(txtAmt.Text, out double dblAmt))
                {
                    // An empty or invalid amount puts 0 in the cell instead.
                    dataGridView1[11, 1].Value = dblAmt;
                }
                else
                {
                    dataGridView1[11, 1].Value = 0;
                }
            }
        }

        //GST CODE...............

        private void alstHSNCode_ShowList()
        {
            // Places the HSN popup relative to gbWork and gives it the company object for its
            // lookup.
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// Any failure while looking up the slab is shown and logged, leaving the rates at 0 or
        /// only partly set.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // All three rates are reset to 0 first. Each assignment raises
                // txtcgstper_TextChanged, which reruns GST_Fuction with the rates as they stand at
                // that moment.
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";               
                if (alstHSNCode.SelId > 0)
                {
                    bool IGSTflag = true;
                    // IGST applies only when the account has a state code that differs from the
                    // company's. An empty code is treated as same-state, which gives CGST and
                    // SGST.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        IGSTflag = false;
                    }

                    DataTable dt = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);

                    // Slab rows are checked in order. The first row whose start and end contain
                    // the taxable amount sets the rates and ends the loop. A row with an end of 0
                    // sets its rates but the loop goes on, so a later matching slab still wins.
                    // For example, with slabs 0–1000 and 1001–0 and a taxable amount of 1500, the
                    // first slab does not match and the second, with end 0, supplies the rates.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double startamt = 0;
                        double endamt = 0;
                        double Amount = 0;

                        if (txtTaxableAmt.Text != "")
                        {
                            Amount = Convert.ToDouble(txtTaxableAmt.Text.ToString());
                        }
                        startamt = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        endamt = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());
                        // The overall GST percent is read from the first row on every pass, so it
                        // does not depend on which slab matches.
                        txtGSTPer.Text = dt.Rows[0]["HM_GSTPerc"].ToString();

                        if ((startamt <= Amount) && (endamt >= Amount))
                        {
                            if (IGSTflag == false)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else if (endamt == 0)
                        {
                            if (IGSTflag == false)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                            }
                        }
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
        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        /// <summary>
        /// A new taxable amount can fall into another HSN slab, so the rates are picked again
        /// before the amounts are recomputed.
        /// </summary>
        private void txtTaxableAmt_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }

        /// <summary>
        /// Recomputes the GST amounts from the taxable amount and the three rate boxes, rounding
        /// each to two places with halves away from zero. It then rounds taxable plus GST to a
        /// whole number for txtAmt and puts the difference in txtRoundOff. For example, a taxable
        /// amount of 1001 at 9% CGST and 9% SGST gives 90.09 each and a total of 180.18; 1181.18
        /// rounds to 1181 with a round-off of -0.18. Empty boxes count as 0.
        /// </summary>
        public void GST_Fuction()
        {
           try
            {

                double TaxableAmount = 0;
                double cgst = 0;
                double Amount = 0;

                double sgst = 0;
                double Amount2 = 0;
                double totalgst = 0;

                double igst = 0;
                double Amount3 = 0;

                double Amount24 = 0;
               if (txtTaxableAmt.Text != "")
                {
                    TaxableAmount = double.Parse(txtTaxableAmt.Text.ToString());
                }

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    cgst = double.Parse(txtcgstper.Text.ToString());
                }
                Amount = (TaxableAmount * cgst) / 100;               
                Amount = Math.Round(Amount, 2, MidpointRounding.AwayFromZero);                
                // Writing each amount box raises txtcgstAmt_TextChanged, which recomputes the
                // total and round-off from the boxes as filled so far. The last lines here then
                // set the final values.
                txtcgstAmt.Text = Amount.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    sgst = double.Parse(txtsgstper.Text.ToString());
                }
                Amount2 = (TaxableAmount * sgst) / 100;
                Amount2 = Math.Round(Amount2, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = Amount2.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    igst = double.Parse(txtIgstPer.Text.ToString());
                }
                Amount3 = (TaxableAmount * igst) / 100;
                Amount3 = Math.Round(Amount3, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = Amount3.ToString();

                totalgst = Amount + Amount2 +Amount3;
                txtTotalGST.Text = totalgst.ToString();

                Amount24 = TaxableAmount + totalgst;

                double  newamt222 = 0;
                double RoundTaxablevalue = 0;
                newamt222 = Math.Round(Amount24, 0, MidpointRounding.AwayFromZero);

                // The round-off is the whole-number total minus the exact total, rounded to two
                // places, so it is negative when the total was rounded down.
                RoundTaxablevalue = newamt222 - Amount24;
                RoundTaxablevalue = Math.Round(RoundTaxablevalue, 2);
                txtRoundOff.Text = RoundTaxablevalue.ToString();

                // Setting txtAmt also updates column 11 of grid row 1 through txtAmt_TextChanged.
                txtAmt.Text = newamt222.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same digit, backspace and single-decimal-point filter as txtAmt_KeyPress.
        /// </summary>
        private void txtTaxableAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((txtTaxableAmt.Text.Contains('.')))
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46))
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
        /// This and the rate and amount filters below all work the same way, each checking its own
        /// box's text for an existing point.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((txtcgstper.Text.Contains('.')))
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((txtsgstper.Text.Contains('.')))
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }
        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((txtIgstPer.Text.Contains('.')))
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((txtcgstAmt.Text.Contains('.')))
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46))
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
            if ((txtigstAmt.Text.Contains('.')))
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46))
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
            if ((txtsgstAmt.Text.Contains('.')))
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46))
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
        /// Shared TextChanged handler for all three rate boxes, so any rate change recomputes all
        /// the GST amounts.
        /// </summary>
        private void txtcgstper_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Shared TextChanged handler for the three tax amount boxes and txtTotalGST. Amounts typed
        /// by hand, rather than computed from rates, still update the total, the round-off and
        /// txtAmt. The amount boxes use TryParse, so unreadable text counts as 0.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            double TaxableAmount = 0;
            double cgstAmt = 0;
            double sgstAmt = 0;
            double igstAmt = 0;
            double Amount24 = 0;

            double totalgst = 0;

            if (txtTaxableAmt.Text.ToString().Trim() != "")
            {
                TaxableAmount = double.Parse(txtTaxableAmt.Text.ToString());
            }

            if (txtcgstAmt.Text.ToString().Trim() != "")
            {
                double.TryParse(txtcgstAmt.Text.ToString(), out cgstAmt);
            }

           

            if (txtsgstAmt.Text.ToString().Trim() != "")
            {
                double.TryParse(txtsgstAmt.Text.ToString(), out sgstAmt);
            }

            if (txtigstAmt.Text.ToString().Trim() != "")
            {
                double.TryParse(txtigstAmt.Text.ToString(), out igstAmt);
            }
            totalgst = cgstAmt + sgstAmt + igstAmt; 
            // Writing txtTotalGST raises this same handler again. The nested call computes the
            // same values, and text that does not change raises no further event, so the chain
            // stops there.
            txtTotalGST.Text = totalgst.ToString();

            Amount24 = TaxableAmount + totalgst;

            double newamt222 = 0;
            double RoundTaxablevalue = 0;
            // Rounds the same way as GST_Fuction, to a whole number with halves away from zero.
            // For example, 1180.5 becomes 1181 with a round-off of 0.5.
            newamt222 = Math.Round(Amount24, 0, MidpointRounding.AwayFromZero);

            RoundTaxablevalue = newamt222 - Amount24;
            RoundTaxablevalue = Math.Round(RoundTaxablevalue, 2);
            txtRoundOff.Text = RoundTaxablevalue.ToString();

            txtAmt.Text = newamt222.ToString();
        }
    }
}
