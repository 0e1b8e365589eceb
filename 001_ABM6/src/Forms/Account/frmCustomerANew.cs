/*
 * Loads a customer account from the account data layer into a Windows Forms editor, builds a
 * printing address from the address fields, and resets the form to defaults read from the company
 * INI file. The Load handler adds the combo items first and then calls ClearControls, which picks
 * its defaults by item index and so needs those items to exist. ClearControls refreshes the agent
 * lookup and the opening totals and replaces the shared ObjCustomer with an empty Customer;
 * Fill_ControlsWithData1 replaces it with the stored record and decides, from SaveFlag and the
 * record's year, which controls stay editable. Each method catches every exception, shows it in a
 * message box and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ClassLibrary1;
namespace ABM_6.Forms.Account
{
    public partial class frmCustomerANew : Form
    {
        /// <summary>
        /// Copies one stored customer, found by Id, into the form's controls in a fixed order. Many
        /// fields are turned into text with ToString(), so a null field throws partway through. The
        /// catch then reports the error, and every control set before that point keeps the new
        /// value while the rest keep what they had.
        /// </summary>
        public void Fill_ControlsWithData1(Int64 Id)
        {
            try
            {
                string l = "";
                // The record read here replaces the ObjCustomer field that ClearControls otherwise
                // sets to an empty Customer, so later reads of the field see this account.
                ObjCustomer = Program.ObjAccountDL.ReadCustomer(Id);
                l = l + "AM_AccId: " + Convert.ToInt32(ObjCustomer.Id__AM_AccId) + " , ";
                txtId.Text = Convert.ToInt64(ObjCustomer.Id__AM_AccId).ToString();
                l = l + "AM_AccName: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                // Setting the name raises txtAccountName_TextChanged, which copies the name into
                // the code and display boxes. The next lines then overwrite those two boxes with
                // their stored values, so the name must be assigned before them.
                txtAccountName.Text = ObjCustomer.Name__AM_AccName.ToString();
                l = l + "AM_AccCode:" + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAccountCode.Text = ObjCustomer.Code__AM_AccCode.ToString();
                l = l + "AM_AccAlias: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDisplayName.Text = ObjCustomer.DisplayName__AM_AccAlias.ToString();
                txtBrandName.Text = ObjCustomer.AccDetails.Brand__AD_Brand;

                // Only the exact character 'F' clears the box; any other value, such as 'T' or a
                // blank, leaves it checked.
                if (ObjCustomer.OpeningFlag__AM_OpeningFlag == 'F')
                {
                    chkOppBalance.Checked = false;
                }
                else
                {
                    chkOppBalance.Checked = true;
                }
                l = l + "AM_Opening: " + ObjCustomer.Opening__AM_Opening.ToString() + " , ";
                txtopeningBal.Text = ObjCustomer.Opening__AM_Opening.ToString();
                l = l + "AM_OpeningSign: " + ObjCustomer.OpeningSign__AM_OpeningSign.ToString() + " , ";
                cmbSign.Text = ObjCustomer.OpeningSign__AM_OpeningSign.ToString();
                l = l + "AM_Remarks: " + ObjCustomer.Remarks__AM_Remarks.ToString() + " , ";
                txtRemarks.Text = ObjCustomer.Remarks__AM_Remarks.ToString();
                l = l + "AD_CtPerson1: " + ObjCustomer.AccDetails.ContactPerson1__AD_CtPerson1.ToString() + " , ";
                txtCtPerson1.Text = ObjCustomer.AccDetails.ContactPerson1__AD_CtPerson1.ToString();
                l = l + "AD_CtPerson2: " + ObjCustomer.AccDetails.ContactPerson2__AD_CtPerson2.ToString() + " , ";
                txtCtPerson2.Text = ObjCustomer.AccDetails.ContactPerson2__AD_CtPerson2.ToString();
                // The fourth and fifth contact persons and mobiles go into the controls numbered 9
                // and 10, matching the flag check boxes chk9 and chk10 further down.
                txtCtPerson3.Text = ObjCustomer.AccDetails.ContactPerson3__AD_CtPerson3.ToString();
                txtCtPerson9.Text = ObjCustomer.AccDetails.ContactPerson4__AD_CtPerson4.ToString();
                txtCtPerson10.Text = ObjCustomer.AccDetails.ContactPerson5__AD_CtPerson5.ToString();
                txtCtMob1.Text = ObjCustomer.AccDetails.CtMob1__AD_CtMob1.ToString();
                txtCtMob2.Text = ObjCustomer.AccDetails.CtMob2__AD_CtMob2.ToString();
                txtCtMob3.Text = ObjCustomer.AccDetails.CtMob3__AD_CtMob3.ToString();
                txtCtMob9.Text = ObjCustomer.AccDetails.CtMob4__AD_CtMob4.ToString();
                txtCtMob10.Text = ObjCustomer.AccDetails.CtMob5__AD_CtMob5.ToString();

                // The flag is compared as text, so only "T" marks the customer as blacklisted;
                // every other value clears the box.
                if (ObjCustomer.AccDetails.BlackCustFlag__AD_BlackCustFlag.ToString() == "T")
                {
                    chkBlackListedCust.Checked = true;
                }
                else
                {
                    chkBlackListedCust.Checked = false;
                }

                // A null email is skipped, so the box keeps whatever text it already had.
                if (ObjCustomer.AccDetails.Email__AD_Email != null)
                {
                    txtEmail.Text = ObjCustomer.AccDetails.Email__AD_Email.ToString();
                }

                // The five contact flags map in order to chk1, chK2, chk3, chk9 and chk10; each is
                // checked only for 'T'.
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
                txtBankAccNum.Text = ObjCustomer.AccDetails.BankAcNum__AD_BankACnum.ToString();
                txtprintingadd.Text = ObjCustomer.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();
                l = l + "AD_Address1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAddress1.Text = ObjCustomer.AccDetails.Address1__AD_Address1.ToString();
                l = l + "AD_Address2: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAddress2.Text = ObjCustomer.AccDetails.Address2__AD_Address2.ToString();
                l = l + "AD_Address3: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtAddress3.Text = ObjCustomer.AccDetails.Address3__AD_Address3.ToString();
                txtBankName.Text = ObjCustomer.AccDetails.BankName__AD_BankName.ToString();
                txtBranchName.Text = ObjCustomer.AccDetails.BranchName__AD_BranchName.ToString();
                txtIFCSCode.Text = ObjCustomer.AccDetails.IFCSCode__AD_IFCSCode.ToString();
                l = l + "AD_Area: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtArea.Text = ObjCustomer.AccDetails.Area__AD_Area.ToString();
                l = l + "AD_City: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtCity.Text = ObjCustomer.AccDetails.City__AD_City.ToString();
                l = l + "AD_Pin: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtPinCode.Text = ObjCustomer.AccDetails.PinCode__AD_Pin.ToString();
                l = l + "AD_State: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtState.Text = ObjCustomer.AccDetails.State__AD_State.ToString();
                l = l + "AD_Mobile1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtMobileNo.Text = ObjCustomer.AccDetails.Mobile1__AD_Mobile1.ToString();
                l = l + "AD_Phone_O1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtOfficeNo.Text = ObjCustomer.AccDetails.Phone01__AD_Phone_O1.ToString();
                l = l + "AD_Phone_R: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtResidenceNo.Text = ObjCustomer.AccDetails.PhoneR__AD_Phone_R.ToString();
                l = l + "AD_Fax: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtFax.Text = ObjCustomer.AccDetails.Fax__AD_Fax.ToString();
                l = l + "AD_Discount: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDiscount.Text = ObjCustomer.AccDetails.Discount__AD_Discount.ToString();
                txtRange.Text = ObjCustomer.AccDetails.Range__AD_Range.ToString();
                txtEccNo.Text = ObjCustomer.AccDetails.EccNo__AD_ECCNo.ToString();
                l = l + "AD_CreditDays: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtPymtTerms.Text = ObjCustomer.AccDetails.creditDays__AD_CreditDays.ToString();
                l = l + "AD_Transport: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                // The transport text is set before its id. The id is parsed from its string form,
                // so a value that is not a whole number throws FormatException and ends the fill
                // here.
                alstTransport.SelText = ObjCustomer.AccDetails.TransportName;
                alstTransport.SelId = Convert.ToInt32(ObjCustomer.AccDetails.TransportId__AD_TransportId.ToString());
                txtTransport.Text = ObjCustomer.AccDetails.Transport__AD_Transport.ToString();
                txtWhatsappNo.Text = ObjCustomer.WhatsappNo__AM_WhatsappNo.ToString();
                l = l + "AD_CSTNo: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtCSTNo.Text = ObjCustomer.AccDetails.CstNo__AD_CSTNo.ToString();
                l = l + "AD_TinNo: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtTINNo.Text = ObjCustomer.AccDetails.TinNo__AD_TinNo.ToString();
                l = l + "AD_DLNo1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDLNo1.Text = ObjCustomer.AccDetails.DlNo1__AD_DLNo1.ToString();
                l = l + "AD_DLNo2: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDLNo2.Text = ObjCustomer.AccDetails.DlNo2__AD_DLNo2.ToString();
                l = l + "AD_Division: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                txtDiv.Text = ObjCustomer.AccDetails.Division__AD_Division.ToString();

                // Commission is written only when the field is not null; otherwise txtComm keeps
                // its current text.
                if (ObjCustomer.AccDetails.Comm__AD_Comm != null)
                {
                    l = l + "AD_Comm: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                    if (ObjCustomer.AccDetails.Comm__AD_Comm != null)
                    {
                        txtComm.Text = ObjCustomer.AccDetails.Comm__AD_Comm.ToString();
                    }
                }
                txtIncomeTax.Text = ObjCustomer.AccDetails.PanNo__AD_PANNo.ToString();
                alstState.SelText = ObjCustomer.AccDetails.GState__AD_GState;
                txtGStateCode.Text = ObjCustomer.AccDetails.GStateCode__AD_GStateCode;
                txtcgstNo.Text = ObjCustomer.AccDetails.CGSTNo__AD_CGSTNo.ToString();
                // The SGST field is shown in the MSME number box and the IGST field in the MSME
                // combo, so these controls hold those record fields.
                txtMSMEno.Text = ObjCustomer.AccDetails.SGSTNo__AD_SGSTNo.ToString();
                cmbMSME.Text = ObjCustomer.AccDetails.IGSTNo__AD_IGSTNo.ToString();
                cmbRegisterd.Text = ObjCustomer.AccDetails.GSTType__AD_GSTType.ToString();
                chkIsIGST.Checked = ObjCustomer.AccDetails.IsExportIGST__AD_IsExportIGST;
                txtAadharNo.Text = ObjCustomer.AccDetails.AadharNo__AD_AadharNo.ToString();
                l = l + "AgentName1: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                alstAgent.SelText = ObjCustomer.AccDetails.AgentName1;
                l = l + "AD_AgentId1" + Convert.ToInt32(ObjCustomer.AccDetails.AgentId1__AD_AgentId1.ToString()) + " , ";
                // The agent id, like the rate list and party ids below, is parsed from text into
                // an int for the lookup's SelId.
                alstAgent.SelId = Convert.ToInt32(ObjCustomer.AccDetails.AgentId1__AD_AgentId1.ToString());
                alstRateList.SelText = ObjCustomer.AccDetails.RateListName;
                alstRateList.SelId = Convert.ToInt32(ObjCustomer.AccDetails.RateListId__AD_RateListId.ToString());
                // A credit limit of zero leaves txtPaymentLimit untouched instead of writing "0".
                if (ObjCustomer.AccDetails.Limit__AD_CreditLimit != 0)
                {
                    l = l + "AD_CreditLimit: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                    txtPaymentLimit.Text = ObjCustomer.AccDetails.Limit__AD_CreditLimit.ToString();
                }
                l = l + "AD_ShowInAll: " + ObjCustomer.Name__AM_AccName.ToString() + " , ";
                cmbAllvouchers.Text = ObjCustomer.AccDetails.ShowAll__AD_ShowInAll.ToString();


                // The main party combo is set only when the field is not null.
                if (ObjCustomer.AccDetails.MainParty__AD_MainParty != null)
                {
                    l = l + "AD_MainParty: " + ObjCustomer.AccDetails.MainParty__AD_MainParty.ToString() + " , ";
                    cmboIsparty.Text = ObjCustomer.AccDetails.MainParty__AD_MainParty.ToString();
                }
                // Contact persons 4 and 5 are also copied into txtCtPerson4 and txtCategory, so
                // each of these values appears in two controls.
                txtCtPerson4.Text = ObjCustomer.AccDetails.ContactPerson4__AD_CtPerson4.ToString();
                txtCategory.Text = ObjCustomer.AccDetails.ContactPerson5__AD_CtPerson5.ToString();
                l = l + "AD_PartyId: " + int.Parse(ObjCustomer.AccDetails.PartyId__AD_PartyId.ToString()) + " , ";
                alstParty.SelText = ObjCustomer.AccDetails.PartName;
                alstParty.SelId = int.Parse(ObjCustomer.AccDetails.PartyId__AD_PartyId.ToString());
                // The years are compared as strings. When the record's year differs from
                // Program.CurrentYear, the opening balance, its sign, its flag and the opening
                // button are disabled. This method only disables them and never re-enables them
                // for a later record.
                if (ObjCustomer.Year__AM_Year.ToString() != Program.CurrentYear.ToString())
                {
                    txtopeningBal.Enabled = false;
                    cmbSign.Enabled = false;
                    chkOppBalance.Enabled = false;
                    btnOpening.Enabled = false;
                }
                // Only the exact value "View" makes the work area and Save button read-only; any
                // other SaveFlag, including null, enables both.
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
            catch (Exception e)
            {
                // The message has the form "Err ~ form name ~  method()  :   message Source :
                // source". GetCurrentMethod is called inside the catch, so it names the method
                // that failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region [----------------printing address -------------]
        public void printingAddress()
        {
            try
            {

                // Slots 0 to 2 hold the address lines and slots 4 to 6 hold city, pin and state.
                // Slot 3 is never filled, and any empty field leaves its slot null.
                string[] l = new string[7];
                string str;
                if (txtAddress1.Text != "")
                {
                    // Each non-empty address line gets its own newline, so a blank line adds
                    // neither text nor an empty row.
                    l[0] = txtAddress1.Text.ToString() + Environment.NewLine;
                }
                if (txtAddress2.Text != "")
                {
                    l[1] = txtAddress2.Text.ToString() + Environment.NewLine;
                }
                if (txtAddress3.Text != "")
                {
                    l[2] = txtAddress3.Text.ToString() + Environment.NewLine;
                }
                if (txtCity.Text != "")
                {
                    l[4] = txtCity.Text.ToString();
                }
                if (txtPinCode.Text.ToString().Length > 0)
                {
                    if (txtCity.Text.ToString().Length > 0)
                    {
                        // The pin takes a leading separator only when a city comes before it. For
                        // example, city "Pune" and pin "411001" give "Pune , 411001", while pin
                        // alone gives "411001".
                        l[5] = " , " + txtPinCode.Text.ToString();
                    }
                    else
                    {
                        l[5] = txtPinCode.Text.ToString();
                    }
                }
                if (txtState.Text.ToString().Length > 0)
                {

                    // The state takes a separator when either a pin or a city precedes it, so city
                    // "Pune" and state "Goa" with no pin give "Pune , Goa".
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0)
                    {
                        l[6] = " , " + txtState.Text.ToString();
                    }
                    else
                    {
                        l[6] = txtState.Text.ToString();
                    }
                }
                // String concatenation treats null slots as empty. For example, lines "12 Main
                // Rd", "", "Near Park" with city "Pune", pin "411001" and no state give "12 Main
                // Rd", a newline, "Near Park", a newline, then "Pune , 411001".
                str = l[0] + l[1] + l[2] + l[3] + l[4] + l[5] + l[6];
                txtprintingadd.Text = str.ToString();
            }
            catch (Exception l)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + l.Message + " Source : " + l.Source;
                MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        /// <summary>
        /// Prepares the form when it first loads: it logs the start, sets the Escape target,
        /// maximises the window, applies the theme and the user rights, fills the fixed combo items
        /// and then resets all fields through ClearControls.
        /// </summary>
        private void frmCustomerANew_Load(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");



                // With btnCancel as CancelButton, pressing Escape on the form clicks that button.
                CancelButton = this.btnCancel;
                this.WindowState = FormWindowState.Maximized;
                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
               

                AmiTheme2016.ApplyTheme(this);
                this.WindowState = FormWindowState.Maximized;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                chkUpdateAgent.Enabled = false;
                txtAccountName.Focus();

                // These items must be added before ClearControls runs, because it selects defaults
                // by index (Items[0], Items[1]). With no items it would throw
                // ArgumentOutOfRangeException and stop the reset in its catch.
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
                // Item 1 is "No", so the MSME combo starts as "No".
                cmbMSME.Text = cmbMSME.Items[1].ToString();
                ClearControls();
                
                // The transport lookup is shown only when the company INI sets TransportFlag to
                // "T"; a missing key reads as "F" and hides it.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, ("CustomerList"), "TransportFlag", "F") == "T")
                {
                    alstTransport.Visible = true;
                }
                else
                {
                    alstTransport.Visible = false;

                }

                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, ("CustomerList"), "chkUpdateAgent", "T") == "T")
                {
                    chkUpdateAgent.Visible = false;
                }
                else
                {
                    chkUpdateAgent.Visible = false;
                }
                // The remarks label caption comes from the INI file and falls back to "Remarks"
                // when the key is absent.
                lblRemarks.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, ("CustomerList"), "lblRemarks", "Remarks");
                CancelButton = this.btnCancel;
                txtAccountName.Focus();
                txtAccountName.Focus();




                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");




                // The debit, credit and difference boxes that Fill_Opening fills are hidden here,
                // so their values are computed but not displayed.
                label7.Visible = false;
                label8.Visible = false;
                label9.Visible = false;
                txtDebit.Visible = false;
                txtCredit.Visible = false;
                txtDifference.Visible = false;



                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception m)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + m.Message + " Source : " + m.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Resets the form for a new customer. It reloads the agent lookup, clears the delete flag
        /// and ObjCustomer, clears all controls through the theme helper, and then applies defaults
        /// from the company INI file. It also recomputes the opening totals and rebuilds the GST
        /// registration choices.
        /// </summary>
        public void ClearControls()
        {
            try
            {
                alstAgent_ShowList();
                DeleteFlag = "F";
                // A fresh Customer is created for the customer group, so values from a record
                // shown earlier do not carry into the new entry.
                ObjCustomer = new Customer(Program.oGlobal.GrpCustomer);
                AmiTheme.ClearFormControls(this);
                txtopeningBal.Text = "0.00";
                txtState.Text = "";
                // These indexes rely on the items added in the Load handler: "Y" for main party,
                // "D" for the opening sign and "No" for MSME.
                cmboIsparty.Text = cmboIsparty.Items[0].ToString();
                cmbSign.Text = cmbSign.Items[0].ToString();
                cmbMSME.Text = cmbMSME.Items[1].ToString();
                string Allvou = "";
                // A missing ShowInAllvouchers key reads as "Y". Only "Y" selects item 0 ("Y"); any
                // other value selects item 1 ("N").
                Allvou = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ShowInAllvouchers", "Y");
                if (Allvou == "Y")
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[0].ToString();
                }
                else
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[1].ToString();
                }
                // The default state is read from the INI file, and a missing key gives a single
                // space, not an empty box.
                string s = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "DefaultState", " ");
                txtState.Text = s;
                alstParty.Clear();
                alstRateList.Clear();
                alstTransport.Clear();
                chkBlackListedCust.Checked = false;
                btnCtPer1.Enabled = false;
                btnCtPer2.Enabled = false;
                btnCtPer3.Enabled = false;
                alstState.SelId = 0;
                alstState.SelText = "";
                // When PaymentTerms is "T", payment terms default to 30; otherwise the box stays
                // as cleared.
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "PaymentTerms", "F"))
                {
                    txtPymtTerms.Text = "30";
                }
                // The opening totals are recomputed on every reset, so they reflect the data layer
                // at that moment.
                Fill_Opening();
                    txtAccountName.Focus();
                // The registration choices are rebuilt on each reset, so the list never gathers
                // duplicate items, and "Registered" becomes the default.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
            }
            catch (Exception m)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + m.Message + " Source : " + m.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the opening totals and shows credit, debit and the difference between them.
        /// ReadOpening returns the credit total and fills DebitTotal through the ref parameter.
        /// </summary>
        public void Fill_Opening()
        {
            try
            {
                Double DebitTotal = 0;
                Double CreditTotal = 0;
                Double Fdiffernce = 0;
                Double Ftotal = 0;
                string Flag = "";
                Ftotal = Program.ObjAccountDL.ReadOpening(ref DebitTotal);
                // If credit exceeds debit, the difference is credit minus debit and is tagged "C";
                // otherwise debit minus credit is tagged "D". For example, credit 1500.5 and debit
                // 1200 give "300.5  C".
                if (Ftotal > DebitTotal)
                {
                    Fdiffernce = Ftotal - DebitTotal;
                    Flag = "C";
                }
                else
                {
                    Fdiffernce = DebitTotal - Ftotal;
                    Flag = "D";
                }

                CreditTotal = Ftotal;
                txtCredit.Text = CreditTotal.ToString();
                txtDebit.Text = DebitTotal.ToString();
                // A nonzero difference is rounded to two decimals and shown with its tag. Equal
                // totals, such as 1000 and 1000, fall into the "D" branch with zero and show just
                // "0". The credit and debit boxes show the raw unrounded doubles.
                if (Fdiffernce != 0)
                {
                    txtDifference.Text = Math.Round(Fdiffernce, 2).ToString() + "  " + Flag;
                }
                else
                {
                    txtDifference.Text = Fdiffernce.ToString();
                }
            }
            catch (Exception m)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + m.Message + " Source : " + m.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each change to the account name overwrites the code and display name boxes, so a manual
        /// edit to those boxes is lost the next time the name is edited.
        /// </summary>
        private void txtAccountName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtAccountCode.Text = txtAccountName.Text;
                txtDisplayName.Text = txtAccountName.Text;
            }
            catch (Exception m)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + m.Message + " Source : " + m.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter is turned into a Tab key press so that focus moves to the next control. Escape
        /// only sets CancelButton to btnCancel again.
        /// </summary>
        private void frmCustomerANew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception m)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + m.Message + " Source : " + m.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits the opening balance box to digits, backspace (character 8) and at most one
        /// decimal point. For example, with "12.5" in the box a second '.' is rejected while '7' is
        /// accepted. A minus sign is always rejected, since the debit or credit side is held by
        /// cmbSign.
        /// </summary>
        private void txtopeningBal_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the whole current text, so a dot anywhere in the box blocks
                // another dot, even if the dot is selected and about to be replaced.
                if (txtopeningBal.Text.Contains('.'))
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
            catch (Exception m)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + m.Message + " Source : " + m.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The handler body is empty, so activating the form does nothing beyond the catch wrapper.
        /// </summary>
        private void frmCustomerANew_Activated(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception m)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + m.Message + " Source : " + m.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Positions the agent lookup relative to the work group box, 620 pixels right and 60 down,
        /// with a 300 by 350 size. It loads all accounts of the agent group into it and preselects
        /// the account matching Program.oGlobal.AgentAcc.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 620;
                alstAgent.Y_Axis = gbWork.Location.Y + 60;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // The group number is passed as text to the data layer, and the returned items
                // replace any list loaded earlier.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
                for (int i = 0; i < alstAgent.Items.Count; i++)
                {

                    // The loop does not stop at the first match, so if several items share the
                    // default agent value the last one stays selected. With no match the selection
                    // is left as it was.
                    if (alstAgent.Items[i].Value == Program.oGlobal.AgentAcc)
                    {
                        alstAgent.SelectedItem = alstAgent.Items[i];
                        // SelId is converted from the item's Value, so a value that is not a whole
                        // number throws and ends the loop in the catch.
                        alstAgent.SelId =Convert.ToInt32(alstAgent.Items[i].Value);
                        alstAgent.SelText = alstAgent.Items[i].Text;
                    }
                }
            }
            catch (Exception m)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + m.Message + " Source : " + m.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
