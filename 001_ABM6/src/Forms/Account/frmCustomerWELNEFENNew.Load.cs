/*
 * Loads one customer account into this form's controls, prepares the form when it opens and
 * handles a few keyboard and text behaviours. The Load handler applies the theme and user rights
 * and fills the fixed combo items. It then calls ClearControls, which replaces the shared
 * ObjCustomer with a blank Customer, resets every control to its INI-driven defaults and calls
 * Fill_Opening to show the debit and credit opening totals. Fill_ControlsWithData1 later replaces
 * ObjCustomer with a stored record, copies its fields into the controls and locks editing
 * according to the record's year and SaveFlag. Each method catches its own exceptions, shows the
 * message and writes it to the exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ABM6_Account;
using ABM6_Utilites;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerWELNEFENNew : Form
    {

        /// <summary>
        /// Reads the customer with the given Id from the account data layer, then pushes each field
        /// into its control. Any exception here stops filling at that point: controls set before it
        /// keep the new values, later ones keep their previous contents, and the year and View
        /// locks at the end are not applied.
        /// </summary>
        public void Fill_ControlsWithData1(long Id)
        {
            try
            {
                // Collects a "field: value , " trace of the values read; it is only built up
                // inside this method.
                string strText = "";

                // The record read here replaces the blank Customer that ClearControls created, so
                // ObjCustomer now holds the stored account.
                ObjCustomer = Program.ObjAccountDL.ReadCustomer(Id);

                #region Control Fill

                // The trace converts the Id with Convert.ToInt32 while the text box uses
                // Convert.ToInt64, so an Id above the int range throws OverflowException here,
                // before any control is filled.
                strText = strText + "AM_AccId: " + (Convert.ToInt32(ObjCustomer.Id__AM_AccId)).ToString() + " , ";
                txtId.Text = Convert.ToInt64(ObjCustomer.Id__AM_AccId).ToString();
                strText = strText + "AM_AccName: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                // Setting the name fires txtAccountName_TextChanged, which copies it into the code
                // and display name boxes; the next assignments then overwrite those with the
                // record's own code and alias, so this order must be kept.
                txtAccountName.Text = ObjCustomer.Name__AM_AccName.ToString();
                strText = strText + "AM_AccCode:" + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAccountCode.Text = ObjCustomer.Code__AM_AccCode.ToString();
                strText = strText + "AM_AccAlias: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDisplayName.Text = ObjCustomer.DisplayName__AM_AccAlias.ToString();
                txtBrandName.Text = ObjCustomer.AccDetails.Brand__AD_Brand;

                // Only 'F' unchecks the opening-balance box; any other character, including an
                // unset char, checks it.
                if (ObjCustomer.OpeningFlag__AM_OpeningFlag == 'F')
                {
                    chkOppBalance.Checked = false;
                }
                else
                {
                    chkOppBalance.Checked = true;
                }

                strText = strText + "AM_Opening: " + ObjCustomer.Opening__AM_Opening.ToString() + " , ";
                txtopeningBal.Text = ObjCustomer.Opening__AM_Opening.ToString();
                strText = strText + "AM_OpeningSign: " + ObjCustomer.OpeningSign__AM_OpeningSign.ToString() + " , ";
                cmbSign.Text = ObjCustomer.OpeningSign__AM_OpeningSign.ToString();
                strText = strText + "AM_Remarks: " + ObjCustomer.Remarks__AM_Remarks.ToString() + " , ";
                txtRemarks.Text = ObjCustomer.Remarks__AM_Remarks.ToString();
                txtCtPerson1.Text = ObjCustomer.AccDetails.ContactPerson1__AD_CtPerson1.ToString();
                txtCtPerson2.Text = ObjCustomer.AccDetails.ContactPerson2__AD_CtPerson2.ToString();
                txtCtPerson3.Text = ObjCustomer.AccDetails.ContactPerson3__AD_CtPerson3.ToString();
                txtCtPerson4.Text = ObjCustomer.AccDetails.ContactPerson4__AD_CtPerson4.ToString();
                txtCategory.Text = ObjCustomer.AccDetails.ContactPerson5__AD_CtPerson5.ToString();

                txtCtPerson9.Text = ObjCustomer.AccDetails.Website__AD_Website.ToString();
                txtCtPerson10.Text = ObjCustomer.AccDetails.DeliveryAt__AD_DeliveryAt.ToString();
                txtBuyingIn.Text = ObjCustomer.AccDetails.CINNo__AD_CINNo.ToString();
                txtCtPerson8.Text = ObjCustomer.AccDetails.TinNo__AD_TinNo.ToString();
                txtCtPerson7.Text = ObjCustomer.AccDetails.TinPassword__AD_TinPassword.ToString();
                txtCtMob1.Text = ObjCustomer.AccDetails.CtMob1__AD_CtMob1.ToString();
                txtCtMob2.Text = ObjCustomer.AccDetails.CtMob2__AD_CtMob2.ToString();
                txtCtMob3.Text = ObjCustomer.AccDetails.CtMob3__AD_CtMob3.ToString();
                txtCtMob9.Text = ObjCustomer.AccDetails.CtMob4__AD_CtMob4.ToString();
                txtCtMob10.Text = ObjCustomer.AccDetails.CtMob5__AD_CtMob5.ToString();

                // The flag is compared as a string, so only an exact "T" marks the customer as
                // blacklisted.
                if (ObjCustomer.AccDetails.BlackCustFlag__AD_BlackCustFlag.ToString() == "T")
                {
                    chkBlackListedCust.Checked = true;
                }
                else
                {
                    chkBlackListedCust.Checked = false;
                }


                // When the e-mail is null the box is not touched and keeps whatever it held
                // before, which is blank after ClearControls.
                if (ObjCustomer.AccDetails.Email__AD_Email != null)
                {
                    txtEmail.Text = ObjCustomer.AccDetails.Email__AD_Email.ToString();
                }

                // The five CtChk flags map in order to chk1, chK2, chk3, chk9 and chk10; in each
                // case only 'T' checks the box.
                if (ObjCustomer.AccDetails.CtChk1__AD_CtChk1 == 'T')
                {
                    chk1.Checked = true;
                }
                else
                {
                    chk1.Checked = false;
                }


                if (ObjCustomer.AccDetails.CtChk2__AD_CtChk2 == 'T')
                {
                    chK2.Checked = true;
                }
                else
                {
                    chK2.Checked = false;
                }
                if (ObjCustomer.AccDetails.CtChk3__AD_CtChk3 == 'T')
                {
                    chk3.Checked = true;
                }
                else
                {
                    chk3.Checked = false;
                }

                if (ObjCustomer.AccDetails.CtChk4__AD_CtChk4 == 'T')
                {
                    chk9.Checked = true;
                }
                else
                {
                    chk9.Checked = false;
                }

                if (ObjCustomer.AccDetails.CtChk5__AD_CtChk5 == 'T')
                {
                    chk10.Checked = true;
                }
                else
                {
                    chk10.Checked = false;
                }

                // These ToString calls throw NullReferenceException if the detail value is null,
                // which ends the fill through the catch block.
                txtBankAccNum.Text = ObjCustomer.AccDetails.BankAcNum__AD_BankACnum.ToString();


                txtprintingadd.Text = ObjCustomer.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();


                #region baseAccount.AccountDetails Tab
                strText = strText + "AD_Address1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAddress1.Text = ObjCustomer.AccDetails.Address1__AD_Address1.ToString();
                strText = strText + "AD_Address2: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAddress2.Text = ObjCustomer.AccDetails.Address2__AD_Address2.ToString();
                strText = strText + "AD_Address3: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAddress3.Text = ObjCustomer.AccDetails.Address3__AD_Address3.ToString();
                txtBankName.Text = ObjCustomer.AccDetails.BankName__AD_BankName.ToString();
                txtBranchName.Text = ObjCustomer.AccDetails.BranchName__AD_BranchName.ToString();
                txtIFCSCode.Text = ObjCustomer.AccDetails.IFCSCode__AD_IFCSCode.ToString();
                strText = strText + "AD_Area: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtArea.Text = ObjCustomer.AccDetails.Area__AD_Area.ToString();
                strText = strText + "AD_City: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtCity.Text = ObjCustomer.AccDetails.City__AD_City.ToString();
                strText = strText + "AD_Pin: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtPinCode.Text = ObjCustomer.AccDetails.PinCode__AD_Pin.ToString();
                strText = strText + "AD_State: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtState.Text = ObjCustomer.AccDetails.State__AD_State.ToString();
                strText = strText + "AD_Mobile1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtMobileNo.Text = ObjCustomer.AccDetails.Mobile1__AD_Mobile1.ToString();
                strText = strText + "AD_Phone_O1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtOfficeNo.Text = ObjCustomer.AccDetails.Phone01__AD_Phone_O1.ToString();
                strText = strText + "AD_Phone_R: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtResidenceNo.Text = ObjCustomer.AccDetails.PhoneR__AD_Phone_R.ToString();
                strText = strText + "AD_Fax: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtFax.Text = ObjCustomer.AccDetails.Fax__AD_Fax.ToString();
                strText = strText + "AD_Discount: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDiscount.Text = ObjCustomer.AccDetails.Discount__AD_Discount.ToString();
                txtRange.Text = ObjCustomer.AccDetails.Range__AD_Range.ToString();
                txtEccNo.Text = ObjCustomer.AccDetails.EccNo__AD_ECCNo.ToString();
                strText = strText + "AD_CreditDays: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtPymtTerms.Text = ObjCustomer.AccDetails.creditDays__AD_CreditDays.ToString();
                strText = strText + "AD_Transport: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                // The transport list gets its display text first and then its id; the id goes
                // through ToString and Convert.ToInt32, so a non-numeric value throws
                // FormatException.
                alstTransport.SelText = ObjCustomer.AccDetails.TransportName;
                alstTransport.SelId = Convert.ToInt32(ObjCustomer.AccDetails.TransportId__AD_TransportId.ToString());
                txtTransport.Text = ObjCustomer.AccDetails.Transport__AD_Transport.ToString();
                txtWhatsappNo.Text = ObjCustomer.WhatsappNo__AM_WhatsappNo.ToString();
                strText = strText + "AD_CSTNo: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtCSTNo.Text = ObjCustomer.AccDetails.CstNo__AD_CSTNo.ToString();
                strText = strText + "AD_TinNo: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtTINNo.Text = ObjCustomer.AccDetails.TinNo__AD_TinNo.ToString();
                strText = strText + "AD_DLNo1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDLNo1.Text = ObjCustomer.AccDetails.DlNo1__AD_DLNo1.ToString();
                strText = strText + "AD_DLNo2: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDLNo2.Text = ObjCustomer.AccDetails.DlNo2__AD_DLNo2.ToString();
                strText = strText + "AD_Division: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDiv.Text = ObjCustomer.AccDetails.Division__AD_Division.ToString();

                // Commission is written only when present, so a null value leaves txtComm
                // unchanged.
                if (ObjCustomer.AccDetails.Comm__AD_Comm != null)
                {
                    strText = strText + "AD_Comm: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                    if (ObjCustomer.AccDetails.Comm__AD_Comm != null)
                    {
                        txtComm.Text = ObjCustomer.AccDetails.Comm__AD_Comm.ToString();
                    }
                }

                txtIncomeTax.Text = ObjCustomer.AccDetails.PanNo__AD_PANNo.ToString();

                // These two values are assigned without ToString, so a null here does not throw.
                alstState.SelText = ObjCustomer.AccDetails.GState__AD_GState;
                txtGStateCode.Text = ObjCustomer.AccDetails.GStateCode__AD_GStateCode;
                txtcgstNo.Text = ObjCustomer.AccDetails.CGSTNo__AD_CGSTNo.ToString();
                txtMSMEno.Text = ObjCustomer.AccDetails.SGSTNo__AD_SGSTNo.ToString();
                cmbMSME.Text = ObjCustomer.AccDetails.IGSTNo__AD_IGSTNo.ToString();
                cmbRegisterd.Text = ObjCustomer.AccDetails.GSTType__AD_GSTType.ToString();
                // The export flag is a bool and goes straight into Checked.
                chkIsIGST.Checked = ObjCustomer.AccDetails.IsExportIGST__AD_IsExportIGST;
                txtAadharNo.Text = ObjCustomer.AccDetails.AadharNo__AD_AadharNo.ToString();
                strText = strText + "AgentName1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                alstAgent.SelText = ObjCustomer.AccDetails.AgentName1;
                strText = strText + "AD_AgentId1" + Convert.ToInt32(ObjCustomer.AccDetails.AgentId1__AD_AgentId1.ToString()) + " , ";
                // The agent list, like the rate list below, is set by text and then by numeric id
                // parsed from the stored value.
                alstAgent.SelId = Convert.ToInt32(ObjCustomer.AccDetails.AgentId1__AD_AgentId1.ToString());

                alstRateList.SelText = ObjCustomer.AccDetails.RateListName;
                alstRateList.SelId = Convert.ToInt32(ObjCustomer.AccDetails.RateListId__AD_RateListId.ToString());


                // A zero credit limit is not written, so the box stays as it was (blank after
                // ClearControls) instead of showing "0".
                if (ObjCustomer.AccDetails.Limit__AD_CreditLimit != 0.00)
                {
                    strText = strText + "AD_CreditLimit: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                    txtPaymentLimit.Text = ObjCustomer.AccDetails.Limit__AD_CreditLimit.ToString();
                }

                strText = strText + "AD_ShowInAll: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                cmbAllvouchers.Text = ObjCustomer.AccDetails.ShowAll__AD_ShowInAll.ToString();


                // The main-party value is shown only when present; otherwise the combo keeps the
                // first item ClearControls selected.
                if (ObjCustomer.AccDetails.MainParty__AD_MainParty != null)
                {
                    strText = strText + "AD_MainParty: " + ObjCustomer.AccDetails.MainParty__AD_MainParty.ToString() + " , ";
                    cmboIsparty.Text = ObjCustomer.AccDetails.MainParty__AD_MainParty.ToString();
                }

                #region new fields
                // These fields are assigned again with the same source values used earlier in this
                // method.
                txtCtPerson4.Text = ObjCustomer.AccDetails.ContactPerson4__AD_CtPerson4.ToString();
                txtCategory.Text = ObjCustomer.AccDetails.ContactPerson5__AD_CtPerson5.ToString();
                txtBuyingIn.Text = ObjCustomer.AccDetails.CINNo__AD_CINNo.ToString();
                txtCtPerson8.Text = ObjCustomer.AccDetails.TinNo__AD_TinNo.ToString();
                txtCtPerson7.Text = ObjCustomer.AccDetails.TinPassword__AD_TinPassword.ToString();

                #endregion
                #endregion

                // int.Parse on the party id throws FormatException when the stored value is empty
                // or not numeric.
                strText = strText + "AD_PartyId: " + int.Parse(ObjCustomer.AccDetails.PartyId__AD_PartyId.ToString()) + " , ";
                alstParty.SelText = ObjCustomer.AccDetails.PartName;
                alstParty.SelId = int.Parse(ObjCustomer.AccDetails.PartyId__AD_PartyId.ToString());

                // The years are compared as strings, so the opening balance, its sign, the opening
                // checkbox and btnOpening are editable only for records of the current year.
                // Nothing in this method turns them back on, so they stay disabled for any later
                // record loaded into the same form instance.
                if (ObjCustomer.Year__AM_Year.ToString() != Program.CurrentYear.ToString())
                {
                    txtopeningBal.Enabled = false;
                    cmbSign.Enabled = false;
                    chkOppBalance.Enabled = false;
                    btnOpening.Enabled = false;
                }
                #endregion

                // Only the exact value "View" makes the form read-only; any other SaveFlag enables
                // the work group and Save.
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
                // Builds the log text from the form name and the current method name (through
                // reflection), shows it to the user and writes it to the exception log. The same
                // handler is used in every method.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the printable address block from the address, city, pin and state boxes and
        /// writes it to txtprintingadd. Slots left unset stay null, and string concatenation treats
        /// null as empty, so missing parts simply disappear; slot 3 is never filled. Example:
        /// Address1 "12 Main Rd", Address2 and Address3 empty, City "Town", Pin "400001", State
        /// "State" gives "12 Main Rd\r\nTown , 400001 , State".
        /// </summary>
        public void printingAddress()
        {
            try
            {
                string[] strAdd = new string[7];
                if (txtAddress1.Text != "")
                {
                    // Each address line ends with CR LF so the lines stack in a multiline box; the
                    // city, pin and state parts share the last line.
                    strAdd[0] = txtAddress1.Text.ToString() + "\r\n";
                }
                if (txtAddress2.Text != "")
                {
                    strAdd[1] = txtAddress2.Text.ToString() + "\r\n";
                }
                if (txtAddress3.Text != "")
                {
                    strAdd[2] = txtAddress3.Text.ToString() + "\r\n";
                }

                if (txtCity.Text != "")
                {
                    strAdd[4] = txtCity.Text.ToString();
                }
                // The pin gets a leading " , " only when a city comes before it.
                if (txtPinCode.Text != "")
                {
                    if (txtCity.Text.ToString().Length > 0)
                        strAdd[5] = " , " + txtPinCode.Text.ToString();
                    else
                        strAdd[5] = txtPinCode.Text.ToString();
                }
                if (txtState.Text != "")
                {
                    // The state gets a separator when either a pin or a city precedes it; with
                    // both empty, a state "State" alone gives just "State".
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0)
                        strAdd[6] = " , " + txtState.Text.ToString();
                    else
                        strAdd[6] = txtState.Text.ToString();
                }

                string str = strAdd[0] + strAdd[1] + strAdd[2] + strAdd[3] + strAdd[4] + strAdd[5] + strAdd[6];
                // This replaces the whole box, including any text typed into it by hand.
                txtprintingadd.Text = str.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prepares the form: logs the start, makes Esc trigger btnCancel, maximises and themes the
        /// window and applies the user's rights. The fixed items of the side, sign, show-in-all and
        /// MSME combos must be added before ClearControls, because it selects them by index.
        /// Without them, Items[0] throws and the catch block shows the error.
        /// </summary>
        private void frmCustomerWELNEFENNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                this.CancelButton = btnCancel;
                WindowState = FormWindowState.Maximized;
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Weldano.AmiTheme2016.ApplyTheme(this);
                WindowState = FormWindowState.Maximized;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                chkUpdateAgent.Enabled = false;
                txtAccountName.Focus();
                cmboIsparty.Items.Clear();
                cmboIsparty.Items.Add("Y");
                cmboIsparty.Items.Add("N");
                cmbSign.Items.Clear();
                cmbSign.Items.Add("D");
                cmbSign.Items.Add("C");
                cmbAllvouchers.Items.Clear();
                cmbAllvouchers.Items.Add("Y");
                cmbAllvouchers.Items.Add("N");
                cmbMSME.Items.Clear();
                cmbMSME.Items.Add("Yes");
                cmbMSME.Items.Add("No");
                cmbMSME.Text = cmbMSME.Items[1].ToString();
                ClearControls();
                // The transport list is shown only when the company INI sets TransportFlag to "T";
                // the default "F" hides it.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "TransportFlag", "F") == "T")
                {
                    alstTransport.Visible = true;
                }
                else
                {
                    alstTransport.Visible = false;
                }
                // chkUpdateAgent ends up hidden whichever value this INI key holds.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "chkUpdateAgent", "T") == "T")
                {
                    chkUpdateAgent.Visible = false;
                }
                else
                {
                    chkUpdateAgent.Visible = false;
                }
                // The remarks label caption comes from the company INI and falls back to
                // "Remarks".
                lblRemarks.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "lblRemarks", "Remarks");
                this.CancelButton = btnCancel;
                txtAccountName.Focus();
                txtAccountName.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // The opening debit, credit and difference controls are hidden, although
                // Fill_Opening still fills them during ClearControls.
                label7.Visible = false;
                label8.Visible = false;
                label9.Visible = false;
                txtDebit.Visible = false;
                txtCredit.Visible = false;
                txtDifference.Visible = false;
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
        /// Resets the form for a new entry. It reloads the agent list, sets DeleteFlag to "F" and
        /// replaces ObjCustomer with a blank Customer of the customer group. It then clears every
        /// control through the theme helper and applies the defaults. The defaults must come after
        /// ClearFormControls, or they would be wiped. The combos used by index must already hold
        /// their items.
        /// </summary>
        public void ClearControls()
        {
            try
            {
                alstAgent_ShowList();
                DeleteFlag = "F";
                ObjCustomer = new Customer(Program.oGlobal.GrpCustomer);

                AmiTheme.ClearFormControls(this);
                txtopeningBal.Text = "0.00";
                txtState.Text = "";
                // Defaults: first side item ("Y"), debit sign "D" and MSME "No".
                cmboIsparty.Text = cmboIsparty.Items[0].ToString();
                cmbSign.Text = cmbSign.Items[0].ToString();
                cmbMSME.Text = cmbMSME.Items[1].ToString();
                string ShowAll = "";
                ShowAll = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ShowInAllvouchers", "Y");
                // A value of "Y" selects the first show-in-all item ("Y"); any other value selects
                // the second ("N").
                if (ShowAll == "Y")
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[0].ToString();
                }
                else
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[1].ToString();
                }

                // The configured default state replaces the blank set just above; when the key is
                // missing the INI default is used.
                string DefaultState = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "DefaultState", " ");
                txtState.Text = DefaultState;
                alstParty.Clear();
                alstRateList.Clear();
                alstTransport.Clear();
                chkBlackListedCust.Checked = false;
                btnCtPer1.Enabled = false;
                btnCtPer2.Enabled = false;
                btnCtPer3.Enabled = false;
                // The GST state list is reset by both id and text so no earlier selection remains.
                alstState.SelId = 0;
                alstState.SelText = "";

                // When the PaymentTerms option is on, a new customer starts with 30 credit days.
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "PaymentTerms", "F"))
                {
                    txtPymtTerms.Text = "30";
                }
                // The opening totals are read again on every clear, so they reflect any accounts
                // saved since the form opened.
                Fill_Opening();

                txtAccountName.Focus();
                // The registration items are rebuilt on each call so repeated clears do not add
                // duplicates, and "Registered" is selected as the default.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the company-wide opening totals. ReadOpening returns the credit total and fills
        /// the debit total through the ref argument. The difference is the larger total minus the
        /// smaller, tagged "C" or "D" by the side that is larger. Example: debit 1500 and credit
        /// 1200.456 give 299.544, shown as "299.54  D". Math.Round uses banker's rounding by
        /// default, and the debit and credit boxes show the unrounded values.
        /// </summary>
        public void Fill_Opening()
        {
            try
            {
                double dblDebit = 0.00;
                double dblCredit = 0.00;
                double dblDiff = 0.00;
                string strDiff = "";

                dblCredit = Program.ObjAccountDL.ReadOpening(ref dblDebit);

                if (dblCredit > dblDebit)
                {
                    dblDiff = dblCredit - dblDebit;
                    strDiff = "C";
                }
                else
                {
                    dblDiff = dblDebit - dblCredit;
                    strDiff = "D";
                }

                txtCredit.Text = dblCredit.ToString();
                txtDebit.Text = dblDebit.ToString();
                // Equal totals fall into the debit branch with a zero difference, so only "0" is
                // shown, without a side letter.
                if (dblDiff != 0)
                {
                    txtDifference.Text = Math.Round(dblDiff, 2) + "  " + strDiff;
                }
                else
                {
                    txtDifference.Text = dblDiff.ToString();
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
        /// Every change to the name overwrites the code and display name, discarding any edits made
        /// there; edit those boxes after the name.
        /// </summary>
        private void txtAccountName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtAccountCode.Text = txtAccountName.Text;
                txtDisplayName.Text = txtAccountName.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Esc reassigns CancelButton and Enter is turned into Tab to move to the next control. A
        /// form receives keys typed in child controls only when KeyPreview is enabled.
        /// </summary>
        private void frmCustomerWELNEFENNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = btnCancel;
                }
                else if (e.KeyChar == (char)13)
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
        /// Filters typed keys for the opening balance. Digits and Backspace (8) are always allowed,
        /// while the decimal point (46) is accepted only when the text has no '.' yet, so at most
        /// one point can be typed. The check looks at the whole text, not the selection, so a point
        /// is still refused even when the existing one is selected to be replaced. A minus sign is
        /// never accepted, since the side comes from cmbSign, and pasted text is not filtered here.
        /// </summary>
        private void txtopeningBal_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtopeningBal.Text.Contains(char.Parse(".")))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != (char)46)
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
        /// The Activated handler does no work; its try block is empty.
        /// </summary>
        private void frmCustomerWELNEFENNew_Activated(object sender, EventArgs e)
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

    }
}
