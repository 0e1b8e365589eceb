namespace ABM_6.Forms.GInvoice
{
    partial class frmGInvoiceDravinixList
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkEmail = new System.Windows.Forms.CheckBox();
            this.cmbOrderBy = new System.Windows.Forms.ComboBox();
            this.btnManualClear = new System.Windows.Forms.Button();
            this.ChkWithAddress = new System.Windows.Forms.CheckBox();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnSMSSeviceNew = new System.Windows.Forms.Button();
            this.btnChalln = new System.Windows.Forms.Button();
            this.btnInvoiceList1 = new System.Windows.Forms.Button();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPaymentDays = new System.Windows.Forms.TextBox();
            this.cmbsendSMS = new System.Windows.Forms.ComboBox();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.btnTransport = new System.Windows.Forms.Button();
            this.btnInvoiceNew = new System.Windows.Forms.Button();
            this.btnAgenDuelist = new System.Windows.Forms.Button();
            this.btnPackingSlip = new System.Windows.Forms.Button();
            this.btnInvoiceList = new System.Windows.Forms.Button();
            this.btnsalesRegister = new System.Windows.Forms.Button();
            this.btnDueList = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.cmbRegisterd = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label10 = new System.Windows.Forms.Label();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.cmbLocalOutStation = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkEmail);
            this.pnlFooter.Controls.Add(this.cmbOrderBy);
            this.pnlFooter.Controls.Add(this.btnManualClear);
            this.pnlFooter.Controls.Add(this.ChkWithAddress);
            this.pnlFooter.Controls.Add(this.btnPrintNew);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnSMSSeviceNew);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // chkEmail
            // 
            this.chkEmail.AutoSize = true;
            this.chkEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEmail.Location = new System.Drawing.Point(113, 3);
            this.chkEmail.Name = "chkEmail";
            this.chkEmail.Size = new System.Drawing.Size(68, 19);
            this.chkEmail.TabIndex = 2;
            this.chkEmail.Text = "E-Mail";
            this.chkEmail.UseVisualStyleBackColor = true;
            this.chkEmail.CheckedChanged += new System.EventHandler(this.chkEmail_CheckedChanged);
            // 
            // cmbOrderBy
            // 
            this.cmbOrderBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderBy.FormattingEnabled = true;
            this.cmbOrderBy.Location = new System.Drawing.Point(206, 2);
            this.cmbOrderBy.Name = "cmbOrderBy";
            this.cmbOrderBy.Size = new System.Drawing.Size(66, 23);
            this.cmbOrderBy.TabIndex = 3;
            // 
            // btnManualClear
            // 
            this.btnManualClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnManualClear.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnManualClear.ForeColor = System.Drawing.Color.Purple;
            this.btnManualClear.Location = new System.Drawing.Point(674, 2);
            this.btnManualClear.Name = "btnManualClear";
            this.btnManualClear.Size = new System.Drawing.Size(66, 24);
            this.btnManualClear.TabIndex = 6;
            this.btnManualClear.Text = "&M.Clear";
            this.btnManualClear.UseVisualStyleBackColor = true;
            this.btnManualClear.Click += new System.EventHandler(this.btnManualClear_Click);
            // 
            // ChkWithAddress
            // 
            this.ChkWithAddress.AutoSize = true;
            this.ChkWithAddress.Checked = true;
            this.ChkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkWithAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkWithAddress.Location = new System.Drawing.Point(3, 0);
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Size = new System.Drawing.Size(109, 19);
            this.ChkWithAddress.TabIndex = 0;
            this.ChkWithAddress.Text = "With Address";
            this.ChkWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintNew.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnPrintNew.ForeColor = System.Drawing.Color.Purple;
            this.btnPrintNew.Location = new System.Drawing.Point(447, 3);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(75, 24);
            this.btnPrintNew.TabIndex = 5;
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.UseVisualStyleBackColor = true;
            this.btnPrintNew.Click += new System.EventHandler(this.btnPrintNew_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(872, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(66, 24);
            this.btnDelete.TabIndex = 9;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(806, 2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(66, 24);
            this.btnEdit.TabIndex = 8;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(938, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 24);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintPreview.Location = new System.Drawing.Point(3, 18);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(71, 17);
            this.chkPrintPreview.TabIndex = 1;
            this.chkPrintPreview.Text = "Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(274, 2);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(167, 23);
            this.cmbPrintList.TabIndex = 4;
            this.cmbPrintList.SelectedIndexChanged += new System.EventHandler(this.cmbPrintList_SelectedIndexChanged);
            // 
            // btnSMSSeviceNew
            // 
            this.btnSMSSeviceNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSMSSeviceNew.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnSMSSeviceNew.ForeColor = System.Drawing.Color.Purple;
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(740, 2);
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(66, 24);
            this.btnSMSSeviceNew.TabIndex = 7;
            this.btnSMSSeviceNew.Text = "&SMS";
            this.btnSMSSeviceNew.UseVisualStyleBackColor = true;
            this.btnSMSSeviceNew.Click += new System.EventHandler(this.btnSMSSeviceNew_Click);
            // 
            // btnChalln
            // 
            this.btnChalln.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChalln.ForeColor = System.Drawing.Color.Purple;
            this.btnChalln.Location = new System.Drawing.Point(12, 747);
            this.btnChalln.Name = "btnChalln";
            this.btnChalln.Size = new System.Drawing.Size(84, 21);
            this.btnChalln.TabIndex = 33;
            this.btnChalln.Text = "Delivery\r\nC&hallan\r\n";
            this.btnChalln.UseVisualStyleBackColor = true;
            this.btnChalln.Visible = false;
            // 
            // btnInvoiceList1
            // 
            this.btnInvoiceList1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceList1.ForeColor = System.Drawing.Color.Purple;
            this.btnInvoiceList1.Location = new System.Drawing.Point(12, 747);
            this.btnInvoiceList1.Name = "btnInvoiceList1";
            this.btnInvoiceList1.Size = new System.Drawing.Size(84, 21);
            this.btnInvoiceList1.TabIndex = 27;
            this.btnInvoiceList1.Text = "&InvoiceList";
            this.btnInvoiceList1.UseVisualStyleBackColor = true;
            this.btnInvoiceList1.Visible = false;
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.CustomFormat = "dd/MM/yy";
            this.dtpDueDate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.dtpDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDueDate.Location = new System.Drawing.Point(751, 42);
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Size = new System.Drawing.Size(73, 24);
            this.dtpDueDate.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(645, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 17);
            this.label5.TabIndex = 14;
            this.label5.Text = "Days:";
            // 
            // txtPaymentDays
            // 
            this.txtPaymentDays.Location = new System.Drawing.Point(689, 42);
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.Size = new System.Drawing.Size(60, 21);
            this.txtPaymentDays.TabIndex = 15;
            this.txtPaymentDays.TextChanged += new System.EventHandler(this.txtPaymentDays_TextChanged);
            this.txtPaymentDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPaymentDays_KeyPress);
            // 
            // cmbsendSMS
            // 
            this.cmbsendSMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsendSMS.FormattingEnabled = true;
            this.cmbsendSMS.Location = new System.Drawing.Point(12, 747);
            this.cmbsendSMS.Name = "cmbsendSMS";
            this.cmbsendSMS.Size = new System.Drawing.Size(84, 23);
            this.cmbsendSMS.TabIndex = 10;
            this.cmbsendSMS.Visible = false;
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaidType.FormattingEnabled = true;
            this.cmbPaidType.Location = new System.Drawing.Point(422, 42);
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Size = new System.Drawing.Size(199, 23);
            this.cmbPaidType.TabIndex = 13;
            this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
            // 
            // btnTransport
            // 
            this.btnTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTransport.ForeColor = System.Drawing.Color.Purple;
            this.btnTransport.Location = new System.Drawing.Point(12, 747);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Size = new System.Drawing.Size(84, 21);
            this.btnTransport.TabIndex = 2;
            this.btnTransport.Text = "&Transport";
            this.btnTransport.UseVisualStyleBackColor = true;
            this.btnTransport.Visible = false;
            // 
            // btnInvoiceNew
            // 
            this.btnInvoiceNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceNew.ForeColor = System.Drawing.Color.Purple;
            this.btnInvoiceNew.Location = new System.Drawing.Point(12, 747);
            this.btnInvoiceNew.Name = "btnInvoiceNew";
            this.btnInvoiceNew.Size = new System.Drawing.Size(84, 21);
            this.btnInvoiceNew.TabIndex = 34;
            this.btnInvoiceNew.Text = "&Invoice";
            this.btnInvoiceNew.UseVisualStyleBackColor = true;
            this.btnInvoiceNew.Visible = false;
            // 
            // btnAgenDuelist
            // 
            this.btnAgenDuelist.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgenDuelist.ForeColor = System.Drawing.Color.Purple;
            this.btnAgenDuelist.Location = new System.Drawing.Point(12, 747);
            this.btnAgenDuelist.Name = "btnAgenDuelist";
            this.btnAgenDuelist.Size = new System.Drawing.Size(84, 21);
            this.btnAgenDuelist.TabIndex = 31;
            this.btnAgenDuelist.Text = "&Agent Due List";
            this.btnAgenDuelist.UseVisualStyleBackColor = true;
            this.btnAgenDuelist.Visible = false;
            // 
            // btnPackingSlip
            // 
            this.btnPackingSlip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPackingSlip.ForeColor = System.Drawing.Color.Purple;
            this.btnPackingSlip.Location = new System.Drawing.Point(12, 747);
            this.btnPackingSlip.Name = "btnPackingSlip";
            this.btnPackingSlip.Size = new System.Drawing.Size(84, 21);
            this.btnPackingSlip.TabIndex = 1;
            this.btnPackingSlip.Text = "Packing\r\nSlip";
            this.btnPackingSlip.UseVisualStyleBackColor = true;
            this.btnPackingSlip.Visible = false;
            // 
            // btnInvoiceList
            // 
            this.btnInvoiceList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceList.ForeColor = System.Drawing.Color.Purple;
            this.btnInvoiceList.Location = new System.Drawing.Point(12, 747);
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Size = new System.Drawing.Size(84, 21);
            this.btnInvoiceList.TabIndex = 3;
            this.btnInvoiceList.Text = "&InvoiceList";
            this.btnInvoiceList.UseVisualStyleBackColor = true;
            this.btnInvoiceList.Visible = false;
            // 
            // btnsalesRegister
            // 
            this.btnsalesRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnsalesRegister.ForeColor = System.Drawing.Color.Purple;
            this.btnsalesRegister.Location = new System.Drawing.Point(12, 747);
            this.btnsalesRegister.Name = "btnsalesRegister";
            this.btnsalesRegister.Size = new System.Drawing.Size(84, 21);
            this.btnsalesRegister.TabIndex = 29;
            this.btnsalesRegister.Text = "Sales Reg.";
            this.btnsalesRegister.UseVisualStyleBackColor = true;
            this.btnsalesRegister.Visible = false;
            // 
            // btnDueList
            // 
            this.btnDueList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDueList.ForeColor = System.Drawing.Color.Purple;
            this.btnDueList.Location = new System.Drawing.Point(12, 747);
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Size = new System.Drawing.Size(84, 21);
            this.btnDueList.TabIndex = 30;
            this.btnDueList.Text = "&Cust Due List";
            this.btnDueList.UseVisualStyleBackColor = true;
            this.btnDueList.Visible = false;
            this.btnDueList.Click += new System.EventHandler(this.btnDueList_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.ForeColor = System.Drawing.Color.Purple;
            this.btnFilter.Location = new System.Drawing.Point(939, 15);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(46, 25);
            this.btnFilter.TabIndex = 17;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(172, 1);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(729, 19);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "GST INVOICE  LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHeader.Click += new System.EventHandler(this.lblHeader_Click);
            // 
            // cmbsales
            // 
            this.cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsales.FormattingEnabled = true;
            this.cmbsales.Location = new System.Drawing.Point(260, 12);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new System.Drawing.Size(144, 23);
            this.cmbsales.TabIndex = 2;
            this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbSales_SelectedIndexChanged);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label52);
            this.groupBox1.Controls.Add(this.cmbRegisterd);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.alstFilter);
            this.groupBox1.Controls.Add(this.CmbUser);
            this.groupBox1.Controls.Add(this.txtInvoiceNo);
            this.groupBox1.Controls.Add(this.dtpDueDate);
            this.groupBox1.Controls.Add(this.cmbPaidType);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cmbCashCredit);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtPaymentDays);
            this.groupBox1.Location = new System.Drawing.Point(4, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1004, 73);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.IndianRed;
            this.label6.Location = new System.Drawing.Point(217, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 17);
            this.label6.TabIndex = 10;
            this.label6.Text = "User:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.IndianRed;
            this.label4.Location = new System.Drawing.Point(3, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 17);
            this.label4.TabIndex = 8;
            this.label4.Text = "Cash/Credit:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.IndianRed;
            this.label2.Location = new System.Drawing.Point(350, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 17);
            this.label2.TabIndex = 12;
            this.label2.Text = "Status:";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label52.ForeColor = System.Drawing.Color.Purple;
            this.label52.Location = new System.Drawing.Point(752, 17);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(87, 17);
            this.label52.TabIndex = 6;
            this.label52.Text = "Invoice Type:";
            // 
            // cmbRegisterd
            // 
            this.cmbRegisterd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegisterd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbRegisterd.FormattingEnabled = true;
            this.cmbRegisterd.Location = new System.Drawing.Point(839, 15);
            this.cmbRegisterd.Name = "cmbRegisterd";
            this.cmbRegisterd.Size = new System.Drawing.Size(94, 23);
            this.cmbRegisterd.TabIndex = 7;
            this.cmbRegisterd.SelectedIndexChanged += new System.EventHandler(this.cmbRegisterd_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.IndianRed;
            this.label1.Location = new System.Drawing.Point(350, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Customer:";
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(16, 11);
            this.amPeriod.Month = "0";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(5, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "&0";
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new System.Drawing.Point(422, 15);
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.SelId = 0;
            this.alstFilter.SelText = "";
            this.alstFilter.Size = new System.Drawing.Size(199, 22);
            this.alstFilter.TabIndex = 3;
            this.alstFilter.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstFilter.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            // 
            // CmbUser
            // 
            this.CmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbUser.FormattingEnabled = true;
            this.CmbUser.Location = new System.Drawing.Point(260, 42);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new System.Drawing.Size(84, 23);
            this.CmbUser.TabIndex = 11;
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged_1);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(689, 15);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(60, 21);
            this.txtInvoiceNo.TabIndex = 5;
            this.txtInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashCredit.FormattingEnabled = true;
            this.cmbCashCredit.Location = new System.Drawing.Point(84, 42);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Size = new System.Drawing.Size(132, 23);
            this.cmbCashCredit.TabIndex = 9;
            this.cmbCashCredit.SelectedIndexChanged += new System.EventHandler(this.cmbCashCredit_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(635, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "Inv No:";
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.cmbLocalOutStation);
            this.gbWork1.Controls.Add(this.label15);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Controls.Add(this.cmbsales);
            this.gbWork1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork1.Location = new System.Drawing.Point(4, 81);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 472);
            this.gbWork1.TabIndex = 0;
            this.gbWork1.TabStop = false;
            // 
            // cmbLocalOutStation
            // 
            this.cmbLocalOutStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLocalOutStation.FormattingEnabled = true;
            this.cmbLocalOutStation.Location = new System.Drawing.Point(410, 12);
            this.cmbLocalOutStation.Name = "cmbLocalOutStation";
            this.cmbLocalOutStation.Size = new System.Drawing.Size(106, 23);
            this.cmbLocalOutStation.TabIndex = 3;
            this.cmbLocalOutStation.Visible = false;
            this.cmbLocalOutStation.SelectedIndexChanged += new System.EventHandler(this.cmbLocalOutStation_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.IndianRed;
            this.label15.Location = new System.Drawing.Point(211, 15);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(48, 17);
            this.label15.TabIndex = 1;
            this.label15.Text = "Sales : ";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(3, 39);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.Size = new System.Drawing.Size(975, 427);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseLeave);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkSelectAll.Location = new System.Drawing.Point(6, 11);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(76, 19);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new System.Drawing.Size(250, 24);
            this.txtSerch.TabIndex = 4;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            this.gbMain.Enter += new System.EventHandler(this.gbMain_Enter);
            // 
            // frmGInvoiceDravinixList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1040, 672);
            this.Controls.Add(this.btnTransport);
            this.Controls.Add(this.btnsalesRegister);
            this.Controls.Add(this.cmbsendSMS);
            this.Controls.Add(this.btnInvoiceNew);
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.btnInvoiceList1);
            this.Controls.Add(this.btnInvoiceList);
            this.Controls.Add(this.btnDueList);
            this.Controls.Add(this.btnChalln);
            this.Controls.Add(this.btnPackingSlip);
            this.Controls.Add(this.btnAgenDuelist);
            this.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.KeyPreview = true;
            this.Name = "frmGInvoiceDravinixList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InvoiceList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmGInvoiceDravinixList_Load);
            this.Activated += new System.EventHandler(this.frmGInvoiceDravinixList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGInvoiceDravinixList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmGInvoiceDravinixList_KeyPress);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Button btnInvoiceList1;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnPackingSlip;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnsalesRegister;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.ComboBox CmbUser;
        private ObbeNix.ObbeNixGrid alstFilter;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnManualClear;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.ComboBox cmbOrderBy;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbLocalOutStation;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkEmail;
        private System.Windows.Forms.Label label6;
    }
}
