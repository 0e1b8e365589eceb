namespace ABM_6.Forms.GInvoice
{
    partial class frmGInvoiceGARRERELList
    {
        private void InitializeComponent()
        {
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnFilter = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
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
            this.btnInvoiceList1 = new System.Windows.Forms.Button();
            this.btnInvoiceList = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnPackingSlip = new System.Windows.Forms.Button();
            this.btnTransport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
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
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.txtPaymentDays = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbsales = new System.Windows.Forms.ComboBox();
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
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.chkShowreference = new System.Windows.Forms.CheckBox();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.alstagent = new ObbeNix.ObbeNixGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
            this.ChkWithAddress = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btnManualClear = new System.Windows.Forms.Button();
            this.amisysPeriod1 = new AmisysPeriodL.AmisysPeriodL();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.cmbCommission = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbOrderBy = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbLocalOutStation = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.cmbRegisterd = new System.Windows.Forms.ComboBox();
            this.chkEmail = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.cmbDiscountSign = new System.Windows.Forms.ComboBox();
            this.label81 = new System.Windows.Forms.Label();
            this.chkWhatsapp = new System.Windows.Forms.CheckBox();
            this.cmbItemCategory = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.cmbFilterByInvoices = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbinvoicetype = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbCustomerType = new System.Windows.Forms.ComboBox();
            this.button3 = new System.Windows.Forms.Button();
            this.cmbFieldType = new System.Windows.Forms.ComboBox();
            this.cmbMSME = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtAccSubType = new System.Windows.Forms.TextBox();
            this.txtSalesType = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtState = new System.Windows.Forms.TextBox();
            this.chkwhatsappnew = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(0, 25);
            this.gbWork.Size = new System.Drawing.Size(1010, 660);
            this.gbWork.Text = "Add item";
            // cmbFilter
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Location = new System.Drawing.Point(10, 40);
            this.cmbFilter.Size = new System.Drawing.Size(150, 22);
            this.cmbFilter.SelectedIndexChanged += this.cmbFilter_SelectedIndexChanged;
            this.Controls.Add(this.gbWork);
            this.gbWork.Controls.Add(this.cmbFilter);
            // pnlFooter
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Location = new System.Drawing.Point(326, 10);
            this.pnlFooter.Size = new System.Drawing.Size(150, 22);
            this.Controls.Add(this.pnlFooter);
            // btnFilter
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Location = new System.Drawing.Point(175, 40);
            this.btnFilter.Size = new System.Drawing.Size(150, 22);
            this.btnFilter.Text = "&Filter";
            this.btnFilter.Click += this.btnFilter_Click;
            this.gbWork.Controls.Add(this.btnFilter);
            // pnlHeader
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Location = new System.Drawing.Point(642, 10);
            this.pnlHeader.Size = new System.Drawing.Size(150, 22);
            this.Controls.Add(this.pnlHeader);
            // lblHeader
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Location = new System.Drawing.Point(340, 40);
            this.lblHeader.Size = new System.Drawing.Size(100, 22);
            this.lblHeader.Text = "G INVOICE GARREREL";
            this.lblHeader.Click += this.lblHeader_Click;
            this.gbWork.Controls.Add(this.lblHeader);
            // gbWork1
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Location = new System.Drawing.Point(505, 40);
            this.gbWork1.Size = new System.Drawing.Size(150, 22);
            this.gbWork1.Text = "Work";
            this.gbWork1.Enter += this.gbWork1_Enter;
            this.gbWork.Controls.Add(this.gbWork1);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 524);
            this.dataGridView1.Size = new System.Drawing.Size(990, 300);
            this.dataGridView1.KeyDown += this.dataGridView1_KeyDown;
            this.dataGridView1.ColumnHeaderMouseClick += this.dataGridView1_ColumnHeaderMouseClick;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.dataGridView1.CellMouseLeave += this.dataGridView1_CellMouseLeave;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.dataGridView1.CellClick += this.dataGridView1_CellClick;
            this.gbWork.Controls.Add(this.dataGridView1);
            // gbMain
            this.gbMain.Name = "gbMain";
            this.gbMain.Location = new System.Drawing.Point(1066, 10);
            this.gbMain.Size = new System.Drawing.Size(150, 22);
            this.gbMain.Text = " ";
            this.gbMain.Enter += this.gbMain_Enter;
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            // label3
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(670, 40);
            this.label3.Size = new System.Drawing.Size(100, 22);
            this.label3.Text = "&2 Inv No:";
            this.gbWork.Controls.Add(this.label3);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(835, 40);
            this.txtInvoiceNo.Size = new System.Drawing.Size(150, 22);
            this.txtInvoiceNo.KeyPress += this.txtInvoiceNo_KeyPress;
            this.txtInvoiceNo.TextChanged += this.txtInvoiceNo_TextChanged;
            this.txtInvoiceNo.Leave += this.txtInvoiceNo_Leave;
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(10, 68);
            this.txtTransport.Size = new System.Drawing.Size(150, 22);
            this.txtTransport.TextChanged += this.txtTransport_TextChanged;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.gbWork.Controls.Add(this.txtTransport);
            // label11
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(175, 68);
            this.label11.Size = new System.Drawing.Size(100, 22);
            this.label11.Text = "To :";
            this.label11.Click += this.label11_Click;
            this.gbWork.Controls.Add(this.label11);
            // label9
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(340, 68);
            this.label9.Size = new System.Drawing.Size(100, 22);
            this.label9.Text = "To :";
            this.gbWork.Controls.Add(this.label9);
            // txtAmountTo
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Location = new System.Drawing.Point(505, 68);
            this.txtAmountTo.Size = new System.Drawing.Size(150, 22);
            this.txtAmountTo.KeyPress += this.txtAmountTo_KeyPress;
            this.gbWork.Controls.Add(this.txtAmountTo);
            // label8
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(670, 68);
            this.label8.Size = new System.Drawing.Size(100, 22);
            this.label8.Text = "&7 Amt From :";
            this.gbWork.Controls.Add(this.label8);
            // txtAmountFrom
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Location = new System.Drawing.Point(835, 68);
            this.txtAmountFrom.Size = new System.Drawing.Size(150, 22);
            this.txtAmountFrom.KeyPress += this.txtAmountFrom_KeyPress;
            this.gbWork.Controls.Add(this.txtAmountFrom);
            // label4
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(10, 96);
            this.label4.Size = new System.Drawing.Size(100, 22);
            this.label4.Text = "&3 LR No:";
            this.gbWork.Controls.Add(this.label4);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(175, 96);
            this.txtLrNo.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.txtLrNo);
            // btnInvoiceList1
            this.btnInvoiceList1.Name = "btnInvoiceList1";
            this.btnInvoiceList1.Location = new System.Drawing.Point(340, 96);
            this.btnInvoiceList1.Size = new System.Drawing.Size(150, 22);
            this.btnInvoiceList1.Text = "&InvoiceList";
            this.btnInvoiceList1.Click += this.btnInvoiceList1_Click;
            this.gbWork.Controls.Add(this.btnInvoiceList1);
            // btnInvoiceList
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Location = new System.Drawing.Point(505, 96);
            this.btnInvoiceList.Size = new System.Drawing.Size(150, 22);
            this.btnInvoiceList.Text = "&InvoiceList";
            this.btnInvoiceList.Click += this.btnInvoiceList_Click;
            this.gbWork.Controls.Add(this.btnInvoiceList);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(670, 96);
            this.chkPrintPreview.Size = new System.Drawing.Size(150, 22);
            this.chkPrintPreview.Text = "Print Preview";
            this.gbWork.Controls.Add(this.chkPrintPreview);
            // btnPackingSlip
            this.btnPackingSlip.Name = "btnPackingSlip";
            this.btnPackingSlip.Location = new System.Drawing.Point(835, 96);
            this.btnPackingSlip.Size = new System.Drawing.Size(150, 22);
            this.btnPackingSlip.Text = "Packing\r\nSlip";
            this.btnPackingSlip.Click += this.btnPackingSlip_Click;
            this.gbWork.Controls.Add(this.btnPackingSlip);
            // btnTransport
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Location = new System.Drawing.Point(10, 124);
            this.btnTransport.Size = new System.Drawing.Size(150, 22);
            this.btnTransport.Text = "&Transport";
            this.btnTransport.Click += this.btnTransport_Click;
            this.gbWork.Controls.Add(this.btnTransport);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(175, 124);
            this.btnCancel.Size = new System.Drawing.Size(150, 22);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += this.btnCancel_Click;
            this.gbWork.Controls.Add(this.btnCancel);
            // btnEdit
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Location = new System.Drawing.Point(340, 124);
            this.btnEdit.Size = new System.Drawing.Size(150, 22);
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += this.btnEdit_Click;
            this.gbWork.Controls.Add(this.btnEdit);
            // btnDelete
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Location = new System.Drawing.Point(505, 124);
            this.btnDelete.Size = new System.Drawing.Size(150, 22);
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += this.btnDelete_Click;
            this.gbWork.Controls.Add(this.btnDelete);
            // btnsalesRegister
            this.btnsalesRegister.Name = "btnsalesRegister";
            this.btnsalesRegister.Location = new System.Drawing.Point(670, 124);
            this.btnsalesRegister.Size = new System.Drawing.Size(150, 22);
            this.btnsalesRegister.Text = "Sales Reg.";
            this.btnsalesRegister.Click += this.btnsalesRegister_Click;
            this.gbWork.Controls.Add(this.btnsalesRegister);
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(835, 124);
            this.cmbCashCredit.Size = new System.Drawing.Size(150, 22);
            this.cmbCashCredit.SelectedIndexChanged += this.cmbCashCredit_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbCashCredit);
            // btnDueList
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Location = new System.Drawing.Point(10, 152);
            this.btnDueList.Size = new System.Drawing.Size(150, 22);
            this.btnDueList.Text = "&Cust Due List";
            this.btnDueList.Click += this.btnDueList_Click;
            this.gbWork.Controls.Add(this.btnDueList);
            // cmbPaidType
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Location = new System.Drawing.Point(175, 152);
            this.cmbPaidType.Size = new System.Drawing.Size(150, 22);
            this.cmbPaidType.SelectedIndexChanged += this.cmbPaidType_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbPaidType);
            // btnAgenDuelist
            this.btnAgenDuelist.Name = "btnAgenDuelist";
            this.btnAgenDuelist.Location = new System.Drawing.Point(340, 152);
            this.btnAgenDuelist.Size = new System.Drawing.Size(150, 22);
            this.btnAgenDuelist.Text = "&Agent Due List";
            this.btnAgenDuelist.Click += this.btnAgenDuelist_Click;
            this.gbWork.Controls.Add(this.btnAgenDuelist);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(505, 152);
            this.txtCity.Size = new System.Drawing.Size(150, 22);
            this.txtCity.TextChanged += this.txtCity_TextChanged;
            this.txtCity.KeyDown += this.txtCity_KeyDown;
            this.gbWork.Controls.Add(this.txtCity);
            // label14
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(670, 152);
            this.label14.Size = new System.Drawing.Size(100, 22);
            this.label14.Text = "&4 City:";
            this.label14.Click += this.label14_Click;
            this.gbWork.Controls.Add(this.label14);
            // chkwithRate
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Location = new System.Drawing.Point(835, 152);
            this.chkwithRate.Size = new System.Drawing.Size(150, 22);
            this.chkwithRate.Text = "With  &Rate";
            this.gbWork.Controls.Add(this.chkwithRate);
            // btnChalln
            this.btnChalln.Name = "btnChalln";
            this.btnChalln.Location = new System.Drawing.Point(10, 180);
            this.btnChalln.Size = new System.Drawing.Size(150, 22);
            this.btnChalln.Text = "Delivery\r\nC&hallan\r\n";
            this.btnChalln.Click += this.btnChalln_Click;
            this.gbWork.Controls.Add(this.btnChalln);
            // btnInvoiceNew
            this.btnInvoiceNew.Name = "btnInvoiceNew";
            this.btnInvoiceNew.Location = new System.Drawing.Point(175, 180);
            this.btnInvoiceNew.Size = new System.Drawing.Size(150, 22);
            this.btnInvoiceNew.Text = "&Invoice";
            this.btnInvoiceNew.Click += this.btnInvoiceNew_Click;
            this.gbWork.Controls.Add(this.btnInvoiceNew);
            // cmbPrintList
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Location = new System.Drawing.Point(340, 180);
            this.cmbPrintList.Size = new System.Drawing.Size(150, 22);
            this.cmbPrintList.SelectedIndexChanged += this.cmbPrintList_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbPrintList);
            // txtPaymentDays
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.Location = new System.Drawing.Point(505, 180);
            this.txtPaymentDays.Size = new System.Drawing.Size(150, 22);
            this.txtPaymentDays.KeyPress += this.txtPaymentDays_KeyPress;
            this.txtPaymentDays.TextChanged += this.txtPaymentDays_TextChanged;
            this.gbWork.Controls.Add(this.txtPaymentDays);
            // label5
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(670, 180);
            this.label5.Size = new System.Drawing.Size(100, 22);
            this.label5.Text = "Jobwork   A/c :";
            this.gbWork.Controls.Add(this.label5);
            // cmbsales
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Location = new System.Drawing.Point(835, 180);
            this.cmbsales.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.cmbsales);
            // btnSMSSeviceNew
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(10, 208);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(150, 22);
            this.btnSMSSeviceNew.Text = "&SMS";
            this.btnSMSSeviceNew.Click += this.btnSMSSeviceNew_Click;
            this.gbWork.Controls.Add(this.btnSMSSeviceNew);
            // chkSelectAll
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Location = new System.Drawing.Point(175, 208);
            this.chkSelectAll.Size = new System.Drawing.Size(150, 22);
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.CheckedChanged += this.chkSelectAll_CheckedChanged;
            this.chkSelectAll.Click += this.chkSelectAll_Click;
            this.gbWork.Controls.Add(this.chkSelectAll);
            // cmbsendSMS
            this.cmbsendSMS.Name = "cmbsendSMS";
            this.cmbsendSMS.Location = new System.Drawing.Point(340, 208);
            this.cmbsendSMS.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.cmbsendSMS);
            // label10
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(505, 208);
            this.label10.Size = new System.Drawing.Size(100, 22);
            this.label10.Text = "&0";
            this.gbWork.Controls.Add(this.label10);
            // label12
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(670, 208);
            this.label12.Size = new System.Drawing.Size(100, 22);
            this.label12.Text = "Agnet Comm Per";
            this.gbWork.Controls.Add(this.label12);
            // btnRCVD
            this.btnRCVD.Name = "btnRCVD";
            this.btnRCVD.Location = new System.Drawing.Point(835, 208);
            this.btnRCVD.Size = new System.Drawing.Size(150, 22);
            this.btnRCVD.Text = "&Rcvd";
            this.btnRCVD.Click += this.btnRCVD_Click;
            this.gbWork.Controls.Add(this.btnRCVD);
            // btnUpdateLRNo
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Location = new System.Drawing.Point(10, 236);
            this.btnUpdateLRNo.Size = new System.Drawing.Size(150, 22);
            this.btnUpdateLRNo.Text = "&L R No";
            this.btnUpdateLRNo.Click += this.btnUpdateLRNo_Click;
            this.gbWork.Controls.Add(this.btnUpdateLRNo);
            // cmbyesno
            this.cmbyesno.Name = "cmbyesno";
            this.cmbyesno.Location = new System.Drawing.Point(175, 236);
            this.cmbyesno.Size = new System.Drawing.Size(150, 22);
            this.cmbyesno.SelectedIndexChanged += this.cmbyesno_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbyesno);
            // dtpDueDate
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Location = new System.Drawing.Point(340, 236);
            this.dtpDueDate.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.dtpDueDate);
            // BtnUpAComm
            this.BtnUpAComm.Name = "BtnUpAComm";
            this.BtnUpAComm.Location = new System.Drawing.Point(505, 236);
            this.BtnUpAComm.Size = new System.Drawing.Size(150, 22);
            this.BtnUpAComm.Text = "&U.Comm";
            this.BtnUpAComm.MouseHover += this.BtnUpAComm_MouseHover;
            this.BtnUpAComm.Click += this.BtnUpAComm_Click;
            this.gbWork.Controls.Add(this.BtnUpAComm);
            // txtAgnetCommPer
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            this.txtAgnetCommPer.Location = new System.Drawing.Point(670, 236);
            this.txtAgnetCommPer.Size = new System.Drawing.Size(150, 22);
            this.txtAgnetCommPer.KeyPress += this.txtAgnetCommPer_KeyPress;
            this.gbWork.Controls.Add(this.txtAgnetCommPer);
            // btnGenerateComm
            this.btnGenerateComm.Name = "btnGenerateComm";
            this.btnGenerateComm.Location = new System.Drawing.Point(835, 236);
            this.btnGenerateComm.Size = new System.Drawing.Size(150, 22);
            this.btnGenerateComm.Text = "&A.Comm";
            this.btnGenerateComm.Click += this.btnGenerateComm_Click;
            this.gbWork.Controls.Add(this.btnGenerateComm);
            // rdgeneomm
            this.rdgeneomm.Name = "rdgeneomm";
            this.rdgeneomm.Text = "Generated Comm";
            this.rdgeneomm.Location = new System.Drawing.Point(10, 264);
            this.rdgeneomm.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.rdgeneomm);
            // rdwogeneomm
            this.rdwogeneomm.Name = "rdwogeneomm";
            this.rdwogeneomm.Text = "WithOut GenComm";
            this.rdwogeneomm.Location = new System.Drawing.Point(175, 264);
            this.rdwogeneomm.Size = new System.Drawing.Size(150, 22);
            this.rdwogeneomm.CheckedChanged += this.rdwogeneomm_CheckedChanged;
            this.gbWork.Controls.Add(this.rdwogeneomm);
            // rdall
            this.rdall.Name = "rdall";
            this.rdall.Text = "&ALL";
            this.rdall.Location = new System.Drawing.Point(340, 264);
            this.rdall.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.rdall);
            // txtSerch
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(505, 264);
            this.txtSerch.Size = new System.Drawing.Size(150, 22);
            this.txtSerch.Leave += this.txtSerch_Leave;
            this.txtSerch.TextChanged += this.txtSerch_TextChanged;
            this.gbWork.Controls.Add(this.txtSerch);
            // CmbUser
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Location = new System.Drawing.Point(670, 264);
            this.CmbUser.Size = new System.Drawing.Size(150, 22);
            this.CmbUser.SelectedIndexChanged += this.CmbUser_SelectedIndexChanged_1;
            this.gbWork.Controls.Add(this.CmbUser);
            // chkshowLastyer
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Location = new System.Drawing.Point(835, 264);
            this.chkshowLastyer.Size = new System.Drawing.Size(150, 22);
            this.chkshowLastyer.Text = "LastYear Record";
            this.chkshowLastyer.CheckedChanged += this.chkshowLastyer_CheckedChanged;
            this.gbWork.Controls.Add(this.chkshowLastyer);
            // chkShowreference
            this.chkShowreference.Name = "chkShowreference";
            this.chkShowreference.Location = new System.Drawing.Point(10, 292);
            this.chkShowreference.Size = new System.Drawing.Size(150, 22);
            this.chkShowreference.Text = "Op refer.";
            this.chkShowreference.CheckedChanged += this.chkShowreference_CheckedChanged;
            this.gbWork.Controls.Add(this.chkShowreference);
            // alstFilter
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.Location = new System.Drawing.Point(175, 292);
            this.alstFilter.Size = new System.Drawing.Size(150, 22);
            this.alstFilter.Load += this.alstFilter_Load;
            this.alstFilter.KeyPress += this.alstFilter_KeyPress;
            this.gbWork.Controls.Add(this.alstFilter);
            // alstagent
            this.alstagent.Name = "alstagent";
            this.alstagent.Location = new System.Drawing.Point(340, 292);
            this.alstagent.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.alstagent);
            // label2
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(505, 292);
            this.label2.Size = new System.Drawing.Size(100, 22);
            this.label2.Text = "&8 Agent:";
            this.gbWork.Controls.Add(this.label2);
            // btnPrintNew
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Location = new System.Drawing.Point(670, 292);
            this.btnPrintNew.Size = new System.Drawing.Size(150, 22);
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.Click += this.btnPrintNew_Click;
            this.gbWork.Controls.Add(this.btnPrintNew);
            // chkWithPymtDays
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Location = new System.Drawing.Point(835, 292);
            this.chkWithPymtDays.Size = new System.Drawing.Size(150, 22);
            this.chkWithPymtDays.Text = "With PymtDays";
            this.chkWithPymtDays.Click += this.chkWithPymtDays_Click;
            this.gbWork.Controls.Add(this.chkWithPymtDays);
            // ChkWithAddress
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Location = new System.Drawing.Point(10, 320);
            this.ChkWithAddress.Size = new System.Drawing.Size(150, 22);
            this.ChkWithAddress.Text = "With Address";
            this.gbWork.Controls.Add(this.ChkWithAddress);
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new System.Drawing.Point(175, 320);
            this.groupBox1.Size = new System.Drawing.Size(150, 22);
            this.groupBox1.Text = " ";
            this.groupBox1.Enter += this.groupBox1_Enter;
            this.gbWork.Controls.Add(this.groupBox1);
            // txtBaleNo
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(340, 320);
            this.txtBaleNo.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.txtBaleNo);
            // label17
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(505, 320);
            this.label17.Size = new System.Drawing.Size(100, 22);
            this.label17.Text = "Bale No :";
            this.gbWork.Controls.Add(this.label17);
            // btnManualClear
            this.btnManualClear.Name = "btnManualClear";
            this.btnManualClear.Location = new System.Drawing.Point(670, 320);
            this.btnManualClear.Size = new System.Drawing.Size(150, 22);
            this.btnManualClear.Text = "&M.Clear";
            this.btnManualClear.Click += this.btnManualClear_Click;
            this.gbWork.Controls.Add(this.btnManualClear);
            // amisysPeriod1
            this.amisysPeriod1.Name = "amisysPeriod1";
            this.amisysPeriod1.Location = new System.Drawing.Point(835, 320);
            this.amisysPeriod1.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.amisysPeriod1);
            // checkBox1
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Location = new System.Drawing.Point(10, 348);
            this.checkBox1.Size = new System.Drawing.Size(150, 22);
            this.checkBox1.Text = "Period";
            this.checkBox1.CheckedChanged += this.checkBox1_CheckedChanged;
            this.gbWork.Controls.Add(this.checkBox1);
            // amPeriod
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Location = new System.Drawing.Point(175, 348);
            this.amPeriod.Size = new System.Drawing.Size(150, 22);
            this.amPeriod.Load += this.amPeriod_Load;
            this.gbWork.Controls.Add(this.amPeriod);
            // cmbCommission
            this.cmbCommission.Name = "cmbCommission";
            this.cmbCommission.Location = new System.Drawing.Point(340, 348);
            this.cmbCommission.Size = new System.Drawing.Size(150, 22);
            this.cmbCommission.SelectedIndexChanged += this.cmbCommission_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbCommission);
            // label13
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(505, 348);
            this.label13.Size = new System.Drawing.Size(100, 22);
            this.label13.Text = "Order By";
            this.gbWork.Controls.Add(this.label13);
            // cmbOrderBy
            this.cmbOrderBy.Name = "cmbOrderBy";
            this.cmbOrderBy.Location = new System.Drawing.Point(670, 348);
            this.cmbOrderBy.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.cmbOrderBy);
            // label15
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(835, 348);
            this.label15.Size = new System.Drawing.Size(100, 22);
            this.label15.Text = "Sales : ";
            this.gbWork.Controls.Add(this.label15);
            // panel1
            this.panel1.Name = "panel1";
            this.panel1.Location = new System.Drawing.Point(10, 376);
            this.panel1.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.panel1);
            // cmbLocalOutStation
            this.cmbLocalOutStation.Name = "cmbLocalOutStation";
            this.cmbLocalOutStation.Location = new System.Drawing.Point(175, 376);
            this.cmbLocalOutStation.Size = new System.Drawing.Size(150, 22);
            this.cmbLocalOutStation.SelectedIndexChanged += this.cmbLocalOutStation_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbLocalOutStation);
            // label52
            this.label52.Name = "label52";
            this.label52.Location = new System.Drawing.Point(340, 376);
            this.label52.Size = new System.Drawing.Size(100, 22);
            this.label52.Text = "GST Type :";
            this.gbWork.Controls.Add(this.label52);
            // cmbRegisterd
            this.cmbRegisterd.Name = "cmbRegisterd";
            this.cmbRegisterd.Location = new System.Drawing.Point(505, 376);
            this.cmbRegisterd.Size = new System.Drawing.Size(150, 22);
            this.cmbRegisterd.SelectedIndexChanged += this.cmbRegisterd_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbRegisterd);
            // chkEmail
            this.chkEmail.Name = "chkEmail";
            this.chkEmail.Location = new System.Drawing.Point(670, 376);
            this.chkEmail.Size = new System.Drawing.Size(150, 22);
            this.chkEmail.Text = "E-Mail";
            this.chkEmail.CheckedChanged += this.chkEmail_CheckedChanged;
            this.gbWork.Controls.Add(this.chkEmail);
            // button1
            this.button1.Name = "button1";
            this.button1.Location = new System.Drawing.Point(835, 376);
            this.button1.Size = new System.Drawing.Size(150, 22);
            this.button1.Text = "Update Net Amount In Invoice Master";
            this.button1.Click += this.button1_Click;
            this.gbWork.Controls.Add(this.button1);
            // label1
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(10, 404);
            this.label1.Size = new System.Drawing.Size(100, 22);
            this.label1.Text = "Discount% :";
            this.gbWork.Controls.Add(this.label1);
            // txtDiscount
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Location = new System.Drawing.Point(175, 404);
            this.txtDiscount.Size = new System.Drawing.Size(150, 22);
            this.txtDiscount.KeyPress += this.txtDiscount_KeyPress;
            this.gbWork.Controls.Add(this.txtDiscount);
            // cmbDiscountSign
            this.cmbDiscountSign.Name = "cmbDiscountSign";
            this.cmbDiscountSign.Location = new System.Drawing.Point(340, 404);
            this.cmbDiscountSign.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.cmbDiscountSign);
            // label81
            this.label81.Name = "label81";
            this.label81.Location = new System.Drawing.Point(505, 404);
            this.label81.Size = new System.Drawing.Size(100, 22);
            this.label81.Text = "Category:";
            this.gbWork.Controls.Add(this.label81);
            // chkWhatsapp
            this.chkWhatsapp.Name = "chkWhatsapp";
            this.chkWhatsapp.Location = new System.Drawing.Point(670, 404);
            this.chkWhatsapp.Size = new System.Drawing.Size(150, 22);
            this.chkWhatsapp.Text = "WhatsApp";
            this.chkWhatsapp.CheckedChanged += this.chkWhatsapp_CheckedChanged;
            this.gbWork.Controls.Add(this.chkWhatsapp);
            // cmbItemCategory
            this.cmbItemCategory.Name = "cmbItemCategory";
            this.cmbItemCategory.Location = new System.Drawing.Point(835, 404);
            this.cmbItemCategory.Size = new System.Drawing.Size(150, 22);
            this.cmbItemCategory.SelectedIndexChanged += this.cmbItemCategory_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbItemCategory);
            // label23
            this.label23.Name = "label23";
            this.label23.Location = new System.Drawing.Point(10, 432);
            this.label23.Size = new System.Drawing.Size(100, 22);
            this.label23.Text = "Purchase  Type:";
            this.gbWork.Controls.Add(this.label23);
            // cmbCategory
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Location = new System.Drawing.Point(175, 432);
            this.cmbCategory.Size = new System.Drawing.Size(150, 22);
            this.cmbCategory.SelectedIndexChanged += this.cmbCategory_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbCategory);
            // label29
            this.label29.Name = "label29";
            this.label29.Location = new System.Drawing.Point(340, 432);
            this.label29.Size = new System.Drawing.Size(100, 22);
            this.label29.Text = "Filter By Invoices";
            this.gbWork.Controls.Add(this.label29);
            // cmbFilterByInvoices
            this.cmbFilterByInvoices.Name = "cmbFilterByInvoices";
            this.cmbFilterByInvoices.Location = new System.Drawing.Point(505, 432);
            this.cmbFilterByInvoices.Size = new System.Drawing.Size(150, 22);
            this.cmbFilterByInvoices.SelectedIndexChanged += this.cmbFilterByInvoices_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbFilterByInvoices);
            // label6
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(670, 432);
            this.label6.Size = new System.Drawing.Size(100, 22);
            this.label6.Text = "Invoicetype";
            this.gbWork.Controls.Add(this.label6);
            // cmbinvoicetype
            this.cmbinvoicetype.Name = "cmbinvoicetype";
            this.cmbinvoicetype.Location = new System.Drawing.Point(835, 432);
            this.cmbinvoicetype.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.cmbinvoicetype);
            // label7
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(10, 460);
            this.label7.Size = new System.Drawing.Size(100, 22);
            this.label7.Text = "CustType:";
            this.gbWork.Controls.Add(this.label7);
            // cmbCustomerType
            this.cmbCustomerType.Name = "cmbCustomerType";
            this.cmbCustomerType.Location = new System.Drawing.Point(175, 460);
            this.cmbCustomerType.Size = new System.Drawing.Size(150, 22);
            this.cmbCustomerType.SelectedIndexChanged += this.cmbCustomerType_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbCustomerType);
            // button3
            this.button3.Name = "button3";
            this.button3.Location = new System.Drawing.Point(340, 460);
            this.button3.Size = new System.Drawing.Size(150, 22);
            this.button3.Text = "Send Whatsup";
            this.button3.Click += this.button3_Click;
            this.gbWork.Controls.Add(this.button3);
            // cmbFieldType
            this.cmbFieldType.Name = "cmbFieldType";
            this.cmbFieldType.Location = new System.Drawing.Point(505, 460);
            this.cmbFieldType.Size = new System.Drawing.Size(150, 22);
            this.gbWork.Controls.Add(this.cmbFieldType);
            // cmbMSME
            this.cmbMSME.Name = "cmbMSME";
            this.cmbMSME.Location = new System.Drawing.Point(670, 460);
            this.cmbMSME.Size = new System.Drawing.Size(150, 22);
            this.cmbMSME.SelectedIndexChanged += this.cmbMSME_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbMSME);
            // label32
            this.label32.Name = "label32";
            this.label32.Location = new System.Drawing.Point(835, 460);
            this.label32.Size = new System.Drawing.Size(100, 22);
            this.label32.Text = "";
            this.gbWork.Controls.Add(this.label32);
            // txtAccSubType
            this.txtAccSubType.Name = "txtAccSubType";
            this.txtAccSubType.Location = new System.Drawing.Point(10, 488);
            this.txtAccSubType.Size = new System.Drawing.Size(150, 22);
            this.txtAccSubType.KeyDown += this.txtAccSubType_KeyDown;
            this.txtAccSubType.TextChanged += this.txtAccSubType_TextChanged;
            this.gbWork.Controls.Add(this.txtAccSubType);
            // txtSalesType
            this.txtSalesType.Name = "txtSalesType";
            this.txtSalesType.Location = new System.Drawing.Point(175, 488);
            this.txtSalesType.Size = new System.Drawing.Size(150, 22);
            this.txtSalesType.TextChanged += this.txtSalesType_TextChanged;
            this.txtSalesType.KeyDown += this.txtSalesType_KeyDown;
            this.gbWork.Controls.Add(this.txtSalesType);
            // label16
            this.label16.Name = "label16";
            this.label16.Location = new System.Drawing.Point(340, 488);
            this.label16.Size = new System.Drawing.Size(100, 22);
            this.label16.Text = "State:";
            this.gbWork.Controls.Add(this.label16);
            // txtState
            this.txtState.Name = "txtState";
            this.txtState.Location = new System.Drawing.Point(505, 488);
            this.txtState.Size = new System.Drawing.Size(150, 22);
            this.txtState.KeyDown += this.txtState_KeyDown;
            this.txtState.TextChanged += this.txtState_TextChanged;
            this.gbWork.Controls.Add(this.txtState);
            // chkwhatsappnew
            this.chkwhatsappnew.Name = "chkwhatsappnew";
            this.chkwhatsappnew.Location = new System.Drawing.Point(670, 488);
            this.chkwhatsappnew.Size = new System.Drawing.Size(150, 22);
            this.chkwhatsappnew.Text = "Whatsappnew";
            this.chkwhatsappnew.CheckedChanged += this.chkwhatsappnew_CheckedChanged;
            this.gbWork.Controls.Add(this.chkwhatsappnew);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Name = "frmGInvoiceGARRERELList";
            this.Text = "G Invoice GARREREL";
            this.Load += this.frmGInvoiceGARRERELList_Load;
            this.Activated += this.frmGInvoiceGARRERELList_Activated;
            this.FormClosed += this.frmGInvoiceGARRERELList_FormClosed;
            this.KeyPress += this.frmGInvoiceGARRERELList_KeyPress;
            this.alstFilter.ShowList += this.alstFilter_ShowList;
            this.alstFilter.SelIndexChanged += this.alstFilter_SelIndexChanged;
            this.alstagent.SelIndexChanged += this.alstagent_SelIndexChanged;
            this.alstagent.ShowList += this.alstagent_ShowList;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
