/*
 * Sets up the customer entry form and handles its smaller field events. On load it fills the fixed
 * choice lists and reads company INI keys to pick defaults and decide which optional tab pages and
 * fields appear. It then calls ClearControls, which starts a fresh Customer object, resets the
 * fields, shows the opening-balance totals through Fill_Opening and reloads the agent list. The
 * pick buttons for city, area, state and transport open a shared list dialog filled from keyword
 * lists and copy the chosen text into a text box, while the key-press handlers limit numeric boxes
 * to digits and one decimal point. Most methods catch any exception, show it in a message box and
 * write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Item;
using ClassLibrary1;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerIXTANIXNew : Form
    {
        /// <summary>
        /// Load handler. The fixed combos cmbSign, cmbAllvouchers and cmbtcs must be filled before
        /// ClearControls runs, because ClearControls picks their defaults by indexing Items[0] and
        /// Items[1] without refilling them; on an empty list that indexing throws, and its catch
        /// shows the error.
        /// </summary>
        private void frmCustomerIXTANIXNew_Load(object sender, EventArgs e)
        {
            try
            {
                // The start entry goes through WriteFormLog, while the matching end entry near the
                // bottom goes through WriteLog and is written only if no exception occurs.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");//Log Generated

                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;

                AmiTheme2016.ApplyTheme(this);

                // ClearControls later selects the first entry, "D", as the default sign.
                cmbSign.Items.Clear();
                cmbSign.Items.Add("D");
                cmbSign.Items.Add("C");

                // ClearControls chooses between these two by the ShowInAllvouchers INI key.
                cmbAllvouchers.Items.Clear();
                cmbAllvouchers.Items.Add("Y");
                cmbAllvouchers.Items.Add("N");

                //commission type and payment type
                cmbCommtype.Items.Clear();
                cmbCommtype.Items.Add("Pcs");
                cmbCommtype.Items.Add("Per(%)");
                // "Pcs" is the default commission type because it is added first.
                cmbCommtype.Text = cmbCommtype.Items[0].ToString();

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit");
                cmbCashCredit.Items.Add("Cash");
       
                // Only the exact value "Cash" selects Cash. Any other value, including a missing
                // key (the fallback is "Credit") or "cash" in lower case, leaves Credit selected.
                if(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "PymtType", "Credit") == "Cash")
                {
                    cmbCashCredit.Text = cmbCashCredit.Items[1].ToString();
                }
                else
                {
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                }

                // "No" (index 1) is the default here, and ClearControls sets it to "No" again on
                // every reset.
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                //Blacklist customer

                cmbBlackList.Items.Clear();
                // Three choices here, unlike the Yes/No combos; index 1 ("No") is the default.
                cmbBlackList.Items.Add("Yes");
                cmbBlackList.Items.Add("No");
                cmbBlackList.Items.Add("Allow");
                cmbBlackList.Text = cmbBlackList.Items[1].ToString();

                // Must follow the combo filling above, because the reset reads entries from those
                // lists by index.
                ClearControls();
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                

                // With CancelButton set, pressing Esc clicks btnCancel, so Esc goes through the
                // close confirmation in btnCancel_Click.
                this.CancelButton = btnCancel;


                chkUpdateAgent.Enabled = false;
                txtAccountName.Focus();
                // Loads the agent list and preselects the default agent. ClearControls also calls
                // this, so the list is read again during each reset.
                alstAgent_ShowList();

                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "chkUpdateAgent", "T") == "T")
                {
                    chkUpdateAgent.Visible = false;
                }
                else
                {
                    chkUpdateAgent.Visible = false;
                }
                // The remarks caption can be renamed per company; without the key it reads
                // "Remarks".
                lblRemarks.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "lblRemarks", "Remarks");
                // A single '&' in a WinForms label text marks an access key and is not drawn, so
                // each one is doubled to show it literally; for example "A&B" becomes "A&&B" and
                // displays as "A&B".
                lblDisc2.Text=Program.oGlobal.DiscountLabel2.Replace("&","&&");
                this.CancelButton = btnCancel;

                // All four optional pages are taken out first and then added back one by one.
                // TabPages.Add appends at the end, so the enabled pages always appear in the order
                // 2, 3, 4, 5, after any pages that stay in place.
                tabControl1.TabPages.Remove(tabPage2);
                tabControl1.TabPages.Remove(tabPage3);
                tabControl1.TabPages.Remove(tabPage4);
                tabControl1.TabPages.Remove(tabPage5);

                // MasterAddDetails falls back to "T", so the details page shows unless the key
                // says otherwise; the login, item rate and transport keys fall back to "F" and
                // stay hidden unless set to "T".
                string strAddDetails = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterAddDetails", "T");
                if (strAddDetails == "T")
                {
                    tabControl1.TabPages.Add(tabPage2);
                }

                string strLogin = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterLogin", "F");
                if (strLogin == "T")
                {
                    tabControl1.TabPages.Add(tabPage3);
                }

                string strItemRate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterItemrate", "F");
                if (strItemRate == "T")
                {
                    tabControl1.TabPages.Add(tabPage4);
                }

                string strTransportCharges = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterTransportCharges", "F");
                if (strTransportCharges == "T")
                {
                    tabControl1.TabPages.Add(tabPage5);
                }

                // Only "T" applies the reduced keyboard order from Set_tabIndex; otherwise the
                // order set in the designer stays.
                string strTabIndex = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterTabIndex", "F");
                if (strTabIndex == "T")
                {
                    this.Set_tabIndex();
                }

                // Focus is requested again after the tab pages are rebuilt and the tab order may
                // have changed.
                txtAccountName.Focus();

                // save the Flag Value in Program.FormTypeFlag to get the Role of Form(Customer/Suppleir)at the time of Edit
                Program.FormTypeFlag = "C";

                // manual group visibility
                string strGroupNameCondition = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ManualGroupVisible", "false");

                // The comparison is case-sensitive, so "True" or "TRUE" hides the manual group
                // label and combo just like the default "false".
                if (strGroupNameCondition == "true")
                {
                    lblManualGroup.Visible = true;
                    cmbSubUnderGroup.Visible = true;
                }
                else
                {
                    lblManualGroup.Visible = false;
                    cmbSubUnderGroup.Visible = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");//Log Generated
            }
            catch (Exception err)
            {
                // The message has the form "Err ~ form ~ method() : message Source : source". It
                // is shown to the user first and then written to the exception log; the form stays
                // open.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Resets the form to a blank new customer and can be called again after a save or a
        /// cancel. It starts a new Customer for the customer group, so any opening references
        /// gathered through btnOpening_Click on the old object are dropped.
        /// AmiTheme.ClearFormControls runs first, and the steps after it put back the explicit
        /// defaults. It relies on cmbSign and cmbtcs having been filled by the load handler,
        /// because it indexes their items without refilling them.
        /// </summary>
        public void ClearControls()
        {
            try
            {
                DeleteFlag = "F";
                ObjCustomer = new Customer(Program.oGlobal.GrpCustomer);
                AmiTheme.ClearFormControls(this);
               
                dctr = 0;
                // The opening balance starts as "0.00" rather than blank.
                txtopeningBal.Text = "0.00";
                txtState.Text = "";
                // This combo is refilled on every reset and defaults to "Y". Its Y/N value sets
                // whether alstParty is enabled in cmboIsparty_SelectedIndexChanged.
                cmboIsparty.Items.Clear();
                cmboIsparty.Items.Add("Y");
                cmboIsparty.Items.Add("N");
                cmboIsparty.Text = cmboIsparty.Items[0].ToString();

                // The customer type is rebuilt on each reset and defaults to "WholeSale".
                cmbCustType.Items.Clear();
                cmbCustType.Items.Add("WholeSale");
                cmbCustType.Items.Add("Retailer");
                cmbCustType.Text = cmbCustType.Items[0].ToString();

                cmbSign.Text = cmbSign.Items[0].ToString();
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                string strallv = "";
                // The fallback is "Y", so new customers show in all vouchers unless the key says
                // "N". Any value other than "Y" selects "N".
                strallv = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ShowInAllvouchers", "Y");
                if (strallv == "Y")
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[0].ToString();
                }
                else
                {
                    cmbAllvouchers.Text = cmbAllvouchers.Items[1].ToString();
                }
                string strstate;
                // The fallback is a single space, so when DefaultState is missing txtState holds
                // one space rather than the empty text set a few lines up.
                strstate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "DefaultState", " ");

                txtState.Text = strstate;
                // The party, rate list and transport list controls are cleared here, since the
                // general clear above handles only plain form controls.
                alstParty.Clear();
                alstRateList.Clear();
                alstTransport.Clear();
                txtDeliveryAt.Text = "";
                txtRemarks1.Text = "";
                txtCommRate.Text = "";
                // The three contact-person buttons start disabled on a fresh record.
                btnCtPer1.Enabled = false;
                btnCtPer2.Enabled = false;
                btnCtPer3.Enabled = false;
                txtTransport.Text = "";

                // Payment terms are pre-filled with 30 only when the PaymentTerms key is "T".
                // Otherwise the box keeps whatever the general clear left in it.
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "PaymentTerms", "F"))
                {
                    txtPymtTerms.Text = "30";
                }

                // The agent list is reloaded after the clear so that the default agent is selected
                // again.
                alstAgent_ShowList();
                // The state list selection is reset to id 0 with no text.
                alstState.SelId = 0;
                alstState.SelText = "";
                // Refreshes the credit, debit and difference totals shown for the opening
                // balances.
                Fill_Opening();
                txtAccountName.Focus();
                pictureBox1.Image = null;
                checkBox1.Checked = false;
                DeleteFlag = "F";
                Fill_SubGroupCombo();

                // The registration type defaults to "Registered", the first of three entries.
                this.cmbRegisterd.Items.Clear();
                this.cmbRegisterd.Items.Add("Registered");
                this.cmbRegisterd.Items.Add("UnRegistered");
                this.cmbRegisterd.Items.Add("Composition");
                this.cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // The item rate type defaults to the "----" placeholder, which is the first entry.
                this.cmbItemRateType.Items.Clear();
                this.cmbItemRateType.Items.Add("----");
                this.cmbItemRateType.Items.Add("Fixed");
                this.cmbItemRateType.Items.Add("FixedRev");
                this.cmbItemRateType.Items.Add("Per");
                this.cmbItemRateType.Text = cmbItemRateType.Items[0].ToString();
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// ReadOpening returns the credit total and writes the debit total into the ref argument.
        /// The difference is always shown as a non-negative number, followed by the sign of the
        /// larger side. For example, with credit 1500 and debit 1000 the boxes show 1500, 1000 and
        /// "500  C". A tie goes to the else branch, but a zero difference is shown without a sign.
        /// </summary>
        public void Fill_Opening()
        {
            
                
            try
            {
                double dblC = 0;
                double dblD = 0;
                double dblDiff = 0;
                string strSign = "";
                // dblD is filled through the ref parameter, so it only holds the debit total after
                // this call returns.
                dblC = Program.ObjAccountDL.ReadOpening(ref dblD);
                if (dblC > dblD)
                {
                    dblDiff = dblC - dblD;
                    strSign = "C";
                }
                else
                {
                    dblDiff = dblD - dblC;
                    strSign = "D";
                }
                // Plain double.ToString() uses the current culture with no fixed decimals, so 1500
                // shows as "1500", not "1500.00".
                txtCredit.Text = dblC.ToString();
                txtDebit.Text = dblD.ToString();
                if (dblDiff != 0)                
                    txtDifference.Text = dblDiff.ToString() + "  " + strSign;
                else
                    txtDifference.Text = dblDiff.ToString();

            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Every change to the account name is copied into the account code and display name. Any
        /// manual edit to those two boxes is overwritten the next time the name changes.
        /// </summary>
        private void txtAccountName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtAccountCode.Text = txtAccountName.Text;
                txtDisplayName.Text = txtAccountName.Text;
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Enter (13) is turned into a Tab key press, so Enter moves focus to the next control in
        /// tab order, which Set_tabIndex can narrow. Esc (27) only sets CancelButton to btnCancel
        /// again.
        /// </summary>
        private void frmCustomerIXTANIXNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == 13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Accepts the digits '0' to '9' (codes 48 to 57), Backspace (8), and '.' only while the
        /// text has no '.' yet. For example, after "12" a '.' is accepted, but after "12.5" a
        /// second '.' is rejected. A minus sign is always rejected.
        /// </summary>
        private void txtopeningBal_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtopeningBal.Text.Contains("."))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Takes secondary fields out of the Enter/Tab cycle and numbers the main fields 0-13, so
        /// keyboard entry visits only the core customer fields.
        /// </summary>
        public void Set_tabIndex()
        {
            // With TabStop false these controls are skipped by Tab and by the Enter-to-Tab
            // handling, but they can still be reached with the mouse.
            this.txtAccountCode.TabStop = false;
            this.txtDisplayName.TabStop = false;
            this.cmbSign.TabStop = false;
            this.txtopeningBal.TabStop = false;
            this.txtRemarks.TabStop = false;
            txtCtPerson2.TabStop = false;
            txtCtMob2.TabStop = false;
            txtCtPerson3.TabStop = false;
            txtCtMob3.TabStop = false;
            this.btnCtPer1.TabStop = false;
            this.btnCtPer2.TabStop = false;
            this.btnCtPer3.TabStop = false;
            this.txtCtPerson9.TabStop = false;
            this.txtCtMob9.TabStop = false;
            this.txtCtPerson10.TabStop = false;
            this.txtCtMob10.TabStop = false;
            this.txtTinPassword.TabStop = false;
            this.txtDistrict.TabStop = false;
            this.btnCtPer9.TabStop = false;
            this.btnCtPer10.TabStop = false;
            this.txtAddress1.TabStop = false;
            this.txtAddress2.TabStop = false;
            this.txtAddress3.TabStop = false;
            this.txtArea.TabStop = false;
            this.txtprintingadd.TabStop = false;
            this.txtPinCode.TabStop = false;
            this.chk1.TabStop = false;
            this.chK2.TabStop = false;
            this.chk3.TabStop = false;
            this.txtMobileNo.TabStop = false;
            this.txtOfficeNo.TabStop = false;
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
            cmboIsparty.TabStop = false ;
            alstParty.TabStop = false;
            cmbCashCredit.TabStop = false;

            // TabIndex orders controls only among those in the same parent container. Controls not
            // named in this method keep the TabIndex and TabStop values set in the designer.
            this.txtAccountName.TabIndex = 0;
            this.txtCtPerson1.TabIndex = 1;
            this.txtCtMob1.TabIndex = 2;
            this.txtCity.TabIndex = 3;
            this.txtState.TabIndex = 4;
            txtDiscount.TabIndex = 5 ;
            txtDiscount2.TabIndex = 6;
            txtPymtTerms.TabIndex = 7;
            this.txtTransport.TabIndex=8 ;
            txtCSTNo.TabIndex = 9;
            txtTINNo.TabIndex = 10;
            alstAgent.TabIndex = 11; ;
            txtPaymentLimit.TabIndex = 12;
            cmbAllvouchers.TabIndex = 13;
        }
        /// <summary>
        /// Places the agent list at fixed offsets from the gbWork group box (620 right, 60 down)
        /// with a size of 300 by 350, and loads the accounts of the agent group. It then scans
        /// every item and selects the one whose Value equals the configured default agent. If none
        /// matches, the earlier selection is left as it was; if several match, the last one wins.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                ShowDialogflag = true;
                // location of the list according to the customer group box
                alstAgent.X_Axis = gbWork.Location.X + 620;
                alstAgent.Y_Axis = gbWork.Location.Y + 60;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
                for (int i = 0; i < alstAgent.Items.Count; i++)
                {
                    if (alstAgent.Items[i].Value == Program.oGlobal.AgentAcc)
                    {
                        alstAgent.SelectedItem = alstAgent.Items[i];
                        alstAgent.SelId = Convert.ToInt32(alstAgent.Items[i].Value);
                        alstAgent.SelText = alstAgent.Items[i].Text;
                    }
                }
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }           
        }
        /// <summary>
        /// Fills the party list with accounts from two groups, passed as one comma-separated
        /// string. Items are cleared first so repeated calls do not stack duplicates, and each
        /// account becomes an AmisysItem of its name and id. The list sits 40 below gbWork, while
        /// the agent list sits 60 below it.
        /// </summary>
        private void alstParty_ShowList()
        {
            try
            {
                ShowDialogflag = true;
                // location of the list according to the customer group box
                alstParty.X_Axis = gbWork.Location.X + 620;
                alstParty.Y_Axis = gbWork.Location.Y + 40;
                alstParty.W_Width = 300;
                alstParty.H_Height = 350;
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                // If GrpCustomer were 5 and GrpHaste 7, the argument would be "5,7".
                lstAcc = Program.ObjAccountDL.ReadMainPartyAccount(Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpHaste.ToString());
                alstParty.Items.Clear();
                for (int i = 0; i < lstAcc.Count; i++)
                {
                    alstParty.Items.Add(new AmisysItem(lstAcc[i].Name__AM_AccName, lstAcc[i].Id__AM_AccId));
                }
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
            
        }
        /// <summary>
        /// The close confirmation is asked only when the form is in "New" mode and MasterCancelFlag
        /// is "T". Answering No leaves the form open, while any other SaveFlag value closes the
        /// form at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    string strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterCancelFlag", "F");
                    if (strValue == "T")
                    {
                        if (MessageBox.Show("Do You want to Close the Customer New ", " ",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    this.Close();
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Only the exact text "Y" disables the party list. "N", or any other text, enables it.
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
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Same filter as the opening balance box: digits, Backspace, and at most one '.'.
        /// </summary>
        private void txtDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDiscount.Text.Contains("."))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// The same digit filter, so payment terms also accept one decimal point, such as "7.5".
        /// </summary>
        private void txtPymtTerms_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPymtTerms.Text.Contains("."))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// The same filter as the other amount boxes: digits, Backspace and one '.'.
        /// </summary>
        private void txtPaymentLimit_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPaymentLimit.Text.Contains("."))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Builds the shared list dialog from keyword list 2, which is paired here with the "City"
        /// key code. Each keyword becomes an AmisysItem with its text and its group number as the
        /// value. The dialog is shown modally at fixed screen coordinates (195, 0) rather than
        /// relative to gbWork, and the selected item's text is copied into txtCity after it closes.
        /// </summary>
        private void btnCity_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objItem;
                MDI.frmList Obj = new MDI.frmList();
                Obj.strKeyCode = "City";
                Obj.intKeyNo = 2L;
                List<Keyword> lstItems = new List<Keyword>();
                lstItems = Program.ObjKeywordDL.FillList(2L);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < lstItems.Count; i++)
                {
                    lstItem.Add(new AmisysItem(lstItems[i].KeyValue__Z_KeyValue, lstItems[i].GrpNo__Z_GrpNo));
                }
                Obj.Myitems = lstItem;
                Obj.X_Axis = 195;
                Obj.Y_Axis = 0;
                Obj.W_Width = 300;
                Obj.H_Height = 350;
                Obj.ShowDialog();
                objItem = Obj.SelItem;
                txtCity.Text = objItem.Text;
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Same pattern as btnCity_Click, using keyword list 3 with the "Area" key code and writing
        /// the result into txtArea.
        /// </summary>
        private void btnArea_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objItem;
                MDI.frmList Obj = new MDI.frmList();
                Obj.strKeyCode = "Area";
                Obj.intKeyNo = 3L;
                List<Keyword> lstItems = new List<Keyword>();
                lstItems = Program.ObjKeywordDL.FillList(3L);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < lstItems.Count; i++)
                {
                    lstItem.Add(new AmisysItem(lstItems[i].KeyValue__Z_KeyValue, lstItems[i].GrpNo__Z_GrpNo));
                }
                Obj.Myitems = lstItem;
                Obj.X_Axis = 195;
                Obj.Y_Axis = 0;
                Obj.W_Width = 300;
                Obj.H_Height = 350;
                Obj.ShowDialog();
                objItem = Obj.SelItem;
                txtArea.Text = objItem.Text;
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Uses keyword list 12 with the "Transport" key code. The dialog opens at (630, 230), and
        /// the choice goes into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objItem;
                MDI.frmList Obj = new MDI.frmList();
                Obj.strKeyCode = "Transport";
                Obj.intKeyNo = 12L;
                List<Keyword> lstItems = new List<Keyword>();
                lstItems = Program.ObjKeywordDL.FillList(12L);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < lstItems.Count; i++)
                {
                    lstItem.Add(new AmisysItem(lstItems[i].KeyValue__Z_KeyValue, lstItems[i].GrpNo__Z_GrpNo));
                }
                Obj.Myitems = lstItem;
                Obj.X_Axis = 630;
                Obj.Y_Axis = 230;
                Obj.W_Width = 300;
                Obj.H_Height = 350;
                Obj.ShowDialog();
                objItem = Obj.SelItem;
                txtTransport.Text = objItem.Text;
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Uses keyword list 1 with the "State" key code at (220, 50). The choice replaces the
        /// DefaultState text that ClearControls placed in txtState.
        /// </summary>
        private void btnState_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objItem;
                MDI.frmList Obj = new MDI.frmList();
                Obj.strKeyCode = "State";
                Obj.intKeyNo = 1L;
                List<Keyword> lstItems = new List<Keyword>();
                lstItems = Program.ObjKeywordDL.FillList(1L);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < lstItems.Count; i++)
                {
                    lstItem.Add(new AmisysItem(lstItems[i].KeyValue__Z_KeyValue, lstItems[i].GrpNo__Z_GrpNo));
                }
                Obj.Myitems = lstItem;
                Obj.X_Axis = 220;
                Obj.Y_Axis = 50;
                Obj.W_Width = 300;
                Obj.H_Height = 350;
                Obj.ShowDialog();
                objItem = Obj.SelItem;
                txtState.Text = objItem.Text;
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// The same filter as the amount boxes, so the pin code also accepts one '.'.
        /// </summary>
        private void txtPinCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPinCode.Text.Contains("."))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Opens the opening-reference dialog with strFlag "I" and CustSuppFlag "IO". The
        /// customer's current references are passed only when the list has at least one entry;
        /// otherwise null is passed, so the dialog starts empty. SaveFlag is passed on only for
        /// "New" and "Edit"; any other value leaves the dialog's own setting.
        /// </summary>
        private void btnOpening_Click(object sender, EventArgs e)
        {
            try
            {
                frmOpening Obj = new frmOpening();
                Obj.strFlag = "I";
                if (ObjCustomer.Openingreferences != null)
                    if (ObjCustomer.Openingreferences.Count > 0)
                        Obj.objOpeningRef = ObjCustomer.Openingreferences;
                    else
                        Obj.objOpeningRef = null;
                else
                    Obj.objOpeningRef = null;
                if (this.SaveFlag == "New")
                    Obj.SaveFlag = "New";
                else if (this.SaveFlag == "Edit")
                    Obj.SaveFlag = "Edit";
                Obj.CustSuppFlag = "IO";
                Obj.ShowDialog();
                // The references returned by the dialog are stored on the customer whenever they
                // are not null. The opening balance box is updated from dblTotalOpening only when
                // the dialog reports CancelFlag "N".
                if ((Obj.objOpeningRef != null) && (Obj.objOpeningRef.ToString() != ""))
                {
                    ObjCustomer.Openingreferences = Obj.objOpeningRef;
                    if (Obj.CancelFlag == "N")
                    {
                        txtopeningBal.Text = Obj.dblTotalOpening.ToString();
                    }
                }
                Obj.CancelFlag = "N"; ;
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Does the same as btnArea_Click: it shows keyword list 3 ("Area") at (195, 0) and writes
        /// the choice into txtArea.
        /// </summary>
        private void btnAdd2_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objItem;
                MDI.frmList Obj = new MDI.frmList();
                Obj.strKeyCode = "Area";
                Obj.intKeyNo = 3L;
                List<Keyword> lstItems = new List<Keyword>();
                lstItems = Program.ObjKeywordDL.FillList(3L);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < lstItems.Count; i++)
                {
                    lstItem.Add(new AmisysItem(lstItems[i].KeyValue__Z_KeyValue, lstItems[i].GrpNo__Z_GrpNo));
                }
                Obj.Myitems = lstItem;
                Obj.X_Axis = 195;
                Obj.Y_Axis = 0;
                Obj.W_Width = 300;
                Obj.H_Height = 350;
                Obj.ShowDialog();
                objItem = Obj.SelItem;
                txtArea.Text = objItem.Text;
            }
            catch (Exception err)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message.ToString() + " Source : " + err.Source.ToString();
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
