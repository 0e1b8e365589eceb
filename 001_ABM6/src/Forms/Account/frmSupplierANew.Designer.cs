namespace ABM_6.Forms.Account
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;

    public partial class frmSupplierANew
    {
        private void InitializeComponent()
        {
            cmbSign = new System.Windows.Forms.ComboBox();
            txtRemarks = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            cmbUnderGrp = new System.Windows.Forms.ComboBox();
            label31 = new System.Windows.Forms.Label();
            btnOpening = new System.Windows.Forms.Button();
            lblRemarks = new System.Windows.Forms.Label();
            txtopeningBal = new System.Windows.Forms.TextBox();
            txtDisplayName = new System.Windows.Forms.TextBox();
            txtAccountCode = new System.Windows.Forms.TextBox();
            txtAccountName = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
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
            pnlHeader = new System.Windows.Forms.Panel();
            lblHeader = new System.Windows.Forms.Label();
            txtDiscount = new System.Windows.Forms.TextBox();
            label33 = new System.Windows.Forms.Label();
            gbWork = new System.Windows.Forms.GroupBox();
            cmbMSME = new System.Windows.Forms.ComboBox();
            label93 = new System.Windows.Forms.Label();
            txtMSMEno = new System.Windows.Forms.TextBox();
            btnCustDetail = new System.Windows.Forms.Button();
            chkBlackListedCust = new System.Windows.Forms.CheckBox();
            chkIsIGST = new System.Windows.Forms.CheckBox();
            txtId = new System.Windows.Forms.TextBox();
            label60 = new System.Windows.Forms.Label();
            label67 = new System.Windows.Forms.Label();
            cmbRegisterd = new System.Windows.Forms.ComboBox();
            txtAadharNo = new System.Windows.Forms.TextBox();
            txtGStateCode = new System.Windows.Forms.TextBox();
            txtIncomeTax = new System.Windows.Forms.TextBox();
            label66 = new System.Windows.Forms.Label();
            alstState = new TeldeRia.TeldeRia();
            label63 = new System.Windows.Forms.Label();
            txtcgstNo = new System.Windows.Forms.TextBox();
            label25 = new System.Windows.Forms.Label();
            groupBox4 = new System.Windows.Forms.GroupBox();
            txtCtMob10 = new System.Windows.Forms.TextBox();
            txtCtMob9 = new System.Windows.Forms.TextBox();
            txtCtPerson9 = new System.Windows.Forms.TextBox();
            txtCtPerson10 = new System.Windows.Forms.TextBox();
            btnCtPer10 = new System.Windows.Forms.Button();
            chk10 = new System.Windows.Forms.CheckBox();
            label55 = new System.Windows.Forms.Label();
            label56 = new System.Windows.Forms.Label();
            btnCtPer9 = new System.Windows.Forms.Button();
            chk9 = new System.Windows.Forms.CheckBox();
            label57 = new System.Windows.Forms.Label();
            label58 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            cmbCommtype = new System.Windows.Forms.ComboBox();
            label52 = new System.Windows.Forms.Label();
            lblBrand = new System.Windows.Forms.Label();
            txtCategory = new System.Windows.Forms.TextBox();
            txtBrandName = new System.Windows.Forms.TextBox();
            label51 = new System.Windows.Forms.Label();
            label42 = new System.Windows.Forms.Label();
            txtCtPerson4 = new System.Windows.Forms.TextBox();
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
            alstTransport = new ObbeNix.ObbeNix();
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
            label38 = new System.Windows.Forms.Label();
            txtCtPerson3 = new System.Windows.Forms.TextBox();
            txtTransport = new System.Windows.Forms.TextBox();
            txtState = new System.Windows.Forms.TextBox();
            label37 = new System.Windows.Forms.Label();
            txtArea = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            alstParty = new ObbeNix.ObbeNix();
            txtCity = new System.Windows.Forms.TextBox();
            cmboIsparty = new System.Windows.Forms.ComboBox();
            alstSupplierAgent = new ObbeNix.ObbeNix();
            txtEmail = new System.Windows.Forms.TextBox();
            label18 = new System.Windows.Forms.Label();
            label36 = new System.Windows.Forms.Label();
            txtPinCode = new System.Windows.Forms.TextBox();
            label35 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            label29 = new System.Windows.Forms.Label();
            cmbAllvouchers = new System.Windows.Forms.ComboBox();
            label32 = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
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
            label11 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            chkUpdateAgent = new System.Windows.Forms.CheckBox();
            lblTDSPer = new System.Windows.Forms.Label();
            txtTdsPer = new System.Windows.Forms.TextBox();
            btnAdd2 = new System.Windows.Forms.Button();
            txtWhatsappNo = new System.Windows.Forms.TextBox();
            label91 = new System.Windows.Forms.Label();
            groupBox2.SuspendLayout();
            gbMain.SuspendLayout();
            pnlFooter.SuspendLayout();
            pnlHeader.SuspendLayout();
            gbWork.SuspendLayout();
            groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbSign
            // 
            this.cmbSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSign.FormattingEnabled = true;
            this.cmbSign.Items.AddRange(new object[] {
            "C",
            "D"});
            this.cmbSign.Location = new System.Drawing.Point(225, 108);
            this.cmbSign.Name = "cmbSign";
            this.cmbSign.Size = new System.Drawing.Size(53, 23);
            this.cmbSign.TabIndex = 5;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(119, 133);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(235, 24);
            this.txtRemarks.TabIndex = 8;
            this.txtRemarks.Leave += new System.EventHandler(this.txtRemarks_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(11, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 17);
            this.label7.TabIndex = 13;
            this.label7.Text = "Dr.:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbUnderGrp);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.btnOpening);
            this.groupBox2.Controls.Add(this.cmbSign);
            this.groupBox2.Controls.Add(this.txtRemarks);
            this.groupBox2.Controls.Add(this.lblRemarks);
            this.groupBox2.Controls.Add(this.txtopeningBal);
            this.groupBox2.Controls.Add(this.txtDisplayName);
            this.groupBox2.Controls.Add(this.txtAccountCode);
            this.groupBox2.Controls.Add(this.txtAccountName);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.groupBox2.ForeColor = System.Drawing.Color.Purple;
            this.groupBox2.Location = new System.Drawing.Point(193, 9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(358, 159);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // cmbUnderGrp
            // 
            this.cmbUnderGrp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnderGrp.FormattingEnabled = true;
            this.cmbUnderGrp.Location = new System.Drawing.Point(120, 83);
            this.cmbUnderGrp.Name = "cmbUnderGrp";
            this.cmbUnderGrp.Size = new System.Drawing.Size(234, 23);
            this.cmbUnderGrp.TabIndex = 3;
            this.cmbUnderGrp.SelectedIndexChanged += new System.EventHandler(this.cmbUnderGrp_SelectedIndexChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(27, 86);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(90, 17);
            this.label31.TabIndex = 7;
            this.label31.Text = "Under Group:";
            // 
            // btnOpening
            // 
            this.btnOpening.Enabled = false;
            this.btnOpening.Location = new System.Drawing.Point(281, 108);
            this.btnOpening.Name = "btnOpening";
            this.btnOpening.Size = new System.Drawing.Size(73, 24);
            this.btnOpening.TabIndex = 6;
            this.btnOpening.Text = "::";
            this.btnOpening.UseVisualStyleBackColor = true;
            this.btnOpening.Click += new System.EventHandler(this.btnOpening_Click);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(46, 137);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(71, 17);
            this.lblRemarks.TabIndex = 7;
            this.lblRemarks.Text = "Reference:";
            // 
            // txtopeningBal
            // 
            this.txtopeningBal.Location = new System.Drawing.Point(120, 108);
            this.txtopeningBal.Name = "txtopeningBal";
            this.txtopeningBal.Size = new System.Drawing.Size(103, 24);
            this.txtopeningBal.TabIndex = 4;
            this.txtopeningBal.Text = "0.00";
            this.txtopeningBal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtopeningBal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtopeningBal_KeyPress);
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Location = new System.Drawing.Point(120, 59);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(234, 24);
            this.txtDisplayName.TabIndex = 2;
            this.txtDisplayName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayName_KeyPress);
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.Location = new System.Drawing.Point(120, 35);
            this.txtAccountCode.Name = "txtAccountCode";
            this.txtAccountCode.Size = new System.Drawing.Size(234, 24);
            this.txtAccountCode.TabIndex = 1;
            this.txtAccountCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccountCode_KeyPress);
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new System.Drawing.Point(120, 11);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(234, 24);
            this.txtAccountName.TabIndex = 0;
            this.txtAccountName.TextChanged += new System.EventHandler(this.txtAccountName_TextChanged);
            this.txtAccountName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccountName_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 109);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 17);
            this.label5.TabIndex = 3;
            this.label5.Text = "Opening Balance:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Display Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Spplier Code:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Supplier Name:";
            // 
            // chkOppBalance
            // 
            this.chkOppBalance.AutoSize = true;
            this.chkOppBalance.Location = new System.Drawing.Point(553, 119);
            this.chkOppBalance.Name = "chkOppBalance";
            this.chkOppBalance.Size = new System.Drawing.Size(126, 21);
            this.chkOppBalance.TabIndex = 9;
            this.chkOppBalance.Text = "Opening Balance";
            this.chkOppBalance.UseVisualStyleBackColor = true;
            this.chkOppBalance.CheckedChanged += new System.EventHandler(this.chkOppBalance_CheckedChanged);
            // 
            // txtDebit
            // 
            this.txtDebit.Location = new System.Drawing.Point(44, 62);
            this.txtDebit.Name = "txtDebit";
            this.txtDebit.ReadOnly = true;
            this.txtDebit.Size = new System.Drawing.Size(147, 24);
            this.txtDebit.TabIndex = 3;
            this.txtDebit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 115);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 17);
            this.label9.TabIndex = 17;
            this.label9.Text = "Diff.:";
            // 
            // txtCredit
            // 
            this.txtCredit.Location = new System.Drawing.Point(44, 87);
            this.txtCredit.Name = "txtCredit";
            this.txtCredit.ReadOnly = true;
            this.txtCredit.Size = new System.Drawing.Size(147, 24);
            this.txtCredit.TabIndex = 4;
            this.txtCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(13, 90);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(27, 17);
            this.label8.TabIndex = 15;
            this.label8.Text = "Cr.:";
            // 
            // txtPymtTerms
            // 
            this.txtPymtTerms.Location = new System.Drawing.Point(816, 0);
            this.txtPymtTerms.Name = "txtPymtTerms";
            this.txtPymtTerms.Size = new System.Drawing.Size(123, 23);
            this.txtPymtTerms.TabIndex = 22;
            this.txtPymtTerms.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPymtTerms_KeyPress);
            this.txtPymtTerms.Visible = false;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(707, 23);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(98, 17);
            this.label28.TabIndex = 44;
            this.label28.Text = "Pymt Terms:";
            this.label28.Visible = false;
            // 
            // txtDifference
            // 
            this.txtDifference.Location = new System.Drawing.Point(44, 112);
            this.txtDifference.Name = "txtDifference";
            this.txtDifference.ReadOnly = true;
            this.txtDifference.Size = new System.Drawing.Size(147, 24);
            this.txtDifference.TabIndex = 5;
            this.txtDifference.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gbMain
            // 
            this.gbMain.BackColor = System.Drawing.SystemColors.Control;
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbMain.ForeColor = System.Drawing.Color.Purple;
            this.gbMain.Location = new System.Drawing.Point(1, -6);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 3;
            this.gbMain.TabStop = false;
            this.gbMain.Enter += new System.EventHandler(this.gbMain_Enter);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.label22);
            this.pnlFooter.Controls.Add(this.cmbTDSType);
            this.pnlFooter.Controls.Add(this.label19);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(482, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(382, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 24);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(695, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(62, 17);
            this.label22.TabIndex = 137;
            this.label22.Text = "Com %:";
            this.label22.Visible = false;
            this.label22.Click += new System.EventHandler(this.label22_Click);
            // 
            // cmbTDSType
            // 
            this.cmbTDSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTDSType.FormattingEnabled = true;
            this.cmbTDSType.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmbTDSType.Location = new System.Drawing.Point(826, 13);
            this.cmbTDSType.Name = "cmbTDSType";
            this.cmbTDSType.Size = new System.Drawing.Size(132, 24);
            this.cmbTDSType.TabIndex = 35;
            this.cmbTDSType.Visible = false;
            this.cmbTDSType.SelectedIndexChanged += new System.EventHandler(this.cmbTDSType_SelectedIndexChanged_1);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(766, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(44, 17);
            this.label19.TabIndex = 139;
            this.label19.Text = "TDS:";
            this.label19.Visible = false;
            this.label19.Click += new System.EventHandler(this.label19_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.txtPymtTerms);
            this.pnlHeader.Controls.Add(this.label28);
            this.pnlHeader.Controls.Add(this.txtDiscount);
            this.pnlHeader.Controls.Add(this.label33);
            this.pnlHeader.Location = new System.Drawing.Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 45;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(414, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "SUPPLIER NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDiscount
            // 
            this.txtDiscount.Location = new System.Drawing.Point(755, 0);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(81, 23);
            this.txtDiscount.TabIndex = 21;
            this.txtDiscount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscount_KeyPress);
            this.txtDiscount.Visible = false;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(520, 21);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(94, 17);
            this.label33.TabIndex = 166;
            this.label33.Text = "Discount% :";
            this.label33.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.cmbMSME);
            this.gbWork.Controls.Add(this.label93);
            this.gbWork.Controls.Add(this.txtMSMEno);
            this.gbWork.Controls.Add(this.btnCustDetail);
            this.gbWork.Controls.Add(this.chkBlackListedCust);
            this.gbWork.Controls.Add(this.chkIsIGST);
            this.gbWork.Controls.Add(this.txtId);
            this.gbWork.Controls.Add(this.label60);
            this.gbWork.Controls.Add(this.chkOppBalance);
            this.gbWork.Controls.Add(this.label67);
            this.gbWork.Controls.Add(this.cmbRegisterd);
            this.gbWork.Controls.Add(this.txtAadharNo);
            this.gbWork.Controls.Add(this.txtGStateCode);
            this.gbWork.Controls.Add(this.txtIncomeTax);
            this.gbWork.Controls.Add(this.label66);
            this.gbWork.Controls.Add(this.alstState);
            this.gbWork.Controls.Add(this.label63);
            this.gbWork.Controls.Add(this.txtcgstNo);
            this.gbWork.Controls.Add(this.label25);
            this.gbWork.Controls.Add(this.groupBox4);
            this.gbWork.Controls.Add(this.chkUpdateAgent);
            this.gbWork.Controls.Add(this.txtDifference);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.txtCredit);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.txtDebit);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.groupBox2);
            this.gbWork.Controls.Add(this.lblTDSPer);
            this.gbWork.Controls.Add(this.txtTdsPer);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 563);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // cmbMSME
            // 
            this.cmbMSME.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMSME.FormattingEnabled = true;
            this.cmbMSME.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmbMSME.Location = new System.Drawing.Point(943, 65);
            this.cmbMSME.Name = "cmbMSME";
            this.cmbMSME.Size = new System.Drawing.Size(44, 23);
            this.cmbMSME.TabIndex = 242;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(685, 69);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(70, 17);
            this.label93.TabIndex = 243;
            this.label93.Text = "MSME No:";
            // 
            // txtMSMEno
            // 
            this.txtMSMEno.Location = new System.Drawing.Point(758, 65);
            this.txtMSMEno.Name = "txtMSMEno";
            this.txtMSMEno.Size = new System.Drawing.Size(183, 24);
            this.txtMSMEno.TabIndex = 241;
            // 
            // btnCustDetail
            // 
            this.btnCustDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCustDetail.Location = new System.Drawing.Point(943, 38);
            this.btnCustDetail.Name = "btnCustDetail";
            this.btnCustDetail.Size = new System.Drawing.Size(40, 25);
            this.btnCustDetail.TabIndex = 124;
            this.btnCustDetail.Text = "Get";
            this.btnCustDetail.UseVisualStyleBackColor = true;
            this.btnCustDetail.Click += new System.EventHandler(this.btnCustDetail_Click);
            // 
            // chkBlackListedCust
            // 
            this.chkBlackListedCust.AutoSize = true;
            this.chkBlackListedCust.Location = new System.Drawing.Point(45, 146);
            this.chkBlackListedCust.Name = "chkBlackListedCust";
            this.chkBlackListedCust.Size = new System.Drawing.Size(125, 21);
            this.chkBlackListedCust.TabIndex = 124;
            this.chkBlackListedCust.Text = "Add To Black List";
            this.chkBlackListedCust.UseVisualStyleBackColor = true;
            // 
            // chkIsIGST
            // 
            this.chkIsIGST.AutoSize = true;
            this.chkIsIGST.Location = new System.Drawing.Point(908, 121);
            this.chkIsIGST.Name = "chkIsIGST";
            this.chkIsIGST.Size = new System.Drawing.Size(96, 21);
            this.chkIsIGST.TabIndex = 16;
            this.chkIsIGST.Text = "Export IGST";
            this.chkIsIGST.UseVisualStyleBackColor = true;

            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(31, 17);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(139, 24);
            this.txtId.TabIndex = 18;
            this.txtId.TabStop = false;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label60.Location = new System.Drawing.Point(684, 123);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(70, 17);
            this.label60.TabIndex = 223;
            this.label60.Text = "GST Type :";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(679, 96);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(75, 17);
            this.label67.TabIndex = 235;
            this.label67.Text = "Aadhar No:";
            // 
            // cmbRegisterd
            // 
            this.cmbRegisterd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegisterd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbRegisterd.FormattingEnabled = true;
            this.cmbRegisterd.Location = new System.Drawing.Point(757, 120);
            this.cmbRegisterd.Name = "cmbRegisterd";
            this.cmbRegisterd.Size = new System.Drawing.Size(145, 23);
            this.cmbRegisterd.TabIndex = 15;
            // 
            // txtAadharNo
            // 
            this.txtAadharNo.Location = new System.Drawing.Point(757, 92);
            this.txtAadharNo.Name = "txtAadharNo";
            this.txtAadharNo.Size = new System.Drawing.Size(129, 24);
            this.txtAadharNo.TabIndex = 14;
            // 
            // txtGStateCode
            // 
            this.txtGStateCode.Enabled = false;
            this.txtGStateCode.Location = new System.Drawing.Point(943, 13);
            this.txtGStateCode.Name = "txtGStateCode";
            this.txtGStateCode.Size = new System.Drawing.Size(49, 24);
            this.txtGStateCode.TabIndex = 9;
            // 
            // txtIncomeTax
            // 
            this.txtIncomeTax.Location = new System.Drawing.Point(937, 92);
            this.txtIncomeTax.Name = "txtIncomeTax";
            this.txtIncomeTax.Size = new System.Drawing.Size(55, 24);
            this.txtIncomeTax.TabIndex = 13;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(711, 15);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(43, 17);
            this.label66.TabIndex = 234;
            this.label66.Text = "State:";
            // 
            // alstState
            // 
            this.alstState.Location = new System.Drawing.Point(757, 12);
            this.alstState.Name = "alstState";
            this.alstState.SelId = 0;
            this.alstState.SelText = "";
            this.alstState.Size = new System.Drawing.Size(183, 23);
            this.alstState.TabIndex = 11;
            this.alstState.SelIndexChanged += new TeldeRia.TeldeRia.SelItemListHandler(this.alstState_SelIndexChanged);
            this.alstState.ShowList += new TeldeRia.TeldeRia.ShowListHandler(this.alstState_ShowList);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(699, 42);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(55, 17);
            this.label63.TabIndex = 233;
            this.label63.Text = "GST No:";
            // 
            // txtcgstNo
            // 
            this.txtcgstNo.Location = new System.Drawing.Point(757, 38);
            this.txtcgstNo.Name = "txtcgstNo";
            this.txtcgstNo.Size = new System.Drawing.Size(183, 24);
            this.txtcgstNo.TabIndex = 12;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(885, 96);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(55, 17);
            this.label25.TabIndex = 232;
            this.label25.Text = "PAN No:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtWhatsappNo);
            this.groupBox4.Controls.Add(this.label91);
            this.groupBox4.Controls.Add(this.txtCtMob10);
            this.groupBox4.Controls.Add(this.txtCtMob9);
            this.groupBox4.Controls.Add(this.txtCtPerson9);
            this.groupBox4.Controls.Add(this.txtCtPerson10);
            this.groupBox4.Controls.Add(this.btnCtPer10);
            this.groupBox4.Controls.Add(this.chk10);
            this.groupBox4.Controls.Add(this.label55);
            this.groupBox4.Controls.Add(this.label56);
            this.groupBox4.Controls.Add(this.btnCtPer9);
            this.groupBox4.Controls.Add(this.chk9);
            this.groupBox4.Controls.Add(this.label57);
            this.groupBox4.Controls.Add(this.label58);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.cmbCommtype);
            this.groupBox4.Controls.Add(this.label52);
            this.groupBox4.Controls.Add(this.lblBrand);
            this.groupBox4.Controls.Add(this.txtCategory);
            this.groupBox4.Controls.Add(this.txtBrandName);
            this.groupBox4.Controls.Add(this.label51);
            this.groupBox4.Controls.Add(this.label42);
            this.groupBox4.Controls.Add(this.txtCtPerson4);
            this.groupBox4.Controls.Add(this.btnCtPer3);
            this.groupBox4.Controls.Add(this.btnCtPer2);
            this.groupBox4.Controls.Add(this.btnCtPer1);
            this.groupBox4.Controls.Add(this.label48);
            this.groupBox4.Controls.Add(this.label47);
            this.groupBox4.Controls.Add(this.txtIFCSCode);
            this.groupBox4.Controls.Add(this.txtBranchName);
            this.groupBox4.Controls.Add(this.txtBankName);
            this.groupBox4.Controls.Add(this.label46);
            this.groupBox4.Controls.Add(this.txtBankAccNum);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.alstTransport);
            this.groupBox4.Controls.Add(this.txtprintingadd);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.chk3);
            this.groupBox4.Controls.Add(this.chK2);
            this.groupBox4.Controls.Add(this.txtcommPer);
            this.groupBox4.Controls.Add(this.txtOfficeNo);
            this.groupBox4.Controls.Add(this.chk1);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.txtCtMob3);
            this.groupBox4.Controls.Add(this.txtMobileNo);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.txtCtMob2);
            this.groupBox4.Controls.Add(this.txtCtMob1);
            this.groupBox4.Controls.Add(this.label41);
            this.groupBox4.Controls.Add(this.label40);
            this.groupBox4.Controls.Add(this.label39);
            this.groupBox4.Controls.Add(this.label38);
            this.groupBox4.Controls.Add(this.txtCtPerson3);
            this.groupBox4.Controls.Add(this.txtTransport);
            this.groupBox4.Controls.Add(this.txtState);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.txtArea);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.alstParty);
            this.groupBox4.Controls.Add(this.txtCity);
            this.groupBox4.Controls.Add(this.cmboIsparty);
            this.groupBox4.Controls.Add(this.alstSupplierAgent);
            this.groupBox4.Controls.Add(this.txtEmail);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.label36);
            this.groupBox4.Controls.Add(this.txtPinCode);
            this.groupBox4.Controls.Add(this.label35);
            this.groupBox4.Controls.Add(this.label34);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.cmbAllvouchers);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.txtFax);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.txtResidenceNo);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.txtCSTNo);
            this.groupBox4.Controls.Add(this.txtTINNo);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.txtAddress3);
            this.groupBox4.Controls.Add(this.txtAddress2);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.txtAddress1);
            this.groupBox4.Controls.Add(this.txtCtPerson2);
            this.groupBox4.Controls.Add(this.txtCtPerson1);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.groupBox4.Location = new System.Drawing.Point(82, 168);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(858, 391);
            this.groupBox4.TabIndex = 17;
            this.groupBox4.TabStop = false;
            this.groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            // 
            // txtCtMob10
            // 
            this.txtCtMob10.Location = new System.Drawing.Point(292, 111);
            this.txtCtMob10.Name = "txtCtMob10";
            this.txtCtMob10.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob10.TabIndex = 18;
            this.txtCtMob10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtMob9
            // 
            this.txtCtMob9.Location = new System.Drawing.Point(292, 85);
            this.txtCtMob9.Name = "txtCtMob9";
            this.txtCtMob9.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob9.TabIndex = 14;
            this.txtCtMob9.Visible = false;
            this.txtCtMob9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtPerson9
            // 
            this.txtCtPerson9.Location = new System.Drawing.Point(108, 85);
            this.txtCtPerson9.Name = "txtCtPerson9";
            this.txtCtPerson9.Size = new System.Drawing.Size(139, 24);
            this.txtCtPerson9.TabIndex = 12;
            this.txtCtPerson9.Visible = false;
            this.txtCtPerson9.TextChanged += new System.EventHandler(this.txtCtPerson9_TextChanged);
            // 
            // txtCtPerson10
            // 
            this.txtCtPerson10.Location = new System.Drawing.Point(108, 111);
            this.txtCtPerson10.Name = "txtCtPerson10";
            this.txtCtPerson10.Size = new System.Drawing.Size(139, 24);
            this.txtCtPerson10.TabIndex = 16;
            this.txtCtPerson10.TextChanged += new System.EventHandler(this.txtCtPerson10_TextChanged);
            // 
            // btnCtPer10
            // 
            this.btnCtPer10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer10.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer10.Location = new System.Drawing.Point(248, 113);
            this.btnCtPer10.Name = "btnCtPer10";
            this.btnCtPer10.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer10.TabIndex = 17;
            this.btnCtPer10.Text = "::";
            this.btnCtPer10.UseVisualStyleBackColor = true;
            this.btnCtPer10.Click += new System.EventHandler(this.btnCtPer10_Click);
            // 
            // chk10
            // 
            this.chk10.AutoSize = true;
            this.chk10.Location = new System.Drawing.Point(428, 114);
            this.chk10.Name = "chk10";
            this.chk10.Size = new System.Drawing.Size(15, 14);
            this.chk10.TabIndex = 19;
            this.chk10.TabStop = false;
            this.chk10.UseVisualStyleBackColor = true;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(271, 113);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(24, 17);
            this.label55.TabIndex = 188;
            this.label55.Text = "M:";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label56.Location = new System.Drawing.Point(30, 112);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(79, 17);
            this.label56.TabIndex = 187;
            this.label56.Text = "Ct. Person5:";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCtPer9
            // 
            this.btnCtPer9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer9.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer9.Location = new System.Drawing.Point(248, 87);
            this.btnCtPer9.Name = "btnCtPer9";
            this.btnCtPer9.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer9.TabIndex = 13;
            this.btnCtPer9.Text = "::";
            this.btnCtPer9.UseVisualStyleBackColor = true;
            this.btnCtPer9.Visible = false;
            this.btnCtPer9.Click += new System.EventHandler(this.btnCtPer9_Click);
            // 
            // chk9
            // 
            this.chk9.AutoSize = true;
            this.chk9.Location = new System.Drawing.Point(428, 88);
            this.chk9.Name = "chk9";
            this.chk9.Size = new System.Drawing.Size(15, 14);
            this.chk9.TabIndex = 15;
            this.chk9.TabStop = false;
            this.chk9.UseVisualStyleBackColor = true;
            this.chk9.Visible = false;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(271, 87);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(24, 17);
            this.label57.TabIndex = 186;
            this.label57.Text = "M:";
            this.label57.Visible = false;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label58.Location = new System.Drawing.Point(30, 87);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(79, 17);
            this.label58.TabIndex = 185;
            this.label58.Text = "Ct. Person4:";
            this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label58.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(428, 310);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 17);
            this.label6.TabIndex = 168;
            this.label6.Text = "Comm Category:";
            // 
            // cmbCommtype
            // 
            this.cmbCommtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommtype.FormattingEnabled = true;
            this.cmbCommtype.Location = new System.Drawing.Point(537, 307);
            this.cmbCommtype.Name = "cmbCommtype";
            this.cmbCommtype.Size = new System.Drawing.Size(122, 23);
            this.cmbCommtype.TabIndex = 45;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(643, 339);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(65, 17);
            this.label52.TabIndex = 166;
            this.label52.Text = "Category:";
            // 
            // lblBrand
            // 
            this.lblBrand.AutoSize = true;
            this.lblBrand.Location = new System.Drawing.Point(659, 281);
            this.lblBrand.Name = "lblBrand";
            this.lblBrand.Size = new System.Drawing.Size(48, 17);
            this.lblBrand.TabIndex = 166;
            this.lblBrand.Text = "Brand:";
            // 
            // txtCategory
            // 
            this.txtCategory.Location = new System.Drawing.Point(713, 336);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Size = new System.Drawing.Size(137, 24);
            this.txtCategory.TabIndex = 48;
            this.txtCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCategory_KeyDown);
            // 
            // txtBrandName
            // 
            this.txtBrandName.Location = new System.Drawing.Point(713, 278);
            this.txtBrandName.Name = "txtBrandName";
            this.txtBrandName.Size = new System.Drawing.Size(137, 24);
            this.txtBrandName.TabIndex = 44;
            this.txtBrandName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBrandName_KeyDown);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(460, 339);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(73, 17);
            this.label51.TabIndex = 165;
            this.label51.Text = "Proprietor:";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(659, 310);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(49, 17);
            this.label42.TabIndex = 165;
            this.label42.Text = "Comm:";
            // 
            // txtCtPerson4
            // 
            this.txtCtPerson4.Location = new System.Drawing.Point(539, 336);
            this.txtCtPerson4.Name = "txtCtPerson4";
            this.txtCtPerson4.Size = new System.Drawing.Size(98, 24);
            this.txtCtPerson4.TabIndex = 47;
            // 
            // btnCtPer3
            // 
            this.btnCtPer3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer3.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer3.Location = new System.Drawing.Point(248, 62);
            this.btnCtPer3.Name = "btnCtPer3";
            this.btnCtPer3.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer3.TabIndex = 9;
            this.btnCtPer3.Text = "::";
            this.btnCtPer3.UseVisualStyleBackColor = true;
            this.btnCtPer3.Click += new System.EventHandler(this.btnCtPer3_Click);
            // 
            // btnCtPer2
            // 
            this.btnCtPer2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer2.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer2.Location = new System.Drawing.Point(248, 38);
            this.btnCtPer2.Name = "btnCtPer2";
            this.btnCtPer2.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer2.TabIndex = 5;
            this.btnCtPer2.Text = "::";
            this.btnCtPer2.UseVisualStyleBackColor = true;
            this.btnCtPer2.Click += new System.EventHandler(this.btnCtPer2_Click);
            // 
            // btnCtPer1
            // 
            this.btnCtPer1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer1.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer1.Location = new System.Drawing.Point(248, 12);
            this.btnCtPer1.Name = "btnCtPer1";
            this.btnCtPer1.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer1.TabIndex = 1;
            this.btnCtPer1.Text = "::";
            this.btnCtPer1.UseVisualStyleBackColor = true;
            this.btnCtPer1.Click += new System.EventHandler(this.btnCtPer1_Click);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(660, 170);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(36, 17);
            this.label48.TabIndex = 164;
            this.label48.Text = "IFCS:";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(479, 167);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(54, 17);
            this.label47.TabIndex = 163;
            this.label47.Text = "Branch:";
            // 
            // txtIFCSCode
            // 
            this.txtIFCSCode.Location = new System.Drawing.Point(713, 167);
            this.txtIFCSCode.Name = "txtIFCSCode";
            this.txtIFCSCode.Size = new System.Drawing.Size(137, 24);
            this.txtIFCSCode.TabIndex = 39;
            // 
            // txtBranchName
            // 
            this.txtBranchName.Location = new System.Drawing.Point(536, 167);
            this.txtBranchName.Name = "txtBranchName";
            this.txtBranchName.Size = new System.Drawing.Size(124, 24);
            this.txtBranchName.TabIndex = 38;
            this.txtBranchName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBranchName_KeyDown);
            // 
            // txtBankName
            // 
            this.txtBankName.Location = new System.Drawing.Point(536, 141);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.Size = new System.Drawing.Size(314, 24);
            this.txtBankName.TabIndex = 37;
            this.txtBankName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBankName_KeyDown);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(454, 142);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(79, 17);
            this.label46.TabIndex = 162;
            this.label46.Text = "Bank Name:";
            // 
            // txtBankAccNum
            // 
            this.txtBankAccNum.Location = new System.Drawing.Point(536, 114);
            this.txtBankAccNum.Name = "txtBankAccNum";
            this.txtBankAccNum.Size = new System.Drawing.Size(314, 24);
            this.txtBankAccNum.TabIndex = 36;
            this.txtBankAccNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBankAccNum_KeyPress);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(448, 118);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(85, 17);
            this.label26.TabIndex = 149;
            this.label26.Text = "Bank A/c No:";
            // 
            // alstTransport
            // 
            this.alstTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstTransport.Location = new System.Drawing.Point(536, 60);
            this.alstTransport.Name = "alstTransport";
            this.alstTransport.SelId = 0;
            this.alstTransport.SelText = "";
            this.alstTransport.SelText2 = "";
            this.alstTransport.ShowDefault = false;
            this.alstTransport.Size = new System.Drawing.Size(314, 23);
            this.alstTransport.TabIndex = 33;
            this.alstTransport.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstTransport_ShowList);
            // 
            // txtprintingadd
            // 
            this.txtprintingadd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtprintingadd.Location = new System.Drawing.Point(107, 295);
            this.txtprintingadd.Multiline = true;
            this.txtprintingadd.Name = "txtprintingadd";
            this.txtprintingadd.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtprintingadd.Size = new System.Drawing.Size(314, 68);
            this.txtprintingadd.TabIndex = 27;
            this.txtprintingadd.TextChanged += new System.EventHandler(this.txtprintingadd_TextChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(3, 303);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(101, 17);
            this.label23.TabIndex = 148;
            this.label23.Text = "Printing Adress:";
            this.label23.Click += new System.EventHandler(this.label23_Click);
            // 
            // chk3
            // 
            this.chk3.AutoSize = true;
            this.chk3.Location = new System.Drawing.Point(428, 64);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(15, 14);
            this.chk3.TabIndex = 11;
            this.chk3.TabStop = false;
            this.chk3.UseVisualStyleBackColor = true;
            // 
            // chK2
            // 
            this.chK2.AutoSize = true;
            this.chK2.Location = new System.Drawing.Point(428, 40);
            this.chK2.Name = "chK2";
            this.chK2.Size = new System.Drawing.Size(15, 14);
            this.chK2.TabIndex = 7;
            this.chK2.TabStop = false;
            this.chK2.UseVisualStyleBackColor = true;
            // 
            // txtcommPer
            // 
            this.txtcommPer.Location = new System.Drawing.Point(713, 307);
            this.txtcommPer.Name = "txtcommPer";
            this.txtcommPer.Size = new System.Drawing.Size(137, 24);
            this.txtcommPer.TabIndex = 46;
            this.txtcommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // txtOfficeNo
            // 
            this.txtOfficeNo.Location = new System.Drawing.Point(308, 364);
            this.txtOfficeNo.Name = "txtOfficeNo";
            this.txtOfficeNo.Size = new System.Drawing.Size(113, 24);
            this.txtOfficeNo.TabIndex = 29;
            this.txtOfficeNo.TextChanged += new System.EventHandler(this.txtOfficeNo_TextChanged);
            // 
            // chk1
            // 
            this.chk1.AutoSize = true;
            this.chk1.Location = new System.Drawing.Point(428, 16);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(15, 14);
            this.chk1.TabIndex = 3;
            this.chk1.TabStop = false;
            this.chk1.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(34, 365);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(70, 17);
            this.label16.TabIndex = 15;
            this.label16.Text = "Phone(M):";
            // 
            // txtCtMob3
            // 
            this.txtCtMob3.Location = new System.Drawing.Point(292, 60);
            this.txtCtMob3.Name = "txtCtMob3";
            this.txtCtMob3.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob3.TabIndex = 10;
            this.txtCtMob3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtMobileNo
            // 
            this.txtMobileNo.Location = new System.Drawing.Point(107, 364);
            this.txtMobileNo.Name = "txtMobileNo";
            this.txtMobileNo.Size = new System.Drawing.Size(113, 24);
            this.txtMobileNo.TabIndex = 28;
            this.txtMobileNo.TextChanged += new System.EventHandler(this.txtMobileNo_TextChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(235, 367);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(67, 17);
            this.label24.TabIndex = 34;
            this.label24.Text = "Phone(O):";
            this.label24.Click += new System.EventHandler(this.label24_Click);
            // 
            // txtCtMob2
            // 
            this.txtCtMob2.Location = new System.Drawing.Point(292, 35);
            this.txtCtMob2.Name = "txtCtMob2";
            this.txtCtMob2.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob2.TabIndex = 6;
            this.txtCtMob2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtMob1
            // 
            this.txtCtMob1.Location = new System.Drawing.Point(292, 10);
            this.txtCtMob1.Name = "txtCtMob1";
            this.txtCtMob1.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob1.TabIndex = 2;
            this.txtCtMob1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(271, 38);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(24, 17);
            this.label41.TabIndex = 5;
            this.label41.Text = "M:";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(271, 61);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(24, 17);
            this.label40.TabIndex = 135;
            this.label40.Text = "M:";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(271, 13);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(24, 17);
            this.label39.TabIndex = 2;
            this.label39.Text = "M:";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(30, 60);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(79, 17);
            this.label38.TabIndex = 129;
            this.label38.Text = "Ct. Person3:";
            // 
            // txtCtPerson3
            // 
            this.txtCtPerson3.Location = new System.Drawing.Point(108, 60);
            this.txtCtPerson3.Name = "txtCtPerson3";
            this.txtCtPerson3.Size = new System.Drawing.Size(139, 24);
            this.txtCtPerson3.TabIndex = 8;
            this.txtCtPerson3.TextChanged += new System.EventHandler(this.txtCtPerson3_TextChanged);
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(535, 64);
            this.txtTransport.Multiline = true;
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(315, 23);
            this.txtTransport.TabIndex = 22;
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(107, 271);
            this.txtState.Multiline = true;
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(314, 23);
            this.txtState.TabIndex = 26;
            this.txtState.TextChanged += new System.EventHandler(this.txtState_TextChanged);
            this.txtState.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtState_KeyDown);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(460, 249);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(73, 17);
            this.label37.TabIndex = 122;
            this.label37.Text = "MainParty:";
            // 
            // txtArea
            // 
            this.txtArea.Location = new System.Drawing.Point(106, 219);
            this.txtArea.Multiline = true;
            this.txtArea.Name = "txtArea";
            this.txtArea.Size = new System.Drawing.Size(314, 23);
            this.txtArea.TabIndex = 23;
            this.txtArea.TextChanged += new System.EventHandler(this.txtArea_TextChanged);
            this.txtArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArea_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(490, 223);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 17);
            this.label4.TabIndex = 121;
            this.label4.Text = "Party:";
            // 
            // alstParty
            // 
            this.alstParty.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.alstParty.Location = new System.Drawing.Point(537, 247);
            this.alstParty.Margin = new System.Windows.Forms.Padding(5);
            this.alstParty.Name = "alstParty";
            this.alstParty.SelId = 0;
            this.alstParty.SelText = "";
            this.alstParty.SelText2 = "";
            this.alstParty.ShowDefault = false;
            this.alstParty.Size = new System.Drawing.Size(314, 28);
            this.alstParty.TabIndex = 42;
            this.alstParty.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstParty_ShowList);
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(107, 245);
            this.txtCity.Multiline = true;
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(187, 23);
            this.txtCity.TabIndex = 24;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // cmboIsparty
            // 
            this.cmboIsparty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboIsparty.FormattingEnabled = true;
            this.cmboIsparty.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmboIsparty.Location = new System.Drawing.Point(536, 223);
            this.cmboIsparty.Name = "cmboIsparty";
            this.cmboIsparty.Size = new System.Drawing.Size(314, 23);
            this.cmboIsparty.TabIndex = 41;
            this.cmboIsparty.SelectedIndexChanged += new System.EventHandler(this.cmboIsparty_SelectedIndexChanged);
            // 
            // alstSupplierAgent
            // 
            this.alstSupplierAgent.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.alstSupplierAgent.Location = new System.Drawing.Point(535, 192);
            this.alstSupplierAgent.Name = "alstSupplierAgent";
            this.alstSupplierAgent.SelId = 0;
            this.alstSupplierAgent.SelText = "";
            this.alstSupplierAgent.SelText2 = "";
            this.alstSupplierAgent.ShowDefault = false;
            this.alstSupplierAgent.Size = new System.Drawing.Size(314, 28);
            this.alstSupplierAgent.TabIndex = 40;
            this.alstSupplierAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstSupplierAgent_ShowList);
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(536, 39);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(314, 24);
            this.txtEmail.TabIndex = 32;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(490, 42);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(43, 17);
            this.label18.TabIndex = 68;
            this.label18.Text = "Email:";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(61, 271);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(43, 17);
            this.label36.TabIndex = 65;
            this.label36.Text = "State:";
            // 
            // txtPinCode
            // 
            this.txtPinCode.Location = new System.Drawing.Point(336, 245);
            this.txtPinCode.Name = "txtPinCode";
            this.txtPinCode.Size = new System.Drawing.Size(85, 24);
            this.txtPinCode.TabIndex = 25;
            this.txtPinCode.TextChanged += new System.EventHandler(this.txtPinCode_TextChanged);
            this.txtPinCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPinCode_KeyPress);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(300, 245);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(30, 17);
            this.label35.TabIndex = 63;
            this.label35.Text = "Pin:";
            this.label35.Click += new System.EventHandler(this.label35_Click);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(70, 245);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(34, 17);
            this.label34.TabIndex = 61;
            this.label34.Text = "City:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(463, 67);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(70, 17);
            this.label29.TabIndex = 57;
            this.label29.Text = "Transport:";
            // 
            // cmbAllvouchers
            // 
            this.cmbAllvouchers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAllvouchers.FormattingEnabled = true;
            this.cmbAllvouchers.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmbAllvouchers.Location = new System.Drawing.Point(537, 278);
            this.cmbAllvouchers.Name = "cmbAllvouchers";
            this.cmbAllvouchers.Size = new System.Drawing.Size(122, 23);
            this.cmbAllvouchers.TabIndex = 43;
            this.cmbAllvouchers.Leave += new System.EventHandler(this.cmbAllvouchers_Leave);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(436, 281);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(97, 17);
            this.label32.TabIndex = 50;
            this.label32.Text = "Show Voucher:";
            this.label32.Click += new System.EventHandler(this.label32_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(442, 200);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(91, 17);
            this.label30.TabIndex = 48;
            this.label30.Text = "Suplier Agent:";
            // 
            // txtFax
            // 
            this.txtFax.Location = new System.Drawing.Point(730, 12);
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(120, 24);
            this.txtFax.TabIndex = 31;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(681, 16);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(31, 17);
            this.label27.TabIndex = 41;
            this.label27.Text = "Fax:";
            // 
            // txtResidenceNo
            // 
            this.txtResidenceNo.Location = new System.Drawing.Point(536, 12);
            this.txtResidenceNo.Name = "txtResidenceNo";
            this.txtResidenceNo.Size = new System.Drawing.Size(124, 24);
            this.txtResidenceNo.TabIndex = 30;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(467, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(66, 17);
            this.label17.TabIndex = 38;
            this.label17.Text = "Phone(R):";
            // 
            // txtCSTNo
            // 
            this.txtCSTNo.Location = new System.Drawing.Point(536, 89);
            this.txtCSTNo.Name = "txtCSTNo";
            this.txtCSTNo.Size = new System.Drawing.Size(124, 24);
            this.txtCSTNo.TabIndex = 34;
            // 
            // txtTINNo
            // 
            this.txtTINNo.Location = new System.Drawing.Point(713, 89);
            this.txtTINNo.Name = "txtTINNo";
            this.txtTINNo.Size = new System.Drawing.Size(137, 24);
            this.txtTINNo.TabIndex = 35;
            this.txtTINNo.TextChanged += new System.EventHandler(this.txtTINNo_TextChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(480, 91);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 17);
            this.label21.TabIndex = 24;
            this.label21.Text = "CST No:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(660, 92);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(52, 17);
            this.label20.TabIndex = 23;
            this.label20.Text = "TIN No:";
            // 
            // txtAddress3
            // 
            this.txtAddress3.Location = new System.Drawing.Point(107, 192);
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.Size = new System.Drawing.Size(314, 24);
            this.txtAddress3.TabIndex = 22;
            this.txtAddress3.TextChanged += new System.EventHandler(this.txtAddress3_TextChanged);
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(107, 166);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(314, 24);
            this.txtAddress2.TabIndex = 21;
            this.txtAddress2.TextChanged += new System.EventHandler(this.txtAddress2_TextChanged);
            this.txtAddress2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress2_KeyDown);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(65, 219);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(39, 17);
            this.label15.TabIndex = 14;
            this.label15.Text = "Area:";
            this.label15.Click += new System.EventHandler(this.label15_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(37, 195);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(67, 17);
            this.label14.TabIndex = 13;
            this.label14.Text = "Address3:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(37, 169);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 17);
            this.label13.TabIndex = 12;
            this.label13.Text = "Address2:";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(107, 139);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(314, 24);
            this.txtAddress1.TabIndex = 20;
            this.txtAddress1.TextChanged += new System.EventHandler(this.txtAddress1_TextChanged);
            // 
            // txtCtPerson2
            // 
            this.txtCtPerson2.Location = new System.Drawing.Point(108, 36);
            this.txtCtPerson2.Name = "txtCtPerson2";
            this.txtCtPerson2.Size = new System.Drawing.Size(139, 24);
            this.txtCtPerson2.TabIndex = 4;
            this.txtCtPerson2.TextChanged += new System.EventHandler(this.txtCtPerson2_TextChanged);
            // 
            // txtCtPerson1
            // 
            this.txtCtPerson1.Location = new System.Drawing.Point(108, 11);
            this.txtCtPerson1.Name = "txtCtPerson1";
            this.txtCtPerson1.Size = new System.Drawing.Size(139, 24);
            this.txtCtPerson1.TabIndex = 0;
            this.txtCtPerson1.TextChanged += new System.EventHandler(this.txtCtPerson1_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(37, 142);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 17);
            this.label12.TabIndex = 3;
            this.label12.Text = "Address1:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(30, 38);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 17);
            this.label11.TabIndex = 2;
            this.label11.Text = "Ct. Person2:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(30, 14);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(79, 17);
            this.label10.TabIndex = 1;
            this.label10.Text = "Ct. Person1:";
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // chkUpdateAgent
            // 
            this.chkUpdateAgent.AutoSize = true;
            this.chkUpdateAgent.Location = new System.Drawing.Point(554, 143);
            this.chkUpdateAgent.Name = "chkUpdateAgent";
            this.chkUpdateAgent.Size = new System.Drawing.Size(183, 21);
            this.chkUpdateAgent.TabIndex = 10;
            this.chkUpdateAgent.Text = "Update Agent In reference";
            this.chkUpdateAgent.UseVisualStyleBackColor = true;
            // 
            // lblTDSPer
            // 
            this.lblTDSPer.AutoSize = true;
            this.lblTDSPer.Location = new System.Drawing.Point(7, 203);
            this.lblTDSPer.Name = "lblTDSPer";
            this.lblTDSPer.Size = new System.Drawing.Size(60, 17);
            this.lblTDSPer.TabIndex = 126;
            this.lblTDSPer.Text = "TDS PER:";
            this.lblTDSPer.Visible = false;
            // 
            // txtTdsPer
            // 
            this.txtTdsPer.Location = new System.Drawing.Point(10, 223);
            this.txtTdsPer.Name = "txtTdsPer";
            this.txtTdsPer.Size = new System.Drawing.Size(52, 24);
            this.txtTdsPer.TabIndex = 36;
            this.txtTdsPer.Visible = false;
            this.txtTdsPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTdsPer_KeyPress);
            // 
            // btnAdd2
            // 
            this.btnAdd2.Location = new System.Drawing.Point(1007, 288);
            this.btnAdd2.Name = "btnAdd2";
            this.btnAdd2.Size = new System.Drawing.Size(31, 27);
            this.btnAdd2.TabIndex = 123;
            this.btnAdd2.Text = "::";
            this.btnAdd2.UseVisualStyleBackColor = true;
            this.btnAdd2.Visible = false;
            // 
            // txtWhatsappNo
            // 
            this.txtWhatsappNo.Location = new System.Drawing.Point(539, 363);
            this.txtWhatsappNo.MaxLength = 10;
            this.txtWhatsappNo.Name = "txtWhatsappNo";
            this.txtWhatsappNo.Size = new System.Drawing.Size(121, 24);
            this.txtWhatsappNo.TabIndex = 49;
            this.txtWhatsappNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhatsappNo_KeyPress);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(447, 365);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(91, 17);
            this.label91.TabIndex = 190;
            this.label91.Text = "&WhatsappNo:";
            // 
            // frmSupplierANew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.btnAdd2);
            this.KeyPreview = true;
            this.Name = "frmSupplierANew";
            this.Text = " ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSupplierANew_Load);
            this.Activated += new System.EventHandler(this.frmSupplierANew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSupplierANew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSupplierANew_KeyPress);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cmbSign;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbUnderGrp;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button btnOpening;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtopeningBal;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.TextBox txtAccountCode;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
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
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.ComboBox cmbMSME;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.TextBox txtMSMEno;
        private System.Windows.Forms.Button btnCustDetail;
        private System.Windows.Forms.CheckBox chkBlackListedCust;
        private System.Windows.Forms.CheckBox chkIsIGST;
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.TextBox txtAadharNo;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.TextBox txtIncomeTax;
        private System.Windows.Forms.Label label66;
        private TeldeRia.TeldeRia alstState;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.TextBox txtcgstNo;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtCtMob10;
        private System.Windows.Forms.TextBox txtCtMob9;
        private System.Windows.Forms.TextBox txtCtPerson9;
        private System.Windows.Forms.TextBox txtCtPerson10;
        private System.Windows.Forms.Button btnCtPer10;
        private System.Windows.Forms.CheckBox chk10;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Button btnCtPer9;
        private System.Windows.Forms.CheckBox chk9;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbCommtype;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label lblBrand;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.TextBox txtBrandName;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtCtPerson4;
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
        private ObbeNix.ObbeNix alstTransport;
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
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtCtPerson3;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtArea;
        private System.Windows.Forms.Label label4;
        private ObbeNix.ObbeNix alstParty;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.ComboBox cmboIsparty;
        private ObbeNix.ObbeNix alstSupplierAgent;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtPinCode;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cmbAllvouchers;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label30;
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
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox chkUpdateAgent;
        private System.Windows.Forms.Label lblTDSPer;
        private System.Windows.Forms.TextBox txtTdsPer;
        private System.Windows.Forms.Button btnAdd2;
        private System.Windows.Forms.TextBox txtWhatsappNo;
        private System.Windows.Forms.Label label91;
    }
}
