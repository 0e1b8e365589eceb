namespace ABM_6.Forms.Transaction
{
    partial class frmLRPendingOrder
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
            this.lblHeader = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.IM_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IM_InvoiceNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IM_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cust2Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IM_From = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IM_To = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Pcs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Mtrs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BillAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // lblHeader
            this.lblHeader.Location = new System.Drawing.Point(12, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(860, 20);
            this.lblHeader.Text = "PENDING LR ORDER";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // dataGridView1
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.IM_Id, this.IM_InvoiceNo, this.IM_Date, this.Cust2Name, this.IM_From, this.IM_To, this.Pcs, this.Mtrs, this.BillAmt });
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Location = new System.Drawing.Point(12, 35);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(860, 400);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.IM_Id.DataPropertyName = "IM_Id";
            this.IM_Id.HeaderText = "Id";
            this.IM_Id.Name = "IM_Id";
            this.IM_Id.Visible = false;
            this.IM_InvoiceNo.DataPropertyName = "IM_InvoiceNo";
            this.IM_InvoiceNo.HeaderText = "Order No";
            this.IM_InvoiceNo.Name = "IM_InvoiceNo";
            this.IM_InvoiceNo.Visible = true;
            this.IM_InvoiceNo.Width = 90;
            this.IM_Date.DataPropertyName = "IM_Date";
            this.IM_Date.HeaderText = "Date";
            this.IM_Date.Name = "IM_Date";
            this.IM_Date.Visible = true;
            this.IM_Date.Width = 90;
            this.Cust2Name.DataPropertyName = "Cust2Name";
            this.Cust2Name.HeaderText = "Consignor";
            this.Cust2Name.Name = "Cust2Name";
            this.Cust2Name.Visible = true;
            this.Cust2Name.Width = 200;
            this.IM_From.DataPropertyName = "IM_From";
            this.IM_From.HeaderText = "From";
            this.IM_From.Name = "IM_From";
            this.IM_From.Visible = true;
            this.IM_From.Width = 120;
            this.IM_To.DataPropertyName = "IM_To";
            this.IM_To.HeaderText = "To";
            this.IM_To.Name = "IM_To";
            this.IM_To.Visible = true;
            this.IM_To.Width = 120;
            this.Pcs.DataPropertyName = "Pcs";
            this.Pcs.HeaderText = "Packages";
            this.Pcs.Name = "Pcs";
            this.Pcs.Visible = true;
            this.Pcs.Width = 80;
            this.Mtrs.DataPropertyName = "Mtrs";
            this.Mtrs.HeaderText = "Weight";
            this.Mtrs.Name = "Mtrs";
            this.Mtrs.Visible = true;
            this.Mtrs.Width = 80;
            this.BillAmt.DataPropertyName = "BillAmt";
            this.BillAmt.HeaderText = "Amount";
            this.BillAmt.Name = "BillAmt";
            this.BillAmt.Visible = true;
            this.BillAmt.Width = 100;
            // btnOk
            this.btnOk.Location = new System.Drawing.Point(12, 445);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(95, 25);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // btnCancel
            this.btnCancel.Location = new System.Drawing.Point(120, 445);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // frmLRPendingOrder
            this.ClientSize = new System.Drawing.Size(884, 480);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmLRPendingOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pending LR Order";
            this.Load += new System.EventHandler(this.frmLRPendingOrder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.DataGridViewTextBoxColumn IM_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn IM_InvoiceNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn IM_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cust2Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn IM_From;
        private System.Windows.Forms.DataGridViewTextBoxColumn IM_To;
        private System.Windows.Forms.DataGridViewTextBoxColumn Pcs;
        private System.Windows.Forms.DataGridViewTextBoxColumn Mtrs;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillAmt;
        private System.Windows.Forms.Button btnCancel;
    }
}
