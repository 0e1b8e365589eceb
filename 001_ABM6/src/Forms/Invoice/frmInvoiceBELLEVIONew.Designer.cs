// No piece of frmInvoiceBELLEVIONew holds InitializeComponent or the declarations of its controls:
// laid out plainly as its twin frmInvoiceMDSNew's designer, with the rate typed with its taxes
// (txtRateNetAmt) and the line's tax, discount and MRP boxes as its purchase twin
// frmPurchaseBELLEVIONew has them, and the handlers its pieces hold.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceBELLEVIONew
    {
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private System.Windows.Forms.TextBox txtDisplayName;
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbratelist;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Button btnDeliveryAt;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.ComboBox cmbGroup;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.TextBox txtSrNo;
        private System.Windows.Forms.TextBox txtGodown;
        private System.Windows.Forms.TextBox txtIPacking;
        private System.Windows.Forms.TextBox txtColor;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbMRP;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.TextBox txtCut;
        private System.Windows.Forms.TextBox txtfreeqty;
        private System.Windows.Forms.TextBox txtRateNetAmt;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtTotal1;
        private System.Windows.Forms.TextBox txtVatPer;
        private System.Windows.Forms.TextBox txtVatAmt;
        private System.Windows.Forms.TextBox txtAddTaxper;
        private System.Windows.Forms.TextBox txtAddTaxAmt;
        private System.Windows.Forms.TextBox txtNetAmt;
        private System.Windows.Forms.TextBox txtDiscper;
        private System.Windows.Forms.TextBox txtDiscAmt;
        private System.Windows.Forms.TextBox txtOffer;
        private System.Windows.Forms.TextBox txtNetAt;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHistory;
        private System.Windows.Forms.Button button1;
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.alstcustomerNew = new ObbeNix.ObbeNixGrid();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.cmbtaxtype = new System.Windows.Forms.ComboBox();
            this.cmbInvType = new System.Windows.Forms.ComboBox();
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.cmbTax1 = new System.Windows.Forms.ComboBox();
            this.cmbTax2 = new System.Windows.Forms.ComboBox();
            this.cmbratelist = new System.Windows.Forms.ComboBox();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.btnTransport = new System.Windows.Forms.Button();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.btnDeliveryAt = new System.Windows.Forms.Button();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtCustClosing = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtTranRemarks = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.txtSrNo = new System.Windows.Forms.TextBox();
            this.txtGodown = new System.Windows.Forms.TextBox();
            this.txtIPacking = new System.Windows.Forms.TextBox();
            this.txtColor = new System.Windows.Forms.TextBox();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.cmbMRP = new System.Windows.Forms.ComboBox();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.txtCut = new System.Windows.Forms.TextBox();
            this.txtfreeqty = new System.Windows.Forms.TextBox();
            this.txtRateNetAmt = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.txtTotal1 = new System.Windows.Forms.TextBox();
            this.txtVatPer = new System.Windows.Forms.TextBox();
            this.txtVatAmt = new System.Windows.Forms.TextBox();
            this.txtAddTaxper = new System.Windows.Forms.TextBox();
            this.txtAddTaxAmt = new System.Windows.Forms.TextBox();
            this.txtNetAmt = new System.Windows.Forms.TextBox();
            this.txtDiscper = new System.Windows.Forms.TextBox();
            this.txtDiscAmt = new System.Windows.Forms.TextBox();
            this.txtOffer = new System.Windows.Forms.TextBox();
            this.txtNetAt = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHistory = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // alstcustomerNew
            this.alstcustomerNew.Name = "alstcustomerNew";
            this.alstcustomerNew.Location = new System.Drawing.Point(10, 10);
            this.alstcustomerNew.Size = new System.Drawing.Size(190, 22);
            this.alstcustomerNew.SelText = "";
            this.alstcustomerNew.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstcustomerNew_KeyPress);
            this.alstcustomerNew.Load += new System.EventHandler(this.alstcustomerNew_Load);
            this.alstcustomerNew.SizeChanged += new System.EventHandler(this.alstcustomerNew_SizeChanged);
            this.alstcustomerNew.Leave += new System.EventHandler(this.alstcustomerNew_Leave);
            this.Controls.Add(this.alstcustomerNew);
            // txtDisplayName
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Location = new System.Drawing.Point(208, 10);
            this.txtDisplayName.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtDisplayName);
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(406, 10);
            this.alstAgent.Size = new System.Drawing.Size(190, 22);
            this.alstAgent.SelText = "";
            this.alstAgent.Load += new System.EventHandler(this.alstAgent_Load);
            this.Controls.Add(this.alstAgent);
            // alstHaste
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.Location = new System.Drawing.Point(604, 10);
            this.alstHaste.Size = new System.Drawing.Size(190, 22);
            this.alstHaste.SelText = "";
            this.alstHaste.Load += new System.EventHandler(this.alstHaste_Load);
            this.Controls.Add(this.alstHaste);
            // txtPrefix
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Location = new System.Drawing.Point(802, 10);
            this.txtPrefix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPrefix);
            // txtInvNo
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Location = new System.Drawing.Point(1000, 10);
            this.txtInvNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.Controls.Add(this.txtInvNo);
            // txtSuffix
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Location = new System.Drawing.Point(10, 36);
            this.txtSuffix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSuffix);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(208, 36);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtInvoiceNo);
            // dtpDate
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Location = new System.Drawing.Point(406, 36);
            this.dtpDate.Size = new System.Drawing.Size(190, 22);
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            this.Controls.Add(this.dtpDate);
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(604, 36);
            this.cmbCashCredit.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbCashCredit);
            // cmbtaxtype
            this.cmbtaxtype.Name = "cmbtaxtype";
            this.cmbtaxtype.Location = new System.Drawing.Point(802, 36);
            this.cmbtaxtype.Size = new System.Drawing.Size(190, 22);
            this.cmbtaxtype.SelectedIndexChanged += new System.EventHandler(this.cmbtaxtype_SelectedIndexChanged_1);
            this.Controls.Add(this.cmbtaxtype);
            // cmbInvType
            this.cmbInvType.Name = "cmbInvType";
            this.cmbInvType.Location = new System.Drawing.Point(1000, 36);
            this.cmbInvType.Size = new System.Drawing.Size(190, 22);
            this.cmbInvType.SelectedIndexChanged += new System.EventHandler(this.cmbInvType_SelectedIndexChanged);
            this.Controls.Add(this.cmbInvType);
            // cmbSales
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.Location = new System.Drawing.Point(10, 62);
            this.cmbSales.Size = new System.Drawing.Size(190, 22);
            this.cmbSales.Click += new System.EventHandler(this.cmbSales_Click);
            this.cmbSales.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbSales_KeyDown);
            this.cmbSales.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbSales_KeyPress);
            this.cmbSales.Leave += new System.EventHandler(this.cmbSales_Leave);
            this.cmbSales.SelectedIndexChanged += new System.EventHandler(this.cmbSales_SelectedIndexChanged);
            this.Controls.Add(this.cmbSales);
            // cmbTax1
            this.cmbTax1.Name = "cmbTax1";
            this.cmbTax1.Location = new System.Drawing.Point(208, 62);
            this.cmbTax1.Size = new System.Drawing.Size(190, 22);
            this.cmbTax1.SelectedIndexChanged += new System.EventHandler(this.cmbTax1_SelectedIndexChanged);
            this.Controls.Add(this.cmbTax1);
            // cmbTax2
            this.cmbTax2.Name = "cmbTax2";
            this.cmbTax2.Location = new System.Drawing.Point(406, 62);
            this.cmbTax2.Size = new System.Drawing.Size(190, 22);
            this.cmbTax2.SelectedIndexChanged += new System.EventHandler(this.cmbTax2_SelectedIndexChanged);
            this.Controls.Add(this.cmbTax2);
            // cmbratelist
            this.cmbratelist.Name = "cmbratelist";
            this.cmbratelist.Location = new System.Drawing.Point(604, 62);
            this.cmbratelist.Size = new System.Drawing.Size(190, 22);
            this.cmbratelist.SelectedIndexChanged += new System.EventHandler(this.cmbratelist_SelectedIndexChanged);
            this.cmbratelist.Leave += new System.EventHandler(this.cmbratelist_Leave);
            this.Controls.Add(this.cmbratelist);
            // cmbComm
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.Location = new System.Drawing.Point(802, 62);
            this.cmbComm.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbComm);
            // txtAgentComPer
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.Location = new System.Drawing.Point(1000, 62);
            this.txtAgentComPer.Size = new System.Drawing.Size(190, 22);
            this.txtAgentComPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgentComPer_KeyPress);
            this.Controls.Add(this.txtAgentComPer);
            // txtChallanNo
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Location = new System.Drawing.Point(10, 88);
            this.txtChallanNo.Size = new System.Drawing.Size(190, 22);
            this.txtChallanNo.Enter += new System.EventHandler(this.txtChallanNo_Enter);
            this.txtChallanNo.TextChanged += new System.EventHandler(this.txtChallanNo_TextChanged);
            this.Controls.Add(this.txtChallanNo);
            // dtpChallanDate
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(208, 88);
            this.dtpChallanDate.Size = new System.Drawing.Size(190, 22);
            this.dtpChallanDate.ValueChanged += new System.EventHandler(this.dtpChallanDate_ValueChanged);
            this.Controls.Add(this.dtpChallanDate);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(406, 88);
            this.txtLrNo.Size = new System.Drawing.Size(190, 22);
            this.txtLrNo.Enter += new System.EventHandler(this.txtLrNo_Enter);
            this.Controls.Add(this.txtLrNo);
            // dtpLrDate
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Location = new System.Drawing.Point(604, 88);
            this.dtpLrDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpLrDate);
            // dtpOrderDate
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.Location = new System.Drawing.Point(802, 88);
            this.dtpOrderDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpOrderDate);
            // txtBaleNo
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(1000, 88);
            this.txtBaleNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtBaleNo);
            // txtNoOfBales
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.Location = new System.Drawing.Point(10, 114);
            this.txtNoOfBales.Size = new System.Drawing.Size(190, 22);
            this.txtNoOfBales.Enter += new System.EventHandler(this.txtNoOfBales_Enter);
            this.Controls.Add(this.txtNoOfBales);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(208, 114);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtTransport.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTransport_KeyPress);
            this.txtTransport.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyUp);
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.Controls.Add(this.txtTransport);
            // btnTransport
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Location = new System.Drawing.Point(406, 114);
            this.btnTransport.Size = new System.Drawing.Size(190, 22);
            this.btnTransport.Text = "Transport";
            this.btnTransport.Click += new System.EventHandler(this.btnTransport_Click);
            this.Controls.Add(this.btnTransport);
            // txtDeliveryAt
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(604, 114);
            this.txtDeliveryAt.Size = new System.Drawing.Size(190, 22);
            this.txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAt_KeyDown);
            this.txtDeliveryAt.TextChanged += new System.EventHandler(this.txtDeliveryAt_TextChanged);
            this.Controls.Add(this.txtDeliveryAt);
            // btnDeliveryAt
            this.btnDeliveryAt.Name = "btnDeliveryAt";
            this.btnDeliveryAt.Location = new System.Drawing.Point(802, 114);
            this.btnDeliveryAt.Size = new System.Drawing.Size(190, 22);
            this.btnDeliveryAt.Text = "Delivery At";
            this.btnDeliveryAt.Click += new System.EventHandler(this.btnDeliveryAt_Click);
            this.Controls.Add(this.btnDeliveryAt);
            // txtpymtdays
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.Location = new System.Drawing.Point(1000, 114);
            this.txtpymtdays.Size = new System.Drawing.Size(190, 22);
            this.txtpymtdays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpymtdays_KeyPress);
            this.txtpymtdays.TextChanged += new System.EventHandler(this.txtpymtdays_TextChanged);
            this.Controls.Add(this.txtpymtdays);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(10, 140);
            this.txtCity.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtCity);
            // txtCustClosing
            this.txtCustClosing.Name = "txtCustClosing";
            this.txtCustClosing.Location = new System.Drawing.Point(208, 140);
            this.txtCustClosing.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtCustClosing);
            // txtRemarks
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(406, 140);
            this.txtRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            this.Controls.Add(this.txtRemarks);
            // txtTranRemarks
            this.txtTranRemarks.Name = "txtTranRemarks";
            this.txtTranRemarks.Location = new System.Drawing.Point(604, 140);
            this.txtTranRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtTranRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTranRemarks_KeyDown);
            this.Controls.Add(this.txtTranRemarks);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(802, 140);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Work";
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            // cmbGroup
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(1000, 140);
            this.cmbGroup.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbGroup);
            // alstItem
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(10, 166);
            this.alstItem.Size = new System.Drawing.Size(190, 22);
            this.alstItem.SelText = "";
            this.Controls.Add(this.alstItem);
            // txtBarCode
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Location = new System.Drawing.Point(208, 166);
            this.txtBarCode.Size = new System.Drawing.Size(190, 22);
            this.txtBarCode.TextChanged += new System.EventHandler(this.txtBarCode_TextChanged);
            this.txtBarCode.Leave += new System.EventHandler(this.txtBarCode_Leave);
            this.Controls.Add(this.txtBarCode);
            // txtSrNo
            this.txtSrNo.Name = "txtSrNo";
            this.txtSrNo.Location = new System.Drawing.Point(406, 166);
            this.txtSrNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSrNo);
            // txtGodown
            this.txtGodown.Name = "txtGodown";
            this.txtGodown.Location = new System.Drawing.Point(604, 166);
            this.txtGodown.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtGodown);
            // txtIPacking
            this.txtIPacking.Name = "txtIPacking";
            this.txtIPacking.Location = new System.Drawing.Point(802, 166);
            this.txtIPacking.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtIPacking);
            // txtColor
            this.txtColor.Name = "txtColor";
            this.txtColor.Location = new System.Drawing.Point(1000, 166);
            this.txtColor.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtColor);
            // txtItemRemarks
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.Location = new System.Drawing.Point(10, 192);
            this.txtItemRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtItemRemarks.Enter += new System.EventHandler(this.txtItemRemarks_Enter);
            this.txtItemRemarks.TextChanged += new System.EventHandler(this.txtItemRemarks_TextChanged);
            this.txtItemRemarks.Leave += new System.EventHandler(this.txtItemRemarks_Leave);
            this.Controls.Add(this.txtItemRemarks);
            // cmbMRP
            this.cmbMRP.Name = "cmbMRP";
            this.cmbMRP.Location = new System.Drawing.Point(208, 192);
            this.cmbMRP.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbMRP);
            // cmbPCSMtrs
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.Location = new System.Drawing.Point(406, 192);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbPCSMtrs);
            // txtPcs
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Location = new System.Drawing.Point(604, 192);
            this.txtPcs.Size = new System.Drawing.Size(190, 22);
            this.txtPcs.Enter += new System.EventHandler(this.txtPcs_Enter);
            this.txtPcs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPcs_KeyPress);
            this.txtPcs.TextChanged += new System.EventHandler(this.txtPcs_TextChanged);
            this.Controls.Add(this.txtPcs);
            // txtCut
            this.txtCut.Name = "txtCut";
            this.txtCut.Location = new System.Drawing.Point(802, 192);
            this.txtCut.Size = new System.Drawing.Size(190, 22);
            this.txtCut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCut_KeyPress);
            this.txtCut.TextChanged += new System.EventHandler(this.txtCut_TextChanged);
            this.Controls.Add(this.txtCut);
            // txtfreeqty
            this.txtfreeqty.Name = "txtfreeqty";
            this.txtfreeqty.Location = new System.Drawing.Point(1000, 192);
            this.txtfreeqty.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtfreeqty);
            // txtRateNetAmt
            this.txtRateNetAmt.Name = "txtRateNetAmt";
            this.txtRateNetAmt.Location = new System.Drawing.Point(10, 218);
            this.txtRateNetAmt.Size = new System.Drawing.Size(190, 22);
            this.txtRateNetAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRateNetAmt_KeyPress);
            this.txtRateNetAmt.TextChanged += new System.EventHandler(this.txtRateNetAmt_TextChanged);
            this.Controls.Add(this.txtRateNetAmt);
            // txtRate
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(208, 218);
            this.txtRate.Size = new System.Drawing.Size(190, 22);
            this.txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            this.txtRate.TextChanged += new System.EventHandler(this.txtRate_TextChanged);
            this.Controls.Add(this.txtRate);
            // txtTotal1
            this.txtTotal1.Name = "txtTotal1";
            this.txtTotal1.Location = new System.Drawing.Point(406, 218);
            this.txtTotal1.Size = new System.Drawing.Size(190, 22);
            this.txtTotal1.TextChanged += new System.EventHandler(this.txtTotal1_TextChanged);
            this.Controls.Add(this.txtTotal1);
            // txtVatPer
            this.txtVatPer.Name = "txtVatPer";
            this.txtVatPer.Location = new System.Drawing.Point(604, 218);
            this.txtVatPer.Size = new System.Drawing.Size(190, 22);
            this.txtVatPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVatPer_KeyPress);
            this.txtVatPer.TextChanged += new System.EventHandler(this.txtVatPer_TextChanged);
            this.Controls.Add(this.txtVatPer);
            // txtVatAmt
            this.txtVatAmt.Name = "txtVatAmt";
            this.txtVatAmt.Location = new System.Drawing.Point(802, 218);
            this.txtVatAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtVatAmt);
            // txtAddTaxper
            this.txtAddTaxper.Name = "txtAddTaxper";
            this.txtAddTaxper.Location = new System.Drawing.Point(1000, 218);
            this.txtAddTaxper.Size = new System.Drawing.Size(190, 22);
            this.txtAddTaxper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddTaxper_KeyPress);
            this.txtAddTaxper.TextChanged += new System.EventHandler(this.txtAddTaxper_TextChanged);
            this.Controls.Add(this.txtAddTaxper);
            // txtAddTaxAmt
            this.txtAddTaxAmt.Name = "txtAddTaxAmt";
            this.txtAddTaxAmt.Location = new System.Drawing.Point(10, 244);
            this.txtAddTaxAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtAddTaxAmt);
            // txtNetAmt
            this.txtNetAmt.Name = "txtNetAmt";
            this.txtNetAmt.Location = new System.Drawing.Point(208, 244);
            this.txtNetAmt.Size = new System.Drawing.Size(190, 22);
            this.txtNetAmt.TextChanged += new System.EventHandler(this.txtNetAmt_TextChanged);
            this.Controls.Add(this.txtNetAmt);
            // txtDiscper
            this.txtDiscper.Name = "txtDiscper";
            this.txtDiscper.Location = new System.Drawing.Point(406, 244);
            this.txtDiscper.Size = new System.Drawing.Size(190, 22);
            this.txtDiscper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscper_KeyPress);
            this.txtDiscper.TextChanged += new System.EventHandler(this.txtDiscper_TextChanged);
            this.Controls.Add(this.txtDiscper);
            // txtDiscAmt
            this.txtDiscAmt.Name = "txtDiscAmt";
            this.txtDiscAmt.Location = new System.Drawing.Point(604, 244);
            this.txtDiscAmt.Size = new System.Drawing.Size(190, 22);
            this.txtDiscAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscAmt_KeyPress);
            this.txtDiscAmt.TextChanged += new System.EventHandler(this.txtDiscAmt_TextChanged);
            this.Controls.Add(this.txtDiscAmt);
            // txtOffer
            this.txtOffer.Name = "txtOffer";
            this.txtOffer.Location = new System.Drawing.Point(802, 244);
            this.txtOffer.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtOffer);
            // txtNetAt
            this.txtNetAt.Name = "txtNetAt";
            this.txtNetAt.Location = new System.Drawing.Point(1000, 244);
            this.txtNetAt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtNetAt);
            // btnAdd
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(10, 270);
            this.btnAdd.Size = new System.Drawing.Size(190, 22);
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnAdd.Leave += new System.EventHandler(this.btnAdd_Leave);
            this.Controls.Add(this.btnAdd);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 296);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValidated);
            this.Controls.Add(this.dataGridView1);
            // txtP
            this.txtP.Name = "txtP";
            this.txtP.Location = new System.Drawing.Point(10, 564);
            this.txtP.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtP);
            // txtTotal
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Location = new System.Drawing.Point(208, 564);
            this.txtTotal.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTotal);
            // txtid
            this.txtid.Name = "txtid";
            this.txtid.Location = new System.Drawing.Point(406, 564);
            this.txtid.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtid);
            // lblRcvd
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Location = new System.Drawing.Point(604, 564);
            this.lblRcvd.Size = new System.Drawing.Size(190, 22);
            this.lblRcvd.Text = "Received";
            this.Controls.Add(this.lblRcvd);
            // txtRcvdAmt
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.Location = new System.Drawing.Point(802, 564);
            this.txtRcvdAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRcvdAmt);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(1000, 564);
            this.chkPrintPreview.Size = new System.Drawing.Size(190, 22);
            this.chkPrintPreview.Text = "Print Preview";
            this.Controls.Add(this.chkPrintPreview);
            // btnSave
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(10, 590);
            this.btnSave.Size = new System.Drawing.Size(190, 22);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(208, 590);
            this.btnCancel.Size = new System.Drawing.Size(190, 22);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            // btnHistory
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Location = new System.Drawing.Point(406, 590);
            this.btnHistory.Size = new System.Drawing.Size(190, 22);
            this.btnHistory.Text = "History";
            this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
            this.Controls.Add(this.btnHistory);
            // button1
            this.button1.Name = "button1";
            this.button1.Location = new System.Drawing.Point(604, 590);
            this.button1.Size = new System.Drawing.Size(190, 22);
            this.button1.Text = "Reorder Columns";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.Controls.Add(this.button1);
            this.alstcustomerNew.ShowList += this.obbeNixGrid1_ShowList;
            this.alstcustomerNew.SelIndexChanged += this.alstcustomerNew_SelIndexChanged;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.alstHaste.ShowList += this.alstHaste_ShowList;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            // frmInvoiceBELLEVIONew
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.KeyPreview = true;
            this.Name = "frmInvoiceBELLEVIONew";
            this.Text = "Invoice";
            this.Activated += new System.EventHandler(this.frmInvoiceBELLEVIONew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceBELLEVIONew_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInvoiceBELLEVIONew_FormClosing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceBELLEVIONew_KeyPress);
            this.ResumeLayout(false);
        }
    }
}
