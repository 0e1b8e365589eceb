namespace ABM_6.Reports.FinalAccounts
{
    partial class frmCustomerWiseItemsBELLEVIO
    {
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.DataGridView dataGridView1;

        private void InitializeComponent()
        {
            this.lblHeader = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeader.Height = 30;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.ClientSize = new System.Drawing.Size(900, 400);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblHeader);
            this.Name = "frmCustomerWiseItemsBELLEVIO";
            this.Text = "Customer Wise Items";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += this.frmCustomerWiseItemsBELLEVIO_Load;
        }
    }
}
