namespace ABM_6.MDI
{
    partial class frmSalesListInventory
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
            this.lblFromDate = new System.Windows.Forms.Label();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.lblToDate = new System.Windows.Forms.Label();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.lblPrefix = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.lblBillType = new System.Windows.Forms.Label();
            this.cmbBillType = new System.Windows.Forms.ComboBox();
            this.btnShow = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.lblPending = new System.Windows.Forms.Label();
            this.txtPending = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.Location = new System.Drawing.Point(20, 18);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Text = "From";
            this.dtpFromDate.Location = new System.Drawing.Point(130, 15);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(100, 23);
            this.dtpFromDate.TabIndex = 0;
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromDate.CustomFormat = "dd/MM/yyyy";
            this.lblToDate.AutoSize = true;
            this.lblToDate.Location = new System.Drawing.Point(240, 18);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Text = "To";
            this.dtpToDate.Location = new System.Drawing.Point(350, 15);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(100, 23);
            this.dtpToDate.TabIndex = 1;
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToDate.CustomFormat = "dd/MM/yyyy";
            this.lblPrefix.AutoSize = true;
            this.lblPrefix.Location = new System.Drawing.Point(460, 18);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Text = "Prefix";
            this.txtPrefix.Location = new System.Drawing.Point(570, 15);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(60, 23);
            this.txtPrefix.TabIndex = 2;
            this.lblBillType.AutoSize = true;
            this.lblBillType.Location = new System.Drawing.Point(640, 18);
            this.lblBillType.Name = "lblBillType";
            this.lblBillType.Text = "Bills";
            this.cmbBillType.Location = new System.Drawing.Point(750, 15);
            this.cmbBillType.Name = "cmbBillType";
            this.cmbBillType.Size = new System.Drawing.Size(120, 23);
            this.cmbBillType.TabIndex = 3;
            this.cmbBillType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBillType.Items.AddRange(new object[] { "All", "Paid Bills", "UnPaid Bills" });
            this.btnShow.Location = new System.Drawing.Point(880, 13);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(80, 27);
            this.btnShow.TabIndex = 4;
            this.btnShow.Text = "S&how";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            this.dataGridView1.Location = new System.Drawing.Point(20, 50);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(940, 380);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(20, 445);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 30);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(450, 453);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Text = "Total";
            this.txtTotal.Location = new System.Drawing.Point(560, 450);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(120, 23);
            this.txtTotal.TabIndex = 7;
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblPending.AutoSize = true;
            this.lblPending.Location = new System.Drawing.Point(700, 453);
            this.lblPending.Name = "lblPending";
            this.lblPending.Text = "Pending";
            this.txtPending.Location = new System.Drawing.Point(810, 450);
            this.txtPending.Name = "txtPending";
            this.txtPending.Size = new System.Drawing.Size(120, 23);
            this.txtPending.TabIndex = 8;
            this.txtPending.ReadOnly = true;
            this.txtPending.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "InvoiceNo", DataPropertyName = "InvoiceNo", HeaderText = "Invoice No" });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "IM_Date", DataPropertyName = "IM_Date", HeaderText = "Date", DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "dd/MM/yyyy" } });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "CustName", DataPropertyName = "CustName", HeaderText = "Customer" });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "City", DataPropertyName = "City", HeaderText = "City" });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "AgentName", DataPropertyName = "AgentName", HeaderText = "Agent" });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "IM_BillAmt", DataPropertyName = "IM_BillAmt", HeaderText = "Bill Amount", DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "0.00" } });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "RcvdAmount", DataPropertyName = "RcvdAmount", HeaderText = "Received", DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "0.00" } });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "PendingAmt", DataPropertyName = "PendingAmt", HeaderText = "Pending", DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "0.00" } });
            this.ClientSize = new System.Drawing.Size(980, 490);
            this.Controls.Add(this.lblFromDate);
            this.Controls.Add(this.dtpFromDate);
            this.Controls.Add(this.lblToDate);
            this.Controls.Add(this.dtpToDate);
            this.Controls.Add(this.lblPrefix);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.lblBillType);
            this.Controls.Add(this.cmbBillType);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.lblPending);
            this.Controls.Add(this.txtPending);
            this.KeyPreview = true;
            this.Name = "frmSalesListInventory";
            this.Text = "Sales List";
            this.Load += new System.EventHandler(this.frmSalesListInventory_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.DateTimePicker dtpFromDate;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label lblBillType;
        private System.Windows.Forms.ComboBox cmbBillType;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label lblPending;
        private System.Windows.Forms.TextBox txtPending;
    }
}
