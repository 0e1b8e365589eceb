/*
 * Gathers supplier account data from the form's controls into the shared ObjSuplier object, checks
 * the entry before it is saved, resets the form for a new supplier and shows the running
 * opening-balance totals. Set_DataObject writes into whatever Supplier instance ObjSuplier holds
 * at the time, and ClearControls replaces that instance with a fresh one built from
 * Program.oGlobal.GrpSupplier. SaveFlag decides whether entry date and opening balance are taken
 * from the form, DeleteFlag is filled by the duplicate-name lookup in Validate_Entry, and
 * SupplierId identifies the current record in both. Every method catches its own exceptions, shows
 * and logs them through LogMessage, and then returns normally.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using LorraTor;
using System.Reflection;
using ABM6_Account;
using Weldano;


namespace ABM_6.Forms.Account
{
    public partial class frmSupplierNew : Form
    {
        #region "Fill Values from Controls to Object"

        /// <summary>
        /// Set_DataObject
        /// </summary>
        public void Set_DataObject()
        {
            // Any exception below ends the copy at that point, so ObjSuplier keeps the fields
            // already set and the old values for the rest; the method has no return value, so
            // callers cannot tell that this happened.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // The entry date is stamped only for a new record, so an edit keeps the original
                // entry date while the modified date and user are refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjSuplier.EntryDate__AM_EntryDate = DateTime.Now;
                }
                ObjSuplier.ModifiedDate__AM_ModifiedDate = DateTime.Now;
                ObjSuplier.UserId__AM_UserId = Program.UserId;

                ObjSuplier.Id__AM_AccId = Convert.ToInt32(SupplierId);
                ObjSuplier.OpeningType = "PO";

                ObjSuplier.Name__AM_AccName = txtAccountName.Text.Trim();
                ObjSuplier.Code__AM_AccCode = txtAccountCode.Text.Trim();
                ObjSuplier.DisplayName__AM_AccAlias = txtDisplayName.Text.Trim();

                // The same variable is reused for both combo boxes; if either has no selection,
                // SelectedItem is null and the next line's item.Value throws, which the catch
                // block reports.
                AmisysItem item;
                item = (AmisysItem)cmbUnderGrp.SelectedItem;
                ObjSuplier.Update_AgentFlag = chkUpdateAgent.Checked;
                ObjSuplier.GroupNo__AM_GrpNo = Convert.ToInt32(item.Value);
                item = (AmisysItem)cmbSubUnderGroup.SelectedItem;
                ObjSuplier.SubGroupNo__AM_SubGrpNo = Convert.ToInt32(item.Value);
                ObjSuplier.WhatsappNo__AM_WhatsappNo = txtWhatsappNo.Text.ToString();
                // A new supplier always takes its opening sign and balance from the form; an
                // existing one takes them only when its stored year equals Program.CurrentYear.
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
                    // Both years are compared as strings, so they match only when their ToString
                    // forms are identical.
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
                        // For a record from another year the form values are ignored and the
                        // object's own OpeningSign and Opening are copied into the fields that get
                        // saved, so the opening balance cannot be changed from here.
                        ObjSuplier.OpeningSign__AM_OpeningSign = ObjSuplier.OpeningSign;
                        ObjSuplier.Opening__AM_Opening = ObjSuplier.Opening;
                    }

                }

                ObjSuplier.Prefix__AM_Prefix = txtPrefix.Text;
                ObjSuplier.Remarks__AM_Remarks = txtRemarks.Text;
                ObjSuplier.SubType__AM_SubType = txtAccSubType.Text.ToString();
                ObjSuplier.AccDetails.ContactPerson1__AD_CtPerson1 = txtCtPerson1.Text;
                ObjSuplier.AccDetails.ContactPerson2__AD_CtPerson2 = txtCtPerson2.Text;
                ObjSuplier.AccDetails.ContactPerson3__AD_CtPerson3 = txtCtPerson3.Text;
                // Contact slots 4 and 5 are filled from the controls numbered 9 and 10, and the
                // matching mobile and checkbox fields below follow the same pairing.
                ObjSuplier.AccDetails.ContactPerson4__AD_CtPerson4 = txtCtPerson9.Text;
                ObjSuplier.AccDetails.ContactPerson5__AD_CtPerson5 = txtCtPerson10.Text;
                ObjSuplier.AccDetails.CtMob1__AD_CtMob1 = txtCtMob1.Text;
                ObjSuplier.AccDetails.CtMob2__AD_CtMob2 = txtCtMob2.Text;
                ObjSuplier.AccDetails.CtMob3__AD_CtMob3 = txtCtMob3.Text;
                ObjSuplier.AccDetails.CtMob4__AD_CtMob4 = txtCtMob9.Text;
                ObjSuplier.AccDetails.CtMob5__AD_CtMob5 = txtCtMob10.Text;
                ObjSuplier.AccDetails.TinPassword__AD_TinPassword = txtTinPassword.Text;
                ObjSuplier.AccDetails.District__AD_District = txtDistrict.Text;
                ObjSuplier.AccDetails.Comm__AD_Comm = txtcommPer.Text.ToString();
                // Each checkbox is stored as the character 'T' when checked and 'F' when not; the
                // same mapping is used for the five contact checkboxes below.
                if (chkOppBalance.Checked)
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
                // An empty discount box becomes 0; other text is parsed as a float and then
                // widened to double.
                if (txtDiscount.Text == "")
                {
                    ObjSuplier.AccDetails.Discount__AD_Discount = 0;
                }
                else
                {
                    ObjSuplier.AccDetails.Discount__AD_Discount = (double)float.Parse(txtDiscount.Text);
                }

                // An empty payment-terms box gives zero credit days; a value that is not a whole
                // number makes Int32.Parse throw.
                if (txtPymtTerms.Text == "")
                {
                    ObjSuplier.AccDetails.creditDays__AD_CreditDays = 0;
                }
                else
                {
                    ObjSuplier.AccDetails.creditDays__AD_CreditDays = (Int32.Parse(txtPymtTerms.Text));
                }
                ObjSuplier.AccDetails.Email__AD_Email = txtEmail.Text;
                ObjSuplier.AccDetails.CashCredit__AD_CashCredit = cmbCashCredit.Text;

                // Transport, party and agent are stored by the SelId of their list controls, while
                // the transport name is taken separately from the text box.
                ObjSuplier.AccDetails.TransportId__AD_TransportId = alstTransport.SelId;
                ObjSuplier.AccDetails.Transport__AD_Transport = txtTransport.Text;
                ObjSuplier.AccDetails.CstNo__AD_CSTNo = txtCSTNo.Text;


                ObjSuplier.AccDetails.CGSTNo__AD_CGSTNo = txtcgstNo.Text;
                ObjSuplier.AccDetails.SGSTNo__AD_SGSTNo = txtMSMEno.Text;
                ObjSuplier.AccDetails.IGSTNo__AD_IGSTNo = cmbMSME.Text;

                ObjSuplier.AccDetails.GSTType__AD_GSTType = cmbRegisterd.Text.ToString();
                ObjSuplier.AccDetails.IsExportIGST__AD_IsExportIGST = chkIsIGST.Checked;
                ObjSuplier.AccDetails.TinNo__AD_TinNo = txtTINNo.Text;




                ObjSuplier.AccDetails.PanNo__AD_PANNo = txtIncomeTax.Text;
                ObjSuplier.AccDetails.AadharNo__AD_AadharNo = txtAadharNo.Text;
                ObjSuplier.AccDetails.MainParty__AD_MainParty = cmboIsparty.Text;
                ObjSuplier.AccDetails.PartyId__AD_PartyId = alstParty.SelId;
                ObjSuplier.AccDetails.AgentId1__AD_AgentId1 = alstSupplierAgent.SelId;
                ObjSuplier.AccDetails.ShowAll__AD_ShowInAll = cmbAllvouchers.Text;
                // When TDS is "Yes" and the percentage box is empty, TDSPer is left at whatever
                // the object already held; when the combo shows neither "Yes" nor "No", neither
                // the flag nor the percentage is changed.
                if (cmbTDSType.Text == "Yes")
                {
                    ObjSuplier.AccDetails.TDSFlag__AD_TDSFlag = 'Y';
                    if (txtTdsPer.Text != "")
                    {
                        ObjSuplier.AccDetails.TDSPer__AD_TDSPer = Convert.ToDouble(txtTdsPer.Text.ToString());
                    }
                }
                if (cmbTDSType.Text == "No")
                {
                    ObjSuplier.AccDetails.TDSFlag__AD_TDSFlag = 'N';
                    ObjSuplier.AccDetails.TDSPer__AD_TDSPer = 0;
                }
                ObjSuplier.AccDetails.BankName__AD_BankName = txtBankName.Text.ToString();
                ObjSuplier.AccDetails.IFCSCode__AD_IFCSCode = txtIFCSCode.Text.ToString();
                ObjSuplier.AccDetails.BranchName__AD_BranchName = txtBranchName.Text.ToString();
                ObjSuplier.AccDetails.BankName__AD_BankName = txtBankName.Text.ToString();
                ObjSuplier.AccDetails.IFCSCode__AD_IFCSCode = txtIFCSCode.Text.ToString();
                ObjSuplier.AccDetails.BranchName__AD_BranchName = txtBranchName.Text.ToString();

                ObjSuplier.AccDetails.DeliveryAt__AD_DeliveryAt = txtDeliveryAt.Text;
                ObjSuplier.AccDetails.Remarks__AD_Remarks = txtRemarks1.Text;
                ObjSuplier.AccDetails.CommType__AD_CommType = cmbCommtype.Text;
                ObjSuplier.AccDetails.CINNo__AD_CINNo = txtCINNo.Text.ToString();
                // The commission-rate box is trimmed before the empty check, so spaces alone count
                // as zero, but the untrimmed text is what double.Parse receives.
                if (txtCommRate.Text.Trim() == "")
                {
                    ObjSuplier.AccDetails.CommRate__AD_CommRate = 0;
                }
                else
                {
                    ObjSuplier.AccDetails.CommRate__AD_CommRate = double.Parse(txtCommRate.Text);
                }
                // The combo text is mapped as "Yes" to "T" and "Allow" to "A"; any other text,
                // including an empty box, is stored as "F".
                if (cmbBlackList.Text == "Yes")
                {
                    ObjSuplier.AccDetails.BlackCustFlag__AD_BlackCustFlag = "T";
                }
                else if (cmbBlackList.Text == "Allow")
                {
                    ObjSuplier.AccDetails.BlackCustFlag__AD_BlackCustFlag = "A";
                }
                else
                {
                    ObjSuplier.AccDetails.BlackCustFlag__AD_BlackCustFlag = "F";
                }

                if (txtPODCharges.Text == "")
                {
                    ObjSuplier.AccDetails.PODCharges__AD_PODCharges = 0;
                }
                else
                {
                    ObjSuplier.AccDetails.PODCharges__AD_PODCharges = (double)float.Parse(txtPODCharges.Text);
                }

                // When the selected text contains a hyphen and is longer than four characters, the
                // first three characters are dropped, so "12-North" is stored as "North"; the
                // position of the hyphen is not checked, so any longer text containing a hyphen
                // also loses its first three characters.
                if (alstState.SelText.Contains("-") && alstState.SelText.Length > 4)
                {
                    ObjSuplier.AccDetails.GState__AD_GState = alstState.SelText.ToString().Substring(3);
                }
                else
                {
                    ObjSuplier.AccDetails.GState__AD_GState = alstState.SelText.ToString();
                }
                ObjSuplier.AccDetails.GStateCode__AD_GStateCode = txtGStateCode.Text.ToString();
                ObjSuplier.AccDetails.Chithiday__AD_Chithiday = txtChithiday.Text.ToString();
                ObjSuplier.AccDetails.PaymentDay__AD_PaymentDay = txtPaymentDay.Text.ToString();

                // Formatting to "hh:mm tt" and parsing the result back keeps only the hour and
                // minute: a picker value of 14:35:20 becomes "02:35 PM", which parses to the
                // current date at 14:35:00.
                ObjSuplier.AccDetails.FromTime__AD_FromTime = Convert.ToDateTime(dtpChithidayFrom.Value.ToString("hh:mm tt"));
                ObjSuplier.AccDetails.ToTime__AD_ToTime = Convert.ToDateTime(dtpChithidayTo.Value.ToString("hh:mm tt"));
                ObjSuplier.AccDetails.PaymentFrom__AD_PaymentFrom = Convert.ToDateTime(dtpPaymentdayFrom.Value.ToString("hh:mm tt"));
                ObjSuplier.AccDetails.PaymentTo__AD_PaymentTo = Convert.ToDateTime(dtpPaymentdayTo.Value.ToString("hh:mm tt"));
                // Only "Yes" sets the flag to 'Y'; any other combo text gives 'N', and in both
                // branches an empty or untouched percentage box leaves TCSPer as it was.
                if (cmbtcs.Text == "Yes")
                {
                    ObjSuplier.AccDetails.TCSFlag__AD_TCSFlag = 'Y';
                    if (txttcs.Text.ToString().Trim() != "")
                    {
                        ObjSuplier.AccDetails.TCSPer__AD_TCSPer = Convert.ToDouble(txttcs.Text.ToString());
                    }
                }
                else
                {
                    ObjSuplier.AccDetails.TCSFlag__AD_TCSFlag = 'N';
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // The error text is built from the form name, the current method name, the
                // exception message and its source, and is shown to the user before it is written
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Validate"
        /// <summary>
        /// Validate_Entry
        /// </summary>
        bool Validate_Entry()
        {
            // The checks run in order: name present, name duplicate, optional contact-number
            // lookup, then agent selected. Only the empty-name and empty-agent cases return at
            // once.
            try
            {
                bool Flag = true;
                // An empty name is rejected before any database call, so the lookups below never
                // run with a blank name.
                if (txtAccountName.Text == "")
                {
                    MessageBox.Show("Enter Supplier Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAccountName.Focus();
                    Flag = false;
                    return Flag;
                }
                // The duplicate check receives the name after it passes through MyString.txtTb,
                // not the raw box text.
                string accountname = MyString.txtTb(txtAccountName.Text);

                // The lookup also writes DeleteFlag through the ref argument, and the duplicate
                // result is acted on only when that flag comes back as "F".
                bool isduplicate = Program.ObjAccountDL.IsDuplicate_AccountName(accountname, SupplierId, "", 0, ref DeleteFlag);
                if (DeleteFlag == "F")
                {
                    if (isduplicate)
                    {
                        MessageBox.Show("Customer Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtAccountName.Focus();
                        // A duplicate name sets Flag to false but does not return, so the
                        // contact-number lookup and the agent check still run and can show their
                        // own messages before false is returned.
                        Flag = false;

                    }
                }
                string MasterAddingDetail = "F";
                // The contact-number lookup is switched on per company by the MasterAddDetails key
                // in the company INI file, with "F" passed as the fallback value.
                MasterAddingDetail = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterAddDetails", "F");



                if (MasterAddingDetail == "T")
                {
                    string adressid = "";
                    string Address = "";
                    string address1 = txtCtMob1.Text;
                    string address2 = txtCtMob2.Text;
                    string address3 = txtCtMob3.Text;
                    string address4 = txtMobileNo.Text;
                    string address5 = txtOfficeNo.Text;
                    string address6 = txtResidenceNo.Text;
                    // The lookup runs only when at least one of the six numbers is filled in, and
                    // it passes SupplierId along with them.
                    if (address1 != "" || address2 != "" || address3 != "" || address4 != "" || address5 != "" || address6 != "")
                    {
                        adressid = Program.ObjAccountDL.IsDuplicate_CustBlackListed(address1, address2, address3, address4, address5, address6, ref Address, SupplierId);

                        // A match only shows a warning; it does not change Flag, so the entry can
                        // still pass validation.
                        if (adressid != "")
                        {
                            MessageBox.Show(Address + "is detected for " + adressid + "  Account.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }

                }

                // The agent is judged by the text shown in the list control, not by its selected
                // id.
                if (alstSupplierAgent.SelText == "")
                {
                    MessageBox.Show("Enter Agent Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplierAgent.Focus();
                    Flag = false;
                    return Flag;
                }

                return Flag;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception during validation counts as a failed entry, so nothing is saved
                // after an error here.
                return false;
            }
        }
        #endregion
        #region "Clear Controls"
        /// <summary>
        /// Clear_DataObject
        /// </summary>
        public void ClearControls()
        {
            try
            {
                // DeleteFlag is reset and a new Supplier object is created before the controls are
                // cleared, so a later Set_DataObject call fills a fresh object instead of the
                // previous record.
                DeleteFlag = "F";
                ObjSuplier = new Supplier(Program.oGlobal.GrpSupplier);
                AmiTheme.ClearFormControls(this);
                txtopeningBal.Text = "0.00";
                txtState.Text = "";
                // The defaults are picked by list position, so these combo boxes must already hold
                // their items; cmbtcs and cmbMSME need at least two, or Items[1] throws and the
                // rest of the reset is skipped.
                cmboIsparty.Text = cmboIsparty.Items[0].ToString();
                cmbSign.Text = cmbSign.Items[0].ToString();
                cmbTDSType.Text = cmbTDSType.Items[0].ToString();
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                cmbMSME.Text = cmbMSME.Items[1].ToString();

              
                string showinallvoucher = "";
                // The ShowInAllvouchers INI key chooses the first item when it is "Y" (also the
                // fallback) and the second item for any other value.
                showinallvoucher = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ShowInAllvouchers", "Y");
                if (showinallvoucher == "Y")
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[0].ToString();
                }
                else
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[1].ToString();
                }

                string defaultstate = "";
                // The state box is first emptied and then set from the DefaultState INI key, whose
                // fallback is a single space rather than an empty string.
                defaultstate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "DefaultState", " ");
                txtState.Text = defaultstate;

                alstParty.Clear();
                ObjSuplier.Openingreferences = null;
                txtDeliveryAt.Text = "";
                txtRemarks1.Text = "";
                txtCommRate.Text = "";
                cmbBlackList.Text = "No";
                alstTransport.Clear();
                // The agent list is refilled as part of every reset, which matters because
                // Validate_Entry rejects a supplier whose agent text is empty.
                alstSupplierAgent_ShowList();
                alstState.SelId = 0;
                alstState.SelText = "";

                // Refreshing the opening totals here keeps the credit, debit and difference boxes
                // in line with the stored data each time the form is reset.
                Fill_Opening();
                txtAccountName.Focus();
                // The registration combo is emptied before its three items are added, so repeated
                // resets do not pile up duplicate entries, and the first item, "Registered",
                // becomes the default.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_Opening

        /// <summary>
        /// Fill_Opening
        /// </summary>
        public void Fill_Opening()
        {
            try
            {
                double CrTotal = 0;
                double DrTotal = 0;
                double Total = 0;
                string sign = "";
                // ReadOpening returns the credit total and fills the debit total through the ref
                // argument.
                CrTotal = Program.ObjAccountDL.ReadOpening(ref DrTotal);
                // The larger side decides the sign: credit 1500 and debit 1200 give 300 with sign
                // "C", while debit 1500 and credit 1200 give 300 with sign "D".
                if (CrTotal > DrTotal)
                {
                    Total = CrTotal - DrTotal;
                    sign = "C";
                }
                else
                {
                    Total = DrTotal - CrTotal;
                    sign = "D";
                }
                txtCredit.Text = CrTotal.ToString();
                txtDebit.Text = DrTotal.ToString();
                // A non-zero difference is rounded to two places and followed by two spaces and
                // its sign, for example "300  C"; equal totals show just "0" without a sign.
                if (Total != 0)
                {
                    txtDifference.Text = Math.Round(Total, 2).ToString() + "  " + sign;
                }
                else
                {
                    txtDifference.Text = Total.ToString();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // A confirmation is asked for only when the form is in "New" mode and the
                // MasterCancelFlag INI key is "T"; in every other case the form closes at once.
                if (SaveFlag == "New")
                {
                    string deleteflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterCancelFlag", "F");
                    if (deleteflag == "T")
                    {
                        // Answering No returns before Close, so the form stays open with its
                        // entries intact.
                        if (MessageBox.Show("Do You want to Close the Supplier New ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                
                Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtAccountName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change to the name overwrites the code and display name, so any manual
                // edit to those two boxes is lost the next time the name changes.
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
