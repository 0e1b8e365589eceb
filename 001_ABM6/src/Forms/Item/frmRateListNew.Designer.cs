namespace ABM_6.Forms.Item
{
    partial class frmRateListNew
    {
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.Label lblParty;
        protected System.Windows.Forms.ComboBox cmbParty;
        protected System.Windows.Forms.Button btnSave;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.DataGridView dataGridView1;
        protected System.Windows.Forms.DataGridViewTextBoxColumn R_ItemId;
        protected System.Windows.Forms.DataGridViewTextBoxColumn ItemName;
        protected System.Windows.Forms.DataGridViewTextBoxColumn MasterRate;
        protected System.Windows.Forms.DataGridViewTextBoxColumn R_Rate;
        protected System.Windows.Forms.Button btnDelete;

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
            this.lblParty = new System.Windows.Forms.Label();
            this.cmbParty = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblParty.AutoSize = true;
            this.lblParty.Location = new System.Drawing.Point(15, 19);
            this.lblParty.Name = "lblParty";
            this.lblParty.Text = "Party";
            this.cmbParty.Location = new System.Drawing.Point(130, 15);
            this.cmbParty.Name = "cmbParty";
            this.cmbParty.Size = new System.Drawing.Size(250, 22);
            this.cmbParty.TabIndex = 1;
            this.cmbParty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Controls.Add(this.lblParty);
            this.Controls.Add(this.cmbParty);
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.R_ItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MasterRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.R_Rate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDelete = new System.Windows.Forms.Button();
            this.cmbParty.SelectedIndexChanged += new System.EventHandler(this.cmbParty_SelectedIndexChanged);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.R_ItemId,
            this.ItemName,
            this.MasterRate,
            this.R_Rate});
            this.dataGridView1.Location = new System.Drawing.Point(15, 50);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(460, 340);
            this.dataGridView1.TabIndex = 2;
            this.R_ItemId.HeaderText = "Id";
            this.R_ItemId.Name = "R_ItemId";
            this.R_ItemId.Visible = false;
            this.ItemName.HeaderText = "Item";
            this.ItemName.Name = "ItemName";
            this.ItemName.ReadOnly = true;
            this.ItemName.Width = 220;
            this.MasterRate.HeaderText = "Sale Rate";
            this.MasterRate.Name = "MasterRate";
            this.MasterRate.ReadOnly = true;
            this.R_Rate.HeaderText = "Rate";
            this.R_Rate.Name = "R_Rate";
            this.Controls.Add(this.dataGridView1);
            this.btnDelete.Location = new System.Drawing.Point(320, 400);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(85, 28);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.Controls.Add(this.btnDelete);
            this.btnSave.Location = new System.Drawing.Point(130, 400);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 28);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            this.btnCancel.Location = new System.Drawing.Point(225, 400);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(490, 440);
            this.Name = "frmRateListNew";
            this.Text = "Rate List";
            this.Activated += new System.EventHandler(this.frmRateListNew_Activated);
            this.Load += new System.EventHandler(this.frmRateListNew_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRateListNew_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
