namespace ABM_6.Forms.Account
{
    partial class frmEmployeeNew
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
            this.txtCredit = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtTinPassword = new System.Windows.Forms.TextBox();
            this.alstParty = new ObbeNix.ObbeNix();
            this.txtCSTNo = new System.Windows.Forms.TextBox();
            this.cmboIsparty = new System.Windows.Forms.ComboBox();
            this.txtTINNo = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbAllvouchers = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.cmbSubUnderGroup = new System.Windows.Forms.ComboBox();
            this.lblManualGroup = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label31 = new System.Windows.Forms.Label();
            this.txtAadharNo = new System.Windows.Forms.TextBox();
            this.txtDistrict = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.txtCtMob10 = new System.Windows.Forms.TextBox();
            this.txtCtMob9 = new System.Windows.Forms.TextBox();
            this.txtCtPerson9 = new System.Windows.Forms.TextBox();
            this.txtCtPerson10 = new System.Windows.Forms.TextBox();
            this.btnCtPer10 = new System.Windows.Forms.Button();
            this.chk10 = new System.Windows.Forms.CheckBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.btnCtPer9 = new System.Windows.Forms.Button();
            this.chk9 = new System.Windows.Forms.CheckBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnCtPer3 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.btnCtPer2 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.btnCtPer1 = new System.Windows.Forms.Button();
            this.txtCtPerson1 = new System.Windows.Forms.TextBox();
            this.txtprintingadd = new System.Windows.Forms.TextBox();
            this.txtCtPerson2 = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.txtcommPer = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.chk3 = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.chK2 = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.txtCtMob3 = new System.Windows.Forms.TextBox();
            this.txtAddress3 = new System.Windows.Forms.TextBox();
            this.txtCtMob2 = new System.Windows.Forms.TextBox();
            this.txtMobileNo = new System.Windows.Forms.TextBox();
            this.txtCtMob1 = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.txtCtPerson3 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtTdsPer = new System.Windows.Forms.TextBox();
            this.txtOfficeNo = new System.Windows.Forms.TextBox();
            this.lblTDSPer = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbTDSType = new System.Windows.Forms.ComboBox();
            this.txtResidenceNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtState = new System.Windows.Forms.TextBox();
            this.txtFax = new System.Windows.Forms.TextBox();
            this.txtArea = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtWebPage = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtIncomeTax = new System.Windows.Forms.TextBox();
            this.txtPinCode = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCtPer4 = new System.Windows.Forms.Button();
            this.btnCtPer5 = new System.Windows.Forms.Button();
            this.btnCtPer6 = new System.Windows.Forms.Button();
            this.btnCtPer7 = new System.Windows.Forms.Button();
            this.btnCtPer8 = new System.Windows.Forms.Button();
            this.chkBlackListedCust = new System.Windows.Forms.CheckBox();
            this.txtCommRate = new System.Windows.Forms.TextBox();
            this.cmbCommtype = new System.Windows.Forms.ComboBox();
            this.txtRemarks1 = new System.Windows.Forms.TextBox();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label51 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.dtpInsuranceDate = new System.Windows.Forms.DateTimePicker();
            this.label38 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.txtLicenceNo = new System.Windows.Forms.TextBox();
            this.dtpLiecenceExpDate = new System.Windows.Forms.DateTimePicker();
            this.txtReputedPersonNumber = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.txtReputedPersonName = new System.Windows.Forms.TextBox();
            this.txtRefCtNo = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.txtReferenceName = new System.Windows.Forms.TextBox();
            this.cmbUnderGrp = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtDifference = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbSign = new System.Windows.Forms.ComboBox();
            this.txtopeningBal = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.txtDebit = new System.Windows.Forms.TextBox();
            this.txtAccountCode = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtId = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCredit
            // 
            this.txtCredit.Location = new System.Drawing.Point(143, 73);
            this.txtCredit.Name = "txtCredit";
            this.txtCredit.ReadOnly = true;
            this.txtCredit.Size = new System.Drawing.Size(187, 24);
            this.txtCredit.TabIndex = 9;
            this.txtCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox2);
            this.gbWork.Controls.Add(this.txtId);
            this.gbWork.Controls.Add(this.cmbSubUnderGroup);
            this.gbWork.Controls.Add(this.lblManualGroup);
            this.gbWork.Controls.Add(this.tabControl1);
            this.gbWork.Controls.Add(this.cmbUnderGrp);
            this.gbWork.Controls.Add(this.label19);
            this.gbWork.Controls.Add(this.txtDifference);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.cmbSign);
            this.gbWork.Controls.Add(this.txtCredit);
            this.gbWork.Controls.Add(this.txtopeningBal);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.txtDisplayName);
            this.gbWork.Controls.Add(this.txtDebit);
            this.gbWork.Controls.Add(this.txtAccountCode);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.txtAccountName);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.Location = new System.Drawing.Point(6, 33);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.txtTinPassword);
            this.groupBox2.Controls.Add(this.alstParty);
            this.groupBox2.Controls.Add(this.txtCSTNo);
            this.groupBox2.Controls.Add(this.cmboIsparty);
            this.groupBox2.Controls.Add(this.txtTINNo);
            this.groupBox2.Controls.Add(this.label50);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.cmbAllvouchers);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.txtTransport);
            this.groupBox2.Location = new System.Drawing.Point(10, 23);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(84, 92);
            this.groupBox2.TabIndex = 176;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "UnVisible";
            this.groupBox2.Visible = false;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(178, 162);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(73, 17);
            this.label29.TabIndex = 2;
            this.label29.Text = "MainParty:";
            this.label29.Visible = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(50, 36);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 17);
            this.label21.TabIndex = 24;
            this.label21.Text = "CST No:";
            this.label21.Visible = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(59, 162);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(43, 17);
            this.label30.TabIndex = 0;
            this.label30.Text = "Party:";
            this.label30.Visible = false;
            // 
            // txtTinPassword
            // 
            this.txtTinPassword.Location = new System.Drawing.Point(103, 80);
            this.txtTinPassword.Name = "txtTinPassword";
            this.txtTinPassword.Size = new System.Drawing.Size(316, 24);
            this.txtTinPassword.TabIndex = 37;
            this.txtTinPassword.Visible = false;
            // 
            // alstParty
            // 
            this.alstParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstParty.Location = new System.Drawing.Point(251, 157);
            this.alstParty.Margin = new System.Windows.Forms.Padding(5);
            this.alstParty.Name = "alstParty";
            this.alstParty.SelId = 0;
            this.alstParty.SelText = "";
            this.alstParty.SelText2 = "";
            this.alstParty.ShowDefault = false;
            this.alstParty.Size = new System.Drawing.Size(138, 27);
            this.alstParty.TabIndex = 3;
            this.alstParty.Visible = false;
            this.alstParty.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstParty_ShowList);
            // 
            // txtCSTNo
            // 
            this.txtCSTNo.Location = new System.Drawing.Point(103, 28);
            this.txtCSTNo.Name = "txtCSTNo";
            this.txtCSTNo.Size = new System.Drawing.Size(316, 24);
            this.txtCSTNo.TabIndex = 35;
            this.txtCSTNo.Visible = false;
            // 
            // cmboIsparty
            // 
            this.cmboIsparty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboIsparty.FormattingEnabled = true;
            this.cmboIsparty.Location = new System.Drawing.Point(102, 160);
            this.cmboIsparty.Name = "cmboIsparty";
            this.cmboIsparty.Size = new System.Drawing.Size(70, 23);
            this.cmboIsparty.TabIndex = 1;
            this.cmboIsparty.Visible = false;
            this.cmboIsparty.SelectedIndexChanged += new System.EventHandler(this.cmboIsparty_SelectedIndexChanged);
            // 
            // txtTINNo
            // 
            this.txtTINNo.Location = new System.Drawing.Point(103, 54);
            this.txtTINNo.Name = "txtTINNo";
            this.txtTINNo.Size = new System.Drawing.Size(316, 24);
            this.txtTINNo.TabIndex = 36;
            this.txtTINNo.Visible = false;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(13, 83);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(90, 17);
            this.label50.TabIndex = 177;
            this.label50.Text = "Tin Password:";
            this.label50.Visible = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(51, 62);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(52, 17);
            this.label20.TabIndex = 23;
            this.label20.Text = "TIN No:";
            this.label20.Visible = false;
            // 
            // cmbAllvouchers
            // 
            this.cmbAllvouchers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAllvouchers.FormattingEnabled = true;
            this.cmbAllvouchers.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmbAllvouchers.Location = new System.Drawing.Point(102, 108);
            this.cmbAllvouchers.Name = "cmbAllvouchers";
            this.cmbAllvouchers.Size = new System.Drawing.Size(146, 23);
            this.cmbAllvouchers.TabIndex = 41;
            this.cmbAllvouchers.Visible = false;
            this.cmbAllvouchers.Leave += new System.EventHandler(this.cmbAllvouchers_Leave);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(5, 110);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(97, 17);
            this.label32.TabIndex = 50;
            this.label32.Text = "Show Voucher:";
            this.label32.Visible = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(32, 137);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(70, 17);
            this.label26.TabIndex = 150;
            this.label26.Text = "Transport:";
            this.label26.Visible = false;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(102, 133);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(316, 24);
            this.txtTransport.TabIndex = 0;
            this.txtTransport.Visible = false;
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // cmbSubUnderGroup
            // 
            this.cmbSubUnderGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubUnderGroup.FormattingEnabled = true;
            this.cmbSubUnderGroup.Location = new System.Drawing.Point(443, 109);
            this.cmbSubUnderGroup.Name = "cmbSubUnderGroup";
            this.cmbSubUnderGroup.Size = new System.Drawing.Size(234, 23);
            this.cmbSubUnderGroup.TabIndex = 4;
            // 
            // lblManualGroup
            // 
            this.lblManualGroup.AutoSize = true;
            this.lblManualGroup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblManualGroup.Location = new System.Drawing.Point(343, 113);
            this.lblManualGroup.Name = "lblManualGroup";
            this.lblManualGroup.Size = new System.Drawing.Size(98, 17);
            this.lblManualGroup.TabIndex = 175;
            this.lblManualGroup.Text = "Manual Group:";
            this.lblManualGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(6, 161);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(998, 396);
            this.tabControl1.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label31);
            this.tabPage1.Controls.Add(this.txtAadharNo);
            this.tabPage1.Controls.Add(this.txtDistrict);
            this.tabPage1.Controls.Add(this.label49);
            this.tabPage1.Controls.Add(this.txtCtMob10);
            this.tabPage1.Controls.Add(this.txtCtMob9);
            this.tabPage1.Controls.Add(this.txtCtPerson9);
            this.tabPage1.Controls.Add(this.txtCtPerson10);
            this.tabPage1.Controls.Add(this.btnCtPer10);
            this.tabPage1.Controls.Add(this.chk10);
            this.tabPage1.Controls.Add(this.label47);
            this.tabPage1.Controls.Add(this.label48);
            this.tabPage1.Controls.Add(this.btnCtPer9);
            this.tabPage1.Controls.Add(this.chk9);
            this.tabPage1.Controls.Add(this.label45);
            this.tabPage1.Controls.Add(this.label46);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.btnCtPer3);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.btnCtPer2);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.btnCtPer1);
            this.tabPage1.Controls.Add(this.txtCtPerson1);
            this.tabPage1.Controls.Add(this.txtprintingadd);
            this.tabPage1.Controls.Add(this.txtCtPerson2);
            this.tabPage1.Controls.Add(this.label37);
            this.tabPage1.Controls.Add(this.txtAddress1);
            this.tabPage1.Controls.Add(this.txtcommPer);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.chk3);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.chK2);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.chk1);
            this.tabPage1.Controls.Add(this.txtAddress2);
            this.tabPage1.Controls.Add(this.txtCtMob3);
            this.tabPage1.Controls.Add(this.txtAddress3);
            this.tabPage1.Controls.Add(this.txtCtMob2);
            this.tabPage1.Controls.Add(this.txtMobileNo);
            this.tabPage1.Controls.Add(this.txtCtMob1);
            this.tabPage1.Controls.Add(this.label41);
            this.tabPage1.Controls.Add(this.label40);
            this.tabPage1.Controls.Add(this.label39);
            this.tabPage1.Controls.Add(this.txtCtPerson3);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.label22);
            this.tabPage1.Controls.Add(this.label25);
            this.tabPage1.Controls.Add(this.txtTdsPer);
            this.tabPage1.Controls.Add(this.txtOfficeNo);
            this.tabPage1.Controls.Add(this.lblTDSPer);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.cmbTDSType);
            this.tabPage1.Controls.Add(this.txtResidenceNo);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.txtState);
            this.tabPage1.Controls.Add(this.txtFax);
            this.tabPage1.Controls.Add(this.txtArea);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.txtEmail);
            this.tabPage1.Controls.Add(this.txtWebPage);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.txtCity);
            this.tabPage1.Controls.Add(this.label36);
            this.tabPage1.Controls.Add(this.txtIncomeTax);
            this.tabPage1.Controls.Add(this.txtPinCode);
            this.tabPage1.Controls.Add(this.label34);
            this.tabPage1.Controls.Add(this.label35);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(990, 368);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Employee";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(515, 161);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(75, 17);
            this.label31.TabIndex = 176;
            this.label31.Text = "Aadhar No:";
            // 
            // txtAadharNo
            // 
            this.txtAadharNo.Location = new System.Drawing.Point(590, 158);
            this.txtAadharNo.Name = "txtAadharNo";
            this.txtAadharNo.Size = new System.Drawing.Size(316, 24);
            this.txtAadharNo.TabIndex = 30;
            // 
            // txtDistrict
            // 
            this.txtDistrict.Location = new System.Drawing.Point(169, 260);
            this.txtDistrict.Name = "txtDistrict";
            this.txtDistrict.Size = new System.Drawing.Size(142, 24);
            this.txtDistrict.TabIndex = 21;
            this.txtDistrict.TextChanged += new System.EventHandler(this.txtDistrict_TextChanged);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label49.Location = new System.Drawing.Point(115, 263);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(54, 17);
            this.label49.TabIndex = 175;
            this.label49.Text = "District:";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCtMob10
            // 
            this.txtCtMob10.Location = new System.Drawing.Point(356, 107);
            this.txtCtMob10.Name = "txtCtMob10";
            this.txtCtMob10.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob10.TabIndex = 14;
            // 
            // txtCtMob9
            // 
            this.txtCtMob9.Location = new System.Drawing.Point(356, 81);
            this.txtCtMob9.Name = "txtCtMob9";
            this.txtCtMob9.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob9.TabIndex = 11;
            // 
            // txtCtPerson9
            // 
            this.txtCtPerson9.Location = new System.Drawing.Point(170, 81);
            this.txtCtPerson9.Name = "txtCtPerson9";
            this.txtCtPerson9.Size = new System.Drawing.Size(141, 24);
            this.txtCtPerson9.TabIndex = 9;
            this.txtCtPerson9.TextChanged += new System.EventHandler(this.txtCtPerson9_TextChanged);
            // 
            // txtCtPerson10
            // 
            this.txtCtPerson10.Location = new System.Drawing.Point(170, 107);
            this.txtCtPerson10.Name = "txtCtPerson10";
            this.txtCtPerson10.Size = new System.Drawing.Size(141, 24);
            this.txtCtPerson10.TabIndex = 12;
            this.txtCtPerson10.TextChanged += new System.EventHandler(this.txtCtPerson10_TextChanged);
            // 
            // btnCtPer10
            // 
            this.btnCtPer10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer10.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer10.Location = new System.Drawing.Point(312, 109);
            this.btnCtPer10.Name = "btnCtPer10";
            this.btnCtPer10.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer10.TabIndex = 13;
            this.btnCtPer10.Text = "::";
            this.btnCtPer10.UseVisualStyleBackColor = true;
            this.btnCtPer10.Click += new System.EventHandler(this.btnCtPer10_Click);
            // 
            // chk10
            // 
            this.chk10.AutoSize = true;
            this.chk10.Location = new System.Drawing.Point(492, 110);
            this.chk10.Name = "chk10";
            this.chk10.Size = new System.Drawing.Size(15, 14);
            this.chk10.TabIndex = 19;
            this.chk10.UseVisualStyleBackColor = true;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(336, 109);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(24, 17);
            this.label47.TabIndex = 173;
            this.label47.Text = "M:";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label48.Location = new System.Drawing.Point(92, 108);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(79, 17);
            this.label48.TabIndex = 172;
            this.label48.Text = "Ct. Person5:";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCtPer9
            // 
            this.btnCtPer9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer9.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer9.Location = new System.Drawing.Point(312, 83);
            this.btnCtPer9.Name = "btnCtPer9";
            this.btnCtPer9.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer9.TabIndex = 10;
            this.btnCtPer9.Text = "::";
            this.btnCtPer9.UseVisualStyleBackColor = true;
            this.btnCtPer9.Click += new System.EventHandler(this.btnCtPer9_Click);
            // 
            // chk9
            // 
            this.chk9.AutoSize = true;
            this.chk9.Location = new System.Drawing.Point(492, 84);
            this.chk9.Name = "chk9";
            this.chk9.Size = new System.Drawing.Size(15, 14);
            this.chk9.TabIndex = 15;
            this.chk9.UseVisualStyleBackColor = true;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(335, 83);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(24, 17);
            this.label45.TabIndex = 171;
            this.label45.Text = "M:";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label46.Location = new System.Drawing.Point(91, 83);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(79, 17);
            this.label46.TabIndex = 170;
            this.label46.Text = "Ct. Person4:";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(90, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(79, 17);
            this.label10.TabIndex = 1;
            this.label10.Text = "Ct. Person1:";
            // 
            // btnCtPer3
            // 
            this.btnCtPer3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer3.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer3.Location = new System.Drawing.Point(311, 57);
            this.btnCtPer3.Name = "btnCtPer3";
            this.btnCtPer3.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer3.TabIndex = 7;
            this.btnCtPer3.Text = "::";
            this.btnCtPer3.UseVisualStyleBackColor = true;
            this.btnCtPer3.Click += new System.EventHandler(this.btnCtPer3_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(90, 31);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 17);
            this.label11.TabIndex = 2;
            this.label11.Text = "Ct. Person2:";
            // 
            // btnCtPer2
            // 
            this.btnCtPer2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer2.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer2.Location = new System.Drawing.Point(311, 33);
            this.btnCtPer2.Name = "btnCtPer2";
            this.btnCtPer2.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer2.TabIndex = 4;
            this.btnCtPer2.Text = "::";
            this.btnCtPer2.UseVisualStyleBackColor = true;
            this.btnCtPer2.Click += new System.EventHandler(this.btnCtPer2_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(102, 135);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 17);
            this.label12.TabIndex = 3;
            this.label12.Text = "Address1:";
            // 
            // btnCtPer1
            // 
            this.btnCtPer1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer1.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer1.Location = new System.Drawing.Point(311, 7);
            this.btnCtPer1.Name = "btnCtPer1";
            this.btnCtPer1.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer1.TabIndex = 1;
            this.btnCtPer1.Text = "::";
            this.btnCtPer1.UseVisualStyleBackColor = true;
            this.btnCtPer1.Click += new System.EventHandler(this.btnCtPer1_Click);
            // 
            // txtCtPerson1
            // 
            this.txtCtPerson1.Location = new System.Drawing.Point(170, 5);
            this.txtCtPerson1.Name = "txtCtPerson1";
            this.txtCtPerson1.Size = new System.Drawing.Size(140, 24);
            this.txtCtPerson1.TabIndex = 0;
            this.txtCtPerson1.TextChanged += new System.EventHandler(this.txtCtPerson1_TextChanged);
            // 
            // txtprintingadd
            // 
            this.txtprintingadd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtprintingadd.Location = new System.Drawing.Point(171, 285);
            this.txtprintingadd.Multiline = true;
            this.txtprintingadd.Name = "txtprintingadd";
            this.txtprintingadd.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtprintingadd.Size = new System.Drawing.Size(316, 76);
            this.txtprintingadd.TabIndex = 23;
            // 
            // txtCtPerson2
            // 
            this.txtCtPerson2.Location = new System.Drawing.Point(170, 30);
            this.txtCtPerson2.Name = "txtCtPerson2";
            this.txtCtPerson2.Size = new System.Drawing.Size(140, 24);
            this.txtCtPerson2.TabIndex = 3;
            this.txtCtPerson2.TextChanged += new System.EventHandler(this.txtCtPerson2_TextChanged);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(114, 291);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(55, 34);
            this.label37.TabIndex = 149;
            this.label37.Text = "Printing\r\n Adress:";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(170, 132);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(316, 24);
            this.txtAddress1.TabIndex = 15;
            this.txtAddress1.TextChanged += new System.EventHandler(this.txtAddress1_TextChanged);
            // 
            // txtcommPer
            // 
            this.txtcommPer.Location = new System.Drawing.Point(828, 261);
            this.txtcommPer.Name = "txtcommPer";
            this.txtcommPer.Size = new System.Drawing.Size(78, 24);
            this.txtcommPer.TabIndex = 36;
            this.txtcommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcommPer_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(102, 161);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 17);
            this.label13.TabIndex = 12;
            this.label13.Text = "Address2:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(736, 264);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(71, 17);
            this.label23.TabIndex = 147;
            this.label23.Text = "Comm Per:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(102, 187);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(67, 17);
            this.label14.TabIndex = 13;
            this.label14.Text = "Address3:";
            // 
            // chk3
            // 
            this.chk3.AutoSize = true;
            this.chk3.Location = new System.Drawing.Point(492, 58);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(15, 14);
            this.chk3.TabIndex = 11;
            this.chk3.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(130, 213);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(39, 17);
            this.label15.TabIndex = 14;
            this.label15.Text = "Area:";
            // 
            // chK2
            // 
            this.chK2.AutoSize = true;
            this.chK2.Location = new System.Drawing.Point(492, 34);
            this.chK2.Name = "chK2";
            this.chK2.Size = new System.Drawing.Size(15, 14);
            this.chK2.TabIndex = 7;
            this.chK2.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(520, 8);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(70, 17);
            this.label16.TabIndex = 15;
            this.label16.Text = "Phone(M):";
            // 
            // chk1
            // 
            this.chk1.AutoSize = true;
            this.chk1.Location = new System.Drawing.Point(492, 10);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(15, 14);
            this.chk1.TabIndex = 3;
            this.chk1.UseVisualStyleBackColor = true;
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(170, 158);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(316, 24);
            this.txtAddress2.TabIndex = 16;
            this.txtAddress2.TextChanged += new System.EventHandler(this.txtAddress2_TextChanged);
            this.txtAddress2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress2_KeyDown);
            // 
            // txtCtMob3
            // 
            this.txtCtMob3.Location = new System.Drawing.Point(356, 55);
            this.txtCtMob3.Name = "txtCtMob3";
            this.txtCtMob3.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob3.TabIndex = 8;
            // 
            // txtAddress3
            // 
            this.txtAddress3.Location = new System.Drawing.Point(170, 184);
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.Size = new System.Drawing.Size(316, 24);
            this.txtAddress3.TabIndex = 17;
            this.txtAddress3.TextChanged += new System.EventHandler(this.txtAddress3_TextChanged);
            // 
            // txtCtMob2
            // 
            this.txtCtMob2.Location = new System.Drawing.Point(356, 29);
            this.txtCtMob2.Name = "txtCtMob2";
            this.txtCtMob2.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob2.TabIndex = 5;
            // 
            // txtMobileNo
            // 
            this.txtMobileNo.Location = new System.Drawing.Point(590, 4);
            this.txtMobileNo.Name = "txtMobileNo";
            this.txtMobileNo.Size = new System.Drawing.Size(316, 24);
            this.txtMobileNo.TabIndex = 24;
            // 
            // txtCtMob1
            // 
            this.txtCtMob1.Location = new System.Drawing.Point(356, 4);
            this.txtCtMob1.Name = "txtCtMob1";
            this.txtCtMob1.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob1.TabIndex = 2;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(335, 32);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(24, 17);
            this.label41.TabIndex = 145;
            this.label41.Text = "M:";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(335, 55);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(24, 17);
            this.label40.TabIndex = 144;
            this.label40.Text = "M:";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(335, 7);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(24, 17);
            this.label39.TabIndex = 2;
            this.label39.Text = "M:";
            // 
            // txtCtPerson3
            // 
            this.txtCtPerson3.Location = new System.Drawing.Point(170, 55);
            this.txtCtPerson3.Name = "txtCtPerson3";
            this.txtCtPerson3.Size = new System.Drawing.Size(140, 24);
            this.txtCtPerson3.TabIndex = 6;
            this.txtCtPerson3.TextChanged += new System.EventHandler(this.txtCtPerson3_TextChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(523, 33);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(67, 17);
            this.label24.TabIndex = 34;
            this.label24.Text = "Phone(O):";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(90, 58);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(79, 17);
            this.label22.TabIndex = 132;
            this.label22.Text = "Ct. Person3:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(535, 213);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(55, 17);
            this.label25.TabIndex = 35;
            this.label25.Text = "PAN No:";
            // 
            // txtTdsPer
            // 
            this.txtTdsPer.Location = new System.Drawing.Point(828, 236);
            this.txtTdsPer.Name = "txtTdsPer";
            this.txtTdsPer.Size = new System.Drawing.Size(78, 24);
            this.txtTdsPer.TabIndex = 35;
            this.txtTdsPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTdsPer_KeyPress);
            // 
            // txtOfficeNo
            // 
            this.txtOfficeNo.Location = new System.Drawing.Point(590, 29);
            this.txtOfficeNo.Name = "txtOfficeNo";
            this.txtOfficeNo.Size = new System.Drawing.Size(316, 24);
            this.txtOfficeNo.TabIndex = 25;
            // 
            // lblTDSPer
            // 
            this.lblTDSPer.AutoSize = true;
            this.lblTDSPer.Location = new System.Drawing.Point(742, 238);
            this.lblTDSPer.Name = "lblTDSPer";
            this.lblTDSPer.Size = new System.Drawing.Size(60, 17);
            this.lblTDSPer.TabIndex = 130;
            this.lblTDSPer.Text = "TDS PER:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(524, 59);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(66, 17);
            this.label17.TabIndex = 38;
            this.label17.Text = "Phone(R):";
            // 
            // cmbTDSType
            // 
            this.cmbTDSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTDSType.FormattingEnabled = true;
            this.cmbTDSType.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmbTDSType.Location = new System.Drawing.Point(590, 236);
            this.cmbTDSType.Name = "cmbTDSType";
            this.cmbTDSType.Size = new System.Drawing.Size(146, 23);
            this.cmbTDSType.TabIndex = 34;
            this.cmbTDSType.SelectedIndexChanged += new System.EventHandler(this.cmbTDSType_SelectedIndexChanged);
            // 
            // txtResidenceNo
            // 
            this.txtResidenceNo.Location = new System.Drawing.Point(590, 55);
            this.txtResidenceNo.Name = "txtResidenceNo";
            this.txtResidenceNo.Size = new System.Drawing.Size(316, 24);
            this.txtResidenceNo.TabIndex = 26;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(555, 238);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 17);
            this.label4.TabIndex = 128;
            this.label4.Text = "TDS:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(559, 85);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(31, 17);
            this.label27.TabIndex = 41;
            this.label27.Text = "Fax:";
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(356, 260);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(129, 24);
            this.txtState.TabIndex = 22;
            this.txtState.TextChanged += new System.EventHandler(this.txtState_TextChanged);
            this.txtState.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtState_KeyDown);
            // 
            // txtFax
            // 
            this.txtFax.Location = new System.Drawing.Point(590, 81);
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(316, 24);
            this.txtFax.TabIndex = 27;
            // 
            // txtArea
            // 
            this.txtArea.Location = new System.Drawing.Point(169, 210);
            this.txtArea.Name = "txtArea";
            this.txtArea.Size = new System.Drawing.Size(316, 24);
            this.txtArea.TabIndex = 18;
            this.txtArea.TextChanged += new System.EventHandler(this.txtArea_TextChanged);
            this.txtArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArea_KeyDown);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(519, 135);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(71, 17);
            this.label28.TabIndex = 44;
            this.label28.Text = "Web Page:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(590, 107);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(316, 24);
            this.txtEmail.TabIndex = 28;
            // 
            // txtWebPage
            // 
            this.txtWebPage.Location = new System.Drawing.Point(590, 132);
            this.txtWebPage.Name = "txtWebPage";
            this.txtWebPage.Size = new System.Drawing.Size(316, 24);
            this.txtWebPage.TabIndex = 29;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(547, 113);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(43, 17);
            this.label18.TabIndex = 68;
            this.label18.Text = "Email:";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(170, 235);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(141, 24);
            this.txtCity.TabIndex = 19;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(312, 263);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(43, 17);
            this.label36.TabIndex = 65;
            this.label36.Text = "State:";
            // 
            // txtIncomeTax
            // 
            this.txtIncomeTax.Location = new System.Drawing.Point(590, 210);
            this.txtIncomeTax.Name = "txtIncomeTax";
            this.txtIncomeTax.Size = new System.Drawing.Size(316, 24);
            this.txtIncomeTax.TabIndex = 33;
            // 
            // txtPinCode
            // 
            this.txtPinCode.Location = new System.Drawing.Point(356, 235);
            this.txtPinCode.Name = "txtPinCode";
            this.txtPinCode.Size = new System.Drawing.Size(130, 24);
            this.txtPinCode.TabIndex = 20;
            this.txtPinCode.TextChanged += new System.EventHandler(this.txtPinCode_TextChanged);
            this.txtPinCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPinCode_KeyPress);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(135, 238);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(34, 17);
            this.label34.TabIndex = 51;
            this.label34.Text = "City:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(312, 238);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(30, 17);
            this.label35.TabIndex = 63;
            this.label35.Text = "Pin:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.chkBlackListedCust);
            this.tabPage2.Controls.Add(this.txtCommRate);
            this.tabPage2.Controls.Add(this.cmbCommtype);
            this.tabPage2.Controls.Add(this.txtRemarks1);
            this.tabPage2.Controls.Add(this.txtDeliveryAt);
            this.tabPage2.Controls.Add(this.label53);
            this.tabPage2.Controls.Add(this.label44);
            this.tabPage2.Controls.Add(this.label52);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(990, 368);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Additional Details";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCtPer4);
            this.groupBox1.Controls.Add(this.btnCtPer5);
            this.groupBox1.Controls.Add(this.btnCtPer6);
            this.groupBox1.Controls.Add(this.btnCtPer7);
            this.groupBox1.Controls.Add(this.btnCtPer8);
            this.groupBox1.Location = new System.Drawing.Point(467, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(503, 50);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Add New Branch";
            // 
            // btnCtPer4
            // 
            this.btnCtPer4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer4.ForeColor = System.Drawing.Color.Purple;
            this.btnCtPer4.Location = new System.Drawing.Point(6, 19);
            this.btnCtPer4.Name = "btnCtPer4";
            this.btnCtPer4.Size = new System.Drawing.Size(92, 25);
            this.btnCtPer4.TabIndex = 0;
            this.btnCtPer4.Text = "Branch 1";
            this.btnCtPer4.UseVisualStyleBackColor = true;
            this.btnCtPer4.Click += new System.EventHandler(this.btnCtPer4_Click);
            // 
            // btnCtPer5
            // 
            this.btnCtPer5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer5.ForeColor = System.Drawing.Color.Purple;
            this.btnCtPer5.Location = new System.Drawing.Point(104, 19);
            this.btnCtPer5.Name = "btnCtPer5";
            this.btnCtPer5.Size = new System.Drawing.Size(93, 25);
            this.btnCtPer5.TabIndex = 1;
            this.btnCtPer5.Text = "Branch 2";
            this.btnCtPer5.UseVisualStyleBackColor = true;
            this.btnCtPer5.Click += new System.EventHandler(this.btnCtPer5_Click);
            // 
            // btnCtPer6
            // 
            this.btnCtPer6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer6.ForeColor = System.Drawing.Color.Purple;
            this.btnCtPer6.Location = new System.Drawing.Point(203, 19);
            this.btnCtPer6.Name = "btnCtPer6";
            this.btnCtPer6.Size = new System.Drawing.Size(93, 25);
            this.btnCtPer6.TabIndex = 2;
            this.btnCtPer6.Text = "Branch 3";
            this.btnCtPer6.UseVisualStyleBackColor = true;
            this.btnCtPer6.Click += new System.EventHandler(this.btnCtPer6_Click);
            // 
            // btnCtPer7
            // 
            this.btnCtPer7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer7.ForeColor = System.Drawing.Color.Purple;
            this.btnCtPer7.Location = new System.Drawing.Point(302, 19);
            this.btnCtPer7.Name = "btnCtPer7";
            this.btnCtPer7.Size = new System.Drawing.Size(93, 25);
            this.btnCtPer7.TabIndex = 3;
            this.btnCtPer7.Text = "Branch 4";
            this.btnCtPer7.UseVisualStyleBackColor = true;
            this.btnCtPer7.Click += new System.EventHandler(this.btnCtPer7_Click);
            // 
            // btnCtPer8
            // 
            this.btnCtPer8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer8.ForeColor = System.Drawing.Color.Purple;
            this.btnCtPer8.Location = new System.Drawing.Point(401, 19);
            this.btnCtPer8.Name = "btnCtPer8";
            this.btnCtPer8.Size = new System.Drawing.Size(93, 25);
            this.btnCtPer8.TabIndex = 4;
            this.btnCtPer8.Text = "Branch 5";
            this.btnCtPer8.UseVisualStyleBackColor = true;
            this.btnCtPer8.Click += new System.EventHandler(this.btnCtPer8_Click);
            // 
            // chkBlackListedCust
            // 
            this.chkBlackListedCust.AutoSize = true;
            this.chkBlackListedCust.Location = new System.Drawing.Point(84, 6);
            this.chkBlackListedCust.Name = "chkBlackListedCust";
            this.chkBlackListedCust.Size = new System.Drawing.Size(125, 21);
            this.chkBlackListedCust.TabIndex = 0;
            this.chkBlackListedCust.Text = "Add To Black List";
            this.chkBlackListedCust.UseVisualStyleBackColor = true;
            this.chkBlackListedCust.CheckedChanged += new System.EventHandler(this.chkBlackListedCust_CheckedChanged);
            // 
            // txtCommRate
            // 
            this.txtCommRate.Location = new System.Drawing.Point(268, 156);
            this.txtCommRate.Name = "txtCommRate";
            this.txtCommRate.Size = new System.Drawing.Size(50, 24);
            this.txtCommRate.TabIndex = 5;
            this.txtCommRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCommRate.Visible = false;
            this.txtCommRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCommRate_KeyPress);
            // 
            // cmbCommtype
            // 
            this.cmbCommtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommtype.FormattingEnabled = true;
            this.cmbCommtype.Location = new System.Drawing.Point(196, 156);
            this.cmbCommtype.Name = "cmbCommtype";
            this.cmbCommtype.Size = new System.Drawing.Size(70, 23);
            this.cmbCommtype.TabIndex = 4;
            this.cmbCommtype.Visible = false;
            // 
            // txtRemarks1
            // 
            this.txtRemarks1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtRemarks1.Location = new System.Drawing.Point(85, 27);
            this.txtRemarks1.Multiline = true;
            this.txtRemarks1.Name = "txtRemarks1";
            this.txtRemarks1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRemarks1.Size = new System.Drawing.Size(376, 58);
            this.txtRemarks1.TabIndex = 1;
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtDeliveryAt.Location = new System.Drawing.Point(85, 91);
            this.txtDeliveryAt.Multiline = true;
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDeliveryAt.Size = new System.Drawing.Size(376, 59);
            this.txtDeliveryAt.TabIndex = 2;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(85, 159);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(112, 17);
            this.label53.TabIndex = 3;
            this.label53.Text = "SalesMan Comm :";
            this.label53.Visible = false;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(10, 112);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(79, 17);
            this.label44.TabIndex = 166;
            this.label44.Text = "Delievry At :";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(16, 30);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(66, 17);
            this.label52.TabIndex = 167;
            this.label52.Text = "Remarks :";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label51);
            this.tabPage3.Controls.Add(this.label43);
            this.tabPage3.Controls.Add(this.label42);
            this.tabPage3.Controls.Add(this.dtpInsuranceDate);
            this.tabPage3.Controls.Add(this.label38);
            this.tabPage3.Controls.Add(this.label33);
            this.tabPage3.Controls.Add(this.txtLicenceNo);
            this.tabPage3.Controls.Add(this.dtpLiecenceExpDate);
            this.tabPage3.Controls.Add(this.txtReputedPersonNumber);
            this.tabPage3.Controls.Add(this.label55);
            this.tabPage3.Controls.Add(this.txtReputedPersonName);
            this.tabPage3.Controls.Add(this.txtRefCtNo);
            this.tabPage3.Controls.Add(this.label54);
            this.tabPage3.Controls.Add(this.txtReferenceName);
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(990, 368);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Driver Details";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(496, 101);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(24, 17);
            this.label51.TabIndex = 186;
            this.label51.Text = "M:";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(496, 74);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(24, 17);
            this.label43.TabIndex = 185;
            this.label43.Text = "M:";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(496, 45);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(79, 17);
            this.label42.TabIndex = 3;
            this.label42.Text = "Expiry Date:";
            // 
            // dtpInsuranceDate
            // 
            this.dtpInsuranceDate.Checked = false;
            this.dtpInsuranceDate.CustomFormat = "dd/MM/yyyy";
            this.dtpInsuranceDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::ABM_6.Properties.Settings.Default, "date1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "d"));
            this.dtpInsuranceDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInsuranceDate.Location = new System.Drawing.Point(402, 42);
            this.dtpInsuranceDate.Name = "dtpInsuranceDate";
            this.dtpInsuranceDate.Size = new System.Drawing.Size(90, 24);
            this.dtpInsuranceDate.TabIndex = 2;
            this.dtpInsuranceDate.Value = global::ABM_6.Properties.Settings.Default.date1;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(313, 45);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(86, 17);
            this.label38.TabIndex = 1;
            this.label38.Text = "Licence Date:";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(86, 45);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(75, 17);
            this.label33.TabIndex = 182;
            this.label33.Text = "Licence No:";
            // 
            // txtLicenceNo
            // 
            this.txtLicenceNo.Location = new System.Drawing.Point(161, 42);
            this.txtLicenceNo.Name = "txtLicenceNo";
            this.txtLicenceNo.Size = new System.Drawing.Size(150, 24);
            this.txtLicenceNo.TabIndex = 0;
            // 
            // dtpLiecenceExpDate
            // 
            this.dtpLiecenceExpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLiecenceExpDate.Location = new System.Drawing.Point(577, 42);
            this.dtpLiecenceExpDate.Name = "dtpLiecenceExpDate";
            this.dtpLiecenceExpDate.Size = new System.Drawing.Size(99, 24);
            this.dtpLiecenceExpDate.TabIndex = 4;
            // 
            // txtReputedPersonNumber
            // 
            this.txtReputedPersonNumber.Location = new System.Drawing.Point(528, 101);
            this.txtReputedPersonNumber.Name = "txtReputedPersonNumber";
            this.txtReputedPersonNumber.Size = new System.Drawing.Size(148, 24);
            this.txtReputedPersonNumber.TabIndex = 8;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(16, 101);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(143, 17);
            this.label55.TabIndex = 28;
            this.label55.Text = "Reputed Person Name ";
            // 
            // txtReputedPersonName
            // 
            this.txtReputedPersonName.Location = new System.Drawing.Point(161, 98);
            this.txtReputedPersonName.Name = "txtReputedPersonName";
            this.txtReputedPersonName.Size = new System.Drawing.Size(331, 24);
            this.txtReputedPersonName.TabIndex = 7;
            // 
            // txtRefCtNo
            // 
            this.txtRefCtNo.Location = new System.Drawing.Point(528, 72);
            this.txtRefCtNo.Name = "txtRefCtNo";
            this.txtRefCtNo.Size = new System.Drawing.Size(148, 24);
            this.txtRefCtNo.TabIndex = 6;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(52, 74);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(107, 17);
            this.label54.TabIndex = 22;
            this.label54.Text = "Reference Name ";
            // 
            // txtReferenceName
            // 
            this.txtReferenceName.Location = new System.Drawing.Point(161, 72);
            this.txtReferenceName.Name = "txtReferenceName";
            this.txtReferenceName.Size = new System.Drawing.Size(331, 24);
            this.txtReferenceName.TabIndex = 5;
            // 
            // cmbUnderGrp
            // 
            this.cmbUnderGrp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnderGrp.FormattingEnabled = true;
            this.cmbUnderGrp.Location = new System.Drawing.Point(443, 85);
            this.cmbUnderGrp.Name = "cmbUnderGrp";
            this.cmbUnderGrp.Size = new System.Drawing.Size(234, 23);
            this.cmbUnderGrp.TabIndex = 3;
            this.cmbUnderGrp.SelectedIndexChanged += new System.EventHandler(this.cmbUnderGrp_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(351, 88);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(90, 17);
            this.label19.TabIndex = 6;
            this.label19.Text = "Under Group:";
            // 
            // txtDifference
            // 
            this.txtDifference.Location = new System.Drawing.Point(143, 99);
            this.txtDifference.Name = "txtDifference";
            this.txtDifference.ReadOnly = true;
            this.txtDifference.Size = new System.Drawing.Size(187, 24);
            this.txtDifference.TabIndex = 10;
            this.txtDifference.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(749, 133);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(234, 24);
            this.txtRemarks.TabIndex = 7;
            this.txtRemarks.Leave += new System.EventHandler(this.txtRemarks_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(102, 102);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 17);
            this.label9.TabIndex = 17;
            this.label9.Text = "Diff.:";
            // 
            // cmbSign
            // 
            this.cmbSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSign.FormattingEnabled = true;
            this.cmbSign.Items.AddRange(new object[] {
            "D",
            "C"});
            this.cmbSign.Location = new System.Drawing.Point(608, 135);
            this.cmbSign.Name = "cmbSign";
            this.cmbSign.Size = new System.Drawing.Size(68, 23);
            this.cmbSign.TabIndex = 6;
            // 
            // txtopeningBal
            // 
            this.txtopeningBal.Location = new System.Drawing.Point(443, 133);
            this.txtopeningBal.Name = "txtopeningBal";
            this.txtopeningBal.Size = new System.Drawing.Size(160, 24);
            this.txtopeningBal.TabIndex = 5;
            this.txtopeningBal.Text = "0.00";
            this.txtopeningBal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtopeningBal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtopeningBal_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(111, 76);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(27, 17);
            this.label8.TabIndex = 15;
            this.label8.Text = "Cr.:";
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Location = new System.Drawing.Point(443, 60);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(234, 24);
            this.txtDisplayName.TabIndex = 2;
            this.txtDisplayName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayName_KeyPress);
            // 
            // txtDebit
            // 
            this.txtDebit.Location = new System.Drawing.Point(143, 47);
            this.txtDebit.Name = "txtDebit";
            this.txtDebit.ReadOnly = true;
            this.txtDebit.Size = new System.Drawing.Size(187, 24);
            this.txtDebit.TabIndex = 8;
            this.txtDebit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.Location = new System.Drawing.Point(443, 36);
            this.txtAccountCode.Name = "txtAccountCode";
            this.txtAccountCode.Size = new System.Drawing.Size(234, 24);
            this.txtAccountCode.TabIndex = 1;
            this.txtAccountCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccountCode_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(110, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 17);
            this.label7.TabIndex = 13;
            this.label7.Text = "Dr.:";
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new System.Drawing.Point(443, 12);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(234, 24);
            this.txtAccountName.TabIndex = 0;
            this.txtAccountName.TextChanged += new System.EventHandler(this.txtAccountName_TextChanged);
            this.txtAccountName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccountName_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(682, 138);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 17);
            this.label6.TabIndex = 4;
            this.label6.Text = "Remarks:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(330, 134);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 17);
            this.label5.TabIndex = 3;
            this.label5.Text = "Opening Balance:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(395, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(349, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Display Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(399, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Code:";
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(143, 12);
            this.txtId.Name = "txtId";
            this.txtId.TabStop = false;
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(117, 24);
            this.txtId.TabIndex = 18;
            // 
            // gbMain
            // 
            this.gbMain.BackColor = System.Drawing.SystemColors.Control;
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbMain.ForeColor = System.Drawing.Color.Purple;
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 4;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(457, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(358, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 41;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(414, 4);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "ADD EMPLOYEE NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmEmployeeNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmEmployeeNew";
            this.Text = "0";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmEmployeeNew_Load);
            this.Activated += new System.EventHandler(this.frmEmployeeNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEmployeeNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmEmployeeNew_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEmployeeNew_FormClosing);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TextBox txtCredit;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtDifference;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtDebit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.ComboBox cmbSign;
        private System.Windows.Forms.TextBox txtopeningBal;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.TextBox txtAccountCode;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.ComboBox cmbUnderGrp;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtcommPer;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.CheckBox chk3;
        private System.Windows.Forms.CheckBox chK2;
        private System.Windows.Forms.CheckBox chk1;
        private System.Windows.Forms.TextBox txtCtMob3;
        private System.Windows.Forms.TextBox txtCtMob2;
        private System.Windows.Forms.TextBox txtCtMob1;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtCtPerson3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtTdsPer;
        private System.Windows.Forms.Label lblTDSPer;
        private System.Windows.Forms.ComboBox cmbTDSType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.TextBox txtArea;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtPinCode;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtIncomeTax;
        private System.Windows.Forms.ComboBox cmbAllvouchers;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtWebPage;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtResidenceNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtOfficeNo;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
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
        private System.Windows.Forms.TextBox txtprintingadd;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtMobileNo;
        private System.Windows.Forms.Button btnCtPer3;
        private System.Windows.Forms.Button btnCtPer2;
        private System.Windows.Forms.Button btnCtPer1;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCtPer4;
        private System.Windows.Forms.Button btnCtPer5;
        private System.Windows.Forms.Button btnCtPer6;
        private System.Windows.Forms.Button btnCtPer7;
        private System.Windows.Forms.Button btnCtPer8;
        private System.Windows.Forms.CheckBox chkBlackListedCust;
        private System.Windows.Forms.TextBox txtCommRate;
        private System.Windows.Forms.ComboBox cmbCommtype;
        private System.Windows.Forms.TextBox txtRemarks1;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox txtCtMob10;
        private System.Windows.Forms.TextBox txtCtMob9;
        private System.Windows.Forms.TextBox txtCtPerson9;
        private System.Windows.Forms.TextBox txtCtPerson10;
        private System.Windows.Forms.Button btnCtPer10;
        private System.Windows.Forms.CheckBox chk10;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Button btnCtPer9;
        private System.Windows.Forms.CheckBox chk9;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtDistrict;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtTinPassword;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.ComboBox cmbSubUnderGroup;
        private System.Windows.Forms.Label lblManualGroup;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private ObbeNix.ObbeNix alstParty;
        private System.Windows.Forms.ComboBox cmboIsparty;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtAadharNo;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox txtReferenceName;
        private System.Windows.Forms.TextBox txtReputedPersonNumber;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TextBox txtReputedPersonName;
        private System.Windows.Forms.TextBox txtRefCtNo;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.DateTimePicker dtpInsuranceDate;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtLicenceNo;
        private System.Windows.Forms.DateTimePicker dtpLiecenceExpDate;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label43;
    }
}
