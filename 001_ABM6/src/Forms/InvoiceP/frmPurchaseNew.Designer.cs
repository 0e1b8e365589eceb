namespace ABM_6.Forms.InvoiceP
{
    partial class frmPurchaseNew
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the purchase bill screen: the bill header (number, supplier, agent, challan, LR,
        /// transport), the item entry row, the bill grid (its columns come from AMI.ini's
        /// [PurchaseInvoiceNew] when the screen is first activated) with its totals, and the
        /// Save / Cancel buttons, wired to the handlers of the screen's code.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPurchaseInvNo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.label10 = new System.Windows.Forms.Label();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.label17 = new System.Windows.Forms.Label();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtLotNo = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.label24 = new System.Windows.Forms.Label();
            this.alstDesign = new ObbeNix.ObbeNix();
            this.label25 = new System.Windows.Forms.Label();
            this.txtTrnasBaleNo = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cmbGoDown = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtMeterQty = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label33 = new System.Windows.Forms.Label();
            this.txtP = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Size = new System.Drawing.Size(1000, 30);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // lblHeader
            // 
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Location = new System.Drawing.Point(8, 6);
            this.lblHeader.Size = new System.Drawing.Size(300, 20);
            this.lblHeader.Text = "Purchase Invoice";
            // 
            // gbWork
            // 
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(8, 34);
            this.gbWork.Size = new System.Drawing.Size(990, 650);
            this.gbWork.Text = "";
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(8, 51);
            this.label1.Size = new System.Drawing.Size(90, 18);
            this.label1.Text = "Date";
            // 
            // dtpDate
            // 
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Location = new System.Drawing.Point(100, 48);
            this.dtpDate.Size = new System.Drawing.Size(110, 22);
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(218, 51);
            this.label2.Size = new System.Drawing.Size(90, 18);
            this.label2.Text = "Bill No";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Location = new System.Drawing.Point(310, 48);
            this.txtPrefix.Size = new System.Drawing.Size(40, 22);
            // 
            // txtInvNo
            // 
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Location = new System.Drawing.Point(358, 48);
            this.txtInvNo.Size = new System.Drawing.Size(60, 22);
            // 
            // txtSuffix
            // 
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Location = new System.Drawing.Point(426, 48);
            this.txtSuffix.Size = new System.Drawing.Size(40, 22);
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(474, 51);
            this.label3.Size = new System.Drawing.Size(90, 18);
            this.label3.Text = "Invoice No";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(566, 48);
            this.txtInvoiceNo.Size = new System.Drawing.Size(110, 22);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(684, 51);
            this.label4.Size = new System.Drawing.Size(90, 18);
            this.label4.Text = "Purchase A/c";
            // 
            // cmbsales
            // 
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Location = new System.Drawing.Point(776, 48);
            this.cmbsales.Size = new System.Drawing.Size(170, 22);
            this.cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(8, 79);
            this.label5.Size = new System.Drawing.Size(90, 18);
            this.label5.Text = "Supplier";
            // 
            // alstCustomer
            // 
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.Location = new System.Drawing.Point(100, 76);
            this.alstCustomer.Size = new System.Drawing.Size(250, 22);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(358, 79);
            this.label6.Size = new System.Drawing.Size(90, 18);
            this.label6.Text = "City";
            // 
            // txtCity
            // 
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(450, 76);
            this.txtCity.Size = new System.Drawing.Size(110, 22);
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(568, 79);
            this.label7.Size = new System.Drawing.Size(90, 18);
            this.label7.Text = "Supp. Bill No";
            // 
            // txtPurchaseInvNo
            // 
            this.txtPurchaseInvNo.Name = "txtPurchaseInvNo";
            this.txtPurchaseInvNo.Location = new System.Drawing.Point(660, 76);
            this.txtPurchaseInvNo.Size = new System.Drawing.Size(110, 22);
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(778, 79);
            this.label8.Size = new System.Drawing.Size(90, 18);
            this.label8.Text = "Cash / Credit";
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(870, 76);
            this.cmbCashCredit.Size = new System.Drawing.Size(112, 22);
            this.cmbCashCredit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(8, 107);
            this.label9.Size = new System.Drawing.Size(90, 18);
            this.label9.Text = "Agent";
            // 
            // alstAgent
            // 
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(100, 104);
            this.alstAgent.Size = new System.Drawing.Size(250, 22);
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(358, 107);
            this.label10.Size = new System.Drawing.Size(90, 18);
            this.label10.Text = "Comm. %";
            // 
            // txtAgentComPer
            // 
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.Location = new System.Drawing.Point(450, 104);
            this.txtAgentComPer.Size = new System.Drawing.Size(110, 22);
            // 
            // label11
            // 
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(568, 107);
            this.label11.Size = new System.Drawing.Size(90, 18);
            this.label11.Text = "Comm. On";
            // 
            // cmbComm
            // 
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.Location = new System.Drawing.Point(660, 104);
            this.cmbComm.Size = new System.Drawing.Size(110, 22);
            this.cmbComm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(778, 107);
            this.label12.Size = new System.Drawing.Size(90, 18);
            this.label12.Text = "Pymt Days";
            // 
            // txtpymtdays
            // 
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.Location = new System.Drawing.Point(870, 104);
            this.txtpymtdays.Size = new System.Drawing.Size(112, 22);
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(8, 135);
            this.label13.Size = new System.Drawing.Size(90, 18);
            this.label13.Text = "Challan No";
            // 
            // txtChallanNo
            // 
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Location = new System.Drawing.Point(100, 132);
            this.txtChallanNo.Size = new System.Drawing.Size(250, 22);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(358, 135);
            this.label14.Size = new System.Drawing.Size(90, 18);
            this.label14.Text = "Challan Date";
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(450, 132);
            this.dtpChallanDate.Size = new System.Drawing.Size(110, 22);
            this.dtpChallanDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChallanDate.CustomFormat = "dd/MM/yyyy";
            // 
            // label15
            // 
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(568, 135);
            this.label15.Size = new System.Drawing.Size(90, 18);
            this.label15.Text = "LR No";
            // 
            // txtLrNo
            // 
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(660, 132);
            this.txtLrNo.Size = new System.Drawing.Size(110, 22);
            // 
            // label16
            // 
            this.label16.Name = "label16";
            this.label16.Location = new System.Drawing.Point(778, 135);
            this.label16.Size = new System.Drawing.Size(90, 18);
            this.label16.Text = "LR Date";
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Location = new System.Drawing.Point(870, 132);
            this.dtpLrDate.Size = new System.Drawing.Size(112, 22);
            this.dtpLrDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLrDate.CustomFormat = "dd/MM/yyyy";
            // 
            // label17
            // 
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(8, 163);
            this.label17.Size = new System.Drawing.Size(90, 18);
            this.label17.Text = "Transport";
            // 
            // txtTransport
            // 
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(100, 160);
            this.txtTransport.Size = new System.Drawing.Size(250, 22);
            // 
            // label18
            // 
            this.label18.Name = "label18";
            this.label18.Location = new System.Drawing.Point(358, 163);
            this.label18.Size = new System.Drawing.Size(90, 18);
            this.label18.Text = "Bale No";
            // 
            // txtBaleNo
            // 
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(450, 160);
            this.txtBaleNo.Size = new System.Drawing.Size(110, 22);
            // 
            // label19
            // 
            this.label19.Name = "label19";
            this.label19.Location = new System.Drawing.Point(568, 163);
            this.label19.Size = new System.Drawing.Size(90, 18);
            this.label19.Text = "Lot No";
            // 
            // txtLotNo
            // 
            this.txtLotNo.Name = "txtLotNo";
            this.txtLotNo.Location = new System.Drawing.Point(660, 160);
            this.txtLotNo.Size = new System.Drawing.Size(110, 22);
            // 
            // label20
            // 
            this.label20.Name = "label20";
            this.label20.Location = new System.Drawing.Point(778, 163);
            this.label20.Size = new System.Drawing.Size(90, 18);
            this.label20.Text = "Delivery At";
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(870, 160);
            this.txtDeliveryAt.Size = new System.Drawing.Size(112, 22);
            // 
            // label21
            // 
            this.label21.Name = "label21";
            this.label21.Location = new System.Drawing.Point(8, 191);
            this.label21.Size = new System.Drawing.Size(90, 18);
            this.label21.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(100, 188);
            this.txtRemarks.Size = new System.Drawing.Size(490, 22);
            // 
            // lblRcvd
            // 
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Location = new System.Drawing.Point(598, 191);
            this.lblRcvd.Size = new System.Drawing.Size(90, 18);
            this.lblRcvd.Text = "Received";
            this.lblRcvd.Visible = false;
            // 
            // txtRcvdAmt
            // 
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.Location = new System.Drawing.Point(690, 188);
            this.txtRcvdAmt.Size = new System.Drawing.Size(170, 22);
            this.txtRcvdAmt.Visible = false;
            // 
            // txtid
            // 
            this.txtid.Name = "txtid";
            this.txtid.Location = new System.Drawing.Point(900, 48);
            this.txtid.Size = new System.Drawing.Size(60, 22);
            this.txtid.Visible = false;
            // 
            // label22
            // 
            this.label22.Name = "label22";
            this.label22.Location = new System.Drawing.Point(8, 220);
            this.label22.Size = new System.Drawing.Size(110, 18);
            this.label22.Text = "Group";
            // 
            // cmbGroup
            // 
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(8, 236);
            this.cmbGroup.Size = new System.Drawing.Size(110, 22);
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label23
            // 
            this.label23.Name = "label23";
            this.label23.Location = new System.Drawing.Point(122, 220);
            this.label23.Size = new System.Drawing.Size(160, 18);
            this.label23.Text = "Item";
            // 
            // alstItem
            // 
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(122, 236);
            this.alstItem.Size = new System.Drawing.Size(160, 22);
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Location = new System.Drawing.Point(286, 220);
            this.label24.Size = new System.Drawing.Size(90, 18);
            this.label24.Text = "Design";
            // 
            // alstDesign
            // 
            this.alstDesign.Name = "alstDesign";
            this.alstDesign.Location = new System.Drawing.Point(286, 236);
            this.alstDesign.Size = new System.Drawing.Size(90, 22);
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Location = new System.Drawing.Point(380, 220);
            this.label25.Size = new System.Drawing.Size(50, 18);
            this.label25.Text = "Bale";
            // 
            // txtTrnasBaleNo
            // 
            this.txtTrnasBaleNo.Name = "txtTrnasBaleNo";
            this.txtTrnasBaleNo.Location = new System.Drawing.Point(380, 236);
            this.txtTrnasBaleNo.Size = new System.Drawing.Size(50, 22);
            // 
            // label26
            // 
            this.label26.Name = "label26";
            this.label26.Location = new System.Drawing.Point(434, 220);
            this.label26.Size = new System.Drawing.Size(80, 18);
            this.label26.Text = "Godown";
            // 
            // cmbGoDown
            // 
            this.cmbGoDown.Name = "cmbGoDown";
            this.cmbGoDown.Location = new System.Drawing.Point(434, 236);
            this.cmbGoDown.Size = new System.Drawing.Size(80, 22);
            this.cmbGoDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label27
            // 
            this.label27.Name = "label27";
            this.label27.Location = new System.Drawing.Point(518, 220);
            this.label27.Size = new System.Drawing.Size(60, 18);
            this.label27.Text = "Pcs/Mtrs";
            // 
            // cmbPCSMtrs
            // 
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.Location = new System.Drawing.Point(518, 236);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(60, 22);
            this.cmbPCSMtrs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label28
            // 
            this.label28.Name = "label28";
            this.label28.Location = new System.Drawing.Point(582, 220);
            this.label28.Size = new System.Drawing.Size(50, 18);
            this.label28.Text = "Pcs";
            // 
            // txtPcs
            // 
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Location = new System.Drawing.Point(582, 236);
            this.txtPcs.Size = new System.Drawing.Size(50, 22);
            // 
            // label29
            // 
            this.label29.Name = "label29";
            this.label29.Location = new System.Drawing.Point(636, 220);
            this.label29.Size = new System.Drawing.Size(60, 18);
            this.label29.Text = "Mtrs";
            // 
            // txtMeterQty
            // 
            this.txtMeterQty.Name = "txtMeterQty";
            this.txtMeterQty.Location = new System.Drawing.Point(636, 236);
            this.txtMeterQty.Size = new System.Drawing.Size(60, 22);
            // 
            // label30
            // 
            this.label30.Name = "label30";
            this.label30.Location = new System.Drawing.Point(700, 220);
            this.label30.Size = new System.Drawing.Size(60, 18);
            this.label30.Text = "Unit";
            // 
            // cmbUnit
            // 
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Location = new System.Drawing.Point(700, 236);
            this.cmbUnit.Size = new System.Drawing.Size(60, 22);
            this.cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label31
            // 
            this.label31.Name = "label31";
            this.label31.Location = new System.Drawing.Point(764, 220);
            this.label31.Size = new System.Drawing.Size(60, 18);
            this.label31.Text = "Rate";
            // 
            // txtRate
            // 
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(764, 236);
            this.txtRate.Size = new System.Drawing.Size(60, 22);
            // 
            // label32
            // 
            this.label32.Name = "label32";
            this.label32.Location = new System.Drawing.Point(828, 220);
            this.label32.Size = new System.Drawing.Size(90, 18);
            this.label32.Text = "Remarks";
            // 
            // txtItemRemarks
            // 
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.Location = new System.Drawing.Point(828, 236);
            this.txtItemRemarks.Size = new System.Drawing.Size(90, 22);
            // 
            // btnAdd
            // 
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(922, 235);
            this.btnAdd.Size = new System.Drawing.Size(60, 24);
            this.btnAdd.Text = "&Add";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(8, 266);
            this.dataGridView1.Size = new System.Drawing.Size(972, 300);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.RowHeadersWidth = 30;
            // 
            // label33
            // 
            this.label33.Name = "label33";
            this.label33.Location = new System.Drawing.Point(640, 575);
            this.label33.Size = new System.Drawing.Size(70, 18);
            this.label33.Text = "Total Qty";
            // 
            // txtP
            // 
            this.txtP.Name = "txtP";
            this.txtP.Location = new System.Drawing.Point(712, 572);
            this.txtP.Size = new System.Drawing.Size(90, 22);
            this.txtP.ReadOnly = true;
            // 
            // label34
            // 
            this.label34.Name = "label34";
            this.label34.Location = new System.Drawing.Point(808, 575);
            this.label34.Size = new System.Drawing.Size(50, 18);
            this.label34.Text = "Total";
            // 
            // txtTotal
            // 
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Location = new System.Drawing.Point(860, 572);
            this.txtTotal.Size = new System.Drawing.Size(120, 22);
            this.txtTotal.ReadOnly = true;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(772, 606);
            this.btnSave.Size = new System.Drawing.Size(100, 30);
            this.btnSave.Text = "&Save";
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(880, 606);
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.Text = "&Cancel";
            this.Load += new System.EventHandler(this.frmPurchaseNew_Load);
            this.Load += new System.EventHandler(this.frmPurchaseNew_LoadBill);
            this.alstCustomer.ShowList += this.alstCustomer_ShowList;
            this.alstCustomer.SelIndexChanged += this.alstCustomer_SelIndexChanged;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstDesign.ShowList += this.alstDesign_ShowList;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbsales_SelectedIndexChanged);
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtPrefix);
            this.gbWork.Controls.Add(this.txtInvNo);
            this.gbWork.Controls.Add(this.txtSuffix);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.cmbsales);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.alstCustomer);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.txtPurchaseInvNo);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.cmbCashCredit);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.alstAgent);
            this.gbWork.Controls.Add(this.label10);
            this.gbWork.Controls.Add(this.txtAgentComPer);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.cmbComm);
            this.gbWork.Controls.Add(this.label12);
            this.gbWork.Controls.Add(this.txtpymtdays);
            this.gbWork.Controls.Add(this.label13);
            this.gbWork.Controls.Add(this.txtChallanNo);
            this.gbWork.Controls.Add(this.label14);
            this.gbWork.Controls.Add(this.dtpChallanDate);
            this.gbWork.Controls.Add(this.label15);
            this.gbWork.Controls.Add(this.txtLrNo);
            this.gbWork.Controls.Add(this.label16);
            this.gbWork.Controls.Add(this.dtpLrDate);
            this.gbWork.Controls.Add(this.label17);
            this.gbWork.Controls.Add(this.txtTransport);
            this.gbWork.Controls.Add(this.label18);
            this.gbWork.Controls.Add(this.txtBaleNo);
            this.gbWork.Controls.Add(this.label19);
            this.gbWork.Controls.Add(this.txtLotNo);
            this.gbWork.Controls.Add(this.label20);
            this.gbWork.Controls.Add(this.txtDeliveryAt);
            this.gbWork.Controls.Add(this.label21);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.lblRcvd);
            this.gbWork.Controls.Add(this.txtRcvdAmt);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.label22);
            this.gbWork.Controls.Add(this.cmbGroup);
            this.gbWork.Controls.Add(this.label23);
            this.gbWork.Controls.Add(this.alstItem);
            this.gbWork.Controls.Add(this.label24);
            this.gbWork.Controls.Add(this.alstDesign);
            this.gbWork.Controls.Add(this.label25);
            this.gbWork.Controls.Add(this.txtTrnasBaleNo);
            this.gbWork.Controls.Add(this.label26);
            this.gbWork.Controls.Add(this.cmbGoDown);
            this.gbWork.Controls.Add(this.label27);
            this.gbWork.Controls.Add(this.cmbPCSMtrs);
            this.gbWork.Controls.Add(this.label28);
            this.gbWork.Controls.Add(this.txtPcs);
            this.gbWork.Controls.Add(this.label29);
            this.gbWork.Controls.Add(this.txtMeterQty);
            this.gbWork.Controls.Add(this.label30);
            this.gbWork.Controls.Add(this.cmbUnit);
            this.gbWork.Controls.Add(this.label31);
            this.gbWork.Controls.Add(this.txtRate);
            this.gbWork.Controls.Add(this.label32);
            this.gbWork.Controls.Add(this.txtItemRemarks);
            this.gbWork.Controls.Add(this.btnAdd);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.label33);
            this.gbWork.Controls.Add(this.txtP);
            this.gbWork.Controls.Add(this.label34);
            this.gbWork.Controls.Add(this.txtTotal);
            // 
            // frmPurchaseNew
            // 
            // Scrolls to the Save row and totals that lie below the main window's foot.
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1006, 700);
            this.gbWork.Controls.Add(this.btnSave);
            this.gbWork.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.gbWork);
            this.KeyPreview = true;
            this.Name = "frmPurchaseNew";
            this.Text = "Purchase Invoice";
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.Label label5;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label label9;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtLotNo;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label23;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label label24;
        private ObbeNix.ObbeNix alstDesign;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtTrnasBaleNo;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cmbGoDown;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtMeterQty;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
