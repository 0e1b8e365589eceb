namespace ABM_6.Forms.Invoice
{
    partial class frmSalesReturnBELSAREXNew
    {
        private void InitializeComponent()
        {
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtid = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.txtTranRemarks = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.alstTrasport = new ObbeNix.ObbeNix();
            this.alstDelivery = new ObbeNix.ObbeNix();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.btnDeliveryAt = new System.Windows.Forms.Button();
            this.btnTransport = new System.Windows.Forms.Button();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtCustClosing = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.amisysItemListGrid1 = new ObbeNix.WeldanoItemListGrid();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.txtRecAmt = new System.Windows.Forms.TextBox();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.cmbInvType = new System.Windows.Forms.ComboBox();
            this.cmbtaxtype = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.cmbTax2 = new System.Windows.Forms.ComboBox();
            this.cmbTax1 = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtStockQty = new System.Windows.Forms.TextBox();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.txtDesign = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.stock = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblDesign = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtOthersRefNo = new System.Windows.Forms.TextBox();
            this.txtCustRefNo = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbformreq = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.DataGridView2 = new System.Windows.Forms.DataGridView();
            this.lblHeader = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbSales
            // 
            this.cmbSales.Location = new System.Drawing.Point(10, 10);
            this.cmbSales.Size = new System.Drawing.Size(130, 24);
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(150, 10);
            this.btnCancel.Size = new System.Drawing.Size(130, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(290, 10);
            this.btnSave.Size = new System.Drawing.Size(130, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "&Save";
            this.btnSave.TabIndex = 2;
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(430, 10);
            this.txtid.Size = new System.Drawing.Size(130, 24);
            this.txtid.Name = "txtid";
            this.txtid.TabIndex = 3;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Location = new System.Drawing.Point(570, 10);
            this.pnlHeader.Size = new System.Drawing.Size(130, 24);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.TabIndex = 4;
            // 
            // txtTranRemarks
            // 
            this.txtTranRemarks.Location = new System.Drawing.Point(710, 10);
            this.txtTranRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtTranRemarks.Name = "txtTranRemarks";
            this.txtTranRemarks.TabIndex = 5;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(850, 10);
            this.label17.Size = new System.Drawing.Size(130, 24);
            this.label17.Name = "label17";
            this.label17.Text = "T   Q   Type";
            this.label17.TabIndex = 6;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(10, 40);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            this.txtCity.TabIndex = 7;
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(150, 40);
            this.gbWork.Size = new System.Drawing.Size(130, 24);
            this.gbWork.Name = "gbWork";
            this.gbWork.TabIndex = 8;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(290, 40);
            this.groupBox2.Size = new System.Drawing.Size(130, 24);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 9;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 400);
            this.dataGridView1.Size = new System.Drawing.Size(900, 200);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 10;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(430, 40);
            this.txtRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.TabIndex = 11;
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.Location = new System.Drawing.Point(570, 40);
            this.dtpChallanDate.Size = new System.Drawing.Size(130, 24);
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.TabIndex = 12;
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.Location = new System.Drawing.Point(710, 40);
            this.dtpLrDate.Size = new System.Drawing.Size(130, 24);
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.TabIndex = 13;
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(850, 40);
            this.dtpDate.Size = new System.Drawing.Size(130, 24);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.TabIndex = 14;
            // 
            // txtChallanNo
            // 
            this.txtChallanNo.Location = new System.Drawing.Point(10, 70);
            this.txtChallanNo.Size = new System.Drawing.Size(130, 24);
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.TabIndex = 15;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(150, 70);
            this.txtLrNo.Size = new System.Drawing.Size(130, 24);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.TabIndex = 16;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(290, 70);
            this.txtInvNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.TabIndex = 17;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(430, 70);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.TabIndex = 18;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(570, 70);
            this.txtSuffix.Size = new System.Drawing.Size(130, 24);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.TabIndex = 19;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(710, 70);
            this.txtPrefix.Size = new System.Drawing.Size(130, 24);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.TabIndex = 20;
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(850, 70);
            this.alstAgent.Size = new System.Drawing.Size(130, 24);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.TabIndex = 21;
            // 
            // alstTrasport
            // 
            this.alstTrasport.Location = new System.Drawing.Point(10, 100);
            this.alstTrasport.Size = new System.Drawing.Size(130, 24);
            this.alstTrasport.Name = "alstTrasport";
            this.alstTrasport.TabIndex = 22;
            // 
            // alstDelivery
            // 
            this.alstDelivery.Location = new System.Drawing.Point(150, 100);
            this.alstDelivery.Size = new System.Drawing.Size(130, 24);
            this.alstDelivery.Name = "alstDelivery";
            this.alstDelivery.TabIndex = 23;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(290, 100);
            this.label11.Size = new System.Drawing.Size(130, 24);
            this.label11.Name = "label11";
            this.label11.Text = "Agent";
            this.label11.TabIndex = 24;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(430, 100);
            this.label10.Size = new System.Drawing.Size(130, 24);
            this.label10.Name = "label10";
            this.label10.Text = "Qty.";
            this.label10.TabIndex = 25;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(570, 100);
            this.label9.Size = new System.Drawing.Size(130, 24);
            this.label9.Name = "label9";
            this.label9.Text = "Supplier(F3)";
            this.label9.TabIndex = 26;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(710, 100);
            this.label8.Size = new System.Drawing.Size(130, 24);
            this.label8.Name = "label8";
            this.label8.Text = "Remarks :";
            this.label8.TabIndex = 27;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(850, 100);
            this.label7.Size = new System.Drawing.Size(130, 24);
            this.label7.Name = "label7";
            this.label7.Text = "Pur. Type";
            this.label7.TabIndex = 28;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(10, 130);
            this.label6.Size = new System.Drawing.Size(130, 24);
            this.label6.Name = "label6";
            this.label6.Text = "LR : ";
            this.label6.TabIndex = 29;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(150, 130);
            this.label5.Size = new System.Drawing.Size(130, 24);
            this.label5.Name = "label5";
            this.label5.Text = "Chal No. :";
            this.label5.TabIndex = 30;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(290, 130);
            this.label4.Size = new System.Drawing.Size(130, 24);
            this.label4.Name = "label4";
            this.label4.Text = "Inv. No. : ";
            this.label4.TabIndex = 31;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(430, 130);
            this.label3.Size = new System.Drawing.Size(130, 24);
            this.label3.Name = "label3";
            this.label3.Text = "Date";
            this.label3.TabIndex = 32;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(570, 130);
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.Name = "label2";
            this.label2.Text = "S ";
            this.label2.TabIndex = 33;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(710, 130);
            this.label1.Size = new System.Drawing.Size(130, 24);
            this.label1.Name = "label1";
            this.label1.Text = "Os.";
            this.label1.TabIndex = 34;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(850, 130);
            this.pnlFooter.Size = new System.Drawing.Size(130, 24);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.TabIndex = 35;
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(10, 160);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            this.gbMain.TabIndex = 36;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(150, 160);
            this.label21.Size = new System.Drawing.Size(130, 24);
            this.label21.Name = "label21";
            this.label21.Text = "Delievry At :";
            this.label21.TabIndex = 37;
            // 
            // btnDeliveryAt
            // 
            this.btnDeliveryAt.Location = new System.Drawing.Point(290, 160);
            this.btnDeliveryAt.Size = new System.Drawing.Size(130, 24);
            this.btnDeliveryAt.Name = "btnDeliveryAt";
            this.btnDeliveryAt.Text = "Delivery At";
            this.btnDeliveryAt.TabIndex = 38;
            // 
            // btnTransport
            // 
            this.btnTransport.Location = new System.Drawing.Point(430, 160);
            this.btnTransport.Size = new System.Drawing.Size(130, 24);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Text = "&Transport";
            this.btnTransport.TabIndex = 39;
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(570, 160);
            this.txtDeliveryAt.Size = new System.Drawing.Size(130, 24);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.TabIndex = 40;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(710, 160);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.TabIndex = 41;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(850, 160);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.TabIndex = 42;
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(10, 190);
            this.txtTotal.Size = new System.Drawing.Size(130, 24);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.TabIndex = 43;
            // 
            // txtP
            // 
            this.txtP.Location = new System.Drawing.Point(150, 190);
            this.txtP.Size = new System.Drawing.Size(130, 24);
            this.txtP.Name = "txtP";
            this.txtP.TabIndex = 44;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(290, 190);
            this.label24.Size = new System.Drawing.Size(130, 24);
            this.label24.Name = "label24";
            this.label24.Text = "Cash/Credit:";
            this.label24.TabIndex = 45;
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Location = new System.Drawing.Point(430, 190);
            this.cmbCashCredit.Size = new System.Drawing.Size(130, 24);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.TabIndex = 46;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(570, 190);
            this.groupBox1.Size = new System.Drawing.Size(130, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 47;
            // 
            // txtpymtdays
            // 
            this.txtpymtdays.Location = new System.Drawing.Point(710, 190);
            this.txtpymtdays.Size = new System.Drawing.Size(130, 24);
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.TabIndex = 48;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(850, 190);
            this.label13.Size = new System.Drawing.Size(130, 24);
            this.label13.Name = "label13";
            this.label13.Text = "Pcs";
            this.label13.TabIndex = 49;
            // 
            // txtCustClosing
            // 
            this.txtCustClosing.Location = new System.Drawing.Point(10, 220);
            this.txtCustClosing.Size = new System.Drawing.Size(130, 24);
            this.txtCustClosing.Name = "txtCustClosing";
            this.txtCustClosing.TabIndex = 50;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(150, 220);
            this.label27.Size = new System.Drawing.Size(130, 24);
            this.label27.Name = "label27";
            this.label27.Text = "&0";
            this.label27.TabIndex = 51;
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(290, 220);
            this.alstCustomer.Size = new System.Drawing.Size(130, 24);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.TabIndex = 52;
            // 
            // amisysItemListGrid1
            // 
            this.amisysItemListGrid1.Location = new System.Drawing.Point(430, 220);
            this.amisysItemListGrid1.Size = new System.Drawing.Size(130, 24);
            this.amisysItemListGrid1.Name = "amisysItemListGrid1";
            this.amisysItemListGrid1.TabIndex = 53;
            // 
            // lblRcvd
            // 
            this.lblRcvd.Location = new System.Drawing.Point(570, 220);
            this.lblRcvd.Size = new System.Drawing.Size(130, 24);
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Text = "Rcvd";
            this.lblRcvd.TabIndex = 54;
            // 
            // txtRecAmt
            // 
            this.txtRecAmt.Location = new System.Drawing.Point(710, 220);
            this.txtRecAmt.Size = new System.Drawing.Size(130, 24);
            this.txtRecAmt.Name = "txtRecAmt";
            this.txtRecAmt.TabIndex = 55;
            // 
            // dtpOrderDate
            // 
            this.dtpOrderDate.Location = new System.Drawing.Point(850, 220);
            this.dtpOrderDate.Size = new System.Drawing.Size(130, 24);
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.TabIndex = 56;
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.Location = new System.Drawing.Point(10, 250);
            this.txtOrderNo.Size = new System.Drawing.Size(130, 24);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.TabIndex = 57;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(150, 250);
            this.label28.Size = new System.Drawing.Size(130, 24);
            this.label28.Name = "label28";
            this.label28.Text = "Inv Type:";
            this.label28.TabIndex = 58;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(290, 250);
            this.label29.Size = new System.Drawing.Size(130, 24);
            this.label29.Name = "label29";
            this.label29.Text = "Inv Type:";
            this.label29.TabIndex = 59;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(430, 250);
            this.label31.Size = new System.Drawing.Size(130, 24);
            this.label31.Name = "label31";
            this.label31.Text = "Inv Type:";
            this.label31.TabIndex = 60;
            // 
            // cmbInvType
            // 
            this.cmbInvType.Location = new System.Drawing.Point(570, 250);
            this.cmbInvType.Size = new System.Drawing.Size(130, 24);
            this.cmbInvType.Name = "cmbInvType";
            this.cmbInvType.TabIndex = 61;
            // 
            // cmbtaxtype
            // 
            this.cmbtaxtype.Location = new System.Drawing.Point(710, 250);
            this.cmbtaxtype.Size = new System.Drawing.Size(130, 24);
            this.cmbtaxtype.Name = "cmbtaxtype";
            this.cmbtaxtype.TabIndex = 62;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(850, 250);
            this.label32.Size = new System.Drawing.Size(130, 24);
            this.label32.Name = "label32";
            this.label32.Text = "Tax Type:";
            this.label32.TabIndex = 63;
            // 
            // cmbTax2
            // 
            this.cmbTax2.Location = new System.Drawing.Point(10, 280);
            this.cmbTax2.Size = new System.Drawing.Size(130, 24);
            this.cmbTax2.Name = "cmbTax2";
            this.cmbTax2.TabIndex = 64;
            // 
            // cmbTax1
            // 
            this.cmbTax1.Location = new System.Drawing.Point(150, 280);
            this.cmbTax1.Size = new System.Drawing.Size(130, 24);
            this.cmbTax1.Name = "cmbTax1";
            this.cmbTax1.TabIndex = 65;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(290, 280);
            this.label30.Size = new System.Drawing.Size(130, 24);
            this.label30.Name = "label30";
            this.label30.Text = "Stock Qty";
            this.label30.TabIndex = 66;
            // 
            // txtStockQty
            // 
            this.txtStockQty.Location = new System.Drawing.Point(430, 280);
            this.txtStockQty.Size = new System.Drawing.Size(130, 24);
            this.txtStockQty.Name = "txtStockQty";
            this.txtStockQty.TabIndex = 67;
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(570, 280);
            this.alstItem.Size = new System.Drawing.Size(130, 24);
            this.alstItem.Name = "alstItem";
            this.alstItem.TabIndex = 68;
            // 
            // txtDesign
            // 
            this.txtDesign.Location = new System.Drawing.Point(710, 280);
            this.txtDesign.Size = new System.Drawing.Size(130, 24);
            this.txtDesign.Name = "txtDesign";
            this.txtDesign.TabIndex = 69;
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(850, 280);
            this.txtRate.Size = new System.Drawing.Size(130, 24);
            this.txtRate.Name = "txtRate";
            this.txtRate.TabIndex = 70;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(10, 310);
            this.label16.Size = new System.Drawing.Size(130, 24);
            this.label16.Name = "label16";
            this.label16.Text = "Pcs";
            this.label16.TabIndex = 71;
            // 
            // txtPcs
            // 
            this.txtPcs.Location = new System.Drawing.Point(150, 310);
            this.txtPcs.Size = new System.Drawing.Size(130, 24);
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.TabIndex = 72;
            // 
            // stock
            // 
            this.stock.Location = new System.Drawing.Point(290, 310);
            this.stock.Size = new System.Drawing.Size(130, 24);
            this.stock.Name = "stock";
            this.stock.Text = "Stock";
            this.stock.TabIndex = 73;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(430, 310);
            this.label22.Size = new System.Drawing.Size(130, 24);
            this.label22.Name = "label22";
            this.label22.Text = "Disc";
            this.label22.TabIndex = 74;
            // 
            // lblDesign
            // 
            this.lblDesign.Location = new System.Drawing.Point(570, 310);
            this.lblDesign.Size = new System.Drawing.Size(130, 24);
            this.lblDesign.Name = "lblDesign";
            this.lblDesign.Text = "Design No";
            this.lblDesign.TabIndex = 75;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(710, 310);
            this.label12.Size = new System.Drawing.Size(130, 24);
            this.label12.Name = "label12";
            this.label12.Text = "Name";
            this.label12.TabIndex = 76;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(850, 310);
            this.btnAdd.Size = new System.Drawing.Size(130, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "&Add";
            this.btnAdd.TabIndex = 77;
            // 
            // txtItemRemarks
            // 
            this.txtItemRemarks.Location = new System.Drawing.Point(10, 340);
            this.txtItemRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.TabIndex = 78;
            // 
            // cmbGroup
            // 
            this.cmbGroup.Location = new System.Drawing.Point(150, 340);
            this.cmbGroup.Size = new System.Drawing.Size(130, 24);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.TabIndex = 79;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(290, 340);
            this.label14.Size = new System.Drawing.Size(130, 24);
            this.label14.Name = "label14";
            this.label14.Text = "Others Ref No";
            this.label14.TabIndex = 80;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(430, 340);
            this.label20.Size = new System.Drawing.Size(130, 24);
            this.label20.Name = "label20";
            this.label20.Text = "Others Ref No";
            this.label20.TabIndex = 81;
            // 
            // txtOthersRefNo
            // 
            this.txtOthersRefNo.Location = new System.Drawing.Point(570, 340);
            this.txtOthersRefNo.Size = new System.Drawing.Size(130, 24);
            this.txtOthersRefNo.Name = "txtOthersRefNo";
            this.txtOthersRefNo.TabIndex = 82;
            // 
            // txtCustRefNo
            // 
            this.txtCustRefNo.Location = new System.Drawing.Point(710, 340);
            this.txtCustRefNo.Size = new System.Drawing.Size(130, 24);
            this.txtCustRefNo.Name = "txtCustRefNo";
            this.txtCustRefNo.TabIndex = 83;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(850, 340);
            this.label15.Size = new System.Drawing.Size(130, 24);
            this.label15.Name = "label15";
            this.label15.Text = "Rate";
            this.label15.TabIndex = 84;
            // 
            // cmbformreq
            // 
            this.cmbformreq.Location = new System.Drawing.Point(10, 370);
            this.cmbformreq.Size = new System.Drawing.Size(130, 24);
            this.cmbformreq.Name = "cmbformreq";
            this.cmbformreq.TabIndex = 85;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(150, 370);
            this.label23.Size = new System.Drawing.Size(130, 24);
            this.label23.Name = "label23";
            this.label23.Text = "No. Of Bales :";
            this.label23.TabIndex = 86;
            // 
            // txtNoOfBales
            // 
            this.txtNoOfBales.Location = new System.Drawing.Point(290, 370);
            this.txtNoOfBales.Size = new System.Drawing.Size(130, 24);
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.TabIndex = 87;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(430, 370);
            this.label19.Size = new System.Drawing.Size(130, 24);
            this.label19.Name = "label19";
            this.label19.Text = "Bale No :";
            this.label19.TabIndex = 88;
            // 
            // txtBaleNo
            // 
            this.txtBaleNo.Location = new System.Drawing.Point(570, 370);
            this.txtBaleNo.Size = new System.Drawing.Size(130, 24);
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.TabIndex = 89;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(710, 370);
            this.label18.Size = new System.Drawing.Size(130, 24);
            this.label18.Name = "label18";
            this.label18.Text = "Type";
            this.label18.TabIndex = 90;
            // 
            // cmbPCSMtrs
            // 
            this.cmbPCSMtrs.Location = new System.Drawing.Point(850, 370);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(130, 24);
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.TabIndex = 91;
            // 
            // DataGridView2
            // 
            this.DataGridView2.Location = new System.Drawing.Point(10, 620);
            this.DataGridView2.Size = new System.Drawing.Size(900, 200);
            this.DataGridView2.Name = "DataGridView2";
            this.DataGridView2.TabIndex = 92;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(10, 400);
            this.lblHeader.Size = new System.Drawing.Size(130, 24);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "SALES RETURN BELSAREX";
            this.lblHeader.TabIndex = 93;
            this.Load += this.frmSalesReturnBELSAREXNew_Load;
            this.alstDelivery.ShowList += this.alstDelivery_ShowList;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstTrasport.ShowList += this.alstTrasport_ShowList;
            this.btnAdd.Click += this.btnAdd_Click;
            this.btnSave.Click += this.btnSave_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            this.txtInvNo.TextChanged += this.txtInvNo_TextChanged;
            this.dataGridView1.CurrentCellChanged += this.dataGridView1_CurrentCellChanged;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.alstTrasport.Load += this.alstTrasport_Load;
            this.txtChallanNo.TextChanged += this.txtChallanNo_TextChanged;
            this.gbMain.Enter += this.gbMain_Enter;
            this.dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;
            this.dataGridView1.UserDeletingRow += this.dataGridView1_UserDeletingRow;
            this.dataGridView1.UserDeletedRow += this.dataGridView1_UserDeletedRow;
            this.Activated += this.frmSalesReturnBELSAREXNew_Activated;
            this.txtPcs.KeyPress += this.txtPcs_KeyPress;
            this.txtRate.KeyPress += this.txtRate_KeyPress;
            this.alstAgent.Load += this.alstAgent_Load;
            this.gbWork.Enter += this.gbWork_Enter;
            this.btnTransport.Click += this.btnTransport_Click;
            this.btnDeliveryAt.Click += this.btnDeliveryAt_Click;
            this.dataGridView1.CellContentClick += this.dataGridView1_CellContentClick;
            this.txtPcs.Enter += this.txtPcs_Enter;
            this.txtRate.Enter += this.txtRate_Enter;
            this.txtItemRemarks.Enter += this.txtItemRemarks_Enter;
            this.txtChallanNo.Enter += this.txtChallanNo_Enter;
            this.txtLrNo.Enter += this.txtLrNo_Enter;
            this.txtNoOfBales.Enter += this.txtNoOfBales_Enter;
            this.btnAdd.Leave += this.btnAdd_Leave;
            this.cmbGroup.KeyPress += this.cmbGroup_KeyPress;
            this.KeyPress += this.frmSalesReturnBELSAREXNew_KeyPress;
            this.cmbGroup.SelectedIndexChanged += this.cmbGroup_SelectedIndexChanged;
            this.txtPcs.TextChanged += this.txtPcs_TextChanged;
            this.txtNoOfBales.TextChanged += this.txtNoOfBales_TextChanged;
            this.alstItem.Load += this.alstItem_Load;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.txtDeliveryAt.TextChanged += this.txtDeliveryAt_TextChanged;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.cmbGroup.Enter += this.cmbGroup_Enter;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.txtNoOfBales.KeyPress += this.txtNoOfBales_KeyPress;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.groupBox1.Enter += this.groupBox1_Enter;
            this.KeyDown += this.frmSalesReturnBELSAREXNew_KeyDown;
            this.txtDesign.KeyDown += this.txtDesign_KeyDown;
            this.groupBox2.Enter += this.groupBox2_Enter;
            this.cmbSales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            this.txtDeliveryAt.KeyDown += this.txtDeliveryAt_KeyDown;
            this.label10.Click += this.label10_Click;
            this.label23.Click += this.label23_Click;
            this.txtTranRemarks.KeyDown += this.txtTranRemarks_KeyDown;
            this.txtRemarks.KeyDown += this.txtRemarks_KeyDown;
            this.txtItemRemarks.TextChanged += this.txtItemRemarks_TextChanged;
            this.txtItemRemarks.Leave += this.txtItemRemarks_Leave;
            this.txtpymtdays.KeyPress += this.txtpymtdays_KeyPress;
            this.txtTransport.KeyPress += this.txtTransport_KeyPress;
            this.txtTransport.KeyUp += this.txtTransport_KeyUp;
            this.txtTransport.TextChanged += this.txtTransport_TextChanged;
            this.txtInvNo.KeyPress += this.txtInvNo_KeyPress;
            this.dataGridView1.KeyPress += this.dataGridView1_KeyPress;
            this.dataGridView1.EditingControlShowing += this.dataGridView1_EditingControlShowing;
            this.cmbSales.KeyPress += this.cmbSales_KeyPress;
            this.cmbSales.Click += this.cmbSales_Click;
            this.cmbSales.Leave += this.cmbSales_Leave;
            this.cmbSales.KeyDown += this.cmbSales_KeyDown;
            this.txtpymtdays.TextChanged += this.txtpymtdays_TextChanged;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.alstCustomer.ShowList += this.obbeNixGrid1_ShowList;
            this.alstCustomer.SelIndexChanged += this.alstcustomerNew_SelIndexChanged;
            this.dtpChallanDate.ValueChanged += this.dtpChallanDate_ValueChanged;
            this.dtpDate.ValueChanged += this.dtpDate_ValueChanged;
            this.label1.Click += this.label1_Click;
            this.label32.Click += this.label32_Click;
            this.cmbtaxtype.SelectedIndexChanged += this.cmbtaxtype_SelectedIndexChanged;
            this.cmbInvType.SelectedIndexChanged += this.cmbInvType_SelectedIndexChanged;
            this.cmbTax1.SelectedIndexChanged += this.cmbTax1_SelectedIndexChanged;
            this.cmbTax2.SelectedIndexChanged += this.cmbTax2_SelectedIndexChanged;
            this.alstItem.Load += this.alstItem_Load_1;
            this.label15.Click += this.label15_Click;
            this.txtOthersRefNo.TextChanged += this.txtOthersRefNo_TextChanged;
            this.txtCustRefNo.TextChanged += this.txtCustRefNo_TextChanged;
            this.label20.Click += this.label20_Click;
            this.txtTotal.TextChanged += this.txtTotal_TextChanged;
            this.DataGridView2.CellClick += this.DataGridView2_CellClick;
            this.DataGridView2.CellEnter += this.DataGridView2_CellEnter;
            this.DataGridView2.CellValueChanged += this.DataGridView2_CellValueChanged;
            this.lblRcvd.Click += this.lblRcvd_Click;
            this.FormClosed += this.frmSalesReturnBELSAREXNew_FormClosed;
            // 
            // frmSalesReturnBELSAREXNew
            // 
            this.ClientSize = new System.Drawing.Size(1000, 900);
            this.Controls.Add(this.cmbSales);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtid);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.txtTranRemarks);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txtCity);
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.dtpChallanDate);
            this.Controls.Add(this.dtpLrDate);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.txtChallanNo);
            this.Controls.Add(this.txtLrNo);
            this.Controls.Add(this.txtInvNo);
            this.Controls.Add(this.txtInvoiceNo);
            this.Controls.Add(this.txtSuffix);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.alstAgent);
            this.Controls.Add(this.alstTrasport);
            this.Controls.Add(this.alstDelivery);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlFooter);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.btnDeliveryAt);
            this.Controls.Add(this.btnTransport);
            this.Controls.Add(this.txtDeliveryAt);
            this.Controls.Add(this.txtTransport);
            this.Controls.Add(this.chkPrintPreview);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.txtP);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.cmbCashCredit);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtpymtdays);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtCustClosing);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.alstCustomer);
            this.Controls.Add(this.amisysItemListGrid1);
            this.Controls.Add(this.lblRcvd);
            this.Controls.Add(this.txtRecAmt);
            this.Controls.Add(this.dtpOrderDate);
            this.Controls.Add(this.txtOrderNo);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.cmbInvType);
            this.Controls.Add(this.cmbtaxtype);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.cmbTax2);
            this.Controls.Add(this.cmbTax1);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.txtStockQty);
            this.Controls.Add(this.alstItem);
            this.Controls.Add(this.txtDesign);
            this.Controls.Add(this.txtRate);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtPcs);
            this.Controls.Add(this.stock);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.lblDesign);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtItemRemarks);
            this.Controls.Add(this.cmbGroup);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.txtOthersRefNo);
            this.Controls.Add(this.txtCustRefNo);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.cmbformreq);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.txtNoOfBales);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.txtBaleNo);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.cmbPCSMtrs);
            this.Controls.Add(this.DataGridView2);
            this.Controls.Add(this.lblHeader);
            this.KeyPreview = true;
            this.Name = "frmSalesReturnBELSAREXNew";
            this.Text = "Sales Return BELSAREX";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
