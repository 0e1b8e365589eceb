namespace ABM_6.Forms.GInvoice
{
    partial class frmCustomerOutstanding
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label lblPending;
        private System.Windows.Forms.TextBox txtPending;
        private System.Windows.Forms.Label lblRcpt;
        private System.Windows.Forms.TextBox txtRcpt;
        private System.Windows.Forms.Label lblSR;
        private System.Windows.Forms.TextBox txtSR;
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
            this.lblHeader = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.lblPending = new System.Windows.Forms.Label();
            this.txtPending = new System.Windows.Forms.TextBox();
            this.lblRcpt = new System.Windows.Forms.Label();
            this.txtRcpt = new System.Windows.Forms.TextBox();
            this.lblSR = new System.Windows.Forms.Label();
            this.txtSR = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "CUSTOMER OUTSTANDING";
            this.lblHeader.Location = new System.Drawing.Point(10, 10);
            this.lblHeader.Size = new System.Drawing.Size(600, 20);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 36);
            this.dataGridView1.Size = new System.Drawing.Size(600, 250);
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.lblPending.Name = "lblPending";
            this.lblPending.Location = new System.Drawing.Point(10, 296);
            this.lblPending.Size = new System.Drawing.Size(90, 20);
            this.lblPending.Text = "Pending Bills";
            this.txtPending.Name = "txtPending";
            this.txtPending.Location = new System.Drawing.Point(100, 294);
            this.txtPending.Size = new System.Drawing.Size(100, 20);
            this.txtPending.ReadOnly = true;
            this.lblRcpt.Name = "lblRcpt";
            this.lblRcpt.Location = new System.Drawing.Point(210, 296);
            this.lblRcpt.Size = new System.Drawing.Size(90, 20);
            this.lblRcpt.Text = "Receipt";
            this.txtRcpt.Name = "txtRcpt";
            this.txtRcpt.Location = new System.Drawing.Point(300, 294);
            this.txtRcpt.Size = new System.Drawing.Size(100, 20);
            this.txtRcpt.ReadOnly = true;
            this.lblSR.Name = "lblSR";
            this.lblSR.Location = new System.Drawing.Point(410, 296);
            this.lblSR.Size = new System.Drawing.Size(90, 20);
            this.lblSR.Text = "Sales Return";
            this.txtSR.Name = "txtSR";
            this.txtSR.Location = new System.Drawing.Point(500, 294);
            this.txtSR.Size = new System.Drawing.Size(100, 20);
            this.txtSR.ReadOnly = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(520, 324);
            this.btnCancel.Size = new System.Drawing.Size(90, 24);
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += this.btnCancel_Click;
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblPending);
            this.Controls.Add(this.txtPending);
            this.Controls.Add(this.lblRcpt);
            this.Controls.Add(this.txtRcpt);
            this.Controls.Add(this.lblSR);
            this.Controls.Add(this.txtSR);
            this.Controls.Add(this.btnCancel);
            this.ClientSize = new System.Drawing.Size(620, 360);
            this.Name = "frmCustomerOutstanding";
            this.Text = "Customer Outstanding";
            this.Load += this.frmCustomerOutstanding_Load;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
