/*
 * Handles saving a customer account from this entry form. Validate_Entry checks the name for
 * duplicates, sets DeleteFlag by ref and can warn about black-listed contact numbers.
 * btnSave_Click then may offer to retrieve a deleted account, checks contact names, state and GST
 * number, and calls Set_DataObject to copy every control into the shared ObjCustomer. That object
 * is passed to Program.ObjAccountDL.Save in "New" or "Edit" mode, and images are saved under its
 * account id. SaveFlag, DeleteFlag and CustId are the state shared by these steps, so
 * Validate_Entry must run before the retrieve prompt, and Set_DataObject must run before Save.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using LorraTor;
using Weldano;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerIXTANIXNew : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Built once per form with the customer group. Each save refills it through
        /// Set_DataObject, so any member that method does not assign keeps the value it had from
        /// loading or from an earlier save.
        /// </summary>
        private ABM6_Account.Customer ObjCustomer = new ABM6_Account.Customer(Program.oGlobal.GrpCustomer);
        /// <summary>
        /// Holds the last message shown or logged. All three methods' catch blocks and the save
        /// results share it.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// "New" adds a customer, "Edit" updates the one loaded, "View" shows it without Save.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// "T" when the name typed matches a deleted account, which the save offers to retrieve.
        /// </summary>
        public string DeleteFlag = "F";
        /// <summary>
        /// The distance read with the customer; a save with another distance sends it to the
        /// server's distance list.
        /// </summary>
        private int dctr = 0;
        /// <summary>
        /// True while one of the pick lists opened from a key press is showing.
        /// </summary>
        public bool ShowDialogflag = false;
        /// <summary>
        /// The id of the customer being edited, given by the list that opens the form; 0 for a
        /// new one. The duplicate-name check leaves this id out.
        /// </summary>
        public long CustId = 0;

        public frmCustomerIXTANIXNew()
        {
            // Builds the controls. It must run before any handler or Set_DataObject reads them.
            InitializeComponent();
        }


        /// <summary>
        /// Saves the customer on the form: "New" adds it, "Edit" updates the one loaded. A name
        /// that matches a deleted account is offered for retrieval when SaveMessgeFlag is "T" or
        /// "Y"; each filled contact slot needs its contact name, a state is needed unless the
        /// export IGST box is ticked, and a GST number must have 15 characters or be "URP".
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Any exception in the steps below is shown in a message box and written to the
            // exception log, so the click handler never throws.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Runs first because it sets DeleteFlag by ref, and the retrieve prompt below
                // reads that flag.
                if (!Validate_Entry())
                {
                    return;
                }
                // The key defaults to "N". A stored "T" is folded into "Y", so either value turns
                // on the retrieve prompt.
                string SaveMsgFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                if (SaveMsgFlag == "T")
                {
                    SaveMsgFlag = "Y";
                }
                if (SaveMsgFlag == "Y" && DeleteFlag == "T")
                {
                    // The box has only Yes and No. No ends the click without saving anything that
                    // was typed.
                    switch (MessageBox.Show("Record Already Exits.Do You Want to Retrive This Record.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // The name goes through MyString.txtTb, as it does in the duplicate
                            // check, so the retrieval uses the same form of the name that matched.
                            Program.ObjAccountDL.Save_AccountName_Retrive(MyString.txtTb(txtAccountName.Text), SaveFlag, CustId);
                            LogMessage = "Record Retrive Successfully ";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            ClearControls();
                            // After a retrieve, Edit mode resets SaveFlag and closes the form. New
                            // mode stays open with cleared controls.
                            if (SaveFlag == "Edit")
                            {
                                SaveFlag = "New";
                                Close();
                            }
                            return;
                        case DialogResult.No:
                            return;
                    }
                }
                // Each contact entry carries a slot flag. Flags "1", "2", "3", "9" and "10" map to
                // the five name boxes, and any other flag gives null and is skipped. For example,
                // an entry flagged "9" with txtCtPerson9 empty stops the save and focuses that
                // box.
                for (int pctr = 0; pctr < ObjCustomer.OAccount.CtPersonDetail.Count; pctr++)
                {
                    string strFlag = ObjCustomer.OAccount.CtPersonDetail[pctr].Flag__PD_Flag;
                    TextBox txtName = strFlag == "1" ? txtCtPerson1 : strFlag == "2" ? txtCtPerson2 : strFlag == "3" ? txtCtPerson3 : strFlag == "9" ? txtCtPerson9 : strFlag == "10" ? txtCtPerson10 : null;
                    if (txtName != null && txtName.Text == "")
                    {
                        MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtName.Focus();
                        return;
                    }
                }
                // A state is needed only for a non-export customer. With chkIsIGST ticked, an
                // empty state passes.
                if (chkIsIGST.Checked == false && alstState.SelText == "")
                {
                    MessageBox.Show("Please select State ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstState.Focus();
                    return;
                }
                // An empty box passes, exactly 15 characters pass, and "urp" passes in any case.
                // For example, a 14-character number is rejected.
                if (txtcgstNo.Text.Length > 0 && txtcgstNo.Text.Length != 15 && txtcgstNo.Text.ToUpper() != "URP")
                {
                    MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }

                // Holds the Save result. If SaveFlag is neither "New" nor "Edit" (for example
                // "View"), no save runs and it stays 0.
                long Ctr = 0;
                Set_DataObject();
                // The contact list gathered on OAccount is put on the customer itself, so the
                // contact rows go with the save.
                ObjCustomer.CtPersonDetail = ObjCustomer.OAccount.CtPersonDetail;
                // The same key is read again with a different meaning. A stored "T" asks about
                // saving in all companies and becomes "Y" on Yes, while a stored "Y" sets it
                // without asking. After No, ObjCustomer.SaveAllFlag is left as it was.
                string SaveAllFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                if (SaveAllFlag == "T")
                {
                    if (MessageBox.Show("Do You want Save this Account in All Company ? ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        SaveAllFlag = "Y";
                    }
                }
                if (SaveAllFlag == "Y")
                {
                    ObjCustomer.SaveAllFlag = "Y";
                }
                if (SaveFlag == "New")
                {
                    ObjCustomer.SaveFlag = "New";
                    // A new account has no where condition and no database name, and it is stamped
                    // with the current year.
                    ObjCustomer.WhereCondition = "";
                    ObjCustomer.Year__AM_Year = Program.CurrentYear;
                    ObjCustomer.DBName = "";
                    Ctr = Program.ObjAccountDL.Save(ObjCustomer);
                    // Images are saved under the id ObjCustomer holds after Save, whether or not
                    // Ctr reports success.
                    Save_Images(ObjCustomer.Id__AM_AccId.ToString());
                    // A positive result counts as saved. The controls are cleared and the form
                    // stays open for the next customer.
                    if (Ctr > 0)
                    {
                        LogMessage = "Record Saved Successfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        ClearControls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    txtAccountName.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    ObjCustomer.SaveFlag = "Edit";
                    // Limits the update to the account id loaded into ObjCustomer.
                    ObjCustomer.WhereCondition = "AM_AccId=" + ObjCustomer.Id__AM_AccId;
                    Ctr = Program.ObjAccountDL.Save(ObjCustomer);
                    Save_Images(ObjCustomer.Id__AM_AccId.ToString());
                    if (Ctr > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        ClearControls();
                        SaveFlag = "New";
                        Close();
                    }
                    else if (Ctr == 0)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // Ctr is written to the Temp section's CustId key on every path that reaches here,
                // including a failed save or one that did not run.
                INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Temp", "CustId", Ctr.ToString());
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error line names the form, the method, the exception message and its source,
                // and is both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the controls into ObjCustomer: the master (name, code, sub-group, opening,
        /// remarks) and the details (contacts, address, phones, taxes, agent, transport, party,
        /// rates and terms). The opening of an account of an earlier year is kept as it was read.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                if (SaveFlag == "New")
                {
                    // Only a new account gets an entry date. An edit keeps the entry date it was
                    // loaded with.
                    ObjCustomer.EntryDate__AM_EntryDate = DateTime.Now;
                }
                ObjCustomer.ModifiedDate__AM_ModifiedDate = DateTime.Now;
                ObjCustomer.UserId__AM_UserId = Program.UserId;
                ObjCustomer.OpeningType = "IO";

                ObjCustomer.Name__AM_AccName = txtAccountName.Text.Trim();
                ObjCustomer.Code__AM_AccCode = txtAccountCode.Text.Trim();
                ObjCustomer.DisplayName__AM_AccAlias = txtDisplayName.Text.Trim();
                ObjCustomer.CustType__AM_CustType = cmbCustType.Text;
                ObjCustomer.Update_AgentFlag = chkUpdateAgent.Checked;
                // With nothing selected, the sub-group keeps whatever value ObjCustomer already
                // had.
                if (cmbSubUnderGroup.SelectedItem != null)
                {
                    ObjCustomer.SubGroupNo__AM_SubGrpNo = ((AmisysItem)cmbSubUnderGroup.SelectedItem).Value;
                }
                ObjCustomer.WhatsappNo__AM_WhatsappNo = txtWhatsappNo.Text;

                // The opening is taken from the form only for a new account or one whose year
                // equals Program.CurrentYear. Any other account gets back the OpeningSign and
                // Opening read with it, so its opening cannot be changed here.
                if (SaveFlag == "New" || Program.CurrentYear.ToString() == ObjCustomer.Year__AM_Year.ToString())
                {
                    ObjCustomer.OpeningSign__AM_OpeningSign = cmbSign.Text;
                    if (txtopeningBal.Text == "")
                    {
                        ObjCustomer.Opening__AM_Opening = 0;
                    }
                    else
                    {
                        // Non-numeric text throws here. The catch below then stops the copy, and
                        // no later field is set.
                        ObjCustomer.Opening__AM_Opening = Convert.ToDouble(txtopeningBal.Text);
                    }
                }
                else
                {
                    ObjCustomer.OpeningSign__AM_OpeningSign = ObjCustomer.OpeningSign;
                    ObjCustomer.Opening__AM_Opening = ObjCustomer.Opening;
                }
                if (chkOppBalance.Checked)
                {
                    ObjCustomer.OpeningFlag__AM_OpeningFlag = 'T';
                }
                else
                {
                    ObjCustomer.OpeningFlag__AM_OpeningFlag = 'F';
                }

                ObjCustomer.Prefix__AM_Prefix = txtPrefix.Text;
                ObjCustomer.Remarks__AM_Remarks = txtRemarks.Text;
                ObjCustomer.SubType__AM_SubType = txtAccSubType.Text;

                // The five visible slots 1, 2, 3, 9 and 10 are stored as contact slots 1 to 5. The
                // mobiles and tick boxes follow the same mapping.
                ObjCustomer.AccDetails.ContactPerson1__AD_CtPerson1 = txtCtPerson1.Text;
                ObjCustomer.AccDetails.ContactPerson2__AD_CtPerson2 = txtCtPerson2.Text;
                ObjCustomer.AccDetails.ContactPerson3__AD_CtPerson3 = txtCtPerson3.Text;
                ObjCustomer.AccDetails.ContactPerson4__AD_CtPerson4 = txtCtPerson9.Text;
                ObjCustomer.AccDetails.ContactPerson5__AD_CtPerson5 = txtCtPerson10.Text;
                ObjCustomer.AccDetails.CtMob1__AD_CtMob1 = txtCtMob1.Text;
                ObjCustomer.AccDetails.CtMob2__AD_CtMob2 = txtCtMob2.Text;
                ObjCustomer.AccDetails.CtMob3__AD_CtMob3 = txtCtMob3.Text;
                ObjCustomer.AccDetails.CtMob4__AD_CtMob4 = txtCtMob9.Text;
                ObjCustomer.AccDetails.CtMob5__AD_CtMob5 = txtCtMob10.Text;
                ObjCustomer.AccDetails.CtChk1__AD_CtChk1 = chk1.Checked ? 'T' : 'F';
                ObjCustomer.AccDetails.CtChk2__AD_CtChk2 = chK2.Checked ? 'T' : 'F';
                ObjCustomer.AccDetails.CtChk3__AD_CtChk3 = chk3.Checked ? 'T' : 'F';
                ObjCustomer.AccDetails.CtChk4__AD_CtChk4 = chk9.Checked ? 'T' : 'F';
                ObjCustomer.AccDetails.CtChk5__AD_CtChk5 = chk10.Checked ? 'T' : 'F';
                ObjCustomer.AccDetails.Email__AD_Email = txtEmail.Text;
                ObjCustomer.AccDetails.District__AD_District = txtDistrict.Text;
                ObjCustomer.AccDetails.TinPassword__AD_TinPassword = txtTinPassword.Text;
                ObjCustomer.AccDetails.BankAcNum__AD_BankACnum = txtBankAccNum.Text;
                ObjCustomer.AccDetails.PrintingAddress__AD_PrintingAddress = txtprintingadd.Text;
                ObjCustomer.AccDetails.Address1__AD_Address1 = txtAddress1.Text;
                ObjCustomer.AccDetails.Address2__AD_Address2 = txtAddress2.Text;
                ObjCustomer.AccDetails.Address3__AD_Address3 = txtAddress3.Text;
                ObjCustomer.AccDetails.BankName__AD_BankName = txtBankName.Text;
                ObjCustomer.AccDetails.BranchName__AD_BranchName = txtBranchName.Text;
                ObjCustomer.AccDetails.IFCSCode__AD_IFCSCode = txtIFCSCode.Text;
                ObjCustomer.AccDetails.Area__AD_Area = txtArea.Text;
                ObjCustomer.AccDetails.City__AD_City = txtCity.Text;
                ObjCustomer.AccDetails.PinCode__AD_Pin = txtPinCode.Text;
                ObjCustomer.AccDetails.State__AD_State = txtState.Text;
                ObjCustomer.AccDetails.Mobile1__AD_Mobile1 = txtMobileNo.Text;
                ObjCustomer.AccDetails.Phone01__AD_Phone_O1 = txtOfficeNo.Text;
                ObjCustomer.AccDetails.PhoneR__AD_Phone_R = txtResidenceNo.Text;
                ObjCustomer.AccDetails.Fax__AD_Fax = txtFax.Text;

                // Empty boxes become 0, and any other text is parsed and throws on bad input.
                // Discounts and POD charges go through float first, so "0.1" is stored as
                // 0.10000000149011612, not 0.1.
                ObjCustomer.AccDetails.Discount__AD_Discount = txtDiscount.Text == "" ? 0 : (double)float.Parse(txtDiscount.Text);
                ObjCustomer.AccDetails.Discount2__AD_Discount2 = txtDiscount2.Text == "" ? 0 : (double)float.Parse(txtDiscount2.Text);
                ObjCustomer.AccDetails.Distance__AD_Distance = txtDistance.Text == "" ? 0 : int.Parse(txtDistance.Text);
                ObjCustomer.AccDetails.RDRate__AD_RDRate = txtRDRate.Text == "" ? 0 : double.Parse(txtRDRate.Text);
                ObjCustomer.AccDetails.Range__AD_Range = txtRange.Text;
                ObjCustomer.AccDetails.EccNo__AD_ECCNo = txtEccNo.Text;
                ObjCustomer.AccDetails.creditDays__AD_CreditDays = txtPymtTerms.Text == "" ? 0 : Int32.Parse(txtPymtTerms.Text);

                ObjCustomer.AccDetails.TransportId__AD_TransportId = alstTransport.SelId;
                ObjCustomer.AccDetails.Transport__AD_Transport = txtTransport.Text;
                ObjCustomer.AccDetails.CstNo__AD_CSTNo = txtCSTNo.Text;
                ObjCustomer.AccDetails.LoginId__AD_LoginId = txtLoginId.Text;
                ObjCustomer.AccDetails.LoginPassword__AD_LoginPassword = txtLoginPassword.Text;
                ObjCustomer.AccDetails.CGSTNo__AD_CGSTNo = txtcgstNo.Text;
                ObjCustomer.AccDetails.GSTType__AD_GSTType = cmbRegisterd.Text;
                ObjCustomer.AccDetails.IsExportIGST__AD_IsExportIGST = chkIsIGST.Checked;
                ObjCustomer.AccDetails.TinNo__AD_TinNo = txtTINNo.Text;
                ObjCustomer.AccDetails.DlNo1__AD_DLNo1 = txtDLNo1.Text;
                ObjCustomer.AccDetails.DlNo2__AD_DLNo2 = txtDLNo2.Text;
                ObjCustomer.AccDetails.Division__AD_Division = txtDiv.Text;
                ObjCustomer.AccDetails.Comm__AD_Comm = txtComm.Text;
                ObjCustomer.AccDetails.PanNo__AD_PANNo = txtIncomeTax.Text;
                ObjCustomer.AccDetails.AadharNo__AD_AadharNo = txtAadharNo.Text;
                ObjCustomer.AccDetails.AgentId1__AD_AgentId1 = alstAgent.SelId;
                ObjCustomer.AccDetails.HasteId__AD_HasteId = alsthaste.SelId;
                ObjCustomer.AccDetails.CINNo__AD_CINNo = txtCINNo.Text;
                ObjCustomer.AccDetails.RateListId__AD_RateListId = alstRateList.SelId;
                ObjCustomer.AccDetails.Limit__AD_CreditLimit = txtPaymentLimit.Text == "" ? 0 : double.Parse(txtPaymentLimit.Text);
                ObjCustomer.AccDetails.ShowAll__AD_ShowInAll = cmbAllvouchers.Text;
                ObjCustomer.AccDetails.MainParty__AD_MainParty = cmboIsparty.Text;
                ObjCustomer.AccDetails.PartyId__AD_PartyId = alstParty.SelId;

                // "Yes" stores "T" and "Allow" stores "A". Any other text, including empty, stores
                // "F".
                if (cmbBlackList.Text == "Yes")
                {
                    ObjCustomer.AccDetails.BlackCustFlag__AD_BlackCustFlag = "T";
                }
                else if (cmbBlackList.Text == "Allow")
                {
                    ObjCustomer.AccDetails.BlackCustFlag__AD_BlackCustFlag = "A";
                }
                else
                {
                    ObjCustomer.AccDetails.BlackCustFlag__AD_BlackCustFlag = "F";
                }

                ObjCustomer.AccDetails.Extra1__AD_ExtraNo1 = txtTransportDetail.Text;
                ObjCustomer.AccDetails.Remarks__AD_Remarks = txtRemarks1.Text;
                ObjCustomer.AccDetails.DeliveryAt__AD_DeliveryAt = txtDeliveryAt.Text;
                ObjCustomer.AccDetails.CommRate__AD_CommRate = txtCommRate.Text.Trim() == "" ? 0 : double.Parse(txtCommRate.Text);
                ObjCustomer.AccDetails.CommType__AD_CommType = cmbCommtype.Text;
                ObjCustomer.AccDetails.CashCredit__AD_CashCredit = cmbCashCredit.Text;

                // A state shown as "NN-Name" is stored as its name.
                if (alstState.SelText.Contains("-") && alstState.SelText.Length > 4)
                {
                    // Substring(3) drops the first three characters, so "07-Delhi" is stored as
                    // "Delhi". Text with a hyphen but only four characters or fewer is stored
                    // whole.
                    ObjCustomer.AccDetails.GState__AD_GState = alstState.SelText.Substring(3);
                }
                else
                {
                    ObjCustomer.AccDetails.GState__AD_GState = alstState.SelText;
                }
                ObjCustomer.AccDetails.GStateCode__AD_GStateCode = txtGStateCode.Text;
                ObjCustomer.AccDetails.Chithiday__AD_Chithiday = txtChithiday.Text;
                ObjCustomer.AccDetails.PaymentDay__AD_PaymentDay = txtPaymentDay.Text;
                // The birth date is stored without its time part. The four time pickers keep their
                // full values.
                ObjCustomer.AccDetails.BirthDate__AD_BirthDate = dtpBirthDate.Value.Date;
                ObjCustomer.AccDetails.FromTime__AD_FromTime = dtpChithidayFrom.Value;
                ObjCustomer.AccDetails.ToTime__AD_ToTime = dtpChithidayTo.Value;
                ObjCustomer.AccDetails.PaymentFrom__AD_PaymentFrom = dtpPaymentdayFrom.Value;
                ObjCustomer.AccDetails.PaymentTo__AD_PaymentTo = dtpPaymentdayTo.Value;
                ObjCustomer.AccDetails.ItemRateType__AD_ItemRateType = cmbItemRateType.Text;
                ObjCustomer.AccDetails.CIR__AD_CIR = txtRateforInvoice.Text == "" ? 0 : double.Parse(txtRateforInvoice.Text);

                // "Yes" sets 'Y' but changes the percentage only when the box is not blank, so a
                // blank box keeps the earlier TCSPer. Any other choice sets 'N' and leaves TCSPer
                // as it was.
                if (cmbtcs.Text == "Yes")
                {
                    ObjCustomer.AccDetails.TCSFlag__AD_TCSFlag = 'Y';
                    if (txttcs.Text.Trim() != "")
                    {
                        ObjCustomer.AccDetails.TCSPer__AD_TCSPer = Convert.ToDouble(txttcs.Text);
                    }
                }
                else
                {
                    ObjCustomer.AccDetails.TCSFlag__AD_TCSFlag = 'N';
                }
                ObjCustomer.AccDetails.PODCharges__AD_PODCharges = txtPODCharges.Text == "" ? 0 : (double)float.Parse(txtPODCharges.Text);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error is shown and logged, and the method then returns normally.
                // btnSave_Click goes on to save ObjCustomer with the fields copied before the
                // failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A customer needs a name that no other live account has (a deleted one sets DeleteFlag
        /// "T" for the retrieve prompt). With MasterAddDetails "T" a contact number found on a
        /// black-listed account is warned about.
        /// </summary>
        bool Validate_Entry()
        {
            try
            {
                bool Flag = true;
                // Only an exactly empty name is rejected here. A name of spaces passes, and
                // Set_DataObject trims it.
                if (txtAccountName.Text == "")
                {
                    MessageBox.Show("Enter Customer Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAccountName.Focus();
                    return false;
                }
                string accountname = MyString.txtTb(txtAccountName.Text);
                // CustId is passed so that the account being edited is not counted as its own
                // duplicate. DeleteFlag comes back by ref.
                bool isduplicate = Program.ObjAccountDL.IsDuplicate_AccountName(accountname, CustId, "", 0, ref DeleteFlag);
                // When the match is a deleted account, DeleteFlag is "T" and the duplicate result
                // is not acted on here. The retrieve prompt in btnSave_Click handles that case
                // instead.
                if (DeleteFlag == "F")
                {
                    if (isduplicate)
                    {
                        MessageBox.Show("Customer Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtAccountName.Focus();
                        Flag = false;
                    }
                }
                // This check only warns. Flag is not changed, so the save goes on even after a
                // match.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterAddDetails", "F") == "T")
                {
                    string Address = "";
                    if (txtCtMob1.Text != "" || txtCtMob2.Text != "" || txtCtMob3.Text != "" || txtMobileNo.Text != "" || txtOfficeNo.Text != "" || txtResidenceNo.Text != "")
                    {
                        // The six numbers and CustId are passed in. A non-empty return names the
                        // matching account, and Address is filled by ref for the message.
                        string adressid = Program.ObjAccountDL.IsDuplicate_CustBlackListed(txtCtMob1.Text, txtCtMob2.Text, txtCtMob3.Text, txtMobileNo.Text, txtOfficeNo.Text, txtResidenceNo.Text, ref Address, CustId);
                        if (adressid != "")
                        {
                            MessageBox.Show(Address + "is detected for " + adressid + "  Account.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                return Flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception counts as a failed check, so btnSave_Click returns without saving.
                return false;
            }
        }
    }
}
