/*
 * Records advance payment vouchers of type "TP". The user picks a type of advance, receipt number,
 * date, trailer, petrol pump, party and amount; the form then saves, edits or deletes vouchers
 * through objAVoucherDL and lists the rows read for type "TP" in the grid below. The first
 * Activated event calls Clear_Controls, which resets the inputs, takes the next voucher number,
 * rebuilds the grid columns, refills the type combo and reloads the grid; a save and the Cancel
 * button also end there. Saving runs ValidateNew, then the amount and receipt-number checks, then
 * Set_DataObject, which copies the controls into the shared ObjAvouchers object before
 * Save_TAdvance. SaveFlag and ExpenseId carry the mode from Edit to Save: Edit loads a row through
 * Fill_ControlsWithData and sets "Edit", and a finished edit save puts them back to "New" and 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM6_Voucher;
using ABM6_Account;
using ABM6_Item;
using ABM6_Voucher.DataLayer;
using LorraTor;
using Weldano;

namespace ABM_6.Forms.Voucher 
{
    public partial class frmAdvancePymtCALRIVIOOrder:Form
    {
        Label label11;
        TextBox txtAmt;
        Label label5;
        Label label9;
        GroupBox gbMain;
        GroupBox gbWork;
        TextBox txtRcptNo;
        TextBox txtRcptNumber;
        Label lblAccName;
        TextBox txtRemarks;
        Label label2;
        DateTimePicker dtpDate;
        ObbeNix.ObbeNix alstPetrolPump;
        Panel pnlHeader;
        Label lblHeader;
        Panel pnlFooter;
        Button btnCancel;
        Button btnSave;
        GroupBox GrpBank;
        Label label6;
        Label label16;
        TextBox txtBranch;
        TextBox txtDrawnOn;
        Label label14;
        Label label4;
        DateTimePicker dtpChqDate;
        TextBox txtchqNo;
        Label label10;
        TextBox txtRefNo;
        TeldeRia.TeldeRia alstvehicleNo;
        Label label12;
        Label label8;
        ComboBox cmbTypeOfAdvance;
        GroupBox gbWork1;
        DataGridView dataGridView1;
        TextBox txtOrderNo;
        Label label3;
        Button btnEdit;
        Button btnDelete;
        Button btnCancel1;
        Label label1;
        ObbeNix.ObbeNix alstPartyName;
        /// <summary>
        /// V_Id of the voucher loaded for editing, 0 otherwise. btnEdit_Click sets it from the
        /// grid, Fill_ControlsWithData uses it as the EditId filter, btnSave_Click passes it to
        /// Validate_RcptNo with the receipt number, and a finished edit save resets it to 0.
        /// </summary>
        public long ExpenseId = 0;
        public string strType = "";
        /// <summary>
        /// Nothing in this class assigns it. Fill_vehicleId copies it into the trailer lookup, and
        /// alstvehicleNo_ShowList passes it to ReadAll_vehicle when the trailer list is built.
        /// </summary>
        public long vehicleId = 0;
        public string vehicleName = "";
        string LogMessage;
        /// <summary>
        /// Set from V_OrderId when a voucher is loaded. When it is above 0, Clear_Controls calls
        /// Fill_vehicleId to preset and lock the trailer. Delete_Function passes it to
        /// Delete_TPAdvancePayment.
        /// </summary>
        public long OrderId = 0;
        public string OrderNo = "";
        /// <summary>
        /// Holds "New", "Edit" or "View". btnSave_Click acts only on "New" and "Edit", and
        /// Fill_ControlsWithData checks only for "View", which disables entry and Save.
        /// </summary>
        public string SaveFlag = "New";
        AdvanceVoucherDL objAVoucherDL = new AdvanceVoucherDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// One instance is reused for every save. Set_DataObject overwrites the entry fields each
        /// time, while Fill_ControlsWithData sets MacId, Id and RecId, and the Id feeds the V_Id
        /// where condition of an edit save.
        /// </summary>
        vouchersAdvance ObjAvouchers = new vouchersAdvance();
        public string Dateflag = "F";
        /// <summary>
        /// Reused by FillGV_New, which sets InvType to "TP" on each call before reading the grid
        /// rows.
        /// </summary>
        ABM6_Voucher.Defination.Filter ObjInvoiceFilter = new ABM6_Voucher.Defination.Filter();
        /// <summary>
        /// Bound to the grid by FillGV_New. Fill_ControlsWithData declares its own local table of
        /// the same name and never touches this one.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Set_DataObject catches its own exceptions, so this flag is how btnSave_Click learns that
        /// copying failed. It is set false on entry and true only once every field is copied.
        /// </summary>
        bool blnDataObjectSet = false;
        /// <summary>
        /// Makes the setup in the Activated handler run once per form instance. A closed form is
        /// replaced by a new instance, so the setup runs again on the next open.
        /// </summary>
        bool blnActivatedOnce = false;

        /// <summary>
        /// Only builds the controls. Theme, rights and data loading happen in the Load and first
        /// Activated handlers.
        /// </summary>
        public frmAdvancePymtCALRIVIOOrder()
        {
            InitializeComponent();
        }

     
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: receipt number, petrol pump,
        /// party, trailer, then date. Each failure shows a warning and moves focus to the control
        /// at fault. An exception also gives false, so no save goes ahead.
        /// </summary>
        bool ValidateNew()
        {
            try
            {
                bool isValid = true;
                // Catches an empty box or exactly "0". The key filter on txtRcptNo lets only
                // digits reach this point.
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    isValid = false;
                    return isValid;
                }
                // The petrol pump and party checks apply only while those lookups are enabled. A
                // disabled lookup with nothing picked passes and is saved with SelId 0.
                if (alstPetrolPump.SelText == "" && alstPetrolPump.Enabled == true)
                {
                    MessageBox.Show("Please Select Petrol Pump", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstPetrolPump.Focus();
                    isValid = false;
                    return isValid;
                }
                if (alstPartyName.SelText == "" && alstPartyName.Enabled==true)
                {
                    MessageBox.Show("Please Select PartyName", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstPartyName.Focus();
                    isValid = false;
                    return isValid;
                }
                // The trailer needs both text and a nonzero id, so text with no id behind it is
                // rejected.
                if (alstvehicleNo.SelText == "" || alstvehicleNo.SelId == 0)
                {
                    MessageBox.Show("Please Select Trailor No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstvehicleNo.Focus();
                    isValid = false;
                    return isValid;
                }
                string MSg = "";
                // Validate_Date_License fills MSg through the ref parameter with the text that is
                // shown when the date is refused.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref MSg))
                {
                    MessageBox.Show(MSg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    isValid = false;
                    return isValid;
                }
                return isValid;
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
        /// Validation comes first, then the amount and receipt-number checks, then the copy into
        /// ObjAvouchers, then the save by mode. Any failure returns before anything is written. On
        /// success the entry is cleared for the next voucher.
        /// </summary>
        void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long RetVal = 0;
                if (!ValidateNew())
                    return;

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
                   
                    // The parse is within int range because txtRcptNo accepts only digits and
                    // holds at most 5 of them, so the largest value is 99999. ValidateNew has
                    // already refused empty text.
                    int i1 = int.Parse(txtRcptNo.Text.ToString());
                    // A false result means the receipt number is already taken for type "TP".
                    // Focus goes back to the number box.
                    bool blnGetStatus = objAVoucherDL.Validate_RcptNo(i1, ExpenseId, "TP");
                    if (blnGetStatus == false)
                    {
                        MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtRcptNo.Focus();
                        return;
                    }

                    // Set_DataObject does not throw. Its result comes back through
                    // blnDataObjectSet.
                    Set_DataObject();
                    if (!blnDataObjectSet)
                        return;
                    // Any other SaveFlag value, such as "View", saves nothing and still reaches
                    // Clear_Controls below.
                    if (SaveFlag == "New")
                    {
                        ((AmiData)ObjAvouchers).SaveFlag = SaveFlag;
                        RetVal = objAVoucherDL.Save_TAdvance(ObjAvouchers);

                        LogMessage = "Record Saved Successfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else if (SaveFlag == "Edit")
                    {
                        ((AmiData)ObjAvouchers).SaveFlag = SaveFlag;
                        ((AmiData)ObjAvouchers).WhereCondition = "  V_Id=" + ObjAvouchers.ID__V_Id + "";
                        // The edit saves over the row whose V_Id was stored in ObjAvouchers by
                        // Fill_ControlsWithData.
                        RetVal = objAVoucherDL.Save_TAdvance(ObjAvouchers);

                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Returns the form to new-entry mode, so the next save inserts rather than
                        // updates.
                        SaveFlag = "New";
                        ExpenseId = 0;
                    }

                // Runs after both save branches. It takes a fresh voucher number and reloads the
                // grid, so the saved row appears in the list.
                Clear_Controls();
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
        /// The rpt voucher rows for this machine's MacId are deleted first, so rows left from an
        /// earlier print are gone before the rows for Id are inserted. Then a viewer opens
        /// Voucher.rpt from the report path, with the MacId as its first item.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);

                char Transport = 'Y';
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "EXPENSE", Transport);

                string Name = "Voucher.rpt";
                ABM_6.Reports.Master.rptViewerCustomer RC = new ABM_6.Reports.Master.rptViewerCustomer();
                RC.ReportName = Name.ToString();
                RC.ReportPath = Program.oGlobal.RptPath;
                RC.ParameterFieldCount = 3;
                string[] param = new string[10];
                param[0] = Program.oGlobal.MacId.ToString();
                RC.item[0] = Program.oGlobal.MacId.ToString();
                RC.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every entry control into ObjAvouchers. A parse failure, for example on the
        /// amount, is caught here and leaves blnDataObjectSet false.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                blnDataObjectSet = false;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjAvouchers.UserId__V_UserId = Program.UserId;
                ObjAvouchers.Year__V_Year = Program.CurrentYear;
                ObjAvouchers.EntryType__V_EntryType = cmbTypeOfAdvance.Text.ToString();
                // The same parse as in btnSave_Click, so it holds for the same digit-only,
                // 5-character input.
                ObjAvouchers.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjAvouchers.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                // "TP" matches the type used by Validate_RcptNo, GetVchNo and the grid filter,
                // which keeps numbering and listing within this voucher type.
                ObjAvouchers.VoucherType__V_Type = "TP";
                // Only the date part is kept so the time of day is dropped. For
                // example, 05/03 at 14:35 is stored as 05/03 at 00:00.
                ObjAvouchers.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjAvouchers.Amount__V_Amt = Convert.ToDouble(txtAmt.Text);
                ObjAvouchers.Remarks__V_Remarks = txtRemarks.Text;
                // Defaults to empty. The cheque number is replaced only when the box has text.
                // Drawn On and Branch are overwritten just below from their boxes either way.
                ObjAvouchers.ChqNo__V_ChqNo = "";
                ObjAvouchers.DrawnOn__V_DrawnOn = "";
                ObjAvouchers.Branch__V_Branch = "";
                if (txtchqNo.Text != null && txtchqNo.Text.ToString() != "")
                {
                    ObjAvouchers.ChqNo__V_ChqNo = txtchqNo.Text.ToString();
                }
                // The cheque date is stored even when no cheque number is given. After
                // Clear_Controls it is that day's date.
                ObjAvouchers.ChqDate__V_ChqDate = dtpChqDate.Value.Date;
                ObjAvouchers.DrawnOn__V_DrawnOn = txtDrawnOn.Text.ToString();
                ObjAvouchers.Branch__V_Branch = txtBranch.Text.ToString();
                // A lookup left empty gives SelId 0. For example, a disabled petrol pump lookup
                // with nothing picked stores account id 0.
                ObjAvouchers.AccountId__V_AccId = alstPetrolPump.SelId;
                ObjAvouchers.Account2Id__V_Acc2Id = alstPartyName.SelId;
                ObjAvouchers.vehicleId__V_vehicleId = alstvehicleNo.SelId;
                ObjAvouchers.RefNo__V_RefNo = txtRefNo.Text;
                blnDataObjectSet = true;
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
        /// The list is cleared before items are added, so repeated calls from Clear_Controls do not
        /// pile up duplicates. The combo is a drop-down list, and its text starts at the first
        /// item.
        /// </summary>
        public void Fill_ComboTypeOfAdvance()
        {
            cmbTypeOfAdvance.Items.Clear();
            cmbTypeOfAdvance.Items.Add("3.PETROL PUMP DIESEL");
            cmbTypeOfAdvance.Items.Add("4.PETROL PUMP CASH");
            cmbTypeOfAdvance.Text = cmbTypeOfAdvance.Items[0].ToString();
        }

        /// <summary>
        /// The general clear runs first. The lookups, dates and combo are then reset by hand to
        /// known values. The grid columns are rebuilt before FillGV_New binds data to them.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme2016.ClearFormControls(this);
                alstPetrolPump.Clear();
                alstPetrolPump.SelId = 0;
                alstPetrolPump.SelText = "";
                alstPartyName.Clear();
                alstPartyName.SelId = 0;
                alstPartyName.SelText = "";
                alstvehicleNo.SelText = "";
                alstvehicleNo.SelId = 0;
                dtpChqDate.Value = DateTime.Now;
                dtpDate.Value = DateTime.Now;
                dtpDate.Focus();
                // Setting this text fires txtRcptNo_TextChanged, which fills txtRcptNumber for the
                // new number.
                txtRcptNo.Text = Convert.ToInt32(objAVoucherDL.GetVchNo("TP")).ToString();
                AddColumns();
                Fill_ComboTypeOfAdvance();
                // A form opened for an order keeps its preset, locked trailer after every clear.
                if (OrderId > 0)
                {
                    Fill_vehicleId();
                }
                // btnEdit_Click disables the grid group while a voucher is being edited, and this
                // turns it back on.
                gbWork1.Enabled = true;
                FillGV_New();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and the user-rights settings. The first Activated event applies both
        /// again.
        /// </summary>
        void frmAdvancePymtCALRIVIOOrder_Load(object sender, EventArgs e)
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
        /// Reads the voucher with V_Id equal to ExpenseId and uses only row 0. When no row comes
        /// back, dt.Rows[0] throws and the catch below shows the error, leaving the controls as
        /// they were.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                DataTable dt = new DataTable();
                ABM6_Voucher.Defination.Filter filter = new ABM6_Voucher.Defination.Filter();
                filter.EditId = (long)ExpenseId;

                objAVoucherDL.ReadALL_Advance(filter, ref dt);

                // MacId, Id and RecId go straight into ObjAvouchers, because they have no control.
                // The edit save then uses Id in its where condition.
                ObjAvouchers.MacId__V_MacId = int.Parse(dt.Rows[0]["V_MacId"].ToString());
                ObjAvouchers.ID__V_Id = long.Parse(dt.Rows[0]["V_Id"].ToString());
                ObjAvouchers.RecordId__V_RecId = long.Parse(dt.Rows[0]["V_RecId"].ToString());
                cmbTypeOfAdvance.Text = dt.Rows[0]["V_EntryType"].ToString();
                OrderId = Convert.ToInt64(dt.Rows[0]["V_OrderId"].ToString());
                // Setting the receipt number fires txtRcptNo_TextChanged, which computes a voucher
                // number text. The stored V_VoucherNo written two lines below replaces it, so that
                // order must stay.
                txtRcptNo.Text = dt.Rows[0]["V_VchNo"].ToString();
                txtOrderNo.Text = dt.Rows[0]["IM_InvoiceNo"].ToString();

                txtRcptNumber.Text = dt.Rows[0]["V_VoucherNo"].ToString();
                dtpDate.Value = Convert.ToDateTime(dt.Rows[0]["V_Date"].ToString());
                alstPetrolPump.SelId = Convert.ToInt32(dt.Rows[0]["V_AccId"].ToString());
                alstPetrolPump.SelText = dt.Rows[0]["AccName"].ToString();
                alstPartyName.SelId = Convert.ToInt32(dt.Rows[0]["V_Acc2Id"].ToString());
                alstPartyName.SelText = dt.Rows[0]["Acc2Name"].ToString();
                txtAmt.Text = dt.Rows[0]["V_Amt"].ToString();
                txtRemarks.Text = dt.Rows[0]["V_Remarks"].ToString();
                txtRefNo.Text = dt.Rows[0]["V_RefNo"].ToString();
                txtchqNo.Text = dt.Rows[0]["V_ChqNo"].ToString();
                // The cheque date is loaded only when there is a cheque number and the stored date
                // text is not "01/01/0001". Otherwise the picker keeps its current value.
                if (txtchqNo.Text != "")
                {
                    if (dt.Rows[0]["V_ChqDate"] != null && dt.Rows[0]["V_ChqDate"].ToString() != "01/01/0001")
                    {
                        dtpChqDate.Value = Convert.ToDateTime(dt.Rows[0]["V_ChqDate"].ToString());
                    }
                }
                txtBranch.Text = dt.Rows[0]["V_Branch"].ToString();
                txtDrawnOn.Text = dt.Rows[0]["V_DrawnOn"].ToString();
                alstvehicleNo.SelId = Convert.ToInt32(dt.Rows[0]["V_vehicleId"].ToString());
                alstvehicleNo.SelText = dt.Rows[0]["Vehice"].ToString();
                // "View" opens the voucher read-only. Any other mode re-enables entry and Save.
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

        void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        void label4_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Escape closes the form. Enter is turned into Tab through SendKeys, which moves focus to
        /// the next control.
        /// </summary>
        void frmAdvancePymtCALRIVIOOrder_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                    this.Close();
                if (e.KeyChar == (char)Keys.Enter)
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
        /// Trims spaces at both ends when focus leaves the box, so "  150 " becomes "150" before
        /// the save parses it.
        /// </summary>
        void txtAmt_Leave(object sender, EventArgs e)
        {
            try
            {
                string s = txtAmt.Text;
                s = s.TrimStart();
                s = s.TrimEnd();
                txtAmt.Text = s;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Trims the remark the same way as the amount, for example " paid " becomes "paid".
        /// </summary>
        void txtRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string s = txtRemarks.Text;
                s = s.TrimStart();
                s = s.TrimEnd();
                txtRemarks.Text = s;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the petrol pump list from the accounts in group GrpPetrolPump. Each item pairs
        /// the account name with its id, which becomes SelId. The list is placed relative to
        /// gbWork.
        /// </summary>
        void alstPetrolPump_ShowList()
        {
            try
            {
                string Grp = "";
                Grp = Program.oGlobal.GrpPetrolPump.ToString();

                alstPetrolPump.X_Axis = gbWork.Location.X + 350;
                alstPetrolPump.Y_Axis = gbWork.Location.Y + 110;
                alstPetrolPump.W_Width = 300;
                alstPetrolPump.H_Height = 350;

                List<ABM6_Account.Account> LstGet = new List<ABM6_Account.Account>();

                LstGet = Program.ObjAccountDL.ReadAllAccountByGroupNo(Grp, "", "","");

                List<AmisysItem> Itms = new List<AmisysItem>();

                int i = 0;
                for (i = 0; i < LstGet.Count; i++)
                {
                    Itms.Add(new AmisysItem(LstGet[i].Name__AM_AccName, LstGet[i].Id__AM_AccId));
                }
                this.alstPetrolPump.Items = Itms;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        void txtAmt_TextChanged(object sender, EventArgs e)
        {
        }

        void alstExpense_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Allows digits, backspace and one decimal point. For example, with "12.5" in the box a
        /// further '.' is rejected, but '7' and backspace still pass.
        /// </summary>
        void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt.Text.Contains('.'))
                {
                    // Convert.ToInt32(Keys.Back) is 8, the backspace character code, so deleting
                    // still works.
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == System.Convert.ToInt32(Keys.Back))
                        e.Handled = false;
                    else
                        e.Handled = true;
                }
                else
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == System.Convert.ToInt32(Keys.Back)) || e.KeyChar == '.')
                        e.Handled = false;
                    else
                        e.Handled = true;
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
        /// Runs the one-time setup on the first activation only. It sets the theme and rights,
        /// makes btnCancel the form's Cancel button so Escape closes the form, and maximizes the
        /// window.
        /// </summary>
        void frmAdvancePymtCALRIVIOOrder_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivatedOnce)
                    return;
                blnActivatedOnce = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                dtpDate.Focus();
                this.CancelButton = btnCancel;
                dtpDate.Value = System.DateTime.Now;
                dtpDate.Focus();
                this.WindowState = FormWindowState.Maximized;
                // Activated runs every time the form regains focus. Only the first time does it
                // clear the entry, take a fresh voucher number and load the grid, so anything
                // typed and not saved is kept.
                Clear_Controls();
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
        /// The columns are cleared and set again from the "AdvanceThirdPaymentNewList" layout. With
        /// AutoGenerateColumns off, binding shows only those columns.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("AdvanceThirdPaymentNewList", ref dataGridView1, "N");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // This keeps a trailing blank row. FillGV_New writes the amount total into it, and
                // Edit and Delete skip it.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Converts the typed number into the voucher number text shown beside it. Empty input
        /// clears that box instead. The digit-only key filter and the 5-character limit keep
        /// Convert.ToInt32 within range.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if(txtRcptNo.Text!="")
                {
                int i = Convert.ToInt32(txtRcptNo.Text.ToString());
                txtRcptNumber.Text = objAVoucherDL.GetVoucherNumber(i);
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
        /// Each key press in the box opens the Drawn On pick list from keyword group 14. A letter
        /// key from A to Z, key values 65 to 90, becomes the starting search text; for example,
        /// pressing D passes "D". The chosen item's text fills the box, and Tab moves on.
        /// </summary>
        private void txtDrawnOn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem Itm;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Drawn On";
                frm.intKeyNo = 14;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>(); Lst = Program.ObjKeywordDL.FillList(14);
                List<AmisysItem> objItems = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++) { objItems.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].GrpNo__Z_GrpNo)); }
                frm.Myitems = objItems; frm.X_Axis = this.gbWork.Location.X + 475; frm.Y_Axis = this.gbWork.Location.Y; frm.W_Width = 250; frm.H_Height = 350; frm.ShowDialog(); Itm = frm.SelItem; frm.Dispose();
                txtDrawnOn.Text = Itm.Text;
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
        /// Works like the Drawn On handler, but uses keyword group 13 and places the list further
        /// right, at gbWork plus 600.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem Itm;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Branch";
                frm.intKeyNo = 13;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>(); Lst = Program.ObjKeywordDL.FillList(13);
                List<AmisysItem> objItems = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++) { objItems.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].GrpNo__Z_GrpNo)); }
                frm.Myitems = objItems; frm.X_Axis = this.gbWork.Location.X + 600; frm.Y_Axis = this.gbWork.Location.Y; frm.W_Width = 250; frm.H_Height = 350; frm.ShowDialog(); Itm = frm.SelItem; frm.Dispose();
                txtBranch.Text = Itm.Text;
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
        /// Only digits and backspace reach the receipt number box. This keeps the int parses in the
        /// save and TextChanged handlers valid.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == System.Convert.ToInt32(Keys.Back))
                    e.Handled = false;
                else
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the trailer list through ReadAll_vehicle for vehicleId. Each row shows V_No and
        /// uses V_Id as the value. The list is placed under the control, offset by its group boxes.
        /// </summary>
        public void alstvehicleNo_ShowList()
        {
            alstvehicleNo.X_Axis = gbWork.Left + gbMain.Left + alstvehicleNo.Location.X;
            alstvehicleNo.Y_Axis = alstvehicleNo.Location.Y;
            alstvehicleNo.W_Width = alstvehicleNo.Width;
            alstvehicleNo.H_Height = 200;
            DataTable dt = new DataTable();
            Program.ObjAccountDL.ReadAll_vehicle(ref dt, this.vehicleId);
            alstvehicleNo.FilterFlag = "V";
            alstvehicleNo.DisplayMember = "V_No";
            alstvehicleNo.ValueMember = "V_Id";
            alstvehicleNo.dt = dt;
        }

        /// <summary>
        /// Presets the trailer and the order number from the public fields and disables the trailer
        /// lookup, so the user cannot change it for this order.
        /// </summary>
        public void Fill_vehicleId()
        {
            alstvehicleNo.SelId = this.vehicleId;
            alstvehicleNo.SelText = this.vehicleName;
            txtOrderNo.Text = this.OrderNo.ToString();
            alstvehicleNo.Enabled = false;
        }

        /// <summary>
        /// Clears the global selected ids and puts a fresh form in Program.frmZAdvancePaymentNew.
        /// The next open then starts with blnActivatedOnce false and runs the first-activation
        /// setup again.
        /// </summary>
        void frmAdvancePymtCALRIVIOOrder_FormClosed(object sender, FormClosedEventArgs e)
        {

            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZAdvancePaymentNew = new frmAdvancePymtCALRIVIOOrder();
        }
        private void cmbTypeOfAdvance_SelectedIndexChanged(object sender, EventArgs e)
        { }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // The last grid row is the blank row that carries the total, so Edit does nothing on
            // it.
            if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
            {
                int RowIndex = dataGridView1.CurrentRow.Index;
                // Reads the V_Id cell of the current row and loads that voucher in Edit mode. The
                // grid group stays disabled until Save or Cancel runs Clear_Controls.
                ExpenseId = long.Parse(dataGridView1["V_Id", RowIndex].Value.ToString());
                SaveFlag = "Edit";
                Fill_ControlsWithData();
                gbWork1.Enabled = false;
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Skips the total row, as Edit does, then asks for confirmation before deleting.
            if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
            {
                DialogResult Ans = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (Ans)
                {
                    case DialogResult.Yes:
                        Delete_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
            }
        }

        /// <summary>
        /// Validate_Delete_AdvanceOrder returning true blocks the delete with a warning. Otherwise
        /// the voucher is deleted together with OrderId and type "TP", and the grid is reloaded.
        /// The entry fields are left as they are.
        /// </summary>
        public void Delete_Function()
        {
            try
            {
                int RowIndex = dataGridView1.CurrentRow.Index;
                long Vid = long.Parse(dataGridView1["V_Id", RowIndex].Value.ToString());
                bool blnIsExist = objAVoucherDL.Validate_Delete_AdvanceOrder(Vid, "TP");
                if (blnIsExist == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                objAVoucherDL.Delete_TPAdvancePayment(Vid,OrderId,"TP");
                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                FillGV_New();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Reloads the "TP" vouchers into the shared table and binds them to the grid. It then
        /// writes the amount total into the last row and colors that row. For example, rows of 100
        /// and 250.5 give 350.5 there.
        /// </summary>
        public void FillGV_New()
        {
            try
            {
                ObjInvoiceFilter.InvType = "TP";
                objAVoucherDL.ReadALL_Advance(ObjInvoiceFilter, ref dt);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                if (dt.Rows.Count > 0)
                {
                    // Compute gives DBNull when no V_Amt value exists, and DBNull's text is empty,
                    // so the total is written only when there is a sum.
                    if (dt.Compute("Sum(V_Amt)", "") != null && dt.Compute("Sum(V_Amt)", "").ToString() != "")
                    {
                        dataGridView1["V_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_Amt)", "");
                    }
                }
                dataGridView1.Focus();
                // The last grid row gets the program's total-row colors even when the table is
                // empty.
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
        /// Drops any edit in progress and returns to a new entry with a fresh voucher number.
        /// </summary>
        private void btnCancel1_Click(object sender, EventArgs e)
        {
            SaveFlag = "New";
            Clear_Controls();
        }

        /// <summary>
        /// A double-click does the same as the Edit button, including skipping the total row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            btnEdit_Click(sender, e);
        }

        /// <summary>
        /// Builds the party list from the accounts in group GrpSupplierExpense, in the same way and
        /// at the same position as the petrol pump list.
        /// </summary>
        private void alstPartyName_ShowList()
        {
            string Grp = "";
            Grp = Program.oGlobal.GrpSupplierExpense.ToString();

            alstPartyName.X_Axis = gbWork.Location.X + 350;
            alstPartyName.Y_Axis = gbWork.Location.Y + 110;
            alstPartyName.W_Width = 300;
            alstPartyName.H_Height = 350;

            List<ABM6_Account.Account> LstGet = new List<ABM6_Account.Account>();

            LstGet = Program.ObjAccountDL.ReadAllAccountByGroupNo(Grp, "", "","");

            List<AmisysItem> Itms = new List<AmisysItem>();

            int i = 0;
            for (i = 0; i < LstGet.Count; i++)
            {
                Itms.Add(new AmisysItem(LstGet[i].Name__AM_AccName, LstGet[i].Id__AM_AccId));
            }
            this.alstPartyName.Items = Itms;
        }
    }
}
