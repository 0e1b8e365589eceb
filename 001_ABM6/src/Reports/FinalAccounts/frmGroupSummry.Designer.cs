namespace ABM_6.Reports.FinalAccounts
{
    partial class frmGroupSummry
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
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkRemarks = new System.Windows.Forms.CheckBox();
            this.optWithoutAdd = new System.Windows.Forms.RadioButton();
            this.OptWithAddress = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnShowLedger = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtstate = new System.Windows.Forms.TextBox();
            this.alstagent = new ObbeNix.ObbeNixGrid();
            this.lblAgent = new System.Windows.Forms.Label();
            this.cmbAmt = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbSubGroup = new System.Windows.Forms.ComboBox();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnfilter = new System.Windows.Forms.Button();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.cmbsortby = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkTransaction = new System.Windows.Forms.CheckBox();
            this.chkClosingDetail = new System.Windows.Forms.CheckBox();
            this.chkDetail = new System.Windows.Forms.CheckBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.amPeriod.FromDate = new System.DateTime(2012, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(16, 9);
            this.amPeriod.Month = "0";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new System.DateTime(2020, 6, 13, 14, 55, 32, 765);
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1018, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkRemarks);
            this.pnlFooter.Controls.Add(this.optWithoutAdd);
            this.pnlFooter.Controls.Add(this.OptWithAddress);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnShowLedger);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 0;
            // 
            // chkRemarks
            // 
            this.chkRemarks.AutoSize = true;
            this.chkRemarks.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkRemarks.Location = new System.Drawing.Point(615, 9);
            this.chkRemarks.Name = "chkRemarks";
            this.chkRemarks.Size = new System.Drawing.Size(110, 21);
            this.chkRemarks.TabIndex = 55;
            this.chkRemarks.Text = "With Reamrks";
            this.chkRemarks.UseVisualStyleBackColor = true;
            // 
            // optWithoutAdd
            // 
            this.optWithoutAdd.AutoSize = true;
            this.optWithoutAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.optWithoutAdd.ForeColor = System.Drawing.Color.White;
            this.optWithoutAdd.Location = new System.Drawing.Point(140, 7);
            this.optWithoutAdd.Name = "optWithoutAdd";
            this.optWithoutAdd.Size = new System.Drawing.Size(103, 21);
            this.optWithoutAdd.TabIndex = 1;
            this.optWithoutAdd.TabStop = true;
            this.optWithoutAdd.Text = "&Without Add";
            this.optWithoutAdd.UseVisualStyleBackColor = true;
            // 
            // OptWithAddress
            // 
            this.OptWithAddress.AutoSize = true;
            this.OptWithAddress.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.OptWithAddress.ForeColor = System.Drawing.Color.White;
            this.OptWithAddress.Location = new System.Drawing.Point(52, 8);
            this.OptWithAddress.Name = "OptWithAddress";
            this.OptWithAddress.Size = new System.Drawing.Size(82, 21);
            this.OptWithAddress.TabIndex = 0;
            this.OptWithAddress.TabStop = true;
            this.OptWithAddress.Text = "With &Add";
            this.OptWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(890, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnShowLedger
            // 
            this.btnShowLedger.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowLedger.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShowLedger.ForeColor = System.Drawing.Color.Purple;
            this.btnShowLedger.Location = new System.Drawing.Point(748, 6);
            this.btnShowLedger.Name = "btnShowLedger";
            this.btnShowLedger.Size = new System.Drawing.Size(133, 26);
            this.btnShowLedger.TabIndex = 4;
            this.btnShowLedger.Text = "Show Ledger";
            this.btnShowLedger.UseVisualStyleBackColor = true;
            this.btnShowLedger.Click += new System.EventHandler(this.btnShowLedger_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(514, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 25);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(266, 8);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(242, 24);
            this.cmbPrintList.TabIndex = 2;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(4, 33);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1008, 570);
            this.gbWork.TabIndex = 51;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtstate);
            this.groupBox1.Controls.Add(this.alstagent);
            this.groupBox1.Controls.Add(this.lblAgent);
            this.groupBox1.Controls.Add(this.cmbAmt);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cmbSubGroup);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.txtAmountTo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtAmountFrom);
            this.groupBox1.Controls.Add(this.cmbGroup);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.btnfilter);
            this.groupBox1.Location = new System.Drawing.Point(4, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1001, 64);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.IndianRed;
            this.label5.Location = new System.Drawing.Point(838, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 17);
            this.label5.TabIndex = 14;
            this.label5.Text = "State:";
            // 
            // txtstate
            // 
            this.txtstate.Location = new System.Drawing.Point(888, 11);
            this.txtstate.Name = "txtstate";
            this.txtstate.Size = new System.Drawing.Size(111, 21);
            this.txtstate.TabIndex = 15;
            this.txtstate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtstate_KeyDown);
            // 
            // alstagent
            // 
            this.alstagent.Location = new System.Drawing.Point(722, 37);
            this.alstagent.Name = "alstagent";
            this.alstagent.SelId = 0;
            this.alstagent.SelText = "";
            this.alstagent.Size = new System.Drawing.Size(118, 22);
            this.alstagent.TabIndex = 18;
            this.alstagent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstagent_SelIndexChanged);
            this.alstagent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstagent_ShowList);
            // 
            // lblAgent
            // 
            this.lblAgent.AutoSize = true;
            this.lblAgent.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAgent.ForeColor = System.Drawing.Color.IndianRed;
            this.lblAgent.Location = new System.Drawing.Point(667, 41);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Size = new System.Drawing.Size(47, 17);
            this.lblAgent.TabIndex = 17;
            this.lblAgent.Text = "Agent:";
            // 
            // cmbAmt
            // 
            this.cmbAmt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAmt.FormattingEnabled = true;
            this.cmbAmt.Location = new System.Drawing.Point(288, 38);
            this.cmbAmt.Name = "cmbAmt";
            this.cmbAmt.Size = new System.Drawing.Size(111, 23);
            this.cmbAmt.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(3, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "&0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.IndianRed;
            this.label1.Location = new System.Drawing.Point(5, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 17);
            this.label1.TabIndex = 6;
            this.label1.Text = "&3 Name :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(401, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "&1 Group  :";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.IndianRed;
            this.label9.Location = new System.Drawing.Point(551, 40);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(26, 17);
            this.label9.TabIndex = 11;
            this.label9.Text = "To:";
            // 
            // cmbSubGroup
            // 
            this.cmbSubGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubGroup.FormattingEnabled = true;
            this.cmbSubGroup.Location = new System.Drawing.Point(722, 11);
            this.cmbSubGroup.Name = "cmbSubGroup";
            this.cmbSubGroup.Size = new System.Drawing.Size(111, 23);
            this.cmbSubGroup.TabIndex = 5;
            this.cmbSubGroup.SelectedIndexChanged += new System.EventHandler(this.cmbSubGroup_SelectedIndexChanged);
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(577, 38);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Size = new System.Drawing.Size(71, 21);
            this.txtAmountTo.TabIndex = 12;
            this.txtAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(649, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "Sub Group";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.IndianRed;
            this.label8.Location = new System.Drawing.Point(403, 40);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 17);
            this.label8.TabIndex = 9;
            this.label8.Text = "&4Amt From";
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(477, 38);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Size = new System.Drawing.Size(71, 21);
            this.txtAmountFrom.TabIndex = 10;
            this.txtAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(477, 13);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(171, 23);
            this.cmbGroup.TabIndex = 3;
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(79, 38);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(203, 21);
            this.txtName.TabIndex = 7;
            // 
            // btnfilter
            // 
            this.btnfilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnfilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnfilter.ForeColor = System.Drawing.Color.Purple;
            this.btnfilter.Location = new System.Drawing.Point(934, 33);
            this.btnfilter.Name = "btnfilter";
            this.btnfilter.Size = new System.Drawing.Size(65, 24);
            this.btnfilter.TabIndex = 13;
            this.btnfilter.Text = "&Filter";
            this.btnfilter.UseVisualStyleBackColor = true;
            this.btnfilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.cmbsortby);
            this.gbWork1.Controls.Add(this.label6);
            this.gbWork1.Controls.Add(this.chkTransaction);
            this.gbWork1.Controls.Add(this.chkClosingDetail);
            this.gbWork1.Controls.Add(this.chkDetail);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Location = new System.Drawing.Point(4, 77);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1001, 489);
            this.gbWork1.TabIndex = 0;
            this.gbWork1.TabStop = false;
            // 
            // cmbsortby
            // 
            this.cmbsortby.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsortby.FormattingEnabled = true;
            this.cmbsortby.Location = new System.Drawing.Point(530, 9);
            this.cmbsortby.Name = "cmbsortby";
            this.cmbsortby.Size = new System.Drawing.Size(111, 23);
            this.cmbsortby.TabIndex = 17;
            this.cmbsortby.Visible = false;
            this.cmbsortby.SelectedIndexChanged += new System.EventHandler(this.cmbsortby_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(464, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 17);
            this.label6.TabIndex = 16;
            this.label6.Text = "Sort by : ";
            this.label6.Visible = false;
            // 
            // chkTransaction
            // 
            this.chkTransaction.AutoSize = true;
            this.chkTransaction.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkTransaction.Location = new System.Drawing.Point(314, 13);
            this.chkTransaction.Name = "chkTransaction";
            this.chkTransaction.Size = new System.Drawing.Size(119, 21);
            this.chkTransaction.TabIndex = 23;
            this.chkTransaction.Text = "Transaction  > 0";
            this.chkTransaction.UseVisualStyleBackColor = true;
            this.chkTransaction.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // chkClosingDetail
            // 
            this.chkClosingDetail.AutoSize = true;
            this.chkClosingDetail.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkClosingDetail.Location = new System.Drawing.Point(222, 12);
            this.chkClosingDetail.Name = "chkClosingDetail";
            this.chkClosingDetail.Size = new System.Drawing.Size(86, 21);
            this.chkClosingDetail.TabIndex = 22;
            this.chkClosingDetail.Text = "Closing >0";
            this.chkClosingDetail.UseVisualStyleBackColor = true;
            this.chkClosingDetail.CheckedChanged += new System.EventHandler(this.chkClosingDetail_CheckedChanged);
            // 
            // chkDetail
            // 
            this.chkDetail.AutoSize = true;
            this.chkDetail.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkDetail.Location = new System.Drawing.Point(103, 13);
            this.chkDetail.Name = "chkDetail";
            this.chkDetail.Size = new System.Drawing.Size(97, 21);
            this.chkDetail.TabIndex = 21;
            this.chkDetail.Text = "Opening > 0";
            this.chkDetail.UseVisualStyleBackColor = true;
            this.chkDetail.CheckedChanged += new System.EventHandler(this.chkDetail_CheckedChanged);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(5, 11);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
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
            this.txtSerch.Size = new System.Drawing.Size(250, 21);
            this.txtSerch.TabIndex = 1;
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(5, 35);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(967, 446);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridView1_SortCompare);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 49;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(7, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(1004, 43);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Group Summary\r\n";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmGroupSummry
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmGroupSummry";
            this.Text = "frmGroupSummry";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmGroupSummry_Load);
            this.Activated += new System.EventHandler(this.frmGroupSummry_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGroupSummry_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmGroupSummry_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbSubGroup;
        private System.Windows.Forms.Label label2;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnfilter;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Button btnShowLedger;
        private System.Windows.Forms.ComboBox cmbAmt;
        private System.Windows.Forms.RadioButton optWithoutAdd;
        private System.Windows.Forms.RadioButton OptWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkDetail;
        private System.Windows.Forms.CheckBox chkClosingDetail;
        private System.Windows.Forms.CheckBox chkRemarks;
        private System.Windows.Forms.CheckBox chkTransaction;
        private ObbeNix.ObbeNixGrid alstagent;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtstate;
        private System.Windows.Forms.ComboBox cmbsortby;
        private System.Windows.Forms.Label label6;
    }
}
