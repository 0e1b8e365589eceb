/*
 * Edits one user and that user's rights on each menu. The grid gets one row per menu from
 * m_menumaster, with all five rights ticked. Fill_ControlsWithData is called with UserId set; it
 * loads the user through UserMasterDL and lays the saved z_userrights flags over the grid. Saving
 * writes the user row, then deletes and rewrites all of that user's rights rows from the grid,
 * then reloads Program.lstUser. SaveFlag ("New" or "Edit") and UserId are the shared state: they
 * decide whether the save edits an existing row and whether the form closes or clears afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms
{
    /// <summary>
    /// User New / edit: a user of user_master (name, password, type, dashboard and menu-rights
    /// flags) and the user's rights on each menu of m_menumaster, kept in z_userrights (active,
    /// insert, update, delete, print), which Program.Set_User reads at login.
    /// </summary>
    public partial class frmUserNew : Form
    {
        private string LogMessage;
        /// <summary>
        /// Either "New" or "Edit". A caller sets "Edit" together with UserId before calling
        /// Fill_ControlsWithData, and Clear_Controls sets it back to "New".
        /// </summary>
        public string SaveFlag = "New";
        public long UserId;
        UserMasterDL ObjUserDL = new UserMasterDL(Program.MyCmp2, Program.oGlobal);

        public frmUserNew()
        {
            InitializeComponent();
        }

        private void frmUserNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // The grid is filled only when it is empty, so rights that Fill_ControlsWithData
                // loaded before the form was shown are not replaced by the all-ticked defaults.
                if (dgRights.Rows.Count == 0)
                    Fill_Menus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// One row per menu, every right ticked, as a new rights row starts ('T' by default).
        /// </summary>
        public void Fill_Menus()
        {
            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter("select M_Id, M_Name, M_Remarks from m_menumaster order by M_Id", Program.MyCmp2.ConnectForReader(0));
            da.Fill(dt);
            // Clearing first lets Clear_Controls call this again without adding duplicate rows.
            dgRights.Rows.Clear();
            foreach (DataRow dr in dt.Rows)
                dgRights.Rows.Add(dr["M_Id"].ToString(), dr["M_Name"].ToString(), dr["M_Remarks"].ToString(), true, true, true, true, true);
        }

        /// <summary>
        /// Shows the user UserId and the rights saved for it; menus without a rights row stay
        /// ticked.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                if (dgRights.Rows.Count == 0)
                    Fill_Menus();
                UserMaster ObjUser = ObjUserDL.Read(UserId);
                // An unknown id leaves the controls and the default grid as they are.
                if (ObjUser == null)
                    return;
                txtUserName.Text = ObjUser.User__UM_User;
                txtPassword.Text = ObjUser.Password__UM_Pwd;
                txtRemarks.Text = ObjUser.Remarks__UM_Remarks;
                chkDashboard.Checked = ObjUser.dashboard__UM_dashboard == "T";
                chkMenuRights.Checked = ObjUser.MenuRights__UM_MenuRights == "T";

                DataTable dt = new DataTable();
                MySqlDataAdapter da = new MySqlDataAdapter("select * from z_userrights where ZR_UserId = @UserId", Program.MyCmp2.ConnectForReader(0));
                da.SelectCommand.Parameters.AddWithValue("@UserId", UserId);
                da.Fill(dt);
                foreach (DataGridViewRow row in dgRights.Rows)
                {
                    // The filter is built from the row's menu id, e.g. "ZR_MenuId = 7". long.Parse
                    // throws on an empty or non-numeric MenuId cell, and the catch below reports
                    // it. If several rows match, only the first is used.
                    DataRow[] drs = dt.Select("ZR_MenuId = " + long.Parse(row.Cells["MenuId"].Value.ToString()));
                    if (drs.Length == 0)
                        continue;
                    // Any stored value other than "F" shows as ticked. This includes a null
                    // column, because DBNull gives an empty string.
                    row.Cells["Active"].Value = drs[0]["ZR_Active"].ToString() != "F";
                    row.Cells["Insert"].Value = drs[0]["ZR_Insert"].ToString() != "F";
                    row.Cells["Update"].Value = drs[0]["ZR_Update"].ToString() != "F";
                    row.Cells["Del"].Value = drs[0]["ZR_Del"].ToString() != "F";
                    row.Cells["Print"].Value = drs[0]["ZR_Print"].ToString() != "F";
                }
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
                // The user name is trimmed for the check and for saving. The password is checked
                // and stored exactly as typed, so a password of spaces is accepted.
                if (txtUserName.Text.Trim() == "")
                {
                    MessageBox.Show("Please Enter User Name...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtUserName.Focus();
                    return;
                }
                if (txtPassword.Text == "")
                {
                    MessageBox.Show("Please Enter Password...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPassword.Focus();
                    return;
                }
                // The id passed is UserId in edit mode and 0 for a new user.
                if (ObjUserDL.IsDuplicate_UserName(txtUserName.Text.Trim(), SaveFlag == "Edit" ? UserId : 0))
                {
                    MessageBox.Show("User Name Already Exist...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtUserName.Focus();
                    return;
                }
                UserMaster ObjUser = new UserMaster();
                ObjUser.SaveFlag = SaveFlag;
                ObjUser.ID__UM_Id = UserId;
                ObjUser.User__UM_User = txtUserName.Text.Trim();
                ObjUser.Password__UM_Pwd = txtPassword.Text;
                ObjUser.Remarks__UM_Remarks = txtRemarks.Text;
                ObjUser.dashboard__UM_dashboard = chkDashboard.Checked ? "T" : "F";
                ObjUser.MenuRights__UM_MenuRights = chkMenuRights.Checked ? "T" : "F";
                // WhereCondition is set only when editing. A new user carries none.
                if (SaveFlag == "Edit")
                    ObjUser.WhereCondition = "UM_Id = " + UserId;
                ObjUserDL.Save(ObjUser);
                // Rights are written after the user row, under whatever id ObjUser holds once Save
                // returns.
                Save_Rights(ObjUser.ID__UM_Id);
                // The cached user list in Program is reloaded, so the saved name and flags can be
                // read from it right away.
                Program.lstUser = ObjUserDL.ReadAll();

                MessageBox.Show("User Saved...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Editing closes the form. A new entry clears it for the next user instead.
                if (SaveFlag == "Edit")
                {
                    this.Close();
                    return;
                }
                Clear_Controls();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces the user's rows of z_userrights by one row per menu of the grid.
        /// </summary>
        public void Save_Rights(long lngUserId)
        {
            MySqlConnection cn = Program.MyCmp2.ConnectForReader(0);
            // Deleting first means that afterwards there is exactly one row per menu in the grid,
            // with no old or duplicate rows left from earlier saves.
            MySqlCommand cmd = new MySqlCommand("delete from z_userrights where ZR_UserId = @UserId", cn);
            cmd.Parameters.AddWithValue("@UserId", lngUserId);
            cmd.ExecuteNonQuery();
            foreach (DataGridViewRow row in dgRights.Rows)
            {
                // A new command is made for each row so each insert has its own parameters. Every
                // row gets all five flags as "T" or "F".
                cmd = new MySqlCommand("insert into z_userrights (ZR_UserId, ZR_MenuId, ZR_Active, ZR_Insert, ZR_Update, ZR_Del, ZR_Print) values (@UserId, @MenuId, @Active, @Insert, @Update, @Del, @Print)", cn);
                cmd.Parameters.AddWithValue("@UserId", lngUserId);
                cmd.Parameters.AddWithValue("@MenuId", long.Parse(row.Cells["MenuId"].Value.ToString()));
                cmd.Parameters.AddWithValue("@Active", Flag(row.Cells["Active"].Value));
                cmd.Parameters.AddWithValue("@Insert", Flag(row.Cells["Insert"].Value));
                cmd.Parameters.AddWithValue("@Update", Flag(row.Cells["Update"].Value));
                cmd.Parameters.AddWithValue("@Del", Flag(row.Cells["Del"].Value));
                cmd.Parameters.AddWithValue("@Print", Flag(row.Cells["Print"].Value));
                cmd.ExecuteNonQuery();
            }
        }

        static string Flag(object objValue)
        {
            // A null cell gives "F". Otherwise the value goes through Convert.ToBoolean, so true
            // gives "T" and false gives "F".
            return objValue != null && Convert.ToBoolean(objValue) ? "T" : "F";
        }

        public void Clear_Controls()
        {
            // This returns to new mode with id 0, so the next save creates a user instead of
            // editing the last one.
            SaveFlag = "New";
            UserId = 0;
            txtUserName.Text = "";
            txtPassword.Text = "";
            txtRemarks.Text = "";
            chkDashboard.Checked = false;
            chkMenuRights.Checked = false;
            // The grid is rebuilt with every right ticked.
            Fill_Menus();
            txtUserName.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
