namespace ABM_6.Forms.Invoice
{
    partial class frmAgentcommNewAgency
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
            this.label1 = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbSupplier = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbTDS = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IM_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IM_InvoiceNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IM_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IM_BillAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PymtAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CommPer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CommAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label6 = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpFromRcvd = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.dtpToRcvd = new System.Windows.Forms.DateTimePicker();
            this.btnShow = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTdsPer = new System.Windows.Forms.TextBox();
            this.txtTdsAmt = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtNetAmt = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            //
            // lblHeader
            //
            this.lblHeader.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.lblHeader.Location = new System.Drawing.Point(12, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(400, 24);
            this.lblHeader.Text = "Agency Commission Bill";
            //
            // label1 / dtpDate
            //
            this.label1.Location = new System.Drawing.Point(12, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = "Date";
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(95, 42);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(110, 22);
            this.dtpDate.TabIndex = 0;
            //
            // label2 / txtInvNo / txtInvoiceNo
            //
            this.label2.Location = new System.Drawing.Point(230, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.Text = "Bill No";
            this.txtInvNo.Location = new System.Drawing.Point(300, 42);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.ReadOnly = true;
            this.txtInvNo.Size = new System.Drawing.Size(60, 22);
            this.txtInvNo.TabStop = false;
            this.txtInvoiceNo.Location = new System.Drawing.Point(365, 42);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.ReadOnly = true;
            this.txtInvoiceNo.Size = new System.Drawing.Size(100, 22);
            this.txtInvoiceNo.TabStop = false;
            //
            // label3 / cmbSupplier
            //
            this.label3.Location = new System.Drawing.Point(12, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 20);
            this.label3.Text = "Supplier";
            this.cmbSupplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSupplier.Location = new System.Drawing.Point(95, 72);
            this.cmbSupplier.Name = "cmbSupplier";
            this.cmbSupplier.Size = new System.Drawing.Size(250, 22);
            this.cmbSupplier.TabIndex = 1;
            this.cmbSupplier.SelectedIndexChanged += new System.EventHandler(this.cmbSupplier_SelectedIndexChanged);
            //
            // label4 / cmbsales
            //
            this.label4.Location = new System.Drawing.Point(360, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 20);
            this.label4.Text = "Comm. A/c";
            this.cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsales.Location = new System.Drawing.Point(450, 72);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new System.Drawing.Size(200, 22);
            this.cmbsales.TabIndex = 2;
            //
            // label5 / cmbTDS
            //
            this.label5.Location = new System.Drawing.Point(665, 75);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 20);
            this.label5.Text = "TDS A/c";
            this.cmbTDS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTDS.Location = new System.Drawing.Point(725, 72);
            this.cmbTDS.Name = "cmbTDS";
            this.cmbTDS.Size = new System.Drawing.Size(200, 22);
            this.cmbTDS.TabIndex = 3;
            //
            // label8 / dtpFromRcvd / label9 / dtpToRcvd / btnShow
            //
            this.label8.Location = new System.Drawing.Point(12, 105);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 20);
            this.label8.Text = "Rcvd From";
            this.dtpFromRcvd.CustomFormat = "dd/MM/yyyy";
            this.dtpFromRcvd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromRcvd.Location = new System.Drawing.Point(95, 102);
            this.dtpFromRcvd.Name = "dtpFromRcvd";
            this.dtpFromRcvd.Size = new System.Drawing.Size(110, 22);
            this.dtpFromRcvd.TabIndex = 8;
            this.label9.Location = new System.Drawing.Point(230, 105);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(30, 20);
            this.label9.Text = "To";
            this.dtpToRcvd.CustomFormat = "dd/MM/yyyy";
            this.dtpToRcvd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToRcvd.Location = new System.Drawing.Point(265, 102);
            this.dtpToRcvd.Name = "dtpToRcvd";
            this.dtpToRcvd.Size = new System.Drawing.Size(110, 22);
            this.dtpToRcvd.TabIndex = 9;
            this.btnShow.Location = new System.Drawing.Point(390, 100);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(85, 26);
            this.btnShow.TabIndex = 10;
            this.btnShow.Text = "S&how";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            //
            // dataGridView1
            //
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check,
            this.IM_Id,
            this.CustId,
            this.IM_InvoiceNo,
            this.IM_Date,
            this.CustName,
            this.IM_BillAmt,
            this.PymtAmt,
            this.CommPer,
            this.CommAmt});
            this.dataGridView1.Location = new System.Drawing.Point(12, 135);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(913, 270);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.Width = 30;
            this.IM_Id.HeaderText = "Id";
            this.IM_Id.Name = "IM_Id";
            this.IM_Id.Visible = false;
            this.CustId.HeaderText = "CustId";
            this.CustId.Name = "CustId";
            this.CustId.Visible = false;
            this.IM_InvoiceNo.HeaderText = "Invoice No";
            this.IM_InvoiceNo.Name = "IM_InvoiceNo";
            this.IM_InvoiceNo.ReadOnly = true;
            this.IM_Date.HeaderText = "Date";
            this.IM_Date.Name = "IM_Date";
            this.IM_Date.ReadOnly = true;
            this.CustName.HeaderText = "Customer";
            this.CustName.Name = "CustName";
            this.CustName.ReadOnly = true;
            this.CustName.Width = 250;
            this.IM_BillAmt.HeaderText = "Bill Amt";
            this.IM_BillAmt.Name = "IM_BillAmt";
            this.IM_BillAmt.ReadOnly = true;
            this.PymtAmt.HeaderText = "Pymt Amt";
            this.PymtAmt.Name = "PymtAmt";
            this.PymtAmt.ReadOnly = true;
            this.CommPer.HeaderText = "Comm %";
            this.CommPer.Name = "CommPer";
            this.CommAmt.HeaderText = "Comm Amt";
            this.CommAmt.Name = "CommAmt";
            this.CommAmt.ReadOnly = true;
            //
            // label6 / txtRemarks
            //
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.Location = new System.Drawing.Point(12, 418);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 20);
            this.label6.Text = "Remarks";
            this.txtRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtRemarks.Location = new System.Drawing.Point(95, 415);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(400, 22);
            this.txtRemarks.TabIndex = 5;
            //
            // label7 / txtTotal
            //
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.Location = new System.Drawing.Point(715, 448);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 20);
            this.label7.Text = "Commission";
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotal.Location = new System.Drawing.Point(795, 445);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(130, 22);
            this.txtTotal.TabStop = false;
            this.txtTotal.Text = "0.00";
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label10 / txtTdsPer / txtTdsAmt / label11 / txtNetAmt
            //
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.Location = new System.Drawing.Point(520, 478);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 20);
            this.label10.Text = "TDS %";
            this.txtTdsPer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTdsPer.Location = new System.Drawing.Point(585, 475);
            this.txtTdsPer.Name = "txtTdsPer";
            this.txtTdsPer.Size = new System.Drawing.Size(60, 22);
            this.txtTdsPer.TabIndex = 11;
            this.txtTdsPer.Text = "0";
            this.txtTdsPer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTdsPer.TextChanged += new System.EventHandler(this.txtTdsPer_TextChanged);
            this.txtTdsAmt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTdsAmt.Location = new System.Drawing.Point(795, 475);
            this.txtTdsAmt.Name = "txtTdsAmt";
            this.txtTdsAmt.ReadOnly = true;
            this.txtTdsAmt.Size = new System.Drawing.Size(130, 22);
            this.txtTdsAmt.TabStop = false;
            this.txtTdsAmt.Text = "0.00";
            this.txtTdsAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.Location = new System.Drawing.Point(715, 508);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 20);
            this.label11.Text = "Bill Amt";
            this.txtNetAmt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNetAmt.Location = new System.Drawing.Point(795, 505);
            this.txtNetAmt.Name = "txtNetAmt";
            this.txtNetAmt.ReadOnly = true;
            this.txtNetAmt.Size = new System.Drawing.Size(130, 22);
            this.txtNetAmt.TabStop = false;
            this.txtNetAmt.Text = "0.00";
            this.txtNetAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // btnSave / btnCancel
            //
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(745, 540);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 28);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(840, 540);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // frmAgentcommNewAgency
            //
            this.ClientSize = new System.Drawing.Size(937, 580);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtInvNo);
            this.Controls.Add(this.txtInvoiceNo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbSupplier);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbsales);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbTDS);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dtpFromRcvd);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dtpToRcvd);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtTdsPer);
            this.Controls.Add(this.txtTdsAmt);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtNetAmt);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.Name = "frmAgentcommNewAgency";
            this.Text = "Agency Commission Bill";
            this.Load += new System.EventHandler(this.frmAgentcommNewAgency_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbSupplier;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbTDS;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.DataGridViewTextBoxColumn IM_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustId;
        private System.Windows.Forms.DataGridViewTextBoxColumn IM_InvoiceNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn IM_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustName;
        private System.Windows.Forms.DataGridViewTextBoxColumn IM_BillAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn PymtAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn CommPer;
        private System.Windows.Forms.DataGridViewTextBoxColumn CommAmt;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dtpFromRcvd;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dtpToRcvd;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtTdsPer;
        private System.Windows.Forms.TextBox txtTdsAmt;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtNetAmt;
    }
}
