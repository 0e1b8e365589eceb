/*
 * Handles events for a customer account form, mainly the contact-person entries kept in
 * ObjCustomer.OAccount.CtPersonDetail, each tagged by a string flag such as "4" or "9". A slot's
 * button opens a modal frmPersonDetail preloaded with that flag's entry. When the dialog reports
 * "Save", the flag's old entries are removed and the dialog's object is appended. Emptying a
 * slot's name box asks before removing its entry. Other handlers fill pick lists from
 * Program.ObjAccountDL and Program.ObjKeywordDL, filter numeric keys, warn on duplicate account
 * names and load a picture that Save_Images writes to two folders. Program-wide fields such as
 * FormTypeFlag, GrpFocusId and frmZCustomerNew are set here, and ShowDialogflag is raised by the
 * keyword pickers and lowered on closing.
 */
using Weldano;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerIXTANIXNew : Form
    {

        #region Events ==>

        #region Person Detail & Button Press Events ==>
        /// <summary>
        /// Keeps the slot-3 detail button in step with its name box: any text enables it. An empty
        /// box disables it and, if an entry flagged "3" exists, asks whether to drop it.
        /// TextChanged also fires when code sets Text, so clearing the box in code can bring up the
        /// question too.
        /// </summary>
        private void txtCtPerson3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.txtCtPerson3.Text != "")
                {
                    btnCtPer3.Enabled = true;
                }
                else
                {
                    btnCtPer3.Enabled = false;
                    // The loop ends at the first entry flagged "3", whether the answer is Yes or
                    // No, so later entries with the same flag are left as they are.
                    for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "3")
                        {
                            if (this.txtCtPerson3.Text == "")
                            {
                                DialogResult Aout = new DialogResult();
                                Aout = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (Aout)
                                {
                                    case DialogResult.No:

                                        // On No the entry is kept and focus returns to the empty
                                        // box so a name can be typed again.
                                        txtCtPerson3.Focus();

                                        return;
                                    case DialogResult.Yes:

                                        // Returning right after RemoveAt means the loop never
                                        // reads the indexes that shifted down.
                                        ObjCustomer.OAccount.CtPersonDetail.RemoveAt(Cnt);

                                        return;
                                }
                            }



                        }
                    }


                }
            }
            catch (Exception ex)
            {
                // Shared error path of the handlers here: the message holds the form name and the
                // running method's name, got by reflection. It is shown to the user and written to
                // the exception log, and the exception is not rethrown, so the handler simply
                // ends.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        #endregion

        #region Form Load Event ==>
        private void frmCustomerIXTANIXNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Lowered on closing; the keyword pickers below raise it before they open their list.
            ShowDialogflag=false;

        }

        private void frmCustomerIXTANIXNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Replaces the Program-wide reference with a new, unopened instance, so code that
            // later uses Program.frmZCustomerNew gets a fresh form rather than this closed one.
            Program.frmZCustomerNew = new frmCustomerIXTANIXNew();
        }


        #endregion

        #region Text Changed ===>
        private void txtRemarks_TextChanged(object sender, EventArgs e)
        {

        }



        #endregion

        #region Button Press Events ==>

        /// <summary>
        /// Edits contact slot "4" in a modal frmPersonDetail. Before it opens, the dialog gets the
        /// stored entry with that flag; with no match it keeps whatever ObjPersonDetail it starts
        /// with. The list changes only when the dialog reports SaveFlag "Save".
        /// </summary>
        private void btnCtPer4_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail obj = new frmPersonDetail();
                obj.CtFlag = "4";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    // There is no break, so if several entries carry flag "4", the last one in the
                    // list is the one passed to the dialog.
                    for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "4")
                        {
                            obj.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[Cnt];

                        }
                    }
                }

                // ShowDialog blocks until the detail form closes, so SaveFlag and ClearAllFlag are
                // read only after the user is done with it.
                obj.ShowDialog();


                if (obj.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        // Every entry flagged "4" is removed before the new one is added, so a
                        // save replaces the slot's old entries rather than adding to them.
                        for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "4")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(Cnt);
                                // Stepping Cnt back after RemoveAt makes the next pass read the
                                // element that moved into this index. Example with flags
                                // ["4","5","4"]: index 0 is removed and Cnt goes to -1, then 0,
                                // which reads "5". Index 1 now holds "4" and is removed, leaving
                                // ["5"].
                                Cnt--;

                            }
                        }
                    }
                    // ClearAllFlag "T" turns the save into a delete only: the old entries are gone
                    // and nothing is appended.
                    if (obj.ClearAllFlag != "T")
                    {
                        // Appended at the end, so the list's order follows the order of saves, not
                        // the slot numbers.
                        ObjCustomer.OAccount.CtPersonDetail.Add(obj.ObjPersonDetail);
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
        #endregion

        #region Key Press Event ==>


        /// <summary>
        /// Key filter for the commission rate box. Digits and Backspace always pass, and a dot
        /// passes only while the text has none. Example: with "12" typed, '.' is accepted and gives
        /// "12.", and a second '.' is then dropped. Setting Handled to true throws the key away.
        /// The check looks at the whole current text, so a dot inside a selection that is about to
        /// be replaced still blocks a new dot.
        /// </summary>
        private void txtCommRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                //Only digit and one dot:
                if (txtCommRate.Text.Contains('.'))
                {
                    //Allow only digits and one dot:
                    if ((e.KeyChar < '0'
                        || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    //Allow only digits, one dot and backspace:
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Button Press Event ==>
        /// <summary>
        /// Slot "5" follows the slot "4" steps: it preloads the last entry flagged "5", shows the
        /// dialog, and on "Save" removes that flag's entries. It then appends the result unless
        /// ClearAllFlag is "T".
        /// </summary>
        private void btnCtPer5_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail obj = new frmPersonDetail();
                obj.CtFlag = "5";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "5")
                        {
                            obj.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[Cnt];

                        }
                    }
                }

                obj.ShowDialog();


                if (obj.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "5")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(Cnt);
                                Cnt--;

                            }
                        }
                    }
                    if (obj.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(obj.ObjPersonDetail);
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
        #endregion

        #region Button Press Event ==>
        /// <summary>
        /// Slot "6" uses the same preload, dialog and replace steps, keyed on flag "6".
        /// </summary>
        private void btnCtPer6_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail obj = new frmPersonDetail();
                obj.CtFlag = "6";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "6")
                        {
                            obj.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[Cnt];

                        }
                    }
                }

                obj.ShowDialog();


                if (obj.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "6")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(Cnt);
                                Cnt--;

                            }
                        }
                    }
                    if (obj.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(obj.ObjPersonDetail);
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
        #endregion

        #region Button Press Event ==>
        /// <summary>
        /// Slot "7" uses the same preload, dialog and replace steps, keyed on flag "7".
        /// </summary>
        private void btnCtPer7_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail obj = new frmPersonDetail();
                obj.CtFlag = "7";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "7")
                        {
                            obj.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[Cnt];

                        }
                    }
                }

                obj.ShowDialog();


                if (obj.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "7")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(Cnt);
                                Cnt--;

                            }
                        }
                    }
                    if (obj.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(obj.ObjPersonDetail);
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
        #endregion

        #region Button Press Event ==>
        /// <summary>
        /// Slot "8" uses the same preload, dialog and replace steps, keyed on flag "8".
        /// </summary>
        private void btnCtPer8_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail obj = new frmPersonDetail();
                obj.CtFlag = "8";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "8")
                        {
                            obj.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[Cnt];

                        }
                    }
                }

                obj.ShowDialog();


                if (obj.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "8")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(Cnt);
                                Cnt--;

                            }
                        }
                    }
                    if (obj.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(obj.ObjPersonDetail);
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
        #endregion

        #region Button Press Event ==>
        /// <summary>
        /// Slot "9" uses the same preload and dialog steps as the lower slots; only its removal
        /// loop differs, walking the list from the end.
        /// </summary>
        private void btnCtPer9_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail obj = new frmPersonDetail();
                obj.CtFlag = "9";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "9")
                        {
                            obj.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[Cnt];

                        }
                    }
                }

                obj.ShowDialog();


                if (obj.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        // Walking down from the last index means a RemoveAt only shifts elements
                        // that the loop has already passed.
                        for (int Cnt = ObjCustomer.OAccount.CtPersonDetail.Count - 1; Cnt >= 0; Cnt--)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "9")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(Cnt);
                                Cnt--;

                            }
                        }
                    }
                    if (obj.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(obj.ObjPersonDetail);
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
        #endregion

        #region Button Press Event ==>
        /// <summary>
        /// Slot "10": flags are compared as whole strings, so "1" and "10" are separate flags and
        /// never match each other.
        /// </summary>
        private void btnCtPer10_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail obj = new frmPersonDetail();
                obj.CtFlag = "10";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "10")
                        {
                            obj.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[Cnt];

                        }
                    }
                }

                obj.ShowDialog();


                if (obj.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int Cnt = ObjCustomer.OAccount.CtPersonDetail.Count - 1; Cnt >= 0; Cnt--)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "10")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(Cnt);
                                Cnt--;

                            }
                        }
                    }
                    if (obj.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(obj.ObjPersonDetail);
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
        #endregion

        #region Text Changed
        /// <summary>
        /// Slot-9 name box, with the same rules as slot 3: text enables btnCtPer9, and an empty box
        /// disables it and offers to remove the first entry flagged "9".
        /// </summary>
        private void txtCtPerson9_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.txtCtPerson9.Text != "")
                {
                    btnCtPer9.Enabled = true;
                }
                else
                {
                    btnCtPer9.Enabled = false;
                    for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "9")
                        {
                            if (this.txtCtPerson9.Text == "")
                            {
                                DialogResult Aout = new DialogResult();
                                Aout = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (Aout)
                                {
                                    case DialogResult.No:

                                        txtCtPerson9.Focus();

                                        return;
                                    case DialogResult.Yes:

                                        ObjCustomer.OAccount.CtPersonDetail.RemoveAt(Cnt);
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

        #endregion

        #region Text Changed
        /// <summary>
        /// Slot-10 name box, with the same rules as slot 3: text enables btnCtPer10, and an empty
        /// box disables it and offers to remove the first entry flagged "10".
        /// </summary>
        private void txtCtPerson10_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.txtCtPerson10.Text != "")
                {
                    btnCtPer10.Enabled = true;
                }
                else
                {
                    btnCtPer10.Enabled = false;
                    for (int Cnt = 0; Cnt < ObjCustomer.OAccount.CtPersonDetail.Count; Cnt++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[Cnt].Flag__PD_Flag == "10")
                        {
                            if (this.txtCtPerson10.Text == "")
                            {
                                DialogResult Aout = new DialogResult();
                                Aout = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (Aout)
                                {
                                    case DialogResult.No:

                                        txtCtPerson10.Focus();

                                        return;
                                    case DialogResult.Yes:

                                        ObjCustomer.OAccount.CtPersonDetail.RemoveAt(Cnt);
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
        #endregion

        #region Button Press Event ===>
        /// <summary>
        /// Loads a picture picked in a file dialog into pictureBox1; cancelling the dialog leaves
        /// the current picture in place.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Image OldImage = pictureBox1.Image;
                    // Copying into a new Bitmap and disposing the source inside the using block
                    // releases the file, which Image.FromFile keeps open while its image lives.
                    // The chosen file can then be changed or deleted while the form shows the
                    // copy.
                    using (Image SrcImage = Image.FromFile(dlg.FileName))
                    {
                        pictureBox1.Image = new Bitmap(SrcImage);
                    }
                    // The old picture is disposed only after the new one is in place, so the box
                    // never holds a disposed image.
                    if (OldImage != null) { OldImage.Dispose(); }
                    // StretchImage fits the picture to the box's size without keeping its aspect
                    // ratio.
                    pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;

                }
            }

        }
        #endregion

        #region Check Box CheckedChanged ===>
        /// <summary>
        /// Checking the box clears the picture. Save_Images writes nothing when Image is null, so
        /// no image file is written after this. Unchecking brings nothing back.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            { pictureBox1.Image = null; }
        }


        #endregion

        #region Save Images
        /// <summary>
        /// Writes the picture twice: once under the account Id in ItemImagesPath, and once under
        /// the typed account name in ItemImagesPath1. Nothing is written when there is no image.
        /// Any failure is shown to the user and written to the exception log.
        /// </summary>
        public void Save_Images(string Id)
        {
            try
            {
                if (pictureBox1.Image != null)
                {
                    //save
                    string DefaultPath = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                    // Folder rule: normally ItemImagesPath directly followed by CmpCode, but with
                    // SaveMessgeFlag "Y" the company code is left out. Example: with path "P" and
                    // code "C" the file is "PC\Account\<Id>.jpeg", or "P\Account\<Id>.jpeg" with
                    // the flag. No separator is added, so any needed separator must come from
                    // ItemImagesPath.
                    if (Program.oGlobal.SaveMessgeFlag == "Y")
                    {
                        DefaultPath = Program.oGlobal.ItemImagesPath;
                    }
                    DefaultPath = DefaultPath + "\\Account\\";
                    if (!Directory.Exists(DefaultPath))
                    {
                        // CreateDirectory also builds any missing parent folders, so one call is
                        // enough for a new company folder.
                        Directory.CreateDirectory(DefaultPath);
                    }

                    string AccountPath = DefaultPath + Id + ".jpeg";
                    // A file with the same name is replaced by the new picture.
                    if (System.IO.File.Exists(AccountPath)) { System.IO.File.Delete(AccountPath); }
                    FileStream fs = new FileStream(AccountPath, FileMode.Create);
                    // Always saved as JPEG, whatever format the loaded file had, to match the
                    // ".jpeg" name.
                    pictureBox1.Image.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
                    // Closing the stream releases the file before the second copy is written.
                    fs.Close();
                    fs.Dispose();


                    // Second copy: the same folder rule applied to ItemImagesPath1.
                    string ImageName1 = Program.oGlobal.ItemImagesPath1 + Program.oGlobal.CmpCode;
                    string ImageName2;

                    if (Program.oGlobal.SaveMessgeFlag == "Y")
                    {
                        ImageName1 = Program.oGlobal.ItemImagesPath1;
                    }
                    ImageName1 = ImageName1 + "\\Account\\";

                    if (!Directory.Exists(ImageName1))
                    {
                        Directory.CreateDirectory(ImageName1);
                    }

                    // Named after the account name exactly as typed. Example: account "ABC" gives
                    // "...\Account\ABC.jpeg". A name with characters not allowed in file names
                    // throws into the catch below, after the first copy has already been written.
                    ImageName2 = ImageName1 + txtAccountName.Text + ".jpeg";
                    if (System.IO.File.Exists(ImageName2)) { System.IO.File.Delete(ImageName2); }
                    FileStream fs1 = new FileStream(ImageName2, FileMode.Create);
                    pictureBox1.Image.Save(fs1, System.Drawing.Imaging.ImageFormat.Jpeg);
                    fs1.Close();
                    fs1.Dispose();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        #endregion

        private void chkBlackListedCust_CheckedChanged(object sender, EventArgs e)
        {
            // Reads the black-list combo, not the check box that raised the event. "Yes" puts a
            // fixed remark in txtRemarks1, and any other text clears the box, which also wipes a
            // remark typed by hand.
            if (cmbBlackList.Text == "Yes")
            {
                txtRemarks1.Text = "PARTY CHOR HAI.";
            }
            else
            {
                txtRemarks1.Text = "";
            }
        }

        #region // addressing method for printing
        private void txtDistrict_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change to the district text rebuilds the printing address; any error from
                // it is shown and logged instead of leaving the event.
                printingAddress();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        #endregion

        #endregion

        #region Functions ===>

        #region Transporter GotoFocus ===>
        /// <summary>
        /// On entering the transport list, stores the transport group as the Program-wide focus
        /// group and sets FormTypeFlag to "A".
        /// </summary>
        private void alstTransport_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpTransport;
            Program.FormTypeFlag = "A";         //Frm Cust For Transport



        }
        #endregion

        #region Agent GotoFocus ===>
        private void alstAgent_Enter(object sender, EventArgs e)
        {
            // Only FormTypeFlag changes here; GrpFocusId keeps whatever value was stored last.
            Program.FormTypeFlag = "B";

        }
        #endregion

        #region -->  Fill GroupCombo
        /// <summary>
        /// Reloads the sub-group combo. A "-" placeholder with id 0 goes first, then one item per
        /// group that ReadAllUnderGroup returns for the customer group, each carrying its name, id
        /// and type.
        /// </summary>
        public void Fill_SubGroupCombo()
        {
            try
            {
                List<ABM6_Account.AccountGroup> ObjList = new List<ABM6_Account.AccountGroup>();

                ObjList = Program.ObjAccountDL.ReadAllUnderGroup("-", "", "SG", Program.oGlobal.GrpCustomer.ToString());


                cmbSubUnderGroup.Items.Clear();
                cmbSubUnderGroup.Items.Add(new AmisysItem("-", 0, "", 0.0));

                if (ObjList.Count > 0)
                {
                    for (int i = 0; i < ObjList.Count; i++)
                    {
                        cmbSubUnderGroup.Items.Add(new AmisysItem(ObjList[i].Name__AM_AccName.ToString(), ObjList[i].Id__AM_AccId, ObjList[i].AccType__AM_AccType, 0.0));
                    }
                }
                // Text is set to the first item, so after every reload the combo shows "-", even
                // when no groups come back.
                cmbSubUnderGroup.Text = cmbSubUnderGroup.Items[0].ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }


        }
        #endregion

        #region -->  Fill Taluka ListCombo
        /// <summary>
        /// Copies the picked state into the form: its id formatted as two digits (7 gives "07")
        /// goes into txtGStateCode, and its name into txtState.
        /// </summary>
        void alstState_SelIndexChanged()
        {
            txtGStateCode.Text = alstState.SelId.ToString("00");
            // When the text has a hyphen, the first three characters are cut off, so "07-Abc"
            // gives "Abc". The cut is always three characters, wherever the hyphen is.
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
        /// Places and fills the state list before it opens: X is offset by the group box's left
        /// edge, the size is a fixed 140 by 200, and the rows come from ReadAll_State.
        /// </summary>
        void alstState_ShowList()
        {
            alstState.X_Axis = gbWork.Left + alstState.Location.X;
            alstState.Y_Axis = alstState.Location.Y;
            alstState.W_Width = 140;
            alstState.H_Height = 200;
            DataTable dt = new DataTable();
           
          

              Program.ObjAccountDL.ReadAll_State(ref dt);
           
           


            // The company INI key Common/StateWithCode picks the column shown: "T" shows
            // StateNameCode, and any other value, or a missing key read as "F", shows S_Name. S_Id
            // is the value either way.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common","StateWithCode", "F") == "T")
            {
                alstState.DisplayMember = "StateNameCode";
            }
            else
            {
                alstState.DisplayMember = "S_Name";
            }
            alstState.ValueMember = "S_Id";

            // The table is handed over last, after the column names it refers to have been set.
            alstState.dt = dt;
        }
        #endregion

        #region Account Name LeaveEvent ===>
        /// <summary>
        /// On leaving a non-empty name box, the name is passed through MyString.txtTb and sent with
        /// CustId to IsDuplicate_AccountName, which also fills DeleteFlag by ref. The warning
        /// appears only when DeleteFlag comes back "F" and the result is true.
        /// </summary>
        private void txtAccountName_Leave(object sender, EventArgs e)
        {
            if (txtAccountName.Text != "")
            {

                string AccountName = LorraTor.MyString.txtTb(txtAccountName.Text.ToString());
                bool Result = Program.ObjAccountDL.IsDuplicate_AccountName(AccountName, CustId, "", 0, ref DeleteFlag);


                if (DeleteFlag == "F")
                {
                    if (Result)
                    {
                        MessageBox.Show("Account Name Already Exist", "Warning", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        // Focus goes back to the name box, but leaving is not cancelled, and
                        // nothing else is blocked.
                        txtAccountName.Focus();


                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
        }
        #endregion


        #region RD Rate Key Press Event ===>
        /// <summary>
        /// Same key filter as the commission rate box: digits and Backspace always pass, and one
        /// dot is allowed while the text has none.
        /// </summary>
        private void txtRDRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Only digit and one dot:
            if (txtRDRate.Text.Contains('.'))
            {
                //Allow only digits and one dot:
                if ((e.KeyChar < (char)'0'
                    || e.KeyChar > (char)'9') && e.KeyChar != (char)(Keys.Back))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else
            {
                //Allow only digits, one dot and backspace:
                if ((e.KeyChar < (char)'0' || e.KeyChar > (char)'9') && e.KeyChar != (char)(Keys.Back) && e.KeyChar != (char)'.')
                    e.Handled = true;
                else
                    e.Handled = false;
            }
        }


        #endregion



        #region Button Press Events ===>

        private void btnTransaction_Click(object sender, EventArgs e)
        {
            // Opens the agent form modally for the agent group; FormTypeFlag becomes "C" only
            // after that form has closed.
            frmAgentNew _frmAgentNew = new frmAgentNew();
            _frmAgentNew.GrpNo = Program.oGlobal.GrpAgent;

            _frmAgentNew.ShowDialog();

            Program.FormTypeFlag = "C";

        }


        #endregion



        #region ==> Keyword Key Down

        /// <summary>
        /// Any key pressed in the box opens the "Days" keyword list, group 9. Letter keys A to Z
        /// (key values 65 to 90) seed the list's input with that letter, so pressing M passes "M".
        /// Digits and other keys open it with no input.
        /// </summary>
        void txtChithiday_KeyDown(object sender, KeyEventArgs e)
        {
            ShowDialogflag = true;
            ABM_6.MDI.frmList _frmList = new ABM_6.MDI.frmList();
            _frmList.strKeyCode = "Days";
            _frmList.intKeyNo = 9;

            if (e.KeyValue >= 65 && e.KeyValue <= 90)
                _frmList.InputText = e.KeyCode.ToString();

            List<ABM6_Item.Keyword> ObjServiceList = new List<ABM6_Item.Keyword>();
            ObjServiceList = Program.ObjKeywordDL.FillList(9);

            List<AmisysItem> mylist = new List<AmisysItem>();
            for (int i = 0; i < ObjServiceList.Count; i++)
            {
                // Each keyword becomes a list item holding its text and group number.
                mylist.Add(new AmisysItem(ObjServiceList[i].KeyValue__Z_KeyValue, ObjServiceList[i].GrpNo__Z_GrpNo));
            }

            _frmList.Myitems = mylist;
            _frmList.X_Axis = gbWork.Location.X + 75;
            _frmList.Y_Axis = gbWork.Location.Y + 40;
            _frmList.W_Width = 300;
            _frmList.H_Height = 350;
            // Modal; once it closes, the box takes the selected item's text.
            _frmList.ShowDialog();
            AmisysItem SelItem = _frmList.SelItem;

            txtChithiday.Text = SelItem.Text;
            // SendKeys queues a Tab, so focus moves to the next control in tab order after the
            // value is filled in.
            SendKeys.Send("{TAB}");
        }

        #endregion



        #region ==> Keyword Key Down

        /// <summary>
        /// Same picker as the day box above, for the payment day, placed 30 pixels lower (Y offset
        /// 70 instead of 40).
        /// </summary>
        void txtPaymentDay_KeyDown(object sender, KeyEventArgs e)
        {
            ShowDialogflag = true;
            ABM_6.MDI.frmList _frmList = new ABM_6.MDI.frmList();
            _frmList.strKeyCode = "Days";
            _frmList.intKeyNo = 9;
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
                _frmList.InputText = e.KeyCode.ToString();
            List<ABM6_Item.Keyword> ObjServiceList = new List<ABM6_Item.Keyword>();
            ObjServiceList = Program.ObjKeywordDL.FillList(9);

            List<AmisysItem> mylist = new List<AmisysItem>();
            for (int i = 0; i < ObjServiceList.Count; i++)
            {
                mylist.Add(new AmisysItem(ObjServiceList[i].KeyValue__Z_KeyValue, ObjServiceList[i].GrpNo__Z_GrpNo));
            }

            _frmList.Myitems = mylist;
            _frmList.X_Axis = gbWork.Location.X + 75;
            _frmList.Y_Axis = gbWork.Location.Y + 70;
            _frmList.W_Width = 300;
            _frmList.H_Height = 350;
            _frmList.ShowDialog();
            AmisysItem SelItem = _frmList.SelItem;

            txtPaymentDay.Text = SelItem.Text;
            SendKeys.Send("{TAB}");
        }

        #endregion
        #region ==> Keyword Key Down

        /// <summary>
        /// Same picker for the account sub-type, using keyword group 666; the list opens 10 pixels
        /// up and to the left of the box's own position inside gbWork.
        /// </summary>
        void txtAccSubType_KeyDown(object sender, KeyEventArgs e)
        {
            ShowDialogflag = true;
            ABM_6.MDI.frmList _frmList = new ABM_6.MDI.frmList();
            _frmList.strKeyCode = "SubType";
            _frmList.intKeyNo = 666;
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
                _frmList.InputText = e.KeyCode.ToString();

            List<ABM6_Item.Keyword> ObjServiceList = new List<ABM6_Item.Keyword>();
            // Reading intKeyNo back keeps the keywords loaded and the list's key number the same
            // value.
            ObjServiceList = Program.ObjKeywordDL.FillList(_frmList.intKeyNo);

            List<AmisysItem> mylist = new List<AmisysItem>();
            for (int i = 0; i < ObjServiceList.Count; i++)
            {
                mylist.Add(new AmisysItem(ObjServiceList[i].KeyValue__Z_KeyValue, ObjServiceList[i].GrpNo__Z_GrpNo));
            }


            _frmList.Myitems = mylist;
            _frmList.X_Axis = gbWork.Location.X + txtAccSubType.Location.X - 10;
            _frmList.Y_Axis = gbWork.Location.Y + txtAccSubType.Location.Y - 10;
            _frmList.W_Width = 300;
            _frmList.H_Height = 350;
            _frmList.ShowDialog();
            AmisysItem SelItem = _frmList.SelItem;
            txtAccSubType.Text = SelItem.Text;

            SendKeys.Send("{TAB}");


        }

        #endregion



        private void label66_Click(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Copies the picked transport name into txtTransport. A name longer than 45 characters is
        /// cut to its first 44: a 45-character name is kept whole, and a 46-character one becomes
        /// 44.
        /// </summary>
        private void alstTransport_SelIndexChanged()
        {
            if (alstTransport.SelText.Length > 45)
            {
                txtTransport.Text = alstTransport.SelText.Substring(0, 44);
            }
            else
            { txtTransport.Text = alstTransport.SelText; }

        }
        #endregion
    }
}
