// No piece of frmInvoiceBELLEVIOList holds InitializeComponent: this one creates the controls its
// frmInvoiceBELLEVIOList.cs declares, laid out plainly as its twin frmInvoiceMDSList's designer,
// with the handlers its pieces hold.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceBELLEVIOList
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.alstagent = new ObbeNix.ObbeNixGrid();
            this.btnFilter = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbItemGrp = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.btnTransport = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPaymentDays = new System.Windows.Forms.TextBox();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.lblInvoiceType = new System.Windows.Forms.Label();
            this.cmbInvoiceType = new System.Windows.Forms.ComboBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.chkwithRate = new System.Windows.Forms.CheckBox();
            this.ChkWithAddress = new System.Windows.Forms.CheckBox();
            this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.btnInvoiceList = new System.Windows.Forms.Button();
            this.btnInvoiceList1 = new System.Windows.Forms.Button();
            this.btnPackingSlip = new System.Windows.Forms.Button();
            this.btnChalln = new System.Windows.Forms.Button();
            this.btnInvoiceNew = new System.Windows.Forms.Button();
            this.btnsalesRegister = new System.Windows.Forms.Button();
            this.btnDueList = new System.Windows.Forms.Button();
            this.btnAgenDuelist = new System.Windows.Forms.Button();
            this.btnUpdateLRNo = new System.Windows.Forms.Button();
            this.btnRCVD = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbsendSMS = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbyesno = new System.Windows.Forms.ComboBox();
            this.btnSMSSeviceNew = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // pnlHeader
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Location = new System.Drawing.Point(10, 10);
            this.pnlHeader.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.pnlHeader);
            // lblHeader
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Location = new System.Drawing.Point(208, 10);
            this.lblHeader.Size = new System.Drawing.Size(190, 22);
            this.lblHeader.Text = "Invoice List";
            this.Controls.Add(this.lblHeader);
            // amPeriod
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Location = new System.Drawing.Point(406, 10);
            this.amPeriod.Size = new System.Drawing.Size(190, 22);
            this.amPeriod.Load += new System.EventHandler(this.amPeriod_Load);
            this.Controls.Add(this.amPeriod);
            // label6
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(604, 10);
            this.label6.Size = new System.Drawing.Size(190, 22);
            this.label6.Text = "Filter";
            this.Controls.Add(this.label6);
            // cmbFilter
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Location = new System.Drawing.Point(802, 10);
            this.cmbFilter.Size = new System.Drawing.Size(190, 22);
            this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
            this.Controls.Add(this.cmbFilter);
            // alstFilter
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.Location = new System.Drawing.Point(1000, 10);
            this.alstFilter.Size = new System.Drawing.Size(190, 22);
            this.alstFilter.SelText = "";
            this.alstFilter.Load += new System.EventHandler(this.alstFilter_Load);
            this.alstFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstFilter_KeyPress);
            this.Controls.Add(this.alstFilter);
            // label2
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(10, 36);
            this.label2.Size = new System.Drawing.Size(190, 22);
            this.label2.Text = "Agent";
            this.Controls.Add(this.label2);
            // alstagent
            this.alstagent.Name = "alstagent";
            this.alstagent.Location = new System.Drawing.Point(208, 36);
            this.alstagent.Size = new System.Drawing.Size(190, 22);
            this.alstagent.SelText = "";
            this.Controls.Add(this.alstagent);
            // btnFilter
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Location = new System.Drawing.Point(406, 36);
            this.btnFilter.Size = new System.Drawing.Size(190, 22);
            this.btnFilter.Text = "Filter";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            this.Controls.Add(this.btnFilter);
            // label1
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(604, 36);
            this.label1.Size = new System.Drawing.Size(190, 22);
            this.label1.Text = "Item Group";
            this.Controls.Add(this.label1);
            // cmbItemGrp
            this.cmbItemGrp.Name = "cmbItemGrp";
            this.cmbItemGrp.Location = new System.Drawing.Point(802, 36);
            this.cmbItemGrp.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbItemGrp);
            // label7
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(1000, 36);
            this.label7.Size = new System.Drawing.Size(190, 22);
            this.label7.Text = "Sales";
            this.Controls.Add(this.label7);
            // cmbsales
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Location = new System.Drawing.Point(10, 62);
            this.cmbsales.Size = new System.Drawing.Size(190, 22);
            this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbSales_SelectedIndexChanged);
            this.Controls.Add(this.cmbsales);
            // label3
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(208, 62);
            this.label3.Size = new System.Drawing.Size(190, 22);
            this.label3.Text = "Invoice No";
            this.Controls.Add(this.label3);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(406, 62);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvoiceNo.TextChanged += new System.EventHandler(this.txtInvoiceNo_TextChanged);
            this.txtInvoiceNo.Leave += new System.EventHandler(this.txtInvoiceNo_Leave);
            this.txtInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            this.Controls.Add(this.txtInvoiceNo);
            // label11
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(604, 62);
            this.label11.Size = new System.Drawing.Size(190, 22);
            this.label11.Text = "Transport";
            this.label11.Click += new System.EventHandler(this.label11_Click);
            this.Controls.Add(this.label11);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(802, 62);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.Controls.Add(this.txtTransport);
            // btnTransport
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Location = new System.Drawing.Point(1000, 62);
            this.btnTransport.Size = new System.Drawing.Size(190, 22);
            this.btnTransport.Text = "Transport";
            this.btnTransport.Click += new System.EventHandler(this.btnTransport_Click);
            this.Controls.Add(this.btnTransport);
            // label4
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(10, 88);
            this.label4.Size = new System.Drawing.Size(190, 22);
            this.label4.Text = "LR No";
            this.Controls.Add(this.label4);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(208, 88);
            this.txtLrNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtLrNo);
            // label8
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(406, 88);
            this.label8.Size = new System.Drawing.Size(190, 22);
            this.label8.Text = "Amount From";
            this.Controls.Add(this.label8);
            // txtAmountFrom
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Location = new System.Drawing.Point(604, 88);
            this.txtAmountFrom.Size = new System.Drawing.Size(190, 22);
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            this.Controls.Add(this.txtAmountFrom);
            // label9
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(802, 88);
            this.label9.Size = new System.Drawing.Size(190, 22);
            this.label9.Text = "Amount To";
            this.Controls.Add(this.label9);
            // txtAmountTo
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Location = new System.Drawing.Point(1000, 88);
            this.txtAmountTo.Size = new System.Drawing.Size(190, 22);
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            this.Controls.Add(this.txtAmountTo);
            // label14
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(10, 114);
            this.label14.Size = new System.Drawing.Size(190, 22);
            this.label14.Text = "City";
            this.label14.Click += new System.EventHandler(this.label14_Click);
            this.Controls.Add(this.label14);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(208, 114);
            this.txtCity.Size = new System.Drawing.Size(190, 22);
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            this.Controls.Add(this.txtCity);
            // label5
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(406, 114);
            this.label5.Size = new System.Drawing.Size(190, 22);
            this.label5.Text = "Payment Days";
            this.Controls.Add(this.label5);
            // txtPaymentDays
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.Location = new System.Drawing.Point(604, 114);
            this.txtPaymentDays.Size = new System.Drawing.Size(190, 22);
            this.txtPaymentDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPaymentDays_KeyPress);
            this.txtPaymentDays.TextChanged += new System.EventHandler(this.txtPaymentDays_TextChanged);
            this.Controls.Add(this.txtPaymentDays);
            // dtpDueDate
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Location = new System.Drawing.Point(802, 114);
            this.dtpDueDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpDueDate);
            // cmbPaidType
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Location = new System.Drawing.Point(1000, 114);
            this.cmbPaidType.Size = new System.Drawing.Size(190, 22);
            this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
            this.Controls.Add(this.cmbPaidType);
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(10, 140);
            this.cmbCashCredit.Size = new System.Drawing.Size(190, 22);
            this.cmbCashCredit.SelectedIndexChanged += new System.EventHandler(this.cmbCashCredit_SelectedIndexChanged);
            this.Controls.Add(this.cmbCashCredit);
            // CmbUser
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Location = new System.Drawing.Point(208, 140);
            this.CmbUser.Size = new System.Drawing.Size(190, 22);
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged_1);
            this.Controls.Add(this.CmbUser);
            // chkshowLastyer
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Location = new System.Drawing.Point(406, 140);
            this.chkshowLastyer.Size = new System.Drawing.Size(190, 22);
            this.chkshowLastyer.Text = "Last Year";
            this.chkshowLastyer.CheckedChanged += new System.EventHandler(this.chkshowLastyer_CheckedChanged);
            this.Controls.Add(this.chkshowLastyer);
            // txtSerch
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(604, 140);
            this.txtSerch.Size = new System.Drawing.Size(190, 22);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.Controls.Add(this.txtSerch);
            // chkSelectAll
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Location = new System.Drawing.Point(802, 140);
            this.chkSelectAll.Size = new System.Drawing.Size(190, 22);
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            this.Controls.Add(this.chkSelectAll);
            // gbMain
            this.gbMain.Name = "gbMain";
            this.gbMain.Location = new System.Drawing.Point(1000, 140);
            this.gbMain.Size = new System.Drawing.Size(190, 22);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(10, 166);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            // gbWork1
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Location = new System.Drawing.Point(208, 166);
            this.gbWork1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.gbWork1);
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new System.Drawing.Point(406, 166);
            this.groupBox1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.groupBox1);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 192);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseLeave);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.Controls.Add(this.dataGridView1);
            // pnlFooter
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Location = new System.Drawing.Point(10, 460);
            this.pnlFooter.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.pnlFooter);
            // lblInvoiceType
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Location = new System.Drawing.Point(208, 460);
            this.lblInvoiceType.Size = new System.Drawing.Size(190, 22);
            this.lblInvoiceType.Text = "Invoice Type";
            this.Controls.Add(this.lblInvoiceType);
            // cmbInvoiceType
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Location = new System.Drawing.Point(406, 460);
            this.cmbInvoiceType.Size = new System.Drawing.Size(190, 22);
            this.cmbInvoiceType.SelectedIndexChanged += new System.EventHandler(this.cmbInvoiceType_SelectedIndexChanged);
            this.Controls.Add(this.cmbInvoiceType);
            // cmbPrintList
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Location = new System.Drawing.Point(604, 460);
            this.cmbPrintList.Size = new System.Drawing.Size(190, 22);
            this.cmbPrintList.SelectedIndexChanged += new System.EventHandler(this.cmbPrintList_SelectedIndexChanged);
            this.Controls.Add(this.cmbPrintList);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(802, 460);
            this.chkPrintPreview.Size = new System.Drawing.Size(190, 22);
            this.chkPrintPreview.Text = "Print Preview";
            this.Controls.Add(this.chkPrintPreview);
            // chkwithRate
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Location = new System.Drawing.Point(1000, 460);
            this.chkwithRate.Size = new System.Drawing.Size(190, 22);
            this.chkwithRate.Text = "With Rate";
            this.Controls.Add(this.chkwithRate);
            // ChkWithAddress
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Location = new System.Drawing.Point(10, 486);
            this.ChkWithAddress.Size = new System.Drawing.Size(190, 22);
            this.ChkWithAddress.Text = "With Address";
            this.Controls.Add(this.ChkWithAddress);
            // chkWithPymtDays
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Location = new System.Drawing.Point(208, 486);
            this.chkWithPymtDays.Size = new System.Drawing.Size(190, 22);
            this.chkWithPymtDays.Text = "With Pymt Days";
            this.chkWithPymtDays.Click += new System.EventHandler(this.chkWithPymtDays_Click);
            this.Controls.Add(this.chkWithPymtDays);
            // btnEdit
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Location = new System.Drawing.Point(406, 486);
            this.btnEdit.Size = new System.Drawing.Size(190, 22);
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.Controls.Add(this.btnEdit);
            // btnDelete
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Location = new System.Drawing.Point(604, 486);
            this.btnDelete.Size = new System.Drawing.Size(190, 22);
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.Controls.Add(this.btnDelete);
            // btnPrint
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Location = new System.Drawing.Point(802, 486);
            this.btnPrint.Size = new System.Drawing.Size(190, 22);
            this.btnPrint.Text = "&Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.Controls.Add(this.btnPrint);
            // btnPrintNew
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Location = new System.Drawing.Point(1000, 486);
            this.btnPrintNew.Size = new System.Drawing.Size(190, 22);
            this.btnPrintNew.Text = "Print New";
            this.btnPrintNew.Click += new System.EventHandler(this.btnPrintNew_Click);
            this.Controls.Add(this.btnPrintNew);
            // btnInvoiceList
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Location = new System.Drawing.Point(10, 512);
            this.btnInvoiceList.Size = new System.Drawing.Size(190, 22);
            this.btnInvoiceList.Text = "Invoice List";
            this.btnInvoiceList.Click += new System.EventHandler(this.btnInvoiceList_Click);
            this.Controls.Add(this.btnInvoiceList);
            // btnInvoiceList1
            this.btnInvoiceList1.Name = "btnInvoiceList1";
            this.btnInvoiceList1.Location = new System.Drawing.Point(208, 512);
            this.btnInvoiceList1.Size = new System.Drawing.Size(190, 22);
            this.btnInvoiceList1.Text = "Invoice List 1";
            this.btnInvoiceList1.Click += new System.EventHandler(this.btnInvoiceList1_Click);
            this.Controls.Add(this.btnInvoiceList1);
            // btnPackingSlip
            this.btnPackingSlip.Name = "btnPackingSlip";
            this.btnPackingSlip.Location = new System.Drawing.Point(406, 512);
            this.btnPackingSlip.Size = new System.Drawing.Size(190, 22);
            this.btnPackingSlip.Text = "Packing Slip";
            this.btnPackingSlip.Click += new System.EventHandler(this.btnPackingSlip_Click);
            this.Controls.Add(this.btnPackingSlip);
            // btnChalln
            this.btnChalln.Name = "btnChalln";
            this.btnChalln.Location = new System.Drawing.Point(604, 512);
            this.btnChalln.Size = new System.Drawing.Size(190, 22);
            this.btnChalln.Text = "Challan";
            this.btnChalln.Click += new System.EventHandler(this.btnChalln_Click);
            this.Controls.Add(this.btnChalln);
            // btnInvoiceNew
            this.btnInvoiceNew.Name = "btnInvoiceNew";
            this.btnInvoiceNew.Location = new System.Drawing.Point(802, 512);
            this.btnInvoiceNew.Size = new System.Drawing.Size(190, 22);
            this.btnInvoiceNew.Text = "Invoice New";
            this.btnInvoiceNew.Click += new System.EventHandler(this.btnInvoiceNew_Click);
            this.Controls.Add(this.btnInvoiceNew);
            // btnsalesRegister
            this.btnsalesRegister.Name = "btnsalesRegister";
            this.btnsalesRegister.Location = new System.Drawing.Point(1000, 512);
            this.btnsalesRegister.Size = new System.Drawing.Size(190, 22);
            this.btnsalesRegister.Text = "Sales Register";
            this.btnsalesRegister.Click += new System.EventHandler(this.btnsalesRegister_Click);
            this.Controls.Add(this.btnsalesRegister);
            // btnDueList
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Location = new System.Drawing.Point(10, 538);
            this.btnDueList.Size = new System.Drawing.Size(190, 22);
            this.btnDueList.Text = "Due List";
            this.btnDueList.Click += new System.EventHandler(this.btnDueList_Click);
            this.Controls.Add(this.btnDueList);
            // btnAgenDuelist
            this.btnAgenDuelist.Name = "btnAgenDuelist";
            this.btnAgenDuelist.Location = new System.Drawing.Point(208, 538);
            this.btnAgenDuelist.Size = new System.Drawing.Size(190, 22);
            this.btnAgenDuelist.Text = "Agent Due List";
            this.btnAgenDuelist.Click += new System.EventHandler(this.btnAgenDuelist_Click);
            this.Controls.Add(this.btnAgenDuelist);
            // btnUpdateLRNo
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Location = new System.Drawing.Point(406, 538);
            this.btnUpdateLRNo.Size = new System.Drawing.Size(190, 22);
            this.btnUpdateLRNo.Text = "Update LR No";
            this.btnUpdateLRNo.Click += new System.EventHandler(this.btnUpdateLRNo_Click);
            this.Controls.Add(this.btnUpdateLRNo);
            // btnRCVD
            this.btnRCVD.Name = "btnRCVD";
            this.btnRCVD.Location = new System.Drawing.Point(604, 538);
            this.btnRCVD.Size = new System.Drawing.Size(190, 22);
            this.btnRCVD.Text = "Received";
            this.btnRCVD.Click += new System.EventHandler(this.btnRCVD_Click);
            this.Controls.Add(this.btnRCVD);
            // label10
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(802, 538);
            this.label10.Size = new System.Drawing.Size(190, 22);
            this.label10.Text = "SMS";
            this.Controls.Add(this.label10);
            // cmbsendSMS
            this.cmbsendSMS.Name = "cmbsendSMS";
            this.cmbsendSMS.Location = new System.Drawing.Point(1000, 538);
            this.cmbsendSMS.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbsendSMS);
            // label12
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(10, 564);
            this.label12.Size = new System.Drawing.Size(190, 22);
            this.label12.Text = "Yes / No";
            this.Controls.Add(this.label12);
            // cmbyesno
            this.cmbyesno.Name = "cmbyesno";
            this.cmbyesno.Location = new System.Drawing.Point(208, 564);
            this.cmbyesno.Size = new System.Drawing.Size(190, 22);
            this.cmbyesno.SelectedIndexChanged += new System.EventHandler(this.cmbyesno_SelectedIndexChanged);
            this.Controls.Add(this.cmbyesno);
            // btnSMSSeviceNew
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(406, 564);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(190, 22);
            this.btnSMSSeviceNew.Text = "Send SMS";
            this.btnSMSSeviceNew.Click += new System.EventHandler(this.btnSMSSeviceNew_Click);
            this.Controls.Add(this.btnSMSSeviceNew);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(604, 564);
            this.btnCancel.Size = new System.Drawing.Size(190, 22);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            this.amPeriod.PeriodChanged += new AmisysPeriodL.AmisysPeriodL.PeriodChangedHandler(this.amPeriod_PeriodChanged);
            this.alstFilter.ShowList += this.alstFilter_ShowList;
            this.alstFilter.SelIndexChanged += this.alstFilter_SelIndexChanged;
            this.alstagent.ShowList += this.alstagent_ShowList;
            this.alstagent.SelIndexChanged += this.alstagent_SelIndexChanged;
            // frmInvoiceBELLEVIOList
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.KeyPreview = true;
            this.Name = "frmInvoiceBELLEVIOList";
            this.Text = "Invoice";
            this.Load += new System.EventHandler(this.frmInvoiceBELLEVIOList_Load);
            this.Activated += new System.EventHandler(this.frmInvoiceBELLEVIOList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceBELLEVIOList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceBELLEVIOList_KeyPress);
            this.ResumeLayout(false);
        }
    }
}
