namespace ABM_6.Forms.Process
{
    partial class frmjobworkDyeingOutNew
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
            this.lblNo = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpEntryDate = new System.Windows.Forms.DateTimePicker();
            this.lblWorker = new System.Windows.Forms.Label();
            this.txtWorker = new System.Windows.Forms.TextBox();
            this.lblChallan = new System.Windows.Forms.Label();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtTotalPcs = new System.Windows.Forms.TextBox();
            this.txtTotalMtrs = new System.Windows.Forms.TextBox();
            this.lblAmt = new System.Windows.Forms.Label();
            this.txtBillAmt = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbWork.SuspendLayout();
            this.SuspendLayout();
            this.gbWork.Location = new System.Drawing.Point(10, 10);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(790, 500);
            this.gbWork.Text = "Jobwork Dyeing Out";
            this.lblNo.Location = new System.Drawing.Point(15, 20);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(110, 20);
            this.lblNo.Text = "Challan No";
            this.gbWork.Controls.Add(this.lblNo);
            this.txtPrefix.Location = new System.Drawing.Point(130, 18);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(60, 20);
            this.txtPrefix.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtPrefix);
            this.txtInvNo.Location = new System.Drawing.Point(195, 18);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(70, 20);
            this.txtInvNo.MaxLength = 6;
            this.txtInvNo.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtInvNo);
            this.txtInvoiceNo.Location = new System.Drawing.Point(270, 18);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(110, 20);
            this.txtInvoiceNo.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.lblDate.Location = new System.Drawing.Point(15, 50);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(110, 20);
            this.lblDate.Text = "Date";
            this.gbWork.Controls.Add(this.lblDate);
            this.dtpEntryDate.Location = new System.Drawing.Point(130, 48);
            this.dtpEntryDate.Name = "dtpEntryDate";
            this.dtpEntryDate.Size = new System.Drawing.Size(150, 20);
            this.dtpEntryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEntryDate.CustomFormat = "dd/MM/yyyy";
            this.gbWork.Controls.Add(this.dtpEntryDate);
            this.lblWorker.Location = new System.Drawing.Point(15, 80);
            this.lblWorker.Name = "lblWorker";
            this.lblWorker.Size = new System.Drawing.Size(110, 20);
            this.lblWorker.Text = "Worker";
            this.gbWork.Controls.Add(this.lblWorker);
            this.txtWorker.Location = new System.Drawing.Point(130, 78);
            this.txtWorker.Name = "txtWorker";
            this.txtWorker.Size = new System.Drawing.Size(300, 20);
            this.txtWorker.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtWorker);
            this.lblChallan.Location = new System.Drawing.Point(15, 112);
            this.lblChallan.Name = "lblChallan";
            this.lblChallan.Size = new System.Drawing.Size(110, 20);
            this.lblChallan.Text = "Party Challan";
            this.gbWork.Controls.Add(this.lblChallan);
            this.txtChallanNo.Location = new System.Drawing.Point(130, 110);
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Size = new System.Drawing.Size(150, 20);
            this.gbWork.Controls.Add(this.txtChallanNo);
            this.lblRemarks.Location = new System.Drawing.Point(300, 112);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(60, 20);
            this.lblRemarks.Text = "Remarks";
            this.gbWork.Controls.Add(this.lblRemarks);
            this.txtRemarks.Location = new System.Drawing.Point(365, 110);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(300, 20);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.dataGridView1.Location = new System.Drawing.Point(15, 145);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(760, 300);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.RowHeadersVisible = true;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.lblTotal.Location = new System.Drawing.Point(15, 462);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(110, 20);
            this.lblTotal.Text = "Total Pcs / Mtrs";
            this.gbWork.Controls.Add(this.lblTotal);
            this.txtTotalPcs.Location = new System.Drawing.Point(130, 460);
            this.txtTotalPcs.Name = "txtTotalPcs";
            this.txtTotalPcs.Size = new System.Drawing.Size(80, 20);
            this.txtTotalPcs.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtTotalPcs);
            this.txtTotalMtrs.Location = new System.Drawing.Point(215, 460);
            this.txtTotalMtrs.Name = "txtTotalMtrs";
            this.txtTotalMtrs.Size = new System.Drawing.Size(80, 20);
            this.txtTotalMtrs.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtTotalMtrs);
            this.lblAmt.Location = new System.Drawing.Point(320, 462);
            this.lblAmt.Name = "lblAmt";
            this.lblAmt.Size = new System.Drawing.Size(60, 20);
            this.lblAmt.Text = "Amount";
            this.gbWork.Controls.Add(this.lblAmt);
            this.txtBillAmt.Location = new System.Drawing.Point(385, 460);
            this.txtBillAmt.Name = "txtBillAmt";
            this.txtBillAmt.Size = new System.Drawing.Size(100, 20);
            this.txtBillAmt.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtBillAmt);
            this.btnSave.Location = new System.Drawing.Point(520, 458);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 24);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.gbWork.Controls.Add(this.btnSave);
            this.btnCancel.Location = new System.Drawing.Point(600, 458);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.gbWork.Controls.Add(this.btnCancel);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(815, 525);
            this.Controls.Add(this.gbWork);
            this.KeyPreview = true;
            this.Name = "frmjobworkDyeingOutNew";
            this.Text = "Jobwork Dyeing Out";
            this.Load += new System.EventHandler(this.frmjobworkDyeingOutNew_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmjobworkDyeingOutNew_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbWork.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpEntryDate;
        private System.Windows.Forms.Label lblWorker;
        private System.Windows.Forms.TextBox txtWorker;
        private System.Windows.Forms.Label lblChallan;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.TextBox txtTotalPcs;
        private System.Windows.Forms.TextBox txtTotalMtrs;
        private System.Windows.Forms.Label lblAmt;
        private System.Windows.Forms.TextBox txtBillAmt;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
