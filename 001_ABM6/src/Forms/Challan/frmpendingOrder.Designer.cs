namespace ABM_6.Forms.Challan
{
    partial class frmpendingOrder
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
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 10);
            this.dataGridView1.Size = new System.Drawing.Size(640, 260);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Columns.Add("SrNo", "No.");
            this.dataGridView1.Columns.Add("Id", "Id");
            this.dataGridView1.Columns.Add("Prefix", "Prefix");
            this.dataGridView1.Columns.Add("OrderNo", "Order No");
            this.dataGridView1.Columns.Add("Date", "Date");
            this.dataGridView1.Columns.Add("Qty", "Qty");
            this.dataGridView1.Columns.Add("RcvdQty", "Rcvd Qty");
            this.dataGridView1.Columns.Add("PendingQty", "Pending Qty");
            this.dataGridView1.Columns[1].Visible = false;
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.btnOK.Name = "btnOK";
            this.btnOK.Location = new System.Drawing.Point(490, 280);
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(575, 280);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(660, 315);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.Name = "frmpendingOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pending Orders";
            this.Load += new System.EventHandler(this.frmpendingOrder_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
