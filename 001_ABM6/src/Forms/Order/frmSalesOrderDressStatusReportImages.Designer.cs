namespace ABM_6.Forms.Order
{
    partial class frmSalesOrderDressStatusReportImages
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
            this.lblStatus = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.btnShow = new System.Windows.Forms.Button();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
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
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(460, 18);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Status";
            this.cmbStatus.Location = new System.Drawing.Point(570, 15);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(100, 23);
            this.cmbStatus.TabIndex = 2;
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.Items.AddRange(new object[] { "Pending", "Complete", "All" });
            this.btnShow.Location = new System.Drawing.Point(690, 13);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(80, 27);
            this.btnShow.TabIndex = 3;
            this.btnShow.Text = "S&how";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            this.chkSelectAll.Location = new System.Drawing.Point(790, 15);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(100, 23);
            this.chkSelectAll.TabIndex = 4;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            this.dataGridView1.Location = new System.Drawing.Point(20, 50);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(940, 380);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrint.Location = new System.Drawing.Point(20, 445);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(90, 30);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.Text = "&Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnClose.Location = new System.Drawing.Point(120, 445);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 30);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkPrintPreview.Location = new System.Drawing.Point(230, 450);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(120, 23);
            this.chkPrintPreview.TabIndex = 8;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.Checked = true;
            this.chkPrintPreview.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn() { Name = "Select", HeaderText = "Select", Width = 50 });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "IT_Id", DataPropertyName = "IT_Id", HeaderText = "Id", ReadOnly = true, Visible = false });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "IM_Date", DataPropertyName = "IM_Date", HeaderText = "Date", ReadOnly = true, Visible = true, DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "dd/MM/yyyy" } });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "IM_InvoiceNo", DataPropertyName = "IM_InvoiceNo", HeaderText = "Order No", ReadOnly = true, Visible = true });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "CustName", DataPropertyName = "CustName", HeaderText = "Customer", ReadOnly = true, Visible = true });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "AgentName", DataPropertyName = "AgentName", HeaderText = "Agent", ReadOnly = true, Visible = true });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "ItemName", DataPropertyName = "ItemName", HeaderText = "Item", ReadOnly = true, Visible = true });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "IT_Pcs", DataPropertyName = "IT_Pcs", HeaderText = "Ordered", ReadOnly = true, Visible = true });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "InvQty", DataPropertyName = "InvQty", HeaderText = "Invoiced", ReadOnly = true, Visible = true });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "Pending", DataPropertyName = "Pending", HeaderText = "Pending", ReadOnly = true, Visible = true });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "StockQty", DataPropertyName = "StockQty", HeaderText = "Stock", ReadOnly = true, Visible = true });
            this.ClientSize = new System.Drawing.Size(980, 490);
            this.Controls.Add(this.lblFromDate);
            this.Controls.Add(this.dtpFromDate);
            this.Controls.Add(this.lblToDate);
            this.Controls.Add(this.dtpToDate);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.cmbStatus);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.chkPrintPreview);
            this.KeyPreview = true;
            this.Name = "frmSalesOrderDressStatusReportImages";
            this.Text = "Sales Order Status (Dress, with images)";
            this.Load += new System.EventHandler(this.frmSalesOrderDressStatusReportImages_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.DateTimePicker dtpFromDate;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox chkPrintPreview;
    }
}
