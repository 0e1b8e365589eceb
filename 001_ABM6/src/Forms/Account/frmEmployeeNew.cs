/*
 * Lets a user enter, edit or view one employee account, and keeps a matching attendance employee
 * row in step with it. frmEmployeeNew_Load fills the fixed combos, clears the screen and lists the
 * groups. Fill_ControlsWithData loads an existing record into the controls, Set_DataObject copies
 * the controls back into the shared ObjAgent, Validate_Entry checks them, and btnSave_Click writes
 * through Program.ObjAccountDL. SaveFlag, DeleteFlag and ObjAgent are the state these methods
 * share. The contact and branch buttons keep per-slot details in ObjAgent.OAccount.CtPersonDetail,
 * and the address boxes rebuild the printing address as they change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using ClassLibrary1;
using ABM_6.MDI;
using ABM6_Item;
using ObbeNix;

namespace ABM_6.Forms.Account
{
    public partial class frmEmployeeNew : Form
    {
        /// <summary>
        /// Builds only the controls. The fixed combo items, the defaults and the group list come
        /// later in frmEmployeeNew_Load, so a fresh instance holds no account data until it is
        /// loaded.
        /// </summary>
        public frmEmployeeNew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Mode of the screen, compared against "New", "Edit" and "View". btnSave_Click chooses
        /// insert or update by it, Set_DataObject stamps the entry date only for "New", and
        /// Fill_ControlsWithData locks the work area for "View". A finished edit sets it back to
        /// "New" before closing.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Compared only with "F4". In that case a successful new save closes the form at once, and
        /// Activated keeps the group combo disabled.
        /// </summary>
        public string Flag = "";
        /// <summary>
        /// Validate_Entry passes this by ref to IsDuplicate_AccountName, which may change it. A
        /// value of "T" afterwards makes btnSave_Click offer to retrieve the existing record
        /// instead of saving. ClearControls sets it back to "F", so one check does not carry over
        /// into the next entry.
        /// </summary>
        public string DeleteFlag = "F";
        /// <summary>
        /// Activated looks at ShowDialogflag and skips its refresh only when this is "T". With any
        /// other value the refresh runs on every activation.
        /// </summary>
        public string AllowDilogFlag = "F";
        /// <summary>
        /// Shared text for messages and the field dump. Set_DataObject appends to it with +=, so
        /// its dump starts from whatever the field held before, such as the last success message.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Id of the account being edited; it defaults to 0. Set_DataObject copies it into
        /// ObjAgent.Id__AM_AccId through Convert.ToInt32, and both duplicate checks in
        /// Validate_Entry receive it.
        /// </summary>
        public long AgentId;
        /// <summary>
        /// The lookup handlers set this true just before a modal list opens. The Activated run
        /// caused by that list closing can then return early, without reapplying the theme,
        /// rebuilding the tabs or moving focus to the name box, and that early return clears the
        /// flag. FormClosing also resets it.
        /// </summary>
        public bool ShowDialogflag = false;
        /// <summary>
        /// The working record for the whole form, created for the agent group.
        /// Fill_ControlsWithData replaces it with the loaded record and ClearControls replaces it
        /// with a new empty one. Contact details gathered through the buttons therefore live only
        /// until the next clear.
        /// </summary>
        ABM6_Account.Agent ObjAgent = new Agent(Program.oGlobal.GrpAgent);
        /// <summary>
        /// Validates the entry, handles a name clash flagged through DeleteFlag, and checks that
        /// each stored contact slot still has its name. It then inserts or updates through
        /// Program.ObjAccountDL.Save and mirrors the employee into the attendance data. At the end
        /// the id is written to the company INI under the Temp section. Any exception is shown and
        /// logged, and nothing already written is undone.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // When Validate_Entry returns false it has already shown its own message and set
                // focus, so the handler just stops.
                if (!Validate_Entry())
                {
                    return;
                }
                // The INI value "T" is treated the same as "Y" here, so either one turns on the
                // retrieve prompt. The default "N" skips the prompt and lets the save go ahead
                // even when DeleteFlag is "T".
                string MsgFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                if (MsgFlag == "T")
                {
                    MsgFlag = "Y";
                }
                if (MsgFlag == "Y")
                {
                    // DeleteFlag was just set by the duplicate check inside Validate_Entry.
                    if (this.DeleteFlag == "T")
                    {
                        // Both answers end the handler, and neither runs the normal save below.
                        // Yes retrieves the record by name and clears the screen; No leaves
                        // everything as entered.
                        switch (MessageBox.Show("Record Already Exits.Do You Want to Retrive This Record.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                // The name goes through the same LorraTor.MyString.txtTb call as
                                // in Validate_Entry, so the retrieve looks up the name in the same
                                // form the duplicate check used.
                                string AName = LorraTor.MyString.txtTb(this.txtAccountName.Text.ToString());
                                int Rows = Program.ObjAccountDL.Save_AccountName_Retrive(AName, this.SaveFlag, this.AgentId);
                                LogMessage = "Record Retrive Successfully ";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                                this.ClearControls();
                                // A retrieve during an edit also resets the mode and closes the
                                // form. In new mode the cleared form stays open for the next
                                // entry.
                                if (this.SaveFlag == "Edit")
                                {
                                    SaveFlag = "New";
                                    this.Close();
                                }
                                return;
                            case DialogResult.No:
                                return;
                        }
                    }
                }
                // Each stored detail in slot 1, 2, 3, 9 or 10 needs its matching name box filled.
                // The first slot found with an empty box shows a warning, focuses that box and
                // stops the save; for example, a detail flagged "9" with txtCtPerson9 empty blocks
                // saving. Slots 4 to 8, kept by the branch buttons, have no name box and are not
                // checked.
                for (int g = 0; g < ObjAgent.OAccount.CtPersonDetail.Count; g++)
                {
                    if (ObjAgent.OAccount.CtPersonDetail[g].Flag__PD_Flag == "1")
                    {
                        if (txtCtPerson1.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.txtCtPerson1.Focus();
                            return;
                        }
                    }
                    if (ObjAgent.OAccount.CtPersonDetail[g].Flag__PD_Flag == "2")
                    {
                        if (txtCtPerson2.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtCtPerson2.Focus();
                            return;
                        }
                    }
                    if (ObjAgent.OAccount.CtPersonDetail[g].Flag__PD_Flag == "3")
                    {
                        if (txtCtPerson3.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.txtCtPerson3.Focus();
                            return;
                        }
                    }
                    if (ObjAgent.OAccount.CtPersonDetail[g].Flag__PD_Flag == "9")
                    {
                        if (this.txtCtPerson9.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.txtCtPerson9.Focus();
                            return;
                        }
                    }
                    if (ObjAgent.OAccount.CtPersonDetail[g].Flag__PD_Flag == "10")
                    {
                        if (txtCtPerson10.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.txtCtPerson10.Focus();
                            return;
                        }
                    }
                }
                // Stays 0 unless a Save call below returns a value. That value is what gets
                // written to the Temp key at the end.
                long AgentId1 = 0;
                if (this.SaveFlag == "New")
                {
                    // The screen is copied into ObjAgent before the save flags are set.
                    // Set_DataObject catches its own exceptions, so if one field fails to convert,
                    // saving continues with the fields copied up to that point.
                    Set_DataObject();
                    // Details gathered by the slot buttons in ObjAgent.OAccount.CtPersonDetail are
                    // handed to the Agent's own CtPersonDetail, which is what goes to Save.
                    ObjAgent.CtPersonDetail = ObjAgent.OAccount.CtPersonDetail;
                    ObjAgent.SaveFlag = "New";
                    // A new record takes no where clause; the edit branch builds one from the
                    // account id.
                    ObjAgent.WhereCondition = "";
                    // New records belong to the current year. For edits, Set_DataObject compares
                    // this year to decide whether the opening balance may change.
                    ObjAgent.Year__AM_Year = Program.CurrentYear;
                    // "T" means ask the user, and only a Yes turns it into "Y". An INI value of
                    // "Y" sets SaveAllFlag without asking, and any other value leaves SaveAllFlag
                    // as the Agent already holds it.
                    string ss = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                    if (ss == "T")
                    {
                        switch (MessageBox.Show("Do You want Save this Account in All Company ? ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                break;
                            case DialogResult.Yes:
                                ss = "Y";
                                break;
                            default:
                                break;
                        }
                    }
                    if (ss == "Y")
                    {
                        ObjAgent.SaveAllFlag = "Y";

                    }
                    // A positive id means success; zero or less is treated as not saved.
                    AgentId1 = Program.ObjAccountDL.Save(ObjAgent);
                    if (AgentId1 > 0)
                    {
                        LogMessage = "Record Saved Successfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // The new id and display name are left on Program.oGlobal, where other
                        // code can read them.
                        Program.oGlobal.DirectId = AgentId1;
                        Program.oGlobal.DirectText = ObjAgent.DisplayName__AM_AccAlias;
                        // The employee is kept for attendance as well (employeedetail_master,
                        // which Attendence New lists), from the day it is entered.
                        new ABM6_Attendence.DataLayer.EmpDL(Program.MyCmp2, Program.oGlobal).Save(new ABM6_Attendence.Defination.Employee
                        {
                            Name__em_name = txtAccountName.Text.Trim(),
                            Address__em_address = txtAddress1.Text,
                            mobileno__em_mobileno = ObjAgent.AccDetails.Mobile1__AD_Mobile1,
                            email_id__em_email_id = txtEmail.Text,
                            hiringdate__em_hiringdate = DateTime.Today
                        }, "New");
                        // In "F4" mode the form closes right after a successful save. The return
                        // also skips ClearControls and the Temp INI write at the end of this
                        // handler.
                        if (this.Flag == "F4")
                        {
                            this.Close();
                            return;
                        }

                    }
                    else
                    {
                        // No attendance row is written on this path.
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    // Runs after success and after failure alike, leaving a blank form focused on
                    // the name for the next employee.
                    ClearControls();
                    this.txtAccountName.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    // The name the employee's attendance copy was kept under, before the edit.
                    string OldName = ObjAgent.Name__AM_AccName.Trim();
                    // Must come after OldName is taken, because it overwrites Name__AM_AccName
                    // with the edited text.
                    Set_DataObject();
                    ObjAgent.CtPersonDetail = ObjAgent.OAccount.CtPersonDetail;
                    ObjAgent.SaveFlag = "Edit";
                    // The update targets the row whose id Set_DataObject just copied from AgentId.
                    ObjAgent.WhereCondition = "AM_AccId=" + ObjAgent.Id__AM_AccId;
                    // Same all-company prompt rules as in the new branch.
                    string ss = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                    if (ss == "T")
                    {
                        switch (MessageBox.Show("Do You want Save this Account in All Company ? ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                break;
                            case DialogResult.Yes:
                                ss = "Y";
                                break;
                            default:
                                break;
                        }
                    }
                    if (ss == "Y")
                    {
                        ObjAgent.SaveAllFlag = "Y";

                    }
                    // In this branch the returned value is used only for the Temp INI key. The
                    // update message below follows whatever it returns.
                    AgentId1 = Program.ObjAccountDL.Save(ObjAgent);
                    // The attendance copy takes the edit too, as Employee New wrote it.
                    ABM6_Attendence.DataLayer.EmpDL ObjEmpDL = new ABM6_Attendence.DataLayer.EmpDL(Program.MyCmp2, Program.oGlobal);
                    // ReadAll is called with the old name and the list is then searched for an
                    // exact match. When no attendance row carries that name, nothing is updated.
                    ABM6_Attendence.Defination.Employee ObjEmp = ObjEmpDL.ReadAll(OldName).Find(x => x.Name__em_name == OldName);
                    if (ObjEmp != null)
                    {
                        ObjEmp.Name__em_name = txtAccountName.Text.Trim();
                        ObjEmp.Address__em_address = txtAddress1.Text;
                        ObjEmp.mobileno__em_mobileno = ObjAgent.AccDetails.Mobile1__AD_Mobile1;
                        ObjEmp.email_id__em_email_id = txtEmail.Text;
                        // Saves the same fields the new path fills, except the hiring date, which
                        // an edit leaves as stored.
                        ObjEmpDL.Save(ObjEmp, "Edit");
                    }
                    // Shown after the attendance update attempt, so an absent attendance row does
                    // not stop the message.
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    ClearControls();
                    // The mode goes back to "New" before closing; FormClosed then swaps
                    // Program.frmZEmployeeNew for a fresh instance.
                    SaveFlag = "New";
                    this.Close();
                }
                // The saved id goes to the Temp key AgentId or to SAgentId depending on this
                // comparison. By this point ClearControls has already replaced ObjAgent with a new
                // Agent built from Program.oGlobal.GrpAgent, so the comparison reads that new
                // object's group number. In edit mode this runs after Close was called, because
                // Close does not end the handler.
                if (Program.oGlobal.GrpAgent == this.ObjAgent.GroupNo__AM_GrpNo)
                    INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Temp", "AgentId", AgentId1.ToString());
                else
                    INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Temp", "SAgentId", AgentId1.ToString());
                // Every early return above skips this end entry.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // Any exception inside the handler lands here; whatever was already saved stays
                // saved.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies every control into ObjAgent and its AccDetails, and appends most values to
        /// LogMessage for one log entry. Both group combos need a selected AmisysItem. With none,
        /// the .Value access throws, the catch reports it, and the fields after that point keep
        /// their earlier values.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (this.SaveFlag == "New")
                {
                    // The entry date is stamped only for a new record, so an edit keeps the loaded
                    // one, while ModifiedDate is refreshed on every call.
                    ObjAgent.EntryDate__AM_EntryDate = System.DateTime.Now;
                }
                ObjAgent.ModifiedDate__AM_ModifiedDate = System.DateTime.Now;
                ObjAgent.UserId__AM_UserId = Convert.ToInt64(Program.UserId);
                // Convert.ToInt32 throws for ids above Int32.MaxValue, and the catch then stops
                // the copy here.
                ObjAgent.Id__AM_AccId = Convert.ToInt32(AgentId);
                LogMessage += "AM_AccId: " + ObjAgent.Id__AM_AccId.ToString() + " , ";
                ObjAgent.Name__AM_AccName = this.txtAccountName.Text;
                LogMessage += "AM_AccName: " + this.txtAccountName.Text + " , ";
                ObjAgent.Code__AM_AccCode = this.txtAccountCode.Text;
                LogMessage += "AM_AccCode: " + this.txtAccountCode.Text + " , ";
                ObjAgent.DisplayName__AM_AccAlias = this.txtDisplayName.Text;
                LogMessage += "AM_AccAlias: " + this.txtDisplayName.Text + " , ";
                // A new record always takes the opening balance and sign from the screen. An edit
                // takes them only when the record's year equals Program.CurrentYear; otherwise it
                // keeps ObjAgent.OpeningSign and ObjAgent.Opening. This matches
                // Fill_ControlsWithData, which disables those two controls for other years.
                if (SaveFlag == "New")
                {
                    ObjAgent.OpeningSign__AM_OpeningSign = this.cmbSign.Text;
                    if (this.txtopeningBal.Text == "")
                    {
                        ObjAgent.Opening__AM_Opening = Convert.ToDouble(0);
                    }
                    else
                    {
                        ObjAgent.Opening__AM_Opening = Convert.ToDouble(this.txtopeningBal.Text);
                    }
                }
                else
                {
                    if (Program.CurrentYear.ToString() == ObjAgent.Year__AM_Year.ToString())
                    {

                        ObjAgent.OpeningSign__AM_OpeningSign = this.cmbSign.Text;
                        if (this.txtopeningBal.Text == "")
                        {
                            ObjAgent.Opening__AM_Opening = Convert.ToDouble(0);
                        }
                        else
                        {
                            ObjAgent.Opening__AM_Opening = Convert.ToDouble(this.txtopeningBal.Text);
                        }
                    }
                    else
                    {
                        ObjAgent.OpeningSign__AM_OpeningSign = ObjAgent.OpeningSign;
                        ObjAgent.Opening__AM_Opening = ObjAgent.Opening;
                    }
                }
                LogMessage += "AM_OpeningSign: " + ObjAgent.OpeningSign__AM_OpeningSign.ToString() + " , ";
                // The items of cmbUnderGrp are the AmisysItem objects made in Fill_ComboAgent,
                // whose Value is the group's account id.
                AmisysItem Aitem = (AmisysItem)this.cmbUnderGrp.SelectedItem;
                ObjAgent.GroupNo__AM_GrpNo = Convert.ToInt32(Aitem.Value);
                LogMessage += "AM_GrpNo: " + ObjAgent.GroupNo__AM_GrpNo.ToString() + " , ";
                // Fill_SubGroupCombo puts a "-" item with value 0 first, so leaving the manual
                // group unselected stores sub group 0.
                Aitem = (AmisysItem)this.cmbSubUnderGroup.SelectedItem;
                ObjAgent.SubGroupNo__AM_SubGrpNo = Convert.ToInt32(Aitem.Value);
                ObjAgent.Remarks__AM_Remarks = this.txtRemarks.Text;
                LogMessage += "AM_Remarks: " + this.txtRemarks.Text + " , ";
                ObjAgent.AccDetails.ContactPerson1__AD_CtPerson1 = this.txtCtPerson1.Text;
                LogMessage += "AD_CtPerson1: " + this.txtCtPerson1.Text + " , ";
                ObjAgent.AccDetails.ContactPerson2__AD_CtPerson2 = this.txtCtPerson2.Text;
                LogMessage += "AD_CtPerson2: " + this.txtCtPerson2.Text + " , ";
                ObjAgent.AccDetails.ContactPerson3__AD_CtPerson3 = this.txtCtPerson3.Text;
                // Screen rows 9 and 10 are stored as contact persons 4 and 5. The mobiles and the
                // chk9 and chk10 ticks follow the same mapping, and Fill_ControlsWithData reads
                // them back the same way.
                ObjAgent.AccDetails.ContactPerson4__AD_CtPerson4 = this.txtCtPerson9.Text;
                ObjAgent.AccDetails.ContactPerson5__AD_CtPerson5 = this.txtCtPerson10.Text;
                ObjAgent.AccDetails.CtMob1__AD_CtMob1 = this.txtCtMob1.Text;
                ObjAgent.AccDetails.CtMob2__AD_CtMob2 = this.txtCtMob2.Text;
                ObjAgent.AccDetails.CtMob3__AD_CtMob3 = this.txtCtMob3.Text;
                ObjAgent.AccDetails.CtMob4__AD_CtMob4 = this.txtCtMob9.Text;
                ObjAgent.AccDetails.CtMob5__AD_CtMob5 = this.txtCtMob10.Text;
                // The TIN password, like the CST, TIN, transport, show-in-all and party fields
                // below, comes from controls in the hidden groupBox2. These controls still carry
                // the values that ClearControls or Fill_ControlsWithData put there.
                ObjAgent.AccDetails.TinPassword__AD_TinPassword = this.txtTinPassword.Text;
                ObjAgent.AccDetails.District__AD_District = this.txtDistrict.Text;
                // The commission percent is stored as text, not parsed; only the key filter limits
                // it to digits and one dot.
                ObjAgent.AccDetails.Comm__AD_Comm = this.txtcommPer.Text.ToString();

                // Each tick is stored as the char 'T' or 'F'. Fill_ControlsWithData treats
                // anything other than 'T' as unticked.
                if (chk1.Checked == true)
                {
                    ObjAgent.AccDetails.CtChk1__AD_CtChk1 = 'T';
                }
                else
                {
                    ObjAgent.AccDetails.CtChk1__AD_CtChk1 = 'F';
                }
                if (chK2.Checked == true)
                {
                    ObjAgent.AccDetails.CtChk2__AD_CtChk2 = 'T';
                }
                else
                {
                    ObjAgent.AccDetails.CtChk2__AD_CtChk2 = 'F';
                }
                if (chk3.Checked == true)
                {
                    ObjAgent.AccDetails.CtChk3__AD_CtChk3 = 'T';
                }
                else
                {
                    ObjAgent.AccDetails.CtChk3__AD_CtChk3 = 'F';
                }
                if (chk9.Checked == true)
                {
                    ObjAgent.AccDetails.CtChk4__AD_CtChk4 = 'T';
                }
                else
                {
                    ObjAgent.AccDetails.CtChk4__AD_CtChk4 = 'F';
                }
                if (chk10.Checked == true)
                {
                    ObjAgent.AccDetails.CtChk5__AD_CtChk5 = 'T';
                }
                else
                {
                    ObjAgent.AccDetails.CtChk5__AD_CtChk5 = 'F';
                }
                ObjAgent.AccDetails.Address1__AD_Address1 = this.txtAddress1.Text;
                LogMessage += "AD_Address1: " + this.txtAddress1.Text + " , ";
                ObjAgent.AccDetails.Address2__AD_Address2 = this.txtAddress2.Text;
                LogMessage += "AD_Address2: " + this.txtAddress2.Text + " , ";
                ObjAgent.AccDetails.Address3__AD_Address3 = this.txtAddress3.Text;
                LogMessage += "AD_Address3: " + this.txtAddress3.Text + " , ";
                ObjAgent.AccDetails.Area__AD_Area = this.txtArea.Text;
                LogMessage += "AD_Area: " + this.txtArea.Text + " , ";
                ObjAgent.AccDetails.City__AD_City = this.txtCity.Text;
                LogMessage += "AD_City: " + this.txtCity.Text + " , ";
                ObjAgent.AccDetails.PinCode__AD_Pin = this.txtPinCode.Text;
                LogMessage += "AD_Pin: " + this.txtPinCode.Text + " , ";
                ObjAgent.AccDetails.State__AD_State = this.txtState.Text;
                LogMessage += "AD_State: " + this.txtState.Text + " , ";
                ObjAgent.AccDetails.Phone01__AD_Phone_O1 = this.txtOfficeNo.Text;
                LogMessage += "AD_Phone_O1 : " + this.txtOfficeNo.Text + " , ";
                ObjAgent.AccDetails.Mobile1__AD_Mobile1 = this.txtMobileNo.Text;
                LogMessage += "AD_Mobile1: " + this.txtMobileNo.Text + " , ";
                ObjAgent.AccDetails.PhoneR__AD_Phone_R = this.txtResidenceNo.Text;
                LogMessage += "AD_Phone_R: " + this.txtResidenceNo.Text + " , ";
                // The printing address box is saved as shown, so any hand edit made after
                // printingAddress last rebuilt it is kept.
                ObjAgent.AccDetails.PrintingAddress__AD_PrintingAddress = this.txtprintingadd.Text.ToString();
                ObjAgent.AccDetails.Fax__AD_Fax = this.txtFax.Text;
                LogMessage += "AD_Fax: " + this.txtFax.Text + " , ";
                ObjAgent.AccDetails.Email__AD_Email = this.txtEmail.Text;
                LogMessage += "AD_Email: " + this.txtEmail.Text + " , ";
                if (this.txtWebPage.Text == "")
                {
                    ObjAgent.AccDetails.Website__AD_Website = "";
                }
                else
                {
                    ObjAgent.AccDetails.Website__AD_Website = this.txtWebPage.Text;
                }

                ObjAgent.AccDetails.CstNo__AD_CSTNo = this.txtCSTNo.Text;
                LogMessage += "AD_CSTNo: " + this.txtCSTNo.Text + " , ";
                ObjAgent.AccDetails.TinNo__AD_TinNo = this.txtTINNo.Text;
                LogMessage += "AD_TinNo: " + this.txtTINNo.Text + " , ";
                ObjAgent.AccDetails.PanNo__AD_PANNo = this.txtIncomeTax.Text;
                LogMessage += "AD_PANNo: " + this.txtIncomeTax.Text + " , ";
                ObjAgent.AccDetails.AadharNo__AD_AadharNo = this.txtAadharNo.Text;
                ObjAgent.AccDetails.LicenceNo__AD_LicenceNo = this.txtLicenceNo.Text;
                // cmbAllvouchers is hidden; ClearControls sets it to "Y" or "N" from the
                // ShowInAllvouchers INI key.
                ObjAgent.AccDetails.ShowAll__AD_ShowInAll = this.cmbAllvouchers.Text;
                LogMessage += "AD_ShowInAll: " + this.cmbAllvouchers.Text;
                ObjAgent.AccDetails.Transport__AD_Transport = this.txtTransport.Text;
                // Formatting to dd/MM/yyyy and parsing back drops the time of day. DateTime.Parse
                // reads the text with the current culture, so the result depends on that culture
                // taking day, month and year in this order.
                ObjAgent.AccDetails.Licencedate__AD_Licencedate = DateTime.Parse(this.dtpInsuranceDate.Value.ToString("dd/MM/yyyy"));
                ObjAgent.AccDetails.LicenceExpdate__AD_LicenceExpdate = DateTime.Parse(this.dtpLiecenceExpDate.Value.ToString("dd/MM/yyyy"));
                ObjAgent.AccDetails.ReferenceName__AD_ReferenceName = this.txtReferenceName.Text;
                ObjAgent.AccDetails.ReferenceNo__AD_ReferenceNo = this.txtRefCtNo.Text;
                ObjAgent.AccDetails.ReputedPersonName__AD_ReputedPersonName = this.txtReputedPersonName.Text;
                ObjAgent.AccDetails.ReputedPersonNo__AD_ReputedPersonNo = this.txtReputedPersonNumber.Text;
                // cmbTDSType holds "No" and "Yes" after Load. "Yes" stores 'Y' and parses the
                // percent only when the box is not empty, so an empty box keeps the previous
                // TDSPer. "No" stores 'N' with 0, and any other text changes neither field.
                if (cmbTDSType.Text == "Yes")
                {
                    ObjAgent.AccDetails.TDSFlag__AD_TDSFlag = 'Y';
                    if (txtTdsPer.Text != "")
                    {
                        ObjAgent.AccDetails.TDSPer__AD_TDSPer = Convert.ToDouble(txtTdsPer.Text.ToString());
                    }
                }
                if (this.cmbTDSType.Text == "No")
                {
                    ObjAgent.AccDetails.TDSFlag__AD_TDSFlag = 'N';
                    ObjAgent.AccDetails.TDSPer__AD_TDSPer = 0;
                }

                ObjAgent.AccDetails.DeliveryAt__AD_DeliveryAt = this.txtDeliveryAt.Text;
                ObjAgent.AccDetails.Remarks__AD_Remarks = this.txtRemarks1.Text;
                // One of "Pcs" or "Per(%)", as loaded in frmEmployeeNew_Load; the combo is hidden.
                ObjAgent.AccDetails.CommType__AD_CommType = this.cmbCommtype.Text;
                // Blank text or spaces mean 0. Otherwise double.Parse reads the untrimmed text
                // with the current culture.
                if (this.txtCommRate.Text.Trim() == "")
                {
                    ObjAgent.AccDetails.CommRate__AD_CommRate = 0;
                }
                else
                {
                    ObjAgent.AccDetails.CommRate__AD_CommRate = double.Parse(this.txtCommRate.Text);
                }
                // Unlike the contact ticks, the blacklist flag is stored as the string "T" or "F".
                if (this.chkBlackListedCust.Checked == true)
                {
                    ObjAgent.AccDetails.BlackCustFlag__AD_BlackCustFlag = "T";
                }
                else
                {
                    ObjAgent.AccDetails.BlackCustFlag__AD_BlackCustFlag = "F";
                }

                // cmboIsparty is "Y" or "N". alstParty.SelId is read as it stands, including after
                // cmboIsparty_SelectedIndexChanged has cleared that list for "Y".
                ObjAgent.AccDetails.MainParty__AD_MainParty = cmboIsparty.Text;
                LogMessage += "AD_MainParty: " + cmboIsparty.Text + " , ";
                ObjAgent.AccDetails.PartyId__AD_PartyId = alstParty.SelId;
                LogMessage += "AD_PartyId: " + ObjAgent.AccDetails.PartyId__AD_PartyId.ToString() + " , ";
                // The field dump is written between two blank-line entries so it stands apart in
                // the log.
                Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // A failure here leaves ObjAgent partly filled, and btnSave_Click goes on to save
                // it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Returns true when the entry may be saved. It requires a name and rejects a clashing name
        /// when DeleteFlag comes back "F". When the MasterAddDetails INI key is "T", it also warns,
        /// without blocking, about phone numbers reported by IsDuplicate_CustBlackListed. As a side
        /// effect the duplicate check refreshes DeleteFlag, which btnSave_Click reads next.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                // This local bool hides the string field Flag inside this method.
                bool Flag = true;
                // Only an empty box fails; a name made of spaces passes this test.
                if (this.txtAccountName.Text == "")
                {
                    MessageBox.Show("Enter Agent Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtAccountName.Focus();
                    Flag = false;
                    return Flag;
                }
                string AName = LorraTor.MyString.txtTb(this.txtAccountName.Text.ToString());
                // With no group selected, the .Value access throws and the catch returns false, so
                // saving needs a selected group.
                Weldano.AmisysItem AItem = (AmisysItem)this.cmbUnderGrp.SelectedItem;
                long GrpNo = Convert.ToInt32(AItem.Value);
                // A true result means the name is already in use. DeleteFlag comes back through
                // ref and decides below whether that counts.
                bool a = Program.ObjAccountDL.IsDuplicate_AccountName(AName, AgentId, "", 0, ref DeleteFlag);
                // When the clash comes back with DeleteFlag "T", it is not reported here;
                // btnSave_Click decides what to do with it.
                if (DeleteFlag == "F")
                {
                    // A duplicate marks the result false but does not return, so the phone check
                    // below still runs first.
                    if (a == true)
                    {
                        MessageBox.Show("Agent Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.txtAccountName.Focus();
                        Flag = false;
                    }
                }

                string b = "F";
                // The default here is "F", while Activated reads the same key with default "T" to
                // decide whether to show the Additional Details tab.
                b = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterAddDetails", "F");
                if (b == "T")
                {
                    string a1 = "";
                    string CtMob1 = txtCtMob1.Text;
                    string CtMob2 = txtCtMob2.Text;
                    string CtMob3 = txtCtMob3.Text;
                    string Mob1 = txtMobileNo.Text;
                    string Mob2 = txtOfficeNo.Text;
                    string Mob3 = txtResidenceNo.Text;
                    string ErrMsg = "";

                    // The check runs only when at least one of these six numbers is filled;
                    // contact mobiles 4 and 5 are not part of it.
                    if (CtMob1 != "" || CtMob2 != "" || CtMob3 != "" || Mob1 != "" || Mob2 != "" || Mob3 != "")
                    {
                        // A non-empty result names the matching account, and ErrMsg describes what
                        // matched. The message only warns and Flag is left as it was, so saving
                        // may continue.
                        a1 = Program.ObjAccountDL.IsDuplicate_CustBlackListed(CtMob1, CtMob2, CtMob3, Mob1, Mob2, Mob3, ref ErrMsg, AgentId);
                        if (a1 != "")
                        {
                            MessageBox.Show(ErrMsg + "is detected for " + a1 + "  Account.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

                return Flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception, for example from having no group selected, counts as a failed
                // validation.
                return false;
            }
        }
        /// <summary>
        /// Puts the form back to a blank new entry with its defaults. It resets DeleteFlag and
        /// ObjAgent, clears the controls, sets default values, reloads the opening totals and
        /// refills the main-party combo. frmEmployeeNew_Load calls it once the fixed combo items
        /// exist, and btnSave_Click calls it after saves; the Items[0] and Items[1] reads below
        /// need those items.
        /// </summary>
        public void ClearControls()
        {
            try
            {
                this.DeleteFlag = "F";
                // A new Agent also drops every contact and branch detail kept in
                // OAccount.CtPersonDetail.
                ObjAgent = new Agent(Program.oGlobal.GrpAgent);
                // The defaults below are set after this call, so they are what the next entry
                // starts with.
                AmiTheme.ClearFormControls(this);
                this.txtopeningBal.Text = "0.00";
                // After Load, these first items are "C" for the sign and "No" for TDS. When the
                // selection changes, selecting "No" lets cmbTDSType_SelectedIndexChanged hide the
                // TDS percent box.
                this.cmbSign.Text = this.cmbSign.Items[0].ToString();
                this.cmbTDSType.Text = this.cmbTDSType.Items[0].ToString();
                string ShowInAll = "";
                // "Y" or an absent key picks the first item "Y"; any other value picks "N".
                ShowInAll = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ShowInAllvouchers", "Y");
                if (ShowInAll == "Y")
                {
                    this.cmbAllvouchers.Text = this.cmbAllvouchers.Items[0].ToString();
                }
                else
                {
                    this.cmbAllvouchers.Text = this.cmbAllvouchers.Items[1].ToString();
                }
                alstParty.Clear();
                txtDeliveryAt.Text = "";
                txtRemarks1.Text = "";
                txtCommRate.Text = "";
                chkBlackListedCust.Checked = false;

                // When filling the state box changes its text, txtState_TextChanged rebuilds the
                // printing address with the default state right away.
                string DefaultState = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "DefaultState", "");
                txtState.Text = DefaultState;
                txtTransport.Text = "";
                txtDistrict.Text = "";
                txtTinPassword.Text = "";
                // The opening totals are read again on every clear, so after a save they include
                // the record just saved.
                Fill_Opening();
                // The combo is refilled on every clear. Choosing "Y" runs
                // cmboIsparty_SelectedIndexChanged, which disables and clears alstParty.
                cmboIsparty.Items.Clear();
                cmboIsparty.Items.Add("Y");
                cmboIsparty.Items.Add("N");
                cmboIsparty.Text = cmboIsparty.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// ReadOpening returns the credit total and fills Debit by ref. The difference is the
        /// larger total minus the smaller, marked C when credit is larger and D otherwise. For
        /// Credit 1500.256 and Debit 1000 the box shows "500.26  C", and equal totals show "0" with
        /// no mark. Credit and Debit themselves are shown unrounded.
        /// </summary>
        public void Fill_Opening()
        {
            try
            {
                double Credit = 0;
                double Debit = 0;
                double Difference = 0;
                // A local Flag hides the string field of the same name.
                string Flag = "";
                Credit = Program.ObjAccountDL.ReadOpening(ref Debit);
                // For Credit 300 and Debit 1200 this test fails and the else branch gives 900
                // marked D; equal totals also take the else branch.
                if (Credit > Debit)
                {
                    Difference = Credit - Debit;
                    Flag = "C";
                }
                else
                {
                    Difference = Debit - Credit;
                    Flag = "D";
                }
                this.txtCredit.Text = Credit.ToString();
                this.txtDebit.Text = Debit.ToString();
                // Only a non-zero difference is rounded to two places and given its C or D mark.
                if (Difference != 0)
                {
                    this.txtDifference.Text = Math.Round(Difference, 2).ToString() + "  " + Flag;
                }
                else
                {
                    this.txtDifference.Text = Difference.ToString();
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
        /// Loads the account with the given id into ObjAgent and every control. Fill_ComboAgent
        /// must already have filled the group combos so their texts can be matched. The order of
        /// steps matters, because several assignments fire change handlers that rewrite other
        /// controls. A null in any field read with ToString throws, and the catch leaves the
        /// remaining controls as they were.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                string LogMessage = "";
                // The loaded Agent replaces the working one, including the detail list the slot
                // buttons work on.
                ObjAgent = Program.ObjAccountDL.ReadAgent(Id);
                LogMessage += "AM_AccId: " + Convert.ToInt32(ObjAgent.Id__AM_AccId).ToString() + " , ";
                txtId.Text = Convert.ToInt64(ObjAgent.Id__AM_AccId).ToString();
                LogMessage += "AM_AccName: " + ObjAgent.Name__AM_AccName.ToString() + " , ";
                // Setting the name fires txtAccountName_TextChanged, which copies it into the code
                // and display boxes. The next lines then restore the stored code and alias, so
                // they must stay after this one.
                txtAccountName.Text = ObjAgent.Name__AM_AccName.ToString();
                LogMessage += "AM_AccCode: " + ObjAgent.Code__AM_AccCode.ToString() + " , ";
                txtAccountCode.Text = ObjAgent.Code__AM_AccCode.ToString();
                LogMessage += "AM_AccAlias: " + ObjAgent.DisplayName__AM_AccAlias.ToString() + " , ";
                txtDisplayName.Text = ObjAgent.DisplayName__AM_AccAlias.ToString();
                LogMessage += "AM_Opening:" + ObjAgent.Opening__AM_Opening.ToString() + " , ";
                // The balance appears as double.ToString gives it, so 250 shows as "250" rather
                // than the "0.00" style a clear leaves.
                txtopeningBal.Text = ObjAgent.Opening__AM_Opening.ToString();
                LogMessage += "AM_OpeningSign:" + ObjAgent.OpeningSign__AM_OpeningSign.ToString() + " , ";
                cmbSign.Text = ObjAgent.OpeningSign__AM_OpeningSign.ToString();
                AmisysItem oitem = new AmisysItem();
                // Every item is compared and the last match wins; with no match the combo keeps
                // its current text. Changing the selection fires cmbUnderGrp_SelectedIndexChanged,
                // which rebuilds the sub group list, so the sub group loop must come after this
                // one.
                for (int i = 0; i < cmbUnderGrp.Items.Count; i++)
                {
                    oitem = (AmisysItem)cmbUnderGrp.Items[i];
                    if (oitem.Value == ObjAgent.GroupNo__AM_GrpNo)
                    {
                        cmbUnderGrp.Text = oitem.Text;
                    }
                }
                // Sub group 0 matches the "-" item that Fill_SubGroupCombo adds first.
                for (int i = 0; i < cmbSubUnderGroup.Items.Count; i++)
                {
                    oitem = (AmisysItem)cmbSubUnderGroup.Items[i];
                    if (oitem.Value == ObjAgent.SubGroupNo__AM_SubGrpNo)
                    {
                        cmbSubUnderGroup.Text = oitem.Text;
                    }
                }
                LogMessage += "AM_Remarks:" + ObjAgent.Remarks__AM_Remarks.ToString() + " , ";
                txtRemarks.Text = ObjAgent.Remarks__AM_Remarks.ToString();
                LogMessage += "AD_CtPerson1:" + ObjAgent.AccDetails.ContactPerson1__AD_CtPerson1.ToString() + " , ";
                txtCtPerson1.Text = ObjAgent.AccDetails.ContactPerson1__AD_CtPerson1.ToString();
                LogMessage += "AD_CtPerson2" + ObjAgent.AccDetails.ContactPerson2__AD_CtPerson2.ToString() + " , ";
                txtCtPerson2.Text = ObjAgent.AccDetails.ContactPerson2__AD_CtPerson2.ToString();
                txtCtPerson3.Text = ObjAgent.AccDetails.ContactPerson3__AD_CtPerson3.ToString();
                txtCtMob1.Text = ObjAgent.AccDetails.CtMob1__AD_CtMob1.ToString();
                txtCtMob2.Text = ObjAgent.AccDetails.CtMob2__AD_CtMob2.ToString();
                txtCtMob3.Text = ObjAgent.AccDetails.CtMob3__AD_CtMob3.ToString();
                txtCtPerson9.Text = ObjAgent.AccDetails.ContactPerson4__AD_CtPerson4.ToString();
                txtCtPerson10.Text = ObjAgent.AccDetails.ContactPerson5__AD_CtPerson5.ToString();
                txtCtMob9.Text = ObjAgent.AccDetails.CtMob4__AD_CtMob4.ToString();
                txtCtMob10.Text = ObjAgent.AccDetails.CtMob5__AD_CtMob5.ToString();
                dtpInsuranceDate.Value = Convert.ToDateTime(ObjAgent.AccDetails.Licencedate__AD_Licencedate.ToString());
                // Only this field and MainParty are null-checked; the others call ToString
                // directly.
                if (ObjAgent.AccDetails.Comm__AD_Comm != null)
                {
                    this.txtcommPer.Text = ObjAgent.AccDetails.Comm__AD_Comm.ToString();
                }
                // Only 'T' ticks a box; any other char leaves it unticked. Stored slots 4 and 5
                // drive chk9 and chk10.
                if (ObjAgent.AccDetails.CtChk1__AD_CtChk1 == 'T')
                {
                    chk1.Checked = true;
                }
                else
                {
                    chk1.Checked = false;
                }
                if (ObjAgent.AccDetails.CtChk2__AD_CtChk2 == 'T')
                {
                    chK2.Checked = true;
                }
                else
                {
                    chK2.Checked = false;
                }
                if (ObjAgent.AccDetails.CtChk3__AD_CtChk3 == 'T')
                {
                    chk3.Checked = true;
                }
                else
                {
                    chk3.Checked = false;
                }
                if (ObjAgent.AccDetails.CtChk4__AD_CtChk4 == 'T')
                {
                    chk9.Checked = true;
                }
                else
                {
                    chk9.Checked = false;
                }
                if (ObjAgent.AccDetails.CtChk5__AD_CtChk5 == 'T')
                {
                    chk10.Checked = true;
                }
                else
                {
                    chk10.Checked = false;
                }
                txtDistrict.Text = ObjAgent.AccDetails.District__AD_District.ToString();
                txtTinPassword.Text = ObjAgent.AccDetails.TinPassword__AD_TinPassword.ToString();
                // This box is filled before the address boxes below. When any of them changes
                // text, its handler rebuilds txtprintingadd from the fields, and the stored text
                // is replaced.
                txtprintingadd.Text = ObjAgent.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();
                LogMessage += "AD_Address1" + ObjAgent.AccDetails.Address1__AD_Address1.ToString() + " , ";
                txtAddress1.Text = ObjAgent.AccDetails.Address1__AD_Address1.ToString();
                LogMessage += "AD_Address2" + ObjAgent.AccDetails.Address2__AD_Address2.ToString() + " , ";
                txtAddress2.Text = ObjAgent.AccDetails.Address2__AD_Address2.ToString();
                LogMessage += "AD_Address3" + ObjAgent.AccDetails.Address3__AD_Address3.ToString() + " , ";
                txtAddress3.Text = ObjAgent.AccDetails.Address3__AD_Address3.ToString();
                LogMessage += "AD_Area" + ObjAgent.AccDetails.Area__AD_Area.ToString() + " , ";
                txtArea.Text = ObjAgent.AccDetails.Area__AD_Area.ToString();
                LogMessage += "AD_City" + ObjAgent.AccDetails.City__AD_City.ToString() + " , ";
                txtCity.Text = ObjAgent.AccDetails.City__AD_City.ToString();
                LogMessage += "AD_Pin" + ObjAgent.AccDetails.PinCode__AD_Pin.ToString() + " , ";
                txtPinCode.Text = ObjAgent.AccDetails.PinCode__AD_Pin.ToString();
                LogMessage += "AD_State" + ObjAgent.AccDetails.State__AD_State.ToString() + " , ";
                txtState.Text = ObjAgent.AccDetails.State__AD_State.ToString();
                LogMessage += "AD_Mobile1" + ObjAgent.AccDetails.Mobile1__AD_Mobile1.ToString() + " , ";
                txtMobileNo.Text = ObjAgent.AccDetails.Mobile1__AD_Mobile1.ToString();
                LogMessage += "AD_Phone_O1" + ObjAgent.AccDetails.Phone01__AD_Phone_O1.ToString() + " , ";
                txtOfficeNo.Text = ObjAgent.AccDetails.Phone01__AD_Phone_O1.ToString();
                LogMessage += "AD_Phone_R" + ObjAgent.AccDetails.PhoneR__AD_Phone_R.ToString() + " , ";
                txtResidenceNo.Text = ObjAgent.AccDetails.PhoneR__AD_Phone_R.ToString();
                LogMessage += "AD_Fax" + ObjAgent.AccDetails.Fax__AD_Fax.ToString() + " , ";
                txtFax.Text = ObjAgent.AccDetails.Fax__AD_Fax.ToString();
                LogMessage += "AD_Email" + ObjAgent.AccDetails.Email__AD_Email.ToString() + " , ";
                txtEmail.Text = ObjAgent.AccDetails.Email__AD_Email.ToString();
                LogMessage += "AD_Website" + ObjAgent.AccDetails.Website__AD_Website.ToString() + " , ";
                txtWebPage.Text = ObjAgent.AccDetails.Website__AD_Website.ToString();
                LogMessage += "AD_CSTNo" + ObjAgent.AccDetails.CstNo__AD_CSTNo.ToString() + " , ";
                txtCSTNo.Text = ObjAgent.AccDetails.CstNo__AD_CSTNo.ToString();
                LogMessage += "AD_TinNo" + ObjAgent.AccDetails.TinNo__AD_TinNo.ToString() + " , ";
                txtTINNo.Text = ObjAgent.AccDetails.TinNo__AD_TinNo.ToString();
                LogMessage += "AD_PANNo" + ObjAgent.AccDetails.PanNo__AD_PANNo.ToString() + " , ";
                txtIncomeTax.Text = ObjAgent.AccDetails.PanNo__AD_PANNo.ToString();
                txtAadharNo.Text = ObjAgent.AccDetails.AadharNo__AD_AadharNo.ToString();
                txtLicenceNo.Text = ObjAgent.AccDetails.LicenceNo__AD_LicenceNo.ToString();
                LogMessage += "AD_ShowInAll" + ObjAgent.AccDetails.ShowAll__AD_ShowInAll.ToString() + " , ";
                cmbAllvouchers.Text = ObjAgent.AccDetails.ShowAll__AD_ShowInAll.ToString();
                // 'N' shows "No" and 'Y' shows "Yes", each firing the handler that hides or shows
                // the TDS percent box. Any other char leaves the combo as it was.
                if (ObjAgent.AccDetails.TDSFlag__AD_TDSFlag == 'N')
                {
                    cmbTDSType.Text = "No";
                }
                if (ObjAgent.AccDetails.TDSFlag__AD_TDSFlag == 'Y')
                {
                    cmbTDSType.Text = "Yes";
                }
                // The percent is filled whatever the flag is, even when its box is hidden.
                this.txtTdsPer.Text = ObjAgent.AccDetails.TDSPer__AD_TDSPer.ToString();
                this.txtTransport.Text = ObjAgent.AccDetails.Transport__AD_Transport.ToString();
                // The blacklist box is set before the remarks. Its CheckedChanged handler rewrites
                // txtRemarks1, and the stored remarks filled afterwards overwrite that text.
                if (ObjAgent.AccDetails.BlackCustFlag__AD_BlackCustFlag.ToString() == "T")
                {
                    chkBlackListedCust.Checked = true;
                }
                else
                {
                    chkBlackListedCust.Checked = false;
                }
                // The party name and id go into alstParty; int.Parse of the stored id throws for
                // values outside the int range.
                alstParty.SelText = ObjAgent.AccDetails.PartName;
                alstParty.SelId = int.Parse(ObjAgent.AccDetails.PartyId__AD_PartyId.ToString());

                txtRemarks1.Text = ObjAgent.AccDetails.Remarks__AD_Remarks.ToString();
                txtDeliveryAt.Text = ObjAgent.AccDetails.DeliveryAt__AD_DeliveryAt.ToString();
                txtCommRate.Text = ObjAgent.AccDetails.CommRate__AD_CommRate.ToString();
                cmbCommtype.Text = ObjAgent.AccDetails.CommType__AD_CommType.ToString();
                txtReferenceName.Text = ObjAgent.AccDetails.ReferenceName__AD_ReferenceName.ToString();
                txtRefCtNo.Text = ObjAgent.AccDetails.ReferenceNo__AD_ReferenceNo.ToString();
                txtReputedPersonName.Text = ObjAgent.AccDetails.ReputedPersonName__AD_ReputedPersonName.ToString();
                txtReputedPersonNumber.Text = ObjAgent.AccDetails.ReputedPersonNo__AD_ReputedPersonNo.ToString();
                dtpInsuranceDate.Value = Convert.ToDateTime(ObjAgent.AccDetails.Licencedate__AD_Licencedate.ToString());
                dtpLiecenceExpDate.Value = Convert.ToDateTime(ObjAgent.AccDetails.LicenceExpdate__AD_LicenceExpdate.ToString());


                // Setting "Y" here runs cmboIsparty_SelectedIndexChanged, which calls
                // alstParty.Clear() after the party was set above.
                if (ObjAgent.AccDetails.MainParty__AD_MainParty != null)
                {
                    LogMessage += "AD_MainParty: " + ObjAgent.AccDetails.MainParty__AD_MainParty.ToString() + " , ";
                    cmboIsparty.Text = ObjAgent.AccDetails.MainParty__AD_MainParty.ToString();
                }
                // For a record from another year, the opening balance and sign cannot be changed;
                // Set_DataObject also keeps the loaded values in that case.
                if (ObjAgent.Year__AM_Year.ToString() != Program.CurrentYear.ToString())
                {
                    txtopeningBal.Enabled = false;
                    cmbSign.Enabled = false;
                }
                // "View" locks the whole work area and the save button; any other mode unlocks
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
        /// Keeps the code and display name equal to the name on every change, so anything typed
        /// into those two boxes is replaced the next time the name changes.
        /// </summary>
        private void txtAccountName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.txtAccountCode.Text = this.txtAccountName.Text;
                this.txtDisplayName.Text = this.txtAccountName.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the printing address from the address boxes. Each filled address line ends with a
        /// line break; city, pin, district and state follow on one line, joined by " , " when an
        /// earlier one of these is filled. Slot 3 is never set and the area box is not used. For
        /// example, Address1 "Line A", City "Town", Pin "400001" and State "StateX" give "Line A",
        /// a line break, then "Town , 400001 , StateX". The result replaces txtprintingadd
        /// entirely.
        /// </summary>
        public void printingAddress()
        {
            try
            {
                string[] strprintingAddress = new string[8];
                if (txtAddress1.Text != "")
                {
                    strprintingAddress[0] = txtAddress1.Text.ToString() + Environment.NewLine;
                }
                if (txtAddress2.Text != "")
                {
                    strprintingAddress[1] = txtAddress2.Text.ToString() + Environment.NewLine;
                }
                if (txtAddress3.Text != "")
                {
                    strprintingAddress[2] = txtAddress3.Text.ToString() + Environment.NewLine;
                }

                if (txtCity.Text != "")
                {
                    strprintingAddress[4] = txtCity.Text.ToString();
                }
                if (txtPinCode.Text != "")
                {
                    // The pin gets a leading separator only when a city is present; district and
                    // state below check all the parts before them in the same way.
                    if (txtCity.Text.ToString().Length > 0)
                    {
                        strprintingAddress[5] = " , " + txtPinCode.Text.ToString();
                    }
                    else
                    {
                        strprintingAddress[5] = txtPinCode.Text.ToString();
                    }

                }
                if (txtDistrict.Text != "")
                {
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0)
                    {
                        strprintingAddress[6] = " , " + txtDistrict.Text.ToString();
                    }
                    else
                    {
                        strprintingAddress[6] = txtDistrict.Text.ToString();
                    }

                }
                if (txtState.Text != "")
                {
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0 || txtDistrict.Text.ToString().Length > 0)
                    {
                        strprintingAddress[7] = " , " + txtState.Text.ToString();
                    }
                    else
                    {
                        strprintingAddress[7] = txtState.Text.ToString();
                    }

                }
                // Null entries concatenate as empty text, so unfilled parts add neither text nor
                // separators.
                string strsss = strprintingAddress[0] + strprintingAddress[1] + strprintingAddress[2]
                    + strprintingAddress[3] + strprintingAddress[4] + strprintingAddress[5] + strprintingAddress[6] + strprintingAddress[7];
                txtprintingadd.Text = strsss.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs once on first showing. It sets Esc to cancel, applies the theme, and replaces the
        /// layout's combo items with the lists this form compares against. It then clears the form
        /// and fills the group combo; ClearControls needs the items first, since it reads Items[0]
        /// and Items[1].
        /// </summary>
        private void frmEmployeeNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Esc on the form now triggers btnCancel_Click.
                this.CancelButton = this.btnCancel;
                this.WindowState = FormWindowState.Maximized;
                AmiTheme2016.ApplyTheme(this);
                // The sign list becomes "C", "D", so "C" is the default after ClearControls; the
                // layout listed them the other way round.
                this.cmbSign.Items.Clear();
                this.cmbSign.Items.Add("C");
                this.cmbSign.Items.Add("D");
                this.cmbAllvouchers.Items.Clear();
                this.cmbAllvouchers.Items.Add("Y");
                this.cmbAllvouchers.Items.Add("N");
                // The TDS items become "No" and "Yes", the texts that Set_DataObject and
                // Fill_ControlsWithData compare against.
                this.cmbTDSType.Items.Clear();
                this.cmbTDSType.Items.Add("No");
                this.cmbTDSType.Items.Add("Yes");
                this.cmbCommtype.Items.Clear();
                this.cmbCommtype.Items.Add("Pcs");
                this.cmbCommtype.Items.Add("Per(%)");
                this.cmbCommtype.Text = this.cmbCommtype.Items[0].ToString();
                ClearControls();
                // The group list is filled after ClearControls, and selecting its first item fills
                // the sub group list.
                Fill_ComboAgent();
                // Activated calls the same rights check again on each activation.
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
        /// Lists the groups read under Program.oGlobal.GrpEmployee as AmisysItem entries whose
        /// value is the group's account id, and selects the first one.
        /// </summary>
        public void Fill_ComboAgent()
        {
            try
            {
                List<AccountGroup> S = new List<AccountGroup>();
                // The employee group itself is offered (the inquiry screens read the employees
                // as the accounts of that group). If it is missing, Items[0] below throws, and
                // the catch reports it.
                S = Program.ObjAccountDL.ReadAllUnderGroup("-", Program.oGlobal.GrpEmployee.ToString(), "G", "");
                cmbUnderGrp.Items.Clear();
                if (S.Count > 0)
                {
                    for (int i = 0; i < S.Count; i++)
                    {
                        cmbUnderGrp.Items.Add(new AmisysItem(S[i].Name__AM_AccName.ToString(), S[i].Id__AM_AccId, S[i].AccType__AM_AccType, 0));
                    }
                }
                // Selecting the first group fires cmbUnderGrp_SelectedIndexChanged, which fills
                // the sub group combo.
                cmbUnderGrp.Text = cmbUnderGrp.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form. It asks first only in "New" mode and only when the MasterCancelFlag INI
        /// key is "T", and a No answer keeps the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                string sss = "";
                if (SaveFlag == "New")
                {
                    sss = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterCancelFlag", "F");
                    if (sss == "T")
                    {
                        DialogResult dsp = MessageBox.Show("Do You want to Close the Agent New ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dsp == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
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
        /// KeyPreview is on, so this handler sees keys before the focused control. Enter (13) is
        /// turned into a Tab that moves to the next field; it is not marked handled, so the control
        /// still receives it. Esc (27) sets CancelButton again, as Load already did.
        /// </summary>
        private void frmEmployeeNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
                if (e.KeyChar == 27)
                {
                    CancelButton = this.btnCancel;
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
        /// Lets through digits (48 to 57) and backspace (8), plus one "." while the text has none;
        /// every other key is dropped. For "12" a "." is accepted, and for "12.5" a second "." is
        /// not.
        /// </summary>
        private void txtopeningBal_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtopeningBal.Text.Contains("."))
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == '.')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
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
        /// Runs on every activation, including when a modal lookup or detail dialog closes. It
        /// reapplies the theme, window state and rights, rebuilds the tab set and focuses the name
        /// box. It also sets the group combo's state and the manual group's visibility from Flag
        /// and INI keys. The early return skips all of this once after a lookup.
        /// </summary>
        private void frmEmployeeNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (AllowDilogFlag == "T")
                {
                    if (this.ShowDialogflag == true)
                    {
                        this.ShowDialogflag = false;
                        return;
                    }
                }
                AmiTheme2016.ApplyTheme(this);
                this.WindowState = FormWindowState.Maximized;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The Additional Details tab is removed and added back only when MasterAddDetails
                // is "T". Add places it after Driver Details, so the tab order differs from the
                // layout.
                tabControl1.TabPages.Remove(tabPage2);
                // An absent key defaults to "T", so the tab is shown unless the INI says
                // otherwise.
                string st1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterAddDetails", "T");
                if (st1 == "T")
                {
                    tabControl1.TabPages.Add(tabPage2);
                }
                this.txtAccountName.Focus();
                // With "F4" the group cannot be changed, so the save keeps whichever group is
                // already selected.
                if (Flag == "F4")
                {
                    cmbUnderGrp.Enabled = false;
                }
                else
                {
                    cmbUnderGrp.Enabled = true;
                }
                Program.FormTypeFlag = "B";
                // The manual group label and combo show only when ManualGroupVisible is exactly
                // the text "true". A hidden combo still supplies its selected item to
                // Set_DataObject.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ManualGroupVisible", "false") == "true")
                {
                    this.lblManualGroup.Visible = true;
                    this.cmbSubUnderGroup.Visible = true;
                }
                else
                {
                    this.lblManualGroup.Visible = false;
                    this.cmbSubUnderGroup.Visible = false;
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
        /// A change to this address line rebuilds the printing address; the other address boxes do
        /// the same through their own handlers.
        /// </summary>
        private void txtAddress1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same filter as the opening balance box, so a pin may hold one ".".
        /// </summary>
        private void txtPinCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtPinCode.Text.Contains("."))
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == '.')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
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
        /// Leaving the remarks box sends focus to the first contact person, the top box of the
        /// Employee tab.
        /// </summary>
        private void txtRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                txtCtPerson1.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbAllvouchers_Leave(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// ShowDialogflag is set even when the lookup is off. When Add2Flag under AccountList is
        /// "T", a key pressed here opens the Area list, and a letter key A to Z (65 to 90) is
        /// passed as the starting search text, for example "K". The chosen item's text fills the
        /// box and a Tab moves on.
        /// </summary>
        private void txtAddress2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                string opt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AccountList", "Add2Flag", "F");
                if (opt == "T")
                {
                    frmList frmlist = new frmList();
                    AmisysItem SelItem;
                    frmlist.strKeyCode = "Area";
                    frmlist.intKeyNo = (long)Keywords.Area;
                    if (((e.KeyValue >= 65) && (e.KeyValue <= 90)))
                    {
                        frmlist.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> Mykeywords = new List<Keyword>();
                    Mykeywords = Program.ObjKeywordDL.FillList((long)Keywords.Area);
                    List<AmisysItem> Myitems = new List<AmisysItem>();
                    for (int i = 0; i < Mykeywords.Count; i++)
                    {
                        Myitems.Add(new AmisysItem(Mykeywords[i].KeyValue__Z_KeyValue, Mykeywords[i].GrpNo__Z_GrpNo));

                    }
                    frmlist.Myitems = Myitems;
                    // A fixed screen position, unlike the other lookups, which place the list
                    // relative to gbWork.
                    frmlist.X_Axis = 195;
                    frmlist.Y_Axis = 0;
                    frmlist.W_Width = 300;
                    frmlist.H_Height = 350;
                    // ShowDialog blocks until the list closes. Closing it reactivates this form,
                    // where ShowDialogflag makes Activated return early if AllowDilogFlag is "T".
                    frmlist.ShowDialog();
                    SelItem = frmlist.SelItem;
                    // If the list returns no SelItem, reading Text throws and the catch reports
                    // it.
                    txtAddress2.Text = SelItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {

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
        /// A key pressed in the area box always opens the Area list. A letter key seeds the search,
        /// the chosen text replaces the box, and a Tab moves on.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                frmList frmlist = new frmList();
                AmisysItem SelItem;
                frmlist.strKeyCode = "Area";
                frmlist.intKeyNo = (long)Keywords.Area;
                if (((e.KeyValue >= 65) && (e.KeyValue <= 90)))
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Mykeywords = new List<Keyword>();
                Mykeywords = Program.ObjKeywordDL.FillList((long)Keywords.Area);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < Mykeywords.Count; i++)
                {
                    Myitems.Add(new AmisysItem(Mykeywords[i].KeyValue__Z_KeyValue, Mykeywords[i].GrpNo__Z_GrpNo));

                }
                frmlist.Myitems = Myitems;
                // Placed relative to gbWork; the city and state lookups use the same X with
                // smaller upward offsets.
                frmlist.X_Axis = this.gbWork.Location.X + 110;
                frmlist.Y_Axis = this.gbWork.Location.Y - 50;

                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                SelItem = frmlist.SelItem;
                txtArea.Text = SelItem.Text;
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
        /// Same pattern as the area lookup, for the City keyword list; a changed city rebuilds the
        /// printing address.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                frmList frmlist = new frmList();
                AmisysItem SelItem;
                frmlist.strKeyCode = "City";
                frmlist.intKeyNo = (long)Keywords.City;
                if (((e.KeyValue >= 65) && (e.KeyValue <= 90)))
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Mykeywords = new List<Keyword>();
                Mykeywords = Program.ObjKeywordDL.FillList((long)Keywords.City);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < Mykeywords.Count; i++)
                {
                    Myitems.Add(new AmisysItem(Mykeywords[i].KeyValue__Z_KeyValue, Mykeywords[i].GrpNo__Z_GrpNo));

                }
                frmlist.Myitems = Myitems;
                frmlist.X_Axis = this.gbWork.Location.X + 110;
                frmlist.Y_Axis = this.gbWork.Location.Y - 30;

                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                SelItem = frmlist.SelItem;
                txtCity.Text = SelItem.Text;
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
        /// Same pattern for the State keyword list. When the chosen state changes the text,
        /// txtState_TextChanged rebuilds the printing address.
        /// </summary>
        private void txtState_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                frmList frmlist = new frmList();
                AmisysItem SelItem;
                frmlist.strKeyCode = "State";
                frmlist.intKeyNo = (long)Keywords.State;
                if (((e.KeyValue >= 65) && (e.KeyValue <= 90)))
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Mykeywords = new List<Keyword>();
                Mykeywords = Program.ObjKeywordDL.FillList((long)Keywords.State);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < Mykeywords.Count; i++)
                {
                    Myitems.Add(new AmisysItem(Mykeywords[i].KeyValue__Z_KeyValue, Mykeywords[i].GrpNo__Z_GrpNo));

                }
                frmlist.Myitems = Myitems;
                frmlist.X_Axis = this.gbWork.Location.X + 110;
                frmlist.Y_Axis = this.gbWork.Location.Y - 5;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                SelItem = frmlist.SelItem;
                txtState.Text = SelItem.Text;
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
        /// Same one-dot numeric filter as the opening balance box.
        /// </summary>
        private void txtTdsPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtTdsPer.Text.Contains("."))
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == '.')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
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
        /// The percent box and its label show only for "Yes" and hide for "No"; other texts leave
        /// them as they are.
        /// </summary>
        private void cmbTDSType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cmbTDSType.Text == "No")
                {
                    txtTdsPer.Visible = false;
                    lblTDSPer.Visible = false;
                }

                if (cmbTDSType.Text == "Yes")
                {
                    txtTdsPer.Visible = true;
                    lblTDSPer.Visible = true;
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
        /// Same one-dot numeric filter; Set_DataObject stores the value as text.
        /// </summary>
        private void txtcommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtcommPer.Text.Contains("."))
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == '.')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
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
        /// Blocks an apostrophe only once the text already holds one, so typing allows at most one;
        /// for "ab'c" a further "'" is dropped.
        /// </summary>
        private void txtAccountName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtAccountName.Text.Contains("'"))
                {
                    if (e.KeyChar == '\'')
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
        /// Same single-apostrophe rule for the code box, whose text is also overwritten whenever
        /// the name changes.
        /// </summary>
        private void txtAccountCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtAccountCode.Text.Contains("'"))
                {
                    if (e.KeyChar == '\'')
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
        /// Same single-apostrophe rule for the display name, which the name box also overwrites on
        /// every change.
        /// </summary>
        private void txtDisplayName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtDisplayName.Text.Contains("'"))
                {
                    if (e.KeyChar == '\'')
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
        /// A city change rebuilds the printing address.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A change to the second address line rebuilds the printing address.
        /// </summary>
        private void txtAddress2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A change to the third address line rebuilds the printing address.
        /// </summary>
        private void txtAddress3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtArea_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A pin change rebuilds the printing address, where the pin follows the city.
        /// </summary>
        private void txtPinCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A state change rebuilds the printing address, where the state comes last.
        /// </summary>
        private void txtState_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmPersonDetail for slot "1" and passes it the slot's stored detail, the last one
        /// if several match. After a "Save" result, the slot's entries are removed and the returned
        /// detail is added. If ClearAllFlag is "T" the slot is left empty instead, and any other
        /// result changes nothing.
        /// </summary>
        private void btnCtPer1_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frmPersonDetail = new frmPersonDetail();
                frmPersonDetail.CtFlag = "1";
                int Cnt;
                // Without a matching entry, ObjPersonDetail is not set before the dialog opens.
                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    Cnt = 0;
                    for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "1")
                        {
                            frmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[Cnt];
                        }
                    }
                   
                }
                frmPersonDetail.ShowDialog();
                if (frmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        Cnt = 0;
                        for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "1")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                            }
                        }
                    }
                    if (frmPersonDetail.ClearAllFlag != "T")
                    {
                   
                        ObjAgent.OAccount.CtPersonDetail.Add(frmPersonDetail.ObjPersonDetail);
                          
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
        /// Same flow as btnCtPer1_Click, for slot "2".
        /// </summary>
        private void btnCtPer2_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frmPersonDetail = new frmPersonDetail();
                int Cnt; frmPersonDetail.CtFlag = "2";
                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    Cnt = 0;
                    for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "2")
                        {
                            frmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[Cnt];
                        }
                    }
                   
                }
                frmPersonDetail.ShowDialog();
                if (frmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        Cnt = 0;
                        for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "2")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                            }
                        }
                    }
                    if (frmPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(frmPersonDetail.ObjPersonDetail);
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
        /// Same flow as btnCtPer1_Click, for slot "3".
        /// </summary>
        private void btnCtPer3_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frmPersonDetail = new frmPersonDetail();
                int Cnt; frmPersonDetail.CtFlag = "3";
                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    Cnt = 0;
                    for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "3")
                        {
                            frmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[Cnt];
                        }
                    }
                  
                }
                frmPersonDetail.ShowDialog();
                if (frmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        Cnt = 0;
                        for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "3")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                            }
                        }
                    }
                    if (frmPersonDetail.ClearAllFlag != "T")
                    {
                       
                        ObjAgent.OAccount.CtPersonDetail.Add(frmPersonDetail.ObjPersonDetail);
                        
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
        /// Enables the detail button only while a name is entered. When the name is cleared and
        /// slot 1 has a stored detail, it asks whether to delete that detail. Yes removes the
        /// entry; No puts focus back in the still-empty box, which btnSave_Click will then refuse
        /// to save.
        /// </summary>
        private void txtCtPerson1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson1.Text != "")
                {
                    btnCtPer1.Enabled = true;
                }
                else
                {
                    btnCtPer1.Enabled = false;

                    // The search runs only while the box is empty, and the first matching entry
                    // ends the handler with either answer.
                    for (int Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "1")
                        {
                            if (txtCtPerson1.Text == "")
                            {

                                switch (MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                {
                                    case DialogResult.Yes:
                                        {
                                            ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                                            return;
                                        }
                                    case DialogResult.No:
                                        {
                                            txtCtPerson1.Focus();
                                            return;
                                        }

                                }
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

        /// <summary>
        /// Same behaviour as txtCtPerson1_TextChanged, for slot "2" and btnCtPer2.
        /// </summary>
        private void txtCtPerson2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson2.Text != "")
                {
                    btnCtPer2.Enabled = true;
                }
                else
                {
                    btnCtPer2.Enabled = false;

                    for (int Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "2")
                        {
                            if (txtCtPerson2.Text == "")
                            {

                                switch (MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                {
                                    case DialogResult.Yes:
                                        {
                                            ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                                            return;
                                        }
                                    case DialogResult.No:
                                        {
                                            txtCtPerson2.Focus();
                                            return;
                                        }

                                }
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

        /// <summary>
        /// Same behaviour as txtCtPerson1_TextChanged, for slot "3" and btnCtPer3.
        /// </summary>
        private void txtCtPerson3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson3.Text != "")
                {
                    btnCtPer3.Enabled = true;
                }
                else
                {
                    btnCtPer3.Enabled = false;

                    for (int Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "3")
                        {
                            if (txtCtPerson3.Text == "")
                            {

                                switch (MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                {
                                    case DialogResult.Yes:
                                        {
                                            ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                                            return;
                                        }
                                    case DialogResult.No:
                                        {
                                            txtCtPerson3.Focus();
                                            return;
                                        }

                                }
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

        /// <summary>
        /// Clears the lookup marker so it cannot carry over to another activation.
        /// </summary>
        private void frmEmployeeNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            ShowDialogflag = false;
        }

        private void frmEmployeeNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Replaces the stored instance in Program.frmZEmployeeNew with a fresh one that is not
            // yet loaded, so the next opening starts again from Load.
            Program.frmZEmployeeNew = new frmEmployeeNew();
        }

        /// <summary>
        /// A key pressed here opens the Transport list. The second test overrides the first,
        /// leaving a letter A to Z as the search text and "" for any other key. EnterKeyPressed
        /// tells the list whether Enter opened it. Unlike the other lookups, this one does not set
        /// ShowDialogflag.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList frmlist = new frmList();
                AmisysItem SelItem;
                frmlist.strKeyCode = "Transport";
                // Only this lookup sets the list window's title.
                frmlist.Text = "Transport";
                frmlist.intKeyNo = (long)Keywords.Transport;
                if (((e.KeyValue >= 65) && (e.KeyValue <= 90)))
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                if ((Convert.ToInt32(e.KeyCode) >= 65) && (Convert.ToInt32(e.KeyCode) <= 90))
                {
                    frmlist.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmlist.InputText = "";
                }
                List<Keyword> Mykeywords = new List<Keyword>();
                Mykeywords = Program.ObjKeywordDL.FillList((long)Keywords.Transport);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < Mykeywords.Count; i++)
                {
                    Myitems.Add(new AmisysItem(Mykeywords[i].KeyValue__Z_KeyValue, Mykeywords[i].GrpNo__Z_GrpNo));

                }
                frmlist.Myitems = Myitems;
                frmlist.X_Axis = this.gbWork.Location.X + 600;
                frmlist.Y_Axis = this.gbWork.Location.Y + 80;
                frmlist.W_Width = 320;
                frmlist.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmlist.EnterKeyPressed = true;
                else
                    frmlist.EnterKeyPressed = false;
                frmlist.ShowDialog();
                SelItem = frmlist.SelItem;
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The Branch 1 button; same flow as btnCtPer1_Click, kept in slot "4". The Branch 1 to 5
        /// buttons use slots 4 to 8, which btnSave_Click does not check against a name box.
        /// </summary>
        private void btnCtPer4_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frmPersonDetail = new frmPersonDetail();
                int Cnt;
                frmPersonDetail.CtFlag = "4";
                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    Cnt = 0;
                    for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "4")
                        {
                            frmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[Cnt];
                        }
                    }
                   
                }
                frmPersonDetail.ShowDialog();
                if (frmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        Cnt = 0;
                        for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "4")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                            }
                        }
                    }
                    if (frmPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(frmPersonDetail.ObjPersonDetail);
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
        /// Same one-dot numeric filter; Set_DataObject reads the value with double.Parse.
        /// </summary>
        private void txtCommRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtCommRate.Text.Contains("."))
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == '.')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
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
        /// The Branch 2 button; same flow, kept in slot "5".
        /// </summary>
        private void btnCtPer5_Click(object sender, EventArgs e)
        {
            try
            {
                int Cnt;
                frmPersonDetail frmPersonDetail = new frmPersonDetail();
                frmPersonDetail.CtFlag = "5";
                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    Cnt = 0;
                    for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "5")
                        {
                            frmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[Cnt];
                        }
                    }
                   
                }
                frmPersonDetail.ShowDialog();
                if (frmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        Cnt = 0;
                        for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "5")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                            }
                        }
                    }
                    if (frmPersonDetail.ClearAllFlag != "T")
                    {
                        
                        ObjAgent.OAccount.CtPersonDetail.Add(frmPersonDetail.ObjPersonDetail);
                       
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
        /// The Branch 3 button; same flow, kept in slot "6".
        /// </summary>
        private void btnCtPer6_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frmPersonDetail = new frmPersonDetail();
                int Cnt; frmPersonDetail.CtFlag = "6";
                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    Cnt = 0;
                    for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "6")
                        {
                            frmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[Cnt];
                        }
                    }

                }
                frmPersonDetail.ShowDialog();
                if (frmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        Cnt = 0;
                        for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "6")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                            }
                        }
                    }
                    if (frmPersonDetail.ClearAllFlag != "T")
                    {
                      ObjAgent.OAccount.CtPersonDetail.Add(frmPersonDetail.ObjPersonDetail);
                       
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
        /// The Branch 4 button; same flow, kept in slot "7".
        /// </summary>
        private void btnCtPer7_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frmPersonDetail = new frmPersonDetail();
                int Cnt; frmPersonDetail.CtFlag = "7";
                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    Cnt = 0;
                    for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "7")
                        {
                            frmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[Cnt];
                        }
                    }

                }
                frmPersonDetail.ShowDialog();
                if (frmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        Cnt = 0;
                        for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "7")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                            }
                        }
                    }
                    if (frmPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(frmPersonDetail.ObjPersonDetail);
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
        /// The Branch 5 button; same flow, kept in slot "8".
        /// </summary>
        private void btnCtPer8_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frmPersonDetail = new frmPersonDetail();
                int Cnt; frmPersonDetail.CtFlag = "8";
                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    Cnt = 0;
                    for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "8")
                        {
                            frmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[Cnt];
                        }
                    }

                }
                frmPersonDetail.ShowDialog();
                if (frmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        Cnt = 0;
                        for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "8")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                            }
                        }
                    }
                    if (frmPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(frmPersonDetail.ObjPersonDetail);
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
        /// Detail button of the fourth contact row, slot "9", whose name and mobile are stored as
        /// contact person 4.
        /// </summary>
        private void btnCtPer9_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frmPersonDetail = new frmPersonDetail();
                int Cnt; frmPersonDetail.CtFlag = "9";
                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    Cnt = 0;
                    for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "9")
                        {
                            frmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[Cnt];
                        }
                    }
                 
                }
                frmPersonDetail.ShowDialog();
                if (frmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        Cnt = 0;
                        for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "9")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                            }
                        }
                    }
                    if (frmPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(frmPersonDetail.ObjPersonDetail);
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
        /// Detail button of the fifth contact row, slot "10", whose name and mobile are stored as
        /// contact person 5.
        /// </summary>
        private void btnCtPer10_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frmPersonDetail = new frmPersonDetail();
                int Cnt; frmPersonDetail.CtFlag = "10";
                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    Cnt = 0;
                    for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "10")
                        {
                            frmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[Cnt];
                        }
                    }
                  
                }
                frmPersonDetail.ShowDialog();
                if (frmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        Cnt = 0;
                        for (Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "10")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                            }
                        }
                    }
                    if (frmPersonDetail.ClearAllFlag != "T")
                    {
                       
                         ObjAgent.OAccount.CtPersonDetail.Add(frmPersonDetail.ObjPersonDetail);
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
        /// Same behaviour as txtCtPerson1_TextChanged, for slot "9" and btnCtPer9.
        /// </summary>
        private void txtCtPerson9_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson9.Text != "")
                {
                    btnCtPer9.Enabled = true;
                }
                else
                {
                    btnCtPer9.Enabled = false;

                    for (int Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "9")
                        {
                            if (txtCtPerson9.Text == "")
                            {

                                switch (MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                {
                                    case DialogResult.Yes:
                                        {
                                            ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                                            return;
                                        }
                                    case DialogResult.No:
                                        {
                                            txtCtPerson9.Focus();
                                            return;
                                        }

                                }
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

        /// <summary>
        /// Same behaviour as txtCtPerson1_TextChanged, for slot "10" and btnCtPer10.
        /// </summary>
        private void txtCtPerson10_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson10.Text != "")
                {
                    btnCtPer10.Enabled = true;
                }
                else
                {
                    btnCtPer10.Enabled = false;

                    for (int Cnt = 0; Cnt < ObjAgent.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "10")
                        {
                            if (txtCtPerson10.Text == "")
                            {

                                switch (MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                {
                                    case DialogResult.Yes:
                                        {
                                            ObjAgent.OAccount.CtPersonDetail.RemoveAt(Cnt);
                                            return;
                                        }
                                    case DialogResult.No:
                                        {
                                            txtCtPerson10.Focus();
                                            return;
                                        }

                                }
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

        /// <summary>
        /// Ticking puts a fixed remark text into txtRemarks1 and unticking empties it, so either
        /// way anything typed there before is replaced.
        /// </summary>
        private void chkBlackListedCust_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBlackListedCust.Checked == true)
            {
                txtRemarks1.Text = "PARTY CHOR HAI.";
            }
            else
            {
                txtRemarks1.Text = "";
            }
        }

        /// <summary>
        /// A district change rebuilds the printing address, where the district sits between the pin
        /// and the state.
        /// </summary>
        private void txtDistrict_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every group change rebuilds the sub group list and resets it to "-".
        /// </summary>
        private void cmbUnderGrp_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_SubGroupCombo();
        }
        /// <summary>
        /// Reads the sub groups under the selected group's value and lists them after a leading "-"
        /// item with value 0, which is then selected. With no group selected, the cast gives null
        /// and the .Value access throws; the catch reports it.
        /// </summary>
        public void Fill_SubGroupCombo()
        {
            try
            {
                List<AccountGroup> S = new List<AccountGroup>();
                // The "SG" type and the selected group's value pick the sub groups, whereas
                // Fill_ComboAgent asks for type "G" under GrpEmployee.
                S = Program.ObjAccountDL.ReadAllUnderGroup("-", "", "SG", ((AmisysItem)cmbUnderGrp.SelectedItem).Value.ToString());
                cmbSubUnderGroup.Items.Clear();
                cmbSubUnderGroup.Items.Add(new AmisysItem("-", 0, "", 0));
                if (S.Count > 0)
                {
                    for (int i = 0; i < S.Count; i++)
                    {
                        cmbSubUnderGroup.Items.Add(new AmisysItem(S[i].Name__AM_AccName.ToString(), S[i].Id__AM_AccId, S[i].AccType__AM_AccType, 0));
                    }
                }
                cmbSubUnderGroup.Text = cmbSubUnderGroup.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Raised by alstParty when its list is to be shown. It sets the popup's position and size,
        /// then refills the items as name and id pairs from the main-party accounts read for
        /// Program.oGlobal.GrpAgent.
        /// </summary>
        private void alstParty_ShowList()
        {
            try
            {
                ShowDialogflag = true;
                alstParty.X_Axis = this.gbWork.Location.X + 620;
                alstParty.Y_Axis = this.gbWork.Location.Y + 40;
                alstParty.W_Width = 300;
                alstParty.H_Height = 350;
                List<ABM6_Account.Account> S = new List<ABM6_Account.Account>();
                // The list is read again on every opening, so it includes accounts saved since the
                // last opening.
                S = Program.ObjAccountDL.ReadMainPartyAccount(Program.oGlobal.GrpAgent.ToString());
                alstParty.Items.Clear();
                for (int i = 0; i < S.Count; i++)
                {
                    alstParty.Items.Add(new AmisysItem(S[i].Name__AM_AccName, S[i].Id__AM_AccId));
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
        /// "Y" disables and clears the party picker; any other value enables it.
        /// </summary>
        private void cmboIsparty_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmboIsparty.Text == "Y")
            {
                alstParty.Enabled = false;
                alstParty.Clear();
            }
            else
            {
                alstParty.Enabled = true;
            }
        }
    }
}
