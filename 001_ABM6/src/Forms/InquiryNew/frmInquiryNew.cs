/*
 * Captures an inquiry record (type "I") for a customer, gives it a month-based number, and saves
 * it with a matching solution record through ComplaintDL. Lookup combos are filled and the entry
 * fields cleared on the first Activated. After that, picking a category sets the S/H prefix,
 * fetches the next number through GetCompNo and reloads the types, while the TextChanged handlers
 * of txtNo, txtComNo and txtprifix keep the composite number in step. btnSave_Click validates the
 * entry, checks for a duplicate number, copies the form through SetDataObject, saves, and then
 * writes a bug-report text file with Create_File. SaveFlag, ObjCustComp and CompId are shared by
 * these handlers, and Fill_ControlsWithData reads CompId and SaveFlag, so both must be set before
 * it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using CMS_ComplaintNew.DataLayer;
using ABM6_Account;
using ABM6_Account.DataLayer;
using ABM_6.MDI;

namespace ABM_6.Forms.InquiryNew
{
    public partial class frmInquiryNew : Form
    {
        /// <summary>
        /// A single dialog instance serves every click on pbOpen; its SelectedPath, plus a trailing
        /// backslash, becomes the backup location.
        /// </summary>
        FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
        /// <summary>
        /// Handles numbering, lookups, duplicate checks, reads and saves of inquiry records. Field
        /// initializers run before the constructor, so Program.MyCmp2 and Program.oGlobal must
        /// already be set when the form is created.
        /// </summary>
        ComplaintDL ObjCompBL = new ComplaintDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Used only by btnUpdateContact_click; every other account read in this form goes through
        /// Program.ObjAccountDL instead.
        /// </summary>
        AccountDL ObjAccountDL = new AccountDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Reused by each catch block to build the text that is both shown to the user and written
        /// to the exception log.
        /// </summary>
        String LogMessage = "";
        /// <summary>
        /// In New mode this is a blank record that SetDataObject fills. For Edit and View,
        /// Fill_ControlsWithData replaces it with the stored record, and its prefix, date, number
        /// and id are then read back by the category and date handlers and by the Edit save.
        /// </summary>
        CMS_ComplaintNew.Defination.Cust_Comp ObjCustComp = new CMS_ComplaintNew.Defination.Cust_Comp();
        /// <summary>
        /// Rebuilt from scratch on every SetDataObject call, so no field from an earlier save
        /// carries over.
        /// </summary>
        CMS_ComplaintNew.Defination.solution_master ObjSolutionMaster = new CMS_ComplaintNew.Defination.solution_master();
        /// <summary>
        /// Started on each activation and stopped in FormClosing; its tick keeps the date current
        /// for a new entry.
        /// </summary>
        System.Windows.Forms.Timer timer = new Timer();
        /// <summary>
        /// Id of the record to load in Fill_ControlsWithData; it is also passed to Validate_CompNo
        /// on every save, keeping its default of 0 for a new inquiry.
        /// </summary>
        public long CompId;
        /// <summary>
        /// Holds "New", "Edit" or "View". It picks the save path, decides whether a category or
        /// date change fetches a fresh number or restores the stored one, and whether the work area
        /// is locked. With any other value btnSave_Click saves nothing but still clears the form.
        /// </summary>
        public String SaveFlag = "New";
        /// <summary>
        /// Fixed at "I" and passed to every numbering, lookup, duplicate-check, save and read call,
        /// and stored as the record type.
        /// </summary>
        String SType = "I";
        /// <summary>
        /// When this is "T", each activation disables the listed entry controls; controls not
        /// listed, such as the second and third contact boxes, stay editable.
        /// </summary>
        public String EditFlagClearBill = "F";
        /// <summary>
        /// Set to true when the channel picker opens and back to false when the form closes.
        /// </summary>
        public Boolean ShowDialogflag = false;
        /// <summary>
        /// Result of the most recent SetDataObject call; btnSave_Click stops before saving when it
        /// is false.
        /// </summary>
        private bool SetDataOk = true;
        /// <summary>
        /// Makes the combo loading and first clear in frmInquiryNew_Activated run only once, even
        /// though Activated fires every time focus returns.
        /// </summary>
        private bool ControlsLoaded = false;

        /// <summary>
        /// Only builds the controls. The item groups are loaded in Load, and the other lookups and
        /// the first clear happen on the first activation.
        /// </summary>
        public frmInquiryNew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Every two minutes in New mode, moves the date to now. The new value raises
        /// dtpDate_ValueChanged, which calls GetCompNo, so the number is fetched again and a number
        /// typed into txtNo is replaced. In Edit or View mode it does nothing, and any error it
        /// hits is dropped without a message.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {

                if (SaveFlag == "New")
                {
                    dtpDate.Value = DateTime.Now;
                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Asks ComplaintDL for the next number for the picker's month, the type and the current
        /// prefix. The plain number goes to txtNo, and txtComNo gets a two-digit month followed by
        /// the number padded to at least three digits. Examples: month 3 and 7 give "03007", month
        /// 11 and 42 give "11042", and month 3 and 1234 give "031234". Setting txtNo also raises
        /// txtNo_TextChanged, which builds the same value, and setting txtComNo refreshes
        /// txtCompLainNo.
        /// </summary>
        public void GetCompNo()
        {
            try
            {
                Int32 Month;
                Month = dtpDate.Value.Month;
                int Cheno;
                // The prefix is sent as it stands, so the category handler has to set txtprifix
                // before calling this for the number to match the chosen category.
                Cheno = ObjCompBL.GetCompNo(Month, SType, txtprifix.Text.ToString());
                String CompNo;
                CompNo = "";
                txtNo.Text = Cheno.ToString();
                CompNo = Cheno.ToString("000");
                // Pads the month to two digits, so month 9 becomes "09" and month 12 stays "12";
                // txtNo_TextChanged uses the same rule, so both paths produce identical text.
                if (Month < 10)
                {
                    CompNo = "0" + Month + CompNo;
                }
                else
                {
                    CompNo = Month + CompNo;
                }
                txtComNo.Text = CompNo.ToString();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ frmCustomerComplain ~ GetCompNo() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and user rights, makes Esc trigger btnCancel, and fills the item-group
        /// combo. The other combos wait for the first Activated.
        /// </summary>
        private void frmInquiryNew_Load(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;

                // This has to run before alstItem_ShowList, which reads cmbGroup.SelectedItem when
                // the item list opens.
                Fill_ComboItemGrp();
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
            // Closing raises FormClosing, which stops the timer.
            this.Close();
        }
        /// <summary>
        /// Joins the prefix and the month number with a dash, so "S" and "03007" give "S-03007".
        /// txtprifix_TextChanged does the same, so a change to either part keeps the value current.
        /// This value is saved as the complaint number, printed in the report and used to name the
        /// report folder.
        /// </summary>
        private void txtComNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtCompLainNo.Text = txtprifix.Text.ToString() + "-" + txtComNo.Text;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs just before the customer grid opens its list. It places the list relative to gbWork
        /// and gives the grid the company object and the customer group number to search.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 345;
                alstCustomer.Y_Axis = gbWork.Location.Y + 170;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the contact boxes first, so choosing no customer, or a customer with no detail
        /// row, leaves them blank. Otherwise they are filled from the first row returned. txtMobNo4
        /// is cleared but is not refilled from the row.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                txtctPerson1.Text = "";
                txtctPerson2.Text = "";
                txtctPerson3.Text = "";
                txtMobNo1.Text = "";
                txtMobNo2.Text = "";
                txtMobNo3.Text = "";
                txtMobNo4.Text = "";
                txtCode.Text = "";
                txtArea.Text = "";
                txtFax.Text = "";

                if (alstCustomer.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // Reads one account by id with group 0; FillCmbEngineer calls the same method
                    // with id 0 and a group to list employees.
                    Program.ObjAccountDL.Read_AccountNew_DataTable_inquiry(ref dt, alstCustomer.SelId, 0);
                    if (dt.Rows.Count > 0)
                    {
                        txtctPerson1.Text = dt.Rows[0]["ad_ctperson1"].ToString();
                        txtctPerson2.Text = dt.Rows[0]["ad_ctperson2"].ToString();
                        txtctPerson3.Text = dt.Rows[0]["ad_ctperson3"].ToString();
                        // The SMS tick boxes are unticked for each new customer instead of being
                        // read from the row, so messages go only to numbers the user ticks again.
                        chk1.Checked = false; chK2.Checked = false; chk3.Checked = false;
                        txtMobNo1.Text = dt.Rows[0]["ad_ctmob1"].ToString();
                        txtMobNo2.Text = dt.Rows[0]["ad_ctmob2"].ToString();
                        txtMobNo3.Text = dt.Rows[0]["ad_ctmob3"].ToString();
                        txtCode.Text = dt.Rows[0]["am_acccode"].ToString();
                        txtArea.Text = dt.Rows[0]["ad_area"].ToString();
                        txtFax.Text = dt.Rows[0]["ad_fax"].ToString();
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
        /// Binds the categories and then selects index 1, the second row. Each change of selection
        /// raises cmbCmpCateGory_SelectedIndexChanged, which sets the prefix, fetches a number and
        /// loads the types. With fewer than two rows, setting index 1 throws
        /// ArgumentOutOfRangeException, and the catch below reports it.
        /// </summary>
        public void FillCmbCompCategory()
        {
            try
            {
                DataTable dt = new DataTable();
                int SelIndex = 1;
                ObjCompBL.ReadCategory(ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbCmpCateGory.DisplayMember = "c_categoryname";
                    cmbCmpCateGory.ValueMember = "c_id";
                    cmbCmpCateGory.DataSource = dt;
                }
                cmbCmpCateGory.SelectedIndex = SelIndex;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the types for the selected category and selects the first. It has no catch of its
        /// own, so errors go to the caller, which is the category handler. When nothing is selected
        /// it does nothing, and when the read returns no rows the previous types stay bound before
        /// index 0 is set.
        /// </summary>
        public void FillCmbCompType()
        {
            if (cmbCmpCateGory.SelectedValue != null)
            {

                long Category_Id;
                // SelectedValue is the c_id of the chosen category row, because ValueMember is set
                // before the DataSource is bound.
                Category_Id = long.Parse(cmbCmpCateGory.SelectedValue.ToString());
                DataTable dt = new DataTable();
                int SelIndex = 0;
                ObjCompBL.ReadCompType(ref dt, Category_Id, SType);
                if (dt.Rows.Count > 0)
                {
                    cmbcmoType.DisplayMember = "ct_comptype";
                    cmbcmoType.ValueMember = "ct_id";
                    cmbcmoType.DataSource = dt;
                }
                cmbcmoType.SelectedIndex = SelIndex;
            }
        }
        /// <summary>
        /// Adds an empty row before the read and then turns row 0 into a "--------" entry with id
        /// 0, which is selected by default. This relies on the read adding its rows after the
        /// existing one, so the placeholder stays first. The Rows.Count check is always true here
        /// because of the added row.
        /// </summary>
        public void FillCmbEngineer()
        {
            try
            {
                DataTable dt = new DataTable();
                int SelIndex = 0;
                dt.Rows.Add();
                Program.ObjAccountDL.Read_AccountNew_DataTable_inquiry(ref dt, 0, Program.oGlobal.GrpEmployee);
                // If nobody picks an engineer, SetDataObject parses this "0" and saves engineer id
                // 0 for both engineer fields.
                dt.Rows[0]["am_accname"] = "--------";
                dt.Rows[0]["am_accid"] = "0";
                if (dt.Rows.Count > 0)
                {
                    cmbEngg.DisplayMember = "am_accname";
                    cmbEngg.ValueMember = "am_accid";
                    cmbEngg.DataSource = dt;
                }
                cmbEngg.SelectedIndex = SelIndex;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Binds the priorities and selects the first row; when no rows are read, setting index 0
        /// on the empty combo throws, and the catch reports it.
        /// </summary>
        public void FillCmbPriority()
        {
            try
            {
                DataTable dt = new DataTable();
                int SelIndex = 0; ;
                ObjCompBL.ReadPriority(ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbPriority.DisplayMember = "p_name";
                    cmbPriority.ValueMember = "p_id";
                    cmbPriority.DataSource = dt;
                }
                cmbPriority.SelectedIndex = SelIndex;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Binds the statuses for this type and preselects the row whose s_id is 6. Unlike the
        /// other fills, nothing is selected when no rows come back.
        /// </summary>
        public void FillCmbStatus()
        {
            try
            {
                DataTable dt = new DataTable();
                ObjCompBL.ReadStatus(ref dt, SType);
                if (dt.Rows.Count > 0)
                {
                    cmbStatus.DisplayMember = "s_name";
                    cmbStatus.ValueMember = "s_id";
                    cmbStatus.DataSource = dt;
                    cmbStatus.SelectedValue = 6;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmComplainList ~ FillCmbStatus() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the form into the inquiry object and into a matching solution record that is
        /// saved with it. Any int.Parse on an empty or non-numeric box throws; the catch reports
        /// it and clears SetDataOk, so btnSave_Click saves nothing.
        /// </summary>
        public void SetDataObject()
        {

            try
            {
                // Set back to true first, so an earlier failure does not block a later save that
                // parses cleanly.
                SetDataOk = true;
                ObjCustComp.UserId__cm_userid = Program.UserId;
                ObjCustComp.CategoryId__cm_categoryid = CompId;
                // The category id is first set from CompId and then overwritten a few lines below
                // by the selected category, so only the combo value is kept.
                ObjCustComp.No__cm_no = int.Parse(txtNo.Text.ToString());
                ObjCustComp.CompNo__cm_compno = txtComNo.Text.ToString();
                ObjCustComp.ComplainNo__cm_complainno = txtCompLainNo.Text.ToString();
                ObjCustComp.Date__cm_date = dtpDate.Value;
                ObjCustComp.CustId__cm_custid = alstCustomer.SelId;
                ObjCustComp.CategoryId__cm_categoryid = int.Parse(cmbCmpCateGory.SelectedValue.ToString());
                ObjCustComp.CompTypeId__cm_comptypeid = int.Parse(cmbcmoType.SelectedValue.ToString());
                ObjCustComp.ReportBy__cm_reportby = txtctPerson1.Text.ToString();
                ObjCustComp.ReportBy2__cm_reportby2 = txtctPerson2.Text.ToString();
                ObjCustComp.ReportBy3__cm_reportby3 = txtctPerson3.Text.ToString();
                ObjCustComp.productiid__cm_productiid = alstItem.SelId;
                ObjCustComp.MobNo__cm_mobno = txtMobNo1.Text.ToString();
                ObjCustComp.MobNo2__cm_mobno2 = txtMobNo2.Text.ToString();
                ObjCustComp.MobNo3__cm_mobno3 = txtMobNo3.Text.ToString();
                ObjCustComp.MobNo4__cm_mobno4 = txtMobNo4.Text.ToString();
                // The callback number is a copy of txtMobNo4; Fill_ControlsWithData restores
                // txtMobNo4 from it whenever it is not empty.
                ObjCustComp.callbackno__cm_callbackno = txtMobNo4.Text.ToString();
                ObjCustComp.CompReport__cm_compreport = txtDesc.Text.ToString();
                ObjCustComp.Remarks__cm_remarks = txtRemarks.Text.ToString();
                // The engineer id and the main engineer id always get the same selected value.
                ObjCustComp.EnggId__cm_enggid = int.Parse(cmbEngg.SelectedValue.ToString());
                ObjCustComp.MainEngId__cm_mainengid = int.Parse(cmbEngg.SelectedValue.ToString());
                // Priority and status are stored by their display text, not their ids;
                // Fill_ControlsWithData selects them again by setting Text, so the stored text
                // must match a combo entry exactly.
                ObjCustComp.Priority__cm_priority = cmbPriority.Text;
                ObjCustComp.Status__cm_status = cmbStatus.Text;
                ObjCustComp.Type__cm_type = SType;
                ObjCustComp.Prefix__cm_prefix = txtprifix.Text.ToString();
                ObjCustComp.Version__cm_version = txtversion.Text.ToString();
                // The channel box, not txtdbpath, goes into the DBPath field;
                // Fill_ControlsWithData reads that field back into txtChannel, so the two stay
                // paired.
                ObjCustComp.DBPath__cm_dBPath = txtChannel.Text.ToString();
                ObjCustComp.intype__cm_intype = "S";               

                // The solution record takes its date, engineer, report, status, version, type,
                // priority and remarks from the inquiry just filled, so these lines must stay
                // after the copy above.
                ObjSolutionMaster = new CMS_ComplaintNew.Defination.solution_master();
                ObjSolutionMaster.AllocatedDate__sl_allocateddate = ObjCustComp.Date__cm_date;
                ObjSolutionMaster.EnggId__sl_enggid = ObjCustComp.EnggId__cm_enggid;
                ObjSolutionMaster.userid__sl_userid = Program.UserId;
                // The report number is always "0" here, and both the task status and the master
                // status get the inquiry's status text.
                ObjSolutionMaster.ReportNo__sl_reportno = "0";
                ObjSolutionMaster.Enggreport__sl_enggreport = ObjCustComp.CompReport__cm_compreport;
                ObjSolutionMaster.TaskStatus__sl_taskstatus = ObjCustComp.Status__cm_status;
                ObjSolutionMaster.MasterStatus__sl_masterstatus = ObjCustComp.Status__cm_status;
                ObjSolutionMaster.Version__sl_version = ObjCustComp.Version__cm_version;
                ObjSolutionMaster.Type__sl_type = ObjCustComp.Type__cm_type;
                ObjSolutionMaster.Priority__sl_priority = ObjCustComp.Priority__cm_priority;
                ObjSolutionMaster.EnggRemarks__sl_enggremarks = ObjCustComp.Remarks__cm_remarks;

            }
            catch (Exception ex)
            {
                SetDataOk = false;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
    

        /// <summary>
        /// For each inquiry record returned for Id, builds a message: "Complaint" gives the
        /// registration text, and any other value gives the resolved text. The message goes to
        /// every ticked, non-empty mobile box in the order 4, 1, 2, 3. The numbers come from the
        /// form, not from the record, so every record is sent to the same numbers. After sending, a
        /// CSV line is written to an outbox folder under the application directory.
        /// </summary>
        public void sendSMS(string SMSType, String Id)
        {
            string Response = "";
            String MyId;
            String Msg = "";
            List<CMS_ComplaintNew.Defination.Cust_Comp> ObjLisrCustomer;
            List<ABM6_Account.Account> Lst_Account = new List<ABM6_Account.Account>();
            try
            {
                MyId = Id;
                Response = "";
                ObjLisrCustomer = new List<CMS_ComplaintNew.Defination.Cust_Comp>();
                Lst_Account = new List<ABM6_Account.Account>();
                // Nothing happens when Id is empty.
                if (MyId != "")
                {
                    // Lst_Account is passed by reference for the data layer to fill; only the
                    // returned inquiry list is used to build messages.
                    ObjLisrCustomer = ObjCompBL.ReadAll_SelectedCustomerNum(ref Lst_Account, MyId);
                    for (int i = 0; i < ObjLisrCustomer.Count; i++)
                    {
                        Msg = "";
                        if (SMSType == "Complaint")
                        {
                            Msg = "Dear Customer, your complaint about " + ObjLisrCustomer[i].CategoryName + " is registered with us. Your request number is " + ObjLisrCustomer[i].Prefix__cm_prefix + "-" + ObjLisrCustomer[i].CompNo__cm_compno + " , same shall be attended shortly. Thanks. Weldano";
                        }
                        else
                        {
                            Msg = "Dear Customer,Complaint with registration no " + ObjLisrCustomer[i].CompNo__cm_compno + " on  " + ObjLisrCustomer[i].Date__cm_date.ToString("dd-MM-yyyy") + " has been resolved. please contact 09000000000 for queries. Thanks";
                        }
                        String Messageto;
                        Messageto = Msg;
                        String ToMobNo;
                        ToMobNo = "";
                        int count = 0;
                        // Each send overwrites Response and ToMobNo, so later lines see only the
                        // last gateway reply and the last number sent to.
                        if (chk4.Checked && txtMobNo4.Text.Length > 0)
                        {
                            ToMobNo = txtMobNo4.Text.ToString();
                            count++;
                            Response = sms.SendSMS_GateWay_New(ToMobNo, Messageto, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }
                        if (chk1.Checked && txtMobNo1.Text.Length > 0)
                        {
                            ToMobNo = txtMobNo1.Text.ToString();
                            count++;
                            Response = sms.SendSMS_GateWay_New(ToMobNo, Messageto, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }
                        if (chK2.Checked && txtMobNo2.Text.Length > 0)
                        {
                            ToMobNo = txtMobNo2.Text.ToString();
                            count++;
                            Response = sms.SendSMS_GateWay_New(ToMobNo, Messageto, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }
                        if (chk3.Checked && txtMobNo3.Text.Length > 0)
                        {
                            ToMobNo = txtMobNo3.Text.ToString();
                            count++;
                            Response = sms.SendSMS_GateWay_New(ToMobNo, Messageto, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }
                        // When no box qualifies, the method returns instead of skipping to the
                        // next record, so any records left in the list get no message.
                        if (count == 0)
                        {
                            MessageBox.Show("Mobile Number Is Not Valid..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        // Only the reply of the last send is shown, even when several numbers were
                        // messaged.
                        MessageBox.Show(Response);
                        String AddSDKOutBoxPath;
                        AddSDKOutBoxPath = AppDomain.CurrentDomain.BaseDirectory;
                        // The SMS and Outbox folders are created when Outbox is missing.
                        if (!System.IO.Directory.Exists(AddSDKOutBoxPath + @"\SMS\Outbox"))
                        {
                            System.IO.Directory.CreateDirectory(AddSDKOutBoxPath + @"\SMS");
                            if (!System.IO.Directory.Exists(AddSDKOutBoxPath + @"\SMS\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(AddSDKOutBoxPath + @"\SMS\Outbox");
                            }
                        }
                        String CurrentDate;
                        // Builds a timestamp made of the four-digit year, then two-digit month,
                        // day, an underscore, and two-digit hour, minute and second, which keeps
                        // the outbox file names in time order.
                        CurrentDate = Convert.ToInt32(System.DateTime.Now.Date.Year).ToString() + Convert.ToInt32(System.DateTime.Now.Date.Month).ToString("00") + Convert.ToInt32(System.DateTime.Now.Date.Day).ToString("00") + "_" + Convert.ToInt32(System.DateTime.Now.Hour).ToString("00") + Convert.ToInt32(System.DateTime.Now.Minute).ToString("00") + Convert.ToInt32(System.DateTime.Now.Second).ToString("00");
                        String filename;
                        // The name is company code, timestamp and inquiry number. FileMode.Create
                        // overwrites an existing file, so two sends for the same inquiry within
                        // one second leave only the later file.
                        filename = AddSDKOutBoxPath + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + CurrentDate + "_" + ObjLisrCustomer[i].CompNo__cm_compno.ToString() + ".csv";
                        System.IO.FileStream SFile = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter sr = new System.IO.StreamWriter(SFile);
                        // The line holds one number and the message, separated by a comma, and
                        // that number is the last one sent to.
                        Messageto = ToMobNo + "," + Messageto;
                        sr.WriteLine(Messageto);
                        sr.Close();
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
        /// Runs its checks in order: a customer is chosen, the number is not empty or "0", and the
        /// number is not already taken. Only then does it copy the form, save according to
        /// SaveFlag, and write the report file. For a taken number the user can step it up by one
        /// and the whole handler runs again. For example, if 7 exists and the user answers Yes,
        /// txtNo becomes 8 and every check is repeated for 8.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Int64 SaveChanges;
            SaveChanges = 0;
            try
            {
                // This checks the grid's displayed text, not SelId.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Select Customer.....");
                    alstCustomer.Focus();
                    return;
                }
                if (!ValidateEntry())
                {
                    return;
                }
                int Chenumber;
                // ValidateEntry only rejects empty text and "0", so a value that is not a number,
                // or is too large for an int, throws here and ends up in the catch.
                Chenumber = int.Parse(txtNo.Text.ToString());
                bool CurrentCheno;
                // Checks the number against the same month, type and prefix used by GetCompNo,
                // plus CompId; a true result means the number is already taken.
                CurrentCheno = ObjCompBL.Validate_CompNo(Chenumber, CompId, SType, txtprifix.Text.ToString(), dtpDate.Value.Month);
                if (CurrentCheno == true)
                {
                    String s;
                    s = "Bill No " + Chenumber.ToString() + "   Already Exists " + Environment.NewLine;
                    s = s + " Do you want to incerement  no from " + Chenumber.ToString() + " to " + (Chenumber + 1).ToString() + " ???";
                    DialogResult result = MessageBox.Show(s, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            // Setting txtNo raises txtNo_TextChanged, so txtComNo and
                            // txtCompLainNo already show the new number before the retry. Every
                            // Yes adds one more nested call, until a free number is found or the
                            // user answers No.
                            txtNo.Text = (Chenumber + 1).ToString();
                            btnSave_Click(sender, e);
                            return;
                        case DialogResult.No:
                            txtNo.Focus();
                            return;
                    }
                }
                SetDataObject();
                if (!SetDataOk)
                {
                    return;
                }
                if (SaveFlag == "New")
                {
                    ObjCustComp.SaveFlag = "New";
                    ObjCustComp.WhereCondition = "";
                    ObjCustComp.Year__cm_year = Program.CurrentYear;
                    // A result above zero counts as saved; zero or less shows the failure message
                    // and returns before the form is cleared.
                    SaveChanges = ObjCompBL.Save(ObjCustComp, ObjSolutionMaster, SType);
                    if (SaveChanges > 0)
                    {
                        MessageBox.Show("Record Saved Successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog("Record is Saved Successfully Flag: New");
                        // The report file is written only after a successful save, and it uses the
                        // number still shown on the form before it is cleared.
                        Create_File();
                    }
                    else
                    {
                        MessageBox.Show("Record Not Saved");
                        return;
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    ObjCustComp.SaveFlag = "Edit";
                    // The edit targets the row whose id came from ReadComplain in
                    // Fill_ControlsWithData; a record not loaded that way keeps its default id.
                    ObjCustComp.WhereCondition = "cm_id=" + ObjCustComp.Id__cm_id;
                    ObjCustComp.Year__cm_year = Program.CurrentYear;
                    SaveChanges = ObjCompBL.Save(ObjCustComp, ObjSolutionMaster, SType);
                    if (SaveChanges > 0)
                    {
                        MessageBox.Show("Record Saved Successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog("Record is Saved Successfully Flag: Edit");
                        Create_File();
                        SaveFlag = "New";
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("Record Could Not Be Saved ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog("Record Could Not Be Saved. Flag: Edit");
                    }
                }
                // Reached after a successful new save and after a failed edit. The
                // form is cleared and given the next free number for another entry.
                Clear_Controls();
                GetCompNo();
                alstCustomer.Focus();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Returns false, with a warning, when txtNo is empty or exactly "0". The second test
        /// repeats the empty check. Because the test compares text, "00" passes and parses to 0
        /// later.
        /// </summary>
        public bool ValidateEntry()
        {
            try
            {
                bool RetValue;
                RetValue = true;
                if (!(txtNo.Text.Length > 0))
                {
                    MessageBox.Show("Enter Complain No:", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNo.Focus();
                    RetValue = false;
                    return RetValue;
                }
                if (txtNo.Text.ToString() == "0" || txtNo.Text.ToString() == "")
                {
                    MessageBox.Show("Enter Complain No:", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNo.Focus();
                    RetValue = false;
                    return RetValue;
                }
                return RetValue;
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
        /// Resets the customer, contact, description, channel and item fields, ticks the callback
        /// box, sets the backup folder and moves the date to now. Category, type, engineer,
        /// priority, status and txtCode are left as they are, and the number is refreshed by the
        /// date change below or by the caller's GetCompNo.
        /// </summary>
        public void Clear_Controls()
        {
            txtversion.Text = "";
            txtdbpath.Text = "";
            txtDesc.Text = "";
            txtRemarks.Text = "";
            txtMobNo1.Text = "";
            txtctPerson1.Text = "";
            txtctPerson2.Text = "";
            txtctPerson3.Text = "";
            txtMobNo2.Text = "";
            txtMobNo3.Text = "";
            alstCustomer.Items.Clear();
            alstCustomer.SelText = "";
            alstCustomer.SelId = 0;
            alstCustomer.Focus();
            txtMobNo4.Text = "";
            // The callback box is ticked by default, so an SMS sent from a fresh form goes to
            // txtMobNo4 when it has a number.
            chk4.Checked = true;
            txtArea.Text = "";
            txtFax.Text = "";
            txtChannel.Text = "";
            alstItem.SelText = "";
            alstItem.SelId = 0;
            String basepath = "";
            // Reads the bug folder from the company INI file's Common section, falling back to the
            // built-in default path. The year is appended directly, so the path needs a trailing
            // backslash: a bugPath of B\ with CurrentYear Y gives B\Y\.
            basepath = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "bugPath", @"D:\builds\01 - ABM-6.2 Exes\");
            txtBackupLoc.Text = basepath + Program.CurrentYear + @"\";
            // In New mode this raises dtpDate_ValueChanged, which fetches the next number.
            dtpDate.Value = DateTime.Now;
        }

        /// <summary>
        /// A category whose text is exactly "Software" gets prefix "S", and every other category
        /// gets "H". In New mode a fresh number follows. In Edit or View mode the stored number is
        /// restored when the prefix matches the stored one, and a fresh number is fetched when it
        /// does not. The type list is reloaded last, which resets the type to the first entry.
        /// </summary>
        private void cmbCmpCateGory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbCmpCateGory.Text == "Software")
                {
                    txtprifix.Text = "S";
                }
                else
                {
                    txtprifix.Text = "H";
                }
                if (SaveFlag == "New")
                {
                    GetCompNo();
                }
                else
                {
                    if (ObjCustComp.Prefix__cm_prefix != txtprifix.Text.ToString())
                    {
                        GetCompNo();
                    }
                    else
                    {
                        txtNo.Text = ObjCustComp.No__cm_no.ToString();
                        txtComNo.Text = ObjCustComp.CompNo__cm_compno.ToString();
                    }
                }
                // This resets the type selection, so any code that sets a category has to set the
                // type afterwards.
                FillCmbCompType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on every activation, including when focus comes back from a dialog. The lookup
        /// combos are loaded and the entry fields cleared only on the first activation.
        /// </summary>
        private void frmInquiryNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // Theme, rights and the Esc button are applied again on each activation.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                if (!ControlsLoaded)
                {
                    ControlsLoaded = true;
                    // The category fill runs first, and its selection change fetches a number and
                    // loads the types. Engineers, priorities and statuses follow.
                    FillCmbCompCategory(); FillCmbEngineer(); FillCmbPriority(); FillCmbStatus();
                    // The first activation clears the entry fields and resets the date, so values
                    // put into them before the form is first activated are lost.
                    Clear_Controls();
                }
                // Checked on every activation, so controls locked here stay locked even if other
                // code enables them while the form is in the background.
                if (EditFlagClearBill == "T")
                {
                    txtprifix.Enabled = false;
                    txtNo.Enabled = false;
                    txtversion.Enabled = false;
                    txtdbpath.Enabled = false;
                    txtDesc.Enabled = false;
                    txtRemarks.Enabled = false;
                    txtMobNo1.Enabled = false;
                    txtctPerson1.Enabled = false;
                    alstCustomer.Enabled = false;
                    cmbEngg.Enabled = false;
                    cmbPriority.Enabled = false;
                    cmbCmpCateGory.Enabled = false;
                    cmbcmoType.Enabled = false;
                    cmbStatus.Enabled = false;
                    dtpDate.Enabled = false;

                }
                alstCustomer.Focus();
                // Removing the handler before adding it keeps exactly one subscription, however
                // often the form is activated.
                timer.Tick -= new System.EventHandler(timer_Tick);
                timer.Tick += new System.EventHandler(timer_Tick);
                // 120000 milliseconds is two minutes between date refreshes.
                timer.Interval = 120000;
                timer.Enabled = true;
                timer.Start();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the record for CompId and copies it into the controls. The order matters. Setting
        /// txtNo raises txtNo_TextChanged, which briefly builds txtComNo from the picker's current
        /// month. Setting the date then raises dtpDate_ValueChanged, and because the month now
        /// equals the record's own month, the stored number and composite number are put back.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                // Replaces the shared record, so the category and date handlers compare later
                // changes against this stored data.
                ObjCustComp = ObjCompBL.ReadComplain(CompId, SType);
                txtprifix.Text = ObjCustComp.Prefix__cm_prefix.ToString();
                txtComNo.Text = ObjCustComp.CompNo__cm_compno.ToString();
                txtNo.Text = ObjCustComp.No__cm_no.ToString();
                txtCompLainNo.Text = ObjCustComp.ComplainNo__cm_complainno.ToString();
                // The stored date is converted to text and parsed back, so it must use a format
                // the current culture can parse.
                dtpDate.Value = Convert.ToDateTime(ObjCustComp.Date__cm_date.ToString());
                alstCustomer.SelText = ObjCustComp.Custname.ToString();
                alstCustomer.SelId = int.Parse(ObjCustComp.CustId__cm_custid.ToString());
                txtctPerson1.Text = ObjCustComp.ReportBy__cm_reportby.ToString();
                txtctPerson2.Text = ObjCustComp.ReportBy2__cm_reportby2.ToString();
                txtctPerson3.Text = ObjCustComp.ReportBy3__cm_reportby3.ToString();
                txtMobNo1.Text = ObjCustComp.MobNo__cm_mobno.ToString();
                txtMobNo2.Text = ObjCustComp.MobNo2__cm_mobno2.ToString();
                txtMobNo3.Text = ObjCustComp.MobNo3__cm_mobno3.ToString();
                txtMobNo4.Text = ObjCustComp.MobNo4__cm_mobno4.ToString();
                // A non-empty callback number takes priority over the stored fourth mobile number.
                if (ObjCustComp.callbackno__cm_callbackno != "")
                {
                    txtMobNo4.Text = ObjCustComp.callbackno__cm_callbackno;
                }
                
                // Version and channel are written only when the stored value is not empty;
                // otherwise the box keeps its current text.
                if (ObjCustComp.Version__cm_version != null && ObjCustComp.Version__cm_version.ToString() != "")
                {
                    txtversion.Text = ObjCustComp.Version__cm_version.ToString();
                }
                if (ObjCustComp.DBPath__cm_dBPath != null && ObjCustComp.DBPath__cm_dBPath.ToString() != "")
                {
                    txtChannel.Text = ObjCustComp.DBPath__cm_dBPath.ToString();
              }
                alstItem.SelId = ObjCustComp.productiid__cm_productiid;
                alstItem.SelText = ObjCustComp.ProductName;
                txtDesc.Text = ObjCustComp.CompReport__cm_compreport.ToString();
                txtRemarks.Text = ObjCustComp.Remarks__cm_remarks.ToString();
                // Setting the category raises its handler, which reloads the types and selects the
                // first one, so the type has to be set after the category, as it is here.
                cmbCmpCateGory.SelectedValue = ObjCustComp.CategoryId__cm_categoryid;
                cmbcmoType.SelectedValue = ObjCustComp.CompTypeId__cm_comptypeid;
                cmbEngg.SelectedValue = ObjCustComp.MainEngId__cm_mainengid;
                // Status and priority are matched by their text, which works together with
                // SetDataObject storing display text.
                cmbStatus.Text = ObjCustComp.Status__cm_status;
                cmbPriority.Text = ObjCustComp.Priority__cm_priority;

                // View mode locks the whole work area and the Save button; any other flag unlocks
                // both.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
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
        /// Keeps the composite number current when only the prefix changes, for example from
        /// "H-03007" to "S-03007".
        /// </summary>
        private void txtprifix_TextChanged(object sender, EventArgs e)
        {
            txtCompLainNo.Text = txtprifix.Text.ToString() + "-" + txtComNo.Text;
        }

        /// <summary>
        /// In New mode every date change, including those from the timer and Clear_Controls,
        /// fetches the next number. In Edit or View mode a date in another month fetches a fresh
        /// number, while a date in the stored month restores the stored numbers. For a record
        /// stored in March as number 7, another March day keeps "7" and "03007", and an April day
        /// fetches a new number.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            if (SaveFlag == "New")
            {
                GetCompNo();
            }
            else
            {
                if (dtpDate.Value.Month != ObjCustComp.Date__cm_date.Month)
                {
                    GetCompNo();
                }
                else
                {
                    txtNo.Text = ObjCustComp.No__cm_no.ToString();
                    txtComNo.Text = ObjCustComp.CompNo__cm_compno;
                }
            }
        }
        /// <summary>
        /// Rebuilds txtComNo from a number typed by hand, using the picker's month: "12" in month 9
        /// gives "09012". Text that is empty or not a valid int leaves txtComNo unchanged.
        /// </summary>
        private void txtNo_TextChanged(object sender, EventArgs e)
        {
            if (txtNo.Text != "")
            {
                String CompNo;
                CompNo = "";
                int Counter;
                if (!int.TryParse(txtNo.Text.ToString(), out Counter))
                {
                    return;
                }
                CompNo = Counter.ToString("000");
                int Month = dtpDate.Value.Month;
                if (Month < 10)
                {
                    CompNo = "0" + Month + CompNo;
                }
                else
                {
                    CompNo = Month + CompNo;
                }
                txtComNo.Text = CompNo.ToString();
            }
        }
        /// <summary>
        /// Accepts only the ASCII digits 48 to 57 and backspace (8); pasted text does not pass
        /// through KeyPress and is not filtered.
        /// </summary>
        private void txtNo_KeyPress(object sender, KeyPressEventArgs e)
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
        /// <summary>
        /// Allows digits and backspace, plus a period (46) only while the box has no period yet.
        /// For example, "12" accepts '.', but "12.5" rejects a second '.'.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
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

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void pbOpen_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // The trailing backslash matters because Create_File joins the folder name onto
                // this path directly.
                txtBackupLoc.Text = folderBrowserDialog1.SelectedPath + @"\";
            }
        }
        public void Create_File()
        {
            try
            {
                // The path must end in a backslash. Clear_Controls and pbOpen_Click both add one,
                // and the name is joined on directly. A relative bugPath is taken from the current
                // folder as a full path (Mono maps the backslashes of full paths only).
                String path = System.IO.Path.GetFullPath(txtBackupLoc.Text.ToString());
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                // Names the report folder and file "I_", then the complaint number, then the date
                // as dd-MM-yy, so "S-03007" gives a name that starts with "I_S-03007_". One folder
                // is made per inquiry and date.
                String Filename = "I_" + txtCompLainNo.Text.ToString() + "_" + dtpDate.Value.ToString("dd-MM-yy");
                String fname = Filename.Substring(4);
                path = path + Filename;
                String folder_path = path;
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                String FileWithPath = path + @"\" + Filename + ".txt";
                String Content = "";
                // The old file is deleted because FileMode.OpenOrCreate does not truncate, and a
                // shorter new report would otherwise leave the end of the old one in place.
                if (System.IO.File.Exists(FileWithPath))
                {
                    System.IO.File.Delete(FileWithPath);
                }
                System.IO.FileStream SFile = new System.IO.FileStream(FileWithPath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                System.IO.StreamWriter sr = new System.IO.StreamWriter(SFile);
                Content = Set_Desc();
                sr.WriteLine(Content);
                sr.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the report text: complaint number, date and customer, then a numbered bug list
        /// whose first entry is the description and whose other entries are blank, then an update
        /// checklist with blank steps between the backup reminders.
        /// </summary>
        public String Set_Desc()
        {
            String Desc = "";
            Desc = Desc + "Complaint No     : " + txtCompLainNo.Text.ToString();
            Desc = Desc + "   Date : " + dtpDate.Value.ToString("dd-MM-yyyy") + Environment.NewLine;
            Desc = Desc + "Customer Name    : " + alstCustomer.SelText.ToString() + Environment.NewLine + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "---------------------------------------------------------------------------" + Environment.NewLine;
            Desc = Desc + "**********************************" + Environment.NewLine;
            Desc = Desc + "Bug Reporting to Development Team " + Environment.NewLine;
            Desc = Desc + "**********************************" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "1.   : " + txtDesc.Text.ToString() + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "2.   :" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "3.   :" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "4.   :" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "5.   :" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "Update Required By   :" + Environment.NewLine;
            Desc = Desc + "Note (if any)        :" + Environment.NewLine + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "---------------------------------------------------------------------------" + Environment.NewLine;
            Desc = Desc + "**********************************" + Environment.NewLine;
            Desc = Desc + "Instructions for Updates " + Environment.NewLine;
            Desc = Desc + "**********************************" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "0.   : Take back up before making any changes. " + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "1.   :" + Environment.NewLine;
            Desc = Desc + "2.   :" + Environment.NewLine;
            Desc = Desc + "3.   :" + Environment.NewLine;
            Desc = Desc + "4.   :" + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "9.   : Take back up after changes. " + Environment.NewLine + Environment.NewLine + Environment.NewLine;
            Desc = Desc + "************************  ~~  HAVE A GOOD DAY  ~~  ************************";
            return Desc;
        }

        /// <summary>
        /// Writes area, fax, the three contact persons, the three mobile numbers and the three tick
        /// flags back to the selected customer's account. It needs a selected customer and at least
        /// one non-empty contact person or mobile box; area and fax alone are not enough. txtMobNo4
        /// is not written, and a result of zero shows nothing.
        /// </summary>
        private void btnUpdateContact_click(object sender, EventArgs e)
        {
            if (alstCustomer.SelId == 0)
            {
                MessageBox.Show("Please Select Any Customer", "Messsage", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txtctPerson1.Text.ToString() != "" ||txtctPerson2.Text.ToString() != "" ||txtctPerson3.Text.ToString() != "" || txtMobNo1.Text.ToString() != "" || txtMobNo2.Text.ToString() != ""|| txtMobNo3.Text.ToString() != "" )
            {
                DialogResult dr = MessageBox.Show("Do You Want to Update CustomerDeatil ? ", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                {
                    return;
                }
                long CustId;
                CustId = alstCustomer.SelId;
                ABM6_Account.Account objAcc = new ABM6_Account.Account();
                objAcc.AccDetails.Area__AD_Area = txtArea.Text.ToString();
                objAcc.AccDetails.Fax__AD_Fax = txtFax.Text.ToString();
                objAcc.AccDetails.ContactPerson1__AD_CtPerson1 = txtctPerson1.Text.ToString();
                objAcc.AccDetails.ContactPerson2__AD_CtPerson2 = txtctPerson2.Text.ToString();
                objAcc.AccDetails.ContactPerson3__AD_CtPerson3 = txtctPerson3.Text.ToString();
                objAcc.AccDetails.CtMob1__AD_CtMob1 = txtMobNo1.Text.ToString();
                objAcc.AccDetails.CtMob2__AD_CtMob2 = txtMobNo2.Text.ToString();
                objAcc.AccDetails.CtMob3__AD_CtMob3 = txtMobNo3.Text.ToString();
                // Each tick box is stored as the character 'T' when ticked and 'F' when not.
                if (chk1.Checked)
                {
                    objAcc.AccDetails.CtChk1__AD_CtChk1 = 'T';
                }
                else
                {
                    objAcc.AccDetails.CtChk1__AD_CtChk1 = 'F';
                }
                if (chK2.Checked)
                {
                    objAcc.AccDetails.CtChk2__AD_CtChk2 = 'T';
                }
                else
                {
                    objAcc.AccDetails.CtChk2__AD_CtChk2 = 'F';
                }
                if (chk3.Checked)
                {
                    objAcc.AccDetails.CtChk3__AD_CtChk3 = 'T';
                }
                else
                {
                    objAcc.AccDetails.CtChk3__AD_CtChk3 = 'F';
                }
                int i = 0;
                i = ObjAccountDL.Update_ContactDetail_inquiry(CustId, objAcc);
                if (i > 0)
                {
                    MessageBox.Show("Cutomer Detail Update Successfully", "Messsage", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("Please First Enter Any Contact Detail.", "Messsage", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }



        }

        /// <summary>
        /// Any key pressed in txtArea opens the keyword picker for list 3. A letter key (A to Z) is
        /// passed on as the starting search text. The chosen item's text replaces the box's text,
        /// and the Tab that follows moves focus to the next control.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem Si;
                frmList F = new frmList();
                F.strKeyCode = "Area";
                F.intKeyNo = 3;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    F.InputText = e.KeyCode.ToString();
                }
                // Each keyword becomes a picker item holding its value and its group number.
                List<ABM6_Item.Keyword> IGrps = new List<ABM6_Item.Keyword>();
                IGrps = Program.ObjKeywordDL.FillList(3);
                List<Weldano.AmisysItem> ItemsI = new List<Weldano.AmisysItem>();
                for (int i = 0; i < IGrps.Count; i++)
                {
                    ItemsI.Add(new Weldano.AmisysItem(IGrps[i].KeyValue__Z_KeyValue, IGrps[i].GrpNo__Z_GrpNo));
                }
                F.Myitems = ItemsI;
                F.X_Axis = gbWork.Location.X + 160;
                F.Y_Axis = gbWork.Location.Y - 95;
                F.W_Width = 330;
                F.H_Height = 350;
                F.ShowDialog();
                Si = F.SelItem;
                F.Dispose();
                txtArea.Text = Si.Text;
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
        /// Accepts only the digits 48 to 57 and backspace, like txtNo_KeyPress.
        /// </summary>
        private void txtsolutionDays_KeyPress(object sender, KeyPressEventArgs e)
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
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Places the item list, and takes the group to search from the item-group combo and the
        /// search mode from the ItemFilter key, which defaults to "false". With no group selected,
        /// SelectedItem is null and reading Value throws; this handler has no catch.
        /// </summary>
        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 125;
            alstItem.Y_Axis = gbWork.Location.Y + 630;
            alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }
        /// <summary>
        /// Fills the item-group combo with name and id pairs. On a drop-down list, setting Text
        /// selects the first item whose display text matches, which here is item 0. With no groups
        /// the combo stays empty.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> igrp = new List<ABM6_Item.ItemGroup>();
                igrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                if (igrp.Count > 0)
                {
                    for (int i = 0; i < igrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(igrp[i].Name__IM_ItemName.ToString(), igrp[i].Id__IM_ItemId));
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Works like txtArea_KeyDown, but uses keyword list 12 and marks ShowDialogflag before the
        /// picker opens. The chosen text is saved through SetDataObject into the DBPath field.
        /// </summary>
        private void txtChannel_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                Weldano.AmisysItem Si;
                frmList F = new frmList();
                F.strKeyCode = "Channel";
                F.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    F.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Grp = new List<ABM6_Item.Keyword>();
                Grp = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> Items2 = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Grp.Count; i++)
                {
                    Items2.Add(new Weldano.AmisysItem(Grp[i].KeyValue__Z_KeyValue, Grp[i].GrpNo__Z_GrpNo));
                }
                F.Myitems = Items2;
                F.X_Axis = this.gbWork.Location.X + 620;
                F.Y_Axis = this.gbWork.Location.Y + 170;
                F.W_Width = 300;
                F.H_Height = 350;
                F.ShowDialog();
                Si = F.SelItem;
                F.Dispose();
                txtChannel.Text = Si.Text;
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
        /// Stops the two-minute refresh, so no tick runs against a closing form, and resets the
        /// dialog flag.
        /// </summary>
        private void frmInquiryNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            ShowDialogflag = false;
            timer.Stop();
        }
    }
}
