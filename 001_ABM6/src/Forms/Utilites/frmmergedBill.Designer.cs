namespace ABM_6.Forms.Utilites
{
    partial class frmmergedBill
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
            this.lblAccType = new System.Windows.Forms.Label();
            this.cmbAccType = new System.Windows.Forms.ComboBox();
            this.lblFrom = new System.Windows.Forms.Label();
            this.cmbFromAccount = new System.Windows.Forms.ComboBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.cmbToAccount = new System.Windows.Forms.ComboBox();
            this.chkAllCompany = new System.Windows.Forms.CheckBox();
            this.btnMerge = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAccType
            // 
            this.lblAccType.AutoSize = true;
            this.lblAccType.Location = new System.Drawing.Point(12, 15);
            this.lblAccType.Name = "lblAccType";
            this.lblAccType.Text = "Type :";
            // 
            // cmbAccType
            // 
            this.cmbAccType.Location = new System.Drawing.Point(110, 12);
            this.cmbAccType.Name = "cmbAccType";
            this.cmbAccType.Size = new System.Drawing.Size(150, 20);
            this.cmbAccType.TabIndex = 0;
            this.cmbAccType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccType.Items.AddRange(new object[] { "Customer", "Supplier", "Worker", "Agent" });
            this.cmbAccType.SelectedIndexChanged += new System.EventHandler(this.cmbAccType_SelectedIndexChanged);
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(12, 45);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Text = "Merge Account :";
            // 
            // cmbFromAccount
            // 
            this.cmbFromAccount.Location = new System.Drawing.Point(110, 42);
            this.cmbFromAccount.Name = "cmbFromAccount";
            this.cmbFromAccount.Size = new System.Drawing.Size(300, 20);
            this.cmbFromAccount.TabIndex = 1;
            this.cmbFromAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(12, 75);
            this.lblTo.Name = "lblTo";
            this.lblTo.Text = "Into Account :";
            // 
            // cmbToAccount
            // 
            this.cmbToAccount.Location = new System.Drawing.Point(110, 72);
            this.cmbToAccount.Name = "cmbToAccount";
            this.cmbToAccount.Size = new System.Drawing.Size(300, 20);
            this.cmbToAccount.TabIndex = 2;
            this.cmbToAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // chkAllCompany
            // 
            this.chkAllCompany.Location = new System.Drawing.Point(110, 102);
            this.chkAllCompany.Name = "chkAllCompany";
            this.chkAllCompany.Size = new System.Drawing.Size(200, 20);
            this.chkAllCompany.TabIndex = 3;
            this.chkAllCompany.Text = "In all companies";
            // 
            // btnMerge
            // 
            this.btnMerge.Location = new System.Drawing.Point(110, 130);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new System.Drawing.Size(95, 35);
            this.btnMerge.TabIndex = 4;
            this.btnMerge.Text = "&Merge";
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(213, 130);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmmergedBill
            // 
            this.ClientSize = new System.Drawing.Size(440, 180);
            this.Controls.Add(this.lblAccType);
            this.Controls.Add(this.cmbAccType);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.cmbFromAccount);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.cmbToAccount);
            this.Controls.Add(this.chkAllCompany);
            this.Controls.Add(this.btnMerge);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmmergedBill";
            this.Text = "Merge Accounts";
            this.Load += new System.EventHandler(this.frmmergedBill_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblAccType;
        private System.Windows.Forms.ComboBox cmbAccType;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.ComboBox cmbFromAccount;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.ComboBox cmbToAccount;
        private System.Windows.Forms.CheckBox chkAllCompany;
        private System.Windows.Forms.Button btnMerge;
        private System.Windows.Forms.Button btnCancel;
    }
}
