namespace ABM_6.Forms.Process
{
    partial class frmJobworkInNewForQuadalio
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
            this.alstSupp = new ObbeNix.ObbeNixGrid();
            this.label18 = new System.Windows.Forms.Label();
            this.alstWorker = new ObbeNix.ObbeNixGrid();
            this.txtPhotos = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtInvSuffix = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbgrp = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtrate = new System.Windows.Forms.TextBox();
            this.txtMasterTotal = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.DataGridView2 = new System.Windows.Forms.DataGridView();
            this.txttotalPcs = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtsorted = new System.Windows.Forms.TextBox();
            this.txtdamagedIn = new System.Windows.Forms.TextBox();
            this.txtTotalPendingPcs = new System.Windows.Forms.TextBox();
            this.txtPcsIn = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.TotalRcvdPcs = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.alstItem = new ObbeNix.ObbeNix();
            this.btnAdd = new System.Windows.Forms.Button();
            this.dtpjobworkOut = new System.Windows.Forms.DateTimePicker();
            this.txtInvNojo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNumJo = new System.Windows.Forms.TextBox();
            this.txtsuffixJo = new System.Windows.Forms.TextBox();
            this.txtprefixji = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.treeGridView1 = new AdvancedDataGridView.TreeGridView();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtid = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtRoundoff = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.gbContainer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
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
            this.gbContainer.Controls.Add(this.txtRoundoff);
            this.gbContainer.Controls.Add(this.label19);
            this.gbContainer.Controls.Add(this.alstSupp);
            this.gbContainer.Controls.Add(this.label18);
            this.gbContainer.Controls.Add(this.alstWorker);
            this.gbContainer.Controls.Add(this.txtPhotos);
            this.gbContainer.Controls.Add(this.txtRemarks);
            this.gbContainer.Controls.Add(this.label17);
            this.gbContainer.Controls.Add(this.txtInvSuffix);
            this.gbContainer.Controls.Add(this.label16);
            this.gbContainer.Controls.Add(this.cmbgrp);
            this.gbContainer.Controls.Add(this.label15);
            this.gbContainer.Controls.Add(this.txtrate);
            this.gbContainer.Controls.Add(this.txtMasterTotal);
            this.gbContainer.Controls.Add(this.label14);
            this.gbContainer.Controls.Add(this.groupBox1);
            this.gbContainer.Controls.Add(this.label13);
            this.gbContainer.Controls.Add(this.txtsorted);
            this.gbContainer.Controls.Add(this.txtdamagedIn);
            this.gbContainer.Controls.Add(this.txtTotalPendingPcs);
            this.gbContainer.Controls.Add(this.txtPcsIn);
            this.gbContainer.Controls.Add(this.label12);
            this.gbContainer.Controls.Add(this.label11);
            this.gbContainer.Controls.Add(this.TotalRcvdPcs);
            this.gbContainer.Controls.Add(this.label10);
            this.gbContainer.Controls.Add(this.label8);
            this.gbContainer.Controls.Add(this.label7);
            this.gbContainer.Controls.Add(this.alstItem);
            this.gbContainer.Controls.Add(this.btnAdd);
            this.gbContainer.Controls.Add(this.dtpjobworkOut);
            this.gbContainer.Controls.Add(this.txtInvNojo);
            this.gbContainer.Controls.Add(this.txtInvoiceNumJo);
            this.gbContainer.Controls.Add(this.txtsuffixJo);
            this.gbContainer.Controls.Add(this.txtprefixji);
            this.gbContainer.Controls.Add(this.label3);
            this.gbContainer.Controls.Add(this.label6);
            this.gbContainer.Controls.Add(this.label2);
            this.gbContainer.Controls.Add(this.cmbsales);
            this.gbContainer.Controls.Add(this.label21);
            this.gbContainer.Controls.Add(this.groupBox2);
            this.gbContainer.Controls.Add(this.dtpDate);
            this.gbContainer.Controls.Add(this.txtInvNo);
            this.gbContainer.Controls.Add(this.txtInvoiceNo);
            this.gbContainer.Controls.Add(this.txtSuffix);
            this.gbContainer.Controls.Add(this.txtPrefix);
            this.gbContainer.Controls.Add(this.label5);
            this.gbContainer.Controls.Add(this.label4);
            this.gbContainer.Controls.Add(this.label1);
            this.gbContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbContainer.ForeColor = System.Drawing.Color.Maroon;
            this.gbContainer.Location = new System.Drawing.Point(5, 73);
            this.gbContainer.Name = "gbContainer";
            this.gbContainer.Size = new System.Drawing.Size(1018, 571);
            this.gbContainer.TabIndex = 0;
            this.gbContainer.TabStop = false;
            this.gbContainer.Enter += new System.EventHandler(this.gbContainer_Enter);
            // 
            // alstSupp
            // 
            this.alstSupp.Location = new System.Drawing.Point(131, 149);
            this.alstSupp.Name = "alstSupp";
            this.alstSupp.SelId = 0;
            this.alstSupp.SelText = "";
            this.alstSupp.Size = new System.Drawing.Size(364, 22);
            this.alstSupp.TabIndex = 20;
            this.alstSupp.Load += new System.EventHandler(this.alstSupp_Load);
            this.alstSupp.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupp_ShowList);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.Purple;
            this.label18.Location = new System.Drawing.Point(834, 152);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(58, 17);
            this.label18.TabIndex = 145;
            this.label18.Text = "Photos";
            // 
            // alstWorker
            // 
            this.alstWorker.Location = new System.Drawing.Point(131, 47);
            this.alstWorker.Name = "alstWorker";
            this.alstWorker.SelId = 0;
            this.alstWorker.SelText = "";
            this.alstWorker.Size = new System.Drawing.Size(152, 22);
            this.alstWorker.TabIndex = 4;
            this.alstWorker.Load += new System.EventHandler(this.alstCustomer_Load);
            this.alstWorker.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstWorker_SelIndexChanged);
            this.alstWorker.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstWorker_ShowList);
            this.alstWorker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstWorker_KeyPress);
            // 
            // txtPhotos
            // 
            this.txtPhotos.Location = new System.Drawing.Point(895, 150);
            this.txtPhotos.Name = "txtPhotos";
            this.txtPhotos.ReadOnly = true;
            this.txtPhotos.Size = new System.Drawing.Size(102, 23);
            this.txtPhotos.TabIndex = 144;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(132, 72);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRemarks.Size = new System.Drawing.Size(363, 41);
            this.txtRemarks.TabIndex = 6;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Purple;
            this.label17.Location = new System.Drawing.Point(52, 80);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(76, 17);
            this.label17.TabIndex = 143;
            this.label17.Text = "Remarks:";
            // 
            // txtInvSuffix
            // 
            this.txtInvSuffix.Location = new System.Drawing.Point(290, 18);
            this.txtInvSuffix.Name = "txtInvSuffix";
            this.txtInvSuffix.Size = new System.Drawing.Size(36, 23);
            this.txtInvSuffix.TabIndex = 3;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.Purple;
            this.label16.Location = new System.Drawing.Point(532, 80);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(93, 17);
            this.label16.TabIndex = 20;
            this.label16.Text = "Item Group ";
            // 
            // cmbgrp
            // 
            this.cmbgrp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbgrp.FormattingEnabled = true;
            this.cmbgrp.Location = new System.Drawing.Point(535, 100);
            this.cmbgrp.Name = "cmbgrp";
            this.cmbgrp.Size = new System.Drawing.Size(87, 24);
            this.cmbgrp.TabIndex = 21;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Purple;
            this.label15.Location = new System.Drawing.Point(899, 29);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(42, 17);
            this.label15.TabIndex = 136;
            this.label15.Text = "Rate";
            // 
            // txtrate
            // 
            this.txtrate.Location = new System.Drawing.Point(890, 50);
            this.txtrate.Name = "txtRate";
            this.txtrate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtrate.Size = new System.Drawing.Size(84, 23);
            this.txtrate.TabIndex = 12;
            this.txtrate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtrate_KeyPress);
            // 
            // txtMasterTotal
            // 
            this.txtMasterTotal.Location = new System.Drawing.Point(698, 100);
            this.txtMasterTotal.Name = "txtMasterTotal";
            this.txtMasterTotal.ReadOnly = true;
            this.txtMasterTotal.Size = new System.Drawing.Size(90, 23);
            this.txtMasterTotal.TabIndex = 22;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.Purple;
            this.label14.Location = new System.Drawing.Point(878, 80);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(98, 17);
            this.label14.TabIndex = 26;
            this.label14.Text = "Pending Pcs";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.DataGridView2);
            this.groupBox1.Controls.Add(this.txttotalPcs);
            this.groupBox1.Location = new System.Drawing.Point(513, 166);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(502, 399);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            // 
            // DataGridView2
            // 
            this.DataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView2.Location = new System.Drawing.Point(1, 12);
            this.DataGridView2.MultiSelect = false;
            this.DataGridView2.Name = "DataGridView2";
            this.DataGridView2.ReadOnly = true;
            this.DataGridView2.RowHeadersVisible = false;
            this.DataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView2.Size = new System.Drawing.Size(500, 384);
            this.DataGridView2.TabIndex = 0;
            this.DataGridView2.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.DataGridView2_UserDeletingRow);
            this.DataGridView2.DoubleClick += new System.EventHandler(this.DataGridView2_DoubleClick);
            this.DataGridView2.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.DataGridView2_UserDeletedRow);
            // 
            // txttotalPcs
            // 
            this.txttotalPcs.Location = new System.Drawing.Point(123, -17);
            this.txttotalPcs.Name = "txttotalPcs";
            this.txttotalPcs.ReadOnly = true;
            this.txttotalPcs.Size = new System.Drawing.Size(90, 23);
            this.txttotalPcs.TabIndex = 129;
            this.txttotalPcs.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.Purple;
            this.label13.Location = new System.Drawing.Point(793, 80);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(75, 17);
            this.label13.TabIndex = 24;
            this.label13.Text = "Rcvd Pcs";
            // 
            // txtsorted
            // 
            this.txtsorted.Location = new System.Drawing.Point(770, 50);
            this.txtsorted.Name = "txtsorted";
            this.txtsorted.Size = new System.Drawing.Size(52, 23);
            this.txtsorted.TabIndex = 10;
            this.txtsorted.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtsorted_KeyPress);
            // 
            // txtdamagedIn
            // 
            this.txtdamagedIn.Location = new System.Drawing.Point(694, 50);
            this.txtdamagedIn.Name = "txtdamagedIn";
            this.txtdamagedIn.Size = new System.Drawing.Size(75, 23);
            this.txtdamagedIn.TabIndex = 9;
            this.txtdamagedIn.TextChanged += new System.EventHandler(this.txtdamagedIn_TextChanged);
            this.txtdamagedIn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtdamagedIn_KeyPress);
            // 
            // txtTotalPendingPcs
            // 
            this.txtTotalPendingPcs.Location = new System.Drawing.Point(880, 100);
            this.txtTotalPendingPcs.Name = "txtTotalPendingPcs";
            this.txtTotalPendingPcs.ReadOnly = true;
            this.txtTotalPendingPcs.Size = new System.Drawing.Size(90, 23);
            this.txtTotalPendingPcs.TabIndex = 27;
            // 
            // txtPcsIn
            // 
            this.txtPcsIn.Location = new System.Drawing.Point(638, 50);
            this.txtPcsIn.Name = "txtPcsIn";
            this.txtPcsIn.Size = new System.Drawing.Size(55, 23);
            this.txtPcsIn.TabIndex = 8;
            this.txtPcsIn.TextChanged += new System.EventHandler(this.txtPcsIn_TextChanged);
            this.txtPcsIn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPcsIn_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.Purple;
            this.label12.Location = new System.Drawing.Point(704, 80);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(81, 17);
            this.label12.TabIndex = 23;
            this.label12.Text = "Total Pcs ";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(770, 28);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 17);
            this.label11.TabIndex = 124;
            this.label11.Text = "Faint";
            // 
            // TotalRcvdPcs
            // 
            this.TotalRcvdPcs.Location = new System.Drawing.Point(789, 100);
            this.TotalRcvdPcs.Name = "TotalRcvdPcs";
            this.TotalRcvdPcs.ReadOnly = true;
            this.TotalRcvdPcs.Size = new System.Drawing.Size(90, 23);
            this.TotalRcvdPcs.TabIndex = 25;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Purple;
            this.label10.Location = new System.Drawing.Point(694, 29);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(76, 17);
            this.label10.TabIndex = 123;
            this.label10.Text = "Damaged";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(641, 29);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 17);
            this.label8.TabIndex = 122;
            this.label8.Text = "Pcs In";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(532, 29);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 17);
            this.label7.TabIndex = 121;
            this.label7.Text = "Design No :";
            // 
            // alstItem
            // 
            this.alstItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstItem.Location = new System.Drawing.Point(515, 45);
            this.alstItem.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.alstItem.Name = "alstItem";
            this.alstItem.SelId = 0;
            this.alstItem.SelText = "";
            this.alstItem.SelText2 = "";
            this.alstItem.ShowDefault = false;
            this.alstItem.Size = new System.Drawing.Size(123, 30);
            this.alstItem.TabIndex = 7;
            this.alstItem.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstItem_ShowList);
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(974, 49);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(40, 24);
            this.btnAdd.TabIndex = 13;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dtpjobworkOut
            // 
            this.dtpjobworkOut.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpjobworkOut.Enabled = false;
            this.dtpjobworkOut.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpjobworkOut.Location = new System.Drawing.Point(340, 118);
            this.dtpjobworkOut.Name = "dtpjobworkOut";
            this.dtpjobworkOut.Size = new System.Drawing.Size(155, 23);
            this.dtpjobworkOut.TabIndex = 19;
            // 
            // txtInvNojo
            // 
            this.txtInvNojo.Location = new System.Drawing.Point(160, 120);
            this.txtInvNojo.Name = "txtInvNojo";
            this.txtInvNojo.ReadOnly = true;
            this.txtInvNojo.Size = new System.Drawing.Size(36, 23);
            this.txtInvNojo.TabIndex = 15;
            // 
            // txtInvoiceNumJo
            // 
            this.txtInvoiceNumJo.Enabled = false;
            this.txtInvoiceNumJo.Location = new System.Drawing.Point(196, 120);
            this.txtInvoiceNumJo.Name = "txtInvoiceNumJo";
            this.txtInvoiceNumJo.ReadOnly = true;
            this.txtInvoiceNumJo.Size = new System.Drawing.Size(64, 23);
            this.txtInvoiceNumJo.TabIndex = 16;
            // 
            // txtsuffixJo
            // 
            this.txtsuffixJo.Enabled = false;
            this.txtsuffixJo.Location = new System.Drawing.Point(260, 120);
            this.txtsuffixJo.Name = "txtsuffixJo";
            this.txtsuffixJo.ReadOnly = true;
            this.txtsuffixJo.Size = new System.Drawing.Size(29, 23);
            this.txtsuffixJo.TabIndex = 17;
            // 
            // txtprefixji
            // 
            this.txtprefixji.Enabled = false;
            this.txtprefixji.Location = new System.Drawing.Point(132, 120);
            this.txtprefixji.Name = "txtprefixji";
            this.txtprefixji.ReadOnly = true;
            this.txtprefixji.Size = new System.Drawing.Size(28, 23);
            this.txtprefixji.TabIndex = 14;
            this.txtprefixji.Text = "JI";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(290, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 17);
            this.label3.TabIndex = 18;
            this.label3.Text = "Date:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(23, 124);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 17);
            this.label6.TabIndex = 112;
            this.label6.Text = "Job Out  No :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(11, 153);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 17);
            this.label2.TabIndex = 29;
            this.label2.Text = "Supplier name:";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // cmbsales
            // 
            this.cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsales.FormattingEnabled = true;
            this.cmbsales.Location = new System.Drawing.Point(340, 44);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new System.Drawing.Size(155, 24);
            this.cmbsales.TabIndex = 5;
            this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbsales_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.Purple;
            this.label21.Location = new System.Drawing.Point(290, 48);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 17);
            this.label21.TabIndex = 19;
            this.label21.Text = "A/c :";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.treeGridView1);
            this.groupBox2.Controls.Add(this.dataGridView1);
            this.groupBox2.Location = new System.Drawing.Point(6, 166);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(502, 399);
            this.groupBox2.TabIndex = 30;
            this.groupBox2.TabStop = false;
            // 
            // treeGridView1
            // 
            this.treeGridView1.AllowUserToAddRows = false;
            this.treeGridView1.AllowUserToDeleteRows = false;
            this.treeGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.treeGridView1.ImageList = null;
            this.treeGridView1.Location = new System.Drawing.Point(0, 151);
            this.treeGridView1.Name = "treeGridView1";
            this.treeGridView1.Size = new System.Drawing.Size(502, 244);
            this.treeGridView1.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(2, 12);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(500, 135);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(399, 19);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(96, 23);
            this.dtpDate.TabIndex = 4;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(160, 18);
            this.txtInvNo.MaxLength = 5;
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(36, 23);
            this.txtInvNo.TabIndex = 1;
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Enabled = false;
            this.txtInvoiceNo.Location = new System.Drawing.Point(196, 18);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(64, 23);
            this.txtInvoiceNo.TabIndex = 2;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Enabled = false;
            this.txtSuffix.Location = new System.Drawing.Point(260, 18);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.ReadOnly = true;
            this.txtSuffix.Size = new System.Drawing.Size(29, 23);
            this.txtSuffix.TabIndex = 4;
            this.txtSuffix.Text = "P1";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Enabled = false;
            this.txtPrefix.Location = new System.Drawing.Point(132, 18);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(28, 23);
            this.txtPrefix.TabIndex = 0;
            this.txtPrefix.Text = "JI";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(350, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "Date:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(34, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 17);
            this.label4.TabIndex = 3;
            this.label4.Text = "Job IN  No :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(17, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Worker Name:";
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.txtid);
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
            // txtRoundoff
            // 
            this.txtRoundoff.Location = new System.Drawing.Point(824, 50);
            this.txtRoundoff.Name = "txtRoundoff";
            this.txtRoundoff.Size = new System.Drawing.Size(65, 23);
            this.txtRoundoff.TabIndex = 11;
            this.txtRoundoff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRoundoff_KeyPress);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.Purple;
            this.label19.Location = new System.Drawing.Point(824, 27);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(59, 17);
            this.label19.TabIndex = 147;
            this.label19.Text = "RndOff";
            // 
            // frmJobworkInNewForQuadalio
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1020, 742);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmJobworkInNewForQuadalio";
            this.Text = "frmJobWorkInNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmJobworkInNewForQuadalio_Load);
            this.Activated += new System.EventHandler(this.frmJobworkInNewForQuadalio_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmJobworkInNewForQuadalio_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmJobworkInNewForQuadalio_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.gbContainer.ResumeLayout(false);
            this.gbContainer.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbContainer;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.DateTimePicker dtpjobworkOut;
        private System.Windows.Forms.TextBox txtInvNojo;
        private System.Windows.Forms.TextBox txtInvoiceNumJo;
        private System.Windows.Forms.TextBox txtsuffixJo;
        private System.Windows.Forms.TextBox txtprefixji;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView DataGridView2;
        private ObbeNix.ObbeNix alstItem;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtsorted;
        private System.Windows.Forms.TextBox txtdamagedIn;
        private System.Windows.Forms.TextBox txtPcsIn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtTotalPendingPcs;
        private System.Windows.Forms.TextBox TotalRcvdPcs;
        private System.Windows.Forms.TextBox txttotalPcs;
        private System.Windows.Forms.TextBox txtMasterTotal;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtrate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cmbgrp;
        private System.Windows.Forms.TextBox txtInvSuffix;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label17;
        private AdvancedDataGridView.TreeGridView treeGridView1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtPhotos;
        private ObbeNix.ObbeNixGrid alstSupp;
        private ObbeNix.ObbeNixGrid alstWorker;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtRoundoff;
        private System.Windows.Forms.Label label19;
    }
}
