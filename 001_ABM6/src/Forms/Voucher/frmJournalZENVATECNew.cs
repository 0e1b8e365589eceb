/*
 * Windows Forms screen for entering or editing one journal voucher made of several credit and
 * debit lines, each of which may be tied to pending references (bills) that are adjusted against
 * it. Lines are composed in the editor boxes and added or edited in dataGridView1, whose last row
 * carries the credit and debit totals. Their reference allocations are kept in the hidden
 * dgCharges grid, joined to each line by account id and record number. On save, ValidateNew and
 * the data layer check the voucher, Set_DataObject and Set_TransactionData turn both grids into
 * ObjJournal and ObjreferenceMLst, and one data-layer call writes them. Flag, IntRow and the frm
 * instance are shared state: they say whether a line is being edited, which row it is, and which
 * record number and account its references belong to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Voucher;
using ABM6_Item;
using LorraTor;
using ABM_6.MDI;
using Weldano;
using ABM6_reference;
using ABM_6.Reports.Master;
using ClassLibrary1;
namespace ABM_6.Forms.Voucher
{
    public partial class frmJournalZENVATECNew : Form
    {
        /// <summary>
        /// Index of the dataGridView1 row loaded for editing by Fill_Controls_From_GridView.
        /// SetAddItemNew writes to that row when Flag is "E", and Clear_GridTextBoxes sets it to -1
        /// between lines.
        /// </summary>
        public int IntRow = 0;
        /// <summary>
        /// Id of the stored journal to load and update. Fill_ControlsWithData and Fill_GV_Edit read
        /// by it, and it is passed to Validate_RcptNo together with the number and to the reference
        /// dialog as EditId.
        /// </summary>
        public long JournalId = 0;
        string LogMessage;
        /// <summary>
        /// True when the company's VNumberFormate setting contains a day, month or year letter. In
        /// that case the Month and Day of dtpDate go to the numbering calls, and changing the date
        /// fetches a new number. Otherwise both are passed as 0.
        /// </summary>
        bool blnDateWiseNumber = false;
        /// <summary>
        /// Set on the first Activated call, so the setup there runs once per form instance.
        /// </summary>
        bool blnActivated = false;
        /// <summary>
        /// Set by Set_DataObject or Set_TransactionData when building the save objects throws.
        /// btnSave_Click checks it and stops before anything is written.
        /// </summary>
        bool blnDataObjectFailed = false;
        /// <summary>
        /// Result of the last SetAddItemNew call. btnAdd_Click moves the picked references into
        /// dgCharges only when a line was actually written.
        /// </summary>
        bool blnLineAdded = false;
        /// <summary>
        /// "N" means the next add appends a new line. "E" means the editor holds the existing line
        /// at IntRow, which also blocks row deletion until that line is added back.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// "New" or "Edit". It decides whether the entry date is stamped, whether the bank date is
        /// sent, and whether the form closes after saving.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// References chosen in the reference dialog for the line being composed. They are held
        /// here until btnAdd_Click copies them into dgCharges.
        /// </summary>
        private List<ABM6_reference.referenceM> TempLstreferenceM = new List<ABM6_reference.referenceM>();
        /// <summary>
        /// References built from dgCharges by Set_TransactionData and passed to the save call; the
        /// list is rebuilt on every save.
        /// </summary>
        private List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        /// <summary>
        /// Reference dialog instance whose RecordNo, CustId and AdjustAmt identify the current
        /// line's allocations. It is replaced by a fresh one after each added or deleted line, so
        /// its values must be read before then.
        /// </summary>
        frmPendingreference frm = new frmPendingreference();
        /// <summary>
        /// Journal whose VoucherDetail list is refilled from dataGridView1 by Set_DataObject before
        /// each save.
        /// </summary>
        Journal ObjJournal = new Journal();
        ABM6_Voucher.DataLayer.JournalDL ObjJournalDL = new ABM6_Voucher.DataLayer.JournalDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Becomes "T" when the loaded voucher has a real bank date; only then does an edit send
        /// the bank date back.
        /// </summary>
        public string Dateflag = "F";
        /// <summary>
        /// A caller sets "T" to have the form close after the first new save. It is changed to
        /// "Save" just before that close.
        /// </summary>
        public string ReturnFlag = "F";
        /// <summary>
        /// Rows of the stored voucher read by Fill_ControlsWithData. Set_DataObject takes MacId,
        /// RecId and Id from the first row when updating, so this table must be loaded before an
        /// edit is saved.
        /// </summary>
        DataTable dtRead = new DataTable();
        public frmJournalZENVATECNew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Checks the header and the totals before saving and returns false at the first failure,
        /// after showing a warning and focusing the field to fix. The grid must hold at least one
        /// line above its last row, and the two totals that CalculatTotal writes into that last row
        /// must be equal. Example: credit lines of 500 and debit lines of 300 and 200 give totals
        /// of 500 and 500 and pass; 500 against 450 fails.
        /// </summary>
        private bool ValidateNew()
        {
            try
            {
                bool result = true;
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return result = false;
                }
                string Str = "";
                // Validate_Date_License fills Str with the message that is shown when it rejects
                // the date.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref Str))
                {
                    MessageBox.Show(Str, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return result = false;
                }
                // A count of 1 means only the last row, which holds the totals, is present.
                if (dataGridView1.Rows.Count <= 1)
                {
                    MessageBox.Show("Plaese Add Any Transaction Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstAccount.Focus();
                    return result = false;
                }
                if (dataGridView1.Rows.Count > 1)
                {
                    double TotCrAmt = 0;
                    double TotDrAmt = 0;
                    // Column 5 holds credit and column 6 holds debit. In the last row they are the
                    // sums, and they are compared exactly as doubles.
                    TotCrAmt = Convert.ToDouble(dataGridView1[5, dataGridView1.Rows.Count - 1].Value.ToString());
                    TotDrAmt = Convert.ToDouble(dataGridView1[6, dataGridView1.Rows.Count - 1].Value.ToString());
                    if (TotCrAmt != TotDrAmt)
                    {
                        MessageBox.Show("Credit and Debit Amount is not Match.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstAccount.Focus();
                        return result = false;
                    }
                }
                return result;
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
        /// Saves the voucher in a fixed order: field checks, a number check with the data layer,
        /// building the save objects, the write, then an optional print. Any failure before the
        /// write returns without writing; an error after the write is only shown and logged.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag.ToString());
                long PId = 0;
                if (!ValidateNew())
                    return;
                // Day and Month stay 0 unless numbering is date-wise, matching the values
                // Get_VchNo used when it picked the number.
                int Day = 0;
                int Month = 0;
                if (blnDateWiseNumber)
                {
                    Month = dtpDate.Value.Month;
                    Day = dtpDate.Value.Day;
                }
                // The digits-only key filter and the five-character limit on txtRcptNo keep this
                // parse within int range, and ValidateNew has already refused an empty box or "0".
                int RcptNo = int.Parse(txtRcptNo.Text.ToString());
                // A false result is reported as a voucher number that already exists for the given
                // month and day. JournalId is passed along with the number.
                bool IVal = ObjJournalDL.Validate_RcptNo(RcptNo, JournalId, Month, Day);
                if (IVal == false)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return;
                }
                // Both grids are turned into ObjJournal and ObjreferenceMLst here. A failure sets
                // blnDataObjectFailed instead of throwing.
                Set_DataObject();
                if (blnDataObjectFailed)
                    return;
                if (SaveFlag == "New")
                {
                    // The same call is used for insert and update, chosen by SaveFlag. Its return
                    // value is the id later passed to Direct_Print_AfterSave.
                    PId = ObjJournalDL.Save_MulipleJN_Againreference(ObjJournal, SaveFlag, ObjreferenceMLst);
                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // Clear_Fields also fetches the next voucher number, so the form is ready for
                    // another new entry.
                    Clear_Fields();
                    dtpDate.Focus();
                    if (ReturnFlag == "T")
                    {
                        ReturnFlag = "Save";
                        this.Close();
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // After an update the form is cleared and closed. Close does not end this
                    // method, so the print prompt below still follows.
                    PId = ObjJournalDL.Save_MulipleJN_Againreference(ObjJournal, SaveFlag, ObjreferenceMLst);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    this.Close();
                }
                string PrintFlag = "T";
                // PrintFlag comes from the JournalList section of the company INI file and
                // defaults to "F", which skips the prompt. Any other value makes the form ask the
                // user.
                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JournalList", "PrintFlag", "F");
                if (PrintFlag != "F")
                {
                    DialogResult DR1 = MessageBox.Show("Do you Want To Print Journal","Print",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (DR1)
                    {
                        case DialogResult.Yes:
                            Direct_Print_AfterSave(PId, PrintFlag);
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
        /// Prints the saved journal through the Voucher.rpt report. The report reads rows staged
        /// for this machine, so the old staging rows for MacId are removed first and the voucher Id
        /// is then copied in under "JOURNAL". With Print Preview unchecked the report goes straight
        /// to the printer; otherwise a viewer opens with MacId as its first item.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                char Rcpt_Supp = 'Y';
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "JOURNAL", Rcpt_Supp);
                string ReportName = "Voucher.rpt";
                rptViewerCustomer Objf = new rptViewerCustomer();
                Objf.ReportName = ReportName.ToString();
                Objf.ReportPath = Program.oGlobal.RptPath;
                Objf.ParameterFieldCount = 3;
                // Only the first slot is filled, with the machine id that selects the staged rows.
                string[] spara = new string[10];
                spara[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, spara);
                }
                else
                {
                    Objf.item[0] = Program.oGlobal.MacId.ToString();
                    Objf.Show();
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
        /// Builds one Voucher per transaction line of dataGridView1, skipping the last row, and
        /// stores them in ObjJournal.VoucherDetail. That list is cleared first, so repeated saves
        /// do not duplicate lines. Header values such as the number, prefix, date, flag and remarks
        /// are copied onto every line, while the account, contra account, sign, amount, remarks and
        /// record number come from the row. It then calls Set_TransactionData for the references.
        /// Any exception sets blnDataObjectFailed.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                blnDataObjectFailed = false;
                ObjJournal.VoucherDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    ABM6_Voucher.Voucher ObjVoucher = new ABM6_Voucher.Voucher();
                    ObjVoucher.UserId__V_UserId = Program.UserId;
                    ObjVoucher.Year__V_Year = Program.CurrentYear;
                    if (txtid.Text == "")
                    {
                        ObjVoucher.ID__V_Id = 0;
                    }
                    else
                    {
                        ObjVoucher.ID__V_Id = Convert.ToInt64(txtid.Text);
                    }
                    // A non-zero txtid means an edit. The machine, record and voucher ids then
                    // come from the first row read by Fill_ControlsWithData, so every line keeps
                    // the stored voucher's keys.
                    if (ObjVoucher.ID__V_Id > 0)
                    {
                        ObjVoucher.MacId__V_MacId = int.Parse(dtRead.Rows[0]["V_MacId"].ToString());
                        ObjVoucher.RecordId__V_RecId = long.Parse(dtRead.Rows[0]["V_RecId"].ToString());
                        ObjVoucher.ID__V_Id = long.Parse(dtRead.Rows[0]["V_Id"].ToString());
                    }
                    // The entry date is stamped only on a new voucher; the modified date is set
                    // every time.
                    if (SaveFlag == "New")
                    {
                        ObjVoucher.EntryDate__V_EntryDate = System.DateTime.Now;
                    }
                    ObjVoucher.ModifiedDate__V_ModifiedDate = System.DateTime.Now;
                    ObjVoucher.VchNo__V_VchNo = Convert.ToInt32(txtRcptNo.Text);
                    ObjVoucher.VchFlag__V_VchFlag = txtVchFlag.Text;
                    ObjVoucher.Prefix__V_Prefix = txtPVoucherType.Text;
                    ObjVoucher.EntryType__V_EntryType = "JN";
                    ObjVoucher.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                    ObjVoucher.VoucherType__V_Type = txtVType.Text;
                    // The date is passed through dd/MM/yyyy text and parsed back, which leaves out
                    // the time of day.
                    ObjVoucher.VoucherDate__V_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                    ObjVoucher.Extra2__V_Extra2 = txtRemarks.Text;
                    ObjVoucher.RefNo__V_RefNo = txtRefNo.Text;
                    ObjVoucher.Extra3__V_Extra3 = "MJN";
                    // The bank date is sent only when editing a voucher that had a bank date when
                    // it was loaded.
                    if (SaveFlag == "Edit")
                    {
                        if (Dateflag == "T")
                        {
                            ObjVoucher.BankDate__V_BankDate = DateTime.Parse(dtpbankdate.Value.ToString("dd/MM/yyyy"));
                        }
                    }
                    ObjVoucher.AccountId__V_AccId = long.Parse(dataGridView1[1, i].Value.ToString());
                    // Column 9 holds the contra account that CalculatTotal assigned to this line.
                    ObjVoucher.Account3Id__V_Acc3Id = long.Parse(dataGridView1[9, i].Value.ToString());
                    ObjVoucher.SerialNumber__V_SrNo = int.Parse(dataGridView1[0, i].Value.ToString());
                    ObjVoucher.AmountSign__V_Sign = dataGridView1[7, i].Value.ToString();
                    ObjVoucher.Remarks__V_Remarks = dataGridView1[8, i].Value.ToString();
                    double Amt = 0;
                    // The sign chooses the column: "C" takes the credit in column 5, and any other
                    // sign takes the debit in column 6.
                    if (ObjVoucher.AmountSign__V_Sign == "C")
                    {
                        ObjVoucher.Amount__V_Amt =Convert.ToDouble(dataGridView1[5, i].Value.ToString());
                    }
                    else
                        ObjVoucher.Amount__V_Amt = Convert.ToDouble(dataGridView1[6, i].Value.ToString()); ;
                    // Column 12 holds the amount adjusted against references, and the rest of the
                    // line is on account. Example: a 1000 debit with 600 adjusted gives an
                    // on-account amount of 400. An empty column 12 leaves onAccAmt unset.
                    if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                    {
                        Amt = Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                        ObjVoucher.onAccAmt__V_onAccAmt = ObjVoucher.Amount__V_Amt - Amt;
                    }
                    // Column 11 is the record number that ties this line to its rows in dgCharges.
                    ObjVoucher.RecordNo__V_RecordNo = Convert.ToInt32(dataGridView1[11, i].Value.ToString());
                    ObjJournal.VoucherDetail.Add(ObjVoucher);
                }
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                blnDataObjectFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Turns each dgCharges row with a positive current amount in column 19 into a referenceM
        /// with one referenceT detail, and collects them in ObjreferenceMLst after clearing it.
        /// Rows with a zero or empty amount are left out. The account and record number in columns
        /// 25 and 26 locate the journal line the row belongs to.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();
                int Row = dgCharges.Rows.Count;
                for (int i = 0; i < Row; i++)
                {
                    double CurrAmt = 0;
                    if (dgCharges[19, i].Value != null && dgCharges[19, i].Value.ToString() != "")
                    {
                        CurrAmt = Convert.ToDouble(dgCharges[19, i].Value.ToString());
                    }
                    if (CurrAmt > 0)
                    {
                        ABM6_reference.referenceM ObjR = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                        ObjR.Type__R_Type = "JN";
                        // Column 2 is the reference id, column 3 its type and column 4 its invoice
                        // number, in the layout written by Fill_GV_Charges and Fill_GV_Edit.
                        ObjR.RefId__R_RefId = Convert.ToInt64(dgCharges[2, i].Value.ToString());
                        ObjR.RefType__R_RefType = dgCharges[3, i].Value.ToString();
                        ObjR.MacId__R_MacId = Program.oGlobal.MacId;
                        ObjR.UserId__R_UserId = Program.UserId;
                        ObjR.Year__R_Year = Program.CurrentYear;
                        ObjR.InvoiceNo = dgCharges[4, i].Value.ToString();
                        ObjR.No__R_No = txtRcptNumber.Text.ToString();
                        ObjR.Date__R_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                        ObjR.AccId__R_AccId = Convert.ToInt64(dgCharges[25, i].Value.ToString());
                        ObjR.RecordNo__R_RecordNo = Convert.ToInt32(dgCharges[26, i].Value.ToString());
                        ObjR.Amount__R_Amt = Convert.ToDouble(dgCharges[19, i].Value.ToString());
                        ObjR.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjR.Amount__R_Amt, "");
                        // Every reference carries the voucher's header remark from txtRemarks, not
                        // the line remark.
                        ObjR.Remarks__R_Remarks = txtRemarks.Text.ToString();
                        ABM6_reference.referenceT ObjRT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjRT.Type__R_Type = "JN";
                        ObjRT.RefId__R_RefId = ObjR.RefId__R_RefId;
                        ObjRT.RefType__R_RefType = ObjR.RefType__R_RefType;
                        ObjRT.Amt__R_Amt = ObjR.Amount__R_Amt;
                        ObjRT.RecordNo__R_RecordNo = ObjR.RecordNo__R_RecordNo;
                        // Looks for the journal line with the same record number and account. That
                        // line's contra account goes on the detail and its sign goes on both
                        // objects. The search stops at the first match and skips the totals row.
                        for (int j = 0; j < dataGridView1.Rows.Count-1; j++)
                        {
                            if (dataGridView1[11, j].Value.ToString() == ObjR.RecordNo__R_RecordNo.ToString() && dataGridView1[1,j].Value.ToString() == ObjR.AccId__R_AccId.ToString())
                            {
                                ObjRT.AccId__R_AccId = Convert.ToInt32(dataGridView1[9, j].Value.ToString());
                                if (dataGridView1[7, j].Value.ToString() == "D")
                                {
                                    ObjR.Sign__R_Sign = 'D';
                                }
                                else
                                {
                                    ObjR.Sign__R_Sign = 'C';
                                }
                                break;
                            }
                        }
                        ObjRT.Sign__R_Sign = ObjR.Sign__R_Sign.ToString();
                        // Due is the amount that will have been received once this allocation is
                        // added: column 9 (received so far) plus column 19 (current amount).
                        decimal Due = 0;
                        if (dgCharges[9, i].Value != null && dgCharges[9, i].Value.ToString() != "")
                        {
                            if (dgCharges[9, i].Value != null && dgCharges[9, i].Value.ToString() != "")
                            {
                                Due = Convert.ToDecimal(Convert.ToDouble(dgCharges[9, i].Value.ToString())) + Convert.ToDecimal(Convert.ToDouble(dgCharges[19, i].Value.ToString()));
                            }
                        }
                        // The reference is marked cleared ("T") when Due equals the bill amount in
                        // column 8. Example: bill 1000, received 400 and current 600 give 1000 and
                        // "T"; received 200 instead gives 800 and "F". The values are compared as
                        // decimals after conversion from double.
                        if (dgCharges[8, i].Value != null && dgCharges[19, i].Value != null)
                        {
                            if (Convert.ToDecimal(Convert.ToDouble(dgCharges[8, i].Value.ToString())) == Due)
                            {
                                ObjR.Clear__R_Clear = "T";
                            }
                            else
                            {
                                ObjR.Clear__R_Clear = "F";
                            }
                        }
                        ObjRT.SrNo__R_SrNo = 1;
                        ObjR.ItemDetail.Add(ObjRT);
                        ObjreferenceMLst.Add(ObjR);
                    }
                }

            }
            catch (Exception ex)
            {
                blnDataObjectFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills in the prefix, the type and the next voucher number from the data layer, then
        /// builds the display number as "JN-" plus GetVoucherNumber for that number and date. With
        /// date-wise numbering the month and day are passed, so the next number depends on dtpDate.
        /// Setting txtRcptNo also raises txtRcptNo_TextChanged, which recomputes the same display
        /// fields.
        /// </summary>
        public  void Get_VchNo()
        {
            try
            {
                txtPVoucherType.Text = "JN";
                txtVType.Text = "Journal";
                int Day = 0;
                int Month = 0;
                if (blnDateWiseNumber)
                {
                    Month = dtpDate.Value.Month;
                    Day = dtpDate.Value.Day;

                }
                txtRcptNo.Text = Convert.ToInt32(ObjJournalDL.GetVchNo(Month, Day)).ToString();
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                     int Rcpt_No = Convert.ToInt32(txtRcptNo.Text.ToString());
                     txtRcptNumber.Text = "JN" + "-" + ObjJournalDL.GetVoucherNumber(Rcpt_No, this.dtpDate.Value);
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
        /// Empties the header fields and both grids, then calls Get_VchNo, so the number boxes end
        /// up holding a fresh number rather than staying blank.
        /// </summary>
        public  void Clear_Fields()
        {
            try
            {
                txtVchFlag.Text = "";
                txtid.Text = "";
                txtRcptNo.Text = "";
                txtCreditAmount.Text = "";
                txtRemarks.Text = "";
                dataGridView1.Rows.Clear();
                alstAccount.Clear();
                txtRefNo.Text = "";
                dgCharges.Rows.Clear();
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
        /// Applies the theme and the current user's rights; the rest of the setup waits for the
        /// first activation.
        /// </summary>
        private void frmJournalZENVATECNew_Load(object sender, EventArgs e)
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
        /// Rebuilds the columns of both grids from the named layouts "JournalMultiNew" and
        /// "ReceiptJVNew". Code elsewhere reads dataGridView1 columns up to index 12 and dgCharges
        /// columns up to index 26, so those layouts must supply at least 13 and 27 columns in that
        /// order. dgCharges rows come only from code, so adding and deleting rows by the user is
        /// turned off there.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                //Grid View1
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JournalMultiNew", ref dataGridView1,"N");
                dgCharges.Columns.Clear();
                dgCharges.SelectionMode = DataGridViewSelectionMode.CellSelect;
                AmiGridView.SetGridViewList("ReceiptJVNew", ref dgCharges, "N");
                dgCharges.AllowUserToDeleteRows = false;
                dgCharges.AutoGenerateColumns = false;
                dgCharges.AllowUserToAddRows = false;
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
        /// KeyPreview is on, so this handler sees keys typed in any control first. Enter (13) is
        /// turned into Tab to move to the next field, and Escape (27) makes btnCancel the cancel
        /// button.
        /// </summary>
        private void frmJournalZENVATECNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = btnCancel;
                }

                if (e.KeyChar == (char)13)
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
        /// Loads the voucher JournalId for editing. Header fields come from the first row read,
        /// each row becomes one grid line, and then CalculatTotal sets the totals and contra
        /// accounts and Fill_GV_Edit loads the saved references. The rows are kept in dtRead for
        /// Set_DataObject. The grid columns must exist and the grid must hold no lines, because
        /// line j is written at index j. Nothing is filled when no rows come back.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                dtRead = new DataTable();
                ObjJournalDL.Read(JournalId, ref dtRead);
                if (dtRead.Rows.Count > 0)
                {
                    txtid.Text = dtRead.Rows[0]["V_Id"].ToString();
                    // The date is set before the number fields. With date-wise numbering, changing
                    // the date calls Get_VchNo, and the stored number written next replaces what
                    // that call put in.
                    dtpDate.Value = System.Convert.ToDateTime(dtRead.Rows[0]["V_Date"].ToString());
                    txtPvoucherNo.Text = dtRead.Rows[0]["V_VchNo2"].ToString();
                    txtRcptNo.Text = dtRead.Rows[0]["V_VchNo"].ToString();
                    // Setting txtRcptNo just above recomputes txtRcptNumber through TextChanged,
                    // so the stored voucher number has to be written after it.
                    txtRcptNumber.Text = dtRead.Rows[0]["V_VoucherNo"].ToString();
                    txtVchFlag.Text = dtRead.Rows[0]["V_VchFlag"].ToString();
                    txtRemarks.Text = dtRead.Rows[0]["V_Extra2"].ToString();
                    txtRefNo.Text = dtRead.Rows[0]["V_RefNo"].ToString();
                    if (dtRead.Rows[0]["V_BankDate"] != null && dtRead.Rows[0]["V_BankDate"].ToString() != "")
                    {
                        // A bank date whose short form is 01/01/0001, the default DateTime value,
                        // is treated as no bank date, which leaves Dateflag at "F".
                        if (Convert.ToDateTime(dtRead.Rows[0]["V_BankDate"].ToString()).ToShortDateString() != "01/01/0001")
                        {
                            dtpbankdate.Value = Convert.ToDateTime(dtRead.Rows[0]["V_BankDate"].ToString()); Dateflag = "T";
                        }
                    }
                    for (int j = 0; j < dtRead.Rows.Count; j++)
                    {
                        dataGridView1.Rows.Add();
                        dataGridView1[0, j].Value = dtRead.Rows[j]["V_SrNo"].ToString();
                        dataGridView1[1, j].Value = dtRead.Rows[j]["V_AccId"].ToString();
                        dataGridView1[2, j].Value = dtRead.Rows[j]["AccName1"].ToString();
                        
                         // Each stored amount goes to the credit or debit column according to its
                         // sign, with "0" in the other column, as SetAddItemNew would have left
                         // it.
                         if (dtRead.Rows[j]["V_Sign"].ToString() == "C")
                         {
                            dataGridView1[7, j].Value = "C";
                            dataGridView1[5, j].Value = dtRead.Rows[j]["V_Amt"].ToString();
                            dataGridView1[6, j].Value = "0";
                         }
                         if (dtRead.Rows[j]["V_Sign"].ToString() == "D")
                         {
                            dataGridView1[7, j].Value = "D";
                            dataGridView1[5, j].Value = "0";
                            dataGridView1[6, j].Value = dtRead.Rows[j]["V_Amt"].ToString();
                         }
                        dataGridView1[8, j].Value = dtRead.Rows[j]["V_Remarks"].ToString();
                        dataGridView1[9, j].Value = dtRead.Rows[j]["V_Acc3Id"].ToString();
                        dataGridView1[10, j].Value = dtRead.Rows[j]["AccName2"].ToString();
                        dataGridView1[11, j].Value = dtRead.Rows[j]["V_RecordNo"].ToString();
                        dataGridView1[12, j].Value = dtRead.Rows[j]["Amt"].ToString();
                    }
                    CalculatTotal();
                    Fill_GV_Edit();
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
        /// Sets where the account list pops up, how large it is and which account list section it
        /// uses, just before it shows.
        /// </summary>
        private void alstJournal_ShowList()
        {
            try
            {
                alstAccount.X_Axis = alstAccount.Location.X + 220;
                alstAccount.Y_Axis = alstAccount.Location.Y + 300;
                alstAccount.W_Width = 500;
                alstAccount.H_Height = 300;
                alstAccount.objCmp = Program.MyCmp2;
                alstAccount.strSectionName = "UserAccountList12";
                alstAccount.GrpNo = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shared by the credit and debit boxes: only digits, backspace (8) and a single decimal
        /// point get through. Once the text holds a point, further points are refused; for example,
        /// "12." accepts "5" but not ".".
        /// </summary>
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                TextBox txtAmt = sender as TextBox ?? txtCreditAmount;
                if (txtAmt.Text.Contains('.'))
                {
                    if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8)))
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
                    if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8) || (e.KeyChar == '.')))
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
        private void frmJournalZENVATECNew_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// This handler runs every time the form regains focus, but its setup is done only on the
        /// first activation. Only a new voucher is cleared. The grid columns are built and the
        /// date is reset to today at that time.
        /// </summary>
        private void frmJournalZENVATECNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivated)
                    return;
                blnActivated = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // With btnCancel as the cancel button, Escape triggers its Click handler, which
                // closes the form.
                this.CancelButton = btnCancel;
                string VNumberFormate = "00000";
                VNumberFormate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");

                // Any day, month or year letter in the number format, in either case, switches on
                // date-wise numbering; the default "00000" does not.
                if (VNumberFormate.Contains("M") || VNumberFormate.Contains("m")
                   || VNumberFormate.Contains("Y") || VNumberFormate.Contains("y")
                   || VNumberFormate.Contains("D") || VNumberFormate.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }
                // With date-wise numbering, setting the date already fetches a number through
                // dtpDate_ValueChanged, and for a new voucher Clear_Fields then fetches one again.
                dtpDate.Value = DateTime.Now;
                dtpDate.Focus();
                if (SaveFlag == "New")
                {
                    Clear_Fields();
                }

                txtVType.Text = "Journal";
                txtPVoucherType.Text = "JN";
                // AddColumns clears the dataGridView1 rows and the columns of both grids, so for
                // an edit Fill_ControlsWithData has to run after this first activation, not before
                // it.
                AddColumns();
                dtpDate.Focus();
                string strPrintPreview = "";
                // The Print Preview box is checked only when the JournalList PrintPreview setting
                // is "T", which is also the default when the setting is missing.
                strPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JournalList", "PrintPreview", "T");
                if (strPrintPreview == "T")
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
        /// Mirrors the typed number into txtPvoucherNo and rebuilds the display number from it and
        /// the current date. An empty box clears the display number. The digits-only filter and the
        /// five-character limit keep Convert.ToInt32 from failing on typed input.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int Rcpt_No = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "JN" + "-" + ObjJournalDL.GetVoucherNumber(Rcpt_No, this.dtpDate.Value);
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
        /// Every key pressed in the flag box opens a pick list of keyword group 23. A letter key
        /// (key codes 65 to 90) is passed in as the starting search text. The chosen item's text
        /// replaces the box's content, and focus moves on with Tab.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                frmList ObjfrmList = new frmList();
                ObjfrmList.strKeyCode = "VchFlag";
                ObjfrmList.intKeyNo = 23;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    ObjfrmList.InputText = e.KeyCode.ToString();
                List<Keyword> Items = new List<Keyword>();
                Items = Program.ObjKeywordDL.FillList(ObjfrmList.intKeyNo);
                List<AmisysItem> ObjWeldanoItemes = new List<AmisysItem>();
                for (int i = 0; i < Items.Count; i++)
                {
                    ObjWeldanoItemes.Add(new AmisysItem(Items[i].KeyValue__Z_KeyValue, Items[i].GrpNo__Z_GrpNo));
                }

                ObjfrmList.Myitems = ObjWeldanoItemes;
                ObjfrmList.X_Axis = gbWork.Location.X + 390;
                ObjfrmList.Y_Axis = gbWork.Location.Y - 100;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;
                ObjfrmList.ShowDialog();
                SelItem = ObjfrmList.SelItem;
                ObjfrmList.Dispose();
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
        /// <summary>
        /// Voucher numbers may contain digits only; backspace (8) is let through so the user can
        /// still edit the number.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8)))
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
        /// Resets the global selected customer, item, supplier and agent ids and replaces
        /// Program.frmZJournalNew with a new instance, so the next use gets a form whose
        /// first-activation setup runs again.
        /// </summary>
        private void frmJournalZENVATECNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJournalNew = new frmJournalZENVATECNew();
        }
        /// <summary>
        /// Adds or updates a line together with its references. Remove_Charges first drops the
        /// dgCharges rows already held for frm's record number and account, so editing a line does
        /// not leave its old allocations next to the new ones. The picked references are appended
        /// and the temporary list is reset only when SetAddItemNew actually wrote the line.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Remove_Charges();
            SetAddItemNew();
            if (!blnLineAdded)
                return;
            Fill_GV_Charges();
            TempLstreferenceM = new List<ABM6_reference.referenceM>();
        }
        /// <summary>
        /// Checks the line editor and returns true when the line must be refused, or false when it
        /// may go on; callers stop on true. An account must be picked, exactly one of credit and
        /// debit must be non-zero, and the adjusted amount may not exceed that amount. Empty boxes
        /// are first set to "0". Example: credit 500 with 600 adjusted is refused, while credit 500
        /// with 500 adjusted passes.
        /// </summary>
        public bool Validate_Function()
        {
            if (alstAccount.SelId == 0)
            {
                MessageBox.Show("Please select Account", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstAccount.Focus();
                return true;
            }
            if (txtDebitAmount.Text.ToString() == "")
                txtDebitAmount.Text = "0";
            if (txtCreditAmount.Text.ToString() == "")
                txtCreditAmount.Text = "0";
            if (txtAdjustAmt.Text.ToString() == "")
                txtAdjustAmt.Text = "0";
            double CrAmount = 0; double DrAmount = 0; double AdjAmt = 0;
            CrAmount = Convert.ToDouble(txtCreditAmount.Text.ToString());
            DrAmount = Convert.ToDouble(txtDebitAmount.Text.ToString());
            AdjAmt = Convert.ToDouble(txtAdjustAmt.Text.ToString());
            if (CrAmount > 0 && DrAmount > 0)
            {
                MessageBox.Show("Enter only Debit or Credit AMount");
                txtCreditAmount.Focus();
                return true;
            }
            if (CrAmount == 0 && DrAmount == 0)
            {
                MessageBox.Show("Enter Amount");
                txtCreditAmount.Focus();
                return true;
            }
            if (txtAdjustAmt.Text.ToString() == "")
                txtAdjustAmt.Text = "0";
            if (AdjAmt > 0 && CrAmount > 0)
            {
                if (AdjAmt > CrAmount)
                {
                    MessageBox.Show("Your Adjusted Amount is greater than your Credit Amount. Set Credit Amount");
                    txtCreditAmount.Focus();
                    return true;
                }
            }
            if (AdjAmt > 0 && DrAmount > 0)
            {
                if (AdjAmt > DrAmount)
                {
                    MessageBox.Show("Your Adjusted Amount is greater than your Debit Amount. Set Debit Amount");
                    txtDebitAmount.Focus();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Writes the editor's values into dataGridView1. With Flag "N" they go into a new row
        /// inserted just above the last row; with Flag "E" they overwrite the row at IntRow. The
        /// record number and adjusted amount come from frm. After writing, it resets the editor,
        /// returns Flag to "N", recomputes the totals and contra accounts, and sets blnLineAdded.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                blnLineAdded = false;
                if (Validate_Function())
                    return;

                double CrAmount = 0, DrAmount = 0;;
                CrAmount = Convert.ToDouble( txtCreditAmount.Text.ToString());
                DrAmount = Convert.ToDouble(txtDebitAmount.Text.ToString());
                int intRow = 0;
                if (Flag == "N")
                {
                    if (dataGridView1.Rows.Count > 0)
                    {
                        intRow = dataGridView1.Rows.Count-1;
                    }

                }
                else
                {
                    intRow = IntRow;
                }
                // The new account is compared only with the account on the first row, and only
                // when other lines exist. A match is refused because both sides of the entry would
                // be the same account.
                if (intRow > 0)
                {
                    long Accountid = long.Parse(dataGridView1[1, 0].Value.ToString());
                    if (Accountid == alstAccount.SelId)
                    {
                        MessageBox.Show("Credit A/C And Debit A/C Can Not be Same", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstAccount.Focus();
                        return;
                    }
                }
                if (Flag == "N")
                {
                    dataGridView1.Rows.Insert(intRow, 1);
                }
                // The serial number is the row position plus one, so the rows stay numbered 1, 2,
                // 3 in grid order.
                dataGridView1[0, intRow].Value = intRow + 1;
                dataGridView1[1, intRow].Value = alstAccount.SelId.ToString();
                dataGridView1[2, intRow].Value = alstAccount.SelText.ToString();
                dataGridView1[5, intRow].Value = txtCreditAmount.Text;
                dataGridView1[6, intRow].Value = txtDebitAmount.Text;
                dataGridView1[8, intRow].Value = txtTraRemarks.Text.ToString();
                dataGridView1[11, intRow].Value = frm.RecordNo;
                dataGridView1[12, intRow].Value = frm.AdjustAmt;
                // Validate_Function has ensured that only one amount is non-zero, so exactly one
                // sign is set.
                if (CrAmount > 0)
                {
                    dataGridView1[7, intRow].Value = "C";
                }
                if (DrAmount > 0)
                {
                    dataGridView1[7, intRow].Value = "D";
                }
                dataGridView1.CurrentCell = dataGridView1[2, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[2, intRow];
                intRow++;
                Flag = "N";
                btnAdd.Text = "&Add";
                blnLineAdded = true;
                Clear_GridTextBoxes();
                CalculatTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the line editor for the next line and replaces frm, so the next line does not
        /// inherit the previous line's record number or adjusted amount. IntRow becomes -1 until a
        /// row is loaded again.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtCreditAmount.Text = "0";
                txtDebitAmount.Text = "0";
                alstAccount.SelId = 0;
                alstAccount.SelText = "";
                alstAccount.Focus();
                txtAdjustAmt.Text = "0";
                txtTraRemarks.Text = "";
                frm = new frmPendingreference();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sums credit and debit over all rows but the last, then writes "Total" and both sums into
        /// that last row along with its highlight colours. It also gives each line a contra account
        /// in columns 9 and 10: a credit line takes the first line with a debit, and a debit line
        /// takes the first line with a credit. Example: A credit 500, B debit 300 and C debit 200
        /// give totals of 500 and 500; A's contra is B, and B's and C's contra is A.
        /// </summary>
        public void CalculatTotal()
        {
            try
            {
                int Row = dataGridView1.Rows.Count;
                double CrSum = 0;
                double DrSum = 0;
                for (int i = 0; i < Row - 1; i++)
                {
                    double Amt2=0; double Amt1 = 0;
                    if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                    {
                        Amt1 = double.Parse(dataGridView1[5, i].Value.ToString());
                        
                        CrSum = CrSum + Amt1;
                    }
                    if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                    {
                        Amt2 = double.Parse(dataGridView1[6, i].Value.ToString()); DrSum = DrSum + Amt2;
                    }
                    if (Amt1 > 0)
                    {
                        for (int j = 0; j < Row - 1; j++)
                        {
                            if (dataGridView1[6, j].Value != null && dataGridView1[6, j].Value.ToString() != "")
                            {
                                Amt2 = double.Parse(dataGridView1[6, j].Value.ToString());
                            }
                            if (Amt2 > 0)
                            {
                                dataGridView1[9, i].Value = dataGridView1[1, j].Value.ToString();
                                dataGridView1[10, i].Value = dataGridView1[2, j].Value.ToString();
                                break;
                            }
                        }
                    }
                    else if (Amt2 > 0)
                    {
                        for (int j = 0; j < Row - 1; j++)
                        {
                            if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "")
                            {
                                Amt1 = double.Parse(dataGridView1[5, j].Value.ToString());
                            }
                            if (Amt1 > 0)
                            {
                                dataGridView1[9, i].Value = dataGridView1[1, j].Value.ToString();
                                dataGridView1[10, i].Value = dataGridView1[2, j].Value.ToString();
                                break;
                            }
                        }
                    }
                }
                dataGridView1[2, Row - 1].Value = "Total";
                dataGridView1[5, Row - 1].Value = CrSum.ToString();
                dataGridView1[6, Row - 1].Value = DrSum.ToString();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current row into the editor and collects that line's references from dgCharges
        /// into TempLstreferenceM. btnAdd_Click removes the line's rows from dgCharges before
        /// re-adding TempLstreferenceM, so collecting them here keeps them when the line is saved
        /// back without opening the dialog.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Fill_Controls_From_GridView();
                frm.RecordNo = int.Parse(dataGridView1[11, IntRow].Value.ToString());
                Set_Charges_Edit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the current row into the editor and switches to edit mode, with Flag "E" and the
        /// button text "Edit". Rows without a serial number, such as the totals row, are ignored,
        /// though IntRow is still set to their index. frm takes the row's record number, account
        /// and adjusted amount, which Remove_Charges and Set_Charges_Edit match on.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                IntRow = Row.Index;

                if(dataGridView1[0, Row.Index].Value != null && dataGridView1[0, Row.Index].Value.ToString() != "")
                {
                    btnAdd.Text = "Edit";
                    alstAccount.SelText = dataGridView1[2, Row.Index].Value.ToString();
                    alstAccount.SelId = int.Parse(dataGridView1[1, Row.Index].Value.ToString());
                    txtCreditAmount.Text = dataGridView1[5, Row.Index].Value.ToString();
                    txtDebitAmount.Text = dataGridView1[6, Row.Index].Value.ToString();
                    txtTraRemarks.Text = dataGridView1[8, Row.Index].Value.ToString();
                    frm.RecordNo = int.Parse(dataGridView1[11, Row.Index].Value.ToString());
                    if (dataGridView1[12, Row.Index].Value != null && dataGridView1[12, Row.Index].Value.ToString() != "")
                    {
                        frm.AdjustAmt = Convert.ToDouble(dataGridView1[12, Row.Index].Value.ToString());
                        txtAdjustAmt.Text = dataGridView1[12, Row.Index].Value.ToString();
                    }
                    frm.CustId = alstAccount.SelId;
                    Flag = "E";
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
        /// Lets the user delete a line only when no line is being edited and the row has a serial
        /// number, so the totals row cannot be removed. A cancelled delete keeps the row visible.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row index comes from the row being deleted by the user.
                int Index = e.Row.Index;
                string Value = "";
                if (dataGridView1[0, Index].Value != null && dataGridView1[0, Index].Value.ToString() != "")
                {
                    Value = "T";
                }
                if (Value == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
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
        /// Asks for confirmation. On Yes, frm is replaced and given the row's account and record
        /// number, so dataGridView1_UserDeletedRow can remove that line's references. On No, the
        /// delete is cancelled.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult DR = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (DR)
                {
                    case DialogResult.Yes:
                        frm = new frmPendingreference();
                        frm.CustId = long.Parse(dataGridView1[1, e.Row.Index].Value.ToString());
                        frm.RecordNo= int.Parse(dataGridView1[11, e.Row.Index].Value.ToString());
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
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
        /// Runs after a line is gone: it renumbers the lines, recomputes the totals and contra
        /// accounts, and removes the line's references. Remove_Charges has to run before
        /// Clear_GridTextBoxes, because Clear_GridTextBoxes replaces frm and with it the account
        /// and record number being matched.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                CalculatTotal();
                Flag = "N";
                Remove_Charges();
                Clear_GridTextBoxes();
                TempLstreferenceM = new List<ABM6_reference.referenceM>();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_SequenceNo()
        {
            try
            {
                long Row = dataGridView1.Rows.Count - 1;
                for (int j = 0; j < Row; j++)
                {
                    dataGridView1[0, j].Value = j + 1;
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
        /// Opens the pending reference dialog for the line in the editor, after the same checks
        /// used when adding a line. The dialog gets the account, the non-zero amount with its sign,
        /// a record number, the references held so far, SaveFlag and JournalId. Unless the dialog
        /// is cancelled, its chosen references and adjusted amount replace TempLstreferenceM and
        /// txtAdjustAmt.
        /// </summary>
        private void btnreference_Click(object sender, EventArgs e)
        {
            try
            {
                if (Validate_Function())
                    return;
                frm = new frmPendingreference();
                frm.CustId = alstAccount.SelId;
                frm.CustName = alstAccount.SelText;
                double CrAmount = 0, DrAmount = 0;
                CrAmount = Convert.ToDouble(txtCreditAmount.Text.ToString());
                DrAmount = Convert.ToDouble(txtDebitAmount.Text.ToString());
                if (CrAmount > 0)
                {
                    frm.Amount = CrAmount;frm.Sign = "C";
                }
                else
                {
                    frm.Amount = DrAmount; frm.Sign = "D";
                }
                // When editing, the row's record number is kept, or a new one is given if it is 0.
                // The line's current references are then loaded into TempLstreferenceM before the
                // list is handed to the dialog. A new line always gets the next free record
                // number.
                if (Flag=="E")
                {
                    frm.RecordNo=int.Parse(dataGridView1[11,IntRow].Value.ToString());
                    if (frm.RecordNo == 0)
                    {
                        frm.RecordNo = Get_MaxSrNo();
                    }
                    Set_Charges_Edit();
                }
                else
                {
                    frm.RecordNo = Get_MaxSrNo();
                }
                frm.TempLstreferenceM = TempLstreferenceM;
                frm.SaveFlag = SaveFlag;
                frm.EditId = JournalId;
                frm.ShowDialog();
                if (!frm.CancelFlag)
                {
                    TempLstreferenceM=frm.TempLstreferenceM;
                    double Adj = frm.AdjustAmt;
                    txtAdjustAmt.Text = Adj.ToString();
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
        /// Returns one more than the highest record number in column 26 of dgCharges, or 1 when the
        /// grid is empty. Example: record numbers 1 and 3 give 4.
        /// </summary>
        public int Get_MaxSrNo()
        {
            int SrNo = 0;
            for (int i = 0; i < dgCharges.Rows.Count; i++)
            {
                int SrNot = int.Parse(dgCharges[26, i].Value.ToString());
                if (SrNo < SrNot)
                {
                    SrNo = SrNot;
                }
            }
            SrNo = SrNo + 1;
            return SrNo;
        }
        /// <summary>
        /// Replaces TempLstreferenceM with referenceM objects for every dgCharges row whose record
        /// number and account match frm. The current amount is taken from column 11, which
        /// Fill_GV_Charges and Fill_GV_Edit set equal to column 19.
        /// </summary>
        public void Set_Charges_Edit()
        {
            try
            {
                TempLstreferenceM = new List<referenceM>();
                for (int i = 0; i < dgCharges.Rows.Count; i++)
                {
                    int RecordNo= frm.RecordNo;
                    long Custid = frm.CustId;
                    if (dgCharges[26, i].Value.ToString() == RecordNo.ToString() && dgCharges[25, i].Value.ToString() == Custid.ToString())
                    {
                        referenceM ObjR = new referenceM(Program.MyCmp2, Program.oGlobal);
                        ObjR.Id__R_Id = Convert.ToInt64(dgCharges[2, i].Value.ToString());
                        ObjR.Type__R_Type = dgCharges[3, i].Value.ToString();
                        ObjR.No__R_No = dgCharges[4, i].Value.ToString();
                        ObjR.Date__R_Date = System.Convert.ToDateTime(dgCharges[6, i].Value.ToString());
                        ObjR.Amount__R_Amt = Convert.ToDouble(dgCharges[8, i].Value.ToString());
                        ObjR.TotalAmountRcvd = Convert.ToDouble(dgCharges[9, i].Value.ToString());
                        ObjR.AmountPending = Convert.ToDouble(dgCharges[10, i].Value.ToString());
                        ObjR.AccId__R_AccId = Convert.ToInt64(dgCharges[25, i].Value.ToString());
                        ObjR.RecordNo__R_RecordNo = Convert.ToInt32(dgCharges[26, i].Value.ToString());
                        ObjR.CurrentAmt = Convert.ToDouble(dgCharges[11, i].Value.ToString());
                        TempLstreferenceM.Add(ObjR);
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
        /// Removes every dgCharges row that matches frm's record number and account. After removing
        /// the first match it calls itself to scan again from the top, since the removal shifts the
        /// row indices. The recursion ends when no row matches, with one level per removed row.
        /// </summary>
        public void Remove_Charges()
        {
            try
            {
                for (int i = 0; i < dgCharges.Rows.Count; i++)
                {
                    int RecordNo= frm.RecordNo;
                    long Custid = frm.CustId;
                    if (RecordNo.ToString()== dgCharges[26, i].Value.ToString() && Custid.ToString() == dgCharges[25, i].Value.ToString())
                    {
                        dgCharges.Rows.RemoveAt(i);
                        Remove_Charges();
                        break;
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
        /// Appends one pink row per entry of TempLstreferenceM at the end of dgCharges, in the
        /// column layout that Set_TransactionData and Set_Charges_Edit read. The current amount
        /// goes into both column 11 and column 19.
        /// </summary>
        public void Fill_GV_Charges()
        {
            try
            {
                int intRow = 0;
                intRow = dgCharges.Rows.Count;
                for (int i = 0; i < TempLstreferenceM.Count; i++)
                {
                    dgCharges.Rows.Insert(intRow, 1);
                    dgCharges[2, intRow].Value = TempLstreferenceM[i].Id__R_Id;
                    dgCharges[3, intRow].Value = TempLstreferenceM[i].Type__R_Type;
                    dgCharges[4, intRow].Value = TempLstreferenceM[i].No__R_No;
                    dgCharges[6, intRow].Value = TempLstreferenceM[i].Date__R_Date.ToShortDateString();
                    dgCharges[8, intRow].Value = TempLstreferenceM[i].Amount__R_Amt;
                    dgCharges[9, intRow].Value = TempLstreferenceM[i].TotalAmountRcvd;
                    dgCharges[10, intRow].Value = TempLstreferenceM[i].AmountPending;
                    dgCharges[11, intRow].Value = TempLstreferenceM[i].CurrentAmt;
                    dgCharges[19, intRow].Value = TempLstreferenceM[i].CurrentAmt;
                    dgCharges.Rows[intRow].DefaultCellStyle.BackColor = Color.Pink;
                    dgCharges[25, intRow].Value = TempLstreferenceM[i].AccId__R_AccId;
                    dgCharges[26, intRow].Value = TempLstreferenceM[i].RecordNo__R_RecordNo;
                    intRow++;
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
        /// Replaces the dgCharges rows with the references stored for JournalId, using the same
        /// layout as Fill_GV_Charges.
        /// </summary>
        public void Fill_GV_Edit()
        {
            try
            {
                int intRow = 0;
                DataTable DTcharges = new DataTable();
                ObjJournalDL.Read_Reference(JournalId,ref DTcharges);
                dgCharges.Rows.Clear();
                for (int i = 0; i < DTcharges.Rows.Count; i++)
                {
                    dgCharges.Rows.Insert(intRow, 1);
                    dgCharges[2, intRow].Value = DTcharges.Rows[i]["R_Id"].ToString();
                    dgCharges[3, intRow].Value = DTcharges.Rows[i]["R_Type"].ToString();
                    dgCharges[4, intRow].Value = DTcharges.Rows[i]["R_No"].ToString();
                    dgCharges[6, intRow].Value = Convert.ToDateTime(DTcharges.Rows[i]["R_Date"].ToString()).ToShortDateString();
                    dgCharges[8, intRow].Value = DTcharges.Rows[i]["R_Amt"].ToString();
                    dgCharges[9, intRow].Value = DTcharges.Rows[i]["RcvdAmt"].ToString();
                    dgCharges[10, intRow].Value = DTcharges.Rows[i]["PendingAmt"].ToString();
                    dgCharges[11, intRow].Value = DTcharges.Rows[i]["Amount"].ToString();
                    dgCharges[19, intRow].Value = DTcharges.Rows[i]["Amount"].ToString();
                    dgCharges.Rows[intRow].DefaultCellStyle.BackColor = Color.Pink;
                    dgCharges[25, intRow].Value = DTcharges.Rows[i]["R_AccId"].ToString();
                    dgCharges[26, intRow].Value = DTcharges.Rows[i]["RecordNo"].ToString();
                    intRow++;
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
        /// With date-wise numbering the next number depends on the date, so a date change fetches a
        /// new one. This also happens when code sets dtpDate.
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
