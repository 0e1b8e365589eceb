namespace ABM_6.Forms.Invoice
{
    partial class frmUpdateCommForAgency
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
            this.lblInvoiceNo = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.lblAgent = new System.Windows.Forms.Label();
            this.txtAgent = new System.Windows.Forms.TextBox();
            this.lblCommPer = new System.Windows.Forms.Label();
            this.txtCommPer = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblInvoiceNo.AutoSize = true;
            this.lblInvoiceNo.Location = new System.Drawing.Point(20, 23);
            this.lblInvoiceNo.Name = "lblInvoiceNo";
            this.lblInvoiceNo.Text = "Invoice No";
            this.txtInvoiceNo.Location = new System.Drawing.Point(130, 20);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(200, 23);
            this.txtInvoiceNo.TabIndex = 0;
            this.txtInvoiceNo.ReadOnly = true;
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.Location = new System.Drawing.Point(20, 53);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Text = "Customer";
            this.txtCustomer.Location = new System.Drawing.Point(130, 50);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.Size = new System.Drawing.Size(200, 23);
            this.txtCustomer.TabIndex = 1;
            this.txtCustomer.ReadOnly = true;
            this.lblAgent.AutoSize = true;
            this.lblAgent.Location = new System.Drawing.Point(20, 83);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Text = "Agent";
            this.txtAgent.Location = new System.Drawing.Point(130, 80);
            this.txtAgent.Name = "txtAgent";
            this.txtAgent.Size = new System.Drawing.Size(200, 23);
            this.txtAgent.TabIndex = 2;
            this.txtAgent.ReadOnly = true;
            this.lblCommPer.AutoSize = true;
            this.lblCommPer.Location = new System.Drawing.Point(20, 113);
            this.lblCommPer.Name = "lblCommPer";
            this.lblCommPer.Text = "Commission %";
            this.txtCommPer.Location = new System.Drawing.Point(130, 110);
            this.txtCommPer.Name = "txtCommPer";
            this.txtCommPer.Size = new System.Drawing.Size(100, 23);
            this.txtCommPer.TabIndex = 3;
            this.btnSave.Location = new System.Drawing.Point(130, 150);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 30);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new System.Drawing.Point(230, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(360, 200);
            this.Controls.Add(this.lblInvoiceNo);
            this.Controls.Add(this.txtInvoiceNo);
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.txtCustomer);
            this.Controls.Add(this.lblAgent);
            this.Controls.Add(this.txtAgent);
            this.Controls.Add(this.lblCommPer);
            this.Controls.Add(this.txtCommPer);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.Name = "frmUpdateCommForAgency";
            this.Text = "Update Commission";
            this.Load += new System.EventHandler(this.frmUpdateCommForAgency_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblInvoiceNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.TextBox txtAgent;
        private System.Windows.Forms.Label lblCommPer;
        private System.Windows.Forms.TextBox txtCommPer;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
