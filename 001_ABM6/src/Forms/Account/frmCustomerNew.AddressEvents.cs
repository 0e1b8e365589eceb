/*
 * Handles keyboard, text and click events for the customer entry form's address, bank, transport,
 * name and contact-person fields. The non-empty KeyDown handlers follow one path (txtAddress2 only
 * when a company setting asks for it): load a keyword group through Program.ObjKeywordDL.FillList,
 * wrap each keyword as an AmisysItem, open a modal frmList placed on screen, copy the chosen
 * item's text into the box and send TAB to move focus on. Most address TextChanged handlers call
 * printingAddress, and the contact-person handlers keep ObjCustomer.OAccount.CtPersonDetail in
 * step with frmPersonDetail by the slot flag "1", "2" or "3". Every non-empty method wraps its
 * body in a catch that shows the error and writes it to Program.oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM6_Account;
using System.Reflection;
using Weldano;
using Excel = Microsoft.Office.Interop.Excel;
using ClassLibrary1;
using ABM6_Account.Defination;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerNew : Form
    {
        /// <summary>
        /// Opens a pick list for the second address box only when the company INI's CustomerList
        /// section sets Add2Flag to "T" (Area keywords, group 3) or "C" (Complex keywords, group
        /// 26). With any other value the handler does nothing but set ShowDialogflag, and the
        /// keystroke reaches the box as usual.
        /// </summary>
        private void txtAddress2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
             // Set on every key press here, even when Add2Flag leads to no list.
             ShowDialogflag = true;
                // The setting is read again on each key press rather than once when the form
                // loads.
                string str = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "CustomerList", "Add2Flag", "F");
                if (str == "T")
                {
                    AmisysItem SelItem;
                    frmList frmlist = new frmList();
                    // strKeyCode and intKeyNo name the keyword group to frmList; intKeyNo matches
                    // the number passed to FillList below.
                    frmlist.strKeyCode = "Area";
                    frmlist.intKeyNo = 3;
                    // Keys.A through Keys.Z are 65 to 90, so pressing M (77) passes "M" as
                    // InputText, while digits, arrows or Enter leave InputText unassigned here.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmlist.InputText = e.KeyCode.ToString();
                    }

                    // The empty list is replaced at once by FillList's result; group 3 is the same
                    // Area group that txtArea_KeyDown uses.
                    List<ABM6_Item.Keyword> lstKeywordList = new List<ABM6_Item.Keyword>();
                    lstKeywordList = Program.ObjKeywordDL.FillList(3);

                    List<AmisysItem> lstAmcysitem = new List<AmisysItem>();
                    // Each keyword becomes an AmisysItem built from its KeyValue__Z_KeyValue and
                    // GrpNo__Z_GrpNo, kept in FillList's order.
                    for (int IntI = 0; IntI < lstKeywordList.Count; IntI++)
                    {
                        lstAmcysitem.Add(new AmisysItem(lstKeywordList[IntI].KeyValue__Z_KeyValue, lstKeywordList[IntI].GrpNo__Z_GrpNo));
                    }

                    frmlist.Myitems = lstAmcysitem;
                    // This branch places the list at fixed screen coordinates, while the "C"
                    // branch and the other pickers offset from gbWork's location.
                    frmlist.X_Axis = 195;
                    frmlist.Y_Axis = 0;
                    frmlist.W_Width = 300;
                    frmlist.H_Height = 350;
                    // ShowDialog blocks until frmList closes, so SelItem is read only after the
                    // user has finished with the list.
                    frmlist.ShowDialog();
                    SelItem = frmlist.SelItem;
                    // The chosen text overwrites whatever was typed, then TAB moves focus to the
                    // next control.
                    txtAddress2.Text = SelItem.Text;
                    SendKeys.Send("{TAB}");
                }

                if (str == "C")
                {
                    // The current text is saved before the dialog so it can be put back if the
                    // pick comes back empty.
                    string strvalue = txtAddress2.Text.ToString();
                    AmisysItem SelItem;
                    frmList frmlist = new frmList();
                    frmlist.strKeyCode = "Complex";
                    // Group 26 here, again matching the FillList call below.
                    frmlist.intKeyNo = 26;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmlist.InputText = e.KeyCode.ToString();
                    }
                    // This later test decides InputText: a letter key gives its name, any other
                    // key sets it to an empty string, so Enter or an arrow opens the list with no
                    // seed text.
                    if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                    {
                        frmlist.InputText = Convert.ToString(e.KeyCode);
                    }
                    else
                    {
                        frmlist.InputText = "";
                    }
                   
                    List<ABM6_Item.Keyword> lstKeywordList = new List<ABM6_Item.Keyword>();
                    lstKeywordList = Program.ObjKeywordDL.FillList(26);

                    List<AmisysItem> lstAmcysitem = new List<AmisysItem>();
                    for (int IntI = 0; IntI < lstKeywordList.Count; IntI++)
                    {
                        lstAmcysitem.Add(new AmisysItem(lstKeywordList[IntI].KeyValue__Z_KeyValue, lstKeywordList[IntI].GrpNo__Z_GrpNo));
                    }
                    frmlist.Myitems = lstAmcysitem;
                    // Placed 175 right of and 220 below gbWork's top-left corner; with gbWork at
                    // (10, 40) the list opens at (185, 260).
                    frmlist.X_Axis = gbWork.Location.X + 175;
                    frmlist.Y_Axis = gbWork.Location.Y + 220;
                    frmlist.W_Width = 280;
                    frmlist.H_Height = 280;
                    // Only this branch tells frmList whether Enter was the key that opened it.
                    if (e.KeyCode == Keys.Return)
                        frmlist.EnterKeyPressed = true; 
                    else
                        frmlist.EnterKeyPressed = false;

                    frmlist.ShowDialog();
                    SelItem = frmlist.SelItem;

                    txtAddress2.Text = SelItem.Text;
                    SendKeys.Send("{TAB}");
                    // If the picked item had no text, the text from before the dialog is restored,
                    // so an empty pick does not wipe the box; TAB has already been sent by this
                    // point.
                    if (txtAddress2.Text.Length == 0)
                    {
                        txtAddress2.Text = strvalue.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                // The log line reads "Err ~ <form Name> ~  txtAddress2_KeyDown()  :   <message>
                // Source : <source>", using the running method's name; it is shown in a message
                // box and then written to the exception log, and each catch block below follows
                // the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Area picker: opens on every key press, listing keyword group 3 at 180 right of and 100
        /// above gbWork's corner.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem SelItem;
                frmList frmlist = new frmList();
                frmlist.strKeyCode = "Area";
                frmlist.intKeyNo = 3;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeywordList = new List<ABM6_Item.Keyword>();
                lstKeywordList = Program.ObjKeywordDL.FillList(3);

                List<AmisysItem> lstAmcysitem = new List<AmisysItem>();
                for (int IntI = 0; IntI < lstKeywordList.Count; IntI++)
                {
                    lstAmcysitem.Add(new AmisysItem(lstKeywordList[IntI].KeyValue__Z_KeyValue, lstKeywordList[IntI].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = lstAmcysitem;
                frmlist.X_Axis = gbWork.Location.X + 180;
                frmlist.Y_Axis = gbWork.Location.Y - 100;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                SelItem = frmlist.SelItem;
                // The picked text replaces txtArea's text; txtArea_TextChanged is empty, so this
                // does not reach printingAddress.
                txtArea.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// City picker from keyword group 2, placed 75 above gbWork's corner.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem SelItem;
                frmList frmlist = new frmList();
                frmlist.strKeyCode = "City";
                frmlist.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeywordList = new List<ABM6_Item.Keyword>();
                lstKeywordList = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> lstAmcysitem = new List<AmisysItem>();
                for (int IntI = 0; IntI < lstKeywordList.Count; IntI++)
                {
                    lstAmcysitem.Add(new AmisysItem(lstKeywordList[IntI].KeyValue__Z_KeyValue, lstKeywordList[IntI].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = lstAmcysitem;
                frmlist.X_Axis = gbWork.Location.X + 180;
                frmlist.Y_Axis = gbWork.Location.Y - 75;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                SelItem = frmlist.SelItem;
                // When the picked text differs from the current text, txtCity_TextChanged runs and
                // refreshes printingAddress.
                txtCity.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// State picker from keyword group 1, 50 above gbWork; the offsets -100, -75 and -50 for
        /// Area, City and State step the list down 25 pixels per field.
        /// </summary>
        private void txtState_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem SelItem;
                frmList frmlist = new frmList();
                frmlist.strKeyCode = "State";
                frmlist.intKeyNo = 1;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeywordList = new List<ABM6_Item.Keyword>();
                lstKeywordList = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> lstAmcysitem = new List<AmisysItem>();
                for (int IntI = 0; IntI < lstKeywordList.Count; IntI++)
                {
                    lstAmcysitem.Add(new AmisysItem(lstKeywordList[IntI].KeyValue__Z_KeyValue, lstKeywordList[IntI].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = lstAmcysitem;
                frmlist.X_Axis = gbWork.Location.X + 180;
                frmlist.Y_Axis = gbWork.Location.Y - 50;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                SelItem = frmlist.SelItem;
                txtState.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Transport picker from keyword group 12, placed 620 right of and 170 below gbWork;
        /// alstTransport_ShowList fills a separate list from transport accounts rather than
        /// keywords.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem SelItem;
                frmList frmlist = new frmList();
                frmlist.strKeyCode = "Transport";
                frmlist.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeywordList = new List<ABM6_Item.Keyword>();
                lstKeywordList = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lstAmcysitem = new List<AmisysItem>();
                for (int IntI = 0; IntI < lstKeywordList.Count; IntI++)
                {
                    lstAmcysitem.Add(new AmisysItem(lstKeywordList[IntI].KeyValue__Z_KeyValue, lstKeywordList[IntI].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = lstAmcysitem;
                frmlist.X_Axis = gbWork.Location.X + 620;
                frmlist.Y_Axis = gbWork.Location.Y + 170;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                SelItem = frmlist.SelItem;
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes printingAddress whenever the second address box changes, including when a
        /// picker writes into it.
        /// </summary>
        private void txtAddress2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The two ifs are exclusive because Checked is a bool, so exactly one block runs on each
        /// toggle.
        /// </summary>
        private void chkOppBalance_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // When checked, the amount box is disabled, btnOpening and chkUpdateAgent become
                // usable, and the sign is fixed at "D" with its combo disabled.
                if (chkOppBalance.Checked == true)
                {
                    txtopeningBal.Enabled = false;
                    btnOpening.Enabled = true;
                    chkUpdateAgent.Enabled = true;
                    cmbSign.Enabled = false;
                    cmbSign.Text = "D";
                }
                if (chkOppBalance.Checked == false)
                {
                    // Unchecking discards any stored opening references; the null and count checks
                    // keep Clear from running on a missing or empty list.
                    if (this.ObjCustomer.Openingreferences != null)
                    {
                        if (this.ObjCustomer.Openingreferences.Count > 0)
                        {
                            this.ObjCustomer.Openingreferences.Clear();
                        }
                    }
                    // The amount resets to "0.00" and the sign to "D", so unchecking leaves a zero
                    // debit balance ready to be typed.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares alstRateList: sets its popup position and size relative to gbWork and loads its
        /// Items with the accounts of group Program.oGlobal.RateListAcc, passed as a string.
        /// </summary>
        private void alstRateList_ShowList()
        {
            try
            {
                ShowDialogflag = true;
                alstRateList.X_Axis = gbWork.Location.X + 620;
                alstRateList.Y_Axis = gbWork.Location.Y + 115;
                alstRateList.W_Width = 300;
                alstRateList.H_Height = 350;
                alstRateList.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.RateListAcc.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does nothing on KeyDown; apostrophe filtering for this box is in
        /// txtAccountName_KeyPress.
        /// </summary>
        private void txtAccountName_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Lets the box hold one typed apostrophe: while the text has none every key passes, and
        /// once it has one a further ' keystroke is marked handled and dropped. With "O'Neil" in
        /// the box, typing ' again is ignored while letters still go through.
        /// </summary>
        private void txtAccountName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAccountName.Text.Contains("'") == true)
                {
                    if (e.KeyChar != '\'')
                        e.Handled = false;
                    else
                        e.Handled = true;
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
        /// Same apostrophe rule for the account code box.
        /// </summary>
        private void txtAccountCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAccountCode.Text.Contains("'") == true)
                {
                    if (e.KeyChar != '\'')
                        e.Handled = false;
                    else
                        e.Handled = true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDisplayName_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Same rule for the display name; only keystrokes reach KeyPress, so text pasted in is not
        /// filtered here.
        /// </summary>
        private void txtDisplayName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDisplayName.Text.Contains("'") == true)
                {
                    if (e.KeyChar != '\'')
                        e.Handled = false;
                    else
                        e.Handled = true;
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
        /// Edits to txtAddress1 refresh printingAddress, as do txtAddress2, txtAddress3, txtCity,
        /// txtPinCode and txtState.
        /// </summary>
        private void txtAddress1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same refresh for the third address box.
        /// </summary>
        private void txtAddress3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does nothing, so Area edits never call printingAddress.
        /// </summary>
        private void txtArea_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// City edits, typed or picked, refresh the printed address.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// PIN code edits also refresh the printed address.
        /// </summary>
        private void txtPinCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// State edits, typed or picked, refresh the printed address.
        /// </summary>
        private void txtState_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares alstTransport with the accounts of group Program.oGlobal.GrpTransport; unlike
        /// alstRateList it uses fixed coordinates (630, 100) instead of offsets from gbWork.
        /// </summary>
        private void alstTransport_ShowList()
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// No filtering for the bank account number; every key passes.
        /// </summary>
        private void txtBankAccNum_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Bank name picker from keyword group 22, placed 620 right of and 60 above gbWork, with
        /// the branch picker 25 pixels lower.
        /// </summary>
        private void txtBankName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem SelItem;
                frmList frmlist = new frmList();
                frmlist.strKeyCode = "BankName";
                frmlist.intKeyNo = 22;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeywordList = new List<ABM6_Item.Keyword>();
                lstKeywordList = Program.ObjKeywordDL.FillList(22);

                List<AmisysItem> lstAmcysitem = new List<AmisysItem>();
                for (int IntI = 0; IntI < lstKeywordList.Count; IntI++)
                {
                    lstAmcysitem.Add(new AmisysItem(lstKeywordList[IntI].KeyValue__Z_KeyValue, lstKeywordList[IntI].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = lstAmcysitem;
                frmlist.X_Axis = gbWork.Location.X + 620;
                frmlist.Y_Axis = gbWork.Location.Y - 60;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                SelItem = frmlist.SelItem;
                txtBankName.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Branch picker from keyword group 13, placed 35 above gbWork.
        /// </summary>
        private void txtBranchName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem SelItem;
                frmList frmlist = new frmList();
                frmlist.strKeyCode = "Branch";
                frmlist.intKeyNo = 13;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeywordList = new List<ABM6_Item.Keyword>();
                lstKeywordList = Program.ObjKeywordDL.FillList(13);

                List<AmisysItem> lstAmcysitem = new List<AmisysItem>();
                for (int IntI = 0; IntI < lstKeywordList.Count; IntI++)
                {
                    lstAmcysitem.Add(new AmisysItem(lstKeywordList[IntI].KeyValue__Z_KeyValue, lstKeywordList[IntI].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = lstAmcysitem;
                frmlist.X_Axis = gbWork.Location.X + 620;
                frmlist.Y_Axis = gbWork.Location.Y - 35;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                SelItem = frmlist.SelItem;
                txtBranchName.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does nothing when the discount text changes.
        /// </summary>
        private void txtDiscount_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Agent and rate-list selection changes trigger no action here.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
        }

        private void alstRateList_SelIndexChanged()
        {
        }

        /// <summary>
        /// Edits contact person slot 1 through frmPersonDetail. Before the dialog, the
        /// CtPersonDetail entry flagged "1" is handed in; if several carry that flag the last one
        /// found is used, and with none the dialog gets no ObjPersonDetail from here.
        /// </summary>
        private void btnCtPer1_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail F = new frmPersonDetail();
                F.CtFlag = "1";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    int i = 0;
                    for (i = 0; i <  ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                        {
                            F.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }
                    }
                }
                // Modal, so the flags read below are the ones the dialog left when it closed.
                F.ShowDialog();

                // Changes apply only when the dialog reports SaveFlag "Save"; any other close
                // leaves CtPersonDetail as it was.
                if (F.SaveFlag == "Save")
                {
                    // The stored slot-1 entry is removed before the edited one is appended, so the
                    // edited entry takes the old one's place at the end of the list.
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        int i = 0;
                        for (i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                            {
                                this.ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    // With ClearAllFlag "T" only the removal happens and no entry is added back.
                    if (F.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(F.ObjPersonDetail);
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
        /// A non-empty name enables the detail button; emptying the box disables it and offers to
        /// delete the slot-1 detail.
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
                    // Only the first entry flagged "1" is considered, since both answers return,
                    // so the prompt appears at most once per change. Yes removes that entry; No
                    // keeps it and returns focus to the box, which stays empty.
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                        {

                            if (txtCtPerson1.Text == "")
                            {
                                switch (MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                                {
                                    case DialogResult.Yes:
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Slot 2 version of btnCtPer1_Click: the same load, save and clear rules keyed on flag
        /// "2".
        /// </summary>
        private void btnCtPer2_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail F = new frmPersonDetail();
                F.CtFlag = "2";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    int i = 0;
                    for (i = 0; i <  ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                        {
                            F.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }
                    }
                }
                F.ShowDialog();

                if (F.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        int i = 0;
                        for (i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                            {
                                this.ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (F.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(F.ObjPersonDetail);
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
        /// Slot 3 version of btnCtPer1_Click, keyed on flag "3".
        /// </summary>
        private void btnCtPer3_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail F = new frmPersonDetail();
                F.CtFlag = "3";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    int i = 0;
                    for (i = 0; i <  ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {
                            F.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }
                    }
                }
                F.ShowDialog();

                if (F.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        int i = 0;
                        for (i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                            {
                                this.ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (F.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(F.ObjPersonDetail);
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
        /// Slot 2 counterpart of txtCtPerson1_TextChanged: toggles btnCtPer2 and prompts before
        /// removing the first entry flagged "2".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

    }
}
