namespace ABM_6.Forms.Invoice
{
    partial class frmListInvoiceVALVIVEL
    {
        private void InitializeComponent()
        {
            this.label6 = new System.Windows.Forms.Label();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnFilter = new System.Windows.Forms.Button();
            this.cmbItemGrp = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.btnInvoiceList1 = new System.Windows.Forms.Button();
            this.btnInvoiceList = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnPackingSlip = new System.Windows.Forms.Button();
            this.btnTransport = new System.Windows.Forms.Button();
            this.lblInvoiceType = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnPrint1 = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnsalesRegister = new System.Windows.Forms.Button();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.btnDueList = new System.Windows.Forms.Button();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.btnAgenDuelist = new System.Windows.Forms.Button();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.chkwithRate = new System.Windows.Forms.CheckBox();
            this.btnChalln = new System.Windows.Forms.Button();
            this.btnInvoiceNew = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.cmbInvoiceType = new System.Windows.Forms.ComboBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnSendSMS = new System.Windows.Forms.Button();
            this.txtPaymentDays = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnSMSSeviceNew = new System.Windows.Forms.Button();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.cmbsendSMS = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.btnRCVD = new System.Windows.Forms.Button();
            this.btnUpdateLRNo = new System.Windows.Forms.Button();
            this.cmbyesno = new System.Windows.Forms.ComboBox();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.BtnUpAComm = new System.Windows.Forms.Button();
            this.txtAgnetCommPer = new System.Windows.Forms.TextBox();
            this.btnGenerateComm = new System.Windows.Forms.Button();
            this.rdgeneomm = new System.Windows.Forms.RadioButton();
            this.rdwogeneomm = new System.Windows.Forms.RadioButton();
            this.rdall = new System.Windows.Forms.RadioButton();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.alstagent = new ObbeNix.ObbeNixGrid();
            this.chkWithAddress = new System.Windows.Forms.CheckBox();
            this.alstAgentBill = new ObbeNix.ObbeNixGrid();
            this.label15 = new System.Windows.Forms.Label();
            this.btnUpdateBill = new System.Windows.Forms.Button();
            this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // amPeriod
            // 
            this.amPeriod.Location = new System.Drawing.Point(10, 340);
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.Name = "amPeriod";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(10, 10);
            this.label6.Size = new System.Drawing.Size(130, 24);
            this.label6.Name = "label6";
            this.label6.Text = "&1";
            this.label6.TabIndex = 0;
            // 
            // cmbFilter
            // 
            this.cmbFilter.Location = new System.Drawing.Point(150, 10);
            this.cmbFilter.Size = new System.Drawing.Size(130, 24);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.TabIndex = 1;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(290, 10);
            this.pnlFooter.Size = new System.Drawing.Size(130, 24);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.TabIndex = 2;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(430, 10);
            this.btnFilter.Size = new System.Drawing.Size(130, 24);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Text = "&Filter";
            this.btnFilter.TabIndex = 3;
            // 
            // cmbItemGrp
            // 
            this.cmbItemGrp.Location = new System.Drawing.Point(570, 10);
            this.cmbItemGrp.Size = new System.Drawing.Size(130, 24);
            this.cmbItemGrp.Name = "cmbItemGrp";
            this.cmbItemGrp.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(710, 10);
            this.label1.Size = new System.Drawing.Size(130, 24);
            this.label1.Name = "label1";
            this.label1.Text = "ChallanNo";
            this.label1.TabIndex = 5;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Location = new System.Drawing.Point(850, 10);
            this.pnlHeader.Size = new System.Drawing.Size(130, 24);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.TabIndex = 6;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(10, 40);
            this.lblHeader.Size = new System.Drawing.Size(130, 24);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "LIST INVOICE VALVIVEL";
            this.lblHeader.TabIndex = 7;
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(150, 40);
            this.gbWork.Size = new System.Drawing.Size(130, 24);
            this.gbWork.Name = "gbWork";
            this.gbWork.TabIndex = 8;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 400);
            this.dataGridView1.Size = new System.Drawing.Size(900, 200);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 9;
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(290, 40);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            this.gbMain.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(430, 40);
            this.label3.Size = new System.Drawing.Size(130, 24);
            this.label3.Name = "label3";
            this.label3.Text = "&2 Inv No:";
            this.label3.TabIndex = 11;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(570, 40);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.TabIndex = 12;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(710, 40);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.TabIndex = 13;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(850, 40);
            this.label11.Size = new System.Drawing.Size(130, 24);
            this.label11.Name = "label11";
            this.label11.Text = "&5Tran :";
            this.label11.TabIndex = 14;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 70);
            this.label9.Size = new System.Drawing.Size(130, 24);
            this.label9.Name = "label9";
            this.label9.Text = "To :";
            this.label9.TabIndex = 15;
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(150, 70);
            this.txtAmountTo.Size = new System.Drawing.Size(130, 24);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(290, 70);
            this.label8.Size = new System.Drawing.Size(130, 24);
            this.label8.Name = "label8";
            this.label8.Text = "&7 Amt From :";
            this.label8.TabIndex = 17;
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(430, 70);
            this.txtAmountFrom.Size = new System.Drawing.Size(130, 24);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.TabIndex = 18;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(570, 70);
            this.label4.Size = new System.Drawing.Size(130, 24);
            this.label4.Name = "label4";
            this.label4.Text = "&3 LR No:";
            this.label4.TabIndex = 19;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(710, 70);
            this.txtLrNo.Size = new System.Drawing.Size(130, 24);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.TabIndex = 20;
            // 
            // btnInvoiceList1
            // 
            this.btnInvoiceList1.Location = new System.Drawing.Point(850, 70);
            this.btnInvoiceList1.Size = new System.Drawing.Size(130, 24);
            this.btnInvoiceList1.Name = "btnInvoiceList1";
            this.btnInvoiceList1.Text = "&InvoiceList";
            this.btnInvoiceList1.TabIndex = 21;
            // 
            // btnInvoiceList
            // 
            this.btnInvoiceList.Location = new System.Drawing.Point(10, 100);
            this.btnInvoiceList.Size = new System.Drawing.Size(130, 24);
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Text = "&InvoiceList";
            this.btnInvoiceList.TabIndex = 22;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(150, 100);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.TabIndex = 23;
            // 
            // btnPackingSlip
            // 
            this.btnPackingSlip.Location = new System.Drawing.Point(290, 100);
            this.btnPackingSlip.Size = new System.Drawing.Size(130, 24);
            this.btnPackingSlip.Name = "btnPackingSlip";
            this.btnPackingSlip.Text = "Packing\r\nSlip";
            this.btnPackingSlip.TabIndex = 24;
            // 
            // btnTransport
            // 
            this.btnTransport.Location = new System.Drawing.Point(430, 100);
            this.btnTransport.Size = new System.Drawing.Size(130, 24);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Text = "&Transport";
            this.btnTransport.TabIndex = 25;
            // 
            // lblInvoiceType
            // 
            this.lblInvoiceType.Location = new System.Drawing.Point(570, 100);
            this.lblInvoiceType.Size = new System.Drawing.Size(130, 24);
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Text = "Invoice Type";
            this.lblInvoiceType.TabIndex = 26;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(710, 100);
            this.btnCancel.Size = new System.Drawing.Size(130, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.TabIndex = 27;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(850, 100);
            this.btnEdit.Size = new System.Drawing.Size(130, 24);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Text = "&Edit";
            this.btnEdit.TabIndex = 28;
            // 
            // btnPrint1
            // 
            this.btnPrint1.Location = new System.Drawing.Point(10, 130);
            this.btnPrint1.Size = new System.Drawing.Size(130, 24);
            this.btnPrint1.Name = "btnPrint1";
            this.btnPrint1.Text = "&Print";
            this.btnPrint1.TabIndex = 29;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(150, 130);
            this.btnDelete.Size = new System.Drawing.Size(130, 24);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "&Delete";
            this.btnDelete.TabIndex = 30;
            // 
            // btnsalesRegister
            // 
            this.btnsalesRegister.Location = new System.Drawing.Point(290, 130);
            this.btnsalesRegister.Size = new System.Drawing.Size(130, 24);
            this.btnsalesRegister.Name = "btnsalesRegister";
            this.btnsalesRegister.Text = "Sales Reg.";
            this.btnsalesRegister.TabIndex = 31;
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Location = new System.Drawing.Point(430, 130);
            this.cmbCashCredit.Size = new System.Drawing.Size(130, 24);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.TabIndex = 32;
            // 
            // btnDueList
            // 
            this.btnDueList.Location = new System.Drawing.Point(570, 130);
            this.btnDueList.Size = new System.Drawing.Size(130, 24);
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Text = "&Cust Due List";
            this.btnDueList.TabIndex = 33;
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.Location = new System.Drawing.Point(710, 130);
            this.cmbPaidType.Size = new System.Drawing.Size(130, 24);
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.TabIndex = 34;
            // 
            // btnAgenDuelist
            // 
            this.btnAgenDuelist.Location = new System.Drawing.Point(850, 130);
            this.btnAgenDuelist.Size = new System.Drawing.Size(130, 24);
            this.btnAgenDuelist.Name = "btnAgenDuelist";
            this.btnAgenDuelist.Text = "&Agent Due List";
            this.btnAgenDuelist.TabIndex = 35;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(10, 160);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            this.txtCity.TabIndex = 36;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(150, 160);
            this.label14.Size = new System.Drawing.Size(130, 24);
            this.label14.Name = "label14";
            this.label14.Text = "Invoice Type";
            this.label14.TabIndex = 37;
            // 
            // chkwithRate
            // 
            this.chkwithRate.Location = new System.Drawing.Point(290, 160);
            this.chkwithRate.Size = new System.Drawing.Size(130, 24);
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Text = "With  &Rate";
            this.chkwithRate.TabIndex = 38;
            // 
            // btnChalln
            // 
            this.btnChalln.Location = new System.Drawing.Point(430, 160);
            this.btnChalln.Size = new System.Drawing.Size(130, 24);
            this.btnChalln.Name = "btnChalln";
            this.btnChalln.Text = "Delivery\r\nC&hallan\r\n";
            this.btnChalln.TabIndex = 39;
            // 
            // btnInvoiceNew
            // 
            this.btnInvoiceNew.Location = new System.Drawing.Point(570, 160);
            this.btnInvoiceNew.Size = new System.Drawing.Size(130, 24);
            this.btnInvoiceNew.Name = "btnInvoiceNew";
            this.btnInvoiceNew.Text = "&Invoice";
            this.btnInvoiceNew.TabIndex = 40;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(710, 160);
            this.btnPrint.Size = new System.Drawing.Size(130, 24);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Text = "&Print";
            this.btnPrint.TabIndex = 41;
            // 
            // cmbInvoiceType
            // 
            this.cmbInvoiceType.Location = new System.Drawing.Point(850, 160);
            this.cmbInvoiceType.Size = new System.Drawing.Size(130, 24);
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.TabIndex = 42;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.Location = new System.Drawing.Point(10, 190);
            this.cmbPrintList.Size = new System.Drawing.Size(130, 24);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.TabIndex = 43;
            // 
            // btnSendSMS
            // 
            this.btnSendSMS.Location = new System.Drawing.Point(150, 190);
            this.btnSendSMS.Size = new System.Drawing.Size(130, 24);
            this.btnSendSMS.Name = "btnSendSMS";
            this.btnSendSMS.Text = "Send SMS";
            this.btnSendSMS.TabIndex = 44;
            // 
            // txtPaymentDays
            // 
            this.txtPaymentDays.Location = new System.Drawing.Point(290, 190);
            this.txtPaymentDays.Size = new System.Drawing.Size(130, 24);
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.TabIndex = 45;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(430, 190);
            this.label5.Size = new System.Drawing.Size(130, 24);
            this.label5.Name = "label5";
            this.label5.Text = "Jobwork   A/c :";
            this.label5.TabIndex = 46;
            // 
            // cmbsales
            // 
            this.cmbsales.Location = new System.Drawing.Point(570, 190);
            this.cmbsales.Size = new System.Drawing.Size(130, 24);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.TabIndex = 47;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(710, 190);
            this.label7.Size = new System.Drawing.Size(130, 24);
            this.label7.Name = "label7";
            this.label7.Text = "&A/c";
            this.label7.TabIndex = 48;
            // 
            // btnSMSSeviceNew
            // 
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(850, 190);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(130, 24);
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Text = "&SMS";
            this.btnSMSSeviceNew.TabIndex = 49;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.Location = new System.Drawing.Point(10, 220);
            this.chkSelectAll.Size = new System.Drawing.Size(130, 24);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.TabIndex = 50;
            // 
            // cmbsendSMS
            // 
            this.cmbsendSMS.Location = new System.Drawing.Point(150, 220);
            this.cmbsendSMS.Size = new System.Drawing.Size(130, 24);
            this.cmbsendSMS.Name = "cmbsendSMS";
            this.cmbsendSMS.TabIndex = 51;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(290, 220);
            this.label10.Size = new System.Drawing.Size(130, 24);
            this.label10.Name = "label10";
            this.label10.Text = "&0";
            this.label10.TabIndex = 52;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(430, 220);
            this.label12.Size = new System.Drawing.Size(130, 24);
            this.label12.Name = "label12";
            this.label12.Text = "&1";
            this.label12.TabIndex = 53;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(570, 220);
            this.label13.Size = new System.Drawing.Size(130, 24);
            this.label13.Name = "label13";
            this.label13.Text = "Comm";
            this.label13.TabIndex = 54;
            // 
            // btnRCVD
            // 
            this.btnRCVD.Location = new System.Drawing.Point(710, 220);
            this.btnRCVD.Size = new System.Drawing.Size(130, 24);
            this.btnRCVD.Name = "btnRCVD";
            this.btnRCVD.Text = "&Rcvd";
            this.btnRCVD.TabIndex = 55;
            // 
            // btnUpdateLRNo
            // 
            this.btnUpdateLRNo.Location = new System.Drawing.Point(850, 220);
            this.btnUpdateLRNo.Size = new System.Drawing.Size(130, 24);
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Text = "&L R No";
            this.btnUpdateLRNo.TabIndex = 56;
            // 
            // cmbyesno
            // 
            this.cmbyesno.Location = new System.Drawing.Point(10, 250);
            this.cmbyesno.Size = new System.Drawing.Size(130, 24);
            this.cmbyesno.Name = "cmbyesno";
            this.cmbyesno.TabIndex = 57;
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Location = new System.Drawing.Point(150, 250);
            this.dtpDueDate.Size = new System.Drawing.Size(130, 24);
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.TabIndex = 58;
            // 
            // BtnUpAComm
            // 
            this.BtnUpAComm.Location = new System.Drawing.Point(290, 250);
            this.BtnUpAComm.Size = new System.Drawing.Size(130, 24);
            this.BtnUpAComm.Name = "BtnUpAComm";
            this.BtnUpAComm.Text = "&U.Comm";
            this.BtnUpAComm.TabIndex = 59;
            // 
            // txtAgnetCommPer
            // 
            this.txtAgnetCommPer.Location = new System.Drawing.Point(430, 250);
            this.txtAgnetCommPer.Size = new System.Drawing.Size(130, 24);
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            this.txtAgnetCommPer.TabIndex = 60;
            // 
            // btnGenerateComm
            // 
            this.btnGenerateComm.Location = new System.Drawing.Point(570, 250);
            this.btnGenerateComm.Size = new System.Drawing.Size(130, 24);
            this.btnGenerateComm.Name = "btnGenerateComm";
            this.btnGenerateComm.Text = "&A.Comm";
            this.btnGenerateComm.TabIndex = 61;
            // 
            // rdgeneomm
            // 
            this.rdgeneomm.Location = new System.Drawing.Point(710, 250);
            this.rdgeneomm.Size = new System.Drawing.Size(130, 24);
            this.rdgeneomm.Name = "rdgeneomm";
            this.rdgeneomm.Text = "Generated Comm";
            this.rdgeneomm.TabIndex = 62;
            // 
            // rdwogeneomm
            // 
            this.rdwogeneomm.Location = new System.Drawing.Point(850, 250);
            this.rdwogeneomm.Size = new System.Drawing.Size(130, 24);
            this.rdwogeneomm.Name = "rdwogeneomm";
            this.rdwogeneomm.Text = "WithOut GenComm";
            this.rdwogeneomm.TabIndex = 63;
            // 
            // rdall
            // 
            this.rdall.Location = new System.Drawing.Point(10, 280);
            this.rdall.Size = new System.Drawing.Size(130, 24);
            this.rdall.Name = "rdall";
            this.rdall.Text = "&ALL";
            this.rdall.TabIndex = 64;
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(150, 280);
            this.txtSerch.Size = new System.Drawing.Size(130, 24);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.TabIndex = 65;
            // 
            // gbWork1
            // 
            this.gbWork1.Location = new System.Drawing.Point(290, 280);
            this.gbWork1.Size = new System.Drawing.Size(130, 24);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.TabIndex = 66;
            // 
            // CmbUser
            // 
            this.CmbUser.Location = new System.Drawing.Point(430, 280);
            this.CmbUser.Size = new System.Drawing.Size(130, 24);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.TabIndex = 67;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(570, 280);
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.Name = "label2";
            this.label2.Text = "&0";
            this.label2.TabIndex = 68;
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.Location = new System.Drawing.Point(710, 280);
            this.chkshowLastyer.Size = new System.Drawing.Size(130, 24);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Text = "LastYear Record";
            this.chkshowLastyer.TabIndex = 69;
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new System.Drawing.Point(850, 280);
            this.alstFilter.Size = new System.Drawing.Size(130, 24);
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.TabIndex = 70;
            // 
            // alstagent
            // 
            this.alstagent.Location = new System.Drawing.Point(10, 310);
            this.alstagent.Size = new System.Drawing.Size(130, 24);
            this.alstagent.Name = "alstagent";
            this.alstagent.TabIndex = 71;
            // 
            // chkWithAddress
            // 
            this.chkWithAddress.Location = new System.Drawing.Point(150, 310);
            this.chkWithAddress.Size = new System.Drawing.Size(130, 24);
            this.chkWithAddress.Name = "chkWithAddress";
            this.chkWithAddress.Text = "With Address";
            this.chkWithAddress.TabIndex = 72;
            // 
            // alstAgentBill
            // 
            this.alstAgentBill.Location = new System.Drawing.Point(290, 310);
            this.alstAgentBill.Size = new System.Drawing.Size(130, 24);
            this.alstAgentBill.Name = "alstAgentBill";
            this.alstAgentBill.TabIndex = 73;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(430, 310);
            this.label15.Size = new System.Drawing.Size(130, 24);
            this.label15.Name = "label15";
            this.label15.Text = "Sales : ";
            this.label15.TabIndex = 74;
            // 
            // btnUpdateBill
            // 
            this.btnUpdateBill.Location = new System.Drawing.Point(570, 310);
            this.btnUpdateBill.Size = new System.Drawing.Size(130, 24);
            this.btnUpdateBill.Name = "btnUpdateBill";
            this.btnUpdateBill.Text = "Update Bill";
            this.btnUpdateBill.TabIndex = 75;
            // 
            // chkWithPymtDays
            // 
            this.chkWithPymtDays.Location = new System.Drawing.Point(710, 310);
            this.chkWithPymtDays.Size = new System.Drawing.Size(130, 24);
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Text = "With PymtDays";
            this.chkWithPymtDays.TabIndex = 76;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(850, 310);
            this.groupBox1.Size = new System.Drawing.Size(130, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 77;
            this.btnEdit.Click += this.btnEdit_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            this.btnDelete.Click += this.btnDelete_Click;
            this.dataGridView1.CellClick += this.dataGridView1_CellClick;
            this.btnTransport.Click += this.btnTransport_Click;
            this.btnFilter.Click += this.btnFilter_Click;
            this.cmbFilter.SelectedIndexChanged += this.cmbFilter_SelectedIndexChanged;
            this.alstFilter.ShowList += this.alstFilter_ShowList;
            this.alstFilter.SelIndexChanged += this.alstFilter_SelIndexChanged;
            this.alstFilter.Load += this.alstFilter_Load;
            this.btnPackingSlip.Click += this.btnPackingSlip_Click;
            this.btnChalln.Click += this.btnChalln_Click;
            this.txtInvoiceNo.TextChanged += this.txtInvoiceNo_TextChanged;
            this.txtInvoiceNo.Leave += this.txtInvoiceNo_Leave;
            this.chkSelectAll.Click += this.chkSelectAll_Click;
            this.btnUpdateLRNo.Click += this.btnUpdateLRNo_Click;
            this.alstFilter.KeyPress += this.alstFilter_KeyPress;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.KeyPress += this.frmListInvoiceVALVIVEL_KeyPress;
            this.btnInvoiceList.Click += this.btnInvoiceList_Click;
            this.btnInvoiceList1.Click += this.btnInvoiceList1_Click;
            this.btnsalesRegister.Click += this.btnsalesRegister_Click;
            this.btnDueList.Click += this.btnDueList_Click;
            this.cmbPaidType.SelectedIndexChanged += this.cmbPaidType_SelectedIndexChanged;
            this.btnAgenDuelist.Click += this.btnAgenDuelist_Click;
            this.label14.Click += this.label14_Click;
            this.txtCity.TextChanged += this.txtCity_TextChanged;
            this.txtCity.KeyDown += this.txtCity_KeyDown;
            this.dataGridView1.CellContentClick += this.dataGridView1_CellContentClick;
            this.btnInvoiceNew.Click += this.btnInvoiceNew_Click;
            this.txtAmountFrom.KeyPress += this.txtAmountFrom_KeyPress;
            this.txtAmountTo.KeyPress += this.txtAmountTo_KeyPress;
            this.txtTransport.TextChanged += this.txtTransport_TextChanged;
            this.cmbInvoiceType.SelectedIndexChanged += this.cmbInvoiceType_SelectedIndexChanged;
            this.btnPrint.Click += this.btnPrint_Click;
            this.btnSendSMS.Click += this.btnSendSMS_Click;
            this.cmbPrintList.SelectedIndexChanged += this.cmbPrintList_SelectedIndexChanged;
            this.txtPaymentDays.KeyPress += this.txtPaymentDays_KeyPress;
            this.txtPaymentDays.TextChanged += this.txtPaymentDays_TextChanged;
            this.dataGridView1.KeyDown += this.dataGridView1_KeyDown;
            this.cmbCashCredit.SelectedIndexChanged += this.cmbCashCredit_SelectedIndexChanged;
            this.btnSMSSeviceNew.Click += this.btnSMSSeviceNew_Click;
            this.dataGridView1.ColumnHeaderMouseClick += this.dataGridView1_ColumnHeaderMouseClick;
            this.cmbsendSMS.SelectedIndexChanged += this.cmbsendSMS_SelectedIndexChanged;
            this.cmbyesno.SelectedIndexChanged += this.cmbyesno_SelectedIndexChanged;
            this.btnRCVD.Click += this.btnRCVD_Click;
            this.txtInvoiceNo.KeyPress += this.txtInvoiceNo_KeyPress;
            this.BtnUpAComm.MouseHover += this.BtnUpAComm_MouseHover;
            this.BtnUpAComm.Click += this.BtnUpAComm_Click;
            this.txtAgnetCommPer.KeyPress += this.txtAgnetCommPer_KeyPress;
            this.label11.Click += this.label11_Click;
            this.btnGenerateComm.Click += this.btnGenerateComm_Click;
            this.rdall.Click += this.rdall_Click;
            this.rdgeneomm.Click += this.rdgeneomm_Click;
            this.rdwogeneomm.Click += this.rdwogeneomm_Click;
            this.chkSelectAll.CheckedChanged += this.chkSelectAll_CheckedChanged;
            this.txtSerch.TextChanged += this.txtSerch_TextChanged;
            this.txtSerch.KeyPress += this.txtSerch_KeyPress;
            this.txtSerch.Leave += this.txtSerch_Leave;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.CmbUser.SelectedIndexChanged += this.CmbUser_SelectedIndexChanged;
            this.CmbUser.SelectedIndexChanged += this.CmbUser_SelectedIndexChanged_1;
            this.chkshowLastyer.CheckedChanged += this.chkshowLastyer_CheckedChanged;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.FormClosed += this.frmListInvoiceVALVIVEL_FormClosed;
            this.alstagent.SelIndexChanged += this.alstagent_SelIndexChanged;
            this.alstagent.ShowList += this.alstagent_ShowList;
            this.alstAgentBill.ShowList += this.alstAgentBill_ShowList;
            this.btnUpdateBill.Click += this.btnUpdateBill_Click;
            this.Load += this.frmListInvoiceVALVIVEL_Load;
            this.Activated += this.frmListInvoiceVALVIVEL_Activated;
            // 
            // frmListInvoiceVALVIVEL
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbFilter);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.cmbItemGrp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblHeader);
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.dataGridView1);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtInvoiceNo);
            this.Controls.Add(this.txtTransport);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtAmountTo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtAmountFrom);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtLrNo);
            this.Controls.Add(this.btnInvoiceList1);
            this.Controls.Add(this.btnInvoiceList);
            this.Controls.Add(this.chkPrintPreview);
            this.Controls.Add(this.btnPackingSlip);
            this.Controls.Add(this.btnTransport);
            this.Controls.Add(this.lblInvoiceType);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnPrint1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnsalesRegister);
            this.Controls.Add(this.cmbCashCredit);
            this.Controls.Add(this.btnDueList);
            this.Controls.Add(this.cmbPaidType);
            this.Controls.Add(this.btnAgenDuelist);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.chkwithRate);
            this.Controls.Add(this.btnChalln);
            this.Controls.Add(this.btnInvoiceNew);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.cmbInvoiceType);
            this.Controls.Add(this.cmbPrintList);
            this.Controls.Add(this.btnSendSMS);
            this.Controls.Add(this.txtPaymentDays);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbsales);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnSMSSeviceNew);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.cmbsendSMS);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.btnRCVD);
            this.Controls.Add(this.btnUpdateLRNo);
            this.Controls.Add(this.cmbyesno);
            this.Controls.Add(this.dtpDueDate);
            this.Controls.Add(this.BtnUpAComm);
            this.Controls.Add(this.txtAgnetCommPer);
            this.Controls.Add(this.btnGenerateComm);
            this.Controls.Add(this.rdgeneomm);
            this.Controls.Add(this.rdwogeneomm);
            this.Controls.Add(this.rdall);
            this.Controls.Add(this.txtSerch);
            this.Controls.Add(this.gbWork1);
            this.Controls.Add(this.CmbUser);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkshowLastyer);
            this.Controls.Add(this.alstFilter);
            this.Controls.Add(this.alstagent);
            this.Controls.Add(this.chkWithAddress);
            this.Controls.Add(this.alstAgentBill);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.btnUpdateBill);
            this.Controls.Add(this.chkWithPymtDays);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.amPeriod);
            this.KeyPreview = true;
            this.Name = "frmListInvoiceVALVIVEL";
            this.Text = "List Invoice VALVIVEL";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
