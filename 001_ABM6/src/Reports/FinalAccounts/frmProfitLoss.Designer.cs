namespace ABM_6.Reports.FinalAccounts
{
    partial class frmProfitLoss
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
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnShowLedger = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPurchase = new System.Windows.Forms.TextBox();
            this.txtSales = new System.Windows.Forms.TextBox();
            this.rdWithPer = new System.Windows.Forms.RadioButton();
            this.rdWithOutPer = new System.Windows.Forms.RadioButton();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1017, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnRefresh);
            this.pnlFooter.Controls.Add(this.btnShowLedger);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnExcel);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1010, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // btnShowLedger
            // 
            this.btnShowLedger.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShowLedger.ForeColor = System.Drawing.Color.Purple;
            this.btnShowLedger.Location = new System.Drawing.Point(492, 7);
            this.btnShowLedger.Name = "btnShowLedger";
            this.btnShowLedger.Size = new System.Drawing.Size(133, 26);
            this.btnShowLedger.TabIndex = 4;
            this.btnShowLedger.Text = "Show Ledger";
            this.btnShowLedger.UseVisualStyleBackColor = true;
            this.btnShowLedger.Click += new System.EventHandler(this.btnShowLedger_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(636, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.ForeColor = System.Drawing.Color.Purple;
            this.btnExcel.Location = new System.Drawing.Point(266, 7);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(95, 26);
            this.btnExcel.TabIndex = 3;
            this.btnExcel.Text = "&Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(367, 7);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 25);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(3, 37);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 564);
            this.gbWork.TabIndex = 51;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtPurchase);
            this.groupBox1.Controls.Add(this.txtSales);
            this.groupBox1.Controls.Add(this.rdWithPer);
            this.groupBox1.Controls.Add(this.rdWithOutPer);
            this.groupBox1.Location = new System.Drawing.Point(6, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1002, 50);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.FromDate = new System.DateTime(2020, 7, 28, 12, 29, 39, 787);
            this.amPeriod.Location = new System.Drawing.Point(437, 12);
            this.amPeriod.Month = "0";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 65;
            this.amPeriod.ToDate = new System.DateTime(2020, 7, 28, 12, 29, 39, 787);
            this.amPeriod.PeriodChanged += new AmisysPeriodL.AmisysPeriodL.PeriodChangedHandler(this.amPeriod_PeriodChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(6, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 17);
            this.label3.TabIndex = 64;
            this.label3.Text = "Sales";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(164, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 17);
            this.label2.TabIndex = 63;
            this.label2.Text = "Purchase";
            // 
            // txtPurchase
            // 
            this.txtPurchase.Location = new System.Drawing.Point(234, 19);
            this.txtPurchase.Name = "txtPurchase";
            this.txtPurchase.ReadOnly = true;
            this.txtPurchase.Size = new System.Drawing.Size(100, 21);
            this.txtPurchase.TabIndex = 62;
            // 
            // txtSales
            // 
            this.txtSales.Location = new System.Drawing.Point(54, 19);
            this.txtSales.Name = "txtSales";
            this.txtSales.ReadOnly = true;
            this.txtSales.Size = new System.Drawing.Size(100, 21);
            this.txtSales.TabIndex = 61;
            // 
            // rdWithPer
            // 
            this.rdWithPer.AutoSize = true;
            this.rdWithPer.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdWithPer.Location = new System.Drawing.Point(815, 17);
            this.rdWithPer.Name = "rdWithPer";
            this.rdWithPer.Size = new System.Drawing.Size(68, 21);
            this.rdWithPer.TabIndex = 59;
            this.rdWithPer.Text = "With %";
            this.rdWithPer.UseVisualStyleBackColor = true;
            this.rdWithPer.CheckedChanged += new System.EventHandler(this.rdWithPer_CheckedChanged);
            // 
            // rdWithOutPer
            // 
            this.rdWithOutPer.AutoSize = true;
            this.rdWithOutPer.Checked = true;
            this.rdWithOutPer.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdWithOutPer.Location = new System.Drawing.Point(890, 17);
            this.rdWithOutPer.Name = "rdWithOutPer";
            this.rdWithOutPer.Size = new System.Drawing.Size(90, 21);
            this.rdWithOutPer.TabIndex = 60;
            this.rdWithOutPer.TabStop = true;
            this.rdWithOutPer.Text = "WithOut %";
            this.rdWithOutPer.UseVisualStyleBackColor = true;
            this.rdWithOutPer.CheckedChanged += new System.EventHandler(this.rdWithOutPer_CheckedChanged);
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Location = new System.Drawing.Point(5, 65);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 484);
            this.gbWork1.TabIndex = 21;
            this.gbWork1.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(5, 35);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(900, 443);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new System.Drawing.Size(250, 21);
            this.txtSerch.TabIndex = 19;
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 49;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(7, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(1004, 43);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "PROFIT AND  LOSS";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.ForeColor = System.Drawing.Color.Purple;
            this.btnRefresh.Location = new System.Drawing.Point(3, 5);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(95, 27);
            this.btnRefresh.TabIndex = 8;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // frmProfitLoss
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmProfitLoss";
            this.Text = "frmProfitLoss";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmProfitLoss_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmProfitLoss_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmProfitLoss_KeyDown);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.RadioButton rdWithOutPer;
        private System.Windows.Forms.RadioButton rdWithPer;
        private System.Windows.Forms.TextBox txtPurchase;
        private System.Windows.Forms.TextBox txtSales;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.Button btnShowLedger;
        private System.Windows.Forms.GroupBox groupBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Button btnRefresh;
    }
}
