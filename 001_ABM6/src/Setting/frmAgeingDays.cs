using System;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Setting
{
    /// <summary>
    /// The day bands of the ageing reports: band N runs from day FN to day TN, kept in the
    /// company INI under [AgeingDays] (F1..F6, T1..T6), where the ageing reports read them.
    /// </summary>
    public partial class frmAgeingDays : Form
    {
        private string LogMessage;

        public frmAgeingDays()
        {
            InitializeComponent();
        }

        private void frmAgeingDays_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                for (int i = 1; i <= 6; i++)
                {
                    txtFrom[i - 1].Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "F" + i, "0");
                    txtTo[i - 1].Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgeingDays", "T" + i, "0");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The reports parse the values as whole days, so each is checked before any is
                // written.
                for (int i = 0; i < 6; i++)
                {
                    int.Parse(txtFrom[i].Text.Trim());
                    int.Parse(txtTo[i].Text.Trim());
                }
                for (int i = 1; i <= 6; i++)
                {
                    INIAccess.INIWrite(Program.oGlobal.CompanyIni, "AgeingDays", "F" + i, txtFrom[i - 1].Text.Trim());
                    INIAccess.INIWrite(Program.oGlobal.CompanyIni, "AgeingDays", "T" + i, txtTo[i - 1].Text.Trim());
                }
                MessageBox.Show("Saved Successfully");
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
