namespace ABM_6.Forms.Transaction
{
    partial class frmMFStatusUpdate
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
            this.lblMF = new System.Windows.Forms.Label();
            this.cmbMF = new System.Windows.Forms.ComboBox();
            this.lblLR = new System.Windows.Forms.Label();
            this.cmbLR = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // lblHeader
            this.lblHeader.Location = new System.Drawing.Point(12, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(760, 20);
            this.lblHeader.Text = "UPDATE LR STATUS (TRACKING)";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // lblMF
            this.lblMF.Location = new System.Drawing.Point(12, 40);
            this.lblMF.Name = "lblMF";
            this.lblMF.Size = new System.Drawing.Size(60, 20);
            this.lblMF.Text = "Memo";
            // cmbMF
            this.cmbMF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMF.Location = new System.Drawing.Point(75, 37);
            this.cmbMF.Name = "cmbMF";
            this.cmbMF.Size = new System.Drawing.Size(150, 21);
            this.cmbMF.TabIndex = 0;
            this.cmbMF.SelectedIndexChanged += new System.EventHandler(this.cmbMF_SelectedIndexChanged);
            // lblLR
            this.lblLR.Location = new System.Drawing.Point(240, 40);
            this.lblLR.Name = "lblLR";
            this.lblLR.Size = new System.Drawing.Size(40, 20);
            this.lblLR.Text = "LR";
            // cmbLR
            this.cmbLR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLR.Location = new System.Drawing.Point(285, 37);
            this.cmbLR.Name = "cmbLR";
            this.cmbLR.Size = new System.Drawing.Size(150, 21);
            this.cmbLR.TabIndex = 1;
            this.cmbLR.SelectedIndexChanged += new System.EventHandler(this.cmbLR_SelectedIndexChanged);
            // dataGridView1
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Location = new System.Drawing.Point(12, 70);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(760, 365);
            this.dataGridView1.TabIndex = 2;
            // btnAdd
            this.btnAdd.Location = new System.Drawing.Point(12, 445);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(95, 25);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // btnDelete
            this.btnDelete.Location = new System.Drawing.Point(120, 445);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(95, 25);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // btnCancel
            this.btnCancel.Location = new System.Drawing.Point(228, 445);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // frmMFStatusUpdate
            this.ClientSize = new System.Drawing.Size(784, 480);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblMF);
            this.Controls.Add(this.cmbMF);
            this.Controls.Add(this.lblLR);
            this.Controls.Add(this.cmbLR);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmMFStatusUpdate";
            this.Text = "Update LR Status";
            this.Load += new System.EventHandler(this.frmMFStatusUpdate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblMF;
        private System.Windows.Forms.ComboBox cmbMF;
        private System.Windows.Forms.Label lblLR;
        private System.Windows.Forms.ComboBox cmbLR;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;
    }
}
