/*
 * Sets up and resets the new-customer entry form and handles its small input events. The load
 * handler fills the fixed combo choices and reads company INI switches to pick defaults and decide
 * which optional tab pages appear. It then calls ClearControls, which builds a fresh Customer
 * object, blanks the controls and reloads the agent list, the opening totals and other defaults.
 * Lookup buttons open a frmList dialog over a keyword list and copy the chosen text into a field,
 * and the opening button hands the customer's opening references to frmOpening and takes them
 * back. Every handler traps its own exceptions, shows the message and writes it to the exception
 * log, so a failure ends only that handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Voucher;
using ABM6_Account;
using Weldano;
using ABM_6.MDI;
using ABM6_Item;
using ClassLibrary1;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerNew : Form
    {
        #region Form Events
        /// <summary>
        /// Runs once when the form loads. The combo lists must be filled here before ClearControls
        /// runs, because ClearControls picks entries by index from cmbSign, cmbtcs, cmbMSME and
        /// cmbAllvouchers, and an index into an empty Items list throws.
        /// </summary>
        private void frmCustomerNew_Load(object sender, EventArgs e)
        {
            // Any exception below is shown and logged instead of being rethrown, so the form still
            // opens, possibly only partly set up.
            try
            {
                //---------log section--------------
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                //---------log section ends--------
                this.WindowState = FormWindowState.Maximized;
                Weldano.AmiTheme2016.ApplyTheme(this);

                //Fill Sign
                cmbSign.Items.Clear();
                // Index 0 of this list is D, which ClearControls picks as the default sign on
                // every clear.
                cmbSign.Items.Add("D");
                cmbSign.Items.Add("C");

                //Fill Yes No
                cmbAllvouchers.Items.Clear();
                // ClearControls chooses Y (index 0) or N (index 1) from this list according to the
                // ShowInAllvouchers setting.
                cmbAllvouchers.Items.Add("Y");
                cmbAllvouchers.Items.Add("N");

                //Fill Comm Type
                cmbCommtype.Items.Clear();
                cmbCommtype.Items.Add("Pcs");
                cmbCommtype.Items.Add("Per(%)");
                // Pcs, the first entry, is the starting commission type; ClearControls does not
                // reset this combo.
                cmbCommtype.Text = cmbCommtype.Items[0].ToString();

                //Fill Cash/Credit
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit");
                cmbCashCredit.Items.Add("Cash");

                // Only the exact text Cash selects Cash; any other value, including the Credit
                // fallback or a lowercase cash, leaves Credit selected.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "PymtType", "Credit") == "Cash")
                {
                    cmbCashCredit.Text = cmbCashCredit.Items[1].ToString();
                }
                else
                {
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                }

                //Fill TCS Codition START GST_TCS
                cmbtcs.Items.Clear();
                // No, at index 1, is the starting value here and is set again by ClearControls.
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                //Fill TCS Codition END GST_TCS
                cmbMSME.Items.Clear();
                cmbMSME.Items.Add("Yes");
                cmbMSME.Items.Add("No");
                cmbMSME.Text = cmbMSME.Items[1].ToString();
                // The blacklist combo has a third choice, Allow; No at index 1 is the starting
                // value and ClearControls does not reset it.
                cmbBlackList.Items.Clear();
                cmbBlackList.Items.Add("Yes");
                cmbBlackList.Items.Add("No");
                cmbBlackList.Items.Add("Allow");
                cmbBlackList.Text = cmbBlackList.Items[1].ToString();

                // Blank the form and write its defaults; the combos filled above must already hold
                // their items at this point.
                ClearControls();
                // User rights are applied after ClearControls has run, so on load they are the
                // last step to act on control state such as the contact buttons it disables.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;

                // The update-agent checkbox starts disabled regardless of the INI setting read
                // below.
                chkUpdateAgent.Enabled = false;
                txtAccountName.Focus();
                // ClearControls has already loaded the agent list once; this call repeats the load
                // and the default-agent selection.
                alstAgent_ShowList();
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "chkUpdateAgent", "T") == "T")
                {
                    chkUpdateAgent.Visible = false;
                }
                else
                {
                    chkUpdateAgent.Visible = false;
                }
                // The remarks label caption comes from the company INI, with Remarks as the
                // fallback text.
                lblRemarks.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "lblRemarks", "Remarks");

                // A single & in a WinForms label marks the next letter as a mnemonic and is not
                // drawn; doubling it shows a literal ampersand, so a caption such as Disc & Exp
                // displays as written.
                lblDisc2.Text = Program.oGlobal.DiscountLabel2.Replace("&", "&&");
                this.CancelButton = btnCancel;

                // All optional pages are removed first and re-added one by one below, so the
                // visible set depends only on the INI switches, and enabled pages come back after
                // any page left in place, in the order 2, 3, 4, 5.
                tabControl1.TabPages.Remove(tabPage2);
                tabControl1.TabPages.Remove(tabPage3);
                tabControl1.TabPages.Remove(tabPage4);
                tabControl1.TabPages.Remove(tabPage5);

                string sMasterAdd;
                // MasterAddDetails falls back to T, so the address page shows unless the key is
                // set otherwise; the login, item-rate and transport pages fall back to F and stay
                // hidden unless switched on.
                sMasterAdd = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterAddDetails", "T");

                if (sMasterAdd == "T")
                {
                    tabControl1.TabPages.Add(tabPage2);
                }
                string sLogin;
                sLogin = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterLogin", "F");
                if (sLogin == "T")
                {

                    tabControl1.TabPages.Add(tabPage3);
                }
                string sItemrate;
                sItemrate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterItemrate", "F");
                if (sItemrate == "T")
                {
                    tabControl1.TabPages.Add(tabPage4);
                }
                string sTransport;
                sTransport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterTransportCharges", "F");
                if (sTransport == "T")
                {
                    tabControl1.TabPages.Add(tabPage5);
                }

                string iMasterTabIndex;
                iMasterTabIndex = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterTabIndex", "F");
                // When enabled, Set_tabIndex limits Tab navigation to the main fields of the first
                // page.
                if (iMasterTabIndex == "T")
                {
                    Set_tabIndex();
                }
                // Focus is requested again after the tab pages have been rebuilt.
                txtAccountName.Focus();

                // The form-type flag on Program is set to C every time this form loads.
                Program.FormTypeFlag = "C";

                // The comparison is case-sensitive: only the lowercase word true shows the manual
                // group label and combo; True or T hides them.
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

                //---------log section--------------
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                //---------log section ends--------
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                // The message carries the form and method name, so both the dialog and the
                // exception log show where the error arose.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }
        /// <summary>
        /// Resets the form for entering another customer. It replaces ObjCustomer with a new
        /// Customer for the customer group, so opening references from a previous entry are
        /// dropped, then blanks every control through AmiTheme.ClearFormControls and writes the
        /// defaults back. The defaults must come after that bulk clear, otherwise the clear would
        /// wipe them.
        /// </summary>
        public void ClearControls()
        {
            try
            {
                DeleteFlag = "F";
                ObjCustomer = new Customer(Program.oGlobal.GrpCustomer);
                AmiTheme.ClearFormControls(this);

                dctr = 0; //clear image
                // Opening balance is shown as 0.00 rather than left blank.
                txtopeningBal.Text = "0.00";
                //Isparty
                txtState.Text = "";
                // The Y/N list is rebuilt on every clear with Y as the default;
                // cmboIsparty_SelectedIndexChanged keeps alstParty disabled while Y is chosen.
                cmboIsparty.Items.Clear();
                cmboIsparty.Items.Add("Y");
                cmboIsparty.Items.Add("N");
                cmboIsparty.Text = cmboIsparty.Items[0].ToString();

                //Cust / Wholesaler
                cmbCustType.Items.Clear();
                // WholeSale is the default customer type after each clear.
                cmbCustType.Items.Add("WholeSale");
                cmbCustType.Items.Add("Retailer");
                cmbCustType.Text = cmbCustType.Items[0].ToString();

                // These index lookups rely on the items the load handler added to these combos.
                cmbSign.Text = cmbSign.Items[0].ToString();
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                cmbMSME.Text = cmbMSME.Items[1].ToString();

                string strShowinvouchers;
                strShowinvouchers = "";
                // Any value other than exactly Y selects N.
                strShowinvouchers = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ShowInAllvouchers", "Y");
                if (strShowinvouchers=="Y") 
                { 
                    cmbAllvouchers.Text = cmbAllvouchers.Items[0].ToString();
                }
                else 
                { 
                    cmbAllvouchers.Text = cmbAllvouchers.Items[1].ToString();
                }

                string stateText;
                // The state box takes the company default state from the INI, replacing the blank
                // written a few lines above.
                stateText = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "DefaultState", " ");
                txtState.Text = stateText;

                // Party, rate list and transport selections are emptied so nothing carries over
                // from the previous customer.
                alstParty.Clear();

                alstRateList.Clear();

                alstTransport.Clear();

                txtDeliveryAt.Text = "";
                txtRemarks1.Text = "";

                txtCommRate.Text = "";

                // The three contact-person buttons are disabled after every clear.
                btnCtPer1.Enabled = false;
                btnCtPer2.Enabled = false;
                btnCtPer3.Enabled = false;

                txtTransport.Text = "";

                // When PaymentTerms is T, payment terms default to 30; otherwise the field stays
                // as ClearFormControls left it.
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "PaymentTerms", "F"))
                {
                    txtPymtTerms.Text = "30";
                }

                // Reloading the agent list also reselects the company's default agent.
                alstAgent_ShowList();

                // SelId 0 with empty text leaves no state chosen in the state list.
                alstState.SelId = 0;
                alstState.SelText = "";

                // Refresh the debit, credit and difference totals shown on the form.
                Fill_Opening();

                txtAccountName.Focus();

                pictureBox1.Image = null;
                checkBox1.Checked = false;
                DeleteFlag = "F";
                // The sub-group combo and the registration and rate-type lists are rebuilt last;
                // Registered and ---- are their defaults.
                Fill_SubGroupCombo();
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
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }
        /// <summary>
        /// Shows the opening totals. ReadOpening returns the credit total and writes the debit
        /// total through its ref argument; the difference is always shown as a positive amount
        /// followed by C or D for whichever side is larger. For example credit 500 and debit 200
        /// give 300  C, credit 200 and debit 500 give 300  D, and equal totals give 0 with no side
        /// letter.
        /// </summary>
        public void Fill_Opening()
        {
            try
            {
                double Credit;
                double Debit;
                double Difference;
                string SignDebitCredit;
                Credit = 0;
                Debit = 0;
                Difference = 0;
                SignDebitCredit = "";

                // Debit is filled by this same call through ref, so both totals come from one
                // read.
                Credit = Program.ObjAccountDL.ReadOpening(ref Debit);

                // On a tie the else branch runs and chooses D, but the letter is not shown because
                // the difference is zero.
                if (Credit > Debit)
                {
                    Difference = Credit - Debit;
                    SignDebitCredit = "C";
                }
                else
                {
                    Difference = Debit - Credit;
                    SignDebitCredit = "D";
                }

                // Default double formatting is used, so a total of 500 appears as 500, not 500.00.
                txtCredit.Text = Credit.ToString();
                txtDebit.Text = Debit.ToString();
                if (Difference != 0)
                {
                    txtDifference.Text = Difference + "  " + SignDebitCredit;
                }
                else
                {
                    txtDifference.Text = Difference.ToString();
                }
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }
        /// <summary>
        /// Each change to the account name is copied into the account code and display name,
        /// overwriting anything typed there before, so those two boxes keep a custom value only if
        /// edited after the name.
        /// </summary>
        private void txtAccountName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtAccountCode.Text = txtAccountName.Text;
                txtDisplayName.Text = txtAccountName.Text;
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }
        /// <summary>
        /// Escape sets CancelButton to btnCancel again, which the load handler has already done,
        /// and Enter is turned into a Tab key press so focus moves to the next control in tab
        /// order.
        /// </summary>
        private void frmCustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // 27 is the Escape character code.
                if (e.KeyChar == 27)
                { this.CancelButton = btnCancel; }

                // 13 is the Enter (carriage return) character code; SendKeys posts a Tab in its
                // place.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }

        /// <summary>
        /// Typed-key filter for the opening balance: digits and Backspace (code 8) are always
        /// accepted, and a decimal point only while the text has none yet. For example with 12.5 in
        /// the box another point is rejected, while 125 can still take one. Setting Handled to true
        /// drops the key before it reaches the text box.
        /// </summary>
        private void txtopeningBal_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtopeningBal.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }

        /// <summary>
        /// Called from the load handler when MasterTabIndex is T. Secondary fields have TabStop
        /// turned off so Tab, and Enter through the form's key handler, skip them, and the main
        /// fields get tab indexes 0 to 13 in entry order, from account name through the
        /// all-vouchers combo. Controls left out of the tab order can still be reached with the
        /// mouse.
        /// </summary>
        public void Set_tabIndex()
        {
            txtAccountCode.TabStop = false;
            txtDisplayName.TabStop = false;
            cmbSign.TabStop = false;
            txtopeningBal.TabStop = false;
            txtRemarks.TabStop = false;
            txtCtPerson2.TabStop = false;
            txtCtMob2.TabStop = false;
            txtCtPerson3.TabStop = false;
            txtCtMob3.TabStop = false;
            btnCtPer1.TabStop = false;
            btnCtPer2.TabStop = false;
            btnCtPer3.TabStop = false;
            txtCtPerson9.TabStop = false;
            txtCtMob9.TabStop = false;
            txtCtPerson10.TabStop = false;
            txtCtMob10.TabStop = false;
            txtTinPassword.TabStop = false; btnCtPer9.TabStop = false;
            txtDistrict.TabStop = false;
            btnCtPer10.TabStop = false;
            txtAddress1.TabStop = false;
            txtAddress2.TabStop = false;
            txtAddress3.TabStop = false;
            txtArea.TabStop = false;
            txtprintingadd.TabStop = false;
            txtPinCode.TabStop = false;
            chk1.TabStop = false;
            chK2.TabStop = false;
            chk3.TabStop = false;
            txtMobileNo.TabStop = false;
            txtOfficeNo.TabStop = false;
            txtResidenceNo.TabStop = false;
            txtFax.TabStop = false;
            txtEmail.TabStop = false;
            chkOppBalance.TabStop = false;
            btnOpening.TabStop = false;
            chkUpdateAgent.TabStop = false;


            txtDebit.TabStop = false;
            txtCredit.TabStop = false;
            txtDifference.TabStop = false;
            txtBankAccNum.TabStop = false;
            txtFax.TabStop = false;
            txtDLNo1.TabStop = false;
            txtDLNo2.TabStop = false;
            txtDiv.TabStop = false;
            txtComm.TabStop = false;
            txtEccNo.TabStop = false;
            txtRange.TabStop = false;
            txtBankName.TabStop = false;
            txtBranchName.TabStop = false;
            txtIFCSCode.TabStop = false;
            txtIncomeTax.TabStop = false;
            alstRateList.TabStop = false;
            cmboIsparty.TabStop = false;
            alstParty.TabStop = false;
            cmbCashCredit.TabStop = false;
            //Set Tabindex
            //Tab 1
            txtAccountName.TabIndex = 0;
            txtCtPerson1.TabIndex = 1;
            txtCtMob1.TabIndex = 2;
            txtCity.TabIndex = 3;
            txtState.TabIndex = 4;
            txtDiscount.TabIndex = 5;
            txtDiscount2.TabIndex = 6;
            txtPymtTerms.TabIndex = 7;
            txtTransport.TabIndex = 8;
            txtCSTNo.TabIndex = 9;
            txtTINNo.TabIndex = 10;
            alstAgent.TabIndex = 11;
            txtPaymentLimit.TabIndex = 12;
            cmbAllvouchers.TabIndex = 13;

        }

        #endregion

        /// <summary>
        /// Loads the agent accounts into alstAgent and places its popup relative to gbWork, 620
        /// right and 60 down, sized 300 by 350. The loop preselects the entry whose Value equals
        /// the company's default agent account; it does not stop at a match, so if more than one
        /// entry matched, the last would stay selected, and with no match the selection is left as
        /// it was.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                ShowDialogflag = true;
                alstAgent.X_Axis = gbWork.Location.X + 620;
                alstAgent.Y_Axis = gbWork.Location.Y + 60;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());

                for (int ictr = 0; ictr < alstAgent.Items.Count; ictr++)
                {
                    if (alstAgent.Items[ictr].Value == Program.oGlobal.AgentAcc)
                    {
                        alstAgent.SelectedItem = alstAgent.Items[ictr];
                        alstAgent.SelId = Convert.ToInt32(alstAgent.Items[ictr].Value);
                        alstAgent.SelText = alstAgent.Items[ictr].Text;
                    }
                }
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }

        /// <summary>
        /// Fills alstParty from accounts in two groups, the customer group and GrpHaste, passed as
        /// one comma-separated string such as 5,7 for group numbers 5 and 7. The list is cleared
        /// first so repeated calls do not add the same accounts twice.
        /// </summary>
        private void alstParty_ShowList()
        {
            try
            {
                ShowDialogflag = true;
                alstParty.X_Axis = gbWork.Location.X + 620;
                alstParty.Y_Axis = gbWork.Location.Y + 40;
                alstParty.W_Width = 300;
                alstParty.H_Height = 350;

                List<ABM6_Account.Account> lstaccount = new List<ABM6_Account.Account>();

                lstaccount = Program.ObjAccountDL.ReadMainPartyAccount(Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpHaste.ToString());

                alstParty.Items.Clear();

                for (int ictr = 0; ictr < lstaccount.Count; ictr++)
                {
                    alstParty.Items.Add
                        (new AmisysItem(lstaccount[ictr].Name__AM_AccName, lstaccount[ictr].Id__AM_AccId));
                }
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }

        /// <summary>
        /// Closes the form. A confirmation is asked only when SaveFlag is New and MasterCancelFlag
        /// is T; answering No keeps the form open, and in every other case the form closes at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    string strConfirm = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterCancelFlag", "F");
                    if (strConfirm == "T")
                    {
                        DialogResult d = MessageBox.Show("Do You want to Close the Customer New ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (d == DialogResult.No)
                            return;
                        else
                        { }
                    }
                }
                Close();
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }

        /// <summary>
        /// While Y is chosen the alstParty list is disabled; any other choice enables it.
        /// </summary>
        private void cmboIsparty_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmboIsparty.Text == "Y")
                    alstParty.Enabled = false;
                else
                    alstParty.Enabled = true;
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }

        /// <summary>
        /// Discount uses the same filter as the opening balance: digits, Backspace, and a single
        /// decimal point.
        /// </summary>
        private void txtDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDiscount.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }

        /// <summary>
        /// Payment terms accept the same decimal input, so a value such as 30.5 can be typed.
        /// </summary>
        private void txtPymtTerms_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPymtTerms.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }

        
        /// <summary>
        /// Payment limit uses the same digits, Backspace and one-decimal-point filter.
        /// </summary>
        private void txtPaymentLimit_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPaymentLimit.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }

        /// <summary>
        /// Shows a pick list of the City keyword entries and copies the chosen text into txtCity.
        /// The same keyword number is given to the dialog and to FillList so both work on one list,
        /// and each entry carries the keyword value as its text and its group number as its value.
        /// The dialog is disposed right after its selection has been read.
        /// </summary>
        private void btnCity_Click(object sender, EventArgs e)
        {
            try
            {

                AmisysItem Item;
                frmList frm = new frmList();
                frm.strKeyCode = "City";
                frm.intKeyNo = 2;

                List<Keyword> lstLed = new List<Keyword>();
                lstLed = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lstAmisysItem = new List<AmisysItem>();
                for (int ictr = 0; ictr < lstLed.Count; ictr++)
                {
                    lstAmisysItem.Add(new AmisysItem(lstLed[ictr].KeyValue__Z_KeyValue, lstLed[ictr].GrpNo__Z_GrpNo));
                }
                frm.Myitems = lstAmisysItem;

                frm.X_Axis = 195;
                frm.Y_Axis = 0;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();

                Item = frm.SelItem;
                frm.Dispose();
                txtCity.Text = Item.Text;
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same lookup as the city button over the Area keyword list; the chosen text goes to
        /// txtArea.
        /// </summary>
        private void btnArea_Click(object sender, EventArgs e)
        {
            try
            {

                AmisysItem Item;

                frmList frm = new frmList();
                frm.strKeyCode = "Area";
                frm.intKeyNo = 3;

                List<Keyword> lstLed = new List<Keyword>();
                lstLed = Program.ObjKeywordDL.FillList(3);
                List<AmisysItem> lstAmisysItem = new List<AmisysItem>();
                for (int ictr = 0; ictr < lstLed.Count; ictr++)
                {
                    lstAmisysItem.Add(new AmisysItem(lstLed[ictr].KeyValue__Z_KeyValue, lstLed[ictr].GrpNo__Z_GrpNo));
                }
                frm.Myitems = lstAmisysItem;

                frm.X_Axis = 195;
                frm.Y_Axis = 0;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();

                Item = frm.SelItem;
                txtArea.Text = Item.Text;
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }

        /// <summary>
        /// Transport lookup; its popup opens further right and lower (630, 230) than the city and
        /// area lists, and the choice fills txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {

                AmisysItem Item;

                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;

                List<Keyword> lstLed = new List<Keyword>();
                lstLed = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstAmisysItem = new List<AmisysItem>();
                for (int ictr = 0; ictr < lstLed.Count; ictr++)
                {
                    lstAmisysItem.Add(new AmisysItem(lstLed[ictr].KeyValue__Z_KeyValue, lstLed[ictr].GrpNo__Z_GrpNo));
                }
                frm.Myitems = lstAmisysItem;

                frm.X_Axis = 630;
                frm.Y_Axis = 230;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();

                Item = frm.SelItem;
                txtTransport.Text = Item.Text;
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }

        /// <summary>
        /// State lookup, opened at 220, 50; the chosen text fills txtState, replacing the default
        /// state set by ClearControls.
        /// </summary>
        private void btnState_Click(object sender, EventArgs e)
        {
            try
            {

                AmisysItem Item;

                frmList frm = new frmList();
                frm.strKeyCode = "State";
                frm.intKeyNo = 1;

                List<Keyword> lstLed = new List<Keyword>();
                lstLed = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> lstAmisysItem = new List<AmisysItem>();
                for (int ictr = 0; ictr < lstLed.Count; ictr++)
                {
                    lstAmisysItem.Add(new AmisysItem(lstLed[ictr].KeyValue__Z_KeyValue, lstLed[ictr].GrpNo__Z_GrpNo));
                }
                frm.Myitems = lstAmisysItem;


                frm.X_Axis = 220;
                frm.Y_Axis = 50;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();

                Item = frm.SelItem;
                txtState.Text = Item.Text;

            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }

        #region Add 003
        /// <summary>
        /// The pin code box uses the same numeric filter, so it also accepts one decimal point.
        /// </summary>
        private void txtPinCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPinCode.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }
        #endregion
        #region Add 002
        /// <summary>
        /// Opens frmOpening to edit the opening references of the customer being entered. Existing
        /// references are passed only when the list holds at least one entry; a null or empty list
        /// sends null. New or Edit mode is passed on, and any other SaveFlag leaves the dialog's
        /// own value.
        /// </summary>
        private void btnOpening_Click(object sender, EventArgs e)
        {
            try
            {

                frmOpening ObjfrmOpening = new frmOpening();
                ObjfrmOpening.strFlag = "I";
                if (ObjCustomer.Openingreferences != null)
                {
                    if (ObjCustomer.Openingreferences.Count > 0)
                    {
                        ObjfrmOpening.objOpeningRef = ObjCustomer.Openingreferences;
                    }
                    else
                        ObjfrmOpening.objOpeningRef = null;
                }
                else
                    ObjfrmOpening.objOpeningRef = null;
                if (SaveFlag == "New")
                    ObjfrmOpening.SaveFlag = "New";
                else if (SaveFlag == "Edit")
                    ObjfrmOpening.SaveFlag = "Edit";

                ObjfrmOpening.CustSuppFlag = "IO";


                ObjfrmOpening.ShowDialog();

                // After the dialog closes, its references replace the customer's whenever it
                // returns a non-null list, but the opening balance box is updated from
                // dblTotalOpening only when CancelFlag is N.
                if (ObjfrmOpening.objOpeningRef != null && ObjfrmOpening.objOpeningRef.ToString() != "")
                {

                    ObjCustomer.Openingreferences = ObjfrmOpening.objOpeningRef;
                    if (ObjfrmOpening.CancelFlag == "N")
                    {
                        double iOpening = ObjfrmOpening.dblTotalOpening;
                        txtopeningBal.Text = iOpening.ToString();
                    }
                }
                // The dialog's CancelFlag is set back to N once its result has been read.
                ObjfrmOpening.CancelFlag = "N";

            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }
        #endregion

        /// <summary>
        /// Second area button; it runs the same Area keyword lookup as btnArea_Click and also fills
        /// txtArea.
        /// </summary>
        private void btnAdd2_Click(object sender, EventArgs e)
        {
            try
            {

                AmisysItem Item;
                frmList frm = new frmList();
                frm.strKeyCode = "Area";
                frm.intKeyNo = 3;

                List<Keyword> lstLed = new List<Keyword>();
                lstLed = Program.ObjKeywordDL.FillList(3);
                List<AmisysItem> lstAmisysItem = new List<AmisysItem>();
                for (int ictr = 0; ictr < lstLed.Count; ictr++)
                {
                    lstAmisysItem.Add(new AmisysItem(lstLed[ictr].KeyValue__Z_KeyValue, lstLed[ictr].GrpNo__Z_GrpNo));
                }
                frm.Myitems = lstAmisysItem;

                frm.X_Axis = 195;
                frm.Y_Axis = 0;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();

                Item = frm.SelItem;
                txtArea.Text = Item.Text;


            }
            catch (Exception Err)
            {
                //---------err log section------------
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                //---------err log section ends------------
            }
        }
    }
}
