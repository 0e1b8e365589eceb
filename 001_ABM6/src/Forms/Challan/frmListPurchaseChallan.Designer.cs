namespace ABM_6.Forms.Challan
{
    partial class frmListPurchaseChallan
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListPurchaseChallan));
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnStockTransfer = new System.Windows.Forms.Button();
            this.btnManualClear = new System.Windows.Forms.Button();
            this.btnGSTInvoice = new System.Windows.Forms.Button();
            this.cmbInvoiceType = new System.Windows.Forms.ComboBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.OptWithAddress = new System.Windows.Forms.RadioButton();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSupp = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.BtnView = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.optWithoutAdd = new System.Windows.Forms.RadioButton();
            this.btndirectInvoice = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.chkwithRate = new System.Windows.Forms.CheckBox();
            this.btnTransport = new System.Windows.Forms.Button();
            this.btnPrintList = new System.Windows.Forms.Button();
            this.btnPrint1 = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPurcInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlFooter.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).BeginInit();
            this.gbMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbFilter
            // 
            this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter.FormattingEnabled = true;
            this.cmbFilter.Location = new System.Drawing.Point(373, 11);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new System.Drawing.Size(88, 23);
            this.cmbFilter.TabIndex = 2;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnStockTransfer);
            this.pnlFooter.Controls.Add(this.btnManualClear);
            this.pnlFooter.Controls.Add(this.btnGSTInvoice);
            this.pnlFooter.Controls.Add(this.cmbInvoiceType);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.OptWithAddress);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnSupp);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.BtnView);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.optWithoutAdd);
            this.pnlFooter.Controls.Add(this.btndirectInvoice);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.chkwithRate);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // btnStockTransfer
            // 
            this.btnStockTransfer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStockTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStockTransfer.ForeColor = System.Drawing.Color.Purple;
            this.btnStockTransfer.Location = new System.Drawing.Point(424, 12);
            this.btnStockTransfer.Name = "btnStockTransfer";
            this.btnStockTransfer.Size = new System.Drawing.Size(62, 25);
            this.btnStockTransfer.TabIndex = 24;
            this.btnStockTransfer.Text = "&Stock";
            this.btnStockTransfer.UseVisualStyleBackColor = true;
            this.btnStockTransfer.Visible = false;
            this.btnStockTransfer.Click += new System.EventHandler(this.btnStockTransfer_Click);
            // 
            // btnManualClear
            // 
            this.btnManualClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnManualClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManualClear.ForeColor = System.Drawing.Color.Purple;
            this.btnManualClear.Location = new System.Drawing.Point(492, 12);
            this.btnManualClear.Name = "btnManualClear";
            this.btnManualClear.Size = new System.Drawing.Size(69, 25);
            this.btnManualClear.TabIndex = 23;
            this.btnManualClear.Text = "&M.Clear";
            this.btnManualClear.UseVisualStyleBackColor = true;
            this.btnManualClear.Click += new System.EventHandler(this.btnManualClear_Click);
            // 
            // btnGSTInvoice
            // 
            this.btnGSTInvoice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGSTInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGSTInvoice.ForeColor = System.Drawing.Color.Purple;
            this.btnGSTInvoice.Location = new System.Drawing.Point(636, 12);
            this.btnGSTInvoice.Name = "btnGSTInvoice";
            this.btnGSTInvoice.Size = new System.Drawing.Size(99, 25);
            this.btnGSTInvoice.TabIndex = 22;
            this.btnGSTInvoice.Text = "&GST Purchase";
            this.btnGSTInvoice.UseVisualStyleBackColor = true;
            this.btnGSTInvoice.Click += new System.EventHandler(this.btnGSTInvoice_Click);
            // 
            // cmbInvoiceType
            // 
            this.cmbInvoiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInvoiceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInvoiceType.FormattingEnabled = true;
            this.cmbInvoiceType.Location = new System.Drawing.Point(140, 72);
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Size = new System.Drawing.Size(109, 24);
            this.cmbInvoiceType.TabIndex = 20;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(247, 13);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(119, 21);
            this.cmbPrintList.TabIndex = 4;
            // 
            // OptWithAddress
            // 
            this.OptWithAddress.AutoSize = true;
            this.OptWithAddress.Checked = true;
            this.OptWithAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OptWithAddress.Location = new System.Drawing.Point(7, 0);
            this.OptWithAddress.Name = "OptWithAddress";
            this.OptWithAddress.Size = new System.Drawing.Size(100, 17);
            this.OptWithAddress.TabIndex = 0;
            this.OptWithAddress.TabStop = true;
            this.OptWithAddress.Text = "With &Address";
            this.OptWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(367, 14);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(51, 24);
            this.btnPrint.TabIndex = 5;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click_1);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(903, 11);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(61, 25);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSupp
            // 
            this.btnSupp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSupp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSupp.ForeColor = System.Drawing.Color.Purple;
            this.btnSupp.Location = new System.Drawing.Point(567, 12);
            this.btnSupp.Name = "btnSupp";
            this.btnSupp.Size = new System.Drawing.Size(69, 25);
            this.btnSupp.TabIndex = 6;
            this.btnSupp.Text = "&Supp";
            this.btnSupp.UseVisualStyleBackColor = true;
            this.btnSupp.Click += new System.EventHandler(this.btnSupp_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(861, 11);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(42, 25);
            this.btnEdit.TabIndex = 9;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // BtnView
            // 
            this.BtnView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnView.ForeColor = System.Drawing.Color.Purple;
            this.BtnView.Location = new System.Drawing.Point(812, 11);
            this.BtnView.Name = "BtnView";
            this.BtnView.Size = new System.Drawing.Size(49, 25);
            this.BtnView.TabIndex = 8;
            this.BtnView.Text = "&View";
            this.BtnView.UseVisualStyleBackColor = true;
            this.BtnView.Click += new System.EventHandler(this.BtnView_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(964, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 25);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // optWithoutAdd
            // 
            this.optWithoutAdd.AutoSize = true;
            this.optWithoutAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optWithoutAdd.Location = new System.Drawing.Point(7, 15);
            this.optWithoutAdd.Name = "optWithoutAdd";
            this.optWithoutAdd.Size = new System.Drawing.Size(118, 17);
            this.optWithoutAdd.TabIndex = 1;
            this.optWithoutAdd.Text = "&Without Address";
            this.optWithoutAdd.UseVisualStyleBackColor = true;
            // 
            // btndirectInvoice
            // 
            this.btndirectInvoice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btndirectInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btndirectInvoice.ForeColor = System.Drawing.Color.Purple;
            this.btndirectInvoice.Location = new System.Drawing.Point(735, 12);
            this.btndirectInvoice.Name = "btndirectInvoice";
            this.btndirectInvoice.Size = new System.Drawing.Size(77, 25);
            this.btndirectInvoice.TabIndex = 7;
            this.btndirectInvoice.Text = "&Purchase";
            this.btndirectInvoice.UseVisualStyleBackColor = true;
            this.btndirectInvoice.Click += new System.EventHandler(this.btndirectInvoice_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintPreview.Location = new System.Drawing.Point(124, 0);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(110, 19);
            this.chkPrintPreview.TabIndex = 2;
            this.chkPrintPreview.Text = "Prin&t Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // chkwithRate
            // 
            this.chkwithRate.AutoSize = true;
            this.chkwithRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkwithRate.Location = new System.Drawing.Point(124, 22);
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Size = new System.Drawing.Size(92, 19);
            this.chkwithRate.TabIndex = 3;
            this.chkwithRate.Text = "With  &Rate";
            this.chkwithRate.UseVisualStyleBackColor = true;
            // 
            // btnTransport
            // 
            this.btnTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTransport.ForeColor = System.Drawing.Color.Purple;
            this.btnTransport.Location = new System.Drawing.Point(241, 373);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Size = new System.Drawing.Size(87, 25);
            this.btnTransport.TabIndex = 5;
            this.btnTransport.Text = "&Transport";
            this.btnTransport.UseVisualStyleBackColor = true;
            this.btnTransport.Visible = false;
            this.btnTransport.Click += new System.EventHandler(this.btnTransport_Click);
            // 
            // btnPrintList
            // 
            this.btnPrintList.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintList.ForeColor = System.Drawing.Color.Purple;
            this.btnPrintList.Location = new System.Drawing.Point(328, 373);
            this.btnPrintList.Name = "btnPrintList";
            this.btnPrintList.Size = new System.Drawing.Size(76, 25);
            this.btnPrintList.TabIndex = 6;
            this.btnPrintList.Text = "Print&List";
            this.btnPrintList.UseVisualStyleBackColor = true;
            this.btnPrintList.Visible = false;
            this.btnPrintList.Click += new System.EventHandler(this.btnInvoiceList1_Click);
            // 
            // btnPrint1
            // 
            this.btnPrint1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint1.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint1.Location = new System.Drawing.Point(191, 373);
            this.btnPrint1.Name = "btnPrint1";
            this.btnPrint1.Size = new System.Drawing.Size(50, 25);
            this.btnPrint1.TabIndex = 4;
            this.btnPrint1.Text = "&Print";
            this.btnPrint1.UseVisualStyleBackColor = true;
            this.btnPrint1.Visible = false;
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.ForeColor = System.Drawing.Color.Purple;
            this.btnFilter.Location = new System.Drawing.Point(906, 11);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(82, 25);
            this.btnFilter.TabIndex = 22;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.alstFilter);
            this.groupBox1.Controls.Add(this.txtLrNo);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtPurcInvNo);
            this.groupBox1.Controls.Add(this.txtInvoiceNo);
            this.groupBox1.Controls.Add(this.CmbUser);
            this.groupBox1.Controls.Add(this.cmbFilter);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtAmountFrom);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.txtAmountTo);
            this.groupBox1.Controls.Add(this.cmbPaidType);
            this.groupBox1.Controls.Add(this.txtTransport);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(4, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1003, 64);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(19, 10);
            this.amPeriod.Month = "0";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 0;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new System.Drawing.Point(466, 12);
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.SelId = 0;
            this.alstFilter.SelText = "";
            this.alstFilter.Size = new System.Drawing.Size(157, 22);
            this.alstFilter.TabIndex = 3;
            this.alstFilter.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstFilter.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(826, 14);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new System.Drawing.Size(74, 21);
            this.txtLrNo.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(903, 41);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 15);
            this.label7.TabIndex = 20;
            this.label7.Text = "&8";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(638, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "&EntryNo:";
            // 
            // txtPurcInvNo
            // 
            this.txtPurcInvNo.Location = new System.Drawing.Point(533, 38);
            this.txtPurcInvNo.Name = "txtPurcInvNo";
            this.txtPurcInvNo.Size = new System.Drawing.Size(90, 21);
            this.txtPurcInvNo.TabIndex = 15;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(699, 12);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(66, 21);
            this.txtInvoiceNo.TabIndex = 5;
            this.txtInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            // 
            // CmbUser
            // 
            this.CmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbUser.FormattingEnabled = true;
            this.CmbUser.Location = new System.Drawing.Point(920, 38);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new System.Drawing.Size(66, 23);
            this.CmbUser.TabIndex = 21;
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.IndianRed;
            this.label5.Location = new System.Drawing.Point(464, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "ChallanNo";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.IndianRed;
            this.label8.Location = new System.Drawing.Point(627, 41);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(67, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "&Amt From :";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(229, 38);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(118, 21);
            this.txtCity.TabIndex = 11;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(6, 41);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 13);
            this.label11.TabIndex = 8;
            this.label11.Text = "&4 Transport";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(350, 14);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(14, 13);
            this.label12.TabIndex = 1;
            this.label12.Text = "&1";
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(699, 38);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Size = new System.Drawing.Size(66, 21);
            this.txtAmountFrom.TabIndex = 17;
            this.txtAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(176, 41);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 13);
            this.label14.TabIndex = 10;
            this.label14.Text = "&5 City :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.IndianRed;
            this.label4.Location = new System.Drawing.Point(768, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "&3 LR No:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.IndianRed;
            this.label9.Location = new System.Drawing.Point(766, 41);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(30, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "To :";
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(826, 38);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Size = new System.Drawing.Size(74, 21);
            this.txtAmountTo.TabIndex = 19;
            this.txtAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaidType.FormattingEnabled = true;
            this.cmbPaidType.Location = new System.Drawing.Point(389, 38);
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Size = new System.Drawing.Size(72, 23);
            this.cmbPaidType.TabIndex = 13;
            this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(76, 38);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(97, 21);
            this.txtTransport.TabIndex = 9;
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(350, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "&5  Bill";
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.cmbCategory);
            this.gbWork1.Controls.Add(this.label6);
            this.gbWork1.Controls.Add(this.cmbStatus);
            this.gbWork1.Controls.Add(this.label1);
            this.gbWork1.Controls.Add(this.chkshowLastyer);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Controls.Add(this.btnPrintList);
            this.gbWork1.Controls.Add(this.btnPrint1);
            this.gbWork1.Controls.Add(this.btnTransport);
            this.gbWork1.Location = new System.Drawing.Point(4, 73);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1003, 481);
            this.gbWork1.TabIndex = 1;
            this.gbWork1.TabStop = false;
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(294, 12);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(110, 23);
            this.cmbStatus.TabIndex = 25;
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(248, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "&Status";
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.AutoSize = true;
            this.chkshowLastyer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkshowLastyer.Location = new System.Drawing.Point(103, 11);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Size = new System.Drawing.Size(117, 19);
            this.chkshowLastyer.TabIndex = 35;
            this.chkshowLastyer.Text = "LastYear Record";
            this.chkshowLastyer.UseVisualStyleBackColor = true;
            this.chkshowLastyer.CheckedChanged += new System.EventHandler(this.chkshowLastyer_CheckedChanged);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSelectAll.Location = new System.Drawing.Point(6, 11);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(86, 19);
            this.chkSelectAll.TabIndex = 10;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // dataGridView1
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(5, 38);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.Size = new System.Drawing.Size(988, 437);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // imgSerch
            // 
            this.imgSerch.BackColor = System.Drawing.Color.Transparent;
            this.imgSerch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSerch.BackgroundImage")));
            this.imgSerch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgSerch.Location = new System.Drawing.Point(956, 14);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new System.Drawing.Size(27, 18);
            this.imgSerch.TabIndex = 19;
            this.imgSerch.TabStop = false;
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new System.Drawing.Size(250, 21);
            this.txtSerch.TabIndex = 11;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 6;
            this.gbMain.TabStop = false;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 45;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(339, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "PURCHASE CHALLAN LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(512, 12);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(191, 23);
            this.cmbCategory.TabIndex = 116;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(409, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 17);
            this.label6.TabIndex = 117;
            this.label6.Text = "Purchase  Type:";
            // 
            // frmListPurchaseChallan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1041, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmListPurchaseChallan";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmChallanList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmListPurchaseChallan_Load);
            this.Activated += new System.EventHandler(this.frmListPurchaseChallan_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmListPurchaseChallan_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmListPurchaseChallan_KeyPress);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.ComboBox cmbInvoiceType;
        private System.Windows.Forms.RadioButton optWithoutAdd;
        private System.Windows.Forms.RadioButton OptWithAddress;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkwithRate;
        private System.Windows.Forms.Button btnPrint1;
        private System.Windows.Forms.Button btndirectInvoice;
        private System.Windows.Forms.Button btnPrintList;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button BtnView;
        private System.Windows.Forms.TextBox txtPurcInvNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSupp;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.PictureBox imgSerch;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.GroupBox gbWork1;
        private ObbeNix.ObbeNixGrid alstFilter;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.Button btnGSTInvoice;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox groupBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Button btnManualClear;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnStockTransfer;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Label label6;
    }
}
