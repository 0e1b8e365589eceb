/*
 * Copies the customer form's controls into the shared ObjCustomer before a save, and checks the
 * entry first with Validate_Entry. Both methods work on form state kept elsewhere in the partial
 * class: ObjCustomer, SaveFlag, CustId, DeleteFlag and LogMessage. Validate_Entry refuses an empty
 * or duplicate live name, warns about black-listed contact numbers, and sets DeleteFlag through
 * the duplicate lookup. Set_DataObject stamps the dates and user, then writes each field, keeping
 * the stored opening of an account from another year. Both methods catch any exception, show it
 * and log it; an error partway leaves ObjCustomer only partly updated.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using LorraTor;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerWELNEFENNew : Form
    {
        /// <summary>
        /// Copies the controls into ObjCustomer, the same fields Fill_ControlsWithData1 shows: on
        /// this screen the reference boxes hold the website (txtCtPerson9), delivery place
        /// (txtCtPerson10), CIN (txtBuyingIn), TIN (txtCtPerson8), TIN password (txtCtPerson7) and
        /// the fifth contact (txtCategory). The opening of an account of an earlier year is kept.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // Only a new record gets an entry date, so editing an existing customer keeps its
                // original entry date while the modified date and user are refreshed every time.
                if (SaveFlag == "New")
                {
                    ObjCustomer.EntryDate__AM_EntryDate = DateTime.Now;
                }
                ObjCustomer.ModifiedDate__AM_ModifiedDate = DateTime.Now;
                ObjCustomer.UserId__AM_UserId = Program.UserId;
                // The opening type is written as "IO" on every save, whatever the form shows.
                ObjCustomer.OpeningType = "IO";

                ObjCustomer.Name__AM_AccName = txtAccountName.Text.Trim();
                ObjCustomer.Code__AM_AccCode = txtAccountCode.Text.Trim();
                ObjCustomer.DisplayName__AM_AccAlias = txtDisplayName.Text.Trim();
                ObjCustomer.WhatsappNo__AM_WhatsappNo = txtWhatsappNo.Text;
                ObjCustomer.AccDetails.Brand__AD_Brand = txtBrandName.Text;

                // Years are compared as text. A new record, or one whose year equals the current
                // year, takes the opening from the form; any other year falls to the else branch.
                if (SaveFlag == "New" || Program.CurrentYear.ToString() == ObjCustomer.Year__AM_Year.ToString())
                {
                    ObjCustomer.OpeningSign__AM_OpeningSign = cmbSign.Text;
                    ObjCustomer.Opening__AM_Opening = txtopeningBal.Text == "" ? 0 : Convert.ToDouble(txtopeningBal.Text);
                }
                else
                {
                    // For an earlier year the opening amount and sign come from the record already
                    // loaded, matching the disabled opening controls set up by
                    // Fill_ControlsWithData1.
                    ObjCustomer.OpeningSign__AM_OpeningSign = ObjCustomer.OpeningSign;
                    ObjCustomer.Opening__AM_Opening = ObjCustomer.Opening;
                }
                // Check boxes are stored as the characters 'T' or 'F'. Fill_ControlsWithData1
                // reads anything other than 'F' back as ticked.
                ObjCustomer.OpeningFlag__AM_OpeningFlag = chkOppBalance.Checked ? 'T' : 'F';
                ObjCustomer.Remarks__AM_Remarks = txtRemarks.Text;

                ObjCustomer.AccDetails.ContactPerson1__AD_CtPerson1 = txtCtPerson1.Text;
                ObjCustomer.AccDetails.ContactPerson2__AD_CtPerson2 = txtCtPerson2.Text;
                ObjCustomer.AccDetails.ContactPerson3__AD_CtPerson3 = txtCtPerson3.Text;
                ObjCustomer.AccDetails.ContactPerson4__AD_CtPerson4 = txtCtPerson4.Text;
                ObjCustomer.AccDetails.ContactPerson5__AD_CtPerson5 = txtCategory.Text;
                ObjCustomer.AccDetails.Website__AD_Website = txtCtPerson9.Text;
                ObjCustomer.AccDetails.DeliveryAt__AD_DeliveryAt = txtCtPerson10.Text;
                ObjCustomer.AccDetails.CINNo__AD_CINNo = txtBuyingIn.Text;
                ObjCustomer.AccDetails.TinNo__AD_TinNo = txtCtPerson8.Text;
                ObjCustomer.AccDetails.TinPassword__AD_TinPassword = txtCtPerson7.Text;
                ObjCustomer.AccDetails.CtMob1__AD_CtMob1 = txtCtMob1.Text;
                ObjCustomer.AccDetails.CtMob2__AD_CtMob2 = txtCtMob2.Text;
                ObjCustomer.AccDetails.CtMob3__AD_CtMob3 = txtCtMob3.Text;
                ObjCustomer.AccDetails.CtMob4__AD_CtMob4 = txtCtMob9.Text;
                ObjCustomer.AccDetails.CtMob5__AD_CtMob5 = txtCtMob10.Text;
                // Unlike the other flags, the black-list flag is stored as the string "T" or "F",
                // and the loader ticks the box only for exactly "T".
                ObjCustomer.AccDetails.BlackCustFlag__AD_BlackCustFlag = chkBlackListedCust.Checked ? "T" : "F";
                ObjCustomer.AccDetails.Email__AD_Email = txtEmail.Text;
                ObjCustomer.AccDetails.CtChk1__AD_CtChk1 = chk1.Checked ? 'T' : 'F';
                ObjCustomer.AccDetails.CtChk2__AD_CtChk2 = chK2.Checked ? 'T' : 'F';
                ObjCustomer.AccDetails.CtChk3__AD_CtChk3 = chk3.Checked ? 'T' : 'F';
                ObjCustomer.AccDetails.CtChk4__AD_CtChk4 = chk9.Checked ? 'T' : 'F';
                ObjCustomer.AccDetails.CtChk5__AD_CtChk5 = chk10.Checked ? 'T' : 'F';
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
                // The discount is parsed as a float and then widened to double. An empty box gives
                // 0, and text that is not a number throws.
                ObjCustomer.AccDetails.Discount__AD_Discount = txtDiscount.Text == "" ? 0 : (double)float.Parse(txtDiscount.Text);
                ObjCustomer.AccDetails.Range__AD_Range = txtRange.Text;
                ObjCustomer.AccDetails.EccNo__AD_ECCNo = txtEccNo.Text;
                // Empty payment terms save as 0 days. A decimal such as "30.5" fails Int32.Parse
                // and stops the copy here.
                ObjCustomer.AccDetails.creditDays__AD_CreditDays = txtPymtTerms.Text == "" ? 0 : Int32.Parse(txtPymtTerms.Text);
                ObjCustomer.AccDetails.TransportId__AD_TransportId = alstTransport.SelId;
                ObjCustomer.AccDetails.Transport__AD_Transport = txtTransport.Text;
                ObjCustomer.AccDetails.CstNo__AD_CSTNo = txtCSTNo.Text;
                ObjCustomer.AccDetails.DlNo1__AD_DLNo1 = txtDLNo1.Text;
                ObjCustomer.AccDetails.DlNo2__AD_DLNo2 = txtDLNo2.Text;
                ObjCustomer.AccDetails.Division__AD_Division = txtDiv.Text;
                ObjCustomer.AccDetails.Comm__AD_Comm = txtComm.Text;
                ObjCustomer.AccDetails.PanNo__AD_PANNo = txtIncomeTax.Text;
                // A state entry with a dash and more than four characters drops its first three
                // characters. For example, "09-Alpha" is saved as "Alpha", and "Alpha" alone is
                // saved unchanged.
                if (alstState.SelText.Contains("-") && alstState.SelText.Length > 4)
                {
                    ObjCustomer.AccDetails.GState__AD_GState = alstState.SelText.Substring(3);
                }
                else
                {
                    ObjCustomer.AccDetails.GState__AD_GState = alstState.SelText;
                }
                ObjCustomer.AccDetails.GStateCode__AD_GStateCode = txtGStateCode.Text;
                ObjCustomer.AccDetails.CGSTNo__AD_CGSTNo = txtcgstNo.Text;
                // SGSTNo takes the MSME number box and IGSTNo the MSME combo, the same pairing
                // Fill_ControlsWithData1 uses when it reads them back.
                ObjCustomer.AccDetails.SGSTNo__AD_SGSTNo = txtMSMEno.Text;
                ObjCustomer.AccDetails.IGSTNo__AD_IGSTNo = cmbMSME.Text;
                ObjCustomer.AccDetails.GSTType__AD_GSTType = cmbRegisterd.Text;
                ObjCustomer.AccDetails.IsExportIGST__AD_IsExportIGST = chkIsIGST.Checked;
                ObjCustomer.AccDetails.AadharNo__AD_AadharNo = txtAadharNo.Text;
                ObjCustomer.AccDetails.AgentId1__AD_AgentId1 = alstAgent.SelId;
                ObjCustomer.AccDetails.RateListId__AD_RateListId = alstRateList.SelId;
                // An empty limit saves as 0. The loader leaves the box empty for 0, so an empty
                // limit stays empty after a reload.
                ObjCustomer.AccDetails.Limit__AD_CreditLimit = txtPaymentLimit.Text == "" ? 0 : double.Parse(txtPaymentLimit.Text);
                ObjCustomer.AccDetails.ShowAll__AD_ShowInAll = cmbAllvouchers.Text;
                ObjCustomer.AccDetails.MainParty__AD_MainParty = cmboIsparty.Text;
                ObjCustomer.AccDetails.PartyId__AD_PartyId = alstParty.SelId;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any failure above is reported and logged, but the caller is not told. The fields
                // already copied stay in ObjCustomer.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A customer needs a name that no other live account has (a deleted one sets DeleteFlag
        /// "T" for the retrieve prompt). With MasterAddDetails "T" a contact number
        /// found on a black-listed account is warned about.
        /// </summary>
        bool Validate_Entry()
        {
            try
            {
                bool Flag = true;
                // Only an exactly empty name is refused here. A name of spaces passes this check,
                // although Set_DataObject trims it when saving.
                if (txtAccountName.Text == "")
                {
                    MessageBox.Show("Enter Customer Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAccountName.Focus();
                    return false;
                }
                string accountname = MyString.txtTb(txtAccountName.Text);
                // The lookup passes CustId so the record being edited is not counted as its own
                // duplicate, and it reports through DeleteFlag whether the match is a deleted
                // account.
                bool isduplicate = Program.ObjAccountDL.IsDuplicate_AccountName(accountname, CustId, "", 0, ref DeleteFlag);
                // A duplicate blocks the save only while DeleteFlag is "F". When the match is a
                // deleted account, Flag stays true and the name is accepted.
                if (DeleteFlag == "F")
                {
                    if (isduplicate)
                    {
                        MessageBox.Show("Customer Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtAccountName.Focus();
                        Flag = false;
                    }
                }
                // The contact check runs only when the company INI has MasterAddDetails set to
                // "T". A missing key counts as "F".
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterAddDetails", "F") == "T")
                {
                    string Address = "";
                    // With all six numbers empty, the black-list lookup is skipped.
                    if (txtCtMob1.Text != "" || txtCtMob2.Text != "" || txtCtMob3.Text != "" || txtMobileNo.Text != "" || txtOfficeNo.Text != "" || txtResidenceNo.Text != "")
                    {
                        string adressid = Program.ObjAccountDL.IsDuplicate_CustBlackListed(txtCtMob1.Text, txtCtMob2.Text, txtCtMob3.Text, txtMobileNo.Text, txtOfficeNo.Text, txtResidenceNo.Text, ref Address, CustId);
                        // A non-empty id means a black-listed match was found. This only warns and
                        // leaves Flag unchanged, so it does not stop the save.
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
                // Any exception during validation is reported and counts as a failed entry.
                return false;
            }
        }
    }
}
