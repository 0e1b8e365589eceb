namespace ABM_6.Forms.Order
{
    partial class frmSalesOrderIXTANIXNew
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
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.lblEntryNo = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.lblCustRefNo = new System.Windows.Forms.Label();
            this.txtCustRefNo = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.lblEntryNo);
            this.gbWork.Controls.Add(this.txtPrefix);
            this.gbWork.Controls.Add(this.txtInvNo);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.gbWork.Controls.Add(this.lblDate);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.lblOrderNo);
            this.gbWork.Controls.Add(this.txtOrderNo);
            this.gbWork.Controls.Add(this.lblCustomer);
            this.gbWork.Controls.Add(this.alstCustomer);
            this.gbWork.Controls.Add(this.lblCustRefNo);
            this.gbWork.Controls.Add(this.txtCustRefNo);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.lblRemarks);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.lblTotal);
            this.gbWork.Controls.Add(this.txtTotal);
            this.gbWork.Location = new System.Drawing.Point(12, 8);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(860, 470);
            this.gbWork.TabStop = false;
            // 
            // lblEntryNo
            // 
            this.lblEntryNo.AutoSize = true;
            this.lblEntryNo.Location = new System.Drawing.Point(12, 22);
            this.lblEntryNo.Name = "lblEntryNo";
            this.lblEntryNo.Text = "Entry No";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(100, 19);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.ReadOnly = true;
            this.txtPrefix.Size = new System.Drawing.Size(30, 20);
            this.txtPrefix.TabStop = false;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(134, 19);
            this.txtInvNo.MaxLength = 5;
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(60, 20);
            this.txtInvNo.TabIndex = 0;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(198, 19);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.ReadOnly = true;
            this.txtInvoiceNo.Size = new System.Drawing.Size(80, 20);
            this.txtInvoiceNo.TabStop = false;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(300, 22);
            this.lblDate.Name = "lblDate";
            this.lblDate.Text = "Date";
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(340, 19);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(100, 20);
            this.dtpDate.TabIndex = 1;
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.AutoSize = true;
            this.lblOrderNo.Location = new System.Drawing.Point(460, 22);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Text = "Order No";
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.Location = new System.Drawing.Point(520, 19);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new System.Drawing.Size(100, 20);
            this.txtOrderNo.TabIndex = 2;
            // 
            // lblCustomer
            // 
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.Location = new System.Drawing.Point(12, 54);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Text = "Customer";
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(100, 50);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.Size = new System.Drawing.Size(340, 24);
            this.alstCustomer.TabIndex = 3;
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // lblCustRefNo
            // 
            this.lblCustRefNo.AutoSize = true;
            this.lblCustRefNo.Location = new System.Drawing.Point(460, 54);
            this.lblCustRefNo.Name = "lblCustRefNo";
            this.lblCustRefNo.Text = "Proposal No";
            // 
            // txtCustRefNo
            // 
            this.txtCustRefNo.Location = new System.Drawing.Point(540, 51);
            this.txtCustRefNo.Name = "txtCustRefNo";
            this.txtCustRefNo.Size = new System.Drawing.Size(120, 20);
            this.txtCustRefNo.TabIndex = 4;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 84);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(836, 300);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(12, 400);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(100, 397);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(440, 20);
            this.txtRemarks.TabIndex = 6;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(640, 400);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Text = "Total";
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(700, 397);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(148, 20);
            this.txtTotal.TabStop = false;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(690, 486);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 28);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(787, 486);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSalesOrderIXTANIXNew
            // 
            this.ClientSize = new System.Drawing.Size(884, 526);
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            // The theme stretches this box down over the footer and boxes beside it: it stays behind them.
            this.gbWork.SendToBack();
            this.KeyPreview = true;
            this.Name = "frmSalesOrderIXTANIXNew";
            this.Text = "Sales Order";
            this.Load += new System.EventHandler(this.frmSalesOrderIXTANIXNew_Load);
            this.Activated += new System.EventHandler(this.frmSalesOrderIXTANIXNew_Activated);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label lblEntryNo;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblOrderNo;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label lblCustomer;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.Label lblCustRefNo;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
