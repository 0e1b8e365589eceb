/*
 * Loads a supplier account into the form's controls, prepares the form when it opens, builds a
 * printable address and filters keystrokes. The Load handler fills the fixed combo lists, calls
 * ClearControls and then shows or hides tabs and controls from company INI settings.
 * Fill_ControlsWithData reads one supplier record into the shared ObjSuplier field and copies its
 * fields into the controls. Its group lookups only match items already present in cmbUnderGrp and
 * cmbSubUnderGroup, and its combo texts match the fixed lists the Load handler adds. Each method
 * catches any exception, shows it in a message box and writes it to the exception log instead of
 * rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Account;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.Account
{
    public partial class frmSupplierNew : Form
    {
        #region Methods
        /// <summary>
        /// Reads the supplier by Id through Program.ObjAccountDL.ReadSupplier and copies the record
        /// field by field into the controls, then sets which controls can be edited. If the read
        /// returns null, or any field that gets ToString or Parse is null or not numeric, the
        /// exception jumps to the catch block: controls assigned before that point show the new
        /// record and the rest keep their earlier values.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                AmisysItem objitem = new AmisysItem();
                string strDesc = "";

                // The record is kept in the form-level ObjSuplier field, so other members of the
                // form can read the loaded supplier after this call.
                ObjSuplier = Program.ObjAccountDL.ReadSupplier(Id);

                // strDesc gathers "name: value , " pairs; for example, an account id of 42 adds
                // "AM_AccId: 42 , ".
                strDesc = strDesc + "AM_AccId: " + Convert.ToInt32(ObjSuplier.Id__AM_AccId) + " , ";
                txtId.Text = Convert.ToInt64(ObjSuplier.Id__AM_AccId).ToString();


                strDesc = strDesc + "AM_AccName: " + ObjSuplier.Name__AM_AccName.ToString() + " , ";
                txtAccountName.Text = ObjSuplier.Name__AM_AccName.ToString();

                strDesc = strDesc + "AM_AccCode: " + ObjSuplier.Code__AM_AccCode.ToString() + " , ";
                txtAccountCode.Text = ObjSuplier.Code__AM_AccCode.ToString();

                strDesc = strDesc + "AM_AccAlias: " + ObjSuplier.DisplayName__AM_AccAlias.ToString() + " , ";
                txtDisplayName.Text = ObjSuplier.DisplayName__AM_AccAlias.ToString();

                // Only 'F' clears the opening-balance checkbox; any other character checks it.
                if (ObjSuplier.OpeningFlag__AM_OpeningFlag == 'F')
                {
                    chkOppBalance.Checked = false;
                }
                else
                {
                    chkOppBalance.Checked = true;
                }

                // Scans every group item and compares its Value with the record's group number.
                // The loop does not break, so if several items match, the last one wins; if none
                // match, the combo keeps its current text.
                for (int i = 0; i < (cmbUnderGrp.Items.Count); i++)
                {
                    objitem = (AmisysItem)cmbUnderGrp.Items[i];
                    if (objitem.Value == ObjSuplier.GroupNo__AM_GrpNo)
                    {
                        cmbUnderGrp.Text = objitem.Text;
                    }
                }

                // Same value-to-text lookup for the sub group, with the same last-match rule.
                for (int i = 0; i < (cmbSubUnderGroup.Items.Count); i++)
                {
                    objitem = (AmisysItem)cmbSubUnderGroup.Items[i];
                    if (objitem.Value == ObjSuplier.SubGroupNo__AM_SubGrpNo)
                    {
                        cmbSubUnderGroup.Text = objitem.Text;
                    }
                }

                txtopeningBal.Text = ObjSuplier.Opening__AM_Opening.ToString();
                cmbSign.Text = ObjSuplier.OpeningSign__AM_OpeningSign.ToString();
                txtPrefix.Text = ObjSuplier.Prefix__AM_Prefix;
                txtAccSubType.Text = ObjSuplier.SubType__AM_SubType;



                strDesc = strDesc + "AM_Remarks: " + ObjSuplier.Remarks__AM_Remarks.ToString() + " , ";
                txtRemarks.Text = ObjSuplier.Remarks__AM_Remarks.ToString();


                strDesc = strDesc + "AD_CtPerson1: " + ObjSuplier.AccDetails.ContactPerson1__AD_CtPerson1.ToString() + " , ";
                txtCtPerson1.Text = ObjSuplier.AccDetails.ContactPerson1__AD_CtPerson1.ToString();

                strDesc = strDesc + "AD_CtPerson2: " + ObjSuplier.AccDetails.ContactPerson2__AD_CtPerson2.ToString() + " , ";
                txtCtPerson2.Text = ObjSuplier.AccDetails.ContactPerson2__AD_CtPerson2.ToString();
                txtWhatsappNo.Text = ObjSuplier.WhatsappNo__AM_WhatsappNo.ToString();
                txtCtPerson3.Text = ObjSuplier.AccDetails.ContactPerson3__AD_CtPerson3.ToString();
                //CommPer//
                if (ObjSuplier.AccDetails.Comm__AD_Comm != null)
                {
                    txtcommPer.Text = ObjSuplier.AccDetails.Comm__AD_Comm.ToString();
                }
                ////CtMob
                txtCtMob1.Text = ObjSuplier.AccDetails.CtMob1__AD_CtMob1.ToString();
                txtCtMob2.Text = ObjSuplier.AccDetails.CtMob2__AD_CtMob2.ToString();
                txtCtMob3.Text = ObjSuplier.AccDetails.CtMob3__AD_CtMob3.ToString();
                txtCtPerson9.Text = ObjSuplier.AccDetails.ContactPerson4__AD_CtPerson4.ToString();
                txtCtPerson10.Text = ObjSuplier.AccDetails.ContactPerson5__AD_CtPerson5.ToString();
                txtCtMob9.Text = ObjSuplier.AccDetails.CtMob4__AD_CtMob4.ToString();
                txtCtMob10.Text = ObjSuplier.AccDetails.CtMob5__AD_CtMob5.ToString();

                txtBankName.Text = ObjSuplier.AccDetails.BankName__AD_BankName.ToString();
                txtBranchName.Text = ObjSuplier.AccDetails.BranchName__AD_BranchName.ToString();
                txtIFCSCode.Text = ObjSuplier.AccDetails.IFCSCode__AD_IFCSCode.ToString();
                // Each contact checkbox is ticked only for 'T'. Contacts 4 and 5 go to chk9 and
                // chk10, just as their names and mobiles go to the controls numbered 9 and 10.
                if (ObjSuplier.AccDetails.CtChk1__AD_CtChk1 == 'T')
                {
                    chk1.Checked = true;
                }
                else
                {
                    chk1.Checked = false;
                }
                if (ObjSuplier.AccDetails.CtChk2__AD_CtChk2 == 'T')
                {
                    chK2.Checked = true;
                }
                else
                {
                    chK2.Checked = false;
                }
                if (ObjSuplier.AccDetails.CtChk3__AD_CtChk3 == 'T')
                {
                    chk3.Checked = true;
                }
                else
                {
                    chk3.Checked = false;
                }
                if (ObjSuplier.AccDetails.CtChk4__AD_CtChk4 == 'T')
                {
                    chk9.Checked = true;
                }
                else
                {
                    chk9.Checked = false;
                }
                if (ObjSuplier.AccDetails.CtChk5__AD_CtChk5 == 'T')
                {
                    chk10.Checked = true;
                }
                else
                {
                    chk10.Checked = false;
                }
                txtDistrict.Text = ObjSuplier.AccDetails.District__AD_District.ToString();
                txtTinPassword.Text = ObjSuplier.AccDetails.TinPassword__AD_TinPassword.ToString();
                txtBankAccNum.Text = ObjSuplier.AccDetails.BankAcNum__AD_BankACnum.ToString();
                txtDiscount.Text = ObjSuplier.AccDetails.Discount__AD_Discount.ToString();
                txtprintingadd.Text = ObjSuplier.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();



                #region Address
                strDesc = strDesc + "AD_Address1: " + ObjSuplier.AccDetails.Address1__AD_Address1.ToString() + " , ";
                txtAddress1.Text = ObjSuplier.AccDetails.Address1__AD_Address1.ToString();

                strDesc = strDesc + "AD_Address2: " + ObjSuplier.AccDetails.Address2__AD_Address2.ToString() + " , ";
                txtAddress2.Text = ObjSuplier.AccDetails.Address2__AD_Address2.ToString();

                strDesc = strDesc + "AD_Address3: " + ObjSuplier.AccDetails.Address3__AD_Address3.ToString() + " , ";
                txtAddress3.Text = ObjSuplier.AccDetails.Address3__AD_Address3.ToString();

                strDesc = strDesc + "AD_Area: " + ObjSuplier.AccDetails.Area__AD_Area.ToString() + " , ";
                txtArea.Text = ObjSuplier.AccDetails.Area__AD_Area.ToString();

                strDesc = strDesc + "AD_City: " + ObjSuplier.AccDetails.City__AD_City.ToString() + " , ";
                txtCity.Text = ObjSuplier.AccDetails.City__AD_City.ToString();

                strDesc = strDesc + "AD_Pin: " + ObjSuplier.AccDetails.PinCode__AD_Pin.ToString() + " , ";
                txtPinCode.Text = ObjSuplier.AccDetails.PinCode__AD_Pin.ToString();
                txtPymtTerms.Text = ObjSuplier.AccDetails.creditDays__AD_CreditDays.ToString();

                strDesc = strDesc + "AD_State: " + ObjSuplier.AccDetails.State__AD_State.ToString() + " , ";
                txtState.Text = ObjSuplier.AccDetails.State__AD_State.ToString();

                strDesc = strDesc + "AD_Mobile1: " + ObjSuplier.AccDetails.Mobile1__AD_Mobile1.ToString() + " , ";
                txtMobileNo.Text = ObjSuplier.AccDetails.Mobile1__AD_Mobile1.ToString();

                strDesc = strDesc + "AD_Phone_O1: " + ObjSuplier.AccDetails.Phone01__AD_Phone_O1.ToString() + " , ";
                txtOfficeNo.Text = ObjSuplier.AccDetails.Phone01__AD_Phone_O1.ToString();

                strDesc = strDesc + "AD_Phone_R: " + ObjSuplier.AccDetails.PhoneR__AD_Phone_R.ToString() + " , ";
                txtResidenceNo.Text = ObjSuplier.AccDetails.PhoneR__AD_Phone_R.ToString();

                strDesc = strDesc + "AD_Fax: " + ObjSuplier.AccDetails.Fax__AD_Fax.ToString() + " , ";
                txtFax.Text = ObjSuplier.AccDetails.Fax__AD_Fax.ToString();

                strDesc = strDesc + "AD_Email: " + ObjSuplier.AccDetails.Email__AD_Email.ToString() + " , ";
                txtEmail.Text = ObjSuplier.AccDetails.Email__AD_Email.ToString();
                // The transport list gets both a display text and an id. Convert.ToInt32 on the
                // id's text throws for a non-numeric value, which ends the fill here.
                alstTransport.SelText = ObjSuplier.AccDetails.TransportName;
                alstTransport.SelId = Convert.ToInt32(ObjSuplier.AccDetails.TransportId__AD_TransportId.ToString());
                txtTransport.Text = ObjSuplier.AccDetails.Transport__AD_Transport.ToString();

                strDesc = strDesc + "AD_CSTNo: " + ObjSuplier.AccDetails.CstNo__AD_CSTNo.ToString() + " , ";
                txtCSTNo.Text = ObjSuplier.AccDetails.CstNo__AD_CSTNo.ToString();

                txtcgstNo.Text = ObjSuplier.AccDetails.CGSTNo__AD_CGSTNo.ToString();

                txtMSMEno.Text = ObjSuplier.AccDetails.SGSTNo__AD_SGSTNo.ToString();

                cmbMSME.Text = ObjSuplier.AccDetails.IGSTNo__AD_IGSTNo.ToString();

                cmbRegisterd.Text = ObjSuplier.AccDetails.GSTType__AD_GSTType.ToString();

                // The export IGST flag is already a bool and is assigned to the checkbox as it is.
                chkIsIGST.Checked = ObjSuplier.AccDetails.IsExportIGST__AD_IsExportIGST;

                txtTINNo.Text = ObjSuplier.AccDetails.TinNo__AD_TinNo.ToString();
                txtIncomeTax.Text = ObjSuplier.AccDetails.PanNo__AD_PANNo.ToString();
                txtAadharNo.Text = ObjSuplier.AccDetails.AadharNo__AD_AadharNo.ToString();
                // Int32.Parse needs the agent id to format as a plain integer; anything else
                // throws and is caught below.
                alstSupplierAgent.SelId = Int32.Parse(ObjSuplier.AccDetails.AgentId1__AD_AgentId1.ToString());
                alstSupplierAgent.SelText = ObjSuplier.AccDetails.AgentName1.ToString();
                cmbAllvouchers.Text = ObjSuplier.AccDetails.ShowAll__AD_ShowInAll.ToString();

                // With a null main-party value, cmboIsparty keeps whatever text it already had.
                if (ObjSuplier.AccDetails.MainParty__AD_MainParty != null)
                {
                    strDesc = strDesc + "AD_MainParty: " + ObjSuplier.AccDetails.MainParty__AD_MainParty.ToString() + " , ";
                    cmboIsparty.Text = ObjSuplier.AccDetails.MainParty__AD_MainParty;
                }
                // The party id is parsed twice, once for strDesc and once for the list, so a value
                // that cannot be parsed fails before the list is touched.
                strDesc = strDesc + "AD_PartyId: " + Int32.Parse(ObjSuplier.AccDetails.PartyId__AD_PartyId.ToString()) + " , ";
                alstParty.SelId = Int32.Parse(ObjSuplier.AccDetails.PartyId__AD_PartyId.ToString());
                alstParty.SelText = ObjSuplier.AccDetails.PartName;

                #region TDS AND BLackList Customer

                // TDS flag 'N' shows "No" and 'Y' shows "Yes"; any other character leaves
                // cmbTDSType unchanged.
                if (ObjSuplier.AccDetails.TDSFlag__AD_TDSFlag == 'N')
                {
                    cmbTDSType.Text = "No";
                }
                if (ObjSuplier.AccDetails.TDSFlag__AD_TDSFlag == 'Y')
                {
                    cmbTDSType.Text = "Yes";
                }
                txtTdsPer.Text = ObjSuplier.AccDetails.TDSPer__AD_TDSPer.ToString();

                // The blacklist flag is compared as a string. "T" shows "Yes", "A" shows "Allow"
                // and every other value, including an empty one, shows "No". These are the three
                // items the Load handler adds.
                if (ObjSuplier.AccDetails.BlackCustFlag__AD_BlackCustFlag.ToString() == "T")
                {
                    cmbBlackList.Text = "Yes";
                }
                else if (ObjSuplier.AccDetails.BlackCustFlag__AD_BlackCustFlag.ToString() == "A")
                {
                    cmbBlackList.Text = "Allow";
                }
                else
                {
                    cmbBlackList.Text = "No";
                }

                #endregion

                txtRemarks1.Text = ObjSuplier.AccDetails.Remarks__AD_Remarks.ToString();
                txtDeliveryAt.Text = ObjSuplier.AccDetails.DeliveryAt__AD_DeliveryAt.ToString();
                txtCommRate.Text = ObjSuplier.AccDetails.CommRate__AD_CommRate.ToString();
                cmbCommtype.Text = ObjSuplier.AccDetails.CommType__AD_CommType.ToString();
                txtCINNo.Text = ObjSuplier.AccDetails.CINNo__AD_CINNo.ToString();
                // A null or empty cash/credit value leaves cmbCashCredit showing its current text.
                if (ObjSuplier.AccDetails.CashCredit__AD_CashCredit != null)
                {
                    if (ObjSuplier.AccDetails.CashCredit__AD_CashCredit.ToString() != "")
                    {
                        cmbCashCredit.Text = ObjSuplier.AccDetails.CashCredit__AD_CashCredit.ToString();
                    }
                }
                alstState.SelText = ObjSuplier.AccDetails.GState__AD_GState;
                txtGStateCode.Text = ObjSuplier.AccDetails.GStateCode__AD_GStateCode;
                txtChithiday.Text = ObjSuplier.AccDetails.Chithiday__AD_Chithiday;
                txtPaymentDay.Text = ObjSuplier.AccDetails.PaymentDay__AD_PaymentDay;
                // DateTime.MinValue marks an unset time, and the picker then keeps its own value.
                // This also avoids assigning a date below the picker's MinDate, which
                // DateTimePicker rejects with an exception.
                if (ObjSuplier.AccDetails.FromTime__AD_FromTime.Date != DateTime.MinValue)
                {
                    dtpChithidayFrom.Value = ObjSuplier.AccDetails.FromTime__AD_FromTime;
                }
                if (ObjSuplier.AccDetails.ToTime__AD_ToTime.Date != DateTime.MinValue)
                {
                    dtpChithidayTo.Value = ObjSuplier.AccDetails.ToTime__AD_ToTime;
                }
                if (ObjSuplier.AccDetails.PaymentFrom__AD_PaymentFrom.Date != DateTime.MinValue)
                {
                    dtpPaymentdayFrom.Value = ObjSuplier.AccDetails.PaymentFrom__AD_PaymentFrom;
                }
                if (ObjSuplier.AccDetails.PaymentTo__AD_PaymentTo.Date != DateTime.MinValue)
                {
                    dtpPaymentdayTo.Value = ObjSuplier.AccDetails.PaymentTo__AD_PaymentTo;
                }
                // TCS uses the same 'N'/'Y' mapping as TDS; other characters leave cmbtcs
                // unchanged.
                if (ObjSuplier.AccDetails.TCSFlag__AD_TCSFlag == 'N')
                {
                    cmbtcs.Text = "No";
                }
                else if (ObjSuplier.AccDetails.TCSFlag__AD_TCSFlag == 'Y')
                {
                    cmbtcs.Text = "Yes";
                }
                txttcs.Text = ObjSuplier.AccDetails.TCSPer__AD_TCSPer.ToString();

                txtPODCharges.Text = ObjSuplier.AccDetails.PODCharges__AD_PODCharges.ToString();

                #endregion Address
                txtAccountName.Focus();
                // The record's year and Program.CurrentYear are compared as strings. When they
                // differ, the opening-balance controls and button are disabled, so the opening
                // balance can be edited only for a record of the current year.
                if (ObjSuplier.Year__AM_Year.ToString() != Program.CurrentYear.ToString())
                {
                    txtopeningBal.Enabled = false;
                    cmbSign.Enabled = false;
                    chkOppBalance.Enabled = false;
                    btnOpening.Enabled = false;
                }

                // Only the exact text "View" disables the work group box and Save; any other
                // SaveFlag enables both.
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
                // Builds the log text, for example "Err ~ frmSupplierNew ~
                // Fill_ControlsWithData()  :   <message> Source : <source>" when the form's Name
                // is frmSupplierNew.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void printingAddress()
        {
            try
            {
                // Eight slots, one per address part. Slots that are never assigned stay null, and
                // null adds nothing when strings are concatenated. Slot 3 is not assigned in this
                // method.
                string[] x1 = new string[8];
                string finalAddress = "";

                if (txtAddress1.Text != "")
                {
                    x1[0] = txtAddress1.Text.ToString() + System.Environment.NewLine;
                }
                if (txtAddress2.Text != "")
                {
                    x1[1] = txtAddress2.Text.ToString() + System.Environment.NewLine;
                }
                if (txtAddress3.Text != "")
                {
                    x1[2] = txtAddress3.Text.ToString() + System.Environment.NewLine;
                }
                if (txtCity.Text != "")
                {
                    x1[4] = txtCity.Text.ToString();
                }
                if (txtPinCode.Text != "")
                {
                    // The separator depends only on the city being filled, because the city is the
                    // only part that can come before the pin.
                    if (txtCity.Text.ToString().Length > 0)
                    {
                        x1[5] = " , " + txtPinCode.Text.ToString();
                    }
                    else
                    {
                        x1[5] = txtPinCode.Text.ToString();
                    }
                }
                if (txtDistrict.Text != "")
                {
                    // The district needs a separator if the pin or the city is filled. Text made
                    // only of spaces counts as filled.
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0)
                    {
                        x1[6] = " , " + txtDistrict.Text.ToString();
                    }
                    else
                    {
                        x1[6] = txtDistrict.Text.ToString();
                    }
                }
                if (txtState.Text != "")
                {
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0 || txtDistrict.Text.ToString().Length > 0)
                    {
                        x1[7] = " , " + txtState.Text.ToString();
                    }
                    else
                    {
                        x1[7] = txtState.Text.ToString();
                    }
                }
                // Joins the slots in order, so the line breaks come from slots 0 to 2 and the
                // commas from the prefixes added above.
                finalAddress = x1[0] + x1[1] + x1[2] + x1[3] + x1[4] + x1[5] + x1[6] + x1[7];
                txtprintingadd.Text = finalAddress.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Methods

        #region Events
        /// <summary>
        /// Prepares the form when it loads. It maximizes the window, applies the theme and fills
        /// the group combo, then adds the fixed combo lists with their default texts before calling
        /// ClearControls. After that it applies the INI-driven visibility for controls and tabs,
        /// and finally the user rights.
        /// </summary>
        private void frmSupplierNew_Load(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                this.WindowState = FormWindowState.Maximized;

                AmiTheme2016.ApplyTheme(this);

                Fill_GroupCombo();

                // Fixed code lists: "Y"/"N" for main party and for showing in all vouchers,
                // "C"/"D" for the opening sign. Fill_ControlsWithData puts the stored codes
                // straight into these combos as text.
                cmboIsparty.Items.Clear();
                cmboIsparty.Items.Add("Y");
                cmboIsparty.Items.Add("N");


                cmbSign.Items.Clear();
                cmbSign.Items.Add("C");
                cmbSign.Items.Add("D");

                cmbAllvouchers.Items.Clear();
                cmbAllvouchers.Items.Add("Y");
                cmbAllvouchers.Items.Add("N");

                #region TDS Combo
                cmbTDSType.Items.Clear();
                cmbTDSType.Items.Add("No");
                cmbTDSType.Items.Add("Yes");
                #endregion

                #region CommType
                cmbCommtype.Items.Clear();
                cmbCommtype.Items.Add("Pcs");
                cmbCommtype.Items.Add("Per(%)");
                // The defaults are picked by index, so changing the order of the Add calls changes
                // them: "Pcs" here, "Credit" for cash/credit, and "No" for TCS, MSME and
                // blacklist.
                cmbCommtype.Text = cmbCommtype.Items[0].ToString();
                #endregion

                #region CashCredit
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit");
                cmbCashCredit.Items.Add("Cash");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                #endregion

                #region TCS Combo
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                // Index 1 is "No" because "Yes" is added first in this list, unlike the TDS list.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                #endregion
                cmbMSME.Items.Clear();
                cmbMSME.Items.Add("Yes");
                cmbMSME.Items.Add("No");
                cmbMSME.Text = cmbMSME.Items[1].ToString();

                #region BlackList Customer
                // These three texts are the ones Fill_ControlsWithData sets from the blacklist
                // flag 'T', 'A' or anything else.
                cmbBlackList.Items.Clear();
                cmbBlackList.Items.Add("Yes");
                cmbBlackList.Items.Add("No");
                cmbBlackList.Items.Add("Allow");
                cmbBlackList.Text = cmbBlackList.Items[1].ToString();
                #endregion



                ClearControls();

                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "chkUpdateAgent", "T") == "T")
                {
                    chkUpdateAgent.Visible = false;
                }
                else
                {
                    chkUpdateAgent.Visible = false;
                }

                txtAccountName.Focus();

                alstSupplierAgent_ShowList();

                // The transport list is shown only when the TransportFlag setting reads exactly
                // "T".
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "TransportFlag", "T") == "T")
                {
                    alstTransport.Visible = true;
                }
                else
                {
                    alstTransport.Visible = false;
                }

                // Both optional tabs are removed first and then added back only when their setting
                // is "T". This way neither tab can appear twice, and any tab that is added goes to
                // the end in the order tabPage2, then tabPage5.
                this.tabControl1.TabPages.Remove(this.tabPage2);
                this.tabControl1.TabPages.Remove(this.tabPage5);
                string x = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterAddDetails", "T");
                if (x == "T")
                {
                    this.tabControl1.TabPages.Add(this.tabPage2);
                }
                string y5 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterTransportCharges", "F");
                if (y5 == "T")
                {
                    this.tabControl1.TabPages.Add(this.tabPage5);
                }
                // Set_tabIndex runs only when MasterTabIndex reads "T".
                string x1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterTabIndex", "F");
                if (x1 == "T")
                {
                    Set_tabIndex();
                }
                // Sets the shared Program.FormTypeFlag to "S" each time this form loads.
                Program.FormTypeFlag = "S";
                txtAccountName.Focus();
                chkUpdateAgent.Enabled = false;
                // The comparison is case-sensitive against lowercase "true", so a value such as
                // "True" hides the manual sub group label and combo.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ManualGroupVisible", "false") == "true")
                {
                    lblManualGroup.Visible = true;
                    cmbSubUnderGroup.Visible = true;


                }
                else
                {
                    lblManualGroup.Visible = false;
                    cmbSubUnderGroup.Visible = false;

                }

                // User rights are applied after every visibility and enabled setting above, so
                // later lines in this handler do not undo what UserStatus sets.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The start of the handler is written with WriteFormLog and the end with WriteLog.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A form-level KeyPress handler gets keys typed into child controls only when the form's
        /// KeyPreview is on. Escape (27) does not close the form here; it makes btnCancel the
        /// form's CancelButton. Enter (13) moves focus on.
        /// </summary>
        private void frmSupplierNew_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                if (e.KeyChar == (char)27) // Escape.
                {
                    this.CancelButton = this.btnCancel;
                }
                else if (e.KeyChar == (char)13) //Enter
                {
                    // SendKeys sends a Tab keystroke, so Enter moves focus to the next control in
                    // tab order.
                    System.Windows.Forms.SendKeys.Send("{TAB}");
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
        /// Lets the opening balance take only digits, backspace (8) and a single decimal point;
        /// setting Handled to true drops the key. For example, with "12" a '.' is accepted, while
        /// with "12.5" a second '.' is dropped. A minus sign and letters are always dropped. Text
        /// that is pasted does not go through KeyPress.
        /// </summary>
        private void txtopeningBal_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the whole text, so once a '.' is present, typing another '.'
                // is dropped even where the new one would replace the selected old one.
                if (txtopeningBal.Text.Contains('.'))
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8)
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
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8 || e.KeyChar == '.')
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
        /// The Activated handler only writes a start and an end log entry each time the form is
        /// activated.
        /// </summary>
        private void frmSupplierNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Events
    }
}
