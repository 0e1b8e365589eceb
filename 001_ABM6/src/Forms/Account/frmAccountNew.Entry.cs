/*
 * Sets up the account entry form, checks what was typed and saves it as a new account or as
 * changes to the one loaded. btnSave_Click runs Validate_Entry first, and that check calls the
 * data layer's duplicate-name test, which can set DeleteFlag to "T" when the name belongs to a
 * deleted account. If the company INI flag SaveMessgeFlag is "T" or "Y", such a name leads to a
 * retrieve prompt instead of a save; with any other flag value the save goes ahead as usual.
 * Otherwise the contact slots and the GST number are checked, and Set_DataObject runs before
 * ObjAccount is given its save mode and filter and passed to Program.ObjAccountDL.Save.
 * ObjAccount, SaveFlag, DeleteFlag and AccId are shared by all these steps and by the contact and
 * tax handlers of the form.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ClassLibrary1;
using LorraTor;
using Weldano;

namespace ABM_6.Forms.Account
{
    public partial class frmAccountNew : Form
    {
        /// <summary>
        /// The contact person buttons add and remove details in this object's CtPersonDetail list,
        /// the save checks that list, and the same object is the one passed to the data layer.
        /// </summary>
        private ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
        private ABM6_Account.Defination.TaxType ObjTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
        private ABM6_Account.Defination.InvoiceType ObjInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
        /// <summary>
        /// Holds the most recent message built by any handler, so it can be shown and written to
        /// the log with the same text.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// "New" adds an account, "Edit" updates the one loaded, "View" shows it without Save.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// "T" when the name typed matches a deleted account, which the save offers to retrieve.
        /// </summary>
        public string DeleteFlag = "F";
        /// <summary>
        /// "T" when the form is opened as a dialog from another screen's shortcut.
        /// </summary>
        public string AllowDilogFlag = "F";
        /// <summary>
        /// True while one of the pick lists opened from a key press is showing.
        /// </summary>
        public bool ShowDialogflag = false;
        /// <summary>
        /// The id of the account being edited, given by the list that opens the form; 0 for a
        /// new one. It is the id saved on edit and the one the duplicate check leaves out.
        /// </summary>
        public long AccId = 0;

        public frmAccountNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the fixed choice lists and the groups (each item keeps its account type in
        /// Text2), then clears the form for a new account.
        /// </summary>
        private void frmAccountNew_Load(object sender, EventArgs e)
        {
            // Any error while loading is shown and logged, and the form still opens with whatever
            // was filled before the failure.
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

                // Each list is cleared before it is filled, so it holds exactly these entries even
                // if Load runs again.
                cmbSign.Items.Clear();
                cmbSign.Items.Add("D");
                cmbSign.Items.Add("C");
                cmbUsedInVat.Items.Clear();
                cmbUsedInVat.Items.Add("No");
                cmbUsedInVat.Items.Add("Yes");
                cmbTDSType.Items.Clear();
                cmbTDSType.Items.Add("No");
                cmbTDSType.Items.Add("Yes");
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbMSME.Items.Clear();
                cmbMSME.Items.Add("Yes");
                cmbMSME.Items.Add("No");
                cmbAllvouchers.Items.Clear();
                cmbAllvouchers.Items.Add("Y");
                cmbAllvouchers.Items.Add("N");
                cmbCommtype.Items.Clear();
                cmbCommtype.Items.Add("Pcs");
                cmbCommtype.Items.Add("Per(%)");
                // Only the commission type gets a default here; it starts on "Pcs".
                cmbCommtype.Text = cmbCommtype.Items[0].ToString();

                cmbUnderGrp.Items.Clear();
                // A null result leaves the group list empty, so Validate_Entry then refuses every
                // save with "Select Under Group".
                List<AccountGroup> lstGroup = Program.ObjAccountDL.ReadAllUnderGroup("");
                if (lstGroup != null)
                {
                    for (int i = 0; i < lstGroup.Count; i++)
                    {
                        // The item's Value is the group id that Validate_Entry compares with the
                        // master groups, and Text2 carries the group's account type.
                        cmbUnderGrp.Items.Add(new AmisysItem(lstGroup[i].Name__AM_AccName, lstGroup[i].Id__AM_AccId, lstGroup[i].AccType__AM_AccType));
                    }
                }

                // The form is cleared only after the lists are filled, so that the cleared
                // controls work on lists that are already populated.
                Clear_Controls();
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Pressing Esc goes through btnCancel, which closes the form.
                this.CancelButton = btnCancel;
                Program.FormTypeFlag = "A";
                txtAccName.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves the account on the form: "New" adds it, "Edit" updates the one loaded. A name
        /// that matches a deleted account is offered for retrieval when SaveMessgeFlag is "T" or
        /// "Y"; each filled contact slot needs its contact name, and a GST number must have 15
        /// characters or be "URP".
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Validation must run first because it also sets DeleteFlag, which the retrieve
                // prompt below depends on.
                if (!Validate_Entry())
                {
                    return;
                }
                // A missing key reads as "N", which turns the retrieve prompt off.
                string SaveMessage = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                if (SaveMessage == "T")
                {
                    SaveMessage = "Y";
                }
                if (SaveMessage == "Y" && DeleteFlag == "T")
                {
                    switch (MessageBox.Show("Record Already Exits.Do You Want to Retrive This Record.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // The deleted account is brought back under the typed name, and the
                            // current SaveFlag and AccId are passed along; no new record is saved
                            // on this path.
                            Program.ObjAccountDL.Save_AccountName_Retrive(MyString.txtTb(txtAccName.Text), SaveFlag, AccId);
                            LogMessage = "Record Retrive Successfully ";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            Clear_Controls();
                            // After a retrieve in Edit mode the form resets to "New" and closes;
                            // in New mode it stays open with cleared fields.
                            if (SaveFlag == "Edit")
                            {
                                SaveFlag = "New";
                                Close();
                            }
                            return;
                        case DialogResult.No:
                            return;
                    }
                }
                // Each stored contact detail is matched to its name box by flag. Flags other than
                // "1", "2", "3", "9" and "10" map to no box and are not checked. For example, a
                // detail with flag "2" and an empty txtCtPerson2 stops the save and moves focus to
                // that box.
                for (int i = 0; i < ObjAccount.CtPersonDetail.Count; i++)
                {
                    string strFlag = ObjAccount.CtPersonDetail[i].Flag__PD_Flag;
                    TextBox txtName = strFlag == "1" ? txtCtPerson1 : strFlag == "2" ? txtCtPerson2 : strFlag == "3" ? txtCtPerson3 : strFlag == "9" ? txtCtPerson9 : strFlag == "10" ? txtCtPerson10 : null;
                    if (txtName != null && txtName.Text == "")
                    {
                        MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtName.Focus();
                        return;
                    }
                }
                // An empty GST number is allowed, and so is one of exactly 15 characters or "URP"
                // in any letter case. A 14-character entry, for instance, is refused.
                if (txtcgstNo.Text.Length > 0 && txtcgstNo.Text.Length != 15 && txtcgstNo.Text.ToUpper() != "URP")
                {
                    MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }

                // The save mode, filter and year are set on ObjAccount after this call, just
                // before it is passed to Save.
                Set_DataObject();
                long lngResult = 0;
                // Only "New" and "Edit" save anything; with "View" or any other value the method
                // ends without a save.
                if (SaveFlag == "New")
                {
                    ObjAccount.SaveFlag = "New";
                    ObjAccount.WhereCondition = "";
                    ObjAccount.Year__AM_Year = Program.CurrentYear;
                    // A result above 0 counts as success. In New mode that result is also kept as
                    // the new account's id.
                    lngResult = Program.ObjAccountDL.Save(ObjAccount);
                    if (lngResult > 0)
                    {
                        LogMessage = "Record Saved Successfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // The new id and display name are left in Program.oGlobal, so other code
                        // can read which account was just created.
                        Program.oGlobal.DirectId = lngResult;
                        Program.oGlobal.DirectText = ObjAccount.DisplayName__AM_AccAlias;
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    // Focus goes back to the name box whether the save worked or not, ready for
                    // the next entry.
                    txtAccName.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    ObjAccount.SaveFlag = "Edit";
                    // The update filter uses ObjAccount's own id, not AccId. For example, an id of
                    // 42 gives "AM_AccId=42".
                    ObjAccount.WhereCondition = "AM_AccId=" + ObjAccount.Id__AM_AccId;
                    lngResult = Program.ObjAccountDL.Save(ObjAccount);
                    if (lngResult > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // SaveFlag is put back to "New" before the form closes after a successful
                        // update.
                        SaveFlag = "New";
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// An account needs a name that no other live account has (a deleted one sets DeleteFlag
        /// "T" for the retrieve prompt), and a group; the four top heads and the groups of the
        /// customer, supplier, agent, haste and salesman masters are refused, as on leaving the
        /// group box.
        /// </summary>
        bool Validate_Entry()
        {
            try
            {
                // A name made only of spaces counts as empty because of the Trim.
                if (txtAccName.Text.Trim() == "")
                {
                    MessageBox.Show("Enter Account Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAccName.Focus();
                    return false;
                }
                if (cmbUnderGrp.SelectedItem == null)
                {
                    MessageBox.Show("Select Under Group", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbUnderGrp.Focus();
                    return false;
                }
                // The four top heads are matched by their exact upper-case text, so a group named
                // differently in case would pass this test.
                if (cmbUnderGrp.Text == "ASSETS" || cmbUnderGrp.Text == "LIABILITIES" || cmbUnderGrp.Text == "EXPENSES" || cmbUnderGrp.Text == "INCOMES")
                {
                    MessageBox.Show("Change Your Under Group...", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbUnderGrp.Focus();
                    return false;
                }
                // The selection was checked as non-null above, and every item added in Load is an
                // AmisysItem, so this cast gets the group id.
                long lngGrp = ((AmisysItem)cmbUnderGrp.SelectedItem).Value;
                if (Program.oGlobal.GrpCustomer == lngGrp || Program.oGlobal.GrpSupplier == lngGrp ||
                    Program.oGlobal.GrpAgent == lngGrp || Program.oGlobal.GrpHaste == lngGrp ||
                    Program.oGlobal.GrpSupplierAgent == lngGrp || Program.oGlobal.GrpSalesMan == lngGrp)
                {
                    MessageBox.Show("You Can Not Save Record In This Under Group of  " + cmbUnderGrp.Text, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbUnderGrp.Focus();
                    return false;
                }
                // DeleteFlag is passed by reference, so this call sets it on every save attempt.
                // AccId is passed so that the account being edited does not count as its own
                // duplicate.
                bool isduplicate = Program.ObjAccountDL.IsDuplicate_AccountName(MyString.txtTb(txtAccName.Text), AccId, "", 0, ref DeleteFlag);
                // A match with a deleted account passes this test, and the choice to retrieve it
                // is left to btnSave_Click.
                if (DeleteFlag == "F" && isduplicate)
                {
                    MessageBox.Show("Account Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAccName.Focus();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An error during the checks returns false, so the save is stopped rather than
                // carried on with unchecked data.
                return false;
            }
        }

        /// <summary>
        /// Closes the form without saving. Pressing Esc also ends up here because this button is
        /// the form's CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
