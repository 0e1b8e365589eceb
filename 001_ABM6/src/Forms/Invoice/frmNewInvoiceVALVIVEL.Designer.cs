// No piece of frmNewInvoiceVALVIVEL holds InitializeComponent: this one creates the controls its code uses, laid out
// plainly as frmNewInvoice.Designer.cs (the sales invoice of the same family), with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmNewInvoiceVALVIVEL
    {
        private void InitializeComponent()
        {
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtid = new System.Windows.Forms.TextBox();
            this.txtTranRemarks = new System.Windows.Forms.TextBox();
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
            this.label10 = new System.Windows.Forms.Label();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtTrnasBaleNo = new System.Windows.Forms.TextBox();
            this.txtMtrs = new System.Windows.Forms.TextBox();
            this.txtDesign = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.txtCustClosing = new System.Windows.Forms.TextBox();
            this.cmbratelist = new System.Windows.Forms.ComboBox();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.alstcustomerNew = new ObbeNix.ObbeNixGrid();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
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
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(290, 10);
            this.btnSave.Size = new System.Drawing.Size(130, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.TabIndex = 2;
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(430, 10);
            this.txtid.Size = new System.Drawing.Size(130, 24);
            this.txtid.Name = "txtid";
            this.txtid.TabIndex = 3;
            // 
            // txtTranRemarks
            // 
            this.txtTranRemarks.Location = new System.Drawing.Point(570, 10);
            this.txtTranRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtTranRemarks.Name = "txtTranRemarks";
            this.txtTranRemarks.TabIndex = 4;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(710, 10);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            this.txtCity.TabIndex = 5;
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(0, 25);
            this.gbWork.Size = new System.Drawing.Size(1010, 660);
            this.gbWork.Name = "gbWork";
            this.gbWork.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(10, 40);
            this.groupBox2.Size = new System.Drawing.Size(130, 24);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 7;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 400);
            this.dataGridView1.Size = new System.Drawing.Size(900, 200);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 8;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(150, 40);
            this.txtRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.TabIndex = 9;
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.Location = new System.Drawing.Point(290, 40);
            this.dtpChallanDate.Size = new System.Drawing.Size(130, 24);
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChallanDate.CustomFormat = "dd/MM/yyyy";
            this.dtpChallanDate.TabIndex = 10;
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.Location = new System.Drawing.Point(430, 40);
            this.dtpLrDate.Size = new System.Drawing.Size(130, 24);
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLrDate.CustomFormat = "dd/MM/yyyy";
            this.dtpLrDate.TabIndex = 11;
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(570, 40);
            this.dtpDate.Size = new System.Drawing.Size(130, 24);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.TabIndex = 12;
            // 
            // txtChallanNo
            // 
            this.txtChallanNo.Location = new System.Drawing.Point(710, 40);
            this.txtChallanNo.Size = new System.Drawing.Size(130, 24);
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.TabIndex = 13;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(850, 40);
            this.txtLrNo.Size = new System.Drawing.Size(130, 24);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.TabIndex = 14;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(10, 70);
            this.txtInvNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.TabIndex = 15;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(150, 70);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.TabIndex = 16;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(290, 70);
            this.txtSuffix.Size = new System.Drawing.Size(130, 24);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.TabIndex = 17;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(430, 70);
            this.txtPrefix.Size = new System.Drawing.Size(130, 24);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.TabIndex = 18;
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
            // alstDelivery
            // 
            this.alstDelivery.Location = new System.Drawing.Point(850, 70);
            this.alstDelivery.Size = new System.Drawing.Size(130, 24);
            this.alstDelivery.Name = "alstDelivery";
            this.alstDelivery.TabIndex = 21;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 100);
            this.label10.Size = new System.Drawing.Size(130, 24);
            this.label10.Name = "label10";
            this.label10.Text = "No. Of Bales :";
            this.label10.TabIndex = 22;
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(150, 100);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            this.gbMain.TabIndex = 23;
            // 
            // txtNoOfBales
            // 
            this.txtNoOfBales.Location = new System.Drawing.Point(290, 100);
            this.txtNoOfBales.Size = new System.Drawing.Size(130, 24);
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.TabIndex = 24;
            // 
            // txtBaleNo
            // 
            this.txtBaleNo.Location = new System.Drawing.Point(430, 100);
            this.txtBaleNo.Size = new System.Drawing.Size(130, 24);
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.TabIndex = 25;
            // 
            // alstHaste
            // 
            this.alstHaste.Location = new System.Drawing.Point(570, 100);
            this.alstHaste.Size = new System.Drawing.Size(130, 24);
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.TabIndex = 26;
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(710, 100);
            this.txtDeliveryAt.Size = new System.Drawing.Size(130, 24);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.TabIndex = 27;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(850, 100);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.TabIndex = 28;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(10, 130);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "PrintPreview";
            this.chkPrintPreview.TabIndex = 29;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(150, 130);
            this.label23.Size = new System.Drawing.Size(130, 24);
            this.label23.Name = "label23";
            this.label23.Text = "Days";
            this.label23.TabIndex = 30;
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(290, 130);
            this.txtTotal.Size = new System.Drawing.Size(130, 24);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.TabIndex = 31;
            // 
            // txtP
            // 
            this.txtP.Location = new System.Drawing.Point(430, 130);
            this.txtP.Size = new System.Drawing.Size(130, 24);
            this.txtP.Name = "txtP";
            this.txtP.TabIndex = 32;
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Location = new System.Drawing.Point(570, 130);
            this.cmbCashCredit.Size = new System.Drawing.Size(130, 24);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.TabIndex = 33;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(710, 130);
            this.groupBox1.Size = new System.Drawing.Size(130, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 34;
            // 
            // txtTrnasBaleNo
            // 
            this.txtTrnasBaleNo.Location = new System.Drawing.Point(850, 130);
            this.txtTrnasBaleNo.Size = new System.Drawing.Size(130, 24);
            this.txtTrnasBaleNo.Name = "txtTrnasBaleNo";
            this.txtTrnasBaleNo.TabIndex = 35;
            // 
            // txtMtrs
            // 
            this.txtMtrs.Location = new System.Drawing.Point(10, 160);
            this.txtMtrs.Size = new System.Drawing.Size(130, 24);
            this.txtMtrs.Name = "txtMtrs";
            this.txtMtrs.TabIndex = 36;
            // 
            // txtDesign
            // 
            this.txtDesign.Location = new System.Drawing.Point(150, 160);
            this.txtDesign.Size = new System.Drawing.Size(130, 24);
            this.txtDesign.Name = "txtDesign";
            this.txtDesign.TabIndex = 37;
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(290, 160);
            this.txtRate.Size = new System.Drawing.Size(130, 24);
            this.txtRate.Name = "txtRate";
            this.txtRate.TabIndex = 38;
            // 
            // txtPcs
            // 
            this.txtPcs.Location = new System.Drawing.Point(430, 160);
            this.txtPcs.Size = new System.Drawing.Size(130, 24);
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.TabIndex = 39;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(570, 160);
            this.btnAdd.Size = new System.Drawing.Size(130, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "Add";
            this.btnAdd.TabIndex = 40;
            // 
            // txtItemRemarks
            // 
            this.txtItemRemarks.Location = new System.Drawing.Point(710, 160);
            this.txtItemRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.TabIndex = 41;
            // 
            // cmbGroup
            // 
            this.cmbGroup.Location = new System.Drawing.Point(850, 160);
            this.cmbGroup.Size = new System.Drawing.Size(130, 24);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.TabIndex = 42;
            // 
            // txtpymtdays
            // 
            this.txtpymtdays.Location = new System.Drawing.Point(10, 190);
            this.txtpymtdays.Size = new System.Drawing.Size(130, 24);
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.TabIndex = 43;
            // 
            // txtCustClosing
            // 
            this.txtCustClosing.Location = new System.Drawing.Point(150, 190);
            this.txtCustClosing.Size = new System.Drawing.Size(130, 24);
            this.txtCustClosing.Name = "txtCustClosing";
            this.txtCustClosing.TabIndex = 44;
            // 
            // cmbratelist
            // 
            this.cmbratelist.Location = new System.Drawing.Point(290, 190);
            this.cmbratelist.Size = new System.Drawing.Size(130, 24);
            this.cmbratelist.Name = "cmbratelist";
            this.cmbratelist.TabIndex = 45;
            // 
            // cmbPCSMtrs
            // 
            this.cmbPCSMtrs.Location = new System.Drawing.Point(430, 190);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(130, 24);
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.TabIndex = 46;
            // 
            // alstcustomerNew
            // 
            this.alstcustomerNew.Location = new System.Drawing.Point(570, 190);
            this.alstcustomerNew.Size = new System.Drawing.Size(130, 24);
            this.alstcustomerNew.Name = "alstcustomerNew";
            this.alstcustomerNew.TabIndex = 47;
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(710, 190);
            this.alstItem.Size = new System.Drawing.Size(130, 24);
            this.alstItem.Name = "alstItem";
            this.alstItem.TabIndex = 48;
            // 
            // lblRcvd
            // 
            this.lblRcvd.Location = new System.Drawing.Point(850, 190);
            this.lblRcvd.Size = new System.Drawing.Size(130, 24);
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Text = "Rcvd";
            this.lblRcvd.TabIndex = 49;
            // 
            // txtRcvdAmt
            // 
            this.txtRcvdAmt.Location = new System.Drawing.Point(10, 220);
            this.txtRcvdAmt.Size = new System.Drawing.Size(130, 24);
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.TabIndex = 50;
            // 
            // txtAgentComPer
            // 
            this.txtAgentComPer.Location = new System.Drawing.Point(150, 220);
            this.txtAgentComPer.Size = new System.Drawing.Size(130, 24);
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.TabIndex = 51;
            // 
            // dtpOrderDate
            // 
            this.dtpOrderDate.Location = new System.Drawing.Point(290, 220);
            this.dtpOrderDate.Size = new System.Drawing.Size(130, 24);
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpOrderDate.CustomFormat = "dd/MM/yyyy";
            this.dtpOrderDate.TabIndex = 52;
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.Location = new System.Drawing.Point(430, 220);
            this.txtOrderNo.Size = new System.Drawing.Size(130, 24);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.TabIndex = 53;
            // 
            // cmbUnit
            // 
            this.cmbUnit.Location = new System.Drawing.Point(570, 220);
            this.cmbUnit.Size = new System.Drawing.Size(130, 24);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.TabIndex = 54;
            this.Load += this.frmNewInvoiceVALVIVEL_Load;
            this.alstcustomerNew.ShowList += this.alstcustomerNew_ShowList;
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
            this.Activated += this.frmNewInvoiceVALVIVEL_Activated;
            this.txtPcs.KeyPress += this.txtPcs_KeyPress;
            this.txtRate.KeyPress += this.txtRate_KeyPress;
            this.alstcustomerNew.Load += this.alstcustomerNew_Load;
            this.alstAgent.Load += this.alstAgent_Load;
            this.gbWork.Enter += this.gbWork_Enter;
            this.dataGridView1.CellContentClick += this.dataGridView1_CellContentClick;
            this.txtPcs.Enter += this.txtPcs_Enter;
            this.txtRate.Enter += this.txtRate_Enter;
            this.txtItemRemarks.Enter += this.txtItemRemarks_Enter;
            this.txtChallanNo.Enter += this.txtChallanNo_Enter;
            this.txtLrNo.Enter += this.txtLrNo_Enter;
            this.txtNoOfBales.Enter += this.txtNoOfBales_Enter;
            this.btnAdd.Leave += this.btnAdd_Leave;
            this.cmbGroup.KeyPress += this.cmbGroup_KeyPress;
            this.KeyPress += this.frmNewInvoiceVALVIVEL_KeyPress;
            this.alstcustomerNew.KeyPress += this.alstcustomerNew_KeyPress;
            this.cmbGroup.SelectedIndexChanged += this.cmbGroup_SelectedIndexChanged;
            this.txtPcs.TextChanged += this.txtPcs_TextChanged;
            this.txtNoOfBales.TextChanged += this.txtNoOfBales_TextChanged;
            this.alstItem.Load += this.alstItem_Load;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.txtDeliveryAt.TextChanged += this.txtDeliveryAt_TextChanged;
            this.txtTranRemarks.KeyDown += this.txtTranRemarks_KeyDown;
            this.txtRemarks.KeyDown += this.txtRemarks_KeyDown;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.cmbGroup.Enter += this.cmbGroup_Enter;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.txtNoOfBales.KeyPress += this.txtNoOfBales_KeyPress;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.groupBox1.Enter += this.groupBox1_Enter;
            this.alstHaste.ShowList += this.alstHaste_ShowList;
            this.KeyDown += this.frmNewInvoiceVALVIVEL_KeyDown;
            this.txtDesign.KeyDown += this.txtDesign_KeyDown;
            this.groupBox2.Enter += this.groupBox2_Enter;
            this.cmbSales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            this.txtDeliveryAt.KeyDown += this.txtDeliveryAt_KeyDown;
            this.label10.Click += this.label10_Click;
            this.label23.Click += this.label23_Click;
            this.alstHaste.Load += this.alstHaste_Load;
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
            this.FormClosed += this.frmNewInvoiceVALVIVEL_FormClosed;
            // 
            // frmNewInvoiceVALVIVEL
            // 
            this.ClientSize = new System.Drawing.Size(1000, 690);
            this.Controls.Add(this.gbWork);
            this.gbWork.Controls.Add(this.cmbSales);
            this.gbWork.Controls.Add(this.btnCancel);
            this.gbWork.Controls.Add(this.btnSave);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.txtTranRemarks);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.groupBox2);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.dtpChallanDate);
            this.gbWork.Controls.Add(this.dtpLrDate);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.txtChallanNo);
            this.gbWork.Controls.Add(this.txtLrNo);
            this.gbWork.Controls.Add(this.txtInvNo);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.gbWork.Controls.Add(this.txtSuffix);
            this.gbWork.Controls.Add(this.txtPrefix);
            this.gbWork.Controls.Add(this.alstAgent);
            this.gbWork.Controls.Add(this.alstTrasport);
            this.gbWork.Controls.Add(this.alstDelivery);
            this.gbWork.Controls.Add(this.label10);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.gbWork.Controls.Add(this.txtNoOfBales);
            this.gbWork.Controls.Add(this.txtBaleNo);
            this.gbWork.Controls.Add(this.alstHaste);
            this.gbWork.Controls.Add(this.txtDeliveryAt);
            this.gbWork.Controls.Add(this.txtTransport);
            this.gbWork.Controls.Add(this.chkPrintPreview);
            this.gbWork.Controls.Add(this.label23);
            this.gbWork.Controls.Add(this.txtTotal);
            this.gbWork.Controls.Add(this.txtP);
            this.gbWork.Controls.Add(this.cmbCashCredit);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.txtTrnasBaleNo);
            this.gbWork.Controls.Add(this.txtMtrs);
            this.gbWork.Controls.Add(this.txtDesign);
            this.gbWork.Controls.Add(this.txtRate);
            this.gbWork.Controls.Add(this.txtPcs);
            this.gbWork.Controls.Add(this.btnAdd);
            this.gbWork.Controls.Add(this.txtItemRemarks);
            this.gbWork.Controls.Add(this.cmbGroup);
            this.gbWork.Controls.Add(this.txtpymtdays);
            this.gbWork.Controls.Add(this.txtCustClosing);
            this.gbWork.Controls.Add(this.cmbratelist);
            this.gbWork.Controls.Add(this.cmbPCSMtrs);
            this.gbWork.Controls.Add(this.alstcustomerNew);
            this.gbWork.Controls.Add(this.alstItem);
            this.gbWork.Controls.Add(this.lblRcvd);
            this.gbWork.Controls.Add(this.txtRcvdAmt);
            this.gbWork.Controls.Add(this.txtAgentComPer);
            this.gbWork.Controls.Add(this.dtpOrderDate);
            this.gbWork.Controls.Add(this.txtOrderNo);
            this.gbWork.Controls.Add(this.cmbUnit);
            this.KeyPreview = true;
            this.Name = "frmNewInvoiceVALVIVEL";
            this.Text = "New Invoice VALVIVEL";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
