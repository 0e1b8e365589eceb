/*
 * A dialog that proposes a reference number and assigns it to the invoices listed in StrIds. Load
 * fills the box from Program.ObjInvoiceDL.GetRefNo_CovertingLetter, and the user can accept or
 * overwrite it. Save parses the box as a long and passes StrIds with the number as text to
 * updateRefNo_CovertingLetter, then closes.
 */
using System;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// The NKA agency lists' reference number dialog: offers the year's next reference number
    /// (InvoiceDL.GetRefNo_CovertingLetter) and gives it to the ticked invoices StrIds
    /// ("12,15") through InvoiceDL.updateRefNo_CovertingLetter; the lists filter by it (txtRefNo).
    /// </summary>
    public partial class frmUpdateRefNoAgency : Form
    {
        /// <summary>
        /// StrIds must be set before Show, and Save passes it on without checking it.
        /// </summary>
        public string StrIds = "";
        string LogMessage;

        public frmUpdateRefNoAgency()
        {
            InitializeComponent();
        }

        private void frmUpdateRefNoAgency_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                // If this lookup throws, the catch shows the error and the box stays empty, so
                // Save keeps warning until a number is typed.
                txtRefNo.Text = Program.ObjInvoiceDL.GetRefNo_CovertingLetter().ToString();
                txtRefNo.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                long RefNo;
                // Only whole numbers that fit in a long pass, and a leading sign is accepted.
                // Entries such as "12a", "1.5" or blank show the warning.
                if (!long.TryParse(txtRefNo.Text.Trim(), out RefNo))
                {
                    MessageBox.Show("Please Enter Reference No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRefNo.Focus();
                    return;
                }
                // The number is turned back into text after parsing, so leading zeros are dropped:
                // "007" is saved as "7".
                Program.ObjInvoiceDL.updateRefNo_CovertingLetter(StrIds, RefNo.ToString());
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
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
