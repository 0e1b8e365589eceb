/*
 * Moves agent account data between the form's controls and the ObjAgent object, and prepares the
 * form for a fresh entry. Set_DataObject copies control values into ObjAgent and its AccDetails.
 * It also builds a LogMessage string of key fields and writes it to the program log.
 * Validate_Entry decides whether the entry may be saved: it checks for an empty or duplicate name,
 * and may warn about known phone numbers depending on a company INI setting. ClearControls
 * replaces ObjAgent with a new Agent, clears the controls, applies defaults from the company INI,
 * rebuilds several combo lists and calls Fill_Opening to show opening credit, debit and
 * difference. The methods share the form fields ObjAgent, SaveFlag, AgentId, DeleteFlag and
 * LogMessage.
 */
using System;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using ABM6_Account;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Reports;


namespace ABM_6.Forms.Account
{
    public partial class frmAgentNew : Form
    {
        /// <summary>
        /// Any exception is shown in a message box and logged, and the method still returns
        /// normally. In that case ObjAgent keeps whatever fields were assigned before the failing
        /// step, and the caller gets no return value to tell it this happened.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The entry date is set only when SaveFlag is "New", so editing an existing agent
                // keeps its stored entry date. The modified date and user id below are set on
                // every call.
                if (SaveFlag == "New")
                    ObjAgent.EntryDate__AM_EntryDate = System.DateTime.Now;

                ObjAgent.ModifiedDate__AM_ModifiedDate = System.DateTime.Now;
                ObjAgent.UserId__AM_UserId = Program.UserId;

                ObjAgent.Id__AM_AccId = (System.Convert.ToInt32(AgentId));
                // LogMessage is appended to here, not reset, so any text already in it stays ahead
                // of these fields.
                LogMessage = LogMessage + "AM_AccId: " + ObjAgent.Id__AM_AccId.ToString() + " , ";

                // Name, code and alias are stored trimmed, but the log records the untrimmed text
                // box values.
                ObjAgent.Name__AM_AccName = txtAccountName.Text.Trim();
                LogMessage = LogMessage + "AM_AccName: " + txtAccountName.Text + " , ";

                ObjAgent.Code__AM_AccCode = txtAccountCode.Text.Trim();
                LogMessage = LogMessage + "AM_AccCode: " + txtAccountCode.Text + " , ";

                ObjAgent.DisplayName__AM_AccAlias = txtDisplayName.Text.Trim();
                LogMessage = LogMessage + "AM_AccAlias: " + txtDisplayName.Text + " , ";

                if (SaveFlag == "New")
                {
                    ObjAgent.OpeningSign__AM_OpeningSign = cmbSign.Text;
                    if (txtopeningBal.Text == "")
                        ObjAgent.Opening__AM_Opening = (System.Convert.ToDouble(0));
                    else
                        ObjAgent.Opening__AM_Opening = (System.Convert.ToDouble(txtopeningBal.Text));

                }
                else
                {
                    // Both years are compared as strings. The opening values can be changed only
                    // when the record's year equals Program.CurrentYear; otherwise the stored
                    // OpeningSign and Opening values are copied back over the mapped fields, and
                    // any edits in the controls are ignored.
                    if (Program.CurrentYear.ToString() == ObjAgent.Year__AM_Year.ToString())
                    {                       
                        ObjAgent.OpeningSign__AM_OpeningSign = cmbSign.Text;
                        if (txtopeningBal.Text == "")
                            ObjAgent.Opening__AM_Opening = (System.Convert.ToDouble(0));
                        else
                            ObjAgent.Opening__AM_Opening = (System.Convert.ToDouble(txtopeningBal.Text));

                    }
                    else
                    {
                        //Year is Prevois , So not allow to edit credit Debit
                        ObjAgent.OpeningSign__AM_OpeningSign = ObjAgent.OpeningSign;
                        ObjAgent.Opening__AM_Opening = ObjAgent.Opening;
                    }
                }

                // Only the sign is logged, not the opening amount.
                LogMessage = LogMessage + "AM_OpeningSign: " + ObjAgent.OpeningSign__AM_OpeningSign.ToString() + " , ";


                // If no group is selected, SelectedItem is null. Reading Value then throws a
                // NullReferenceException, which is handled by the catch block. The same applies to
                // the sub-group combo below.
                AmisysItem _oitem = (AmisysItem)cmbUnderGrp.SelectedItem;

                ObjAgent.GroupNo__AM_GrpNo = (System.Convert.ToInt32(_oitem.Value));
                LogMessage = LogMessage + "AM_GrpNo: " + ObjAgent.GroupNo__AM_GrpNo.ToString() + " , ";

                _oitem = (AmisysItem)cmbSubUnderGroup.SelectedItem;
                // The sub-group number is stored but not added to the log.
                ObjAgent.SubGroupNo__AM_SubGrpNo = (System.Convert.ToInt32(_oitem.Value));

                ObjAgent.Remarks__AM_Remarks = (txtRemarks.Text);
                LogMessage = LogMessage + "AM_Remarks: " + txtRemarks.Text + " , ";


                ObjAgent.WhatsappNo__AM_WhatsappNo = txtWhatsappNo.Text.ToString();
                //------------------Contect Details-------------------------//

                ObjAgent.AccDetails.ContactPerson1__AD_CtPerson1 = txtCtPerson1.Text;
                LogMessage = LogMessage + "AD_CtPerson1: " + txtCtPerson1.Text + " , ";

                ObjAgent.AccDetails.ContactPerson2__AD_CtPerson2 = txtCtPerson2.Text;
                LogMessage = LogMessage + "AD_CtPerson2: " + txtCtPerson2.Text + " , ";

                ObjAgent.AccDetails.ContactPerson3__AD_CtPerson3 = txtCtPerson3.Text;
                ObjAgent.AccDetails.ContactPerson4__AD_CtPerson4 = txtCtPerson9.Text;
                ObjAgent.AccDetails.ContactPerson5__AD_CtPerson5 = txtCtPerson10.Text;

                ObjAgent.AccDetails.CtMob1__AD_CtMob1 = txtCtMob1.Text;
                ObjAgent.AccDetails.CtMob2__AD_CtMob2 = txtCtMob2.Text;
                ObjAgent.AccDetails.CtMob3__AD_CtMob3 = txtCtMob3.Text;
                ObjAgent.AccDetails.CtMob4__AD_CtMob4 = txtCtMob9.Text;
                ObjAgent.AccDetails.CtMob5__AD_CtMob5 = txtCtMob10.Text;

                ObjAgent.AccDetails.TinPassword__AD_TinPassword = txtTinPassword.Text;
                ObjAgent.AccDetails.District__AD_District = txtDistrict.Text;
                ObjAgent.AccDetails.Comm__AD_Comm = txtcommPer.Text.ToString();

                // Each of the five contact check boxes is stored as the character 'T' or 'F'. The
                // fourth and fifth slots are read from chk9 and chk10.
                if (chk1.Checked)
                    ObjAgent.AccDetails.CtChk1__AD_CtChk1 = 'T';
                else
                    ObjAgent.AccDetails.CtChk1__AD_CtChk1 = 'F';

                if (chK2.Checked)
                    ObjAgent.AccDetails.CtChk2__AD_CtChk2 = 'T';
                else
                    ObjAgent.AccDetails.CtChk2__AD_CtChk2 = 'F';
                if (chk3.Checked)
                    ObjAgent.AccDetails.CtChk3__AD_CtChk3 = 'T';
                else
                    ObjAgent.AccDetails.CtChk3__AD_CtChk3 = 'F';

                if (chk9.Checked)
                    ObjAgent.AccDetails.CtChk4__AD_CtChk4 = 'T';
                else
                    ObjAgent.AccDetails.CtChk4__AD_CtChk4 = 'F';

                if (chk10.Checked)
                    ObjAgent.AccDetails.CtChk5__AD_CtChk5 = 'T';
                else
                    ObjAgent.AccDetails.CtChk5__AD_CtChk5 = 'F';



                //--------------Address Details----------------------------//
                ObjAgent.AccDetails.Address1__AD_Address1 = txtAddress1.Text;
                LogMessage = LogMessage + "AD_Address1: " + txtAddress1.Text + " , ";

                ObjAgent.AccDetails.Address2__AD_Address2 = txtAddress2.Text;
                LogMessage = LogMessage + "AD_Address2: " + txtAddress2.Text + " , ";

                ObjAgent.AccDetails.Address3__AD_Address3 = txtAddress3.Text;
                LogMessage = LogMessage + "AD_Address3: " + txtAddress3.Text + " , ";

                ObjAgent.AccDetails.Area__AD_Area = txtArea.Text;
                LogMessage = LogMessage + "AD_Area: " + txtArea.Text + " , ";

                ObjAgent.AccDetails.City__AD_City = txtCity.Text;
                LogMessage = LogMessage + "AD_City: " + txtCity.Text + " , ";

                ObjAgent.AccDetails.PinCode__AD_Pin = txtPinCode.Text;
                LogMessage = LogMessage + "AD_Pin: " + txtPinCode.Text + " , ";

                ObjAgent.AccDetails.State__AD_State = txtState.Text;
                LogMessage = LogMessage + "AD_State: " + txtState.Text + " , ";

                ObjAgent.AccDetails.Phone01__AD_Phone_O1 = txtOfficeNo.Text;
                LogMessage = LogMessage + "AD_Phone_O1 : " + txtOfficeNo.Text + " , ";

                ObjAgent.AccDetails.Mobile1__AD_Mobile1 = txtMobileNo.Text;
                LogMessage = LogMessage + "AD_Mobile1: " + txtMobileNo.Text + " , ";

                ObjAgent.AccDetails.PhoneR__AD_Phone_R = txtResidenceNo.Text;
                LogMessage = LogMessage + "AD_Phone_R: " + txtResidenceNo.Text + " , ";
                //-------------------------------------

                ObjAgent.AccDetails.PrintingAddress__AD_PrintingAddress = txtprintingadd.Text.ToString();

                // An empty distance box stores 0. Otherwise float.Parse uses the current culture,
                // and non-numeric text throws into the catch block.
                if (txtDistance.Text == "")
                    ObjAgent.AccDetails.Distance__AD_Distance = 0;
                else
                    ObjAgent.AccDetails.Distance__AD_Distance = float.Parse(txtDistance.Text);


                ObjAgent.AccDetails.Fax__AD_Fax = txtFax.Text;
                LogMessage = LogMessage + "AD_Fax: " + txtFax.Text + " , ";


                ObjAgent.AccDetails.Email__AD_Email = txtEmail.Text;
                LogMessage = LogMessage + "AD_Email: " + txtEmail.Text + " , ";


                if (txtWebPage.Text == "")
                    ObjAgent.AccDetails.Website__AD_Website = "";
                else
                    ObjAgent.AccDetails.Website__AD_Website = txtWebPage.Text;


                ObjAgent.AccDetails.CstNo__AD_CSTNo = txtCSTNo.Text;
                LogMessage = LogMessage + "AD_CSTNo: " + txtCSTNo.Text + " , ";

                ObjAgent.AccDetails.CGSTNo__AD_CGSTNo = txtcgstNo.Text;

                ObjAgent.AccDetails.SGSTNo__AD_SGSTNo = txtMSMEno.Text;
                ObjAgent.AccDetails.IGSTNo__AD_IGSTNo = cmbMSME.Text;

                ObjAgent.AccDetails.GSTType__AD_GSTType = cmbRegisterd.Text.ToString();

                ObjAgent.AccDetails.IsExportIGST__AD_IsExportIGST = chkIsIGST.Checked;

                ObjAgent.AccDetails.TinNo__AD_TinNo = txtTINNo.Text;
                LogMessage = LogMessage + "AD_TinNo: " + txtTINNo.Text + " , ";

                ObjAgent.AccDetails.PanNo__AD_PANNo = txtIncomeTax.Text;
                ObjAgent.AccDetails.AadharNo__AD_AadharNo = txtAadharNo.Text.ToString();
                LogMessage = LogMessage + "AD_PANNo: " + txtIncomeTax.Text + " , ";

                ObjAgent.AccDetails.ShowAll__AD_ShowInAll = cmbAllvouchers.Text;
                LogMessage = LogMessage + "AD_ShowInAll: " + cmbAllvouchers.Text;


                ObjAgent.AccDetails.Transport__AD_Transport = txtTransport.Text;
                ObjAgent.AccDetails.TransportId__AD_TransportId = alstTransport.SelId;

                // When the type is "Yes", the flag becomes 'Y', but the percentage is overwritten
                // only if the box has text. An empty box keeps whatever TDSPer ObjAgent already
                // held. When the type is "No", the flag becomes 'N' and the percentage 0. Any
                // other combo text leaves both fields untouched.
                if (cmbTDSType.Text == "Yes")
                {
                    ObjAgent.AccDetails.TDSFlag__AD_TDSFlag = 'Y';
                    if (txtTdsPer.Text != "")
                    {
                        ObjAgent.AccDetails.TDSPer__AD_TDSPer = System.Convert.ToDouble(txtTdsPer.Text.ToString());
                    }
                }
                if (cmbTDSType.Text == "No")
                {
                    ObjAgent.AccDetails.TDSFlag__AD_TDSFlag = 'N';
                    ObjAgent.AccDetails.TDSPer__AD_TDSPer = 0;
                }




                ObjAgent.AccDetails.DeliveryAt__AD_DeliveryAt = txtDeliveryAt.Text;
                ObjAgent.AccDetails.Remarks__AD_Remarks = txtRemarks1.Text;
                ObjAgent.AccDetails.CommType__AD_CommType = cmbCommtype.Text;

                ObjAgent.AccDetails.CINNo__AD_CINNo = txtCINNo.Text.ToString();
                ObjAgent.AccDetails.HasteId__AD_HasteId = alstCustomer.SelId;

                // The emptiness test trims the text, and double.Parse accepts leading and trailing
                // white space by default. So " 5 " stores 5, and blank input stores 0.
                if (txtCommRate.Text.Trim() == "")
                    ObjAgent.AccDetails.CommRate__AD_CommRate = 0;
                else
                    ObjAgent.AccDetails.CommRate__AD_CommRate = double.Parse(txtCommRate.Text);

                // The black-list flag is stored as the string "T" or "F", unlike the character
                // flags used for the contact check boxes.
                if (chkBlackListedCust.Checked)
                    ObjAgent.AccDetails.BlackCustFlag__AD_BlackCustFlag = "T";
                else
                    ObjAgent.AccDetails.BlackCustFlag__AD_BlackCustFlag = "F";

                ObjAgent.AccDetails.MainParty__AD_MainParty = cmboIsparty.Text;
                ObjAgent.AccDetails.PartyId__AD_PartyId = alstParty.SelId;

                //---For GST----
                if (alstState.SelText.Contains("-") && alstState.SelText.Length > 4)
                    ObjAgent.AccDetails.GState__AD_GState = alstState.SelText.ToString().Substring(3);
                else
                    ObjAgent.AccDetails.GState__AD_GState = alstState.SelText.ToString();

                // GState, set just above, drops exactly the first three characters when the
                // selected text contains a dash and is longer than four characters. For example,
                // "12-Abc" becomes "Abc", while "1-Ab" (length 4) is stored whole. The state code
                // is taken from its own text box, not from that prefix.
                ObjAgent.AccDetails.GStateCode__AD_GStateCode = txtGStateCode.Text.ToString();
                // CIR is assigned only when the box has non-blank text. Otherwise the value
                // already in ObjAgent is kept.
                if (txtRateforInvoice.Text != null && txtRateforInvoice.Text.Trim() != "")
                {
                    ObjAgent.AccDetails.CIR__AD_CIR = double.Parse(txtRateforInvoice.Text);
                }
                ObjAgent.AccDetails.ItemRateType__AD_ItemRateType = cmbItemRateType.Text.ToString();
                LogMessage = LogMessage + "AD_PartyId: " + ObjAgent.AccDetails.PartyId__AD_PartyId.ToString() + " , ";


                // The accumulated field list is written between two newline entries, so it stands
                // apart from the Start and End lines in the log.
                Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                Program.oGlobal.objLog.WriteLog(Environment.NewLine);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // This assignment replaces the accumulated field list with the error text, so the
                // fields gathered before the failure are not logged.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Returns true when the entry may be saved. Only an empty name, a duplicate name (with
        /// DeleteFlag "F") or an exception returns false. The phone-number check further down only
        /// shows a warning.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool flag = true;
                // The name is trimmed before this check, matching the trimmed name that
                // Set_DataObject stores.
                if (txtAccountName.Text.Trim() == "")
                {
                    MessageBox.Show("Enter Agent Name", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtAccountName.Focus();
                    flag = false;
                    // An empty name returns at once, so the duplicate and phone checks run only
                    // for a non-empty name.
                    return flag;
                }
                string AccountName = LorraTor.MyString.txtTb( txtAccountName.Text.ToString());
                AmisysItem _oitem = (AmisysItem)cmbUnderGrp.SelectedItem;
                // As in Set_DataObject, having no group selected throws here. The catch block then
                // returns false, so the save is blocked.
                long nAccGrp = System.Convert.ToInt32(_oitem.Value);

                //------------------Check For Duplicate AccountName;
                bool flag1 = Program.ObjAccountDL.IsDuplicate_AccountName(AccountName, AgentId, "", 0, ref DeleteFlag);
                // IsDuplicate_AccountName fills DeleteFlag through its ref argument. A duplicate
                // name blocks the save only when DeleteFlag comes back "F"; for any other value
                // the duplicate result is ignored.
                if (DeleteFlag == "F")
                {
                    if (flag1 == true)
                    {
                        MessageBox.Show("Agent Name Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        txtAccountName.Focus();
                        // Unlike the empty-name case, this path does not return early. The phone
                        // check still runs, so the user may see both warnings.
                        flag = false;
                    }
                }
                //------------------check book list ,black listed and contact details on mobile


                string sValue = "F";
                // The setting is read with a default of "F", and only the exact value "T" turns on
                // the phone-number check.
                sValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterAddDetails", "F");

                if (sValue == "T")
                {
                    string strMobile1 = txtCtMob1.Text;
                    string strMobile2 = txtCtMob2.Text;
                    string strMobile3 = txtCtMob3.Text;
                    string strMob = txtMobileNo.Text;
                    string strPhOff = txtOfficeNo.Text;
                    string strPhR = txtResidenceNo.Text;
                    string sMsg = "";

                    // The lookup runs only if at least one of the six number fields is non-empty.
                    // AgentId is passed along with the numbers.
                    if (strMobile1 != "" || strMobile2 != "" || strMobile3 != "" || strMob != "" || strPhOff != "" || strPhR != "")
                    {
                        string payTo = Program.ObjAccountDL.IsDuplicate_CustBlackListed(strMobile1, strMobile2, strMobile3, strMob, strPhOff, strPhR, ref sMsg, AgentId);
                        // A non-empty payTo is shown together with sMsg, which the lookup fills
                        // through its ref argument. This is only a warning: flag is not changed.
                        if (payTo != "")
                            MessageBox.Show(sMsg + "is detected for " + payTo + "  Account.", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }


                }


                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }

        }

        /// <summary>
        /// On an exception partway through, the defaults after the failing step are not applied.
        /// </summary>
        public void ClearControls()
        {
            try
            {
                // Resetting DeleteFlag to "F" and creating a new Agent makes the next
                // Set_DataObject fill a fresh object rather than the previous record.
                DeleteFlag = "F";
                ObjAgent = new Agent(Program.oGlobal.GrpAgent);

                // The generic clear runs first, so that the specific defaults set after it are not
                // wiped.
                AmiTheme.ClearFormControls(this);

                txtopeningBal.Text = "0.00";
                // Indexing Items assumes the combos are already filled: cmbSign and cmbTDSType
                // need at least one item, and cmbMSME at least two. A shorter list throws
                // ArgumentOutOfRangeException, which the catch handles.
                cmbSign.Text = cmbSign.Items[0].ToString();
                cmbTDSType.Text = cmbTDSType.Items[0].ToString();
                cmbMSME.Text = cmbMSME.Items[1].ToString();

                string value = "";
                // The setting defaults to "Y", which selects the first item. Any other value
                // selects the second.
                value = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ShowInAllvouchers", "Y");

                if (value == "Y")
                    cmbAllvouchers.Text = cmbAllvouchers.Items[0].ToString();
                else
                    cmbAllvouchers.Text = cmbAllvouchers.Items[1].ToString();


                alstParty.Clear();

                txtDeliveryAt.Text = "";
                txtRemarks1.Text = "";
                txtCommRate.Text = "";
                chkBlackListedCust.Checked = false;

                string sState = "";
                // With no DefaultState entry, the state box is left empty.
                sState = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "DefaultState", "");
                txtState.Text = sState;

                txtTransport.Text = "";
                alstTransport.SelId = 0;
                alstTransport.SelText = "";

                txtDistrict.Text = "";
                txtTinPassword.Text = "";
                alstState.SelId = 0;
                alstState.SelText = "";

                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
                alstCustomer.Items.Clear();


                // Fill_Opening handles its own errors, so a failure there does not stop the combo
                // lists below from being rebuilt.
                Fill_Opening();

                //  Combo for cmboIsparty
                cmboIsparty.Items.Clear();
                // Each combo list is cleared before items are added, so calling ClearControls
                // repeatedly does not duplicate entries. Each list defaults to its first item.
                cmboIsparty.Items.Add("Y");
                cmboIsparty.Items.Add("N");
                cmboIsparty.Text = cmboIsparty.Items[0].ToString();

                //--Combo for GST
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                cmbItemRateType.Items.Clear();
                cmbItemRateType.Items.Add("----");
                cmbItemRateType.Items.Add("Fixed");
                cmbItemRateType.Items.Add("FixedRev");
                cmbItemRateType.Items.Add("Per");
                cmbItemRateType.Text = cmbItemRateType.Items[0].ToString();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// ReadOpening returns one total and fills the other through its ref argument. The first
        /// total is shown as credit and the second as debit, and the difference is labelled with
        /// the larger side.
        /// </summary>
        public void Fill_Opening()
        {
            try
            {
                double d1 = 0;
                double d2 = 0;
                double d3 = 0;
                string sDif = "";

                d1 = Program.ObjAccountDL.ReadOpening(ref d2);

                // Equal totals fall into the else branch, but d3 is then 0, so no sign is shown.
                // For example, d1 = 150.456 and d2 = 100 give d3 = 50.456, displayed as "50.46
                // C".
                if (d1 > d2)
                {
                    d3 = d1 - d2;
                    sDif = "C";
                }
                else
                {
                    d3 = d2 - d1;
                    sDif = "D";
                }
                // The two totals are shown unrounded; only the difference is rounded to two
                // places.
                txtCredit.Text = d1.ToString();
                txtDebit.Text = d2.ToString();

                // A zero difference is shown as "0" with no C or D suffix.
                if (d3 != 0)
                    txtDifference.Text = System.Math.Round(d3, 2) + "  " + sDif;
                else
                    txtDifference.Text = d3.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
