/*
 * A Windows Forms screen that enters or edits one TDS voucher for job work. The user picks a TDS
 * group account, a TDS account and a worker account, and types a gross amount; the deduction
 * (gross × rate / 100) and the net (gross − deduction) are recomputed as they type. Activated runs
 * the one-time setup: it fills both combos and, in New mode, proposes the next voucher number. For
 * Edit, the caller sets SaveFlag, jobworkId and RcvdAmt and calls Fill_ControlsWithData. Save
 * validates, checks the number is free, copies the controls into the shared voucher object through
 * Set_DataObject, stores it and may print it; most methods report their own exceptions by message
 * box and exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;

namespace ABM_6.Forms.Voucher
{
    public class frmjobworkNew : Form
    {
        /// <summary>
        /// Id of the stored voucher that Fill_ControlsWithData reads in Edit mode; it stays 0 for
        /// New. It is also passed with the typed number to Validate_RcptNo.
        /// </summary>
        public long jobworkId = 0;

        /// <summary>
        /// Only the values "New" and "Edit" are tested, in btnSave_Click, Set_DataObject and
        /// frmjobworkNew_Activated, so the caller must set it before the form is first activated.
        /// </summary>
        public string SaveFlag = "New";

        ABM6_Account.Account ObjAccount = new ABM6_Account.Account();

      /// <summary>
      /// Shared text buffer for success messages and for the formatted exception text that every
      /// catch block shows and logs.
      /// </summary>
      private string LogMessage;
        /// <summary>
        /// Set_DataObject sets this to false on entry and to true only after every field has been
        /// copied. Because Set_DataObject swallows its own exceptions, this flag is the only way
        /// btnSave_Click can tell that copying failed.
        /// </summary>
        private bool IsDataObjectSet = false;
        /// <summary>
        /// Activated fires each time the form regains focus, so this flag limits the combo filling
        /// and number proposal to the first activation.
        /// </summary>
        private bool IsActivatedOnce = false;
        /// <summary>
        /// The one voucher object this form fills and saves. In New mode it is reused across
        /// successive saves, and Fill_ControlsWithData replaces it with the stored record. Members
        /// that Set_DataObject does not assign, such as Receivedamount, keep whatever value they
        /// last had.
        /// </summary>
        ABM6_Voucher.TDSVoucher Objjobwork = new ABM6_Voucher.TDSVoucher();
        ABM6_Voucher.DataLayer.TDSDL ObjTDSDL = new ABM6_Voucher.DataLayer.TDSDL(Program.MyCmp2, Program.oGlobal);

        private System.ComponentModel.IContainer components = null;

        public string RcvdAmt = "";

        private TextBox txtRemarks;

        private Panel pnlHeader;
        private Label lblHeader;
        private Label label2;
        private TextBox txtid;
        private TextBox txtPymtClsgBal;
        private TextBox txtExpcClsgBal;
        private TextBox txtRcptNo;
        private TextBox txtPVoucherType;
        private Panel pnlFooter;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtRcptNumber;
        private TextBox txtVType;
        private TextBox txtPvoucherNo;
        private Label label3;
        private Label label1;
        private ComboBox cmbTDSGroup;
        private DateTimePicker dtpDate;
        private Label label11;
        private TextBox txtAmt;
        private GroupBox gbMain;
        private GroupBox gbWork;
        private Label label5;
        private Label label9;
        private ObbeNix.ObbeNix alstAccountName;
        private ComboBox cmbTDSType;
        private Label label4;
        private TextBox txtAccountAmt;
        private TextBox txtTDSGroupAmt;
        private TextBox txtTdsAmt;
        private TextBox txtBillNo;
        private Label label6;
        private TextBox txtPer;
        private Label label8;
        private TextBox txtVchFlag;
        private CheckBox chkPrintPreview;
        private Label label7;
        private TextBox txtRefNo;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
      


        /// <summary>
        /// Only builds the controls; data loading and defaults happen in frmjobworkNew_Activated
        /// and Fill_ControlsWithData.
        /// </summary>
        public frmjobworkNew()
        {

            InitializeComponent();

        }
        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure, showing its message,
        /// focusing the offending control and returning false. Any parse exception thrown along the
        /// way, for example from an empty TDS amount or text that is only ".", ends in the catch
        /// block, which also returns false.
        /// </summary>
        private bool ValidateNew()
        {
            try
            {
                bool Val = true;
               // txtRcptNo accepts only digits and backspace and allows at most 5 characters, so
               // empty text and "0" are the cases left to reject here.
               if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRcptNo.Focus();
                    return Val = false;
                }
                if (cmbTDSGroup.Text == "")
                {
                    MessageBox.Show("Please Select TDS Group.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbTDSGroup.Focus();
                    return Val = false;
                }
                if (cmbTDSType.Text == "")
                {
                    MessageBox.Show("Please Select TDS Account.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbTDSType.Focus();
                    return Val = false;
                }
                if (txtTDSGroupAmt.Text == "")
                {
                    MessageBox.Show("Enter TDSGroup Amount .", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtTDSGroupAmt.Focus();
                    return Val = false;
                }
                // double.Parse uses the current culture's number format, the same format the key
                // filters and Total rely on.
                if (double.Parse(txtTDSGroupAmt.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Amount must be greter then Zero.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtTDSGroupAmt.Focus();
                    return Val = false;
                }
                // The deduction must be strictly below the gross amount. For example, a gross of
                // 1000 with a TDS of 1000 is rejected, while a TDS of 100 passes.
                if (double.Parse(txtTDSGroupAmt.Text.ToString()) <= double.Parse(txtTdsAmt.Text.ToString()))
                {
                    MessageBox.Show("TDSAccount Amount must be Less then TDSGroup Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtTdsAmt.Focus();
                    return Val = false;

                }
                // txtAccountAmt is read-only and filled by Total as gross minus TDS, so these two
                // checks test that computed net.
                if (txtAccountAmt.Text == "")
                {
                    MessageBox.Show("Enter Account Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtAccountAmt.Focus();
                    return Val = false;
                }
                if (double.Parse(txtAccountAmt.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Amount must be greter then Zero.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtAccountAmt.Focus();
                    return Val = false;
                }
                // The worker account counts as chosen only when the picker has a selected text.
                if (alstAccountName.SelText == "")
                {
                    MessageBox.Show("Please Select Account.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstAccountName.Focus();
                    return Val = false;
                }
                string Msg = "";
                // Validate_Date_License fills Msg through ref with the text to show when the date
                // is refused.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref Msg))
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return Val = false;
                }
                return Val;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// Order: validate the controls, check that the number is unused, copy the controls into
        /// Objjobwork, save, then offer printing. New mode clears the form and proposes the next
        /// number. Edit mode refuses to save when the received amount exceeds the net worker
        /// amount, and closes the form after saving.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long Id = 0;
          
              
                if (!ValidateNew())
                {
                    return;
                }
                // ValidateNew has already rejected empty text, and the key filter admits only
                // digits, so this parse normally succeeds.
                int Rect = int.Parse(txtRcptNo.Text.ToString());

                // A false result means the number is taken, and the save stops before anything is
                // written.
                bool valreceipt = ObjTDSDL.Validate_RcptNo(Rect, jobworkId);

                if (!valreceipt)
                {

                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRcptNo.Focus();
                    return;
                }
           
                if (SaveFlag == "New")
                {

                    // Set_DataObject must run before Save so that Objjobwork reflects the
                    // controls; on failure it has already shown the error.
                    Set_DataObject();
                    if (!IsDataObjectSet)
                    {
                        return;
                    }
                    Objjobwork.Year__V_Year = Program.MyCmp2.CurrentYear;
                    // Save returns the stored voucher's id, which the print step uses to select
                    // the rows to print.
                    Id = ObjTDSDL.Save(Objjobwork, SaveFlag);
                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    //Clear Controls 
                    Clear_Controls();
                    dtpDate.Focus();
                    txtRcptNo.Text = Convert.ToInt32(ObjTDSDL.GetVchNo()).ToString();
                

                }
                else if (SaveFlag == "Edit")
                {
                    Set_DataObject();
                    if (!IsDataObjectSet)
                    {
                        return;
                    }
                    // Receivedamount comes from RcvdAmt through Fill_ControlsWithData. For
                    // example, with 500 received and a net of 400, the record is refused.
                    if (Objjobwork.WorkerAmount < Objjobwork.Receivedamount)
                    {
                        MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Clear_Controls and Close come after the save, and the method carries on past
                    // Close to the print step below.
                    Id = ObjTDSDL.Save(Objjobwork, SaveFlag);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    //Clear Controls 
                    Clear_Controls();
                    //Close this Screen if Edit 
                    ObbeNix.ObbeNix alstMilkSuppCode = new ObbeNix.ObbeNix();
                    alstMilkSuppCode.Clear();
                    Close();

                }
                // The PrintFlag setting in the company INI file decides whether to ask: the
                // default "F" skips the question, and any other value shows it.
                string Print = "T";
                Print = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkTDSList", "PrintFlag", "F");
                if (Print != "F")
                {
                    DialogResult reuselt = MessageBox.Show("Do you Want To Print JobWork", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (reuselt)
                    {
                        case DialogResult.Yes:

                            Direct_Print_AfterSave(Id, Print);

                            break;
                        case DialogResult.No:

                            break;

                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Prepares report rows for the voucher, then either sends Voucher.rpt straight to the
        /// printer or opens it in the viewer, depending on chkPrintPreview. Both paths pass this
        /// machine's id as the first report parameter.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {

                // The rows keyed by this machine's id are deleted before this voucher's rows are
                // inserted.
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);

                char Narr = 'Y';
                // Inserts the rows for voucher Id under the "TDS" type, with the narration flag
                // 'Y'.
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "TDS", Narr);


                string MyReport = "Voucher.rpt";

                Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = MyReport.ToString();
                rpt.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared both here and in the direct-print call; only
                // the first slot is filled, with the machine id.
                rpt.ParameterFieldCount = 3;

                string[] F1 = new string[10];
                F1[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(MyReport, Program.oGlobal.RptPath, 3, F1);
                }
                else
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Copies every input control into Objjobwork. On any exception, such as an empty combo
        /// selection or unparseable text, the catch reports the error and IsDataObjectSet stays
        /// false, so the caller must not save.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                IsDataObjectSet = false;
                //For New;
                if (SaveFlag == "New")
                {

                    // The entry date is stamped only when the record is created; the modified date
                    // below is refreshed on every save.
                    Objjobwork.EntryDate__V_EntryDate = System.DateTime.Now;
                }

                //For New & Edit
                Objjobwork.ModifiedDate__V_ModifiedDate = System.DateTime.Now;


                Objjobwork.UserId__V_UserId = Program.UserId;

                Objjobwork.Year__V_Year = Program.CurrentYear;

                string str = "";


                //Tran Id
                if (txtid.Text == "")
                {
                    Objjobwork.ID__V_Id = 0;
                    str = str + " V_Id: " + Objjobwork.ID__V_Id.ToString() + ", ";
                }
                else
                {
                    Objjobwork.ID__V_Id = Convert.ToInt64(txtid.Text);
                    str = str + "V_Id: " + Objjobwork.ID__V_Id.ToString() + ", ";

                }


                //For New & Edit

                Objjobwork.VchFlag__V_VchFlag = txtVchFlag.Text;

                // txtPVoucherType and txtVType are disabled boxes that Activated fills with "T"
                // and "TDS".
                Objjobwork.Prefix__V_Prefix = txtPVoucherType.Text;

                Objjobwork.Year__V_Year = Program.MyCmp2.CurrentYear;

                Objjobwork.UserId__V_UserId = Program.UserId;

                str = str + " V_Prefix: " + Objjobwork.Prefix__V_Prefix.ToString() + ", ";
                // The numeric voucher number; txtRcptNumber below holds the "T-" text that
                // txtRcptNo_TextChanged builds from it.
                Objjobwork.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);

                str = str + " V_VchNo: " + Objjobwork.VchNo__V_VchNo.ToString() + ", ";

                Objjobwork.VoucherNo__V_VoucherNo = txtRcptNumber.Text;

                str = str + " V_VoucherNo: " + Objjobwork.VoucherNo__V_VoucherNo.ToString() + ", ";

                Objjobwork.VoucherType__V_Type = txtVType.Text;

                str = str + " V_Type: " + Objjobwork.VoucherType__V_Type.ToString() + ", ";

                // Taking the Date part removes the time part.
                Objjobwork.VoucherDate__V_Date = dtpDate.Value.Date;

                str = str + "V_Date: " + Objjobwork.VoucherDate__V_Date.ToString() + ", ";

                // The combo items are Weldano.AmisysItem, and Value holds the account id. A
                // null SelectedItem throws here, and the catch logs the error.
                Weldano.AmisysItem item = (Weldano.AmisysItem)cmbTDSGroup.SelectedItem;
                Objjobwork.jobworkAccountId = Convert.ToInt32(item.Value);

                str = str + " jobworkAccountId: " + Objjobwork.jobworkAccountId.ToString() + ", ";
                Objjobwork.jobworkAccName = item.Text.ToString();

                str = str + " jobworkAccName: " + Objjobwork.jobworkAccName.ToString() + ", ";

                // An empty amount box is stored as 0; ValidateNew has already required a positive
                // value.
                if (txtTDSGroupAmt.Text == "")
                {
                    Objjobwork.jobworkAmount = 0;
                    str = str + " jobworkAmount: " + Objjobwork.jobworkAmount.ToString() + ", ";
                }
                else
                {
                    Objjobwork.jobworkAmount = Convert.ToDouble(txtTDSGroupAmt.Text);
                    str = str + " jobworkAmount: " + Objjobwork.jobworkAmount.ToString() + ", ";

                }

                // The worker account id and name come from the picker's current selection, not
                // from a combo item.
                Objjobwork.WorkerAccountId = alstAccountName.SelId;

                str = str + " WorkerAccountId: " + Objjobwork.WorkerAccountId.ToString() + ", ";

                Objjobwork.WorkerAccName = alstAccountName.SelText;

                str = str + " WorkerAccName: " + Objjobwork.WorkerAccName.ToString() + ", ";

                if (txtAccountAmt.Text == "")
                {
                    Objjobwork.WorkerAmount = 0;
                    str = str + " WorkerAmount: " + Objjobwork.WorkerAmount.ToString() + ", ";
                }
                else
                {
                    Objjobwork.WorkerAmount = Convert.ToDouble(txtAccountAmt.Text);
                    str = str + " WorkerAmount: " + Objjobwork.WorkerAmount.ToString() + ", ";

                }

                // Same pattern as the TDS group: the combo item's Value is the account id, and a
                // null selection throws into the catch.
                Weldano.AmisysItem item2 = (Weldano.AmisysItem)cmbTDSType.SelectedItem;
                Objjobwork.TDSAccountId = Convert.ToInt32(item2.Value);

                str = str + " TDSAccountId: " + Objjobwork.TDSAccountId.ToString() + ", ";
                Objjobwork.TDSAccName = item2.Text.ToString();

                str = str + " TDSAccName: " + Objjobwork.TDSAccName.ToString() + ", ";

                if (txtTdsAmt.Text == "")
                {
                    Objjobwork.TDSAmount = 0;
                    str = str + " TDSAmount: " + Objjobwork.TDSAmount.ToString() + ", ";
                }
                else
                {
                    Objjobwork.TDSAmount = Convert.ToDouble(txtTdsAmt.Text);
                    str = str + " TDSAmount: " + Objjobwork.TDSAmount.ToString() + ", ";

                }

                Objjobwork.RefNo__V_RefNo = txtBillNo.Text;

                str = str + " RefNo__V_RefNo: " + Objjobwork.RefNo__V_RefNo.ToString() + ", ";

                Objjobwork.Remarks__V_Remarks = txtRemarks.Text;

                Objjobwork.RefNo__V_RefNo = txtRefNo.Text;

                // Reached only when every assignment above has succeeded.
                IsDataObjectSet = true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Resets the entry controls for the next voucher in New mode. It resets the TDS group to
        /// its first item, but leaves the TDS account and rate selection in place for the next
        /// entry. An empty cmbTDSGroup makes Items[0] throw, and the catch reports it.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {              
                txtVchFlag.Text = "";
                txtid.Text = "";
                txtRcptNo.Text = "";
                txtAmt.Text = "";                 
                txtRemarks.Text = "";
                txtTdsAmt.Text = "";
                txtAccountAmt.Text = "";
                txtBillNo.Text = "";
                txtTDSGroupAmt.Text = "";
                // In a DropDownList combo, assigning Text selects the item whose text matches.
                cmbTDSGroup.Text = cmbTDSGroup.Items[0].ToString();
                alstAccountName.Clear();
                txtRefNo.Text = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Refills cmbTDSGroup from scratch. When the INI flag TDSGroupFlag is "T", it loads
        /// accounts for the configured TDSGroupId through ReadAccountAll; otherwise it uses
        /// ReadAllAccountNew with the arguments shown. Each item carries the account name as text
        /// and the account id as value, which Set_DataObject reads back.
        /// </summary>
        public void fill_comboTDSGroup()
        {
            try
            {
                cmbTDSGroup.Items.Clear();

                List<ABM6_Account.Account> arrAcc = new List<ABM6_Account.Account>();

                string MyFlag = "";
                MyFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkTDSList", "TDSGroupFlag", "F");

                if (MyFlag == "T")
                {
                    string MyId = "";
                    MyId = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkTDSList", "TDSGroupId", "20100011");

                    arrAcc = Program.ObjAccountDL.ReadAccountAll(MyId);
                }
                else
                {
                    arrAcc = Program.ObjAccountDL.ReadAllAccountNew("E", 0, "", "", 0, "");

                }
                // When no accounts come back, the combo stays empty and nothing is selected, so
                // ValidateNew later stops on the empty TDS group.
                if (arrAcc.Count > 0)
                {
                    for (int i = 0; i < arrAcc.Count; i++)
                    {
                        cmbTDSGroup.Items.Add(new Weldano.AmisysItem(arrAcc[i].Name__AM_AccName.ToString(), arrAcc[i].Id__AM_AccId));

                    }
                    // Selecting the first item gives the user a default choice.
                    cmbTDSGroup.Text = cmbTDSGroup.Items[0].ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Refills cmbTDSType with the accounts in Program.oGlobal.GrpTdsGroup. Each item also
        /// carries the account's ContactPerson1 detail as its second text.
        /// cmbTDSType_SelectedIndexChanged copies that text into txtPer as the deduction rate.
        /// </summary>
        public void fill_comboTDSType()
        {
            try
            {
                cmbTDSType.Items.Clear();
                string grpno = "0";

                grpno = Program.oGlobal.GrpTdsGroup.ToString();


                List<ABM6_Account.Account> arrAcc = new List<ABM6_Account.Account>();
                arrAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo(grpno.ToString(), "", "", "");

                if (arrAcc.Count > 0)
                {
                    for (int i = 0; i < arrAcc.Count; i++)
                    {
                        cmbTDSType.Items.Add(new Weldano.AmisysItem(arrAcc[i].Name__AM_AccName.ToString(), arrAcc[i].Id__AM_AccId, arrAcc[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));

                    }
                    // Selecting the first item fires SelectedIndexChanged. That fills txtPer, and
                    // txtPer_TextChanged then recomputes the TDS amount when a gross amount is
                    // present.
                    cmbTDSType.Text = cmbTDSType.Items[0].ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        /// <summary>
        /// Applies the theme and user rights once at load; frmjobworkNew_Activated reapplies them
        /// on every activation.
        /// </summary>
        private void frmjobworkNew_Load(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);  
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Loads the voucher jobworkId from the data layer into the controls; the caller must set
        /// jobworkId and RcvdAmt first. The assignments fire the TextChanged handlers, so their
        /// order matters.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                // Replaces Objjobwork with the stored record, so the next Set_DataObject and Save
                // work on it.
                Objjobwork = ObjTDSDL.Read(jobworkId);


                txtid.Text = Convert.ToInt64(Objjobwork.ID__V_Id).ToString();

                txtPvoucherNo.Text = Objjobwork.VchNo__V_VchNo.ToString();

                // Setting txtRcptNo fires txtRcptNo_TextChanged, which rebuilds txtRcptNumber. The
                // next line then overwrites it with the stored voucher number, so the stored value
                // wins.
                txtRcptNo.Text = Objjobwork.VchNo__V_VchNo.ToString();

                txtRcptNumber.Text = Objjobwork.VoucherNo__V_VoucherNo.ToString();
                dtpDate.Value = Convert.ToDateTime(Objjobwork.VoucherDate__V_Date.ToString());

                // The worker account id is converted to int through its string form.
                alstAccountName.SelId = int.Parse(Objjobwork.WorkerAccountId.ToString());
                alstAccountName.SelText = Objjobwork.WorkerAccName;

                cmbTDSGroup.Text = Objjobwork.jobworkAccName;

                // If the combo already holds this account, selecting it sets txtPer from the item.
                // This can recompute txtTdsAmt from whatever gross amount is currently shown.
                cmbTDSType.Text = Objjobwork.TDSAccName;

                txtAccountAmt.Text = Objjobwork.WorkerAmount.ToString();
                // Setting the gross fires txtjobworkAmt_TextChanged, which recomputes TDS from the
                // rate and the net through Total. The next line then restores the stored TDS, and
                // Total runs again. For example, a gross of 1000, a rate of 2 and a stored TDS of
                // 20 end with 20 and a net of 980.
                txtTDSGroupAmt.Text = Objjobwork.jobworkAmount.ToString();
                txtTdsAmt.Text = Objjobwork.TDSAmount.ToString();
                txtBillNo.Text = Objjobwork.RefNo__V_RefNo;
                txtVchFlag.Text = Objjobwork.VchFlag__V_VchFlag;
                txtRcvdAmt.Text = RcvdAmt.ToString();
                txtRemarks.Text = Objjobwork.Remarks__V_Remarks;
                txtRefNo.Text = Objjobwork.RefNo__V_RefNo;

                // Set_DataObject never assigns Receivedamount, so this value survives until the
                // Edit check in btnSave_Click.
                Objjobwork.Receivedamount = Convert.ToDouble(txtRcvdAmt.Text.ToString());

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Closing raises frmjobworkNew_FormClosed, which resets the global selections.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control. Enter (13) moves
        /// focus to the next control by sending TAB, and Esc (27) makes btnCancel the form's cancel
        /// button.
        /// </summary>
        private void frmjobworkNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {

                    SendKeys.Send("{TAB}");
                }
                if (e.KeyChar == (char)27)
                {

                    this.CancelButton = btnCancel;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Trims leading and trailing whitespace when focus leaves the hidden amount box.
        /// </summary>
        private void txtAmt_Leave(object sender, EventArgs e)
        {

            string s2 = txtAmt.Text;

            s2 = s2.TrimStart();

            s2 = s2.TrimEnd();

            txtAmt.Text = s2;
        }

        /// <summary>
        /// Same trimming for the remarks before they are copied into Objjobwork.
        /// </summary>
        private void txtRemarks_Leave(object sender, EventArgs e)
        {

            string s2 = txtRemarks.Text;

            s2 = s2.TrimStart();

            s2 = s2.TrimEnd();
            txtRemarks.Text = s2;


        }

        /// <summary>
        /// Handles the picker's ShowList event. It places the drop-down 360 and 225 pixels from
        /// gbWork's position, sizes it to 300 by 300, and reloads the items each time. The account
        /// group comes from the INI key AccountName, which defaults to "". Each item carries the
        /// account name and id that Set_DataObject reads through SelText and SelId.
        /// </summary>
        private void alstExpense_ShowList()
        {
            try
            {
                alstAccountName.X_Axis = gbWork.Location.X + 360;
                alstAccountName.Y_Axis = gbWork.Location.Y + 225;
                alstAccountName.W_Width = 300;
                alstAccountName.H_Height = 300;

                List<ABM6_Account.Account> PymtItems = new List<ABM6_Account.Account>();

                string grpno = "0";

                grpno = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkTDSList", "AccountName", "");
                PymtItems = Program.ObjAccountDL.ReadAllAccountByGroupNo(grpno, "", "", "");


                List<Weldano.AmisysItem> PItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < PymtItems.Count; i++)
                {
                    PItems.Add(new Weldano.AmisysItem(PymtItems[i].Name__AM_AccName, PymtItems[i].Id__AM_AccId));
                }
                alstAccountName.Items = PItems;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Admits only digits, backspace (8) and '.' (46), and admits '.' only while the text has
        /// none. For example, with "12.5" already typed, a second '.' is swallowed.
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
                        e.Handled = false;
                }
                else
                {

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;

                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Theme, rights and cancel button are applied on every activation; the rest runs only on
        /// the first. Outside Edit mode it sets the date to today, and in New mode it takes a fresh
        /// voucher number. It also fills both combos.
        /// </summary>
        private void frmjobworkNew_Activated(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);                
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // Every later activation stops here, after reapplying theme, rights and the cancel
                // button.
                if (IsActivatedOnce)
                {
                    return;
                }
                IsActivatedOnce = true;
                if (SaveFlag != "Edit")
                {
                    // In Edit mode the date loaded by Fill_ControlsWithData is kept.
                    dtpDate.Value = DateTime.Now;
                }

                dtpDate.Focus();

                if (SaveFlag == "New")
                {
                    // The proposed number fills txtRcptNo, and txtRcptNo_TextChanged then builds
                    // the "T-" voucher text.
                    txtRcptNo.Text = Convert.ToInt32(ObjTDSDL.GetVchNo()).ToString();

                    ObbeNix.ObbeNix alstMilkSuppCode = new ObbeNix.ObbeNix();
                    alstMilkSuppCode.Clear();

                }
                // These fixed values are the voucher prefix and type that Set_DataObject saves.
                txtPVoucherType.Text = "T";
                txtVType.Text = "TDS";
                
                // The TDS group combo is filled first; filling the TDS account combo then selects
                // its first item and sets the rate.
                fill_comboTDSGroup();
                fill_comboTDSType();
                this.WindowState = FormWindowState.Maximized;
                dtpDate.Focus();
                string MyFlag = "";
                // The INI key PrintPreview defaults to "T", which ticks the preview box, so
                // printing goes to the viewer unless the setting is changed.
                MyFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkTDSList", "PrintPreview", "T");
                if (MyFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Handles changes to the gross amount (txtTDSGroupAmt). When both the gross and the rate
        /// are present, TDS = gross × rate / 100; for example, 5000 × 2 / 100 = 100. Writing
        /// txtTdsAmt fires txtTdsAmt_TextChanged, which runs Total, and Total runs again here,
        /// giving a net of 4900. With no rate, the typed TDS is kept.
        /// </summary>
        private void txtjobworkAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtTDSGroupAmt.Text.Length > 0 && txtPer.Text.Length > 0)
                {
                    double TDSAmt = Convert.ToDouble(txtTDSGroupAmt.Text.ToString()) * Convert.ToDouble(txtPer.Text.ToString()) / 100;

                    txtTdsAmt.Text = TDSAmt.ToString();
                }

                Total();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Net = gross − TDS, with an empty box counted as 0; for example, 1000 and 20 give 980,
        /// and an empty TDS gives 1000. The result goes into the read-only txtAccountAmt. There is
        /// no catch here, so a parse error reaches the calling handler's catch block.
        /// </summary>
        public void Total()
        {
            double TOTAL = 0;
            if (txtTDSGroupAmt.Text != "")
            {
                TOTAL = TOTAL + Convert.ToDouble(txtTDSGroupAmt.Text.ToString());
            }
            if (txtTdsAmt.Text != "")
            {
                TOTAL = TOTAL - Convert.ToDouble(txtTdsAmt.Text.ToString());
            }

            txtAccountAmt.Text = TOTAL.ToString();
        }
        /// <summary>
        /// Lets a hand-typed deduction override the computed one. A parse error from Total is
        /// caught and logged here.
        /// </summary>
        private void txtTdsAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Total();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Same digit, backspace and single-point filter as txtAmt_KeyPress, applied to the gross
        /// amount.
        /// </summary>
        private void txtjobworkAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtTDSGroupAmt.Text.Contains('.'))
                {

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;

                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Same filter for the TDS amount, which the user may also type by hand.
        /// </summary>
        private void txtTdsAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtTdsAmt.Text.Contains('.'))
                {

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;

                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// This empty handler and the others below are wired to events in InitializeComponent;
        /// removing one also requires removing that subscription.
        /// </summary>
        private void txtAccountAmt_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstAccountName_Load(object sender, EventArgs e)
        {


        }

        private void alstAccountName_SelIndexChanged()
        {
            try
            {

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Enter in the account picker moves focus onward by sending TAB.
        /// </summary>
        private void alstAccountName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the typed number into txtPvoucherNo and builds txtRcptNumber as "T-" followed by
        /// what GetVoucherNumber returns for that number; empty text empties both boxes. The
        /// 5-character limit and the digit-only filter keep the value within int range, at most
        /// 99999.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int RcptNo = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "T-" + ObjTDSDL.GetVoucherNumber(RcptNo);

                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Applies the same gross × rate / 100 formula when the rate changes. Total is not called
        /// directly; writing txtTdsAmt fires txtTdsAmt_TextChanged, which runs it.
        /// </summary>
        private void txtPer_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtTDSGroupAmt.Text.Length > 0 && txtPer.Text.Length > 0)
                {
                    double TDSAmt = Convert.ToDouble(txtTDSGroupAmt.Text.ToString()) * Convert.ToDouble(txtPer.Text.ToString()) / 100;

                    txtTdsAmt.Text = TDSAmt.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Text2 holds the rate that fill_comboTDSType stored for the account; writing it into
        /// txtPer triggers the TDS recomputation.
        /// </summary>
        private void cmbTDSType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string MyPer = ((Weldano.AmisysItem)cmbTDSType.SelectedItem).Text2.ToString();
            txtPer.Text = MyPer;

        }

        /// <summary>
        /// Admits only digits and backspace (8), so the voucher number has no sign or decimal
        /// point.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8)))
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections. It then stores a fresh
        /// instance in Program.frmZTDSNew, which starts with SaveFlag "New", jobworkId 0 and
        /// IsActivatedOnce false.
        /// </summary>
        private void frmjobworkNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0; 
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZTDSNew = new frmjobworkNew();
        }

        private void pnlFooter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer component container when it exists, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires their events. txtTDSGroupAmt uses the
        /// txtjobworkAmt_TextChanged and txtjobworkAmt_KeyPress handlers, and the picker's ShowList
        /// event uses alstExpense_ShowList. dtpDate is bound to the date1 setting with
        /// OnPropertyChanged, so each date change is written back to that setting. KeyPreview is on
        /// for the Enter and Esc handling.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtid = new System.Windows.Forms.TextBox();
            this.txtPymtClsgBal = new System.Windows.Forms.TextBox();
            this.txtExpcClsgBal = new System.Windows.Forms.TextBox();
            this.txtRcptNo = new System.Windows.Forms.TextBox();
            this.txtPVoucherType = new System.Windows.Forms.TextBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.txtRcptNumber = new System.Windows.Forms.TextBox();
            this.txtVType = new System.Windows.Forms.TextBox();
            this.txtPvoucherNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTDSGroup = new System.Windows.Forms.ComboBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAmt = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtRefNo = new System.Windows.Forms.TextBox();
            this.txtVchFlag = new System.Windows.Forms.TextBox();
            this.txtPer = new System.Windows.Forms.TextBox();
            this.txtBillNo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtAccountAmt = new System.Windows.Forms.TextBox();
            this.txtTDSGroupAmt = new System.Windows.Forms.TextBox();
            this.alstAccountName = new ObbeNix.ObbeNix();
            this.txtTdsAmt = new System.Windows.Forms.TextBox();
            this.cmbTDSType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.pnlHeader.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.gbMain.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(377, 417);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(295, 54);
            this.txtRemarks.TabIndex = 15;
            this.txtRemarks.Leave += new System.EventHandler(this.txtRemarks_Leave);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 19;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(382, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(284, 45);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "JOBWORK TDS  NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(311, 417);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "Remark :";
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(6, 83);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 20);
            this.txtid.TabIndex = 1;
            this.txtid.Visible = false;
            // 
            // txtPymtClsgBal
            // 
            this.txtPymtClsgBal.Location = new System.Drawing.Point(815, 32);
            this.txtPymtClsgBal.Name = "txtPymtClsgBal";
            this.txtPymtClsgBal.Size = new System.Drawing.Size(98, 23);
            this.txtPymtClsgBal.TabIndex = 9;
            this.txtPymtClsgBal.Visible = false;
            // 
            // txtExpcClsgBal
            // 
            this.txtExpcClsgBal.Location = new System.Drawing.Point(806, 32);
            this.txtExpcClsgBal.Name = "txtExpcClsgBal";
            this.txtExpcClsgBal.Size = new System.Drawing.Size(98, 23);
            this.txtExpcClsgBal.TabIndex = 7;
            this.txtExpcClsgBal.Visible = false;
            // 
            // txtRcptNo
            // 
            this.txtRcptNo.Location = new System.Drawing.Point(468, 127);
            this.txtRcptNo.MaxLength = 5;
            this.txtRcptNo.Name = "txtRcptNo";
            this.txtRcptNo.Size = new System.Drawing.Size(55, 23);
            this.txtRcptNo.TabIndex = 2;
            this.txtRcptNo.TextChanged += new System.EventHandler(this.txtRcptNo_TextChanged);
            this.txtRcptNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRcptNo_KeyPress);
            // 
            // txtPVoucherType
            // 
            this.txtPVoucherType.Enabled = false;
            this.txtPVoucherType.Location = new System.Drawing.Point(436, 127);
            this.txtPVoucherType.Name = "txtPVoucherType";
            this.txtPVoucherType.Size = new System.Drawing.Size(30, 23);
            this.txtPVoucherType.TabIndex = 1;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.lblRcvd);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.txtRcvdAmt);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 1;
            this.pnlFooter.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFooter_Paint);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(286, 4);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 9;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(513, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblRcvd
            // 
            this.lblRcvd.AutoSize = true;
            this.lblRcvd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblRcvd.Location = new System.Drawing.Point(629, 6);
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Size = new System.Drawing.Size(71, 17);
            this.lblRcvd.TabIndex = 144;
            this.lblRcvd.Text = "Rcvd Amt :";
            this.lblRcvd.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(413, 10);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 26);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtRcvdAmt
            // 
            this.txtRcvdAmt.Location = new System.Drawing.Point(706, 3);
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.ReadOnly = true;
            this.txtRcvdAmt.Size = new System.Drawing.Size(88, 20);
            this.txtRcvdAmt.TabIndex = 143;
            this.txtRcvdAmt.Text = "0";
            this.txtRcvdAmt.Visible = false;
            // 
            // txtRcptNumber
            // 
            this.txtRcptNumber.Enabled = false;
            this.txtRcptNumber.Location = new System.Drawing.Point(526, 127);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new System.Drawing.Size(80, 23);
            this.txtRcptNumber.TabIndex = 3;
            // 
            // txtVType
            // 
            this.txtVType.Enabled = false;
            this.txtVType.Location = new System.Drawing.Point(608, 127);
            this.txtVType.Name = "txtVType";
            this.txtVType.Size = new System.Drawing.Size(65, 23);
            this.txtVType.TabIndex = 4;
            // 
            // txtPvoucherNo
            // 
            this.txtPvoucherNo.Enabled = false;
            this.txtPvoucherNo.Location = new System.Drawing.Point(378, 127);
            this.txtPvoucherNo.Name = "txtPvoucherNo";
            this.txtPvoucherNo.Size = new System.Drawing.Size(55, 23);
            this.txtPvoucherNo.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(292, 195);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "TDS Group :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(309, 233);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "TDS A/C :";
            // 
            // cmbTDSGroup
            // 
            this.cmbTDSGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTDSGroup.FormattingEnabled = true;
            this.cmbTDSGroup.Location = new System.Drawing.Point(377, 195);
            this.cmbTDSGroup.Name = "cmbTDSGroup";
            this.cmbTDSGroup.Size = new System.Drawing.Size(295, 24);
            this.cmbTDSGroup.TabIndex = 6;
            // 
            // dtpDate
            // 
            this.dtpDate.Checked = false;
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::ABM_6.Properties.Settings.Default, "date1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "d"));
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(378, 162);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(295, 23);
            this.dtpDate.TabIndex = 5;
            this.dtpDate.Value = global::ABM_6.Properties.Settings.Default.date1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(228, 130);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(143, 17);
            this.label11.TabIndex = 18;
            this.label11.Text = "Voucher/Job Work No:";
            // 
            // txtAmt
            // 
            this.txtAmt.Location = new System.Drawing.Point(90, 11);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new System.Drawing.Size(295, 23);
            this.txtAmt.TabIndex = 4;
            this.txtAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt.Visible = false;
            this.txtAmt.Leave += new System.EventHandler(this.txtAmt_Leave);
            this.txtAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt_KeyPress);
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.txtid);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 2;
            this.gbMain.TabStop = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.txtRefNo);
            this.gbWork.Controls.Add(this.txtVchFlag);
            this.gbWork.Controls.Add(this.txtPer);
            this.gbWork.Controls.Add(this.txtBillNo);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.txtAccountAmt);
            this.gbWork.Controls.Add(this.txtTDSGroupAmt);
            this.gbWork.Controls.Add(this.alstAccountName);
            this.gbWork.Controls.Add(this.txtTdsAmt);
            this.gbWork.Controls.Add(this.cmbTDSType);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.cmbTDSGroup);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtPymtClsgBal);
            this.gbWork.Controls.Add(this.txtExpcClsgBal);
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
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            this.gbWork.Enter += new System.EventHandler(this.gbWork_Enter);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(280, 340);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(91, 17);
            this.label7.TabIndex = 38;
            this.label7.Text = "reference No :";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(275, 378);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 17);
            this.label8.TabIndex = 1522;
            this.label8.Text = "vouchers Flag :";
            // 
            // txtRefNo
            // 
            this.txtRefNo.Location = new System.Drawing.Point(377, 340);
            this.txtRefNo.Multiline = true;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Size = new System.Drawing.Size(295, 23);
            this.txtRefNo.TabIndex = 13;
            // 
            // txtVchFlag
            // 
            this.txtVchFlag.Location = new System.Drawing.Point(377, 376);
            this.txtVchFlag.Multiline = true;
            this.txtVchFlag.Name = "txtVchFlag";
            this.txtVchFlag.Size = new System.Drawing.Size(295, 23);
            this.txtVchFlag.TabIndex = 14;
            // 
            // txtPer
            // 
            this.txtPer.Location = new System.Drawing.Point(678, 234);
            this.txtPer.Name = "txtPer";
            this.txtPer.Size = new System.Drawing.Size(56, 23);
            this.txtPer.TabIndex = 9;
            this.txtPer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPer.TextChanged += new System.EventHandler(this.txtPer_TextChanged);
            // 
            // txtBillNo
            // 
            this.txtBillNo.Location = new System.Drawing.Point(377, 305);
            this.txtBillNo.Multiline = true;
            this.txtBillNo.Name = "txtBillNo";
            this.txtBillNo.Size = new System.Drawing.Size(295, 23);
            this.txtBillNo.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(319, 308);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 17);
            this.label6.TabIndex = 36;
            this.label6.Text = "Bill No :";
            // 
            // txtAccountAmt
            // 
            this.txtAccountAmt.Location = new System.Drawing.Point(741, 268);
            this.txtAccountAmt.Name = "txtAccountAmt";
            this.txtAccountAmt.ReadOnly = true;
            this.txtAccountAmt.Size = new System.Drawing.Size(131, 23);
            this.txtAccountAmt.TabIndex = 1520;
            this.txtAccountAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAccountAmt.TextChanged += new System.EventHandler(this.txtAccountAmt_TextChanged);
            // 
            // txtTDSGroupAmt
            // 
            this.txtTDSGroupAmt.Location = new System.Drawing.Point(741, 196);
            this.txtTDSGroupAmt.Name = "txtTDSGroupAmt";
            this.txtTDSGroupAmt.Size = new System.Drawing.Size(131, 23);
            this.txtTDSGroupAmt.TabIndex = 7;
            this.txtTDSGroupAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTDSGroupAmt.TextChanged += new System.EventHandler(this.txtjobworkAmt_TextChanged);
            this.txtTDSGroupAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtjobworkAmt_KeyPress);
            // 
            // alstAccountName
            // 
            this.alstAccountName.Location = new System.Drawing.Point(377, 264);
            this.alstAccountName.Name = "alstAccountName";
            this.alstAccountName.SelId = 0;
            this.alstAccountName.SelText = "";
            this.alstAccountName.SelText2 = "";
            this.alstAccountName.ShowDefault = false;
            this.alstAccountName.Size = new System.Drawing.Size(295, 27);
            this.alstAccountName.TabIndex = 11;
            this.alstAccountName.Load += new System.EventHandler(this.alstAccountName_Load);
            this.alstAccountName.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccountName_SelIndexChanged);
            this.alstAccountName.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstExpense_ShowList);
            this.alstAccountName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstAccountName_KeyPress);
            // 
            // txtTdsAmt
            // 
            this.txtTdsAmt.Location = new System.Drawing.Point(741, 233);
            this.txtTdsAmt.Name = "txtTdsAmt";
            this.txtTdsAmt.Size = new System.Drawing.Size(131, 23);
            this.txtTdsAmt.TabIndex = 10;
            this.txtTdsAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTdsAmt.TextChanged += new System.EventHandler(this.txtTdsAmt_TextChanged);
            this.txtTdsAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTdsAmt_KeyPress);
            // 
            // cmbTDSType
            // 
            this.cmbTDSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTDSType.FormattingEnabled = true;
            this.cmbTDSType.Location = new System.Drawing.Point(377, 233);
            this.cmbTDSType.Name = "cmbTDSType";
            this.cmbTDSType.Size = new System.Drawing.Size(295, 24);
            this.cmbTDSType.TabIndex = 8;
            this.cmbTDSType.SelectedIndexChanged += new System.EventHandler(this.cmbTDSType_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(270, 272);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 17);
            this.label4.TabIndex = 31;
            this.label4.Text = "Account Name :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(331, 162);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "Date:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(10, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 20);
            this.label9.TabIndex = 11;
            this.label9.Text = "Amount:";
            this.label9.Visible = false;
            // 
            // frmjobworkNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmjobworkNew";
            this.Text = "frmjobworkNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmjobworkNew_FormClosed);
            this.Load += new System.EventHandler(this.frmjobworkNew_Load);
            this.Activated += new System.EventHandler(this.frmjobworkNew_Activated);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmjobworkNew_KeyPress);
            this.pnlHeader.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
