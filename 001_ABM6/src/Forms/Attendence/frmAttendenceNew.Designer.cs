namespace ABM_6.Forms.Attendence
{
    partial class frmAttendenceNew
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
            this.lblMonth = new System.Windows.Forms.Label();
            this.cmbMonth = new System.Windows.Forms.ComboBox();
            this.lblYear = new System.Windows.Forms.Label();
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.btnShow = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.AT_EmpName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_Salary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_WorkingDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_PresentDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_AbsDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_LeftMark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_LMDeduction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_NetPresentDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_GrowSalary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_AddName1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_Add1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_AddName2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_Add2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_DedName1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_Ded1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_DedName2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_Ded2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_Roundoff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_NetSalary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AT_Remarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // lblHeader
            this.lblHeader.Location = new System.Drawing.Point(12, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(960, 20);
            this.lblHeader.Text = "ATTENDENCE";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // lblMonth
            this.lblMonth.Location = new System.Drawing.Point(12, 40);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(50, 20);
            this.lblMonth.Text = "Month";
            // cmbMonth
            this.cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonth.Location = new System.Drawing.Point(65, 37);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.Size = new System.Drawing.Size(130, 21);
            this.cmbMonth.TabIndex = 0;
            // lblYear
            this.lblYear.Location = new System.Drawing.Point(210, 40);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(40, 20);
            this.lblYear.Text = "Year";
            // cmbYear
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.Location = new System.Drawing.Point(255, 37);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(100, 21);
            this.cmbYear.TabIndex = 1;
            // btnShow
            this.btnShow.Location = new System.Drawing.Point(370, 35);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(95, 25);
            this.btnShow.TabIndex = 2;
            this.btnShow.Text = "S&how";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // dataGridView1
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.AT_EmpName, this.AT_Salary, this.AT_WorkingDays, this.AT_PresentDays, this.AT_AbsDays, this.AT_LeftMark, this.AT_LMDeduction, this.AT_NetPresentDays, this.AT_GrowSalary, this.AT_AddName1, this.AT_Add1, this.AT_AddName2, this.AT_Add2, this.AT_DedName1, this.AT_Ded1, this.AT_DedName2, this.AT_Ded2, this.AT_Roundoff, this.AT_NetSalary, this.AT_Remarks });
            this.dataGridView1.Location = new System.Drawing.Point(12, 70);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(960, 465);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // AT_EmpName
            this.AT_EmpName.HeaderText = "Employee";
            this.AT_EmpName.Name = "AT_EmpName";
            this.AT_EmpName.ReadOnly = true;
            this.AT_EmpName.Width = 150;
            // AT_Salary
            this.AT_Salary.HeaderText = "Salary";
            this.AT_Salary.Name = "AT_Salary";
            this.AT_Salary.ReadOnly = true;
            this.AT_Salary.Width = 80;
            // AT_WorkingDays
            this.AT_WorkingDays.HeaderText = "Working Days";
            this.AT_WorkingDays.Name = "AT_WorkingDays";
            this.AT_WorkingDays.ReadOnly = true;
            this.AT_WorkingDays.Width = 70;
            // AT_PresentDays
            this.AT_PresentDays.HeaderText = "Present Days";
            this.AT_PresentDays.Name = "AT_PresentDays";
            this.AT_PresentDays.ReadOnly = false;
            this.AT_PresentDays.Width = 70;
            // AT_AbsDays
            this.AT_AbsDays.HeaderText = "Absent Days";
            this.AT_AbsDays.Name = "AT_AbsDays";
            this.AT_AbsDays.ReadOnly = true;
            this.AT_AbsDays.Width = 70;
            // AT_LeftMark
            this.AT_LeftMark.HeaderText = "Left Marks";
            this.AT_LeftMark.Name = "AT_LeftMark";
            this.AT_LeftMark.ReadOnly = false;
            this.AT_LeftMark.Width = 60;
            // AT_LMDeduction
            this.AT_LMDeduction.HeaderText = "LM Deduction";
            this.AT_LMDeduction.Name = "AT_LMDeduction";
            this.AT_LMDeduction.ReadOnly = false;
            this.AT_LMDeduction.Width = 70;
            // AT_NetPresentDays
            this.AT_NetPresentDays.HeaderText = "Net Present Days";
            this.AT_NetPresentDays.Name = "AT_NetPresentDays";
            this.AT_NetPresentDays.ReadOnly = true;
            this.AT_NetPresentDays.Width = 70;
            // AT_GrowSalary
            this.AT_GrowSalary.HeaderText = "Gross Salary";
            this.AT_GrowSalary.Name = "AT_GrowSalary";
            this.AT_GrowSalary.ReadOnly = true;
            this.AT_GrowSalary.Width = 80;
            // AT_AddName1
            this.AT_AddName1.HeaderText = "Addition 1";
            this.AT_AddName1.Name = "AT_AddName1";
            this.AT_AddName1.ReadOnly = false;
            this.AT_AddName1.Width = 90;
            // AT_Add1
            this.AT_Add1.HeaderText = "Amount";
            this.AT_Add1.Name = "AT_Add1";
            this.AT_Add1.ReadOnly = false;
            this.AT_Add1.Width = 70;
            // AT_AddName2
            this.AT_AddName2.HeaderText = "Addition 2";
            this.AT_AddName2.Name = "AT_AddName2";
            this.AT_AddName2.ReadOnly = false;
            this.AT_AddName2.Width = 90;
            // AT_Add2
            this.AT_Add2.HeaderText = "Amount";
            this.AT_Add2.Name = "AT_Add2";
            this.AT_Add2.ReadOnly = false;
            this.AT_Add2.Width = 70;
            // AT_DedName1
            this.AT_DedName1.HeaderText = "Deduction 1";
            this.AT_DedName1.Name = "AT_DedName1";
            this.AT_DedName1.ReadOnly = false;
            this.AT_DedName1.Width = 90;
            // AT_Ded1
            this.AT_Ded1.HeaderText = "Amount";
            this.AT_Ded1.Name = "AT_Ded1";
            this.AT_Ded1.ReadOnly = false;
            this.AT_Ded1.Width = 70;
            // AT_DedName2
            this.AT_DedName2.HeaderText = "Deduction 2";
            this.AT_DedName2.Name = "AT_DedName2";
            this.AT_DedName2.ReadOnly = false;
            this.AT_DedName2.Width = 90;
            // AT_Ded2
            this.AT_Ded2.HeaderText = "Amount";
            this.AT_Ded2.Name = "AT_Ded2";
            this.AT_Ded2.ReadOnly = false;
            this.AT_Ded2.Width = 70;
            // AT_Roundoff
            this.AT_Roundoff.HeaderText = "Round Off";
            this.AT_Roundoff.Name = "AT_Roundoff";
            this.AT_Roundoff.ReadOnly = true;
            this.AT_Roundoff.Width = 60;
            // AT_NetSalary
            this.AT_NetSalary.HeaderText = "Net Salary";
            this.AT_NetSalary.Name = "AT_NetSalary";
            this.AT_NetSalary.ReadOnly = true;
            this.AT_NetSalary.Width = 80;
            // AT_Remarks
            this.AT_Remarks.HeaderText = "Remarks";
            this.AT_Remarks.Name = "AT_Remarks";
            this.AT_Remarks.ReadOnly = false;
            this.AT_Remarks.Width = 150;
            // btnSave
            this.btnSave.Location = new System.Drawing.Point(12, 545);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 25);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // btnCancel
            this.btnCancel.Location = new System.Drawing.Point(122, 545);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // frmAttendenceNew
            this.ClientSize = new System.Drawing.Size(984, 580);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblMonth);
            this.Controls.Add(this.cmbMonth);
            this.Controls.Add(this.lblYear);
            this.Controls.Add(this.cmbYear);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmAttendenceNew";
            this.Text = "Attendence New";
            this.Load += new System.EventHandler(this.frmAttendenceNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.ComboBox cmbMonth;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.ComboBox cmbYear;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_EmpName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_Salary;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_WorkingDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_PresentDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_AbsDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_LeftMark;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_LMDeduction;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_NetPresentDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_GrowSalary;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_AddName1;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_Add1;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_AddName2;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_Add2;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_DedName1;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_Ded1;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_DedName2;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_Ded2;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_Roundoff;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_NetSalary;
        private System.Windows.Forms.DataGridViewTextBoxColumn AT_Remarks;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
