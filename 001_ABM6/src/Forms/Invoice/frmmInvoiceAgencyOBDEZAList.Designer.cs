namespace ABM_6.Forms.Invoice
{
    partial class frmmInvoiceAgencyOBDEZAList
    {
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.alstCustParty = new ObbeNix.ObbeNixGrid();
            this.alstSupplier1 = new ObbeNix.ObbeNixGrid();
            this.alstSupplierParty = new ObbeNix.ObbeNixGrid();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnFilter = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.lblAgent = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbStation = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtCustRefNo = new System.Windows.Forms.TextBox();
            this.btnInvoiceList = new System.Windows.Forms.Button();
            this.btnInvoiceagencyList = new System.Windows.Forms.Button();
            this.cmbDate = new System.Windows.Forms.ComboBox();
            this.btnDueList = new System.Windows.Forms.Button();
            this.btnSuppDueList = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.rbtnWithAdd = new System.Windows.Forms.RadioButton();
            this.rbtnWithoutAdd = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblcustomer = new System.Windows.Forms.Label();
            this.lblPartyCust = new System.Windows.Forms.Label();
            this.lblSupParty = new System.Windows.Forms.Label();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.label19 = new System.Windows.Forms.Label();
            this.txtPaymentDays = new System.Windows.Forms.TextBox();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.btnUpdateComm = new System.Windows.Forms.Button();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.txtSuppCity = new System.Windows.Forms.TextBox();
            this.btnSMSSeviceNew = new System.Windows.Forms.Button();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CmbPaidType = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(10, 10);
            this.btnCancel.Size = new System.Drawing.Size(130, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.TabIndex = 0;
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(150, 10);
            this.gbWork.Size = new System.Drawing.Size(130, 24);
            this.gbWork.Name = "gbWork";
            this.gbWork.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 400);
            this.dataGridView1.Size = new System.Drawing.Size(900, 200);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 2;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(290, 10);
            this.btnEdit.Size = new System.Drawing.Size(130, 24);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Text = "&Edit";
            this.btnEdit.TabIndex = 3;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(430, 10);
            this.btnPrint.Size = new System.Drawing.Size(130, 24);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Text = "&Print";
            this.btnPrint.TabIndex = 4;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(570, 10);
            this.btnDelete.Size = new System.Drawing.Size(130, 24);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "&Delete";
            this.btnDelete.TabIndex = 5;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(710, 10);
            this.pnlFooter.Size = new System.Drawing.Size(130, 24);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.TabIndex = 6;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(850, 10);
            this.lblHeader.Size = new System.Drawing.Size(130, 24);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "M INVOICE AGENCY OBDEZA";
            this.lblHeader.TabIndex = 7;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Location = new System.Drawing.Point(10, 40);
            this.pnlHeader.Size = new System.Drawing.Size(130, 24);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(150, 40);
            this.label6.Size = new System.Drawing.Size(130, 24);
            this.label6.Name = "label6";
            this.label6.Text = "Filter";
            this.label6.TabIndex = 9;
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(290, 40);
            this.txtFilter.Size = new System.Drawing.Size(130, 24);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.TabIndex = 10;
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(430, 40);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            this.gbMain.TabIndex = 11;
            // 
            // cmbFilter
            // 
            this.cmbFilter.Location = new System.Drawing.Point(570, 40);
            this.cmbFilter.Size = new System.Drawing.Size(130, 24);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(710, 40);
            this.label7.Size = new System.Drawing.Size(130, 24);
            this.label7.Name = "label7";
            this.label7.Text = "Search By:";
            this.label7.TabIndex = 13;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(850, 40);
            this.btnFilter.Size = new System.Drawing.Size(130, 24);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Text = "&Filter";
            this.btnFilter.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 70);
            this.label1.Size = new System.Drawing.Size(130, 24);
            this.label1.Name = "label1";
            this.label1.Text = "&Station :";
            this.label1.TabIndex = 15;
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(150, 70);
            this.btnView.Size = new System.Drawing.Size(130, 24);
            this.btnView.Name = "btnView";
            this.btnView.Text = "&View";
            this.btnView.TabIndex = 16;
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(290, 70);
            this.alstAgent.Size = new System.Drawing.Size(130, 24);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.TabIndex = 17;
            // 
            // lblAgent
            // 
            this.lblAgent.Location = new System.Drawing.Point(430, 70);
            this.lblAgent.Size = new System.Drawing.Size(130, 24);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Text = "&Station :";
            this.lblAgent.TabIndex = 18;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(570, 70);
            this.label10.Size = new System.Drawing.Size(130, 24);
            this.label10.Name = "label10";
            this.label10.Text = "&Station :";
            this.label10.TabIndex = 19;
            // 
            // cmbStation
            // 
            this.cmbStation.Location = new System.Drawing.Point(710, 70);
            this.cmbStation.Size = new System.Drawing.Size(130, 24);
            this.cmbStation.Name = "cmbStation";
            this.cmbStation.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(850, 70);
            this.label3.Size = new System.Drawing.Size(130, 24);
            this.label3.Name = "label3";
            this.label3.Text = "Entry No:";
            this.label3.TabIndex = 21;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(10, 100);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.TabIndex = 22;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(150, 100);
            this.label8.Size = new System.Drawing.Size(130, 24);
            this.label8.Name = "label8";
            this.label8.Text = "&7 Amt From :";
            this.label8.TabIndex = 23;
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(290, 100);
            this.txtAmountFrom.Size = new System.Drawing.Size(130, 24);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.TabIndex = 24;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(430, 100);
            this.label4.Size = new System.Drawing.Size(130, 24);
            this.label4.Name = "label4";
            this.label4.Text = "&3 LR No:";
            this.label4.TabIndex = 25;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(570, 100);
            this.txtLrNo.Size = new System.Drawing.Size(130, 24);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.TabIndex = 26;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(710, 100);
            this.label9.Size = new System.Drawing.Size(130, 24);
            this.label9.Name = "label9";
            this.label9.Text = "To :";
            this.label9.TabIndex = 27;
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(850, 100);
            this.txtAmountTo.Size = new System.Drawing.Size(130, 24);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.TabIndex = 28;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(10, 130);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.TabIndex = 29;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(150, 130);
            this.label11.Size = new System.Drawing.Size(130, 24);
            this.label11.Name = "label11";
            this.label11.Text = "Invoice No:";
            this.label11.TabIndex = 30;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(290, 130);
            this.label12.Size = new System.Drawing.Size(130, 24);
            this.label12.Name = "label12";
            this.label12.Text = "Invoice No:";
            this.label12.TabIndex = 31;
            // 
            // txtCustRefNo
            // 
            this.txtCustRefNo.Location = new System.Drawing.Point(430, 130);
            this.txtCustRefNo.Size = new System.Drawing.Size(130, 24);
            this.txtCustRefNo.Name = "txtCustRefNo";
            this.txtCustRefNo.TabIndex = 32;
            // 
            // btnInvoiceList
            // 
            this.btnInvoiceList.Location = new System.Drawing.Point(570, 130);
            this.btnInvoiceList.Size = new System.Drawing.Size(130, 24);
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Text = "&InvoiceList";
            this.btnInvoiceList.TabIndex = 33;
            // 
            // btnInvoiceagencyList
            // 
            this.btnInvoiceagencyList.Location = new System.Drawing.Point(710, 130);
            this.btnInvoiceagencyList.Size = new System.Drawing.Size(130, 24);
            this.btnInvoiceagencyList.Name = "btnInvoiceagencyList";
            this.btnInvoiceagencyList.Text = "&PrintList";
            this.btnInvoiceagencyList.TabIndex = 34;
            // 
            // cmbDate
            // 
            this.cmbDate.Location = new System.Drawing.Point(850, 130);
            this.cmbDate.Size = new System.Drawing.Size(130, 24);
            this.cmbDate.Name = "cmbDate";
            this.cmbDate.TabIndex = 35;
            // 
            // btnDueList
            // 
            this.btnDueList.Location = new System.Drawing.Point(10, 160);
            this.btnDueList.Size = new System.Drawing.Size(130, 24);
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Text = "&Cust Due List";
            this.btnDueList.TabIndex = 36;
            // 
            // btnSuppDueList
            // 
            this.btnSuppDueList.Location = new System.Drawing.Point(150, 160);
            this.btnSuppDueList.Size = new System.Drawing.Size(130, 24);
            this.btnSuppDueList.Name = "btnSuppDueList";
            this.btnSuppDueList.Text = "&SuppDueList";
            this.btnSuppDueList.TabIndex = 37;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(290, 160);
            this.label14.Size = new System.Drawing.Size(130, 24);
            this.label14.Name = "label14";
            this.label14.Text = "&5 City :";
            this.label14.TabIndex = 38;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(430, 160);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            this.txtCity.TabIndex = 39;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.Location = new System.Drawing.Point(570, 160);
            this.chkSelectAll.Size = new System.Drawing.Size(130, 24);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.TabIndex = 40;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.Location = new System.Drawing.Point(710, 160);
            this.cmbPrintList.Size = new System.Drawing.Size(130, 24);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.TabIndex = 41;
            // 
            // rbtnWithAdd
            // 
            this.rbtnWithAdd.Location = new System.Drawing.Point(850, 160);
            this.rbtnWithAdd.Size = new System.Drawing.Size(130, 24);
            this.rbtnWithAdd.Name = "rbtnWithAdd";
            this.rbtnWithAdd.Text = "With &Address";
            this.rbtnWithAdd.TabIndex = 42;
            // 
            // rbtnWithoutAdd
            // 
            this.rbtnWithoutAdd.Location = new System.Drawing.Point(10, 190);
            this.rbtnWithoutAdd.Size = new System.Drawing.Size(130, 24);
            this.rbtnWithoutAdd.Name = "rbtnWithoutAdd";
            this.rbtnWithoutAdd.Text = "&WithOut Address";
            this.rbtnWithoutAdd.TabIndex = 43;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(150, 190);
            this.label5.Size = new System.Drawing.Size(130, 24);
            this.label5.Name = "label5";
            this.label5.Text = " Supplier Type";
            this.label5.TabIndex = 44;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(290, 190);
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.Name = "label2";
            this.label2.Text = "Account Type";
            this.label2.TabIndex = 45;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(430, 190);
            this.label15.Size = new System.Drawing.Size(130, 24);
            this.label15.Name = "label15";
            this.label15.Text = "&0";
            this.label15.TabIndex = 46;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(570, 190);
            this.label16.Size = new System.Drawing.Size(130, 24);
            this.label16.Name = "label16";
            this.label16.Text = "&6 Bill";
            this.label16.TabIndex = 47;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(710, 190);
            this.label18.Size = new System.Drawing.Size(130, 24);
            this.label18.Name = "label18";
            this.label18.Text = "&1CustM";
            this.label18.TabIndex = 48;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(850, 190);
            this.label17.Size = new System.Drawing.Size(130, 24);
            this.label17.Name = "label17";
            this.label17.Text = "&5SupM";
            this.label17.TabIndex = 49;
            // 
            // lblcustomer
            // 
            this.lblcustomer.Location = new System.Drawing.Point(10, 220);
            this.lblcustomer.Size = new System.Drawing.Size(130, 24);
            this.lblcustomer.Name = "lblcustomer";
            this.lblcustomer.Text = "GST INVOICE  LIST";
            this.lblcustomer.TabIndex = 50;
            // 
            // lblPartyCust
            // 
            this.lblPartyCust.Location = new System.Drawing.Point(150, 220);
            this.lblPartyCust.Size = new System.Drawing.Size(130, 24);
            this.lblPartyCust.Name = "lblPartyCust";
            this.lblPartyCust.Text = "GST INVOICE  LIST";
            this.lblPartyCust.TabIndex = 51;
            // 
            // lblSupParty
            // 
            this.lblSupParty.Location = new System.Drawing.Point(290, 220);
            this.lblSupParty.Size = new System.Drawing.Size(130, 24);
            this.lblSupParty.Name = "lblSupParty";
            this.lblSupParty.Text = "GST INVOICE  LIST";
            this.lblSupParty.TabIndex = 52;
            // 
            // lblSupplier
            // 
            this.lblSupplier.Location = new System.Drawing.Point(430, 220);
            this.lblSupplier.Size = new System.Drawing.Size(130, 24);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Text = "GST INVOICE  LIST";
            this.lblSupplier.TabIndex = 53;
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(570, 220);
            this.txtSerch.Size = new System.Drawing.Size(130, 24);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.TabIndex = 54;
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Location = new System.Drawing.Point(710, 220);
            this.dtpDueDate.Size = new System.Drawing.Size(130, 24);
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.TabIndex = 55;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(850, 220);
            this.label19.Size = new System.Drawing.Size(130, 24);
            this.label19.Name = "label19";
            this.label19.Text = "Days";
            this.label19.TabIndex = 56;
            // 
            // txtPaymentDays
            // 
            this.txtPaymentDays.Location = new System.Drawing.Point(10, 250);
            this.txtPaymentDays.Size = new System.Drawing.Size(130, 24);
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.TabIndex = 57;
            // 
            // CmbUser
            // 
            this.CmbUser.Location = new System.Drawing.Point(150, 250);
            this.CmbUser.Size = new System.Drawing.Size(130, 24);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.TabIndex = 58;
            // 
            // gbWork1
            // 
            this.gbWork1.Location = new System.Drawing.Point(290, 250);
            this.gbWork1.Size = new System.Drawing.Size(130, 24);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.TabIndex = 59;
            // 
            // btnUpdateComm
            // 
            this.btnUpdateComm.Location = new System.Drawing.Point(430, 250);
            this.btnUpdateComm.Size = new System.Drawing.Size(130, 24);
            this.btnUpdateComm.Name = "btnUpdateComm";
            this.btnUpdateComm.Text = "Update Comm";
            this.btnUpdateComm.TabIndex = 60;
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.Location = new System.Drawing.Point(570, 250);
            this.chkshowLastyer.Size = new System.Drawing.Size(130, 24);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Text = "LastYear Record";
            this.chkshowLastyer.TabIndex = 61;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(710, 250);
            this.label23.Size = new System.Drawing.Size(130, 24);
            this.label23.Name = "label23";
            this.label23.Text = "P";
            this.label23.TabIndex = 62;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(850, 250);
            this.label22.Size = new System.Drawing.Size(130, 24);
            this.label22.Name = "label22";
            this.label22.Text = "P";
            this.label22.TabIndex = 63;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.Location = new System.Drawing.Point(10, 280);
            this.btnPrintNew.Size = new System.Drawing.Size(130, 24);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.TabIndex = 64;
            // 
            // txtSuppCity
            // 
            this.txtSuppCity.Location = new System.Drawing.Point(150, 280);
            this.txtSuppCity.Size = new System.Drawing.Size(130, 24);
            this.txtSuppCity.Name = "txtSuppCity";
            this.txtSuppCity.TabIndex = 65;
            // 
            // btnSMSSeviceNew
            // 
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(290, 280);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(130, 24);
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Text = "&SMS";
            this.btnSMSSeviceNew.TabIndex = 66;
            // 
            // cmbComm
            // 
            this.cmbComm.Location = new System.Drawing.Point(430, 280);
            this.cmbComm.Size = new System.Drawing.Size(130, 24);
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.TabIndex = 67;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(570, 280);
            this.label13.Size = new System.Drawing.Size(130, 24);
            this.label13.Name = "label13";
            this.label13.Text = "&3 Date :";
            this.label13.TabIndex = 68;
            // 
            // chkWithPymtDays
            // 
            this.chkWithPymtDays.Location = new System.Drawing.Point(710, 280);
            this.chkWithPymtDays.Size = new System.Drawing.Size(130, 24);
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Text = "With PymtDays";
            this.chkWithPymtDays.TabIndex = 69;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(850, 280);
            this.groupBox1.Size = new System.Drawing.Size(130, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 70;
            // 
            // CmbPaidType
            // 
            this.CmbPaidType.Location = new System.Drawing.Point(10, 310);
            this.CmbPaidType.Size = new System.Drawing.Size(130, 24);
            this.CmbPaidType.Name = "CmbPaidType";
            this.CmbPaidType.TabIndex = 71;
            // 
            // amPeriod, alstCustomer, alstCustParty, alstSupplierParty, alstSupplier1
            // 
            this.amPeriod.Location = new System.Drawing.Point(10, 340);
            this.amPeriod.Size = new System.Drawing.Size(250, 24);
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.TabIndex = 72;
            this.alstCustomer.Location = new System.Drawing.Point(270, 340);
            this.alstCustomer.Size = new System.Drawing.Size(150, 24);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.TabIndex = 73;
            this.alstCustParty.Location = new System.Drawing.Point(430, 340);
            this.alstCustParty.Size = new System.Drawing.Size(150, 24);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.TabIndex = 74;
            this.alstSupplierParty.Location = new System.Drawing.Point(590, 340);
            this.alstSupplierParty.Size = new System.Drawing.Size(150, 24);
            this.alstSupplierParty.Name = "alstSupplierParty";
            this.alstSupplierParty.TabIndex = 75;
            this.alstSupplier1.Location = new System.Drawing.Point(750, 340);
            this.alstSupplier1.Size = new System.Drawing.Size(150, 24);
            this.alstSupplier1.Name = "alstSupplier1";
            this.alstSupplier1.TabIndex = 76;
            this.amPeriod.Load += this.amPeriod_Load;
            this.amPeriod.PeriodChanged += this.amPeriod_PeriodChanged;
            this.alstCustomer.ShowList += this.alstCustomer_ShowList;
            this.alstCustomer.SelIndexChanged += this.alstCustomer_SelIndexChanged;
            this.alstCustParty.ShowList += this.alstCustParty_ShowList;
            this.alstCustParty.SelIndexChanged += this.alstCustParty_SelIndexChanged;
            this.alstSupplierParty.ShowList += this.alstSupplierParty_ShowList;
            this.alstSupplierParty.SelIndexChanged += this.alstSupplierParty_SelIndexChanged;
            this.alstSupplier1.ShowList += this.alstSupplier1_ShowList;
            this.alstSupplier1.SelIndexChanged += this.alstSupplier1_SelIndexChanged;
            this.Load += this.frmmInvoiceAgencyOBDEZAList_Load;
            this.btnDelete.Click += this.btnDelete_Click;
            this.btnEdit.Click += this.btnEdit_Click;
            this.btnView.Click += this.btnView_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            this.Activated += this.frmmInvoiceAgencyOBDEZAList_Activated;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.cmbStation.SelectedIndexChanged += this.cmbStation_SelectedIndexChanged;
            this.btnFilter.Click += this.btnFilter_Click;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.dataGridView1.CellContentClick += this.dataGridView1_CellContentClick;
            this.btnInvoiceList.Click += this.btnInvoiceList_Click;
            this.btnInvoiceagencyList.Click += this.btnInvoiceagencyList_Click;
            this.cmbDate.SelectedIndexChanged += this.cmbDate_SelectedIndexChanged;
            this.btnDueList.Click += this.btnDueList_Click;
            this.btnSuppDueList.Click += this.btnSuppDueList_Click;
            this.gbWork.Enter += this.gbWork_Enter;
            this.gbMain.Enter += this.gbMain_Enter;
            this.txtCity.KeyDown += this.txtCity_KeyDown;
            this.KeyPress += this.frmmInvoiceAgencyOBDEZAList_KeyPress;
            this.txtAmountFrom.KeyPress += this.txtAmountFrom_KeyPress;
            this.txtAmountTo.KeyPress += this.txtAmountTo_KeyPress;
            this.chkSelectAll.Click += this.chkSelectAll_Click;
            this.dataGridView1.CellClick += this.dataGridView1_CellClick;
            this.label12.Click += this.label12_Click;
            this.txtCustRefNo.TextChanged += this.txtCustRefNo_TextChanged;
            this.txtTransport.TextChanged += this.txtTransport_TextChanged;
            this.btnPrint.Click += this.btnPrint_Click;
            this.cmbPrintList.SelectedIndexChanged += this.cmbPrintList_SelectedIndexChanged;
            this.CmbPaidType.SelectedIndexChanged += this.CmbPaidType_SelectedIndexChanged;
            this.dataGridView1.ColumnHeaderMouseClick += this.dataGridView1_ColumnHeaderMouseClick;
            this.txtSerch.Leave += this.txtSerch_Leave;
            this.txtSerch.TextChanged += this.txtSerch_TextChanged;
            this.txtPaymentDays.KeyPress += this.txtPaymentDays_KeyPress;
            this.CmbUser.SelectedIndexChanged += this.CmbUser_SelectedIndexChanged;
            this.btnUpdateComm.Click += this.btnUpdateComm_Click;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.txtCity.TextChanged += this.txtCity_TextChanged;
            this.chkshowLastyer.CheckedChanged += this.chkshowLastyer_CheckedChanged;
            this.btnPrintNew.Click += this.btnPrintNew_Click;
            this.btnSMSSeviceNew.Click += this.btnSMSSeviceNew_Click;
            this.FormClosed += this.frmmInvoiceAgencyOBDEZAList_FormClosed;
            this.txtSuppCity.KeyDown += this.txtSuppCity_KeyDown;
            this.txtSuppCity.TextChanged += this.txtSuppCity_TextChanged;
            this.cmbComm.SelectedIndexChanged += this.cmbComm_SelectedIndexChanged;
            this.chkWithPymtDays.Click += this.chkWithPymtDays_Click;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            // 
            // frmmInvoiceAgencyOBDEZAList
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.btnCancel);
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtFilter);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.cmbFilter);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.alstAgent);
            this.Controls.Add(this.lblAgent);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cmbStation);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtInvoiceNo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtAmountFrom);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtLrNo);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtAmountTo);
            this.Controls.Add(this.txtTransport);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtCustRefNo);
            this.Controls.Add(this.btnInvoiceList);
            this.Controls.Add(this.btnInvoiceagencyList);
            this.Controls.Add(this.cmbDate);
            this.Controls.Add(this.btnDueList);
            this.Controls.Add(this.btnSuppDueList);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.cmbPrintList);
            this.Controls.Add(this.rbtnWithAdd);
            this.Controls.Add(this.rbtnWithoutAdd);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.lblcustomer);
            this.Controls.Add(this.lblPartyCust);
            this.Controls.Add(this.lblSupParty);
            this.Controls.Add(this.lblSupplier);
            this.Controls.Add(this.txtSerch);
            this.Controls.Add(this.dtpDueDate);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.txtPaymentDays);
            this.Controls.Add(this.CmbUser);
            this.Controls.Add(this.gbWork1);
            this.Controls.Add(this.btnUpdateComm);
            this.Controls.Add(this.chkshowLastyer);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.btnPrintNew);
            this.Controls.Add(this.txtSuppCity);
            this.Controls.Add(this.btnSMSSeviceNew);
            this.Controls.Add(this.cmbComm);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.chkWithPymtDays);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.CmbPaidType);
            this.Controls.Add(this.amPeriod);
            this.Controls.Add(this.alstCustomer);
            this.Controls.Add(this.alstCustParty);
            this.Controls.Add(this.alstSupplierParty);
            this.Controls.Add(this.alstSupplier1);
            this.KeyPreview = true;
            this.Name = "frmmInvoiceAgencyOBDEZAList";
            this.Text = "M Invoice Agency OBDEZA";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
