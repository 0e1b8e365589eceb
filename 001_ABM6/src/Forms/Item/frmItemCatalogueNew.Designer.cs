namespace ABM_6.Forms.Item
{
    partial class frmItemCatalogueNew
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblItem;
        private System.Windows.Forms.ComboBox cmbItem;
        private System.Windows.Forms.GroupBox grpItems;
        private System.Windows.Forms.Label lblLinkItem;
        private System.Windows.Forms.ComboBox cmbLinkItem;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.ComboBox cmbColor;
        private System.Windows.Forms.Label lblPcs;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.DataGridView dgvItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineColorId;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn LinePcs;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineRate;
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
            this.lblItem = new System.Windows.Forms.Label();
            this.cmbItem = new System.Windows.Forms.ComboBox();
            this.grpItems = new System.Windows.Forms.GroupBox();
            this.lblLinkItem = new System.Windows.Forms.Label();
            this.cmbLinkItem = new System.Windows.Forms.ComboBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.cmbColor = new System.Windows.Forms.ComboBox();
            this.lblPcs = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.lblRate = new System.Windows.Forms.Label();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.LineItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineColorId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LinePcs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.grpItems.SuspendLayout();
            this.SuspendLayout();
            this.lblItem.AutoSize = true;
            this.lblItem.Location = new System.Drawing.Point(15, 19);
            this.lblItem.Name = "lblItem";
            this.lblItem.Text = "Catalogue Item";
            this.cmbItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItem.Location = new System.Drawing.Point(130, 15);
            this.cmbItem.Name = "cmbItem";
            this.cmbItem.Size = new System.Drawing.Size(250, 22);
            this.cmbItem.TabIndex = 1;
            this.cmbItem.SelectedIndexChanged += new System.EventHandler(this.cmbItem_SelectedIndexChanged);
            this.grpItems.Location = new System.Drawing.Point(15, 50);
            this.grpItems.Name = "grpItems";
            this.grpItems.Size = new System.Drawing.Size(1010, 355);
            this.grpItems.Text = "Items";
            this.lblLinkItem.AutoSize = true;
            this.lblLinkItem.Location = new System.Drawing.Point(10, 24);
            this.lblLinkItem.Name = "lblLinkItem";
            this.lblLinkItem.Text = "Item";
            this.cmbLinkItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLinkItem.Location = new System.Drawing.Point(10, 42);
            this.cmbLinkItem.Name = "cmbLinkItem";
            this.cmbLinkItem.Size = new System.Drawing.Size(220, 22);
            this.cmbLinkItem.TabIndex = 2;
            this.cmbLinkItem.SelectedIndexChanged += new System.EventHandler(this.cmbLinkItem_SelectedIndexChanged);
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(240, 24);
            this.lblColor.Name = "lblColor";
            this.lblColor.Text = "Color";
            this.cmbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColor.Location = new System.Drawing.Point(240, 42);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(150, 22);
            this.cmbColor.TabIndex = 3;
            this.lblPcs.AutoSize = true;
            this.lblPcs.Location = new System.Drawing.Point(400, 24);
            this.lblPcs.Name = "lblPcs";
            this.lblPcs.Text = "Pcs";
            this.txtPcs.Location = new System.Drawing.Point(400, 42);
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Size = new System.Drawing.Size(70, 22);
            this.txtPcs.TabIndex = 4;
            this.lblRate.AutoSize = true;
            this.lblRate.Location = new System.Drawing.Point(480, 24);
            this.lblRate.Name = "lblRate";
            this.lblRate.Text = "Rate";
            this.txtRate.Location = new System.Drawing.Point(480, 42);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(70, 22);
            this.txtRate.TabIndex = 5;
            this.btnAdd.Location = new System.Drawing.Point(560, 40);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 26);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnRemove.Location = new System.Drawing.Point(638, 40);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(70, 26);
            this.btnRemove.TabIndex = 7;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LineItemId,
            this.LineItem,
            this.LineColorId,
            this.LineColor,
            this.LinePcs,
            this.LineRate});
            // The quantities of the line after its rate, each edited in its cell: CRate, the
            // sizes XS to 10XL and Set.
            foreach (string size in SizeColumns)
            {
                System.Windows.Forms.DataGridViewTextBoxColumn col = new System.Windows.Forms.DataGridViewTextBoxColumn();
                col.HeaderText = size;
                col.Name = "Line" + size;
                col.Width = 45;
                this.dgvItems.Columns.Add(col);
            }
            this.dgvItems.Location = new System.Drawing.Point(10, 75);
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.Size = new System.Drawing.Size(990, 270);
            this.dgvItems.TabIndex = 8;
            this.LineItemId.HeaderText = "Item Id";
            this.LineItemId.Name = "LineItemId";
            this.LineItemId.Visible = false;
            this.LineItem.HeaderText = "Item";
            this.LineItem.Name = "LineItem";
            this.LineItem.ReadOnly = true;
            this.LineItem.Width = 180;
            this.LineColorId.HeaderText = "Color Id";
            this.LineColorId.Name = "LineColorId";
            this.LineColorId.Visible = false;
            this.LineColor.HeaderText = "Color";
            this.LineColor.Name = "LineColor";
            this.LineColor.ReadOnly = true;
            this.LineColor.Width = 100;
            this.LinePcs.HeaderText = "Pcs";
            this.LinePcs.Name = "LinePcs";
            this.LinePcs.Width = 50;
            this.LineRate.HeaderText = "Rate";
            this.LineRate.Name = "LineRate";
            this.LineRate.Width = 60;
            this.grpItems.Controls.Add(this.lblLinkItem);
            this.grpItems.Controls.Add(this.cmbLinkItem);
            this.grpItems.Controls.Add(this.lblColor);
            this.grpItems.Controls.Add(this.cmbColor);
            this.grpItems.Controls.Add(this.lblPcs);
            this.grpItems.Controls.Add(this.txtPcs);
            this.grpItems.Controls.Add(this.lblRate);
            this.grpItems.Controls.Add(this.txtRate);
            this.grpItems.Controls.Add(this.btnAdd);
            this.grpItems.Controls.Add(this.btnRemove);
            this.grpItems.Controls.Add(this.dgvItems);
            this.btnSave.Location = new System.Drawing.Point(130, 415);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 28);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new System.Drawing.Point(225, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.lblItem);
            this.Controls.Add(this.cmbItem);
            this.Controls.Add(this.grpItems);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1040, 460);
            this.Name = "frmItemCatalogueNew";
            this.Text = "Item Catalogue";
            this.Load += new System.EventHandler(this.frmItemCatalogueNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.grpItems.ResumeLayout(false);
            this.grpItems.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
