namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceCALRIVIOList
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnShow = new System.Windows.Forms.Button();
            this.btnAttachMent = new System.Windows.Forms.Button();
            this.btnExcel = new System.Windows.Forms.Button();
            this.ChkWithAddress = new System.Windows.Forms.CheckBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnUpdateLRNo = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnSMSSeviceNew = new System.Windows.Forms.Button();
            this.btnChalln = new System.Windows.Forms.Button();
            this.btnInvoiceList1 = new System.Windows.Forms.Button();
            this.cmbsendSMS = new System.Windows.Forms.ComboBox();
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
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label10 = new System.Windows.Forms.Label();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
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
            this.pnlFooter.Controls.Add(this.btnShow);
            this.pnlFooter.Controls.Add(this.btnAttachMent);
            this.pnlFooter.Controls.Add(this.btnExcel);
            this.pnlFooter.Controls.Add(this.ChkWithAddress);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnPrintNew);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnUpdateLRNo);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnSMSSeviceNew);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // btnShow
            // 
            this.btnShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnShow.ForeColor = System.Drawing.Color.Purple;
            this.btnShow.Location = new System.Drawing.Point(575, 2);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(60, 24);
            this.btnShow.TabIndex = 174;
            this.btnShow.Text = "&Show";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // btnAttachMent
            // 
            this.btnAttachMent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAttachMent.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAttachMent.ForeColor = System.Drawing.Color.Purple;
            this.btnAttachMent.Location = new System.Drawing.Point(492, 2);
            this.btnAttachMent.Name = "btnAttachMent";
            this.btnAttachMent.Size = new System.Drawing.Size(81, 24);
            this.btnAttachMent.TabIndex = 173;
            this.btnAttachMent.Text = "&Attachment";
            this.btnAttachMent.UseVisualStyleBackColor = true;
            this.btnAttachMent.Click += new System.EventHandler(this.btnAttachMent_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnExcel.ForeColor = System.Drawing.Color.Purple;
            this.btnExcel.Location = new System.Drawing.Point(401, 3);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(45, 24);
            this.btnExcel.TabIndex = 172;
            this.btnExcel.Text = "E&xcel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // ChkWithAddress
            // 
            this.ChkWithAddress.AutoSize = true;
            this.ChkWithAddress.Checked = true;
            this.ChkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkWithAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkWithAddress.Location = new System.Drawing.Point(2, -1);
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Size = new System.Drawing.Size(109, 19);
            this.ChkWithAddress.TabIndex = 171;
            this.ChkWithAddress.Text = "With Address";
            this.ChkWithAddress.UseVisualStyleBackColor = true;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Checked = true;
            this.chkPrintPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintPreview.Location = new System.Drawing.Point(2, 17);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(71, 17);
            this.chkPrintPreview.TabIndex = 170;
            this.chkPrintPreview.Text = "Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintNew.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnPrintNew.ForeColor = System.Drawing.Color.Purple;
            this.btnPrintNew.Location = new System.Drawing.Point(350, 3);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(45, 24);
            this.btnPrintNew.TabIndex = 164;
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.UseVisualStyleBackColor = true;
            this.btnPrintNew.Click += new System.EventHandler(this.btnPrintNew_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(893, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(52, 24);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(856, 2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(37, 24);
            this.btnEdit.TabIndex = 13;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(945, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(59, 24);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnUpdateLRNo
            // 
            this.btnUpdateLRNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateLRNo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnUpdateLRNo.ForeColor = System.Drawing.Color.Purple;
            this.btnUpdateLRNo.Location = new System.Drawing.Point(811, 2);
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Size = new System.Drawing.Size(45, 24);
            this.btnUpdateLRNo.TabIndex = 12;
            this.btnUpdateLRNo.Text = "&LRNo";
            this.btnUpdateLRNo.UseVisualStyleBackColor = true;
            this.btnUpdateLRNo.Click += new System.EventHandler(this.btnUpdateLRNo_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(134, 2);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(210, 23);
            this.cmbPrintList.TabIndex = 4;
            // 
            // btnSMSSeviceNew
            // 
            this.btnSMSSeviceNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSMSSeviceNew.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnSMSSeviceNew.ForeColor = System.Drawing.Color.Purple;
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(770, 2);
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(41, 24);
            this.btnSMSSeviceNew.TabIndex = 10;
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
            this.btnInvoiceList1.Click += new System.EventHandler(this.btnInvoiceList1_Click);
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
            this.btnsalesRegister.Click += new System.EventHandler(this.btnsalesRegister_Click);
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
            this.btnFilter.Location = new System.Drawing.Point(953, 13);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(46, 25);
            this.btnFilter.TabIndex = 32;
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
            this.lblHeader.Location = new System.Drawing.Point(172, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(729, 43);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "INVOICE  LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.alstFilter);
            this.groupBox1.Controls.Add(this.txtInvoiceNo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(4, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1004, 47);
            this.groupBox1.TabIndex = 179;
            this.groupBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.IndianRed;
            this.label5.Location = new System.Drawing.Point(347, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 17);
            this.label5.TabIndex = 33;
            this.label5.Text = "Customer";
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(16, 9);
            this.amPeriod.Month = "1";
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
            this.label10.Location = new System.Drawing.Point(5, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "&0";
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new System.Drawing.Point(417, 15);
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.SelId = 0;
            this.alstFilter.SelText = "";
            this.alstFilter.Size = new System.Drawing.Size(233, 22);
            this.alstFilter.TabIndex = 4;
            this.alstFilter.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstFilter.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(730, 15);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(143, 21);
            this.txtInvoiceNo.TabIndex = 6;
            this.txtInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(656, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 17);
            this.label3.TabIndex = 5;
            this.label3.Text = "&2 Inv No:";
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.chkshowLastyer);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork1.Location = new System.Drawing.Point(4, 62);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 491);
            this.gbWork1.TabIndex = 0;
            this.gbWork1.TabStop = false;
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.AutoSize = true;
            this.chkshowLastyer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkshowLastyer.Location = new System.Drawing.Point(88, 13);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Size = new System.Drawing.Size(117, 19);
            this.chkshowLastyer.TabIndex = 1;
            this.chkshowLastyer.Text = "LastYear Record";
            this.chkshowLastyer.UseVisualStyleBackColor = true;
            this.chkshowLastyer.Visible = false;
            this.chkshowLastyer.CheckedChanged += new System.EventHandler(this.chkshowLastyer_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(3, 36);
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
            this.dataGridView1.Size = new System.Drawing.Size(975, 449);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // Check
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = false;
            this.Check.DefaultCellStyle = dataGridViewCellStyle4;
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.ReadOnly = true;
            this.Check.Width = 20;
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
            this.txtSerch.TabIndex = 6;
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
            // 
            // frmInvoiceCALRIVIOList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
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
            this.Name = "frmInvoiceCALRIVIOList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InvoiceList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmInvoiceCALRIVIOList_Load);
            this.Activated += new System.EventHandler(this.frmInvoiceCALRIVIOList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceCALRIVIOList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceCALRIVIOList_KeyPress);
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

        #endregion

        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Button btnInvoiceList1;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.Button btnPackingSlip;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnsalesRegister;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnUpdateLRNo;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private ObbeNix.ObbeNixGrid alstFilter;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.GroupBox groupBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.Button btnAttachMent;
        private System.Windows.Forms.Button btnShow;
    }
}
