namespace ABM_6.Forms.Item
{
    partial class frmHSNNew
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
            this.lblHSNCode = new System.Windows.Forms.Label();
            this.txtHSNCode = new System.Windows.Forms.TextBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.lblGSTPerc = new System.Windows.Forms.Label();
            this.txtGSTPerc = new System.Windows.Forms.TextBox();
            this.lblCess = new System.Windows.Forms.Label();
            this.txtCess = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.lblSlabs = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.HT_StartRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HT_EndRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HT_GSTPerc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            //
            // lblHSNCode
            //
            this.lblHSNCode.AutoSize = true;
            this.lblHSNCode.Location = new System.Drawing.Point(12, 18);
            this.lblHSNCode.Name = "lblHSNCode";
            this.lblHSNCode.Text = "HSN Code";
            //
            // txtHSNCode
            //
            this.txtHSNCode.Location = new System.Drawing.Point(110, 15);
            this.txtHSNCode.Name = "txtHSNCode";
            this.txtHSNCode.Size = new System.Drawing.Size(150, 20);
            this.txtHSNCode.TabIndex = 0;
            //
            // lblDesc
            //
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(12, 48);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Text = "Description";
            //
            // txtDesc
            //
            this.txtDesc.Location = new System.Drawing.Point(110, 45);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(330, 20);
            this.txtDesc.TabIndex = 1;
            //
            // lblGSTPerc
            //
            this.lblGSTPerc.AutoSize = true;
            this.lblGSTPerc.Location = new System.Drawing.Point(12, 78);
            this.lblGSTPerc.Name = "lblGSTPerc";
            this.lblGSTPerc.Text = "GST %";
            //
            // txtGSTPerc
            //
            this.txtGSTPerc.Location = new System.Drawing.Point(110, 75);
            this.txtGSTPerc.Name = "txtGSTPerc";
            this.txtGSTPerc.Size = new System.Drawing.Size(80, 20);
            this.txtGSTPerc.TabIndex = 2;
            this.txtGSTPerc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            //
            // lblCess
            //
            this.lblCess.AutoSize = true;
            this.lblCess.Location = new System.Drawing.Point(210, 78);
            this.lblCess.Name = "lblCess";
            this.lblCess.Text = "Cess %";
            //
            // txtCess
            //
            this.txtCess.Location = new System.Drawing.Point(260, 75);
            this.txtCess.Name = "txtCess";
            this.txtCess.Size = new System.Drawing.Size(80, 20);
            this.txtCess.TabIndex = 3;
            this.txtCess.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            //
            // lblRemarks
            //
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(12, 108);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Text = "Remarks";
            //
            // txtRemarks
            //
            this.txtRemarks.Location = new System.Drawing.Point(110, 105);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(330, 20);
            this.txtRemarks.TabIndex = 4;
            //
            // lblSlabs
            //
            this.lblSlabs.AutoSize = true;
            this.lblSlabs.Location = new System.Drawing.Point(12, 138);
            this.lblSlabs.Name = "lblSlabs";
            this.lblSlabs.Text = "Rate wise slabs";
            //
            // dataGridView1
            //
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HT_StartRate,
            this.HT_EndRate,
            this.HT_GSTPerc});
            this.dataGridView1.Location = new System.Drawing.Point(12, 158);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(428, 150);
            this.dataGridView1.TabIndex = 5;
            this.HT_StartRate.HeaderText = "From Rate";
            this.HT_StartRate.Name = "HT_StartRate";
            this.HT_EndRate.HeaderText = "To Rate";
            this.HT_EndRate.Name = "HT_EndRate";
            this.HT_GSTPerc.HeaderText = "GST %";
            this.HT_GSTPerc.Name = "HT_GSTPerc";
            //
            // btnSave
            //
            this.btnSave.Location = new System.Drawing.Point(110, 320);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(195, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // frmHSNNew
            //
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(455, 360);
            this.Controls.Add(this.lblHSNCode);
            this.Controls.Add(this.txtHSNCode);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.lblGSTPerc);
            this.Controls.Add(this.txtGSTPerc);
            this.Controls.Add(this.lblCess);
            this.Controls.Add(this.txtCess);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.lblSlabs);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmHSNNew";
            this.Text = "HSN Code";
            this.Load += new System.EventHandler(this.frmHSNNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblHSNCode;
        private System.Windows.Forms.TextBox txtHSNCode;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.Label lblGSTPerc;
        private System.Windows.Forms.TextBox txtGSTPerc;
        private System.Windows.Forms.Label lblCess;
        private System.Windows.Forms.TextBox txtCess;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label lblSlabs;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn HT_StartRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn HT_EndRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn HT_GSTPerc;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
