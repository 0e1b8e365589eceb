namespace ABM_6.Forms.Invoice
{
    partial class frmSalesReturnNew
    {
        // Captions of the fields that had none.
        private System.Windows.Forms.Label lblCmbSales;
        private System.Windows.Forms.Label lblTxtInvoiceNo;
        private System.Windows.Forms.Label lblTxtPrefix;
        private System.Windows.Forms.Label lblTxtSuffix;
        private System.Windows.Forms.Label lblTxtCity;
        private System.Windows.Forms.Label lblDtpChallanDate;
        private System.Windows.Forms.Label lblDtpLrDate;
        private System.Windows.Forms.Label lblAlstTrasport;
        private System.Windows.Forms.Label lblAlstDelivery;
        private System.Windows.Forms.Label lblTxtRecAmt;
        private System.Windows.Forms.Label lblTxtid;
        private System.Windows.Forms.Label lblCmbGroup;
        private System.Windows.Forms.Label lblTxtLotNo;
        private void InitializeComponent()
        {
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtid = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblDesign = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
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
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.btnDeliveryAt = new System.Windows.Forms.Button();
            this.btnTransport = new System.Windows.Forms.Button();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtDesign = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtCut = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.DataGridView2 = new System.Windows.Forms.DataGridView();
            this.txtRecAmt = new System.Windows.Forms.TextBox();
            this.txtTrnasBaleNo = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.txtLotNo = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).BeginInit();
            this.lblCmbSales = new System.Windows.Forms.Label();
            this.lblTxtInvoiceNo = new System.Windows.Forms.Label();
            this.lblTxtPrefix = new System.Windows.Forms.Label();
            this.lblTxtSuffix = new System.Windows.Forms.Label();
            this.lblTxtCity = new System.Windows.Forms.Label();
            this.lblDtpChallanDate = new System.Windows.Forms.Label();
            this.lblDtpLrDate = new System.Windows.Forms.Label();
            this.lblAlstTrasport = new System.Windows.Forms.Label();
            this.lblAlstDelivery = new System.Windows.Forms.Label();
            this.lblTxtRecAmt = new System.Windows.Forms.Label();
            this.lblTxtid = new System.Windows.Forms.Label();
            this.lblCmbGroup = new System.Windows.Forms.Label();
            this.lblTxtLotNo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmbSales
            // 
            this.cmbSales.Location = new System.Drawing.Point(110, 10);
            this.cmbSales.Size = new System.Drawing.Size(130, 24);
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(830, 262);
            this.btnCancel.Size = new System.Drawing.Size(130, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(590, 262);
            this.btnSave.Size = new System.Drawing.Size(130, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "&Save";
            this.btnSave.TabIndex = 2;
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(830, 150);
            this.txtid.Size = new System.Drawing.Size(130, 24);
            this.txtid.Name = "txtid";
            this.txtid.TabIndex = 3;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Location = new System.Drawing.Point(970, 100);
            this.pnlHeader.Size = new System.Drawing.Size(130, 24);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.TabIndex = 4;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(970, 14);
            this.lblHeader.Size = new System.Drawing.Size(200, 20);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "SALES RETURN";
            this.lblHeader.TabIndex = 5;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(830, 38);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            this.txtCity.TabIndex = 6;
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(10, 40);
            this.gbWork.Size = new System.Drawing.Size(130, 24);
            this.gbWork.Name = "gbWork";
            this.gbWork.TabIndex = 7;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(970, 40);
            this.groupBox2.Size = new System.Drawing.Size(130, 24);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 8;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 296);
            this.dataGridView1.Size = new System.Drawing.Size(900, 200);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 9;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(970, 70);
            this.groupBox1.Size = new System.Drawing.Size(130, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 10;
            // 
            // lblDesign
            // 
            this.lblDesign.Location = new System.Drawing.Point(490, 182);
            this.lblDesign.Size = new System.Drawing.Size(95, 20);
            this.lblDesign.Name = "lblDesign";
            this.lblDesign.Text = "Design No";
            this.lblDesign.TabIndex = 11;
            // 
            // txtPcs
            // 
            this.txtPcs.Location = new System.Drawing.Point(110, 206);
            this.txtPcs.Size = new System.Drawing.Size(130, 24);
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.TabIndex = 12;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(490, 210);
            this.label15.Size = new System.Drawing.Size(95, 20);
            this.label15.Name = "label15";
            this.label15.Text = "Rate";
            this.label15.TabIndex = 13;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(250, 182);
            this.label12.Size = new System.Drawing.Size(95, 20);
            this.label12.Name = "label12";
            this.label12.Text = "Item Name";
            this.label12.TabIndex = 14;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(590, 234);
            this.btnAdd.Size = new System.Drawing.Size(130, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "&Add";
            this.btnAdd.TabIndex = 15;
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(590, 206);
            this.txtRate.Size = new System.Drawing.Size(130, 24);
            this.txtRate.Name = "txtRate";
            this.txtRate.TabIndex = 16;
            // 
            // txtItemRemarks
            // 
            this.txtItemRemarks.Location = new System.Drawing.Point(830, 206);
            this.txtItemRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.TabIndex = 17;
            // 
            // cmbGroup
            // 
            this.cmbGroup.Location = new System.Drawing.Point(110, 178);
            this.cmbGroup.Size = new System.Drawing.Size(130, 24);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.TabIndex = 18;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(730, 210);
            this.label16.Size = new System.Drawing.Size(95, 20);
            this.label16.Name = "label16";
            this.label16.Text = "Remarks:";
            this.label16.TabIndex = 19;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(710, 70);
            this.label14.Size = new System.Drawing.Size(130, 24);
            this.label14.Name = "label14";
            this.label14.Text = "Remarks:";
            this.label14.TabIndex = 20;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(350, 150);
            this.txtRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.TabIndex = 21;
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.Location = new System.Drawing.Point(350, 66);
            this.dtpChallanDate.Size = new System.Drawing.Size(130, 24);
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.TabIndex = 22;
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.Location = new System.Drawing.Point(830, 66);
            this.dtpLrDate.Size = new System.Drawing.Size(130, 24);
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.TabIndex = 23;
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(830, 10);
            this.dtpDate.Size = new System.Drawing.Size(130, 24);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.TabIndex = 24;
            // 
            // txtChallanNo
            // 
            this.txtChallanNo.Location = new System.Drawing.Point(110, 66);
            this.txtChallanNo.Size = new System.Drawing.Size(130, 24);
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.TabIndex = 25;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(590, 66);
            this.txtLrNo.Size = new System.Drawing.Size(130, 24);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.TabIndex = 26;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(350, 10);
            this.txtInvNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.TabIndex = 27;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(590, 10);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.TabIndex = 28;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(350, 38);
            this.txtSuffix.Size = new System.Drawing.Size(130, 24);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.TabIndex = 29;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(110, 38);
            this.txtPrefix.Size = new System.Drawing.Size(130, 24);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.TabIndex = 30;
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(110, 94);
            this.alstAgent.Size = new System.Drawing.Size(130, 24);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.TabIndex = 31;
            // 
            // alstTrasport
            // 
            this.alstTrasport.Location = new System.Drawing.Point(590, 94);
            this.alstTrasport.Size = new System.Drawing.Size(130, 24);
            this.alstTrasport.Name = "alstTrasport";
            this.alstTrasport.TabIndex = 32;
            // 
            // alstDelivery
            // 
            this.alstDelivery.Location = new System.Drawing.Point(830, 94);
            this.alstDelivery.Size = new System.Drawing.Size(130, 24);
            this.alstDelivery.Name = "alstDelivery";
            this.alstDelivery.TabIndex = 33;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(10, 98);
            this.label11.Size = new System.Drawing.Size(95, 20);
            this.label11.Name = "label11";
            this.label11.Text = "Agent";
            this.label11.TabIndex = 34;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 210);
            this.label10.Size = new System.Drawing.Size(95, 20);
            this.label10.Name = "label10";
            this.label10.Text = "Pcs";
            this.label10.TabIndex = 35;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(490, 42);
            this.label9.Size = new System.Drawing.Size(95, 20);
            this.label9.Name = "label9";
            this.label9.Text = "Customer(F3)";
            this.label9.TabIndex = 36;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(250, 154);
            this.label8.Size = new System.Drawing.Size(95, 20);
            this.label8.Name = "label8";
            this.label8.Text = "Remarks :";
            this.label8.TabIndex = 37;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(10, 154);
            this.label7.Size = new System.Drawing.Size(95, 20);
            this.label7.Name = "label7";
            this.label7.Text = "Cash/Credit";
            this.label7.TabIndex = 38;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(490, 70);
            this.label6.Size = new System.Drawing.Size(95, 20);
            this.label6.Name = "label6";
            this.label6.Text = "LR :";
            this.label6.TabIndex = 39;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 70);
            this.label5.Size = new System.Drawing.Size(95, 20);
            this.label5.Name = "label5";
            this.label5.Text = "Chal No. :";
            this.label5.TabIndex = 40;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(250, 14);
            this.label4.Size = new System.Drawing.Size(95, 20);
            this.label4.Name = "label4";
            this.label4.Text = "Inv. No. :";
            this.label4.TabIndex = 41;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(730, 14);
            this.label3.Size = new System.Drawing.Size(95, 20);
            this.label3.Name = "label3";
            this.label3.Text = "Date";
            this.label3.TabIndex = 42;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(490, 126);
            this.label2.Size = new System.Drawing.Size(95, 20);
            this.label2.Name = "label2";
            this.label2.Text = "Bale No :";
            this.label2.TabIndex = 43;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(730, 126);
            this.label1.Size = new System.Drawing.Size(95, 20);
            this.label1.Name = "label1";
            this.label1.Text = "Transp Bale No";
            this.label1.TabIndex = 44;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(970, 130);
            this.pnlFooter.Size = new System.Drawing.Size(130, 24);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.TabIndex = 45;
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(430, 190);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            this.gbMain.TabIndex = 46;
            // 
            // txtBaleNo
            // 
            this.txtBaleNo.Location = new System.Drawing.Point(590, 122);
            this.txtBaleNo.Size = new System.Drawing.Size(130, 24);
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.TabIndex = 47;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(710, 190);
            this.label18.Size = new System.Drawing.Size(130, 24);
            this.label18.Name = "label18";
            this.label18.Text = "Days";
            this.label18.TabIndex = 48;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(250, 98);
            this.label21.Size = new System.Drawing.Size(95, 20);
            this.label21.Name = "label21";
            this.label21.Text = "Haste";
            this.label21.TabIndex = 49;
            // 
            // alstHaste
            // 
            this.alstHaste.Location = new System.Drawing.Point(350, 94);
            this.alstHaste.Size = new System.Drawing.Size(130, 24);
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.TabIndex = 50;
            // 
            // btnDeliveryAt
            // 
            this.btnDeliveryAt.Location = new System.Drawing.Point(250, 122);
            this.btnDeliveryAt.Size = new System.Drawing.Size(95, 24);
            this.btnDeliveryAt.Name = "btnDeliveryAt";
            this.btnDeliveryAt.Text = "Delivery At";
            this.btnDeliveryAt.TabIndex = 51;
            // 
            // btnTransport
            // 
            this.btnTransport.Location = new System.Drawing.Point(10, 122);
            this.btnTransport.Size = new System.Drawing.Size(95, 24);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Text = "&Transport";
            this.btnTransport.TabIndex = 52;
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(350, 122);
            this.txtDeliveryAt.Size = new System.Drawing.Size(130, 24);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.TabIndex = 53;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(110, 122);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.TabIndex = 54;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(710, 220);
            this.label22.Size = new System.Drawing.Size(130, 24);
            this.label22.Name = "label22";
            this.label22.Text = "Disc";
            this.label22.TabIndex = 55;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(110, 262);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.TabIndex = 56;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(10, 250);
            this.label23.Size = new System.Drawing.Size(130, 24);
            this.label23.Name = "label23";
            this.label23.Text = "Design";
            this.label23.TabIndex = 57;
            // 
            // txtDesign
            // 
            this.txtDesign.Location = new System.Drawing.Point(590, 178);
            this.txtDesign.Size = new System.Drawing.Size(130, 24);
            this.txtDesign.Name = "txtDesign";
            this.txtDesign.TabIndex = 58;
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(350, 234);
            this.txtTotal.Size = new System.Drawing.Size(130, 24);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.TabIndex = 59;
            // 
            // txtP
            // 
            this.txtP.Location = new System.Drawing.Point(110, 234);
            this.txtP.Size = new System.Drawing.Size(130, 24);
            this.txtP.Name = "txtP";
            this.txtP.TabIndex = 60;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(250, 210);
            this.label25.Size = new System.Drawing.Size(95, 20);
            this.label25.Name = "label25";
            this.label25.Text = "Cut";
            this.label25.TabIndex = 61;
            // 
            // txtCut
            // 
            this.txtCut.Location = new System.Drawing.Point(350, 206);
            this.txtCut.Size = new System.Drawing.Size(130, 24);
            this.txtCut.Name = "txtCut";
            this.txtCut.TabIndex = 62;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(10, 238);
            this.label24.Size = new System.Drawing.Size(95, 20);
            this.label24.Name = "label24";
            this.label24.Text = "Total Qty";
            this.label24.TabIndex = 63;
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Location = new System.Drawing.Point(110, 150);
            this.cmbCashCredit.Size = new System.Drawing.Size(130, 24);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.TabIndex = 64;
            // 
            // DataGridView2
            // 
            this.DataGridView2.Location = new System.Drawing.Point(10, 506);
            this.DataGridView2.Size = new System.Drawing.Size(900, 200);
            this.DataGridView2.Name = "DataGridView2";
            this.DataGridView2.TabIndex = 65;
            // 
            // txtRecAmt
            // 
            this.txtRecAmt.Location = new System.Drawing.Point(590, 150);
            this.txtRecAmt.Size = new System.Drawing.Size(130, 24);
            this.txtRecAmt.Name = "txtRecAmt";
            this.txtRecAmt.TabIndex = 66;
            // 
            // txtTrnasBaleNo
            // 
            this.txtTrnasBaleNo.Location = new System.Drawing.Point(830, 122);
            this.txtTrnasBaleNo.Size = new System.Drawing.Size(130, 24);
            this.txtTrnasBaleNo.Name = "txtTrnasBaleNo";
            this.txtTrnasBaleNo.TabIndex = 67;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(830, 234);
            this.label36.Size = new System.Drawing.Size(130, 20);
            this.label36.Name = "label36";
            this.label36.Text = "&0";
            this.label36.TabIndex = 68;
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(590, 38);
            this.alstCustomer.Size = new System.Drawing.Size(130, 24);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.TabIndex = 69;
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(350, 178);
            this.alstItem.Size = new System.Drawing.Size(130, 24);
            this.alstItem.Name = "alstItem";
            this.alstItem.TabIndex = 70;
            // 
            // txtLotNo
            // 
            this.txtLotNo.Location = new System.Drawing.Point(830, 178);
            this.txtLotNo.Size = new System.Drawing.Size(130, 24);
            this.txtLotNo.Name = "txtLotNo";
            this.txtLotNo.TabIndex = 71;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(250, 238);
            this.label31.Size = new System.Drawing.Size(95, 20);
            this.label31.Name = "label31";
            this.label31.Text = "Total";
            this.label31.TabIndex = 72;
            this.Load += this.frmSalesReturnNew_Load;
            this.alstCustomer.ShowList += this.alstCustomer_ShowList;
            this.alstCustomer.SelIndexChanged += this.alstCustomer_SelIndexChanged;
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
            this.Activated += this.frmSalesReturnNew_Activated;
            this.txtPcs.KeyPress += this.txtPcs_KeyPress;
            this.txtRate.KeyPress += this.txtRate_KeyPress;
            this.alstCustomer.Load += this.alstCustomer_Load;
            this.alstAgent.Load += this.alstAgent_Load;
            this.gbWork.Enter += this.gbWork_Enter;
            this.dataGridView1.CellContentClick += this.dataGridView1_CellContentClick;
            this.txtPcs.Enter += this.txtPcs_Enter;
            this.txtRate.Enter += this.txtRate_Enter;
            this.txtItemRemarks.Enter += this.txtItemRemarks_Enter;
            this.txtChallanNo.Enter += this.txtChallanNo_Enter;
            this.txtLrNo.Enter += this.txtLrNo_Enter;
            this.btnAdd.Leave += this.btnAdd_Leave;
            this.cmbGroup.KeyPress += this.cmbGroup_KeyPress;
            this.KeyPress += this.frmSalesReturnNew_KeyPress;
            this.alstCustomer.KeyPress += this.alstCustomer_KeyPress;
            this.cmbGroup.SelectedIndexChanged += this.cmbGroup_SelectedIndexChanged;
            this.txtPcs.TextChanged += this.txtPcs_TextChanged;
            this.alstItem.Load += this.alstItem_Load;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.txtDeliveryAt.TextChanged += this.txtDeliveryAt_TextChanged;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.cmbGroup.Enter += this.cmbGroup_Enter;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.groupBox1.Enter += this.groupBox1_Enter;
            this.alstHaste.ShowList += this.alstHaste_ShowList;
            this.KeyDown += this.frmSalesReturnNew_KeyDown;
            this.txtDesign.KeyDown += this.txtDesign_KeyDown;
            this.groupBox2.Enter += this.groupBox2_Enter;
            this.cmbSales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            this.txtDeliveryAt.KeyDown += this.txtDeliveryAt_KeyDown;
            this.label10.Click += this.label10_Click;
            this.label23.Click += this.label23_Click;
            this.alstHaste.Load += this.alstHaste_Load;
            this.txtRemarks.KeyDown += this.txtRemarks_KeyDown;
            this.txtCut.TextChanged += this.txtCut_TextChanged;
            this.txtItemRemarks.TextChanged += this.txtItemRemarks_TextChanged;
            this.txtItemRemarks.Leave += this.txtItemRemarks_Leave;
            this.DataGridView2.CellEnter += this.DataGridView2_CellEnter;
            this.DataGridView2.CellValueChanged += this.DataGridView2_CellValueChanged;
            this.txtTotal.TextChanged += this.txtTotal_TextChanged;
            this.txtP.TextChanged += this.txtP_TextChanged;
            this.txtRecAmt.TextChanged += this.txtRecAmt_TextChanged;
            this.dataGridView1.EditingControlShowing += this.dataGridView1_EditingControlShowing;
            this.DataGridView2.CellClick += this.DataGridView2_CellClick;
            this.txtInvNo.KeyPress += this.txtInvNo_KeyPress;
            this.dtpDate.ValueChanged += this.dtpDate_ValueChanged;
            this.FormClosed += this.frmSalesReturnNew_FormClosed;
            this.alstItem.Leave += this.alstItem_Leave;
            // 
            // frmSalesReturnNew
            // 
            this.ClientSize = new System.Drawing.Size(1000, 900);
            this.Controls.Add(this.cmbSales);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtid);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.txtCity);
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblDesign);
            this.Controls.Add(this.txtPcs);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtRate);
            this.Controls.Add(this.txtItemRemarks);
            this.Controls.Add(this.cmbGroup);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label14);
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
            this.Controls.Add(this.txtBaleNo);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.alstHaste);
            this.Controls.Add(this.btnDeliveryAt);
            this.Controls.Add(this.btnTransport);
            this.Controls.Add(this.txtDeliveryAt);
            this.Controls.Add(this.txtTransport);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.chkPrintPreview);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.txtDesign);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.txtP);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.txtCut);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.cmbCashCredit);
            this.Controls.Add(this.DataGridView2);
            this.Controls.Add(this.txtRecAmt);
            this.Controls.Add(this.txtTrnasBaleNo);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.alstCustomer);
            this.Controls.Add(this.alstItem);
            this.Controls.Add(this.txtLotNo);
            this.Controls.Add(this.label31);
            this.KeyPreview = true;
            this.lblCmbSales.Name = "lblCmbSales";
            this.lblCmbSales.Location = new System.Drawing.Point(10, 14);
            this.lblCmbSales.Size = new System.Drawing.Size(95, 20);
            this.lblCmbSales.Text = "Sales A/c";
            this.Controls.Add(this.lblCmbSales);
            this.lblTxtInvoiceNo.Name = "lblTxtInvoiceNo";
            this.lblTxtInvoiceNo.Location = new System.Drawing.Point(490, 14);
            this.lblTxtInvoiceNo.Size = new System.Drawing.Size(95, 20);
            this.lblTxtInvoiceNo.Text = "Invoice No";
            this.Controls.Add(this.lblTxtInvoiceNo);
            this.lblTxtPrefix.Name = "lblTxtPrefix";
            this.lblTxtPrefix.Location = new System.Drawing.Point(10, 42);
            this.lblTxtPrefix.Size = new System.Drawing.Size(95, 20);
            this.lblTxtPrefix.Text = "Prefix";
            this.Controls.Add(this.lblTxtPrefix);
            this.lblTxtSuffix.Name = "lblTxtSuffix";
            this.lblTxtSuffix.Location = new System.Drawing.Point(250, 42);
            this.lblTxtSuffix.Size = new System.Drawing.Size(95, 20);
            this.lblTxtSuffix.Text = "Suffix";
            this.Controls.Add(this.lblTxtSuffix);
            this.lblTxtCity.Name = "lblTxtCity";
            this.lblTxtCity.Location = new System.Drawing.Point(730, 42);
            this.lblTxtCity.Size = new System.Drawing.Size(95, 20);
            this.lblTxtCity.Text = "City";
            this.Controls.Add(this.lblTxtCity);
            this.lblDtpChallanDate.Name = "lblDtpChallanDate";
            this.lblDtpChallanDate.Location = new System.Drawing.Point(250, 70);
            this.lblDtpChallanDate.Size = new System.Drawing.Size(95, 20);
            this.lblDtpChallanDate.Text = "Challan Date";
            this.Controls.Add(this.lblDtpChallanDate);
            this.lblDtpLrDate.Name = "lblDtpLrDate";
            this.lblDtpLrDate.Location = new System.Drawing.Point(730, 70);
            this.lblDtpLrDate.Size = new System.Drawing.Size(95, 20);
            this.lblDtpLrDate.Text = "LR Date";
            this.Controls.Add(this.lblDtpLrDate);
            this.lblAlstTrasport.Name = "lblAlstTrasport";
            this.lblAlstTrasport.Location = new System.Drawing.Point(490, 98);
            this.lblAlstTrasport.Size = new System.Drawing.Size(95, 20);
            this.lblAlstTrasport.Text = "Transport";
            this.Controls.Add(this.lblAlstTrasport);
            this.lblAlstDelivery.Name = "lblAlstDelivery";
            this.lblAlstDelivery.Location = new System.Drawing.Point(730, 98);
            this.lblAlstDelivery.Size = new System.Drawing.Size(95, 20);
            this.lblAlstDelivery.Text = "Delivery At";
            this.Controls.Add(this.lblAlstDelivery);
            this.lblTxtRecAmt.Name = "lblTxtRecAmt";
            this.lblTxtRecAmt.Location = new System.Drawing.Point(490, 154);
            this.lblTxtRecAmt.Size = new System.Drawing.Size(95, 20);
            this.lblTxtRecAmt.Text = "Rcvd Amt";
            this.Controls.Add(this.lblTxtRecAmt);
            this.lblTxtid.Name = "lblTxtid";
            this.lblTxtid.Location = new System.Drawing.Point(730, 154);
            this.lblTxtid.Size = new System.Drawing.Size(95, 20);
            this.lblTxtid.Text = "Id";
            this.Controls.Add(this.lblTxtid);
            this.lblCmbGroup.Name = "lblCmbGroup";
            this.lblCmbGroup.Location = new System.Drawing.Point(10, 182);
            this.lblCmbGroup.Size = new System.Drawing.Size(95, 20);
            this.lblCmbGroup.Text = "Group";
            this.Controls.Add(this.lblCmbGroup);
            this.lblTxtLotNo.Name = "lblTxtLotNo";
            this.lblTxtLotNo.Location = new System.Drawing.Point(730, 182);
            this.lblTxtLotNo.Size = new System.Drawing.Size(95, 20);
            this.lblTxtLotNo.Text = "Lot No";
            this.Controls.Add(this.lblTxtLotNo);
            // Labels of no field on this entry (the second remarks, days, discount and design).
            this.label14.Visible = false;
            this.label18.Visible = false;
            this.label22.Visible = false;
            this.label23.Visible = false;
            this.Name = "frmSalesReturnNew";
            this.Text = "Sales Return";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
