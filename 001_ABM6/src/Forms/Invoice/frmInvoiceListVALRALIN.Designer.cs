// No piece of frmInvoiceListVALRALIN holds InitializeComponent nor declares the controls below (the
// filters, radio buttons and buttons its code uses): this one creates them and the controls its
// pieces declare, filters above the list grid and the buttons below it inside gbWork, and
// wires the handlers its pieces hold.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceListVALRALIN
    {
        private System.Windows.Forms.Button BtnUpAComm;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Button btnGenerateComm;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.Button btnInvoiceList1;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.Button btnPackingSlip;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnRCVD;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.Button btnSendSMS;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Button btnUpdateLRNo;
        private System.Windows.Forms.Button btnsalesRegister;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox chkShowreference;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.ComboBox cmbyesno;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblInvoiceType;
        private System.Windows.Forms.Panel pnlFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.RadioButton rdall;
        private System.Windows.Forms.RadioButton rdgeneomm;
        private System.Windows.Forms.RadioButton rdwogeneomm;
        private System.Windows.Forms.TextBox txtAgnetCommPer;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.TextBox txtTransport;

        private void InitializeComponent()
        {
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.cmbInvoiceType = new System.Windows.Forms.ComboBox();
            this.lblInvoiceType = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.alstagent = new ObbeNix.ObbeNixGrid();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.btnTransport = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtPaymentDays = new System.Windows.Forms.TextBox();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.cmbyesno = new System.Windows.Forms.ComboBox();
            this.txtAgnetCommPer = new System.Windows.Forms.TextBox();
            this.rdall = new System.Windows.Forms.RadioButton();
            this.rdgeneomm = new System.Windows.Forms.RadioButton();
            this.rdwogeneomm = new System.Windows.Forms.RadioButton();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.chkwithRate = new System.Windows.Forms.CheckBox();
            this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.chkShowreference = new System.Windows.Forms.CheckBox();
            this.OptWithAddress = new System.Windows.Forms.RadioButton();
            this.optWithoutAdd = new System.Windows.Forms.RadioButton();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.cmbsendSMS = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnInvoiceList = new System.Windows.Forms.Button();
            this.btnInvoiceList1 = new System.Windows.Forms.Button();
            this.btnPackingSlip = new System.Windows.Forms.Button();
            this.btnChalln = new System.Windows.Forms.Button();
            this.btnDueList = new System.Windows.Forms.Button();
            this.btnAgenDuelist = new System.Windows.Forms.Button();
            this.btnsalesRegister = new System.Windows.Forms.Button();
            this.btnRCVD = new System.Windows.Forms.Button();
            this.btnUpdateLRNo = new System.Windows.Forms.Button();
            this.BtnUpAComm = new System.Windows.Forms.Button();
            this.btnGenerateComm = new System.Windows.Forms.Button();
            this.btnSMSSeviceNew = new System.Windows.Forms.Button();
            this.btnSendSMS = new System.Windows.Forms.Button();
            this.btnInvoiceNew = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(0, 25);
            this.gbWork.Size = new System.Drawing.Size(1010, 660);
            // pnlHeader
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            // lblHeader
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Location = new System.Drawing.Point(10, 4);
            this.lblHeader.Size = new System.Drawing.Size(400, 18);
            this.lblHeader.Text = "Sales Invoice List";
            // pnlFilter
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Location = new System.Drawing.Point(0, 0);
            this.pnlFilter.Size = new System.Drawing.Size(1, 1);
            // pnlFooter
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Location = new System.Drawing.Point(0, 690);
            this.pnlFooter.Size = new System.Drawing.Size(1010, 40);
            // gbMain
            this.gbMain.Name = "gbMain";
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Size = new System.Drawing.Size(1010, 700);
            // amPeriod
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Location = new System.Drawing.Point(10, 15);
            this.amPeriod.Size = new System.Drawing.Size(330, 24);
            // CmbUser
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Location = new System.Drawing.Point(346, 15);
            this.CmbUser.Size = new System.Drawing.Size(110, 22);
            // cmbsales
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Location = new System.Drawing.Point(462, 15);
            this.cmbsales.Size = new System.Drawing.Size(160, 22);
            // cmbInvoiceType
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Location = new System.Drawing.Point(628, 15);
            this.cmbInvoiceType.Size = new System.Drawing.Size(120, 22);
            // lblInvoiceType
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Location = new System.Drawing.Point(754, 15);
            this.lblInvoiceType.Size = new System.Drawing.Size(60, 22);
            this.lblInvoiceType.Text = "Type";
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(820, 15);
            this.cmbCashCredit.Size = new System.Drawing.Size(100, 22);
            // cmbPaidType
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Location = new System.Drawing.Point(926, 15);
            this.cmbPaidType.Size = new System.Drawing.Size(120, 22);
            // cmbFilter
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Location = new System.Drawing.Point(10, 43);
            this.cmbFilter.Size = new System.Drawing.Size(90, 22);
            // alstFilter
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.Location = new System.Drawing.Point(106, 43);
            this.alstFilter.Size = new System.Drawing.Size(220, 22);
            // alstagent
            this.alstagent.Name = "alstagent";
            this.alstagent.Location = new System.Drawing.Point(332, 43);
            this.alstagent.Size = new System.Drawing.Size(190, 22);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(528, 43);
            this.txtCity.Size = new System.Drawing.Size(100, 22);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(634, 43);
            this.txtInvoiceNo.Size = new System.Drawing.Size(90, 22);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(730, 43);
            this.txtLrNo.Size = new System.Drawing.Size(90, 22);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(826, 43);
            this.txtTransport.Size = new System.Drawing.Size(90, 22);
            // btnTransport
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Location = new System.Drawing.Point(922, 43);
            this.btnTransport.Size = new System.Drawing.Size(30, 22);
            this.btnTransport.Text = "...";
            // btnFilter
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Location = new System.Drawing.Point(958, 43);
            this.btnFilter.Size = new System.Drawing.Size(60, 22);
            this.btnFilter.Text = "Filter";
            // label11
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(10, 71);
            this.label11.Size = new System.Drawing.Size(70, 22);
            this.label11.Text = "Amount";
            // txtAmountFrom
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Location = new System.Drawing.Point(86, 71);
            this.txtAmountFrom.Size = new System.Drawing.Size(70, 22);
            // txtAmountTo
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Location = new System.Drawing.Point(162, 71);
            this.txtAmountTo.Size = new System.Drawing.Size(70, 22);
            // label14
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(238, 71);
            this.label14.Size = new System.Drawing.Size(65, 22);
            this.label14.Text = "Pymt Days";
            // txtPaymentDays
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.Location = new System.Drawing.Point(309, 71);
            this.txtPaymentDays.Size = new System.Drawing.Size(45, 22);
            // dtpDueDate
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Location = new System.Drawing.Point(360, 71);
            this.dtpDueDate.Size = new System.Drawing.Size(105, 22);
            // cmbyesno
            this.cmbyesno.Name = "cmbyesno";
            this.cmbyesno.Location = new System.Drawing.Point(471, 71);
            this.cmbyesno.Size = new System.Drawing.Size(120, 22);
            // txtAgnetCommPer
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            this.txtAgnetCommPer.Location = new System.Drawing.Point(597, 71);
            this.txtAgnetCommPer.Size = new System.Drawing.Size(50, 22);
            // rdall
            this.rdall.Name = "rdall";
            this.rdall.Location = new System.Drawing.Point(653, 71);
            this.rdall.Size = new System.Drawing.Size(45, 22);
            this.rdall.Text = "All";
            // rdgeneomm
            this.rdgeneomm.Name = "rdgeneomm";
            this.rdgeneomm.Location = new System.Drawing.Point(704, 71);
            this.rdgeneomm.Size = new System.Drawing.Size(75, 22);
            this.rdgeneomm.Text = "Comm";
            // rdwogeneomm
            this.rdwogeneomm.Name = "rdwogeneomm";
            this.rdwogeneomm.Location = new System.Drawing.Point(785, 71);
            this.rdwogeneomm.Size = new System.Drawing.Size(95, 22);
            this.rdwogeneomm.Text = "Without";
            // txtSerch
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(886, 71);
            this.txtSerch.Size = new System.Drawing.Size(120, 22);
            // chkSelectAll
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Location = new System.Drawing.Point(10, 99);
            this.chkSelectAll.Size = new System.Drawing.Size(85, 22);
            this.chkSelectAll.Text = "Select All";
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(101, 99);
            this.chkPrintPreview.Size = new System.Drawing.Size(100, 22);
            this.chkPrintPreview.Text = "Print Preview";
            // chkwithRate
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Location = new System.Drawing.Point(207, 99);
            this.chkwithRate.Size = new System.Drawing.Size(85, 22);
            this.chkwithRate.Text = "With Rate";
            // chkWithPymtDays
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Location = new System.Drawing.Point(298, 99);
            this.chkWithPymtDays.Size = new System.Drawing.Size(95, 22);
            this.chkWithPymtDays.Text = "Pymt Days";
            // chkshowLastyer
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Location = new System.Drawing.Point(399, 99);
            this.chkshowLastyer.Size = new System.Drawing.Size(90, 22);
            this.chkshowLastyer.Text = "Last Year";
            // chkShowreference
            this.chkShowreference.Name = "chkShowreference";
            this.chkShowreference.Location = new System.Drawing.Point(495, 99);
            this.chkShowreference.Size = new System.Drawing.Size(90, 22);
            this.chkShowreference.Text = "Reference";
            // OptWithAddress
            this.OptWithAddress.Name = "OptWithAddress";
            this.OptWithAddress.Location = new System.Drawing.Point(591, 99);
            this.OptWithAddress.Size = new System.Drawing.Size(100, 22);
            this.OptWithAddress.Text = "With Address";
            // optWithoutAdd
            this.optWithoutAdd.Name = "optWithoutAdd";
            this.optWithoutAdd.Location = new System.Drawing.Point(697, 99);
            this.optWithoutAdd.Size = new System.Drawing.Size(115, 22);
            this.optWithoutAdd.Text = "Without Address";
            // cmbPrintList
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Location = new System.Drawing.Point(818, 99);
            this.cmbPrintList.Size = new System.Drawing.Size(150, 22);
            // cmbsendSMS
            this.cmbsendSMS.Name = "cmbsendSMS";
            this.cmbsendSMS.Location = new System.Drawing.Point(974, 99);
            this.cmbsendSMS.Size = new System.Drawing.Size(90, 22);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 127);
            this.dataGridView1.Size = new System.Drawing.Size(990, 465);
            // btnInvoiceList
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Location = new System.Drawing.Point(10, 600);
            this.btnInvoiceList.Size = new System.Drawing.Size(80, 22);
            this.btnInvoiceList.Text = "Inv. List";
            // btnInvoiceList1
            this.btnInvoiceList1.Name = "btnInvoiceList1";
            this.btnInvoiceList1.Location = new System.Drawing.Point(96, 600);
            this.btnInvoiceList1.Size = new System.Drawing.Size(80, 22);
            this.btnInvoiceList1.Text = "Inv. List 1";
            // btnPackingSlip
            this.btnPackingSlip.Name = "btnPackingSlip";
            this.btnPackingSlip.Location = new System.Drawing.Point(182, 600);
            this.btnPackingSlip.Size = new System.Drawing.Size(80, 22);
            this.btnPackingSlip.Text = "Packing";
            // btnChalln
            this.btnChalln.Name = "btnChalln";
            this.btnChalln.Location = new System.Drawing.Point(268, 600);
            this.btnChalln.Size = new System.Drawing.Size(70, 22);
            this.btnChalln.Text = "Challan";
            // btnDueList
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Location = new System.Drawing.Point(344, 600);
            this.btnDueList.Size = new System.Drawing.Size(70, 22);
            this.btnDueList.Text = "Due List";
            // btnAgenDuelist
            this.btnAgenDuelist.Name = "btnAgenDuelist";
            this.btnAgenDuelist.Location = new System.Drawing.Point(420, 600);
            this.btnAgenDuelist.Size = new System.Drawing.Size(90, 22);
            this.btnAgenDuelist.Text = "Agent Due";
            // btnsalesRegister
            this.btnsalesRegister.Name = "btnsalesRegister";
            this.btnsalesRegister.Location = new System.Drawing.Point(516, 600);
            this.btnsalesRegister.Size = new System.Drawing.Size(80, 22);
            this.btnsalesRegister.Text = "Register";
            // btnRCVD
            this.btnRCVD.Name = "btnRCVD";
            this.btnRCVD.Location = new System.Drawing.Point(602, 600);
            this.btnRCVD.Size = new System.Drawing.Size(55, 22);
            this.btnRCVD.Text = "Rcvd";
            // btnUpdateLRNo
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Location = new System.Drawing.Point(663, 600);
            this.btnUpdateLRNo.Size = new System.Drawing.Size(70, 22);
            this.btnUpdateLRNo.Text = "LR No";
            // BtnUpAComm
            this.BtnUpAComm.Name = "BtnUpAComm";
            this.BtnUpAComm.Location = new System.Drawing.Point(739, 600);
            this.BtnUpAComm.Size = new System.Drawing.Size(70, 22);
            this.BtnUpAComm.Text = "Comm";
            // btnGenerateComm
            this.btnGenerateComm.Name = "btnGenerateComm";
            this.btnGenerateComm.Location = new System.Drawing.Point(815, 600);
            this.btnGenerateComm.Size = new System.Drawing.Size(80, 22);
            this.btnGenerateComm.Text = "Gen. Comm";
            // btnSMSSeviceNew
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(901, 600);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(55, 22);
            this.btnSMSSeviceNew.Text = "SMS";
            // btnSendSMS
            this.btnSendSMS.Name = "btnSendSMS";
            this.btnSendSMS.Location = new System.Drawing.Point(962, 600);
            this.btnSendSMS.Size = new System.Drawing.Size(60, 22);
            this.btnSendSMS.Text = "Send";
            // btnInvoiceNew
            this.btnInvoiceNew.Name = "btnInvoiceNew";
            this.btnInvoiceNew.Location = new System.Drawing.Point(250, 628);
            this.btnInvoiceNew.Size = new System.Drawing.Size(80, 22);
            this.btnInvoiceNew.Text = "New";
            // btnEdit
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Location = new System.Drawing.Point(336, 628);
            this.btnEdit.Size = new System.Drawing.Size(80, 22);
            this.btnEdit.Text = "Edit";
            // btnDelete
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Location = new System.Drawing.Point(422, 628);
            this.btnDelete.Size = new System.Drawing.Size(80, 22);
            this.btnDelete.Text = "Delete";
            // btnPrint
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Location = new System.Drawing.Point(508, 628);
            this.btnPrint.Size = new System.Drawing.Size(80, 22);
            this.btnPrint.Text = "Print";
            // button1
            this.button1.Name = "button1";
            this.button1.Location = new System.Drawing.Point(594, 628);
            this.button1.Size = new System.Drawing.Size(80, 22);
            this.button1.Text = "Print Bill";
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(680, 628);
            this.btnCancel.Size = new System.Drawing.Size(80, 22);
            this.btnCancel.Text = "Cancel";
            this.gbWork.Text = "";
            this.gbMain.Text = "";
            this.dataGridView1.AllowUserToAddRows = false;
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.pnlHeader);
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.gbWork.Controls.Add(this.pnlFilter);
            this.Controls.Add(this.pnlFooter);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.gbWork.Controls.Add(this.amPeriod);
            this.gbWork.Controls.Add(this.CmbUser);
            this.gbWork.Controls.Add(this.cmbsales);
            this.gbWork.Controls.Add(this.cmbInvoiceType);
            this.gbWork.Controls.Add(this.lblInvoiceType);
            this.gbWork.Controls.Add(this.cmbCashCredit);
            this.gbWork.Controls.Add(this.cmbPaidType);
            this.gbWork.Controls.Add(this.cmbFilter);
            this.gbWork.Controls.Add(this.alstFilter);
            this.gbWork.Controls.Add(this.alstagent);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.gbWork.Controls.Add(this.txtLrNo);
            this.gbWork.Controls.Add(this.txtTransport);
            this.gbWork.Controls.Add(this.btnTransport);
            this.gbWork.Controls.Add(this.btnFilter);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.txtAmountFrom);
            this.gbWork.Controls.Add(this.txtAmountTo);
            this.gbWork.Controls.Add(this.label14);
            this.gbWork.Controls.Add(this.txtPaymentDays);
            this.gbWork.Controls.Add(this.dtpDueDate);
            this.gbWork.Controls.Add(this.cmbyesno);
            this.gbWork.Controls.Add(this.txtAgnetCommPer);
            this.gbWork.Controls.Add(this.rdall);
            this.gbWork.Controls.Add(this.rdgeneomm);
            this.gbWork.Controls.Add(this.rdwogeneomm);
            this.gbWork.Controls.Add(this.txtSerch);
            this.gbWork.Controls.Add(this.chkSelectAll);
            this.gbWork.Controls.Add(this.chkPrintPreview);
            this.gbWork.Controls.Add(this.chkwithRate);
            this.gbWork.Controls.Add(this.chkWithPymtDays);
            this.gbWork.Controls.Add(this.chkshowLastyer);
            this.gbWork.Controls.Add(this.chkShowreference);
            this.gbWork.Controls.Add(this.OptWithAddress);
            this.gbWork.Controls.Add(this.optWithoutAdd);
            this.gbWork.Controls.Add(this.cmbPrintList);
            this.gbWork.Controls.Add(this.cmbsendSMS);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.btnInvoiceList);
            this.gbWork.Controls.Add(this.btnInvoiceList1);
            this.gbWork.Controls.Add(this.btnPackingSlip);
            this.gbWork.Controls.Add(this.btnChalln);
            this.gbWork.Controls.Add(this.btnDueList);
            this.gbWork.Controls.Add(this.btnAgenDuelist);
            this.gbWork.Controls.Add(this.btnsalesRegister);
            this.gbWork.Controls.Add(this.btnRCVD);
            this.gbWork.Controls.Add(this.btnUpdateLRNo);
            this.gbWork.Controls.Add(this.BtnUpAComm);
            this.gbWork.Controls.Add(this.btnGenerateComm);
            this.gbWork.Controls.Add(this.btnSMSSeviceNew);
            this.gbWork.Controls.Add(this.btnSendSMS);
            this.gbWork.Controls.Add(this.btnInvoiceNew);
            this.gbWork.Controls.Add(this.btnEdit);
            this.gbWork.Controls.Add(this.btnDelete);
            this.gbWork.Controls.Add(this.btnPrint);
            this.gbWork.Controls.Add(this.button1);
            this.gbWork.Controls.Add(this.btnCancel);
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.btnTransport.Click += new System.EventHandler(this.btnTransport_Click);
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
            this.pnlFilter.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFilter_Paint);
            this.alstFilter.ShowList += this.alstFilter_ShowList;
            this.alstFilter.SelIndexChanged += this.alstFilter_SelIndexChanged;
            this.amPeriod.PeriodChanged += this.amPeriod_PeriodChanged;
            this.alstFilter.Load += new System.EventHandler(this.alstFilter_Load);
            this.btnPackingSlip.Click += new System.EventHandler(this.btnPackingSlip_Click);
            this.btnChalln.Click += new System.EventHandler(this.btnChalln_Click);
            this.txtInvoiceNo.TextChanged += new System.EventHandler(this.txtInvoiceNo_TextChanged);
            this.txtInvoiceNo.Leave += new System.EventHandler(this.txtInvoiceNo_Leave);
            this.amPeriod.Load += new System.EventHandler(this.amPeriod_Load);
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            this.btnUpdateLRNo.Click += new System.EventHandler(this.btnUpdateLRNo_Click);
            this.alstFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstFilter_KeyPress);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceListVALRALIN_KeyPress);
            this.btnInvoiceList.Click += new System.EventHandler(this.btnInvoiceList_Click);
            this.btnInvoiceList1.Click += new System.EventHandler(this.btnInvoiceList1_Click);
            this.btnsalesRegister.Click += new System.EventHandler(this.btnsalesRegister_Click);
            this.btnDueList.Click += new System.EventHandler(this.btnDueList_Click);
            this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
            this.btnAgenDuelist.Click += new System.EventHandler(this.btnAgenDuelist_Click);
            this.label14.Click += new System.EventHandler(this.label14_Click);
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            this.btnInvoiceNew.Click += new System.EventHandler(this.btnInvoiceNew_Click);
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.cmbInvoiceType.SelectedIndexChanged += new System.EventHandler(this.cmbInvoiceType_SelectedIndexChanged);
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.btnSendSMS.Click += new System.EventHandler(this.btnSendSMS_Click);
            this.cmbPrintList.SelectedIndexChanged += new System.EventHandler(this.cmbPrintList_SelectedIndexChanged);
            this.txtPaymentDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPaymentDays_KeyPress);
            this.txtPaymentDays.TextChanged += new System.EventHandler(this.txtPaymentDays_TextChanged);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.cmbCashCredit.SelectedIndexChanged += new System.EventHandler(this.cmbCashCredit_SelectedIndexChanged);
            this.btnSMSSeviceNew.Click += new System.EventHandler(this.btnSMSSeviceNew_Click);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.cmbsendSMS.SelectedIndexChanged += new System.EventHandler(this.cmbsendSMS_SelectedIndexChanged);
            this.cmbyesno.SelectedIndexChanged += new System.EventHandler(this.cmbyesno_SelectedIndexChanged);
            this.btnRCVD.Click += new System.EventHandler(this.btnRCVD_Click);
            this.txtInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            this.BtnUpAComm.MouseHover += new System.EventHandler(this.BtnUpAComm_MouseHover);
            this.BtnUpAComm.Click += new System.EventHandler(this.BtnUpAComm_Click);
            this.txtAgnetCommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgnetCommPer_KeyPress);
            this.label11.Click += new System.EventHandler(this.label11_Click);
            this.btnGenerateComm.Click += new System.EventHandler(this.btnGenerateComm_Click);
            this.rdall.Click += new System.EventHandler(this.rdall_Click);
            this.rdgeneomm.Click += new System.EventHandler(this.rdgeneomm_Click);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceListVALRALIN_FormClosed);
            this.chkWithPymtDays.Click += new System.EventHandler(this.chkWithPymtDays_Click);
            this.Load += new System.EventHandler(this.frmInvoiceListVALRALIN_Load);
            this.Activated += new System.EventHandler(this.frmInvoiceListVALRALIN_Activated);
            this.rdwogeneomm.Click += new System.EventHandler(this.rdwogeneomm_Click);
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSerch_KeyPress);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged);
            this.chkshowLastyer.CheckedChanged += new System.EventHandler(this.chkshowLastyer_CheckedChanged);
            this.dataGridView1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseLeave);
            this.rdwogeneomm.CheckedChanged += new System.EventHandler(this.rdwogeneomm_CheckedChanged);
            this.chkShowreference.CheckedChanged += new System.EventHandler(this.chkShowreference_CheckedChanged);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.lblHeader.Click += new System.EventHandler(this.lblHeader_Click);
            this.alstagent.SelIndexChanged += this.alstagent_SelIndexChanged;
            this.alstagent.ShowList += this.alstagent_ShowList;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // frmInvoiceListVALRALIN
            this.ClientSize = new System.Drawing.Size(1010, 730);
            this.KeyPreview = true;
            this.Name = "frmInvoiceListVALRALIN";
            this.Text = "Sales Invoice List";
            this.ResumeLayout(false);
        }
    }
}
