// No piece of frmSalesReturnVatNew holds InitializeComponent, and its pieces declare only some of
// its controls (frmSalesReturnVatNew.Events.cs): the other controls its code uses and the fields its
// pieces read, all laid out plainly inside the work area (gbWork) as frmSalesReturnNewZALMEVEL,
// the built sales return of the same family, lays its own out: the header fields, the item entry
// row, the item grid above the bill-adjustment grid (DataGridView2), the totals and the buttons;
// with the handlers its pieces hold.
namespace ABM_6.Forms.Invoice
{
    partial class frmSalesReturnVatNew
    {
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbformreq;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label25;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtOthersRefNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button btnDeliveryAt;
        private System.Windows.Forms.Label label31;
        private ObbeNix.ObbeNix alstTrasport;
        private System.Windows.Forms.Label label32;
        private ObbeNix.ObbeNix alstDelivery;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.DataGridView DataGridView2;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtRecAmt;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        // The grid row being edited (-1: none), the return being edited, the id kept at an edit's
        // save, the group of the item row being edited, and the copy and item-type names its
        // print reads.
        public int IntRow = -1;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public string[] itemType;
        public string[] ReportNameInvoice;

        private void InitializeComponent()
        {
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCustClosing = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbtaxtype = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbInvType = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbTax1 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbTax2 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbformreq = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.label19 = new System.Windows.Forms.Label();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.label21 = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.label23 = new System.Windows.Forms.Label();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.label26 = new System.Windows.Forms.Label();
            this.txtCustRefNo = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtOthersRefNo = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtTranRemarks = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.btnTransport = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.btnDeliveryAt = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.alstTrasport = new ObbeNix.ObbeNix();
            this.label32 = new System.Windows.Forms.Label();
            this.alstDelivery = new ObbeNix.ObbeNix();
            this.label33 = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.lblDesign = new System.Windows.Forms.Label();
            this.txtDesign = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtStockQty = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.DataGridView2 = new System.Windows.Forms.DataGridView();
            this.label40 = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtRecAmt = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txtP = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbWork.SuspendLayout();
            this.pnlHeader.SuspendLayout();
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
            this.lblHeader.Text = "Sales Return";
            // 
            // gbWork
            // 
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(0, 25);
            this.gbWork.Size = new System.Drawing.Size(1010, 660);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.alstCustomer);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.txtCustClosing);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.cmbtaxtype);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.cmbInvType);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.cmbSales);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.cmbCashCredit);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.cmbTax1);
            this.gbWork.Controls.Add(this.label10);
            this.gbWork.Controls.Add(this.cmbTax2);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.txtpymtdays);
            this.gbWork.Controls.Add(this.label12);
            this.gbWork.Controls.Add(this.cmbformreq);
            this.gbWork.Controls.Add(this.label13);
            this.gbWork.Controls.Add(this.txtPrefix);
            this.gbWork.Controls.Add(this.label14);
            this.gbWork.Controls.Add(this.txtInvNo);
            this.gbWork.Controls.Add(this.label15);
            this.gbWork.Controls.Add(this.txtSuffix);
            this.gbWork.Controls.Add(this.label16);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.gbWork.Controls.Add(this.label17);
            this.gbWork.Controls.Add(this.txtChallanNo);
            this.gbWork.Controls.Add(this.label18);
            this.gbWork.Controls.Add(this.dtpChallanDate);
            this.gbWork.Controls.Add(this.label19);
            this.gbWork.Controls.Add(this.txtLrNo);
            this.gbWork.Controls.Add(this.label20);
            this.gbWork.Controls.Add(this.dtpLrDate);
            this.gbWork.Controls.Add(this.label21);
            this.gbWork.Controls.Add(this.txtOrderNo);
            this.gbWork.Controls.Add(this.label22);
            this.gbWork.Controls.Add(this.dtpOrderDate);
            this.gbWork.Controls.Add(this.label23);
            this.gbWork.Controls.Add(this.txtBaleNo);
            this.gbWork.Controls.Add(this.label24);
            this.gbWork.Controls.Add(this.txtNoOfBales);
            this.gbWork.Controls.Add(this.label25);
            this.gbWork.Controls.Add(this.alstAgent);
            this.gbWork.Controls.Add(this.label26);
            this.gbWork.Controls.Add(this.txtCustRefNo);
            this.gbWork.Controls.Add(this.label27);
            this.gbWork.Controls.Add(this.txtOthersRefNo);
            this.gbWork.Controls.Add(this.label28);
            this.gbWork.Controls.Add(this.txtTranRemarks);
            this.gbWork.Controls.Add(this.label29);
            this.gbWork.Controls.Add(this.txtTransport);
            this.gbWork.Controls.Add(this.btnTransport);
            this.gbWork.Controls.Add(this.label30);
            this.gbWork.Controls.Add(this.txtDeliveryAt);
            this.gbWork.Controls.Add(this.btnDeliveryAt);
            this.gbWork.Controls.Add(this.label31);
            this.gbWork.Controls.Add(this.alstTrasport);
            this.gbWork.Controls.Add(this.label32);
            this.gbWork.Controls.Add(this.alstDelivery);
            this.gbWork.Controls.Add(this.label33);
            this.gbWork.Controls.Add(this.cmbGroup);
            this.gbWork.Controls.Add(this.label34);
            this.gbWork.Controls.Add(this.alstItem);
            this.gbWork.Controls.Add(this.lblDesign);
            this.gbWork.Controls.Add(this.txtDesign);
            this.gbWork.Controls.Add(this.label35);
            this.gbWork.Controls.Add(this.cmbPCSMtrs);
            this.gbWork.Controls.Add(this.label36);
            this.gbWork.Controls.Add(this.txtPcs);
            this.gbWork.Controls.Add(this.label37);
            this.gbWork.Controls.Add(this.txtStockQty);
            this.gbWork.Controls.Add(this.label38);
            this.gbWork.Controls.Add(this.txtRate);
            this.gbWork.Controls.Add(this.label39);
            this.gbWork.Controls.Add(this.txtItemRemarks);
            this.gbWork.Controls.Add(this.btnAdd);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.DataGridView2);
            this.gbWork.Controls.Add(this.label40);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.label41);
            this.gbWork.Controls.Add(this.txtRecAmt);
            this.gbWork.Controls.Add(this.label42);
            this.gbWork.Controls.Add(this.txtP);
            this.gbWork.Controls.Add(this.label43);
            this.gbWork.Controls.Add(this.txtTotal);
            this.gbWork.Controls.Add(this.chkPrintPreview);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.btnSave);
            this.gbWork.Controls.Add(this.btnCancel);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(10, 21);
            this.label1.Size = new System.Drawing.Size(94, 20);
            this.label1.Text = "Customer";
            // 
            // alstCustomer
            // 
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.Location = new System.Drawing.Point(106, 18);
            this.alstCustomer.Size = new System.Drawing.Size(146, 24);
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(258, 21);
            this.label2.Size = new System.Drawing.Size(94, 20);
            this.label2.Text = "City";
            // 
            // txtCity
            // 
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(354, 18);
            this.txtCity.Size = new System.Drawing.Size(146, 24);
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(506, 21);
            this.label3.Size = new System.Drawing.Size(94, 20);
            this.label3.Text = "Closing";
            // 
            // txtCustClosing
            // 
            this.txtCustClosing.Name = "txtCustClosing";
            this.txtCustClosing.Location = new System.Drawing.Point(602, 18);
            this.txtCustClosing.Size = new System.Drawing.Size(146, 24);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(754, 21);
            this.label4.Size = new System.Drawing.Size(94, 20);
            this.label4.Text = "Date";
            // 
            // dtpDate
            // 
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Location = new System.Drawing.Point(850, 18);
            this.dtpDate.Size = new System.Drawing.Size(146, 24);
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(10, 48);
            this.label5.Size = new System.Drawing.Size(94, 20);
            this.label5.Text = "Tax Type";
            // 
            // cmbtaxtype
            // 
            this.cmbtaxtype.Name = "cmbtaxtype";
            this.cmbtaxtype.Location = new System.Drawing.Point(106, 45);
            this.cmbtaxtype.Size = new System.Drawing.Size(146, 24);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(258, 48);
            this.label6.Size = new System.Drawing.Size(94, 20);
            this.label6.Text = "Inv. Type";
            // 
            // cmbInvType
            // 
            this.cmbInvType.Name = "cmbInvType";
            this.cmbInvType.Location = new System.Drawing.Point(354, 45);
            this.cmbInvType.Size = new System.Drawing.Size(146, 24);
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(506, 48);
            this.label7.Size = new System.Drawing.Size(94, 20);
            this.label7.Text = "Sales A/c";
            // 
            // cmbSales
            // 
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.Location = new System.Drawing.Point(602, 45);
            this.cmbSales.Size = new System.Drawing.Size(146, 24);
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(754, 48);
            this.label8.Size = new System.Drawing.Size(94, 20);
            this.label8.Text = "Cash/Cr.";
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(850, 45);
            this.cmbCashCredit.Size = new System.Drawing.Size(146, 24);
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(10, 75);
            this.label9.Size = new System.Drawing.Size(94, 20);
            this.label9.Text = "Tax 1";
            // 
            // cmbTax1
            // 
            this.cmbTax1.Name = "cmbTax1";
            this.cmbTax1.Location = new System.Drawing.Point(106, 72);
            this.cmbTax1.Size = new System.Drawing.Size(146, 24);
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(258, 75);
            this.label10.Size = new System.Drawing.Size(94, 20);
            this.label10.Text = "Tax 2";
            // 
            // cmbTax2
            // 
            this.cmbTax2.Name = "cmbTax2";
            this.cmbTax2.Location = new System.Drawing.Point(354, 72);
            this.cmbTax2.Size = new System.Drawing.Size(146, 24);
            // 
            // label11
            // 
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(506, 75);
            this.label11.Size = new System.Drawing.Size(94, 20);
            this.label11.Text = "Pymt Days";
            // 
            // txtpymtdays
            // 
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.Location = new System.Drawing.Point(602, 72);
            this.txtpymtdays.Size = new System.Drawing.Size(146, 24);
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(754, 75);
            this.label12.Size = new System.Drawing.Size(94, 20);
            this.label12.Text = "Form Req.";
            // 
            // cmbformreq
            // 
            this.cmbformreq.Name = "cmbformreq";
            this.cmbformreq.Location = new System.Drawing.Point(850, 72);
            this.cmbformreq.Size = new System.Drawing.Size(146, 24);
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(10, 102);
            this.label13.Size = new System.Drawing.Size(94, 20);
            this.label13.Text = "Prefix";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Location = new System.Drawing.Point(106, 99);
            this.txtPrefix.Size = new System.Drawing.Size(146, 24);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(258, 102);
            this.label14.Size = new System.Drawing.Size(94, 20);
            this.label14.Text = "Inv. No";
            // 
            // txtInvNo
            // 
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Location = new System.Drawing.Point(354, 99);
            this.txtInvNo.Size = new System.Drawing.Size(146, 24);
            // 
            // label15
            // 
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(506, 102);
            this.label15.Size = new System.Drawing.Size(94, 20);
            this.label15.Text = "Suffix";
            // 
            // txtSuffix
            // 
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Location = new System.Drawing.Point(602, 99);
            this.txtSuffix.Size = new System.Drawing.Size(146, 24);
            // 
            // label16
            // 
            this.label16.Name = "label16";
            this.label16.Location = new System.Drawing.Point(754, 102);
            this.label16.Size = new System.Drawing.Size(94, 20);
            this.label16.Text = "Invoice No";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(850, 99);
            this.txtInvoiceNo.Size = new System.Drawing.Size(146, 24);
            // 
            // label17
            // 
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(10, 129);
            this.label17.Size = new System.Drawing.Size(94, 20);
            this.label17.Text = "Challan No";
            // 
            // txtChallanNo
            // 
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Location = new System.Drawing.Point(106, 126);
            this.txtChallanNo.Size = new System.Drawing.Size(146, 24);
            // 
            // label18
            // 
            this.label18.Name = "label18";
            this.label18.Location = new System.Drawing.Point(258, 129);
            this.label18.Size = new System.Drawing.Size(94, 20);
            this.label18.Text = "Challan Dt";
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(354, 126);
            this.dtpChallanDate.Size = new System.Drawing.Size(146, 24);
            this.dtpChallanDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChallanDate.CustomFormat = "dd/MM/yyyy";
            // 
            // label19
            // 
            this.label19.Name = "label19";
            this.label19.Location = new System.Drawing.Point(506, 129);
            this.label19.Size = new System.Drawing.Size(94, 20);
            this.label19.Text = "LR No";
            // 
            // txtLrNo
            // 
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(602, 126);
            this.txtLrNo.Size = new System.Drawing.Size(146, 24);
            // 
            // label20
            // 
            this.label20.Name = "label20";
            this.label20.Location = new System.Drawing.Point(754, 129);
            this.label20.Size = new System.Drawing.Size(94, 20);
            this.label20.Text = "LR Date";
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Location = new System.Drawing.Point(850, 126);
            this.dtpLrDate.Size = new System.Drawing.Size(146, 24);
            this.dtpLrDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLrDate.CustomFormat = "dd/MM/yyyy";
            // 
            // label21
            // 
            this.label21.Name = "label21";
            this.label21.Location = new System.Drawing.Point(10, 156);
            this.label21.Size = new System.Drawing.Size(94, 20);
            this.label21.Text = "Order No";
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Location = new System.Drawing.Point(106, 153);
            this.txtOrderNo.Size = new System.Drawing.Size(146, 24);
            // 
            // label22
            // 
            this.label22.Name = "label22";
            this.label22.Location = new System.Drawing.Point(258, 156);
            this.label22.Size = new System.Drawing.Size(94, 20);
            this.label22.Text = "Order Date";
            // 
            // dtpOrderDate
            // 
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.Location = new System.Drawing.Point(354, 153);
            this.dtpOrderDate.Size = new System.Drawing.Size(146, 24);
            this.dtpOrderDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpOrderDate.CustomFormat = "dd/MM/yyyy";
            // 
            // label23
            // 
            this.label23.Name = "label23";
            this.label23.Location = new System.Drawing.Point(506, 156);
            this.label23.Size = new System.Drawing.Size(94, 20);
            this.label23.Text = "Bale No";
            // 
            // txtBaleNo
            // 
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(602, 153);
            this.txtBaleNo.Size = new System.Drawing.Size(146, 24);
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Location = new System.Drawing.Point(754, 156);
            this.label24.Size = new System.Drawing.Size(94, 20);
            this.label24.Text = "Bales";
            // 
            // txtNoOfBales
            // 
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.Location = new System.Drawing.Point(850, 153);
            this.txtNoOfBales.Size = new System.Drawing.Size(146, 24);
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Location = new System.Drawing.Point(10, 183);
            this.label25.Size = new System.Drawing.Size(94, 20);
            this.label25.Text = "Agent";
            // 
            // alstAgent
            // 
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(106, 180);
            this.alstAgent.Size = new System.Drawing.Size(146, 24);
            // 
            // label26
            // 
            this.label26.Name = "label26";
            this.label26.Location = new System.Drawing.Point(258, 183);
            this.label26.Size = new System.Drawing.Size(94, 20);
            this.label26.Text = "Cust. Ref";
            // 
            // txtCustRefNo
            // 
            this.txtCustRefNo.Name = "txtCustRefNo";
            this.txtCustRefNo.Location = new System.Drawing.Point(354, 180);
            this.txtCustRefNo.Size = new System.Drawing.Size(146, 24);
            // 
            // label27
            // 
            this.label27.Name = "label27";
            this.label27.Location = new System.Drawing.Point(506, 183);
            this.label27.Size = new System.Drawing.Size(94, 20);
            this.label27.Text = "Other Ref";
            // 
            // txtOthersRefNo
            // 
            this.txtOthersRefNo.Name = "txtOthersRefNo";
            this.txtOthersRefNo.Location = new System.Drawing.Point(602, 180);
            this.txtOthersRefNo.Size = new System.Drawing.Size(146, 24);
            // 
            // label28
            // 
            this.label28.Name = "label28";
            this.label28.Location = new System.Drawing.Point(754, 183);
            this.label28.Size = new System.Drawing.Size(94, 20);
            this.label28.Text = "Tr. Remarks";
            // 
            // txtTranRemarks
            // 
            this.txtTranRemarks.Name = "txtTranRemarks";
            this.txtTranRemarks.Location = new System.Drawing.Point(850, 180);
            this.txtTranRemarks.Size = new System.Drawing.Size(146, 24);
            // 
            // label29
            // 
            this.label29.Name = "label29";
            this.label29.Location = new System.Drawing.Point(10, 210);
            this.label29.Size = new System.Drawing.Size(94, 20);
            this.label29.Text = "Transport";
            // 
            // txtTransport
            // 
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(106, 207);
            this.txtTransport.Size = new System.Drawing.Size(116, 24);
            // 
            // btnTransport
            // 
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Location = new System.Drawing.Point(224, 206);
            this.btnTransport.Size = new System.Drawing.Size(28, 26);
            this.btnTransport.Text = "...";
            // 
            // label30
            // 
            this.label30.Name = "label30";
            this.label30.Location = new System.Drawing.Point(258, 210);
            this.label30.Size = new System.Drawing.Size(94, 20);
            this.label30.Text = "Delivery At";
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(354, 207);
            this.txtDeliveryAt.Size = new System.Drawing.Size(116, 24);
            // 
            // btnDeliveryAt
            // 
            this.btnDeliveryAt.Name = "btnDeliveryAt";
            this.btnDeliveryAt.Location = new System.Drawing.Point(472, 206);
            this.btnDeliveryAt.Size = new System.Drawing.Size(28, 26);
            this.btnDeliveryAt.Text = "...";
            // 
            // label31
            // 
            this.label31.Name = "label31";
            this.label31.Location = new System.Drawing.Point(506, 210);
            this.label31.Size = new System.Drawing.Size(94, 20);
            this.label31.Text = "Trans. List";
            // 
            // alstTrasport
            // 
            this.alstTrasport.Name = "alstTrasport";
            this.alstTrasport.Location = new System.Drawing.Point(602, 207);
            this.alstTrasport.Size = new System.Drawing.Size(146, 24);
            // 
            // label32
            // 
            this.label32.Name = "label32";
            this.label32.Location = new System.Drawing.Point(754, 210);
            this.label32.Size = new System.Drawing.Size(94, 20);
            this.label32.Text = "Deliv. List";
            // 
            // alstDelivery
            // 
            this.alstDelivery.Name = "alstDelivery";
            this.alstDelivery.Location = new System.Drawing.Point(850, 207);
            this.alstDelivery.Size = new System.Drawing.Size(146, 24);
            // 
            // label33
            // 
            this.label33.Name = "label33";
            this.label33.Location = new System.Drawing.Point(10, 240);
            this.label33.Size = new System.Drawing.Size(110, 20);
            this.label33.Text = "Group";
            // 
            // cmbGroup
            // 
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(10, 258);
            this.cmbGroup.Size = new System.Drawing.Size(110, 24);
            // 
            // label34
            // 
            this.label34.Name = "label34";
            this.label34.Location = new System.Drawing.Point(124, 240);
            this.label34.Size = new System.Drawing.Size(200, 20);
            this.label34.Text = "Item";
            // 
            // alstItem
            // 
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(124, 258);
            this.alstItem.Size = new System.Drawing.Size(200, 24);
            // 
            // lblDesign
            // 
            this.lblDesign.Name = "lblDesign";
            this.lblDesign.Location = new System.Drawing.Point(328, 240);
            this.lblDesign.Size = new System.Drawing.Size(90, 20);
            this.lblDesign.Text = "Design";
            // 
            // txtDesign
            // 
            this.txtDesign.Name = "txtDesign";
            this.txtDesign.Location = new System.Drawing.Point(328, 258);
            this.txtDesign.Size = new System.Drawing.Size(90, 24);
            // 
            // label35
            // 
            this.label35.Name = "label35";
            this.label35.Location = new System.Drawing.Point(422, 240);
            this.label35.Size = new System.Drawing.Size(66, 20);
            this.label35.Text = "Unit";
            // 
            // cmbPCSMtrs
            // 
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.Location = new System.Drawing.Point(422, 258);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(66, 24);
            // 
            // label36
            // 
            this.label36.Name = "label36";
            this.label36.Location = new System.Drawing.Point(492, 240);
            this.label36.Size = new System.Drawing.Size(66, 20);
            this.label36.Text = "Pcs";
            // 
            // txtPcs
            // 
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Location = new System.Drawing.Point(492, 258);
            this.txtPcs.Size = new System.Drawing.Size(66, 24);
            // 
            // label37
            // 
            this.label37.Name = "label37";
            this.label37.Location = new System.Drawing.Point(562, 240);
            this.label37.Size = new System.Drawing.Size(66, 20);
            this.label37.Text = "Stock";
            // 
            // txtStockQty
            // 
            this.txtStockQty.Name = "txtStockQty";
            this.txtStockQty.Location = new System.Drawing.Point(562, 258);
            this.txtStockQty.Size = new System.Drawing.Size(66, 24);
            // 
            // label38
            // 
            this.label38.Name = "label38";
            this.label38.Location = new System.Drawing.Point(632, 240);
            this.label38.Size = new System.Drawing.Size(76, 20);
            this.label38.Text = "Rate";
            // 
            // txtRate
            // 
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(632, 258);
            this.txtRate.Size = new System.Drawing.Size(76, 24);
            // 
            // label39
            // 
            this.label39.Name = "label39";
            this.label39.Location = new System.Drawing.Point(712, 240);
            this.label39.Size = new System.Drawing.Size(160, 20);
            this.label39.Text = "Remarks";
            // 
            // txtItemRemarks
            // 
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.Location = new System.Drawing.Point(712, 258);
            this.txtItemRemarks.Size = new System.Drawing.Size(160, 24);
            // 
            // btnAdd
            // 
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(876, 256);
            this.btnAdd.Size = new System.Drawing.Size(120, 28);
            this.btnAdd.Text = "&Add";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 290);
            this.dataGridView1.Size = new System.Drawing.Size(990, 160);
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // DataGridView2
            // 
            this.DataGridView2.Name = "DataGridView2";
            this.DataGridView2.Location = new System.Drawing.Point(10, 456);
            this.DataGridView2.Size = new System.Drawing.Size(990, 84);
            this.DataGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // label40
            // 
            this.label40.Name = "label40";
            this.label40.Location = new System.Drawing.Point(10, 551);
            this.label40.Size = new System.Drawing.Size(94, 20);
            this.label40.Text = "Remarks";
            this.label40.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // txtRemarks
            // 
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(106, 548);
            this.txtRemarks.Size = new System.Drawing.Size(146, 24);
            this.txtRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // label41
            // 
            this.label41.Name = "label41";
            this.label41.Location = new System.Drawing.Point(258, 551);
            this.label41.Size = new System.Drawing.Size(94, 20);
            this.label41.Text = "Received";
            this.label41.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // txtRecAmt
            // 
            this.txtRecAmt.Name = "txtRecAmt";
            this.txtRecAmt.Location = new System.Drawing.Point(354, 548);
            this.txtRecAmt.Size = new System.Drawing.Size(110, 24);
            this.txtRecAmt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // label42
            // 
            this.label42.Name = "label42";
            this.label42.Location = new System.Drawing.Point(506, 551);
            this.label42.Size = new System.Drawing.Size(94, 20);
            this.label42.Text = "Total Pcs";
            this.label42.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // txtP
            // 
            this.txtP.Name = "txtP";
            this.txtP.Location = new System.Drawing.Point(602, 548);
            this.txtP.Size = new System.Drawing.Size(110, 24);
            this.txtP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // label43
            // 
            this.label43.Name = "label43";
            this.label43.Location = new System.Drawing.Point(754, 551);
            this.label43.Size = new System.Drawing.Size(94, 20);
            this.label43.Text = "Total";
            this.label43.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // txtTotal
            // 
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Location = new System.Drawing.Point(850, 548);
            this.txtTotal.Size = new System.Drawing.Size(110, 24);
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(258, 578);
            this.chkPrintPreview.Size = new System.Drawing.Size(120, 24);
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // txtid
            // 
            this.txtid.Name = "txtid";
            this.txtid.Location = new System.Drawing.Point(390, 578);
            this.txtid.Size = new System.Drawing.Size(40, 24);
            this.txtid.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(800, 575);
            this.btnSave.Size = new System.Drawing.Size(95, 30);
            this.btnSave.Text = "&Save";
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(905, 575);
            this.btnCancel.Size = new System.Drawing.Size(95, 30);
            this.btnCancel.Text = "&Close";
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // gbMain
            // 
            this.gbMain.Name = "gbMain";
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Size = new System.Drawing.Size(1024, 700);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Location = new System.Drawing.Point(0, 690);
            this.pnlFooter.Size = new System.Drawing.Size(1010, 40);
            this.Load += this.frmSalesReturnVatNew_Load;
            this.Activated += this.frmSalesReturnVatNew_Activated;
            this.FormClosed += this.frmSalesReturnVatNew_FormClosed;
            this.KeyPress += this.frmSalesReturnVatNew_KeyPress;
            this.alstCustomer.ShowList += this.obbeNixGrid1_ShowList;
            this.alstCustomer.SelIndexChanged += this.alstcustomerNew_SelIndexChanged;
            this.alstCustomer.Enter += this.alstCustomer_Enter;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.alstTrasport.ShowList += this.alstTrasport_ShowList;
            this.alstDelivery.ShowList += this.alstDelivery_ShowList;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.alstItem.Enter += this.alstItem_Enter;
            this.btnAdd.Click += this.btnAdd_Click;
            this.btnSave.Click += this.btnSave_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            this.btnTransport.Click += this.btnTransport_Click;
            this.btnDeliveryAt.Click += this.btnDeliveryAt_Click;
            this.cmbtaxtype.SelectedIndexChanged += this.cmbtaxtype_SelectedIndexChanged;
            this.cmbInvType.SelectedIndexChanged += this.cmbInvType_SelectedIndexChanged;
            this.cmbSales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            this.cmbSales.Enter += this.cmbsales_Enter;
            this.cmbTax1.SelectedIndexChanged += this.cmbTax1_SelectedIndexChanged;
            this.cmbTax2.SelectedIndexChanged += this.cmbTax2_SelectedIndexChanged;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;
            this.dataGridView1.CurrentCellChanged += this.dataGridView1_CurrentCellChanged;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.dataGridView1.EditingControlShowing += this.dataGridView1_EditingControlShowing;
            this.dataGridView1.UserDeletingRow += this.dataGridView1_UserDeletingRow;
            this.dataGridView1.UserDeletedRow += this.dataGridView1_UserDeletedRow;
            this.DataGridView2.CellClick += this.DataGridView2_CellClick;
            this.DataGridView2.CellEnter += this.DataGridView2_CellEnter;
            this.DataGridView2.CellValueChanged += this.DataGridView2_CellValueChanged;
            this.dtpDate.ValueChanged += this.dtpDate_ValueChanged;
            this.txtInvNo.TextChanged += this.txtInvNo_TextChanged;
            this.txtInvNo.KeyPress += this.txtInvNo_KeyPress;
            this.txtPcs.TextChanged += this.txtPcs_TextChanged;
            this.txtPcs.KeyPress += this.txtPcs_KeyPress;
            this.txtPcs.Enter += this.txtPcs_Enter;
            this.txtRate.KeyPress += this.txtRate_KeyPress;
            this.txtRate.Enter += this.txtRate_Enter;
            this.txtItemRemarks.Enter += this.txtItemRemarks_Enter;
            this.txtItemRemarks.TextChanged += this.txtItemRemarks_TextChanged;
            this.txtItemRemarks.Leave += this.txtItemRemarks_Leave;
            this.txtChallanNo.Enter += this.txtChallanNo_Enter;
            this.txtLrNo.Enter += this.txtLrNo_Enter;
            this.txtNoOfBales.Enter += this.txtNoOfBales_Enter;
            this.txtpymtdays.KeyPress += this.txtpymtdays_KeyPress;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.txtTransport.KeyPress += this.txtTransport_KeyPress;
            this.txtDeliveryAt.KeyDown += this.txtDeliveryAt_KeyDown;
            this.txtDesign.KeyDown += this.txtDesign_KeyDown;
            this.txtRemarks.KeyDown += this.txtRemarks_KeyDown;
            this.txtTranRemarks.KeyDown += this.txtTranRemarks_KeyDown;
            this.txtTotal.TextChanged += this.txtTotal_TextChanged;
            // 
            // frmSalesReturnVatNew
            // 
            this.ClientSize = new System.Drawing.Size(1024, 730);
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlFooter);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmSalesReturnVatNew";
            this.Text = "Sales Return";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
