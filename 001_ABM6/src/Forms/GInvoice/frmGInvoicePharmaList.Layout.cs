/*
 * Builds the invoice list window: filter inputs, a checkbox grid, footer action buttons and their
 * event hookups.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList : Form
    {
        /// <summary>
        /// Layout and grid initialization stay suspended while controls are placed, so the form
        /// does not lay itself out again after each change.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            cmbFilter = new ComboBox();
            pnlFooter = new Panel();
            btnEmail = new Button();
            cmbOrderBy = new ComboBox();
            btnManualClear = new Button();
            ChkWithAddress = new CheckBox();
            btnPrintNew = new Button();
            btnDelete = new Button();
            btnGenerateComm = new Button();
            btnEdit = new Button();
            txtAgnetCommPer = new TextBox();
            btnCancel = new Button();
            chkPrintPreview = new CheckBox();
            btnUpdateLRNo = new Button();
            BtnUpAComm = new Button();
            chkwithRate = new CheckBox();
            btnRCVD = new Button();
            cmbPrintList = new ComboBox();
            btnSMSSeviceNew = new Button();
            cmbyesno = new ComboBox();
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
            cmbsales = new ComboBox();
            gbWork = new GroupBox();
            groupBox1 = new GroupBox();
            label13 = new Label();
            cmbCommission = new ComboBox();
            amPeriod = new AmisysPeriodL.AmisysPeriodL();
            amisysPeriod1 = new AmisysPeriodL.AmisysPeriodL();
            checkBox1 = new CheckBox();
            txtBaleNo = new TextBox();
            label17 = new Label();
            alstagent = new ObbeNix.ObbeNixGrid();
            label10 = new Label();
            label2 = new Label();
            alstFilter = new ObbeNix.ObbeNixGrid();
            CmbUser = new ComboBox();
            txtAmountFrom = new TextBox();
            txtInvoiceNo = new TextBox();
            label12 = new Label();
            label8 = new Label();
            txtAmountTo = new TextBox();
            label9 = new Label();
            label4 = new Label();
            cmbCashCredit = new ComboBox();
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
            label15 = new Label();
            chkWithPymtDays = new CheckBox();
            chkShowreference = new CheckBox();
            chkshowLastyer = new CheckBox();
            dataGridView1 = new DataGridView();
            Check = new DataGridViewCheckBoxColumn();
            chkSelectAll = new CheckBox();
            txtSerch = new TextBox();
            rdwogeneomm = new RadioButton();
            rdgeneomm = new RadioButton();
            rdall = new RadioButton();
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
            // cmbFilter
            // 
            cmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFilter.FormattingEnabled = true;
            cmbFilter.Location = new System.Drawing.Point(362, 14);
            cmbFilter.Name = "cmbFilter";
            cmbFilter.Size = new System.Drawing.Size(69, 23);
            cmbFilter.TabIndex = 3;
            cmbFilter.SelectedIndexChanged += new System.EventHandler(cmbFilter_SelectedIndexChanged);
            // 
            // pnlFooter
            // 
            pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            pnlFooter.Controls.Add(btnEmail);
            pnlFooter.Controls.Add(cmbOrderBy);
            pnlFooter.Controls.Add(btnManualClear);
            pnlFooter.Controls.Add(ChkWithAddress);
            pnlFooter.Controls.Add(btnPrintNew);
            pnlFooter.Controls.Add(btnDelete);
            pnlFooter.Controls.Add(btnGenerateComm);
            pnlFooter.Controls.Add(btnEdit);
            pnlFooter.Controls.Add(txtAgnetCommPer);
            pnlFooter.Controls.Add(btnCancel);
            pnlFooter.Controls.Add(chkPrintPreview);
            pnlFooter.Controls.Add(btnUpdateLRNo);
            pnlFooter.Controls.Add(BtnUpAComm);
            pnlFooter.Controls.Add(chkwithRate);
            pnlFooter.Controls.Add(btnRCVD);
            pnlFooter.Controls.Add(cmbPrintList);
            pnlFooter.Controls.Add(btnSMSSeviceNew);
            pnlFooter.Location = new System.Drawing.Point(6, 624);
            pnlFooter.Name = "pnlFooter";
            pnlFooter.Size = new System.Drawing.Size(1030, 43);
            pnlFooter.TabIndex = 2;
            // 
            // btnEmail
            // 
            btnEmail.FlatStyle = FlatStyle.Flat;
            btnEmail.Font = new System.Drawing.Font("Arial Narrow", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnEmail.ForeColor = System.Drawing.Color.Purple;
            btnEmail.Location = new System.Drawing.Point(451, 3);
            btnEmail.Name = "btnEmail";
            btnEmail.Size = new System.Drawing.Size(43, 25);
            btnEmail.TabIndex = 35;
            btnEmail.Text = "&Emial";
            btnEmail.UseVisualStyleBackColor = true;
            btnEmail.Click += new System.EventHandler(btnEmail_Click);
            // 
            // cmbOrderBy
            // 
            cmbOrderBy.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOrderBy.FormattingEnabled = true;
            cmbOrderBy.Location = new System.Drawing.Point(160, 2);
            cmbOrderBy.Name = "cmbOrderBy";
            cmbOrderBy.Size = new System.Drawing.Size(66, 23);
            cmbOrderBy.TabIndex = 170;
            // 
            // btnManualClear
            // 
            btnManualClear.FlatStyle = FlatStyle.Flat;
            btnManualClear.Font = new System.Drawing.Font("Arial", 8.25F, FontStyle.Bold);
            btnManualClear.ForeColor = System.Drawing.Color.Purple;
            btnManualClear.Location = new System.Drawing.Point(668, 2);
            btnManualClear.Name = "btnManualClear";
            btnManualClear.Size = new System.Drawing.Size(59, 24);
            btnManualClear.TabIndex = 168;
            btnManualClear.Text = "&M.Clear";
            btnManualClear.UseVisualStyleBackColor = true;
            btnManualClear.Click += new System.EventHandler(btnManualClear_Click);
            // 
            // ChkWithAddress
            // 
            ChkWithAddress.AutoSize = true;
            ChkWithAddress.Checked = true;
            ChkWithAddress.CheckState = CheckState.Checked;
            ChkWithAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ChkWithAddress.Location = new System.Drawing.Point(3, 0);
            ChkWithAddress.Name = "ChkWithAddress";
            ChkWithAddress.Size = new System.Drawing.Size(109, 19);
            ChkWithAddress.TabIndex = 167;
            ChkWithAddress.Text = "With Address";
            ChkWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            btnPrintNew.FlatStyle = FlatStyle.Flat;
            btnPrintNew.Font = new System.Drawing.Font("Arial", 8.25F, FontStyle.Bold);
            btnPrintNew.ForeColor = System.Drawing.Color.Purple;
            btnPrintNew.Location = new System.Drawing.Point(401, 3);
            btnPrintNew.Name = "btnPrintNew";
            btnPrintNew.Size = new System.Drawing.Size(44, 24);
            btnPrintNew.TabIndex = 164;
            btnPrintNew.Text = "&Print";
            btnPrintNew.UseVisualStyleBackColor = true;
            btnPrintNew.Click += new System.EventHandler(btnPrintNew_Click);
            // 
            // btnDelete
            // 
            btnDelete.FlatStyle = FlatStyle.Flat;
            btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, FontStyle.Bold);
            btnDelete.ForeColor = System.Drawing.Color.Purple;
            btnDelete.Location = new System.Drawing.Point(893, 2);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(52, 24);
            btnDelete.TabIndex = 14;
            btnDelete.Text = "&Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += new System.EventHandler(btnDelete_Click);
            // 
            // btnGenerateComm
            // 
            btnGenerateComm.FlatStyle = FlatStyle.Flat;
            btnGenerateComm.Font = new System.Drawing.Font("Arial", 8.25F, FontStyle.Bold);
            btnGenerateComm.ForeColor = System.Drawing.Color.Purple;
            btnGenerateComm.Location = new System.Drawing.Point(603, 2);
            btnGenerateComm.Name = "btnGenerateComm";
            btnGenerateComm.Size = new System.Drawing.Size(65, 24);
            btnGenerateComm.TabIndex = 161;
            btnGenerateComm.Text = "&A.Comm";
            btnGenerateComm.UseVisualStyleBackColor = true;
            btnGenerateComm.Click += new System.EventHandler(btnGenerateComm_Click);
            // 
            // btnEdit
            // 
            btnEdit.FlatStyle = FlatStyle.Flat;
            btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, FontStyle.Bold);
            btnEdit.ForeColor = System.Drawing.Color.Purple;
            btnEdit.Location = new System.Drawing.Point(856, 2);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(37, 24);
            btnEdit.TabIndex = 13;
            btnEdit.Text = "&Edit";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += new System.EventHandler(btnEdit_Click);
            // 
            // txtAgnetCommPer
            // 
            txtAgnetCommPer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtAgnetCommPer.Location = new System.Drawing.Point(495, 5);
            txtAgnetCommPer.Name = "txtAgnetCommPer";
            txtAgnetCommPer.Size = new System.Drawing.Size(42, 20);
            txtAgnetCommPer.TabIndex = 160;
            txtAgnetCommPer.KeyPress += new KeyPressEventHandler(txtAgnetCommPer_KeyPress);
            // 
            // btnCancel
            // 
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, FontStyle.Bold);
            btnCancel.ForeColor = System.Drawing.Color.Purple;
            btnCancel.Location = new System.Drawing.Point(945, 2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(59, 24);
            btnCancel.TabIndex = 15;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // chkPrintPreview
            // 
            chkPrintPreview.AutoSize = true;
            chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chkPrintPreview.Location = new System.Drawing.Point(3, 18);
            chkPrintPreview.Name = "chkPrintPreview";
            chkPrintPreview.Size = new System.Drawing.Size(71, 17);
            chkPrintPreview.TabIndex = 2;
            chkPrintPreview.Text = "Preview";
            chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnUpdateLRNo
            // 
            btnUpdateLRNo.FlatStyle = FlatStyle.Flat;
            btnUpdateLRNo.Font = new System.Drawing.Font("Arial", 8.25F, FontStyle.Bold);
            btnUpdateLRNo.ForeColor = System.Drawing.Color.Purple;
            btnUpdateLRNo.Location = new System.Drawing.Point(811, 2);
            btnUpdateLRNo.Name = "btnUpdateLRNo";
            btnUpdateLRNo.Size = new System.Drawing.Size(45, 24);
            btnUpdateLRNo.TabIndex = 12;
            btnUpdateLRNo.Text = "&LRNo";
            btnUpdateLRNo.UseVisualStyleBackColor = true;
            btnUpdateLRNo.Click += new System.EventHandler(btnUpdateLRNo_Click);
            // 
            // BtnUpAComm
            // 
            BtnUpAComm.FlatStyle = FlatStyle.Flat;
            BtnUpAComm.Font = new System.Drawing.Font("Arial", 8.25F, FontStyle.Bold);
            BtnUpAComm.ForeColor = System.Drawing.Color.Purple;
            BtnUpAComm.Location = new System.Drawing.Point(539, 2);
            BtnUpAComm.Name = "BtnUpAComm";
            BtnUpAComm.Size = new System.Drawing.Size(64, 24);
            BtnUpAComm.TabIndex = 159;
            BtnUpAComm.Text = "&U.Comm";
            BtnUpAComm.UseVisualStyleBackColor = true;
            BtnUpAComm.Click += new System.EventHandler(BtnUpAComm_Click);
            BtnUpAComm.MouseHover += new System.EventHandler(BtnUpAComm_MouseHover);
            // 
            // chkwithRate
            // 
            chkwithRate.AutoSize = true;
            chkwithRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chkwithRate.Location = new System.Drawing.Point(75, 18);
            chkwithRate.Name = "chkwithRate";
            chkwithRate.Size = new System.Drawing.Size(92, 19);
            chkwithRate.TabIndex = 3;
            chkwithRate.Text = "With & Rate";
            chkwithRate.UseVisualStyleBackColor = true;
            // 
            // btnRCVD
            // 
            btnRCVD.FlatStyle = FlatStyle.Flat;
            btnRCVD.Font = new System.Drawing.Font("Arial", 8.25F, FontStyle.Bold);
            btnRCVD.ForeColor = System.Drawing.Color.Purple;
            btnRCVD.Location = new System.Drawing.Point(727, 2);
            btnRCVD.Name = "btnRCVD";
            btnRCVD.Size = new System.Drawing.Size(43, 24);
            btnRCVD.TabIndex = 11;
            btnRCVD.Text = "&Rcvd";
            btnRCVD.UseVisualStyleBackColor = true;
            btnRCVD.Click += new System.EventHandler(btnRCVD_Click);
            // 
            // cmbPrintList
            // 
            cmbPrintList.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPrintList.FormattingEnabled = true;
            cmbPrintList.Location = new System.Drawing.Point(228, 2);
            cmbPrintList.Name = "cmbPrintList";
            cmbPrintList.Size = new System.Drawing.Size(167, 23);
            cmbPrintList.TabIndex = 4;
            cmbPrintList.SelectedIndexChanged += new System.EventHandler(cmbPrintList_SelectedIndexChanged);
            // 
            // btnSMSSeviceNew
            // 
            btnSMSSeviceNew.FlatStyle = FlatStyle.Flat;
            btnSMSSeviceNew.Font = new System.Drawing.Font("Arial", 8.25F, FontStyle.Bold);
            btnSMSSeviceNew.ForeColor = System.Drawing.Color.Purple;
            btnSMSSeviceNew.Location = new System.Drawing.Point(770, 2);
            btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            btnSMSSeviceNew.Size = new System.Drawing.Size(41, 24);
            btnSMSSeviceNew.TabIndex = 10;
            btnSMSSeviceNew.Text = "&SMS";
            btnSMSSeviceNew.UseVisualStyleBackColor = true;
            btnSMSSeviceNew.Click += new System.EventHandler(btnSMSSeviceNew_Click);
            // 
            // cmbyesno
            // 
            cmbyesno.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbyesno.FormattingEnabled = true;
            cmbyesno.Location = new System.Drawing.Point(518, 63);
            cmbyesno.Name = "cmbyesno";
            cmbyesno.Size = new System.Drawing.Size(65, 23);
            cmbyesno.TabIndex = 29;
            cmbyesno.SelectedIndexChanged += new System.EventHandler(cmbyesno_SelectedIndexChanged);
            // 
            // btnChalln
            // 
            btnChalln.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnChalln.ForeColor = System.Drawing.Color.Purple;
            btnChalln.Location = new System.Drawing.Point(12, 747);
            btnChalln.Name = "btnChalln";
            btnChalln.Size = new System.Drawing.Size(84, 21);
            btnChalln.TabIndex = 33;
            btnChalln.Text = "Delivery\r\nC&hallan\r\n";
            btnChalln.UseVisualStyleBackColor = true;
            btnChalln.Visible = false;
            btnChalln.Click += new System.EventHandler(btnChalln_Click);
            // 
            // btnInvoiceList1
            // 
            btnInvoiceList1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnInvoiceList1.ForeColor = System.Drawing.Color.Purple;
            btnInvoiceList1.Location = new System.Drawing.Point(12, 747);
            btnInvoiceList1.Name = "btnInvoiceList1";
            btnInvoiceList1.Size = new System.Drawing.Size(84, 21);
            btnInvoiceList1.TabIndex = 27;
            btnInvoiceList1.Text = "&InvoiceList";
            btnInvoiceList1.UseVisualStyleBackColor = true;
            btnInvoiceList1.Visible = false;
            btnInvoiceList1.Click += new System.EventHandler(btnInvoiceList1_Click);
            // 
            // dtpDueDate
            // 
            dtpDueDate.CustomFormat = "dd/MM/yy";
            dtpDueDate.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            dtpDueDate.Format = DateTimePickerFormat.Custom;
            dtpDueDate.Location = new System.Drawing.Point(874, 39);
            dtpDueDate.Name = "dtpDueDate";
            dtpDueDate.Size = new System.Drawing.Size(73, 24);
            dtpDueDate.TabIndex = 22;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label5.ForeColor = System.Drawing.Color.Purple;
            label5.Location = new System.Drawing.Point(796, 43);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(41, 17);
            label5.TabIndex = 20;
            label5.Text = "Days:";
            // 
            // txtPaymentDays
            // 
            txtPaymentDays.Location = new System.Drawing.Point(837, 39);
            txtPaymentDays.Name = "txtPaymentDays";
            txtPaymentDays.Size = new System.Drawing.Size(38, 21);
            txtPaymentDays.TabIndex = 21;
            txtPaymentDays.TextChanged += new System.EventHandler(txtPaymentDays_TextChanged);
            txtPaymentDays.KeyPress += new KeyPressEventHandler(txtPaymentDays_KeyPress);
            // 
            // cmbsendSMS
            // 
            cmbsendSMS.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbsendSMS.FormattingEnabled = true;
            cmbsendSMS.Location = new System.Drawing.Point(12, 747);
            cmbsendSMS.Name = "cmbsendSMS";
            cmbsendSMS.Size = new System.Drawing.Size(84, 23);
            cmbsendSMS.TabIndex = 10;
            cmbsendSMS.Visible = false;
            // 
            // cmbPaidType
            // 
            cmbPaidType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPaidType.FormattingEnabled = true;
            cmbPaidType.Location = new System.Drawing.Point(178, 65);
            cmbPaidType.Name = "cmbPaidType";
            cmbPaidType.Size = new System.Drawing.Size(166, 23);
            cmbPaidType.TabIndex = 26;
            cmbPaidType.SelectedIndexChanged += new System.EventHandler(cmbPaidType_SelectedIndexChanged);
            // 
            // btnTransport
            // 
            btnTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnTransport.ForeColor = System.Drawing.Color.Purple;
            btnTransport.Location = new System.Drawing.Point(12, 747);
            btnTransport.Name = "btnTransport";
            btnTransport.Size = new System.Drawing.Size(84, 21);
            btnTransport.TabIndex = 2;
            btnTransport.Text = "&Transport";
            btnTransport.UseVisualStyleBackColor = true;
            btnTransport.Visible = false;
            // 
            // btnInvoiceNew
            // 
            btnInvoiceNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnInvoiceNew.ForeColor = System.Drawing.Color.Purple;
            btnInvoiceNew.Location = new System.Drawing.Point(12, 747);
            btnInvoiceNew.Name = "btnInvoiceNew";
            btnInvoiceNew.Size = new System.Drawing.Size(84, 21);
            btnInvoiceNew.TabIndex = 34;
            btnInvoiceNew.Text = "&Invoice";
            btnInvoiceNew.UseVisualStyleBackColor = true;
            btnInvoiceNew.Visible = false;
            btnInvoiceNew.Click += new System.EventHandler(btnInvoiceNew_Click);
            // 
            // btnAgenDuelist
            // 
            btnAgenDuelist.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAgenDuelist.ForeColor = System.Drawing.Color.Purple;
            btnAgenDuelist.Location = new System.Drawing.Point(12, 747);
            btnAgenDuelist.Name = "btnAgenDuelist";
            btnAgenDuelist.Size = new System.Drawing.Size(84, 21);
            btnAgenDuelist.TabIndex = 31;
            btnAgenDuelist.Text = "&Agent Due List";
            btnAgenDuelist.UseVisualStyleBackColor = true;
            btnAgenDuelist.Visible = false;
            btnAgenDuelist.Click += new System.EventHandler(btnAgenDuelist_Click);
            // 
            // btnPackingSlip
            // 
            btnPackingSlip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnPackingSlip.ForeColor = System.Drawing.Color.Purple;
            btnPackingSlip.Location = new System.Drawing.Point(12, 747);
            btnPackingSlip.Name = "btnPackingSlip";
            btnPackingSlip.Size = new System.Drawing.Size(84, 21);
            btnPackingSlip.TabIndex = 1;
            btnPackingSlip.Text = "Packing\r\nSlip";
            btnPackingSlip.UseVisualStyleBackColor = true;
            btnPackingSlip.Visible = false;
            btnPackingSlip.Click += new System.EventHandler(btnPackingSlip_Click);
            // 
            // btnInvoiceList
            // 
            btnInvoiceList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnInvoiceList.ForeColor = System.Drawing.Color.Purple;
            btnInvoiceList.Location = new System.Drawing.Point(12, 747);
            btnInvoiceList.Name = "btnInvoiceList";
            btnInvoiceList.Size = new System.Drawing.Size(84, 21);
            btnInvoiceList.TabIndex = 3;
            btnInvoiceList.Text = "&InvoiceList";
            btnInvoiceList.UseVisualStyleBackColor = true;
            btnInvoiceList.Visible = false;
            // 
            // btnsalesRegister
            // 
            btnsalesRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnsalesRegister.ForeColor = System.Drawing.Color.Purple;
            btnsalesRegister.Location = new System.Drawing.Point(12, 747);
            btnsalesRegister.Name = "btnsalesRegister";
            btnsalesRegister.Size = new System.Drawing.Size(84, 21);
            btnsalesRegister.TabIndex = 29;
            btnsalesRegister.Text = "Sales Reg.";
            btnsalesRegister.UseVisualStyleBackColor = true;
            btnsalesRegister.Visible = false;
            btnsalesRegister.Click += new System.EventHandler(btnsalesRegister_Click);
            // 
            // btnDueList
            // 
            btnDueList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnDueList.ForeColor = System.Drawing.Color.Purple;
            btnDueList.Location = new System.Drawing.Point(12, 747);
            btnDueList.Name = "btnDueList";
            btnDueList.Size = new System.Drawing.Size(84, 21);
            btnDueList.TabIndex = 30;
            btnDueList.Text = "&Cust Due List";
            btnDueList.UseVisualStyleBackColor = true;
            btnDueList.Visible = false;
            btnDueList.Click += new System.EventHandler(btnDueList_Click);
            // 
            // btnFilter
            // 
            btnFilter.FlatStyle = FlatStyle.Flat;
            btnFilter.Font = new System.Drawing.Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnFilter.ForeColor = System.Drawing.Color.Purple;
            btnFilter.Location = new System.Drawing.Point(953, 13);
            btnFilter.Name = "btnFilter";
            btnFilter.Size = new System.Drawing.Size(46, 25);
            btnFilter.TabIndex = 32;
            btnFilter.Text = "&Filter";
            btnFilter.UseVisualStyleBackColor = true;
            btnFilter.Click += new System.EventHandler(btnFilter_Click);
            // 
            // pnlHeader
            // 
            pnlHeader.BorderStyle = BorderStyle.FixedSingle;
            pnlHeader.Controls.Add(lblHeader);
            pnlHeader.Location = new System.Drawing.Point(6, 12);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new System.Drawing.Size(1010, 25);
            pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            lblHeader.BackColor = System.Drawing.Color.Turquoise;
            lblHeader.BorderStyle = BorderStyle.Fixed3D;
            lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            lblHeader.Location = new System.Drawing.Point(172, 1);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(729, 19);
            lblHeader.TabIndex = 2;
            lblHeader.Text = "GST INVOICE LIST";
            lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblHeader.Click += new System.EventHandler(lblHeader_Click);
            // 
            // cmbsales
            // 
            cmbsales.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbsales.FormattingEnabled = true;
            cmbsales.Location = new System.Drawing.Point(272, 10);
            cmbsales.Name = "cmbsales";
            cmbsales.Size = new System.Drawing.Size(157, 23);
            cmbsales.TabIndex = 11;
            cmbsales.SelectedIndexChanged += new System.EventHandler(cmbSales_SelectedIndexChanged);
            // 
            // gbWork
            // 
            gbWork.Controls.Add(groupBox1);
            gbWork.Controls.Add(gbWork1);
            gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            gbWork.Location = new System.Drawing.Point(6, 44);
            gbWork.Name = "gbWork";
            gbWork.Size = new System.Drawing.Size(1010, 560);
            gbWork.TabIndex = 1;
            gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label13);
            groupBox1.Controls.Add(cmbCommission);
            groupBox1.Controls.Add(amPeriod);
            groupBox1.Controls.Add(amisysPeriod1);
            groupBox1.Controls.Add(checkBox1);
            groupBox1.Controls.Add(txtBaleNo);
            groupBox1.Controls.Add(label17);
            groupBox1.Controls.Add(alstagent);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(btnFilter);
            groupBox1.Controls.Add(alstFilter);
            groupBox1.Controls.Add(cmbFilter);
            groupBox1.Controls.Add(CmbUser);
            groupBox1.Controls.Add(cmbyesno);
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
            groupBox1.Controls.Add(cmbCashCredit);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(txtLrNo);
            groupBox1.Controls.Add(txtPaymentDays);
            groupBox1.Controls.Add(label14);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(txtTransport);
            groupBox1.Controls.Add(txtCity);
            groupBox1.Location = new System.Drawing.Point(4, 9);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(1004, 93);
            groupBox1.TabIndex = 179;
            groupBox1.TabStop = false;
            groupBox1.Enter += new System.EventHandler(groupBox1_Enter);
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label13.ForeColor = System.Drawing.Color.IndianRed;
            label13.Location = new System.Drawing.Point(347, 67);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(45, 17);
            label13.TabIndex = 27;
            label13.Text = "Comm";
            // 
            // cmbCommission
            // 
            cmbCommission.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCommission.FormattingEnabled = true;
            cmbCommission.Location = new System.Drawing.Point(402, 64);
            cmbCommission.Name = "cmbCommission";
            cmbCommission.Size = new System.Drawing.Size(114, 23);
            cmbCommission.TabIndex = 28;
            cmbCommission.SelectedIndexChanged += new System.EventHandler(cmbCommission_SelectedIndexChanged);
            // 
            // amPeriod
            // 
            amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            amPeriod.Location = new System.Drawing.Point(16, 9);
            amPeriod.Month = "0";
            amPeriod.Name = "amPeriod";
            amPeriod.Period = "MONTHWISE";
            amPeriod.Size = new System.Drawing.Size(328, 26);
            amPeriod.TabIndex = 1;
            amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // amisysPeriod1
            // 
            amisysPeriod1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            amisysPeriod1.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            amisysPeriod1.Location = new System.Drawing.Point(669, 62);
            amisysPeriod1.Month = "0";
            amisysPeriod1.Name = "amisysPeriod1";
            amisysPeriod1.Period = "MONTHWISE";
            amisysPeriod1.Size = new System.Drawing.Size(328, 26);
            amisysPeriod1.TabIndex = 31;
            amisysPeriod1.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            checkBox1.Location = new System.Drawing.Point(586, 66);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(87, 21);
            checkBox1.TabIndex = 30;
            checkBox1.Text = "Rcvd Date";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += new System.EventHandler(checkBox1_CheckedChanged);
            // 
            // txtBaleNo
            // 
            txtBaleNo.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            txtBaleNo.Location = new System.Drawing.Point(71, 64);
            txtBaleNo.Name = "txtBaleNo";
            txtBaleNo.Size = new System.Drawing.Size(101, 24);
            txtBaleNo.TabIndex = 25;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label17.ForeColor = System.Drawing.Color.IndianRed;
            label17.Location = new System.Drawing.Point(5, 66);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(60, 17);
            label17.TabIndex = 24;
            label17.Text = "Bale No :";
            // 
            // alstagent
            // 
            alstagent.Location = new System.Drawing.Point(402, 39);
            alstagent.Name = "alstagent";
            alstagent.SelId = 0;
            alstagent.SelText = "";
            alstagent.Size = new System.Drawing.Size(180, 22);
            alstagent.TabIndex = 16;
            alstagent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(alstagent_SelIndexChanged);
            alstagent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(alstagent_ShowList);
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label10.ForeColor = System.Drawing.Color.Black;
            label10.Location = new System.Drawing.Point(5, 13);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(15, 17);
            label10.TabIndex = 0;
            label10.Text = "&0";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label2.ForeColor = System.Drawing.Color.IndianRed;
            label2.Location = new System.Drawing.Point(347, 43);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(57, 17);
            label2.TabIndex = 15;
            label2.Text = "&8 Agent:";
            // 
            // alstFilter
            // 
            alstFilter.Location = new System.Drawing.Point(431, 15);
            alstFilter.Name = "alstFilter";
            alstFilter.SelId = 0;
            alstFilter.SelText = "";
            alstFilter.Size = new System.Drawing.Size(151, 22);
            alstFilter.TabIndex = 4;
            alstFilter.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(alstFilter_SelIndexChanged);
            alstFilter.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(alstFilter_ShowList);
            // 
            // CmbUser
            // 
            CmbUser.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbUser.FormattingEnabled = true;
            CmbUser.Location = new System.Drawing.Point(948, 39);
            CmbUser.Name = "CmbUser";
            CmbUser.Size = new System.Drawing.Size(53, 23);
            CmbUser.TabIndex = 23;
            CmbUser.Visible = false;
            CmbUser.SelectedIndexChanged += new System.EventHandler(CmbUser_SelectedIndexChanged_1);
            // 
            // txtAmountFrom
            // 
            txtAmountFrom.Location = new System.Drawing.Point(656, 39);
            txtAmountFrom.Name = "txtAmountFrom";
            txtAmountFrom.Size = new System.Drawing.Size(55, 21);
            txtAmountFrom.TabIndex = 18;
            txtAmountFrom.TextAlign = HorizontalAlignment.Right;
            txtAmountFrom.KeyPress += new KeyPressEventHandler(txtAmountFrom_KeyPress);
            // 
            // txtInvoiceNo
            // 
            txtInvoiceNo.Location = new System.Drawing.Point(656, 15);
            txtInvoiceNo.Name = "txtInvoiceNo";
            txtInvoiceNo.Size = new System.Drawing.Size(55, 21);
            txtInvoiceNo.TabIndex = 6;
            txtInvoiceNo.TextChanged += new System.EventHandler(txtInvoiceNo_TextChanged);
            txtInvoiceNo.Leave += new System.EventHandler(txtInvoiceNo_Leave);
            txtInvoiceNo.KeyPress += new KeyPressEventHandler(txtInvoiceNo_KeyPress);
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label12.ForeColor = System.Drawing.Color.Black;
            label12.Location = new System.Drawing.Point(346, 19);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(15, 17);
            label12.TabIndex = 2;
            label12.Text = "&1";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label8.ForeColor = System.Drawing.Color.IndianRed;
            label8.Location = new System.Drawing.Point(582, 43);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(79, 17);
            label8.TabIndex = 17;
            label8.Text = "&9 Amt From:";
            // 
            // txtAmountTo
            // 
            txtAmountTo.Location = new System.Drawing.Point(741, 39);
            txtAmountTo.Name = "txtAmountTo";
            txtAmountTo.Size = new System.Drawing.Size(55, 21);
            txtAmountTo.TabIndex = 19;
            txtAmountTo.TextAlign = HorizontalAlignment.Right;
            txtAmountTo.KeyPress += new KeyPressEventHandler(txtAmountTo_KeyPress);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label9.ForeColor = System.Drawing.Color.IndianRed;
            label9.Location = new System.Drawing.Point(712, 43);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(26, 17);
            label9.TabIndex = 18;
            label9.Text = "To:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label4.ForeColor = System.Drawing.Color.IndianRed;
            label4.Location = new System.Drawing.Point(712, 19);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(33, 17);
            label4.TabIndex = 7;
            label4.Text = "&3LR:";
            // 
            // cmbCashCredit
            // 
            cmbCashCredit.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCashCredit.FormattingEnabled = true;
            cmbCashCredit.Location = new System.Drawing.Point(177, 40);
            cmbCashCredit.Name = "cmbCashCredit";
            cmbCashCredit.Size = new System.Drawing.Size(167, 23);
            cmbCashCredit.TabIndex = 13;
            cmbCashCredit.SelectedIndexChanged += new System.EventHandler(cmbCashCredit_SelectedIndexChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label3.ForeColor = System.Drawing.Color.IndianRed;
            label3.Location = new System.Drawing.Point(582, 19);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(61, 17);
            label3.TabIndex = 5;
            label3.Text = "&2 Inv No:";
            // 
            // txtLrNo
            // 
            txtLrNo.Location = new System.Drawing.Point(741, 15);
            txtLrNo.Name = "txtLrNo";
            txtLrNo.Size = new System.Drawing.Size(55, 21);
            txtLrNo.TabIndex = 8;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label14.ForeColor = System.Drawing.Color.Black;
            label14.Location = new System.Drawing.Point(796, 19);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(44, 17);
            label14.TabIndex = 9;
            label14.Text = "&4 City:";
            label14.Click += new System.EventHandler(label14_Click);
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label11.ForeColor = System.Drawing.Color.Purple;
            label11.Location = new System.Drawing.Point(5, 43);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(48, 17);
            label11.TabIndex = 11;
            label11.Text = "&5Tran :";
            label11.Click += new System.EventHandler(label11_Click);
            // 
            // txtTransport
            // 
            txtTransport.Location = new System.Drawing.Point(71, 40);
            txtTransport.Name = "txtTransport";
            txtTransport.Size = new System.Drawing.Size(101, 21);
            txtTransport.TabIndex = 12;
            txtTransport.TextChanged += new System.EventHandler(txtTransport_TextChanged);
            txtTransport.KeyDown += new KeyEventHandler(txtTransport_KeyDown);
            // 
            // txtCity
            // 
            txtCity.Location = new System.Drawing.Point(837, 15);
            txtCity.Name = "txtCity";
            txtCity.Size = new System.Drawing.Size(110, 21);
            txtCity.TabIndex = 10;
            txtCity.TextChanged += new System.EventHandler(txtCity_TextChanged);
            txtCity.KeyDown += new KeyEventHandler(txtCity_KeyDown);
            // 
            // gbWork1
            // 
            gbWork1.Controls.Add(label52);
            gbWork1.Controls.Add(cmbRegisterd);
            gbWork1.Controls.Add(cmbLocalOutStation);
            gbWork1.Controls.Add(label15);
            gbWork1.Controls.Add(chkWithPymtDays);
            gbWork1.Controls.Add(chkShowreference);
            gbWork1.Controls.Add(chkshowLastyer);
            gbWork1.Controls.Add(dataGridView1);
            gbWork1.Controls.Add(chkSelectAll);
            gbWork1.Controls.Add(txtSerch);
            gbWork1.Controls.Add(cmbsales);
            gbWork1.Controls.Add(rdwogeneomm);
            gbWork1.Controls.Add(rdgeneomm);
            gbWork1.Controls.Add(rdall);
            gbWork1.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            gbWork1.Location = new System.Drawing.Point(4, 100);
            gbWork1.Name = "gbWork1";
            gbWork1.Size = new System.Drawing.Size(1002, 453);
            gbWork1.TabIndex = 0;
            gbWork1.TabStop = false;
            // 
            // label52
            // 
            label52.AutoSize = true;
            label52.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label52.ForeColor = System.Drawing.Color.Purple;
            label52.Location = new System.Drawing.Point(542, 13);
            label52.Name = "label52";
            label52.Size = new System.Drawing.Size(87, 17);
            label52.TabIndex = 180;
            label52.Text = "Invoice Type:";
            // 
            // cmbRegisterd
            // 
            cmbRegisterd.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRegisterd.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            cmbRegisterd.FormattingEnabled = true;
            cmbRegisterd.Location = new System.Drawing.Point(631, 10);
            cmbRegisterd.Name = "cmbRegisterd";
            cmbRegisterd.Size = new System.Drawing.Size(111, 23);
            cmbRegisterd.TabIndex = 179;
            cmbRegisterd.SelectedIndexChanged += new System.EventHandler(cmbRegisterd_SelectedIndexChanged);
            // 
            // cmbLocalOutStation
            // 
            cmbLocalOutStation.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLocalOutStation.FormattingEnabled = true;
            cmbLocalOutStation.Location = new System.Drawing.Point(435, 10);
            cmbLocalOutStation.Name = "cmbLocalOutStation";
            cmbLocalOutStation.Size = new System.Drawing.Size(106, 23);
            cmbLocalOutStation.TabIndex = 178;
            cmbLocalOutStation.SelectedIndexChanged += new System.EventHandler(cmbLocalOutStation_SelectedIndexChanged);
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            label15.ForeColor = System.Drawing.Color.IndianRed;
            label15.Location = new System.Drawing.Point(217, 13);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(48, 17);
            label15.TabIndex = 33;
            label15.Text = "Sales : ";
            // 
            // chkWithPymtDays
            // 
            chkWithPymtDays.AutoSize = true;
            chkWithPymtDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkWithPymtDays.Location = new System.Drawing.Point(210, 88);
            chkWithPymtDays.Name = "chkWithPymtDays";
            chkWithPymtDays.Size = new System.Drawing.Size(107, 19);
            chkWithPymtDays.TabIndex = 168;
            chkWithPymtDays.Text = "With PymtDays";
            chkWithPymtDays.UseVisualStyleBackColor = true;
            chkWithPymtDays.Visible = false;
            chkWithPymtDays.Click += new System.EventHandler(chkWithPymtDays_Click);
            // 
            // chkShowreference
            // 
            chkShowreference.AutoSize = true;
            chkShowreference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            chkShowreference.Location = new System.Drawing.Point(319, 89);
            chkShowreference.Name = "chkShowreference";
            chkShowreference.Size = new System.Drawing.Size(73, 19);
            chkShowreference.TabIndex = 2;
            chkShowreference.Text = "Op refer.";
            chkShowreference.UseVisualStyleBackColor = true;
            chkShowreference.Visible = false;
            chkShowreference.CheckedChanged += new System.EventHandler(chkShowreference_CheckedChanged);
            // 
            // chkshowLastyer
            // 
            chkshowLastyer.AutoSize = true;
            chkshowLastyer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            chkshowLastyer.Location = new System.Drawing.Point(88, 13);
            chkshowLastyer.Name = "chkshowLastyer";
            chkshowLastyer.Size = new System.Drawing.Size(117, 19);
            chkshowLastyer.TabIndex = 1;
            chkshowLastyer.Text = "LastYear Record";
            chkshowLastyer.UseVisualStyleBackColor = true;
            chkshowLastyer.CheckedChanged += new System.EventHandler(chkshowLastyer_CheckedChanged);
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
            dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { Check });
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle11;
            dataGridView1.Location = new System.Drawing.Point(3, 36);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = DataGridViewTriState.True;
            dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridView1.Size = new System.Drawing.Size(975, 414);
            dataGridView1.TabIndex = 7;
            dataGridView1.CellMouseLeave += new DataGridViewCellEventHandler(dataGridView1_CellMouseLeave);
            dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGridView1_ColumnHeaderMouseClick);
            dataGridView1.DoubleClick += new System.EventHandler(dataGridView1_DoubleClick);
            dataGridView1.CellClick += new DataGridViewCellEventHandler(dataGridView1_CellClick);
            dataGridView1.KeyDown += new KeyEventHandler(dataGridView1_KeyDown);
            dataGridView1.CellEnter += new DataGridViewCellEventHandler(dataGridView1_CellEnter);
            dataGridView1.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
            // 
            // Check
            // 
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.NullValue = false;
            Check.DefaultCellStyle = dataGridViewCellStyle13;
            Check.HeaderText = "";
            Check.Name = "Check";
            Check.ReadOnly = true;
            Check.Width = 20;
            // 
            // chkSelectAll
            // 
            chkSelectAll.AutoSize = true;
            chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            chkSelectAll.Location = new System.Drawing.Point(6, 11);
            chkSelectAll.Name = "chkSelectAll";
            chkSelectAll.Size = new System.Drawing.Size(76, 19);
            chkSelectAll.TabIndex = 0;
            chkSelectAll.Text = "Select &All";
            chkSelectAll.UseVisualStyleBackColor = true;
            chkSelectAll.Click += new System.EventHandler(chkSelectAll_Click);
            chkSelectAll.CheckedChanged += new System.EventHandler(chkSelectAll_CheckedChanged);
            // 
            // txtSerch
            // 
            txtSerch.Location = new System.Drawing.Point(748, 11);
            txtSerch.Name = "txtSerch";
            txtSerch.Size = new System.Drawing.Size(250, 24);
            txtSerch.TabIndex = 6;
            txtSerch.TextChanged += new System.EventHandler(txtSerch_TextChanged);
            txtSerch.Leave += new System.EventHandler(txtSerch_Leave);
            // 
            // rdwogeneomm
            // 
            rdwogeneomm.AutoSize = true;
            rdwogeneomm.BackColor = System.Drawing.Color.Transparent;
            rdwogeneomm.Location = new System.Drawing.Point(543, 11);
            rdwogeneomm.Name = "rdwogeneomm";
            rdwogeneomm.Size = new System.Drawing.Size(141, 21);
            rdwogeneomm.TabIndex = 5;
            rdwogeneomm.TabStop = true;
            rdwogeneomm.Text = "WithOut GenComm";
            rdwogeneomm.UseVisualStyleBackColor = false;
            rdwogeneomm.Visible = false;
            rdwogeneomm.CheckedChanged += new System.EventHandler(rdwogeneomm_CheckedChanged);
            // 
            // rdgeneomm
            // 
            rdgeneomm.AutoSize = true;
            rdgeneomm.BackColor = System.Drawing.Color.Transparent;
            rdgeneomm.Location = new System.Drawing.Point(236, 8);
            rdgeneomm.Name = "rdgeneomm";
            rdgeneomm.Size = new System.Drawing.Size(119, 21);
            rdgeneomm.TabIndex = 4;
            rdgeneomm.TabStop = true;
            rdgeneomm.Text = "With GenComm";
            rdgeneomm.UseVisualStyleBackColor = false;
            rdgeneomm.Visible = false;
            // 
            // rdall
            // 
            rdall.AutoSize = true;
            rdall.BackColor = System.Drawing.Color.Transparent;
            rdall.Location = new System.Drawing.Point(245, 8);
            rdall.Name = "rdall";
            rdall.Size = new System.Drawing.Size(46, 21);
            rdall.TabIndex = 3;
            rdall.TabStop = true;
            rdall.Text = "&ALL";
            rdall.UseVisualStyleBackColor = false;
            rdall.Visible = false;
            // 
            // gbMain
            // 
            gbMain.Controls.Add(pnlFooter);
            gbMain.Controls.Add(pnlHeader);
            gbMain.Controls.Add(gbWork);
            gbMain.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            gbMain.Location = new System.Drawing.Point(0, 0);
            gbMain.Name = "gbMain";
            gbMain.Size = new System.Drawing.Size(1036, 669);
            gbMain.TabIndex = 0;
            gbMain.TabStop = false;
            // 
            // frmGInvoicePharmaList
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new System.Drawing.Size(1040, 672);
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
            Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            KeyPreview = true;
            Name = "frmGInvoicePharmaList";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "InvoiceList";
            WindowState = FormWindowState.Maximized;
            Load += new System.EventHandler(frmGInvoicePharmaList_Load);
            Activated += new System.EventHandler(frmGInvoicePharmaList_Activated);
            FormClosed += new FormClosedEventHandler(frmGInvoicePharmaList_FormClosed);
            KeyPress += new KeyPressEventHandler(frmGInvoicePharmaList_KeyPress);
            pnlFooter.ResumeLayout(false);
            pnlFooter.PerformLayout();
            pnlHeader.ResumeLayout(false);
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
