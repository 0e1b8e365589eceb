using TeldeRia;

namespace ABM_6.Forms.Account
{
    partial class frmAgentNew
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCredit = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.cmbMSME = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtMSMEno = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.btnCustDetail = new System.Windows.Forms.Button();
            this.txtId = new System.Windows.Forms.TextBox();
            this.chkIsIGST = new System.Windows.Forms.CheckBox();
            this.label60 = new System.Windows.Forms.Label();
            this.cmbRegisterd = new System.Windows.Forms.ComboBox();
            this.label67 = new System.Windows.Forms.Label();
            this.txtAadharNo = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.txtcgstNo = new System.Windows.Forms.TextBox();
            this.txtIncomeTax = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtGStateCode = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.alstState = new TeldeRia.TeldeRia();
            this.cmbSubUnderGroup = new System.Windows.Forms.ComboBox();
            this.lblManualGroup = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtWhatsappNo = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.txtDistance = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.alstTransport = new ObbeNix.ObbeNix();
            this.label31 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.label85 = new System.Windows.Forms.Label();
            this.alstCustomer = new ObbeNix.ObbeNix();
            this.txtCINNo = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.txtTinPassword = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.cmboIsparty = new System.Windows.Forms.ComboBox();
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
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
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
            this.label20 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.txtTINNo = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txtCSTNo = new System.Windows.Forms.TextBox();
            this.txtCtPerson3 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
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
            this.label32 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.cmbAllvouchers = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtPinCode = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.alstParty = new ObbeNix.ObbeNix();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label65 = new System.Windows.Forms.Label();
            this.txtigstNo = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.txtsgstNo = new System.Windows.Forms.TextBox();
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
            this.label88 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.txtRateforInvoice1 = new System.Windows.Forms.TextBox();
            this.txtRateforInvoice = new System.Windows.Forms.TextBox();
            this.cmbItemRateType = new System.Windows.Forms.ComboBox();
            this.label86 = new System.Windows.Forms.Label();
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
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork.SuspendLayout();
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
            this.txtCredit.Location = new System.Drawing.Point(52, 83);
            this.txtCredit.Name = "txtCredit";
            this.txtCredit.ReadOnly = true;
            this.txtCredit.Size = new System.Drawing.Size(114, 24);
            this.txtCredit.TabIndex = 17;
            this.txtCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.cmbMSME);
            this.gbWork.Controls.Add(this.label38);
            this.gbWork.Controls.Add(this.txtMSMEno);
            this.gbWork.Controls.Add(this.label33);
            this.gbWork.Controls.Add(this.btnCustDetail);
            this.gbWork.Controls.Add(this.txtId);
            this.gbWork.Controls.Add(this.chkIsIGST);
            this.gbWork.Controls.Add(this.label60);
            this.gbWork.Controls.Add(this.cmbRegisterd);
            this.gbWork.Controls.Add(this.label67);
            this.gbWork.Controls.Add(this.txtAadharNo);
            this.gbWork.Controls.Add(this.label63);
            this.gbWork.Controls.Add(this.txtcgstNo);
            this.gbWork.Controls.Add(this.txtIncomeTax);
            this.gbWork.Controls.Add(this.label25);
            this.gbWork.Controls.Add(this.txtGStateCode);
            this.gbWork.Controls.Add(this.label59);
            this.gbWork.Controls.Add(this.alstState);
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
            // cmbMSME
            // 
            this.cmbMSME.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMSME.FormattingEnabled = true;
            this.cmbMSME.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmbMSME.Location = new System.Drawing.Point(785, 62);
            this.cmbMSME.Name = "cmbMSME";
            this.cmbMSME.Size = new System.Drawing.Size(44, 23);
            this.cmbMSME.TabIndex = 11;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(526, 64);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(70, 17);
            this.label38.TabIndex = 230;
            this.label38.Text = "MSME No:";
            // 
            // txtMSMEno
            // 
            this.txtMSMEno.Location = new System.Drawing.Point(599, 60);
            this.txtMSMEno.Name = "txtMSMEno";
            this.txtMSMEno.Size = new System.Drawing.Size(183, 24);
            this.txtMSMEno.TabIndex = 10;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(478, 272);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(55, 17);
            this.label33.TabIndex = 228;
            this.label33.Text = "PAN No:";
            // 
            // btnCustDetail
            // 
            this.btnCustDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCustDetail.Location = new System.Drawing.Point(785, 37);
            this.btnCustDetail.Name = "btnCustDetail";
            this.btnCustDetail.Size = new System.Drawing.Size(40, 25);
            this.btnCustDetail.TabIndex = 195;
            this.btnCustDetail.Text = "Get";
            this.btnCustDetail.UseVisualStyleBackColor = true;
            this.btnCustDetail.Click += new System.EventHandler(this.btnCustDetail_Click);
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(52, 17);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(117, 24);
            this.txtId.TabIndex = 18;
            this.txtId.TabStop = false;
            // 
            // chkIsIGST
            // 
            this.chkIsIGST.AutoSize = true;
            this.chkIsIGST.Location = new System.Drawing.Point(785, 111);
            this.chkIsIGST.Name = "chkIsIGST";
            this.chkIsIGST.Size = new System.Drawing.Size(96, 21);
            this.chkIsIGST.TabIndex = 16;
            this.chkIsIGST.Text = "Export IGST";
            this.chkIsIGST.UseVisualStyleBackColor = true;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label60.Location = new System.Drawing.Point(527, 112);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(70, 17);
            this.label60.TabIndex = 227;
            this.label60.Text = "GST Type :";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbRegisterd
            // 
            this.cmbRegisterd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegisterd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbRegisterd.FormattingEnabled = true;
            this.cmbRegisterd.Location = new System.Drawing.Point(599, 110);
            this.cmbRegisterd.Name = "cmbRegisterd";
            this.cmbRegisterd.Size = new System.Drawing.Size(183, 23);
            this.cmbRegisterd.TabIndex = 15;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(521, 87);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(75, 17);
            this.label67.TabIndex = 225;
            this.label67.Text = "Aadhar No:";
            // 
            // txtAadharNo
            // 
            this.txtAadharNo.Location = new System.Drawing.Point(599, 85);
            this.txtAadharNo.Name = "txtAadharNo";
            this.txtAadharNo.Size = new System.Drawing.Size(183, 24);
            this.txtAadharNo.TabIndex = 12;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(542, 42);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(55, 17);
            this.label63.TabIndex = 224;
            this.label63.Text = "GST No:";
            // 
            // txtcgstNo
            // 
            this.txtcgstNo.Location = new System.Drawing.Point(599, 37);
            this.txtcgstNo.Name = "txtcgstNo";
            this.txtcgstNo.Size = new System.Drawing.Size(183, 24);
            this.txtcgstNo.TabIndex = 9;
            // 
            // txtIncomeTax
            // 
            this.txtIncomeTax.Location = new System.Drawing.Point(841, 85);
            this.txtIncomeTax.Name = "txtIncomeTax";
            this.txtIncomeTax.Size = new System.Drawing.Size(154, 24);
            this.txtIncomeTax.TabIndex = 13;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(788, 90);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(55, 17);
            this.label25.TabIndex = 14;
            this.label25.Text = "PAN No:";
            // 
            // txtGStateCode
            // 
            this.txtGStateCode.Enabled = false;
            this.txtGStateCode.Location = new System.Drawing.Point(785, 14);
            this.txtGStateCode.Name = "txtGStateCode";
            this.txtGStateCode.Size = new System.Drawing.Size(49, 24);
            this.txtGStateCode.TabIndex = 10;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(553, 17);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(43, 17);
            this.label59.TabIndex = 215;
            this.label59.Text = "State:";
            // 
            // alstState
            // 
            this.alstState.Location = new System.Drawing.Point(599, 14);
            this.alstState.Name = "alstState";
            this.alstState.SelId = ((long)(0));
            this.alstState.SelText = "";
            this.alstState.Size = new System.Drawing.Size(183, 23);
            this.alstState.TabIndex = 8;
            this.alstState.SelIndexChanged += new TeldeRia.TeldeRia.SelItemListHandler(this.alstState_SelIndexChanged);
            this.alstState.ShowList += new TeldeRia.TeldeRia.ShowListHandler(this.alstState_ShowList);
            // 
            // cmbSubUnderGroup
            // 
            this.cmbSubUnderGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubUnderGroup.FormattingEnabled = true;
            this.cmbSubUnderGroup.Location = new System.Drawing.Point(286, 110);
            this.cmbSubUnderGroup.Name = "cmbSubUnderGroup";
            this.cmbSubUnderGroup.Size = new System.Drawing.Size(234, 23);
            this.cmbSubUnderGroup.TabIndex = 5;
            this.cmbSubUnderGroup.SelectedIndexChanged += new System.EventHandler(this.cmbSubUnderGroup_SelectedIndexChanged);
            // 
            // lblManualGroup
            // 
            this.lblManualGroup.AutoSize = true;
            this.lblManualGroup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblManualGroup.Location = new System.Drawing.Point(186, 114);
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
            this.tabControl1.TabIndex = 18;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtWhatsappNo);
            this.tabPage1.Controls.Add(this.label91);
            this.tabPage1.Controls.Add(this.button2);
            this.tabPage1.Controls.Add(this.txtDistance);
            this.tabPage1.Controls.Add(this.label82);
            this.tabPage1.Controls.Add(this.alstTransport);
            this.tabPage1.Controls.Add(this.label31);
            this.tabPage1.Controls.Add(this.button3);
            this.tabPage1.Controls.Add(this.label85);
            this.tabPage1.Controls.Add(this.alstCustomer);
            this.tabPage1.Controls.Add(this.txtCINNo);
            this.tabPage1.Controls.Add(this.label58);
            this.tabPage1.Controls.Add(this.label29);
            this.tabPage1.Controls.Add(this.txtTinPassword);
            this.tabPage1.Controls.Add(this.label30);
            this.tabPage1.Controls.Add(this.label50);
            this.tabPage1.Controls.Add(this.cmboIsparty);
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
            this.tabPage1.Controls.Add(this.txtTransport);
            this.tabPage1.Controls.Add(this.label26);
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
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.label41);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.label40);
            this.tabPage1.Controls.Add(this.txtTINNo);
            this.tabPage1.Controls.Add(this.label39);
            this.tabPage1.Controls.Add(this.txtCSTNo);
            this.tabPage1.Controls.Add(this.txtCtPerson3);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.label22);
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
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.txtCity);
            this.tabPage1.Controls.Add(this.cmbAllvouchers);
            this.tabPage1.Controls.Add(this.label36);
            this.tabPage1.Controls.Add(this.txtPinCode);
            this.tabPage1.Controls.Add(this.label34);
            this.tabPage1.Controls.Add(this.label35);
            this.tabPage1.Controls.Add(this.alstParty);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(990, 368);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Details";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(448, 234);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(40, 25);
            this.button2.TabIndex = 193;
            this.button2.Text = "Get";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txtDistance
            // 
            this.txtDistance.Location = new System.Drawing.Point(373, 234);
            this.txtDistance.Name = "txtDistance";
            this.txtDistance.Size = new System.Drawing.Size(72, 24);
            this.txtDistance.TabIndex = 192;
            this.txtDistance.TabStop = false;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(312, 238);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(63, 17);
            this.label82.TabIndex = 194;
            this.label82.Text = "Distance:";
            // 
            // alstTransport
            // 
            this.alstTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstTransport.Location = new System.Drawing.Point(589, 209);
            this.alstTransport.Name = "alstTransport";
            this.alstTransport.SelId = 0;
            this.alstTransport.SelText = "";
            this.alstTransport.SelText2 = "";
            this.alstTransport.ShowDefault = false;
            this.alstTransport.Size = new System.Drawing.Size(316, 26);
            this.alstTransport.TabIndex = 38;
            this.alstTransport.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstTransport_SelIndexChanged);
            this.alstTransport.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstTransport_ShowList);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(519, 215);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(70, 17);
            this.label31.TabIndex = 191;
            this.label31.Text = "Transport:";
            // 
            // button3
            // 
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(716, 338);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(19, 25);
            this.button3.TabIndex = 48;
            this.button3.Text = "::";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(522, 343);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(69, 17);
            this.label85.TabIndex = 187;
            this.label85.Text = "Customer:";
            // 
            // alstCustomer
            // 
            this.alstCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstCustomer.Location = new System.Drawing.Point(591, 337);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.SelText2 = "";
            this.alstCustomer.ShowDefault = false;
            this.alstCustomer.Size = new System.Drawing.Size(144, 26);
            this.alstCustomer.TabIndex = 47;
            this.alstCustomer.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // txtCINNo
            // 
            this.txtCINNo.Location = new System.Drawing.Point(800, 238);
            this.txtCINNo.Name = "txtCINNo";
            this.txtCINNo.Size = new System.Drawing.Size(106, 24);
            this.txtCINNo.TabIndex = 40;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(739, 241);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(52, 17);
            this.label58.TabIndex = 179;
            this.label58.Text = "CIN No:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(667, 314);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(73, 17);
            this.label29.TabIndex = 122;
            this.label29.Text = "MainParty:";
            // 
            // txtTinPassword
            // 
            this.txtTinPassword.Location = new System.Drawing.Point(589, 185);
            this.txtTinPassword.Name = "txtTinPassword";
            this.txtTinPassword.Size = new System.Drawing.Size(316, 24);
            this.txtTinPassword.TabIndex = 37;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(548, 314);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(43, 17);
            this.label30.TabIndex = 0;
            this.label30.Text = "Party:";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(498, 186);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(90, 17);
            this.label50.TabIndex = 177;
            this.label50.Text = "Tin Password:";
            // 
            // cmboIsparty
            // 
            this.cmboIsparty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboIsparty.FormattingEnabled = true;
            this.cmboIsparty.Location = new System.Drawing.Point(591, 312);
            this.cmboIsparty.Name = "cmboIsparty";
            this.cmboIsparty.Size = new System.Drawing.Size(70, 23);
            this.cmboIsparty.TabIndex = 45;
            this.cmboIsparty.SelectedIndexChanged += new System.EventHandler(this.cmboIsparty_SelectedIndexChanged);
            // 
            // txtDistrict
            // 
            this.txtDistrict.Location = new System.Drawing.Point(169, 259);
            this.txtDistrict.Name = "txtDistrict";
            this.txtDistrict.Size = new System.Drawing.Size(142, 24);
            this.txtDistrict.TabIndex = 26;
            this.txtDistrict.TextChanged += new System.EventHandler(this.txtDistrict_TextChanged);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label49.Location = new System.Drawing.Point(115, 262);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(54, 17);
            this.label49.TabIndex = 175;
            this.label49.Text = "District:";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCtMob10
            // 
            this.txtCtMob10.Location = new System.Drawing.Point(356, 106);
            this.txtCtMob10.Name = "txtCtMob10";
            this.txtCtMob10.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob10.TabIndex = 18;
            this.txtCtMob10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtMob9
            // 
            this.txtCtMob9.Location = new System.Drawing.Point(356, 80);
            this.txtCtMob9.Name = "txtCtMob9";
            this.txtCtMob9.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob9.TabIndex = 14;
            this.txtCtMob9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtPerson9
            // 
            this.txtCtPerson9.Location = new System.Drawing.Point(170, 80);
            this.txtCtPerson9.Name = "txtCtPerson9";
            this.txtCtPerson9.Size = new System.Drawing.Size(141, 24);
            this.txtCtPerson9.TabIndex = 12;
            this.txtCtPerson9.TextChanged += new System.EventHandler(this.txtCtPerson9_TextChanged);
            // 
            // txtCtPerson10
            // 
            this.txtCtPerson10.Location = new System.Drawing.Point(170, 106);
            this.txtCtPerson10.Name = "txtCtPerson10";
            this.txtCtPerson10.Size = new System.Drawing.Size(141, 24);
            this.txtCtPerson10.TabIndex = 16;
            this.txtCtPerson10.TextChanged += new System.EventHandler(this.txtCtPerson10_TextChanged);
            // 
            // btnCtPer10
            // 
            this.btnCtPer10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer10.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer10.Location = new System.Drawing.Point(312, 108);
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
            this.chk10.Location = new System.Drawing.Point(492, 109);
            this.chk10.Name = "chk10";
            this.chk10.Size = new System.Drawing.Size(15, 14);
            this.chk10.TabIndex = 19;
            this.chk10.UseVisualStyleBackColor = true;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(336, 108);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(24, 17);
            this.label47.TabIndex = 173;
            this.label47.Text = "M:";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label48.Location = new System.Drawing.Point(92, 107);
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
            this.btnCtPer9.Location = new System.Drawing.Point(312, 82);
            this.btnCtPer9.Name = "btnCtPer9";
            this.btnCtPer9.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer9.TabIndex = 13;
            this.btnCtPer9.Text = "::";
            this.btnCtPer9.UseVisualStyleBackColor = true;
            this.btnCtPer9.Click += new System.EventHandler(this.btnCtPer9_Click);
            // 
            // chk9
            // 
            this.chk9.AutoSize = true;
            this.chk9.Location = new System.Drawing.Point(492, 83);
            this.chk9.Name = "chk9";
            this.chk9.Size = new System.Drawing.Size(15, 14);
            this.chk9.TabIndex = 15;
            this.chk9.UseVisualStyleBackColor = true;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(335, 82);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(24, 17);
            this.label45.TabIndex = 171;
            this.label45.Text = "M:";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label46.Location = new System.Drawing.Point(91, 82);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(79, 17);
            this.label46.TabIndex = 170;
            this.label46.Text = "Ct. Person4:";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(589, 238);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(146, 24);
            this.txtTransport.TabIndex = 39;
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(519, 242);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(70, 17);
            this.label26.TabIndex = 150;
            this.label26.Text = "Transport:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(90, 7);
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
            this.btnCtPer3.Location = new System.Drawing.Point(311, 56);
            this.btnCtPer3.Name = "btnCtPer3";
            this.btnCtPer3.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer3.TabIndex = 9;
            this.btnCtPer3.Text = "::";
            this.btnCtPer3.UseVisualStyleBackColor = true;
            this.btnCtPer3.Click += new System.EventHandler(this.btnCtPer3_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(90, 30);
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
            this.btnCtPer2.Location = new System.Drawing.Point(311, 32);
            this.btnCtPer2.Name = "btnCtPer2";
            this.btnCtPer2.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer2.TabIndex = 5;
            this.btnCtPer2.Text = "::";
            this.btnCtPer2.UseVisualStyleBackColor = true;
            this.btnCtPer2.Click += new System.EventHandler(this.btnCtPer2_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(102, 134);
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
            this.btnCtPer1.Location = new System.Drawing.Point(311, 6);
            this.btnCtPer1.Name = "btnCtPer1";
            this.btnCtPer1.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer1.TabIndex = 1;
            this.btnCtPer1.Text = "::";
            this.btnCtPer1.UseVisualStyleBackColor = true;
            this.btnCtPer1.Click += new System.EventHandler(this.btnCtPer1_Click);
            // 
            // txtCtPerson1
            // 
            this.txtCtPerson1.Location = new System.Drawing.Point(170, 4);
            this.txtCtPerson1.Name = "txtCtPerson1";
            this.txtCtPerson1.Size = new System.Drawing.Size(140, 24);
            this.txtCtPerson1.TabIndex = 0;
            this.txtCtPerson1.TextChanged += new System.EventHandler(this.txtCtPerson1_TextChanged);
            // 
            // txtprintingadd
            // 
            this.txtprintingadd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtprintingadd.Location = new System.Drawing.Point(171, 284);
            this.txtprintingadd.Multiline = true;
            this.txtprintingadd.Name = "txtprintingadd";
            this.txtprintingadd.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtprintingadd.Size = new System.Drawing.Size(316, 82);
            this.txtprintingadd.TabIndex = 28;
            // 
            // txtCtPerson2
            // 
            this.txtCtPerson2.Location = new System.Drawing.Point(170, 29);
            this.txtCtPerson2.Name = "txtCtPerson2";
            this.txtCtPerson2.Size = new System.Drawing.Size(140, 24);
            this.txtCtPerson2.TabIndex = 4;
            this.txtCtPerson2.TextChanged += new System.EventHandler(this.txtCtPerson2_TextChanged);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(114, 290);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(55, 34);
            this.label37.TabIndex = 149;
            this.label37.Text = "Printing\r\n Adress:";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(170, 131);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(316, 24);
            this.txtAddress1.TabIndex = 20;
            this.txtAddress1.TextChanged += new System.EventHandler(this.txtAddress1_TextChanged);
            // 
            // txtcommPer
            // 
            this.txtcommPer.Location = new System.Drawing.Point(800, 288);
            this.txtcommPer.Name = "txtcommPer";
            this.txtcommPer.Size = new System.Drawing.Size(106, 24);
            this.txtcommPer.TabIndex = 44;
            this.txtcommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcommPer_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(102, 160);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 17);
            this.label13.TabIndex = 12;
            this.label13.Text = "Address2:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(739, 290);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(62, 17);
            this.label23.TabIndex = 147;
            this.label23.Text = "Comm %:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(102, 186);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(67, 17);
            this.label14.TabIndex = 13;
            this.label14.Text = "Address3:";
            // 
            // chk3
            // 
            this.chk3.AutoSize = true;
            this.chk3.Location = new System.Drawing.Point(492, 57);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(15, 14);
            this.chk3.TabIndex = 11;
            this.chk3.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(130, 212);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(39, 17);
            this.label15.TabIndex = 14;
            this.label15.Text = "Area:";
            // 
            // chK2
            // 
            this.chK2.AutoSize = true;
            this.chK2.Location = new System.Drawing.Point(492, 33);
            this.chK2.Name = "chK2";
            this.chK2.Size = new System.Drawing.Size(15, 14);
            this.chK2.TabIndex = 7;
            this.chK2.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(520, 7);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(70, 17);
            this.label16.TabIndex = 15;
            this.label16.Text = "Phone(M):";
            // 
            // chk1
            // 
            this.chk1.AutoSize = true;
            this.chk1.Location = new System.Drawing.Point(492, 9);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(15, 14);
            this.chk1.TabIndex = 3;
            this.chk1.UseVisualStyleBackColor = true;
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(170, 157);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(316, 24);
            this.txtAddress2.TabIndex = 21;
            this.txtAddress2.TextChanged += new System.EventHandler(this.txtAddress2_TextChanged);
            this.txtAddress2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress2_KeyDown);
            // 
            // txtCtMob3
            // 
            this.txtCtMob3.Location = new System.Drawing.Point(356, 54);
            this.txtCtMob3.Name = "txtCtMob3";
            this.txtCtMob3.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob3.TabIndex = 10;
            this.txtCtMob3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtAddress3
            // 
            this.txtAddress3.Location = new System.Drawing.Point(170, 183);
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.Size = new System.Drawing.Size(316, 24);
            this.txtAddress3.TabIndex = 22;
            this.txtAddress3.TextChanged += new System.EventHandler(this.txtAddress3_TextChanged);
            // 
            // txtCtMob2
            // 
            this.txtCtMob2.Location = new System.Drawing.Point(356, 28);
            this.txtCtMob2.Name = "txtCtMob2";
            this.txtCtMob2.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob2.TabIndex = 6;
            this.txtCtMob2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtMobileNo
            // 
            this.txtMobileNo.Location = new System.Drawing.Point(590, 3);
            this.txtMobileNo.Name = "txtMobileNo";
            this.txtMobileNo.Size = new System.Drawing.Size(316, 24);
            this.txtMobileNo.TabIndex = 29;
            // 
            // txtCtMob1
            // 
            this.txtCtMob1.Location = new System.Drawing.Point(356, 3);
            this.txtCtMob1.Name = "txtCtMob1";
            this.txtCtMob1.Size = new System.Drawing.Size(130, 24);
            this.txtCtMob1.TabIndex = 2;
            this.txtCtMob1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(720, 160);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(52, 17);
            this.label20.TabIndex = 23;
            this.label20.Text = "TIN No:";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(335, 31);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(24, 17);
            this.label41.TabIndex = 145;
            this.label41.Text = "M:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(537, 165);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 17);
            this.label21.TabIndex = 24;
            this.label21.Text = "CST No:";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(335, 54);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(24, 17);
            this.label40.TabIndex = 144;
            this.label40.Text = "M:";
            // 
            // txtTINNo
            // 
            this.txtTINNo.Location = new System.Drawing.Point(790, 157);
            this.txtTINNo.Name = "txtTINNo";
            this.txtTINNo.Size = new System.Drawing.Size(116, 24);
            this.txtTINNo.TabIndex = 36;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(335, 6);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(24, 17);
            this.label39.TabIndex = 2;
            this.label39.Text = "M:";
            // 
            // txtCSTNo
            // 
            this.txtCSTNo.Location = new System.Drawing.Point(590, 157);
            this.txtCSTNo.Name = "txtCSTNo";
            this.txtCSTNo.Size = new System.Drawing.Size(116, 24);
            this.txtCSTNo.TabIndex = 35;
            // 
            // txtCtPerson3
            // 
            this.txtCtPerson3.Location = new System.Drawing.Point(170, 54);
            this.txtCtPerson3.Name = "txtCtPerson3";
            this.txtCtPerson3.Size = new System.Drawing.Size(140, 24);
            this.txtCtPerson3.TabIndex = 8;
            this.txtCtPerson3.TextChanged += new System.EventHandler(this.txtCtPerson3_TextChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(523, 32);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(67, 17);
            this.label24.TabIndex = 34;
            this.label24.Text = "Phone(O):";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(90, 57);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(79, 17);
            this.label22.TabIndex = 132;
            this.label22.Text = "Ct. Person3:";
            // 
            // txtTdsPer
            // 
            this.txtTdsPer.Location = new System.Drawing.Point(800, 263);
            this.txtTdsPer.Name = "txtTdsPer";
            this.txtTdsPer.Size = new System.Drawing.Size(106, 24);
            this.txtTdsPer.TabIndex = 42;
            this.txtTdsPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTdsPer_KeyPress);
            // 
            // txtOfficeNo
            // 
            this.txtOfficeNo.Location = new System.Drawing.Point(590, 28);
            this.txtOfficeNo.Name = "txtOfficeNo";
            this.txtOfficeNo.Size = new System.Drawing.Size(316, 24);
            this.txtOfficeNo.TabIndex = 30;
            // 
            // lblTDSPer
            // 
            this.lblTDSPer.AutoSize = true;
            this.lblTDSPer.Location = new System.Drawing.Point(739, 265);
            this.lblTDSPer.Name = "lblTDSPer";
            this.lblTDSPer.Size = new System.Drawing.Size(60, 17);
            this.lblTDSPer.TabIndex = 130;
            this.lblTDSPer.Text = "TDS PER:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(524, 58);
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
            this.cmbTDSType.Location = new System.Drawing.Point(589, 263);
            this.cmbTDSType.Name = "cmbTDSType";
            this.cmbTDSType.Size = new System.Drawing.Size(146, 23);
            this.cmbTDSType.TabIndex = 41;
            this.cmbTDSType.SelectedIndexChanged += new System.EventHandler(this.cmbTDSType_SelectedIndexChanged);
            // 
            // txtResidenceNo
            // 
            this.txtResidenceNo.Location = new System.Drawing.Point(590, 54);
            this.txtResidenceNo.Name = "txtResidenceNo";
            this.txtResidenceNo.Size = new System.Drawing.Size(316, 24);
            this.txtResidenceNo.TabIndex = 31;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(555, 265);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 17);
            this.label4.TabIndex = 128;
            this.label4.Text = "TDS:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(559, 84);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(31, 17);
            this.label27.TabIndex = 41;
            this.label27.Text = "Fax:";
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(356, 259);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(129, 24);
            this.txtState.TabIndex = 27;
            this.txtState.TextChanged += new System.EventHandler(this.txtState_TextChanged);
            this.txtState.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtState_KeyDown);
            // 
            // txtFax
            // 
            this.txtFax.Location = new System.Drawing.Point(590, 80);
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(316, 24);
            this.txtFax.TabIndex = 32;
            // 
            // txtArea
            // 
            this.txtArea.Location = new System.Drawing.Point(169, 209);
            this.txtArea.Name = "txtArea";
            this.txtArea.Size = new System.Drawing.Size(142, 24);
            this.txtArea.TabIndex = 23;
            this.txtArea.TextChanged += new System.EventHandler(this.txtArea_TextChanged);
            this.txtArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArea_KeyDown);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(519, 138);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(71, 17);
            this.label28.TabIndex = 44;
            this.label28.Text = "Web Page:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(590, 106);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(316, 24);
            this.txtEmail.TabIndex = 33;
            // 
            // txtWebPage
            // 
            this.txtWebPage.Location = new System.Drawing.Point(590, 131);
            this.txtWebPage.Name = "txtWebPage";
            this.txtWebPage.Size = new System.Drawing.Size(316, 24);
            this.txtWebPage.TabIndex = 34;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(547, 112);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(43, 17);
            this.label18.TabIndex = 68;
            this.label18.Text = "Email:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(493, 290);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(97, 17);
            this.label32.TabIndex = 50;
            this.label32.Text = "Show Voucher:";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(170, 234);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(141, 24);
            this.txtCity.TabIndex = 24;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // cmbAllvouchers
            // 
            this.cmbAllvouchers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAllvouchers.FormattingEnabled = true;
            this.cmbAllvouchers.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmbAllvouchers.Location = new System.Drawing.Point(590, 288);
            this.cmbAllvouchers.Name = "cmbAllvouchers";
            this.cmbAllvouchers.Size = new System.Drawing.Size(146, 23);
            this.cmbAllvouchers.TabIndex = 43;
            this.cmbAllvouchers.Leave += new System.EventHandler(this.cmbAllvouchers_Leave);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(312, 262);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(43, 17);
            this.label36.TabIndex = 65;
            this.label36.Text = "State:";
            // 
            // txtPinCode
            // 
            this.txtPinCode.Location = new System.Drawing.Point(357, 209);
            this.txtPinCode.Name = "txtPinCode";
            this.txtPinCode.Size = new System.Drawing.Size(130, 24);
            this.txtPinCode.TabIndex = 25;
            this.txtPinCode.TextChanged += new System.EventHandler(this.txtPinCode_TextChanged);
            this.txtPinCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPinCode_KeyPress);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(135, 237);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(34, 17);
            this.label34.TabIndex = 51;
            this.label34.Text = "City:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(313, 212);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(30, 17);
            this.label35.TabIndex = 63;
            this.label35.Text = "Pin:";
            // 
            // alstParty
            // 
            this.alstParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstParty.Location = new System.Drawing.Point(740, 309);
            this.alstParty.Margin = new System.Windows.Forms.Padding(5);
            this.alstParty.Name = "alstParty";
            this.alstParty.SelId = 0;
            this.alstParty.SelText = "";
            this.alstParty.SelText2 = "";
            this.alstParty.ShowDefault = false;
            this.alstParty.Size = new System.Drawing.Size(245, 27);
            this.alstParty.TabIndex = 46;
            this.alstParty.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstParty_ShowList);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label65);
            this.tabPage2.Controls.Add(this.txtigstNo);
            this.tabPage2.Controls.Add(this.label64);
            this.tabPage2.Controls.Add(this.txtsgstNo);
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
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(625, 221);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(35, 17);
            this.label65.TabIndex = 204;
            this.label65.Text = "IGST";
            this.label65.Visible = false;
            // 
            // txtigstNo
            // 
            this.txtigstNo.Location = new System.Drawing.Point(679, 219);
            this.txtigstNo.Name = "txtigstNo";
            this.txtigstNo.Size = new System.Drawing.Size(183, 24);
            this.txtigstNo.TabIndex = 201;
            this.txtigstNo.Visible = false;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(625, 191);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(38, 17);
            this.label64.TabIndex = 203;
            this.label64.Text = "SGST";
            this.label64.Visible = false;
            // 
            // txtsgstNo
            // 
            this.txtsgstNo.Location = new System.Drawing.Point(679, 189);
            this.txtsgstNo.Name = "txtsgstNo";
            this.txtsgstNo.Size = new System.Drawing.Size(183, 24);
            this.txtsgstNo.TabIndex = 200;
            this.txtsgstNo.Visible = false;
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
            this.tabPage3.Controls.Add(this.label88);
            this.tabPage3.Controls.Add(this.label87);
            this.tabPage3.Controls.Add(this.txtRateforInvoice1);
            this.tabPage3.Controls.Add(this.txtRateforInvoice);
            this.tabPage3.Controls.Add(this.cmbItemRateType);
            this.tabPage3.Controls.Add(this.label86);
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(990, 368);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "ItemRate";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(301, 17);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(16, 17);
            this.label88.TabIndex = 18;
            this.label88.Text = "B";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(193, 17);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(35, 17);
            this.label87.TabIndex = 17;
            this.label87.Text = "Rate";
            // 
            // txtRateforInvoice1
            // 
            this.txtRateforInvoice1.Location = new System.Drawing.Point(245, 37);
            this.txtRateforInvoice1.Name = "txtRateforInvoice1";
            this.txtRateforInvoice1.ReadOnly = true;
            this.txtRateforInvoice1.Size = new System.Drawing.Size(144, 24);
            this.txtRateforInvoice1.TabIndex = 16;
            this.txtRateforInvoice1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtRateforInvoice
            // 
            this.txtRateforInvoice.Location = new System.Drawing.Point(181, 37);
            this.txtRateforInvoice.MaxLength = 4;
            this.txtRateforInvoice.Name = "txtRateforInvoice";
            this.txtRateforInvoice.Size = new System.Drawing.Size(61, 24);
            this.txtRateforInvoice.TabIndex = 15;
            this.txtRateforInvoice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRateforInvoice.TextChanged += new System.EventHandler(this.cmbItemRateType_SelectedIndexChanged);
            this.txtRateforInvoice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRateforInvoice_KeyPress);
            // 
            // cmbItemRateType
            // 
            this.cmbItemRateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItemRateType.FormattingEnabled = true;
            this.cmbItemRateType.Location = new System.Drawing.Point(108, 37);
            this.cmbItemRateType.Name = "cmbItemRateType";
            this.cmbItemRateType.Size = new System.Drawing.Size(70, 23);
            this.cmbItemRateType.TabIndex = 14;
            this.cmbItemRateType.SelectedIndexChanged += new System.EventHandler(this.cmbItemRateType_SelectedIndexChanged);
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(33, 40);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(72, 17);
            this.label86.TabIndex = 13;
            this.label86.Text = "ItemRate : ";
            // 
            // cmbUnderGrp
            // 
            this.cmbUnderGrp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnderGrp.FormattingEnabled = true;
            this.cmbUnderGrp.Location = new System.Drawing.Point(286, 86);
            this.cmbUnderGrp.Name = "cmbUnderGrp";
            this.cmbUnderGrp.Size = new System.Drawing.Size(234, 23);
            this.cmbUnderGrp.TabIndex = 3;
            this.cmbUnderGrp.SelectedIndexChanged += new System.EventHandler(this.cmbUnderGrp_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(194, 89);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(90, 17);
            this.label19.TabIndex = 6;
            this.label19.Text = "Under Group:";
            // 
            // txtDifference
            // 
            this.txtDifference.Location = new System.Drawing.Point(52, 109);
            this.txtDifference.Name = "txtDifference";
            this.txtDifference.ReadOnly = true;
            this.txtDifference.Size = new System.Drawing.Size(114, 24);
            this.txtDifference.TabIndex = 19;
            this.txtDifference.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(599, 134);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(183, 24);
            this.txtRemarks.TabIndex = 17;
            this.txtRemarks.Leave += new System.EventHandler(this.txtRemarks_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 112);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 17);
            this.label9.TabIndex = 18;
            this.label9.Text = "Diff.:";
            // 
            // cmbSign
            // 
            this.cmbSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSign.FormattingEnabled = true;
            this.cmbSign.Items.AddRange(new object[] {
            "D",
            "C"});
            this.cmbSign.Location = new System.Drawing.Point(451, 136);
            this.cmbSign.Name = "cmbSign";
            this.cmbSign.Size = new System.Drawing.Size(68, 23);
            this.cmbSign.TabIndex = 7;
            // 
            // txtopeningBal
            // 
            this.txtopeningBal.Location = new System.Drawing.Point(286, 134);
            this.txtopeningBal.Name = "txtopeningBal";
            this.txtopeningBal.Size = new System.Drawing.Size(160, 24);
            this.txtopeningBal.TabIndex = 6;
            this.txtopeningBal.Text = "0.00";
            this.txtopeningBal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtopeningBal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtopeningBal_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(20, 86);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(27, 17);
            this.label8.TabIndex = 16;
            this.label8.Text = "Cr.:";
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Location = new System.Drawing.Point(286, 61);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(234, 24);
            this.txtDisplayName.TabIndex = 2;
            this.txtDisplayName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayName_KeyPress);
            // 
            // txtDebit
            // 
            this.txtDebit.Location = new System.Drawing.Point(52, 57);
            this.txtDebit.Name = "txtDebit";
            this.txtDebit.ReadOnly = true;
            this.txtDebit.Size = new System.Drawing.Size(114, 24);
            this.txtDebit.TabIndex = 15;
            this.txtDebit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.Location = new System.Drawing.Point(286, 37);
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
            this.label7.Location = new System.Drawing.Point(19, 60);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 17);
            this.label7.TabIndex = 14;
            this.label7.Text = "Dr.:";
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new System.Drawing.Point(286, 13);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(234, 24);
            this.txtAccountName.TabIndex = 0;
            this.txtAccountName.TextChanged += new System.EventHandler(this.txtAccountName_TextChanged);
            this.txtAccountName.Leave += new System.EventHandler(this.txtAccountName_Leave);
            this.txtAccountName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccountName_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(525, 139);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 17);
            this.label6.TabIndex = 8;
            this.label6.Text = "Remarks:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(173, 135);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 17);
            this.label5.TabIndex = 3;
            this.label5.Text = "Opening Balance:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(200, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Agent Name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(192, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Display Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(204, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Agent Code:";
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
            this.lblHeader.Text = "AGENT NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtWhatsappNo
            // 
            this.txtWhatsappNo.Location = new System.Drawing.Point(831, 339);
            this.txtWhatsappNo.MaxLength = 10;
            this.txtWhatsappNo.Name = "txtWhatsappNo";
            this.txtWhatsappNo.Size = new System.Drawing.Size(121, 24);
            this.txtWhatsappNo.TabIndex = 49;
            this.txtWhatsappNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhatsappNo_KeyPress);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(739, 343);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(91, 17);
            this.label91.TabIndex = 196;
            this.label91.Text = "&WhatsappNo:";
            // 
            // frmAgentNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmAgentNew";
            this.Text = "0";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmAgentNew_Load);
            this.Activated += new System.EventHandler(this.frmAgentNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAgentNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmAgentNew_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAgentNew_FormClosing);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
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
        private System.Windows.Forms.ComboBox cmbMSME;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtMSMEno;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnCustDetail;
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.CheckBox chkIsIGST;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TextBox txtAadharNo;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.TextBox txtcgstNo;
        private System.Windows.Forms.TextBox txtIncomeTax;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label59;
        private TeldeRia.TeldeRia alstState;
        private System.Windows.Forms.ComboBox cmbSubUnderGroup;
        private System.Windows.Forms.Label lblManualGroup;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox txtWhatsappNo;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txtDistance;
        private System.Windows.Forms.Label label82;
        private ObbeNix.ObbeNix alstTransport;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label85;
        private ObbeNix.ObbeNix alstCustomer;
        private System.Windows.Forms.TextBox txtCINNo;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtTinPassword;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.ComboBox cmboIsparty;
        private System.Windows.Forms.TextBox txtDistrict;
        private System.Windows.Forms.Label label49;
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
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnCtPer3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnCtPer2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnCtPer1;
        private System.Windows.Forms.TextBox txtCtPerson1;
        private System.Windows.Forms.TextBox txtprintingadd;
        private System.Windows.Forms.TextBox txtCtPerson2;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtAddress1;
        private System.Windows.Forms.TextBox txtcommPer;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chk3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox chK2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox chk1;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.TextBox txtCtMob3;
        private System.Windows.Forms.TextBox txtAddress3;
        private System.Windows.Forms.TextBox txtCtMob2;
        private System.Windows.Forms.TextBox txtMobileNo;
        private System.Windows.Forms.TextBox txtCtMob1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtTINNo;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtCSTNo;
        private System.Windows.Forms.TextBox txtCtPerson3;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtTdsPer;
        private System.Windows.Forms.TextBox txtOfficeNo;
        private System.Windows.Forms.Label lblTDSPer;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbTDSType;
        private System.Windows.Forms.TextBox txtResidenceNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.TextBox txtArea;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.TextBox txtWebPage;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.ComboBox cmbAllvouchers;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtPinCode;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private ObbeNix.ObbeNix alstParty;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TextBox txtigstNo;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.TextBox txtsgstNo;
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
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.TextBox txtRateforInvoice1;
        private System.Windows.Forms.TextBox txtRateforInvoice;
        private System.Windows.Forms.ComboBox cmbItemRateType;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.ComboBox cmbUnderGrp;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtDifference;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbSign;
        private System.Windows.Forms.TextBox txtopeningBal;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.TextBox txtDebit;
        private System.Windows.Forms.TextBox txtAccountCode;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
    }
}
