namespace ABM_6.Forms.Invoice
{
    partial class frmListInvoiceInventory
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
            this.gbWork = new System.Windows.Forms.GroupBox();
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
            this.lblInvoiceType = new System.Windows.Forms.Label();
            this.optWithoutAdd = new System.Windows.Forms.RadioButton();
            this.OptWithAddress = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnsalesRegister = new System.Windows.Forms.Button();
            this.btnDueList = new System.Windows.Forms.Button();
            this.btnAgenDuelist = new System.Windows.Forms.Button();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.chkwithRate = new System.Windows.Forms.CheckBox();
            this.btnChalln = new System.Windows.Forms.Button();
            this.btnInvoiceNew = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.cmbInvoiceType = new System.Windows.Forms.ComboBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnSMSSeviceNew = new System.Windows.Forms.Button();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.cmbsendSMS = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnUpdateLRNo = new System.Windows.Forms.Button();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.txtComplex = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.alstagent = new ObbeNix.ObbeNixGrid();
            this.btnCust = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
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
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(0, 25);
            this.gbWork.Size = new System.Drawing.Size(1010, 660);
            this.gbWork.Name = "gbWork";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 400);
            this.dataGridView1.Size = new System.Drawing.Size(980, 250);
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.Name = "dataGridView1";
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(150, 40);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(290, 40);
            this.label3.Size = new System.Drawing.Size(130, 24);
            this.label3.Name = "label3";
            this.label3.Text = "&2 Inv No:";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(430, 40);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(570, 40);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(710, 40);
            this.label11.Size = new System.Drawing.Size(130, 24);
            this.label11.Name = "label11";
            this.label11.Text = "&5Tran :";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(850, 40);
            this.label9.Size = new System.Drawing.Size(130, 24);
            this.label9.Name = "label9";
            this.label9.Text = "To:";
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(10, 70);
            this.txtAmountTo.Size = new System.Drawing.Size(130, 24);
            this.txtAmountTo.Name = "txtAmountTo";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(150, 70);
            this.label8.Size = new System.Drawing.Size(130, 24);
            this.label8.Name = "label8";
            this.label8.Text = "&7 Amt From :";
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(290, 70);
            this.txtAmountFrom.Size = new System.Drawing.Size(130, 24);
            this.txtAmountFrom.Name = "txtAmountFrom";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(430, 70);
            this.label4.Size = new System.Drawing.Size(130, 24);
            this.label4.Name = "label4";
            this.label4.Text = "&3 LR No:";
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(570, 70);
            this.txtLrNo.Size = new System.Drawing.Size(130, 24);
            this.txtLrNo.Name = "txtLrNo";
            // 
            // btnInvoiceList1
            // 
            this.btnInvoiceList1.Location = new System.Drawing.Point(710, 70);
            this.btnInvoiceList1.Size = new System.Drawing.Size(130, 24);
            this.btnInvoiceList1.Name = "btnInvoiceList1";
            this.btnInvoiceList1.Text = "Invoice List1";
            // 
            // btnInvoiceList
            // 
            this.btnInvoiceList.Location = new System.Drawing.Point(850, 70);
            this.btnInvoiceList.Size = new System.Drawing.Size(130, 24);
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Text = "Invoice List";
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(10, 100);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "Print Preview";
            // 
            // btnPackingSlip
            // 
            this.btnPackingSlip.Location = new System.Drawing.Point(150, 100);
            this.btnPackingSlip.Size = new System.Drawing.Size(130, 24);
            this.btnPackingSlip.Name = "btnPackingSlip";
            this.btnPackingSlip.Text = "Packing Slip";
            // 
            // btnTransport
            // 
            this.btnTransport.Location = new System.Drawing.Point(290, 100);
            this.btnTransport.Size = new System.Drawing.Size(130, 24);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Text = "Transport";
            // 
            // lblInvoiceType
            // 
            this.lblInvoiceType.Location = new System.Drawing.Point(430, 100);
            this.lblInvoiceType.Size = new System.Drawing.Size(130, 24);
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Text = "Invoice Type";
            // 
            // optWithoutAdd
            // 
            this.optWithoutAdd.Location = new System.Drawing.Point(570, 100);
            this.optWithoutAdd.Size = new System.Drawing.Size(130, 24);
            this.optWithoutAdd.Name = "optWithoutAdd";
            this.optWithoutAdd.Text = "&Without Address";
            // 
            // OptWithAddress
            // 
            this.OptWithAddress.Location = new System.Drawing.Point(710, 100);
            this.OptWithAddress.Size = new System.Drawing.Size(130, 24);
            this.OptWithAddress.Name = "OptWithAddress";
            this.OptWithAddress.Text = "With &Address";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(850, 100);
            this.btnCancel.Size = new System.Drawing.Size(130, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(10, 130);
            this.btnEdit.Size = new System.Drawing.Size(130, 24);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Text = "Edit";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(150, 130);
            this.btnDelete.Size = new System.Drawing.Size(130, 24);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "Delete";
            // 
            // btnsalesRegister
            // 
            this.btnsalesRegister.Location = new System.Drawing.Point(290, 130);
            this.btnsalesRegister.Size = new System.Drawing.Size(130, 24);
            this.btnsalesRegister.Name = "btnsalesRegister";
            this.btnsalesRegister.Text = "sales Register";
            // 
            // btnDueList
            // 
            this.btnDueList.Location = new System.Drawing.Point(430, 130);
            this.btnDueList.Size = new System.Drawing.Size(130, 24);
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Text = "Due List";
            // 
            // btnAgenDuelist
            // 
            this.btnAgenDuelist.Location = new System.Drawing.Point(570, 130);
            this.btnAgenDuelist.Size = new System.Drawing.Size(130, 24);
            this.btnAgenDuelist.Name = "btnAgenDuelist";
            this.btnAgenDuelist.Text = "Agen Duelist";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(710, 130);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(850, 130);
            this.label14.Size = new System.Drawing.Size(130, 24);
            this.label14.Name = "label14";
            this.label14.Text = "&4 City:";
            // 
            // chkwithRate
            // 
            this.chkwithRate.Location = new System.Drawing.Point(10, 160);
            this.chkwithRate.Size = new System.Drawing.Size(130, 24);
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Text = "with Rate";
            // 
            // btnChalln
            // 
            this.btnChalln.Location = new System.Drawing.Point(150, 160);
            this.btnChalln.Size = new System.Drawing.Size(130, 24);
            this.btnChalln.Name = "btnChalln";
            this.btnChalln.Text = "Challn";
            // 
            // btnInvoiceNew
            // 
            this.btnInvoiceNew.Location = new System.Drawing.Point(290, 160);
            this.btnInvoiceNew.Size = new System.Drawing.Size(130, 24);
            this.btnInvoiceNew.Name = "btnInvoiceNew";
            this.btnInvoiceNew.Text = "Invoice New";
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(430, 160);
            this.btnPrint.Size = new System.Drawing.Size(130, 24);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Text = "Print";
            // 
            // cmbInvoiceType
            // 
            this.cmbInvoiceType.Location = new System.Drawing.Point(570, 160);
            this.cmbInvoiceType.Size = new System.Drawing.Size(130, 24);
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.Location = new System.Drawing.Point(710, 160);
            this.cmbPrintList.Size = new System.Drawing.Size(130, 24);
            this.cmbPrintList.Name = "cmbPrintList";
            // 
            // cmbsales
            // 
            this.cmbsales.Location = new System.Drawing.Point(850, 160);
            this.cmbsales.Size = new System.Drawing.Size(130, 24);
            this.cmbsales.Name = "cmbsales";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(10, 190);
            this.label7.Size = new System.Drawing.Size(130, 24);
            this.label7.Name = "label7";
            this.label7.Text = "Send SMS";
            // 
            // btnSMSSeviceNew
            // 
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(150, 190);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(130, 24);
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Text = "SMSSevice New";
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.Location = new System.Drawing.Point(290, 190);
            this.chkSelectAll.Size = new System.Drawing.Size(130, 24);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Text = "Select All";
            // 
            // cmbsendSMS
            // 
            this.cmbsendSMS.Location = new System.Drawing.Point(430, 190);
            this.cmbsendSMS.Size = new System.Drawing.Size(130, 24);
            this.cmbsendSMS.Name = "cmbsendSMS";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(570, 190);
            this.label10.Size = new System.Drawing.Size(130, 24);
            this.label10.Name = "label10";
            this.label10.Text = "&0";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(710, 190);
            this.label12.Size = new System.Drawing.Size(130, 24);
            this.label12.Name = "label12";
            this.label12.Text = "&1";
            // 
            // btnUpdateLRNo
            // 
            this.btnUpdateLRNo.Location = new System.Drawing.Point(850, 190);
            this.btnUpdateLRNo.Size = new System.Drawing.Size(130, 24);
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Text = "Update LRNo";
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(10, 220);
            this.txtSerch.Size = new System.Drawing.Size(130, 24);
            this.txtSerch.Name = "txtSerch";
            // 
            // imgSerch
            // 
            this.imgSerch.Location = new System.Drawing.Point(150, 220);
            this.imgSerch.Size = new System.Drawing.Size(130, 24);
            this.imgSerch.Name = "imgSerch";
            // 
            // gbWork1
            // 
            this.gbWork1.Location = new System.Drawing.Point(290, 220);
            this.gbWork1.Size = new System.Drawing.Size(130, 24);
            this.gbWork1.Name = "gbWork1";
            // 
            // amPeriod
            // 
            this.amPeriod.Location = new System.Drawing.Point(10, 280);
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.Name = "amPeriod";
            // 
            // CmbUser
            // 
            this.CmbUser.Location = new System.Drawing.Point(570, 220);
            this.CmbUser.Size = new System.Drawing.Size(130, 24);
            this.CmbUser.Name = "CmbUser";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(710, 220);
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.Name = "label2";
            this.label2.Text = "&0";
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new System.Drawing.Point(850, 220);
            this.alstFilter.Size = new System.Drawing.Size(130, 24);
            this.alstFilter.Name = "alstFilter";
            // 
            // txtComplex
            // 
            this.txtComplex.Location = new System.Drawing.Point(10, 250);
            this.txtComplex.Size = new System.Drawing.Size(130, 24);
            this.txtComplex.Name = "txtComplex";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(150, 250);
            this.label5.Size = new System.Drawing.Size(130, 24);
            this.label5.Name = "label5";
            this.label5.Text = "&8 Agent:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(290, 250);
            this.button1.Size = new System.Drawing.Size(130, 24);
            this.button1.Name = "button1";
            this.button1.Text = "INI Read";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(430, 250);
            this.label13.Size = new System.Drawing.Size(130, 24);
            this.label13.Name = "label13";
            this.label13.Text = "&8 Agent:";
            // 
            // alstagent
            // 
            this.alstagent.Location = new System.Drawing.Point(570, 250);
            this.alstagent.Size = new System.Drawing.Size(130, 24);
            this.alstagent.Name = "alstagent";
            // 
            // btnCust
            // 
            this.btnCust.Location = new System.Drawing.Point(710, 250);
            this.btnCust.Size = new System.Drawing.Size(130, 24);
            this.btnCust.Name = "btnCust";
            this.btnCust.Text = "Cust";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(850, 250);
            this.groupBox1.Size = new System.Drawing.Size(130, 24);
            this.groupBox1.Name = "groupBox1";
            this.Load += this.frmListInvoiceInventory_Load;
            this.btnEdit.Click += this.btnEdit_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            this.Activated += this.frmListInvoiceInventory_Activated;
            this.cmbsales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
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
            this.KeyPress += this.frmListInvoiceInventory_KeyPress;
            this.btnInvoiceList.Click += this.btnInvoiceList_Click;
            this.btnInvoiceList1.Click += this.btnInvoiceList1_Click;
            this.btnsalesRegister.Click += this.btnsalesRegister_Click;
            this.btnDueList.Click += this.btnDueList_Click;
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
            this.cmbPrintList.SelectedIndexChanged += this.cmbPrintList_SelectedIndexChanged;
            this.dataGridView1.KeyDown += this.dataGridView1_KeyDown;
            this.dataGridView1.CellMouseLeave += this.dataGridView1_CellMouseLeave;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.lblHeader.Click += this.lblHeader_Click;
            this.txtComplex.KeyDown += this.txtComplex_KeyDown;
            this.txtComplex.TextChanged += this.txtComplex_TextChanged;
            this.button1.Click += this.button1_Click;
            this.FormClosed += this.frmListInvoiceInventory_FormClosed;
            this.alstagent.SelIndexChanged += this.alstagent_SelIndexChanged;
            this.alstagent.ShowList += this.alstagent_ShowList;
            this.btnCust.Click += this.btnCust_Click;
            this.btnSMSSeviceNew.Click += this.btnSMSSeviceNew_Click;
            this.dataGridView1.ColumnHeaderMouseClick += this.dataGridView1_ColumnHeaderMouseClick;
            this.cmbsendSMS.SelectedIndexChanged += this.cmbsendSMS_SelectedIndexChanged;
            this.txtInvoiceNo.KeyPress += this.txtInvoiceNo_KeyPress;
            this.label11.Click += this.label11_Click;
            this.chkSelectAll.CheckedChanged += this.chkSelectAll_CheckedChanged;
            this.txtSerch.TextChanged += this.txtSerch_TextChanged;
            this.txtSerch.KeyPress += this.txtSerch_KeyPress;
            this.txtSerch.Leave += this.txtSerch_Leave;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.CmbUser.SelectedIndexChanged += this.CmbUser_SelectedIndexChanged_1;
            // 
            // frmListInvoiceInventory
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
            this.Controls.Add(this.gbWork);
            this.gbWork.Controls.Add(this.dataGridView1);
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
            this.gbWork.Controls.Add(this.btnDelete);
            this.gbWork.Controls.Add(this.btnsalesRegister);
            this.gbWork.Controls.Add(this.btnDueList);
            this.gbWork.Controls.Add(this.btnAgenDuelist);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.label14);
            this.gbWork.Controls.Add(this.chkwithRate);
            this.gbWork.Controls.Add(this.btnChalln);
            this.gbWork.Controls.Add(this.btnInvoiceNew);
            this.gbWork.Controls.Add(this.btnPrint);
            this.gbWork.Controls.Add(this.cmbInvoiceType);
            this.gbWork.Controls.Add(this.cmbPrintList);
            this.gbWork.Controls.Add(this.cmbsales);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.btnSMSSeviceNew);
            this.gbWork.Controls.Add(this.chkSelectAll);
            this.gbWork.Controls.Add(this.cmbsendSMS);
            this.gbWork.Controls.Add(this.label10);
            this.gbWork.Controls.Add(this.label12);
            this.gbWork.Controls.Add(this.btnUpdateLRNo);
            this.gbWork.Controls.Add(this.txtSerch);
            this.gbWork.Controls.Add(this.imgSerch);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Controls.Add(this.amPeriod);
            this.gbWork.Controls.Add(this.CmbUser);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.alstFilter);
            this.gbWork.Controls.Add(this.txtComplex);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.button1);
            this.gbWork.Controls.Add(this.label13);
            this.gbWork.Controls.Add(this.alstagent);
            this.gbWork.Controls.Add(this.btnCust);
            this.gbWork.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "frmListInvoiceInventory";
            this.Text = "Invoice List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
