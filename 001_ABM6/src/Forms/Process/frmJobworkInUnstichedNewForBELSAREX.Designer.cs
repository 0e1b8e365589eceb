namespace ABM_6.Forms.Process
{
    partial class frmJobworkInUnstichedNewForBELSAREX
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

        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.gbContainer = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtCurrentMtrs = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkStockIn = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtTraRemarks = new System.Windows.Forms.TextBox();
            this.cmbYN = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtFaint = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtReturmNtrs = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtTotalUsedMtrs = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtCut = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtDamagedMtrs = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.alstItem = new ObbeNix.ObbeNix();
            this.label2 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtrate = new System.Windows.Forms.TextBox();
            this.cmbgrp = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtPcsIn = new System.Windows.Forms.TextBox();
            this.txtdamagedIn = new System.Windows.Forms.TextBox();
            this.txtUsedmtrs = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.DataGridView2 = new System.Windows.Forms.DataGridView();
            this.txtGivenMtrs = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtRcvdMtrs = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtpjobworkOut = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.alstWorker = new ObbeNix.ObbeNixGrid();
            this.txtprefixji = new System.Windows.Forms.TextBox();
            this.txtsuffixJo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNumJo = new System.Windows.Forms.TextBox();
            this.txtInvNojo = new System.Windows.Forms.TextBox();
            this.txtPendingMtrs = new System.Windows.Forms.TextBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtInvSuffix = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtid = new System.Windows.Forms.TextBox();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblPendingMtrs = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.gbContainer.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.gbContainer);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.label9);
            this.gbMain.Location = new System.Drawing.Point(7, 5);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1251, 764);
            this.gbMain.TabIndex = 4;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.pnlButtons);
            this.pnlFooter.Location = new System.Drawing.Point(9, 658);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1139, 62);
            this.pnlFooter.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.chkPrintPreview);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Location = new System.Drawing.Point(125, 3);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(629, 57);
            this.pnlButtons.TabIndex = 0;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintPreview.Location = new System.Drawing.Point(70, 14);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(110, 19);
            this.chkPrintPreview.TabIndex = 2;
            this.chkPrintPreview.Text = "Prin&t Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(319, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(219, 14);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 35);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // gbContainer
            // 
            this.gbContainer.Controls.Add(this.lblPendingMtrs);
            this.gbContainer.Controls.Add(this.label15);
            this.gbContainer.Controls.Add(this.txtCurrentMtrs);
            this.gbContainer.Controls.Add(this.label8);
            this.gbContainer.Controls.Add(this.groupBox4);
            this.gbContainer.Controls.Add(this.label10);
            this.gbContainer.Controls.Add(this.label11);
            this.gbContainer.Controls.Add(this.groupBox2);
            this.gbContainer.Controls.Add(this.txtGivenMtrs);
            this.gbContainer.Controls.Add(this.groupBox3);
            this.gbContainer.Controls.Add(this.txtRcvdMtrs);
            this.gbContainer.Controls.Add(this.groupBox1);
            this.gbContainer.Controls.Add(this.txtPendingMtrs);
            this.gbContainer.Controls.Add(this.dtpDate);
            this.gbContainer.Controls.Add(this.label4);
            this.gbContainer.Controls.Add(this.txtInvNo);
            this.gbContainer.Controls.Add(this.label17);
            this.gbContainer.Controls.Add(this.txtInvoiceNo);
            this.gbContainer.Controls.Add(this.label5);
            this.gbContainer.Controls.Add(this.txtSuffix);
            this.gbContainer.Controls.Add(this.txtRemarks);
            this.gbContainer.Controls.Add(this.txtInvSuffix);
            this.gbContainer.Controls.Add(this.txtPrefix);
            this.gbContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbContainer.ForeColor = System.Drawing.Color.Maroon;
            this.gbContainer.Location = new System.Drawing.Point(5, 73);
            this.gbContainer.Name = "gbContainer";
            this.gbContainer.Size = new System.Drawing.Size(1018, 571);
            this.gbContainer.TabIndex = 0;
            this.gbContainer.TabStop = false;
            this.gbContainer.Enter += new System.EventHandler(this.gbContainer_Enter);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Purple;
            this.label15.Location = new System.Drawing.Point(220, 153);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(98, 17);
            this.label15.TabIndex = 163;
            this.label15.Text = "Current Mtrs";
            // 
            // txtCurrentMtrs
            // 
            this.txtCurrentMtrs.Enabled = false;
            this.txtCurrentMtrs.Location = new System.Drawing.Point(218, 174);
            this.txtCurrentMtrs.Name = "txtCurrentMtrs";
            this.txtCurrentMtrs.Size = new System.Drawing.Size(104, 23);
            this.txtCurrentMtrs.TabIndex = 162;
            this.txtCurrentMtrs.TextChanged += new System.EventHandler(this.CurrentMtrsUsed_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(124, 154);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 17);
            this.label8.TabIndex = 160;
            this.label8.Text = "Rcvd Mtrs";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkStockIn);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.cmbUnit);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.txtTraRemarks);
            this.groupBox4.Controls.Add(this.cmbYN);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.txtFaint);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.txtReturmNtrs);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.txtTotalUsedMtrs);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.txtCut);
            this.groupBox4.Controls.Add(this.btnAdd);
            this.groupBox4.Controls.Add(this.txtDamagedMtrs);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.alstItem);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.txtrate);
            this.groupBox4.Controls.Add(this.cmbgrp);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.txtPcsIn);
            this.groupBox4.Controls.Add(this.txtdamagedIn);
            this.groupBox4.Controls.Add(this.txtUsedmtrs);
            this.groupBox4.Location = new System.Drawing.Point(6, 221);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(1007, 80);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            // 
            // chkStockIn
            // 
            this.chkStockIn.AutoSize = true;
            this.chkStockIn.Checked = true;
            this.chkStockIn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStockIn.Location = new System.Drawing.Point(923, 21);
            this.chkStockIn.Name = "chkStockIn";
            this.chkStockIn.Size = new System.Drawing.Size(62, 21);
            this.chkStockIn.TabIndex = 14;
            this.chkStockIn.Text = "Stock";
            this.chkStockIn.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.Purple;
            this.label25.Location = new System.Drawing.Point(820, 12);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(31, 26);
            this.label25.TabIndex = 167;
            this.label25.Text = "Rate\r\nType";
            // 
            // cmbUnit
            // 
            this.cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.Location = new System.Drawing.Point(813, 49);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(53, 24);
            this.cmbUnit.TabIndex = 11;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.ForeColor = System.Drawing.Color.Purple;
            this.label24.Location = new System.Drawing.Point(303, 19);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(49, 13);
            this.label24.TabIndex = 165;
            this.label24.Text = "Remarks";
            // 
            // txtTraRemarks
            // 
            this.txtTraRemarks.Location = new System.Drawing.Point(250, 49);
            this.txtTraRemarks.Name = "txtTraRemarks";
            this.txtTraRemarks.Size = new System.Drawing.Size(167, 23);
            this.txtTraRemarks.TabIndex = 2;
            // 
            // cmbYN
            // 
            this.cmbYN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYN.FormattingEnabled = true;
            this.cmbYN.Location = new System.Drawing.Point(921, 49);
            this.cmbYN.Name = "cmbYN";
            this.cmbYN.Size = new System.Drawing.Size(39, 24);
            this.cmbYN.TabIndex = 13;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.Purple;
            this.label23.Location = new System.Drawing.Point(709, 12);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(39, 26);
            this.label23.TabIndex = 163;
            this.label23.Text = "Round\r\nOff";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtFaint
            // 
            this.txtFaint.Location = new System.Drawing.Point(705, 49);
            this.txtFaint.Name = "txtFaint";
            this.txtFaint.Size = new System.Drawing.Size(48, 23);
            this.txtFaint.TabIndex = 9;
            this.txtFaint.TextChanged += new System.EventHandler(this.txtFaint_TextChanged);
            this.txtFaint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFaint_KeyPress);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.Purple;
            this.label14.Location = new System.Drawing.Point(609, 12);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(39, 26);
            this.label14.TabIndex = 161;
            this.label14.Text = "Return\r\nMtrs";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtReturmNtrs
            // 
            this.txtReturmNtrs.Location = new System.Drawing.Point(597, 49);
            this.txtReturmNtrs.Name = "txtReturmNtrs";
            this.txtReturmNtrs.Size = new System.Drawing.Size(55, 23);
            this.txtReturmNtrs.TabIndex = 7;
            this.txtReturmNtrs.TextChanged += new System.EventHandler(this.txtReturmNtrs_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.Purple;
            this.label13.Location = new System.Drawing.Point(765, 13);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(34, 26);
            this.label13.TabIndex = 159;
            this.label13.Text = "Total \r\nMtrs";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label13.Click += new System.EventHandler(this.label13_Click);
            // 
            // txtTotalUsedMtrs
            // 
            this.txtTotalUsedMtrs.Enabled = false;
            this.txtTotalUsedMtrs.Location = new System.Drawing.Point(752, 49);
            this.txtTotalUsedMtrs.Name = "txtTotalUsedMtrs";
            this.txtTotalUsedMtrs.Size = new System.Drawing.Size(60, 23);
            this.txtTotalUsedMtrs.TabIndex = 10;
            this.txtTotalUsedMtrs.TextChanged += new System.EventHandler(this.txtTotalUsedMtrs_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.Purple;
            this.label12.Location = new System.Drawing.Point(514, 19);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(23, 13);
            this.label12.TabIndex = 157;
            this.label12.Text = "Cut";
            // 
            // txtCut
            // 
            this.txtCut.Location = new System.Drawing.Point(501, 49);
            this.txtCut.Name = "txtCut";
            this.txtCut.Size = new System.Drawing.Size(43, 23);
            this.txtCut.TabIndex = 5;
            this.txtCut.TextChanged += new System.EventHandler(this.txtCut_TextChanged);
            this.txtCut.Leave += new System.EventHandler(this.txtCut_Leave);
            this.txtCut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCut_KeyPress);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(961, 49);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(41, 25);
            this.btnAdd.TabIndex = 15;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtDamagedMtrs
            // 
            this.txtDamagedMtrs.Location = new System.Drawing.Point(651, 49);
            this.txtDamagedMtrs.Name = "txtDamagedMtrs";
            this.txtDamagedMtrs.Size = new System.Drawing.Size(55, 23);
            this.txtDamagedMtrs.TabIndex = 8;
            this.txtDamagedMtrs.TextChanged += new System.EventHandler(this.txtDamagedMtrs_TextChanged);
            this.txtDamagedMtrs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDamagedMtrs_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(661, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 26);
            this.label7.TabIndex = 155;
            this.label7.Text = "Dmgd\r\nMtrs";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.Purple;
            this.label19.Location = new System.Drawing.Point(463, 13);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(35, 26);
            this.label19.TabIndex = 152;
            this.label19.Text = "Dmgd\r\nPCS";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.Purple;
            this.label22.Location = new System.Drawing.Point(140, 19);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(57, 13);
            this.label22.TabIndex = 150;
            this.label22.Text = "Design No";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.Purple;
            this.label16.Location = new System.Drawing.Point(24, 19);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(62, 13);
            this.label16.TabIndex = 142;
            this.label16.Text = "Item Group ";
            // 
            // alstItem
            // 
            this.alstItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstItem.Location = new System.Drawing.Point(105, 44);
            this.alstItem.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.alstItem.Name = "alstItem";
            this.alstItem.SelId = 0;
            this.alstItem.SelText = "";
            this.alstItem.SelText2 = "";
            this.alstItem.ShowDefault = false;
            this.alstItem.Size = new System.Drawing.Size(145, 30);
            this.alstItem.TabIndex = 1;
            this.alstItem.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstItem_SelIndexChanged);
            this.alstItem.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstItem_ShowList);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(869, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 154;
            this.label2.Text = "Rate";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.Purple;
            this.label20.Location = new System.Drawing.Point(421, 19);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(37, 13);
            this.label20.TabIndex = 151;
            this.label20.Text = "Pcs In";
            // 
            // txtrate
            // 
            this.txtrate.Location = new System.Drawing.Point(867, 49);
            this.txtrate.Name = "txtrate";
            this.txtrate.Size = new System.Drawing.Size(53, 23);
            this.txtrate.TabIndex = 12;
            this.txtrate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtrate.TextChanged += new System.EventHandler(this.txtRate_TextChanged);
            this.txtrate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress_1);
            // 
            // cmbgrp
            // 
            this.cmbgrp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbgrp.FormattingEnabled = true;
            this.cmbgrp.Location = new System.Drawing.Point(4, 48);
            this.cmbgrp.Name = "cmbgrp";
            this.cmbgrp.Size = new System.Drawing.Size(101, 24);
            this.cmbgrp.TabIndex = 0;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.Purple;
            this.label18.Location = new System.Drawing.Point(557, 13);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(32, 26);
            this.label18.TabIndex = 153;
            this.label18.Text = "Used\r\n Mtrs";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPcsIn
            // 
            this.txtPcsIn.Location = new System.Drawing.Point(417, 49);
            this.txtPcsIn.Name = "txtPcsIn";
            this.txtPcsIn.Size = new System.Drawing.Size(43, 23);
            this.txtPcsIn.TabIndex = 3;
            this.txtPcsIn.TextChanged += new System.EventHandler(this.txtPcsIn_TextChanged);
            this.txtPcsIn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPcsIn_KeyPress);
            // 
            // txtdamagedIn
            // 
            this.txtdamagedIn.Location = new System.Drawing.Point(459, 49);
            this.txtdamagedIn.Name = "txtdamagedIn";
            this.txtdamagedIn.Size = new System.Drawing.Size(43, 23);
            this.txtdamagedIn.TabIndex = 4;
            this.txtdamagedIn.TextChanged += new System.EventHandler(this.txtdamagedIn_TextChanged);
            this.txtdamagedIn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtdamagedIn_KeyPress);
            // 
            // txtUsedmtrs
            // 
            this.txtUsedmtrs.Location = new System.Drawing.Point(543, 49);
            this.txtUsedmtrs.Name = "txtUsedmtrs";
            this.txtUsedmtrs.Size = new System.Drawing.Size(55, 23);
            this.txtUsedmtrs.TabIndex = 6;
            this.txtUsedmtrs.TextChanged += new System.EventHandler(this.txtsorted_TextChanged);
            this.txtUsedmtrs.Leave += new System.EventHandler(this.txtUsedmtrs_Leave);
            this.txtUsedmtrs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtsorted_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Purple;
            this.label10.Location = new System.Drawing.Point(21, 153);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(86, 17);
            this.label10.TabIndex = 159;
            this.label10.Text = "Given Mtrs";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(321, 154);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(103, 17);
            this.label11.TabIndex = 161;
            this.label11.Text = "Pending Mtrs";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.DataGridView2);
            this.groupBox2.Location = new System.Drawing.Point(6, 297);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(973, 251);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            // 
            // DataGridView2
            // 
            this.DataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView2.Location = new System.Drawing.Point(6, 22);
            this.DataGridView2.MultiSelect = false;
            this.DataGridView2.Name = "DataGridView2";
            this.DataGridView2.ReadOnly = true;
            this.DataGridView2.RowHeadersVisible = false;
            this.DataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView2.Size = new System.Drawing.Size(961, 220);
            this.DataGridView2.TabIndex = 0;
            this.DataGridView2.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.DataGridView2_UserDeletingRow);
            this.DataGridView2.DoubleClick += new System.EventHandler(this.DataGridView2_DoubleClick);
            this.DataGridView2.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.DataGridView2_UserDeletedRow);
            this.DataGridView2.DragEnter += new System.Windows.Forms.DragEventHandler(this.DataGridView2_DragEnter);
            this.DataGridView2.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView2_CellEnter);
            this.DataGridView2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView2_CellContentClick);
            // 
            // txtGivenMtrs
            // 
            this.txtGivenMtrs.Enabled = false;
            this.txtGivenMtrs.Location = new System.Drawing.Point(10, 174);
            this.txtGivenMtrs.Name = "txtGivenMtrs";
            this.txtGivenMtrs.Size = new System.Drawing.Size(104, 23);
            this.txtGivenMtrs.TabIndex = 156;
            this.txtGivenMtrs.TextChanged += new System.EventHandler(this.txtGivenMtrs_TextChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dataGridView1);
            this.groupBox3.Location = new System.Drawing.Point(451, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(561, 210);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 19);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(423, 177);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            // 
            // txtRcvdMtrs
            // 
            this.txtRcvdMtrs.Enabled = false;
            this.txtRcvdMtrs.Location = new System.Drawing.Point(114, 174);
            this.txtRcvdMtrs.Name = "txtRcvdMtrs";
            this.txtRcvdMtrs.Size = new System.Drawing.Size(104, 23);
            this.txtRcvdMtrs.TabIndex = 157;
            this.txtRcvdMtrs.TextChanged += new System.EventHandler(this.txtRcvdMtrs_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtpjobworkOut);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.alstWorker);
            this.groupBox1.Controls.Add(this.txtprefixji);
            this.groupBox1.Controls.Add(this.txtsuffixJo);
            this.groupBox1.Controls.Add(this.txtInvoiceNumJo);
            this.groupBox1.Controls.Add(this.txtInvNojo);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(6, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(439, 69);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "JobOutDetails";
            // 
            // dtpjobworkOut
            // 
            this.dtpjobworkOut.CustomFormat = "dd/MM/yyyy ";
            this.dtpjobworkOut.Enabled = false;
            this.dtpjobworkOut.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpjobworkOut.Location = new System.Drawing.Point(337, 15);
            this.dtpjobworkOut.Name = "dtpjobworkOut";
            this.dtpjobworkOut.Size = new System.Drawing.Size(86, 23);
            this.dtpjobworkOut.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(5, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Worker Name :";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(16, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 17);
            this.label6.TabIndex = 112;
            this.label6.Text = "Job Out  No :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(283, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 17);
            this.label3.TabIndex = 18;
            this.label3.Text = "Date:";
            // 
            // alstWorker
            // 
            this.alstWorker.Enabled = false;
            this.alstWorker.Location = new System.Drawing.Point(123, 45);
            this.alstWorker.Name = "alstWorker";
            this.alstWorker.SelId = 0;
            this.alstWorker.SelText = "";
            this.alstWorker.Size = new System.Drawing.Size(300, 22);
            this.alstWorker.TabIndex = 2;
            this.alstWorker.Load += new System.EventHandler(this.alstCustomer_Load);
            this.alstWorker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstWorker_KeyPress);
            // 
            // txtprefixji
            // 
            this.txtprefixji.Enabled = false;
            this.txtprefixji.Location = new System.Drawing.Point(123, 16);
            this.txtprefixji.Name = "txtprefixji";
            this.txtprefixji.ReadOnly = true;
            this.txtprefixji.Size = new System.Drawing.Size(28, 23);
            this.txtprefixji.TabIndex = 0;
            this.txtprefixji.Text = "JI";
            // 
            // txtsuffixJo
            // 
            this.txtsuffixJo.Enabled = false;
            this.txtsuffixJo.Location = new System.Drawing.Point(251, 16);
            this.txtsuffixJo.Name = "txtsuffixJo";
            this.txtsuffixJo.ReadOnly = true;
            this.txtsuffixJo.Size = new System.Drawing.Size(29, 23);
            this.txtsuffixJo.TabIndex = 17;
            // 
            // txtInvoiceNumJo
            // 
            this.txtInvoiceNumJo.Enabled = false;
            this.txtInvoiceNumJo.Location = new System.Drawing.Point(187, 16);
            this.txtInvoiceNumJo.Name = "txtInvoiceNumJo";
            this.txtInvoiceNumJo.ReadOnly = true;
            this.txtInvoiceNumJo.Size = new System.Drawing.Size(64, 23);
            this.txtInvoiceNumJo.TabIndex = 16;
            // 
            // txtInvNojo
            // 
            this.txtInvNojo.Location = new System.Drawing.Point(151, 16);
            this.txtInvNojo.Name = "txtInvNojo";
            this.txtInvNojo.ReadOnly = true;
            this.txtInvNojo.Size = new System.Drawing.Size(36, 23);
            this.txtInvNojo.TabIndex = 15;
            // 
            // txtPendingMtrs
            // 
            this.txtPendingMtrs.Enabled = false;
            this.txtPendingMtrs.Location = new System.Drawing.Point(322, 174);
            this.txtPendingMtrs.Name = "txtPendingMtrs";
            this.txtPendingMtrs.Size = new System.Drawing.Size(104, 23);
            this.txtPendingMtrs.TabIndex = 158;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(361, 85);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(84, 23);
            this.dtpDate.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(4, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 17);
            this.label4.TabIndex = 1;
            this.label4.Text = "Job IN  No :";
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(128, 83);
            this.txtInvNo.MaxLength = 5;
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(39, 23);
            this.txtInvNo.TabIndex = 0;
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Purple;
            this.label17.Location = new System.Drawing.Point(11, 116);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(81, 17);
            this.label17.TabIndex = 143;
            this.label17.Text = "Remarks :";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Enabled = false;
            this.txtInvoiceNo.Location = new System.Drawing.Point(168, 83);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(66, 23);
            this.txtInvoiceNo.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(306, 87);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "Date :";
            // 
            // txtSuffix
            // 
            this.txtSuffix.Enabled = false;
            this.txtSuffix.Location = new System.Drawing.Point(235, 83);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.ReadOnly = true;
            this.txtSuffix.Size = new System.Drawing.Size(25, 23);
            this.txtSuffix.TabIndex = 4;
            this.txtSuffix.Text = "P1";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(98, 113);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRemarks.Size = new System.Drawing.Size(347, 36);
            this.txtRemarks.TabIndex = 2;
            // 
            // txtInvSuffix
            // 
            this.txtInvSuffix.Location = new System.Drawing.Point(260, 84);
            this.txtInvSuffix.Name = "txtInvSuffix";
            this.txtInvSuffix.Size = new System.Drawing.Size(40, 23);
            this.txtInvSuffix.TabIndex = 5;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Enabled = false;
            this.txtPrefix.Location = new System.Drawing.Point(98, 83);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(29, 23);
            this.txtPrefix.TabIndex = 2;
            this.txtPrefix.Text = "JI";
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.txtid);
            this.pnlHeader.Controls.Add(this.cmbsales);
            this.pnlHeader.Controls.Add(this.label21);
            this.pnlHeader.Location = new System.Drawing.Point(6, 19);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1139, 48);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(414, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(416, 35);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "ADD NEW JOB IN FOR PROCESS 1";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(46, 19);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 20);
            this.txtid.TabIndex = 1;
            this.txtid.Visible = false;
            // 
            // cmbsales
            // 
            this.cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsales.FormattingEnabled = true;
            this.cmbsales.Location = new System.Drawing.Point(188, 7);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new System.Drawing.Size(155, 21);
            this.cmbsales.TabIndex = 5;
            this.cmbsales.Visible = false;
            this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbsales_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.Purple;
            this.label21.Location = new System.Drawing.Point(138, 11);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 17);
            this.label21.TabIndex = 19;
            this.label21.Text = "A/c :";
            this.label21.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(362, 70);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 17);
            this.label9.TabIndex = 29;
            this.label9.Text = "Remarks:";
            this.label9.Visible = false;
            // 
            // lblPendingMtrs
            // 
            this.lblPendingMtrs.AutoSize = true;
            this.lblPendingMtrs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPendingMtrs.ForeColor = System.Drawing.Color.Purple;
            this.lblPendingMtrs.Location = new System.Drawing.Point(95, 209);
            this.lblPendingMtrs.Name = "lblPendingMtrs";
            this.lblPendingMtrs.Size = new System.Drawing.Size(69, 13);
            this.lblPendingMtrs.TabIndex = 168;
            this.lblPendingMtrs.Text = "PendingMtrs ";
            // 
            // frmJobworkInUnstichedNewForBELSAREX
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1020, 742);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmJobworkInUnstichedNewForBELSAREX";
            this.Text = "frmJobWorkInNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmJobworkInUnstichedNewForBELSAREX_Load);
            this.Activated += new System.EventHandler(this.frmJobworkInUnstichedNewForBELSAREX_Activated);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmJobworkInUnstichedNewForBELSAREX_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.gbContainer.ResumeLayout(false);
            this.gbContainer.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.GroupBox gbContainer;
        private ObbeNix.ObbeNixGrid alstWorker;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtInvSuffix;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpjobworkOut;
        private System.Windows.Forms.TextBox txtInvNojo;
        private System.Windows.Forms.TextBox txtInvoiceNumJo;
        private System.Windows.Forms.TextBox txtsuffixJo;
        private System.Windows.Forms.TextBox txtprefixji;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView DataGridView2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtGivenMtrs;
        private System.Windows.Forms.TextBox txtRcvdMtrs;
        private System.Windows.Forms.TextBox txtPendingMtrs;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtTotalUsedMtrs;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtCut;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtDamagedMtrs;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label16;
        private ObbeNix.ObbeNix alstItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtrate;
        private System.Windows.Forms.ComboBox cmbgrp;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtPcsIn;
        private System.Windows.Forms.TextBox txtdamagedIn;
        private System.Windows.Forms.TextBox txtUsedmtrs;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtReturmNtrs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtCurrentMtrs;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtFaint;
        private System.Windows.Forms.ComboBox cmbYN;
        private System.Windows.Forms.TextBox txtTraRemarks;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.CheckBox chkStockIn;
        private System.Windows.Forms.Label lblPendingMtrs;
    }
}
