/*
 * A customer account form whose save handler checks the entered data and offers to bring back an
 * existing record with the same name. It then checks that each flagged contact person slot has a
 * name and writes the account through Program.ObjAccountDL, either as a new record or as an
 * update. ObjCustomer carries the account data, and Set_DataObject fills it just before the save
 * call. SaveFlag picks between inserting and updating. DeleteFlag starts as "F" and is overwritten
 * through the ref argument of IsDuplicate_AccountName. The handler runs its steps in a fixed
 * order: validation, the INI setting, the retrieve prompt, the contact checks, Set_DataObject, and
 * finally the save.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using ABM6_Account;
using LorraTor;
using System.Collections.Generic;
using Weldano;
using ABM_6.Forms.Account;
using System.Runtime.InteropServices;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerWELNEFENNew : Form
    {
        #region ------------- Controls -----------
        private TextBox txtComm;
        private GroupBox gbMain;
        private TextBox txtDiv;
        private TextBox txtDLNo2;
        private TextBox txtDLNo1;
        private Label label23;
        private Label label22;
        private Label label19;
        private Label label18;
        private Label label33;
        private TextBox txtIncomeTax;
        private ComboBox comboBox6;
        private ComboBox comboBox5;
        private TextBox txtRateList;
        private Panel pnlHeader;
        private Label lblHeader;
        private Panel pnlFooter;
        private Button btnCancel;
        private Button btnSave;
        private Button btnCity;
        private Button btnTransport;
        private Label label42;
        private ObbeNix.ObbeNix alstRateList;
        private TextBox txtRange;
        private TextBox txtEccNo;
        private Label label49;
        private Label label50;
        private GroupBox gbWork;
        private CheckBox chkUpdateAgent;
        private TextBox txtDifference;
        private Label label9;
        private TextBox txtId;
        private TextBox txtCredit;
        private Label label8;
        private TextBox txtDebit;
        private Label label7;
        private GroupBox groupBox2;
        private CheckBox chkOppBalance;
        private Button btnOpening;
        private TextBox txtRemarks;
        private ComboBox cmbSign;
        private TextBox txtopeningBal;
        private TextBox txtDisplayName;
        private TextBox txtAccountCode;
        private TextBox txtAccountName;
        private Label lblRemarks;
        private Label label5;
        private Label label3;
        private Label label2;
        private Label label1;
        private GroupBox groupBox4;
        private Button btnCtPer3;
        private Button btnCtPer2;
        private Button btnCtPer1;
        private Label label48;
        private Label label47;
        private TextBox txtIFCSCode;
        private TextBox txtBranchName;
        private TextBox txtBankName;
        private Label label46;
        private TextBox txtBankAccNum;
        private Label label45;
        private TextBox txtEmail;
        private Label label44;
        private TextBox txtTransport;
        private TextBox txtprintingadd;
        private Label label43;
        private CheckBox chk3;
        private CheckBox chK2;
        private CheckBox chk1;
        private TextBox txtCtMob3;
        private TextBox txtCtMob2;
        private TextBox txtCtMob1;
        private Label label41;
        private Label label40;
        private Label label39;
        private Label label38;
        private TextBox txtCtPerson3;
        private TextBox txtState;
        private TextBox txtArea;
        private Label label37;
        private Label label4;
        private ObbeNix.ObbeNix alstParty;
        private ComboBox cmboIsparty;
        private ObbeNix.ObbeNix alstAgent;
        private TextBox txtPaymentLimit;
        private TextBox txtCity;
        private Label label36;
        private TextBox txtPinCode;
        private Label label35;
        private Label label34;
        private Label label29;
        private Label label31;
        private Label label30;
        private TextBox txtPymtTerms;
        private Label label28;
        private TextBox txtFax;
        private Label label27;
        private TextBox txtResidenceNo;
        private Label label17;
        private TextBox txtOfficeNo;
        private Label label24;
        private TextBox txtCSTNo;
        private TextBox txtTINNo;
        private Label label21;
        private Label label20;
        private TextBox txtMobileNo;
        private TextBox txtAddress3;
        private TextBox txtAddress2;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label13;
        private TextBox txtAddress1;
        private TextBox txtCtPerson2;
        private TextBox txtCtPerson1;
        private Label label12;
        private Label label11;
        private Label label10;
        private ObbeNix.ObbeNix alstTransport;
        private TextBox txtDiscount;
        private Label label26;
        private Label label67;
        private TextBox txtAadharNo;
        private TextBox txtGStateCode;
        private Label label66;
        private TeldeRia.TeldeRia alstState;
        private Label label63;
        private TextBox txtcgstNo;
        private Label label6;
        private Label label60;
        private ComboBox cmbRegisterd;
        private Label lblBrand;
        private TextBox txtBrandName;
        private CheckBox chkIsIGST;
        private Label label51;
        private TextBox txtCtPerson4;
        private Label label52;
        private TextBox txtCategory;
        private CheckBox chkBlackListedCust;
        private Button btnCustDetail;
        private TextBox txtCtMob10;
        private TextBox txtCtMob9;
        private TextBox txtCtPerson9;
        private TextBox txtCtPerson10;
        private Button btnCtPer10;
        private CheckBox chk10;
        private Label label55;
        private Label label56;
        private Button btnCtPer9;
        private CheckBox chk9;
        private Label label57;
        private Label label58;
        private TextBox txtWhatsappNo;
        private Label label91;
        private ComboBox cmbMSME;
        private Label label93;
        private TextBox txtMSMEno;
        private ComboBox cmbAllvouchers;
        private Label label32;
        private TextBox txtCtPerson8;
        private TextBox txtCtPerson7;
        private Label label54;
        private Label label53;
        private TextBox txtBuyingIn;
        private Label label59;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region ------------- Variable -----------
        /// <summary>
        /// Holds the text of the most recent outcome or error message, which is shown to the user
        /// and also written to the log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// The account id passed to Save_AccountName_Retrive when the user chooses to retrieve an
        /// existing record.
        /// </summary>
        public long CustId;

        /// <summary>
        /// The account object that is filled from the form and handed to the data layer, built with
        /// the customer group from Program.oGlobal.GrpCustomer.
        /// </summary>
        ABM6_Account.Customer ObjCustomer = new ABM6_Account.Customer(Program.oGlobal.GrpCustomer);

        /// <summary>
        /// "New" makes the save insert a record. "Edit" makes it update the record matched by
        /// AM_AccId and close the form on success. Any other value saves nothing.
        /// </summary>
        public string SaveFlag = "New";
        public string SaveDetailFag = "Save";
        /// <summary>
        /// "T" makes the handler offer to retrieve the existing record when the INI flag is on.
        /// IsDuplicate_AccountName also updates this value through its ref parameter.
        /// </summary>
        public string DeleteFlag = "F";

        List<ABM6_Account.Defination.PersonDetail> ObjPersonDetailList = new List<ABM6_Account.Defination.PersonDetail>();
        ABM6_Account.Defination.PersonDetail ObjPersonDetail = new ABM6_Account.Defination.PersonDetail();
        List<ABM6_reference.referenceM> oR = new List<ABM6_reference.referenceM>();
        #endregion
        public frmCustomerWELNEFENNew()
        {
            // Creates all the control fields above; they stay null until this call has run.
            InitializeComponent();
        }

        #region ------------- Save -----------
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Start and End log lines use the format "FormName ~ Method() ~ Start." so that
                // each call can be matched in the log.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // A failed validation stops here, before any flag is read or any data object is
                // changed.
                if (Validate_Entry() == false)
                    return;

                string SaveAllFlag = "";
                // Reads the SaveMessgeFlag key from the Common section of the company INI file,
                // falling back to "N" when the key is absent.
                SaveAllFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");

                // "T" and "Y" are treated the same way, so an INI value of either one turns on the
                // retrieve prompt.
                if (SaveAllFlag == "T")
                    SaveAllFlag = "Y";

                if (SaveAllFlag == "Y")
                {
                    // The retrieve prompt appears only when the INI flag is on and DeleteFlag is
                    // "T". If DeleteFlag is "F", the handler goes straight on to the contact
                    // checks.
                    if (DeleteFlag == "T")
                    {
                        switch (MessageBox.Show("Record Already Exits.Do You Want to Retrive This Record.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                // The account name passes through MyString.txtTb before it is used
                                // as the lookup key for the retrieve call.
                                string AccName = MyString.txtTb(txtAccountName.Text.ToString());
                                int intRetrive = Program.ObjAccountDL.Save_AccountName_Retrive(AccName, SaveFlag, CustId);
                                LogMessage = "Record Retrive Successfully ";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                                ClearControls();
                                // In edit mode a successful retrieve also puts the form back to
                                // "New" and closes it. In new mode the form stays open with
                                // cleared controls.
                                if (SaveFlag == "Edit")
                                {
                                    SaveFlag = "New";
                                    Close();
                                }
                                return;
                            // Choosing No ends the handler without saving anything. Yes and No are
                            // the only results a YesNo box can return.
                            case DialogResult.No: return;
                        }
                    }
                }
                // Each contact detail entry on the account names, by its Flag__PD_Flag, a contact
                // slot that must have a person name. Only flags "1", "2", "3", "9" and "10" are
                // checked, so an entry flagged "4" passes without a check. For example, with
                // entries flagged "2" and "9" and txtCtPerson2 empty, the user is warned, focus
                // moves to txtCtPerson2, and the save stops at the first empty slot found.
                for (int j = 0; j < ((baseAccount)ObjCustomer.OAccount).CtPersonDetail.Count; j++)
                {
                    if (((baseAccount)ObjCustomer.OAccount).CtPersonDetail[j].Flag__PD_Flag == "1")
                    {
                        if (string.IsNullOrEmpty(txtCtPerson1.Text))
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtCtPerson1.Focus(); return;
                        }
                    }
                    if (((baseAccount)ObjCustomer.OAccount).CtPersonDetail[j].Flag__PD_Flag == "2")
                    {
                        if (string.IsNullOrEmpty(txtCtPerson2.Text))
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtCtPerson2.Focus(); return;
                        }
                    }
                    if (((baseAccount)ObjCustomer.OAccount).CtPersonDetail[j].Flag__PD_Flag == "3")
                    {
                        if (string.IsNullOrEmpty(txtCtPerson3.Text))
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtCtPerson3.Focus(); return;
                        }
                    }
                    if (((baseAccount)ObjCustomer.OAccount).CtPersonDetail[j].Flag__PD_Flag == "9")
                    {
                        if (string.IsNullOrEmpty(txtCtPerson9.Text))
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtCtPerson9.Focus(); return;
                        }
                    }
                    if (((baseAccount)ObjCustomer.OAccount).CtPersonDetail[j].Flag__PD_Flag == "10")
                    {
                        if (string.IsNullOrEmpty(txtCtPerson10.Text))
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtCtPerson10.Focus(); return;
                        }
                    }
                }
                // Set_DataObject runs before SaveAllFlag and the contact list are set on
                // ObjCustomer and before Save reads the object.
                Set_DataObject();
                ObjCustomer.SaveAllFlag = SaveAllFlag;
                // Copies the contact list from the inner account object onto the customer, so the
                // data layer receives the list that was just checked.
                ObjCustomer.CtPersonDetail = ((baseAccount)ObjCustomer.OAccount).CtPersonDetail;

                long iRecord;

                if (SaveFlag == "New")
                {
                    // An empty WhereCondition together with SaveFlag "New" sends an insert. The
                    // account year is set to Program.CurrentYear before the call.
                    ObjCustomer.SaveFlag = "New";
                    ObjCustomer.WhereCondition = "";
                    ((baseAccount)ObjCustomer).Year__AM_Year = Program.CurrentYear;

                    // The data layer returns a count or id as a long. Only a value above zero
                    // counts as success below.
                    iRecord = Program.ObjAccountDL.Save((baseAccount)ObjCustomer);

                    #region ----For Multiple Company----
                    if (SaveAllFlag == "New")
                    {
                        DialogResult diloRes = MessageBox.Show("Do You want to Save Same Account In Another Company ???? ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (diloRes == DialogResult.Yes)
                        {
                            for (int Index = 0; Index < Program.MyCmp2.dtCmpName.Rows.Count; Index++)
                            {
                                // Each row of the company table supplies a database name. That
                                // name is set on the account before the duplicate check and is
                                // passed to Save_Another.
                                string dbName = Program.MyCmp2.dtCmpName.Rows[Index]["DBName"].ToString();
                                ((baseAccount)ObjCustomer).DBName = dbName;
                                // Checks whether the name already exists in this company's
                                // database. DeleteFlag comes back through the ref argument, and
                                // its value decides whether the duplicate result is acted on.
                                bool IsDuplicateAccName = Program.ObjAccountDL.IsDuplicate_AccountName(this.txtAccountName.Text, 0, dbName, 0, ref DeleteFlag);
                                if (DeleteFlag == "F")
                                {
                                    if (IsDuplicateAccName == true)
                                    {
                                        MessageBox.Show("Customer Name Already Exist in Company ( " + dbName + ")", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        txtAccountName.Focus();
                                        // A company that already has the name is skipped after the
                                        // warning, and the loop moves on to the next company.
                                        continue;
                                    }
                                }
                                iRecord = Program.ObjAccountDL.Save_Another((baseAccount)ObjCustomer, dbName);
                            }
                        }
                    }
                    #endregion

                    if (iRecord > 0)
                    {
                        LogMessage = "Record Saved Successfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Clearing the controls after a successful insert readies the form for the
                        // next entry. A failed insert keeps the typed values so they can be
                        // corrected.
                        ClearControls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    // Focus returns to the name box whether or not the insert succeeded.
                    txtAccountName.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    ObjCustomer.SaveFlag = "Edit";
                    // The update is limited to one account by its id. For example, an id of 125
                    // gives the condition "AM_AccId=125".
                    ObjCustomer.WhereCondition = "AM_AccId=" + ((baseAccount)ObjCustomer).Id__AM_AccId;

                    iRecord = Program.ObjAccountDL.Save((baseAccount)ObjCustomer);

                    if (iRecord > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        ClearControls();
                        SaveFlag = "New";
                        // A successful update resets the mode to "New" and closes the form, since
                        // the form was opened to edit that one record.
                        Close();
                    }
                    else if (iRecord == 0)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // The End line is written only on paths that reach this point; every early return
                // above skips it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // Any exception thrown during the save is caught here and reported with the form
                // name, method name, message and source. It is shown to the user and written to
                // the exception log, and the form stays open without the exception being rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


    }
}
