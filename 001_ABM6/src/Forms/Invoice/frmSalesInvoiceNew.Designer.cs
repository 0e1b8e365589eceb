// No piece of frmSalesInvoiceNew holds InitializeComponent: this one creates the controls its code uses, laid out
// plainly as frmNewInvoice.Designer.cs (the sales invoice of the same family), with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmSalesInvoiceNew
    {
        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.dtpLRDate = new System.Windows.Forms.DateTimePicker();
            this.dtpOADate = new System.Windows.Forms.DateTimePicker();
            this.dtporderdate = new System.Windows.Forms.DateTimePicker();
            this.txtLRno = new System.Windows.Forms.TextBox();
            this.cmbcash = new System.Windows.Forms.ComboBox();
            this.cmbTax2 = new System.Windows.Forms.ComboBox();
            this.cmbInvType = new System.Windows.Forms.ComboBox();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.cmbtaxtype = new System.Windows.Forms.ComboBox();
            this.cmbTax1 = new System.Windows.Forms.ComboBox();
            this.txtremarks = new System.Windows.Forms.TextBox();
            this.txtorderno = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.dtpInvoiceDate = new System.Windows.Forms.DateTimePicker();
            this.txtchallanno = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.cmbOANo = new System.Windows.Forms.ComboBox();
            this.txtpendingqty = new System.Windows.Forms.TextBox();
            this.txtrcvdqty = new System.Windows.Forms.TextBox();
            this.txtOrderqty = new System.Windows.Forms.TextBox();
            this.cmbTax3 = new System.Windows.Forms.ComboBox();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.txtStockQty = new System.Windows.Forms.TextBox();
            this.txtDesign = new System.Windows.Forms.TextBox();
            this.txtCustClosing = new System.Windows.Forms.TextBox();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.alstHaste = new ObbeNix.ObbeNixGrid();
            this.alstAgent = new ObbeNix.ObbeNixGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(10, 10);
            this.btnSave.Size = new System.Drawing.Size(130, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(150, 10);
            this.btnCancel.Size = new System.Drawing.Size(130, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TabIndex = 1;
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(290, 10);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            this.gbMain.TabIndex = 2;
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(0, 25);
            this.gbWork.Size = new System.Drawing.Size(1010, 660);
            this.gbWork.Name = "gbWork";
            this.gbWork.TabIndex = 3;
            // 
            // dtpLRDate
            // 
            this.dtpLRDate.Location = new System.Drawing.Point(570, 10);
            this.dtpLRDate.Size = new System.Drawing.Size(130, 24);
            this.dtpLRDate.Name = "dtpLRDate";
            this.dtpLRDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLRDate.CustomFormat = "dd/MM/yyyy";
            this.dtpLRDate.TabIndex = 4;
            // 
            // dtpOADate
            // 
            this.dtpOADate.Location = new System.Drawing.Point(710, 10);
            this.dtpOADate.Size = new System.Drawing.Size(130, 24);
            this.dtpOADate.Name = "dtpOADate";
            this.dtpOADate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpOADate.CustomFormat = "dd/MM/yyyy";
            this.dtpOADate.TabIndex = 5;
            // 
            // dtporderdate
            // 
            this.dtporderdate.Location = new System.Drawing.Point(850, 10);
            this.dtporderdate.Size = new System.Drawing.Size(130, 24);
            this.dtporderdate.Name = "dtporderdate";
            this.dtporderdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtporderdate.CustomFormat = "dd/MM/yyyy";
            this.dtporderdate.TabIndex = 6;
            // 
            // txtLRno
            // 
            this.txtLRno.Location = new System.Drawing.Point(10, 40);
            this.txtLRno.Size = new System.Drawing.Size(130, 24);
            this.txtLRno.Name = "txtLRno";
            this.txtLRno.TabIndex = 7;
            // 
            // cmbcash
            // 
            this.cmbcash.Location = new System.Drawing.Point(150, 40);
            this.cmbcash.Size = new System.Drawing.Size(130, 24);
            this.cmbcash.Name = "cmbcash";
            this.cmbcash.TabIndex = 8;
            // 
            // cmbTax2
            // 
            this.cmbTax2.Location = new System.Drawing.Point(290, 40);
            this.cmbTax2.Size = new System.Drawing.Size(130, 24);
            this.cmbTax2.Name = "cmbTax2";
            this.cmbTax2.TabIndex = 9;
            // 
            // cmbInvType
            // 
            this.cmbInvType.Location = new System.Drawing.Point(430, 40);
            this.cmbInvType.Size = new System.Drawing.Size(130, 24);
            this.cmbInvType.Name = "cmbInvType";
            this.cmbInvType.TabIndex = 10;
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(570, 40);
            this.txtDeliveryAt.Size = new System.Drawing.Size(130, 24);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.TabIndex = 11;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(710, 40);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.TabIndex = 12;
            // 
            // cmbtaxtype
            // 
            this.cmbtaxtype.Location = new System.Drawing.Point(850, 40);
            this.cmbtaxtype.Size = new System.Drawing.Size(130, 24);
            this.cmbtaxtype.Name = "cmbtaxtype";
            this.cmbtaxtype.TabIndex = 13;
            // 
            // cmbTax1
            // 
            this.cmbTax1.Location = new System.Drawing.Point(10, 70);
            this.cmbTax1.Size = new System.Drawing.Size(130, 24);
            this.cmbTax1.Name = "cmbTax1";
            this.cmbTax1.TabIndex = 14;
            // 
            // txtremarks
            // 
            this.txtremarks.Location = new System.Drawing.Point(150, 70);
            this.txtremarks.Size = new System.Drawing.Size(130, 24);
            this.txtremarks.Name = "txtremarks";
            this.txtremarks.TabIndex = 15;
            // 
            // txtorderno
            // 
            this.txtorderno.Location = new System.Drawing.Point(290, 70);
            this.txtorderno.Size = new System.Drawing.Size(130, 24);
            this.txtorderno.Name = "txtorderno";
            this.txtorderno.TabIndex = 16;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 400);
            this.dataGridView1.Size = new System.Drawing.Size(900, 200);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 17;
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.Location = new System.Drawing.Point(430, 70);
            this.dtpChallanDate.Size = new System.Drawing.Size(130, 24);
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChallanDate.CustomFormat = "dd/MM/yyyy";
            this.dtpChallanDate.TabIndex = 18;
            // 
            // dtpInvoiceDate
            // 
            this.dtpInvoiceDate.Location = new System.Drawing.Point(570, 70);
            this.dtpInvoiceDate.Size = new System.Drawing.Size(130, 24);
            this.dtpInvoiceDate.Name = "dtpInvoiceDate";
            this.dtpInvoiceDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInvoiceDate.CustomFormat = "dd/MM/yyyy";
            this.dtpInvoiceDate.TabIndex = 19;
            // 
            // txtchallanno
            // 
            this.txtchallanno.Location = new System.Drawing.Point(710, 70);
            this.txtchallanno.Size = new System.Drawing.Size(130, 24);
            this.txtchallanno.Name = "txtchallanno";
            this.txtchallanno.TabIndex = 20;
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(850, 70);
            this.txtRate.Size = new System.Drawing.Size(130, 24);
            this.txtRate.Name = "txtRate";
            this.txtRate.TabIndex = 21;
            // 
            // txtPcs
            // 
            this.txtPcs.Location = new System.Drawing.Point(10, 100);
            this.txtPcs.Size = new System.Drawing.Size(130, 24);
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.TabIndex = 22;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(150, 100);
            this.btnAdd.Size = new System.Drawing.Size(130, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "Add";
            this.btnAdd.TabIndex = 23;
            // 
            // txtItemRemarks
            // 
            this.txtItemRemarks.Location = new System.Drawing.Point(290, 100);
            this.txtItemRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.TabIndex = 24;
            // 
            // cmbGroup
            // 
            this.cmbGroup.Location = new System.Drawing.Point(430, 100);
            this.cmbGroup.Size = new System.Drawing.Size(130, 24);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.TabIndex = 25;
            // 
            // cmbSales
            // 
            this.cmbSales.Location = new System.Drawing.Point(570, 100);
            this.cmbSales.Size = new System.Drawing.Size(130, 24);
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.TabIndex = 26;
            // 
            // txtP
            // 
            this.txtP.Location = new System.Drawing.Point(710, 100);
            this.txtP.Size = new System.Drawing.Size(130, 24);
            this.txtP.Name = "txtP";
            this.txtP.TabIndex = 27;
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(850, 100);
            this.txtTotal.Size = new System.Drawing.Size(130, 24);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.TabIndex = 28;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(10, 130);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            this.txtCity.TabIndex = 29;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(150, 130);
            this.txtInvNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.TabIndex = 30;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(290, 130);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.TabIndex = 31;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(430, 130);
            this.txtSuffix.Size = new System.Drawing.Size(130, 24);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.TabIndex = 32;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(570, 130);
            this.txtPrefix.Size = new System.Drawing.Size(130, 24);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.TabIndex = 33;
            // 
            // cmbOANo
            // 
            this.cmbOANo.Location = new System.Drawing.Point(710, 130);
            this.cmbOANo.Size = new System.Drawing.Size(130, 24);
            this.cmbOANo.Name = "cmbOANo";
            this.cmbOANo.TabIndex = 34;
            // 
            // txtpendingqty
            // 
            this.txtpendingqty.Location = new System.Drawing.Point(850, 130);
            this.txtpendingqty.Size = new System.Drawing.Size(130, 24);
            this.txtpendingqty.Name = "txtpendingqty";
            this.txtpendingqty.TabIndex = 35;
            // 
            // txtrcvdqty
            // 
            this.txtrcvdqty.Location = new System.Drawing.Point(10, 160);
            this.txtrcvdqty.Size = new System.Drawing.Size(130, 24);
            this.txtrcvdqty.Name = "txtrcvdqty";
            this.txtrcvdqty.TabIndex = 36;
            // 
            // txtOrderqty
            // 
            this.txtOrderqty.Location = new System.Drawing.Point(150, 160);
            this.txtOrderqty.Size = new System.Drawing.Size(130, 24);
            this.txtOrderqty.Name = "txtOrderqty";
            this.txtOrderqty.TabIndex = 37;
            // 
            // cmbTax3
            // 
            this.cmbTax3.Location = new System.Drawing.Point(290, 160);
            this.cmbTax3.Size = new System.Drawing.Size(130, 24);
            this.cmbTax3.Name = "cmbTax3";
            this.cmbTax3.TabIndex = 38;
            // 
            // lblRcvd
            // 
            this.lblRcvd.Location = new System.Drawing.Point(430, 160);
            this.lblRcvd.Size = new System.Drawing.Size(130, 24);
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Text = "Rcvd Amt";
            this.lblRcvd.TabIndex = 39;
            // 
            // txtRcvdAmt
            // 
            this.txtRcvdAmt.Location = new System.Drawing.Point(570, 160);
            this.txtRcvdAmt.Size = new System.Drawing.Size(130, 24);
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.TabIndex = 40;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(710, 160);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "PrintPreview";
            this.chkPrintPreview.TabIndex = 41;
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(850, 160);
            this.alstItem.Size = new System.Drawing.Size(130, 24);
            this.alstItem.Name = "alstItem";
            this.alstItem.TabIndex = 42;
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(10, 190);
            this.alstCustomer.Size = new System.Drawing.Size(130, 24);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.TabIndex = 43;
            // 
            // txtNoOfBales
            // 
            this.txtNoOfBales.Location = new System.Drawing.Point(150, 190);
            this.txtNoOfBales.Size = new System.Drawing.Size(130, 24);
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.TabIndex = 44;
            // 
            // txtBaleNo
            // 
            this.txtBaleNo.Location = new System.Drawing.Point(290, 190);
            this.txtBaleNo.Size = new System.Drawing.Size(130, 24);
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.TabIndex = 45;
            // 
            // txtpymtdays
            // 
            this.txtpymtdays.Location = new System.Drawing.Point(430, 190);
            this.txtpymtdays.Size = new System.Drawing.Size(130, 24);
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.TabIndex = 46;
            // 
            // txtStockQty
            // 
            this.txtStockQty.Location = new System.Drawing.Point(570, 190);
            this.txtStockQty.Size = new System.Drawing.Size(130, 24);
            this.txtStockQty.Name = "txtStockQty";
            this.txtStockQty.TabIndex = 47;
            // 
            // txtDesign
            // 
            this.txtDesign.Location = new System.Drawing.Point(710, 190);
            this.txtDesign.Size = new System.Drawing.Size(130, 24);
            this.txtDesign.Name = "txtDesign";
            this.txtDesign.TabIndex = 48;
            // 
            // txtCustClosing
            // 
            this.txtCustClosing.Location = new System.Drawing.Point(850, 190);
            this.txtCustClosing.Size = new System.Drawing.Size(130, 24);
            this.txtCustClosing.Name = "txtCustClosing";
            this.txtCustClosing.TabIndex = 49;
            // 
            // txtBarCode
            // 
            this.txtBarCode.Location = new System.Drawing.Point(10, 220);
            this.txtBarCode.Size = new System.Drawing.Size(130, 24);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.TabIndex = 50;
            // 
            // alstHaste
            // 
            this.alstHaste.Location = new System.Drawing.Point(150, 220);
            this.alstHaste.Size = new System.Drawing.Size(130, 24);
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.TabIndex = 51;
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(290, 220);
            this.alstAgent.Size = new System.Drawing.Size(130, 24);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.TabIndex = 52;
            this.Load += this.frmSalesInvoiceNew_Load;
            this.Activated += this.frmSalesInvoiceNew_Activated;
            this.btnCancel.Click += this.btnCancel_Click;
            this.KeyPress += this.frmSalesInvoiceNew_KeyPress;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.alstCustomer.ShowList += this.alstCustomer_ShowList;
            this.alstCustomer.SelIndexChanged += this.alstCustomer_SelIndexChanged;
            this.alstCustomer.KeyPress += this.alstCustomer_KeyPress;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.btnSave.Click += this.btnSave_Click;
            this.txtPcs.KeyPress += this.txtPcs_KeyPress;
            this.txtRate.KeyPress += this.txtRate_KeyPress;
            this.txtInvNo.TextChanged += this.txtInvNo_TextChanged;
            this.cmbOANo.SelectedIndexChanged += this.cmbOANo_SelectedIndexChanged;
            this.dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.dataGridView1.CurrentCellChanged += this.dataGridView1_CurrentCellChanged;
            this.dataGridView1.UserDeletedRow += this.dataGridView1_UserDeletedRow;
            this.dataGridView1.UserDeletingRow += this.dataGridView1_UserDeletingRow;
            this.txtpymtdays.KeyPress += this.txtpymtdays_KeyPress;
            this.gbMain.Enter += this.gbMain_Enter;
            this.dataGridView1.CellValidated += this.dataGridView1_CellValidated;
            this.dataGridView1.CellClick += this.dataGridView1_CellClick;
            this.txtInvNo.KeyPress += this.txtInvNo_KeyPress;
            this.dtpInvoiceDate.ValueChanged += this.dtpInvoiceDate_ValueChanged;
            this.txtItemRemarks.KeyPress += this.txtItemRemarks_KeyPress;
            this.txtItemRemarks.Leave += this.txtItemRemarks_Leave;
            this.cmbTax3.SelectedIndexChanged += this.cmbTax3_SelectedIndexChanged;
            this.FormClosed += this.frmSalesInvoiceNew_FormClosed;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstHaste.ShowList += this.alstHaste_ShowList;
            this.txtDesign.KeyDown += this.txtDesign_KeyDown;
            this.txtNoOfBales.KeyPress += this.txtNoOfBales_KeyPress;
            this.txtBarCode.Leave += this.txtBarCode_Leave;
            this.txtorderno.TextChanged += this.txtorderno_TextChanged;
            this.cmbtaxtype.SelectedIndexChanged += this.cmbtaxtype_SelectedIndexChanged;
            this.cmbInvType.SelectedIndexChanged += this.cmbInvType_SelectedIndexChanged;
            this.cmbSales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            this.cmbTax1.SelectedIndexChanged += this.cmbTax1_SelectedIndexChanged;
            this.cmbTax2.SelectedIndexChanged += this.cmbTax2_SelectedIndexChanged;
            this.btnAdd.Click += this.btnAdd_Click;
            // 
            // frmSalesInvoiceNew
            // 
            this.ClientSize = new System.Drawing.Size(1000, 690);
            this.Controls.Add(this.gbWork);
            this.gbWork.Controls.Add(this.btnSave);
            this.gbWork.Controls.Add(this.btnCancel);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.gbWork.Controls.Add(this.dtpLRDate);
            this.gbWork.Controls.Add(this.dtpOADate);
            this.gbWork.Controls.Add(this.dtporderdate);
            this.gbWork.Controls.Add(this.txtLRno);
            this.gbWork.Controls.Add(this.cmbcash);
            this.gbWork.Controls.Add(this.cmbTax2);
            this.gbWork.Controls.Add(this.cmbInvType);
            this.gbWork.Controls.Add(this.txtDeliveryAt);
            this.gbWork.Controls.Add(this.txtTransport);
            this.gbWork.Controls.Add(this.cmbtaxtype);
            this.gbWork.Controls.Add(this.cmbTax1);
            this.gbWork.Controls.Add(this.txtremarks);
            this.gbWork.Controls.Add(this.txtorderno);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.dtpChallanDate);
            this.gbWork.Controls.Add(this.dtpInvoiceDate);
            this.gbWork.Controls.Add(this.txtchallanno);
            this.gbWork.Controls.Add(this.txtRate);
            this.gbWork.Controls.Add(this.txtPcs);
            this.gbWork.Controls.Add(this.btnAdd);
            this.gbWork.Controls.Add(this.txtItemRemarks);
            this.gbWork.Controls.Add(this.cmbGroup);
            this.gbWork.Controls.Add(this.cmbSales);
            this.gbWork.Controls.Add(this.txtP);
            this.gbWork.Controls.Add(this.txtTotal);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.txtInvNo);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.gbWork.Controls.Add(this.txtSuffix);
            this.gbWork.Controls.Add(this.txtPrefix);
            this.gbWork.Controls.Add(this.cmbOANo);
            this.gbWork.Controls.Add(this.txtpendingqty);
            this.gbWork.Controls.Add(this.txtrcvdqty);
            this.gbWork.Controls.Add(this.txtOrderqty);
            this.gbWork.Controls.Add(this.cmbTax3);
            this.gbWork.Controls.Add(this.lblRcvd);
            this.gbWork.Controls.Add(this.txtRcvdAmt);
            this.gbWork.Controls.Add(this.chkPrintPreview);
            this.gbWork.Controls.Add(this.alstItem);
            this.gbWork.Controls.Add(this.alstCustomer);
            this.gbWork.Controls.Add(this.txtNoOfBales);
            this.gbWork.Controls.Add(this.txtBaleNo);
            this.gbWork.Controls.Add(this.txtpymtdays);
            this.gbWork.Controls.Add(this.txtStockQty);
            this.gbWork.Controls.Add(this.txtDesign);
            this.gbWork.Controls.Add(this.txtCustClosing);
            this.gbWork.Controls.Add(this.txtBarCode);
            this.gbWork.Controls.Add(this.alstHaste);
            this.gbWork.Controls.Add(this.alstAgent);
            this.KeyPreview = true;
            this.Name = "frmSalesInvoiceNew";
            this.Text = "Sales Invoice";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
