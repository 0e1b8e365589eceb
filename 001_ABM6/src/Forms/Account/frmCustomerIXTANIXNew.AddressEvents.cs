/*
 * Event handlers for a customer account form. Key presses in the address, area, city, state,
 * transport, bank and branch boxes open a modal frmList pick list filled from a numbered keyword
 * group, copy the chosen text back into the box and tab on. Edits to most address boxes call
 * printingAddress. The opening balance checkbox switches between a typed balance and opening
 * references. Key-press handlers stop a second apostrophe being typed in the name and code boxes.
 * The contact person buttons edit entries in ObjCustomer.OAccount.CtPersonDetail, tagged by a slot
 * flag "1", "2" or "3". The form's ShowDialogflag, LogMessage and ObjCustomer are shared across
 * handlers. Each non-empty handler catches any exception, shows it in a message box and writes it
 * to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM_6.MDI;
using Weldano;
using ABM6_Account;
using ABM6_Account.Defination;
using LorraTor;
using ABM6_Item;
using System.Reflection;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using ClassLibrary1;
using System.Drawing.Printing;
using ObbeNix;
using System.Linq;


namespace ABM_6.Forms.Account
{
    public partial class frmCustomerIXTANIXNew : Form
    {
        #region " Events "
        /// <summary>
        /// Chooses its behaviour from the Add2Flag entry in the company INI's CustomerList section,
        /// read on every key down with "F" as the default. "T" opens the Area list (keyword group
        /// 3), "C" opens the Complex list (keyword group 26), and any other value leaves the key to
        /// the text box with no list shown.
        /// </summary>
        private void txtAddress2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Set before any list is shown, as in the other pick-list handlers in this file.
                ShowDialogflag = true;
                string Add2Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "Add2Flag", "F");
                if (Add2Flag == "T")
                {
                    AmisysItem SelItem;
                    frmList ObjList = new frmList();
                    ObjList.strKeyCode = "Area";
                    ObjList.intKeyNo = 3;

                    // Key values 65 to 90 are the letter keys A to Z. For example, pressing S
                    // gives KeyCode.ToString() "S", which the list receives as its starting input;
                    // other keys leave InputText unset.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        ObjList.InputText = e.KeyCode.ToString();
                    }

                    List<Keyword> keyItem = new List<Keyword>();
                    // FillList(3) replaces the empty list created on the line above, so that first
                    // allocation is never used.
                    keyItem = Program.ObjKeywordDL.FillList(3);

                    List<AmisysItem> Items = new List<AmisysItem>();

                    // Converts each keyword into an AmisysItem from its key value and group
                    // number, keeping the order FillList returned; an empty group gives an empty
                    // item list.
                    for (int i = 0; i < keyItem.Count; i++)
                    {
                        Items.Add(new AmisysItem(keyItem[i].KeyValue__Z_KeyValue, keyItem[i].GrpNo__Z_GrpNo));
                    }

                    ObjList.Myitems = Items;

                    // This branch places the list at the fixed point 195, 0, while the other pick
                    // lists in this file are placed relative to the gbWork group box.
                    ObjList.X_Axis = 195;
                    ObjList.Y_Axis = 0;
                    ObjList.W_Width = 300;
                    ObjList.H_Height = 350;
                    ObjList.ShowDialog();
                    // SelItem is read only after ShowDialog returns, so the text box is filled
                    // with whatever the list held as selected when it closed.
                    SelItem = ObjList.SelItem;
                    ObjList.Dispose();
                    txtAddress2.Text = SelItem.Text;
                    // Queues a Tab so focus moves to the next control once the chosen text has
                    // been written.
                    SendKeys.Send("{TAB}");
                }

                // A separate if rather than else-if. Add2Flag holds a single value, so at most one
                // of the two branches runs for a key press.
                if (Add2Flag == "C")
                {
                    // Keeps the text as it was before the list opened, so it can be put back if
                    // the list returns an empty selection.
                    string text = txtAddress2.Text.ToString();
                    frmList ObjList2 = new frmList();
                    ObjList2.strKeyCode = "Complex";
                    ObjList2.intKeyNo = 26;
                    // For a letter key, this block and the next one set the same string.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        ObjList2.InputText = e.KeyCode.ToString();
                    }
                    // This check decides the final InputText. A letter keeps its name, as in "K",
                    // and any other key clears it to "". For example, Enter (key code 13) opens
                    // the list with no starting text.
                    if ((Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90))
                    {
                        ObjList2.InputText = Convert.ToString(e.KeyCode);
                    }
                    else
                    {
                        ObjList2.InputText = "";
                    }

                    List<Keyword> keyItem2 = new List<Keyword>();
                    keyItem2 = Program.ObjKeywordDL.FillList(26);

                    List<AmisysItem> Items = new List<AmisysItem>();
                    for (int i = 0; i < keyItem2.Count; i++)
                    {
                        Items.Add(new AmisysItem(keyItem2[i].KeyValue__Z_KeyValue, keyItem2[i].GrpNo__Z_GrpNo));
                    }
                    ObjList2.Myitems = Items;

                    // Placed 175 pixels right of and 220 pixels below the top-left corner of
                    // gbWork, in the same coordinates as gbWork.Location.
                    ObjList2.X_Axis = (gbWork.Location.X + 175);
                    ObjList2.Y_Axis = (gbWork.Location.Y + 220);
                    ObjList2.W_Width = 280;
                    ObjList2.H_Height =  280;
                    // Tells the list whether it was opened by the Enter key rather than by a
                    // letter or another key.
                    if (e.KeyCode == Keys.Return)
                        ObjList2.EnterKeyPressed = true;
                    else
                        ObjList2.EnterKeyPressed = false;
                    ObjList2.ShowDialog();
                    // Unlike the "T" branch, ObjList2 is not disposed after use.
                    AmisysItem SelItem = ObjList2.SelItem;
                    txtAddress2.Text = SelItem.Text;
                    SendKeys.Send("{TAB}");
                    // If the chosen item has empty text, the text saved before the list opened is
                    // put back. For example, "Tower A" stays when the list returns an item whose
                    // Text is "".
                    if (txtAddress2.Text.Length == 0)
                    {
                        txtAddress2.Text = text.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the Area pick list (keyword group 3) on any key down in txtArea, writes the chosen
        /// text into the box and tabs on. The list is placed 180 pixels right of and 100 pixels
        /// above the gbWork origin.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem SelItem;
                frmList ObjList = new frmList();
                ObjList.strKeyCode = "Area";
                ObjList.intKeyNo = 3;

                // Only letter keys A to Z (values 65 to 90) seed the list's starting input; other
                // keys open it with InputText left unset.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> keyItem = new List<Keyword>();
                keyItem = Program.ObjKeywordDL.FillList(3);

                List<AmisysItem> Items = new List<AmisysItem>();

                for (int i = 0; i < keyItem.Count; i++)
                {
                    Items.Add(new AmisysItem(keyItem[i].KeyValue__Z_KeyValue, keyItem[i].GrpNo__Z_GrpNo));
                }

                ObjList.Myitems = Items;

                // The Area, City and State lists share the X offset of 180, and their Y offsets
                // rise in steps of 25 (-100, -75, -50), matching the order of those boxes.
                ObjList.X_Axis = (gbWork.Location.X + 180);
                ObjList.Y_Axis = (gbWork.Location.Y - 100);
                ObjList.W_Width = 300;
                ObjList.H_Height = 350;
                ObjList.ShowDialog();
                SelItem = ObjList.SelItem;
                // SelItem.Text is written straight into the box, with no check for an empty
                // selection as in the Complex branch of txtAddress2_KeyDown.
                txtArea.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same flow as txtArea_KeyDown, but uses the City list (keyword group 2), places it 75
        /// pixels above the gbWork origin and fills txtCity.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem SelItem;
                frmList ObjList = new frmList();

                ObjList.strKeyCode = "City";
                ObjList.intKeyNo = 2;

                // Letter keys A to Z seed the list's starting input with the pressed letter.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> keyItem = new List<Keyword>();
                keyItem = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> Items = new List<AmisysItem>();

                for (int i = 0; i < keyItem.Count; i++)
                {
                    Items.Add(new AmisysItem(keyItem[i].KeyValue__Z_KeyValue, keyItem[i].GrpNo__Z_GrpNo));
                }

                ObjList.Myitems = Items;

                ObjList.X_Axis = (gbWork.Location.X + 180);
                ObjList.Y_Axis = (gbWork.Location.Y - 75);
                ObjList.W_Width = 300;
                ObjList.H_Height = 350;
                ObjList.ShowDialog();
                SelItem = ObjList.SelItem;
                txtCity.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same flow, using the State list (keyword group 1). The list sits 50 pixels above the
        /// gbWork origin and fills txtState.
        /// </summary>
        private void txtState_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem SelItem;
                frmList ObjList = new frmList();
                ObjList.strKeyCode = "State";
                ObjList.intKeyNo = 1;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> keyItem = new List<Keyword>();
                // Group number 1 here must match intKeyNo set above, because the list shows the
                // items built from this call.
                keyItem = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> Items = new List<AmisysItem>();

                for (int i = 0; i < keyItem.Count; i++)
                {
                    Items.Add(new AmisysItem(keyItem[i].KeyValue__Z_KeyValue, keyItem[i].GrpNo__Z_GrpNo));
                }

                ObjList.Myitems = Items;

                ObjList.X_Axis = (gbWork.Location.X + 180);
                ObjList.Y_Axis = (gbWork.Location.Y - 50);
                ObjList.W_Width = 300;
                ObjList.H_Height = 350;
                ObjList.ShowDialog();
                SelItem = ObjList.SelItem;
                txtState.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same pick-list flow for transport, using keyword group 12. The list sits 620 pixels
        /// right of and 170 pixels below the gbWork origin, which puts it in the form's right-hand
        /// column with the bank and branch lists.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem SelItem;
                frmList ObjList = new frmList();
                ObjList.strKeyCode = "Transport";
                ObjList.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> keyItem = new List<Keyword>();
                keyItem = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < keyItem.Count; i++)
                {
                    Items.Add(new AmisysItem(keyItem[i].KeyValue__Z_KeyValue, keyItem[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = Items;

                ObjList.X_Axis = (gbWork.Location.X + 620);
                ObjList.Y_Axis = (gbWork.Location.Y + 170);
                ObjList.W_Width = 300;
                ObjList.H_Height = 350;
                ObjList.ShowDialog();
                SelItem = ObjList.SelItem;
                // The selected text replaces whatever was typed in txtTransport.
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Each change to Address2 calls printingAddress, as do the Address1, Address3, City,
        /// PinCode and State handlers. The Area handler is empty, so edits to txtArea do not call
        /// it. Text written by the pick lists also raises these events.
        /// </summary>
        private void txtAddress2_TextChanged(object sender, EventArgs e)
        {

            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Switches between a typed opening balance and opening references. When checked, the
        /// balance box is locked, the opening button and agent checkbox are enabled, and the sign
        /// is fixed to "D". When unchecked, existing opening references are discarded, the balance
        /// is reset to "0.00" and the typed-balance controls are unlocked. The two ifs test
        /// opposite values, so exactly one runs for each change.
        /// </summary>
        private void chkOppBalance_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkOppBalance.Checked == true)
                {
                    txtopeningBal.Enabled = false;
                    btnOpening.Enabled = true;
                    chkUpdateAgent.Enabled = true;
                    cmbSign.Enabled = false;
                    // The sign is forced to "D" in both states, so toggling the box never keeps a
                    // previously chosen sign.
                    cmbSign.Text = "D";
                }
                if (chkOppBalance.Checked == false)
                {
                    // The null check must come before Count, because Openingreferences may not
                    // have been created yet. Clear runs only when the list has entries.
                    if (ObjCustomer.Openingreferences != null)
                    {
                        if (ObjCustomer.Openingreferences.Count > 0)
                        {
                            ObjCustomer.Openingreferences.Clear();
                        }
                    }
                    // Unchecking also wipes the balance, so references captured while the box was
                    // checked are not kept alongside a typed amount.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Does not open a dialog itself. It sets alstRateList's position and size and loads its
        /// Items from the accounts in the group whose number is held in
        /// Program.oGlobal.RateListAcc, passed as a string.
        /// </summary>
        void alstRateList_ShowList()
        {

            try
            {
                ShowDialogflag = true;
                // Placed 620 pixels right of and 115 pixels below the gbWork origin, in the same
                // column as the transport list.
                alstRateList.X_Axis = gbWork.Location.X + 620;
                alstRateList.Y_Axis = gbWork.Location.Y + 115;
                alstRateList.W_Width = 300;
                alstRateList.H_Height = 350;
                alstRateList.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.RateListAcc.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAccountName_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Once the name already holds an apostrophe, a further apostrophe key is swallowed
        /// (Handled true) and every other key goes through. While the text has no apostrophe,
        /// Handled is left alone, so the first one can be typed. For example, with "O'Neil" in the
        /// box, pressing ' adds nothing.
        /// </summary>
        private void txtAccountName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAccountName.Text.Contains("'"))
                {

                    // Only the apostrophe character is blocked; this covers keys typed, not text
                    // pasted or set by code.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the same rule to the account code box: a second apostrophe typed into
        /// txtAccountCode is ignored.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDisplayName_KeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// Applies the same rule to the display name box, with the same handling for a first
        /// apostrophe.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps the printing address in step with each edit of the first address line.
        /// </summary>
        private void txtAddress1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps the printing address in step with each edit of the third address line.
        /// </summary>
        private void txtAddress3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtArea_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// City text set by the City pick list also reaches this handler, so a selection from the
        /// list also calls printingAddress.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Each edit of the pin code calls printingAddress; the handler does no checking of the
        /// digits.
        /// </summary>
        private void txtPinCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// State text chosen in the State pick list also passes through here.
        /// </summary>
        private void txtState_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Like alstRateList_ShowList, this sets up the list control rather than opening a form.
        /// The position here is the absolute point 630, 100, not an offset from gbWork, and the
        /// items are the accounts of the group in Program.oGlobal.GrpTransport.
        /// </summary>
        void alstTransport_ShowList()
        {

            try
            {
                ShowDialogflag = true;
                alstTransport.X_Axis = 630;
                alstTransport.Y_Axis = 100;
                alstTransport.W_Width = 300;
                alstTransport.H_Height = 350;
                alstTransport.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpTransport.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtBankAccNum_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Pick list for the bank name, using keyword group 22. It sits 620 pixels right of and 60
        /// pixels above the gbWork origin, and the chosen text goes into txtBankName before tabbing
        /// on.
        /// </summary>
        private void txtBankName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem SelItem;
                frmList ObjList = new frmList();
                ObjList.strKeyCode = "BankName";
                ObjList.intKeyNo = 22;
                // A letter key seeds the list's starting input, so typing the first letter of a
                // bank opens the list with that letter.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> keyItem = new List<Keyword>();
                keyItem = Program.ObjKeywordDL.FillList(22);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < keyItem.Count; i++)
                {
                    Items.Add(new AmisysItem(keyItem[i].KeyValue__Z_KeyValue, keyItem[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = Items;

                ObjList.X_Axis = (gbWork.Location.X + 620);
                ObjList.Y_Axis = (gbWork.Location.Y - 60);
                ObjList.W_Width = 300;
                ObjList.H_Height = 350;
                ObjList.ShowDialog();
                SelItem = ObjList.SelItem;
                txtBankName.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Pick list for the branch, using keyword group 13. Its Y offset of -35 puts it 25 pixels
        /// below the bank list's -60, following the order of the two boxes.
        /// </summary>
        private void txtBranchName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem SelItem;
                frmList ObjList = new frmList();
                ObjList.strKeyCode = "Branch";
                ObjList.intKeyNo = 13;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> keyItem = new List<Keyword>();
                keyItem = Program.ObjKeywordDL.FillList(13);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < keyItem.Count; i++)
                {
                    Items.Add(new AmisysItem(keyItem[i].KeyValue__Z_KeyValue, keyItem[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = Items;

                // Shares the 620 X offset used by the transport and bank lists.
                ObjList.X_Axis = (gbWork.Location.X + 620); 
                ObjList.Y_Axis = (gbWork.Location.Y - 35);
                ObjList.W_Width = 300;
                ObjList.H_Height = 350;
                ObjList.ShowDialog();
                SelItem = ObjList.SelItem;
                txtBranchName.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void txtDiscount_TextChanged(object sender, EventArgs e)
        {

        }
        private void alstAgent_SelIndexChanged()
        {
        }
        private void alstRateList_SelIndexChanged()
        {
        }
        /// <summary>
        /// Edits contact person slot "1". The dialog is given the existing entry with flag "1"; if
        /// there are several, the last one in the list is passed. Only when the dialog reports
        /// SaveFlag "Save" is the list changed, so any other close leaves CtPersonDetail untouched.
        /// </summary>
        private void btnCtPer1_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objForm = new frmPersonDetail();
                objForm.CtFlag = "1";
                // An empty list skips the search, so the dialog opens without an ObjPersonDetail
                // for this slot.
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                        {
                            objForm.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }
                    }
                }
                objForm.ShowDialog();
                if (objForm.SaveFlag == "Save")
                {
                    // On save, every entry flagged "1" is removed before the dialog's entry is
                    // added. After a save the list therefore holds at most one entry for this
                    // slot.
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                                // Steps the index back so the item that moved into the removed
                                // position is checked next. For example, with entries flagged [1,
                                // 1, 2], i = 0 removes the first, i drops to -1 and rises back to
                                // 0, and the second "1" is then removed too.
                                i--;
                            }
                        }
                    }
                    // ClearAllFlag "T" means the slot ends up empty: the old entries are removed
                    // above and nothing is added.
                    if (objForm.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objForm.ObjPersonDetail);
                    }
                }
                objForm.Dispose();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A non-empty name enables the slot 1 details button. Clearing the name disables the
        /// button and, if a slot "1" entry exists, asks whether to delete it. Yes removes that
        /// entry, and No puts focus back in the box so the name can be typed again.
        /// </summary>
        private void txtCtPerson1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson1.Text != "")
                {
                    btnCtPer1.Enabled = true;
                }
                else
                {
                    btnCtPer1.Enabled = false;
                    // Only the first entry with flag "1" is considered, because both answers
                    // return from the method at once.
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                        {
                            if (txtCtPerson1.Text == "")
                            {
                                // MessageBoxButtons.YesNo returns only Yes or No, so one of the
                                // two cases always runs once the prompt is shown.
                                switch (MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                                {
                                    case DialogResult.Yes:
                                        // Returning straight after RemoveAt means the loop index
                                        // is never used on the shortened list.
                                        ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                                        return;
                                    case DialogResult.No:
                                        txtCtPerson1.Focus();
                                        return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same edit-and-replace flow as btnCtPer1_Click, for contact person slot "2": the last
        /// slot "2" entry is passed in, and on "Save" all slot "2" entries are replaced by the
        /// dialog's entry unless ClearAllFlag is "T".
        /// </summary>
        private void btnCtPer2_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objForm = new frmPersonDetail();
                objForm.CtFlag = "2";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                        {
                            objForm.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }
                    }
                }
                objForm.ShowDialog();
                if (objForm.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                                // Keeps the index on the item that shifted into the removed
                                // position, so adjacent slot "2" entries are all removed.
                                i--;
                            }
                        }
                    }
                    // The old slot "2" entries are already gone at this point, so skipping the Add
                    // leaves this slot with no detail.
                    if (objForm.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objForm.ObjPersonDetail);
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same flow for contact person slot "3", with "3" as both the CtFlag given to the dialog
        /// and the tag used to find and replace entries.
        /// </summary>
        private void btnCtPer3_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objForm = new frmPersonDetail();
                objForm.CtFlag = "3";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {
                            objForm.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }
                    }
                }
                objForm.ShowDialog();
                if (objForm.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                                // Steps back after RemoveAt, so removal never skips the next slot
                                // "3" entry.
                                i--;
                            }
                        }
                    }
                    // The dialog's ObjPersonDetail is added to the end of CtPersonDetail, so the
                    // list order follows the order of saves, not slot numbers.
                    if (objForm.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objForm.ObjPersonDetail);
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Mirrors txtCtPerson1_TextChanged for slot "2". An empty name disables btnCtPer2 and
        /// offers to delete the first slot "2" entry; No returns focus to txtCtPerson2.
        /// </summary>
        private void txtCtPerson2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson2.Text != "")
                {
                    btnCtPer2.Enabled = true;
                }
                else
                {
                    btnCtPer2.Enabled = false;
                    // The loop runs only when the box is empty. Without a slot "2" entry it ends
                    // with no prompt and only the button disabled.
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                        {
                            if (txtCtPerson2.Text == "")
                            {
                                switch (MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                                {
                                    case DialogResult.Yes:
                                        ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                                        return;
                                    case DialogResult.No:
                                        txtCtPerson2.Focus();
                                        return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
