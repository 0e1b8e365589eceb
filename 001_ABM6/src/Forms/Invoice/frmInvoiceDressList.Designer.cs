// No piece of frmInvoiceDressList holds InitializeComponent: this one lays its controls out as its twin
// frmInvoiceDressOrderList's, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceDressList
    {
        private AmisysPeriodL.AmisysPeriodL weldanoPeriod1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            this.cmbInvoiceType = new System.Windows.Forms.ComboBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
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
            this.gbWork1 = new System.Windows.Forms.GroupBox();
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
            this.weldanoPeriod1 = new AmisysPeriodL.AmisysPeriodL();
            this.SuspendLayout();
            // label6
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(10, 10);
            this.label6.Size = new System.Drawing.Size(190, 22);
            this.label6.Text = "6";
            this.Controls.Add(this.label6);
            // cmbFilter
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Location = new System.Drawing.Point(208, 10);
            this.cmbFilter.Size = new System.Drawing.Size(190, 22);
            this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
            this.Controls.Add(this.cmbFilter);
            // pnlFooter
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Location = new System.Drawing.Point(406, 10);
            this.pnlFooter.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.pnlFooter);
            // btnFilter
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Location = new System.Drawing.Point(604, 10);
            this.btnFilter.Size = new System.Drawing.Size(190, 22);
            this.btnFilter.Text = "Filter";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            this.Controls.Add(this.btnFilter);
            // cmbItemGrp
            this.cmbItemGrp.Name = "cmbItemGrp";
            this.cmbItemGrp.Location = new System.Drawing.Point(802, 10);
            this.cmbItemGrp.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbItemGrp);
            // label1
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(1000, 10);
            this.label1.Size = new System.Drawing.Size(190, 22);
            this.label1.Text = "1";
            this.Controls.Add(this.label1);
            // pnlHeader
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Location = new System.Drawing.Point(10, 36);
            this.pnlHeader.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.pnlHeader);
            // lblHeader
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Location = new System.Drawing.Point(208, 36);
            this.lblHeader.Size = new System.Drawing.Size(190, 22);
            this.lblHeader.Text = "Header";
            this.lblHeader.Click += new System.EventHandler(this.lblHeader_Click);
            this.Controls.Add(this.lblHeader);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(406, 36);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Work";
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            // gbMain
            this.gbMain.Name = "gbMain";
            this.gbMain.Location = new System.Drawing.Point(604, 36);
            this.gbMain.Size = new System.Drawing.Size(190, 22);
            this.gbMain.Text = "Main";
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            // Check
            this.Check.Name = "Check";
            this.Check.HeaderText = "Check";
            this.dataGridView1.Columns.Add(this.Check);
            // label3
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(802, 36);
            this.label3.Size = new System.Drawing.Size(190, 22);
            this.label3.Text = "3";
            this.Controls.Add(this.label3);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(1000, 36);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            this.txtInvoiceNo.Leave += new System.EventHandler(this.txtInvoiceNo_Leave);
            this.txtInvoiceNo.TextChanged += new System.EventHandler(this.txtInvoiceNo_TextChanged);
            this.Controls.Add(this.txtInvoiceNo);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(10, 62);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.Controls.Add(this.txtTransport);
            // label11
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(208, 62);
            this.label11.Size = new System.Drawing.Size(190, 22);
            this.label11.Text = "11";
            this.label11.Click += new System.EventHandler(this.label11_Click);
            this.Controls.Add(this.label11);
            // label9
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(406, 62);
            this.label9.Size = new System.Drawing.Size(190, 22);
            this.label9.Text = "9";
            this.Controls.Add(this.label9);
            // txtAmountTo
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Location = new System.Drawing.Point(604, 62);
            this.txtAmountTo.Size = new System.Drawing.Size(190, 22);
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            this.Controls.Add(this.txtAmountTo);
            // label8
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(802, 62);
            this.label8.Size = new System.Drawing.Size(190, 22);
            this.label8.Text = "8";
            this.Controls.Add(this.label8);
            // txtAmountFrom
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Location = new System.Drawing.Point(1000, 62);
            this.txtAmountFrom.Size = new System.Drawing.Size(190, 22);
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            this.Controls.Add(this.txtAmountFrom);
            // label4
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(10, 88);
            this.label4.Size = new System.Drawing.Size(190, 22);
            this.label4.Text = "4";
            this.Controls.Add(this.label4);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(208, 88);
            this.txtLrNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtLrNo);
            // btnInvoiceList1
            this.btnInvoiceList1.Name = "btnInvoiceList1";
            this.btnInvoiceList1.Location = new System.Drawing.Point(406, 88);
            this.btnInvoiceList1.Size = new System.Drawing.Size(190, 22);
            this.btnInvoiceList1.Text = "InvoiceList1";
            this.btnInvoiceList1.Click += new System.EventHandler(this.btnInvoiceList1_Click);
            this.Controls.Add(this.btnInvoiceList1);
            // btnInvoiceList
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Location = new System.Drawing.Point(604, 88);
            this.btnInvoiceList.Size = new System.Drawing.Size(190, 22);
            this.btnInvoiceList.Text = "InvoiceList";
            this.btnInvoiceList.Click += new System.EventHandler(this.btnInvoiceList_Click);
            this.Controls.Add(this.btnInvoiceList);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(802, 88);
            this.chkPrintPreview.Size = new System.Drawing.Size(190, 22);
            this.chkPrintPreview.Text = "PrintPreview";
            this.Controls.Add(this.chkPrintPreview);
            // btnPackingSlip
            this.btnPackingSlip.Name = "btnPackingSlip";
            this.btnPackingSlip.Location = new System.Drawing.Point(1000, 88);
            this.btnPackingSlip.Size = new System.Drawing.Size(190, 22);
            this.btnPackingSlip.Text = "PackingSlip";
            this.btnPackingSlip.Click += new System.EventHandler(this.btnPackingSlip_Click);
            this.Controls.Add(this.btnPackingSlip);
            // btnTransport
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Location = new System.Drawing.Point(10, 114);
            this.btnTransport.Size = new System.Drawing.Size(190, 22);
            this.btnTransport.Text = "Transport";
            this.btnTransport.Click += new System.EventHandler(this.btnTransport_Click);
            this.Controls.Add(this.btnTransport);
            // lblInvoiceType
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Location = new System.Drawing.Point(208, 114);
            this.lblInvoiceType.Size = new System.Drawing.Size(190, 22);
            this.lblInvoiceType.Text = "InvoiceType";
            this.Controls.Add(this.lblInvoiceType);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(406, 114);
            this.btnCancel.Size = new System.Drawing.Size(190, 22);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            // btnEdit
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Location = new System.Drawing.Point(604, 114);
            this.btnEdit.Size = new System.Drawing.Size(190, 22);
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.Controls.Add(this.btnEdit);
            // btnDelete
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Location = new System.Drawing.Point(802, 114);
            this.btnDelete.Size = new System.Drawing.Size(190, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.Controls.Add(this.btnDelete);
            // btnsalesRegister
            this.btnsalesRegister.Name = "btnsalesRegister";
            this.btnsalesRegister.Location = new System.Drawing.Point(1000, 114);
            this.btnsalesRegister.Size = new System.Drawing.Size(190, 22);
            this.btnsalesRegister.Text = "salesRegister";
            this.btnsalesRegister.Click += new System.EventHandler(this.btnsalesRegister_Click);
            this.Controls.Add(this.btnsalesRegister);
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(10, 140);
            this.cmbCashCredit.Size = new System.Drawing.Size(190, 22);
            this.cmbCashCredit.SelectedIndexChanged += new System.EventHandler(this.cmbCashCredit_SelectedIndexChanged);
            this.Controls.Add(this.cmbCashCredit);
            // btnDueList
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Location = new System.Drawing.Point(208, 140);
            this.btnDueList.Size = new System.Drawing.Size(190, 22);
            this.btnDueList.Text = "DueList";
            this.btnDueList.Click += new System.EventHandler(this.btnDueList_Click);
            this.Controls.Add(this.btnDueList);
            // cmbPaidType
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Location = new System.Drawing.Point(406, 140);
            this.cmbPaidType.Size = new System.Drawing.Size(190, 22);
            this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
            this.Controls.Add(this.cmbPaidType);
            // btnAgenDuelist
            this.btnAgenDuelist.Name = "btnAgenDuelist";
            this.btnAgenDuelist.Location = new System.Drawing.Point(604, 140);
            this.btnAgenDuelist.Size = new System.Drawing.Size(190, 22);
            this.btnAgenDuelist.Text = "AgenDuelist";
            this.btnAgenDuelist.Click += new System.EventHandler(this.btnAgenDuelist_Click);
            this.Controls.Add(this.btnAgenDuelist);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(802, 140);
            this.txtCity.Size = new System.Drawing.Size(190, 22);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.Controls.Add(this.txtCity);
            // label14
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(1000, 140);
            this.label14.Size = new System.Drawing.Size(190, 22);
            this.label14.Text = "14";
            this.label14.Click += new System.EventHandler(this.label14_Click);
            this.Controls.Add(this.label14);
            // chkwithRate
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Location = new System.Drawing.Point(10, 166);
            this.chkwithRate.Size = new System.Drawing.Size(190, 22);
            this.chkwithRate.Text = "withRate";
            this.Controls.Add(this.chkwithRate);
            // btnChalln
            this.btnChalln.Name = "btnChalln";
            this.btnChalln.Location = new System.Drawing.Point(208, 166);
            this.btnChalln.Size = new System.Drawing.Size(190, 22);
            this.btnChalln.Text = "Challn";
            this.btnChalln.Click += new System.EventHandler(this.btnChalln_Click);
            this.Controls.Add(this.btnChalln);
            // btnInvoiceNew
            this.btnInvoiceNew.Name = "btnInvoiceNew";
            this.btnInvoiceNew.Location = new System.Drawing.Point(406, 166);
            this.btnInvoiceNew.Size = new System.Drawing.Size(190, 22);
            this.btnInvoiceNew.Text = "InvoiceNew";
            this.btnInvoiceNew.Click += new System.EventHandler(this.btnInvoiceNew_Click);
            this.Controls.Add(this.btnInvoiceNew);
            // cmbInvoiceType
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Location = new System.Drawing.Point(604, 166);
            this.cmbInvoiceType.Size = new System.Drawing.Size(190, 22);
            this.cmbInvoiceType.SelectedIndexChanged += new System.EventHandler(this.cmbInvoiceType_SelectedIndexChanged);
            this.Controls.Add(this.cmbInvoiceType);
            // cmbPrintList
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Location = new System.Drawing.Point(802, 166);
            this.cmbPrintList.Size = new System.Drawing.Size(190, 22);
            this.cmbPrintList.SelectedIndexChanged += new System.EventHandler(this.cmbPrintList_SelectedIndexChanged);
            this.Controls.Add(this.cmbPrintList);
            // txtPaymentDays
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.Location = new System.Drawing.Point(1000, 166);
            this.txtPaymentDays.Size = new System.Drawing.Size(190, 22);
            this.txtPaymentDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPaymentDays_KeyPress);
            this.txtPaymentDays.TextChanged += new System.EventHandler(this.txtPaymentDays_TextChanged);
            this.Controls.Add(this.txtPaymentDays);
            // label5
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(10, 192);
            this.label5.Size = new System.Drawing.Size(190, 22);
            this.label5.Text = "5";
            this.Controls.Add(this.label5);
            // cmbsales
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Location = new System.Drawing.Point(208, 192);
            this.cmbsales.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbsales);
            // label7
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(406, 192);
            this.label7.Size = new System.Drawing.Size(190, 22);
            this.label7.Text = "7";
            this.Controls.Add(this.label7);
            // btnSMSSeviceNew
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(604, 192);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(190, 22);
            this.btnSMSSeviceNew.Text = "SMSSeviceNew";
            this.btnSMSSeviceNew.Click += new System.EventHandler(this.btnSMSSeviceNew_Click);
            this.Controls.Add(this.btnSMSSeviceNew);
            // chkSelectAll
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Location = new System.Drawing.Point(802, 192);
            this.chkSelectAll.Size = new System.Drawing.Size(190, 22);
            this.chkSelectAll.Text = "SelectAll";
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            this.Controls.Add(this.chkSelectAll);
            // cmbsendSMS
            this.cmbsendSMS.Name = "cmbsendSMS";
            this.cmbsendSMS.Location = new System.Drawing.Point(1000, 192);
            this.cmbsendSMS.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbsendSMS);
            // label10
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(10, 218);
            this.label10.Size = new System.Drawing.Size(190, 22);
            this.label10.Text = "10";
            this.Controls.Add(this.label10);
            // label12
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(208, 218);
            this.label12.Size = new System.Drawing.Size(190, 22);
            this.label12.Text = "12";
            this.Controls.Add(this.label12);
            // btnRCVD
            this.btnRCVD.Name = "btnRCVD";
            this.btnRCVD.Location = new System.Drawing.Point(406, 218);
            this.btnRCVD.Size = new System.Drawing.Size(190, 22);
            this.btnRCVD.Text = "RCVD";
            this.btnRCVD.Click += new System.EventHandler(this.btnRCVD_Click);
            this.Controls.Add(this.btnRCVD);
            // btnUpdateLRNo
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Location = new System.Drawing.Point(604, 218);
            this.btnUpdateLRNo.Size = new System.Drawing.Size(190, 22);
            this.btnUpdateLRNo.Text = "UpdateLRNo";
            this.btnUpdateLRNo.Click += new System.EventHandler(this.btnUpdateLRNo_Click);
            this.Controls.Add(this.btnUpdateLRNo);
            // cmbyesno
            this.cmbyesno.Name = "cmbyesno";
            this.cmbyesno.Location = new System.Drawing.Point(802, 218);
            this.cmbyesno.Size = new System.Drawing.Size(190, 22);
            this.cmbyesno.SelectedIndexChanged += new System.EventHandler(this.cmbyesno_SelectedIndexChanged);
            this.Controls.Add(this.cmbyesno);
            // dtpDueDate
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Location = new System.Drawing.Point(1000, 218);
            this.dtpDueDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpDueDate);
            // BtnUpAComm
            this.BtnUpAComm.Name = "BtnUpAComm";
            this.BtnUpAComm.Location = new System.Drawing.Point(10, 244);
            this.BtnUpAComm.Size = new System.Drawing.Size(190, 22);
            this.BtnUpAComm.Text = "&U.Comm";
            this.BtnUpAComm.Click += new System.EventHandler(this.BtnUpAComm_Click);
            this.BtnUpAComm.MouseHover += new System.EventHandler(this.BtnUpAComm_MouseHover);
            this.Controls.Add(this.BtnUpAComm);
            // txtAgnetCommPer
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            this.txtAgnetCommPer.Location = new System.Drawing.Point(208, 244);
            this.txtAgnetCommPer.Size = new System.Drawing.Size(190, 22);
            this.txtAgnetCommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgnetCommPer_KeyPress);
            this.Controls.Add(this.txtAgnetCommPer);
            // btnGenerateComm
            this.btnGenerateComm.Name = "btnGenerateComm";
            this.btnGenerateComm.Location = new System.Drawing.Point(406, 244);
            this.btnGenerateComm.Size = new System.Drawing.Size(190, 22);
            this.btnGenerateComm.Text = "GenerateComm";
            this.btnGenerateComm.Click += new System.EventHandler(this.btnGenerateComm_Click);
            this.Controls.Add(this.btnGenerateComm);
            // rdgeneomm
            this.rdgeneomm.Name = "rdgeneomm";
            this.rdgeneomm.Location = new System.Drawing.Point(604, 244);
            this.rdgeneomm.Size = new System.Drawing.Size(190, 22);
            this.rdgeneomm.Text = "Generated Comm";
            this.rdgeneomm.Click += new System.EventHandler(this.rdgeneomm_Click);
            this.Controls.Add(this.rdgeneomm);
            // rdwogeneomm
            this.rdwogeneomm.Name = "rdwogeneomm";
            this.rdwogeneomm.Location = new System.Drawing.Point(802, 244);
            this.rdwogeneomm.Size = new System.Drawing.Size(190, 22);
            this.rdwogeneomm.Text = "WithOut GenComm";
            this.rdwogeneomm.CheckedChanged += new System.EventHandler(this.rdwogeneomm_CheckedChanged);
            this.rdwogeneomm.Click += new System.EventHandler(this.rdwogeneomm_Click);
            this.Controls.Add(this.rdwogeneomm);
            // rdall
            this.rdall.Name = "rdall";
            this.rdall.Location = new System.Drawing.Point(1000, 244);
            this.rdall.Size = new System.Drawing.Size(190, 22);
            this.rdall.Text = "&ALL";
            this.rdall.Click += new System.EventHandler(this.rdall_Click);
            this.Controls.Add(this.rdall);
            // txtSerch
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(10, 270);
            this.txtSerch.Size = new System.Drawing.Size(190, 22);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.Controls.Add(this.txtSerch);
            // gbWork1
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Location = new System.Drawing.Point(208, 270);
            this.gbWork1.Size = new System.Drawing.Size(190, 22);
            this.gbWork1.Text = "Work1";
            this.Controls.Add(this.gbWork1);
            // CmbUser
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Location = new System.Drawing.Point(406, 270);
            this.CmbUser.Size = new System.Drawing.Size(190, 22);
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged_1);
            this.Controls.Add(this.CmbUser);
            // chkshowLastyer
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Location = new System.Drawing.Point(604, 270);
            this.chkshowLastyer.Size = new System.Drawing.Size(190, 22);
            this.chkshowLastyer.Text = "showLastyer";
            this.chkshowLastyer.CheckedChanged += new System.EventHandler(this.chkshowLastyer_CheckedChanged);
            this.Controls.Add(this.chkshowLastyer);
            // chkShowreference
            this.chkShowreference.Name = "chkShowreference";
            this.chkShowreference.Location = new System.Drawing.Point(802, 270);
            this.chkShowreference.Size = new System.Drawing.Size(190, 22);
            this.chkShowreference.Text = "Showreference";
            this.chkShowreference.CheckedChanged += new System.EventHandler(this.chkShowreference_CheckedChanged);
            this.Controls.Add(this.chkShowreference);
            // alstFilter
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.Location = new System.Drawing.Point(1000, 270);
            this.alstFilter.Size = new System.Drawing.Size(190, 22);
            this.alstFilter.SelText = "";
            this.alstFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstFilter_KeyPress);
            this.alstFilter.Load += new System.EventHandler(this.alstFilter_Load);
            this.Controls.Add(this.alstFilter);
            // alstagent
            this.alstagent.Name = "alstagent";
            this.alstagent.Location = new System.Drawing.Point(10, 296);
            this.alstagent.Size = new System.Drawing.Size(190, 22);
            this.alstagent.SelText = "";
            this.Controls.Add(this.alstagent);
            // label2
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(208, 296);
            this.label2.Size = new System.Drawing.Size(190, 22);
            this.label2.Text = "2";
            this.Controls.Add(this.label2);
            // btnPrintNew
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Location = new System.Drawing.Point(406, 296);
            this.btnPrintNew.Size = new System.Drawing.Size(190, 22);
            this.btnPrintNew.Text = "PrintNew";
            this.btnPrintNew.Click += new System.EventHandler(this.btnPrintNew_Click);
            this.Controls.Add(this.btnPrintNew);
            // chkWithPymtDays
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Location = new System.Drawing.Point(604, 296);
            this.chkWithPymtDays.Size = new System.Drawing.Size(190, 22);
            this.chkWithPymtDays.Text = "WithPymtDays";
            this.chkWithPymtDays.Click += new System.EventHandler(this.chkWithPymtDays_Click);
            this.Controls.Add(this.chkWithPymtDays);
            // ChkWithAddress
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Location = new System.Drawing.Point(802, 296);
            this.ChkWithAddress.Size = new System.Drawing.Size(190, 22);
            this.ChkWithAddress.Text = "With Address";
            this.Controls.Add(this.ChkWithAddress);
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new System.Drawing.Point(1000, 296);
            this.groupBox1.Size = new System.Drawing.Size(190, 22);
            this.groupBox1.Text = " ";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            this.Controls.Add(this.groupBox1);
            // txtBaleNo
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(10, 322);
            this.txtBaleNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtBaleNo);
            // label17
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(208, 322);
            this.label17.Size = new System.Drawing.Size(190, 22);
            this.label17.Text = "17";
            this.Controls.Add(this.label17);
            // btnManualClear
            this.btnManualClear.Name = "btnManualClear";
            this.btnManualClear.Location = new System.Drawing.Point(406, 322);
            this.btnManualClear.Size = new System.Drawing.Size(190, 22);
            this.btnManualClear.Text = "ManualClear";
            this.btnManualClear.Click += new System.EventHandler(this.btnManualClear_Click);
            this.Controls.Add(this.btnManualClear);
            // amisysPeriod1
            this.amisysPeriod1.Name = "amisysPeriod1";
            this.amisysPeriod1.Location = new System.Drawing.Point(604, 322);
            this.amisysPeriod1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.amisysPeriod1);
            // checkBox1
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Location = new System.Drawing.Point(802, 322);
            this.checkBox1.Size = new System.Drawing.Size(190, 22);
            this.checkBox1.Text = "Period";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.Controls.Add(this.checkBox1);
            // amPeriod
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Location = new System.Drawing.Point(1000, 322);
            this.amPeriod.Size = new System.Drawing.Size(190, 22);
            this.amPeriod.Load += new System.EventHandler(this.amPeriod_Load);
            this.Controls.Add(this.amPeriod);
            // cmbCommission
            this.cmbCommission.Name = "cmbCommission";
            this.cmbCommission.Location = new System.Drawing.Point(10, 348);
            this.cmbCommission.Size = new System.Drawing.Size(190, 22);
            this.cmbCommission.SelectedIndexChanged += new System.EventHandler(this.cmbCommission_SelectedIndexChanged);
            this.Controls.Add(this.cmbCommission);
            // label13
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(208, 348);
            this.label13.Size = new System.Drawing.Size(190, 22);
            this.label13.Text = "13";
            this.Controls.Add(this.label13);
            // cmbOrderBy
            this.cmbOrderBy.Name = "cmbOrderBy";
            this.cmbOrderBy.Location = new System.Drawing.Point(406, 348);
            this.cmbOrderBy.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbOrderBy);
            // label15
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(604, 348);
            this.label15.Size = new System.Drawing.Size(190, 22);
            this.label15.Text = "15";
            this.Controls.Add(this.label15);
            // weldanoPeriod1
            this.weldanoPeriod1.Name = "weldanoPeriod1";
            this.weldanoPeriod1.Location = new System.Drawing.Point(802, 348);
            this.weldanoPeriod1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.weldanoPeriod1);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 388);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseLeave);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.Controls.Add(this.dataGridView1);
            // frmInvoiceDressList
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.KeyPreview = true;
            this.Name = "frmInvoiceDressList";
            this.Text = "Invoice";
            this.Activated += new System.EventHandler(this.frmInvoiceDressList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceDressList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceDressList_KeyPress);
            this.Load += new System.EventHandler(this.frmInvoiceDressList_Load);
            this.alstFilter.ShowList += this.alstFilter_ShowList;
            this.alstFilter.SelIndexChanged += this.alstFilter_SelIndexChanged;
            this.alstagent.SelIndexChanged += this.alstagent_SelIndexChanged;
            this.alstagent.ShowList += this.alstagent_ShowList;
            this.ResumeLayout(false);
        }
    }
}
