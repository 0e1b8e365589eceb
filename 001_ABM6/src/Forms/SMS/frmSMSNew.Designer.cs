namespace ABM_6.Forms.SMS
{
    partial class frmSMSNew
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReply = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblMobileNos = new System.Windows.Forms.Label();
            this.txtMobileNos = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbGroup
            // 
            this.cmbGroup.Location = new System.Drawing.Point(12, 12);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(150, 20);
            this.cmbGroup.TabIndex = 0;
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.Items.AddRange(new object[] { "Customer", "Supplier", "Agent", "Employee" });
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.Location = new System.Drawing.Point(180, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(100, 20);
            this.chkSelectAll.TabIndex = 1;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // dgvList
            // 
            this.dgvList.Location = new System.Drawing.Point(12, 45);
            this.dgvList.Name = "dgvList";
            this.dgvList.Size = new System.Drawing.Size(600, 380);
            this.dgvList.TabIndex = 2;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colSelect, this.colName, this.colMobile, this.colReply });
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.Columns[1].ReadOnly = true;
            this.dgvList.Columns[3].ReadOnly = true;
            // 
            // colSelect
            // 
            this.colSelect.HeaderText = "Select";
            this.colSelect.Name = "colSelect";
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.Width = 220;
            // 
            // colMobile
            // 
            this.colMobile.HeaderText = "Mobile";
            this.colMobile.Name = "colMobile";
            // 
            // colReply
            // 
            this.colReply.HeaderText = "Reply";
            this.colReply.Name = "colReply";
            // 
            // lblMobileNos
            // 
            this.lblMobileNos.AutoSize = true;
            this.lblMobileNos.Location = new System.Drawing.Point(630, 45);
            this.lblMobileNos.Name = "lblMobileNos";
            this.lblMobileNos.Text = "Other Numbers :";
            // 
            // txtMobileNos
            // 
            this.txtMobileNos.Location = new System.Drawing.Point(630, 65);
            this.txtMobileNos.Name = "txtMobileNos";
            this.txtMobileNos.Size = new System.Drawing.Size(300, 60);
            this.txtMobileNos.TabIndex = 3;
            this.txtMobileNos.Multiline = true;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(630, 140);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "Message :";
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new System.Drawing.Point(630, 160);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(300, 150);
            this.txtMessage.TabIndex = 4;
            this.txtMessage.Multiline = true;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(630, 330);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(95, 35);
            this.btnSend.TabIndex = 5;
            this.btnSend.Text = "&Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(733, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSMSNew
            // 
            this.ClientSize = new System.Drawing.Size(950, 440);
            this.Controls.Add(this.cmbGroup);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.lblMobileNos);
            this.Controls.Add(this.txtMobileNos);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmSMSNew";
            this.Text = "Send SMS";
            this.Load += new System.EventHandler(this.frmSMSNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMobile;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReply;
        private System.Windows.Forms.Label lblMobileNos;
        private System.Windows.Forms.TextBox txtMobileNos;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnCancel;
    }
}
