using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms
{
    /// <summary>
    /// User List: the users of user_master; New and Edit open frmUserNew, Delete removes the user
    /// and its menu rights through UserMasterDL.
    /// </summary>
    public partial class frmUserList : Form
    {
        private string LogMessage;
        public long GvId;
        UserMasterDL ObjUserDL = new UserMasterDL(Program.MyCmp2, Program.oGlobal);

        public frmUserList()
        {
            InitializeComponent();
        }

        private void frmUserList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The list is read again each time the screen comes back, so a user saved in the New
        /// screen shows at once.
        /// </summary>
        private void frmUserList_Activated(object sender, EventArgs e)
        {
            FillGV();
        }

        public void FillGV()
        {
            try
            {
                List<UserMaster> lstUser = ObjUserDL.ReadAll();
                dataGridView1.Rows.Clear();
                foreach (UserMaster ObjUser in lstUser)
                    dataGridView1.Rows.Add(ObjUser.ID__UM_Id.ToString(), ObjUser.User__UM_User, ObjUser.Remarks__UM_Remarks, ObjUser.dashboard__UM_dashboard);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The id of the current row in GvId; false when no row is current.
        /// </summary>
        bool Get_SelectedId()
        {
            if (dataGridView1.CurrentRow == null)
                return false;
            GvId = long.Parse(dataGridView1["UserId", dataGridView1.CurrentRow.Index].Value.ToString());
            return true;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            frmUserNew f = new frmUserNew();
            f.MdiParent = this.MdiParent;
            f.Show();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Get_SelectedId())
                    return;
                frmUserNew f = new frmUserNew();
                f.SaveFlag = "Edit";
                f.UserId = GvId;
                f.MdiParent = this.MdiParent;
                f.Show();
                f.Fill_ControlsWithData();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Get_SelectedId())
                    return;
                if (MessageBox.Show("Are you sure want to delete this user ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                ObjUserDL.Delete(GvId);
                Program.lstUser = ObjUserDL.ReadAll();
                FillGV();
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
