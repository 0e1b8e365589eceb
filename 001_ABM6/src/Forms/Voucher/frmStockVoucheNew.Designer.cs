namespace ABM_6.Forms.Voucher
{
    partial class frmStockVoucheNew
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
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.lblEntryNo = new System.Windows.Forms.Label();
            this.txtEntryNo = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblAccount = new System.Windows.Forms.Label();
            this.cmbAccount = new System.Windows.Forms.ComboBox();
            this.lblBillNo = new System.Windows.Forms.Label();
            this.txtBillNo = new System.Windows.Forms.TextBox();
            this.lblVchFlag = new System.Windows.Forms.Label();
            this.txtVchFlag = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.clmItem = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clmInQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmOutQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            // The box of the whole entry, as on the other entries: the theme lays the header strip,
            // the work box below it and the footer out in it, from its top.
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1024, 500);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 6);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(760, 25);
            // 
            // lblHeader
            // 
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "Stock Voucher";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.lblEntryNo);
            this.gbWork.Controls.Add(this.txtEntryNo);
            this.gbWork.Controls.Add(this.lblDate);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.lblAccount);
            this.gbWork.Controls.Add(this.cmbAccount);
            this.gbWork.Controls.Add(this.lblBillNo);
            this.gbWork.Controls.Add(this.txtBillNo);
            this.gbWork.Controls.Add(this.lblVchFlag);
            this.gbWork.Controls.Add(this.txtVchFlag);
            this.gbWork.Controls.Add(this.lblRemarks);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Location = new System.Drawing.Point(6, 34);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(760, 420);
            // 
            // lblEntryNo
            // 
            this.lblEntryNo.Location = new System.Drawing.Point(10, 20);
            this.lblEntryNo.Name = "lblEntryNo";
            this.lblEntryNo.Size = new System.Drawing.Size(80, 20);
            this.lblEntryNo.Text = "Voucher No";
            // 
            // txtEntryNo
            // 
            this.txtEntryNo.Location = new System.Drawing.Point(95, 18);
            this.txtEntryNo.Name = "txtEntryNo";
            this.txtEntryNo.ReadOnly = true;
            this.txtEntryNo.Size = new System.Drawing.Size(100, 20);
            this.txtEntryNo.TabIndex = 0;
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(220, 20);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(40, 20);
            this.lblDate.Text = "Date";
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(265, 18);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(100, 20);
            this.dtpDate.TabIndex = 1;
            // 
            // lblAccount
            // 
            this.lblAccount.Location = new System.Drawing.Point(10, 48);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(80, 20);
            this.lblAccount.Text = "Account";
            // 
            // cmbAccount
            // 
            this.cmbAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccount.Location = new System.Drawing.Point(95, 46);
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.Size = new System.Drawing.Size(270, 21);
            this.cmbAccount.TabIndex = 2;
            // 
            // lblBillNo
            // 
            this.lblBillNo.Location = new System.Drawing.Point(390, 20);
            this.lblBillNo.Name = "lblBillNo";
            this.lblBillNo.Size = new System.Drawing.Size(60, 20);
            this.lblBillNo.Text = "Bill No";
            // 
            // txtBillNo
            // 
            this.txtBillNo.Location = new System.Drawing.Point(455, 18);
            this.txtBillNo.Name = "txtBillNo";
            this.txtBillNo.Size = new System.Drawing.Size(120, 20);
            this.txtBillNo.TabIndex = 3;
            // 
            // lblVchFlag
            // 
            this.lblVchFlag.Location = new System.Drawing.Point(390, 48);
            this.lblVchFlag.Name = "lblVchFlag";
            this.lblVchFlag.Size = new System.Drawing.Size(60, 20);
            this.lblVchFlag.Text = "Flag";
            // 
            // txtVchFlag
            // 
            this.txtVchFlag.Location = new System.Drawing.Point(455, 46);
            this.txtVchFlag.Name = "txtVchFlag";
            this.txtVchFlag.Size = new System.Drawing.Size(120, 20);
            this.txtVchFlag.TabIndex = 4;
            // 
            // lblRemarks
            // 
            this.lblRemarks.Location = new System.Drawing.Point(10, 76);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(80, 20);
            this.lblRemarks.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(95, 74);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(480, 20);
            this.txtRemarks.TabIndex = 5;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmItem,
            this.clmInQty,
            this.clmOutQty,
            this.clmRate});
            this.dataGridView1.Location = new System.Drawing.Point(10, 104);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(740, 305);
            this.dataGridView1.TabIndex = 6;
            // 
            // clmItem
            // 
            this.clmItem.HeaderText = "Item";
            this.clmItem.Name = "clmItem";
            this.clmItem.Width = 300;
            // 
            // clmInQty
            // 
            this.clmInQty.HeaderText = "In Qty";
            this.clmInQty.Name = "clmInQty";
            // 
            // clmOutQty
            // 
            this.clmOutQty.HeaderText = "Out Qty";
            this.clmOutQty.Name = "clmOutQty";
            // 
            // clmRate
            // 
            this.clmRate.HeaderText = "Rate";
            this.clmRate.Name = "clmRate";
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new System.Drawing.Point(6, 458);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(760, 36);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(560, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 26);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(660, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmStockVoucheNew
            // 
            // The theme centres gbWork, 1010 wide, on a screen 1024 wide: a narrower one put its left part off the screen.
            this.ClientSize = new System.Drawing.Size(1024, 500);
            this.Controls.Add(this.gbMain);
            // The theme stretches this box down over the footer and boxes beside it: it stays behind them.
            this.gbWork.SendToBack();
            this.KeyPreview = true;
            this.Name = "frmStockVoucheNew";
            this.Text = "Stock Voucher";
            this.Load += new System.EventHandler(this.frmStockVoucheNew_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmStockVoucheNew_FormClosed);
            this.gbMain.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label lblEntryNo;
        private System.Windows.Forms.TextBox txtEntryNo;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.ComboBox cmbAccount;
        private System.Windows.Forms.Label lblBillNo;
        private System.Windows.Forms.TextBox txtBillNo;
        private System.Windows.Forms.Label lblVchFlag;
        private System.Windows.Forms.TextBox txtVchFlag;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewComboBoxColumn clmItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmInQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmOutQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmRate;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
