/*
 * Loads one agent account into the form's controls, prepares the form when it opens, and keeps a
 * few fields in step while the user types. frmAgentNew_Load fills the fixed combo choices and
 * calls Fill_ComboAgent, which lists the parent groups in cmbUnderGrp. It then shows or hides tabs
 * and controls from company INI settings, the program's company type and the Flag field.
 * Fill_ControlsWithData reads the record into the shared ObjAgent field and copies it field by
 * field into the controls, matching the group against the items Fill_ComboAgent added.
 * printingAddress joins the address boxes into one printable block. Each method catches its own
 * exceptions, then shows and logs the message through the shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using ClassLibrary1;
using System.Linq;
using ABM6_Account;
using Weldano;
namespace ABM_6.Forms.Account
{
    public partial class frmAgentNew : Form
    {
       

        #region Fill Controls With Data
        /// <summary>
        /// Reads the agent with the given Id, copies each stored value into its control, then sets
        /// which controls are editable. If any step throws, for example a null member whose
        /// ToString() is called, the remaining controls are not assigned; the ones already set keep
        /// their new values and the catch shows and logs the error.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // Collects "column: value , " pairs as fields are read, e.g. "AM_AccId: 5 ,
                // AM_AccName: Ravi , ".
                string strTemp = "";

                // The record is kept in the form-level ObjAgent field, so other members of the
                // form work on this same agent after loading.
                ObjAgent = Program.ObjAccountDL.ReadAgent(Id);
                // An Id outside the Int32 range makes Convert.ToInt32 throw OverflowException
                // here, before any control is filled; the next line uses Int64 for the displayed
                // Id.
                strTemp = strTemp + "AM_AccId: " + Convert.ToInt32(ObjAgent.Id__AM_AccId).ToString() + " , ";
                txtId.Text = Convert.ToInt64(ObjAgent.Id__AM_AccId).ToString();
                strTemp = strTemp + "AM_AccName: " + ObjAgent.Name__AM_AccName.ToString() + " , ";
                txtAccountName.Text = ObjAgent.Name__AM_AccName.ToString();
                strTemp = strTemp + "AM_AccCode: " + ObjAgent.Code__AM_AccCode.ToString() + " , ";
                txtAccountCode.Text = ObjAgent.Code__AM_AccCode.ToString();
                strTemp = strTemp + "AM_AccAlias: " + ObjAgent.DisplayName__AM_AccAlias.ToString() + " , ";
                txtDisplayName.Text = ObjAgent.DisplayName__AM_AccAlias.ToString();
                strTemp = strTemp + "AM_Opening:" + ObjAgent.Opening__AM_Opening.ToString() + " , ";
                txtopeningBal.Text = ObjAgent.Opening__AM_Opening.ToString();
                strTemp = strTemp + "AM_OpeningSign:" + ObjAgent.OpeningSign__AM_OpeningSign.ToString() + " , ";
                cmbSign.Text = ObjAgent.OpeningSign__AM_OpeningSign.ToString();
                alstCustomer.SelText = ObjAgent.AccDetails.HasteName;
                // The Id is converted to text and parsed back, so a value that does not parse as
                // an Int32 throws FormatException and stops the fill.
                alstCustomer.SelId = int.Parse(ObjAgent.AccDetails.HasteId__AD_HasteId.ToString());
                // Selects the parent group by comparing each item's Value with the stored group
                // number. This only finds a match once Fill_ComboAgent has added the items during
                // Load. There is no break, so with duplicate values the last matching item wins.
                // With no match, the combo keeps its current text.
                AmisysItem objWeldanoGrp = new AmisysItem();
                for (int i = 0; i < cmbUnderGrp.Items.Count; i++)
                {
                    objWeldanoGrp = (AmisysItem)cmbUnderGrp.Items[i];
                    if (objWeldanoGrp.Value == ObjAgent.GroupNo__AM_GrpNo)
                    {
                        cmbUnderGrp.Text = objWeldanoGrp.Text;
                    }
                }
                // Same matching for the manual sub-group combo. When no item carries the stored
                // sub-group number, its text is left as it was.
                for (int i = 0; i < cmbSubUnderGroup.Items.Count; i++)
                {
                    objWeldanoGrp = (AmisysItem)cmbSubUnderGroup.Items[i];
                    if (objWeldanoGrp.Value == ObjAgent.SubGroupNo__AM_SubGrpNo)
                    {
                        cmbSubUnderGroup.Text = objWeldanoGrp.Text;
                    }
                }
                strTemp = strTemp + "AM_Remarks:" + ObjAgent.Remarks__AM_Remarks.ToString() + " , ";
                txtRemarks.Text = ObjAgent.Remarks__AM_Remarks.ToString();
                strTemp = strTemp + "AD_CtPerson1:" + ObjAgent.AccDetails.ContactPerson1__AD_CtPerson1.ToString() + " , ";
                txtCtPerson1.Text = ObjAgent.AccDetails.ContactPerson1__AD_CtPerson1.ToString();
                strTemp = strTemp + "AD_CtPerson2" + ObjAgent.AccDetails.ContactPerson2__AD_CtPerson2.ToString() + " , ";
                txtCtPerson2.Text = ObjAgent.AccDetails.ContactPerson2__AD_CtPerson2.ToString();
                txtCtPerson3.Text = ObjAgent.AccDetails.ContactPerson3__AD_CtPerson3.ToString();
                txtCtMob1.Text = ObjAgent.AccDetails.CtMob1__AD_CtMob1.ToString();
                txtCtMob2.Text = ObjAgent.AccDetails.CtMob2__AD_CtMob2.ToString();
                txtCtMob3.Text = ObjAgent.AccDetails.CtMob3__AD_CtMob3.ToString();
                // Contact slots 4 and 5 are shown in the controls numbered 9 and 10. The check
                // boxes chk9 and chk10 below follow the same pairing.
                txtCtPerson9.Text = ObjAgent.AccDetails.ContactPerson4__AD_CtPerson4.ToString();
                txtCtPerson10.Text = ObjAgent.AccDetails.ContactPerson5__AD_CtPerson5.ToString();
                txtCtMob9.Text = ObjAgent.AccDetails.CtMob4__AD_CtMob4.ToString();
                txtCtMob10.Text = ObjAgent.AccDetails.CtMob5__AD_CtMob5.ToString();
                txtDistance.Text = ObjAgent.AccDetails.Distance__AD_Distance.ToString();
                txtWhatsappNo.Text = ObjAgent.WhatsappNo__AM_WhatsappNo.ToString();
                // When no commission value is stored, txtcommPer keeps whatever text it already
                // had instead of being blanked.
                if (ObjAgent.AccDetails.Comm__AD_Comm != null)
                {
                    txtcommPer.Text = ObjAgent.AccDetails.Comm__AD_Comm.ToString();
                }
                // Each contact flag is a single character. Only 'T' checks its box, and any other
                // character, including lowercase 't', clears it.
                if (ObjAgent.AccDetails.CtChk1__AD_CtChk1 == 'T')
                {
                    chk1.Checked = true;
                }
                else
                {
                    chk1.Checked = false;
                }
                if (ObjAgent.AccDetails.CtChk2__AD_CtChk2 == 'T')
                {
                    chK2.Checked = true;
                }
                else
                {
                    chK2.Checked = false;
                }
                if (ObjAgent.AccDetails.CtChk3__AD_CtChk3 == 'T')
                {
                    chk3.Checked = true;
                }
                else
                {
                    chk3.Checked = false;
                }
                if (ObjAgent.AccDetails.CtChk4__AD_CtChk4 == 'T')
                {
                    chk9.Checked = true;
                }
                else
                {
                    chk9.Checked = false;
                }
                if (ObjAgent.AccDetails.CtChk5__AD_CtChk5 == 'T')
                {
                    chk10.Checked = true;
                }
                else
                {
                    chk10.Checked = false;
                }
                txtDistrict.Text = ObjAgent.AccDetails.District__AD_District.ToString();
                txtTinPassword.Text = ObjAgent.AccDetails.TinPassword__AD_TinPassword.ToString();
                strTemp = strTemp + "AD_Address1" + ObjAgent.AccDetails.Address1__AD_Address1.ToString() + " , ";
                txtAddress1.Text = ObjAgent.AccDetails.Address1__AD_Address1.ToString();
                strTemp = strTemp + "AD_Address2" + ObjAgent.AccDetails.Address2__AD_Address2.ToString() + " , ";
                txtAddress2.Text = ObjAgent.AccDetails.Address2__AD_Address2.ToString();
                strTemp = strTemp + "AD_Address3" + ObjAgent.AccDetails.Address3__AD_Address3.ToString() + " , ";
                txtAddress3.Text = ObjAgent.AccDetails.Address3__AD_Address3.ToString();
                strTemp = strTemp + "AD_Area" + ObjAgent.AccDetails.Area__AD_Area.ToString() + " , ";
                txtArea.Text = ObjAgent.AccDetails.Area__AD_Area.ToString();
                strTemp = strTemp + "AD_City" + ObjAgent.AccDetails.City__AD_City.ToString() + " , ";
                txtCity.Text = ObjAgent.AccDetails.City__AD_City.ToString();
                strTemp = strTemp + "AD_Pin" + ObjAgent.AccDetails.PinCode__AD_Pin.ToString() + " , ";
                txtPinCode.Text = ObjAgent.AccDetails.PinCode__AD_Pin.ToString();
                strTemp = strTemp + "AD_State" + ObjAgent.AccDetails.State__AD_State.ToString() + " , ";
                txtState.Text = ObjAgent.AccDetails.State__AD_State.ToString();
                txtprintingadd.Text = ObjAgent.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();
                strTemp = strTemp + "AD_Mobile1" + ObjAgent.AccDetails.Mobile1__AD_Mobile1.ToString() + " , ";
                txtMobileNo.Text = ObjAgent.AccDetails.Mobile1__AD_Mobile1.ToString();
                strTemp = strTemp + "AD_Phone_O1" + ObjAgent.AccDetails.Phone01__AD_Phone_O1.ToString() + " , ";
                txtOfficeNo.Text = ObjAgent.AccDetails.Phone01__AD_Phone_O1.ToString();
                strTemp = strTemp + "AD_Phone_R" + ObjAgent.AccDetails.PhoneR__AD_Phone_R.ToString() + " , ";
                txtResidenceNo.Text = ObjAgent.AccDetails.PhoneR__AD_Phone_R.ToString();
                strTemp = strTemp + "AD_Fax" + ObjAgent.AccDetails.Fax__AD_Fax.ToString() + " , ";
                txtFax.Text = ObjAgent.AccDetails.Fax__AD_Fax.ToString();
                strTemp = strTemp + "AD_Email" + ObjAgent.AccDetails.Email__AD_Email.ToString() + " , ";
                txtEmail.Text = ObjAgent.AccDetails.Email__AD_Email.ToString();
                strTemp = strTemp + "AD_Website" + ObjAgent.AccDetails.Website__AD_Website.ToString() + " , ";
                txtWebPage.Text = ObjAgent.AccDetails.Website__AD_Website.ToString();
                strTemp = strTemp + "AD_CSTNo" + ObjAgent.AccDetails.CstNo__AD_CSTNo.ToString() + " , ";
                txtCSTNo.Text = ObjAgent.AccDetails.CstNo__AD_CSTNo.ToString();
                // As the code stands, the SGST number is shown in txtMSMEno and the IGST number in
                // cmbMSME, so those controls carry these two columns.
                txtcgstNo.Text = ObjAgent.AccDetails.CGSTNo__AD_CGSTNo.ToString();
                txtMSMEno.Text = ObjAgent.AccDetails.SGSTNo__AD_SGSTNo.ToString();
                cmbMSME.Text = ObjAgent.AccDetails.IGSTNo__AD_IGSTNo.ToString();
                cmbRegisterd.Text = ObjAgent.AccDetails.GSTType__AD_GSTType.ToString();
                chkIsIGST.Checked = ObjAgent.AccDetails.IsExportIGST__AD_IsExportIGST;
                strTemp = strTemp + "AD_TinNo" + ObjAgent.AccDetails.TinNo__AD_TinNo.ToString() + " , ";
                txtTINNo.Text = ObjAgent.AccDetails.TinNo__AD_TinNo.ToString();
                strTemp = strTemp + "AD_PANNo" + ObjAgent.AccDetails.PanNo__AD_PANNo.ToString() + " , ";
                txtIncomeTax.Text = ObjAgent.AccDetails.PanNo__AD_PANNo.ToString();
                txtAadharNo.Text = ObjAgent.AccDetails.AadharNo__AD_AadharNo.ToString();
                strTemp = strTemp + "AD_ShowInAll" + ObjAgent.AccDetails.ShowAll__AD_ShowInAll.ToString() + " , ";
                cmbAllvouchers.Text = ObjAgent.AccDetails.ShowAll__AD_ShowInAll.ToString();
                // Only 'N' and 'Y' map to a choice. Any other flag character leaves cmbTDSType
                // showing its previous text.
                if (ObjAgent.AccDetails.TDSFlag__AD_TDSFlag == 'N')
                {
                    cmbTDSType.Text = "No";
                }
                if (ObjAgent.AccDetails.TDSFlag__AD_TDSFlag == 'Y')
                {
                    cmbTDSType.Text = "Yes";
                }
                txtTdsPer.Text = ObjAgent.AccDetails.TDSPer__AD_TDSPer.ToString();
                alstTransport.SelText = ObjAgent.AccDetails.TransportName;
                alstTransport.SelId = Convert.ToInt32(ObjAgent.AccDetails.TransportId__AD_TransportId.ToString());
                txtTransport.Text = ObjAgent.AccDetails.Transport__AD_Transport.ToString();
                // This flag is compared through its string form against "T", unlike the contact
                // flags, which are compared as characters.
                if (ObjAgent.AccDetails.BlackCustFlag__AD_BlackCustFlag.ToString() == "T")
                {
                    chkBlackListedCust.Checked = true;
                }
                else
                {
                    chkBlackListedCust.Checked = false;
                }
                alstParty.SelText = ObjAgent.AccDetails.PartName;
                alstParty.SelId = int.Parse(ObjAgent.AccDetails.PartyId__AD_PartyId.ToString());
                txtRemarks1.Text = ObjAgent.AccDetails.Remarks__AD_Remarks.ToString();
                txtDeliveryAt.Text = ObjAgent.AccDetails.DeliveryAt__AD_DeliveryAt.ToString();
                txtCommRate.Text = ObjAgent.AccDetails.CommRate__AD_CommRate.ToString();
                cmbCommtype.Text = ObjAgent.AccDetails.CommType__AD_CommType.ToString();
                txtCINNo.Text = ObjAgent.AccDetails.CINNo__AD_CINNo.ToString();
                // Only the display text of the state list is restored here; its SelId is not set
                // by this method.
                alstState.SelText = ObjAgent.AccDetails.GState__AD_GState;
                txtGStateCode.Text = ObjAgent.AccDetails.GStateCode__AD_GStateCode;
                cmbItemRateType.Text = ObjAgent.AccDetails.ItemRateType__AD_ItemRateType;
                txtRateforInvoice.Text = ObjAgent.AccDetails.CIR__AD_CIR.ToString();
                if (ObjAgent.AccDetails.MainParty__AD_MainParty != null)
                {
                    cmboIsparty.Text = ObjAgent.AccDetails.MainParty__AD_MainParty.ToString();
                }
                // The opening balance and its sign are locked for accounts whose year differs from
                // Program.CurrentYear. The two years are compared by their string forms. For
                // example, 2023 against 2024 disables both controls.
                if ((ObjAgent.Year__AM_Year).ToString() != Program.CurrentYear.ToString())
                {
                    txtopeningBal.Enabled = false;
                    cmbSign.Enabled = false;
                }
                // "View" mode disables the whole work group box and the save button. Any other
                // SaveFlag value, such as "New", enables both.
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

            #region Catch
            catch (Exception ex)
            {
                // Builds "Err ~ <form> ~ <method>() : <message> Source : <source>", shows it to
                // the user and appends it to the exception log. LogMessage is a shared field that
                // each handler overwrites.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion

        }
        #endregion

        #region Control Events

        /// <summary>
        /// Whenever this runs, the account code and display name are overwritten with the typed
        /// name, so any earlier edits to them are lost. Fill_ControlsWithData sets the name before
        /// the code and alias, so the stored values replace what this copy produced.
        /// </summary>
        private void txtAccountName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtAccountCode.Text = txtAccountName.Text;
                txtDisplayName.Text = txtAccountName.Text;
            }

            #region Catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        /// <summary>
        /// Builds the printing address in eight ordered slots. Slots 0–2 hold the address lines,
        /// each followed by a newline. Slot 3 is never assigned. Slots 4–7 hold city, pin, district
        /// and state on one final line. A " , " separator goes before pin, district or state only
        /// when an earlier item of that final line is present. For example, Address1 "12 Main Rd",
        /// city "Town", pin "411001", no district and state "MH" give "12 Main Rd" + newline +
        /// "Town , 411001 , MH".
        /// </summary>
        public void printingAddress()
        {
            string[] strTemp;
            string strDepo = "";
            string[] strtemp;
            try
            {
                strTemp = new string[8];
                // Empty boxes leave their slot null, so they add nothing to the joined text and no
                // blank line appears.
                if (txtAddress1.Text != "")
                {
                    strTemp[0] = txtAddress1.Text.ToString() + System.Environment.NewLine;
                }
                if (txtAddress2.Text != "")
                {
                    strTemp[1] = txtAddress2.Text.ToString() + System.Environment.NewLine;
                }
                if (txtAddress3.Text != "")
                {
                    strTemp[2] = txtAddress3.Text.ToString() + System.Environment.NewLine;
                }
                if (txtCity.Text != "")
                {
                    strTemp[4] = txtCity.Text.ToString();
                }
                // The pin only needs a separator when a city precedes it. A pin alone starts the
                // final line bare.
                if (txtPinCode.Text != "")
                {
                    if (txtCity.Text.ToString().Length > 0)
                    {
                        strTemp[5] = " , " + txtPinCode.Text.ToString();
                    }
                    else
                    {
                        strTemp[5] = txtPinCode.Text.ToString() ;
                    }
                }
                
                // The district's separator depends on the pin or city being non-empty, which are
                // the only items that can come before it.
                if (txtDistrict.Text != "")
                {
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0)
                    {
                        strTemp[6] =" , " + txtDistrict.Text.ToString() ;
                    }
                    else
                    {
                        strTemp[6] = txtDistrict.Text.ToString();
                    }
                }
                // The state gets a separator if any of pin, city or district is present. For
                // example, state "MH" alone gives "MH", while district "Dist" plus state gives
                // "Dist , MH".
                if (txtState.Text != "")
                {
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0 || txtDistrict.Text.ToString().Length > 0)
                    {
                        strTemp[7] = " , " + txtState.Text.ToString();
                    }
                    else
                    {
                        strTemp[7] = txtState.Text.ToString();
                    }
                }

                // The copy holds the same eight entries in the same order, so joining it gives the
                // same text as joining strTemp.
                strtemp = new string[8];
                strtemp[0] = strTemp[0];
                strtemp[1] = strTemp[1];
                strtemp[2] = strTemp[2];
                strtemp[3] = strTemp[3];
                strtemp[4] = strTemp[4];
                strtemp[5] = strTemp[5];
                strtemp[6] = strTemp[6];
                strtemp[7] = strTemp[7];

                // String.Join treats null entries as empty strings, so unused slots, including
                // slot 3, contribute nothing.
                strDepo = String.Join("", strtemp);

                // The printing address box is replaced on every rebuild, so manual edits there are
                // lost the next time this runs.
                txtprintingadd.Text = strDepo.ToString();
            }

            #region Catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }
        #endregion

        #region User Defind Functions
        /// <summary>
        /// Prepares the form on open. It sets the fixed combo choices, resets the controls, lists
        /// the parent groups, applies user rights, and then shows or hides tabs and fields from
        /// company settings. Fill_ComboAgent has to run here before Fill_ControlsWithData can match
        /// a saved group.
        /// </summary>
        private void frmAgentNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Assigning CancelButton lets the Escape key trigger btnCancel_Click.
                this.CancelButton = btnCancel;
                this.WindowState = FormWindowState.Maximized;
                AmiTheme2016.ApplyTheme(this);
                cmbSign.Items.Clear();
                cmbSign.Items.Add("C");
                cmbSign.Items.Add("D");

                cmbMSME.Items.Clear();
                cmbMSME.Items.Add("Yes");
                cmbMSME.Items.Add("No");
                // MSME defaults to "No", the second item added just above.
                cmbMSME.Text = cmbMSME.Items[1].ToString();
                cmbAllvouchers.Items.Clear();
                cmbAllvouchers.Items.Add("Y");
                cmbAllvouchers.Items.Add("N");

                cmbTDSType.Items.Clear();
                cmbTDSType.Items.Add("No");
                cmbTDSType.Items.Add("Yes");

                cmbCommtype.Items.Clear();
                cmbCommtype.Items.Add("Pcs");
                cmbCommtype.Items.Add("Per(%)");
                // Commission type defaults to "Pcs", the first item.
                cmbCommtype.Text = cmbCommtype.Items[0].ToString();

                ClearControls();
                Fill_ComboAgent();
                // Applies the current user's rights list to this form's controls after the combos
                // are filled.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The address-details tab is removed and added back only when MasterAddDetails
                // reads "T". A missing key defaults to "T", so the tab shows unless the setting is
                // turned off. Re-adding appends the tab at the end of the tab strip.
                tabControl1.TabPages.Remove(tabPage2);
                string strField = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterAddDetails", "T");
                if (strField == "T")
                {
                    tabControl1.TabPages.Add(tabPage2);
                }
                // The item-rate tab defaults to hidden: it only returns when MasterItemrate reads
                // exactly "T". It is appended after tabPage2, so when both are shown they come
                // last in that order.
                tabControl1.TabPages.Remove(tabPage3);
                string strItmField = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterItemrate", "F");
                if (strItmField == "T")
                {
                    tabControl1.TabPages.Add(tabPage3);
                }
                txtAccountName.Focus();
                // Opening with Flag "F4" locks the parent group, keeping the group chosen by
                // Fill_ComboAgent from GrpNo.
                if (Flag == "F4")
                {
                    cmbUnderGrp.Enabled = false;
                }
                else
                {
                    cmbUnderGrp.Enabled = true;
                }
                // Sets a program-wide form-type flag that other code can read after this form
                // opens.
                Program.FormTypeFlag = "B";
                // The comparison is exact and case-sensitive, so only "true" shows the manual
                // group. "True" or "T" keep it hidden.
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
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // For the "Agency" company type, the debit, credit and difference boxes and their
                // labels are hidden.
                if(Program.CmpType == "Agency")
                {
                    label7.Visible = false;
                    label8.Visible = false;
                    label9.Visible = false;
                    txtDebit.Visible = false;
                    txtCredit.Visible = false;
                    txtDifference.Visible = false;
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            #region catch ....
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion

        }
        /// <summary>
        /// Rebuilds cmbUnderGrp from the data layer's list, adding one item per account that
        /// carries its name and Id. When GrpNo is positive, the entry whose Id equals GrpNo becomes
        /// selected; otherwise the first entry is. For example, GrpNo 7 with Ids [3, 7, 9] selects
        /// index 1, and GrpNo 8 falls back to index 0. With duplicate Ids, the last match wins.
        /// </summary>
        public void Fill_ComboAgent()
        {
            try
            {
                cmbUnderGrp.Items.Clear();
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                int selectedIndex = 0;
                lstAcc = Program.ObjAccountDL.comboAgent();
                // With an empty list, the combo stays empty and no text is set, which avoids
                // indexing Items[0] on an empty collection.
                if (lstAcc.Count > 0)
                {
                    for (int i = 0; i < lstAcc.Count; i++)
                    {
                        cmbUnderGrp.Items.Add(new AmisysItem(lstAcc[i].Name__AM_AccName.ToString(), lstAcc[i].Id__AM_AccId));
                        if (GrpNo > 0)
                        {
                            if (GrpNo == lstAcc[i].Id__AM_AccId)
                                selectedIndex = i;
                        }
                    }
                    // Sets the combo text to the string form of the chosen item, not its
                    // SelectedIndex.
                    cmbUnderGrp.Text = cmbUnderGrp.Items[selectedIndex].ToString();
                }
            }
            #region Catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Closes the form, but only asks first when the form is in "New" mode and MasterCancelFlag
        /// is "T". Answering No keeps the form open. In every other case the form closes at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    string strRegMst1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterCancelFlag", "F");
                    if (strRegMst1 == "T")
                    {
                        DialogResult result = MessageBox.Show("Do You want to Close the Agent New ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                Close();
            }

            #region Catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        #endregion

        /// <summary>
        /// Enter is turned into a Tab key press so focus moves to the next control. A form's
        /// KeyPress event sees keys typed into child controls only when KeyPreview is on.
        /// </summary>
        private void frmAgentNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
                if (e.KeyChar == ((char)Keys.Escape))
                {
                    // Escape re-assigns the same cancel button that Load already set.
                    this.CancelButton = this.btnCancel;
                }

            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits the opening balance to digits, backspace (char 8) and one decimal point. A '.' is
        /// accepted only while the text has none. For example, "12" accepts '.', but "12.5" rejects
        /// a second one. The minus sign is rejected, and the debit or credit side is chosen in
        /// cmbSign instead.
        /// </summary>
        private void txtopeningBal_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtopeningBal.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
        /// Writes a "Start" entry to the form log each time the form is activated, not just on
        /// first open.
        /// </summary>
        private void frmAgentNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
            }
            #region catch ....
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// A change to Address1 rebuilds the printing address from all the address, city, pin,
        /// district and state boxes.
        /// </summary>
        private void txtAddress1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }

            #region Catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Pin code uses the same filter as the opening balance: digits, backspace and at most one
        /// '.'.
        /// </summary>
        private void txtPinCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPinCode.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
        /// Leaving remarks always sends focus to the first contact person, however the user left
        /// the box, including by mouse click.
        /// </summary>
        private void txtRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                txtCtPerson1.Focus();
            }
            #region Catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        private void cmbAllvouchers_Leave(object sender, EventArgs e)
        {
            try
            {

            }

            #region catch ....
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

    }
}
