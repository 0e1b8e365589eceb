namespace ABM_6.Setting
{
    partial class frmSettingINI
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
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.dgvSetting = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetting)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(0, 2);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(680, 20);
            this.lblHeader.Text = "Setting";
            // 
            // dgvSetting
            // 
            this.dgvSetting.AllowUserToAddRows = true;
            this.dgvSetting.AllowUserToDeleteRows = true;
            this.dgvSetting.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSetting.Location = new System.Drawing.Point(10, 40);
            this.dgvSetting.Name = "dgvSetting";
            this.dgvSetting.Size = new System.Drawing.Size(680, 380);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(500, 430);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 27);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(600, 430);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 27);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbMain
            // 
            // The header strip at the top of the box, as on the other screens (the theme centres
            // the header label in its parent).
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(680, 25);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.dgvSetting);
            this.gbMain.Controls.Add(this.btnSave);
            this.gbMain.Controls.Add(this.btnCancel);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(700, 470);
            // 
            // frmSettingINI
            // 
            this.ClientSize = new System.Drawing.Size(700, 470);
            this.Controls.Add(this.gbMain);
            this.Name = "frmSettingINI";
            this.Text = "Setting INI";
            this.Load += new System.EventHandler(this.frmSettingINI_Load);
            this.gbMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetting)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.DataGridView dgvSetting;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
