/*
 * Event handlers for a supplier account form. Numeric boxes accept only digits, backspace and a
 * single decimal point, and the name and code boxes stop a second single quote. Address, transport
 * and bank boxes open a modal MDI.frmList pick list filled from Program.ObjKeywordDL, copy the
 * picked text back and tab on. The opening-balance button and check box move
 * ObjSuplier.Openingreferences to and from a frmOpening dialog and keep txtopeningBal and cmbSign
 * in step. Fill_GroupCombo loads cmbUnderGrp with items that carry an account type, which
 * cmbUnderGrp_SelectedIndexChanged reads to set cmbSign; each non-empty handler shows and logs any
 * exception through the shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Account;
using ABM6_Item;
using ABM6_Utilites;
using ABM6_Attendence;
using ABM6_Reference;
using ABM6_Challan;
using IxveRix;
using ABM6_Invoice;
using ABM6_Complaint;
using ABM6_Quote;
using ABM6_Voucher;
using ClassLibrary1;
namespace ABM_6.Forms.Account
{
    public partial class frmSupplierWELNEFENNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Leaving the vouchers combo sends focus straight to the Save button, so the next Enter or
        /// Space acts on Save rather than on the following field in tab order.
        /// </summary>
        private void cmbAllvouchers_Leave(object sender, EventArgs e)
        {
            try
            {
                btnSave.Focus();
            }
            catch (Exception ex)
            {
                // LogMessage is a form-level field that every catch block overwrites. The text
                // joins the form name, the failing method's name (read by reflection at run time),
                // the exception message and its Source, so a log line can be traced to the handler
                // that raised it.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                // MessageBox.Show is modal, so the log entry is written only after the user has
                // closed the error box.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Setting e.Handled to true drops the typed character. Only three kinds of key pass: the
        /// digits '0' to '9', backspace (char 8), and '.' (char 46) while the box has no point yet.
        /// </summary>
        private void txtPymtTerms_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the text as it stands before this key lands. That is what
                // keeps the decimal point to one.
                if (txtPymtTerms.Text.Contains('.'))
                {

                    // A point is already present here, so '.' falls under the "not a digit and not
                    // backspace" test and is dropped. For example, with "12.5" in the box, typing
                    // '.' is blocked and typing '7' gives "12.57".
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)08)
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

                    // No point yet, so one '.' is still allowed alongside digits and backspace.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)08 && e.KeyChar != (char)46)
                    {
                        // Letters, spaces, signs and other symbols all land here. With "12" in the
                        // box, 'a' is dropped and '.' passes, giving "12."; after that the first
                        // branch applies.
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

        #region btnOpening_Click
        /// <summary>
        /// Opens the opening-references dialog for this supplier, hands it the references collected
        /// so far, and after it closes copies back the references and, unless the dialog was
        /// cancelled, the total.
        /// </summary>
        private void btnOpening_Click(object sender, EventArgs e)
        {
            try
            {
                frmOpening frmO = new frmOpening();
                // The dialog is configured with strFlag "P" and, further down, CustSuppFlag "PO".
                // These values are used as they stand and must match what frmOpening expects.
                frmO.strFlag = "P";

                // An empty list is treated like a missing one, so the dialog receives either null
                // or a list that holds at least one reference.
                if (ObjSuplier.Openingreferences != null)
                {
                    if (ObjSuplier.Openingreferences.Count > 0)
                    {
                        frmO.objOpeningRef = ObjSuplier.Openingreferences;
                    }
                    else
                    {
                        frmO.objOpeningRef = null;
                    }
                }
                else
                {
                    frmO.objOpeningRef = null;
                }

                // Only "New" and "Edit" are forwarded. Any other SaveFlag leaves the dialog's own
                // SaveFlag untouched.
                if (SaveFlag == "New")
                {
                    frmO.SaveFlag = "New";

                }
                else if (SaveFlag == "Edit")
                {
                    frmO.SaveFlag = "Edit";
                }
                
               


                // The flags and references must all be set before ShowDialog, because the modal
                // call blocks until the dialog is closed and nothing more can be passed in after
                // that.
                frmO.CustSuppFlag = "PO";

                // Modal, so everything after this line runs only once the dialog has closed.
                frmO.ShowDialog();
                // References are copied back whenever the dialog returns any. The total is written
                // into the balance box only when CancelFlag is "N", so a cancel can still replace
                // the references but leaves the amount shown.
                if (frmO.objOpeningRef != null && frmO.objOpeningRef.ToString() != "")
                {

                    // ObjSuplier now holds whatever reference object the dialog returned, so any
                    // later save works with the dialog's result, not with the list it was given.
                    ObjSuplier.Openingreferences = frmO.objOpeningRef;
                    if (frmO.CancelFlag == "N")
                    {

                        // The total is written as the default ToString of dblTotalOpening, so it
                        // carries no fixed two-decimal format like the "0.00" set in
                        // chkOppBalance_CheckedChanged.
                        txtopeningBal.Text = frmO.dblTotalOpening.ToString();
                    }
                }

                // Resets the dialog's flag after its result has been read.
                frmO.CancelFlag = "N";
                // Dispose comes last, after objOpeningRef, CancelFlag and dblTotalOpening have
                // been read, so every result is taken from the dialog before it is released.
                frmO.Dispose();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtAddress2_KeyDown (for Area)
        /// <summary>
        /// Opens the area pick list for the second address line, but only when the company INI
        /// turns it on. Otherwise the key goes on to the box for plain typing.
        /// </summary>
        private void txtAddress2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only the exact value "T" under section "SupplierList", key "Add2Flag" turns the
                // list on. Any other value read leaves the else branch, which does nothing.
                string strMyINI = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SupplierList", "Add2Flag", "F");
                if (strMyINI == "T")
                {
                    AmisysItem selItem;
                    // A fresh list form is built on every key down, and the method does not filter
                    // which key it was, so any key pressed in the box opens the list once the INI
                    // flag allows it.
                    MDI.frmList frmlist = new MDI.frmList();

                    frmlist.strKeyCode = "Area";
                    frmlist.intKeyNo = 3;

                    // Pass the initial char
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        // KeyValue 65 to 90 are the key codes of Keys.A to Keys.Z, and
                        // Keys.ToString gives the letter's name. For example, key code 77 becomes
                        // Keys.M and passes "M" as InputText. Digits and other keys pass no
                        // starting text.
                        frmlist.InputText = ((System.Windows.Forms.Keys)(e.KeyCode)).ToString();
                    }


                    // The empty list made here is replaced at once by the result of FillList, so
                    // the only thing it ensures is that KeywordList has a value before the call.
                    List<Keyword> KeywordList = new List<Keyword>();
                    // List 3 is the same list number set in intKeyNo above. The two must match so
                    // the search and the items agree.
                    KeywordList = Program.ObjKeywordDL.FillList(3);

                    List<AmisysItem> myItems = new List<AmisysItem>();

                    for (int i = 0; i < KeywordList.Count; i++)
                    {
                        // Each keyword becomes one pick-list item built from its KeyValue text and
                        // its GrpNo cast to long, in the order that FillList returned them.
                        myItems.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, (long)KeywordList[i].GrpNo__Z_GrpNo));
                    }

                    frmlist.Myitems = myItems;
                    // This list opens at fixed coordinates, unlike the other pickers in this form,
                    // which place their list relative to gbWork.
                    frmlist.X_Axis = 200;
                    frmlist.Y_Axis = 0;
                    frmlist.W_Width = 330;
                    frmlist.H_Height = 350;

                    // Modal pick list. The chosen text is copied back, and a TAB is then sent so
                    // focus moves on to the next field.
                    frmlist.ShowDialog();

                    // SelItem is read only after ShowDialog has returned, that is, once the list
                    // form has closed.
                    selItem = frmlist.SelItem;

                    // Setting Text replaces the whole content of the box with the picked item's
                    // text and raises the box's TextChanged event.
                    txtAddress2.Text = selItem.Text;
                    frmlist.Dispose();
                    // SendKeys.Send sends a TAB to the active window. After the list form has
                    // closed, that is this form, so focus moves on to the next control in tab
                    // order.
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region txtArea_KeyDown (for City)
        /// <summary>
        /// Opens the same area list (list 3) for the Area box. There is no INI check here, so any
        /// key down in the box opens the list.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList frmlist = new MDI.frmList();

                frmlist.strKeyCode = "Area";
                // As in txtAddress2_KeyDown, intKeyNo 3 matches the FillList(3) call below.
                // Changing one without the other would make the list's key number disagree with
                // the items it shows.
                frmlist.intKeyNo = 3;

                // Pass the initial char
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = ((System.Windows.Forms.Keys)(e.KeyCode)).ToString();
                }


                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(3);

                List<AmisysItem> myItems = new List<AmisysItem>();

                for (int i = 0; i < KeywordList.Count; i++)
                {
                    myItems.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, (long)KeywordList[i].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = myItems;
                // Positions are offsets from gbWork, so the list follows the group box if the form
                // layout moves.
                frmlist.X_Axis = gbWork.Location.X + 180;
                // Each picker uses its own vertical offset. With gbWork at Y 100, the Area list
                // opens at Y 45, the City list at 75 and the State list at 100.
                frmlist.Y_Axis = gbWork.Location.Y - 55;
                frmlist.W_Width = 330;
                frmlist.H_Height = 350;

                frmlist.ShowDialog();

                selItem = frmlist.SelItem;

                // The picked text overwrites whatever the user had typed into txtArea.
                txtArea.Text = selItem.Text;
                frmlist.Dispose();
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtCity_KeyDown (for City)
        /// <summary>
        /// Opens the city keyword list (list 2) for the City box and copies the picked text back
        /// into it.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList frmlist = new MDI.frmList();

                frmlist.strKeyCode = "City";
                // Key number 2 here and FillList(2) below name the same list, so the two must be
                // changed together.
                frmlist.intKeyNo = 2;

                // Pass the initial char
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = ((System.Windows.Forms.Keys)(e.KeyCode)).ToString();
                }


                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> myItems = new List<AmisysItem>();

                for (int i = 0; i < KeywordList.Count; i++)
                {
                    myItems.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, (long)KeywordList[i].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = myItems;
                frmlist.X_Axis = gbWork.Location.X + 180;
                // This is 30 pixels below the Area list's offset, so the list opens at a different
                // height for each address field.
                frmlist.Y_Axis = gbWork.Location.Y - 25;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;

                frmlist.ShowDialog();

                selItem = frmlist.SelItem;

                // Setting Text raises TextChanged on txtCity, which is the event that
                // txtCity_TextChanged handles to rebuild the printing address.
                txtCity.Text = selItem.Text;
                frmlist.Dispose();
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtState_KeyDown
        /// <summary>
        /// Opens the state keyword list (list 1) for the State box. The steps are the same as for
        /// Area and City, with key number 1 in both intKeyNo and FillList.
        /// </summary>
        private void txtState_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList frmlist = new MDI.frmList();

                frmlist.strKeyCode = "State";
                frmlist.intKeyNo = 1;

                // Pass the initial char
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = ((System.Windows.Forms.Keys)(e.KeyCode)).ToString();
                }


                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> myItems = new List<AmisysItem>();

                for (int i = 0; i < KeywordList.Count; i++)
                {
                    myItems.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, (long)KeywordList[i].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = myItems;
                frmlist.X_Axis = gbWork.Location.X + 180;
                // A zero offset lines the list up with the top of gbWork.
                frmlist.Y_Axis = gbWork.Location.Y;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;

                frmlist.ShowDialog();

                selItem = frmlist.SelItem;

                // Setting Text raises TextChanged on txtState, which txtState_TextChanged handles
                // by rebuilding the printing address.
                txtState.Text = selItem.Text;
                frmlist.Dispose();
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Opens the transport keyword list (list 12) for the Transport box and copies the picked
        /// text back. This list comes from the keyword lists, not from the account list that
        /// alstTransport_ShowList loads.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList frmlist = new MDI.frmList();

                frmlist.strKeyCode = "Transport";
                frmlist.intKeyNo = 12;

                // Pass the initial char
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = ((System.Windows.Forms.Keys)(e.KeyCode)).ToString();
                }


                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> myItems = new List<AmisysItem>();

                for (int i = 0; i < KeywordList.Count; i++)
                {
                    myItems.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, (long)KeywordList[i].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = myItems;
                // The X offset of 635 places this list in line with the bank pickers, and its
                // height of 330 is slightly less than the 350 the other lists use.
                frmlist.X_Axis = gbWork.Location.X + 635;
                frmlist.Y_Axis = gbWork.Location.Y + 240;
                frmlist.W_Width = 300;
                frmlist.H_Height = 330;

                frmlist.ShowDialog();

                selItem = frmlist.SelItem;

                txtTransport.Text = selItem.Text;
                frmlist.Dispose();
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region cmbTDSType_SelectedIndexChanged
        /// <summary>
        /// Shows the TDS percentage box and its label only while the combo reads "Yes". Any text
        /// other than "Yes" or "No" leaves their visibility as it was.
        /// </summary>
        private void cmbTDSType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The two tests are separate ifs on Text, and the two values exclude each other,
                // so at most one branch runs.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtTdsPer_KeyPress
        /// <summary>
        /// Applies the same rule to the TDS percentage box as txtPymtTerms_KeyPress: digits,
        /// backspace, and a single '.' checked against the text before the key.
        /// </summary>
        private void txtTdsPer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (txtTdsPer.Text.Contains('.'))
                {

                    // Once the box holds a point, a second '.' is dropped.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)08)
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

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)08 && e.KeyChar != (char)46)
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
        #endregion

        #region txtCtPerson1_TextChanged
        /// <summary>
        /// Enables btnCtPer1 while the first contact name has text. When the name is cleared, it
        /// offers to delete the stored contact detail.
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
                    // Clearing the name offers to delete the stored detail marked with Flag "1".
                    btnCtPer1.Enabled = false;

                    // Both answers return at once, so at most one entry is removed. This also
                    // keeps the loop from running on after RemoveAt has shifted the later indexes
                    // down.
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        // The loop goes through CtPersonDetail in order and stops at the first
                        // entry flagged "1". If no entry has that flag, it runs to the end and
                        // nothing is asked.
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                        {
                            if (txtCtPerson1.Text == "")
                            {
                                // The question is asked on every change that leaves the box empty
                                // while such an entry exists, so clearing the box again later asks
                                // once more.
                                switch (MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                                {
                                    case DialogResult.Yes:
                                        // RemoveAt(i) deletes the flagged entry by its position,
                                        // which is correct because the method returns at once,
                                        // before the indexes are used again.
                                        ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                                        return;
                                    case DialogResult.No:
                                        // On "No" the detail is kept and focus goes back to the
                                        // name box. The box stays empty and the button stays
                                        // disabled.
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
        #endregion

        private void label10_Click(object sender, EventArgs e)
        {

        }

        #region chkOppBalance_CheckedChanged
        /// <summary>
        /// Switches the form between a balance built from opening references and a balance typed
        /// directly in the box.
        /// </summary>
        private void chkOppBalance_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // With references on, the balance is filled from the opening dialog, so direct
                // typing is disabled and the sign is held at "C".
                if (chkOppBalance.Checked)
                {
                    txtopeningBal.Enabled = false;
                    btnOpening.Enabled = true;
                    // chkUpdateAgent can be changed only while references are on. Turning
                    // references off disables it again further below.
                    chkUpdateAgent.Enabled = true;
                    cmbSign.Enabled = false;
                    cmbSign.Text = "C";
                }

                // Turning references off discards any collected references and resets the balance
                // to 0.00. The sign becomes editable again, starting at "C".
                if (!chkOppBalance.Checked)
                {

                    // Openingreferences may be null, so it is tested before Clear. An empty list
                    // is simply left as it is.
                    if (ObjSuplier.Openingreferences != null)
                    {
                        if (ObjSuplier.Openingreferences.Count > 0)
                        {
                            // Clear empties the same list object that btnOpening_Click would next
                            // pass to the dialog, so reopening the dialog starts with no
                            // references.
                            ObjSuplier.Openingreferences.Clear();
                        }
                    }

                    // The balance is reset before the box is re-enabled, so the user starts typing
                    // from 0.00 and not from the dialog's old total.
                    txtopeningBal.Text = "0.00";
                    txtopeningBal.Enabled = true;
                    cmbSign.Enabled = true;
                    cmbSign.Text = "C";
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
        #endregion

        #region   Only Numeric
        /// <summary>
        /// Checks txtcommPer.Text for an existing point and applies the same digit, backspace and
        /// single-point rule as the other numeric filters.
        /// </summary>
        private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (txtcommPer.Text.Contains('.'))
                {

                    // With a point already in txtcommPer, only digits and backspace pass.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)08)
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

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)08 && e.KeyChar != (char)46)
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
        #endregion

        #region txtAccountName_KeyPress
        /// <summary>
        /// Limits typing to a single apostrophe. The first quote is accepted, and every later quote
        /// key is dropped. For example, typing O ' ' gives "O'", because the second quote finds "'"
        /// already in the text.
        /// </summary>
        private void txtAccountName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Handled is set only inside this branch. Without a quote in the text, nothing is
                // filtered.
                if (txtAccountName.Text.Contains("'"))
                {
                    if (e.KeyChar == '\'')
                    {
                        // Only the quote key is dropped. Other keys still pass while a quote is
                        // present.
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
        #endregion

        #region txtAccountCode_KeyPress
        /// <summary>
        /// Same single-quote limit as txtAccountName_KeyPress, applied to the account code box.
        /// </summary>
        private void txtAccountCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAccountCode.Text.Contains("'"))
                {
                    if (e.KeyChar == '\'')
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
        #endregion

        #region txtDisplayName_KeyPress
        /// <summary>
        /// Same single-quote limit, applied to the display name box.
        /// </summary>
        private void txtDisplayName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDisplayName.Text.Contains("'"))
                {
                    if (e.KeyChar == '\'')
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
        #endregion

        private void label15_Click(object sender, EventArgs e)
        {

        }

        #region printingaddress
        /// <summary>
        /// Each change to State rebuilds the printing address through printingAddress, so the
        /// printed form follows every keystroke and every pick from the list.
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
        /// This also fires when txtAddress2_KeyDown writes the picked area into the box.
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

        private void txtArea_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// City changes, whether typed or picked in txtCity_KeyDown, rebuild the printing address.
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
        /// PIN code changes rebuild the printing address in the same way as the other address
        /// fields.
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
        #endregion
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        #region alstTransport_ShowList
        /// <summary>
        /// Prepares the alstTransport list: it sets a fixed position and size, then loads its items
        /// with the accounts in the group whose number is Program.oGlobal.GrpTransport.
        /// </summary>
        private void alstTransport_ShowList()
        {
            try
            {
                alstTransport.X_Axis = 630;
                alstTransport.Y_Axis = 100;
                alstTransport.W_Width = 300;
                alstTransport.H_Height = 350;
                // The group number is passed as a string. Items is replaced with a new list, not
                // added to, so calling this again does not duplicate entries.
                alstTransport.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpTransport.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void txtMobileNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtOfficeNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void label35_Click(object sender, EventArgs e)
        {

        }

        private void label32_Click(object sender, EventArgs e)
        {

        }

        private void label19_Click(object sender, EventArgs e)
        {

        }

        private void label22_Click(object sender, EventArgs e)
        {

        }

        private void cmbTDSType_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void txtprintingadd_TextChanged(object sender, EventArgs e)
        {

        }

        private void label24_Click(object sender, EventArgs e)
        {

        }

        private void txtBankAccNum_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void txtTINNo_TextChanged(object sender, EventArgs e)
        {

        }

        #region txtBankName_KeyDown
        /// <summary>
        /// Opens the bank-name keyword list (list 22) for the bank name box. Key number 22 here and
        /// FillList(22) below must match.
        /// </summary>
        private void txtBankName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList frmlist = new MDI.frmList();

                frmlist.strKeyCode = "BankName";
                frmlist.intKeyNo = 22;

                // Pass the initial char
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = ((System.Windows.Forms.Keys)(e.KeyCode)).ToString();
                }


                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(22);

                List<AmisysItem> myItems = new List<AmisysItem>();

                for (int i = 0; i < KeywordList.Count; i++)
                {
                    myItems.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, (long)KeywordList[i].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = myItems;
                frmlist.X_Axis = gbWork.Location.X + 635;
                // The bank-name list opens 80 pixels above gbWork and the branch list 55 above, so
                // the two pickers sit at different heights.
                frmlist.Y_Axis = gbWork.Location.Y - 80;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;

                frmlist.ShowDialog();

                selItem = frmlist.SelItem;

                // The picked bank name replaces the box's text, and the TAB below then moves focus
                // on, typically to the branch box if it is next in tab order.
                txtBankName.Text = selItem.Text;
                frmlist.Dispose();
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtBranchName_KeyDown
        /// <summary>
        /// Opens the branch keyword list (list 13) for the branch box, with key number 13 in both
        /// intKeyNo and FillList.
        /// </summary>
        private void txtBranchName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList frmlist = new MDI.frmList();

                frmlist.strKeyCode = "Branch";
                frmlist.intKeyNo = 13;

                // Pass the initial char
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = ((System.Windows.Forms.Keys)(e.KeyCode)).ToString();
                }


                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(13);

                List<AmisysItem> myItems = new List<AmisysItem>();

                for (int i = 0; i < KeywordList.Count; i++)
                {
                    myItems.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, (long)KeywordList[i].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = myItems;
                frmlist.X_Axis = gbWork.Location.X + 635;
                frmlist.Y_Axis = gbWork.Location.Y - 55;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;

                frmlist.ShowDialog();

                selItem = frmlist.SelItem;

                // The picked branch text overwrites the box content before the list form is
                // disposed.
                txtBranchName.Text = selItem.Text;
                frmlist.Dispose();
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region cmbUnderGrp_SelectedIndexChanged
        /// <summary>
        /// Sets the balance sign from the type of the selected group. Types "A" and "I" give "D",
        /// and any other type gives "C".
        /// </summary>
        private void cmbUnderGrp_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast expects every combo entry to be an AmisysItem, as Fill_GroupCombo adds
                // them. A null selection throws here, and the catch below then shows and logs the
                // error.
                AmisysItem ai = (AmisysItem)cmbUnderGrp.SelectedItem;
                // Text2 holds the account type that Fill_GroupCombo stored. For example, a group
                // of type "L" falls to the else branch and gives "C". A null Text2 also matches
                // neither test and gives "C".
                string strAccType = ai.Text2;

                if (strAccType == "A" || strAccType == "I")
                {
                    cmbSign.Text = "D";
                }
                else
                {
                    cmbSign.Text = "C";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_GroupCombo

        /// <summary>
        /// Loads cmbUnderGrp with the groups returned for the supplier and worker control groups.
        /// Each item carries the group's name, id and account type, which later drive cmbSign.
        /// </summary>
        public void Fill_GroupCombo()
        {
            try
            {
                // Stop listing other than suppliers
                string xBoolList = "";

                List<AccountGroup> GroupList = new List<AccountGroup>();

                // The two group numbers are joined with a comma. For example, GrpSupplier 5 and
                // GrpWorker 7 give "5,7".
                string strControlGrp = Program.oGlobal.GrpSupplier.ToString() + "," + Program.oGlobal.GrpWorker.ToString();

                // The "G" argument and the two strings are passed on to ReadAllUnderGroup as they
                // stand. This method only uses the Count and the fields of the returned groups.
                GroupList = Program.ObjAccountDL.ReadAllUnderGroup(xBoolList, strControlGrp, "G", "");

                // Cleared first, so calling this again does not duplicate entries.
                cmbUnderGrp.Items.Clear();

                // With no groups the combo stays empty and nothing is preselected.
                if (GroupList.Count > 0)
                {
                    // Items are added in the order the groups were returned, so that order decides
                    // which group becomes Items[0] and is preselected.
                    for (int i = 0; i < GroupList.Count; i++)
                    {
                        // Text2 carries the account type that cmbUnderGrp_SelectedIndexChanged
                        // reads to pick the sign.
                        cmbUnderGrp.Items.Add(new AmisysItem(GroupList[i].Name__AM_AccName.ToString(), GroupList[i].Id__AM_AccId, GroupList[i].AccType__AM_AccType, 0d));
                    }

                    // Preselects the first group so the combo never starts blank when groups
                    // exist.
                    cmbUnderGrp.Text = cmbUnderGrp.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtDiscount_KeyPress

        /// <summary>
        /// Discount box filter: digits and backspace always pass, and '.' passes only while the
        /// text has no point yet.
        /// </summary>
        private void txtDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDiscount.Text.Contains('.'))
                {

                    // With "10.5" in the box, '.' and '%' are both dropped, while '0' passes and
                    // gives "10.50".
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)08)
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

                    // Before any point, '.' is allowed once. For example, "10" plus '.' gives
                    // "10.", and the next '.' is then stopped by the first branch.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)08 && e.KeyChar != (char)46)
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

        #endregion
    }
}
