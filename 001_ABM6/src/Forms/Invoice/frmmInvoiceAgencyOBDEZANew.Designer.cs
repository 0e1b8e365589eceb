namespace ABM_6.Forms.Invoice
{
    partial class frmmInvoiceAgencyOBDEZANew
    {
        private void InitializeComponent()
        {
            this.txtQty = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.lblrate = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtid = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.alstTrasport = new ObbeNix.ObbeNix();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.dtpEntryDate = new System.Windows.Forms.DateTimePicker();
            this.label17 = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.dtpInvoiceDate = new System.Windows.Forms.DateTimePicker();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtCustRefNo = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbTransport = new System.Windows.Forms.ComboBox();
            this.cmbStation = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.btnTransport = new System.Windows.Forms.Button();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.alstItem = new ObbeNix.ObbeNix();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtprifix = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtfrom = new System.Windows.Forms.TextBox();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.txtCommPer = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.alstCustomer1 = new ObbeNix.ObbeNixGrid();
            this.alstCustParty = new ObbeNix.ObbeNixGrid();
            this.alstSupplier1 = new ObbeNix.ObbeNixGrid();
            this.alstSupplierParty = new ObbeNix.ObbeNixGrid();
            this.txtIssues = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtFold = new System.Windows.Forms.TextBox();
            this.txtCut = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txtMtrs = new System.Windows.Forms.TextBox();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtQty
            // 
            this.txtQty.Location = new System.Drawing.Point(10, 10);
            this.txtQty.Size = new System.Drawing.Size(130, 24);
            this.txtQty.Name = "txtQty";
            this.txtQty.TabIndex = 0;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(150, 10);
            this.label15.Size = new System.Drawing.Size(130, 24);
            this.label15.Name = "label15";
            this.label15.Text = "Rate";
            this.label15.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(290, 10);
            this.label12.Size = new System.Drawing.Size(130, 24);
            this.label12.Name = "label12";
            this.label12.Text = "Rate";
            this.label12.TabIndex = 2;
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(430, 10);
            this.txtRate.Size = new System.Drawing.Size(130, 24);
            this.txtRate.Name = "txtRate";
            this.txtRate.TabIndex = 3;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(570, 10);
            this.pnlFooter.Size = new System.Drawing.Size(130, 24);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(710, 10);
            this.btnCancel.Size = new System.Drawing.Size(130, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.TabIndex = 5;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(850, 10);
            this.btnSave.Size = new System.Drawing.Size(130, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "&Save";
            this.btnSave.TabIndex = 6;
            // 
            // txtItemRemarks
            // 
            this.txtItemRemarks.Location = new System.Drawing.Point(10, 40);
            this.txtItemRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.TabIndex = 7;
            // 
            // cmbGroup
            // 
            this.cmbGroup.Location = new System.Drawing.Point(150, 40);
            this.cmbGroup.Size = new System.Drawing.Size(130, 24);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.TabIndex = 8;
            // 
            // lblrate
            // 
            this.lblrate.Location = new System.Drawing.Point(290, 40);
            this.lblrate.Size = new System.Drawing.Size(130, 24);
            this.lblrate.Name = "lblrate";
            this.lblrate.Text = "Terms :";
            this.lblrate.TabIndex = 9;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(430, 40);
            this.label14.Size = new System.Drawing.Size(130, 24);
            this.label14.Name = "label14";
            this.label14.Text = "Terms :";
            this.label14.TabIndex = 10;
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(570, 40);
            this.txtid.Size = new System.Drawing.Size(130, 24);
            this.txtid.Name = "txtid";
            this.txtid.TabIndex = 11;
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(710, 40);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            this.gbMain.TabIndex = 12;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Location = new System.Drawing.Point(850, 40);
            this.pnlHeader.Size = new System.Drawing.Size(130, 24);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.TabIndex = 13;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(10, 70);
            this.lblHeader.Size = new System.Drawing.Size(130, 24);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "M INVOICE AGENCY OBDEZA";
            this.lblHeader.TabIndex = 14;
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(150, 70);
            this.gbWork.Size = new System.Drawing.Size(130, 24);
            this.gbWork.Name = "gbWork";
            this.gbWork.TabIndex = 15;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 400);
            this.dataGridView1.Size = new System.Drawing.Size(900, 200);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 16;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(290, 70);
            this.groupBox1.Size = new System.Drawing.Size(130, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 17;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(430, 70);
            this.txtRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.TabIndex = 18;
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(570, 70);
            this.alstAgent.Size = new System.Drawing.Size(130, 24);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.TabIndex = 19;
            // 
            // alstTrasport
            // 
            this.alstTrasport.Location = new System.Drawing.Point(710, 70);
            this.alstTrasport.Size = new System.Drawing.Size(130, 24);
            this.alstTrasport.Name = "alstTrasport";
            this.alstTrasport.TabIndex = 20;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(850, 70);
            this.label11.Size = new System.Drawing.Size(130, 24);
            this.label11.Name = "label11";
            this.label11.Text = "Transport:";
            this.label11.TabIndex = 21;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 100);
            this.label9.Size = new System.Drawing.Size(130, 24);
            this.label9.Name = "label9";
            this.label9.Text = "&3 LR No:";
            this.label9.TabIndex = 22;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(150, 100);
            this.label8.Size = new System.Drawing.Size(130, 24);
            this.label8.Name = "label8";
            this.label8.Text = "&3 LR No:";
            this.label8.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(290, 100);
            this.label1.Size = new System.Drawing.Size(130, 24);
            this.label1.Name = "label1";
            this.label1.Text = "&3 LR No:";
            this.label1.TabIndex = 24;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(430, 100);
            this.label3.Size = new System.Drawing.Size(130, 24);
            this.label3.Name = "label3";
            this.label3.Text = "&3 LR No:";
            this.label3.TabIndex = 25;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(570, 100);
            this.txtLrNo.Size = new System.Drawing.Size(130, 24);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.TabIndex = 26;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(710, 100);
            this.label7.Size = new System.Drawing.Size(130, 24);
            this.label7.Name = "label7";
            this.label7.Text = "Date:";
            this.label7.TabIndex = 27;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(850, 100);
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.Name = "label2";
            this.label2.Text = "L.R. No:";
            this.label2.TabIndex = 28;
            // 
            // dtpOrderDate
            // 
            this.dtpOrderDate.Location = new System.Drawing.Point(10, 130);
            this.dtpOrderDate.Size = new System.Drawing.Size(130, 24);
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.TabIndex = 29;
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.Location = new System.Drawing.Point(150, 130);
            this.dtpChallanDate.Size = new System.Drawing.Size(130, 24);
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.TabIndex = 30;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(290, 130);
            this.label6.Size = new System.Drawing.Size(130, 24);
            this.label6.Name = "label6";
            this.label6.Text = "Challan No:";
            this.label6.TabIndex = 31;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(430, 130);
            this.label5.Size = new System.Drawing.Size(130, 24);
            this.label5.Name = "label5";
            this.label5.Text = "Challan No:";
            this.label5.TabIndex = 32;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(570, 130);
            this.label18.Size = new System.Drawing.Size(130, 24);
            this.label18.Name = "label18";
            this.label18.Text = "Challan No:";
            this.label18.TabIndex = 33;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(710, 130);
            this.label4.Size = new System.Drawing.Size(130, 24);
            this.label4.Name = "label4";
            this.label4.Text = "Challan No:";
            this.label4.TabIndex = 34;
            // 
            // txtChallanNo
            // 
            this.txtChallanNo.Location = new System.Drawing.Point(850, 130);
            this.txtChallanNo.Size = new System.Drawing.Size(130, 24);
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.TabIndex = 35;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 160);
            this.label10.Size = new System.Drawing.Size(130, 24);
            this.label10.Name = "label10";
            this.label10.Text = "Date:";
            this.label10.TabIndex = 36;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(150, 160);
            this.label20.Size = new System.Drawing.Size(130, 24);
            this.label20.Name = "label20";
            this.label20.Text = "Date:";
            this.label20.TabIndex = 37;
            // 
            // dtpEntryDate
            // 
            this.dtpEntryDate.Location = new System.Drawing.Point(290, 160);
            this.dtpEntryDate.Size = new System.Drawing.Size(130, 24);
            this.dtpEntryDate.Name = "dtpEntryDate";
            this.dtpEntryDate.TabIndex = 38;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(430, 160);
            this.label17.Size = new System.Drawing.Size(130, 24);
            this.label17.Name = "label17";
            this.label17.Text = "OrderNo:";
            this.label17.TabIndex = 39;
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.Location = new System.Drawing.Point(570, 160);
            this.txtOrderNo.Size = new System.Drawing.Size(130, 24);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.TabIndex = 40;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(710, 160);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.TabIndex = 41;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(850, 160);
            this.label21.Size = new System.Drawing.Size(130, 24);
            this.label21.Name = "label21";
            this.label21.Text = "Date:";
            this.label21.TabIndex = 42;
            // 
            // dtpInvoiceDate
            // 
            this.dtpInvoiceDate.Location = new System.Drawing.Point(10, 190);
            this.dtpInvoiceDate.Size = new System.Drawing.Size(130, 24);
            this.dtpInvoiceDate.Name = "dtpInvoiceDate";
            this.dtpInvoiceDate.TabIndex = 43;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(150, 190);
            this.label22.Size = new System.Drawing.Size(130, 24);
            this.label22.Name = "label22";
            this.label22.Text = "Unit";
            this.label22.TabIndex = 44;
            // 
            // cmbUnit
            // 
            this.cmbUnit.Location = new System.Drawing.Point(290, 190);
            this.cmbUnit.Size = new System.Drawing.Size(130, 24);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.TabIndex = 45;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(430, 190);
            this.label13.Size = new System.Drawing.Size(130, 24);
            this.label13.Name = "label13";
            this.label13.Text = "&4 Voucher No : ";
            this.label13.TabIndex = 46;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(570, 190);
            this.txtInvNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.TabIndex = 47;
            // 
            // txtCustRefNo
            // 
            this.txtCustRefNo.Location = new System.Drawing.Point(710, 190);
            this.txtCustRefNo.Size = new System.Drawing.Size(130, 24);
            this.txtCustRefNo.Name = "txtCustRefNo";
            this.txtCustRefNo.TabIndex = 48;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(850, 190);
            this.label19.Size = new System.Drawing.Size(130, 24);
            this.label19.Name = "label19";
            this.label19.Text = "Invoice No:";
            this.label19.TabIndex = 49;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(10, 220);
            this.label23.Size = new System.Drawing.Size(130, 24);
            this.label23.Name = "label23";
            this.label23.Text = "No. Of Bales :";
            this.label23.TabIndex = 50;
            // 
            // txtNoOfBales
            // 
            this.txtNoOfBales.Location = new System.Drawing.Point(150, 220);
            this.txtNoOfBales.Size = new System.Drawing.Size(130, 24);
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.TabIndex = 51;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(290, 220);
            this.label24.Size = new System.Drawing.Size(130, 24);
            this.label24.Name = "label24";
            this.label24.Text = "Bale No :";
            this.label24.TabIndex = 52;
            // 
            // txtBaleNo
            // 
            this.txtBaleNo.Location = new System.Drawing.Point(430, 220);
            this.txtBaleNo.Size = new System.Drawing.Size(130, 24);
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.TabIndex = 53;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(570, 220);
            this.label25.Size = new System.Drawing.Size(130, 24);
            this.label25.Name = "label25";
            this.label25.Text = "Transport";
            this.label25.TabIndex = 54;
            // 
            // cmbTransport
            // 
            this.cmbTransport.Location = new System.Drawing.Point(710, 220);
            this.cmbTransport.Size = new System.Drawing.Size(130, 24);
            this.cmbTransport.Name = "cmbTransport";
            this.cmbTransport.TabIndex = 55;
            // 
            // cmbStation
            // 
            this.cmbStation.Location = new System.Drawing.Point(850, 220);
            this.cmbStation.Size = new System.Drawing.Size(130, 24);
            this.cmbStation.Name = "cmbStation";
            this.cmbStation.TabIndex = 56;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(10, 250);
            this.label26.Size = new System.Drawing.Size(130, 24);
            this.label26.Name = "label26";
            this.label26.Text = "Transport:";
            this.label26.TabIndex = 57;
            // 
            // btnTransport
            // 
            this.btnTransport.Location = new System.Drawing.Point(150, 250);
            this.btnTransport.Size = new System.Drawing.Size(130, 24);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Text = "&Transport";
            this.btnTransport.TabIndex = 58;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(290, 250);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.TabIndex = 59;
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(430, 250);
            this.alstItem.Size = new System.Drawing.Size(130, 24);
            this.alstItem.Name = "alstItem";
            this.alstItem.TabIndex = 60;
            // 
            // txtP
            // 
            this.txtP.Location = new System.Drawing.Point(570, 250);
            this.txtP.Size = new System.Drawing.Size(130, 24);
            this.txtP.Name = "txtP";
            this.txtP.TabIndex = 61;
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(710, 250);
            this.txtTotal.Size = new System.Drawing.Size(130, 24);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.TabIndex = 62;
            // 
            // txtprifix
            // 
            this.txtprifix.Location = new System.Drawing.Point(850, 250);
            this.txtprifix.Size = new System.Drawing.Size(130, 24);
            this.txtprifix.Name = "txtprifix";
            this.txtprifix.TabIndex = 63;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(10, 280);
            this.label28.Size = new System.Drawing.Size(130, 24);
            this.label28.Name = "label28";
            this.label28.Text = "Delievry At :";
            this.label28.TabIndex = 64;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(150, 280);
            this.label27.Size = new System.Drawing.Size(130, 24);
            this.label27.Name = "label27";
            this.label27.Text = "Delievry At :";
            this.label27.TabIndex = 65;
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(290, 280);
            this.txtDeliveryAt.Size = new System.Drawing.Size(130, 24);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.TabIndex = 66;
            // 
            // txtfrom
            // 
            this.txtfrom.Location = new System.Drawing.Point(430, 280);
            this.txtfrom.Size = new System.Drawing.Size(130, 24);
            this.txtfrom.Name = "txtfrom";
            this.txtfrom.TabIndex = 67;
            // 
            // txtAgentComPer
            // 
            this.txtAgentComPer.Location = new System.Drawing.Point(570, 280);
            this.txtAgentComPer.Size = new System.Drawing.Size(130, 24);
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.TabIndex = 68;
            // 
            // txtCommPer
            // 
            this.txtCommPer.Location = new System.Drawing.Point(710, 280);
            this.txtCommPer.Size = new System.Drawing.Size(130, 24);
            this.txtCommPer.Name = "txtCommPer";
            this.txtCommPer.TabIndex = 69;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(850, 280);
            this.label30.Size = new System.Drawing.Size(130, 24);
            this.label30.Name = "label30";
            this.label30.Text = "IGST Amt:";
            this.label30.TabIndex = 70;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(10, 310);
            this.label29.Size = new System.Drawing.Size(130, 24);
            this.label29.Name = "label29";
            this.label29.Text = "Due Days    (Option Option Option Option)";
            this.label29.TabIndex = 71;
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(150, 310);
            this.label45.Size = new System.Drawing.Size(130, 24);
            this.label45.Name = "label45";
            this.label45.Text = "Due Days    (Option Option Option Option)";
            this.label45.TabIndex = 72;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(290, 310);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.TabIndex = 73;
            // 
            // txtpymtdays
            // 
            this.txtpymtdays.Location = new System.Drawing.Point(430, 310);
            this.txtpymtdays.Size = new System.Drawing.Size(130, 24);
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.TabIndex = 74;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(570, 310);
            this.label31.Size = new System.Drawing.Size(130, 24);
            this.label31.Name = "label31";
            this.label31.TabIndex = 75;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(710, 310);
            this.btnAdd.Size = new System.Drawing.Size(130, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "&Add";
            this.btnAdd.TabIndex = 76;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(850, 310);
            this.label32.Size = new System.Drawing.Size(130, 24);
            this.label32.Name = "label32";
            this.label32.TabIndex = 77;
            // 
            // alstCustomer1
            // 
            this.alstCustomer1.Location = new System.Drawing.Point(10, 340);
            this.alstCustomer1.Size = new System.Drawing.Size(130, 24);
            this.alstCustomer1.Name = "alstCustomer1";
            this.alstCustomer1.TabIndex = 78;
            // 
            // alstCustParty
            // 
            this.alstCustParty.Location = new System.Drawing.Point(150, 340);
            this.alstCustParty.Size = new System.Drawing.Size(130, 24);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.TabIndex = 79;
            // 
            // alstSupplier1
            // 
            this.alstSupplier1.Location = new System.Drawing.Point(290, 340);
            this.alstSupplier1.Size = new System.Drawing.Size(130, 24);
            this.alstSupplier1.Name = "alstSupplier1";
            this.alstSupplier1.TabIndex = 80;
            // 
            // alstSupplierParty
            // 
            this.alstSupplierParty.Location = new System.Drawing.Point(430, 340);
            this.alstSupplierParty.Size = new System.Drawing.Size(130, 24);
            this.alstSupplierParty.Name = "alstSupplierParty";
            this.alstSupplierParty.TabIndex = 81;
            // 
            // txtIssues
            // 
            this.txtIssues.Location = new System.Drawing.Point(570, 340);
            this.txtIssues.Size = new System.Drawing.Size(130, 24);
            this.txtIssues.Name = "txtIssues";
            this.txtIssues.TabIndex = 82;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(710, 340);
            this.label33.Size = new System.Drawing.Size(130, 24);
            this.label33.Name = "label33";
            this.label33.Text = "Date:";
            this.label33.TabIndex = 83;
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.Location = new System.Drawing.Point(850, 340);
            this.dtpLrDate.Size = new System.Drawing.Size(130, 24);
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.TabIndex = 84;
            // 
            // cmbComm
            // 
            this.cmbComm.Location = new System.Drawing.Point(10, 370);
            this.cmbComm.Size = new System.Drawing.Size(130, 24);
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.TabIndex = 85;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(150, 370);
            this.label16.Size = new System.Drawing.Size(130, 24);
            this.label16.Name = "label16";
            this.label16.Text = "Fold";
            this.label16.TabIndex = 86;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(290, 370);
            this.panel1.Size = new System.Drawing.Size(130, 24);
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 87;
            // 
            // txtFold
            // 
            this.txtFold.Location = new System.Drawing.Point(430, 370);
            this.txtFold.Size = new System.Drawing.Size(130, 24);
            this.txtFold.Name = "txtFold";
            this.txtFold.TabIndex = 88;
            // 
            // txtCut
            // 
            this.txtCut.Location = new System.Drawing.Point(570, 370);
            this.txtCut.Size = new System.Drawing.Size(130, 24);
            this.txtCut.Name = "txtCut";
            this.txtCut.TabIndex = 89;
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(710, 370);
            this.label42.Size = new System.Drawing.Size(130, 24);
            this.label42.Name = "label42";
            this.label42.Text = "Mtrs";
            this.label42.TabIndex = 90;
            // 
            // txtMtrs
            // 
            this.txtMtrs.Location = new System.Drawing.Point(850, 370);
            this.txtMtrs.Size = new System.Drawing.Size(130, 24);
            this.txtMtrs.Name = "txtMtrs";
            this.txtMtrs.TabIndex = 91;
            // 
            // txtPcs
            // 
            this.txtPcs.Location = new System.Drawing.Point(10, 400);
            this.txtPcs.Size = new System.Drawing.Size(130, 24);
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.TabIndex = 92;
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(150, 400);
            this.label35.Size = new System.Drawing.Size(130, 24);
            this.label35.Name = "label35";
            this.label35.TabIndex = 93;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(290, 400);
            this.label36.Size = new System.Drawing.Size(130, 24);
            this.label36.Name = "label36";
            this.label36.TabIndex = 94;
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(430, 400);
            this.label34.Size = new System.Drawing.Size(130, 24);
            this.label34.Name = "label34";
            this.label34.TabIndex = 95;
            this.alstCustomer1.ShowList += this.alstCustomer1_ShowList;
            this.alstSupplier1.ShowList += this.alstSupplier1_ShowList;
            this.alstTrasport.ShowList += this.alstTrasport_ShowList;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.btnCancel.Click += this.btnCancel_Click;
            this.btnAdd.Click += this.btnAdd_Click;
            this.txtInvNo.TextChanged += this.txtInvNo_TextChanged;
            this.btnSave.Click += this.btnSave_Click;
            this.dataGridView1.CurrentCellChanged += this.dataGridView1_CurrentCellChanged;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;
            this.dataGridView1.UserDeletingRow += this.dataGridView1_UserDeletingRow;
            this.dataGridView1.UserDeletedRow += this.dataGridView1_UserDeletedRow;
            this.cmbTransport.Click += this.cmbTransport_Click;
            this.cmbTransport.KeyPress += this.cmbTransport_KeyPress;
            this.cmbTransport.Leave += this.cmbTransport_Leave;
            this.cmbTransport.TextChanged += this.cmbTransport_TextChanged;
            this.label25.Click += this.label25_Click;
            this.alstCustomer1.SelIndexChanged += this.alstCustomer1_SelIndexChanged;
            this.alstSupplierParty.SelIndexChanged += this.alstSupplierParty_SelIndexChanged;
            this.txtInvoiceNo.TextChanged += this.txtInvoiceNo_TextChanged;
            this.txtCustRefNo.TextChanged += this.txtCustRefNo_TextChanged;
            this.txtLrNo.TextChanged += this.txtLrNo_TextChanged;
            this.txtBaleNo.TextChanged += this.txtBaleNo_TextChanged;
            this.txtNoOfBales.TextChanged += this.txtNoOfBales_TextChanged;
            this.cmbGroup.KeyPress += this.cmbGroup_KeyPress;
            this.alstItem.Load += this.alstItem_Load;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.alstAgent.Load += this.alstAgent_Load;
            this.txtQty.KeyPress += this.txtQty_KeyPress;
            this.txtRate.KeyPress += this.txtRate_KeyPress;
            this.txtQty.Enter += this.txtQty_Enter;
            this.txtRate.Enter += this.txtRate_Enter;
            this.dtpInvoiceDate.ValueChanged += this.dtpInvoiceDate_ValueChanged;
            this.cmbStation.SelectedIndexChanged += this.cmbStation_SelectedIndexChanged;
            this.txtTransport.TextChanged += this.txtTransport_TextChanged;
            this.gbMain.Enter += this.gbMain_Enter;
            this.txtprifix.TextChanged += this.txtprifix_TextChanged;
            this.label2.Click += this.label2_Click;
            this.label7.Click += this.label7_Click;
            this.dtpLrDate.ValueChanged += this.dtpLrDate_ValueChanged;
            this.txtDeliveryAt.KeyDown += this.txtDeliveryAt_KeyDown;
            this.txtfrom.KeyDown += this.txtfrom_KeyDown;
            this.txtCommPer.KeyPress += this.txtCommPer_KeyPress;
            this.txtAgentComPer.KeyPress += this.txtAgentComPer_KeyPress;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.dataGridView1.EditingControlShowing += this.dataGridView1_EditingControlShowing;
            this.txtpymtdays.KeyPress += this.txtpymtdays_KeyPress;
            this.KeyPress += this.frmmInvoiceAgencyOBDEZANew_KeyPress;
            this.txtInvNo.KeyPress += this.txtInvNo_KeyPress;
            this.dtpEntryDate.ValueChanged += this.dtpEntryDate_ValueChanged;
            this.FormClosed += this.frmmInvoiceAgencyOBDEZANew_FormClosed;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.txtFold.KeyPress += this.txtFold_KeyPress;
            this.txtCut.KeyPress += this.txtCut_KeyPress;
            this.txtPcs.KeyPress += this.txtPcs_KeyPress;
            this.txtMtrs.KeyPress += this.txtMtrs_KeyPress;
            this.txtFold.TextChanged += this.txtFold_TextChanged;
            this.txtCut.TextChanged += this.txtCut_TextChanged;
            this.Load += this.frmmInvoiceAgencyOBDEZANew_Load;
            this.Activated += this.frmmInvoiceAgencyOBDEZANew_Activated;
            // 
            // frmmInvoiceAgencyOBDEZANew
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.txtQty);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtRate);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtItemRemarks);
            this.Controls.Add(this.cmbGroup);
            this.Controls.Add(this.lblrate);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtid);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblHeader);
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.alstAgent);
            this.Controls.Add(this.alstTrasport);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtLrNo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpOrderDate);
            this.Controls.Add(this.dtpChallanDate);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtChallanNo);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.dtpEntryDate);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txtOrderNo);
            this.Controls.Add(this.txtInvoiceNo);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.dtpInvoiceDate);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.cmbUnit);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtInvNo);
            this.Controls.Add(this.txtCustRefNo);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.txtNoOfBales);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.txtBaleNo);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.cmbTransport);
            this.Controls.Add(this.cmbStation);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.btnTransport);
            this.Controls.Add(this.txtTransport);
            this.Controls.Add(this.alstItem);
            this.Controls.Add(this.txtP);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.txtprifix);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.txtDeliveryAt);
            this.Controls.Add(this.txtfrom);
            this.Controls.Add(this.txtAgentComPer);
            this.Controls.Add(this.txtCommPer);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.chkPrintPreview);
            this.Controls.Add(this.txtpymtdays);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.alstCustomer1);
            this.Controls.Add(this.alstCustParty);
            this.Controls.Add(this.alstSupplier1);
            this.Controls.Add(this.alstSupplierParty);
            this.Controls.Add(this.txtIssues);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.dtpLrDate);
            this.Controls.Add(this.cmbComm);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtFold);
            this.Controls.Add(this.txtCut);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.txtMtrs);
            this.Controls.Add(this.txtPcs);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.label34);
            this.KeyPreview = true;
            this.Name = "frmmInvoiceAgencyOBDEZANew";
            this.Text = "M Invoice Agency OBDEZA";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
