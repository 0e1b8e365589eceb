/*
 * Supplier account entry form logic: ClearControls resets the screen, builds a fresh ObjSuplier
 * for the supplier group and refreshes the opening totals through Fill_Opening. Validate_Entry
 * checks the typed values before Set_DataObject copies every control into ObjSuplier and its
 * AccDetails. The shared form state is ObjSuplier, SaveFlag ("New" or otherwise), DeleteFlag,
 * SupplierId and LogMessage. SaveFlag decides whether the entry date is stamped and whether the
 * opening balance boxes are used. Each method catches its own exceptions, shows the message in a
 * box and writes it to the exception log, so errors never reach the caller.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Account;
using ABM6_reference;


namespace ABM_6.Forms.Account
{
    public partial class frmSupplierWELNEFENNew : Form
    {

        /// <summary>
        /// Copies the form's controls into ObjSuplier field by field. ObjSuplier and its AccDetails
        /// must already exist, for example from ClearControls. The object is only filled here and
        /// is not saved. If any step throws, the rest of the fields keep their earlier values.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // The entry date is stamped only for a new record, so an edit keeps the original
                // date. The modified date and user below are refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjSuplier.EntryDate__AM_EntryDate = System.DateTime.Now;
                }
                ObjSuplier.ModifiedDate__AM_ModifiedDate = System.DateTime.Now;
                ObjSuplier.UserId__AM_UserId = Program.UserId;         
                // Convert.ToInt32 on SupplierId gives 0 when SupplierId is null and throws for
                // non-numeric text, which lands in the catch.
                ObjSuplier.Id__AM_AccId = Convert.ToInt32(this.SupplierId);
                ObjSuplier.Name__AM_AccName = txtAccountName.Text;
                ObjSuplier.Code__AM_AccCode = txtAccountCode.Text;
                ObjSuplier.DisplayName__AM_AccAlias = txtDisplayName.Text;
                // If no group is selected, item is null and the GroupNo line below throws.
                // Execution then jumps to the catch, and the fields after that point are not
                // filled.
                Weldano.AmisysItem item = (Weldano.AmisysItem)cmbUnderGrp.SelectedItem;
                ObjSuplier.AccDetails.Brand__AD_Brand = txtBrandName.Text.ToString();
                ObjSuplier.Update_AgentFlag = chkUpdateAgent.Checked;
                ObjSuplier.GroupNo__AM_GrpNo = Convert.ToInt32(item.Value);
                // A new record always takes the sign and opening amount from the screen.
                if (SaveFlag == "New")
                {
                    ObjSuplier.OpeningSign__AM_OpeningSign = cmbSign.Text;
                    if (txtopeningBal.Text == "")
                    {
                        ObjSuplier.Opening__AM_Opening = Convert.ToDouble(0);
                    }
                    else
                    {
                        ObjSuplier.Opening__AM_Opening = Convert.ToDouble(txtopeningBal.Text);
                    }
                }
                else
                {
                    // In edit mode the opening can only change when the account's year matches the
                    // current working year. The comparison is done as strings, so 2024 and "2024"
                    // match.
                    if (Program.CurrentYear.ToString() == ObjSuplier.Year__AM_Year.ToString())
                    {
                        ObjSuplier.OpeningSign__AM_OpeningSign = cmbSign.Text;
                        if (txtopeningBal.Text == "")
                        {
                            ObjSuplier.Opening__AM_Opening = Convert.ToDouble(0);
                        }
                        else
                        {
                            ObjSuplier.Opening__AM_Opening = Convert.ToDouble(txtopeningBal.Text);
                        }
                    }
                    else
                    {
                        // For any other year, the opening sign and amount already held on the
                        // object are kept. In that case the on-screen opening boxes are ignored.
                        ObjSuplier.OpeningSign__AM_OpeningSign = ObjSuplier.OpeningSign;
                        ObjSuplier.Opening__AM_Opening = ObjSuplier.Opening;
                    }
                }
                ObjSuplier.Remarks__AM_Remarks = txtRemarks.Text;
                ObjSuplier.AccDetails.ContactPerson1__AD_CtPerson1 = txtCtPerson1.Text;
                ObjSuplier.AccDetails.ContactPerson2__AD_CtPerson2 = txtCtPerson2.Text;
                ObjSuplier.AccDetails.ContactPerson3__AD_CtPerson3 = txtCtPerson3.Text;
                ObjSuplier.AccDetails.ContactPerson4__AD_CtPerson4 = txtCtPerson9.Text;
                ObjSuplier.AccDetails.ContactPerson5__AD_CtPerson5 = txtCtPerson10.Text;
                ObjSuplier.AccDetails.CtMob1__AD_CtMob1 = txtCtMob1.Text;
                ObjSuplier.AccDetails.CtMob2__AD_CtMob2 = txtCtMob2.Text;
                ObjSuplier.AccDetails.CtMob3__AD_CtMob3 = txtCtMob3.Text;
                ObjSuplier.AccDetails.CtMob4__AD_CtMob4 = txtCtMob9.Text;
                ObjSuplier.AccDetails.CtMob5__AD_CtMob5 = txtCtMob10.Text;
                ObjSuplier.AccDetails.Comm__AD_Comm = txtcommPer.Text.ToString();
                ObjSuplier.AccDetails.CommType__AD_CommType = cmbCommtype.Text.ToString();
                ObjSuplier.WhatsappNo__AM_WhatsappNo = txtWhatsappNo.Text.ToString();

                // Check boxes are stored as the chars 'T'/'F'. The blacklist flag below is the one
                // exception and uses the strings "T"/"F".
                if(chkOppBalance.Checked)
                {
                    ObjSuplier.OpeningFlag__AM_OpeningFlag = 'T';
                }
                else
                {
                    ObjSuplier.OpeningFlag__AM_OpeningFlag = 'F';
                }
                
                if (chk1.Checked)
                {
                    ObjSuplier.AccDetails.CtChk1__AD_CtChk1 = 'T';
                }
                else
                {
                    ObjSuplier.AccDetails.CtChk1__AD_CtChk1 = 'F';
                }
                if (chkBlackListedCust.Checked)
                {
                    ObjSuplier.AccDetails.BlackCustFlag__AD_BlackCustFlag = "T";
                }
                else
                {
                    ObjSuplier.AccDetails.BlackCustFlag__AD_BlackCustFlag = "F";
                }


                if (chK2.Checked)
                {
                    ObjSuplier.AccDetails.CtChk2__AD_CtChk2 = 'T';
                }
                else
                {
                    ObjSuplier.AccDetails.CtChk2__AD_CtChk2 = 'F';
                }
                if (chk3.Checked)
                {
                    ObjSuplier.AccDetails.CtChk3__AD_CtChk3 = 'T';
                }
                else
                {
                    ObjSuplier.AccDetails.CtChk3__AD_CtChk3 = 'F';
                }
                if (chk9.Checked)
                {
                    ObjSuplier.AccDetails.CtChk4__AD_CtChk4 = 'T';
                }
                else
                {
                    ObjSuplier.AccDetails.CtChk4__AD_CtChk4 = 'F';
                }
                if (chk10.Checked)
                {
                    ObjSuplier.AccDetails.CtChk5__AD_CtChk5 = 'T';
                }
                else
                {
                    ObjSuplier.AccDetails.CtChk5__AD_CtChk5 = 'F';
                }
                ObjSuplier.AccDetails.Address1__AD_Address1 = txtAddress1.Text;
                ObjSuplier.AccDetails.Address2__AD_Address2 = txtAddress2.Text;
                ObjSuplier.AccDetails.Address3__AD_Address3 = txtAddress3.Text;
                ObjSuplier.AccDetails.Area__AD_Area = txtArea.Text;
                ObjSuplier.AccDetails.City__AD_City = txtCity.Text;
                ObjSuplier.AccDetails.PinCode__AD_Pin = txtPinCode.Text;
                ObjSuplier.AccDetails.State__AD_State = txtState.Text;
                ObjSuplier.AccDetails.Phone01__AD_Phone_O1 = txtOfficeNo.Text;
                ObjSuplier.AccDetails.Mobile1__AD_Mobile1 = txtMobileNo.Text;
                ObjSuplier.AccDetails.PhoneR__AD_Phone_R = txtResidenceNo.Text;
                ObjSuplier.AccDetails.Fax__AD_Fax = txtFax.Text;
                ObjSuplier.AccDetails.BankAcNum__AD_BankACnum = txtBankAccNum.Text.ToString();
                ObjSuplier.AccDetails.PrintingAddress__AD_PrintingAddress = txtprintingadd.Text.ToString();

                // Empty discount or payment-terms boxes become 0. Other text goes through
                // float.Parse and int.Parse, so "abc" or "7.5" in the terms box throws and ends in
                // the catch.
                if (txtDiscount.Text == "")
                {
                    ObjSuplier.AccDetails.Discount__AD_Discount = 0;
                }
                else
                {
                    ObjSuplier.AccDetails.Discount__AD_Discount = float.Parse(txtDiscount.Text);
                }
                if (txtPymtTerms.Text == "")
                {
                    ObjSuplier.AccDetails.creditDays__AD_CreditDays = 0;
                }
                else
                {
                    ObjSuplier.AccDetails.creditDays__AD_CreditDays = int.Parse(txtPymtTerms.Text);
                }
                ObjSuplier.AccDetails.Email__AD_Email = txtEmail.Text;
                // The transport name comes from the list control when it is visible and from the
                // plain text box otherwise. TransportId is set to 0 in both branches.
                if (alstTransport.Visible == true)
                {
                    ObjSuplier.AccDetails.Transport__AD_Transport = alstTransport.SelText;
                    ObjSuplier.AccDetails.TransportId__AD_TransportId = 0;
                }
                else
                {
                    ObjSuplier.AccDetails.Transport__AD_Transport = txtTransport.Text;
                    ObjSuplier.AccDetails.TransportId__AD_TransportId = 0;
                }
                ObjSuplier.AccDetails.CstNo__AD_CSTNo = txtCSTNo.Text;
                ObjSuplier.AccDetails.TinNo__AD_TinNo = txtTINNo.Text;
                ObjSuplier.AccDetails.PanNo__AD_PANNo = txtIncomeTax.Text;
                ObjSuplier.AccDetails.CGSTNo__AD_CGSTNo = txtcgstNo.Text;
                ObjSuplier.AccDetails.SGSTNo__AD_SGSTNo = txtMSMEno.Text;
                ObjSuplier.AccDetails.IGSTNo__AD_IGSTNo = cmbMSME.Text; 
                // Removes the first three characters only when the selection has a dash and is
                // longer than 4 characters. For example, "12-Abc" becomes "Abc", while "1-AB"
                // (length 4) is stored whole.
                if (alstState.SelText.Contains("-") && alstState.SelText.Length > 4)
                {

                    ObjSuplier.AccDetails.GState__AD_GState = alstState.SelText.ToString().Substring(3);
                }
                else
                {
                    ObjSuplier.AccDetails.GState__AD_GState = alstState.SelText.ToString();
                }

                ObjSuplier.AccDetails.GStateCode__AD_GStateCode = txtGStateCode.Text.ToString();

                ObjSuplier.AccDetails.AadharNo__AD_AadharNo = txtAadharNo.Text.ToString();
                ObjSuplier.AccDetails.GSTType__AD_GSTType=cmbRegisterd.Text.ToString();
                ObjSuplier.AccDetails.IsExportIGST__AD_IsExportIGST = chkIsIGST.Checked;

                ObjSuplier.AccDetails.MainParty__AD_MainParty =cmboIsparty.Text;
                ObjSuplier.AccDetails.PartyId__AD_PartyId = alstParty.SelId;
                ObjSuplier.AccDetails.AgentId1__AD_AgentId1 = alstSupplierAgent.SelId;

                ObjSuplier.AccDetails.ShowAll__AD_ShowInAll=cmbAllvouchers.Text;

                // "Yes" sets flag 'Y' and stores the percent only when the box is non-empty; an
                // empty box leaves the earlier TDSPer in place. "No" sets 'N' and a zero percent.
                // Any other text changes neither field.
                if(cmbTDSType.Text=="Yes")
                {
                    ObjSuplier.AccDetails.TDSFlag__AD_TDSFlag ='Y';
                    if (txtTdsPer.Text != "")
                    {
                        ObjSuplier.AccDetails.TDSPer__AD_TDSPer = Convert.ToDouble(txtTdsPer.Text.ToString());
                    }
                }
                if(cmbTDSType.Text=="No")
                {
                    ObjSuplier.AccDetails.TDSFlag__AD_TDSFlag ='N';
                    ObjSuplier.AccDetails.TDSPer__AD_TDSPer = Convert.ToDouble(0);
                }
                ObjSuplier.AccDetails.BankName__AD_BankName = txtBankName.Text.ToString();
                ObjSuplier.AccDetails.IFCSCode__AD_IFCSCode = txtIFCSCode.Text.ToString();
                ObjSuplier.AccDetails.BranchName__AD_BranchName = txtBranchName.Text.ToString();
                ObjSuplier.AccDetails.ContactPerson4__AD_CtPerson4 = txtCtPerson4.Text.ToString();
                ObjSuplier.AccDetails.ContactPerson5__AD_CtPerson5 = txtCategory.Text.ToString();
              // The end marker is logged only when every assignment succeeded.
              Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error text is kept in LogMessage, shown to the user and written to the
                // exception log. ObjSuplier may be left partly filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Returns true only when every check passes. Each failure shows a warning and moves focus
        /// to the control at fault. The name, MSME and agent failures return at once.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool Retval = true;
                if (txtAccountName.Text == "")
                {
                    MessageBox.Show("Enter Customer Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAccountName.Focus();
                    Retval = false;
                    return Retval;
                }
                // An MSME number is required only when the MSME combo reads "Yes".
                if (cmbMSME.Text=="Yes")
                {
                    if (string.IsNullOrEmpty(txtMSMEno.Text))
                    {
                        MessageBox.Show("Enter MSME No", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtMSMEno.Focus();
                        Retval = false;
                        return Retval;
                    }
                }
                // The typed name is run through LorraTor.MyString.txtTb before the duplicate
                // lookup, so the lookup sees that form of the name rather than the raw text.
                string tmpname = LorraTor.MyString.txtTb(txtAccountName.Text);
                // The current SupplierId is passed so the lookup can tell this record from others.
                // DeleteFlag is passed by ref, so the call can change the value the next test
                // reads.
                bool retval1 = Program.ObjAccountDL.IsDuplicate_AccountName(tmpname, this.SupplierId, "", 0, ref DeleteFlag);
                // A duplicate is reported only while DeleteFlag is "F". There is no early return
                // here, so the agent check still runs and can show a second warning.
                if (DeleteFlag == "F")
                {
                    if (retval1 == true)
                    {
                        MessageBox.Show("Customer Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtAccountName.Focus();
                        Retval = false;
                    }
                }
                if (alstSupplierAgent.SelText == "")
                {
                    MessageBox.Show("Enter Agent Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplierAgent.Focus();
                    Retval = false;
                    return Retval;
                }
                return Retval;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception during validation counts as a failure, so the caller treats the
                // entry as invalid.
                return false;
            }

        }

        /// <summary>
        /// Puts the form into a blank state for a new supplier. It replaces ObjSuplier with a new
        /// Supplier for the configured supplier group, applies the default combo and INI values,
        /// and recomputes the opening totals.
        /// </summary>
        public void ClearControls()
        {
            try
            {
                // DeleteFlag is reset to "F" so the duplicate-name warning in Validate_Entry is
                // active again.
                DeleteFlag = "F";
                ObjSuplier = new Supplier(Program.oGlobal.GrpSupplier);
                Weldano.AmiTheme.ClearFormControls(this);
                txtopeningBal.Text = "0.00";
                txtState.Text = "";
                // The defaults are chosen by position. MSME takes the second item, so that combo
                // needs at least two items, or the indexer throws and the catch skips the rest of
                // the reset.
                cmboIsparty.Text = cmboIsparty.Items[0].ToString();
                cmbTDSType.Text = cmbTDSType.Items[0].ToString();
                cmbSign.Text = cmbSign.Items[0].ToString();
                cmbMSME.Text = cmbMSME.Items[1].ToString();

                string show;
                // "ShowInAllvouchers" defaults to "Y" when missing, which selects the first item.
                // Any other value selects the second.
                show = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ShowInAllvouchers", "Y");
                if (show == "Y")
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[0].ToString();
                }
                else
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[1].ToString();
                }


                string tmpstate;
                // The default state falls back to a single space, not an empty string, when the
                // INI key is absent.
                tmpstate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "DefaultState", " ");
                txtState.Text = tmpstate;

                alstParty.Clear();
                ObjSuplier.Openingreferences = null;
                alstTransport.Clear();
                alstState.SelId = 0;
                alstState.SelText = "";
                // The totals are refreshed after the reset so the credit, debit and difference
                // boxes match the stored openings.
                Fill_Opening();
                txtAccountName.Focus();
                // The GST-type and commission items are cleared and re-added on every reset, so
                // repeated resets never produce duplicate entries.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                cmbCommOn.Items.Clear();
                cmbCommOn.Items.Add("Sales");
                cmbCommOn.Items.Add("Pymt Rcvd");
                cmbCommOn.Text = cmbCommOn.Items[0].ToString();
                chkBlackListedCust.Checked = false;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Shows total opening credit and debit and their net difference with a C or D suffix.
        /// </summary>
        public void Fill_Opening()
        {
            try
            {
                double Credit = 0;
                double Debit = 0;
                double Difference = 0;
                string Sign = "";
                // ReadOpening returns the credit total and fills Debit through the ref parameter.
                Credit = Program.ObjAccountDL.ReadOpening(ref Debit);
                // Ties go to the else branch. Equal totals give a difference of 0 with sign "D",
                // but the sign is not shown for zero.
                if (Credit > Debit)
                {
                    Difference = Credit - Debit;
                    Sign = "C";
                }
                else
                {
                    Difference = Debit - Credit;
                    Sign = "D";
                }
                txtCredit.Text = Credit.ToString();
                txtDebit.Text = Debit.ToString();
                if (Difference != 0)
                {
                    // Only the difference is rounded. For example, Credit 1500 and Debit 1200.456
                    // give 299.544, shown as "299.54  C", while the credit and debit boxes show
                    // the unrounded values.
                    txtDifference.Text = Math.Round(Difference, 2).ToString() + "  " + Sign;
                }
                else
                {
                    txtDifference.Text = Difference.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// An existing record always closes at once. A new record asks for confirmation only when
        /// the company INI sets MasterCancelFlag to "T". The default "F" closes without asking.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {

                    string mastercancel;
                    mastercancel = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterCancelFlag", "F");
                    if (mastercancel == "T")
                    {

                        DialogResult intResult = MessageBox.Show("Do You want to Close the Supplier New ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (intResult == DialogResult.No)
                        {
                            // Answering No keeps the form open with its entered data intact.
                            return;
                        }
                    }
                }
                this.Close(); //Close the form
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Copies the name into the code and display-name boxes on every change. Any manual edit to
        /// those two boxes is overwritten as soon as the name is typed into again.
        /// </summary>
        private void txtAccountName_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                txtAccountCode.Text = txtAccountName.Text;
                txtDisplayName.Text = txtAccountName.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}
