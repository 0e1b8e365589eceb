namespace ABM_6.Forms.Utilites
{
    partial class frmMenuVisible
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
            this.dgMenu = new System.Windows.Forms.DataGridView();
            this.MenuId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MenuName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MenuRemarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MenuVisible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // dgMenu
            // 
            this.dgMenu.AllowUserToAddRows = false;
            this.dgMenu.AllowUserToDeleteRows = false;
            this.dgMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgMenu.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MenuId, this.MenuName, this.MenuRemarks, this.MenuVisible});
            this.dgMenu.Location = new System.Drawing.Point(12, 12);
            this.dgMenu.Name = "dgMenu";
            this.dgMenu.RowHeadersVisible = false;
            this.dgMenu.Size = new System.Drawing.Size(600, 420);
            this.dgMenu.TabIndex = 0;
            this.MenuId.Name = "MenuId";
            this.MenuId.HeaderText = "Id";
            this.MenuId.Visible = false;
            this.MenuName.Name = "MenuName";
            this.MenuName.HeaderText = "Menu";
            this.MenuName.ReadOnly = true;
            this.MenuName.Width = 230;
            this.MenuRemarks.Name = "MenuRemarks";
            this.MenuRemarks.HeaderText = "Remarks";
            this.MenuRemarks.ReadOnly = true;
            this.MenuRemarks.Width = 270;
            this.MenuVisible.Name = "MenuVisible";
            this.MenuVisible.HeaderText = "Visible";
            this.MenuVisible.Width = 60;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(456, 442);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(537, 442);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmMenuVisible
            // 
            this.ClientSize = new System.Drawing.Size(624, 480);
            this.Controls.Add(this.dgMenu);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmMenuVisible";
            this.Text = "Menu Visible";
            this.Load += new System.EventHandler(this.frmMenuVisible_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgMenu)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgMenu;
        private System.Windows.Forms.DataGridViewTextBoxColumn MenuId;
        private System.Windows.Forms.DataGridViewTextBoxColumn MenuName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MenuRemarks;
        private System.Windows.Forms.DataGridViewCheckBoxColumn MenuVisible;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
