namespace ABM_6.Forms.Account {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    
    
    public partial class frmSupplierWELNEFENNew : System.Windows.Forms.Form {
        private void InitializeComponent() {
            cmbSign = new System.Windows.Forms.ComboBox();
            txtRemarks = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            cmbUnderGrp = new System.Windows.Forms.ComboBox();
            label31 = new System.Windows.Forms.Label();
            btnOpening = new System.Windows.Forms.Button();
            txtopeningBal = new System.Windows.Forms.TextBox();
            txtDisplayName = new System.Windows.Forms.TextBox();
            txtAccountCode = new System.Windows.Forms.TextBox();
            txtAccountName = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lblRemarks = new System.Windows.Forms.Label();
            chkOppBalance = new System.Windows.Forms.CheckBox();
            txtDebit = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            txtCredit = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            txtPymtTerms = new System.Windows.Forms.TextBox();
            label28 = new System.Windows.Forms.Label();
            txtDifference = new System.Windows.Forms.TextBox();
            gbMain = new System.Windows.Forms.GroupBox();
            pnlFooter = new System.Windows.Forms.Panel();
            btnCancel = new System.Windows.Forms.Button();
            btnSave = new System.Windows.Forms.Button();
            label22 = new System.Windows.Forms.Label();
            cmbTDSType = new System.Windows.Forms.ComboBox();
            label19 = new System.Windows.Forms.Label();
            txtCtPerson4 = new System.Windows.Forms.TextBox();
            label51 = new System.Windows.Forms.Label();
            label67 = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
            txtAadharNo = new System.Windows.Forms.TextBox();
            label25 = new System.Windows.Forms.Label();
            txtIncomeTax = new System.Windows.Forms.TextBox();
            pnlHeader = new System.Windows.Forms.Panel();
            lblHeader = new System.Windows.Forms.Label();
            txtDiscount = new System.Windows.Forms.TextBox();
            label33 = new System.Windows.Forms.Label();
            txtCtPerson10 = new System.Windows.Forms.TextBox();
            txtCtMob10 = new System.Windows.Forms.TextBox();
            label56 = new System.Windows.Forms.Label();
            label55 = new System.Windows.Forms.Label();
            chk10 = new System.Windows.Forms.CheckBox();
            btnCtPer10 = new System.Windows.Forms.Button();
            gbWork = new System.Windows.Forms.GroupBox();
            cmbMSME = new System.Windows.Forms.ComboBox();
            label93 = new System.Windows.Forms.Label();
            txtMSMEno = new System.Windows.Forms.TextBox();
            btnCustDetail = new System.Windows.Forms.Button();
            chkBlackListedCust = new System.Windows.Forms.CheckBox();
            chkIsIGST = new System.Windows.Forms.CheckBox();
            txtId = new System.Windows.Forms.TextBox();
            label60 = new System.Windows.Forms.Label();
            cmbRegisterd = new System.Windows.Forms.ComboBox();
            txtGStateCode = new System.Windows.Forms.TextBox();
            label66 = new System.Windows.Forms.Label();
            label63 = new System.Windows.Forms.Label();
            txtcgstNo = new System.Windows.Forms.TextBox();
            groupBox4 = new System.Windows.Forms.GroupBox();
            label58 = new System.Windows.Forms.Label();
            label38 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            txtWhatsappNo = new System.Windows.Forms.TextBox();
            label91 = new System.Windows.Forms.Label();
            txtCtMob9 = new System.Windows.Forms.TextBox();
            txtCtPerson9 = new System.Windows.Forms.TextBox();
            btnCtPer9 = new System.Windows.Forms.Button();
            chk9 = new System.Windows.Forms.CheckBox();
            label57 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            cmbCommtype = new System.Windows.Forms.ComboBox();
            label52 = new System.Windows.Forms.Label();
            lblBrand = new System.Windows.Forms.Label();
            txtCategory = new System.Windows.Forms.TextBox();
            txtBrandName = new System.Windows.Forms.TextBox();
            label42 = new System.Windows.Forms.Label();
            btnCtPer3 = new System.Windows.Forms.Button();
            btnCtPer2 = new System.Windows.Forms.Button();
            btnCtPer1 = new System.Windows.Forms.Button();
            label48 = new System.Windows.Forms.Label();
            label47 = new System.Windows.Forms.Label();
            txtIFCSCode = new System.Windows.Forms.TextBox();
            txtBranchName = new System.Windows.Forms.TextBox();
            txtBankName = new System.Windows.Forms.TextBox();
            label46 = new System.Windows.Forms.Label();
            txtBankAccNum = new System.Windows.Forms.TextBox();
            label26 = new System.Windows.Forms.Label();
            txtprintingadd = new System.Windows.Forms.TextBox();
            label23 = new System.Windows.Forms.Label();
            chk3 = new System.Windows.Forms.CheckBox();
            chK2 = new System.Windows.Forms.CheckBox();
            txtcommPer = new System.Windows.Forms.TextBox();
            txtOfficeNo = new System.Windows.Forms.TextBox();
            chk1 = new System.Windows.Forms.CheckBox();
            label16 = new System.Windows.Forms.Label();
            txtCtMob3 = new System.Windows.Forms.TextBox();
            txtMobileNo = new System.Windows.Forms.TextBox();
            label24 = new System.Windows.Forms.Label();
            txtCtMob2 = new System.Windows.Forms.TextBox();
            txtCtMob1 = new System.Windows.Forms.TextBox();
            label41 = new System.Windows.Forms.Label();
            label40 = new System.Windows.Forms.Label();
            label39 = new System.Windows.Forms.Label();
            txtCtPerson3 = new System.Windows.Forms.TextBox();
            txtTransport = new System.Windows.Forms.TextBox();
            txtState = new System.Windows.Forms.TextBox();
            label37 = new System.Windows.Forms.Label();
            txtArea = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            txtCity = new System.Windows.Forms.TextBox();
            cmboIsparty = new System.Windows.Forms.ComboBox();
            txtEmail = new System.Windows.Forms.TextBox();
            label18 = new System.Windows.Forms.Label();
            label36 = new System.Windows.Forms.Label();
            txtPinCode = new System.Windows.Forms.TextBox();
            label35 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            label29 = new System.Windows.Forms.Label();
            cmbAllvouchers = new System.Windows.Forms.ComboBox();
            label32 = new System.Windows.Forms.Label();
            txtFax = new System.Windows.Forms.TextBox();
            label27 = new System.Windows.Forms.Label();
            txtResidenceNo = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            txtCSTNo = new System.Windows.Forms.TextBox();
            txtTINNo = new System.Windows.Forms.TextBox();
            label21 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            txtAddress3 = new System.Windows.Forms.TextBox();
            txtAddress2 = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            txtAddress1 = new System.Windows.Forms.TextBox();
            txtCtPerson2 = new System.Windows.Forms.TextBox();
            txtCtPerson1 = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            chkUpdateAgent = new System.Windows.Forms.CheckBox();
            lblTDSPer = new System.Windows.Forms.Label();
            txtTdsPer = new System.Windows.Forms.TextBox();
            btnAdd2 = new System.Windows.Forms.Button();
            cmbCommOn = new System.Windows.Forms.ComboBox();
            label43 = new System.Windows.Forms.Label();
            alstSupplierAgent = new ObbeNix.ObbeNix();
            alstState = new TeldeRia.TeldeRia();
            alstTransport = new ObbeNix.ObbeNix();
            alstParty = new ObbeNix.ObbeNix();
            groupBox2.SuspendLayout();
            gbMain.SuspendLayout();
            pnlFooter.SuspendLayout();
            pnlHeader.SuspendLayout();
            gbWork.SuspendLayout();
            groupBox4.SuspendLayout();
            SuspendLayout();
            // 
            // cmbSign
            // 
            cmbSign.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSign.FormattingEnabled = true;
            cmbSign.Items.AddRange(new object[] {
            "C",
            "D"});
            cmbSign.Location = new Point(225, 108);
            cmbSign.Name = "cmbSign";
            cmbSign.Size = new Size(53, 23);
            cmbSign.TabIndex = 5;
            // 
            // txtRemarks
            // 
            txtRemarks.Location = new Point(93, 8);
            txtRemarks.Name = "txtRemarks";
            txtRemarks.Size = new Size(235, 23);
            txtRemarks.TabIndex = 8;
            txtRemarks.Visible = false;
            txtRemarks.Leave += new System.EventHandler(this.txtRemarks_Leave);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label7.ForeColor = Color.Purple;
            label7.Location = new Point(11, 65);
            label7.Name = "label7";
            label7.Size = new Size(29, 17);
            label7.TabIndex = 13;
            label7.Text = "Dr.:";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(cmbUnderGrp);
            groupBox2.Controls.Add(label31);
            groupBox2.Controls.Add(btnOpening);
            groupBox2.Controls.Add(cmbSign);
            groupBox2.Controls.Add(txtopeningBal);
            groupBox2.Controls.Add(txtDisplayName);
            groupBox2.Controls.Add(txtAccountCode);
            groupBox2.Controls.Add(txtAccountName);
            groupBox2.Controls.Add(label5);
            groupBox2.Controls.Add(label3);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(label1);
            groupBox2.Font = new Font("Calibri", 10F, FontStyle.Bold);
            groupBox2.ForeColor = Color.Purple;
            groupBox2.Location = new Point(193, 9);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(358, 159);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            // 
            // cmbUnderGrp
            // 
            cmbUnderGrp.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUnderGrp.FormattingEnabled = true;
            cmbUnderGrp.Location = new Point(120, 83);
            cmbUnderGrp.Name = "cmbUnderGrp";
            cmbUnderGrp.Size = new Size(234, 23);
            cmbUnderGrp.TabIndex = 3;
            cmbUnderGrp.SelectedIndexChanged += new System.EventHandler(this.cmbUnderGrp_SelectedIndexChanged);
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Location = new Point(27, 86);
            label31.Name = "label31";
            label31.Size = new Size(90, 17);
            label31.TabIndex = 7;
            label31.Text = "Under Group:";
            // 
            // btnOpening
            // 
            btnOpening.Enabled = false;
            btnOpening.Location = new Point(281, 108);
            btnOpening.Name = "btnOpening";
            btnOpening.Size = new Size(73, 24);
            btnOpening.TabIndex = 6;
            btnOpening.Text = "::";
            btnOpening.UseVisualStyleBackColor = true;
            btnOpening.Click += new System.EventHandler(this.btnOpening_Click);
            // 
            // txtopeningBal
            // 
            txtopeningBal.Location = new Point(120, 108);
            txtopeningBal.Name = "txtopeningBal";
            txtopeningBal.Size = new Size(103, 24);
            txtopeningBal.TabIndex = 4;
            txtopeningBal.Text = "0.00";
            txtopeningBal.TextAlign = HorizontalAlignment.Right;
            txtopeningBal.KeyPress += new KeyPressEventHandler(this.txtopeningBal_KeyPress);
            // 
            // txtDisplayName
            // 
            txtDisplayName.Location = new Point(120, 59);
            txtDisplayName.Name = "txtDisplayName";
            txtDisplayName.Size = new Size(234, 24);
            txtDisplayName.TabIndex = 2;
            txtDisplayName.KeyPress += new KeyPressEventHandler(this.txtDisplayName_KeyPress);
            // 
            // txtAccountCode
            // 
            txtAccountCode.Location = new Point(120, 35);
            txtAccountCode.Name = "txtAccountCode";
            txtAccountCode.Size = new Size(234, 24);
            txtAccountCode.TabIndex = 1;
            txtAccountCode.KeyPress += new KeyPressEventHandler(this.txtAccountCode_KeyPress);
            // 
            // txtAccountName
            // 
            txtAccountName.Location = new Point(120, 11);
            txtAccountName.Name = "txtAccountName";
            txtAccountName.Size = new Size(234, 24);
            txtAccountName.TabIndex = 0;
            txtAccountName.TextChanged += new System.EventHandler(this.txtAccountName_TextChanged);
            txtAccountName.KeyPress += new KeyPressEventHandler(this.txtAccountName_KeyPress);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(6, 109);
            label5.Name = "label5";
            label5.Size = new Size(111, 17);
            label5.TabIndex = 3;
            label5.Text = "Opening Balance:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(25, 62);
            label3.Name = "label3";
            label3.Size = new Size(92, 17);
            label3.TabIndex = 2;
            label3.Text = "Display Name:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(31, 38);
            label2.Name = "label2";
            label2.Size = new Size(86, 17);
            label2.TabIndex = 1;
            label2.Text = "Spplier Code:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(19, 14);
            label1.Name = "label1";
            label1.Size = new Size(98, 17);
            label1.TabIndex = 0;
            label1.Text = "Supplier Name:";
            // 
            // lblRemarks
            // 
            lblRemarks.AutoSize = true;
            lblRemarks.Location = new Point(20, 12);
            lblRemarks.Name = "lblRemarks";
            lblRemarks.Size = new Size(88, 17);
            lblRemarks.TabIndex = 7;
            lblRemarks.Text = "Reference:";
            lblRemarks.Visible = false;
            // 
            // chkOppBalance
            // 
            chkOppBalance.AutoSize = true;
            chkOppBalance.Location = new Point(553, 119);
            chkOppBalance.Name = "chkOppBalance";
            chkOppBalance.Size = new Size(126, 21);
            chkOppBalance.TabIndex = 9;
            chkOppBalance.Text = "Opening Balance";
            chkOppBalance.UseVisualStyleBackColor = true;
            chkOppBalance.CheckedChanged += new System.EventHandler(this.chkOppBalance_CheckedChanged);
            // 
            // txtDebit
            // 
            txtDebit.Location = new Point(44, 62);
            txtDebit.Name = "txtDebit";
            txtDebit.ReadOnly = true;
            txtDebit.Size = new Size(147, 24);
            txtDebit.TabIndex = 3;
            txtDebit.TextAlign = HorizontalAlignment.Right;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(5, 115);
            label9.Name = "label9";
            label9.Size = new Size(35, 17);
            label9.TabIndex = 17;
            label9.Text = "Diff.:";
            // 
            // txtCredit
            // 
            txtCredit.Location = new Point(44, 87);
            txtCredit.Name = "txtCredit";
            txtCredit.ReadOnly = true;
            txtCredit.Size = new Size(147, 24);
            txtCredit.TabIndex = 4;
            txtCredit.TextAlign = HorizontalAlignment.Right;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label8.ForeColor = Color.Purple;
            label8.Location = new Point(13, 90);
            label8.Name = "label8";
            label8.Size = new Size(27, 17);
            label8.TabIndex = 15;
            label8.Text = "Cr.:";
            // 
            // txtPymtTerms
            // 
            txtPymtTerms.Location = new Point(816, 0);
            txtPymtTerms.Name = "txtPymtTerms";
            txtPymtTerms.Size = new Size(123, 23);
            txtPymtTerms.TabIndex = 22;
            txtPymtTerms.Visible = false;
            txtPymtTerms.KeyPress += new KeyPressEventHandler(this.txtPymtTerms_KeyPress);
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Location = new Point(707, 23);
            label28.Name = "label28";
            label28.Size = new Size(98, 17);
            label28.TabIndex = 44;
            label28.Text = "Pymt Terms:";
            label28.Visible = false;
            // 
            // txtDifference
            // 
            txtDifference.Location = new Point(44, 112);
            txtDifference.Name = "txtDifference";
            txtDifference.ReadOnly = true;
            txtDifference.Size = new Size(147, 24);
            txtDifference.TabIndex = 5;
            txtDifference.TextAlign = HorizontalAlignment.Right;
            // 
            // gbMain
            // 
            gbMain.BackColor = SystemColors.Control;
            gbMain.Controls.Add(pnlFooter);
            gbMain.Controls.Add(pnlHeader);
            gbMain.Controls.Add(gbWork);
            gbMain.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            gbMain.ForeColor = Color.Purple;
            gbMain.Location = new Point(1, -6);
            gbMain.Name = "gbMain";
            gbMain.Size = new Size(1036, 669);
            gbMain.TabIndex = 3;
            gbMain.TabStop = false;
            gbMain.Enter += new System.EventHandler(this.gbMain_Enter);
            // 
            // pnlFooter
            // 
            pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            pnlFooter.Controls.Add(btnCancel);
            pnlFooter.Controls.Add(btnSave);
            pnlFooter.Controls.Add(label22);
            pnlFooter.Controls.Add(cmbTDSType);
            pnlFooter.Controls.Add(txtRemarks);
            pnlFooter.Controls.Add(lblRemarks);
            pnlFooter.Controls.Add(label19);
            pnlFooter.Controls.Add(txtCtPerson4);
            pnlFooter.Controls.Add(label51);
            pnlFooter.Controls.Add(label67);
            pnlFooter.Controls.Add(alstSupplierAgent);
            pnlFooter.Controls.Add(label30);
            pnlFooter.Controls.Add(txtAadharNo);
            pnlFooter.Controls.Add(label25);
            pnlFooter.Controls.Add(txtIncomeTax);
            pnlFooter.Controls.Add(label52);
            pnlFooter.Controls.Add(label21);
            pnlFooter.Controls.Add(label20);
            pnlFooter.Controls.Add(txtCategory);
            pnlFooter.Controls.Add(txtTINNo);
            pnlFooter.Controls.Add(txtCSTNo);
            pnlFooter.Controls.Add(alstTransport);
            pnlFooter.Controls.Add(label29);
            pnlFooter.Controls.Add(txtTransport);
            pnlFooter.Controls.Add(cmbAllvouchers);
            pnlFooter.Controls.Add(label32);
            pnlFooter.Location = new Point(6, 624);
            pnlFooter.Name = "pnlFooter";
            pnlFooter.Size = new Size(1030, 43);
            pnlFooter.TabIndex = 1;
            // 
            // btnCancel
            // 
            btnCancel.Font = new Font("Arial Narrow", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.ForeColor = Color.Purple;
            btnCancel.Location = new Point(482, 6);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(95, 24);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            btnSave.Font = new Font("Arial Narrow", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSave.ForeColor = Color.Purple;
            btnSave.Location = new Point(382, 6);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(95, 24);
            btnSave.TabIndex = 0;
            btnSave.Text = "&Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new Point(695, 0);
            label22.Name = "label22";
            label22.Size = new Size(62, 17);
            label22.TabIndex = 137;
            label22.Text = "Com %:";
            label22.Visible = false;
            label22.Click += new System.EventHandler(this.label22_Click);
            // 
            // cmbTDSType
            // 
            cmbTDSType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTDSType.FormattingEnabled = true;
            cmbTDSType.Items.AddRange(new object[] {
            "Y",
            "N"});
            cmbTDSType.Location = new Point(826, 13);
            cmbTDSType.Name = "cmbTDSType";
            cmbTDSType.Size = new Size(132, 24);
            cmbTDSType.TabIndex = 35;
            cmbTDSType.Visible = false;
            cmbTDSType.SelectedIndexChanged += new System.EventHandler(this.cmbTDSType_SelectedIndexChanged_1);
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new Point(766, 16);
            label19.Name = "label19";
            label19.Size = new Size(44, 17);
            label19.TabIndex = 139;
            label19.Text = "TDS:";
            label19.Visible = false;
            label19.Click += new System.EventHandler(this.label19_Click);
            // 
            // txtCtPerson4
            // 
            txtCtPerson4.Location = new Point(144, 6);
            txtCtPerson4.Name = "txtCtPerson4";
            txtCtPerson4.Size = new Size(98, 23);
            txtCtPerson4.TabIndex = 47;
            txtCtPerson4.Visible = false;
            // 
            // label51
            // 
            label51.AutoSize = true;
            label51.Location = new Point(65, 9);
            label51.Name = "label51";
            label51.Size = new Size(86, 17);
            label51.TabIndex = 165;
            label51.Text = "Proprietor:";
            label51.Visible = false;
            // 
            // label67
            // 
            label67.AutoSize = true;
            label67.Location = new Point(24, 13);
            label67.Name = "label67";
            label67.Size = new Size(90, 17);
            label67.TabIndex = 235;
            label67.Text = "Aadhar No:";
            label67.Visible = false;
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Location = new Point(77, 9);
            label30.Name = "label30";
            label30.Size = new Size(111, 17);
            label30.TabIndex = 48;
            label30.Text = "Suplier Agent:";
            label30.Visible = false;
            // 
            // txtAadharNo
            // 
            txtAadharNo.Location = new Point(102, 9);
            txtAadharNo.Name = "txtAadharNo";
            txtAadharNo.Size = new Size(129, 23);
            txtAadharNo.TabIndex = 14;
            txtAadharNo.Visible = false;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new Point(230, 13);
            label25.Name = "label25";
            label25.Size = new Size(69, 17);
            label25.TabIndex = 232;
            label25.Text = "PAN No:";
            label25.Visible = false;
            // 
            // txtIncomeTax
            // 
            txtIncomeTax.Location = new Point(282, 9);
            txtIncomeTax.Name = "txtIncomeTax";
            txtIncomeTax.Size = new Size(55, 23);
            txtIncomeTax.TabIndex = 13;
            txtIncomeTax.Visible = false;
            // 
            // pnlHeader
            // 
            pnlHeader.BorderStyle = BorderStyle.FixedSingle;
            pnlHeader.Controls.Add(lblHeader);
            pnlHeader.Controls.Add(txtPymtTerms);
            pnlHeader.Controls.Add(label28);
            pnlHeader.Controls.Add(txtDiscount);
            pnlHeader.Controls.Add(label33);
            pnlHeader.Controls.Add(txtCtPerson10);
            pnlHeader.Controls.Add(txtCtMob10);
            pnlHeader.Controls.Add(label56);
            pnlHeader.Controls.Add(label55);
            pnlHeader.Controls.Add(chk10);
            pnlHeader.Controls.Add(btnCtPer10);
            pnlHeader.Location = new Point(6, 12);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new Size(1010, 25);
            pnlHeader.TabIndex = 45;
            // 
            // lblHeader
            // 
            lblHeader.BackColor = Color.PowderBlue;
            lblHeader.Font = new Font("Lucida Handwriting", 9.75F);
            lblHeader.ForeColor = SystemColors.ControlLightLight;
            lblHeader.Location = new Point(414, 3);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(335, 17);
            lblHeader.TabIndex = 1;
            lblHeader.Text = "SUPPLIER NEW";
            lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtDiscount
            // 
            txtDiscount.Location = new Point(755, 0);
            txtDiscount.Name = "txtDiscount";
            txtDiscount.Size = new Size(81, 23);
            txtDiscount.TabIndex = 21;
            txtDiscount.Visible = false;
            txtDiscount.KeyPress += new KeyPressEventHandler(this.txtDiscount_KeyPress);
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.Location = new Point(520, 21);
            label33.Name = "label33";
            label33.Size = new Size(94, 17);
            label33.TabIndex = 166;
            label33.Text = "Discount% :";
            label33.Visible = false;
            // 
            // txtCtPerson10
            // 
            txtCtPerson10.Location = new Point(81, 1);
            txtCtPerson10.Name = "txtCtPerson10";
            txtCtPerson10.Size = new Size(139, 23);
            txtCtPerson10.TabIndex = 16;
            txtCtPerson10.Visible = false;
            txtCtPerson10.TextChanged += new System.EventHandler(this.txtCtPerson10_TextChanged);
            // 
            // txtCtMob10
            // 
            txtCtMob10.Location = new Point(265, 1);
            txtCtMob10.Name = "txtCtMob10";
            txtCtMob10.Size = new Size(130, 23);
            txtCtMob10.TabIndex = 18;
            txtCtMob10.Visible = false;
            txtCtMob10.KeyPress += new KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // label56
            // 
            label56.AutoSize = true;
            label56.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label56.Location = new Point(3, 4);
            label56.Name = "label56";
            label56.Size = new Size(79, 17);
            label56.TabIndex = 187;
            label56.Text = "Ct. Person5:";
            label56.TextAlign = ContentAlignment.MiddleRight;
            label56.Visible = false;
            // 
            // label55
            // 
            label55.AutoSize = true;
            label55.Location = new Point(244, 3);
            label55.Name = "label55";
            label55.Size = new Size(25, 17);
            label55.TabIndex = 188;
            label55.Text = "M:";
            label55.Visible = false;
            // 
            // chk10
            // 
            chk10.AutoSize = true;
            chk10.Location = new Point(401, 4);
            chk10.Name = "chk10";
            chk10.Size = new Size(15, 14);
            chk10.TabIndex = 19;
            chk10.TabStop = false;
            chk10.UseVisualStyleBackColor = true;
            chk10.Visible = false;
            // 
            // btnCtPer10
            // 
            btnCtPer10.FlatStyle = FlatStyle.Flat;
            btnCtPer10.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCtPer10.ForeColor = Color.Black;
            btnCtPer10.Location = new Point(221, 3);
            btnCtPer10.Name = "btnCtPer10";
            btnCtPer10.Size = new Size(24, 19);
            btnCtPer10.TabIndex = 17;
            btnCtPer10.Text = "::";
            btnCtPer10.UseVisualStyleBackColor = true;
            btnCtPer10.Visible = false;
            btnCtPer10.Click += new System.EventHandler(this.btnCtPer10_Click);
            // 
            // gbWork
            // 
            gbWork.Controls.Add(cmbMSME);
            gbWork.Controls.Add(label93);
            gbWork.Controls.Add(txtMSMEno);
            gbWork.Controls.Add(btnCustDetail);
            gbWork.Controls.Add(chkBlackListedCust);
            gbWork.Controls.Add(chkIsIGST);
            gbWork.Controls.Add(txtId);
            gbWork.Controls.Add(label60);
            gbWork.Controls.Add(chkOppBalance);
            gbWork.Controls.Add(cmbRegisterd);
            gbWork.Controls.Add(txtGStateCode);
            gbWork.Controls.Add(label66);
            gbWork.Controls.Add(alstState);
            gbWork.Controls.Add(label63);
            gbWork.Controls.Add(txtcgstNo);
            gbWork.Controls.Add(groupBox4);
            gbWork.Controls.Add(chkUpdateAgent);
            gbWork.Controls.Add(txtDifference);
            gbWork.Controls.Add(label9);
            gbWork.Controls.Add(txtCredit);
            gbWork.Controls.Add(label8);
            gbWork.Controls.Add(txtDebit);
            gbWork.Controls.Add(label7);
            gbWork.Controls.Add(groupBox2);
            gbWork.Controls.Add(lblTDSPer);
            gbWork.Controls.Add(txtTdsPer);
            gbWork.Font = new Font("Calibri", 10F, FontStyle.Bold);
            gbWork.Location = new Point(6, 44);
            gbWork.Name = "gbWork";
            gbWork.Size = new Size(1010, 563);
            gbWork.TabIndex = 0;
            gbWork.TabStop = false;
            // 
            // cmbMSME
            // 
            cmbMSME.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMSME.FormattingEnabled = true;
            cmbMSME.Items.AddRange(new object[] {
            "Y",
            "N"});
            cmbMSME.Location = new Point(943, 65);
            cmbMSME.Name = "cmbMSME";
            cmbMSME.Size = new Size(44, 23);
            cmbMSME.TabIndex = 242;
            // 
            // label93
            // 
            label93.AutoSize = true;
            label93.Location = new Point(685, 69);
            label93.Name = "label93";
            label93.Size = new Size(70, 17);
            label93.TabIndex = 243;
            label93.Text = "MSME No:";
            // 
            // txtMSMEno
            // 
            txtMSMEno.Location = new Point(758, 65);
            txtMSMEno.Name = "txtMSMEno";
            txtMSMEno.Size = new Size(183, 24);
            txtMSMEno.TabIndex = 241;
            // 
            // btnCustDetail
            // 
            btnCustDetail.FlatStyle = FlatStyle.Flat;
            btnCustDetail.Location = new Point(943, 38);
            btnCustDetail.Name = "btnCustDetail";
            btnCustDetail.Size = new Size(40, 25);
            btnCustDetail.TabIndex = 124;
            btnCustDetail.Text = "Get";
            btnCustDetail.UseVisualStyleBackColor = true;
            btnCustDetail.Click += new System.EventHandler(this.btnCustDetail_Click);
            // 
            // chkBlackListedCust
            // 
            chkBlackListedCust.AutoSize = true;
            chkBlackListedCust.Location = new Point(45, 146);
            chkBlackListedCust.Name = "chkBlackListedCust";
            chkBlackListedCust.Size = new Size(125, 21);
            chkBlackListedCust.TabIndex = 124;
            chkBlackListedCust.Text = "Add To Black List";
            chkBlackListedCust.UseVisualStyleBackColor = true;
            // 
            // chkIsIGST
            // 
            chkIsIGST.AutoSize = true;
            chkIsIGST.Location = new Point(909, 93);
            chkIsIGST.Name = "chkIsIGST";
            chkIsIGST.Size = new Size(96, 21);
            chkIsIGST.TabIndex = 16;
            chkIsIGST.Text = "Export IGST";
            chkIsIGST.UseVisualStyleBackColor = true;
            chkIsIGST.Visible = false;
            // 
            // txtId
            // 
            txtId.Location = new Point(31, 17);
            txtId.Name = "txtId";
            txtId.ReadOnly = true;
            txtId.Size = new Size(139, 24);
            txtId.TabIndex = 18;
            txtId.TabStop = false;
            // 
            // label60
            // 
            label60.AutoSize = true;
            label60.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label60.Location = new Point(685, 95);
            label60.Name = "label60";
            label60.Size = new Size(70, 17);
            label60.TabIndex = 223;
            label60.Text = "GST Type :";
            label60.TextAlign = ContentAlignment.MiddleRight;
            label60.Visible = false;
            // 
            // cmbRegisterd
            // 
            cmbRegisterd.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRegisterd.Font = new Font("Calibri", 10F, FontStyle.Bold);
            cmbRegisterd.FormattingEnabled = true;
            cmbRegisterd.Location = new Point(758, 92);
            cmbRegisterd.Name = "cmbRegisterd";
            cmbRegisterd.Size = new Size(145, 23);
            cmbRegisterd.TabIndex = 15;
            cmbRegisterd.Visible = false;
            // 
            // txtGStateCode
            // 
            txtGStateCode.Enabled = false;
            txtGStateCode.Location = new Point(943, 13);
            txtGStateCode.Name = "txtGStateCode";
            txtGStateCode.Size = new Size(49, 24);
            txtGStateCode.TabIndex = 9;
            // 
            // label66
            // 
            label66.AutoSize = true;
            label66.Location = new Point(711, 15);
            label66.Name = "label66";
            label66.Size = new Size(43, 17);
            label66.TabIndex = 234;
            label66.Text = "State:";
            // 
            // label63
            // 
            label63.AutoSize = true;
            label63.Location = new Point(699, 42);
            label63.Name = "label63";
            label63.Size = new Size(55, 17);
            label63.TabIndex = 233;
            label63.Text = "GST No:";
            // 
            // txtcgstNo
            // 
            txtcgstNo.Location = new Point(757, 38);
            txtcgstNo.Name = "txtcgstNo";
            txtcgstNo.Size = new Size(183, 24);
            txtcgstNo.TabIndex = 12;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(label43);
            groupBox4.Controls.Add(cmbCommOn);
            groupBox4.Controls.Add(label58);
            groupBox4.Controls.Add(label38);
            groupBox4.Controls.Add(label11);
            groupBox4.Controls.Add(label10);
            groupBox4.Controls.Add(txtWhatsappNo);
            groupBox4.Controls.Add(label91);
            groupBox4.Controls.Add(txtCtMob9);
            groupBox4.Controls.Add(txtCtPerson9);
            groupBox4.Controls.Add(btnCtPer9);
            groupBox4.Controls.Add(chk9);
            groupBox4.Controls.Add(label57);
            groupBox4.Controls.Add(label6);
            groupBox4.Controls.Add(cmbCommtype);
            groupBox4.Controls.Add(lblBrand);
            groupBox4.Controls.Add(txtBrandName);
            groupBox4.Controls.Add(label42);
            groupBox4.Controls.Add(btnCtPer3);
            groupBox4.Controls.Add(btnCtPer2);
            groupBox4.Controls.Add(btnCtPer1);
            groupBox4.Controls.Add(label48);
            groupBox4.Controls.Add(label47);
            groupBox4.Controls.Add(txtIFCSCode);
            groupBox4.Controls.Add(txtBranchName);
            groupBox4.Controls.Add(txtBankName);
            groupBox4.Controls.Add(label46);
            groupBox4.Controls.Add(txtBankAccNum);
            groupBox4.Controls.Add(label26);
            groupBox4.Controls.Add(txtprintingadd);
            groupBox4.Controls.Add(label23);
            groupBox4.Controls.Add(chk3);
            groupBox4.Controls.Add(chK2);
            groupBox4.Controls.Add(txtcommPer);
            groupBox4.Controls.Add(txtOfficeNo);
            groupBox4.Controls.Add(chk1);
            groupBox4.Controls.Add(label16);
            groupBox4.Controls.Add(txtCtMob3);
            groupBox4.Controls.Add(txtMobileNo);
            groupBox4.Controls.Add(label24);
            groupBox4.Controls.Add(txtCtMob2);
            groupBox4.Controls.Add(txtCtMob1);
            groupBox4.Controls.Add(label41);
            groupBox4.Controls.Add(label40);
            groupBox4.Controls.Add(label39);
            groupBox4.Controls.Add(txtCtPerson3);
            groupBox4.Controls.Add(txtState);
            groupBox4.Controls.Add(label37);
            groupBox4.Controls.Add(txtArea);
            groupBox4.Controls.Add(label4);
            groupBox4.Controls.Add(alstParty);
            groupBox4.Controls.Add(txtCity);
            groupBox4.Controls.Add(cmboIsparty);
            groupBox4.Controls.Add(txtEmail);
            groupBox4.Controls.Add(label18);
            groupBox4.Controls.Add(label36);
            groupBox4.Controls.Add(txtPinCode);
            groupBox4.Controls.Add(label35);
            groupBox4.Controls.Add(label34);
            groupBox4.Controls.Add(txtFax);
            groupBox4.Controls.Add(label27);
            groupBox4.Controls.Add(txtResidenceNo);
            groupBox4.Controls.Add(label17);
            groupBox4.Controls.Add(txtAddress3);
            groupBox4.Controls.Add(txtAddress2);
            groupBox4.Controls.Add(label15);
            groupBox4.Controls.Add(label14);
            groupBox4.Controls.Add(label13);
            groupBox4.Controls.Add(txtAddress1);
            groupBox4.Controls.Add(txtCtPerson2);
            groupBox4.Controls.Add(txtCtPerson1);
            groupBox4.Controls.Add(label12);
            groupBox4.Font = new Font("Calibri", 10F, FontStyle.Bold);
            groupBox4.Location = new Point(82, 168);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(858, 391);
            groupBox4.TabIndex = 17;
            groupBox4.TabStop = false;
            groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            // 
            // label58
            // 
            label58.AutoSize = true;
            label58.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label58.Location = new Point(24, 89);
            label58.Name = "label58";
            label58.Size = new Size(81, 17);
            label58.TabIndex = 194;
            label58.Text = "Accountant:";
            label58.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label38
            // 
            label38.AutoSize = true;
            label38.Location = new Point(19, 63);
            label38.Name = "label38";
            label38.Size = new Size(86, 17);
            label38.TabIndex = 193;
            label38.Text = "Sales Person:";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(10, 40);
            label11.Name = "label11";
            label11.Size = new Size(95, 17);
            label11.TabIndex = 191;
            label11.Text = "Owner Name2:";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(10, 13);
            label10.Name = "label10";
            label10.Size = new Size(95, 17);
            label10.TabIndex = 192;
            label10.Text = "Owner Name1:";
            // 
            // txtWhatsappNo
            // 
            txtWhatsappNo.Location = new Point(535, 306);
            txtWhatsappNo.MaxLength = 10;
            txtWhatsappNo.Name = "txtWhatsappNo";
            txtWhatsappNo.Size = new Size(120, 24);
            txtWhatsappNo.TabIndex = 47;
            txtWhatsappNo.KeyPress += new KeyPressEventHandler(this.txtWhatsappNo_KeyPress);
            // 
            // label91
            // 
            label91.AutoSize = true;
            label91.Location = new Point(443, 308);
            label91.Name = "label91";
            label91.Size = new Size(91, 17);
            label91.TabIndex = 190;
            label91.Text = "&WhatsappNo:";
            // 
            // txtCtMob9
            // 
            txtCtMob9.Location = new Point(292, 85);
            txtCtMob9.Name = "txtCtMob9";
            txtCtMob9.Size = new Size(130, 24);
            txtCtMob9.TabIndex = 14;
            txtCtMob9.KeyPress += new KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtPerson9
            // 
            txtCtPerson9.Location = new Point(108, 85);
            txtCtPerson9.Name = "txtCtPerson9";
            txtCtPerson9.Size = new Size(139, 24);
            txtCtPerson9.TabIndex = 12;
            txtCtPerson9.TextChanged += new System.EventHandler(this.txtCtPerson9_TextChanged);
            // 
            // btnCtPer9
            // 
            btnCtPer9.FlatStyle = FlatStyle.Flat;
            btnCtPer9.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCtPer9.ForeColor = Color.Black;
            btnCtPer9.Location = new Point(248, 87);
            btnCtPer9.Name = "btnCtPer9";
            btnCtPer9.Size = new Size(24, 19);
            btnCtPer9.TabIndex = 13;
            btnCtPer9.Text = "::";
            btnCtPer9.UseVisualStyleBackColor = true;
            btnCtPer9.Click += new System.EventHandler(this.btnCtPer9_Click);
            // 
            // chk9
            // 
            chk9.AutoSize = true;
            chk9.Location = new Point(428, 88);
            chk9.Name = "chk9";
            chk9.Size = new Size(15, 14);
            chk9.TabIndex = 15;
            chk9.TabStop = false;
            chk9.UseVisualStyleBackColor = true;
            // 
            // label57
            // 
            label57.AutoSize = true;
            label57.Location = new Point(271, 87);
            label57.Name = "label57";
            label57.Size = new Size(24, 17);
            label57.TabIndex = 186;
            label57.Text = "M:";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(429, 232);
            label6.Name = "label6";
            label6.Size = new Size(105, 17);
            label6.TabIndex = 168;
            label6.Text = "Comm Category:";
            // 
            // cmbCommtype
            // 
            cmbCommtype.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCommtype.FormattingEnabled = true;
            cmbCommtype.Location = new Point(535, 229);
            cmbCommtype.Name = "cmbCommtype";
            cmbCommtype.Size = new Size(120, 23);
            cmbCommtype.TabIndex = 44;
            // 
            // label52
            // 
            label52.AutoSize = true;
            label52.Location = new Point(604, 11);
            label52.Name = "label52";
            label52.Size = new Size(78, 17);
            label52.TabIndex = 166;
            label52.Text = "Category:";
            label52.Visible = false;
            // 
            // lblBrand
            // 
            lblBrand.AutoSize = true;
            lblBrand.Location = new Point(486, 203);
            lblBrand.Name = "lblBrand";
            lblBrand.Size = new Size(48, 17);
            lblBrand.TabIndex = 166;
            lblBrand.Text = "Brand:";
            // 
            // txtCategory
            // 
            txtCategory.Location = new Point(670, 8);
            txtCategory.Name = "txtCategory";
            txtCategory.Size = new Size(122, 23);
            txtCategory.TabIndex = 48;
            txtCategory.Visible = false;
            txtCategory.KeyDown += new KeyEventHandler(this.txtCategory_KeyDown);
            // 
            // txtBrandName
            // 
            txtBrandName.Location = new Point(535, 200);
            txtBrandName.Name = "txtBrandName";
            txtBrandName.Size = new Size(120, 24);
            txtBrandName.TabIndex = 43;
            txtBrandName.KeyDown += new KeyEventHandler(this.txtBrandName_KeyDown);
            // 
            // label42
            // 
            label42.AutoSize = true;
            label42.Location = new Point(485, 282);
            label42.Name = "label42";
            label42.Size = new Size(49, 17);
            label42.TabIndex = 165;
            label42.Text = "Comm:";
            // 
            // btnCtPer3
            // 
            btnCtPer3.FlatStyle = FlatStyle.Flat;
            btnCtPer3.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCtPer3.ForeColor = Color.Black;
            btnCtPer3.Location = new Point(248, 62);
            btnCtPer3.Name = "btnCtPer3";
            btnCtPer3.Size = new Size(24, 19);
            btnCtPer3.TabIndex = 9;
            btnCtPer3.Text = "::";
            btnCtPer3.UseVisualStyleBackColor = true;
            btnCtPer3.Click += new System.EventHandler(this.btnCtPer3_Click);
            // 
            // btnCtPer2
            // 
            btnCtPer2.FlatStyle = FlatStyle.Flat;
            btnCtPer2.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCtPer2.ForeColor = Color.Black;
            btnCtPer2.Location = new Point(248, 38);
            btnCtPer2.Name = "btnCtPer2";
            btnCtPer2.Size = new Size(24, 19);
            btnCtPer2.TabIndex = 5;
            btnCtPer2.Text = "::";
            btnCtPer2.UseVisualStyleBackColor = true;
            btnCtPer2.Click += new System.EventHandler(this.btnCtPer2_Click);
            // 
            // btnCtPer1
            // 
            btnCtPer1.FlatStyle = FlatStyle.Flat;
            btnCtPer1.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCtPer1.ForeColor = Color.Black;
            btnCtPer1.Location = new Point(248, 12);
            btnCtPer1.Name = "btnCtPer1";
            btnCtPer1.Size = new Size(24, 19);
            btnCtPer1.TabIndex = 1;
            btnCtPer1.Text = "::";
            btnCtPer1.UseVisualStyleBackColor = true;
            btnCtPer1.Click += new System.EventHandler(this.btnCtPer1_Click);
            // 
            // label48
            // 
            label48.AutoSize = true;
            label48.Location = new Point(659, 120);
            label48.Name = "label48";
            label48.Size = new Size(36, 17);
            label48.TabIndex = 164;
            label48.Text = "IFCS:";
            // 
            // label47
            // 
            label47.AutoSize = true;
            label47.Location = new Point(480, 117);
            label47.Name = "label47";
            label47.Size = new Size(54, 17);
            label47.TabIndex = 163;
            label47.Text = "Branch:";
            // 
            // txtIFCSCode
            // 
            txtIFCSCode.Location = new Point(712, 117);
            txtIFCSCode.Name = "txtIFCSCode";
            txtIFCSCode.Size = new Size(137, 24);
            txtIFCSCode.TabIndex = 39;
            // 
            // txtBranchName
            // 
            txtBranchName.Location = new Point(535, 117);
            txtBranchName.Name = "txtBranchName";
            txtBranchName.Size = new Size(120, 24);
            txtBranchName.TabIndex = 38;
            txtBranchName.KeyDown += new KeyEventHandler(this.txtBranchName_KeyDown);
            // 
            // txtBankName
            // 
            txtBankName.Location = new Point(535, 91);
            txtBankName.Name = "txtBankName";
            txtBankName.Size = new Size(314, 24);
            txtBankName.TabIndex = 37;
            txtBankName.KeyDown += new KeyEventHandler(this.txtBankName_KeyDown);
            // 
            // label46
            // 
            label46.AutoSize = true;
            label46.Location = new Point(455, 92);
            label46.Name = "label46";
            label46.Size = new Size(79, 17);
            label46.TabIndex = 162;
            label46.Text = "Bank Name:";
            // 
            // txtBankAccNum
            // 
            txtBankAccNum.Location = new Point(535, 64);
            txtBankAccNum.Name = "txtBankAccNum";
            txtBankAccNum.Size = new Size(314, 24);
            txtBankAccNum.TabIndex = 36;
            txtBankAccNum.KeyPress += new KeyPressEventHandler(this.txtBankAccNum_KeyPress);
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Location = new Point(449, 68);
            label26.Name = "label26";
            label26.Size = new Size(85, 17);
            label26.TabIndex = 149;
            label26.Text = "Bank A/c No:";
            // 
            // txtprintingadd
            // 
            txtprintingadd.Font = new Font("Calibri", 10F, FontStyle.Bold);
            txtprintingadd.Location = new Point(107, 267);
            txtprintingadd.Multiline = true;
            txtprintingadd.Name = "txtprintingadd";
            txtprintingadd.ScrollBars = ScrollBars.Both;
            txtprintingadd.Size = new Size(314, 68);
            txtprintingadd.TabIndex = 27;
            txtprintingadd.TextChanged += new System.EventHandler(this.txtprintingadd_TextChanged);
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new Point(3, 275);
            label23.Name = "label23";
            label23.Size = new Size(101, 17);
            label23.TabIndex = 148;
            label23.Text = "Printing Adress:";
            label23.Click += new System.EventHandler(this.label23_Click);
            // 
            // chk3
            // 
            chk3.AutoSize = true;
            chk3.Location = new Point(428, 64);
            chk3.Name = "chk3";
            chk3.Size = new Size(15, 14);
            chk3.TabIndex = 11;
            chk3.TabStop = false;
            chk3.UseVisualStyleBackColor = true;
            // 
            // chK2
            // 
            chK2.AutoSize = true;
            chK2.Location = new Point(428, 40);
            chK2.Name = "chK2";
            chK2.Size = new Size(15, 14);
            chK2.TabIndex = 7;
            chK2.TabStop = false;
            chK2.UseVisualStyleBackColor = true;
            // 
            // txtcommPer
            // 
            txtcommPer.Location = new Point(535, 279);
            txtcommPer.Name = "txtcommPer";
            txtcommPer.Size = new Size(120, 24);
            txtcommPer.TabIndex = 46;
            txtcommPer.KeyPress += new KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // txtOfficeNo
            // 
            txtOfficeNo.Location = new Point(308, 336);
            txtOfficeNo.Name = "txtOfficeNo";
            txtOfficeNo.Size = new Size(113, 24);
            txtOfficeNo.TabIndex = 29;
            txtOfficeNo.TextChanged += new System.EventHandler(this.txtOfficeNo_TextChanged);
            // 
            // chk1
            // 
            chk1.AutoSize = true;
            chk1.Location = new Point(428, 16);
            chk1.Name = "chk1";
            chk1.Size = new Size(15, 14);
            chk1.TabIndex = 3;
            chk1.TabStop = false;
            chk1.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(34, 337);
            label16.Name = "label16";
            label16.Size = new Size(70, 17);
            label16.TabIndex = 15;
            label16.Text = "Phone(M):";
            // 
            // txtCtMob3
            // 
            txtCtMob3.Location = new Point(292, 60);
            txtCtMob3.Name = "txtCtMob3";
            txtCtMob3.Size = new Size(130, 24);
            txtCtMob3.TabIndex = 10;
            txtCtMob3.KeyPress += new KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtMobileNo
            // 
            txtMobileNo.Location = new Point(107, 336);
            txtMobileNo.Name = "txtMobileNo";
            txtMobileNo.Size = new Size(113, 24);
            txtMobileNo.TabIndex = 28;
            txtMobileNo.TextChanged += new System.EventHandler(this.txtMobileNo_TextChanged);
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new Point(235, 339);
            label24.Name = "label24";
            label24.Size = new Size(67, 17);
            label24.TabIndex = 34;
            label24.Text = "Phone(O):";
            label24.Click += new System.EventHandler(this.label24_Click);
            // 
            // txtCtMob2
            // 
            txtCtMob2.Location = new Point(292, 35);
            txtCtMob2.Name = "txtCtMob2";
            txtCtMob2.Size = new Size(130, 24);
            txtCtMob2.TabIndex = 6;
            txtCtMob2.KeyPress += new KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtMob1
            // 
            txtCtMob1.Location = new Point(292, 10);
            txtCtMob1.Name = "txtCtMob1";
            txtCtMob1.Size = new Size(130, 24);
            txtCtMob1.TabIndex = 2;
            txtCtMob1.KeyPress += new KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // label41
            // 
            label41.AutoSize = true;
            label41.Location = new Point(271, 38);
            label41.Name = "label41";
            label41.Size = new Size(24, 17);
            label41.TabIndex = 5;
            label41.Text = "M:";
            // 
            // label40
            // 
            label40.AutoSize = true;
            label40.Location = new Point(271, 61);
            label40.Name = "label40";
            label40.Size = new Size(24, 17);
            label40.TabIndex = 135;
            label40.Text = "M:";
            // 
            // label39
            // 
            label39.AutoSize = true;
            label39.Location = new Point(271, 13);
            label39.Name = "label39";
            label39.Size = new Size(24, 17);
            label39.TabIndex = 2;
            label39.Text = "M:";
            // 
            // txtCtPerson3
            // 
            txtCtPerson3.Location = new Point(108, 60);
            txtCtPerson3.Name = "txtCtPerson3";
            txtCtPerson3.Size = new Size(139, 24);
            txtCtPerson3.TabIndex = 8;
            txtCtPerson3.TextChanged += new System.EventHandler(this.txtCtPerson3_TextChanged);
            // 
            // txtTransport
            // 
            txtTransport.Location = new Point(623, 5);
            txtTransport.Multiline = true;
            txtTransport.Name = "txtTransport";
            txtTransport.Size = new Size(315, 23);
            txtTransport.TabIndex = 22;
            txtTransport.WordWrap = false;
            txtTransport.KeyDown += new KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // txtState
            // 
            txtState.Location = new Point(107, 243);
            txtState.Multiline = true;
            txtState.Name = "txtState";
            txtState.Size = new Size(314, 23);
            txtState.TabIndex = 26;
            txtState.TextChanged += new System.EventHandler(this.txtState_TextChanged);
            txtState.KeyDown += new KeyEventHandler(this.txtState_KeyDown);
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.Location = new Point(461, 171);
            label37.Name = "label37";
            label37.Size = new Size(73, 17);
            label37.TabIndex = 122;
            label37.Text = "MainParty:";
            // 
            // txtArea
            // 
            txtArea.Location = new Point(106, 191);
            txtArea.Multiline = true;
            txtArea.Name = "txtArea";
            txtArea.Size = new Size(314, 23);
            txtArea.TabIndex = 23;
            txtArea.TextChanged += new System.EventHandler(this.txtArea_TextChanged);
            txtArea.KeyDown += new KeyEventHandler(this.txtArea_KeyDown);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(491, 145);
            label4.Name = "label4";
            label4.Size = new Size(43, 17);
            label4.TabIndex = 121;
            label4.Text = "Party:";
            // 
            // txtCity
            // 
            txtCity.Location = new Point(107, 217);
            txtCity.Multiline = true;
            txtCity.Name = "txtCity";
            txtCity.Size = new Size(187, 23);
            txtCity.TabIndex = 24;
            txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            txtCity.KeyDown += new KeyEventHandler(this.txtCity_KeyDown);
            // 
            // cmboIsparty
            // 
            cmboIsparty.DropDownStyle = ComboBoxStyle.DropDownList;
            cmboIsparty.FormattingEnabled = true;
            cmboIsparty.Items.AddRange(new object[] {
            "Y",
            "N"});
            cmboIsparty.Location = new Point(535, 145);
            cmboIsparty.Name = "cmboIsparty";
            cmboIsparty.Size = new Size(314, 23);
            cmboIsparty.TabIndex = 41;
            cmboIsparty.SelectedIndexChanged += new System.EventHandler(this.cmboIsparty_SelectedIndexChanged);
            // 
            // txtEmail
            // 
            txtEmail.Location = new Point(535, 39);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(314, 24);
            txtEmail.TabIndex = 32;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(491, 42);
            label18.Name = "label18";
            label18.Size = new Size(43, 17);
            label18.TabIndex = 68;
            label18.Text = "Email:";
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Location = new Point(61, 243);
            label36.Name = "label36";
            label36.Size = new Size(43, 17);
            label36.TabIndex = 65;
            label36.Text = "State:";
            // 
            // txtPinCode
            // 
            txtPinCode.Location = new Point(336, 245);
            txtPinCode.Name = "txtPinCode";
            txtPinCode.Size = new Size(85, 24);
            txtPinCode.TabIndex = 25;
            txtPinCode.TextChanged += new System.EventHandler(this.txtPinCode_TextChanged);
            txtPinCode.KeyPress += new KeyPressEventHandler(this.txtPinCode_KeyPress);
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Location = new Point(300, 217);
            label35.Name = "label35";
            label35.Size = new Size(30, 17);
            label35.TabIndex = 63;
            label35.Text = "Pin:";
            label35.Click += new System.EventHandler(this.label35_Click);
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Location = new Point(70, 217);
            label34.Name = "label34";
            label34.Size = new Size(34, 17);
            label34.TabIndex = 61;
            label34.Text = "City:";
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Location = new Point(596, 13);
            label29.Name = "label29";
            label29.Size = new Size(84, 17);
            label29.TabIndex = 57;
            label29.Text = "Transport:";
            label29.Visible = false;
            // 
            // cmbAllvouchers
            // 
            cmbAllvouchers.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAllvouchers.FormattingEnabled = true;
            cmbAllvouchers.Items.AddRange(new object[] {
            "Y",
            "N"});
            cmbAllvouchers.Location = new Point(741, 5);
            cmbAllvouchers.Name = "cmbAllvouchers";
            cmbAllvouchers.Size = new Size(122, 24);
            cmbAllvouchers.TabIndex = 43;
            cmbAllvouchers.Visible = false;
            cmbAllvouchers.Leave += new System.EventHandler(this.cmbAllvouchers_Leave);
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Location = new Point(643, 8);
            label32.Name = "label32";
            label32.Size = new Size(116, 17);
            label32.TabIndex = 50;
            label32.Text = "Show Voucher:";
            label32.Visible = false;
            label32.Click += new System.EventHandler(this.label32_Click);
            // 
            // txtFax
            // 
            txtFax.Location = new Point(730, 12);
            txtFax.Name = "txtFax";
            txtFax.Size = new Size(120, 24);
            txtFax.TabIndex = 31;
            txtFax.Visible = false;
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Location = new Point(681, 16);
            label27.Name = "label27";
            label27.Size = new Size(31, 17);
            label27.TabIndex = 41;
            label27.Text = "Fax:";
            label27.Visible = false;
            // 
            // txtResidenceNo
            // 
            txtResidenceNo.Location = new Point(535, 12);
            txtResidenceNo.Name = "txtResidenceNo";
            txtResidenceNo.Size = new Size(120, 24);
            txtResidenceNo.TabIndex = 30;
            txtResidenceNo.Visible = false;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new Point(468, 16);
            label17.Name = "label17";
            label17.Size = new Size(66, 17);
            label17.TabIndex = 38;
            label17.Text = "Phone(R):";
            label17.Visible = false;
            // 
            // txtCSTNo
            // 
            txtCSTNo.Location = new Point(66, 6);
            txtCSTNo.Name = "txtCSTNo";
            txtCSTNo.Size = new Size(124, 23);
            txtCSTNo.TabIndex = 34;
            txtCSTNo.Visible = false;
            // 
            // txtTINNo
            // 
            txtTINNo.Location = new Point(243, 6);
            txtTINNo.Name = "txtTINNo";
            txtTINNo.Size = new Size(137, 23);
            txtTINNo.TabIndex = 35;
            txtTINNo.Visible = false;
            txtTINNo.TextChanged += new System.EventHandler(this.txtTINNo_TextChanged);
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new Point(12, 8);
            label21.Name = "label21";
            label21.Size = new Size(68, 17);
            label21.TabIndex = 24;
            label21.Text = "CST No:";
            label21.Visible = false;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new Point(190, 9);
            label20.Name = "label20";
            label20.Size = new Size(63, 17);
            label20.TabIndex = 23;
            label20.Text = "TIN No:";
            label20.Visible = false;
            // 
            // txtAddress3
            // 
            txtAddress3.Location = new Point(107, 164);
            txtAddress3.Name = "txtAddress3";
            txtAddress3.Size = new Size(314, 24);
            txtAddress3.TabIndex = 22;
            txtAddress3.TextChanged += new System.EventHandler(this.txtAddress3_TextChanged);
            // 
            // txtAddress2
            // 
            txtAddress2.Location = new Point(107, 138);
            txtAddress2.Name = "txtAddress2";
            txtAddress2.Size = new Size(314, 24);
            txtAddress2.TabIndex = 21;
            txtAddress2.TextChanged += new System.EventHandler(this.txtAddress2_TextChanged);
            txtAddress2.KeyDown += new KeyEventHandler(this.txtAddress2_KeyDown);
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(65, 191);
            label15.Name = "label15";
            label15.Size = new Size(39, 17);
            label15.TabIndex = 14;
            label15.Text = "Area:";
            label15.Click += new System.EventHandler(this.label15_Click);
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(37, 167);
            label14.Name = "label14";
            label14.Size = new Size(67, 17);
            label14.TabIndex = 13;
            label14.Text = "Address3:";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(37, 141);
            label13.Name = "label13";
            label13.Size = new Size(67, 17);
            label13.TabIndex = 12;
            label13.Text = "Address2:";
            // 
            // txtAddress1
            // 
            txtAddress1.Location = new Point(107, 111);
            txtAddress1.Name = "txtAddress1";
            txtAddress1.Size = new Size(314, 24);
            txtAddress1.TabIndex = 20;
            txtAddress1.TextChanged += new System.EventHandler(this.txtAddress1_TextChanged);
            // 
            // txtCtPerson2
            // 
            txtCtPerson2.Location = new Point(108, 36);
            txtCtPerson2.Name = "txtCtPerson2";
            txtCtPerson2.Size = new Size(139, 24);
            txtCtPerson2.TabIndex = 4;
            txtCtPerson2.TextChanged += new System.EventHandler(this.txtCtPerson2_TextChanged);
            // 
            // txtCtPerson1
            // 
            txtCtPerson1.Location = new Point(108, 11);
            txtCtPerson1.Name = "txtCtPerson1";
            txtCtPerson1.Size = new Size(139, 24);
            txtCtPerson1.TabIndex = 0;
            txtCtPerson1.TextChanged += new System.EventHandler(this.txtCtPerson1_TextChanged);
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(37, 114);
            label12.Name = "label12";
            label12.Size = new Size(67, 17);
            label12.TabIndex = 3;
            label12.Text = "Address1:";
            // 
            // chkUpdateAgent
            // 
            chkUpdateAgent.AutoSize = true;
            chkUpdateAgent.Location = new Point(554, 143);
            chkUpdateAgent.Name = "chkUpdateAgent";
            chkUpdateAgent.Size = new Size(183, 21);
            chkUpdateAgent.TabIndex = 10;
            chkUpdateAgent.Text = "Update Agent In reference";
            chkUpdateAgent.UseVisualStyleBackColor = true;
            // 
            // lblTDSPer
            // 
            lblTDSPer.AutoSize = true;
            lblTDSPer.Location = new Point(7, 203);
            lblTDSPer.Name = "lblTDSPer";
            lblTDSPer.Size = new Size(60, 17);
            lblTDSPer.TabIndex = 126;
            lblTDSPer.Text = "TDS PER:";
            lblTDSPer.Visible = false;
            // 
            // txtTdsPer
            // 
            txtTdsPer.Location = new Point(10, 223);
            txtTdsPer.Name = "txtTdsPer";
            txtTdsPer.Size = new Size(52, 24);
            txtTdsPer.TabIndex = 36;
            txtTdsPer.Visible = false;
            txtTdsPer.KeyPress += new KeyPressEventHandler(this.txtTdsPer_KeyPress);
            // 
            // btnAdd2
            // 
            btnAdd2.Location = new Point(1007, 288);
            btnAdd2.Name = "btnAdd2";
            btnAdd2.Size = new Size(31, 27);
            btnAdd2.TabIndex = 123;
            btnAdd2.Text = "::";
            btnAdd2.UseVisualStyleBackColor = true;
            btnAdd2.Visible = false;
            // 
            // cmbCommOn
            // 
            cmbCommOn.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCommOn.FormattingEnabled = true;
            cmbCommOn.Items.AddRange(new object[] {
            "Y",
            "N"});
            cmbCommOn.Location = new Point(535, 255);
            cmbCommOn.Name = "cmbCommOn";
            cmbCommOn.Size = new Size(120, 23);
            cmbCommOn.TabIndex = 45;
            // 
            // label43
            // 
            label43.AutoSize = true;
            label43.Location = new Point(465, 258);
            label43.Name = "label43";
            label43.Size = new Size(69, 17);
            label43.TabIndex = 245;
            label43.Text = "Comm On:";
            // 
            // alstSupplierAgent
            // 
            alstSupplierAgent.Font = new Font("Calibri", 10F, FontStyle.Bold);
            alstSupplierAgent.Location = new Point(43, 1);
            alstSupplierAgent.Name = "alstSupplierAgent";
            alstSupplierAgent.SelId = 0;
            alstSupplierAgent.SelText = "";
            alstSupplierAgent.SelText2 = "";
            alstSupplierAgent.ShowDefault = false;
            alstSupplierAgent.Size = new Size(314, 28);
            alstSupplierAgent.TabIndex = 40;
            alstSupplierAgent.Visible = false;
            alstSupplierAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstSupplierAgent_ShowList);
            // 
            // alstState
            // 
            alstState.Location = new Point(757, 12);
            alstState.Name = "alstState";
            alstState.SelId = 0;
            alstState.SelText = "";
            alstState.Size = new Size(183, 23);
            alstState.TabIndex = 11;
            alstState.SelIndexChanged += new TeldeRia.TeldeRia.SelItemListHandler(this.alstState_SelIndexChanged);
            alstState.ShowList += new TeldeRia.TeldeRia.ShowListHandler(this.alstState_ShowList);
            // 
            // alstTransport
            // 
            alstTransport.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Bold, GraphicsUnit.Point, 0);
            alstTransport.Location = new Point(667, 6);
            alstTransport.Name = "alstTransport";
            alstTransport.SelId = 0;
            alstTransport.SelText = "";
            alstTransport.SelText2 = "";
            alstTransport.ShowDefault = false;
            alstTransport.Size = new Size(314, 23);
            alstTransport.TabIndex = 33;
            alstTransport.Visible = false;
            alstTransport.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstTransport_ShowList);
            // 
            // alstParty
            // 
            alstParty.Font = new Font("Calibri", 10F, FontStyle.Bold);
            alstParty.Location = new Point(535, 169);
            alstParty.Margin = new Padding(5);
            alstParty.Name = "alstParty";
            alstParty.SelId = 0;
            alstParty.SelText = "";
            alstParty.SelText2 = "";
            alstParty.ShowDefault = false;
            alstParty.Size = new Size(314, 28);
            alstParty.TabIndex = 42;
            alstParty.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstParty_ShowList);
            // 
            // frmSupplierWELNEFENNew
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new Size(1019, 672);
            Controls.Add(gbMain);
            Controls.Add(btnAdd2);
            KeyPreview = true;
            Name = "frmSupplierWELNEFENNew";
            Text = " ";
            WindowState = FormWindowState.Maximized;
            Load += new System.EventHandler(this.frmSupplierWELNEFENNew_Load);
            Activated += new System.EventHandler(this.frmSupplierWELNEFENNew_Activated);
            FormClosed += new FormClosedEventHandler(this.frmSupplierWELNEFENNew_FormClosed);
            KeyPress += new KeyPressEventHandler(this.frmSupplierWELNEFENNew_KeyPress);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            gbMain.ResumeLayout(false);
            pnlFooter.ResumeLayout(false);
            pnlFooter.PerformLayout();
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            gbWork.ResumeLayout(false);
            gbWork.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cmbSign;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbUnderGrp;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button btnOpening;
        private System.Windows.Forms.TextBox txtopeningBal;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.TextBox txtAccountCode;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.CheckBox chkOppBalance;
        private System.Windows.Forms.TextBox txtDebit;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCredit;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPymtTerms;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtDifference;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cmbTDSType;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtCtPerson4;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtAadharNo;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtIncomeTax;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtCtPerson10;
        private System.Windows.Forms.TextBox txtCtMob10;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.CheckBox chk10;
        private System.Windows.Forms.Button btnCtPer10;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.ComboBox cmbMSME;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.TextBox txtMSMEno;
        private System.Windows.Forms.Button btnCustDetail;
        private System.Windows.Forms.CheckBox chkBlackListedCust;
        private System.Windows.Forms.CheckBox chkIsIGST;
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.TextBox txtcgstNo;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtWhatsappNo;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.TextBox txtCtMob9;
        private System.Windows.Forms.TextBox txtCtPerson9;
        private System.Windows.Forms.Button btnCtPer9;
        private System.Windows.Forms.CheckBox chk9;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbCommtype;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label lblBrand;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.TextBox txtBrandName;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Button btnCtPer3;
        private System.Windows.Forms.Button btnCtPer2;
        private System.Windows.Forms.Button btnCtPer1;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtIFCSCode;
        private System.Windows.Forms.TextBox txtBranchName;
        private System.Windows.Forms.TextBox txtBankName;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtBankAccNum;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtprintingadd;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.CheckBox chk3;
        private System.Windows.Forms.CheckBox chK2;
        private System.Windows.Forms.TextBox txtcommPer;
        private System.Windows.Forms.TextBox txtOfficeNo;
        private System.Windows.Forms.CheckBox chk1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtCtMob3;
        private System.Windows.Forms.TextBox txtMobileNo;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtCtMob2;
        private System.Windows.Forms.TextBox txtCtMob1;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtCtPerson3;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtArea;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.ComboBox cmboIsparty;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtPinCode;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cmbAllvouchers;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtResidenceNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtCSTNo;
        private System.Windows.Forms.TextBox txtTINNo;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtAddress3;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtAddress1;
        private System.Windows.Forms.TextBox txtCtPerson2;
        private System.Windows.Forms.TextBox txtCtPerson1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox chkUpdateAgent;
        private System.Windows.Forms.Label lblTDSPer;
        private System.Windows.Forms.TextBox txtTdsPer;
        private System.Windows.Forms.Button btnAdd2;
        private System.Windows.Forms.ComboBox cmbCommOn;
        private System.Windows.Forms.Label label43;
        private ObbeNix.ObbeNix alstSupplierAgent;
        private TeldeRia.TeldeRia alstState;
        private ObbeNix.ObbeNix alstTransport;
        private ObbeNix.ObbeNix alstParty;
    }
}
