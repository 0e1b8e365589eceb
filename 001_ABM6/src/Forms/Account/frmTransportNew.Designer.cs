namespace ABM_6.Forms.Account
{
    partial class frmTransportNew
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblAccountName = new System.Windows.Forms.Label();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblMobile = new System.Windows.Forms.Label();
            this.txtMobile = new System.Windows.Forms.TextBox();
            this.lblGSTNo = new System.Windows.Forms.Label();
            this.txtGSTNo = new System.Windows.Forms.TextBox();
            this.lblopeningBal = new System.Windows.Forms.Label();
            this.txtopeningBal = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.cmbSign = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // txtAccountName
            //
            this.lblAccountName.AutoSize = true;
            this.lblAccountName.Location = new System.Drawing.Point(12, 18);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Text = "Name";
            this.txtAccountName.Location = new System.Drawing.Point(110, 15);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(300, 20);
            this.txtAccountName.TabIndex = 0;
            //
            // txtDisplayName
            //
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(12, 48);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Text = "Display Name";
            this.txtDisplayName.Location = new System.Drawing.Point(110, 45);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(300, 20);
            this.txtDisplayName.TabIndex = 1;
            //
            // txtAddress1
            //
            this.lblAddress1.AutoSize = true;
            this.lblAddress1.Location = new System.Drawing.Point(12, 78);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Text = "Address";
            this.txtAddress1.Location = new System.Drawing.Point(110, 75);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(300, 20);
            this.txtAddress1.TabIndex = 2;
            //
            // txtCity
            //
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(12, 108);
            this.lblCity.Name = "lblCity";
            this.lblCity.Text = "City";
            this.txtCity.Location = new System.Drawing.Point(110, 105);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(300, 20);
            this.txtCity.TabIndex = 3;
            //
            // txtMobile
            //
            this.lblMobile.AutoSize = true;
            this.lblMobile.Location = new System.Drawing.Point(12, 138);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Text = "Mobile";
            this.txtMobile.Location = new System.Drawing.Point(110, 135);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(300, 20);
            this.txtMobile.TabIndex = 4;
            //
            // txtGSTNo
            //
            this.lblGSTNo.AutoSize = true;
            this.lblGSTNo.Location = new System.Drawing.Point(12, 168);
            this.lblGSTNo.Name = "lblGSTNo";
            this.lblGSTNo.Text = "GST No";
            this.txtGSTNo.Location = new System.Drawing.Point(110, 165);
            this.txtGSTNo.Name = "txtGSTNo";
            this.txtGSTNo.Size = new System.Drawing.Size(300, 20);
            this.txtGSTNo.TabIndex = 5;
            this.txtGSTNo.MaxLength = 15;
            //
            // txtopeningBal
            //
            this.lblopeningBal.AutoSize = true;
            this.lblopeningBal.Location = new System.Drawing.Point(12, 198);
            this.lblopeningBal.Name = "lblopeningBal";
            this.lblopeningBal.Text = "Opening";
            this.txtopeningBal.Location = new System.Drawing.Point(110, 195);
            this.txtopeningBal.Name = "txtopeningBal";
            this.txtopeningBal.Size = new System.Drawing.Size(120, 20);
            this.txtopeningBal.TabIndex = 6;
            this.txtopeningBal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtopeningBal_KeyPress);
            //
            // txtRemarks
            //
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(12, 228);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Text = "Remarks";
            this.txtRemarks.Location = new System.Drawing.Point(110, 225);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(300, 20);
            this.txtRemarks.TabIndex = 7;
            //
            // cmbSign
            //
            this.cmbSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSign.Items.AddRange(new object[] {
            "D",
            "C"});
            this.cmbSign.Location = new System.Drawing.Point(240, 195);
            this.cmbSign.Name = "cmbSign";
            this.cmbSign.Size = new System.Drawing.Size(50, 21);
            this.cmbSign.TabIndex = 7;
            this.txtRemarks.TabIndex = 8;
            //
            // btnSave
            //
            this.btnSave.Location = new System.Drawing.Point(110, 260);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(195, 260);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // frmTransportNew
            //
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 300);
            this.Controls.Add(this.lblAccountName);
            this.Controls.Add(this.txtAccountName);
            this.Controls.Add(this.lblDisplayName);
            this.Controls.Add(this.txtDisplayName);
            this.Controls.Add(this.lblAddress1);
            this.Controls.Add(this.txtAddress1);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.lblMobile);
            this.Controls.Add(this.txtMobile);
            this.Controls.Add(this.lblGSTNo);
            this.Controls.Add(this.txtGSTNo);
            this.Controls.Add(this.lblopeningBal);
            this.Controls.Add(this.txtopeningBal);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.cmbSign);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmTransportNew";
            this.Text = "Transport";
            this.Load += new System.EventHandler(this.frmTransportNew_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected System.Windows.Forms.Label lblAccountName;
        protected System.Windows.Forms.TextBox txtAccountName;
        protected System.Windows.Forms.Label lblDisplayName;
        protected System.Windows.Forms.TextBox txtDisplayName;
        protected System.Windows.Forms.Label lblAddress1;
        protected System.Windows.Forms.TextBox txtAddress1;
        protected System.Windows.Forms.Label lblCity;
        protected System.Windows.Forms.TextBox txtCity;
        protected System.Windows.Forms.Label lblMobile;
        protected System.Windows.Forms.TextBox txtMobile;
        protected System.Windows.Forms.Label lblGSTNo;
        protected System.Windows.Forms.TextBox txtGSTNo;
        protected System.Windows.Forms.Label lblopeningBal;
        protected System.Windows.Forms.TextBox txtopeningBal;
        protected System.Windows.Forms.Label lblRemarks;
        protected System.Windows.Forms.TextBox txtRemarks;
        protected System.Windows.Forms.ComboBox cmbSign;
        protected System.Windows.Forms.Button btnSave;
        protected System.Windows.Forms.Button btnCancel;
    }
}
