/*
 * Handles the customer form's input events. Key filters keep the numeric boxes to digits with at
 * most one dot, and stop a second apostrophe in the name and code boxes. Picker dialogs fill city,
 * area, state, transport and the second address line from keyword groups, and two toggles govern
 * the opening balance and the party fields. Each picker builds a fresh MDI.frmList, loads it with
 * AmisysItem pairs from Program.ObjKeywordDL.FillList, shows it modally, then copies SelItem.Text
 * into its target box. The handlers share the form's SaveFlag, ObjCustomer and LogMessage fields,
 * and each one catches its own exceptions, shows the composed message and writes it to the
 * exception log.
 */
using System;
using Weldano;
using System.Windows.Forms;
using ClassLibrary1;
using ABM6_Item;
using System.Collections.Generic;
using System.Linq;
using ABM6_Account;
using ABM6_Reports;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerANew : Form
    {
        #region Functions

        /// <summary>
        /// Fills the party list control with the main party accounts of the customer group and
        /// places it relative to gbWork. For example, with gbWork at (10, 20) the list sits at
        /// (630, 60) and is 300 by 350.
        /// </summary>
        private void alstParty_ShowList()
        {
            try
            {
                alstParty.X_Axis = gbWork.Location.X + 620;
                alstParty.Y_Axis = gbWork.Location.Y + 40;
                alstParty.W_Width = 300;
                alstParty.H_Height = 350;
                // The empty list made here is replaced at once by the result of
                // ReadMainPartyAccount, which takes the customer group number as a string.
                List<ABM6_Account.Account> ObjList = new List<ABM6_Account.Account>();
                ObjList = Program.ObjAccountDL.ReadMainPartyAccount(Program.oGlobal.GrpCustomer.ToString());
                // Clearing before the loop keeps repeated calls from stacking duplicate entries in
                // the control.
                alstParty.Items.Clear();
                for (int AccountCounter = 0; AccountCounter < ObjList.Count; AccountCounter++)
                {
                    // Each entry shows the account name as its text and carries the account id as
                    // its value, in that order of constructor arguments.
                    alstParty.Items.Add(new AmisysItem(ObjList[AccountCounter].Name__AM_AccName, ObjList[AccountCounter].Id__AM_AccId));
                }
            }
            catch (Exception ex)
            {
                // The message is 'Err ~ ' followed by the form Name, the current method name from
                // reflection with '()' appended, the exception message and its Source. The same
                // text is shown to the user first and then written to the exception log, and every
                // handler below repeats this pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Control Event

        /// <summary>
        /// Closes the form. It asks first only when the form is in New mode and the company INI key
        /// Common/MasterCancelFlag is set; in Edit mode the form closes at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    string FlagCancel = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterCancelFlag", "F");
                    // Unless the setting reads exactly "T", the new form closes without a prompt.
                    if (FlagCancel == "T")
                    {
                        DialogResult result = MessageBox.Show("Do You want to Close the Customer New ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Answering No returns before Close, so the unsaved new customer stays on
                        // screen.
                        if (result == System.Windows.Forms.DialogResult.No) { return; }
                    }
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Switches between two exclusive inputs. A party value of "Y" allows a payment limit and
        /// locks the parent party list, while any other text, including empty, unlocks the list and
        /// forces the limit back to "0".
        /// </summary>
        private void cmboIsparty_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmboIsparty.Text == "Y")
                {
                    alstParty.Enabled = false;
                    txtPaymentLimit.Enabled = true;
                }
                else
                {
                    alstParty.Enabled = true;
                    txtPaymentLimit.Enabled = false;
                    // Resetting to "0" keeps a limit typed earlier from staying in the value once
                    // the box is disabled.
                    txtPaymentLimit.Text = "0"; 
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters keystrokes to a decimal number. Digits (48 to 57) and backspace (8) are always
        /// accepted, and a dot (46) only while the text has none yet. For example, with "12" a dot
        /// is accepted and "12.5" can follow, but with "12.5" a second dot is dropped.
        /// </summary>
        private void txtDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The dot test reads the text as it stands before this key is added.
                if (txtDiscount.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != (char)08))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    // Setting Handled to true stops the character from reaching the box, so every
                    // other key, such as a letter, a space or a minus sign, is dropped.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != (char)08) && (e.KeyChar != (char)46))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same digit, backspace and single-dot rule as the discount box to the payment
        /// terms text.
        /// </summary>
        private void txtPymtTerms_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPymtTerms.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != (char)08))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != (char)08) && (e.KeyChar != (char)46))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same filter to the payment limit; it only matters while cmboIsparty has this
        /// box enabled.
        /// </summary>
        private void txtPaymentLimit_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPaymentLimit.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != (char)08))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != (char)08) && (e.KeyChar != (char)46))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the City picker for keyword group 2 at the fixed screen spot (195, 0) and puts the
        /// chosen text into txtCity. Unlike the KeyDown version, it passes no starting text and
        /// does not move focus afterwards.
        /// </summary>
        private void btnCity_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem ObjAmisysItem;
                MDI.frmList ObjMDIfrmList = new MDI.frmList();
                ObjMDIfrmList.strKeyCode = "City";
                // intKeyNo and the FillList argument name the same group, here 2, and must be
                // changed together so the dialog and its items agree.
                ObjMDIfrmList.intKeyNo = 2;
                List<ABM6_Item.Keyword> FillList = new List<ABM6_Item.Keyword>();
                FillList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> ObjAmisysItemList = new List<AmisysItem>();
                for (int i = 0; i < FillList.Count; i++)
                {
                    // The keyword value becomes each item's displayed text and the group number
                    // its value.
                    ObjAmisysItemList.Add(new AmisysItem(FillList[i].KeyValue__Z_KeyValue, FillList[i].GrpNo__Z_GrpNo));
                }
                ObjMDIfrmList.Myitems = ObjAmisysItemList;
                ObjMDIfrmList.X_Axis = 195;
                ObjMDIfrmList.Y_Axis = 0;
                ObjMDIfrmList.W_Width = 300;
                ObjMDIfrmList.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen or left.
                ObjMDIfrmList.ShowDialog();
                ObjAmisysItem = ObjMDIfrmList.SelItem;
                // Only the item's Text is kept; its value is not stored on this form.
                txtCity.Text = ObjAmisysItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Area picker for keyword group 3, with the same flow and position as the City button,
        /// writing into txtArea.
        /// </summary>
        private void btnArea_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem ObjAmisysItem;
                MDI.frmList ObjMDIfrmList = new MDI.frmList();
                ObjMDIfrmList.strKeyCode = "Area";
                ObjMDIfrmList.intKeyNo = 3;
                List<ABM6_Item.Keyword> FillList = new List<ABM6_Item.Keyword>();
                FillList = Program.ObjKeywordDL.FillList(3);
                List<AmisysItem> ObjAmisysItemList = new List<AmisysItem>();
                for (int i = 0; i < FillList.Count; i++)
                {
                    ObjAmisysItemList.Add(new AmisysItem(FillList[i].KeyValue__Z_KeyValue, FillList[i].GrpNo__Z_GrpNo));
                }
                ObjMDIfrmList.Myitems = ObjAmisysItemList;
                ObjMDIfrmList.X_Axis = 195;
                ObjMDIfrmList.Y_Axis = 0;
                ObjMDIfrmList.W_Width = 300;
                ObjMDIfrmList.H_Height = 350;
                ObjMDIfrmList.ShowDialog();
                ObjAmisysItem = ObjMDIfrmList.SelItem;
                txtArea.Text = ObjAmisysItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Transport picker for keyword group 12, shown further right at (630, 230), writing into
        /// txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem ObjAmisysItem;
                MDI.frmList ObjMDIfrmList = new MDI.frmList();
                ObjMDIfrmList.strKeyCode = "Transport";
                ObjMDIfrmList.intKeyNo = 12;
                List<ABM6_Item.Keyword> FillList = new List<ABM6_Item.Keyword>();
                FillList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> ObjAmisysItemList = new List<AmisysItem>();
                for (int i = 0; i < FillList.Count; i++)
                {
                    ObjAmisysItemList.Add(new AmisysItem(FillList[i].KeyValue__Z_KeyValue, FillList[i].GrpNo__Z_GrpNo));
                }
                ObjMDIfrmList.Myitems = ObjAmisysItemList;
                ObjMDIfrmList.X_Axis = 630;
                ObjMDIfrmList.Y_Axis = 230;
                ObjMDIfrmList.W_Width = 300;
                ObjMDIfrmList.H_Height = 350;
                ObjMDIfrmList.ShowDialog();
                ObjAmisysItem = ObjMDIfrmList.SelItem;
                txtTransport.Text = ObjAmisysItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// State picker for keyword group 1, shown at (220, 50), writing into txtState.
        /// </summary>
        private void btnState_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem ObjAmisysItem;
                MDI.frmList ObjMDIfrmList = new MDI.frmList();
                ObjMDIfrmList.strKeyCode = "State";
                ObjMDIfrmList.intKeyNo = 1;
                List<ABM6_Item.Keyword> FillList = new List<ABM6_Item.Keyword>();
                FillList = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> ObjAmisysItemList = new List<AmisysItem>();
                for (int i = 0; i < FillList.Count; i++)
                {
                    ObjAmisysItemList.Add(new AmisysItem(FillList[i].KeyValue__Z_KeyValue, FillList[i].GrpNo__Z_GrpNo));
                }
                ObjMDIfrmList.Myitems = ObjAmisysItemList;
                ObjMDIfrmList.X_Axis = 220;
                ObjMDIfrmList.Y_Axis = 50;
                ObjMDIfrmList.W_Width = 300;
                ObjMDIfrmList.H_Height = 350;
                ObjMDIfrmList.ShowDialog();
                ObjAmisysItem = ObjMDIfrmList.SelItem;
                txtState.Text = ObjAmisysItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same digit, backspace and single-dot filter to the PIN code box.
        /// </summary>
        private void txtPinCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPinCode.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != (char)08))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != (char)08) && (e.KeyChar != (char)46))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the opening-balance dialog and hands it the customer's current opening references.
        /// It then takes back both the edited references and the total balance.
        /// </summary>
        private void btnOpening_Click(object sender, EventArgs e)
        {
            try
            {
                frmOpening ObjfrmOpening = new frmOpening();
                ObjfrmOpening.strFlag = "I";
                // A null list and an empty list both reach the dialog as null, so it sees only two
                // cases: some references or none.
                if (ObjCustomer.Openingreferences != null)
                {
                    if (ObjCustomer.Openingreferences.Count > 0)
                    {
                        ObjfrmOpening.objOpeningRef = ObjCustomer.Openingreferences;
                    }
                    else
                    {
                        ObjfrmOpening.objOpeningRef = null;
                    }
                }
                else
                {
                    ObjfrmOpening.objOpeningRef = null;
                }
                // Only "New" and "Edit" are forwarded; any other SaveFlag leaves the dialog's own
                // SaveFlag as it was when the dialog was created.
                if (SaveFlag == "New")
                {
                    ObjfrmOpening.SaveFlag = "New";
                }
                else if (SaveFlag == "Edit")
                {
                    ObjfrmOpening.SaveFlag = "Edit";
                }
                // The fixed values strFlag "I" and CustSuppFlag "IO" are what this form passes to
                // the dialog.
                ObjfrmOpening.CustSuppFlag = "IO";
                ObjfrmOpening.ShowDialog();
                // References are copied back whenever the dialog returns a non-null object with
                // non-empty text. The balance text is refreshed only when CancelFlag is "N".
                if (ObjfrmOpening.objOpeningRef != null && ObjfrmOpening.objOpeningRef.ToString() != "")
                {
                    ObjCustomer.Openingreferences = ObjfrmOpening.objOpeningRef;
                    if (ObjfrmOpening.CancelFlag == "N")
                    {
                        double OpeningBal = ObjfrmOpening.dblTotalOpening;
                        // The total is shown in the default double format of the current culture,
                        // for example 1500.5 rather than 1500.50.
                        txtopeningBal.Text = OpeningBal.ToString();
                    }
                }
                ObjfrmOpening.CancelFlag = "N";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Area picker for the second address button. It opens group 3 at (195, 0) and writes the
        /// choice into txtArea, the same as btnArea_Click.
        /// </summary>
        private void btnAdd2_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem ObjAmisysItem;
                MDI.frmList ObjMDIfrmList = new MDI.frmList();
                ObjMDIfrmList.strKeyCode = "Area";
                ObjMDIfrmList.intKeyNo = 3;
                List<ABM6_Item.Keyword> FillList = new List<ABM6_Item.Keyword>();
                FillList = Program.ObjKeywordDL.FillList(3);
                List<AmisysItem> ObjAmisysItemList = new List<AmisysItem>();
                for (int i = 0; i < FillList.Count; i++)
                {
                    ObjAmisysItemList.Add(new AmisysItem(FillList[i].KeyValue__Z_KeyValue, FillList[i].GrpNo__Z_GrpNo));
                }
                ObjMDIfrmList.Myitems = ObjAmisysItemList;
                ObjMDIfrmList.X_Axis = 195;
                ObjMDIfrmList.Y_Axis = 0;
                ObjMDIfrmList.W_Width = 300;
                ObjMDIfrmList.H_Height = 350;
                ObjMDIfrmList.ShowDialog();
                ObjAmisysItem = ObjMDIfrmList.SelItem;
                txtArea.Text = ObjAmisysItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a keyword picker on every key press in the second address line, chosen by the INI
        /// key CustomerList/Add2Flag. "T" shows the Area list (group 3), "C" shows the Complex list
        /// (group 26), and any other value lets the key pass with no dialog.
        /// </summary>
        private void txtAddress2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The setting is read from the INI file on each KeyDown, so a change to it takes
                // effect without reopening the form.
                string FlagEnter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "Add2Flag", "F");
                if (FlagEnter == "T")
                {
                    AmisysItem ObjAmisysItem;
                    MDI.frmList ObjMDIfrmList = new MDI.frmList();
                    ObjMDIfrmList.strKeyCode = "Area";
                    ObjMDIfrmList.intKeyNo = 3;
                    // Keys A to Z have key values 65 to 90. Their Keys enum name, such as "A", is
                    // passed as InputText so the list opens with that letter already entered.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        ObjMDIfrmList.InputText = Convert.ToString(e.KeyCode);
                    }
                    List<ABM6_Item.Keyword> FillList = new List<ABM6_Item.Keyword>();
                    FillList = Program.ObjKeywordDL.FillList(3);
                    List<AmisysItem> ObjAmisysItemList = new List<AmisysItem>();
                    for (int i = 0; i < FillList.Count; i++)
                    {
                        ObjAmisysItemList.Add(new AmisysItem(FillList[i].KeyValue__Z_KeyValue, FillList[i].GrpNo__Z_GrpNo));
                    }
                    ObjMDIfrmList.Myitems = ObjAmisysItemList;
                    ObjMDIfrmList.X_Axis = 195;
                    ObjMDIfrmList.Y_Axis = 0;
                    ObjMDIfrmList.W_Width = 300;
                    ObjMDIfrmList.H_Height = 350;
                    ObjMDIfrmList.ShowDialog();
                    ObjAmisysItem = ObjMDIfrmList.SelItem;
                    txtAddress2.Text = ObjAmisysItem.Text;
                    // Tab moves focus past the box after the selection, so the next key press is
                    // not caught by this handler again.
                    SendKeys.Send("{TAB}");
                }
                else { }
                if (FlagEnter == "C")
                {
                    // The current text is saved before the dialog so it can be put back if the
                    // picker returns an empty selection.
                    string Address2 = txtAddress2.Text.ToString();
                    AmisysItem ObjAmisysItem;
                    MDI.frmList ObjMDIfrmList = new MDI.frmList();
                    ObjMDIfrmList.strKeyCode = "Complex";
                    ObjMDIfrmList.intKeyNo = 26;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        ObjMDIfrmList.InputText = Convert.ToString(e.KeyCode);
                    }
                    // This second letter test replaces the InputText set just above. It clears
                    // InputText for any non-letter key, so Enter or a digit opens the list with no
                    // starting text.
                    if (Convert.ToInt32(e.KeyCode) >= 65 && (Convert.ToInt32(e.KeyCode) <= 90))
                    {
                        ObjMDIfrmList.InputText = Convert.ToString(e.KeyCode);
                    }
                    else
                    {
                        ObjMDIfrmList.InputText = "";
                    }
                    List<ABM6_Item.Keyword> FillList = new List<ABM6_Item.Keyword>();
                    FillList = Program.ObjKeywordDL.FillList(26);
                    List<AmisysItem> ObjAmisysItemList = new List<AmisysItem>();
                    for (int i = 0; i < FillList.Count; i++)
                    {
                        ObjAmisysItemList.Add(new AmisysItem(FillList[i].KeyValue__Z_KeyValue, FillList[i].GrpNo__Z_GrpNo));
                    }
                    ObjMDIfrmList.Myitems = ObjAmisysItemList;
                    // The position follows gbWork; for example, gbWork at (10, 20) puts the 280 by
                    // 280 list at (185, 240).
                    ObjMDIfrmList.X_Axis = gbWork.Location.X + 175;
                    ObjMDIfrmList.Y_Axis = gbWork.Location.Y + 220;
                    ObjMDIfrmList.W_Width = 280;
                    ObjMDIfrmList.H_Height = 280;
                    // Tells the dialog whether Enter opened it; every other key, letters included,
                    // sets the flag to false.
                    if (e.KeyCode == Keys.Return)
                        ObjMDIfrmList.EnterKeyPressed = true;
                    else
                        ObjMDIfrmList.EnterKeyPressed = false;
                    ObjMDIfrmList.ShowDialog();
                    ObjAmisysItem = ObjMDIfrmList.SelItem;
                    txtAddress2.Text = ObjAmisysItem.Text;
                    SendKeys.Send("{TAB}");
                    // Restoring the earlier text means an empty pick does not erase what was
                    // typed. The "T" branch above has no such step and keeps whatever the picker
                    // returned.
                    if (txtAddress2.Text.Length == 0)
                    {
                        txtAddress2.Text = Address2.ToString();
                    }
                }
                else { }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key in the area box opens the Area picker beside it. For example, gbWork at (10,
        /// 120) places the list at (190, 20), above the group box.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem ObjAmisysItem;
                MDI.frmList ObjMDIfrmList = new MDI.frmList();
                ObjMDIfrmList.strKeyCode = "Area";
                ObjMDIfrmList.intKeyNo = 3;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjMDIfrmList.InputText = Convert.ToString(e.KeyCode);
                }
                List<ABM6_Item.Keyword> FillList = new List<ABM6_Item.Keyword>();
                FillList = Program.ObjKeywordDL.FillList(3);
                List<AmisysItem> ObjAmisysItemList = new List<AmisysItem>();
                for (int i = 0; i < FillList.Count; i++)
                {
                    ObjAmisysItemList.Add(new AmisysItem(FillList[i].KeyValue__Z_KeyValue, FillList[i].GrpNo__Z_GrpNo));
                }
                ObjMDIfrmList.Myitems = ObjAmisysItemList;
                ObjMDIfrmList.X_Axis = gbWork.Location.X + 180;
                ObjMDIfrmList.Y_Axis = gbWork.Location.Y - 100;
                ObjMDIfrmList.W_Width = 300;
                ObjMDIfrmList.H_Height = 350;
                ObjMDIfrmList.ShowDialog();
                ObjAmisysItem = ObjMDIfrmList.SelItem;
                txtArea.Text = ObjAmisysItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// City picker opened from the city box. It calls the three-argument FillList overload with
        /// two empty strings, whereas btnCity_Click calls the single-argument form.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem ObjAmisysItem;
                MDI.frmList ObjMDIfrmList = new MDI.frmList();
                ObjMDIfrmList.strKeyCode = "City";
                ObjMDIfrmList.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjMDIfrmList.InputText = Convert.ToString(e.KeyCode);
                }
                List<ABM6_Item.Keyword> FillList = new List<ABM6_Item.Keyword>();
                FillList = Program.ObjKeywordDL.FillList(2, "", "");
                List<AmisysItem> ObjAmisysItemList = new List<AmisysItem>();
                for (int i = 0; i < FillList.Count; i++)
                {
                    ObjAmisysItemList.Add(new AmisysItem(FillList[i].KeyValue__Z_KeyValue, FillList[i].GrpNo__Z_GrpNo));
                }
                ObjMDIfrmList.Myitems = ObjAmisysItemList;
                ObjMDIfrmList.X_Axis = gbWork.Location.X + 180;
                // Y offsets of -100, -75 and -50 for the area, city and state lists move each list
                // down 25 pixels from the one before, in field order.
                ObjMDIfrmList.Y_Axis = gbWork.Location.Y - 75;
                ObjMDIfrmList.W_Width = 300;
                ObjMDIfrmList.H_Height = 350;
                ObjMDIfrmList.ShowDialog();
                ObjAmisysItem = ObjMDIfrmList.SelItem;
                txtCity.Text = ObjAmisysItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// State picker opened from the state box for group 1, placed 50 pixels above gbWork's top.
        /// </summary>
        private void txtState_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem ObjAmisysItem;
                MDI.frmList ObjMDIfrmList = new MDI.frmList();
                ObjMDIfrmList.strKeyCode = "State";
                ObjMDIfrmList.intKeyNo = 1;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjMDIfrmList.InputText = Convert.ToString(e.KeyCode);
                }
                List<ABM6_Item.Keyword> FillList = new List<ABM6_Item.Keyword>();
                FillList = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> ObjAmisysItemList = new List<AmisysItem>();
                for (int i = 0; i < FillList.Count; i++)
                {
                    ObjAmisysItemList.Add(new AmisysItem(FillList[i].KeyValue__Z_KeyValue, FillList[i].GrpNo__Z_GrpNo));
                }
                ObjMDIfrmList.Myitems = ObjAmisysItemList;
                ObjMDIfrmList.X_Axis = gbWork.Location.X + 180;
                ObjMDIfrmList.Y_Axis = gbWork.Location.Y - 50;
                ObjMDIfrmList.W_Width = 300;
                ObjMDIfrmList.H_Height = 350;
                ObjMDIfrmList.ShowDialog();
                ObjAmisysItem = ObjMDIfrmList.SelItem;
                txtState.Text = ObjAmisysItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Transport picker opened from the transport box for group 12, placed 620 pixels right and
        /// 170 down from gbWork.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem ObjAmisysItem;
                MDI.frmList ObjMDIfrmList = new MDI.frmList();
                ObjMDIfrmList.strKeyCode = "Transport";
                ObjMDIfrmList.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjMDIfrmList.InputText = Convert.ToString(e.KeyCode);
                }
                List<ABM6_Item.Keyword> FillList = new List<ABM6_Item.Keyword>();
                FillList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> ObjAmisysItemList = new List<AmisysItem>();
                for (int i = 0; i < FillList.Count; i++)
                {
                    ObjAmisysItemList.Add(new AmisysItem(FillList[i].KeyValue__Z_KeyValue, FillList[i].GrpNo__Z_GrpNo));
                }
                ObjMDIfrmList.Myitems = ObjAmisysItemList;
                ObjMDIfrmList.X_Axis = gbWork.Location.X + 620;
                ObjMDIfrmList.Y_Axis = gbWork.Location.Y + 170;
                ObjMDIfrmList.W_Width = 300;
                ObjMDIfrmList.H_Height = 350;
                ObjMDIfrmList.ShowDialog();
                ObjAmisysItem = ObjMDIfrmList.SelItem;
                txtTransport.Text = ObjAmisysItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any change to the second address line, whether typed or set by a picker, calls
        /// printingAddress, so it runs once for each character typed.
        /// </summary>
        private void txtAddress2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggles between a balance built from opening references and one typed by hand. Checked
        /// disables the typed balance, enables the references dialog and the agent update, and
        /// locks the sign at "D".
        /// </summary>
        private void chkOppBalance_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkOppBalance.Checked)
                {
                    txtopeningBal.Enabled = false;
                    btnOpening.Enabled = true;
                    chkUpdateAgent.Enabled = true;
                    cmbSign.Enabled = false;
                    cmbSign.Text = "D";
                }
                // Unchecking discards any references already entered and resets the balance to
                // "0.00" with a sign of "D", so manual entry starts from zero.
                if (!chkOppBalance.Checked)
                {
                    // The null test comes first because Openingreferences may not have been set,
                    // and Clear on a null list would throw.
                    if (ObjCustomer.Openingreferences != null)
                    {
                        if (ObjCustomer.Openingreferences.Count > 0)
                        {
                            ObjCustomer.Openingreferences.Clear();
                        }
                    }
                    txtopeningBal.Text = "0.00";
                    txtopeningBal.Enabled = true;
                    cmbSign.Enabled = true;
                    cmbSign.Text = "D";
                    btnOpening.Enabled = false;
                    chkUpdateAgent.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the rate list 620 pixels right and 115 down from gbWork and fills it with the
        /// accounts of the rate list group.
        /// </summary>
        private void alstRateList_ShowList()
        {
            try
            {
                alstRateList.X_Axis = gbWork.Location.X + 620;
                alstRateList.Y_Axis = gbWork.Location.Y + 115;
                alstRateList.W_Width = 300;
                alstRateList.H_Height = 350;
                // Items takes the returned list in one assignment, replacing any previous items,
                // rather than being filled entry by entry as in alstParty_ShowList.
                alstRateList.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.RateListAcc.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAccountName_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Allows at most one apostrophe in the account name. While the text has none, no key is
        /// touched, so the first apostrophe goes in. Once one is present, a further apostrophe is
        /// dropped and every other key still passes.
        /// </summary>
        private void txtAccountName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAccountName.Text.Contains("'"))
                {
                    if (e.KeyChar != '\'')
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
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same single-apostrophe rule to the account code.
        /// </summary>
        private void txtAccountCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAccountCode.Text.Contains("'"))
                {
                    if (e.KeyChar != '\'')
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
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDisplayName_KeyDown(object sender, KeyEventArgs e)
        {
           
        }

        /// <summary>
        /// Applies the same single-apostrophe rule to the display name.
        /// </summary>
        private void txtDisplayName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDisplayName.Text.Contains("'"))
                {
                    if (e.KeyChar != '\'')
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
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the printing address whenever the first address line changes.
        /// </summary>
        private void txtAddress1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same refresh for the third address line, so all three address lines feed
        /// printingAddress.
        /// </summary>
        private void txtAddress3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
