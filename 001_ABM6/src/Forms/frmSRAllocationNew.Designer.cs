namespace ABM_6.Forms
{
    partial class frmSRAllocationNew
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
            this.lblType = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.lblBranch = new System.Windows.Forms.Label();
            this.cmbBranch = new System.Windows.Forms.ComboBox();
            this.lblBookNo = new System.Windows.Forms.Label();
            this.txtBookNo = new System.Windows.Forms.TextBox();
            this.lblBookDate = new System.Windows.Forms.Label();
            this.dtpBookDate = new System.Windows.Forms.DateTimePicker();
            this.lblFromNo = new System.Windows.Forms.Label();
            this.txtFromNo = new System.Windows.Forms.TextBox();
            this.lblToNo = new System.Windows.Forms.Label();
            this.txtToNo = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(15, 18);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(80, 20);
            this.lblType.Text = "Type";
            // 
            // cmbType
            // 
            this.cmbType.Location = new System.Drawing.Point(100, 15);
            this.cmbType.Name = "cmbType";
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Items.AddRange(new object[] { "LR", "MF", "INVOICE" });
            this.cmbType.Size = new System.Drawing.Size(220, 20);
            this.cmbType.TabIndex = 0;
            // 
            // lblBranch
            // 
            this.lblBranch.Location = new System.Drawing.Point(15, 46);
            this.lblBranch.Name = "lblBranch";
            this.lblBranch.Size = new System.Drawing.Size(80, 20);
            this.lblBranch.Text = "Branch";
            // 
            // cmbBranch
            // 
            this.cmbBranch.Location = new System.Drawing.Point(100, 43);
            this.cmbBranch.Name = "cmbBranch";
            this.cmbBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBranch.Size = new System.Drawing.Size(220, 20);
            this.cmbBranch.TabIndex = 1;
            // 
            // lblBookNo
            // 
            this.lblBookNo.Location = new System.Drawing.Point(15, 74);
            this.lblBookNo.Name = "lblBookNo";
            this.lblBookNo.Size = new System.Drawing.Size(80, 20);
            this.lblBookNo.Text = "Book No";
            // 
            // txtBookNo
            // 
            this.txtBookNo.Location = new System.Drawing.Point(100, 71);
            this.txtBookNo.Name = "txtBookNo";
            this.txtBookNo.Size = new System.Drawing.Size(220, 20);
            this.txtBookNo.TabIndex = 2;
            // 
            // lblBookDate
            // 
            this.lblBookDate.Location = new System.Drawing.Point(15, 102);
            this.lblBookDate.Name = "lblBookDate";
            this.lblBookDate.Size = new System.Drawing.Size(80, 20);
            this.lblBookDate.Text = "Book Date";
            // 
            // dtpBookDate
            // 
            this.dtpBookDate.Location = new System.Drawing.Point(100, 99);
            this.dtpBookDate.Name = "dtpBookDate";
            this.dtpBookDate.CustomFormat = "dd/MM/yyyy";
            this.dtpBookDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpBookDate.Size = new System.Drawing.Size(220, 20);
            this.dtpBookDate.TabIndex = 3;
            // 
            // lblFromNo
            // 
            this.lblFromNo.Location = new System.Drawing.Point(15, 130);
            this.lblFromNo.Name = "lblFromNo";
            this.lblFromNo.Size = new System.Drawing.Size(80, 20);
            this.lblFromNo.Text = "From No";
            // 
            // txtFromNo
            // 
            this.txtFromNo.Location = new System.Drawing.Point(100, 127);
            this.txtFromNo.Name = "txtFromNo";
            this.txtFromNo.Size = new System.Drawing.Size(220, 20);
            this.txtFromNo.TabIndex = 4;
            // 
            // lblToNo
            // 
            this.lblToNo.Location = new System.Drawing.Point(15, 158);
            this.lblToNo.Name = "lblToNo";
            this.lblToNo.Size = new System.Drawing.Size(80, 20);
            this.lblToNo.Text = "To No";
            // 
            // txtToNo
            // 
            this.txtToNo.Location = new System.Drawing.Point(100, 155);
            this.txtToNo.Name = "txtToNo";
            this.txtToNo.Size = new System.Drawing.Size(220, 20);
            this.txtToNo.TabIndex = 5;
            // 
            // lblRemarks
            // 
            this.lblRemarks.Location = new System.Drawing.Point(15, 186);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(80, 20);
            this.lblRemarks.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(100, 183);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(220, 20);
            this.txtRemarks.TabIndex = 6;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(100, 215);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(70, 25);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(175, 215);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(70, 25);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(250, 215);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 25);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.Location = new System.Drawing.Point(340, 15);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(640, 500);
            this.dataGridView1.TabIndex = 10;
            // 
            // frmSRAllocationNew
            // 
            this.ClientSize = new System.Drawing.Size(1000, 530);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.lblBranch);
            this.Controls.Add(this.cmbBranch);
            this.Controls.Add(this.lblBookNo);
            this.Controls.Add(this.txtBookNo);
            this.Controls.Add(this.lblBookDate);
            this.Controls.Add(this.dtpBookDate);
            this.Controls.Add(this.lblFromNo);
            this.Controls.Add(this.txtFromNo);
            this.Controls.Add(this.lblToNo);
            this.Controls.Add(this.txtToNo);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dataGridView1);
            this.Name = "frmSRAllocationNew";
            this.Text = "SR Allocation";
            this.Load += new System.EventHandler(this.frmSRAllocationNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label lblBranch;
        private System.Windows.Forms.ComboBox cmbBranch;
        private System.Windows.Forms.Label lblBookNo;
        private System.Windows.Forms.TextBox txtBookNo;
        private System.Windows.Forms.Label lblBookDate;
        private System.Windows.Forms.DateTimePicker dtpBookDate;
        private System.Windows.Forms.Label lblFromNo;
        private System.Windows.Forms.TextBox txtFromNo;
        private System.Windows.Forms.Label lblToNo;
        private System.Windows.Forms.TextBox txtToNo;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dataGridView1;
    }
}
