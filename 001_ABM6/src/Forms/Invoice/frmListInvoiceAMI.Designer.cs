// No piece of frmListInvoiceAMI holds InitializeComponent or the declarations of its controls
// and of the fields its pieces read: the controls its code uses, laid out plainly inside its work
// area (gbContainer, the box its code places its pick lists by) as frmListInvoiceZALMEVEL, the
// invoice list of the same family, holds them: the period and filters at the top, the bill grid,
// the print and SMS options and the buttons below it; with the handlers its pieces hold.
namespace ABM_6.Forms.Invoice
{
    partial class frmListInvoiceAMI
    {
        private System.Windows.Forms.GroupBox gbContainer;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label label1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Label label3;
        private ObbeNix.ObbeNixGrid alstFilter;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label lblInvoiceType;
        private System.Windows.Forms.ComboBox cmbInvoiceType;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.RadioButton OptWithAddress;
        private System.Windows.Forms.RadioButton optWithoutAdd;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnPackingSlip;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.Button btnInvoiceList1;
        private System.Windows.Forms.Button btnsalesRegister;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.Button btnGenerateComm;
        private System.Windows.Forms.Button btnVatreport;
        private System.Windows.Forms.Button BtnExportExcel;
        private System.Windows.Forms.Button btnSendSMS;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.Button btnCancel;
        private string LogMessage;
        // The bill chosen in the grid (its id and row), the copy and item-type names the print
        // reads, and the period's dates as text.
        public long GvId;
        public int intRow;
        public string Originaldup;
        public string[] itemType;
        public string[] ReportNameInvoice;
        public string strSDate, strEDate;

        private void InitializeComponent()
        {
            this.gbContainer = new System.Windows.Forms.GroupBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.label4 = new System.Windows.Forms.Label();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.lblInvoiceType = new System.Windows.Forms.Label();
            this.cmbInvoiceType = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtPaymentDays = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.label16 = new System.Windows.Forms.Label();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.OptWithAddress = new System.Windows.Forms.RadioButton();
            this.optWithoutAdd = new System.Windows.Forms.RadioButton();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.cmbsendSMS = new System.Windows.Forms.ComboBox();
            this.btnInvoiceNew = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.btnChalln = new System.Windows.Forms.Button();
            this.btnPackingSlip = new System.Windows.Forms.Button();
            this.btnTransport = new System.Windows.Forms.Button();
            this.btnInvoiceList = new System.Windows.Forms.Button();
            this.btnInvoiceList1 = new System.Windows.Forms.Button();
            this.btnsalesRegister = new System.Windows.Forms.Button();
            this.btnDueList = new System.Windows.Forms.Button();
            this.btnAgenDuelist = new System.Windows.Forms.Button();
            this.btnGenerateComm = new System.Windows.Forms.Button();
            this.btnVatreport = new System.Windows.Forms.Button();
            this.BtnExportExcel = new System.Windows.Forms.Button();
            this.btnSendSMS = new System.Windows.Forms.Button();
            this.btnSMSSeviceNew = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Size = new System.Drawing.Size(1024, 25);
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Location = new System.Drawing.Point(10, 3);
            this.lblHeader.Size = new System.Drawing.Size(400, 20);
            this.lblHeader.Text = "Sales Invoice List";
            // 
            // gbContainer
            // 
            this.gbContainer.Name = "gbContainer";
            this.gbContainer.Location = new System.Drawing.Point(0, 25);
            this.gbContainer.Size = new System.Drawing.Size(1010, 650);
            this.gbContainer.Controls.Add(this.label1);
            this.gbContainer.Controls.Add(this.amPeriod);
            this.gbContainer.Controls.Add(this.chkshowLastyer);
            this.gbContainer.Controls.Add(this.btnFilter);
            this.gbContainer.Controls.Add(this.label2);
            this.gbContainer.Controls.Add(this.cmbFilter);
            this.gbContainer.Controls.Add(this.label3);
            this.gbContainer.Controls.Add(this.alstFilter);
            this.gbContainer.Controls.Add(this.label4);
            this.gbContainer.Controls.Add(this.CmbUser);
            this.gbContainer.Controls.Add(this.label5);
            this.gbContainer.Controls.Add(this.cmbsales);
            this.gbContainer.Controls.Add(this.label6);
            this.gbContainer.Controls.Add(this.txtInvoiceNo);
            this.gbContainer.Controls.Add(this.label7);
            this.gbContainer.Controls.Add(this.txtLrNo);
            this.gbContainer.Controls.Add(this.label8);
            this.gbContainer.Controls.Add(this.txtTransport);
            this.gbContainer.Controls.Add(this.label9);
            this.gbContainer.Controls.Add(this.txtCity);
            this.gbContainer.Controls.Add(this.label10);
            this.gbContainer.Controls.Add(this.txtAmountFrom);
            this.gbContainer.Controls.Add(this.label11);
            this.gbContainer.Controls.Add(this.txtAmountTo);
            this.gbContainer.Controls.Add(this.label12);
            this.gbContainer.Controls.Add(this.cmbPaidType);
            this.gbContainer.Controls.Add(this.label13);
            this.gbContainer.Controls.Add(this.cmbCashCredit);
            this.gbContainer.Controls.Add(this.lblInvoiceType);
            this.gbContainer.Controls.Add(this.cmbInvoiceType);
            this.gbContainer.Controls.Add(this.label14);
            this.gbContainer.Controls.Add(this.txtPaymentDays);
            this.gbContainer.Controls.Add(this.label15);
            this.gbContainer.Controls.Add(this.dtpDueDate);
            this.gbContainer.Controls.Add(this.label16);
            this.gbContainer.Controls.Add(this.txtSerch);
            this.gbContainer.Controls.Add(this.dataGridView1);
            this.gbContainer.Controls.Add(this.chkSelectAll);
            this.gbContainer.Controls.Add(this.OptWithAddress);
            this.gbContainer.Controls.Add(this.optWithoutAdd);
            this.gbContainer.Controls.Add(this.chkPrintPreview);
            this.gbContainer.Controls.Add(this.cmbPrintList);
            this.gbContainer.Controls.Add(this.cmbsendSMS);
            this.gbContainer.Controls.Add(this.btnInvoiceNew);
            this.gbContainer.Controls.Add(this.btnEdit);
            this.gbContainer.Controls.Add(this.btnDelete);
            this.gbContainer.Controls.Add(this.btnPrint);
            this.gbContainer.Controls.Add(this.btnPrintNew);
            this.gbContainer.Controls.Add(this.btnChalln);
            this.gbContainer.Controls.Add(this.btnPackingSlip);
            this.gbContainer.Controls.Add(this.btnTransport);
            this.gbContainer.Controls.Add(this.btnInvoiceList);
            this.gbContainer.Controls.Add(this.btnInvoiceList1);
            this.gbContainer.Controls.Add(this.btnsalesRegister);
            this.gbContainer.Controls.Add(this.btnDueList);
            this.gbContainer.Controls.Add(this.btnAgenDuelist);
            this.gbContainer.Controls.Add(this.btnGenerateComm);
            this.gbContainer.Controls.Add(this.btnVatreport);
            this.gbContainer.Controls.Add(this.BtnExportExcel);
            this.gbContainer.Controls.Add(this.btnSendSMS);
            this.gbContainer.Controls.Add(this.btnSMSSeviceNew);
            this.gbContainer.Controls.Add(this.btnCancel);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(10, 21);
            this.label1.Size = new System.Drawing.Size(94, 20);
            this.label1.Text = "Period";
            // 
            // amPeriod
            // 
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Location = new System.Drawing.Point(106, 16);
            this.amPeriod.Size = new System.Drawing.Size(330, 26);
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Location = new System.Drawing.Point(450, 18);
            this.chkshowLastyer.Size = new System.Drawing.Size(110, 24);
            this.chkshowLastyer.Text = "Last Year";
            // 
            // btnFilter
            // 
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Location = new System.Drawing.Point(905, 16);
            this.btnFilter.Size = new System.Drawing.Size(95, 28);
            this.btnFilter.Text = "&Filter";
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(10, 51);
            this.label2.Size = new System.Drawing.Size(94, 20);
            this.label2.Text = "Filter By";
            // 
            // cmbFilter
            // 
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Location = new System.Drawing.Point(106, 48);
            this.cmbFilter.Size = new System.Drawing.Size(146, 24);
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(258, 51);
            this.label3.Size = new System.Drawing.Size(94, 20);
            this.label3.Text = "Party";
            // 
            // alstFilter
            // 
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.Location = new System.Drawing.Point(354, 48);
            this.alstFilter.Size = new System.Drawing.Size(146, 24);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(506, 51);
            this.label4.Size = new System.Drawing.Size(94, 20);
            this.label4.Text = "User";
            // 
            // CmbUser
            // 
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Location = new System.Drawing.Point(602, 48);
            this.CmbUser.Size = new System.Drawing.Size(146, 24);
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(754, 51);
            this.label5.Size = new System.Drawing.Size(94, 20);
            this.label5.Text = "Sales A/c";
            // 
            // cmbsales
            // 
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Location = new System.Drawing.Point(850, 48);
            this.cmbsales.Size = new System.Drawing.Size(146, 24);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(10, 78);
            this.label6.Size = new System.Drawing.Size(94, 20);
            this.label6.Text = "Invoice No";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(106, 75);
            this.txtInvoiceNo.Size = new System.Drawing.Size(146, 24);
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(258, 78);
            this.label7.Size = new System.Drawing.Size(94, 20);
            this.label7.Text = "LR No";
            // 
            // txtLrNo
            // 
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(354, 75);
            this.txtLrNo.Size = new System.Drawing.Size(146, 24);
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(506, 78);
            this.label8.Size = new System.Drawing.Size(94, 20);
            this.label8.Text = "Transport";
            // 
            // txtTransport
            // 
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(602, 75);
            this.txtTransport.Size = new System.Drawing.Size(146, 24);
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(754, 78);
            this.label9.Size = new System.Drawing.Size(94, 20);
            this.label9.Text = "City";
            // 
            // txtCity
            // 
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(850, 75);
            this.txtCity.Size = new System.Drawing.Size(146, 24);
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(10, 105);
            this.label10.Size = new System.Drawing.Size(94, 20);
            this.label10.Text = "Amount From";
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Location = new System.Drawing.Point(106, 102);
            this.txtAmountFrom.Size = new System.Drawing.Size(146, 24);
            // 
            // label11
            // 
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(258, 105);
            this.label11.Size = new System.Drawing.Size(94, 20);
            this.label11.Text = "Amount To";
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Location = new System.Drawing.Point(354, 102);
            this.txtAmountTo.Size = new System.Drawing.Size(146, 24);
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(506, 105);
            this.label12.Size = new System.Drawing.Size(94, 20);
            this.label12.Text = "Paid";
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Location = new System.Drawing.Point(602, 102);
            this.cmbPaidType.Size = new System.Drawing.Size(146, 24);
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(754, 105);
            this.label13.Size = new System.Drawing.Size(94, 20);
            this.label13.Text = "Cash/Cr.";
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(850, 102);
            this.cmbCashCredit.Size = new System.Drawing.Size(146, 24);
            // 
            // lblInvoiceType
            // 
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Location = new System.Drawing.Point(10, 132);
            this.lblInvoiceType.Size = new System.Drawing.Size(94, 20);
            this.lblInvoiceType.Text = "Inv. Type";
            // 
            // cmbInvoiceType
            // 
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Location = new System.Drawing.Point(106, 129);
            this.cmbInvoiceType.Size = new System.Drawing.Size(146, 24);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(258, 132);
            this.label14.Size = new System.Drawing.Size(94, 20);
            this.label14.Text = "Pymt Days";
            // 
            // txtPaymentDays
            // 
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.Location = new System.Drawing.Point(354, 129);
            this.txtPaymentDays.Size = new System.Drawing.Size(146, 24);
            // 
            // label15
            // 
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(506, 132);
            this.label15.Size = new System.Drawing.Size(94, 20);
            this.label15.Text = "Due Date";
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Location = new System.Drawing.Point(602, 129);
            this.dtpDueDate.Size = new System.Drawing.Size(146, 24);
            this.dtpDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDueDate.CustomFormat = "dd/MM/yyyy";
            // 
            // label16
            // 
            this.label16.Name = "label16";
            this.label16.Location = new System.Drawing.Point(754, 132);
            this.label16.Size = new System.Drawing.Size(94, 20);
            this.label16.Text = "Search";
            // 
            // txtSerch
            // 
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(850, 129);
            this.txtSerch.Size = new System.Drawing.Size(146, 24);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 160);
            this.dataGridView1.Size = new System.Drawing.Size(990, 380);
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Location = new System.Drawing.Point(10, 546);
            this.chkSelectAll.Size = new System.Drawing.Size(95, 24);
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // OptWithAddress
            // 
            this.OptWithAddress.Name = "OptWithAddress";
            this.OptWithAddress.Location = new System.Drawing.Point(110, 546);
            this.OptWithAddress.Size = new System.Drawing.Size(110, 24);
            this.OptWithAddress.Text = "With Address";
            this.OptWithAddress.Checked = true;
            this.OptWithAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // optWithoutAdd
            // 
            this.optWithoutAdd.Name = "optWithoutAdd";
            this.optWithoutAdd.Location = new System.Drawing.Point(225, 546);
            this.optWithoutAdd.Size = new System.Drawing.Size(130, 24);
            this.optWithoutAdd.Text = "Without Address";
            this.optWithoutAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(360, 546);
            this.chkPrintPreview.Size = new System.Drawing.Size(110, 24);
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Location = new System.Drawing.Point(475, 546);
            this.cmbPrintList.Size = new System.Drawing.Size(130, 24);
            this.cmbPrintList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // cmbsendSMS
            // 
            this.cmbsendSMS.Name = "cmbsendSMS";
            this.cmbsendSMS.Location = new System.Drawing.Point(610, 546);
            this.cmbsendSMS.Size = new System.Drawing.Size(130, 24);
            this.cmbsendSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnInvoiceNew
            // 
            this.btnInvoiceNew.Name = "btnInvoiceNew";
            this.btnInvoiceNew.Location = new System.Drawing.Point(10, 576);
            this.btnInvoiceNew.Size = new System.Drawing.Size(95, 28);
            this.btnInvoiceNew.Text = "&New";
            this.btnInvoiceNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnEdit
            // 
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Location = new System.Drawing.Point(109, 576);
            this.btnEdit.Size = new System.Drawing.Size(95, 28);
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnDelete
            // 
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Location = new System.Drawing.Point(208, 576);
            this.btnDelete.Size = new System.Drawing.Size(95, 28);
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnPrint
            // 
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Location = new System.Drawing.Point(307, 576);
            this.btnPrint.Size = new System.Drawing.Size(95, 28);
            this.btnPrint.Text = "&Print";
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Location = new System.Drawing.Point(406, 576);
            this.btnPrintNew.Size = new System.Drawing.Size(95, 28);
            this.btnPrintNew.Text = "Print New";
            this.btnPrintNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnChalln
            // 
            this.btnChalln.Name = "btnChalln";
            this.btnChalln.Location = new System.Drawing.Point(505, 576);
            this.btnChalln.Size = new System.Drawing.Size(95, 28);
            this.btnChalln.Text = "Challan";
            this.btnChalln.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnPackingSlip
            // 
            this.btnPackingSlip.Name = "btnPackingSlip";
            this.btnPackingSlip.Location = new System.Drawing.Point(604, 576);
            this.btnPackingSlip.Size = new System.Drawing.Size(95, 28);
            this.btnPackingSlip.Text = "Packing Slip";
            this.btnPackingSlip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnTransport
            // 
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Location = new System.Drawing.Point(703, 576);
            this.btnTransport.Size = new System.Drawing.Size(95, 28);
            this.btnTransport.Text = "Transport";
            this.btnTransport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnInvoiceList
            // 
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Location = new System.Drawing.Point(802, 576);
            this.btnInvoiceList.Size = new System.Drawing.Size(95, 28);
            this.btnInvoiceList.Text = "Invoice List";
            this.btnInvoiceList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnInvoiceList1
            // 
            this.btnInvoiceList1.Name = "btnInvoiceList1";
            this.btnInvoiceList1.Location = new System.Drawing.Point(901, 576);
            this.btnInvoiceList1.Size = new System.Drawing.Size(95, 28);
            this.btnInvoiceList1.Text = "Invoice List 1";
            this.btnInvoiceList1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnsalesRegister
            // 
            this.btnsalesRegister.Name = "btnsalesRegister";
            this.btnsalesRegister.Location = new System.Drawing.Point(10, 608);
            this.btnsalesRegister.Size = new System.Drawing.Size(95, 28);
            this.btnsalesRegister.Text = "Sales Register";
            this.btnsalesRegister.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnDueList
            // 
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Location = new System.Drawing.Point(109, 608);
            this.btnDueList.Size = new System.Drawing.Size(95, 28);
            this.btnDueList.Text = "Due List";
            this.btnDueList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnAgenDuelist
            // 
            this.btnAgenDuelist.Name = "btnAgenDuelist";
            this.btnAgenDuelist.Location = new System.Drawing.Point(208, 608);
            this.btnAgenDuelist.Size = new System.Drawing.Size(95, 28);
            this.btnAgenDuelist.Text = "Agent Due List";
            this.btnAgenDuelist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnGenerateComm
            // 
            this.btnGenerateComm.Name = "btnGenerateComm";
            this.btnGenerateComm.Location = new System.Drawing.Point(307, 608);
            this.btnGenerateComm.Size = new System.Drawing.Size(95, 28);
            this.btnGenerateComm.Text = "Gen. Comm";
            this.btnGenerateComm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnVatreport
            // 
            this.btnVatreport.Name = "btnVatreport";
            this.btnVatreport.Location = new System.Drawing.Point(406, 608);
            this.btnVatreport.Size = new System.Drawing.Size(95, 28);
            this.btnVatreport.Text = "VAT Report";
            this.btnVatreport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // BtnExportExcel
            // 
            this.BtnExportExcel.Name = "BtnExportExcel";
            this.BtnExportExcel.Location = new System.Drawing.Point(505, 608);
            this.BtnExportExcel.Size = new System.Drawing.Size(95, 28);
            this.BtnExportExcel.Text = "Export Excel";
            this.BtnExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnSendSMS
            // 
            this.btnSendSMS.Name = "btnSendSMS";
            this.btnSendSMS.Location = new System.Drawing.Point(604, 608);
            this.btnSendSMS.Size = new System.Drawing.Size(95, 28);
            this.btnSendSMS.Text = "Send SMS";
            this.btnSendSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnSMSSeviceNew
            // 
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(703, 608);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(95, 28);
            this.btnSMSSeviceNew.Text = "SMS Service";
            this.btnSMSSeviceNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(802, 608);
            this.btnCancel.Size = new System.Drawing.Size(95, 28);
            this.btnCancel.Text = "&Close";
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // gbMain
            // 
            this.gbMain.Name = "gbMain";
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Size = new System.Drawing.Size(1024, 700);
            this.Load += this.frmListInvoiceAMI_Load;
            this.Activated += this.frmListInvoiceAMI_Activated;
            this.FormClosed += this.frmListInvoiceAMI_FormClosed;
            this.KeyPress += this.frmListInvoiceAMI_KeyPress;
            this.amPeriod.PeriodChanged += new AmisysPeriodL.AmisysPeriodL.PeriodChangedHandler(this.amPeriod_PeriodChanged);
            this.alstFilter.ShowList += this.alstFilter_ShowList;
            this.alstFilter.SelIndexChanged += this.alstFilter_SelIndexChanged;
            this.alstFilter.KeyPress += this.alstFilter_KeyPress;
            this.chkshowLastyer.CheckedChanged += this.chkshowLastyer_CheckedChanged;
            this.chkSelectAll.Click += this.chkSelectAll_Click;
            this.cmbFilter.SelectedIndexChanged += this.cmbFilter_SelectedIndexChanged;
            this.CmbUser.SelectedIndexChanged += this.CmbUser_SelectedIndexChanged_1;
            this.cmbsales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            this.cmbPaidType.SelectedIndexChanged += this.cmbPaidType_SelectedIndexChanged;
            this.cmbCashCredit.SelectedIndexChanged += this.cmbCashCredit_SelectedIndexChanged;
            this.dataGridView1.CellClick += this.dataGridView1_CellClick;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.dataGridView1.KeyDown += this.dataGridView1_KeyDown;
            this.txtInvoiceNo.KeyPress += this.txtInvoiceNo_KeyPress;
            this.txtInvoiceNo.Leave += this.txtInvoiceNo_Leave;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.txtTransport.TextChanged += this.txtTransport_TextChanged;
            this.txtCity.KeyDown += this.txtCity_KeyDown;
            this.txtCity.TextChanged += this.txtCity_TextChanged;
            this.txtAmountFrom.KeyPress += this.txtAmountFrom_KeyPress;
            this.txtAmountTo.KeyPress += this.txtAmountTo_KeyPress;
            this.txtPaymentDays.KeyPress += this.txtPaymentDays_KeyPress;
            this.txtSerch.Leave += this.txtSerch_Leave;
            this.btnInvoiceNew.Click += this.btnInvoiceNew_Click;
            this.btnEdit.Click += this.btnEdit_Click;
            this.btnDelete.Click += this.btnDelete_Click;
            this.btnPrint.Click += this.btnPrint_Click;
            this.btnPrintNew.Click += this.btnPrintNew_Click;
            this.btnChalln.Click += this.btnChalln_Click;
            this.btnPackingSlip.Click += this.btnPackingSlip_Click;
            this.btnTransport.Click += this.btnTransport_Click;
            this.btnInvoiceList.Click += this.btnInvoiceList_Click;
            this.btnInvoiceList1.Click += this.btnInvoiceList1_Click;
            this.btnsalesRegister.Click += this.btnsalesRegister_Click;
            this.btnDueList.Click += this.btnDueList_Click;
            this.btnAgenDuelist.Click += this.btnAgenDuelist_Click;
            this.btnGenerateComm.Click += this.btnGenerateComm_Click;
            this.btnVatreport.Click += this.btnVatreport_Click;
            this.BtnExportExcel.Click += this.BtnExportExcel_Click;
            this.btnSendSMS.Click += this.btnSendSMS_Click;
            this.btnSMSSeviceNew.Click += this.btnSMSSeviceNew_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            // 
            // frmListInvoiceAMI
            // 
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.gbContainer);
            this.Controls.Add(this.pnlHeader);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmListInvoiceAMI";
            this.Text = "Sales Invoice List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbContainer.ResumeLayout(false);
            this.gbContainer.PerformLayout();
            this.btnFilter.Click += this.btnFilter_Click;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
