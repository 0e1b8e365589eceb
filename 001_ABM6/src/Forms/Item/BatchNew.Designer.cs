namespace ABM_6.Forms.Item
{
    partial class BatchNew
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox txtBatchNo;
        private System.Windows.Forms.TextBox txtPacking;
        private System.Windows.Forms.TextBox txtMRP;
        private System.Windows.Forms.TextBox txtPTS;
        private System.Windows.Forms.TextBox txtPTR;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.DateTimePicker dtpExpDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbItem;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;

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
            this.txtBatchNo = new System.Windows.Forms.TextBox();
            this.txtPacking = new System.Windows.Forms.TextBox();
            this.txtMRP = new System.Windows.Forms.TextBox();
            this.txtPTS = new System.Windows.Forms.TextBox();
            this.txtPTR = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.dtpExpDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbItem = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 19);
            this.label8.Name = "label8";
            this.label8.Text = "Item";
            this.cmbItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItem.Location = new System.Drawing.Point(110, 15);
            this.cmbItem.Name = "cmbItem";
            this.cmbItem.Size = new System.Drawing.Size(180, 22);
            this.cmbItem.SelectedIndexChanged += new System.EventHandler(this.cmbItem_SelectedIndexChanged);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmbItem);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 49);
            this.label1.Name = "label1";
            this.label1.Text = "Batch No";
            this.txtBatchNo.Location = new System.Drawing.Point(110, 45);
            this.txtBatchNo.Name = "txtBatchNo";
            this.txtBatchNo.Size = new System.Drawing.Size(180, 22);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtBatchNo);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 79);
            this.label2.Name = "label2";
            this.label2.Text = "Packing";
            this.txtPacking.Location = new System.Drawing.Point(110, 75);
            this.txtPacking.Name = "txtPacking";
            this.txtPacking.Size = new System.Drawing.Size(180, 22);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPacking);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 109);
            this.label3.Name = "label3";
            this.label3.Text = "MRP";
            this.txtMRP.Location = new System.Drawing.Point(110, 105);
            this.txtMRP.Name = "txtMRP";
            this.txtMRP.Size = new System.Drawing.Size(180, 22);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMRP);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 139);
            this.label4.Name = "label4";
            this.label4.Text = "PTS";
            this.txtPTS.Location = new System.Drawing.Point(110, 135);
            this.txtPTS.Name = "txtPTS";
            this.txtPTS.Size = new System.Drawing.Size(180, 22);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtPTS);
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 169);
            this.label5.Name = "label5";
            this.label5.Text = "PTR";
            this.txtPTR.Location = new System.Drawing.Point(110, 165);
            this.txtPTR.Name = "txtPTR";
            this.txtPTR.Size = new System.Drawing.Size(180, 22);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtPTR);
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 199);
            this.label6.Name = "label6";
            this.label6.Text = "Rate";
            this.txtRate.Location = new System.Drawing.Point(110, 195);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(180, 22);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtRate);
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 229);
            this.label7.Name = "label7";
            this.label7.Text = "Exp Date";
            this.dtpExpDate.Location = new System.Drawing.Point(110, 225);
            this.dtpExpDate.Name = "dtpExpDate";
            this.dtpExpDate.Size = new System.Drawing.Size(180, 22);
            this.dtpExpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpExpDate.CustomFormat = "dd/MM/yyyy";
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dtpExpDate);
            this.btnSave.Location = new System.Drawing.Point(110, 265);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 28);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            this.btnCancel.Location = new System.Drawing.Point(200, 265);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            this.Activated += new System.EventHandler(this.BatchNew_Activated);
            this.Load += new System.EventHandler(this.BatchNew_Load);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 310);
            this.Name = "BatchNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Batch New";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
