namespace ABM_6.Forms.Complaint
{
    partial class frmVersionNew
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
            this.lblProduct = new System.Windows.Forms.Label();
            this.cmbProduct = new System.Windows.Forms.ComboBox();
            this.lblPrefix = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.lblSrNo = new System.Windows.Forms.Label();
            this.txtSrNo = new System.Windows.Forms.TextBox();
            this.lblVersionNo = new System.Windows.Forms.Label();
            this.txtVersionNo = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblVersion = new System.Windows.Forms.Label();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.lblVDate = new System.Windows.Forms.Label();
            this.dtpVDate = new System.Windows.Forms.DateTimePicker();
            this.lblBugReport = new System.Windows.Forms.Label();
            this.txtBugReport = new System.Windows.Forms.TextBox();
            this.lblUpdate = new System.Windows.Forms.Label();
            this.txtUpdate = new System.Windows.Forms.TextBox();
            this.lblStructureChange = new System.Windows.Forms.Label();
            this.txtStructureChange = new System.Windows.Forms.TextBox();
            this.lblTechnicleDetail = new System.Windows.Forms.Label();
            this.txtTechnicleDetail = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.chkCommon = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(12, 15);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Text = "Product :";
            // 
            // cmbProduct
            // 
            this.cmbProduct.Location = new System.Drawing.Point(110, 12);
            this.cmbProduct.Name = "cmbProduct";
            this.cmbProduct.Size = new System.Drawing.Size(120, 20);
            this.cmbProduct.TabIndex = 0;
            this.cmbProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProduct.Items.AddRange(new object[] { "ABM-5.2", "ABM-6.2", "ASRP" });
            this.cmbProduct.SelectedIndexChanged += new System.EventHandler(this.cmbProduct_SelectedIndexChanged);
            // 
            // lblPrefix
            // 
            this.lblPrefix.AutoSize = true;
            this.lblPrefix.Location = new System.Drawing.Point(250, 15);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Text = "Prefix :";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(310, 12);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(80, 20);
            this.txtPrefix.TabIndex = 1;
            this.txtPrefix.Leave += new System.EventHandler(this.txtPrefix_Leave);
            // 
            // lblSrNo
            // 
            this.lblSrNo.AutoSize = true;
            this.lblSrNo.Location = new System.Drawing.Point(410, 15);
            this.lblSrNo.Name = "lblSrNo";
            this.lblSrNo.Text = "Sr No :";
            // 
            // txtSrNo
            // 
            this.txtSrNo.Location = new System.Drawing.Point(460, 12);
            this.txtSrNo.Name = "txtSrNo";
            this.txtSrNo.Size = new System.Drawing.Size(60, 20);
            this.txtSrNo.TabIndex = 2;
            // 
            // lblVersionNo
            // 
            this.lblVersionNo.AutoSize = true;
            this.lblVersionNo.Location = new System.Drawing.Point(540, 15);
            this.lblVersionNo.Name = "lblVersionNo";
            this.lblVersionNo.Text = "Version No :";
            // 
            // txtVersionNo
            // 
            this.txtVersionNo.Location = new System.Drawing.Point(620, 12);
            this.txtVersionNo.Name = "txtVersionNo";
            this.txtVersionNo.Size = new System.Drawing.Size(60, 20);
            this.txtVersionNo.TabIndex = 3;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(12, 45);
            this.lblDate.Name = "lblDate";
            this.lblDate.Text = "Date :";
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(110, 42);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(110, 20);
            this.dtpDate.TabIndex = 4;
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(250, 45);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Text = "Version :";
            // 
            // txtVersion
            // 
            this.txtVersion.Location = new System.Drawing.Point(310, 42);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(200, 20);
            this.txtVersion.TabIndex = 5;
            // 
            // lblVDate
            // 
            this.lblVDate.AutoSize = true;
            this.lblVDate.Location = new System.Drawing.Point(530, 45);
            this.lblVDate.Name = "lblVDate";
            this.lblVDate.Text = "Release Date :";
            // 
            // dtpVDate
            // 
            this.dtpVDate.Location = new System.Drawing.Point(620, 42);
            this.dtpVDate.Name = "dtpVDate";
            this.dtpVDate.Size = new System.Drawing.Size(110, 20);
            this.dtpVDate.TabIndex = 6;
            this.dtpVDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpVDate.CustomFormat = "dd/MM/yyyy";
            // 
            // lblBugReport
            // 
            this.lblBugReport.AutoSize = true;
            this.lblBugReport.Location = new System.Drawing.Point(12, 80);
            this.lblBugReport.Name = "lblBugReport";
            this.lblBugReport.Text = "Bug Report :";
            // 
            // txtBugReport
            // 
            this.txtBugReport.Location = new System.Drawing.Point(110, 77);
            this.txtBugReport.Name = "txtBugReport";
            this.txtBugReport.Size = new System.Drawing.Size(620, 50);
            this.txtBugReport.TabIndex = 7;
            this.txtBugReport.Multiline = true;
            // 
            // lblUpdate
            // 
            this.lblUpdate.AutoSize = true;
            this.lblUpdate.Location = new System.Drawing.Point(12, 140);
            this.lblUpdate.Name = "lblUpdate";
            this.lblUpdate.Text = "Update :";
            // 
            // txtUpdate
            // 
            this.txtUpdate.Location = new System.Drawing.Point(110, 137);
            this.txtUpdate.Name = "txtUpdate";
            this.txtUpdate.Size = new System.Drawing.Size(620, 50);
            this.txtUpdate.TabIndex = 8;
            this.txtUpdate.Multiline = true;
            // 
            // lblStructureChange
            // 
            this.lblStructureChange.AutoSize = true;
            this.lblStructureChange.Location = new System.Drawing.Point(12, 200);
            this.lblStructureChange.Name = "lblStructureChange";
            this.lblStructureChange.Text = "Structure Change :";
            // 
            // txtStructureChange
            // 
            this.txtStructureChange.Location = new System.Drawing.Point(110, 197);
            this.txtStructureChange.Name = "txtStructureChange";
            this.txtStructureChange.Size = new System.Drawing.Size(620, 50);
            this.txtStructureChange.TabIndex = 9;
            this.txtStructureChange.Multiline = true;
            // 
            // lblTechnicleDetail
            // 
            this.lblTechnicleDetail.AutoSize = true;
            this.lblTechnicleDetail.Location = new System.Drawing.Point(12, 260);
            this.lblTechnicleDetail.Name = "lblTechnicleDetail";
            this.lblTechnicleDetail.Text = "Technical Detail :";
            // 
            // txtTechnicleDetail
            // 
            this.txtTechnicleDetail.Location = new System.Drawing.Point(110, 257);
            this.txtTechnicleDetail.Name = "txtTechnicleDetail";
            this.txtTechnicleDetail.Size = new System.Drawing.Size(620, 50);
            this.txtTechnicleDetail.TabIndex = 10;
            this.txtTechnicleDetail.Multiline = true;
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(12, 320);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Text = "Remarks :";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(110, 317);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(620, 20);
            this.txtRemarks.TabIndex = 11;
            // 
            // chkCommon
            // 
            this.chkCommon.Location = new System.Drawing.Point(110, 345);
            this.chkCommon.Name = "chkCommon";
            this.chkCommon.Size = new System.Drawing.Size(100, 20);
            this.chkCommon.TabIndex = 12;
            this.chkCommon.Text = "Common";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(110, 375);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 35);
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(213, 375);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmVersionNew
            // 
            this.ClientSize = new System.Drawing.Size(760, 425);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.cmbProduct);
            this.Controls.Add(this.lblPrefix);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.lblSrNo);
            this.Controls.Add(this.txtSrNo);
            this.Controls.Add(this.lblVersionNo);
            this.Controls.Add(this.txtVersionNo);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.lblVDate);
            this.Controls.Add(this.dtpVDate);
            this.Controls.Add(this.lblBugReport);
            this.Controls.Add(this.txtBugReport);
            this.Controls.Add(this.lblUpdate);
            this.Controls.Add(this.txtUpdate);
            this.Controls.Add(this.lblStructureChange);
            this.Controls.Add(this.txtStructureChange);
            this.Controls.Add(this.lblTechnicleDetail);
            this.Controls.Add(this.txtTechnicleDetail);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.chkCommon);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmVersionNew";
            this.Text = "Version New";
            this.Load += new System.EventHandler(this.frmVersionNew_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.ComboBox cmbProduct;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label lblSrNo;
        private System.Windows.Forms.TextBox txtSrNo;
        private System.Windows.Forms.Label lblVersionNo;
        private System.Windows.Forms.TextBox txtVersionNo;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.TextBox txtVersion;
        private System.Windows.Forms.Label lblVDate;
        private System.Windows.Forms.DateTimePicker dtpVDate;
        private System.Windows.Forms.Label lblBugReport;
        private System.Windows.Forms.TextBox txtBugReport;
        private System.Windows.Forms.Label lblUpdate;
        private System.Windows.Forms.TextBox txtUpdate;
        private System.Windows.Forms.Label lblStructureChange;
        private System.Windows.Forms.TextBox txtStructureChange;
        private System.Windows.Forms.Label lblTechnicleDetail;
        private System.Windows.Forms.TextBox txtTechnicleDetail;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.CheckBox chkCommon;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
