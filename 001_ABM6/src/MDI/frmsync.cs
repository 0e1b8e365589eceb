/*
 * Pushes account data to the web server in one step. Load shows the configured WebURL. Sync builds
 * the customers.php address with the client id and company code, reads accounts through
 * Program.ObjAccountDL.ReadAccountByDate and sends the table with that address to
 * insertaccountDataToServer. Any exception is shown and logged.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM_6
{
    /// <summary>
    /// Sends the company's accounts to the web server (AccountDL.ReadAccountByDate and
    /// insertaccountDataToServer, the calls the account screens make for one account after a
    /// save), at the address of the company's Server / WebUrl setting.
    /// </summary>
    public partial class frmsync : Form
    {
        private string LogMessage;

        public frmsync()
        {
            InitializeComponent();
        }

        private void frmsync_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                lblServer.Text = "Server : " + Program.oGlobal.WebURL;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSync_Click(object sender, EventArgs e)
        {
            try
            {
                // WebURL is joined directly to the relative path, so it needs a trailing slash.
                // The query carries clientid, cmpcode, strtype=item and strflag=Edit.
                string URL = Program.oGlobal.WebURL + "ABM6/PHP/v0/customers.php?clientid=" + Program.ClientId
                    + "&cmpcode=" + Program.oGlobal.CmpCode + "&strtype=item&strflag=Edit";
                // Both date bounds are the same moment, the current time.
                DataTable dt = Program.ObjAccountDL.ReadAccountByDate(DateTime.Now, DateTime.Now);
                // A null table ends the click with no status text and no message.
                if (dt == null)
                    return;
                int k = Program.ObjAccountDL.insertaccountDataToServer(dt, URL);
                // The status shows the number of rows read, whatever the send returned.
                lblStatus.Text = "Accounts : " + dt.Rows.Count;
                // Only a return value of 1 shows the success message. Any other value shows
                // nothing.
                if (k == 1)
                    MessageBox.Show("Data Sync Successfully");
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
