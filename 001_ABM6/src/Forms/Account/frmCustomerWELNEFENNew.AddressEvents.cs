/*
 * Runs the customer form's lookup, list and input events. The agent, party and rate-list pickers
 * are placed beside the gbWork group box and filled from account groups. Keyword lookup dialogs
 * fill the city, area, state, transport and second-address boxes, either from a button or from a
 * key pressed in the box. Key-press filters limit the numeric boxes to digits with one decimal
 * point, and limit the name and code boxes to one typed apostrophe. The opening-balance check box
 * and button share ObjCustomer.Openingreferences with frmOpening. Each handler with a body catches
 * every exception, writes it to the shared LogMessage field, shows it and logs it.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Reports;
using System.Drawing.Printing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using ClassLibrary1;
using ABM6_Account;
using ObbeNix;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerWELNEFENNew : Form
    {    
        /// <summary>
        /// Places the agent picker to the right of gbWork, loads the accounts of the agent group
        /// into it and preselects the configured agent account. If the load or the preselection
        /// throws, the picker keeps whatever items were assigned before the failure.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                // Offsets are added to gbWork's location. For example, with gbWork at (10, 20) the
                // list opens at (630, 80), so the picker follows the group box if the layout
                // moves.
                alstAgent.X_Axis = gbWork.Location.X + 620;
                alstAgent.Y_Axis = gbWork.Location.Y + 60;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // The agent group number is passed as a string, and the returned list replaces the
                // picker's items as a whole.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
                // The loop has no break, so if several items carry the value of AgentAcc, the last
                // one becomes the selection. If none match, no selection is set.
                for (int i = 0; i < alstAgent.Items.Count; i++)
                {
                    if (alstAgent.Items[i].Value == Program.oGlobal.AgentAcc)
                    {
                        alstAgent.SelectedItem = alstAgent.Items[i];
                        // SelId needs an integer form of the item value. A non-numeric value makes
                        // Convert.ToInt32 throw a FormatException, which the catch block below
                        // reports.
                        alstAgent.SelId = Convert.ToInt32(alstAgent.Items[i].Value);
                        alstAgent.SelText = alstAgent.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds the log text from the form's Name, the running method's name, the
                // exception message and its source, for example "Err ~ <form name> ~
                // alstAgent_ShowList()  :   <message> Source : <source>". Every catch block in
                // this class builds it the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                // The message box is modal, so the log entry is written only after the user closes
                // it.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the party picker beside gbWork, 20 pixels higher than the agent picker, and
        /// rebuilds its items from the main party accounts of the customer group.
        /// </summary>
        private void alstParty_ShowList()
        {
            try
            {

                alstParty.X_Axis = gbWork.Location.X + 620;
                alstParty.Y_Axis = gbWork.Location.Y + 40;
                alstParty.W_Width = 300;
                alstParty.H_Height = 350;

                List<ABM6_Account.Account> lstabm5 = new List<ABM6_Account.Account>();
                lstabm5 = Program.ObjAccountDL.ReadMainPartyAccount(Program.oGlobal.GrpCustomer.ToString());
                // Clearing first means each call replaces the items instead of appending a second
                // copy of the same accounts.
                alstParty.Items.Clear();
                for (int i = 0; i < lstabm5.Count; i++)
                {
                    // Each item shows the account name as its text and carries the account id as
                    // its value.
                    alstParty.Items.Add(new AmisysItem(lstabm5[i].Name__AM_AccName, lstabm5[i].Id__AM_AccId));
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
        /// Closes the form. In "New" mode it first asks for confirmation, and only when the company
        /// settings ask for it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    string strMasterCancelFlag;
                    // Reads MasterCancelFlag from the Common section of the company INI file. A
                    // missing key gives "F", which skips the question.
                    strMasterCancelFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterCancelFlag", "F");
                    if (strMasterCancelFlag == "T")
                    {
                        DialogResult drcancel = MessageBox.Show("Do You want to Close the Customer New ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Answering No returns before Close, so the form stays open with its
                        // entries intact.
                        if (drcancel == DialogResult.No)
                            return;
                    }
                }
                // In "Edit" or any other SaveFlag value, the form is closed at once without
                // asking.
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Switches between the party picker and the payment limit box, depending on the combo
        /// text.
        /// </summary>
        private void cmboIsparty_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The comparison is exact and case-sensitive, so only "Y" takes this branch. Any
                // other text, including empty, goes to the else branch.
                if (cmboIsparty.Text == "Y")
                {
                    ((Control)alstParty).Enabled = false;
                    txtPaymentLimit.Enabled = true;
                }
                else
                {
                    ((Control)alstParty).Enabled = true;
                    txtPaymentLimit.Enabled = false;
                    // The limit is reset to "0" whenever it is disabled, so no stale limit stays
                    // in the box.
                    txtPaymentLimit.Text = "0";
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
        /// Lets only digits, backspace and a single decimal point through. The check looks at the
        /// whole current text: in "12" a typed '.' is accepted, but once the text is "12.5" a
        /// second '.' is rejected. Setting Handled to true drops the key.
        /// </summary>
        private void txtDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDiscount.Text.Contains("."))
                {
                    // Character 8 is backspace, which stays allowed so the user can still delete.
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
                    // With no point in the text yet, '.' is accepted along with digits and
                    // backspace.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same digit, backspace and single-point rule as the discount box.
        /// </summary>
        private void txtPymtTerms_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPymtTerms.Text.Contains("."))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same one-decimal-point numeric rule to the payment limit box.
        /// </summary>
        private void txtPaymentLimit_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPaymentLimit.Text.Contains("."))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the lookup dialog on the City keyword list and copies the chosen text into the
        /// city box.
        /// </summary>
        private void btnCity_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;
                MDI.frmList frmList = new MDI.frmList();
                frmList.strKeyCode = "City";
                frmList.intKeyNo = 2;
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                // The key number given to FillList must match intKeyNo, so the dialog and its
                // items refer to the same list.
                lstkeyword = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    // The keyword value becomes the item text and its group number the item value.
                    // Only the text is copied back into the box.
                    lst.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = lst;
                // These coordinates are fixed. The KeyDown versions instead place the dialog
                // relative to gbWork.
                frmList.X_Axis = 195;
                frmList.Y_Axis = 0;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after a choice.
                frmList.ShowDialog();
                item = frmList.SelItem;
                // If SelItem comes back null, reading Text throws and the catch block reports it,
                // leaving the box unchanged.
                txtCity.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same lookup as the city button but on the Area list (key 3), writing into the area box.
        /// </summary>
        private void btnArea_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;
                MDI.frmList frmList = new MDI.frmList();
                frmList.strKeyCode = "Area";
                frmList.intKeyNo = 3;
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(3);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    lst.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = lst;
                frmList.X_Axis = 195;
                frmList.Y_Axis = 0;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                item = frmList.SelItem;
                txtArea.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Transport lookup on key 12. Its dialog opens further right and lower, at fixed
        /// coordinates (630, 230).
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;
                MDI.frmList frmList = new MDI.frmList();
                frmList.strKeyCode = "Transport";
                frmList.intKeyNo = 12;
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    lst.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = lst;
                frmList.X_Axis = 630;
                frmList.Y_Axis = 230;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                item = frmList.SelItem;
                txtTransport.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// State lookup on key 1, opened at fixed coordinates (220, 50), with the choice written
        /// into the state box.
        /// </summary>
        private void btnState_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;
                MDI.frmList frmList = new MDI.frmList();
                frmList.strKeyCode = "State";
                frmList.intKeyNo = 1;
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    lst.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = lst;
                frmList.X_Axis = 220;
                frmList.Y_Axis = 50;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                item = frmList.SelItem;
                txtState.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The pin code box gets the same filter, so a single '.' is still accepted here along with
        /// digits and backspace.
        /// </summary>
        private void txtPinCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPinCode.Text.Contains("."))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the opening-references dialog, hands it the customer's current references, and
        /// takes back the edited list and its total.
        /// </summary>
        private void btnOpening_Click(object sender, EventArgs e)
        {
            try
            {
                frmOpening objReference = new frmOpening();
                objReference.strFlag = "I";
                // Only a non-empty list is passed. A null or empty list is sent as null in both
                // cases.
                if (ObjCustomer.Openingreferences != null)
                {
                    if (ObjCustomer.Openingreferences.Count > 0)
                    {
                        objReference.objOpeningRef = ObjCustomer.Openingreferences;
                    }
                    else { objReference.objOpeningRef = null; }
                }
                else { objReference.objOpeningRef = null; }

                // Only "New" and "Edit" are forwarded. Any other SaveFlag leaves the dialog's own
                // default in place.
                if (this.SaveFlag == "New")
                {
                    objReference.SaveFlag = "New";
                }
                else if (this.SaveFlag == "Edit")
                {
                    objReference.SaveFlag = "Edit";
                }
                objReference.CustSuppFlag = "IO";

                // The dialog is modal, so the result fields below are read only after it closes.
                objReference.ShowDialog();

                // The returned list is stored back only when it is non-null and its ToString is
                // not empty.
                if (objReference.objOpeningRef != null && objReference.objOpeningRef.ToString() != "")
                {
                    ObjCustomer.Openingreferences = objReference.objOpeningRef;
                    // The total is copied into the opening balance box only when the dialog
                    // reports CancelFlag "N". Otherwise the list is kept but the shown balance
                    // stays as it was.
                    if (objReference.CancelFlag == "N")
                    {
                        // The total goes through double.ToString, so it appears in the current
                        // culture's default format rather than a fixed two-decimal form.
                        double totopeningbal = objReference.dblTotalOpening;
                        txtopeningBal.Text = totopeningbal.ToString();
                    }
                }
                objReference.CancelFlag = "N";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The second address button opens the Area list (group 3) too, and writes the chosen item
        /// into the second address line, as the Add2Flag "T" pick of that line does.
        /// </summary>
        private void btnAdd2_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;
                MDI.frmList frmList = new MDI.frmList();
                frmList.strKeyCode = "Area";
                frmList.intKeyNo = 3;
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(3);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    lst.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = lst;
                frmList.X_Axis = 195;
                frmList.Y_Axis = 0;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                item = frmList.SelItem;
                txtAddress2.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns a key press in the second address box into a lookup, chosen by Add2Flag in the
        /// CustomerList section of the company INI. "T" opens the Area list, and "C" opens the
        /// Complex list (key 26). Any other value, including the default "F", leaves typing
        /// untouched.
        /// </summary>
        private void txtAddress2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strAdd2Flag;
                // The INI file is read again on every key press, so a changed setting takes effect
                // without reopening the form.
                strAdd2Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "Add2Flag", "F");

                if (strAdd2Flag == "T")
                {
                    Weldano.AmisysItem item;
                    MDI.frmList frmList = new MDI.frmList();
                    frmList.strKeyCode = "Area";
                    frmList.intKeyNo = 3;

                    // Key values 65 to 90 are the letters A to Z. The key name, for example "M"
                    // for the M key, seeds the dialog's InputText. Other keys leave it unset.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmList.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                    lstkeyword = Program.ObjKeywordDL.FillList(3);
                    List<AmisysItem> lst = new List<AmisysItem>();
                    for (int i = 0; i < lstkeyword.Count; i++)
                    {
                        lst.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                    }
                    frmList.Myitems = lst;
                    frmList.X_Axis = 195;
                    frmList.Y_Axis = 0;
                    frmList.W_Width = 300;
                    frmList.H_Height = 350;
                    frmList.ShowDialog();
                    item = frmList.SelItem;
                    txtAddress2.Text = item.Text;
                    // Queues a Tab keystroke so focus moves on to the next control after the pick.
                    SendKeys.Send("{TAB}");
                }
                else { }

                // A separate if rather than else, but the flag holds only one value, so at most
                // one of the two branches runs.
                if (strAdd2Flag == "C")
                {
                    string tempAdd2;
                    // Keeps the text from before the lookup, so it can be put back if the pick
                    // returns empty text.
                    tempAdd2 = this.txtAddress2.Text.ToString();

                    Weldano.AmisysItem item;
                    MDI.frmList frmList = new MDI.frmList();
                    frmList.strKeyCode = "Complex";
                    frmList.intKeyNo = 26;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmList.InputText = e.KeyCode.ToString();
                    }

                    // This test repeats the letter check above and overrides its result. A letter
                    // again gives its key name, and any other key sets InputText to "".
                    if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                    {
                        frmList.InputText = Convert.ToString(e.KeyCode);
                    }
                    else
                    {
                        frmList.InputText = "";
                    }

                    List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                    lstkeyword = Program.ObjKeywordDL.FillList(26);
                    List<AmisysItem> lst = new List<AmisysItem>();
                    for (int i = 0; i < lstkeyword.Count; i++)
                    {
                        lst.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                    }
                    frmList.Myitems = lst;
                    // Opens the dialog relative to gbWork, and smaller (280 by 280) than the other
                    // lookups.
                    frmList.X_Axis = gbWork.Location.X + 175;
                    frmList.Y_Axis = gbWork.Location.Y + 220;
                    frmList.W_Width = 280;
                    frmList.H_Height = 280;
                    // Tells the dialog whether Enter opened it.
                    if (e.KeyCode == Keys.Return)
                        frmList.EnterKeyPressed = true;
                    else
                        frmList.EnterKeyPressed = false;

                    frmList.ShowDialog();
                    item = frmList.SelItem;
                    this.txtAddress2.Text = item.Text;
                    SendKeys.Send("{TAB}");

                    // Runs after the Tab keystroke has been queued. An empty pick puts the earlier
                    // address text back, so a pick with no text does not wipe the field.
                    if (this.txtAddress2.Text.Length == 0)
                    {
                        this.txtAddress2.Text = tempAdd2.ToString();
                    }
                }
                else { }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the area box opens the Area lookup. A letter key starts the search
        /// with that letter, and the choice replaces the box text before focus moves on.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;
                MDI.frmList frmList = new MDI.frmList();
                frmList.strKeyCode = "Area";
                frmList.intKeyNo = 3;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(3);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    lst.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = lst;
                frmList.X_Axis = gbWork.Location.X + 180;
                // The negative Y offset opens the list 100 pixels above gbWork's top edge.
                frmList.Y_Axis = gbWork.Location.Y - 100;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                item = frmList.SelItem;
                txtArea.Text = item.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// City lookup from the keyboard. Unlike the city button, it loads the list through the
        /// three-argument FillList overload with two empty strings.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;
                MDI.frmList frmList = new MDI.frmList();
                frmList.strKeyCode = "City";
                frmList.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(2, "", "");
                List<AmisysItem> lst = new List<AmisysItem>();

                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    lst.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }

                frmList.Myitems = lst;
                frmList.X_Axis = gbWork.Location.X + 180;
                // Opened 75 pixels above gbWork. The area, city and state lists sit at different
                // heights (-100, -75 and -50).
                frmList.Y_Axis = gbWork.Location.Y - 75;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                item = frmList.SelItem;
                txtCity.Text = item.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// State lookup from the keyboard, using key 1 with the same letter seeding and Tab step as
        /// the other KeyDown lookups.
        /// </summary>
        private void txtState_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                Weldano.AmisysItem item;
                MDI.frmList frmList = new MDI.frmList();
                frmList.strKeyCode = "State";
                frmList.intKeyNo = 1;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    lst.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = lst;
                frmList.X_Axis = gbWork.Location.X + 180;
                frmList.Y_Axis = gbWork.Location.Y - 50;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                item = frmList.SelItem;
                txtState.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Transport lookup from the keyboard (key 12), opened to the right of gbWork, level with
        /// the pickers there.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;
                MDI.frmList frmList = new MDI.frmList();
                frmList.strKeyCode = "Transport";
                frmList.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lst = new List<AmisysItem>();

                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    lst.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }

                frmList.Myitems = lst;
                frmList.X_Axis = gbWork.Location.X + 620;
                frmList.Y_Axis = gbWork.Location.Y + 170;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                item = frmList.SelItem;
                txtTransport.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the printing address on every change of the second address line. This includes
        /// changes made by the lookups above, since setting Text raises this event.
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

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Chooses between an opening balance built from references and one typed by hand. The two
        /// ifs test opposite conditions, so exactly one runs.
        /// </summary>
        private void chkOppBalance_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkOppBalance.Checked)
                {
                    // With references on, the balance comes from the references dialog, so the box
                    // is locked and the sign is fixed to "D".
                    txtopeningBal.Enabled = false;
                    btnOpening.Enabled = true;
                    chkUpdateAgent.Enabled = true;
                    cmbSign.Enabled = false;
                    cmbSign.Text = "D";
                }

                if (!chkOppBalance.Checked)
                {
                    if (ObjCustomer.Openingreferences != null)
                    {
                        if (ObjCustomer.Openingreferences.Count > 0)
                        {
                            // Turning references off throws away the stored references, so they
                            // cannot disagree with the hand-typed balance.
                            ObjCustomer.Openingreferences.Clear();
                        }
                    }
                    // Resets the balance to "0.00" and unlocks both the box and the sign for
                    // manual entry.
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the rate-list picker beside gbWork and loads it with the accounts of the group
        /// given by RateListAcc. No item is preselected here.
        /// </summary>
        private void alstRateList_ShowList()
        {
            try
            {
                alstRateList.X_Axis = gbWork.Location.X + 620;
                alstRateList.Y_Axis = gbWork.Location.Y + 115;
                alstRateList.W_Width = 300;
                alstRateList.H_Height = 350;
                alstRateList.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.RateListAcc.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAccountName_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Allows at most one typed apostrophe in the account name. While the text has none,
        /// Handled is left untouched, so the first one goes through. After that, only
        /// non-apostrophe keys are accepted, for example a second apostrophe typed into "O'Neil" is
        /// dropped.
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same one-apostrophe rule to the account code box.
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDisplayName_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
