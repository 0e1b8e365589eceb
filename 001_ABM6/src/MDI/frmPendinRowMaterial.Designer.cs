namespace ABM_6.MDI
{
    partial class frmPendinRowMaterial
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
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.btnShow = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPInvNo = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.clmSrNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmChallanNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmBillNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSupplier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmMtrs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmIssuedMtrs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPendingMtrs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(900, 30);
            // 
            // lblHeader
            // 
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "PENDING RAW MATERIAL REPORT";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.dtpFromDate);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.dtpToDate);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.txtInvNo);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.txtPInvNo);
            this.gbWork.Controls.Add(this.btnShow);
            this.gbWork.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(900, 48);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 20);
            this.label1.Text = "From";
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.CustomFormat = "dd/MM/yyyy";
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromDate.Location = new System.Drawing.Point(52, 16);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(100, 22);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(162, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 20);
            this.label2.Text = "To";
            // 
            // dtpToDate
            // 
            this.dtpToDate.CustomFormat = "dd/MM/yyyy";
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToDate.Location = new System.Drawing.Point(190, 16);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(100, 22);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(300, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 20);
            this.label3.Text = "Challan No";
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(372, 16);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(90, 22);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(472, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 20);
            this.label4.Text = "Bill No";
            // 
            // txtPInvNo
            // 
            this.txtPInvNo.Location = new System.Drawing.Point(534, 16);
            this.txtPInvNo.Name = "txtPInvNo";
            this.txtPInvNo.Size = new System.Drawing.Size(90, 22);
            // 
            // btnShow
            // 
            this.btnShow.Location = new System.Drawing.Point(634, 15);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(70, 24);
            this.btnShow.Text = "&Show";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSrNo, this.clmDate, this.clmChallanNo, this.clmBillNo, this.clmSupplier, this.clmItem, this.clmMtrs, this.clmIssuedMtrs, this.clmPendingMtrs});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.clmSrNo.HeaderText = "Sr No";
            this.clmSrNo.Name = "clmSrNo";
            this.clmSrNo.Width = 50;
            this.clmDate.HeaderText = "Date";
            this.clmDate.Name = "clmDate";
            this.clmDate.Width = 90;
            this.clmChallanNo.HeaderText = "Challan No";
            this.clmChallanNo.Name = "clmChallanNo";
            this.clmChallanNo.Width = 90;
            this.clmBillNo.HeaderText = "Bill No";
            this.clmBillNo.Name = "clmBillNo";
            this.clmBillNo.Width = 90;
            this.clmSupplier.HeaderText = "Supplier";
            this.clmSupplier.Name = "clmSupplier";
            this.clmSupplier.Width = 200;
            this.clmItem.HeaderText = "Item";
            this.clmItem.Name = "clmItem";
            this.clmItem.Width = 200;
            this.clmMtrs.HeaderText = "Mtrs";
            this.clmMtrs.Name = "clmMtrs";
            this.clmMtrs.Width = 90;
            this.clmIssuedMtrs.HeaderText = "Issued Mtrs";
            this.clmIssuedMtrs.Name = "clmIssuedMtrs";
            this.clmIssuedMtrs.Width = 90;
            this.clmPendingMtrs.HeaderText = "Pending Mtrs";
            this.clmPendingMtrs.Name = "clmPendingMtrs";
            this.clmPendingMtrs.Width = 90;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(900, 36);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(10, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 24);
            this.btnCancel.Text = "&Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmPendinRowMaterial
            // 
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlFooter);
            this.Name = "frmPendinRowMaterial";
            this.Text = "Pending Raw Material";
            this.Load += new System.EventHandler(this.frmPendinRowMaterial_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpFromDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPInvNo;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSrNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmChallanNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmBillNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSupplier;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmMtrs;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmIssuedMtrs;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPendingMtrs;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
    }
}
