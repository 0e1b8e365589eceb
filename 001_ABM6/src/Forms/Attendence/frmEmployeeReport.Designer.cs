namespace ABM_6.Forms.Attendence
{
    partial class frmEmployeeReport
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
            this.lblEmployee = new System.Windows.Forms.Label();
            this.cmbEmployee = new System.Windows.Forms.ComboBox();
            this.lblMonth = new System.Windows.Forms.Label();
            this.cmbMonth = new System.Windows.Forms.ComboBox();
            this.lblYear = new System.Windows.Forms.Label();
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.btnShow = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.AT_Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.AT_EmpName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_Month = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_Year = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_WorkingDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_PresentDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_AbsDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_NetPresentDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_Salary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_GrowSalary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_NetSalary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // lblHeader
            this.lblHeader.Location = new System.Drawing.Point(12, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(960, 20);
            this.lblHeader.Text = "EMPLOYEE SUMMARY REPORT";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // lblEmployee
            this.lblEmployee.Location = new System.Drawing.Point(12, 40);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(60, 20);
            this.lblEmployee.Text = "Employee";
            // cmbEmployee
            this.cmbEmployee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmployee.Location = new System.Drawing.Point(74, 37);
            this.cmbEmployee.Name = "cmbEmployee";
            this.cmbEmployee.Size = new System.Drawing.Size(200, 21);
            this.cmbEmployee.TabIndex = 0;
            // lblMonth
            this.lblMonth.Location = new System.Drawing.Point(289, 40);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(60, 20);
            this.lblMonth.Text = "Month";
            // cmbMonth
            this.cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonth.Location = new System.Drawing.Point(351, 37);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.Size = new System.Drawing.Size(130, 21);
            this.cmbMonth.TabIndex = 1;
            // lblYear
            this.lblYear.Location = new System.Drawing.Point(496, 40);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(60, 20);
            this.lblYear.Text = "Year";
            // cmbYear
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.Location = new System.Drawing.Point(558, 37);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(100, 21);
            this.cmbYear.TabIndex = 2;
            // btnShow
            this.btnShow.Location = new System.Drawing.Point(673, 35);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(95, 25);
            this.btnShow.TabIndex = 3;
            this.btnShow.Text = "S&how";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // dataGridView1
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.AT_Select, this.AT_EmpName, this.AT_Month, this.AT_Year, this.AT_WorkingDays, this.AT_PresentDays, this.AT_AbsDays, this.AT_NetPresentDays, this.AT_Salary, this.AT_GrowSalary, this.AT_NetSalary });
            this.dataGridView1.Location = new System.Drawing.Point(12, 70);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(960, 465);
            this.dataGridView1.TabIndex = 4;
            // AT_Select
            this.AT_Select.HeaderText = "";
            this.AT_Select.Name = "AT_Select";
            this.AT_Select.ReadOnly = false;
            this.AT_Select.Width = 40;
            // AT_EmpName
            this.AT_EmpName.HeaderText = "Employee";
            this.AT_EmpName.Name = "AT_EmpName";
            this.AT_EmpName.ReadOnly = true;
            this.AT_EmpName.Width = 180;
            // AT_Month
            this.AT_Month.HeaderText = "Month";
            this.AT_Month.Name = "AT_Month";
            this.AT_Month.ReadOnly = true;
            this.AT_Month.Width = 100;
            // AT_Year
            this.AT_Year.HeaderText = "Year";
            this.AT_Year.Name = "AT_Year";
            this.AT_Year.ReadOnly = true;
            this.AT_Year.Width = 60;
            // AT_WorkingDays
            this.AT_WorkingDays.HeaderText = "Working Days";
            this.AT_WorkingDays.Name = "AT_WorkingDays";
            this.AT_WorkingDays.ReadOnly = true;
            this.AT_WorkingDays.Width = 70;
            // AT_PresentDays
            this.AT_PresentDays.HeaderText = "Present Days";
            this.AT_PresentDays.Name = "AT_PresentDays";
            this.AT_PresentDays.ReadOnly = true;
            this.AT_PresentDays.Width = 70;
            // AT_AbsDays
            this.AT_AbsDays.HeaderText = "Absent Days";
            this.AT_AbsDays.Name = "AT_AbsDays";
            this.AT_AbsDays.ReadOnly = true;
            this.AT_AbsDays.Width = 70;
            // AT_NetPresentDays
            this.AT_NetPresentDays.HeaderText = "Net Present Days";
            this.AT_NetPresentDays.Name = "AT_NetPresentDays";
            this.AT_NetPresentDays.ReadOnly = true;
            this.AT_NetPresentDays.Width = 70;
            // AT_Salary
            this.AT_Salary.HeaderText = "Salary";
            this.AT_Salary.Name = "AT_Salary";
            this.AT_Salary.ReadOnly = true;
            this.AT_Salary.Width = 90;
            // AT_GrowSalary
            this.AT_GrowSalary.HeaderText = "Gross Salary";
            this.AT_GrowSalary.Name = "AT_GrowSalary";
            this.AT_GrowSalary.ReadOnly = true;
            this.AT_GrowSalary.Width = 90;
            // AT_NetSalary
            this.AT_NetSalary.HeaderText = "Net Salary";
            this.AT_NetSalary.Name = "AT_NetSalary";
            this.AT_NetSalary.ReadOnly = true;
            this.AT_NetSalary.Width = 90;
            // btnPrint
            this.btnPrint.Location = new System.Drawing.Point(12, 545);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 25);
            this.btnPrint.TabIndex = 5;
            this.btnPrint.Text = "&Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // btnCancel
            this.btnCancel.Location = new System.Drawing.Point(122, 545);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // frmEmployeeReport
            this.ClientSize = new System.Drawing.Size(984, 580);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblEmployee);
            this.Controls.Add(this.cmbEmployee);
            this.Controls.Add(this.lblMonth);
            this.Controls.Add(this.cmbMonth);
            this.Controls.Add(this.lblYear);
            this.Controls.Add(this.cmbYear);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmEmployeeReport";
            this.Text = "Employee Report";
            this.Load += new System.EventHandler(this.frmEmployeeReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblEmployee;
        private System.Windows.Forms.ComboBox cmbEmployee;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.ComboBox cmbMonth;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.ComboBox cmbYear;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AT_Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_EmpName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_Month;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_Year;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_WorkingDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_PresentDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_AbsDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_NetPresentDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_Salary;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_GrowSalary;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_NetSalary;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCancel;
    }
}
