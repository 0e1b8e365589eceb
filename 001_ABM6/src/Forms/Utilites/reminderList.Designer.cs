namespace ABM_6.Forms.Utilites
{
    partial class reminderList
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
            this.dgRemind = new System.Windows.Forms.DataGridView();
            this.RId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RRemind = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RRemarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RCleared = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgRemind)).BeginInit();
            this.SuspendLayout();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblRemind = new System.Windows.Forms.Label();
            this.txtRemind = new System.Windows.Forms.TextBox();
            this.chkDate = new System.Windows.Forms.CheckBox();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.btnShow = new System.Windows.Forms.Button();
            // 
            // filters
            // 
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(40, 20);
            this.lblName.Text = "Name";
            this.txtName.Location = new System.Drawing.Point(55, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(150, 20);
            this.txtName.TabIndex = 3;
            this.lblRemind.Location = new System.Drawing.Point(215, 15);
            this.lblRemind.Name = "lblRemind";
            this.lblRemind.Size = new System.Drawing.Size(50, 20);
            this.lblRemind.Text = "Remind";
            this.txtRemind.Location = new System.Drawing.Point(268, 12);
            this.txtRemind.Name = "txtRemind";
            this.txtRemind.Size = new System.Drawing.Size(120, 20);
            this.txtRemind.TabIndex = 4;
            this.chkDate.Location = new System.Drawing.Point(400, 12);
            this.chkDate.Name = "chkDate";
            this.chkDate.Size = new System.Drawing.Size(55, 20);
            this.chkDate.TabIndex = 5;
            this.chkDate.Text = "Date";
            this.dtpFrom.CustomFormat = "dd/MM/yyyy";
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(458, 12);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(95, 20);
            this.dtpFrom.TabIndex = 6;
            this.dtpTo.CustomFormat = "dd/MM/yyyy";
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(558, 12);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(95, 20);
            this.dtpTo.TabIndex = 7;
            this.btnShow.Location = new System.Drawing.Point(697, 10);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(75, 25);
            this.btnShow.TabIndex = 8;
            this.btnShow.Text = "&Show";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // dgRemind
            // 
            this.dgRemind.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgRemind.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RId, this.RDate, this.RName, this.RRemind, this.RRemarks, this.RCleared});
            this.dgRemind.AllowUserToAddRows = false;
            this.dgRemind.AllowUserToDeleteRows = false;
            this.dgRemind.ReadOnly = true;
            this.dgRemind.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgRemind.Location = new System.Drawing.Point(12, 45);
            this.dgRemind.Name = "dgRemind";
            this.dgRemind.RowHeadersVisible = false;
            this.dgRemind.Size = new System.Drawing.Size(760, 387);
            this.dgRemind.TabIndex = 0;
            this.RId.Name = "RId";
            this.RId.HeaderText = "Id";
            this.RId.Visible = false;
            this.RId.ReadOnly = true;
            this.RId.Width = 40;
            this.RDate.Name = "RDate";
            this.RDate.HeaderText = "Date";
            this.RDate.Width = 90;
            this.RName.Name = "RName";
            this.RName.HeaderText = "Name";
            this.RName.Width = 200;
            this.RRemind.Name = "RRemind";
            this.RRemind.HeaderText = "Remind";
            this.RRemind.Width = 150;
            this.RRemarks.Name = "RRemarks";
            this.RRemarks.HeaderText = "Remarks";
            this.RRemarks.Width = 200;
            this.RCleared.Name = "RCleared";
            this.RCleared.HeaderText = "Cleared";
            this.RCleared.Width = 60;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(616, 442);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 25);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(697, 442);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // reminderList
            // 
            this.ClientSize = new System.Drawing.Size(784, 480);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblRemind);
            this.Controls.Add(this.txtRemind);
            this.Controls.Add(this.chkDate);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.dgRemind);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.Name = "reminderList";
            this.Text = "Reminder List";
            this.Load += new System.EventHandler(this.reminderList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgRemind)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblRemind;
        private System.Windows.Forms.TextBox txtRemind;
        private System.Windows.Forms.CheckBox chkDate;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.DataGridView dgRemind;
        private System.Windows.Forms.DataGridViewTextBoxColumn RId;
        private System.Windows.Forms.DataGridViewTextBoxColumn RDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn RName;
        private System.Windows.Forms.DataGridViewTextBoxColumn RRemind;
        private System.Windows.Forms.DataGridViewTextBoxColumn RRemarks;
        private System.Windows.Forms.DataGridViewCheckBoxColumn RCleared;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;
    }
}
