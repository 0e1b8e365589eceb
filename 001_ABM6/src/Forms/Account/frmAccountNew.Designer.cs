namespace ABM_6.Forms.Account
{
    partial class frmAccountNew
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// The account master: the account and its group, the address and contacts, the tax,
        /// bank and TDS/TCS details and, for accounts used in VAT, the tax type and accounts.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.grpbox1 = new System.Windows.Forms.GroupBox();
            this.txtId = new System.Windows.Forms.TextBox();
            this.txtDebit = new System.Windows.Forms.TextBox();
            this.txtCredit = new System.Windows.Forms.TextBox();
            this.txtDifference = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtAccName = new System.Windows.Forms.TextBox();
            this.lblAccName = new System.Windows.Forms.Label();
            this.txtAccCode = new System.Windows.Forms.TextBox();
            this.lblAccCode = new System.Windows.Forms.Label();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.cmbUnderGrp = new System.Windows.Forms.ComboBox();
            this.lblUnderGrp = new System.Windows.Forms.Label();
            this.cmbSubUnderGroup = new System.Windows.Forms.ComboBox();
            this.lblSubUnderGroup = new System.Windows.Forms.Label();
            this.chkisService = new System.Windows.Forms.CheckBox();
            this.lblisService = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.lblPrefix = new System.Windows.Forms.Label();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.lblSuffix = new System.Windows.Forms.Label();
            this.txtType = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.txtOpeningBal = new System.Windows.Forms.TextBox();
            this.lblOpeningBal = new System.Windows.Forms.Label();
            this.cmbSign = new System.Windows.Forms.ComboBox();
            this.lblSign = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.cmbAllvouchers = new System.Windows.Forms.ComboBox();
            this.lblAllvouchers = new System.Windows.Forms.Label();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.lblAgent = new System.Windows.Forms.Label();
            this.cmbCommtype = new System.Windows.Forms.ComboBox();
            this.lblCommtype = new System.Windows.Forms.Label();
            this.txtCommRate = new System.Windows.Forms.TextBox();
            this.lblCommRate = new System.Windows.Forms.Label();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.lblDeliveryAt = new System.Windows.Forms.Label();
            this.txtRemarks1 = new System.Windows.Forms.TextBox();
            this.lblRemarks1 = new System.Windows.Forms.Label();
            this.chkBlackListedCust = new System.Windows.Forms.CheckBox();
            this.lblBlackListedCust = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.txtAddress3 = new System.Windows.Forms.TextBox();
            this.lblAddress3 = new System.Windows.Forms.Label();
            this.txtArea = new System.Windows.Forms.TextBox();
            this.lblArea = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtDistrict = new System.Windows.Forms.TextBox();
            this.lblDistrict = new System.Windows.Forms.Label();
            this.txtPinCode = new System.Windows.Forms.TextBox();
            this.lblPinCode = new System.Windows.Forms.Label();
            this.txtState = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.alstState = new TeldeRia.TeldeRia();
            this.lblGState = new System.Windows.Forms.Label();
            this.txtGStateCode = new System.Windows.Forms.TextBox();
            this.lblGStateCode = new System.Windows.Forms.Label();
            this.txtprintingadd = new System.Windows.Forms.TextBox();
            this.lblprintingadd = new System.Windows.Forms.Label();
            this.txtMobileNo = new System.Windows.Forms.TextBox();
            this.lblMobileNo = new System.Windows.Forms.Label();
            this.txtOficeNo = new System.Windows.Forms.TextBox();
            this.lblOficeNo = new System.Windows.Forms.Label();
            this.txtResidenceNo = new System.Windows.Forms.TextBox();
            this.lblResidenceNo = new System.Windows.Forms.Label();
            this.txtFax = new System.Windows.Forms.TextBox();
            this.lblFax = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtWebPage = new System.Windows.Forms.TextBox();
            this.lblWebPage = new System.Windows.Forms.Label();
            this.txtCtPerson1 = new System.Windows.Forms.TextBox();
            this.lblCtPerson1 = new System.Windows.Forms.Label();
            this.txtCtMob1 = new System.Windows.Forms.TextBox();
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.btnCtPer1 = new System.Windows.Forms.Button();
            this.txtCtPerson2 = new System.Windows.Forms.TextBox();
            this.lblCtPerson2 = new System.Windows.Forms.Label();
            this.txtCtMob2 = new System.Windows.Forms.TextBox();
            this.chK2 = new System.Windows.Forms.CheckBox();
            this.btnCtPer2 = new System.Windows.Forms.Button();
            this.txtCtPerson3 = new System.Windows.Forms.TextBox();
            this.lblCtPerson3 = new System.Windows.Forms.Label();
            this.txtCtMob3 = new System.Windows.Forms.TextBox();
            this.chk3 = new System.Windows.Forms.CheckBox();
            this.btnCtPer3 = new System.Windows.Forms.Button();
            this.txtCtPerson9 = new System.Windows.Forms.TextBox();
            this.lblCtPerson9 = new System.Windows.Forms.Label();
            this.txtCtMob9 = new System.Windows.Forms.TextBox();
            this.chk9 = new System.Windows.Forms.CheckBox();
            this.btnCtPer9 = new System.Windows.Forms.Button();
            this.txtCtPerson10 = new System.Windows.Forms.TextBox();
            this.lblCtPerson10 = new System.Windows.Forms.Label();
            this.txtCtMob10 = new System.Windows.Forms.TextBox();
            this.chk10 = new System.Windows.Forms.CheckBox();
            this.btnCtPer10 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCtPer4 = new System.Windows.Forms.Button();
            this.btnCtPer5 = new System.Windows.Forms.Button();
            this.btnCtPer6 = new System.Windows.Forms.Button();
            this.btnCtPer7 = new System.Windows.Forms.Button();
            this.btnCtPer8 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.lblAccountNo = new System.Windows.Forms.Label();
            this.txtCstNo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lblReportName = new System.Windows.Forms.Label();
            this.txtTinNo = new System.Windows.Forms.TextBox();
            this.txtTinPassword = new System.Windows.Forms.TextBox();
            this.lblTinPassword = new System.Windows.Forms.Label();
            this.txtcgstNo = new System.Windows.Forms.TextBox();
            this.lblcgstNo = new System.Windows.Forms.Label();
            this.cmbRegisterd = new System.Windows.Forms.ComboBox();
            this.lblRegisterd = new System.Windows.Forms.Label();
            this.chkIsIGST = new System.Windows.Forms.CheckBox();
            this.lblIsIGST = new System.Windows.Forms.Label();
            this.cmbMSME = new System.Windows.Forms.ComboBox();
            this.lblMSME = new System.Windows.Forms.Label();
            this.txtMSMEno = new System.Windows.Forms.TextBox();
            this.lblMSMEno = new System.Windows.Forms.Label();
            this.txtIncomeTax = new System.Windows.Forms.TextBox();
            this.lblIncomeTax = new System.Windows.Forms.Label();
            this.txtAadharNo = new System.Windows.Forms.TextBox();
            this.lblAadharNo = new System.Windows.Forms.Label();
            this.txtCINNo = new System.Windows.Forms.TextBox();
            this.lblCINNo = new System.Windows.Forms.Label();
            this.txtBankName = new System.Windows.Forms.TextBox();
            this.lblBankName = new System.Windows.Forms.Label();
            this.txtBranchName = new System.Windows.Forms.TextBox();
            this.lblBranchName = new System.Windows.Forms.Label();
            this.txtIFCSCode = new System.Windows.Forms.TextBox();
            this.lblIFCSCode = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.txtPymtTerms = new System.Windows.Forms.TextBox();
            this.lblPymtTerms = new System.Windows.Forms.Label();
            this.cmbTDSType = new System.Windows.Forms.ComboBox();
            this.lblTDSType = new System.Windows.Forms.Label();
            this.lblTDSPer = new System.Windows.Forms.Label();
            this.txtTdsPer = new System.Windows.Forms.TextBox();
            this.cmbtcs = new System.Windows.Forms.ComboBox();
            this.lbltcs = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.txttcs = new System.Windows.Forms.TextBox();
            this.cmbUsedInVat = new System.Windows.Forms.ComboBox();
            this.lblUsedInVat = new System.Windows.Forms.Label();
            this.cmbVatType = new System.Windows.Forms.ComboBox();
            this.lblVatType = new System.Windows.Forms.Label();
            this.cmbtaxtype = new System.Windows.Forms.ComboBox();
            this.lbltaxtype = new System.Windows.Forms.Label();
            this.cmbInvType = new System.Windows.Forms.ComboBox();
            this.lblInvType = new System.Windows.Forms.Label();
            this.txtTaxPer = new System.Windows.Forms.TextBox();
            this.lblTaxPer = new System.Windows.Forms.Label();
            this.txtTaxForm = new System.Windows.Forms.TextBox();
            this.lblTaxForm = new System.Windows.Forms.Label();
            this.txtTaxFormeDesc = new System.Windows.Forms.TextBox();
            this.lblTaxFormeDesc = new System.Windows.Forms.Label();
            this.cmbTax1Account = new System.Windows.Forms.ComboBox();
            this.lblTax1Account = new System.Windows.Forms.Label();
            this.gbWork.SuspendLayout();
            this.grpbox1.SuspendLayout();
            this.SuspendLayout();
            this.lblAccName.Location = new System.Drawing.Point(10, 23);
            this.lblAccName.Name = "lblAccName";
            this.lblAccName.Size = new System.Drawing.Size(106, 17);
            this.lblAccName.Text = "Account Name";
            //
            // txtAccName
            //
            this.txtAccName.Location = new System.Drawing.Point(120, 20);
            this.txtAccName.Name = "txtAccName";
            this.txtAccName.Size = new System.Drawing.Size(170, 21);
            this.txtAccName.TextChanged += new System.EventHandler(this.txtAccName_TextChanged);
            this.txtAccName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccName_KeyPress);
            this.txtAccName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccName_KeyDown);
            this.lblAccCode.Location = new System.Drawing.Point(10, 50);
            this.lblAccCode.Name = "lblAccCode";
            this.lblAccCode.Size = new System.Drawing.Size(106, 17);
            this.lblAccCode.Text = "Account Code";
            //
            // txtAccCode
            //
            this.txtAccCode.Location = new System.Drawing.Point(120, 47);
            this.txtAccCode.Name = "txtAccCode";
            this.txtAccCode.Size = new System.Drawing.Size(170, 21);
            this.txtAccCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccCode_KeyPress);
            this.lblDisplayName.Location = new System.Drawing.Point(10, 77);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(106, 17);
            this.lblDisplayName.Text = "Display Name";
            //
            // txtDisplayName
            //
            this.txtDisplayName.Location = new System.Drawing.Point(120, 74);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(170, 21);
            this.txtDisplayName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayName_KeyPress);
            this.lblUnderGrp.Location = new System.Drawing.Point(10, 104);
            this.lblUnderGrp.Name = "lblUnderGrp";
            this.lblUnderGrp.Size = new System.Drawing.Size(106, 17);
            this.lblUnderGrp.Text = "Under Group";
            //
            // cmbUnderGrp
            //
            this.cmbUnderGrp.Location = new System.Drawing.Point(120, 101);
            this.cmbUnderGrp.Name = "cmbUnderGrp";
            this.cmbUnderGrp.Size = new System.Drawing.Size(170, 21);
            this.cmbUnderGrp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnderGrp.SelectedIndexChanged += new System.EventHandler(this.cmbUnderGrp_SelectedIndexChanged_1);
            this.cmbUnderGrp.Leave += new System.EventHandler(this.cmbUnderGrp_Leave);
            this.lblSubUnderGroup.Location = new System.Drawing.Point(10, 131);
            this.lblSubUnderGroup.Name = "lblSubUnderGroup";
            this.lblSubUnderGroup.Size = new System.Drawing.Size(106, 17);
            this.lblSubUnderGroup.Text = "Sub Group";
            //
            // cmbSubUnderGroup
            //
            this.cmbSubUnderGroup.Location = new System.Drawing.Point(120, 128);
            this.cmbSubUnderGroup.Name = "cmbSubUnderGroup";
            this.cmbSubUnderGroup.Size = new System.Drawing.Size(170, 21);
            this.cmbSubUnderGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubUnderGroup.SelectedIndexChanged += new System.EventHandler(this.cmbSubUnderGroup_SelectedIndexChanged);
            this.lblisService.Location = new System.Drawing.Point(10, 158);
            this.lblisService.Name = "lblisService";
            this.lblisService.Size = new System.Drawing.Size(106, 17);
            this.lblisService.Text = "Is Service";
            //
            // chkisService
            //
            this.chkisService.Location = new System.Drawing.Point(120, 155);
            this.chkisService.Name = "chkisService";
            this.chkisService.Text = "Is Service";
            this.chkisService.Size = new System.Drawing.Size(170, 20);
            this.lblPrefix.Location = new System.Drawing.Point(10, 185);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(106, 17);
            this.lblPrefix.Text = "Prefix";
            //
            // txtPrefix
            //
            this.txtPrefix.Location = new System.Drawing.Point(120, 182);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(170, 21);
            this.lblSuffix.Location = new System.Drawing.Point(10, 212);
            this.lblSuffix.Name = "lblSuffix";
            this.lblSuffix.Size = new System.Drawing.Size(106, 17);
            this.lblSuffix.Text = "Suffix";
            //
            // txtSuffix
            //
            this.txtSuffix.Location = new System.Drawing.Point(120, 209);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new System.Drawing.Size(170, 21);
            this.lblType.Location = new System.Drawing.Point(10, 239);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(106, 17);
            this.lblType.Text = "Type";
            //
            // txtType
            //
            this.txtType.Location = new System.Drawing.Point(120, 236);
            this.txtType.Name = "txtType";
            this.txtType.Size = new System.Drawing.Size(170, 21);
            this.lblOpeningBal.Location = new System.Drawing.Point(10, 266);
            this.lblOpeningBal.Name = "lblOpeningBal";
            this.lblOpeningBal.Size = new System.Drawing.Size(106, 17);
            this.lblOpeningBal.Text = "Opening Balance";
            //
            // txtOpeningBal
            //
            this.txtOpeningBal.Location = new System.Drawing.Point(120, 263);
            this.txtOpeningBal.Name = "txtOpeningBal";
            this.txtOpeningBal.Size = new System.Drawing.Size(170, 21);
            this.txtOpeningBal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOpeningBal_KeyPress);
            this.lblSign.Location = new System.Drawing.Point(10, 293);
            this.lblSign.Name = "lblSign";
            this.lblSign.Size = new System.Drawing.Size(106, 17);
            this.lblSign.Text = "Dr / Cr";
            //
            // cmbSign
            //
            this.cmbSign.Location = new System.Drawing.Point(120, 290);
            this.cmbSign.Name = "cmbSign";
            this.cmbSign.Size = new System.Drawing.Size(170, 21);
            this.cmbSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblRemarks.Location = new System.Drawing.Point(10, 320);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(106, 17);
            this.lblRemarks.Text = "Remarks";
            //
            // txtRemarks
            //
            this.txtRemarks.Location = new System.Drawing.Point(120, 317);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(170, 21);
            this.lblAllvouchers.Location = new System.Drawing.Point(10, 347);
            this.lblAllvouchers.Name = "lblAllvouchers";
            this.lblAllvouchers.Size = new System.Drawing.Size(106, 17);
            this.lblAllvouchers.Text = "Show In All Vouchers";
            //
            // cmbAllvouchers
            //
            this.cmbAllvouchers.Location = new System.Drawing.Point(120, 344);
            this.cmbAllvouchers.Name = "cmbAllvouchers";
            this.cmbAllvouchers.Size = new System.Drawing.Size(170, 21);
            this.cmbAllvouchers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAllvouchers.SelectedIndexChanged += new System.EventHandler(this.cmbAllvouchers_SelectedIndexChanged);
            this.lblAgent.Location = new System.Drawing.Point(10, 374);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Size = new System.Drawing.Size(106, 17);
            this.lblAgent.Text = "Agent";
            //
            // alstAgent
            //
            this.alstAgent.Location = new System.Drawing.Point(120, 371);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Size = new System.Drawing.Size(170, 23);
            this.alstAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAgent_ShowList);
            this.lblCommtype.Location = new System.Drawing.Point(10, 401);
            this.lblCommtype.Name = "lblCommtype";
            this.lblCommtype.Size = new System.Drawing.Size(106, 17);
            this.lblCommtype.Text = "Comm Type";
            //
            // cmbCommtype
            //
            this.cmbCommtype.Location = new System.Drawing.Point(120, 398);
            this.cmbCommtype.Name = "cmbCommtype";
            this.cmbCommtype.Size = new System.Drawing.Size(170, 21);
            this.cmbCommtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblCommRate.Location = new System.Drawing.Point(10, 428);
            this.lblCommRate.Name = "lblCommRate";
            this.lblCommRate.Size = new System.Drawing.Size(106, 17);
            this.lblCommRate.Text = "Comm Rate";
            //
            // txtCommRate
            //
            this.txtCommRate.Location = new System.Drawing.Point(120, 425);
            this.txtCommRate.Name = "txtCommRate";
            this.txtCommRate.Size = new System.Drawing.Size(170, 21);
            this.txtCommRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCommRate_KeyPress);
            this.lblDeliveryAt.Location = new System.Drawing.Point(10, 455);
            this.lblDeliveryAt.Name = "lblDeliveryAt";
            this.lblDeliveryAt.Size = new System.Drawing.Size(106, 17);
            this.lblDeliveryAt.Text = "Delivery At";
            //
            // txtDeliveryAt
            //
            this.txtDeliveryAt.Location = new System.Drawing.Point(120, 452);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Size = new System.Drawing.Size(170, 21);
            this.lblRemarks1.Location = new System.Drawing.Point(10, 482);
            this.lblRemarks1.Name = "lblRemarks1";
            this.lblRemarks1.Size = new System.Drawing.Size(106, 17);
            this.lblRemarks1.Text = "Remarks 1";
            //
            // txtRemarks1
            //
            this.txtRemarks1.Location = new System.Drawing.Point(120, 479);
            this.txtRemarks1.Name = "txtRemarks1";
            this.txtRemarks1.Size = new System.Drawing.Size(170, 21);
            this.lblBlackListedCust.Location = new System.Drawing.Point(10, 509);
            this.lblBlackListedCust.Name = "lblBlackListedCust";
            this.lblBlackListedCust.Size = new System.Drawing.Size(106, 17);
            this.lblBlackListedCust.Text = "Black Listed";
            //
            // chkBlackListedCust
            //
            this.chkBlackListedCust.Location = new System.Drawing.Point(120, 506);
            this.chkBlackListedCust.Name = "chkBlackListedCust";
            this.chkBlackListedCust.Text = "Add To Black List";
            this.chkBlackListedCust.Size = new System.Drawing.Size(170, 20);
            this.chkBlackListedCust.CheckedChanged += new System.EventHandler(this.chkBlackListedCust_CheckedChanged);
            this.lblAddress1.Location = new System.Drawing.Point(310, 23);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Size = new System.Drawing.Size(106, 17);
            this.lblAddress1.Text = "Address 1";
            //
            // txtAddress1
            //
            this.txtAddress1.Location = new System.Drawing.Point(420, 20);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(170, 21);
            this.txtAddress1.TextChanged += new System.EventHandler(this.txtAddress1_TextChanged);
            this.lblAddress2.Location = new System.Drawing.Point(310, 50);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(106, 17);
            this.lblAddress2.Text = "Address 2";
            //
            // txtAddress2
            //
            this.txtAddress2.Location = new System.Drawing.Point(420, 47);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(170, 21);
            this.txtAddress2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress2_KeyDown);
            this.txtAddress2.TextChanged += new System.EventHandler(this.txtAddress2_TextChanged);
            this.lblAddress3.Location = new System.Drawing.Point(310, 77);
            this.lblAddress3.Name = "lblAddress3";
            this.lblAddress3.Size = new System.Drawing.Size(106, 17);
            this.lblAddress3.Text = "Address 3";
            //
            // txtAddress3
            //
            this.txtAddress3.Location = new System.Drawing.Point(420, 74);
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.Size = new System.Drawing.Size(170, 21);
            this.txtAddress3.TextChanged += new System.EventHandler(this.txtAddress3_TextChanged);
            this.lblArea.Location = new System.Drawing.Point(310, 104);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(106, 17);
            this.lblArea.Text = "Area";
            //
            // txtArea
            //
            this.txtArea.Location = new System.Drawing.Point(420, 101);
            this.txtArea.Name = "txtArea";
            this.txtArea.Size = new System.Drawing.Size(170, 21);
            this.txtArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArea_KeyDown);
            this.txtArea.TextChanged += new System.EventHandler(this.txtArea_TextChanged);
            this.lblCity.Location = new System.Drawing.Point(310, 131);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(106, 17);
            this.lblCity.Text = "City";
            //
            // txtCity
            //
            this.txtCity.Location = new System.Drawing.Point(420, 128);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(170, 21);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.lblDistrict.Location = new System.Drawing.Point(310, 158);
            this.lblDistrict.Name = "lblDistrict";
            this.lblDistrict.Size = new System.Drawing.Size(106, 17);
            this.lblDistrict.Text = "District";
            //
            // txtDistrict
            //
            this.txtDistrict.Location = new System.Drawing.Point(420, 155);
            this.txtDistrict.Name = "txtDistrict";
            this.txtDistrict.Size = new System.Drawing.Size(170, 21);
            this.txtDistrict.TextChanged += new System.EventHandler(this.txtDistrict_TextChanged);
            this.lblPinCode.Location = new System.Drawing.Point(310, 185);
            this.lblPinCode.Name = "lblPinCode";
            this.lblPinCode.Size = new System.Drawing.Size(106, 17);
            this.lblPinCode.Text = "Pin Code";
            //
            // txtPinCode
            //
            this.txtPinCode.Location = new System.Drawing.Point(420, 182);
            this.txtPinCode.Name = "txtPinCode";
            this.txtPinCode.Size = new System.Drawing.Size(170, 21);
            this.txtPinCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPinCode_KeyPress);
            this.txtPinCode.TextChanged += new System.EventHandler(this.txtPinCode_TextChanged);
            this.lblState.Location = new System.Drawing.Point(310, 212);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(106, 17);
            this.lblState.Text = "State";
            //
            // txtState
            //
            this.txtState.Location = new System.Drawing.Point(420, 209);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(170, 21);
            this.txtState.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtState_KeyDown);
            this.txtState.TextChanged += new System.EventHandler(this.txtState_TextChanged);
            this.lblGState.Location = new System.Drawing.Point(310, 239);
            this.lblGState.Name = "lblGState";
            this.lblGState.Size = new System.Drawing.Size(106, 17);
            this.lblGState.Text = "GST State";
            //
            // alstState
            //
            this.alstState.Location = new System.Drawing.Point(420, 236);
            this.alstState.Name = "alstState";
            this.alstState.Size = new System.Drawing.Size(170, 23);
            this.alstState.ShowList += new TeldeRia.TeldeRia.ShowListHandler(this.alstState_ShowList);
            this.alstState.SelIndexChanged += new TeldeRia.TeldeRia.SelItemListHandler(this.alstState_SelIndexChanged);
            this.alstState.Load += new System.EventHandler(this.alstState_Load);
            this.lblGStateCode.Location = new System.Drawing.Point(310, 266);
            this.lblGStateCode.Name = "lblGStateCode";
            this.lblGStateCode.Size = new System.Drawing.Size(106, 17);
            this.lblGStateCode.Text = "State Code";
            //
            // txtGStateCode
            //
            this.txtGStateCode.Location = new System.Drawing.Point(420, 263);
            this.txtGStateCode.Name = "txtGStateCode";
            this.txtGStateCode.Size = new System.Drawing.Size(170, 21);
            this.lblprintingadd.Location = new System.Drawing.Point(310, 293);
            this.lblprintingadd.Name = "lblprintingadd";
            this.lblprintingadd.Size = new System.Drawing.Size(106, 17);
            this.lblprintingadd.Text = "Printing Address";
            //
            // txtprintingadd
            //
            this.txtprintingadd.Location = new System.Drawing.Point(420, 290);
            this.txtprintingadd.Name = "txtprintingadd";
            this.txtprintingadd.Size = new System.Drawing.Size(170, 21);
            this.txtprintingadd.TextChanged += new System.EventHandler(this.txtprintingadd_TextChanged);
            this.lblMobileNo.Location = new System.Drawing.Point(310, 320);
            this.lblMobileNo.Name = "lblMobileNo";
            this.lblMobileNo.Size = new System.Drawing.Size(106, 17);
            this.lblMobileNo.Text = "Mobile No";
            //
            // txtMobileNo
            //
            this.txtMobileNo.Location = new System.Drawing.Point(420, 317);
            this.txtMobileNo.Name = "txtMobileNo";
            this.txtMobileNo.Size = new System.Drawing.Size(170, 21);
            this.txtMobileNo.TextChanged += new System.EventHandler(this.txtMobileNo_TextChanged);
            this.lblOficeNo.Location = new System.Drawing.Point(310, 347);
            this.lblOficeNo.Name = "lblOficeNo";
            this.lblOficeNo.Size = new System.Drawing.Size(106, 17);
            this.lblOficeNo.Text = "Office No";
            //
            // txtOficeNo
            //
            this.txtOficeNo.Location = new System.Drawing.Point(420, 344);
            this.txtOficeNo.Name = "txtOficeNo";
            this.txtOficeNo.Size = new System.Drawing.Size(170, 21);
            this.lblResidenceNo.Location = new System.Drawing.Point(310, 374);
            this.lblResidenceNo.Name = "lblResidenceNo";
            this.lblResidenceNo.Size = new System.Drawing.Size(106, 17);
            this.lblResidenceNo.Text = "Residence No";
            //
            // txtResidenceNo
            //
            this.txtResidenceNo.Location = new System.Drawing.Point(420, 371);
            this.txtResidenceNo.Name = "txtResidenceNo";
            this.txtResidenceNo.Size = new System.Drawing.Size(170, 21);
            this.lblFax.Location = new System.Drawing.Point(310, 401);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(106, 17);
            this.lblFax.Text = "Fax";
            //
            // txtFax
            //
            this.txtFax.Location = new System.Drawing.Point(420, 398);
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(170, 21);
            this.lblEmail.Location = new System.Drawing.Point(310, 428);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(106, 17);
            this.lblEmail.Text = "Email";
            //
            // txtEmail
            //
            this.txtEmail.Location = new System.Drawing.Point(420, 425);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(170, 21);
            this.lblWebPage.Location = new System.Drawing.Point(310, 455);
            this.lblWebPage.Name = "lblWebPage";
            this.lblWebPage.Size = new System.Drawing.Size(106, 17);
            this.lblWebPage.Text = "Web Page";
            //
            // txtWebPage
            //
            this.txtWebPage.Location = new System.Drawing.Point(420, 452);
            this.txtWebPage.Name = "txtWebPage";
            this.txtWebPage.Size = new System.Drawing.Size(170, 21);
            this.lblCtPerson1.Location = new System.Drawing.Point(310, 482);
            this.lblCtPerson1.Name = "lblCtPerson1";
            this.lblCtPerson1.Size = new System.Drawing.Size(60, 17);
            this.lblCtPerson1.Text = "Contact 1";
            //
            // txtCtPerson1
            //
            this.txtCtPerson1.Location = new System.Drawing.Point(374, 479);
            this.txtCtPerson1.Name = "txtCtPerson1";
            this.txtCtPerson1.Size = new System.Drawing.Size(90, 21);
            this.txtCtPerson1.TextChanged += new System.EventHandler(this.txtCtPerson1_TextChanged);
            //
            // txtCtMob1
            //
            this.txtCtMob1.Location = new System.Drawing.Point(468, 479);
            this.txtCtMob1.Name = "txtCtMob1";
            this.txtCtMob1.Size = new System.Drawing.Size(80, 21);
            this.txtCtMob1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            this.txtCtMob1.TextChanged += new System.EventHandler(this.txtCtMob1_TextChanged);
            //
            // chk1
            //
            this.chk1.Location = new System.Drawing.Point(552, 479);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(18, 20);
            //
            // btnCtPer1
            //
            this.btnCtPer1.Location = new System.Drawing.Point(572, 479);
            this.btnCtPer1.Name = "btnCtPer1";
            this.btnCtPer1.Size = new System.Drawing.Size(28, 21);
            this.btnCtPer1.Click += new System.EventHandler(this.btnCtPer1_Click);
            this.btnCtPer1.Text = "...";
            this.lblCtPerson2.Location = new System.Drawing.Point(310, 509);
            this.lblCtPerson2.Name = "lblCtPerson2";
            this.lblCtPerson2.Size = new System.Drawing.Size(60, 17);
            this.lblCtPerson2.Text = "Contact 2";
            //
            // txtCtPerson2
            //
            this.txtCtPerson2.Location = new System.Drawing.Point(374, 506);
            this.txtCtPerson2.Name = "txtCtPerson2";
            this.txtCtPerson2.Size = new System.Drawing.Size(90, 21);
            this.txtCtPerson2.TextChanged += new System.EventHandler(this.txtCtPerson2_TextChanged);
            //
            // txtCtMob2
            //
            this.txtCtMob2.Location = new System.Drawing.Point(468, 506);
            this.txtCtMob2.Name = "txtCtMob2";
            this.txtCtMob2.Size = new System.Drawing.Size(80, 21);
            this.txtCtMob2.TextChanged += new System.EventHandler(this.txtCtMob2_TextChanged);
            //
            // chK2
            //
            this.chK2.Location = new System.Drawing.Point(552, 506);
            this.chK2.Name = "chK2";
            this.chK2.Size = new System.Drawing.Size(18, 21);
            //
            // btnCtPer2
            //
            this.btnCtPer2.Location = new System.Drawing.Point(572, 506);
            this.btnCtPer2.Name = "btnCtPer2";
            this.btnCtPer2.Size = new System.Drawing.Size(28, 21);
            this.btnCtPer2.Click += new System.EventHandler(this.btnCtPer2_Click);
            this.btnCtPer2.Text = "...";
            this.lblCtPerson3.Location = new System.Drawing.Point(310, 536);
            this.lblCtPerson3.Name = "lblCtPerson3";
            this.lblCtPerson3.Size = new System.Drawing.Size(60, 17);
            this.lblCtPerson3.Text = "Contact 3";
            //
            // txtCtPerson3
            //
            this.txtCtPerson3.Location = new System.Drawing.Point(374, 533);
            this.txtCtPerson3.Name = "txtCtPerson3";
            this.txtCtPerson3.Size = new System.Drawing.Size(90, 21);
            this.txtCtPerson3.TextChanged += new System.EventHandler(this.txtCtPerson3_TextChanged);
            //
            // txtCtMob3
            //
            this.txtCtMob3.Location = new System.Drawing.Point(468, 533);
            this.txtCtMob3.Name = "txtCtMob3";
            this.txtCtMob3.Size = new System.Drawing.Size(80, 21);
            //
            // chk3
            //
            this.chk3.Location = new System.Drawing.Point(552, 533);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(18, 20);
            //
            // btnCtPer3
            //
            this.btnCtPer3.Location = new System.Drawing.Point(572, 533);
            this.btnCtPer3.Name = "btnCtPer3";
            this.btnCtPer3.Size = new System.Drawing.Size(28, 21);
            this.btnCtPer3.Click += new System.EventHandler(this.btnCtPer3_Click);
            this.btnCtPer3.Text = "...";
            this.lblCtPerson9.Location = new System.Drawing.Point(310, 563);
            this.lblCtPerson9.Name = "lblCtPerson9";
            this.lblCtPerson9.Size = new System.Drawing.Size(60, 17);
            this.lblCtPerson9.Text = "Contact 4";
            //
            // txtCtPerson9
            //
            this.txtCtPerson9.Location = new System.Drawing.Point(374, 560);
            this.txtCtPerson9.Name = "txtCtPerson9";
            this.txtCtPerson9.Size = new System.Drawing.Size(90, 21);
            this.txtCtPerson9.TextChanged += new System.EventHandler(this.txtCtPerson9_TextChanged);
            //
            // txtCtMob9
            //
            this.txtCtMob9.Location = new System.Drawing.Point(468, 560);
            this.txtCtMob9.Name = "txtCtMob9";
            this.txtCtMob9.Size = new System.Drawing.Size(80, 21);
            //
            // chk9
            //
            this.chk9.Location = new System.Drawing.Point(552, 560);
            this.chk9.Name = "chk9";
            this.chk9.Size = new System.Drawing.Size(18, 20);
            //
            // btnCtPer9
            //
            this.btnCtPer9.Location = new System.Drawing.Point(572, 560);
            this.btnCtPer9.Name = "btnCtPer9";
            this.btnCtPer9.Size = new System.Drawing.Size(28, 21);
            this.btnCtPer9.Click += new System.EventHandler(this.btnCtPer9_Click);
            this.btnCtPer9.Text = "...";
            this.lblCtPerson10.Location = new System.Drawing.Point(310, 590);
            this.lblCtPerson10.Name = "lblCtPerson10";
            this.lblCtPerson10.Size = new System.Drawing.Size(60, 17);
            this.lblCtPerson10.Text = "Contact 5";
            //
            // txtCtPerson10
            //
            this.txtCtPerson10.Location = new System.Drawing.Point(374, 587);
            this.txtCtPerson10.Name = "txtCtPerson10";
            this.txtCtPerson10.Size = new System.Drawing.Size(90, 21);
            this.txtCtPerson10.TextChanged += new System.EventHandler(this.txtCtPerson10_TextChanged);
            //
            // txtCtMob10
            //
            this.txtCtMob10.Location = new System.Drawing.Point(468, 587);
            this.txtCtMob10.Name = "txtCtMob10";
            this.txtCtMob10.Size = new System.Drawing.Size(80, 21);
            //
            // chk10
            //
            this.chk10.Location = new System.Drawing.Point(552, 587);
            this.chk10.Name = "chk10";
            this.chk10.Size = new System.Drawing.Size(18, 20);
            //
            // btnCtPer10
            //
            this.btnCtPer10.Location = new System.Drawing.Point(572, 587);
            this.btnCtPer10.Name = "btnCtPer10";
            this.btnCtPer10.Size = new System.Drawing.Size(28, 21);
            this.btnCtPer10.Click += new System.EventHandler(this.btnCtPer10_Click);
            this.btnCtPer10.Text = "...";
            //
            // groupBox1: the branch buttons (contact slots 4 to 8), as on Customer New
            //
            this.groupBox1.Location = new System.Drawing.Point(10, 536);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(290, 84);
            this.groupBox1.Text = "Add New Branch";
            this.groupBox1.Controls.Add(this.btnCtPer4);
            this.groupBox1.Controls.Add(this.btnCtPer5);
            this.groupBox1.Controls.Add(this.btnCtPer6);
            this.groupBox1.Controls.Add(this.btnCtPer7);
            this.groupBox1.Controls.Add(this.btnCtPer8);
            this.btnCtPer4.Location = new System.Drawing.Point(6, 19);
            this.btnCtPer4.Name = "btnCtPer4";
            this.btnCtPer4.Size = new System.Drawing.Size(88, 25);
            this.btnCtPer4.Text = "Branch 1";
            this.btnCtPer4.Click += new System.EventHandler(this.btnCtPer4_Click);
            this.btnCtPer5.Location = new System.Drawing.Point(100, 19);
            this.btnCtPer5.Name = "btnCtPer5";
            this.btnCtPer5.Size = new System.Drawing.Size(88, 25);
            this.btnCtPer5.Text = "Branch 2";
            this.btnCtPer5.Click += new System.EventHandler(this.btnCtPer5_Click);
            this.btnCtPer6.Location = new System.Drawing.Point(194, 19);
            this.btnCtPer6.Name = "btnCtPer6";
            this.btnCtPer6.Size = new System.Drawing.Size(88, 25);
            this.btnCtPer6.Text = "Branch 3";
            this.btnCtPer6.Click += new System.EventHandler(this.btnCtPer6_Click);
            this.btnCtPer7.Location = new System.Drawing.Point(6, 50);
            this.btnCtPer7.Name = "btnCtPer7";
            this.btnCtPer7.Size = new System.Drawing.Size(88, 25);
            this.btnCtPer7.Text = "Branch 4";
            this.btnCtPer7.Click += new System.EventHandler(this.btnCtPer7_Click);
            this.btnCtPer8.Location = new System.Drawing.Point(100, 50);
            this.btnCtPer8.Name = "btnCtPer8";
            this.btnCtPer8.Size = new System.Drawing.Size(88, 25);
            this.btnCtPer8.Text = "Branch 5";
            this.btnCtPer8.Click += new System.EventHandler(this.btnCtPer8_Click);
            this.label10.Location = new System.Drawing.Point(610, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(106, 17);
            this.label10.Text = "CST No";
            this.lblAccountNo.Location = new System.Drawing.Point(610, 23);
            this.lblAccountNo.Name = "lblAccountNo";
            this.lblAccountNo.Size = new System.Drawing.Size(106, 17);
            this.lblAccountNo.Text = "A/c No";
            this.lblAccountNo.Visible = false;
            //
            // txtCstNo
            //
            this.txtCstNo.Location = new System.Drawing.Point(720, 20);
            this.txtCstNo.Name = "txtCstNo";
            this.txtCstNo.Size = new System.Drawing.Size(170, 21);
            this.label11.Location = new System.Drawing.Point(610, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(106, 17);
            this.label11.Text = "TIN No";
            this.lblReportName.Location = new System.Drawing.Point(610, 50);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Size = new System.Drawing.Size(106, 17);
            this.lblReportName.Text = "Report Name";
            this.lblReportName.Visible = false;
            //
            // txtTinNo
            //
            this.txtTinNo.Location = new System.Drawing.Point(720, 47);
            this.txtTinNo.Name = "txtTinNo";
            this.txtTinNo.Size = new System.Drawing.Size(170, 21);
            this.lblTinPassword.Location = new System.Drawing.Point(610, 77);
            this.lblTinPassword.Name = "lblTinPassword";
            this.lblTinPassword.Size = new System.Drawing.Size(106, 17);
            this.lblTinPassword.Text = "TIN Password";
            //
            // txtTinPassword
            //
            this.txtTinPassword.Location = new System.Drawing.Point(720, 74);
            this.txtTinPassword.Name = "txtTinPassword";
            this.txtTinPassword.Size = new System.Drawing.Size(170, 21);
            this.lblcgstNo.Location = new System.Drawing.Point(610, 104);
            this.lblcgstNo.Name = "lblcgstNo";
            this.lblcgstNo.Size = new System.Drawing.Size(106, 17);
            this.lblcgstNo.Text = "GST No";
            //
            // txtcgstNo
            //
            this.txtcgstNo.Location = new System.Drawing.Point(720, 101);
            this.txtcgstNo.Name = "txtcgstNo";
            this.txtcgstNo.Size = new System.Drawing.Size(170, 21);
            this.lblRegisterd.Location = new System.Drawing.Point(610, 131);
            this.lblRegisterd.Name = "lblRegisterd";
            this.lblRegisterd.Size = new System.Drawing.Size(106, 17);
            this.lblRegisterd.Text = "GST Type";
            //
            // cmbRegisterd
            //
            this.cmbRegisterd.Location = new System.Drawing.Point(720, 128);
            this.cmbRegisterd.Name = "cmbRegisterd";
            this.cmbRegisterd.Size = new System.Drawing.Size(170, 21);
            this.cmbRegisterd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblIsIGST.Location = new System.Drawing.Point(610, 158);
            this.lblIsIGST.Name = "lblIsIGST";
            this.lblIsIGST.Size = new System.Drawing.Size(106, 17);
            this.lblIsIGST.Text = "Export IGST";
            //
            // chkIsIGST
            //
            this.chkIsIGST.Location = new System.Drawing.Point(720, 155);
            this.chkIsIGST.Name = "chkIsIGST";
            this.chkIsIGST.Text = "Export IGST";
            this.chkIsIGST.Size = new System.Drawing.Size(170, 20);
            this.lblMSME.Location = new System.Drawing.Point(610, 185);
            this.lblMSME.Name = "lblMSME";
            this.lblMSME.Size = new System.Drawing.Size(106, 17);
            this.lblMSME.Text = "MSME";
            //
            // cmbMSME
            //
            this.cmbMSME.Location = new System.Drawing.Point(720, 182);
            this.cmbMSME.Name = "cmbMSME";
            this.cmbMSME.Size = new System.Drawing.Size(170, 21);
            this.cmbMSME.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblMSMEno.Location = new System.Drawing.Point(610, 212);
            this.lblMSMEno.Name = "lblMSMEno";
            this.lblMSMEno.Size = new System.Drawing.Size(106, 17);
            this.lblMSMEno.Text = "MSME No";
            //
            // txtMSMEno
            //
            this.txtMSMEno.Location = new System.Drawing.Point(720, 209);
            this.txtMSMEno.Name = "txtMSMEno";
            this.txtMSMEno.Size = new System.Drawing.Size(170, 21);
            this.lblIncomeTax.Location = new System.Drawing.Point(610, 239);
            this.lblIncomeTax.Name = "lblIncomeTax";
            this.lblIncomeTax.Size = new System.Drawing.Size(106, 17);
            this.lblIncomeTax.Text = "PAN No";
            //
            // txtIncomeTax
            //
            this.txtIncomeTax.Location = new System.Drawing.Point(720, 236);
            this.txtIncomeTax.Name = "txtIncomeTax";
            this.txtIncomeTax.Size = new System.Drawing.Size(170, 21);
            this.lblAadharNo.Location = new System.Drawing.Point(610, 266);
            this.lblAadharNo.Name = "lblAadharNo";
            this.lblAadharNo.Size = new System.Drawing.Size(106, 17);
            this.lblAadharNo.Text = "Aadhar No";
            //
            // txtAadharNo
            //
            this.txtAadharNo.Location = new System.Drawing.Point(720, 263);
            this.txtAadharNo.Name = "txtAadharNo";
            this.txtAadharNo.Size = new System.Drawing.Size(170, 21);
            this.lblCINNo.Location = new System.Drawing.Point(610, 293);
            this.lblCINNo.Name = "lblCINNo";
            this.lblCINNo.Size = new System.Drawing.Size(106, 17);
            this.lblCINNo.Text = "CIN No";
            //
            // txtCINNo
            //
            this.txtCINNo.Location = new System.Drawing.Point(720, 290);
            this.txtCINNo.Name = "txtCINNo";
            this.txtCINNo.Size = new System.Drawing.Size(170, 21);
            this.lblBankName.Location = new System.Drawing.Point(610, 320);
            this.lblBankName.Name = "lblBankName";
            this.lblBankName.Size = new System.Drawing.Size(106, 17);
            this.lblBankName.Text = "Bank";
            //
            // txtBankName
            //
            this.txtBankName.Location = new System.Drawing.Point(720, 317);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.Size = new System.Drawing.Size(170, 21);
            this.txtBankName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBankName_KeyDown);
            this.lblBranchName.Location = new System.Drawing.Point(610, 347);
            this.lblBranchName.Name = "lblBranchName";
            this.lblBranchName.Size = new System.Drawing.Size(106, 17);
            this.lblBranchName.Text = "Branch";
            //
            // txtBranchName
            //
            this.txtBranchName.Location = new System.Drawing.Point(720, 344);
            this.txtBranchName.Name = "txtBranchName";
            this.txtBranchName.Size = new System.Drawing.Size(170, 21);
            this.txtBranchName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBranchName_KeyDown);
            this.lblIFCSCode.Location = new System.Drawing.Point(610, 374);
            this.lblIFCSCode.Name = "lblIFCSCode";
            this.lblIFCSCode.Size = new System.Drawing.Size(106, 17);
            this.lblIFCSCode.Text = "IFSC";
            //
            // txtIFCSCode
            //
            this.txtIFCSCode.Location = new System.Drawing.Point(720, 371);
            this.txtIFCSCode.Name = "txtIFCSCode";
            this.txtIFCSCode.Size = new System.Drawing.Size(170, 21);
            this.txtIFCSCode.TextChanged += new System.EventHandler(this.txtIFCSCode_TextChanged);
            this.lblDiscount.Location = new System.Drawing.Point(610, 401);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(106, 17);
            this.lblDiscount.Text = "Discount %";
            //
            // txtDiscount
            //
            this.txtDiscount.Location = new System.Drawing.Point(720, 398);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(170, 21);
            this.txtDiscount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscount_KeyPress);
            this.lblPymtTerms.Location = new System.Drawing.Point(610, 428);
            this.lblPymtTerms.Name = "lblPymtTerms";
            this.lblPymtTerms.Size = new System.Drawing.Size(106, 17);
            this.lblPymtTerms.Text = "Pymt Terms";
            //
            // txtPymtTerms
            //
            this.txtPymtTerms.Location = new System.Drawing.Point(720, 425);
            this.txtPymtTerms.Name = "txtPymtTerms";
            this.txtPymtTerms.Size = new System.Drawing.Size(170, 21);
            this.txtPymtTerms.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPymtTerms_KeyPress);
            this.txtPymtTerms.TextChanged += new System.EventHandler(this.txtPymtTerms_TextChanged);
            this.lblTDSType.Location = new System.Drawing.Point(610, 455);
            this.lblTDSType.Name = "lblTDSType";
            this.lblTDSType.Size = new System.Drawing.Size(106, 17);
            this.lblTDSType.Text = "TDS";
            //
            // cmbTDSType
            //
            this.cmbTDSType.Location = new System.Drawing.Point(720, 452);
            this.cmbTDSType.Name = "cmbTDSType";
            this.cmbTDSType.Size = new System.Drawing.Size(170, 21);
            this.cmbTDSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTDSType.SelectedIndexChanged += new System.EventHandler(this.cmbTDSType_SelectedIndexChanged);
            //
            // lblTDSPer
            //
            this.lblTDSPer.Location = new System.Drawing.Point(610, 479);
            this.lblTDSPer.Name = "lblTDSPer";
            this.lblTDSPer.Size = new System.Drawing.Size(106, 21);
            this.lblTDSPer.Click += new System.EventHandler(this.lblTDSPer_Click);
            this.lblTDSPer.Text = "TDS %";
            //
            // txtTdsPer
            //
            this.txtTdsPer.Location = new System.Drawing.Point(720, 479);
            this.txtTdsPer.Name = "txtTdsPer";
            this.txtTdsPer.Size = new System.Drawing.Size(170, 21);
            this.txtTdsPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTdsPer_KeyPress);
            this.txtTdsPer.TextChanged += new System.EventHandler(this.txtTdsPer_TextChanged);
            this.lbltcs.Location = new System.Drawing.Point(610, 509);
            this.lbltcs.Name = "lbltcs";
            this.lbltcs.Size = new System.Drawing.Size(106, 17);
            this.lbltcs.Text = "TCS";
            //
            // cmbtcs
            //
            this.cmbtcs.Location = new System.Drawing.Point(720, 506);
            this.cmbtcs.Name = "cmbtcs";
            this.cmbtcs.Size = new System.Drawing.Size(170, 21);
            this.cmbtcs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtcs.SelectedIndexChanged += new System.EventHandler(this.cmbtcs_SelectedIndexChanged);
            //
            // label61
            //
            this.label61.Location = new System.Drawing.Point(610, 533);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(106, 21);
            this.label61.Text = "TCS %";
            //
            // txttcs
            //
            this.txttcs.Location = new System.Drawing.Point(720, 533);
            this.txttcs.Name = "txttcs";
            this.txttcs.Size = new System.Drawing.Size(170, 21);
            this.txttcs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txttcs_KeyPress);
            this.lblUsedInVat.Location = new System.Drawing.Point(610, 563);
            this.lblUsedInVat.Name = "lblUsedInVat";
            this.lblUsedInVat.Size = new System.Drawing.Size(106, 17);
            this.lblUsedInVat.Text = "Used In VAT";
            //
            // cmbUsedInVat
            //
            this.cmbUsedInVat.Location = new System.Drawing.Point(720, 560);
            this.cmbUsedInVat.Name = "cmbUsedInVat";
            this.cmbUsedInVat.Size = new System.Drawing.Size(170, 21);
            this.cmbUsedInVat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUsedInVat.SelectedIndexChanged += new System.EventHandler(this.cmbUsedInVat_SelectedIndexChanged);
            this.lblVatType.Location = new System.Drawing.Point(8, 21);
            this.lblVatType.Name = "lblVatType";
            this.lblVatType.Size = new System.Drawing.Size(96, 17);
            this.lblVatType.Text = "VAT Type";
            //
            // cmbVatType
            //
            this.cmbVatType.Location = new System.Drawing.Point(108, 18);
            this.cmbVatType.Name = "cmbVatType";
            this.cmbVatType.Size = new System.Drawing.Size(150, 21);
            this.cmbVatType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVatType.SelectedIndexChanged += new System.EventHandler(this.cmbVatType_SelectedIndexChanged);
            this.lbltaxtype.Location = new System.Drawing.Point(8, 48);
            this.lbltaxtype.Name = "lbltaxtype";
            this.lbltaxtype.Size = new System.Drawing.Size(96, 17);
            this.lbltaxtype.Text = "Tax Type";
            //
            // cmbtaxtype
            //
            this.cmbtaxtype.Location = new System.Drawing.Point(108, 45);
            this.cmbtaxtype.Name = "cmbtaxtype";
            this.cmbtaxtype.Size = new System.Drawing.Size(150, 21);
            this.cmbtaxtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtaxtype.SelectedIndexChanged += new System.EventHandler(this.cmbTacType_SelectedIndexChanged);
            this.lblInvType.Location = new System.Drawing.Point(8, 75);
            this.lblInvType.Name = "lblInvType";
            this.lblInvType.Size = new System.Drawing.Size(96, 17);
            this.lblInvType.Text = "Invoice Type";
            //
            // cmbInvType
            //
            this.cmbInvType.Location = new System.Drawing.Point(108, 72);
            this.cmbInvType.Name = "cmbInvType";
            this.cmbInvType.Size = new System.Drawing.Size(150, 21);
            this.cmbInvType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblTaxPer.Location = new System.Drawing.Point(8, 102);
            this.lblTaxPer.Name = "lblTaxPer";
            this.lblTaxPer.Size = new System.Drawing.Size(96, 17);
            this.lblTaxPer.Text = "Tax %";
            //
            // txtTaxPer
            //
            this.txtTaxPer.Location = new System.Drawing.Point(108, 99);
            this.txtTaxPer.Name = "txtTaxPer";
            this.txtTaxPer.Size = new System.Drawing.Size(150, 21);
            this.txtTaxPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTaxPer_KeyPress);
            this.txtTaxPer.TextChanged += new System.EventHandler(this.txtTaxPer_TextChanged);
            this.lblTaxForm.Location = new System.Drawing.Point(8, 129);
            this.lblTaxForm.Name = "lblTaxForm";
            this.lblTaxForm.Size = new System.Drawing.Size(96, 17);
            this.lblTaxForm.Text = "Tax Form";
            //
            // txtTaxForm
            //
            this.txtTaxForm.Location = new System.Drawing.Point(108, 126);
            this.txtTaxForm.Name = "txtTaxForm";
            this.txtTaxForm.Size = new System.Drawing.Size(150, 21);
            this.txtTaxForm.Leave += new System.EventHandler(this.txtTaxForm_Leave);
            this.lblTaxFormeDesc.Location = new System.Drawing.Point(8, 156);
            this.lblTaxFormeDesc.Name = "lblTaxFormeDesc";
            this.lblTaxFormeDesc.Size = new System.Drawing.Size(96, 17);
            this.lblTaxFormeDesc.Text = "Form Desc.";
            //
            // txtTaxFormeDesc
            //
            this.txtTaxFormeDesc.Location = new System.Drawing.Point(108, 153);
            this.txtTaxFormeDesc.Name = "txtTaxFormeDesc";
            this.txtTaxFormeDesc.Size = new System.Drawing.Size(150, 21);
            this.lblTax1Account.Location = new System.Drawing.Point(8, 183);
            this.lblTax1Account.Name = "lblTax1Account";
            this.lblTax1Account.Size = new System.Drawing.Size(96, 17);
            this.lblTax1Account.Text = "Tax Account";
            //
            // cmbTax1Account
            //
            this.cmbTax1Account.Location = new System.Drawing.Point(108, 180);
            this.cmbTax1Account.Name = "cmbTax1Account";
            this.cmbTax1Account.Size = new System.Drawing.Size(150, 21);
            this.cmbTax1Account.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTax1Account.SelectedIndexChanged += new System.EventHandler(this.cmbTax1Account_SelectedIndexChanged);
            //
            // grpbox1
            //
            this.grpbox1.Controls.Add(this.lblVatType);
            this.grpbox1.Controls.Add(this.cmbVatType);
            this.grpbox1.Controls.Add(this.lbltaxtype);
            this.grpbox1.Controls.Add(this.cmbtaxtype);
            this.grpbox1.Controls.Add(this.lblInvType);
            this.grpbox1.Controls.Add(this.cmbInvType);
            this.grpbox1.Controls.Add(this.lblTaxPer);
            this.grpbox1.Controls.Add(this.txtTaxPer);
            this.grpbox1.Controls.Add(this.lblTaxForm);
            this.grpbox1.Controls.Add(this.txtTaxForm);
            this.grpbox1.Controls.Add(this.lblTaxFormeDesc);
            this.grpbox1.Controls.Add(this.txtTaxFormeDesc);
            this.grpbox1.Controls.Add(this.lblTax1Account);
            this.grpbox1.Controls.Add(this.cmbTax1Account);
            this.grpbox1.Location = new System.Drawing.Point(610, 587);
            this.grpbox1.Name = "grpbox1";
            this.grpbox1.Size = new System.Drawing.Size(290, 210);
            this.grpbox1.Text = "VAT";
            this.grpbox1.Visible = false;
            //
            // gbWork
            //
            this.gbWork.Controls.Add(this.lblAccName);
            this.gbWork.Controls.Add(this.txtAccName);
            this.gbWork.Controls.Add(this.lblAccCode);
            this.gbWork.Controls.Add(this.txtAccCode);
            this.gbWork.Controls.Add(this.lblDisplayName);
            this.gbWork.Controls.Add(this.txtDisplayName);
            this.gbWork.Controls.Add(this.lblUnderGrp);
            this.gbWork.Controls.Add(this.cmbUnderGrp);
            this.gbWork.Controls.Add(this.lblSubUnderGroup);
            this.gbWork.Controls.Add(this.cmbSubUnderGroup);
            this.gbWork.Controls.Add(this.lblisService);
            this.gbWork.Controls.Add(this.chkisService);
            this.gbWork.Controls.Add(this.lblPrefix);
            this.gbWork.Controls.Add(this.txtPrefix);
            this.gbWork.Controls.Add(this.lblSuffix);
            this.gbWork.Controls.Add(this.txtSuffix);
            this.gbWork.Controls.Add(this.lblType);
            this.gbWork.Controls.Add(this.txtType);
            this.gbWork.Controls.Add(this.lblOpeningBal);
            this.gbWork.Controls.Add(this.txtOpeningBal);
            this.gbWork.Controls.Add(this.lblSign);
            this.gbWork.Controls.Add(this.cmbSign);
            this.gbWork.Controls.Add(this.lblRemarks);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.lblAllvouchers);
            this.gbWork.Controls.Add(this.cmbAllvouchers);
            this.gbWork.Controls.Add(this.lblAgent);
            this.gbWork.Controls.Add(this.alstAgent);
            this.gbWork.Controls.Add(this.lblCommtype);
            this.gbWork.Controls.Add(this.cmbCommtype);
            this.gbWork.Controls.Add(this.lblCommRate);
            this.gbWork.Controls.Add(this.txtCommRate);
            this.gbWork.Controls.Add(this.lblDeliveryAt);
            this.gbWork.Controls.Add(this.txtDeliveryAt);
            this.gbWork.Controls.Add(this.lblRemarks1);
            this.gbWork.Controls.Add(this.txtRemarks1);
            this.gbWork.Controls.Add(this.lblBlackListedCust);
            this.gbWork.Controls.Add(this.chkBlackListedCust);
            this.gbWork.Controls.Add(this.lblAddress1);
            this.gbWork.Controls.Add(this.txtAddress1);
            this.gbWork.Controls.Add(this.lblAddress2);
            this.gbWork.Controls.Add(this.txtAddress2);
            this.gbWork.Controls.Add(this.lblAddress3);
            this.gbWork.Controls.Add(this.txtAddress3);
            this.gbWork.Controls.Add(this.lblArea);
            this.gbWork.Controls.Add(this.txtArea);
            this.gbWork.Controls.Add(this.lblCity);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.lblDistrict);
            this.gbWork.Controls.Add(this.txtDistrict);
            this.gbWork.Controls.Add(this.lblPinCode);
            this.gbWork.Controls.Add(this.txtPinCode);
            this.gbWork.Controls.Add(this.lblState);
            this.gbWork.Controls.Add(this.txtState);
            this.gbWork.Controls.Add(this.lblGState);
            this.gbWork.Controls.Add(this.alstState);
            this.gbWork.Controls.Add(this.lblGStateCode);
            this.gbWork.Controls.Add(this.txtGStateCode);
            this.gbWork.Controls.Add(this.lblprintingadd);
            this.gbWork.Controls.Add(this.txtprintingadd);
            this.gbWork.Controls.Add(this.lblMobileNo);
            this.gbWork.Controls.Add(this.txtMobileNo);
            this.gbWork.Controls.Add(this.lblOficeNo);
            this.gbWork.Controls.Add(this.txtOficeNo);
            this.gbWork.Controls.Add(this.lblResidenceNo);
            this.gbWork.Controls.Add(this.txtResidenceNo);
            this.gbWork.Controls.Add(this.lblFax);
            this.gbWork.Controls.Add(this.txtFax);
            this.gbWork.Controls.Add(this.lblEmail);
            this.gbWork.Controls.Add(this.txtEmail);
            this.gbWork.Controls.Add(this.lblWebPage);
            this.gbWork.Controls.Add(this.txtWebPage);
            this.gbWork.Controls.Add(this.lblCtPerson1);
            this.gbWork.Controls.Add(this.txtCtPerson1);
            this.gbWork.Controls.Add(this.txtCtMob1);
            this.gbWork.Controls.Add(this.chk1);
            this.gbWork.Controls.Add(this.btnCtPer1);
            this.gbWork.Controls.Add(this.lblCtPerson2);
            this.gbWork.Controls.Add(this.txtCtPerson2);
            this.gbWork.Controls.Add(this.txtCtMob2);
            this.gbWork.Controls.Add(this.chK2);
            this.gbWork.Controls.Add(this.btnCtPer2);
            this.gbWork.Controls.Add(this.lblCtPerson3);
            this.gbWork.Controls.Add(this.txtCtPerson3);
            this.gbWork.Controls.Add(this.txtCtMob3);
            this.gbWork.Controls.Add(this.chk3);
            this.gbWork.Controls.Add(this.btnCtPer3);
            this.gbWork.Controls.Add(this.lblCtPerson9);
            this.gbWork.Controls.Add(this.txtCtPerson9);
            this.gbWork.Controls.Add(this.txtCtMob9);
            this.gbWork.Controls.Add(this.chk9);
            this.gbWork.Controls.Add(this.btnCtPer9);
            this.gbWork.Controls.Add(this.lblCtPerson10);
            this.gbWork.Controls.Add(this.txtCtPerson10);
            this.gbWork.Controls.Add(this.txtCtMob10);
            this.gbWork.Controls.Add(this.chk10);
            this.gbWork.Controls.Add(this.btnCtPer10);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.label10);
            this.gbWork.Controls.Add(this.lblAccountNo);
            this.gbWork.Controls.Add(this.txtCstNo);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.lblReportName);
            this.gbWork.Controls.Add(this.txtTinNo);
            this.gbWork.Controls.Add(this.lblTinPassword);
            this.gbWork.Controls.Add(this.txtTinPassword);
            this.gbWork.Controls.Add(this.lblcgstNo);
            this.gbWork.Controls.Add(this.txtcgstNo);
            this.gbWork.Controls.Add(this.lblRegisterd);
            this.gbWork.Controls.Add(this.cmbRegisterd);
            this.gbWork.Controls.Add(this.lblIsIGST);
            this.gbWork.Controls.Add(this.chkIsIGST);
            this.gbWork.Controls.Add(this.lblMSME);
            this.gbWork.Controls.Add(this.cmbMSME);
            this.gbWork.Controls.Add(this.lblMSMEno);
            this.gbWork.Controls.Add(this.txtMSMEno);
            this.gbWork.Controls.Add(this.lblIncomeTax);
            this.gbWork.Controls.Add(this.txtIncomeTax);
            this.gbWork.Controls.Add(this.lblAadharNo);
            this.gbWork.Controls.Add(this.txtAadharNo);
            this.gbWork.Controls.Add(this.lblCINNo);
            this.gbWork.Controls.Add(this.txtCINNo);
            this.gbWork.Controls.Add(this.lblBankName);
            this.gbWork.Controls.Add(this.txtBankName);
            this.gbWork.Controls.Add(this.lblBranchName);
            this.gbWork.Controls.Add(this.txtBranchName);
            this.gbWork.Controls.Add(this.lblIFCSCode);
            this.gbWork.Controls.Add(this.txtIFCSCode);
            this.gbWork.Controls.Add(this.lblDiscount);
            this.gbWork.Controls.Add(this.txtDiscount);
            this.gbWork.Controls.Add(this.lblPymtTerms);
            this.gbWork.Controls.Add(this.txtPymtTerms);
            this.gbWork.Controls.Add(this.lblTDSType);
            this.gbWork.Controls.Add(this.cmbTDSType);
            this.gbWork.Controls.Add(this.lblTDSPer);
            this.gbWork.Controls.Add(this.txtTdsPer);
            this.gbWork.Controls.Add(this.lbltcs);
            this.gbWork.Controls.Add(this.cmbtcs);
            this.gbWork.Controls.Add(this.label61);
            this.gbWork.Controls.Add(this.txttcs);
            this.gbWork.Controls.Add(this.lblUsedInVat);
            this.gbWork.Controls.Add(this.cmbUsedInVat);
            this.gbWork.Controls.Add(this.grpbox1);
            this.gbWork.Controls.Add(this.txtId);
            this.gbWork.Location = new System.Drawing.Point(8, 4);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(920, 660);
            this.gbWork.TabStop = false;
            //
            // txtId
            //
            this.txtId.Location = new System.Drawing.Point(10, 630);
            this.txtId.Name = "txtId";
            this.txtId.Size = new System.Drawing.Size(60, 21);
            this.txtId.Visible = false;
            //
            // txtDebit, txtCredit, txtDifference
            //
            this.txtDebit.Location = new System.Drawing.Point(10, 672);
            this.txtDebit.Name = "txtDebit";
            this.txtDebit.ReadOnly = true;
            this.txtDebit.Size = new System.Drawing.Size(120, 21);
            this.txtCredit.Location = new System.Drawing.Point(140, 672);
            this.txtCredit.Name = "txtCredit";
            this.txtCredit.ReadOnly = true;
            this.txtCredit.Size = new System.Drawing.Size(120, 21);
            this.txtDifference.Location = new System.Drawing.Point(270, 672);
            this.txtDifference.Name = "txtDifference";
            this.txtDifference.ReadOnly = true;
            this.txtDifference.Size = new System.Drawing.Size(140, 21);
            //
            // btnSave
            //
            this.btnSave.Location = new System.Drawing.Point(760, 670);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 26);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(848, 670);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // frmAccountNew
            //
            this.ClientSize = new System.Drawing.Size(1030, 704);
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.txtDebit);
            this.Controls.Add(this.txtCredit);
            this.Controls.Add(this.txtDifference);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            // The theme stretches this box down over the footer and boxes beside it: it stays behind them.
            this.gbWork.SendToBack();
            this.KeyPreview = true;
            this.Name = "frmAccountNew";
            this.Text = "Account New";
            this.Load += new System.EventHandler(this.frmAccountNew_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmAccountNew_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAccountNew_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAccountNew_FormClosed);
            this.grpbox1.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.GroupBox grpbox1;
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.TextBox txtDebit;
        private System.Windows.Forms.TextBox txtCredit;
        private System.Windows.Forms.TextBox txtDifference;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtAccName;
        private System.Windows.Forms.Label lblAccName;
        private System.Windows.Forms.TextBox txtAccCode;
        private System.Windows.Forms.Label lblAccCode;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.ComboBox cmbUnderGrp;
        private System.Windows.Forms.Label lblUnderGrp;
        private System.Windows.Forms.ComboBox cmbSubUnderGroup;
        private System.Windows.Forms.Label lblSubUnderGroup;
        private System.Windows.Forms.CheckBox chkisService;
        private System.Windows.Forms.Label lblisService;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.Label lblSuffix;
        private System.Windows.Forms.TextBox txtType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.TextBox txtOpeningBal;
        private System.Windows.Forms.Label lblOpeningBal;
        private System.Windows.Forms.ComboBox cmbSign;
        private System.Windows.Forms.Label lblSign;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.ComboBox cmbAllvouchers;
        private System.Windows.Forms.Label lblAllvouchers;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.ComboBox cmbCommtype;
        private System.Windows.Forms.Label lblCommtype;
        private System.Windows.Forms.TextBox txtCommRate;
        private System.Windows.Forms.Label lblCommRate;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label lblDeliveryAt;
        private System.Windows.Forms.TextBox txtRemarks1;
        private System.Windows.Forms.Label lblRemarks1;
        private System.Windows.Forms.CheckBox chkBlackListedCust;
        private System.Windows.Forms.Label lblBlackListedCust;
        private System.Windows.Forms.TextBox txtAddress1;
        private System.Windows.Forms.Label lblAddress1;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.Label lblAddress2;
        private System.Windows.Forms.TextBox txtAddress3;
        private System.Windows.Forms.Label lblAddress3;
        private System.Windows.Forms.TextBox txtArea;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.TextBox txtDistrict;
        private System.Windows.Forms.Label lblDistrict;
        private System.Windows.Forms.TextBox txtPinCode;
        private System.Windows.Forms.Label lblPinCode;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label lblState;
        private TeldeRia.TeldeRia alstState;
        private System.Windows.Forms.Label lblGState;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label lblGStateCode;
        private System.Windows.Forms.TextBox txtprintingadd;
        private System.Windows.Forms.Label lblprintingadd;
        private System.Windows.Forms.TextBox txtMobileNo;
        private System.Windows.Forms.Label lblMobileNo;
        private System.Windows.Forms.TextBox txtOficeNo;
        private System.Windows.Forms.Label lblOficeNo;
        private System.Windows.Forms.TextBox txtResidenceNo;
        private System.Windows.Forms.Label lblResidenceNo;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.Label lblFax;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtWebPage;
        private System.Windows.Forms.Label lblWebPage;
        private System.Windows.Forms.TextBox txtCtPerson1;
        private System.Windows.Forms.Label lblCtPerson1;
        private System.Windows.Forms.TextBox txtCtMob1;
        private System.Windows.Forms.CheckBox chk1;
        private System.Windows.Forms.Button btnCtPer1;
        private System.Windows.Forms.TextBox txtCtPerson2;
        private System.Windows.Forms.Label lblCtPerson2;
        private System.Windows.Forms.TextBox txtCtMob2;
        private System.Windows.Forms.CheckBox chK2;
        private System.Windows.Forms.Button btnCtPer2;
        private System.Windows.Forms.TextBox txtCtPerson3;
        private System.Windows.Forms.Label lblCtPerson3;
        private System.Windows.Forms.TextBox txtCtMob3;
        private System.Windows.Forms.CheckBox chk3;
        private System.Windows.Forms.Button btnCtPer3;
        private System.Windows.Forms.TextBox txtCtPerson9;
        private System.Windows.Forms.Label lblCtPerson9;
        private System.Windows.Forms.TextBox txtCtMob9;
        private System.Windows.Forms.CheckBox chk9;
        private System.Windows.Forms.Button btnCtPer9;
        private System.Windows.Forms.TextBox txtCtPerson10;
        private System.Windows.Forms.Label lblCtPerson10;
        private System.Windows.Forms.TextBox txtCtMob10;
        private System.Windows.Forms.CheckBox chk10;
        private System.Windows.Forms.Button btnCtPer10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCtPer4;
        private System.Windows.Forms.Button btnCtPer5;
        private System.Windows.Forms.Button btnCtPer6;
        private System.Windows.Forms.Button btnCtPer7;
        private System.Windows.Forms.Button btnCtPer8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblAccountNo;
        private System.Windows.Forms.TextBox txtCstNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblReportName;
        private System.Windows.Forms.TextBox txtTinNo;
        private System.Windows.Forms.TextBox txtTinPassword;
        private System.Windows.Forms.Label lblTinPassword;
        private System.Windows.Forms.TextBox txtcgstNo;
        private System.Windows.Forms.Label lblcgstNo;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.Label lblRegisterd;
        private System.Windows.Forms.CheckBox chkIsIGST;
        private System.Windows.Forms.Label lblIsIGST;
        private System.Windows.Forms.ComboBox cmbMSME;
        private System.Windows.Forms.Label lblMSME;
        private System.Windows.Forms.TextBox txtMSMEno;
        private System.Windows.Forms.Label lblMSMEno;
        private System.Windows.Forms.TextBox txtIncomeTax;
        private System.Windows.Forms.Label lblIncomeTax;
        private System.Windows.Forms.TextBox txtAadharNo;
        private System.Windows.Forms.Label lblAadharNo;
        private System.Windows.Forms.TextBox txtCINNo;
        private System.Windows.Forms.Label lblCINNo;
        private System.Windows.Forms.TextBox txtBankName;
        private System.Windows.Forms.Label lblBankName;
        private System.Windows.Forms.TextBox txtBranchName;
        private System.Windows.Forms.Label lblBranchName;
        private System.Windows.Forms.TextBox txtIFCSCode;
        private System.Windows.Forms.Label lblIFCSCode;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.TextBox txtPymtTerms;
        private System.Windows.Forms.Label lblPymtTerms;
        private System.Windows.Forms.ComboBox cmbTDSType;
        private System.Windows.Forms.Label lblTDSType;
        private System.Windows.Forms.Label lblTDSPer;
        private System.Windows.Forms.TextBox txtTdsPer;
        private System.Windows.Forms.ComboBox cmbtcs;
        private System.Windows.Forms.Label lbltcs;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox txttcs;
        private System.Windows.Forms.ComboBox cmbUsedInVat;
        private System.Windows.Forms.Label lblUsedInVat;
        private System.Windows.Forms.ComboBox cmbVatType;
        private System.Windows.Forms.Label lblVatType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label lbltaxtype;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.Label lblInvType;
        private System.Windows.Forms.TextBox txtTaxPer;
        private System.Windows.Forms.Label lblTaxPer;
        private System.Windows.Forms.TextBox txtTaxForm;
        private System.Windows.Forms.Label lblTaxForm;
        private System.Windows.Forms.TextBox txtTaxFormeDesc;
        private System.Windows.Forms.Label lblTaxFormeDesc;
        private System.Windows.Forms.ComboBox cmbTax1Account;
        private System.Windows.Forms.Label lblTax1Account;
    }
}
