using System;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// Password prompt the GST GARREREL list opens before it edits, deletes or generates an
    /// e-invoice already made: the caller compares StrPassword with the company INI's
    /// Common/CancelEInvoicePassword. StrPassword is set only by OK; closing or cancelling
    /// leaves it null, so the caller's check fails.
    /// </summary>
    public partial class frmPassword : Form
    {
        private string LogMessage;
        public string StrPassword = null;

        public frmPassword()
        {
            InitializeComponent();
        }

        private void frmPassword_Load(object sender, EventArgs e)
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
            StrPassword = txtPassword.Text;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            StrPassword = null;
            this.Close();
        }
    }
}
