namespace ABM_6.Forms.Invoice
{
    partial class frmListExportInvoiceForFactory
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
            this.lblInvNo = new System.Windows.Forms.Label();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.btnShow = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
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
            this.lblInvNo.AutoSize = true;
            this.lblInvNo.Location = new System.Drawing.Point(640, 18);
            this.lblInvNo.Name = "lblInvNo";
            this.lblInvNo.Text = "Invoice No";
            this.txtInvNo.Location = new System.Drawing.Point(750, 15);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(80, 23);
            this.txtInvNo.TabIndex = 3;
            this.btnShow.Location = new System.Drawing.Point(840, 13);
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
            this.btnNew.Location = new System.Drawing.Point(20, 445);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(90, 30);
            this.btnNew.TabIndex = 6;
            this.btnNew.Text = "&New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnEdit.Location = new System.Drawing.Point(120, 445);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(90, 30);
            this.btnEdit.TabIndex = 7;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnClose.Location = new System.Drawing.Point(220, 445);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 30);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(700, 453);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Text = "Total";
            this.txtTotal.Location = new System.Drawing.Point(810, 450);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(150, 23);
            this.txtTotal.TabIndex = 9;
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "IM_Id", DataPropertyName = "Id__IM_Id", HeaderText = "Id", Visible = false });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "IM_InvoiceNo", DataPropertyName = "InvoiceNumber__IM_InvoiceNo", HeaderText = "Invoice No", Visible = true });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "IM_Date", DataPropertyName = "Date__IM_Date", HeaderText = "Date", Visible = true, DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "dd/MM/yyyy" } });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "CustName", DataPropertyName = "CustName", HeaderText = "Customer", Visible = true });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "City", DataPropertyName = "City", HeaderText = "City", Visible = true });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "AgentName", DataPropertyName = "AgentName", HeaderText = "Agent", Visible = true });
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "IM_BillAmt", DataPropertyName = "BillAmt__IM_BillAmt", HeaderText = "Bill Amount", Visible = true, DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Format = "0.00" } });
            this.ClientSize = new System.Drawing.Size(980, 490);
            this.Controls.Add(this.lblFromDate);
            this.Controls.Add(this.dtpFromDate);
            this.Controls.Add(this.lblToDate);
            this.Controls.Add(this.dtpToDate);
            this.Controls.Add(this.lblPrefix);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.lblInvNo);
            this.Controls.Add(this.txtInvNo);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.txtTotal);
            this.KeyPreview = true;
            this.Name = "frmListExportInvoiceForFactory";
            this.Text = "Export Invoice List";
            this.Load += new System.EventHandler(this.frmListExportInvoiceForFactory_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.DateTimePicker dtpFromDate;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label lblInvNo;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.TextBox txtTotal;
    }
}
