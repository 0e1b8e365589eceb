/*
 * Handles the customer form's contact-person slots, account picture, lookup lists and several
 * keystroke filters. The slot handlers share one list, ObjCustomer.OAccount.CtPersonDetail, in
 * which each entry carries its slot number as a string in Flag__PD_Flag. The button handlers edit
 * one slot through a modal frmPersonDetail, and the text handlers offer to drop a slot's entry
 * when its name box is emptied. The lookup handlers set ShowDialogflag, which FormClosing clears,
 * then open a modal list, copy the chosen text back and tab onward. Many handlers catch any
 * exception, show it, and write it to the exception log together with the form and method name.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using MyString = LorraTor.MyString;
using System.Drawing.Imaging;

using Account = ABM6_Account.Account;
using Customer = ABM6_Account.Customer;
using System.IO.Compression;
using LorraTor;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Keeps btnCtPer3 enabled only while the slot-3 name box has text. Clearing the box
        /// disables the button and, if an entry flagged "3" exists, asks whether to delete it. Yes
        /// removes that entry and No puts focus back in the box. Both answers return, so at most
        /// one entry is handled per event.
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
                    // If no entry carries flag "3", the loop ends without a prompt and only the
                    // button is disabled.
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {
                            if (txtCtPerson3.Text == "")
                            {
                                switch (MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                {
                                    case DialogResult.Yes: ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i); return;
                                    case DialogResult.No: txtCtPerson3.Focus(); return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // The message has the shape "Err ~ <form name> ~ <method name>() : <message>
                // Source : <source>". The same text is shown to the user and then passed to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets ShowDialogflag, which the lookup KeyDown handlers set to true before they open
        /// their list forms.
        /// </summary>
        private void frmCustomerNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            ShowDialogflag = false;
        }
        /// <summary>
        /// Replaces the shared Program.frmZCustomerNew with a new, unopened instance once this one
        /// has closed, so the next user of that reference gets a fresh form instead of this closed
        /// one.
        /// </summary>
        private void frmCustomerNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.frmZCustomerNew = new frmCustomerNew();
        }




        private void txtRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Edits contact slot 4 through a modal frmPersonDetail. Before the dialog opens, it
        /// receives the slot's existing entry. The search loop does not stop at the first match, so
        /// if there are several "4" entries the last one is passed. Nothing changes unless SaveFlag
        /// comes back as "Save". In that case the slot's old entry is removed and the dialog's
        /// ObjPersonDetail is appended. Example: with flags "2","4","5", a save leaves "2","5","4",
        /// so the slot moves to the end.
        /// </summary>
        private void btnCtPer4_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objp = new frmPersonDetail();
                objp.CtFlag = "4";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "4")
                        {
                            objp.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }
                    }
                }
                // ShowDialog blocks until the person-detail form closes, so SaveFlag, ClearAllFlag
                // and ObjPersonDetail below are read from the finished dialog.
                objp.ShowDialog();
                if (objp.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "4")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    // When ClearAllFlag is "T", the old entry has already been removed and nothing
                    // is added, so the slot ends up with no entry at all.
                    if (objp.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objp.ObjPersonDetail);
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
        /// Limits the commission-rate box to a decimal number. Digits and backspace (char 8) are
        /// always let through, but '.' is accepted only while the current text has no dot. Setting
        /// Handled to true drops the key. Example: with "12" in the box, '.' is accepted and gives
        /// "12."; with "12.5", a second '.' or a letter is dropped.
        /// </summary>
        private void txtCommRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtCommRate.Text.Contains('.'))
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
        /// Same edit flow as btnCtPer4_Click, applied to entries flagged "5".
        /// </summary>
        private void btnCtPer5_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objp = new frmPersonDetail();
                objp.CtFlag = "5";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "5")
                        {
                            objp.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }
                    }
                }
                objp.ShowDialog();
                if (objp.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "5")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (objp.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objp.ObjPersonDetail);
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
        /// Same edit flow as btnCtPer4_Click, applied to entries flagged "6".
        /// </summary>
        private void btnCtPer6_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objp = new frmPersonDetail();
                objp.CtFlag = "6";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "6")
                        {
                            objp.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }
                    }
                }
                objp.ShowDialog();
                if (objp.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "6")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (objp.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objp.ObjPersonDetail);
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
        /// Same edit flow as btnCtPer4_Click, applied to entries flagged "7".
        /// </summary>
        private void btnCtPer7_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objp = new frmPersonDetail();
                objp.CtFlag = "7";

                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "7")
                        {
                            objp.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }
                    }
                }
                objp.ShowDialog();
                if (objp.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "7")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (objp.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objp.ObjPersonDetail);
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
        /// Same edit flow as btnCtPer4_Click, applied to entries flagged "8".
        /// </summary>
        private void btnCtPer8_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objp = new frmPersonDetail();
                objp.CtFlag = "8";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "8")
                        {
                            objp.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }
                    }
                }
                objp.ShowDialog();
                if (objp.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "8")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (objp.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objp.ObjPersonDetail);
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
        /// Same edit flow as btnCtPer4_Click, applied to entries flagged "9".
        /// </summary>
        private void btnCtPer9_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objp = new frmPersonDetail();
                objp.CtFlag = "9";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                        {
                            objp.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }
                    }
                }
                objp.ShowDialog();
                if (objp.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        // This loop runs from the last index down to 0. RemoveAt therefore only
                        // shifts entries that have already been checked, so every "9" entry is
                        // removed before the new one is added.
                        for (int i = ObjCustomer.OAccount.CtPersonDetail.Count - 1; i >= 0; i--)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (objp.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objp.ObjPersonDetail);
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
        /// Same edit flow, applied to entries flagged "10". The comparison is on the whole string,
        /// so entries flagged "1" are left alone.
        /// </summary>
        private void btnCtPer10_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail objp = new frmPersonDetail();
                objp.CtFlag = "10";
                if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                        {
                            objp.ObjPersonDetail = ObjCustomer.OAccount.CtPersonDetail[i];
                        }
                    }
                }
                objp.ShowDialog();
                if (objp.SaveFlag == "Save")
                {
                    if (ObjCustomer.OAccount.CtPersonDetail.Count > 0)
                    {
                        // Runs backwards like the slot-9 loop, so every "10" entry is removed.
                        for (int i = ObjCustomer.OAccount.CtPersonDetail.Count - 1; i >= 0; i--)
                        {
                            if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                            {
                                ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (objp.ClearAllFlag != "T")
                    {
                        ObjCustomer.OAccount.CtPersonDetail.Add(objp.ObjPersonDetail);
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
        /// Same as txtCtPerson3_TextChanged, applied to btnCtPer9 and entries flagged "9".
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
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "9")
                        {
                            if (txtCtPerson9.Text == "")
                            {
                                switch (MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                {
                                    case DialogResult.Yes: ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i); return;
                                    case DialogResult.No: txtCtPerson9.Focus(); return;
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
        /// Same as txtCtPerson3_TextChanged, applied to btnCtPer10 and entries flagged "10".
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
                    for (int i = 0; i < ObjCustomer.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjCustomer.OAccount.CtPersonDetail[i].Flag__PD_Flag == "10")
                        {
                            if (txtCtPerson10.Text == "")
                            {
                                switch (MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                {
                                    case DialogResult.Yes: ObjCustomer.OAccount.CtPersonDetail.RemoveAt(i); return;
                                    case DialogResult.No: txtCtPerson10.Focus(); return;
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

        #region [ Picture ]

        /// <summary>
        /// Loads the chosen image file into pictureBox1 and stretches it to fit. If the dialog is
        /// cancelled, the current picture is kept.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdImg = new OpenFileDialog();
            if (ofdImg.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Image oldImage = pictureBox1.Image;
                // The new bitmap is assigned before the old image is disposed, so the picture box
                // never holds a disposed image.
                pictureBox1.Image = new Bitmap(ofdImg.FileName);
                if (oldImage != null)
                {
                    oldImage.Dispose();
                }
                pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            }
        }

        /// <summary>
        /// Checking the box removes and disposes the picture, so Save_Images writes nothing
        /// afterwards. Unchecking the box does not bring the picture back.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                System.Drawing.Image oldImage = pictureBox1.Image;
                pictureBox1.Image = null;
                if (oldImage != null)
                {
                    oldImage.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes pictureBox1's image as a JPEG in two places: once named by Id and once named by
        /// the account name text. If there is no image, it does nothing. Each target folder is
        /// created if missing, and any existing file is deleted before writing. If any step throws,
        /// the error is logged and the remaining writes are skipped.
        /// </summary>
        public void Save_Images(string Id)
        {
            try
            {
                if (pictureBox1.Image != null)
                {
                    string SavePath = "";
                    // The folder is the base path plus the company code, or the base path alone
                    // when SaveMessgeFlag is "Y", followed by "\Account\". Example: with
                    // ItemImagesPath "Img\", CmpCode "C01", flag "N" and Id "105", the file is
                    // "Img\C01\Account\105.jpeg". With flag "Y" it is "Img\Account\105.jpeg".
                    SavePath = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                    if (Program.oGlobal.SaveMessgeFlag == "Y")
                    {
                        SavePath = Program.oGlobal.ItemImagesPath;
                    }
                    SavePath = SavePath + "\\Account\\";
                    // CHECK FOLDER IS AVAILABLE OR NOT
                    if (Directory.Exists(SavePath) == false)
                    {
                        Directory.CreateDirectory(SavePath);
                    }

                    string FileName = SavePath + Id + ".jpeg";
                    if (File.Exists(FileName))
                    {
                        File.Delete(FileName);
                    }

                    FileStream fs = new FileStream(FileName, FileMode.Create);
                    pictureBox1.Image.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
                    // The first stream is closed before the second copy is written, so its file is
                    // complete on disk by then.
                    fs.Close();
                    fs.Dispose();



                    string SavePath1 = "";
                    // The second copy uses ItemImagesPath1 with the same company-code rule.
                    SavePath1 = Program.oGlobal.ItemImagesPath1 + Program.oGlobal.CmpCode;
                    if (Program.oGlobal.SaveMessgeFlag == "Y")
                    {
                        SavePath1 = Program.oGlobal.ItemImagesPath1;
                    }
                    SavePath1 = SavePath1 + "\\Account\\";
                    // CHECK FOLDER IS AVAILABLE OR NOT
                    if (Directory.Exists(SavePath1) == false)
                    {
                        Directory.CreateDirectory(SavePath1);
                    }

                    string FileName1 = "";
                    // This copy is named from txtAccountName.Text rather than Id. Saving again
                    // after the name has changed creates a new file and leaves the file with the
                    // older name in place.
                    FileName1 = SavePath1 + txtAccountName.Text + ".jpeg";
                    if (File.Exists(FileName1))
                    {
                        File.Delete(FileName1);
                    }

                    FileStream fs1 = new FileStream(FileName1, FileMode.Create);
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

        /// <summary>
        /// Reads cmbBlackList.Text, not the checkbox state. "Yes" writes a fixed remark into
        /// txtRemarks1. Any other value empties that box, which also discards text the user may
        /// have typed there.
        /// </summary>
        private void chkBlackListedCust_CheckedChanged(object sender, EventArgs e)
        {

            if (cmbBlackList.Text == "Yes")
            {
                txtRemarks1.Text = "PARTY CHOR HAI.";
            }
            else
            {
                txtRemarks1.Text = "";
            }
        }

        /// <summary>
        /// Rebuilds the printing address through printingAddress on each change to the district
        /// text.
        /// </summary>
        private void txtDistrict_TextChanged(object sender, EventArgs e)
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
        /// Entering the transport list stores the transport group in Program.GrpFocusId and sets
        /// FormTypeFlag to "A". Both values are static on Program, so they remain set after this
        /// handler returns.
        /// </summary>
        private void alstTransport_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpTransport;
            Program.FormTypeFlag = "A";
        }

        /// <summary>
        /// Sets only FormTypeFlag, to "B". GrpFocusId keeps whatever value it had before.
        /// </summary>
        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        #region [  Fill Combo  ]



        /// <summary>
        /// Refills cmbSubUnderGroup with the sub-groups ("SG") under the customer group. The "-"
        /// placeholder with id 0 is added first, so index 0 exists even when the read returns no
        /// groups. Each group follows as name, id and account type.
        /// </summary>
        public void Fill_SubGroupCombo()
        {
            try
            {
                List<ABM6_Account.AccountGroup> Objag = new List<ABM6_Account.AccountGroup>();
                Objag = Program.ObjAccountDL.ReadAllUnderGroup("-", "", "SG", Program.oGlobal.GrpCustomer.ToString());
                cmbSubUnderGroup.Items.Clear();
                cmbSubUnderGroup.Items.Add(new AmisysItem("-", 0, "", 0));
                if (Objag.Count > 0)
                {
                    for (int i = 0; i < Objag.Count; i++)
                    {
                        cmbSubUnderGroup.Items.Add(new AmisysItem(Objag[i].Name__AM_AccName.ToString(), Objag[i].Id__AM_AccId, Objag[i].AccType__AM_AccType, 0));
                    }
                }
                // Index 0 is always the placeholder, so the combo box starts at "-" after every
                // refill.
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

        /// <summary>
        /// Copies the selected state into two boxes. The code is SelId padded to two digits, so 7
        /// gives "07" and 27 gives "27". For the name, if SelText contains '-', the first three
        /// characters are dropped, so "07-Name" gives "Name". Otherwise the whole text is used.
        /// </summary>
        private void alstState_SelIndexChanged()
        {

            txtGStateCode.Text = alstState.SelId.ToString("00");

            #region State County fill

            if (alstState.SelText.Contains("-"))
            {
                txtState.Text = alstState.SelText.ToString().Substring(3);
            }
            else
            {
                txtState.Text = alstState.SelText.ToString();
            }

            #endregion
        }

        /// <summary>
        /// Sets up the state drop list before it opens. It sits 140 by 200 at its own Y, with X
        /// shifted by the left edge of gbWork.
        /// </summary>
        private void alstState_ShowList()
        {
            #region State

            //Show List
            alstState.X_Axis = gbWork.Left + alstState.Location.X;
            alstState.Y_Axis = alstState.Location.Y;
            alstState.W_Width = 140;
            alstState.H_Height = 200;

            //Read All State From Data Base
            DataTable dtState = new DataTable();
            // Loads all states into a new DataTable through the ref argument.
            Program.ObjAccountDL.ReadAll_State(ref dtState);
            // Only the INI value "T" under Common/StateWithCode selects the StateNameCode column.
            // Any other value shows S_Name.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "StateWithCode", "F") == "T")
            {
                alstState.DisplayMember = "StateNameCode";
            }
            else
            {
                alstState.DisplayMember = "S_Name";
            }
            alstState.ValueMember = "S_Id";

            // The table is assigned last, once DisplayMember and ValueMember are already set.
            alstState.dt = dtState;
            #endregion
        }

        /// <summary>
        /// When focus leaves a non-empty name box, the name is normalised with MyString.txtTb and
        /// checked with IsDuplicate_AccountName, which also fills DeleteFlag through ref. The
        /// warning appears only when DeleteFlag is "F" and the check returns true. Focus is then
        /// sent back to the box. An empty name skips the check.
        /// </summary>
        private void txtAccountName_Leave(object sender, EventArgs e)
        {
            bool _DFlag = true;
            string strCustName = "";
            if (txtAccountName.Text != "")
            {
                strCustName = MyString.txtTb(txtAccountName.Text.ToString());
                _DFlag = Program.ObjAccountDL.IsDuplicate_AccountName(strCustName, CustId, "", 0, ref DeleteFlag);
                if (DeleteFlag == "F")
                {
                    if (_DFlag == true)
                    {
                        MessageBox.Show("Account Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtAccountName.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Same decimal filter as txtCommRate_KeyPress, applied to the RD rate box, but without the
        /// exception handler.
        /// </summary>
        private void txtRDRate_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (txtRDRate.Text.Contains('.'))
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

        /// <summary>
        /// Opens the agent form modally for the agent group. FormTypeFlag is set to "C" only after
        /// that form closes.
        /// </summary>
        private void btnTransaction_Click(object sender, EventArgs e)
        {
            frmAgentNew objAccount = new frmAgentNew();
            objAccount.GrpNo = Program.oGlobal.GrpAgent;
            objAccount.ShowDialog();
            Program.FormTypeFlag = "C";
        }

        /// <summary>
        /// Any key pressed in the box opens the keyword list for group 9 instead of typing into the
        /// box. A letter key A–Z (KeyValue 65–90) seeds the list's InputText with the key name, so
        /// pressing M passes "M". Other keys leave InputText unset.
        /// </summary>
        private void txtChithiday_KeyDown(object sender, KeyEventArgs e)
        {
            ShowDialogflag = true;
            ABM_6.MDI.frmList objList = new MDI.frmList();
            objList.strKeyCode = "Days"; objList.intKeyNo = 9;
            if ((e.KeyValue >= 65 && e.KeyValue <= 90))
            {
                objList.InputText = e.KeyCode.ToString();
            }
            #region Inner
            List<ABM6_Item.Keyword> OKeyword;
            OKeyword = new List<ABM6_Item.Keyword>();
            // Each keyword becomes a list item that pairs its KeyValue text with its GrpNo.
            OKeyword = Program.ObjKeywordDL.FillList(9);
            List<AmisysItem> Myitems = new List<AmisysItem>();
            for (int i = 0; i < OKeyword.Count; i++)
            {
                Myitems.Add(new AmisysItem(OKeyword[i].KeyValue__Z_KeyValue, OKeyword[i].GrpNo__Z_GrpNo));
            }
            objList.Myitems = Myitems;
            #endregion
            // The list opens 75 pixels right of and 40 pixels below the top-left of gbWork, at a
            // size of 300 by 350.
            objList.X_Axis = gbWork.Location.X + 75;
            objList.Y_Axis = gbWork.Location.Y + 40;
            objList.W_Width = 300;
            objList.H_Height = 350;
            objList.ShowDialog();
            // SelItem is read after the modal list has closed. Its text replaces the box's
            // content, and TAB is then sent so focus moves to the next control.
            AmisysItem SelItem = objList.SelItem;
            txtChithiday.Text = SelItem.Text;
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Same as txtChithiday_KeyDown, also using keyword group 9, but the list opens 30 pixels
        /// lower (Y offset 70).
        /// </summary>
        private void txtPaymentDay_KeyDown(object sender, KeyEventArgs e)
        {
            ShowDialogflag = true;
            ABM_6.MDI.frmList objList = new MDI.frmList();
            objList.strKeyCode = "Days"; objList.intKeyNo = 9;
            if ((e.KeyValue >= 65 && e.KeyValue <= 90))
            {
                objList.InputText = e.KeyCode.ToString();
            }
            #region Inner
            List<ABM6_Item.Keyword> OKeyword;
            OKeyword = new List<ABM6_Item.Keyword>();
            OKeyword = Program.ObjKeywordDL.FillList(9);
            List<AmisysItem> Myitems = new List<AmisysItem>();
            for (int i = 0; i < OKeyword.Count; i++)
            {
                Myitems.Add(new AmisysItem(OKeyword[i].KeyValue__Z_KeyValue, OKeyword[i].GrpNo__Z_GrpNo));
            }
            objList.Myitems = Myitems;
            #endregion
            objList.X_Axis = gbWork.Location.X + 75;
            objList.Y_Axis = gbWork.Location.Y + 70;
            objList.W_Width = 300;
            objList.H_Height = 350;
            objList.ShowDialog();
            AmisysItem SelItem = objList.SelItem;
            txtPaymentDay.Text = SelItem.Text;
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Same list flow using keyword group 666, taken from intKeyNo. The list opens 10 pixels up
        /// and left of the text box's position within gbWork.
        /// </summary>
        private void txtAccSubType_KeyDown(object sender, KeyEventArgs e)
        {
            ShowDialogflag = true;
            ABM_6.MDI.frmList objList = new MDI.frmList();
            objList.strKeyCode = "SubType"; objList.intKeyNo = 666;
            if ((e.KeyValue >= 65 && e.KeyValue <= 90))
            {
                objList.InputText = e.KeyCode.ToString();
            }
            #region Inner
            List<ABM6_Item.Keyword> OKeyword;
            OKeyword = new List<ABM6_Item.Keyword>();
            OKeyword = Program.ObjKeywordDL.FillList(objList.intKeyNo);
            List<AmisysItem> Myitems = new List<AmisysItem>();
            for (int i = 0; i < OKeyword.Count; i++)
            {
                Myitems.Add(new AmisysItem(OKeyword[i].KeyValue__Z_KeyValue, OKeyword[i].GrpNo__Z_GrpNo));
            }
            objList.Myitems = Myitems;
            #endregion
            objList.X_Axis = gbWork.Location.X + txtAccSubType.Location.X - 10;
            objList.Y_Axis = gbWork.Location.Y + txtAccSubType.Location.Y - 10;
            objList.W_Width = 300;
            objList.H_Height = 350;
            objList.ShowDialog();
            AmisysItem SelItem = objList.SelItem;
            txtAccSubType.Text = SelItem.Text;
            SendKeys.Send("{TAB}");
        }

        private void label66_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the selected transport name, cutting any name longer than 45 characters to its
        /// first 44. Example: a 50-character name becomes 44 characters, while a 45-character name
        /// is kept whole.
        /// </summary>
        private void alstTransport_SelIndexChanged()
        {
            if (alstTransport.SelText.Length > 45)
            {
                txtTransport.Text = alstTransport.SelText.Substring(0, 44);
            }
            else
            {
                txtTransport.Text = alstTransport.SelText;
            }
        }


    }
}
