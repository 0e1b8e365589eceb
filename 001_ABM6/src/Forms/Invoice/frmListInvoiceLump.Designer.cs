namespace ABM_6.Forms.Invoice
{
    partial class frmListInvoiceLump
    {
        private void InitializeComponent()
        {
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnFilter = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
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
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.chkwithRate = new System.Windows.Forms.CheckBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.txtPaymentDays = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.btnSMSSeviceNew = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnRCVD = new System.Windows.Forms.Button();
            this.btnUpdateLRNo = new System.Windows.Forms.Button();
            this.cmbyesno = new System.Windows.Forms.ComboBox();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.BtnUpAComm = new System.Windows.Forms.Button();
            this.txtAgnetCommPer = new System.Windows.Forms.TextBox();
            this.btnGenerateComm = new System.Windows.Forms.Button();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.alstagent = new ObbeNix.ObbeNixGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chkShowreference = new System.Windows.Forms.CheckBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.rdwogeneomm = new System.Windows.Forms.RadioButton();
            this.rdgeneomm = new System.Windows.Forms.RadioButton();
            this.rdall = new System.Windows.Forms.RadioButton();
            this.chkWithAddress = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.btnSelf = new System.Windows.Forms.Button();
            this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(10, 10);
            this.pnlFooter.Size = new System.Drawing.Size(130, 24);
            this.pnlFooter.Name = "pnlFooter";
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(150, 10);
            this.btnFilter.Size = new System.Drawing.Size(130, 24);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Text = "Filter";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Location = new System.Drawing.Point(290, 10);
            this.pnlHeader.Size = new System.Drawing.Size(130, 24);
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(430, 10);
            this.lblHeader.Size = new System.Drawing.Size(130, 24);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "Invoice List";
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(0, 25);
            this.gbWork.Size = new System.Drawing.Size(1010, 660);
            this.gbWork.Name = "gbWork";
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(570, 10);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(710, 10);
            this.label3.Size = new System.Drawing.Size(130, 24);
            this.label3.Name = "label3";
            this.label3.Text = "&2 Inv No:";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(850, 10);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(10, 40);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(150, 40);
            this.label11.Size = new System.Drawing.Size(130, 24);
            this.label11.Name = "label11";
            this.label11.Text = "To :";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(290, 40);
            this.label9.Size = new System.Drawing.Size(130, 24);
            this.label9.Name = "label9";
            this.label9.Text = "To :";
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(430, 40);
            this.txtAmountTo.Size = new System.Drawing.Size(130, 24);
            this.txtAmountTo.Name = "txtAmountTo";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(570, 40);
            this.label8.Size = new System.Drawing.Size(130, 24);
            this.label8.Name = "label8";
            this.label8.Text = "&7 Amt From :";
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(710, 40);
            this.txtAmountFrom.Size = new System.Drawing.Size(130, 24);
            this.txtAmountFrom.Name = "txtAmountFrom";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(850, 40);
            this.label4.Size = new System.Drawing.Size(130, 24);
            this.label4.Name = "label4";
            this.label4.Text = "&3LR:";
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(10, 70);
            this.txtLrNo.Size = new System.Drawing.Size(130, 24);
            this.txtLrNo.Name = "txtLrNo";
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(150, 70);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "Print Preview";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(290, 70);
            this.btnCancel.Size = new System.Drawing.Size(130, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(430, 70);
            this.btnEdit.Size = new System.Drawing.Size(130, 24);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Text = "Edit";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(570, 70);
            this.btnDelete.Size = new System.Drawing.Size(130, 24);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "Delete";
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Location = new System.Drawing.Point(710, 70);
            this.cmbCashCredit.Size = new System.Drawing.Size(130, 24);
            this.cmbCashCredit.Name = "cmbCashCredit";
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.Location = new System.Drawing.Point(850, 70);
            this.cmbPaidType.Size = new System.Drawing.Size(130, 24);
            this.cmbPaidType.Name = "cmbPaidType";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(10, 100);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(150, 100);
            this.label14.Size = new System.Drawing.Size(130, 24);
            this.label14.Name = "label14";
            this.label14.Text = "GST SALES RETURN LIST";
            // 
            // chkwithRate
            // 
            this.chkwithRate.Location = new System.Drawing.Point(290, 100);
            this.chkwithRate.Size = new System.Drawing.Size(130, 24);
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Text = "with Rate";
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.Location = new System.Drawing.Point(430, 100);
            this.cmbPrintList.Size = new System.Drawing.Size(130, 24);
            this.cmbPrintList.Name = "cmbPrintList";
            // 
            // txtPaymentDays
            // 
            this.txtPaymentDays.Location = new System.Drawing.Point(570, 100);
            this.txtPaymentDays.Size = new System.Drawing.Size(130, 24);
            this.txtPaymentDays.Name = "txtPaymentDays";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(710, 100);
            this.label5.Size = new System.Drawing.Size(130, 24);
            this.label5.Name = "label5";
            this.label5.Text = "Jobwork   A/c :";
            // 
            // cmbsales
            // 
            this.cmbsales.Location = new System.Drawing.Point(850, 100);
            this.cmbsales.Size = new System.Drawing.Size(130, 24);
            this.cmbsales.Name = "cmbsales";
            // 
            // btnSMSSeviceNew
            // 
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(10, 130);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(130, 24);
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Text = "SMSSevice New";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(150, 130);
            this.label10.Size = new System.Drawing.Size(130, 24);
            this.label10.Name = "label10";
            this.label10.Text = "Challan &Flag";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(290, 130);
            this.label12.Size = new System.Drawing.Size(130, 24);
            this.label12.Name = "label12";
            this.label12.Text = "Challan &Flag";
            // 
            // btnRCVD
            // 
            this.btnRCVD.Location = new System.Drawing.Point(430, 130);
            this.btnRCVD.Size = new System.Drawing.Size(130, 24);
            this.btnRCVD.Name = "btnRCVD";
            this.btnRCVD.Text = "RCVD";
            // 
            // btnUpdateLRNo
            // 
            this.btnUpdateLRNo.Location = new System.Drawing.Point(570, 130);
            this.btnUpdateLRNo.Size = new System.Drawing.Size(130, 24);
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Text = "Update LRNo";
            // 
            // cmbyesno
            // 
            this.cmbyesno.Location = new System.Drawing.Point(710, 130);
            this.cmbyesno.Size = new System.Drawing.Size(130, 24);
            this.cmbyesno.Name = "cmbyesno";
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Location = new System.Drawing.Point(850, 130);
            this.dtpDueDate.Size = new System.Drawing.Size(130, 24);
            this.dtpDueDate.Name = "dtpDueDate";
            // 
            // BtnUpAComm
            // 
            this.BtnUpAComm.Location = new System.Drawing.Point(10, 160);
            this.BtnUpAComm.Size = new System.Drawing.Size(130, 24);
            this.BtnUpAComm.Name = "BtnUpAComm";
            this.BtnUpAComm.Text = "Up AComm";
            // 
            // txtAgnetCommPer
            // 
            this.txtAgnetCommPer.Location = new System.Drawing.Point(150, 160);
            this.txtAgnetCommPer.Size = new System.Drawing.Size(130, 24);
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            // 
            // btnGenerateComm
            // 
            this.btnGenerateComm.Location = new System.Drawing.Point(290, 160);
            this.btnGenerateComm.Size = new System.Drawing.Size(130, 24);
            this.btnGenerateComm.Name = "btnGenerateComm";
            this.btnGenerateComm.Text = "Generate Comm";
            // 
            // amPeriod
            // 
            this.amPeriod.Location = new System.Drawing.Point(10, 280);
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.Name = "amPeriod";
            // 
            // CmbUser
            // 
            this.CmbUser.Location = new System.Drawing.Point(570, 160);
            this.CmbUser.Size = new System.Drawing.Size(130, 24);
            this.CmbUser.Name = "CmbUser";
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new System.Drawing.Point(710, 160);
            this.alstFilter.Size = new System.Drawing.Size(130, 24);
            this.alstFilter.Name = "alstFilter";
            // 
            // alstagent
            // 
            this.alstagent.Location = new System.Drawing.Point(850, 160);
            this.alstagent.Size = new System.Drawing.Size(130, 24);
            this.alstagent.Name = "alstagent";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 190);
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.Name = "label2";
            this.label2.Text = "GST INVOICE  LIST";
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.Location = new System.Drawing.Point(150, 190);
            this.btnPrintNew.Size = new System.Drawing.Size(130, 24);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Text = "Print New";
            // 
            // gbWork1
            // 
            this.gbWork1.Location = new System.Drawing.Point(290, 190);
            this.gbWork1.Size = new System.Drawing.Size(130, 24);
            this.gbWork1.Name = "gbWork1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 400);
            this.dataGridView1.Size = new System.Drawing.Size(980, 250);
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.Name = "dataGridView1";
            // 
            // chkShowreference
            // 
            this.chkShowreference.Location = new System.Drawing.Point(430, 190);
            this.chkShowreference.Size = new System.Drawing.Size(130, 24);
            this.chkShowreference.Name = "chkShowreference";
            this.chkShowreference.Text = "Showreference";
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.Location = new System.Drawing.Point(570, 190);
            this.chkshowLastyer.Size = new System.Drawing.Size(130, 24);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Text = "show Lastyer";
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.Location = new System.Drawing.Point(710, 190);
            this.chkSelectAll.Size = new System.Drawing.Size(130, 24);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Text = "Select All";
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(850, 190);
            this.txtSerch.Size = new System.Drawing.Size(130, 24);
            this.txtSerch.Name = "txtSerch";
            // 
            // rdwogeneomm
            // 
            this.rdwogeneomm.Location = new System.Drawing.Point(10, 220);
            this.rdwogeneomm.Size = new System.Drawing.Size(130, 24);
            this.rdwogeneomm.Name = "rdwogeneomm";
            this.rdwogeneomm.Text = "wogeneomm";
            // 
            // rdgeneomm
            // 
            this.rdgeneomm.Location = new System.Drawing.Point(150, 220);
            this.rdgeneomm.Size = new System.Drawing.Size(130, 24);
            this.rdgeneomm.Name = "rdgeneomm";
            this.rdgeneomm.Text = "geneomm";
            // 
            // rdall
            // 
            this.rdall.Location = new System.Drawing.Point(290, 220);
            this.rdall.Size = new System.Drawing.Size(130, 24);
            this.rdall.Name = "rdall";
            this.rdall.Text = "all";
            // 
            // chkWithAddress
            // 
            this.chkWithAddress.Location = new System.Drawing.Point(430, 220);
            this.chkWithAddress.Size = new System.Drawing.Size(130, 24);
            this.chkWithAddress.Name = "chkWithAddress";
            this.chkWithAddress.Text = "With Address";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(570, 220);
            this.label1.Size = new System.Drawing.Size(130, 24);
            this.label1.Name = "label1";
            this.label1.Text = "Delievry At :";
            // 
            // alstHaste
            // 
            this.alstHaste.Location = new System.Drawing.Point(710, 220);
            this.alstHaste.Size = new System.Drawing.Size(130, 24);
            this.alstHaste.Name = "alstHaste";
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(850, 220);
            this.txtDeliveryAt.Size = new System.Drawing.Size(130, 24);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(10, 250);
            this.label13.Size = new System.Drawing.Size(130, 24);
            this.label13.Name = "label13";
            this.label13.Text = "Comm";
            // 
            // btnSelf
            // 
            this.btnSelf.Location = new System.Drawing.Point(150, 250);
            this.btnSelf.Size = new System.Drawing.Size(130, 24);
            this.btnSelf.Name = "btnSelf";
            this.btnSelf.Text = "Self";
            // 
            // chkWithPymtDays
            // 
            this.chkWithPymtDays.Location = new System.Drawing.Point(290, 250);
            this.chkWithPymtDays.Size = new System.Drawing.Size(130, 24);
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Text = "With Pymt Days";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(430, 250);
            this.groupBox1.Size = new System.Drawing.Size(130, 24);
            this.groupBox1.Name = "groupBox1";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(570, 250);
            this.label6.Size = new System.Drawing.Size(130, 24);
            this.label6.Name = "label6";
            this.label6.Text = "Type Searching words :";
            this.Load += this.frmListInvoiceLump_Load;
            this.Activated += this.frmListInvoiceLump_Activated;
            this.btnEdit.Click += this.btnEdit_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            this.btnDelete.Click += this.btnDelete_Click;
            this.btnFilter.Click += this.btnFilter_Click;
            this.alstFilter.ShowList += this.alstFilter_ShowList;
            this.alstFilter.SelIndexChanged += this.alstFilter_SelIndexChanged;
            this.amPeriod.PeriodChanged += this.amPeriod_PeriodChanged;
            this.alstFilter.Load += this.alstFilter_Load;
            this.txtInvoiceNo.TextChanged += this.txtInvoiceNo_TextChanged;
            this.txtInvoiceNo.Leave += this.txtInvoiceNo_Leave;
            this.amPeriod.Load += this.amPeriod_Load;
            this.chkSelectAll.Click += this.chkSelectAll_Click;
            this.btnUpdateLRNo.Click += this.btnUpdateLRNo_Click;
            this.alstFilter.KeyPress += this.alstFilter_KeyPress;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.KeyPress += this.frmListInvoiceLump_KeyPress;
            this.cmbPaidType.SelectedIndexChanged += this.cmbPaidType_SelectedIndexChanged;
            this.label14.Click += this.label14_Click;
            this.txtCity.TextChanged += this.txtCity_TextChanged;
            this.txtCity.KeyDown += this.txtCity_KeyDown;
            this.txtAmountFrom.KeyPress += this.txtAmountFrom_KeyPress;
            this.txtAmountTo.KeyPress += this.txtAmountTo_KeyPress;
            this.txtTransport.TextChanged += this.txtTransport_TextChanged;
            this.cmbPrintList.SelectedIndexChanged += this.cmbPrintList_SelectedIndexChanged;
            this.txtPaymentDays.KeyPress += this.txtPaymentDays_KeyPress;
            this.txtPaymentDays.TextChanged += this.txtPaymentDays_TextChanged;
            this.cmbCashCredit.SelectedIndexChanged += this.cmbCashCredit_SelectedIndexChanged;
            this.btnSMSSeviceNew.Click += this.btnSMSSeviceNew_Click;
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
            this.txtSerch.Leave += this.txtSerch_Leave;
            this.txtSerch.TextChanged += this.txtSerch_TextChanged;
            this.dataGridView1.RowLeave += this.dataGridView1_RowLeave;
            this.txtDeliveryAt.TextChanged += this.txtDeliveryAt_TextChanged;
            this.btnSelf.Click += this.btnSelf_Click;
            this.chkWithPymtDays.Click += this.chkWithPymtDays_Click;
            this.FormClosing += this.frmListInvoiceLump_FormClosing;
            this.rdgeneomm.CheckedChanged += this.rdgeneomm_CheckedChanged;
            this.btnPrintNew.Click += this.btnPrint_Click;
            this.cmbsales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            // 
            // frmListInvoiceLump
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.pnlFooter);
            this.gbWork.Controls.Add(this.btnFilter);
            this.Controls.Add(this.pnlHeader);
            this.gbWork.Controls.Add(this.lblHeader);
            this.Controls.Add(this.gbWork);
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
            this.gbWork.Controls.Add(this.chkPrintPreview);
            this.gbWork.Controls.Add(this.btnCancel);
            this.gbWork.Controls.Add(this.btnEdit);
            this.gbWork.Controls.Add(this.btnDelete);
            this.gbWork.Controls.Add(this.cmbCashCredit);
            this.gbWork.Controls.Add(this.cmbPaidType);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.label14);
            this.gbWork.Controls.Add(this.chkwithRate);
            this.gbWork.Controls.Add(this.cmbPrintList);
            this.gbWork.Controls.Add(this.txtPaymentDays);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.cmbsales);
            this.gbWork.Controls.Add(this.btnSMSSeviceNew);
            this.gbWork.Controls.Add(this.label10);
            this.gbWork.Controls.Add(this.label12);
            this.gbWork.Controls.Add(this.btnRCVD);
            this.gbWork.Controls.Add(this.btnUpdateLRNo);
            this.gbWork.Controls.Add(this.cmbyesno);
            this.gbWork.Controls.Add(this.dtpDueDate);
            this.gbWork.Controls.Add(this.BtnUpAComm);
            this.gbWork.Controls.Add(this.txtAgnetCommPer);
            this.gbWork.Controls.Add(this.btnGenerateComm);
            this.gbWork.Controls.Add(this.amPeriod);
            this.gbWork.Controls.Add(this.CmbUser);
            this.gbWork.Controls.Add(this.alstFilter);
            this.gbWork.Controls.Add(this.alstagent);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.btnPrintNew);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.chkShowreference);
            this.gbWork.Controls.Add(this.chkshowLastyer);
            this.gbWork.Controls.Add(this.chkSelectAll);
            this.gbWork.Controls.Add(this.txtSerch);
            this.gbWork.Controls.Add(this.rdwogeneomm);
            this.gbWork.Controls.Add(this.rdgeneomm);
            this.gbWork.Controls.Add(this.rdall);
            this.gbWork.Controls.Add(this.chkWithAddress);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.alstHaste);
            this.gbWork.Controls.Add(this.txtDeliveryAt);
            this.gbWork.Controls.Add(this.label13);
            this.gbWork.Controls.Add(this.btnSelf);
            this.gbWork.Controls.Add(this.chkWithPymtDays);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.label6);
            this.KeyPreview = true;
            this.Name = "frmListInvoiceLump";
            this.Text = "Invoice List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
