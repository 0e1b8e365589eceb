// No piece of frmGInvoiceZENVATECNew1 holds InitializeComponent: this one creates the controls its code uses,
// laid out plainly as its twin frmInvoiceZENVATECNew's, with the handlers its code holds.
namespace ABM_6.Forms.GInvoice
{
    partial class frmGInvoiceZENVATECNew1
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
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
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtCustClosing = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.alstcustomerNew = new ObbeNix.ObbeNixGrid();
            this.amisysItemListGrid1 = new ObbeNix.WeldanoItemListGrid();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.alstHaste = new ObbeNix.ObbeNixGrid();
            this.label23 = new System.Windows.Forms.Label();
            this.alstAgent = new ObbeNix.ObbeNixGrid();
            this.btnOrder = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtColorId = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtColor = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.cmbInvType = new System.Windows.Forms.ComboBox();
            this.cmbtaxtype = new System.Windows.Forms.ComboBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.alstSalesMan = new ObbeNix.ObbeNixGrid();
            this.label26 = new System.Windows.Forms.Label();
            this.txtSalesManPer = new System.Windows.Forms.TextBox();
            this.cmbSCommtype = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtmtrs = new System.Windows.Forms.TextBox();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.alstTransport = new ObbeNix.ObbeNixGrid();
            this.chkHideAddress = new System.Windows.Forms.CheckBox();
            this.txtDiscDays = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.txtWholesaleDisc = new System.Windows.Forms.TextBox();
            this.txtSpecialDisc = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtpymtterms = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtAdvanceAmt = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtReferenceAmt = new System.Windows.Forms.TextBox();
            this.chkAdvance = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.txtAdjustedAmt = new System.Windows.Forms.TextBox();
            this.txtAdvanceOrderAmt = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtTransportDetail = new System.Windows.Forms.TextBox();
            this.chkCurrentOrderItem = new System.Windows.Forms.CheckBox();
            this.txtItemName = new System.Windows.Forms.TextBox();
            this.dtpCourierDocDate = new System.Windows.Forms.DateTimePicker();
            this.txtCourierDocNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.alstMajor = new ObbeNix.ObbeNixGrid();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSuffix1 = new System.Windows.Forms.TextBox();
            this.txtTotalGST = new System.Windows.Forms.TextBox();
            this.txtNetAmt = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.txtigstAmt = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtIgstPer = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.txtsgstAmt = new System.Windows.Forms.TextBox();
            this.lbltaxPer = new System.Windows.Forms.Label();
            this.txtcgstAmt = new System.Windows.Forms.TextBox();
            this.txtsgstper = new System.Windows.Forms.TextBox();
            this.lblVatPer = new System.Windows.Forms.Label();
            this.txtcgstper = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.txtTaxableAmt = new System.Windows.Forms.TextBox();
            this.txtDiscAmt = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txtDiscper = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.alstHSNCode = new ObbeNix.ObbeNixHSN();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.txtTotal1 = new System.Windows.Forms.TextBox();
            this.txtGStateCode = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.txtRD = new System.Windows.Forms.TextBox();
            this.txtRate1 = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.cmbRegisterd = new System.Windows.Forms.ComboBox();
            this.label55 = new System.Windows.Forms.Label();
            this.alseMainSalesMan = new ObbeNix.ObbeNixGrid();
            this.label56 = new System.Windows.Forms.Label();
            this.alstMainAgent = new ObbeNix.ObbeNixGrid();
            this.label57 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.txtSalesManMPer = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.txtAgentMCommPer = new System.Windows.Forms.TextBox();
            this.chkFency = new System.Windows.Forms.CheckBox();
            this.chkLogo = new System.Windows.Forms.CheckBox();
            this.chkIsIGST = new System.Windows.Forms.CheckBox();
            this.txtDistanceMaster = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtSrNoBarcode = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtsize = new System.Windows.Forms.TextBox();
            this.txtStrInvNo = new System.Windows.Forms.TextBox();
            this.lblCustomerTurnover = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.cmbtcs = new System.Windows.Forms.ComboBox();
            this.label60 = new System.Windows.Forms.Label();
            this.cmbratelist = new System.Windows.Forms.ComboBox();
            this.alstbarcode = new TeldeRia.TeldeRia();
            this.btnTransaction = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // cmbSales
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.Location = new System.Drawing.Point(10, 10);
            this.cmbSales.Size = new System.Drawing.Size(190, 22);
            this.cmbSales.Enter += new System.EventHandler(this.cmbSales_Enter);
            this.cmbSales.SelectedIndexChanged += new System.EventHandler(this.cmbSales_SelectedIndexChanged);
            this.Controls.Add(this.cmbSales);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(208, 10);
            this.btnCancel.Size = new System.Drawing.Size(190, 22);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            // btnSave
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(406, 10);
            this.btnSave.Size = new System.Drawing.Size(190, 22);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            // pnlHeader
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Location = new System.Drawing.Point(604, 10);
            this.pnlHeader.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.pnlHeader);
            // lblHeader
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Location = new System.Drawing.Point(802, 10);
            this.lblHeader.Size = new System.Drawing.Size(190, 22);
            this.lblHeader.Text = "Header";
            this.Controls.Add(this.lblHeader);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(1000, 10);
            this.txtCity.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtCity);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(10, 36);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Work";
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            // txtRemarks
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(208, 36);
            this.txtRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            this.Controls.Add(this.txtRemarks);
            // dtpChallanDate
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(406, 36);
            this.dtpChallanDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpChallanDate);
            // dtpLrDate
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Location = new System.Drawing.Point(604, 36);
            this.dtpLrDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpLrDate);
            // dtpDate
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Location = new System.Drawing.Point(802, 36);
            this.dtpDate.Size = new System.Drawing.Size(190, 22);
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            this.Controls.Add(this.dtpDate);
            // txtChallanNo
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Location = new System.Drawing.Point(1000, 36);
            this.txtChallanNo.Size = new System.Drawing.Size(190, 22);
            this.txtChallanNo.Enter += new System.EventHandler(this.txtChallanNo_Enter);
            this.Controls.Add(this.txtChallanNo);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(10, 62);
            this.txtLrNo.Size = new System.Drawing.Size(190, 22);
            this.txtLrNo.Enter += new System.EventHandler(this.txtLrNo_Enter);
            this.Controls.Add(this.txtLrNo);
            // txtInvNo
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Location = new System.Drawing.Point(208, 62);
            this.txtInvNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            this.txtInvNo.Leave += new System.EventHandler(this.txtInvNo_Leave);
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.Controls.Add(this.txtInvNo);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(406, 62);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtInvoiceNo);
            // txtSuffix
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Location = new System.Drawing.Point(604, 62);
            this.txtSuffix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSuffix);
            // txtPrefix
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Location = new System.Drawing.Point(802, 62);
            this.txtPrefix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPrefix);
            // label10
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(1000, 62);
            this.label10.Size = new System.Drawing.Size(190, 22);
            this.label10.Text = "Delivery At:";
            this.Controls.Add(this.label10);
            // label9
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(10, 88);
            this.label9.Size = new System.Drawing.Size(190, 22);
            this.label9.Text = "Remarks:";
            this.Controls.Add(this.label9);
            // label8
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(208, 88);
            this.label8.Size = new System.Drawing.Size(190, 22);
            this.label8.Text = "&Agent:";
            this.Controls.Add(this.label8);
            // label5
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(406, 88);
            this.label5.Size = new System.Drawing.Size(190, 22);
            this.label5.Text = "Date:";
            this.Controls.Add(this.label5);
            // label4
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(604, 88);
            this.label4.Size = new System.Drawing.Size(190, 22);
            this.label4.Text = "Invoice No :";
            this.Controls.Add(this.label4);
            // label3
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(802, 88);
            this.label3.Size = new System.Drawing.Size(190, 22);
            this.label3.Text = "Challan No:";
            this.Controls.Add(this.label3);
            // label2
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(1000, 88);
            this.label2.Size = new System.Drawing.Size(190, 22);
            this.label2.Text = "&LR No:";
            this.Controls.Add(this.label2);
            // label1
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(10, 114);
            this.label1.Size = new System.Drawing.Size(190, 22);
            this.label1.Text = "Customer Name:";
            this.Controls.Add(this.label1);
            // pnlFooter
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Location = new System.Drawing.Point(208, 114);
            this.pnlFooter.Size = new System.Drawing.Size(190, 22);
            this.pnlFooter.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFooter_Paint);
            this.Controls.Add(this.pnlFooter);
            // gbMain
            this.gbMain.Name = "gbMain";
            this.gbMain.Location = new System.Drawing.Point(406, 114);
            this.gbMain.Size = new System.Drawing.Size(190, 22);
            this.gbMain.Text = "Main";
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            // txtDeliveryAt
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(604, 114);
            this.txtDeliveryAt.Size = new System.Drawing.Size(190, 22);
            this.txtDeliveryAt.TextChanged += new System.EventHandler(this.txtDeliveryAt_TextChanged);
            this.Controls.Add(this.txtDeliveryAt);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(802, 114);
            this.chkPrintPreview.Size = new System.Drawing.Size(190, 22);
            this.chkPrintPreview.Text = "PrintPreview";
            this.Controls.Add(this.chkPrintPreview);
            // txtTotal
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Location = new System.Drawing.Point(1000, 114);
            this.txtTotal.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTotal);
            // txtP
            this.txtP.Name = "txtP";
            this.txtP.Location = new System.Drawing.Point(10, 140);
            this.txtP.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtP);
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(208, 140);
            this.cmbCashCredit.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbCashCredit);
            // txtpymtdays
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.Location = new System.Drawing.Point(406, 140);
            this.txtpymtdays.Size = new System.Drawing.Size(190, 22);
            this.txtpymtdays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpymtdays_KeyPress);
            this.Controls.Add(this.txtpymtdays);
            // label13
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(604, 140);
            this.label13.Size = new System.Drawing.Size(190, 22);
            this.label13.Text = "PymtDays:";
            this.Controls.Add(this.label13);
            // txtCustClosing
            this.txtCustClosing.Name = "txtCustClosing";
            this.txtCustClosing.Location = new System.Drawing.Point(802, 140);
            this.txtCustClosing.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtCustClosing);
            // label27
            this.label27.Name = "label27";
            this.label27.Location = new System.Drawing.Point(1000, 140);
            this.label27.Size = new System.Drawing.Size(190, 22);
            this.label27.Text = "Closing:";
            this.Controls.Add(this.label27);
            // alstcustomerNew
            this.alstcustomerNew.Name = "alstcustomerNew";
            this.alstcustomerNew.Location = new System.Drawing.Point(10, 166);
            this.alstcustomerNew.Size = new System.Drawing.Size(190, 22);
            this.alstcustomerNew.SelText = "";
            this.alstcustomerNew.Enter += new System.EventHandler(this.alstcustomerNew_Enter);
            this.alstcustomerNew.Leave += new System.EventHandler(this.alstcustomerNew_Leave);
            this.Controls.Add(this.alstcustomerNew);
            // amisysItemListGrid1
            this.amisysItemListGrid1.Name = "amisysItemListGrid1";
            this.amisysItemListGrid1.Location = new System.Drawing.Point(208, 166);
            this.amisysItemListGrid1.Size = new System.Drawing.Size(190, 22);
            this.amisysItemListGrid1.SelText = "";
            this.Controls.Add(this.amisysItemListGrid1);
            // lblRcvd
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Location = new System.Drawing.Point(406, 166);
            this.lblRcvd.Size = new System.Drawing.Size(190, 22);
            this.lblRcvd.Text = "Rcvd";
            this.Controls.Add(this.lblRcvd);
            // txtRcvdAmt
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.Location = new System.Drawing.Point(604, 166);
            this.txtRcvdAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRcvdAmt);
            // label43
            this.label43.Name = "label43";
            this.label43.Location = new System.Drawing.Point(802, 166);
            this.label43.Size = new System.Drawing.Size(190, 22);
            this.label43.Text = "Agent Comm";
            this.Controls.Add(this.label43);
            // txtAgentComPer
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.Location = new System.Drawing.Point(1000, 166);
            this.txtAgentComPer.Size = new System.Drawing.Size(190, 22);
            this.txtAgentComPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgentComPer_KeyPress);
            this.Controls.Add(this.txtAgentComPer);
            // label11
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(10, 192);
            this.label11.Size = new System.Drawing.Size(190, 22);
            this.label11.Text = "Transport :";
            this.Controls.Add(this.label11);
            // txtBaleNo
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(208, 192);
            this.txtBaleNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtBaleNo);
            // label20
            this.label20.Name = "label20";
            this.label20.Location = new System.Drawing.Point(406, 192);
            this.label20.Size = new System.Drawing.Size(190, 22);
            this.label20.Text = "BaleNo:";
            this.Controls.Add(this.label20);
            // dtpOrderDate
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.Location = new System.Drawing.Point(604, 192);
            this.dtpOrderDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpOrderDate);
            // txtOrderNo
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Location = new System.Drawing.Point(802, 192);
            this.txtOrderNo.Size = new System.Drawing.Size(190, 22);
            this.txtOrderNo.TextChanged += new System.EventHandler(this.txtOrderNo_TextChanged);
            this.Controls.Add(this.txtOrderNo);
            // label17
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(1000, 192);
            this.label17.Size = new System.Drawing.Size(190, 22);
            this.label17.Text = "Date:";
            this.Controls.Add(this.label17);
            // label18
            this.label18.Name = "label18";
            this.label18.Location = new System.Drawing.Point(10, 218);
            this.label18.Size = new System.Drawing.Size(190, 22);
            this.label18.Text = "Order No:";
            this.Controls.Add(this.label18);
            // txtNoOfBales
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.Location = new System.Drawing.Point(208, 218);
            this.txtNoOfBales.Size = new System.Drawing.Size(190, 22);
            this.txtNoOfBales.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNoOfBales_KeyPress);
            this.Controls.Add(this.txtNoOfBales);
            // label19
            this.label19.Name = "label19";
            this.label19.Location = new System.Drawing.Point(406, 218);
            this.label19.Size = new System.Drawing.Size(190, 22);
            this.label19.Text = "No Of Bale";
            this.Controls.Add(this.label19);
            // alstHaste
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.Location = new System.Drawing.Point(604, 218);
            this.alstHaste.Size = new System.Drawing.Size(190, 22);
            this.alstHaste.SelText = "";
            this.alstHaste.Enter += new System.EventHandler(this.alstHaste_Enter);
            this.Controls.Add(this.alstHaste);
            // label23
            this.label23.Name = "label23";
            this.label23.Location = new System.Drawing.Point(802, 218);
            this.label23.Size = new System.Drawing.Size(190, 22);
            this.label23.Text = "&Haste";
            this.Controls.Add(this.label23);
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(1000, 218);
            this.alstAgent.Size = new System.Drawing.Size(190, 22);
            this.alstAgent.SelText = "";
            this.alstAgent.Enter += new System.EventHandler(this.alstAgent_Enter);
            this.alstAgent.Leave += new System.EventHandler(this.alstAgent_Leave);
            this.Controls.Add(this.alstAgent);
            // btnOrder
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Location = new System.Drawing.Point(10, 244);
            this.btnOrder.Size = new System.Drawing.Size(190, 22);
            this.btnOrder.Text = "Order";
            this.btnOrder.Click += new System.EventHandler(this.btnOrde_Click);
            this.Controls.Add(this.btnOrder);
            // groupBox2
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Location = new System.Drawing.Point(208, 244);
            this.groupBox2.Size = new System.Drawing.Size(190, 22);
            this.groupBox2.Text = "";
            this.Controls.Add(this.groupBox2);
            // txtColorId
            this.txtColorId.Name = "txtColorId";
            this.txtColorId.Location = new System.Drawing.Point(406, 244);
            this.txtColorId.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtColorId);
            // label12
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(604, 244);
            this.label12.Size = new System.Drawing.Size(190, 22);
            this.label12.Text = "Bar Code";
            this.Controls.Add(this.label12);
            // txtBarCode
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Location = new System.Drawing.Point(802, 244);
            this.txtBarCode.Size = new System.Drawing.Size(190, 22);
            this.txtBarCode.Leave += new System.EventHandler(this.txtBarCode_Leave);
            this.Controls.Add(this.txtBarCode);
            // btnAdd
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(1000, 244);
            this.btnAdd.Size = new System.Drawing.Size(190, 22);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.Controls.Add(this.btnAdd);
            // txtColor
            this.txtColor.Name = "txtColor";
            this.txtColor.Location = new System.Drawing.Point(10, 270);
            this.txtColor.Size = new System.Drawing.Size(190, 22);
            this.txtColor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtColor_KeyDown);
            this.Controls.Add(this.txtColor);
            // label15
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(208, 270);
            this.label15.Size = new System.Drawing.Size(190, 22);
            this.label15.Text = "Qty";
            this.Controls.Add(this.label15);
            // label14
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(406, 270);
            this.label14.Size = new System.Drawing.Size(190, 22);
            this.label14.Text = "Color";
            this.Controls.Add(this.label14);
            // label16
            this.label16.Name = "label16";
            this.label16.Location = new System.Drawing.Point(604, 270);
            this.label16.Size = new System.Drawing.Size(190, 22);
            this.label16.Text = "Rate";
            this.Controls.Add(this.label16);
            // alstItem
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(802, 270);
            this.alstItem.Size = new System.Drawing.Size(190, 22);
            this.alstItem.SelText = "";
            this.alstItem.Enter += new System.EventHandler(this.alstItem_Enter);
            this.Controls.Add(this.alstItem);
            // cmbGroup
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(1000, 270);
            this.cmbGroup.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbGroup);
            // txtRate
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(10, 296);
            this.txtRate.Size = new System.Drawing.Size(190, 22);
            this.txtRate.Enter += new System.EventHandler(this.txtRate_Enter);
            this.txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            this.txtRate.TextChanged += new System.EventHandler(this.txtRate_TextChanged);
            this.Controls.Add(this.txtRate);
            // label22
            this.label22.Name = "label22";
            this.label22.Location = new System.Drawing.Point(208, 296);
            this.label22.Size = new System.Drawing.Size(190, 22);
            this.label22.Text = "Item Name";
            this.Controls.Add(this.label22);
            // txtPcs
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Location = new System.Drawing.Point(406, 296);
            this.txtPcs.Size = new System.Drawing.Size(190, 22);
            this.txtPcs.Enter += new System.EventHandler(this.txtPcs_Enter);
            this.txtPcs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPcs_KeyPress);
            this.txtPcs.TextChanged += new System.EventHandler(this.txtPcs_TextChanged);
            this.Controls.Add(this.txtPcs);
            // cmbInvType
            this.cmbInvType.Name = "cmbInvType";
            this.cmbInvType.Location = new System.Drawing.Point(604, 296);
            this.cmbInvType.Size = new System.Drawing.Size(190, 22);
            this.cmbInvType.SelectedIndexChanged += new System.EventHandler(this.cmbInvType_SelectedIndexChanged);
            this.Controls.Add(this.cmbInvType);
            // cmbtaxtype
            this.cmbtaxtype.Name = "cmbtaxtype";
            this.cmbtaxtype.Location = new System.Drawing.Point(802, 296);
            this.cmbtaxtype.Size = new System.Drawing.Size(190, 22);
            this.cmbtaxtype.SelectedIndexChanged += new System.EventHandler(this.cmbtaxtype_SelectedIndexChanged);
            this.Controls.Add(this.cmbtaxtype);
            // radioButton2
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Location = new System.Drawing.Point(1000, 296);
            this.radioButton2.Size = new System.Drawing.Size(190, 22);
            this.radioButton2.Text = "Address2";
            this.Controls.Add(this.radioButton2);
            // radioButton1
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Location = new System.Drawing.Point(10, 322);
            this.radioButton1.Size = new System.Drawing.Size(190, 22);
            this.radioButton1.Text = "Address1";
            this.Controls.Add(this.radioButton1);
            // alstSalesMan
            this.alstSalesMan.Name = "alstSalesMan";
            this.alstSalesMan.Location = new System.Drawing.Point(208, 322);
            this.alstSalesMan.Size = new System.Drawing.Size(190, 22);
            this.alstSalesMan.SelText = "";
            this.alstSalesMan.Enter += new System.EventHandler(this.alstSalesMan_Enter);
            this.Controls.Add(this.alstSalesMan);
            // label26
            this.label26.Name = "label26";
            this.label26.Location = new System.Drawing.Point(406, 322);
            this.label26.Size = new System.Drawing.Size(190, 22);
            this.label26.Text = "&Sales Man:";
            this.Controls.Add(this.label26);
            // txtSalesManPer
            this.txtSalesManPer.Name = "txtSalesManPer";
            this.txtSalesManPer.Location = new System.Drawing.Point(604, 322);
            this.txtSalesManPer.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSalesManPer);
            // cmbSCommtype
            this.cmbSCommtype.Name = "cmbSCommtype";
            this.cmbSCommtype.Location = new System.Drawing.Point(802, 322);
            this.cmbSCommtype.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbSCommtype);
            // label30
            this.label30.Name = "label30";
            this.label30.Location = new System.Drawing.Point(1000, 322);
            this.label30.Size = new System.Drawing.Size(190, 22);
            this.label30.Text = "Mtrs";
            this.Controls.Add(this.label30);
            // txtmtrs
            this.txtmtrs.Name = "txtmtrs";
            this.txtmtrs.Location = new System.Drawing.Point(10, 348);
            this.txtmtrs.Size = new System.Drawing.Size(190, 22);
            this.txtmtrs.TextChanged += new System.EventHandler(this.txtmtrs_TextChanged);
            this.Controls.Add(this.txtmtrs);
            // cmbPCSMtrs
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.Location = new System.Drawing.Point(208, 348);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(190, 22);
            this.cmbPCSMtrs.SelectedIndexChanged += new System.EventHandler(this.cmbPCSMtrs_SelectedIndexChanged);
            this.Controls.Add(this.cmbPCSMtrs);
            // label28
            this.label28.Name = "label28";
            this.label28.Location = new System.Drawing.Point(406, 348);
            this.label28.Size = new System.Drawing.Size(190, 22);
            this.label28.Text = "Type";
            this.Controls.Add(this.label28);
            // alstTransport
            this.alstTransport.Name = "alstTransport";
            this.alstTransport.Location = new System.Drawing.Point(604, 348);
            this.alstTransport.Size = new System.Drawing.Size(190, 22);
            this.alstTransport.SelText = "";
            this.alstTransport.Enter += new System.EventHandler(this.alstTransport_Enter);
            this.Controls.Add(this.alstTransport);
            // chkHideAddress
            this.chkHideAddress.Name = "chkHideAddress";
            this.chkHideAddress.Location = new System.Drawing.Point(802, 348);
            this.chkHideAddress.Size = new System.Drawing.Size(190, 22);
            this.chkHideAddress.Text = "HideAddress";
            this.Controls.Add(this.chkHideAddress);
            // txtDiscDays
            this.txtDiscDays.Name = "txtDiscDays";
            this.txtDiscDays.Location = new System.Drawing.Point(1000, 348);
            this.txtDiscDays.Size = new System.Drawing.Size(190, 22);
            this.txtDiscDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscDays_KeyPress);
            this.Controls.Add(this.txtDiscDays);
            // label33
            this.label33.Name = "label33";
            this.label33.Location = new System.Drawing.Point(10, 374);
            this.label33.Size = new System.Drawing.Size(190, 22);
            this.label33.Text = "Disc Days:";
            this.Controls.Add(this.label33);
            // label34
            this.label34.Name = "label34";
            this.label34.Location = new System.Drawing.Point(208, 374);
            this.label34.Size = new System.Drawing.Size(190, 22);
            this.label34.Text = "Days";
            this.Controls.Add(this.label34);
            // label29
            this.label29.Name = "label29";
            this.label29.Location = new System.Drawing.Point(406, 374);
            this.label29.Size = new System.Drawing.Size(190, 22);
            this.label29.Text = "Wholesale Disc:";
            this.Controls.Add(this.label29);
            // label35
            this.label35.Name = "label35";
            this.label35.Location = new System.Drawing.Point(604, 374);
            this.label35.Size = new System.Drawing.Size(190, 22);
            this.label35.Text = "Special Disc:";
            this.Controls.Add(this.label35);
            // txtWholesaleDisc
            this.txtWholesaleDisc.Name = "txtWholesaleDisc";
            this.txtWholesaleDisc.Location = new System.Drawing.Point(802, 374);
            this.txtWholesaleDisc.Size = new System.Drawing.Size(190, 22);
            this.txtWholesaleDisc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWholesaleDisc_KeyPress);
            this.Controls.Add(this.txtWholesaleDisc);
            // txtSpecialDisc
            this.txtSpecialDisc.Name = "txtSpecialDisc";
            this.txtSpecialDisc.Location = new System.Drawing.Point(1000, 374);
            this.txtSpecialDisc.Size = new System.Drawing.Size(190, 22);
            this.txtSpecialDisc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecialDisc_KeyPress);
            this.Controls.Add(this.txtSpecialDisc);
            // label36
            this.label36.Name = "label36";
            this.label36.Location = new System.Drawing.Point(10, 400);
            this.label36.Size = new System.Drawing.Size(190, 22);
            this.label36.Text = "Pymt Terms:";
            this.Controls.Add(this.label36);
            // txtpymtterms
            this.txtpymtterms.Name = "txtpymtterms";
            this.txtpymtterms.Location = new System.Drawing.Point(208, 400);
            this.txtpymtterms.Size = new System.Drawing.Size(190, 22);
            this.txtpymtterms.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpymtterms_KeyPress);
            this.Controls.Add(this.txtpymtterms);
            // label37
            this.label37.Name = "label37";
            this.label37.Location = new System.Drawing.Point(406, 400);
            this.label37.Size = new System.Drawing.Size(190, 22);
            this.label37.Text = "Advance Amt:";
            this.Controls.Add(this.label37);
            // txtAdvanceAmt
            this.txtAdvanceAmt.Name = "txtAdvanceAmt";
            this.txtAdvanceAmt.Location = new System.Drawing.Point(604, 400);
            this.txtAdvanceAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtAdvanceAmt);
            // label38
            this.label38.Name = "label38";
            this.label38.Location = new System.Drawing.Point(802, 400);
            this.label38.Size = new System.Drawing.Size(190, 22);
            this.label38.Text = "Reference Amt:";
            this.Controls.Add(this.label38);
            // txtReferenceAmt
            this.txtReferenceAmt.Name = "txtReferenceAmt";
            this.txtReferenceAmt.Location = new System.Drawing.Point(1000, 400);
            this.txtReferenceAmt.Size = new System.Drawing.Size(190, 22);
            this.txtReferenceAmt.Leave += new System.EventHandler(this.txtReferenceAmt_Leave);
            this.Controls.Add(this.txtReferenceAmt);
            // chkAdvance
            this.chkAdvance.Name = "chkAdvance";
            this.chkAdvance.Location = new System.Drawing.Point(10, 426);
            this.chkAdvance.Size = new System.Drawing.Size(190, 22);
            this.chkAdvance.Text = "Advance";
            this.chkAdvance.CheckedChanged += new System.EventHandler(this.chkAdvance_CheckedChanged);
            this.Controls.Add(this.chkAdvance);
            // panel1
            this.panel1.Name = "panel1";
            this.panel1.Location = new System.Drawing.Point(208, 426);
            this.panel1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.panel1);
            // label40
            this.label40.Name = "label40";
            this.label40.Location = new System.Drawing.Point(406, 426);
            this.label40.Size = new System.Drawing.Size(190, 22);
            this.label40.Text = "Adjusted Amt:";
            this.Controls.Add(this.label40);
            // label39
            this.label39.Name = "label39";
            this.label39.Location = new System.Drawing.Point(604, 426);
            this.label39.Size = new System.Drawing.Size(190, 22);
            this.label39.Text = "Order Advance:";
            this.Controls.Add(this.label39);
            // txtAdjustedAmt
            this.txtAdjustedAmt.Name = "txtAdjustedAmt";
            this.txtAdjustedAmt.Location = new System.Drawing.Point(802, 426);
            this.txtAdjustedAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtAdjustedAmt);
            // txtAdvanceOrderAmt
            this.txtAdvanceOrderAmt.Name = "txtAdvanceOrderAmt";
            this.txtAdvanceOrderAmt.Location = new System.Drawing.Point(1000, 426);
            this.txtAdvanceOrderAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtAdvanceOrderAmt);
            // label41
            this.label41.Name = "label41";
            this.label41.Location = new System.Drawing.Point(10, 452);
            this.label41.Size = new System.Drawing.Size(190, 22);
            this.label41.Text = "Check:";
            this.Controls.Add(this.label41);
            // txtTransportDetail
            this.txtTransportDetail.Name = "txtTransportDetail";
            this.txtTransportDetail.Location = new System.Drawing.Point(208, 452);
            this.txtTransportDetail.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTransportDetail);
            // chkCurrentOrderItem
            this.chkCurrentOrderItem.Name = "chkCurrentOrderItem";
            this.chkCurrentOrderItem.Location = new System.Drawing.Point(406, 452);
            this.chkCurrentOrderItem.Size = new System.Drawing.Size(190, 22);
            this.chkCurrentOrderItem.Text = "CurrentOrderItem";
            this.chkCurrentOrderItem.CheckedChanged += new System.EventHandler(this.chkCurrentOrderItem_CheckedChanged);
            this.Controls.Add(this.chkCurrentOrderItem);
            // txtItemName
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Location = new System.Drawing.Point(604, 452);
            this.txtItemName.Size = new System.Drawing.Size(190, 22);
            this.txtItemName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItemName_KeyDown);
            this.Controls.Add(this.txtItemName);
            // dtpCourierDocDate
            this.dtpCourierDocDate.Name = "dtpCourierDocDate";
            this.dtpCourierDocDate.Location = new System.Drawing.Point(802, 452);
            this.dtpCourierDocDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpCourierDocDate);
            // txtCourierDocNo
            this.txtCourierDocNo.Name = "txtCourierDocNo";
            this.txtCourierDocNo.Location = new System.Drawing.Point(1000, 452);
            this.txtCourierDocNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtCourierDocNo);
            // label7
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(10, 478);
            this.label7.Size = new System.Drawing.Size(190, 22);
            this.label7.Text = "Courier Doc No:";
            this.Controls.Add(this.label7);
            // alstMajor
            this.alstMajor.Name = "alstMajor";
            this.alstMajor.Location = new System.Drawing.Point(208, 478);
            this.alstMajor.Size = new System.Drawing.Size(190, 22);
            this.alstMajor.SelText = "";
            this.alstMajor.Enter += new System.EventHandler(this.alstMajor_Enter);
            this.Controls.Add(this.alstMajor);
            // label6
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(406, 478);
            this.label6.Size = new System.Drawing.Size(190, 22);
            this.label6.Text = "Major:";
            this.Controls.Add(this.label6);
            // txtSuffix1
            this.txtSuffix1.Name = "txtSuffix1";
            this.txtSuffix1.Location = new System.Drawing.Point(604, 478);
            this.txtSuffix1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSuffix1);
            // txtTotalGST
            this.txtTotalGST.Name = "txtTotalGST";
            this.txtTotalGST.Location = new System.Drawing.Point(802, 478);
            this.txtTotalGST.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTotalGST);
            // txtNetAmt
            this.txtNetAmt.Name = "txtNetAmt";
            this.txtNetAmt.Location = new System.Drawing.Point(1000, 478);
            this.txtNetAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtNetAmt);
            // label24
            this.label24.Name = "label24";
            this.label24.Location = new System.Drawing.Point(10, 504);
            this.label24.Size = new System.Drawing.Size(190, 22);
            this.label24.Text = "Net Amt";
            this.Controls.Add(this.label24);
            // label42
            this.label42.Name = "label42";
            this.label42.Location = new System.Drawing.Point(208, 504);
            this.label42.Size = new System.Drawing.Size(190, 22);
            this.label42.Text = "Amt";
            this.Controls.Add(this.label42);
            // txtigstAmt
            this.txtigstAmt.Name = "txtigstAmt";
            this.txtigstAmt.Location = new System.Drawing.Point(406, 504);
            this.txtigstAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtigstAmt);
            // label44
            this.label44.Name = "label44";
            this.label44.Location = new System.Drawing.Point(604, 504);
            this.label44.Size = new System.Drawing.Size(190, 22);
            this.label44.Text = "IGST %";
            this.Controls.Add(this.label44);
            // txtIgstPer
            this.txtIgstPer.Name = "txtIgstPer";
            this.txtIgstPer.Location = new System.Drawing.Point(802, 504);
            this.txtIgstPer.Size = new System.Drawing.Size(190, 22);
            this.txtIgstPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIgstPer_KeyPress);
            this.Controls.Add(this.txtIgstPer);
            // label46
            this.label46.Name = "label46";
            this.label46.Location = new System.Drawing.Point(1000, 504);
            this.label46.Size = new System.Drawing.Size(190, 22);
            this.label46.Text = "Amt";
            this.Controls.Add(this.label46);
            // label45
            this.label45.Name = "label45";
            this.label45.Location = new System.Drawing.Point(10, 530);
            this.label45.Size = new System.Drawing.Size(190, 22);
            this.label45.Text = "Amt";
            this.Controls.Add(this.label45);
            // txtsgstAmt
            this.txtsgstAmt.Name = "txtsgstAmt";
            this.txtsgstAmt.Location = new System.Drawing.Point(208, 530);
            this.txtsgstAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtsgstAmt);
            // lbltaxPer
            this.lbltaxPer.Name = "lbltaxPer";
            this.lbltaxPer.Location = new System.Drawing.Point(406, 530);
            this.lbltaxPer.Size = new System.Drawing.Size(190, 22);
            this.lbltaxPer.Text = "SGST %";
            this.Controls.Add(this.lbltaxPer);
            // txtcgstAmt
            this.txtcgstAmt.Name = "txtcgstAmt";
            this.txtcgstAmt.Location = new System.Drawing.Point(604, 530);
            this.txtcgstAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtcgstAmt);
            // txtsgstper
            this.txtsgstper.Name = "txtsgstper";
            this.txtsgstper.Location = new System.Drawing.Point(802, 530);
            this.txtsgstper.Size = new System.Drawing.Size(190, 22);
            this.txtsgstper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtsgstper_KeyPress);
            this.Controls.Add(this.txtsgstper);
            // lblVatPer
            this.lblVatPer.Name = "lblVatPer";
            this.lblVatPer.Location = new System.Drawing.Point(1000, 530);
            this.lblVatPer.Size = new System.Drawing.Size(190, 22);
            this.lblVatPer.Text = "CGST %";
            this.Controls.Add(this.lblVatPer);
            // txtcgstper
            this.txtcgstper.Name = "txtcgstper";
            this.txtcgstper.Location = new System.Drawing.Point(10, 556);
            this.txtcgstper.Size = new System.Drawing.Size(190, 22);
            this.txtcgstper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcgstper_KeyPress);
            this.Controls.Add(this.txtcgstper);
            // label47
            this.label47.Name = "label47";
            this.label47.Location = new System.Drawing.Point(208, 556);
            this.label47.Size = new System.Drawing.Size(190, 22);
            this.label47.Text = "Taxable ";
            this.Controls.Add(this.label47);
            // txtTaxableAmt
            this.txtTaxableAmt.Name = "txtTaxableAmt";
            this.txtTaxableAmt.Location = new System.Drawing.Point(406, 556);
            this.txtTaxableAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTaxableAmt);
            // txtDiscAmt
            this.txtDiscAmt.Name = "txtDiscAmt";
            this.txtDiscAmt.Location = new System.Drawing.Point(604, 556);
            this.txtDiscAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtDiscAmt);
            // label48
            this.label48.Name = "label48";
            this.label48.Location = new System.Drawing.Point(802, 556);
            this.label48.Size = new System.Drawing.Size(190, 22);
            this.label48.Text = "DiscAmt";
            this.Controls.Add(this.label48);
            // txtDiscper
            this.txtDiscper.Name = "txtDiscper";
            this.txtDiscper.Location = new System.Drawing.Point(1000, 556);
            this.txtDiscper.Size = new System.Drawing.Size(190, 22);
            this.txtDiscper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscper_KeyPress);
            this.Controls.Add(this.txtDiscper);
            // label49
            this.label49.Name = "label49";
            this.label49.Location = new System.Drawing.Point(10, 582);
            this.label49.Size = new System.Drawing.Size(190, 22);
            this.label49.Text = "Disc%";
            this.Controls.Add(this.label49);
            // alstHSNCode
            this.alstHSNCode.Name = "alstHSNCode";
            this.alstHSNCode.Location = new System.Drawing.Point(208, 582);
            this.alstHSNCode.Size = new System.Drawing.Size(190, 22);
            this.alstHSNCode.SelText = "";
            this.Controls.Add(this.alstHSNCode);
            // label50
            this.label50.Name = "label50";
            this.label50.Location = new System.Drawing.Point(406, 582);
            this.label50.Size = new System.Drawing.Size(190, 22);
            this.label50.Text = "HSN Code";
            this.Controls.Add(this.label50);
            // label51
            this.label51.Name = "label51";
            this.label51.Location = new System.Drawing.Point(604, 582);
            this.label51.Size = new System.Drawing.Size(190, 22);
            this.label51.Text = "Total";
            this.Controls.Add(this.label51);
            // txtTotal1
            this.txtTotal1.Name = "txtTotal1";
            this.txtTotal1.Location = new System.Drawing.Point(802, 582);
            this.txtTotal1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTotal1);
            // txtGStateCode
            this.txtGStateCode.Name = "txtGStateCode";
            this.txtGStateCode.Location = new System.Drawing.Point(1000, 582);
            this.txtGStateCode.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtGStateCode);
            // label52
            this.label52.Name = "label52";
            this.label52.Location = new System.Drawing.Point(10, 608);
            this.label52.Size = new System.Drawing.Size(190, 22);
            this.label52.Text = "State Code:";
            this.Controls.Add(this.label52);
            // txtRD
            this.txtRD.Name = "txtRD";
            this.txtRD.Location = new System.Drawing.Point(208, 608);
            this.txtRD.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRD);
            // txtRate1
            this.txtRate1.Name = "txtRate1";
            this.txtRate1.Location = new System.Drawing.Point(406, 608);
            this.txtRate1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRate1);
            // label53
            this.label53.Name = "label53";
            this.label53.Location = new System.Drawing.Point(604, 608);
            this.label53.Size = new System.Drawing.Size(190, 22);
            this.label53.Text = "Rate";
            this.Controls.Add(this.label53);
            // label54
            this.label54.Name = "label54";
            this.label54.Location = new System.Drawing.Point(802, 608);
            this.label54.Size = new System.Drawing.Size(190, 22);
            this.label54.Text = "Registered:";
            this.Controls.Add(this.label54);
            // cmbRegisterd
            this.cmbRegisterd.Name = "cmbRegisterd";
            this.cmbRegisterd.Location = new System.Drawing.Point(1000, 608);
            this.cmbRegisterd.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbRegisterd);
            // label55
            this.label55.Name = "label55";
            this.label55.Location = new System.Drawing.Point(10, 634);
            this.label55.Size = new System.Drawing.Size(190, 22);
            this.label55.Text = "Main Sales Man:";
            this.Controls.Add(this.label55);
            // alseMainSalesMan
            this.alseMainSalesMan.Name = "alseMainSalesMan";
            this.alseMainSalesMan.Location = new System.Drawing.Point(208, 634);
            this.alseMainSalesMan.Size = new System.Drawing.Size(190, 22);
            this.alseMainSalesMan.SelText = "";
            this.Controls.Add(this.alseMainSalesMan);
            // label56
            this.label56.Name = "label56";
            this.label56.Location = new System.Drawing.Point(406, 634);
            this.label56.Size = new System.Drawing.Size(190, 22);
            this.label56.Text = "Main Agent:";
            this.Controls.Add(this.label56);
            // alstMainAgent
            this.alstMainAgent.Name = "alstMainAgent";
            this.alstMainAgent.Location = new System.Drawing.Point(604, 634);
            this.alstMainAgent.Size = new System.Drawing.Size(190, 22);
            this.alstMainAgent.SelText = "";
            this.Controls.Add(this.alstMainAgent);
            // label57
            this.label57.Name = "label57";
            this.label57.Location = new System.Drawing.Point(802, 634);
            this.label57.Size = new System.Drawing.Size(190, 22);
            this.label57.Text = "Main Comm";
            this.Controls.Add(this.label57);
            // label59
            this.label59.Name = "label59";
            this.label59.Location = new System.Drawing.Point(1000, 634);
            this.label59.Size = new System.Drawing.Size(190, 22);
            this.label59.Text = "Sales Man Comm %";
            this.Controls.Add(this.label59);
            // txtSalesManMPer
            this.txtSalesManMPer.Name = "txtSalesManMPer";
            this.txtSalesManMPer.Location = new System.Drawing.Point(10, 660);
            this.txtSalesManMPer.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSalesManMPer);
            // label58
            this.label58.Name = "label58";
            this.label58.Location = new System.Drawing.Point(208, 660);
            this.label58.Size = new System.Drawing.Size(190, 22);
            this.label58.Text = "Agent Comm %";
            this.Controls.Add(this.label58);
            // txtAgentMCommPer
            this.txtAgentMCommPer.Name = "txtAgentMCommPer";
            this.txtAgentMCommPer.Location = new System.Drawing.Point(406, 660);
            this.txtAgentMCommPer.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtAgentMCommPer);
            // chkFency
            this.chkFency.Name = "chkFency";
            this.chkFency.Location = new System.Drawing.Point(604, 660);
            this.chkFency.Size = new System.Drawing.Size(190, 22);
            this.chkFency.Text = "Fency";
            this.Controls.Add(this.chkFency);
            // chkLogo
            this.chkLogo.Name = "chkLogo";
            this.chkLogo.Location = new System.Drawing.Point(802, 660);
            this.chkLogo.Size = new System.Drawing.Size(190, 22);
            this.chkLogo.Text = "Logo";
            this.Controls.Add(this.chkLogo);
            // chkIsIGST
            this.chkIsIGST.Name = "chkIsIGST";
            this.chkIsIGST.Location = new System.Drawing.Point(1000, 660);
            this.chkIsIGST.Size = new System.Drawing.Size(190, 22);
            this.chkIsIGST.Text = "IsIGST";
            this.Controls.Add(this.chkIsIGST);
            // txtDistanceMaster
            this.txtDistanceMaster.Name = "txtDistanceMaster";
            this.txtDistanceMaster.Location = new System.Drawing.Point(10, 686);
            this.txtDistanceMaster.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtDistanceMaster);
            // label21
            this.label21.Name = "label21";
            this.label21.Location = new System.Drawing.Point(208, 686);
            this.label21.Size = new System.Drawing.Size(190, 22);
            this.label21.Text = "Sales A/c :";
            this.Controls.Add(this.label21);
            // label25
            this.label25.Name = "label25";
            this.label25.Location = new System.Drawing.Point(406, 686);
            this.label25.Size = new System.Drawing.Size(190, 22);
            this.label25.Text = "Item &Group";
            this.Controls.Add(this.label25);
            // txtSrNoBarcode
            this.txtSrNoBarcode.Name = "txtSrNoBarcode";
            this.txtSrNoBarcode.Location = new System.Drawing.Point(604, 686);
            this.txtSrNoBarcode.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSrNoBarcode);
            // label31
            this.label31.Name = "label31";
            this.label31.Location = new System.Drawing.Point(802, 686);
            this.label31.Size = new System.Drawing.Size(190, 22);
            this.label31.Text = "Invoice";
            this.Controls.Add(this.label31);
            // txtsize
            this.txtsize.Name = "txtsize";
            this.txtsize.Location = new System.Drawing.Point(1000, 686);
            this.txtsize.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtsize);
            // txtStrInvNo
            this.txtStrInvNo.Name = "txtStrInvNo";
            this.txtStrInvNo.Location = new System.Drawing.Point(10, 712);
            this.txtStrInvNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtStrInvNo);
            // lblCustomerTurnover
            this.lblCustomerTurnover.Name = "lblCustomerTurnover";
            this.lblCustomerTurnover.Location = new System.Drawing.Point(208, 712);
            this.lblCustomerTurnover.Size = new System.Drawing.Size(190, 22);
            this.lblCustomerTurnover.Text = "0";
            this.Controls.Add(this.lblCustomerTurnover);
            // label32
            this.label32.Name = "label32";
            this.label32.Location = new System.Drawing.Point(406, 712);
            this.label32.Size = new System.Drawing.Size(190, 22);
            this.label32.Text = "Tax Type:";
            this.Controls.Add(this.label32);
            // cmbtcs
            this.cmbtcs.Name = "cmbtcs";
            this.cmbtcs.Location = new System.Drawing.Point(604, 712);
            this.cmbtcs.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbtcs);
            // label60
            this.label60.Name = "label60";
            this.label60.Location = new System.Drawing.Point(802, 712);
            this.label60.Size = new System.Drawing.Size(190, 22);
            this.label60.Text = "Rate List";
            this.Controls.Add(this.label60);
            // cmbratelist
            this.cmbratelist.Name = "cmbratelist";
            this.cmbratelist.Location = new System.Drawing.Point(1000, 712);
            this.cmbratelist.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbratelist);
            // alstbarcode
            this.alstbarcode.Name = "alstbarcode";
            this.alstbarcode.Location = new System.Drawing.Point(10, 738);
            this.alstbarcode.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.alstbarcode);
            // btnTransaction
            this.btnTransaction.Name = "btnTransaction";
            this.btnTransaction.Location = new System.Drawing.Point(208, 738);
            this.btnTransaction.Size = new System.Drawing.Size(190, 22);
            this.btnTransaction.Text = "Transaction";
            this.btnTransaction.Click += new System.EventHandler(this.btnTransaction_Click);
            this.Controls.Add(this.btnTransaction);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 774);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.Controls.Add(this.dataGridView1);
            // frmGInvoiceZENVATECNew1
            this.ClientSize = new System.Drawing.Size(1200, 1044);
            this.KeyPreview = true;
            this.Name = "frmGInvoiceZENVATECNew1";
            this.Text = "GST Invoice";
            this.Activated += new System.EventHandler(this.frmGInvoiceZENVATECNew1_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGInvoiceZENVATECNew1_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmGInvoiceZENVATECNew1_KeyPress);
            this.Load += new System.EventHandler(this.frmGInvoiceZENVATECNew1_Load);
            this.alstSalesMan.ShowList += this.alstSalesMan_ShowList;
            this.alstSalesMan.SelIndexChanged += this.alstSalesMan_SelIndexChanged;
            this.alstTransport.ShowList += this.alstTransport_ShowList;
            this.alstMajor.ShowList += this.alstMajor_ShowList;
            this.alstHSNCode.ShowList += this.alstHSNCode_ShowList;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstHaste.ShowList += this.alstHaste_ShowList;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.alstcustomerNew.ShowList += this.alstcustomerNew_ShowList;
            this.alstcustomerNew.SelIndexChanged += this.alstcustomerNew_SelIndexChanged;
            this.alstHSNCode.SelIndexChanged += this.alstHSNCode_SelIndexChanged;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.ResumeLayout(false);
        }

        // The size-wise line button its twin frmInvoiceZENVATECNew has; btnTransaction_Click is its handler.
        private System.Windows.Forms.Button btnTransaction;
    }
}
