namespace ABM_6.Forms.Invoice
{
    partial class frmSelfsms
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMobileNo;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtMobileNo = new System.Windows.Forms.TextBox();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(10, 13);
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Name = "label1";
            this.label1.Text = "Mobile No";
            this.txtMobileNo.Location = new System.Drawing.Point(100, 10);
            this.txtMobileNo.Size = new System.Drawing.Size(200, 24);
            this.txtMobileNo.Name = "txtMobileNo";
            this.txtMessage.Location = new System.Drawing.Point(10, 40);
            this.txtMessage.Size = new System.Drawing.Size(400, 200);
            this.txtMessage.Multiline = true;
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessage.Name = "txtMessage";
            this.btnSend.Location = new System.Drawing.Point(230, 250);
            this.btnSend.Size = new System.Drawing.Size(85, 26);
            this.btnSend.Name = "btnSend";
            this.btnSend.Text = "Send";
            this.btnSend.Click += this.btnSend_Click;
            this.btnCancel.Location = new System.Drawing.Point(325, 250);
            this.btnCancel.Size = new System.Drawing.Size(85, 26);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += this.btnCancel_Click;
            this.ClientSize = new System.Drawing.Size(420, 285);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMobileNo);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.Load += this.frmSelfsms_Load;
            this.Name = "frmSelfsms";
            this.Text = "Self SMS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
