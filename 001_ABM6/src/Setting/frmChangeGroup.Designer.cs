namespace ABM_6.Setting
{
    partial class frmChangeGroup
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
            this.lblFromGroup = new System.Windows.Forms.Label();
            this.cmbFromGroup = new System.Windows.Forms.ComboBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.cmbAccount = new System.Windows.Forms.ComboBox();
            this.lblToGroup = new System.Windows.Forms.Label();
            this.cmbToGroup = new System.Windows.Forms.ComboBox();
            this.chkAllCompany = new System.Windows.Forms.CheckBox();
            this.btnChange = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(0, 2);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(400, 20);
            this.lblHeader.Text = "Change Group";
            // 
            // lblFromGroup
            // 
            this.lblFromGroup.Location = new System.Drawing.Point(10, 48);
            this.lblFromGroup.Name = "lblFromGroup";
            this.lblFromGroup.Size = new System.Drawing.Size(100, 20);
            this.lblFromGroup.Text = "From Group";
            // 
            // cmbFromGroup
            // 
            this.cmbFromGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFromGroup.Location = new System.Drawing.Point(120, 45);
            this.cmbFromGroup.Name = "cmbFromGroup";
            this.cmbFromGroup.Size = new System.Drawing.Size(280, 21);
            this.cmbFromGroup.SelectedIndexChanged += new System.EventHandler(this.cmbFromGroup_SelectedIndexChanged);
            // 
            // lblAccount
            // 
            this.lblAccount.Location = new System.Drawing.Point(10, 83);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(100, 20);
            this.lblAccount.Text = "Account";
            // 
            // cmbAccount
            // 
            this.cmbAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccount.Location = new System.Drawing.Point(120, 80);
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.Size = new System.Drawing.Size(280, 21);
            // 
            // lblToGroup
            // 
            this.lblToGroup.Location = new System.Drawing.Point(10, 118);
            this.lblToGroup.Name = "lblToGroup";
            this.lblToGroup.Size = new System.Drawing.Size(100, 20);
            this.lblToGroup.Text = "To Group";
            // 
            // cmbToGroup
            // 
            this.cmbToGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbToGroup.Location = new System.Drawing.Point(120, 115);
            this.cmbToGroup.Name = "cmbToGroup";
            this.cmbToGroup.Size = new System.Drawing.Size(280, 21);
            // 
            // chkAllCompany
            // 
            this.chkAllCompany.Location = new System.Drawing.Point(120, 148);
            this.chkAllCompany.Name = "chkAllCompany";
            this.chkAllCompany.Size = new System.Drawing.Size(280, 20);
            this.chkAllCompany.Text = "Change In All Companies";
            // 
            // btnChange
            // 
            this.btnChange.Location = new System.Drawing.Point(220, 185);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(85, 27);
            this.btnChange.Text = "C&hange";
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(315, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 27);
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
            this.pnlHeader.Size = new System.Drawing.Size(400, 25);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.lblFromGroup);
            this.gbMain.Controls.Add(this.cmbFromGroup);
            this.gbMain.Controls.Add(this.lblAccount);
            this.gbMain.Controls.Add(this.cmbAccount);
            this.gbMain.Controls.Add(this.lblToGroup);
            this.gbMain.Controls.Add(this.cmbToGroup);
            this.gbMain.Controls.Add(this.chkAllCompany);
            this.gbMain.Controls.Add(this.btnChange);
            this.gbMain.Controls.Add(this.btnCancel);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(420, 230);
            // 
            // frmChangeGroup
            // 
            this.ClientSize = new System.Drawing.Size(420, 230);
            this.Controls.Add(this.gbMain);
            this.Name = "frmChangeGroup";
            this.Text = "Change Group";
            this.Load += new System.EventHandler(this.frmChangeGroup_Load);
            this.gbMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblFromGroup;
        private System.Windows.Forms.ComboBox cmbFromGroup;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.ComboBox cmbAccount;
        private System.Windows.Forms.Label lblToGroup;
        private System.Windows.Forms.ComboBox cmbToGroup;
        private System.Windows.Forms.CheckBox chkAllCompany;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Button btnCancel;
    }
}
