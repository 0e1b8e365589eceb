/*
 * Enters and edits one credit note voucher. A voucher has a credit account and a debit account,
 * and a taxable amount that an HSN slab splits into CGST and SGST or IGST, giving a rounded total.
 * That total can be allocated against the credit account's pending references, which are shown in
 * a grid. The first Activated event reads INI settings and, for a new note, clears and numbers the
 * form; picking the credit account rebuilds the grid, while Fill_ControlsWithData loads a saved
 * note for editing. Saving runs ValidateNew, a voucher-number check and Set_DataObject, which
 * fills ObjCreditNote and rebuilds ObjreferenceMLst before ObjCreditNoteDL.Save and an optional
 * print.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using ABM6_Reports;

using ABM6_Voucher;
using ABM6_Account;
using ABM6_reference;
using ABM6_Item;

using Weldano;
using ObbeNix;
namespace ABM_6.Forms.Voucher
{
    /// <summary>
    /// SaveFlag ("New" or "Edit") picks what happens after a save, and CreditId names the note that
    /// Fill_ControlsWithData reads, so both must be set before that call when editing. Several text
    /// boxes have TextChanged handlers that rewrite other boxes, so setting one field from code can
    /// cascade. A new taxable amount re-picks the HSN slab and recomputes tax, the tax amounts
    /// recompute the total, and the total is copied into the allocation grid.
    /// </summary>
    public class CreditNoteWELNEFENNew : Form
    {      
        /// <summary>
        /// Id of the note being edited; Fill_ControlsWithData reads this note, and btnSave_Click
        /// passes the id to Validate_RcptNo with the typed number. It stays 0 unless set from
        /// outside this class.
        /// </summary>
        public long CreditId;
        /// <summary>
        /// Holds the last log or error text; each catch block builds it from the form name, method
        /// name, exception message and source, then shows and logs it.
        /// </summary>
        private string LogMessage;
        private GroupBox gbMain;
        private TextBox txtid;
        private GroupBox gbWork;
        private DateTimePicker dtpDate;
        private TextBox txtRemarks;
        private Label label2;
        private TextBox txtRcptNo;
        private TextBox txtPVoucherType;
        private TextBox txtRcptNumber;
        private TextBox txtVType;
        private TextBox txtPvoucherNo;
        private Label label11;
        private TextBox txtAmt;
        private Label label5;
        private Label label9;
        private Label label3;
        private Label label1;
        private ObbeNix.ObbeNix alstCredit;
        private ObbeNix.ObbeNix alstDebit;
        private Panel pnlHeader;
        private Label lblHeader;
        private Panel pnlFooter;
        private Button btnCancel;
        private Button btnSave;
        private Label label7;
        private TextBox txtVchFlag;
        private CheckBox chkPrintPreview;
        /// <summary>
        /// Set in the first Activated event when the VNumberFormate setting contains M, Y or D in
        /// either case. When true, Get_VchNo and btnSave_Click pass the voucher date's month and
        /// day to the data layer, and a date change renumbers the voucher; when false both are
        /// passed as 0.
        /// </summary>
        private bool blnDateWiseNumber = false;
        /// <summary>
        /// Makes the Activated handler do its set-up once; later activations, such as returning
        /// from a popup list or dialog, leave the fields as the user left them.
        /// </summary>
        private bool blnActivatedOnce = false;
        private Label label4;
        private TextBox txtRefNo;
        /// <summary>
        /// The single note object that Set_DataObject fills and Save receives. In New mode the same
        /// object is reused from one save to the next; Fill_ControlsWithData replaces it with the
        /// data layer's Read result when editing.
        /// </summary>
        private ABM6_Voucher.CreditNote ObjCreditNote = new ABM6_Voucher.CreditNote();
        private ABM6_Voucher.DataLayer.CreditNoteDL ObjCreditNoteDL = new ABM6_Voucher.DataLayer.CreditNoteDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// "New" or "Edit". After a New save the form is cleared for the next note; after an Edit
        /// save it closes. Set_DataObject stamps the entry date only for New.
        /// </summary>
        public string SaveFlag = "New";
        private DataGridView dataGridView1;
        private Label label6;
        private TextBox txtGSTPer;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private Label label32;
        private TextBox txtGStateCode;
        private TextBox txtIgstPer;
        private TextBox txtsgstper;
        private TextBox txtcgstper;
        private TextBox txtTotalGST;
        private Label label12;
        private Label label30;
        private TextBox txtigstAmt;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private TextBox txtcgstAmt;
        private Label label37;
        private TextBox txtTaxableAmt;
        private TextBox txtRoundOff;
        private Label label8;
        /// <summary>
        /// Reference records sent with the save. Set_TransactionData clears and rebuilds it on
        /// every Set_DataObject call, so rows from an earlier save are dropped before the next list
        /// is built.
        /// </summary>
        private System.Collections.Generic.List<ABM6_reference.referenceM> ObjreferenceMLst = new System.Collections.Generic.List<ABM6_reference.referenceM>();
        private System.Collections.Generic.List<ABM6_reference.referenceT> ObjreferenceTLst = new System.Collections.Generic.List<ABM6_reference.referenceT>();
        private System.Collections.Generic.List<ABM6_reference.referenceM> ObjreferenceMLst1 = new System.Collections.Generic.List<ABM6_reference.referenceM>();
        /// <summary>
        /// Gate for CellValueChanged. While false, cell writes do not start
        /// AmiGridView.RcptPymtGridCalculate; code sets it false around bulk writes into the grid
        /// and back to true afterwards.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// When true, picking a credit account checks its GST state code and loads its pending
        /// references into the grid. Fill_ControlsWithData sets it false while restoring saved
        /// accounts, so that only the state code is read.
        /// </summary>
        public bool CustIndexChange = true;
        private CheckBox chkCretereference;
        private System.ComponentModel.IContainer components = null;

        public CreditNoteWELNEFENNew()
        {
            InitializeComponent();
        }


        #region Form Functions
        /// <summary>
        /// Checks the header fields in screen order and stops at the first failure, showing a
        /// message and moving focus to that control. It rejects an empty or "0" receipt number, an
        /// unselected credit or debit account, and an amount that is empty or not above zero. The
        /// result is true only when every check passes.
        /// </summary>
        private bool ValidateNew()
        {
            try
            {
                Boolean blnVal = true;

                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRcptNo.Focus();
                    return blnVal = false;
                }


                if (alstCredit.SelText == "")
                {
                    MessageBox.Show("Please Select Credit", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCredit.Focus();
                    return blnVal = false;
                }


                if (alstDebit.SelText == "")
                {
                    MessageBox.Show("Please Select Debit", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstDebit.Focus();
                    return blnVal = false;
                }
                if (txtAmt.Text == "")
                {
                    MessageBox.Show("Enter Account Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtAmt.Focus();
                    return blnVal = false;
                }

                // Double.Parse uses the current culture; text it cannot read, such as a lone dot,
                // throws, and the catch below logs it, shows it and returns false, so no save
                // follows.
                if (Double.Parse(txtAmt.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Amount must be greter then Zero.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtAmt.Focus();
                    return blnVal = false;
                }


                string logmessage = "";
                // The voucher date must pass the licence date check; the message shown on failure
                // is whatever text the check left in logmessage through the ref parameter.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref logmessage))
                {
                    MessageBox.Show(logmessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return blnVal = false;
                }

                return blnVal;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        #endregion

        #region Form Event

        /// <summary>
        /// Save sequence: validate the fields, refuse equal debit and credit accounts, confirm the
        /// voucher number is free, build the data object, save, then offer printing. Set_DataObject
        /// logs and rethrows its own errors, so such an error also lands in this catch: nothing is
        /// saved, and the user sees a second message for the same fault.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                string strPrintFlag = "T";
                Int64 lngId = 0;

                if (!ValidateNew())
                    return;


                // The debit and credit accounts must differ; they are compared by their selected
                // ids.
                if (alstDebit.SelId == alstCredit.SelId)
                {
                    MessageBox.Show("Credit A/C And Debit A/C Can Not be Same", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                // Month and day stay 0 unless numbering is date-wise. With date-wise numbering, a
                // date of 15 March passes 3 and 15, the same values Get_VchNo passes when it asks
                // for the next number.
                int intDate = 0;
                int intMonth = 0;
                if (blnDateWiseNumber)
                {
                    intMonth = dtpDate.Value.Month;
                    intDate = dtpDate.Value.Day;
                }
                // txtRcptNo accepts digits only, at most five, so the parse fits an int;
                // ValidateNew has already rejected an empty box.
                int iVchNo = int.Parse(txtRcptNo.Text.ToString());

                // Validate_RcptNo returning false means the number cannot be used; CreditId is
                // passed with the number, month and day.
                Boolean IsValid = this.ObjCreditNoteDL.Validate_RcptNo(iVchNo, this.CreditId, intMonth, intDate);
                if (!IsValid)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRcptNo.Focus();
                    return;
                }


                // New: the note is saved, the form is cleared and renumbered for the next entry
                // and stays open. lngId keeps the value Save returns for the print step.
                if (SaveFlag == "New")
                {
                    if (alstDebit.SelId == alstCredit.SelId)
                    {
                        MessageBox.Show("Credit A/C And Debit A/C Can Not be Same", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    Set_DataObject();


                    lngId = this.ObjCreditNoteDL.Save(ObjCreditNote, SaveFlag, ObjreferenceMLst);
                    LogMessage = "Record Saved Successfully ";
                    System.Windows.Forms.MessageBox.Show(LogMessage,"Information",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    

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

                    // Edit: the note is saved through the same Save call with SaveFlag "Edit", and
                    // then the form closes instead of being cleared for another entry. Closing
                    // runs CreditNoteWELNEFENNew_FormClosed, which replaces the shared form
                    // instance.
                    lngId = this.ObjCreditNoteDL.Save(ObjCreditNote, SaveFlag, ObjreferenceMLst);
                    LogMessage = "Record Update Successfully.";
                    System.Windows.Forms.MessageBox.Show(LogMessage,"Information",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);

                    Clear_Fields();
                    this.Close();
                }

                // The PrintFlag key in the CreditNoteWELNEFENList section of the company INI
                // decides whether printing is offered; a missing key reads as "F" and skips the
                // prompt. Printing works from lngId, not from the form's fields, so the fields
                // cleared above do not change what is printed.
                strPrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "CreditNoteWELNEFENList", "PrintFlag", "F");


                if (strPrintFlag != "F")
                {
                    DialogResult dlgResult = MessageBox.Show("Do you Want To Print CreditNote", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dlgResult)
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            // Yes prints the record whose id Save returned; No leaves it
                            // unprinted.
                            Direct_Print_AfterSave(lngId, strPrintFlag);
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            break;
                    }
                }


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fetches the next voucher number from the data layer and fills the three number boxes.
        /// txtRcptNo gets the plain number and txtPvoucherNo a copy of it. txtRcptNumber gets "CN-"
        /// followed by the data layer's formatted number for that number and date. Called from
        /// Clear_Fields, and from dtpDate_ValueChanged when numbering is date-wise.
        /// </summary>
        public void Get_VchNo()
        {
            try
            {
                txtPVoucherType.Text = "CN";
                txtVType.Text = "Credit";

                int i = 0;
                int intMonth = 0;
                if (blnDateWiseNumber)
                {
                    intMonth = dtpDate.Value.Month;
                    i = dtpDate.Value.Day;
                }

                // Setting txtRcptNo also fires txtRcptNo_TextChanged, which does the same copy and
                // "CN-" formatting as the lines below, so both paths leave the three boxes in
                // agreement.
                txtRcptNo.Text = Convert.ToInt32(this.ObjCreditNoteDL.GetVchNo(intMonth, i)).ToString();

                txtPvoucherNo.Text = txtRcptNo.Text.ToString();


                if (txtRcptNo.Text != "")
                {
                    int iVchNo = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "CN-" + (this.ObjCreditNoteDL.GetVoucherNumber(Int64.Parse(iVchNo.ToString()), dtpDate.Value));
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints through a report staging table keyed by machine id. Rows already there for this
        /// machine are deleted, the saved note's rows are inserted with type "CREDIT", and
        /// Voucher.rpt is run with the machine id as its first parameter. With chkPrintPreview
        /// unchecked the report goes straight to the printer; when it is checked a viewer window is
        /// shown instead.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {

            try
            {
                // Rows left from an earlier print on this machine are removed before this note's
                // rows are added.
                Program.ObjVoucherDL.Delete_rpt_vouchers((long)Program.oGlobal.MacId);
                char f1 = 'Y';
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "CREDIT", f1);
                string rptFileName = "Voucher.rpt";
                ABM_6.Reports.Master.rptViewerCustomer fShow = new ABM_6.Reports.Master.rptViewerCustomer();
                fShow.ReportName = rptFileName.ToString();
                fShow.ReportPath = Program.oGlobal.RptPath;
                fShow.ParameterFieldCount = 3;
                // The parameter array has ten slots, and only item[0], the machine id, is set
                // here.
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptFileName, Program.oGlobal.RptPath, 3, item);
                }
                else
                {
                    fShow.item[0] = Program.oGlobal.MacId.ToString();
                    fShow.Show();
                }



            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        /// <summary>
        /// Copies the form into ObjCreditNote and builds the reference list for the save. Tax and
        /// round-off amounts are written only when their box has text; a blank box leaves the
        /// object's current value. The posting accounts are the chosen debit account plus the
        /// global CGST, SGST, IGST and sales round-off accounts, each paired with its amount.
        /// Errors are logged, shown and rethrown so that btnSave_Click does not go on to save.
        /// </summary>
        public void Set_DataObject()
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (SaveFlag == "New")
                {
                    // The entry date is stamped only on the first save; the modified date, user
                    // and year are refreshed on every save.
                    ObjCreditNote.EntryDate__V_EntryDate = System.DateTime.Now;
                }
                ObjCreditNote.ModifiedDate__V_ModifiedDate = System.DateTime.Now;
                ObjCreditNote.UserId__V_UserId = Program.UserId;
                ObjCreditNote.Year__V_Year = Program.CurrentYear;


                // An empty txtid means a note not yet saved, sent as id 0; Fill_ControlsWithData
                // puts the stored id here when editing.
                if (txtid.Text == "")
                    ObjCreditNote.ID__V_Id = 0;
                else
                    ObjCreditNote.ID__V_Id = Convert.ToInt64(txtid.Text);
                ObjCreditNote.Prefix__V_Prefix = (txtPVoucherType.Text);
                ObjCreditNote.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjCreditNote.VoucherNo__V_VoucherNo = (txtRcptNumber.Text);
                ObjCreditNote.VoucherType__V_Type = (txtVType.Text);
                // Taking only the date part drops the time of day.
                ObjCreditNote.VoucherDate__V_Date = dtpDate.Value.Date;
                Program.oGlobal.objLog.WriteLog("Voucher Date " + ObjCreditNote.VoucherDate__V_Date.ToString());
                ObjCreditNote.VchFlag__V_VchFlag = (txtVchFlag.Text);
                ObjCreditNote.RefNo__V_RefNo = (txtRefNo.Text);
                // Stored as "T" or "F". When it is checked, Set_Reference_Cust also adds an open
                // reference for the part of the amount not allocated in the grid.
                if (chkCretereference.Checked)
                {
                    ObjCreditNote.ReferenceFlag__V_ReferenceFlag = "T";
                }
                else
                {
                    ObjCreditNote.ReferenceFlag__V_ReferenceFlag ="F" ;
                }
                if (txtTaxableAmt.Text != "")
                {
                    ObjCreditNote.TaxableAmt__V_TaxableAmt =Convert.ToDouble(txtTaxableAmt.Text);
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
                    ObjCreditNote.IGSTAmt__V_IGSTAmt =Convert.ToDouble(txtigstAmt.Text);
                }
                if (txtTotalGST.Text != "")
                {
                    ObjCreditNote.GSTAmt__V_GSTAmt = Convert.ToDouble(txtTotalGST.Text);
                }

                if (txtRoundOff.Text != "")
                {
                    ObjCreditNote.RndAmt__V_RndAmt = Convert.ToDouble(txtRoundOff.Text);
                }
                ObjCreditNote.DebitAccountId = (long)alstDebit.SelId;
                ObjCreditNote.Account2Id = Program.oGlobal.CGSTAcc;
                ObjCreditNote.Account3Id = Program.oGlobal.SGSTAcc;
                ObjCreditNote.Account4Id = Program.oGlobal.IGSTAcc;
                ObjCreditNote.Account5Id = Program.oGlobal.RoundOffSales;

                ObjCreditNote.CreditAccountId = (long)alstCredit.SelId;

                ObjCreditNote.CashBankAmount = ObjCreditNote.TaxableAmt__V_TaxableAmt;
                ObjCreditNote.Account2Amt = ObjCreditNote.CGSTAmt__V_CGSTAmt;
                ObjCreditNote.Account3Amt = ObjCreditNote.SGSTAmt__V_SGSTAmt;
                ObjCreditNote.Account4Amt = ObjCreditNote.IGSTAmt__V_IGSTAmt;
                ObjCreditNote.Account5Amt = ObjCreditNote.RndAmt__V_RndAmt;
                // The customer amount is the rounded total from txtAmt; ValidateNew has already
                // checked that it parses and is above zero.
                ObjCreditNote.CustomerAmount = Convert.ToDouble(txtAmt.Text);
                ObjCreditNote.Remarks__V_Remarks = (txtRemarks.Text);
                // The HSN selection is cast to int; with no HSN chosen SelId is 0, and 0 is saved.
                ObjCreditNote.HSNId__V_HSNId = (int)alstHSNCode.SelId;
                if (txtGSTPer.Text.Trim() != "")
                {
                    ObjCreditNote.GSTRate__V_GSTRate = Convert.ToDouble(txtGSTPer.Text.ToString());
                }

                // CashBankAmount becomes the customer amount less the four other postings,
                // replacing the taxable amount set above. Using the GST_Fuction example: 1457 −
                // 111.11 − 111.11 − 0 − 0.22 = 1234.56, the taxable amount again. If the tax
                // amounts were edited by hand, the result changes with them.
                ObjCreditNote.CashBankAmount = ObjCreditNote.CustomerAmount - ObjCreditNote.Account2Amt - ObjCreditNote.Account3Amt - ObjCreditNote.Account4Amt - ObjCreditNote.Account5Amt;

                // Order matters here: Set_TransactionData starts by clearing ObjreferenceMLst, so
                // the extra reference from Set_Reference_Cust must be added after it or it would
                // be wiped.
                Set_TransactionData();
                if (chkCretereference.Checked)
                {
                    Set_Reference_Cust();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }


        /// <summary>
        /// Adds one open reference against the credit account for the part of the amount not
        /// allocated to pending bills: txtAmt minus column 11 of the grid's last row. With an
        /// amount of 1457 and 1000 allocated, the reference is for 457. It has RefId 0, RefType "Z"
        /// and sign 'C', and is not marked cleared, either normally or manually. It is appended to
        /// the list that Set_TransactionData has just rebuilt.
        /// </summary>
        public void Set_Reference_Cust()
        {
            try
            {
                ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);

                ObjreferenceM.Type__R_Type = "CN";
                ObjreferenceM.RefId__R_RefId = 0;
                ObjreferenceM.RefType__R_RefType = "Z";
                
                ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                ObjreferenceM.UserId__R_UserId = Program.UserId;
                ObjreferenceM.Year__R_Year = Program.CurrentYear;

                ObjreferenceM.No__R_No = (txtRcptNumber.Text);

                ObjreferenceM.Date__R_Date = dtpDate.Value.Date;

                ObjreferenceM.AccId__R_AccId = (long)alstCredit.SelId;

                double dblAdjusted = 0;
                double dblTotal = 0;
                dblTotal = Convert.ToDouble(txtAmt.Text);

                // A null or blank total cell counts as nothing adjusted, so the whole amount goes
                // into the open reference.
                if (dataGridView1[11, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                {
                    dblAdjusted = System.Convert.ToDouble(dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString());
                }
                ObjreferenceM.Amount__R_Amt = dblTotal - dblAdjusted;

                ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");


                ObjreferenceM.Sign__R_Sign = 'C';

                ObjreferenceM.Clear__R_Clear = "F";
                ObjreferenceM.ManualClear__R_ManualClear = "F";
                ObjreferenceMLst.Add(ObjreferenceM);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }




        /// <summary>
        /// Turns grid rows into reference records. Rows 0 to 2 and the last row hold account ids
        /// and totals, so the loop covers row 3 up to the row before the last. It keeps only rows
        /// marked "I" in column 0, the pending references inserted by alstCredit_SelIndexChanged or
        /// Fill_ControlsWithData. A row becomes a record only when its column 19 adjustment is
        /// above zero; RefId, RefType and invoice number come from columns 2, 3 and 4.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();
                int iRows = dataGridView1.Rows.Count;
                for (int i = 3; i < iRows - 1; i++)
                {
                    if (dataGridView1[0, i].Value.ToString() == "I")
                    {
                        double DAdj = 0;

                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            DAdj = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                        }
                        if (DAdj > 0)
                        {
                            referenceM objReferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT objReferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                            objReferenceM.Type__R_Type = "CN";
                            objReferenceM.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            objReferenceM.RefType__R_RefType = (dataGridView1[3, i].Value.ToString());

                            objReferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            objReferenceM.UserId__R_UserId = Program.UserId;
                            objReferenceM.Year__R_Year = Program.CurrentYear;
                            objReferenceM.InvoiceNo = (dataGridView1[4, i].Value.ToString());

                            objReferenceM.No__R_No = (txtRcptNumber.Text.ToString());

                            objReferenceM.Date__R_Date = dtpDate.Value.Date;

                            objReferenceM.AccId__R_AccId = (long)alstCredit.SelId;

                            objReferenceM.Amount__R_Amt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());

                            objReferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(objReferenceM.Amount__R_Amt, "");

                            objReferenceM.Sign__R_Sign = 'C';


                            // Clear is "T" when the bill amount in column 6 equals what was
                            // already received (column 9) plus this adjustment (column 19). A 1000
                            // bill with 600 received is marked cleared when 400 is adjusted, since
                            // the sum is 1000, but stays "F" when 300 is adjusted. A blank column
                            // 9 leaves total1 at 0, and a null column 6 leaves Clear unset here.
                            double total1 = 0;
                            if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                            {


                                if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                                {
                                    total1 = Convert.ToDouble(dataGridView1[9, i].Value.ToString()) + Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                                }

                            }
                            if (dataGridView1[6, i].Value != null && dataGridView1[19, i].Value != null)
                            {
                                if (Convert.ToDouble(dataGridView1[6, i].Value.ToString()) == total1)
                                {
                                    objReferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    objReferenceM.Clear__R_Clear = "F";
                                }
                            }
                            // Column 24 carries the order id loaded with the pending reference; a
                            // blank cell leaves OrderId unset.
                            if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                            {
                                objReferenceM.OrderId__R_OrderId = Convert.ToInt64(dataGridView1[24, i].Value.ToString());
                            }

                            objReferenceM.Remarks__R_Remarks = txtRemarks.Text.ToString();



                            // Fills the record's ItemDetail with one line per account column that
                            // holds an amount for this row, before the record joins the list.
                            Set_reference_transactionData(ref objReferenceM, i);

                            ObjreferenceMLst.Add(objReferenceM);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Builds the detail lines for grid row i from account columns 11 to 18. Hidden row 0 holds
        /// the account id for each column, and column 11 is the debit account. A column gives a
        /// line only when its row-0 account id and row i's amount are both present and not "0".
        /// Each line repeats the row's RefId and RefType, carries the column's account id and
        /// amount, and has sign "C".
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {

            try
            {
                int iCol;
                for (iCol = 11; iCol <= 18; iCol++)
                {
                    if (dataGridView1[iCol, 0].Value != null && dataGridView1[iCol, 0].Value.ToString() != "0" && dataGridView1[iCol, 0].Value.ToString() != "")
                    {

                        if (dataGridView1[iCol, i].Value != null && dataGridView1[iCol, i].Value.ToString() != "0" && dataGridView1[iCol, i].Value.ToString() != "")
                        {


                            referenceT objReferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            objReferenceT.Type__R_Type = "CN";
                            objReferenceT.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            objReferenceT.RefType__R_RefType = (dataGridView1[3, i].Value.ToString());

                            // The account id is parsed as an Int32 from the hidden row's cell
                            // text.
                            objReferenceT.AccId__R_AccId = System.Convert.ToInt32(dataGridView1[iCol, 0].Value.ToString());
                            if (dataGridView1[iCol, i].Value != null)
                                objReferenceT.Amt__R_Amt = System.Convert.ToDouble(dataGridView1[iCol, i].Value.ToString());
                            else
                                objReferenceT.Amt__R_Amt = 0;
                            objReferenceT.Sign__R_Sign = "C";


                            if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                            {
                                // Only the first character of the cell can be stored. char.Parse
                                // throws on text longer than one character, and the catch below
                                // then stops the save.
                                objReferenceT.ManualClear = char.Parse(dataGridView1[23, i].Value.ToString());
                            }

                            ObjreferenceM.ItemDetail.Add(objReferenceT);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }

        }

        /// <summary>
        /// Resets the form for a new note. blnGridChanged is false during the clearing, so the
        /// TextChanged writes into the grid set off by emptying the boxes do not start grid
        /// recalculation; it is true again before the debit account is set. A fresh number is drawn
        /// through Get_VchNo, and the debit account defaults to the global CommissionAcc with its
        /// name read from the account data layer.
        /// </summary>
        public void Clear_Fields()
        {
            try
            {
                this.blnGridChanged = false;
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
                txtVchFlag.Text = "";
                alstCredit.Clear();
                alstDebit.Clear();


                txtVchFlag.Text = "";             
               

                txtRefNo.Text = "";

                // txtRcptNo was emptied above, so setting the new number counts as a change and
                // fires txtRcptNo_TextChanged, which rebuilds the formatted number.
                Get_VchNo();

                chkCretereference.Checked = false;
                this.blnGridChanged = true;
                
                // CommissionAcc goes through text into Int32.Parse because the picker's SelId is
                // an int.
                alstDebit.SelId = Int32.Parse(Program.oGlobal.CommissionAcc.ToString());
                alstDebit.SelText = Program.ObjAccountDL.GetName(alstDebit.SelId);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region <<<<<<<<<<<<<<<<<<<<<<< FORM EVENT >>>>>>>>>>>>>>>>>>>>>>

        /// <summary>
        /// Applies the theme and the user-rights settings when the form loads; the first Activated
        /// event applies both again before the rest of its set-up.
        /// </summary>
        private void CreditNoteWELNEFENNew_Load(object sender, EventArgs e)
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the saved note named by CreditId into the controls for editing and rebuilds the
        /// allocation grid. Header fields go in first. Setting the taxable amount and percentages
        /// fires handlers that recompute tax, so the stored tax, round-off and total amounts are
        /// written afterwards and overwrite the recomputed ones. The grid is then rebuilt from the
        /// credit account's references, and rows that already hold an amount for the debit account
        /// are ticked again.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {

                ObjCreditNote = this.ObjCreditNoteDL.Read(this.CreditId);

                // If date-wise numbering is already on, this date change fires
                // dtpDate_ValueChanged and Get_VchNo; the saved numbers set just below replace the
                // generated one.
                dtpDate.Value= System.Convert.ToDateTime(ObjCreditNote.VoucherDate__V_Date.ToString());

                txtid.Text = Convert.ToInt64(ObjCreditNote.ID__V_Id).ToString();
                txtPvoucherNo.Text = (ObjCreditNote.VchNo2__V_VchNo2).ToString();
                txtRcptNo.Text = (ObjCreditNote.VchNo__V_VchNo).ToString();
                txtRcptNumber.Text = (ObjCreditNote.VoucherNo__V_VoucherNo).ToString();

                // Held false while the saved accounts go back in. If alstCredit_SelIndexChanged
                // runs during this, it only reads the state code and does not reload pending
                // references; the grid is rebuilt further down.
                CustIndexChange = false;

                // The stored ids are longs and go through text into the pickers' int SelId.
                alstCredit.SelId = Int32.Parse(ObjCreditNote.CreditAccountId.ToString());
                alstCredit.SelText = ObjCreditNote.CreditAccountName;
                txtVchFlag.Text = (ObjCreditNote.VchFlag__V_VchFlag);
                alstDebit.SelId =Int32.Parse( ObjCreditNote.DebitAccountId.ToString());
                alstDebit.SelText = ObjCreditNote.DebitAccountName;

                alstHSNCode.SelId = ObjCreditNote.HSNId__V_HSNId;
                alstHSNCode.SelText = ObjCreditNote.HSNName;

                txtGSTPer.Text = ObjCreditNote.GSTRate__V_GSTRate.ToString();
                txtTaxableAmt.Text=ObjCreditNote.TaxableAmt__V_TaxableAmt.ToString();
                // For a same-state account the stored rate is split into equal CGST and SGST
                // halves, rounded to 2 places: 18 becomes 9 and 9, and 5 becomes 2.5 and 2.5.
                // Otherwise the whole rate goes to IGST. txtGStateCode holds whatever the credit
                // account selection last read.
                if (txtGStateCode.Text.ToString() == Program.oGlobal.StateCode.ToString())
                {
                    txtcgstper.Text = Math.Round(ObjCreditNote.GSTRate__V_GSTRate / 2, 2).ToString();
                    txtsgstper.Text = Math.Round(ObjCreditNote.GSTRate__V_GSTRate / 2, 2).ToString();

                }
                else
                {
                    txtIgstPer.Text =ObjCreditNote.GSTRate__V_GSTRate.ToString();
                }

                // These stored amounts overwrite what the percentage and taxable-amount handlers
                // just computed. Each assignment also fires txtcgstAmt_TextChanged, which
                // recomputes total GST, round-off and amount from the boxes; txtAmt is then set
                // last to the stored amount.
                txtcgstAmt.Text = ObjCreditNote.CGSTAmt__V_CGSTAmt.ToString();
                txtsgstAmt.Text =ObjCreditNote.SGSTAmt__V_SGSTAmt.ToString();
                txtigstAmt.Text =ObjCreditNote.IGSTAmt__V_IGSTAmt.ToString();
                txtTotalGST.Text = ObjCreditNote.GSTAmt__V_GSTAmt.ToString();
                txtRoundOff.Text =ObjCreditNote.RndAmt__V_RndAmt.ToString();

                txtAmt.Text =Convert.ToDouble( ObjCreditNote.Amount__V_Amt).ToString();
                txtRemarks.Text = (ObjCreditNote.Remarks__V_Remarks);

                txtRefNo.Text = ObjCreditNote.RefNo__V_RefNo;


                // A stored flag of "T" ticks Create Reference; any other value leaves it unticked.
                if (ObjCreditNote.ReferenceFlag__V_ReferenceFlag == "T")
                {
                    chkCretereference.Checked = true;
                }
                else
                {
                    chkCretereference.Checked = false;
                }

                CustIndexChange = true;




                int alstCreditId = 0;
                alstCreditId = alstCredit.SelId;

                // Pending references are read only when a credit account is present, with this
                // note's id passed along; with no credit account the grid is left as it is.
                if (alstCreditId > 0)
                {
                    List<ABM6_reference.referenceM> lstReferenceM = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjReferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    lstReferenceM = ObjReferenceM.Read_Pending_references_EditRCPT_ForComm(alstCreditId, "AC", ObjCreditNote.ID__V_Id);

                    int intTotal = lstReferenceM.Count;
                    Set_DataGridView();
                    if (txtAmt.Text.Length > 0)
                        dataGridView1[11, 1].Value = double.Parse(txtAmt.Text);
                    else
                        dataGridView1[11, 1].Value = 0;

                    // Hidden row 0, column 11 gets the note's stored debit account id; the detail
                    // lines below are matched against it.
                    if (ObjCreditNote.DebitAccountId > 0)
                    {
                        dataGridView1[11, 0].Value = ObjCreditNote.DebitAccountId;
                    }



                    // Recalculation is off while rows are inserted and filled, and runs once after
                    // the loop rather than after every cell write.
                    blnGridChanged = false;
                    for (int i = 0; i < intTotal; i++)
                    {

                        // Each reference row is inserted just above the last row, so the last row
                        // stays at the bottom. Column 1 is replaced with a checkbox cell that
                        // starts unticked, and the row is tinted pink like those added in
                        // alstCredit_SelIndexChanged.
                        int intRows = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(intRows, 1);
                        dataGridView1[0, intRows].Value = "I";

                        DataGridViewCheckBoxCell chkBoxCell = new DataGridViewCheckBoxCell();
                        dataGridView1.Rows[intRows].Cells[1] = chkBoxCell;


                        dataGridView1[1, intRows].Value = false;

                        dataGridView1[2, intRows].Value = lstReferenceM[i].Id__R_Id;
                        dataGridView1[3, intRows].Value = lstReferenceM[i].Type__R_Type;
                        dataGridView1[4, intRows].Value = lstReferenceM[i].No__R_No;
                        dataGridView1[5, intRows].Value = (lstReferenceM[i].Date__R_Date).ToShortDateString();

                        dataGridView1[6, intRows].Value = lstReferenceM[i].Amount__R_Amt;
                        dataGridView1[7, intRows].Value = lstReferenceM[i].RcptAmt;
                        dataGridView1[8, intRows].Value = lstReferenceM[i].SrAmt;
                        dataGridView1[9, intRows].Value = lstReferenceM[i].TotalAmountRcvd;
                        dataGridView1[10, intRows].Value = lstReferenceM[i].AmountPending;

                        dataGridView1[21, intRows].Value = lstReferenceM[i].AgentId__R_AgentId;
                        dataGridView1[22, intRows].Value = lstReferenceM[i].AgentName;
                        dataGridView1[23, intRows].Value = lstReferenceM[i].ManualClear__R_ManualClear;

                        dataGridView1[24, intRows].Value = lstReferenceM[i].OrderId__R_OrderId;

                        dataGridView1.Rows[intRows].DefaultCellStyle.BackColor = Color.Pink;

                        // Detail lines are matched to columns by account id against hidden row 0.
                        // A line for the column 11 account fills column 11 and ticks the row.
                        // Lines for columns 12 to 16 fill that column, negated when the sign is
                        // "D": 50 with sign "D" shows as -50. A line matching none of these
                        // columns is not shown.
                        for (int j = 0; j < lstReferenceM[i].ItemDetail.Count; j++)
                        {
                            if (lstReferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[11, 0].Value.ToString())
                            {
                                dataGridView1[11, intRows].Value = lstReferenceM[i].ItemDetail[j].Amt__R_Amt;
                                dataGridView1[1, intRows].Value = true;

                            }
                            else
                                if (lstReferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[12, 0].Value.ToString())
                                {
                                    if (lstReferenceM[i].ItemDetail[j].Sign__R_Sign == "D")
                                    {
                                        dataGridView1[12, intRows].Value = (-1 * lstReferenceM[i].ItemDetail[j].Amt__R_Amt).ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[12, intRows].Value = lstReferenceM[i].ItemDetail[j].Amt__R_Amt;
                                    }

                                }
                                else
                                    if (lstReferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[13, 0].Value.ToString())
                                    {

                                        if (lstReferenceM[i].ItemDetail[j].Sign__R_Sign == "D")
                                        {
                                            dataGridView1[13, intRows].Value = (-1 * lstReferenceM[i].ItemDetail[j].Amt__R_Amt).ToString();
                                        }
                                        else
                                        {
                                            dataGridView1[13, intRows].Value = lstReferenceM[i].ItemDetail[j].Amt__R_Amt;
                                        }

                                    }

                                    else
                                        if (lstReferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[14, 0].Value.ToString())
                                        {

                                            if (lstReferenceM[i].ItemDetail[j].Sign__R_Sign == "D")
                                            {
                                                dataGridView1[14, intRows].Value = (-1 * lstReferenceM[i].ItemDetail[j].Amt__R_Amt).ToString();
                                            }
                                            else
                                            {
                                                dataGridView1[14, intRows].Value = lstReferenceM[i].ItemDetail[j].Amt__R_Amt;
                                            }

                                        }
                                        else
                                            if (lstReferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[15, 0].Value.ToString())
                                            {

                                                if (lstReferenceM[i].ItemDetail[j].Sign__R_Sign == "D")
                                                {
                                                    dataGridView1[15, intRows].Value = (-1 * lstReferenceM[i].ItemDetail[j].Amt__R_Amt).ToString();
                                                }
                                                else
                                                {
                                                    dataGridView1[15, intRows].Value = lstReferenceM[i].ItemDetail[j].Amt__R_Amt;
                                                }

                                            }
                                            else
                                                if (lstReferenceM[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[16, 0].Value.ToString())
                                                {

                                                    if (lstReferenceM[i].ItemDetail[j].Sign__R_Sign == "D")
                                                    {
                                                        dataGridView1[16, intRows].Value = (-1 * lstReferenceM[i].ItemDetail[j].Amt__R_Amt).ToString();
                                                    }
                                                    else
                                                    {
                                                        dataGridView1[16, intRows].Value = lstReferenceM[i].ItemDetail[j].Amt__R_Amt;
                                                    }

                                                }
                        }

                    }
                    // One recalculation after all rows are in fills the computed columns and the
                    // totals.
                    AmiGridView.RcptPymtGridCalculate(ref dataGridView1);
                }

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion


        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region<<<<<<<<<<<<<<<<<<<<<<show  List>>>>>>>>>>>>>>>>>>>>>>>>>>


        /// <summary>
        /// Runs when the credit account list is requested. It places the popup relative to gbWork
        /// and fills it with every account that ReadAllAccountByGroupNo returns for empty filters,
        /// each shown by name and carrying its account id.
        /// </summary>
        private void alstCredit_ShowList()
        {
            try
            {
                alstCredit.X_Axis = gbWork.Location.X + 360;
                alstCredit.Y_Axis = gbWork.Location.Y + 180;
                alstCredit.W_Width = 300;
                alstCredit.H_Height = 330;

                List<ABM6_Account.Account> lstAccountM = new List<ABM6_Account.Account>();
                lstAccountM = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");

                List<AmisysItem> lstItems = new List<AmisysItem>();
                for (int i = 0; i < lstAccountM.Count; i++)
                {
                    lstItems.Add(new AmisysItem(lstAccountM[i].Name__AM_AccName, lstAccountM[i].Id__AM_AccId));

                }
                alstCredit.Items = lstItems;



            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like alstCredit_ShowList with a lower and slightly larger popup. Both lists come
        /// from the same account query, so either account can be any account; btnSave_Click rejects
        /// the two being the same.
        /// </summary>
        private void alstDebit_ShowList()
        {
            try
            {
                alstDebit.X_Axis = gbWork.Location.X + 360;
                alstDebit.Y_Axis = gbWork.Location.Y + 215;
                alstDebit.W_Width = 325;
                alstDebit.H_Height = 350;

                List<ABM6_Account.Account> lstAccountM = new List<ABM6_Account.Account>();
                lstAccountM = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");

                List<AmisysItem> lstItems = new List<AmisysItem>();
                for (int i = 0; i < lstAccountM.Count; i++)
                {
                    lstItems.Add(new AmisysItem(lstAccountM[i].Name__AM_AccName, lstAccountM[i].Id__AM_AccId));

                }
                alstDebit.Items = lstItems;



            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion


        /// <summary>
        /// Esc (27) makes btnCancel the form's cancel button; Enter is turned into a Tab so the
        /// user can move from field to field with Enter.
        /// </summary>
        private void CreditNoteWELNEFENNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits and backspace, and a dot only while the box has none yet. With "125" in
        /// the box a dot is accepted; with "12.5" a second dot is rejected. Other characters are
        /// marked handled and do not reach the box.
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Set-up that runs after the form first appears; blnActivatedOnce makes later activations
        /// return straight after the log line.
        /// </summary>
        private void CreditNoteWELNEFENNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivatedOnce) return;
                blnActivatedOnce = true;
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                CancelButton = btnCancel;
                // Runs on the first activation only. For a new note the date is set to now and
                // the fields are cleared and renumbered.
                if (this.SaveFlag == "New")
                    dtpDate.Value = System.DateTime.Now;
                dtpDate.Focus();

                // The VNumberFormate key in the Common section defaults to "00000"; any M, Y or D
                // in either case makes numbering date-wise. This is decided before Clear_Fields
                // below, because Clear_Fields calls Get_VchNo, which reads the flag. The date was
                // set above while the flag was still false, so that change did not renumber.
                string strNumberFormat = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");

                if ((strNumberFormat.Contains("M") || strNumberFormat.Contains("m") ||
                      strNumberFormat.Contains("Y") || strNumberFormat.Contains("y") ||
                      strNumberFormat.Contains("D") || strNumberFormat.Contains("d")))
                {
                    blnDateWiseNumber = true;
                }

                if (this.SaveFlag == "New")
                {
                    Clear_Fields();
                }

                txtPVoucherType.Text = "CN";
                txtVType.Text = "Credit";
                this.WindowState = FormWindowState.Maximized;
                dtpDate.Focus();
                chkPrintPreview.Visible = true;

                string iCheckPrint = "";
                // PrintPreview defaults to "T", so preview is ticked unless the INI says
                // otherwise.
                iCheckPrint = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "CreditNoteWELNEFENList", "PrintPreview", "T");
                if (iCheckPrint == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                // The SRReferenceFalg key in the Common section decides whether Create Reference
                // is offered; when the key is missing the box stays hidden.
                string print1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SRReferenceFalg", "F");
                if (print1 == "T")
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
        /// Keeps the copy in txtPvoucherNo and the formatted "CN-" number in step with the typed
        /// number, using the picker's current date. Deleting all the digits empties txtRcptNumber.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();

                if (txtRcptNo.Text != "")
                {
                    int iVchNo = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "CN-" + (this.ObjCreditNoteDL.GetVoucherNumber(Int64.Parse(iVchNo.ToString()), dtpDate.Value));
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Any key in the voucher flag box opens a modal list of keyword group 23 instead of typing
        /// into the box. A letter key (key values 65 to 90, A to Z) is passed to the list as its
        /// starting text. After the dialog closes, the chosen item's text goes into the box and Tab
        /// moves focus on.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                frmLst.strKeyCode = "VchFlag";
                frmLst.intKeyNo = 23;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmLst.InputText = (e.KeyCode).ToString();
                }



                List<Keyword> lstKey = new List<Keyword>();
                // Each keyword becomes an item showing its value, with its group number as the id.
                lstKey = Program.ObjKeywordDL.FillList(23);
                List<AmisysItem> lstitem = new List<AmisysItem>();
                for (int i = 0; i < lstKey.Count; i++)
                {
                    lstitem.Add(new AmisysItem(lstKey[i].KeyValue__Z_KeyValue, (long)lstKey[i].GrpNo__Z_GrpNo));

                }
                frmLst.Myitems = lstitem;
                frmLst.X_Axis = gbWork.Location.X + 350;
                frmLst.Y_Axis = gbWork.Location.Y - 100;
                frmLst.W_Width = 300;
                frmLst.H_Height = 350;

                frmLst.ShowDialog();


                // The selection is read before the list form is disposed.
                AmisysItem SelItems = frmLst.SelItem;
                frmLst.Dispose();
                txtVchFlag.Text = SelItems.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Digits and backspace only, with no dot; with MaxLength 5 the number stays within 0 to
        /// 99999.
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the globally selected customer, item, supplier and agent ids. It then points
        /// Program.frmZCreditNoteNew at a new instance, so the next use of that shared reference
        /// gets a fresh form, not the closed one.
        /// </summary>
        private void CreditNoteWELNEFENNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZCreditNoteNew = new CreditNoteWELNEFENNew();
        }

        /// <summary>
        /// Renumbers on a date change only under date-wise numbering, where the next number depends
        /// on the month and day.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            if (blnDateWiseNumber)
            {
                Get_VchNo();
            }
        }

        #region  grid functions

        /// <summary>
        /// Rebuilds the allocation grid from scratch: it clears rows and columns, has
        /// AmiGridView.SetGridViewRcptPymt lay it out for "CreditNoteNew", then fills the fixed
        /// rows. Rows 1, 2 and 3 are labelled "Total On A/c.", "On A/c." and "Total". Row 1, column
        /// 11 takes the current amount. Any reference rows and allocations already in the grid are
        /// lost.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewRcptPymt("CreditNoteNew", ref dataGridView1);
                // Row 0 is hidden; it only carries the account ids that link grid columns 11
                // onward to accounts.
                dataGridView1.Rows[0].Visible = false;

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
                        dataGridView1[11, 1].Value = double.Parse(txtAmt.Text);
                    else
                        dataGridView1[11, 1].Value = 0;
                }

                // Row 0, column 11 gets the debit account id here, so a rebuilt grid stays linked
                // to the current debit account.
                alstDebit_SelIndexChanged();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            Cell_Click(e.RowIndex, e.ColumnIndex);

        }

        /// <summary>
        /// Sets the whole grid's ReadOnly for the cell just entered. Rows 0, 1, 2 and the last row
        /// are read-only. On other rows only columns from 11 up to, but not including, the last
        /// column can be edited: with 25 columns that means 11 to 23.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;

                int RowsCount = dataGridView1.Rows.Count;
                int intColIndex = cell.ColumnIndex;
                int intRowIndex = cell.RowIndex;
                if (!((intRowIndex == 0) || (intRowIndex == 1) || (intRowIndex == 2) || (intRowIndex == RowsCount - 1)))
                {
                    if (intColIndex > 10 && intColIndex < dataGridView1.Columns.Count - 1)
                    {
                        dataGridView1.ReadOnly = false;

                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
                    }
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            CellValueChanged();
        }
        /// <summary>
        /// On reference rows, columns 12 to 18 show their value as a percentage of the bill amount
        /// in column 6: 50 against 2000 shows "2.5 %". Blank cells count as 0, and a zero bill
        /// amount gives a non-finite double rather than an exception. Other cells show their own
        /// value. Any exception in this handler is ignored, so the tooltip is left as it was.
        /// </summary>
        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > 2 && (e.ColumnIndex >= 12 && e.ColumnIndex <= 18))
                {
                    dataGridView1[e.ColumnIndex, e.RowIndex].ToolTipText = (""); double i = 0, j = 0;
                    if (dataGridView1[6, e.RowIndex].Value != null && dataGridView1[6, e.RowIndex].Value.ToString() != "")
                    {
                        i = Convert.ToDouble(dataGridView1[6, e.RowIndex].Value.ToString());
                    }

                    if (dataGridView1[e.ColumnIndex, e.RowIndex].Value != null && dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString() != "")
                    {
                        j = Convert.ToDouble(dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
                    }


                    dataGridView1[e.ColumnIndex, e.RowIndex].ToolTipText = (Math.Round((100 * j) / i, 2)).ToString() + " %";
                }
                else
                {
                    dataGridView1[e.ColumnIndex, e.RowIndex].ToolTipText = (dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Suppresses the grid's error only for the wrong-type formatting error on a cell whose
        /// value is null; any other data error keeps the grid's default handling.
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The key filter is attached every time an editor is shown. Any earlier one is
                // removed first, so a reused editing control keeps only one.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the grid through AmiGridView.RcptPymtGridCalculate when blnGridChanged
        /// allows it. The flag is cleared during the calculation, so any cell writes it makes do
        /// not start nested recalculations, and it is set again afterwards.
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggles a reference row's checkbox (column 1) and sets that row's allocation in column
        /// 11. Ticking needs a non-zero remainder in row 2, column 11; the row then gets the
        /// smaller of that remainder and its balance in column 20. Unticking sets column 11 to 0.
        /// If the adjusted total in the last row already exceeds the amount in row 1, the row is
        /// reset to 0 and unticked instead.
        /// </summary>
        public void Cell_Click(int intRIndex, int intCIndex)
        {
            try
            {
                String strVal = "F";
                // Rows 0 to 2 and the last row are header and total rows, so clicks there do
                // nothing; on other rows only column 1 responds.
                if (intRIndex >= 3 && dataGridView1.Rows.Count - 1 != intRIndex)
                {
                    if (intCIndex == 1)
                    {
                        blnGridChanged = true;
                        double dtotal = 0, dAmt = 0, dBal = 0, dDAdj = 0;

                        if (dataGridView1[11, 1].Value != null && dataGridView1[11, 1].Value.ToString() != "")
                        {
                            dtotal = double.Parse(dataGridView1[11, 1].Value.ToString());
                        }

                        if (dataGridView1[11, 2].Value != null && dataGridView1[11, 2].Value.ToString() != "")
                        {
                            dAmt = double.Parse(dataGridView1[11, 2].Value.ToString());
                        }
                        if (dataGridView1[20, intRIndex].Value != null && dataGridView1[20, intRIndex].Value.ToString() != "")
                        {
                            dBal = double.Parse(dataGridView1[20, intRIndex].Value.ToString());
                        }

                        if (dataGridView1[11, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                        {
                            dDAdj = double.Parse(dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString());
                        }
                        // Over-allocation guard: with 1000 available and 1200 adjusted, the
                        // clicked row is zeroed and unticked. Recalculation is off during those
                        // two writes and runs once afterwards.
                        if (dDAdj > dtotal)
                        {
                            blnGridChanged = false;
                            dataGridView1[11, intRIndex].Value = "0";
                            dataGridView1[1, intRIndex].Value = false;
                            blnGridChanged = true;
                            CellValueChanged();
                            return;
                        }
                        // The checkbox value may be the text "0" or "1" or a bool, so both forms
                        // are tested. An unticked row with nothing left to allocate (dAmt of 0) is
                        // left unticked.
                        if (dataGridView1[1, intRIndex].Value.ToString() == "0")
                        {
                            if (dAmt == 0)
                            {
                                return;
                            }
                            else
                            {
                                dataGridView1[1, intRIndex].Value = true;
                                strVal = "T";
                            }
                        }
                        else if (Convert.ToBoolean(dataGridView1[1, intRIndex].Value.ToString()) == false)
                        {
                            if (dAmt == 0)
                            {
                                return;
                            }
                            else
                            {
                                dataGridView1[1, intRIndex].Value = true;
                                strVal = "T";

                            }
                        }
                        else
                        {
                            if (dataGridView1[1, intRIndex].Value.ToString() == "1")
                            {
                                dataGridView1[1, intRIndex].Value = false;
                                strVal = "F";
                            }
                            else if (Convert.ToBoolean(dataGridView1[1, intRIndex].Value.ToString()) == true)
                            {
                                dataGridView1[1, intRIndex].Value = false;
                                strVal = "F";
                            }
                        }
                        // Ticking takes the smaller of remainder and balance: a remainder of 500
                        // and a balance of 300 gives 300, and a remainder of 200 gives 200. The
                        // write to column 11 fires CellValueChanged, and since blnGridChanged was
                        // set true above, the totals are recalculated.
                        if (strVal == "T")
                        {
                            if (dAmt >= dBal)
                            {
                                dataGridView1[11, intRIndex].Value = dBal.ToString();
                            }
                            else
                            {
                                dataGridView1[11, intRIndex].Value = dAmt.ToString();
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts the debit account id into hidden row 0, column 11, the column whose amounts become
        /// detail lines for that account. Nothing is written when no account is selected or the
        /// grid has no rows.
        /// </summary>
        private void alstDebit_SelIndexChanged()
        {

            try
            {
                if (alstDebit.SelId > 0)
                {
                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1[11, 0].Value = alstDebit.SelId;
                    }
                }


            }

            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// On a new credit account the grid is rebuilt empty and the HSN choice is cleared. With
        /// CustIndexChange true the account's GST state code is read. If it is blank, the user is
        /// told, Save is disabled and nothing more loads; Save stays off until an account with a
        /// state code is chosen. Otherwise the account's pending references are inserted as
        /// unticked pink rows above the last row.
        /// </summary>
        private void alstCredit_SelIndexChanged()
        {
            try
            {


                // Rebuilding first discards any allocations made against the previous credit
                // account.
                Set_DataGridView();
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                if (CustIndexChange)
                {
                    if (alstCredit.SelId > 0)
                    {
                        DataTable dt = new DataTable();
                        Program.ObjAccountDL.ReadAccountNew_DataTable(alstCredit.SelId, ref dt);
                        if (dt.Rows.Count > 0)
                        {
                            // AD_GStateCode decides the tax split in alstHSNCode_SelIndexChanged
                            // and Fill_ControlsWithData: the same as the company's StateCode gives
                            // CGST and SGST, a different code gives IGST.
                            txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                        }
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnSave.Enabled = false;
                            alstCredit.Focus();
                            return;
                        }
                        else
                        {
                            btnSave.Enabled = true;
                        }
                        List<ABM6_reference.referenceM> lstReferenceM = new List<ABM6_reference.referenceM>();
                        ABM6_reference.referenceM ObjReferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                        // Pending references of type "AC" are read for the credit account; the
                        // edit path in Fill_ControlsWithData uses a different reader that also
                        // takes the note's id.
                        lstReferenceM = ObjReferenceM.Read_Pending_referencesForComm(alstCredit.SelId, "AC");

                        int intTotal = lstReferenceM.Count;

                        for (int i = 0; i < intTotal; i++)
                        {

                            int intRows = dataGridView1.Rows.Count - 1;
                            dataGridView1.Rows.Insert(intRows, 1);
                            dataGridView1[0, intRows].Value = "I";

                            DataGridViewCheckBoxCell chkBoxCell = new DataGridViewCheckBoxCell();
                            dataGridView1.Rows[intRows].Cells[1] = chkBoxCell;


                            dataGridView1[1, intRows].Value = false;

                            dataGridView1[2, intRows].Value = lstReferenceM[i].Id__R_Id;
                            dataGridView1[3, intRows].Value = lstReferenceM[i].Type__R_Type;
                            dataGridView1[4, intRows].Value = lstReferenceM[i].No__R_No;
                            dataGridView1[5, intRows].Value = (lstReferenceM[i].Date__R_Date).ToShortDateString();

                            dataGridView1[6, intRows].Value = lstReferenceM[i].Amount__R_Amt;
                            dataGridView1[7, intRows].Value = lstReferenceM[i].RcptAmt;
                            dataGridView1[8, intRows].Value = lstReferenceM[i].SrAmt;
                            dataGridView1[9, intRows].Value = lstReferenceM[i].TotalAmountRcvd;
                            dataGridView1[10, intRows].Value = lstReferenceM[i].AmountPending;

                            dataGridView1.Rows[intRows].DefaultCellStyle.BackColor = Color.Pink;

                            dataGridView1[21, intRows].Value = lstReferenceM[i].AgentId__R_AgentId;
                            dataGridView1[22, intRows].Value = lstReferenceM[i].AgentName;
                        }

                    }
                }
                else
                {

                    if (alstCredit.SelId > 0)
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Mirrors the amount into row 1, column 11 of the grid, the total available for
        /// allocation; text that does not parse is stored as 0. Before the grid is first built it
        /// has no rows, and nothing is written.
        /// </summary>
        private void txtAmt_TextChanged(object sender, EventArgs e)
        {
            double dblAmt;
            if (dataGridView1.Rows.Count > 0)
            {
                if (double.TryParse(txtAmt.Text, out dblAmt))
                    dataGridView1[11, 1].Value = dblAmt;
                else
                    dataGridView1[11, 1].Value = 0;
            }
        }
        /// <summary>
        /// A new taxable amount can fall into a different HSN slab, so the slab is picked again
        /// first and the tax is then recomputed from the resulting percentages.
        /// </summary>
        private void txtTaxableAmt_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }
        /// <summary>
        /// Computes each tax amount as taxable × rate / 100, rounded to 2 places with midpoints
        /// away from zero, totals them, and rounds taxable plus tax to a whole amount, keeping the
        /// difference as round-off. Example: taxable 1234.56 at CGST 9 and SGST 9 gives 111.1104,
        /// stored as 111.11 each. That makes total GST 222.22 and gross 1456.78, rounded to 1457
        /// with a round-off of 0.22. Blank percentage boxes count as 0.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                Double dblTaxableAmt = 0;
                Double dblCgstPer = 0;
                Double dblCgstAmt = 0;
                Double dblSgstPer = 0;
                Double dblSgstAmt = 0;
                Double dblIgstPer = 0;
                Double dblIgstAmt = 0;

                Double dblTotalGSTAmt = 0;
                if (txtTaxableAmt.Text != "")
                {
                    dblTaxableAmt = Double.Parse(txtTaxableAmt.Text.ToString());
                }
                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    dblCgstPer = Double.Parse(txtcgstper.Text.ToString());
                }
                dblCgstAmt = (dblTaxableAmt * dblCgstPer) / 100;
                dblCgstAmt = Math.Round(dblCgstAmt, 2, MidpointRounding.AwayFromZero);
                // Each write to a tax amount box fires txtcgstAmt_TextChanged, which recomputes
                // the totals from the boxes; the values written at the end of this method come to
                // the same figures.
                txtcgstAmt.Text = dblCgstAmt.ToString();
                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    dblSgstPer = Double.Parse(txtsgstper.Text.ToString());
                }
                dblSgstAmt = (dblTaxableAmt * dblSgstPer) / 100;
                dblSgstAmt = Math.Round(dblSgstAmt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = dblSgstAmt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    dblIgstPer = Double.Parse(txtIgstPer.Text.ToString());
                }


                dblIgstAmt = (dblTaxableAmt * dblIgstPer) / 100;
                dblIgstAmt = Math.Round(dblIgstAmt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = dblIgstAmt.ToString();


                dblTotalGSTAmt = dblCgstAmt + dblSgstAmt + dblIgstAmt;
                txtTotalGST.Text = dblTotalGSTAmt.ToString();

                // From here the variable holds taxable plus tax, the amount that gets rounded to a
                // whole number.
                dblTotalGSTAmt = dblTaxableAmt + dblTotalGSTAmt;
                Double dblRndAmt = 0;
                Double dblRndOff = 0;
                // Rounding goes away from zero at .5, so 1456.50 becomes 1457 with a round-off of
                // 0.5. A gross of 1456.40 becomes 1456, and the round-off shows as -0.4.
                dblRndAmt = Math.Round(dblTotalGSTAmt, 0, MidpointRounding.AwayFromZero);
                dblRndOff = dblRndAmt - dblTotalGSTAmt;
                dblRndOff = Math.Round(dblRndOff, 2);
                txtRoundOff.Text = dblRndOff.ToString();
                // txtGSTPer shows the sum of the three rates; in the example above, 9 + 9 + 0 =
                // 18.
                txtGSTPer.Text = (dblCgstPer + dblSgstPer + dblIgstPer).ToString();
                // Writing txtAmt fires txtAmt_TextChanged, which copies the rounded total into the
                // grid's row 1.
                txtAmt.Text = dblRndAmt.ToString();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same rule as txtAmt_KeyPress: digits and backspace, plus at most one dot. The percentage
        /// and tax amount boxes below use the same filter on their own text.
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
       
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (txtcgstper.Text.Contains("."))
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

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtsgstper.Text.Contains("."))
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

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtIgstPer.Text.Contains("."))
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
        /// Shared by the CGST, SGST and IGST percentage boxes (see InitializeComponent), so any
        /// percentage change recomputes every amount through GST_Fuction.
        /// </summary>
        private void txtcgstper_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Shared by the three tax amount boxes and txtTotalGST. Recomputes total GST, round-off
        /// and amount from the amounts as they stand, so hand-edited tax amounts are kept and the
        /// percentages are not touched. Example: taxable 1000 with CGST 90.4 and SGST 90.4 gives
        /// total GST 180.8, gross 1180.8, an amount of 1181 and a round-off of 0.2. Tax amount text
        /// that does not parse counts as 0.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            Double dblTaxableAmt = 0;
            Double dblCgstAmt = 0;
            Double dblSgstAmt = 0;
            Double dblIgstAmt = 0;
            Double dblTotalGSTAmt = 0;

            if (txtTaxableAmt.Text.ToString().Trim() != "")
            {
                dblTaxableAmt = Double.Parse(txtTaxableAmt.Text.ToString());
            }
            if (txtcgstAmt.Text.ToString().Trim() != "")
            {
                Double.TryParse(txtcgstAmt.Text.ToString(), out dblCgstAmt);
            }
            if (txtsgstAmt.Text.ToString().Trim() != "")
            {
                Double.TryParse(txtsgstAmt.Text.ToString(), out dblSgstAmt);
            }
            if (txtigstAmt.Text.ToString().Trim() != "")
            {
                Double.TryParse(txtigstAmt.Text.ToString(), out dblIgstAmt);
            }
            dblTotalGSTAmt = dblCgstAmt + dblSgstAmt + dblIgstAmt;

            txtTotalGST.Text = dblTotalGSTAmt.ToString();
            dblTotalGSTAmt = dblTaxableAmt + dblTotalGSTAmt;

            Double dblRndAmt = 0;
            Double dblRndOff = 0;
            dblRndAmt = Math.Round(dblTotalGSTAmt, 0, MidpointRounding.AwayFromZero);
            dblRndOff = dblRndAmt - dblTotalGSTAmt;
            dblRndOff = Math.Round(dblRndOff, 2);
            txtRoundOff.Text = dblRndOff.ToString();

            txtAmt.Text = dblRndAmt.ToString();
        }

        #region HSN Code List
        /// <summary>
        /// Positions the HSN popup relative to gbWork and passes it Program.MyCmp2; no items are
        /// supplied here.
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
        /// Picks rates for the chosen HSN code from its slab rows. All three percentages are reset
        /// to 0 first, and each reset fires GST_Fuction. The first slab whose start-to-end range
        /// holds the taxable amount wins and ends the search. A slab with an end of 0 also sets
        /// rates, but the search goes on, so a later matching slab replaces it. With no HSN chosen,
        /// the rates stay 0.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";

                if (alstHSNCode.SelId > 0)
                {
                    bool isBgs = true;
                    // A blank state code, as before any credit account is chosen, is treated like
                    // the company's own state and gives CGST and SGST; any other state code gives
                    // IGST.
                    if(txtGStateCode.Text==""|| txtGStateCode.Text==Program.oGlobal.StateCode)
                    {
                        isBgs = false;
                    }
                    DataTable dt = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        Double strt = 0;
                        Double End = 0;
                        Double TaxableAmt = 0;
                        if (txtTaxableAmt.Text != "")
                        {

                            TaxableAmt = Convert.ToDouble(txtTaxableAmt.Text.ToString());
                        }
                            // Example with two slabs, 0–1000 and 1001–0: a taxable amount of 500
                            // matches the first slab and stops there. An amount of 5000 is in
                            // neither range, but the second slab's end of 0 makes its rates apply.
                            // With no slab rows the rates stay 0.
                            strt = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        End = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());
                        // txtGSTPer takes HM_GSTPerc from the first row on every pass; GST_Fuction
                        // then replaces it with the sum of the three percentages.
                        txtGSTPer.Text = dt.Rows[0]["HM_GSTPerc"].ToString();

                        // Both ends are inclusive: a taxable amount equal to a slab's start or end
                        // matches that slab.
                        if (strt<=TaxableAmt && End>= TaxableAmt)
                        {
                            if (isBgs == false)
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
                        else
                        {
                            if (End == 0)
                            {
                                if (isBgs == false)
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

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        /// <summary>
        /// Entering the HSN box sets the shared Program.FormTypeFlag to "HC"; nothing in this form
        /// resets it on leaving.
        /// </summary>
        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        private void txtGSTPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtGSTPer.Text.Contains("."))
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

        private void label3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer's components when disposing is true, then hands over to the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout and event wiring. The three percentage boxes share
        /// txtcgstper_TextChanged, and the three tax amount boxes and txtTotalGST share
        /// txtcgstAmt_TextChanged. txtRcptNo is limited to five characters, and the grid does not
        /// let users add rows. The account and HSN pickers send SelIndexChanged and ShowList to the
        /// handlers above, and Load, Activated, FormClosed and KeyPress are hooked on the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkCretereference = new System.Windows.Forms.CheckBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.txtRoundOff = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtIgstPer = new System.Windows.Forms.TextBox();
            this.txtsgstper = new System.Windows.Forms.TextBox();
            this.txtcgstper = new System.Windows.Forms.TextBox();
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
            this.label6 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtGSTPer = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.txtRefNo = new System.Windows.Forms.TextBox();
            this.txtGStateCode = new System.Windows.Forms.TextBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtVchFlag = new System.Windows.Forms.TextBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRcptNo = new System.Windows.Forms.TextBox();
            this.txtPVoucherType = new System.Windows.Forms.TextBox();
            this.txtRcptNumber = new System.Windows.Forms.TextBox();
            this.txtVType = new System.Windows.Forms.TextBox();
            this.txtPvoucherNo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAmt = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.alstHSNCode = new ObbeNix.ObbeNixHSN();
            this.alstCredit = new ObbeNix.ObbeNix();
            this.alstDebit = new ObbeNix.ObbeNix();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 3;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkCretereference);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(6, 626);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 19;
            // 
            // chkCretereference
            // 
            this.chkCretereference.AutoSize = true;
            this.chkCretereference.Location = new System.Drawing.Point(706, 11);
            this.chkCretereference.Name = "chkCretereference";
            this.chkCretereference.Size = new System.Drawing.Size(127, 21);
            this.chkCretereference.TabIndex = 4;
            this.chkCretereference.Text = "Create Reference";
            this.chkCretereference.UseVisualStyleBackColor = true;
            this.chkCretereference.Visible = false;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(343, 3);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 8;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            this.chkPrintPreview.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(559, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(459, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 25);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(5, 16);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 18;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(382, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(248, 45);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "CREDIT NOTE NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHeader.Click += new System.EventHandler(this.lblHeader_Click_1);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.txtRoundOff);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.txtIgstPer);
            this.gbWork.Controls.Add(this.txtsgstper);
            this.gbWork.Controls.Add(this.txtcgstper);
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
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.txtGSTPer);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.alstHSNCode);
            this.gbWork.Controls.Add(this.label32);
            this.gbWork.Controls.Add(this.txtRefNo);
            this.gbWork.Controls.Add(this.txtGStateCode);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.txtVchFlag);
            this.gbWork.Controls.Add(this.alstCredit);
            this.gbWork.Controls.Add(this.alstDebit);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.label2);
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
            // 
            // txtRoundOff
            // 
            this.txtRoundOff.Enabled = false;
            this.txtRoundOff.Location = new System.Drawing.Point(382, 216);
            this.txtRoundOff.Name = "txtRoundOff";
            this.txtRoundOff.Size = new System.Drawing.Size(111, 24);
            this.txtRoundOff.TabIndex = 13;
            this.txtRoundOff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(326, 220);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 17);
            this.label8.TabIndex = 72;
            this.label8.Text = "RndOff:";
            // 
            // txtIgstPer
            // 
            this.txtIgstPer.Location = new System.Drawing.Point(382, 188);
            this.txtIgstPer.MaxLength = 8;
            this.txtIgstPer.Name = "txtIgstPer";
            this.txtIgstPer.Size = new System.Drawing.Size(47, 24);
            this.txtIgstPer.TabIndex = 10;
            this.txtIgstPer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtIgstPer.TextChanged += new System.EventHandler(this.txtcgstper_TextChanged);
            this.txtIgstPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIgstPer_KeyPress);
            // 
            // txtsgstper
            // 
            this.txtsgstper.Location = new System.Drawing.Point(566, 160);
            this.txtsgstper.MaxLength = 8;
            this.txtsgstper.Name = "txtsgstper";
            this.txtsgstper.Size = new System.Drawing.Size(47, 24);
            this.txtsgstper.TabIndex = 8;
            this.txtsgstper.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtsgstper.TextChanged += new System.EventHandler(this.txtcgstper_TextChanged);
            this.txtsgstper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtsgstper_KeyPress);
            // 
            // txtcgstper
            // 
            this.txtcgstper.Location = new System.Drawing.Point(382, 160);
            this.txtcgstper.MaxLength = 8;
            this.txtcgstper.Name = "txtcgstper";
            this.txtcgstper.Size = new System.Drawing.Size(47, 24);
            this.txtcgstper.TabIndex = 6;
            this.txtcgstper.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtcgstper.TextChanged += new System.EventHandler(this.txtcgstper_TextChanged);
            this.txtcgstper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcgstper_KeyPress);
            // 
            // txtTotalGST
            // 
            this.txtTotalGST.Enabled = false;
            this.txtTotalGST.Location = new System.Drawing.Point(566, 188);
            this.txtTotalGST.MaxLength = 8;
            this.txtTotalGST.Name = "txtTotalGST";
            this.txtTotalGST.Size = new System.Drawing.Size(111, 24);
            this.txtTotalGST.TabIndex = 12;
            this.txtTotalGST.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalGST.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(498, 192);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(66, 17);
            this.label12.TabIndex = 71;
            this.label12.Text = "Total GST:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(313, 192);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(66, 17);
            this.label30.TabIndex = 69;
            this.label30.Text = "IGST Amt:";
            // 
            // txtigstAmt
            // 
            this.txtigstAmt.Location = new System.Drawing.Point(431, 188);
            this.txtigstAmt.MaxLength = 8;
            this.txtigstAmt.Name = "txtigstAmt";
            this.txtigstAmt.Size = new System.Drawing.Size(62, 24);
            this.txtigstAmt.TabIndex = 11;
            this.txtigstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtigstAmt.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);
            this.txtigstAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtigstAmt_KeyPress);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(496, 164);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(69, 17);
            this.label46.TabIndex = 67;
            this.label46.Text = "SGST Amt:";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(310, 164);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(69, 17);
            this.label45.TabIndex = 65;
            this.label45.Text = "CGST Amt:";
            // 
            // txtsgstAmt
            // 
            this.txtsgstAmt.Location = new System.Drawing.Point(615, 160);
            this.txtsgstAmt.MaxLength = 8;
            this.txtsgstAmt.Name = "txtsgstAmt";
            this.txtsgstAmt.Size = new System.Drawing.Size(62, 24);
            this.txtsgstAmt.TabIndex = 9;
            this.txtsgstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtsgstAmt.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);
            this.txtsgstAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtsgstAmt_KeyPress);
            // 
            // txtcgstAmt
            // 
            this.txtcgstAmt.Location = new System.Drawing.Point(431, 160);
            this.txtcgstAmt.MaxLength = 8;
            this.txtcgstAmt.Name = "txtcgstAmt";
            this.txtcgstAmt.Size = new System.Drawing.Size(62, 24);
            this.txtcgstAmt.TabIndex = 7;
            this.txtcgstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtcgstAmt.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);
            this.txtcgstAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcgstAmt_KeyPress);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(458, 135);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(107, 17);
            this.label37.TabIndex = 63;
            this.label37.Text = "Taxable Amount:";
            // 
            // txtTaxableAmt
            // 
            this.txtTaxableAmt.Location = new System.Drawing.Point(566, 132);
            this.txtTaxableAmt.MaxLength = 8;
            this.txtTaxableAmt.Name = "txtTaxableAmt";
            this.txtTaxableAmt.Size = new System.Drawing.Size(111, 24);
            this.txtTaxableAmt.TabIndex = 5;
            this.txtTaxableAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTaxableAmt.TextChanged += new System.EventHandler(this.txtTaxableAmt_TextChanged);
            this.txtTaxableAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTaxableAmt_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(705, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 17);
            this.label6.TabIndex = 62;
            this.label6.Text = "GST Per:";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 302);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dataGridView1.Size = new System.Drawing.Size(995, 232);
            this.dataGridView1.TabIndex = 18;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseEnter);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // txtGSTPer
            // 
            this.txtGSTPer.Enabled = false;
            this.txtGSTPer.Location = new System.Drawing.Point(765, 109);
            this.txtGSTPer.MaxLength = 8;
            this.txtGSTPer.Name = "txtGSTPer";
            this.txtGSTPer.Size = new System.Drawing.Size(79, 24);
            this.txtGSTPer.TabIndex = 61;
            this.txtGSTPer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGSTPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGSTPer_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(288, 248);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(91, 17);
            this.label4.TabIndex = 36;
            this.label4.Text = "reference No :";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label32.ForeColor = System.Drawing.Color.Purple;
            this.label32.Location = new System.Drawing.Point(692, 84);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(70, 17);
            this.label32.TabIndex = 58;
            this.label32.Text = "HSN Code:";
            // 
            // txtRefNo
            // 
            this.txtRefNo.Location = new System.Drawing.Point(382, 244);
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Size = new System.Drawing.Size(78, 24);
            this.txtRefNo.TabIndex = 15;
            // 
            // txtGStateCode
            // 
            this.txtGStateCode.Enabled = false;
            this.txtGStateCode.Location = new System.Drawing.Point(765, 51);
            this.txtGStateCode.Name = "txtGStateCode";
            this.txtGStateCode.Size = new System.Drawing.Size(49, 24);
            this.txtGStateCode.TabIndex = 60;
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(83, 26);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 24);
            this.txtid.TabIndex = 1;
            this.txtid.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(468, 248);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 17);
            this.label7.TabIndex = 34;
            this.label7.Text = "vouchers Flag:";
            // 
            // txtVchFlag
            // 
            this.txtVchFlag.Location = new System.Drawing.Point(566, 244);
            this.txtVchFlag.Name = "txtVchFlag";
            this.txtVchFlag.Size = new System.Drawing.Size(111, 24);
            this.txtVchFlag.TabIndex = 16;
            this.txtVchFlag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVchFlag_KeyDown);
            // 
            // dtpDate
            // 
            this.dtpDate.Checked = false;
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(382, 51);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(295, 24);
            this.dtpDate.TabIndex = 0;
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(382, 271);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(295, 23);
            this.txtRemarks.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(322, 275);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "Remark:";
            // 
            // txtRcptNo
            // 
            this.txtRcptNo.Location = new System.Drawing.Point(471, 23);
            this.txtRcptNo.MaxLength = 5;
            this.txtRcptNo.Name = "txtRcptNo";
            this.txtRcptNo.Size = new System.Drawing.Size(55, 24);
            this.txtRcptNo.TabIndex = 1;
            this.txtRcptNo.Text = "  ";
            this.txtRcptNo.TextChanged += new System.EventHandler(this.txtRcptNo_TextChanged);
            this.txtRcptNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRcptNo_KeyPress);
            // 
            // txtPVoucherType
            // 
            this.txtPVoucherType.Enabled = false;
            this.txtPVoucherType.Location = new System.Drawing.Point(439, 23);
            this.txtPVoucherType.Name = "txtPVoucherType";
            this.txtPVoucherType.Size = new System.Drawing.Size(30, 24);
            this.txtPVoucherType.TabIndex = 1;
            // 
            // txtRcptNumber
            // 
            this.txtRcptNumber.Enabled = false;
            this.txtRcptNumber.Location = new System.Drawing.Point(528, 23);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new System.Drawing.Size(82, 24);
            this.txtRcptNumber.TabIndex = 3;
            // 
            // txtVType
            // 
            this.txtVType.Enabled = false;
            this.txtVType.Location = new System.Drawing.Point(612, 23);
            this.txtVType.Name = "txtVType";
            this.txtVType.Size = new System.Drawing.Size(65, 24);
            this.txtVType.TabIndex = 4;
            // 
            // txtPvoucherNo
            // 
            this.txtPvoucherNo.Enabled = false;
            this.txtPvoucherNo.Location = new System.Drawing.Point(382, 23);
            this.txtPvoucherNo.Name = "txtPvoucherNo";
            this.txtPvoucherNo.Size = new System.Drawing.Size(55, 24);
            this.txtPvoucherNo.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(236, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(143, 17);
            this.label11.TabIndex = 18;
            this.label11.Text = "Voucher/Job Work No:";
            // 
            // txtAmt
            // 
            this.txtAmt.Location = new System.Drawing.Point(566, 216);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new System.Drawing.Size(111, 24);
            this.txtAmt.TabIndex = 14;
            this.txtAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt.TextChanged += new System.EventHandler(this.txtAmt_TextChanged);
            this.txtAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(339, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "Date:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(504, 220);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 17);
            this.label9.TabIndex = 11;
            this.label9.Text = "Amount:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(280, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Supplier Name:";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(283, 109);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "CN Account:";
            // 
            // alstHSNCode
            // 
            this.alstHSNCode.Location = new System.Drawing.Point(765, 81);
            this.alstHSNCode.Name = "alstHSNCode";
            this.alstHSNCode.SelId = 0;
            this.alstHSNCode.SelText = "";
            this.alstHSNCode.Size = new System.Drawing.Size(79, 22);
            this.alstHSNCode.TabIndex = 4;
            this.alstHSNCode.SelIndexChanged += new ObbeNix.ObbeNixHSN.SelItemListHandler(this.alstHSNCode_SelIndexChanged);
            this.alstHSNCode.ShowList += new ObbeNix.ObbeNixHSN.ShowListHandler(this.alstHSNCode_ShowList);
            this.alstHSNCode.Enter += new System.EventHandler(this.alstHSNCode_Enter);
            // 
            // alstCredit
            // 
            this.alstCredit.Location = new System.Drawing.Point(382, 74);
            this.alstCredit.Name = "alstCredit";
            this.alstCredit.SelId = 0;
            this.alstCredit.SelText = "";
            this.alstCredit.SelText2 = "";
            this.alstCredit.ShowDefault = false;
            this.alstCredit.Size = new System.Drawing.Size(295, 32);
            this.alstCredit.TabIndex = 2;
            this.alstCredit.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstCredit_SelIndexChanged);
            this.alstCredit.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstCredit_ShowList);
            // 
            // alstDebit
            // 
            this.alstDebit.Location = new System.Drawing.Point(382, 101);
            this.alstDebit.Name = "alstDebit";
            this.alstDebit.SelId = 0;
            this.alstDebit.SelText = "";
            this.alstDebit.SelText2 = "";
            this.alstDebit.ShowDefault = false;
            this.alstDebit.Size = new System.Drawing.Size(295, 35);
            this.alstDebit.TabIndex = 3;
            this.alstDebit.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstDebit_SelIndexChanged);
            this.alstDebit.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstDebit_ShowList);
            // 
            // CreditNoteWELNEFENNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.Name = "CreditNoteWELNEFENNew";
            this.Text = "Credit_NoteNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.CreditNoteWELNEFENNew_Load);
            this.Activated += new System.EventHandler(this.CreditNoteWELNEFENNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CreditNoteWELNEFENNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CreditNoteWELNEFENNew_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
