namespace ABM_6.MDI
{
    partial class frmcmpdetail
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
            this.lblCmpName = new System.Windows.Forms.Label();
            this.txtCmpName = new System.Windows.Forms.TextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.lblAddress3 = new System.Windows.Forms.Label();
            this.txtAddress3 = new System.Windows.Forms.TextBox();
            this.lblArea = new System.Windows.Forms.Label();
            this.txtArea = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblPin = new System.Windows.Forms.Label();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.txtState = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.lblMobile = new System.Windows.Forms.Label();
            this.txtMobile = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblPanNo = new System.Windows.Forms.Label();
            this.txtPanNo = new System.Windows.Forms.TextBox();
            this.lblTinNo = new System.Windows.Forms.Label();
            this.txtTinNo = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCmpName
            // 
            this.lblCmpName.Location = new System.Drawing.Point(20, 23);
            this.lblCmpName.Name = "lblCmpName";
            this.lblCmpName.Size = new System.Drawing.Size(110, 20);
            this.lblCmpName.Text = "Company Name";
            // 
            // txtCmpName
            // 
            this.txtCmpName.Location = new System.Drawing.Point(135, 20);
            this.txtCmpName.Name = "txtCmpName";
            this.txtCmpName.Size = new System.Drawing.Size(330, 20);
            this.txtCmpName.TabIndex = 0;
            // 
            // lblAddress1
            // 
            this.lblAddress1.Location = new System.Drawing.Point(20, 51);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Size = new System.Drawing.Size(110, 20);
            this.lblAddress1.Text = "Address 1";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(135, 48);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(330, 20);
            this.txtAddress1.TabIndex = 1;
            // 
            // lblAddress2
            // 
            this.lblAddress2.Location = new System.Drawing.Point(20, 79);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(110, 20);
            this.lblAddress2.Text = "Address 2";
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(135, 76);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(330, 20);
            this.txtAddress2.TabIndex = 2;
            // 
            // lblAddress3
            // 
            this.lblAddress3.Location = new System.Drawing.Point(20, 107);
            this.lblAddress3.Name = "lblAddress3";
            this.lblAddress3.Size = new System.Drawing.Size(110, 20);
            this.lblAddress3.Text = "Address 3";
            // 
            // txtAddress3
            // 
            this.txtAddress3.Location = new System.Drawing.Point(135, 104);
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.Size = new System.Drawing.Size(330, 20);
            this.txtAddress3.TabIndex = 3;
            // 
            // lblArea
            // 
            this.lblArea.Location = new System.Drawing.Point(20, 135);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(110, 20);
            this.lblArea.Text = "Area";
            // 
            // txtArea
            // 
            this.txtArea.Location = new System.Drawing.Point(135, 132);
            this.txtArea.Name = "txtArea";
            this.txtArea.Size = new System.Drawing.Size(330, 20);
            this.txtArea.TabIndex = 4;
            // 
            // lblCity
            // 
            this.lblCity.Location = new System.Drawing.Point(20, 163);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(110, 20);
            this.lblCity.Text = "City";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(135, 160);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(330, 20);
            this.txtCity.TabIndex = 5;
            // 
            // lblPin
            // 
            this.lblPin.Location = new System.Drawing.Point(20, 191);
            this.lblPin.Name = "lblPin";
            this.lblPin.Size = new System.Drawing.Size(110, 20);
            this.lblPin.Text = "Pin";
            // 
            // txtPin
            // 
            this.txtPin.Location = new System.Drawing.Point(135, 188);
            this.txtPin.Name = "txtPin";
            this.txtPin.Size = new System.Drawing.Size(330, 20);
            this.txtPin.TabIndex = 6;
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(20, 219);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(110, 20);
            this.lblState.Text = "State";
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(135, 216);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(330, 20);
            this.txtState.TabIndex = 7;
            // 
            // lblCountry
            // 
            this.lblCountry.Location = new System.Drawing.Point(20, 247);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(110, 20);
            this.lblCountry.Text = "Country";
            // 
            // txtCountry
            // 
            this.txtCountry.Location = new System.Drawing.Point(135, 244);
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.Size = new System.Drawing.Size(330, 20);
            this.txtCountry.TabIndex = 8;
            // 
            // lblPhone
            // 
            this.lblPhone.Location = new System.Drawing.Point(20, 275);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(110, 20);
            this.lblPhone.Text = "Phone";
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(135, 272);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(330, 20);
            this.txtPhone.TabIndex = 9;
            // 
            // lblMobile
            // 
            this.lblMobile.Location = new System.Drawing.Point(20, 303);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Size = new System.Drawing.Size(110, 20);
            this.lblMobile.Text = "Mobile";
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new System.Drawing.Point(135, 300);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(330, 20);
            this.txtMobile.TabIndex = 10;
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(20, 331);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(110, 20);
            this.lblEmail.Text = "Email";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(135, 328);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(330, 20);
            this.txtEmail.TabIndex = 11;
            // 
            // lblPanNo
            // 
            this.lblPanNo.Location = new System.Drawing.Point(20, 359);
            this.lblPanNo.Name = "lblPanNo";
            this.lblPanNo.Size = new System.Drawing.Size(110, 20);
            this.lblPanNo.Text = "PAN No";
            // 
            // txtPanNo
            // 
            this.txtPanNo.Location = new System.Drawing.Point(135, 356);
            this.txtPanNo.Name = "txtPanNo";
            this.txtPanNo.Size = new System.Drawing.Size(330, 20);
            this.txtPanNo.TabIndex = 12;
            // 
            // lblTinNo
            // 
            this.lblTinNo.Location = new System.Drawing.Point(20, 387);
            this.lblTinNo.Name = "lblTinNo";
            this.lblTinNo.Size = new System.Drawing.Size(110, 20);
            this.lblTinNo.Text = "GST / TIN No";
            // 
            // txtTinNo
            // 
            this.txtTinNo.Location = new System.Drawing.Point(135, 384);
            this.txtTinNo.Name = "txtTinNo";
            this.txtTinNo.Size = new System.Drawing.Size(330, 20);
            this.txtTinNo.TabIndex = 13;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(309, 422);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(390, 422);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmcmpdetail
            // 
            this.ClientSize = new System.Drawing.Size(490, 467);
            this.Controls.Add(this.lblCmpName);
            this.Controls.Add(this.txtCmpName);
            this.Controls.Add(this.lblAddress1);
            this.Controls.Add(this.txtAddress1);
            this.Controls.Add(this.lblAddress2);
            this.Controls.Add(this.txtAddress2);
            this.Controls.Add(this.lblAddress3);
            this.Controls.Add(this.txtAddress3);
            this.Controls.Add(this.lblArea);
            this.Controls.Add(this.txtArea);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.lblPin);
            this.Controls.Add(this.txtPin);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.txtState);
            this.Controls.Add(this.lblCountry);
            this.Controls.Add(this.txtCountry);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.lblMobile);
            this.Controls.Add(this.txtMobile);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblPanNo);
            this.Controls.Add(this.txtPanNo);
            this.Controls.Add(this.lblTinNo);
            this.Controls.Add(this.txtTinNo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmcmpdetail";
            this.Text = "Company Update";
            this.Load += new System.EventHandler(this.frmcmpdetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblCmpName;
        private System.Windows.Forms.TextBox txtCmpName;
        private System.Windows.Forms.Label lblAddress1;
        private System.Windows.Forms.TextBox txtAddress1;
        private System.Windows.Forms.Label lblAddress2;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.Label lblAddress3;
        private System.Windows.Forms.TextBox txtAddress3;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.TextBox txtArea;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label lblPin;
        private System.Windows.Forms.TextBox txtPin;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.TextBox txtCountry;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label lblMobile;
        private System.Windows.Forms.TextBox txtMobile;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblPanNo;
        private System.Windows.Forms.TextBox txtPanNo;
        private System.Windows.Forms.Label lblTinNo;
        private System.Windows.Forms.TextBox txtTinNo;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
