namespace ABM_6.Forms.Utilites
{
    partial class frmBankSlip_New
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
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblBank = new System.Windows.Forms.Label();
            this.cmbBank = new System.Windows.Forms.ComboBox();
            this.lblDepositeType = new System.Windows.Forms.Label();
            this.cmbDepositeType = new System.Windows.Forms.ComboBox();
            this.dgvCheque = new System.Windows.Forms.DataGridView();
            this.colCustomer = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colDrawnOn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBranch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChqNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChqDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRemarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.lblTotalCaption = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCheque)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(12, 15);
            this.lblDate.Name = "lblDate";
            this.lblDate.Text = "Date :";
            // 
            // dtpDate
            // 
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.Location = new System.Drawing.Point(70, 12);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(110, 20);
            this.dtpDate.TabIndex = 0;
            // 
            // lblBank
            // 
            this.lblBank.AutoSize = true;
            this.lblBank.Location = new System.Drawing.Point(200, 15);
            this.lblBank.Name = "lblBank";
            this.lblBank.Text = "Bank :";
            // 
            // cmbBank
            // 
            this.cmbBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBank.Location = new System.Drawing.Point(250, 12);
            this.cmbBank.Name = "cmbBank";
            this.cmbBank.Size = new System.Drawing.Size(250, 21);
            this.cmbBank.TabIndex = 1;
            // 
            // lblDepositeType
            // 
            this.lblDepositeType.AutoSize = true;
            this.lblDepositeType.Location = new System.Drawing.Point(520, 15);
            this.lblDepositeType.Name = "lblDepositeType";
            this.lblDepositeType.Text = "Deposit Type :";
            // 
            // cmbDepositeType
            // 
            this.cmbDepositeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDepositeType.Items.AddRange(new object[] { "Cheque", "Cash" });
            this.cmbDepositeType.Location = new System.Drawing.Point(610, 12);
            this.cmbDepositeType.Name = "cmbDepositeType";
            this.cmbDepositeType.Size = new System.Drawing.Size(120, 21);
            this.cmbDepositeType.TabIndex = 2;
            // 
            // dgvCheque
            // 
            this.dgvCheque.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCustomer, this.colDrawnOn, this.colBranch, this.colChqNo, this.colChqDate, this.colAmt, this.colRemarks});
            this.dgvCheque.Location = new System.Drawing.Point(12, 45);
            this.dgvCheque.Name = "dgvCheque";
            this.dgvCheque.Size = new System.Drawing.Size(900, 380);
            this.dgvCheque.TabIndex = 3;
            this.dgvCheque.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCheque_CellEndEdit);
            this.colCustomer.HeaderText = "Customer";
            this.colCustomer.Name = "colCustomer";
            this.colCustomer.Width = 220;
            this.colDrawnOn.HeaderText = "Drawn On";
            this.colDrawnOn.Name = "colDrawnOn";
            this.colBranch.HeaderText = "Branch";
            this.colBranch.Name = "colBranch";
            this.colChqNo.HeaderText = "Cheque No";
            this.colChqNo.Name = "colChqNo";
            this.colChqDate.HeaderText = "Cheque Date";
            this.colChqDate.Name = "colChqDate";
            this.colAmt.HeaderText = "Amount";
            this.colAmt.Name = "colAmt";
            this.colRemarks.HeaderText = "Remarks";
            this.colRemarks.Name = "colRemarks";
            this.colRemarks.Width = 150;
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(12, 440);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Text = "Remarks :";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(80, 437);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(420, 20);
            this.txtRemarks.TabIndex = 4;
            // 
            // lblTotalCaption
            // 
            this.lblTotalCaption.AutoSize = true;
            this.lblTotalCaption.Location = new System.Drawing.Point(700, 440);
            this.lblTotalCaption.Name = "lblTotalCaption";
            this.lblTotalCaption.Text = "Total :";
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(750, 440);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(120, 17);
            this.lblTotal.Text = "0.00";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(12, 475);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 35);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(115, 475);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmBankSlip_New
            // 
            this.ClientSize = new System.Drawing.Size(930, 525);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.lblBank);
            this.Controls.Add(this.cmbBank);
            this.Controls.Add(this.lblDepositeType);
            this.Controls.Add(this.cmbDepositeType);
            this.Controls.Add(this.dgvCheque);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.lblTotalCaption);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmBankSlip_New";
            this.Text = "Bank Slip";
            this.Load += new System.EventHandler(this.frmBankSlip_New_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCheque)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblBank;
        private System.Windows.Forms.ComboBox cmbBank;
        private System.Windows.Forms.Label lblDepositeType;
        private System.Windows.Forms.ComboBox cmbDepositeType;
        private System.Windows.Forms.DataGridView dgvCheque;
        private System.Windows.Forms.DataGridViewComboBoxColumn colCustomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrawnOn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBranch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChqNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChqDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRemarks;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label lblTotalCaption;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
