/*
 * Fills the account edit form from a stored account record and handles the form's key and lookup
 * events. Fill_ControlsWithData reads the record into the shared ObjAccount field and copies its
 * master and detail values into the controls. It then uses the account's year, its group and three
 * company INI flags to decide whether the opening balance may be edited, and uses SaveFlag to lock
 * or unlock the work area. The other handlers filter typed keys, reject some parent groups, save
 * and load keyword values, and open the shared MDI.frmList picker so an area or city can be
 * chosen. Every method catches its own exceptions, builds the shared LogMessage text, shows it and
 * writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ClassLibrary1;
using System.Reflection;
using System.Data.Odbc;

namespace ABM_6.Forms.Account
{
    public partial class frmAccountNew : Form
    {
        /// <summary>
        /// Reads the account through Program.ObjAccountDL.ReadAccountNew and fills each control
        /// from it, in master-then-detail order. cmbUnderGrp and cmbSubUnderGroup must already hold
        /// their items, because the group is chosen by matching item values and not by loading
        /// them. An exception at any step jumps to the catch, so every control after that point
        /// keeps its previous content.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // mstrLogInfo collects "field: value , " pairs for many of the loaded fields as
                // they are copied.
                int i; string mstrLogInfo = "";
                // ObjAccount is a form field, so the record loaded here stays on the form after
                // this method returns.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Id);
                mstrLogInfo = mstrLogInfo + "AM_AccId: " + Convert.ToInt32(ObjAccount.Id__AM_AccId).ToString() + " , ";
                this.txtId.Text = Convert.ToInt64(ObjAccount.Id__AM_AccId).ToString();
                mstrLogInfo = mstrLogInfo + "AM_AccName: " + ObjAccount.Name__AM_AccName.ToString() + " , ";
                this.txtAccName.Text = ObjAccount.Name__AM_AccName.ToString();
                mstrLogInfo = mstrLogInfo + "AM_AccCode: " + ObjAccount.Code__AM_AccCode.ToString() + " , ";
                this.txtAccCode.Text = ObjAccount.Code__AM_AccCode.ToString();
                mstrLogInfo = mstrLogInfo + "AM_AccAlias: " + ObjAccount.DisplayName__AM_AccAlias.ToString() + " , ";
                this.txtDisplayName.Text = ObjAccount.DisplayName__AM_AccAlias.ToString();

                AmisysItem mItem = new AmisysItem();


                // Linear scan of the group items, comparing each item's Value with the account's
                // group number. There is no break, so if several items share the value, the last
                // one's text wins. If none match, the combo text stays as it was. Example: items
                // with values 10, 20 and 30 and GroupNo 20 give the second item's text.
                for (i = 0; i < cmbUnderGrp.Items.Count; i++)
                {
                    mItem = (AmisysItem)cmbUnderGrp.Items[i];
                    if (mItem.Value == ObjAccount.GroupNo__AM_GrpNo)
                    {
                        cmbUnderGrp.Text = mItem.Text;
                    }
                }
                // The same value-to-text matching for the subgroup combo, with the same last-match
                // and no-match behaviour.
                for (i = 0; i < cmbSubUnderGroup.Items.Count; i++)
                {
                    mItem = (AmisysItem)cmbSubUnderGroup.Items[i];
                    if (mItem.Value == ObjAccount.SubGroupNo__AM_SubGrpNo)
                    {
                        cmbSubUnderGroup.Text = mItem.Text;
                    }
                }

                this.txtSuffix.Text = ObjAccount.Suffix__AM_Suffix;
                this.txtPrefix.Text = ObjAccount.Prefix__AM_Prefix;
                this.txtType.Text = ObjAccount.Type__AM_Type;
                mstrLogInfo = mstrLogInfo + "AM_Opening: " + ObjAccount.Opening__AM_Opening.ToString() + " , ";
                this.txtOpeningBal.Text = ObjAccount.Opening__AM_Opening.ToString();
                mstrLogInfo = mstrLogInfo + "AM_OpeningSign: " + ObjAccount.OpeningSign__AM_OpeningSign.ToString() + " , ";
                // The sign combo is set through its Text, so the shown value is OpeningSign's
                // string form even when it is not one of the combo's items.
                this.cmbSign.Text = ObjAccount.OpeningSign__AM_OpeningSign.ToString();
                
                mstrLogInfo = mstrLogInfo + "AM_Remarks: " + ObjAccount.Remarks__AM_Remarks.ToString() + " , ";
                this.txtRemarks.Text = ObjAccount.Remarks__AM_Remarks.ToString();

                mstrLogInfo = mstrLogInfo + "AD_CtPerson1: " + ObjAccount.AccDetails.ContactPerson1__AD_CtPerson1.ToString() + " , ";
                this.txtCtPerson1.Text = ObjAccount.AccDetails.ContactPerson1__AD_CtPerson1.ToString();
                mstrLogInfo = mstrLogInfo + "AD_CtPerson2: " + ObjAccount.AccDetails.ContactPerson2__AD_CtPerson2.ToString() + " , ";
                this.txtCtPerson2.Text = ObjAccount.AccDetails.ContactPerson2__AD_CtPerson2.ToString();
                this.chkisService.Checked = ObjAccount.IsService__AM_IsService;

                this.txtCtPerson3.Text = ObjAccount.AccDetails.ContactPerson3__AD_CtPerson3.ToString();
                this.txtCtMob1.Text = ObjAccount.AccDetails.CtMob1__AD_CtMob1.ToString();
                this.txtCtMob2.Text = ObjAccount.AccDetails.CtMob2__AD_CtMob2.ToString();
                this.txtCtMob3.Text = ObjAccount.AccDetails.CtMob3__AD_CtMob3.ToString();

                // Contact persons 4 and 5 and their mobiles go into the controls numbered 9 and
                // 10, not 4 and 5.
                this.txtCtPerson9.Text = ObjAccount.AccDetails.ContactPerson4__AD_CtPerson4.ToString();
                this.txtCtPerson10.Text = ObjAccount.AccDetails.ContactPerson5__AD_CtPerson5.ToString();
                this.txtCtMob9.Text = ObjAccount.AccDetails.CtMob4__AD_CtMob4.ToString();
                this.txtCtMob10.Text = ObjAccount.AccDetails.CtMob5__AD_CtMob5.ToString();


                // Check flags are stored as characters. Only 'T' ticks a box, and any other
                // character clears it. The same rule applies to the four checks below, with
                // contacts 4 and 5 mapped to chk9 and chk10.
                if (ObjAccount.AccDetails.CtChk1__AD_CtChk1 == 'T')
                { this.chk1.Checked = true; }
                else { this.chk1.Checked = false; }
                if (ObjAccount.AccDetails.CtChk2__AD_CtChk2 == 'T')
                {
                    this.chK2.Checked = true;
                }
                else { this.chK2.Checked = false; }
                if (ObjAccount.AccDetails.CtChk3__AD_CtChk3 == 'T')
                { this.chk3.Checked = true; }
                else { this.chk3.Checked = false; }
                if (ObjAccount.AccDetails.CtChk4__AD_CtChk4 == 'T')
                { this.chk9.Checked = true; }
                else { this.chk9.Checked = false; }
                if (ObjAccount.AccDetails.CtChk5__AD_CtChk5 == 'T')
                { this.chk10.Checked = true; }
                else { this.chk10.Checked = false; }

                this.txtDistrict.Text = ObjAccount.AccDetails.District__AD_District.ToString();
                this.txtTinPassword.Text = ObjAccount.AccDetails.TinPassword__AD_TinPassword.ToString();

                mstrLogInfo = mstrLogInfo + "AD_Address1: " + ObjAccount.AccDetails.Address1__AD_Address1.ToString() + " , ";
                this.txtAddress1.Text = ObjAccount.AccDetails.Address1__AD_Address1.ToString();
                mstrLogInfo = mstrLogInfo + "AD_Address2: " + ObjAccount.AccDetails.Address2__AD_Address2.ToString() + " , ";
                this.txtAddress2.Text = ObjAccount.AccDetails.Address2__AD_Address2.ToString();

                mstrLogInfo = mstrLogInfo + "AD_Address3: " + ObjAccount.AccDetails.Address3__AD_Address3.ToString() + " , ";
                this.txtAddress3.Text = ObjAccount.AccDetails.Address3__AD_Address3.ToString();
                mstrLogInfo = mstrLogInfo + "AD_Area: " + ObjAccount.AccDetails.Area__AD_Area.ToString() + " , ";
                this.txtArea.Text = ObjAccount.AccDetails.Area__AD_Area.ToString();

                mstrLogInfo = mstrLogInfo + "AD_City: " + ObjAccount.AccDetails.City__AD_City.ToString() + " , ";
                this.txtCity.Text = ObjAccount.AccDetails.City__AD_City.ToString();
                mstrLogInfo = mstrLogInfo + "AD_State: " + ObjAccount.AccDetails.State__AD_State.ToString() + " , ";
                this.txtState.Text = ObjAccount.AccDetails.State__AD_State.ToString();

                mstrLogInfo = mstrLogInfo + "AD_Pin: " + ObjAccount.AccDetails.PinCode__AD_Pin.ToString() + " , ";
                this.txtPinCode.Text = ObjAccount.AccDetails.PinCode__AD_Pin.ToString();

                this.txtprintingadd.Text = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();

                mstrLogInfo = mstrLogInfo + "AD_Mobile1: " + ObjAccount.AccDetails.Mobile1__AD_Mobile1.ToString() + " , ";
                this.txtMobileNo.Text = ObjAccount.AccDetails.Mobile1__AD_Mobile1.ToString();
                mstrLogInfo = mstrLogInfo + "AD_Phone_O1: " + ObjAccount.AccDetails.Phone01__AD_Phone_O1.ToString() + " , ";
                this.txtOficeNo.Text = ObjAccount.AccDetails.Phone01__AD_Phone_O1.ToString();
                mstrLogInfo = mstrLogInfo + "AD_Phone_R: " + ObjAccount.AccDetails.PhoneR__AD_Phone_R.ToString() + " , ";
                this.txtResidenceNo.Text = ObjAccount.AccDetails.PhoneR__AD_Phone_R.ToString();

                mstrLogInfo = mstrLogInfo + "AD_Fax: " + ObjAccount.AccDetails.Fax__AD_Fax.ToString() + " , ";
                this.txtFax.Text = ObjAccount.AccDetails.Fax__AD_Fax.ToString();
                mstrLogInfo = mstrLogInfo + "AD_Email: " + ObjAccount.AccDetails.Email__AD_Email.ToString() + " , ";
                this.txtEmail.Text = ObjAccount.AccDetails.Email__AD_Email.ToString();
                mstrLogInfo = mstrLogInfo + "AD_Website: " + ObjAccount.AccDetails.Website__AD_Website.ToString() + " , ";
                this.txtWebPage.Text = ObjAccount.AccDetails.Website__AD_Website.ToString();

                mstrLogInfo = mstrLogInfo + "AD_CSTNo: " + ObjAccount.AccDetails.CstNo__AD_CSTNo.ToString() + " , ";
                this.txtCstNo.Text = ObjAccount.AccDetails.CstNo__AD_CSTNo.ToString();
                // CGSTNo fills txtcgstNo. The stored SGSTNo and IGSTNo go into txtMSMEno and
                // cmbMSME, and GSTType goes into cmbRegisterd.
                this.txtcgstNo.Text = ObjAccount.AccDetails.CGSTNo__AD_CGSTNo.ToString();
                this.txtMSMEno.Text = ObjAccount.AccDetails.SGSTNo__AD_SGSTNo.ToString();
                this.cmbMSME.Text = ObjAccount.AccDetails.IGSTNo__AD_IGSTNo.ToString();
                this.cmbRegisterd.Text = ObjAccount.AccDetails.GSTType__AD_GSTType.ToString();
                this.chkIsIGST.Checked = ObjAccount.AccDetails.IsExportIGST__AD_IsExportIGST;
                mstrLogInfo = mstrLogInfo + "AD_TinNo: " + ObjAccount.AccDetails.TinNo__AD_TinNo.ToString() + " , ";
                this.txtTinNo.Text = ObjAccount.AccDetails.TinNo__AD_TinNo.ToString();

                mstrLogInfo = mstrLogInfo + "AD_PANNo: " + ObjAccount.AccDetails.PanNo__AD_PANNo.ToString() + " , ";
                this.txtIncomeTax.Text = ObjAccount.AccDetails.PanNo__AD_PANNo.ToString();
                this.txtAadharNo.Text = ObjAccount.AccDetails.AadharNo__AD_AadharNo.ToString();


                this.txtDiscount.Text = ObjAccount.AccDetails.Discount__AD_Discount.ToString();

                // The text logged under the AD_CreditDays label is the account name, while the
                // control is filled from creditDays.
                mstrLogInfo = mstrLogInfo + "AD_CreditDays: " + ObjAccount.Name__AM_AccName.ToString() + " , ";
                this.txtPymtTerms.Text = ObjAccount.AccDetails.creditDays__AD_CreditDays.ToString();
                mstrLogInfo = mstrLogInfo + "AD_ShowInAll: " + ObjAccount.AccDetails.ShowAll__AD_ShowInAll.ToString(); this.cmbAllvouchers.Text = ObjAccount.AccDetails.ShowAll__AD_ShowInAll.ToString();
                this.txtBankName.Text = ObjAccount.AccDetails.BankName__AD_BankName.ToString();
                this.txtBranchName.Text = ObjAccount.AccDetails.BranchName__AD_BranchName.ToString();
                this.txtIFCSCode.Text = ObjAccount.AccDetails.IFCSCode__AD_IFCSCode.ToString();
                this.txtCINNo.Text = ObjAccount.AccDetails.CINNo__AD_CINNo.ToString();

                // 'N' shows "No" and 'Y' shows "Yes". Any other flag character leaves cmbTDSType
                // with whatever text it already had. The TCS and UsedInVat combos below follow the
                // same two-test pattern.
                if (ObjAccount.AccDetails.TDSFlag__AD_TDSFlag == 'N')
                {
                    this.cmbTDSType.Text = "No";
                }
                if (ObjAccount.AccDetails.TDSFlag__AD_TDSFlag == 'Y')
                {
                    this.cmbTDSType.Text = "Yes";
                }

                this.txtTdsPer.Text = ObjAccount.AccDetails.TDSPer__AD_TDSPer.ToString();

                if (ObjAccount.AccDetails.TCSFlag__AD_TCSFlag == 'N')
                {
                    this.cmbtcs.Text = "No";
                }
                if (ObjAccount.AccDetails.TCSFlag__AD_TCSFlag == 'Y')
                {
                    this.cmbtcs.Text = "Yes";
                }

                this.txttcs.Text = ObjAccount.AccDetails.TCSPer__AD_TCSPer.ToString();
                if (ObjAccount.AccDetails.UsedInVat__AD_UsedInVat == 'N')
                {
                    this.cmbUsedInVat.Text = "No";
                }
                if (ObjAccount.AccDetails.UsedInVat__AD_UsedInVat == 'Y')
                {
                    this.cmbUsedInVat.Text = "Yes";
                }
                // The blacklist flag is compared through its string form, so only a value whose
                // text is exactly "T" ticks the box.
                if (ObjAccount.AccDetails.BlackCustFlag__AD_BlackCustFlag.ToString() == "T")
                {
                    this.chkBlackListedCust.Checked = true;
                }
                else
                {
                    this.chkBlackListedCust.Checked = false;
                }



                this.txtRemarks1.Text = ObjAccount.AccDetails.Remarks__AD_Remarks.ToString();
                this.txtDeliveryAt.Text = ObjAccount.AccDetails.DeliveryAt__AD_DeliveryAt.ToString();

                this.txtCommRate.Text = ObjAccount.AccDetails.CommRate__AD_CommRate.ToString();
                this.cmbCommtype.Text = ObjAccount.AccDetails.CommType__AD_CommType.ToString();

                // The agent id is parsed from its string form with int.Parse. A value that is not
                // numeric or is outside the int range throws, and the catch then skips every
                // control filled after this line.
                alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                alstAgent.SelText = ObjAccount.AccDetails.AgentName1.ToString();


                string strTaxType = "";
                // The stored tax type and invoice type ids are turned into display names through
                // ObjTaxType and ObjInvType, so these combos show names rather than ids.
                strTaxType = ObjTaxType.GetTaxTypeName(Convert.ToInt64(ObjAccount.AccDetails.TaxTypeId__AD_TaxTypeId));
                cmbtaxtype.Text = strTaxType.ToString();
                string strInvType = "";
                strInvType = ObjInvType.GetInvoiceTypeName(Convert.ToInt64(ObjAccount.AccDetails.InvTypeId__AD_InvTypeId));
                cmbInvType.Text = strInvType.ToString();

                cmbVatType.Text = ObjAccount.AccDetails.VatType__AD_VatType;


                this.txtTaxPer.Text = ObjAccount.AccDetails.TaxPer__AD_TaxPer.ToString();
                this.txtTaxForm.Text = ObjAccount.AccDetails.TaxForm__AD_TaxForm;
                // TaxFormDesc is the only field here with a null test. The other fields call
                // ToString directly, so a null in any of them throws into the catch.
                if (ObjAccount.AccDetails.TaxFormDesc__AD_TaxFormDesc != null)
                    this.txtTaxFormeDesc.Text = ObjAccount.AccDetails.TaxFormDesc__AD_TaxFormDesc.ToString();
                this.alstState.SelText = ObjAccount.AccDetails.GState__AD_GState;
                this.txtGStateCode.Text = ObjAccount.AccDetails.GStateCode__AD_GStateCode;

                // The Tax1 account id is resolved to a display name through GetAgentName before it
                // is shown in cmbTax1Account.
                string taxAccName = Program.ObjAccountDL.GetAgentName(Convert.ToInt64(ObjAccount.AccDetails.Tax1AccId__AD_Tax1AccId));
                cmbTax1Account.Text = taxAccName.ToString();
                // Selects the loaded name and puts the cursor there, ready for editing.
                this.txtAccName.SelectAll();
                this.txtAccName.Focus();

                // Each INI flag defaults to "T" when the key is missing. Only an explicit "F"
                // reopens the opening balance for its group below.
                string strCapital = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CapitalFlag", "T");
                string strCashFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CashFlag", "T");
                string arBankFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "BankFlag", "T");

                // An account whose year differs from Program.CurrentYear has its opening balance
                // and sign locked. The test compares the string forms of the two values. When the
                // years match, this block changes nothing, so the fields keep their current
                // enabled state.
                if (ObjAccount.Year__AM_Year.ToString() != Program.CurrentYear.ToString())
                {
                    txtOpeningBal.Enabled = false;
                    cmbSign.Enabled = false;
                }

                // The else-if chain runs after the year lock and can undo it. The first group that
                // matches with its flag set to "F" re-enables the balance and sign. Example: a
                // cash-group account from another year with CashFlag "F" is locked at the year
                // test and then unlocked here.
                if (Program.oGlobal.GrpCash == ObjAccount.GroupNo__AM_GrpNo && strCashFlag == "F")
                {
                    txtOpeningBal.Enabled = true;
                    cmbSign.Enabled = true;
                }

                else if (Program.oGlobal.GrpBank == ObjAccount.GroupNo__AM_GrpNo && arBankFlag == "F")
                {
                    txtOpeningBal.Enabled = true;
                    cmbSign.Enabled = true;
                }

                else if (Program.oGlobal.GrpCapital == ObjAccount.GroupNo__AM_GrpNo && strCapital == "F")
                {
                    txtOpeningBal.Enabled = true;
                    cmbSign.Enabled = true;
                }
                // Only SaveFlag "View" disables the whole work group box and the Save button. Any
                // other value enables both, which also undoes a view lock left from an earlier
                // load.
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
                // The message has the form "Err ~ formName ~ methodName() : message Source :
                // source". It is kept in the shared LogMessage field, shown to the user and
                // appended to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label4_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Form-level key handler. Enter (character 13) is turned into a Tab keystroke so that
        /// Enter moves focus to the next control.
        /// </summary>
        private void frmAccountNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }

                // Esc (character 27) only assigns btnCancel as the form's CancelButton. This
                // handler does not click it.
                if (e.KeyChar == 27)
                {
                    CancelButton = this.btnCancel;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Digits and backspace (8) are always allowed. A '.' is allowed only while the text has no
        /// '.' yet, and every other character is swallowed by setting Handled. Example: with "12",
        /// a '.' gives "12.", and a second '.' is then rejected. A minus sign is never accepted;
        /// the debit or credit side is held separately in cmbSign.
        /// </summary>
        private void txtOpeningBal_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtOpeningBal.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// On leaving the group combo, the four top-level group names are rejected with a warning,
        /// and focus is sent back to the combo. The comparison is exact and case-sensitive.
        /// Returning focus does not clear the choice.
        /// </summary>
        private void cmbUnderGrp_Leave(object sender, EventArgs e)
        {
            try
            {
                if (cmbUnderGrp.Text == "ASSETS" || cmbUnderGrp.Text == "LIABILITIES" || cmbUnderGrp.Text == "EXPENSES" || cmbUnderGrp.Text == "INCOMES")
                {
                    MessageBox.Show("Change Your Under Group...", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbUnderGrp.Focus();
                    return;
                }
                // No group chosen yet: the save asks for one.
                if (cmbUnderGrp.SelectedItem == null)
                    return;
                // Once a group is selected, its numeric value is checked against the customer,
                // supplier, agent, Haste, supplier-agent and salesman group numbers held in
                // Program.oGlobal.
                long strgrp = ((AmisysItem)cmbUnderGrp.SelectedItem).Value;
                // A match with any of these six groups gives a warning and sends focus back to the
                // combo. As with the name check above, the text in the combo is not reset.
                if (Program.oGlobal.GrpCustomer == strgrp || Program.oGlobal.GrpSupplier == strgrp ||
                    Program.oGlobal.GrpAgent == strgrp || Program.oGlobal.GrpHaste == strgrp ||
                    Program.oGlobal.GrpSupplierAgent == strgrp || Program.oGlobal.GrpSalesMan == strgrp)
                {
                    MessageBox.Show("You Can Not Save Record In This Under Group of  " + cmbUnderGrp.Text, "Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbUnderGrp.Focus(); return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stores the combo's current text as a keyword value under the given keyword name and
        /// group number. The record is built with flag "I", SaveFlag "New" and an empty
        /// WhereCondition.
        /// </summary>
        public void Save_Keyword(string keyWord, int GrpNo, ComboBox c)
        {
            try
            {
                Keyword objkeyword = new Keyword();
                objkeyword.GrpNo__Z_GrpNo = GrpNo;
                objkeyword.KeyWord__Z_KeyWord = keyWord;
                objkeyword.Flag__Z_Flag = "I";
                objkeyword.KeyValue__Z_KeyValue = c.Text.ToString();
                objkeyword.SaveFlag = "New";
                objkeyword.WhereCondition = "";

                // Program.ObjKeywordDL.IsDuplicate_Name checks the value against existing entries
                // for this keyword. When it reports a duplicate, the method returns without
                // saving, so repeated calls with the same text store a single row.
                bool duplicate = Program.ObjKeywordDL.IsDuplicate_Name(objkeyword.KeyValue__Z_KeyValue, keyWord, 0);
                if (duplicate == true)
                    return;

                Program.ObjKeywordDL.Save(objkeyword);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds to the combo one item for each keyword stored under GrpNo. Each item's text is the
        /// keyword value and its Value is the group number, so all items added by one call share
        /// the same Value. Existing items are not cleared first, so calling this twice on one combo
        /// lists each entry twice.
        /// </summary>
        public void FillArea(ComboBox c, int GrpNo)
        {
            try
            {
                List<Keyword> lstkeyStatus = new List<Keyword>();
                lstkeyStatus = Program.ObjKeywordDL.FillList(GrpNo);

                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < lstkeyStatus.Count; i++)
                {
                    c.Items.Add(new AmisysItem(lstkeyStatus[i].KeyValue__Z_KeyValue, lstkeyStatus[i].GrpNo__Z_GrpNo));
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Uses the same filter as the opening balance: digits, backspace, and a single '.'. This
        /// means a PIN code field also accepts one decimal point.
        /// </summary>
        private void txtPinCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPinCode.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAddress2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strAdd2flag;
                strAdd2flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AccountList", "Add2Flag", "F");

                // ShowDialogflag is set before the INI test, so it becomes true on every key-down
                // here, even when no picker opens.
                ShowDialogflag = true;
                if (strAdd2flag == "T")
                {
                    MDI.frmList frm = new MDI.frmList();

                    frm.strKeyCode = "Area";
                    frm.intKeyNo = 3;

                    // Key values 65 to 90 are the letter keys A to Z. The key's name seeds the
                    // picker's search text; for example, pressing B passes "B". Other keys open
                    // the picker with no starting text.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frm.InputText = e.KeyCode.ToString();
                    }

                    // The picker lists the keyword entries of group 3, the same group the Area
                    // field uses, and each entry becomes an item with its value as text.
                    List<Keyword> lstkeyText = new List<Keyword>();
                    lstkeyText= Program.ObjKeywordDL.FillList(3);

                    List<AmisysItem> myitems = new List<AmisysItem>();
                    for (int i = 0; i < lstkeyText.Count; i++)
                    {
                        myitems.Add(new AmisysItem(lstkeyText[i].KeyValue__Z_KeyValue, lstkeyText[i].GrpNo__Z_GrpNo));
                    }
                    frm.Myitems = myitems;

                    // This picker uses a fixed position and size. The Area and City pickers
                    // instead place theirs relative to the work group box.
                    frm.X_Axis = 200;
                    frm.Y_Axis = 40;
                    frm.W_Width = 330;
                    frm.H_Height = 350;
                    frm.ShowDialog();

                    // After the modal picker closes, the chosen item's text replaces the address
                    // line. The Tab keystroke then moves focus on, so the key that opened the
                    // picker does not type into the box.
                    AmisysItem item = frm.SelItem;
                    txtAddress2.Text = item.Text;
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Every key-down in the Area box opens the picker for keyword group 3, with letter keys A
        /// to Z seeding the search text.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                MDI.frmList frm = new MDI.frmList();

                frm.strKeyCode = "Area";
                frm.intKeyNo = 3;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstkeyStatus = new List<Keyword>();
                lstkeyStatus = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < lstkeyStatus.Count; i++)
                {
                    myitems.Add(new AmisysItem(lstkeyStatus[i].KeyValue__Z_KeyValue, lstkeyStatus[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = myitems;

                // The picker is placed relative to the work group box. Example: with gbWork at
                // (10, 200), it opens at (170, 105).
                frm.X_Axis = this.gbWork.Location.X + 160;
                frm.Y_Axis = this.gbWork.Location.Y - 95;
                frm.W_Width = 330;
                frm.H_Height = 350;
                frm.ShowDialog();

                // The selected item's text overwrites the Area box, and the Tab keystroke moves
                // focus to the next control.
                AmisysItem item = frm.SelItem;
                txtArea.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like the Area lookup, but for City. It reads keyword group 2, places the picker 70
        /// rather than 95 pixels above gbWork, and makes it 300 pixels wide.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                MDI.frmList frm = new MDI.frmList();

                frm.strKeyCode = "City";
                frm.intKeyNo = 2;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstkeyStatus = new List<Keyword>();
                lstkeyStatus = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < lstkeyStatus.Count; i++)
                {
                    myitems.Add(new AmisysItem(lstkeyStatus[i].KeyValue__Z_KeyValue, lstkeyStatus[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = myitems;

                frm.X_Axis = this.gbWork.Location.X + 160;
                frm.Y_Axis = this.gbWork.Location.Y - 70;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();

                // The chosen city text replaces the box content, and the Tab keystroke moves focus
                // onward so the next field can be typed without the mouse.
                AmisysItem item = frm.SelItem;
                txtCity.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
