/*
 * Builds the form's four-tab layout and wires button clicks and form events to handlers.
 */
namespace ABM_6.Setting
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ABM_6;

    public partial class frmZTesting2 : Form
    {
        private void InitializeComponent()
        {
            this.SrcAccess = new GroupBox();
            this.chkOnlyDisc = new CheckBox();
            this.chkOnlyAgent = new CheckBox();
            this.button10 = new Button();
            this.chkItemOpening = new CheckBox();
            this.chkRateList = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.button25 = new Button();
            this.button1 = new Button();
            this.button24 = new Button();
            this.button22 = new Button();
            this.cmbABM6GSS = new ComboBox();
            this.button21 = new Button();
            this.button20 = new Button();
            this.button8 = new Button();
            this.label1 = new Label();
            this.cmbGSSGroup = new ComboBox();
            this.button19 = new Button();
            this.button4 = new Button();
            this.button7 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.chkSelectAll = new CheckBox();
            this.btnDatabaseKeyWord = new Button();
            this.cmbAbm6grpNameKeyWord = new ComboBox();
            this.cmbAbm5grpNameKeyWord = new ComboBox();
            this.label6 = new Label();
            this.btnEVRARAItemTransfer = new Button();
            this.label9 = new Label();
            this.btnreferenceTransfer = new Button();
            this.button5 = new Button();
            this.button6 = new Button();
            this.btnOpeningFlag = new Button();
            this.btnKeyWordTran = new Button();
            this.btnDatabaseItem = new Button();
            this.cmbAbm6grpNameItem = new ComboBox();
            this.btnEVRARAAcc = new Button();
            this.cmbAbm5grpNameItem = new ComboBox();
            this.cmbEvraraAbm6Acc = new ComboBox();
            this.cmbEvraraAbm5Acc = new ComboBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label8 = new Label();
            this.txtword = new TextBox();
            this.label10 = new Label();
            this.btnItemTransfer = new Button();
            this.btnEVRARAAccTransfer = new Button();
            this.txtAccessDbNameNew = new TextBox();
            this.label7 = new Label();
            this.btnDatabase = new Button();
            this.gbMain = new GroupBox();
            this.pnlFooter = new Panel();
            this.btnCancel = new Button();
            this.pnlHeader = new Panel();
            this.lblHeader = new Label();
            this.gbWork = new GroupBox();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.groupBox1 = new GroupBox();
            this.btnAgencyInvoicereference = new Button();
            this.btnAgencyVouchercher = new Button();
            this.btnPurToStock = new Button();
            this.textBox6 = new TextBox();
            this.btnTransferPurchaseVoucher = new Button();
            this.btnTrsfrPurchaseRef = new Button();
            this.groupBox3 = new GroupBox();
            this.button9 = new Button();
            this.btnReferencePT = new Button();
            this.btnReferenceRT = new Button();
            this.btnReferenceP = new Button();
            this.btnreference = new Button();
            this.btnPayment = new Button();
            this.btnReceipt = new Button();
            this.btnTDS = new Button();
            this.btnJV = new Button();
            this.btnDN = new Button();
            this.btnCN = new Button();
            this.btnContra = new Button();
            this.btnIncome = new Button();
            this.textBox2 = new TextBox();
            this.btnExpense = new Button();
            this.tabPage2 = new TabPage();
            this.button18 = new Button();
            this.button17 = new Button();
            this.button16 = new Button();
            this.button15 = new Button();
            this.txtExcelInvoiceFilePath = new TextBox();
            this.button14 = new Button();
            this.txtExcelAccountFilePath = new TextBox();
            this.button13 = new Button();
            this.button12 = new Button();
            this.cmbAccgrp6 = new ComboBox();
            this.label12 = new Label();
            this.button11 = new Button();
            this.tabPage3 = new TabPage();
            this.groupBox4 = new GroupBox();
            this.btnpurchaseTra = new Button();
            this.btninvoiceTra = new Button();
            this.button23 = new Button();
            this.btnGStInvoice = new Button();
            this.tabPage4 = new TabPage();
            this.button29 = new Button();
            this.label11 = new Label();
            this.cmbYear = new ComboBox();
            this.label5 = new Label();
            this.cmbMaterCmp = new ComboBox();
            this.button28 = new Button();
            this.button27 = new Button();
            this.label4 = new Label();
            this.button26 = new Button();
            this.button30 = new Button();
            this.SrcAccess.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // SrcAccess
            // 
            this.SrcAccess.Controls.Add(this.button30);
            this.SrcAccess.Controls.Add(this.chkOnlyDisc);
            this.SrcAccess.Controls.Add(this.chkOnlyAgent);
            this.SrcAccess.Controls.Add(this.button10);
            this.SrcAccess.Controls.Add(this.chkItemOpening);
            this.SrcAccess.Controls.Add(this.chkRateList);
            this.SrcAccess.Controls.Add(this.groupBox2);
            this.SrcAccess.Controls.Add(this.chkSelectAll);
            this.SrcAccess.Controls.Add(this.btnDatabaseKeyWord);
            this.SrcAccess.Controls.Add(this.cmbAbm6grpNameKeyWord);
            this.SrcAccess.Controls.Add(this.cmbAbm5grpNameKeyWord);
            this.SrcAccess.Controls.Add(this.label6);
            this.SrcAccess.Controls.Add(this.btnEVRARAItemTransfer);
            this.SrcAccess.Controls.Add(this.label9);
            this.SrcAccess.Controls.Add(this.btnreferenceTransfer);
            this.SrcAccess.Controls.Add(this.btnOpeningFlag);
            this.SrcAccess.Controls.Add(this.btnKeyWordTran);
            this.SrcAccess.Controls.Add(this.btnDatabaseItem);
            this.SrcAccess.Controls.Add(this.cmbAbm6grpNameItem);
            this.SrcAccess.Controls.Add(this.btnEVRARAAcc);
            this.SrcAccess.Controls.Add(this.cmbAbm5grpNameItem);
            this.SrcAccess.Controls.Add(this.cmbEvraraAbm6Acc);
            this.SrcAccess.Controls.Add(this.cmbEvraraAbm5Acc);
            this.SrcAccess.Controls.Add(this.label2);
            this.SrcAccess.Controls.Add(this.label3);
            this.SrcAccess.Controls.Add(this.label8);
            this.SrcAccess.Controls.Add(this.txtword);
            this.SrcAccess.Controls.Add(this.label10);
            this.SrcAccess.Controls.Add(this.btnItemTransfer);
            this.SrcAccess.Controls.Add(this.btnEVRARAAccTransfer);
            this.SrcAccess.Location = new Point(3, 0x20);
            this.SrcAccess.Name = "SrcAccess";
            this.SrcAccess.Size = new Size(0x3d8, 0x12f);
            this.SrcAccess.TabIndex = 0;
            this.SrcAccess.TabStop = false;
            this.SrcAccess.Text = "Access";
            // 
            // chkOnlyDisc
            // 
            this.chkOnlyDisc.AutoSize = true;
            this.chkOnlyDisc.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkOnlyDisc.Location = new Point(0x6a, 0xa3);
            this.chkOnlyDisc.Name = "chkOnlyDisc";
            this.chkOnlyDisc.Size = new Size(0x56, 0x13);
            this.chkOnlyDisc.TabIndex = 0x5e;
            this.chkOnlyDisc.Text = "Only Disc";
            this.chkOnlyDisc.UseVisualStyleBackColor = true;
            // 
            // chkOnlyAgent
            // 
            this.chkOnlyAgent.AutoSize = true;
            this.chkOnlyAgent.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkOnlyAgent.Location = new Point(0x6a, 0x8a);
            this.chkOnlyAgent.Name = "chkOnlyAgent";
            this.chkOnlyAgent.Size = new Size(0x5e, 0x13);
            this.chkOnlyAgent.TabIndex = 0x5d;
            this.chkOnlyAgent.Text = "Only Agent";
            this.chkOnlyAgent.UseVisualStyleBackColor = true;
            // 
            // button10
            // 
            this.button10.Location = new Point(0x174, 0x90);
            this.button10.Name = "button10";
            this.button10.Size = new Size(160, 0x17);
            this.button10.TabIndex = 90;
            this.button10.Text = "HSN Master";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new EventHandler(this.button10_Click);
            // 
            // chkItemOpening
            // 
            this.chkItemOpening.AutoSize = true;
            this.chkItemOpening.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkItemOpening.Location = new Point(0x19a, 100);
            this.chkItemOpening.Name = "chkItemOpening";
            this.chkItemOpening.Size = new Size(0x6c, 0x13);
            this.chkItemOpening.TabIndex = 0x59;
            this.chkItemOpening.Text = "OnlyOpening";
            this.chkItemOpening.UseVisualStyleBackColor = true;
            // 
            // chkRateList
            // 
            this.chkRateList.AutoSize = true;
            this.chkRateList.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkRateList.Location = new Point(0xce, 0xa3);
            this.chkRateList.Name = "chkRateList";
            this.chkRateList.Size = new Size(0x5b, 0x13);
            this.chkRateList.TabIndex = 0x58;
            this.chkRateList.Text = "RateListId";
            this.chkRateList.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button25);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.button24);
            this.groupBox2.Controls.Add(this.button22);
            this.groupBox2.Controls.Add(this.cmbABM6GSS);
            this.groupBox2.Controls.Add(this.button21);
            this.groupBox2.Controls.Add(this.button20);
            this.groupBox2.Controls.Add(this.button8);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cmbGSSGroup);
            this.groupBox2.Controls.Add(this.button19);
            this.groupBox2.Controls.Add(this.button4);
            this.groupBox2.Controls.Add(this.button7);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Controls.Add(this.button5);
            this.groupBox2.Controls.Add(this.button6);
            this.groupBox2.Location = new Point(540, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x1b4, 0x117);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Invoice";
            // 
            // button25
            // 
            this.button25.Location = new Point(0x144, 200);
            this.button25.Name = "button25";
            this.button25.Size = new Size(0x60, 0x19);
            this.button25.TabIndex = 0x6f;
            this.button25.Text = "Supp Due";
            this.button25.UseVisualStyleBackColor = true;
            this.button25.Click += new EventHandler(this.button25_Click);
            // 
            // button1
            // 
            this.button1.Location = new Point(0x144, 0xa9);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x60, 0x19);
            this.button1.TabIndex = 110;
            this.button1.Text = "Cust Due";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click_1);
            // 
            // button24
            // 
            this.button24.Location = new Point(0xde, 140);
            this.button24.Name = "button24";
            this.button24.Size = new Size(0x60, 0x19);
            this.button24.TabIndex = 0x6d;
            this.button24.Text = "GSS Item Rate";
            this.button24.UseVisualStyleBackColor = true;
            this.button24.Click += new EventHandler(this.button24_Click);
            // 
            // button22
            // 
            this.button22.Location = new Point(0x144, 0x8a);
            this.button22.Name = "button22";
            this.button22.Size = new Size(0x60, 0x19);
            this.button22.TabIndex = 0x6c;
            this.button22.Text = "City and State";
            this.button22.UseVisualStyleBackColor = true;
            this.button22.Click += new EventHandler(this.button22_Click);
            // 
            // cmbABM6GSS
            // 
            this.cmbABM6GSS.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbABM6GSS.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmbABM6GSS.ForeColor = Color.Blue;
            this.cmbABM6GSS.FormattingEnabled = true;
            this.cmbABM6GSS.Location = new Point(0x113, 0x4c);
            this.cmbABM6GSS.Name = "cmbABM6GSS";
            this.cmbABM6GSS.Size = new Size(0x91, 0x18);
            this.cmbABM6GSS.TabIndex = 0x5f;
            // 
            // button21
            // 
            this.button21.Location = new Point(0x12f, 0x11);
            this.button21.Name = "button21";
            this.button21.Size = new Size(0x54, 0x18);
            this.button21.TabIndex = 0x5f;
            this.button21.Text = "FillGroup";
            this.button21.UseVisualStyleBackColor = true;
            this.button21.Click += new EventHandler(this.button21_Click);
            // 
            // button20
            // 
            this.button20.Location = new Point(0xdf, 0x6d);
            this.button20.Name = "button20";
            this.button20.Size = new Size(0x60, 0x19);
            this.button20.TabIndex = 0x6b;
            this.button20.Text = "GSS Item";
            this.button20.UseVisualStyleBackColor = true;
            this.button20.Click += new EventHandler(this.button20_Click_1);
            // 
            // button8
            // 
            this.button8.Location = new Point(6, 140);
            this.button8.Name = "button8";
            this.button8.Size = new Size(0x5f, 0x31);
            this.button8.TabIndex = 0x67;
            this.button8.Text = "ABM-5 to Stock";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new EventHandler(this.button8_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(230, 0x38);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x20, 15);
            this.label1.TabIndex = 0x6a;
            this.label1.Text = "GSS";
            // 
            // cmbGSSGroup
            // 
            this.cmbGSSGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGSSGroup.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmbGSSGroup.ForeColor = Color.Blue;
            this.cmbGSSGroup.FormattingEnabled = true;
            this.cmbGSSGroup.Location = new Point(0x113, 0x2f);
            this.cmbGSSGroup.Name = "cmbGSSGroup";
            this.cmbGSSGroup.Size = new Size(0x91, 0x18);
            this.cmbGSSGroup.TabIndex = 0x69;
            // 
            // button19
            // 
            this.button19.Location = new Point(0x145, 0x6d);
            this.button19.Name = "button19";
            this.button19.Size = new Size(0x60, 0x19);
            this.button19.TabIndex = 0x5f;
            this.button19.Text = "GSS Account Tranfer";
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Click += new EventHandler(this.button19_Click);
            // 
            // button4
            // 
            this.button4.Location = new Point(6, 0xe9);
            this.button4.Name = "button4";
            this.button4.Size = new Size(100, 0x2b);
            this.button4.TabIndex = 0x65;
            this.button4.Text = "Order Master";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // button7
            // 
            this.button7.Location = new Point(0x6a, 0xe9);
            this.button7.Name = "button7";
            this.button7.Size = new Size(0x5f, 0x2b);
            this.button7.TabIndex = 0x66;
            this.button7.Text = "Order Transaction";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new EventHandler(this.button7_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(6, 190);
            this.button2.Name = "button2";
            this.button2.Size = new Size(100, 0x2b);
            this.button2.TabIndex = 0x63;
            this.button2.Text = "Challan To Invoice Tranfer";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new Point(0x6a, 190);
            this.button3.Name = "button3";
            this.button3.Size = new Size(0x5f, 0x2b);
            this.button3.TabIndex = 100;
            this.button3.Text = "Challan T To Invoice";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkSelectAll.Location = new Point(0xce, 0x8a);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new Size(0x6c, 0x13);
            this.chkSelectAll.TabIndex = 0x57;
            this.chkSelectAll.Text = "OnlyOpening";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            // 
            // btnDatabaseKeyWord
            // 
            this.btnDatabaseKeyWord.Location = new Point(370, 0xb6);
            this.btnDatabaseKeyWord.Name = "btnDatabaseKeyWord";
            this.btnDatabaseKeyWord.Size = new Size(160, 0x1d);
            this.btnDatabaseKeyWord.TabIndex = 80;
            this.btnDatabaseKeyWord.Text = "FillGroup";
            this.btnDatabaseKeyWord.UseVisualStyleBackColor = true;
            this.btnDatabaseKeyWord.Click += new EventHandler(this.btnDatabaseKeyWord_Click);
            // 
            // cmbAbm6grpNameKeyWord
            // 
            this.cmbAbm6grpNameKeyWord.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAbm6grpNameKeyWord.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmbAbm6grpNameKeyWord.ForeColor = Color.Blue;
            this.cmbAbm6grpNameKeyWord.FormattingEnabled = true;
            this.cmbAbm6grpNameKeyWord.Location = new Point(372, 0xef);
            this.cmbAbm6grpNameKeyWord.Name = "cmbAbm6grpNameKeyWord";
            this.cmbAbm6grpNameKeyWord.Size = new Size(160, 0x18);
            this.cmbAbm6grpNameKeyWord.TabIndex = 0x52;
            // 
            // cmbAbm5grpNameKeyWord
            // 
            this.cmbAbm5grpNameKeyWord.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAbm5grpNameKeyWord.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmbAbm5grpNameKeyWord.ForeColor = Color.Blue;
            this.cmbAbm5grpNameKeyWord.FormattingEnabled = true;
            this.cmbAbm5grpNameKeyWord.Location = new Point(372, 0xd6);
            this.cmbAbm5grpNameKeyWord.Name = "cmbAbm5grpNameKeyWord";
            this.cmbAbm5grpNameKeyWord.Size = new Size(160, 0x18);
            this.cmbAbm5grpNameKeyWord.TabIndex = 0x51;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0x114, 0xf8);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x5b, 15);
            this.label6.TabIndex = 0x55;
            this.label6.Text = "ABM 6 Grp No :";
            // 
            // btnEVRARAItemTransfer
            // 
            this.btnEVRARAItemTransfer.Location = new Point(9, 0x107);
            this.btnEVRARAItemTransfer.Name = "btnEVRARAItemTransfer";
            this.btnEVRARAItemTransfer.Size = new Size(0x66, 0x18);
            this.btnEVRARAItemTransfer.TabIndex = 11;
            this.btnEVRARAItemTransfer.Text = "RateList Tranfer";
            this.btnEVRARAItemTransfer.UseVisualStyleBackColor = true;
            this.btnEVRARAItemTransfer.Click += new EventHandler(this.btnEVRARAItemTransfer_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(0x114, 0xdb);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x58, 15);
            this.label9.TabIndex = 0x54;
            this.label9.Text = "ABM 5 GrpNo :";
            // 
            // btnreferenceTransfer
            // 
            this.btnreferenceTransfer.Location = new Point(9, 0xd0);
            this.btnreferenceTransfer.Name = "btnreferenceTransfer";
            this.btnreferenceTransfer.Size = new Size(0x5f, 0x18);
            this.btnreferenceTransfer.TabIndex = 13;
            this.btnreferenceTransfer.Text = "OPreference";
            this.btnreferenceTransfer.UseVisualStyleBackColor = true;
            this.btnreferenceTransfer.Click += new EventHandler(this.btnreferenceTransfer_Click);
            // 
            // button5
            // 
            this.button5.Location = new Point(0x17, 0x31);
            this.button5.Name = "button5";
            this.button5.Size = new Size(0x68, 0x1a);
            this.button5.TabIndex = 0x47;
            this.button5.Text = "Account Detail";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Location = new Point(0x1b, 20);
            this.button6.Name = "button6";
            this.button6.Size = new Size(0x60, 0x1a);
            this.button6.TabIndex = 70;
            this.button6.Text = "Accout_master";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.button6_Click);
            // 
            // btnOpeningFlag
            // 
            this.btnOpeningFlag.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnOpeningFlag.Location = new Point(9, 0xed);
            this.btnOpeningFlag.Name = "btnOpeningFlag";
            this.btnOpeningFlag.Size = new Size(0x5f, 0x18);
            this.btnOpeningFlag.TabIndex = 14;
            this.btnOpeningFlag.Text = "UpdateOpening";
            this.btnOpeningFlag.UseVisualStyleBackColor = true;
            this.btnOpeningFlag.Click += new EventHandler(this.btnOpeningFlag_Click);
            // 
            // btnKeyWordTran
            // 
            this.btnKeyWordTran.Location = new Point(372, 0x108);
            this.btnKeyWordTran.Name = "btnKeyWordTran";
            this.btnKeyWordTran.Size = new Size(160, 0x17);
            this.btnKeyWordTran.TabIndex = 0x53;
            this.btnKeyWordTran.Text = "KeyWord Tranfer";
            this.btnKeyWordTran.UseVisualStyleBackColor = true;
            this.btnKeyWordTran.Click += new EventHandler(this.btnKeyWordTran_Click);
            // 
            // btnDatabaseItem
            // 
            this.btnDatabaseItem.Location = new Point(372, 0x16);
            this.btnDatabaseItem.Name = "btnDatabaseItem";
            this.btnDatabaseItem.Size = new Size(0x98, 0x18);
            this.btnDatabaseItem.TabIndex = 6;
            this.btnDatabaseItem.Text = "FillGroup";
            this.btnDatabaseItem.UseVisualStyleBackColor = true;
            this.btnDatabaseItem.Click += new EventHandler(this.btnDatabaseItem_Click);
            // 
            // cmbAbm6grpNameItem
            // 
            this.cmbAbm6grpNameItem.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAbm6grpNameItem.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmbAbm6grpNameItem.ForeColor = Color.Blue;
            this.cmbAbm6grpNameItem.FormattingEnabled = true;
            this.cmbAbm6grpNameItem.Location = new Point(372, 0x4b);
            this.cmbAbm6grpNameItem.Name = "cmbAbm6grpNameItem";
            this.cmbAbm6grpNameItem.Size = new Size(160, 0x18);
            this.cmbAbm6grpNameItem.TabIndex = 8;
            // 
            // btnEVRARAAcc
            // 
            this.btnEVRARAAcc.Location = new Point(0x6a, 0x11);
            this.btnEVRARAAcc.Name = "btnEVRARAAcc";
            this.btnEVRARAAcc.Size = new Size(0x9a, 0x18);
            this.btnEVRARAAcc.TabIndex = 1;
            this.btnEVRARAAcc.Text = "FillGroup";
            this.btnEVRARAAcc.UseVisualStyleBackColor = true;
            this.btnEVRARAAcc.Click += new EventHandler(this.btnEVRARAAcc_Click);
            // 
            // cmbAbm5grpNameItem
            // 
            this.cmbAbm5grpNameItem.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAbm5grpNameItem.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmbAbm5grpNameItem.ForeColor = Color.Blue;
            this.cmbAbm5grpNameItem.FormattingEnabled = true;
            this.cmbAbm5grpNameItem.Location = new Point(372, 50);
            this.cmbAbm5grpNameItem.Name = "cmbAbm5grpNameItem";
            this.cmbAbm5grpNameItem.Size = new Size(160, 0x18);
            this.cmbAbm5grpNameItem.TabIndex = 7;
            // 
            // cmbEvraraAbm6Acc
            // 
            this.cmbEvraraAbm6Acc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEvraraAbm6Acc.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmbEvraraAbm6Acc.ForeColor = Color.Blue;
            this.cmbEvraraAbm6Acc.FormattingEnabled = true;
            this.cmbEvraraAbm6Acc.Location = new Point(0x67, 0x4a);
            this.cmbEvraraAbm6Acc.Name = "cmbEvraraAbm6Acc";
            this.cmbEvraraAbm6Acc.Size = new Size(160, 0x18);
            this.cmbEvraraAbm6Acc.TabIndex = 3;
            // 
            // cmbEvraraAbm5Acc
            // 
            this.cmbEvraraAbm5Acc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEvraraAbm5Acc.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmbEvraraAbm5Acc.ForeColor = Color.Blue;
            this.cmbEvraraAbm5Acc.FormattingEnabled = true;
            this.cmbEvraraAbm5Acc.Location = new Point(0x67, 0x31);
            this.cmbEvraraAbm5Acc.Name = "cmbEvraraAbm5Acc";
            this.cmbEvraraAbm5Acc.Size = new Size(160, 0x18);
            this.cmbEvraraAbm5Acc.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x114, 0x54);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x5b, 15);
            this.label2.TabIndex = 0x41;
            this.label2.Text = "ABM 6 Grp No :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x114, 0x37);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x58, 15);
            this.label3.TabIndex = 0x40;
            this.label3.Text = "ABM 5 GrpNo :";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(6, 0x50);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x5b, 15);
            this.label8.TabIndex = 0x27;
            this.label8.Text = "ABM 6 Grp No :";
            // 
            // txtword
            // 
            this.txtword.Location = new Point(0x17, 0x1e1);
            this.txtword.Multiline = true;
            this.txtword.Name = "txtword";
            this.txtword.Size = new Size(0x11a, 0x57);
            this.txtword.TabIndex = 60;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(6, 0x36);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x58, 15);
            this.label10.TabIndex = 0x21;
            this.label10.Text = "ABM 5 GrpNo :";
            // 
            // btnItemTransfer
            // 
            this.btnItemTransfer.Location = new Point(372, 0x77);
            this.btnItemTransfer.Name = "btnItemTransfer";
            this.btnItemTransfer.Size = new Size(160, 0x17);
            this.btnItemTransfer.TabIndex = 9;
            this.btnItemTransfer.Text = "Item Tranfer";
            this.btnItemTransfer.UseVisualStyleBackColor = true;
            this.btnItemTransfer.Click += new EventHandler(this.btnItemTransfer_Click);
            // 
            // btnEVRARAAccTransfer
            // 
            this.btnEVRARAAccTransfer.Location = new Point(0x67, 100);
            this.btnEVRARAAccTransfer.Name = "btnEVRARAAccTransfer";
            this.btnEVRARAAccTransfer.Size = new Size(160, 0x1b);
            this.btnEVRARAAccTransfer.TabIndex = 4;
            this.btnEVRARAAccTransfer.Text = "Account Tranfer";
            this.btnEVRARAAccTransfer.UseVisualStyleBackColor = true;
            this.btnEVRARAAccTransfer.Click += new EventHandler(this.btnEVRARAAccTransfer_Click);
            // 
            // txtAccessDbNameNew
            // 
            this.txtAccessDbNameNew.Location = new Point(0x8d, 6);
            this.txtAccessDbNameNew.Name = "txtAccessDbNameNew";
            this.txtAccessDbNameNew.Size = new Size(0xca, 0x15);
            this.txtAccessDbNameNew.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(0x18, 7);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x6c, 15);
            this.label7.TabIndex = 0x29;
            this.label7.Text = "Access DB Name :";
            // 
            // btnDatabase
            // 
            this.btnDatabase.Location = new Point(0x447, 0x167);
            this.btnDatabase.Name = "btnDatabase";
            this.btnDatabase.Size = new Size(0x16, 20);
            this.btnDatabase.TabIndex = 0x3e;
            this.btnDatabase.Text = "::\r\n";
            this.btnDatabase.UseVisualStyleBackColor = true;
            this.btnDatabase.Visible = false;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(0x40c, 0x29d);
            this.gbMain.TabIndex = 0x4b;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new Point(6, 0x272);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(0x3f6, 0x2b);
            this.pnlFooter.TabIndex = 0x5e;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnCancel.ForeColor = Color.Purple;
            this.btnCancel.Location = new Point(0x204, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x5f, 0x1d);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new Point(6, 10);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(0x3f2, 0x19);
            this.pnlHeader.TabIndex = 0x2a;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.PowderBlue;
            this.lblHeader.Font = new Font("Lucida Handwriting", 9.75f);
            this.lblHeader.ForeColor = SystemColors.ControlLightLight;
            this.lblHeader.Location = new Point(0x159, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(0x14f, 0x11);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "Transfer";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHeader.Click += new EventHandler(this.lblHeader_Click);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.tabControl1);
            this.gbWork.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.gbWork.Location = new Point(6, 0x2c);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new Size(0x3f2, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new Point(7, 14);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(0x3e8, 540);
            this.tabControl1.TabIndex = 0x5b;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.SrcAccess);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.txtAccessDbNameNew);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Location = new Point(4, 0x18);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(0x3e0, 0x200);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "ABM-5";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnAgencyInvoicereference);
            this.groupBox1.Controls.Add(this.btnAgencyVouchercher);
            this.groupBox1.Controls.Add(this.btnPurToStock);
            this.groupBox1.Controls.Add(this.textBox6);
            this.groupBox1.Controls.Add(this.btnTransferPurchaseVoucher);
            this.groupBox1.Controls.Add(this.btnTrsfrPurchaseRef);
            this.groupBox1.Location = new Point(3, 0x1c4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x3d8, 0x34);
            this.groupBox1.TabIndex = 0x58;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Access";
            // 
            // btnAgencyInvoicereference
            // 
            this.btnAgencyInvoicereference.Location = new Point(860, 10);
            this.btnAgencyInvoicereference.Name = "btnAgencyInvoicereference";
            this.btnAgencyInvoicereference.Size = new Size(0x71, 40);
            this.btnAgencyInvoicereference.TabIndex = 0x5b;
            this.btnAgencyInvoicereference.Text = "Transfer Agency Invoice reference";
            this.btnAgencyInvoicereference.UseVisualStyleBackColor = true;
            this.btnAgencyInvoicereference.Click += new EventHandler(this.btnAgencyInvoicereference_Click);
            // 
            // btnAgencyVouchercher
            // 
            this.btnAgencyVouchercher.Location = new Point(0x2f5, 9);
            this.btnAgencyVouchercher.Name = "btnAgencyVouchercher";
            this.btnAgencyVouchercher.Size = new Size(0x67, 40);
            this.btnAgencyVouchercher.TabIndex = 90;
            this.btnAgencyVouchercher.Text = "Transfer Agency Invoice Voucher";
            this.btnAgencyVouchercher.UseVisualStyleBackColor = true;
            this.btnAgencyVouchercher.Click += new EventHandler(this.btnAgencyVouchercher_Click);
            // 
            // btnPurToStock
            // 
            this.btnPurToStock.Location = new Point(0x256, 10);
            this.btnPurToStock.Name = "btnPurToStock";
            this.btnPurToStock.Size = new Size(0x7f, 40);
            this.btnPurToStock.TabIndex = 0x5d;
            this.btnPurToStock.Text = "Transfer Purchase To Stok_Master";
            this.btnPurToStock.UseVisualStyleBackColor = true;
            this.btnPurToStock.Click += new EventHandler(this.btnPurToStock_Click);
            // 
            // textBox6
            // 
            this.textBox6.Location = new Point(0x17, 0x1e1);
            this.textBox6.Multiline = true;
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Size(0x11a, 0x57);
            this.textBox6.TabIndex = 60;
            // 
            // btnTransferPurchaseVoucher
            // 
            this.btnTransferPurchaseVoucher.Location = new Point(370, 10);
            this.btnTransferPurchaseVoucher.Name = "btnTransferPurchaseVoucher";
            this.btnTransferPurchaseVoucher.Size = new Size(0x73, 40);
            this.btnTransferPurchaseVoucher.TabIndex = 0x5b;
            this.btnTransferPurchaseVoucher.Text = "Transfer Purchase\r\n Voucher";
            this.btnTransferPurchaseVoucher.UseVisualStyleBackColor = true;
            this.btnTransferPurchaseVoucher.Click += new EventHandler(this.btnPurchaseToVocuherTransfr_Click);
            // 
            // btnTrsfrPurchaseRef
            // 
            this.btnTrsfrPurchaseRef.Location = new Point(0x8a, 10);
            this.btnTrsfrPurchaseRef.Name = "btnTrsfrPurchaseRef";
            this.btnTrsfrPurchaseRef.Size = new Size(0x73, 40);
            this.btnTrsfrPurchaseRef.TabIndex = 0x59;
            this.btnTrsfrPurchaseRef.Text = "Transfer Purchase references";
            this.btnTrsfrPurchaseRef.UseVisualStyleBackColor = true;
            this.btnTrsfrPurchaseRef.Click += new EventHandler(this.btnPurchaseToReferenceTransfr_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button9);
            this.groupBox3.Controls.Add(this.btnReferencePT);
            this.groupBox3.Controls.Add(this.btnReferenceRT);
            this.groupBox3.Controls.Add(this.btnReferenceP);
            this.groupBox3.Controls.Add(this.btnreference);
            this.groupBox3.Controls.Add(this.btnPayment);
            this.groupBox3.Controls.Add(this.btnReceipt);
            this.groupBox3.Controls.Add(this.btnTDS);
            this.groupBox3.Controls.Add(this.btnJV);
            this.groupBox3.Controls.Add(this.btnDN);
            this.groupBox3.Controls.Add(this.btnCN);
            this.groupBox3.Controls.Add(this.btnContra);
            this.groupBox3.Controls.Add(this.btnIncome);
            this.groupBox3.Controls.Add(this.textBox2);
            this.groupBox3.Controls.Add(this.btnExpense);
            this.groupBox3.Location = new Point(3, 0x150);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(0x3d8, 0x74);
            this.groupBox3.TabIndex = 0x5e;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "vouchers";
            // 
            // button9
            // 
            this.button9.Location = new Point(0x2b5, 0x35);
            this.button9.Name = "button9";
            this.button9.Size = new Size(0x5f, 0x31);
            this.button9.TabIndex = 0x68;
            this.button9.Text = "Temp";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new EventHandler(this.button9_Click);
            // 
            // btnReferencePT
            // 
            this.btnReferencePT.Location = new Point(880, 0x53);
            this.btnReferencePT.Name = "btnReferencePT";
            this.btnReferencePT.Size = new Size(0x57, 0x1b);
            this.btnReferencePT.TabIndex = 0x69;
            this.btnReferencePT.Text = "referenceT";
            this.btnReferencePT.UseVisualStyleBackColor = true;
            this.btnReferencePT.Click += new EventHandler(this.btnReferencePT_Click);
            // 
            // btnReferenceRT
            // 
            this.btnReferenceRT.Location = new Point(0x31a, 0x53);
            this.btnReferenceRT.Name = "btnReferenceRT";
            this.btnReferenceRT.Size = new Size(0x57, 0x1b);
            this.btnReferenceRT.TabIndex = 0x68;
            this.btnReferenceRT.Text = "referenceT";
            this.btnReferenceRT.UseVisualStyleBackColor = true;
            this.btnReferenceRT.Click += new EventHandler(this.btnReferenceRT_Click);
            // 
            // btnReferenceP
            // 
            this.btnReferenceP.Location = new Point(880, 50);
            this.btnReferenceP.Name = "btnReferenceP";
            this.btnReferenceP.Size = new Size(0x57, 0x1b);
            this.btnReferenceP.TabIndex = 0x67;
            this.btnReferenceP.Text = "referenceP";
            this.btnReferenceP.UseVisualStyleBackColor = true;
            this.btnReferenceP.Click += new EventHandler(this.btnReferenceP_Click);
            // 
            // btnreference
            // 
            this.btnreference.Location = new Point(0x31a, 50);
            this.btnreference.Name = "btnreference";
            this.btnreference.Size = new Size(0x57, 0x1b);
            this.btnreference.TabIndex = 0x66;
            this.btnreference.Text = "referenceR";
            this.btnreference.UseVisualStyleBackColor = true;
            this.btnreference.Click += new EventHandler(this.btnreference_Click);
            // 
            // btnPayment
            // 
            this.btnPayment.Location = new Point(880, 20);
            this.btnPayment.Name = "btnPayment";
            this.btnPayment.Size = new Size(0x57, 0x1b);
            this.btnPayment.TabIndex = 0x65;
            this.btnPayment.Text = "Payment";
            this.btnPayment.UseVisualStyleBackColor = true;
            this.btnPayment.Click += new EventHandler(this.BtnPaymentTr_Click);
            // 
            // btnReceipt
            // 
            this.btnReceipt.Location = new Point(0x31a, 20);
            this.btnReceipt.Name = "btnReceipt";
            this.btnReceipt.Size = new Size(0x57, 0x1b);
            this.btnReceipt.TabIndex = 100;
            this.btnReceipt.Text = "Receipt";
            this.btnReceipt.UseVisualStyleBackColor = true;
            this.btnReceipt.Click += new EventHandler(this.btnReceipt_Click);
            // 
            // btnTDS
            // 
            this.btnTDS.Location = new Point(0x2bd, 0x14);
            this.btnTDS.Name = "btnTDS";
            this.btnTDS.Size = new Size(0x57, 0x1b);
            this.btnTDS.TabIndex = 0x5f;
            this.btnTDS.Text = "TDS";
            this.btnTDS.UseVisualStyleBackColor = true;
            this.btnTDS.Click += new EventHandler(this.btnTDS_Click);
            // 
            // btnJV
            // 
            this.btnJV.Location = new Point(0x265, 20);
            this.btnJV.Name = "btnJV";
            this.btnJV.Size = new Size(0x57, 0x1b);
            this.btnJV.TabIndex = 0x5e;
            this.btnJV.Text = "Journal";
            this.btnJV.UseVisualStyleBackColor = true;
            this.btnJV.Click += new EventHandler(this.btnJV_Click);
            // 
            // btnDN
            // 
            this.btnDN.Location = new Point(0x20d, 20);
            this.btnDN.Name = "btnDN";
            this.btnDN.Size = new Size(0x57, 0x1b);
            this.btnDN.TabIndex = 0x5d;
            this.btnDN.Text = "Debit Note";
            this.btnDN.UseVisualStyleBackColor = true;
            this.btnDN.Click += new EventHandler(this.btnDN_Click);
            // 
            // btnCN
            // 
            this.btnCN.Location = new Point(0x1b5, 20);
            this.btnCN.Name = "btnCN";
            this.btnCN.Size = new Size(0x57, 0x1b);
            this.btnCN.TabIndex = 0x5c;
            this.btnCN.Text = "Credit Note";
            this.btnCN.UseVisualStyleBackColor = true;
            this.btnCN.Click += new EventHandler(this.btnCN_Click);
            // 
            // btnContra
            // 
            this.btnContra.Location = new Point(0x15d, 20);
            this.btnContra.Name = "btnContra";
            this.btnContra.Size = new Size(0x57, 0x1b);
            this.btnContra.TabIndex = 0x5b;
            this.btnContra.Text = "Contra";
            this.btnContra.UseVisualStyleBackColor = true;
            this.btnContra.Click += new EventHandler(this.btnContra_Click);
            // 
            // btnIncome
            // 
            this.btnIncome.Location = new Point(0x105, 20);
            this.btnIncome.Name = "btnIncome";
            this.btnIncome.Size = new Size(0x57, 0x1b);
            this.btnIncome.TabIndex = 90;
            this.btnIncome.Text = "Income";
            this.btnIncome.UseVisualStyleBackColor = true;
            this.btnIncome.Click += new EventHandler(this.btnIncome_Click);
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(0x17, 0x1e1);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(0x11a, 0x57);
            this.textBox2.TabIndex = 60;
            // 
            // btnExpense
            // 
            this.btnExpense.Location = new Point(0xad, 20);
            this.btnExpense.Name = "btnExpense";
            this.btnExpense.Size = new Size(0x57, 0x1b);
            this.btnExpense.TabIndex = 0x59;
            this.btnExpense.Text = "Expense";
            this.btnExpense.UseVisualStyleBackColor = true;
            this.btnExpense.Click += new EventHandler(this.btnExpense_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button18);
            this.tabPage2.Controls.Add(this.button17);
            this.tabPage2.Controls.Add(this.button16);
            this.tabPage2.Controls.Add(this.button15);
            this.tabPage2.Controls.Add(this.txtExcelInvoiceFilePath);
            this.tabPage2.Controls.Add(this.button14);
            this.tabPage2.Controls.Add(this.txtExcelAccountFilePath);
            this.tabPage2.Controls.Add(this.button13);
            this.tabPage2.Controls.Add(this.button12);
            this.tabPage2.Controls.Add(this.cmbAccgrp6);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.button11);
            this.tabPage2.Location = new Point(4, 0x18);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(0x3e0, 0x200);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Client";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button18
            // 
            this.button18.Location = new Point(0x138, 0x1aa);
            this.button18.Name = "button18";
            this.button18.Size = new Size(160, 0x25);
            this.button18.TabIndex = 50;
            this.button18.Text = "6_Temp";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new EventHandler(this.button18_Click);
            // 
            // button17
            // 
            this.button17.Location = new Point(0x92, 0x1aa);
            this.button17.Name = "button17";
            this.button17.Size = new Size(160, 0x25);
            this.button17.TabIndex = 0x31;
            this.button17.Text = "5_Solmefen";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new EventHandler(this.button17_Click);
            // 
            // button16
            // 
            this.button16.Location = new Point(0x129, 0x47);
            this.button16.Name = "button16";
            this.button16.Size = new Size(160, 0x25);
            this.button16.TabIndex = 0x30;
            this.button16.Text = "1_Agent Transfer";
            this.button16.UseVisualStyleBackColor = true;
            this.button16.Click += new EventHandler(this.button16_Click);
            // 
            // button15
            // 
            this.button15.Location = new Point(0x34, 0x15c);
            this.button15.Name = "button15";
            this.button15.Size = new Size(199, 0x1d);
            this.button15.TabIndex = 0x2f;
            this.button15.Text = "Select File For Invoice";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new EventHandler(this.button15_Click);
            // 
            // txtExcelInvoiceFilePath
            // 
            this.txtExcelInvoiceFilePath.Location = new Point(0x101, 0x160);
            this.txtExcelInvoiceFilePath.Name = "txtExcelInvoiceFilePath";
            this.txtExcelInvoiceFilePath.ReadOnly = true;
            this.txtExcelInvoiceFilePath.Size = new Size(0x120, 0x15);
            this.txtExcelInvoiceFilePath.TabIndex = 0x2e;
            this.txtExcelInvoiceFilePath.Text = "With Extension";
            // 
            // button14
            // 
            this.button14.Location = new Point(0x2b, 0x12);
            this.button14.Name = "button14";
            this.button14.Size = new Size(199, 0x1d);
            this.button14.TabIndex = 0x2d;
            this.button14.Text = "Select File For Account";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new EventHandler(this.button14_Click);
            // 
            // txtExcelAccountFilePath
            // 
            this.txtExcelAccountFilePath.Location = new Point(0xf8, 0x16);
            this.txtExcelAccountFilePath.Name = "txtExcelAccountFilePath";
            this.txtExcelAccountFilePath.ReadOnly = true;
            this.txtExcelAccountFilePath.Size = new Size(0x120, 0x15);
            this.txtExcelAccountFilePath.TabIndex = 0x2c;
            this.txtExcelAccountFilePath.Text = "With Extension";
            // 
            // button13
            // 
            this.button13.Location = new Point(0x92, 0x17f);
            this.button13.Name = "button13";
            this.button13.Size = new Size(160, 0x25);
            this.button13.TabIndex = 0x2b;
            this.button13.Text = "4_Invoice";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new EventHandler(this.button13_Click);
            // 
            // button12
            // 
            this.button12.Location = new Point(0x71, 0x90);
            this.button12.Name = "button12";
            this.button12.Size = new Size(160, 0x25);
            this.button12.TabIndex = 0x2a;
            this.button12.Text = "3_Solmefen";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new EventHandler(this.button12_Click);
            // 
            // cmbAccgrp6
            // 
            this.cmbAccgrp6.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAccgrp6.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmbAccgrp6.ForeColor = Color.Blue;
            this.cmbAccgrp6.FormattingEnabled = true;
            this.cmbAccgrp6.Location = new Point(0x71, 0x47);
            this.cmbAccgrp6.Name = "cmbAccgrp6";
            this.cmbAccgrp6.Size = new Size(160, 0x18);
            this.cmbAccgrp6.TabIndex = 40;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(0x10, 0x4b);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x5b, 15);
            this.label12.TabIndex = 0x29;
            this.label12.Text = "ABM 6 Grp No :";
            // 
            // button11
            // 
            this.button11.Location = new Point(0x71, 0x65);
            this.button11.Name = "button11";
            this.button11.Size = new Size(160, 0x25);
            this.button11.TabIndex = 5;
            this.button11.Text = "2_Account Tranfer";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new EventHandler(this.button11_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox4);
            this.tabPage3.Location = new Point(4, 0x18);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(0x3e0, 0x200);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "ABM5 TO ABM6";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Click += new EventHandler(this.tabPage3_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnpurchaseTra);
            this.groupBox4.Controls.Add(this.btninvoiceTra);
            this.groupBox4.Controls.Add(this.button23);
            this.groupBox4.Controls.Add(this.btnGStInvoice);
            this.groupBox4.Location = new Point(3, 14);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(0x1ec, 0x143);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "GST Bill Transfer";
            // 
            // btnpurchaseTra
            // 
            this.btnpurchaseTra.Location = new Point(0x88, 120);
            this.btnpurchaseTra.Name = "btnpurchaseTra";
            this.btnpurchaseTra.Size = new Size(0x5f, 0x18);
            this.btnpurchaseTra.TabIndex = 0x62;
            this.btnpurchaseTra.Text = "Purchase Tranfer";
            this.btnpurchaseTra.UseVisualStyleBackColor = true;
            this.btnpurchaseTra.Click += new EventHandler(this.btnpurchaseTra_Click);
            // 
            // btninvoiceTra
            // 
            this.btninvoiceTra.Location = new Point(0x88, 90);
            this.btninvoiceTra.Name = "btninvoiceTra";
            this.btninvoiceTra.Size = new Size(0x5f, 0x18);
            this.btninvoiceTra.TabIndex = 0x61;
            this.btninvoiceTra.Text = "Invoice Tranfer";
            this.btninvoiceTra.UseVisualStyleBackColor = true;
            this.btninvoiceTra.Click += new EventHandler(this.btninvoiceTra_Click);
            // 
            // button23
            // 
            this.button23.Location = new Point(0x23, 120);
            this.button23.Name = "button23";
            this.button23.Size = new Size(0x5f, 0x18);
            this.button23.TabIndex = 0x60;
            this.button23.Text = "GST Purchase Tranfer";
            this.button23.UseVisualStyleBackColor = true;
            this.button23.Click += new EventHandler(this.button23_Click);
            // 
            // btnGStInvoice
            // 
            this.btnGStInvoice.Location = new Point(0x23, 90);
            this.btnGStInvoice.Name = "btnGStInvoice";
            this.btnGStInvoice.Size = new Size(0x5f, 0x18);
            this.btnGStInvoice.TabIndex = 0x45;
            this.btnGStInvoice.Text = "GST Invoice Tranfer";
            this.btnGStInvoice.UseVisualStyleBackColor = true;
            this.btnGStInvoice.Click += new EventHandler(this.btnGStInvoice_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.button29);
            this.tabPage4.Controls.Add(this.label11);
            this.tabPage4.Controls.Add(this.cmbYear);
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Controls.Add(this.cmbMaterCmp);
            this.tabPage4.Controls.Add(this.button28);
            this.tabPage4.Controls.Add(this.button27);
            this.tabPage4.Controls.Add(this.label4);
            this.tabPage4.Controls.Add(this.button26);
            this.tabPage4.Location = new Point(4, 0x18);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new Size(0x3e0, 0x200);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "One Company To Another Company";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // button29
            // 
            this.button29.Location = new Point(0xd4, 0x120);
            this.button29.Name = "button29";
            this.button29.Size = new Size(220, 0x1c);
            this.button29.TabIndex = 0x4f;
            this.button29.Text = "3.Opening Transfer";
            this.button29.UseVisualStyleBackColor = true;
            this.button29.Click += new EventHandler(this.button29_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label11.Location = new Point(0x7e, 140);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x31, 0x10);
            this.label11.TabIndex = 0x4e;
            this.label11.Text = "Year :";
            // 
            // cmbYear
            // 
            this.cmbYear.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbYear.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmbYear.ForeColor = Color.Black;
            this.cmbYear.FormattingEnabled = true;
            this.cmbYear.Location = new Point(0xb5, 0x8b);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new Size(0x133, 0x15);
            this.cmbYear.TabIndex = 0x4d;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label5.Location = new Point(14, 0x70);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0xa1, 0x10);
            this.label5.TabIndex = 0x4c;
            this.label5.Text = "From Company Name:";
            // 
            // cmbMaterCmp
            // 
            this.cmbMaterCmp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMaterCmp.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.cmbMaterCmp.ForeColor = Color.Black;
            this.cmbMaterCmp.FormattingEnabled = true;
            this.cmbMaterCmp.Location = new Point(0xb5, 0x70);
            this.cmbMaterCmp.Name = "cmbMaterCmp";
            this.cmbMaterCmp.Size = new Size(0x133, 0x15);
            this.cmbMaterCmp.TabIndex = 0x4b;
            this.cmbMaterCmp.SelectedIndexChanged += new EventHandler(this.cmbMaterCmp_SelectedIndexChanged);
            // 
            // button28
            // 
            this.button28.Location = new Point(0xd4, 0xfd);
            this.button28.Name = "button28";
            this.button28.Size = new Size(220, 0x1d);
            this.button28.TabIndex = 0x4a;
            this.button28.Text = "2.Transfer Purchase Bill";
            this.button28.UseVisualStyleBackColor = true;
            this.button28.Click += new EventHandler(this.button28_Click_1);
            // 
            // button27
            // 
            this.button27.Location = new Point(0x4f, 0x1c3);
            this.button27.Name = "button27";
            this.button27.Size = new Size(220, 0x18);
            this.button27.TabIndex = 0x49;
            this.button27.Text = "Export CSV - Receipt";
            this.button27.UseVisualStyleBackColor = true;
            this.button27.Visible = false;
            this.button27.Click += new EventHandler(this.button27_Click_1);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(14, 0x54);
            this.label4.Name = "label4";
            this.label4.Size = new Size(10, 15);
            this.label4.TabIndex = 0x48;
            this.label4.Text = " ";
            // 
            // button26
            // 
            this.button26.Location = new Point(0xd4, 0xda);
            this.button26.Name = "button26";
            this.button26.Size = new Size(220, 0x1d);
            this.button26.TabIndex = 70;
            this.button26.Text = "1.Transfer Invoice Bill";
            this.button26.UseVisualStyleBackColor = true;
            this.button26.Click += new EventHandler(this.button26_Click);
            // 
            // button30
            // 
            this.button30.Location = new Point(0x81, 0xbc);
            this.button30.Name = "button30";
            this.button30.Size = new Size(0x88, 0x1f);
            this.button30.TabIndex = 0x4c;
            this.button30.Text = "Account Update";
            this.button30.UseVisualStyleBackColor = true;
            this.button30.Click += new EventHandler(this.button30_Click);
            // 
            // frmZTesting2
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(0x410, 0x2a0);
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.btnDatabase);
            base.KeyPreview = true;
            this.Name = "frmZTesting2";
            this.Text = "frmZTesting2";
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.frmZTesting2_Load);
            base.Activated += new EventHandler(this.frmZTesting2_Activated);
            base.KeyDown += new KeyEventHandler(this.frmZTesting2_KeyDown);
            this.SrcAccess.ResumeLayout(false);
            this.SrcAccess.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
