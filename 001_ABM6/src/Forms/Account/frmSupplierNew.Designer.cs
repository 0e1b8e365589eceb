using System;
using System.Windows.Forms;
using System.Drawing;

namespace ABM_6.Forms.Account
{
    public partial class frmSupplierNew : Form
    {
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.cmbSign = new System.Windows.Forms.ComboBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.txtPinCode = new System.Windows.Forms.TextBox();
            this.cmbUnderGrp = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.chkOppBalance = new System.Windows.Forms.CheckBox();
            this.btnOpening = new System.Windows.Forms.Button();
            this.txtopeningBal = new System.Windows.Forms.TextBox();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.txtAccountCode = new System.Windows.Forms.TextBox();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.txtDebit = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCredit = new System.Windows.Forms.TextBox();
            this.cmbAllvouchers = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtPymtTerms = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtFax = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtDifference = new System.Windows.Forms.TextBox();
            this.txtResidenceNo = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtCSTNo = new System.Windows.Forms.TextBox();
            this.txtTINNo = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.cmbMSME = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtMSMEno = new System.Windows.Forms.TextBox();
            this.btnCustDetail = new System.Windows.Forms.Button();
            this.txtId = new System.Windows.Forms.TextBox();
            this.txttcs = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.cmbtcs = new System.Windows.Forms.ComboBox();
            this.label84 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.txtAccSubType = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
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
            this.cmbSubUnderGroup = new System.Windows.Forms.ComboBox();
            this.label59 = new System.Windows.Forms.Label();
            this.lblManualGroup = new System.Windows.Forms.Label();
            this.alstState = new TeldeRia.TeldeRia();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtWhatsappNo = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.btnTransaction = new System.Windows.Forms.Button();
            this.txtCINNo = new System.Windows.Forms.TextBox();
            this.txtDistrict = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.txtCtMob10 = new System.Windows.Forms.TextBox();
            this.txtCtMob9 = new System.Windows.Forms.TextBox();
            this.txtCtPerson9 = new System.Windows.Forms.TextBox();
            this.txtCtPerson10 = new System.Windows.Forms.TextBox();
            this.btnCtPer10 = new System.Windows.Forms.Button();
            this.chk10 = new System.Windows.Forms.CheckBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.btnCtPer9 = new System.Windows.Forms.Button();
            this.chk9 = new System.Windows.Forms.CheckBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.txtTinPassword = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.lblTDSPer = new System.Windows.Forms.Label();
            this.txtOfficeNo = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.btnCtPer3 = new System.Windows.Forms.Button();
            this.btnCtPer2 = new System.Windows.Forms.Button();
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnCtPer1 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.txtCtPerson1 = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txtCtPerson2 = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.txtIFCSCode = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtBranchName = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtBankName = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.txtBankAccNum = new System.Windows.Forms.TextBox();
            this.txtAddress3 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.alstTransport = new ObbeNix.ObbeNix();
            this.label21 = new System.Windows.Forms.Label();
            this.txtprintingadd = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cmbTDSType = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtcommPer = new System.Windows.Forms.TextBox();
            this.chk3 = new System.Windows.Forms.CheckBox();
            this.chK2 = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtCtMob3 = new System.Windows.Forms.TextBox();
            this.txtMobileNo = new System.Windows.Forms.TextBox();
            this.txtCtMob2 = new System.Windows.Forms.TextBox();
            this.txtCtMob1 = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtCtPerson3 = new System.Windows.Forms.TextBox();
            this.alstSupplierAgent = new ObbeNix.ObbeNix();
            this.txtTdsPer = new System.Windows.Forms.TextBox();
            this.cmboIsparty = new System.Windows.Forms.ComboBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.alstParty = new ObbeNix.ObbeNix();
            this.txtState = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.txtArea = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cmbBlackList = new System.Windows.Forms.ComboBox();
            this.label89 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.txtPaymentDay = new System.Windows.Forms.TextBox();
            this.txtChithiday = new System.Windows.Forms.TextBox();
            this.dtpPaymentdayTo = new System.Windows.Forms.DateTimePicker();
            this.dtpPaymentdayFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpChithidayTo = new System.Windows.Forms.DateTimePicker();
            this.dtpChithidayFrom = new System.Windows.Forms.DateTimePicker();
            this.label73 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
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
            this.txtCommRate = new System.Windows.Forms.TextBox();
            this.cmbCommtype = new System.Windows.Forms.ComboBox();
            this.txtRemarks1 = new System.Windows.Forms.TextBox();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label90 = new System.Windows.Forms.Label();
            this.txtPODCharges = new System.Windows.Forms.TextBox();
            this.chkUpdateAgent = new System.Windows.Forms.CheckBox();
            this.btnAdd2 = new System.Windows.Forms.Button();
            this.label56 = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbSign
            // 
            this.cmbSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSign.FormattingEnabled = true;
            this.cmbSign.Items.AddRange(new object[] {
            "C",
            "D"});
            this.cmbSign.Location = new System.Drawing.Point(476, 136);
            this.cmbSign.Name = "cmbSign";
            this.cmbSign.Size = new System.Drawing.Size(68, 23);
            this.cmbSign.TabIndex = 6;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(71, 130);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(127, 24);
            this.txtRemarks.TabIndex = 1;
            this.txtRemarks.Visible = false;
            this.txtRemarks.TextChanged += new System.EventHandler(this.txtRemarks_TextChanged);
            this.txtRemarks.Leave += new System.EventHandler(this.txtRemarks_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(42, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 15);
            this.label7.TabIndex = 14;
            this.label7.Text = "Dr.:";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(266, 251);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(43, 17);
            this.label36.TabIndex = 65;
            this.label36.Text = "State:";
            // 
            // txtPinCode
            // 
            this.txtPinCode.Location = new System.Drawing.Point(310, 223);
            this.txtPinCode.MaxLength = 6;
            this.txtPinCode.Name = "txtPinCode";
            this.txtPinCode.Size = new System.Drawing.Size(129, 24);
            this.txtPinCode.TabIndex = 26;
            this.txtPinCode.TextChanged += new System.EventHandler(this.txtPinCode_TextChanged);
            this.txtPinCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPinCode_KeyPress);
            // 
            // cmbUnderGrp
            // 
            this.cmbUnderGrp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnderGrp.FormattingEnabled = true;
            this.cmbUnderGrp.Location = new System.Drawing.Point(310, 88);
            this.cmbUnderGrp.Name = "cmbUnderGrp";
            this.cmbUnderGrp.Size = new System.Drawing.Size(234, 23);
            this.cmbUnderGrp.TabIndex = 3;
            this.cmbUnderGrp.SelectedIndexChanged += new System.EventHandler(this.cmbUnderGrp_SelectedIndexChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(223, 92);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(90, 17);
            this.label31.TabIndex = 7;
            this.label31.Text = "Under Group:";
            // 
            // chkOppBalance
            // 
            this.chkOppBalance.AutoSize = true;
            this.chkOppBalance.Location = new System.Drawing.Point(550, 90);
            this.chkOppBalance.Name = "chkOppBalance";
            this.chkOppBalance.Size = new System.Drawing.Size(126, 21);
            this.chkOppBalance.TabIndex = 0;
            this.chkOppBalance.Text = "Opening Balance";
            this.chkOppBalance.UseVisualStyleBackColor = true;
            this.chkOppBalance.CheckedChanged += new System.EventHandler(this.chkOppBalance_CheckedChanged);
            // 
            // btnOpening
            // 
            this.btnOpening.Enabled = false;
            this.btnOpening.Location = new System.Drawing.Point(550, 111);
            this.btnOpening.Name = "btnOpening";
            this.btnOpening.Size = new System.Drawing.Size(46, 23);
            this.btnOpening.TabIndex = 7;
            this.btnOpening.Text = "::";
            this.btnOpening.UseVisualStyleBackColor = true;
            this.btnOpening.Click += new System.EventHandler(this.btnOpening_Click);
            // 
            // txtopeningBal
            // 
            this.txtopeningBal.Location = new System.Drawing.Point(310, 136);
            this.txtopeningBal.Name = "txtopeningBal";
            this.txtopeningBal.Size = new System.Drawing.Size(160, 24);
            this.txtopeningBal.TabIndex = 5;
            this.txtopeningBal.Text = "0.00";
            this.txtopeningBal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtopeningBal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtopeningBal_KeyPress);
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Location = new System.Drawing.Point(310, 64);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(234, 24);
            this.txtDisplayName.TabIndex = 2;
            this.txtDisplayName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayName_KeyPress);
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.Location = new System.Drawing.Point(310, 40);
            this.txtAccountCode.Name = "txtAccountCode";
            this.txtAccountCode.Size = new System.Drawing.Size(234, 24);
            this.txtAccountCode.TabIndex = 1;
            this.txtAccountCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccountCode_KeyPress);
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new System.Drawing.Point(310, 16);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(234, 24);
            this.txtAccountName.TabIndex = 0;
            this.txtAccountName.TextChanged += new System.EventHandler(this.txtAccountName_TextChanged);
            this.txtAccountName.Leave += new System.EventHandler(this.txtAccountName_Leave);
            this.txtAccountName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccountName_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(199, 139);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 17);
            this.label5.TabIndex = 3;
            this.label5.Text = "Opening Balance:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(218, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Display Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(224, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Spplier Code:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(212, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Supplier Name:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 133);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "Remarks:";
            this.label6.Visible = false;
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(277, 227);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(30, 17);
            this.label35.TabIndex = 63;
            this.label35.Text = "Pin:";
            this.label35.Click += new System.EventHandler(this.label35_Click);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(88, 226);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(34, 17);
            this.label34.TabIndex = 61;
            this.label34.Text = "City:";
            // 
            // txtDebit
            // 
            this.txtDebit.Location = new System.Drawing.Point(71, 46);
            this.txtDebit.Name = "txtDebit";
            this.txtDebit.ReadOnly = true;
            this.txtDebit.Size = new System.Drawing.Size(129, 24);
            this.txtDebit.TabIndex = 15;
            this.txtDebit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(454, 113);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(97, 17);
            this.label29.TabIndex = 57;
            this.label29.Text = "Transport(GST)";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(36, 99);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 15);
            this.label9.TabIndex = 18;
            this.label9.Text = "Diff.:";
            // 
            // txtCredit
            // 
            this.txtCredit.Location = new System.Drawing.Point(71, 71);
            this.txtCredit.Name = "txtCredit";
            this.txtCredit.ReadOnly = true;
            this.txtCredit.Size = new System.Drawing.Size(129, 24);
            this.txtCredit.TabIndex = 17;
            this.txtCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmbAllvouchers
            // 
            this.cmbAllvouchers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAllvouchers.FormattingEnabled = true;
            this.cmbAllvouchers.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmbAllvouchers.Location = new System.Drawing.Point(549, 315);
            this.cmbAllvouchers.Name = "cmbAllvouchers";
            this.cmbAllvouchers.Size = new System.Drawing.Size(120, 23);
            this.cmbAllvouchers.TabIndex = 50;
            this.cmbAllvouchers.Leave += new System.EventHandler(this.cmbAllvouchers_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(43, 74);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(25, 15);
            this.label8.TabIndex = 16;
            this.label8.Text = "Cr.:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(445, 316);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(97, 17);
            this.label32.TabIndex = 50;
            this.label32.Text = "Show Voucher:";
            this.label32.Click += new System.EventHandler(this.label32_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(451, 266);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(91, 17);
            this.label30.TabIndex = 48;
            this.label30.Text = "Suplier Agent:";
            // 
            // txtPymtTerms
            // 
            this.txtPymtTerms.Location = new System.Drawing.Point(797, 55);
            this.txtPymtTerms.Name = "txtPymtTerms";
            this.txtPymtTerms.Size = new System.Drawing.Size(190, 24);
            this.txtPymtTerms.TabIndex = 34;
            this.txtPymtTerms.TextChanged += new System.EventHandler(this.txtPymtTerms_TextChanged);
            this.txtPymtTerms.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPymtTerms_KeyPress);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(713, 59);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(80, 17);
            this.label28.TabIndex = 44;
            this.label28.Text = "Pymt Terms:";
            // 
            // txtFax
            // 
            this.txtFax.Location = new System.Drawing.Point(797, 29);
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(190, 24);
            this.txtFax.TabIndex = 32;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(728, 32);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(31, 17);
            this.label27.TabIndex = 41;
            this.label27.Text = "Fax:";
            // 
            // txtDifference
            // 
            this.txtDifference.Location = new System.Drawing.Point(71, 96);
            this.txtDifference.Name = "txtDifference";
            this.txtDifference.ReadOnly = true;
            this.txtDifference.Size = new System.Drawing.Size(129, 24);
            this.txtDifference.TabIndex = 19;
            this.txtDifference.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtResidenceNo
            // 
            this.txtResidenceNo.Location = new System.Drawing.Point(548, 28);
            this.txtResidenceNo.Name = "txtResidenceNo";
            this.txtResidenceNo.Size = new System.Drawing.Size(175, 24);
            this.txtResidenceNo.TabIndex = 31;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(476, 30);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(66, 17);
            this.label17.TabIndex = 38;
            this.label17.Text = "Phone(R):";
            // 
            // txtCSTNo
            // 
            this.txtCSTNo.Location = new System.Drawing.Point(549, 134);
            this.txtCSTNo.Name = "txtCSTNo";
            this.txtCSTNo.Size = new System.Drawing.Size(175, 24);
            this.txtCSTNo.TabIndex = 38;
            // 
            // txtTINNo
            // 
            this.txtTINNo.Location = new System.Drawing.Point(548, 160);
            this.txtTINNo.Name = "txtTINNo";
            this.txtTINNo.Size = new System.Drawing.Size(175, 24);
            this.txtTINNo.TabIndex = 39;
            this.txtTINNo.TextChanged += new System.EventHandler(this.txtTINNo_TextChanged);
            // 
            // gbMain
            // 
            this.gbMain.BackColor = System.Drawing.SystemColors.Control;
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbMain.ForeColor = System.Drawing.Color.Purple;
            this.gbMain.Location = new System.Drawing.Point(0, 0);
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
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(554, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(454, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 26);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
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
            this.lblHeader.Location = new System.Drawing.Point(372, 2);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "SUPPLIER NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.cmbMSME);
            this.gbWork.Controls.Add(this.label26);
            this.gbWork.Controls.Add(this.txtMSMEno);
            this.gbWork.Controls.Add(this.btnCustDetail);
            this.gbWork.Controls.Add(this.txtId);
            this.gbWork.Controls.Add(this.txttcs);
            this.gbWork.Controls.Add(this.label83);
            this.gbWork.Controls.Add(this.cmbtcs);
            this.gbWork.Controls.Add(this.label84);
            this.gbWork.Controls.Add(this.label81);
            this.gbWork.Controls.Add(this.label70);
            this.gbWork.Controls.Add(this.txtAccSubType);
            this.gbWork.Controls.Add(this.txtPrefix);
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
            this.gbWork.Controls.Add(this.cmbSubUnderGroup);
            this.gbWork.Controls.Add(this.label59);
            this.gbWork.Controls.Add(this.lblManualGroup);
            this.gbWork.Controls.Add(this.alstState);
            this.gbWork.Controls.Add(this.tabControl1);
            this.gbWork.Controls.Add(this.cmbUnderGrp);
            this.gbWork.Controls.Add(this.chkUpdateAgent);
            this.gbWork.Controls.Add(this.label31);
            this.gbWork.Controls.Add(this.chkOppBalance);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.btnOpening);
            this.gbWork.Controls.Add(this.txtDifference);
            this.gbWork.Controls.Add(this.cmbSign);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.txtopeningBal);
            this.gbWork.Controls.Add(this.txtCredit);
            this.gbWork.Controls.Add(this.txtDisplayName);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.txtAccountCode);
            this.gbWork.Controls.Add(this.txtDebit);
            this.gbWork.Controls.Add(this.txtAccountName);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.Location = new System.Drawing.Point(6, 33);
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
            this.cmbMSME.Location = new System.Drawing.Point(939, 65);
            this.cmbMSME.Name = "cmbMSME";
            this.cmbMSME.Size = new System.Drawing.Size(44, 23);
            this.cmbMSME.TabIndex = 13;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(679, 68);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(70, 17);
            this.label26.TabIndex = 236;
            this.label26.Text = "MSME No:";
            // 
            // txtMSMEno
            // 
            this.txtMSMEno.Location = new System.Drawing.Point(752, 64);
            this.txtMSMEno.Name = "txtMSMEno";
            this.txtMSMEno.Size = new System.Drawing.Size(183, 24);
            this.txtMSMEno.TabIndex = 12;
            // 
            // btnCustDetail
            // 
            this.btnCustDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCustDetail.Location = new System.Drawing.Point(939, 40);
            this.btnCustDetail.Name = "btnCustDetail";
            this.btnCustDetail.Size = new System.Drawing.Size(40, 25);
            this.btnCustDetail.TabIndex = 11;
            this.btnCustDetail.Text = "Get";
            this.btnCustDetail.UseVisualStyleBackColor = true;
            this.btnCustDetail.Click += new System.EventHandler(this.btnCustDetail_Click);
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(46, 17);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(139, 24);
            this.txtId.TabIndex = 18;
            this.txtId.TabStop = false;
            // 
            // txttcs
            // 
            this.txttcs.Location = new System.Drawing.Point(886, 137);
            this.txttcs.Name = "txttcs";
            this.txttcs.Size = new System.Drawing.Size(42, 24);
            this.txttcs.TabIndex = 19;
            this.txttcs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txttcs_KeyPress);
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(836, 140);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(46, 17);
            this.label83.TabIndex = 18;
            this.label83.Text = "TCS %:";
            // 
            // cmbtcs
            // 
            this.cmbtcs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtcs.FormattingEnabled = true;
            this.cmbtcs.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmbtcs.Location = new System.Drawing.Point(789, 137);
            this.cmbtcs.Name = "cmbtcs";
            this.cmbtcs.Size = new System.Drawing.Size(44, 23);
            this.cmbtcs.TabIndex = 18;
            this.cmbtcs.SelectedIndexChanged += new System.EventHandler(this.cmbtcs_SelectedIndexChanged);
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(750, 140);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(33, 17);
            this.label84.TabIndex = 20;
            this.label84.Text = "TCS:";
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label81.Location = new System.Drawing.Point(545, 49);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(67, 17);
            this.label81.TabIndex = 234;
            this.label81.Text = "Sub Type:";
            this.label81.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label70.Location = new System.Drawing.Point(564, 19);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(48, 17);
            this.label70.TabIndex = 231;
            this.label70.Text = "Prefix :";
            this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAccSubType
            // 
            this.txtAccSubType.Location = new System.Drawing.Point(614, 46);
            this.txtAccSubType.Name = "txtAccSubType";
            this.txtAccSubType.Size = new System.Drawing.Size(76, 24);
            this.txtAccSubType.TabIndex = 233;
            this.txtAccSubType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccSubType_KeyDown);
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(614, 16);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(76, 24);
            this.txtPrefix.TabIndex = 8;
            // 
            // chkIsIGST
            // 
            this.chkIsIGST.AutoSize = true;
            this.chkIsIGST.Location = new System.Drawing.Point(889, 116);
            this.chkIsIGST.Name = "chkIsIGST";
            this.chkIsIGST.Size = new System.Drawing.Size(96, 21);
            this.chkIsIGST.TabIndex = 17;
            this.chkIsIGST.Text = "Export IGST";
            this.chkIsIGST.UseVisualStyleBackColor = true;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label60.Location = new System.Drawing.Point(679, 116);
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
            this.cmbRegisterd.Location = new System.Drawing.Point(752, 112);
            this.cmbRegisterd.Name = "cmbRegisterd";
            this.cmbRegisterd.Size = new System.Drawing.Size(133, 23);
            this.cmbRegisterd.TabIndex = 16;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(674, 92);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(75, 17);
            this.label67.TabIndex = 225;
            this.label67.Text = "Aadhar No:";
            // 
            // txtAadharNo
            // 
            this.txtAadharNo.Location = new System.Drawing.Point(752, 88);
            this.txtAadharNo.Name = "txtAadharNo";
            this.txtAadharNo.Size = new System.Drawing.Size(133, 24);
            this.txtAadharNo.TabIndex = 14;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(694, 41);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(55, 17);
            this.label63.TabIndex = 224;
            this.label63.Text = "GST No:";
            // 
            // txtcgstNo
            // 
            this.txtcgstNo.Location = new System.Drawing.Point(752, 38);
            this.txtcgstNo.Name = "txtcgstNo";
            this.txtcgstNo.Size = new System.Drawing.Size(183, 24);
            this.txtcgstNo.TabIndex = 10;
            // 
            // txtIncomeTax
            // 
            this.txtIncomeTax.Location = new System.Drawing.Point(939, 88);
            this.txtIncomeTax.Name = "txtIncomeTax";
            this.txtIncomeTax.Size = new System.Drawing.Size(66, 24);
            this.txtIncomeTax.TabIndex = 15;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(884, 92);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(55, 17);
            this.label25.TabIndex = 223;
            this.label25.Text = "PAN No:";
            // 
            // txtGStateCode
            // 
            this.txtGStateCode.Enabled = false;
            this.txtGStateCode.Location = new System.Drawing.Point(954, 14);
            this.txtGStateCode.Name = "txtGStateCode";
            this.txtGStateCode.Size = new System.Drawing.Size(49, 24);
            this.txtGStateCode.TabIndex = 8;
            // 
            // cmbSubUnderGroup
            // 
            this.cmbSubUnderGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubUnderGroup.FormattingEnabled = true;
            this.cmbSubUnderGroup.Location = new System.Drawing.Point(310, 112);
            this.cmbSubUnderGroup.Name = "cmbSubUnderGroup";
            this.cmbSubUnderGroup.Size = new System.Drawing.Size(234, 23);
            this.cmbSubUnderGroup.TabIndex = 4;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(706, 20);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(43, 17);
            this.label59.TabIndex = 215;
            this.label59.Text = "State:";
            // 
            // lblManualGroup
            // 
            this.lblManualGroup.AutoSize = true;
            this.lblManualGroup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblManualGroup.Location = new System.Drawing.Point(212, 116);
            this.lblManualGroup.Name = "lblManualGroup";
            this.lblManualGroup.Size = new System.Drawing.Size(98, 17);
            this.lblManualGroup.TabIndex = 173;
            this.lblManualGroup.Text = "Manual Group:";
            this.lblManualGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // alstState
            // 
            this.alstState.Location = new System.Drawing.Point(752, 14);
            this.alstState.Name = "alstState";
            this.alstState.SelId = ((long)(0));
            this.alstState.SelText = "";
            this.alstState.Size = new System.Drawing.Size(183, 23);
            this.alstState.TabIndex = 9;
            this.alstState.SelIndexChanged += new TeldeRia.TeldeRia.SelItemListHandler(this.alstState_SelIndexChanged);
            this.alstState.ShowList += new TeldeRia.TeldeRia.ShowListHandler(this.alstState_ShowList);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(3, 160);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(998, 399);
            this.tabControl1.TabIndex = 20;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label56);
            this.tabPage1.Controls.Add(this.txtWhatsappNo);
            this.tabPage1.Controls.Add(this.label91);
            this.tabPage1.Controls.Add(this.label55);
            this.tabPage1.Controls.Add(this.btnTransaction);
            this.tabPage1.Controls.Add(this.txtCINNo);
            this.tabPage1.Controls.Add(this.txtDistrict);
            this.tabPage1.Controls.Add(this.label58);
            this.tabPage1.Controls.Add(this.label54);
            this.tabPage1.Controls.Add(this.txtCtMob10);
            this.tabPage1.Controls.Add(this.txtCtMob9);
            this.tabPage1.Controls.Add(this.txtCtPerson9);
            this.tabPage1.Controls.Add(this.txtCtPerson10);
            this.tabPage1.Controls.Add(this.btnCtPer10);
            this.tabPage1.Controls.Add(this.chk10);
            this.tabPage1.Controls.Add(this.label42);
            this.tabPage1.Controls.Add(this.label43);
            this.tabPage1.Controls.Add(this.btnCtPer9);
            this.tabPage1.Controls.Add(this.chk9);
            this.tabPage1.Controls.Add(this.label45);
            this.tabPage1.Controls.Add(this.label49);
            this.tabPage1.Controls.Add(this.txtTinPassword);
            this.tabPage1.Controls.Add(this.label50);
            this.tabPage1.Controls.Add(this.label51);
            this.tabPage1.Controls.Add(this.cmbCashCredit);
            this.tabPage1.Controls.Add(this.label22);
            this.tabPage1.Controls.Add(this.lblTDSPer);
            this.tabPage1.Controls.Add(this.txtOfficeNo);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.btnCtPer3);
            this.tabPage1.Controls.Add(this.btnCtPer2);
            this.tabPage1.Controls.Add(this.chk1);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.btnCtPer1);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.txtDiscount);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.label33);
            this.tabPage1.Controls.Add(this.txtCtPerson1);
            this.tabPage1.Controls.Add(this.label48);
            this.tabPage1.Controls.Add(this.txtCtPerson2);
            this.tabPage1.Controls.Add(this.label47);
            this.tabPage1.Controls.Add(this.txtAddress1);
            this.tabPage1.Controls.Add(this.txtIFCSCode);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.txtResidenceNo);
            this.tabPage1.Controls.Add(this.txtBranchName);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.txtBankName);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.label46);
            this.tabPage1.Controls.Add(this.txtAddress2);
            this.tabPage1.Controls.Add(this.txtBankAccNum);
            this.tabPage1.Controls.Add(this.txtAddress3);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.alstTransport);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.txtprintingadd);
            this.tabPage1.Controls.Add(this.txtTINNo);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.txtCSTNo);
            this.tabPage1.Controls.Add(this.cmbTDSType);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.txtcommPer);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.chk3);
            this.tabPage1.Controls.Add(this.txtFax);
            this.tabPage1.Controls.Add(this.chK2);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.txtPymtTerms);
            this.tabPage1.Controls.Add(this.label30);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.txtCtMob3);
            this.tabPage1.Controls.Add(this.cmbAllvouchers);
            this.tabPage1.Controls.Add(this.txtMobileNo);
            this.tabPage1.Controls.Add(this.txtCtMob2);
            this.tabPage1.Controls.Add(this.label34);
            this.tabPage1.Controls.Add(this.txtCtMob1);
            this.tabPage1.Controls.Add(this.label35);
            this.tabPage1.Controls.Add(this.label41);
            this.tabPage1.Controls.Add(this.txtPinCode);
            this.tabPage1.Controls.Add(this.label40);
            this.tabPage1.Controls.Add(this.label36);
            this.tabPage1.Controls.Add(this.label39);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.label38);
            this.tabPage1.Controls.Add(this.txtEmail);
            this.tabPage1.Controls.Add(this.txtCtPerson3);
            this.tabPage1.Controls.Add(this.alstSupplierAgent);
            this.tabPage1.Controls.Add(this.txtTdsPer);
            this.tabPage1.Controls.Add(this.cmboIsparty);
            this.tabPage1.Controls.Add(this.txtCity);
            this.tabPage1.Controls.Add(this.txtTransport);
            this.tabPage1.Controls.Add(this.alstParty);
            this.tabPage1.Controls.Add(this.txtState);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label37);
            this.tabPage1.Controls.Add(this.txtArea);
            this.tabPage1.Controls.Add(this.label29);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(990, 371);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Details";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtWhatsappNo
            // 
            this.txtWhatsappNo.Location = new System.Drawing.Point(548, 343);
            this.txtWhatsappNo.MaxLength = 10;
            this.txtWhatsappNo.Name = "txtWhatsappNo";
            this.txtWhatsappNo.Size = new System.Drawing.Size(121, 24);
            this.txtWhatsappNo.TabIndex = 186;
            this.txtWhatsappNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhatsappNo_KeyPress);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(456, 345);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(91, 17);
            this.label91.TabIndex = 187;
            this.label91.Text = "&WhatsappNo:";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(457, 242);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(85, 17);
            this.label55.TabIndex = 192;
            this.label55.Text = "Bank A/c No:";
            // 
            // btnTransaction
            // 
            this.btnTransaction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransaction.Location = new System.Drawing.Point(968, 262);
            this.btnTransaction.Name = "btnTransaction";
            this.btnTransaction.Size = new System.Drawing.Size(19, 25);
            this.btnTransaction.TabIndex = 191;
            this.btnTransaction.Text = "::";
            this.btnTransaction.UseVisualStyleBackColor = true;
            this.btnTransaction.Click += new System.EventHandler(this.btnTransaction_Click);
            // 
            // txtCINNo
            // 
            this.txtCINNo.Location = new System.Drawing.Point(797, 239);
            this.txtCINNo.Name = "txtCINNo";
            this.txtCINNo.Size = new System.Drawing.Size(190, 24);
            this.txtCINNo.TabIndex = 45;
            // 
            // txtDistrict
            // 
            this.txtDistrict.Location = new System.Drawing.Point(126, 247);
            this.txtDistrict.Name = "txtDistrict";
            this.txtDistrict.Size = new System.Drawing.Size(141, 24);
            this.txtDistrict.TabIndex = 25;
            this.txtDistrict.TextChanged += new System.EventHandler(this.txtDistrict_TextChanged);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(728, 242);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(52, 17);
            this.label58.TabIndex = 181;
            this.label58.Text = "CIN No:";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label54.Location = new System.Drawing.Point(72, 251);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(54, 17);
            this.label54.TabIndex = 190;
            this.label54.Text = "District:";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCtMob10
            // 
            this.txtCtMob10.Location = new System.Drawing.Point(311, 100);
            this.txtCtMob10.Name = "txtCtMob10";
            this.txtCtMob10.Size = new System.Drawing.Size(129, 24);
            this.txtCtMob10.TabIndex = 18;
            this.txtCtMob10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtMob9
            // 
            this.txtCtMob9.Location = new System.Drawing.Point(311, 75);
            this.txtCtMob9.Name = "txtCtMob9";
            this.txtCtMob9.Size = new System.Drawing.Size(129, 24);
            this.txtCtMob9.TabIndex = 14;
            this.txtCtMob9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtPerson9
            // 
            this.txtCtPerson9.Location = new System.Drawing.Point(126, 75);
            this.txtCtPerson9.Name = "txtCtPerson9";
            this.txtCtPerson9.Size = new System.Drawing.Size(139, 24);
            this.txtCtPerson9.TabIndex = 12;
            this.txtCtPerson9.TextChanged += new System.EventHandler(this.txtCtPerson9_TextChanged);
            // 
            // txtCtPerson10
            // 
            this.txtCtPerson10.Location = new System.Drawing.Point(126, 100);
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
            this.btnCtPer10.Location = new System.Drawing.Point(267, 102);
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
            this.chk10.Location = new System.Drawing.Point(447, 103);
            this.chk10.Name = "chk10";
            this.chk10.Size = new System.Drawing.Size(15, 14);
            this.chk10.TabIndex = 19;
            this.chk10.UseVisualStyleBackColor = true;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(291, 102);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(24, 17);
            this.label42.TabIndex = 188;
            this.label42.Text = "M:";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label43.Location = new System.Drawing.Point(43, 101);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(79, 17);
            this.label43.TabIndex = 187;
            this.label43.Text = "Ct. Person5:";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCtPer9
            // 
            this.btnCtPer9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer9.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer9.Location = new System.Drawing.Point(267, 77);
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
            this.chk9.Location = new System.Drawing.Point(447, 78);
            this.chk9.Name = "chk9";
            this.chk9.Size = new System.Drawing.Size(15, 14);
            this.chk9.TabIndex = 15;
            this.chk9.UseVisualStyleBackColor = true;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(290, 77);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(24, 17);
            this.label45.TabIndex = 186;
            this.label45.Text = "M:";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label49.Location = new System.Drawing.Point(43, 77);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(79, 17);
            this.label49.TabIndex = 185;
            this.label49.Text = "Ct. Person4:";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTinPassword
            // 
            this.txtTinPassword.Location = new System.Drawing.Point(817, 160);
            this.txtTinPassword.Name = "txtTinPassword";
            this.txtTinPassword.Size = new System.Drawing.Size(168, 24);
            this.txtTinPassword.TabIndex = 40;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(727, 163);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(90, 17);
            this.label50.TabIndex = 176;
            this.label50.Text = "Tin Password:";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label51.ForeColor = System.Drawing.Color.Purple;
            this.label51.Location = new System.Drawing.Point(728, 138);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(84, 17);
            this.label51.TabIndex = 174;
            this.label51.Text = "Cash/Credit :";
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashCredit.FormattingEnabled = true;
            this.cmbCashCredit.Location = new System.Drawing.Point(817, 134);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Size = new System.Drawing.Size(167, 23);
            this.cmbCashCredit.TabIndex = 37;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(806, 343);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(51, 17);
            this.label22.TabIndex = 172;
            this.label22.Text = "Com %:";
            // 
            // lblTDSPer
            // 
            this.lblTDSPer.AutoSize = true;
            this.lblTDSPer.Location = new System.Drawing.Point(797, 318);
            this.lblTDSPer.Name = "lblTDSPer";
            this.lblTDSPer.Size = new System.Drawing.Size(60, 17);
            this.lblTDSPer.TabIndex = 171;
            this.lblTDSPer.Text = "TDS PER:";
            // 
            // txtOfficeNo
            // 
            this.txtOfficeNo.Location = new System.Drawing.Point(797, 3);
            this.txtOfficeNo.Name = "txtOfficeNo";
            this.txtOfficeNo.Size = new System.Drawing.Size(190, 24);
            this.txtOfficeNo.TabIndex = 30;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(728, 6);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(67, 17);
            this.label24.TabIndex = 170;
            this.label24.Text = "Phone(O):";
            // 
            // btnCtPer3
            // 
            this.btnCtPer3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer3.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer3.Location = new System.Drawing.Point(267, 51);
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
            this.btnCtPer2.Location = new System.Drawing.Point(267, 27);
            this.btnCtPer2.Name = "btnCtPer2";
            this.btnCtPer2.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer2.TabIndex = 5;
            this.btnCtPer2.Text = "::";
            this.btnCtPer2.UseVisualStyleBackColor = true;
            this.btnCtPer2.Click += new System.EventHandler(this.btnCtPer2_Click);
            // 
            // chk1
            // 
            this.chk1.AutoSize = true;
            this.chk1.Location = new System.Drawing.Point(446, 6);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(15, 14);
            this.chk1.TabIndex = 3;
            this.chk1.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(43, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(79, 17);
            this.label10.TabIndex = 1;
            this.label10.Text = "Ct. Person1:";
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // btnCtPer1
            // 
            this.btnCtPer1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer1.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer1.Location = new System.Drawing.Point(267, 3);
            this.btnCtPer1.Name = "btnCtPer1";
            this.btnCtPer1.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer1.TabIndex = 1;
            this.btnCtPer1.Text = "::";
            this.btnCtPer1.UseVisualStyleBackColor = true;
            this.btnCtPer1.Click += new System.EventHandler(this.btnCtPer1_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(43, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 17);
            this.label11.TabIndex = 2;
            this.label11.Text = "Ct. Person2:";
            // 
            // txtDiscount
            // 
            this.txtDiscount.Location = new System.Drawing.Point(549, 55);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(157, 24);
            this.txtDiscount.TabIndex = 33;
            this.txtDiscount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscount_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(55, 125);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 17);
            this.label12.TabIndex = 3;
            this.label12.Text = "Address1:";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(464, 55);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(78, 17);
            this.label33.TabIndex = 166;
            this.label33.Text = "Discount% :";
            // 
            // txtCtPerson1
            // 
            this.txtCtPerson1.Location = new System.Drawing.Point(126, 3);
            this.txtCtPerson1.Name = "txtCtPerson1";
            this.txtCtPerson1.Size = new System.Drawing.Size(139, 24);
            this.txtCtPerson1.TabIndex = 0;
            this.txtCtPerson1.TextChanged += new System.EventHandler(this.txtCtPerson1_TextChanged);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(728, 215);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(36, 17);
            this.label48.TabIndex = 164;
            this.label48.Text = "IFCS:";
            // 
            // txtCtPerson2
            // 
            this.txtCtPerson2.Location = new System.Drawing.Point(126, 27);
            this.txtCtPerson2.Name = "txtCtPerson2";
            this.txtCtPerson2.Size = new System.Drawing.Size(139, 24);
            this.txtCtPerson2.TabIndex = 4;
            this.txtCtPerson2.TextChanged += new System.EventHandler(this.txtCtPerson2_TextChanged);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(488, 216);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(54, 17);
            this.label47.TabIndex = 163;
            this.label47.Text = "Branch:";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(126, 125);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(314, 24);
            this.txtAddress1.TabIndex = 20;
            this.txtAddress1.TextChanged += new System.EventHandler(this.txtAddress1_TextChanged);
            // 
            // txtIFCSCode
            // 
            this.txtIFCSCode.Location = new System.Drawing.Point(797, 212);
            this.txtIFCSCode.Name = "txtIFCSCode";
            this.txtIFCSCode.Size = new System.Drawing.Size(190, 24);
            this.txtIFCSCode.TabIndex = 43;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(55, 150);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 17);
            this.label13.TabIndex = 12;
            this.label13.Text = "Address2:";
            // 
            // txtBranchName
            // 
            this.txtBranchName.Location = new System.Drawing.Point(549, 212);
            this.txtBranchName.Name = "txtBranchName";
            this.txtBranchName.Size = new System.Drawing.Size(174, 24);
            this.txtBranchName.TabIndex = 42;
            this.txtBranchName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBranchName_KeyDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(55, 175);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(67, 17);
            this.label14.TabIndex = 13;
            this.label14.Text = "Address3:";
            // 
            // txtBankName
            // 
            this.txtBankName.Location = new System.Drawing.Point(549, 186);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.Size = new System.Drawing.Size(438, 24);
            this.txtBankName.TabIndex = 41;
            this.txtBankName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBankName_KeyDown);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(83, 199);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(39, 17);
            this.label15.TabIndex = 14;
            this.label15.Text = "Area:";
            this.label15.Click += new System.EventHandler(this.label15_Click);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(463, 190);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(79, 17);
            this.label46.TabIndex = 162;
            this.label46.Text = "Bank Name:";
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(126, 150);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(314, 24);
            this.txtAddress2.TabIndex = 21;
            this.txtAddress2.TextChanged += new System.EventHandler(this.txtAddress2_TextChanged);
            this.txtAddress2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress2_KeyDown);
            // 
            // txtBankAccNum
            // 
            this.txtBankAccNum.Location = new System.Drawing.Point(549, 239);
            this.txtBankAccNum.Name = "txtBankAccNum";
            this.txtBankAccNum.Size = new System.Drawing.Size(174, 24);
            this.txtBankAccNum.TabIndex = 44;
            this.txtBankAccNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBankAccNum_KeyPress);
            // 
            // txtAddress3
            // 
            this.txtAddress3.Location = new System.Drawing.Point(126, 175);
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.Size = new System.Drawing.Size(314, 24);
            this.txtAddress3.TabIndex = 22;
            this.txtAddress3.TextChanged += new System.EventHandler(this.txtAddress3_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(490, 164);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(52, 17);
            this.label20.TabIndex = 23;
            this.label20.Text = "TIN No:";
            // 
            // alstTransport
            // 
            this.alstTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstTransport.Location = new System.Drawing.Point(549, 104);
            this.alstTransport.Name = "alstTransport";
            this.alstTransport.SelId = 0;
            this.alstTransport.SelText = "";
            this.alstTransport.SelText2 = "";
            this.alstTransport.ShowDefault = false;
            this.alstTransport.Size = new System.Drawing.Size(175, 24);
            this.alstTransport.TabIndex = 36;
            this.alstTransport.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstTransport_SelIndexChanged);
            this.alstTransport.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstTransport_ShowList);
            this.alstTransport.Enter += new System.EventHandler(this.alstTransport_Enter);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(489, 138);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 17);
            this.label21.TabIndex = 24;
            this.label21.Text = "CST No:";
            // 
            // txtprintingadd
            // 
            this.txtprintingadd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtprintingadd.Location = new System.Drawing.Point(126, 277);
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
            this.label23.Location = new System.Drawing.Point(21, 274);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(101, 17);
            this.label23.TabIndex = 148;
            this.label23.Text = "Printing Adress:";
            this.label23.Click += new System.EventHandler(this.label23_Click);
            // 
            // cmbTDSType
            // 
            this.cmbTDSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTDSType.FormattingEnabled = true;
            this.cmbTDSType.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmbTDSType.Location = new System.Drawing.Point(716, 315);
            this.cmbTDSType.Name = "cmbTDSType";
            this.cmbTDSType.Size = new System.Drawing.Size(74, 23);
            this.cmbTDSType.TabIndex = 51;
            this.cmbTDSType.SelectedIndexChanged += new System.EventHandler(this.cmbTDSType_SelectedIndexChanged_1);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(675, 318);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(35, 17);
            this.label19.TabIndex = 139;
            this.label19.Text = "TDS:";
            this.label19.Click += new System.EventHandler(this.label19_Click);
            // 
            // txtcommPer
            // 
            this.txtcommPer.Location = new System.Drawing.Point(867, 340);
            this.txtcommPer.Name = "txtcommPer";
            this.txtcommPer.Size = new System.Drawing.Size(120, 24);
            this.txtcommPer.TabIndex = 53;
            this.txtcommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // chk3
            // 
            this.chk3.AutoSize = true;
            this.chk3.Location = new System.Drawing.Point(446, 51);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(15, 14);
            this.chk3.TabIndex = 11;
            this.chk3.UseVisualStyleBackColor = true;
            // 
            // chK2
            // 
            this.chK2.AutoSize = true;
            this.chK2.Location = new System.Drawing.Point(446, 27);
            this.chK2.Name = "chK2";
            this.chK2.Size = new System.Drawing.Size(15, 14);
            this.chK2.TabIndex = 7;
            this.chK2.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(472, 6);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(70, 17);
            this.label16.TabIndex = 15;
            this.label16.Text = "Phone(M):";
            // 
            // txtCtMob3
            // 
            this.txtCtMob3.Location = new System.Drawing.Point(310, 51);
            this.txtCtMob3.Name = "txtCtMob3";
            this.txtCtMob3.Size = new System.Drawing.Size(129, 24);
            this.txtCtMob3.TabIndex = 10;
            this.txtCtMob3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtMobileNo
            // 
            this.txtMobileNo.Location = new System.Drawing.Point(548, 3);
            this.txtMobileNo.Name = "txtMobileNo";
            this.txtMobileNo.Size = new System.Drawing.Size(175, 24);
            this.txtMobileNo.TabIndex = 29;
            this.txtMobileNo.TextChanged += new System.EventHandler(this.txtMobileNo_TextChanged);
            // 
            // txtCtMob2
            // 
            this.txtCtMob2.Location = new System.Drawing.Point(310, 27);
            this.txtCtMob2.Name = "txtCtMob2";
            this.txtCtMob2.Size = new System.Drawing.Size(129, 24);
            this.txtCtMob2.TabIndex = 6;
            this.txtCtMob2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtMob1
            // 
            this.txtCtMob1.Location = new System.Drawing.Point(310, 3);
            this.txtCtMob1.Name = "txtCtMob1";
            this.txtCtMob1.Size = new System.Drawing.Size(129, 24);
            this.txtCtMob1.TabIndex = 2;
            this.txtCtMob1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(289, 27);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(24, 17);
            this.label41.TabIndex = 5;
            this.label41.Text = "M:";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(289, 51);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(24, 17);
            this.label40.TabIndex = 135;
            this.label40.Text = "M:";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(289, 3);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(24, 17);
            this.label39.TabIndex = 2;
            this.label39.Text = "M:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(499, 83);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(43, 17);
            this.label18.TabIndex = 68;
            this.label18.Text = "Email:";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(43, 51);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(79, 17);
            this.label38.TabIndex = 129;
            this.label38.Text = "Ct. Person3:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(549, 81);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(438, 24);
            this.txtEmail.TabIndex = 35;
            // 
            // txtCtPerson3
            // 
            this.txtCtPerson3.Location = new System.Drawing.Point(126, 51);
            this.txtCtPerson3.Name = "txtCtPerson3";
            this.txtCtPerson3.Size = new System.Drawing.Size(139, 24);
            this.txtCtPerson3.TabIndex = 8;
            this.txtCtPerson3.TextChanged += new System.EventHandler(this.txtCtPerson3_TextChanged);
            // 
            // alstSupplierAgent
            // 
            this.alstSupplierAgent.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.alstSupplierAgent.Location = new System.Drawing.Point(549, 259);
            this.alstSupplierAgent.Name = "alstSupplierAgent";
            this.alstSupplierAgent.SelId = 0;
            this.alstSupplierAgent.SelText = "";
            this.alstSupplierAgent.SelText2 = "";
            this.alstSupplierAgent.ShowDefault = false;
            this.alstSupplierAgent.Size = new System.Drawing.Size(439, 28);
            this.alstSupplierAgent.TabIndex = 46;
            this.alstSupplierAgent.Load += new System.EventHandler(this.alstSupplierAgent_Load);
            this.alstSupplierAgent.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstSupplierAgent_SelIndexChanged);
            this.alstSupplierAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstSupplierAgent_ShowList);
            this.alstSupplierAgent.Enter += new System.EventHandler(this.alstSupplierAgent_Enter);
            // 
            // txtTdsPer
            // 
            this.txtTdsPer.Location = new System.Drawing.Point(867, 314);
            this.txtTdsPer.Name = "txtTdsPer";
            this.txtTdsPer.Size = new System.Drawing.Size(120, 24);
            this.txtTdsPer.TabIndex = 52;
            this.txtTdsPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTdsPer_KeyPress);
            // 
            // cmboIsparty
            // 
            this.cmboIsparty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboIsparty.FormattingEnabled = true;
            this.cmboIsparty.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmboIsparty.Location = new System.Drawing.Point(549, 288);
            this.cmboIsparty.Name = "cmboIsparty";
            this.cmboIsparty.Size = new System.Drawing.Size(43, 23);
            this.cmboIsparty.TabIndex = 48;
            this.cmboIsparty.SelectedIndexChanged += new System.EventHandler(this.cmboIsparty_SelectedIndexChanged);
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(126, 223);
            this.txtCity.Multiline = true;
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(140, 24);
            this.txtCity.TabIndex = 24;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(817, 107);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(168, 24);
            this.txtTransport.TabIndex = 37;
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // alstParty
            // 
            this.alstParty.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.alstParty.Location = new System.Drawing.Point(675, 285);
            this.alstParty.Margin = new System.Windows.Forms.Padding(5);
            this.alstParty.Name = "alstParty";
            this.alstParty.SelId = 0;
            this.alstParty.SelText = "";
            this.alstParty.SelText2 = "";
            this.alstParty.ShowDefault = false;
            this.alstParty.Size = new System.Drawing.Size(312, 28);
            this.alstParty.TabIndex = 49;
            this.alstParty.Load += new System.EventHandler(this.alstParty_Load);
            this.alstParty.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstParty_SelIndexChanged);
            this.alstParty.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstParty_ShowList);
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(310, 248);
            this.txtState.Multiline = true;
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(129, 24);
            this.txtState.TabIndex = 28;
            this.txtState.TextChanged += new System.EventHandler(this.txtState_TextChanged);
            this.txtState.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtState_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(499, 291);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 17);
            this.label4.TabIndex = 47;
            this.label4.Text = "Party:";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(596, 291);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(73, 17);
            this.label37.TabIndex = 122;
            this.label37.Text = "MainParty:";
            // 
            // txtArea
            // 
            this.txtArea.Location = new System.Drawing.Point(126, 199);
            this.txtArea.Multiline = true;
            this.txtArea.Name = "txtArea";
            this.txtArea.Size = new System.Drawing.Size(314, 23);
            this.txtArea.TabIndex = 23;
            this.txtArea.TextChanged += new System.EventHandler(this.txtArea_TextChanged);
            this.txtArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArea_KeyDown);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cmbBlackList);
            this.tabPage2.Controls.Add(this.label89);
            this.tabPage2.Controls.Add(this.label76);
            this.tabPage2.Controls.Add(this.label75);
            this.tabPage2.Controls.Add(this.label74);
            this.tabPage2.Controls.Add(this.label72);
            this.tabPage2.Controls.Add(this.txtPaymentDay);
            this.tabPage2.Controls.Add(this.txtChithiday);
            this.tabPage2.Controls.Add(this.dtpPaymentdayTo);
            this.tabPage2.Controls.Add(this.dtpPaymentdayFrom);
            this.tabPage2.Controls.Add(this.dtpChithidayTo);
            this.tabPage2.Controls.Add(this.dtpChithidayFrom);
            this.tabPage2.Controls.Add(this.label73);
            this.tabPage2.Controls.Add(this.label71);
            this.tabPage2.Controls.Add(this.label65);
            this.tabPage2.Controls.Add(this.txtigstNo);
            this.tabPage2.Controls.Add(this.label64);
            this.tabPage2.Controls.Add(this.txtsgstNo);
            this.tabPage2.Controls.Add(this.groupBox1);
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
            this.tabPage2.Size = new System.Drawing.Size(990, 371);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Additional Details";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cmbBlackList
            // 
            this.cmbBlackList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlackList.FormattingEnabled = true;
            this.cmbBlackList.Location = new System.Drawing.Point(110, 330);
            this.cmbBlackList.Name = "cmbBlackList";
            this.cmbBlackList.Size = new System.Drawing.Size(70, 23);
            this.cmbBlackList.TabIndex = 249;
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(32, 334);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(72, 17);
            this.label89.TabIndex = 248;
            this.label89.Text = "Black List : ";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(211, 298);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(45, 17);
            this.label76.TabIndex = 247;
            this.label76.Text = "From :";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(356, 298);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(29, 17);
            this.label75.TabIndex = 12;
            this.label75.Text = "To :";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(356, 263);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(29, 17);
            this.label74.TabIndex = 245;
            this.label74.Text = "To :";
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(212, 263);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(45, 17);
            this.label72.TabIndex = 244;
            this.label72.Text = "From :";
            // 
            // txtPaymentDay
            // 
            this.txtPaymentDay.Location = new System.Drawing.Point(110, 295);
            this.txtPaymentDay.Name = "txtPaymentDay";
            this.txtPaymentDay.Size = new System.Drawing.Size(99, 24);
            this.txtPaymentDay.TabIndex = 10;
            // 
            // txtChithiday
            // 
            this.txtChithiday.Location = new System.Drawing.Point(110, 260);
            this.txtChithiday.Name = "txtChithiday";
            this.txtChithiday.Size = new System.Drawing.Size(99, 24);
            this.txtChithiday.TabIndex = 7;
            // 
            // dtpPaymentdayTo
            // 
            this.dtpPaymentdayTo.CustomFormat = "hh:mm tt";
            this.dtpPaymentdayTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPaymentdayTo.Location = new System.Drawing.Point(390, 295);
            this.dtpPaymentdayTo.Name = "dtpPaymentdayTo";
            this.dtpPaymentdayTo.Size = new System.Drawing.Size(91, 24);
            this.dtpPaymentdayTo.TabIndex = 13;
            // 
            // dtpPaymentdayFrom
            // 
            this.dtpPaymentdayFrom.CustomFormat = "hh:mm tt";
            this.dtpPaymentdayFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPaymentdayFrom.Location = new System.Drawing.Point(262, 295);
            this.dtpPaymentdayFrom.Name = "dtpPaymentdayFrom";
            this.dtpPaymentdayFrom.Size = new System.Drawing.Size(91, 24);
            this.dtpPaymentdayFrom.TabIndex = 11;
            // 
            // dtpChithidayTo
            // 
            this.dtpChithidayTo.CustomFormat = "hh:mm tt";
            this.dtpChithidayTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChithidayTo.Location = new System.Drawing.Point(390, 260);
            this.dtpChithidayTo.Name = "dtpChithidayTo";
            this.dtpChithidayTo.Size = new System.Drawing.Size(91, 24);
            this.dtpChithidayTo.TabIndex = 9;
            // 
            // dtpChithidayFrom
            // 
            this.dtpChithidayFrom.CustomFormat = "hh:mm tt";
            this.dtpChithidayFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChithidayFrom.Location = new System.Drawing.Point(262, 260);
            this.dtpChithidayFrom.Name = "dtpChithidayFrom";
            this.dtpChithidayFrom.Size = new System.Drawing.Size(91, 24);
            this.dtpChithidayFrom.TabIndex = 8;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(14, 298);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(93, 17);
            this.label73.TabIndex = 243;
            this.label73.Text = "Payment Day :";
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(14, 263);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(75, 17);
            this.label71.TabIndex = 242;
            this.label71.Text = "Chithi Day :";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(706, 347);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(35, 17);
            this.label65.TabIndex = 210;
            this.label65.Text = "IGST";
            this.label65.Visible = false;
            // 
            // txtigstNo
            // 
            this.txtigstNo.Location = new System.Drawing.Point(760, 345);
            this.txtigstNo.Name = "txtigstNo";
            this.txtigstNo.Size = new System.Drawing.Size(183, 24);
            this.txtigstNo.TabIndex = 207;
            this.txtigstNo.Visible = false;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(706, 317);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(38, 17);
            this.label64.TabIndex = 209;
            this.label64.Text = "SGST";
            this.label64.Visible = false;
            // 
            // txtsgstNo
            // 
            this.txtsgstNo.Location = new System.Drawing.Point(760, 315);
            this.txtsgstNo.Name = "txtsgstNo";
            this.txtsgstNo.Size = new System.Drawing.Size(183, 24);
            this.txtsgstNo.TabIndex = 206;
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
            // txtCommRate
            // 
            this.txtCommRate.Location = new System.Drawing.Point(268, 158);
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
            this.cmbCommtype.Location = new System.Drawing.Point(196, 158);
            this.cmbCommtype.Name = "cmbCommtype";
            this.cmbCommtype.Size = new System.Drawing.Size(70, 23);
            this.cmbCommtype.TabIndex = 4;
            this.cmbCommtype.Visible = false;
            // 
            // txtRemarks1
            // 
            this.txtRemarks1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtRemarks1.Location = new System.Drawing.Point(84, 29);
            this.txtRemarks1.Multiline = true;
            this.txtRemarks1.Name = "txtRemarks1";
            this.txtRemarks1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRemarks1.Size = new System.Drawing.Size(376, 58);
            this.txtRemarks1.TabIndex = 1;
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtDeliveryAt.Location = new System.Drawing.Point(84, 93);
            this.txtDeliveryAt.Multiline = true;
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDeliveryAt.Size = new System.Drawing.Size(376, 59);
            this.txtDeliveryAt.TabIndex = 2;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(85, 161);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(112, 17);
            this.label53.TabIndex = 3;
            this.label53.Text = "SalesMan Comm :";
            this.label53.Visible = false;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(2, 96);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(79, 17);
            this.label44.TabIndex = 166;
            this.label44.Text = "Delievry At :";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(15, 32);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(66, 17);
            this.label52.TabIndex = 167;
            this.label52.Text = "Remarks :";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label90);
            this.tabPage5.Controls.Add(this.txtPODCharges);
            this.tabPage5.Location = new System.Drawing.Point(4, 24);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(990, 371);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "Transport Charges";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(79, 56);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(87, 17);
            this.label90.TabIndex = 15;
            this.label90.Text = "POD Charges:";
            // 
            // txtPODCharges
            // 
            this.txtPODCharges.Location = new System.Drawing.Point(168, 53);
            this.txtPODCharges.MaxLength = 4;
            this.txtPODCharges.Name = "txtPODCharges";
            this.txtPODCharges.Size = new System.Drawing.Size(137, 24);
            this.txtPODCharges.TabIndex = 14;
            this.txtPODCharges.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPODCharges.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPODCharges_KeyPress);
            // 
            // chkUpdateAgent
            // 
            this.chkUpdateAgent.AutoSize = true;
            this.chkUpdateAgent.Location = new System.Drawing.Point(550, 141);
            this.chkUpdateAgent.Name = "chkUpdateAgent";
            this.chkUpdateAgent.Size = new System.Drawing.Size(183, 21);
            this.chkUpdateAgent.TabIndex = 15;
            this.chkUpdateAgent.Text = "Update Agent In reference";
            this.chkUpdateAgent.UseVisualStyleBackColor = true;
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
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(730, 111);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(70, 17);
            this.label56.TabIndex = 193;
            this.label56.Text = "Transport:";
            // 
            // frmSupplierNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.btnAdd2);
            this.KeyPreview = true;
            this.Name = "frmSupplierNew";
            this.Text = " ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSupplierNew_Load);
            this.Activated += new System.EventHandler(this.frmSupplierNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSupplierNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSupplierNew_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSupplierNew_FormClosing);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.ComboBox cmbSign;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtPinCode;
        private System.Windows.Forms.ComboBox cmbUnderGrp;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.CheckBox chkOppBalance;
        private System.Windows.Forms.Button btnOpening;
        private System.Windows.Forms.TextBox txtopeningBal;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.TextBox txtAccountCode;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtDebit;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCredit;
        private System.Windows.Forms.ComboBox cmbAllvouchers;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtPymtTerms;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtDifference;
        private System.Windows.Forms.TextBox txtResidenceNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtCSTNo;
        private System.Windows.Forms.TextBox txtTINNo;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.ComboBox cmbMSME;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtMSMEno;
        private System.Windows.Forms.Button btnCustDetail;
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.TextBox txttcs;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.ComboBox cmbtcs;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.TextBox txtAccSubType;
        private System.Windows.Forms.TextBox txtPrefix;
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
        private System.Windows.Forms.ComboBox cmbSubUnderGroup;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label lblManualGroup;
        private TeldeRia.TeldeRia alstState;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox txtWhatsappNo;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Button btnTransaction;
        private System.Windows.Forms.TextBox txtCINNo;
        private System.Windows.Forms.TextBox txtDistrict;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox txtCtMob10;
        private System.Windows.Forms.TextBox txtCtMob9;
        private System.Windows.Forms.TextBox txtCtPerson9;
        private System.Windows.Forms.TextBox txtCtPerson10;
        private System.Windows.Forms.Button btnCtPer10;
        private System.Windows.Forms.CheckBox chk10;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Button btnCtPer9;
        private System.Windows.Forms.CheckBox chk9;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtTinPassword;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblTDSPer;
        private System.Windows.Forms.TextBox txtOfficeNo;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Button btnCtPer3;
        private System.Windows.Forms.Button btnCtPer2;
        private System.Windows.Forms.CheckBox chk1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnCtPer1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtCtPerson1;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtCtPerson2;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtAddress1;
        private System.Windows.Forms.TextBox txtIFCSCode;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtBranchName;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtBankName;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.TextBox txtBankAccNum;
        private System.Windows.Forms.TextBox txtAddress3;
        private System.Windows.Forms.Label label20;
        private ObbeNix.ObbeNix alstTransport;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtprintingadd;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cmbTDSType;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtcommPer;
        private System.Windows.Forms.CheckBox chk3;
        private System.Windows.Forms.CheckBox chK2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtCtMob3;
        private System.Windows.Forms.TextBox txtMobileNo;
        private System.Windows.Forms.TextBox txtCtMob2;
        private System.Windows.Forms.TextBox txtCtMob1;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.TextBox txtCtPerson3;
        private ObbeNix.ObbeNix alstSupplierAgent;
        private System.Windows.Forms.TextBox txtTdsPer;
        private System.Windows.Forms.ComboBox cmboIsparty;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtTransport;
        private ObbeNix.ObbeNix alstParty;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtArea;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox cmbBlackList;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.TextBox txtPaymentDay;
        private System.Windows.Forms.TextBox txtChithiday;
        private System.Windows.Forms.DateTimePicker dtpPaymentdayTo;
        private System.Windows.Forms.DateTimePicker dtpPaymentdayFrom;
        private System.Windows.Forms.DateTimePicker dtpChithidayTo;
        private System.Windows.Forms.DateTimePicker dtpChithidayFrom;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label71;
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
        private System.Windows.Forms.TextBox txtCommRate;
        private System.Windows.Forms.ComboBox cmbCommtype;
        private System.Windows.Forms.TextBox txtRemarks1;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.TextBox txtPODCharges;
        private System.Windows.Forms.CheckBox chkUpdateAgent;
        private System.Windows.Forms.Button btnAdd2;
        private System.Windows.Forms.Label label56;
    }
}
