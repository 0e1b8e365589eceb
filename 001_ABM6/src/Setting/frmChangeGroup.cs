/*
 * Lets the user move one account into another group. Load fills both group lists. Choosing a
 * from-group reloads the account list with that group's accounts, so an account can only be picked
 * after a from-group has been chosen. Change checks that an account and a target group are
 * selected, then calls ChangesAccountGroup with the all-companies flag. On a result of 1 it
 * reloads the account list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;

namespace ABM_6.Setting
{
    /// <summary>
    /// Moves an account from one group to another (AccountDL.ChangesAccountGroup): the group
    /// it is under now, the account, the group it goes to, and whether every company database
    /// takes the same move.
    /// </summary>
    public partial class frmChangeGroup : Form
    {
        /// <summary>
        /// Built in each catch block from the form name, the method name and the exception, then
        /// shown to the user and logged.
        /// </summary>
        private string LogMessage;

        public frmChangeGroup()
        {
            InitializeComponent();
        }

        private void frmChangeGroup_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                Fill_Group();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has no catch of its own, so any exception reaches the catch in Load. When the group list
        /// is null, both lists stay empty.
        /// </summary>
        void Fill_Group()
        {
            cmbFromGroup.Items.Clear();
            cmbToGroup.Items.Clear();
            List<AccountGroup> lstGroup = Program.ObjAccountDL.ReadAllGroupForSetting();
            if (lstGroup == null)
                return;
            foreach (AccountGroup grp in lstGroup)
            {
                // Each list gets its own item built from the same group's name and id.
                cmbFromGroup.Items.Add(new AmisysItem(grp.Name__AM_AccName, grp.Id__AM_AccId));
                cmbToGroup.Items.Add(new AmisysItem(grp.Name__AM_AccName, grp.Id__AM_AccId));
            }
        }

        private void cmbFromGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Cleared before the checks, so a missing selection or a null list leaves the
                // account list empty rather than showing the previous group's accounts.
                cmbAccount.Items.Clear();
                if (cmbFromGroup.SelectedItem == null)
                    return;
                long GrpId = ((AmisysItem)cmbFromGroup.SelectedItem).Value;
                List<AmisysItem> lstAcc = Program.ObjAccountDL.GetAccountListByGroupNo(GrpId.ToString());
                if (lstAcc == null)
                    return;
                foreach (AmisysItem acc in lstAcc)
                    cmbAccount.Items.Add(acc);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            try
            {
                // The from-group is not checked separately, because the account list is empty
                // until a from-group is chosen.
                if (cmbAccount.SelectedItem == null)
                {
                    MessageBox.Show("Select Account");
                    cmbAccount.Focus();
                    return;
                }
                if (cmbToGroup.SelectedItem == null)
                {
                    MessageBox.Show("Select Group");
                    cmbToGroup.Focus();
                    return;
                }
                long AccId = ((AmisysItem)cmbAccount.SelectedItem).Value;
                long ToGroupId = ((AmisysItem)cmbToGroup.SelectedItem).Value;
                // Passes "Y" when the all-companies box is ticked and "N" when it is not.
                int k = Program.ObjAccountDL.ChangesAccountGroup(ToGroupId, AccId, chkAllCompany.Checked ? "Y" : "N");
                // Only a result of 1 counts as success; any other result closes silently with no
                // message.
                if (k == 1)
                {
                    MessageBox.Show("Group Changed Successfully");
                    // Reads the selected from-group's accounts again, which also clears the
                    // account selection.
                    cmbFromGroup_SelectedIndexChanged(sender, e);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
