namespace ABM_6.Forms.Invoice
{
    partial class frmSalesInvoiceList
    {
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.cmbSearch = new System.Windows.Forms.ComboBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnview = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.optWithoutAdd = new System.Windows.Forms.RadioButton();
            this.OptWithAddress = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.cmbItemGrp = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtOrderno = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtCustGpNo = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.TxtLRno = new System.Windows.Forms.TextBox();
            this.chkwithRate = new System.Windows.Forms.CheckBox();
            this.cmbQty = new System.Windows.Forms.ComboBox();
            this.cmbcash = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.txtdays = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.btnSMSSeviceNew = new System.Windows.Forms.Button();
            this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.label16 = new System.Windows.Forms.Label();
            this.btnGenerateComm = new System.Windows.Forms.Button();
            this.txtAgnetCommPer = new System.Windows.Forms.TextBox();
            this.BtnUpAComm = new System.Windows.Forms.Button();
            this.cmbyesno = new System.Windows.Forms.ComboBox();
            this.btnRCVD = new System.Windows.Forms.Button();
            this.btnUpdateLRNo = new System.Windows.Forms.Button();
            this.chkShowreference = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(10, 10);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            this.gbMain.TabIndex = 0;
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(150, 10);
            this.txtFilter.Size = new System.Drawing.Size(130, 24);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.TabIndex = 1;
            // 
            // cmbSearch
            // 
            this.cmbSearch.Location = new System.Drawing.Point(290, 10);
            this.cmbSearch.Size = new System.Drawing.Size(130, 24);
            this.cmbSearch.Name = "cmbSearch";
            this.cmbSearch.TabIndex = 2;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(430, 10);
            this.pnlFooter.Size = new System.Drawing.Size(130, 24);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.TabIndex = 3;
            // 
            // btnview
            // 
            this.btnview.Location = new System.Drawing.Point(570, 10);
            this.btnview.Size = new System.Drawing.Size(130, 24);
            this.btnview.Name = "btnview";
            this.btnview.Text = "&View";
            this.btnview.TabIndex = 4;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.Location = new System.Drawing.Point(710, 10);
            this.cmbPrintList.Size = new System.Drawing.Size(130, 24);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.TabIndex = 5;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(850, 10);
            this.btnPrint.Size = new System.Drawing.Size(130, 24);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Text = "&Print";
            this.btnPrint.TabIndex = 6;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(10, 40);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.TabIndex = 7;
            // 
            // optWithoutAdd
            // 
            this.optWithoutAdd.Location = new System.Drawing.Point(150, 40);
            this.optWithoutAdd.Size = new System.Drawing.Size(130, 24);
            this.optWithoutAdd.Name = "optWithoutAdd";
            this.optWithoutAdd.Text = "&Without Address";
            this.optWithoutAdd.TabIndex = 8;
            // 
            // OptWithAddress
            // 
            this.OptWithAddress.Location = new System.Drawing.Point(290, 40);
            this.OptWithAddress.Size = new System.Drawing.Size(130, 24);
            this.OptWithAddress.Name = "OptWithAddress";
            this.OptWithAddress.Text = "With &Address";
            this.OptWithAddress.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(430, 40);
            this.btnCancel.Size = new System.Drawing.Size(130, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.TabIndex = 10;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(570, 40);
            this.btnEdit.Size = new System.Drawing.Size(130, 24);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Text = "&Edit";
            this.btnEdit.TabIndex = 11;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(710, 40);
            this.btnDelete.Size = new System.Drawing.Size(130, 24);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "&Delete";
            this.btnDelete.TabIndex = 12;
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
            this.lblHeader.Text = "SALES INVOICE";
            this.lblHeader.TabIndex = 14;
            // 
            // cmbItemGrp
            // 
            this.cmbItemGrp.Location = new System.Drawing.Point(150, 70);
            this.cmbItemGrp.Size = new System.Drawing.Size(130, 24);
            this.cmbItemGrp.Name = "cmbItemGrp";
            this.cmbItemGrp.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(290, 70);
            this.label1.Size = new System.Drawing.Size(130, 24);
            this.label1.Name = "label1";
            this.label1.Text = "Orderno";
            this.label1.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(430, 70);
            this.label6.Size = new System.Drawing.Size(130, 24);
            this.label6.Name = "label6";
            this.label6.Text = "Orderno";
            this.label6.TabIndex = 17;
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(570, 70);
            this.gbWork.Size = new System.Drawing.Size(130, 24);
            this.gbWork.Name = "gbWork";
            this.gbWork.TabIndex = 18;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.Location = new System.Drawing.Point(710, 70);
            this.chkSelectAll.Size = new System.Drawing.Size(130, 24);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.TabIndex = 19;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 400);
            this.dataGridView1.Size = new System.Drawing.Size(900, 200);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 20;
            // 
            // txtOrderno
            // 
            this.txtOrderno.Location = new System.Drawing.Point(850, 70);
            this.txtOrderno.Size = new System.Drawing.Size(130, 24);
            this.txtOrderno.Name = "txtOrderno";
            this.txtOrderno.TabIndex = 21;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 100);
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.Name = "label2";
            this.label2.Text = "Cust Gp No";
            this.label2.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(150, 100);
            this.label4.Size = new System.Drawing.Size(130, 24);
            this.label4.Name = "label4";
            this.label4.Text = "Cust Gp No";
            this.label4.TabIndex = 23;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(290, 100);
            this.label21.Size = new System.Drawing.Size(130, 24);
            this.label21.Name = "label21";
            this.label21.Text = "Cust Gp No";
            this.label21.TabIndex = 24;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(430, 100);
            this.label12.Size = new System.Drawing.Size(130, 24);
            this.label12.Name = "label12";
            this.label12.Text = "Cust Gp No";
            this.label12.TabIndex = 25;
            // 
            // txtCustGpNo
            // 
            this.txtCustGpNo.Location = new System.Drawing.Point(570, 100);
            this.txtCustGpNo.Size = new System.Drawing.Size(130, 24);
            this.txtCustGpNo.Name = "txtCustGpNo";
            this.txtCustGpNo.TabIndex = 26;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(710, 100);
            this.label10.Size = new System.Drawing.Size(130, 24);
            this.label10.Name = "label10";
            this.label10.Text = "&5 City :";
            this.label10.TabIndex = 27;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(850, 100);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            this.txtCity.TabIndex = 28;
            // 
            // cmbSales
            // 
            this.cmbSales.Location = new System.Drawing.Point(10, 130);
            this.cmbSales.Size = new System.Drawing.Size(130, 24);
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.TabIndex = 29;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(150, 130);
            this.label14.Size = new System.Drawing.Size(130, 24);
            this.label14.Name = "label14";
            this.label14.Text = "To :";
            this.label14.TabIndex = 30;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(290, 130);
            this.label3.Size = new System.Drawing.Size(130, 24);
            this.label3.Name = "label3";
            this.label3.Text = "To :";
            this.label3.TabIndex = 31;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(430, 130);
            this.label9.Size = new System.Drawing.Size(130, 24);
            this.label9.Name = "label9";
            this.label9.Text = "To :";
            this.label9.TabIndex = 32;
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(570, 130);
            this.txtAmountTo.Size = new System.Drawing.Size(130, 24);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.TabIndex = 33;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(710, 130);
            this.label8.Size = new System.Drawing.Size(130, 24);
            this.label8.Name = "label8";
            this.label8.Text = "&4 Voucher No : ";
            this.label8.TabIndex = 34;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(850, 130);
            this.txtInvNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.TabIndex = 35;
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(10, 160);
            this.txtAmountFrom.Size = new System.Drawing.Size(130, 24);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.TabIndex = 36;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(150, 160);
            this.btnFilter.Size = new System.Drawing.Size(130, 24);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Text = "&Filter";
            this.btnFilter.TabIndex = 37;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(290, 160);
            this.label5.Size = new System.Drawing.Size(130, 24);
            this.label5.Name = "label5";
            this.label5.Text = "L Rno";
            this.label5.TabIndex = 38;
            // 
            // TxtLRno
            // 
            this.TxtLRno.Location = new System.Drawing.Point(430, 160);
            this.TxtLRno.Size = new System.Drawing.Size(130, 24);
            this.TxtLRno.Name = "TxtLRno";
            this.TxtLRno.TabIndex = 39;
            // 
            // chkwithRate
            // 
            this.chkwithRate.Location = new System.Drawing.Point(570, 160);
            this.chkwithRate.Size = new System.Drawing.Size(130, 24);
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Text = "With  &Rate";
            this.chkwithRate.TabIndex = 40;
            // 
            // cmbQty
            // 
            this.cmbQty.Location = new System.Drawing.Point(710, 160);
            this.cmbQty.Size = new System.Drawing.Size(130, 24);
            this.cmbQty.Name = "cmbQty";
            this.cmbQty.TabIndex = 41;
            // 
            // cmbcash
            // 
            this.cmbcash.Location = new System.Drawing.Point(850, 160);
            this.cmbcash.Size = new System.Drawing.Size(130, 24);
            this.cmbcash.Name = "cmbcash";
            this.cmbcash.TabIndex = 42;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(10, 190);
            this.label11.Size = new System.Drawing.Size(130, 24);
            this.label11.Name = "label11";
            this.label11.Text = "Transport:";
            this.label11.TabIndex = 43;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(150, 190);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.TabIndex = 44;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(290, 190);
            this.label7.Size = new System.Drawing.Size(130, 24);
            this.label7.Name = "label7";
            this.label7.Text = "Due Date";
            this.label7.TabIndex = 45;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(430, 190);
            this.label13.Size = new System.Drawing.Size(130, 24);
            this.label13.Name = "label13";
            this.label13.Text = "Due Date";
            this.label13.TabIndex = 46;
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Location = new System.Drawing.Point(570, 190);
            this.dtpDueDate.Size = new System.Drawing.Size(130, 24);
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.TabIndex = 47;
            // 
            // txtdays
            // 
            this.txtdays.Location = new System.Drawing.Point(710, 190);
            this.txtdays.Size = new System.Drawing.Size(130, 24);
            this.txtdays.Name = "txtdays";
            this.txtdays.TabIndex = 48;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(850, 190);
            this.label15.Size = new System.Drawing.Size(130, 24);
            this.label15.Name = "label15";
            this.label15.Text = "Sales : ";
            this.label15.TabIndex = 49;
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(10, 220);
            this.txtSerch.Size = new System.Drawing.Size(130, 24);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.TabIndex = 50;
            // 
            // imgSerch
            // 
            this.imgSerch.Location = new System.Drawing.Point(150, 220);
            this.imgSerch.Size = new System.Drawing.Size(130, 24);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.TabIndex = 51;
            // 
            // CmbUser
            // 
            this.CmbUser.Location = new System.Drawing.Point(290, 220);
            this.CmbUser.Size = new System.Drawing.Size(130, 24);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.TabIndex = 52;
            // 
            // amPeriod
            // 
            this.amPeriod.Location = new System.Drawing.Point(10, 310);
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.Name = "amPeriod";
            // 
            // gbWork1
            // 
            this.gbWork1.Location = new System.Drawing.Point(430, 220);
            this.gbWork1.Size = new System.Drawing.Size(130, 24);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.TabIndex = 53;
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(570, 220);
            this.alstCustomer.Size = new System.Drawing.Size(130, 24);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.TabIndex = 54;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.Location = new System.Drawing.Point(710, 220);
            this.btnPrintNew.Size = new System.Drawing.Size(130, 24);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.TabIndex = 55;
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.Location = new System.Drawing.Point(850, 220);
            this.chkshowLastyer.Size = new System.Drawing.Size(130, 24);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Text = "LastYear Record";
            this.chkshowLastyer.TabIndex = 56;
            // 
            // btnSMSSeviceNew
            // 
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(10, 250);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(130, 24);
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Text = "&SMS";
            this.btnSMSSeviceNew.TabIndex = 57;
            // 
            // chkWithPymtDays
            // 
            this.chkWithPymtDays.Location = new System.Drawing.Point(150, 250);
            this.chkWithPymtDays.Size = new System.Drawing.Size(130, 24);
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Text = "With PymtDays";
            this.chkWithPymtDays.TabIndex = 58;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(290, 250);
            this.groupBox1.Size = new System.Drawing.Size(130, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 59;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(430, 250);
            this.label26.Size = new System.Drawing.Size(130, 24);
            this.label26.Name = "label26";
            this.label26.TabIndex = 60;
            // 
            // alstHaste
            // 
            this.alstHaste.Location = new System.Drawing.Point(570, 250);
            this.alstHaste.Size = new System.Drawing.Size(130, 24);
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.TabIndex = 61;
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(710, 250);
            this.alstAgent.Size = new System.Drawing.Size(130, 24);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.TabIndex = 62;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(850, 250);
            this.label16.Size = new System.Drawing.Size(130, 24);
            this.label16.Name = "label16";
            this.label16.TabIndex = 63;
            // 
            // btnGenerateComm
            // 
            this.btnGenerateComm.Location = new System.Drawing.Point(10, 280);
            this.btnGenerateComm.Size = new System.Drawing.Size(130, 24);
            this.btnGenerateComm.Name = "btnGenerateComm";
            this.btnGenerateComm.Text = "&A.Comm";
            this.btnGenerateComm.TabIndex = 64;
            // 
            // txtAgnetCommPer
            // 
            this.txtAgnetCommPer.Location = new System.Drawing.Point(150, 280);
            this.txtAgnetCommPer.Size = new System.Drawing.Size(130, 24);
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            this.txtAgnetCommPer.TabIndex = 65;
            // 
            // BtnUpAComm
            // 
            this.BtnUpAComm.Location = new System.Drawing.Point(290, 280);
            this.BtnUpAComm.Size = new System.Drawing.Size(130, 24);
            this.BtnUpAComm.Name = "BtnUpAComm";
            this.BtnUpAComm.Text = "&U.Comm";
            this.BtnUpAComm.TabIndex = 66;
            // 
            // cmbyesno
            // 
            this.cmbyesno.Location = new System.Drawing.Point(430, 280);
            this.cmbyesno.Size = new System.Drawing.Size(130, 24);
            this.cmbyesno.Name = "cmbyesno";
            this.cmbyesno.TabIndex = 67;
            // 
            // btnRCVD
            // 
            this.btnRCVD.Location = new System.Drawing.Point(570, 280);
            this.btnRCVD.Size = new System.Drawing.Size(130, 24);
            this.btnRCVD.Name = "btnRCVD";
            this.btnRCVD.Text = "&Rcvd";
            this.btnRCVD.TabIndex = 68;
            // 
            // btnUpdateLRNo
            // 
            this.btnUpdateLRNo.Location = new System.Drawing.Point(710, 280);
            this.btnUpdateLRNo.Size = new System.Drawing.Size(130, 24);
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Text = "&L R No";
            this.btnUpdateLRNo.TabIndex = 69;
            // 
            // chkShowreference
            // 
            this.chkShowreference.Location = new System.Drawing.Point(850, 280);
            this.chkShowreference.Size = new System.Drawing.Size(130, 24);
            this.chkShowreference.Name = "chkShowreference";
            this.chkShowreference.Text = "Op refer.";
            this.chkShowreference.TabIndex = 70;
            this.dataGridView1.CellClick += this.dataGridView1_CellClick;
            this.chkSelectAll.CheckedChanged += this.chkSelectAll_CheckedChanged;
            this.btnEdit.Click += this.btnEdit_Click;
            this.btnview.Click += this.btnview_Click;
            this.btnDelete.Click += this.btnDelete_Click;
            this.btnFilter.Click += this.btnFilter_Click;
            this.txtCity.TextChanged += this.txtCity_TextChanged;
            this.cmbSales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            this.txtInvNo.KeyPress += this.txtInvNo_KeyPress;
            this.cmbQty.SelectedIndexChanged += this.cmbQty_SelectedIndexChanged;
            this.cmbcash.SelectedIndexChanged += this.cmbcash_SelectedIndexChanged;
            this.alstCustomer.SelIndexChanged += this.alstCustomer_SelIndexChanged;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.txtTransport.TextChanged += this.txtTransport_TextChanged;
            this.dataGridView1.ColumnHeaderMouseClick += this.dataGridView1_ColumnHeaderMouseClick;
            this.btnCancel.Click += this.btnCancel_Click;
            this.Activated += this.frmSalesInvoiceList_Activated;
            this.txtCity.KeyDown += this.txtCity_KeyDown;
            this.KeyPress += this.frmSalesInvoiceList_KeyPress;
            this.alstCustomer.ShowList += this.alstCustomer_ShowList;
            this.Load += this.frmSalesInvoiceList_Load;
            // 
            // frmSalesInvoiceList
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.cmbSearch);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.btnview);
            this.Controls.Add(this.cmbPrintList);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.chkPrintPreview);
            this.Controls.Add(this.optWithoutAdd);
            this.Controls.Add(this.OptWithAddress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.cmbItemGrp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.txtOrderno);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtCustGpNo);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.cmbSales);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtAmountTo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtInvNo);
            this.Controls.Add(this.txtAmountFrom);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.TxtLRno);
            this.Controls.Add(this.chkwithRate);
            this.Controls.Add(this.cmbQty);
            this.Controls.Add(this.cmbcash);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtTransport);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.dtpDueDate);
            this.Controls.Add(this.txtdays);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtSerch);
            this.Controls.Add(this.imgSerch);
            this.Controls.Add(this.CmbUser);
            this.Controls.Add(this.amPeriod);
            this.Controls.Add(this.gbWork1);
            this.Controls.Add(this.alstCustomer);
            this.Controls.Add(this.btnPrintNew);
            this.Controls.Add(this.chkshowLastyer);
            this.Controls.Add(this.btnSMSSeviceNew);
            this.Controls.Add(this.chkWithPymtDays);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.alstHaste);
            this.Controls.Add(this.alstAgent);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.btnGenerateComm);
            this.Controls.Add(this.txtAgnetCommPer);
            this.Controls.Add(this.BtnUpAComm);
            this.Controls.Add(this.cmbyesno);
            this.Controls.Add(this.btnRCVD);
            this.Controls.Add(this.btnUpdateLRNo);
            this.Controls.Add(this.chkShowreference);
            this.KeyPreview = true;
            this.Name = "frmSalesInvoiceList";
            this.Text = "Sales Invoice";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
