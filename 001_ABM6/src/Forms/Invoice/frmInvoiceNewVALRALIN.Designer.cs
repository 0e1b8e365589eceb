// No piece of frmInvoiceNewVALRALIN holds InitializeComponent: this one creates the controls declared in
// frmInvoiceNewVALRALIN.cs that its code uses, inside gbWork (header fields, the item entry row, the bill grid,
// remarks, totals, Save and Cancel), and wires the handlers its pieces hold.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceNewVALRALIN
    {
        private void InitializeComponent()
        {
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.alstcustomerNew = new ObbeNix.ObbeNixGrid();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCustClosing = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbratelist = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.label43 = new System.Windows.Forms.Label();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.label13 = new System.Windows.Forms.Label();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtNetPer = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.label14 = new System.Windows.Forms.Label();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.label16 = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.label18 = new System.Windows.Forms.Label();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.alstTrasport = new ObbeNix.ObbeNix();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.btnTransport = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.alstDelivery = new ObbeNix.ObbeNix();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.btnDeliveryAt = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.label25 = new System.Windows.Forms.Label();
            this.txtMeterQty = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtRollNo = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtBox = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.cmbGodwon = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label23 = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtTranRemarks = new System.Windows.Forms.TextBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(0, 25);
            this.gbWork.Size = new System.Drawing.Size(1010, 660);
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new System.Drawing.Point(0, 185);
            this.groupBox1.Size = new System.Drawing.Size(1005, 74);
            // groupBox2
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Location = new System.Drawing.Point(0, 262);
            this.groupBox2.Size = new System.Drawing.Size(1005, 292);
            // pnlHeader
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            // lblHeader
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Location = new System.Drawing.Point(10, 4);
            this.lblHeader.Size = new System.Drawing.Size(400, 18);
            this.lblHeader.Text = "Sales Invoice";
            // pnlFooter
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Location = new System.Drawing.Point(0, 690);
            this.pnlFooter.Size = new System.Drawing.Size(1010, 40);
            // btnSave
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(800, 615);
            this.btnSave.Size = new System.Drawing.Size(90, 26);
            this.btnSave.Text = "Save";
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(900, 615);
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.Text = "Cancel";
            // gbMain
            this.gbMain.Name = "gbMain";
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Size = new System.Drawing.Size(1010, 700);
            // label1
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(10, 18);
            this.label1.Size = new System.Drawing.Size(70, 22);
            this.label1.Text = "Invoice No";
            // txtPrefix
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Location = new System.Drawing.Point(86, 18);
            this.txtPrefix.Size = new System.Drawing.Size(40, 22);
            // txtInvNo
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Location = new System.Drawing.Point(132, 18);
            this.txtInvNo.Size = new System.Drawing.Size(70, 22);
            // txtSuffix
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Location = new System.Drawing.Point(208, 18);
            this.txtSuffix.Size = new System.Drawing.Size(40, 22);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(254, 18);
            this.txtInvoiceNo.Size = new System.Drawing.Size(110, 22);
            // label2
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(370, 18);
            this.label2.Size = new System.Drawing.Size(40, 22);
            this.label2.Text = "Date";
            // dtpDate
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Location = new System.Drawing.Point(416, 18);
            this.dtpDate.Size = new System.Drawing.Size(110, 22);
            // label3
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(532, 18);
            this.label3.Size = new System.Drawing.Size(70, 22);
            this.label3.Text = "Sales A/c";
            // cmbSales
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.Location = new System.Drawing.Point(608, 18);
            this.cmbSales.Size = new System.Drawing.Size(160, 22);
            // label4
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(774, 18);
            this.label4.Size = new System.Drawing.Size(80, 22);
            this.label4.Text = "Cash/Credit";
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(860, 18);
            this.cmbCashCredit.Size = new System.Drawing.Size(110, 22);
            // label5
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(10, 46);
            this.label5.Size = new System.Drawing.Size(70, 22);
            this.label5.Text = "Customer";
            // alstcustomerNew
            this.alstcustomerNew.Name = "alstcustomerNew";
            this.alstcustomerNew.Location = new System.Drawing.Point(86, 46);
            this.alstcustomerNew.Size = new System.Drawing.Size(290, 22);
            // label6
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(382, 46);
            this.label6.Size = new System.Drawing.Size(40, 22);
            this.label6.Text = "City";
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(428, 46);
            this.txtCity.Size = new System.Drawing.Size(120, 22);
            // label7
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(554, 46);
            this.label7.Size = new System.Drawing.Size(55, 22);
            this.label7.Text = "Closing";
            // txtCustClosing
            this.txtCustClosing.Name = "txtCustClosing";
            this.txtCustClosing.Location = new System.Drawing.Point(615, 46);
            this.txtCustClosing.Size = new System.Drawing.Size(110, 22);
            // label8
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(731, 46);
            this.label8.Size = new System.Drawing.Size(65, 22);
            this.label8.Text = "Rate List";
            // cmbratelist
            this.cmbratelist.Name = "cmbratelist";
            this.cmbratelist.Location = new System.Drawing.Point(802, 46);
            this.cmbratelist.Size = new System.Drawing.Size(150, 22);
            // label9
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(10, 74);
            this.label9.Size = new System.Drawing.Size(70, 22);
            this.label9.Text = "Agent";
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(86, 74);
            this.alstAgent.Size = new System.Drawing.Size(220, 22);
            // label43
            this.label43.Name = "label43";
            this.label43.Location = new System.Drawing.Point(312, 74);
            this.label43.Size = new System.Drawing.Size(60, 22);
            this.label43.Text = "Comm %";
            // txtAgentComPer
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.Location = new System.Drawing.Point(378, 74);
            this.txtAgentComPer.Size = new System.Drawing.Size(60, 22);
            // label10
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(444, 74);
            this.label10.Size = new System.Drawing.Size(45, 22);
            this.label10.Text = "Haste";
            // alstHaste
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.Location = new System.Drawing.Point(495, 74);
            this.alstHaste.Size = new System.Drawing.Size(190, 22);
            // label13
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(691, 74);
            this.label13.Size = new System.Drawing.Size(75, 22);
            this.label13.Text = "Pymt Days";
            // txtpymtdays
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.Location = new System.Drawing.Point(772, 74);
            this.txtpymtdays.Size = new System.Drawing.Size(50, 22);
            // label30
            this.label30.Name = "label30";
            this.label30.Location = new System.Drawing.Point(828, 74);
            this.label30.Size = new System.Drawing.Size(45, 22);
            this.label30.Text = "Net %";
            // txtNetPer
            this.txtNetPer.Name = "txtNetPer";
            this.txtNetPer.Location = new System.Drawing.Point(879, 74);
            this.txtNetPer.Size = new System.Drawing.Size(60, 22);
            // label11
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(10, 102);
            this.label11.Size = new System.Drawing.Size(70, 22);
            this.label11.Text = "Challan No";
            // txtChallanNo
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Location = new System.Drawing.Point(86, 102);
            this.txtChallanNo.Size = new System.Drawing.Size(150, 22);
            // label12
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(242, 102);
            this.label12.Size = new System.Drawing.Size(85, 22);
            this.label12.Text = "Challan Date";
            // dtpChallanDate
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(333, 102);
            this.dtpChallanDate.Size = new System.Drawing.Size(110, 22);
            // label14
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(449, 102);
            this.label14.Size = new System.Drawing.Size(45, 22);
            this.label14.Text = "LR No";
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(500, 102);
            this.txtLrNo.Size = new System.Drawing.Size(110, 22);
            // label15
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(616, 102);
            this.label15.Size = new System.Drawing.Size(60, 22);
            this.label15.Text = "LR Date";
            // dtpLrDate
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Location = new System.Drawing.Point(682, 102);
            this.dtpLrDate.Size = new System.Drawing.Size(110, 22);
            // label16
            this.label16.Name = "label16";
            this.label16.Location = new System.Drawing.Point(798, 102);
            this.label16.Size = new System.Drawing.Size(65, 22);
            this.label16.Text = "Order No";
            // txtOrderNo
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Location = new System.Drawing.Point(869, 102);
            this.txtOrderNo.Size = new System.Drawing.Size(90, 22);
            // label17
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(10, 130);
            this.label17.Size = new System.Drawing.Size(70, 22);
            this.label17.Text = "Order Date";
            // dtpOrderDate
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.Location = new System.Drawing.Point(86, 130);
            this.dtpOrderDate.Size = new System.Drawing.Size(110, 22);
            // label18
            this.label18.Name = "label18";
            this.label18.Location = new System.Drawing.Point(202, 130);
            this.label18.Size = new System.Drawing.Size(55, 22);
            this.label18.Text = "Bale No";
            // txtBaleNo
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(263, 130);
            this.txtBaleNo.Size = new System.Drawing.Size(150, 22);
            // label19
            this.label19.Name = "label19";
            this.label19.Location = new System.Drawing.Point(419, 130);
            this.label19.Size = new System.Drawing.Size(75, 22);
            this.label19.Text = "No of Bales";
            // txtNoOfBales
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.Location = new System.Drawing.Point(500, 130);
            this.txtNoOfBales.Size = new System.Drawing.Size(50, 22);
            // label20
            this.label20.Name = "label20";
            this.label20.Location = new System.Drawing.Point(556, 130);
            this.label20.Size = new System.Drawing.Size(65, 22);
            this.label20.Text = "Transport";
            // alstTrasport
            this.alstTrasport.Name = "alstTrasport";
            this.alstTrasport.Location = new System.Drawing.Point(627, 130);
            this.alstTrasport.Size = new System.Drawing.Size(120, 22);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(753, 130);
            this.txtTransport.Size = new System.Drawing.Size(120, 22);
            // btnTransport
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Location = new System.Drawing.Point(879, 130);
            this.btnTransport.Size = new System.Drawing.Size(30, 22);
            this.btnTransport.Text = "...";
            // label21
            this.label21.Name = "label21";
            this.label21.Location = new System.Drawing.Point(10, 158);
            this.label21.Size = new System.Drawing.Size(70, 22);
            this.label21.Text = "Delivery At";
            // alstDelivery
            this.alstDelivery.Name = "alstDelivery";
            this.alstDelivery.Location = new System.Drawing.Point(86, 158);
            this.alstDelivery.Size = new System.Drawing.Size(150, 22);
            // txtDeliveryAt
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(242, 158);
            this.txtDeliveryAt.Size = new System.Drawing.Size(150, 22);
            // btnDeliveryAt
            this.btnDeliveryAt.Name = "btnDeliveryAt";
            this.btnDeliveryAt.Location = new System.Drawing.Point(398, 158);
            this.btnDeliveryAt.Size = new System.Drawing.Size(30, 22);
            this.btnDeliveryAt.Text = "...";
            // label22
            this.label22.Name = "label22";
            this.label22.Location = new System.Drawing.Point(10, 16);
            this.label22.Size = new System.Drawing.Size(45, 22);
            this.label22.Text = "Group";
            // cmbGroup
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(61, 16);
            this.cmbGroup.Size = new System.Drawing.Size(130, 22);
            // label24
            this.label24.Name = "label24";
            this.label24.Location = new System.Drawing.Point(197, 16);
            this.label24.Size = new System.Drawing.Size(35, 22);
            this.label24.Text = "Item";
            // alstItem
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(238, 16);
            this.alstItem.Size = new System.Drawing.Size(180, 22);
            // label25
            this.label25.Name = "label25";
            this.label25.Location = new System.Drawing.Point(424, 16);
            this.label25.Size = new System.Drawing.Size(40, 22);
            this.label25.Text = "Mtrs";
            // txtMeterQty
            this.txtMeterQty.Name = "txtMeterQty";
            this.txtMeterQty.Location = new System.Drawing.Point(470, 16);
            this.txtMeterQty.Size = new System.Drawing.Size(60, 22);
            // label26
            this.label26.Name = "label26";
            this.label26.Location = new System.Drawing.Point(536, 16);
            this.label26.Size = new System.Drawing.Size(35, 22);
            this.label26.Text = "Rate";
            // txtRate
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(577, 16);
            this.txtRate.Size = new System.Drawing.Size(60, 22);
            // label27
            this.label27.Name = "label27";
            this.label27.Location = new System.Drawing.Point(643, 16);
            this.label27.Size = new System.Drawing.Size(45, 22);
            this.label27.Text = "Roll No";
            // txtRollNo
            this.txtRollNo.Name = "txtRollNo";
            this.txtRollNo.Location = new System.Drawing.Point(694, 16);
            this.txtRollNo.Size = new System.Drawing.Size(60, 22);
            // label28
            this.label28.Name = "label28";
            this.label28.Location = new System.Drawing.Point(760, 16);
            this.label28.Size = new System.Drawing.Size(30, 22);
            this.label28.Text = "Box";
            // txtBox
            this.txtBox.Name = "txtBox";
            this.txtBox.Location = new System.Drawing.Point(796, 16);
            this.txtBox.Size = new System.Drawing.Size(50, 22);
            // label29
            this.label29.Name = "label29";
            this.label29.Location = new System.Drawing.Point(852, 16);
            this.label29.Size = new System.Drawing.Size(55, 22);
            this.label29.Text = "Category";
            // txtCategory
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Location = new System.Drawing.Point(913, 16);
            this.txtCategory.Size = new System.Drawing.Size(60, 22);
            // label36
            this.label36.Name = "label36";
            this.label36.Location = new System.Drawing.Point(10, 44);
            this.label36.Size = new System.Drawing.Size(55, 22);
            this.label36.Text = "Godown";
            // cmbGodwon
            this.cmbGodwon.Name = "cmbGodwon";
            this.cmbGodwon.Location = new System.Drawing.Point(71, 44);
            this.cmbGodwon.Size = new System.Drawing.Size(120, 22);
            // btnAdd
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(197, 44);
            this.btnAdd.Size = new System.Drawing.Size(70, 22);
            this.btnAdd.Text = "Add";
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 16);
            this.dataGridView1.Size = new System.Drawing.Size(980, 330);
            // label23
            this.label23.Name = "label23";
            this.label23.Location = new System.Drawing.Point(10, 560);
            this.label23.Size = new System.Drawing.Size(60, 22);
            this.label23.Text = "Remarks";
            // txtRemarks
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(76, 560);
            this.txtRemarks.Size = new System.Drawing.Size(240, 22);
            // txtTranRemarks
            this.txtTranRemarks.Name = "txtTranRemarks";
            this.txtTranRemarks.Location = new System.Drawing.Point(322, 560);
            this.txtTranRemarks.Size = new System.Drawing.Size(200, 22);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(10, 588);
            this.chkPrintPreview.Size = new System.Drawing.Size(110, 22);
            this.chkPrintPreview.Text = "Print Preview";
            // lblRcvd
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Location = new System.Drawing.Point(126, 588);
            this.lblRcvd.Size = new System.Drawing.Size(70, 22);
            this.lblRcvd.Text = "Received";
            // txtRcvdAmt
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.Location = new System.Drawing.Point(202, 588);
            this.txtRcvdAmt.Size = new System.Drawing.Size(90, 22);
            // txtid
            this.txtid.Name = "txtid";
            this.txtid.Location = new System.Drawing.Point(298, 588);
            this.txtid.Size = new System.Drawing.Size(40, 22);
            // txtP
            this.txtP.Name = "txtP";
            this.txtP.Location = new System.Drawing.Point(344, 588);
            this.txtP.Size = new System.Drawing.Size(80, 22);
            // txtTotal
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Location = new System.Drawing.Point(430, 588);
            this.txtTotal.Size = new System.Drawing.Size(110, 22);
            this.txtid.Visible = false;
            this.gbWork.Text = "";
            this.groupBox1.Text = "";
            this.groupBox2.Text = "";
            this.gbMain.Text = "";
            this.dataGridView1.AllowUserToAddRows = false;
            this.Controls.Add(this.gbWork);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.groupBox2);
            this.Controls.Add(this.pnlHeader);
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.Controls.Add(this.pnlFooter);
            this.gbWork.Controls.Add(this.btnSave);
            this.gbWork.Controls.Add(this.btnCancel);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.txtPrefix);
            this.gbWork.Controls.Add(this.txtInvNo);
            this.gbWork.Controls.Add(this.txtSuffix);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.cmbSales);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.cmbCashCredit);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.alstcustomerNew);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.txtCustClosing);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.cmbratelist);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.alstAgent);
            this.gbWork.Controls.Add(this.label43);
            this.gbWork.Controls.Add(this.txtAgentComPer);
            this.gbWork.Controls.Add(this.label10);
            this.gbWork.Controls.Add(this.alstHaste);
            this.gbWork.Controls.Add(this.label13);
            this.gbWork.Controls.Add(this.txtpymtdays);
            this.gbWork.Controls.Add(this.label30);
            this.gbWork.Controls.Add(this.txtNetPer);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.txtChallanNo);
            this.gbWork.Controls.Add(this.label12);
            this.gbWork.Controls.Add(this.dtpChallanDate);
            this.gbWork.Controls.Add(this.label14);
            this.gbWork.Controls.Add(this.txtLrNo);
            this.gbWork.Controls.Add(this.label15);
            this.gbWork.Controls.Add(this.dtpLrDate);
            this.gbWork.Controls.Add(this.label16);
            this.gbWork.Controls.Add(this.txtOrderNo);
            this.gbWork.Controls.Add(this.label17);
            this.gbWork.Controls.Add(this.dtpOrderDate);
            this.gbWork.Controls.Add(this.label18);
            this.gbWork.Controls.Add(this.txtBaleNo);
            this.gbWork.Controls.Add(this.label19);
            this.gbWork.Controls.Add(this.txtNoOfBales);
            this.gbWork.Controls.Add(this.label20);
            this.gbWork.Controls.Add(this.alstTrasport);
            this.gbWork.Controls.Add(this.txtTransport);
            this.gbWork.Controls.Add(this.btnTransport);
            this.gbWork.Controls.Add(this.label21);
            this.gbWork.Controls.Add(this.alstDelivery);
            this.gbWork.Controls.Add(this.txtDeliveryAt);
            this.gbWork.Controls.Add(this.btnDeliveryAt);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.cmbGroup);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.alstItem);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.txtMeterQty);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.txtRate);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.txtRollNo);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.txtBox);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.txtCategory);
            this.groupBox1.Controls.Add(this.label36);
            this.groupBox1.Controls.Add(this.cmbGodwon);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox2.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.label23);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.txtTranRemarks);
            this.gbWork.Controls.Add(this.chkPrintPreview);
            this.gbWork.Controls.Add(this.lblRcvd);
            this.gbWork.Controls.Add(this.txtRcvdAmt);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.txtP);
            this.gbWork.Controls.Add(this.txtTotal);
            this.Load += new System.EventHandler(this.frmInvoiceNewVALRALIN_Load);
            this.alstcustomerNew.ShowList += this.alstcustomerNew_ShowList;
            this.alstcustomerNew.SelIndexChanged += this.alstcustomerNew_SelIndexChanged;
            this.alstDelivery.ShowList += this.alstDelivery_ShowList;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstTrasport.ShowList += this.alstTrasport_ShowList;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.alstTrasport.Load += new System.EventHandler(this.alstTrasport_Load);
            this.txtChallanNo.TextChanged += new System.EventHandler(this.txtChallanNo_TextChanged);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.Activated += new System.EventHandler(this.frmInvoiceNewVALRALIN_Activated);
            this.txtMeterQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMeterQty_KeyPress);
            this.txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            this.alstcustomerNew.Load += new System.EventHandler(this.alstcustomerNew_Load);
            this.alstAgent.Load += new System.EventHandler(this.alstAgent_Load);
            this.gbWork.Enter += new System.EventHandler(this.gbWork_Enter);
            this.btnTransport.Click += new System.EventHandler(this.btnTransport_Click);
            this.btnDeliveryAt.Click += new System.EventHandler(this.btnDeliveryAt_Click);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.txtMeterQty.Enter += new System.EventHandler(this.txtMeterQty_Enter);
            this.txtRate.Enter += new System.EventHandler(this.txtRate_Enter);
            this.txtChallanNo.Enter += new System.EventHandler(this.txtChallanNo_Enter);
            this.txtLrNo.Enter += new System.EventHandler(this.txtLrNo_Enter);
            this.txtNoOfBales.Enter += new System.EventHandler(this.txtNoOfBales_Enter);
            this.btnAdd.Leave += new System.EventHandler(this.btnAdd_Leave);
            this.cmbGroup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbGroup_KeyPress);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceNewVALRALIN_KeyPress);
            this.alstcustomerNew.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstcustomerNew_KeyPress);
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            this.txtMeterQty.TextChanged += new System.EventHandler(this.txtMeterQty_TextChanged);
            this.txtNoOfBales.TextChanged += new System.EventHandler(this.txtNoOfBales_TextChanged);
            this.alstItem.Load += new System.EventHandler(this.alstItem_Load);
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.txtDeliveryAt.TextChanged += new System.EventHandler(this.txtDeliveryAt_TextChanged);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.cmbGroup.Enter += new System.EventHandler(this.cmbGroup_Enter);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtNoOfBales.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNoOfBales_KeyPress);
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            this.alstHaste.ShowList += this.alstHaste_ShowList;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmInvoiceNewVALRALIN_KeyDown);
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            this.cmbSales.SelectedIndexChanged += new System.EventHandler(this.cmbSales_SelectedIndexChanged);
            this.txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAt_KeyDown);
            this.label10.Click += new System.EventHandler(this.label10_Click);
            this.label23.Click += new System.EventHandler(this.label23_Click);
            this.alstHaste.Load += new System.EventHandler(this.alstHaste_Load);
            this.txtpymtdays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpymtdays_KeyPress);
            this.txtTransport.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTransport_KeyPress);
            this.txtTransport.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyUp);
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            this.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.cmbSales.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbSales_KeyPress);
            this.cmbSales.Click += new System.EventHandler(this.cmbSales_Click);
            this.cmbSales.Leave += new System.EventHandler(this.cmbSales_Leave);
            this.cmbSales.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbSales_KeyDown);
            this.alstcustomerNew.SizeChanged += new System.EventHandler(this.alstcustomerNew_SizeChanged);
            this.txtpymtdays.TextChanged += new System.EventHandler(this.txtpymtdays_TextChanged);
            this.txtAgentComPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgentComPer_KeyPress);
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.dtpChallanDate.ValueChanged += new System.EventHandler(this.dtpChallanDate_ValueChanged);
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            this.txtCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCategory_KeyDown);
            this.label30.Click += new System.EventHandler(this.label30_Click);
            this.txtNetPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPer_KeyPress);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceNewVALRALIN_FormClosed);
            // frmInvoiceNewVALRALIN
            // Scrolls to the Save row and totals that lie below the main window's foot.
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1010, 730);
            this.KeyPreview = true;
            this.Name = "frmInvoiceNewVALRALIN";
            this.Text = "Sales Invoice";
            this.ResumeLayout(false);
        }
    }
}
