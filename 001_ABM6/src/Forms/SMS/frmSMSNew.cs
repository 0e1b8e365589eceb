using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM_6.Forms.SMS
{
    /// <summary>
    /// Sends one typed message to the ticked accounts of a group (their first mobile number) and to
    /// any numbers typed in, through the SMS route Amisys.ini names (smsFlag: "D" the modem, "G" the
    /// gateway at [Common] SMSGateway, "W" the web service); each number's reply is shown
    /// against it.
    /// </summary>
    public partial class frmSMSNew : Form
    {
        public frmSMSNew()
        {
            InitializeComponent();
        }

        private void frmSMSNew_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            if (cmbGroup.SelectedIndex < 0)
                cmbGroup.SelectedIndex = 0;
        }

        private long Group_Of(string Name)
        {
            switch (Name)
            {
                case "Customer": return Program.oGlobal.GrpCustomer;
                case "Supplier": return Program.oGlobal.GrpSupplier;
                case "Agent": return Program.oGlobal.GrpAgent;
                default: return Program.oGlobal.GrpEmployee;
            }
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvList.Rows.Clear();
            List<ABM6_Account.Account> Lst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Group_Of(cmbGroup.Text).ToString(), "", "", "");
            if (Lst == null)
                return;
            for (int i = 0; i < Lst.Count; i++)
            {
                int r = dgvList.Rows.Add();
                dgvList["colSelect", r].Value = false;
                dgvList["colName", r].Value = Lst[i].Name__AM_AccName;
                dgvList["colMobile", r].Value = Lst[i].AccDetails.Mobile1__AD_Mobile1;
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvList.Rows.Count; i++)
                dgvList["colSelect", i].Value = chkSelectAll.Checked;
        }

        /// <summary>Sends Msg to one number by the configured route and returns the reply.</summary>
        public string Send_Message(string Msg, string Number)
        {
            string Flag = Program.oGlobal.smsFlag;
            if (Flag == "D")
                return Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Msg, Number);
            if (Flag == "G")
                return Weldano.sms.SendSMS_GateWay(Number, Msg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (Flag == "W")
                return Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Msg, Number);
            return "";
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (txtMessage.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the message");
                txtMessage.Focus();
                return;
            }
            int Sent = 0;
            dgvList.EndEdit();
            for (int i = 0; i < dgvList.Rows.Count; i++)
            {
                string Mobile = Convert.ToString(dgvList["colMobile", i].Value).Trim();
                if (Convert.ToBoolean(dgvList["colSelect", i].Value) && Mobile != "")
                {
                    dgvList["colReply", i].Value = Send_Message(txtMessage.Text, Mobile);
                    Sent++;
                }
            }
            foreach (string No in txtMobileNos.Text.Split(new char[] { ',', ';', '\n', '\r', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Send_Message(txtMessage.Text, No.Trim());
                Sent++;
            }
            MessageBox.Show(Sent == 0 ? "Please select the numbers" : "Message sent to " + Sent + " number(s)");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
