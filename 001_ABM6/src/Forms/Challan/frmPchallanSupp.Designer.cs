namespace ABM_6.Forms.Challan
{
    partial class frmPchallanSupp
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOldSupp = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.alstSupplier = new ObbeNix.ObbeNixGrid();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Bill No";
            //
            // txtInvNo
            //
            this.txtInvNo.Location = new System.Drawing.Point(120, 12);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.ReadOnly = true;
            this.txtInvNo.Size = new System.Drawing.Size(240, 22);
            this.txtInvNo.TabStop = false;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Text = "Old Supplier";
            //
            // txtOldSupp
            //
            this.txtOldSupp.Location = new System.Drawing.Point(120, 42);
            this.txtOldSupp.Name = "txtOldSupp";
            this.txtOldSupp.ReadOnly = true;
            this.txtOldSupp.Size = new System.Drawing.Size(240, 22);
            this.txtOldSupp.TabStop = false;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 75);
            this.label3.Name = "label3";
            this.label3.Text = "New Supplier";
            //
            // alstSupplier
            //
            this.alstSupplier.Location = new System.Drawing.Point(120, 72);
            this.alstSupplier.Name = "alstSupplier";
            this.alstSupplier.SelId = 0;
            this.alstSupplier.SelText = "";
            this.alstSupplier.Size = new System.Drawing.Size(240, 22);
            this.alstSupplier.TabIndex = 0;
            this.alstSupplier.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupplier_ShowList);
            //
            // btnUpdate
            //
            this.btnUpdate.Location = new System.Drawing.Point(120, 110);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(110, 28);
            this.btnUpdate.TabIndex = 1;
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(250, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // frmPchallanSupp
            //
            this.ClientSize = new System.Drawing.Size(380, 152);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtInvNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOldSupp);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.alstSupplier);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPchallanSupp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Supplier";
            this.Load += new System.EventHandler(this.frmPchallanSupp_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtOldSupp;
        private System.Windows.Forms.Label label3;
        private ObbeNix.ObbeNixGrid alstSupplier;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnCancel;
    }
}
