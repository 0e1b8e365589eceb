// No piece of frmSalesReturnNewZALMEVEL holds InitializeComponent: its controls (declared in
// frmSalesReturnNewZALMEVEL.cs) laid out plainly as the sales return lists and entry screens of the
// same family, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmSalesReturnNewZALMEVEL
    {
        private void InitializeComponent()
        {
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtid = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblDesign = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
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
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.btnDeliveryAt = new System.Windows.Forms.Button();
            this.btnTransport = new System.Windows.Forms.Button();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtDesign = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtCut = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.DataGridView2 = new System.Windows.Forms.DataGridView();
            this.txtRecAmt = new System.Windows.Forms.TextBox();
            this.txtTrnasBaleNo = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.label30 = new System.Windows.Forms.Label();
            this.txtmtrs = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cmbTax2 = new System.Windows.Forms.ComboBox();
            this.cmbTax1 = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.cmbInvType = new System.Windows.Forms.ComboBox();
            this.cmbtaxtype = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbSales
            // 
            this.cmbSales.Location = new System.Drawing.Point(10, 10);
            this.cmbSales.Size = new System.Drawing.Size(130, 24);
            this.cmbSales.Name = "cmbSales";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(150, 10);
            this.btnCancel.Size = new System.Drawing.Size(130, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Close";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(290, 10);
            this.btnSave.Size = new System.Drawing.Size(130, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(430, 10);
            this.txtid.Size = new System.Drawing.Size(130, 24);
            this.txtid.Name = "txtid";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Location = new System.Drawing.Point(570, 10);
            this.pnlHeader.Size = new System.Drawing.Size(130, 24);
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(710, 10);
            this.lblHeader.Size = new System.Drawing.Size(130, 24);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "Sales Return";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(850, 10);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(0, 25);
            this.gbWork.Size = new System.Drawing.Size(1010, 660);
            this.gbWork.Name = "gbWork";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(150, 40);
            this.groupBox2.Size = new System.Drawing.Size(130, 24);
            this.groupBox2.Name = "groupBox2";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 340);
            this.dataGridView1.Size = new System.Drawing.Size(980, 330);
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.Name = "dataGridView1";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(290, 40);
            this.groupBox1.Size = new System.Drawing.Size(130, 24);
            this.groupBox1.Name = "groupBox1";
            // 
            // lblDesign
            // 
            this.lblDesign.Location = new System.Drawing.Point(430, 40);
            this.lblDesign.Size = new System.Drawing.Size(130, 24);
            this.lblDesign.Name = "lblDesign";
            this.lblDesign.Text = "Pcs";
            // 
            // txtPcs
            // 
            this.txtPcs.Location = new System.Drawing.Point(570, 40);
            this.txtPcs.Size = new System.Drawing.Size(130, 24);
            this.txtPcs.Name = "txtPcs";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(710, 40);
            this.label15.Size = new System.Drawing.Size(130, 24);
            this.label15.Name = "label15";
            this.label15.Text = "Pcs";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(850, 40);
            this.label12.Size = new System.Drawing.Size(130, 24);
            this.label12.Name = "label12";
            this.label12.Text = "Item Name";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(10, 70);
            this.btnAdd.Size = new System.Drawing.Size(130, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "Add";
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(150, 70);
            this.txtRate.Size = new System.Drawing.Size(130, 24);
            this.txtRate.Name = "txtRate";
            // 
            // txtItemRemarks
            // 
            this.txtItemRemarks.Location = new System.Drawing.Point(290, 70);
            this.txtItemRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtItemRemarks.Name = "txtItemRemarks";
            // 
            // cmbGroup
            // 
            this.cmbGroup.Location = new System.Drawing.Point(430, 70);
            this.cmbGroup.Size = new System.Drawing.Size(130, 24);
            this.cmbGroup.Name = "cmbGroup";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(570, 70);
            this.label16.Size = new System.Drawing.Size(130, 24);
            this.label16.Name = "label16";
            this.label16.Text = "Remarks:";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(710, 70);
            this.label14.Size = new System.Drawing.Size(130, 24);
            this.label14.Name = "label14";
            this.label14.Text = "Remarks:";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(850, 70);
            this.txtRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtRemarks.Name = "txtRemarks";
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.Location = new System.Drawing.Point(10, 100);
            this.dtpChallanDate.Size = new System.Drawing.Size(130, 24);
            this.dtpChallanDate.Name = "dtpChallanDate";
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.Location = new System.Drawing.Point(150, 100);
            this.dtpLrDate.Size = new System.Drawing.Size(130, 24);
            this.dtpLrDate.Name = "dtpLrDate";
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(290, 100);
            this.dtpDate.Size = new System.Drawing.Size(130, 24);
            this.dtpDate.Name = "dtpDate";
            // 
            // txtChallanNo
            // 
            this.txtChallanNo.Location = new System.Drawing.Point(430, 100);
            this.txtChallanNo.Size = new System.Drawing.Size(130, 24);
            this.txtChallanNo.Name = "txtChallanNo";
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(570, 100);
            this.txtLrNo.Size = new System.Drawing.Size(130, 24);
            this.txtLrNo.Name = "txtLrNo";
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(710, 100);
            this.txtInvNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvNo.Name = "txtInvNo";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(850, 100);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(10, 130);
            this.txtSuffix.Size = new System.Drawing.Size(130, 24);
            this.txtSuffix.Name = "txtSuffix";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(150, 130);
            this.txtPrefix.Size = new System.Drawing.Size(130, 24);
            this.txtPrefix.Name = "txtPrefix";
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(290, 130);
            this.alstAgent.Size = new System.Drawing.Size(130, 24);
            this.alstAgent.Name = "alstAgent";
            // 
            // alstTrasport
            // 
            this.alstTrasport.Location = new System.Drawing.Point(430, 130);
            this.alstTrasport.Size = new System.Drawing.Size(130, 24);
            this.alstTrasport.Name = "alstTrasport";
            // 
            // alstDelivery
            // 
            this.alstDelivery.Location = new System.Drawing.Point(570, 130);
            this.alstDelivery.Size = new System.Drawing.Size(130, 24);
            this.alstDelivery.Name = "alstDelivery";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(710, 130);
            this.label11.Size = new System.Drawing.Size(130, 24);
            this.label11.Name = "label11";
            this.label11.Text = "Transport:";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(850, 130);
            this.label10.Size = new System.Drawing.Size(130, 24);
            this.label10.Name = "label10";
            this.label10.Text = "Delivery At:";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 160);
            this.label9.Size = new System.Drawing.Size(130, 24);
            this.label9.Name = "label9";
            this.label9.Text = "Remarks:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(150, 160);
            this.label8.Size = new System.Drawing.Size(130, 24);
            this.label8.Name = "label8";
            this.label8.Text = "&Agent:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(290, 160);
            this.label7.Size = new System.Drawing.Size(130, 24);
            this.label7.Name = "label7";
            this.label7.Text = "Date:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(430, 160);
            this.label6.Size = new System.Drawing.Size(130, 24);
            this.label6.Name = "label6";
            this.label6.Text = "Date:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(570, 160);
            this.label5.Size = new System.Drawing.Size(130, 24);
            this.label5.Name = "label5";
            this.label5.Text = "Date:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(710, 160);
            this.label4.Size = new System.Drawing.Size(130, 24);
            this.label4.Name = "label4";
            this.label4.Text = "Invoice No :";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(850, 160);
            this.label3.Size = new System.Drawing.Size(130, 24);
            this.label3.Name = "label3";
            this.label3.Text = "Challan No:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 190);
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.Name = "label2";
            this.label2.Text = "Bale No :";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(150, 190);
            this.label1.Size = new System.Drawing.Size(130, 24);
            this.label1.Name = "label1";
            this.label1.Text = "Bale No :";
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(290, 190);
            this.pnlFooter.Size = new System.Drawing.Size(130, 24);
            this.pnlFooter.Name = "pnlFooter";
            // 
            // gbMain
            // 
            this.gbMain.Location = new System.Drawing.Point(430, 190);
            this.gbMain.Size = new System.Drawing.Size(130, 24);
            this.gbMain.Name = "gbMain";
            // 
            // txtBaleNo
            // 
            this.txtBaleNo.Location = new System.Drawing.Point(570, 190);
            this.txtBaleNo.Size = new System.Drawing.Size(130, 24);
            this.txtBaleNo.Name = "txtBaleNo";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(710, 190);
            this.label18.Size = new System.Drawing.Size(130, 24);
            this.label18.Name = "label18";
            this.label18.Text = "Days";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(850, 190);
            this.label21.Size = new System.Drawing.Size(130, 24);
            this.label21.Name = "label21";
            this.label21.Text = "Pur.  A/c :";
            // 
            // alstHaste
            // 
            this.alstHaste.Location = new System.Drawing.Point(10, 220);
            this.alstHaste.Size = new System.Drawing.Size(130, 24);
            this.alstHaste.Name = "alstHaste";
            // 
            // btnDeliveryAt
            // 
            this.btnDeliveryAt.Location = new System.Drawing.Point(150, 220);
            this.btnDeliveryAt.Size = new System.Drawing.Size(130, 24);
            this.btnDeliveryAt.Name = "btnDeliveryAt";
            this.btnDeliveryAt.Text = "Delivery At";
            // 
            // btnTransport
            // 
            this.btnTransport.Location = new System.Drawing.Point(290, 220);
            this.btnTransport.Size = new System.Drawing.Size(130, 24);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Text = "Transport";
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(430, 220);
            this.txtDeliveryAt.Size = new System.Drawing.Size(130, 24);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(570, 220);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(710, 220);
            this.label22.Size = new System.Drawing.Size(130, 24);
            this.label22.Name = "label22";
            this.label22.Text = "Item &Group";
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(850, 220);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "Print Preview";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(10, 250);
            this.label23.Size = new System.Drawing.Size(130, 24);
            this.label23.Name = "label23";
            this.label23.Text = "Design";
            // 
            // txtDesign
            // 
            this.txtDesign.Location = new System.Drawing.Point(150, 250);
            this.txtDesign.Size = new System.Drawing.Size(130, 24);
            this.txtDesign.Name = "txtDesign";
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(290, 250);
            this.txtTotal.Size = new System.Drawing.Size(130, 24);
            this.txtTotal.Name = "txtTotal";
            // 
            // txtP
            // 
            this.txtP.Location = new System.Drawing.Point(430, 250);
            this.txtP.Size = new System.Drawing.Size(130, 24);
            this.txtP.Name = "txtP";
            // 
            // txtCut
            // 
            this.txtCut.Location = new System.Drawing.Point(570, 250);
            this.txtCut.Size = new System.Drawing.Size(130, 24);
            this.txtCut.Name = "txtCut";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(710, 250);
            this.label24.Size = new System.Drawing.Size(130, 24);
            this.label24.Name = "label24";
            this.label24.Text = "Cash/Credit:";
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Location = new System.Drawing.Point(850, 250);
            this.cmbCashCredit.Size = new System.Drawing.Size(130, 24);
            this.cmbCashCredit.Name = "cmbCashCredit";
            // 
            // DataGridView2
            // 
            this.DataGridView2.Location = new System.Drawing.Point(10, 340);
            this.DataGridView2.Size = new System.Drawing.Size(980, 330);
            this.DataGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridView2.Name = "DataGridView2";
            // 
            // txtRecAmt
            // 
            this.txtRecAmt.Location = new System.Drawing.Point(10, 280);
            this.txtRecAmt.Size = new System.Drawing.Size(130, 24);
            this.txtRecAmt.Name = "txtRecAmt";
            // 
            // txtTrnasBaleNo
            // 
            this.txtTrnasBaleNo.Location = new System.Drawing.Point(150, 280);
            this.txtTrnasBaleNo.Size = new System.Drawing.Size(130, 24);
            this.txtTrnasBaleNo.Name = "txtTrnasBaleNo";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(290, 280);
            this.label36.Size = new System.Drawing.Size(130, 24);
            this.label36.Name = "label36";
            this.label36.Text = "&0";
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(430, 280);
            this.alstCustomer.Size = new System.Drawing.Size(130, 24);
            this.alstCustomer.Name = "alstCustomer";
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(570, 280);
            this.alstItem.Size = new System.Drawing.Size(130, 24);
            this.alstItem.Name = "alstItem";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(710, 280);
            this.label30.Size = new System.Drawing.Size(130, 24);
            this.label30.Name = "label30";
            this.label30.Text = "Mtrs";
            // 
            // txtmtrs
            // 
            this.txtmtrs.Location = new System.Drawing.Point(850, 280);
            this.txtmtrs.Size = new System.Drawing.Size(130, 24);
            this.txtmtrs.Name = "txtmtrs";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(10, 310);
            this.label13.Size = new System.Drawing.Size(130, 24);
            this.label13.Name = "label13";
            this.label13.Text = "Type";
            // 
            // cmbPCSMtrs
            // 
            this.cmbPCSMtrs.Location = new System.Drawing.Point(150, 310);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(130, 24);
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(290, 310);
            this.label26.Size = new System.Drawing.Size(130, 24);
            this.label26.Name = "label26";
            this.label26.Text = "Tax";
            // 
            // cmbTax2
            // 
            this.cmbTax2.Location = new System.Drawing.Point(430, 310);
            this.cmbTax2.Size = new System.Drawing.Size(130, 24);
            this.cmbTax2.Name = "cmbTax2";
            // 
            // cmbTax1
            // 
            this.cmbTax1.Location = new System.Drawing.Point(570, 310);
            this.cmbTax1.Size = new System.Drawing.Size(130, 24);
            this.cmbTax1.Name = "cmbTax1";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(710, 310);
            this.label31.Size = new System.Drawing.Size(130, 24);
            this.label31.Name = "label31";
            this.label31.Text = "Inv Type:";
            // 
            // cmbInvType
            // 
            this.cmbInvType.Location = new System.Drawing.Point(850, 310);
            this.cmbInvType.Size = new System.Drawing.Size(130, 24);
            this.cmbInvType.Name = "cmbInvType";
            // 
            // cmbtaxtype
            // 
            this.cmbtaxtype.Location = new System.Drawing.Point(10, 340);
            this.cmbtaxtype.Size = new System.Drawing.Size(130, 24);
            this.cmbtaxtype.Name = "cmbtaxtype";
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(150, 340);
            this.label32.Size = new System.Drawing.Size(130, 24);
            this.label32.Name = "label32";
            this.label32.Text = "Tax Type:";
            this.DataGridView2.Location = new System.Drawing.Point(10, 470);
            this.DataGridView2.Size = new System.Drawing.Size(980, 200);
            this.dataGridView1.Size = new System.Drawing.Size(980, 125);
            this.DataGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Load += this.frmSalesReturnNewZALMEVEL_Load;
            this.Activated += this.frmSalesReturnNewZALMEVEL_Activated;
            this.FormClosed += this.frmSalesReturnNewZALMEVEL_FormClosed;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstCustomer.SelIndexChanged += this.alstCustomer_SelIndexChanged;
            this.alstCustomer.ShowList += this.alstCustomer_ShowList;
            this.alstDelivery.ShowList += this.alstDelivery_ShowList;
            this.alstTrasport.ShowList += this.alstTrasport_ShowList;
            this.btnAdd.Click += this.btnAdd_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            this.btnSave.Click += this.btnSave_Click;
            this.cmbInvType.SelectedIndexChanged += this.cmbInvType_SelectedIndexChanged;
            this.cmbTax1.SelectedIndexChanged += this.cmbTax1_SelectedIndexChanged;
            this.cmbTax2.SelectedIndexChanged += this.cmbTax2_SelectedIndexChanged;
            this.cmbtaxtype.SelectedIndexChanged += this.cmbtaxtype_SelectedIndexChanged;
            this.dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;
            this.dataGridView1.CurrentCellChanged += this.dataGridView1_CurrentCellChanged;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.dataGridView1.UserDeletingRow += this.dataGridView1_UserDeletingRow;
            this.DataGridView2.CellClick += this.DataGridView2_CellClick;
            this.DataGridView2.CellValueChanged += this.DataGridView2_CellValueChanged;
            this.txtCut.KeyPress += this.txtCut_KeyPress;
            this.txtInvNo.KeyPress += this.txtInvNo_KeyPress;
            this.txtmtrs.KeyPress += this.txtmtrs_KeyPress;
            this.dtpDate.ValueChanged += this.dtpDate_ValueChanged;
            this.txtInvNo.TextChanged += this.txtInvNo_TextChanged;
            this.cmbSales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            // 
            // frmSalesReturnNewZALMEVEL
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.gbWork);
            this.gbWork.Controls.Add(this.cmbSales);
            this.gbWork.Controls.Add(this.btnCancel);
            this.gbWork.Controls.Add(this.btnSave);
            this.gbWork.Controls.Add(this.txtid);
            this.Controls.Add(this.pnlHeader);
            this.gbWork.Controls.Add(this.lblHeader);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.groupBox2);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.lblDesign);
            this.gbWork.Controls.Add(this.txtPcs);
            this.gbWork.Controls.Add(this.label15);
            this.gbWork.Controls.Add(this.label12);
            this.gbWork.Controls.Add(this.btnAdd);
            this.gbWork.Controls.Add(this.txtRate);
            this.gbWork.Controls.Add(this.txtItemRemarks);
            this.gbWork.Controls.Add(this.cmbGroup);
            this.gbWork.Controls.Add(this.label16);
            this.gbWork.Controls.Add(this.label14);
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
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.label10);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.label1);
            this.Controls.Add(this.pnlFooter);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.gbWork.Controls.Add(this.txtBaleNo);
            this.gbWork.Controls.Add(this.label18);
            this.gbWork.Controls.Add(this.label21);
            this.gbWork.Controls.Add(this.alstHaste);
            this.gbWork.Controls.Add(this.btnDeliveryAt);
            this.gbWork.Controls.Add(this.btnTransport);
            this.gbWork.Controls.Add(this.txtDeliveryAt);
            this.gbWork.Controls.Add(this.txtTransport);
            this.gbWork.Controls.Add(this.label22);
            this.gbWork.Controls.Add(this.chkPrintPreview);
            this.gbWork.Controls.Add(this.label23);
            this.gbWork.Controls.Add(this.txtDesign);
            this.gbWork.Controls.Add(this.txtTotal);
            this.gbWork.Controls.Add(this.txtP);
            this.gbWork.Controls.Add(this.txtCut);
            this.gbWork.Controls.Add(this.label24);
            this.gbWork.Controls.Add(this.cmbCashCredit);
            this.gbWork.Controls.Add(this.DataGridView2);
            this.gbWork.Controls.Add(this.txtRecAmt);
            this.gbWork.Controls.Add(this.txtTrnasBaleNo);
            this.gbWork.Controls.Add(this.label36);
            this.gbWork.Controls.Add(this.alstCustomer);
            this.gbWork.Controls.Add(this.alstItem);
            this.gbWork.Controls.Add(this.label30);
            this.gbWork.Controls.Add(this.txtmtrs);
            this.gbWork.Controls.Add(this.label13);
            this.gbWork.Controls.Add(this.cmbPCSMtrs);
            this.gbWork.Controls.Add(this.label26);
            this.gbWork.Controls.Add(this.cmbTax2);
            this.gbWork.Controls.Add(this.cmbTax1);
            this.gbWork.Controls.Add(this.label31);
            this.gbWork.Controls.Add(this.cmbInvType);
            this.gbWork.Controls.Add(this.cmbtaxtype);
            this.gbWork.Controls.Add(this.label32);
            this.KeyPreview = true;
            this.Name = "frmSalesReturnNewZALMEVEL";
            this.Text = "Sales Return";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
