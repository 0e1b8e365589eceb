// The designer file of frmInvoiceAgencyFoldNew declares its controls but has no InitializeComponent: this one
// creates the controls its code uses, laid out plainly, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceAgencyFoldNew
    {
        private System.Windows.Forms.Label lbl_cmbPCSMtrs;
        private void InitializeComponent()
        {
            this.txtQty = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.lblrate = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtid = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.dtpEntryDate = new System.Windows.Forms.DateTimePicker();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.dtpInvoiceDate = new System.Windows.Forms.DateTimePicker();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtCustRefNo = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.cmbTransport = new System.Windows.Forms.ComboBox();
            this.cmbStation = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.btnTransport = new System.Windows.Forms.Button();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.alstItem = new ObbeNix.ObbeNix();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtprifix = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtfrom = new System.Windows.Forms.TextBox();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.txtCommPer = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtBale = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.alstCustomer1 = new ObbeNix.ObbeNixGrid();
            this.alstCustParty = new ObbeNix.ObbeNixGrid();
            this.alstSupplier1 = new ObbeNix.ObbeNixGrid();
            this.alstSupplierParty = new ObbeNix.ObbeNixGrid();
            this.txtIssues = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtChartNo = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtSuppGStateCode = new System.Windows.Forms.TextBox();
            this.txtCustGStateCode = new System.Windows.Forms.TextBox();
            this.alstHSNCode = new ObbeNix.ObbeNixHSN();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.cmbtcs = new System.Windows.Forms.ComboBox();
            this.lblCustomerTurnover = new System.Windows.Forms.Label();
            this.lbl_cmbPCSMtrs = new System.Windows.Forms.Label();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.txtMtrs = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.alstTrasport = new ObbeNix.ObbeNix();
            this.txtFold = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtCut = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // txtQty
            this.txtQty.Name = "txtQty";
            this.txtQty.Location = new System.Drawing.Point(10, 10);
            this.txtQty.Size = new System.Drawing.Size(190, 22);
            this.txtQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQty_KeyPress);
            this.txtQty.Enter += new System.EventHandler(this.txtQty_Enter);
            this.Controls.Add(this.txtQty);
            // label15
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(208, 10);
            this.label15.Size = new System.Drawing.Size(190, 22);
            this.label15.Text = "Rate";
            this.Controls.Add(this.label15);
            // label12
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(406, 10);
            this.label12.Size = new System.Drawing.Size(190, 22);
            this.label12.Text = "Rate";
            this.Controls.Add(this.label12);
            // txtRate
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(604, 10);
            this.txtRate.Size = new System.Drawing.Size(190, 22);
            this.txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            this.txtRate.Enter += new System.EventHandler(this.txtRate_Enter);
            this.Controls.Add(this.txtRate);
            // pnlFooter
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Location = new System.Drawing.Point(802, 10);
            this.pnlFooter.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.pnlFooter);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(1000, 10);
            this.btnCancel.Size = new System.Drawing.Size(190, 22);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            // btnSave
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(10, 36);
            this.btnSave.Size = new System.Drawing.Size(190, 22);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            // txtItemRemarks
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.Location = new System.Drawing.Point(208, 36);
            this.txtItemRemarks.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtItemRemarks);
            // cmbGroup
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(406, 36);
            this.cmbGroup.Size = new System.Drawing.Size(190, 22);
            this.cmbGroup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbGroup_KeyPress);
            this.Controls.Add(this.cmbGroup);
            // lblrate
            this.lblrate.Name = "lblrate";
            this.lblrate.Location = new System.Drawing.Point(604, 36);
            this.lblrate.Size = new System.Drawing.Size(190, 22);
            this.lblrate.Text = "Terms :";
            this.Controls.Add(this.lblrate);
            // label14
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(802, 36);
            this.label14.Size = new System.Drawing.Size(190, 22);
            this.label14.Text = "Terms :";
            this.Controls.Add(this.label14);
            // txtid
            this.txtid.Name = "txtid";
            this.txtid.Location = new System.Drawing.Point(1000, 36);
            this.txtid.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtid);
            // gbMain
            this.gbMain.Name = "gbMain";
            this.gbMain.Location = new System.Drawing.Point(10, 62);
            this.gbMain.Size = new System.Drawing.Size(190, 22);
            this.gbMain.Text = " ";
            this.gbMain.Enter += new System.EventHandler(this.gbMain_Enter);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            // pnlHeader
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Location = new System.Drawing.Point(208, 62);
            this.pnlHeader.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.pnlHeader);
            // lblHeader
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Location = new System.Drawing.Point(406, 62);
            this.lblHeader.Size = new System.Drawing.Size(190, 22);
            this.lblHeader.Text = "INVOICE";
            this.Controls.Add(this.lblHeader);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(604, 62);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Add item";
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            // groupBox2
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Location = new System.Drawing.Point(802, 62);
            this.groupBox2.Size = new System.Drawing.Size(190, 22);
            this.groupBox2.Text = " ";
            this.Controls.Add(this.groupBox2);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 420);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.Controls.Add(this.dataGridView1);
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new System.Drawing.Point(1000, 62);
            this.groupBox1.Size = new System.Drawing.Size(190, 22);
            this.groupBox1.Text = " ";
            this.Controls.Add(this.groupBox1);
            // txtRemarks
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(10, 88);
            this.txtRemarks.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRemarks);
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(208, 88);
            this.alstAgent.Size = new System.Drawing.Size(190, 22);
            this.alstAgent.SelText = "";
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAgent_SelIndexChanged);
            this.alstAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAgent_ShowList);
            this.alstAgent.Load += new System.EventHandler(this.alstAgent_Load);
            this.Controls.Add(this.alstAgent);
            // label11
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(406, 88);
            this.label11.Size = new System.Drawing.Size(190, 22);
            this.label11.Text = "Transport:";
            this.Controls.Add(this.label11);
            // label9
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(604, 88);
            this.label9.Size = new System.Drawing.Size(190, 22);
            this.label9.Text = "Remarks:";
            this.Controls.Add(this.label9);
            // label8
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(802, 88);
            this.label8.Size = new System.Drawing.Size(190, 22);
            this.label8.Text = "NEW SALES RETURN";
            this.Controls.Add(this.label8);
            // label1
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(1000, 88);
            this.label1.Size = new System.Drawing.Size(190, 22);
            this.label1.Text = "Challan Date:";
            this.Controls.Add(this.label1);
            // label3
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(10, 114);
            this.label3.Size = new System.Drawing.Size(190, 22);
            this.label3.Text = "&3 LR No:";
            this.Controls.Add(this.label3);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(208, 114);
            this.txtLrNo.Size = new System.Drawing.Size(190, 22);
            this.txtLrNo.TextChanged += new System.EventHandler(this.txtLrNo_TextChanged);
            this.Controls.Add(this.txtLrNo);
            // label7
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(406, 114);
            this.label7.Size = new System.Drawing.Size(190, 22);
            this.label7.Text = "NEW SALES RETURN";
            this.label7.Click += new System.EventHandler(this.label7_Click);
            this.Controls.Add(this.label7);
            // label2
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(604, 114);
            this.label2.Size = new System.Drawing.Size(190, 22);
            this.label2.Text = "NEW SALES RETURN";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            this.Controls.Add(this.label2);
            // dtpOrderDate
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.Location = new System.Drawing.Point(802, 114);
            this.dtpOrderDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpOrderDate);
            // dtpChallanDate
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(1000, 114);
            this.dtpChallanDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpChallanDate);
            // label5
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(10, 140);
            this.label5.Size = new System.Drawing.Size(190, 22);
            this.label5.Text = "Challan No:";
            this.Controls.Add(this.label5);
            // label18
            this.label18.Name = "label18";
            this.label18.Location = new System.Drawing.Point(208, 140);
            this.label18.Size = new System.Drawing.Size(190, 22);
            this.label18.Text = "Challan No:";
            this.Controls.Add(this.label18);
            // label4
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(406, 140);
            this.label4.Size = new System.Drawing.Size(190, 22);
            this.label4.Text = "Challan No:";
            this.Controls.Add(this.label4);
            // txtChallanNo
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Location = new System.Drawing.Point(604, 140);
            this.txtChallanNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtChallanNo);
            // label10
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(802, 140);
            this.label10.Size = new System.Drawing.Size(190, 22);
            this.label10.Text = "Invoice Date:";
            this.Controls.Add(this.label10);
            // label20
            this.label20.Name = "label20";
            this.label20.Location = new System.Drawing.Point(1000, 140);
            this.label20.Size = new System.Drawing.Size(190, 22);
            this.label20.Text = "Date:";
            this.Controls.Add(this.label20);
            // dtpEntryDate
            this.dtpEntryDate.Name = "dtpEntryDate";
            this.dtpEntryDate.Location = new System.Drawing.Point(10, 166);
            this.dtpEntryDate.Size = new System.Drawing.Size(190, 22);
            this.dtpEntryDate.ValueChanged += new System.EventHandler(this.dtpEntryDate_ValueChanged);
            this.Controls.Add(this.dtpEntryDate);
            // txtOrderNo
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Location = new System.Drawing.Point(208, 166);
            this.txtOrderNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtOrderNo);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(406, 166);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvoiceNo.TextChanged += new System.EventHandler(this.txtInvoiceNo_TextChanged);
            this.Controls.Add(this.txtInvoiceNo);
            // label21
            this.label21.Name = "label21";
            this.label21.Location = new System.Drawing.Point(604, 166);
            this.label21.Size = new System.Drawing.Size(190, 22);
            this.label21.Text = "Invoice Date:";
            this.Controls.Add(this.label21);
            // dtpInvoiceDate
            this.dtpInvoiceDate.Name = "dtpInvoiceDate";
            this.dtpInvoiceDate.Location = new System.Drawing.Point(802, 166);
            this.dtpInvoiceDate.Size = new System.Drawing.Size(190, 22);
            this.dtpInvoiceDate.ValueChanged += new System.EventHandler(this.dtpInvoiceDate_ValueChanged);
            this.Controls.Add(this.dtpInvoiceDate);
            // label22
            this.label22.Name = "label22";
            this.label22.Location = new System.Drawing.Point(1000, 166);
            this.label22.Size = new System.Drawing.Size(190, 22);
            this.label22.Text = "No. Of Bales :";
            this.Controls.Add(this.label22);
            // cmbUnit
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Location = new System.Drawing.Point(10, 192);
            this.cmbUnit.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbUnit);
            // label13
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(208, 192);
            this.label13.Size = new System.Drawing.Size(190, 22);
            this.label13.Text = "&4 Voucher No : ";
            this.Controls.Add(this.label13);
            // txtInvNo
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Location = new System.Drawing.Point(406, 192);
            this.txtInvNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.Controls.Add(this.txtInvNo);
            // txtCustRefNo
            this.txtCustRefNo.Name = "txtCustRefNo";
            this.txtCustRefNo.Location = new System.Drawing.Point(604, 192);
            this.txtCustRefNo.Size = new System.Drawing.Size(190, 22);
            this.txtCustRefNo.TextChanged += new System.EventHandler(this.txtCustRefNo_TextChanged);
            this.Controls.Add(this.txtCustRefNo);
            // label19
            this.label19.Name = "label19";
            this.label19.Location = new System.Drawing.Point(802, 192);
            this.label19.Size = new System.Drawing.Size(190, 22);
            this.label19.Text = "No. Of Bales :";
            this.Controls.Add(this.label19);
            // txtNoOfBales
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.Location = new System.Drawing.Point(1000, 192);
            this.txtNoOfBales.Size = new System.Drawing.Size(190, 22);
            this.txtNoOfBales.TextChanged += new System.EventHandler(this.txtNoOfBales_TextChanged);
            this.Controls.Add(this.txtNoOfBales);
            // txtBaleNo
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(10, 218);
            this.txtBaleNo.Size = new System.Drawing.Size(190, 22);
            this.txtBaleNo.TextChanged += new System.EventHandler(this.txtBaleNo_TextChanged);
            this.Controls.Add(this.txtBaleNo);
            // cmbTransport
            this.cmbTransport.Name = "cmbTransport";
            this.cmbTransport.Location = new System.Drawing.Point(208, 218);
            this.cmbTransport.Size = new System.Drawing.Size(190, 22);
            this.cmbTransport.Click += new System.EventHandler(this.cmbTransport_Click);
            this.cmbTransport.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbTransport_KeyPress);
            this.cmbTransport.Leave += new System.EventHandler(this.cmbTransport_Leave);
            this.cmbTransport.TextChanged += new System.EventHandler(this.cmbTransport_TextChanged);
            this.Controls.Add(this.cmbTransport);
            // cmbStation
            this.cmbStation.Name = "cmbStation";
            this.cmbStation.Location = new System.Drawing.Point(406, 218);
            this.cmbStation.Size = new System.Drawing.Size(190, 22);
            this.cmbStation.SelectedIndexChanged += new System.EventHandler(this.cmbStation_SelectedIndexChanged);
            this.Controls.Add(this.cmbStation);
            // label26
            this.label26.Name = "label26";
            this.label26.Location = new System.Drawing.Point(604, 218);
            this.label26.Size = new System.Drawing.Size(190, 22);
            this.label26.Text = "Transport:";
            this.Controls.Add(this.label26);
            // btnTransport
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Location = new System.Drawing.Point(802, 218);
            this.btnTransport.Size = new System.Drawing.Size(190, 22);
            this.btnTransport.Text = "&Transport";
            this.Controls.Add(this.btnTransport);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(1000, 218);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.Controls.Add(this.txtTransport);
            // alstItem
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(10, 244);
            this.alstItem.Size = new System.Drawing.Size(190, 22);
            this.alstItem.SelText = "";
            this.alstItem.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstItem_SelIndexChanged);
            this.alstItem.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstItem_ShowList);
            this.alstItem.Load += new System.EventHandler(this.alstItem_Load);
            this.Controls.Add(this.alstItem);
            // txtP
            this.txtP.Name = "txtP";
            this.txtP.Location = new System.Drawing.Point(208, 244);
            this.txtP.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtP);
            // txtTotal
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Location = new System.Drawing.Point(406, 244);
            this.txtTotal.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTotal);
            // txtprifix
            this.txtprifix.Name = "txtprifix";
            this.txtprifix.Location = new System.Drawing.Point(604, 244);
            this.txtprifix.Size = new System.Drawing.Size(190, 22);
            this.txtprifix.TextChanged += new System.EventHandler(this.txtprifix_TextChanged);
            this.Controls.Add(this.txtprifix);
            // label28
            this.label28.Name = "label28";
            this.label28.Location = new System.Drawing.Point(802, 244);
            this.label28.Size = new System.Drawing.Size(190, 22);
            this.label28.Text = "To:";
            this.Controls.Add(this.label28);
            // label27
            this.label27.Name = "label27";
            this.label27.Location = new System.Drawing.Point(1000, 244);
            this.label27.Size = new System.Drawing.Size(190, 22);
            this.label27.Text = "From :";
            this.Controls.Add(this.label27);
            // txtDeliveryAt
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(10, 270);
            this.txtDeliveryAt.Size = new System.Drawing.Size(190, 22);
            this.txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAt_KeyDown);
            this.Controls.Add(this.txtDeliveryAt);
            // txtfrom
            this.txtfrom.Name = "txtfrom";
            this.txtfrom.Location = new System.Drawing.Point(208, 270);
            this.txtfrom.Size = new System.Drawing.Size(190, 22);
            this.txtfrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtfrom_KeyDown);
            this.Controls.Add(this.txtfrom);
            // txtAgentComPer
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.Location = new System.Drawing.Point(406, 270);
            this.txtAgentComPer.Size = new System.Drawing.Size(190, 22);
            this.txtAgentComPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgentComPer_KeyPress);
            this.Controls.Add(this.txtAgentComPer);
            // txtCommPer
            this.txtCommPer.Name = "txtCommPer";
            this.txtCommPer.Location = new System.Drawing.Point(604, 270);
            this.txtCommPer.Size = new System.Drawing.Size(190, 22);
            this.txtCommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCommPer_KeyPress);
            this.Controls.Add(this.txtCommPer);
            // label30
            this.label30.Name = "label30";
            this.label30.Location = new System.Drawing.Point(802, 270);
            this.label30.Size = new System.Drawing.Size(190, 22);
            this.label30.Text = "No Of Bale:";
            this.Controls.Add(this.label30);
            // label29
            this.label29.Name = "label29";
            this.label29.Location = new System.Drawing.Point(1000, 270);
            this.label29.Size = new System.Drawing.Size(190, 22);
            this.label29.Text = "Comm:";
            this.Controls.Add(this.label29);
            // label45
            this.label45.Name = "label45";
            this.label45.Location = new System.Drawing.Point(10, 296);
            this.label45.Size = new System.Drawing.Size(190, 22);
            this.label45.Text = "Due Days    (Option Option Option Option)";
            this.Controls.Add(this.label45);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(208, 296);
            this.chkPrintPreview.Size = new System.Drawing.Size(190, 22);
            this.chkPrintPreview.Text = "Print Preview";
            this.Controls.Add(this.chkPrintPreview);
            // txtpymtdays
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.Location = new System.Drawing.Point(406, 296);
            this.txtpymtdays.Size = new System.Drawing.Size(190, 22);
            this.txtpymtdays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpymtdays_KeyPress);
            this.Controls.Add(this.txtpymtdays);
            // label31
            this.label31.Name = "label31";
            this.label31.Location = new System.Drawing.Point(604, 296);
            this.label31.Size = new System.Drawing.Size(190, 22);
            this.label31.Text = "No Of Bale:";
            this.Controls.Add(this.label31);
            // txtBale
            this.txtBale.Name = "txtBale";
            this.txtBale.Location = new System.Drawing.Point(802, 296);
            this.txtBale.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtBale);
            // label41
            this.label41.Name = "label41";
            this.label41.Location = new System.Drawing.Point(1000, 296);
            this.label41.Size = new System.Drawing.Size(190, 22);
            this.label41.Text = "Supplier Main:";
            this.Controls.Add(this.label41);
            // btnAdd
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(10, 322);
            this.btnAdd.Size = new System.Drawing.Size(190, 22);
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.Controls.Add(this.btnAdd);
            // label32
            this.label32.Name = "label32";
            this.label32.Location = new System.Drawing.Point(208, 322);
            this.label32.Size = new System.Drawing.Size(190, 22);
            this.label32.Text = "Invoice Name:";
            this.Controls.Add(this.label32);
            // alstCustomer1
            this.alstCustomer1.Name = "alstCustomer1";
            this.alstCustomer1.Location = new System.Drawing.Point(406, 322);
            this.alstCustomer1.Size = new System.Drawing.Size(190, 22);
            this.alstCustomer1.SelText = "";
            this.alstCustomer1.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer1_SelIndexChanged);
            this.alstCustomer1.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer1_ShowList);
            this.alstCustomer1.Load += new System.EventHandler(this.alstCustomer1_Load);
            this.Controls.Add(this.alstCustomer1);
            // alstCustParty
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.Location = new System.Drawing.Point(604, 322);
            this.alstCustParty.Size = new System.Drawing.Size(190, 22);
            this.alstCustParty.SelText = "";
            this.alstCustParty.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            this.Controls.Add(this.alstCustParty);
            // alstSupplier1
            this.alstSupplier1.Name = "alstSupplier1";
            this.alstSupplier1.Location = new System.Drawing.Point(802, 322);
            this.alstSupplier1.Size = new System.Drawing.Size(190, 22);
            this.alstSupplier1.SelText = "";
            this.alstSupplier1.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstSupplier1_SelIndexChanged);
            this.alstSupplier1.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupplier1_ShowList);
            this.alstSupplier1.Load += new System.EventHandler(this.alstSupplier1_Load);
            this.Controls.Add(this.alstSupplier1);
            // alstSupplierParty
            this.alstSupplierParty.Name = "alstSupplierParty";
            this.alstSupplierParty.Location = new System.Drawing.Point(1000, 322);
            this.alstSupplierParty.Size = new System.Drawing.Size(190, 22);
            this.alstSupplierParty.SelText = "";
            this.alstSupplierParty.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstSupplierParty_SelIndexChanged);
            this.alstSupplierParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupplier_ShowList);
            this.alstSupplierParty.Load += new System.EventHandler(this.alstSupplierParty_Load);
            this.Controls.Add(this.alstSupplierParty);
            // txtIssues
            this.txtIssues.Name = "txtIssues";
            this.txtIssues.Location = new System.Drawing.Point(10, 348);
            this.txtIssues.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtIssues);
            // label33
            this.label33.Name = "label33";
            this.label33.Location = new System.Drawing.Point(208, 348);
            this.label33.Size = new System.Drawing.Size(190, 22);
            this.label33.Text = "Date:";
            this.Controls.Add(this.label33);
            // dtpLrDate
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Location = new System.Drawing.Point(406, 348);
            this.dtpLrDate.Size = new System.Drawing.Size(190, 22);
            this.dtpLrDate.ValueChanged += new System.EventHandler(this.dtpLrDate_ValueChanged);
            this.Controls.Add(this.dtpLrDate);
            // cmbComm
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.Location = new System.Drawing.Point(604, 348);
            this.cmbComm.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbComm);
            // label16
            this.label16.Name = "label16";
            this.label16.Location = new System.Drawing.Point(802, 348);
            this.label16.Size = new System.Drawing.Size(190, 22);
            this.label16.Text = "Chart No";
            this.Controls.Add(this.label16);
            // txtChartNo
            this.txtChartNo.Name = "txtChartNo";
            this.txtChartNo.Location = new System.Drawing.Point(1000, 348);
            this.txtChartNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtChartNo);
            // label34
            this.label34.Name = "label34";
            this.label34.Location = new System.Drawing.Point(10, 374);
            this.label34.Size = new System.Drawing.Size(190, 22);
            this.label34.Text = "Supp G State Code";
            this.Controls.Add(this.label34);
            // txtSuppGStateCode
            this.txtSuppGStateCode.Name = "txtSuppGStateCode";
            this.txtSuppGStateCode.Location = new System.Drawing.Point(208, 374);
            this.txtSuppGStateCode.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSuppGStateCode);
            // txtCustGStateCode
            this.txtCustGStateCode.Name = "txtCustGStateCode";
            this.txtCustGStateCode.Location = new System.Drawing.Point(406, 374);
            this.txtCustGStateCode.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtCustGStateCode);
            // alstHSNCode
            this.alstHSNCode.Name = "alstHSNCode";
            this.alstHSNCode.Location = new System.Drawing.Point(604, 374);
            this.alstHSNCode.Size = new System.Drawing.Size(190, 22);
            this.alstHSNCode.SelText = "";
            this.alstHSNCode.SelIndexChanged += new ObbeNix.ObbeNixHSN.SelItemListHandler(this.alstHSNCode_SelIndexChanged);
            this.Controls.Add(this.alstHSNCode);
            // label35
            this.label35.Name = "label35";
            this.label35.Location = new System.Drawing.Point(802, 374);
            this.label35.Size = new System.Drawing.Size(190, 22);
            this.label35.Text = "";
            this.Controls.Add(this.label35);
            // label36
            this.label36.Name = "label36";
            this.label36.Location = new System.Drawing.Point(1000, 374);
            this.label36.Size = new System.Drawing.Size(190, 22);
            this.label36.Text = "Mtrs";
            this.Controls.Add(this.label36);
            // cmbtcs
            this.cmbtcs.Name = "cmbtcs";
            this.cmbtcs.Location = new System.Drawing.Point(10, 400);
            this.cmbtcs.Size = new System.Drawing.Size(190, 22);
            this.cmbtcs.SelectedIndexChanged += new System.EventHandler(this.cmbtcs_SelectedIndexChanged);
            this.Controls.Add(this.cmbtcs);
            // lblCustomerTurnover
            this.lblCustomerTurnover.Name = "lblCustomerTurnover";
            this.lblCustomerTurnover.Location = new System.Drawing.Point(208, 400);
            this.lblCustomerTurnover.Size = new System.Drawing.Size(90, 22);
            this.lblCustomerTurnover.Text = "0";
            this.Controls.Add(this.lblCustomerTurnover);
            // lbl_cmbPCSMtrs
            this.lbl_cmbPCSMtrs.Name = "lbl_cmbPCSMtrs";
            this.lbl_cmbPCSMtrs.Location = new System.Drawing.Point(308, 400);
            this.lbl_cmbPCSMtrs.Size = new System.Drawing.Size(90, 22);
            this.lbl_cmbPCSMtrs.Text = "Type";
            this.Controls.Add(this.lbl_cmbPCSMtrs);
            // cmbPCSMtrs
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.Location = new System.Drawing.Point(406, 400);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbPCSMtrs);
            // label40
            this.label40.Name = "label40";
            this.label40.Location = new System.Drawing.Point(604, 400);
            this.label40.Size = new System.Drawing.Size(190, 22);
            this.label40.Text = "Mtrs";
            this.Controls.Add(this.label40);
            // label42
            this.label42.Name = "label42";
            this.label42.Location = new System.Drawing.Point(802, 400);
            this.label42.Size = new System.Drawing.Size(190, 22);
            this.label42.Text = "Mtrs";
            this.Controls.Add(this.label42);
            // txtMtrs
            this.txtMtrs.Name = "txtMtrs";
            this.txtMtrs.Location = new System.Drawing.Point(1000, 400);
            this.txtMtrs.Size = new System.Drawing.Size(190, 22);
            this.txtMtrs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMtrs_KeyPress);
            this.Controls.Add(this.txtMtrs);
            // label37
            this.label37.Name = "label37";
            this.label37.Location = new System.Drawing.Point(10, 426);
            this.label37.Size = new System.Drawing.Size(190, 22);
            this.label37.Text = "Fold";
            this.Controls.Add(this.label37);
            // alstTrasport
            this.alstTrasport.Name = "alstTrasport";
            this.alstTrasport.Location = new System.Drawing.Point(208, 426);
            this.alstTrasport.Size = new System.Drawing.Size(190, 22);
            this.alstTrasport.SelText = "";
            this.alstTrasport.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstTrasport_ShowList);
            this.Controls.Add(this.alstTrasport);
            // txtFold
            this.txtFold.Name = "txtFold";
            this.txtFold.Location = new System.Drawing.Point(406, 426);
            this.txtFold.Size = new System.Drawing.Size(190, 22);
            this.txtFold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFold_KeyPress);
            this.Controls.Add(this.txtFold);
            // label17
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(604, 426);
            this.label17.Size = new System.Drawing.Size(190, 22);
            this.label17.Text = "Cut";
            this.Controls.Add(this.label17);
            // txtCut
            this.txtCut.Name = "txtCut";
            this.txtCut.Location = new System.Drawing.Point(802, 426);
            this.txtCut.Size = new System.Drawing.Size(190, 22);
            this.txtCut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCut_KeyPress);
            this.txtCut.TextChanged += new System.EventHandler(this.txtCut_TextChanged);
            this.Controls.Add(this.txtCut);
            // label6
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(1000, 426);
            this.label6.Size = new System.Drawing.Size(190, 22);
            this.label6.Text = "Order Date:";
            this.Controls.Add(this.label6);
            // frmInvoiceAgencyFoldNew
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.KeyPreview = true;
            this.Name = "frmInvoiceAgencyFoldNew";
            this.Text = "Invoice";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceAgencyFoldNew_KeyPress);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceAgencyFoldNew_FormClosed);
            this.Load += new System.EventHandler(this.frmInvoiceAgencyFoldNew_Load);
            this.Activated += new System.EventHandler(this.frmInvoiceAgencyFoldNew_Activated);
            this.ResumeLayout(false);
        }
    }
}
