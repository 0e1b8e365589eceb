namespace ABM_6.Forms.Invoice
{
    partial class frmNewInvoiceForFactory
    {
        private void InitializeComponent()
        {
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtid = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.alstDelivery = new ObbeNix.ObbeNix();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.btnDeliveryAt = new System.Windows.Forms.Button();
            this.btnTransport = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.cmbTax2 = new System.Windows.Forms.ComboBox();
            this.cmbTax1 = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbInvType = new System.Windows.Forms.ComboBox();
            this.cmbtaxtype = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtBagsItem = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.alstItem = new ObbeNix.ObbeNix();
            this.label22 = new System.Windows.Forms.Label();
            this.lblDesign = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPurchaseInvNo = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.txtlrno = new System.Windows.Forms.TextBox();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.txtTermsOfPayment = new System.Windows.Forms.TextBox();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.alstBags = new ObbeNix.ObbeNix();
            this.txtitemremarks2 = new System.Windows.Forms.TextBox();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtDriverName = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.txtFormNo = new System.Windows.Forms.TextBox();
            this.cmbstck = new System.Windows.Forms.ComboBox();
            this.alstTransport = new ObbeNix.ObbeNix();
            this.alstDriver = new ObbeNix.ObbeNix();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(10, 10);
            this.pnlButtons.Size = new System.Drawing.Size(130, 24);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.TabIndex = 0;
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
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(710, 10);
            this.lblHeader.Size = new System.Drawing.Size(130, 24);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "NEW INVOICE FOR FACTORY";
            this.lblHeader.TabIndex = 5;
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(850, 10);
            this.dtpDate.Size = new System.Drawing.Size(130, 24);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.TabIndex = 6;
            // 
            // alstDelivery
            // 
            this.alstDelivery.Location = new System.Drawing.Point(10, 40);
            this.alstDelivery.Size = new System.Drawing.Size(130, 24);
            this.alstDelivery.Name = "alstDelivery";
            this.alstDelivery.TabIndex = 7;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(150, 40);
            this.pnlFooter.Size = new System.Drawing.Size(130, 24);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.TabIndex = 8;
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(290, 40);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            this.gbMain.TabIndex = 9;
            // 
            // btnDeliveryAt
            // 
            this.btnDeliveryAt.Location = new System.Drawing.Point(430, 40);
            this.btnDeliveryAt.Size = new System.Drawing.Size(130, 24);
            this.btnDeliveryAt.Name = "btnDeliveryAt";
            this.btnDeliveryAt.Text = "Delivery At";
            this.btnDeliveryAt.TabIndex = 10;
            // 
            // btnTransport
            // 
            this.btnTransport.Location = new System.Drawing.Point(570, 40);
            this.btnTransport.Size = new System.Drawing.Size(130, 24);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Text = "&Transport";
            this.btnTransport.TabIndex = 11;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(710, 40);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.TabIndex = 12;
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(850, 40);
            this.txtTotal.Size = new System.Drawing.Size(130, 24);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.TabIndex = 13;
            // 
            // txtP
            // 
            this.txtP.Location = new System.Drawing.Point(10, 70);
            this.txtP.Size = new System.Drawing.Size(130, 24);
            this.txtP.Name = "txtP";
            this.txtP.TabIndex = 14;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(150, 70);
            this.label24.Size = new System.Drawing.Size(130, 24);
            this.label24.Name = "label24";
            this.label24.Text = "Cash/Credit:";
            this.label24.TabIndex = 15;
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Location = new System.Drawing.Point(290, 70);
            this.cmbCashCredit.Size = new System.Drawing.Size(130, 24);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.TabIndex = 16;
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(430, 70);
            this.gbWork.Size = new System.Drawing.Size(130, 24);
            this.gbWork.Name = "gbWork";
            this.gbWork.TabIndex = 17;
            // 
            // cmbTax2
            // 
            this.cmbTax2.Location = new System.Drawing.Point(570, 70);
            this.cmbTax2.Size = new System.Drawing.Size(130, 24);
            this.cmbTax2.Name = "cmbTax2";
            this.cmbTax2.TabIndex = 18;
            // 
            // cmbTax1
            // 
            this.cmbTax1.Location = new System.Drawing.Point(710, 70);
            this.cmbTax1.Size = new System.Drawing.Size(130, 24);
            this.cmbTax1.Name = "cmbTax1";
            this.cmbTax1.TabIndex = 19;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(850, 70);
            this.label17.Size = new System.Drawing.Size(130, 24);
            this.label17.Name = "label17";
            this.label17.Text = "T   Q   Type";
            this.label17.TabIndex = 20;
            // 
            // cmbInvType
            // 
            this.cmbInvType.Location = new System.Drawing.Point(10, 100);
            this.cmbInvType.Size = new System.Drawing.Size(130, 24);
            this.cmbInvType.Name = "cmbInvType";
            this.cmbInvType.TabIndex = 21;
            // 
            // cmbtaxtype
            // 
            this.cmbtaxtype.Location = new System.Drawing.Point(150, 100);
            this.cmbtaxtype.Size = new System.Drawing.Size(130, 24);
            this.cmbtaxtype.Name = "cmbtaxtype";
            this.cmbtaxtype.TabIndex = 22;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(290, 100);
            this.label20.Size = new System.Drawing.Size(130, 24);
            this.label20.Name = "label20";
            this.label20.Text = "&6 Sales  :";
            this.label20.TabIndex = 23;
            // 
            // cmbSales
            // 
            this.cmbSales.Location = new System.Drawing.Point(430, 100);
            this.cmbSales.Size = new System.Drawing.Size(130, 24);
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.TabIndex = 24;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(570, 100);
            this.label21.Size = new System.Drawing.Size(130, 24);
            this.label21.Name = "label21";
            this.label21.Text = "Hast.Nos (Fab/Emb)";
            this.label21.TabIndex = 25;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(710, 100);
            this.label13.Size = new System.Drawing.Size(130, 24);
            this.label13.Name = "label13";
            this.label13.Text = "Pcs";
            this.label13.TabIndex = 26;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(850, 100);
            this.groupBox1.Size = new System.Drawing.Size(130, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 27;
            // 
            // txtBagsItem
            // 
            this.txtBagsItem.Location = new System.Drawing.Point(10, 130);
            this.txtBagsItem.Size = new System.Drawing.Size(130, 24);
            this.txtBagsItem.Name = "txtBagsItem";
            this.txtBagsItem.TabIndex = 28;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(150, 130);
            this.label36.Size = new System.Drawing.Size(130, 24);
            this.label36.Name = "label36";
            this.label36.Text = "Rate";
            this.label36.TabIndex = 29;
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(290, 130);
            this.txtRate.Size = new System.Drawing.Size(130, 24);
            this.txtRate.Name = "txtRate";
            this.txtRate.TabIndex = 30;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(430, 130);
            this.label16.Size = new System.Drawing.Size(130, 24);
            this.label16.Name = "label16";
            this.label16.Text = "Pcs";
            this.label16.TabIndex = 31;
            // 
            // txtPcs
            // 
            this.txtPcs.Location = new System.Drawing.Point(570, 130);
            this.txtPcs.Size = new System.Drawing.Size(130, 24);
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.TabIndex = 32;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(710, 130);
            this.label15.Size = new System.Drawing.Size(130, 24);
            this.label15.Name = "label15";
            this.label15.Text = "Rate";
            this.label15.TabIndex = 33;
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(850, 130);
            this.alstItem.Size = new System.Drawing.Size(130, 24);
            this.alstItem.Name = "alstItem";
            this.alstItem.TabIndex = 34;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(10, 160);
            this.label22.Size = new System.Drawing.Size(130, 24);
            this.label22.Name = "label22";
            this.label22.Text = "&0";
            this.label22.TabIndex = 35;
            // 
            // lblDesign
            // 
            this.lblDesign.Location = new System.Drawing.Point(150, 160);
            this.lblDesign.Size = new System.Drawing.Size(130, 24);
            this.lblDesign.Name = "lblDesign";
            this.lblDesign.Text = "&0";
            this.lblDesign.TabIndex = 36;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(290, 160);
            this.label12.Size = new System.Drawing.Size(130, 24);
            this.label12.Name = "label12";
            this.label12.Text = "&0";
            this.label12.TabIndex = 37;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(430, 160);
            this.btnAdd.Size = new System.Drawing.Size(130, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "&Add";
            this.btnAdd.TabIndex = 38;
            // 
            // cmbGroup
            // 
            this.cmbGroup.Location = new System.Drawing.Point(570, 160);
            this.cmbGroup.Size = new System.Drawing.Size(130, 24);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.TabIndex = 39;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(710, 160);
            this.label14.Size = new System.Drawing.Size(130, 24);
            this.label14.Name = "label14";
            this.label14.Text = "Delievry At :";
            this.label14.TabIndex = 40;
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(850, 160);
            this.txtDeliveryAt.Size = new System.Drawing.Size(130, 24);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.TabIndex = 41;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 190);
            this.label8.Size = new System.Drawing.Size(130, 24);
            this.label8.Name = "label8";
            this.label8.Text = "&5 City :";
            this.label8.TabIndex = 42;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(150, 190);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            this.txtCity.TabIndex = 43;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(290, 190);
            this.groupBox2.Size = new System.Drawing.Size(130, 24);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 44;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 400);
            this.dataGridView1.Size = new System.Drawing.Size(900, 200);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 45;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(430, 190);
            this.txtRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.TabIndex = 46;
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.Location = new System.Drawing.Point(570, 190);
            this.dtpLrDate.Size = new System.Drawing.Size(130, 24);
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.TabIndex = 47;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(710, 190);
            this.txtInvNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.TabIndex = 48;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(850, 190);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.TabIndex = 49;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(10, 220);
            this.txtSuffix.Size = new System.Drawing.Size(130, 24);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.TabIndex = 50;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(150, 220);
            this.txtPrefix.Size = new System.Drawing.Size(130, 24);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.TabIndex = 51;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(290, 220);
            this.label11.Size = new System.Drawing.Size(130, 24);
            this.label11.Name = "label11";
            this.label11.Text = "Agent";
            this.label11.TabIndex = 52;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(430, 220);
            this.label10.Size = new System.Drawing.Size(130, 24);
            this.label10.Name = "label10";
            this.label10.Text = "Qty.";
            this.label10.TabIndex = 53;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(570, 220);
            this.label9.Size = new System.Drawing.Size(130, 24);
            this.label9.Name = "label9";
            this.label9.Text = "Supplier(F3)";
            this.label9.TabIndex = 54;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(710, 220);
            this.label6.Size = new System.Drawing.Size(130, 24);
            this.label6.Name = "label6";
            this.label6.Text = "LR : ";
            this.label6.TabIndex = 55;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(850, 220);
            this.label4.Size = new System.Drawing.Size(130, 24);
            this.label4.Name = "label4";
            this.label4.Text = "Inv. No. : ";
            this.label4.TabIndex = 56;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 250);
            this.label3.Size = new System.Drawing.Size(130, 24);
            this.label3.Name = "label3";
            this.label3.Text = "DiscAmt";
            this.label3.TabIndex = 57;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(150, 250);
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.Name = "label2";
            this.label2.Text = "DiscAmt";
            this.label2.TabIndex = 58;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(290, 250);
            this.label1.Size = new System.Drawing.Size(130, 24);
            this.label1.Name = "label1";
            this.label1.Text = "DiscAmt";
            this.label1.TabIndex = 59;
            // 
            // txtPurchaseInvNo
            // 
            this.txtPurchaseInvNo.Location = new System.Drawing.Point(430, 250);
            this.txtPurchaseInvNo.Size = new System.Drawing.Size(130, 24);
            this.txtPurchaseInvNo.Name = "txtPurchaseInvNo";
            this.txtPurchaseInvNo.TabIndex = 60;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(570, 250);
            this.label26.Size = new System.Drawing.Size(130, 24);
            this.label26.Name = "label26";
            this.label26.Text = "NEW SALES RETURN";
            this.label26.TabIndex = 61;
            // 
            // dtpOrderDate
            // 
            this.dtpOrderDate.Location = new System.Drawing.Point(710, 250);
            this.dtpOrderDate.Size = new System.Drawing.Size(130, 24);
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.TabIndex = 62;
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.Location = new System.Drawing.Point(850, 250);
            this.txtOrderNo.Size = new System.Drawing.Size(130, 24);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.TabIndex = 63;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(10, 280);
            this.label27.Size = new System.Drawing.Size(130, 24);
            this.label27.Name = "label27";
            this.label27.Text = "Agent Comm";
            this.label27.TabIndex = 64;
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(150, 280);
            this.label43.Size = new System.Drawing.Size(130, 24);
            this.label43.Name = "label43";
            this.label43.Text = "Agent Comm";
            this.label43.TabIndex = 65;
            // 
            // txtAgentComPer
            // 
            this.txtAgentComPer.Location = new System.Drawing.Point(290, 280);
            this.txtAgentComPer.Size = new System.Drawing.Size(130, 24);
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.TabIndex = 66;
            // 
            // txtlrno
            // 
            this.txtlrno.Location = new System.Drawing.Point(430, 280);
            this.txtlrno.Size = new System.Drawing.Size(130, 24);
            this.txtlrno.Name = "txtlrno";
            this.txtlrno.TabIndex = 67;
            // 
            // txtChallanNo
            // 
            this.txtChallanNo.Location = new System.Drawing.Point(570, 280);
            this.txtChallanNo.Size = new System.Drawing.Size(130, 24);
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.TabIndex = 68;
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(710, 280);
            this.alstAgent.Size = new System.Drawing.Size(130, 24);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.TabIndex = 69;
            // 
            // txtTermsOfPayment
            // 
            this.txtTermsOfPayment.Location = new System.Drawing.Point(850, 280);
            this.txtTermsOfPayment.Size = new System.Drawing.Size(130, 24);
            this.txtTermsOfPayment.Name = "txtTermsOfPayment";
            this.txtTermsOfPayment.TabIndex = 70;
            // 
            // txtpymtdays
            // 
            this.txtpymtdays.Location = new System.Drawing.Point(10, 310);
            this.txtpymtdays.Size = new System.Drawing.Size(130, 24);
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.TabIndex = 71;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(150, 310);
            this.label28.Size = new System.Drawing.Size(130, 24);
            this.label28.Name = "label28";
            this.label28.Text = "Itemremarks";
            this.label28.TabIndex = 72;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(290, 310);
            this.label19.Size = new System.Drawing.Size(130, 24);
            this.label19.Name = "label19";
            this.label19.Text = "Itemremarks";
            this.label19.TabIndex = 73;
            // 
            // alstBags
            // 
            this.alstBags.Location = new System.Drawing.Point(430, 310);
            this.alstBags.Size = new System.Drawing.Size(130, 24);
            this.alstBags.Name = "alstBags";
            this.alstBags.TabIndex = 74;
            // 
            // txtitemremarks2
            // 
            this.txtitemremarks2.Location = new System.Drawing.Point(570, 310);
            this.txtitemremarks2.Size = new System.Drawing.Size(130, 24);
            this.txtitemremarks2.Name = "txtitemremarks2";
            this.txtitemremarks2.TabIndex = 75;
            // 
            // txtItemRemarks
            // 
            this.txtItemRemarks.Location = new System.Drawing.Point(710, 310);
            this.txtItemRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.TabIndex = 76;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(850, 310);
            this.label7.Size = new System.Drawing.Size(130, 24);
            this.label7.Name = "label7";
            this.label7.Text = "Pur. Type";
            this.label7.TabIndex = 77;
            // 
            // 
            // 
            // txtRcvdAmt
            // 
            this.txtRcvdAmt.Location = new System.Drawing.Point(150, 340);
            this.txtRcvdAmt.Size = new System.Drawing.Size(130, 24);
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.TabIndex = 79;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(290, 340);
            this.label5.Size = new System.Drawing.Size(130, 24);
            this.label5.Name = "label5";
            this.label5.Text = "Driver Name";
            this.label5.TabIndex = 80;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(430, 340);
            this.label23.Size = new System.Drawing.Size(130, 24);
            this.label23.Name = "label23";
            this.label23.Text = "Driver Name";
            this.label23.TabIndex = 81;
            // 
            // txtDriverName
            // 
            this.txtDriverName.Location = new System.Drawing.Point(570, 340);
            this.txtDriverName.Size = new System.Drawing.Size(130, 24);
            this.txtDriverName.Name = "txtDriverName";
            this.txtDriverName.TabIndex = 82;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(710, 340);
            this.label30.Size = new System.Drawing.Size(130, 24);
            this.label30.Name = "label30";
            this.label30.Text = "Bar Code";
            this.label30.TabIndex = 83;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(850, 340);
            this.label25.Size = new System.Drawing.Size(130, 24);
            this.label25.Name = "label25";
            this.label25.Text = "Transport";
            this.label25.TabIndex = 84;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(10, 370);
            this.label18.Size = new System.Drawing.Size(130, 24);
            this.label18.Name = "label18";
            this.label18.Text = "Form No";
            this.label18.TabIndex = 85;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(150, 370);
            this.label31.Size = new System.Drawing.Size(130, 24);
            this.label31.Name = "label31";
            this.label31.Text = "Form No";
            this.label31.TabIndex = 86;
            // 
            // txtFormNo
            // 
            this.txtFormNo.Location = new System.Drawing.Point(290, 370);
            this.txtFormNo.Size = new System.Drawing.Size(130, 24);
            this.txtFormNo.Name = "txtFormNo";
            this.txtFormNo.TabIndex = 87;
            // 
            // cmbstck
            // 
            this.cmbstck.Location = new System.Drawing.Point(430, 370);
            this.cmbstck.Size = new System.Drawing.Size(130, 24);
            this.cmbstck.Name = "cmbstck";
            this.cmbstck.TabIndex = 88;
            // 
            // alstTransport
            // 
            this.alstTransport.Location = new System.Drawing.Point(570, 370);
            this.alstTransport.Size = new System.Drawing.Size(130, 24);
            this.alstTransport.Name = "alstTransport";
            this.alstTransport.TabIndex = 89;
            // 
            // alstDriver
            // 
            this.alstDriver.Location = new System.Drawing.Point(710, 370);
            this.alstDriver.Size = new System.Drawing.Size(130, 24);
            this.alstDriver.Name = "alstDriver";
            this.alstDriver.TabIndex = 90;
            // 
            // lblRcvd
            // 
            this.lblRcvd.Location = new System.Drawing.Point(850, 370);
            this.lblRcvd.Size = new System.Drawing.Size(130, 24);
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Text = "Rcvd";
            this.lblRcvd.TabIndex = 91;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(10, 400);
            this.label29.Size = new System.Drawing.Size(130, 24);
            this.label29.Name = "label29";
            this.label29.Text = "&0";
            this.label29.TabIndex = 92;
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(150, 400);
            this.alstCustomer.Size = new System.Drawing.Size(130, 24);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.TabIndex = 93;
            this.alstDelivery.ShowList += this.alstDelivery_ShowList;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.btnAdd.Click += this.btnAdd_Click;
            this.btnSave.Click += this.btnSave_Click;
            this.gbMain.Enter += this.gbMain_Enter;
            this.dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;
            this.dataGridView1.UserDeletingRow += this.dataGridView1_UserDeletingRow;
            this.dataGridView1.UserDeletedRow += this.dataGridView1_UserDeletedRow;
            this.Activated += this.frmNewInvoiceForFactory_Activated;
            this.txtPcs.KeyPress += this.txtPcs_KeyPress;
            this.txtRate.KeyPress += this.txtRate_KeyPress;
            this.alstCustomer.Load += this.alstCustomer_Load;
            this.alstAgent.Load += this.alstAgent_Load;
            this.dataGridView1.CellContentClick += this.dataGridView1_CellContentClick;
            this.txtPcs.Enter += this.txtPcs_Enter;
            this.txtRate.Enter += this.txtRate_Enter;
            this.txtItemRemarks.Enter += this.txtItemRemarks_Enter;
            this.txtChallanNo.Enter += this.txtChallanNo_Enter;
            this.txtlrno.Enter += this.txtlrno_Enter;
            this.btnAdd.Leave += this.btnAdd_Leave;
            this.cmbGroup.KeyPress += this.cmbGroup_KeyPress;
            this.KeyPress += this.frmNewInvoiceForFactory_KeyPress;
            this.alstCustomer.KeyPress += this.alstCustomer_KeyPress;
            this.cmbGroup.SelectedIndexChanged += this.cmbGroup_SelectedIndexChanged;
            this.txtPcs.TextChanged += this.txtPcs_TextChanged;
            this.alstItem.Load += this.alstItem_Load;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.txtDeliveryAt.TextChanged += this.txtDeliveryAt_TextChanged;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.cmbGroup.Enter += this.cmbGroup_Enter;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.groupBox1.Enter += this.groupBox1_Enter;
            this.KeyDown += this.frmNewInvoiceForFactory_KeyDown;
            this.groupBox2.Enter += this.groupBox2_Enter;
            this.cmbSales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            this.txtDeliveryAt.KeyDown += this.txtDeliveryAt_KeyDown;
            this.label10.Click += this.label10_Click;
            this.label23.Click += this.label23_Click;
            this.txtRemarks.KeyDown += this.txtRemarks_KeyDown;
            this.txtItemRemarks.TextChanged += this.txtItemRemarks_TextChanged;
            this.txtItemRemarks.Leave += this.txtItemRemarks_Leave;
            this.txtpymtdays.KeyPress += this.txtpymtdays_KeyPress;
            this.cmbtaxtype.SelectedIndexChanged += this.cmbtaxtype_SelectedIndexChanged;
            this.cmbInvType.SelectedIndexChanged += this.cmbInvType_SelectedIndexChanged;
            this.cmbSales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged_1;
            this.cmbTax1.SelectedIndexChanged += this.cmbTax1_SelectedIndexChanged;
            this.label4.Click += this.label4_Click;
            this.label3.Click += this.label3_Click;
            this.label23.Click += this.label23_Click_1;
            this.txtInvoiceNo.TextChanged += this.txtInvoiceNo_TextChanged;
            this.txtSuffix.TextChanged += this.txtSuffix_TextChanged;
            this.label11.Click += this.label11_Click;
            this.txtRcvdAmt.TextChanged += this.txtTransport_TextChanged;
            this.label27.Click += this.label27_Click;
            this.label8.Click += this.label8_Click;
            this.alstDriver.ShowList += this.alstDriver_ShowList;
            this.alstDriver.SelIndexChanged += this.alstDriver_SelIndexChanged;
            this.alstTransport.ShowList += this.alstTransport_ShowList;
            this.alstBags.ShowList += this.alstBags_ShowList;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.cmbTax2.SelectedIndexChanged += this.cmbTax2_SelectedIndexChanged;
            this.txtAgentComPer.TextChanged += this.txtAgentComPer_TextChanged;
            this.txtBagsItem.KeyPress += this.txtBagsItem_KeyPress;
            this.alstBags.Load += this.alstBags_Load;
            this.dataGridView1.KeyPress += this.dataGridView1_KeyPress;
            this.dataGridView1.Enter += this.dataGridView1_Enter;
            this.groupBox1.Enter += this.groupBox1_Enter_1;
            this.txtInvNo.KeyPress += this.txtInvNo_KeyPress;
            this.dataGridView1.EditingControlShowing += this.dataGridView1_EditingControlShowing;
            this.dtpDate.ValueChanged += this.dtpDate_ValueChanged;
            this.txtInvNo.TextChanged += this.txtInvNo_TextChanged;
            this.dataGridView1.CurrentCellChanged += this.dataGridView1_CurrentCellChanged;
            this.txtChallanNo.TextChanged += this.txtChallanNo_TextChanged;
            this.Load += this.frmNewInvoiceForFactory_Load;
            this.alstCustomer.ShowList += this.alstCustomer_ShowList;
            this.alstCustomer.SelIndexChanged += this.alstCustomer_SelIndexChanged;
            // 
            // frmNewInvoiceForFactory
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtid);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.alstDelivery);
            this.Controls.Add(this.pnlFooter);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.btnDeliveryAt);
            this.Controls.Add(this.btnTransport);
            this.Controls.Add(this.chkPrintPreview);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.txtP);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.cmbCashCredit);
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.cmbTax2);
            this.Controls.Add(this.cmbTax1);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.cmbInvType);
            this.Controls.Add(this.cmbtaxtype);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.cmbSales);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtBagsItem);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.txtRate);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtPcs);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.alstItem);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.lblDesign);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.cmbGroup);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtDeliveryAt);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.dtpLrDate);
            this.Controls.Add(this.txtInvNo);
            this.Controls.Add(this.txtInvoiceNo);
            this.Controls.Add(this.txtSuffix);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPurchaseInvNo);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.dtpOrderDate);
            this.Controls.Add(this.txtOrderNo);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.txtAgentComPer);
            this.Controls.Add(this.txtlrno);
            this.Controls.Add(this.txtChallanNo);
            this.Controls.Add(this.alstAgent);
            this.Controls.Add(this.txtTermsOfPayment);
            this.Controls.Add(this.txtpymtdays);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.alstBags);
            this.Controls.Add(this.txtitemremarks2);
            this.Controls.Add(this.txtItemRemarks);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtRcvdAmt);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.txtDriverName);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.txtFormNo);
            this.Controls.Add(this.cmbstck);
            this.Controls.Add(this.alstTransport);
            this.Controls.Add(this.alstDriver);
            this.Controls.Add(this.lblRcvd);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.alstCustomer);
            this.KeyPreview = true;
            this.Name = "frmNewInvoiceForFactory";
            this.Text = "New Invoice For Factory";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.btnCancel.Click += this.btnCancel_Click;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
