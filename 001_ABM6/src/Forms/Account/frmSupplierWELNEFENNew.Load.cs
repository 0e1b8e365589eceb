/*
 * Loads one supplier account into an edit form and prepares the form's pick lists and input
 * filters. The Load handler fills the fixed combo choices, clears the controls, loads the
 * supplier-agent list and the group combo, and shows the transport list or a plain text box
 * depending on a company INI setting. Fill_ControlsWithData then reads the supplier by id and
 * copies each stored field into its control, turning single-character flags into checkbox states.
 * It must run after Load, because it matches the group against cmbUnderGrp's items and picks the
 * transport control by alstTransport.Visible, and both are set there. printingAddress builds the
 * multi-line print address from the address fields, and the key handlers limit typing in numeric
 * boxes and turn Enter into Tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Linq.Expressions;

using MySql.Data.MySqlClient;
using Weldano;
using ObbeNix;
using ABM_6.MDI;
using ABM6_Account;
using LorraTor;
using ABM6_Item;
using ABM6_Quote;
using ABM6_Complaint;
using ABM6_Invoice;
using IxveRix;
using ABM6_Reference;
using ABM6_Voucher;
using ABM6_Reports;

namespace ABM_6.Forms.Account
{
    public partial class frmSupplierWELNEFENNew : Form
    {
        /// <summary>
        /// Holds the supplier currently shown in the form. It starts as an empty Supplier built for
        /// the supplier group, and Fill_ControlsWithData replaces it with the record it reads.
        /// </summary>
        public Supplier ObjSuplier = new Supplier(Program.oGlobal.GrpSupplier);
        /// <summary>
        /// Reads the supplier with the given account id and copies its master fields (AM_) and
        /// detail fields (AccDetails, AD_) into the form's controls, one after another. Str
        /// collects "field: value" pairs as it goes. Any exception goes to the catch block, so
        /// controls after the failing line keep whatever they showed before.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                string Str = "";
                int i;
                // Every later line reads from this freshly read object. If a string field comes
                // back null, its ToString() throws, the message box appears, and the rest of the
                // controls are left unfilled.
                ObjSuplier = Program.ObjAccountDL.ReadSupplier(Id);

                // The id is converted to Int32 for Str but to Int64 for the text box.
                Str = Str + "AM_AccId: " + Convert.ToInt32(ObjSuplier.Id__AM_AccId) + " , ";
                txtId.Text = Convert.ToInt64(ObjSuplier.Id__AM_AccId).ToString();

                Str = Str + "AM_AccName: " + ObjSuplier.Name__AM_AccName.ToString() + " , ";
                txtAccountName.Text = ObjSuplier.Name__AM_AccName.ToString();

                Str = Str + "AM_AccCode: " + ObjSuplier.Code__AM_AccCode.ToString() + " , ";
                txtAccountCode.Text = ObjSuplier.Code__AM_AccCode.ToString();

                Str = Str + "AM_AccAlias: " + ObjSuplier.DisplayName__AM_AccAlias.ToString() + " , ";
                txtDisplayName.Text = ObjSuplier.DisplayName__AM_AccAlias.ToString();

                Str = Str + "AM_Opening: " + ObjSuplier.Opening__AM_Opening.ToString() + " , ";
                txtopeningBal.Text = ObjSuplier.Opening__AM_Opening.ToString();

                txtBrandName.Text = ObjSuplier.AccDetails.Brand__AD_Brand;

                Str = Str + "AM_OpeningSign: " + ObjSuplier.OpeningSign__AM_OpeningSign.ToString() + " , ";
                cmbSign.Text = ObjSuplier.OpeningSign__AM_OpeningSign.ToString();

                //cmdUnderGrp
                for (i = 0; i < cmbUnderGrp.Items.Count; i++)
                {
                    // The new AmisysItem is replaced at once by the cast item. The cast assumes
                    // every entry in cmbUnderGrp is an AmisysItem, as Fill_GroupCombo supplies
                    // them.
                    AmisysItem AI = new AmisysItem();
                    AI = (AmisysItem)cmbUnderGrp.Items[i];
                    // The loop has no break, so if several items share the group number, the last
                    // one sets the text. If none match, cmbUnderGrp keeps its current text.
                    if (AI.Value == ObjSuplier.GroupNo__AM_GrpNo)
                    {
                        cmbUnderGrp.Text = AI.Text;
                    }
                }

                //OpeningFlag
                if (ObjSuplier.OpeningFlag__AM_OpeningFlag == 'F')
                {
                    // Only an exact 'F' clears the box. Any other character, including 'T' or a
                    // blank, leaves it checked.
                    chkOppBalance.Checked = false;
                }
                else
                {
                    chkOppBalance.Checked = true;
                }

                txtWhatsappNo.Text = ObjSuplier.WhatsappNo__AM_WhatsappNo.ToString();

                // A null commission leaves txtcommPer as it was, which after Load is whatever
                // ClearControls left there.
                if (ObjSuplier.AccDetails.Comm__AD_Comm!=null)
                {
                    txtcommPer.Text = ObjSuplier.AccDetails.Comm__AD_Comm.ToString();
                }
                

                Str = Str + "AM_Remarks: " + ObjSuplier.Remarks__AM_Remarks.ToString() + " , ";
                txtRemarks.Text = ObjSuplier.Remarks__AM_Remarks.ToString();

                Str = Str + "AD_CtPerson1: " + ObjSuplier.AccDetails.ContactPerson1__AD_CtPerson1.ToString() + " , ";
                txtCtPerson1.Text = ObjSuplier.AccDetails.ContactPerson1__AD_CtPerson1.ToString();

                Str = Str + "AD_CtPerson2: " + ObjSuplier.AccDetails.ContactPerson2__AD_CtPerson2.ToString() + " , ";
                txtCtPerson2.Text = ObjSuplier.AccDetails.ContactPerson2__AD_CtPerson2.ToString();

                // The fourth and fifth contact persons and mobiles go into the boxes numbered 9
                // and 10, not 4 and 5.
                txtCtPerson3.Text = ObjSuplier.AccDetails.ContactPerson3__AD_CtPerson3.ToString();
                txtCtPerson9.Text = ObjSuplier.AccDetails.ContactPerson4__AD_CtPerson4.ToString();
                txtCtPerson10.Text = ObjSuplier.AccDetails.ContactPerson5__AD_CtPerson5.ToString();

                txtCtMob1.Text = ObjSuplier.AccDetails.CtMob1__AD_CtMob1.ToString();
                txtCtMob2.Text = ObjSuplier.AccDetails.CtMob2__AD_CtMob2.ToString();
                txtCtMob3.Text = ObjSuplier.AccDetails.CtMob3__AD_CtMob3.ToString();
                txtCtMob9.Text = ObjSuplier.AccDetails.CtMob4__AD_CtMob4.ToString();
                txtCtMob10.Text = ObjSuplier.AccDetails.CtMob5__AD_CtMob5.ToString();

                txtBankName.Text = ObjSuplier.AccDetails.BankName__AD_BankName.ToString();
                txtBranchName.Text = ObjSuplier.AccDetails.BranchName__AD_BranchName.ToString();
                txtIFCSCode.Text = ObjSuplier.AccDetails.IFCSCode__AD_IFCSCode.ToString();
                // Setting Text on the combo shows the stored commission type even if it is not one
                // of the six entries that Load adds.
                cmbCommtype.Text = ObjSuplier.AccDetails.CommType__AD_CommType.ToString();



                // Each contact checkbox is set only by an exact uppercase 'T'; 't' or any other
                // value unchecks it. The blacklist flag below is compared as the string "T" after
                // ToString().
                if (ObjSuplier.AccDetails.CtChk1__AD_CtChk1 == 'T')
                {
                    chk1.Checked = true;
                }
                else
                {
                    chk1.Checked = false;
                }

                if (ObjSuplier.AccDetails.BlackCustFlag__AD_BlackCustFlag.ToString() == "T")
                {
                    chkBlackListedCust.Checked = true;
                }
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

                txtBankAccNum.Text = ObjSuplier.AccDetails.BankAcNum__AD_BankACnum.ToString();
                txtDiscount.Text = ObjSuplier.AccDetails.Discount__AD_Discount.ToString();

                txtprintingadd.Text = ObjSuplier.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();

                Str = Str + "AD_Address1: " + ObjSuplier.AccDetails.Address1__AD_Address1.ToString() + " , ";
                txtAddress1.Text = ObjSuplier.AccDetails.Address1__AD_Address1.ToString();

                Str = Str + "AD_Address2: " + ObjSuplier.AccDetails.Address2__AD_Address2.ToString() + " , ";
                txtAddress2.Text = ObjSuplier.AccDetails.Address2__AD_Address2.ToString();

                Str = Str + "AD_Address3: " + ObjSuplier.AccDetails.Address3__AD_Address3.ToString() + " , ";
                txtAddress3.Text = ObjSuplier.AccDetails.Address3__AD_Address3.ToString();

                Str = Str + "AD_Area: " + ObjSuplier.AccDetails.Area__AD_Area.ToString() + " , ";
                txtArea.Text = ObjSuplier.AccDetails.Area__AD_Area.ToString();

                Str = Str + "AD_City: " + ObjSuplier.AccDetails.City__AD_City.ToString() + " , ";
                txtCity.Text = ObjSuplier.AccDetails.City__AD_City.ToString();

                Str = Str + "AD_Pin: " + ObjSuplier.AccDetails.PinCode__AD_Pin.ToString() + " , ";
                txtPinCode.Text = ObjSuplier.AccDetails.PinCode__AD_Pin.ToString();

                txtPymtTerms.Text = ObjSuplier.AccDetails.creditDays__AD_CreditDays.ToString();

                Str = Str + "AD_State: " + ObjSuplier.AccDetails.State__AD_State.ToString() + " , ";
                txtState.Text = ObjSuplier.AccDetails.State__AD_State.ToString();

                Str = Str + "AD_Mobile1: " + ObjSuplier.AccDetails.Mobile1__AD_Mobile1.ToString() + " , ";
                txtMobileNo.Text = ObjSuplier.AccDetails.Mobile1__AD_Mobile1.ToString();

                Str = Str + "AD_Phone_O1: " + ObjSuplier.AccDetails.Phone01__AD_Phone_O1.ToString() + " , ";
                txtOfficeNo.Text = ObjSuplier.AccDetails.Phone01__AD_Phone_O1.ToString();

                Str = Str + "AD_Phone_R: " + ObjSuplier.AccDetails.PhoneR__AD_Phone_R.ToString() + " , ";
                txtResidenceNo.Text = ObjSuplier.AccDetails.PhoneR__AD_Phone_R.ToString();

                Str = Str + "AD_Fax: " + ObjSuplier.AccDetails.Fax__AD_Fax.ToString() + " , ";
                txtFax.Text = ObjSuplier.AccDetails.Fax__AD_Fax.ToString();

                Str = Str + "AD_Email: " + ObjSuplier.AccDetails.Email__AD_Email.ToString() + " , ";
                txtEmail.Text = ObjSuplier.AccDetails.Email__AD_Email.ToString();

                // alstTransport.Visible comes from the TransportFlag INI key read in Load. With
                // the list on, both the name and the numeric id are restored. A transport id that
                // is not an integer string throws FormatException into the catch. With the list
                // off, only the name goes to txtTransport.
                if (alstTransport.Visible == true)
                {
                    alstTransport.SelText = ObjSuplier.AccDetails.Transport__AD_Transport;
                    alstTransport.SelId = Convert.ToInt32(ObjSuplier.AccDetails.TransportId__AD_TransportId.ToString());
                }
                else
                {
                    txtTransport.Text = ObjSuplier.AccDetails.Transport__AD_Transport.ToString();
                }

                Str = Str + "AD_CSTNo: " + ObjSuplier.AccDetails.CstNo__AD_CSTNo.ToString() + " , ";
                txtCSTNo.Text = ObjSuplier.AccDetails.CstNo__AD_CSTNo.ToString();

                // The two MSME controls are filled from the stored SGST and IGST number fields.
                txtMSMEno.Text = ObjSuplier.AccDetails.SGSTNo__AD_SGSTNo.ToString();
                cmbMSME.Text = ObjSuplier.AccDetails.IGSTNo__AD_IGSTNo.ToString();


                Str = Str + "AD_TinNo: " + ObjSuplier.AccDetails.TinNo__AD_TinNo.ToString() + " , ";
                txtTINNo.Text = ObjSuplier.AccDetails.TinNo__AD_TinNo.ToString();

                txtIncomeTax.Text = ObjSuplier.AccDetails.PanNo__AD_PANNo.ToString();
                // alstState receives only the state text, with no id, while the GST state code
                // goes to its own box.
                alstState.SelText = ObjSuplier.AccDetails.GState__AD_GState;
                txtGStateCode.Text = ObjSuplier.AccDetails.GStateCode__AD_GStateCode;
                txtcgstNo.Text = ObjSuplier.AccDetails.CGSTNo__AD_CGSTNo.ToString();
                cmbRegisterd.Text = ObjSuplier.AccDetails.GSTType__AD_GSTType.ToString();
                chkIsIGST.Checked = ObjSuplier.AccDetails.IsExportIGST__AD_IsExportIGST;
                txtAadharNo.Text = ObjSuplier.AccDetails.AadharNo__AD_AadharNo.ToString();

                // int.Parse needs the agent id to be plain integer text. Anything else, such as an
                // empty string, throws, and the controls from here down are not filled.
                Str = Str + "AD_AgentId1: " + int.Parse(ObjSuplier.AccDetails.AgentId1__AD_AgentId1.ToString()) + " , ";
                // Restoring the record's agent here overrides the default agent that
                // alstSupplierAgent_ShowList preselected during Load.
                alstSupplierAgent.SelId = int.Parse(ObjSuplier.AccDetails.AgentId1__AD_AgentId1.ToString());

                Str = Str + "AgentName1: " + ObjSuplier.AccDetails.AgentName1.ToString() + " , ";
                alstSupplierAgent.SelText = ObjSuplier.AccDetails.AgentName1.ToString();

                Str = Str + "AD_ShowInAll: " + ObjSuplier.AccDetails.ShowAll__AD_ShowInAll.ToString() + " , ";
                cmbAllvouchers.Text = ObjSuplier.AccDetails.ShowAll__AD_ShowInAll.ToString();


                // A null main-party value leaves cmboIsparty on its previous text instead of
                // failing on ToString().
                if (ObjSuplier.AccDetails.MainParty__AD_MainParty != null)
                {
                    Str = Str + "AD_MainParty: " + ObjSuplier.AccDetails.MainParty__AD_MainParty.ToString() + " , ";
                    cmboIsparty.Text = ObjSuplier.AccDetails.MainParty__AD_MainParty;
                }

                // The party is restored by id and by name. The same int.Parse rule as the agent id
                // applies, so a non-integer stored id stops filling here.
                Str = Str + "AD_PartyId: " + int.Parse(ObjSuplier.AccDetails.PartyId__AD_PartyId.ToString()) + " , ";
                alstParty.SelId = int.Parse(ObjSuplier.AccDetails.PartyId__AD_PartyId.ToString());
                alstParty.SelText = ObjSuplier.AccDetails.PartName;
                // These two boxes show the same stored fourth and fifth contact values that
                // already went into txtCtPerson9 and txtCtPerson10 above.
                txtCtPerson4.Text = ObjSuplier.AccDetails.ContactPerson4__AD_CtPerson4.ToString();
                txtCategory.Text = ObjSuplier.AccDetails.ContactPerson5__AD_CtPerson5.ToString();

                // 'N' maps to "No" and 'Y' to "Yes", the two entries Load puts in cmbTDSType. Any
                // other flag leaves the combo text unchanged.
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

                // The years are compared as strings. A record whose year differs from the current
                // year cannot have its opening balance, sign or flag edited. This method only
                // disables these controls and never re-enables them.
                if (ObjSuplier.Year__AM_Year.ToString() != Program.CurrentYear.ToString())
                {
                    txtopeningBal.Enabled = false;
                    cmbSign.Enabled = false;
                    chkOppBalance.Enabled = false;
                    btnOpening.Enabled = false;
                }

                // In "View" mode the whole working group box and Save are disabled, so the record
                // is read-only. In every other mode both are turned back on.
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

            catch (Exception wException)
            {
                // Every handler in this form reports errors the same way: a line holding the form
                // name, method name, message and source is shown to the user and also written to
                // the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + wException.Message + " Source : " + wException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region "Manual Adding of Print Address on necessary places"
        /// <summary>
        /// Joins the address fields into one string for txtprintingadd. The three address lines
        /// each end in a newline, and city, pin and state follow on the last line, separated by " ,
        /// ". Example: Address1 "A", Address2 "", City "X", Pin "1", State "S" gives "A", a
        /// newline, then "X , 1 , S".
        /// </summary>
        public void printingAddress()
        {
            try
            {
                // The slots are in print order. Slot 3 is never set, and an empty field leaves its
                // slot null.
                string[] strAdds = new string[7];

                if (txtAddress1.Text != "")
                {
                    strAdds[0] = txtAddress1.Text.ToString() + Environment.NewLine;
                }

                if (txtAddress2.Text != "")
                {
                    strAdds[1] = txtAddress2.Text.ToString() + Environment.NewLine;
                }

                if (txtAddress3.Text != "")
                {
                    strAdds[2] = txtAddress3.Text.ToString() + Environment.NewLine;
                }

                if (txtCity.Text != "")
                {
                    strAdds[4] = txtCity.Text.ToString();
                }
                // The pin gets a leading " , " only when a city is in front of it. A pin with no
                // city starts the last line itself.
                if (txtPinCode.Text != "")
                {
                    if (txtCity.Text.ToString().Length > 0)
                    {
                        strAdds[5] = " , " + txtPinCode.Text.ToString();
                    }
                    else
                    {
                        strAdds[5] = txtPinCode.Text.ToString();
                    }
                }
                if (txtState.Text != "")
                {
                    // The state gets a separator when either the pin or the city is present. With
                    // both empty, the state alone forms the last line.
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0)
                    {
                        strAdds[6] = " , " + txtState.Text.ToString();
                    }
                    else
                    {
                        strAdds[6] = txtState.Text.ToString();
                    }
                }


                string[] varRecAdd;

                varRecAdd = new string[7];
                varRecAdd[0] = strAdds[0];
                varRecAdd[1] = strAdds[1];
                varRecAdd[2] = strAdds[2];
                varRecAdd[3] = strAdds[3];
                varRecAdd[4] = strAdds[4];
                varRecAdd[5] = strAdds[5];
                varRecAdd[6] = strAdds[6];

                // string.Concat treats null elements as empty, so the skipped slots (always slot
                // 3) add nothing. If every field is empty, the print address becomes "".
                string varRecAdd1 = string.Concat(varRecAdd);

                txtprintingadd.Text = varRecAdd1.ToString();
            }
            catch (Exception wException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + wException.Message + " Source : " + wException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Prepares the form before any record is loaded: theme, user rights, fixed combo choices,
        /// cleared controls, agent list, group combo and transport mode. Fill_ControlsWithData
        /// relies on the group combo and the transport visibility set here.
        /// </summary>
        private void frmSupplierWELNEFENNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                WindowState = FormWindowState.Maximized;
                Weldano.AmiTheme2016.ApplyTheme(this);
                // UserStatus applies the current user's rights list to this form's controls.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Assigning CancelButton lets Escape trigger btnCancel.
                CancelButton = btnCancel;

                // Reads the chkUpdateAgent key under CustomerList, with "T" as the default.
                string updateAgentIni = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "chkUpdateAgent", "T");
                if (updateAgentIni == "T")
                    this.chkUpdateAgent.Visible = false;
                else
                    this.chkUpdateAgent.Visible = false;

                txtAccountName.Focus();

                //cmboIsparty
                cmboIsparty.Items.Clear();
                // The codes added here ("Y"/"N", "C"/"D", "No"/"Yes") are the same text that
                // Fill_ControlsWithData later writes into these combos.
                cmboIsparty.Items.Add("Y");
                cmboIsparty.Items.Add("N");

                //cmbSign
                cmbSign.Items.Clear();
                cmbSign.Items.Add("C");
                cmbSign.Items.Add("D");

                //cmbAllvouchers
                cmbAllvouchers.Items.Clear();
                cmbAllvouchers.Items.Add("Y");
                cmbAllvouchers.Items.Add("N");

                //TDS Type
                cmbTDSType.Items.Clear();
                cmbTDSType.Items.Add("No");
                cmbTDSType.Items.Add("Yes");

                //Comm Type
                cmbCommtype.Items.Clear();
                cmbCommtype.Items.Add("-----");
                cmbCommtype.Items.Add("Hand To Hand");
                cmbCommtype.Items.Add("Monthly");
                cmbCommtype.Items.Add("Quarterly");
                cmbCommtype.Items.Add("Half Yearly");
                cmbCommtype.Items.Add("Yearly");
                // A new record starts with the placeholder "-----" as its commission type.
                cmbCommtype.Text = cmbCommtype.Items[0].ToString();

                cmbMSME.Items.Clear();
                cmbMSME.Items.Add("Yes");
                cmbMSME.Items.Add("No");
                // MSME defaults to "No", the second entry.
                cmbMSME.Text = cmbMSME.Items[1].ToString();

                // Clearing runs before the lists are loaded, so the agent default chosen next is
                // not wiped out.
                ClearControls();
                alstSupplierAgent_ShowList();
                // Fill_GroupCombo supplies the AmisysItem entries that Fill_ControlsWithData
                // searches to select the supplier's group.
                Fill_GroupCombo();

                // With the default "F", the transport pick list stays hidden and txtTransport is
                // used. Only a stored "T" shows the list.
                string TransportFlagIni = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "TransportFlag", "F");
                if (TransportFlagIni == "T")
                {
                    alstTransport.Visible = true;
                }
                else
                {
                    alstTransport.Visible = false;
                }

                txtAccountName.Focus();
                chkUpdateAgent.Enabled = false;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

                // The debit, credit and difference boxes and their three labels are hidden on
                // every load.
                this.label7.Visible = false;
                this.label8.Visible = false;
                this.label9.Visible = false;

                txtDebit.Visible = false;
                txtCredit.Visible = false;
                txtDifference.Visible = false;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception wException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + wException.Message + " Source : " + wException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter is turned into a Tab key press, so Enter moves focus to the next control in tab
        /// order. Escape only assigns CancelButton again.
        /// </summary>
        private void frmSupplierWELNEFENNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    CancelButton = btnCancel;
                }
                else if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception wException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + wException.Message + " Source : " + wException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only digits (codes 48-57), backspace (8) and one decimal point (46) through. The
        /// point is accepted only while the text has none. For example, "12" accepts '.', but
        /// "12.5" rejects another '.'. A minus sign is always rejected. Only typed characters go
        /// through this check.
        /// </summary>
        private void txtopeningBal_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtopeningBal.Text.Contains(".") == true)
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception wException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + wException.Message + " Source : " + wException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes a form-log entry each time the form becomes the active window.
        /// </summary>
        private void frmSupplierWELNEFENNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
            }
            catch (Exception wException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + wException.Message + " Source : " + wException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions the agent pop-up list relative to the working group box, loads every account
        /// in the supplier-agent group, and preselects the configured default agent account.
        /// </summary>
        private void alstSupplierAgent_ShowList()
        {
            try
            {
                alstSupplierAgent.X_Axis = this.gbWork.Location.X + 635;
                alstSupplierAgent.Y_Axis = this.gbWork.Location.Y - 5;
                alstSupplierAgent.W_Width = 300;
                alstSupplierAgent.H_Height = 350;
                // The list's Items are replaced by the accounts of the supplier-agent group, so
                // any earlier entries are not kept.
                alstSupplierAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
                for (int j = 0; j < alstSupplierAgent.Items.Count; j++)
                {
                    // There is no break, so if several items carry the default agent's value, the
                    // last one stays selected. If none match, nothing is preselected.
                    if (alstSupplierAgent.Items[j].Value == Program.oGlobal.SupAgentAcc)
                    {
                        alstSupplierAgent.SelectedItem = alstSupplierAgent.Items[j];
                        alstSupplierAgent.SelId = Convert.ToInt32(alstSupplierAgent.Items[j].Value);
                        alstSupplierAgent.SelText = alstSupplierAgent.Items[j].Text;
                    }
                }
            }
            catch (Exception wException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + wException.Message + " Source : " + wException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the supplier is marked as a main party ("Y"), the parent-party list is disabled.
        /// Any other text, including "N" or empty, enables it.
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
            catch (Exception wException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + wException.Message + " Source : " + wException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the parent-party pop-up with the main-party accounts of the supplier group. Each
        /// entry pairs the account name as text with the account id as value, the pair
        /// Fill_ControlsWithData restores through SelId and SelText.
        /// </summary>
        private void alstParty_ShowList()
        {
            try
            {
                List<ABM6_Account.Account> lstAccounts = new List<ABM6_Account.Account>();
                alstParty.X_Axis = this.gbWork.Location.X + 635;
                // The pop-up is placed 55 pixels lower than the agent list: Y + 50 here versus Y -
                // 5 there.
                alstParty.Y_Axis = this.gbWork.Location.Y + 50;
                alstParty.W_Width = 300;
                alstParty.H_Height = 350;
                lstAccounts = Program.ObjAccountDL.ReadMainPartyAccount(Program.oGlobal.GrpSupplier.ToString());
                // Items are cleared before being refilled, so calling this again does not
                // duplicate entries.
                alstParty.Items.Clear();
                for (int j = 0; j < lstAccounts.Count; j++)
                {
                    alstParty.Items.Add(new AmisysItem(lstAccounts[j].Name__AM_AccName, lstAccounts[j].Id__AM_AccId));
                }
            }
            catch (Exception wException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + wException.Message + " Source : " + wException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal list of keyword group 3 ("Area") entries and copies the chosen entry's
        /// text into txtArea.
        /// </summary>
        private void btnArea_Click(object sender, EventArgs e)
        {
            try
            {
                List<Keyword> Klist = new List<Keyword>();
                List<Weldano.AmisysItem> AI = new List<Weldano.AmisysItem>();
                AmisysItem Selitem;
                frmList frm = new frmList();
                frm.strKeyCode = "Area";
                frm.intKeyNo = 3;

                Klist = Program.ObjKeywordDL.FillList(3);
                for (int i = 0; i < Klist.Count; i++)
                {
                    // Each entry uses the keyword value as its text and its group number as its
                    // value.
                    AI.Add(new Weldano.AmisysItem(Klist[i].KeyValue__Z_KeyValue, Klist[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = AI;
                frm.X_Axis = 200;
                frm.Y_Axis = 0;
                frm.W_Width = 330;
                frm.H_Height = 350;
                // ShowDialog blocks until the list closes. If SelItem is null afterwards, reading
                // its Text throws and the catch reports it.
                frm.ShowDialog();
                Selitem = frm.SelItem;
                txtArea.Text = Selitem.Text;

            }
            catch (Exception wException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + wException.Message + " Source : " + wException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same filter as the opening balance: digits, backspace, and a single '.', which
        /// is accepted only while the pin has no decimal point yet.
        /// </summary>
        private void txtPinCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPinCode.Text.Contains(".") == true)
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception wException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + wException.Message + " Source : " + wException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Whenever the remarks box loses focus, for any reason, focus is sent to the first contact
        /// person box.
        /// </summary>
        private void txtRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                txtCtPerson1.Focus();
            }
            catch (Exception wException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + wException.Message + " Source : " + wException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
