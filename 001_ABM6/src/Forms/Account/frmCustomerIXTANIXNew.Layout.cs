/*
 * Builds the customer entry screen: each control is created, each container's layout is suspended,
 * then positions, captions, limits and event handlers are set, and layout resumes at the end with
 * the form itself last. The form holds gbMain, which carries a footer with Save and Cancel, a
 * header label, and gbWork. gbWork holds the account, tax and balance fields and a tab control
 * with five pages. Input checks, list lookups and saving are done by the handler methods wired
 * here, so renaming a control or a handler means changing both the wiring and the method.
 * KeyPreview lets the form's KeyPress handler see keys before the focused control does.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.Account
{
    public partial class frmCustomerIXTANIXNew : Form
    {
        /// <summary>
        /// Builds the control tree; layout is suspended until every child is attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtComm = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.label65 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.alsthaste = new ObbeNix.ObbeNix();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label64 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtigstNo = new System.Windows.Forms.TextBox();
            this.txtsgstNo = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtRateList = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.label92 = new System.Windows.Forms.Label();
            this.cmbCustType = new System.Windows.Forms.ComboBox();
            this.btnCustDetail = new System.Windows.Forms.Button();
            this.txttcs = new System.Windows.Forms.TextBox();
            this.txtId = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.cmbtcs = new System.Windows.Forms.ComboBox();
            this.label84 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.txtAccSubType = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.chkIsIGST = new System.Windows.Forms.CheckBox();
            this.label68 = new System.Windows.Forms.Label();
            this.cmbRegisterd = new System.Windows.Forms.ComboBox();
            this.label67 = new System.Windows.Forms.Label();
            this.txtAadharNo = new System.Windows.Forms.TextBox();
            this.txtGStateCode = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.alstState = new TeldeRia.TeldeRia();
            this.label63 = new System.Windows.Forms.Label();
            this.cmbSubUnderGroup = new System.Windows.Forms.ComboBox();
            this.txtcgstNo = new System.Windows.Forms.TextBox();
            this.lblManualGroup = new System.Windows.Forms.Label();
            this.chkOppBalance = new System.Windows.Forms.CheckBox();
            this.btnOpening = new System.Windows.Forms.Button();
            this.chkUpdateAgent = new System.Windows.Forms.CheckBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtDifference = new System.Windows.Forms.TextBox();
            this.cmbSign = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtopeningBal = new System.Windows.Forms.TextBox();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.txtAccountCode = new System.Windows.Forms.TextBox();
            this.txtCredit = new System.Windows.Forms.TextBox();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtDebit = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtIncomeTax = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lblDisc2 = new System.Windows.Forms.Label();
            this.txtDiscount2 = new System.Windows.Forms.TextBox();
            this.txtWhatsappNo = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.txtDistance = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.btnTransaction = new System.Windows.Forms.Button();
            this.label69 = new System.Windows.Forms.Label();
            this.txtRDRate = new System.Windows.Forms.TextBox();
            this.txtCINNo = new System.Windows.Forms.TextBox();
            this.txtTransportDetail = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.txtTinPassword = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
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
            this.txtDistrict = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.btnCtPer3 = new System.Windows.Forms.Button();
            this.btnCtPer2 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.btnCtPer1 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.txtRange = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtEccNo = new System.Windows.Forms.TextBox();
            this.txtCtPerson1 = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.txtCtPerson2 = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtIFCSCode = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtBranchName = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtBankName = new System.Windows.Forms.TextBox();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txtAddress3 = new System.Windows.Forms.TextBox();
            this.txtBankAccNum = new System.Windows.Forms.TextBox();
            this.txtMobileNo = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.alstTransport = new ObbeNix.ObbeNix();
            this.label19 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtprintingadd = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.txtDLNo1 = new System.Windows.Forms.TextBox();
            this.alstRateList = new ObbeNix.ObbeNix();
            this.txtDLNo2 = new System.Windows.Forms.TextBox();
            this.chk3 = new System.Windows.Forms.CheckBox();
            this.txtTINNo = new System.Windows.Forms.TextBox();
            this.chK2 = new System.Windows.Forms.CheckBox();
            this.txtCSTNo = new System.Windows.Forms.TextBox();
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.txtDiv = new System.Windows.Forms.TextBox();
            this.txtCtMob3 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbAllvouchers = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtOfficeNo = new System.Windows.Forms.TextBox();
            this.txtCtMob2 = new System.Windows.Forms.TextBox();
            this.txtCtMob1 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.txtResidenceNo = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.txtCtPerson3 = new System.Windows.Forms.TextBox();
            this.txtFax = new System.Windows.Forms.TextBox();
            this.txtState = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtArea = new System.Windows.Forms.TextBox();
            this.txtPymtTerms = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.alstParty = new ObbeNix.ObbeNix();
            this.cmboIsparty = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.txtPaymentLimit = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.txtPinCode = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cmbBlackList = new System.Windows.Forms.ComboBox();
            this.label89 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.dtpBirthDate = new System.Windows.Forms.DateTimePicker();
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label60 = new System.Windows.Forms.Label();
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
            this.label6 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.txtLoginPassword = new System.Windows.Forms.TextBox();
            this.txtLoginId = new System.Windows.Forms.TextBox();
            this.label78 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label88 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.txtRateforInvoice1 = new System.Windows.Forms.TextBox();
            this.txtRateforInvoice = new System.Windows.Forms.TextBox();
            this.cmbItemRateType = new System.Windows.Forms.ComboBox();
            this.label86 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label90 = new System.Windows.Forms.Label();
            this.txtPODCharges = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.btnTransport = new System.Windows.Forms.Button();
            this.btnCity = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtComm
            // 
            this.txtComm.Location = new System.Drawing.Point(792, 249);
            this.txtComm.Name = "txtComm";
            this.txtComm.Size = new System.Drawing.Size(192, 24);
            this.txtComm.TabIndex = 55;
            this.txtComm.Visible = false;
            this.txtComm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtComm_KeyPress);
            // 
            // gbMain
            // 
            this.gbMain.BackColor = System.Drawing.SystemColors.Control;
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.label33);
            this.gbMain.Controls.Add(this.btnTransport);
            this.gbMain.Controls.Add(this.btnCity);
            this.gbMain.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbMain.ForeColor = System.Drawing.Color.Purple;
            this.gbMain.Location = new System.Drawing.Point(2, -1);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 2;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.button3);
            this.pnlFooter.Controls.Add(this.label65);
            this.pnlFooter.Controls.Add(this.label85);
            this.pnlFooter.Controls.Add(this.alsthaste);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.label64);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.txtigstNo);
            this.pnlFooter.Controls.Add(this.txtsgstNo);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 0;
            // 
            // button3
            // 
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(690, 11);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(19, 25);
            this.button3.TabIndex = 186;
            this.button3.Text = "::";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(855, 9);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(35, 17);
            this.label65.TabIndex = 204;
            this.label65.Text = "IGST";
            this.label65.Visible = false;
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(478, 14);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(46, 17);
            this.label85.TabIndex = 184;
            this.label85.Text = "Haste:";
            this.label85.Visible = false;
            // 
            // alsthaste
            // 
            this.alsthaste.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alsthaste.Location = new System.Drawing.Point(526, 8);
            this.alsthaste.Name = "alsthaste";
            this.alsthaste.SelId = 0;
            this.alsthaste.SelText = "";
            this.alsthaste.SelText2 = "";
            this.alsthaste.ShowDefault = false;
            this.alsthaste.Size = new System.Drawing.Size(183, 26);
            this.alsthaste.TabIndex = 185;
            this.alsthaste.Visible = false;
            this.alsthaste.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alsthaste_ShowList);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(335, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 24);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(774, 11);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(38, 17);
            this.label64.TabIndex = 203;
            this.label64.Text = "SGST";
            this.label64.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(237, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 24);
            this.btnSave.TabIndex = 100;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtigstNo
            // 
            this.txtigstNo.Location = new System.Drawing.Point(893, 7);
            this.txtigstNo.Name = "txtigstNo";
            this.txtigstNo.Size = new System.Drawing.Size(26, 24);
            this.txtigstNo.TabIndex = 201;
            this.txtigstNo.Visible = false;
            // 
            // txtsgstNo
            // 
            this.txtsgstNo.Location = new System.Drawing.Point(814, 9);
            this.txtsgstNo.Name = "txtsgstNo";
            this.txtsgstNo.Size = new System.Drawing.Size(26, 24);
            this.txtsgstNo.TabIndex = 200;
            this.txtsgstNo.Visible = false;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.txtRateList);
            this.pnlHeader.Location = new System.Drawing.Point(4, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 42;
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
            this.lblHeader.Text = "CUSTOMER NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtRateList
            // 
            this.txtRateList.Location = new System.Drawing.Point(850, 0);
            this.txtRateList.Multiline = true;
            this.txtRateList.Name = "txtRateList";
            this.txtRateList.Size = new System.Drawing.Size(155, 23);
            this.txtRateList.TabIndex = 30;
            this.txtRateList.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.label92);
            this.gbWork.Controls.Add(this.cmbCustType);
            this.gbWork.Controls.Add(this.btnCustDetail);
            this.gbWork.Controls.Add(this.txttcs);
            this.gbWork.Controls.Add(this.txtId);
            this.gbWork.Controls.Add(this.label83);
            this.gbWork.Controls.Add(this.cmbtcs);
            this.gbWork.Controls.Add(this.label84);
            this.gbWork.Controls.Add(this.label81);
            this.gbWork.Controls.Add(this.txtAccSubType);
            this.gbWork.Controls.Add(this.label70);
            this.gbWork.Controls.Add(this.txtPrefix);
            this.gbWork.Controls.Add(this.chkIsIGST);
            this.gbWork.Controls.Add(this.label68);
            this.gbWork.Controls.Add(this.cmbRegisterd);
            this.gbWork.Controls.Add(this.label67);
            this.gbWork.Controls.Add(this.txtAadharNo);
            this.gbWork.Controls.Add(this.txtGStateCode);
            this.gbWork.Controls.Add(this.label66);
            this.gbWork.Controls.Add(this.alstState);
            this.gbWork.Controls.Add(this.label63);
            this.gbWork.Controls.Add(this.cmbSubUnderGroup);
            this.gbWork.Controls.Add(this.txtcgstNo);
            this.gbWork.Controls.Add(this.lblManualGroup);
            this.gbWork.Controls.Add(this.chkOppBalance);
            this.gbWork.Controls.Add(this.btnOpening);
            this.gbWork.Controls.Add(this.chkUpdateAgent);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.txtDifference);
            this.gbWork.Controls.Add(this.cmbSign);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.txtopeningBal);
            this.gbWork.Controls.Add(this.txtDisplayName);
            this.gbWork.Controls.Add(this.txtAccountCode);
            this.gbWork.Controls.Add(this.txtCredit);
            this.gbWork.Controls.Add(this.txtAccountName);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.lblRemarks);
            this.gbWork.Controls.Add(this.txtDebit);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtIncomeTax);
            this.gbWork.Controls.Add(this.label25);
            this.gbWork.Controls.Add(this.tabControl1);
            this.gbWork.Location = new System.Drawing.Point(6, 33);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 566);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label92.Location = new System.Drawing.Point(576, 69);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(41, 17);
            this.label92.TabIndex = 238;
            this.label92.Text = "Type:";
            this.label92.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCustType
            // 
            this.cmbCustType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustType.FormattingEnabled = true;
            this.cmbCustType.Location = new System.Drawing.Point(617, 66);
            this.cmbCustType.Name = "cmbCustType";
            this.cmbCustType.Size = new System.Drawing.Size(76, 23);
            this.cmbCustType.TabIndex = 12;
            // 
            // btnCustDetail
            // 
            this.btnCustDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCustDetail.Location = new System.Drawing.Point(950, 36);
            this.btnCustDetail.Name = "btnCustDetail";
            this.btnCustDetail.Size = new System.Drawing.Size(40, 25);
            this.btnCustDetail.TabIndex = 184;
            this.btnCustDetail.Text = "Get";
            this.btnCustDetail.UseVisualStyleBackColor = true;
            this.btnCustDetail.Click += new System.EventHandler(this.btnCustDetail_Click);
            // 
            // txttcs
            // 
            this.txttcs.Location = new System.Drawing.Point(862, 133);
            this.txttcs.Name = "txttcs";
            this.txttcs.Size = new System.Drawing.Size(42, 24);
            this.txttcs.TabIndex = 19;
            this.txttcs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txttcs_KeyPress);
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(10, 13);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(98, 24);
            this.txtId.TabIndex = 20;
            this.txtId.TabStop = false;
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(812, 136);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(46, 17);
            this.label83.TabIndex = 236;
            this.label83.Text = "TCS %:";
            // 
            // cmbtcs
            // 
            this.cmbtcs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtcs.FormattingEnabled = true;
            this.cmbtcs.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.cmbtcs.Location = new System.Drawing.Point(765, 133);
            this.cmbtcs.Name = "cmbtcs";
            this.cmbtcs.Size = new System.Drawing.Size(44, 23);
            this.cmbtcs.TabIndex = 18;
            this.cmbtcs.SelectedIndexChanged += new System.EventHandler(this.cmbtcs_SelectedIndexChanged);
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(726, 136);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(33, 17);
            this.label84.TabIndex = 235;
            this.label84.Text = "TCS:";
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label81.Location = new System.Drawing.Point(550, 43);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(67, 17);
            this.label81.TabIndex = 232;
            this.label81.Text = "Sub Type:";
            this.label81.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAccSubType
            // 
            this.txtAccSubType.Location = new System.Drawing.Point(617, 40);
            this.txtAccSubType.Name = "txtAccSubType";
            this.txtAccSubType.Size = new System.Drawing.Size(76, 24);
            this.txtAccSubType.TabIndex = 11;
            this.txtAccSubType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccSubType_KeyDown);
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label70.Location = new System.Drawing.Point(572, 16);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(45, 17);
            this.label70.TabIndex = 229;
            this.label70.Text = "Prefix:";
            this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(617, 13);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(76, 24);
            this.txtPrefix.TabIndex = 10;
            // 
            // chkIsIGST
            // 
            this.chkIsIGST.AutoSize = true;
            this.chkIsIGST.Location = new System.Drawing.Point(910, 110);
            this.chkIsIGST.Name = "chkIsIGST";
            this.chkIsIGST.Size = new System.Drawing.Size(96, 21);
            this.chkIsIGST.TabIndex = 16;
            this.chkIsIGST.Text = "Export IGST";
            this.chkIsIGST.UseVisualStyleBackColor = true;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label68.Location = new System.Drawing.Point(692, 111);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(70, 17);
            this.label68.TabIndex = 225;
            this.label68.Text = "GST Type :";
            this.label68.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbRegisterd
            // 
            this.cmbRegisterd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegisterd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbRegisterd.FormattingEnabled = true;
            this.cmbRegisterd.Location = new System.Drawing.Point(765, 108);
            this.cmbRegisterd.Name = "cmbRegisterd";
            this.cmbRegisterd.Size = new System.Drawing.Size(138, 23);
            this.cmbRegisterd.TabIndex = 17;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(687, 88);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(75, 17);
            this.label67.TabIndex = 217;
            this.label67.Text = "Aadhar No:";
            // 
            // txtAadharNo
            // 
            this.txtAadharNo.Location = new System.Drawing.Point(765, 84);
            this.txtAadharNo.Name = "txtAadharNo";
            this.txtAadharNo.Size = new System.Drawing.Size(183, 24);
            this.txtAadharNo.TabIndex = 16;
            // 
            // txtGStateCode
            // 
            this.txtGStateCode.Enabled = false;
            this.txtGStateCode.Location = new System.Drawing.Point(951, 13);
            this.txtGStateCode.Name = "txtGStateCode";
            this.txtGStateCode.Size = new System.Drawing.Size(49, 24);
            this.txtGStateCode.TabIndex = 9;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(719, 16);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(43, 17);
            this.label66.TabIndex = 215;
            this.label66.Text = "State:";
            this.label66.Click += new System.EventHandler(this.label66_Click);
            // 
            // alstState
            // 
            this.alstState.Location = new System.Drawing.Point(765, 13);
            this.alstState.Name = "alstState";
            this.alstState.SelId = 0L;
            this.alstState.SelText = "";
            this.alstState.Size = new System.Drawing.Size(183, 23);
            this.alstState.TabIndex = 13;
            this.alstState.SelIndexChanged += new TeldeRia.TeldeRia.SelItemListHandler(this.alstState_SelIndexChanged);
            this.alstState.ShowList += new TeldeRia.TeldeRia.ShowListHandler(this.alstState_ShowList);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(707, 40);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(55, 17);
            this.label63.TabIndex = 210;
            this.label63.Text = "GST No:";
            // 
            // cmbSubUnderGroup
            // 
            this.cmbSubUnderGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubUnderGroup.FormattingEnabled = true;
            this.cmbSubUnderGroup.Location = new System.Drawing.Point(271, 108);
            this.cmbSubUnderGroup.Name = "cmbSubUnderGroup";
            this.cmbSubUnderGroup.Size = new System.Drawing.Size(234, 23);
            this.cmbSubUnderGroup.TabIndex = 5;
            // 
            // txtcgstNo
            // 
            this.txtcgstNo.Location = new System.Drawing.Point(765, 36);
            this.txtcgstNo.Name = "txtcgstNo";
            this.txtcgstNo.Size = new System.Drawing.Size(183, 24);
            this.txtcgstNo.TabIndex = 14;
            // 
            // lblManualGroup
            // 
            this.lblManualGroup.AutoSize = true;
            this.lblManualGroup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblManualGroup.Location = new System.Drawing.Point(171, 112);
            this.lblManualGroup.Name = "lblManualGroup";
            this.lblManualGroup.Size = new System.Drawing.Size(98, 17);
            this.lblManualGroup.TabIndex = 31;
            this.lblManualGroup.Text = "Manual Group:";
            this.lblManualGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkOppBalance
            // 
            this.chkOppBalance.AutoSize = true;
            this.chkOppBalance.Location = new System.Drawing.Point(509, 85);
            this.chkOppBalance.Name = "chkOppBalance";
            this.chkOppBalance.Size = new System.Drawing.Size(73, 21);
            this.chkOppBalance.TabIndex = 6;
            this.chkOppBalance.Text = "Opn Bal";
            this.chkOppBalance.UseVisualStyleBackColor = true;
            this.chkOppBalance.CheckedChanged += new System.EventHandler(this.chkOppBalance_CheckedChanged);
            // 
            // btnOpening
            // 
            this.btnOpening.Enabled = false;
            this.btnOpening.Location = new System.Drawing.Point(510, 106);
            this.btnOpening.Name = "btnOpening";
            this.btnOpening.Size = new System.Drawing.Size(64, 22);
            this.btnOpening.TabIndex = 7;
            this.btnOpening.Text = "::";
            this.btnOpening.UseVisualStyleBackColor = true;
            this.btnOpening.Click += new System.EventHandler(this.btnOpening_Click);
            // 
            // chkUpdateAgent
            // 
            this.chkUpdateAgent.AutoSize = true;
            this.chkUpdateAgent.Location = new System.Drawing.Point(511, 131);
            this.chkUpdateAgent.Name = "chkUpdateAgent";
            this.chkUpdateAgent.Size = new System.Drawing.Size(183, 21);
            this.chkUpdateAgent.TabIndex = 9;
            this.chkUpdateAgent.Text = "Update Agent In reference";
            this.chkUpdateAgent.UseVisualStyleBackColor = true;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(271, 133);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(234, 24);
            this.txtRemarks.TabIndex = 8;
            this.txtRemarks.TextChanged += new System.EventHandler(this.txtRemarks_TextChanged);
            // 
            // txtDifference
            // 
            this.txtDifference.Location = new System.Drawing.Point(48, 96);
            this.txtDifference.Name = "txtDifference";
            this.txtDifference.ReadOnly = true;
            this.txtDifference.Size = new System.Drawing.Size(112, 24);
            this.txtDifference.TabIndex = 18;
            this.txtDifference.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmbSign
            // 
            this.cmbSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSign.FormattingEnabled = true;
            this.cmbSign.Location = new System.Drawing.Point(440, 83);
            this.cmbSign.Name = "cmbSign";
            this.cmbSign.Size = new System.Drawing.Size(64, 23);
            this.cmbSign.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(6, 97);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(38, 17);
            this.label9.TabIndex = 17;
            this.label9.Text = "Diff. :";
            // 
            // txtopeningBal
            // 
            this.txtopeningBal.Location = new System.Drawing.Point(271, 84);
            this.txtopeningBal.Name = "txtopeningBal";
            this.txtopeningBal.Size = new System.Drawing.Size(163, 24);
            this.txtopeningBal.TabIndex = 3;
            this.txtopeningBal.Text = "0.00";
            this.txtopeningBal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtopeningBal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtopeningBal_KeyPress);
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Location = new System.Drawing.Point(271, 60);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(234, 24);
            this.txtDisplayName.TabIndex = 2;
            this.txtDisplayName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDisplayName_KeyDown);
            this.txtDisplayName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayName_KeyPress);
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.Location = new System.Drawing.Point(271, 36);
            this.txtAccountCode.Name = "txtAccountCode";
            this.txtAccountCode.Size = new System.Drawing.Size(234, 24);
            this.txtAccountCode.TabIndex = 1;
            this.txtAccountCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccountCode_KeyPress);
            // 
            // txtCredit
            // 
            this.txtCredit.Location = new System.Drawing.Point(48, 69);
            this.txtCredit.Name = "txtCredit";
            this.txtCredit.ReadOnly = true;
            this.txtCredit.Size = new System.Drawing.Size(112, 24);
            this.txtCredit.TabIndex = 16;
            this.txtCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new System.Drawing.Point(271, 12);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(234, 24);
            this.txtAccountName.TabIndex = 0;
            this.txtAccountName.TextChanged += new System.EventHandler(this.txtAccountName_TextChanged);
            this.txtAccountName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccountName_KeyDown);
            this.txtAccountName.Leave += new System.EventHandler(this.txtAccountName_Leave);
            this.txtAccountName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccountName_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(15, 70);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, 17);
            this.label8.TabIndex = 15;
            this.label8.Text = "Cr. :";
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(206, 137);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(63, 17);
            this.lblRemarks.TabIndex = 4;
            this.lblRemarks.Text = "Remarks:";
            // 
            // txtDebit
            // 
            this.txtDebit.Location = new System.Drawing.Point(48, 43);
            this.txtDebit.Name = "txtDebit";
            this.txtDebit.ReadOnly = true;
            this.txtDebit.Size = new System.Drawing.Size(112, 24);
            this.txtDebit.TabIndex = 14;
            this.txtDebit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(158, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 17);
            this.label5.TabIndex = 3;
            this.label5.Text = "Opening Balance:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(14, 46);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 17);
            this.label7.TabIndex = 13;
            this.label7.Text = "Dr. :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(177, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Display Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(163, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Customer Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(167, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Customer Code:";
            // 
            // txtIncomeTax
            // 
            this.txtIncomeTax.Location = new System.Drawing.Point(765, 60);
            this.txtIncomeTax.Name = "txtIncomeTax";
            this.txtIncomeTax.Size = new System.Drawing.Size(183, 24);
            this.txtIncomeTax.TabIndex = 15;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(707, 64);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(55, 17);
            this.label25.TabIndex = 35;
            this.label25.Text = "PAN No:";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(6, 155);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(998, 409);
            this.tabControl1.TabIndex = 20;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lblDisc2);
            this.tabPage1.Controls.Add(this.txtDiscount2);
            this.tabPage1.Controls.Add(this.txtWhatsappNo);
            this.tabPage1.Controls.Add(this.label91);
            this.tabPage1.Controls.Add(this.button2);
            this.tabPage1.Controls.Add(this.txtDistance);
            this.tabPage1.Controls.Add(this.label82);
            this.tabPage1.Controls.Add(this.label80);
            this.tabPage1.Controls.Add(this.btnTransaction);
            this.tabPage1.Controls.Add(this.label69);
            this.tabPage1.Controls.Add(this.txtRDRate);
            this.tabPage1.Controls.Add(this.txtCINNo);
            this.tabPage1.Controls.Add(this.txtTransportDetail);
            this.tabPage1.Controls.Add(this.label62);
            this.tabPage1.Controls.Add(this.label61);
            this.tabPage1.Controls.Add(this.txtTinPassword);
            this.tabPage1.Controls.Add(this.label59);
            this.tabPage1.Controls.Add(this.txtCtMob10);
            this.tabPage1.Controls.Add(this.txtCtMob9);
            this.tabPage1.Controls.Add(this.txtCtPerson9);
            this.tabPage1.Controls.Add(this.txtCtPerson10);
            this.tabPage1.Controls.Add(this.btnCtPer10);
            this.tabPage1.Controls.Add(this.chk10);
            this.tabPage1.Controls.Add(this.label55);
            this.tabPage1.Controls.Add(this.label56);
            this.tabPage1.Controls.Add(this.btnCtPer9);
            this.tabPage1.Controls.Add(this.chk9);
            this.tabPage1.Controls.Add(this.label57);
            this.tabPage1.Controls.Add(this.label58);
            this.tabPage1.Controls.Add(this.txtDistrict);
            this.tabPage1.Controls.Add(this.label54);
            this.tabPage1.Controls.Add(this.label51);
            this.tabPage1.Controls.Add(this.cmbCashCredit);
            this.tabPage1.Controls.Add(this.btnCtPer3);
            this.tabPage1.Controls.Add(this.btnCtPer2);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.btnCtPer1);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.txtRange);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.txtEccNo);
            this.tabPage1.Controls.Add(this.txtCtPerson1);
            this.tabPage1.Controls.Add(this.label49);
            this.tabPage1.Controls.Add(this.txtCtPerson2);
            this.tabPage1.Controls.Add(this.label50);
            this.tabPage1.Controls.Add(this.txtAddress1);
            this.tabPage1.Controls.Add(this.label48);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.label47);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.txtIFCSCode);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.txtBranchName);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.txtBankName);
            this.tabPage1.Controls.Add(this.txtAddress2);
            this.tabPage1.Controls.Add(this.label46);
            this.tabPage1.Controls.Add(this.txtAddress3);
            this.tabPage1.Controls.Add(this.txtBankAccNum);
            this.tabPage1.Controls.Add(this.txtMobileNo);
            this.tabPage1.Controls.Add(this.label45);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.alstTransport);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.txtEmail);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.label44);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.txtprintingadd);
            this.tabPage1.Controls.Add(this.label22);
            this.tabPage1.Controls.Add(this.label43);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.label42);
            this.tabPage1.Controls.Add(this.txtDLNo1);
            this.tabPage1.Controls.Add(this.alstRateList);
            this.tabPage1.Controls.Add(this.txtDLNo2);
            this.tabPage1.Controls.Add(this.chk3);
            this.tabPage1.Controls.Add(this.txtTINNo);
            this.tabPage1.Controls.Add(this.chK2);
            this.tabPage1.Controls.Add(this.txtCSTNo);
            this.tabPage1.Controls.Add(this.chk1);
            this.tabPage1.Controls.Add(this.txtDiv);
            this.tabPage1.Controls.Add(this.txtCtMob3);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.cmbAllvouchers);
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.txtOfficeNo);
            this.tabPage1.Controls.Add(this.txtCtMob2);
            this.tabPage1.Controls.Add(this.txtComm);
            this.tabPage1.Controls.Add(this.txtCtMob1);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.label41);
            this.tabPage1.Controls.Add(this.txtResidenceNo);
            this.tabPage1.Controls.Add(this.label40);
            this.tabPage1.Controls.Add(this.label26);
            this.tabPage1.Controls.Add(this.label39);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.label38);
            this.tabPage1.Controls.Add(this.txtDiscount);
            this.tabPage1.Controls.Add(this.txtCtPerson3);
            this.tabPage1.Controls.Add(this.txtFax);
            this.tabPage1.Controls.Add(this.txtState);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.txtArea);
            this.tabPage1.Controls.Add(this.txtPymtTerms);
            this.tabPage1.Controls.Add(this.label37);
            this.tabPage1.Controls.Add(this.label30);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label31);
            this.tabPage1.Controls.Add(this.alstParty);
            this.tabPage1.Controls.Add(this.cmboIsparty);
            this.tabPage1.Controls.Add(this.label29);
            this.tabPage1.Controls.Add(this.alstAgent);
            this.tabPage1.Controls.Add(this.txtTransport);
            this.tabPage1.Controls.Add(this.txtPaymentLimit);
            this.tabPage1.Controls.Add(this.label34);
            this.tabPage1.Controls.Add(this.txtCity);
            this.tabPage1.Controls.Add(this.label35);
            this.tabPage1.Controls.Add(this.label36);
            this.tabPage1.Controls.Add(this.txtPinCode);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(990, 381);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Details";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lblDisc2
            // 
            this.lblDisc2.Location = new System.Drawing.Point(567, 169);
            this.lblDisc2.Name = "lblDisc2";
            this.lblDisc2.Size = new System.Drawing.Size(90, 20);
            this.lblDisc2.TabIndex = 184;
            this.lblDisc2.Text = "Disc2% :";
            this.lblDisc2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDisc2.Visible = false;
            this.lblDisc2.Click += new System.EventHandler(this.lblDisc2_Click);
            // 
            // txtDiscount2
            // 
            this.txtDiscount2.Location = new System.Drawing.Point(658, 165);
            this.txtDiscount2.Name = "txtDiscount2";
            this.txtDiscount2.Size = new System.Drawing.Size(43, 24);
            this.txtDiscount2.TabIndex = 41;
            this.txtDiscount2.Visible = false;
            this.txtDiscount2.TextChanged += new System.EventHandler(this.txtDiscount2_TextChanged);
            this.txtDiscount2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscount2_KeyPress);
            // 
            // txtWhatsappNo
            // 
            this.txtWhatsappNo.Location = new System.Drawing.Point(518, 79);
            this.txtWhatsappNo.MaxLength = 10;
            this.txtWhatsappNo.Name = "txtWhatsappNo";
            this.txtWhatsappNo.Size = new System.Drawing.Size(183, 24);
            this.txtWhatsappNo.TabIndex = 75;
            this.txtWhatsappNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWhatsappNo_KeyPress);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(426, 81);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(91, 17);
            this.label91.TabIndex = 74;
            this.label91.Text = "&WhatsappNo:";
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(376, 223);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(46, 25);
            this.button2.TabIndex = 27;
            this.button2.Text = "Get";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txtDistance
            // 
            this.txtDistance.Location = new System.Drawing.Point(301, 223);
            this.txtDistance.Name = "txtDistance";
            this.txtDistance.Size = new System.Drawing.Size(72, 24);
            this.txtDistance.TabIndex = 26;
            this.txtDistance.TabStop = false;
            this.txtDistance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDistance_KeyPress);
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(240, 227);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(63, 17);
            this.label82.TabIndex = 183;
            this.label82.Text = "Distance:";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(715, 209);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(70, 17);
            this.label80.TabIndex = 182;
            this.label80.Text = "Transport:";
            this.label80.Visible = false;
            this.label80.Click += new System.EventHandler(this.label80_Click);
            // 
            // btnTransaction
            // 
            this.btnTransaction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransaction.Location = new System.Drawing.Point(681, 352);
            this.btnTransaction.Name = "btnTransaction";
            this.btnTransaction.Size = new System.Drawing.Size(19, 25);
            this.btnTransaction.TabIndex = 69;
            this.btnTransaction.Text = "::";
            this.btnTransaction.UseVisualStyleBackColor = true;
            this.btnTransaction.Visible = false;
            this.btnTransaction.Click += new System.EventHandler(this.btnTransaction_Click);
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(479, 283);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(37, 17);
            this.label69.TabIndex = 53;
            this.label69.Text = "R.D.:";
            this.label69.Visible = false;
            // 
            // txtRDRate
            // 
            this.txtRDRate.Location = new System.Drawing.Point(517, 279);
            this.txtRDRate.Name = "txtRDRate";
            this.txtRDRate.Size = new System.Drawing.Size(183, 24);
            this.txtRDRate.TabIndex = 62;
            this.txtRDRate.Visible = false;
            this.txtRDRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRDRate_KeyPress);
            // 
            // txtCINNo
            // 
            this.txtCINNo.Location = new System.Drawing.Point(792, 279);
            this.txtCINNo.Name = "txtCINNo";
            this.txtCINNo.Size = new System.Drawing.Size(192, 24);
            this.txtCINNo.TabIndex = 63;
            this.txtCINNo.Visible = false;
            // 
            // txtTransportDetail
            // 
            this.txtTransportDetail.Location = new System.Drawing.Point(788, 187);
            this.txtTransportDetail.Name = "txtTransportDetail";
            this.txtTransportDetail.Size = new System.Drawing.Size(62, 24);
            this.txtTransportDetail.TabIndex = 43;
            this.txtTransportDetail.Visible = false;
            this.txtTransportDetail.TextChanged += new System.EventHandler(this.txtTransportDetail_TextChanged);
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(737, 283);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(52, 17);
            this.label62.TabIndex = 181;
            this.label62.Text = "CIN No:";
            this.label62.Visible = false;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(709, 190);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(76, 17);
            this.label61.TabIndex = 42;
            this.label61.Text = "Check Post:";
            this.label61.Visible = false;
            this.label61.Click += new System.EventHandler(this.label61_Click);
            // 
            // txtTinPassword
            // 
            this.txtTinPassword.Location = new System.Drawing.Point(792, 219);
            this.txtTinPassword.Name = "txtTinPassword";
            this.txtTinPassword.Size = new System.Drawing.Size(192, 24);
            this.txtTinPassword.TabIndex = 51;
            this.txtTinPassword.Visible = false;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(699, 222);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(90, 17);
            this.label59.TabIndex = 178;
            this.label59.Text = "Tin Password:";
            this.label59.Visible = false;
            // 
            // txtCtMob10
            // 
            this.txtCtMob10.Location = new System.Drawing.Point(288, 104);
            this.txtCtMob10.Name = "txtCtMob10";
            this.txtCtMob10.Size = new System.Drawing.Size(117, 24);
            this.txtCtMob10.TabIndex = 18;
            this.txtCtMob10.TextChanged += new System.EventHandler(this.txtCtMob10_TextChanged);
            this.txtCtMob10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtMob9
            // 
            this.txtCtMob9.Location = new System.Drawing.Point(288, 78);
            this.txtCtMob9.Name = "txtCtMob9";
            this.txtCtMob9.Size = new System.Drawing.Size(104, 24);
            this.txtCtMob9.TabIndex = 14;
            this.txtCtMob9.TextChanged += new System.EventHandler(this.txtCtMob9_TextChanged);
            this.txtCtMob9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtPerson9
            // 
            this.txtCtPerson9.Location = new System.Drawing.Point(110, 78);
            this.txtCtPerson9.Name = "txtCtPerson9";
            this.txtCtPerson9.Size = new System.Drawing.Size(133, 24);
            this.txtCtPerson9.TabIndex = 12;
            this.txtCtPerson9.TextChanged += new System.EventHandler(this.txtCtPerson9_TextChanged);
            // 
            // txtCtPerson10
            // 
            this.txtCtPerson10.Location = new System.Drawing.Point(110, 104);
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
            this.btnCtPer10.Location = new System.Drawing.Point(244, 106);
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
            this.chk10.Location = new System.Drawing.Point(409, 107);
            this.chk10.Name = "chk10";
            this.chk10.Size = new System.Drawing.Size(15, 14);
            this.chk10.TabIndex = 19;
            this.chk10.UseVisualStyleBackColor = true;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(267, 106);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(24, 17);
            this.label55.TabIndex = 176;
            this.label55.Text = "M:";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label56.Location = new System.Drawing.Point(32, 105);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(79, 17);
            this.label56.TabIndex = 175;
            this.label56.Text = "Ct. Person5:";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCtPer9
            // 
            this.btnCtPer9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer9.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer9.Location = new System.Drawing.Point(244, 80);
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
            this.chk9.Location = new System.Drawing.Point(394, 83);
            this.chk9.Name = "chk9";
            this.chk9.Size = new System.Drawing.Size(15, 14);
            this.chk9.TabIndex = 15;
            this.chk9.UseVisualStyleBackColor = true;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(267, 80);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(24, 17);
            this.label57.TabIndex = 174;
            this.label57.Text = "M:";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label58.Location = new System.Drawing.Point(31, 80);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(79, 17);
            this.label58.TabIndex = 173;
            this.label58.Text = "Ct. Person4:";
            this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDistrict
            // 
            this.txtDistrict.Location = new System.Drawing.Point(110, 246);
            this.txtDistrict.Name = "txtDistrict";
            this.txtDistrict.Size = new System.Drawing.Size(127, 24);
            this.txtDistrict.TabIndex = 28;
            this.txtDistrict.TextChanged += new System.EventHandler(this.txtDistrict_TextChanged);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label54.Location = new System.Drawing.Point(56, 249);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(54, 17);
            this.label54.TabIndex = 164;
            this.label54.Text = "District:";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label51.ForeColor = System.Drawing.Color.Purple;
            this.label51.Location = new System.Drawing.Point(712, 117);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(84, 17);
            this.label51.TabIndex = 161;
            this.label51.Text = "Cash/Credit :";
            this.label51.Visible = false;
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashCredit.FormattingEnabled = true;
            this.cmbCashCredit.Location = new System.Drawing.Point(799, 115);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Size = new System.Drawing.Size(188, 23);
            this.cmbCashCredit.TabIndex = 34;
            this.cmbCashCredit.Visible = false;
            // 
            // btnCtPer3
            // 
            this.btnCtPer3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer3.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer3.Location = new System.Drawing.Point(244, 54);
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
            this.btnCtPer2.Location = new System.Drawing.Point(244, 30);
            this.btnCtPer2.Name = "btnCtPer2";
            this.btnCtPer2.Size = new System.Drawing.Size(24, 19);
            this.btnCtPer2.TabIndex = 5;
            this.btnCtPer2.Text = "::";
            this.btnCtPer2.UseVisualStyleBackColor = true;
            this.btnCtPer2.Click += new System.EventHandler(this.btnCtPer2_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(28, 6);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(79, 17);
            this.label10.TabIndex = 51;
            this.label10.Text = "Ct. Person1:";
            // 
            // btnCtPer1
            // 
            this.btnCtPer1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtPer1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCtPer1.ForeColor = System.Drawing.Color.Black;
            this.btnCtPer1.Location = new System.Drawing.Point(244, 4);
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
            this.label11.Location = new System.Drawing.Point(28, 31);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 17);
            this.label11.TabIndex = 2;
            this.label11.Text = "Ct. Person2:";
            // 
            // txtRange
            // 
            this.txtRange.Location = new System.Drawing.Point(792, 266);
            this.txtRange.Name = "txtRange";
            this.txtRange.Size = new System.Drawing.Size(192, 24);
            this.txtRange.TabIndex = 57;
            this.txtRange.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(40, 130);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 17);
            this.label12.TabIndex = 3;
            this.label12.Text = "Address1:";
            // 
            // txtEccNo
            // 
            this.txtEccNo.Location = new System.Drawing.Point(517, 266);
            this.txtEccNo.Name = "txtEccNo";
            this.txtEccNo.Size = new System.Drawing.Size(183, 24);
            this.txtEccNo.TabIndex = 56;
            this.txtEccNo.Visible = false;
            // 
            // txtCtPerson1
            // 
            this.txtCtPerson1.Location = new System.Drawing.Point(110, 3);
            this.txtCtPerson1.Name = "txtCtPerson1";
            this.txtCtPerson1.Size = new System.Drawing.Size(133, 24);
            this.txtCtPerson1.TabIndex = 0;
            this.txtCtPerson1.TextChanged += new System.EventHandler(this.txtCtPerson1_TextChanged);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(740, 270);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(49, 17);
            this.label49.TabIndex = 160;
            this.label49.Text = "Range:";
            this.label49.Visible = false;
            // 
            // txtCtPerson2
            // 
            this.txtCtPerson2.Location = new System.Drawing.Point(110, 28);
            this.txtCtPerson2.Name = "txtCtPerson2";
            this.txtCtPerson2.Size = new System.Drawing.Size(133, 24);
            this.txtCtPerson2.TabIndex = 4;
            this.txtCtPerson2.TextChanged += new System.EventHandler(this.txtCtPerson2_TextChanged);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(465, 267);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(51, 17);
            this.label50.TabIndex = 159;
            this.label50.Text = "Ecc No:";
            this.label50.Visible = false;
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(110, 128);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(295, 24);
            this.txtAddress1.TabIndex = 20;
            this.txtAddress1.TextChanged += new System.EventHandler(this.txtAddress1_TextChanged);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(481, 59);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(36, 17);
            this.label48.TabIndex = 158;
            this.label48.Text = "IFCS:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(40, 155);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 17);
            this.label13.TabIndex = 12;
            this.label13.Text = "Address2:";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(736, 34);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(54, 17);
            this.label47.TabIndex = 157;
            this.label47.Text = "Branch:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(40, 179);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(67, 17);
            this.label14.TabIndex = 13;
            this.label14.Text = "Address3:";
            // 
            // txtIFCSCode
            // 
            this.txtIFCSCode.Location = new System.Drawing.Point(518, 55);
            this.txtIFCSCode.Name = "txtIFCSCode";
            this.txtIFCSCode.Size = new System.Drawing.Size(183, 24);
            this.txtIFCSCode.TabIndex = 60;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(68, 202);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(39, 17);
            this.label15.TabIndex = 14;
            this.label15.Text = "Area:";
            // 
            // txtBranchName
            // 
            this.txtBranchName.Location = new System.Drawing.Point(793, 31);
            this.txtBranchName.Name = "txtBranchName";
            this.txtBranchName.Size = new System.Drawing.Size(192, 24);
            this.txtBranchName.TabIndex = 59;
            this.txtBranchName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBranchName_KeyDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(37, 348);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(70, 17);
            this.label16.TabIndex = 15;
            this.label16.Text = "Phone(M):";
            // 
            // txtBankName
            // 
            this.txtBankName.Location = new System.Drawing.Point(518, 31);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.Size = new System.Drawing.Size(183, 24);
            this.txtBankName.TabIndex = 58;
            this.txtBankName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBankName_KeyDown);
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(110, 152);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(295, 24);
            this.txtAddress2.TabIndex = 21;
            this.txtAddress2.TextChanged += new System.EventHandler(this.txtAddress2_TextChanged);
            this.txtAddress2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress2_KeyDown);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(438, 34);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(79, 17);
            this.label46.TabIndex = 153;
            this.label46.Text = "Bank Name:";
            // 
            // txtAddress3
            // 
            this.txtAddress3.Location = new System.Drawing.Point(110, 176);
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.Size = new System.Drawing.Size(295, 24);
            this.txtAddress3.TabIndex = 22;
            this.txtAddress3.TextChanged += new System.EventHandler(this.txtAddress3_TextChanged);
            // 
            // txtBankAccNum
            // 
            this.txtBankAccNum.Location = new System.Drawing.Point(793, 55);
            this.txtBankAccNum.Name = "txtBankAccNum";
            this.txtBankAccNum.Size = new System.Drawing.Size(192, 24);
            this.txtBankAccNum.TabIndex = 61;
            this.txtBankAccNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBankAccNum_KeyPress);
            // 
            // txtMobileNo
            // 
            this.txtMobileNo.Location = new System.Drawing.Point(110, 345);
            this.txtMobileNo.Name = "txtMobileNo";
            this.txtMobileNo.Size = new System.Drawing.Size(133, 24);
            this.txtMobileNo.TabIndex = 31;
            this.txtMobileNo.TextChanged += new System.EventHandler(this.txtMobileNo_TextChanged);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(705, 59);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(85, 17);
            this.label45.TabIndex = 152;
            this.label45.Text = "Bank A/c No:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(455, 230);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(62, 17);
            this.label18.TabIndex = 21;
            this.label18.Text = "D.L. No1:";
            this.label18.Visible = false;
            // 
            // alstTransport
            // 
            this.alstTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstTransport.Location = new System.Drawing.Point(515, 177);
            this.alstTransport.Name = "alstTransport";
            this.alstTransport.SelId = 0;
            this.alstTransport.SelText = "";
            this.alstTransport.SelText2 = "";
            this.alstTransport.ShowDefault = false;
            this.alstTransport.Size = new System.Drawing.Size(183, 26);
            this.alstTransport.TabIndex = 46;
            this.alstTransport.Visible = false;
            this.alstTransport.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstTransport_SelIndexChanged);
            this.alstTransport.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstTransport_ShowList);
            this.alstTransport.Enter += new System.EventHandler(this.alstTransport_Enter);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(727, 237);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(62, 17);
            this.label19.TabIndex = 22;
            this.label19.Text = "D.L. No2:";
            this.label19.Visible = false;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(792, 4);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(192, 24);
            this.txtEmail.TabIndex = 49;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(464, 155);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(52, 17);
            this.label20.TabIndex = 23;
            this.label20.Text = "TIN No:";
            this.label20.Visible = false;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(746, 8);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(43, 17);
            this.label44.TabIndex = 150;
            this.label44.Text = "Email:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(464, 197);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 17);
            this.label21.TabIndex = 24;
            this.label21.Text = "CST No:";
            this.label21.Visible = false;
            // 
            // txtprintingadd
            // 
            this.txtprintingadd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtprintingadd.Location = new System.Drawing.Point(110, 270);
            this.txtprintingadd.Multiline = true;
            this.txtprintingadd.Name = "txtprintingadd";
            this.txtprintingadd.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtprintingadd.Size = new System.Drawing.Size(295, 74);
            this.txtprintingadd.TabIndex = 30;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(485, 249);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(31, 17);
            this.label22.TabIndex = 25;
            this.label22.Text = "Div:";
            this.label22.Visible = false;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(6, 273);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(101, 17);
            this.label43.TabIndex = 148;
            this.label43.Text = "Printing Adress:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(740, 252);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(49, 17);
            this.label23.TabIndex = 26;
            this.label23.Text = "Comm:";
            this.label23.Visible = false;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(723, 176);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(62, 17);
            this.label42.TabIndex = 131;
            this.label42.Text = "Rate List:";
            this.label42.Visible = false;
            this.label42.Click += new System.EventHandler(this.label42_Click);
            // 
            // txtDLNo1
            // 
            this.txtDLNo1.Location = new System.Drawing.Point(518, 230);
            this.txtDLNo1.Name = "txtDLNo1";
            this.txtDLNo1.Size = new System.Drawing.Size(183, 24);
            this.txtDLNo1.TabIndex = 52;
            this.txtDLNo1.Visible = false;
            // 
            // alstRateList
            // 
            this.alstRateList.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstRateList.Location = new System.Drawing.Point(788, 168);
            this.alstRateList.Name = "alstRateList";
            this.alstRateList.SelId = 0;
            this.alstRateList.SelText = "";
            this.alstRateList.SelText2 = "";
            this.alstRateList.ShowDefault = false;
            this.alstRateList.Size = new System.Drawing.Size(192, 27);
            this.alstRateList.TabIndex = 36;
            this.alstRateList.Visible = false;
            this.alstRateList.Load += new System.EventHandler(this.alstRateList_Load);
            this.alstRateList.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstRateList_SelIndexChanged);
            this.alstRateList.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstRateList_ShowList);
            // 
            // txtDLNo2
            // 
            this.txtDLNo2.Location = new System.Drawing.Point(792, 234);
            this.txtDLNo2.Name = "txtDLNo2";
            this.txtDLNo2.Size = new System.Drawing.Size(192, 24);
            this.txtDLNo2.TabIndex = 53;
            this.txtDLNo2.Visible = false;
            // 
            // chk3
            // 
            this.chk3.AutoSize = true;
            this.chk3.Location = new System.Drawing.Point(409, 58);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(15, 14);
            this.chk3.TabIndex = 37;
            this.chk3.UseVisualStyleBackColor = true;
            // 
            // txtTINNo
            // 
            this.txtTINNo.Location = new System.Drawing.Point(517, 214);
            this.txtTINNo.Name = "txtTINNo";
            this.txtTINNo.Size = new System.Drawing.Size(181, 24);
            this.txtTINNo.TabIndex = 50;
            this.txtTINNo.Visible = false;
            // 
            // chK2
            // 
            this.chK2.AutoSize = true;
            this.chK2.Location = new System.Drawing.Point(409, 34);
            this.chK2.Name = "chK2";
            this.chK2.Size = new System.Drawing.Size(15, 14);
            this.chK2.TabIndex = 7;
            this.chK2.UseVisualStyleBackColor = true;
            // 
            // txtCSTNo
            // 
            this.txtCSTNo.Location = new System.Drawing.Point(518, 195);
            this.txtCSTNo.Name = "txtCSTNo";
            this.txtCSTNo.Size = new System.Drawing.Size(183, 24);
            this.txtCSTNo.TabIndex = 48;
            this.txtCSTNo.Visible = false;
            // 
            // chk1
            // 
            this.chk1.AutoSize = true;
            this.chk1.Location = new System.Drawing.Point(409, 8);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(15, 14);
            this.chk1.TabIndex = 3;
            this.chk1.UseVisualStyleBackColor = true;
            // 
            // txtDiv
            // 
            this.txtDiv.Location = new System.Drawing.Point(517, 249);
            this.txtDiv.Name = "txtDiv";
            this.txtDiv.Size = new System.Drawing.Size(183, 24);
            this.txtDiv.TabIndex = 54;
            this.txtDiv.Visible = false;
            // 
            // txtCtMob3
            // 
            this.txtCtMob3.Location = new System.Drawing.Point(288, 53);
            this.txtCtMob3.Name = "txtCtMob3";
            this.txtCtMob3.Size = new System.Drawing.Size(117, 24);
            this.txtCtMob3.TabIndex = 10;
            this.txtCtMob3.TextChanged += new System.EventHandler(this.txtCtMob3_TextChanged);
            this.txtCtMob3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(249, 349);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(34, 17);
            this.label24.TabIndex = 34;
            this.label24.Text = "P.(O)";
            // 
            // cmbAllvouchers
            // 
            this.cmbAllvouchers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAllvouchers.FormattingEnabled = true;
            this.cmbAllvouchers.Location = new System.Drawing.Point(948, 80);
            this.cmbAllvouchers.Name = "cmbAllvouchers";
            this.cmbAllvouchers.Size = new System.Drawing.Size(39, 23);
            this.cmbAllvouchers.TabIndex = 73;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(854, 83);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(97, 17);
            this.label32.TabIndex = 72;
            this.label32.Text = "Show Voucher:";
            // 
            // txtOfficeNo
            // 
            this.txtOfficeNo.Location = new System.Drawing.Point(288, 345);
            this.txtOfficeNo.Name = "txtOfficeNo";
            this.txtOfficeNo.Size = new System.Drawing.Size(117, 24);
            this.txtOfficeNo.TabIndex = 32;
            // 
            // txtCtMob2
            // 
            this.txtCtMob2.Location = new System.Drawing.Point(288, 28);
            this.txtCtMob2.Name = "txtCtMob2";
            this.txtCtMob2.Size = new System.Drawing.Size(117, 24);
            this.txtCtMob2.TabIndex = 6;
            this.txtCtMob2.TextChanged += new System.EventHandler(this.txtCtMob2_TextChanged);
            this.txtCtMob2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // txtCtMob1
            // 
            this.txtCtMob1.Location = new System.Drawing.Point(288, 4);
            this.txtCtMob1.Name = "txtCtMob1";
            this.txtCtMob1.Size = new System.Drawing.Size(117, 24);
            this.txtCtMob1.TabIndex = 2;
            this.txtCtMob1.TextChanged += new System.EventHandler(this.txtCtMob1_TextChanged);
            this.txtCtMob1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCtMob1_KeyPress);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(450, 8);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(66, 17);
            this.label17.TabIndex = 38;
            this.label17.Text = "Phone(R):";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(267, 31);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(24, 17);
            this.label41.TabIndex = 123;
            this.label41.Text = "M:";
            // 
            // txtResidenceNo
            // 
            this.txtResidenceNo.Location = new System.Drawing.Point(517, 4);
            this.txtResidenceNo.Name = "txtResidenceNo";
            this.txtResidenceNo.Size = new System.Drawing.Size(183, 24);
            this.txtResidenceNo.TabIndex = 33;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(267, 54);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(24, 17);
            this.label40.TabIndex = 122;
            this.label40.Text = "M:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(461, 168);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(56, 17);
            this.label26.TabIndex = 38;
            this.label26.Text = "Disc1% :";
            this.label26.Visible = false;
            this.label26.Click += new System.EventHandler(this.label26_Click);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(267, 6);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(24, 17);
            this.label39.TabIndex = 121;
            this.label39.Text = "M:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(483, 120);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(31, 17);
            this.label27.TabIndex = 41;
            this.label27.Text = "Fax:";
            this.label27.Visible = false;
            this.label27.Click += new System.EventHandler(this.label27_Click);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(28, 53);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(79, 17);
            this.label38.TabIndex = 120;
            this.label38.Text = "Ct. Person3:";
            // 
            // txtDiscount
            // 
            this.txtDiscount.Location = new System.Drawing.Point(518, 165);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(47, 24);
            this.txtDiscount.TabIndex = 39;
            this.txtDiscount.Visible = false;
            this.txtDiscount.TextChanged += new System.EventHandler(this.txtDiscount_TextChanged);
            this.txtDiscount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscount_KeyPress);
            // 
            // txtCtPerson3
            // 
            this.txtCtPerson3.Location = new System.Drawing.Point(110, 53);
            this.txtCtPerson3.Name = "txtCtPerson3";
            this.txtCtPerson3.Size = new System.Drawing.Size(133, 24);
            this.txtCtPerson3.TabIndex = 8;
            this.txtCtPerson3.TextChanged += new System.EventHandler(this.txtCtPerson3_TextChanged);
            // 
            // txtFax
            // 
            this.txtFax.Location = new System.Drawing.Point(515, 115);
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(183, 24);
            this.txtFax.TabIndex = 35;
            this.txtFax.Visible = false;
            this.txtFax.TextChanged += new System.EventHandler(this.txtFax_TextChanged);
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(288, 247);
            this.txtState.Multiline = true;
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(117, 23);
            this.txtState.TabIndex = 29;
            this.txtState.TextChanged += new System.EventHandler(this.txtState_TextChanged);
            this.txtState.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtState_KeyDown);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(857, 141);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(77, 17);
            this.label28.TabIndex = 44;
            this.label28.Text = "PymtTerms:";
            this.label28.Visible = false;
            // 
            // txtArea
            // 
            this.txtArea.Location = new System.Drawing.Point(110, 200);
            this.txtArea.Name = "txtArea";
            this.txtArea.Size = new System.Drawing.Size(127, 24);
            this.txtArea.TabIndex = 23;
            this.txtArea.TextChanged += new System.EventHandler(this.txtArea_TextChanged);
            this.txtArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArea_KeyDown);
            // 
            // txtPymtTerms
            // 
            this.txtPymtTerms.Location = new System.Drawing.Point(936, 138);
            this.txtPymtTerms.Name = "txtPymtTerms";
            this.txtPymtTerms.Size = new System.Drawing.Size(48, 24);
            this.txtPymtTerms.TabIndex = 45;
            this.txtPymtTerms.Visible = false;
            this.txtPymtTerms.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPymtTerms_KeyPress);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(591, 333);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(73, 17);
            this.label37.TabIndex = 65;
            this.label37.Text = "MainParty:";
            this.label37.Visible = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(469, 355);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(47, 17);
            this.label30.TabIndex = 67;
            this.label30.Text = "Agent:";
            this.label30.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(473, 333);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 17);
            this.label4.TabIndex = 117;
            this.label4.Text = "Party:";
            this.label4.Visible = false;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(719, 83);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(66, 17);
            this.label31.TabIndex = 70;
            this.label31.Text = "PymtLimit";
            // 
            // alstParty
            // 
            this.alstParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstParty.Location = new System.Drawing.Point(672, 328);
            this.alstParty.Margin = new System.Windows.Forms.Padding(5);
            this.alstParty.Name = "alstParty";
            this.alstParty.SelId = 0;
            this.alstParty.SelText = "";
            this.alstParty.SelText2 = "";
            this.alstParty.ShowDefault = false;
            this.alstParty.Size = new System.Drawing.Size(312, 27);
            this.alstParty.TabIndex = 66;
            this.alstParty.Visible = false;
            this.alstParty.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstParty_ShowList);
            // 
            // cmboIsparty
            // 
            this.cmboIsparty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboIsparty.FormattingEnabled = true;
            this.cmboIsparty.Location = new System.Drawing.Point(517, 331);
            this.cmboIsparty.Name = "cmboIsparty";
            this.cmboIsparty.Size = new System.Drawing.Size(70, 23);
            this.cmboIsparty.TabIndex = 64;
            this.cmboIsparty.Visible = false;
            this.cmboIsparty.SelectedIndexChanged += new System.EventHandler(this.cmboIsparty_SelectedIndexChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(413, 183);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(101, 17);
            this.label29.TabIndex = 57;
            this.label29.Text = "Transport(GST):";
            this.label29.Visible = false;
            // 
            // alstAgent
            // 
            this.alstAgent.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstAgent.Location = new System.Drawing.Point(517, 349);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = 0;
            this.alstAgent.SelText = "";
            this.alstAgent.SelText2 = "";
            this.alstAgent.ShowDefault = false;
            this.alstAgent.Size = new System.Drawing.Size(183, 26);
            this.alstAgent.TabIndex = 68;
            this.alstAgent.Visible = false;
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAgent_SelIndexChanged);
            this.alstAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAgent_ShowList);
            this.alstAgent.Enter += new System.EventHandler(this.alstAgent_Enter);
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(788, 204);
            this.txtTransport.MaxLength = 45;
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(192, 24);
            this.txtTransport.TabIndex = 47;
            this.txtTransport.Visible = false;
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // txtPaymentLimit
            // 
            this.txtPaymentLimit.Location = new System.Drawing.Point(788, 80);
            this.txtPaymentLimit.Name = "txtPaymentLimit";
            this.txtPaymentLimit.Size = new System.Drawing.Size(77, 24);
            this.txtPaymentLimit.TabIndex = 71;
            this.txtPaymentLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPaymentLimit_KeyPress);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(240, 202);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(34, 17);
            this.label34.TabIndex = 61;
            this.label34.Text = "City:";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(275, 200);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.TabIndex = 24;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(68, 226);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(30, 17);
            this.label35.TabIndex = 63;
            this.label35.Text = "Pin:";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(240, 249);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(43, 17);
            this.label36.TabIndex = 65;
            this.label36.Text = "State:";
            // 
            // txtPinCode
            // 
            this.txtPinCode.Location = new System.Drawing.Point(110, 223);
            this.txtPinCode.MaxLength = 6;
            this.txtPinCode.Name = "txtPinCode";
            this.txtPinCode.Size = new System.Drawing.Size(127, 24);
            this.txtPinCode.TabIndex = 25;
            this.txtPinCode.TextChanged += new System.EventHandler(this.txtPinCode_TextChanged);
            this.txtPinCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPinCode_KeyPress);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cmbBlackList);
            this.tabPage2.Controls.Add(this.label89);
            this.tabPage2.Controls.Add(this.label79);
            this.tabPage2.Controls.Add(this.dtpBirthDate);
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
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.button1);
            this.tabPage2.Controls.Add(this.checkBox1);
            this.tabPage2.Controls.Add(this.label60);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.txtCommRate);
            this.tabPage2.Controls.Add(this.cmbCommtype);
            this.tabPage2.Controls.Add(this.txtRemarks1);
            this.tabPage2.Controls.Add(this.txtDeliveryAt);
            this.tabPage2.Controls.Add(this.label53);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.label52);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(990, 381);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Additional Details";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cmbBlackList
            // 
            this.cmbBlackList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlackList.FormattingEnabled = true;
            this.cmbBlackList.Location = new System.Drawing.Point(87, 345);
            this.cmbBlackList.Name = "cmbBlackList";
            this.cmbBlackList.Size = new System.Drawing.Size(70, 23);
            this.cmbBlackList.TabIndex = 238;
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(11, 349);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(72, 17);
            this.label89.TabIndex = 237;
            this.label89.Text = "Black List : ";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(307, 345);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(72, 17);
            this.label79.TabIndex = 236;
            this.label79.Text = "BirthDate :";
            // 
            // dtpBirthDate
            // 
            this.dtpBirthDate.CustomFormat = "dd/MM/yyyy";
            this.dtpBirthDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpBirthDate.Location = new System.Drawing.Point(384, 342);
            this.dtpBirthDate.Name = "dtpBirthDate";
            this.dtpBirthDate.Size = new System.Drawing.Size(91, 24);
            this.dtpBirthDate.TabIndex = 184;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(205, 297);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(45, 17);
            this.label76.TabIndex = 235;
            this.label76.Text = "From :";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(350, 297);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(29, 17);
            this.label75.TabIndex = 234;
            this.label75.Text = "To :";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(350, 262);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(29, 17);
            this.label74.TabIndex = 233;
            this.label74.Text = "To :";
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(206, 262);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(45, 17);
            this.label72.TabIndex = 232;
            this.label72.Text = "From :";
            // 
            // txtPaymentDay
            // 
            this.txtPaymentDay.Location = new System.Drawing.Point(104, 294);
            this.txtPaymentDay.Name = "txtPaymentDay";
            this.txtPaymentDay.Size = new System.Drawing.Size(99, 24);
            this.txtPaymentDay.TabIndex = 11;
            this.txtPaymentDay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPaymentDay_KeyDown);
            // 
            // txtChithiday
            // 
            this.txtChithiday.Location = new System.Drawing.Point(104, 259);
            this.txtChithiday.Name = "txtChithiday";
            this.txtChithiday.Size = new System.Drawing.Size(99, 24);
            this.txtChithiday.TabIndex = 8;
            this.txtChithiday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChithiday_KeyDown);
            // 
            // dtpPaymentdayTo
            // 
            this.dtpPaymentdayTo.CustomFormat = "hh:mm tt";
            this.dtpPaymentdayTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPaymentdayTo.Location = new System.Drawing.Point(384, 294);
            this.dtpPaymentdayTo.Name = "dtpPaymentdayTo";
            this.dtpPaymentdayTo.Size = new System.Drawing.Size(91, 24);
            this.dtpPaymentdayTo.TabIndex = 13;
            // 
            // dtpPaymentdayFrom
            // 
            this.dtpPaymentdayFrom.CustomFormat = "hh:mm tt";
            this.dtpPaymentdayFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPaymentdayFrom.Location = new System.Drawing.Point(256, 294);
            this.dtpPaymentdayFrom.Name = "dtpPaymentdayFrom";
            this.dtpPaymentdayFrom.Size = new System.Drawing.Size(91, 24);
            this.dtpPaymentdayFrom.TabIndex = 12;
            // 
            // dtpChithidayTo
            // 
            this.dtpChithidayTo.CustomFormat = "hh:mm tt";
            this.dtpChithidayTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChithidayTo.Location = new System.Drawing.Point(384, 259);
            this.dtpChithidayTo.Name = "dtpChithidayTo";
            this.dtpChithidayTo.Size = new System.Drawing.Size(91, 24);
            this.dtpChithidayTo.TabIndex = 10;
            // 
            // dtpChithidayFrom
            // 
            this.dtpChithidayFrom.CustomFormat = "hh:mm tt";
            this.dtpChithidayFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChithidayFrom.Location = new System.Drawing.Point(256, 259);
            this.dtpChithidayFrom.Name = "dtpChithidayFrom";
            this.dtpChithidayFrom.Size = new System.Drawing.Size(91, 24);
            this.dtpChithidayFrom.TabIndex = 9;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(8, 297);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(93, 17);
            this.label73.TabIndex = 174;
            this.label73.Text = "Payment Day :";
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(8, 262);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(75, 17);
            this.label71.TabIndex = 172;
            this.label71.Text = "Chithi Day :";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(524, 37);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(437, 320);
            this.panel1.TabIndex = 16;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(2, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(428, 312);
            this.pictureBox1.TabIndex = 23;
            this.pictureBox1.TabStop = false;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.Purple;
            this.button1.Location = new System.Drawing.Point(645, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(69, 27);
            this.button1.TabIndex = 14;
            this.button1.Text = "&Browse";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(730, 8);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(112, 19);
            this.checkBox1.TabIndex = 15;
            this.checkBox1.Text = "Remove Images";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label60.ForeColor = System.Drawing.Color.Purple;
            this.label60.Location = new System.Drawing.Point(552, 8);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(86, 17);
            this.label60.TabIndex = 6;
            this.label60.Text = "Select Image:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCtPer4);
            this.groupBox1.Controls.Add(this.btnCtPer5);
            this.groupBox1.Controls.Add(this.btnCtPer6);
            this.groupBox1.Controls.Add(this.btnCtPer7);
            this.groupBox1.Controls.Add(this.btnCtPer8);
            this.groupBox1.Location = new System.Drawing.Point(8, 186);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(495, 54);
            this.groupBox1.TabIndex = 7;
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
            this.btnCtPer5.Location = new System.Drawing.Point(103, 19);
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
            this.btnCtPer6.Location = new System.Drawing.Point(201, 19);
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
            this.btnCtPer7.Location = new System.Drawing.Point(299, 19);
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
            this.btnCtPer8.Location = new System.Drawing.Point(397, 19);
            this.btnCtPer8.Name = "btnCtPer8";
            this.btnCtPer8.Size = new System.Drawing.Size(93, 25);
            this.btnCtPer8.TabIndex = 4;
            this.btnCtPer8.Text = "Branch 5";
            this.btnCtPer8.UseVisualStyleBackColor = true;
            this.btnCtPer8.Click += new System.EventHandler(this.btnCtPer8_Click);
            // 
            // txtCommRate
            // 
            this.txtCommRate.Location = new System.Drawing.Point(266, 156);
            this.txtCommRate.Name = "txtCommRate";
            this.txtCommRate.Size = new System.Drawing.Size(50, 24);
            this.txtCommRate.TabIndex = 6;
            this.txtCommRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCommRate.Visible = false;
            this.txtCommRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCommRate_KeyPress);
            // 
            // cmbCommtype
            // 
            this.cmbCommtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommtype.FormattingEnabled = true;
            this.cmbCommtype.Location = new System.Drawing.Point(194, 156);
            this.cmbCommtype.Name = "cmbCommtype";
            this.cmbCommtype.Size = new System.Drawing.Size(70, 23);
            this.cmbCommtype.TabIndex = 5;
            this.cmbCommtype.Visible = false;
            // 
            // txtRemarks1
            // 
            this.txtRemarks1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtRemarks1.Location = new System.Drawing.Point(87, 25);
            this.txtRemarks1.Multiline = true;
            this.txtRemarks1.Name = "txtRemarks1";
            this.txtRemarks1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRemarks1.Size = new System.Drawing.Size(376, 58);
            this.txtRemarks1.TabIndex = 2;
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtDeliveryAt.Location = new System.Drawing.Point(87, 88);
            this.txtDeliveryAt.Multiline = true;
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDeliveryAt.Size = new System.Drawing.Size(376, 59);
            this.txtDeliveryAt.TabIndex = 3;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(87, 159);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(112, 17);
            this.label53.TabIndex = 4;
            this.label53.Text = "SalesMan Comm :";
            this.label53.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 92);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 17);
            this.label6.TabIndex = 166;
            this.label6.Text = "Delievry At :";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(18, 28);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(66, 17);
            this.label52.TabIndex = 1;
            this.label52.Text = "Remarks :";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.txtLoginPassword);
            this.tabPage3.Controls.Add(this.txtLoginId);
            this.tabPage3.Controls.Add(this.label78);
            this.tabPage3.Controls.Add(this.label77);
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(990, 381);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Login";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // txtLoginPassword
            // 
            this.txtLoginPassword.Location = new System.Drawing.Point(138, 44);
            this.txtLoginPassword.Name = "txtLoginPassword";
            this.txtLoginPassword.Size = new System.Drawing.Size(234, 24);
            this.txtLoginPassword.TabIndex = 1;
            // 
            // txtLoginId
            // 
            this.txtLoginId.Location = new System.Drawing.Point(138, 16);
            this.txtLoginId.Name = "txtLoginId";
            this.txtLoginId.Size = new System.Drawing.Size(234, 24);
            this.txtLoginId.TabIndex = 0;
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(34, 47);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(75, 17);
            this.label78.TabIndex = 232;
            this.label78.Text = "Password : ";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(44, 19);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(65, 17);
            this.label77.TabIndex = 230;
            this.label77.Text = "Login Id : ";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label88);
            this.tabPage4.Controls.Add(this.label87);
            this.tabPage4.Controls.Add(this.txtRateforInvoice1);
            this.tabPage4.Controls.Add(this.txtRateforInvoice);
            this.tabPage4.Controls.Add(this.cmbItemRateType);
            this.tabPage4.Controls.Add(this.label86);
            this.tabPage4.Location = new System.Drawing.Point(4, 24);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(990, 381);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "ItemRate";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(334, 27);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(16, 17);
            this.label88.TabIndex = 12;
            this.label88.Text = "B";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(226, 27);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(35, 17);
            this.label87.TabIndex = 11;
            this.label87.Text = "Rate";
            // 
            // txtRateforInvoice1
            // 
            this.txtRateforInvoice1.Location = new System.Drawing.Point(278, 47);
            this.txtRateforInvoice1.Name = "txtRateforInvoice1";
            this.txtRateforInvoice1.ReadOnly = true;
            this.txtRateforInvoice1.Size = new System.Drawing.Size(144, 24);
            this.txtRateforInvoice1.TabIndex = 10;
            this.txtRateforInvoice1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtRateforInvoice
            // 
            this.txtRateforInvoice.Location = new System.Drawing.Point(214, 47);
            this.txtRateforInvoice.MaxLength = 4;
            this.txtRateforInvoice.Name = "txtRateforInvoice";
            this.txtRateforInvoice.Size = new System.Drawing.Size(61, 24);
            this.txtRateforInvoice.TabIndex = 9;
            this.txtRateforInvoice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRateforInvoice.TextChanged += new System.EventHandler(this.cmbItemRateType_SelectedIndexChanged);
            this.txtRateforInvoice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRateforInvoice_KeyPress);
            // 
            // cmbItemRateType
            // 
            this.cmbItemRateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItemRateType.FormattingEnabled = true;
            this.cmbItemRateType.Location = new System.Drawing.Point(141, 47);
            this.cmbItemRateType.Name = "cmbItemRateType";
            this.cmbItemRateType.Size = new System.Drawing.Size(70, 23);
            this.cmbItemRateType.TabIndex = 8;
            this.cmbItemRateType.SelectedIndexChanged += new System.EventHandler(this.cmbItemRateType_SelectedIndexChanged);
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(66, 50);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(72, 17);
            this.label86.TabIndex = 7;
            this.label86.Text = "ItemRate : ";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label90);
            this.tabPage5.Controls.Add(this.txtPODCharges);
            this.tabPage5.Location = new System.Drawing.Point(4, 24);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(990, 381);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Transport Charges";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(107, 30);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(76, 17);
            this.label90.TabIndex = 13;
            this.label90.Text = "LR Charges:";
            // 
            // txtPODCharges
            // 
            this.txtPODCharges.Location = new System.Drawing.Point(187, 27);
            this.txtPODCharges.MaxLength = 4;
            this.txtPODCharges.Name = "txtPODCharges";
            this.txtPODCharges.Size = new System.Drawing.Size(137, 24);
            this.txtPODCharges.TabIndex = 12;
            this.txtPODCharges.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPODCharges.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPODCharges_KeyPress);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(744, 673);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(62, 17);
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
            // frmCustomerIXTANIXNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1054, 699);
            this.Controls.Add(this.gbMain);
            this.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.KeyPreview = true;
            this.Name = "frmCustomerIXTANIXNew";
            this.Text = "frmCustomerIXTANIXNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmCustomerIXTANIXNew_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCustomerIXTANIXNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmCustomerIXTANIXNew_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCustomerIXTANIXNew_FormClosing);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Created first but added to tabPage1, not to the footer, at (792, 249). It starts hidden
        /// and filters keys through txtComm_KeyPress, so it takes input only once code shows it.
        /// </summary>
        private System.Windows.Forms.TextBox txtComm;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label85;
        /// <summary>
        /// An ObbeNix list that sits hidden in the footer beside label85. Like alstParty, it wires
        /// only ShowList; alstTransport, alstRateList and alstAgent also wire SelIndexChanged.
        /// </summary>
        private ObbeNix.ObbeNix alsthaste;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label64;
        /// <summary>
        /// The &amp; in "&amp;Save" and "&amp;Cancel" makes Alt+S and Alt+C act as clicks on these
        /// footer buttons.
        /// </summary>
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtigstNo;
        private System.Windows.Forms.TextBox txtsgstNo;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtRateList;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.ComboBox cmbCustType;
        private System.Windows.Forms.Button btnCustDetail;
        private System.Windows.Forms.TextBox txttcs;
        /// <summary>
        /// Read-only and skipped by Tab, so its value can be set only from code.
        /// </summary>
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.Label label83;
        /// <summary>
        /// The only combo whose items are fixed here, "Y" and "N". As a DropDownList it accepts
        /// nothing else, and each pick runs cmbtcs_SelectedIndexChanged next to the txttcs
        /// percentage box.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbtcs;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.TextBox txtAccSubType;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.CheckBox chkIsIGST;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TextBox txtAadharNo;
        /// <summary>
        /// Starts disabled, so its text can come only from code. It sits beside alstState.
        /// </summary>
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label66;
        /// <summary>
        /// A TeldeRia list, not an ObbeNix one. Its SelId is set from a long literal (0L), and it
        /// raises both SelIndexChanged and ShowList.
        /// </summary>
        private TeldeRia.TeldeRia alstState;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.ComboBox cmbSubUnderGroup;
        private System.Windows.Forms.TextBox txtcgstNo;
        private System.Windows.Forms.Label lblManualGroup;
        /// <summary>
        /// Wired to chkOppBalance_CheckedChanged and placed beside btnOpening. That button is
        /// created disabled, so btnOpening_Click cannot fire until code enables it.
        /// </summary>
        private System.Windows.Forms.CheckBox chkOppBalance;
        private System.Windows.Forms.Button btnOpening;
        private System.Windows.Forms.CheckBox chkUpdateAgent;
        private System.Windows.Forms.TextBox txtRemarks;
        /// <summary>
        /// Along with txtDebit and txtCredit, this is a read-only, right-aligned figure at the left
        /// of gbWork. Users cannot edit these three, so their values come only from code.
        /// </summary>
        private System.Windows.Forms.TextBox txtDifference;
        private System.Windows.Forms.ComboBox cmbSign;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Starts as "0.00", right-aligned, and its keys pass through txtopeningBal_KeyPress. The
        /// cmbSign combo beside it is a DropDownList with no items set here.
        /// </summary>
        private System.Windows.Forms.TextBox txtopeningBal;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.TextBox txtAccountCode;
        private System.Windows.Forms.TextBox txtCredit;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtDebit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtIncomeTax;
        private System.Windows.Forms.Label label25;
        /// <summary>
        /// Opens on its first page (SelectedIndex 0, "Details"). Pages are added in the order they
        /// appear as tabs.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label lblDisc2;
        private System.Windows.Forms.TextBox txtDiscount2;
        private System.Windows.Forms.TextBox txtWhatsappNo;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txtDistance;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Button btnTransaction;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.TextBox txtRDRate;
        private System.Windows.Forms.TextBox txtCINNo;
        private System.Windows.Forms.TextBox txtTransportDetail;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox txtTinPassword;
        private System.Windows.Forms.Label label59;
        /// <summary>
        /// The mobile boxes 1, 2, 3, 9 and 10 share txtCtMob1_KeyPress, so a change to that handler
        /// alters key filtering for all five. Each box keeps its own TextChanged handler.
        /// </summary>
        private System.Windows.Forms.TextBox txtCtMob10;
        private System.Windows.Forms.TextBox txtCtMob9;
        private System.Windows.Forms.TextBox txtCtPerson9;
        private System.Windows.Forms.TextBox txtCtPerson10;
        /// <summary>
        /// The "::" buttons btnCtPer1, 2, 3, 9 and 10 sit between each contact-person box and its
        /// mobile box. The rows for 9 and 10 are captioned "Ct. Person4" and "Ct. Person5".
        /// </summary>
        private System.Windows.Forms.Button btnCtPer10;
        private System.Windows.Forms.CheckBox chk10;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Button btnCtPer9;
        private System.Windows.Forms.CheckBox chk9;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox txtDistrict;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label51;
        /// <summary>
        /// Created hidden with label51. The fax, TIN, CST, D.L., Div, ECC, Range, CIN, R.D.,
        /// discount, transport, party and agent fields on this page are hidden too, and appear only
        /// if code sets Visible.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Button btnCtPer3;
        private System.Windows.Forms.Button btnCtPer2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnCtPer1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtRange;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtEccNo;
        private System.Windows.Forms.TextBox txtCtPerson1;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtCtPerson2;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtAddress1;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtIFCSCode;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtBranchName;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtBankName;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtAddress3;
        private System.Windows.Forms.TextBox txtBankAccNum;
        private System.Windows.Forms.TextBox txtMobileNo;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label18;
        private ObbeNix.ObbeNix alstTransport;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label21;
        /// <summary>
        /// Multiline with both scroll bars and 74 pixels tall, so an address of several lines fits.
        /// txtState is also multiline but only 23 pixels high.
        /// </summary>
        private System.Windows.Forms.TextBox txtprintingadd;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtDLNo1;
        /// <summary>
        /// Besides SelIndexChanged and ShowList, it wires the control's Load event to
        /// alstRateList_Load. It starts hidden, like label42 beside it and txtRateList in the
        /// header.
        /// </summary>
        private ObbeNix.ObbeNix alstRateList;
        private System.Windows.Forms.TextBox txtDLNo2;
        private System.Windows.Forms.CheckBox chk3;
        private System.Windows.Forms.TextBox txtTINNo;
        private System.Windows.Forms.CheckBox chK2;
        private System.Windows.Forms.TextBox txtCSTNo;
        private System.Windows.Forms.CheckBox chk1;
        private System.Windows.Forms.TextBox txtDiv;
        private System.Windows.Forms.TextBox txtCtMob3;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbAllvouchers;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtOfficeNo;
        private System.Windows.Forms.TextBox txtCtMob2;
        private System.Windows.Forms.TextBox txtCtMob1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtResidenceNo;
        private System.Windows.Forms.Label label40;
        /// <summary>
        /// label26, label27, label42, label61, label80 and lblDisc2 have Click handlers but are
        /// created hidden, so a click cannot reach those handlers until code shows the labels.
        /// label66 ("State:") is the visible label with a click handler.
        /// </summary>
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.TextBox txtCtPerson3;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtArea;
        private System.Windows.Forms.TextBox txtPymtTerms;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label31;
        private ObbeNix.ObbeNix alstParty;
        private System.Windows.Forms.ComboBox cmboIsparty;
        private System.Windows.Forms.Label label29;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtPaymentLimit;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        /// <summary>
        /// MaxLength 6 caps what the user can type here, though not text set from code.
        /// txtWhatsappNo is capped at 10 characters and txtTransport at 45.
        /// </summary>
        private System.Windows.Forms.TextBox txtPinCode;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox cmbBlackList;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label label79;
        /// <summary>
        /// Shows dates as dd/MM/yyyy, e.g. 05/03/1990. The four Chithi-day and Payment-day pickers
        /// use "hh:mm tt" instead, a 12-hour time such as 02:30 PM, so only the time of day is
        /// shown for editing.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpBirthDate;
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
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Wrapped in BeginInit/EndInit because PictureBox implements ISupportInitialize. It fills
        /// panel1, and button1 ("&amp;Browse") and checkBox1 ("Remove Images") sit above it with
        /// their own handlers.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCtPer4;
        private System.Windows.Forms.Button btnCtPer5;
        private System.Windows.Forms.Button btnCtPer6;
        private System.Windows.Forms.Button btnCtPer7;
        /// <summary>
        /// btnCtPer4 to btnCtPer8 are captioned "Branch 1" to "Branch 5" inside groupBox1, and each
        /// has its own Click handler. This sets them apart from the "::" btnCtPer buttons on the
        /// Details page.
        /// </summary>
        private System.Windows.Forms.Button btnCtPer8;
        private System.Windows.Forms.TextBox txtCommRate;
        private System.Windows.Forms.ComboBox cmbCommtype;
        private System.Windows.Forms.TextBox txtRemarks1;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TextBox txtLoginPassword;
        private System.Windows.Forms.TextBox txtLoginId;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.TextBox txtRateforInvoice1;
        /// <summary>
        /// Its TextChanged event is wired to cmbItemRateType_SelectedIndexChanged, so typing here
        /// (up to four characters) reruns the same handler as picking a rate type.
        /// txtRateforInvoice1 beside it is read-only.
        /// </summary>
        private System.Windows.Forms.TextBox txtRateforInvoice;
        private System.Windows.Forms.ComboBox cmbItemRateType;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label90;
        /// <summary>
        /// Captioned "LR Charges:" and capped at four typed characters, with key input passing
        /// through txtPODCharges_KeyPress.
        /// </summary>
        private System.Windows.Forms.TextBox txtPODCharges;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnTransport;
        /// <summary>
        /// btnCity, btnTransport and label33 belong to gbMain itself rather than to a tab page, and
        /// all three start hidden.
        /// </summary>
        private System.Windows.Forms.Button btnCity;
    }
}
