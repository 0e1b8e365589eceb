/*
 * Handles the contact-person slots 5 to 10, the group, state, party, customer and transport pick
 * lists, the invoice rate type, the pincode distance lookup and the GSTIN lookup for the agent
 * account form. The contact-person handlers share one list, ObjAgent.OAccount.CtPersonDetail, in
 * which each entry belongs to a slot through its Flag__PD_Flag string. Each slot button edits its
 * entry through a modal frmPersonDetail dialog and then swaps the entry in the list. Each text box
 * clears its slot's entry once the user confirms. Most handlers catch exceptions the same way:
 * they build LogMessage from the form name, method name, message and source, show it in a message
 * box and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Weldano;
using ObbeNix;
using LorraTor;
using ABM6_Account;
using IxveRix;
using ABM6_Reports;


namespace ABM_6.Forms.Account
{
    public partial class frmAgentNew : Form
    {
        /// <summary>
        /// Edits the contact person for slot "5". Any entry whose flag is "5" is handed to the
        /// dialog. If several match, the last one wins, because the loop keeps overwriting
        /// ObjPersonDetail. If none match, ObjPersonDetail is not set here. The list changes only
        /// when the dialog returns with SaveFlag "Save". Closing it any other way leaves the list
        /// as it was.
        /// </summary>
        private void btnCtPer5_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail OFormPersonDetail = new frmPersonDetail();
                OFormPersonDetail.CtFlag = "5";
                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "5")
                        {
                            OFormPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[a];
                        }
                    }
                }
                // ShowDialog blocks until the dialog closes, so SaveFlag, ClearAllFlag and
                // ObjPersonDetail are read only after the user has finished.
                OFormPersonDetail.ShowDialog();
                if (OFormPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        // Every entry with flag "5" is removed before the new one goes in, so the
                        // slot holds at most one entry afterwards. RemoveAt shifts the later items
                        // down, and a-- makes the loop look at the same index again. For example,
                        // flags [5,6,5]: index 0 is removed, giving [6,5], then a becomes -1 and
                        // then 0, which checks "6", and index 1 then removes the second "5".
                        for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "5")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(a);
                                a--;
                            }
                        }
                    }
                    // ClearAllFlag "T" means the slot is only emptied. Any other value puts the
                    // dialog's ObjPersonDetail back into the list under this slot.
                    if (OFormPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(OFormPersonDetail.ObjPersonDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                // The same log-and-show block appears in most handlers below.
                // GetCurrentMethod().Name puts the handler's own name into the message, so each
                // log line shows which handler failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same select, edit and replace flow as slot "5", with flag "6" for both the
        /// lookup and the removal.
        /// </summary>
        private void btnCtPer6_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail OFormPersonDetail = new frmPersonDetail();
                OFormPersonDetail.CtFlag = "6";

                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "6")
                        {
                            OFormPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[a];
                        }
                    }
                }

                OFormPersonDetail.ShowDialog();

                if (OFormPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "6")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(a);
                                a--;
                            }
                        }
                    }
                    if (OFormPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(OFormPersonDetail.ObjPersonDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same flow for slot "7". CtFlag tells the dialog which slot it is editing, and
        /// the same string is used to find and remove entries in the list.
        /// </summary>
        private void btnCtPer7_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail OFormPersonDetail = new frmPersonDetail();
                OFormPersonDetail.CtFlag = "7";
                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "7")
                        {
                            OFormPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[a];
                        }
                    }
                }
                OFormPersonDetail.ShowDialog();
                if (OFormPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "7")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(a);
                                a--;
                            }
                        }
                    }
                    if (OFormPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(OFormPersonDetail.ObjPersonDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same flow for slot "8". Because the removal loop runs before Add, the new entry
        /// always ends up at the end of CtPersonDetail, not at its old position.
        /// </summary>
        private void btnCtPer8_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail OFormPersonDetail = new frmPersonDetail();
                OFormPersonDetail.CtFlag = "8";

                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "8")
                        {
                            OFormPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[a];
                        }
                    }
                }

                OFormPersonDetail.ShowDialog();

                if (OFormPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "8")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(a);
                                a--;
                            }
                        }
                    }
                    if (OFormPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(OFormPersonDetail.ObjPersonDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same flow for slot "9". This button is enabled and disabled by
        /// txtCtPerson9_TextChanged, so it can only be clicked while that text box holds text.
        /// </summary>
        private void btnCtPer9_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail OFormPersonDetail = new frmPersonDetail();
                OFormPersonDetail.CtFlag = "9";

                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "9")
                        {
                            OFormPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[a];
                        }
                    }
                }

                OFormPersonDetail.ShowDialog();

                if (OFormPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "9")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(a);
                                a--;
                            }
                        }
                    }
                    if (OFormPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(OFormPersonDetail.ObjPersonDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same flow for slot "10". The flag is compared as the whole string "10", so slot
        /// "1" entries never match it.
        /// </summary>
        private void btnCtPer10_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail OFormPersonDetail = new frmPersonDetail();
                OFormPersonDetail.CtFlag = "10";

                if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                {
                    for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "10")
                        {
                            OFormPersonDetail.ObjPersonDetail = ObjAgent.OAccount.CtPersonDetail[a];
                        }
                    }
                }

                OFormPersonDetail.ShowDialog();

                if (OFormPersonDetail.SaveFlag == "Save")
                {
                    if (ObjAgent.OAccount.CtPersonDetail.Count > 0)
                    {
                        for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                        {
                            if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "10")
                            {
                                ObjAgent.OAccount.CtPersonDetail.RemoveAt(a);
                                a--;
                            }
                        }
                    }
                    if (OFormPersonDetail.ClearAllFlag != "T")
                    {
                        ObjAgent.OAccount.CtPersonDetail.Add(OFormPersonDetail.ObjPersonDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the slot "9" button usable only while its name box has text. When the box is
        /// emptied, the handler looks for an entry with flag "9" and asks whether to delete it.
        /// Both answers return at once, so only the first matching entry is ever considered. If no
        /// entry exists, nothing is asked.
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
                    for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "9")
                        {
                            if (txtCtPerson9.Text == "")
                            {
                                // The Yes/No message box blocks while it is open. Both of its
                                // cases leave the method, so the loop index is not used again
                                // after a RemoveAt.
                                switch (System.Windows.Forms.MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning))
                                {
                                    case System.Windows.Forms.DialogResult.Yes:
                                        ObjAgent.OAccount.CtPersonDetail.RemoveAt(a);
                                        return;
                                    case System.Windows.Forms.DialogResult.No:
                                        // Choosing No keeps the entry and moves focus back to the
                                        // empty box, so the user can type the name again.
                                        txtCtPerson9.Focus();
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same for slot "10": text enables btnCtPer10, and an empty box disables it and
        /// offers to delete the first entry with flag "10".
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
                    for (int a = 0; a < ObjAgent.OAccount.CtPersonDetail.Count; a++)
                    {
                        if (ObjAgent.OAccount.CtPersonDetail[a].Flag__PD_Flag == "10")
                        {
                            if (txtCtPerson10.Text == "")
                            {
                                switch (System.Windows.Forms.MessageBox.Show("Are You Sure Want To delete Personal Detail", "Message", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning))
                                {
                                    case System.Windows.Forms.DialogResult.Yes:
                                        ObjAgent.OAccount.CtPersonDetail.RemoveAt(a);
                                        return;
                                    case System.Windows.Forms.DialogResult.No:
                                        txtCtPerson10.Focus();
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checking the box overwrites txtRemarks1 with a fixed remark. Unchecking it empties
        /// txtRemarks1 completely, including any text the user added after checking. There is no
        /// try/catch in this handler.
        /// </summary>
        private void chkBlackListedCust_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBlackListedCust.Checked == true)
            {
                txtRemarks1.Text = "PARTY CHOR HAI.";
            }
            else
            {
                txtRemarks1.Text = "";
            }
        }
              
        /// <summary>
        /// Calls printingAddress on every change to the district text. This includes the change
        /// made by the GSTIN lookup when it fills txtDistrict.
        /// </summary>
        private void txtDistrict_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.printingAddress();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the sub-group list whenever the parent group changes, so the two combos stay in
        /// step.
        /// </summary>
        private void cmbUnderGrp_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_SubGroupCombo();
        }

        /// <summary>
        /// Fills cmbSubUnderGroup with the sub-groups of the group selected in cmbUnderGrp. The "-"
        /// placeholder always goes first. If cmbUnderGrp has no selected item, the cast throws, and
        /// the catch block reports the error.
        /// </summary>
        public void Fill_SubGroupCombo()
        {
            try
            {
                List<ABM6_Account.AccountGroup> LstUnderGroup = new List<ABM6_Account.AccountGroup>();

                // The "SG" argument and the selected group's Value are passed to the data layer to
                // pick which groups are returned.
                LstUnderGroup = Program.ObjAccountDL.ReadAllUnderGroup("-", "", "SG", ((Weldano.AmisysItem)cmbUnderGrp.SelectedItem).Value.ToString());

                cmbSubUnderGroup.Items.Clear();
                // The placeholder "-" with value 0 stays at index 0 even when no sub-groups come
                // back. This is why Items[0] below always exists.
                Weldano.AmisysItem OItem = new AmisysItem("-", 0, "", 0);
                cmbSubUnderGroup.Items.Add(OItem);

                if (LstUnderGroup.Count > 0)
                {
                    for (int a = 0; a < LstUnderGroup.Count; a++)
                    {
                        cmbSubUnderGroup.Items.Add(new AmisysItem(LstUnderGroup[a].Name__AM_AccName.ToString(), Convert.ToInt64(LstUnderGroup[a].Id__AM_AccId), LstUnderGroup[a].AccType__AM_AccType, 0));
                    }
                }
                // Resets the visible text to the placeholder, so a sub-group chosen for the old
                // parent group is not shown after the parent changes.
                cmbSubUnderGroup.Text = cmbSubUnderGroup.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the party pick list before it opens. It sets ShowDialogflag, places the list 620
        /// to the right of and 40 below the gbWork group box's top-left corner at 300 by 350, and
        /// loads the main-party accounts read for the agent group.
        /// </summary>
        private void alstParty_ShowList()
        {
            try
            {
                ShowDialogflag = true;
                alstParty.X_Axis = gbWork.Location.X + 620;
                alstParty.Y_Axis = gbWork.Location.Y + 40;
                alstParty.W_Width = 300;
                alstParty.H_Height = 350;

                List<ABM6_Account.Account> LstAcc = new List<ABM6_Account.Account>();
                // Items are cleared before each fill, so opening the list again does not add the
                // same accounts twice.
                LstAcc = Program.ObjAccountDL.ReadMainPartyAccount(Program.oGlobal.GrpAgent.ToString());
                alstParty.Items.Clear();

                for (int a = 0; a < LstAcc.Count; a++)
                {
                    alstParty.Items.Add(new Weldano.AmisysItem(LstAcc[a].Name__AM_AccName, LstAcc[a].Id__AM_AccId));
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the Is-party combo reads "Y", the party pick list is disabled and its selection
        /// cleared. Any other value enables it again.
        /// </summary>
        private void cmboIsparty_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmboIsparty.Text == "Y")
            {
                alstParty.Enabled = false;
                alstParty.Clear();
            }
            else
            {
                alstParty.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the picked state into the form. The state id is formatted with two digits, so 7
        /// becomes "07". If the display text contains "-", its first three characters are dropped.
        /// For example, "07-ABC" becomes "ABC", which fits the name-with-code display chosen in
        /// alstState_ShowList.
        /// </summary>
        private void alstState_SelIndexChanged()
        {
            txtGStateCode.Text = alstState.SelId.ToString("00");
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
        /// Positions the state pick list over its own location, shifted by gbWork's left edge, at
        /// 140 by 200. It then binds the list to the state table read from the data layer, with
        /// S_Id as the value.
        /// </summary>
        private void alstState_ShowList()
        {

            alstState.X_Axis = gbWork.Left + alstState.Location.X;
            alstState.Y_Axis = alstState.Location.Y;
            alstState.W_Width = 140;
            alstState.H_Height = 200;
            DataTable dt = new DataTable();

            Program.ObjAccountDL.ReadAll_State(ref dt);
            // The company INI key Common/StateWithCode defaults to "F". Only "T" switches the
            // display to the StateNameCode column. Any other value shows the plain S_Name column.
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "StateWithCode", "F") == "T")
            {
                alstState.DisplayMember = "StateNameCode";
            }
            else
            {
                alstState.DisplayMember = "S_Name";
            }
            alstState.ValueMember = "S_Id";
            alstState.dt = dt;
        }

        private void cmbSubUnderGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Warns when the account name is already taken. The check runs only for non-empty text and
        /// passes AgentId. DeleteFlag is passed by reference and set by the call.
        /// </summary>
        private void txtAccountName_Leave(object sender, EventArgs e)
        {
            if (txtAccountName.Text != "")
            {
                bool BlRes = Program.ObjAccountDL.IsDuplicate_AccountName(txtAccountName.Text, AgentId, "",0, ref DeleteFlag);
                // The warning is shown only when DeleteFlag comes back "F" and a duplicate was
                // found. Focus then goes back to the name box. In every other case leaving the box
                // does nothing.
                if (DeleteFlag == "F")
                {
                    if (BlRes)
                    {
                        System.Windows.Forms.MessageBox.Show("Account Name Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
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

        /// <summary>
        /// Opens the new-customer form modally. Program.FormTypeFlag is set to "C" only after that
        /// form has closed.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            frmCustomerNew frm = new frmCustomerNew();
            frm.ShowDialog();
            Program.FormTypeFlag = "C";
        }

        /// <summary>
        /// Loads the customer group's accounts into the customer pick list, placed 620 to the right
        /// of and 60 below gbWork's top-left corner. It then preselects the item whose Value equals
        /// GrpHaste. If several items match, the last one wins, and if none match, no item is
        /// preselected.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                ShowDialogflag = true;
                alstCustomer.X_Axis = gbWork.Location.X + 620;
                alstCustomer.Y_Axis = gbWork.Location.Y + 60;
                alstCustomer.W_Width = 300;
                alstCustomer.H_Height = 350;
                alstCustomer.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCustomer.ToString());
                for (int a = 0; a < alstCustomer.Items.Count; a++)
                {
                    if (alstCustomer.Items[a].Value == Program.oGlobal.GrpHaste)
                    {
                        alstCustomer.SelectedItem = alstCustomer.Items[a];
                        // SelectedItem, SelId and SelText are all set together, so later readers
                        // of either the id or the text see the same customer.
                        alstCustomer.SelId = Convert.ToInt32(alstCustomer.Items[a].Value);
                        alstCustomer.SelText = alstCustomer.Items[a].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Works out the second rate box from the rate type. An empty or whitespace first box
        /// counts as 0. The key filter on txtRateforInvoice allows only digits and backspace, so
        /// the text normally has no decimal point or sign.
        /// </summary>
        private void cmbItemRateType_SelectedIndexChanged(object sender, EventArgs e)
        {
            double Rate = 0;
            if (txtRateforInvoice.Text != null)
            {
                if (txtRateforInvoice.Text.Trim() != "")
                {
                    Rate = Convert.ToDouble(txtRateforInvoice.Text.Trim());
                }
            }
            // "Per" stores the complement of a percentage. For example, a rate of 30 gives 70 in
            // txtRateforInvoice1.
            if (cmbItemRateType.Text == "Per")
            {
                
                    // Above 100 the rate box is reset to "0" and txtRateforInvoice1 is left as it
                    // was. Exactly 100 is accepted and gives 0.
                    if (Rate > 100)
                    {
                        MessageBox.Show("You Can not entry 100 per above");
                        txtRateforInvoice.Text = "0";
                    }
                    else
                    txtRateforInvoice1.Text = (100 - Rate).ToString();
                   

            }
            else if (cmbItemRateType.Text == "Fixed")
            {
                // For "Fixed", the second box gets the text "ItemRate-" followed by the entered
                // rate, for example "ItemRate-25". "FixedRev" below builds the same text. Any
                // other rate type leaves the second box unchanged.
                txtRateforInvoice1.Text = "ItemRate-" + txtRateforInvoice.Text.ToString();
            }
            else if (cmbItemRateType.Text == "FixedRev")
            {
                txtRateforInvoice1.Text = "ItemRate-" + txtRateforInvoice.Text.ToString();
            }
        }

        /// <summary>
        /// Allows only the digits 0 to 9 and backspace (character code 8) in the rate box. Setting
        /// Handled to true drops every other key.
        /// </summary>
        private void txtRateforInvoice_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == 8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Loads the transport group's accounts into the transport pick list. Unlike the party and
        /// customer lists, it uses a fixed position of 630, 100 that does not depend on gbWork.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the picked transport account's text into txtTransport.
        /// </summary>
        private void alstTransport_SelIndexChanged()
        {
            txtTransport.Text = alstTransport.SelText;
        }

        /// <summary>
        /// Fills txtDistance with the distance between the company pincode and the party pincode.
        /// The local data layer is tried first, and the server is asked only when the local result
        /// is not positive. The result is also kept in the dctr field.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                dctr = 0;
                // Both pincodes must be present before any lookup. An empty company pincode stops
                // the handler. An empty or "0" party pincode also stops it and puts focus in that
                // box.
                if (Program.oGlobal.FormPincode == "")
                {
                    MessageBox.Show("Please set youy Pincode");
                    return;
                }
                if (txtPinCode.Text=="" || txtPinCode.Text=="0")
                {
                    MessageBox.Show("Please Enter Pincode");
                    txtPinCode.Focus();
                    return;
                }
                                
                dctr = Program.ObjAccountDL.Read_dustance(Program.oGlobal.FormPincode, txtPinCode.Text.ToString());
                if (dctr>0)
                {
                    txtDistance.Text=dctr.ToString();
                }
                else
                {
                    // The shared server object is created on first use with an empty string and
                    // kept in Program.oGlobal. Later calls reuse it.
                    if (Program.oGlobal.MyServer == null)
                    {
                        Program.oGlobal.MyServer = new LorraTor.Server("");
                    }
                    // The server lookup runs only when the local lookup returned 0 or less.
                    ABM6_Account.DataLayer.ServerDL OserverDL = new ABM6_Account.DataLayer.ServerDL(Program.oGlobal.MyServer);
                    dctr = OserverDL.Read_distance(Program.oGlobal.FormPincode, txtPinCode.Text.ToString());
                    if (dctr > 0)
                    {
                        txtDistance.Text = dctr.ToString();
                    }
                    else
                    {
                        // When neither source gives a positive distance, the user is told and the
                        // box is set to "0", so no stale distance from an earlier lookup is left
                        // in it.
                        MessageBox.Show("distance not found");
                        txtDistance.Text = "0";
                    }
                        
                }
            }
            catch (Exception ex)
            {
                // dctr is reset so a failed lookup does not leave an earlier distance in the
                // field.
                dctr = 0;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Looks up a GSTIN through the data layer's API call, pulls the legal name, trade name and
        /// address parts out of the returned JSON text, and asks the user before copying them into
        /// the form. Unlike the other handlers, its catch block only writes to the log and shows no
        /// message box.
        /// </summary>
        private void btnCustDetail_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty box and any length other than 15 both give the same message. Only
                // 15-character GSTINs reach the API call.
                if (txtcgstNo.Text.Length == 0)
                {
                    MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }
                else if (txtcgstNo.Text.Length > 0)
                {
                    if (txtcgstNo.Text.Length != 15)
                    {
                        MessageBox.Show("Enter Valid GSTNO");
                        txtcgstNo.Focus();
                        return;
                    }
                }
                
                string validateResult = Program.ObjAccountDL.Get_GSTDtailfrom_API(txtcgstNo.Text.ToString());
                // A response containing "status_cd":"0" is treated as an invalid GSTIN, and
                // nothing in the form changes.
                if (validateResult.Contains("\"status_cd\":\"0\""))
                {
                    MessageBox.Show("Invalid GSTIN", "Message", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
                else
                {

                    string str = validateResult;
                    string str2 = "";
                    string str3 = "";
                    string str4 = "";
                    string str5 = "";
                    string str6 = "";
                    string str7 = "";
                    string str8 = "";
                    string str9 = "";
                    string str10 = "";
                    string pincode = "";
                    int ind1 = 0;
                    int ind2 = 0;
                    Newtonsoft.Json.Linq.JObject result2 = Newtonsoft.Json.Linq.JObject.Parse(validateResult);
                    string Addbody = "";
                    if (str.Contains("\"pradr\""))
                    {
                        // The address block runs from just past "pradr": (7 + 1 = 8 characters) up
                        // to the first "ntr" key after it. The address keys below are searched only
                        // inside that slice, so keys with the same name elsewhere in the response
                        // are not picked up.
                        ind1 = str.IndexOf("\"pradr\"");
                        ind2 = str.IndexOf("\"ntr\"", ind1);
                        Addbody = str.Substring((ind1 + 8), ind2 - ind1 - 8);
                    }
                    // Each value is cut out by text search, not by reading the parsed JSON. The
                    // start skips the quoted key plus the colon and the opening quote, so "lgnm"
                    // (6 characters) plus 2 gives 8. The end is the next "," after the key. Legal
                    // and trade name are searched in the whole response. The address keys are
                    // searched only in Addbody.
                    if (str.Contains("\"lgnm\""))
                    {
                        ind1 = str.IndexOf("\"lgnm\"");
                        ind2 = str.IndexOf("\",\"", ind1);
                        str2 = str.Substring((ind1 + 8), ind2 - ind1 - 8);
                    }
                    // "tradeNam" with its quotes is 10 characters, plus the colon and the opening
                    // quote gives an offset of 12.
                    if (str.Contains("\"tradeNam\""))
                    {
                        ind1 = str.IndexOf("\"tradeNam\"");
                        ind2 = str.IndexOf("\",\"", ind1);
                        str3 = str.Substring((ind1 + 12), ind2 - ind1 - 12);
                    }
                    // "bno", "bnm", "loc" and "dst" with their quotes are 5 characters each, plus
                    // 2 gives 7. "flno", "stcd" and "pncd" give 8, and "st" gives 6. A key missing
                    // from Addbody leaves its string empty.
                    if (Addbody.Contains("\"bno\""))
                    {
                        ind1 = Addbody.IndexOf("\"bno\"");
                        ind2 = Addbody.IndexOf("\",\"", ind1);
                        str4 = Addbody.Substring((ind1 + 7), ind2 - ind1 - 7);
                    }
                    if (Addbody.Contains("\"flno\""))
                    {
                        ind1 = Addbody.IndexOf("\"flno\"");
                        ind2 = Addbody.IndexOf("\",\"", ind1);
                        str5 = Addbody.Substring((ind1 + 8), ind2 - ind1 - 8);
                    }
                    if (Addbody.Contains("\"bnm\""))
                    {
                        ind1 = Addbody.IndexOf("\"bnm\"");
                        ind2 = Addbody.IndexOf("\",\"", ind1);
                        str6 = Addbody.Substring((ind1 + 7), ind2 - ind1 - 7);
                    }
                    // IndexOf finds the first place the text "st" appears with its quotes inside
                    // Addbody, and the value ends at the next "," after it.
                    if (Addbody.Contains("\"st\""))
                    {
                        ind1 = Addbody.IndexOf("\"st\"");
                        ind2 = Addbody.IndexOf("\",\"", ind1);
                        str7 = Addbody.Substring((ind1 + 6), ind2 - ind1 - 6);
                    }
                    if (Addbody.Contains("\"loc\""))
                    {
                        ind1 = Addbody.IndexOf("\"loc\"");
                        ind2 = Addbody.IndexOf("\",\"", ind1);
                        str8 = Addbody.Substring((ind1 + 7), ind2 - ind1 - 7);
                    }
                    if (Addbody.Contains("\"dst\""))
                    {
                        ind1 = Addbody.IndexOf("\"dst\"");
                        ind2 = Addbody.IndexOf("\",\"", ind1);
                        str10 = Addbody.Substring((ind1 + 7), ind2 - ind1 - 7);
                    }
                    if (Addbody.Contains("\"stcd\""))
                    {
                        ind1 = Addbody.IndexOf("\"stcd\"");
                        ind2 = Addbody.IndexOf("\",\"", ind1);
                        str9 = Addbody.Substring((ind1 + 8), ind2 - ind1 - 8);
                    }
                    // The pincode value also ends at the next "," found after the key.
                    if (Addbody.Contains("\"pncd\""))
                    {
                        ind1 = Addbody.IndexOf("\"pncd\"");
                        ind2 = Addbody.IndexOf("\",\"", ind1);
                        pincode = Addbody.Substring((ind1 + 8), ind2 - ind1 - 8);
                    }

                    string msg = "";
                    msg += "Do you want to update this Details ????:" + Environment.NewLine;
                    msg += Environment.NewLine;
                    msg += Environment.NewLine;
                    msg += "Legal Name :" + str2 + Environment.NewLine;
                    msg += "Trade Name :" + str3 + Environment.NewLine;
                    // Address1 joins building number and floor number with a comma, and Address2
                    // joins building name and street. Empty parts still keep the comma, so an
                    // empty pair gives ",".
                    string Address1 = str4 + "," + str5;
                    string Address2 = str6 + "," + str7;
                    msg += "Address1:" + Address1 + Environment.NewLine;
                    msg += "Address2 :" + Address2 + Environment.NewLine;
                    msg += "City :" + str8 + Environment.NewLine;
                    msg += "Pincode :" + pincode + Environment.NewLine;
                    msg += "State:" + str9 + Environment.NewLine;

                    // Choosing No returns without changing the form. Choosing Yes copies the trade
                    // name (not the legal name) into the account name, together with the address,
                    // city, pincode, state and district.
                    switch (System.Windows.Forms.MessageBox.Show(msg, "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                    {

                        case System.Windows.Forms.DialogResult.No:
                            return;


                        case System.Windows.Forms.DialogResult.Yes:
                            this.txtAccountName.Text = str3.ToString();
                            this.txtAddress1.Text = Address1;
                            this.txtAddress2.Text = Address2;
                            this.txtCity.Text = str8;
                            this.txtPinCode.Text = pincode;
                            // The first two characters of the GSTIN are taken as the numeric state
                            // code. For example, a GSTIN starting "27" gives SelId 27 and the code
                            // "27". The state name comes from the response's stcd text.
                            alstState.SelId = long.Parse(txtcgstNo.Text.Substring(0, 2));
                            alstState.SelText = str9;
                            this.txtGStateCode.Text = txtcgstNo.Text.Substring(0, 2);
                            this.txtState.Text = str9;
                            this.txtDistrict.Text = str10;

                            break;

                    }

                }
            }
            catch (Exception ex)
            {
                // Errors here, including JSON parse errors and the Substring errors raised when a
                // key's closing "," cannot be found, are only logged. The user sees no message.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }                                                 

        /// <summary>
        /// Lets only digits and backspace into the mobile number box. The WhatsApp box below uses
        /// the same filter.
        /// </summary>
        private void txtCtMob1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == 8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Lets only the digits 0 to 9 and backspace (character code 8) into the WhatsApp number.
        /// Every other key is dropped.
        /// </summary>
        private void txtWhatsappNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == 8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }


    }
}
