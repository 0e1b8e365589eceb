namespace ABM_6.Forms.Invoice
{
    partial class frmListInvoice1
    {
        private void InitializeComponent()
        {
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnFilter = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbContainer = new System.Windows.Forms.GroupBox();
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
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.alstagent = new ObbeNix.ObbeNixGrid();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chkShowreference = new System.Windows.Forms.CheckBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.rdwogeneomm = new System.Windows.Forms.RadioButton();
            this.rdgeneomm = new System.Windows.Forms.RadioButton();
            this.rdall = new System.Windows.Forms.RadioButton();
            this.chkWithAddress = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(10, 10);
            this.pnlFooter.Size = new System.Drawing.Size(130, 24);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.TabIndex = 0;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(150, 10);
            this.btnFilter.Size = new System.Drawing.Size(130, 24);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Text = "&Filter";
            this.btnFilter.TabIndex = 1;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Location = new System.Drawing.Point(290, 10);
            this.pnlHeader.Size = new System.Drawing.Size(130, 24);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.TabIndex = 2;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(430, 10);
            this.lblHeader.Size = new System.Drawing.Size(130, 24);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "LIST INVOICE";
            this.lblHeader.TabIndex = 3;
            // 
            // gbContainer
            // 
            this.gbContainer.Location = new System.Drawing.Point(570, 10);
            this.gbContainer.Size = new System.Drawing.Size(130, 24);
            this.gbContainer.Name = "gbContainer";
            this.gbContainer.TabIndex = 4;
            // 
            // pnlFilter
            // 
            this.pnlFilter.Location = new System.Drawing.Point(710, 10);
            this.pnlFilter.Size = new System.Drawing.Size(130, 24);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.TabIndex = 5;
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Location = new System.Drawing.Point(850, 10);
            this.pnlSubHeader.Size = new System.Drawing.Size(130, 24);
            this.pnlSubHeader.Name = "pnlSubHeader";
            this.pnlSubHeader.TabIndex = 6;
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(10, 40);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            this.gbMain.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(150, 40);
            this.label3.Size = new System.Drawing.Size(130, 24);
            this.label3.Name = "label3";
            this.label3.Text = "&2 Inv No:";
            this.label3.TabIndex = 8;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(290, 40);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.TabIndex = 9;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(430, 40);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(570, 40);
            this.label11.Size = new System.Drawing.Size(130, 24);
            this.label11.Name = "label11";
            this.label11.Text = "To :";
            this.label11.TabIndex = 11;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(710, 40);
            this.label9.Size = new System.Drawing.Size(130, 24);
            this.label9.Name = "label9";
            this.label9.Text = "To :";
            this.label9.TabIndex = 12;
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(850, 40);
            this.txtAmountTo.Size = new System.Drawing.Size(130, 24);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 70);
            this.label8.Size = new System.Drawing.Size(130, 24);
            this.label8.Name = "label8";
            this.label8.Text = "&7 Amt From :";
            this.label8.TabIndex = 14;
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(150, 70);
            this.txtAmountFrom.Size = new System.Drawing.Size(130, 24);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(290, 70);
            this.label4.Size = new System.Drawing.Size(130, 24);
            this.label4.Name = "label4";
            this.label4.Text = "&3 LR No:";
            this.label4.TabIndex = 16;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(430, 70);
            this.txtLrNo.Size = new System.Drawing.Size(130, 24);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.TabIndex = 17;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(570, 70);
            this.pnlButtons.Size = new System.Drawing.Size(130, 24);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.TabIndex = 18;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(710, 70);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.TabIndex = 19;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(850, 70);
            this.btnCancel.Size = new System.Drawing.Size(130, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.TabIndex = 20;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(10, 100);
            this.btnEdit.Size = new System.Drawing.Size(130, 24);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Text = "&Edit";
            this.btnEdit.TabIndex = 21;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(150, 100);
            this.btnDelete.Size = new System.Drawing.Size(130, 24);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "&Delete";
            this.btnDelete.TabIndex = 22;
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Location = new System.Drawing.Point(290, 100);
            this.cmbCashCredit.Size = new System.Drawing.Size(130, 24);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.TabIndex = 23;
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.Location = new System.Drawing.Point(430, 100);
            this.cmbPaidType.Size = new System.Drawing.Size(130, 24);
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.TabIndex = 24;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(570, 100);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            this.txtCity.TabIndex = 25;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(710, 100);
            this.label14.Size = new System.Drawing.Size(130, 24);
            this.label14.Name = "label14";
            this.label14.Text = "&4 City:";
            this.label14.TabIndex = 26;
            // 
            // chkwithRate
            // 
            this.chkwithRate.Location = new System.Drawing.Point(850, 100);
            this.chkwithRate.Size = new System.Drawing.Size(130, 24);
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Text = "With  &Rate";
            this.chkwithRate.TabIndex = 27;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.Location = new System.Drawing.Point(10, 130);
            this.cmbPrintList.Size = new System.Drawing.Size(130, 24);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.TabIndex = 28;
            // 
            // txtPaymentDays
            // 
            this.txtPaymentDays.Location = new System.Drawing.Point(150, 130);
            this.txtPaymentDays.Size = new System.Drawing.Size(130, 24);
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.TabIndex = 29;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(290, 130);
            this.label5.Size = new System.Drawing.Size(130, 24);
            this.label5.Name = "label5";
            this.label5.Text = "Jobwork   A/c :";
            this.label5.TabIndex = 30;
            // 
            // cmbsales
            // 
            this.cmbsales.Location = new System.Drawing.Point(430, 130);
            this.cmbsales.Size = new System.Drawing.Size(130, 24);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.TabIndex = 31;
            // 
            // btnSMSSeviceNew
            // 
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(570, 130);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(130, 24);
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Text = "&SMS";
            this.btnSMSSeviceNew.TabIndex = 32;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(710, 130);
            this.label10.Size = new System.Drawing.Size(130, 24);
            this.label10.Name = "label10";
            this.label10.Text = "&0";
            this.label10.TabIndex = 33;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(850, 130);
            this.label12.Size = new System.Drawing.Size(130, 24);
            this.label12.Name = "label12";
            this.label12.Text = "&1";
            this.label12.TabIndex = 34;
            // 
            // btnRCVD
            // 
            this.btnRCVD.Location = new System.Drawing.Point(10, 160);
            this.btnRCVD.Size = new System.Drawing.Size(130, 24);
            this.btnRCVD.Name = "btnRCVD";
            this.btnRCVD.Text = "&Rcvd";
            this.btnRCVD.TabIndex = 35;
            // 
            // btnUpdateLRNo
            // 
            this.btnUpdateLRNo.Location = new System.Drawing.Point(150, 160);
            this.btnUpdateLRNo.Size = new System.Drawing.Size(130, 24);
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Text = "&L R No";
            this.btnUpdateLRNo.TabIndex = 36;
            // 
            // cmbyesno
            // 
            this.cmbyesno.Location = new System.Drawing.Point(290, 160);
            this.cmbyesno.Size = new System.Drawing.Size(130, 24);
            this.cmbyesno.Name = "cmbyesno";
            this.cmbyesno.TabIndex = 37;
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Location = new System.Drawing.Point(430, 160);
            this.dtpDueDate.Size = new System.Drawing.Size(130, 24);
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.TabIndex = 38;
            // 
            // BtnUpAComm
            // 
            this.BtnUpAComm.Location = new System.Drawing.Point(570, 160);
            this.BtnUpAComm.Size = new System.Drawing.Size(130, 24);
            this.BtnUpAComm.Name = "BtnUpAComm";
            this.BtnUpAComm.Text = "&U.Comm";
            this.BtnUpAComm.TabIndex = 39;
            // 
            // txtAgnetCommPer
            // 
            this.txtAgnetCommPer.Location = new System.Drawing.Point(710, 160);
            this.txtAgnetCommPer.Size = new System.Drawing.Size(130, 24);
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            this.txtAgnetCommPer.TabIndex = 40;
            // 
            // btnGenerateComm
            // 
            this.btnGenerateComm.Location = new System.Drawing.Point(850, 160);
            this.btnGenerateComm.Size = new System.Drawing.Size(130, 24);
            this.btnGenerateComm.Name = "btnGenerateComm";
            this.btnGenerateComm.Text = "&A.Comm";
            this.btnGenerateComm.TabIndex = 41;
            // 
            // CmbUser
            // 
            this.CmbUser.Location = new System.Drawing.Point(10, 190);
            this.CmbUser.Size = new System.Drawing.Size(130, 24);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.TabIndex = 42;
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new System.Drawing.Point(150, 190);
            this.alstFilter.Size = new System.Drawing.Size(130, 24);
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.TabIndex = 43;
            // 
            // alstagent
            // 
            this.alstagent.Location = new System.Drawing.Point(290, 190);
            this.alstagent.Size = new System.Drawing.Size(130, 24);
            this.alstagent.Name = "alstagent";
            this.alstagent.TabIndex = 44;
            // 
            // amPeriod
            // 
            this.amPeriod.Location = new System.Drawing.Point(10, 280);
            this.amPeriod.Month = "0";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.PeriodChanged += new AmisysPeriodL.AmisysPeriodL.PeriodChangedHandler(this.amPeriod_PeriodChanged);
            this.amPeriod.Load += new System.EventHandler(this.amPeriod_Load);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(430, 190);
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.Name = "label2";
            this.label2.Text = "&8 Agent:";
            this.label2.TabIndex = 45;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.Location = new System.Drawing.Point(570, 190);
            this.btnPrintNew.Size = new System.Drawing.Size(130, 24);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.TabIndex = 46;
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(710, 190);
            this.gbWork.Size = new System.Drawing.Size(130, 24);
            this.gbWork.Name = "gbWork";
            this.gbWork.TabIndex = 47;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 400);
            this.dataGridView1.Size = new System.Drawing.Size(900, 200);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 48;
            // 
            // chkShowreference
            // 
            this.chkShowreference.Location = new System.Drawing.Point(850, 190);
            this.chkShowreference.Size = new System.Drawing.Size(130, 24);
            this.chkShowreference.Name = "chkShowreference";
            this.chkShowreference.Text = "Op refer.";
            this.chkShowreference.TabIndex = 49;
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.Location = new System.Drawing.Point(10, 220);
            this.chkshowLastyer.Size = new System.Drawing.Size(130, 24);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Text = "LastYear Record";
            this.chkshowLastyer.TabIndex = 50;
            // 
            // imgSerch
            // 
            this.imgSerch.Location = new System.Drawing.Point(150, 220);
            this.imgSerch.Size = new System.Drawing.Size(130, 24);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.TabIndex = 51;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.Location = new System.Drawing.Point(290, 220);
            this.chkSelectAll.Size = new System.Drawing.Size(130, 24);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.TabIndex = 52;
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(430, 220);
            this.txtSerch.Size = new System.Drawing.Size(130, 24);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.TabIndex = 53;
            // 
            // rdwogeneomm
            // 
            this.rdwogeneomm.Location = new System.Drawing.Point(570, 220);
            this.rdwogeneomm.Size = new System.Drawing.Size(130, 24);
            this.rdwogeneomm.Name = "rdwogeneomm";
            this.rdwogeneomm.Text = "WithOut GenComm";
            this.rdwogeneomm.TabIndex = 54;
            // 
            // rdgeneomm
            // 
            this.rdgeneomm.Location = new System.Drawing.Point(710, 220);
            this.rdgeneomm.Size = new System.Drawing.Size(130, 24);
            this.rdgeneomm.Name = "rdgeneomm";
            this.rdgeneomm.Text = "Generated Comm";
            this.rdgeneomm.TabIndex = 55;
            // 
            // rdall
            // 
            this.rdall.Location = new System.Drawing.Point(850, 220);
            this.rdall.Size = new System.Drawing.Size(130, 24);
            this.rdall.Name = "rdall";
            this.rdall.Text = "&ALL";
            this.rdall.TabIndex = 56;
            // 
            // chkWithAddress
            // 
            this.chkWithAddress.Location = new System.Drawing.Point(10, 250);
            this.chkWithAddress.Size = new System.Drawing.Size(130, 24);
            this.chkWithAddress.Name = "chkWithAddress";
            this.chkWithAddress.Text = "With Address";
            this.chkWithAddress.TabIndex = 57;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(150, 250);
            this.label1.Size = new System.Drawing.Size(130, 24);
            this.label1.Name = "label1";
            this.label1.Text = "Comm On:";
            this.label1.TabIndex = 58;
            // 
            // alstHaste
            // 
            this.alstHaste.Location = new System.Drawing.Point(290, 250);
            this.alstHaste.Size = new System.Drawing.Size(130, 24);
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.TabIndex = 59;
            // 
            // cmbComm
            // 
            this.cmbComm.Location = new System.Drawing.Point(430, 250);
            this.cmbComm.Size = new System.Drawing.Size(130, 24);
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.TabIndex = 60;
            this.cmbComm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComm.Items.AddRange(new object[] { "----All---", "Rate", "Qty" });
            this.cmbComm.SelectedIndex = 0;
            // 
            // chkWithPymtDays
            // 
            this.chkWithPymtDays.Location = new System.Drawing.Point(570, 250);
            this.chkWithPymtDays.Size = new System.Drawing.Size(130, 24);
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Text = "With PymtDays";
            this.chkWithPymtDays.TabIndex = 61;
            this.btnDelete.Click += this.btnDelete_Click;
            this.btnFilter.Click += this.btnFilter_Click;
            this.pnlFilter.Paint += this.pnlFilter_Paint;
            this.alstFilter.ShowList += this.alstFilter_ShowList;
            this.alstFilter.SelIndexChanged += this.alstFilter_SelIndexChanged;
            this.alstFilter.Load += this.alstFilter_Load;
            this.txtInvoiceNo.TextChanged += this.txtInvoiceNo_TextChanged;
            this.txtInvoiceNo.Leave += this.txtInvoiceNo_Leave;
            this.chkSelectAll.Click += this.chkSelectAll_Click;
            this.btnUpdateLRNo.Click += this.btnUpdateLRNo_Click;
            this.alstFilter.KeyPress += this.alstFilter_KeyPress;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.KeyPress += this.frmListInvoice1_KeyPress;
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
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.CmbUser.SelectedIndexChanged += this.CmbUser_SelectedIndexChanged;
            this.CmbUser.SelectedIndexChanged += this.CmbUser_SelectedIndexChanged_1;
            this.chkshowLastyer.CheckedChanged += this.chkshowLastyer_CheckedChanged;
            this.rdwogeneomm.CheckedChanged += this.rdwogeneomm_CheckedChanged;
            this.chkShowreference.CheckedChanged += this.chkShowreference_CheckedChanged;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.lblHeader.Click += this.lblHeader_Click;
            this.alstagent.SelIndexChanged += this.alstagent_SelIndexChanged;
            this.alstagent.ShowList += this.alstagent_ShowList;
            this.btnPrintNew.Click += this.btnPrintNew_Click;
            this.FormClosed += this.frmListInvoice1_FormClosed;
            this.alstHaste.ShowList += this.alstHaste_ShowList;
            this.alstHaste.SelIndexChanged += this.alstHaste_SelIndexChanged;
            this.cmbComm.SelectedIndexChanged += this.cmbComm_SelectedIndexChanged;
            this.chkWithPymtDays.Click += this.chkWithPymtDays_Click;
            this.Load += this.frmListInvoice1_Load;
            this.Activated += this.frmListInvoice1_Activated;
            this.btnEdit.Click += this.btnEdit_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            // 
            // frmListInvoice1
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblHeader);
            // These hold no control here: the theme stretches them over the boxes, in front of them.
            this.gbContainer.Visible = this.pnlFilter.Visible = this.pnlSubHeader.Visible = false;
            this.Controls.Add(this.gbContainer);
            this.Controls.Add(this.pnlFilter);
            this.Controls.Add(this.pnlSubHeader);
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
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.chkPrintPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.cmbCashCredit);
            this.Controls.Add(this.cmbPaidType);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.chkwithRate);
            this.Controls.Add(this.cmbPrintList);
            this.Controls.Add(this.txtPaymentDays);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbsales);
            this.Controls.Add(this.btnSMSSeviceNew);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnRCVD);
            this.Controls.Add(this.btnUpdateLRNo);
            this.Controls.Add(this.cmbyesno);
            this.Controls.Add(this.dtpDueDate);
            this.Controls.Add(this.BtnUpAComm);
            this.Controls.Add(this.txtAgnetCommPer);
            this.Controls.Add(this.btnGenerateComm);
            this.Controls.Add(this.CmbUser);
            this.Controls.Add(this.alstFilter);
            this.Controls.Add(this.alstagent);
            this.Controls.Add(this.amPeriod);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnPrintNew);
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.chkShowreference);
            this.Controls.Add(this.chkshowLastyer);
            this.Controls.Add(this.imgSerch);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.txtSerch);
            this.Controls.Add(this.rdwogeneomm);
            this.Controls.Add(this.rdgeneomm);
            this.Controls.Add(this.rdall);
            this.Controls.Add(this.chkWithAddress);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.alstHaste);
            this.Controls.Add(this.cmbComm);
            this.Controls.Add(this.chkWithPymtDays);
            this.KeyPreview = true;
            this.Name = "frmListInvoice1";
            this.Text = "List Invoice";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
