using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ClassLibrary1;
using LorraTor;
using ABM6_Item;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// The login: company, financial year, user and password. With them valid the company is
    /// opened for that year (Program.Set_Company), the user and rights are set
    /// (Program.Set_User) and the form closes with OK.
    /// </summary>
    public partial class frmLogin : Form
    {
        /// <summary>
        /// "T" when the login is shown again from the running main window to change company; the
        /// open company and year are then selected at first.
        /// </summary>
        public string ActiveFlag = "";
        DataTable dtCmp;
        string INIPath = AppDomain.CurrentDomain.BaseDirectory + "Amisys.ini";

        public frmLogin()
        {
            InitializeComponent();
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            try
            {
                this.AcceptButton = this.btnOk;
                this.CancelButton = this.btnCancel;
                dtCmp = Program.Read_CompanyList();
                cmbCompany.DisplayMember = "DisplayName";
                cmbCompany.ValueMember = "DBName";
                cmbCompany.DataSource = dtCmp;

                string strDB = INIAccess.INIRead(INIPath, "Local", "DBName", "");
                if (ActiveFlag == "T")
                    strDB = Program.DBName;
                for (int i = 0; i < dtCmp.Rows.Count; i++)
                {
                    if (dtCmp.Rows[i]["DBName"].ToString() == strDB)
                        cmbCompany.SelectedIndex = i;
                }
                Fill_Year();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmLogin ~ frmLogin_Load :" + ex.Message);
            }
        }

        private void cmbCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_Year();
        }

        /// <summary>
        /// The years of the selected company, from its INI; the last one is selected, or the
        /// open year when the company is changed from the main window.
        /// </summary>
        public void Fill_Year()
        {
            cmbYear.Items.Clear();
            if (cmbCompany.SelectedIndex < 0)
                return;
            DataRowView dr = (DataRowView)cmbCompany.SelectedItem;
            string CmpCode = dr.Row["CmpCode"].ToString();
            string strDBPath = INIAccess.INIRead(INIPath, "Local", "DBPath", "");
            List<string> lstYear = Program.Read_Years(strDBPath + CmpCode + @"\" + CmpCode + ".ini");
            for (int i = 0; i < lstYear.Count; i++)
            {
                cmbYear.Items.Add(lstYear[i]);
            }
            cmbYear.SelectedIndex = cmbYear.Items.Count - 1;
            if (ActiveFlag == "T" && cmbYear.Items.Contains(Program.CurrentYear))
                cmbYear.SelectedItem = Program.CurrentYear;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbCompany.SelectedIndex < 0)
                {
                    MessageBox.Show("Please select Company...");
                    cmbCompany.Focus();
                    return;
                }
                string strDB = cmbCompany.SelectedValue.ToString();
                string strDataSource = INIAccess.INIRead(INIPath, "Local", "DataSource", "127.0.0.1");

                // The user is checked in the chosen company before anything of the open company
                // is replaced.
                string UserType = "";
                string DashboardFlag = "";
                Company objCmp = new Company(strDB, strDataSource);
                // The global settings read the company INI the grid names; before any company is
                // open, that is the chosen company's.
                if (Program.oGlobal == null)
                    Weldano.AmiGridView.CmpIniPath = objCmp.CompanyINI;
                UserMasterDL objUserDL = new UserMasterDL(objCmp, Program.oGlobal ?? new ABM6_Global());
                int intUserId = objUserDL.Validate(txtUser.Text, txtPassword.Text, ref UserType, ref DashboardFlag);
                if (intUserId == -1)
                {
                    MessageBox.Show("User not found...");
                    txtUser.Focus();
                    return;
                }
                if (intUserId == -2)
                {
                    MessageBox.Show("Wrong Password...");
                    txtPassword.Focus();
                    return;
                }
                if (intUserId <= 0)
                    return;

                Program.Set_Company(strDB, cmbYear.Text);
                Program.MyCmp2.dtCmpName = dtCmp;
                Program.Set_User(intUserId, DashboardFlag);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmLogin ~ btnOk_Click :" + ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
