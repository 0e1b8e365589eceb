namespace ABM_6.Forms.Item
{
    partial class frmGodownNew
    {
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.Label lblName;
        protected System.Windows.Forms.TextBox txtName;
        protected System.Windows.Forms.Label lblAlias;
        protected System.Windows.Forms.TextBox txtAlias;
        protected System.Windows.Forms.Label lblCode;
        protected System.Windows.Forms.TextBox txtCode;
        protected System.Windows.Forms.Label lblAddress1;
        protected System.Windows.Forms.TextBox txtAddress1;
        protected System.Windows.Forms.Label lblAddress2;
        protected System.Windows.Forms.TextBox txtAddress2;
        protected System.Windows.Forms.Label lblCity;
        protected System.Windows.Forms.TextBox txtCity;
        protected System.Windows.Forms.Label lblState;
        protected System.Windows.Forms.TextBox txtState;
        protected System.Windows.Forms.Label lblPin;
        protected System.Windows.Forms.TextBox txtPin;
        protected System.Windows.Forms.Label lblDesc;
        protected System.Windows.Forms.TextBox txtDesc;
        protected System.Windows.Forms.Button btnSave;
        protected System.Windows.Forms.Button btnCancel;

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
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblAlias = new System.Windows.Forms.Label();
            this.txtAlias = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.txtState = new System.Windows.Forms.TextBox();
            this.lblPin = new System.Windows.Forms.Label();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 19);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name";
            this.txtName.Location = new System.Drawing.Point(130, 15);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(250, 22);
            this.txtName.TabIndex = 1;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.lblAlias.AutoSize = true;
            this.lblAlias.Location = new System.Drawing.Point(15, 49);
            this.lblAlias.Name = "lblAlias";
            this.lblAlias.Text = "Display Name";
            this.txtAlias.Location = new System.Drawing.Point(130, 45);
            this.txtAlias.Name = "txtAlias";
            this.txtAlias.Size = new System.Drawing.Size(250, 22);
            this.txtAlias.TabIndex = 2;
            this.Controls.Add(this.lblAlias);
            this.Controls.Add(this.txtAlias);
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(15, 79);
            this.lblCode.Name = "lblCode";
            this.lblCode.Text = "Code";
            this.txtCode.Location = new System.Drawing.Point(130, 75);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(250, 22);
            this.txtCode.TabIndex = 3;
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtCode);
            this.lblAddress1.AutoSize = true;
            this.lblAddress1.Location = new System.Drawing.Point(15, 109);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Text = "Address 1";
            this.txtAddress1.Location = new System.Drawing.Point(130, 105);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(250, 22);
            this.txtAddress1.TabIndex = 4;
            this.Controls.Add(this.lblAddress1);
            this.Controls.Add(this.txtAddress1);
            this.lblAddress2.AutoSize = true;
            this.lblAddress2.Location = new System.Drawing.Point(15, 139);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Text = "Address 2";
            this.txtAddress2.Location = new System.Drawing.Point(130, 135);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(250, 22);
            this.txtAddress2.TabIndex = 5;
            this.Controls.Add(this.lblAddress2);
            this.Controls.Add(this.txtAddress2);
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(15, 169);
            this.lblCity.Name = "lblCity";
            this.lblCity.Text = "City";
            this.txtCity.Location = new System.Drawing.Point(130, 165);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(250, 22);
            this.txtCity.TabIndex = 6;
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.txtCity);
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(15, 199);
            this.lblState.Name = "lblState";
            this.lblState.Text = "State";
            this.txtState.Location = new System.Drawing.Point(130, 195);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(250, 22);
            this.txtState.TabIndex = 7;
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.txtState);
            this.lblPin.AutoSize = true;
            this.lblPin.Location = new System.Drawing.Point(15, 229);
            this.lblPin.Name = "lblPin";
            this.lblPin.Text = "Pin";
            this.txtPin.Location = new System.Drawing.Point(130, 225);
            this.txtPin.Name = "txtPin";
            this.txtPin.Size = new System.Drawing.Size(250, 22);
            this.txtPin.TabIndex = 8;
            this.Controls.Add(this.lblPin);
            this.Controls.Add(this.txtPin);
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(15, 259);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Text = "Description";
            this.txtDesc.Location = new System.Drawing.Point(130, 255);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(250, 22);
            this.txtDesc.TabIndex = 9;
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.txtDesc);

            this.btnSave.Location = new System.Drawing.Point(130, 295);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 28);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            this.btnCancel.Location = new System.Drawing.Point(225, 295);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 340);
            this.Name = "frmGodownNew";
            this.Text = "Godown";
            this.Activated += new System.EventHandler(this.frmGodownNew_Activated);
            this.Load += new System.EventHandler(this.frmGodownNew_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
