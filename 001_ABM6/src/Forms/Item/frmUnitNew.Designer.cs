namespace ABM_6.Forms.Item
{
    partial class frmUnitNew
    {
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.Label lblCode;
        protected System.Windows.Forms.TextBox txtCode;
        protected System.Windows.Forms.Label lblName;
        protected System.Windows.Forms.TextBox txtName;
        protected System.Windows.Forms.Label lblRemarks;
        protected System.Windows.Forms.TextBox txtRemarks;
        protected System.Windows.Forms.Button btnSave;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.DataGridView dataGridView1;
        protected System.Windows.Forms.DataGridViewTextBoxColumn UM_Id;
        protected System.Windows.Forms.DataGridViewTextBoxColumn SrNo;
        protected System.Windows.Forms.DataGridViewTextBoxColumn UM_UnitCode;
        protected System.Windows.Forms.DataGridViewTextBoxColumn UM_Unit;
        protected System.Windows.Forms.DataGridViewTextBoxColumn UM_Remarks;
        protected System.Windows.Forms.Button btnEdit;
        protected System.Windows.Forms.Button btnDelete;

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
            this.lblCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(15, 19);
            this.lblCode.Name = "lblCode";
            this.lblCode.Text = "Unit";
            this.txtCode.Location = new System.Drawing.Point(130, 15);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(250, 22);
            this.txtCode.TabIndex = 1;
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtCode);
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 49);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name";
            this.txtName.Location = new System.Drawing.Point(130, 45);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(250, 22);
            this.txtName.TabIndex = 2;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(15, 79);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Text = "Remarks";
            this.txtRemarks.Location = new System.Drawing.Point(130, 75);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(250, 22);
            this.txtRemarks.TabIndex = 3;
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.UM_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SrNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UM_UnitCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UM_Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UM_Remarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UM_Id,
            this.SrNo,
            this.UM_UnitCode,
            this.UM_Unit,
            this.UM_Remarks});
            this.dataGridView1.Location = new System.Drawing.Point(15, 150);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(460, 250);
            this.dataGridView1.TabIndex = 10;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.UM_Id.HeaderText = "Id";
            this.UM_Id.Name = "UM_Id";
            this.UM_Id.Visible = false;
            this.SrNo.HeaderText = "Sr.No";
            this.SrNo.Name = "SrNo";
            this.SrNo.Width = 50;
            this.UM_UnitCode.HeaderText = "Unit";
            this.UM_UnitCode.Name = "UM_UnitCode";
            this.UM_Unit.HeaderText = "Name";
            this.UM_Unit.Name = "UM_Unit";
            this.UM_Remarks.HeaderText = "Remarks";
            this.UM_Remarks.Name = "UM_Remarks";
            this.UM_Remarks.Width = 160;
            this.Controls.Add(this.dataGridView1);
            this.btnEdit.Location = new System.Drawing.Point(15, 410);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(85, 28);
            this.btnEdit.TabIndex = 11;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.Controls.Add(this.btnEdit);
            this.btnDelete.Location = new System.Drawing.Point(110, 410);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(85, 28);
            this.btnDelete.TabIndex = 12;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.Controls.Add(this.btnDelete);
            this.btnSave.Location = new System.Drawing.Point(130, 115);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 28);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            this.btnCancel.Location = new System.Drawing.Point(225, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(490, 450);
            this.Name = "frmUnitNew";
            this.Text = "Unit";
            this.Activated += new System.EventHandler(this.frmUnitNew_Activated);
            this.Load += new System.EventHandler(this.frmUnitNew_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUnitNew_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
