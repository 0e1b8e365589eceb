using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// Sends the bill message of the ticked invoices to the company's own mobile number
    /// (Global SelfMobileNo of the company INI) through the SMS route the company uses.
    /// StrMessage is the text handed in; SMSFlag comes back with the sender's reply, or "Cancel".
    /// </summary>
    public partial class frmSelfsms : Form
    {
        public string StrMessage = "";
        public string SMSFlag = "Cancel";

        public frmSelfsms()
        {
            InitializeComponent();
        }

        private void frmSelfsms_Load(object sender, EventArgs e)
        {
            txtMobileNo.Text = Program.oGlobal.SelfMobileNo;
            txtMessage.Text = StrMessage;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (txtMobileNo.Text.Trim() == "")
            {
                MessageBox.Show("Please Enter Mobile No.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtMobileNo.Focus();
                return;
            }
            if (Program.oGlobal.smsFlag == "D")
            {
                SMSFlag = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, txtMessage.Text, txtMobileNo.Text.Trim());
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                SMSFlag = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, txtMessage.Text, txtMobileNo.Text.Trim());
            }
            else
            {
                SMSFlag = Weldano.sms.SendSMS_GateWay(txtMobileNo.Text.Trim(), txtMessage.Text, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            SMSFlag = "Cancel";
            Close();
        }
    }
}
