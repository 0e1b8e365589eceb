namespace ABM_6.Forms
{
    partial class frmUserNew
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
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.chkDashboard = new System.Windows.Forms.CheckBox();
            this.chkMenuRights = new System.Windows.Forms.CheckBox();
            this.dgRights = new System.Windows.Forms.DataGridView();
            this.MenuId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MenuName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MenuRemarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colInsert = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colUpdate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPrint = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgRights)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(20, 23);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(100, 20);
            this.lblUserName.Text = "User Name";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(125, 20);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(250, 20);
            this.txtUserName.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(20, 51);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(100, 20);
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(125, 48);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(250, 20);
            this.txtPassword.TabIndex = 1;
            // 
            // lblRemarks
            // 
            this.lblRemarks.Location = new System.Drawing.Point(20, 79);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(100, 20);
            this.lblRemarks.Text = "User Type";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(125, 76);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(250, 20);
            this.txtRemarks.TabIndex = 2;
            // 
            // chkDashboard
            // 
            this.chkDashboard.Location = new System.Drawing.Point(420, 20);
            this.chkDashboard.Name = "chkDashboard";
            this.chkDashboard.Size = new System.Drawing.Size(150, 20);
            this.chkDashboard.TabIndex = 3;
            this.chkDashboard.Text = "Dashboard";
            // 
            // chkMenuRights
            // 
            this.chkMenuRights.Location = new System.Drawing.Point(420, 48);
            this.chkMenuRights.Name = "chkMenuRights";
            this.chkMenuRights.Size = new System.Drawing.Size(150, 20);
            this.chkMenuRights.TabIndex = 4;
            this.chkMenuRights.Text = "Menu Rights";
            // 
            // dgRights
            // 
            this.dgRights.AllowUserToAddRows = false;
            this.dgRights.AllowUserToDeleteRows = false;
            this.dgRights.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgRights.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MenuId, this.MenuName, this.MenuRemarks, this.colActive, this.colInsert, this.colUpdate, this.colDel, this.colPrint});
            this.dgRights.Location = new System.Drawing.Point(20, 110);
            this.dgRights.Name = "dgRights";
            this.dgRights.RowHeadersVisible = false;
            this.dgRights.Size = new System.Drawing.Size(760, 380);
            this.dgRights.TabIndex = 5;
            this.MenuId.Name = "MenuId";
            this.MenuId.HeaderText = "Id";
            this.MenuId.Visible = false;
            this.MenuName.Name = "MenuName";
            this.MenuName.HeaderText = "Menu";
            this.MenuName.ReadOnly = true;
            this.MenuName.Width = 220;
            this.MenuRemarks.Name = "MenuRemarks";
            this.MenuRemarks.HeaderText = "Remarks";
            this.MenuRemarks.ReadOnly = true;
            this.MenuRemarks.Width = 220;
            this.colActive.Name = "Active";
            this.colActive.HeaderText = "Active";
            this.colActive.Width = 60;
            this.colInsert.Name = "Insert";
            this.colInsert.HeaderText = "Insert";
            this.colInsert.Width = 60;
            this.colUpdate.Name = "Update";
            this.colUpdate.HeaderText = "Update";
            this.colUpdate.Width = 60;
            this.colDel.Name = "Del";
            this.colDel.HeaderText = "Delete";
            this.colDel.Width = 60;
            this.colPrint.Name = "Print";
            this.colPrint.HeaderText = "Print";
            this.colPrint.Width = 60;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(624, 500);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(705, 500);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmUserNew
            // 
            this.ClientSize = new System.Drawing.Size(800, 540);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.chkDashboard);
            this.Controls.Add(this.chkMenuRights);
            this.Controls.Add(this.dgRights);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmUserNew";
            this.Text = "User New";
            this.Load += new System.EventHandler(this.frmUserNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgRights)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.CheckBox chkDashboard;
        private System.Windows.Forms.CheckBox chkMenuRights;
        private System.Windows.Forms.DataGridView dgRights;
        private System.Windows.Forms.DataGridViewTextBoxColumn MenuId;
        private System.Windows.Forms.DataGridViewTextBoxColumn MenuName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MenuRemarks;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colActive;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colInsert;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colUpdate;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colDel;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colPrint;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
