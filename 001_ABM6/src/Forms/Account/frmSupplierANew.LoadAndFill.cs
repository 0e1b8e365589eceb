/*
 * Loads one supplier account into the supplier entry form and prepares the form's lists, combos
 * and input filters. The Load handler fills the fixed combo choices, clears the controls, loads
 * the agent and group lists and reads company INI flags. Fill_ControlsWithData then reads one
 * supplier record into the shared ObjSuplier field and copies its fields into the controls. It
 * relies on the group combo and the transport-list visibility already set by Load. The key-press
 * handlers restrict numeric entry, the lookup helpers fill the pop-up account lists, and each
 * method reports its own exceptions through a message box and the exception log.
 */
namespace ABM_6.Forms.Account
{
    using Weldano;
    using ABM6_Account;
    using ClassLibrary1;
    using ABM6_Item;
    using System;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Linq;
    using System.Media;
    using System.Windows.Forms.VisualStyles;
    using System.Xml.Serialization;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Web.Script.Serialization;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Data.OleDb;
    using System.Net.Mail;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using ABM_6.MDI;
    public partial class frmSupplierANew : Form
    {

        /// <summary>
        /// Reads the supplier with the given Id into the shared ObjSuplier field, then copies each
        /// master (AM_) and detail (AD_) field into its control. It also builds DispVal, a "name:
        /// value , " text of the main fields. Run it after the form's Load, because the group match
        /// and the transport branch depend on state that Load sets up. Any exception stops the copy
        /// at that point, so controls after the failing line keep their earlier contents.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                string DispVal = "";

                // The fetched record is kept in the form-level ObjSuplier field, so other members
                // of the form read the same object afterwards.
                ObjSuplier = Program.ObjAccountDL.ReadSupplier(Id);

                //Fill Controlls with Data 
                DispVal = DispVal + "AM_AccId: " + Convert.ToInt32(ObjSuplier.Id__AM_AccId).ToString() + " , ";
                // The Id is converted to Int64 for the textbox, while the DispVal line above
                // converts the same value to Int32.
                txtId.Text = (Convert.ToInt64(ObjSuplier.Id__AM_AccId)).ToString();     // Account ID

                DispVal = DispVal + "AM_AccName: " + ObjSuplier.Name__AM_AccName.ToString() + " , ";
                txtAccountName.Text = ObjSuplier.Name__AM_AccName.ToString();           // Account Name 

                DispVal = DispVal + "AM_AccCode: " + ObjSuplier.Code__AM_AccCode.ToString() + " , ";
                txtAccountCode.Text = ObjSuplier.Code__AM_AccCode.ToString();           // Account Code  

                DispVal = DispVal + "AM_AccAlias: " + ObjSuplier.DisplayName__AM_AccAlias.ToString() + " , ";
                txtDisplayName.Text = ObjSuplier.DisplayName__AM_AccAlias.ToString();   // Account Alias                         

                DispVal = DispVal + "AM_Opening: " + ObjSuplier.Opening__AM_Opening.ToString() + " , ";
                txtopeningBal.Text = ObjSuplier.Opening__AM_Opening.ToString();         // Account Opening                        

                // The brand is assigned directly without ToString, so a null brand leaves the
                // textbox empty instead of throwing.
                txtBrandName.Text = ObjSuplier.AccDetails.Brand__AD_Brand;

                DispVal = DispVal + "AM_OpeningSign: " + ObjSuplier.OpeningSign__AM_OpeningSign.ToString() + " , ";
                cmbSign.Text = ObjSuplier.OpeningSign__AM_OpeningSign.ToString();      // Opening Balance Sign

                // The group combo is matched by value rather than by text, so Fill_GroupCombo must
                // already have filled it. Every item is cast to AmisysItem, and when several items
                // share the value the last match wins.
                for (int i = 0; i < cmbUnderGrp.Items.Count; i++)
                {
                    AmisysItem oitem = new AmisysItem();
                    oitem = (AmisysItem)cmbUnderGrp.Items[i];

                    if (oitem.Value == ObjSuplier.GroupNo__AM_GrpNo)
                    {
                        cmbUnderGrp.Text = oitem.Text;
                    }
                }

                // Only the flag 'F' clears the opening-balance box; any other character, including
                // blank, checks it.
                if (ObjSuplier.OpeningFlag__AM_OpeningFlag == 'F')
                {
                    chkOppBalance.Checked = false;
                }
                else
                {
                    chkOppBalance.Checked = true;
                }
                
                txtWhatsappNo.Text = ObjSuplier.WhatsappNo__AM_WhatsappNo.ToString();

                // Commission is copied only when present; otherwise the textbox keeps whatever
                // ClearControls or an earlier fill left there.
                if (ObjSuplier.AccDetails.Comm__AD_Comm != null)
                {

                    txtcommPer.Text = ObjSuplier.AccDetails.Comm__AD_Comm.ToString();       // commision

                }

                DispVal = DispVal + "AM_Remarks: " + ObjSuplier.Remarks__AM_Remarks.ToString() + " , ";
                txtRemarks.Text = ObjSuplier.Remarks__AM_Remarks.ToString();                        // Account Remarks                            

                DispVal = DispVal + "AD_CtPerson1: " + ObjSuplier.AccDetails.ContactPerson1__AD_CtPerson1.ToString() + " , ";
                txtCtPerson1.Text = ObjSuplier.AccDetails.ContactPerson1__AD_CtPerson1.ToString();      // ContactPerson1

                DispVal = DispVal + "AD_CtPerson2: " + ObjSuplier.AccDetails.ContactPerson2__AD_CtPerson2.ToString() + " , ";
                txtCtPerson2.Text = ObjSuplier.AccDetails.ContactPerson2__AD_CtPerson2.ToString();      // ContactPerson2

                txtCtPerson3.Text = ObjSuplier.AccDetails.ContactPerson3__AD_CtPerson3.ToString();      // ContactPerson3

                // The fourth and fifth contact person and mobile fields map to the controls
                // numbered 9 and 10, not 4 and 5.
                txtCtPerson9.Text = ObjSuplier.AccDetails.ContactPerson4__AD_CtPerson4.ToString();      // ContactPerson

                txtCtPerson10.Text = ObjSuplier.AccDetails.ContactPerson5__AD_CtPerson5.ToString();      // ContactPerson

                txtCtMob1.Text = ObjSuplier.AccDetails.CtMob1__AD_CtMob1.ToString();                    // ContactMobile1          

                txtCtMob2.Text = ObjSuplier.AccDetails.CtMob2__AD_CtMob2.ToString();                    // ContactMobile2          

                txtCtMob3.Text = ObjSuplier.AccDetails.CtMob3__AD_CtMob3.ToString();                    // ContactMobile3          
                txtCtMob9.Text = ObjSuplier.AccDetails.CtMob4__AD_CtMob4.ToString();                    // ContactMobile          
                txtCtMob10.Text = ObjSuplier.AccDetails.CtMob5__AD_CtMob5.ToString();                    // ContactMobile          

                txtBankName.Text = ObjSuplier.AccDetails.BankName__AD_BankName.ToString();              // Bank name  

                txtBranchName.Text = ObjSuplier.AccDetails.BranchName__AD_BranchName.ToString();        // Branch name     

                txtIFCSCode.Text = ObjSuplier.AccDetails.IFCSCode__AD_IFCSCode.ToString();        // IFSC Code     

                cmbCommtype.Text = ObjSuplier.AccDetails.CommType__AD_CommType.ToString();              // commision Type 

                // Each contact checkbox is checked only for the exact character 'T'; every other
                // value unchecks it.
                if (ObjSuplier.AccDetails.CtChk1__AD_CtChk1 == 'T')
                {
                    chk1.Checked = true;
                }
                else
                {
                    chk1.Checked = false;
                }

                // This flag is compared as a string after ToString, unlike the char comparisons
                // used for the contact checkboxes.
                if (ObjSuplier.AccDetails.BlackCustFlag__AD_BlackCustFlag.ToString() == "T")
                {
                    chkBlackListedCust.Checked = true;
                }                                               // Black Listed Customer   
                else
                {
                    chkBlackListedCust.Checked = false;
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

                txtBankAccNum.Text = ObjSuplier.AccDetails.BankAcNum__AD_BankACnum.ToString();         // BankAccountNumber
                txtDiscount.Text = ObjSuplier.AccDetails.Discount__AD_Discount.ToString();             // Discount
                // The stored printing address is loaded as saved; printingAddress can later
                // rebuild it from the address controls.
                txtprintingadd.Text = ObjSuplier.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();             // Printing Address

                DispVal = DispVal + "AD_Address1: " + ObjSuplier.AccDetails.Address1__AD_Address1.ToString() + " , ";
                txtAddress1.Text = ObjSuplier.AccDetails.Address1__AD_Address1.ToString();          // Address line 1     
       
                DispVal = DispVal + "AD_Address2: " + ObjSuplier.AccDetails.Address2__AD_Address2.ToString() + " , ";
                txtAddress2.Text = ObjSuplier.AccDetails.Address2__AD_Address2.ToString();          // Address line 2    

                DispVal = DispVal + "AD_Address3: " + ObjSuplier.AccDetails.Address3__AD_Address3.ToString() + " , ";
                txtAddress3.Text = ObjSuplier.AccDetails.Address3__AD_Address3.ToString();          // Address line 3     

                DispVal = DispVal + "AD_Area: " + ObjSuplier.AccDetails.Area__AD_Area.ToString() + " , ";
                txtArea.Text = ObjSuplier.AccDetails.Area__AD_Area.ToString();          // Area          

                DispVal = DispVal + "AD_City: " + ObjSuplier.AccDetails.City__AD_City.ToString() + " , ";
                txtCity.Text = ObjSuplier.AccDetails.City__AD_City.ToString();          // City 

                DispVal = DispVal + "AD_Pin: " + ObjSuplier.AccDetails.PinCode__AD_Pin.ToString() + " , ";
                // The PIN goes in as text; txtPinCode_KeyPress only filters keystrokes, so stored
                // values are shown unchanged.
                txtPinCode.Text = ObjSuplier.AccDetails.PinCode__AD_Pin.ToString( );          // Pincode
             
                txtPymtTerms.Text = ObjSuplier.AccDetails.creditDays__AD_CreditDays.ToString();   // Payment Terms

                DispVal = DispVal + "AD_State: " + ObjSuplier.AccDetails.State__AD_State.ToString() + " , ";
                txtState.Text = ObjSuplier.AccDetails.State__AD_State.ToString();          // State

                DispVal = DispVal + "AD_Mobile1: " + ObjSuplier.AccDetails.Mobile1__AD_Mobile1.ToString() + " , ";
                txtMobileNo.Text = ObjSuplier.AccDetails.Mobile1__AD_Mobile1.ToString();          // Mobile No     

                DispVal = DispVal + "AD_Phone_O1: " + ObjSuplier.AccDetails.Phone01__AD_Phone_O1.ToString() + " , ";
                txtOfficeNo.Text = ObjSuplier.AccDetails.Phone01__AD_Phone_O1.ToString();          // Office No          

                DispVal = DispVal + "AD_Phone_R: " + ObjSuplier.AccDetails.PhoneR__AD_Phone_R.ToString() + " , ";
                txtResidenceNo.Text = ObjSuplier.AccDetails.PhoneR__AD_Phone_R.ToString();          // Residence No                           

                DispVal = DispVal + "AD_Fax: " + ObjSuplier.AccDetails.Fax__AD_Fax.ToString() + " , ";
                txtFax.Text = ObjSuplier.AccDetails.Fax__AD_Fax.ToString();          // Fax                

                DispVal = DispVal + "AD_Email: " + ObjSuplier.AccDetails.Email__AD_Email.ToString() + " , ";
                txtEmail.Text = ObjSuplier.AccDetails.Email__AD_Email.ToString();          // Email             

                // Load makes alstTransport visible only when the INI TransportFlag is "T". In that
                // mode both the name and the id are set on the list, otherwise only the name goes
                // into the plain textbox.
                if (alstTransport.Visible == true)
                {
                    alstTransport.SelText = ObjSuplier.AccDetails.Transport__AD_Transport;
                    // The transport id goes through ToString and Convert.ToInt32, so a non-numeric
                    // stored value throws here and ends the fill.
                    alstTransport.SelId = Convert.ToInt32(ObjSuplier.AccDetails.TransportId__AD_TransportId.ToString());
                }
                else
                {
                    txtTransport.Text = ObjSuplier.AccDetails.Transport__AD_Transport.ToString();          // Transport               

                }


                DispVal = DispVal + "AD_CSTNo: " + ObjSuplier.AccDetails.CstNo__AD_CSTNo.ToString() + " , ";
                txtCSTNo.Text = ObjSuplier.AccDetails.CstNo__AD_CSTNo.ToString();          // CST No 

                // The MSME number is read from the SGSTNo field, and the line below reads the MSME
                // Yes/No choice from IGSTNo.
                txtMSMEno.Text = ObjSuplier.AccDetails.SGSTNo__AD_SGSTNo.ToString();          // MSME  

                //MSME Yes/No
                cmbMSME.Text = ObjSuplier.AccDetails.IGSTNo__AD_IGSTNo.ToString();
                
                DispVal = DispVal + "AD_TinNo: " + ObjSuplier.AccDetails.TinNo__AD_TinNo.ToString() + " , ";
                txtTINNo.Text = ObjSuplier.AccDetails.TinNo__AD_TinNo.ToString();          // Tin No 
                txtIncomeTax.Text = ObjSuplier.AccDetails.PanNo__AD_PANNo.ToString();          // Income Tax

                // The GST state list receives only its text here; no id is set on it.
                alstState.SelText = ObjSuplier.AccDetails.GState__AD_GState;
                txtGStateCode.Text = ObjSuplier.AccDetails.GStateCode__AD_GStateCode;
                txtcgstNo.Text = ObjSuplier.AccDetails.CGSTNo__AD_CGSTNo.ToString();
                cmbRegisterd.Text = ObjSuplier.AccDetails.GSTType__AD_GSTType.ToString();
                chkIsIGST.Checked = ObjSuplier.AccDetails.IsExportIGST__AD_IsExportIGST;

                txtAadharNo.Text = ObjSuplier.AccDetails.AadharNo__AD_AadharNo.ToString();

                // The agent id is parsed from its string form with int.Parse. This overwrites the
                // default agent that alstSupplierAgent_ShowList preselected during Load.
                DispVal = DispVal + "AD_AgentId1: " + int.Parse(ObjSuplier.AccDetails.AgentId1__AD_AgentId1.ToString()) + " , ";
                alstSupplierAgent.SelId = int.Parse(ObjSuplier.AccDetails.AgentId1__AD_AgentId1.ToString());

                DispVal = DispVal + "AgentName1: " + ObjSuplier.AccDetails.AgentName1.ToString() + " , ";
                alstSupplierAgent.SelText = ObjSuplier.AccDetails.AgentName1.ToString();

                DispVal = DispVal + "AD_ShowInAll: " + ObjSuplier.AccDetails.ShowAll__AD_ShowInAll.ToString() + " , ";
                cmbAllvouchers.Text = ObjSuplier.AccDetails.ShowAll__AD_ShowInAll.ToString();      // Show In All voucher

                // When MainParty is null the combo keeps its current text, so
                // cmboIsparty_SelectedIndexChanged may leave alstParty in its earlier enabled
                // state.
                if (ObjSuplier.AccDetails.MainParty__AD_MainParty != null)
                {
                    DispVal = DispVal + "AD_MainParty: " + ObjSuplier.AccDetails.MainParty__AD_MainParty.ToString() + " , ";
                    cmboIsparty.Text = ObjSuplier.AccDetails.MainParty__AD_MainParty.ToString();
                }

                DispVal = DispVal + "AD_PartyId: " + int.Parse(ObjSuplier.AccDetails.PartyId__AD_PartyId.ToString()) + " , ";
                alstParty.SelId = int.Parse(ObjSuplier.AccDetails.PartyId__AD_PartyId.ToString());
                alstParty.SelText = ObjSuplier.AccDetails.PartName;

                // These two controls receive the same fourth and fifth contact-person values
                // already put into txtCtPerson9 and txtCtPerson10.
                txtCtPerson4.Text = ObjSuplier.AccDetails.ContactPerson4__AD_CtPerson4.ToString();
                txtCategory.Text = ObjSuplier.AccDetails.ContactPerson5__AD_CtPerson5.ToString();

                // Only 'N' and 'Y' set the TDS combo; any other flag leaves its existing text in
                // place.
                if (ObjSuplier.AccDetails.TDSFlag__AD_TDSFlag == 'N')
                {
                    cmbTDSType.Text = "No";
                }

                if (ObjSuplier.AccDetails.TDSFlag__AD_TDSFlag == 'Y')
                {
                    cmbTDSType.Text = "Yes";
                }

                txtTdsPer.Text = ObjSuplier.AccDetails.TDSPer__AD_TDSPer.ToString();

                txtAccountName.Focus();

                //Dont Allow to change Account Opening Balance account other than Current Year
                if (ObjSuplier.Year__AM_Year.ToString() != Program.CurrentYear.ToString())
                {
                    txtopeningBal.Enabled = false;
                    cmbSign.Enabled = false;
                    chkOppBalance.Enabled = false;
                    btnOpening.Enabled = false;
                }

                // SaveFlag "View" makes the form read-only by disabling the whole work group box
                // and Save. Any other mode enables both.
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
                // source". It is shown to the user and written to the exception log, and the
                // exception is not rethrown, so the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the printing address from the address controls and writes it into txtprintingadd.
        /// Empty parts are skipped, and the separators depend on which neighbours are present.
        /// </summary>
        public void printingAddress()
        {
            try
            {
                // There are seven slots, one per address part. Empty strings skip their slot,
                // which stays null, and null elements add nothing when concatenated.
                string[] prAd = new string[7];  //added for print

                if (txtAddress1.Text != "")
                {
                    // Each of the three address lines ends with a newline, so each one prints on
                    // its own line.
                    prAd[0] = txtAddress1.Text.ToString() + Environment.NewLine;
                }

                if (txtAddress2.Text != "")
                {
                    prAd[1] = txtAddress2.Text.ToString() + Environment.NewLine;  // added 04.07.2016 for printing address 
                }

                if (txtAddress3.Text != "")
                {
                    prAd[2] = txtAddress3.Text.ToString() + Environment.NewLine;
                }

                if (txtCity.Text != "")
                {
                    prAd[4] = txtCity.Text.ToString();
                }
              
                // The PIN gets a leading " , " only when a city precedes it. For example, city
                // "Town" and PIN "400001" give "Town , 400001", and the PIN alone gives "400001".
                if (txtPinCode.Text != "")
                {
                    if (txtCity.Text.ToString().Length > 0)
                    {
                        prAd[5] = " , " + txtPinCode.Text.ToString();
                    }
                    else
                    {
                        prAd[5] = txtPinCode.Text.ToString();
                    }
                }

                if (txtState.Text != "")
                {
                    // The state is prefixed with " , " when either a city or a PIN comes before
                    // it, so a lone state has no leading comma.
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0)
                    {
                        prAd[6] = " , " + txtState.Text.ToString();
                    }
                    else
                    {
                        prAd[6] = txtState.Text.ToString();
                    }
                }
                // With Address1 "12 Main Rd", empty Address2 and Address3, city "Town", PIN
                // "400001" and no state, this yields "12 Main Rd" + newline + "Town , 400001".
                string printdData = prAd[0] + prAd[1] + prAd[2] + prAd[3] + prAd[4] + prAd[5] + prAd[6]; // converted array into string
                txtprintingadd.Text = printdData.ToString();                                                        // added 04.07.2016 for printing address 

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the form when it is first shown: window state, theme and user rights, the fixed
        /// combo choices, cleared controls, then the agent list, the group combo and the INI-driven
        /// visibility. Fill_ControlsWithData depends on the group combo and transport visibility
        /// set here.
        /// </summary>
        private void frmSupplierANew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The form opens maximised, and the theme and user-rights status are applied to
                // its controls before any data is loaded.
                WindowState = FormWindowState.Maximized;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Assigning btnCancel as CancelButton lets the Escape key trigger that button.
                CancelButton = btnCancel;
                // The INI lookup uses "T" as its default, so a missing key reads as "T".
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "chkUpdateAgent", "T") == "T")
                {
                    chkUpdateAgent.Visible = false;
                }
                else
                {
                    chkUpdateAgent.Visible = false;
                }

                txtAccountName.Focus();

                // Each fixed combo is cleared before its items are added, so running Load again
                // does not duplicate the choices.
                cmboIsparty.Items.Clear();
                cmboIsparty.Items.Add("Y");
                cmboIsparty.Items.Add("N");

                cmbSign.Items.Clear();
                cmbSign.Items.Add("C");
                cmbSign.Items.Add("D");

                cmbAllvouchers.Items.Clear();
                cmbAllvouchers.Items.Add("Y");
                cmbAllvouchers.Items.Add("N");

                cmbTDSType.Items.Clear();
                cmbTDSType.Items.Add("No");
                cmbTDSType.Items.Add("Yes");

                //commision Type
                cmbCommtype.Items.Clear();
                // The "-----" entry at index 0 serves as the default commission type set just
                // below.
                cmbCommtype.Items.Add("-----");
                cmbCommtype.Items.Add("Hand To Hand");
                cmbCommtype.Items.Add("Monthly");
                cmbCommtype.Items.Add("Quarterly");
                cmbCommtype.Items.Add("Half Yearly");
                cmbCommtype.Items.Add("Yearly");

                cmbCommtype.Text = cmbCommtype.Items[0].ToString();

                //Added with GST Parameter : 28.sep.2019
                cmbMSME.Items.Clear();
                cmbMSME.Items.Add("Yes");
                cmbMSME.Items.Add("No");
                // MSME defaults to "No" (index 1) until a loaded record overrides it.
                cmbMSME.Text = cmbMSME.Items[1].ToString();

                // Controls are cleared first, and then the agent list preselects the default
                // agent, so the clearing does not wipe that default.
                ClearControls();
                alstSupplierAgent_ShowList();
                Fill_GroupCombo();

                

                // Here the default is "F", so the transport pop-up list is hidden unless the
                // company INI sets TransportFlag to "T". The plain transport textbox is used
                // otherwise.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "TransportFlag", "F") == "T")
                {
                    alstTransport.Visible = true;
                }
                else
                {
                    alstTransport.Visible = false;
                }

                txtAccountName.Focus();
                chkUpdateAgent.Enabled = false;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // The debit, credit and difference labels and boxes are hidden on every load.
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
        /// Enter (13) is turned into a Tab keystroke, so it moves focus to the next control. Escape
        /// (27) reassigns CancelButton to btnCancel.
        /// </summary>
        private void frmSupplierANew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    CancelButton = btnCancel;
                }
                else if (e.KeyChar == 13)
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
        /// Lets only digits, backspace (char 8) and a single decimal point into the opening
        /// balance. Once the text already contains '.', a second '.' is rejected, so "12.5"
        /// followed by '.' stays "12.5". A minus sign is never accepted; the debit or credit side
        /// comes from cmbSign.
        /// </summary>
        private void txtopeningBal_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtopeningBal.Text.Contains('.'))
                {
                    // Setting e.Handled to true discards the key before the textbox sees it.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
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
        /// Writes a form-log entry each time the form becomes the active window. It does not reload
        /// any data.
        /// </summary>
        private void frmSupplierANew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Positions and sizes the agent pop-up relative to the work group box and loads every
        /// account in the supplier-agent group. It preselects the company default agent
        /// Program.oGlobal.SupAgentAcc.
        /// </summary>
        private void alstSupplierAgent_ShowList()
        {
            try
            {
                // The list opens 635 pixels right of the group box and 5 pixels above it, at 300
                // by 350 pixels.
                alstSupplierAgent.X_Axis = gbWork.Location.X + 635;
                alstSupplierAgent.Y_Axis = gbWork.Location.Y - 5;
                alstSupplierAgent.W_Width = 300;
                alstSupplierAgent.H_Height = 350;

                alstSupplierAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());

                // Every item is checked, so if the default account appears more than once the last
                // match stays selected; if it is absent, nothing is preselected.
                for (int i = 0; i < alstSupplierAgent.Items.Count; i++)
                {
                    if (alstSupplierAgent.Items[i].Value == Program.oGlobal.SupAgentAcc)
                    {
                        alstSupplierAgent.SelectedItem = alstSupplierAgent.Items[i];
                        // SelectedItem, SelId and SelText are all set, so whichever one other code
                        // reads matches the default agent.
                        alstSupplierAgent.SelId = Convert.ToInt32(alstSupplierAgent.Items[i].Value);
                        alstSupplierAgent.SelText = alstSupplierAgent.Items[i].Text;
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
        /// A main party ("Y") needs no parent party, so the party list is disabled. Any other text,
        /// including blank, enables it.
        /// </summary>
        private void cmboIsparty_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmboIsparty.Text == "Y")
                {
                    alstParty.Enabled = false;
                }
                else
                {
                    alstParty.Enabled = true;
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
        /// Fills the parent-party pop-up with the main-party accounts of the supplier group, as
        /// name/id AmisysItem pairs. It sits 55 pixels lower than the agent list and has the same
        /// size.
        /// </summary>
        private void alstParty_ShowList()
        {
            try
            {
                alstParty.X_Axis = gbWork.Location.X + 635;
                alstParty.Y_Axis = gbWork.Location.Y + 50;
                alstParty.W_Width = 300;
                alstParty.H_Height = 350;

                List<Account> tempAccountlist = new List<Account>();
                tempAccountlist = Program.ObjAccountDL.ReadMainPartyAccount(Program.oGlobal.GrpSupplier.ToString());

                // The items are cleared before refilling, so repeated calls do not add duplicate
                // parties.
                alstParty.Items.Clear();
                for (int i = 0; i < tempAccountlist.Count; i++)
                    alstParty.Items.Add(new AmisysItem(tempAccountlist[i].Name__AM_AccName, tempAccountlist[i].Id__AM_AccId));
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the generic keyword list dialog on keyword list 3 and copies the chosen entry's
        /// text into the area box.
        /// </summary>
        private void btnArea_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem oItem;
                frmList fLS = new frmList();
                fLS.strKeyCode = "Area";
                fLS.intKeyNo = 3; //Country, State, City, Area

                List<Keyword> ls = new List<Keyword>();
                // Each keyword becomes an AmisysItem holding the keyword text and its group
                // number, in the order FillList returns them.
                ls = Program.ObjKeywordDL.FillList(3);
                List<AmisysItem> ls1 = new List<AmisysItem>();
                for (int i = 0; i < ls.Count; i++)
                {
                    ls1.Add(new AmisysItem(ls[i].KeyValue__Z_KeyValue, ls[i].GrpNo__Z_GrpNo));
                }
                fLS.Myitems = ls1;

                fLS.X_Axis = 200;
                fLS.Y_Axis = 0;
                fLS.W_Width = 330;
                fLS.H_Height = 350;

                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen.
                fLS.ShowDialog();

                oItem = fLS.SelItem;

                txtArea.Text = oItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the same filter as the opening balance: digits, backspace and at most one '.'.
        /// Other characters, such as spaces or letters, are rejected as they are typed.
        /// </summary>
        private void txtPinCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPinCode.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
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
        /// Leaving the remarks box always sends focus to the first contact person, whichever
        /// control the user moved to.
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
    }
}
