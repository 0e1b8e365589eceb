namespace ABM_6.Forms.Utilites
{
    partial class frmDepreciationCalculator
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
            this.btnCalculate = new System.Windows.Forms.Button();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.colAccId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDebit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCredit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDepreciation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colClosing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTotalCaption = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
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
            // btnCalculate
            // 
            this.btnCalculate.Location = new System.Drawing.Point(250, 10);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(90, 25);
            this.btnCalculate.TabIndex = 2;
            this.btnCalculate.Text = "C&alculate";
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // dgvList
            // 
            this.dgvList.Location = new System.Drawing.Point(12, 45);
            this.dgvList.Name = "dgvList";
            this.dgvList.Size = new System.Drawing.Size(860, 400);
            this.dgvList.TabIndex = 3;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colAccId, this.colAccount, this.colDebit, this.colCredit, this.colBalance, this.colRate, this.colDepreciation, this.colClosing });
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.Columns[1].ReadOnly = true;
            this.dgvList.Columns[2].ReadOnly = true;
            this.dgvList.Columns[3].ReadOnly = true;
            this.dgvList.Columns[4].ReadOnly = true;
            this.dgvList.Columns[6].ReadOnly = true;
            this.dgvList.Columns[7].ReadOnly = true;
            // 
            // colAccId
            // 
            this.colAccId.HeaderText = "Id";
            this.colAccId.Name = "colAccId";
            this.colAccId.Visible = false;
            // 
            // colAccount
            // 
            this.colAccount.HeaderText = "Account";
            this.colAccount.Name = "colAccount";
            this.colAccount.Width = 220;
            // 
            // colDebit
            // 
            this.colDebit.HeaderText = "Debit";
            this.colDebit.Name = "colDebit";
            // 
            // colCredit
            // 
            this.colCredit.HeaderText = "Credit";
            this.colCredit.Name = "colCredit";
            // 
            // colBalance
            // 
            this.colBalance.HeaderText = "Balance";
            this.colBalance.Name = "colBalance";
            // 
            // colRate
            // 
            this.colRate.HeaderText = "Rate %";
            this.colRate.Name = "colRate";
            // 
            // colDepreciation
            // 
            this.colDepreciation.HeaderText = "Depreciation";
            this.colDepreciation.Name = "colDepreciation";
            // 
            // colClosing
            // 
            this.colClosing.HeaderText = "Closing";
            this.colClosing.Name = "colClosing";
            // 
            // lblTotalCaption
            // 
            this.lblTotalCaption.AutoSize = true;
            this.lblTotalCaption.Location = new System.Drawing.Point(600, 460);
            this.lblTotalCaption.Name = "lblTotalCaption";
            this.lblTotalCaption.Text = "Total Depreciation :";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(720, 460);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Text = "0.00";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(12, 455);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmDepreciationCalculator
            // 
            this.ClientSize = new System.Drawing.Size(890, 505);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.lblTotalCaption);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmDepreciationCalculator";
            this.Text = "Depreciation Calculator";
            this.Load += new System.EventHandler(this.frmDepreciationCalculator_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAccId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDebit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCredit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDepreciation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colClosing;
        private System.Windows.Forms.Label lblTotalCaption;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Button btnCancel;
    }
}
