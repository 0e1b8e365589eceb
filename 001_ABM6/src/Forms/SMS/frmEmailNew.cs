using System;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;
using ClassLibrary1;

namespace ABM_6.Forms.SMS
{
    /// <summary>
    /// Sends a typed e-mail (to, subject, text and an optional attached file) from the company's
    /// mail id. As for the reports' mail, SmtpClient takes the host from Amisys.ini [Common]
    /// SmtpHost (this machine by default) and keeps the message as an .eml file in the outbox
    /// ([Common] OutboxPath, beside the program by default, folder Mail).
    /// </summary>
    public partial class frmEmailNew : Form
    {
        public frmEmailNew()
        {
            InitializeComponent();
        }

        private void frmEmailNew_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            txtFrom.Text = Program.oGlobal.FromEmailId;
        }

        private static string Setting(string Key, string Default)
        {
            return INIAccess.INIRead(Program.oGlobal.AmisysIni, "Common", Key, Default);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                    txtAttachment.Text = dlg.FileName;
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (txtFrom.Text.Trim() == "" || txtTo.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the mail ids");
                return;
            }
            try
            {
                using (MailMessage mail = new MailMessage())
                {
                    mail.From = new MailAddress(txtFrom.Text.Trim());
                    foreach (string To in txtTo.Text.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                        mail.To.Add(To.Trim());
                    mail.Subject = txtSubject.Text;
                    mail.Body = txtBody.Text;
                    if (txtAttachment.Text.Trim() != "")
                        mail.Attachments.Add(new Attachment(txtAttachment.Text.Trim()));
                    string Folder = Path.Combine(Setting("OutboxPath", AppDomain.CurrentDomain.BaseDirectory + "Outbox"), "Mail");
                    Directory.CreateDirectory(Folder);
                    SmtpClient smtp = new SmtpClient(Setting("SmtpHost", "127.0.0.1"));
                    smtp.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                    smtp.PickupDirectoryLocation = Folder;
                    smtp.Send(mail);
                }
                MessageBox.Show("Mail Sent Successfully");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ Send Mail : " + ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
