namespace ABM_6.Forms.Invoice
{
    partial class frmUpdateDeliveryName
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
            this.lblDeliveryBy = new System.Windows.Forms.Label();
            this.txtDeliveryBy = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblDeliveryBy.AutoSize = true;
            this.lblDeliveryBy.Location = new System.Drawing.Point(20, 23);
            this.lblDeliveryBy.Name = "lblDeliveryBy";
            this.lblDeliveryBy.Text = "Delivered By";
            this.txtDeliveryBy.Location = new System.Drawing.Point(130, 20);
            this.txtDeliveryBy.Name = "txtDeliveryBy";
            this.txtDeliveryBy.Size = new System.Drawing.Size(200, 23);
            this.txtDeliveryBy.TabIndex = 0;
            this.btnSave.Location = new System.Drawing.Point(130, 60);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 30);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new System.Drawing.Point(230, 60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(360, 110);
            this.Controls.Add(this.lblDeliveryBy);
            this.Controls.Add(this.txtDeliveryBy);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.Name = "frmUpdateDeliveryName";
            this.Text = "Update Delivered By";
            this.Load += new System.EventHandler(this.frmUpdateDeliveryName_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDeliveryBy;
        private System.Windows.Forms.TextBox txtDeliveryBy;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
