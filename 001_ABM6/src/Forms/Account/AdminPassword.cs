using System;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// Admin password check the entry screens open before they unlock a locked save
    /// (frmNewChallanQuadalio.unlockAcc, frmGInvoiceGARRERELNew): a user name and password are
    /// checked against user_master through UserMasterDL.Validate. blnflag is true only when they
    /// match; closing or cancelling leaves it false.
    /// </summary>
    public partial class AdminPassword : Form
    {
        private string LogMessage;
        UserMasterDL ObjUserDL = new UserMasterDL(Program.MyCmp2, Program.oGlobal);
        public bool blnflag = false;

        public AdminPassword()
        {
            InitializeComponent();
        }

        private void AdminPassword_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.AcceptButton = btnOK;
                this.CancelButton = btnCancel;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string UserType = "", DashboadFlag = "";
                if (ObjUserDL.Validate(txtUser.Text, txtPassword.Text, ref UserType, ref DashboadFlag) > 0)
                {
                    blnflag = true;
                    this.Close();
                    return;
                }
                blnflag = false;
                MessageBox.Show("Invalid User Name or Password...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPassword.Focus();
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
            blnflag = false;
            this.Close();
        }
    }
}
