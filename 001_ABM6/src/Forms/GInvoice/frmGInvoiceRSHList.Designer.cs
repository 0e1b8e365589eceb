using System;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHList : Form
    {
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            label6 = new Label();
            pnlFooter = new Panel();
            ChkWithAddress = new CheckBox();
            btnPrintNew = new Button();
            btnDelete = new Button();
            btnEdit = new Button();
            btnCancel = new Button();
            chkPrintPreview = new CheckBox();
            chkwithRate = new CheckBox();
            cmbPrintList = new ComboBox();
            btnChalln = new Button();
            btnInvoiceList1 = new Button();
            dtpDueDate = new DateTimePicker();
            label5 = new Label();
            txtPaymentDays = new TextBox();
            cmbsendSMS = new ComboBox();
            cmbPaidType = new ComboBox();
            btnTransport = new Button();
            btnInvoiceNew = new Button();
            btnAgenDuelist = new Button();
            btnPackingSlip = new Button();
            btnInvoiceList = new Button();
            btnsalesRegister = new Button();
            btnDueList = new Button();
            btnFilter = new Button();
            pnlHeader = new Panel();
            lblHeader = new Label();
            label7 = new Label();
            cmbsales = new ComboBox();
            gbWork = new GroupBox();

            groupBox1 = new GroupBox();
            amisysPeriodL1 = new AmisysPeriodL.AmisysPeriodL();
            label17 = new Label();
            cmbGroup = new ComboBox();
            txtLotNo = new TextBox();
            label16 = new Label();
            label15 = new Label();
            txtDeliveryAt = new TextBox();
            label13 = new Label();
            txtChallanNo = new TextBox();
            label1 = new Label();
            label1121 = new Label();
            alstQuality = new ObbeNix.WeldanoItemListGrid();
            alstagent = new ObbeNix.ObbeNixGrid();
            label10 = new Label();
            label2 = new Label();
            alstFilter = new ObbeNix.ObbeNixGrid();
            txtAmountFrom = new TextBox();
            txtInvoiceNo = new TextBox();
            label12 = new Label();
            label8 = new Label();
            txtAmountTo = new TextBox();
            label9 = new Label();
            label4 = new Label();
            label3 = new Label();
            txtLrNo = new TextBox();
            label14 = new Label();
            label11 = new Label();
            txtTransport = new TextBox();
            txtCity = new TextBox();
            gbWork1 = new GroupBox();
            label52 = new Label();
            cmbRegisterd = new ComboBox();
            cmbLocalOutStation = new ComboBox();
            chkshowLastyer = new CheckBox();
            dataGridView1 = new DataGridView();
            Check = new DataGridViewCheckBoxColumn();
            chkSelectAll = new CheckBox();
            txtSerch = new TextBox();
            CmbUser = new ComboBox();
            cmbCashCredit = new ComboBox();
            gbMain = new GroupBox();
            pnlFooter.SuspendLayout();
            pnlHeader.SuspendLayout();
            gbWork.SuspendLayout();
            groupBox1.SuspendLayout();
            gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            gbMain.SuspendLayout();
            SuspendLayout();
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.ForeColor = Color.IndianRed;
            label6.Location = new Point(97, 0);
            label6.Name = "label6";
            label6.Size = new Size(145, 17);
            label6.TabIndex = 10;
            label6.Text = "Type Searching words :";
            label6.Visible = false;
            // 
            // pnlFooter
            // 
            pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            pnlFooter.Controls.Add(ChkWithAddress);
            pnlFooter.Controls.Add(btnPrintNew);
            pnlFooter.Controls.Add(btnDelete);
            pnlFooter.Controls.Add(btnEdit);
            pnlFooter.Controls.Add(btnCancel);
            pnlFooter.Controls.Add(chkPrintPreview);
            pnlFooter.Controls.Add(chkwithRate);
            pnlFooter.Controls.Add(cmbPrintList);
            pnlFooter.Location = new Point(6, 624);
            pnlFooter.Name = "pnlFooter";
            pnlFooter.Size = new Size(1030, 43);
            pnlFooter.TabIndex = 2;
            pnlFooter.Paint += new PaintEventHandler(pnlFooter_Paint);
            // 
            // ChkWithAddress
            // 
            ChkWithAddress.AutoSize = true;
            ChkWithAddress.Checked = true;
            ChkWithAddress.CheckState = CheckState.Checked;
            ChkWithAddress.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ChkWithAddress.Location = new Point(3, 0);
            ChkWithAddress.Name = "ChkWithAddress";
            ChkWithAddress.Size = new Size(109, 19);
            ChkWithAddress.TabIndex = 167;
            ChkWithAddress.Text = "With Address";
            ChkWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            btnPrintNew.FlatStyle = FlatStyle.Flat;
            btnPrintNew.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            btnPrintNew.ForeColor = Color.Purple;
            btnPrintNew.Location = new Point(352, 3);
            btnPrintNew.Name = "btnPrintNew";
            btnPrintNew.Size = new Size(45, 24);
            btnPrintNew.TabIndex = 164;
            btnPrintNew.Text = "&Print";
            btnPrintNew.UseVisualStyleBackColor = true;
            btnPrintNew.Click += new EventHandler(btnPrintNew_Click);
            // 
            // btnDelete
            // 
            btnDelete.FlatStyle = FlatStyle.Flat;
            btnDelete.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            btnDelete.ForeColor = Color.Purple;
            btnDelete.Location = new Point(889, 2);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(57, 24);
            btnDelete.TabIndex = 14;
            btnDelete.Text = "&Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += new EventHandler(btnDelete_Click);
            // 
            // btnEdit
            // 
            btnEdit.FlatStyle = FlatStyle.Flat;
            btnEdit.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            btnEdit.ForeColor = Color.Purple;
            btnEdit.Location = new Point(850, 2);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(40, 24);
            btnEdit.TabIndex = 13;
            btnEdit.Text = "&Edit";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += new EventHandler(btnEdit_Click);
            // 
            // btnCancel
            // 
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            btnCancel.ForeColor = Color.Purple;
            btnCancel.Location = new Point(945, 2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(59, 24);
            btnCancel.TabIndex = 15;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // chkPrintPreview
            // 
            chkPrintPreview.AutoSize = true;
            chkPrintPreview.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chkPrintPreview.Location = new Point(3, 18);
            chkPrintPreview.Name = "chkPrintPreview";
            chkPrintPreview.Size = new Size(71, 17);
            chkPrintPreview.TabIndex = 2;
            chkPrintPreview.Text = "Preview";
            chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // chkwithRate
            // 
            chkwithRate.AutoSize = true;
            chkwithRate.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chkwithRate.Location = new Point(115, 0);
            chkwithRate.Name = "chkwithRate";
            chkwithRate.Size = new Size(92, 19);
            chkwithRate.TabIndex = 3;
            chkwithRate.Text = "With & Rate";
            chkwithRate.UseVisualStyleBackColor = true;
            // 
            // cmbPrintList
            // 
            cmbPrintList.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPrintList.FormattingEnabled = true;
            cmbPrintList.Location = new Point(210, 3);
            cmbPrintList.Name = "cmbPrintList";
            cmbPrintList.Size = new Size(137, 23);
            cmbPrintList.TabIndex = 4;
            cmbPrintList.SelectedIndexChanged += new EventHandler(cmbPrintList_SelectedIndexChanged);
            // 
            // btnChalln
            // 
            btnChalln.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnChalln.ForeColor = Color.Purple;
            btnChalln.Location = new Point(12, 747);
            btnChalln.Name = "btnChalln";
            btnChalln.Size = new Size(84, 21);
            btnChalln.TabIndex = 33;
            btnChalln.Text = "Delivery\r\nC&hallan\r\n";
            btnChalln.UseVisualStyleBackColor = true;
            btnChalln.Visible = false;
            // 
            // btnInvoiceList1
            // 
            btnInvoiceList1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnInvoiceList1.ForeColor = Color.Purple;
            btnInvoiceList1.Location = new Point(12, 747);
            btnInvoiceList1.Name = "btnInvoiceList1";
            btnInvoiceList1.Size = new Size(84, 21);
            btnInvoiceList1.TabIndex = 27;
            btnInvoiceList1.Text = "&InvoiceList";
            btnInvoiceList1.UseVisualStyleBackColor = true;
            btnInvoiceList1.Visible = false;
            // 
            // dtpDueDate
            // 
            dtpDueDate.CustomFormat = "dd/MM/yy";
            dtpDueDate.Font = new Font("Calibri", 10F, FontStyle.Bold);
            dtpDueDate.Format = DateTimePickerFormat.Custom;
            dtpDueDate.Location = new Point(921, 38);
            dtpDueDate.Name = "dtpDueDate";
            dtpDueDate.Size = new Size(79, 24);
            dtpDueDate.TabIndex = 22;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label5.ForeColor = Color.Purple;
            label5.Location = new Point(840, 42);
            label5.Name = "label5";
            label5.Size = new Size(41, 17);
            label5.TabIndex = 20;
            label5.Text = "Days:";
            // 
            // txtPaymentDays
            // 
            txtPaymentDays.Location = new Point(881, 39);
            txtPaymentDays.Name = "txtPaymentDays";
            txtPaymentDays.Size = new Size(38, 21);
            txtPaymentDays.TabIndex = 21;
            txtPaymentDays.KeyPress += new KeyPressEventHandler(txtPaymentDays_KeyPress);
            // 
            // cmbsendSMS
            // 
            cmbsendSMS.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbsendSMS.FormattingEnabled = true;
            cmbsendSMS.Location = new Point(12, 747);
            cmbsendSMS.Name = "cmbsendSMS";
            cmbsendSMS.Size = new Size(84, 23);
            cmbsendSMS.TabIndex = 10;
            cmbsendSMS.Visible = false;
            // 
            // cmbPaidType
            // 
            cmbPaidType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPaidType.FormattingEnabled = true;
            cmbPaidType.Location = new Point(213, 39);
            cmbPaidType.Name = "cmbPaidType";
            cmbPaidType.Size = new Size(130, 23);
            cmbPaidType.TabIndex = 13;
            cmbPaidType.SelectedIndexChanged += new EventHandler(cmbPaidType_SelectedIndexChanged);
            // 
            // btnTransport
            // 
            btnTransport.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnTransport.ForeColor = Color.Purple;
            btnTransport.Location = new Point(12, 747);
            btnTransport.Name = "btnTransport";
            btnTransport.Size = new Size(84, 21);
            btnTransport.TabIndex = 2;
            btnTransport.Text = "&Transport";
            btnTransport.UseVisualStyleBackColor = true;
            btnTransport.Visible = false;
            // 
            // btnInvoiceNew
            // 
            btnInvoiceNew.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnInvoiceNew.ForeColor = Color.Purple;
            btnInvoiceNew.Location = new Point(12, 747);
            btnInvoiceNew.Name = "btnInvoiceNew";
            btnInvoiceNew.Size = new Size(84, 21);
            btnInvoiceNew.TabIndex = 34;
            btnInvoiceNew.Text = "&Invoice";
            btnInvoiceNew.UseVisualStyleBackColor = true;
            btnInvoiceNew.Visible = false;
            // 
            // btnAgenDuelist
            // 
            btnAgenDuelist.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAgenDuelist.ForeColor = Color.Purple;
            btnAgenDuelist.Location = new Point(12, 747);
            btnAgenDuelist.Name = "btnAgenDuelist";
            btnAgenDuelist.Size = new Size(84, 21);
            btnAgenDuelist.TabIndex = 31;
            btnAgenDuelist.Text = "&Agent Due List";
            btnAgenDuelist.UseVisualStyleBackColor = true;
            btnAgenDuelist.Visible = false;
            // 
            // btnPackingSlip
            // 
            btnPackingSlip.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnPackingSlip.ForeColor = Color.Purple;
            btnPackingSlip.Location = new Point(12, 747);
            btnPackingSlip.Name = "btnPackingSlip";
            btnPackingSlip.Size = new Size(84, 21);
            btnPackingSlip.TabIndex = 1;
            btnPackingSlip.Text = "Packing\r\nSlip";
            btnPackingSlip.UseVisualStyleBackColor = true;
            btnPackingSlip.Visible = false;
            // 
            // btnInvoiceList
            // 
            btnInvoiceList.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnInvoiceList.ForeColor = Color.Purple;
            btnInvoiceList.Location = new Point(12, 747);
            btnInvoiceList.Name = "btnInvoiceList";
            btnInvoiceList.Size = new Size(84, 21);
            btnInvoiceList.TabIndex = 3;
            btnInvoiceList.Text = "&InvoiceList";
            btnInvoiceList.UseVisualStyleBackColor = true;
            btnInvoiceList.Visible = false;
            // 
            // btnsalesRegister
            // 
            btnsalesRegister.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnsalesRegister.ForeColor = Color.Purple;
            btnsalesRegister.Location = new Point(12, 747);
            btnsalesRegister.Name = "btnsalesRegister";
            btnsalesRegister.Size = new Size(84, 21);
            btnsalesRegister.TabIndex = 29;
            btnsalesRegister.Text = "Sales Reg.";
            btnsalesRegister.UseVisualStyleBackColor = true;
            btnsalesRegister.Visible = false;
            btnsalesRegister.Click += new EventHandler(btnsalesRegister_Click);
            // 
            // btnDueList
            // 
            btnDueList.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnDueList.ForeColor = Color.Purple;
            btnDueList.Location = new Point(12, 747);
            btnDueList.Name = "btnDueList";
            btnDueList.Size = new Size(84, 21);
            btnDueList.TabIndex = 30;
            btnDueList.Text = "&Cust Due List";
            btnDueList.UseVisualStyleBackColor = true;
            btnDueList.Visible = false;
            // 
            // btnFilter
            // 
            btnFilter.FlatStyle = FlatStyle.Flat;
            btnFilter.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnFilter.ForeColor = Color.Purple;
            btnFilter.Location = new Point(956, 63);
            btnFilter.Name = "btnFilter";
            btnFilter.Size = new Size(44, 25);
            btnFilter.TabIndex = 33;
            btnFilter.Text = "&Filter";
            btnFilter.UseVisualStyleBackColor = true;
            btnFilter.Click += new EventHandler(btnFilter_Click);
            // 
            // pnlHeader
            // 
            pnlHeader.BorderStyle = BorderStyle.FixedSingle;
            pnlHeader.Controls.Add(lblHeader);
            pnlHeader.Controls.Add(label6);
            pnlHeader.Location = new Point(6, 12);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new Size(1010, 25);
            pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            lblHeader.BackColor = Color.Turquoise;
            lblHeader.BorderStyle = BorderStyle.Fixed3D;
            lblHeader.Font = new Font("Microsoft Sans Serif", 17F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lblHeader.ForeColor = SystemColors.ControlLightLight;
            lblHeader.Location = new Point(172, 3);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(729, 43);
            lblHeader.TabIndex = 2;
            lblHeader.Text = "GST INVOICE LIST";
            lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            lblHeader.Click += new EventHandler(lblHeader_Click);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label7.ForeColor = Color.Purple;
            label7.Location = new Point(211, 18);
            label7.Name = "label7";
            label7.Size = new Size(28, 13);
            label7.TabIndex = 31;
            label7.Text = "&A/c";
            // 
            // cmbsales
            // 
            cmbsales.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbsales.FormattingEnabled = true;
            cmbsales.Location = new Point(242, 12);
            cmbsales.Name = "cmbsales";
            cmbsales.Size = new Size(188, 23);
            cmbsales.TabIndex = 32;
            cmbsales.SelectedIndexChanged += new EventHandler(cmbSales_SelectedIndexChanged);
            // 
            // gbWork
            // 
            gbWork.Controls.Add(groupBox1);
            gbWork.Controls.Add(gbWork1);
            gbWork.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            gbWork.Location = new Point(6, 34);
            gbWork.Name = "gbWork";
            gbWork.Size = new Size(1010, 560);
            gbWork.TabIndex = 1;
            gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(amisysPeriodL1);
            groupBox1.Controls.Add(label17);
            groupBox1.Controls.Add(cmbGroup);
            groupBox1.Controls.Add(txtLotNo);
            groupBox1.Controls.Add(label16);
            groupBox1.Controls.Add(label15);
            groupBox1.Controls.Add(txtDeliveryAt);
            groupBox1.Controls.Add(label13);
            groupBox1.Controls.Add(txtChallanNo);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(label1121);
            groupBox1.Controls.Add(alstQuality);
            groupBox1.Controls.Add(alstagent);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(btnFilter);
            groupBox1.Controls.Add(alstFilter);
            groupBox1.Controls.Add(txtAmountFrom);
            groupBox1.Controls.Add(txtInvoiceNo);
            groupBox1.Controls.Add(label12);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(dtpDueDate);
            groupBox1.Controls.Add(txtAmountTo);
            groupBox1.Controls.Add(cmbPaidType);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(txtLrNo);
            groupBox1.Controls.Add(txtPaymentDays);
            groupBox1.Controls.Add(label14);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(txtTransport);
            groupBox1.Controls.Add(txtCity);
            groupBox1.Location = new Point(4, 9);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(1004, 89);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // amisysPeriodL1
            // 
            amisysPeriodL1.Font = new Font("Microsoft Sans Serif", 8F);
            amisysPeriodL1.FromDate = new DateTime(2000, 4, 1, 0, 0, 0, 0);
            amisysPeriodL1.Location = new Point(17, 8);
            amisysPeriodL1.Month = "1";
            amisysPeriodL1.Name = "amisysPeriodL1";
            amisysPeriodL1.Period = "MONTHWISE";
            amisysPeriodL1.Size = new Size(328, 26);
            amisysPeriodL1.TabIndex = 36;
            amisysPeriodL1.ToDate = new DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label17.ForeColor = Color.Black;
            label17.Location = new Point(347, 67);
            label17.Margin = new Padding(0);
            label17.Name = "label17";
            label17.Size = new Size(50, 17);
            label17.TabIndex = 34;
            label17.Text = "&Group:";
            // 
            // cmbGroup
            // 
            cmbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGroup.Font = new Font("Calibri", 10F, FontStyle.Bold);
            cmbGroup.FormattingEnabled = true;
            cmbGroup.Location = new Point(410, 64);
            cmbGroup.Name = "cmbGroup";
            cmbGroup.Size = new Size(166, 23);
            cmbGroup.TabIndex = 35;
            cmbGroup.SelectedIndexChanged += new EventHandler(cmbGroup_SelectedIndexChanged);
            // 
            // txtLotNo
            // 
            txtLotNo.Location = new Point(867, 64);
            txtLotNo.Name = "txtLotNo";
            txtLotNo.Size = new Size(86, 21);
            txtLotNo.TabIndex = 30;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label16.ForeColor = Color.Purple;
            label16.Location = new Point(817, 66);
            label16.Name = "label16";
            label16.Size = new Size(48, 17);
            label16.TabIndex = 29;
            label16.Text = "LotNo:";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label15.ForeColor = Color.Purple;
            label15.Location = new Point(178, 43);
            label15.Name = "label15";
            label15.Size = new Size(29, 17);
            label15.TabIndex = 12;
            label15.Text = "Bill:";
            // 
            // txtDeliveryAt
            // 
            txtDeliveryAt.Location = new Point(253, 64);
            txtDeliveryAt.Name = "txtDeliveryAt";
            txtDeliveryAt.Size = new Size(88, 21);
            txtDeliveryAt.TabIndex = 26;
            txtDeliveryAt.TextChanged += new EventHandler(txtDeliveryAt_TextChanged);
            txtDeliveryAt.KeyDown += new KeyEventHandler(txtDeliveryAt_KeyDown);
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label13.ForeColor = Color.Purple;
            label13.Location = new Point(174, 68);
            label13.Name = "label13";
            label13.Size = new Size(76, 17);
            label13.TabIndex = 25;
            label13.Text = "Delivery At:";
            // 
            // txtChallanNo
            // 
            txtChallanNo.Location = new Point(911, 14);
            txtChallanNo.Name = "txtChallanNo";
            txtChallanNo.Size = new Size(89, 21);
            txtChallanNo.TabIndex = 9;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label1.ForeColor = Color.IndianRed;
            label1.Location = new Point(841, 16);
            label1.Name = "label1";
            label1.Size = new Size(68, 17);
            label1.TabIndex = 8;
            label1.Text = "ChallanNo";
            // 
            // label1121
            // 
            label1121.AutoSize = true;
            label1121.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label1121.ForeColor = Color.Purple;
            label1121.Location = new Point(582, 67);
            label1121.Name = "label1121";
            label1121.Size = new Size(55, 17);
            label1121.TabIndex = 27;
            label1121.Text = "Quality:";
            // 
            // alstQuality
            // 
            alstQuality.Location = new Point(640, 64);
            alstQuality.Name = "alstQuality";
            alstQuality.SelGroup = "";
            alstQuality.SelGroupId = 0;
            alstQuality.SelId = 0;
            alstQuality.SelStrIds = "";
            alstQuality.SelStrNames = "";
            alstQuality.SelText = "";
            alstQuality.Size = new Size(174, 22);
            alstQuality.TabIndex = 28;
            alstQuality.SelIndexChanged += new ObbeNix.WeldanoItemListGrid.SelItemListHandler(alstQuality_SelIndexChanged);
            alstQuality.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(alstQuality_ShowList);
            // 
            // alstagent
            // 
            alstagent.Location = new Point(410, 39);
            alstagent.Name = "alstagent";
            alstagent.SelId = 0;
            alstagent.SelText = "";
            alstagent.Size = new Size(166, 22);
            alstagent.TabIndex = 15;
            alstagent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(alstagent_SelIndexChanged);
            alstagent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(alstagent_ShowList);
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label10.ForeColor = Color.Black;
            label10.Location = new Point(3, 14);
            label10.Name = "label10";
            label10.Size = new Size(15, 17);
            label10.TabIndex = 0;
            label10.Text = "&0";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label2.ForeColor = Color.IndianRed;
            label2.Location = new Point(347, 44);
            label2.Name = "label2";
            label2.Size = new Size(47, 17);
            label2.TabIndex = 14;
            label2.Text = "Agent:";
            // 
            // alstFilter
            // 
            alstFilter.Location = new Point(410, 15);
            alstFilter.Name = "alstFilter";
            alstFilter.SelId = 0;
            alstFilter.SelText = "";
            alstFilter.Size = new Size(166, 22);
            alstFilter.TabIndex = 3;
            alstFilter.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(alstFilter_SelIndexChanged);
            alstFilter.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(alstFilter_ShowList);
            // 
            // txtAmountFrom
            // 
            txtAmountFrom.Location = new Point(631, 39);
            txtAmountFrom.Name = "txtAmountFrom";
            txtAmountFrom.Size = new Size(86, 21);
            txtAmountFrom.TabIndex = 17;
            txtAmountFrom.TextAlign = HorizontalAlignment.Right;
            txtAmountFrom.KeyPress += new KeyPressEventHandler(txtAmountFrom_KeyPress);
            // 
            // txtInvoiceNo
            // 
            txtInvoiceNo.Location = new Point(631, 15);
            txtInvoiceNo.Name = "txtInvoiceNo";
            txtInvoiceNo.Size = new Size(86, 21);
            txtInvoiceNo.TabIndex = 5;
            txtInvoiceNo.Leave += new EventHandler(txtInvoiceNo_Leave);
            txtInvoiceNo.KeyPress += new KeyPressEventHandler(txtInvoiceNo_KeyPress);
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label12.ForeColor = Color.Black;
            label12.Location = new Point(347, 18);
            label12.Name = "label12";
            label12.Size = new Size(65, 17);
            label12.TabIndex = 2;
            label12.Text = "Customer";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label8.ForeColor = Color.IndianRed;
            label8.Location = new Point(582, 43);
            label8.Name = "label8";
            label8.Size = new Size(42, 17);
            label8.TabIndex = 16;
            label8.Text = "From:";
            // 
            // txtAmountTo
            // 
            txtAmountTo.Location = new Point(753, 39);
            txtAmountTo.Name = "txtAmountTo";
            txtAmountTo.Size = new Size(85, 21);
            txtAmountTo.TabIndex = 19;
            txtAmountTo.TextAlign = HorizontalAlignment.Right;
            txtAmountTo.KeyPress += new KeyPressEventHandler(txtAmountTo_KeyPress);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label9.ForeColor = Color.IndianRed;
            label9.Location = new Point(721, 43);
            label9.Name = "label9";
            label9.Size = new Size(26, 17);
            label9.TabIndex = 18;
            label9.Text = "To:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label4.ForeColor = Color.IndianRed;
            label4.Location = new Point(721, 18);
            label4.Name = "label4";
            label4.Size = new Size(29, 17);
            label4.TabIndex = 6;
            label4.Text = "&3LR";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label3.ForeColor = Color.IndianRed;
            label3.Location = new Point(582, 18);
            label3.Name = "label3";
            label3.Size = new Size(48, 17);
            label3.TabIndex = 4;
            label3.Text = "InvNo:";
            // 
            // txtLrNo
            // 
            txtLrNo.Location = new Point(753, 15);
            txtLrNo.Name = "txtLrNo";
            txtLrNo.Size = new Size(85, 21);
            txtLrNo.TabIndex = 7;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label14.ForeColor = Color.Black;
            label14.Location = new Point(3, 68);
            label14.Name = "label14";
            label14.Size = new Size(34, 17);
            label14.TabIndex = 23;
            label14.Text = "City:";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label11.ForeColor = Color.Purple;
            label11.Location = new Point(3, 43);
            label11.Name = "label11";
            label11.Size = new Size(66, 17);
            label11.TabIndex = 10;
            label11.Text = "Transport";
            // 
            // txtTransport
            // 
            txtTransport.Location = new Point(71, 40);
            txtTransport.Name = "txtTransport";
            txtTransport.Size = new Size(101, 21);
            txtTransport.TabIndex = 11;
            txtTransport.TextChanged += new EventHandler(txtTransport_TextChanged);
            txtTransport.KeyDown += new KeyEventHandler(txtTransport_KeyDown);
            // 
            // txtCity
            // 
            txtCity.Location = new Point(71, 64);
            txtCity.Name = "txtCity";
            txtCity.Size = new Size(101, 21);
            txtCity.TabIndex = 24;
            txtCity.TextChanged += new EventHandler(txtCity_TextChanged);
            txtCity.KeyDown += new KeyEventHandler(txtCity_KeyDown);
            // 
            // gbWork1
            // 
            gbWork1.Controls.Add(label52);
            gbWork1.Controls.Add(cmbRegisterd);
            gbWork1.Controls.Add(cmbLocalOutStation);
            gbWork1.Controls.Add(chkshowLastyer);
            gbWork1.Controls.Add(dataGridView1);
            gbWork1.Controls.Add(chkSelectAll);
            gbWork1.Controls.Add(txtSerch);
            gbWork1.Controls.Add(CmbUser);
            gbWork1.Controls.Add(cmbCashCredit);
            gbWork1.Controls.Add(label7);
            gbWork1.Controls.Add(cmbsales);
            gbWork1.Font = new Font("Calibri", 10F, FontStyle.Bold);
            gbWork1.Location = new Point(4, 92);
            gbWork1.Name = "gbWork1";
            gbWork1.Size = new Size(1002, 452);
            gbWork1.TabIndex = 1;
            gbWork1.TabStop = false;
            // 
            // label52
            // 
            label52.AutoSize = true;
            label52.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label52.ForeColor = Color.Purple;
            label52.Location = new Point(542, 15);
            label52.Name = "label52";
            label52.Size = new Size(87, 17);
            label52.TabIndex = 180;
            label52.Text = "Invoice Type:";
            // 
            // cmbRegisterd
            // 
            cmbRegisterd.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRegisterd.Font = new Font("Calibri", 10F, FontStyle.Bold);
            cmbRegisterd.FormattingEnabled = true;
            cmbRegisterd.Location = new Point(631, 12);
            cmbRegisterd.Name = "cmbRegisterd";
            cmbRegisterd.Size = new Size(111, 23);
            cmbRegisterd.TabIndex = 179;
            cmbRegisterd.SelectedIndexChanged += new EventHandler(cmbRegisterd_SelectedIndexChanged);
            // 
            // cmbLocalOutStation
            // 
            cmbLocalOutStation.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLocalOutStation.FormattingEnabled = true;
            cmbLocalOutStation.Location = new Point(435, 12);
            cmbLocalOutStation.Name = "cmbLocalOutStation";
            cmbLocalOutStation.Size = new Size(106, 23);
            cmbLocalOutStation.TabIndex = 178;
            cmbLocalOutStation.SelectedIndexChanged += new EventHandler(cmbLocalOutStation_SelectedIndexChanged);
            // 
            // chkshowLastyer
            // 
            chkshowLastyer.AutoSize = true;
            chkshowLastyer.Font = new Font("Microsoft Sans Serif", 9F);
            chkshowLastyer.Location = new Point(88, 11);
            chkshowLastyer.Name = "chkshowLastyer";
            chkshowLastyer.Size = new Size(117, 19);
            chkshowLastyer.TabIndex = 33;
            chkshowLastyer.Text = "LastYear Record";
            chkshowLastyer.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 192, 192);
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { Check });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(255, 128, 128);
            dataGridViewCellStyle2.Font = new Font("Calibri", 10F, FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.Location = new Point(3, 38);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(255, 128, 128);
            dataGridViewCellStyle3.Font = new Font("Calibri", 10F, FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridView1.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(255, 192, 192);
            dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridView1.Size = new Size(975, 409);
            dataGridView1.TabIndex = 7;
            dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGridView1_ColumnHeaderMouseClick);
            dataGridView1.DoubleClick += new EventHandler(dataGridView1_DoubleClick);
            dataGridView1.CellEnter += new DataGridViewCellEventHandler(dataGridView1_CellEnter);
            dataGridView1.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
            // 
            // Check
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = false;
            Check.DefaultCellStyle = dataGridViewCellStyle4;
            Check.HeaderText = "";
            Check.Name = "Check";
            Check.ReadOnly = true;
            Check.Width = 20;
            // 
            // chkSelectAll
            // 
            chkSelectAll.AutoSize = true;
            chkSelectAll.Font = new Font("Microsoft Sans Serif", 9F);
            chkSelectAll.Location = new Point(6, 11);
            chkSelectAll.Name = "chkSelectAll";
            chkSelectAll.Size = new Size(76, 19);
            chkSelectAll.TabIndex = 0;
            chkSelectAll.Text = "Select &All";
            chkSelectAll.UseVisualStyleBackColor = true;
            chkSelectAll.Click += new EventHandler(chkSelectAll_Click);
            chkSelectAll.CheckedChanged += new EventHandler(chkSelectAll_CheckedChanged);
            // 
            // txtSerch
            // 
            txtSerch.Location = new Point(748, 11);
            txtSerch.Name = "txtSerch";
            txtSerch.Size = new Size(250, 24);
            txtSerch.TabIndex = 6;
            txtSerch.TextChanged += new EventHandler(txtSerch_TextChanged);
            txtSerch.Leave += new EventHandler(txtSerch_Leave);
            // 
            // CmbUser
            // 
            CmbUser.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbUser.FormattingEnabled = true;
            CmbUser.Location = new Point(657, 193);
            CmbUser.Name = "CmbUser";
            CmbUser.Size = new Size(115, 23);
            CmbUser.TabIndex = 30;
            CmbUser.Visible = false;
            CmbUser.SelectedIndexChanged += new EventHandler(CmbUser_SelectedIndexChanged_1);
            // 
            // cmbCashCredit
            // 
            cmbCashCredit.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCashCredit.FormattingEnabled = true;
            cmbCashCredit.Location = new Point(562, 175);
            cmbCashCredit.Name = "cmbCashCredit";
            cmbCashCredit.Size = new Size(132, 23);
            cmbCashCredit.TabIndex = 29;
            cmbCashCredit.SelectedIndexChanged += new EventHandler(cmbCashCredit_SelectedIndexChanged);
            // 
            // gbMain
            // 
            gbMain.Controls.Add(pnlFooter);
            gbMain.Controls.Add(pnlHeader);
            gbMain.Controls.Add(gbWork);
            gbMain.Font = new Font("Calibri", 10F, FontStyle.Bold);
            gbMain.Location = new Point(0, 0);
            gbMain.Name = "gbMain";
            gbMain.Size = new Size(1036, 669);
            gbMain.TabIndex = 0;
            gbMain.TabStop = false;
            // 
            // frmGInvoiceRSHList
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new Size(1019, 672);
            Controls.Add(btnTransport);
            Controls.Add(btnsalesRegister);
            Controls.Add(cmbsendSMS);
            Controls.Add(btnInvoiceNew);
            Controls.Add(gbMain);
            Controls.Add(btnInvoiceList1);
            Controls.Add(btnInvoiceList);
            Controls.Add(btnDueList);
            Controls.Add(btnChalln);
            Controls.Add(btnPackingSlip);
            Controls.Add(btnAgenDuelist);
            Font = new Font("Calibri", 10F, FontStyle.Bold);
            KeyPreview = true;
            Name = "frmGInvoiceRSHList";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "InvoiceList";
            WindowState = FormWindowState.Maximized;
            Load += new EventHandler(frmGInvoiceRSHList_Load);
            Activated += new EventHandler(frmGInvoiceRSHList_Activated);
            FormClosed += new FormClosedEventHandler(frmGInvoiceRSHList_FormClosed);
            KeyPress += new KeyPressEventHandler(frmGInvoiceRSHList_KeyPress);
            pnlFooter.ResumeLayout(false);
            pnlFooter.PerformLayout();
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            gbWork.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            gbWork1.ResumeLayout(false);
            gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            gbMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
