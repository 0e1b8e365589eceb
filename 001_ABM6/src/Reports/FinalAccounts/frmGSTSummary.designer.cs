namespace ABM_6.Reports.FinalAccounts
{
    partial class frmGSTSummary
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGSTSummary));
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.chkb2cl1 = new System.Windows.Forms.CheckBox();
            this.chkB2CL = new System.Windows.Forms.CheckBox();
            this.chkgroupbyHSNRate = new System.Windows.Forms.CheckBox();
            this.btnjson = new System.Windows.Forms.Button();
            this.chkShowSRinHSN = new System.Windows.Forms.CheckBox();
            this.chkCNHSN = new System.Windows.Forms.CheckBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtToMail = new System.Windows.Forms.TextBox();
            this.chkEmail = new System.Windows.Forms.CheckBox();
            this.btnstockstatement = new System.Windows.Forms.Button();
            this.chkGroupbyHSN = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdsp = new System.Windows.Forms.RadioButton();
            this.rdsr = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkSrPrefix = new System.Windows.Forms.CheckBox();
            this.chkPrefix = new System.Windows.Forms.CheckBox();
            this.txtUpdateGST = new System.Windows.Forms.Button();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBackupLoc = new System.Windows.Forms.TextBox();
            this.rbtnOrderBydate = new System.Windows.Forms.RadioButton();
            this.rbtnOrderByNo = new System.Windows.Forms.RadioButton();
            this.pbOpen = new System.Windows.Forms.PictureBox();
            this.cmbInvType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdexcel2 = new System.Windows.Forms.RadioButton();
            this.rdexcel1 = new System.Windows.Forms.RadioButton();
            this.btnExport = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpen)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Location = new System.Drawing.Point(2, -1);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(638, 350);
            this.gbMain.TabIndex = 2;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new System.Drawing.Point(24, 311);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(588, 33);
            this.pnlFooter.TabIndex = 202;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.btnCancel.Image = global::ABM_6.Properties.Resources.sign_ban16;
            this.btnCancel.Location = new System.Drawing.Point(264, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.btnExport);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.chkb2cl1);
            this.gbWork.Controls.Add(this.chkB2CL);
            this.gbWork.Controls.Add(this.chkgroupbyHSNRate);
            this.gbWork.Controls.Add(this.btnjson);
            this.gbWork.Controls.Add(this.chkShowSRinHSN);
            this.gbWork.Controls.Add(this.chkCNHSN);
            this.gbWork.Controls.Add(this.lblTo);
            this.gbWork.Controls.Add(this.txtToMail);
            this.gbWork.Controls.Add(this.chkEmail);
            this.gbWork.Controls.Add(this.btnstockstatement);
            this.gbWork.Controls.Add(this.chkGroupbyHSN);
            this.gbWork.Controls.Add(this.panel2);
            this.gbWork.Controls.Add(this.panel1);
            this.gbWork.Controls.Add(this.txtUpdateGST);
            this.gbWork.Controls.Add(this.amPeriod);
            this.gbWork.Controls.Add(this.txtAccountName);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtBackupLoc);
            this.gbWork.Controls.Add(this.rbtnOrderBydate);
            this.gbWork.Controls.Add(this.rbtnOrderByNo);
            this.gbWork.Controls.Add(this.pbOpen);
            this.gbWork.Controls.Add(this.cmbInvType);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbWork.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.gbWork.Location = new System.Drawing.Point(28, 39);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(584, 267);
            this.gbWork.TabIndex = 6;
            this.gbWork.TabStop = false;
            // 
            // chkb2cl1
            // 
            this.chkb2cl1.AutoSize = true;
            this.chkb2cl1.Checked = true;
            this.chkb2cl1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkb2cl1.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.chkb2cl1.Location = new System.Drawing.Point(310, 207);
            this.chkb2cl1.Name = "chkb2cl1";
            this.chkb2cl1.Size = new System.Drawing.Size(226, 20);
            this.chkb2cl1.TabIndex = 43;
            this.chkb2cl1.Text = "Include All Local Sale Unregistered";
            this.chkb2cl1.UseVisualStyleBackColor = true;
            this.chkb2cl1.Visible = false;
            // 
            // chkB2CL
            // 
            this.chkB2CL.AutoSize = true;
            this.chkB2CL.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.chkB2CL.Location = new System.Drawing.Point(311, 206);
            this.chkB2CL.Name = "chkB2CL";
            this.chkB2CL.Size = new System.Drawing.Size(254, 20);
            this.chkB2CL.TabIndex = 42;
            this.chkB2CL.Text = "Mark Unregistered AS B2CL if B2B > 2.5L";
            this.chkB2CL.UseVisualStyleBackColor = true;
            this.chkB2CL.Visible = false;
            // 
            // chkgroupbyHSNRate
            // 
            this.chkgroupbyHSNRate.AutoSize = true;
            this.chkgroupbyHSNRate.Checked = true;
            this.chkgroupbyHSNRate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkgroupbyHSNRate.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.chkgroupbyHSNRate.Location = new System.Drawing.Point(133, 152);
            this.chkgroupbyHSNRate.Name = "chkgroupbyHSNRate";
            this.chkgroupbyHSNRate.Size = new System.Drawing.Size(177, 20);
            this.chkgroupbyHSNRate.TabIndex = 41;
            this.chkgroupbyHSNRate.Text = "Group By HSN && Sale Rate";
            this.chkgroupbyHSNRate.UseVisualStyleBackColor = true;
            // 
            // btnjson
            // 
            this.btnjson.BackColor = System.Drawing.Color.White;
            this.btnjson.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.btnjson.Image = global::ABM_6.Properties.Resources.excel2716;
            this.btnjson.Location = new System.Drawing.Point(448, 234);
            this.btnjson.Name = "btnjson";
            this.btnjson.Size = new System.Drawing.Size(128, 28);
            this.btnjson.TabIndex = 39;
            this.btnjson.Text = "Export Json";
            this.btnjson.UseVisualStyleBackColor = false;
            this.btnjson.Visible = false;
            this.btnjson.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // chkShowSRinHSN
            // 
            this.chkShowSRinHSN.AutoSize = true;
            this.chkShowSRinHSN.Font = new System.Drawing.Font("Verdana", 7.75F);
            this.chkShowSRinHSN.Location = new System.Drawing.Point(25, 152);
            this.chkShowSRinHSN.Name = "chkShowSRinHSN";
            this.chkShowSRinHSN.Size = new System.Drawing.Size(113, 20);
            this.chkShowSRinHSN.TabIndex = 38;
            this.chkShowSRinHSN.Text = "Show SR In HSN";
            this.chkShowSRinHSN.UseVisualStyleBackColor = true;
            // 
            // chkCNHSN
            // 
            this.chkCNHSN.AutoSize = true;
            this.chkCNHSN.Font = new System.Drawing.Font("Verdana", 7.75F);
            this.chkCNHSN.Location = new System.Drawing.Point(444, 70);
            this.chkCNHSN.Name = "chkCNHSN";
            this.chkCNHSN.Size = new System.Drawing.Size(139, 20);
            this.chkCNHSN.TabIndex = 27;
            this.chkCNHSN.Text = "Credit Note In HSN";
            this.chkCNHSN.UseVisualStyleBackColor = true;
            this.chkCNHSN.Visible = false;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.lblTo.Location = new System.Drawing.Point(263, 188);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(56, 17);
            this.lblTo.TabIndex = 21;
            this.lblTo.Text = "E-mail :";
            // 
            // txtToMail
            // 
            this.txtToMail.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.txtToMail.Location = new System.Drawing.Point(326, 184);
            this.txtToMail.Name = "txtToMail";
            this.txtToMail.Size = new System.Drawing.Size(250, 24);
            this.txtToMail.TabIndex = 22;
            this.txtToMail.Text = "accountant@mail.example";
            // 
            // chkEmail
            // 
            this.chkEmail.AutoSize = true;
            this.chkEmail.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.chkEmail.Location = new System.Drawing.Point(257, 238);
            this.chkEmail.Name = "chkEmail";
            this.chkEmail.Size = new System.Drawing.Size(151, 20);
            this.chkEmail.TabIndex = 24;
            this.chkEmail.Text = "Send Email To CA ?";
            this.chkEmail.UseVisualStyleBackColor = true;
            // 
            // btnstockstatement
            // 
            this.btnstockstatement.BackColor = System.Drawing.Color.White;
            this.btnstockstatement.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.btnstockstatement.Image = global::ABM_6.Properties.Resources.credit16;
            this.btnstockstatement.Location = new System.Drawing.Point(317, 234);
            this.btnstockstatement.Name = "btnstockstatement";
            this.btnstockstatement.Size = new System.Drawing.Size(128, 28);
            this.btnstockstatement.TabIndex = 26;
            this.btnstockstatement.Text = "UpdateGST";
            this.btnstockstatement.UseVisualStyleBackColor = false;
            this.btnstockstatement.Visible = false;
            this.btnstockstatement.Click += new System.EventHandler(this.btnstockstatement_Click);
            // 
            // chkGroupbyHSN
            // 
            this.chkGroupbyHSN.AutoSize = true;
            this.chkGroupbyHSN.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.chkGroupbyHSN.Location = new System.Drawing.Point(25, 188);
            this.chkGroupbyHSN.Name = "chkGroupbyHSN";
            this.chkGroupbyHSN.Size = new System.Drawing.Size(149, 20);
            this.chkGroupbyHSN.TabIndex = 25;
            this.chkGroupbyHSN.Text = "Group By HSN (3B)";
            this.chkGroupbyHSN.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdsp);
            this.panel2.Controls.Add(this.rdsr);
            this.panel2.Location = new System.Drawing.Point(25, 116);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(523, 27);
            this.panel2.TabIndex = 11;
            this.panel2.Visible = false;
            // 
            // rdsp
            // 
            this.rdsp.AutoSize = true;
            this.rdsp.Checked = true;
            this.rdsp.Font = new System.Drawing.Font("Verdana", 7.75F);
            this.rdsp.Location = new System.Drawing.Point(178, 3);
            this.rdsp.Name = "rdsp";
            this.rdsp.Size = new System.Drawing.Size(110, 20);
            this.rdsp.TabIndex = 1;
            this.rdsp.TabStop = true;
            this.rdsp.Text = "Sales - Purchase";
            this.rdsp.UseVisualStyleBackColor = true;
            // 
            // rdsr
            // 
            this.rdsr.AutoSize = true;
            this.rdsr.Font = new System.Drawing.Font("Verdana", 7.75F);
            this.rdsr.Location = new System.Drawing.Point(99, 3);
            this.rdsr.Name = "rdsr";
            this.rdsr.Size = new System.Drawing.Size(71, 20);
            this.rdsr.TabIndex = 0;
            this.rdsr.Text = "Sales Return";
            this.rdsr.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkSrPrefix);
            this.panel1.Controls.Add(this.chkPrefix);
            this.panel1.Location = new System.Drawing.Point(25, 116);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(523, 27);
            this.panel1.TabIndex = 203;
            this.panel1.Visible = false;
            // 
            // chkSrPrefix
            // 
            this.chkSrPrefix.AutoSize = true;
            this.chkSrPrefix.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.chkSrPrefix.Location = new System.Drawing.Point(266, 2);
            this.chkSrPrefix.Name = "chkSrPrefix";
            this.chkSrPrefix.Size = new System.Drawing.Size(212, 20);
            this.chkSrPrefix.TabIndex = 10;
            this.chkSrPrefix.Text = "Get Return Voucher Series Prefix";
            this.chkSrPrefix.UseVisualStyleBackColor = true;
            this.chkSrPrefix.Visible = false;
            // 
            // chkPrefix
            // 
            this.chkPrefix.AutoSize = true;
            this.chkPrefix.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.chkPrefix.Location = new System.Drawing.Point(7, 2);
            this.chkPrefix.Name = "chkPrefix";
            this.chkPrefix.Size = new System.Drawing.Size(209, 20);
            this.chkPrefix.TabIndex = 9;
            this.chkPrefix.Text = "Get Invoice Voucher Series Prefix";
            this.chkPrefix.UseVisualStyleBackColor = true;
            this.chkPrefix.Visible = false;
            // 
            // txtUpdateGST
            // 
            this.txtUpdateGST.BackColor = System.Drawing.Color.White;
            this.txtUpdateGST.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.txtUpdateGST.Image = global::ABM_6.Properties.Resources.yes;
            this.txtUpdateGST.Location = new System.Drawing.Point(445, 23);
            this.txtUpdateGST.Name = "txtUpdateGST";
            this.txtUpdateGST.Size = new System.Drawing.Size(103, 28);
            this.txtUpdateGST.TabIndex = 5;
            this.txtUpdateGST.Text = "Update";
            this.txtUpdateGST.UseVisualStyleBackColor = false;
            this.txtUpdateGST.Click += new System.EventHandler(this.txtUpdateGST_Click);
            // 
            // amPeriod
            // 
            this.amPeriod.BackColor = System.Drawing.Color.White;
            this.amPeriod.CountryNode = "India";
            this.amPeriod.CurrentYear = "2015";
            this.amPeriod.DefaultPeriodBegin = new System.DateTime(2011, 4, 1, 0, 0, 0, 0);
            this.amPeriod.DefaultPeriodEnd = new System.DateTime(2011, 4, 1, 0, 0, 0, 0);
            this.amPeriod.DefaultPeriodMonth = null;
            this.amPeriod.Font = new System.Drawing.Font("Verdana", 7.75F);
            this.amPeriod.LanguageNode = "English(India)";
            this.amPeriod.Location = new System.Drawing.Point(24, 68);
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.PeriodBegin = new System.DateTime(2011, 4, 1, 0, 0, 0, 0);
            this.amPeriod.PeriodEnd = new System.DateTime(2015, 3, 31, 0, 0, 0, 0);
            this.amPeriod.PeriodMonth = null;
            this.amPeriod.SelectedPeriod = 1;
            this.amPeriod.Size = new System.Drawing.Size(408, 42);
            this.amPeriod.TabIndex = 8;
            this.amPeriod.Year = "2015";
            // 
            // txtAccountName
            // 
            this.txtAccountName.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.txtAccountName.Location = new System.Drawing.Point(126, 24);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(316, 24);
            this.txtAccountName.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.label2.Location = new System.Drawing.Point(51, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "GST No :";
            // 
            // txtBackupLoc
            // 
            this.txtBackupLoc.Location = new System.Drawing.Point(121, 262);
            this.txtBackupLoc.Name = "txtBackupLoc";
            this.txtBackupLoc.Size = new System.Drawing.Size(154, 23);
            this.txtBackupLoc.TabIndex = 29;
            this.txtBackupLoc.Visible = false;
            // 
            // rbtnOrderBydate
            // 
            this.rbtnOrderBydate.AutoSize = true;
            this.rbtnOrderBydate.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.rbtnOrderBydate.Location = new System.Drawing.Point(147, 235);
            this.rbtnOrderBydate.Name = "rbtnOrderBydate";
            this.rbtnOrderBydate.Size = new System.Drawing.Size(103, 21);
            this.rbtnOrderBydate.TabIndex = 19;
            this.rbtnOrderBydate.Text = "Order By Date ";
            this.rbtnOrderBydate.UseVisualStyleBackColor = true;
            this.rbtnOrderBydate.Visible = false;
            // 
            // rbtnOrderByNo
            // 
            this.rbtnOrderByNo.AutoSize = true;
            this.rbtnOrderByNo.Checked = true;
            this.rbtnOrderByNo.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.rbtnOrderByNo.Location = new System.Drawing.Point(23, 234);
            this.rbtnOrderByNo.Name = "rbtnOrderByNo";
            this.rbtnOrderByNo.Size = new System.Drawing.Size(120, 21);
            this.rbtnOrderByNo.TabIndex = 18;
            this.rbtnOrderByNo.TabStop = true;
            this.rbtnOrderByNo.Text = "Order By Invoice No. ";
            this.rbtnOrderByNo.UseVisualStyleBackColor = true;
            this.rbtnOrderByNo.Visible = false;
            // 
            // pbOpen
            // 
            this.pbOpen.Image = global::ABM_6.Properties.Resources.FolderOpen16;
            this.pbOpen.Location = new System.Drawing.Point(291, 262);
            this.pbOpen.Name = "pbOpen";
            this.pbOpen.Size = new System.Drawing.Size(23, 23);
            this.pbOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbOpen.TabIndex = 30;
            this.pbOpen.TabStop = false;
            this.pbOpen.Visible = false;
            this.pbOpen.Click += new System.EventHandler(this.pbOpen_Click);
            // 
            // cmbInvType
            // 
            this.cmbInvType.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.cmbInvType.FormattingEnabled = true;
            this.cmbInvType.Location = new System.Drawing.Point(126, 151);
            this.cmbInvType.Name = "cmbInvType";
            this.cmbInvType.Size = new System.Drawing.Size(316, 24);
            this.cmbInvType.TabIndex = 16;
            this.cmbInvType.SelectedIndexChanged += new System.EventHandler(this.cmbInvType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.label3.Location = new System.Drawing.Point(23, 155);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 17);
            this.label3.TabIndex = 15;
            this.label3.Text = "Report Type :";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(24, 15);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(588, 28);
            this.pnlHeader.TabIndex = 241;
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new System.Drawing.Font("Verdana", 14.2F);
            this.lblHeader.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblHeader.Image = global::ABM_6.Properties.Resources.Header;
            this.lblHeader.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHeader.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(588, 28);
            this.lblHeader.TabIndex = 200;
            this.lblHeader.Text = " ";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.White;
            this.btnPrint.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.btnPrint.Image = global::ABM_6.Properties.Resources.Printer3D_Lite;
            this.btnPrint.Location = new System.Drawing.Point(9, 19);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(130, 28);
            this.btnPrint.TabIndex = 27;
            this.btnPrint.Text = "Get Printed";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdexcel2);
            this.groupBox1.Controls.Add(this.rdexcel1);
            this.groupBox1.Location = new System.Drawing.Point(448, 150);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(128, 52);
            this.groupBox1.TabIndex = 44;
            this.groupBox1.TabStop = false;
            // 
            // rdexcel2
            // 
            this.rdexcel2.AutoSize = true;
            this.rdexcel2.Checked = true;
            this.rdexcel2.Font = new System.Drawing.Font("Verdana", 11.8F);
            this.rdexcel2.Location = new System.Drawing.Point(8, 29);
            this.rdexcel2.Name = "rdexcel2";
            this.rdexcel2.Size = new System.Drawing.Size(52, 23);
            this.rdexcel2.TabIndex = 43;
            this.rdexcel2.TabStop = true;
            this.rdexcel2.Text = ":-)";
            this.rdexcel2.UseVisualStyleBackColor = true;
            // 
            // rdexcel1
            // 
            this.rdexcel1.AutoSize = true;
            this.rdexcel1.Font = new System.Drawing.Font("Verdana", 11.8F);
            this.rdexcel1.Location = new System.Drawing.Point(8, 6);
            this.rdexcel1.Name = "rdexcel1";
            this.rdexcel1.Size = new System.Drawing.Size(46, 23);
            this.rdexcel1.TabIndex = 42;
            this.rdexcel1.Text = ":00";
            this.rdexcel1.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.White;
            this.btnExport.Font = new System.Drawing.Font("Verdana", 9.75F);
            this.btnExport.Image = global::ABM_6.Properties.Resources.excel2716;
            this.btnExport.Location = new System.Drawing.Point(448, 214);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(128, 28);
            this.btnExport.TabIndex = 45;
            this.btnExport.Text = "Export Excel";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Visible = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // frmGSTSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(644, 355);
            this.Controls.Add(this.gbMain);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmGSTSummary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GST Summary";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGSTSummary_FormClosed);
            this.Load += new System.EventHandler(this.frmGSTSummary_Load);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpen)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.RadioButton rbtnOrderBydate;
        private System.Windows.Forms.RadioButton rbtnOrderByNo;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.PictureBox pbOpen;
        private System.Windows.Forms.TextBox txtBackupLoc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Button txtUpdateGST;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.CheckBox chkPrefix;
        private System.Windows.Forms.CheckBox chkSrPrefix;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rdsp;
        private System.Windows.Forms.RadioButton rdsr;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkShowSRinHSN;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.TextBox txtToMail;
        private System.Windows.Forms.CheckBox chkEmail;
        private System.Windows.Forms.Button btnstockstatement;
        private System.Windows.Forms.CheckBox chkCNHSN;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdexcel2;
        private System.Windows.Forms.RadioButton rdexcel1;
        private System.Windows.Forms.Button btnExport;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.CheckBox chkGroupbyHSN;
        private System.Windows.Forms.Button btnjson;
        private System.Windows.Forms.CheckBox chkgroupbyHSNRate;
        private System.Windows.Forms.CheckBox chkB2CL;
        private System.Windows.Forms.CheckBox chkb2cl1;
    }
}
