/*
 * Lets the logged-in user change their password. The form reads the user's record, checks the old
 * password, requires a non-empty new password typed twice the same, and saves the edited record.
 * After saving, it reloads the user list held in Program. Each check that fails shows a warning,
 * moves focus to the field at fault and leaves the form open.
 */
using System;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.MDI
{
    /// <summary>
    /// Change Password: the logged-in user (Program.UserId) gives the old password and the new
    /// one twice; the new one is saved to user_master through UserMasterDL.
    /// </summary>
    public partial class frmchangePassword : Form
    {
        private string LogMessage;
        /// <summary>
        /// This is built when the form is created, so Program.MyCmp2 and Program.oGlobal must
        /// already be set by then.
        /// </summary>
        UserMasterDL ObjUserDL = new UserMasterDL(Program.MyCmp2, Program.oGlobal);

        public frmchangePassword()
        {
            InitializeComponent();
        }

        private void frmchangePassword_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                UserMaster ObjUser = ObjUserDL.Read(Program.UserId);
                // A missing user or a record with id 0 gets the same message as a wrong password.
                // The comparison is exact and case-sensitive.
                if (ObjUser == null || ObjUser.ID__UM_Id == 0 || ObjUser.Password__UM_Pwd != txtOldPwd.Text)
                {
                    MessageBox.Show("Invalid Old Password...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtOldPwd.Focus();
                    return;
                }
                // Only a truly empty entry is rejected here; a password made of spaces is accepted
                // because the text is not trimmed.
                if (txtNewPwd.Text == "")
                {
                    MessageBox.Show("Please Enter New Password...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNewPwd.Focus();
                    return;
                }
                if (txtNewPwd.Text != txtConfirmPwd.Text)
                {
                    MessageBox.Show("New Password and Confirm Password do not match...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtConfirmPwd.Focus();
                    return;
                }
                ObjUser.Password__UM_Pwd = txtNewPwd.Text;
                // The "Edit" flag and a condition on UM_Id tell Save to change only this user's
                // existing row.
                ObjUser.SaveFlag = "Edit";
                ObjUser.WhereCondition = "UM_Id = " + ObjUser.ID__UM_Id;
                ObjUserDL.Save(ObjUser);
                // The list is reloaded so that Program.lstUser holds the new password and not the
                // old one.
                Program.lstUser = ObjUserDL.ReadAll();
                MessageBox.Show("Password Changed...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
