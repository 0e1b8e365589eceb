/*
 * Keeps the form's per-slot contact-person list, ObjAccount.CtPersonDetail, in step with its
 * numbered text boxes and buttons, and drives the popup pickers, numeric-only key filters and
 * visibility toggles on the rest of the form. Each list entry belongs to a slot through its
 * Flag__PD_Flag string ("1" to "10"). A slot's text box enables its button and can delete that
 * slot's entry once emptied. A slot's button opens frmPersonDetail and, on save, replaces that
 * slot's entries. The bank and branch boxes open a frmList popup filled from keyword groups. Most
 * handlers catch exceptions, build LogMessage from the form and method name, show it and write it
 * to Program.oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using TeldeRia = TeldeRia;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Forms.Account;
using ABM_6.MDI;
using ABM6_Account;
using ABM6_Item;
using ABM6_Complaint;
using System.IO.Compression;
using ObbeNix;
using ClassLibrary1;

namespace ABM_6.Forms.Account
{
    public partial class frmAccountNew : Form
    {
        /// <summary>
        /// Slot 1 text box. Any non-empty text enables btnCtPer1 so the slot's details can be
        /// edited. Clearing the box disables the button and looks for a list entry flagged "1". If
        /// one exists, the user is asked whether to delete it. With no such entry, emptying the box
        /// only disables the button.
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
                    // The scan stops at the first entry flagged "1", because both answers return.
                    // A second entry with the same flag would stay in the list.
                    for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                        {
                            if (txtCtPerson1.Text == "")
                            {
                                // MessageBoxButtons.YesNo allows only Yes or No as the result, so
                                // the switch covers every outcome.
                                DialogResult dRes1 = MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (dRes1)
                                {
                                    case DialogResult.Yes:
                                        {
                                            // RemoveAt(i) is safe here only because the method
                                            // returns straight away. Going on with the loop would
                                            // skip the element that shifts down into index i.
                                            ObjAccount.CtPersonDetail.RemoveAt(i);
                                            return;
                                        }
                                    case DialogResult.No:
                                        {
                                            // Answering No keeps the entry and puts focus back in
                                            // the empty box. The entry is then still in the list
                                            // while the box shows nothing.
                                            txtCtPerson1.Focus();
                                            return;
                                        }
                                }

                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". The same string is both shown to the user and written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same rule as slot 1, for slot 3: text enables btnCtPer3, and clearing it offers to
        /// delete the first entry flagged "3".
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
                    for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {
                            if (txtCtPerson3.Text == "")
                            {
                                DialogResult dRes1 = MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (dRes1)
                                {
                                    case DialogResult.Yes:
                                        {
                                            ObjAccount.CtPersonDetail.RemoveAt(i);
                                            return;
                                        }
                                    case DialogResult.No:
                                        {
                                            txtCtPerson3.Focus();
                                            return;
                                        }
                                }

                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs before the form closes and resets ShowDialogflag, which the picker handlers set to
        /// true before they open a popup.
        /// </summary>
        private void frmAccountNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            ShowDialogflag = false;
        }
        /// <summary>
        /// Once this form has closed, Program.frmZAccontNew is pointed at a new instance. Code that
        /// shows the form through that shared field then gets an unclosed form with fresh state.
        /// </summary>
        private void frmAccountNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.frmZAccontNew = new frmAccountNew();
        }
        /// <summary>
        /// Opens the person-detail dialog for slot 4, seeded with that slot's existing entry if
        /// there is one. Only when the dialog reports SaveFlag "Save" is the list changed: every
        /// entry flagged "4" is removed, and then the dialog's ObjPersonDetail is added back unless
        /// ClearAllFlag is "T". Cancelling leaves the list as it was.
        /// </summary>
        private void btnCtPer4_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail Frm = new frmPersonDetail();
                Frm.CtFlag = "4";
                if (ObjAccount.CtPersonDetail.Count > 0)
                {
                    // The loop does not break, so with several entries flagged "4" the last one is
                    // handed to the dialog. Matching is whole-string equality, so "4" never
                    // matches "14".
                    for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "4")
                        {
                            Frm.ObjPersonDetail = ObjAccount.CtPersonDetail[i];
                        }
                    }
                }
                // ShowDialog is modal, so the SaveFlag and ClearAllFlag checks below read the
                // dialog's state only after the user has closed it.
                Frm.ShowDialog();
                if (Frm.SaveFlag == "Save")
                {
                    if (ObjAccount.CtPersonDetail.Count > 0)
                    {
                        // The i-- after RemoveAt makes the loop look again at the element that
                        // slid into index i. Example: with flags [4, 2, 4], i=0 removes the first
                        // entry and steps back to -1, then 0. The entry "2" is kept at i=0. At i=1
                        // the second "4" is removed and the loop ends. The list is left as [2].
                        for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "4")
                            {
                                ObjAccount.CtPersonDetail.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                    // ClearAllFlag "T" turns a save into a pure delete: the slot's old entries are
                    // gone and nothing is added. Any other value adds exactly one entry for the
                    // slot.
                    if (Frm.ClearAllFlag != "T")
                    {
                        ObjAccount.CtPersonDetail.Add(Frm.ObjPersonDetail);
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps the commission rate box to a decimal number. Char codes 48–57 are the ASCII digits
        /// '0'–'9', 8 is Backspace and 46 is '.'. Setting e.Handled to true stops the key from
        /// reaching the box.
        /// </summary>
        private void txtCommRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Once the text holds a dot, a second one is refused. Example: with "12.5",
                // pressing '.' gives code 46, which is outside 48–57 and not 8, so it is blocked.
                if (txtCommRate.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    // With no dot yet, a single '.' is let through. Example: with "12", pressing
                    // '.' gives "12.", and the next '.' is then blocked by the branch above.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Slot 5 version of the slot 4 button. The flag "5" is matched for the seed entry and for
        /// the removal on save, and the dialog's detail is added back unless ClearAllFlag is "T".
        /// </summary>
        private void btnCtPer5_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail Frm = new frmPersonDetail();
                Frm.CtFlag = "5";
                if (ObjAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "5")
                        {
                            Frm.ObjPersonDetail = ObjAccount.CtPersonDetail[i];
                        }
                    }
                }
                Frm.ShowDialog();
                if (Frm.SaveFlag == "Save")
                {
                    if (ObjAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "5")
                            {
                                ObjAccount.CtPersonDetail.RemoveAt(i);
                                i--;
                            }
                        }
                    }

                    if (Frm.ClearAllFlag != "T")
                    {
                        ObjAccount.CtPersonDetail.Add(Frm.ObjPersonDetail);
                    }

                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Slot 6 version of the same button: seeds the dialog from the last entry flagged "6", and
        /// on save replaces every "6" entry.
        /// </summary>
        private void btnCtPer6_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail Frm = new frmPersonDetail();
                Frm.CtFlag = "6";
                if (ObjAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "6")
                        {
                            Frm.ObjPersonDetail = ObjAccount.CtPersonDetail[i];
                        }
                    }
                }
                Frm.ShowDialog();
                if (Frm.SaveFlag == "Save")
                {
                    if (ObjAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "6")
                            {
                                ObjAccount.CtPersonDetail.RemoveAt(i);
                                i--;
                            }
                        }
                    }

                    if (Frm.ClearAllFlag != "T")
                    {
                        ObjAccount.CtPersonDetail.Add(Frm.ObjPersonDetail);
                    }

                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Slot 7 version: the dialog gets CtFlag "7", and on save all "7" entries give way to the
        /// dialog's detail unless ClearAllFlag is "T".
        /// </summary>
        private void btnCtPer7_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail Frm = new frmPersonDetail();
                Frm.CtFlag = "7";
                if (ObjAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "7")
                        {
                            Frm.ObjPersonDetail = ObjAccount.CtPersonDetail[i];
                        }
                    }
                }
                Frm.ShowDialog();
                if (Frm.SaveFlag == "Save")
                {
                    if (ObjAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "7")
                            {
                                ObjAccount.CtPersonDetail.RemoveAt(i);
                                i--;
                            }
                        }
                    }

                    if (Frm.ClearAllFlag != "T")
                    {
                        ObjAccount.CtPersonDetail.Add(Frm.ObjPersonDetail);
                    }

                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Slot 8 version: seeds the dialog from the last entry flagged "8", and on save removes
        /// every "8" entry before the conditional add.
        /// </summary>
        private void btnCtPer8_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail Frm = new frmPersonDetail();
                Frm.CtFlag = "8";
                if (ObjAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "8")
                        {
                            Frm.ObjPersonDetail = ObjAccount.CtPersonDetail[i];
                        }
                    }
                }
                Frm.ShowDialog();
                if (Frm.SaveFlag == "Save")
                {
                    if (ObjAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "8")
                            {
                                ObjAccount.CtPersonDetail.RemoveAt(i);
                                i--;
                            }
                        }
                    }

                    if (Frm.ClearAllFlag != "T")
                    {
                        ObjAccount.CtPersonDetail.Add(Frm.ObjPersonDetail);
                    }

                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Slot 9 version. btnCtPer9 is only enabled while txtCtPerson9 holds text, so this runs
        /// only for a named slot.
        /// </summary>
        private void btnCtPer9_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail Frm = new frmPersonDetail();
                Frm.CtFlag = "9";
                if (ObjAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                        {
                            Frm.ObjPersonDetail = ObjAccount.CtPersonDetail[i];
                        }
                    }
                }
                Frm.ShowDialog();
                if (Frm.SaveFlag == "Save")
                {
                    if (ObjAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                            {
                                ObjAccount.CtPersonDetail.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                    if (Frm.ClearAllFlag != "T")
                    {
                        ObjAccount.CtPersonDetail.Add(Frm.ObjPersonDetail);
                    }

                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Slot 10 version. The flag is the two-character string "10", which string equality keeps
        /// apart from slot 1's "1".
        /// </summary>
        private void btnCtPer10_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail Frm = new frmPersonDetail();
                Frm.CtFlag = "10";
                if (ObjAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                        {
                            Frm.ObjPersonDetail = ObjAccount.CtPersonDetail[i];
                        }
                    }
                }
                Frm.ShowDialog();
                if (Frm.SaveFlag == "Save")
                {
                    if (ObjAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                            {
                                ObjAccount.CtPersonDetail.RemoveAt(i);
                                i--;
                            }
                        }
                    }

                    if (Frm.ClearAllFlag != "T")
                    {
                        ObjAccount.CtPersonDetail.Add(Frm.ObjPersonDetail);
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Slot 9 text box. Text enables btnCtPer9. Emptying it offers to delete the first entry
        /// flagged "9", and answering No returns focus to the box.
        /// </summary>
        private void txtCtPerson9_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson9.Text != "")
                {
                    btnCtPer9.Enabled = true;
                }
                else
                {
                    btnCtPer9.Enabled = false;
                    for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                        {
                            if (txtCtPerson9.Text == "")
                            {
                                DialogResult dRes1 = MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (dRes1)
                                {
                                    case DialogResult.Yes:
                                        {
                                            ObjAccount.CtPersonDetail.RemoveAt(i);
                                            return;
                                        }
                                    case DialogResult.No:
                                        {
                                            txtCtPerson9.Focus();
                                            return;
                                        }
                                }

                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Slot 10 text box. Text enables btnCtPer10. Emptying it offers to delete the first entry
        /// flagged "10", and the entry is removed only on Yes.
        /// </summary>
        private void txtCtPerson10_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson10.Text != "")
                {
                    btnCtPer10.Enabled = true;
                }
                else
                {
                    btnCtPer10.Enabled = false;
                    for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                        {
                            if (txtCtPerson10.Text == "")
                            {
                                DialogResult dRes1 = MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (dRes1)
                                {
                                    case DialogResult.Yes:
                                        {
                                            ObjAccount.CtPersonDetail.RemoveAt(i);
                                            return;
                                        }
                                    case DialogResult.No:
                                        {
                                            txtCtPerson10.Focus();
                                            return;
                                        }
                                }

                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Any key pressed in the bank-name box opens a modal frmList picker filled from keyword
        /// group 22. The chosen item's text is copied into the box, and a Tab then moves focus on.
        /// </summary>
        private void txtBankName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Set before the popup opens. FormClosing is the one place in these handlers that
                // resets it to false.
                ShowDialogflag = true;
                Weldano.AmisysItem selItem;
                frmList frm = new frmList();
                frm.strKeyCode = "BankName";
                frm.intKeyNo = 22;
                // Key values 65–90 are the letter keys A–Z. For those, KeyCode.ToString() is the
                // bare letter, e.g. "B", which is passed as the picker's starting text. Other keys
                // open the picker with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> ListKeyword = new List<Keyword>();
                // Each keyword becomes a list item whose text is KeyValue__Z_KeyValue and whose
                // value is GrpNo__Z_GrpNo, in the order FillList returns them.
                ListKeyword = Program.ObjKeywordDL.FillList(22);
                List<Weldano.AmisysItem> ListWeldanoItem = new List<Weldano.AmisysItem>();
                for (int f = 0; f < ListKeyword.Count; f++)
                {
                    ListWeldanoItem.Add(new Weldano.AmisysItem(ListKeyword[f].KeyValue__Z_KeyValue, ListKeyword[f].GrpNo__Z_GrpNo));
                }
                frm.Myitems = ListWeldanoItem;
                // The popup is placed relative to gbWork's position: 620 to the right and 60 above
                // its top-left corner, 300 wide by 350 high.
                frm.X_Axis = gbWork.Location.X + 620;
                frm.Y_Axis = gbWork.Location.Y - 60;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                // Whatever SelItem holds after the dialog closes is written into the box. Any
                // exception from reading it is caught below and logged.
                selItem = frm.SelItem;
                txtBankName.Text = selItem.Text;
                // SendKeys queues a Tab keystroke, so focus leaves the box after the pick instead
                // of reopening the picker on the next key.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Branch version of the bank picker: keyword group 13, strKeyCode "Branch", and the popup
        /// sits 35 above gbWork rather than 60. Same flow of seeding a typed letter, picking,
        /// copying the text and tabbing on.
        /// </summary>
        private void txtBranchName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                Weldano.AmisysItem selItem;
                frmList frm = new frmList();
                frm.strKeyCode = "Branch";
                frm.intKeyNo = 13;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> ListKeyword = new List<Keyword>();
                ListKeyword = Program.ObjKeywordDL.FillList(13);
                List<Weldano.AmisysItem> ListWeldanoItem = new List<Weldano.AmisysItem>();
                for (int f = 0; f < ListKeyword.Count; f++)
                {
                    ListWeldanoItem.Add(new Weldano.AmisysItem(ListKeyword[f].KeyValue__Z_KeyValue, ListKeyword[f].GrpNo__Z_GrpNo));
                }
                frm.Myitems = ListWeldanoItem;
                frm.X_Axis = gbWork.Location.X + 620;
                frm.Y_Axis = gbWork.Location.Y - 35;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                selItem = frm.SelItem;
                txtBranchName.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Ticking the box writes a fixed remark into txtRemarks1. Unticking sets txtRemarks1 to an
        /// empty string, which also wipes any remark the user typed there, not just the fixed text.
        /// </summary>
        private void chkBlackListedCust_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBlackListedCust.Checked)
            {
                txtRemarks1.Text = "PARTY CHOR HAI.";
            }
            else
            {
                txtRemarks1.Text = "";
            }
        }
        /// <summary>
        /// Every change to the district text reruns printingAddress, so it runs once per keystroke.
        /// </summary>
        private void txtDistrict_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Rebuilds cmbSubUnderGroup from the accounts returned by ReadAllUnderGroup for the group
        /// selected in cmbUnderGrp.
        /// </summary>
        public void Fill_SubGroupCombo()
        {
            try
            {
                List<AccountGroup> AccountGroupList = new List<AccountGroup>();
                // This casts the selected group to AmisysItem, so a group must be selected
                // before it is called. Its Value is passed as the parent group filter with type
                // "SG".
                AccountGroupList = Program.ObjAccountDL.ReadAllUnderGroup("-", "", "SG", ((Weldano.AmisysItem)cmbUnderGrp.SelectedItem).Value.ToString());
                // The combo is cleared and then given a "-" placeholder with value 0 at index 0.
                // It therefore always has at least one item, even when no sub-groups come back.
                cmbSubUnderGroup.Items.Clear();
                cmbSubUnderGroup.Items.Add(new Weldano.AmisysItem("-", 0));
                if (AccountGroupList.Count > 0)
                {
                    for (int i = 0; i < AccountGroupList.Count; i++)
                    {
                        // Each sub-group item carries the account name as text, Id__AM_AccId as
                        // value and AccType__AM_AccType as a third field.
                        cmbSubUnderGroup.Items.Add(new Weldano.AmisysItem(AccountGroupList[i].Name__AM_AccName.ToString(), AccountGroupList[i].Id__AM_AccId, AccountGroupList[i].AccType__AM_AccType));
                    }
                }
                // Setting Text to item 0 resets the visible choice to the "-" placeholder after
                // every refill. A previously chosen sub-group is not kept.
                cmbSubUnderGroup.Text = cmbSubUnderGroup.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSubUnderGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtIFCSCode_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Places the agent picker beside gbWork and loads it with the accounts of group
        /// Program.oGlobal.GrpAgent. It then preselects the item whose value equals
        /// Program.oGlobal.AgentAcc.
        /// </summary>
        private void alstAgent_ShowList()
        {
            alstAgent.X_Axis = gbWork.Location.X + 620;
            alstAgent.Y_Axis = gbWork.Location.Y + 60;
            alstAgent.W_Width = 300;
            alstAgent.H_Height = 350;
            alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            // There is no break, so the last matching item wins. If nothing matches, SelectedItem,
            // SelId and SelText are left as they were.
            for (int i = 0; i < alstAgent.Items.Count; i++)
            {
                if (alstAgent.Items[i].Value == Program.oGlobal.AgentAcc)
                {
                    alstAgent.SelectedItem = alstAgent.Items[i];
                    // SelId is stored as an int, so Convert.ToInt32 must accept the matched item's
                    // Value.
                    alstAgent.SelId = Convert.ToInt32(alstAgent.Items[i].Value);
                    alstAgent.SelText = alstAgent.Items[i].Text;
                }
            }
        }
        /// <summary>
        /// Copies the picked state into the two state fields: its id as a code and its display text
        /// as the name.
        /// </summary>
        private void alstState_SelIndexChanged()
        {
            // The "00" format pads to at least two digits: SelId 7 gives "07", 27 gives "27", and
            // 123 stays "123".
            txtGStateCode.Text = alstState.SelId.ToString("00");
            // A dash is taken to mean the display text has a three-character prefix, which
            // Substring(3) removes. Example: "27-XYZ" becomes "XYZ". Text that contains a dash but
            // is shorter than three characters would make Substring throw, and this handler has no
            // catch.
            if (alstState.SelText.Contains("-"))
            {
                txtState.Text = alstState.SelText.ToString().Substring(3);
            }
            else
            {
                txtState.Text = alstState.SelText.ToString();
            }
        }
        /// <summary>
        /// Sizes and places the state picker, fills a DataTable with all states, and binds it. The
        /// display column is chosen from a company INI setting.
        /// </summary>
        private void alstState_ShowList()
        {
            alstState.X_Axis = gbWork.Left + alstState.Location.X;
            alstState.Y_Axis = alstState.Location.Y;
            alstState.W_Width = 140;
            alstState.H_Height = 200;

            DataTable dt = new DataTable();
            Program.ObjAccountDL.ReadAll_State(ref dt);
            // Reads key StateWithCode in section [Common] of the company INI with default "F".
            // Only the exact value "T" switches the display to the StateNameCode column; anything
            // else shows S_Name.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "StateWithCode", "F") == "T")
            {
                alstState.DisplayMember = "StateNameCode";
            }
            else
            {
                alstState.DisplayMember = "S_Name";
            }
            // Both DisplayMember and ValueMember are set before the table is assigned to dt. The
            // S_Id column supplies SelId, which alstState_SelIndexChanged formats as the state
            // code.
            alstState.ValueMember = "S_Id";
            alstState.dt = dt;
        }
        private void txtCtMob2_TextChanged(object sender, EventArgs e)
        {
        }
        private void txtCtMob1_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows txttcs and label61 only for "Yes" and hides them for "No". Any other combo text
        /// leaves their visibility as it was.
        /// </summary>
        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbtcs.Text == "No")
            {
                txttcs.Visible = false;
                label61.Visible = false;
            }
            if (cmbtcs.Text == "Yes")
            {
                txttcs.Visible = true;
                label61.Visible = true;
            }
        }

        /// <summary>
        /// Same decimal-only filter as the commission rate box: digits, Backspace, and one '.'
        /// while the text has none. Unlike the other handlers, its catch is empty, so an exception
        /// here is neither shown nor logged.
        /// </summary>
        private void txttcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (txttcs.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }

                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        private void alstState_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The mobile box takes only the digits '0'–'9' (codes 48–57) and Backspace (8). Every
        /// other typed character, '.' included, is blocked.
        /// </summary>
        private void txtCtMob1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }

            else
            {
                e.Handled = false;
            }

        }
        /// <summary>
        /// With disposing true, the components container is disposed as well. base.Dispose runs in
        /// both cases, so the form's own handle is released even when this is called without
        /// disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
