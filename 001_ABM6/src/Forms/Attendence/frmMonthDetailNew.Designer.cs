namespace ABM_6.Forms.Attendence
{
    partial class frmMonthDetailNew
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
            this.lblYear = new System.Windows.Forms.Label();
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.lblMonth = new System.Windows.Forms.Label();
            this.cmbMonth = new System.Windows.Forms.ComboBox();
            this.lblTotalDays = new System.Windows.Forms.Label();
            this.txtTotalDays = new System.Windows.Forms.TextBox();
            this.lblSundays = new System.Windows.Forms.Label();
            this.txtSundays = new System.Windows.Forms.TextBox();
            this.lblOtherHolidays = new System.Windows.Forms.Label();
            this.txtOtherHolidays = new System.Windows.Forms.TextBox();
            this.lblTotalHolidays = new System.Windows.Forms.Label();
            this.txtTotalHolidays = new System.Windows.Forms.TextBox();
            this.lblWorkingDays = new System.Windows.Forms.Label();
            this.txtWorkingDays = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // lblHeader
            this.lblHeader.Location = new System.Drawing.Point(12, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(320, 20);
            this.lblHeader.Text = "MONTH DETAIL";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // lblYear
            this.lblYear.Location = new System.Drawing.Point(20, 45);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(100, 20);
            this.lblYear.Text = "Year";
            // cmbYear
            this.cmbYear.Location = new System.Drawing.Point(130, 42);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(180, 20);
            this.cmbYear.TabIndex = 0;
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // lblMonth
            this.lblMonth.Location = new System.Drawing.Point(20, 75);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(100, 20);
            this.lblMonth.Text = "Month";
            // cmbMonth
            this.cmbMonth.Location = new System.Drawing.Point(130, 72);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.Size = new System.Drawing.Size(180, 20);
            this.cmbMonth.TabIndex = 1;
            this.cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonth.SelectedIndexChanged += new System.EventHandler(this.cmbMonth_SelectedIndexChanged);
            // lblTotalDays
            this.lblTotalDays.Location = new System.Drawing.Point(20, 105);
            this.lblTotalDays.Name = "lblTotalDays";
            this.lblTotalDays.Size = new System.Drawing.Size(100, 20);
            this.lblTotalDays.Text = "Total Days";
            // txtTotalDays
            this.txtTotalDays.Location = new System.Drawing.Point(130, 102);
            this.txtTotalDays.Name = "txtTotalDays";
            this.txtTotalDays.Size = new System.Drawing.Size(180, 20);
            this.txtTotalDays.TabIndex = 2;
            this.txtTotalDays.ReadOnly = true;
            // lblSundays
            this.lblSundays.Location = new System.Drawing.Point(20, 135);
            this.lblSundays.Name = "lblSundays";
            this.lblSundays.Size = new System.Drawing.Size(100, 20);
            this.lblSundays.Text = "Sundays";
            // txtSundays
            this.txtSundays.Location = new System.Drawing.Point(130, 132);
            this.txtSundays.Name = "txtSundays";
            this.txtSundays.Size = new System.Drawing.Size(180, 20);
            this.txtSundays.TabIndex = 3;
            this.txtSundays.TextChanged += new System.EventHandler(this.txtDays_TextChanged);
            // lblOtherHolidays
            this.lblOtherHolidays.Location = new System.Drawing.Point(20, 165);
            this.lblOtherHolidays.Name = "lblOtherHolidays";
            this.lblOtherHolidays.Size = new System.Drawing.Size(100, 20);
            this.lblOtherHolidays.Text = "Other Holidays";
            // txtOtherHolidays
            this.txtOtherHolidays.Location = new System.Drawing.Point(130, 162);
            this.txtOtherHolidays.Name = "txtOtherHolidays";
            this.txtOtherHolidays.Size = new System.Drawing.Size(180, 20);
            this.txtOtherHolidays.TabIndex = 4;
            this.txtOtherHolidays.TextChanged += new System.EventHandler(this.txtDays_TextChanged);
            // lblTotalHolidays
            this.lblTotalHolidays.Location = new System.Drawing.Point(20, 195);
            this.lblTotalHolidays.Name = "lblTotalHolidays";
            this.lblTotalHolidays.Size = new System.Drawing.Size(100, 20);
            this.lblTotalHolidays.Text = "Total Holidays";
            // txtTotalHolidays
            this.txtTotalHolidays.Location = new System.Drawing.Point(130, 192);
            this.txtTotalHolidays.Name = "txtTotalHolidays";
            this.txtTotalHolidays.Size = new System.Drawing.Size(180, 20);
            this.txtTotalHolidays.TabIndex = 5;
            this.txtTotalHolidays.ReadOnly = true;
            // lblWorkingDays
            this.lblWorkingDays.Location = new System.Drawing.Point(20, 225);
            this.lblWorkingDays.Name = "lblWorkingDays";
            this.lblWorkingDays.Size = new System.Drawing.Size(100, 20);
            this.lblWorkingDays.Text = "Working Days";
            // txtWorkingDays
            this.txtWorkingDays.Location = new System.Drawing.Point(130, 222);
            this.txtWorkingDays.Name = "txtWorkingDays";
            this.txtWorkingDays.Size = new System.Drawing.Size(180, 20);
            this.txtWorkingDays.TabIndex = 6;
            this.txtWorkingDays.ReadOnly = true;
            // btnSave
            this.btnSave.Location = new System.Drawing.Point(130, 262);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 25);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // btnCancel
            this.btnCancel.Location = new System.Drawing.Point(225, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // frmMonthDetailNew
            this.ClientSize = new System.Drawing.Size(344, 302);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblYear);
            this.Controls.Add(this.cmbYear);
            this.Controls.Add(this.lblMonth);
            this.Controls.Add(this.cmbMonth);
            this.Controls.Add(this.lblTotalDays);
            this.Controls.Add(this.txtTotalDays);
            this.Controls.Add(this.lblSundays);
            this.Controls.Add(this.txtSundays);
            this.Controls.Add(this.lblOtherHolidays);
            this.Controls.Add(this.txtOtherHolidays);
            this.Controls.Add(this.lblTotalHolidays);
            this.Controls.Add(this.txtTotalHolidays);
            this.Controls.Add(this.lblWorkingDays);
            this.Controls.Add(this.txtWorkingDays);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmMonthDetailNew";
            this.Text = "Month Detail New";
            this.Load += new System.EventHandler(this.frmMonthDetailNew_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.ComboBox cmbYear;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.ComboBox cmbMonth;
        private System.Windows.Forms.Label lblTotalDays;
        private System.Windows.Forms.TextBox txtTotalDays;
        private System.Windows.Forms.Label lblSundays;
        private System.Windows.Forms.TextBox txtSundays;
        private System.Windows.Forms.Label lblOtherHolidays;
        private System.Windows.Forms.TextBox txtOtherHolidays;
        private System.Windows.Forms.Label lblTotalHolidays;
        private System.Windows.Forms.TextBox txtTotalHolidays;
        private System.Windows.Forms.Label lblWorkingDays;
        private System.Windows.Forms.TextBox txtWorkingDays;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
