/*
 * Supplier account entry form: it takes account, address, contact, bank, tax and agent details
 * from its controls, validates them, and stores them through Program.ObjAccountDL as a new or
 * edited account. btnSave_Click drives the flow. Validate_Entry checks the name and agent and sets
 * DeleteFlag through the duplicate lookup. The contact-person and GST checks follow,
 * Set_DataObject copies the controls' values into the shared ObjSuplier object, and SaveFlag
 * ("New" or "Edit") picks the save branch. Set_DataObject reports failure only through the
 * dataObjectFailed field, and ClearControls resets the form, replaces ObjSuplier and refreshes the
 * opening totals through Fill_Opening.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;

using ABM6_Account;
using LorraTor;
using Weldano;
using IxveRix;
using ABM6_Item;
using System.Linq;

namespace ABM_6.Forms.Account
{
    public partial class frmSupplierANew : Form
    {
        #region "Variable declaration"
        private IContainer components = null;
        /// <summary>
        /// Shared record that Set_DataObject fills and the save calls write. ClearControls swaps it
        /// for a new instance after each successful save, so the next entry starts from a freshly
        /// constructed object.
        /// </summary>
        Supplier ObjSuplier = new Supplier(Program.oGlobal.GrpSupplier);

        /// <summary>
        /// Chooses the save path in btnSave_Click and the opening-balance rule in Set_DataObject.
        /// "New" inserts and "Edit" updates the record whose id comes from SupplierId. Any other
        /// value skips both save branches.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Passed by ref to IsDuplicate_AccountName, so it holds whatever the latest duplicate
        /// check wrote. A value of "T" turns a matching name into an offer to retrieve the existing
        /// record instead of a duplicate-name warning.
        /// </summary>
        public string DeleteFlag = "F";
        /// <summary>
        /// Written only by Set_DataObject: cleared at its start and raised in its catch block. This
        /// lets btnSave_Click stop before saving a half-filled object.
        /// </summary>
        private bool dataObjectFailed = false;
        #endregion

        public frmSupplierANew()
        {

            InitializeComponent();


        }

        #region "Button Events"
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Validate_Entry must run first. Besides checking the name and agent, it refreshes
                // DeleteFlag, which the retrieval prompt below reads.
                if (!Validate_Entry())
                {
                    return;
                }
                // The company INI SaveMessgeFlag setting gates both the retrieve prompt and the
                // copy-to-other-companies prompt. A missing key reads as "N", so neither prompt
                // appears, and "T" is treated the same as "Y".
                string SaveMessage = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");

                if (SaveMessage == "T")
                {
                    SaveMessage = "Y";
                }

                if (SaveMessage == "Y")
                {
                    // Reached only when the duplicate lookup returned DeleteFlag "T". Yes restores
                    // that record through Save_AccountName_Retrive instead of saving a new one,
                    // and No abandons the save entirely.
                    if (DeleteFlag == "T")
                    {
                        switch (MessageBox.Show("Record Already Exits.Do You Want to Retrive This Record.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                string name = MyString.txtTb(txtAccountName.Text.ToString());
                                int value = Program.ObjAccountDL.Save_AccountName_Retrive(name, this.SaveFlag, this.SupplierId);
                                this.LogMessage = "Record Retrive Successfully ";
                                MessageBox.Show(this.LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(this.LogMessage);
                                this.ClearControls();
                                // In edit mode SaveFlag is reset and the form closes after
                                // retrieval. In new mode it stays open and cleared for the next
                                // entry.
                                if (this.SaveFlag == "Edit")
                                {
                                    this.SaveFlag = "New";
                                    base.Close();
                                }
                                return;

                            case DialogResult.No:
                                {
                                    return;
                                }
                        }
                    }
                }


                // Each contact-person entry whose flag is 1, 2, 3, 9 or 10 requires the matching
                // txtCtPerson box to be filled, and the first empty one found stops the save and
                // takes focus. Entries with other flags are not checked. Example: an entry flagged
                // "9" with txtCtPerson9 empty shows the message and returns.
                for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                {
                    if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag.ToString() == "1")
                    {
                        if (txtCtPerson1.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtCtPerson1.Focus();
                            return;
                        }
                    }
                    if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag.ToString() == "2")
                    {
                        if (txtCtPerson2.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtCtPerson2.Focus();
                            return;
                        }
                    }
                    if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag.ToString() == "3")
                    {
                        if (txtCtPerson3.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtCtPerson3.Focus();
                            return;
                        }
                    }
                    if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag.ToString() == "9")
                    {
                        if (txtCtPerson9.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtCtPerson9.Focus();
                            return;
                        }
                    }
                    if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag.ToString() == "10")
                    {
                        if (txtCtPerson10.Text == "")
                        {
                            MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtCtPerson10.Focus();
                            return;
                        }
                    }

                }


                // An empty GST number is allowed, as is exactly 15 characters or "URP" in any
                // letter case; only the length is checked, not the content. Example: "urp" passes,
                // a 14-character value is rejected.
                if (txtcgstNo.Text.Length > 0 && txtcgstNo.Text.Length != 15 && txtcgstNo.Text.ToUpper() != "URP")
                {
                    MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }
                // Set_DataObject catches its own exceptions, for example a non-numeric opening
                // balance, discount or credit days. Failure is therefore visible only through
                // dataObjectFailed.
                Set_DataObject();
                if (dataObjectFailed)
                {
                    return;
                }

                // Copies the contact-person list checked above from the nested OAccount onto the
                // supplier object before it is saved.
                ObjSuplier.CtPersonDetail = ObjSuplier.OAccount.CtPersonDetail;

                long value2;
                if (SaveFlag == "New")
                {
                    ObjSuplier.SaveFlag = "New";
                    ObjSuplier.WhereCondition = "";

                    // New records are stamped with the current year. When a record is edited
                    // later, Set_DataObject compares Year__AM_Year with Program.CurrentYear to
                    // decide whether the opening balance may change.
                    ObjSuplier.Year__AM_Year = Program.CurrentYear;

                    value2 = Program.ObjAccountDL.Save(ObjSuplier);


                    // Copying to other companies is offered only when the INI value read earlier
                    // holds exactly "New".
                    if (SaveMessage == "New")
                    {
                        DialogResult result;
                        result = MessageBox.Show("Do You want to Save Same Account In Another Company ???? ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result != DialogResult.Yes)
                        {
                        }
                        else
                        {

                            // Each company database in dtCmpName gets its own duplicate check, and
                            // IsDuplicate_AccountName rewrites DeleteFlag by ref for each company.
                            // A duplicate skips that company only when the flag comes back "F".
                            // value2 ends up holding the result of the last Save_Another call,
                            // which decides the message below.
                            for (int i = 0; i < Program.MyCmp2.dtCmpName.Rows.Count; i++)
                            {
                                string sqlcmpname = Program.MyCmp2.dtCmpName.Rows[i]["DBName"].ToString();


                                ObjSuplier.DBName = sqlcmpname;
                                bool value4 = Program.ObjAccountDL.IsDuplicate_AccountName(MyString.txtTb(txtAccountName.Text), 0L, sqlcmpname, 0, ref this.DeleteFlag);

                                if (this.DeleteFlag == "F")
                                {

                                    if (value4)
                                    {
                                        MessageBox.Show("Customer Name Already Exist in Company ( " + sqlcmpname + ")", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        txtAccountName.Focus();
                                        continue;
                                    }
                                }

                                value2 = Program.ObjAccountDL.Save_Another(ObjSuplier, sqlcmpname);
                            }
                        }

                    }

                    // A positive result counts as success, and the form is then cleared for
                    // another entry. Otherwise the entered data stays on the form.
                    if (value2 > 0L)
                    {
                        LogMessage = "Record Saved Successfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.ClearControls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    txtAccountName.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    ObjSuplier.SaveFlag = "Edit";
                    // Limits the update to this account by its id, which Set_DataObject copied
                    // from SupplierId.
                    ObjSuplier.WhereCondition = "AM_AccId=" + ObjSuplier.Id__AM_AccId;

                    value2 = Program.ObjAccountDL.Save(ObjSuplier);

                    // On success the form clears, returns SaveFlag to "New" and closes. A zero
                    // result keeps it open with a warning, and a negative result shows neither
                    // message.
                    if (value2 > 0L)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.ClearControls();
                        this.SaveFlag = "New";
                        base.Close();
                    }
                    else if (value2 == 0L)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                // Any exception in the save flow is shown to the user and written to the exception
                // log. The form stays open with its entered data.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Procedures"
        /// <summary>
        /// Copies the form's controls into ObjSuplier and its AccDetails without saving anything.
        /// It must run before Program.ObjAccountDL.Save so the object reflects what is on screen.
        /// </summary>
        public void Set_DataObject()
        {
            dataObjectFailed = false;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (SaveFlag == "New")
                {
                    // The entry date is set only for new records, so an edit leaves the entry date
                    // already on the object. The modified date is refreshed on every call.
                    ObjSuplier.EntryDate__AM_EntryDate = DateTime.Now;
                }
                ObjSuplier.ModifiedDate__AM_ModifiedDate = DateTime.Now;
                ObjSuplier.UserId__AM_UserId = (long)Program.UserId;
                // Convert.ToInt32 throws if SupplierId cannot be converted. That sets
                // dataObjectFailed and stops the save.
                ObjSuplier.Id__AM_AccId = Convert.ToInt32(SupplierId);
                ObjSuplier.Name__AM_AccName = txtAccountName.Text;
                ObjSuplier.Code__AM_AccCode = txtAccountCode.Text;
                ObjSuplier.DisplayName__AM_AccAlias = txtDisplayName.Text;
                // The selected group item supplies the group number. If no group is selected, the
                // cast gives null and reading Value throws into the catch block.
                AmisysItem amisysItem = (AmisysItem)cmbUnderGrp.SelectedItem;
                ObjSuplier.AccDetails.Brand__AD_Brand = txtBrandName.Text.ToString();
                ObjSuplier.Update_AgentFlag = chkUpdateAgent.Checked;
                ObjSuplier.GroupNo__AM_GrpNo = (long)Convert.ToInt32(amisysItem.Value);

                // The opening balance is taken from the form for new records and for edits in the
                // record's own year. An edit in any other year keeps the object's OpeningSign and
                // Opening values. An empty box counts as 0, and non-numeric text throws into the
                // catch block.
                if (SaveFlag == "New")
                {
                    ObjSuplier.OpeningSign__AM_OpeningSign = cmbSign.Text;
                    if (txtopeningBal.Text == "")
                    {
                        ObjSuplier.Opening__AM_Opening = Convert.ToDouble(0.0);
                    }
                    else
                    {
                        ObjSuplier.Opening__AM_Opening = Convert.ToDouble(txtopeningBal.Text);
                    }
                }
                else if (Program.CurrentYear.ToString() == ObjSuplier.Year__AM_Year.ToString())
                {
                    ObjSuplier.OpeningSign__AM_OpeningSign = cmbSign.Text;
                    if (txtopeningBal.Text == "")
                    {
                        ObjSuplier.Opening__AM_Opening = Convert.ToDouble(0.0);
                    }
                    else
                    {
                        ObjSuplier.Opening__AM_Opening = Convert.ToDouble(txtopeningBal.Text);
                    }
                }
                else
                {
                    ObjSuplier.OpeningSign__AM_OpeningSign = ObjSuplier.OpeningSign;
                    ObjSuplier.Opening__AM_Opening = ObjSuplier.Opening;
                }

                ObjSuplier.Remarks__AM_Remarks = txtRemarks.Text;
                ObjSuplier.AccDetails.ContactPerson1__AD_CtPerson1 = txtCtPerson1.Text;
                ObjSuplier.AccDetails.ContactPerson2__AD_CtPerson2 = txtCtPerson2.Text;
                ObjSuplier.AccDetails.ContactPerson3__AD_CtPerson3 = txtCtPerson3.Text;
                ObjSuplier.AccDetails.ContactPerson4__AD_CtPerson4 = txtCtPerson9.Text;
                ObjSuplier.AccDetails.ContactPerson5__AD_CtPerson5 = txtCtPerson10.Text;
                ObjSuplier.AccDetails.CtMob1__AD_CtMob1 = txtCtMob1.Text;
                ObjSuplier.AccDetails.CtMob2__AD_CtMob2 = txtCtMob2.Text;
                ObjSuplier.AccDetails.CtMob3__AD_CtMob3 = txtCtMob3.Text;
                ObjSuplier.AccDetails.CtMob4__AD_CtMob4 = txtCtMob9.Text;
                ObjSuplier.AccDetails.CtMob5__AD_CtMob5 = txtCtMob10.Text;
                ObjSuplier.AccDetails.Comm__AD_Comm = txtcommPer.Text.ToString();
                ObjSuplier.AccDetails.CommType__AD_CommType = cmbCommtype.Text.ToString();
                ObjSuplier.WhatsappNo__AM_WhatsappNo = txtWhatsappNo.Text.ToString();
                // Checkbox states are stored as the characters 'T' or 'F', except the blacklist
                // flag, which is stored as the string "T" or "F".
                if (chkOppBalance.Checked)
                {
                    ObjSuplier.OpeningFlag__AM_OpeningFlag = 'T';
                }
                else
                {
                    ObjSuplier.OpeningFlag__AM_OpeningFlag = 'F';
                }
                if (chk1.Checked)
                {
                    ObjSuplier.AccDetails.CtChk1__AD_CtChk1 = 'T';
                }
                else
                {
                    ObjSuplier.AccDetails.CtChk1__AD_CtChk1 = 'F';
                }
                if(chkBlackListedCust.Checked)
                {
                    ObjSuplier.AccDetails.BlackCustFlag__AD_BlackCustFlag = "T";
                }
                else
                {
                    ObjSuplier.AccDetails.BlackCustFlag__AD_BlackCustFlag = "F";
                }
                if (chK2.Checked)
                {
                    ObjSuplier.AccDetails.CtChk2__AD_CtChk2 = 'T';
                }
                else
                {
                    ObjSuplier.AccDetails.CtChk2__AD_CtChk2 = 'F';
                }
                if (chk3.Checked)
                {
                    ObjSuplier.AccDetails.CtChk3__AD_CtChk3 = 'T';
                }
                else
                {
                    ObjSuplier.AccDetails.CtChk3__AD_CtChk3 = 'F';
                }
                if (chk9.Checked)
                {
                    ObjSuplier.AccDetails.CtChk4__AD_CtChk4 = 'T';
                }
                else
                {
                    ObjSuplier.AccDetails.CtChk4__AD_CtChk4 = 'F';

                }
                if (chk10.Checked)
                {
                    ObjSuplier.AccDetails.CtChk5__AD_CtChk5 = 'T';
                }
                else
                {
                    ObjSuplier.AccDetails.CtChk5__AD_CtChk5 = 'F';
                }

                ObjSuplier.AccDetails.Address1__AD_Address1 = txtAddress1.Text;
                ObjSuplier.AccDetails.Address2__AD_Address2 = txtAddress2.Text;
                ObjSuplier.AccDetails.Address3__AD_Address3 = txtAddress3.Text;
                ObjSuplier.AccDetails.Area__AD_Area = txtArea.Text;
                ObjSuplier.AccDetails.City__AD_City = txtCity.Text;
                ObjSuplier.AccDetails.PinCode__AD_Pin = txtPinCode.Text;
                ObjSuplier.AccDetails.State__AD_State = txtState.Text;
                ObjSuplier.AccDetails.Phone01__AD_Phone_O1 = txtOfficeNo.Text;
                ObjSuplier.AccDetails.Mobile1__AD_Mobile1 = txtMobileNo.Text;
                ObjSuplier.AccDetails.PhoneR__AD_Phone_R = txtResidenceNo.Text;
                ObjSuplier.AccDetails.Fax__AD_Fax = txtFax.Text;
                ObjSuplier.AccDetails.BankAcNum__AD_BankACnum = txtBankAccNum.Text.ToString();
                ObjSuplier.AccDetails.PrintingAddress__AD_PrintingAddress = txtprintingadd.Text.ToString();
                // An empty discount counts as 0; other text is parsed as float. A value
                // float.Parse rejects aborts the save through dataObjectFailed.
                if (txtDiscount.Text == "")
                {
                    ObjSuplier.AccDetails.Discount__AD_Discount = 0.0;
                }
                else
                {
                    ObjSuplier.AccDetails.Discount__AD_Discount = (double)float.Parse(txtDiscount.Text);
                }
                // Payment terms become credit days through int.Parse, so decimals or non-numeric
                // text fail the same way. An empty box means 0.
                if (txtPymtTerms.Text == "")
                {
                    ObjSuplier.AccDetails.creditDays__AD_CreditDays = 0L;
                }
                else
                {
                    ObjSuplier.AccDetails.creditDays__AD_CreditDays = (long)int.Parse(txtPymtTerms.Text);
                }
                ObjSuplier.AccDetails.Email__AD_Email = txtEmail.Text;
                // The transport text comes from whichever transport control is visible, and the
                // transport id is 0 in both cases.
                if (alstTransport.Visible)
                {
                    ObjSuplier.AccDetails.Transport__AD_Transport = (string)alstTransport.SelText;
                    ObjSuplier.AccDetails.TransportId__AD_TransportId = 0L;
                }
                else
                {
                    ObjSuplier.AccDetails.Transport__AD_Transport = (string)txtTransport.Text;
                    ObjSuplier.AccDetails.TransportId__AD_TransportId = 0L;
                }


                ObjSuplier.AccDetails.CstNo__AD_CSTNo = txtCSTNo.Text;
                ObjSuplier.AccDetails.TinNo__AD_TinNo = txtTINNo.Text;
                ObjSuplier.AccDetails.PanNo__AD_PANNo = txtIncomeTax.Text;
                ObjSuplier.AccDetails.CGSTNo__AD_CGSTNo = txtcgstNo.Text;
                // The SGST and IGST slots are filled from the MSME number box and the MSME combo.
                ObjSuplier.AccDetails.SGSTNo__AD_SGSTNo = txtMSMEno.Text;
                ObjSuplier.AccDetails.IGSTNo__AD_IGSTNo = cmbMSME.Text;

                // When the selected state text contains a dash and is longer than four characters,
                // its first three characters are dropped. Example: "AB-North" becomes "North",
                // while "A-B" is kept as it is.
                if (alstState.SelText.Contains("-") && alstState.SelText.Length > 4)
                {
                    ObjSuplier.AccDetails.GState__AD_GState = alstState.SelText.ToString().Substring(3);
                }
                else
                {
                    ObjSuplier.AccDetails.GState__AD_GState = alstState.SelText.ToString();
                }

                ObjSuplier.AccDetails.GStateCode__AD_GStateCode = txtGStateCode.Text.ToString();
                ObjSuplier.AccDetails.AadharNo__AD_AadharNo = txtAadharNo.Text.ToString();
                ObjSuplier.AccDetails.GSTType__AD_GSTType = cmbRegisterd.Text.ToString();
                ObjSuplier.AccDetails.IsExportIGST__AD_IsExportIGST = chkIsIGST.Checked;
                ObjSuplier.AccDetails.MainParty__AD_MainParty = cmboIsparty.Text;
                // The party and agent lists store their SelId values as ids. Validate_Entry has
                // already required the agent list to have text.
                ObjSuplier.AccDetails.PartyId__AD_PartyId = (long)alstParty.SelId;
                ObjSuplier.AccDetails.AgentId1__AD_AgentId1 = (long)alstSupplierAgent.SelId;
                ObjSuplier.AccDetails.ShowAll__AD_ShowInAll = cmbAllvouchers.Text;
                // "Yes" sets the flag but takes the percentage only when one is entered; otherwise
                // the earlier TDSPer stays. "No" clears the percentage to 0. Any other text leaves
                // both the flag and the percentage untouched.
                if (cmbTDSType.Text == "Yes")
                {
                    ObjSuplier.AccDetails.TDSFlag__AD_TDSFlag = 'Y';
                    if (txtTdsPer.Text != "")
                    {
                        ObjSuplier.AccDetails.TDSPer__AD_TDSPer = Convert.ToDouble(txtTdsPer.Text.ToString());
                    }
                }
                if (cmbTDSType.Text == "No")
                {
                    ObjSuplier.AccDetails.TDSFlag__AD_TDSFlag = 'N';
                    ObjSuplier.AccDetails.TDSPer__AD_TDSPer = 0.0;
                }
                ObjSuplier.AccDetails.BankName__AD_BankName = txtBankName.Text.ToString();
                ObjSuplier.AccDetails.IFCSCode__AD_IFCSCode = txtIFCSCode.Text.ToString();
                ObjSuplier.AccDetails.BranchName__AD_BranchName = txtBranchName.Text.ToString();
                ObjSuplier.AccDetails.ContactPerson4__AD_CtPerson4 = txtCtPerson4.Text.ToString();
                ObjSuplier.AccDetails.ContactPerson5__AD_CtPerson5 = txtCategory.Text.ToString();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception err)
            {
                // Marks the failure for btnSave_Click. Fields assigned before the exception keep
                // their new values on ObjSuplier.
                dataObjectFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shows a message and returns false when the name is empty, when the name is a duplicate
        /// while DeleteFlag is "F", or when the agent is empty. The empty-name check returns at
        /// once, but a duplicate still lets the agent check run, so both messages can appear.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool flag = true;
                if (txtAccountName.Text == "")
                {
                    MessageBox.Show("Enter Customer Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtAccountName.Focus();
                    flag = false;
                    return flag;
                }
                string name = LorraTor.MyString.txtTb(txtAccountName.Text);
                // Besides returning the duplicate result, the call sets DeleteFlag by ref, and
                // btnSave_Click relies on that flag right after validation.
                bool foo = Program.ObjAccountDL.IsDuplicate_AccountName(name, this.SupplierId, "", 0, ref this.DeleteFlag);

                // When DeleteFlag comes back "T", a matching name is not an error here;
                // btnSave_Click offers retrieval instead.
                if (this.DeleteFlag == "F")
                {
                    if (foo)
                    {
                        MessageBox.Show("Customer Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtAccountName.Focus();
                        flag = false;
                    }

                }



                if (alstSupplierAgent.SelText == "")
                {
                    MessageBox.Show("Enter Agent Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstSupplierAgent.Focus();
                    flag = false;
                    return flag;
                }

                return flag;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception during validation counts as failure, so the save does not go ahead.
                return false;
            }
        }
        /// <summary>
        /// Resets the form for a new entry. DeleteFlag returns to "F", ObjSuplier is replaced, and
        /// defaults are reapplied after AmiTheme.ClearFormControls.
        /// </summary>
        public void ClearControls()
        {
            try
            {
                this.DeleteFlag = "F";
                ObjSuplier = new Supplier(Program.oGlobal.GrpSupplier);
                AmiTheme.ClearFormControls(this);
                txtopeningBal.Text = "0.00";

                txtState.Text = "";
                // These defaults index fixed combo items, so each combo must already hold its
                // items, and cmbMSME needs at least two. An empty list throws into the catch block
                // and skips the remaining resets.
                cmboIsparty.Text = cmboIsparty.Items[0].ToString();
                cmbTDSType.Text = cmbTDSType.Items[0].ToString();
                cmbSign.Text = cmbSign.Items[0].ToString() ;
                cmbMSME.Text = cmbMSME.Items[1].ToString();
                string showinall = "";
                // ShowInAllvouchers defaults to "Y" when the key is missing. Any value other than
                // "Y" selects the second item.
                showinall = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ShowInAllvouchers", "Y");
                if (showinall == "Y")
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[0].ToString(); //Select Y
                }
                else
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[1].ToString();//Select N
                }
                string state = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "DefaultState", " ");
                txtState.Text = state;
                alstParty.Clear();
                ObjSuplier.Openingreferences = null;
                alstTransport.Clear();
                alstState.SelId = 0L;
                alstState.SelText = "";

                // Reloads the credit, debit and difference boxes so they show the stored totals
                // after each clear.
                Fill_Opening();
                txtAccountName.Focus();

                // The registration list is rebuilt rather than appended to, so repeated clears
                // keep exactly three entries with "Registered" selected.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                chkBlackListedCust.Checked = false;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// ReadOpening returns one total and fills num2 by ref. The first is shown as credit and
        /// num2 as debit, and their difference is labelled C when credit is larger, else D.
        /// </summary>
        public void Fill_Opening()
        {
            try
            {

                double result = 0.0;
                double num2 = 0.0;

                double num3 = 0.0;

                string sign = "";

                result = Program.ObjAccountDL.ReadOpening(ref num2);

                // Example: credit 500 and debit 200 give "300  C", and credit 200 and debit 500
                // give "300  D". Equal totals give 0 with no sign, because the sign is appended
                // only for a nonzero difference.
                if (result > num2)
                {
                    num3 = result - num2;
                    sign = "C";
                }
                else
                {
                    num3 = num2 - result;
                    sign = "D";
                }
                this.txtCredit.Text = result.ToString();
                this.txtDebit.Text = num2.ToString();

                if (!(num3 == 0.0))
                {
                    // Only the difference is rounded to two decimals; the credit and debit totals
                    // above are shown unrounded.
                    this.txtDifference.Text = Math.Round(num3, 2) + "  " + sign;
                }
                else
                    this.txtDifference.Text = num3.ToString();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation appears only for a new entry when the INI MasterCancelFlag is
                // "T". Edits, and the default "F", close at once.
                if (SaveFlag == "New")
                {
                    string showexitmessage = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterCancelFlag", "F");
                    if (showexitmessage == "T")
                    {
                        DialogResult result;
                        result = MessageBox.Show("Do You want to Close the Supplier New ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                Close();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAccountName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change to the name overwrites the code and display name. Manual edits in
                // those boxes are lost the next time the name changes.
                txtAccountCode.Text = txtAccountName.Text;
                txtDisplayName.Text = txtAccountName.Text;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }



}
