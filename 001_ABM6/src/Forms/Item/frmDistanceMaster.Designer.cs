namespace ABM_6.Forms.Item
{
    partial class frmDistanceMaster
    {
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.Label lblFromCity;
        protected System.Windows.Forms.TextBox txtFromCity;
        protected System.Windows.Forms.Label lblToCity;
        protected System.Windows.Forms.TextBox txtToCity;
        protected System.Windows.Forms.Label lblKM;
        protected System.Windows.Forms.TextBox txtKM;
        protected System.Windows.Forms.Label lblRemarks;
        protected System.Windows.Forms.TextBox txtRemarks;
        protected System.Windows.Forms.Button btnSave;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.DataGridView dataGridView1;
        protected System.Windows.Forms.DataGridViewTextBoxColumn D_Id;
        protected System.Windows.Forms.DataGridViewTextBoxColumn SrNo;
        protected System.Windows.Forms.DataGridViewTextBoxColumn D_FromCity;
        protected System.Windows.Forms.DataGridViewTextBoxColumn D_ToCity;
        protected System.Windows.Forms.DataGridViewTextBoxColumn D_KM;
        protected System.Windows.Forms.DataGridViewTextBoxColumn D_Remarks;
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
            this.lblFromCity = new System.Windows.Forms.Label();
            this.txtFromCity = new System.Windows.Forms.TextBox();
            this.lblToCity = new System.Windows.Forms.Label();
            this.txtToCity = new System.Windows.Forms.TextBox();
            this.lblKM = new System.Windows.Forms.Label();
            this.txtKM = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblFromCity.AutoSize = true;
            this.lblFromCity.Location = new System.Drawing.Point(15, 19);
            this.lblFromCity.Name = "lblFromCity";
            this.lblFromCity.Text = "From City";
            this.txtFromCity.Location = new System.Drawing.Point(130, 15);
            this.txtFromCity.Name = "txtFromCity";
            this.txtFromCity.Size = new System.Drawing.Size(250, 22);
            this.txtFromCity.TabIndex = 1;
            this.Controls.Add(this.lblFromCity);
            this.Controls.Add(this.txtFromCity);
            this.lblToCity.AutoSize = true;
            this.lblToCity.Location = new System.Drawing.Point(15, 49);
            this.lblToCity.Name = "lblToCity";
            this.lblToCity.Text = "To City";
            this.txtToCity.Location = new System.Drawing.Point(130, 45);
            this.txtToCity.Name = "txtToCity";
            this.txtToCity.Size = new System.Drawing.Size(250, 22);
            this.txtToCity.TabIndex = 2;
            this.Controls.Add(this.lblToCity);
            this.Controls.Add(this.txtToCity);
            this.lblKM.AutoSize = true;
            this.lblKM.Location = new System.Drawing.Point(15, 79);
            this.lblKM.Name = "lblKM";
            this.lblKM.Text = "KM";
            this.txtKM.Location = new System.Drawing.Point(130, 75);
            this.txtKM.Name = "txtKM";
            this.txtKM.Size = new System.Drawing.Size(250, 22);
            this.txtKM.TabIndex = 3;
            this.Controls.Add(this.lblKM);
            this.Controls.Add(this.txtKM);
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(15, 109);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Text = "Remarks";
            this.txtRemarks.Location = new System.Drawing.Point(130, 105);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(250, 22);
            this.txtRemarks.TabIndex = 4;
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.D_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SrNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D_FromCity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D_ToCity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D_KM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D_Remarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.D_Id,
            this.SrNo,
            this.D_FromCity,
            this.D_ToCity,
            this.D_KM,
            this.D_Remarks});
            this.dataGridView1.Location = new System.Drawing.Point(15, 180);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(560, 250);
            this.dataGridView1.TabIndex = 10;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.D_Id.HeaderText = "Id";
            this.D_Id.Name = "D_Id";
            this.SrNo.HeaderText = "Sr.No";
            this.SrNo.Name = "SrNo";
            this.D_FromCity.HeaderText = "From City";
            this.D_FromCity.Name = "D_FromCity";
            this.D_ToCity.HeaderText = "To City";
            this.D_ToCity.Name = "D_ToCity";
            this.D_KM.HeaderText = "KM";
            this.D_KM.Name = "D_KM";
            this.D_Remarks.HeaderText = "Remarks";
            this.D_Remarks.Name = "D_Remarks";
            this.D_Id.Visible = false;
            this.SrNo.Width = 50;
            this.Controls.Add(this.dataGridView1);
            this.btnEdit.Location = new System.Drawing.Point(15, 440);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(85, 28);
            this.btnEdit.TabIndex = 11;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.Controls.Add(this.btnEdit);
            this.btnDelete.Location = new System.Drawing.Point(110, 440);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(85, 28);
            this.btnDelete.TabIndex = 12;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.Controls.Add(this.btnDelete);
            this.btnSave.Location = new System.Drawing.Point(130, 145);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 28);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            this.btnCancel.Location = new System.Drawing.Point(225, 145);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(590, 480);
            this.Name = "frmDistanceMaster";
            this.Text = "Distance Master";
            this.Activated += new System.EventHandler(this.frmDistanceMaster_Activated);
            this.Load += new System.EventHandler(this.frmDistanceMaster_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
