namespace ABM_6.Forms.Account {
    partial class frmCustomerANew {

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.txtComm = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.alstRateList = new ObbeNix.ObbeNix();
            this.label26 = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.alstTransport = new ObbeNix.ObbeNix();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.btnCustDetail = new System.Windows.Forms.Button();
            this.chkBlackListedCust = new System.Windows.Forms.CheckBox();
            this.chkIsIGST = new System.Windows.Forms.CheckBox();
            this.txtId = new System.Windows.Forms.TextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.cmbRegisterd = new System.Windows.Forms.ComboBox();
            this.txtAadharNo = new System.Windows.Forms.TextBox();
            this.txtGStateCode = new System.Windows.Forms.TextBox();
            this.txtIncomeTax = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.alstState = new TeldeRia.TeldeRia();
            this.label63 = new System.Windows.Forms.Label();
            this.txtcgstNo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkUpdateAgent = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtDifference = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCredit = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDebit = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkOppBalance = new System.Windows.Forms.CheckBox();
            this.btnOpening = new System.Windows.Forms.Button();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.cmbSign = new System.Windows.Forms.ComboBox();
            this.txtopeningBal = new System.Windows.Forms.TextBox();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.txtAccountCode = new System.Windows.Forms.TextBox();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtWhatsappNo = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.txtCtMob10 = new System.Windows.Forms.TextBox();
            this.txtCtMob9 = new System.Windows.Forms.TextBox();
            this.txtCtPerson9 = new System.Windows.Forms.TextBox();
            this.txtCtPerson10 = new System.Windows.Forms.TextBox();
            this.btnCtPer10 = new System.Windows.Forms.Button();
            this.chk10 = new System.Windows.Forms.CheckBox();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.btnCtPer9 = new System.Windows.Forms.Button();
            this.chk9 = new System.Windows.Forms.CheckBox();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txtCtPerson4 = new System.Windows.Forms.TextBox();
            this.lblBrand = new System.Windows.Forms.Label();
            this.btnCtPer3 = new System.Windows.Forms.Button();
            this.txtBrandName = new System.Windows.Forms.TextBox();
            this.btnCtPer2 = new System.Windows.Forms.Button();
            this.btnCtPer1 = new System.Windows.Forms.Button();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.txtIFCSCode = new System.Windows.Forms.TextBox();
            this.txtBranchName = new System.Windows.Forms.TextBox();
            this.txtBankName = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txtBankAccNum = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtprintingadd = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.chk3 = new System.Windows.Forms.CheckBox();
            this.chK2 = new System.Windows.Forms.CheckBox();
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.txtCtMob3 = new System.Windows.Forms.TextBox();
            this.cmbAllvouchers = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtCtMob2 = new System.Windows.Forms.TextBox();
            this.txtCtMob1 = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.txtCtPerson3 = new System.Windows.Forms.TextBox();
            this.txtState = new System.Windows.Forms.TextBox();
            this.txtArea = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.alstParty = new ObbeNix.ObbeNix();
            this.cmboIsparty = new System.Windows.Forms.ComboBox();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.txtPaymentLimit = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtPinCode = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtPymtTerms = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtFax = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtResidenceNo = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtOfficeNo = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtCSTNo = new System.Windows.Forms.TextBox();
            this.txtTINNo = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtMobileNo = new System.Windows.Forms.TextBox();
            this.txtAddress3 = new System.Windows.Forms.TextBox();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.txtCtPerson2 = new System.Windows.Forms.TextBox();
            this.txtCtPerson1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtRange = new System.Windows.Forms.TextBox();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.txtEccNo = new System.Windows.Forms.TextBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.label49 = new System.Windows.Forms.Label();
            this.txtRateList = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.btnTransport = new System.Windows.Forms.Button();
            this.btnCity = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtDLNo1 = new System.Windows.Forms.TextBox();
            this.txtDLNo2 = new System.Windows.Forms.TextBox();
            this.txtDiv = new System.Windows.Forms.TextBox();
            this.cmbMSME = new System.Windows.Forms.ComboBox();
            this.label93 = new System.Windows.Forms.Label();
            this.txtMSMEno = new System.Windows.Forms.TextBox();
            this.gbMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtComm
            // 
            this.txtComm.Location = new System.Drawing.Point(704, 277);
            this.txtComm.Name = "txtComm";
            this.txtComm.Size = new System.Drawing.Size(135, 24);
            this.txtComm.TabIndex = 46;
            this.txtComm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtComm_KeyPress);
            // 
            // gbMain
            // 
            this.gbMain.BackColor = System.Drawing.SystemColors.Control;
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.txtRange);
            this.gbMain.Controls.Add(this.comboBox6);
            this.gbMain.Controls.Add(this.txtEccNo);
            this.gbMain.Controls.Add(this.comboBox5);
            this.gbMain.Controls.Add(this.label49);
            this.gbMain.Controls.Add(this.txtRateList);
            this.gbMain.Controls.Add(this.label50);
            this.gbMain.Controls.Add(this.label33);
            this.gbMain.Controls.Add(this.btnTransport);
            this.gbMain.Controls.Add(this.btnCity);
            this.gbMain.Controls.Add(this.label18);
            this.gbMain.Controls.Add(this.label19);
            this.gbMain.Controls.Add(this.label22);
            this.gbMain.Controls.Add(this.txtDLNo1);
            this.gbMain.Controls.Add(this.txtDLNo2);
            this.gbMain.Controls.Add(this.txtDiv);
            this.gbMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbMain.ForeColor = System.Drawing.Color.Purple;
            this.gbMain.Location = new System.Drawing.Point(2, -1);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 2;
            this.gbMain.TabStop = false;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.label42);
            this.pnlHeader.Controls.Add(this.alstRateList);
            this.pnlHeader.Controls.Add(this.label26);
            this.pnlHeader.Controls.Add(this.txtDiscount);
            this.pnlHeader.Controls.Add(this.alstTransport);
            this.pnlHeader.Location = new System.Drawing.Point(4, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 42;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(414, 4);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 40);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "CUSTOMER NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(202, 142);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(83, 17);
            this.label42.TabIndex = 131;
            this.label42.Text = "Rate List :";
            this.label42.Visible = false;
            // 
            // alstRateList
            // 
            this.alstRateList.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstRateList.Location = new System.Drawing.Point(291, 136);
            this.alstRateList.Name = "alstRateList";
            this.alstRateList.SelId = 0;
            this.alstRateList.SelText = "";
            this.alstRateList.SelText2 = "";
            this.alstRateList.ShowDefault = false;
            this.alstRateList.Size = new System.Drawing.Size(327, 26);
            this.alstRateList.TabIndex = 42;
            this.alstRateList.Visible = false;
            this.alstRateList.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstRateList_SelIndexChanged);
            this.alstRateList.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstRateList_ShowList);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(765, 8);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(94, 17);
            this.label26.TabIndex = 40;
            this.label26.Text = "Discount% :";
            this.label26.Visible = false;
            // 
            // txtDiscount
            // 
            this.txtDiscount.Location = new System.Drawing.Point(865, 1);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(91, 23);
            this.txtDiscount.TabIndex = 21;
            this.txtDiscount.Visible = false;
            this.txtDiscount.TextChanged += new System.EventHandler(this.txtDiscount_TextChanged);
            this.txtDiscount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscount_KeyPress);
            // 
            // alstTransport
            // 
            this.alstTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstTransport.Location = new System.Drawing.Point(31, -1);
            this.alstTransport.Name = "alstTransport";
            this.alstTransport.SelId = 0;
            this.alstTransport.SelText = "";
            this.alstTransport.SelText2 = "";
            this.alstTransport.ShowDefault = false;
            this.alstTransport.Size = new System.Drawing.Size(327, 26);
            this.alstTransport.TabIndex = 0;
            this.alstTransport.Visible = false;
            this.alstTransport.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstTransport_ShowList);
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
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(514, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 27);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(416, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 27);
            this.btnSave.TabIndex = 100;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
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
            this.gbWork.Controls.Add(this.label67);
            this.gbWork.Controls.Add(this.cmbRegisterd);
            this.gbWork.Controls.Add(this.txtAadharNo);
            this.gbWork.Controls.Add(this.txtGStateCode);
            this.gbWork.Controls.Add(this.txtIncomeTax);
            this.gbWork.Controls.Add(this.label66);
            this.gbWork.Controls.Add(this.alstState);
            this.gbWork.Controls.Add(this.label63);
            this.gbWork.Controls.Add(this.txtcgstNo);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.chkUpdateAgent);
            this.gbWork.Controls.Add(this.label25);
            this.gbWork.Controls.Add(this.txtDifference);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.txtCredit);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.txtDebit);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.groupBox2);
            this.gbWork.Controls.Add(this.groupBox4);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1008, 563);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // btnCustDetail
            // 
            this.btnCustDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCustDetail.Location = new System.Drawing.Point(958, 36);
            this.btnCustDetail.Name = "btnCustDetail";
            this.btnCustDetail.Size = new System.Drawing.Size(40, 25);
            this.btnCustDetail.TabIndex = 125;
            this.btnCustDetail.Text = "Get";
            this.btnCustDetail.UseVisualStyleBackColor = true;
            this.btnCustDetail.Click += new System.EventHandler(this.btnCustDetail_Click);
            // 
            // chkBlackListedCust
            // 
            this.chkBlackListedCust.AutoSize = true;
            this.chkBlackListedCust.Location = new System.Drawing.Point(85, 140);
            this.chkBlackListedCust.Name = "chkBlackListedCust";
            this.chkBlackListedCust.Size = new System.Drawing.Size(115, 19);
            this.chkBlackListedCust.TabIndex = 3;
            this.chkBlackListedCust.Text = "Add To Black List";
            this.chkBlackListedCust.UseVisualStyleBackColor = true;
            // 
            // chkIsIGST
            // 
            this.chkIsIGST.AutoSize = true;
            this.chkIsIGST.Location = new System.Drawing.Point(917, 110);
            this.chkIsIGST.Name = "chkIsIGST";
            this.chkIsIGST.Size = new System.Drawing.Size(88, 19);
            this.chkIsIGST.TabIndex = 14;
            this.chkIsIGST.Text = "Export IGST";
            this.chkIsIGST.UseVisualStyleBackColor = true;
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(54, 13);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(98, 23);
            this.txtId.TabIndex = 20;
            this.txtId.TabStop = false;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label60.Location = new System.Drawing.Point(699, 109);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(70, 17);
            this.label60.TabIndex = 223;
            this.label60.Text = "GST Type :";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(694, 83);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(69, 15);
            this.label67.TabIndex = 226;
            this.label67.Text = "Aadhar No:";
            // 
            // cmbRegisterd
            // 
            this.cmbRegisterd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegisterd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbRegisterd.FormattingEnabled = true;
            this.cmbRegisterd.Location = new System.Drawing.Point(772, 107);
            this.cmbRegisterd.Name = "cmbRegisterd";
            this.cmbRegisterd.Size = new System.Drawing.Size(141, 23);
            this.cmbRegisterd.TabIndex = 13;
            // 
            // txtAadharNo
            // 
            this.txtAadharNo.Location = new System.Drawing.Point(772, 82);
            this.txtAadharNo.Name = "txtAadharNo";
            this.txtAadharNo.Size = new System.Drawing.Size(108, 23);
            this.txtAadharNo.TabIndex = 12;
            // 
            // txtGStateCode
            // 
            this.txtGStateCode.Enabled = false;
            this.txtGStateCode.Location = new System.Drawing.Point(958, 11);
            this.txtGStateCode.Name = "txtGStateCode";
            this.txtGStateCode.Size = new System.Drawing.Size(45, 23);
            this.txtGStateCode.TabIndex = 9;
            // 
            // txtIncomeTax
            // 
            this.txtIncomeTax.Location = new System.Drawing.Point(933, 82);
            this.txtIncomeTax.Name = "txtIncomeTax";
            this.txtIncomeTax.Size = new System.Drawing.Size(67, 23);
            this.txtIncomeTax.TabIndex = 11;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(726, 13);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(40, 15);
            this.label66.TabIndex = 225;
            this.label66.Text = "State:";
            // 
            // alstState
            // 
            this.alstState.Location = new System.Drawing.Point(772, 10);
            this.alstState.Name = "alstState";
            this.alstState.SelId = ((long)(0));
            this.alstState.SelText = "";
            this.alstState.Size = new System.Drawing.Size(183, 23);
            this.alstState.TabIndex = 8;
            this.alstState.SelIndexChanged += new TeldeRia.TeldeRia.SelItemListHandler(this.alstState_SelIndexChanged);
            this.alstState.ShowList += new TeldeRia.TeldeRia.ShowListHandler(this.alstState_ShowList);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(714, 37);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(50, 15);
            this.label63.TabIndex = 224;
            this.label63.Text = "GST No:";
            // 
            // txtcgstNo
            // 
            this.txtcgstNo.Location = new System.Drawing.Point(772, 34);
            this.txtcgstNo.Name = "txtcgstNo";
            this.txtcgstNo.Size = new System.Drawing.Size(183, 23);
            this.txtcgstNo.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(880, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 15);
            this.label6.TabIndex = 223;
            this.label6.Text = "PAN No:";
            // 
            // chkUpdateAgent
            // 
            this.chkUpdateAgent.AutoSize = true;
            this.chkUpdateAgent.Location = new System.Drawing.Point(648, 144);
            this.chkUpdateAgent.Name = "chkUpdateAgent";
            this.chkUpdateAgent.Size = new System.Drawing.Size(172, 19);
            this.chkUpdateAgent.TabIndex = 8;
            this.chkUpdateAgent.Text = "Update Agent In reference";
            this.chkUpdateAgent.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(196, 152);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(47, 15);
            this.label25.TabIndex = 35;
            this.label25.Text = "Tax No:";
            this.label25.Visible = false;
            this.label25.Click += new System.EventHandler(this.label25_Click);
            // 
            // txtDifference
            // 
            this.txtDifference.Location = new System.Drawing.Point(49, 105);
            this.txtDifference.Name = "txtDifference";
            this.txtDifference.ReadOnly = true;
            this.txtDifference.Size = new System.Drawing.Size(194, 23);
            this.txtDifference.TabIndex = 5;
            this.txtDifference.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(8, 106);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(38, 17);
            this.label9.TabIndex = 17;
            this.label9.Text = "Diff. :";
            // 
            // txtCredit
            // 
            this.txtCredit.Location = new System.Drawing.Point(49, 78);
            this.txtCredit.Name = "txtCredit";
            this.txtCredit.ReadOnly = true;
            this.txtCredit.Size = new System.Drawing.Size(194, 23);
            this.txtCredit.TabIndex = 4;
            this.txtCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(16, 79);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, 17);
            this.label8.TabIndex = 15;
            this.label8.Text = "Cr. :";
            // 
            // txtDebit
            // 
            this.txtDebit.Location = new System.Drawing.Point(49, 52);
            this.txtDebit.Name = "txtDebit";
            this.txtDebit.ReadOnly = true;
            this.txtDebit.Size = new System.Drawing.Size(194, 23);
            this.txtDebit.TabIndex = 3;
            this.txtDebit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(14, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 17);
            this.label7.TabIndex = 13;
            this.label7.Text = "Dr. :";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkOppBalance);
            this.groupBox2.Controls.Add(this.btnOpening);
            this.groupBox2.Controls.Add(this.txtRemarks);
            this.groupBox2.Controls.Add(this.cmbSign);
            this.groupBox2.Controls.Add(this.txtopeningBal);
            this.groupBox2.Controls.Add(this.txtDisplayName);
            this.groupBox2.Controls.Add(this.txtAccountCode);
            this.groupBox2.Controls.Add(this.txtAccountName);
            this.groupBox2.Controls.Add(this.lblRemarks);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.groupBox2.ForeColor = System.Drawing.Color.Purple;
            this.groupBox2.Location = new System.Drawing.Point(259, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(383, 153);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // chkOppBalance
            // 
            this.chkOppBalance.AutoSize = true;
            this.chkOppBalance.Location = new System.Drawing.Point(148, 106);
            this.chkOppBalance.Name = "chkOppBalance";
            this.chkOppBalance.Size = new System.Drawing.Size(126, 21);
            this.chkOppBalance.TabIndex = 5;
            this.chkOppBalance.Text = "Opening Balance";
            this.chkOppBalance.UseVisualStyleBackColor = true;
            this.chkOppBalance.CheckedChanged += new System.EventHandler(this.chkOppBalance_CheckedChanged);
            // 
            // btnOpening
            // 
            this.btnOpening.Enabled = false;
            this.btnOpening.Location = new System.Drawing.Point(314, 105);
            this.btnOpening.Name = "btnOpening";
            this.btnOpening.Size = new System.Drawing.Size(64, 20);
            this.btnOpening.TabIndex = 6;
            this.btnOpening.Text = "::";
            this.btnOpening.UseVisualStyleBackColor = true;
            this.btnOpening.Click += new System.EventHandler(this.btnOpening_Click);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(145, 127);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(234, 24);
            this.txtRemarks.TabIndex = 7;
            // 
            // cmbSign
            // 
            this.cmbSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSign.FormattingEnabled = true;
            this.cmbSign.Location = new System.Drawing.Point(314, 81);
            this.cmbSign.Name = "cmbSign";
            this.cmbSign.Size = new System.Drawing.Size(64, 23);
            this.cmbSign.TabIndex = 4;
            // 
            // txtopeningBal
            // 
            this.txtopeningBal.Location = new System.Drawing.Point(145, 82);
            this.txtopeningBal.Name = "txtopeningBal";
            this.txtopeningBal.Size = new System.Drawing.Size(163, 24);
            this.txtopeningBal.TabIndex = 3;
            this.txtopeningBal.Text = "0.00";
            this.txtopeningBal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtopeningBal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtopeningBal_KeyPress);
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Location = new System.Drawing.Point(145, 58);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(234, 24);
            this.txtDisplayName.TabIndex = 2;
            this.txtDisplayName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDisplayName_KeyDown);
            this.txtDisplayName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayName_KeyPress);
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.Location = new System.Drawing.Point(145, 34);
            this.txtAccountCode.Name = "txtAccountCode";
            this.txtAccountCode.Size = new System.Drawing.Size(234, 24);
            this.txtAccountCode.TabIndex = 1;
            this.txtAccountCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccountCode_KeyPress);
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new System.Drawing.Point(145, 10);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(234, 24);
            this.txtAccountName.TabIndex = 0;
            this.txtAccountName.TextChanged += new System.EventHandler(this.txtAccountName_TextChanged);
            this.txtAccountName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccountName_KeyDown);
            this.txtAccountName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccountName_KeyPress);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(12, 130);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(128, 17);
            this.lblRemarks.TabIndex = 4;
            this.lblRemarks.Text = "Remarks/Reference:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 17);
            this.label5.TabIndex = 3;
            this.label5.Text = "Opening Balance:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(48, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Display Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Customer Code:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Customer Name:";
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
            this.groupBox4.Controls.Add(this.label52);
            this.groupBox4.Controls.Add(this.txtCategory);
            this.groupBox4.Controls.Add(this.label51);
            this.groupBox4.Controls.Add(this.txtCtPerson4);
            this.groupBox4.Controls.Add(this.lblBrand);
            this.groupBox4.Controls.Add(this.btnCtPer3);
            this.groupBox4.Controls.Add(this.txtBrandName);
            this.groupBox4.Controls.Add(this.btnCtPer2);
            this.groupBox4.Controls.Add(this.btnCtPer1);
            this.groupBox4.Controls.Add(this.label48);
            this.groupBox4.Controls.Add(this.label47);
            this.groupBox4.Controls.Add(this.txtIFCSCode);
            this.groupBox4.Controls.Add(this.txtBranchName);
            this.groupBox4.Controls.Add(this.txtBankName);
            this.groupBox4.Controls.Add(this.label46);
            this.groupBox4.Controls.Add(this.txtBankAccNum);
            this.groupBox4.Controls.Add(this.label45);
            this.groupBox4.Controls.Add(this.txtEmail);
            this.groupBox4.Controls.Add(this.label44);
            this.groupBox4.Controls.Add(this.txtTransport);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.txtComm);
            this.groupBox4.Controls.Add(this.txtprintingadd);
            this.groupBox4.Controls.Add(this.label43);
            this.groupBox4.Controls.Add(this.chk3);
            this.groupBox4.Controls.Add(this.chK2);
            this.groupBox4.Controls.Add(this.chk1);
            this.groupBox4.Controls.Add(this.txtCtMob3);
            this.groupBox4.Controls.Add(this.cmbAllvouchers);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Controls.Add(this.txtCtMob2);
            this.groupBox4.Controls.Add(this.txtCtMob1);
            this.groupBox4.Controls.Add(this.label41);
            this.groupBox4.Controls.Add(this.label40);
            this.groupBox4.Controls.Add(this.label39);
            this.groupBox4.Controls.Add(this.label38);
            this.groupBox4.Controls.Add(this.txtCtPerson3);
            this.groupBox4.Controls.Add(this.txtState);
            this.groupBox4.Controls.Add(this.txtArea);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.alstParty);
            this.groupBox4.Controls.Add(this.cmboIsparty);
            this.groupBox4.Controls.Add(this.alstAgent);
            this.groupBox4.Controls.Add(this.txtPaymentLimit);
            this.groupBox4.Controls.Add(this.txtCity);
            this.groupBox4.Controls.Add(this.label36);
            this.groupBox4.Controls.Add(this.txtPinCode);
            this.groupBox4.Controls.Add(this.label35);
            this.groupBox4.Controls.Add(this.label34);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.label31);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.txtPymtTerms);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.txtFax);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.txtResidenceNo);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.txtOfficeNo);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.txtCSTNo);
            this.groupBox4.Controls.Add(this.txtTINNo);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.txtMobileNo);
            this.groupBox4.Controls.Add(this.txtAddress3);
            this.groupBox4.Controls.Add(this.txtAddress2);
            this.groupBox4.Controls.Add(this.label16);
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
            this.groupBox4.Location = new System.Drawing.Point(90, 158);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(843, 399);
            this.groupBox4.TabIndex = 15;
            this.groupBox4.TabStop = false;
            this.groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            // 
            // txtWhatsappNo
            // 
            this.txtWhatsappNo.Location = new System.Drawing.Point(511, 366);
            this.txtWhatsappNo.MaxLength = 10;
            this.txtWhatsappNo.Name = "txtWhatsappNo";
            this.txtWhatsappNo.Size = new System.Drawing.Size(136, 24);
            this.txtWhatsappNo.TabIndex = 50;
            this.txtWhatsappNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhatsappNo_KeyPress);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(419, 368);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(91, 17);
            this.label91.TabIndex = 188;
            this.label91.Text = "&WhatsappNo:";
            // 
            // txtCtMob10
            // 
            this.txtCtMob10.Location = new System.Drawing.Point(287, 117);
            this.txtCtMob10.Name = "txtCtMob10";
            this.txtCtMob10.Size = new System.Drawing.Size(117, 24);
            this.txtCtMob10.TabIndex = 183;
            this.txtCtMob10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtMob9
            // 
            this.txtCtMob9.Location = new System.Drawing.Point(287, 91);
            this.txtCtMob9.Name = "txtCtMob9";
            this.txtCtMob9.Size = new System.Drawing.Size(117, 24);
            this.txtCtMob9.TabIndex = 14;
            this.txtCtMob9.Visible = false;
            this.txtCtMob9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtPerson9
            // 
            this.txtCtPerson9.Location = new System.Drawing.Point(109, 91);
            this.txtCtPerson9.Name = "txtCtPerson9";
            this.txtCtPerson9.Size = new System.Drawing.Size(133, 24);
            this.txtCtPerson9.TabIndex = 12;
            this.txtCtPerson9.Visible = false;
            this.txtCtPerson9.TextChanged += new System.EventHandler(this.txtCtPerson9_TextChanged);
            // 
            // txtCtPerson10
            // 
            this.txtCtPerson10.Location = new System.Drawing.Point(109, 117);
            this.txtCtPerson10.Name = "txtCtPerson10";
            this.txtCtPerson10.Size = new System.Drawing.Size(133, 24);
            this.txtCtPerson10.TabIndex = 16;
            this.txtCtPerson10.TextChanged += new System.EventHandler(this.txtCtPerson10_TextChanged);
            // 
            // btnCtPer10
            // 
            this.btnCtPer10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer10.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer10.Location = new System.Drawing.Point(243, 119);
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
            this.chk10.Location = new System.Drawing.Point(408, 120);
            this.chk10.Name = "chk10";
            this.chk10.Size = new System.Drawing.Size(15, 14);
            this.chk10.TabIndex = 19;
            this.chk10.TabStop = false;
            this.chk10.UseVisualStyleBackColor = true;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(266, 119);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(24, 17);
            this.label55.TabIndex = 18;
            this.label55.Text = "M:";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label56.Location = new System.Drawing.Point(31, 118);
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
            this.btnCtPer9.Location = new System.Drawing.Point(243, 93);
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
            this.chk9.Location = new System.Drawing.Point(408, 94);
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
            this.label57.Location = new System.Drawing.Point(266, 93);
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
            this.label58.Location = new System.Drawing.Point(30, 93);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(79, 17);
            this.label58.TabIndex = 185;
            this.label58.Text = "Ct. Person4:";
            this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label58.Visible = false;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(648, 340);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(65, 17);
            this.label52.TabIndex = 162;
            this.label52.Text = "Category:";
            // 
            // txtCategory
            // 
            this.txtCategory.Location = new System.Drawing.Point(717, 337);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Size = new System.Drawing.Size(118, 24);
            this.txtCategory.TabIndex = 49;
            this.txtCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCategory_KeyDown);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(437, 340);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(73, 17);
            this.label51.TabIndex = 160;
            this.label51.Text = "Proprietor:";
            // 
            // txtCtPerson4
            // 
            this.txtCtPerson4.Location = new System.Drawing.Point(511, 337);
            this.txtCtPerson4.Name = "txtCtPerson4";
            this.txtCtPerson4.Size = new System.Drawing.Size(136, 24);
            this.txtCtPerson4.TabIndex = 48;
            // 
            // lblBrand
            // 
            this.lblBrand.AutoSize = true;
            this.lblBrand.Location = new System.Drawing.Point(462, 309);
            this.lblBrand.Name = "lblBrand";
            this.lblBrand.Size = new System.Drawing.Size(48, 17);
            this.lblBrand.TabIndex = 5;
            this.lblBrand.Text = "Brand:";
            // 
            // btnCtPer3
            // 
            this.btnCtPer3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer3.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer3.Location = new System.Drawing.Point(243, 67);
            this.btnCtPer3.Name = "btnCtPer3";
            this.btnCtPer3.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer3.TabIndex = 9;
            this.btnCtPer3.Text = "::";
            this.btnCtPer3.UseVisualStyleBackColor = true;
            this.btnCtPer3.Click += new System.EventHandler(this.btnCtPer3_Click);
            // 
            // txtBrandName
            // 
            this.txtBrandName.Location = new System.Drawing.Point(511, 307);
            this.txtBrandName.Name = "txtBrandName";
            this.txtBrandName.Size = new System.Drawing.Size(136, 24);
            this.txtBrandName.TabIndex = 47;
            this.txtBrandName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBrandName_KeyDown);
            // 
            // btnCtPer2
            // 
            this.btnCtPer2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer2.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer2.Location = new System.Drawing.Point(243, 41);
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
            this.btnCtPer1.Location = new System.Drawing.Point(243, 13);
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
            this.label48.Location = new System.Drawing.Point(658, 71);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(36, 17);
            this.label48.TabIndex = 158;
            this.label48.Text = "IFCS:";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(456, 70);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(54, 17);
            this.label47.TabIndex = 157;
            this.label47.Text = "Branch:";
            // 
            // txtIFCSCode
            // 
            this.txtIFCSCode.Location = new System.Drawing.Point(704, 66);
            this.txtIFCSCode.Name = "txtIFCSCode";
            this.txtIFCSCode.Size = new System.Drawing.Size(134, 24);
            this.txtIFCSCode.TabIndex = 35;
            // 
            // txtBranchName
            // 
            this.txtBranchName.Location = new System.Drawing.Point(511, 66);
            this.txtBranchName.Name = "txtBranchName";
            this.txtBranchName.Size = new System.Drawing.Size(122, 24);
            this.txtBranchName.TabIndex = 34;
            this.txtBranchName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBranchName_KeyDown);
            // 
            // txtBankName
            // 
            this.txtBankName.Location = new System.Drawing.Point(702, 39);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.Size = new System.Drawing.Size(136, 24);
            this.txtBankName.TabIndex = 33;
            this.txtBankName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBankName_KeyDown);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(652, 43);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(42, 17);
            this.label46.TabIndex = 153;
            this.label46.Text = "Bank:";
            // 
            // txtBankAccNum
            // 
            this.txtBankAccNum.Location = new System.Drawing.Point(511, 39);
            this.txtBankAccNum.Name = "txtBankAccNum";
            this.txtBankAccNum.Size = new System.Drawing.Size(122, 24);
            this.txtBankAccNum.TabIndex = 32;
            this.txtBankAccNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBankAccNum_KeyPress);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(425, 43);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(85, 17);
            this.label45.TabIndex = 7;
            this.label45.Text = "Bank A/c No:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(511, 143);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(327, 24);
            this.txtEmail.TabIndex = 39;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(467, 144);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(43, 17);
            this.label44.TabIndex = 150;
            this.label44.Text = "Email:";
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(511, 91);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(327, 24);
            this.txtTransport.TabIndex = 36;
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(648, 280);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(49, 17);
            this.label23.TabIndex = 26;
            this.label23.Text = "Comm:";
            // 
            // txtprintingadd
            // 
            this.txtprintingadd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtprintingadd.Location = new System.Drawing.Point(109, 291);
            this.txtprintingadd.Multiline = true;
            this.txtprintingadd.Name = "txtprintingadd";
            this.txtprintingadd.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtprintingadd.Size = new System.Drawing.Size(295, 77);
            this.txtprintingadd.TabIndex = 27;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(4, 295);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(101, 17);
            this.label43.TabIndex = 148;
            this.label43.Text = "Printing Adress:";
            // 
            // chk3
            // 
            this.chk3.AutoSize = true;
            this.chk3.Location = new System.Drawing.Point(408, 69);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(15, 14);
            this.chk3.TabIndex = 11;
            this.chk3.TabStop = false;
            this.chk3.UseVisualStyleBackColor = true;
            // 
            // chK2
            // 
            this.chK2.AutoSize = true;
            this.chK2.Location = new System.Drawing.Point(408, 43);
            this.chK2.Name = "chK2";
            this.chK2.Size = new System.Drawing.Size(15, 14);
            this.chK2.TabIndex = 7;
            this.chK2.TabStop = false;
            this.chK2.UseVisualStyleBackColor = true;
            // 
            // chk1
            // 
            this.chk1.AutoSize = true;
            this.chk1.Location = new System.Drawing.Point(408, 17);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(15, 14);
            this.chk1.TabIndex = 3;
            this.chk1.TabStop = false;
            this.chk1.UseVisualStyleBackColor = true;
            // 
            // txtCtMob3
            // 
            this.txtCtMob3.Location = new System.Drawing.Point(287, 66);
            this.txtCtMob3.Name = "txtCtMob3";
            this.txtCtMob3.Size = new System.Drawing.Size(117, 24);
            this.txtCtMob3.TabIndex = 10;
            this.txtCtMob3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // cmbAllvouchers
            // 
            this.cmbAllvouchers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAllvouchers.FormattingEnabled = true;
            this.cmbAllvouchers.Location = new System.Drawing.Point(724, 247);
            this.cmbAllvouchers.Name = "cmbAllvouchers";
            this.cmbAllvouchers.Size = new System.Drawing.Size(115, 23);
            this.cmbAllvouchers.TabIndex = 44;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(606, 250);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(100, 17);
            this.label32.TabIndex = 50;
            this.label32.Text = "Show  Voucher:";
            // 
            // txtCtMob2
            // 
            this.txtCtMob2.Location = new System.Drawing.Point(287, 39);
            this.txtCtMob2.Name = "txtCtMob2";
            this.txtCtMob2.Size = new System.Drawing.Size(117, 24);
            this.txtCtMob2.TabIndex = 6;
            this.txtCtMob2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtMob1
            // 
            this.txtCtMob1.Location = new System.Drawing.Point(287, 13);
            this.txtCtMob1.Name = "txtCtMob1";
            this.txtCtMob1.Size = new System.Drawing.Size(117, 24);
            this.txtCtMob1.TabIndex = 2;
            this.txtCtMob1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(266, 42);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(24, 17);
            this.label41.TabIndex = 123;
            this.label41.Text = "M:";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(266, 67);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(24, 17);
            this.label40.TabIndex = 122;
            this.label40.Text = "M:";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(266, 15);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(24, 17);
            this.label39.TabIndex = 121;
            this.label39.Text = "M:";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(26, 69);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(79, 17);
            this.label38.TabIndex = 120;
            this.label38.Text = "Ct. Person3:";
            // 
            // txtCtPerson3
            // 
            this.txtCtPerson3.Location = new System.Drawing.Point(109, 66);
            this.txtCtPerson3.Name = "txtCtPerson3";
            this.txtCtPerson3.Size = new System.Drawing.Size(133, 24);
            this.txtCtPerson3.TabIndex = 8;
            this.txtCtPerson3.TextChanged += new System.EventHandler(this.txtCtPerson3_TextChanged);
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(109, 265);
            this.txtState.Multiline = true;
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(295, 23);
            this.txtState.TabIndex = 26;
            this.txtState.Visible = false;
            this.txtState.TextChanged += new System.EventHandler(this.txtState_TextChanged);
            this.txtState.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtState_KeyDown);
            // 
            // txtArea
            // 
            this.txtArea.Location = new System.Drawing.Point(109, 215);
            this.txtArea.Multiline = true;
            this.txtArea.Name = "txtArea";
            this.txtArea.Size = new System.Drawing.Size(295, 23);
            this.txtArea.TabIndex = 23;
            this.txtArea.TextChanged += new System.EventHandler(this.txtArea_TextChanged);
            this.txtArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArea_KeyDown);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(437, 201);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(73, 17);
            this.label37.TabIndex = 118;
            this.label37.Text = "MainParty:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(467, 172);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 17);
            this.label4.TabIndex = 117;
            this.label4.Text = "Party:";
            // 
            // alstParty
            // 
            this.alstParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstParty.Location = new System.Drawing.Point(511, 196);
            this.alstParty.Margin = new System.Windows.Forms.Padding(5);
            this.alstParty.Name = "alstParty";
            this.alstParty.SelId = 0;
            this.alstParty.SelText = "";
            this.alstParty.SelText2 = "";
            this.alstParty.ShowDefault = false;
            this.alstParty.Size = new System.Drawing.Size(327, 26);
            this.alstParty.TabIndex = 41;
            this.alstParty.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstParty_SelIndexChanged);
            this.alstParty.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstParty_ShowList);
            // 
            // cmboIsparty
            // 
            this.cmboIsparty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboIsparty.FormattingEnabled = true;
            this.cmboIsparty.Location = new System.Drawing.Point(511, 172);
            this.cmboIsparty.Name = "cmboIsparty";
            this.cmboIsparty.Size = new System.Drawing.Size(327, 23);
            this.cmboIsparty.TabIndex = 40;
            this.cmboIsparty.SelectedIndexChanged += new System.EventHandler(this.cmboIsparty_SelectedIndexChanged);
            // 
            // alstAgent
            // 
            this.alstAgent.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstAgent.Location = new System.Drawing.Point(511, 220);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = 0;
            this.alstAgent.SelText = "";
            this.alstAgent.SelText2 = "";
            this.alstAgent.ShowDefault = false;
            this.alstAgent.Size = new System.Drawing.Size(327, 26);
            this.alstAgent.TabIndex = 42;
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAgent_SelIndexChanged);
            this.alstAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAgent_ShowList);
            // 
            // txtPaymentLimit
            // 
            this.txtPaymentLimit.Location = new System.Drawing.Point(511, 248);
            this.txtPaymentLimit.Name = "txtPaymentLimit";
            this.txtPaymentLimit.Size = new System.Drawing.Size(92, 24);
            this.txtPaymentLimit.TabIndex = 43;
            this.txtPaymentLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPaymentLimit_KeyPress);
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(109, 240);
            this.txtCity.Multiline = true;
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(182, 23);
            this.txtCity.TabIndex = 24;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(62, 268);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(43, 17);
            this.label36.TabIndex = 65;
            this.label36.Text = "State:";
            this.label36.Visible = false;
            // 
            // txtPinCode
            // 
            this.txtPinCode.Location = new System.Drawing.Point(342, 239);
            this.txtPinCode.Name = "txtPinCode";
            this.txtPinCode.Size = new System.Drawing.Size(62, 24);
            this.txtPinCode.TabIndex = 25;
            this.txtPinCode.TextChanged += new System.EventHandler(this.txtPinCode_TextChanged);
            this.txtPinCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPinCode_KeyPress);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(300, 243);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(30, 17);
            this.label35.TabIndex = 63;
            this.label35.Text = "Pin:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(71, 244);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(34, 17);
            this.label34.TabIndex = 61;
            this.label34.Text = "City:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(440, 93);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(70, 17);
            this.label29.TabIndex = 57;
            this.label29.Text = "Transport:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(415, 250);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(95, 17);
            this.label31.TabIndex = 49;
            this.label31.Text = "Payment Limit:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(463, 226);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(47, 17);
            this.label30.TabIndex = 48;
            this.label30.Text = "Agent:";
            // 
            // txtPymtTerms
            // 
            this.txtPymtTerms.Location = new System.Drawing.Point(511, 277);
            this.txtPymtTerms.Name = "txtPymtTerms";
            this.txtPymtTerms.Size = new System.Drawing.Size(136, 24);
            this.txtPymtTerms.TabIndex = 45;
            this.txtPymtTerms.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPymtTerms_KeyPress);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(430, 280);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(80, 17);
            this.label28.TabIndex = 44;
            this.label28.Text = "Pymt Terms:";
            // 
            // txtFax
            // 
            this.txtFax.Location = new System.Drawing.Point(702, 13);
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(136, 24);
            this.txtFax.TabIndex = 31;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(663, 18);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(31, 17);
            this.label27.TabIndex = 41;
            this.label27.Text = "Fax:";
            // 
            // txtResidenceNo
            // 
            this.txtResidenceNo.Location = new System.Drawing.Point(511, 13);
            this.txtResidenceNo.Name = "txtResidenceNo";
            this.txtResidenceNo.Size = new System.Drawing.Size(122, 24);
            this.txtResidenceNo.TabIndex = 30;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(444, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(66, 17);
            this.label17.TabIndex = 38;
            this.label17.Text = "Phone(R):";
            // 
            // txtOfficeNo
            // 
            this.txtOfficeNo.Location = new System.Drawing.Point(291, 371);
            this.txtOfficeNo.Name = "txtOfficeNo";
            this.txtOfficeNo.Size = new System.Drawing.Size(113, 24);
            this.txtOfficeNo.TabIndex = 29;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(224, 374);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(67, 17);
            this.label24.TabIndex = 34;
            this.label24.Text = "Phone(O):";
            // 
            // txtCSTNo
            // 
            this.txtCSTNo.Location = new System.Drawing.Point(511, 116);
            this.txtCSTNo.Name = "txtCSTNo";
            this.txtCSTNo.Size = new System.Drawing.Size(122, 24);
            this.txtCSTNo.TabIndex = 37;
            // 
            // txtTINNo
            // 
            this.txtTINNo.Location = new System.Drawing.Point(702, 116);
            this.txtTINNo.Name = "txtTINNo";
            this.txtTINNo.Size = new System.Drawing.Size(135, 24);
            this.txtTINNo.TabIndex = 38;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(457, 121);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 17);
            this.label21.TabIndex = 24;
            this.label21.Text = "CST No:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(643, 122);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(52, 17);
            this.label20.TabIndex = 23;
            this.label20.Text = "TIN No:";
            // 
            // txtMobileNo
            // 
            this.txtMobileNo.Location = new System.Drawing.Point(109, 371);
            this.txtMobileNo.Name = "txtMobileNo";
            this.txtMobileNo.Size = new System.Drawing.Size(113, 24);
            this.txtMobileNo.TabIndex = 28;
            // 
            // txtAddress3
            // 
            this.txtAddress3.Location = new System.Drawing.Point(109, 191);
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.Size = new System.Drawing.Size(295, 24);
            this.txtAddress3.TabIndex = 22;
            this.txtAddress3.TextChanged += new System.EventHandler(this.txtAddress3_TextChanged);
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(109, 167);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(295, 24);
            this.txtAddress2.TabIndex = 21;
            this.txtAddress2.TextChanged += new System.EventHandler(this.txtAddress2_TextChanged);
            this.txtAddress2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress2_KeyDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(35, 374);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(70, 17);
            this.label16.TabIndex = 15;
            this.label16.Text = "Phone(M):";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(66, 217);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(39, 17);
            this.label15.TabIndex = 14;
            this.label15.Text = "Area:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(38, 194);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(67, 17);
            this.label14.TabIndex = 13;
            this.label14.Text = "Address3:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(38, 170);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 17);
            this.label13.TabIndex = 12;
            this.label13.Text = "Address2:";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(109, 142);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(295, 24);
            this.txtAddress1.TabIndex = 20;
            this.txtAddress1.TextChanged += new System.EventHandler(this.txtAddress1_TextChanged);
            // 
            // txtCtPerson2
            // 
            this.txtCtPerson2.Location = new System.Drawing.Point(109, 39);
            this.txtCtPerson2.Name = "txtCtPerson2";
            this.txtCtPerson2.Size = new System.Drawing.Size(133, 24);
            this.txtCtPerson2.TabIndex = 4;
            this.txtCtPerson2.TextChanged += new System.EventHandler(this.txtCtPerson2_TextChanged);
            // 
            // txtCtPerson1
            // 
            this.txtCtPerson1.Location = new System.Drawing.Point(109, 12);
            this.txtCtPerson1.Name = "txtCtPerson1";
            this.txtCtPerson1.Size = new System.Drawing.Size(133, 24);
            this.txtCtPerson1.TabIndex = 0;
            this.txtCtPerson1.TextChanged += new System.EventHandler(this.txtCtPerson1_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(38, 144);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 17);
            this.label12.TabIndex = 3;
            this.label12.Text = "Address1:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(26, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 17);
            this.label11.TabIndex = 2;
            this.label11.Text = "Ct. Person2:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(26, 15);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(79, 17);
            this.label10.TabIndex = 51;
            this.label10.Text = "Ct. Person1:";
            // 
            // txtRange
            // 
            this.txtRange.Location = new System.Drawing.Point(290, 48);
            this.txtRange.Name = "txtRange";
            this.txtRange.Size = new System.Drawing.Size(136, 23);
            this.txtRange.TabIndex = 32;
            this.txtRange.Visible = false;
            // 
            // comboBox6
            // 
            this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.Location = new System.Drawing.Point(193, 676);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(133, 24);
            this.comboBox6.TabIndex = 29;
            this.comboBox6.Visible = false;
            // 
            // txtEccNo
            // 
            this.txtEccNo.Location = new System.Drawing.Point(99, 48);
            this.txtEccNo.Name = "txtEccNo";
            this.txtEccNo.Size = new System.Drawing.Size(122, 23);
            this.txtEccNo.TabIndex = 31;
            this.txtEccNo.Visible = false;
            // 
            // comboBox5
            // 
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new System.Drawing.Point(91, 673);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(96, 24);
            this.comboBox5.TabIndex = 0;
            this.comboBox5.Visible = false;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(235, 52);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(60, 17);
            this.label49.TabIndex = 160;
            this.label49.Text = "Range:";
            this.label49.Visible = false;
            // 
            // txtRateList
            // 
            this.txtRateList.Location = new System.Drawing.Point(828, 667);
            this.txtRateList.Multiline = true;
            this.txtRateList.Name = "txtRateList";
            this.txtRateList.Size = new System.Drawing.Size(155, 23);
            this.txtRateList.TabIndex = 30;
            this.txtRateList.Visible = false;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(29, 49);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(64, 17);
            this.label50.TabIndex = 159;
            this.label50.Text = "Ecc No:";
            this.label50.Visible = false;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(744, 673);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(78, 17);
            this.label33.TabIndex = 51;
            this.label33.Text = "Rate List:";
            this.label33.Visible = false;
            // 
            // btnTransport
            // 
            this.btnTransport.Location = new System.Drawing.Point(952, 430);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Size = new System.Drawing.Size(31, 27);
            this.btnTransport.TabIndex = 19;
            this.btnTransport.Text = "::";
            this.btnTransport.UseVisualStyleBackColor = true;
            this.btnTransport.Visible = false;
            this.btnTransport.Click += new System.EventHandler(this.btnTransport_Click);
            // 
            // btnCity
            // 
            this.btnCity.Location = new System.Drawing.Point(983, 396);
            this.btnCity.Name = "btnCity";
            this.btnCity.Size = new System.Drawing.Size(31, 27);
            this.btnCity.TabIndex = 8;
            this.btnCity.Text = "::";
            this.btnCity.UseVisualStyleBackColor = true;
            this.btnCity.Visible = false;
            this.btnCity.Click += new System.EventHandler(this.btnCity_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(16, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 17);
            this.label18.TabIndex = 21;
            this.label18.Text = "D.L. No1:";
            this.label18.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(218, 3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(77, 17);
            this.label19.TabIndex = 22;
            this.label19.Text = "D.L. No2:";
            this.label19.Visible = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(57, 24);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(36, 17);
            this.label22.TabIndex = 25;
            this.label22.Text = "Div:";
            this.label22.Visible = false;
            // 
            // txtDLNo1
            // 
            this.txtDLNo1.Location = new System.Drawing.Point(99, 0);
            this.txtDLNo1.Name = "txtDLNo1";
            this.txtDLNo1.Size = new System.Drawing.Size(122, 23);
            this.txtDLNo1.TabIndex = 27;
            this.txtDLNo1.Visible = false;
            // 
            // txtDLNo2
            // 
            this.txtDLNo2.Location = new System.Drawing.Point(291, 0);
            this.txtDLNo2.Name = "txtDLNo2";
            this.txtDLNo2.Size = new System.Drawing.Size(135, 23);
            this.txtDLNo2.TabIndex = 28;
            this.txtDLNo2.Visible = false;
            // 
            // txtDiv
            // 
            this.txtDiv.Location = new System.Drawing.Point(99, 24);
            this.txtDiv.Name = "txtDiv";
            this.txtDiv.Size = new System.Drawing.Size(122, 23);
            this.txtDiv.TabIndex = 29;
            this.txtDiv.Visible = false;
            // 
            // cmbMSME
            // 
            this.cmbMSME.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMSME.FormattingEnabled = true;
            this.cmbMSME.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmbMSME.Location = new System.Drawing.Point(957, 59);
            this.cmbMSME.Name = "cmbMSME";
            this.cmbMSME.Size = new System.Drawing.Size(44, 23);
            this.cmbMSME.TabIndex = 242;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(699, 63);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(64, 15);
            this.label93.TabIndex = 243;
            this.label93.Text = "MSME No:";
            // 
            // txtMSMEno
            // 
            this.txtMSMEno.Location = new System.Drawing.Point(772, 59);
            this.txtMSMEno.Name = "txtMSMEno";
            this.txtMSMEno.Size = new System.Drawing.Size(183, 23);
            this.txtMSMEno.TabIndex = 241;
            // 
            // frmCustomerANew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmCustomerANew";
            this.Text = "frmCustomerANew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmCustomerANew_Load);
            this.Activated += new System.EventHandler(this.frmCustomerANew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCustomerANew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmCustomerANew_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label label42;
        private ObbeNix.ObbeNix alstRateList;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCustDetail;
        private System.Windows.Forms.CheckBox chkBlackListedCust;
        private System.Windows.Forms.CheckBox chkIsIGST;
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.TextBox txtAadharNo;
        private System.Windows.Forms.TextBox txtIncomeTax;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkUpdateAgent;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtDifference;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCredit;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtDebit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkOppBalance;
        private System.Windows.Forms.Button btnOpening;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.ComboBox cmbSign;
        private System.Windows.Forms.TextBox txtopeningBal;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.TextBox txtAccountCode;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtWhatsappNo;
        private System.Windows.Forms.Label label91;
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
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label lblBrand;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtIFCSCode;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtBankAccNum;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtprintingadd;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.CheckBox chk3;
        private System.Windows.Forms.CheckBox chK2;
        private System.Windows.Forms.CheckBox chk1;
        private System.Windows.Forms.TextBox txtCtMob3;
        private System.Windows.Forms.ComboBox cmbAllvouchers;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtCtMob2;
        private System.Windows.Forms.TextBox txtCtMob1;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtArea;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label4;
        private ObbeNix.ObbeNix alstParty;
        private System.Windows.Forms.ComboBox cmboIsparty;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.TextBox txtPaymentLimit;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtPymtTerms;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtResidenceNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtOfficeNo;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtCSTNo;
        private System.Windows.Forms.TextBox txtTINNo;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtMobileNo;
        private System.Windows.Forms.TextBox txtAddress3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtRange;
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.TextBox txtEccNo;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtRateList;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Button btnCity;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtDLNo1;
        private System.Windows.Forms.TextBox txtDLNo2;
        private System.Windows.Forms.TextBox txtDiv;
        private System.Windows.Forms.ComboBox cmbMSME;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.TextBox txtMSMEno;
    }
}
