namespace ABM_6.Forms.Process
{
    partial class frmjobworkInPackingNewImages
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
            this.gbContainer1 = new System.Windows.Forms.GroupBox();
            this.txtCurrent = new System.Windows.Forms.TextBox();
            this.txtPendingPcs = new System.Windows.Forms.TextBox();
            this.txtRcvdPcs = new System.Windows.Forms.TextBox();
            this.txtOutPcs = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.alstWorker = new ObbeNix.ObbeNixGrid();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtInvSuffix = new System.Windows.Forms.TextBox();
            this.txtInvNojo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNumJo = new System.Windows.Forms.TextBox();
            this.txtsuffixJo = new System.Windows.Forms.TextBox();
            this.txtprefixji = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtid = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.dtpjobworkOut = new System.Windows.Forms.DateTimePicker();
            this.gbContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbContainer1
            // 
            this.gbContainer1.Controls.Add(this.txtCurrent);
            this.gbContainer1.Controls.Add(this.txtPendingPcs);
            this.gbContainer1.Controls.Add(this.txtRcvdPcs);
            this.gbContainer1.Controls.Add(this.txtOutPcs);
            this.gbContainer1.Controls.Add(this.label3);
            this.gbContainer1.Controls.Add(this.label5);
            this.gbContainer1.Controls.Add(this.label7);
            this.gbContainer1.Controls.Add(this.label8);
            this.gbContainer1.Controls.Add(this.pictureBox1);
            this.gbContainer1.Controls.Add(this.alstWorker);
            this.gbContainer1.Controls.Add(this.btnCancel);
            this.gbContainer1.Controls.Add(this.btnSave);
            this.gbContainer1.Controls.Add(this.txtInvSuffix);
            this.gbContainer1.Controls.Add(this.dtpjobworkOut);
            this.gbContainer1.Controls.Add(this.txtInvNojo);
            this.gbContainer1.Controls.Add(this.txtInvoiceNumJo);
            this.gbContainer1.Controls.Add(this.txtsuffixJo);
            this.gbContainer1.Controls.Add(this.txtprefixji);
            this.gbContainer1.Controls.Add(this.label6);
            this.gbContainer1.Controls.Add(this.dtpDate);
            this.gbContainer1.Controls.Add(this.txtInvNo);
            this.gbContainer1.Controls.Add(this.txtInvoiceNo);
            this.gbContainer1.Controls.Add(this.txtSuffix);
            this.gbContainer1.Controls.Add(this.txtPrefix);
            this.gbContainer1.Controls.Add(this.label4);
            this.gbContainer1.Controls.Add(this.label1);
            this.gbContainer1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbContainer1.ForeColor = System.Drawing.Color.Maroon;
            this.gbContainer1.Location = new System.Drawing.Point(5, 66);
            this.gbContainer1.Name = "gbContainer1";
            this.gbContainer1.Size = new System.Drawing.Size(497, 366);
            this.gbContainer1.TabIndex = 1;
            this.gbContainer1.TabStop = false;
            // 
            // txtCurrent
            // 
            this.txtCurrent.Location = new System.Drawing.Point(266, 220);
            this.txtCurrent.MaxLength = 5;
            this.txtCurrent.Name = "txtCurrent";
            this.txtCurrent.Size = new System.Drawing.Size(129, 23);
            this.txtCurrent.TabIndex = 122;
            // 
            // txtPendingPcs
            // 
            this.txtPendingPcs.Location = new System.Drawing.Point(266, 191);
            this.txtPendingPcs.MaxLength = 5;
            this.txtPendingPcs.Name = "txtPendingPcs";
            this.txtPendingPcs.Size = new System.Drawing.Size(129, 23);
            this.txtPendingPcs.TabIndex = 121;
            // 
            // txtRcvdPcs
            // 
            this.txtRcvdPcs.Location = new System.Drawing.Point(266, 162);
            this.txtRcvdPcs.MaxLength = 5;
            this.txtRcvdPcs.Name = "txtRcvdPcs";
            this.txtRcvdPcs.Size = new System.Drawing.Size(129, 23);
            this.txtRcvdPcs.TabIndex = 120;
            // 
            // txtOutPcs
            // 
            this.txtOutPcs.Location = new System.Drawing.Point(266, 133);
            this.txtOutPcs.MaxLength = 5;
            this.txtOutPcs.Name = "txtOutPcs";
            this.txtOutPcs.Size = new System.Drawing.Size(129, 23);
            this.txtOutPcs.TabIndex = 119;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(196, 136);
            this.label3.Name = "label3";
            this.label3.Text = "TotalPcs";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(196, 165);
            this.label5.Name = "label5";
            this.label5.Text = "Rcvd";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(196, 194);
            this.label7.Name = "label7";
            this.label7.Text = "Pending";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(196, 223);
            this.label8.Name = "label8";
            this.label8.Text = "Total";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(12, 116);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(180, 244);
            this.pictureBox1.TabIndex = 118;
            this.pictureBox1.TabStop = false;
            // 
            // alstWorker
            // 
            this.alstWorker.Location = new System.Drawing.Point(128, 46);
            this.alstWorker.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.alstWorker.Name = "alstWorker";
            this.alstWorker.SelId = 0;
            this.alstWorker.SelText = "";
            this.alstWorker.Size = new System.Drawing.Size(195, 22);
            this.alstWorker.TabIndex = 0;
            this.alstWorker.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstWorker_SelIndexChanged);
            this.alstWorker.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstWorker_ShowList);
            this.alstWorker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstWorker_KeyPress);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(424, 332);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(356, 332);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(67, 28);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtInvSuffix
            // 
            this.txtInvSuffix.Location = new System.Drawing.Point(286, 18);
            this.txtInvSuffix.Name = "txtInvSuffix";
            this.txtInvSuffix.Size = new System.Drawing.Size(36, 23);
            this.txtInvSuffix.TabIndex = 117;
            // 
            // txtInvNojo
            // 
            this.txtInvNojo.Location = new System.Drawing.Point(156, 73);
            this.txtInvNojo.Name = "txtInvNojo";
            this.txtInvNojo.ReadOnly = true;
            this.txtInvNojo.Size = new System.Drawing.Size(36, 23);
            this.txtInvNojo.TabIndex = 111;
            // 
            // txtInvoiceNumJo
            // 
            this.txtInvoiceNumJo.Enabled = false;
            this.txtInvoiceNumJo.Location = new System.Drawing.Point(192, 73);
            this.txtInvoiceNumJo.Name = "txtInvoiceNumJo";
            this.txtInvoiceNumJo.ReadOnly = true;
            this.txtInvoiceNumJo.Size = new System.Drawing.Size(64, 23);
            this.txtInvoiceNumJo.TabIndex = 113;
            // 
            // txtsuffixJo
            // 
            this.txtsuffixJo.Enabled = false;
            this.txtsuffixJo.Location = new System.Drawing.Point(256, 73);
            this.txtsuffixJo.Name = "txtsuffixJo";
            this.txtsuffixJo.ReadOnly = true;
            this.txtsuffixJo.Size = new System.Drawing.Size(29, 23);
            this.txtsuffixJo.TabIndex = 115;
            // 
            // txtprefixji
            // 
            this.txtprefixji.Enabled = false;
            this.txtprefixji.Location = new System.Drawing.Point(128, 73);
            this.txtprefixji.Name = "txtprefixji";
            this.txtprefixji.ReadOnly = true;
            this.txtprefixji.Size = new System.Drawing.Size(28, 23);
            this.txtprefixji.TabIndex = 110;
            this.txtprefixji.Text = "JI";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(11, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 17);
            this.label6.TabIndex = 112;
            this.label6.Text = "Job Out  No :";
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(322, 19);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(103, 23);
            this.dtpDate.TabIndex = 4;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(156, 18);
            this.txtInvNo.MaxLength = 5;
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(36, 23);
            this.txtInvNo.TabIndex = 2;
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Enabled = false;
            this.txtInvoiceNo.Location = new System.Drawing.Point(192, 18);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(64, 23);
            this.txtInvoiceNo.TabIndex = 3;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Enabled = false;
            this.txtSuffix.Location = new System.Drawing.Point(256, 18);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.ReadOnly = true;
            this.txtSuffix.Size = new System.Drawing.Size(29, 23);
            this.txtSuffix.TabIndex = 4;
            this.txtSuffix.Text = "P2";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Enabled = false;
            this.txtPrefix.Location = new System.Drawing.Point(128, 18);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(28, 23);
            this.txtPrefix.TabIndex = 1;
            this.txtPrefix.Text = "JI";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(22, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 17);
            this.label4.TabIndex = 3;
            this.label4.Text = "Job IN  No :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(5, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Worker Name:";
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.txtid);
            this.pnlHeader.Controls.Add(this.label21);
            this.pnlHeader.Controls.Add(this.cmbsales);
            this.pnlHeader.Location = new System.Drawing.Point(7, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(435, 48);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(3, 4);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(416, 35);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "ADD NEW JOB IN FOR PROCESS 3";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(46, 19);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 20);
            this.txtid.TabIndex = 1;
            this.txtid.Visible = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.Purple;
            this.label21.Location = new System.Drawing.Point(24, 7);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(115, 17);
            this.label21.TabIndex = 19;
            this.label21.Text = "Jobwork   A/c :";
            this.label21.Visible = false;
            // 
            // cmbsales
            // 
            this.cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsales.FormattingEnabled = true;
            this.cmbsales.Location = new System.Drawing.Point(36, 7);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new System.Drawing.Size(166, 21);
            this.cmbsales.TabIndex = 7;
            this.cmbsales.Visible = false;
            this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbsales_SelectedIndexChanged);
            // 
            // dtpjobworkOut
            // 
            this.dtpjobworkOut.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpjobworkOut.Enabled = false;
            this.dtpjobworkOut.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpjobworkOut.Location = new System.Drawing.Point(322, 74);
            this.dtpjobworkOut.Name = "dtpjobworkOut";
            this.dtpjobworkOut.Size = new System.Drawing.Size(103, 23);
            this.dtpjobworkOut.TabIndex = 114;
            // 
            // frmjobworkInPackingNewImages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 461);
            this.Controls.Add(this.gbContainer1);
            this.Controls.Add(this.pnlHeader);
            this.KeyPreview = true;
            this.Name = "frmjobworkInPackingNewImages";
            this.Text = "frmJobWorkInNew";
            this.Load += new System.EventHandler(this.frmjobworkInPackingNewImages_Load);
            this.Activated += new System.EventHandler(this.frmjobworkInPackingNewImages_Activated);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmjobworkInPackingNewImages_KeyPress);
            this.gbContainer1.ResumeLayout(false);
            this.gbContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbContainer1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.TextBox txtInvNojo;
        private System.Windows.Forms.TextBox txtInvoiceNumJo;
        private System.Windows.Forms.TextBox txtsuffixJo;
        private System.Windows.Forms.TextBox txtprefixji;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtInvSuffix;
        private ObbeNix.ObbeNixGrid alstWorker;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtCurrent;
        private System.Windows.Forms.TextBox txtPendingPcs;
        private System.Windows.Forms.TextBox txtRcvdPcs;
        private System.Windows.Forms.TextBox txtOutPcs;
        private System.Windows.Forms.DateTimePicker dtpjobworkOut;
    }
}
