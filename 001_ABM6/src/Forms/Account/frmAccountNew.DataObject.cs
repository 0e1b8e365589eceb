/*
 * Copies the account entry form into the shared ObjAccount object, resets the form for a new
 * entry, and shows the opening debit and credit totals. Set_DataObject reads SaveFlag, AccId and
 * the values already held in ObjAccount, such as its year and stored opening. When editing,
 * ObjAccount must therefore hold the loaded record before this method runs. Clear_Controls
 * replaces ObjAccount with a new Account, sets the control defaults and then calls Fill_Opening,
 * which turns the totals from Program.ObjAccountDL.ReadOpening into a signed difference. Each
 * method catches its own exceptions, shows the message in a box and writes it to the exception
 * log, so callers never see a throw.
 */
using System.Data.Common;
using System.Reflection;
using Weldano;
using ClassLibrary1;
using ABM6_Voucher;

using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.SqlClient;

namespace ABM_6.Forms.Account
{
    public partial class frmAccountNew : Form
    {
        #region This Function For Set Data Object

        /// <summary>
        /// Fills ObjAccount and ObjAccount.AccDetails from the controls and appends most values to
        /// LogMessage, which is only added to here and never reset. If any conversion throws, such
        /// as a non-numeric opening or discount, the catch shows and logs it and the method returns
        /// normally. ObjAccount is then left with only the fields set before the failing line.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // A new account is stamped with the current time. An edited account keeps its
                // stored entry date unless that date is still the DateTime default, which renders
                // as the string tested below.
                if (this.SaveFlag == "New")
                {
                    this.ObjAccount.EntryDate__AM_EntryDate = System.DateTime.Now;
                }
                else
                {
                    if (this.ObjAccount.EntryDate__AM_EntryDate.ToShortDateString() == "01/01/0001")
                    {
                        this.ObjAccount.EntryDate__AM_EntryDate = System.DateTime.Now;
                    }
                }
                // The modified date and user id are overwritten on every call, for both new and
                // edited accounts.
                this.ObjAccount.ModifiedDate__AM_ModifiedDate = System.DateTime.Now;
                this.ObjAccount.UserId__AM_UserId = (long)Program.UserId;
                // Convert.ToInt32 throws if AccId cannot be converted, which aborts the rest of
                // the method through the catch.
                this.ObjAccount.Id__AM_AccId = Convert.ToInt32(this.AccId);
                LogMessage = LogMessage + "Account.ID: " + Convert.ToInt32(this.AccId).ToString() + " , ";
                this.ObjAccount.Name__AM_AccName = txtAccName.Text.Trim();
                LogMessage = LogMessage + "Account.Name: " + txtAccName.Text.ToString() + " , ";
                this.ObjAccount.Code__AM_AccCode = txtAccCode.Text.Trim();
                LogMessage = LogMessage + "Account.Code: " + txtAccCode.Text.ToString() + " , ";
                this.ObjAccount.DisplayName__AM_AccAlias = txtDisplayName.Text.Trim();
                LogMessage = LogMessage + "DisplayName: " + txtDisplayName.Text.ToString() + " , ";
                // If no group is selected, Temp is null and reading Temp.Value two lines down
                // throws, but only after IsService has already been set.
                Weldano.AmisysItem Temp = (AmisysItem)cmbUnderGrp.SelectedItem;
                this.ObjAccount.IsService__AM_IsService = chkisService.Checked;
                this.ObjAccount.GroupNo__AM_GrpNo = Convert.ToInt32(Temp.Value);
                LogMessage = LogMessage + "GroupNo: " + Convert.ToInt32(Temp.Value).ToString() + " , ";
                Temp = (AmisysItem)cmbSubUnderGroup.SelectedItem;
                this.ObjAccount.SubGroupNo__AM_SubGrpNo = Convert.ToInt32(Temp.Value);
                this.ObjAccount.Suffix__AM_Suffix = txtSuffix.Text;
                this.ObjAccount.Prefix__AM_Prefix = txtPrefix.Text;
                this.ObjAccount.Type__AM_Type = txtType.Text;
                // Each flag falls back to "T" when the key is missing from the company INI file.
                // Only the exact value "F" enables the group overrides further down.
                string CapitalFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CapitalFlag", "T");
                string CashFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CashFlag", "T");
                string BankFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "BankFlag", "T");
                // For a new account, the opening sign and balance always come from the form. A
                // blank balance becomes 0, and non-numeric text throws.
                if (this.SaveFlag == "New")
                {
                    this.ObjAccount.OpeningSign__AM_OpeningSign = cmbSign.Text;
                    if (txtOpeningBal.Text == "")
                        this.ObjAccount.Opening__AM_Opening = Convert.ToDouble(0);
                    else
                        this.ObjAccount.Opening__AM_Opening = Convert.ToDouble(txtOpeningBal.Text);
                }
                else
                {
                    // The two years are compared as strings. When editing a record of the current
                    // year, the form's opening values are used. For any other year, the suffixed
                    // fields are refilled from ObjAccount.OpeningSign and ObjAccount.Opening, so
                    // what the user typed is ignored.
                    if (Program.CurrentYear.ToString() == this.ObjAccount.Year__AM_Year.ToString())
                    {
                        this.ObjAccount.OpeningSign__AM_OpeningSign = cmbSign.Text;
                        if (txtOpeningBal.Text == "")
                            this.ObjAccount.Opening__AM_Opening = Convert.ToDouble(0);
                        else
                            this.ObjAccount.Opening__AM_Opening = Convert.ToDouble(txtOpeningBal.Text);
                    }
                    else
                    {
                        this.ObjAccount.OpeningSign__AM_OpeningSign = this.ObjAccount.OpeningSign;
                        this.ObjAccount.Opening__AM_Opening = this.ObjAccount.Opening;
                    }
                }
                // UpOpening defaults to "T" and is set to "F" only by the three group checks that
                // follow.
                this.ObjAccount.UpOpening__AM_UpOpening = "T";
                // These checks run after the year logic, so they win over it. For example, when
                // editing a prior-year account whose group number equals GrpCash while CashFlag is
                // "F", the opening is taken from the form anyway and UpOpening becomes "F". Bank
                // and capital groups follow the same pattern with their own flags.
                if (Program.oGlobal.GrpCash == this.ObjAccount.GroupNo__AM_GrpNo && CashFlag == "F")
                {
                    this.ObjAccount.UpOpening__AM_UpOpening = "F";
                    this.ObjAccount.OpeningSign__AM_OpeningSign = cmbSign.Text;
                    if (txtOpeningBal.Text == "")
                        this.ObjAccount.Opening__AM_Opening = Convert.ToDouble(0);
                    else
                        this.ObjAccount.Opening__AM_Opening = Convert.ToDouble(txtOpeningBal.Text);
                }
                if (Program.oGlobal.GrpBank == this.ObjAccount.GroupNo__AM_GrpNo && BankFlag == "F")
                {
                    this.ObjAccount.UpOpening__AM_UpOpening = "F";
                    this.ObjAccount.OpeningSign__AM_OpeningSign = cmbSign.Text;
                    if (txtOpeningBal.Text == "")
                        this.ObjAccount.Opening__AM_Opening = Convert.ToDouble(0);
                    else
                        this.ObjAccount.Opening__AM_Opening = Convert.ToDouble(txtOpeningBal.Text);
                }
                if (Program.oGlobal.GrpCapital == this.ObjAccount.GroupNo__AM_GrpNo && CapitalFlag == "F")
                {
                    this.ObjAccount.UpOpening__AM_UpOpening = "F";
                    this.ObjAccount.OpeningSign__AM_OpeningSign = cmbSign.Text;
                    if (txtOpeningBal.Text == "")
                        this.ObjAccount.Opening__AM_Opening = Convert.ToDouble(0);
                    else
                        this.ObjAccount.Opening__AM_Opening = Convert.ToDouble(txtOpeningBal.Text);
                }
                // The account type is the Text2 of the selected group item, read again from the
                // combo rather than from Temp.
                this.ObjAccount.AccType__AM_AccType = ((Weldano.AmisysItem)cmbUnderGrp.SelectedItem).Text2;
                // Remarks and other details
                this.ObjAccount.Remarks__AM_Remarks = txtRemarks.Text;
                LogMessage = LogMessage + "Remarks: " + txtRemarks.Text.ToString() + " , ";
                // Contact slots 1 to 3 map to controls 1 to 3, while slots 4 and 5 take the
                // controls numbered 9 and 10. The same mapping applies to the mobile fields and
                // the checkboxes below.
                this.ObjAccount.AccDetails.ContactPerson1__AD_CtPerson1 = txtCtPerson1.Text;
                LogMessage = LogMessage + "AccDetails: " + txtCtPerson1.Text.ToString() + " , ";
                this.ObjAccount.AccDetails.ContactPerson2__AD_CtPerson2 = txtCtPerson2.Text;
                LogMessage = LogMessage + "AccDetails.ContactPerson2: " + txtCtPerson2.Text.ToString() + " , ";
                this.ObjAccount.AccDetails.ContactPerson3__AD_CtPerson3 = txtCtPerson3.Text;
                this.ObjAccount.AccDetails.ContactPerson4__AD_CtPerson4 = txtCtPerson9.Text;
                this.ObjAccount.AccDetails.ContactPerson5__AD_CtPerson5 = txtCtPerson10.Text;
                this.ObjAccount.AccDetails.CtMob1__AD_CtMob1 = txtCtMob1.Text;
                this.ObjAccount.AccDetails.CtMob2__AD_CtMob2 = txtCtMob2.Text;
                this.ObjAccount.AccDetails.CtMob3__AD_CtMob3 = txtCtMob3.Text;
                this.ObjAccount.AccDetails.CtMob4__AD_CtMob4 = txtCtMob9.Text;
                this.ObjAccount.AccDetails.CtMob5__AD_CtMob5 = txtCtMob10.Text;
                this.ObjAccount.AccDetails.TinPassword__AD_TinPassword = txtTinPassword.Text;
                this.ObjAccount.AccDetails.District__AD_District = txtDistrict.Text;

                // The contact checkboxes are stored as the chars 'T' and 'F', while BlackCustFlag
                // further down uses the strings "T" and "F".
                if (chk1.Checked)
                    ObjAccount.AccDetails.CtChk1__AD_CtChk1 = 'T';
                else
                    ObjAccount.AccDetails.CtChk1__AD_CtChk1 = 'F';
                if (chK2.Checked)
                    ObjAccount.AccDetails.CtChk2__AD_CtChk2 = 'T';
                else
                    ObjAccount.AccDetails.CtChk2__AD_CtChk2 = 'F';
                if (chk3.Checked)
                    ObjAccount.AccDetails.CtChk3__AD_CtChk3 = 'T';
                else
                    ObjAccount.AccDetails.CtChk3__AD_CtChk3 = 'F';
                if (chk9.Checked)
                    ObjAccount.AccDetails.CtChk4__AD_CtChk4 = 'T';
                else
                    ObjAccount.AccDetails.CtChk4__AD_CtChk4 = 'F';
                if (chk10.Checked)
                    ObjAccount.AccDetails.CtChk5__AD_CtChk5 = 'T';
                else
                    ObjAccount.AccDetails.CtChk5__AD_CtChk5 = 'F';
                this.ObjAccount.AccDetails.Address1__AD_Address1 = txtAddress1.Text;
                LogMessage = LogMessage + "AccDetails.Address1: " + txtAddress1.Text + " , ";
                this.ObjAccount.AccDetails.Address2__AD_Address2 = txtAddress2.Text;
                LogMessage = LogMessage + "AccDetails.Address2: " + txtAddress2.Text + " , ";
                this.ObjAccount.AccDetails.Address3__AD_Address3 = txtAddress3.Text;
                LogMessage = LogMessage + "AccDetails.Address3: " + txtAddress3.Text + " , ";
                // ToString on Text returns the same string. The printing address is stored as
                // typed, without trimming, like the other address fields.
                this.ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress=txtprintingadd.Text.ToString();
                this.ObjAccount.AccDetails.Area__AD_Area = txtArea.Text;
                LogMessage = LogMessage + "AccDetails.Area: " + txtArea.Text + " , ";
                this.ObjAccount.AccDetails.City__AD_City = txtCity.Text;
                LogMessage = LogMessage + "AccDetails.City: " + txtCity.Text + " , ";
                this.ObjAccount.AccDetails.State__AD_State = txtState.Text;
                LogMessage = LogMessage + "AccDetails.State: " + txtState.Text + " , ";
                this.ObjAccount.AccDetails.PinCode__AD_Pin = txtPinCode.Text;
                LogMessage = LogMessage + "AccDetails.PinCode: " + txtPinCode.Text + " , ";
                this.ObjAccount.AccDetails.Phone01__AD_Phone_O1 = txtOficeNo.Text;
                LogMessage = LogMessage + "AccDetails.OfficeNo1: " + txtOficeNo.Text + " , ";
                this.ObjAccount.AccDetails.Mobile1__AD_Mobile1 = txtMobileNo.Text;
                LogMessage = LogMessage + "AccDetails.Mobile1: " + txtMobileNo.Text + " , ";
                this.ObjAccount.AccDetails.PhoneR__AD_Phone_R = txtResidenceNo.Text;
                LogMessage = LogMessage + "AccDetails.ResidenceNo1: " + txtResidenceNo.Text + " , ";
                this.ObjAccount.AccDetails.Fax__AD_Fax = txtFax.Text;
                LogMessage = LogMessage + "AccDetails.Fax: " + txtFax.Text + " , ";
                this.ObjAccount.AccDetails.Email__AD_Email = txtEmail.Text;
                LogMessage = LogMessage + "AccDetails.Email: " + txtEmail.Text + " , ";
                this.ObjAccount.AccDetails.Website__AD_Website = txtWebPage.Text;
                LogMessage = LogMessage + "AccDetails.Website: " + txtWebPage.Text + " , ";
                this.ObjAccount.AccDetails.CstNo__AD_CSTNo = txtCstNo.Text;
                LogMessage = LogMessage + "AccDetails.CstNo: " + txtCstNo.Text + " , ";
                this.ObjAccount.AccDetails.CGSTNo__AD_CGSTNo = txtcgstNo.Text;
                // The SGST field receives the MSME number text box and the IGST field receives the
                // MSME combo text. Only the CGST field comes from a GST-named control.
                this.ObjAccount.AccDetails.SGSTNo__AD_SGSTNo = txtMSMEno.Text;
                this.ObjAccount.AccDetails.IGSTNo__AD_IGSTNo = cmbMSME.Text;
                this.ObjAccount.AccDetails.GSTType__AD_GSTType = cmbRegisterd.Text.ToString();
                this.ObjAccount.AccDetails.IsExportIGST__AD_IsExportIGST=chkIsIGST.Checked;
                this.ObjAccount.AccDetails.TinNo__AD_TinNo = txtTinNo.Text;
                LogMessage = LogMessage + "AccDetails.TinNo: " + txtTinNo.Text + " , ";
                this.ObjAccount.AccDetails.PanNo__AD_PANNo = txtIncomeTax.Text;
                this.ObjAccount.AccDetails.AadharNo__AD_AadharNo = txtAadharNo.Text.ToString();
                LogMessage = LogMessage + "AccDetails.PanNo: " + txtIncomeTax.Text + " , ";
                this.ObjAccount.AccDetails.BankName__AD_BankName = txtBankName.Text.ToString();
                this.ObjAccount.AccDetails.IFCSCode__AD_IFCSCode = txtIFCSCode.Text.ToString();
                this.ObjAccount.AccDetails.BranchName__AD_BranchName = txtBranchName.Text.ToString();
                this.ObjAccount.AccDetails.CINNo__AD_CINNo = txtCINNo.Text.ToString();
                // float.Parse throws on non-numeric text. A blank box stores 0.0, and a discount
                // such as "2.5" is stored as 2.5.
                if (txtDiscount.Text == "")
                    this.ObjAccount.AccDetails.Discount__AD_Discount = 0.0;
                else
                    this.ObjAccount.AccDetails.Discount__AD_Discount = float.Parse(txtDiscount.Text);

                // Payment terms are parsed as a whole number of credit days. Text such as "30.5"
                // makes int.Parse throw and jumps to the catch.
                if (txtPymtTerms.Text == "")
                    this.ObjAccount.AccDetails.creditDays__AD_CreditDays = 0;
                else
                    this.ObjAccount.AccDetails.creditDays__AD_CreditDays = int.Parse(txtPymtTerms.Text);
                this.ObjAccount.AccDetails.ShowAll__AD_ShowInAll = cmbAllvouchers.Text;
                LogMessage = LogMessage + "AccDetails.ShowAll: " + this.ObjAccount.AccDetails.ShowAll__AD_ShowInAll.ToString() + " , ";
                // Only "Yes" and "No" are handled. Any other combo text leaves the TDS flag and
                // percentage as they already were in ObjAccount. With "Yes" and a blank
                // percentage, the earlier percentage is also kept.
                if (cmbTDSType.Text == "Yes")
                {
                    this.ObjAccount.AccDetails.TDSFlag__AD_TDSFlag = 'Y';
                    LogMessage = LogMessage + "AccDetails.TDSFlag: " + this.ObjAccount.AccDetails.TDSFlag__AD_TDSFlag.ToString() + " , ";
                    if (txtTdsPer.Text != "")
                    {
                        this.ObjAccount.AccDetails.TDSPer__AD_TDSPer = Convert.ToDouble(txtTdsPer.Text.ToString());
                        LogMessage = LogMessage + "AccDetails.TDSPer: " + this.ObjAccount.AccDetails.TDSPer__AD_TDSPer.ToString() + " , ";
                    }
                }
                // TCS has no "No" branch here, so any text other than "Yes" leaves the TCS flag
                // and rate unchanged. A blank rate with "Yes" keeps the previous rate.
                if (cmbtcs.Text == "Yes")
                {
                    this.ObjAccount.AccDetails.TCSFlag__AD_TCSFlag = 'Y';

                    if (txttcs.Text.ToString().Trim() != "")
                    {
                        this.ObjAccount.AccDetails.TCSPer__AD_TCSPer = Convert.ToDouble(txttcs.Text.ToString());
                    }
                }

                if (cmbTDSType.Text == "No")
                {
                    this.ObjAccount.AccDetails.TDSFlag__AD_TDSFlag = 'N';
                    LogMessage = LogMessage + "AccDetails.TDSFlag: " + this.ObjAccount.AccDetails.TDSFlag__AD_TDSFlag.ToString() + " , ";
                    this.ObjAccount.AccDetails.TDSPer__AD_TDSPer = 0.0;
                    LogMessage = LogMessage + "AccDetails.TDSPer: " + this.ObjAccount.AccDetails.TDSPer__AD_TDSPer.ToString() + " , ";
                }
                // With "Yes", each lookup id is read only when its combo shows text. Casting
                // SelectedItem assumes that text matches a selected AmisysItem, and a null item
                // throws inside the catch.
                if (cmbUsedInVat.Text == "Yes")
                {
                    this.ObjAccount.AccDetails.UsedInVat__AD_UsedInVat = 'Y';
                    LogMessage = LogMessage + "AccDetails.UsedInVat: " + this.ObjAccount.AccDetails.UsedInVat__AD_UsedInVat.ToString() + " , ";
                    if (cmbtaxtype.Text != "")
                    {
                        this.ObjAccount.AccDetails.TaxTypeId__AD_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                        LogMessage = LogMessage + "AccDetails.TaxTypeId: " + this.ObjAccount.AccDetails.TaxTypeId__AD_TaxTypeId.ToString() + " , ";
                    }
                    if (cmbInvType.Text != "")
                    {
                        this.ObjAccount.AccDetails.InvTypeId__AD_InvTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                        LogMessage = LogMessage + "AccDetails.InvTypeId: " + this.ObjAccount.AccDetails.InvTypeId__AD_InvTypeId.ToString() + " , ";
                    }
                    // A blank tax percentage keeps the previous TaxPer value instead of zeroing
                    // it.
                    if (txtTaxPer.Text != "")
                    {
                        this.ObjAccount.AccDetails.TaxPer__AD_TaxPer = Convert.ToDouble(txtTaxPer.Text.ToString());
                        LogMessage = LogMessage + "AccDetails.TaxPer: " + this.ObjAccount.AccDetails.TaxPer__AD_TaxPer.ToString() + " , ";
                    }
                    this.ObjAccount.AccDetails.TaxForm__AD_TaxForm = txtTaxForm.Text;
                    LogMessage = LogMessage + "AccDetails.TaxForm: " + this.ObjAccount.AccDetails.TaxForm__AD_TaxForm.ToString() + " , ";
                    this.ObjAccount.AccDetails.VatType__AD_VatType = cmbVatType.Text;
                    LogMessage = LogMessage + "AccDetails.VatType: " + this.ObjAccount.AccDetails.VatType__AD_VatType.ToString() + " , ";
                    if (cmbTax1Account.Text != "")
                    {
                        this.ObjAccount.AccDetails.Tax1AccId__AD_Tax1AccId = int.Parse(((AmisysItem)cmbTax1Account.SelectedItem).Value.ToString());
                        LogMessage = LogMessage + "AccDetails.Tax1AccId: " + this.ObjAccount.AccDetails.Tax1AccId__AD_Tax1AccId.ToString() + " , ";
                    }
                    this.ObjAccount.AccDetails.TaxFormDesc__AD_TaxFormDesc = txtTaxFormeDesc.Text.ToString();
                }
                // With "No", every VAT field is reset: ids to 0, rate to 0.0, form to empty and
                // VAT type to "-". This makes it the only path that clears old VAT data.
                if (cmbUsedInVat.Text == "No")
                {
                    this.ObjAccount.AccDetails.UsedInVat__AD_UsedInVat = 'N';
                    LogMessage = LogMessage + "AccDetails.UsedInVat: " + this.ObjAccount.AccDetails.UsedInVat__AD_UsedInVat.ToString() + " , ";
                    this.ObjAccount.AccDetails.TaxTypeId__AD_TaxTypeId = 0;
                    LogMessage = LogMessage + "AccDetails.TaxTypeId: " + this.ObjAccount.AccDetails.TaxTypeId__AD_TaxTypeId.ToString() + " , ";
                    this.ObjAccount.AccDetails.InvTypeId__AD_InvTypeId = 0;
                    LogMessage = LogMessage + "AccDetails.InvTypeId: " + this.ObjAccount.AccDetails.InvTypeId__AD_InvTypeId.ToString() + " , ";
                    this.ObjAccount.AccDetails.TaxPer__AD_TaxPer = 0.0;
                    LogMessage = LogMessage + "AccDetails.TaxPer: " + this.ObjAccount.AccDetails.TaxPer__AD_TaxPer.ToString() + " , ";
                    this.ObjAccount.AccDetails.TaxForm__AD_TaxForm = "";
                    LogMessage = LogMessage + "AccDetails.TaxForm: " + this.ObjAccount.AccDetails.TaxForm__AD_TaxForm.ToString() + " , ";
                    this.ObjAccount.AccDetails.VatType__AD_VatType = "-";
                    LogMessage = LogMessage + "AccDetails.VatType: " + this.ObjAccount.AccDetails.VatType__AD_VatType.ToString() + " , ";
                    this.ObjAccount.AccDetails.Tax1AccId__AD_Tax1AccId = 0;
                    LogMessage = LogMessage + "AccDetails.Tax1AccId: " + this.ObjAccount.AccDetails.Tax1AccId__AD_Tax1AccId.ToString();
                    this.ObjAccount.AccDetails.TaxFormDesc__AD_TaxFormDesc = "";
                }
                this.ObjAccount.AccDetails.DeliveryAt__AD_DeliveryAt = txtDeliveryAt.Text;
                this.ObjAccount.AccDetails.Remarks__AD_Remarks = txtRemarks1.Text;
                this.ObjAccount.AccDetails.CommType__AD_CommType = cmbCommtype.Text;
                // The commission rate is the one numeric field checked after Trim. Whitespace-only
                // text therefore stores 0 instead of throwing.
                if (txtCommRate.Text.Trim() == "")
                    this.ObjAccount.AccDetails.CommRate__AD_CommRate = 0;
                else
                    this.ObjAccount.AccDetails.CommRate__AD_CommRate = double.Parse(txtCommRate.Text);
                if (chkBlackListedCust.Checked)
                    this.ObjAccount.AccDetails.BlackCustFlag__AD_BlackCustFlag = "T";
                else
                    this.ObjAccount.AccDetails.BlackCustFlag__AD_BlackCustFlag = "F";
                // The agent id is taken as the list's SelId without checking it, so no selection
                // stores whatever SelId holds.
                this.ObjAccount.AccDetails.AgentId1__AD_AgentId1 = alstAgent.SelId;
                this.ObjAccount.AccDetails.TinPassword__AD_TinPassword = txtTinPassword.Text;
                this.ObjAccount.AccDetails.District__AD_District = txtDistrict.Text;
                // A state entry with a dash that is longer than four characters loses its first
                // three characters. For example, "07-AB" (length 5) becomes "AB". Shorter text, or
                // text without a dash, is stored unchanged. The cut is always three characters,
                // wherever the dash sits.
                if (alstState.SelText.Contains("-") && alstState.SelText.Length > 4)
                {
                    this.ObjAccount.AccDetails.GState__AD_GState = alstState.SelText.ToString().Substring(3);
                }
                else
                    this.ObjAccount.AccDetails.GState__AD_GState = alstState.SelText.ToString();
                // The state code is taken from its own text box and is not derived from the
                // selected state text.
                this.ObjAccount.AccDetails.GStateCode__AD_GStateCode = txtGStateCode.Text.ToString();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // LogMessage is overwritten here, so the field values collected before the failure
                // are lost from it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        /// <summary>
        /// Every change to the name overwrites both the code and the display name. Any separate
        /// edit to those two boxes must be made after the name is final, or it is replaced.
        /// </summary>
        private void txtAccName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtAccCode.Text = txtAccName.Text;
                txtDisplayName.Text = txtAccName.Text;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region THIS FUNCTIN IS FOR CLEAR CONTROLS WHEN OPENING THE FORM

        /// <summary>
        /// Resets the form for a fresh entry. A new Account object replaces ObjAccount, so nothing
        /// from an earlier record carries into Set_DataObject.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                this.ObjAccount = new ABM6_Account.Account();
                this.DeleteFlag = "F";
                // The defaults below come after this call so that whatever it does to the controls
                // cannot override them.
                Weldano.AmiTheme.ClearFormControls((Form)(this));
                //Setting default values for Text Boxes
                txtOpeningBal.Text = "0.00";
                // Indexing assumes the list contents: cmbSign, cmbUsedInVat and cmbTDSType need at
                // least one item, and cmbtcs, cmbMSME and cmbAllvouchers need at least two. A
                // shorter list throws, and the catch then skips the remaining defaults and
                // Fill_Opening.
                cmbSign.Text = cmbSign.Items[0].ToString();
                cmbUsedInVat.Text = cmbUsedInVat.Items[0].ToString();
                cmbTDSType.Text = cmbTDSType.Items[0].ToString();
                // TCS and MSME default to their second item, while the sign, VAT and TDS combos
                // default to their first.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                cmbMSME.Text = cmbMSME.Items[1].ToString();
                string ShowInAll = "";
                // The ShowInAllvouchers key defaults to "Y" when missing. Only the exact value "Y"
                // selects the first item, and any other value selects the second.
                ShowInAll = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ShowInAllvouchers", "Y");
                if (ShowInAll == "Y")
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[0].ToString();
                }
                else
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[1].ToString();
                }
                txtDeliveryAt.Text = "";
                txtRemarks1.Text = "";
                txtCommRate.Text = "";
                txtDistrict.Text = "";
                txtTinPassword.Text = "";
                chkBlackListedCust.Checked = false;
                chkisService.Checked = false;
                txtSuffix.Text = "";
                txtPrefix.Text = "";
                // Both the id and the text of the state list are cleared, so Set_DataObject stores
                // an empty GST state unless the user picks one.
                alstState.SelId = 0;
                alstState.SelText = "";
                // The plain state text box is prefilled from the DefaultState key, or left empty
                // when the key is missing.
                string DefaultState = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "DefaultState", "");
                txtState.Text = DefaultState;
                // The registration list is rebuilt on every reset. Clearing it first keeps
                // repeated resets from adding duplicate entries, and it makes index 0 always
                // "Registered".
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // Runs last, so the totals are refreshed only after every default above has been
                // set without error.
                Fill_Opening();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region THIS FUNCTION IS TO GET THE OPENING VALUES
        /// <summary>
        /// Shows the opening credit and debit totals and their signed difference.
        /// </summary>
        public void Fill_Opening()
        {
            try
            {
                double credit = 0, debit = 0, difference = 0;
                string sign = "";
                // ReadOpening returns the credit total and writes the debit total through the ref
                // argument, so debit must start as a variable that the call can fill.
                credit = Program.ObjAccountDL.ReadOpening(ref debit);

                // Equal totals fall into the debit branch with a difference of 0. Otherwise the
                // larger side gives the sign. For example, credit 1500.256 and debit 1000 give
                // 500.256 with sign "C".
                if (credit > debit)
                {
                    difference = credit - debit;
                    sign = "C";
                }
                else
                {
                    difference = debit - credit;
                    sign = "D";
                }
                // The totals are shown unrounded. Only the difference is rounded to two places.
                txtCredit.Text = credit.ToString();
                txtDebit.Text = debit.ToString();
                // A non-zero difference gets two spaces and its sign, so the example above shows
                // "500.26  C". A zero difference shows just "0" with no sign. Math.Round uses the
                // default rounding to even at the midpoint, so 0.125 shows as 0.12.
                if (difference != 0)
                    txtDifference.Text = Math.Round(difference, 2).ToString() + "  " + sign;
                else
                    txtDifference.Text = Math.Round(difference, 2).ToString();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
