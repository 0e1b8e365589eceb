// No piece of frmInvoiceRSHNew holds InitializeComponent: this one creates the controls its code uses,
// laid out plainly, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceRSHNew
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.alstAgent = new ObbeNix.ObbeNix();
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
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtMtrs = new System.Windows.Forms.TextBox();
            this.txtColor = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblDesign = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtCustClosing = new System.Windows.Forms.TextBox();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.alstcustomerNew = new ObbeNix.ObbeNixGrid();
            this.amisysItemListGrid1 = new ObbeNix.WeldanoItemListGrid();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtReportNo = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtJobNo = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label1121 = new System.Windows.Forms.Label();
            this.txtLotNo = new System.Windows.Forms.TextBox();
            this.alstQuality = new ObbeNix.WeldanoItemListGrid();
            this.label19 = new System.Windows.Forms.Label();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkdetailsummory = new System.Windows.Forms.CheckBox();
            this.chkItemwise = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(10, 10);
            this.alstAgent.Size = new System.Drawing.Size(190, 22);
            this.alstAgent.SelText = "";
            this.Controls.Add(this.alstAgent);
            // cmbSales
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.Location = new System.Drawing.Point(208, 10);
            this.cmbSales.Size = new System.Drawing.Size(190, 22);
            this.cmbSales.SelectedIndexChanged += new System.EventHandler(this.cmbSales_SelectedIndexChanged);
            this.Controls.Add(this.cmbSales);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(406, 10);
            this.btnCancel.Size = new System.Drawing.Size(190, 22);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            // btnSave
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(604, 10);
            this.btnSave.Size = new System.Drawing.Size(190, 22);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            // txtid
            this.txtid.Name = "txtid";
            this.txtid.Location = new System.Drawing.Point(802, 10);
            this.txtid.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtid);
            // pnlHeader
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Location = new System.Drawing.Point(1000, 10);
            this.pnlHeader.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.pnlHeader);
            // lblHeader
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Location = new System.Drawing.Point(10, 36);
            this.lblHeader.Size = new System.Drawing.Size(190, 22);
            this.lblHeader.Text = "Header";
            this.Controls.Add(this.lblHeader);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(208, 36);
            this.txtCity.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtCity);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(406, 36);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Work";
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            // groupBox2
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Location = new System.Drawing.Point(604, 36);
            this.groupBox2.Size = new System.Drawing.Size(190, 22);
            this.groupBox2.Text = " ";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            this.Controls.Add(this.groupBox2);
            // txtRemarks
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(802, 36);
            this.txtRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            this.Controls.Add(this.txtRemarks);
            // dtpChallanDate
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(1000, 36);
            this.dtpChallanDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpChallanDate);
            // dtpLrDate
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Location = new System.Drawing.Point(10, 62);
            this.dtpLrDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpLrDate);
            // dtpDate
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Location = new System.Drawing.Point(208, 62);
            this.dtpDate.Size = new System.Drawing.Size(190, 22);
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            this.Controls.Add(this.dtpDate);
            // txtChallanNo
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Location = new System.Drawing.Point(406, 62);
            this.txtChallanNo.Size = new System.Drawing.Size(190, 22);
            this.txtChallanNo.Enter += new System.EventHandler(this.txtChallanNo_Enter);
            this.txtChallanNo.TextChanged += new System.EventHandler(this.txtChallanNo_TextChanged);
            this.Controls.Add(this.txtChallanNo);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(604, 62);
            this.txtLrNo.Size = new System.Drawing.Size(190, 22);
            this.txtLrNo.Enter += new System.EventHandler(this.txtLrNo_Enter);
            this.Controls.Add(this.txtLrNo);
            // txtInvNo
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Location = new System.Drawing.Point(802, 62);
            this.txtInvNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.Controls.Add(this.txtInvNo);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(1000, 62);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtInvoiceNo);
            // txtSuffix
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Location = new System.Drawing.Point(10, 88);
            this.txtSuffix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSuffix);
            // txtPrefix
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Location = new System.Drawing.Point(208, 88);
            this.txtPrefix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPrefix);
            // label10
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(406, 88);
            this.label10.Size = new System.Drawing.Size(190, 22);
            this.label10.Text = "10";
            this.Controls.Add(this.label10);
            // label9
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(604, 88);
            this.label9.Size = new System.Drawing.Size(190, 22);
            this.label9.Text = "9";
            this.Controls.Add(this.label9);
            // label8
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(802, 88);
            this.label8.Size = new System.Drawing.Size(190, 22);
            this.label8.Text = "8";
            this.Controls.Add(this.label8);
            // label7
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(1000, 88);
            this.label7.Size = new System.Drawing.Size(190, 22);
            this.label7.Text = "7";
            this.Controls.Add(this.label7);
            // label6
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(10, 114);
            this.label6.Size = new System.Drawing.Size(190, 22);
            this.label6.Text = "6";
            this.Controls.Add(this.label6);
            // label5
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(208, 114);
            this.label5.Size = new System.Drawing.Size(190, 22);
            this.label5.Text = "5";
            this.Controls.Add(this.label5);
            // label4
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(406, 114);
            this.label4.Size = new System.Drawing.Size(190, 22);
            this.label4.Text = "4";
            this.Controls.Add(this.label4);
            // label3
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(604, 114);
            this.label3.Size = new System.Drawing.Size(190, 22);
            this.label3.Text = "3";
            this.Controls.Add(this.label3);
            // label2
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(802, 114);
            this.label2.Size = new System.Drawing.Size(190, 22);
            this.label2.Text = "2";
            this.Controls.Add(this.label2);
            // label1
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(1000, 114);
            this.label1.Size = new System.Drawing.Size(190, 22);
            this.label1.Text = "1";
            this.Controls.Add(this.label1);
            // pnlFooter
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Location = new System.Drawing.Point(10, 140);
            this.pnlFooter.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.pnlFooter);
            // gbMain
            this.gbMain.Name = "gbMain";
            this.gbMain.Location = new System.Drawing.Point(208, 140);
            this.gbMain.Size = new System.Drawing.Size(190, 22);
            this.gbMain.Text = "Main";
            this.gbMain.Enter += new System.EventHandler(this.gbMain_Enter);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            // label21
            this.label21.Name = "label21";
            this.label21.Location = new System.Drawing.Point(406, 140);
            this.label21.Size = new System.Drawing.Size(190, 22);
            this.label21.Text = "21";
            this.Controls.Add(this.label21);
            // txtDeliveryAt
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(604, 140);
            this.txtDeliveryAt.Size = new System.Drawing.Size(190, 22);
            this.txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAt_KeyDown);
            this.txtDeliveryAt.TextChanged += new System.EventHandler(this.txtDeliveryAt_TextChanged);
            this.Controls.Add(this.txtDeliveryAt);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(802, 140);
            this.chkPrintPreview.Size = new System.Drawing.Size(190, 22);
            this.chkPrintPreview.Text = "PrintPreview";
            this.Controls.Add(this.chkPrintPreview);
            // txtTotal
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Location = new System.Drawing.Point(1000, 140);
            this.txtTotal.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTotal);
            // txtP
            this.txtP.Name = "txtP";
            this.txtP.Location = new System.Drawing.Point(10, 166);
            this.txtP.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtP);
            // label24
            this.label24.Name = "label24";
            this.label24.Location = new System.Drawing.Point(208, 166);
            this.label24.Size = new System.Drawing.Size(190, 22);
            this.label24.Text = "24";
            this.Controls.Add(this.label24);
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(406, 166);
            this.cmbCashCredit.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbCashCredit);
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new System.Drawing.Point(604, 166);
            this.groupBox1.Size = new System.Drawing.Size(190, 22);
            this.groupBox1.Text = " ";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            this.Controls.Add(this.groupBox1);
            // label25
            this.label25.Name = "label25";
            this.label25.Location = new System.Drawing.Point(802, 166);
            this.label25.Size = new System.Drawing.Size(190, 22);
            this.label25.Text = "25";
            this.Controls.Add(this.label25);
            // txtMtrs
            this.txtMtrs.Name = "txtMtrs";
            this.txtMtrs.Location = new System.Drawing.Point(1000, 166);
            this.txtMtrs.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtMtrs);
            // txtColor
            this.txtColor.Name = "txtColor";
            this.txtColor.Location = new System.Drawing.Point(10, 192);
            this.txtColor.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtColor);
            // txtRate
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(208, 192);
            this.txtRate.Size = new System.Drawing.Size(190, 22);
            this.txtRate.Enter += new System.EventHandler(this.txtRate_Enter);
            this.txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            this.Controls.Add(this.txtRate);
            // label16
            this.label16.Name = "label16";
            this.label16.Location = new System.Drawing.Point(406, 192);
            this.label16.Size = new System.Drawing.Size(190, 22);
            this.label16.Text = "16";
            this.Controls.Add(this.label16);
            // txtPcs
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Location = new System.Drawing.Point(604, 192);
            this.txtPcs.Size = new System.Drawing.Size(190, 22);
            this.txtPcs.Enter += new System.EventHandler(this.txtPcs_Enter);
            this.txtPcs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPcs_KeyPress);
            this.txtPcs.TextChanged += new System.EventHandler(this.txtPcs_TextChanged);
            this.Controls.Add(this.txtPcs);
            // label15
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(802, 192);
            this.label15.Size = new System.Drawing.Size(190, 22);
            this.label15.Text = "15";
            this.Controls.Add(this.label15);
            // label22
            this.label22.Name = "label22";
            this.label22.Location = new System.Drawing.Point(1000, 192);
            this.label22.Size = new System.Drawing.Size(190, 22);
            this.label22.Text = "22";
            this.Controls.Add(this.label22);
            // lblDesign
            this.lblDesign.Name = "lblDesign";
            this.lblDesign.Location = new System.Drawing.Point(10, 218);
            this.lblDesign.Size = new System.Drawing.Size(190, 22);
            this.lblDesign.Text = "Design";
            this.Controls.Add(this.lblDesign);
            // label12
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(208, 218);
            this.label12.Size = new System.Drawing.Size(190, 22);
            this.label12.Text = "12";
            this.Controls.Add(this.label12);
            // btnAdd
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(406, 218);
            this.btnAdd.Size = new System.Drawing.Size(190, 22);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.Controls.Add(this.btnAdd);
            // txtItemRemarks
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.Location = new System.Drawing.Point(604, 218);
            this.txtItemRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtItemRemarks.Enter += new System.EventHandler(this.txtItemRemarks_Enter);
            this.Controls.Add(this.txtItemRemarks);
            // cmbGroup
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(802, 218);
            this.cmbGroup.Size = new System.Drawing.Size(190, 22);
            this.cmbGroup.Enter += new System.EventHandler(this.cmbGroup_Enter);
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            this.Controls.Add(this.cmbGroup);
            // label14
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(1000, 218);
            this.label14.Size = new System.Drawing.Size(190, 22);
            this.label14.Text = "14";
            this.Controls.Add(this.label14);
            // txtpymtdays
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.Location = new System.Drawing.Point(10, 244);
            this.txtpymtdays.Size = new System.Drawing.Size(190, 22);
            this.txtpymtdays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpymtdays_KeyPress);
            this.Controls.Add(this.txtpymtdays);
            // label13
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(208, 244);
            this.label13.Size = new System.Drawing.Size(190, 22);
            this.label13.Text = "13";
            this.Controls.Add(this.label13);
            // txtCustClosing
            this.txtCustClosing.Name = "txtCustClosing";
            this.txtCustClosing.Location = new System.Drawing.Point(406, 244);
            this.txtCustClosing.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtCustClosing);
            // cmbPCSMtrs
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.Location = new System.Drawing.Point(604, 244);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbPCSMtrs);
            // label26
            this.label26.Name = "label26";
            this.label26.Location = new System.Drawing.Point(802, 244);
            this.label26.Size = new System.Drawing.Size(190, 22);
            this.label26.Text = "26";
            this.Controls.Add(this.label26);
            // label27
            this.label27.Name = "label27";
            this.label27.Location = new System.Drawing.Point(1000, 244);
            this.label27.Size = new System.Drawing.Size(190, 22);
            this.label27.Text = "27";
            this.Controls.Add(this.label27);
            // alstcustomerNew
            this.alstcustomerNew.Name = "alstcustomerNew";
            this.alstcustomerNew.Location = new System.Drawing.Point(10, 270);
            this.alstcustomerNew.Size = new System.Drawing.Size(190, 22);
            this.alstcustomerNew.SelText = "";
            this.alstcustomerNew.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstcustomerNew_KeyPress);
            this.Controls.Add(this.alstcustomerNew);
            // amisysItemListGrid1
            this.amisysItemListGrid1.Name = "amisysItemListGrid1";
            this.amisysItemListGrid1.Location = new System.Drawing.Point(208, 270);
            this.amisysItemListGrid1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.amisysItemListGrid1);
            // alstItem
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(406, 270);
            this.alstItem.Size = new System.Drawing.Size(190, 22);
            this.alstItem.Load += new System.EventHandler(this.alstItem_Load);
            this.Controls.Add(this.alstItem);
            // lblRcvd
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Location = new System.Drawing.Point(604, 270);
            this.lblRcvd.Size = new System.Drawing.Size(190, 22);
            this.lblRcvd.Text = "Rcvd";
            this.Controls.Add(this.lblRcvd);
            // txtRcvdAmt
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.Location = new System.Drawing.Point(802, 270);
            this.txtRcvdAmt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRcvdAmt);
            // label43
            this.label43.Name = "label43";
            this.label43.Location = new System.Drawing.Point(1000, 270);
            this.label43.Size = new System.Drawing.Size(190, 22);
            this.label43.Text = "43";
            this.Controls.Add(this.label43);
            // txtAgentComPer
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.Location = new System.Drawing.Point(10, 296);
            this.txtAgentComPer.Size = new System.Drawing.Size(190, 22);
            this.txtAgentComPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgentComPer_KeyPress);
            this.Controls.Add(this.txtAgentComPer);
            // label30
            this.label30.Name = "label30";
            this.label30.Location = new System.Drawing.Point(208, 296);
            this.label30.Size = new System.Drawing.Size(190, 22);
            this.label30.Text = "30";
            this.Controls.Add(this.label30);
            // cmbComm
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.Location = new System.Drawing.Point(406, 296);
            this.cmbComm.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbComm);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(604, 296);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtTransport.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTransport_KeyPress);
            this.Controls.Add(this.txtTransport);
            // label11
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(802, 296);
            this.label11.Size = new System.Drawing.Size(190, 22);
            this.label11.Text = "11";
            this.Controls.Add(this.label11);
            // txtReportNo
            this.txtReportNo.Name = "txtReportNo";
            this.txtReportNo.Location = new System.Drawing.Point(1000, 296);
            this.txtReportNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtReportNo);
            // label17
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(10, 322);
            this.label17.Size = new System.Drawing.Size(190, 22);
            this.label17.Text = "17";
            this.Controls.Add(this.label17);
            // txtJobNo
            this.txtJobNo.Name = "txtJobNo";
            this.txtJobNo.Location = new System.Drawing.Point(208, 322);
            this.txtJobNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtJobNo);
            // label18
            this.label18.Name = "label18";
            this.label18.Location = new System.Drawing.Point(406, 322);
            this.label18.Size = new System.Drawing.Size(190, 22);
            this.label18.Text = "18";
            this.Controls.Add(this.label18);
            // label1121
            this.label1121.Name = "label1121";
            this.label1121.Location = new System.Drawing.Point(604, 322);
            this.label1121.Size = new System.Drawing.Size(190, 22);
            this.label1121.Text = "1121";
            this.Controls.Add(this.label1121);
            // txtLotNo
            this.txtLotNo.Name = "txtLotNo";
            this.txtLotNo.Location = new System.Drawing.Point(802, 322);
            this.txtLotNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtLotNo);
            // alstQuality
            this.alstQuality.Name = "alstQuality";
            this.alstQuality.Location = new System.Drawing.Point(1000, 322);
            this.alstQuality.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.alstQuality);
            // label19
            this.label19.Name = "label19";
            this.label19.Location = new System.Drawing.Point(10, 348);
            this.label19.Size = new System.Drawing.Size(190, 22);
            this.label19.Text = "19";
            this.Controls.Add(this.label19);
            // txtBaleNo
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(208, 348);
            this.txtBaleNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtBaleNo);
            // label20
            this.label20.Name = "label20";
            this.label20.Location = new System.Drawing.Point(406, 348);
            this.label20.Size = new System.Drawing.Size(190, 22);
            this.label20.Text = "20";
            this.Controls.Add(this.label20);
            // panel2
            this.panel2.Name = "panel2";
            this.panel2.Location = new System.Drawing.Point(604, 348);
            this.panel2.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.panel2);
            // chkdetailsummory
            this.chkdetailsummory.Name = "chkdetailsummory";
            this.chkdetailsummory.Location = new System.Drawing.Point(802, 348);
            this.chkdetailsummory.Size = new System.Drawing.Size(190, 22);
            this.chkdetailsummory.Text = "detailsummory";
            this.Controls.Add(this.chkdetailsummory);
            // chkItemwise
            this.chkItemwise.Name = "chkItemwise";
            this.chkItemwise.Location = new System.Drawing.Point(1000, 348);
            this.chkItemwise.Size = new System.Drawing.Size(190, 22);
            this.chkItemwise.Text = "Itemwise";
            this.Controls.Add(this.chkItemwise);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 414);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.Controls.Add(this.dataGridView1);
            // frmInvoiceRSHNew
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.KeyPreview = true;
            this.Name = "frmInvoiceRSHNew";
            this.Text = "Invoice";
            this.Activated += new System.EventHandler(this.frmInvoiceRSHNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceRSHNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceRSHNew_KeyPress);
            this.Load += new System.EventHandler(this.frmInvoiceRSHNew_Load);
            this.alstcustomerNew.SelIndexChanged += this.alstcustomerNew_SelIndexChanged;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.alstQuality.ShowList += this.alstQuality_ShowList;
            this.alstQuality.SelIndexChanged += this.alstQuality_SelIndexChanged;
            this.alstcustomerNew.ShowList += this.alstcustomerNew_ShowList;
            this.ResumeLayout(false);
        }
    }
}
