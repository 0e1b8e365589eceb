/*
 * Load applies the theme and user rights and calls ClearControls, which seeds ObjAccount with a
 * fresh record. Fill_ControlsWithData can then replace that record with a stored account. On save
 * the entry is validated, Set_DataObject copies the controls into ObjAccount, and
 * Program.ObjAccountDL.Save writes it. A successful edit closes the form, while a successful new
 * entry clears it for the next account. Failures are shown in a message box and written to the
 * exception log instead of being rethrown.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// The transport entry screen: name, display name, address, city, mobile, GST number, opening
    /// balance and remarks of an account under the transport group (Program.oGlobal.GrpTransport,
    /// or the group given in GrpNo), saved through AccountDL.Save. SaveFlag "New" adds, "Edit"
    /// updates account AccId after Fill_ControlsWithData, "View" only shows it.
    /// </summary>
    public partial class frmTransportNew : Form
    {
        /// <summary>
        /// Holds the last message shown or logged; each handler overwrites it.
        /// </summary>
        protected string LogMessage;
        /// <summary>
        /// Compared by exact, case-sensitive string; btnSave_Click sets it back to "New" after a
        /// successful edit.
        /// </summary>
        public string SaveFlag = "New";
        public string AllowDilogFlag = "F";
        /// <summary>
        /// 0 marks a new account. It is copied into the record and passed to the duplicate-name
        /// check with the name.
        /// </summary>
        public long AccId = 0;
        /// <summary>The group the account is saved under; 0 takes the default group.</summary>
        public long GrpNo = 0;
        /// <summary>
        /// Replaced by ClearControls with a fresh record and by Fill_ControlsWithData with the
        /// stored one. Set_DataObject writes into whichever is current, so one of them must have
        /// run before a save.
        /// </summary>
        protected ABM6_Account.Account ObjAccount;

        public frmTransportNew()
        {
            InitializeComponent();
        }

        /// <summary>The group of a new account when GrpNo is not given.</summary>
        protected virtual long DefaultGroup
        {
            get { return Program.oGlobal.GrpTransport; }
        }

        /// <summary>The record a new account starts from.</summary>
        protected virtual ABM6_Account.Account New_Account()
        {
            // GrpNo 12 seeds the record with group 12; GrpNo 0 or below falls back to
            // DefaultGroup.
            return new Transport(GrpNo > 0 ? GrpNo : DefaultGroup);
        }

        public void ClearControls()
        {
            // AccId goes back to 0 together with the fresh record, so the next save adds rather
            // than updates.
            ObjAccount = New_Account();
            AccId = 0;
            txtAccountName.Text = "";
            txtDisplayName.Text = "";
            txtAddress1.Text = "";
            txtCity.Text = "";
            txtMobile.Text = "";
            txtGSTNo.Text = "";
            txtopeningBal.Text = "0.00";
            // Picks the first designer item, "D".
            cmbSign.Text = cmbSign.Items[0].ToString();
            txtRemarks.Text = "";
        }

        public void Set_DataObject()
        {
            // Only a new record gets an entry date, so an edit keeps the one it was loaded with;
            // the modified date and user change on every save.
            if (SaveFlag == "New")
                ObjAccount.EntryDate__AM_EntryDate = DateTime.Now;
            ObjAccount.ModifiedDate__AM_ModifiedDate = DateTime.Now;
            ObjAccount.UserId__AM_UserId = Program.UserId;
            ObjAccount.Id__AM_AccId = AccId;
            // The trimmed name doubles as the code, and a blank display name falls back to it; "
            // North Road " with no display name saves all three as "North Road".
            ObjAccount.Name__AM_AccName = txtAccountName.Text.Trim();
            ObjAccount.Code__AM_AccCode = txtAccountName.Text.Trim();
            ObjAccount.DisplayName__AM_AccAlias = txtDisplayName.Text.Trim() == "" ? txtAccountName.Text.Trim() : txtDisplayName.Text.Trim();
            // A positive GrpNo always wins; otherwise a record that already has a group keeps it,
            // and only group 0 takes DefaultGroup. An edit opened from frmTransportList carries
            // that list's selected group in GrpNo, so saving places the account there.
            if (GrpNo > 0)
                ObjAccount.GroupNo__AM_GrpNo = GrpNo;
            else if (ObjAccount.GroupNo__AM_GrpNo == 0)
                ObjAccount.GroupNo__AM_GrpNo = DefaultGroup;
            if (SaveFlag == "New" || Program.CurrentYear == ObjAccount.Year__AM_Year)
            {
                ObjAccount.OpeningSign__AM_OpeningSign = cmbSign.Text;
                ObjAccount.Opening__AM_Opening = txtopeningBal.Text == "" ? 0 : Convert.ToDouble(txtopeningBal.Text);
            }
            else
            {
                // An account of an earlier year keeps its own opening; the one shown is this
                // year's balance.
                ObjAccount.OpeningSign__AM_OpeningSign = ObjAccount.OpeningSign;
                ObjAccount.Opening__AM_Opening = ObjAccount.Opening;
            }
            ObjAccount.Remarks__AM_Remarks = txtRemarks.Text.Trim();
            // The year is set after the opening check, so on an edit that check compares the year
            // the record was loaded with.
            if (SaveFlag == "New")
                ObjAccount.Year__AM_Year = Program.CurrentYear;
            // Only the first address line, city, first mobile and the CGST field are written;
            // every other detail field keeps what the record already holds.
            ObjAccount.AccDetails.Address1__AD_Address1 = txtAddress1.Text.Trim();
            ObjAccount.AccDetails.City__AD_City = txtCity.Text.Trim();
            ObjAccount.AccDetails.Mobile1__AD_Mobile1 = txtMobile.Text.Trim();
            ObjAccount.AccDetails.CGSTNo__AD_CGSTNo = txtGSTNo.Text.Trim();
        }

        /// <summary>Shows account Id for edit or view.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The read record replaces ObjAccount before any control is filled. If an
                // exception comes partway, the controls filled so far stay and the error is shown
                // and logged.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Id);
                AccId = Id;
                txtAccountName.Text = ObjAccount.Name__AM_AccName;
                txtDisplayName.Text = ObjAccount.DisplayName__AM_AccAlias;
                txtAddress1.Text = ObjAccount.AccDetails.Address1__AD_Address1;
                txtCity.Text = ObjAccount.AccDetails.City__AD_City;
                txtMobile.Text = ObjAccount.AccDetails.Mobile1__AD_Mobile1;
                txtGSTNo.Text = ObjAccount.AccDetails.CGSTNo__AD_CGSTNo;
                // Shown with two decimals, e.g. 1500 as "1500.00".
                txtopeningBal.Text = ObjAccount.Opening__AM_Opening.ToString("0.00");
                // A blank stored sign leaves the combo on its current value.
                if (ObjAccount.OpeningSign__AM_OpeningSign != "")
                    cmbSign.Text = ObjAccount.OpeningSign__AM_OpeningSign;
                txtRemarks.Text = ObjAccount.Remarks__AM_Remarks;
                // In "View" the button is disabled, and btnSave_Click also returns early for
                // "View".
                btnSave.Enabled = SaveFlag != "View";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The name is required and must not be another account's; a GST number, when given, is 15
        /// characters or "URP".
        /// </summary>
        public bool Validate_Entry()
        {
            if (txtAccountName.Text.Trim() == "")
            {
                MessageBox.Show("Please Enter Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtAccountName.Focus();
                return false;
            }
            string DeleteFlag = "F";
            if (Program.ObjAccountDL.IsDuplicate_AccountName(txtAccountName.Text.Trim(), AccId, "", 0, ref DeleteFlag))
            {
                MessageBox.Show("Name Already Exists", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtAccountName.Focus();
                return false;
            }
            // Length counts the untrimmed text and "urp" passes in any case. 14 characters fail,
            // any 15 pass, and empty passes.
            if (txtGSTNo.Text.Length > 0 && txtGSTNo.Text.Length != 15 && txtGSTNo.Text.ToUpper() != "URP")
            {
                MessageBox.Show("Enter Valid GSTNO");
                txtGSTNo.Focus();
                return false;
            }
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // In "View" the handler returns before validating, so no message appears.
                if (SaveFlag == "View" || !Validate_Entry())
                {
                    return;
                }
                Set_DataObject();
                ObjAccount.SaveFlag = SaveFlag;
                // An edit of account 42 sends "AM_AccId=42"; a new entry sends an empty condition.
                ObjAccount.WhereCondition = SaveFlag == "Edit" ? "AM_AccId=" + AccId : "";
                long mRetId = Program.ObjAccountDL.Save(ObjAccount);
                // A positive id from Save counts as success; 0 or below is reported as not saved,
                // and the controls stay as they were.
                if (mRetId > 0)
                {
                    LogMessage = SaveFlag == "Edit" ? "Record Update Successfully." : "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // The saved id and alias are left in Program.oGlobal.DirectId and DirectText.
                    Program.oGlobal.DirectId = mRetId;
                    Program.oGlobal.DirectText = ObjAccount.DisplayName__AM_AccAlias;
                    // After an edit, SaveFlag returns to "New" and the form closes. After a new
                    // entry, the form clears for the next account.
                    if (SaveFlag == "Edit")
                    {
                        SaveFlag = "New";
                        Close();
                        return;
                    }
                    ClearControls();
                    txtAccountName.Focus();
                }
                else
                {
                    LogMessage = "Record Not Saved ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmTransportNew_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Seeds ObjAccount, so Set_DataObject has a record even when no account is loaded.
                ClearControls();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtopeningBal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace (char 8) and '.' pass, so a minus sign is refused and the
            // sign comes from cmbSign. Pasted text does not raise KeyPress and is not filtered
            // here.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }
    }
}
