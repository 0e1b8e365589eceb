/*
 * Fills the About labels from Application and Program values when the form loads, and closes it on
 * Ok; a failure while loading is shown in a message box and written to the exception log.
 */
using System;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.MDI
{
    /// <summary>
    /// The About screen of the Help menu: the program, its version and patch level, and the
    /// company and year open.
    /// </summary>
    public partial class frmAbout : Form
    {
        private string LogMessage;

        public frmAbout()
        {
            InitializeComponent();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                lblProduct.Text = Application.ProductName;
                lblVersion.Text = "Version " + Application.ProductVersion + "   Patch " + Program.MaxPatchNo;
                lblCompany.Text = Program.CmpCode + " - " + Program.CmpName;
                lblYear.Text = "Year " + Program.CurrentYear + "   Database " + Program.DBName;
            }
            catch (Exception ex)
            {
                // Labels set before the throw keep their new text; the rest keep their designer
                // placeholders.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
