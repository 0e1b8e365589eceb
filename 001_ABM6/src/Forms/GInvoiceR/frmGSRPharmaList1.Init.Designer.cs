// Designer written for the form: frmGSRPharmaList1 declares its controls and handlers, no piece held InitializeComponent; laid out as its twin frmGSRPharmaList, whose controls are the same.
namespace ABM_6.Forms.GInvoiceR
{
    partial class frmGSRPharmaList1
    {
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            cmbFilter = new System.Windows.Forms.ComboBox();
            pnlFooter = new System.Windows.Forms.Panel();
            ChkWithAddress = new System.Windows.Forms.CheckBox();
            btnPrintNew = new System.Windows.Forms.Button();
            btnDelete = new System.Windows.Forms.Button();
            btnEdit = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            chkPrintPreview = new System.Windows.Forms.CheckBox();
            cmbPrintList = new System.Windows.Forms.ComboBox();
            btnChalln = new System.Windows.Forms.Button();
            btnInvoiceList1 = new System.Windows.Forms.Button();
            cmbsendSMS = new System.Windows.Forms.ComboBox();
            btnTransport = new System.Windows.Forms.Button();
            btnInvoiceNew = new System.Windows.Forms.Button();
            btnAgenDuelist = new System.Windows.Forms.Button();
            btnPackingSlip = new System.Windows.Forms.Button();
            btnInvoiceList = new System.Windows.Forms.Button();
            btnsalesRegister = new System.Windows.Forms.Button();
            btnDueList = new System.Windows.Forms.Button();
            btnFilter = new System.Windows.Forms.Button();
            pnlHeader = new System.Windows.Forms.Panel();
            lblHeader = new System.Windows.Forms.Label();
            cmbsales = new System.Windows.Forms.ComboBox();
            gbWork = new System.Windows.Forms.GroupBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            amPeriod = new AmisysPeriodL.AmisysPeriodL();
            txtBaleNo = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            alstagent = new ObbeNix.ObbeNixGrid();
            label10 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            alstFilter = new ObbeNix.ObbeNixGrid();
            CmbUser = new System.Windows.Forms.ComboBox();
            txtAmountFrom = new System.Windows.Forms.TextBox();
            txtInvoiceNo = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            txtAmountTo = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            cmbCashCredit = new System.Windows.Forms.ComboBox();
            label3 = new System.Windows.Forms.Label();
            txtLrNo = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            txtTransport = new System.Windows.Forms.TextBox();
            txtCity = new System.Windows.Forms.TextBox();
            gbWork1 = new System.Windows.Forms.GroupBox();
            label52 = new System.Windows.Forms.Label();
            cmbRegisterd = new System.Windows.Forms.ComboBox();
            cmbLocalOutStation = new System.Windows.Forms.ComboBox();
            panel1 = new System.Windows.Forms.Panel();
            chkWithPymtDays = new System.Windows.Forms.CheckBox();
            chkShowreference = new System.Windows.Forms.CheckBox();
            rdgeneomm = new System.Windows.Forms.RadioButton();
            rdwogeneomm = new System.Windows.Forms.RadioButton();
            rdall = new System.Windows.Forms.RadioButton();
            label15 = new System.Windows.Forms.Label();
            chkshowLastyer = new System.Windows.Forms.CheckBox();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            chkSelectAll = new System.Windows.Forms.CheckBox();
            txtSerch = new System.Windows.Forms.TextBox();
            gbMain = new System.Windows.Forms.GroupBox();
            pnlFooter.SuspendLayout();
            pnlHeader.SuspendLayout();
            gbWork.SuspendLayout();
            groupBox1.SuspendLayout();
            gbWork1.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            gbMain.SuspendLayout();
            SuspendLayout();
            // 
            // cmbFilter
            // 
            cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbFilter.FormattingEnabled = true;
            cmbFilter.Location = new System.Drawing.Point(362, 14);
            cmbFilter.Name = "cmbFilter";
            cmbFilter.Size = new System.Drawing.Size(69, 23);
            cmbFilter.TabIndex = 3;
            cmbFilter.SelectedIndexChanged += cmbFilter_SelectedIndexChanged;
            // 
            // pnlFooter
            // 
            pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pnlFooter.Controls.Add(ChkWithAddress);
            pnlFooter.Controls.Add(btnPrintNew);
            pnlFooter.Controls.Add(btnDelete);
            pnlFooter.Controls.Add(btnEdit);
            pnlFooter.Controls.Add(btnCancel);
            pnlFooter.Controls.Add(chkPrintPreview);
            pnlFooter.Controls.Add(cmbPrintList);
            pnlFooter.Location = new System.Drawing.Point(6, 624);
            pnlFooter.Name = "pnlFooter";
            pnlFooter.Size = new System.Drawing.Size(1030, 43);
            pnlFooter.TabIndex = 2;
            // 
            // ChkWithAddress
            // 
            ChkWithAddress.AutoSize = true;
            ChkWithAddress.Checked = true;
            ChkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            ChkWithAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            ChkWithAddress.Location = new System.Drawing.Point(3, 0);
            ChkWithAddress.Name = "ChkWithAddress";
            ChkWithAddress.Size = new System.Drawing.Size(109, 19);
            ChkWithAddress.TabIndex = 167;
            ChkWithAddress.Text = "With Address";
            ChkWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            btnPrintNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPrintNew.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            btnPrintNew.ForeColor = System.Drawing.Color.Purple;
            btnPrintNew.Location = new System.Drawing.Point(447, 3);
            btnPrintNew.Name = "btnPrintNew";
            btnPrintNew.Size = new System.Drawing.Size(45, 24);
            btnPrintNew.TabIndex = 164;
            btnPrintNew.Text = "&Print";
            btnPrintNew.UseVisualStyleBackColor = true;
            btnPrintNew.Click += btnPrintNew_Click;
            // 
            // btnDelete
            // 
            btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            btnDelete.ForeColor = System.Drawing.Color.Purple;
            btnDelete.Location = new System.Drawing.Point(893, 2);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(52, 24);
            btnDelete.TabIndex = 14;
            btnDelete.Text = "&Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnEdit
            // 
            btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            btnEdit.ForeColor = System.Drawing.Color.Purple;
            btnEdit.Location = new System.Drawing.Point(856, 2);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(37, 24);
            btnEdit.TabIndex = 13;
            btnEdit.Text = "&Edit";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += btnEdit_Click;
            // 
            // btnCancel
            // 
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            btnCancel.ForeColor = System.Drawing.Color.Purple;
            btnCancel.Location = new System.Drawing.Point(945, 2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(59, 24);
            btnCancel.TabIndex = 15;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // chkPrintPreview
            // 
            chkPrintPreview.AutoSize = true;
            chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            chkPrintPreview.Location = new System.Drawing.Point(3, 18);
            chkPrintPreview.Name = "chkPrintPreview";
            chkPrintPreview.Size = new System.Drawing.Size(71, 17);
            chkPrintPreview.TabIndex = 2;
            chkPrintPreview.Text = "Preview";
            chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // cmbPrintList
            // 
            cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPrintList.FormattingEnabled = true;
            cmbPrintList.Location = new System.Drawing.Point(274, 2);
            cmbPrintList.Name = "cmbPrintList";
            cmbPrintList.Size = new System.Drawing.Size(167, 23);
            cmbPrintList.TabIndex = 4;
            cmbPrintList.SelectedIndexChanged += cmbPrintList_SelectedIndexChanged;
            // 
            // btnChalln
            // 
            btnChalln.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnChalln.ForeColor = System.Drawing.Color.Purple;
            btnChalln.Location = new System.Drawing.Point(12, 747);
            btnChalln.Name = "btnChalln";
            btnChalln.Size = new System.Drawing.Size(84, 21);
            btnChalln.TabIndex = 33;
            btnChalln.Text = "Delivery\r\nC&hallan\r\n";
            btnChalln.UseVisualStyleBackColor = true;
            btnChalln.Visible = false;
            btnChalln.Click += btnChalln_Click;
            // 
            // btnInvoiceList1
            // 
            btnInvoiceList1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnInvoiceList1.ForeColor = System.Drawing.Color.Purple;
            btnInvoiceList1.Location = new System.Drawing.Point(12, 747);
            btnInvoiceList1.Name = "btnInvoiceList1";
            btnInvoiceList1.Size = new System.Drawing.Size(84, 21);
            btnInvoiceList1.TabIndex = 27;
            btnInvoiceList1.Text = "&InvoiceList";
            btnInvoiceList1.UseVisualStyleBackColor = true;
            btnInvoiceList1.Visible = false;
            btnInvoiceList1.Click += btnInvoiceList1_Click;
            // 
            // cmbsendSMS
            // 
            cmbsendSMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbsendSMS.FormattingEnabled = true;
            cmbsendSMS.Location = new System.Drawing.Point(12, 747);
            cmbsendSMS.Name = "cmbsendSMS";
            cmbsendSMS.Size = new System.Drawing.Size(84, 23);
            cmbsendSMS.TabIndex = 10;
            cmbsendSMS.Visible = false;
            // 
            // btnTransport
            // 
            btnTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnTransport.ForeColor = System.Drawing.Color.Purple;
            btnTransport.Location = new System.Drawing.Point(12, 747);
            btnTransport.Name = "btnTransport";
            btnTransport.Size = new System.Drawing.Size(84, 21);
            btnTransport.TabIndex = 2;
            btnTransport.Text = "&Transport";
            btnTransport.UseVisualStyleBackColor = true;
            btnTransport.Visible = false;
            btnTransport.Click += btnTransport_Click;
            // 
            // btnInvoiceNew
            // 
            btnInvoiceNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnInvoiceNew.ForeColor = System.Drawing.Color.Purple;
            btnInvoiceNew.Location = new System.Drawing.Point(12, 747);
            btnInvoiceNew.Name = "btnInvoiceNew";
            btnInvoiceNew.Size = new System.Drawing.Size(84, 21);
            btnInvoiceNew.TabIndex = 34;
            btnInvoiceNew.Text = "&Invoice";
            btnInvoiceNew.UseVisualStyleBackColor = true;
            btnInvoiceNew.Visible = false;
            btnInvoiceNew.Click += btnInvoiceNew_Click;
            // 
            // btnAgenDuelist
            // 
            btnAgenDuelist.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnAgenDuelist.ForeColor = System.Drawing.Color.Purple;
            btnAgenDuelist.Location = new System.Drawing.Point(12, 747);
            btnAgenDuelist.Name = "btnAgenDuelist";
            btnAgenDuelist.Size = new System.Drawing.Size(84, 21);
            btnAgenDuelist.TabIndex = 31;
            btnAgenDuelist.Text = "&Agent Due List";
            btnAgenDuelist.UseVisualStyleBackColor = true;
            btnAgenDuelist.Visible = false;
            btnAgenDuelist.Click += btnAgenDuelist_Click;
            // 
            // btnPackingSlip
            // 
            btnPackingSlip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnPackingSlip.ForeColor = System.Drawing.Color.Purple;
            btnPackingSlip.Location = new System.Drawing.Point(12, 747);
            btnPackingSlip.Name = "btnPackingSlip";
            btnPackingSlip.Size = new System.Drawing.Size(84, 21);
            btnPackingSlip.TabIndex = 1;
            btnPackingSlip.Text = "Packing\r\nSlip";
            btnPackingSlip.UseVisualStyleBackColor = true;
            btnPackingSlip.Visible = false;
            btnPackingSlip.Click += btnPackingSlip_Click;
            // 
            // btnInvoiceList
            // 
            btnInvoiceList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnInvoiceList.ForeColor = System.Drawing.Color.Purple;
            btnInvoiceList.Location = new System.Drawing.Point(12, 747);
            btnInvoiceList.Name = "btnInvoiceList";
            btnInvoiceList.Size = new System.Drawing.Size(84, 21);
            btnInvoiceList.TabIndex = 3;
            btnInvoiceList.Text = "&InvoiceList";
            btnInvoiceList.UseVisualStyleBackColor = true;
            btnInvoiceList.Visible = false;
            btnInvoiceList.Click += btnInvoiceList_Click;
            // 
            // btnsalesRegister
            // 
            btnsalesRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnsalesRegister.ForeColor = System.Drawing.Color.Purple;
            btnsalesRegister.Location = new System.Drawing.Point(12, 747);
            btnsalesRegister.Name = "btnsalesRegister";
            btnsalesRegister.Size = new System.Drawing.Size(84, 21);
            btnsalesRegister.TabIndex = 29;
            btnsalesRegister.Text = "Sales Reg.";
            btnsalesRegister.UseVisualStyleBackColor = true;
            btnsalesRegister.Visible = false;
            btnsalesRegister.Click += btnsalesRegister_Click;
            // 
            // btnDueList
            // 
            btnDueList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnDueList.ForeColor = System.Drawing.Color.Purple;
            btnDueList.Location = new System.Drawing.Point(12, 747);
            btnDueList.Name = "btnDueList";
            btnDueList.Size = new System.Drawing.Size(84, 21);
            btnDueList.TabIndex = 30;
            btnDueList.Text = "&Cust Due List";
            btnDueList.UseVisualStyleBackColor = true;
            btnDueList.Visible = false;
            btnDueList.Click += btnDueList_Click;
            // 
            // btnFilter
            // 
            btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnFilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnFilter.ForeColor = System.Drawing.Color.Purple;
            btnFilter.Location = new System.Drawing.Point(953, 13);
            btnFilter.Name = "btnFilter";
            btnFilter.Size = new System.Drawing.Size(46, 25);
            btnFilter.TabIndex = 32;
            btnFilter.Text = "&Filter";
            btnFilter.UseVisualStyleBackColor = true;
            btnFilter.Click += btnFilter_Click;
            // 
            // pnlHeader
            // 
            pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlHeader.Controls.Add(lblHeader);
            pnlHeader.Location = new System.Drawing.Point(6, 12);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new System.Drawing.Size(1010, 25);
            pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            lblHeader.BackColor = System.Drawing.Color.Turquoise;
            lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            lblHeader.Location = new System.Drawing.Point(172, 1);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(729, 19);
            lblHeader.TabIndex = 2;
            lblHeader.Text = "GST SALES RETURN LIST";
            lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblHeader.Click += lblHeader_Click;
            // 
            // cmbsales
            // 
            cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbsales.FormattingEnabled = true;
            cmbsales.Location = new System.Drawing.Point(260, 12);
            cmbsales.Name = "cmbsales";
            cmbsales.Size = new System.Drawing.Size(144, 23);
            cmbsales.TabIndex = 11;
            cmbsales.SelectedIndexChanged += cmbSales_SelectedIndexChanged;
            // 
            // gbWork
            // 
            gbWork.Controls.Add(groupBox1);
            gbWork.Controls.Add(gbWork1);
            gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            gbWork.Location = new System.Drawing.Point(6, 44);
            gbWork.Name = "gbWork";
            gbWork.Size = new System.Drawing.Size(1010, 560);
            gbWork.TabIndex = 1;
            gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(amPeriod);
            groupBox1.Controls.Add(alstagent);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(btnFilter);
            groupBox1.Controls.Add(alstFilter);
            groupBox1.Controls.Add(cmbFilter);
            groupBox1.Controls.Add(CmbUser);
            groupBox1.Controls.Add(txtAmountFrom);
            groupBox1.Controls.Add(txtInvoiceNo);
            groupBox1.Controls.Add(label12);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(txtAmountTo);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(cmbCashCredit);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(txtLrNo);
            groupBox1.Controls.Add(label14);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(txtTransport);
            groupBox1.Controls.Add(txtCity);
            groupBox1.Location = new System.Drawing.Point(4, 9);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(1004, 67);
            groupBox1.TabIndex = 179;
            groupBox1.TabStop = false;
            groupBox1.Enter += groupBox1_Enter;
            // 
            // amPeriod
            // 
            amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            amPeriod.Location = new System.Drawing.Point(16, 9);
            amPeriod.Month = "1";
            amPeriod.Name = "amPeriod";
            amPeriod.Period = "MONTHWISE";
            amPeriod.Size = new System.Drawing.Size(328, 26);
            amPeriod.TabIndex = 1;
            amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // txtBaleNo
            // 
            txtBaleNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtBaleNo.Location = new System.Drawing.Point(584, 29);
            txtBaleNo.Name = "txtBaleNo";
            txtBaleNo.Size = new System.Drawing.Size(101, 24);
            txtBaleNo.TabIndex = 25;
            txtBaleNo.Visible = false;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label17.ForeColor = System.Drawing.Color.IndianRed;
            label17.Location = new System.Drawing.Point(518, 31);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(60, 17);
            label17.TabIndex = 24;
            label17.Text = "Bale No :";
            label17.Visible = false;
            // 
            // alstagent
            // 
            alstagent.Location = new System.Drawing.Point(402, 39);
            alstagent.Name = "alstagent";
            alstagent.SelId = 0;
            alstagent.SelText = "";
            alstagent.Size = new System.Drawing.Size(180, 22);
            alstagent.TabIndex = 16;
            alstagent.SelIndexChanged += alstagent_SelIndexChanged;
            alstagent.ShowList += alstagent_ShowList;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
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
            label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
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
            alstFilter.SelIndexChanged += alstFilter_SelIndexChanged;
            alstFilter.ShowList += alstFilter_ShowList;
            // 
            // CmbUser
            // 
            CmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CmbUser.FormattingEnabled = true;
            CmbUser.Location = new System.Drawing.Point(948, 39);
            CmbUser.Name = "CmbUser";
            CmbUser.Size = new System.Drawing.Size(53, 23);
            CmbUser.TabIndex = 23;
            CmbUser.Visible = false;
            CmbUser.SelectedIndexChanged += CmbUser_SelectedIndexChanged_1;
            // 
            // txtAmountFrom
            // 
            txtAmountFrom.Location = new System.Drawing.Point(656, 39);
            txtAmountFrom.Name = "txtAmountFrom";
            txtAmountFrom.Size = new System.Drawing.Size(55, 21);
            txtAmountFrom.TabIndex = 18;
            txtAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtAmountFrom.KeyPress += txtAmountFrom_KeyPress;
            // 
            // txtInvoiceNo
            // 
            txtInvoiceNo.Location = new System.Drawing.Point(656, 15);
            txtInvoiceNo.Name = "txtInvoiceNo";
            txtInvoiceNo.Size = new System.Drawing.Size(55, 21);
            txtInvoiceNo.TabIndex = 6;
            txtInvoiceNo.TextChanged += txtInvoiceNo_TextChanged;
            txtInvoiceNo.Leave += txtInvoiceNo_Leave;
            txtInvoiceNo.KeyPress += txtInvoiceNo_KeyPress;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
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
            label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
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
            txtAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtAmountTo.KeyPress += txtAmountTo_KeyPress;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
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
            label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label4.ForeColor = System.Drawing.Color.IndianRed;
            label4.Location = new System.Drawing.Point(712, 19);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(33, 17);
            label4.TabIndex = 7;
            label4.Text = "&3LR:";
            // 
            // cmbCashCredit
            // 
            cmbCashCredit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCashCredit.FormattingEnabled = true;
            cmbCashCredit.Location = new System.Drawing.Point(177, 40);
            cmbCashCredit.Name = "cmbCashCredit";
            cmbCashCredit.Size = new System.Drawing.Size(167, 23);
            cmbCashCredit.TabIndex = 13;
            cmbCashCredit.SelectedIndexChanged += cmbCashCredit_SelectedIndexChanged;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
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
            label14.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label14.ForeColor = System.Drawing.Color.Black;
            label14.Location = new System.Drawing.Point(796, 19);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(44, 17);
            label14.TabIndex = 9;
            label14.Text = "&4 City:";
            label14.Click += label14_Click;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label11.ForeColor = System.Drawing.Color.Purple;
            label11.Location = new System.Drawing.Point(5, 43);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(48, 17);
            label11.TabIndex = 11;
            label11.Text = "&5Tran :";
            // 
            // txtTransport
            // 
            txtTransport.Location = new System.Drawing.Point(71, 40);
            txtTransport.Name = "txtTransport";
            txtTransport.Size = new System.Drawing.Size(101, 21);
            txtTransport.TabIndex = 12;
            txtTransport.TextChanged += txtTransport_TextChanged;
            txtTransport.KeyDown += txtTransport_KeyDown;
            // 
            // txtCity
            // 
            txtCity.Location = new System.Drawing.Point(837, 15);
            txtCity.Name = "txtCity";
            txtCity.Size = new System.Drawing.Size(110, 21);
            txtCity.TabIndex = 10;
            txtCity.TextChanged += txtCity_TextChanged;
            txtCity.KeyDown += txtCity_KeyDown;
            // 
            // gbWork1
            // 
            gbWork1.Controls.Add(label52);
            gbWork1.Controls.Add(cmbRegisterd);
            gbWork1.Controls.Add(cmbLocalOutStation);
            gbWork1.Controls.Add(panel1);
            gbWork1.Controls.Add(label15);
            gbWork1.Controls.Add(chkshowLastyer);
            gbWork1.Controls.Add(dataGridView1);
            gbWork1.Controls.Add(chkSelectAll);
            gbWork1.Controls.Add(txtSerch);
            gbWork1.Controls.Add(cmbsales);
            gbWork1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            gbWork1.Location = new System.Drawing.Point(4, 78);
            gbWork1.Name = "gbWork1";
            gbWork1.Size = new System.Drawing.Size(1002, 475);
            gbWork1.TabIndex = 0;
            gbWork1.TabStop = false;
            // 
            // label52
            // 
            label52.AutoSize = true;
            label52.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label52.ForeColor = System.Drawing.Color.Purple;
            label52.Location = new System.Drawing.Point(517, 15);
            label52.Name = "label52";
            label52.Size = new System.Drawing.Size(87, 17);
            label52.TabIndex = 177;
            label52.Text = "Invoice Type:";
            // 
            // cmbRegisterd
            // 
            cmbRegisterd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbRegisterd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            cmbRegisterd.FormattingEnabled = true;
            cmbRegisterd.Location = new System.Drawing.Point(606, 12);
            cmbRegisterd.Name = "cmbRegisterd";
            cmbRegisterd.Size = new System.Drawing.Size(111, 23);
            cmbRegisterd.TabIndex = 176;
            cmbRegisterd.SelectedIndexChanged += cmbRegisterd_SelectedIndexChanged;
            // 
            // cmbLocalOutStation
            // 
            cmbLocalOutStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbLocalOutStation.FormattingEnabled = true;
            cmbLocalOutStation.Location = new System.Drawing.Point(410, 12);
            cmbLocalOutStation.Name = "cmbLocalOutStation";
            cmbLocalOutStation.Size = new System.Drawing.Size(106, 23);
            cmbLocalOutStation.TabIndex = 170;
            cmbLocalOutStation.SelectedIndexChanged += cmbLocalOutStation_SelectedIndexChanged;
            // 
            // panel1
            // 
            panel1.Controls.Add(chkWithPymtDays);
            panel1.Controls.Add(txtBaleNo);
            panel1.Controls.Add(label17);
            panel1.Controls.Add(chkShowreference);
            panel1.Controls.Add(rdgeneomm);
            panel1.Controls.Add(rdwogeneomm);
            panel1.Controls.Add(rdall);
            panel1.Location = new System.Drawing.Point(111, 101);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(764, 216);
            panel1.TabIndex = 169;
            panel1.Visible = false;
            // 
            // chkWithPymtDays
            // 
            chkWithPymtDays.AutoSize = true;
            chkWithPymtDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkWithPymtDays.Location = new System.Drawing.Point(3, 14);
            chkWithPymtDays.Name = "chkWithPymtDays";
            chkWithPymtDays.Size = new System.Drawing.Size(107, 19);
            chkWithPymtDays.TabIndex = 168;
            chkWithPymtDays.Text = "With PymtDays";
            chkWithPymtDays.UseVisualStyleBackColor = true;
            chkWithPymtDays.Click += chkWithPymtDays_Click;
            // 
            // chkShowreference
            // 
            chkShowreference.AutoSize = true;
            chkShowreference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            chkShowreference.Location = new System.Drawing.Point(3, 29);
            chkShowreference.Name = "chkShowreference";
            chkShowreference.Size = new System.Drawing.Size(73, 19);
            chkShowreference.TabIndex = 2;
            chkShowreference.Text = "Op refer.";
            chkShowreference.UseVisualStyleBackColor = true;
            chkShowreference.Visible = false;
            chkShowreference.CheckedChanged += chkShowreference_CheckedChanged;
            // 
            // rdgeneomm
            // 
            rdgeneomm.AutoSize = true;
            rdgeneomm.BackColor = System.Drawing.Color.Transparent;
            rdgeneomm.Location = new System.Drawing.Point(12, 54);
            rdgeneomm.Name = "rdgeneomm";
            rdgeneomm.Size = new System.Drawing.Size(119, 21);
            rdgeneomm.TabIndex = 4;
            rdgeneomm.TabStop = true;
            rdgeneomm.Text = "With GenComm";
            rdgeneomm.UseVisualStyleBackColor = false;
            rdgeneomm.Visible = false;
            // 
            // rdwogeneomm
            // 
            rdwogeneomm.AutoSize = true;
            rdwogeneomm.BackColor = System.Drawing.Color.Transparent;
            rdwogeneomm.Location = new System.Drawing.Point(32, 66);
            rdwogeneomm.Name = "rdwogeneomm";
            rdwogeneomm.Size = new System.Drawing.Size(141, 21);
            rdwogeneomm.TabIndex = 5;
            rdwogeneomm.TabStop = true;
            rdwogeneomm.Text = "WithOut GenComm";
            rdwogeneomm.UseVisualStyleBackColor = false;
            rdwogeneomm.Visible = false;
            rdwogeneomm.CheckedChanged += rdwogeneomm_CheckedChanged;
            // 
            // rdall
            // 
            rdall.AutoSize = true;
            rdall.BackColor = System.Drawing.Color.Transparent;
            rdall.Location = new System.Drawing.Point(161, 27);
            rdall.Name = "rdall";
            rdall.Size = new System.Drawing.Size(46, 21);
            rdall.TabIndex = 3;
            rdall.TabStop = true;
            rdall.Text = "&ALL";
            rdall.UseVisualStyleBackColor = false;
            rdall.Visible = false;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label15.ForeColor = System.Drawing.Color.IndianRed;
            label15.Location = new System.Drawing.Point(211, 15);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(48, 17);
            label15.TabIndex = 33;
            label15.Text = "Sales : ";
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
            chkshowLastyer.CheckedChanged += chkshowLastyer_CheckedChanged;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Check });
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle3;
            dataGridView1.Location = new System.Drawing.Point(3, 36);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dataGridView1.Size = new System.Drawing.Size(975, 433);
            dataGridView1.TabIndex = 7;
            dataGridView1.CellMouseLeave += dataGridView1_CellMouseLeave;
            dataGridView1.ColumnHeaderMouseClick += dataGridView1_ColumnHeaderMouseClick;
            dataGridView1.DoubleClick += dataGridView1_DoubleClick;
            dataGridView1.CellClick += dataGridView1_CellClick;
            dataGridView1.KeyDown += dataGridView1_KeyDown;
            dataGridView1.CellEnter += dataGridView1_CellEnter;
            dataGridView1.CellContentClick += dataGridView1_CellContentClick;
            // 
            // Check
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.NullValue = false;
            Check.DefaultCellStyle = dataGridViewCellStyle2;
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
            chkSelectAll.Click += chkSelectAll_Click;
            // 
            // txtSerch
            // 
            txtSerch.Location = new System.Drawing.Point(748, 11);
            txtSerch.Name = "txtSerch";
            txtSerch.Size = new System.Drawing.Size(250, 24);
            txtSerch.TabIndex = 6;
            txtSerch.TextChanged += txtSerch_TextChanged;
            txtSerch.Leave += txtSerch_Leave;
            // 
            // gbMain
            // 
            gbMain.Controls.Add(pnlFooter);
            gbMain.Controls.Add(pnlHeader);
            gbMain.Controls.Add(gbWork);
            gbMain.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            gbMain.Location = new System.Drawing.Point(0, 0);
            gbMain.Name = "gbMain";
            gbMain.Size = new System.Drawing.Size(1036, 669);
            gbMain.TabIndex = 0;
            gbMain.TabStop = false;
            // 
            // frmGSRPharmaList1
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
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
            Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            KeyPreview = true;
            Name = "frmGSRPharmaList1";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "InvoiceList";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            Load += frmGSRPharmaList1_Load;
            Activated += frmGSRPharmaList1_Activated;
            FormClosed += frmGSRPharmaList1_FormClosed;
            KeyPress += frmGSRPharmaList1_KeyPress;
            pnlFooter.ResumeLayout(false);
            pnlFooter.PerformLayout();
            pnlHeader.ResumeLayout(false);
            gbWork.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            gbWork1.ResumeLayout(false);
            gbWork1.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            gbMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
