namespace ABM_6.Forms.Process
{
  partial class frmjobworkInNewForPacking1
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
      this.txtFaint = new System.Windows.Forms.TextBox();
      this.txtDamage = new System.Windows.Forms.TextBox();
      this.txtPcsIn = new System.Windows.Forms.TextBox();
      this.label11 = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.label13 = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.txtRate = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.txtCurrent = new System.Windows.Forms.TextBox();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.txtPendingPcs = new System.Windows.Forms.TextBox();
      this.btnCancel = new System.Windows.Forms.Button();
      this.txtRcvdPcs = new System.Windows.Forms.TextBox();
      this.btnSave = new System.Windows.Forms.Button();
      this.txtOutPcs = new System.Windows.Forms.TextBox();
      this.alstWorker = new ObbeNix.ObbeNixGrid();
      this.dtpjobworkOut = new System.Windows.Forms.DateTimePicker();
      this.txtInvNojo = new System.Windows.Forms.TextBox();
      this.txtInvoiceNumJo = new System.Windows.Forms.TextBox();
      this.txtsuffixJo = new System.Windows.Forms.TextBox();
      this.txtprefixji = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.txtMtrs = new System.Windows.Forms.TextBox();
      this.txtInvSuffix = new System.Windows.Forms.TextBox();
      this.dtpDate = new System.Windows.Forms.DateTimePicker();
      this.txtInvNo = new System.Windows.Forms.TextBox();
      this.txtInvoiceNo = new System.Windows.Forms.TextBox();
      this.txtSuffix = new System.Windows.Forms.TextBox();
      this.txtPrefix = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.pnlHeader = new System.Windows.Forms.Panel();
      this.lblHeader = new System.Windows.Forms.Label();
      this.txtid = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.txtRemarks = new System.Windows.Forms.TextBox();
      this.label21 = new System.Windows.Forms.Label();
      this.cmbsales = new System.Windows.Forms.ComboBox();
      this.alstSupp = new ObbeNix.ObbeNixGrid();
      this.gbContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.pnlHeader.SuspendLayout();
      this.SuspendLayout();
      // 
      // gbContainer1
      // 
      this.gbContainer1.Controls.Add(this.txtFaint);
      this.gbContainer1.Controls.Add(this.txtDamage);
      this.gbContainer1.Controls.Add(this.txtPcsIn);
      this.gbContainer1.Controls.Add(this.label11);
      this.gbContainer1.Controls.Add(this.label12);
      this.gbContainer1.Controls.Add(this.label13);
      this.gbContainer1.Controls.Add(this.label10);
      this.gbContainer1.Controls.Add(this.label8);
      this.gbContainer1.Controls.Add(this.txtRate);
      this.gbContainer1.Controls.Add(this.label7);
      this.gbContainer1.Controls.Add(this.label5);
      this.gbContainer1.Controls.Add(this.label3);
      this.gbContainer1.Controls.Add(this.txtCurrent);
      this.gbContainer1.Controls.Add(this.pictureBox1);
      this.gbContainer1.Controls.Add(this.txtPendingPcs);
      this.gbContainer1.Controls.Add(this.btnCancel);
      this.gbContainer1.Controls.Add(this.txtRcvdPcs);
      this.gbContainer1.Controls.Add(this.btnSave);
      this.gbContainer1.Controls.Add(this.txtOutPcs);
      this.gbContainer1.Controls.Add(this.alstWorker);
      this.gbContainer1.Controls.Add(this.dtpjobworkOut);
      this.gbContainer1.Controls.Add(this.txtInvNojo);
      this.gbContainer1.Controls.Add(this.txtInvoiceNumJo);
      this.gbContainer1.Controls.Add(this.txtsuffixJo);
      this.gbContainer1.Controls.Add(this.txtprefixji);
      this.gbContainer1.Controls.Add(this.label6);
      this.gbContainer1.Controls.Add(this.label1);
      this.gbContainer1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbContainer1.ForeColor = System.Drawing.Color.Maroon;
      this.gbContainer1.Location = new System.Drawing.Point(2, 32);
      this.gbContainer1.Name = "gbContainer1";
      this.gbContainer1.Size = new System.Drawing.Size(552, 199);
      this.gbContainer1.TabIndex = 1;
      this.gbContainer1.TabStop = false;
      // 
      // txtFaint
      // 
      this.txtFaint.Location = new System.Drawing.Point(237, 122);
      this.txtFaint.MaxLength = 5;
      this.txtFaint.Name = "txtFaint";
      this.txtFaint.Size = new System.Drawing.Size(114, 23);
      this.txtFaint.TabIndex = 11;
      this.txtFaint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtFaint.TextChanged += new System.EventHandler(this.txtFaint_TextChanged);
      this.txtFaint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFaint_KeyPress);
      // 
      // txtDamage
      // 
      this.txtDamage.Location = new System.Drawing.Point(123, 122);
      this.txtDamage.MaxLength = 5;
      this.txtDamage.Name = "txtDamage";
      this.txtDamage.Size = new System.Drawing.Size(114, 23);
      this.txtDamage.TabIndex = 10;
      this.txtDamage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtDamage.TextChanged += new System.EventHandler(this.txtDamage_TextChanged);
      this.txtDamage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDamage_KeyPress);
      // 
      // txtPcsIn
      // 
      this.txtPcsIn.Location = new System.Drawing.Point(9, 122);
      this.txtPcsIn.MaxLength = 5;
      this.txtPcsIn.Name = "txtPcsIn";
      this.txtPcsIn.Size = new System.Drawing.Size(114, 23);
      this.txtPcsIn.TabIndex = 9;
      this.txtPcsIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtPcsIn.TextChanged += new System.EventHandler(this.txtPcsIn_TextChanged);
      this.txtPcsIn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPcsIn_KeyPress);
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label11.ForeColor = System.Drawing.Color.Purple;
      this.label11.Location = new System.Drawing.Point(272, 104);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(44, 17);
      this.label11.TabIndex = 136;
      this.label11.Text = "Faint";
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label12.ForeColor = System.Drawing.Color.Purple;
      this.label12.Location = new System.Drawing.Point(147, 104);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(67, 17);
      this.label12.TabIndex = 135;
      this.label12.Text = "Damage";
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label13.ForeColor = System.Drawing.Color.Purple;
      this.label13.Location = new System.Drawing.Point(43, 104);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(47, 17);
      this.label13.TabIndex = 134;
      this.label13.Text = "PcsIn";
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label10.ForeColor = System.Drawing.Color.Purple;
      this.label10.Location = new System.Drawing.Point(189, 149);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(42, 17);
      this.label10.TabIndex = 133;
      this.label10.Text = "Rate";
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label8.ForeColor = System.Drawing.Color.Purple;
      this.label8.Location = new System.Drawing.Point(9, 149);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(45, 17);
      this.label8.TabIndex = 132;
      this.label8.Text = "Total";
      // 
      // txtRate
      // 
      this.txtRate.Location = new System.Drawing.Point(237, 146);
      this.txtRate.MaxLength = 5;
      this.txtRate.Name = "txtRate";
      this.txtRate.Size = new System.Drawing.Size(114, 23);
      this.txtRate.TabIndex = 13;
      this.txtRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label7.ForeColor = System.Drawing.Color.Purple;
      this.label7.Location = new System.Drawing.Point(260, 62);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(67, 17);
      this.label7.TabIndex = 129;
      this.label7.Text = "Pending";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label5.ForeColor = System.Drawing.Color.Purple;
      this.label5.Location = new System.Drawing.Point(159, 62);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(44, 17);
      this.label5.TabIndex = 128;
      this.label5.Text = "Rcvd";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label3.ForeColor = System.Drawing.Color.Purple;
      this.label3.Location = new System.Drawing.Point(32, 62);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(71, 17);
      this.label3.TabIndex = 127;
      this.label3.Text = "TotalPcs";
      // 
      // txtCurrent
      // 
      this.txtCurrent.Enabled = false;
      this.txtCurrent.Location = new System.Drawing.Point(58, 146);
      this.txtCurrent.MaxLength = 5;
      this.txtCurrent.Name = "txtCurrent";
      this.txtCurrent.Size = new System.Drawing.Size(129, 23);
      this.txtCurrent.TabIndex = 12;
      this.txtCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = global::ABM_6.Properties.Resources.NoPreview;
      this.pictureBox1.Location = new System.Drawing.Point(359, 14);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(190, 179);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox1.TabIndex = 118;
      this.pictureBox1.TabStop = false;
      // 
      // txtPendingPcs
      // 
      this.txtPendingPcs.Enabled = false;
      this.txtPendingPcs.Location = new System.Drawing.Point(237, 81);
      this.txtPendingPcs.MaxLength = 5;
      this.txtPendingPcs.Name = "txtPendingPcs";
      this.txtPendingPcs.Size = new System.Drawing.Size(114, 23);
      this.txtPendingPcs.TabIndex = 8;
      this.txtPendingPcs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // btnCancel
      // 
      this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnCancel.ForeColor = System.Drawing.Color.Purple;
      this.btnCancel.Location = new System.Drawing.Point(197, 171);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(64, 25);
      this.btnCancel.TabIndex = 15;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // txtRcvdPcs
      // 
      this.txtRcvdPcs.Enabled = false;
      this.txtRcvdPcs.Location = new System.Drawing.Point(123, 81);
      this.txtRcvdPcs.MaxLength = 5;
      this.txtRcvdPcs.Name = "txtRcvdPcs";
      this.txtRcvdPcs.Size = new System.Drawing.Size(114, 23);
      this.txtRcvdPcs.TabIndex = 7;
      this.txtRcvdPcs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // btnSave
      // 
      this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSave.ForeColor = System.Drawing.Color.Purple;
      this.btnSave.Location = new System.Drawing.Point(109, 171);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(64, 25);
      this.btnSave.TabIndex = 14;
      this.btnSave.Text = "&Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // txtOutPcs
      // 
      this.txtOutPcs.Enabled = false;
      this.txtOutPcs.Location = new System.Drawing.Point(9, 81);
      this.txtOutPcs.MaxLength = 5;
      this.txtOutPcs.Name = "txtOutPcs";
      this.txtOutPcs.Size = new System.Drawing.Size(114, 23);
      this.txtOutPcs.TabIndex = 6;
      this.txtOutPcs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // alstWorker
      // 
      this.alstWorker.Location = new System.Drawing.Point(113, 13);
      this.alstWorker.Name = "alstWorker";
      this.alstWorker.SelId = 0;
      this.alstWorker.SelText = "";
      this.alstWorker.Size = new System.Drawing.Size(245, 22);
      this.alstWorker.TabIndex = 0;
      this.alstWorker.Load += new System.EventHandler(this.alstCustomer_Load);
      this.alstWorker.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstWorker_SelIndexChanged);
      this.alstWorker.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstWorker_ShowList);
      this.alstWorker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstWorker_KeyPress);
      // 
      // dtpjobworkOut
      // 
      this.dtpjobworkOut.CustomFormat = "dd/MM/yyyy - dddd";
      this.dtpjobworkOut.Enabled = false;
      this.dtpjobworkOut.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dtpjobworkOut.Location = new System.Drawing.Point(271, 37);
      this.dtpjobworkOut.Name = "dtpjobworkOut";
      this.dtpjobworkOut.Size = new System.Drawing.Size(87, 23);
      this.dtpjobworkOut.TabIndex = 5;
      // 
      // txtInvNojo
      // 
      this.txtInvNojo.Location = new System.Drawing.Point(141, 38);
      this.txtInvNojo.Name = "txtInvNojo";
      this.txtInvNojo.ReadOnly = true;
      this.txtInvNojo.Size = new System.Drawing.Size(36, 23);
      this.txtInvNojo.TabIndex = 2;
      // 
      // txtInvoiceNumJo
      // 
      this.txtInvoiceNumJo.Enabled = false;
      this.txtInvoiceNumJo.Location = new System.Drawing.Point(177, 38);
      this.txtInvoiceNumJo.Name = "txtInvoiceNumJo";
      this.txtInvoiceNumJo.ReadOnly = true;
      this.txtInvoiceNumJo.Size = new System.Drawing.Size(64, 23);
      this.txtInvoiceNumJo.TabIndex = 3;
      // 
      // txtsuffixJo
      // 
      this.txtsuffixJo.Enabled = false;
      this.txtsuffixJo.Location = new System.Drawing.Point(241, 38);
      this.txtsuffixJo.Name = "txtsuffixJo";
      this.txtsuffixJo.ReadOnly = true;
      this.txtsuffixJo.Size = new System.Drawing.Size(29, 23);
      this.txtsuffixJo.TabIndex = 4;
      // 
      // txtprefixji
      // 
      this.txtprefixji.Enabled = false;
      this.txtprefixji.Location = new System.Drawing.Point(113, 38);
      this.txtprefixji.Name = "txtprefixji";
      this.txtprefixji.ReadOnly = true;
      this.txtprefixji.Size = new System.Drawing.Size(28, 23);
      this.txtprefixji.TabIndex = 1;
      this.txtprefixji.Text = "JI";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label6.ForeColor = System.Drawing.Color.Purple;
      this.label6.Location = new System.Drawing.Point(10, 40);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(105, 17);
      this.label6.TabIndex = 112;
      this.label6.Text = "Job Out  No :";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.ForeColor = System.Drawing.Color.Purple;
      this.label1.Location = new System.Drawing.Point(4, 15);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(111, 17);
      this.label1.TabIndex = 0;
      this.label1.Text = "Worker Name:";
      // 
      // txtMtrs
      // 
      this.txtMtrs.Location = new System.Drawing.Point(452, 4);
      this.txtMtrs.MaxLength = 5;
      this.txtMtrs.Name = "txtMtrs";
      this.txtMtrs.Size = new System.Drawing.Size(91, 20);
      this.txtMtrs.TabIndex = 130;
      this.txtMtrs.Visible = false;
      // 
      // txtInvSuffix
      // 
      this.txtInvSuffix.Location = new System.Drawing.Point(298, 0);
      this.txtInvSuffix.Name = "txtInvSuffix";
      this.txtInvSuffix.Size = new System.Drawing.Size(36, 20);
      this.txtInvSuffix.TabIndex = 117;
      this.txtInvSuffix.Visible = false;
      // 
      // dtpDate
      // 
      this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
      this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtpDate.Location = new System.Drawing.Point(16, -1);
      this.dtpDate.Name = "dtpDate";
      this.dtpDate.Size = new System.Drawing.Size(103, 20);
      this.dtpDate.TabIndex = 4;
      this.dtpDate.Visible = false;
      // 
      // txtInvNo
      // 
      this.txtInvNo.Location = new System.Drawing.Point(168, 0);
      this.txtInvNo.MaxLength = 5;
      this.txtInvNo.Name = "txtInvNo";
      this.txtInvNo.Size = new System.Drawing.Size(36, 20);
      this.txtInvNo.TabIndex = 2;
      this.txtInvNo.Visible = false;
      this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
      this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
      // 
      // txtInvoiceNo
      // 
      this.txtInvoiceNo.Enabled = false;
      this.txtInvoiceNo.Location = new System.Drawing.Point(204, 0);
      this.txtInvoiceNo.Name = "txtInvoiceNo";
      this.txtInvoiceNo.Size = new System.Drawing.Size(64, 20);
      this.txtInvoiceNo.TabIndex = 3;
      this.txtInvoiceNo.Visible = false;
      // 
      // txtSuffix
      // 
      this.txtSuffix.Enabled = false;
      this.txtSuffix.Location = new System.Drawing.Point(268, 0);
      this.txtSuffix.Name = "txtSuffix";
      this.txtSuffix.ReadOnly = true;
      this.txtSuffix.Size = new System.Drawing.Size(29, 20);
      this.txtSuffix.TabIndex = 4;
      this.txtSuffix.Text = "P2";
      this.txtSuffix.Visible = false;
      // 
      // txtPrefix
      // 
      this.txtPrefix.Enabled = false;
      this.txtPrefix.Location = new System.Drawing.Point(140, 0);
      this.txtPrefix.Name = "txtPrefix";
      this.txtPrefix.Size = new System.Drawing.Size(28, 20);
      this.txtPrefix.TabIndex = 1;
      this.txtPrefix.Text = "JI";
      this.txtPrefix.Visible = false;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label4.ForeColor = System.Drawing.Color.Purple;
      this.label4.Location = new System.Drawing.Point(34, 1);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(94, 17);
      this.label4.TabIndex = 3;
      this.label4.Text = "Job IN  No :";
      this.label4.Visible = false;
      // 
      // pnlHeader
      // 
      this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.pnlHeader.Controls.Add(this.lblHeader);
      this.pnlHeader.Controls.Add(this.txtMtrs);
      this.pnlHeader.Controls.Add(this.txtid);
      this.pnlHeader.Controls.Add(this.dtpDate);
      this.pnlHeader.Controls.Add(this.label4);
      this.pnlHeader.Controls.Add(this.txtPrefix);
      this.pnlHeader.Controls.Add(this.txtSuffix);
      this.pnlHeader.Controls.Add(this.txtInvoiceNo);
      this.pnlHeader.Controls.Add(this.txtInvNo);
      this.pnlHeader.Controls.Add(this.txtInvSuffix);
      this.pnlHeader.Location = new System.Drawing.Point(2, 6);
      this.pnlHeader.Name = "pnlHeader";
      this.pnlHeader.Size = new System.Drawing.Size(552, 27);
      this.pnlHeader.TabIndex = 0;
      // 
      // lblHeader
      // 
      this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
      this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
      this.lblHeader.Location = new System.Drawing.Point(-2, 1);
      this.lblHeader.Name = "lblHeader";
      this.lblHeader.Size = new System.Drawing.Size(416, 24);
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
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.ForeColor = System.Drawing.Color.Purple;
      this.label2.Location = new System.Drawing.Point(56, 43);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(119, 17);
      this.label2.TabIndex = 109;
      this.label2.Text = "Supplier Name:";
      this.label2.Visible = false;
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label9.ForeColor = System.Drawing.Color.Purple;
      this.label9.Location = new System.Drawing.Point(99, 71);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(76, 17);
      this.label9.TabIndex = 29;
      this.label9.Text = "Remarks:";
      this.label9.Visible = false;
      // 
      // txtRemarks
      // 
      this.txtRemarks.Enabled = false;
      this.txtRemarks.Location = new System.Drawing.Point(187, 67);
      this.txtRemarks.Multiline = true;
      this.txtRemarks.Name = "txtRemarks";
      this.txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.txtRemarks.Size = new System.Drawing.Size(151, 23);
      this.txtRemarks.TabIndex = 6;
      this.txtRemarks.Visible = false;
      // 
      // label21
      // 
      this.label21.AutoSize = true;
      this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label21.ForeColor = System.Drawing.Color.Purple;
      this.label21.Location = new System.Drawing.Point(60, 100);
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
      this.cmbsales.Location = new System.Drawing.Point(189, 96);
      this.cmbsales.Name = "cmbsales";
      this.cmbsales.Size = new System.Drawing.Size(166, 21);
      this.cmbsales.TabIndex = 7;
      this.cmbsales.Visible = false;
      this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbsales_SelectedIndexChanged);
      // 
      // alstSupp
      // 
      this.alstSupp.Location = new System.Drawing.Point(187, 41);
      this.alstSupp.Name = "alstSupp";
      this.alstSupp.SelId = 0;
      this.alstSupp.SelText = "";
      this.alstSupp.Size = new System.Drawing.Size(151, 22);
      this.alstSupp.TabIndex = 5;
      this.alstSupp.Visible = false;
      this.alstSupp.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupp_ShowList);
      // 
      // frmjobworkInNewForPacking1
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.ClientSize = new System.Drawing.Size(557, 232);
      this.Controls.Add(this.gbContainer1);
      this.Controls.Add(this.alstSupp);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.pnlHeader);
      this.Controls.Add(this.label9);
      this.Controls.Add(this.cmbsales);
      this.Controls.Add(this.txtRemarks);
      this.Controls.Add(this.label21);
      this.KeyPreview = true;
      this.Name = "frmjobworkInNewForPacking1";
      this.Text = "frmJobWorkInNew";
      this.Load += new System.EventHandler(this.frmjobworkInNewForPacking1_Load);
      this.Activated += new System.EventHandler(this.frmjobworkInNewForPacking1_Activated);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmjobworkInNewForPacking1_KeyPress);
      this.gbContainer1.ResumeLayout(false);
      this.gbContainer1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.pnlHeader.ResumeLayout(false);
      this.pnlHeader.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.GroupBox gbContainer1;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.TextBox txtid;
    private System.Windows.Forms.TextBox txtRemarks;
    private System.Windows.Forms.DateTimePicker dtpDate;
    private System.Windows.Forms.TextBox txtInvNo;
    private System.Windows.Forms.TextBox txtInvoiceNo;
    private System.Windows.Forms.TextBox txtSuffix;
    private System.Windows.Forms.TextBox txtPrefix;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel pnlHeader;
    private System.Windows.Forms.Label lblHeader;
    private System.Windows.Forms.ComboBox cmbsales;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.DateTimePicker dtpjobworkOut;
    private System.Windows.Forms.TextBox txtInvNojo;
    private System.Windows.Forms.TextBox txtInvoiceNumJo;
    private System.Windows.Forms.TextBox txtsuffixJo;
    private System.Windows.Forms.TextBox txtprefixji;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox txtInvSuffix;
    private ObbeNix.ObbeNixGrid alstSupp;
    private ObbeNix.ObbeNixGrid alstWorker;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.TextBox txtCurrent;
    private System.Windows.Forms.TextBox txtPendingPcs;
    private System.Windows.Forms.TextBox txtRcvdPcs;
    private System.Windows.Forms.TextBox txtOutPcs;
    private System.Windows.Forms.TextBox txtRate;
    private System.Windows.Forms.TextBox txtMtrs;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.TextBox txtPcsIn;
    private System.Windows.Forms.TextBox txtFaint;
    private System.Windows.Forms.TextBox txtDamage;
  }
}
