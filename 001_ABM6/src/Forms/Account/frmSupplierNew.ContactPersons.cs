/*
 * Drives several helpers on the supplier form: lookup pop-ups for the transport list, bank name
 * and branch name, key filters that keep two rate boxes numeric, group and sign selection, and
 * editing of eight contact-person slots. Bank and branch key presses open a modal list dialog
 * filled from keyword lists, copy the chosen text back and tab on. Each contact button opens a
 * person-detail dialog seeded with the entry whose Flag__PD_Flag equals its slot string "1" to
 * "8". On save, that slot's entries in ObjSuplier.OAccount.CtPersonDetail are replaced, unless the
 * dialog reports a clear-all. ShowDialogflag is raised before each pop-up here and lowered only
 * when the form starts closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Account;
using ABM6_Utilites;
using ABM_6.Properties;
namespace ABM_6.Forms.Account
{
    public partial class frmSupplierNew : Form
    {
        /// <summary>
        /// Sets the alstTransport pop-up to a fixed box, left 630 and top 100, 300 wide and 350
        /// high, then loads it with the accounts under the transport group number that
        /// Program.oGlobal holds.
        /// </summary>
        private void alstTransport_ShowList()
        {
            try
            {
                // The flag is raised before every pop-up in this file and is cleared only in
                // frmSupplierNew_FormClosing, so it stays true for the rest of the form's life
                // once any pop-up has run.
                ShowDialogflag = true;
                alstTransport.X_Axis = 630;
                alstTransport.Y_Axis = 100;
                alstTransport.W_Width = 300;
                alstTransport.H_Height = 350;
                // GetAccountListByGroupNo takes the group number as a string, so the numeric
                // GrpTransport is converted with ToString before the call.
                alstTransport.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpTransport.ToString());
            }
            catch (Exception exc)
            {
                // Every handler in this file reports failures the same way: one text of the form
                // "Err ~ formName ~ methodName() : message Source : source" is shown in a message
                // box and then written to the exception log, and the handler returns without
                // rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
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
            // Only the exact texts "No" and "Yes" change the TDS percent box and its label. Any
            // other combo text leaves their visibility as it was, and the comparison is
            // case-sensitive.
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

        /// <summary>
        /// Opens a modal keyword list for the bank name on any key press in the box and copies the
        /// picked entry's Text into txtBankName. Keys A to Z, with key values 65 to 90, also pass
        /// their key name to the dialog as InputText. Other keys, such as digits or arrows, open
        /// the dialog with no InputText set.
        /// </summary>
        private void txtBankName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                ABM_6.MDI.frmList objList = new MDI.frmList();
                Weldano.AmisysItem o;
                objList.strKeyCode = "BankName";
                // intKeyNo and the FillList argument below carry the same value, 22. If one is
                // changed, the other has to change with it, or the dialog gets items from one
                // keyword list and a key number from another.
                objList.intKeyNo = 22;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> LstGrpsDL = new List<Keyword>();
                LstGrpsDL = Program.ObjKeywordDL.FillList(22);
                List<Weldano.AmisysItem> LstGrps = new List<Weldano.AmisysItem>();
                // Converts each Keyword into a list item holding its KeyValue text and its GrpNo,
                // in the order FillList returned them. An empty keyword list gives the dialog an
                // empty Myitems.
                for (int i = 0; i < LstGrpsDL.Count; i++)
                {
                    LstGrps.Add(new Weldano.AmisysItem(LstGrpsDL[i].KeyValue__Z_KeyValue, LstGrpsDL[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = LstGrps;
                // The dialog is placed relative to the gbWork group box. For example, with gbWork
                // at (10, 200) the dialog opens at (645, 120). The branch lookup uses an offset of
                // -55 instead of -80, so it opens 25 pixels lower.
                objList.X_Axis = gbWork.Location.X + 635;
                objList.Y_Axis = gbWork.Location.Y - 80;
                objList.W_Width = 300;
                objList.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has picked or dismissed.
                objList.ShowDialog();
                o = objList.SelItem;
                txtBankName.Text = o.Text;
                // Sending TAB moves focus to the next control in tab order once the text is filled
                // in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as the bank name lookup, but with key code "Branch" and keyword list 13, and
        /// the result goes into txtBranchName. The dialog opens at gbWork's X plus 635 and Y minus
        /// 55.
        /// </summary>
        private void txtBranchName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                ABM_6.MDI.frmList objList = new MDI.frmList();
                Weldano.AmisysItem o;
                objList.strKeyCode = "Branch";
                objList.intKeyNo = 13;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> LstGrpsDL = new List<Keyword>();
                LstGrpsDL = Program.ObjKeywordDL.FillList(13);
                List<Weldano.AmisysItem> LstGrps = new List<Weldano.AmisysItem>();
                for (int i = 0; i < LstGrpsDL.Count; i++)
                {
                    LstGrps.Add(new Weldano.AmisysItem(LstGrpsDL[i].KeyValue__Z_KeyValue, LstGrpsDL[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = LstGrps;
                objList.X_Axis = gbWork.Location.X + 635;
                objList.Y_Axis = gbWork.Location.Y - 55;
                objList.W_Width = 300;
                objList.H_Height = 350;
                objList.ShowDialog();
                o = objList.SelItem;
                txtBranchName.Text = o.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }

        private void alstSupplierAgent_SelIndexChanged()
        {

        }

        private void alstParty_SelIndexChanged()
        {

        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        private void txtRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Chooses the balance sign from the selected group's Text2 and then refills the sub-group
        /// combo. The letters "A" or "I" give "D", and any other value, null included, gives "C".
        /// The sign is set before Fill_SubGroupCombo runs. If no item is selected, a is null,
        /// reading Text2 throws, and the catch reports the error, so the sub-group fill is skipped.
        /// </summary>
        private void cmbUnderGrp_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                Weldano.AmisysItem a = (Weldano.AmisysItem)cmbUnderGrp.SelectedItem;

                string DR = a.Text2;
                if (DR == "A" || DR == "I")
                {
                    cmbSign.Text = "D";
                }
                else
                {
                    cmbSign.Text = "C";


                }

                Fill_SubGroupCombo();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads cmbUnderGrp with the groups returned for the four group ids supplier, worker,
        /// supplier expense and transport. It then shows the supplier group as the initial choice.
        /// </summary>
        public void Fill_GroupCombo()
        {
            try
            {
                // The exclude list is empty and the include list is a comma-separated string of
                // the four ids. For example, ids 12, 15, 18 and 20 give "12,15,18,20". The "G"
                // argument is passed through to ReadAllUnderGroup unchanged.
                string ExcludeString = "";
                List<AccountGroup> objGroups = new List<AccountGroup>();
                string IncludeString = Program.oGlobal.GrpSupplier.ToString() + "," + Program.oGlobal.GrpWorker.ToString() + "," + Program.oGlobal.GrpSupplierExpense.ToString() + "," + Program.oGlobal.GrpTransport.ToString();
                objGroups = Program.ObjAccountDL.ReadAllUnderGroup(ExcludeString, IncludeString, "G", "");

                cmbUnderGrp.Items.Clear();
                // i starts at 0, so if no group has the supplier id, the first item is shown. If
                // several match, the last matching index wins.
                int i = 0;
                if (objGroups.Count > 0)
                {
                    for (int j = 0; j < objGroups.Count; j++)
                    {
                        if (objGroups[j].Id__AM_AccId == Program.oGlobal.GrpSupplier)
                        {
                            i = j;
                        }


                        // Each item carries the group name as its display text, the account id,
                        // the account type and 0. cmbUnderGrp_SelectedIndexChanged later reads
                        // Text2 from the selected item to pick the sign.
                        cmbUnderGrp.Items.Add(new Weldano.AmisysItem(objGroups[j].Name__AM_AccName.ToString(), objGroups[j].Id__AM_AccId, objGroups[j].AccType__AM_AccType, 0));
                    }
                }
                // When ReadAllUnderGroup returns no groups, the combo is empty and Items[0] throws
                // ArgumentOutOfRangeException. The catch then reports it and the combo is left
                // with no text.
                cmbUnderGrp.Text = cmbUnderGrp.Items[i].ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through only the digits 0 to 9 (character codes 48 to 57), backspace (8), and a
        /// single decimal point. Setting Handled to true drops the key before it reaches the box.
        /// </summary>
        private void txtDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The dot is accepted only while the current text has none. For example, typing
                // "." after "12" gives "12.", but a second "." after "12.5" is refused. The check
                // looks at the whole text, so pasting, which skips KeyPress, is not filtered here.
                if (txtDiscount.Text.Contains('.'))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Edits contact slot "1". The matching entry, if any, is handed to frmPersonDetail. If the
        /// dialog ends with SaveFlag "Save", the old slot-1 entries are dropped from CtPersonDetail
        /// and the dialog's ObjPersonDetail is appended. Closing the dialog any other way leaves
        /// the list untouched.
        /// </summary>
        private void btnCtPer1_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frm = new frmPersonDetail();
                frm.CtFlag = "1";

                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {

                    // When more than one entry carries flag "1", the loop keeps overwriting, so
                    // the dialog is given the last one. When none does, ObjPersonDetail keeps
                    // whatever frmPersonDetail sets up itself.
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                        {
                            frm.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                frm.ShowDialog();

                if (frm.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {

                        // The slot's existing entries are removed before the new detail is
                        // appended, so a save replaces the slot's entry instead of adding beside
                        // it. Because of the append, the saved slot ends up at the end of the
                        // list.
                        for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "1")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    // A ClearAllFlag of "T" means the slot is only removed: nothing is appended,
                    // so the slot is empty after the save.
                    if (frm.ClearAllFlag != "T") ObjSuplier.OAccount.CtPersonDetail.Add(frm.ObjPersonDetail);
                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as btnCtPer1_Click for contact slot "2". The dialog gets CtFlag "2", and only
        /// entries whose Flag__PD_Flag is "2" are read or replaced.
        /// </summary>
        private void btnCtPer2_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frm = new frmPersonDetail();
                frm.CtFlag = "2";

                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {

                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                        {
                            frm.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                frm.ShowDialog();

                if (frm.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {

                        for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (frm.ClearAllFlag != "T")
                        ObjSuplier.OAccount.CtPersonDetail.Add(frm.ObjPersonDetail);
                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as btnCtPer1_Click for contact slot "3", matching and replacing only entries
        /// flagged "3".
        /// </summary>
        private void btnCtPer3_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frm = new frmPersonDetail();
                frm.CtFlag = "3";

                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {

                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {
                            frm.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                frm.ShowDialog();

                if (frm.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {

                        for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (frm.ClearAllFlag != "T")
                        ObjSuplier.OAccount.CtPersonDetail.Add(frm.ObjPersonDetail);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ties the slot-2 button to the name box. Any text enables btnCtPer2. An empty box
        /// disables it and, if a slot-2 entry exists, asks whether to delete that detail.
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
                    // The method returns right after the first slot-2 entry is handled, so one
                    // clear shows at most one prompt. Yes removes that entry. No puts focus back
                    // on the name box but leaves it empty and the button disabled.
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "2")
                        {
                            if (txtCtPerson2.Text == "")
                            {
                                // TextChanged also fires when code sets Text, so clearing the box
                                // from code raises the same prompt whenever a slot-2 entry exists.
                                var result = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (result)
                                {
                                    case DialogResult.Yes:
                                        ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same behaviour as txtCtPerson2_TextChanged, applied to the slot-3 name box, btnCtPer3
        /// and entries flagged "3".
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
                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "3")
                        {
                            if (txtCtPerson3.Text == "")
                            {
                                var result = MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                switch (result)
                                {
                                    case DialogResult.Yes:
                                        ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lowers the pop-up flag that the lookup handlers raise, once the form begins to close.
        /// </summary>
        private void frmSupplierNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            ShowDialogflag = false;
        }

        /// <summary>
        /// Replaces the shared Program.frmZSuppLierNew reference with a new instance, so after this
        /// form closes that field refers to a fresh form.
        /// </summary>
        private void frmSupplierNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.frmZSuppLierNew = new frmSupplierNew();
        }

        /// <summary>
        /// Same flow as btnCtPer1_Click for contact slot "4": the dialog is seeded with the last
        /// entry flagged "4", and on save that slot is replaced unless clear-all was chosen.
        /// </summary>
        private void btnCtPer4_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frm = new frmPersonDetail();
                frm.CtFlag = "4";

                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {

                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "4")
                        {
                            frm.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                frm.ShowDialog();

                if (frm.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {

                        for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "4")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (frm.ClearAllFlag != "T")
                        ObjSuplier.OAccount.CtPersonDetail.Add(frm.ObjPersonDetail);
                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same digit, backspace and single-dot filter as txtDiscount_KeyPress, applied to the
        /// commission rate box. For example, "7.5" can be typed, but "7.5." cannot.
        /// </summary>
        private void txtCommRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as btnCtPer1_Click for contact slot "5", reading and replacing only entries
        /// flagged "5".
        /// </summary>
        private void btnCtPer5_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frm = new frmPersonDetail();
                frm.CtFlag = "5";

                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {

                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "5")
                        {
                            frm.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                frm.ShowDialog();

                if (frm.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {

                        for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "5")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (frm.ClearAllFlag != "T")
                        ObjSuplier.OAccount.CtPersonDetail.Add(frm.ObjPersonDetail);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as btnCtPer1_Click for contact slot "6", reading and replacing only entries
        /// flagged "6".
        /// </summary>
        private void btnCtPer6_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frm = new frmPersonDetail();
                frm.CtFlag = "6";

                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {

                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "6")
                        {
                            frm.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                frm.ShowDialog();

                if (frm.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {

                        for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "6")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (frm.ClearAllFlag != "T")
                        ObjSuplier.OAccount.CtPersonDetail.Add(frm.ObjPersonDetail);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as btnCtPer1_Click for contact slot "7", reading and replacing only entries
        /// flagged "7".
        /// </summary>
        private void btnCtPer7_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frm = new frmPersonDetail();
                frm.CtFlag = "7";

                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {

                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "7")
                        {
                            frm.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                frm.ShowDialog();

                if (frm.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {

                        for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "7")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (frm.ClearAllFlag != "T")
                        ObjSuplier.OAccount.CtPersonDetail.Add(frm.ObjPersonDetail);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as btnCtPer1_Click for contact slot "8", the last button-driven slot. Only
        /// entries flagged "8" are read or replaced.
        /// </summary>
        private void btnCtPer8_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail frm = new frmPersonDetail();
                frm.CtFlag = "8";

                if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                {

                    for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                    {
                        if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "8")
                        {
                            frm.ObjPersonDetail = ObjSuplier.OAccount.CtPersonDetail[i];
                        }
                    }
                }

                frm.ShowDialog();

                if (frm.SaveFlag == "Save")
                {
                    if (ObjSuplier.OAccount.CtPersonDetail.Count > 0)
                    {

                        for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                        {
                            if (ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag == "8")
                            {
                                ObjSuplier.OAccount.CtPersonDetail.RemoveAt(i);
                            }
                        }
                    }
                    if (frm.ClearAllFlag != "T")
                        ObjSuplier.OAccount.CtPersonDetail.Add(frm.ObjPersonDetail);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPymtTerms_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
