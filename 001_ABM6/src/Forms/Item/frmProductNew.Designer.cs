namespace ABM_6.Forms.Item
{
    partial class frmProductNew
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label lblSRate;
        private System.Windows.Forms.TextBox txtSRate;
        private System.Windows.Forms.GroupBox grpItems;
        private System.Windows.Forms.Label lblItem;
        private System.Windows.Forms.ComboBox cmbItem;
        private System.Windows.Forms.Label lblQty;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.DataGridView dgvItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineUnitId;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;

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
            this.lblGroup = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.lblSRate = new System.Windows.Forms.Label();
            this.txtSRate = new System.Windows.Forms.TextBox();
            this.grpItems = new System.Windows.Forms.GroupBox();
            this.lblItem = new System.Windows.Forms.Label();
            this.cmbItem = new System.Windows.Forms.ComboBox();
            this.lblQty = new System.Windows.Forms.Label();
            this.txtQty = new System.Windows.Forms.TextBox();
            this.lblRate = new System.Windows.Forms.Label();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.LineItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineUnitId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.grpItems.SuspendLayout();
            this.SuspendLayout();
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 19);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Product Name";
            this.txtName.Location = new System.Drawing.Point(130, 15);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(250, 22);
            this.txtName.TabIndex = 1;
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(15, 49);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Text = "Group";
            this.cmbGroup.Location = new System.Drawing.Point(130, 45);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(250, 22);
            this.cmbGroup.TabIndex = 2;
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(15, 79);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Text = "Unit";
            this.cmbUnit.Location = new System.Drawing.Point(130, 75);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(250, 22);
            this.cmbUnit.TabIndex = 3;
            this.cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblSRate.AutoSize = true;
            this.lblSRate.Location = new System.Drawing.Point(15, 109);
            this.lblSRate.Name = "lblSRate";
            this.lblSRate.Text = "Sale Rate";
            this.txtSRate.Location = new System.Drawing.Point(130, 105);
            this.txtSRate.Name = "txtSRate";
            this.txtSRate.Size = new System.Drawing.Size(250, 22);
            this.txtSRate.TabIndex = 4;
            this.grpItems.Location = new System.Drawing.Point(15, 135);
            this.grpItems.Name = "grpItems";
            this.grpItems.Size = new System.Drawing.Size(560, 270);
            this.grpItems.Text = "Items";
            this.lblItem.AutoSize = true;
            this.lblItem.Location = new System.Drawing.Point(10, 24);
            this.lblItem.Name = "lblItem";
            this.lblItem.Text = "Item";
            this.cmbItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItem.Location = new System.Drawing.Point(10, 42);
            this.cmbItem.Name = "cmbItem";
            this.cmbItem.Size = new System.Drawing.Size(220, 22);
            this.cmbItem.TabIndex = 5;
            this.cmbItem.SelectedIndexChanged += new System.EventHandler(this.cmbItem_SelectedIndexChanged);
            this.lblQty.AutoSize = true;
            this.lblQty.Location = new System.Drawing.Point(240, 24);
            this.lblQty.Name = "lblQty";
            this.lblQty.Text = "Qty";
            this.txtQty.Location = new System.Drawing.Point(240, 42);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(70, 22);
            this.txtQty.TabIndex = 6;
            this.lblRate.AutoSize = true;
            this.lblRate.Location = new System.Drawing.Point(320, 24);
            this.lblRate.Name = "lblRate";
            this.lblRate.Text = "Rate";
            this.txtRate.Location = new System.Drawing.Point(320, 42);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(70, 22);
            this.txtRate.TabIndex = 7;
            this.btnAdd.Location = new System.Drawing.Point(400, 40);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 26);
            this.btnAdd.TabIndex = 8;
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnRemove.Location = new System.Drawing.Point(478, 40);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(70, 26);
            this.btnRemove.TabIndex = 9;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.ReadOnly = true;
            this.dgvItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LineItemId,
            this.LineItem,
            this.LineQty,
            this.LineRate,
            this.LineUnitId});
            this.dgvItems.Location = new System.Drawing.Point(10, 75);
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.Size = new System.Drawing.Size(538, 185);
            this.dgvItems.TabIndex = 10;
            this.LineItemId.HeaderText = "Item Id";
            this.LineItemId.Name = "LineItemId";
            this.LineItemId.Visible = false;
            this.LineItem.HeaderText = "Item";
            this.LineItem.Name = "LineItem";
            this.LineItem.Width = 250;
            this.LineQty.HeaderText = "Qty";
            this.LineQty.Name = "LineQty";
            this.LineRate.HeaderText = "Rate";
            this.LineRate.Name = "LineRate";
            this.LineUnitId.HeaderText = "Unit Id";
            this.LineUnitId.Name = "LineUnitId";
            this.LineUnitId.Visible = false;
            this.grpItems.Controls.Add(this.lblItem);
            this.grpItems.Controls.Add(this.cmbItem);
            this.grpItems.Controls.Add(this.lblQty);
            this.grpItems.Controls.Add(this.txtQty);
            this.grpItems.Controls.Add(this.lblRate);
            this.grpItems.Controls.Add(this.txtRate);
            this.grpItems.Controls.Add(this.btnAdd);
            this.grpItems.Controls.Add(this.btnRemove);
            this.grpItems.Controls.Add(this.dgvItems);
            this.btnSave.Location = new System.Drawing.Point(130, 415);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 28);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new System.Drawing.Point(225, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.cmbGroup);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.cmbUnit);
            this.Controls.Add(this.lblSRate);
            this.Controls.Add(this.txtSRate);
            this.Controls.Add(this.grpItems);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 460);
            this.Name = "frmProductNew";
            this.Text = "Product";
            this.Load += new System.EventHandler(this.frmProductNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.grpItems.ResumeLayout(false);
            this.grpItems.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
