namespace ABM_6.Forms.GInvoice
{
    partial class frmGInvoiceGARRERELNew
    {
        private void InitializeComponent()
        {
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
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
            this.label18 = new System.Windows.Forms.Label();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtTrnasBaleNo = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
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
            this.label20 = new System.Windows.Forms.Label();
            this.cmbratelist = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.alstcustomerNew = new ObbeNix.ObbeNixGrid();
            this.weldanoItemListGrid1 = new ObbeNix.WeldanoItemListGrid();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.alstAgent = new ObbeNix.ObbeNixGrid();
            this.alstHaste = new ObbeNix.ObbeNixGrid();
            this.txtDeliveryBy = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.ChkWithAddress = new System.Windows.Forms.CheckBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtTaxableAmt = new System.Windows.Forms.TextBox();
            this.txtDiscAmt = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtDiscper = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.txtsgstAmt = new System.Windows.Forms.TextBox();
            this.lbltaxPer = new System.Windows.Forms.Label();
            this.txtcgstAmt = new System.Windows.Forms.TextBox();
            this.txtsgstper = new System.Windows.Forms.TextBox();
            this.lblVatPer = new System.Windows.Forms.Label();
            this.txtcgstper = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtigstAmt = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtIgstPer = new System.Windows.Forms.TextBox();
            this.txtNetAmt = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtTotal1 = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtTotalGST = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.alstHSNCode = new ObbeNix.ObbeNixHSN();
            this.cmbInvType = new System.Windows.Forms.ComboBox();
            this.cmbtaxtype = new System.Windows.Forms.ComboBox();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.txtMtrs = new System.Windows.Forms.TextBox();
            this.txtGStateCode = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtTranRemarks = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.cmbRegisterd = new System.Windows.Forms.ComboBox();
            this.chkIsIGST = new System.Windows.Forms.CheckBox();
            this.alstTransport = new ObbeNix.ObbeNixGrid();
            this.label47 = new System.Windows.Forms.Label();
            this.txtDistance = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txtvehicleNo = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.txtEwayBillNo = new System.Windows.Forms.TextBox();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.txtStrInvNo = new System.Windows.Forms.TextBox();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.cmbGoDown = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbItemCategory = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.cmbinvoicetype = new System.Windows.Forms.ComboBox();
            this.txtProformaNo = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.cmbCustType = new System.Windows.Forms.ComboBox();
            this.label49 = new System.Windows.Forms.Label();
            this.txtSalesType = new System.Windows.Forms.TextBox();
            this.cmbtcs = new System.Windows.Forms.ComboBox();
            this.btnUnlock = new System.Windows.Forms.Button();
            this.lblCustomerTurnover = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // cmbSales
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.Location = new System.Drawing.Point(10, 40);
            this.cmbSales.Size = new System.Drawing.Size(120, 22);
            this.cmbSales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            this.cmbSales.KeyPress += this.cmbSales_KeyPress;
            this.cmbSales.Click += this.cmbSales_Click;
            this.cmbSales.Leave += this.cmbSales_Leave;
            this.cmbSales.KeyDown += this.cmbSales_KeyDown;
            this.gbWork.Controls.Add(this.cmbSales);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(134, 40);
            this.btnCancel.Size = new System.Drawing.Size(120, 22);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += this.btnCancel_Click;
            this.gbWork.Controls.Add(this.btnCancel);
            // btnSave
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(258, 40);
            this.btnSave.Size = new System.Drawing.Size(120, 22);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += this.btnSave_Click;
            this.gbWork.Controls.Add(this.btnSave);
            // pnlHeader
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Location = new System.Drawing.Point(382, 40);
            this.pnlHeader.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.pnlHeader);
            // lblHeader
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Location = new System.Drawing.Point(506, 40);
            this.lblHeader.Size = new System.Drawing.Size(120, 22);
            this.lblHeader.Text = "G INVOICE GARREREL";
            this.gbWork.Controls.Add(this.lblHeader);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(0, 0);
            this.gbWork.Size = new System.Drawing.Size(1200, 700);
            this.gbWork.Enter += this.gbWork_Enter;
            this.Controls.Add(this.gbWork);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 552);
            this.dataGridView1.Size = new System.Drawing.Size(990, 190);
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.dataGridView1.DataError += this.dataGridView1_DataError;
            this.dataGridView1.EditingControlShowing += this.dataGridView1_EditingControlShowing;
            this.dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;
            this.dataGridView1.UserDeletingRow += this.dataGridView1_UserDeletingRow;
            this.dataGridView1.UserDeletedRow += this.dataGridView1_UserDeletedRow;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.gbWork.Controls.Add(this.dataGridView1);
            // txtRemarks
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(630, 40);
            this.txtRemarks.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtRemarks);
            // dtpChallanDate
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(754, 40);
            this.dtpChallanDate.Size = new System.Drawing.Size(120, 22);
            this.dtpChallanDate.ValueChanged += this.dtpChallanDate_ValueChanged;
            this.gbWork.Controls.Add(this.dtpChallanDate);
            // dtpLrDate
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Location = new System.Drawing.Point(878, 40);
            this.dtpLrDate.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.dtpLrDate);
            // dtpDate
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Location = new System.Drawing.Point(10, 68);
            this.dtpDate.Size = new System.Drawing.Size(120, 22);
            this.dtpDate.ValueChanged += this.dtpDate_ValueChanged;
            this.gbWork.Controls.Add(this.dtpDate);
            // txtChallanNo
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Location = new System.Drawing.Point(134, 68);
            this.txtChallanNo.Size = new System.Drawing.Size(120, 22);
            this.txtChallanNo.TextChanged += this.txtChallanNo_TextChanged;
            this.txtChallanNo.Enter += this.txtChallanNo_Enter;
            this.gbWork.Controls.Add(this.txtChallanNo);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(258, 68);
            this.txtLrNo.Size = new System.Drawing.Size(120, 22);
            this.txtLrNo.Enter += this.txtLrNo_Enter;
            this.gbWork.Controls.Add(this.txtLrNo);
            // txtInvNo
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Location = new System.Drawing.Point(382, 68);
            this.txtInvNo.Size = new System.Drawing.Size(120, 22);
            this.txtInvNo.TextChanged += this.txtInvNo_TextChanged;
            this.txtInvNo.KeyPress += this.txtInvNo_KeyPress;
            this.gbWork.Controls.Add(this.txtInvNo);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(506, 68);
            this.txtInvoiceNo.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            // txtSuffix
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Location = new System.Drawing.Point(630, 68);
            this.txtSuffix.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtSuffix);
            // txtPrefix
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Location = new System.Drawing.Point(754, 68);
            this.txtPrefix.Size = new System.Drawing.Size(120, 22);
            this.txtPrefix.TextChanged += this.txtPrefix_TextChanged;
            this.gbWork.Controls.Add(this.txtPrefix);
            // label11
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(878, 68);
            this.label11.Size = new System.Drawing.Size(120, 22);
            this.label11.Text = "Transport :";
            this.gbWork.Controls.Add(this.label11);
            // label10
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(10, 96);
            this.label10.Size = new System.Drawing.Size(120, 22);
            this.label10.Text = "Purchase Inv No:";
            this.gbWork.Controls.Add(this.label10);
            // label9
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(134, 96);
            this.label9.Size = new System.Drawing.Size(120, 22);
            this.label9.Text = "Remarks:";
            this.gbWork.Controls.Add(this.label9);
            // label8
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(258, 96);
            this.label8.Size = new System.Drawing.Size(120, 22);
            this.label8.Text = "&Agent:";
            this.gbWork.Controls.Add(this.label8);
            // label7
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(382, 96);
            this.label7.Size = new System.Drawing.Size(120, 22);
            this.label7.Text = "DiscAmt";
            this.gbWork.Controls.Add(this.label7);
            // label6
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(506, 96);
            this.label6.Size = new System.Drawing.Size(120, 22);
            this.label6.Text = "Date:";
            this.gbWork.Controls.Add(this.label6);
            // label5
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(630, 96);
            this.label5.Size = new System.Drawing.Size(120, 22);
            this.label5.Text = "Delievry At :";
            this.gbWork.Controls.Add(this.label5);
            // label4
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(754, 96);
            this.label4.Size = new System.Drawing.Size(120, 22);
            this.label4.Text = "Transport:";
            this.gbWork.Controls.Add(this.label4);
            // label3
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(878, 96);
            this.label3.Size = new System.Drawing.Size(120, 22);
            this.label3.Text = "Challan No:";
            this.gbWork.Controls.Add(this.label3);
            // label2
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(10, 124);
            this.label2.Size = new System.Drawing.Size(120, 22);
            this.label2.Text = "Delievry At :";
            this.gbWork.Controls.Add(this.label2);
            // label1
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(134, 124);
            this.label1.Size = new System.Drawing.Size(120, 22);
            this.label1.Text = "Delievry At :";
            this.gbWork.Controls.Add(this.label1);
            // pnlFooter
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Location = new System.Drawing.Point(258, 124);
            this.pnlFooter.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.pnlFooter);
            // gbMain
            this.gbMain.Name = "gbMain";
            this.gbMain.Location = new System.Drawing.Point(382, 124);
            this.gbMain.Size = new System.Drawing.Size(120, 22);
            this.gbMain.Text = " ";
            this.gbMain.Enter += this.gbMain_Enter;
            // Holds no control here: the theme stretches it over its box, in front of the boxes.
            this.gbMain.Visible = false;
            this.gbWork.Controls.Add(this.gbMain);
            // label18
            this.label18.Name = "label18";
            this.label18.Location = new System.Drawing.Point(506, 124);
            this.label18.Size = new System.Drawing.Size(120, 22);
            this.label18.Text = "Delievry At :";
            this.gbWork.Controls.Add(this.label18);
            // txtDeliveryAt
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(630, 124);
            this.txtDeliveryAt.Size = new System.Drawing.Size(120, 22);
            this.txtDeliveryAt.KeyDown += this.txtDeliveryAt_KeyDown;
            this.txtDeliveryAt.TextChanged += this.txtDeliveryAt_TextChanged;
            this.gbWork.Controls.Add(this.txtDeliveryAt);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(754, 124);
            this.txtTransport.Size = new System.Drawing.Size(120, 22);
            this.txtTransport.TextChanged += this.txtTransport_TextChanged;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.gbWork.Controls.Add(this.txtTransport);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(878, 124);
            this.chkPrintPreview.Size = new System.Drawing.Size(120, 22);
            this.chkPrintPreview.Text = "Print Preview";
            this.gbWork.Controls.Add(this.chkPrintPreview);
            // label23
            this.label23.Name = "label23";
            this.label23.Location = new System.Drawing.Point(10, 152);
            this.label23.Size = new System.Drawing.Size(120, 22);
            this.label23.Text = "Days";
            this.gbWork.Controls.Add(this.label23);
            // txtTotal
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Location = new System.Drawing.Point(134, 152);
            this.txtTotal.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtTotal);
            // txtP
            this.txtP.Name = "txtP";
            this.txtP.Location = new System.Drawing.Point(258, 152);
            this.txtP.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtP);
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(382, 152);
            this.cmbCashCredit.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.cmbCashCredit);
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new System.Drawing.Point(506, 152);
            this.groupBox1.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Text = " ";
            this.gbWork.Controls.Add(this.groupBox1);
            // txtTrnasBaleNo
            this.txtTrnasBaleNo.Name = "txtTrnasBaleNo";
            this.txtTrnasBaleNo.Location = new System.Drawing.Point(630, 152);
            this.txtTrnasBaleNo.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtTrnasBaleNo);
            // label36
            this.label36.Name = "label36";
            this.label36.Location = new System.Drawing.Point(754, 152);
            this.label36.Size = new System.Drawing.Size(120, 22);
            this.label36.Text = "Transp\r\nBale No";
            this.gbWork.Controls.Add(this.label36);
            // label25
            this.label25.Name = "label25";
            this.label25.Location = new System.Drawing.Point(878, 152);
            this.label25.Size = new System.Drawing.Size(120, 22);
            this.label25.Text = "Item Group";
            this.gbWork.Controls.Add(this.label25);
            // txtDesign
            this.txtDesign.Name = "txtDesign";
            this.txtDesign.Location = new System.Drawing.Point(10, 180);
            this.txtDesign.Size = new System.Drawing.Size(120, 22);
            this.txtDesign.KeyDown += this.txtDesign_KeyDown;
            this.gbWork.Controls.Add(this.txtDesign);
            // txtRate
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(134, 180);
            this.txtRate.Size = new System.Drawing.Size(120, 22);
            this.txtRate.TextChanged += this.txtRate_TextChanged;
            this.txtRate.KeyPress += this.txtRate_KeyPress;
            this.txtRate.Enter += this.txtRate_Enter;
            this.gbWork.Controls.Add(this.txtRate);
            // label16
            this.label16.Name = "label16";
            this.label16.Location = new System.Drawing.Point(258, 180);
            this.label16.Size = new System.Drawing.Size(120, 22);
            this.label16.Text = "Pcs";
            this.gbWork.Controls.Add(this.label16);
            // txtPcs
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Location = new System.Drawing.Point(382, 180);
            this.txtPcs.Size = new System.Drawing.Size(120, 22);
            this.txtPcs.TextChanged += this.txtPcs_TextChanged;
            this.txtPcs.KeyPress += this.txtPcs_KeyPress;
            this.txtPcs.Enter += this.txtPcs_Enter;
            this.gbWork.Controls.Add(this.txtPcs);
            // label15
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(506, 180);
            this.label15.Size = new System.Drawing.Size(120, 22);
            this.label15.Text = "Due Days    (Option Option Option Option)";
            this.gbWork.Controls.Add(this.label15);
            // label22
            this.label22.Name = "label22";
            this.label22.Location = new System.Drawing.Point(630, 180);
            this.label22.Size = new System.Drawing.Size(120, 22);
            this.label22.Text = "Item Name";
            this.gbWork.Controls.Add(this.label22);
            // lblDesign
            this.lblDesign.Name = "lblDesign";
            this.lblDesign.Location = new System.Drawing.Point(754, 180);
            this.lblDesign.Size = new System.Drawing.Size(120, 22);
            this.lblDesign.Text = "Design No";
            this.gbWork.Controls.Add(this.lblDesign);
            // label12
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(878, 180);
            this.label12.Size = new System.Drawing.Size(120, 22);
            this.label12.Text = "Ratelist";
            this.gbWork.Controls.Add(this.label12);
            // btnAdd
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(10, 208);
            this.btnAdd.Size = new System.Drawing.Size(120, 22);
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += this.btnAdd_Click;
            this.btnAdd.Leave += this.btnAdd_Leave;
            this.gbWork.Controls.Add(this.btnAdd);
            // txtItemRemarks
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.Location = new System.Drawing.Point(134, 208);
            this.txtItemRemarks.Size = new System.Drawing.Size(120, 22);
            this.txtItemRemarks.Enter += this.txtItemRemarks_Enter;
            this.gbWork.Controls.Add(this.txtItemRemarks);
            // cmbGroup
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(258, 208);
            this.cmbGroup.Size = new System.Drawing.Size(120, 22);
            this.cmbGroup.KeyPress += this.cmbGroup_KeyPress;
            this.cmbGroup.Enter += this.cmbGroup_Enter;
            this.gbWork.Controls.Add(this.cmbGroup);
            // label14
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(382, 208);
            this.label14.Size = new System.Drawing.Size(120, 22);
            this.label14.Text = "Due Days    (Option Option Option Option)";
            this.gbWork.Controls.Add(this.label14);
            // txtpymtdays
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.Location = new System.Drawing.Point(506, 208);
            this.txtpymtdays.Size = new System.Drawing.Size(120, 22);
            this.txtpymtdays.KeyPress += this.txtpymtdays_KeyPress;
            this.gbWork.Controls.Add(this.txtpymtdays);
            // label13
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(630, 208);
            this.label13.Size = new System.Drawing.Size(120, 22);
            this.label13.Text = "Ratelist";
            this.gbWork.Controls.Add(this.label13);
            // label20
            this.label20.Name = "label20";
            this.label20.Location = new System.Drawing.Point(754, 208);
            this.label20.Size = new System.Drawing.Size(120, 22);
            this.label20.Text = "Ratelist";
            this.gbWork.Controls.Add(this.label20);
            // cmbratelist
            this.cmbratelist.Name = "cmbratelist";
            this.cmbratelist.Location = new System.Drawing.Point(878, 208);
            this.cmbratelist.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.cmbratelist);
            // label26
            this.label26.Name = "label26";
            this.label26.Location = new System.Drawing.Point(10, 236);
            this.label26.Size = new System.Drawing.Size(120, 22);
            this.label26.Text = "Account ";
            this.gbWork.Controls.Add(this.label26);
            // label27
            this.label27.Name = "label27";
            this.label27.Location = new System.Drawing.Point(134, 236);
            this.label27.Size = new System.Drawing.Size(120, 22);
            this.label27.Text = "Account ";
            this.gbWork.Controls.Add(this.label27);
            // alstcustomerNew
            this.alstcustomerNew.Name = "alstcustomerNew";
            this.alstcustomerNew.Location = new System.Drawing.Point(258, 236);
            this.alstcustomerNew.Size = new System.Drawing.Size(120, 22);
            this.alstcustomerNew.Enter += this.alstcustomerNew_Enter;
            this.gbWork.Controls.Add(this.alstcustomerNew);
            // weldanoItemListGrid1
            this.weldanoItemListGrid1.Name = "weldanoItemListGrid1";
            this.weldanoItemListGrid1.Location = new System.Drawing.Point(382, 236);
            this.weldanoItemListGrid1.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.weldanoItemListGrid1);
            // alstItem
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(506, 236);
            this.alstItem.Size = new System.Drawing.Size(120, 22);
            this.alstItem.Enter += this.alstItem_Enter;
            this.alstItem.Leave += this.alstItem_Leave;
            this.gbWork.Controls.Add(this.alstItem);
            // lblRcvd
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Location = new System.Drawing.Point(630, 236);
            this.lblRcvd.Size = new System.Drawing.Size(120, 22);
            this.lblRcvd.Text = "Rcvd Amt";
            this.gbWork.Controls.Add(this.lblRcvd);
            // txtRcvdAmt
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.Location = new System.Drawing.Point(754, 236);
            this.txtRcvdAmt.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtRcvdAmt);
            // txtAgentComPer
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.Location = new System.Drawing.Point(878, 236);
            this.txtAgentComPer.Size = new System.Drawing.Size(120, 22);
            this.txtAgentComPer.KeyPress += this.txtAgentComPer_KeyPress;
            this.gbWork.Controls.Add(this.txtAgentComPer);
            // dtpOrderDate
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.Location = new System.Drawing.Point(10, 264);
            this.dtpOrderDate.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.dtpOrderDate);
            // txtOrderNo
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Location = new System.Drawing.Point(134, 264);
            this.txtOrderNo.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtOrderNo);
            // label28
            this.label28.Name = "label28";
            this.label28.Location = new System.Drawing.Point(258, 264);
            this.label28.Size = new System.Drawing.Size(120, 22);
            this.label28.Text = "&4 Agent :";
            this.gbWork.Controls.Add(this.label28);
            // label29
            this.label29.Name = "label29";
            this.label29.Location = new System.Drawing.Point(382, 264);
            this.label29.Size = new System.Drawing.Size(120, 22);
            this.label29.Text = "&4 Agent :";
            this.gbWork.Controls.Add(this.label29);
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(506, 264);
            this.alstAgent.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.alstAgent);
            // alstHaste
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.Location = new System.Drawing.Point(630, 264);
            this.alstHaste.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.alstHaste);
            // txtDeliveryBy
            this.txtDeliveryBy.Name = "txtDeliveryBy";
            this.txtDeliveryBy.Location = new System.Drawing.Point(754, 264);
            this.txtDeliveryBy.Size = new System.Drawing.Size(120, 22);
            this.txtDeliveryBy.KeyDown += this.txtDeliveryBy_KeyDown;
            this.gbWork.Controls.Add(this.txtDeliveryBy);
            // label17
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(878, 264);
            this.label17.Size = new System.Drawing.Size(120, 22);
            this.label17.Text = "Date:";
            this.gbWork.Controls.Add(this.label17);
            // ChkWithAddress
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Location = new System.Drawing.Point(10, 292);
            this.ChkWithAddress.Size = new System.Drawing.Size(120, 22);
            this.ChkWithAddress.Text = "With Address";
            this.gbWork.Controls.Add(this.ChkWithAddress);
            // label37
            this.label37.Name = "label37";
            this.label37.Location = new System.Drawing.Point(134, 292);
            this.label37.Size = new System.Drawing.Size(120, 22);
            this.label37.Text = "Taxable Amount:";
            this.gbWork.Controls.Add(this.label37);
            // txtTaxableAmt
            this.txtTaxableAmt.Name = "txtTaxableAmt";
            this.txtTaxableAmt.Location = new System.Drawing.Point(258, 292);
            this.txtTaxableAmt.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtTaxableAmt);
            // txtDiscAmt
            this.txtDiscAmt.Name = "txtDiscAmt";
            this.txtDiscAmt.Location = new System.Drawing.Point(382, 292);
            this.txtDiscAmt.Size = new System.Drawing.Size(120, 22);
            this.txtDiscAmt.KeyPress += this.txtDiscAmt_KeyPress;
            this.gbWork.Controls.Add(this.txtDiscAmt);
            // label34
            this.label34.Name = "label34";
            this.label34.Location = new System.Drawing.Point(506, 292);
            this.label34.Size = new System.Drawing.Size(120, 22);
            this.label34.Text = "Discper";
            this.gbWork.Controls.Add(this.label34);
            // txtDiscper
            this.txtDiscper.Name = "txtDiscper";
            this.txtDiscper.Location = new System.Drawing.Point(630, 292);
            this.txtDiscper.Size = new System.Drawing.Size(120, 22);
            this.txtDiscper.KeyPress += this.txtDiscper_KeyPress;
            this.gbWork.Controls.Add(this.txtDiscper);
            // label35
            this.label35.Name = "label35";
            this.label35.Location = new System.Drawing.Point(754, 292);
            this.label35.Size = new System.Drawing.Size(120, 22);
            this.label35.Text = "CGST Amt:";
            this.gbWork.Controls.Add(this.label35);
            // label46
            this.label46.Name = "label46";
            this.label46.Location = new System.Drawing.Point(878, 292);
            this.label46.Size = new System.Drawing.Size(120, 22);
            this.label46.Text = "Amt";
            this.gbWork.Controls.Add(this.label46);
            // label45
            this.label45.Name = "label45";
            this.label45.Location = new System.Drawing.Point(10, 320);
            this.label45.Size = new System.Drawing.Size(120, 22);
            this.label45.Text = "SGST Amt";
            this.gbWork.Controls.Add(this.label45);
            // txtsgstAmt
            this.txtsgstAmt.Name = "txtsgstAmt";
            this.txtsgstAmt.Location = new System.Drawing.Point(134, 320);
            this.txtsgstAmt.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtsgstAmt);
            // lbltaxPer
            this.lbltaxPer.Name = "lbltaxPer";
            this.lbltaxPer.Location = new System.Drawing.Point(258, 320);
            this.lbltaxPer.Size = new System.Drawing.Size(120, 22);
            this.lbltaxPer.Text = "CGST Amt:";
            this.gbWork.Controls.Add(this.lbltaxPer);
            // txtcgstAmt
            this.txtcgstAmt.Name = "txtcgstAmt";
            this.txtcgstAmt.Location = new System.Drawing.Point(382, 320);
            this.txtcgstAmt.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtcgstAmt);
            // txtsgstper
            this.txtsgstper.Name = "txtsgstper";
            this.txtsgstper.Location = new System.Drawing.Point(506, 320);
            this.txtsgstper.Size = new System.Drawing.Size(120, 22);
            this.txtsgstper.KeyPress += this.txtsgstper_KeyPress;
            this.gbWork.Controls.Add(this.txtsgstper);
            // lblVatPer
            this.lblVatPer.Name = "lblVatPer";
            this.lblVatPer.Location = new System.Drawing.Point(630, 320);
            this.lblVatPer.Size = new System.Drawing.Size(120, 22);
            this.lblVatPer.Text = "CGST Amt:";
            this.gbWork.Controls.Add(this.lblVatPer);
            // txtcgstper
            this.txtcgstper.Name = "txtcgstper";
            this.txtcgstper.Location = new System.Drawing.Point(754, 320);
            this.txtcgstper.Size = new System.Drawing.Size(120, 22);
            this.txtcgstper.KeyPress += this.txtcgstper_KeyPress;
            this.gbWork.Controls.Add(this.txtcgstper);
            // label30
            this.label30.Name = "label30";
            this.label30.Location = new System.Drawing.Point(878, 320);
            this.label30.Size = new System.Drawing.Size(120, 22);
            this.label30.Text = "Total GST:";
            this.gbWork.Controls.Add(this.label30);
            // txtigstAmt
            this.txtigstAmt.Name = "txtigstAmt";
            this.txtigstAmt.Location = new System.Drawing.Point(10, 348);
            this.txtigstAmt.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtigstAmt);
            // label31
            this.label31.Name = "label31";
            this.label31.Location = new System.Drawing.Point(134, 348);
            this.label31.Size = new System.Drawing.Size(120, 22);
            this.label31.Text = "IGST Amt:";
            this.gbWork.Controls.Add(this.label31);
            // txtIgstPer
            this.txtIgstPer.Name = "txtIgstPer";
            this.txtIgstPer.Location = new System.Drawing.Point(258, 348);
            this.txtIgstPer.Size = new System.Drawing.Size(120, 22);
            this.txtIgstPer.KeyPress += this.txtIgstPer_KeyPress;
            this.gbWork.Controls.Add(this.txtIgstPer);
            // txtNetAmt
            this.txtNetAmt.Name = "txtNetAmt";
            this.txtNetAmt.Location = new System.Drawing.Point(382, 348);
            this.txtNetAmt.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtNetAmt);
            // label33
            this.label33.Name = "label33";
            this.label33.Location = new System.Drawing.Point(506, 348);
            this.label33.Size = new System.Drawing.Size(120, 22);
            this.label33.Text = "Total";
            this.gbWork.Controls.Add(this.label33);
            // txtTotal1
            this.txtTotal1.Name = "txtTotal1";
            this.txtTotal1.Location = new System.Drawing.Point(630, 348);
            this.txtTotal1.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtTotal1);
            // label32
            this.label32.Name = "label32";
            this.label32.Location = new System.Drawing.Point(754, 348);
            this.label32.Size = new System.Drawing.Size(120, 22);
            this.label32.Text = "Total GST:";
            this.gbWork.Controls.Add(this.label32);
            // txtTotalGST
            this.txtTotalGST.Name = "txtTotalGST";
            this.txtTotalGST.Location = new System.Drawing.Point(878, 348);
            this.txtTotalGST.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtTotalGST);
            // label39
            this.label39.Name = "label39";
            this.label39.Location = new System.Drawing.Point(10, 376);
            this.label39.Size = new System.Drawing.Size(120, 22);
            this.label39.Text = "Unit";
            this.gbWork.Controls.Add(this.label39);
            // label38
            this.label38.Name = "label38";
            this.label38.Location = new System.Drawing.Point(134, 376);
            this.label38.Size = new System.Drawing.Size(120, 22);
            this.label38.Text = "Unit";
            this.gbWork.Controls.Add(this.label38);
            // cmbUnit
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Location = new System.Drawing.Point(258, 376);
            this.cmbUnit.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.cmbUnit);
            // alstHSNCode
            this.alstHSNCode.Name = "alstHSNCode";
            this.alstHSNCode.Location = new System.Drawing.Point(382, 376);
            this.alstHSNCode.Size = new System.Drawing.Size(120, 22);
            this.alstHSNCode.Enter += this.alstHSNCode_Enter;
            this.gbWork.Controls.Add(this.alstHSNCode);
            // cmbInvType
            this.cmbInvType.Name = "cmbInvType";
            this.cmbInvType.Location = new System.Drawing.Point(506, 376);
            this.cmbInvType.Size = new System.Drawing.Size(120, 22);
            this.cmbInvType.SelectedIndexChanged += this.cmbInvType_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbInvType);
            // cmbtaxtype
            this.cmbtaxtype.Name = "cmbtaxtype";
            this.cmbtaxtype.Location = new System.Drawing.Point(630, 376);
            this.cmbtaxtype.Size = new System.Drawing.Size(120, 22);
            this.cmbtaxtype.SelectedIndexChanged += this.cmbtaxtype_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbtaxtype);
            // cmbPCSMtrs
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.Location = new System.Drawing.Point(754, 376);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(120, 22);
            this.cmbPCSMtrs.SelectedIndexChanged += this.cmbPCSMtrs_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbPCSMtrs);
            // label40
            this.label40.Name = "label40";
            this.label40.Location = new System.Drawing.Point(878, 376);
            this.label40.Size = new System.Drawing.Size(120, 22);
            this.label40.Text = "Cash/Cred";
            this.gbWork.Controls.Add(this.label40);
            // label42
            this.label42.Name = "label42";
            this.label42.Location = new System.Drawing.Point(10, 404);
            this.label42.Size = new System.Drawing.Size(120, 22);
            this.label42.Text = "Mtrs";
            this.gbWork.Controls.Add(this.label42);
            // txtMtrs
            this.txtMtrs.Name = "txtMtrs";
            this.txtMtrs.Location = new System.Drawing.Point(134, 404);
            this.txtMtrs.Size = new System.Drawing.Size(120, 22);
            this.txtMtrs.KeyPress += this.txtMtrs_KeyPress;
            this.gbWork.Controls.Add(this.txtMtrs);
            // txtGStateCode
            this.txtGStateCode.Name = "txtGStateCode";
            this.txtGStateCode.Location = new System.Drawing.Point(258, 404);
            this.txtGStateCode.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtGStateCode);
            // label44
            this.label44.Name = "label44";
            this.label44.Location = new System.Drawing.Point(382, 404);
            this.label44.Size = new System.Drawing.Size(120, 22);
            this.label44.Text = "Tran Remarks";
            this.gbWork.Controls.Add(this.label44);
            // txtTranRemarks
            this.txtTranRemarks.Name = "txtTranRemarks";
            this.txtTranRemarks.Location = new System.Drawing.Point(506, 404);
            this.txtTranRemarks.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtTranRemarks);
            // label52
            this.label52.Name = "label52";
            this.label52.Location = new System.Drawing.Point(630, 404);
            this.label52.Size = new System.Drawing.Size(120, 22);
            this.label52.Text = "GST Type :";
            this.gbWork.Controls.Add(this.label52);
            // cmbRegisterd
            this.cmbRegisterd.Name = "cmbRegisterd";
            this.cmbRegisterd.Location = new System.Drawing.Point(754, 404);
            this.cmbRegisterd.Size = new System.Drawing.Size(120, 22);
            this.cmbRegisterd.SelectedIndexChanged += this.cmbRegisterd_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbRegisterd);
            // chkIsIGST
            this.chkIsIGST.Name = "chkIsIGST";
            this.chkIsIGST.Location = new System.Drawing.Point(878, 404);
            this.chkIsIGST.Size = new System.Drawing.Size(120, 22);
            this.chkIsIGST.Text = "Export IGST";
            this.gbWork.Controls.Add(this.chkIsIGST);
            // alstTransport
            this.alstTransport.Name = "alstTransport";
            this.alstTransport.Location = new System.Drawing.Point(10, 432);
            this.alstTransport.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.alstTransport);
            // label47
            this.label47.Name = "label47";
            this.label47.Location = new System.Drawing.Point(134, 432);
            this.label47.Size = new System.Drawing.Size(120, 22);
            this.label47.Text = "Distance:";
            this.gbWork.Controls.Add(this.label47);
            // txtDistance
            this.txtDistance.Name = "txtDistance";
            this.txtDistance.Location = new System.Drawing.Point(258, 432);
            this.txtDistance.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtDistance);
            // label48
            this.label48.Name = "label48";
            this.label48.Location = new System.Drawing.Point(382, 432);
            this.label48.Size = new System.Drawing.Size(120, 22);
            this.label48.Text = "vehicle No:";
            this.gbWork.Controls.Add(this.label48);
            // txtvehicleNo
            this.txtvehicleNo.Name = "txtvehicleNo";
            this.txtvehicleNo.Location = new System.Drawing.Point(506, 432);
            this.txtvehicleNo.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtvehicleNo);
            // label50
            this.label50.Name = "label50";
            this.label50.Location = new System.Drawing.Point(630, 432);
            this.label50.Size = new System.Drawing.Size(120, 22);
            this.label50.Text = "E-WayNo:";
            this.gbWork.Controls.Add(this.label50);
            // txtEwayBillNo
            this.txtEwayBillNo.Name = "txtEwayBillNo";
            this.txtEwayBillNo.Location = new System.Drawing.Point(754, 432);
            this.txtEwayBillNo.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtEwayBillNo);
            // txtNoOfBales
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.Location = new System.Drawing.Point(878, 432);
            this.txtNoOfBales.Size = new System.Drawing.Size(120, 22);
            this.txtNoOfBales.Enter += this.txtNoOfBales_Enter;
            this.gbWork.Controls.Add(this.txtNoOfBales);
            // label19
            this.label19.Name = "label19";
            this.label19.Location = new System.Drawing.Point(10, 460);
            this.label19.Size = new System.Drawing.Size(120, 22);
            this.label19.Text = "Bale No :";
            this.gbWork.Controls.Add(this.label19);
            // txtBaleNo
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(134, 460);
            this.txtBaleNo.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtBaleNo);
            // txtStrInvNo
            this.txtStrInvNo.Name = "txtStrInvNo";
            this.txtStrInvNo.Location = new System.Drawing.Point(258, 460);
            this.txtStrInvNo.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtStrInvNo);
            // txtBarCode
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Location = new System.Drawing.Point(382, 460);
            this.txtBarCode.Size = new System.Drawing.Size(120, 22);
            this.txtBarCode.Leave += this.txtBarCode_Leave;
            this.gbWork.Controls.Add(this.txtBarCode);
            // label51
            this.label51.Name = "label51";
            this.label51.Location = new System.Drawing.Point(506, 460);
            this.label51.Size = new System.Drawing.Size(120, 22);
            this.label51.Text = "Godown";
            this.gbWork.Controls.Add(this.label51);
            // label53
            this.label53.Name = "label53";
            this.label53.Location = new System.Drawing.Point(630, 460);
            this.label53.Size = new System.Drawing.Size(120, 22);
            this.label53.Text = "Godown";
            this.gbWork.Controls.Add(this.label53);
            // cmbGoDown
            this.cmbGoDown.Name = "cmbGoDown";
            this.cmbGoDown.Location = new System.Drawing.Point(754, 460);
            this.cmbGoDown.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.cmbGoDown);
            // label21
            this.label21.Name = "label21";
            this.label21.Location = new System.Drawing.Point(878, 460);
            this.label21.Size = new System.Drawing.Size(120, 22);
            this.label21.Text = "Type:";
            this.label21.Click += this.label21_Click;
            this.gbWork.Controls.Add(this.label21);
            // cmbItemCategory
            this.cmbItemCategory.Name = "cmbItemCategory";
            this.cmbItemCategory.Location = new System.Drawing.Point(10, 488);
            this.cmbItemCategory.Size = new System.Drawing.Size(120, 22);
            this.cmbItemCategory.SelectedIndexChanged += this.cmbItemCategory_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbItemCategory);
            // label41
            this.label41.Name = "label41";
            this.label41.Location = new System.Drawing.Point(134, 488);
            this.label41.Size = new System.Drawing.Size(120, 22);
            this.label41.Text = "Purchase  Type:";
            this.gbWork.Controls.Add(this.label41);
            // cmbCategory
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Location = new System.Drawing.Point(258, 488);
            this.cmbCategory.Size = new System.Drawing.Size(120, 22);
            this.cmbCategory.SelectedIndexChanged += this.cmbCategory_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbCategory);
            // label43
            this.label43.Name = "label43";
            this.label43.Location = new System.Drawing.Point(382, 488);
            this.label43.Size = new System.Drawing.Size(120, 22);
            this.label43.Text = "Invoicetype";
            this.gbWork.Controls.Add(this.label43);
            // cmbinvoicetype
            this.cmbinvoicetype.Name = "cmbinvoicetype";
            this.cmbinvoicetype.Location = new System.Drawing.Point(506, 488);
            this.cmbinvoicetype.Size = new System.Drawing.Size(120, 22);
            this.cmbinvoicetype.SelectedIndexChanged += this.cmbinvoicetype_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbinvoicetype);
            // txtProformaNo
            this.txtProformaNo.Name = "txtProformaNo";
            this.txtProformaNo.Location = new System.Drawing.Point(630, 488);
            this.txtProformaNo.Size = new System.Drawing.Size(120, 22);
            this.gbWork.Controls.Add(this.txtProformaNo);
            // label92
            this.label92.Name = "label92";
            this.label92.Location = new System.Drawing.Point(754, 488);
            this.label92.Size = new System.Drawing.Size(120, 22);
            this.label92.Text = "Type:";
            this.gbWork.Controls.Add(this.label92);
            // cmbCustType
            this.cmbCustType.Name = "cmbCustType";
            this.cmbCustType.Location = new System.Drawing.Point(878, 488);
            this.cmbCustType.Size = new System.Drawing.Size(120, 22);
            this.cmbCustType.SelectedIndexChanged += this.cmbCustType_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbCustType);
            // label49
            this.label49.Name = "label49";
            this.label49.Location = new System.Drawing.Point(10, 516);
            this.label49.Size = new System.Drawing.Size(120, 22);
            this.label49.Text = "Sale Type";
            this.gbWork.Controls.Add(this.label49);
            // txtSalesType
            this.txtSalesType.Name = "txtSalesType";
            this.txtSalesType.Location = new System.Drawing.Point(134, 516);
            this.txtSalesType.Size = new System.Drawing.Size(120, 22);
            this.txtSalesType.KeyDown += this.txtSalesType_KeyDown;
            this.gbWork.Controls.Add(this.txtSalesType);
            // cmbtcs
            this.cmbtcs.Name = "cmbtcs";
            this.cmbtcs.Location = new System.Drawing.Point(258, 516);
            this.cmbtcs.Size = new System.Drawing.Size(120, 22);
            this.cmbtcs.SelectedIndexChanged += this.cmbtcs_SelectedIndexChanged;
            this.gbWork.Controls.Add(this.cmbtcs);
            // btnUnlock
            this.btnUnlock.Name = "btnUnlock";
            this.btnUnlock.Location = new System.Drawing.Point(382, 516);
            this.btnUnlock.Size = new System.Drawing.Size(120, 22);
            this.btnUnlock.Text = "Unlock";
            this.btnUnlock.Click += this.btnUnlock_Click;
            this.gbWork.Controls.Add(this.btnUnlock);
            // lblCustomerTurnover
            this.lblCustomerTurnover.Name = "lblCustomerTurnover";
            this.lblCustomerTurnover.Location = new System.Drawing.Point(506, 516);
            this.lblCustomerTurnover.Size = new System.Drawing.Size(120, 22);
            this.lblCustomerTurnover.Text = "Customer Turnover";
            this.gbWork.Controls.Add(this.lblCustomerTurnover);
            // label24
            this.label24.Name = "label24";
            this.label24.Location = new System.Drawing.Point(630, 516);
            this.label24.Size = new System.Drawing.Size(120, 22);
            this.label24.Text = "Net Amt";
            this.gbWork.Controls.Add(this.label24);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Name = "frmGInvoiceGARRERELNew";
            this.Text = "G Invoice GARREREL";
            this.Load += this.frmGInvoiceGARRERELNew_Load;
            this.FormClosed += this.frmGInvoiceGARRERELNew_FormClosed;
            this.Activated += this.frmGInvoiceGARRERELNew_Activated;
            this.KeyPress += this.frmGInvoiceGARRERELNew_KeyPress;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.alstHaste.ShowList += this.alstHaste_ShowList;
            this.alstTransport.SelIndexChanged += this.alstTransport_SelIndexChanged;
            this.alstTransport.ShowList += this.alstTransport_ShowList;
            this.alstHSNCode.ShowList += this.alstHSNCode_ShowList;
            this.alstcustomerNew.ShowList += this.alstcustomerNew_ShowList;
            this.alstcustomerNew.SelIndexChanged += this.alstcustomerNew_SelIndexChanged;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.alstHaste.SelIndexChanged += this.alstHaste_SelIndexChanged;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
