namespace ABM_6.Forms.Item
{
    partial class frmItemGroupNew
    {
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.Label lblName;
        protected System.Windows.Forms.TextBox txtName;
        protected System.Windows.Forms.Label lblAlias;
        protected System.Windows.Forms.TextBox txtAlias;
        protected System.Windows.Forms.Label lblCode;
        protected System.Windows.Forms.TextBox txtCode;
        protected System.Windows.Forms.Label lblGroup;
        protected System.Windows.Forms.ComboBox cmbGroup;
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
            this.lblGroup = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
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
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(15, 109);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Text = "Under Group";
            this.cmbGroup.Location = new System.Drawing.Point(130, 105);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(250, 22);
            this.cmbGroup.TabIndex = 4;
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.cmbGroup);
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(15, 139);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Text = "Description";
            this.txtDesc.Location = new System.Drawing.Point(130, 135);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(250, 22);
            this.txtDesc.TabIndex = 5;
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.txtDesc);

            this.btnSave.Location = new System.Drawing.Point(130, 175);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 28);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            this.btnCancel.Location = new System.Drawing.Point(225, 175);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 220);
            this.Name = "frmItemGroupNew";
            this.Text = "Item Group";
            this.Activated += new System.EventHandler(this.frmItemGroupNew_Activated);
            this.Load += new System.EventHandler(this.frmItemGroupNew_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmItemGroupNew_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
