namespace ABM_6.Forms.Process
{
    partial class frmjobworkInNewDALLALIA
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

        private System.Windows.Forms.Label Label(string Text, int X, int Y)
        {
            System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
            lbl.Location = new System.Drawing.Point(X, Y);
            lbl.Size = new System.Drawing.Size(110, 20);
            lbl.Text = Text;
            this.gbWork.Controls.Add(lbl);
            return lbl;
        }

        private void InitializeComponent()
        {
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.alstWorker = new ObbeNix.ObbeNixGrid();
            this.alstSupp = new ObbeNix.ObbeNixGrid();
            this.txtprefixji = new System.Windows.Forms.TextBox();
            this.txtInvNojo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNumJo = new System.Windows.Forms.TextBox();
            this.dtpjobworkOut = new System.Windows.Forms.DateTimePicker();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnImage = new System.Windows.Forms.Button();
            this.txtTotalPcs = new System.Windows.Forms.TextBox();
            this.txtBillAmt = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbWork.SuspendLayout();
            this.SuspendLayout();
            this.gbWork.Location = new System.Drawing.Point(0, 25);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 660);
            this.gbWork.Text = "Jobwork In";
            this.Label("Jobwork In No", 15, 20);
            this.txtPrefix.Location = new System.Drawing.Point(130, 18);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(60, 20);
            this.txtPrefix.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtPrefix);
            this.txtInvNo.Location = new System.Drawing.Point(195, 18);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(70, 20);
            this.txtInvNo.MaxLength = 6;
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.gbWork.Controls.Add(this.txtInvNo);
            this.txtInvoiceNo.Location = new System.Drawing.Point(270, 18);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(110, 20);
            this.txtInvoiceNo.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.txtSuffix.Location = new System.Drawing.Point(385, 18);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new System.Drawing.Size(40, 20);
            this.txtSuffix.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtSuffix);
            this.cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsales.Location = new System.Drawing.Point(435, 18);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new System.Drawing.Size(250, 21);
            this.gbWork.Controls.Add(this.cmbsales);
            this.Label("Date", 15, 50);
            this.dtpDate.Location = new System.Drawing.Point(130, 48);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(150, 20);
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.gbWork.Controls.Add(this.dtpDate);
            this.Label("Jobwork Out No", 300, 50);
            this.txtprefixji.Location = new System.Drawing.Point(415, 48);
            this.txtprefixji.Name = "txtprefixji";
            this.txtprefixji.Size = new System.Drawing.Size(50, 20);
            this.txtprefixji.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtprefixji);
            this.txtInvNojo.Location = new System.Drawing.Point(470, 48);
            this.txtInvNojo.Name = "txtInvNojo";
            this.txtInvNojo.Size = new System.Drawing.Size(60, 20);
            this.txtInvNojo.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtInvNojo);
            this.txtInvoiceNumJo.Location = new System.Drawing.Point(535, 48);
            this.txtInvoiceNumJo.Name = "txtInvoiceNumJo";
            this.txtInvoiceNumJo.Size = new System.Drawing.Size(100, 20);
            this.txtInvoiceNumJo.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtInvoiceNumJo);
            this.dtpjobworkOut.Location = new System.Drawing.Point(640, 48);
            this.dtpjobworkOut.Name = "dtpjobworkOut";
            this.dtpjobworkOut.Size = new System.Drawing.Size(110, 20);
            this.dtpjobworkOut.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpjobworkOut.CustomFormat = "dd/MM/yyyy";
            this.dtpjobworkOut.Enabled = false;
            this.gbWork.Controls.Add(this.dtpjobworkOut);
            this.Label("Worker", 15, 80);
            this.alstWorker.Location = new System.Drawing.Point(130, 78);
            this.alstWorker.Name = "alstWorker";
            this.alstWorker.Size = new System.Drawing.Size(352, 24);
            this.alstWorker.SelId = 0;
            this.alstWorker.SelText = "";
            this.alstWorker.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstWorker_ShowList);
            this.gbWork.Controls.Add(this.alstWorker);
            this.Label("Supplier", 15, 110);
            this.alstSupp.Location = new System.Drawing.Point(130, 108);
            this.alstSupp.Name = "alstSupp";
            this.alstSupp.Size = new System.Drawing.Size(352, 24);
            this.alstSupp.SelId = 0;
            this.alstSupp.SelText = "";
            this.alstSupp.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupp_ShowList);
            this.gbWork.Controls.Add(this.alstSupp);
            this.Label("Remarks", 15, 140);
            this.txtRemarks.Location = new System.Drawing.Point(130, 138);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(352, 20);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.dataGridView1.Location = new System.Drawing.Point(15, 170);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(760, 280);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.pictureBox1.Location = new System.Drawing.Point(785, 170);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(210, 240);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gbWork.Controls.Add(this.pictureBox1);
            this.btnImage.Location = new System.Drawing.Point(785, 420);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(90, 24);
            this.btnImage.Text = "&Image";
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
            this.gbWork.Controls.Add(this.btnImage);
            this.Label("Total Pcs", 15, 462);
            this.txtTotalPcs.Location = new System.Drawing.Point(130, 460);
            this.txtTotalPcs.Name = "txtTotalPcs";
            this.txtTotalPcs.Size = new System.Drawing.Size(80, 20);
            this.txtTotalPcs.ReadOnly = true;
            this.gbWork.Controls.Add(this.txtTotalPcs);
            this.Label("Amount", 230, 462);
            this.txtBillAmt.Location = new System.Drawing.Point(345, 460);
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
            this.ClientSize = new System.Drawing.Size(1010, 690);
            this.Controls.Add(this.gbWork);
            this.KeyPreview = true;
            this.Name = "frmjobworkInNewDALLALIA";
            this.Text = "Jobwork In";
            this.Load += new System.EventHandler(this.frmjobworkInNewDALLALIA_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmjobworkInNewDALLALIA_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbWork.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private ObbeNix.ObbeNixGrid alstWorker;
        private ObbeNix.ObbeNixGrid alstSupp;
        private System.Windows.Forms.TextBox txtprefixji;
        private System.Windows.Forms.TextBox txtInvNojo;
        private System.Windows.Forms.TextBox txtInvoiceNumJo;
        private System.Windows.Forms.DateTimePicker dtpjobworkOut;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnImage;
        private System.Windows.Forms.TextBox txtTotalPcs;
        private System.Windows.Forms.TextBox txtBillAmt;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
