namespace ABM_6.Forms.Invoice
{
    partial class frmUpdateCustomer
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
            this.lblBill = new System.Windows.Forms.Label();
            this.lblOldCustomer = new System.Windows.Forms.Label();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblBill.AutoSize = true;
            this.lblBill.Location = new System.Drawing.Point(20, 15);
            this.lblBill.Name = "lblBill";
            this.lblBill.Text = "Bill";
            this.lblOldCustomer.AutoSize = true;
            this.lblOldCustomer.Location = new System.Drawing.Point(20, 40);
            this.lblOldCustomer.Name = "lblOldCustomer";
            this.lblOldCustomer.Text = "Old Customer";
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.Location = new System.Drawing.Point(20, 68);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Text = "New Customer";
            this.alstCustomer.Location = new System.Drawing.Point(130, 65);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.Size = new System.Drawing.Size(260, 23);
            this.alstCustomer.TabIndex = 0;
            this.btnSave.Location = new System.Drawing.Point(130, 105);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 30);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new System.Drawing.Point(230, 105);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(420, 150);
            this.Controls.Add(this.lblBill);
            this.Controls.Add(this.lblOldCustomer);
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.alstCustomer);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.Name = "frmUpdateCustomer";
            this.Text = "Change Customer";
            this.Load += new System.EventHandler(this.frmUpdateCustomer_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblBill;
        private System.Windows.Forms.Label lblOldCustomer;
        private System.Windows.Forms.Label lblCustomer;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
