namespace ABM_6.Forms.Invoice
{
    partial class frmListInvoiceLumpOld
    {
        private void InitializeComponent()
        {
            this.label6 = new System.Windows.Forms.Label();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnFilter = new System.Windows.Forms.Button();
            this.cmbItemGrp = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbContainer = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.pnlSubHeader = new System.Windows.Forms.Panel();
            this.gbMain = new System.Windows.Forms.GroupBox();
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
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnInvoiceList1 = new System.Windows.Forms.Button();
            this.btnInvoiceList = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnPackingSlip = new System.Windows.Forms.Button();
            this.btnTransport = new System.Windows.Forms.Button();
            this.lblInvoiceType = new System.Windows.Forms.Label();
            this.optWithoutAdd = new System.Windows.Forms.RadioButton();
            this.OptWithAddress = new System.Windows.Forms.RadioButton();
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
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.chkShowreference = new System.Windows.Forms.CheckBox();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.alstagent = new ObbeNix.ObbeNixGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(10, 10);
            this.label6.Size = new System.Drawing.Size(130, 24);
            this.label6.Name = "label6";
            this.label6.Text = "&1";
            // 
            // cmbFilter
            // 
            this.cmbFilter.Location = new System.Drawing.Point(150, 10);
            this.cmbFilter.Size = new System.Drawing.Size(130, 24);
            this.cmbFilter.Name = "cmbFilter";
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(290, 10);
            this.pnlFooter.Size = new System.Drawing.Size(130, 24);
            this.pnlFooter.Name = "pnlFooter";
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(430, 10);
            this.btnFilter.Size = new System.Drawing.Size(130, 24);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Text = "Filter";
            // 
            // cmbItemGrp
            // 
            this.cmbItemGrp.Location = new System.Drawing.Point(570, 10);
            this.cmbItemGrp.Size = new System.Drawing.Size(130, 24);
            this.cmbItemGrp.Name = "cmbItemGrp";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(710, 10);
            this.label1.Size = new System.Drawing.Size(130, 24);
            this.label1.Name = "label1";
            this.label1.Text = "ChallanNo";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Location = new System.Drawing.Point(850, 10);
            this.pnlHeader.Size = new System.Drawing.Size(130, 24);
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(10, 40);
            this.lblHeader.Size = new System.Drawing.Size(130, 24);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "Invoice List";
            // 
            // gbContainer
            // 
            this.gbContainer.Location = new System.Drawing.Point(150, 40);
            this.gbContainer.Size = new System.Drawing.Size(130, 24);
            this.gbContainer.Name = "gbContainer";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 400);
            this.dataGridView1.Size = new System.Drawing.Size(980, 250);
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.Name = "dataGridView1";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Location = new System.Drawing.Point(290, 40);
            this.pnlFilter.Size = new System.Drawing.Size(130, 24);
            this.pnlFilter.Name = "pnlFilter";
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Location = new System.Drawing.Point(430, 40);
            this.pnlSubHeader.Size = new System.Drawing.Size(130, 24);
            this.pnlSubHeader.Name = "pnlSubHeader";
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(570, 40);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(710, 40);
            this.label3.Size = new System.Drawing.Size(130, 24);
            this.label3.Name = "label3";
            this.label3.Text = "&2 Inv No:";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(850, 40);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(10, 70);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(150, 70);
            this.label11.Size = new System.Drawing.Size(130, 24);
            this.label11.Name = "label11";
            this.label11.Text = "To :";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(290, 70);
            this.label9.Size = new System.Drawing.Size(130, 24);
            this.label9.Name = "label9";
            this.label9.Text = "To :";
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(430, 70);
            this.txtAmountTo.Size = new System.Drawing.Size(130, 24);
            this.txtAmountTo.Name = "txtAmountTo";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(570, 70);
            this.label8.Size = new System.Drawing.Size(130, 24);
            this.label8.Name = "label8";
            this.label8.Text = "&7 Amt From :";
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(710, 70);
            this.txtAmountFrom.Size = new System.Drawing.Size(130, 24);
            this.txtAmountFrom.Name = "txtAmountFrom";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(850, 70);
            this.label4.Size = new System.Drawing.Size(130, 24);
            this.label4.Name = "label4";
            this.label4.Text = "&3LR:";
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(10, 100);
            this.txtLrNo.Size = new System.Drawing.Size(130, 24);
            this.txtLrNo.Name = "txtLrNo";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(150, 100);
            this.pnlButtons.Size = new System.Drawing.Size(130, 24);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnInvoiceList1
            // 
            this.btnInvoiceList1.Location = new System.Drawing.Point(290, 100);
            this.btnInvoiceList1.Size = new System.Drawing.Size(130, 24);
            this.btnInvoiceList1.Name = "btnInvoiceList1";
            this.btnInvoiceList1.Text = "Invoice List1";
            // 
            // btnInvoiceList
            // 
            this.btnInvoiceList.Location = new System.Drawing.Point(430, 100);
            this.btnInvoiceList.Size = new System.Drawing.Size(130, 24);
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Text = "Invoice List";
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(570, 100);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "Print Preview";
            // 
            // btnPackingSlip
            // 
            this.btnPackingSlip.Location = new System.Drawing.Point(710, 100);
            this.btnPackingSlip.Size = new System.Drawing.Size(130, 24);
            this.btnPackingSlip.Name = "btnPackingSlip";
            this.btnPackingSlip.Text = "Packing Slip";
            // 
            // btnTransport
            // 
            this.btnTransport.Location = new System.Drawing.Point(850, 100);
            this.btnTransport.Size = new System.Drawing.Size(130, 24);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Text = "Transport";
            // 
            // lblInvoiceType
            // 
            this.lblInvoiceType.Location = new System.Drawing.Point(10, 130);
            this.lblInvoiceType.Size = new System.Drawing.Size(130, 24);
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Text = "Invoice Type";
            // 
            // optWithoutAdd
            // 
            this.optWithoutAdd.Location = new System.Drawing.Point(150, 130);
            this.optWithoutAdd.Size = new System.Drawing.Size(130, 24);
            this.optWithoutAdd.Name = "optWithoutAdd";
            this.optWithoutAdd.Text = "&Without Address";
            // 
            // OptWithAddress
            // 
            this.OptWithAddress.Location = new System.Drawing.Point(290, 130);
            this.OptWithAddress.Size = new System.Drawing.Size(130, 24);
            this.OptWithAddress.Name = "OptWithAddress";
            this.OptWithAddress.Text = "With &Address";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(430, 130);
            this.btnCancel.Size = new System.Drawing.Size(130, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(570, 130);
            this.btnEdit.Size = new System.Drawing.Size(130, 24);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Text = "Edit";
            // 
            // btnPrint1
            // 
            this.btnPrint1.Location = new System.Drawing.Point(710, 130);
            this.btnPrint1.Size = new System.Drawing.Size(130, 24);
            this.btnPrint1.Name = "btnPrint1";
            this.btnPrint1.Text = "Print1";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(850, 130);
            this.btnDelete.Size = new System.Drawing.Size(130, 24);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "Delete";
            // 
            // btnsalesRegister
            // 
            this.btnsalesRegister.Location = new System.Drawing.Point(10, 160);
            this.btnsalesRegister.Size = new System.Drawing.Size(130, 24);
            this.btnsalesRegister.Name = "btnsalesRegister";
            this.btnsalesRegister.Text = "sales Register";
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Location = new System.Drawing.Point(150, 160);
            this.cmbCashCredit.Size = new System.Drawing.Size(130, 24);
            this.cmbCashCredit.Name = "cmbCashCredit";
            // 
            // btnDueList
            // 
            this.btnDueList.Location = new System.Drawing.Point(290, 160);
            this.btnDueList.Size = new System.Drawing.Size(130, 24);
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Text = "Due List";
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.Location = new System.Drawing.Point(430, 160);
            this.cmbPaidType.Size = new System.Drawing.Size(130, 24);
            this.cmbPaidType.Name = "cmbPaidType";
            // 
            // btnAgenDuelist
            // 
            this.btnAgenDuelist.Location = new System.Drawing.Point(570, 160);
            this.btnAgenDuelist.Size = new System.Drawing.Size(130, 24);
            this.btnAgenDuelist.Name = "btnAgenDuelist";
            this.btnAgenDuelist.Text = "Agen Duelist";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(710, 160);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(850, 160);
            this.label14.Size = new System.Drawing.Size(130, 24);
            this.label14.Name = "label14";
            this.label14.Text = "&4 City:";
            // 
            // chkwithRate
            // 
            this.chkwithRate.Location = new System.Drawing.Point(10, 190);
            this.chkwithRate.Size = new System.Drawing.Size(130, 24);
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Text = "with Rate";
            // 
            // btnChalln
            // 
            this.btnChalln.Location = new System.Drawing.Point(150, 190);
            this.btnChalln.Size = new System.Drawing.Size(130, 24);
            this.btnChalln.Name = "btnChalln";
            this.btnChalln.Text = "Challn";
            // 
            // btnInvoiceNew
            // 
            this.btnInvoiceNew.Location = new System.Drawing.Point(290, 190);
            this.btnInvoiceNew.Size = new System.Drawing.Size(130, 24);
            this.btnInvoiceNew.Name = "btnInvoiceNew";
            this.btnInvoiceNew.Text = "Invoice New";
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(430, 190);
            this.btnPrint.Size = new System.Drawing.Size(130, 24);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Text = "Print";
            // 
            // cmbInvoiceType
            // 
            this.cmbInvoiceType.Location = new System.Drawing.Point(570, 190);
            this.cmbInvoiceType.Size = new System.Drawing.Size(130, 24);
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.Location = new System.Drawing.Point(710, 190);
            this.cmbPrintList.Size = new System.Drawing.Size(130, 24);
            this.cmbPrintList.Name = "cmbPrintList";
            // 
            // btnSendSMS
            // 
            this.btnSendSMS.Location = new System.Drawing.Point(850, 190);
            this.btnSendSMS.Size = new System.Drawing.Size(130, 24);
            this.btnSendSMS.Name = "btnSendSMS";
            this.btnSendSMS.Text = "Send SMS";
            // 
            // txtPaymentDays
            // 
            this.txtPaymentDays.Location = new System.Drawing.Point(10, 220);
            this.txtPaymentDays.Size = new System.Drawing.Size(130, 24);
            this.txtPaymentDays.Name = "txtPaymentDays";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(150, 220);
            this.label5.Size = new System.Drawing.Size(130, 24);
            this.label5.Name = "label5";
            this.label5.Text = "Jobwork   A/c :";
            // 
            // cmbsales
            // 
            this.cmbsales.Location = new System.Drawing.Point(290, 220);
            this.cmbsales.Size = new System.Drawing.Size(130, 24);
            this.cmbsales.Name = "cmbsales";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(430, 220);
            this.label7.Size = new System.Drawing.Size(130, 24);
            this.label7.Name = "label7";
            this.label7.Text = "Send SMS";
            // 
            // btnSMSSeviceNew
            // 
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(570, 220);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(130, 24);
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Text = "SMSSevice New";
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.Location = new System.Drawing.Point(710, 220);
            this.chkSelectAll.Size = new System.Drawing.Size(130, 24);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Text = "Select All";
            // 
            // cmbsendSMS
            // 
            this.cmbsendSMS.Location = new System.Drawing.Point(850, 220);
            this.cmbsendSMS.Size = new System.Drawing.Size(130, 24);
            this.cmbsendSMS.Name = "cmbsendSMS";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 250);
            this.label10.Size = new System.Drawing.Size(130, 24);
            this.label10.Name = "label10";
            this.label10.Text = "Challan &Flag";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(150, 250);
            this.label12.Size = new System.Drawing.Size(130, 24);
            this.label12.Name = "label12";
            this.label12.Text = "Challan &Flag";
            // 
            // btnRCVD
            // 
            this.btnRCVD.Location = new System.Drawing.Point(290, 250);
            this.btnRCVD.Size = new System.Drawing.Size(130, 24);
            this.btnRCVD.Name = "btnRCVD";
            this.btnRCVD.Text = "RCVD";
            // 
            // btnUpdateLRNo
            // 
            this.btnUpdateLRNo.Location = new System.Drawing.Point(430, 250);
            this.btnUpdateLRNo.Size = new System.Drawing.Size(130, 24);
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Text = "Update LRNo";
            // 
            // cmbyesno
            // 
            this.cmbyesno.Location = new System.Drawing.Point(570, 250);
            this.cmbyesno.Size = new System.Drawing.Size(130, 24);
            this.cmbyesno.Name = "cmbyesno";
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Location = new System.Drawing.Point(710, 250);
            this.dtpDueDate.Size = new System.Drawing.Size(130, 24);
            this.dtpDueDate.Name = "dtpDueDate";
            // 
            // BtnUpAComm
            // 
            this.BtnUpAComm.Location = new System.Drawing.Point(850, 250);
            this.BtnUpAComm.Size = new System.Drawing.Size(130, 24);
            this.BtnUpAComm.Name = "BtnUpAComm";
            this.BtnUpAComm.Text = "Up AComm";
            // 
            // txtAgnetCommPer
            // 
            this.txtAgnetCommPer.Location = new System.Drawing.Point(10, 280);
            this.txtAgnetCommPer.Size = new System.Drawing.Size(130, 24);
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            // 
            // btnGenerateComm
            // 
            this.btnGenerateComm.Location = new System.Drawing.Point(150, 280);
            this.btnGenerateComm.Size = new System.Drawing.Size(130, 24);
            this.btnGenerateComm.Name = "btnGenerateComm";
            this.btnGenerateComm.Text = "Generate Comm";
            // 
            // rdgeneomm
            // 
            this.rdgeneomm.Location = new System.Drawing.Point(290, 280);
            this.rdgeneomm.Size = new System.Drawing.Size(130, 24);
            this.rdgeneomm.Name = "rdgeneomm";
            this.rdgeneomm.Text = "geneomm";
            // 
            // rdwogeneomm
            // 
            this.rdwogeneomm.Location = new System.Drawing.Point(430, 280);
            this.rdwogeneomm.Size = new System.Drawing.Size(130, 24);
            this.rdwogeneomm.Name = "rdwogeneomm";
            this.rdwogeneomm.Text = "wogeneomm";
            // 
            // rdall
            // 
            this.rdall.Location = new System.Drawing.Point(570, 280);
            this.rdall.Size = new System.Drawing.Size(130, 24);
            this.rdall.Name = "rdall";
            this.rdall.Text = "all";
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(710, 280);
            this.txtSerch.Size = new System.Drawing.Size(130, 24);
            this.txtSerch.Name = "txtSerch";
            // 
            // imgSerch
            // 
            this.imgSerch.Location = new System.Drawing.Point(850, 280);
            this.imgSerch.Size = new System.Drawing.Size(130, 24);
            this.imgSerch.Name = "imgSerch";
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(0, 25);
            this.gbWork.Size = new System.Drawing.Size(1010, 660);
            this.gbWork.Name = "gbWork";
            // 
            // amPeriod
            // 
            this.amPeriod.Location = new System.Drawing.Point(10, 370);
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.Name = "amPeriod";
            // 
            // CmbUser
            // 
            this.CmbUser.Location = new System.Drawing.Point(150, 310);
            this.CmbUser.Size = new System.Drawing.Size(130, 24);
            this.CmbUser.Name = "CmbUser";
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.Location = new System.Drawing.Point(290, 310);
            this.chkshowLastyer.Size = new System.Drawing.Size(130, 24);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Text = "show Lastyer";
            // 
            // chkShowreference
            // 
            this.chkShowreference.Location = new System.Drawing.Point(430, 310);
            this.chkShowreference.Size = new System.Drawing.Size(130, 24);
            this.chkShowreference.Name = "chkShowreference";
            this.chkShowreference.Text = "Showreference";
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new System.Drawing.Point(570, 310);
            this.alstFilter.Size = new System.Drawing.Size(130, 24);
            this.alstFilter.Name = "alstFilter";
            // 
            // alstagent
            // 
            this.alstagent.Location = new System.Drawing.Point(710, 310);
            this.alstagent.Size = new System.Drawing.Size(130, 24);
            this.alstagent.Name = "alstagent";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(850, 310);
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.Name = "label2";
            this.label2.Text = "&8 Agent:";
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.Location = new System.Drawing.Point(10, 340);
            this.btnPrintNew.Size = new System.Drawing.Size(130, 24);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Text = "Print New";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(150, 340);
            this.label13.Size = new System.Drawing.Size(130, 24);
            this.label13.Name = "label13";
            this.label13.Text = "Delievry At :";
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(290, 340);
            this.txtDeliveryAt.Size = new System.Drawing.Size(130, 24);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(430, 340);
            this.checkBox1.Size = new System.Drawing.Size(130, 24);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "Rcvd Date";
            // 
            // chkWithPymtDays
            // 
            this.chkWithPymtDays.Location = new System.Drawing.Point(570, 340);
            this.chkWithPymtDays.Size = new System.Drawing.Size(130, 24);
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Text = "With Pymt Days";
            this.btnEdit.Click += this.btnEdit_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            this.btnInvoiceList1.Click += this.btnInvoiceList1_Click;
            this.btnsalesRegister.Click += this.btnsalesRegister_Click;
            this.btnDueList.Click += this.btnDueList_Click;
            this.cmbPaidType.SelectedIndexChanged += this.cmbPaidType_SelectedIndexChanged;
            this.btnAgenDuelist.Click += this.btnAgenDuelist_Click;
            this.label14.Click += this.label14_Click;
            this.txtCity.TextChanged += this.txtCity_TextChanged;
            this.txtCity.KeyDown += this.txtCity_KeyDown;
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
            this.CmbUser.SelectedIndexChanged += this.CmbUser_SelectedIndexChanged_1;
            this.chkshowLastyer.CheckedChanged += this.chkshowLastyer_CheckedChanged;
            this.dataGridView1.CellMouseLeave += this.dataGridView1_CellMouseLeave;
            this.rdwogeneomm.CheckedChanged += this.rdwogeneomm_CheckedChanged;
            this.chkShowreference.CheckedChanged += this.chkShowreference_CheckedChanged;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.lblHeader.Click += this.lblHeader_Click;
            this.alstagent.SelIndexChanged += this.alstagent_SelIndexChanged;
            this.alstagent.ShowList += this.alstagent_ShowList;
            this.dataGridView1.CellContentClick += this.dataGridView1_CellContentClick;
            this.btnPrintNew.Click += this.btnPrintNew_Click;
            this.txtDeliveryAt.KeyDown += this.txtDeliveryAt_KeyDown;
            this.txtDeliveryAt.TextChanged += this.txtDeliveryAt_TextChanged;
            this.chkWithPymtDays.Click += this.chkWithPymtDays_Click;
            this.btnDelete.Click += this.btnDelete_Click;
            this.dataGridView1.CellClick += this.dataGridView1_CellClick;
            this.btnTransport.Click += this.btnTransport_Click;
            this.btnFilter.Click += this.btnFilter_Click;
            this.cmbFilter.SelectedIndexChanged += this.cmbFilter_SelectedIndexChanged;
            this.alstFilter.ShowList += this.alstFilter_ShowList;
            this.alstFilter.SelIndexChanged += this.alstFilter_SelIndexChanged;
            this.amPeriod.PeriodChanged += this.amPeriod_PeriodChanged;
            this.alstFilter.Load += this.alstFilter_Load;
            this.btnPackingSlip.Click += this.btnPackingSlip_Click;
            this.btnChalln.Click += this.btnChalln_Click;
            this.txtInvoiceNo.TextChanged += this.txtInvoiceNo_TextChanged;
            this.txtInvoiceNo.Leave += this.txtInvoiceNo_Leave;
            this.amPeriod.Load += this.amPeriod_Load;
            this.chkSelectAll.Click += this.chkSelectAll_Click;
            this.btnUpdateLRNo.Click += this.btnUpdateLRNo_Click;
            this.alstFilter.KeyPress += this.alstFilter_KeyPress;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.btnInvoiceList.Click += this.btnInvoiceList_Click;
            this.Load += this.frmListInvoiceLump_Load;
            this.Activated += this.frmListInvoiceLump_Activated;
            this.FormClosed += this.frmListInvoiceLump_FormClosed;
            this.KeyPress += this.frmListInvoiceLump_KeyPress;
            this.cmbsales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            // 
            // frmListInvoiceLumpOld
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.cmbFilter);
            this.Controls.Add(this.pnlFooter);
            this.gbWork.Controls.Add(this.btnFilter);
            this.gbWork.Controls.Add(this.cmbItemGrp);
            this.gbWork.Controls.Add(this.label1);
            this.Controls.Add(this.pnlHeader);
            this.gbWork.Controls.Add(this.lblHeader);
            // These hold no control here: the theme stretches them over the boxes, in front of them.
            this.gbContainer.Visible = this.pnlFilter.Visible = this.pnlSubHeader.Visible = false;
            this.gbWork.Controls.Add(this.gbContainer);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.pnlFilter);
            this.gbWork.Controls.Add(this.pnlSubHeader);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.gbWork.Controls.Add(this.txtTransport);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.txtAmountTo);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.txtAmountFrom);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.txtLrNo);
            this.gbWork.Controls.Add(this.pnlButtons);
            this.gbWork.Controls.Add(this.btnInvoiceList1);
            this.gbWork.Controls.Add(this.btnInvoiceList);
            this.gbWork.Controls.Add(this.chkPrintPreview);
            this.gbWork.Controls.Add(this.btnPackingSlip);
            this.gbWork.Controls.Add(this.btnTransport);
            this.gbWork.Controls.Add(this.lblInvoiceType);
            this.gbWork.Controls.Add(this.optWithoutAdd);
            this.gbWork.Controls.Add(this.OptWithAddress);
            this.gbWork.Controls.Add(this.btnCancel);
            this.gbWork.Controls.Add(this.btnEdit);
            this.gbWork.Controls.Add(this.btnPrint1);
            this.gbWork.Controls.Add(this.btnDelete);
            this.gbWork.Controls.Add(this.btnsalesRegister);
            this.gbWork.Controls.Add(this.cmbCashCredit);
            this.gbWork.Controls.Add(this.btnDueList);
            this.gbWork.Controls.Add(this.cmbPaidType);
            this.gbWork.Controls.Add(this.btnAgenDuelist);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.label14);
            this.gbWork.Controls.Add(this.chkwithRate);
            this.gbWork.Controls.Add(this.btnChalln);
            this.gbWork.Controls.Add(this.btnInvoiceNew);
            this.gbWork.Controls.Add(this.btnPrint);
            this.gbWork.Controls.Add(this.cmbInvoiceType);
            this.gbWork.Controls.Add(this.cmbPrintList);
            this.gbWork.Controls.Add(this.btnSendSMS);
            this.gbWork.Controls.Add(this.txtPaymentDays);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.cmbsales);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.btnSMSSeviceNew);
            this.gbWork.Controls.Add(this.chkSelectAll);
            this.gbWork.Controls.Add(this.cmbsendSMS);
            this.gbWork.Controls.Add(this.label10);
            this.gbWork.Controls.Add(this.label12);
            this.gbWork.Controls.Add(this.btnRCVD);
            this.gbWork.Controls.Add(this.btnUpdateLRNo);
            this.gbWork.Controls.Add(this.cmbyesno);
            this.gbWork.Controls.Add(this.dtpDueDate);
            this.gbWork.Controls.Add(this.BtnUpAComm);
            this.gbWork.Controls.Add(this.txtAgnetCommPer);
            this.gbWork.Controls.Add(this.btnGenerateComm);
            this.gbWork.Controls.Add(this.rdgeneomm);
            this.gbWork.Controls.Add(this.rdwogeneomm);
            this.gbWork.Controls.Add(this.rdall);
            this.gbWork.Controls.Add(this.txtSerch);
            this.gbWork.Controls.Add(this.imgSerch);
            this.Controls.Add(this.gbWork);
            this.gbWork.Controls.Add(this.amPeriod);
            this.gbWork.Controls.Add(this.CmbUser);
            this.gbWork.Controls.Add(this.chkshowLastyer);
            this.gbWork.Controls.Add(this.chkShowreference);
            this.gbWork.Controls.Add(this.alstFilter);
            this.gbWork.Controls.Add(this.alstagent);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.btnPrintNew);
            this.gbWork.Controls.Add(this.label13);
            this.gbWork.Controls.Add(this.txtDeliveryAt);
            this.gbWork.Controls.Add(this.checkBox1);
            this.gbWork.Controls.Add(this.chkWithPymtDays);
            this.KeyPreview = true;
            this.Name = "frmListInvoiceLumpOld";
            this.Text = "Invoice List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
