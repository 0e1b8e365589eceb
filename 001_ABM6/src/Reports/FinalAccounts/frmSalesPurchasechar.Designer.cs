namespace ABM_6.Reports.FinalAccounts
{
    partial class frmSalesPurchasechar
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
            this.lblPeriod = new System.Windows.Forms.Label();
            this.cmbPeriod = new System.Windows.Forms.ComboBox();
            this.lblChartType = new System.Windows.Forms.Label();
            this.cmbChartType = new System.Windows.Forms.ComboBox();
            this.btnShow = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.SuspendLayout();
            this.lblPeriod.AutoSize = true;
            this.lblPeriod.Location = new System.Drawing.Point(20, 18);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Text = "Period";
            this.cmbPeriod.Location = new System.Drawing.Point(130, 15);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Size = new System.Drawing.Size(120, 23);
            this.cmbPeriod.TabIndex = 0;
            this.cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblChartType.AutoSize = true;
            this.lblChartType.Location = new System.Drawing.Point(280, 18);
            this.lblChartType.Name = "lblChartType";
            this.lblChartType.Text = "Chart Type";
            this.cmbChartType.Location = new System.Drawing.Point(390, 15);
            this.cmbChartType.Name = "cmbChartType";
            this.cmbChartType.Size = new System.Drawing.Size(120, 23);
            this.cmbChartType.TabIndex = 1;
            this.cmbChartType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChartType.Items.AddRange(new object[] { "Column", "Line" });
            this.cmbChartType.SelectedIndex = 0;
            this.btnShow.Location = new System.Drawing.Point(540, 13);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(90, 27);
            this.btnShow.TabIndex = 2;
            this.btnShow.Text = "S&how";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            this.btnCancel.Location = new System.Drawing.Point(640, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 27);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.chart1.Location = new System.Drawing.Point(20, 50);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(940, 430);
            this.chart1.TabIndex = 4;
            this.chart1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ClientSize = new System.Drawing.Size(980, 500);
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.cmbPeriod);
            this.Controls.Add(this.lblChartType);
            this.Controls.Add(this.cmbChartType);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chart1);
            this.KeyPreview = true;
            this.Name = "frmSalesPurchasechar";
            this.Text = "Sales / Purchase Chart";
            this.Load += new System.EventHandler(this.frmSalesPurchasechar_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.ComboBox cmbPeriod;
        private System.Windows.Forms.Label lblChartType;
        private System.Windows.Forms.ComboBox cmbChartType;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
    }
}
