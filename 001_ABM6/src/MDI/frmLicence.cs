using System;
using System.Windows.Forms;
using LorraTor;
using Weldano;

namespace ABM_6.MDI
{
    /// <summary>
    /// The Licence screen of the Help menu: shows whether the licence of the open company covers
    /// a date (today at first), as MyString.Validate_Date_License decides it for every entry.
    /// It only shows the state; it takes no key and changes nothing.
    /// </summary>
    public partial class frmLicence : Form
    {
        private string LogMessage;

        public frmLicence()
        {
            InitializeComponent();
        }

        private void frmLicence_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                dtpDate.Value = DateTime.Today;
                Show_LicenceState();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Show_LicenceState()
        {
            string strMsg = "";
            if (MyString.Validate_Date_License(dtpDate.Value, ref strMsg))
                lblState.Text = "Licence is valid on " + dtpDate.Value.ToString("dd/MM/yyyy") + ".";
            else
                lblState.Text = strMsg;
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            Show_LicenceState();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
