namespace ABM_6.Forms.Invoice
{
    partial class FrmCFormZENVATEC
    {
        private System.Windows.Forms.CheckBox chkRcvdForm;
        private System.Windows.Forms.Label lblFormNo;
        private System.Windows.Forms.TextBox txtFormNo;
        private System.Windows.Forms.Label lblFormDate;
        private System.Windows.Forms.DateTimePicker dtpFormDate;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.chkRcvdForm = new System.Windows.Forms.CheckBox();
            this.lblFormNo = new System.Windows.Forms.Label();
            this.txtFormNo = new System.Windows.Forms.TextBox();
            this.lblFormDate = new System.Windows.Forms.Label();
            this.dtpFormDate = new System.Windows.Forms.DateTimePicker();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.chkRcvdForm.Name = "chkRcvdForm";
            this.chkRcvdForm.Text = "Form Received";
            this.chkRcvdForm.Location = new System.Drawing.Point(20, 15);
            this.chkRcvdForm.Size = new System.Drawing.Size(200, 24);
            this.lblFormNo.Name = "lblFormNo";
            this.lblFormNo.Text = "Form No";
            this.lblFormNo.Location = new System.Drawing.Point(20, 50);
            this.lblFormNo.Size = new System.Drawing.Size(90, 20);
            this.txtFormNo.Name = "txtFormNo";
            this.txtFormNo.Location = new System.Drawing.Point(115, 48);
            this.txtFormNo.Size = new System.Drawing.Size(160, 22);
            this.lblFormDate.Name = "lblFormDate";
            this.lblFormDate.Text = "Form Date";
            this.lblFormDate.Location = new System.Drawing.Point(20, 82);
            this.lblFormDate.Size = new System.Drawing.Size(90, 20);
            this.dtpFormDate.Name = "dtpFormDate";
            this.dtpFormDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFormDate.CustomFormat = "dd/MM/yyyy";
            this.dtpFormDate.Location = new System.Drawing.Point(115, 80);
            this.dtpFormDate.Size = new System.Drawing.Size(160, 22);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "&Save";
            this.btnSave.Location = new System.Drawing.Point(115, 120);
            this.btnSave.Size = new System.Drawing.Size(75, 26);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Location = new System.Drawing.Point(200, 120);
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.chkRcvdForm);
            this.Controls.Add(this.lblFormNo);
            this.Controls.Add(this.txtFormNo);
            this.Controls.Add(this.lblFormDate);
            this.Controls.Add(this.dtpFormDate);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 165);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "FrmCFormZENVATEC";
            this.Text = "C Form";
            this.Load += new System.EventHandler(this.FrmCFormZENVATEC_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
