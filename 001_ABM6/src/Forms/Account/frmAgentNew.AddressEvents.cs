/*
 * Handles the keyboard and text events of the agent entry form. The lookup boxes (second address
 * line, area, city, state and transport) open a frmList picker filled from Program.ObjKeywordDL,
 * copy the picked item's text back and tab on. Percentage and rate boxes filter keystrokes to
 * digits, backspace and one decimal point, and the name and code boxes stop a second apostrophe.
 * Up to four contact-person slots live in ObjAgent.OAccount.CtPersonDetail, each tagged by a
 * Flag__PD_Flag string "1" to "4" that the buttons and text boxes use to find, replace or remove
 * that slot's entry. Edits to most address boxes call printingAddress, and closing the form resets
 * ShowDialogflag and replaces Program.frmZAgentNew with a fresh form.
 */
using Weldano;
using ABM_6.MDI;
using ABM6_Account;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Item;
using Application = Microsoft.Office.Interop.Excel.Application;
using Range = Microsoft.Office.Interop.Excel.Range;
using ClassLibrary1;


namespace ABM_6.Forms.Account
{
    public partial class frmAgentNew : Form
    {
        #region Event(s)

        /// <summary>
        /// Opens the area picker for the second address line, but only when the company INI file's
        /// AccountList section has Add2Flag set to exactly "T". Any other value leaves the key to
        /// normal typing in the box, although ShowDialogflag is still raised first.
        /// </summary>
        private void txtAddress2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                // The comparison is case-sensitive, so a stored "t" does not enable the picker.
                string strAddFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AccountList", "Add2Flag", "F");
                if (strAddFlag == "T")
                {                
                    frmList objFrmList = new frmList();
                    // This box reuses the "Area" key code and keyword group 3, the same list that
                    // txtArea_KeyDown shows, so both fields pick from identical items.
                    objFrmList.strKeyCode = "Area";
                    objFrmList.intKeyNo = 3;
                    // Key values 65 to 90 are the letter keys A to Z. For those keys the key name,
                    // such as "K" for the K key, is handed to the list as InputText, while digits,
                    // arrows and Enter pass nothing here.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        objFrmList.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> ObjKeywordCol = new List<Keyword>();
                    // The empty list built above is replaced at once by what FillList returns for
                    // group 3. Each keyword becomes an AmisysItem of its key value and group
                    // number, in the order returned.
                    ObjKeywordCol = Program.ObjKeywordDL.FillList(3);
                    List<AmisysItem> Myitems = new List<AmisysItem>();
                    for (int i = 0; i < ObjKeywordCol.Count; i++)
                    {
                        Myitems.Add(new AmisysItem(ObjKeywordCol[i].KeyValue__Z_KeyValue, ObjKeywordCol[i].GrpNo__Z_GrpNo));
                    }

                    objFrmList.Myitems = Myitems;

                    // Unlike the other pickers, this one is placed at the fixed point (195, 0)
                    // rather than relative to the gbWork group box.
                    objFrmList.X_Axis = 195;
                    objFrmList.Y_Axis = 0;
                    objFrmList.W_Width = 300;
                    objFrmList.H_Height = 350;
                    // ShowDialog blocks until the picker closes, so SelItem is read only after the
                    // user has finished choosing.
                    objFrmList.ShowDialog();

                    AmisysItem m_objItem = objFrmList.SelItem;
                    // Assigning Text raises txtAddress2_TextChanged, which refreshes the printing
                    // address.
                    txtAddress2.Text = m_objItem.Text;
                    // SendKeys queues a Tab so that focus moves to the next control in tab order
                    // once the value is filled in.
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }

            }
            catch (Exception ex)
            {
                // The log text joins the form's Name, the handler's name taken by reflection, and
                // the exception message and source. It is shown to the user first and then written
                // to the exception log. Every handler below reports errors the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the area picker on every key press in the box, with no INI setting checked, and
        /// writes the chosen item into txtArea.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // ShowDialogflag is raised before the picker opens and is cleared again only in
                // frmAgentNew_FormClosing.
                ShowDialogflag = true;
                frmList ObjfrmList = new frmList();
                ObjfrmList.strKeyCode = "Area";

                ObjfrmList.intKeyNo = 3;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> ObjKeywordCol = new List<Keyword>();
                ObjKeywordCol = Program.ObjKeywordDL.FillList(3);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < ObjKeywordCol.Count; i++)
                {
                    Myitems.Add(new AmisysItem(ObjKeywordCol[i].KeyValue__Z_KeyValue, ObjKeywordCol[i].GrpNo__Z_GrpNo));
                }
                
                ObjfrmList.Myitems = Myitems;

                // The picker is placed relative to gbWork's location, 110 pixels right and 50 up,
                // so moving the group box moves the popup with it. The city and state pickers use
                // the same X offset with smaller upward shifts of 30 and 5.
                ObjfrmList.X_Axis = gbWork.Location.X + 110;
                ObjfrmList.Y_Axis = gbWork.Location.Y - 50;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;
                ObjfrmList.ShowDialog();

                AmisysItem m_objItem = ObjfrmList.SelItem;
                txtArea.Text = m_objItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// City picker with the same steps as the area box, using key code "City" and keyword group
        /// 2. In each picker intKeyNo and the FillList argument are set to the same number.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                frmList ObjfrmList = new frmList();
                ObjfrmList.strKeyCode = "City";

                ObjfrmList.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> ObjKeywordCol = new List<Keyword>();
                ObjKeywordCol = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < ObjKeywordCol.Count; i++)
                {
                    Myitems.Add(new AmisysItem(ObjKeywordCol[i].KeyValue__Z_KeyValue, ObjKeywordCol[i].GrpNo__Z_GrpNo));
                }
                
                ObjfrmList.Myitems = Myitems;

                ObjfrmList.X_Axis = gbWork.Location.X + 110;
                ObjfrmList.Y_Axis = gbWork.Location.Y - 30;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;
                ObjfrmList.ShowDialog();

                AmisysItem m_objItem = ObjfrmList.SelItem;
                // Setting the text triggers txtCity_TextChanged and so printingAddress.
                txtCity.Text = m_objItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// State picker with key code "State" and keyword group 1, and otherwise the same steps as
        /// the city and area pickers.
        /// </summary>
        private void txtState_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                frmList ObjfrmList = new frmList();
                ObjfrmList.strKeyCode = "State";

                ObjfrmList.intKeyNo = 1;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> ObjKeywordCol = new List<Keyword>();
                ObjKeywordCol = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < ObjKeywordCol.Count; i++)
                {
                    Myitems.Add(new AmisysItem(ObjKeywordCol[i].KeyValue__Z_KeyValue, ObjKeywordCol[i].GrpNo__Z_GrpNo));
                }
                
                ObjfrmList.Myitems = Myitems;

                ObjfrmList.X_Axis = gbWork.Location.X + 110;
                ObjfrmList.Y_Axis = gbWork.Location.Y - 5;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;
                ObjfrmList.ShowDialog();

                AmisysItem m_objItem = ObjfrmList.SelItem;
                // Setting the text triggers txtState_TextChanged, which rebuilds the printing
                // address.
                txtState.Text = m_objItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits the TDS percentage box to a plain decimal number. Digits '0' to '9' (codes 48 to
        /// 57) and backspace (8) always pass, and the point (46) passes only while the text has
        /// none yet. Setting Handled to true drops the character. For example, after "12" a '.' is
        /// accepted to give "12.", and then a second '.' or any letter is dropped.
        /// </summary>
        private void txtTdsPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The test looks at the current text, so once a point exists it has to be deleted
                // before another point can be typed.
                if (txtTdsPer.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) 
                        && (e.KeyChar != 8))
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
                    // While there is no point yet, 46 joins the allowed set, so the first point
                    // can be typed anywhere, even as the first character, as in ".5".
                    if ((e.KeyChar < 48 || e.KeyChar > 57)
                        && (e.KeyChar != 8 && e.KeyChar != 46))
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
        /// Shows the TDS percentage box and its label only when the combo reads "Yes" and hides
        /// them for "No". Both tests are exact string matches, so any other text leaves their
        /// visibility as it was.
        /// </summary>
        private void cmbTDSType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTDSType.Text == "No")
                {
                    txtTdsPer.Visible = false;
                    lblTDSPer.Visible = false;
                }
                if (cmbTDSType.Text == "Yes")
                {
                    txtTdsPer.Visible = true;
                    lblTDSPer.Visible = true;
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
        /// Applies the same digit, backspace and single-point filter as the TDS box, here to the
        /// commission percentage.
        /// </summary>
        private void txtcommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (txtcommPer.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57)
                        && (e.KeyChar != 8 ))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57)
                        && (e.KeyChar != 8 && e.KeyChar != 46))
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
        /// Allows at most one apostrophe by keystroke. While the text has none, every character
        /// passes. Once it has one, a further apostrophe is dropped and all other characters still
        /// pass. For example, "O'" accepts "N" but not a second "'".
        /// </summary>
        private void txtAccountName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
             
                // When the text has no apostrophe Handled is never set here, so the key keeps its
                // default unhandled state and is typed normally.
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

        /// <summary>
        /// Applies the same one-apostrophe rule to the display name box.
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each of these TextChanged handlers only calls printingAddress. Any change to the city,
        /// address lines two and three, pin code or state, whether typed or set by a picker,
        /// rebuilds the printing address.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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

        private void txtAddress3_TextChanged(object sender, EventArgs e)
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
        /// This handler is empty, so area changes, including those made by the area picker, do not
        /// call printingAddress.
        /// </summary>
        private void txtArea_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtPinCode_TextChanged(object sender, EventArgs e)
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

        private void txtState_TextChanged(object sender, EventArgs e)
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
        /// Edits contact person slot 1 in frmPersonDetail. The entry tagged "1" is handed to the
        /// dialog first. If several entries share that tag, the loop keeps overwriting, so the last
        /// one wins, and with none the dialog gets no ObjPersonDetail from here. After a save,
        /// every entry tagged "1" is removed and the dialog's ObjPersonDetail is added, unless
        /// ClearAllFlag is "T", which leaves the slot empty. Closing the dialog without SaveFlag
        /// "Save" changes nothing.
        /// </summary>
        private void btnCtPer1_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objfrmPersonDetail = new frmPersonDetail();
                // CtFlag tells the dialog which slot it is editing, and the same string is the tag
                // matched against Flag__PD_Flag in the list.
                objfrmPersonDetail.CtFlag = "1";

                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {


                    for (int i = 0; i < ObjAgent.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                        {

                            objfrmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[i];

                        }
                    }
                }
                objfrmPersonDetail.ShowDialog();
                // SaveFlag and ClearAllFlag are compared as exact strings: only "Save" commits,
                // and only "T" stops the new entry from being added.
                if (objfrmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {


                        // Walking from the end means RemoveAt never shifts an element that has not
                        // been checked yet. Slots 2 to 4 reach the same result going forward with
                        // i-- after each removal.
                        for (int i = ObjAgent.OAccount.CtPersonDetail.Count - 1; i >= 0; i--)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                            {

                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(i);

                            }
                        }
                    }
                    if (objfrmPersonDetail.ClearAllFlag != "T")
                    {
                        // The new entry goes to the end of the list, so the order in
                        // CtPersonDetail follows save order, not slot number.
                        ObjAgent.OAccount.CtPersonDetail.Add(objfrmPersonDetail.ObjPersonDetail);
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
        /// Slot 2 version of the contact person editor, with the same preload, replace-on-save and
        /// clear rules keyed on "2".
        /// </summary>
        private void btnCtPer2_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objfrmPersonDetail = new frmPersonDetail();
                objfrmPersonDetail.CtFlag = "2";

                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {


                    for (int i = 0; i < ObjAgent.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                        {

                            objfrmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[i];

                        }
                    }
                }
                objfrmPersonDetail.ShowDialog();
                if (objfrmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {


                        for (int i = 0; i < ObjAgent.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                            {

                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(i);
                                // Stepping i back after RemoveAt makes the loop recheck the same
                                // index, which now holds the next element. For example, with tags
                                // [1, 2, 2, 3], the entry at i = 1 is removed, i drops to 0 and
                                // the loop increments it back to 1, which now holds the second
                                // "2", and that is removed too.
                                i--;

                            }
                        }
                    }
                    if (objfrmPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(objfrmPersonDetail.ObjPersonDetail);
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
        /// Slot 3 version of the contact person editor, keyed on "3".
        /// </summary>
        private void btnCtPer3_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objfrmPersonDetail = new frmPersonDetail();
                objfrmPersonDetail.CtFlag = "3";

                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {


                    for (int i = 0; i < ObjAgent.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {

                            objfrmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[i];

                        }
                    }
                }
                objfrmPersonDetail.ShowDialog();
                if (objfrmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {

                        for (int i = 0; i < ObjAgent.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                            {

                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(i);
                                i--;

                            }
                        }
                    }
                    if (objfrmPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(objfrmPersonDetail.ObjPersonDetail);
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
        /// Enables the slot 1 detail button only while the contact name box has text. When the box
        /// is emptied, the first entry tagged "1" is found and the user is asked to confirm
        /// deleting it. Yes removes just that entry and No puts focus back in the box. Either
        /// answer returns, so at most one entry is handled per change.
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
                    // This loop only finds the first match, because the return inside the switch
                    // ends the handler and later entries with the same tag are left in place.
                    for (int i = 0; i < ObjAgent.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                        {
                            if (txtCtPerson1.Text == "")
                            {

                                DialogResult m_dialogResult1;
                                // The message box offers only Yes and No, so one of the two cases
                                // below always runs and ends the handler.
                                m_dialogResult1 = MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message"
                                                                , MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                switch (m_dialogResult1)
                                {
                                    case DialogResult.Yes:
                                        ObjAgent.OAccount.CtPersonDetail.RemoveAt(i);
                                        return;

                                    case DialogResult.No:
                                        // Choosing No keeps the detail entry, but the box stays
                                        // empty and the button stays disabled.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same enable and confirm-delete logic, for slot 2.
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
                    for (int i = 0; i < ObjAgent.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                        {
                            if (txtCtPerson2.Text == "")
                            {

                                DialogResult m_dialogResult1;
                                m_dialogResult1 = MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message"
                                                                , MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                switch (m_dialogResult1)
                                {
                                    case DialogResult.Yes:
                                        ObjAgent.OAccount.CtPersonDetail.RemoveAt(i);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same enable and confirm-delete logic, for slot 3.
        /// </summary>
        private void txtCtPerson3_TextChanged(object sender, EventArgs e)
        {
            try
            {


                if (txtCtPerson3.Text != "")
                {
                    btnCtPer3.Enabled = true;

                }
                else
                {
                    btnCtPer3.Enabled = false;

                    for (int i = 0; i < ObjAgent.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {
                            if (txtCtPerson3.Text == "")
                            {
                                DialogResult m_dialogResult1;
                                m_dialogResult1 = MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message"
                                                                , MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                switch (m_dialogResult1)
                                {
                                    case DialogResult.Yes:
                                        ObjAgent.OAccount.CtPersonDetail.RemoveAt(i);
                                        return;

                                    case DialogResult.No:
                                        txtCtPerson3.Focus();
                                        return;
                                }
                            }
                        }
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
        /// Clears the flag that the address lookup handlers raise before opening their pickers.
        /// </summary>
        private void frmAgentNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            ShowDialogflag = false;
        }

        /// <summary>
        /// Once this form has closed, Program.frmZAgentNew is pointed at a new, never-shown
        /// instance, so the next use of that field gets a fresh form instead of the closed one.
        /// </summary>
        private void frmAgentNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.frmZAgentNew = new frmAgentNew();
        }

        /// <summary>
        /// Transport picker using keyword group 12, with key code and caption "Transport", placed
        /// 600 pixels right of and 80 below gbWork and 320 wide. Unlike the address pickers it does
        /// not set ShowDialogflag, and it tells the list through EnterKeyPressed whether Enter
        /// opened it.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList ObjfrmList = new frmList();
                ObjfrmList.strKeyCode = "Transport";
                ObjfrmList.Text = "Transport";
                ObjfrmList.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }
                // This second test decides the final InputText. A letter key leaves its name, for
                // example "T", and every other key, Enter included, clears it to an empty string.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    ObjfrmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    ObjfrmList.InputText = "";
                }
                List<Keyword> ObjKeywordCol = new List<Keyword>();
                // FillList(12) uses the same group number as intKeyNo above.
                ObjKeywordCol = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < ObjKeywordCol.Count; i++)
                {
                    Myitems.Add(new AmisysItem(ObjKeywordCol[i].KeyValue__Z_KeyValue, ObjKeywordCol[i].GrpNo__Z_GrpNo));
                }
                
                ObjfrmList.Myitems = Myitems;
                ObjfrmList.X_Axis = gbWork.Location.X + 600;
                ObjfrmList.Y_Axis = gbWork.Location.Y + 80;
                ObjfrmList.W_Width = 320;
                ObjfrmList.H_Height = 350;
                // Keys.Return is the Enter key, so EnterKeyPressed is true only when Enter opened
                // the picker.
                if (e.KeyCode == Keys.Return)
                    ObjfrmList.EnterKeyPressed = true;
                else
                    ObjfrmList.EnterKeyPressed = false;

                ObjfrmList.ShowDialog();


                AmisysItem m_objItem = ObjfrmList.SelItem;
                txtTransport.Text = m_objItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Slot 4 version of the contact person editor, with the same preload, replace-on-save and
        /// clear rules keyed on "4".
        /// </summary>
        private void btnCtPer4_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objfrmPersonDetail = new frmPersonDetail();
                objfrmPersonDetail.CtFlag = "4";

                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {


                    for (int i = 0; i < ObjAgent.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag == "4")
                        {

                            objfrmPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[i];

                        }
                    }
                }
                objfrmPersonDetail.ShowDialog();
                if (objfrmPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {


                        for (int i = 0; i < ObjAgent.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[i].Flag__PD_Flag == "4")
                            {

                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(i);
                                // As in slots 2 and 3, stepping back keeps adjacent entries with
                                // the same tag from being skipped after a removal.
                                i--;

                            }
                        }
                    }
                    if (objfrmPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(objfrmPersonDetail.ObjPersonDetail);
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
        /// Applies the same digit, backspace and single-point filter to the commission rate box.
        /// </summary>
        private void txtCommRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (txtCommRate.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57)
                        && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57)
                        && (e.KeyChar != 8 && e.KeyChar != 46))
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

    }
}
