// No piece of frmInvoiceMDSNew holds InitializeComponent: this one creates the controls its code uses,
// laid out plainly, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceMDSNew
    {
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNix alstHaste;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbratelist;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtAddTaxAmt;
        private System.Windows.Forms.TextBox txtAddTaxper;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtColor;
        private System.Windows.Forms.TextBox txtCut;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtNetAmt;
        private System.Windows.Forms.TextBox txtNetAt;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtTotal1;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtVatAmt;
        private System.Windows.Forms.TextBox txtVatPer;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label lblRcvd;
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.alstcustomerNew = new ObbeNix.ObbeNixGrid();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.cmbInvType = new System.Windows.Forms.ComboBox();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.cmbTax1 = new System.Windows.Forms.ComboBox();
            this.cmbTax2 = new System.Windows.Forms.ComboBox();
            this.cmbratelist = new System.Windows.Forms.ComboBox();
            this.cmbtaxtype = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.txtAddTaxAmt = new System.Windows.Forms.TextBox();
            this.txtAddTaxper = new System.Windows.Forms.TextBox();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.txtColor = new System.Windows.Forms.TextBox();
            this.txtCut = new System.Windows.Forms.TextBox();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.txtNetAmt = new System.Windows.Forms.TextBox();
            this.txtNetAt = new System.Windows.Forms.TextBox();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtTotal1 = new System.Windows.Forms.TextBox();
            this.txtTranRemarks = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.txtVatAmt = new System.Windows.Forms.TextBox();
            this.txtVatPer = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.txtCustClosing = new System.Windows.Forms.TextBox();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(10, 10);
            this.alstAgent.Size = new System.Drawing.Size(190, 22);
            this.alstAgent.SelText = "";
            this.alstAgent.Load += new System.EventHandler(this.alstAgent_Load);
            this.Controls.Add(this.alstAgent);
            // alstHaste
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.Location = new System.Drawing.Point(208, 10);
            this.alstHaste.Size = new System.Drawing.Size(190, 22);
            this.alstHaste.SelText = "";
            this.alstHaste.Load += new System.EventHandler(this.alstHaste_Load);
            this.Controls.Add(this.alstHaste);
            // alstItem
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(406, 10);
            this.alstItem.Size = new System.Drawing.Size(190, 22);
            this.alstItem.SelText = "";
            this.alstItem.Load += new System.EventHandler(this.alstItem_Load);
            this.Controls.Add(this.alstItem);
            // alstcustomerNew
            this.alstcustomerNew.Name = "alstcustomerNew";
            this.alstcustomerNew.Location = new System.Drawing.Point(604, 10);
            this.alstcustomerNew.Size = new System.Drawing.Size(190, 22);
            this.alstcustomerNew.SelText = "";
            this.alstcustomerNew.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstcustomerNew_KeyPress);
            this.alstcustomerNew.Load += new System.EventHandler(this.alstcustomerNew_Load);
            this.alstcustomerNew.SizeChanged += new System.EventHandler(this.alstcustomerNew_SizeChanged);
            this.Controls.Add(this.alstcustomerNew);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(802, 10);
            this.btnCancel.Size = new System.Drawing.Size(190, 22);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(1000, 10);
            this.chkPrintPreview.Size = new System.Drawing.Size(190, 22);
            this.chkPrintPreview.Text = "PrintPreview";
            this.Controls.Add(this.chkPrintPreview);
            // cmbComm
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.Location = new System.Drawing.Point(10, 36);
            this.cmbComm.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbComm);
            // cmbGroup
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(208, 36);
            this.cmbGroup.Size = new System.Drawing.Size(190, 22);
            this.cmbGroup.Enter += new System.EventHandler(this.cmbGroup_Enter);
            this.cmbGroup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbGroup_KeyPress);
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            this.Controls.Add(this.cmbGroup);
            // cmbInvType
            this.cmbInvType.Name = "cmbInvType";
            this.cmbInvType.Location = new System.Drawing.Point(406, 36);
            this.cmbInvType.Size = new System.Drawing.Size(190, 22);
            this.cmbInvType.SelectedIndexChanged += new System.EventHandler(this.cmbInvType_SelectedIndexChanged);
            this.Controls.Add(this.cmbInvType);
            // cmbPCSMtrs
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.Location = new System.Drawing.Point(604, 36);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbPCSMtrs);
            // cmbSales
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.Location = new System.Drawing.Point(802, 36);
            this.cmbSales.Size = new System.Drawing.Size(190, 22);
            this.cmbSales.Click += new System.EventHandler(this.cmbSales_Click);
            this.cmbSales.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbSales_KeyDown);
            this.cmbSales.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbSales_KeyPress);
            this.cmbSales.Leave += new System.EventHandler(this.cmbSales_Leave);
            this.cmbSales.SelectedIndexChanged += new System.EventHandler(this.cmbSales_SelectedIndexChanged);
            this.Controls.Add(this.cmbSales);
            // cmbTax1
            this.cmbTax1.Name = "cmbTax1";
            this.cmbTax1.Location = new System.Drawing.Point(1000, 36);
            this.cmbTax1.Size = new System.Drawing.Size(190, 22);
            this.cmbTax1.SelectedIndexChanged += new System.EventHandler(this.cmbTax1_SelectedIndexChanged);
            this.Controls.Add(this.cmbTax1);
            // cmbTax2
            this.cmbTax2.Name = "cmbTax2";
            this.cmbTax2.Location = new System.Drawing.Point(10, 62);
            this.cmbTax2.Size = new System.Drawing.Size(190, 22);
            this.cmbTax2.SelectedIndexChanged += new System.EventHandler(this.cmbTax2_SelectedIndexChanged);
            this.Controls.Add(this.cmbTax2);
            // cmbratelist
            this.cmbratelist.Name = "cmbratelist";
            this.cmbratelist.Location = new System.Drawing.Point(208, 62);
            this.cmbratelist.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbratelist);
            // cmbtaxtype
            this.cmbtaxtype.Name = "cmbtaxtype";
            this.cmbtaxtype.Location = new System.Drawing.Point(406, 62);
            this.cmbtaxtype.Size = new System.Drawing.Size(190, 22);
            this.cmbtaxtype.SelectedIndexChanged += new System.EventHandler(this.cmbtaxtype_SelectedIndexChanged_1);
            this.Controls.Add(this.cmbtaxtype);
            // dtpChallanDate
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(604, 62);
            this.dtpChallanDate.Size = new System.Drawing.Size(190, 22);
            this.dtpChallanDate.ValueChanged += new System.EventHandler(this.dtpChallanDate_ValueChanged);
            this.Controls.Add(this.dtpChallanDate);
            // dtpDate
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Location = new System.Drawing.Point(802, 62);
            this.dtpDate.Size = new System.Drawing.Size(190, 22);
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            this.Controls.Add(this.dtpDate);
            // dtpLrDate
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Location = new System.Drawing.Point(1000, 62);
            this.dtpLrDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpLrDate);
            // dtpOrderDate
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.Location = new System.Drawing.Point(10, 88);
            this.dtpOrderDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpOrderDate);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(208, 88);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Work";
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            // txtAddTaxAmt
            this.txtAddTaxAmt.Name = "txtAddTaxAmt";
            this.txtAddTaxAmt.Location = new System.Drawing.Point(406, 88);
            this.txtAddTaxAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtAddTaxAmt);
            // txtAddTaxper
            this.txtAddTaxper.Name = "txtAddTaxper";
            this.txtAddTaxper.Location = new System.Drawing.Point(604, 88);
            this.txtAddTaxper.Size = new System.Drawing.Size(190, 22);
            this.txtAddTaxper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddTaxper_KeyPress);
            this.txtAddTaxper.TextChanged += new System.EventHandler(this.txtAddTaxper_TextChanged);
            this.Controls.Add(this.txtAddTaxper);
            // txtAgentComPer
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.Location = new System.Drawing.Point(802, 88);
            this.txtAgentComPer.Size = new System.Drawing.Size(190, 22);
            this.txtAgentComPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgentComPer_KeyPress);
            this.Controls.Add(this.txtAgentComPer);
            // txtBaleNo
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(1000, 88);
            this.txtBaleNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtBaleNo);
            // txtChallanNo
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Location = new System.Drawing.Point(10, 114);
            this.txtChallanNo.Size = new System.Drawing.Size(190, 22);
            this.txtChallanNo.Enter += new System.EventHandler(this.txtChallanNo_Enter);
            this.txtChallanNo.TextChanged += new System.EventHandler(this.txtChallanNo_TextChanged);
            this.Controls.Add(this.txtChallanNo);
            // txtColor
            this.txtColor.Name = "txtColor";
            this.txtColor.Location = new System.Drawing.Point(208, 114);
            this.txtColor.Size = new System.Drawing.Size(190, 22);
            this.txtColor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtColor_KeyDown);
            this.txtColor.TextChanged += new System.EventHandler(this.txtColor_TextChanged);
            this.Controls.Add(this.txtColor);
            // txtCut
            this.txtCut.Name = "txtCut";
            this.txtCut.Location = new System.Drawing.Point(406, 114);
            this.txtCut.Size = new System.Drawing.Size(190, 22);
            this.txtCut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCut_KeyPress);
            this.txtCut.TextChanged += new System.EventHandler(this.txtCut_TextChanged);
            this.Controls.Add(this.txtCut);
            // txtDeliveryAt
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(604, 114);
            this.txtDeliveryAt.Size = new System.Drawing.Size(190, 22);
            this.txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAt_KeyDown);
            this.txtDeliveryAt.TextChanged += new System.EventHandler(this.txtDeliveryAt_TextChanged);
            this.Controls.Add(this.txtDeliveryAt);
            // txtInvNo
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Location = new System.Drawing.Point(802, 114);
            this.txtInvNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.Controls.Add(this.txtInvNo);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(1000, 114);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtInvoiceNo);
            // txtItemRemarks
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.Location = new System.Drawing.Point(10, 140);
            this.txtItemRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtItemRemarks.TextChanged += new System.EventHandler(this.txtItemRemarks_TextChanged);
            this.Controls.Add(this.txtItemRemarks);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(208, 140);
            this.txtLrNo.Size = new System.Drawing.Size(190, 22);
            this.txtLrNo.Enter += new System.EventHandler(this.txtLrNo_Enter);
            this.Controls.Add(this.txtLrNo);
            // txtNetAmt
            this.txtNetAmt.Name = "txtNetAmt";
            this.txtNetAmt.Location = new System.Drawing.Point(406, 140);
            this.txtNetAmt.Size = new System.Drawing.Size(190, 22);
            this.txtNetAmt.TextChanged += new System.EventHandler(this.txtNetAmt_TextChanged);
            this.Controls.Add(this.txtNetAmt);
            // txtNetAt
            this.txtNetAt.Name = "txtNetAt";
            this.txtNetAt.Location = new System.Drawing.Point(604, 140);
            this.txtNetAt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtNetAt);
            // txtNoOfBales
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.Location = new System.Drawing.Point(802, 140);
            this.txtNoOfBales.Size = new System.Drawing.Size(190, 22);
            this.txtNoOfBales.Enter += new System.EventHandler(this.txtNoOfBales_Enter);
            this.txtNoOfBales.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNoOfBales_KeyPress);
            this.txtNoOfBales.TextChanged += new System.EventHandler(this.txtNoOfBales_TextChanged);
            this.Controls.Add(this.txtNoOfBales);
            // txtP
            this.txtP.Name = "txtP";
            this.txtP.Location = new System.Drawing.Point(1000, 140);
            this.txtP.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtP);
            // txtPcs
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Location = new System.Drawing.Point(10, 166);
            this.txtPcs.Size = new System.Drawing.Size(190, 22);
            this.txtPcs.Enter += new System.EventHandler(this.txtPcs_Enter);
            this.txtPcs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPcs_KeyPress);
            this.txtPcs.TextChanged += new System.EventHandler(this.txtPcs_TextChanged);
            this.Controls.Add(this.txtPcs);
            // txtPrefix
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Location = new System.Drawing.Point(208, 166);
            this.txtPrefix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPrefix);
            // txtRate
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(406, 166);
            this.txtRate.Size = new System.Drawing.Size(190, 22);
            this.txtRate.Enter += new System.EventHandler(this.txtRate_Enter);
            this.txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            this.txtRate.TextChanged += new System.EventHandler(this.txtRate_TextChanged);
            this.Controls.Add(this.txtRate);
            // txtRemarks
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(604, 166);
            this.txtRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            this.Controls.Add(this.txtRemarks);
            // txtTotal
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Location = new System.Drawing.Point(802, 166);
            this.txtTotal.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTotal);
            // txtTotal1
            this.txtTotal1.Name = "txtTotal1";
            this.txtTotal1.Location = new System.Drawing.Point(1000, 166);
            this.txtTotal1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTotal1);
            // txtTranRemarks
            this.txtTranRemarks.Name = "txtTranRemarks";
            this.txtTranRemarks.Location = new System.Drawing.Point(10, 192);
            this.txtTranRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtTranRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTranRemarks_KeyDown);
            this.Controls.Add(this.txtTranRemarks);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(208, 192);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtTransport.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTransport_KeyPress);
            this.txtTransport.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyUp);
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.Controls.Add(this.txtTransport);
            // txtVatAmt
            this.txtVatAmt.Name = "txtVatAmt";
            this.txtVatAmt.Location = new System.Drawing.Point(406, 192);
            this.txtVatAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtVatAmt);
            // txtVatPer
            this.txtVatPer.Name = "txtVatPer";
            this.txtVatPer.Location = new System.Drawing.Point(604, 192);
            this.txtVatPer.Size = new System.Drawing.Size(190, 22);
            this.txtVatPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVatPer_KeyPress);
            this.txtVatPer.TextChanged += new System.EventHandler(this.txtVatPer_TextChanged);
            this.Controls.Add(this.txtVatPer);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 232);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.Controls.Add(this.dataGridView1);
            // btnSave
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(10, 500);
            this.btnSave.Size = new System.Drawing.Size(100, 22);
            this.btnSave.Text = "Save";
            this.Controls.Add(this.btnSave);
            // btnAdd
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(115, 500);
            this.btnAdd.Size = new System.Drawing.Size(100, 22);
            this.btnAdd.Text = "Add";
            this.Controls.Add(this.btnAdd);
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(220, 500);
            this.cmbCashCredit.Size = new System.Drawing.Size(100, 22);
            this.Controls.Add(this.cmbCashCredit);
            // txtSuffix
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Location = new System.Drawing.Point(325, 500);
            this.txtSuffix.Size = new System.Drawing.Size(100, 22);
            this.Controls.Add(this.txtSuffix);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(430, 500);
            this.txtCity.Size = new System.Drawing.Size(100, 22);
            this.Controls.Add(this.txtCity);
            // txtid
            this.txtid.Name = "txtid";
            this.txtid.Location = new System.Drawing.Point(535, 500);
            this.txtid.Size = new System.Drawing.Size(100, 22);
            this.Controls.Add(this.txtid);
            // txtCustClosing
            this.txtCustClosing.Name = "txtCustClosing";
            this.txtCustClosing.Location = new System.Drawing.Point(640, 500);
            this.txtCustClosing.Size = new System.Drawing.Size(100, 22);
            this.Controls.Add(this.txtCustClosing);
            // txtpymtdays
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.Location = new System.Drawing.Point(745, 500);
            this.txtpymtdays.Size = new System.Drawing.Size(100, 22);
            this.Controls.Add(this.txtpymtdays);
            // txtRcvdAmt
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.Location = new System.Drawing.Point(850, 500);
            this.txtRcvdAmt.Size = new System.Drawing.Size(100, 22);
            this.Controls.Add(this.txtRcvdAmt);
            // txtOrderNo
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Location = new System.Drawing.Point(955, 500);
            this.txtOrderNo.Size = new System.Drawing.Size(100, 22);
            this.Controls.Add(this.txtOrderNo);
            // lblRcvd
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Location = new System.Drawing.Point(1060, 500);
            this.lblRcvd.Size = new System.Drawing.Size(100, 22);
            this.lblRcvd.Text = "Received";
            this.Controls.Add(this.lblRcvd);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.alstcustomerNew.ShowList += this.alstcustomerNew_ShowList;
            this.alstcustomerNew.SelIndexChanged += this.alstcustomerNew_SelIndexChanged;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.alstHaste.ShowList += this.alstHaste_ShowList;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            // frmInvoiceMDSNew
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.KeyPreview = true;
            this.Name = "frmInvoiceMDSNew";
            this.Text = "Invoice";
            this.Load += new System.EventHandler(this.frmInvoiceMDSNew_Load);
            this.Activated += new System.EventHandler(this.frmInvoiceMDSNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceMDSNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceMDSNew_KeyPress);
            this.ResumeLayout(false);
        }
    }
}
