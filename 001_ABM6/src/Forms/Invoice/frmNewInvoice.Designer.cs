namespace ABM_6.Forms.Invoice
{
    partial class frmNewInvoice
    {
        private void InitializeComponent()
        {
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtid = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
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
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.btnDeliveryAt = new System.Windows.Forms.Button();
            this.btnTransport = new System.Windows.Forms.Button();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtTrnasBaleNo = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtCut = new System.Windows.Forms.TextBox();
            this.txtDesign = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblDesign = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtCustClosing = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbratelist = new System.Windows.Forms.ComboBox();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.alstcustomerNew = new ObbeNix.ObbeNixGrid();
            this.amisysItemListGrid1 = new ObbeNix.WeldanoItemListGrid();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.alstHaste = new ObbeNix.ObbeNixGrid();
            this.alstAgent = new ObbeNix.ObbeNixGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbSales
            // 
            this.cmbSales.Location = new System.Drawing.Point(660, 40);
            this.cmbSales.Size = new System.Drawing.Size(310, 21);
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(885, 634);
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(790, 634);
            this.btnSave.Size = new System.Drawing.Size(85, 30);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "&Save";
            this.btnSave.TabIndex = 2;
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(0, 0);
            this.txtid.Size = new System.Drawing.Size(1, 1);
            this.txtid.Name = "txtid";
            this.txtid.TabIndex = 3;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Size = new System.Drawing.Size(980, 2);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.TabIndex = 4;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(10, 6);
            this.lblHeader.Size = new System.Drawing.Size(400, 24);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "NEW INVOICE";
            this.lblHeader.TabIndex = 5;
            // 
            // txtTranRemarks
            // 
            this.txtTranRemarks.Location = new System.Drawing.Point(660, 264);
            this.txtTranRemarks.Size = new System.Drawing.Size(310, 21);
            this.txtTranRemarks.Name = "txtTranRemarks";
            this.txtTranRemarks.TabIndex = 6;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(10, 99);
            this.label17.Size = new System.Drawing.Size(95, 20);
            this.label17.Name = "label17";
            this.label17.Text = "&5 City :";
            this.label17.TabIndex = 7;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(105, 96);
            this.txtCity.Size = new System.Drawing.Size(189, 21);
            this.txtCity.Name = "txtCity";
            this.txtCity.TabIndex = 8;
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(0, 0);
            this.gbWork.Size = new System.Drawing.Size(1, 1);
            this.gbWork.Name = "gbWork";
            this.gbWork.TabIndex = 9;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Size = new System.Drawing.Size(1, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 10;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 346);
            this.dataGridView1.Size = new System.Drawing.Size(960, 280);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 11;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(105, 264);
            this.txtRemarks.Size = new System.Drawing.Size(395, 21);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.TabIndex = 12;
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.Location = new System.Drawing.Point(390, 124);
            this.dtpChallanDate.Size = new System.Drawing.Size(140, 21);
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.TabIndex = 13;
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.Location = new System.Drawing.Point(390, 152);
            this.dtpLrDate.Size = new System.Drawing.Size(140, 21);
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.TabIndex = 14;
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(390, 40);
            this.dtpDate.Size = new System.Drawing.Size(140, 21);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.TabIndex = 15;
            // 
            // txtChallanNo
            // 
            this.txtChallanNo.Location = new System.Drawing.Point(105, 124);
            this.txtChallanNo.Size = new System.Drawing.Size(189, 21);
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.TabIndex = 16;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(105, 152);
            this.txtLrNo.Size = new System.Drawing.Size(189, 21);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.TabIndex = 17;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(138, 40);
            this.txtInvNo.Size = new System.Drawing.Size(45, 21);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.TabIndex = 18;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(219, 40);
            this.txtInvoiceNo.Size = new System.Drawing.Size(75, 21);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.TabIndex = 19;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(186, 40);
            this.txtSuffix.Size = new System.Drawing.Size(30, 21);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.TabIndex = 20;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(105, 40);
            this.txtPrefix.Size = new System.Drawing.Size(30, 21);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.TabIndex = 21;
            // 
            // alstTrasport
            // 
            this.alstTrasport.Location = new System.Drawing.Point(0, 0);
            this.alstTrasport.Size = new System.Drawing.Size(1, 1);
            this.alstTrasport.Name = "alstTrasport";
            this.alstTrasport.TabIndex = 22;
            // 
            // alstDelivery
            // 
            this.alstDelivery.Location = new System.Drawing.Point(0, 0);
            this.alstDelivery.Size = new System.Drawing.Size(1, 1);
            this.alstDelivery.Name = "alstDelivery";
            this.alstDelivery.TabIndex = 23;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(10, 639);
            this.label11.Size = new System.Drawing.Size(110, 20);
            this.label11.Name = "label11";
            this.label11.Text = "Total Pcs / Amt:";
            this.label11.TabIndex = 24;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(560, 267);
            this.label10.Size = new System.Drawing.Size(100, 20);
            this.label10.Name = "label10";
            this.label10.Text = "Remarks 2:";
            this.label10.TabIndex = 25;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 267);
            this.label9.Size = new System.Drawing.Size(95, 20);
            this.label9.Name = "label9";
            this.label9.Text = "Remarks:";
            this.label9.TabIndex = 26;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(560, 127);
            this.label8.Size = new System.Drawing.Size(100, 20);
            this.label8.Name = "label8";
            this.label8.Text = "&Agent:";
            this.label8.TabIndex = 27;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(725, 296);
            this.label7.Size = new System.Drawing.Size(110, 16);
            this.label7.Name = "label7";
            this.label7.Text = "Remarks";
            this.label7.TabIndex = 28;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(300, 127);
            this.label6.Size = new System.Drawing.Size(88, 20);
            this.label6.Name = "label6";
            this.label6.Text = "Challan Date:";
            this.label6.TabIndex = 29;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(300, 43);
            this.label5.Size = new System.Drawing.Size(88, 20);
            this.label5.Name = "label5";
            this.label5.Text = "Date:";
            this.label5.TabIndex = 30;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 43);
            this.label4.Size = new System.Drawing.Size(95, 20);
            this.label4.Name = "label4";
            this.label4.Text = "Entry No :";
            this.label4.TabIndex = 31;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 127);
            this.label3.Size = new System.Drawing.Size(95, 20);
            this.label3.Name = "label3";
            this.label3.Text = "Challan No:";
            this.label3.TabIndex = 32;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 155);
            this.label2.Size = new System.Drawing.Size(95, 20);
            this.label2.Name = "label2";
            this.label2.Text = "&LR No:";
            this.label2.TabIndex = 33;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 71);
            this.label1.Size = new System.Drawing.Size(95, 20);
            this.label1.Name = "label1";
            this.label1.Text = "Customer Name:";
            this.label1.TabIndex = 34;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 674);
            this.pnlFooter.Size = new System.Drawing.Size(980, 2);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.TabIndex = 35;
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Size = new System.Drawing.Size(1, 1);
            this.gbMain.Name = "gbMain";
            this.gbMain.TabIndex = 36;
            // 
            // txtNoOfBales
            // 
            this.txtNoOfBales.Location = new System.Drawing.Point(390, 208);
            this.txtNoOfBales.Size = new System.Drawing.Size(60, 21);
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.TabIndex = 37;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(10, 211);
            this.label19.Size = new System.Drawing.Size(95, 20);
            this.label19.Name = "label19";
            this.label19.Text = "Bale No :";
            this.label19.TabIndex = 38;
            // 
            // txtBaleNo
            // 
            this.txtBaleNo.Location = new System.Drawing.Point(105, 208);
            this.txtBaleNo.Size = new System.Drawing.Size(189, 21);
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.TabIndex = 39;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(10, 183);
            this.label18.Size = new System.Drawing.Size(95, 20);
            this.label18.Name = "label18";
            this.label18.Text = "Order No:";
            this.label18.TabIndex = 40;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(545, 183);
            this.label21.Size = new System.Drawing.Size(115, 20);
            this.label21.Name = "label21";
            this.label21.Text = "Hast.Nos (Fab/Emb)";
            this.label21.TabIndex = 41;
            // 
            // btnDeliveryAt
            // 
            this.btnDeliveryAt.Location = new System.Drawing.Point(560, 234);
            this.btnDeliveryAt.Size = new System.Drawing.Size(95, 24);
            this.btnDeliveryAt.Name = "btnDeliveryAt";
            this.btnDeliveryAt.Text = "Delivery At";
            this.btnDeliveryAt.TabIndex = 42;
            // 
            // btnTransport
            // 
            this.btnTransport.Location = new System.Drawing.Point(10, 234);
            this.btnTransport.Size = new System.Drawing.Size(90, 24);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Text = "&Transport";
            this.btnTransport.TabIndex = 43;
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(660, 236);
            this.txtDeliveryAt.Size = new System.Drawing.Size(310, 21);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.TabIndex = 44;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(105, 236);
            this.txtTransport.Size = new System.Drawing.Size(395, 21);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.TabIndex = 45;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(680, 636);
            this.chkPrintPreview.Size = new System.Drawing.Size(100, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.TabIndex = 46;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(300, 211);
            this.label23.Size = new System.Drawing.Size(88, 20);
            this.label23.Name = "label23";
            this.label23.Text = "No of Bales:";
            this.label23.TabIndex = 47;
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(195, 636);
            this.txtTotal.Size = new System.Drawing.Size(100, 21);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.TabIndex = 48;
            // 
            // txtP
            // 
            this.txtP.Location = new System.Drawing.Point(120, 636);
            this.txtP.Size = new System.Drawing.Size(70, 21);
            this.txtP.Name = "txtP";
            this.txtP.TabIndex = 49;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(300, 99);
            this.label24.Size = new System.Drawing.Size(88, 20);
            this.label24.Name = "label24";
            this.label24.Text = "Cash/Credit:";
            this.label24.TabIndex = 50;
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Location = new System.Drawing.Point(390, 96);
            this.cmbCashCredit.Size = new System.Drawing.Size(110, 21);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.TabIndex = 51;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Size = new System.Drawing.Size(1, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 52;
            // 
            // txtTrnasBaleNo
            // 
            this.txtTrnasBaleNo.Location = new System.Drawing.Point(840, 314);
            this.txtTrnasBaleNo.Size = new System.Drawing.Size(60, 21);
            this.txtTrnasBaleNo.Name = "txtTrnasBaleNo";
            this.txtTrnasBaleNo.TabIndex = 53;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(10, 296);
            this.label36.Size = new System.Drawing.Size(110, 16);
            this.label36.Name = "label36";
            this.label36.Text = "Group";
            this.label36.TabIndex = 54;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(520, 296);
            this.label25.Size = new System.Drawing.Size(60, 16);
            this.label25.Name = "label25";
            this.label25.Text = "Mtrs";
            this.label25.TabIndex = 55;
            // 
            // txtCut
            // 
            this.txtCut.Location = new System.Drawing.Point(520, 314);
            this.txtCut.Size = new System.Drawing.Size(60, 21);
            this.txtCut.Name = "txtCut";
            this.txtCut.TabIndex = 56;
            // 
            // txtDesign
            // 
            this.txtDesign.Location = new System.Drawing.Point(360, 314);
            this.txtDesign.Size = new System.Drawing.Size(90, 21);
            this.txtDesign.Name = "txtDesign";
            this.txtDesign.TabIndex = 57;
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(650, 314);
            this.txtRate.Size = new System.Drawing.Size(70, 21);
            this.txtRate.Name = "txtRate";
            this.txtRate.TabIndex = 58;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(455, 296);
            this.label16.Size = new System.Drawing.Size(60, 16);
            this.label16.Name = "label16";
            this.label16.Text = "Pcs";
            this.label16.TabIndex = 59;
            // 
            // txtPcs
            // 
            this.txtPcs.Location = new System.Drawing.Point(455, 314);
            this.txtPcs.Size = new System.Drawing.Size(60, 21);
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.TabIndex = 60;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(585, 296);
            this.label15.Size = new System.Drawing.Size(60, 16);
            this.label15.Name = "label15";
            this.label15.Text = "Pcs/Mtrs";
            this.label15.TabIndex = 61;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(125, 296);
            this.label22.Size = new System.Drawing.Size(230, 16);
            this.label22.Name = "label22";
            this.label22.Text = "Item Name";
            this.label22.TabIndex = 62;
            // 
            // lblDesign
            // 
            this.lblDesign.Location = new System.Drawing.Point(360, 296);
            this.lblDesign.Size = new System.Drawing.Size(90, 16);
            this.lblDesign.Name = "lblDesign";
            this.lblDesign.Text = "Design No";
            this.lblDesign.TabIndex = 63;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(650, 296);
            this.label12.Size = new System.Drawing.Size(70, 16);
            this.label12.Name = "label12";
            this.label12.Text = "Rate";
            this.label12.TabIndex = 64;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(905, 312);
            this.btnAdd.Size = new System.Drawing.Size(65, 26);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "&Add";
            this.btnAdd.TabIndex = 65;
            // 
            // txtItemRemarks
            // 
            this.txtItemRemarks.Location = new System.Drawing.Point(725, 314);
            this.txtItemRemarks.Size = new System.Drawing.Size(110, 21);
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.TabIndex = 66;
            // 
            // cmbGroup
            // 
            this.cmbGroup.Location = new System.Drawing.Point(10, 314);
            this.cmbGroup.Size = new System.Drawing.Size(110, 21);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.TabIndex = 67;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(840, 296);
            this.label14.Size = new System.Drawing.Size(60, 16);
            this.label14.Name = "label14";
            this.label14.Text = "Bale No";
            this.label14.TabIndex = 68;
            // 
            // txtpymtdays
            // 
            this.txtpymtdays.Location = new System.Drawing.Point(660, 208);
            this.txtpymtdays.Size = new System.Drawing.Size(60, 21);
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.TabIndex = 69;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(560, 211);
            this.label13.Size = new System.Drawing.Size(100, 20);
            this.label13.Name = "label13";
            this.label13.Text = "PymtDays:";
            this.label13.TabIndex = 70;
            // 
            // txtCustClosing
            // 
            this.txtCustClosing.Location = new System.Drawing.Point(660, 68);
            this.txtCustClosing.Size = new System.Drawing.Size(150, 21);
            this.txtCustClosing.Name = "txtCustClosing";
            this.txtCustClosing.TabIndex = 71;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(560, 99);
            this.label20.Size = new System.Drawing.Size(100, 20);
            this.label20.Name = "label20";
            this.label20.Text = "Ratelist:";
            this.label20.TabIndex = 72;
            // 
            // cmbratelist
            // 
            this.cmbratelist.Location = new System.Drawing.Point(660, 96);
            this.cmbratelist.Size = new System.Drawing.Size(310, 21);
            this.cmbratelist.Name = "cmbratelist";
            this.cmbratelist.TabIndex = 73;
            // 
            // cmbPCSMtrs
            // 
            this.cmbPCSMtrs.Location = new System.Drawing.Point(585, 314);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(60, 21);
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.TabIndex = 74;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(560, 43);
            this.label26.Size = new System.Drawing.Size(100, 20);
            this.label26.Name = "label26";
            this.label26.Text = "Sales A/c:";
            this.label26.TabIndex = 75;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(560, 71);
            this.label27.Size = new System.Drawing.Size(100, 20);
            this.label27.Name = "label27";
            this.label27.Text = "Closing Bal:";
            this.label27.TabIndex = 76;
            // 
            // alstcustomerNew
            // 
            this.alstcustomerNew.Location = new System.Drawing.Point(105, 66);
            this.alstcustomerNew.Size = new System.Drawing.Size(395, 24);
            this.alstcustomerNew.Name = "alstcustomerNew";
            this.alstcustomerNew.TabIndex = 77;
            // 
            // amisysItemListGrid1
            // 
            this.amisysItemListGrid1.Location = new System.Drawing.Point(0, 0);
            this.amisysItemListGrid1.Size = new System.Drawing.Size(1, 1);
            this.amisysItemListGrid1.Name = "amisysItemListGrid1";
            this.amisysItemListGrid1.TabIndex = 78;
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(125, 312);
            this.alstItem.Size = new System.Drawing.Size(230, 24);
            this.alstItem.Name = "alstItem";
            this.alstItem.TabIndex = 79;
            // 
            // lblRcvd
            // 
            this.lblRcvd.Location = new System.Drawing.Point(310, 639);
            this.lblRcvd.Size = new System.Drawing.Size(70, 20);
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Text = "Rcvd Amt";
            this.lblRcvd.TabIndex = 80;
            // 
            // txtRcvdAmt
            // 
            this.txtRcvdAmt.Location = new System.Drawing.Point(380, 636);
            this.txtRcvdAmt.Size = new System.Drawing.Size(100, 21);
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.TabIndex = 81;
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(560, 155);
            this.label43.Size = new System.Drawing.Size(100, 20);
            this.label43.Name = "label43";
            this.label43.Text = "Agent Comm %:";
            this.label43.TabIndex = 82;
            // 
            // txtAgentComPer
            // 
            this.txtAgentComPer.Location = new System.Drawing.Point(660, 152);
            this.txtAgentComPer.Size = new System.Drawing.Size(60, 21);
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.TabIndex = 83;
            // 
            // dtpOrderDate
            // 
            this.dtpOrderDate.Location = new System.Drawing.Point(390, 180);
            this.dtpOrderDate.Size = new System.Drawing.Size(140, 21);
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.TabIndex = 84;
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.Location = new System.Drawing.Point(105, 180);
            this.txtOrderNo.Size = new System.Drawing.Size(189, 21);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.TabIndex = 85;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(730, 155);
            this.label28.Size = new System.Drawing.Size(65, 20);
            this.label28.Name = "label28";
            this.label28.Text = "Comm On:";
            this.label28.TabIndex = 86;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(300, 155);
            this.label29.Size = new System.Drawing.Size(88, 20);
            this.label29.Name = "label29";
            this.label29.Text = "LR Date:";
            this.label29.TabIndex = 87;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(300, 183);
            this.label30.Size = new System.Drawing.Size(88, 20);
            this.label30.Name = "label30";
            this.label30.Text = "Order Date:";
            this.label30.TabIndex = 88;
            // 
            // cmbComm
            // 
            this.cmbComm.Location = new System.Drawing.Point(800, 152);
            this.cmbComm.Size = new System.Drawing.Size(100, 21);
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.TabIndex = 89;
            // 
            // alstHaste
            // 
            this.alstHaste.Location = new System.Drawing.Point(660, 178);
            this.alstHaste.Size = new System.Drawing.Size(310, 24);
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.TabIndex = 90;
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(660, 122);
            this.alstAgent.Size = new System.Drawing.Size(310, 24);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.TabIndex = 91;
            this.Load += this.frmNewInvoice_Load;
            this.alstcustomerNew.ShowList += this.alstcustomerNew_ShowList;
            this.alstcustomerNew.ShowList += this.obbeNixGrid1_ShowList;
            this.alstcustomerNew.SelIndexChanged += this.alstcustomerNew_SelIndexChanged;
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
            this.Activated += this.frmNewInvoice_Activated;
            this.alstcustomerNew.Load += this.alstcustomerNew_Load;
            this.alstAgent.Load += this.alstAgent_Load;
            this.gbWork.Enter += this.gbWork_Enter;
            this.btnTransport.Click += this.btnTransport_Click;
            this.btnDeliveryAt.Click += this.btnDeliveryAt_Click;
            this.dataGridView1.CellContentClick += this.dataGridView1_CellContentClick;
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
            this.alstHaste.ShowList += this.alstHaste_ShowList;
            this.KeyDown += this.frmNewInvoice_KeyDown;
            this.txtDesign.KeyDown += this.txtDesign_KeyDown;
            this.groupBox2.Enter += this.groupBox2_Enter;
            this.cmbSales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            this.txtDeliveryAt.KeyDown += this.txtDeliveryAt_KeyDown;
            this.label23.Click += this.label23_Click;
            this.alstHaste.Load += this.alstHaste_Load;
            this.txtTranRemarks.KeyDown += this.txtTranRemarks_KeyDown;
            this.txtRemarks.KeyDown += this.txtRemarks_KeyDown;
            this.txtCut.TextChanged += this.txtCut_TextChanged;
            this.txtItemRemarks.TextChanged += this.txtItemRemarks_TextChanged;
            this.txtItemRemarks.Leave += this.txtItemRemarks_Leave;
            this.txtpymtdays.KeyPress += this.txtpymtdays_KeyPress;
            this.txtTransport.KeyPress += this.txtTransport_KeyPress;
            this.txtTransport.KeyUp += this.txtTransport_KeyUp;
            this.txtTransport.TextChanged += this.txtTransport_TextChanged;
            this.txtInvNo.KeyPress += this.txtInvNo_KeyPress;
            this.txtPcs.TextChanged += this.txtPcs_TextChanged_1;
            this.dataGridView1.KeyPress += this.dataGridView1_KeyPress;
            this.dataGridView1.EditingControlShowing += this.dataGridView1_EditingControlShowing;
            this.cmbSales.KeyPress += this.cmbSales_KeyPress;
            this.cmbSales.Click += this.cmbSales_Click;
            this.cmbSales.Leave += this.cmbSales_Leave;
            this.cmbSales.KeyDown += this.cmbSales_KeyDown;
            this.alstcustomerNew.SizeChanged += this.alstcustomerNew_SizeChanged;
            this.txtpymtdays.TextChanged += this.txtpymtdays_TextChanged;
            this.txtAgentComPer.KeyPress += this.txtAgentComPer_KeyPress;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.dtpChallanDate.ValueChanged += this.dtpChallanDate_ValueChanged;
            this.dtpDate.ValueChanged += this.dtpDate_ValueChanged;
            this.txtCut.KeyPress += this.txtCut_KeyPress;
            this.FormClosed += this.frmNewInvoice_FormClosed;
            this.alstcustomerNew.Enter += this.alstcustomerNew_Enter;
            this.alstAgent.Enter += this.alstAgent_Enter;
            this.alstItem.Enter += this.alstItem_Enter;
            this.alstHaste.Enter += this.alstHaste_Enter;
            this.cmbSales.Enter += this.cmbSales_Enter;
            // 
            // frmNewInvoice
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.cmbSales);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtid);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblHeader);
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
            this.Controls.Add(this.txtNoOfBales);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.txtBaleNo);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.btnDeliveryAt);
            this.Controls.Add(this.btnTransport);
            this.Controls.Add(this.txtDeliveryAt);
            this.Controls.Add(this.txtTransport);
            this.Controls.Add(this.chkPrintPreview);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.txtP);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.cmbCashCredit);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtTrnasBaleNo);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.txtCut);
            this.Controls.Add(this.txtDesign);
            this.Controls.Add(this.txtRate);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtPcs);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.lblDesign);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtItemRemarks);
            this.Controls.Add(this.cmbGroup);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtpymtdays);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtCustClosing);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.cmbratelist);
            this.Controls.Add(this.cmbPCSMtrs);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.alstcustomerNew);
            this.Controls.Add(this.amisysItemListGrid1);
            this.Controls.Add(this.alstItem);
            this.Controls.Add(this.lblRcvd);
            this.Controls.Add(this.txtRcvdAmt);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.txtAgentComPer);
            this.Controls.Add(this.dtpOrderDate);
            this.Controls.Add(this.txtOrderNo);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.cmbComm);
            this.Controls.Add(this.alstHaste);
            this.Controls.Add(this.alstAgent);
            this.KeyPreview = true;
            this.Name = "frmNewInvoice";
            this.Text = "New Invoice";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
