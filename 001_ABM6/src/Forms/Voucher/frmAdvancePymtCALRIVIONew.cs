/*
 * Records an advance payment voucher of type "AP" against a chosen vehicle and the first order
 * listed for that vehicle, and reopens a stored voucher for edit or view. The first activation
 * clears the form, fetches the next voucher number and fills the advance-type list. Choosing a
 * type decides which account group the party picker lists, whether the payment-account combo is
 * enabled and which cash or bank accounts it holds; the bank group's visibility then follows the
 * chosen payment account. Choosing a vehicle rebuilds the grid and loads its orders. Saving runs
 * ValidateNew, the amount and voucher-number checks, then Set_DataObject copies the controls into
 * ObjAvouchers before the data layer saves it. An edit relies on Fill_ControlsWithData having
 * stored the record ids in that same ObjAvouchers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using IxveRix.DataLayer;
namespace ABM_6.Forms.Voucher
{
    public partial class frmAdvancePymtCALRIVIONew : Form
    {
        /// <summary>
        /// Single-digit code of the chosen advance type, set by
        /// cmbTypeOfAdvance_SelectedIndexChanged and read by alstExpense_ShowList to pick which
        /// account group the picker lists; empty until a type is chosen, and "1" maps to no group
        /// there.
        /// </summary>
        public string strType = "";

        /// <summary>
        /// Advance voucher data layer: supplies the next voucher number, the formatted voucher
        /// number, the duplicate check, the read for edit and the save.
        /// </summary>
        private AdvanceVoucherDL objAVoucherDL = new AdvanceVoucherDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Voucher being built. Set_DataObject replaces it for a new entry but reuses it on edit,
        /// so the ids that Fill_ControlsWithData stores in it (V_Id, RecId, MacId) survive into the
        /// update and its V_Id condition.
        /// </summary>
        private vouchersAdvance ObjAvouchers = new vouchersAdvance();
       
        /// <summary>
        /// Compared with "New", "Edit" and "View": New saves and clears for another entry, Edit
        /// saves with a V_Id condition and closes, and View disables the work area and the Save
        /// button when data is loaded. With any other value btnSave_Click validates and builds the
        /// object, saves nothing, then clears.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Table that FillGV passes by ref to the order read and then binds to the grid;
        /// Fill_ControlsWithData and alstvehicleNo_ShowList use local tables of the same name
        /// instead.
        /// </summary>
        private DataTable dt = new DataTable();
        public string Dateflag = "F";

        /// <summary>
        /// Order data layer, used only by FillGV to list the orders for the selected vehicle.
        /// </summary>
        private OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Id of the voucher to load: Fill_ControlsWithData passes it as the filter's EditId, and
        /// btnSave_Click passes it to Validate_RcptNo with the voucher number. It stays 0 unless
        /// set from outside.
        /// </summary>
        public long ExpenseId;
     
        /// <summary>
        /// Only builds the controls; data loading waits for the first Activated event, which calls
        /// Clear_Controls.
        /// </summary>
        public frmAdvancePymtCALRIVIONew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks the header fields in screen order and stops at the first failure, showing a
        /// message and moving focus to that control, so one problem is reported per Save click. It
        /// also returns false when a check itself throws.
        /// </summary>
        private Boolean ValidateNew()
        {
            try
            {
                Boolean Flag = true;

                // Empty text and "0" are rejected. txtRcptNo_KeyPress blocks keys other than
                // digits and backspace as they are typed, and "00" passes this test because only
                // the exact text "0" is compared.
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRcptNo.Focus();
                    return Flag = false;
                }

                // Drops the last character of the party label for the message, e.g. "Petrol Pump:"
                // becomes "Petrol Pump", giving "Please Select Petrol Pump". An empty label gives
                // a length of -1, which throws into the catch and returns false.
                string RemoveLastCharacter = lblAccName.Text.Substring(0, (lblAccName.Text.Length - 1));

                // The party is required only while the picker is enabled. Office cash and HP card
                // disable it, and HP card presets SelId to the default card instead, so both types
                // pass with an empty SelText.
                if (alstExpense.SelText == "" && alstExpense.Enabled == true)
                {
                    MessageBox.Show("Please Select " + RemoveLastCharacter, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstExpense.Focus();
                    return Flag = false;
                }
                // Both a display text and a non-zero id are needed; either one missing fails the
                // check.
                if (alstvehicleNo.SelText == "" || alstvehicleNo.SelId == 0)
                {
                    MessageBox.Show("Please Select Trailor No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstvehicleNo.Focus();
                    return Flag = false;
                }
                // A grid count of exactly one is treated as no order chosen. Set_DataObject later
                // takes the order id from the first row's IM_Id cell, so the first listed row is
                // the order the voucher is booked against.
                if (dataGridView1.Rows.Count == 1)
                {
                    MessageBox.Show("Please Select Order", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dataGridView1.Focus();
                    return Flag = false;
                }
                // A payment account is demanded only while the combo is enabled, which the type
                // handler does for office cash, third party, client and the 5 and 8 codes; HP card
                // and petrol pump types disable it.
                if (cmbPymtType.Enabled == true)
                {
                    if (cmbPymtType.Text == "")
                    {
                        MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        cmbPymtType.Focus();
                        return Flag = false;
                    }
                }

                // Validate_Date_License fills strresult with the message to show when the entry
                // date fails, and that text is shown as returned.
                string strresult = "";
                if (LorraTor.MyString.Validate_Date_License(this.dtpDate.Value, ref strresult) == false)
                {
                    MessageBox.Show(strresult, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return Flag = false;
                }

                return Flag;

            }
            catch (Exception ex)
            {
                // Any exception is shown, logged and counted as a failed validation, so
                // btnSave_Click stops.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                
                return false;
            }

        }
        /// <summary>
        /// Save pipeline, where each step returns early on failure: ValidateNew, amount greater
        /// than zero, duplicate voucher number check, Set_DataObject, then the data-layer Save. A
        /// new voucher leaves the form open and cleared for the next entry, while an edited one
        /// closes the form.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                Int64 rows1= 0;

                 if(ValidateNew()==false)
                {return;}
                
                 // Empty text and values of zero or less are refused, e.g. "0.00" converts to 0
                 // and is rejected. Text that does not convert, such as a lone ".", throws a
                 // FormatException and ends in the catch below without saving.
                 if (txtAmt.Text.Length > 0)
                 {
                     if (System.Convert.ToDouble(txtAmt.Text.ToString()) <= 0)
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

                 // txtRcptNo accepts at most five characters, so the parsed number is at most
                 // 99999 and fits an int.
                 int result = int.Parse(txtRcptNo.Text.ToString());

                 // A false result means the number is already used for type "AP" and the save
                 // stops. ExpenseId is passed along with it and is 0 for a fresh entry.
                 bool flag = objAVoucherDL.Validate_RcptNo(result, this.ExpenseId, "AP");
               
                 if (flag == false)
                 {
                     MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                     txtRcptNo.Focus();
                     return;
                 } 

                 // Set_DataObject reports and swallows its own errors, so the flag is the only way
                 // this method learns that building the voucher failed.
                 Set_DataObject();
                 if (DataObjectFailed)
                 {
                     return;
                 }


                // In both branches the form's SaveFlag is copied onto the voucher before Save, so
                // the flag travels with the object into the data layer.
                if (SaveFlag == "New")
                {
                    ((AmiData)ObjAvouchers).SaveFlag = this.SaveFlag;
                   rows1= objAVoucherDL.Save(ObjAvouchers);
                    LogMessage = "Record Saved Successfully ";
                   MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                   
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
                else if (SaveFlag == "Edit")
                {
                    ((AmiData)ObjAvouchers).SaveFlag = this.SaveFlag;
                    ((AmiData)ObjAvouchers).WhereCondition = "  V_Id=" + ObjAvouchers.ID__V_Id;
                    // The V_Id condition set just above comes from the id that
                    // Fill_ControlsWithData stored. After the update the form closes and returns,
                    // skipping Clear_Controls and the end log.
                    rows1 = objAVoucherDL.Save(ObjAvouchers);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    
                    this.Close();
                    return;
                }

                // Reached only after a new save. Clear_Controls fetches the next voucher number,
                // so consecutive entries do not reuse the saved one.
                this.Clear_Controls();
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
        /// Copies every control into ObjAvouchers. A failure at any step leaves the object partly
        /// filled, sets DataObjectFailed and shows the error; callers must check the flag because
        /// no exception escapes.
        /// </summary>
        public void Set_DataObject()
        {
            DataObjectFailed = false;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (SaveFlag == "New")
                {
                    // Edit keeps the existing object so that its ids from Fill_ControlsWithData
                    // remain.
                    ObjAvouchers = new vouchersAdvance();
                }
                ObjAvouchers.UserId__V_UserId = Program.UserId;
                ObjAvouchers.Year__V_Year = Program.CurrentYear;
                // The entry type is stored as the combo's full text with its prefix, e.g. "2.HP
                // CARD".
                ObjAvouchers.EntryType__V_EntryType = cmbTypeOfAdvance.Text.ToString();
                // The number and its formatted companion come from the two receipt boxes.
                // txtRcptNumber was filled by txtRcptNo_TextChanged, or from the stored record
                // when editing.
                ObjAvouchers.VchNo__V_VchNo = System.Int32.Parse(txtRcptNo.Text);
                ObjAvouchers.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjAvouchers.VoucherType__V_Type = "AP";
                // Taking the date part removes the time of day, whatever the current culture.
                ObjAvouchers.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjAvouchers.Amount__V_Amt = System.Convert.ToDouble(txtAmt.Text);
                ObjAvouchers.Remarks__V_Remarks = txtRemarks.Text;
                // The cheque fields start empty and are overwritten below: the cheque number only
                // when one was typed, and drawn-on and branch with whatever the boxes hold, even
                // while the bank group is hidden.
                ObjAvouchers.ChqNo__V_ChqNo = "";
                ObjAvouchers.DrawnOn__V_DrawnOn = "";
                ObjAvouchers.Branch__V_Branch = "";

                if (txtchqNo.Text != null && txtchqNo.Text.ToString() != "")
                {
                    ObjAvouchers.ChqNo__V_ChqNo = txtchqNo.Text.ToString();
                }
               
                // The cheque date is always stored, even for cash payments, as the picker's date
                // without its time.
                ObjAvouchers.ChqDate__V_ChqDate = dtpChqDate.Value.Date;

                ObjAvouchers.DrawnOn__V_DrawnOn = txtDrawnOn.Text.ToString();
                ObjAvouchers.Branch__V_Branch = txtBranch.Text.ToString();

                // For HP card, SelId holds the default card set by the type handler. Office cash
                // leaves it at 0, because the handler resets it and disables the picker.
                ObjAvouchers.AccountId__V_AccId = this.alstExpense.SelId;
                ObjAvouchers.vehicleId__V_vehicleId = alstvehicleNo.SelId;
                // The order id is read from the IM_Id cell of the first grid row. A missing row or
                // column throws here, and DataObjectFailed then stops the save.
                ObjAvouchers.OrderId__V_OrderId = Int64.Parse(dataGridView1["IM_Id", 0].Value.ToString());

                if (cmbPymtType.Enabled == true)
                {
                    // Acc2Id is set only when the combo is enabled and bound. Otherwise
                    // it keeps its default, because a new voucher starts from a fresh object.
                    if (cmbPymtType.SelectedValue != null)
                    {
                        // SelectedValue is the am_accid of the bound row, parsed as Int64.
                        ObjAvouchers.Account2Id__V_Acc2Id = System.Int64.Parse(cmbPymtType.SelectedValue.ToString()); 
                    }
                }

                ObjAvouchers.RefNo__V_RefNo = txtRefNo.Text;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                DataObjectFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                
            }
        }

        /// <summary>
        /// Lists six advance types whose leading digit drives
        /// cmbTypeOfAdvance_SelectedIndexChanged; the codes present are 1, 2, 3, 4, 6 and 7.
        /// </summary>
        public void Fill_ComboTypeOfAdvance()
        {
            cmbTypeOfAdvance.Items.Clear();
            cmbTypeOfAdvance.Items.Add("1.OFFICE CASH");
            cmbTypeOfAdvance.Items.Add("2.HP CARD");
            cmbTypeOfAdvance.Items.Add("3.PETROL PUMP DIESEL");
            cmbTypeOfAdvance.Items.Add("4.PETROL PUMP CASH");
            cmbTypeOfAdvance.Items.Add("6.THIRD PARTY ADVANCE");
            cmbTypeOfAdvance.Items.Add("7.CLIENT ADVANCE");
            // Setting Text to the first entry selects it in this drop-down list, which raises
            // SelectedIndexChanged and configures the form for office cash.
            cmbTypeOfAdvance.Text = cmbTypeOfAdvance.Items[0].ToString();
        }
        /// <summary>
        /// Resets the form for a new voucher. Generic clearing runs first, then the pickers and
        /// dates, then the next voucher number and an empty grid; the type list is filled last, so
        /// its default selection re-applies the office-cash settings to the cleared controls.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme2016.ClearFormControls(this);
                // Both pickers are reset in id and text, because ValidateNew tests SelText as well
                // as SelId.
                alstExpense.Clear();
                alstExpense.SelId = 0;
                alstExpense.SelText = "";

                alstvehicleNo.Clear();
                alstvehicleNo.SelId = 0;
                alstvehicleNo.SelText = ""; 

                dtpChqDate.Value = System.DateTime.Now;
                dtpDate.Value = System.DateTime.Now;
                dtpDate.Focus();
                // GetVchNo("AP") gives the next number for this voucher type. Assigning it raises
                // txtRcptNo_TextChanged, which fills the formatted number beside it.
                txtRcptNo.Text = (System.Convert.ToInt32(objAVoucherDL.GetVchNo("AP"))).ToString();
                AddColumns();
                Fill_ComboTypeOfAdvance();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Binds the payment-account combo to the accounts of the groups chosen by Flag: "5" lists
        /// the bank and cash groups as comma-joined ids, and "1", "6", "7" and "8" list cash only.
        /// Any other flag, such as "2" or "3", leaves the combo unbound and empty.
        /// </summary>
        public void fill_comboPaymentType(string Flag)
        {
            try
            {
                // Unbinding first drops the previous type's accounts, so a flag with no group
                // leaves nothing selectable.
                cmbPymtType.DataSource = null;

                string grpNo = "";
                if (Flag == "5")
                {
                    grpNo = Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString();
                }
                else if (Flag == "1" || Flag == "6" || Flag == "7" || Flag == "8")
                {
                    grpNo = Program.oGlobal.GrpCash.ToString();
                }

                if (grpNo.Length > 0)
                {
                    DataTable dt1 = new DataTable();
                    Program.ObjAccountDL.ReadAllAccountByGroupNo_Datatable(0, grpNo, "", "0", ref dt1);

                    // DisplayMember and ValueMember are set before DataSource, so the binding uses
                    // these columns from the start. Binding changes the selection, which raises
                    // cmbPymtType_SelectedIndexChanged and shows or hides the bank group for the
                    // first account.
                    this.cmbPymtType.DisplayMember = "am_accname";
                    this.cmbPymtType.ValueMember = "am_accid";
                    this.cmbPymtType.DataSource = dt1;
                    if (dt1.Rows.Count > 0)
                    {
                        cmbPymtType.Text = cmbPymtType.Items[0].ToString();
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
        /// Applies the theme and the user's rights; the first activation applies both again.
        /// </summary>
        private void frmAdvancePymtCALRIVIONew_Load(object sender, EventArgs e)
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
        /// Loads the voucher whose id is ExpenseId into the controls and keeps its ids in
        /// ObjAvouchers for a later update. Only the first row of the result is used, and with no
        /// rows the first access throws and the catch reports it.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                DataTable dt = new DataTable();

                Filter ObjFilter = new Filter();
                ObjFilter.EditId = ExpenseId;
                // The voucher is booked against an order: 1 reads it whatever its order (ReadALL_Advance).
                ObjFilter.OrderId = 1;

                objAVoucherDL.ReadALL_Advance(ObjFilter, ref dt);
                // These three ids are the ones Set_DataObject keeps on edit, and V_Id becomes the
                // update's condition in btnSave_Click.
                ObjAvouchers.MacId__V_MacId = int.Parse(dt.Rows[0]["V_MacId"].ToString());
                ObjAvouchers.ID__V_Id = long.Parse(dt.Rows[0]["V_Id"].ToString());
                ObjAvouchers.RecordId__V_RecId = long.Parse(dt.Rows[0]["V_RecId"].ToString());
               
                // The type is set before the party account because a changed type raises
                // cmbTypeOfAdvance_SelectedIndexChanged, which clears alstExpense and rebinds the
                // payment combo. The loaded account and payment name are written after that so
                // they are kept.
                cmbTypeOfAdvance.Text = dt.Rows[0]["V_EntryType"].ToString();

                // Setting the receipt number raises txtRcptNo_TextChanged, which asks the data
                // layer for a formatted number. The stored V_VoucherNo is written right after, so
                // it is the value that remains.
                txtRcptNo.Text = dt.Rows[0]["V_VchNo"].ToString();
                txtRcptNumber.Text = dt.Rows[0]["V_VoucherNo"].ToString();
                dtpDate.Value = Convert.ToDateTime(dt.Rows[0]["V_Date"].ToString());
                alstExpense.SelId = System.Convert.ToInt32(dt.Rows[0]["V_AccId"].ToString());
                alstExpense.SelText = dt.Rows[0]["AccName"].ToString();

                // A missing Acc2Name arrives as DBNull, whose ToString() gives an empty string.
                if (dt.Rows[0]["Acc2Name"] != null)
                {
                    cmbPymtType.Text = dt.Rows[0]["Acc2Name"].ToString();
                }

                txtAmt.Text = dt.Rows[0]["V_Amt"].ToString();
                txtRemarks.Text = dt.Rows[0]["V_Remarks"].ToString();
                txtRefNo.Text = dt.Rows[0]["V_RefNo"].ToString();
                txtchqNo.Text = dt.Rows[0]["V_ChqNo"].ToString();
                // The cheque date is restored only when there is a cheque number and the stored
                // date's text differs from "01/01/0001"; otherwise the picker keeps its current
                // value.
                if (txtchqNo.Text != "")
                {
                    if (dt.Rows[0]["V_ChqDate"] != null)
                    {
                        if (dt.Rows[0]["V_ChqDate"].ToString() != "01/01/0001")
                            dtpChqDate.Value = Convert.ToDateTime(dt.Rows[0]["V_ChqDate"].ToString());
                    }
                   
                }
                txtBranch.Text = dt.Rows[0]["V_Branch"].ToString();
                txtDrawnOn.Text = dt.Rows[0]["V_DrawnOn"].ToString();
                alstvehicleNo.SelId = System.Int32.Parse(dt.Rows[0]["V_vehicleId"].ToString());
                alstvehicleNo.SelText = dt.Rows[0]["Vehice"].ToString();

                // "View" locks the whole work group and the Save button; any other flag enables
                // them again.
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
        /// Esc (27) makes btnCancel the form's cancel button, and Enter (13) is sent on as Tab, so
        /// Enter moves focus to the next control.
        /// </summary>
        private void frmAdvancePymtCALRIVIONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    this.CancelButton = this.btnCancel;
                }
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
        /// Removes surrounding whitespace before Save converts the text, e.g. "  125.50 " becomes
        /// "125.50"; TrimStart followed by TrimEnd has the same effect as Trim.
        /// </summary>
        private void txtAmt_Leave(object sender, EventArgs e)
        {
            try
            {
                string chalText = txtAmt.Text;

                chalText = chalText.TrimStart();
                chalText = chalText.TrimEnd();

                txtAmt.Text = chalText;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void txtRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string chalText = txtRemarks.Text;

                chalText = chalText.TrimStart();
                chalText = chalText.TrimEnd();

                txtRemarks.Text = chalText;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the picker opens. It maps strType to account group ids: card for 2, petrol
        /// pump for 3 and 4, driver for 5, worker for 6, customer for 7, and supplier plus agent
        /// for 8. It then loads those accounts as name/id items. For "1" or an empty strType the
        /// group text stays empty.
        /// </summary>
        private void alstExpense_ShowList()
        {
            try
            {
                string strGroup = "";

                if (strType == "2")
                {
                    strGroup = Program.oGlobal.GrpCard.ToString();
                }
                else if (strType == "3" || strType == "4")
                {
                    strGroup = Program.oGlobal.GrpPetrolPump.ToString();
                }
                else if (strType == "5")
                {
                    strGroup = Program.oGlobal.GrpDriver.ToString();
                }
                else if (strType == "6")
                {
                    strGroup = Program.oGlobal.GrpWorker.ToString();
                }
                else if (strType == "8")
                {
                    strGroup = Program.oGlobal.GrpSupplier.ToString() + "," + Program.oGlobal.GrpAgent;
                }
                else if(strType == "7")
                {
                    strGroup = Program.oGlobal.GrpCustomer.ToString();
                }
                
                // The popup is placed at fixed offsets from gbWork and is 300 wide and 350 high.
                alstExpense.X_Axis = this.gbWork.Location.X + 350;
                alstExpense.Y_Axis = this.gbWork.Location.Y + 110;
                alstExpense.W_Width = 300;
                alstExpense.H_Height = 350;

                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();

                lst = Program.ObjAccountDL.ReadAllAccountByGroupNo(strGroup, "", "", "");

                List<AmisysItem> ls = new List<AmisysItem>();

                for (int i = 0; i < lst.Count; i++)
                {
                    ls.Add(new AmisysItem(lst[i].Name__AM_AccName, lst[i].Id__AM_AccId));
                }
                alstExpense.Items = ls;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace (8) and a single decimal point; once the text holds a '.',
        /// another '.' is refused. Typing "12.5" works, a second '.' after it is dropped, and
        /// letters are always dropped.
        /// </summary>
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                        e.Handled = true;
                    else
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
        /// Setup runs on the first activation only: theme, rights, Esc cancel button, today's date
        /// and a maximised window, then Clear_Controls. FormActivated stays true for this instance,
        /// and closing the form creates a new instance, so the next opening starts the setup again.
        /// </summary>
        private void frmAdvancePymtCALRIVIONew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (FormActivated)
                {
                    return;
                }
                FormActivated = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                dtpDate.Focus();
                this.CancelButton = this.btnCancel;
                dtpDate.Value = DateTime.Now;
                dtpDate.Focus();
                WindowState = FormWindowState.Maximized;

                // Activated fires each time the form regains focus, not just once, so this runs
                // only on the first activation and later returns keep the entered fields.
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
        /// The bank group is hidden first and shown only when the selected account's id differs
        /// from the global cash account. The id is parsed to Int64 and back to text before it is
        /// compared with cashAcc's text: with cashAcc 12, selecting 12 hides the group and
        /// selecting 15 shows it. With no selection the group stays hidden.
        /// </summary>
        private void cmbPymtType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                GrpBank.Visible = false;

                if (cmbPymtType.SelectedValue != null)
                {
                    string str = (System.Int64.Parse(cmbPymtType.SelectedValue.ToString())).ToString();

                    if (Program.oGlobal.cashAcc.ToString() == str)
                    {
                        GrpBank.Visible = false;
                    }
                    else
                    {
                        GrpBank.Visible = true;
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
        /// Clears the columns and the binding, then lets SetGridViewList build the columns for the
        /// "DBAdvanceSalesOrderList" layout. With AutoGenerateColumns off, FillGV's later binding
        /// shows only these configured columns, so the IM_Id column read by Set_DataObject must be
        /// among them.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.DataSource = null;

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("DBAdvanceSalesOrderList", ref dataGridView1, "F");

                dataGridView1.AllowUserToDeleteRows = false;

                dataGridView1.AutoGenerateColumns = false;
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
        /// Reads the orders for the selected vehicle into dt, passing its SelId as TransportId with
        /// Flag "F". It then binds dt to the grid and styles the last row.
        /// </summary>
        public void FillGV()
        {
            try
            {
                InvoiceFilter ObjFilter = new InvoiceFilter();
                ObjFilter.Flag = "F";
                ObjFilter.TransportId = this.alstvehicleNo.SelId;
                ObjFilter.OrderByFlag = "";
                
                // The shared field dt is filled here and bound to the grid.
                // ReadALL_SalesOrder_CALRIVIO receives it by ref.
                ObjOrderDL.ReadALL_SalesOrder_CALRIVIO(ObjFilter, ref dt);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Colours the last grid row with the program-wide last-row colours. On an empty grid the
        /// index is -1, and the exception it raises is swallowed without a message.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                dataGridView1.Focus();

                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Keeps txtRcptNumber in step with the typed number: any non-empty text is converted and
        /// passed to GetVoucherNumber, so typing "42" shows what the data layer returns for 42, and
        /// empty text empties the box. Text that does not convert ends in the catch.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtRcptNo.Text != "")
                {
                    int result = System.Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = objAVoucherDL.GetVoucherNumber(result);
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
        /// A key pressed in the box opens a keyword list (keyword group 14) in place of typing. A
        /// letter key A–Z, with key values 65–90, is passed as the starting search text, e.g. D
        /// gives "D". The chosen item's text replaces the box, and Tab then moves focus on.
        /// </summary>
        private void txtDrawnOn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem itm = new AmisysItem();

                ABM_6.MDI.frmList flist = new ABM_6.MDI.frmList();
                flist.strKeyCode = "Drawn On";
                flist.intKeyNo = 14;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    flist.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
            
                lst = Program.ObjKeywordDL.FillList(14);

                List<Weldano.AmisysItem> ls = new List<Weldano.AmisysItem>();

                for (int ii = 0; ii < lst.Count; ii++)
                {
                    ls.Add(new Weldano.AmisysItem(lst[ii].KeyValue__Z_KeyValue, lst[ii].GrpNo__Z_GrpNo));
                }

                flist.Myitems = ls;
                flist.X_Axis = this.gbWork.Location.X + 475; ;
                flist.Y_Axis = this.gbWork.Location.Y;
                flist.W_Width = 250;
                flist.H_Height = 350;
                // The list is shown modally, so SelItem is read only after it closes, and the list
                // form is disposed right after.
                flist.ShowDialog();

                itm = flist.SelItem;
                flist.Dispose();

                txtDrawnOn.Text = itm.Text;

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
        /// Works like txtDrawnOn_KeyDown but uses keyword group 13 and places the list at offset
        /// 600 instead of 475.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem itm = new AmisysItem();

                ABM_6.MDI.frmList flist = new ABM_6.MDI.frmList();
                flist.strKeyCode = "Branch";
                flist.intKeyNo = 13;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    flist.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
              
                lst = Program.ObjKeywordDL.FillList(13);

                List<Weldano.AmisysItem> ls = new List<Weldano.AmisysItem>();

                for (int ii = 0; ii < lst.Count; ii++)
                {
                    ls.Add(new Weldano.AmisysItem(lst[ii].KeyValue__Z_KeyValue, lst[ii].GrpNo__Z_GrpNo));
                }

                flist.Myitems = ls;
                flist.X_Axis = this.gbWork.Location.X + 600; 
                flist.Y_Axis = this.gbWork.Location.Y;
                flist.W_Width = 250;
                flist.H_Height = 350;
                flist.ShowDialog();

                itm = flist.SelItem;
                flist.Dispose();

                txtBranch.Text = itm.Text;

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
        /// Only digits and backspace (8) get through, which, together with MaxLength 5, keeps the
        /// int.Parse in btnSave_Click within range.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions the popup by adding the left edges of gbWork and gbMain to the control's X,
        /// then loads all vehicles with V_No shown and V_Id as the value. The local dt hides the
        /// field of the same name, so the order grid's table is left untouched.
        /// </summary>
        private void alstvehicleNo_ShowList()
        {
            alstvehicleNo.X_Axis = gbWork.Left + gbMain.Left + alstvehicleNo.Location.X;
            alstvehicleNo.Y_Axis = this.alstvehicleNo.Location.Y;
            alstvehicleNo.W_Width = this.alstvehicleNo.Width;
            alstvehicleNo.H_Height = 200;

            DataTable dt = new DataTable();

            Program.ObjAccountDL.ReadAll_vehicle(ref dt, 0);

            alstvehicleNo.FilterFlag = "V";
            alstvehicleNo.DisplayMember = "V_No";
            alstvehicleNo.ValueMember = "V_Id";
            alstvehicleNo.dt = dt;
        }

        /// <summary>
        /// Resets the global selected customer, item, supplier and agent ids to 0 and stores a
        /// fresh instance in Program.frmZAdvancePaymentNew. The next opening therefore gets a new
        /// form with FormActivated false, which goes through the first-activation setup again.
        /// </summary>
        private void frmAdvancePymtCALRIVIONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZAdvancePaymentNew = new frmAdvancePymtCALRIVIONew();
        }

        /// <summary>
        /// Decides by the first character of the type text. The party picker is cleared and enabled
        /// first; each branch then binds the payment combo, enables or disables it, sets the party
        /// label and stores strType for alstExpense_ShowList. Office cash sets no label, so the
        /// previous caption stays.
        /// </summary>
        private void cmbTypeOfAdvance_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.alstExpense.SelId = 0;
            this.alstExpense.SelText = "";

            this.alstExpense.Enabled = true;

            if (cmbTypeOfAdvance.Text.Substring(0, 1) == "1")
            {
                fill_comboPaymentType("1");
                this.cmbPymtType.Enabled = true;
                this.alstExpense.Enabled = false;
                
                strType = "1";
            }
            else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "2")
            {
                // Flag "2" maps to no group in fill_comboPaymentType, so the combo is left empty
                // and disabled, and the disabled picker carries the default HP card id.
                fill_comboPaymentType("2");
                this.cmbPymtType.Enabled = false;
                this.alstExpense.Enabled = false;

                  this.alstExpense.SelId = int.Parse(Program.oGlobal.DefaultHPCard.ToString());
                  lblAccName.Text = "Card:";
                  strType = "2";
            }
            else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "3")
            {
                fill_comboPaymentType("3");
                this.cmbPymtType.Enabled = false;
                lblAccName.Text = "Petrol Pump:";
                strType = "3";
            }
            else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "4")
            {
                // Petrol pump cash reuses flag "3", which leaves the payment combo empty. strType
                // still records "4", which alstExpense_ShowList treats the same as "3".
                fill_comboPaymentType("3");
                this.cmbPymtType.Enabled = false;
                lblAccName.Text = "Petrol Pump:";
                strType = "4";
            }
            else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "5")
            {
                fill_comboPaymentType("5");
                this.cmbPymtType.Enabled = true;
                lblAccName.Text = "Driver:";
                strType = "5";
            }
            else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "6")
            {
                fill_comboPaymentType("6");
                this.cmbPymtType.Enabled = true;
                lblAccName.Text = "Third Party:";
                strType = "6";
            }
            else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "8")
            {
                fill_comboPaymentType("8");
                this.cmbPymtType.Enabled = true;
                lblAccName.Text = "Party/Broker:";
                strType = "8";
            }
            else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "7")
            {
                fill_comboPaymentType("7");
                this.cmbPymtType.Enabled = true;
                lblAccName.Text = "Client:";
                strType = "7";
            }
        }

        /// <summary>
        /// Each vehicle change rebuilds an empty grid, then loads orders only for a real vehicle
        /// (SelId &gt; 0), so clearing the vehicle leaves the grid with no orders.
        /// </summary>
        private void alstvehicleNo_SelIndexChanged()
        {
            AddColumns();

            if (this.alstvehicleNo.SelId > 0)
            {
                FillGV();
            }
            
        }

      
        /// <summary>
        /// Text of the current error or log entry, shared and overwritten by every handler before
        /// it is shown or written.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Set by Set_DataObject when building the voucher throws, reset at its start, and read by
        /// btnSave_Click to stop the save.
        /// </summary>
        private bool DataObjectFailed;
        /// <summary>
        /// Guards the first-activation setup in the Activated handler; a new form instance starts
        /// with it false.
        /// </summary>
        private bool FormActivated;
    }
}
