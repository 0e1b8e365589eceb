// No piece of frmInvoiceMATNew holds InitializeComponent: this one creates the controls its code uses,
// laid out plainly, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceMATNew
    {
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNix alstDelivery;
        private ObbeNix.ObbeNix alstHaste;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNix alstTrasport;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.ComboBox cmbratelist;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.TextBox txtBaleWeight;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.TextBox txtCut;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtDesign;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtMarketing;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.TextBox txtStockQty;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtTempo;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtTrnasBaleNo;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.TextBox txtpymtdays;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.alstDelivery = new ObbeNix.ObbeNix();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.alstTrasport = new ObbeNix.ObbeNix();
            this.alstcustomerNew = new ObbeNix.ObbeNixGrid();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.cmbratelist = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.lblDesign = new System.Windows.Forms.Label();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.txtBaleWeight = new System.Windows.Forms.TextBox();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtCustClosing = new System.Windows.Forms.TextBox();
            this.txtCut = new System.Windows.Forms.TextBox();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtDesign = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.txtMarketing = new System.Windows.Forms.TextBox();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtStockQty = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtTempo = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtTranRemarks = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.txtTrnasBaleNo = new System.Windows.Forms.TextBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(10, 10);
            this.alstAgent.Size = new System.Drawing.Size(190, 22);
            this.alstAgent.SelText = "";
            this.alstAgent.Load += new System.EventHandler(this.alstAgent_Load);
            this.Controls.Add(this.alstAgent);
            // alstDelivery
            this.alstDelivery.Name = "alstDelivery";
            this.alstDelivery.Location = new System.Drawing.Point(208, 10);
            this.alstDelivery.Size = new System.Drawing.Size(190, 22);
            this.alstDelivery.SelText = "";
            this.Controls.Add(this.alstDelivery);
            // alstHaste
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.Location = new System.Drawing.Point(406, 10);
            this.alstHaste.Size = new System.Drawing.Size(190, 22);
            this.alstHaste.SelText = "";
            this.alstHaste.Load += new System.EventHandler(this.alstHaste_Load);
            this.Controls.Add(this.alstHaste);
            // alstItem
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(604, 10);
            this.alstItem.Size = new System.Drawing.Size(190, 22);
            this.alstItem.SelText = "";
            this.alstItem.Load += new System.EventHandler(this.alstItem_Load);
            this.Controls.Add(this.alstItem);
            // alstTrasport
            this.alstTrasport.Name = "alstTrasport";
            this.alstTrasport.Location = new System.Drawing.Point(802, 10);
            this.alstTrasport.Size = new System.Drawing.Size(190, 22);
            this.alstTrasport.SelText = "";
            this.alstTrasport.Load += new System.EventHandler(this.alstTrasport_Load);
            this.Controls.Add(this.alstTrasport);
            // alstcustomerNew
            this.alstcustomerNew.Name = "alstcustomerNew";
            this.alstcustomerNew.Location = new System.Drawing.Point(1000, 10);
            this.alstcustomerNew.Size = new System.Drawing.Size(190, 22);
            this.alstcustomerNew.SelText = "";
            this.alstcustomerNew.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstcustomerNew_KeyPress);
            this.alstcustomerNew.Load += new System.EventHandler(this.alstcustomerNew_Load);
            this.alstcustomerNew.SizeChanged += new System.EventHandler(this.alstcustomerNew_SizeChanged);
            this.Controls.Add(this.alstcustomerNew);
            // btnAdd
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(10, 36);
            this.btnAdd.Size = new System.Drawing.Size(190, 22);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnAdd.Leave += new System.EventHandler(this.btnAdd_Leave);
            this.Controls.Add(this.btnAdd);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(208, 36);
            this.chkPrintPreview.Size = new System.Drawing.Size(190, 22);
            this.chkPrintPreview.Text = "PrintPreview";
            this.Controls.Add(this.chkPrintPreview);
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(406, 36);
            this.cmbCashCredit.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbCashCredit);
            // cmbComm
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.Location = new System.Drawing.Point(604, 36);
            this.cmbComm.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbComm);
            // cmbGroup
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(802, 36);
            this.cmbGroup.Size = new System.Drawing.Size(190, 22);
            this.cmbGroup.Enter += new System.EventHandler(this.cmbGroup_Enter);
            this.cmbGroup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbGroup_KeyPress);
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            this.Controls.Add(this.cmbGroup);
            // cmbPCSMtrs
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.Location = new System.Drawing.Point(1000, 36);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbPCSMtrs);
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
            // cmbratelist
            this.cmbratelist.Name = "cmbratelist";
            this.cmbratelist.Location = new System.Drawing.Point(208, 62);
            this.cmbratelist.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbratelist);
            // dtpChallanDate
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(406, 62);
            this.dtpChallanDate.Size = new System.Drawing.Size(190, 22);
            this.dtpChallanDate.ValueChanged += new System.EventHandler(this.dtpChallanDate_ValueChanged);
            this.Controls.Add(this.dtpChallanDate);
            // dtpDate
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Location = new System.Drawing.Point(604, 62);
            this.dtpDate.Size = new System.Drawing.Size(190, 22);
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            this.Controls.Add(this.dtpDate);
            // dtpLrDate
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Location = new System.Drawing.Point(802, 62);
            this.dtpLrDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpLrDate);
            // dtpOrderDate
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.Location = new System.Drawing.Point(1000, 62);
            this.dtpOrderDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpOrderDate);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(10, 88);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Work";
            this.gbWork.Enter += new System.EventHandler(this.gbWork_Enter);
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            // lblDesign
            this.lblDesign.Name = "lblDesign";
            this.lblDesign.Location = new System.Drawing.Point(208, 88);
            this.lblDesign.Size = new System.Drawing.Size(190, 22);
            this.lblDesign.Text = "Design";
            this.Controls.Add(this.lblDesign);
            // lblRcvd
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Location = new System.Drawing.Point(406, 88);
            this.lblRcvd.Size = new System.Drawing.Size(190, 22);
            this.lblRcvd.Text = "Rcvd";
            this.Controls.Add(this.lblRcvd);
            // txtAgentComPer
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.Location = new System.Drawing.Point(604, 88);
            this.txtAgentComPer.Size = new System.Drawing.Size(190, 22);
            this.txtAgentComPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgentComPer_KeyPress);
            this.Controls.Add(this.txtAgentComPer);
            // txtBaleNo
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(802, 88);
            this.txtBaleNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtBaleNo);
            // txtBaleWeight
            this.txtBaleWeight.Name = "txtBaleWeight";
            this.txtBaleWeight.Location = new System.Drawing.Point(1000, 88);
            this.txtBaleWeight.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtBaleWeight);
            // txtChallanNo
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Location = new System.Drawing.Point(10, 114);
            this.txtChallanNo.Size = new System.Drawing.Size(190, 22);
            this.txtChallanNo.Enter += new System.EventHandler(this.txtChallanNo_Enter);
            this.txtChallanNo.TextChanged += new System.EventHandler(this.txtChallanNo_TextChanged);
            this.Controls.Add(this.txtChallanNo);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(208, 114);
            this.txtCity.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtCity);
            // txtCustClosing
            this.txtCustClosing.Name = "txtCustClosing";
            this.txtCustClosing.Location = new System.Drawing.Point(406, 114);
            this.txtCustClosing.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtCustClosing);
            // txtCut
            this.txtCut.Name = "txtCut";
            this.txtCut.Location = new System.Drawing.Point(604, 114);
            this.txtCut.Size = new System.Drawing.Size(190, 22);
            this.txtCut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCut_KeyPress);
            this.txtCut.TextChanged += new System.EventHandler(this.txtCut_TextChanged);
            this.Controls.Add(this.txtCut);
            // txtDeliveryAt
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(802, 114);
            this.txtDeliveryAt.Size = new System.Drawing.Size(190, 22);
            this.txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAt_KeyDown);
            this.txtDeliveryAt.TextChanged += new System.EventHandler(this.txtDeliveryAt_TextChanged);
            this.Controls.Add(this.txtDeliveryAt);
            // txtDesign
            this.txtDesign.Name = "txtDesign";
            this.txtDesign.Location = new System.Drawing.Point(1000, 114);
            this.txtDesign.Size = new System.Drawing.Size(190, 22);
            this.txtDesign.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDesign_KeyDown);
            this.Controls.Add(this.txtDesign);
            // txtInvNo
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Location = new System.Drawing.Point(10, 140);
            this.txtInvNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.Controls.Add(this.txtInvNo);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(208, 140);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtInvoiceNo);
            // txtItemRemarks
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.Location = new System.Drawing.Point(406, 140);
            this.txtItemRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtItemRemarks.Enter += new System.EventHandler(this.txtItemRemarks_Enter);
            this.txtItemRemarks.Leave += new System.EventHandler(this.txtItemRemarks_Leave);
            this.txtItemRemarks.TextChanged += new System.EventHandler(this.txtItemRemarks_TextChanged);
            this.Controls.Add(this.txtItemRemarks);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(604, 140);
            this.txtLrNo.Size = new System.Drawing.Size(190, 22);
            this.txtLrNo.Enter += new System.EventHandler(this.txtLrNo_Enter);
            this.Controls.Add(this.txtLrNo);
            // txtMarketing
            this.txtMarketing.Name = "txtMarketing";
            this.txtMarketing.Location = new System.Drawing.Point(802, 140);
            this.txtMarketing.Size = new System.Drawing.Size(190, 22);
            this.txtMarketing.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMarketing_KeyDown);
            this.Controls.Add(this.txtMarketing);
            // txtNoOfBales
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.Location = new System.Drawing.Point(1000, 140);
            this.txtNoOfBales.Size = new System.Drawing.Size(190, 22);
            this.txtNoOfBales.Enter += new System.EventHandler(this.txtNoOfBales_Enter);
            this.txtNoOfBales.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNoOfBales_KeyPress);
            this.txtNoOfBales.TextChanged += new System.EventHandler(this.txtNoOfBales_TextChanged);
            this.Controls.Add(this.txtNoOfBales);
            // txtOrderNo
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Location = new System.Drawing.Point(10, 166);
            this.txtOrderNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtOrderNo);
            // txtP
            this.txtP.Name = "txtP";
            this.txtP.Location = new System.Drawing.Point(208, 166);
            this.txtP.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtP);
            // txtPcs
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Location = new System.Drawing.Point(406, 166);
            this.txtPcs.Size = new System.Drawing.Size(190, 22);
            this.txtPcs.Enter += new System.EventHandler(this.txtPcs_Enter);
            this.txtPcs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPcs_KeyPress);
            this.txtPcs.TextChanged += new System.EventHandler(this.txtPcs_TextChanged_1);
            this.Controls.Add(this.txtPcs);
            // txtPrefix
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Location = new System.Drawing.Point(604, 166);
            this.txtPrefix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPrefix);
            // txtRate
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(802, 166);
            this.txtRate.Size = new System.Drawing.Size(190, 22);
            this.txtRate.Enter += new System.EventHandler(this.txtRate_Enter);
            this.txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            this.Controls.Add(this.txtRate);
            // txtRcvdAmt
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.Location = new System.Drawing.Point(1000, 166);
            this.txtRcvdAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRcvdAmt);
            // txtRemarks
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(10, 192);
            this.txtRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            this.Controls.Add(this.txtRemarks);
            // txtStockQty
            this.txtStockQty.Name = "txtStockQty";
            this.txtStockQty.Location = new System.Drawing.Point(208, 192);
            this.txtStockQty.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtStockQty);
            // txtSuffix
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Location = new System.Drawing.Point(406, 192);
            this.txtSuffix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSuffix);
            // txtTempo
            this.txtTempo.Name = "txtTempo";
            this.txtTempo.Location = new System.Drawing.Point(604, 192);
            this.txtTempo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTempo);
            // txtTotal
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Location = new System.Drawing.Point(802, 192);
            this.txtTotal.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTotal);
            // txtTranRemarks
            this.txtTranRemarks.Name = "txtTranRemarks";
            this.txtTranRemarks.Location = new System.Drawing.Point(1000, 192);
            this.txtTranRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtTranRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTranRemarks_KeyDown);
            this.Controls.Add(this.txtTranRemarks);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(10, 218);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtTransport.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTransport_KeyPress);
            this.txtTransport.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyUp);
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.Controls.Add(this.txtTransport);
            // txtTrnasBaleNo
            this.txtTrnasBaleNo.Name = "txtTrnasBaleNo";
            this.txtTrnasBaleNo.Location = new System.Drawing.Point(208, 218);
            this.txtTrnasBaleNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTrnasBaleNo);
            // txtid
            this.txtid.Name = "txtid";
            this.txtid.Location = new System.Drawing.Point(406, 218);
            this.txtid.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtid);
            // txtpymtdays
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.Location = new System.Drawing.Point(604, 218);
            this.txtpymtdays.Size = new System.Drawing.Size(190, 22);
            this.txtpymtdays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpymtdays_KeyPress);
            this.txtpymtdays.TextChanged += new System.EventHandler(this.txtpymtdays_TextChanged);
            this.Controls.Add(this.txtpymtdays);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 258);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.Controls.Add(this.dataGridView1);
            // frmInvoiceMATNew
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.KeyPreview = true;
            this.Name = "frmInvoiceMATNew";
            this.Text = "Invoice";
            // btnSave
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(10, 526);
            this.btnSave.Size = new System.Drawing.Size(90, 26);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(108, 526);
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            this.alstcustomerNew.ShowList += this.alstcustomerNew_ShowList;
            this.alstcustomerNew.SelIndexChanged += this.alstcustomerNew_SelIndexChanged;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.alstHaste.ShowList += this.alstHaste_ShowList;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.alstDelivery.ShowList += this.alstDelivery_ShowList;
            this.alstTrasport.ShowList += this.alstTrasport_ShowList;
            this.Activated += new System.EventHandler(this.frmInvoiceMATNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceMATNew_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmInvoiceMATNew_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceMATNew_KeyPress);
            this.Load += new System.EventHandler(this.frmInvoiceMATNew_Load);
            this.ResumeLayout(false);
        }
    }
}
