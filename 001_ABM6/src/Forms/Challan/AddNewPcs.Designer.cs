namespace ABM_6.Forms.Challan
{
    partial class AddNewPcs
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
            this.dgvMtrs = new System.Windows.Forms.DataGridView();
            this.colMtrs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMtrs)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMtrs
            // 
            this.dgvMtrs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colMtrs });
            this.dgvMtrs.Location = new System.Drawing.Point(12, 12);
            this.dgvMtrs.Name = "dgvMtrs";
            this.dgvMtrs.Size = new System.Drawing.Size(240, 300);
            this.dgvMtrs.TabIndex = 0;
            // 
            // colMtrs
            // 
            this.colMtrs.HeaderText = "Mtrs";
            this.colMtrs.Name = "colMtrs";
            this.colMtrs.Width = 150;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(96, 320);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(177, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddNewPcs
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(264, 360);
            this.Controls.Add(this.dgvMtrs);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AddNewPcs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pcs";
            this.Load += new System.EventHandler(this.AddNewPcs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMtrs)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvMtrs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMtrs;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
