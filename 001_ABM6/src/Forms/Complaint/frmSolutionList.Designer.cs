namespace ABM_6.Forms.Complaint
{
    partial class frmSolutionList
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.colCompNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCustomer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReport = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReportNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAllocateDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEngineer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTaskDone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(12, 12);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(110, 20);
            this.dtpFrom.TabIndex = 0;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.CustomFormat = "dd/MM/yyyy";
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(130, 12);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(110, 20);
            this.dtpTo.TabIndex = 1;
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.CustomFormat = "dd/MM/yyyy";
            // 
            // cmbStatus
            // 
            this.cmbStatus.Location = new System.Drawing.Point(250, 12);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(120, 20);
            this.cmbStatus.TabIndex = 2;
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.Items.AddRange(new object[] { "All", "Open", "UnSolved", "Development", "Training", "CF", "CF/Payment", "Close" });
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(380, 10);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(75, 25);
            this.btnFilter.TabIndex = 3;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // dgvList
            // 
            this.dgvList.Location = new System.Drawing.Point(12, 45);
            this.dgvList.Name = "dgvList";
            this.dgvList.Size = new System.Drawing.Size(980, 400);
            this.dgvList.TabIndex = 4;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colCompNo, this.colCompDate, this.colCustomer, this.colReport, this.colReportNo, this.colAllocateDate, this.colEngineer, this.colTaskDone, this.colStatus });
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.ReadOnly = true;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // colCompNo
            // 
            this.colCompNo.HeaderText = "No";
            this.colCompNo.Name = "colCompNo";
            // 
            // colCompDate
            // 
            this.colCompDate.HeaderText = "Date";
            this.colCompDate.Name = "colCompDate";
            // 
            // colCustomer
            // 
            this.colCustomer.HeaderText = "Customer";
            this.colCustomer.Name = "colCustomer";
            // 
            // colReport
            // 
            this.colReport.HeaderText = "Report";
            this.colReport.Name = "colReport";
            // 
            // colReportNo
            // 
            this.colReportNo.HeaderText = "Report No";
            this.colReportNo.Name = "colReportNo";
            // 
            // colAllocateDate
            // 
            this.colAllocateDate.HeaderText = "Allocated";
            this.colAllocateDate.Name = "colAllocateDate";
            // 
            // colEngineer
            // 
            this.colEngineer.HeaderText = "Engineer";
            this.colEngineer.Name = "colEngineer";
            // 
            // colTaskDone
            // 
            this.colTaskDone.HeaderText = "Task Done";
            this.colTaskDone.Name = "colTaskDone";
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(12, 455);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSolutionList
            // 
            this.ClientSize = new System.Drawing.Size(1010, 505);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.cmbStatus);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmSolutionList";
            this.Text = "Solution List";
            this.Load += new System.EventHandler(this.frmSolutionList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCustomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReport;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReportNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAllocateDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEngineer;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTaskDone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.Button btnCancel;
    }
}
